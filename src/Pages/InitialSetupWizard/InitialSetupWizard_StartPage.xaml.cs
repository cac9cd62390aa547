using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using WorkplaceAngel.Helpers;

namespace WorkplaceAngel.Pages.InitialSetupWizard
{
    /// <summary>
    /// The wizard's first page, shown on the program's first start.
    /// </summary>
    public partial class InitialSetupWizard_StartPage : Page
    {
        public InitialSetupWizard_StartPage()
        {
            InitializeComponent();
        }

        private void Next(object sender, RoutedEventArgs e)
        {
            InitialSetupWizard_ShortBreaksPage page = new InitialSetupWizard_ShortBreaksPage();
            NavigationService.Navigate(page);
        }

        /// <summary>
        /// Closes the wizard; the window's Closing handler asks whether to skip it.
        /// </summary>
        private void Skip(object sender, RoutedEventArgs e)
        {
            DependencyObject source = (DependencyObject)e.OriginalSource;
            NavigationWindow parent = UIHelper.TryFindParent<NavigationWindow>(source);

            if (parent != null) parent.Close();
        }
    }
}
