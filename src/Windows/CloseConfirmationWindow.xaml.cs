using System.ComponentModel;
using System.Windows;

namespace WorkplaceAngel.Windows
{
    /// <summary>
    /// Asks whether to exit. Base shows the same instance again, so it hides instead of closing.
    /// </summary>
    public partial class CloseConfirmationWindow : Window
    {
        /// <summary>
        /// True after Yes; false after No or after the window's own close button.
        /// </summary>
        public bool Result;

        public CloseConfirmationWindow()
        {
            InitializeComponent();
        }

        private void YesBtn_Click(object sender, RoutedEventArgs e)
        {
            Result = true;
            Hide();
        }

        private void NoBtn_Click(object sender, RoutedEventArgs e)
        {
            Result = false;
            Hide();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            NoBtn_Click(sender, null);
        }
    }
}
