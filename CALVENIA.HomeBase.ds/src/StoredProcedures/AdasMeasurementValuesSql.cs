/*
 * Offers the same insert, list, update and delete operations on AdasMeasurementValues as the
 * SQLite class, but on SQL Server. Each one calls a stored procedure by name, passing parameters
 * on the caller's connection and transaction. The parameter names must match those the procedures
 * declare.
 */
using System;
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds.StoredProcedures
{
    public sealed class AdasMeasurementValuesSql
    {
        public const int AdasMeasurementValueId = 0;
        public const int AdasMeasurementId = 1;
        public const int AdasMeasurementTypeId = 2;
        public const int Value = 3;

        private AdasMeasurementValuesSql() { }

        public static int Insert(
            int adasMeasurementId, int adasMeasurementTypeId, double value,
            SqlConnection connection, SqlTransaction transaction)
        {
            // The new id comes from the first cell the procedure returns. Convert.ToInt32 gives 0
            // for a null result and throws InvalidCastException for DBNull.
            return Convert.ToInt32(
            DatabaseUtility.ExecuteScalar(
                connection, transaction, "spgen_AdasMeasurementValuesInsert",
                 new SqlParameter("@AdasMeasurementId", adasMeasurementId),
                 new SqlParameter("@AdasMeasurementTypeId", adasMeasurementTypeId),
                 new SqlParameter("@Value", value)));
        }
        public static SqlDataReader SelectByAdasMeasurementId(
            int adasMeasurementId, SqlConnection connection, SqlTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(
                connection, transaction, "spgen_AdasMeasurementValuesSelectByAdasMeasurementId",
                 new SqlParameter("@AdasMeasurementId", adasMeasurementId));
        }
        /// <summary>
        /// As on SQLite, the measurement id is not passed, so only the type and value of a row can
        /// change.
        /// </summary>
        public static void Update(
            int adasMeasurementValueId, int adasMeasurementTypeId, double value,
            SqlConnection connection, SqlTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(
                connection, transaction, "spgen_AdasMeasurementValuesUpdate",
                 new SqlParameter("@AdasMeasurementValueId", adasMeasurementValueId),
                 new SqlParameter("@AdasMeasurementTypeId", adasMeasurementTypeId),
                 new SqlParameter("@Value", value));
        }

        /// <summary>
        /// Runs within the caller's transaction, so the removal is undone if that transaction rolls
        /// back.
        /// </summary>
        public static void Delete(
            int adasMeasurementValueId, SqlConnection connection, SqlTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(
                connection, transaction, "spgen_AdasMeasurementValuesDelete",
                new SqlParameter("@AdasMeasurementValueId", adasMeasurementValueId));
        }
    }
}
