/*
 * Trial-period dialog that reports its outcome through DialogResult. The caller sets daysLeft
 * before showing it, and Window_Loaded adjusts the note and button label for particular day
 * counts. Continue, or a close without a result, turns that count into true or false, and a
 * confirmed registration dialog also yields true.
 */
using System.Diagnostics;
using System.Windows;
using WorkplaceAngel.Windows;

namespace WorkplaceAngel.Windows
{
    /// <summary>
    /// Interaction logic for TrialDialog.xaml
    /// </summary>
    public partial class TrialDialog
    {
    	/// <summary>
    	/// Read on load and when Continue is pressed; any value below 1 is treated as an expired
    	/// trial.
    	/// </summary>
    	public int daysLeft;

        public TrialDialog()
        {
            this.InitializeComponent();
        }

		private void OrderButton_Click (object sender, RoutedEventArgs e)
        {
        	Process.Start (new ProcessStartInfo ("http://shop.example/order.html"));
        }
        
		private void EnterNumberButton_Click (object sender, RoutedEventArgs e)
        {
        	RegistrationDlg dlg = new RegistrationDlg ();
    		dlg.Owner = this;
    		var result = dlg.ShowDialog ();
    		if (result == true)
    		{
    			DialogResult = true;
    		}
        }
		
		private void ContinueButton_Click(object sender, RoutedEventArgs e)
		{
			if (daysLeft < 1)
			{
				// must exit
				DialogResult = false;
			}
			else
			{
				// should start trial/continue
				DialogResult = true;
			}
		}

		private void Window_Closing (object sender, System.ComponentModel.CancelEventArgs e)
		{
		    // Only a close with no result yet set is routed through the Continue logic, so the
		    // outcome still depends on daysLeft.
		    if (DialogResult == null)
		    {
		        ContinueButton_Click(sender, null);
		    }
		}
		
		private void Window_Loaded (object sender, RoutedEventArgs e)
		{
			// Only exactly 15, exactly 7 and values below 1 change the text; any other count keeps
			// what the XAML defines.
			if (daysLeft == 15)
			{
				RegistrationNote.Text = "Before the expiration of the 15-day trial period you must either register your copy of the program or stop using it. Click Start to start evaluation period.";
				ContinueButton.Content = "Start";
			}
		    if (daysLeft == 7)
			{
				RegistrationNote.Text = "You are using the program for more than 7 days. Before the expiration of the 15-day trial period you must either register your copy of the program or stop using it. Click Continue to continue evaluation period.";
				ContinueButton.Content = "Continue";
			}
			if (daysLeft < 1)
			{
				RegistrationNote.Text = "15-day evaluation period expired. Click Order to order the program online, or Cancel to exit.";
				ContinueButton.Content = "Cancel";
			}
		}
	}
}
