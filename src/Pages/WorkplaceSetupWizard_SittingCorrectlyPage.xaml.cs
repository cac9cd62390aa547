/*
 * Code-behind for one step of the setup wizard. Next and Back each build a fresh page and navigate
 * to it through this page's NavigationService, so the target page starts from its constructor
 * state rather than any earlier instance. Skip ends the wizard by closing the hosting window.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using WorkplaceAngel.Helpers;
using WorkplaceAngel.Pages.WorkplaceSetupWizard;

namespace WorkplaceAngel.Pages
{
    /// <summary>
    /// Interaction logic for WorkplaceSetupWizard_SittingCorrectlyPage.xaml
    /// </summary>
    public partial class WorkplaceSetupWizard_SittingCorrectlyPage : Page
    {
        public WorkplaceSetupWizard_SittingCorrectlyPage()
        {
            InitializeComponent();
        }
        
        private void Next(object sender, RoutedEventArgs e)
        {
            WorkplaceSetupWizard_ScreenPage sc = new WorkplaceSetupWizard_ScreenPage();
            this.NavigationService.Navigate(sc);
        }

        private void Back(object sender, RoutedEventArgs e)
        {
            WorkplaceSetupWizard_DeskChairPage dc = new WorkplaceSetupWizard_DeskChairPage();
            this.NavigationService.Navigate(dc);
        }

        private void Skip(object sender, RoutedEventArgs e)
        {
            // Throws InvalidCastException if the event's original source is not a
            // DependencyObject.
            var depObj = (DependencyObject) e.OriginalSource;
            var parent = UIHelper.TryFindParent<NavigationWindow>(depObj);

            // When no NavigationWindow ancestor is found, for example inside a Frame, Skip does
            // nothing.
            if(parent != null)
                parent.Close();
        }
    }
}
