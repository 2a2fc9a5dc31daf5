using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using teacherAssistant.ViewModels;

namespace teacherAssistant.Views
{
    /// <summary>
    /// ScrollWindow.xaml 的交互逻辑
    /// </summary>
    public partial class ScrollWindow : Window
    {
        public double TopFrom
        {
            get; set;
        }

        public ScrollWindow()
        {
            InitializeComponent();
            // Spans the work area. This width is also the animation start, so the text enters just
            // past the right edge.
            this.Width = SystemParameters.WorkArea.Width;
            this.Loaded += ScrollWindow_Loaded;


        }

        private void ScrollWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ScrollData data = this.DataContext as ScrollData;
           if(data!=null)
            {
                #region 赋值参数

                //播放位置
                if (data.scriptSite == "1")
                {
                    // scriptSite "1" is the top, "2" the middle, and "3" 70 px above the work
                    // area's bottom. Other values keep the Top from the XAML.
                    this.Top = 0;

                }

                else if (data.scriptSite == "2")
                {
                    this.Top = SystemParameters.WorkArea.Height / 2;

                }

                else if (data.scriptSite == "3")
                {
                    this.Top = SystemParameters.WorkArea.Height - 70;

                }

                //颜色
                if (data.scriptColor != null)
                {
                    // Accepts colour names or #hex. Unrecognised text throws.
                    Color color = (Color)ColorConverter.ConvertFromString(data.scriptColor);
                    tbContent.Foreground = new SolidColorBrush(color);
                }
                else
                {
                    tbContent.Foreground = new SolidColorBrush(Colors.Black);

                }

                //字体大小
                if (data.scriptSize == "1")
                {
                    // Sizes "1" to "3" go from largest to smallest. Other values keep the XAML
                    // font size.
                    tbContent.FontSize = 55;

                }

                else if (data.scriptSize == "2")
                {
                    tbContent.FontSize = 50;

                }

                else if (data.scriptSize == "3")
                {
                    tbContent.FontSize = 45;

                }

                if (!string.IsNullOrEmpty(data.background))
                {
                    bg.Color = (Color)ColorConverter.ConvertFromString(data.background);
                }
                if (!string.IsNullOrEmpty(data.pellucidity))
                {
                    // Opacity between 0 and 1. double.Parse uses the current culture and throws on
                    // bad text.
                    bg.Opacity = double.Parse(data.pellucidity);
                }

                #endregion
                //播放滚动文字
                b_container.BeginAnimation(Canvas.LeftProperty, null);

                if (data.content != null)
                {
                    // Newlines and tabs are removed so the text scrolls as a single line.
                    data.content = data.content.Replace("\n", "").Replace("\t", "");
                }

                int times = 0;
                if (!int.TryParse(data.times, out times))
                {
                    times = 1;
                }
                int speed = 0;
                if (!int.TryParse(data.playSpeed, out speed))
                {
                    speed = 1;
                }
                if (!string.IsNullOrEmpty(data.content))
                {

                    tbContent.Text = data.content;
                    // An infinite size makes DesiredSize.Width the full one-line text width, not
                    // clipped to the window.
                    tbContent.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                    int unit = 1000;
                    DoubleAnimation doubleAnimation = new DoubleAnimation();
                    // Number of full passes. Completed fires only after the last one.
                    doubleAnimation.RepeatBehavior = new RepeatBehavior(times);
                    doubleAnimation.From = Width;
                    doubleAnimation.To = -1 * tbContent.DesiredSize.Width;
                    // Duration is the average glyph width × 1000 / 3 × speed, so a larger
                    // playSpeed scrolls more slowly. Example: 600 px over 20 chars is 30 px each,
                    // × 1000 / 3 gives 10000 ms, and speed 1 gives 10 s per pass.
                    doubleAnimation.Duration = new Duration(TimeSpan.FromMilliseconds(tbContent.DesiredSize.Width / tbContent.Text.Length * unit / 3 * speed));
                    // The weak reference keeps the animation's handler from holding the window
                    // alive.
                    WeakReference wr = new WeakReference(this);
                    doubleAnimation.Completed += (ss, ee) => {
                        (wr.Target as Window).Close();
                    };

                    b_container.BeginAnimation(Canvas.LeftProperty, doubleAnimation);

                }
            }
           
           
        }
        //获取字符串的大小尺寸
        private Size MeasureString(string candidate, TextBlock tblk)
        {
            var formattedText = new FormattedText(
                candidate,
                System.Globalization.CultureInfo.CurrentCulture,
                FlowDirection.LeftToRight,
                new Typeface(tblk.FontFamily, tblk.FontStyle, tblk.FontWeight, tblk.FontStretch),
                tblk.FontSize,
                Brushes.Black,
                new NumberSubstitution(),
                TextFormattingMode.Display);

            return new Size(formattedText.Width, formattedText.Height);
        }

        protected override void OnDeactivated(EventArgs e)
        {
            base.OnDeactivated(e);
#pragma warning disable CS0618 // 类型或成员已过时
            WeakReference wr = new WeakReference(this);
            // ContextIdle lets the deactivation finish before the window takes focus back, so it
            // keeps returning to the front.
            this.Dispatcher.BeginInvoke((Action)(() =>
            {
                try
                {
                    (wr.Target as Window)?.Activate();
                }
                catch { }

            }), System.Windows.Threading.DispatcherPriority.ContextIdle);
#pragma warning restore CS0618 // 类型或成员已过时
        }
    }
}
