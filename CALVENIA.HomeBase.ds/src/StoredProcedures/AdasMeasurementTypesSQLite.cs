/*
 * Reads one row of the AdasMeasurementTypes table from SQLite by its id with inline SQL and hands
 * back an open reader. The public constants give each selected column's position in that reader,
 * in SELECT order.
 */
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds.StoredProcedures
{
    public sealed class AdasMeasurementTypesSQLite
    {
        public const int AdasMeasurementTypeId = 0;
        public const int AdasTypeId = 1;
        public const int Description = 2;

        /// <summary>
        /// No instances can be made; every member is static.
        /// </summary>
        private AdasMeasurementTypesSQLite() { }

        public static SQLiteDataReader Select(
            int adasMeasurementTypeId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(
                connection, transaction,
                @"SELECT
                	[AdasMeasurementTypeId], [AdasTypeId], [Description]
                FROM
                	[AdasMeasurementTypes]
                WHERE
                	[AdasMeasurementTypeId]= @AdasMeasurementTypeId",
                 new SQLiteParameter("@adasMeasurementTypeId", adasMeasurementTypeId));
        }
    }
}
