using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// Summary for FramesCriteriaSQLite.
    /// </summary>
    public sealed class FramesCriteriaSQLite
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
        private FramesCriteriaSQLite()
        { }
        
        /// <summary>
        /// Inserts a row into the FramesCriteria table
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
        public static int Insert(int vehicleCriteriaId, int frameNumber, double maxParallelism, double minParallelism, string name, string comment, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // The inserted columns must match the @ names of the parameters below, because SQLite
            // binds these by name, not by list order. FrameCriteriaId is left out so the table
            // assigns it. Nothing here checks that MinParallelism is at most MaxParallelism, so a
            // reversed pair is stored exactly as given.
            return System.Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, @"INSERT INTO [FramesCriteria] (
                    [VehicleCriteriaId],
                    [FrameNumber],
                    [MaxParallelism],
                    [MinParallelism],
                    [Name],
                    [Comment])
                VALUES(
                    @VehicleCriteriaId,
                    @FrameNumber,
                    @MaxParallelism,
                    @MinParallelism,
                    @Name,
                    @Comment
                ) RETURNING rowid",
                new SQLiteParameter("@VehicleCriteriaId", vehicleCriteriaId),
                new SQLiteParameter("@FrameNumber", frameNumber),
                new SQLiteParameter("@MaxParallelism", maxParallelism),
                new SQLiteParameter("@MinParallelism", minParallelism),
                new SQLiteParameter("@Name", name),
                new SQLiteParameter("@Comment", comment)));
        }

        /// <summary>
        /// Updates a row of the FramesCriteria table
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
        public static void Update(int frameCriteriaId, int vehicleCriteriaId, int frameNumber, double maxParallelism, double minParallelism, string name, string comment, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Every column except the key is overwritten, so callers must pass the full current
            // row and not only the fields they changed. An id that matches no row updates nothing
            // and raises no error. Parameters bind by @ name, so @FrameCriteriaId may come first
            // in the list even though it is used last in the WHERE clause.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, @"UPDATE
                                                                            [FramesCriteria]
                                                                        SET
                                                                            [VehicleCriteriaId] = @VehicleCriteriaId,
                                                                            [FrameNumber] = @FrameNumber,
                                                                            [MaxParallelism] = @MaxParallelism,
                                                                            [MinParallelism] = @MinParallelism,
                                                                            [Name] = @Name,
                                                                            [Comment] = @Comment
                                                                        WHERE
                                                                             [FrameCriteriaId] = @FrameCriteriaId",
                new SQLiteParameter("@FrameCriteriaId", frameCriteriaId),
                new SQLiteParameter("@VehicleCriteriaId", vehicleCriteriaId),
                new SQLiteParameter("@FrameNumber", frameNumber),
                new SQLiteParameter("@MaxParallelism", maxParallelism),
                new SQLiteParameter("@MinParallelism", minParallelism),
                new SQLiteParameter("@Name", name),
                new SQLiteParameter("@Comment", comment));
        }

        /// <summary>
        /// Executes the delete stored procedure: spgen_FramesCriteriaDelete
        /// </summary>
        /// <param name="frameCriteriaId">Value for the FrameCriteriaId column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        public static void Delete(int frameCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM FramesCriteria WHERE FrameCriteriaId = @FrameCriteriaId",
                new SQLiteParameter("@FrameCriteriaId", frameCriteriaId));
        }

        /// <summary>
        /// Executes the delete all by criteria id stored procedure: spgen_FramesCriteriaDeleteAllByVehicleCriteriaId
        /// </summary>
        /// <param name="vehicleCriteriaId">Value for the VehicleCriteriaId column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        public static void DeleteAllByVehicleCriteriaId(int vehicleCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM FramesCriteria WHERE VehicleCriteriaId = @VehicleCriteriaId",
                new SQLiteParameter("@VehicleCriteriaId", vehicleCriteriaId)
                );
        }

        /// <summary>
        /// Executes the select stored procedure: spgen_FramesCriteriaSelect
        /// </summary>
        /// <param name="frameCriteriaId">Value for the FrameCriteriaId column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        /// <returns>This method returns a value of type SQLiteDataReader</returns>
        public static SQLiteDataReader Select(int frameCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT * FROM FramesCriteria WHERE FrameCriteriaId = @FrameCriteriaId",
                new SQLiteParameter("@FrameCriteriaId", frameCriteriaId));
        }
        /// <summary>
        /// Executes the select all stored procedure: spgen_FramesCriteriaSelectAll
        /// </summary>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        /// <returns>This method returns a value of type SQLiteDataReader</returns>
        public static SQLiteDataReader SelectAll(SQLiteConnection connection, SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT * FROM FramesCriteria");
        }

        /// <summary>
        /// Selects the rows of the FramesCriteria table with the given VehicleCriteriaId
        /// </summary>
        /// <param name="vehicleCriteriaId">Value for the VehicleCriteriaId column.</param>
        /// <param name="connection">DbConnection instance to act upon</param>
        /// <param name="transaction">DbTransaction instance to act upon</param>
        /// <returns>This method returns a value of type SQLiteDataReader</returns>
        public static SQLiteDataReader SelectByVehicleCriteriaId(int vehicleCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // The SELECT list order must stay the same as the ordinal constants at the top of this
            // class, from FrameCriteriaId = 0 to Comment = 6. Readers index columns by those
            // constants, so reordering or inserting a column here shifts every later index. An id
            // with no rows gives an empty reader, not null. The caller owns the reader and must
            // close it, because an open reader keeps the connection busy.
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT
                                                                            [FrameCriteriaId],
                                                                            [VehicleCriteriaId],
                                                                            [FrameNumber],
                                                                            [MaxParallelism],
                                                                            [MinParallelism],
                                                                            [Name],
                                                                            [Comment]
                                                                        FROM
                                                                            [FramesCriteria]
                                                                        WHERE
                                                                            [VehicleCriteriaId] = @VehicleCriteriaId",
                new SQLiteParameter("@VehicleCriteriaId", vehicleCriteriaId));
        }
    }
}
