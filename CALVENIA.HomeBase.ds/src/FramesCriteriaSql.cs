using System;
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// Summary for FramesCriteriaSql.
    /// </summary>
    public sealed class FramesCriteriaSql
    {
        /// <summary>
        /// The ordinal position of the FrameCriteriaId column
        /// </summary> 
        public const int FrameCriteriaId = 0; 
        /// <summary>
        /// The ordinal position of the VehicleCriteriaId column
        /// </summary> 
        public const int VehicleCriteriaId = 1; 
        /// <summary>
        /// The ordinal position of the FrameNumber column
        /// </summary> 
        public const int FrameNumber = 2; 
        /// <summary>
        /// The ordinal position of the MaxParallelism column
        /// </summary> 
        public const int MaxParallelism = 3; 
        /// <summary>
        /// The ordinal position of the MinParallelism column
        /// </summary> 
        public const int MinParallelism = 4; 
        /// <summary>
        /// The ordinal position of the Name column
        /// </summary> 
        public const int Name = 5; 
        /// <summary>
        /// The ordinal position of the Comment column
        /// </summary> 
        public const int Comment = 6; 
        
        /// <summary>
        /// Default Constructor for the class. Made private to prevent instantiation
        /// </summary>
        private FramesCriteriaSql()
        { }
        
        /// <summary>
        /// Executes the insert stored procedure: spgen_FramesCriteriaInsert
        /// </summary>
        /// <param name="vehicleCriteriaId">Value for the VehicleCriteriaId column.</param>
        /// <param name="frameNumber">Value for the FrameNumber column.</param>
        /// <param name="maxParallelism">Value for the MaxParallelism column.</param>
        /// <param name="minParallelism">Value for the MinParallelism column.</param>
        /// <param name="name">Value for the Name column.</param>
        /// <param name="comment">Value for the Comment column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        /// <returns>This method returns a value of type int</returns>
        public static int Insert(int vehicleCriteriaId, int frameNumber, double maxParallelism, double minParallelism, string name, string comment, SqlConnection connection, SqlTransaction transaction)
        {
            // The returned int is the first column of the first row that
            // spgen_FramesCriteriaInsert produces, converted with Convert.ToInt32. A null scalar,
            // meaning no result set, becomes 0, so 0 cannot be told apart from a real id of 0. A
            // DBNull value throws InvalidCastException.
            return System.Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_FramesCriteriaInsert",
                new SqlParameter("@VehicleCriteriaId", vehicleCriteriaId),
                new SqlParameter("@FrameNumber", frameNumber),
                new SqlParameter("@MaxParallelism", maxParallelism),
                new SqlParameter("@MinParallelism", minParallelism),
                new SqlParameter("@Name", name),
                new SqlParameter("@Comment", comment)));
        }

        /// <summary>
        /// Executes the update stored procedure: spgen_FramesCriteriaUpdate
        /// </summary>
        /// <param name="frameCriteriaId">Value for the FrameCriteriaId column.</param>
        /// <param name="vehicleCriteriaId">Value for the VehicleCriteriaId column.</param>
        /// <param name="frameNumber">Value for the FrameNumber column.</param>
        /// <param name="maxParallelism">Value for the MaxParallelism column.</param>
        /// <param name="minParallelism">Value for the MinParallelism column.</param>
        /// <param name="name">Value for the Name column.</param>
        /// <param name="comment">Value for the Comment column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        public static void Update(int frameCriteriaId, int vehicleCriteriaId, int frameNumber, double maxParallelism, double minParallelism, string name, string comment, SqlConnection connection, SqlTransaction transaction)
        {
            // Every column is sent, so the stored procedure receives the full row and callers must
            // supply unchanged values as well as changed ones. The @ names must match the
            // procedure's parameter names.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_FramesCriteriaUpdate",
                new SqlParameter("@FrameCriteriaId", frameCriteriaId),
                new SqlParameter("@VehicleCriteriaId", vehicleCriteriaId),
                new SqlParameter("@FrameNumber", frameNumber),
                new SqlParameter("@MaxParallelism", maxParallelism),
                new SqlParameter("@MinParallelism", minParallelism),
                new SqlParameter("@Name", name),
                new SqlParameter("@Comment", comment));
        }

        /// <summary>
        /// Executes the delete stored procedure: spgen_FramesCriteriaDelete
        /// </summary>
        /// <param name="frameCriteriaId">Value for the FrameCriteriaId column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        public static void Delete(int frameCriteriaId, SqlConnection connection, SqlTransaction transaction)
        {
            // This deletes one criteria row by its key. Whether a missing id is an error depends
            // on spgen_FramesCriteriaDelete.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_FramesCriteriaDelete", new SqlParameter("@FrameCriteriaId", frameCriteriaId));
        }

        /// <summary>
        /// Executes the delete all by criteria id stored procedure: spgen_FramesCriteriaDeleteAllByVehicleCriteriaId
        /// </summary>
        /// <param name="vehicleCriteriaId">Value for the VehicleCriteriaId column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        public static void DeleteAllByVehicleCriteriaId(int vehicleCriteriaId, SqlConnection connection, SqlTransaction transaction)
        {
            // This removes every criteria row for one VehicleCriteriaId in a single call. Pass the
            // same transaction as related writes so that a failure can roll back the whole group.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_FramesCriteriaDeleteAllByVehicleCriteriaId",
                new SqlParameter("@VehicleCriteriaId", vehicleCriteriaId)
                );
        }

        /// <summary>
        /// Executes the select stored procedure: spgen_FramesCriteriaSelect
        /// </summary>
        /// <param name="frameCriteriaId">Value for the FrameCriteriaId column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        /// <returns>This method returns a value of type SqlDataReader</returns>
        public static SqlDataReader Select(int frameCriteriaId, SqlConnection connection, SqlTransaction transaction)
        {
            // The result columns are expected in the order of the ordinal constants above,
            // FrameCriteriaId = 0 to Comment = 6. The caller must close the returned reader.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_FramesCriteriaSelect", new SqlParameter("@FrameCriteriaId", frameCriteriaId));
        }
        /// <summary>
        /// Executes the select all stored procedure: spgen_FramesCriteriaSelectAll
        /// </summary>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        /// <returns>This method returns a value of type SqlDataReader</returns>
        public static SqlDataReader SelectAll(SqlConnection connection, SqlTransaction transaction)
        {
            // This reads the whole table through one open reader, which holds the connection until
            // the caller closes it.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_FramesCriteriaSelectAll");
        }

        /// <summary>
        /// Executes the select by criteria id stored procedure: spgen_FramesCriteriaSelectByVehicleCriteriaId
        /// </summary>
        /// <param name="vehicleCriteriaId">Value for the VehicleCriteriaId column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        /// <returns>This method returns a value of type SqlDataReader</returns>
        public static SqlDataReader SelectByVehicleCriteriaId(int vehicleCriteriaId, SqlConnection connection, SqlTransaction transaction)
        {
            // Readers of this result use the ordinal constants of this class, so the procedure
            // must return the columns in that order. A VehicleCriteriaId with no rows gives an
            // empty reader.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_FramesCriteriaSelectByVehicleCriteriaId", new SqlParameter("@VehicleCriteriaId", vehicleCriteriaId));
        }
    }
}
