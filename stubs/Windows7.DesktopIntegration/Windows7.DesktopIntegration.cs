// Stand-in for the Windows7.DesktopIntegration library, which is not served by any package
// registry. It holds only the members that WorkplaceAngel calls; the taskbar progress is handed
// on to WPF's own Window.TaskbarItemInfo, which does the same work on Windows 7 and later.
using System.Windows;
using System.Windows.Shell;

namespace Windows7.DesktopIntegration
{
    /// <summary>
    /// A button of the taskbar thumbnail toolbar.
    /// </summary>
    public class ThumbButton
    {
        public System.Drawing.Icon Icon { get; set; }

        public string Tooltip { get; set; }
    }

    /// <summary>
    /// Owns the thumbnail toolbar buttons of a window. WorkplaceAngel creates no buttons
    /// (Base.InitializeThumbButtons is empty), so there is nothing to push to the taskbar.
    /// </summary>
    public class ThumbButtonManager
    {
        public void RefreshThumbButtons()
        {
        }
    }

    public static class Windows7Taskbar
    {
        public enum ThumbnailProgressState
        {
            NoProgress,
            Normal,
            Paused,
            Error
        }
    }
}

namespace Windows7.DesktopIntegration.WindowsForms
{
    public static class WindowExtensions
    {
        /// <summary>
        /// Shows percent (0 to 100) as the progress of the window's taskbar button.
        /// </summary>
        public static void SetTaskbarProgress(this Window window, int percent)
        {
            TaskbarItem(window).ProgressValue = percent / 100.0;
        }

        public static void SetTaskbarProgressState(this Window window, Windows7Taskbar.ThumbnailProgressState state)
        {
            TaskbarItemProgressState progressState = TaskbarItemProgressState.None;
            switch (state)
            {
                case Windows7Taskbar.ThumbnailProgressState.Normal:
                    progressState = TaskbarItemProgressState.Normal;
                    break;
                case Windows7Taskbar.ThumbnailProgressState.Paused:
                    progressState = TaskbarItemProgressState.Paused;
                    break;
                case Windows7Taskbar.ThumbnailProgressState.Error:
                    progressState = TaskbarItemProgressState.Error;
                    break;
            }
            TaskbarItem(window).ProgressState = progressState;
        }

        private static TaskbarItemInfo TaskbarItem(Window window)
        {
            if (window.TaskbarItemInfo == null) window.TaskbarItemInfo = new TaskbarItemInfo();
            return window.TaskbarItemInfo;
        }
    }
}
