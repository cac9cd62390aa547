/*
 * Code-behind for a wizard page bound to a new UserSettings instance. Next and Back navigate to
 * freshly constructed neighbouring pages. Skip closes the hosting navigation window only after
 * confirmation in a modal dialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using WorkplaceAngel.Helpers;

namespace WorkplaceAngel.Pages.InitialSetupWizard
{
    /// <summary>
    /// Interaction logic for InitialSetupWizard_WorkingTimePage.xaml
    /// </summary>
    public partial class InitialSetupWizard_WorkingTimePage : Page
    {
        private UserSettings userSettings;

        public InitialSetupWizard_WorkingTimePage()
        {
            this.InitializeComponent();
            userSettings = new UserSettings();
            this.DataContext = userSettings;
        }

        private void Next(object sender, RoutedEventArgs e)
        {
            InitialSetupWizard_TimeLimitsPage page = new InitialSetupWizard_TimeLimitsPage();
            NavigationService.Navigate(page);
        }

        private void Back(object sender, RoutedEventArgs e)
        {
            InitialSetupWizard_LongBreaksPage page = new InitialSetupWizard_LongBreaksPage();
            NavigationService.Navigate(page);
        }

        private void Skip(object sender, RoutedEventArgs e)
        {
            SkipWorkplaceWizardConfirmationWindow window = new SkipWorkplaceWizardConfirmationWindow();
            // ShowDialog blocks until the dialog closes, and only a result of true goes on to
            // close the wizard; false or null leave it open.
            bool? result = window.ShowDialog();

            if (result == true)
            {
                // The search for the enclosing NavigationWindow starts from the clicked element,
                // and a null result leaves nothing to close.
                DependencyObject source = (DependencyObject)e.OriginalSource;
                NavigationWindow parent = UIHelper.TryFindParent<NavigationWindow>(source);

                if (parent != null) parent.Close();
            }   
        }   


    }
}
