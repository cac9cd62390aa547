/*
 * Lets the user pick, preview and reset the sound files for seven break and work-time events. A
 * list box picks the event slot, and its index maps to one settings property. Browse and the
 * selection handler use that same mapping, and the text box shows the chosen slot's path. Changes
 * go into the page's own settings object, which is saved when the page unloads.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using System.Windows.Navigation;
using System.Windows.Threading;

using WorkplaceAngel.Helpers;

namespace WorkplaceAngel.Pages
{
    public partial class SoundsPage : Page
    {
        /// <summary>
        /// Bound as DataContext and written by Browse and RestoreDefaultSettings; it is saved only
        /// in Page_Unloaded.
        /// </summary>
        UserSettings userSettings;

        public SoundsPage()
        {
            userSettings = new UserSettings();
            InitializeComponent();
            this.DataContext = userSettings;
        }

        private void Browse(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            // Each filter is a label plus semicolon-separated patterns, so the dialog lists only
            // .mp3 and .wav files.
            dialog.Filter = "Music Files (.mp3, .wav)|*.mp3;*.wav";
            if (dialog.ShowDialog() == true)
            {
                string path = dialog.FileName;
                // With no slot selected the index is -1: no case matches, so the path shows in the
                // box but is stored nowhere.
                int index = listBox1.SelectedIndex;
                textBox1.Text = path;
                // Case numbers must follow listBox1's item order and the switch in
                // listBox1_SelectionChanged; for example, index 3 writes PauseSound.
                switch (index)
                {
                    case 0: userSettings.MicropauseSound = path; break;
                    case 1: userSettings.RepeatMicropauseSound = path; break;
                    case 2: userSettings.EndMicropauseSound = path; break;
                    case 3: userSettings.PauseSound = path; break;
                    case 4: userSettings.RepeatPauseSound = path; break;
                    case 5: userSettings.EndPauseSound = path; break;
                    case 6: userSettings.WorkTimeSound = path; break;
                }
            }
        }

        private void listBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int index = listBox1.SelectedIndex;
            // Index -1, meaning no selection, leaves the box unchanged.
            switch (index)
            {
                case 0: textBox1.Text = userSettings.MicropauseSound; break;
                case 1: textBox1.Text = userSettings.RepeatMicropauseSound; break;
                case 2: textBox1.Text = userSettings.EndMicropauseSound; break;
                case 3: textBox1.Text = userSettings.PauseSound; break;
                case 4: textBox1.Text = userSettings.RepeatPauseSound; break;
                case 5: textBox1.Text = userSettings.EndPauseSound; break;
                case 6: textBox1.Text = userSettings.WorkTimeSound; break;
            }            
        }

        /// <summary>
        /// A parameterless delegate type, so the anonymous method can be passed to
        /// Dispatcher.Invoke.
        /// </summary>
        private delegate void DummyDelegate();

        private void Play(object sender, RoutedEventArgs e)
        {
            // Invoke runs the delegate synchronously on the page's own dispatcher, so playback
            // starts before Play returns.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(delegate
            {
                // Empty or relative text is no absolute path or URI, and then nothing plays.
                Uri source;
                if (!Uri.TryCreate(textBox1.Text, UriKind.Absolute, out source)) return;
                Player.Source = source;
                Player.Play();                
            }));           
        }

        private void RestoreDefaultSettings(object sender, RoutedEventArgs e)
        {
            // Defaults are written through the page's bound userSettings, so its controls show them.
            UserSettings defaultSettings = userSettings;
            // Default paths are joined to AppDir by plain concatenation, with no separator added:
            // for example, "C:\App\" plus "sounds\a.wav" gives "C:\App\sounds\a.wav".
            string APPDIR = defaultSettings.AppDir;
            defaultSettings.SoundVolume = defaultSettings.DefaultSoundVolume;
            defaultSettings.MicropauseSound = APPDIR + defaultSettings.DefaultMicropauseSound;
            defaultSettings.RepeatMicropauseSound = APPDIR + defaultSettings.DefaultRepeatMicropauseSound;
            defaultSettings.EndMicropauseSound = APPDIR + defaultSettings.DefaultEndMicropauseSound;
            defaultSettings.PauseSound = APPDIR + defaultSettings.DefaultPauseSound;
            defaultSettings.RepeatPauseSound = APPDIR + defaultSettings.DefaultRepeatPauseSound;
            defaultSettings.EndPauseSound = APPDIR + defaultSettings.DefaultEndPauseSound;
            defaultSettings.WorkTimeSound = APPDIR + defaultSettings.DefaultWorkTimeSound;
            // Every per-event sound flag is switched back on.
            defaultSettings.UseSound_Micropause = true; 
            defaultSettings.UseSound_RepeatMicropause = true; 
            defaultSettings.UseSound_EndMicropause = true;
            defaultSettings.UseSound_Pause = true; 
            defaultSettings.UseSound_RepeatPause = true;
            defaultSettings.UseSound_EndPause = true;
            defaultSettings.UseSound_WorkTimeEnd = true;
            // The path box is not bound: it shows the selected slot's path again.
            listBox1_SelectionChanged(listBox1, null);
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            // Changes exist only in userSettings until this call saves them.
            userSettings.Save();
        }

        private void ShowMainPage(object sender, RoutedEventArgs e)
        {
            // Each Show handler builds a new page and hands it to this page's NavigationService.
            MainPage mainPage = new MainPage();
            NavigationService.Navigate(mainPage);
        }

        private void ShowAppearancePage(object sender, RoutedEventArgs e)
        {
            AppearancePage appearancePage = new AppearancePage();
            NavigationService.Navigate(appearancePage);
        }

        private void ShowBehaviourPage(object sender, RoutedEventArgs e)
        {
            BehaviourPage behaviourPage = new BehaviourPage();
            NavigationService.Navigate(behaviourPage);
        }

        private void ShowSoundsPage(object sender, RoutedEventArgs e)
        {
            // Shows a new instance, not this one, and its settings object is created before this
            // page unloads and saves.
            SoundsPage soundsPage = new SoundsPage();
            NavigationService.Navigate(soundsPage);
        }

        private void ShowStartupSettingsPage(object sender, RoutedEventArgs e)
        {
            StartupSettingsPage startupSettingsPage = new StartupSettingsPage();
            NavigationService.Navigate(startupSettingsPage);
        }
    }    
}
