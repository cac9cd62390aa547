using System.Windows;
using WorkplaceAngel.Pages;
using WorkplaceAngel.Pages.InitialSetupWizard;
using System.ComponentModel;

namespace WorkplaceAngel.Windows
{
    /// <summary>
    /// Interaction logic for InitialSetupWizard.xaml
    /// </summary>
    public partial class InitialSetupWizard
    {
    	/// <summary>
    	/// Set this to true before closing from the last page, or closing asks for confirmation.
    	/// </summary>
    	public bool isLastPage = false;
    	
        public InitialSetupWizard()
        {
            this.InitializeComponent();
		    
	    }
        
        private void NavigationWindow_Closing (object sender, CancelEventArgs e)
        {
        	//save settings
        	UserSettings settings = new UserSettings();
		    // Settings are saved before asking, so they persist even when closing is cancelled.
		    settings.Save();
		    
			if (isLastPage)
			{
				// last page, close it
				e.Cancel = false;
			}
			else
			{
				// early exit request: only stop if user requests
				SkipWorkplaceWizardConfirmationWindow window = new SkipWorkplaceWizardConfirmationWindow();
				bool? result = window.ShowDialog();
				
				// Only an explicit false keeps the wizard open. Null lets it close.
				if (result == false)
				{
					// cancel closing
					e.Cancel = true;
				}
				
				// result==true means we close
			}
        }
    }
}
