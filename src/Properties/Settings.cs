/*
 * Holds the program's persistent per-user options on top of ApplicationSettingsBase. Every
 * property reads and writes one entry of the base indexer under its own name. When nothing has
 * been stored for the user, the settings provider converts the DefaultSettingValue text to the
 * property's type. One synchronized instance is exposed through Default, so all callers share one
 * set of values, App included when it reads FirstStartDate at startup. Assignments change only the
 * in-memory values until the base Save method runs.
 */
namespace WorkplaceAngel.Properties
{
    /// <summary>
    /// The user's settings, kept by the .NET settings store in a user.config file. The default
    /// values below are the values a new installation starts with; UserSettings reads them as its
    /// Default... values. Sound paths are relative to the program's folder.
    /// </summary>
    public sealed class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized returns a wrapper that serializes access to the property values, so several
        /// threads can read and write through it. The static initializer creates it once, when the
        /// class is first used, and no code in this class assigns the field again.
        /// </summary>
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        /// <summary>
        /// Every call returns the same wrapped object, so a value assigned through it is visible to
        /// every other reader in the process at once, before any save.
        /// </summary>
        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// UserScopedSetting makes the value per user and writable at run time. DefaultSettingValue
        /// holds text, here True, that is converted to bool only when no value has been saved for
        /// this user.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool UseMicropauses
        {
            // The key string must match the property name exactly, or the indexer throws
            // SettingsPropertyNotFoundException. The cast unboxes the stored object, so it throws
            // InvalidCastException when the value is not a bool.
            get { return (bool)this["UseMicropauses"]; }
            set { this["UseMicropauses"] = value; }
        }

        /// <summary>
        /// Both break kinds are on for a new installation. UseMicropauses and UsePauses are
        /// independent entries, so either one can be switched off alone.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool UsePauses
        {
            get { return (bool)this["UsePauses"]; }
            set { this["UsePauses"] = value; }
        }

        /// <summary>
        /// Off by default, like AgressiveMode and ShowExpirience below.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool LongNotification
        {
            get { return (bool)this["LongNotification"]; }
            set { this["LongNotification"] = value; }
        }

        /// <summary>
        /// Renaming this property or its key string in only one place leaves values saved under the
        /// old name unread, so users fall back to the false default.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool AgressiveMode
        {
            get { return (bool)this["AgressiveMode"]; }
            set { this["AgressiveMode"] = value; }
        }

        /// <summary>
        /// The same holds here: user.config entries are matched by this exact name, and a mismatch
        /// silently yields the default.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool ShowExpirience
        {
            get { return (bool)this["ShowExpirience"]; }
            set { this["ShowExpirience"] = value; }
        }

        /// <summary>
        /// The general sound switch. The eight UseSound_ flags below and the eight sound path
        /// entries further down are separate settings with their own defaults.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool UseSounds
        {
            get { return (bool)this["UseSounds"]; }
            set { this["UseSounds"] = value; }
        }

