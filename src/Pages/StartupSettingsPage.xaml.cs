/*
 * Settings page whose startup checkbox adds or removes a value under the current user's Run
 * registry key that points at the running assembly, so the program starts at sign-in. Other
 * changes go through the bound settings object, which is saved when the page unloads.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Win32;
using System.Reflection;

using WorkplaceAngel.Helpers;

namespace WorkplaceAngel.Pages
{
    public partial class StartupSettingsPage : Page
    {
        UserSettings userSettings;

        public StartupSettingsPage()
        {
            InitializeComponent();
            userSettings = new UserSettings();
            this.DataContext = userSettings;                      
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            userSettings.Save();
        }
        
        private void StartupCheckbox_Checked(object sender, RoutedEventArgs e)
        {
            // Opens the Run key for writing; the value name must match the one the Unchecked
            // handler deletes.
            RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
            // Location is the full file path of the executing assembly, stored as the command to
            // launch.
            rkApp.SetValue("WorkplaceAngel", Assembly.GetExecutingAssembly().Location.ToString());
            rkApp.Close();
        }

        private void StartupCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
            RegistryKey rkApp = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run", true);
            // Passing false stops an exception when the value is already absent, so unchecking
            // works even if nothing was registered.
            rkApp.DeleteValue("WorkplaceAngel", false);
            rkApp.Close();
        }

        private void UpdatesCheckbox_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void UpdatesCheckbox_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void ShowMainPage(object sender, RoutedEventArgs e)
        {
            MainPage mainPage = new MainPage();
            NavigationService.Navigate(mainPage);
        }

        private void ShowBehaviourPage(object sender, RoutedEventArgs e)
        {
            BehaviourPage behaviourPage = new BehaviourPage();
            NavigationService.Navigate(behaviourPage);
        }

        private void ShowAppearancePage(object sender, RoutedEventArgs e)
        {
            AppearancePage appearancePage = new AppearancePage();
            NavigationService.Navigate(appearancePage);
        }

        private void ShowSoundsPage(object sender, RoutedEventArgs e)
        {
            SoundsPage soundsPage = new SoundsPage();
            NavigationService.Navigate(soundsPage);
        }

        private void ShowStartupSettingsPage(object sender, RoutedEventArgs e)
        {
            StartupSettingsPage startupSettingsPage = new StartupSettingsPage();
            // Reloads this same page as a new instance with a new settings object.
            NavigationService.Navigate(startupSettingsPage);
        }
    }
}
