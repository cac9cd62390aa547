/*
 * Wizard step that binds its controls to a new settings object, then moves on to the workplace
 * wizard's start page, back to the working-time step, or closes the hosting window to skip the
 * rest of setup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using WorkplaceAngel.Helpers;

namespace WorkplaceAngel.Pages.InitialSetupWizard
{
    public partial class InitialSetupWizard_TimeLimitsPage : Page
    {
        UserSettings userSettings;

        public InitialSetupWizard_TimeLimitsPage()
        {
            InitializeComponent();            
            userSettings = new UserSettings();
            // Each visit builds a new page and so a new settings object; bindings on the page read
            // and write this instance.
            this.DataContext = userSettings;
        }
                
        private void Next(object sender, RoutedEventArgs e)
        {
            WorkplaceAngel.Pages.WorkplaceSetupWizard.WorkplaceSetupWizard_StartPage workplaceSetupWizard_StartPage = new WorkplaceAngel.Pages.WorkplaceSetupWizard.WorkplaceSetupWizard_StartPage();
            NavigationService.Navigate(workplaceSetupWizard_StartPage);
        }

        private void Back(object sender, RoutedEventArgs e)
        {
            InitialSetupWizard_WorkingTimePage initialSetupWizard_WorkingTimePage = new InitialSetupWizard_WorkingTimePage();
            NavigationService.Navigate(initialSetupWizard_WorkingTimePage);
        }

        private void Skip(object sender, RoutedEventArgs e)
        {
            var originalSender = (DependencyObject)e.OriginalSource;
            // Walks up from the clicked element to find the hosting NavigationWindow; when none is
            // found, Skip does nothing.
            var NavigationWindow = UIHelper.TryFindParent<NavigationWindow>(originalSender);
            if (NavigationWindow != null){
                NavigationWindow.Close();
            }
        }
    }
}
