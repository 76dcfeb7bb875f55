/*
 * Wraps one table's stored procedures behind static methods that send typed values as named SQL
 * parameters. Each method takes an open connection and a transaction from the caller and passes
 * both straight to DatabaseUtility, so several calls can share one transaction that the caller
 * commits or rolls back. Writes go through Insert, Update and the two deletes. Reads hand back a
 * live SqlDataReader. The integer constants give each field a fixed position, numbered in the
 * order the parameters are listed.
 */
using System;
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds
{
    public sealed class WheelsCriteriaSql
    {
        /// <summary>
        /// Positions run 0 to 20 in step with the parameter order below, with the row identifier
        /// first; any code that indexes fields by these constants depends on that order staying in
        /// line with the procedures.
        /// </summary>
        public const int WheelCriteriaId = 0;
        public const int Name = 1;
        public const int Comment = 2;
        public const int AxleCriteriaId = 3;
        public const int RightWheel = 4;
        public const int MaxToe = 5;
        public const int MinToe = 6;
        public const int MaxMaxTurnRight = 7;
        public const int MaxMaxTurnLeft = 8;
        public const int MinMaxTurnRight = 9;
        public const int MinMaxTurnLeft = 10;
        public const int MaxCamber = 11;
        public const int MinCamber = 12;
        public const int MaxKPI = 13;
        public const int MinKPI = 14;
        public const int MaxCaster = 15;
        public const int MinCaster = 16;
        public const int MaxTOOTLeft = 17;
        public const int MaxTOOTRight = 18;
        public const int MinTOOTLeft = 19;
        public const int MinTOOTRight = 20;
        /// <summary>
        /// A private constructor stops instances from being made, since every member is static.
        /// </summary>
        private WheelsCriteriaSql() { }
        /// <summary>
        /// Sends the twenty values as parameters named after each argument. It returns the first
        /// column of the first row the procedure yields, converted by Convert.ToInt32. A null
        /// result becomes 0, while a database null or a non-numeric value makes the conversion
        /// throw.
        /// </summary>
        public static int Insert(string name, string comment, int axleCriteriaId, bool rightWheel, double maxToe, double minToe, double maxMaxTurnRight, double maxMaxTurnLeft, double minMaxTurnRight, double minMaxTurnLeft, double maxCamber, double minCamber, double maxKPI, double minKPI, double maxCaster, double minCaster, double maxTOOTLeft, double maxTOOTRight, double minTOOTLeft, double minTOOTRight, SqlConnection connection, SqlTransaction transaction)
        {
            return Convert.ToInt32(CALVENIA.HomeBase.ds.DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_WheelsCriteriaInsert", new SqlParameter[] { new SqlParameter("@Name", name), new SqlParameter("@Comment", comment), new SqlParameter("@AxleCriteriaId", axleCriteriaId), new SqlParameter("@RightWheel", rightWheel), new SqlParameter("@MaxToe", maxToe), new SqlParameter("@MinToe", minToe), new SqlParameter("@MaxMaxTurnRight", maxMaxTurnRight), new SqlParameter("@MaxMaxTurnLeft", maxMaxTurnLeft), new SqlParameter("@MinMaxTurnRight", minMaxTurnRight), new SqlParameter("@MinMaxTurnLeft", minMaxTurnLeft), new SqlParameter("@MaxCamber", maxCamber), new SqlParameter("@MinCamber", minCamber), new SqlParameter("@MaxKPI", maxKPI), new SqlParameter("@MinKPI", minKPI), new SqlParameter("@MaxCaster", maxCaster), new SqlParameter("@MinCaster", minCaster), new SqlParameter("@MaxTOOTLeft", maxTOOTLeft), new SqlParameter("@MaxTOOTRight", maxTOOTRight), new SqlParameter("@MinTOOTLeft", minTOOTLeft), new SqlParameter("@MinTOOTRight", minTOOTRight) }));
        }
        public static void Update(int wheelCriteriaId, string name, string comment, int axleCriteriaId, bool rightWheel, double maxToe, double minToe, double maxMaxTurnRight, double maxMaxTurnLeft, double minMaxTurnRight, double minMaxTurnLeft, double maxCamber, double minCamber, double maxKPI, double minKPI, double maxCaster, double minCaster, double maxTOOTLeft, double maxTOOTRight, double minTOOTLeft, double minTOOTRight, SqlConnection connection, SqlTransaction transaction)
        {
            CALVENIA.HomeBase.ds.DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_WheelsCriteriaUpdate", new SqlParameter[] { new SqlParameter("@WheelCriteriaId", wheelCriteriaId), new SqlParameter("@Name", name), new SqlParameter("@Comment", comment), new SqlParameter("@AxleCriteriaId", axleCriteriaId), new SqlParameter("@RightWheel", rightWheel), new SqlParameter("@MaxToe", maxToe), new SqlParameter("@MinToe", minToe), new SqlParameter("@MaxMaxTurnRight", maxMaxTurnRight), new SqlParameter("@MaxMaxTurnLeft", maxMaxTurnLeft), new SqlParameter("@MinMaxTurnRight", minMaxTurnRight), new SqlParameter("@MinMaxTurnLeft", minMaxTurnLeft), new SqlParameter("@MaxCamber", maxCamber), new SqlParameter("@MinCamber", minCamber), new SqlParameter("@MaxKPI", maxKPI), new SqlParameter("@MinKPI", minKPI), new SqlParameter("@MaxCaster", maxCaster), new SqlParameter("@MinCaster", minCaster), new SqlParameter("@MaxTOOTLeft", maxTOOTLeft), new SqlParameter("@MaxTOOTRight", maxTOOTRight), new SqlParameter("@MinTOOTLeft", minTOOTLeft), new SqlParameter("@MinTOOTRight", minTOOTRight) });
        }
        /// <summary>
        /// Passes only the identifier. The procedure decides which rows go, and the caller's
        /// transaction decides whether that removal is kept.
        /// </summary>
        public static void Delete(int wheelCriteriaId, SqlConnection connection, SqlTransaction transaction)
        {
            CALVENIA.HomeBase.ds.DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_WheelsCriteriaDelete", new SqlParameter[] { new SqlParameter("@WheelCriteriaId", wheelCriteriaId) });
        }
        /// <summary>
        /// Clears every row tied to one axle criteria identifier in one call, for instance before a
        /// new set is inserted in the same transaction.
        /// </summary>
        public static void DeleteAllByAxleCriteriaId(int axleCriteriaId, SqlConnection connection, SqlTransaction transaction)
        {
            CALVENIA.HomeBase.ds.DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_WheelsCriteriaDeleteAllByAxleCriteriaId", new SqlParameter[] { new SqlParameter("@AxleCriteriaId", axleCriteriaId) });
        }
        /// <summary>
        /// The caller owns the returned reader and must close or dispose it before running another
        /// command on the same connection.
        /// </summary>
        public static SqlDataReader Select(int wheelCriteriaId, SqlConnection connection, SqlTransaction transaction)
        {
            return CALVENIA.HomeBase.ds.DatabaseUtility.ExecuteReader(connection, transaction, "spgen_WheelsCriteriaSelect", new SqlParameter[] { new SqlParameter("@WheelCriteriaId", wheelCriteriaId) });
        }
        /// <summary>
        /// Uses the DatabaseUtility overload that takes no parameter array, because this procedure
        /// needs no arguments.
        /// </summary>
        public static SqlDataReader SelectAll(SqlConnection connection, SqlTransaction transaction)
        {
            return CALVENIA.HomeBase.ds.DatabaseUtility.ExecuteReader(connection, transaction, "spgen_WheelsCriteriaSelectAll");
        }
        /// <summary>
        /// Filters by the axle criteria identifier. As with Select, the caller must close the
        /// reader it gets back.
        /// </summary>
        public static SqlDataReader SelectByAxleCriteriaId(int axleCriteriaId, SqlConnection connection, SqlTransaction transaction)
        {
            return CALVENIA.HomeBase.ds.DatabaseUtility.ExecuteReader(connection, transaction, "spgen_WheelsCriteriaSelectByAxleCriteriaId", new SqlParameter[] { new SqlParameter("@AxleCriteriaId", axleCriteriaId) });
        }
    }
}
