using System;
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// Static data access for the [AxlesCriteria] table over SQL Server. It has the same method set
    /// and the same column ordinal constants as AxlesCriteriaSQLite, so callers can switch back
    /// ends without changing how they read rows. The constants are zero-based reader ordinals, so
    /// [AxleCriteriaId] is 0 and [MinTwinSteerParallelism] is 32. They must keep matching the
    /// column order returned by the select commands, and must be kept the same as the SQLite class.
    /// The caller passes in the connection and transaction, and this class never opens, commits or
    /// disposes them.
    /// </summary>
    public sealed class AxlesCriteriaSql
    {
        /// <summary>
        /// Axle criteria unique identifier
        /// </summary>
        public const int AxleCriteriaId = 0;

        /// <summary>
        /// Frame criteria unique identifier
        /// </summary>
        public const int FrameCriteriaId = 1;

        /// <summary>
        /// Maximum twinsteer play allowed in measurement
        /// </summary>
        public const int MaxTwinsteerPlay = 2;

        /// <summary>
        /// Minimum twinsteer play allowed in measurement
        /// </summary>
        public const int MinTwinsteerPlay = 3;

        /// <summary>
        /// Maximum axle play allowed in measurement
        /// </summary>
        public const int MaxAxlePlay = 4;

        /// <summary>
        /// Minimum axle play allowed in measurement
        /// </summary>
        public const int MinAxlePlay = 5;

        /// <summary>
        /// Driven indicates whether or not the axle is driven
        /// </summary>
        public const int Driven = 6;

        /// <summary>
        /// Maximum toe allowed at center point of axle
        /// </summary>
        public const int MaxToeCentrePoint = 7;

        /// <summary>
        /// Minimum toe allowed at center point of axle
        /// </summary>
        public const int MinToeCentrePoint = 8;

        /// <summary>
        /// Name of the axle criteria
        /// </summary>
        public const int Name = 9;

        /// <summary>
        /// Manufacturer of the axle
        /// </summary>
        public const int Manufacturer = 10;

        /// <summary>
        /// Model of the axle
        /// </summary>
        public const int Model = 11;

        /// <summary>
        /// Comment about the axle
        /// </summary>
        public const int Comment = 12;

        /// <summary>
        /// Axle Type
        /// </summary>
        public const int AxleType = 13;

        /// <summary>
        /// Axle number
        /// </summary>
        public const int AxleNumber = 14;

        /// <summary>
        /// Determines whether or not to take a measurement
        /// </summary>
        public const int DoMeasure = 15;

        /// <summary>
        /// Distance from the front of the axle
        /// </summary>
        public const int FrontDistance = 16;

        /// <summary>
        /// Maximum total toe allowed
        /// </summary>
        public const int MaxTotalToe = 17;

        /// <summary>
        /// Minimum total toe allowed
        /// </summary>
        public const int MinTotalToe = 18;

        /// <summary>
        /// Maximum toe-20 left allowed
        /// </summary>
        public const int MaxToot20Left = 19;

        /// <summary>
        /// Minimum toe-20 left allowed
        /// </summary>
        public const int MinToot20Left = 20;

        /// <summary>
        /// Maximum toe-20 right allowed
        /// </summary>
        public const int MaxToot20Right = 21;

        /// <summary>
        /// Minimum toe-20 right allowed
        /// </summary>
        public const int MinToot20Right = 22;

        /// <summary>
        /// Maximum toe-max left allowed
        /// </summary>
        public const int MaxTootMaxLeft = 23;

        /// <summary>
        /// Minimum toe-max left allowed
        /// </summary>
        public const int MinTootMaxLeft = 24;

        /// <summary>
        /// Maximum toe-max right allowed
        /// </summary>
        public const int MaxTootMaxRight = 25;

        /// <summary>
        /// Minimum toe-max right allowed
        /// </summary>
        public const int MinTootMaxRight = 26;

        /// <summary>
        /// Maximum out-of-square allowed
        /// </summary>
        public const int MaxOutOfSquare = 27;

        /// <summary>
        /// Minimum out-of-square allowed
        /// </summary>
        public const int MinOutOfSquare = 28;

        /// <summary>
        /// Maximum ratio allowed
        /// </summary>
        public const int MaxRatio = 29;

        /// <summary>
        /// Minimum ratio allowed
        /// </summary>
        public const int MinRatio = 30;

        /// <summary>
        /// Maximum twinstreer parallelism allowed
        /// </summary>
        public const int MaxTwinSteerParallelism = 31;

        /// <summary>
        /// Minimum twinsteer parallelism allowed
        /// </summary>
        public const int MinTwinSteerParallelism = 32;

        /// <summary>
        /// Prevent direct instantiation.
        /// </summary>
        private AxlesCriteriaSql()
        {
        }

        /// <summary>
        /// Insert information into the [AxlesCriteria] reference table
        /// </summary>
        /// <param name="frameCriteriaId">Frame criteria unique identifier</param>
        /// <param name="maxTwinsteerPlay">Maximum twinsteer play allowed in measurement</param>
        /// <param name="minTwinsteerPlay">Minimum twinsteer play allowed in measurement</param>
        /// <param name="maxAxlePlay">Maximum axle play allowed in measurement</param>
        /// <param name="minAxlePlay">Minimum axle play allowed in measurement</param>
        /// <param name="driven">Driven indicates whether or not the axle is driven</param>
        /// <param name="maxToeCentrePoint">Maximum toe allowed at center point of axle</param>
        /// <param name="minToeCentrePoint">Minimum toe allowed at center point of axle</param>
        /// <param name="name">Name of the axle criteria</param>
        /// <param name="manufacturer">Manufacturer of the axle</param>
        /// <param name="model">Model of the axle</param>
        /// <param name="comment">Comment about the axle</param>
        /// <param name="axleType">Axle Type</param>
        /// <param name="axleNumber">Axle number</param>
        /// <param name="doMeasure">Determines whether or not to take a measurement</param>
        /// <param name="frontDistance">Distance from the front of the axle</param>
        /// <param name="maxTotalToe">Maximum total toe allowed</param>
        /// <param name="minTotalToe">Minimum total toe allowed</param>
        /// <param name="maxToot20Left">Maximum toe-20 left allowed</param>
        /// <param name="minToot20Left">Minimum toe-20 left allowed</param>
        /// <param name="maxToot20Right">Maximum toe-20 right allowed</param>
        /// <param name="minToot20Right">Minimum toe-20 right allowed</param>
        /// <param name="maxTootMaxLeft">Maximum toe-max left allowed</param>
        /// <param name="minTootMaxLeft">Minimum toe-max left allowed</param>
        /// <param name="maxTootMaxRight">Maximum toe-max right allowed</param>
        /// <param name="minTootMaxRight">Minimum toe-max right allowed</param>
        /// <param name="maxOutOfSquare">Maximum out-of-square allowed</param>
        /// <param name="minOutOfSquare">Minimum out-of-square allowed</param>
        /// <param name="maxRatio">Maximum ratio allowed</param>
        /// <param name="minRatio">Minimum ratio allowed</param>
        /// <param name="maxTwinSteerParallelism">Maximum twinstreer parallelism allowed</param>
        /// <param name="minTwinSteerParallelism">Minimum twinsteer parallelism allowed</param>
        public static int Insert(int frameCriteriaId, double maxTwinsteerPlay, double minTwinsteerPlay,
            double maxAxlePlay, double minAxlePlay, bool driven, double maxToeCentrePoint,
            double minToeCentrePoint, string name, string manufacturer, string model, string comment,
            int axleType, int axleNumber, bool doMeasure, double frontDistance, double maxTotalToe,
            double minTotalToe, double maxToot20Left, double minToot20Left, double maxToot20Right,
            double minToot20Right, double maxTootMaxLeft, double minTootMaxLeft, double maxTootMaxRight,
            double minTootMaxRight, double maxOutOfSquare, double minOutOfSquare, double maxRatio,
            double minRatio, double maxTwinSteerParallelism, double minTwinSteerParallelism,
            SqlConnection connection, SqlTransaction transaction)
        {
            // Inserts through the command named spgen_AxlesCriteriaInsert instead of inline SQL.
            // The SqlParameter names must match that command's parameter names exactly, so
            // renaming a C# argument is safe but renaming the "@..." string is not. No
            // @AxleCriteriaId is sent, so the key comes from the database. The single scalar value
            // returned by the command is converted with Convert.ToInt32, which throws if that
            // value cannot be converted. Max and Min pairs are not checked against each other
            // here.
            return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_AxlesCriteriaInsert",
                    new SqlParameter("@FrameCriteriaId", frameCriteriaId),
                    new SqlParameter("@MaxTwinsteerPlay", maxTwinsteerPlay),
                    new SqlParameter("@MinTwinsteerPlay", minTwinsteerPlay),
                    new SqlParameter("@MaxAxlePlay", maxAxlePlay),
                    new SqlParameter("@MinAxlePlay", minAxlePlay),
                    new SqlParameter("@Driven", driven),
                    new SqlParameter("@MaxToeCentrePoint", maxToeCentrePoint),
                    new SqlParameter("@MinToeCentrePoint", minToeCentrePoint),
                    new SqlParameter("@Name", name),
                    new SqlParameter("@Manufacturer", manufacturer),
                    new SqlParameter("@Model", model),
                    new SqlParameter("@Comment", comment),
                    new SqlParameter("@AxleType", axleType),
                    new SqlParameter("@AxleNumber", axleNumber),
                    new SqlParameter("@DoMeasure", doMeasure),
                    new SqlParameter("@FrontDistance", frontDistance),
                    new SqlParameter("@MaxTotalToe", maxTotalToe),
                    new SqlParameter("@MinTotalToe", minTotalToe),
                    new SqlParameter("@MaxToot20Left", maxToot20Left),
                    new SqlParameter("@MinToot20Left", minToot20Left),
                    new SqlParameter("@MaxToot20Right", maxToot20Right),
                    new SqlParameter("@MinToot20Right", minToot20Right),
                    new SqlParameter("@MaxTootMaxLeft", maxTootMaxLeft),
                    new SqlParameter("@MinTootMaxLeft", minTootMaxLeft),
                    new SqlParameter("@MaxTootMaxRight", maxTootMaxRight),
                    new SqlParameter("@MinTootMaxRight", minTootMaxRight),
                    new SqlParameter("@MaxOutOfSquare", maxOutOfSquare),
                    new SqlParameter("@MinOutOfSquare", minOutOfSquare),
                    new SqlParameter("@MaxRatio", maxRatio),
                    new SqlParameter("@MinRatio", minRatio),
                    new SqlParameter("@MaxTwinSteerParallelism", maxTwinSteerParallelism),
                    new SqlParameter("@MinTwinSteerParallelism", minTwinSteerParallelism)));
        }

        /// <summary>
        /// Update information in the [AxlesCriteria] reference table
        /// </summary>
        /// <param name="axleCriteriaId">Axle criteria unique identifier</param>
        /// <param name="frameCriteriaId">Frame criteria unique identifier</param>
        /// <param name="maxTwinsteerPlay">Maximum twinsteer play allowed in measurement</param>
        /// <param name="minTwinsteerPlay">Minimum twinsteer play allowed in measurement</param>
        /// <param name="maxAxlePlay">Maximum axle play allowed in measurement</param>
        /// <param name="minAxlePlay">Minimum axle play allowed in measurement</param>
        /// <param name="driven">Driven indicates whether or not the axle is driven</param>
        /// <param name="maxToeCentrePoint">Maximum toe allowed at center point of axle</param>
        /// <param name="minToeCentrePoint">Minimum toe allowed at center point of axle</param>
        /// <param name="name">Name of the axle criteria</param>
        /// <param name="manufacturer">Manufacturer of the axle</param>
        /// <param name="model">Model of the axle</param>
        /// <param name="comment">Comment about the axle</param>
        /// <param name="axleType">Axle Type</param>
        /// <param name="axleNumber">Axle number</param>
        /// <param name="doMeasure">Determines whether or not to take a measurement</param>
        /// <param name="frontDistance">Distance from the front of the axle</param>
        /// <param name="maxTotalToe">Maximum total toe allowed</param>
        /// <param name="minTotalToe">Minimum total toe allowed</param>
        /// <param name="maxToot20Left">Maximum toe-20 left allowed</param>
        /// <param name="minToot20Left">Minimum toe-20 left allowed</param>
        /// <param name="maxToot20Right">Maximum toe-20 right allowed</param>
        /// <param name="minToot20Right">Minimum toe-20 right allowed</param>
        /// <param name="maxTootMaxLeft">Maximum toe-max left allowed</param>
        /// <param name="minTootMaxLeft">Minimum toe-max left allowed</param>
        /// <param name="maxTootMaxRight">Maximum toe-max right allowed</param>
        /// <param name="minTootMaxRight">Minimum toe-max right allowed</param>
        /// <param name="maxOutOfSquare">Maximum out-of-square allowed</param>
        /// <param name="minOutOfSquare">Minimum out-of-square allowed</param>
        /// <param name="maxRatio">Maximum ratio allowed</param>
        /// <param name="minRatio">Minimum ratio allowed</param>
        /// <param name="maxTwinSteerParallelism">Maximum twinstreer parallelism allowed</param>
        /// <param name="minTwinSteerParallelism">Minimum twinsteer parallelism allowed</param>
        public static void Update(int axleCriteriaId, int frameCriteriaId, double maxTwinsteerPlay, double minTwinsteerPlay,
            double maxAxlePlay, double minAxlePlay, bool driven, double maxToeCentrePoint,
            double minToeCentrePoint, string name, string manufacturer, string model, string comment,
            int axleType, int axleNumber, bool doMeasure, double frontDistance, double maxTotalToe,
            double minTotalToe, double maxToot20Left, double minToot20Left, double maxToot20Right,
            double minToot20Right, double maxTootMaxLeft, double minTootMaxLeft, double maxTootMaxRight,
            double minTootMaxRight, double maxOutOfSquare, double minOutOfSquare, double maxRatio,
            double minRatio, double maxTwinSteerParallelism, double minTwinSteerParallelism,
            SqlConnection connection, SqlTransaction transaction)
        {
            // This replaces every column of the row picked by axleCriteriaId, so the caller must
            // pass the current values for any field it does not mean to change. frameCriteriaId is
            // written as data, which means this call can move the row to another frame criteria.
            // The parameter names are the same as in the SQLite Update, so both back ends can be
            // fed from the same set of values.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_AxlesCriteriaUpdate",
                    new SqlParameter("@AxleCriteriaId", axleCriteriaId),
                    new SqlParameter("@FrameCriteriaId", frameCriteriaId),
                    new SqlParameter("@MaxTwinsteerPlay", maxTwinsteerPlay),
                    new SqlParameter("@MinTwinsteerPlay", minTwinsteerPlay),
                    new SqlParameter("@MaxAxlePlay", maxAxlePlay),
                    new SqlParameter("@MinAxlePlay", minAxlePlay),
                    new SqlParameter("@Driven", driven),
                    new SqlParameter("@MaxToeCentrePoint", maxToeCentrePoint),
                    new SqlParameter("@MinToeCentrePoint", minToeCentrePoint),
                    new SqlParameter("@Name", name),
                    new SqlParameter("@Manufacturer", manufacturer),
                    new SqlParameter("@Model", model),
                    new SqlParameter("@Comment", comment),
                    new SqlParameter("@AxleType", axleType),
                    new SqlParameter("@AxleNumber", axleNumber),
                    new SqlParameter("@DoMeasure", doMeasure),
                    new SqlParameter("@FrontDistance", frontDistance),
                    new SqlParameter("@MaxTotalToe", maxTotalToe),
                    new SqlParameter("@MinTotalToe", minTotalToe),
                    new SqlParameter("@MaxToot20Left", maxToot20Left),
                    new SqlParameter("@MinToot20Left", minToot20Left),
                    new SqlParameter("@MaxToot20Right", maxToot20Right),
                    new SqlParameter("@MinToot20Right", minToot20Right),
                    new SqlParameter("@MaxTootMaxLeft", maxTootMaxLeft),
                    new SqlParameter("@MinTootMaxLeft", minTootMaxLeft),
                    new SqlParameter("@MaxTootMaxRight", maxTootMaxRight),
                    new SqlParameter("@MinTootMaxRight", minTootMaxRight),
                    new SqlParameter("@MaxOutOfSquare", maxOutOfSquare),
                    new SqlParameter("@MinOutOfSquare", minOutOfSquare),
                    new SqlParameter("@MaxRatio", maxRatio),
                    new SqlParameter("@MinRatio", minRatio),
                    new SqlParameter("@MaxTwinSteerParallelism", maxTwinSteerParallelism),
                    new SqlParameter("@MinTwinSteerParallelism", minTwinSteerParallelism));
        }

        /// <summary>
        /// Delete information from the [AxlesCriteria] reference table
        /// </summary>
        /// <param name="axleCriteriaId">Axle criteria unique identifier</param>
        public static void Delete(int axleCriteriaId, SqlConnection connection, SqlTransaction transaction)
        {
            // Removes one row by key. No row count comes back, so a caller cannot tell from this
            // call whether a row existed.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_AxlesCriteriaDelete",
                    new SqlParameter("@AxleCriteriaId", axleCriteriaId));
        }

        /// <summary>
        /// Delete information from the [AxlesCriteria] reference table
        /// </summary>
        /// <param name="frameCriteriaId">Frame criteria unique identifier</param>
        public static void DeleteAllByFrameCriteriaId(int frameCriteriaId, SqlConnection connection, SqlTransaction transaction)
        {
            // Removes all axle rows linked to one frame criteria. Running it in the same
            // transaction as the frame's replacement axle inserts means a rollback restores the
            // old set of axles.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_AxlesCriteriaDeleteAllByFrameCriteriaId",
                    new SqlParameter("@FrameCriteriaId", frameCriteriaId));
        }

        /// <summary>
        /// Select a specific record from [AxlesCriteria] reference table
        /// </summary>
        /// <param name="axleCriteriaId">Axle criteria unique identifier</param>
        /// <returns>DataReader based on the query</returns>
        public static SqlDataReader Select(int axleCriteriaId, SqlConnection connection, SqlTransaction transaction)
        {
            // The caller owns the returned reader and must dispose it. With SqlClient, a
            // connection without multiple active result sets allows only one open reader at a
            // time, so further commands on this connection fail until the reader is closed. An
            // unknown key gives an empty reader.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_AxlesCriteriaSelect",
                    new SqlParameter("@AxleCriteriaId", axleCriteriaId));
        }

        /// <summary>
        /// Select all from [AxlesCriteria] reference table
        /// </summary>
        /// <returns>DataReader based on the query</returns>
        public static SqlDataReader SelectAll(SqlConnection connection, SqlTransaction transaction)
        {
            // Returns every axle criteria row across all frame criteria. The same rule applies:
            // dispose the reader before running other commands on the connection.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_AxlesCriteriaSelectAll");
        }

        /// <summary>
        /// Select by Frame Criteria from [AxlesCriteria] reference table
        /// </summary>
        /// <returns>DataReader based on the query</returns>
        public static SqlDataReader SelectByFrameCriteriaId(int frameCriteriaId, SqlConnection connection, SqlTransaction transaction)
        {
            // The columns returned by this command must come back in the order of the ordinal
            // constants above, from [AxleCriteriaId] at 0 to [MinTwinSteerParallelism] at 32. That
            // keeps readers from both back ends working the same way. A frame criteria with no
            // axles gives an empty reader.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_AxlesCriteriaSelectByFrameCriteriaId",
                    new SqlParameter("@FrameCriteriaId", frameCriteriaId));
        }
    }
}
