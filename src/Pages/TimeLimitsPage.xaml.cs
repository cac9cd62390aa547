/*
 * Edits time-limit settings through a UserSettings object created with the page and set as its
 * DataContext, so the XAML bindings write into it. The object is saved only when the page unloads,
 * so edits are stored at that point; unlike the long-break page, no timer is refreshed afterwards.
 * The remaining handlers each build a new page and navigate to it.
 */
using System.Windows;
using System.Windows.Controls;

namespace WorkplaceAngel.Pages
{
    public partial class TimeLimitsPage : Page
    {
        UserSettings userSettings;

        public TimeLimitsPage()
        {
            this.InitializeComponent();

            userSettings = new UserSettings();
            DataContext = userSettings;
        }

        /// <summary>
        /// Save settings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            // Runs on unload, including when one of the navigation handlers below replaces this
            // page.
            userSettings.Save();        
        }          

        private void ShowMainPage(object sender, RoutedEventArgs e)
        {
            MainPage p = new MainPage();
            this.NavigationService.Navigate(p);
        }

        private void ShowShortBreaksPage(object sender, RoutedEventArgs e)
        {
            ShortBreaksPage p = new ShortBreaksPage();
            this.NavigationService.Navigate(p);
        }

        private void ShowLongBreaksPage(object sender, RoutedEventArgs e)
        {
            LongBreaksPage p = new LongBreaksPage();
            this.NavigationService.Navigate(p);
        }

        private void ShowWorkingTimePage(object sender, RoutedEventArgs e)
        {
            WorkingTimePage p = new WorkingTimePage();
            this.NavigationService.Navigate(p);
        }

        private void ShowTimeLimitsPage(object sender, RoutedEventArgs e)
        {
            TimeLimitsPage p = new TimeLimitsPage();
            this.NavigationService.Navigate(p);
        }
    }
}
