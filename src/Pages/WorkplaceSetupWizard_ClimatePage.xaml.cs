using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace WorkplaceAngel.Pages
{
	/// <summary>
	/// Interaction logic for WorkplaceSetupWizard_ClimatePage.xaml
	/// </summary>
	public partial class WorkplaceSetupWizard_ClimatePage : Page
	{
		public WorkplaceSetupWizard_ClimatePage()
		{
			this.InitializeComponent();
			
		}

		//Next/skip
		private void Next(object sender, RoutedEventArgs e) { Skip(sender, e); }			
		/// <summary>
		/// Back walks up from the clicked element to the hosting wizard window before leaving the
		/// final step.
		/// </summary>
		private void Back(object sender, RoutedEventArgs e)
		{
            // Get a dependency object from a routed event argument.
			var ancestor = (DependencyObject)e.OriginalSource;

			// Get the window instance by finding it in the visual tree.
            Windows.InitialSetupWizard wizard =
				Helpers.UIHelper.TryFindParent<NavigationWindow>(ancestor) as Windows.InitialSetupWizard;
            // This is the final step. Going back clears the flag that Skip sets just before it
            // closes the wizard; another host has no such flag.
            if (wizard != null) wizard.isLastPage = false;

			WorkplaceSetupWizard_LightingPage p = new WorkplaceSetupWizard_LightingPage();
			this.NavigationService.Navigate(p);
		}

		private void Skip(object sender, RoutedEventArgs e)
		{
            //Get a dependency object from a routed event argument.
            var ancestor = (DependencyObject)e.OriginalSource;

            // Get the window instance by finding it in the visual tree.
            Windows.InitialSetupWizard wizard =
                Helpers.UIHelper.TryFindParent<NavigationWindow>(ancestor) as Windows.InitialSetupWizard;

            // The lookup gives null when no InitialSetupWizard sits above the clicked element, and
            // the click then does nothing.
            if (wizard != null)
            {
                // The flag is set before Close, so it already holds when the window closes.
                wizard.isLastPage = true;
                wizard.Close();
            }			
		}
	}
}
