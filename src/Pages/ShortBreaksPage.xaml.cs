/*
 * Code-behind of the short-break settings page. It binds a new UserSettings object as the
 * DataContext and can reset the short-break values. When the page unloads, it saves that object
 * and has the Base main window refresh its small timer. The other handlers navigate to fresh
 * sibling pages.
 */
using System.Windows;
using System.Windows.Controls;

namespace WorkplaceAngel.Pages
{
	/// <summary>
	/// Interaction logic for ShortBreaksPage.xaml
	/// </summary>
	public partial class ShortBreaksPage : Page
	{
		/// <summary>
		/// Each page instance owns its own UserSettings, so coming back to this page through a Show
		/// handler builds a new one.
		/// </summary>
		UserSettings userSettings;

		public ShortBreaksPage()
		{
			this.InitializeComponent();
            userSettings = new UserSettings();
            DataContext = userSettings;            
		}

		private void RestoreDefaultSettings(object sender, RoutedEventArgs e)
		{
			// Only the short-break interval and length are reset. Other settings keep their values.
			userSettings.MicropauseInterval = userSettings.DefaultMicropauseInterval;
			userSettings.MicropauseLength = userSettings.DefaultMicropauseLength;
		}

		/// <summary>
		/// Save settings
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Page_Unloaded(object sender, RoutedEventArgs e)
		{
			// Unloaded runs whenever the page leaves the frame, including through the navigation
			// handlers below, so every way out saves. The cast requires Application.MainWindow to
			// be a Base.
			userSettings.Save();
			((Base)(System.Windows.Application.Current.MainWindow)).UpdateSmallTimer();
		}        

		private void ShowMainPage(object sender, RoutedEventArgs e)
		{
			MainPage p = new MainPage();
			this.NavigationService.Navigate(p);
		}

		private void ShowShortBreaksPage(object sender, RoutedEventArgs e)
		{
			ShortBreaksPage p = new ShortBreaksPage();
			this.NavigationService.Navigate(p);
		}

		private void ShowLongBreaksPage(object sender, RoutedEventArgs e)
		{
			LongBreaksPage p = new LongBreaksPage();
			this.NavigationService.Navigate(p);
		}

		private void ShowWorkingTimePage(object sender, RoutedEventArgs e)
		{
			WorkingTimePage p = new WorkingTimePage();
			this.NavigationService.Navigate(p);
		}

		private void ShowTimeLimitsPage(object sender, RoutedEventArgs e)
		{
			TimeLimitsPage p = new TimeLimitsPage();
			this.NavigationService.Navigate(p);
		}
	}
}
