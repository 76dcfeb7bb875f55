/*
 * Maps the Tires table onto static SQL calls: an insert that returns the new rowid, a full-row
 * update and a delete keyed by TireId, a bulk delete and a reader keyed by WheelId, and readers
 * for one tire or for all tires. Each method builds a fixed SQL statement and binds its arguments
 * as named SQLiteParameters. It passes them, with the caller's connection and transaction, to
 * DatabaseUtility, which executes the statement. The 22 data columns, including the PatternImage
 * byte array, appear in the same order in every statement, and the three readers share one
 * 23-column layout, so a schema change touches every method.
 */
using System;
using System.Data.SQLite;


namespace CALVENIA.HomeBase.ds.StoredProcedures
{
    /// <summary>
    /// Holds no fields, so each call depends only on its arguments and on the database contents.
    /// </summary>
    public sealed class TiresSQLite
    {
        #region Insert
        /// <summary>
        /// Adds one tire row for wheelId and returns its rowid. It takes the 22 column values in
        /// the order of the SQL column list, followed by the connection and the transaction. The
        /// pattern depths, Height, Width and AspectRatio are stored as given; nothing is computed
        /// or checked here, and AspectRatio is not derived from Height and Width.
        /// </summary>
        public static int Insert(int wheelId,
                                                        int tireNumber,
                                                        double size,
                                                        double lifeTime,
                                                        double pressure,
                                                        double balanceInOvality,
                                                        double rimDeviation,
                                                        string manufacture,
                                                        string model,
                                                        double patternInnerMost,
                                                        double patternInner,
                                                        double patternCenter,
                                                        double patternInnerCenter,
                                                        double patternOuter,
                                                        double patternOuterMost,
                                                        double height,
                                                        double width,
                                                        double aspectRatio,
                                                        int radialConstructionType,
                                                        byte[] patternImage,
                                                        int tireType,
                                                        int diagnosticIssue,
                                                        SQLiteConnection connection,
                                                        SQLiteTransaction transaction)
        {
            // Each of the 22 columns must sit at the same position in the column list and in the
            // VALUES list. Adding a field means extending both lists, adding a parameter here,
            // adding it to Update's SET list and adding it to all three SELECT lists. patternImage
            // binds as a blob. RETURNING rowid feeds ExecuteScalar, and Convert.ToInt32 throws
            // OverflowException above 2,147,483,647.
            return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, @"INSERT INTO [Tires] (
                [WheelId],
                [TireNumber],
                [Size],
                [LifeTime],
                [Pressure],
                [BalanceInOvality],
                [RimDeviation],
                [Manufacture],
                [Model],
                [PatternInnerMost],
                [PatternInner],
                [PatternCenter],
                [PatternInnerCenter],
                [PatternOuter],
                [PatternOuterMost],
                [Height],
                [Width],
                [AspectRatio],
                [RadialConstructionType],
                [PatternImage],
                [TireType],
                [DiagnosticIssue]
            ) VALUES (
                @WheelId,
                @TireNumber,
                @Size,
                @LifeTime,
                @Pressure,
                @BalanceInOvality,
                @RimDeviation,
                @Manufacture,
                @Model,
                @PatternInnerMost,
                @PatternInner,
                @PatternCenter,
                @PatternInnerCenter,
                @PatternOuter,
                @PatternOuterMost,
                @Height,
                @Width,
                @AspectRatio,
                @RadialConstructionType,
                @PatternImage,
                @TireType,
                @DiagnosticIssue) RETURNING rowid", 
                new SQLiteParameter("@WheelId", wheelId),
                new SQLiteParameter("@TireNumber", tireNumber),
                new SQLiteParameter("@Size", size),
                new SQLiteParameter("@LifeTime", lifeTime),
                new SQLiteParameter("@Pressure", pressure),
                new SQLiteParameter("@BalanceInOvality", balanceInOvality),
                new SQLiteParameter("@RimDeviation", rimDeviation),
                new SQLiteParameter("@Manufacture", manufacture),
                new SQLiteParameter("@Model", model),
                new SQLiteParameter("@PatternInnerMost", patternInnerMost),
                new SQLiteParameter("@PatternInner", patternInner),
                new SQLiteParameter("@PatternCenter", patternCenter),
                new SQLiteParameter("@PatternInnerCenter", patternInnerCenter),
                new SQLiteParameter("@PatternOuter", patternOuter),
                new SQLiteParameter("@PatternOuterMost", patternOuterMost),
                new SQLiteParameter("@Height", height),
                new SQLiteParameter("@Width", width),
                new SQLiteParameter("@AspectRatio", aspectRatio),
                new SQLiteParameter("RadialConstructionType", radialConstructionType),
                new SQLiteParameter("@PatternImage", patternImage),
                new SQLiteParameter("@TireType", tireType),
                new SQLiteParameter("@DiagnosticIssue", diagnosticIssue)));
        }
        #endregion

        #region Update
        /// <summary>
        /// Overwrites every data column of the tire whose TireId is tireId, including WheelId and
        /// the PatternImage bytes. A caller that only changes the pressure must still pass the
        /// stored image and all other current values, or they are replaced.
        /// </summary>
        public static void Update(int tireId,
                                                        int wheelId,
                                                        int tireNumber,
                                                        double size,
                                                        double lifeTime,
                                                        double pressure,
                                                        double balanceInOvality,
                                                        double rimDeviation,
                                                        string manufacture,
                                                        string model,
                                                        double patternInnerMost,
                                                        double patternInner,
                                                        double patternCenter,
                                                        double patternInnerCenter,
                                                        double patternOuter,
                                                        double patternOuterMost,
                                                        double height,
                                                        double width,
                                                        double aspectRatio,
                                                        int radialConstructionType,
                                                        byte[] patternImage,
                                                        int tireType,
                                                        int diagnosticIssue,
                                                        SQLiteConnection connection,
                                                        SQLiteTransaction transaction)
        {
            // The keyword is written as Update, which SQLite accepts because keywords are
            // case-insensitive. An unknown tireId matches no row, and the affected-row count is
            // not returned, so the caller cannot tell from this method whether anything changed.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, @"Update 
                    [Tires]
                SET
                    [WheelId] = @WheelId,
                    [TireNumber] = @TireNumber,
                    [Size] = @Size,
                    [LifeTime] = @LifeTime,
                    [Pressure] = @Pressure,
                    [BalanceInOvality] = @BalanceInOvality,
                    [RimDeviation] = @RimDeviation,
                    [Manufacture] = @Manufacture,
                    [Model] = @Model,
                    [PatternInnerMost] = @PatternInnerMost,
                    [PatternInner] = @PatternInner,
                    [PatternCenter] = @PatternCenter,
                    [PatternInnerCenter] = @PatternInnerCenter,
                    [PatternOuter] = @PatternOuter,
                    [PatternOuterMost] = @PatternOuterMost,
                    [Height] = @Height,
                    [Width] = @Width,
                    [AspectRatio] = @AspectRatio,
                    [RadialConstructionType] = @RadialConstructionType,
                    [PatternImage] = @PatternImage,
                    [TireType] = @TireType,
                    [DiagnosticIssue] = @DiagnosticIssue
                WHERE
                    [TireId] = @TireId",
                new SQLiteParameter("@TireId", tireId),
                new SQLiteParameter("@WheelId", wheelId),
                new SQLiteParameter("@TireNumber", tireNumber),
                new SQLiteParameter("@Size", size),
                new SQLiteParameter("@LifeTime", lifeTime),
                new SQLiteParameter("@Pressure", pressure),
                new SQLiteParameter("@BalanceInOvality", balanceInOvality),
                new SQLiteParameter("@RimDeviation", rimDeviation),
                new SQLiteParameter("@Manufacture", manufacture),
                new SQLiteParameter("@Model", model),
                new SQLiteParameter("@PatternInnerMost", patternInnerMost),
                new SQLiteParameter("@PatternInner", patternInner),
                new SQLiteParameter("@PatternCenter", patternCenter),
                new SQLiteParameter("@PatternInnerCenter", patternInnerCenter),
                new SQLiteParameter("@PatternOuter", patternOuter),
                new SQLiteParameter("@PatternOuterMost", patternOuterMost),
                new SQLiteParameter("@Height", height),
                new SQLiteParameter("@Width", width),
                new SQLiteParameter("@AspectRatio", aspectRatio),
                new SQLiteParameter("RadialConstructionType", radialConstructionType),
                new SQLiteParameter("@PatternImage", patternImage),
                new SQLiteParameter("@TireType", tireType),
                new SQLiteParameter("@DiagnosticIssue", diagnosticIssue));
        }
        #endregion

        #region Delete
        /// <summary>
        /// Removes the tire with this TireId. An absent id changes nothing, and the statement
        /// raises no error for it.
        /// </summary>
        public static void Delete(int tireId,
                                                          SQLiteConnection connection,
                                                          SQLiteTransaction transaction)
        {
            // The SQL is a plain literal with the id bound as @TireId, so the value never becomes
            // part of the statement text.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM [Tires] WHERE [TireId] = @TireId", new SQLiteParameter("@TireId", tireId));
        }
        #endregion

        #region DeleteAllByWheelId
        /// <summary>
        /// Removes every tire row of one wheel at once, whether none, one or several exist. Rows of
        /// other wheels stay.
        /// </summary>
        public static void DeleteAllByWheelId(int wheelId,
                                                                              SQLiteConnection connection,
                                                                              SQLiteTransaction transaction)
        {
            // The filter is on WheelId, not TireId, so a single call can remove many rows.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM [Tires] WHERE [WheelId] = @WheelId", new SQLiteParameter("@WheelId", wheelId));
        }
        #endregion

        #region Select
        /// <summary>
        /// Returns a reader for one tire with 23 columns. Ordinals follow the SELECT list: TireId
        /// 0, WheelId 1, TireNumber 2, Size 3, LifeTime 4, Pressure 5, BalanceInOvality 6,
        /// RimDeviation 7, Manufacture 8, Model 9, PatternInnerMost 10, PatternInner 11,
        /// PatternCenter 12, PatternInnerCenter 13, PatternOuter 14, PatternOuterMost 15, Height
        /// 16, Width 17, AspectRatio 18, RadialConstructionType 19, PatternImage 20, TireType 21,
        /// DiagnosticIssue 22.
        /// </summary>
        public static SQLiteDataReader Select(int tireId,
                                                                   SQLiteConnection connection,
                                                                   SQLiteTransaction transaction)
        {
            // The reader starts before the first row, so call Read() first; it returns false when
            // no tire has this id. PatternImage at ordinal 20 is a blob, and a NULL stored there
            // reads back as DBNull rather than as an empty array.
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT
                [TireId],
                [WheelId],
                [TireNumber],
                [Size],
                [LifeTime],
                [Pressure],
                [BalanceInOvality],
                [RimDeviation],
                [Manufacture],
                [Model],
                [PatternInnerMost],
                [PatternInner],
                [PatternCenter],
                [PatternInnerCenter],
                [PatternOuter],
                [PatternOuterMost],
                [Height],
                [Width],
                [AspectRatio],
                [RadialConstructionType],
                [PatternImage],
                [TireType],
                [DiagnosticIssue]
            FROM
                [Tires]
            WHERE
                [TireId] = @TireId", new SQLiteParameter("@TireId", tireId));
        }
        #endregion

        #region SelectAll
        /// <summary>
        /// Reads every tire with the same 23-column layout as Select, so the same ordinals apply.
        /// Each row carries its PatternImage blob, so the result grows with the stored images.
        /// </summary>
        public static SQLiteDataReader SelectAll(SQLiteConnection connection,
                                                                          SQLiteTransaction transaction)
        {
            // With no WHERE and no ORDER BY, all rows come back in an order the query does not
            // fix.
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT
                [TireId],
                [WheelId],
                [TireNumber],
                [Size],
                [LifeTime],
                [Pressure],
                [BalanceInOvality],
                [RimDeviation],
                [Manufacture],
                [Model],
                [PatternInnerMost],
                [PatternInner],
                [PatternCenter],
                [PatternInnerCenter],
                [PatternOuter],
                [PatternOuterMost],
                [Height],
                [Width],
                [AspectRatio],
                [RadialConstructionType],
                [PatternImage],
                [TireType],
                [DiagnosticIssue]
            FROM
                [Tires]");
        }
        #endregion

        #region SelectByWheelId
        /// <summary>
        /// Returns the tires of one wheel in the Select layout. An unknown wheelId gives an empty
        /// reader, whose first Read() returns false.
        /// </summary>
        public static SQLiteDataReader SelectByWheelId(int wheelId,
                                                                               SQLiteConnection connection,
                                                                               SQLiteTransaction transaction)
        {
            // There is no ORDER BY, so callers that need tires in TireNumber order must sort them
            // after reading.
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT
                [TireId],
                [WheelId],
                [TireNumber],
                [Size],
                [LifeTime],
                [Pressure],
                [BalanceInOvality],
                [RimDeviation],
                [Manufacture],
                [Model],
                [PatternInnerMost],
                [PatternInner],
                [PatternCenter],
                [PatternInnerCenter],
                [PatternOuter],
                [PatternOuterMost],
                [Height],
                [Width],
                [AspectRatio],
                [RadialConstructionType],
                [PatternImage],
                [TireType],
                [DiagnosticIssue]
            FROM
                [Tires]
            WHERE
                [WheelId] = @WheelId", new SQLiteParameter("@WheelId", wheelId));
        }
        #endregion
    }
}
