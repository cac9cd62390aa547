/*
 * Code-behind of the support page. A hyperlink handler passes the link's address to Process.Start
 * and marks the event handled, and the other handlers navigate the frame to new instances of the
 * sibling pages.
 */
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

namespace WorkplaceAngel.Pages
{
	public partial class SupportPage : Page
	{
		public SupportPage()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Opens the website in the default browser; Handled keeps the frame from navigating to it.
		/// </summary>
		private void HandleRequestNavigate(object sender, RoutedEventArgs e)
		{
			// Handled is set only after Process.Start returns, so if the start throws, the event
			// is left unmarked.
			Process.Start(new ProcessStartInfo(hl.NavigateUri.ToString()));
			e.Handled = true;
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
