using System.Windows;
using System.Windows.Controls;
using H.NotifyIcon;

namespace WorkplaceAngel.Popups
{
    /// <summary>
    /// The tray balloon of a break, of the end of the working day and of the time limit.
    /// </summary>
    public partial class SmallPopup : UserControl
    {
        /// <summary>
        /// Postpone puts the break off by five minutes.
        /// </summary>
        public const int POSTPONE_TIME = 300;

        private Base baseWindow;

        public SmallPopup(Base _baseWindow)
        {
            baseWindow = _baseWindow;
            InitializeComponent();

            // Postpone and Skip act on a break; the end of the working day and the time limit
            // come while Base works.
            int state = baseWindow.CurrentState;
            bool isBreak = state == Base.ST_MICROPAUSE || state == Base.ST_REPEAT_MICROPAUSE ||
                state == Base.ST_PAUSE || state == Base.ST_REPEAT_PAUSE;
            BreakButtons.Visibility = isBreak ? Visibility.Visible : Visibility.Collapsed;
        }

        public string BalloonText
        {
            get { return TitleText.Text; }
            set { TitleText.Text = value; }
        }

        /// <summary>
        /// The text of the link to the exercises; the link is hidden while it is empty.
        /// </summary>
        public string BalloonLinkText
        {
            get { return LinkText.Text; }
            set
            {
                LinkText.Text = value;
                LinkBlock.Visibility = string.IsNullOrEmpty(value) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public string AdditionalText
        {
            get { return AdditionalTextBlock.Text; }
            set { AdditionalTextBlock.Text = value; }
        }

        private void LinkClick(object sender, RoutedEventArgs e)
        {
            baseWindow.Exercises(sender, e);
            CloseClick(sender, e);
        }

        private void PostponeClick(object sender, RoutedEventArgs e)
        {
            // Base closes the balloon itself when it postpones or skips.
            baseWindow.Postpone(POSTPONE_TIME);
        }

        private void SkipClick(object sender, RoutedEventArgs e)
        {
            baseWindow.SkipPause();
        }

        private void CloseClick(object sender, RoutedEventArgs e)
        {
            TaskbarIcon.GetParentTaskbarIcon(this).CloseBalloon();
        }
    }
}
