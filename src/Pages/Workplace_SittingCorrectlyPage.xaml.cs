/*
 * One page of a workplace guide whose handlers move among the topic pages and the main page. Next
 * leads on to the screen page, the same target as ShowScreenPage. Every handler builds a new page
 * and navigates to it through this page's NavigationService, so no page state carries over.
 */
using System.Windows;
using System.Windows.Controls;

namespace WorkplaceAngel.Pages
{
    public partial class Workplace_SittingCorrectlyPage : Page
    {
        public Workplace_SittingCorrectlyPage()
        {
            // The page holds no code-behind state; only its XAML content is set up here.
            InitializeComponent();
        }

        private void Next(object sender, RoutedEventArgs e)
        {
            // Next and ShowScreenPage differ only in which control calls them.
            Workplace_ScreenPage workplace_ScreenPage = new Workplace_ScreenPage();
            NavigationService.Navigate(workplace_ScreenPage);
        }

        private void ShowMainPage(object sender, RoutedEventArgs e)
        {
            MainPage mainPage = new MainPage();
            NavigationService.Navigate(mainPage);
        }

        private void ShowDeskChairPage(object sender, RoutedEventArgs e)
        {
            Workplace_DeskChairPage workplace_DeskChairPage = new Workplace_DeskChairPage();
            NavigationService.Navigate(workplace_DeskChairPage);
        }

        private void ShowSittingCorrectlyPage(object sender, RoutedEventArgs e)
        {
            // Going to the page already shown still adds a new instance and a new entry in the
            // navigation history.
            Workplace_SittingCorrectlyPage workplace_SittingCorrectlyPage = new Workplace_SittingCorrectlyPage();
            NavigationService.Navigate(workplace_SittingCorrectlyPage);
        }

        private void ShowScreenPage(object sender, RoutedEventArgs e)
        {
            Workplace_ScreenPage workplace_ScreenPage = new Workplace_ScreenPage();
            NavigationService.Navigate(workplace_ScreenPage);
        }

        private void ShowKeyboardMousePage(object sender, RoutedEventArgs e)
        {
            Workplace_KeyboardMousePage workplace_KeyboardMousePage = new Workplace_KeyboardMousePage();
            NavigationService.Navigate(workplace_KeyboardMousePage);
        }

        private void ShowNotebookPage(object sender, RoutedEventArgs e)
        {
            Workplace_NotebookPage workplace_NotebookPage = new Workplace_NotebookPage();
            NavigationService.Navigate(workplace_NotebookPage);
        }

        private void ShowLightingPage(object sender, RoutedEventArgs e)
        {
            Workplace_LightingPage workplace_LightingPage = new Workplace_LightingPage();
            NavigationService.Navigate(workplace_LightingPage);
        }

        private void ShowClimatePage(object sender, RoutedEventArgs e)
        {
            Workplace_ClimatePage workplace_ClimatePage = new Workplace_ClimatePage();
            NavigationService.Navigate(workplace_ClimatePage);
        }
    }
}
