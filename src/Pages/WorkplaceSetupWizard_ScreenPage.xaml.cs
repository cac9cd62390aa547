/*
 * Code-behind for a workplace setup wizard page with no data binding. Next and Back navigate to
 * newly created neighbouring pages, and Skip closes the enclosing navigation window without
 * asking.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using WorkplaceAngel.Helpers;

namespace WorkplaceAngel.Pages
{
    /// <summary>
    /// Interaction logic for WorkplaceSetupWizard_ScreenPage.xaml
    /// </summary>
    public partial class WorkplaceSetupWizard_ScreenPage : Page
    {
        public WorkplaceSetupWizard_ScreenPage()
        {
            this.InitializeComponent();

        }

        private void Next(object sender, RoutedEventArgs e)
        {
            WorkplaceSetupWizard_KeyboardMousePage page = new WorkplaceSetupWizard_KeyboardMousePage();
            NavigationService.Navigate(page);
        }

        private void Back(object sender, RoutedEventArgs e)
        {
            WorkplaceSetupWizard_SittingCorrectlyPage page = new WorkplaceSetupWizard_SittingCorrectlyPage();
            NavigationService.Navigate(page);
        }

        private void Skip(object sender, RoutedEventArgs e)
        {
            // OriginalSource is cast to DependencyObject so the helper can search upward from the
            // clicked element; if no NavigationWindow is found, the click does nothing.
            DependencyObject source = (DependencyObject)e.OriginalSource;
            NavigationWindow parent = UIHelper.TryFindParent<NavigationWindow>(source);

            if (parent != null) parent.Close();
        }   


    }
}
