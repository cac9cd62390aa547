using System;
using System.ComponentModel;
using System.Windows;
using WorkplaceAngel.Popups;

namespace WorkplaceAngel.Windows
{
    /// <summary>
    /// The break notice of aggressive mode, full screen and on top. Base creates it once and shows
    /// it again for every break, so closing it only hides it.
    /// </summary>
    public partial class FullScreenDialog : Window
    {
        private Base baseWindow;
        private int breakLength;

        public FullScreenDialog(Base _baseWindow)
        {
            baseWindow = _baseWindow;
            InitializeComponent();
        }

        /// <summary>
        /// The length of the break, in seconds.
        /// </summary>
        public int duration
        {
            get { return breakLength; }
            set
            {
                breakLength = value;
                DurationText.Text = "Break length: " + TimeSpan.FromSeconds(value).ToString(@"h\:mm\:ss");
            }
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

        public void HideDialog()
        {
            Hide();
        }

        private void LinkClick(object sender, RoutedEventArgs e)
        {
            HideDialog();
            baseWindow.Exercises(sender, e);
        }

        private void PostponeClick(object sender, RoutedEventArgs e)
        {
            // Base hides this dialog itself when it postpones or skips.
            baseWindow.Postpone(SmallPopup.POSTPONE_TIME);
        }

        private void SkipClick(object sender, RoutedEventArgs e)
        {
            baseWindow.SkipPause();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            HideDialog();
        }
    }
}
