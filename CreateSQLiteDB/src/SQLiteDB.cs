/*
 * Creates a SQLite database file at a fixed path, but only if it does not exist yet, then runs a
 * schema script stored as a project resource against it. The file's path is also available to
 * callers.
 */
using System;
using System.Data.SQLite;
using System.IO;

namespace CreateSQLiteDB
{
    public static class SQLiteDB
    {
        private static readonly string _fileDirectory = @"C:\CalveniaSQLlite";
        private static readonly string _fileName = "Homebase.db";
        private static readonly string _fileLocation = $"{_fileDirectory}\\{_fileName}";

        public static bool Create()
        {
            // Returns false and changes nothing when the file already exists, so the script runs
            // only when the file is first created.
            if (File.Exists(_fileLocation)) { return false; }

            using (var cn = new SQLiteConnection())
            {
                if (!Directory.Exists(_fileDirectory))
                {
                    Directory.CreateDirectory(_fileDirectory);
                }

                // CreateFile makes an empty database file, which the connection opened below then
                // fills.
                SQLiteConnection.CreateFile(_fileLocation);

                cn.ConnectionString = $"Data Source={_fileLocation};Version=3";

                cn.Open();

                using (SQLiteCommand cmd = new SQLiteCommand())
                {
                    cmd.Connection = cn;

                    // The schema script is a resource string and runs in a single ExecuteNonQuery
                    // call.
                    cmd.CommandText = Properties.Resources.Homebase_db;

                    try
                    {
                        cmd.ExecuteNonQuery();
                        return true;
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }
        /// <summary>
        /// Returns the full path whether or not Create has run.
        /// </summary>
        public static string GetSqlFileLocation() { return _fileLocation; }
    }
}
