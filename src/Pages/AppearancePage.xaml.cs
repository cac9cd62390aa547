using System.Windows;
using System.Windows.Controls;

namespace WorkplaceAngel.Pages
{
    // user interface
    public partial class AppearancePage : Page
    {
        UserSettings userSettings;

        // Constructor
        public AppearancePage()
        {
            InitializeComponent();

            // Bind the GUI to the settings
            userSettings = new UserSettings();
            this.DataContext = userSettings;

            // Hide the Windows progress indicator if not running on Win 7
            if (Helpers.OSCoreHelpers.RunningOnWin7)
                DisplayProgressInTaskbarCheckbox.Visibility = System.Windows.Visibility.Visible;
            else
                DisplayProgressInTaskbarCheckbox.Visibility = System.Windows.Visibility.Hidden;
        }

        // Save settings when leaving the page
        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            // Settings are written only when the page unloads; changes made in the click handlers
            // take effect immediately in the main window but persist only here.
            userSettings.Save();
        }


        private void ShowMainPage(object sender, RoutedEventArgs e)
        {
            MainPage page = new MainPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowAppearancePage(object sender, RoutedEventArgs e)
        {
            AppearancePage page = new AppearancePage();
            this.NavigationService.Navigate(page);
        }

        private void ShowBehaviourPage(object sender, RoutedEventArgs e)
        {
            BehaviourPage page = new BehaviourPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowSoundsPage(object sender, RoutedEventArgs e)
        {
            SoundsPage page = new SoundsPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowStartupSettingsPage(object sender, RoutedEventArgs e)
        {
            StartupSettingsPage page = new StartupSettingsPage();
            this.NavigationService.Navigate(page);
        }



       private void ShowInTaskbar_Click(object sender, RoutedEventArgs e)
       {
           if (userSettings.ShowInTaskbar)
               App.Current.MainWindow.ShowInTaskbar = true;
           else
               App.Current.MainWindow.ShowInTaskbar = false;
           // The main window must be a Base; InitButtons refreshes its controls to match the
           // changed setting.
           Base mainWindow = (Base)Application.Current.MainWindow;
           mainWindow.InitButtons();
       }

       private void ShowTimerWindow_Click(object sender, RoutedEventArgs e)
       {
           // if "ShowInTray" is not checked, then the "ShowTimerWindow" checkbox must not be unchecked
           if (!userSettings.ShowInTray)
           {
               userSettings.ShowTimerWindow = true;
               ShowTimerWindowCheckbox.IsChecked = true;
           }
           else
           {
               if (userSettings.ShowTimerWindow)
               {
                   App.Current.MainWindow.Visibility = Visibility.Visible;
                   if (userSettings.ShowInTaskbar)
                       App.Current.MainWindow.ShowInTaskbar = true;
               }
               else
               {
                   App.Current.MainWindow.Visibility = Visibility.Hidden;
                   // A hidden window is also taken out of the taskbar, but only if the user wants
                   // taskbar display; when the window is shown again it is put back.
                   if (userSettings.ShowInTaskbar)
                       App.Current.MainWindow.ShowInTaskbar = false;
               }
           }
       }

       private void OnTop_Click(object sender, RoutedEventArgs e)
       {
           // Let the owner do the job
           Base mainWindow = (Base)Application.Current.MainWindow;
           // Pinning is delegated to the main window; the handler's sender and arguments are
           // passed through unchanged.
           mainWindow.PinWindow(sender, e);
       }

       private void DisplayProgressInTaskbar_Click(object sender, RoutedEventArgs e)
       {
           // Let the owner do the job
           Base mainWindow = (Base)Application.Current.MainWindow;
           // Passing this page as sender with no event args asks the main window to redraw its
           // taskbar progress with the new setting.
           mainWindow.UpdateProgress(this, null);
           mainWindow.InitButtons();
       }

       private void ShowTimerInTaskbar_Click(object sender, RoutedEventArgs e)
       {
           // Let the owner do the job
           Base mainWindow = (Base)Application.Current.MainWindow;
           // Same refresh as for the progress option, so the remaining-time display follows the
           // checkbox at once.
           mainWindow.UpdateProgress(this, null);
           mainWindow.InitButtons();
       }

        // Handles the disabling of showing the timer window and displaying the taskbar icon in the notification area if we 
        // choose to display the timer window
        private void ShowInTrayCheckbox_Click(object sender, RoutedEventArgs e)
        {
            // Mirror of the rule in ShowTimerWindow_Click: with the timer window hidden, the tray
            // icon must stay visible, otherwise the app would have no visible surface left.
            if (!userSettings.ShowTimerWindow)
            {
                userSettings.ShowInTray = true;
                ShowInTrayCheckbox.IsChecked = true;
            }
            else
            {
                ((Base)App.Current.MainWindow).TaskbarIcon.Visibility = userSettings.ShowInTray ? Visibility.Visible : Visibility.Hidden;
                // Tell the main window that we changed the visibility
                Base mainWindow = (Base)Application.Current.MainWindow;
                mainWindow.UpdateProgress(this, null);
            }
            // Tell the main window to hide/show controls if necessary
            Base mainWindow2 = (Base)Application.Current.MainWindow;
            mainWindow2.InitButtons();
        }
    }
}
