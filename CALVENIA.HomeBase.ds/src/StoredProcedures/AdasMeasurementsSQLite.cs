/*
 * Adds, lists and removes rows of AdasMeasurements in SQLite, where each row links one measurement
 * to an order. Unlike the value and type classes, the transaction parameter defaults to null, so
 * callers may run a statement outside any transaction.
 */
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds.StoredProcedures
{
    public sealed class AdasMeasurementsSQLite
    {
        public const int AdasMeasurementId = 0;
        public const int OrderId = 1;

        private AdasMeasurementsSQLite() { }

        public static int Insert(int orderId, SQLiteConnection connection, SQLiteTransaction transaction = null)
        {
            // The new row's rowid comes back through RETURNING and is narrowed to int, which
            // throws OverflowException above int.MaxValue.
            return Convert.ToInt32(
            DatabaseUtility.ExecuteScalar(
                connection, transaction,
                @"INSERT INTO AdasMeasurements([OrderId]) VALUES (@OrderId) RETURNING rowid;" ,
                new SQLiteParameter("@OrderId", orderId)));
        }
        public static SQLiteDataReader SelectByOrderId(
            int orderId, SQLiteConnection connection, SQLiteTransaction transaction = null)
        {
            return DatabaseUtility.ExecuteReader(
                connection, transaction,
                @"SELECT
                	[AdasMeasurementId],
                	[OrderId]
                FROM
                	[AdasMeasurements]
                WHERE
                	[OrderId]= @OrderId",
                new SQLiteParameter("@OrderId", orderId));
        }
        /// <summary>
        /// Deletes only the AdasMeasurements row; rows in AdasMeasurementValues that carry this id
        /// are not touched by this statement.
        /// </summary>
        public static void Delete(
            int adasMeasurementId, SQLiteConnection connection, SQLiteTransaction transaction = null)
        {
            DatabaseUtility.ExecuteNonQuery(
                connection, transaction,
                @"DELETE FROM
                	[AdasMeasurements]
                WHERE
                	[AdasMeasurementId] = @AdasMeasurementId",
                new SQLiteParameter("@AdasMeasurementId", adasMeasurementId));
        }
    }
}
