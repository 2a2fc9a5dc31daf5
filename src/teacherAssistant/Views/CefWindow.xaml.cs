using System;
using System.Windows;
using System.Windows.Controls;
using CefSharp;
using CefSharp.Wpf;
using teacherAssistant.ViewModels;
using CefSharp.Wpf.Experimental;
using System.ComponentModel;

namespace teacherAssistant.Views
{
    /// <summary>
    /// CefWindow.xaml 的交互逻辑
    /// </summary>
    public partial class CefWindow : Window
    {
        public ChromiumWebBrowser chromeBrowser;

        public CefWindow()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the browser is added to Controls, an
            // element created from the XAML.
            InitializeChromium();
            this.Loaded += CefWindow_Loaded;
        }

        private void CefWindow_Loaded(object sender, RoutedEventArgs e)
        {
            NotifyData data = this.DataContext as NotifyData;
            if (data != null && chromeBrowser != null)
            {
                // Navigation starts only once the window has loaded. If DataContext is not a
                // NotifyData, the browser stays blank.
                chromeBrowser.Address = data.Content; 
            }
        }


        /// <summary>
        /// 关闭
        /// </summary>
        public void closeWindow()
        {
            // BoundObject calls this from page script, and CefSharp's JavaScript binding does not
            // run on the UI thread. Invoke marshals the call and waits until it finishes.
            this.Dispatcher.Invoke(() =>
            {
                Close();
            });
        }


        /// <summary>
        /// 最大化
        /// </summary>
        public void maxWindow()
        {
            this.Dispatcher.Invoke(() =>
            {
                if (this.WindowState == System.Windows.WindowState.Maximized)
                {
                    this.WindowState = System.Windows.WindowState.Normal;
                }
                else
                {
                    this.WindowState = System.Windows.WindowState.Maximized;
                }
            });
        }

        /// <summary>
        /// 最小化
        /// </summary>
        public void minWindow()
        {

            this.Dispatcher.Invoke(() =>
            {
                this.WindowState = System.Windows.WindowState.Minimized;
            });
        }

        private void InitializeChromium()
        {
            try
            {
                // Cef can be initialized only once per process. Every later window skips this
                // block, so these settings come from the first window only.
                if (!Cef.IsInitialized)
                {
                   // Lets page script use boundAsync directly, without first calling
                   // CefSharp.BindObjectAsync. It has to be set before any browser is created.
                   CefSharpSettings.LegacyJavascriptBindingEnabled = true;
                    var settings = new CefSettings();
                    // Caps the V8 old-space heap of each renderer at 1024 MB.
                    settings.CefCommandLineArgs.Add("--js-flags", "--max_old_space_size=1024");//内存大小控制;

                    settings.Locale = "zh-CN";

                    // The second argument turns on CefSharp's dependency check at startup.
                    CefSharp.Cef.Initialize(settings, true, (IBrowserProcessHandler)null);
                    
                    Cef.EnableHighDPISupport();
                }

                chromeBrowser = new ChromiumWebBrowser();
                var browserSettings = new CefSharp.BrowserSettings()
                {
                    FileAccessFromFileUrls = CefState.Enabled,
                    UniversalAccessFromFileUrls=CefState.Enabled,
                    DefaultEncoding = "UTF-8",
                   
                };

                chromeBrowser.BrowserSettings = browserSettings;
                // Every context menu is emptied before it is shown.
                chromeBrowser.MenuHandler = new MenuHandler();
             
                // Registered before the browser is added to the visual tree, so the object exists
                // before the first page loads. Because it is async, each method returns a promise
                // to the script.
                chromeBrowser.JavascriptObjectRepository.Register("boundAsync", new BoundObject(this), isAsync: true, options: null);
                //绑定C#的方法
                chromeBrowser.WpfKeyboardHandler = new WpfImeKeyboardHandler(chromeBrowser);
                Controls.Children.Add(chromeBrowser);
            }
            catch(Exception ex)
            {

            }
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// 定义对象，js调用C#里面方法的实体
        /// </summary>
        public class BoundObject
        {
            System.WeakReference wr;   //要使用弱引用  避免cefwindow对象 和 boundobject互相引用导致内存泄漏  因为一创建窗口浏览器的js脚本阻塞时间 会调用bound对象。从而绑定到cefwindow对象上作为属性。造成内存泄漏
         

            /// <summary>
            /// Leaves wr null, so cefWindow is null and the window calls do nothing.
            /// </summary>
            public BoundObject()
            {

            }
            public BoundObject(CefWindow w)
            {
                wr = new WeakReference(w);
            }
          
            public CefWindow cefWindow
            {
                // Null once the window has been collected. Callers use ?., so the calls then do
                // nothing.
                get { return wr?.Target as CefWindow; }
            }

        

            /// <summary>
            /// 显示消息框
            /// </summary>
            /// <param name="msg"></param>
            public void showMessage(string msg)
            {
                MessageBox.Show(msg);
            }

            /// <summary>
            /// 关闭
            /// </summary>
            public void closeWindow()
            {
                cefWindow?.closeWindow();
            }


            /// <summary>
            /// 最大化
            /// </summary>
            public void maxWindow()
            {
                cefWindow?.maxWindow();
            }

            /// <summary>
            /// 最小化
            /// </summary>
            public void minWindow()
            {
                cefWindow?.minWindow();
            }


            #region 测试方法

            public void openDev()
            {
            }
            #endregion

            public string getTicket()
            {
                return Config.ticket;
            }
        }

        /// <summary>
        /// Clearing the model leaves nothing to show. Returning false lets CEF carry on with that
        /// empty model.
        /// </summary>
        public class MenuHandler : IContextMenuHandler
        {
            public void OnBeforeContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model)
            {
                model.Clear();
            }

            public bool OnContextMenuCommand(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, CefMenuCommand commandId, CefEventFlags eventFlags)
            {
                // False means the command was not handled here.
                return false;
            }

            public void OnContextMenuDismissed(IWebBrowser browserControl, IBrowser browser, IFrame frame)
            {
            }

            public bool RunContextMenu(IWebBrowser browserControl, IBrowser browser, IFrame frame, IContextMenuParams parameters, IMenuModel model, IRunContextMenuCallback callback)
            {
                return false;
            }
        }
    }
}
