using System;

namespace App
{
    internal static class OsVersion
    {
        /// <summary>
        /// Windows XP is NT 5.1 and 5.2; any other system, non-Windows included, is not.
        /// </summary>
        internal static bool IsWindowsXP()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version.Major == 5 && os.Version.Minor >= 1;
        }

        /// <summary>
        /// Vista is NT 6.0, so every NT version from 6 on counts.
        /// </summary>
        internal static bool IsWindowsVistaOrLater()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version.Major >= 6;
        }
    }
}
