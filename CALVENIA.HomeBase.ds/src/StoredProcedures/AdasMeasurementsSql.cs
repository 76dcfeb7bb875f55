/*
 * Serves as the SQL Server counterpart of the SQLite measurements class, with the same insert,
 * lookup by order and delete. Each operation calls a stored procedure on the caller's connection,
 * and the transaction is optional.
 */
using System;
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds.StoredProcedures
{
    public sealed class AdasMeasurementsSql
    {
        public const int AdasMeasurementId = 0;
        public const int OrderId = 1;

        private AdasMeasurementsSql() { }

        public static int Insert(int orderId, SqlConnection connection, SqlTransaction transaction = null)
        {
            // The id is the first cell of the procedure's first row. A null cell converts to 0,
            // and DBNull throws InvalidCastException.
            return Convert.ToInt32(
            DatabaseUtility.ExecuteScalar(
                connection, transaction, "spgen_AdasMeasurementsInsert",
                new SqlParameter("@OrderId", orderId)));
        }
        public static SqlDataReader SelectByOrderId(
            int orderId, SqlConnection connection, SqlTransaction transaction = null)
        {
            return DatabaseUtility.ExecuteReader(
                connection, transaction, "spgen_AdasMeasurementsSelectByOrderId",
                new SqlParameter("@OrderId", orderId));
        }
        public static void Delete(
            int adasMeasurementId, SqlConnection connection, SqlTransaction transaction = null)
        {
            DatabaseUtility.ExecuteNonQuery(
                connection, transaction, "spgen_AdasMeasurementsDelete",
                new SqlParameter("@AdasMeasurementId", adasMeasurementId));
        }
    }
}
