using Newtonsoft.Json.Linq;
using System;
using teacherAssistant.Sockets;

namespace teacherAssistant
{
    static class Config
    {
        public const string BaseUrl = "https://iot.campus.example";
        public const string ApiUrl = "https://iot.campus.example/api";
        /// <summary>
        /// The client id is appended directly after clientId=.
        /// </summary>
        public const string WebUrl = "wss://iot.campus.example/api/ws-endpoint?clientId=";
        public const string RtmpUrl = "rtmp://203.0.113.10:1936/stream/";
        /// <summary>
        /// Starts with ? so it can follow the stream name in RtmpUrl.
        /// </summary>
        public const string RtmpPass = "?pass=YOUR_STREAM_PASS";
        public static string cpuId = "";
        public static string version = "";
        public static string timestap = "";
        public static string schoolId = "";
        public static string userPath = "";
        public static string roomId = "";
        public static string roomName = "";
        public static string ticket = "";
        public static string ip = "";
        public static string clientIp = "";
        /// <summary>
        /// 32 hex digits without dashes, generated anew on each process start.
        /// </summary>
        public static string sid = Guid.NewGuid().ToString("N");
        public static JObject userInfo = null;
        public static string socketPort = "9001";
        public static SocketServer server = new SocketServer();
    }
}
