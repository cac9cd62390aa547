using System.Windows;

namespace WorkplaceAngel.Windows
{
    /// <summary>
    /// Takes a registration number; DialogResult is true only after a registration succeeded.
    /// </summary>
    public partial class RegistrationDlg : Window
    {
        public RegistrationDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// As RegistrationPage.Register: an empty number is refused without asking Registration.
        /// </summary>
        private void Register(object sender, RoutedEventArgs e)
        {
            string key = LicenseKey.Text;
            bool isOK = false;
            if (key != "")
            {
                isOK = new Registration().Register(key);
            }
            if (!isOK)
            {
                MessageBox.Show(this, "The registration number you entered is wrong. Please try again", "Error");
                return;
            }
            MessageBox.Show(this, "Thank you for registering!", "Success");
            DialogResult = true;
        }
    }
}
