using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds.StoredProcedures
{
    /// <summary>
    /// Reads version rows from the Updates table for a named module.
    /// </summary>
    internal class UpdatesSQLite
    {
        /// <summary>
        /// Returns a reader over the rows for moduleName whose DateOfUpdate equals the newest
        /// DateOfUpdate for that module. Several rows come back if they share that date.
        /// </summary>
        public static SQLiteDataReader SelectCurrentVersion(string moduleName,
                                                                        SQLiteConnection connection,
                                                                        SQLiteTransaction transaction)
        {
            // The subquery takes MAX over the rows of the same module.
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT UpdateId, ModuleName, Major, Minor, Release, Build, DateOfUpdate FROM Updates 
                    WHERE  ModuleName = @ModuleName AND DateOfUpdate =(SELECT MAX(DateOfUpdate) from Updates WHERE ModuleName = @ModuleName)",
                new SQLiteParameter("@ModuleName", moduleName));
        }
    }
}
