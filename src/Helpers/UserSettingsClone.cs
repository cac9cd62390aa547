/*
 * Holds an editable copy of user settings for a first-run dialog to bind to, and writes it back
 * only when asked. The constructor goes through every public property of this class and fills it,
 * by matching names through reflection, from the UserSettings instance held in userSettings. Each
 * setter stores into a public backing field, and most of them then raise PropertyChanged so bound
 * controls refresh. Apply copies in the other direction over UserSettings' publicly settable
 * properties and then calls Save, so until Apply runs, edits live only in this object.
 */
using System.ComponentModel;

namespace WorkplaceAngel.Helpers
{
    /// <summary>
    /// Both copy loops pair members by name alone, so each property added to one class needs a
    /// same-named property of a compatible type on the other.
    /// </summary>
    public class UserSettingsClone : INotifyPropertyChanged
    {
        //Класс - прослойка для связывания настроек пользователя с диалогом создания первого запуска
        public UserSettings userSettings = new UserSettings();
        /// <summary>
        /// Stays null until a binding or handler subscribes, so the setter calls made during
        /// construction raise nothing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public UserSettingsClone()
        {
            // GetProperties returns properties only, so the public underscore fields are never
            // visited; every value passes through a property setter.
            foreach (var prop in this.GetType().GetProperties())
            {
                // For UseMicropauses, for example, this reads userSettings.UseMicropauses and
                // hands it to this.UseMicropauses' setter, which stores it in _UseMicropauses. If
                // UserSettings lacks a public property of the same name, GetProperty returns null
                // and the chained GetValue call throws, which stops construction.
                this.GetType().GetProperty(prop.Name).SetValue(this, userSettings.GetType().GetProperty(prop.Name).GetValue(userSettings));

            }
        }
        /// <summary>
        /// Raises PropertyChanged for the given name, and the null check skips raising when nothing
        /// is subscribed.
        /// </summary>
        private void OnPropertyChanged(string propName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propName));
            }

        }
        /// <summary>
        /// Copies this object's values onto userSettings and then persists them; the caller decides
        /// when, for example once the dialog is confirmed.
        /// </summary>
        public void Apply()
        {
            foreach (var prop in userSettings.GetType().GetProperties())
            {
                // GetSetMethod() with no arguments returns only a public setter, so read-only or
                // privately set properties of UserSettings are skipped rather than causing an
                // exception.
                if (userSettings.GetType().GetProperty(prop.Name).GetSetMethod() != null)
                {
                    // Each settable UserSettings property needs a same-named property here, or
                    // GetProperty returns null and Apply throws before Save; properties already
                    // copied stay assigned on userSettings in that case.
                    userSettings.GetType().GetProperty(prop.Name).SetValue(userSettings, this.GetType().GetProperty(prop.Name).GetValue(this));
                }

            }
            // Runs only after the whole loop finishes, so Save sees every copied value together.
            userSettings.Save();
        }

                   

        /// <summary>
        /// A direct write to this public field skips OnPropertyChanged, and neither reflection loop
        /// ever touches it; the same holds for every underscore field below.
        /// </summary>
        public bool _UseMicropauses;
        public bool UseMicropauses
        {
            get { return _UseMicropauses; }
            set { _UseMicropauses = value; OnPropertyChanged("UseMicropauses"); }
        }

        public bool _UsePauses;
        public bool UsePauses
        {
            get { return _UsePauses; }
            // Unlike UseMicropauses, this setter passes an empty name instead of its own property
            // name, and several setters below do the same.
            set { _UsePauses = value; OnPropertyChanged(""); }
        }

        public bool _LongNotification;
        public bool LongNotification
        {
            get { return _LongNotification; }
            set { _LongNotification = value; OnPropertyChanged(""); }
        }

        public bool _AgressiveMode;
        public bool AgressiveMode
        {
            get { return _AgressiveMode; }
            set { _AgressiveMode = value; OnPropertyChanged(""); }
        }

        public bool _ShowExpirience;
        public bool ShowExpirience
        {
            get { return _ShowExpirience; }
            set { _ShowExpirience = value; OnPropertyChanged(""); }
        }

        public int _AppearanceType;
        public int AppearanceType
        {
            get { return _AppearanceType; }
            set { _AppearanceType = value; OnPropertyChanged(""); }
        }

        public int _MicropauseLength;
        public int MicropauseLength
        {
            get { return _MicropauseLength; }
            set { _MicropauseLength = value; OnPropertyChanged("MicropauseLength"); }
        }

        public int _PauseLength;
        public int PauseLength
        {
            get { return _PauseLength; }
            set { _PauseLength = value; OnPropertyChanged("PauseLength"); }
        }

        public bool _UseSounds;
        public bool UseSounds
        {
            get { return _UseSounds; }
            set { _UseSounds = value; OnPropertyChanged("UseSounds"); }
        }

        public int _MicropauseNotificationDuration;
        public int MicropauseNotificationDuration
        {
            get { return _MicropauseNotificationDuration; }
            set { _MicropauseNotificationDuration = value; OnPropertyChanged(""); }
        }

        public int _PauseNotificationDuration;
        public int PauseNotificationDuration
        {
            get { return _PauseNotificationDuration; }
            set { _PauseNotificationDuration = value; OnPropertyChanged(""); }
        }

        public int _Bonus;
        public int Bonus
        {
            get { return _Bonus; }
            set { _Bonus = value; OnPropertyChanged(""); }
        }

        public string _MicropauseSound;
        public string MicropauseSound
        {
            get { return _MicropauseSound; }
            set { _MicropauseSound = value; OnPropertyChanged("MicropauseSound"); }
        }

        public int _MicropauseInterval;
        public int MicropauseInterval
        {
            get { return _MicropauseInterval; }
            set { _MicropauseInterval = value; OnPropertyChanged("MicropauseInterval"); }
        }

        public int _StartWorkingTime;
        public int StartWorkingTime
        {
            get { return _StartWorkingTime; }
            set { _StartWorkingTime = value; OnPropertyChanged("StartWorkingTime"); }
        }

        public int _EndWorkingTime;
        public int EndWorkingTime
        {
            get { return _EndWorkingTime; }
            set { _EndWorkingTime = value; OnPropertyChanged("EndWorkingTime"); }
        }

        public int _PauseInterval;
        public int PauseInterval
        {
            get { return _PauseInterval; }
            set { _PauseInterval = value; OnPropertyChanged("PauseInterval"); }
        }

        public string _RepeatMicropauseSound;
        public string RepeatMicropauseSound
        {
            get { return _RepeatMicropauseSound; }
            set { _RepeatMicropauseSound = value; OnPropertyChanged("RepeatMicropauseSound"); }
        }

        public string _EndMicropauseSound;
        public string EndMicropauseSound
        {
            get { return _EndMicropauseSound; }
            set { _EndMicropauseSound = value; OnPropertyChanged("EndMicropauseSound"); }
        }

        public string _PauseSound;
        public string PauseSound
        {
            get { return _PauseSound; }
            set { _PauseSound = value; OnPropertyChanged("PauseSound"); }
        }

        public string _RepeatPauseSound;
        public string RepeatPauseSound
        {
            get { return _RepeatPauseSound; }
            set { _RepeatPauseSound = value; OnPropertyChanged("RepeatPauseSound"); }
        }

        public string _EndPauseSound;
        public string EndPauseSound
        {
            get { return _EndPauseSound; }
            set { _EndPauseSound = value; OnPropertyChanged("EndPauseSound"); }
        }

        public bool _UseWorkingTime;
        public bool UseWorkingTime
        {
            get { return _UseWorkingTime; }
            set { _UseWorkingTime = value; OnPropertyChanged("UseWorkingTime"); }
        }

        public string _WorkTimeSound;
        public string WorkTimeSound
        {
            get { return _WorkTimeSound; }
            set { _WorkTimeSound = value; OnPropertyChanged("WorkTimeSound"); }
        }

        public int _FullWorkTime;
        public int FullWorkTime
        {
            get { return _FullWorkTime; }
            set { _FullWorkTime = value; OnPropertyChanged(""); }
        }

        public int _DailyTimeLimit;
        public int DailyTimeLimit
        {
            get { return _DailyTimeLimit; }
            set { _DailyTimeLimit = value; OnPropertyChanged("DailyTimeLimit"); }
        }

        public bool _UseDailyTimeLimit;
        public bool UseDailyTimeLimit
        {
            get { return _UseDailyTimeLimit; }
            set { _UseDailyTimeLimit = value; OnPropertyChanged("UseDailyTimeLimit"); }
        }

        public string _TimeLimitSound;
        public string TimeLimitSound
        {
            get { return _TimeLimitSound; }
            set { _TimeLimitSound = value; OnPropertyChanged("TimeLimitSound"); }
        }

        public bool _UseTimeReset;
        public bool UseTimeReset
        {
            get { return _UseTimeReset; }
            set { _UseTimeReset = value; OnPropertyChanged(""); }
        }



        public bool _UseSound_Micropause;
        public bool UseSound_Micropause
        {
            get { return _UseSound_Micropause; }
            set { _UseSound_Micropause = value; OnPropertyChanged("UseSound_Micropause"); }
        }

        public bool _UseSound_RepeatMicropause;
        public bool UseSound_RepeatMicropause
        {
            get { return _UseSound_RepeatMicropause; }
            set { _UseSound_RepeatMicropause = value; OnPropertyChanged("UseSound_RepeatMicropause"); }
        }

        public bool _UseSound_EndMicropause;
        public bool UseSound_EndMicropause
        {
            get { return _UseSound_EndMicropause; }
            set { _UseSound_EndMicropause = value; OnPropertyChanged("UseSound_EndMicropause"); }
        }

        public bool _UseSound_Pause;
        public bool UseSound_Pause
        {
            get { return _UseSound_Pause; }
            set { _UseSound_Pause = value; OnPropertyChanged("UseSound_Pause"); }
        }

        public bool _UseSound_RepeatPause;
        public bool UseSound_RepeatPause
        {
            get { return _UseSound_RepeatPause; }
            set { _UseSound_RepeatPause = value; OnPropertyChanged("UseSound_RepeatPause"); }
        }

        public bool _UseSound_EndPause;
        public bool UseSound_EndPause
        {
            get { return _UseSound_EndPause; }
            set { _UseSound_EndPause = value; OnPropertyChanged("UseSound_EndPause"); }
        }

        public bool _UseSound_TimeLimit;
        public bool UseSound_TimeLimit
        {
            get { return _UseSound_TimeLimit; }
            set { _UseSound_TimeLimit = value; OnPropertyChanged("UseSound_TimeLimit"); }
        }

        public bool _UseSound_WorkTimeEnd;
        public bool UseSound_WorkTimeEnd
        {
            get { return _UseSound_WorkTimeEnd; }
            set { _UseSound_WorkTimeEnd = value; OnPropertyChanged("UseSound_WorkTimeEnd"); }
        }

        public decimal _SoundVolume;
        /// <summary>
        /// Reflection's SetValue does not convert types, so the same-named UserSettings property
        /// must yield a value that is assignable to decimal, or the constructor throws.
        /// </summary>
        public decimal SoundVolume
        {
            get { return _SoundVolume; }
            set { _SoundVolume = value; OnPropertyChanged("SoundVolume"); }
        }

        public int _DefaultMicropauseInterval;
        /// <summary>
        /// This setter and most other Default setters raise no notification, so a bound control is
        /// not told when they change through this object; both reflection loops still copy them
        /// like any other property.
        /// </summary>
        public int DefaultMicropauseInterval
        {
            get { return _DefaultMicropauseInterval; }
            set { _DefaultMicropauseInterval = value; }
        }
        public int _DefaultPauseInterval;
        public int DefaultPauseInterval
        {
            get { return _DefaultPauseInterval; }
            set { _DefaultPauseInterval = value; }
        }
        public int _DefaultMicropauseLength;
        public int DefaultMicropauseLength
        {
            get { return _DefaultMicropauseLength; }
            set { _DefaultMicropauseLength = value; }
        }
        public int _DefaultPauseLength;
        public int DefaultPauseLength
        {
            get { return _DefaultPauseLength; }
            set { _DefaultPauseLength = value; }
        }

        public int _DefaultDailyTimeLimit;
        public int DefaultDailyTimeLimit
        {
            get { return _DefaultDailyTimeLimit; }
            set { _DefaultDailyTimeLimit = value; }
        }

        public decimal _DefaultSoundVolume;
        public decimal DefaultSoundVolume
        {
            get { return _DefaultSoundVolume; }
            set { _DefaultSoundVolume = value; }
        }

        public string _DefaultMicropauseSound;
        public string DefaultMicropauseSound
        {
            get { return _DefaultMicropauseSound; }
            set { _DefaultMicropauseSound = value; }
        }

        public string _DefaultRepeatMicropauseSound;
        public string DefaultRepeatMicropauseSound
        {
            get { return _DefaultRepeatMicropauseSound; }
            set { _DefaultRepeatMicropauseSound = value; }
        }

        public string _DefaultEndMicropauseSound;
        public string DefaultEndMicropauseSound
        {
            get { return _DefaultEndMicropauseSound; }
            set { _DefaultEndMicropauseSound = value; }
        }

        public string _DefaultPauseSound;
        public string DefaultPauseSound
        {
            get { return _DefaultPauseSound; }
            set { _DefaultPauseSound = value; }
        }

        public string _DefaultRepeatPauseSound;
        public string DefaultRepeatPauseSound
        {
            get { return _DefaultRepeatPauseSound; }
            // This is the one Default property whose setter raises PropertyChanged.
            set { _DefaultRepeatPauseSound = value; OnPropertyChanged(""); }
        }

        public string _DefaultEndPauseSound;
        public string DefaultEndPauseSound
        {
            get { return _DefaultEndPauseSound; }
            set { _DefaultEndPauseSound = value; }
        }

        public string _DefaultWorkTimeSound;
        public string DefaultWorkTimeSound
        {
            get { return _DefaultWorkTimeSound; }
            set { _DefaultWorkTimeSound = value; }
        }

        public string _DefaultTimeLimitSound;
        public string DefaultTimeLimitSound
        {
            get { return _DefaultTimeLimitSound; }
            // Like the other Default members, this is written back by Apply only if UserSettings
            // gives it a public setter.
            set { _DefaultTimeLimitSound = value; }
        }


    }    
}
