/*
 * Exposes settings of Properties.Settings.Default as typed, bindable properties, each named after
 * its setting. The stored settings' getters read through Get or GetSound, and every setter goes
 * through Set. Set writes only a differing value, raises PropertyChanged and flags a user change
 * unless the name is in kept. Nothing reaches disk until Save. Sound paths are read back combined
 * with AppDir, and the Default properties read the declared starting values without touching the
 * store. Because the change flag is static, a window can read and clear it through any instance.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using WorkplaceAngel.Properties;

namespace WorkplaceAngel
{
    /// <summary>
    /// The user's settings as the windows and pages bind to them. Every instance reads and writes
    /// the one store, Properties.Settings.Default, so a change made on a page is what Base reads.
    /// Times are in seconds unless a name says otherwise.
    /// </summary>
    public class UserSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// Belongs to the store, not to an instance: any instance's setter sets it, the settings
        /// window clears it once it has acted on it.
        /// </summary>
        private static bool isChanged;

        /// <summary>
        /// The values that Base keeps for itself: storing them is no change of the user's settings.
        /// </summary>
        private static readonly string[] kept = { "FullWorkTime", "Bonus", "LastY", "LastM", "LastD", "PositionX", "PositionY" };

        /// <summary>
        /// Raised only from Set, with the property's name; Save and the Default properties never
        /// raise it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// True once a setter stored a new value, other than one Base keeps for itself, since the
        /// settings window last acted on a change. Saving leaves it as it is.
        /// </summary>
        public bool IsChanged { get { return isChanged; } set { isChanged = value; } }

        /// <summary>
        /// The program's folder, ending with a separator.
        /// </summary>
        public string AppDir
        {
            // Trimming first and then appending makes the result end in exactly one separator,
            // whether or not BaseDirectory already has one: "...\App\" and "...\App" both become
            // "...\App\".
            get { return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// Writes every setting of the store at once, whichever instance changed it; Set only
        /// changes the values in memory.
        /// </summary>
        public void Save()
        {
            Settings.Default.Save();
        }

        /// <summary>
        /// name comes from CallerMemberName, so a property's name must match its setting's name
        /// exactly, and a mismatch fails only at run time. The cast unboxes, so T must be the
        /// stored type itself: an int setting read as long throws InvalidCastException.
        /// </summary>
        private T Get<T>([CallerMemberName] string name = null)
        {
            return (T)Settings.Default[name];
        }

        private void Set<T>(T value, [CallerMemberName] string name = null)
        {
            // object.Equals compares the boxed values, so assigning 600 to a setting that already
            // holds 600 neither writes nor sets the change flag.
            if (!Equals(Settings.Default[name], value))
            {
                Settings.Default[name] = value;
                // For example, setting PositionX leaves the flag as it is, while setting
                // PauseLength from 600 to 900 sets it. The name lookup is case-sensitive.
                if (Array.IndexOf(kept, name) < 0) isChanged = true;
            }
            // This is outside the if, so it fires even when the value was equal and nothing was
            // written.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// A sound path as kept, or, for a path relative to the program's folder (the defaults), the
        /// absolute path that PlaySound needs.
        /// </summary>
        private string GetSound([CallerMemberName] string name = null)
        {
            // Path.Combine returns its second argument alone when that argument is rooted, so an
            // absolute path comes back unchanged and only relative ones are put under AppDir. The
            // sound setters store the value as given, so reading a sound and writing it back turns
            // a relative path into an absolute one.
            return Path.Combine(AppDir, Get<string>(name));
        }

        /// <summary>
        /// The value that the setting starts with, as Properties.Settings declares it.
        /// </summary>
        private static T Default<T>(string name)
        {
            // DefaultValue holds the declared default as text, so reading it neither changes the
            // store nor depends on the current value.
            string value = (string)Settings.Default.Properties[name].DefaultValue;
            // The invariant culture makes a text such as 0.5 parse as one half under any locale;
            // for string, the converter hands the text back as it is.
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
        }

        public bool UseMicropauses { get { return Get<bool>(); } set { Set(value); } }

        public bool UsePauses { get { return Get<bool>(); } set { Set(value); } }

        public bool LongNotification { get { return Get<bool>(); } set { Set(value); } }

        public bool AgressiveMode { get { return Get<bool>(); } set { Set(value); } }

        public bool ShowExpirience { get { return Get<bool>(); } set { Set(value); } }

        public bool UseSounds { get { return Get<bool>(); } set { Set(value); } }

        public bool UseWorkingTime { get { return Get<bool>(); } set { Set(value); } }

        public bool UseDailyTimeLimit { get { return Get<bool>(); } set { Set(value); } }

        public bool UseTimeReset { get { return Get<bool>(); } set { Set(value); } }

        public bool UseSound_Micropause { get { return Get<bool>(); } set { Set(value); } }

        public bool UseSound_RepeatMicropause { get { return Get<bool>(); } set { Set(value); } }

        public bool UseSound_EndMicropause { get { return Get<bool>(); } set { Set(value); } }

        public bool UseSound_Pause { get { return Get<bool>(); } set { Set(value); } }

        public bool UseSound_RepeatPause { get { return Get<bool>(); } set { Set(value); } }

        public bool UseSound_EndPause { get { return Get<bool>(); } set { Set(value); } }

        public bool UseSound_TimeLimit { get { return Get<bool>(); } set { Set(value); } }

        public bool UseSound_WorkTimeEnd { get { return Get<bool>(); } set { Set(value); } }

        public bool AutomaticallyPostponePauses { get { return Get<bool>(); } set { Set(value); } }

        public bool AutomaticallyRepeatPauses { get { return Get<bool>(); } set { Set(value); } }

        public bool ShowInTaskbar { get { return Get<bool>(); } set { Set(value); } }

        public bool ShowInTray { get { return Get<bool>(); } set { Set(value); } }

        public bool ShowTimerWindow { get { return Get<bool>(); } set { Set(value); } }

        public bool OnTop { get { return Get<bool>(); } set { Set(value); } }

        public bool ShowProgressInTaskbar { get { return Get<bool>(); } set { Set(value); } }

        public bool ShowTimerInTaskbar { get { return Get<bool>(); } set { Set(value); } }

        public bool UpdateOnStartup { get { return Get<bool>(); } set { Set(value); } }

        public int AppearanceType { get { return Get<int>(); } set { Set(value); } }

        public int MicropauseInterval { get { return Get<int>(); } set { Set(value); } }

        public int MicropauseLength { get { return Get<int>(); } set { Set(value); } }

        public int PauseInterval { get { return Get<int>(); } set { Set(value); } }

        public int PauseLength { get { return Get<int>(); } set { Set(value); } }

        public int MicropauseNotificationDuration { get { return Get<int>(); } set { Set(value); } }

        public int PauseNotificationDuration { get { return Get<int>(); } set { Set(value); } }

        /// <summary>
        /// Bonus, FullWorkTime, LastY, LastM, LastD, PositionX and PositionY are in kept, so
        /// storing them through these setters does not mark the settings as changed.
        /// </summary>
        public int Bonus { get { return Get<int>(); } set { Set(value); } }

        public int StartWorkingTime { get { return Get<int>(); } set { Set(value); } }

        public int EndWorkingTime { get { return Get<int>(); } set { Set(value); } }

        public int DailyTimeLimit { get { return Get<int>(); } set { Set(value); } }

        public int FullWorkTime { get { return Get<int>(); } set { Set(value); } }

        public int PositionX { get { return Get<int>(); } set { Set(value); } }

        public int PositionY { get { return Get<int>(); } set { Set(value); } }

        public int LastY { get { return Get<int>(); } set { Set(value); } }

        public int LastM { get { return Get<int>(); } set { Set(value); } }

        public int LastD { get { return Get<int>(); } set { Set(value); } }

        /// <summary>
        /// From 0 to 1.
        /// </summary>
        public decimal SoundVolume { get { return Get<decimal>(); } set { Set(value); } }

        public string MicropauseSound { get { return GetSound(); } set { Set(value); } }

        public string RepeatMicropauseSound { get { return GetSound(); } set { Set(value); } }

        public string EndMicropauseSound { get { return GetSound(); } set { Set(value); } }

        public string PauseSound { get { return GetSound(); } set { Set(value); } }

        public string RepeatPauseSound { get { return GetSound(); } set { Set(value); } }

        public string EndPauseSound { get { return GetSound(); } set { Set(value); } }

        public string WorkTimeSound { get { return GetSound(); } set { Set(value); } }

        public string TimeLimitSound { get { return GetSound(); } set { Set(value); } }

        /// <summary>
        /// The setting's name is passed explicitly because CallerMemberName would give
        /// DefaultMicropauseInterval, which names no setting.
        /// </summary>
        public int DefaultMicropauseInterval { get { return Default<int>("MicropauseInterval"); } }

        public int DefaultMicropauseLength { get { return Default<int>("MicropauseLength"); } }

        public int DefaultPauseInterval { get { return Default<int>("PauseInterval"); } }

        public int DefaultPauseLength { get { return Default<int>("PauseLength"); } }

        public int DefaultDailyTimeLimit { get { return Default<int>("DailyTimeLimit"); } }

        public decimal DefaultSoundVolume { get { return Default<decimal>("SoundVolume"); } }

        public bool DefaultAgressiveMode { get { return Default<bool>("AgressiveMode"); } }

        public bool DefaultAutomaticallyPostponePauses { get { return Default<bool>("AutomaticallyPostponePauses"); } }

        public bool DefaultAutomaticallyRepeatPauses { get { return Default<bool>("AutomaticallyRepeatPauses"); } }

        /// <summary>
        /// Comes back as declared, without AppDir put in front as the MicropauseSound getter does.
        /// </summary>
        public string DefaultMicropauseSound { get { return Default<string>("MicropauseSound"); } }

        public string DefaultRepeatMicropauseSound { get { return Default<string>("RepeatMicropauseSound"); } }

        public string DefaultEndMicropauseSound { get { return Default<string>("EndMicropauseSound"); } }

        public string DefaultPauseSound { get { return Default<string>("PauseSound"); } }

        public string DefaultRepeatPauseSound { get { return Default<string>("RepeatPauseSound"); } }

        public string DefaultEndPauseSound { get { return Default<string>("EndPauseSound"); } }

        public string DefaultWorkTimeSound { get { return Default<string>("WorkTimeSound"); } }

        public string DefaultTimeLimitSound { get { return Default<string>("TimeLimitSound"); } }
    }
}
