/*
 * Page for entering a license key. It binds to its own settings object, saves it on unload, opens
 * links through Process.Start, checks keys with Registration, and moves to sibling pages by
 * creating new instances.
 */
using System.Windows;
using System.Windows.Navigation;
using System.Windows.Controls;
using WorkplaceAngel.Helpers;

namespace WorkplaceAngel.Pages
{
	public partial class RegistrationPage : Page
	{
		private UserSettings userSettings;
		public RegistrationPage()
		{
			this.InitializeComponent();
			
			// Each page gets its own settings instance, and changes are written only when
			// Page_Unloaded calls Save.
			userSettings = new UserSettings();
			DataContext = userSettings;
		}

		private void OpenOrderPage(object sender, RoutedEventArgs e)
		{
			string url = OrderLink.NavigateUri.ToString();
			System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(url);
			// The link's URL is handed to Process.Start, and marking the event handled stops the
			// click from routing further.
			System.Diagnostics.Process.Start(psi);
			e.Handled = true;
		}

		private void Page_Unloaded(object sender, RoutedEventArgs e)
		{
			userSettings.Save();
			
		}


		private void HandleRequestNavigate(object sender, RoutedEventArgs e)
		{
			string url = hl.NavigateUri.ToString();
			System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(url);
			System.Diagnostics.Process.Start(psi);
			e.Handled = true;
		}

		private void Register(object sender, RoutedEventArgs e)
		{
			string key = LicenseKey.Text;
			Registration registration = new Registration();
			bool isOK = false;
			// An empty key skips the check and gets the same error message as a key that Register
			// rejects.
			if (key != "")
			{
				isOK = registration.Register(key);
			}
			if (!isOK){
				MessageBox.Show("The registration number you entered is wrong. Please try again", "Error");
				return;
			}
			MessageBox.Show("Thank you for registering!", "Success");
			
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
			// Navigating to a new copy of this same page rebuilds it with a new settings object.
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
