/*
 * Settings page whose controls use a per-page UserSettings object as their data context and save
 * it when the page unloads. Each Show handler navigates to a new page instance. Unchecking manual
 * configuration resets the postpone, repeat and notification-mode controls to their defaults.
 */
using H.NotifyIcon;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using WorkplaceAngel.Helpers;

namespace WorkplaceAngel.Pages
{
    public partial class BehaviourPage : Page
    {
        UserSettings userSettings;

        public BehaviourPage()
        {
            InitializeComponent();

            userSettings = new UserSettings();

            // Sets the binding source so that data-bound controls read and write this object.
            this.DataContext = userSettings;
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            // Saving happens here and not on each change, so edits are written once, when the page
            // leaves.
            userSettings.Save();
        }

        private void ShowMainPage(object sender, RoutedEventArgs e)
        {
            var page = new MainPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowBehaviourPage(object sender, RoutedEventArgs e)
        {
            // Even this same page is recreated, with its own new UserSettings object.
            var page = new BehaviourPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowAppearancePage(object sender, RoutedEventArgs e)
        {
            var page = new AppearancePage();
            this.NavigationService.Navigate(page);
        }

        private void ShowSoundsPage(object sender, RoutedEventArgs e)
        {
            var page = new SoundsPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowStartupSettingsPage(object sender, RoutedEventArgs e)
        {
            var page = new StartupSettingsPage();
            this.NavigationService.Navigate(page);
        }

        private void ManualConfigurationCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            PostponePausesCheckbox.IsChecked = userSettings.DefaultAutomaticallyPostponePauses;
            RepeatPausesCheckbox.IsChecked = userSettings.DefaultAutomaticallyRepeatPauses;
            // Default aggressive mode selects fullscreen notifications and otherwise popups, so
            // one radio button is always checked.
            ShowPopupNotificationsRadiobuton.IsChecked = !userSettings.DefaultAgressiveMode;
            ShowFullscreenNotificationsRadiobuton.IsChecked = userSettings.DefaultAgressiveMode;
        }
    }
}
