/*
 * Settings page that binds its controls to its own UserSettings instance, saves it whenever the
 * page unloads, then has the main window refresh its small timer; each Show handler builds a new
 * page and navigates to it, which unloads this one and so triggers the save.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace WorkplaceAngel.Pages
{
    public partial class WorkingTimePage : Page
    {
        UserSettings userSettings;

        public WorkingTimePage()
        {
            InitializeComponent();

            // Bind the GUI to the settings
            userSettings = new UserSettings();
            this.DataContext = userSettings;
        }

        // Save settings when leaving the page
        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            // Saving comes before the refresh call, so the main window is told to update only
            // after the page's values are stored.
            userSettings.Save();
            // Let the owner do the job
            Base mainWindow = (Base)Application.Current.MainWindow;
            // The cast needs the application's main window to be a Base, else it throws
            // InvalidCastException.
            mainWindow.UpdateSmallTimer();
        }

        private void ShowMainPage(object sender, RoutedEventArgs e)
        {
            MainPage page = new MainPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowShortBreaksPage(object sender, RoutedEventArgs e)
        {
            ShortBreaksPage page = new ShortBreaksPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowLongBreaksPage(object sender, RoutedEventArgs e)
        {
            LongBreaksPage page = new LongBreaksPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowWorkingTimePage(object sender, RoutedEventArgs e)
        {
            WorkingTimePage page = new WorkingTimePage();
            this.NavigationService.Navigate(page);
        }

        private void ShowTimeLimitsPage(object sender, RoutedEventArgs e)
        {
            TimeLimitsPage page = new TimeLimitsPage();
            this.NavigationService.Navigate(page);
        }
    }
}
