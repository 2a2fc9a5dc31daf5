using Newtonsoft.Json.Linq;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using teacherAssistant.Sockets;
using teacherAssistantServer.Sockets;
using Xunit;

namespace teacherAssistant.Tests
{
    public class SocketServerTests
    {
        [Fact]
        public void OrdersOnOneConnectionArriveInOrderAndANonJsonLineIsSkipped()
        {
            // Port 0 lets the OS pick a free port, which is released for the server to bind.
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            var received = new BlockingCollection<Tuple<ClientModel, JObject>>();
            var server = new SocketServer();
            server.OrderReceived += (client, order) => received.Add(Tuple.Create(client, order));
            server.Start(port);
            try
            {
                using (var client = new TcpClient("127.0.0.1", port))
                using (var writer = new StreamWriter(client.GetStream()))
                {
                    // Three lines in one write. The middle line is not JSON, so exactly two orders
                    // must arrive, in order, and both from one ClientModel.
                    writer.Write("{\"type\":\"scroll\",\"data\":{\"content\":\"hello\"}}\nnot json\n{\"type\":\"lock\",\"data\":{}}\n");
                    writer.Flush();

                    Tuple<ClientModel, JObject> first, second;
                    // The timeout makes a missing order fail the test instead of hanging.
                    Assert.True(received.TryTake(out first, TimeSpan.FromSeconds(10)));
                    Assert.True(received.TryTake(out second, TimeSpan.FromSeconds(10)));
                    Assert.Equal("scroll", (string)first.Item2["type"]);
                    Assert.Equal("hello", (string)first.Item2["data"]["content"]);
                    Assert.Equal("lock", (string)second.Item2["type"]);
                    Assert.Equal("127.0.0.1", first.Item1.ClientIP);
                    Assert.Same(first.Item1, second.Item1);
                }
            }
            finally
            {
                // In finally, so the port is released even when an assertion fails.
                server.Stop();
            }
        }
    }
}
