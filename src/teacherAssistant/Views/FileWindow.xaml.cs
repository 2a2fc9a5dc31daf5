using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using teacherAssistant.Properties;
using teacherAssistant.ViewModels;

namespace teacherAssistant.Views
{
    /// <summary>
    /// 文件下载提示
    /// </summary>
    public partial class FileWindow : Window
    {
        /// <summary>
        /// Bottom edge, in screen coordinates, that the window sits on. Its Top is placed
        /// ActualHeight above it.
        /// </summary>
        public double TopFrom
        {
            get; set;
        }

        public FileWindow()
        {
            InitializeComponent();

            this.Loaded += FileWindow_Loaded;
        }

        private void FileWindow_Loaded(object sender, RoutedEventArgs e)
        {
            NotifyData data = this.DataContext as NotifyData;
            if (data != null)
            {
                this.tbContent.Text = data.Content;
                this.tbTitle.Text = data.Title;
                // Here Times carries the file path, relative to the UserFiles folder.
                this.path = data.Times;
            }

           var self = sender as FileWindow;
            if (self != null)
            {
                self.UpdateLayout();//此处多加一行，以刷新窗口高度
                System.Media.SystemSounds.Asterisk.Play();
                double right = SystemParameters.WorkArea.Right;
                // Example: TopFrom 1040 and ActualHeight 120 give Top 920. ActualHeight is only up
                // to date after the UpdateLayout above.
                self.Top = self.TopFrom - self.ActualHeight;//最后就是赋值给窗口左上角的坐标（y,就是top）。
                DoubleAnimation animation = new DoubleAnimation();
                animation.Duration = new Duration(TimeSpan.FromMilliseconds(500));
                // Slides in from the right edge of the work area. With Right 1920 and a width of
                // 300, Left moves from 1920 to 1620.
                animation.From = right;
                animation.To = right - self.ActualWidth;//动画：窗口
                self.BeginAnimation(Window.LeftProperty, animation);
                // Sleeps on a pool thread so the UI thread stays free. The slide-out then returns
                // to the UI thread through the Dispatcher.
                Task.Factory.StartNew(() =>
                {
                   
                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(5));
                   this.Dispatcher.Invoke(new Action(() =>
                   {
                       //5秒后关闭
                       hideAnimation(right, self);
                   }));
                });
               
            }

        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            double right = SystemParameters.WorkArea.Right;
            DoubleAnimation animation = new DoubleAnimation();
            animation.Duration = new Duration(TimeSpan.FromMilliseconds(500));
            animation.Completed += (ss, aa) => {
                this.Close();
            };
            // Reverses the slide-in, and Close runs only when the animation completes.
            animation.From = right - this.ActualWidth;
            animation.To = right;//动画：窗口
            this.BeginAnimation(Window.LeftProperty, animation);
        }
        public string path = "";

        private void btnOpenFile_Click(object sender, RoutedEventArgs e)
        {
            
            try
            {
                if(!string.IsNullOrEmpty(path))
                {
                    string dest = System.AppDomain.CurrentDomain.BaseDirectory + "UserFiles\\" + path;
                    // Quotes are stripped from the path so it stays a single quoted argument to
                    // explorer.
                    System.Diagnostics.Process.Start("explorer.exe", "\"" + dest.Replace("\"", "") + "\"");
                }
               
            }
            catch(Exception ex)
            {

            }
           

            // Runs whether or not the open succeeded.
            this.Close();
        }

        private void hideAnimation(double right,FileWindow window)
        {
            DoubleAnimation animation = new DoubleAnimation();
            animation.Duration = new Duration(TimeSpan.FromMilliseconds(500));
            animation.Completed += (ss, aa) =>
            {
                
                window.Close();
            };
            animation.From = right - window.ActualWidth;
            animation.To = right;//动画：窗口
            window.BeginAnimation(Window.LeftProperty, animation);
        }
    }
}
