/*
 * Lighting step of the setup wizard. Next and Back go to new climate and notebook step pages,
 * while Skip walks up from the clicked element to the hosting navigation window and closes it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using WorkplaceAngel.Helpers;
using System.Windows.Media.Animation;

namespace WorkplaceAngel.Pages
{
	public partial class WorkplaceSetupWizard_LightingPage : Page
	{
		public WorkplaceSetupWizard_LightingPage()
		{
			this.InitializeComponent();
		}

		private void Next(object sender, RoutedEventArgs e)
		{
			WorkplaceSetupWizard_ClimatePage page = new WorkplaceSetupWizard_ClimatePage();
			this.NavigationService.Navigate(page);
		}

		private void Back(object sender, RoutedEventArgs e)
		{
			WorkplaceSetupWizard_NotebookPage page = new WorkplaceSetupWizard_NotebookPage();
			this.NavigationService.Navigate(page);
		}

		private void Skip(object sender, RoutedEventArgs e)
		{
			DependencyObject sourceWindow = (DependencyObject)e.OriginalSource;
			var containingWindow = UIHelper.TryFindParent<NavigationWindow>(sourceWindow);
			// If no navigation window is found above the clicked element, Skip does nothing.
			if (containingWindow != null)
			{
				containingWindow.Close();
			}
		}
	}
}
