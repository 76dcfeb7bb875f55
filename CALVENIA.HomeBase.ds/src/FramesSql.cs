using System;
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// Summary for FramesSql.
    /// </summary>
    public sealed class FramesSql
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
        private FramesSql()
        { }
        
        /// <summary>
        /// Executes the insert stored procedure: spgen_FramesInsert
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
        public static int Insert(int orderDetailId, int adjustment, int frameNumber, int frameType, double scaleDist, int horsiontalRef, int verticalRef, double parallelism, int twistLeft, int twistRight, int drvPosFrLeft, int drvPosFrRight, int drvPosBkLeft, int drvPosBkRight, bool calibrated, bool hightCheck, SqlConnection connection, SqlTransaction transaction)
        {
            // The result is the first column of the first row from spgen_FramesInsert, passed
            // through Convert.ToInt32. A null scalar becomes 0, and DBNull throws
            // InvalidCastException.
            return System.Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_FramesInsert",
                new SqlParameter("@OrderDetailId", orderDetailId),
                new SqlParameter("@Adjustment", adjustment),
                new SqlParameter("@FrameNumber", frameNumber),
                new SqlParameter("@FrameType", frameType),
                new SqlParameter("@ScaleDist", scaleDist),
                new SqlParameter("@HorsiontalRef", horsiontalRef),
                new SqlParameter("@VerticalRef", verticalRef),
                new SqlParameter("@Parallelism", parallelism),
                new SqlParameter("@TwistLeft", twistLeft),
                new SqlParameter("@TwistRight", twistRight),
                new SqlParameter("@DrvPosFrLeft", drvPosFrLeft),
                new SqlParameter("@DrvPosFrRight", drvPosFrRight),
                new SqlParameter("@DrvPosBkLeft", drvPosBkLeft),
                new SqlParameter("@DrvPosBkRight", drvPosBkRight),
                new SqlParameter("@Calibrated", calibrated),
                new SqlParameter("@HightCheck", hightCheck)));
        }

        /// <summary>
        /// Executes the update stored procedure: spgen_FramesUpdate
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
        public static void Update(int frameId, int orderDetailId, int adjustment, int frameNumber, int frameType, double scaleDist, int horsiontalRef, int verticalRef, double parallelism, int twistLeft, int twistRight, int drvPosFrLeft, int drvPosFrRight, int drvPosBkLeft, int drvPosBkRight, bool calibrated, bool hightCheck, SqlConnection connection, SqlTransaction transaction)
        {
            // All sixteen data columns plus the key are sent, so callers must supply the complete
            // row. The @ names must match the parameter names of spgen_FramesUpdate.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_FramesUpdate",
                new SqlParameter("@FrameId", frameId),
                new SqlParameter("@OrderDetailId", orderDetailId),
                new SqlParameter("@Adjustment", adjustment),
                new SqlParameter("@FrameNumber", frameNumber),
                new SqlParameter("@FrameType", frameType),
                new SqlParameter("@ScaleDist", scaleDist),
                new SqlParameter("@HorsiontalRef", horsiontalRef),
                new SqlParameter("@VerticalRef", verticalRef),
                new SqlParameter("@Parallelism", parallelism),
                new SqlParameter("@TwistLeft", twistLeft),
                new SqlParameter("@TwistRight", twistRight),
                new SqlParameter("@DrvPosFrLeft", drvPosFrLeft),
                new SqlParameter("@DrvPosFrRight", drvPosFrRight),
                new SqlParameter("@DrvPosBkLeft", drvPosBkLeft),
                new SqlParameter("@DrvPosBkRight", drvPosBkRight),
                new SqlParameter("@Calibrated", calibrated),
                new SqlParameter("@HightCheck", hightCheck));
        }

        /// <summary>
        /// Executes the delete stored procedure: spgen_FramesDelete
        /// </summary>
        /// <param name="frameId">Value for the FrameId column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        public static void Delete(int frameId, SqlConnection connection, SqlTransaction transaction)
        {
            // This deletes one frame by its key. The effect of an unknown id depends on
            // spgen_FramesDelete.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_FramesDelete", new SqlParameter("@FrameId", frameId));
        }

        /// <summary>
        /// Executes the delete all by order stored procedure: spgen_FramesDeleteAllByOrderDetailId
        /// </summary>
        /// <param name="orderDetailId">Value for the OrderDetailId column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        public static void DeleteAllByOrderDetailId(int orderDetailId, SqlConnection connection, SqlTransaction transaction)
        {
            // This removes all frames of one order in one call. Share the transaction with the
            // related writes so they commit or roll back together.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_FramesDeleteAllByOrderDetailId",
                new SqlParameter("@OrderDetailId", orderDetailId)
                );
        }

        /// <summary>
        /// Executes the select stored procedure: spgen_FramesSelect
        /// </summary>
        /// <param name="frameId">Value for the FrameId column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        /// <returns>This method returns a value of type SqlDataReader</returns>
        public static SqlDataReader Select(int frameId, SqlConnection connection, SqlTransaction transaction)
        {
            // Readers index the result with this class's ordinal constants, FrameId = 0 to
            // HightCheck = 16, so the procedure must return the columns in that order. The caller
            // must close the reader.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_FramesSelect", new SqlParameter("@FrameId", frameId));
        }
        /// <summary>
        /// Executes the select all stored procedure: spgen_FramesSelectAll
        /// </summary>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        /// <returns>This method returns a value of type SqlDataReader</returns>
        public static SqlDataReader SelectAll(SqlConnection connection, SqlTransaction transaction)
        {
            // This reads every frame through one open reader, which holds the connection until the
            // caller closes it.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_FramesSelectAll");
        }

        /// <summary>
        /// Executes the select by order stored procedure: spgen_FramesSelectByOrderDetailId
        /// </summary>
        /// <param name="orderDetailId">Value for the OrderDetailId column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        /// <returns>This method returns a value of type SqlDataReader</returns>
        public static SqlDataReader SelectByOrderDetailId(int orderDetailId, SqlConnection connection, SqlTransaction transaction)
        {
            // The column order is expected to match the ordinal constants. An order with no frames
            // gives an empty reader.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_FramesSelectByOrderDetailId", new SqlParameter("@OrderDetailId", orderDetailId));
        }

        /// <summary>
        /// Executes the select by order and adjustment stored procedure: spman_FramesSelectByOrderDetailAndAjustment
        /// </summary>
        /// <param name="orderDetailId">Value for the OrderDetailId column.</param>
        /// <param name="adjustment">Value for the Adjustment column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        /// <returns>This method returns a value of type SqlDataReader</returns>
        public static SqlDataReader SelectByOrderDetailIdAndAdjustment(int orderDetailId, int adjustment, SqlConnection connection, SqlTransaction transaction)
        {
            // The procedure name is spelled "Ajustment" and must be kept as it stands to match the
            // database. Rows are filtered on both OrderDetailId and Adjustment, and the caller
            // must close the returned reader.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spman_FramesSelectByOrderDetailAndAjustment",
                new SqlParameter("@OrderDetailId", orderDetailId),
                new SqlParameter("@Adjustment", adjustment));
        }
    }
}
