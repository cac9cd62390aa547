using System;

namespace WorkplaceAngel.Helpers
{
    public static class OSCoreHelpers
    {
        /// <summary>
        /// True on Windows 7 (Windows NT 6.1) or later, whose taskbar shows progress.
        /// </summary>
        public static bool RunningOnWin7
        {
            get
            {
                OperatingSystem os = Environment.OSVersion;
                return os.Platform == PlatformID.Win32NT && os.Version >= new Version(6, 1);
            }
        }
    }
}
