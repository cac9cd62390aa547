using System.Windows;
using System.Windows.Controls;
using WorkplaceAngel.Helpers;
using System.Windows.Navigation;

namespace WorkplaceAngel.Pages.InitialSetupWizard
{
    public partial class InitialSetupWizard_LongBreaksPage : Page
    {
        UserSettings userSettings;
        /// <summary>
        /// Each page works on its own UserSettings instance bound as DataContext; nothing on this
        /// page saves it.
        /// </summary>
        public InitialSetupWizard_LongBreaksPage()
        {
            InitializeComponent();
            
            // Bind the GUI to the settings
            userSettings = new UserSettings();
            this.DataContext = userSettings;
        }

        // Logic for default setup
        private void RestoreDefaultSettings(object sender, RoutedEventArgs e)
        {
            // Only the long-break interval and length are reset; the values are copied from the
            // settings' own defaults, so the sliders update through the binding.
            userSettings.PauseInterval = userSettings.DefaultPauseInterval;
            userSettings.PauseLength = userSettings.DefaultPauseLength;
        }

        // Go to the WorkingTimePage when Next button is pressed
        private void Next(object sender, RoutedEventArgs e)
        {
            InitialSetupWizard_WorkingTimePage page = new InitialSetupWizard_WorkingTimePage();
            this.NavigationService.Navigate(page);
        }

        // Go the Back to ShortBreaks page when the Back button if pressed
        private void Back(object sender, RoutedEventArgs e)
        {
            // A new page instance is created on every navigation, so Back shows a fresh page
            // rather than the one left earlier.
            InitialSetupWizard_ShortBreaksPage page = new InitialSetupWizard_ShortBreaksPage();
            this.NavigationService.Navigate(page);
        }

        // Close the window if called from the Skip button
        private void Skip(object sender, RoutedEventArgs e)
        {
            // Get the boss (window) of the selection object (button) on which the event Skip has been called
            DependencyObject depObj = (DependencyObject)e.OriginalSource;
            // Walks up the visual tree from the clicked element; if no NavigationWindow is found
            // the click does nothing.
            NavigationWindow parentOfDepObj = depObj.TryFindParent<NavigationWindow>();

            // Close the window
            if (parentOfDepObj != null)
            {
                parentOfDepObj.Close();
            }
        }
    }
}
