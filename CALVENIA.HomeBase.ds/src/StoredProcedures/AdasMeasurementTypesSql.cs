/*
 * Does the same lookup as the SQLite class, but against SQL Server through a stored procedure. The
 * constants repeat the SQLite column positions, so readers from either backend are indexed alike.
 */
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds.StoredProcedures
{
    public sealed class AdasMeasurementTypesSql
    {
        public const int AdasMeasurementTypeId = 0;
        public const int AdasTypeId = 1;
        public const int Description = 2;

        private AdasMeasurementTypesSql() { }

        public static SqlDataReader Select(
            int adasMeasurementTypeId, SqlConnection connection, SqlTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(
                connection, transaction, "spgen_AdasMeasurementTypesSelect",
                 new SqlParameter("@adasMeasurementTypeId", adasMeasurementTypeId));
        }
    }
}
