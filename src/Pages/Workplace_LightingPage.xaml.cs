/*
 * Lighting page of the workplace guide; it holds no state and only navigates. Next moves on to the
 * climate page, and each Show handler builds a fresh instance of its target page and hands it to
 * the hosting NavigationService, so the page must sit in a navigation frame or window for these
 * handlers to work.
 */
using System.Windows;
using System.Windows.Controls;

namespace WorkplaceAngel.Pages
{
    public partial class Workplace_LightingPage : Page
    {
        public Workplace_LightingPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Next follows the guide order, lighting then climate, so it opens the same page type as
        /// ShowClimatePage.
        /// </summary>
        private void Next(object sender, RoutedEventArgs e)
        {
            Workplace_ClimatePage page = new Workplace_ClimatePage();
            this.NavigationService.Navigate(page);
        }

        private void ShowMainPage(object sender, RoutedEventArgs e)
        {
            MainPage page = new MainPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowDeskChairPage(object sender, RoutedEventArgs e)
        {
            Workplace_DeskChairPage page = new Workplace_DeskChairPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowSittingCorrectlyPage(object sender, RoutedEventArgs e)
        {
            Workplace_SittingCorrectlyPage page = new Workplace_SittingCorrectlyPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowScreenPage(object sender, RoutedEventArgs e)
        {
            Workplace_ScreenPage page = new Workplace_ScreenPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowKeyboardMousePage(object sender, RoutedEventArgs e)
        {
            Workplace_KeyboardMousePage page = new Workplace_KeyboardMousePage();
            this.NavigationService.Navigate(page);
        }

        private void ShowNotebookPage(object sender, RoutedEventArgs e)
        {
            Workplace_NotebookPage page = new Workplace_NotebookPage();
            this.NavigationService.Navigate(page);
        }

        /// <summary>
        /// Targets this page's own type, so clicking it loads a new copy and adds another journal
        /// entry rather than doing nothing.
        /// </summary>
        private void ShowLightingPage(object sender, RoutedEventArgs e)
        {
            Workplace_LightingPage page = new Workplace_LightingPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowClimatePage(object sender, RoutedEventArgs e)
        {
            Workplace_ClimatePage page = new Workplace_ClimatePage();
            this.NavigationService.Navigate(page);
        }
    }
}
