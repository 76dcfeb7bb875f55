/*
 * Provides setup-time helpers for a local SQL Server instance and its homebase database: finding
 * and starting services, locating the data folder, attaching, detaching, backing up and restoring,
 * running embedded scripts, creating logins and grants, plus Windows checks and a forced reboot.
 * Each public method that talks to the server opens its own connection from
 * ConnectionManager.ConnectionString and usually switches database with a USE batch or
 * ChangeDatabase before its real command. The shared state is _sqlServerRootDataPath, which
 * DatabaseFilesExists sets from the server's file list. DatabaseFilesDelete, DatabaseAttatch and
 * the backup fallback build file paths from that field, so the constructor, UpdateServerPath or
 * DatabaseFilesExists should run before them. Lookups such as DatabaseIsInstalled and
 * GetPhysicalDatabasePath turn failures into false or an empty string, while most other commands
 * let the exception reach the caller.
 */
using Calvenia.CommandManagement;
using CALVENIA.HomeBase.cs;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CALVENIA.DBSetup
{
    /// <summary>
    /// An instance captures machine and user names and, when the instance service is present, the
    /// data root folder at construction, so create it after the SQL Server instance is installed if
    /// the data root is needed.
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// Access rights and the privilege attribute used by DoExitWin when it opens the process
        /// token and enables the shutdown privilege.
        /// </summary>
        internal const int SE_PRIVILEGE_ENABLED = 0x00000002;
        internal const int TOKEN_QUERY = 0x00000008;
        internal const int TOKEN_ADJUST_PRIVILEGES = 0x00000020;
        internal const string SE_SHUTDOWN_NAME = "SeShutdownPrivilege";
        /// <summary>
        /// Flags for ExitWindowsEx, combined with bitwise OR; RebootComputer passes EWX_REBOOT |
        /// EWX_FORCE, which is 2 | 4 = 6.
        /// </summary>
        internal const int EWX_LOGOFF = 0x00000000;
        internal const int EWX_SHUTDOWN = 0x00000001;
        internal const int EWX_REBOOT = 0x00000002;
        internal const int EWX_FORCE = 0x00000004;
        internal const int EWX_POWEROFF = 0x00000008;
        internal const int EWX_FORCEIFHUNG = 0x00000010;

        /// <summary>
        /// Set once by the constructor from OSVersionChecker.
        /// </summary>
        private bool _isOSVista;
        string _machineName = string.Empty;
        string _userName = string.Empty;
        /// <summary>
        /// Folder that holds the DATA subfolder, such as "D:\SQL" for "D:\SQL\DATA\homebase.mdf";
        /// DatabaseFilesExists sets it on every path and clears it to empty when the database file
        /// cannot be found.
        /// </summary>
        string _sqlServerRootDataPath = string.Empty;
        /// <summary>
        /// Cache for GetSQLSetupFileVersion; -1 means the version has not been read yet or the
        /// setup file was missing at the last call.
        /// </summary>
        int sqlSetupFileVersion = -1;

        [DllImport("kernel32.dll", ExactSpelling = true)]
        internal static extern IntPtr GetCurrentProcess();

        /// <summary>
        /// Used by DoExitWin to get a handle to this process's access token so its privileges can
        /// be changed.
        /// </summary>
        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok);

        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool LookupPrivilegeValue(string host, string name, ref long pluid);

        /// <summary>
        /// Mirrors a TOKEN_PRIVILEGES block with exactly one entry; Pack = 1 keeps the 4-byte
        /// count, 8-byte LUID and 4-byte attributes back to back, 16 bytes with no padding.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]internal struct TokPriv1Luid
        {
            public int Count;
            public long Luid;
            public int Attr;
        }
        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool AdjustTokenPrivileges(IntPtr htok, bool disall, ref TokPriv1Luid newst, int len, IntPtr prev, IntPtr relen);

        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool ExitWindowsEx(int flg, int rea);

        /// <summary>
        /// Flag values for the dwFlags argument of RegGetValue; only the two members shown are
        /// defined.
        /// </summary>
        internal enum RegistryFlags : int
        {
            /// <summary>
            /// RRF_RT_REG_SZ: Restrict to REG_SZ data type. If the value type is not REG_SZ, fail with ERROR_UNSUPPORTED_TYPE.
            /// </summary>
            RegSz = 0x00000002,

            /// <summary>
            /// RRF_SUBKEY_WOW6464KEY: Specifies that the function should ignore the KEY_WOW64_32KEY and KEY_WOW64_64KEY bit flags in the samDesired parameter 
            /// when opening the subkey and instead use the setting as determined by the local platform. For example, when specifying RRF_SUBKEY_WOW6464KEY as part 
            /// of the dwFlags parameter on 32-bit Windows, the function will appropriately refuse to find a 64-bit key and instead open up the path as normal. 
            /// On 64-bit Windows, the operating system will open the 64-bit version. This flag is useful when querying for specific 64 bit data on both 32 bit and 
            /// 64 bit platforms.
            /// </summary>
            SubKeyWow6464Key = 0x00010000,
        }

        internal enum RegistryType : int
        {
            /// <summary>
            /// Specifies an unsupported registry type. The function fails if the actual type of a subkey value is REG_NONE.
            /// </summary>
            RegNone = (0x00000000),
        }

        /// <summary>
        /// Reads a registry value through the native API; the CharSet.Unicode setting binds it to
        /// the wide-character export.
        /// </summary>
        [DllImport("advapi32", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern Int32 RegGetValue(UIntPtr hkey, string lpSubKey, string lpValue, RegistryFlags dwFlags, out RegistryType pdwType, IntPtr pvData, ref uint pcbData);

        /// <summary>
        /// Creates an instance of the <i>Utils</i> class
        /// </summary>
        public Utils()
        {
            // Machine and user names are captured once here and are not refreshed later.
            _isOSVista = OSVersionChecker.IsWindowsVista();
            _machineName = Environment.MachineName;
            _userName = Environment.UserName;

            // Only when a service named MSSQL$CALVENIA exists is the server asked where homebase
            // lives; the boolean result is ignored, and the call's effect is to fill
            // _sqlServerRootDataPath.
            if (ServiceExists("MSSQL$CALVENIA"))
            {
                DatabaseFilesExists("homebase");
            }
        }

        /// <summary>
        /// Reads the version of the setup.exe file in the SQL folder
        /// </summary>
        /// <returns>The major version of the setup file if the file exists otherwise -1</returns>
        public int GetSQLSetupFileVersion()
        {
            // The file is read only while the cache still holds -1, so once a major version is
            // stored later calls return it without touching the disk; if the file is absent the
            // method returns -1 and tries again next time.
            if (File.Exists(Application.StartupPath + "\\SQL\\setup.exe") && sqlSetupFileVersion == -1)
            {
                FileVersionInfo fv = FileVersionInfo.GetVersionInfo(
                    Application.StartupPath + "\\SQL\\setup.exe");
                // Only the major part is kept, so a file version of 12.0.2000.8 is stored as 12.
                sqlSetupFileVersion = fv.FileMajorPart;
            }
            return sqlSetupFileVersion;
        }

        /// <summary>
        /// Locates the SQL Database root folder from the location of the homebase database
        /// </summary>
        /// <param name="name">Name of the SQL instance</param>
        public void UpdateServerPath(string name)
        {
            // GetSQLServerRootDataPath yields an empty string, and DatabaseFilesExists then
            // overwrites the field on every path, so the value the field keeps comes from the
            // server's file list.
            _sqlServerRootDataPath = GetSQLServerRootDataPath("CALVENIA");
            DatabaseFilesExists("homebase");
        }

        /// <summary>
        /// Packages the Password property from the connection string to a string and returns the value
        /// </summary>
        /// <returns></returns>
        internal string ConnectionStringPassword()
        {
            // Parses the shared connection string; when it has no Password keyword the builder
            // returns an empty string rather than null.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(ConnectionManager.ConnectionString);
            return builder.Password;
        }

        private string GetScript(string name)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            // The resource name is the assembly name, a dot and the given name, so "Create.sql" in
            // an assembly named CALVENIA.DBSetup is looked up as "CALVENIA.DBSetup.Create.sql"; a
            // missing resource makes GetManifestResourceStream return null and the StreamReader
            // constructor throw.
            StreamReader stream = new StreamReader(assembly.GetManifestResourceStream(assembly.GetName().Name + "." + name));
            return stream.ReadToEnd();
        }

        /// <summary>
        /// Wraps an identifier in brackets and doubles any closing bracket, so a]b becomes [a]]b];
        /// null becomes [].
        /// </summary>
        private static string QuoteName(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a '...' literal the caller writes, so
        /// O'Neil becomes O''Neil; no surrounding quotes are added here.
        /// </summary>
        private static string QuoteLiteral(string value)
        {
            return (value ?? string.Empty).Replace("'", "''");
        }

        /// <summary>
        /// Gets the current installed version of the SQL Server Database
        /// </summary>
        /// <param name="instanceName"></param>
        /// <returns></returns>
        public Version GetCurrentSQLServerVersion(string instanceName)
        {
            // The instance name is upper-cased into the key, so "calvenia" reads
            // SOFTWARE\Microsoft\Microsoft SQL Server\CALVENIA\MSSQLServer\CurrentVersion.
            string key = "SOFTWARE\\Microsoft\\Microsoft SQL Server\\" + instanceName.ToUpper() + "\\MSSQLServer\\CurrentVersion";
            Version version = null;

            RegistryKey localMachineRegistry = Registry.LocalMachine.OpenSubKey(key);

            // A missing key, meaning no such instance in this registry view, returns null rather
            // than an empty version.
            if (localMachineRegistry == null)
            {
                return null;
            }

            try
            {
                // A missing CurrentVersion value throws on ToString and a malformed one throws in
                // the Version constructor; both fall into the catch and return 0.0 instead of
                // null.
                version = new Version(localMachineRegistry.GetValue("CurrentVersion").ToString());
            }
            catch
            {
                version = new Version();
            }

            return version;
        }

        /// <summary>
        /// Returns an empty string for any instance name.
        /// </summary>
        string GetSQLServerRootDataPath(string instanceName)
        {
            return string.Empty;
        }

        /// <summary>
        /// Runs reg.exe to list the instance's Setup key and hands its text output to FindSqlPath;
        /// if reg.exe is not in the System32 folder the list stays empty and the result is an empty
        /// string.
        /// </summary>
        string CheckRegistryWithRegEdit()
        {
            string root = Environment.GetEnvironmentVariable("windir");
            root += "\\System32\\reg.exe";
            List<string> outputLines = new List<string>();
            if (File.Exists(root))
            {
                Process process = new Process();
                process.StartInfo.FileName = root;
                process.StartInfo.Arguments = "query \"HKLM\\Software\\Microsoft\\Microsoft sql server\\Calvenia\\Setup\"";
                process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.RedirectStandardOutput = true;
                process.Start();
                // Standard output is read line by line until the process closes it, so the call
                // blocks until reg.exe has written all its output.
                while (!process.StandardOutput.EndOfStream)
                {
                    outputLines.Add(process.StandardOutput.ReadLine());
                }
            }

            return FindSqlPath(outputLines);
        }

        /// <summary>
        /// Rebuilds the SQLPath value from reg.exe output lines; the value may contain spaces, so
        /// the line is split on whitespace and every token from the first one that starts with the
        /// system drive root is joined back with single spaces.
        /// </summary>
        string FindSqlPath(IEnumerable<string> stringItems)
        {
            string returnValue = string.Empty;
            foreach (string s in stringItems)
            {
                if (s.Trim().Contains("SQLPath"))
                {
                    // Split(null) splits on any whitespace character, so "SQLPath  REG_SZ
                    // C:\Program Files\X" gives tokens including "C:\Program" and "Files\X", and
                    // the loop below rebuilds "C:\Program Files\X " with a trailing space.
                    string[] splits = s.Split(null);
                    // The drive root comes from the System folder, for example "C:\"; a path on
                    // another drive is not recognised.
                    string drive = Directory.GetDirectoryRoot(Environment.GetFolderPath(Environment.SpecialFolder.System));
                    StringBuilder sb = new StringBuilder();
                    for (int n = 0; n <= splits.Length - 1; n++)
                    {
                        if (splits[n].StartsWith(drive, StringComparison.InvariantCultureIgnoreCase))
                        {
                            for (int m = n; m < splits.Length; m++)
                            {
                                sb.Append(splits[m] + " ");
                            }
                            returnValue = sb.ToString();
                        }
                    }
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Performs no work and reports true.
        /// </summary>
        bool DeleteJOSAMSQLRegisterKeys()
        {
            return true;
        }

        /// <summary>
        /// Checks to see that is a CALVENIA database was at one time installed on the local computer under the instance name given
        /// </summary>
        /// <param name="instanceName">Name of the SQL instance</param>
        /// <returns>True if installed</returns>
        public bool DatabaseMSDEIsInstalled(string instanceName)
        {
            // The answer comes from Directory.Exists on the path GetSQLServerRootDataPath returns;
            // Directory.Exists is false for an empty string.
            string dataPath = GetSQLServerRootDataPath(instanceName);

            // Refreshes _sqlServerRootDataPath as a side effect; its return value does not affect
            // the result.
            DatabaseFilesExists("homebase");

            if (dataPath != null)
            {
                return Directory.Exists(dataPath);
            }

            return false;
        }

        /// <summary>
        /// Gets the Version of MSDE that is installed
        /// </summary>
        /// <returns></returns>
        public string DataBaseMSDEVersion()
        {
            // Returns the server's full @@VERSION banner text, or an empty string when the query
            // yields no row.
            string version = string.Empty;

            using (SqlConnection conn = new SqlConnection(ConnectionManager.ConnectionString))
            {
                // Switching to master first keeps the query independent of the default database in
                // the connection string.
                SqlCommand comm = new SqlCommand(" Use Master ", conn);
                conn.Open();
                comm.ExecuteScalar();
                comm.CommandText = "SELECT @@VERSION";
                comm.ExecuteNonQuery();
                using (SqlDataReader read = comm.ExecuteReader(CommandBehavior.SingleResult))
                {
                    if (read.Read())
                    {
                        version = read.GetString(0);
                    }
                }
                conn.Close();
            }

            return version;
        }

        /// <summary>
        /// Reports whether the data change from DataBaseDoPatch_1_0_67_to_1_0_68 is already in
        /// place: true when no VehiclesCriteria row with VehicleType '0', Status '0' and "Truck" in
        /// its name remains, false when at least one does.
        /// </summary>
        public bool DataBaseCheckIsPatched_1_0_67_to_1_0_68()
        {
            int count = 0;

            using (SqlConnection conn = new SqlConnection(ConnectionManager.ConnectionString))
            {
                SqlCommand comm = new SqlCommand(" Use homebase", conn);
                conn.Open();
                comm.ExecuteScalar();
                // The WHERE clause must stay identical to the UPDATE in
                // DataBaseDoPatch_1_0_67_to_1_0_68, otherwise this check and the patch would
                // disagree about which rows still need changing.
                comm.CommandText = "SELECT COUNT(*) FROM VehiclesCriteria WHERE VehicleType = '0' AND  Name LIKE '%Truck%' AND Status = '0'";
                comm.ExecuteNonQuery();
                using (SqlDataReader read = comm.ExecuteReader(CommandBehavior.SingleResult))
                {
                    if (read.Read())
                    {
                        count = read.GetInt32(0);
                    }
                }
                conn.Close();
            }

            if (count > 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Moves every VehiclesCriteria row that the check above counts to VehicleType '1', after
        /// which the check returns true; it returns true when the update runs without throwing, and
        /// a SqlException reaches the caller.
        /// </summary>
        public bool DataBaseDoPatch_1_0_67_to_1_0_68()
        {
            bool returnsuccess = false;

            using (SqlConnection conn = new SqlConnection(ConnectionManager.ConnectionString))
            {
                SqlCommand comm = new SqlCommand(" Use homebase", conn);
                conn.Open();
                comm.ExecuteScalar();
                comm.CommandText = "UPDATE VehiclesCriteria SET VehiclesCriteria.VehicleType = '1' WHERE VehiclesCriteria.VehicleType = '0' AND  VehiclesCriteria.Name LIKE '%Truck%' AND VehiclesCriteria.Status = '0'";
                comm.ExecuteNonQuery();
                conn.Close();
                returnsuccess = true;
            }
            return returnsuccess;
        }

        /// <summary>
        /// The services of this machine; none where the platform has no service manager (Mono on
        /// Linux throws NotImplementedException), so no SQL Server instance is found there.
        /// </summary>
        private static ServiceController[] GetServices()
        {
            try
            {
                return ServiceController.GetServices();
            }
            catch (NotImplementedException)
            {
                return new ServiceController[0];
            }
        }

        /// <summary>
        /// Checks to se that a service with the given name exists
        /// </summary>
        /// <param name="s">Name of the service</param>
        /// <returns></returns>
        public bool ServiceExists(string s)
        {
            // Names are compared after upper-casing both sides, so "mssql$calvenia" matches
            // MSSQL$CALVENIA; an empty service list gives false.
            ServiceController[] services = GetServices();
            int num = services.Length;
            for (int n = 0; n <= num - 1; n++)
            {
                if (services[n].ServiceName.ToUpper() == s.ToUpper())
                {
                    return true;
                }
                // Lets the Windows Forms message loop run between services so the setup window
                // keeps repainting during a long scan.
                Application.DoEvents();
            }
            return false;
        }

        /// <summary>
        /// Checks to see if a service is running, if it is not it starts the service
        /// </summary>
        /// <param name="s">Name of the service</param>
        /// <returns>True</returns>
        public bool ServiceStarted(string s)
        {
            // Finds the service by case-insensitive name, starts it if it is not running and
            // blocks until it reports Running; true means the service was found, false means no
            // service has that name.
            ServiceController[] services = GetServices();
            int num = services.Length;
            for (int n = 0; n <= num - 1; n++)
            {
                if (services[n].ServiceName.ToUpper() == s.ToUpper())
                {
                    if (services[n].Status != ServiceControllerStatus.Running)
                    {
                        if (services[n].Status != ServiceControllerStatus.Running)
                        {
                            Application.DoEvents();
                            services[n].Start();
                        }
                        // WaitForStatus is called without a timeout, so the call waits as long as
                        // the service takes to reach Running.
                        services[n].WaitForStatus(ServiceControllerStatus.Running);
                        Application.DoEvents();
                    }
                    return true;
                }
                Application.DoEvents();
            }
            return false;
        }

        /// <summary>
        /// Checks the databases for CALVENIA homebase exists
        /// </summary>
        /// <param name="databaseName">The database name to find.</param>
        /// <param name="pathToCheck">The path to search in.</param>
        /// <returns>True if the database is found</returns>
        public bool DatabaseFilesExists(string databaseName, string pathToCheck = "")
        {
            // Asks the server for the database's physical file path and cuts it at "\DATA\<name>"
            // to get the instance data root; "D:\SQL\DATA\homebase.mdf" gives index 6 and a root
            // of "D:\SQL".
            string physicalPath = GetPhysicalDatabasePath(databaseName);
            if (!string.IsNullOrEmpty(physicalPath))
            {
                int index = physicalPath.IndexOf("\\DATA\\" + databaseName, StringComparison.OrdinalIgnoreCase);
                // An index of -1, 0 or 1 counts as not found, because the match must follow at
                // least a drive such as "D:".
                if(index > 1)
                {
                    _sqlServerRootDataPath = physicalPath.Substring(0, index);
                    return true;
                }
                _sqlServerRootDataPath = string.Empty;
                return false;
            }
            _sqlServerRootDataPath = string.Empty;
            return false;
        }

        /// <summary>
        /// Gets the physical path of the database file
        /// </summary>
        /// <param name="databaseName">Name of the SQL database</param>
        /// <returns></returns>
        string GetPhysicalDatabasePath(string databaseName)
        {
            // Returns the physical file name that sys.database_files lists under the given logical
            // name, or an empty string when the database cannot be opened or has no such file.
            using (SqlConnection conn = new SqlConnection(ConnectionManager.ConnectionString))
            {
                try
                {
                    string name = string.Empty;

                    conn.Open();
                    // ChangeDatabase throws a SqlException when the database does not exist or the
                    // login may not open it, which the catch below turns into an empty string.
                    conn.ChangeDatabase(databaseName);

                    SqlCommand command = new SqlCommand
                    {
                        Connection = conn,
                        CommandType = CommandType.Text,
                        CommandText = "SELECT physical_name as name FROM sys.database_files where name like @name"
                    };
                    command.Parameters.AddWithValue("@name", databaseName);

                    SqlDataReader reader = command.ExecuteReader();
                    // When several rows match, the last one read is returned.
                    while (reader.Read())
                    {
                        name = reader["name"].ToString();
                    }

                    conn.Close();

                    return name;
                }
                catch (ArgumentException) // Invalid Database
                {
                    return string.Empty;
                }
                catch (SqlException) // i.e. Access Denied
                {
                    return string.Empty;
                }
                catch (InvalidOperationException)
                {
                    return string.Empty;
                }
                finally
                {
                    conn.Close();
                }

            }
        }

        /// <summary>
        /// Deletes the given Databse file from the current SQL Server data folder
        /// </summary>
        /// <param name="s">Name of the SQL database</param>
        public void DatabaseFilesDelete(string s)
        {
            // File names are built from the stored root, the data folder and the upper-cased name,
            // for example D:\SQL\data\HOMEBASE.MDF and HOMEBASE_LOG.LDF; each file is deleted only
            // if it exists, so missing files are not an error.
            if (File.Exists(_sqlServerRootDataPath + "\\data\\" + s.ToUpper() + ".MDF"))
            {
                File.Delete(_sqlServerRootDataPath + "\\data\\" + s.ToUpper() + ".MDF");
            }
            if (File.Exists(_sqlServerRootDataPath + "\\data\\" + s.ToUpper() + "_LOG.LDF"))
            {
                File.Delete(_sqlServerRootDataPath + "\\data\\" + s.ToUpper() + "_LOG.LDF");
            }
        }

        /// <summary>
        /// Checks to see if the given database name is an attached database to the current running SQL Server
        /// </summary>
        /// <param name="s">Name of the database</param>
        /// <returns></returns>
        public bool DatabaseIsInstalled(string s)
        {
            // Lists the server's databases with sp_databases and compares the first column, the
            // database name, case-insensitively.
            try
            {
                using (SqlConnection conn = new SqlConnection(ConnectionManager.ConnectionString))
                {
                    conn.Open();

                    SqlCommand command = new SqlCommand("  exec sp_databases", conn);

                    SqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        Application.DoEvents();
                        if (reader[0].ToString().ToUpper() == s.ToUpper())
                        {
                            return true;
                        }
                    }
                    reader.Close();
                }
            }
            catch
            {

            }

            return false;
        }

        /// <summary>
        /// Attaches the given database to the current running SQL Server instance
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public bool DatabaseAttatch(string s)
        {
            // Attaches the data and log files found under _sqlServerRootDataPath; with root
            // "D:\SQL" and "homebase" it attaches HOMEBASE from D:\SQL\data\HOMEBASE.MDF and
            // D:\SQL\data\HOMEBASE_LOG.LDF. It returns true or throws.
            using (SqlConnection conn = new SqlConnection(ConnectionManager.ConnectionString))
            {
                // The connection switches to master first so that it is not using the database
                // being attached.
                SqlCommand command = new SqlCommand(" Use Master ", conn);
                conn.Open();
                command.ExecuteScalar();
                command.CommandText = " sp_attach_db  '" + QuoteLiteral(s.ToUpper()) + "','" + QuoteLiteral(_sqlServerRootDataPath + "\\data\\" + s.ToUpper() + ".MDF") + "' ,'" + QuoteLiteral(_sqlServerRootDataPath + "\\data\\" + s.ToUpper() + "_LOG.LDF") + "'";
                command.ExecuteScalar();
                conn.Close();
            }
            return true;
        }

        /// <summary>
        /// Detaches a database from the current running SQL Server instance
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public bool DatabaseDetach(string s)
        {
            // Detaches the database after switching to master; the second argument 'false' tells
            // sp_detach_db not to skip its statistics update. It returns true or throws.
            using (SqlConnection conn = new SqlConnection(ConnectionManager.ConnectionString))
            {
                SqlCommand command = new SqlCommand(" Use Master ", conn);
                conn.Open();

                command.ExecuteScalar();
                command.CommandText = " sp_detach_db '" + QuoteLiteral(s.ToUpper()) + "','false'";
                command.ExecuteScalar();
                conn.Close();
            }
            return true;
        }

        /// <summary>
        /// Backups the given database from the current running SQL Server instance to the path given
        /// </summary>
        /// <param name="database"></param>
        /// <param name="path"></param>
        public void DatabaseBackupTo(string database, string path)
        {
            // Backs the database up into path\homebase.mdf; when the server reports error number
            // 3201, it retries through the instance's own Backup folder and then moves that file
            // to the target.
            using (SqlConnection conn = new SqlConnection(ConnectionManager.ConnectionString))
            {
                try
                {
                    // The backup file is always named homebase.mdf whatever database is given, and
                    // DatabaseRestoreFrom reads that same name back.
                    SqlCommand backupCommand = new SqlCommand(String.Format("BACKUP DATABASE {0} TO DISK='{1}'", QuoteName(database), QuoteLiteral(path + @"\homebase.mdf")));
                    backupCommand.Connection = conn;
                    conn.Open();
                    backupCommand.ExecuteNonQuery();
                    backupCommand.Connection.Close();
                }
                catch (SqlException sqlx)
                {
                    if (sqlx.Number == 3201)
                    {
                        // The fallback needs the data root, so DatabaseFilesExists is called here
                        // to set _sqlServerRootDataPath before the Backup folder path is built
                        // from it.
                        if (DatabaseFilesExists(database) && !string.IsNullOrEmpty(_sqlServerRootDataPath))
                        {
                            string backupFolder = _sqlServerRootDataPath + @"\Backup";
                            if (Directory.Exists(backupFolder))
                            {
                                try
                                {
                                    // Date and time parts are joined without padding or separators
                                    // and have no extension; hour 9 and second 5 give "_95" at the
                                    // end of the name.
                                    string newFileName = "homebase_" + DateTime.Now.Year + DateTime.Now.Month + DateTime.Now.Day + "_" + DateTime.Now.Hour + DateTime.Now.Second;
                                    SqlCommand backupCommand = new SqlCommand(String.Format("BACKUP DATABASE {0} TO DISK='{1}'", QuoteName(database), QuoteLiteral(Path.Combine(backupFolder, newFileName))));
                                    backupCommand.Connection = conn;
                                    // The connection opened for the first attempt is still open
                                    // here, so the retry runs on it without calling Open again.
                                    backupCommand.ExecuteNonQuery();

                                    // An existing homebase.mdf at the target is never overwritten;
                                    // in that case the method throws and the new backup stays in
                                    // the Backup folder.
                                    if (!File.Exists(path + @"\homebase.mdf"))
                                    {
                                        File.Move(Path.Combine(backupFolder, newFileName), path + @"\homebase.mdf");
                                    }
                                    else
                                    {
                                        throw new Exception("The path: " + path + " already contains a file named homebase.\n Please make sure destination folder is empty and try again");
                                    }
                                }
                                catch
                                {
                                    throw;
                                }
                            }
                            else
                            {
                                throw new Exception(
                                    "Can't create backup. Please make sure that user group 'Everyone' or 'Network Service' has access to folder: " +
                                    path);
                            }
                        }
                    }
                }
                catch
                {
                    throw;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Restores the given database to the current running SQL Server instance
        /// </summary>
        /// <param name="database"></param>
        /// <param name="path"></param>
        public void DatabaseRestoreFrom(string database, string path)
        {
            // Restores homebase from path\homebase.mdf and relocates its files into the server's
            // data folder, which is found from master's data file, else from homebase's, else from
            // a fixed instance folder if that folder holds homebase.mdf or master.mdf.
            using (SqlConnection conn = new SqlConnection(ConnectionManager.ConnectionString))
            {
                string sqlText = string.Empty;

                string instanceDBPath = @"C:\Program Files\Microsoft SQL Server\MSSQL12.CALVENIA\MSSQL\DATA\";

                string localDatabase = "master";
                // GetPhysicalDatabasePath returns an empty string on any failure, which sends the
                // search on to the next candidate.
                string homeBaseDBPath = GetPhysicalDatabasePath(localDatabase);
                StringBuilder sqlString = new StringBuilder();

                try
                {    
                    if (string.IsNullOrEmpty(homeBaseDBPath))
                    {
                        localDatabase = "homebase";
                        homeBaseDBPath = GetPhysicalDatabasePath(localDatabase);

                        if (string.IsNullOrEmpty(homeBaseDBPath))
                        {
                            if (File.Exists(instanceDBPath + @"\homebase.mdf") || File.Exists(instanceDBPath + @"\master.mdf"))
                            {
                                homeBaseDBPath = instanceDBPath;
                            }
                            else
                            {
                                // This ArgumentException is not caught below and reaches the
                                // caller.
                                throw new ArgumentException("Could not find instance path. Is the CALVENIA database installed?\nPlease press 'Install' button.");
                            }
                        }
                    }
                    
                    // Cuts the file path just before the database name, so
                    // "D:\SQL\DATA\master.mdf" becomes "D:\SQL\DATA\"; the fixed folder does not
                    // contain the name and is kept whole, already ending in a backslash.
                    if(homeBaseDBPath.IndexOf(localDatabase) > 0)
                    {
                        homeBaseDBPath = homeBaseDBPath.Substring(0, homeBaseDBPath.IndexOf(localDatabase));
                    }
                    
                    sqlString.AppendLine("USE [master];");
                    sqlString.AppendLine("RESTORE DATABASE [homebase]");
                    sqlString.AppendLine("FROM DISK = '" + QuoteLiteral(path + @"\homebase.mdf") + "'");
                    // REPLACE lets the restore overwrite an existing homebase database, and the
                    // MOVE clauses place the logical files 'homebase' and 'homebase_log' in the
                    // folder found above.
                    sqlString.AppendLine("WITH REPLACE,");
                    sqlString.AppendLine("MOVE 'homebase' TO '" + QuoteLiteral(homeBaseDBPath) + "homebase.mdf',");
                    sqlString.AppendLine("MOVE 'homebase_log' TO '" + QuoteLiteral(homeBaseDBPath) + "homebase_log.ldf';");
                    

                    sqlText = sqlString.ToString();

                    SqlCommand restoreCommand = new SqlCommand(sqlText);
                    restoreCommand.Connection = conn;
                    conn.Open();
                    restoreCommand.ExecuteNonQuery();
                    restoreCommand.Connection.Close();
                }
                catch (SqlException sqlx)
                {
                    // On error number 3201 the backup file is given a ReadAndExecute allow rule
                    // for the Network Service account, and the same script is retried on the
                    // connection that is still open; any other SqlException is rethrown.
                    if (sqlx.Number == 3201)
                    {
                        SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.NetworkServiceSid, null);

                        FileInfo fi = new FileInfo(path + @"\homebase.mdf");
                        FileSecurity fs = fi.GetAccessControl();
                        FileSystemAccessRule fsar = new FileSystemAccessRule(sid, FileSystemRights.ReadAndExecute, AccessControlType.Allow);
                        fs.AddAccessRule(fsar);
                        fi.SetAccessControl(fs);

                        SqlCommand restoreCommand = new SqlCommand(sqlText);
                        restoreCommand.Connection = conn;
                        restoreCommand.ExecuteNonQuery();
                        restoreCommand.Connection.Close();
                    }
                    else
                    {
                        throw;
                    }
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Query the homebase - updates table and returns the version info for the module given
        /// </summary>
        /// <param name="s">Name of the module</param>
        /// <returns></returns>
        public Version DatabaseModuleVersion(string s)
        {
            // Returns the version recorded for the named module by
            // spman_UpdatesSelectCurrentVersion in homebase, or null when the procedure returns no
            // rows.
            Version returnValue = null;
            using (SqlConnection conn = new SqlConnection(ConnectionManager.ConnectionString))
            {
                conn.Open();
                new SqlCommand(" USE HOMEBASE " ,conn).ExecuteScalar();
                
                // The connection is already open, so ExecuteReader hands back a reader without
                // CloseConnection, and the using block closes the connection.
                SqlDataReader read = Utils.ExecuteReader(
                    conn, null, "spman_UpdatesSelectCurrentVersion",
                    new SqlParameter("@ModuleName", s));

                if (read.HasRows)
                {
                    while (read.Read())
                    {
                        // Columns map in order to major, minor, build and revision; with several
                        // rows the last one wins, and a negative value makes the Version
                        // constructor throw.
                        returnValue = new Version(
                            Convert.ToInt32(read["Major"]),
                            Convert.ToInt32(read["Minor"]),
                            Convert.ToInt32(read["Build"]),
                            Convert.ToInt32(read["Release"]));
                    }

                    read.Close();
                }
            }
            return returnValue;
        }

        /// <summary>
        /// Runs a stored procedure and returns its open reader; a closed connection is opened here
        /// and tied to the reader with CloseConnection, while an open one stays the caller's to
        /// close.
        /// </summary>
        static SqlDataReader ExecuteReader(SqlConnection connection, SqlTransaction transaction, string commandText, params SqlParameter[] parameters)
        {
            ConnectionState state = connection.State;
            
            using (SqlCommand command = new SqlCommand())
            {
                command.Connection = connection;
                command.CommandText = commandText;
                command.CommandType = CommandType.StoredProcedure;
                command.Transaction = transaction;
                

                foreach (SqlParameter parameter in parameters)
                {
                    command.Parameters.Add(parameter);
                }
                
                if(state == ConnectionState.Closed)
                {
                    connection.Open();
                    return command.ExecuteReader(CommandBehavior.CloseConnection);
                }
                else
                {
                    return command.ExecuteReader();
                }
            }
        }

        /// <summary>
        /// Runs the SQL Script given from the current running assembly
        /// </summary>
        /// <param name="s">Name of the SQL Script</param>
        public void DatabaseRunSqlScript(string s)
        {
            // Runs an embedded script batch by batch on one connection, so a USE in an earlier
            // batch still applies to the later ones.
            using (SqlConnection conn = new SqlConnection())
            {
                conn.ConnectionString = ConnectionManager.ConnectionString;

                // GO separates batches for client tools and is not T-SQL, so the text is split at
                // every line start matching GO; "A\r\nGO\r\nB" becomes "A\r\n" and "\r\nB".
                Regex reg = new Regex("^GO", RegexOptions.IgnoreCase | RegexOptions.Multiline);
                string scriptText = GetScript(s);
                string[] lines = reg.Split(scriptText);

                SqlCommand command = conn.CreateCommand();
                command.Connection = conn;
                conn.Open();
                foreach (string line in lines)
                {
                    // Empty pieces, such as the one left by a GO at the very start, are skipped; a
                    // failing batch throws and stops the rest, while earlier batches stay applied.
                    if (line.Length > 0)
                    {
                        command.CommandText = line;
                        command.CommandType = CommandType.Text;
                        command.ExecuteNonQuery();
                        Application.DoEvents();
                    }
                }
                conn.Close();
            }
        }

        /// <summary>
        /// Forcible reboots the computer
        /// </summary>
        public void RebootComputer()
        {
            // Forces open applications to close and restarts Windows, with no prompt.
            DoExitWin(EWX_REBOOT | EWX_FORCE);
        }

        /// <summary>
        /// Enables the shutdown privilege on this process's token before calling ExitWindowsEx,
        /// which needs that privilege; the steps run in order: open the token, look up the
        /// privilege LUID, enable it, then exit.
        /// </summary>
        private void DoExitWin(int flg)
        {
            IntPtr hdl = GetCurrentProcess();
            TokPriv1Luid tkpr;

            IntPtr tok = new IntPtr(0);
            OpenProcessToken(hdl, TOKEN_ADJUST_PRIVILEGES | TOKEN_QUERY, ref tok);

            tkpr.Count = 1;
            tkpr.Luid = 0;
            tkpr.Attr = SE_PRIVILEGE_ENABLED;
            // Fills the LUID field in place, so the struct passed to AdjustTokenPrivileges carries
            // one privilege entry marked as enabled.
            LookupPrivilegeValue(null, SE_SHUTDOWN_NAME, ref tkpr.Luid);

            AdjustTokenPrivileges(tok, false, ref tkpr, 0, IntPtr.Zero, IntPtr.Zero);
            ExitWindowsEx(flg, 0);
        }

        /// <summary>
        /// Grants the current windows user access to the given database
        /// </summary>
        /// <param name="s">Name of the database</param>
        /// <returns></returns>
        public bool DatabaseGrantAccessToCurrentUser(string s)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionManager.ConnectionString))
            {
                conn.Open();
                SqlCommand command = new SqlCommand(" USE " + QuoteName(s.ToUpper()) + " " , conn);
                command.ExecuteScalar();
                WindowsPrincipal pricipal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                string machineUser = pricipal.Identity.Name;
                command.CommandText = "exec sp_grantdbaccess '" + QuoteLiteral(machineUser) + "'";
                command.ExecuteScalar();
                conn.Close();
            }
            return true;
        }

        /// <summary>
        /// Grant the given database all access to the given user
        /// </summary>
        /// <param name="database"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        public bool DatabaseGrantAllAccessToUser(string database, string user)
        {
            // Grants the user ALL on every user table of the database and EXECUTE on every routine
            // not shipped by the server; it returns true or throws.
            using (SqlConnection conn = new SqlConnection(ConnectionManager.ConnectionString))
            {
                conn.Open();
                SqlCommand command = new SqlCommand(" USE " + QuoteName(database.ToUpper()) + " ", conn);
                command.ExecuteScalar();
                
                command.CommandText = @"select name from sysobjects where type = 'U'";
                SqlDataReader reader = command.ExecuteReader();
                StringBuilder sb = new StringBuilder();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {   
                        // All table grants are collected into one batch, which is sent only when
                        // at least one table exists.
                        sb.Append(@"GRANT ALL ON " + QuoteName(reader.GetString(0)) + " TO " + QuoteName(user) + "\n\r");
                    }
                }
                reader.Close();
                command.CommandText = sb.ToString();
                if (sb.Length > 0)
                {
                    command.ExecuteScalar();
                }
                
                // The server builds the GRANT EXEC statements itself; the user name is bracketed
                // and then quote-escaped because it sits inside a string literal, so a'b becomes
                // [a''b] in the query text and [a'b] in each generated statement.
                command.CommandText = "SELECT 'grant exec on ' + QUOTENAME(ROUTINE_SCHEMA) + '.' +\r\n\t\t\t\tQUOTENAME(ROUTINE_NAME) + ' TO " + QuoteLiteral(QuoteName(user)) + "' FROM INFORMATION_SCHEMA.ROUTINES\r\n"
+ "\t\t\t\tWHERE OBJECTPROPERTY(OBJECT_ID(ROUTINE_NAME),'IsMSShipped') = 0";
                reader = command.ExecuteReader();
                sb = new StringBuilder();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        sb.Append(reader.GetString(0) + "\n\r");
                    }
                }
                reader.Close();
                command.CommandText = sb.ToString();
                // An empty batch, when there are no routines, is not sent to the server.
                if (sb.Length > 0)
                {
                    command.ExecuteScalar();
                }
                conn.Close();
            }
            return true;
        }

        /// <summary>
        /// Recreates a SQL login with the given password, maps it to a user in the database and
        /// grants EXECUTE database-wide; false means one step failed, and the steps before it are
        /// not undone.
        /// </summary>
        public bool DatabaseAddUser(string database, string user, string password)
        {
            using (SqlConnection conn = new SqlConnection(ConnectionManager.ConnectionString))
            {
                conn.Open();
                
                SqlCommand command = new SqlCommand(" USE MASTER ", conn);
                command.ExecuteScalar();
                try
                {
                    // Dropping first makes the later CREATE LOGIN start from a fresh login; an
                    // error here, such as no existing login, is ignored.
                    command.CommandText = @"DROP LOGIN " + QuoteName(user);
                    command.ExecuteScalar();
                }
                catch { }

                try
                {
                    command.CommandText = @"CREATE LOGIN " + QuoteName(user) + " WITH PASSWORD = '" + QuoteLiteral(password) + "'";
                    command.ExecuteScalar();

                    command.CommandText = " USE " + QuoteName(database) + ";";
                    command.ExecuteScalar();

                    command.CommandText = @"CREATE USER " + QuoteName(user) + " FOR LOGIN " + QuoteName(user);
                    command.ExecuteScalar();

                    command.CommandText = @"GRANT EXECUTE TO " + QuoteName(user);
                    command.ExecuteScalar();

                    conn.Close();
                    return true;
                }
                catch { return false; }
                
            }
            
        }

        /// <summary>
        /// Checks to see if the current user is a local machine administrator
        /// </summary>
        /// <returns></returns>
        public bool IsAnAdministrator()
        {
            // Checks whether the current Windows token is in the built-in Administrators role.
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);

        }

        /// <summary>
        /// Checks if in the registery of the Local Machines is a 4.0 Framework folder
        /// </summary>
        /// <returns></returns>
        public Boolean FoundFramework4()
        {
            // An empty machine name opens the local machine's hive; a missing key or Install value
            // gives false.
            var registryKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, "").OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full");
            if (registryKey != null && registryKey.GetValue("Install") != null)
            {
                // The cast assumes a DWORD value and throws InvalidCastException for any other
                // type; a value of 1 returns true.
                if ((Int32)registryKey.GetValue("Install") > 0)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
    }
}
