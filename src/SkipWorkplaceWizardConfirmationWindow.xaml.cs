/*
 * Code-behind for a yes/no confirmation window: each button sets DialogResult, which in WPF closes
 * the window and becomes what ShowDialog returns.
 */
using System.Windows;
using System.Windows.Controls;


namespace WorkplaceAngel
{
    /// <summary>
    /// Interaction logic for SkipWorkplaceWizardConfirmationWindow.xaml
    /// </summary>
    public partial class SkipWorkplaceWizardConfirmationWindow : Window
    {

       
        public SkipWorkplaceWizardConfirmationWindow()
        {
            InitializeComponent();



        }

        private void YesBtn_Click(object sender, RoutedEventArgs e)
        {
            // WPF allows DialogResult to be set only when the window was opened with ShowDialog.
            this.DialogResult = true;

        }

        private void NoBtn_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
