using System.Windows;
using teacherAssistant.ViewModels;

namespace teacherAssistantServer.Views
{
    public partial class LockPC : Window
    {
        /// <summary>
        /// Covers only the primary screen from its top-left corner, so other monitors stay visible.
        /// </summary>
        public LockPC()
        {
            InitializeComponent();
            this.Left = 0;
            this.Top = 0;
            this.Width = SystemParameters.PrimaryScreenWidth;
            this.Height = SystemParameters.PrimaryScreenHeight;
            this.Loaded += LockPC_Loaded;
        }
        private void LockPC_Loaded(object sender, RoutedEventArgs e)
        {
            // Forces a layout pass only when bound to NotifyData.
            if (DataContext is NotifyData)
            {
                var lockPC = sender as LockPC;
                if (lockPC != null)
                {
                    lockPC.UpdateLayout();
                }

            }
        }



    }
}
