/*
 * Navigation window that hides instead of closing, restarts the owner's timers when settings
 * changed while it was open, and shows one of three pages chosen by page constant.
 */
using System.ComponentModel;
using System.Management;
using System.Windows;

namespace WorkplaceAngel
{
    
    public partial class MainWindow
    {
        public const int PAGE_MAIN = 1;
        public const int PAGE_EXERCISES = 2;
        public const int PAGE_SHORT_BREAKS = 3;

        private Base baseWindow;

        public MainWindow(Base _baseWindow) {
            baseWindow = _baseWindow;
            InitializeComponent();
        }

        /// <summary>
        /// HIDE, don't close the window
        /// </summary>
        private void NavigationWindow_Closing(object sender, CancelEventArgs e)
        {
            // Cancelling keeps the window alive for reuse. Hide is queued at background priority,
            // so it runs after this closing handler returns.
            e.Cancel = true;
            // Timers restart only when settings changed, and clearing the flag stops the next
            // close from restarting them again.
            if (userSettings.IsChanged)
            {
                baseWindow.RestartTimers();
                userSettings.IsChanged = false;
            }
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(delegate
            {
                Hide();
                return null;
            }), null);
        }

        public static int FirstPage = PAGE_MAIN;

        public void SetStartPage(int page)
        {
            // The page is stored in a static field shared by every instance, even when the number
            // matches no case, which leaves Source unchanged.
            FirstPage = page;
            switch (page)
            {
                case PAGE_MAIN:
                    Source = new System.Uri(@"Pages/MainPage.xaml", System.UriKind.Relative);
                    break;
                case PAGE_EXERCISES:
                    Source = new System.Uri(@"Pages/Exercises.xaml", System.UriKind.Relative);
                    break;
                case PAGE_SHORT_BREAKS:
                    Source = new System.Uri(@"Pages/ShortBreaksPage.xaml", System.UriKind.Relative);
                    break;
            }
        }

        private UserSettings userSettings = new UserSettings();
    }
}
