using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using teacherAssistantServer.Sockets;

namespace teacherAssistant.Sockets
{
    /// <summary>
    /// 接收指令：每个连接的每一行是一条 JSON 指令
    /// </summary>
    public class SocketServer
    {
        private TcpListener listener;

        public event Action<ClientModel, JObject> OrderReceived;

        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
            // A background thread does not keep the process alive.
            new Thread(Accept) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        /// <summary>
        /// Each accepted connection gets its own thread. AcceptTcpClient throws SocketException
        /// after Stop(), which leaves this loop.
        /// </summary>
        private void Accept()
        {
            try
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ClientModel model = new ClientModel();
                    // Address only, without the remote port.
                    model.ClientIP = ((IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
                    // The "N" format gives 32 hex digits with no hyphens.
                    model.ConnectionId = Guid.NewGuid().ToString("N");
                    new Thread(() => Receive(client, model)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException)
            {
                //Stop() 之后结束监听
            }
        }

        /// <summary>
        /// Orders from one connection are raised in line order on this thread, all with the same
        /// model. Handlers for different connections can run at the same time.
        /// </summary>
        private void Receive(TcpClient client, ClientModel model)
        {
            try
            {
                using (client)
                using (StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8))
                {
                    string line;
                    // ReadLine gives null once the peer closes. A last line with no newline is
                    // still returned.
                    while ((line = reader.ReadLine()) != null)
                    {
                        JObject order;
                        try
                        {
                            order = JObject.Parse(line);
                        }
                        catch (JsonReaderException)
                        {
                            //不是 JSON 对象的行跳过
                            continue;
                        }
                        OrderReceived?.Invoke(model, order);
                    }
                }
            }
            catch (IOException)
            {
                //连接断开
            }
        }
    }
}
