using System.IO;

namespace CreateSQLiteDB.Properties
{
    /// <summary>
    /// The resources of CreateSQLiteDB: Homebase_db is the SQLite schema script (Homebase_db.sql).
    /// </summary>
    internal static class Resources
    {
        internal static string Homebase_db
        {
            get
            {
                using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("CreateSQLiteDB.Properties.Homebase_db.sql"))
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
