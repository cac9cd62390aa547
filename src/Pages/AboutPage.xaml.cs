/*
 * Code-behind of the about page. It shows the executing assembly's version, and each link handler
 * builds a new page and hands it to the NavigationService of the frame hosting this page.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace WorkplaceAngel.Pages
{
	public partial class AboutPage : Page
	{
		/// <summary>
		/// Names the program and the version of its assembly.
		/// </summary>
		public AboutPage()
		{
			this.InitializeComponent();
			// The whole Version object is concatenated, so the text shows all four of its parts.
			VersionText.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
		}

		private void ShowMainPage(object sender, RoutedEventArgs e)
		{
			MainPage page = new MainPage();
			this.NavigationService.Navigate(page);
		}

		private void ShowAboutPage(object sender, RoutedEventArgs e)
		{
			AboutPage page = new AboutPage();
			this.NavigationService.Navigate(page);
		}

		private void ShowRegistrationPage(object sender, RoutedEventArgs e)
		{
			RegistrationPage page = new RegistrationPage();
			this.NavigationService.Navigate(page);
		}

		private void ShowSupportPage(object sender, RoutedEventArgs e)
		{
			SupportPage page = new SupportPage();
			this.NavigationService.Navigate(page);
		}
	}
}
