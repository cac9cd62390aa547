/*
 * First step of the workplace wizard: Next goes on to the desk-and-chair step, Back returns to the
 * initial wizard's time-limits step, and Skip closes the hosting navigation window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using WorkplaceAngel.Helpers;

namespace WorkplaceAngel.Pages.WorkplaceSetupWizard
{
    public partial class WorkplaceSetupWizard_StartPage : Page
    {
        public WorkplaceSetupWizard_StartPage()
        {
            InitializeComponent();
        }
        
        private void Next(object sender, RoutedEventArgs e)
        {
            WorkplaceSetupWizard_DeskChairPage workplaceSetupWizard_DeskChairPage = new WorkplaceSetupWizard_DeskChairPage();
            NavigationService.Navigate(workplaceSetupWizard_DeskChairPage);
        }

        private void Back(object sender, RoutedEventArgs e)
        {
            // Back builds a new time-limits page, which starts with its own new settings object
            // rather than reusing the earlier instance.
            WorkplaceAngel.Pages.InitialSetupWizard.InitialSetupWizard_TimeLimitsPage initialSetupWizard_TimeLimitsPage = new InitialSetupWizard.InitialSetupWizard_TimeLimitsPage();
            NavigationService.Navigate(initialSetupWizard_TimeLimitsPage);
        }

        private void Skip(object sender, RoutedEventArgs e)
        {   var originalSender = (DependencyObject)e.OriginalSource;            
            // Starts from the clicked element; when no window is returned, Skip does nothing.
            var NavigationWindow = UIHelper.TryFindParent<NavigationWindow>(originalSender);            
            if (NavigationWindow != null)
            {
                NavigationWindow.Close();
            }
        }
    }
}
