/*
 * Code-behind for a wizard page that edits the micropause interval and length. The constructor
 * binds a fresh UserSettings object as the page's data context. A restore handler copies the
 * object's default values back into those two fields. Next and Back navigate to a newly built
 * neighbouring page, and Skip closes the hosting navigation window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using WorkplaceAngel.Helpers;

namespace WorkplaceAngel.Pages.InitialSetupWizard
{
    /// <summary>
    /// Interaction logic for InitialSetupWizard_ShortBreaksPage.xaml
    /// </summary>
    public partial class InitialSetupWizard_ShortBreaksPage : Page
    {
        /// <summary>
        /// The XAML bindings read and write this instance, and each construction of the page gets
        /// its own.
        /// </summary>
        private UserSettings userSettings;

        public InitialSetupWizard_ShortBreaksPage()
        {
            this.InitializeComponent();
            userSettings = new UserSettings();
            this.DataContext = userSettings;
        }

        private void RestoreDefaultSettings(object sender, RoutedEventArgs e)
        {
            userSettings.MicropauseInterval = userSettings.DefaultMicropauseInterval;
            userSettings.MicropauseLength = userSettings.DefaultMicropauseLength;
        }

        private void Next(object sender, RoutedEventArgs e)
        {
            InitialSetupWizard_LongBreaksPage page = new InitialSetupWizard_LongBreaksPage();
            NavigationService.Navigate(page);
        }

        private void Back(object sender, RoutedEventArgs e)
        {
            InitialSetupWizard_StartPage page = new InitialSetupWizard_StartPage();
            NavigationService.Navigate(page);
        }

        private void Skip(object sender, RoutedEventArgs e)
        {
            DependencyObject source = (DependencyObject)e.OriginalSource;
            NavigationWindow parent = UIHelper.TryFindParent<NavigationWindow>(source);

            if (parent != null) parent.Close();
        }   


    }
}
