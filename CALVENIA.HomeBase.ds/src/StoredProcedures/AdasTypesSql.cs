/*
 * Does the AdasTypes lookup on SQL Server, calling a stored procedure on the caller's connection
 * and transaction; the constants mirror the SQLite column positions.
 */
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds.StoredProcedures
{
    public sealed class AdasTypesSql
    {
        public const int AdasTypeId = 0;
        public const int Description = 1; 
        
        private AdasTypesSql() { }

        public static SqlDataReader Select(
            int adasTypeId, SqlConnection connection, SqlTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(
                connection, transaction, "spgen_AdasTypesSelect",
                 new SqlParameter("@adasTypeId", adasTypeId));
        }
    }
}
