using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using teacherAssistant.ViewModels;

namespace teacherAssistant.Views
{
    /// <summary>
    /// 通知弹框
    /// </summary>
    public partial class MessageWindow : Window
    {

        /// <summary>
        /// "1" closes the window after one playback. Any other value restarts the media each time
        /// it ends.
        /// </summary>
        string times = "";
        public MessageWindow()
        {
            InitializeComponent();
            this.Loaded += MessageWindow_Loaded;
          

        }
        private void MessageWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // Covers the whole primary screen. picture and video take the same size.
            this.Left = 0;
            this.Top = 0;
            this.Width = SystemParameters.PrimaryScreenWidth;
            this.Height = SystemParameters.PrimaryScreenHeight;
            picture.Height = this.Height;
            picture.Width = this.Width;

            // A progress gif plays as a placeholder until the data is read.
            string path = System.AppDomain.CurrentDomain.BaseDirectory + "\\progress_bar.gif";
            // Manual mode is needed for the Stop and Play calls below to control playback.
            video.LoadedBehavior = MediaState.Manual;
            video.Loaded += new RoutedEventHandler(media_Loaded); video.MediaEnded += new RoutedEventHandler(media_MediaEnded);
            video.Visibility = Visibility.Visible;
            video.Height = 100;
            video.Width = 300;
            video.BeginInit();
            video.Source = new Uri(path, UriKind.RelativeOrAbsolute);
            video.EndInit();
            video.Stop(); video.Play();

            // A one-shot timer: it reads DataContext on the first tick, 0.1 s after Loaded, then
            // stops.
            DispatcherTimer timer = new DispatcherTimer();
            timer.Interval = TimeSpan.FromSeconds(0.1);
            timer.Tick += (a, p) =>
            {
                string title = "";
                string content = "";
                //赋值数据
                NotifyData data = this.DataContext as NotifyData;
                if (data != null)
                {
                    title = data.Title;
                    content = data.Content;
                  this.times = data.Times;

                    if (!string.IsNullOrEmpty(data.Seconds))
                    {
                        // int.Parse throws on text that isn't a number. Zero or a negative value
                        // means no automatic close.
                        int time = int.Parse(data.Seconds);
                        if (time > 0)
                        {
                            DispatcherTimer closeTimer = new DispatcherTimer();
                            closeTimer.Interval = TimeSpan.FromSeconds(time);
                            // Closes the window after Seconds seconds. For example, "10" closes it
                            // 10 s after the data is read.
                            closeTimer.Tick += (aa, bt) =>
                            {
                                this.Close();
                                closeTimer.Stop();
                            };
                            closeTimer.Start();
                        }

                    }
                        //多图片
                        if (title == "4")
                        {
                            // Title "4" shows an image. It is decoded 320 px wide to save memory,
                            // and the height follows the aspect ratio.
                            BitmapImage image = new BitmapImage();
                            image.BeginInit();
                            // Content must be an absolute URI here, because this Uri constructor
                            // throws on a relative one.
                            image.UriSource = new Uri(content);
                            image.DecodePixelWidth = 320;
                            image.EndInit();
                            picture.Source = image;
                            video.Visibility = Visibility.Hidden;
                            picture.Visibility = Visibility.Visible;

                        }
                        else if (title == "1")
                        {
                            //视频
                            video.Source = new Uri(content, UriKind.RelativeOrAbsolute);
                            // Title "1" plays video filling the full screen.
                            video.Height = this.Height;
                            video.Width = this.Width;
                            picture.Visibility = Visibility.Hidden;
                            video.Visibility = Visibility.Visible;

                        }
                        else if (title == "2")
                        {
                            //音频
                            video.Source = new Uri(content, UriKind.RelativeOrAbsolute);
                            video.Height = this.Height;
                            video.Width = this.Width;
                            picture.Visibility = Visibility.Hidden;
                            video.Visibility = Visibility.Visible;
                            // For audio the window is hidden, but the media keeps playing.
                            // media_MediaEnded still closes it when times is "1".
                            this.Hide();
                        }


                }



                timer.Stop();
            };
            timer.Start();
        }
       
        private void media_MediaEnded(object sender, RoutedEventArgs e)
        {
           
            // Any value other than "1", including empty, loops forever. Only the Seconds timer or
            // another close ends it.
            if (times == "1")
            {
                (sender as MediaElement).Stop();
                this.Close();


            }
            else
            {
                (sender as MediaElement).Stop();
                (sender as MediaElement).Play();
            }
        }
        private void media_Loaded(object sender, RoutedEventArgs e)
        {
            (sender as MediaElement).Stop();
            (sender as MediaElement).Play();
        }
        private void MediaElement_MediaEnded(object sender, RoutedEventArgs e)
        {
           
            ((MediaElement)sender).Position = ((MediaElement)sender).Position.Add(TimeSpan.FromMilliseconds(1));
        }
    }
}
