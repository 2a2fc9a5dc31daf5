using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Net;
using System.Windows;
using teacherAssistant.ViewModels;
using teacherAssistant.Views;
using teacherAssistantServer.Sockets;
using teacherAssistantServer.Views;

namespace teacherAssistant
{
    /// <summary>
    /// 启动指令服务，按收到的指令打开窗口
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            // Stopping the listener makes AcceptTcpClient throw, which ends the accept thread.
            this.Closed += (s, e) => Config.server.Stop();
            Config.server.OrderReceived += Server_OrderReceived;
            Config.server.Start(int.Parse(Config.socketPort));
        }

        /// <summary>
        /// Runs on the connection's receive thread, so windows are built through
        /// Dispatcher.BeginInvoke. For "file", the window is queued only after DownloadFile
        /// returns, so FileWindow opens once the file is in UserFiles.
        /// </summary>
        private void Server_OrderReceived(ClientModel client, JObject order)
        {
            string type = (string)order["type"];
            // A missing or non-object "data" becomes an empty object, so ToObject gives a
            // NotifyData whose properties are all null.
            JObject data = order["data"] as JObject ?? new JObject();
            NotifyData notify = data.ToObject<NotifyData>();
            if (type == "file")
            {
                //先下载到 UserFiles，文件名为 Times
                string dir = AppDomain.CurrentDomain.BaseDirectory + "UserFiles\\";
                Directory.CreateDirectory(dir);
                using (WebClient web = new WebClient())
                {
                    web.DownloadFile((string)data["url"], dir + notify.Times);
                }
            }
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                Window window;
                switch (type)
                {
                    case "scroll":
                        window = new ScrollWindow { DataContext = data.ToObject<ScrollData>() };
                        break;
                    case "message":
                        window = new MessageWindow { DataContext = notify };
                        break;
                    case "file":
                        window = new FileWindow { DataContext = notify, TopFrom = SystemParameters.WorkArea.Bottom };
                        break;
                    case "web":
                        window = new CefWindow { DataContext = notify };
                        break;
                    case "lock":
                        window = new LockPC { DataContext = notify };
                        break;
                    // An unknown or missing type opens no window.
                    default:
                        return;
                }
                window.Show();
            }));
        }
    }
}
