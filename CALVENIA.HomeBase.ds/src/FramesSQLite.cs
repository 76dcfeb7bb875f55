using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// Summary for FramesSQLite.
    /// </summary>
    public sealed class FramesSQLite
    {
        /// <summary>
        /// The ordinal position of the FrameId column
        /// </summary> 
        public const int FrameId = 0; 
        /// <summary>
        /// The ordinal position of the OrderDetailId column
        /// </summary> 
        public const int OrderDetailId = 1; 
        /// <summary>
        /// The ordinal position of the Adjustment column
        /// </summary> 
        public const int Adjustment = 2; 
        /// <summary>
        /// The ordinal position of the FrameNumber column
        /// </summary> 
        public const int FrameNumber = 3; 
        /// <summary>
        /// The ordinal position of the FrameType column
        /// </summary> 
        public const int FrameType = 4; 
        /// <summary>
        /// The ordinal position of the ScaleDist column
        /// </summary> 
        public const int ScaleDist = 5; 
        /// <summary>
        /// The ordinal position of the HorsiontalRef column
        /// </summary> 
        public const int HorsiontalRef = 6; 
        /// <summary>
        /// The ordinal position of the VerticalRef column
        /// </summary> 
        public const int VerticalRef = 7; 
        /// <summary>
        /// The ordinal position of the Parallelism column
        /// </summary> 
        public const int Parallelism = 8; 
        /// <summary>
        /// The ordinal position of the TwistLeft column
        /// </summary> 
        public const int TwistLeft = 9; 
        /// <summary>
        /// The ordinal position of the TwistRight column
        /// </summary> 
        public const int TwistRight = 10; 
        /// <summary>
        /// The ordinal position of the DrvPosFrLeft column
        /// </summary> 
        public const int DrvPosFrLeft = 11; 
        /// <summary>
        /// The ordinal position of the DrvPosFrRight column
        /// </summary> 
        public const int DrvPosFrRight = 12; 
        /// <summary>
        /// The ordinal position of the DrvPosBkLeft column
        /// </summary> 
        public const int DrvPosBkLeft = 13; 
        /// <summary>
        /// The ordinal position of the DrvPosBkRight column
        /// </summary> 
        public const int DrvPosBkRight = 14; 
        /// <summary>
        /// The ordinal position of the Calibrated column
        /// </summary> 
        public const int Calibrated = 15; 
        /// <summary>
        /// The ordinal position of the HightCheck column
        /// </summary> 
        public const int HightCheck = 16; 
        
        /// <summary>
        /// Default Constructor for the class. Made private to prevent instantiation
        /// </summary>
        private FramesSQLite()
        { }
        
        /// <summary>
        /// Inserts a row into the Frames table
        /// </summary>
        /// <param name="orderDetailId">Value for the OrderDetailId column.</param>
        /// <param name="adjustment">Value for the Adjustment column.</param>
        /// <param name="frameNumber">Value for the FrameNumber column.</param>
        /// <param name="frameType">Value for the FrameType column.</param>
        /// <param name="scaleDist">Value for the ScaleDist column.</param>
        /// <param name="horsiontalRef">Value for the HorsiontalRef column.</param>
        /// <param name="verticalRef">Value for the VerticalRef column.</param>
        /// <param name="parallelism">Value for the Parallelism column.</param>
        /// <param name="twistLeft">Value for the TwistLeft column.</param>
        /// <param name="twistRight">Value for the TwistRight column.</param>
        /// <param name="drvPosFrLeft">Value for the DrvPosFrLeft column.</param>
        /// <param name="drvPosFrRight">Value for the DrvPosFrRight column.</param>
        /// <param name="drvPosBkLeft">Value for the DrvPosBkLeft column.</param>
        /// <param name="drvPosBkRight">Value for the DrvPosBkRight column.</param>
        /// <param name="calibrated">Value for the Calibrated column.</param>
        /// <param name="hightCheck">Value for the HightCheck column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        /// <returns>This method returns a value of type int</returns>
        public static int Insert(int orderDetailId, int adjustment, int frameNumber, int frameType, double scaleDist, int horsiontalRef, int verticalRef, double parallelism, int twistLeft, int twistRight, int drvPosFrLeft, int drvPosFrRight, int drvPosBkLeft, int drvPosBkRight, bool calibrated, bool hightCheck, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // The column list and the @ names must agree, because SQLite binds by name. FrameId is
            // omitted so the table assigns it. The bool values Calibrated and HightCheck are
            // stored by SQLite as integers, 1 for true and 0 for false, so later comparisons must
            // use 1 and 0.
            return System.Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, @"INSERT INTO [Frames] (
                    [OrderDetailId],
                    [Adjustment],
                    [FrameNumber],
                    [FrameType],
                    [ScaleDist],
                    [HorsiontalRef],
                    [VerticalRef],
                    [Parallelism],
                    [TwistLeft],
                    [TwistRight],
                    [DrvPosFrLeft],
                    [DrvPosFrRight],
                    [DrvPosBkLeft],
                    [DrvPosBkRight],
                    [Calibrated],
                    [HightCheck]
                ) VALUES(
                    @OrderDetailId,
                    @Adjustment,
                    @FrameNumber,
                    @FrameType,
                    @ScaleDist,
                    @HorsiontalRef,
                    @VerticalRef,
                    @Parallelism,
                    @TwistLeft,
                    @TwistRight,
                    @DrvPosFrLeft,
                    @DrvPosFrRight,
                    @DrvPosBkLeft,
                    @DrvPosBkRight,
                    @Calibrated,
                    @HightCheck
                ) RETURNING rowid",
                new SQLiteParameter("@OrderDetailId", orderDetailId),
                new SQLiteParameter("@Adjustment", adjustment),
                new SQLiteParameter("@FrameNumber", frameNumber),
                new SQLiteParameter("@FrameType", frameType),
                new SQLiteParameter("@ScaleDist", scaleDist),
                new SQLiteParameter("@HorsiontalRef", horsiontalRef),
                new SQLiteParameter("@VerticalRef", verticalRef),
                new SQLiteParameter("@Parallelism", parallelism),
                new SQLiteParameter("@TwistLeft", twistLeft),
                new SQLiteParameter("@TwistRight", twistRight),
                new SQLiteParameter("@DrvPosFrLeft", drvPosFrLeft),
                new SQLiteParameter("@DrvPosFrRight", drvPosFrRight),
                new SQLiteParameter("@DrvPosBkLeft", drvPosBkLeft),
                new SQLiteParameter("@DrvPosBkRight", drvPosBkRight),
                new SQLiteParameter("@Calibrated", calibrated),
                new SQLiteParameter("@HightCheck", hightCheck)));
        }

        /// <summary>
        /// Updates a row of the Frames table
        /// </summary>
        /// <param name="frameId">Value for the FrameId column.</param>
        /// <param name="orderDetailId">Value for the OrderDetailId column.</param>
        /// <param name="adjustment">Value for the Adjustment column.</param>
        /// <param name="frameNumber">Value for the FrameNumber column.</param>
        /// <param name="frameType">Value for the FrameType column.</param>
        /// <param name="scaleDist">Value for the ScaleDist column.</param>
        /// <param name="horsiontalRef">Value for the HorsiontalRef column.</param>
        /// <param name="verticalRef">Value for the VerticalRef column.</param>
        /// <param name="parallelism">Value for the Parallelism column.</param>
        /// <param name="twistLeft">Value for the TwistLeft column.</param>
        /// <param name="twistRight">Value for the TwistRight column.</param>
        /// <param name="drvPosFrLeft">Value for the DrvPosFrLeft column.</param>
        /// <param name="drvPosFrRight">Value for the DrvPosFrRight column.</param>
        /// <param name="drvPosBkLeft">Value for the DrvPosBkLeft column.</param>
        /// <param name="drvPosBkRight">Value for the DrvPosBkRight column.</param>
        /// <param name="calibrated">Value for the Calibrated column.</param>
        /// <param name="hightCheck">Value for the HightCheck column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        public static void Update(int frameId, int orderDetailId, int adjustment, int frameNumber, int frameType, double scaleDist, int horsiontalRef, int verticalRef, double parallelism, int twistLeft, int twistRight, int drvPosFrLeft, int drvPosFrRight, int drvPosBkLeft, int drvPosBkRight, bool calibrated, bool hightCheck, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Every column except FrameId is overwritten, so callers must pass the full row. A
            // FrameId that matches no row updates nothing and raises no error. Calibrated and
            // HightCheck are written as integers 1 and 0.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, @"UPDATE
                    [Frames]
                SET
                    [OrderDetailId] = @OrderDetailId,
                    [Adjustment] = @Adjustment,
                    [FrameNumber] = @FrameNumber,
                    [FrameType] = @FrameType,
                    [ScaleDist] = @ScaleDist,
                    [HorsiontalRef] = @HorsiontalRef,
                    [VerticalRef] = @VerticalRef,
                    [Parallelism] = @Parallelism,
                    [TwistLeft] = @TwistLeft,
                    [TwistRight] = @TwistRight,
                    [DrvPosFrLeft] = @DrvPosFrLeft,
                    [DrvPosFrRight] = @DrvPosFrRight,
                    [DrvPosBkLeft] = @DrvPosBkLeft,
                    [DrvPosBkRight] = @DrvPosBkRight,
                    [Calibrated] = @Calibrated,
                    [HightCheck] = @HightCheck
                WHERE
                     [FrameId] = @FrameId",
                new SQLiteParameter("@FrameId", frameId),
                new SQLiteParameter("@OrderDetailId", orderDetailId),
                new SQLiteParameter("@Adjustment", adjustment),
                new SQLiteParameter("@FrameNumber", frameNumber),
                new SQLiteParameter("@FrameType", frameType),
                new SQLiteParameter("@ScaleDist", scaleDist),
                new SQLiteParameter("@HorsiontalRef", horsiontalRef),
                new SQLiteParameter("@VerticalRef", verticalRef),
                new SQLiteParameter("@Parallelism", parallelism),
                new SQLiteParameter("@TwistLeft", twistLeft),
                new SQLiteParameter("@TwistRight", twistRight),
                new SQLiteParameter("@DrvPosFrLeft", drvPosFrLeft),
                new SQLiteParameter("@DrvPosFrRight", drvPosFrRight),
                new SQLiteParameter("@DrvPosBkLeft", drvPosBkLeft),
                new SQLiteParameter("@DrvPosBkRight", drvPosBkRight),
                new SQLiteParameter("@Calibrated", calibrated),
                new SQLiteParameter("@HightCheck", hightCheck));
        }

        /// <summary>
        /// Executes the delete stored procedure: spgen_FramesDelete
        /// </summary>
        /// <param name="frameId">Value for the FrameId column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        public static void Delete(int frameId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM Frames WHERE FrameId = @FrameId", new SQLiteParameter("@FrameId", frameId));
        }

        /// <summary>
        /// Deletes all rows of the Frames table with the given OrderDetailId
        /// </summary>
        /// <param name="orderDetailId">Value for the OrderDetailId column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        public static void DeleteAllByOrderDetailId(int orderDetailId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // This removes every frame of one OrderDetailId in one statement. An id with no frames
            // deletes nothing and raises no error. Run it in the same transaction as the related
            // writes so that a partial failure can be rolled back.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, @"DELETE FROM
                                                                        [Frames]
                                                                    WHERE
                                                                        [OrderDetailId] = @OrderDetailId",
                new SQLiteParameter("@OrderDetailId", orderDetailId)
                );
        }

        /// <summary>
        /// Selects the row of the Frames table with the given FrameId
        /// </summary>
        /// <param name="frameId">Value for the FrameId column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        /// <returns>This method returns a value of type SQLiteDataReader</returns>
        public static SQLiteDataReader Select(int frameId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // The SELECT list order must stay aligned with the ordinal constants at the top of
            // this class, from FrameId = 0 to HightCheck = 16. Every reader indexes columns by
            // those constants. A missing id gives an empty reader. The caller must close it.
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT
                                                                            [FrameId],
                                                                            [OrderDetailId],
                                                                            [Adjustment],
                                                                            [FrameNumber],
                                                                            [FrameType],
                                                                            [ScaleDist],
                                                                            [HorsiontalRef],
                                                                            [VerticalRef],
                                                                            [Parallelism],
                                                                            [TwistLeft],
                                                                            [TwistRight],
                                                                            [DrvPosFrLeft],
                                                                            [DrvPosFrRight],
                                                                            [DrvPosBkLeft],
                                                                            [DrvPosBkRight],
                                                                            [Calibrated],
                                                                            [HightCheck]
                                                                        FROM
                                                                            [Frames]
                                                                        WHERE
                                                                            [FrameId] = @FrameId",
                new SQLiteParameter("@FrameId", frameId));
        }
        /// <summary>
        /// Executes the select all stored procedure: spgen_FramesSelectAll
        /// </summary>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        /// <returns>This method returns a value of type SQLiteDataReader</returns>
        public static SQLiteDataReader SelectAll(SQLiteConnection connection, SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT * FROM Frames");
        }

        /// <summary>
        /// Selects the rows of the Frames table with the given OrderDetailId
        /// </summary>
        /// <param name="orderDetailId">Value for the OrderDetailId column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        /// <returns>This method returns a value of type SQLiteDataReader</returns>
        public static SQLiteDataReader SelectByOrderDetailId(int orderDetailId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // This uses the same column order as Select, so the ordinal constants apply. Any
            // column change has to be made in all three SELECT statements of this class together,
            // or the readers will disagree.
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT
                                                                [FrameId],
                                                                [OrderDetailId],
                                                                [Adjustment],
                                                                [FrameNumber],
                                                                [FrameType],
                                                                [ScaleDist],
                                                                [HorsiontalRef],
                                                                [VerticalRef],
                                                                [Parallelism],
                                                                [TwistLeft],
                                                                [TwistRight],
                                                                [DrvPosFrLeft],
                                                                [DrvPosFrRight],
                                                                [DrvPosBkLeft],
                                                                [DrvPosBkRight],
                                                                [Calibrated],
                                                                [HightCheck]
                                                            FROM
                                                                [Frames]
                                                            WHERE
                                                                [OrderDetailId] = @OrderDetailId",
                new SQLiteParameter("@OrderDetailId", orderDetailId));
        }

        /// <summary>
        /// Executes the select by order and adjustment.
        /// </summary>
        /// <param name="orderDetailId">The OrderDetailId column.</param>
        /// <param name="adjustment">The Adjustment column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        /// <returns>This method returns a value of type SQLiteDataReader</returns>
        public static SQLiteDataReader SelectByOrderAndAdjustment(int orderDetailId, int adjustment, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Both conditions must hold, so the result is only the frames of one order that have
            // exactly this Adjustment value. The column order matches the ordinal constants, and
            // the caller must close the reader.
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT
                                                                [FrameId],
                                                                [OrderDetailId],
                                                                [Adjustment],
                                                                [FrameNumber],
                                                                [FrameType],
                                                                [ScaleDist],
                                                                [HorsiontalRef],
                                                                [VerticalRef],
                                                                [Parallelism],
                                                                [TwistLeft],
                                                                [TwistRight],
                                                                [DrvPosFrLeft],
                                                                [DrvPosFrRight],
                                                                [DrvPosBkLeft],
                                                                [DrvPosBkRight],
                                                                [Calibrated],
                                                                [HightCheck]
                                                            FROM
                                                                [Frames]
                                                            WHERE
                                                                [OrderDetailId] = @OrderDetailId AND [Adjustment] = @Adjustment",
                new SQLiteParameter("@OrderDetailId", orderDetailId),
                new SQLiteParameter("@Adjustment", adjustment));
        }
    }
}