        /// <summary>
        /// On by default, while UseDailyTimeLimit below starts off. The two switches are stored
        /// separately.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool UseWorkingTime
        {
            get { return (bool)this["UseWorkingTime"]; }
            set { this["UseWorkingTime"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool UseDailyTimeLimit
        {
            get { return (bool)this["UseDailyTimeLimit"]; }
            set { this["UseDailyTimeLimit"] = value; }
        }

        /// <summary>
        /// Defaults to true and is stored as its own bool entry.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool UseTimeReset
        {
            get { return (bool)this["UseTimeReset"]; }
            set { this["UseTimeReset"] = value; }
        }

        /// <summary>
        /// All eight per-event sound switches, from here down to UseSound_WorkTimeEnd, default to
        /// true.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool UseSound_Micropause
        {
            get { return (bool)this["UseSound_Micropause"]; }
            set { this["UseSound_Micropause"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool UseSound_RepeatMicropause
        {
            get { return (bool)this["UseSound_RepeatMicropause"]; }
            set { this["UseSound_RepeatMicropause"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool UseSound_EndMicropause
        {
            get { return (bool)this["UseSound_EndMicropause"]; }
            set { this["UseSound_EndMicropause"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool UseSound_Pause
        {
            get { return (bool)this["UseSound_Pause"]; }
            set { this["UseSound_Pause"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool UseSound_RepeatPause
        {
            get { return (bool)this["UseSound_RepeatPause"]; }
            set { this["UseSound_RepeatPause"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool UseSound_EndPause
        {
            get { return (bool)this["UseSound_EndPause"]; }
            set { this["UseSound_EndPause"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool UseSound_TimeLimit
        {
            get { return (bool)this["UseSound_TimeLimit"]; }
            set { this["UseSound_TimeLimit"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool UseSound_WorkTimeEnd
        {
            get { return (bool)this["UseSound_WorkTimeEnd"]; }
            set { this["UseSound_WorkTimeEnd"] = value; }
        }

        /// <summary>
        /// Automatic postponing and automatic repeating are separate entries, and both are on in a
        /// new installation.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool AutomaticallyPostponePauses
        {
            get { return (bool)this["AutomaticallyPostponePauses"]; }
            set { this["AutomaticallyPostponePauses"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool AutomaticallyRepeatPauses
        {
            get { return (bool)this["AutomaticallyRepeatPauses"]; }
            set { this["AutomaticallyRepeatPauses"] = value; }
        }

        /// <summary>
        /// ShowInTaskbar, ShowInTray and ShowTimerWindow all default to true. They are stored
        /// independently, so this class does not stop all three from being false together.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool ShowInTaskbar
        {
            get { return (bool)this["ShowInTaskbar"]; }
            set { this["ShowInTaskbar"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool ShowInTray
        {
            get { return (bool)this["ShowInTray"]; }
            set { this["ShowInTray"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool ShowTimerWindow
        {
            get { return (bool)this["ShowTimerWindow"]; }
            set { this["ShowTimerWindow"] = value; }
        }

        /// <summary>
        /// Off by default, unlike the three display switches above.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool OnTop
        {
            get { return (bool)this["OnTop"]; }
            set { this["OnTop"] = value; }
        }

        /// <summary>
        /// The default is true on any system. OSCoreHelpers.RunningOnWin7 is the separate test for
        /// whether the taskbar can show progress, so this flag alone says nothing about support.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool ShowProgressInTaskbar
        {
            get { return (bool)this["ShowProgressInTaskbar"]; }
            set { this["ShowProgressInTaskbar"] = value; }
        }

        /// <summary>
        /// Off by default, although ShowProgressInTaskbar is on.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("False")]
        public bool ShowTimerInTaskbar
        {
            get { return (bool)this["ShowTimerInTaskbar"]; }
            set { this["ShowTimerInTaskbar"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("True")]
        public bool UpdateOnStartup
        {
            get { return (bool)this["UpdateOnStartup"]; }
            set { this["UpdateOnStartup"] = value; }
        }

        /// <summary>
        /// Kept as a bare int rather than an enum, so the settings file stores just the number and
        /// the getter accepts any int written there.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int AppearanceType
        {
            get { return (int)this["AppearanceType"]; }
            set { this["AppearanceType"] = value; }
        }

        /// <summary>
        /// At the defaults, the short-break length of 20 is one sixtieth of this interval of 1200.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("1200")]
        public int MicropauseInterval
        {
            get { return (int)this["MicropauseInterval"]; }
            set { this["MicropauseInterval"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("20")]
        public int MicropauseLength
        {
            get { return (int)this["MicropauseLength"]; }
            set { this["MicropauseLength"] = value; }
        }

        /// <summary>
        /// The long-break defaults are multiples of the short ones: this interval of 3600 is three
        /// times 1200, and the length of 300 below is fifteen times 20.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("3600")]
        public int PauseInterval
        {
            get { return (int)this["PauseInterval"]; }
            set { this["PauseInterval"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("300")]
        public int PauseLength
        {
            get { return (int)this["PauseLength"]; }
            set { this["PauseLength"] = value; }
        }

        /// <summary>
        /// Both notification durations default to 10 and are kept as separate entries for short and
        /// long breaks.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("10")]
        public int MicropauseNotificationDuration
        {
            get { return (int)this["MicropauseNotificationDuration"]; }
            set { this["MicropauseNotificationDuration"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("10")]
        public int PauseNotificationDuration
        {
            get { return (int)this["PauseNotificationDuration"]; }
            set { this["PauseNotificationDuration"] = value; }
        }

        /// <summary>
        /// Bonus and FullWorkTime below both start at 0 in a new installation.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int Bonus
        {
            get { return (int)this["Bonus"]; }
            set { this["Bonus"] = value; }
        }

        /// <summary>
        /// The store accepts any pair of ints. At the defaults, the end value of 64800 lies 32400
        /// after the start value of 32400.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("32400")]
        public int StartWorkingTime
        {
            get { return (int)this["StartWorkingTime"]; }
            set { this["StartWorkingTime"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("64800")]
        public int EndWorkingTime
        {
            get { return (int)this["EndWorkingTime"]; }
            set { this["EndWorkingTime"] = value; }
        }

        /// <summary>
        /// The default limit of 28800 is 3600 less than the 32400 between the default start and end
        /// working times.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("28800")]
        public int DailyTimeLimit
        {
            get { return (int)this["DailyTimeLimit"]; }
            set { this["DailyTimeLimit"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int FullWorkTime
        {
            get { return (int)this["FullWorkTime"]; }
            set { this["FullWorkTime"] = value; }
        }

        /// <summary>
        /// PositionX and PositionY both default to 0, so a new installation reads the point 0, 0
        /// until a position is saved.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int PositionX
        {
            get { return (int)this["PositionX"]; }
            set { this["PositionX"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int PositionY
        {
            get { return (int)this["PositionY"]; }
            set { this["PositionY"] = value; }
        }

        /// <summary>
        /// LastY, LastM and LastD are three independent int entries, each 0 until written.
        /// Assigning one leaves the other two unchanged.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int LastY
        {
            get { return (int)this["LastY"]; }
            set { this["LastY"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int LastM
        {
            get { return (int)this["LastM"]; }
            set { this["LastM"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0")]
        public int LastD
        {
            get { return (int)this["LastD"]; }
            set { this["LastD"] = value; }
        }

        /// <summary>
        /// At the defaults, each cancel threshold equals the matching length: this one is 20, like
        /// MicropauseLength, and CancelPauseThreshold below is 300, like PauseLength.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("20")]
        public int CancelMicropauseThreshold
        {
            get { return (int)this["CancelMicropauseThreshold"]; }
            set { this["CancelMicropauseThreshold"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("300")]
        public int CancelPauseThreshold
        {
            get { return (int)this["CancelPauseThreshold"]; }
            set { this["CancelPauseThreshold"] = value; }
        }

        /// <summary>
        /// A decimal, so the default text 0.5 converts exactly. Because the getter casts, a stored
        /// value of another numeric type throws instead of converting.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("0.5")]
        public decimal SoundVolume
        {
            get { return (decimal)this["SoundVolume"]; }
            set { this["SoundVolume"] = value; }
        }

        /// <summary>
        /// The sound paths use forward slashes, which Windows file APIs accept as separators. Each
        /// path is an independent string that a user can change alone.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("Sounds/micropause.wav")]
        public string MicropauseSound
        {
            get { return (string)this["MicropauseSound"]; }
            set { this["MicropauseSound"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("Sounds/repeat_micropause.wav")]
        public string RepeatMicropauseSound
        {
            get { return (string)this["RepeatMicropauseSound"]; }
            set { this["RepeatMicropauseSound"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("Sounds/end_micropause.wav")]
        public string EndMicropauseSound
        {
            get { return (string)this["EndMicropauseSound"]; }
            set { this["EndMicropauseSound"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("Sounds/pause.wav")]
        public string PauseSound
        {
            get { return (string)this["PauseSound"]; }
            set { this["PauseSound"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("Sounds/repeat_pause.wav")]
        public string RepeatPauseSound
        {
            get { return (string)this["RepeatPauseSound"]; }
            set { this["RepeatPauseSound"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("Sounds/end_pause.wav")]
        public string EndPauseSound
        {
            get { return (string)this["EndPauseSound"]; }
            set { this["EndPauseSound"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("Sounds/work_time.wav")]
        public string WorkTimeSound
        {
            get { return (string)this["WorkTimeSound"]; }
            set { this["WorkTimeSound"] = value; }
        }

        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("Sounds/time_limit.wav")]
        public string TimeLimitSound
        {
            get { return (string)this["TimeLimitSound"]; }
            set { this["TimeLimitSound"] = value; }
        }

        /// <summary>
        /// Kept as a string rather than a DateTime, so its format is whatever the writing code
        /// chooses, and the store keeps it unchanged.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("")]
        public string FirstStartDate
        {
            get { return (string)this["FirstStartDate"]; }
            set { this["FirstStartDate"] = value; }
        }

        /// <summary>
        /// Also a free-form string; nothing in this class checks its content.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("")]
        public string RegistrationNumber
        {
            get { return (string)this["RegistrationNumber"]; }
            set { this["RegistrationNumber"] = value; }
        }

        /// <summary>
        /// The update server's address, without the query; Base adds the program's version.
        /// </summary>
        [global::System.Configuration.UserScopedSetting()]
        [global::System.Configuration.DefaultSettingValue("http://updates.example/cgi/version.php")]
        public string UpdateAddress
        {
            // A value held in a user's user.config replaces this default for that user, so
            // changing the default here does not reach users whose file already holds an entry.
            get { return (string)this["UpdateAddress"]; }
            set { this["UpdateAddress"] = value; }
        }
    }
}
