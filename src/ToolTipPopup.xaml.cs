/*
 * Balloon content for a TaskbarIcon that keeps itself open once closing begins so it can fade out:
 * OnBalloonClosing cancels the close and sets isClosing, after which grid_MouseEnter stops
 * resetting the close timer, and OnFadeOutCompleted finally closes the hosting Popup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using H.NotifyIcon;

namespace WorkplaceAngel
{    
    public partial class ToolTipPopup : UserControl
    {
        /// <summary>
        /// Only ever set to true, never back, so one instance goes through closing once.
        /// </summary>
        bool isClosing = false;
        Base baseDialog;

        public static readonly DependencyProperty BalloonTextProperty =
            DependencyProperty.Register("BalloonText", typeof(string), typeof(ToolTipPopup),
                                        new FrameworkPropertyMetadata(""));

        public string BalloonText
        {
            get { return (string)GetValue(BalloonTextProperty); }
            set { SetValue(BalloonTextProperty, value); }
        }

        public ToolTipPopup(Base _baseDialog)
        {
            baseDialog = _baseDialog;

            InitializeComponent();
            TaskbarIcon.AddBalloonClosingHandler(this, OnBalloonClosing);
        }

        private void OnBalloonClosing(object sender, RoutedEventArgs e)
        {
            e.Handled = true; //suppresses the popup from being closed immediately
            isClosing = true;
        }
        
        /// <summary>
        /// CloseBalloon goes through the closing handler registered in the constructor, so the
        /// popup is not closed at once.
        /// </summary>
        private void imgClose_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var taskbarIcon = TaskbarIcon.GetParentTaskbarIcon(this);
            taskbarIcon.CloseBalloon();
        }

        private void grid_MouseEnter(object sender, MouseEventArgs e)
        {
            if (isClosing) return;

            //if the balloon should stay open, reset the close timer
            var taskbarIcon = TaskbarIcon.GetParentTaskbarIcon(this);
            taskbarIcon.ResetBalloonCloseTimer();
        }

        private void OnFadeOutCompleted(object sender, EventArgs e)
        {
            // Assumes the direct parent is a Popup; any other parent makes the cast throw.
            var pp = (System.Windows.Controls.Primitives.Popup)Parent;
            pp.IsOpen = false;
        }
    }
}
