/*
 * Code-behind for the desk and chair page of the workplace section. Every handler builds a new
 * page object and hands it to this page's NavigationService. That service is null unless the page
 * is hosted in a NavigationWindow or Frame, so each handler needs such a host. Next and
 * ShowSittingCorrectlyPage lead to the same page type, and ShowDeskChairPage reloads this page's
 * own type.
 */
namespace WorkplaceAngel.Pages
{
    /// <summary>
    /// Interaction logic for Workplace_DeskChairPage.xaml
    /// </summary>
    public partial class Workplace_DeskChairPage : System.Windows.Controls.Page
    {
        public Workplace_DeskChairPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Leads to the same page type as ShowSittingCorrectlyPage.
        /// </summary>
        private void Next(object sender, System.Windows.RoutedEventArgs e)
        {
            Workplace_SittingCorrectlyPage sc = new Workplace_SittingCorrectlyPage();
            this.NavigationService.Navigate(sc);
        }

        //naviagation
        private void ShowMainPage(object sender, System.Windows.RoutedEventArgs e)
        {
            // Navigates forward to a new MainPage rather than calling GoBack, so it works even
            // when the main page is not in the history.
            WorkplaceAngel.Pages.MainPage mainPage = new MainPage();
            this.NavigationService.Navigate(mainPage);
        }

        private void ShowDeskChairPage(object sender, System.Windows.RoutedEventArgs e)
        {
            // A fresh instance rather than this one, so any input on the current page is not
            // carried over.
            WorkplaceAngel.Pages.Workplace_DeskChairPage dc = new Workplace_DeskChairPage();
            this.NavigationService.Navigate(dc);
        }

        private void ShowSittingCorrectlyPage(object sender, System.Windows.RoutedEventArgs e)
        {
            WorkplaceAngel.Pages.Workplace_SittingCorrectlyPage sc = new Workplace_SittingCorrectlyPage();
            this.NavigationService.Navigate(sc);
        }

        private void ShowScreenPage(object sender, System.Windows.RoutedEventArgs e)
        {
            WorkplaceAngel.Pages.Workplace_ScreenPage sp = new Workplace_ScreenPage();
            this.NavigationService.Navigate(sp);
        }

        private void ShowKeyboardMousePage(object sender, System.Windows.RoutedEventArgs e)
        {
            WorkplaceAngel.Pages.Workplace_KeyboardMousePage km = new Workplace_KeyboardMousePage();
            this.NavigationService.Navigate(km);
        }

        private void ShowNotebookPage(object sender, System.Windows.RoutedEventArgs e)
        {
            WorkplaceAngel.Pages.Workplace_NotebookPage np = new Workplace_NotebookPage();
            this.NavigationService.Navigate(np);
        }

        private void ShowLightingPage(object sender, System.Windows.RoutedEventArgs e)
        {
            WorkplaceAngel.Pages.Workplace_LightingPage lp = new Workplace_LightingPage();
            this.NavigationService.Navigate(lp);
        }

        private void ShowClimatePage(object sender, System.Windows.RoutedEventArgs e)
        {
            WorkplaceAngel.Pages.Workplace_ClimatePage cp = new Workplace_ClimatePage();
            this.NavigationService.Navigate(cp);
        }
    }
}
