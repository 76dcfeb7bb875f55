/*
 * Decides at startup whether the data layer uses MS SQL Server or SQLite, based on a UseMSSQL
 * registry value under HKLM.
 */
using System;
using Microsoft.Win32;

namespace CALVENIA.HomeBase.ds
{
    public static class DatabaseSettings
    {

        public static bool MSSQL { get; private set; }

        /// <summary>
        /// MSSQL is false until this runs, then defaults to true. The native Calvenia key is tried
        /// before the WOW6432Node key, and the first one holding UseMSSQL wins. Only the value "1"
        /// selects MS SQL, and with neither value present MSSQL stays true.
        /// </summary>
        public static void Initialize()
        {
            //force mssql
            MSSQL = true;

            // 64 bit windows / 64-bit homebase4
            RegistryKey key = Registry.LocalMachine.OpenSubKey("Software\\Calvenia", false);
            if (key != null && key.GetValue("UseMSSQL") != null)
            {
                MSSQL = key.GetValue("UseMSSQL").ToString() == "1";
                return;
            }

            // 64 bit windows / 32-bit homebase4
            key = Registry.LocalMachine.OpenSubKey("Software\\WOW6432Node\\Calvenia", false);
            if (key != null && key.GetValue("UseMSSQL") != null)
            {
                MSSQL = key.GetValue("UseMSSQL").ToString() == "1";
                Console.WriteLine("Using " + (MSSQL ? "MS SQL Server" : "SQLite DB"));
                return;
            }
        }

    }

}
