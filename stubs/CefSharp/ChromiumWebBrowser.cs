// Stand-in for CefSharp's WPF browser: a control that shows the page address as text.
using System.Windows.Controls;
using CefSharp.Wpf.Experimental;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : TextBlock
    {
        /// <summary>
        /// Only sets text. CefSharp loads that page.
        /// </summary>
        public string Address
        {
            get { return Text; }
            set { Text = value; }
        }

        public BrowserSettings BrowserSettings { get; set; }

        public IContextMenuHandler MenuHandler { get; set; }

        public JavascriptObjectRepository JavascriptObjectRepository { get; } = new JavascriptObjectRepository();

        public WpfImeKeyboardHandler WpfKeyboardHandler { get; set; }
    }
}

namespace CefSharp.Wpf.Experimental
{
    public class WpfImeKeyboardHandler
    {
        public WpfImeKeyboardHandler(ChromiumWebBrowser owner)
        {
        }
    }
}
