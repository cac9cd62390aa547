/*
 * Shows the climate page of the workplace guide, a page without state whose handlers each move the
 * hosting navigation service to another workplace topic page or to the main page. Every handler
 * builds a fresh page instance rather than reusing one.
 */
using System.Windows;
using System.Windows.Controls;

namespace WorkplaceAngel.Pages
{
	/// <summary>
	/// Interaction logic for Workplace_ClimatePage.xaml
	/// </summary>
	public partial class Workplace_ClimatePage : Page
	{
		public Workplace_ClimatePage()
		{
			this.InitializeComponent();
			
		}

		/// <summary>
		/// NavigationService is null when the page is not hosted in a Frame or NavigationWindow, so
		/// these handlers need such a host.
		/// </summary>
		private void ShowMainPage(object sender, RoutedEventArgs e)
		{
			MainPage p = new MainPage();
			this.NavigationService.Navigate(p);
		}

		private void ShowDeskChairPage(object sender, RoutedEventArgs e)
		{
			Workplace_DeskChairPage p = new Workplace_DeskChairPage();
			this.NavigationService.Navigate(p);
		}

		private void ShowSittingCorrectlyPage(object sender, RoutedEventArgs e)
		{
			Workplace_SittingCorrectlyPage p = new Workplace_SittingCorrectlyPage();
			this.NavigationService.Navigate(p);
		}

		private void ShowScreenPage(object sender, RoutedEventArgs e)
		{
			Workplace_ScreenPage p = new Workplace_ScreenPage();
			this.NavigationService.Navigate(p);
		}

		private void ShowKeyboardMousePage(object sender, RoutedEventArgs e)
		{
			Workplace_KeyboardMousePage p = new Workplace_KeyboardMousePage();
			this.NavigationService.Navigate(p);
		}

		private void ShowNotebookPage(object sender, RoutedEventArgs e)
		{
			Workplace_NotebookPage p = new Workplace_NotebookPage();
			this.NavigationService.Navigate(p);
		}

		private void ShowLightingPage(object sender, RoutedEventArgs e)
		{
			Workplace_LightingPage p = new Workplace_LightingPage();
			this.NavigationService.Navigate(p);
		}

		/// <summary>
		/// Navigates to a new instance of this same page, so the page is rebuilt from its
		/// constructor.
		/// </summary>
		private void ShowClimatePage(object sender, RoutedEventArgs e)
		{
			Workplace_ClimatePage p = new Workplace_ClimatePage();
			this.NavigationService.Navigate(p);
		}
	}
}
