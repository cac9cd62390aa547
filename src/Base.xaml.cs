/*
 * Runs a break reminder as a small window and tray icon. System.Timers.Timer instances fire on
 * pool threads and move CurrentState between work, short break, long break, idle and stopped, and
 * every UI change goes through Dispatcher.Invoke. An inactivity monitor turns keyboard and mouse
 * silence into IdleDuration, a per-second count that the break handlers read to decide whether the
 * user is resting. Per-second counters shared by the handlers feed the countdown texts, the
 * taskbar progress and the bonus score, and userSettings is both the data context and the store
 * that gets saved. The constructor starts the timers before Window_Loaded creates the tray
 * tooltip, so the tick handlers null-check it.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

using System.CodeDom.Compiler;
using System.Windows.Input;

using Windows7.DesktopIntegration;
using Windows7.DesktopIntegration.WindowsForms;

using Microsoft.Win32;
using System.Text;


using System.Net;

using System.Linq;
using System.Reflection;

using UserInactivityMonitoring;

using WorkplaceAngel.Popups;

using WorkplaceAngel.Helpers;
using WorkplaceAngel.Windows;



namespace WorkplaceAngel
{
    /// <summary>
    /// Тhe main class of application
    /// </summary>
    public partial class Base : Window
    {
        #region CONSTANTS
        public const double MICROPAUSE_BONUS_PENALTY_RATIO = 0.5;
        public const int MICROPAUSE_BONUS_FACTOR = 1;
        public const int MICROPAUSE_PENALTY_FACTOR = -1;
        public const int PAUSE_BONUS_FACTOR = 10;
        public const int PAUSE_PENALTY_FACTOR = -1;
        public const int PAUSE_MICROPAUSE_BONUS_RATIO = 5;
        public const int PAUSE_MICROPAUSE_PENALTY_RATIO = 5;
        public const int FUNCTION_DEVIDER_FACTOR = 500;
        #endregion

        #region CONSTANT-LIKE PROPERTIES

        // Possible states of the entire application
        public const int ST_IDLE = 0;
        /// <summary>
        /// CurrentState holds one of these values. ChangeState is called with ST_IDLE, ST_WORK, the
        /// four break states and ST_STOPPED. ST_DISABLED, ST_ENDOFWORKTIME and ST_TIMELIMITEXCEEDED
        /// are only passed to UpdateIcon to pick the tray icon and balloon text, so CurrentState
        /// never holds those three.
        /// </summary>
        public const int ST_WORK = 1;
        public const int ST_DISABLED = 2;
        public const int ST_MICROPAUSE = 3;
        public const int ST_REPEAT_MICROPAUSE = 4;
        public const int ST_PAUSE = 5;
        public const int ST_REPEAT_PAUSE = 6;
        public const int ST_ENDOFWORKTIME = 7;
        public const int ST_TIMELIMITEXCEEDED = 8;
        public const int ST_STOPPED = 9;

        // Possible kinds of notifications to show
        public const int NF_MICROPAUSE = 1;
        /// <summary>
        /// ShowNotification keys on these values. The four break kinds choose between the balloon
        /// and the full-screen dialog by AgressiveMode, while the two day-level kinds always use
        /// the balloon.
        /// </summary>
        public const int NF_PAUSE = 2;
        public const int NF_REPEAT_MICROPAUSE = 3;
        public const int NF_REPEAT_PAUSE = 4;
        public const int NF_ENDOFWORKTIME = 5;
        public const int NF_TIMELIMIT = 6;

        // Possible timers in application
        const int START_MICROPAUSE_TIMER = 1;
        /// <summary>
        /// Identifiers for SetTimer, KillTimer and RestartTimer, which map each one to a single
        /// timer field. TICK_FOR_MICROPAUSE and TICK_FOR_PAUSE drive RepeatMicropauseTimer and
        /// RepeatPauseTimer. DelayedStartTimer and UpdatesTimer have no identifier and are driven
        /// directly.
        /// </summary>
        const int STOP_MICROPAUSE_TIMER = 2;
        const int START_PAUSE_TIMER = 3;
        const int STOP_PAUSE_TIMER = 4;
        const int CANCEL_PAUSES_TIMER = 6;
        const int TICK_FOR_MICROPAUSE = 5;
        const int TICK_FOR_PAUSE = 7;
        const int END_WORK_TIME = 8;
        const int IDLE_TIMER = 9;
        const int PROGRESS_BAR_TIMER = 10;

        //Types of taskbar progress
        const int TB_IDLE = 0;
        /// <summary>
        /// UpdateTaskbar maps these, in order, to the NoProgress, Normal, Paused and Error
        /// thumbnail progress states.
        /// </summary>
        const int TB_WORK = 1;
        const int TB_PAUSE = 2;
        const int TB_REPEAT = 3;

        // Start pages of the main window
        const int PG_SETTINGS = 1;
        /// <summary>
        /// OpenMainWindow passes these to MainWindow.SetStartPage to choose the page that is shown.
        /// </summary>
        const int PG_EXERCISES = 2;
        const int PG_SETTINGS_SHORT_BREAKS = 3;
        #endregion

        #region variables
        /// <summary>
        /// Bound as DataContext in the constructor and read by handlers on both timer threads and
        /// the UI thread.
        /// </summary>
        private UserSettings userSettings = new UserSettings();
        /// <summary>
        /// Set by ChangeState, the constructor and RestartTimers. UpdateProgress reads it each
        /// second to choose what to show, and Postpone and SkipPause read it to pick which timers
        /// to reset.
        /// </summary>
        public int CurrentState;
        public MainWindow mainWindow;
        /// <summary>
        /// Created on first use by ShowNotification or SetBalloonStrings in aggressive mode, then
        /// kept and reused.
        /// </summary>
        private FullScreenDialog fullScreenDialog;
        /// <summary>
        /// Created by the first Exit and shown again modally by every later one.
        /// </summary>
        CloseConfirmationWindow CloseConfirmation;

        /// <summary>
        /// Filled by SetBalloonStrings through UpdateIcon and copied into each new popup by
        /// CreatePopup, so UpdateIcon has to run before ShowNotification for the popup to carry the
        /// current text.
        /// </summary>
        string BalloonText;
        string BalloonLinkText;
        string BalloonAdditionalText;

        /// <summary>
        /// Scratch value that UpdateProgress reuses for both percentages and remaining seconds.
        /// </summary>
        int pauseProgress = 0;
        /// <summary>
        /// The activityDuring counters count ticks of the break's repeat timer on which the user
        /// was active. The idleDuring counters count consecutive idle ticks and drop to 0 on any
        /// active tick.
        /// </summary>
        int activityDuringMicropauses = 0;
        int activityDuringPauses = 0;
        int idleDuringMicropauses = 0;
        int idleDuringPauses = 0;
        /// <summary>
        /// The idleBetween counters gather idle seconds between breaks in
        /// CancelPausesAndMicropauses. The activityBetween counters are advanced there every
        /// second, idle or not, so they measure seconds since the last break or reset and drive the
        /// countdowns.
        /// </summary>
        int idleBetweenMicropauses = 0;
        int idleBetweenPauses = 0;
        int activityBetweenMicropauses = 0;
        int activityBetweenPauses = 0;

        /// <summary>
        /// Seconds since the inactivity monitor raised Elapsed, counted by IdleTimer. It is 0 while
        /// the user is active and right after a reset.
        /// </summary>
        int IdleDuration = 0;
        /// <summary>
        /// True while the user has stopped the timers with Stop; RestartTimers returns early while
        /// it is set.
        /// </summary>
        bool IsStoped = false;


        /// <summary>
        /// Each timer keeps the default AutoReset of true, so it fires every Interval on a
        /// thread-pool thread until it is stopped. This is why the handlers reach the UI only
        /// through the Dispatcher.
        /// </summary>
        System.Timers.Timer DelayedStartTimer = new System.Timers.Timer();
        System.Timers.Timer StartMicropauseTimer = new System.Timers.Timer();
        System.Timers.Timer RepeatMicropauseTimer = new System.Timers.Timer();
        System.Timers.Timer StopMicropauseTimer = new System.Timers.Timer();
        System.Timers.Timer RepeatPauseTimer = new System.Timers.Timer();
        System.Timers.Timer StartPauseTimer = new System.Timers.Timer();
        System.Timers.Timer StopPauseTimer = new System.Timers.Timer();

        System.Timers.Timer CancelPausesTimer = new System.Timers.Timer();
        System.Timers.Timer EndWorkTimeTimer = new System.Timers.Timer();

        System.Timers.Timer IdleTimer = new System.Timers.Timer();
        System.Timers.Timer ProgressBarTimer = new System.Timers.Timer();

        System.Timers.Timer UpdatesTimer = new System.Timers.Timer();

        /// <summary>
        /// Created in InitIdleTracker. Its Elapsed and Reactivated events start and stop the idle
        /// count.
        /// </summary>
        IInactivityMonitor InactivityMonitor = null;
        private ThumbButtonManager _thumbButtonManager;


        /// <summary>
        /// Название последнего анимированного блока. Используется для того, чтобы назначать текущее состояние блокам после завершения анимации 
        /// </summary>
        private string lastAnimatedContent = "";

        /// <summary>
        /// Раскадровка анимации скрытия основного контентного блока
        /// </summary>
        private Storyboard HideContentSB;

        /// <summary>
        /// Раскадровка анимации отображения основного контентного блока
        /// </summary>
        private Storyboard ShowContentSB;

        /// <summary>
        /// В данный момент отображаемый контентный блок
        /// </summary>
        private UIElement CurrentContent;

        /// <summary>
        /// Кнопка-настройка на панели уменьшённого окна
        /// </summary>
        private ThumbButton exercisesThumbButton;

        /// <summary>
        /// Кнопка-настройка на панели уменьшённого окна
        /// </summary>
        private ThumbButton soundThumbButton;

        /// <summary>
        /// Кнопка-настройка на панели уменьшённого окна
        /// </summary>
        private ThumbButton pauseThumbButton;
        /// <summary>
        /// Seconds chosen by Postpone; 0 means no postponement. UpdateProgress uses it in place of
        /// the interval setting as the base of the short-break countdown and the taskbar
        /// percentage. Break ends and automatic cancellation set it back to 0.
        /// </summary>
        int postponeTime = 0;

        /// <summary>
        /// Minutes counted as worked today. EndOfWorkingTime adds one for each minute with under 60
        /// seconds of idle and copies the total into userSettings.
        /// </summary>
        int FullWorkTime;

        /// <summary>
        /// Taken from the HideContent and ShowContent storyboards by InitAnimations and applied to
        /// single panels by HideContent and ShowContent.
        /// </summary>
        DoubleAnimation showAnimation1;
        ThicknessAnimation showAnimation2;
        DoubleAnimation hideAnimation1;
        ThicknessAnimation hideAnimation2;

        #endregion

        /// <summary>
        /// Parameterless delegate type that lets anonymous methods be passed to Dispatcher.Invoke.
        /// </summary>
        private delegate void DummyDelegate();

        public Base()
        {
            // The stored position is used only when both coordinates are non-zero, so X=0 with
            // Y=200 falls back to centering the window.
            if (userSettings.PositionX != 0 && userSettings.PositionY != 0)
            {
                Left = userSettings.PositionX;
                Top = userSettings.PositionY;
            }
            else
            {
                WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }

            // Has to run before InitAnimations, InitButtons and HideTimers, which read resources
            // and named elements that it creates.
            InitializeComponent();

            System.Windows.Application.Current.MainWindow = this;

            DataContext = userSettings;

            // InitTimers already starts the break and progress timers here, before Window_Loaded,
            // so ticks can arrive before the tray tooltip exists.
            InitTimers();
            InitIdleTracker();
            InitAnimations();

            InitButtons();

            HideTimers();

           
            // CurrentState is set directly here; the matching content panel is shown later by
            // ChangeState(ST_WORK) in Window_Loaded.
            CurrentState = ST_WORK;

            // DelayedStart stops this timer on its first tick, so the tray icon is set once, one
            // second after construction.
            DelayedStartTimer.Elapsed += new System.Timers.ElapsedEventHandler(DelayedStart);
            DelayedStartTimer.Interval = 1000;
            DelayedStartTimer.Start();

            // Если проверка обновлений в настройках включена, то инициализируем и запускаем таймер обновлений 
            if (userSettings.UpdateOnStartup)
            {
                // Fires five seconds after start; CheckUpdates stops this timer before doing
                // anything else.
                UpdatesTimer.Elapsed += CheckUpdates;
                UpdatesTimer.Interval = 5000;
                UpdatesTimer.Start();
            }
        }


        /// <summary>
        /// Событие, которое вызывается после того как окно полностью загружено
        /// </summary>
        /// <param name="sender">Объект, отправивший событие</param>
        /// <param name="e">Аргументы события</param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Hook for grabbing interesting messages
            if (OSCoreHelpers.RunningOnWin7)
            {
                // The WndProc hook is added only on Windows 7. WndProc returns zero without
                // setting handled, so every message passes on to WPF.
                System.Windows.Interop.HwndSource.FromHwnd(new System.Windows.Interop.WindowInteropHelper(this).Handle).AddHook(WndProc);
            }

            // A left click anywhere on the main grid starts a window drag.
            MainGrid.MouseLeftButtonDown += new MouseButtonEventHandler(title_MouseLeftButtonDown);
            // The window-level ShowInTaskbar follows the stored setting only here. HideWindow and
            // ShowWindow change the stored setting alone.
            if (userSettings.ShowInTaskbar)
            {
                ShowInTaskbar = true;
            }
            else
            {
                ShowInTaskbar = false;
            }
            // With the timer window hidden, the app is reached through the tray, and ShowWindow
            // can bring the window back.
            if (userSettings.ShowTimerWindow)
            {
                Visibility = Visibility.Visible;
                this.Show();
                this.Focus();
                this.Activate();
                WindowState = System.Windows.WindowState.Normal;
            }
            else
            {
                this.Hide();
            }

            // Chooses the pin icon and tooltip the same way PinWindow does, here from the stored
            // OnTop flag.
            string picture = "";
            if (userSettings.OnTop)
            {
                picture = "pin_pinned.png";
                this.Topmost = true;
                PinBtn.ToolTip = "Unpin as always on top";
            }
            else
            {
                picture = "pin.png";
                this.Topmost = false;
                PinBtn.ToolTip = "Pin as always on top";
            }

            Uri btnIconUri = new Uri("/WorkplaceAngel;component/Resources/Icons/" + picture, UriKind.Relative);
            PinBtnIcon.Source = new BitmapImage(btnIconUri);

            UseSoundsMenuItem.IsChecked = userSettings.UseSounds;
            TaskbarIcon.Visibility = userSettings.ShowInTray ? Visibility.Visible : Visibility.Hidden;

            TaskbarIcon.MouseUp += new MouseButtonEventHandler(taskbarIcon_clicked);

            // Shows the content panel that matches the enabled break kinds; CurrentState is
            // already ST_WORK from the constructor.
            ChangeState(ST_WORK);

            // The tooltip is created last, so UpdateProgress and Stop null-check tootip for ticks
            // that arrive earlier.
            tootip = new ToolTipPopup(this);
            TaskbarIcon.TrayToolTip = tootip;
        }

       

        private void taskbarIcon_clicked(object sender, MouseButtonEventArgs e)
        {
        }

        /// <summary>
        /// Событие, которое срабатывает, когда пользователь левой кнопкой нажал на заголовоке и готовится к перетаксиванию окна
        /// </summary>
        /// <param name="sender">Объект, отправивший событие</param>
        /// <param name="e">Аргументы события</param>
        void title_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button to be down, which holds because this runs from a
            // MouseLeftButtonDown handler.
            this.DragMove();
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            return IntPtr.Zero;
        }

        /// <summary>
        /// End of delayed actions
        /// </summary>
        /// <param name="source">Timer</param>
        /// <param name="e">Empty parameter</param>
        private void DelayedStart(object source, EventArgs e)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
            delegate
            {
                // UpdateIcon uses whatever CurrentState holds one second after construction.
                UpdateIcon(CurrentState);

                InitializeThumbButtons();

                DelayedStartTimer.Stop();
            }));
        }

        /// <summary>
        /// Initialization and start of main timers of application
        /// </summary>
        private void InitTimers()
        {
            // Handlers are attached here, in the constructor path. SetTimer and KillTimer later
            // change only Interval and the running state, so each handler stays attached once.
            StartMicropauseTimer.Elapsed += new System.Timers.ElapsedEventHandler(StartMicropause);
            RepeatMicropauseTimer.Elapsed += new System.Timers.ElapsedEventHandler(RepeatMicropause);
            StopMicropauseTimer.Elapsed += new System.Timers.ElapsedEventHandler(StopMicropause);
            StartPauseTimer.Elapsed += new System.Timers.ElapsedEventHandler(StartPause);
            RepeatPauseTimer.Elapsed += new System.Timers.ElapsedEventHandler(RepeatPause);
            StopPauseTimer.Elapsed += new System.Timers.ElapsedEventHandler(StopPause);

            CancelPausesTimer.Elapsed += new System.Timers.ElapsedEventHandler(CancelPausesAndMicropauses);
            EndWorkTimeTimer.Elapsed += new System.Timers.ElapsedEventHandler(EndOfWorkingTime);
            
            IdleTimer.Elapsed += new System.Timers.ElapsedEventHandler(IdleTimerTick);
            ProgressBarTimer.Elapsed += new System.Timers.ElapsedEventHandler(UpdateProgress);

            
            // The settings hold seconds and Interval takes milliseconds, so a MicropauseInterval
            // of 1200 becomes 1,200,000. The product is an int and overflows above 2,147,483
            // seconds. A zero setting gives Interval 0, which System.Timers.Timer rejects with
            // ArgumentException.
            SetTimer(START_MICROPAUSE_TIMER, 1000 * userSettings.MicropauseInterval);
            SetTimer(START_PAUSE_TIMER, 1000 * userSettings.PauseInterval);           
            // The cancel and progress timers tick every second and the end-of-work timer every
            // minute, which is why FullWorkTime counts minutes.
            SetTimer(CANCEL_PAUSES_TIMER, 1000);
            SetTimer(END_WORK_TIME, 1000 * 60);
            SetTimer(PROGRESS_BAR_TIMER, 1000);

            // These counters are zeroed here; the others start from their field initializers of 0.
            activityDuringMicropauses = 0;
            activityDuringPauses = 0;
            activityBetweenMicropauses = 0;
            idleBetweenPauses = 0;
            activityBetweenPauses = 0;

            // d holds LastY, m holds LastM and y holds LastD. Each is compared with the matching
            // part of today's date, and any difference means a new day, so the worked-minute count
            // starts again from 0.
            int d = userSettings.LastY;
            int m = userSettings.LastM;
            int y = userSettings.LastD;

            FullWorkTime = userSettings.FullWorkTime;

            int hours = userSettings.EndWorkingTime / 3600;
            int minutes = (userSettings.EndWorkingTime / 60);

            DateTime time = System.DateTime.Now;

            // The new date is stored only in userSettings here. It is written by the next Save,
            // which EndOfWorkingTime performs on each active minute.
            if (d != time.Year || m != time.Month || y != time.Day)
            {
                FullWorkTime = 0;
                userSettings.LastY = time.Year;
                userSettings.LastM = time.Month;
                userSettings.LastD = time.Day;
            }

            // Sets which small countdown is visible before the first progress tick fills in its
            // text.
            UpdateSmallTimer();
        }

        private void InitIdleTracker()
        {
            InactivityMonitor = MonitorCreator.CreateInstance(MonitorType.AutoDetect);
            InactivityMonitor.MonitorKeyboardEvents = true;
            InactivityMonitor.MonitorMouseEvents = true;
            // IdleStarted and IdleFinished bracket each idle stretch. The first starts IdleTimer;
            // the second stops it and zeroes IdleDuration.
            InactivityMonitor.Interval = 1000;
            InactivityMonitor.Elapsed += new System.Timers.ElapsedEventHandler(IdleStarted);
            InactivityMonitor.Reactivated += new EventHandler(IdleFinished);

            StartIdleTracker();
        }

        protected void InitializeThumbButtons()
        {
        }

        /// <summary>
        /// Событие, которое вызывает таймер, когда наступает время короткого перерыва
        /// </summary>
        /// <param name="source">Таймер, отправивший событие</param>
        /// <param name="e">Аргументы события</param>
        /// 
        private void StartMicropause(Object source, EventArgs e)
        {
            // With short breaks disabled nothing happens here, and StartMicropauseTimer is not
            // stopped, so it keeps firing every interval.
            if (userSettings.UseMicropauses)
            {
                activityDuringMicropauses = 0;
                idleDuringMicropauses = 0;

                // Stopping the cancel timer freezes the between-break counters for the length of
                // the break.
                KillTimer(START_MICROPAUSE_TIMER);
                KillTimer(CANCEL_PAUSES_TIMER);

                // StopMicropauseTimer ends the break after MicropauseLength seconds unless
                // RepeatMicropause restarts it. The one-second tick checks for activity during the
                // break.
                SetTimer(STOP_MICROPAUSE_TIMER, 1000 * userSettings.MicropauseLength);
                SetTimer(TICK_FOR_MICROPAUSE, 1000);

                UpdateTaskbar(100, TB_PAUSE);

                // UpdateIcon runs before ShowNotification because it stores the balloon strings
                // that CreatePopup copies. Both calls block on Dispatcher.Invoke, so this order is
                // kept.
                ChangeState(ST_MICROPAUSE);
                UpdateIcon(ST_MICROPAUSE);
                ShowNotification(NF_MICROPAUSE);
                PlaySound(userSettings.MicropauseSound);
            }
        }

        /// <summary>
        /// Runs every second during a short break. An IdleDuration of 2 or less counts as activity
        /// and pushes back the break's end: with MicropauseLength 20 and a key press at second 15,
        /// StopMicropauseTimer restarts and the break ends about 20 seconds after the last active
        /// tick.
        /// </summary>
        private void RepeatMicropause(Object source, EventArgs e)
        {
            if (IdleDuration <= 2)
            {
                // A single active tick sets idleDuringMicropauses back to 0, so the countdown that
                // UpdateProgress shows returns to the full length.
                activityDuringMicropauses++;
                idleDuringMicropauses = 0;

                RestartTimer(STOP_MICROPAUSE_TIMER, 1000*userSettings.MicropauseLength);
            }
            else idleDuringMicropauses++;

            // activityDuringMicropauses counts active seconds within the break, and it is compared
            // against the break length. A repeat notice is raised only after that many active
            // seconds.
            if (activityDuringMicropauses > userSettings.MicropauseLength) 
            {
                // With MicropauseLength 20, the 21st active tick triggers this. With both flags
                // set, the repeat notice is shown and the bonus drops by one. Without them the
                // counter is still zeroed below and starts over silently.
                if (userSettings.UseMicropauses && userSettings.AutomaticallyRepeatPauses)
                {
                    idleDuringMicropauses = 0;

                    ChangeState(ST_REPEAT_MICROPAUSE);
                    UpdateIcon(ST_REPEAT_MICROPAUSE);
                    ShowNotification(NF_REPEAT_MICROPAUSE);
                    PlaySound(userSettings.RepeatMicropauseSound);

                    UpdateTaskbar(100, TB_REPEAT);
                    FlashTaskbar();

                    FineFunction(userSettings.MicropauseInterval, userSettings.MicropauseLength);
                }
                activityDuringMicropauses = 0;                
            }

        }

        /// <summary>
        /// Event that triggers by timer when micropause ended
        /// </summary>
        /// <param name="source">Timer that sends event</param>
        /// <param name="e">Parameters of event</param>
        /// 
        private void StopMicropause(Object source, EventArgs e)
        {
            // Runs when StopMicropauseTimer completes a period without being restarted. All
            // short-break counters and any postponement are cleared, so the next countdown starts
            // from the full interval.
            postponeTime = 0;
            activityBetweenMicropauses = 0;
            activityDuringMicropauses = 0;
            idleBetweenMicropauses = 0;
            idleDuringMicropauses = 0;

            // The start timer is armed here and stopped at break start, so the next short break
            // comes MicropauseInterval seconds after this one ends.
            SetTimer(START_MICROPAUSE_TIMER, 1000 * userSettings.MicropauseInterval);
            SetTimer(CANCEL_PAUSES_TIMER, 1000);

            KillTimer(STOP_MICROPAUSE_TIMER);
            KillTimer(TICK_FOR_MICROPAUSE);

            // The bonus is granted only when short breaks are enabled; each completed break adds
            // 2.
            if (userSettings.UseMicropauses)
            {
                BonusFunction(userSettings.MicropauseInterval, userSettings.MicropauseLength);
            }

            ChangeState(ST_WORK);
            UpdateIcon(ST_WORK);
            PlaySound(userSettings.EndMicropauseSound);

            UpdateTaskbar(100, TB_WORK);

            // Keeps the idle seconds spent in the break from counting toward cancelling the next
            // break.
            RestartIdleTracker();
            HideNotification();
        }

        /// <summary>
        /// Event that triggers by timer when pause began
        /// </summary>
        /// <param name="source">Timer that sends event</param>
        /// <param name="e">Parameters of event</param>
        /// 
        private void StartPause(Object source, EventArgs e)
        {
            // A long break takes over from short breaks. Every short-break timer and the cancel
            // timer stop, so no short break can start or end during it.
            if (userSettings.UsePauses)
            {
                activityDuringPauses = 0;
                idleDuringPauses = 0;

                KillTimer(START_PAUSE_TIMER);
                KillTimer(START_MICROPAUSE_TIMER);
                KillTimer(STOP_MICROPAUSE_TIMER);
                KillTimer(TICK_FOR_MICROPAUSE);
                KillTimer(CANCEL_PAUSES_TIMER);

                // Now start pause 
                SetTimer(STOP_PAUSE_TIMER, 1000 * userSettings.PauseLength);
                // The one-second RepeatPause tick tracks activity during the break the same way
                // RepeatMicropause does.
                SetTimer(TICK_FOR_PAUSE, 1000);

                UpdateTaskbar(100, TB_PAUSE);

                ChangeState(ST_PAUSE);
                UpdateIcon(ST_PAUSE);
                ShowNotification(NF_PAUSE);
                PlaySound(userSettings.PauseSound);
            }
        }

        /// <summary>
        /// Applies the same activity rule as RepeatMicropause. A tick with IdleDuration of 2 or
        /// less restarts StopPauseTimer with the full PauseLength, so the long break ends only
        /// after that many seconds of idle.
        /// </summary>
        private void RepeatPause(Object source, EventArgs e)
        {
            if (IdleDuration <= 2)
            {
                activityDuringPauses++;
                idleDuringPauses = 0;

                RestartTimer(STOP_PAUSE_TIMER, 1000*userSettings.PauseLength);
            }
            else idleDuringPauses++;

            // Unlike the short-break check, this requires AutomaticallyRepeatPauses before the
            // counter is reset.
            if (activityDuringPauses > userSettings.PauseLength && userSettings.AutomaticallyRepeatPauses)
            {
                // With PauseLength 300, the repeat notice appears on the 301st active tick and the
                // bonus drops by one; then the count starts over.
                if (userSettings.UsePauses)
                {
                    idleDuringPauses = 0;

                    ChangeState(ST_REPEAT_PAUSE);
                    UpdateIcon(ST_REPEAT_PAUSE);
                    ShowNotification(NF_REPEAT_PAUSE);
                    PlaySound(userSettings.RepeatPauseSound);

                    UpdateTaskbar(100, TB_REPEAT);
                    FlashTaskbar();

                    FineFunction(userSettings.PauseInterval, userSettings.PauseLength);
                }

                activityDuringPauses = 0;
            }
        }

        /// <summary>
        /// Event that triggers by timer when pause ended
        /// </summary>
        /// <param name="source">Timer that sends event</param>
        /// <param name="e">Parameters of event</param>
        /// 
        private void StopPause(Object source, EventArgs e)
        {
            // Clears both the long-break and the short-break counters, since short breaks were
            // suspended for the whole long break.
            postponeTime = 0;
            activityBetweenPauses = 0;
            idleBetweenPauses = 0;

            activityBetweenMicropauses = 0;
            activityDuringMicropauses = 0;
            idleBetweenMicropauses = 0;
            idleDuringMicropauses = 0;


            // Both kinds of break are rescheduled from now, so after a long break the next short
            // break is MicropauseInterval seconds away.
            SetTimer(START_PAUSE_TIMER, 1000 * userSettings.PauseInterval);
            SetTimer(CANCEL_PAUSES_TIMER, 1000);

            SetTimer(START_MICROPAUSE_TIMER, 1000 * userSettings.MicropauseInterval);

            // Stopping a timer that is already stopped has no effect, so these kills need no state
            // check.
            KillTimer(STOP_PAUSE_TIMER);

            KillTimer(STOP_MICROPAUSE_TIMER);
            KillTimer(TICK_FOR_PAUSE);


            // Each completed long break adds 2 to the bonus, the same step as a short break,
            // because BonusFunction ignores both arguments.
            if (userSettings.UsePauses)
            {
                BonusFunction(userSettings.PauseInterval, userSettings.PauseLength);
            }

            ChangeState(ST_WORK);
            UpdateIcon(ST_WORK);
            PlaySound(userSettings.EndPauseSound);

            UpdateTaskbar(100, TB_WORK);

            HideNotification();
        }

        /// <summary>
        /// Event that triggered by timer when working time ended and additional daily tasks to do
        /// </summary>
        /// <param name="source">Timer that sends event</param>
        /// <param name="e">Parameters of event</param>
        /// 
        private void EndOfWorkingTime(Object source, EventArgs e)
        {
            // Runs every minute. EndWorkingTime holds seconds after midnight: 63000 gives hours 17
            // and minutes 1050 − 1020 = 30, that is 17:30. When UseWorkingTime is on, a value of
            // 86400 or more gives hours of 24 or more, which the DateTime constructor rejects with
            // ArgumentOutOfRangeException.
            int hours = userSettings.EndWorkingTime / 3600;
            int minutes = (userSettings.EndWorkingTime / 60) - hours * 60;

            DateTime time = System.DateTime.Now;


            if (userSettings.UseWorkingTime)
            {
                DateTime dt = new DateTime(time.Year, time.Month, time.Day, hours, minutes, 0);
                DateTime now = new DateTime(time.Year, time.Month, time.Day, time.Hour, time.Minute, 0);
                // Both times are cut to the minute and compared for equality. The notice can fire
                // only on the once-a-minute tick that falls inside the end minute, and only if the
                // user has been idle for under 60 seconds.
                if (System.DateTime.Compare(now, dt) == 0 && IdleDuration < 60)
                {
                    UpdateIcon(ST_ENDOFWORKTIME);
                    ShowNotification(NF_ENDOFWORKTIME);
                    PlaySound(userSettings.WorkTimeSound);
                }
            }

            // A new day clears the minute counter while running too, as the rollover at start does.
            if (userSettings.LastY != time.Year || userSettings.LastM != time.Month || userSettings.LastD != time.Day)
            {
                FullWorkTime = 0;
                userSettings.LastY = time.Year;
                userSettings.LastM = time.Month;
                userSettings.LastD = time.Day;
            }

            // A minute counts as worked when IdleDuration is under 60. The total is copied to
            // userSettings and saved on every such minute.
            if (IdleDuration < 60) { FullWorkTime++; userSettings.FullWorkTime = FullWorkTime; userSettings.Save(); }

            // DailyTimeLimit is in seconds and is compared here in minutes: 28800 gives 480. The
            // notice appears from the 481st worked minute and again on every later tick while the
            // user is active.
            if (userSettings.UseDailyTimeLimit && userSettings.FullWorkTime > userSettings.DailyTimeLimit / 60 && IdleDuration < 60)
            {
                UpdateIcon(ST_TIMELIMITEXCEEDED);
                ShowNotification(NF_TIMELIMIT);
                PlaySound(userSettings.TimeLimitSound);
            }

            return;
        }         
        
        /// <summary>
        /// Event that triggers by timer when pauses and short breaks should be canceled
        /// </summary>
        /// <param name="source">Timer that sends event</param>
        /// <param name="e">Parameters of event</param>
        private void CancelPausesAndMicropauses(Object source, EventArgs e)
        {
            // Runs every second between breaks; StartMicropause and StartPause stop it. Idle
            // shorter than 5 seconds counts only as activity.
            if (userSettings.AutomaticallyPostponePauses)
            {
                if (IdleDuration >= 5)
                {
                    // IdleDuration reaches 5 only after five idle seconds, so an idle counter at 0
                    // is first raised to 5 to credit them. With the increment below it reads 6 on
                    // that tick.
                    if (idleBetweenMicropauses == 0) idleBetweenMicropauses = 5;
                    if (idleBetweenPauses == 0) idleBetweenPauses = 5;
                    idleBetweenMicropauses++;
                    idleBetweenPauses++;
                    // The activity counters advance whether or not the user is idle, so they track
                    // the time elapsed since the last break and keep the countdowns moving.
                    activityBetweenMicropauses++;
                    activityBetweenPauses++;
                }
                else
                {
                    activityBetweenMicropauses++;
                    activityBetweenPauses++;
                }

                // Short breaks are cancelled once idle time reaches both the break length and the
                // configured threshold. While idle continues this holds every second, so the
                // short-break timer is restarted on each tick and the countdown stays at the full
                // interval. IdleFinished leaves ST_IDLE when input returns.
                if (idleBetweenMicropauses >= userSettings.MicropauseLength && idleBetweenMicropauses >= WorkplaceAngel.Properties.Settings.Default.CancelMicropauseThreshold)
                {
                    activityBetweenMicropauses = 0;
                    RestartTimer(START_MICROPAUSE_TIMER, 1000 * userSettings.MicropauseInterval);
                    RestartIdleTracker();

                    ChangeState(ST_IDLE);

                    UpdateTaskbar(0, TB_IDLE);

                    postponeTime = 0;
                }

                // The long-break test uses a strict comparison and zeroes idleBetweenPauses. In a
                // long idle stretch the pause timer is therefore restarted once per climb: the
                // counter jumps from 0 to 6 on the next idle tick and must pass both limits again.
                if (idleBetweenPauses > userSettings.PauseLength && idleBetweenPauses > WorkplaceAngel.Properties.Settings.Default.CancelPauseThreshold)
                {
                    activityBetweenPauses = 0;
                    idleBetweenPauses = 0;
                    RestartTimer(START_PAUSE_TIMER, 1000 * userSettings.PauseInterval);

                    RestartIdleTracker();
                    postponeTime = 0;
                }
            }
            else
            {
                // Without automatic postponement, idle time is ignored and the counters only
                // measure elapsed seconds.
                activityBetweenMicropauses++;
                activityBetweenPauses++;
            }
        }


        /// <summary>
        /// Ресетирует значение IdleDuration
        /// </summary>
        private void RestartIdleTracker()
        {
            // Only the count is zeroed. If IdleTimer was started it keeps running, so an ongoing
            // idle stretch is counted again from 0.
            IdleDuration = 0;
        }


        private void IdleStarted(Object sender, System.Timers.ElapsedEventArgs e)
        {
            // user is idle when no input or previous pause just ended
            IdleDuration = 0;
            // Setting Interval on a running IdleTimer restarts its period, so a repeated Elapsed
            // does not double the count.
            SetTimer(IDLE_TIMER, 1000);
        }

        // Event that triggers when IdleTimer works. User is interactive when IdleTimer is disabled.
        // Events starts every second.

        /// <summary>
        /// Event that triggered by IdleTimer every seconds that user is idle
        /// </summary>
        /// <param name="source">Timer that sends event</param>
        /// <param name="e">Event parameters</param>
        private void IdleTimerTick(Object source, EventArgs e)
        {
            // user is idle
            IdleDuration++;
        }


        private void IdleFinished(Object sender, EventArgs e)
        {
            // user is working
            IdleDuration = 0;
            // idleBetweenMicropauses is zeroed so the short-break cancel test in
            // CancelPausesAndMicropauses stops passing once the user is back.
            if (CurrentState == ST_IDLE)
            {
                idleBetweenMicropauses = 0;
                ChangeState(ST_WORK);
            }
            // Stopping IdleTimer keeps IdleDuration at the 0 set above until the next Elapsed.
            KillTimer(IDLE_TIMER);
        }


        /// <summary>
        /// Initializes and starts timer
        /// </summary>
        /// <param name="TimerName">Name of timer</param>
        /// <param name="Duration">Duration of of timer</param>
        private void SetTimer(int TimerName, int Duration)
        {
            // Setting Interval and then calling Start on a running timer restarts its period, so
            // SetTimer also works as a restart. Unknown identifiers are ignored.
            switch (TimerName)
            {
                case START_MICROPAUSE_TIMER:
                    StartMicropauseTimer.Interval = Duration;
                    StartMicropauseTimer.Start();                    
                    break;

                case STOP_MICROPAUSE_TIMER:
                    StopMicropauseTimer.Interval = Duration;
                    StopMicropauseTimer.Start();
                    break;

                case START_PAUSE_TIMER:
                    StartPauseTimer.Interval = Duration;
                    StartPauseTimer.Start();
                    break;

                case STOP_PAUSE_TIMER:
                    StopPauseTimer.Interval = Duration;
                    StopPauseTimer.Start();
                    break;

                case CANCEL_PAUSES_TIMER:
                    CancelPausesTimer.Interval = Duration;
                    CancelPausesTimer.Start();
                    break;

                case END_WORK_TIME:
                    EndWorkTimeTimer.Interval = Duration;
                    EndWorkTimeTimer.Start();
                    break;

                case IDLE_TIMER:
                    IdleTimer.Interval = Duration;
                    IdleTimer.Start();
                    break;
                case TICK_FOR_MICROPAUSE:
                    RepeatMicropauseTimer.Interval = Duration;
                    RepeatMicropauseTimer.Start();
                    break;
                case TICK_FOR_PAUSE:
                    RepeatPauseTimer.Interval = Duration;
                    RepeatPauseTimer.Start();
                    break;
                case PROGRESS_BAR_TIMER:
                    ProgressBarTimer.Interval = Duration;
                    ProgressBarTimer.Start();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Stops timer
        /// </summary>
        /// <param name="TimerName">Name of timer</param>
        private void KillTimer(int TimerName)
        {
            // Unknown identifiers are ignored, and stopping a stopped timer has no effect.
            switch (TimerName)
            {
                case START_MICROPAUSE_TIMER:
                    StartMicropauseTimer.Stop();
                    break;
                case STOP_MICROPAUSE_TIMER:
                    StopMicropauseTimer.Stop();
                    break;
                case START_PAUSE_TIMER:
                    StartPauseTimer.Stop();
                    break;
                case STOP_PAUSE_TIMER:
                    StopPauseTimer.Stop();
                    break;
                case CANCEL_PAUSES_TIMER:
                    CancelPausesTimer.Stop();
                    break;
                case END_WORK_TIME:
                    EndWorkTimeTimer.Stop();
                    break;
                case IDLE_TIMER:
                    IdleTimer.Stop();
                    break;
                case TICK_FOR_MICROPAUSE:
                    RepeatMicropauseTimer.Stop();
                    break;
                case TICK_FOR_PAUSE:
                    RepeatPauseTimer.Stop();
                    break;
                case PROGRESS_BAR_TIMER:
                    ProgressBarTimer.Stop();
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Restarts timer
        /// </summary>
        /// <param name="TimerName">Name of timer</param>
        /// <param name="Duration">Duration of of timer</param>
        private void RestartTimer(int TimerName, int Duration)
        {
            // Stops the timer before setting it, so the new period counts from this call.
            KillTimer(TimerName);
            SetTimer(TimerName, Duration);
        }

        /// <summary>
        /// Показывает нотификацию в трее
        /// </summary>
        private void ShowNotification(int NotificationType)
        {
            // Queued at background priority without waiting; it restores the tray icon's
            // visibility from ShowInTray.
            Application.Current.Dispatcher.BeginInvoke(
            DispatcherPriority.Background,
            new DispatcherOperationCallback(delegate
            {
                TaskbarIcon.Visibility = userSettings.ShowInTray ? Visibility.Visible : Visibility.Hidden;
                return null;
            }), null);

            // The units depend on the path. For the balloon, StayOnScreenTime is in milliseconds
            // (the duration setting × 1000), and LongNotification makes it 0, which passes no
            // timeout. In aggressive mode it is the break length in seconds, given unscaled to the
            // full-screen dialog.
            int StayOnScreenTime = 0;
            switch (NotificationType)
            {
                case NF_MICROPAUSE:
                    if (userSettings.AgressiveMode) StayOnScreenTime = userSettings.MicropauseLength;
                    else StayOnScreenTime = userSettings.LongNotification ? 0 : 1000 * userSettings.MicropauseNotificationDuration;
                    break;
                case NF_REPEAT_MICROPAUSE:
                    if (userSettings.AgressiveMode) StayOnScreenTime = userSettings.MicropauseLength;
                    else StayOnScreenTime = userSettings.LongNotification ? 0 : 1000 * userSettings.MicropauseNotificationDuration;
                    break;
                case NF_PAUSE:
                case NF_REPEAT_PAUSE:
                    if (userSettings.AgressiveMode) StayOnScreenTime = userSettings.PauseLength;
                    else StayOnScreenTime = userSettings.LongNotification ? 0 : 1000 * userSettings.PauseNotificationDuration;
                    break;
                // Day-level notices always use PauseNotificationDuration and ignore
                // LongNotification and AgressiveMode.
                case NF_ENDOFWORKTIME:
                case NF_TIMELIMIT:
                    StayOnScreenTime = 1000 * userSettings.PauseNotificationDuration;
                    break;
                default:
                    break;
            }

            this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
            delegate
            {
                // End-of-work and time-limit notices always go to the balloon. Breaks use the
                // full-screen dialog in aggressive mode; it is created once and then reused.
                if (!userSettings.AgressiveMode || NotificationType == NF_ENDOFWORKTIME || NotificationType == NF_TIMELIMIT)
                {
                    // Each balloon is a new SmallPopup that holds the strings SetBalloonStrings
                    // stored last.
                    if (StayOnScreenTime == 0) TaskbarIcon.ShowCustomBalloon(CreatePopup(), PopupAnimation.Slide, null);
                    else TaskbarIcon.ShowCustomBalloon(CreatePopup(), PopupAnimation.Slide, StayOnScreenTime);
                }
                else
                {
                    if (fullScreenDialog == null) fullScreenDialog = new FullScreenDialog(this);
                    fullScreenDialog.duration = StayOnScreenTime;
                    fullScreenDialog.Show();
                    fullScreenDialog.Activate();
                }
            }));

        }

        /// <summary>
        /// Прячет Popup-сообщение из трея
        /// </summary>
        private void HideNotification()
        {
            // The balloon is closed in either mode. In aggressive mode the full-screen dialog is
            // also hidden, on the UI thread.
            TaskbarIcon.CloseBalloon();            

            if (userSettings.AgressiveMode) this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
            delegate
            {
                if (fullScreenDialog != null) fullScreenDialog.HideDialog();
            }));
            else TaskbarIcon.CloseBalloon();
        }

        /// <summary>
        /// Включает трекер событий ввода
        /// </summary>
        private void StartIdleTracker()
        {
            // Enabling the monitor lets its Elapsed and Reactivated events drive IdleDuration from
            // a zero start.
            InactivityMonitor.Enabled = true;
            IdleDuration = 0;
        }

        /// <summary>
        /// Выключает трекер событий ввода
        /// </summary>
        private void StopIdleTracker()
        {
            InactivityMonitor.Enabled = false;
            IdleDuration = 0;
        }
               
        /// <summary>
        /// Event that triggers when user wants to postpone micropause or pause
        /// </summary>
        /// <param name="_postponeTime">Duration of postpone</param>
        public void Postpone(int _postponeTime)
        {
            // _postponeTime is in seconds: 300 schedules the next break of the current kind five
            // minutes from now. UpdateProgress uses it as the base of the short-break countdown
            // and the taskbar percentage until a break ends.
            postponeTime = _postponeTime;
            switch (CurrentState)
            {
                case ST_MICROPAUSE:
                case ST_REPEAT_MICROPAUSE:

                    // The break in progress is cut short: its end and tick timers stop, the cancel
                    // timer resumes, and the start timer is armed with the postponement. A
                    // _postponeTime of 0 gives Interval 0, which the timer rejects.
                    KillTimer(START_MICROPAUSE_TIMER);
                    KillTimer(STOP_MICROPAUSE_TIMER);
                    KillTimer(TICK_FOR_MICROPAUSE);
                    SetTimer(CANCEL_PAUSES_TIMER, 1000);

                    SetTimer(START_MICROPAUSE_TIMER, 1000 * postponeTime);

                    activityDuringMicropauses = 0;
                    idleDuringMicropauses = 0;
                    idleBetweenMicropauses = 0;
                    activityBetweenMicropauses = 0;

                    PlaySound(userSettings.EndMicropauseSound);

                    break;
                case ST_PAUSE:
                case ST_REPEAT_PAUSE:

                    KillTimer(START_PAUSE_TIMER);
                    KillTimer(STOP_PAUSE_TIMER);
                    KillTimer(TICK_FOR_PAUSE);
                    SetTimer(CANCEL_PAUSES_TIMER, 1000);

                    SetTimer(START_PAUSE_TIMER, 1000 * postponeTime);

                    activityDuringPauses = 0;
                    idleDuringPauses = 0;
                    idleBetweenPauses = 0;
                    activityBetweenPauses = 0;

                    PlaySound(userSettings.EndPauseSound);

                    break;
                default:
                    break;
            }

            // In any other state only postponeTime is stored, and the display returns to work.
            UpdateIcon(ST_WORK);
            ChangeState(ST_WORK);
            // Shows 0 with the Normal state; the next progress tick sets the real percentage.
            UpdateTaskbar(0, TB_WORK);
            HideNotification();
        }

        /// <summary>
        /// Skips all pauses and short breaks
        /// </summary>
        public void SkipPause()
        {
            // Works like Postpone, but the next break of the same kind is scheduled after the full
            // interval setting, and postponeTime is left as it was.
            switch (CurrentState)
            {
                case ST_MICROPAUSE:
                case ST_REPEAT_MICROPAUSE:

                    KillTimer(START_MICROPAUSE_TIMER);
                    KillTimer(STOP_MICROPAUSE_TIMER);
                    KillTimer(TICK_FOR_MICROPAUSE);
                    SetTimer(CANCEL_PAUSES_TIMER, 1000);

                    SetTimer(START_MICROPAUSE_TIMER, 1000 * userSettings.MicropauseInterval);

                    activityDuringMicropauses = 0;
                    idleDuringMicropauses = 0;
                    idleBetweenMicropauses = 0;
                    activityBetweenMicropauses = 0;

                    PlaySound(userSettings.EndMicropauseSound);

                    break;
                case ST_PAUSE:
                case ST_REPEAT_PAUSE:

                    KillTimer(START_PAUSE_TIMER);
                    KillTimer(STOP_PAUSE_TIMER);
                    KillTimer(TICK_FOR_PAUSE);
                    SetTimer(CANCEL_PAUSES_TIMER, 1000);

                    SetTimer(START_PAUSE_TIMER, 1000 * userSettings.PauseInterval);
                    // StartPause stopped the short breaks: they start again, as after StopPause.
                    SetTimer(START_MICROPAUSE_TIMER, 1000 * userSettings.MicropauseInterval);

                    activityDuringPauses = 0;
                    idleDuringPauses = 0;
                    idleBetweenPauses = 0;
                    activityBetweenPauses = 0;
                    activityBetweenMicropauses = 0;
                    activityDuringMicropauses = 0;
                    idleBetweenMicropauses = 0;
                    idleDuringMicropauses = 0;

                    PlaySound(userSettings.EndPauseSound);

                    break;
                default:
                    break;
            }

            UpdateIcon(ST_WORK);
            ChangeState(ST_WORK);

            UpdateTaskbar(0, TB_WORK);

            HideNotification();
        }

        /// <summary>
        /// Gets remain time until barrier
        /// </summary>
        public void GetMicropauseRemainTime()
        {
        }

        /// <summary>
        /// Each click on ChangeSmallTimer increments this. Only its parity matters: it chooses
        /// which small countdown shows when both break kinds are on.
        /// </summary>
        int visibleSmallTimer = 0;
        private void ChangeSmallTimer(object sender, RoutedEventArgs e)
        {
            visibleSmallTimer++;
            UpdateSmallTimer();
        }

        public void UpdateSmallTimer()
        {
            // Both countdowns are hidden first, so with both break kinds disabled neither is
            // visible.
            SmallMicropauseTimerContainer.Opacity = 0;
            SmallPauseTimerContainer.Opacity = 0;

            // в режиме и пауз и микропауз
            if (userSettings.UseMicropauses && userSettings.UsePauses)
            { 
                switch (visibleSmallTimer % 2)
                {
                    case 0:
                        SmallMicropauseTimerContainer.Opacity = 1;
                        break;
                    case 1:
                        SmallPauseTimerContainer.Opacity = 1;
                        break;
                    default:
                        break;
                }
            }

            // только микропаузы
            if (userSettings.UseMicropauses && !userSettings.UsePauses)
                SmallMicropauseTimerContainer.Opacity = 1;

            // только паузы
            if (!userSettings.UseMicropauses && userSettings.UsePauses)
                SmallPauseTimerContainer.Opacity = 1;
        }

        /// <summary>
        /// Runs every second from ProgressBarTimer on a pool thread. Each state computes taskbar
        /// progress outside the Dispatcher and the window texts inside it. The small-timer strings
        /// are locals captured by the delegates, and since Invoke waits, they are set before the
        /// final block copies them. ST_STOPPED and any state without a case leave both strings
        /// empty.
        /// </summary>
        public void UpdateProgress(Object source, EventArgs e)
        {
            int interval = 0;
            string smallMicropauseTimer = "";
            string smallPauseTimer = "";

            switch (CurrentState)
            {
                case ST_IDLE:

                    UpdateTaskbar(0, TB_IDLE);

                    smallMicropauseTimer = "Computer is in idle";
                    smallPauseTimer = "Computer is in idle";

                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
                    delegate
                    {
                        Title = "Paused";
                        SetToolTipText("Computer is in idle");
                        if (tootip != null)
                        tootip.BalloonText = "Computer is in idle";
                    }));
                    
                    break;
                case ST_WORK:

                    // Taskbar progress follows long breaks whenever they are enabled, and short
                    // breaks only when they are the only kind. The division is done on ints before
                    // the float cast, so it truncates: PauseInterval 3600 with 901 seconds elapsed
                    // gives 269900 / 3600 = 74.
                    if (userSettings.UseMicropauses && userSettings.UsePauses || userSettings.UsePauses && !userSettings.UseMicropauses)
                    {
                        interval = postponeTime > 0 ? postponeTime : userSettings.PauseInterval;
                        pauseProgress = (int)Math.Round((float)((100 * (interval - activityBetweenPauses)) / interval));
                        UpdateTaskbar(pauseProgress, TB_WORK);
                    }
                    else if (userSettings.UseMicropauses)
                    {
                        interval = postponeTime > 0 ? postponeTime : userSettings.MicropauseInterval;
                        pauseProgress = (int)Math.Round((float)((100 * (interval - activityBetweenMicropauses)) / interval));
                        UpdateTaskbar(pauseProgress, TB_WORK);
                    }
                    else
                    {
                        UpdateTaskbar(0, TB_PAUSE);
                    }

                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
                    delegate
                    {
                        // These are remaining seconds, not a percentage. MicropauseInterval 1200
                        // with 300 elapsed gives 900, which SecToTime formats as "15 min 00 sec ".
                        interval = postponeTime > 0 ? postponeTime : userSettings.MicropauseInterval;
                        pauseProgress = (int)Math.Round((float)(interval - activityBetweenMicropauses));

                        BeforeMicropause.Text = SecToTime(pauseProgress, true);
                        BeforeMicropause_No_Pause.Text = SecToTime(pauseProgress, true);
                        smallMicropauseTimer = SecToTime(pauseProgress, true)+"left to short break";
                        if (tootip != null) tootip.BalloonText = "";
                        if (userSettings.UseMicropauses)
                        {
                            if (tootip != null) tootip.BalloonText = SecToTime(pauseProgress, true)+"left to short break";
                            if (userSettings.UsePauses)
                                if (tootip != null) tootip.BalloonText += "\r";
                        }

                        // The long-break countdown ignores postponeTime and is shown in whole
                        // minutes, rounded up by SecToTime.
                        pauseProgress = (int)Math.Round((float)(userSettings.PauseInterval - activityBetweenPauses));

                        BeforePause1.Text = BeforePause2.Text = SecToTime(pauseProgress, false);
                        BeforePause1_No_Micropause.Text = BeforePause2.Text = SecToTime(pauseProgress, false);
                        smallPauseTimer = SecToTime(pauseProgress, false)+"left to long break";
                        if (userSettings.UsePauses)
                            if (tootip != null) tootip.BalloonText += SecToTime(pauseProgress, false) + "left to long break";
                        
                        // если паузы и микропаузы отключены
                        if (!userSettings.UseMicropauses && !userSettings.UsePauses)
                        {
                            Title = "Workplace Angel";
                        }
                        else
                        {
                            // The title uses the long-break countdown text set just above.
                            if (userSettings.ShowTimerInTaskbar)
                            {
                                Title = BeforePause1.Text + " left";
                            } else Title = "Workplace Angel";
                        }
                    }));

                    break;
                case ST_MICROPAUSE:

                    // Percentage of the short break still to go: a length of 20 with 5 consecutive
                    // idle ticks gives 75. An active tick zeroes idleDuringMicropauses and brings
                    // it back to 100.
                    pauseProgress = (int)Math.Round((float)((100 * (userSettings.MicropauseLength - idleDuringMicropauses)) / userSettings.MicropauseLength));
                    UpdateTaskbar(pauseProgress, TB_PAUSE);

                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
                    delegate
                    {
                        pauseProgress = (int)Math.Round((float)(userSettings.MicropauseLength - idleDuringMicropauses));
                        BeforeEndMicropause.Text = SecToTime(pauseProgress, true);
                        pauseProgress = (int)Math.Round((float)(userSettings.PauseInterval - activityBetweenPauses));
                        BeforePause1.Text = BeforePause2.Text = SecToTime(pauseProgress, false);

                        smallMicropauseTimer = BeforeEndMicropause.Text + "left to end of short break";
                        smallPauseTimer = BeforePause1.Text+"left to long break";

                        if (userSettings.ShowTimerInTaskbar)
                        {
                            Title = BeforeEndMicropause.Text + "left";
                        } else Title = "Workplace Angel";

                        if (tootip != null) tootip.BalloonText = BeforeEndMicropause.Text + "left to end of short break";
                        if (userSettings.UsePauses)
                        {
                            if (tootip != null) tootip.BalloonText += "\r";
                            if (tootip != null) tootip.BalloonText += BeforePause1.Text + "left to long break";
                        }
                    }));
                    
                    break;
                case ST_REPEAT_MICROPAUSE:

                    pauseProgress = (int)Math.Round((float)((100 * (userSettings.MicropauseLength - idleDuringMicropauses)) / userSettings.MicropauseLength));
                    // In the repeat state, a bar at 100 means no idle progress yet and is shown in
                    // the Error state. Any idle progress switches it to Paused.
                    if (pauseProgress < 100) UpdateTaskbar(pauseProgress, TB_PAUSE);
                    else UpdateTaskbar(100, TB_REPEAT);

                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
                    delegate
                    {
                        pauseProgress = (int)Math.Round((float)(userSettings.MicropauseLength - idleDuringMicropauses));
                        BeforeEndMicropause.Text = SecToTime(pauseProgress, true);
                        pauseProgress = (int)Math.Round((float)(userSettings.PauseInterval - activityBetweenPauses));
                        BeforePause1.Text = BeforePause2.Text = SecToTime(pauseProgress, false);
                        smallMicropauseTimer = BeforeEndMicropause.Text + "left to end of short break";
                        smallPauseTimer = BeforePause1.Text + "left to long break";
                        if (userSettings.ShowTimerInTaskbar)
                        {
                            Title = BeforeEndMicropause.Text + "left";
                        }
                        else Title = "Workplace Angel";

                        if (tootip != null) tootip.BalloonText = BeforeEndMicropause.Text + "left to end of short break";
                        if (userSettings.UsePauses)
                        {
                            if (tootip != null) tootip.BalloonText += "\r";
                            if (tootip != null) tootip.BalloonText += BeforePause1.Text + "left to long break";
                        }
                    }));
                    
                    break;
                case ST_PAUSE:

                    interval = postponeTime > 0 ? postponeTime : userSettings.MicropauseInterval;
                    // Long-break progress counts consecutive idle ticks, the same as the
                    // short-break case.
                    pauseProgress = (int)Math.Round((float)((100 * (userSettings.PauseLength - idleDuringPauses)) / userSettings.PauseLength));
                    UpdateTaskbar(pauseProgress, TB_PAUSE);

                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
                    delegate
                    {
                        pauseProgress = (int)Math.Round((float)(userSettings.PauseLength - idleDuringPauses));
                        BeforeEndPause.Text = SecToTime(pauseProgress, true);
                        smallMicropauseTimer = BeforeEndPause.Text + "left to end of long break";
                        // During a long break, both small timer strings show the time left in it.
                        smallPauseTimer = BeforeEndPause.Text + "left to long break";
                        if (userSettings.ShowTimerInTaskbar)
                        {
                            Title = BeforeEndPause.Text + "left";
                        }
                        else Title = "Workplace Angel";
                        if (tootip != null) tootip.BalloonText = BeforeEndPause.Text + "left to end of long break";
                    }));
                    
                    break;
                case ST_REPEAT_PAUSE:

                    pauseProgress = (int)Math.Round((float)((100 * (userSettings.PauseLength - idleDuringPauses)) / userSettings.PauseLength));
                    if (pauseProgress < 100) UpdateTaskbar(pauseProgress, TB_PAUSE);
                    else UpdateTaskbar(100, TB_REPEAT);

                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
                    delegate
                    {
                        pauseProgress = (int)Math.Round((float)(userSettings.PauseLength - idleDuringPauses));
                        BeforeEndPause.Text = SecToTime(pauseProgress, true);
                        smallMicropauseTimer = BeforeEndPause.Text + "left to end of long break";
                        smallPauseTimer = BeforeEndPause.Text + "left to long break";
                        if (userSettings.ShowTimerInTaskbar)
                        {
                            Title = BeforeEndPause.Text + "left";
                        }
                        else Title = "Workplace Angel";
                        if(tootip != null)
                        tootip.BalloonText = BeforeEndPause.Text + "left to end of long break";
                    }));
                    
                    break;


                default:
                    break;
            }

            // Runs last, so the strings filled inside the earlier delegates are already set.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
            delegate
            {
                SmallMicropauseTimer.Text = smallMicropauseTimer;
                SmallPauseTimer.Text = smallPauseTimer;
                UpdateSmallTimer();
            }));

        }


        /// <summary>
        /// Обновляет иконку в трее в зависимости от нового состояния приложения
        /// </summary>
        /// <param name="NewState">Новое состояние приложения</param>
        private void UpdateIcon(int NewState)
        {
            // The repeat states change only the icon and the balloon strings, so the previous tray
            // tooltip stays. The day-level states switch back to the normal icon.
            switch (NewState)
            {
                case ST_WORK:
                    SetIcon(WorkplaceAngel.Properties.Resources.ICON_NORMAL_STATE);
                    SetToolTipText(StrExpir("Workplace Angel (Normal)"));
                    break;
                case ST_DISABLED:
                    SetIcon(WorkplaceAngel.Properties.Resources.ICON_DISABLED_STATE);
                    SetToolTipText(StrExpir("Workplace Angel (Stopped)"));
                    break;
                case ST_MICROPAUSE:
                    SetIcon(WorkplaceAngel.Properties.Resources.ICON_WARNING_STATE);                    
                    SetToolTipText(StrExpir("Workplace Angel (Short break)"));
                    SetBalloonStrings("Short break time", "", "Close your eyes, look away or vary the focal distance");
                    break;
                case ST_REPEAT_MICROPAUSE:
                    SetIcon(WorkplaceAngel.Properties.Resources.ICON_WARNING_STATE);
                    SetBalloonStrings("Have a rest!", "", "Close your eyes, look away or vary the focal distance");
                    break;
                case ST_PAUSE:
                    SetIcon(WorkplaceAngel.Properties.Resources.ICON_WARNING_STATE);
                    SetBalloonStrings("Long break time", "Show me a stretch", "Have a rest, do some tasks or exercises away from your PC");
                    SetToolTipText(StrExpir("Workplace Angel (Long break)"));
                    break;
                case ST_REPEAT_PAUSE:
                    SetIcon(WorkplaceAngel.Properties.Resources.ICON_WARNING_STATE);
                    SetBalloonStrings("Have a rest!", "Show me a stretch", "Have a rest, do some tasks or exercises away from your PC");
                    break;
                case ST_ENDOFWORKTIME:
                    SetBalloonStrings("Have a nice evening", "", "");                    
                    SetIcon(WorkplaceAngel.Properties.Resources.ICON_NORMAL_STATE);
                    break;
                case ST_TIMELIMITEXCEEDED:
                    SetBalloonStrings("You should have a rest", "", "");                    
                    SetIcon(WorkplaceAngel.Properties.Resources.ICON_NORMAL_STATE);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Обновляет состояние приложения
        /// </summary>
        /// <param name="NewState">Новое состояние приложения</param>
        private void ChangeState(int NewState)
        {
            // CurrentState is written first, on whichever thread calls; the panel switch then
            // waits for the UI thread.
            CurrentState = NewState;
            switch (NewState)
            {
                case ST_IDLE:
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
                    delegate
                    {
                        ShowContent("IdleLabels");
                    }));
                    break;
                case ST_WORK:
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
                    delegate
                    {
                        // The work panel variant matches the enabled break kinds, but
                        // CurrentContent is set to WorkLabels in every case.
                        if (userSettings.UseMicropauses && userSettings.UsePauses) ShowContent("WorkLabels");
                        else if (userSettings.UseMicropauses) ShowContent("WorkLabels_No_Pause");
                        else if (userSettings.UsePauses) ShowContent("WorkLabels_No_Micropause");
                        else ShowContent("WorkLabels_No_Pause_No_Micropause");
                    })); 
                    CurrentContent = WorkLabels;
                    break;
                case ST_MICROPAUSE:
                case ST_REPEAT_MICROPAUSE:
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
                    delegate
                    {
                        ShowContent("MicropauseLabels");
                    })); 
                    CurrentContent = MicropauseLabels;
                    break;
                case ST_PAUSE:
                case ST_REPEAT_PAUSE:
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
                    delegate
                    {
                        ShowContent("PauseLabels");
                    }));
                    CurrentContent = PauseLabels;
                    break;

                case ST_STOPPED :
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
                    delegate
                    {
                        ShowContent("StoppedLabels");
                    })); 
                    CurrentContent = StoppedLabels;
                    break;

                // ST_DISABLED and any other value only update CurrentState.
                default:
                    break;
            }
        }

        /// <summary>
        /// Обновляет текст подсказки иконки в трее
        /// </summary>
        /// <param name="Text">Текст подсказки</param>
        private void SetToolTipText(String Text)
        {
            // Tray icon properties are set on the UI thread because most callers run on timer
            // threads.
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
            delegate
            {
                 TaskbarIcon.ToolTipText = Text;
            }));
        }

        /// <summary>
        /// Обновляет иконку в трее
        /// </summary>
        /// <param name="Icon">Объект иконки</param>
        private void SetIcon(System.Drawing.Icon Icon)
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
            delegate
            {
                TaskbarIcon.Icon = Icon; 
            }));
        }

        /// <summary>
        /// Устанавливает текст сообщения и ссылку
        /// </summary>
        /// <param name="Title">Текст сообщения</param>
        /// <param name="LinkText">Текст ссылки</param>
        private void SetBalloonStrings(String Title, String LinkText, string _AdditionalText = "")
        {
            this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
            delegate
            {
                // The balloon gets the strings in both modes (end of work time and the time limit
                // use it in aggressive mode too); in aggressive mode the full-screen dialog gets
                // them as well, without the additional text.
                BalloonText = Title;
                BalloonLinkText = LinkText;
                BalloonAdditionalText = _AdditionalText;
                if (userSettings.AgressiveMode)
                {
                    if (fullScreenDialog == null) fullScreenDialog = new FullScreenDialog(this);
                    fullScreenDialog.BalloonText = Title;
                    fullScreenDialog.BalloonLinkText = LinkText;
                }
                }));
        }
        
        private void UpdateTaskbar(double percent, int state)
        {
            // Does nothing unless the app runs on Windows 7 and ShowProgressInTaskbar is on.
            // percent is truncated to an int, and an unknown state leaves NoProgress.
            if (OSCoreHelpers.RunningOnWin7 && userSettings.ShowProgressInTaskbar)
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
                delegate
                {
                    this.SetTaskbarProgress((int)percent);
                    Windows7Taskbar.ThumbnailProgressState thp = Windows7Taskbar.ThumbnailProgressState.NoProgress;
                    switch (state)
                    {
                        case TB_IDLE:
                            thp = Windows7Taskbar.ThumbnailProgressState.NoProgress;
                            break;
                        case TB_WORK:
                            thp = Windows7Taskbar.ThumbnailProgressState.Normal;
                            break;
                        case TB_PAUSE:
                            thp = Windows7Taskbar.ThumbnailProgressState.Paused;
                            break;
                        case TB_REPEAT:
                            thp = Windows7Taskbar.ThumbnailProgressState.Error;
                            break;
                        default:
                            break;
                    }
                    this.SetTaskbarProgressState(thp);
                }));
                
            }
        }
        
        /// <summary>
        /// Функция бонусов
        /// </summary>
        private void BonusFunction(int Interval, int Duration)
        {
            // Both arguments are ignored: every completed break adds 2.
            userSettings.Bonus += 2;
        }

        private void FineFunction(int Interval, int Duration)
        {
            // The bonus never goes below 0: a bonus of 0 stays 0, and 5 becomes 4.
            if (userSettings.Bonus > 0) userSettings.Bonus -= 1;
            else userSettings.Bonus = 0;
        }


        private void BonusFunction2(int Interval, int Duration)
        {
            userSettings.Bonus += 10;
        }

        private void FineFunction2(int Interval, int Duration)
        {
            // These variants step by 10 up and 5 down. Any bonus of 4 or less drops to 0, for
            // example 3 becomes 0 and 7 becomes 2.
            if (userSettings.Bonus > 4)
            {
                userSettings.Bonus -= 5;
            }
            else
            {
                userSettings.Bonus = 0;
            }
        }

        private string StrExpir(string s)
        {
            // Returns its argument unchanged, so tooltip texts pass through as written.
            return s;
        }

        SmallPopup CreatePopup()
        {
            // Each call builds a new SmallPopup, so balloons share no state; the strings are
            // whatever SetBalloonStrings stored last.
            SmallPopup popup = new SmallPopup(this);

            popup.BalloonText = this.BalloonText;
            popup.BalloonLinkText = this.BalloonLinkText;
            popup.AdditionalText = this.BalloonAdditionalText;

            return popup;
        }

        private int Expir()
        {
            int type = 0;

            // The thresholds are strict and checked in rising order, so the last match wins: 15
            // gives 0, 16 gives 1, 51 gives 2 and 2001 gives 7.
            if (userSettings.Bonus > 15) type = 1;
            if (userSettings.Bonus > 50) type = 2;
            if (userSettings.Bonus > 200) type = 3;
            if (userSettings.Bonus > 500) type = 4;
            if (userSettings.Bonus > 900) type = 5;
            if (userSettings.Bonus > 1400) type = 6;
            if (userSettings.Bonus > 2000) type = 7;

            return type;
        }

        /// <summary>
        /// Воспроизводит звук из настроек
        /// </summary>
        /// <param name="sound">Название ключа в настройках в котором хранится имя звука</param>
        private void PlaySound(String sound)
        {
            // sound is used directly as an absolute URI, not looked up as a settings key. A
            // relative or malformed string makes the Uri constructor throw UriFormatException
            // inside the dispatched call.
            if (userSettings.UseSounds == true)
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
                delegate
                {
                    // The volume is set before each sound, so the zeroing in MakeSmaller and
                    // MakeBigger only silences a sound that is already playing.
                    SoundPlayer.Volume = (double)userSettings.SoundVolume;
                    SoundPlayer.Source = new System.Uri(sound, UriKind.Absolute);
                    // The same Uri does not reload the media: Stop rewinds it to its start.
                    SoundPlayer.Stop();
                    SoundPlayer.Play();
                }));                
            }            
        }


        /// <summary>
        /// Event that triggered when user opens settings window
        /// </summary>
        /// <param name="sender">Menu item</param>
        /// <param name="e">Parameters of event</param>
        private void Settings(object sender, RoutedEventArgs e)
        {
            OpenMainWindow(PG_SETTINGS);
        }

        public void Exercises(object sender, RoutedEventArgs e)
        {
            OpenMainWindow(PG_EXERCISES);
        }

        public void SettingsShortBreaks(object sender, RoutedEventArgs e)
        {
            OpenMainWindow(PG_SETTINGS_SHORT_BREAKS);
        }


        private void OpenMainWindow(int page)
        {
            // The settings window is created once and owned by this window. After that it is only
            // shown again and switched to the requested page.
            if (mainWindow == null)
            {
                mainWindow = new MainWindow(this);
                mainWindow.SetStartPage(page);
                mainWindow.Owner = this;
                mainWindow.Show();
            }
            else
            {
                mainWindow.SetStartPage(page);
                mainWindow.Visibility = Visibility.Visible;
                mainWindow.Activate();
            }
        }



        /// <summary>
        /// Event that triggered when when user wants to close application
        /// </summary>
        /// <param name="sender">Menu item</param>
        /// <param name="e">Parameters of event</param>
        private void Exit(object sender, RoutedEventArgs e)
        {
            // ShowDialog blocks until the confirmation closes; the confirmation hides itself when
            // answered, so it is reused.
            if (CloseConfirmation == null)
            {
                CloseConfirmation = new CloseConfirmationWindow();
                CloseConfirmation.Owner = this;
                CloseConfirmation.ShowDialog();
            }
            else 
            {
                CloseConfirmation.ShowDialog();
            }

            // Result is read after the modal dialog returns.
            if (CloseConfirmation.Result)
            {
                // The position is saved only when both coordinates are non-negative. For example,
                // Left −1200 on a monitor to the left of the primary keeps the previous value, and
                // the constructor ignores a saved 0.
                if (Left >= 0 && Top >= 0)
                {
                    userSettings.PositionX = (int)Left;
                    userSettings.PositionY = (int)Top;
                }
                userSettings.Save();
                Application.Current.Shutdown();
            }
        }


        /// <summary>
        /// Event that triggers when user wants to stop or start timers.
        /// </summary>
        private void Stop(object sender, RoutedEventArgs e)
        {
            // Each call toggles between stopped and running. Stopping kills every numbered timer,
            // including the progress timer, so the "Paused" title and StoppedLabels stay until
            // resume. The inactivity monitor stays enabled.
            if (!IsStoped)
            {
                StopTimers();
                MenuItem_Stop.Header = "Resume";
                UpdateIcon(ST_DISABLED);
                HideNotification();
                UpdateTaskbar(0, TB_IDLE);
                ChangeState(ST_STOPPED);
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
                delegate
                {
                    Title = "Paused";
                    if (tootip != null) tootip.BalloonText = "Paused";
                }));
            }
            else
            {
                // Resuming zeroes all counters in StartTimers, so a break that was running when
                // the timers stopped is not resumed; work starts over with full intervals.
                StartTimers();
                MenuItem_Stop.Header = "Stop";
                UpdateIcon(ST_WORK);
                UpdateTaskbar(100, TB_WORK);
                ChangeState(ST_WORK);
            }

            // IsStoped flips only after the branch, so the thumb button and InitButtons below read
            // the new value.
            IsStoped = !IsStoped;


            if (_thumbButtonManager != null)
            {
                pauseThumbButton.Icon = IsStoped ? Icons.control : Icons.control_pause;
                pauseThumbButton.Tooltip = IsStoped ? "Resume Workplace Angel" : "Pause Workplace Angel";
                // Refresh Buttons so changes will take effect
                _thumbButtonManager.RefreshThumbButtons();
            }

            InitButtons();

        }


        /// <summary>
        /// Stops all timers of application
        /// </summary>
        private void StopTimers()
        {
            // All ten numbered timers stop; DelayedStartTimer and UpdatesTimer are not touched.
            KillTimer(START_MICROPAUSE_TIMER);
            KillTimer(STOP_MICROPAUSE_TIMER);
            KillTimer(START_PAUSE_TIMER);
            KillTimer(STOP_PAUSE_TIMER);          

            KillTimer(CANCEL_PAUSES_TIMER);
            KillTimer(TICK_FOR_MICROPAUSE);
            KillTimer(TICK_FOR_PAUSE);

            KillTimer(END_WORK_TIME);
            KillTimer(IDLE_TIMER);
            KillTimer(PROGRESS_BAR_TIMER);
        }



        /// <summary>
        /// Starts all timers of application
        /// </summary>
        private void StartTimers()
        {
            // The idle timer and the break end and tick timers stay off. Idle counting resumes on
            // the monitor's next Elapsed, and the break timers start when a break begins.
            IdleDuration = 0;
            activityDuringMicropauses = 0;
            activityDuringPauses = 0;
            idleDuringMicropauses = 0;
            idleDuringPauses = 0;
            
            idleBetweenMicropauses = 0;
            idleBetweenPauses = 0;

            activityBetweenMicropauses = 0;
            activityBetweenPauses = 0;

            SetTimer(START_MICROPAUSE_TIMER, 1000 * userSettings.MicropauseInterval);
            SetTimer(START_PAUSE_TIMER, 1000 * userSettings.PauseInterval);
            SetTimer(END_WORK_TIME, 1000 * 60);
            SetTimer(CANCEL_PAUSES_TIMER, 1000);
            SetTimer(PROGRESS_BAR_TIMER, 1000);
        }

        public void RestartTimers()
        {
            // While stopped the timers stay off: a resume starts them with the new settings.
            if (IsStoped) return;
            StopTimers();
            StartTimers();
            // StartTimers counts a new work period from now, so a break in progress ends, as on a resume.
            if (CurrentState == ST_MICROPAUSE || CurrentState == ST_REPEAT_MICROPAUSE || CurrentState == ST_PAUSE || CurrentState == ST_REPEAT_PAUSE)
            {
                HideNotification();
                UpdateIcon(ST_WORK);
                UpdateTaskbar(100, TB_WORK);
                CurrentState = ST_WORK;
            }
            // Shows the panel for the current state again, so a change to the enabled break kinds
            // picks the matching work panel. If that panel is already fully shown, ShowContent
            // does nothing.
            ChangeState(CurrentState);
        }


        private void SaveSettings(object sender, RoutedEventArgs e)
        {
            userSettings.Save();
        }

        /// <summary>
        /// Event that triggers when user minimizes window
        /// </summary>
        /// <param name="sender">Minimize button</param>
        /// <param name="e">Parameters of event</param>
        private void MinimizeWindow(object sender, RoutedEventArgs e)
        {
            // Queued at background priority, so it runs after the current event; this lets
            // CloseWindow call it while Closing is still being handled.
            Application.Current.Dispatcher.BeginInvoke(
            DispatcherPriority.Background,
            new DispatcherOperationCallback(delegate
            {
                WindowState = WindowState.Minimized;
                return null;
            }), null);
        }


        private void MakeSmaller(object sender, RoutedEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(
            DispatcherPriority.Background,
            new DispatcherOperationCallback(delegate
            {
                // The compact form is always topmost; MakeBigger restores the stored OnTop flag.
                this.Topmost = true;

                MainBody.Visibility = Visibility.Hidden;
                BigToolbar.Visibility = Visibility.Hidden;
                SoundPlayer.Volume = 0;

                // Switches to the MinimizedWindowStyle resource with a 22-pixel title row.
                // MakeBigger reverses this with WindowStyle and a 30-pixel row.
                this.Style = (Style)this.Resources["MinimizedWindowStyle"];
                MainGrid.RowDefinitions[0].Height = new System.Windows.GridLength(22);
                Storyboard storyboard = (Storyboard)this.Resources["AnimationMinimizeWindow"];
                storyboard.Begin();

                SmallToolbar.Visibility = Visibility.Visible;

                return null;
            }), null);
        }

        private void MakeBigger(object sender, RoutedEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(
            DispatcherPriority.Background,
            new DispatcherOperationCallback(delegate
            {
                this.Topmost = userSettings.OnTop;

                SmallToolbar.Visibility = Visibility.Hidden;

                this.Style = (Style)this.Resources["WindowStyle"];
                SoundPlayer.Volume = 0;

                Storyboard storyboard = (Storyboard)this.Resources["AnimationMaximizeWindow"];
                storyboard.Begin();

                MainBody.Visibility = Visibility.Visible;
                BigToolbar.Visibility = Visibility.Visible;

                MainGrid.RowDefinitions[0].Height = new System.Windows.GridLength(30);
                return null;
            }), null);
        }

        /// <summary>
        /// Event that triggers when user hides window (when clicks close button if ShowInTray is true)
        /// </summary>
        /// <param name="sender">Close button</param>
        /// <param name="e">Parameters of event</param>
        private void HideWindow(object sender, RoutedEventArgs e)
        {
            Application.Current.Dispatcher.BeginInvoke(
            DispatcherPriority.Background,
            new DispatcherOperationCallback(delegate
            {
                // With a tray icon, the window only hides and the stored ShowInTaskbar becomes
                // false for the next start. Without one, closing goes through Exit and its
                // confirmation.
                if (userSettings.ShowInTray == true)
                {
                    userSettings.ShowInTaskbar = false;
                    userSettings.Save();
                    this.Hide();
                }
                else
                {
                    Exit(sender, e);
                }
                return null;
            }), null);           
        }


        /// <summary>
        /// Event that triggers when user wants to show window
        /// </summary>
        /// <param name="sender">Menu item or tray icon</param>
        /// <param name="e">Parameters of event</param>
        public void ShowWindow(object sender, RoutedEventArgs e)
        {
            // Only the stored setting changes here; Window_Loaded applies it to the window's own
            // ShowInTaskbar.
            userSettings.ShowInTaskbar = true;
            userSettings.Save();
            Show();
            Activate();
            WindowState = WindowState.Normal;
        }



        /// <summary>
        /// Event that triggers when user wants to change if in-game sounds is on or off
        /// </summary>
        /// <param name="sender">Menu item</param>
        /// <param name="e">Parameters of event</param>
        public void SwitchSound(object sender, RoutedEventArgs e)
        {
            // Saved at once, and PlaySound reads UseSounds on every call, so the change applies to
            // the next sound.
            userSettings.UseSounds = !userSettings.UseSounds;
            userSettings.Save();

            if (_thumbButtonManager != null)
            {
                soundThumbButton.Icon = userSettings.UseSounds ? Icons.speaker_volume : Icons.speaker_volume_control_mute;
                soundThumbButton.Tooltip = userSettings.UseSounds ? "Turn sounds off" : "Turn sounds on";
                // Refresh Buttons so changes will take effect
                _thumbButtonManager.RefreshThumbButtons();
            }
            InitButtons();
        }


        /// <summary>
        /// Event that triggers when user want to close application. Closing is cancelled and the window is minimized instead.
        /// </summary>
        /// <param name="sender">Menu item</param>
        /// <param name="e">Parameters of event</param>
        private void CloseWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancelling the close keeps the app running; the close request minimizes the window
            // instead.
            e.Cancel = true;
            MinimizeWindow(sender, null);
        }

        /// <summary>
        /// Event that triggers when user wants to pin window
        /// </summary>
        /// <param name="sender">Pin button</param>
        /// <param name="e">Parameters of event</param>
        public void PinWindow(object sender, RoutedEventArgs e)
        {
            // The Topmost property and the stored OnTop flag change together and are saved at
            // once.
            this.Topmost = !this.Topmost;
            userSettings.OnTop = this.Topmost;
            userSettings.Save();

            string picture = "";
            if (this.Topmost)
            {
                picture = "pin_pinned.png";
                PinBtn.ToolTip = "Unpin as always on top";
            }
            else
            {
                picture = "pin.png";
                PinBtn.ToolTip = "Pin as always on top";
            }

            Uri btnIconUri = new Uri("/WorkplaceAngel;component/Resources/Icons/" + picture, UriKind.Relative);
            PinBtnIcon.Source = new BitmapImage(btnIconUri);

        }

        private void FlashTaskbar()
        {

        }

        /// <summary>
        /// Функция преобразует секунды в формат ЧЧ:ММ:СС
        /// </summary>
        /// <param name="sec">Количество секунд</param>
        /// <param name="showSec">Return hh:mm:ss</param>
        /// <returns>Строка в формате ЧЧ:ММ:СС</returns>
        private string SecToTime(int sec, bool showSec = true)
        {
            int temp = Convert.ToInt32(sec);

            int h = (temp / 3600);
            int m = ((temp / 60) - h * 60);
            int s = (temp % 60);
            string str = "";

            // Without seconds, minutes are rounded up, and 59 minutes carries into the hour. For
            // 3599, h becomes 1 and the minutes are dropped below, giving "1 hour ".
            if (!showSec) { if (m + 1 >= 60) { h++; } }

            if (h > 0)
            {
                str += h.ToString();
                if (h > 1) str += " hours "; else str += " hour ";
            }

            if (m > 0)
            {
                // Rounding example: 3725 seconds gives h 1 and m 2, shown as "1 hour 3 min "
                // without seconds and "1 hour 2 min 05 sec " with them.
                bool f = false;
                if (!showSec && m + 1 >= 60) { f = true; }
                else
                    if (!showSec) m++;
                if (!f)
                {
                    str += m == 0 ? "00" : m.ToString();
                    if (m > 1)
                        str += " min ";
                    else
                        str += " min ";
                }
            }
            else
                if (sec > 0 && sec <= 60 && !showSec)
                {
                    // Under a minute without seconds still shows one minute, so 45 gives "1 min ".
                    // An exact 60 takes the branch above and becomes "2 min " after the round-up.
                    m = 1;
                    str += m == 0 ? "00" : m.ToString();
                    if (m > 1)
                        str += " min ";
                    else
                        str += " min ";
                }

            if (showSec)
            {
                if (h > 0 || m > 0)
                {
                    // Seconds are padded to two digits only after an hour or minute part; on their
                    // own they are not, so 7 gives "7 sec ".
                    str += s == 0 ? "00" : s > 9 ? s.ToString() : "0" + s.ToString();
                }
                else
                {
                    str += s.ToString();
                }

                if (s > 1)
                    str += " sec ";
                else
                    str += " sec ";
            }

            // Only a non-positive input without seconds leaves str empty here, giving "0 min".
            // Every other result ends with a space, and callers append text such as "left"
            // directly.
            if (str == "")
                if (showSec) str = "0 sec"; else str = "0 min";

            return str;
        }


        #region Animation

        /// <summary>
        /// Метод определения раскадровок
        /// </summary>
        private void InitAnimations()
        {
            HideContentSB = (Storyboard)this.Resources["HideContent"];
            ShowContentSB = (Storyboard)this.Resources["ShowContent"];

            // Index 1 of each storyboard must be the opacity DoubleAnimation and index 0 the
            // margin ThicknessAnimation; any other order makes these casts throw
            // InvalidCastException.
            hideAnimation1 = (DoubleAnimation)HideContentSB.Children[1];
            hideAnimation2 = (ThicknessAnimation)HideContentSB.Children[0];

            showAnimation1 = (DoubleAnimation)ShowContentSB.Children[1];
            showAnimation2 = (ThicknessAnimation)ShowContentSB.Children[0];


        }

        public void InitButtons()
        {
            string picture = "";

            // Called again after Stop and SwitchSound, so the pause and sound buttons follow
            // IsStoped and UseSounds after each toggle.
            if (IsStoped)
            {
                picture = "control.ico";
                PauseBtn.ToolTip = "Resume Workplace Angel";
                Small_PauseBtn.ToolTip = "Resume Workplace Angel";
            }
            else
            {
                picture = "control-pause.ico";
                PauseBtn.ToolTip = "Pause Workplace Angel";
                Small_PauseBtn.ToolTip = "Pause Workplace Angel";
            }

            Uri btnIconUri = new Uri("/WorkplaceAngel;component/Resources/Icons/" + picture, UriKind.Relative);
            PauseBtnIcon.Source = new BitmapImage(btnIconUri);
            Small_PauseBtnIcon.Source = new BitmapImage(btnIconUri);

            if (userSettings.UseSounds)
            {
                picture = "speaker-volume.ico";
                SoundBtn.ToolTip = WorkplaceAngel.Properties.Resources.TurnSoundsOff;
            }
            else
            {
                picture = "speaker-volume-control-mute.ico";
                SoundBtn.ToolTip = WorkplaceAngel.Properties.Resources.TurnSoundsOn;
            }
            btnIconUri = new Uri("/WorkplaceAngel;component/Resources/Icons/" + picture, UriKind.Relative);
            SoundBtnIcon.Source = new BitmapImage(btnIconUri);

            // HideBtn is enabled only if ShowInTray or ShowInTaskbar is set.
            if (userSettings.ShowInTray || userSettings.ShowInTaskbar) HideBtn.IsEnabled = true;
            else HideBtn.IsEnabled = false;
        }

        /// <summary>
        /// Заставляет блок контента с именем name плавно исчезнуть 
        /// </summary>
        /// <param name="name">Имя блока контента</param>
        private void HideContent(string name)
        {
            // Only a fully shown panel, with opacity exactly 1, fades out and stops taking clicks.
            // A name that is not a StackPanel in this window makes the as-cast yield null and
            // throw NullReferenceException.
            if ((this.FindName(name) as StackPanel).Opacity == 1)
            {
                (this.FindName(name) as StackPanel).BeginAnimation(StackPanel.OpacityProperty, hideAnimation1);
                (this.FindName(name) as StackPanel).BeginAnimation(StackPanel.MarginProperty, hideAnimation2);
                (this.FindName(name) as StackPanel).IsHitTestVisible = false;
            }
        }

        /// <summary>
        /// Заставляет блок контента с именем name плавно показаться. При этом он одновременно будет исчезать 
        /// другой, ранее отображаемый контенг
        /// </summary>
        /// <param name="name">Имя блока контента</param>
        private void ShowContent(string name)
        {
            // Nothing happens when the target is already fully shown, so repeated ChangeState
            // calls for the same state do not replay the animation.
            if ((this.FindName(name) as StackPanel).Opacity < 1)
            {
                // The previously shown panel has its animations removed and is pinned to the show
                // animation's end values, so HideContent below fades it out from its shown state.
                // HideContent's test for opacity 1 needs showAnimation1.To to be 1, and To must
                // not be null for the casts.
                if (lastAnimatedContent != "")
                {
                    (this.FindName(lastAnimatedContent) as StackPanel).BeginAnimation(StackPanel.OpacityProperty, null);
                    (this.FindName(lastAnimatedContent) as StackPanel).BeginAnimation(StackPanel.MarginProperty, null);
                    (this.FindName(lastAnimatedContent) as StackPanel).Opacity = (double)showAnimation1.To;
                    (this.FindName(lastAnimatedContent) as StackPanel).Margin = showAnimation2.To.Value;
                }

                lastAnimatedContent = name;
                // заставляем исчезать все блоки контента кроме того, что хотим показать
                HideContent("WorkLabels");
                // The target is in this list too, but HideContent skips it because its opacity is
                // below 1.
                HideContent("WorkLabels_No_Pause");
                HideContent("WorkLabels_No_Micropause");
                HideContent("WorkLabels_No_Pause_No_Micropause");
                HideContent("MicropauseLabels");
                HideContent("PauseLabels");
                HideContent("StoppedLabels");
                HideContent("WorkLabels");
                HideContent("IdleLabels");

                // Applies again the visibility of the countdown texts for the enabled break kinds
                // each time the panel changes.
                HideTimers();

                (this.FindName(name) as StackPanel).BeginAnimation(StackPanel.OpacityProperty, showAnimation1);
                (this.FindName(name) as StackPanel).BeginAnimation(StackPanel.MarginProperty, showAnimation2);
                (this.FindName(name) as StackPanel).IsHitTestVisible = true;
            }
        }

        private void HideTimers()
        {
            // Uses Collapsed rather than Hidden, so the countdown of a disabled kind takes no
            // layout space.
            if (!userSettings.UseMicropauses)
            {
                BeforeMicropause.Visibility = Visibility.Collapsed;
                BeforeMicropauseLabel.Visibility = Visibility.Collapsed;
            }
            else
            {
                BeforeMicropause.Visibility = Visibility.Visible;
                BeforeMicropauseLabel.Visibility = Visibility.Visible;
            }

            if (!userSettings.UsePauses)
            {
                BeforePause1.Visibility = Visibility.Collapsed;
                BeforePause1Label.Visibility = Visibility.Collapsed;
                BeforePause2.Visibility = Visibility.Collapsed;
                BeforePause2Label.Visibility = Visibility.Collapsed;
            }
            else
            {
                BeforePause1.Visibility = Visibility.Visible;
                BeforePause1Label.Visibility = Visibility.Visible;
                BeforePause2.Visibility = Visibility.Visible;
                BeforePause2Label.Visibility = Visibility.Visible;
            }
        }




        #endregion

        /// <summary>
        /// Created in Window_Loaded. It can still be null on early ticks, hence the checks in
        /// UpdateProgress and Stop.
        /// </summary>
        private ToolTipPopup tootip;

        private void SmallToolbar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A double-click on the compact toolbar restores the full window; the same gesture on
            // the full toolbar shrinks it.
            if (e.ClickCount == 2)
            {
                MakeBigger(sender, null);
            }
        }

        private void BigToolbar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount == 2)
            {
                MakeSmaller(sender, null);
            }
        }

        private void CheckUpdates(Object source, EventArgs e)
        {
            // Stopping first makes this a single check per start.
            UpdatesTimer.Stop();

            // Any exception, such as a failed download, ends the check without a message.
            try
            {
                WebClient client = new WebClient();
                // The running assembly version is sent as the version query parameter, and the
                // reply is decoded as ASCII.
                string ver = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                byte[] bytes = client.DownloadData(WorkplaceAngel.Properties.Settings.Default.UpdateAddress + "?version=" + ver);
                string result = System.Text.Encoding.ASCII.GetString(bytes);

                // Any reply other than exactly "No updates available" is handed to UpdatesDialog
                // as update XML and shown modally on the UI thread.
                if (!result.Equals("No updates available"))
                {
                    this.Dispatcher.Invoke(DispatcherPriority.Normal, new DummyDelegate(
                    delegate
                    {
                        UpdatesDialog ud = new UpdatesDialog();
                        ud.Owner = this;
                        ud.updateXml = result;
                        ud.ShowDialog();
                        ud.Activate();
                    }));
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
