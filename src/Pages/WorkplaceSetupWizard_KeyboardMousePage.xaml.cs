/*
 * Wizard step code-behind. Next and Back build a new page object on every click instead of going
 * back through the journal, so a revisited step starts freshly initialized. Skip closes the
 * hosting NavigationWindow.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using WorkplaceAngel.Helpers;

namespace WorkplaceAngel.Pages
{
	public partial class WorkplaceSetupWizard_KeyboardMousePage : Page
	{
		/// <summary>
		/// Keyboard and mouse step of the setup wizard, sitting between the screen and notebook steps.
		/// </summary>
		public WorkplaceSetupWizard_KeyboardMousePage()
		{
			this.InitializeComponent();
		}

		private void Next(object sender, RoutedEventArgs e)
		{
			WorkplaceSetupWizard_NotebookPage page = new WorkplaceSetupWizard_NotebookPage();
			this.NavigationService.Navigate(page);
		}

		private void Back(object sender, RoutedEventArgs e)
		{
			WorkplaceSetupWizard_ScreenPage page = new WorkplaceSetupWizard_ScreenPage();
			this.NavigationService.Navigate(page);
		}

		private void Skip(object sender, RoutedEventArgs e)
		{
			// OriginalSource is the clicked element inside this page, which gives TryFindParent a
			// starting point within the window it is looking for.
			DependencyObject sourceWindow = (DependencyObject)e.OriginalSource;
			var containingWindow = UIHelper.TryFindParent<NavigationWindow>(sourceWindow);
			if (containingWindow != null)
			{
				containingWindow.Close();
			}
		}
	}
}
