/*
 * Inserts, lists, updates and deletes rows of AdasMeasurementValues in SQLite, where each value is
 * a double tied to one measurement and one measurement type. Every method runs inline
 * parameterised SQL on the connection and transaction the caller supplies, so several calls can
 * share one transaction and commit together. Nothing here opens, commits or closes anything. The
 * constants give column positions in the reader returned by SelectByAdasMeasurementId.
 */
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds.StoredProcedures
{
    public sealed class AdasMeasurementValuesSQLite
    {
        public const int AdasMeasurementValueId = 0;
        public const int AdasMeasurementId = 1;
        public const int AdasMeasurementTypeId = 2;
        public const int Value = 3;

        private AdasMeasurementValuesSQLite() { }

        public static int Insert(
            int adasMeasurementId, int adasMeasurementTypeId, double value,
            SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // RETURNING rowid makes the INSERT yield the new row's rowid as a one-cell result,
            // which ExecuteScalar picks up. Convert.ToInt32 then narrows SQLite's 64-bit integer
            // and throws OverflowException if the rowid exceeds int.MaxValue.
            return Convert.ToInt32(
            DatabaseUtility.ExecuteScalar(
                connection, transaction,
                @"INSERT INTO AdasMeasurementValues 
                	([AdasMeasurementId], [AdasMeasurementTypeId], [Value]) 
                VALUES 
                	(@AdasMeasurementId, @AdasMeasurementTypeId, @Value) RETURNING rowid;",
                 new SQLiteParameter("@AdasMeasurementId", adasMeasurementId),
                 new SQLiteParameter("@AdasMeasurementTypeId", adasMeasurementTypeId),
                 new SQLiteParameter("@Value", value)));
        }
        /// <summary>
        /// Returns every value row of one measurement, which may be none; the reader stays open for
        /// the caller to read and dispose.
        /// </summary>
        public static SQLiteDataReader SelectByAdasMeasurementId(
            int adasMeasurementId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(
                connection, transaction,
                @"SELECT
                	[AdasMeasurementValueId], [AdasMeasurementId], [AdasMeasurementTypeId], [Value] 
                FROM
                	[AdasMeasurementValues]
                WHERE
                	[AdasMeasurementId] = @AdasMeasurementId",
                 new SQLiteParameter("@AdasMeasurementId", adasMeasurementId));
        }
        /// <summary>
        /// Rewrites the type and value of one row. AdasMeasurementId is not in the SET list, so a
        /// value cannot be moved to another measurement here.
        /// </summary>
        public static void Update(
            int adasMeasurementValueId, int adasMeasurementTypeId, double value,
            SQLiteConnection connection, SQLiteTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(
                connection, transaction,
                @"UPDATE 
                	[AdasMeasurementValues]
                SET
                    [AdasMeasurementTypeId] = @AdasMeasurementTypeId,
                	[Value] = @Value
                WHERE
                	[AdasMeasurementValueId] = @AdasMeasurementValueId",
                 new SQLiteParameter("@AdasMeasurementValueId", adasMeasurementValueId),
                 new SQLiteParameter("@AdasMeasurementTypeId", adasMeasurementTypeId),
                 new SQLiteParameter("@Value", value));
        }

        public static void Delete(
            int adasMeasurementValueId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(
                connection, transaction,
                @"DELETE FROM
                	[AdasMeasurementValues]
                WHERE
                	[AdasMeasurementValueId] = @AdasMeasurementValueId",
                new SQLiteParameter("@AdasMeasurementValueId", adasMeasurementValueId));
        }
    }
}
