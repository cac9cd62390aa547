/*
 * Code-behind of the settings overview. Each click handler creates a new page object and navigates
 * the hosting frame to it, so every visit shows a freshly built page instead of reusing an earlier
 * instance.
 */
using System.Windows;
using System.Windows.Controls;

namespace WorkplaceAngel.Pages
{
    /// <summary>
    /// The settings window's overview, with a link to the first page of each group.
    /// </summary>
    public partial class MainPage : Page
    {
        public MainPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Page.NavigationService is null unless the page is hosted in a frame or navigation
        /// window, so these handlers work only after the page has been navigated to.
        /// </summary>
        private void ShowShortBreaksPage(object sender, RoutedEventArgs e)
        {
            ShortBreaksPage page = new ShortBreaksPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowBehaviourPage(object sender, RoutedEventArgs e)
        {
            BehaviourPage page = new BehaviourPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowDeskChairPage(object sender, RoutedEventArgs e)
        {
            Workplace_DeskChairPage page = new Workplace_DeskChairPage();
            this.NavigationService.Navigate(page);
        }

        private void ShowExercises(object sender, RoutedEventArgs e)
        {
            Exercises page = new Exercises();
            this.NavigationService.Navigate(page);
        }

        private void ShowRegistrationPage(object sender, RoutedEventArgs e)
        {
            RegistrationPage page = new RegistrationPage();
            this.NavigationService.Navigate(page);
        }
    }
}
