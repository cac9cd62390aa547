// Stand-in for the UserInactivityMonitoring library, which is not served by any package
// registry. It holds only the members that WorkplaceAngel calls, and it does the real work by
// polling the time of the last keyboard or mouse input that Windows keeps (user32 GetLastInputInfo).
using System;
using System.Runtime.InteropServices;
using System.Timers;

namespace UserInactivityMonitoring
{
    public enum MonitorType
    {
        AutoDetect
    }

    public interface IInactivityMonitor
    {
        bool Enabled { get; set; }

        bool MonitorKeyboardEvents { get; set; }

        bool MonitorMouseEvents { get; set; }

        /// <summary>
        /// Milliseconds without input after which Elapsed is raised.
        /// </summary>
        double Interval { get; set; }

        /// <summary>
        /// Raised once input has stopped for Interval.
        /// </summary>
        event ElapsedEventHandler Elapsed;

        /// <summary>
        /// Raised when input comes back after Elapsed.
        /// </summary>
        event EventHandler Reactivated;
    }

    public static class MonitorCreator
    {
        public static IInactivityMonitor CreateInstance(MonitorType type)
        {
            return new LastInputMonitor();
        }
    }

    /// <summary>
    /// Windows keeps one last-input time for the keyboard and the mouse together, so both kinds
    /// of input always count as activity here.
    /// </summary>
    internal class LastInputMonitor : IInactivityMonitor
    {
        [StructLayout(LayoutKind.Sequential)]
        private struct LASTINPUTINFO
        {
            public uint cbSize;
            public uint dwTime;
        }

        [DllImport("user32.dll")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO info);

        private readonly Timer pollTimer = new Timer(100);
        private bool idle;

        public event ElapsedEventHandler Elapsed;
        public event EventHandler Reactivated;

        public bool MonitorKeyboardEvents { get; set; }

        public bool MonitorMouseEvents { get; set; }

        public double Interval { get; set; } = 1000;

        public LastInputMonitor()
        {
            pollTimer.Elapsed += Poll;
        }

        public bool Enabled
        {
            get { return pollTimer.Enabled; }
            set { idle = false; pollTimer.Enabled = value; }
        }

        private void Poll(object sender, ElapsedEventArgs e)
        {
            LASTINPUTINFO info = new LASTINPUTINFO();
            info.cbSize = (uint)Marshal.SizeOf(info);
            if (!GetLastInputInfo(ref info)) return;
            uint idleMilliseconds = unchecked((uint)Environment.TickCount - info.dwTime);

            if (!idle && idleMilliseconds >= Interval)
            {
                idle = true;
                Elapsed?.Invoke(this, e);
            }
            else if (idle && idleMilliseconds < Interval)
            {
                idle = false;
                Reactivated?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
