/*
 * Code-behind of one workplace setup wizard step. Next and Back replace the frame content with
 * newly created neighbouring steps, and Skip looks upward from the clicked element for the hosting
 * NavigationWindow and closes it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using WorkplaceAngel.Helpers;

namespace WorkplaceAngel.Pages.WorkplaceSetupWizard
{
	public partial class WorkplaceSetupWizard_DeskChairPage : Page
	{
		/// <summary>
		/// Desk and chair step of the setup wizard, sitting between its start page and the sitting step.
		/// </summary>
		public WorkplaceSetupWizard_DeskChairPage()
		{
			this.InitializeComponent();
		}

		private void Next(object sender, RoutedEventArgs e)
		{
			WorkplaceSetupWizard_SittingCorrectlyPage page = new WorkplaceSetupWizard_SittingCorrectlyPage();
			this.NavigationService.Navigate(page);
		}

		private void Back(object sender, RoutedEventArgs e)
		{
			WorkplaceSetupWizard_StartPage page = new WorkplaceSetupWizard_StartPage();
			this.NavigationService.Navigate(page);
		}

		private void Skip(object sender, RoutedEventArgs e)
		{
			// The search starts at the element that was actually clicked. If no NavigationWindow
			// is found above it, Skip does nothing.
			DependencyObject sourceWindow = (DependencyObject)e.OriginalSource;
			var containingWindow = UIHelper.TryFindParent<NavigationWindow>(sourceWindow);
			if (containingWindow != null)
			{
				containingWindow.Close();
			}
		}
	}
}
