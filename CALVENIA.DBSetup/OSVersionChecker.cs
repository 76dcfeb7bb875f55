using System;

namespace CALVENIA.DBSetup
{
    /// <summary>
    /// Windows version checks for the SQL Server installer.
    /// </summary>
    public static class OSVersionChecker
    {
        /// <summary>Windows Vista (NT 6.0) or later.</summary>
        public static bool IsWindowsVista()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version.Major >= 6;
        }

        /// <summary>SQL Server 2014 needs Windows 7 with Service Pack 1 (NT 6.1 build 7601) or later.</summary>
        public static bool IsSQL2014Compatible()
        {
            OperatingSystem os = Environment.OSVersion;
            return os.Platform == PlatformID.Win32NT && os.Version >= new Version(6, 1, 7601);
        }
    }
}
