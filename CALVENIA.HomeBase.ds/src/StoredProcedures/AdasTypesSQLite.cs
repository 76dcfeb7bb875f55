/*
 * Reads one AdasTypes row from SQLite by id with inline SQL and returns the open reader; the
 * constants give the positions of the two selected columns.
 */
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds.StoredProcedures
{
    public sealed class AdasTypesSQLite
    {
        public const int AdasTypeId = 0;
        public const int Description = 1; 
        
        private AdasTypesSQLite() { }

        public static SQLiteDataReader Select(
            int adasTypeId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(
                connection, transaction,
                @"SELECT
                	[AdasTypeId], [Description]
                FROM
                	[AdasTypes]
                WHERE
                	[AdasTypeId]= @AdasTypeId",
                 new SQLiteParameter("@adasTypeId", adasTypeId));
        }
    }
}
