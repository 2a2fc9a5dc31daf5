using System;
using System.Windows;

namespace teacherAssistant
{
    public partial class App : Application
    {
        /// <summary>
        /// Held in a static field so the mutex lives as long as the process.
        /// </summary>
        private static System.Threading.Mutex mutex;

        protected override void OnStartup(StartupEventArgs e)
        {
            //启动时检测是否重复启动
            mutex = new System.Threading.Mutex(true, "示例校园集控OnlyRun_ONE_SyriTix");
            //判断该进程是否已经启动
            if (!mutex.WaitOne(0, false))
            {
                //退出当前进程
                Environment.Exit(0);
            }
            base.OnStartup(e);
        }
    }
}
