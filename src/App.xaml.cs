using System.Windows;
using WorkplaceAngel.Pages.InitialSetupWizard;
using WorkplaceAngel.Windows;

namespace WorkplaceAngel
{
    public partial class App : Application
    {
        /// <summary>
        /// The trial first, then the first-run wizard, then the timer window. Base.Exit ends the
        /// program with Shutdown, so the dialogs before it do not.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            bool firstStart = WorkplaceAngel.Properties.Settings.Default.FirstStartDate == "";
            Registration registration = new Registration();
            int daysLeft = registration.DaysLeft;

            if (!registration.IsRegistered)
            {
                TrialDialog trialDialog = new TrialDialog();
                trialDialog.daysLeft = daysLeft;
                if (trialDialog.ShowDialog() != true)
                {
                    Shutdown();
                    return;
                }
            }

            if (firstStart)
            {
                InitialSetupWizard wizard = new InitialSetupWizard();
                wizard.Navigate(new InitialSetupWizard_StartPage());
                wizard.ShowDialog();
            }

            new Base().Show();
        }
    }
}
