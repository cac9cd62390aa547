/*
 * Notebook page of the workplace guide. Every handler builds a fresh instance of its target page
 * and navigates to it, so pages start from their initial state instead of keeping values from
 * earlier visits.
 */
using System.Windows;
using System.Windows.Controls;

namespace WorkplaceAngel.Pages
{
	public partial class Workplace_NotebookPage : Page
	{
		public Workplace_NotebookPage()
		{
			this.InitializeComponent();
		}

		private void Next(object sender, RoutedEventArgs e)
		{
			// Next moves on to the lighting step, the same target as ShowLightingPage. The other
			// topic pages are reached through their own Show handlers.
			Workplace_LightingPage page  = new Workplace_LightingPage();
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
			// This navigates to a new copy of the current page rather than staying on this one, so
			// its controls start again from their initial state.
			Workplace_NotebookPage page = new Workplace_NotebookPage();
			this.NavigationService.Navigate(page);
		}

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
