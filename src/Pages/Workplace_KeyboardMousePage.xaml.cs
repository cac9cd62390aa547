/*
 * Shows the keyboard and mouse page of the workplace guide and moves between topic pages through
 * the hosting NavigationService. Next leads to the notebook page, which follows this topic, while
 * the other handlers jump straight to a chosen topic or to the main page. Each handler creates a
 * new page instead of reusing an existing one.
 */
using System.Windows;
using System.Windows.Controls;

namespace WorkplaceAngel.Pages
{
	/// <summary>
	/// Interaction logic for Workplace_KeyboardMousePage.xaml
	/// </summary>
	public partial class Workplace_KeyboardMousePage : Page
	{
		public Workplace_KeyboardMousePage()
		{
			this.InitializeComponent();
			
		}

		/// <summary>
		/// Does the same as ShowNotebookPage below; both build a new Workplace_NotebookPage.
		/// </summary>
		private void Next(object sender, RoutedEventArgs e)
		{
			Workplace_NotebookPage p = new Workplace_NotebookPage();
			this.NavigationService.Navigate(p);
		}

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

		/// <summary>
		/// Targets this page's own type, so it loads a fresh copy of the current page.
		/// </summary>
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

		private void ShowClimatePage(object sender, RoutedEventArgs e)
		{
			Workplace_ClimatePage p = new Workplace_ClimatePage();
			this.NavigationService.Navigate(p);
		}
	}
}
