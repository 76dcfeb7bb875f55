using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// Static data access for the [AxlesCriteria] table over a SQLite connection. The integer
    /// constants are zero-based column ordinals, not stored values. They follow the column order of
    /// the SELECT in SelectByFrameCriteriaId: [AxleCriteriaId] is 0, [FrameCriteriaId] is 1, and so
    /// on up to [MinTwinSteerParallelism] at 32. Callers can pass them to reader getters, for
    /// example reader.GetDouble(AxlesCriteriaSQLite.MaxRatio) reads ordinal 29. Adding, removing or
    /// reordering a column in that SELECT shifts every later ordinal, so these constants must be
    /// renumbered in the same change. The constants are also mirrored one for one in
    /// AxlesCriteriaSql, so both classes must change together. Every method takes the caller's
    /// connection and transaction and never opens, commits or disposes them, so the caller decides
    /// the unit of work.
    /// </summary>
    public sealed class AxlesCriteriaSQLite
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
        private AxlesCriteriaSQLite()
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
            SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Writes one row with every criteria column listed explicitly. [AxleCriteriaId] is
            // left out, so the database has to supply it. Each @name in the VALUES list must match
            // one SQLiteParameter name below, and the column and value lists must stay in the same
            // order. Putting two columns in the wrong order would store, for example, a max limit
            // in the min column without any error, because most of these values are doubles. The
            // values travel as parameters rather than being pasted into the SQL text, so quotes in
            // name, manufacturer, model or comment are stored as written. The driven and doMeasure
            // flags are passed as bool and stored through the provider's boolean mapping. Nothing
            // here checks that a Max value is at least its Min partner, so a reversed range is
            // stored as given. The scalar result is converted with Convert.ToInt32, which throws
            // if it cannot be turned into an int.
            return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, @"INSERT INTO [AxlesCriteria] (
                                [FrameCriteriaId],
                                [MaxTwinsteerPlay],
                                [MinTwinsteerPlay],
                                [MaxAxlePlay],
                                [MinAxlePlay],
                                [Driven],
                                [MaxToeCentrePoint],
                                [MinToeCentrePoint],
                                [Name],
                                [Manufacturer],
                                [Model],
                                [Comment],
                                [AxleType],
                                [AxleNumber],
                                [DoMeasure],
                                [FrontDistance],
                                [MaxTotalToe],
                                [MinTotalToe],
                                [MaxToot20Left],
                                [MinToot20Left],
                                [MaxToot20Right],
                                [MinToot20Right],
                                [MaxTootMaxLeft],
                                [MinTootMaxLeft],
                                [MaxTootMaxRight],
                                [MinTootMaxRight],
                                [MaxOutOfSquare],
                                [MinOutOfSquare],
                                [MaxRatio],
                                [MinRatio],
                                [MaxTwinSteerParallelism],
                                [MinTwinSteerParallelism]
                            ) VALUES(
                                @FrameCriteriaId,
                                @MaxTwinsteerPlay,
                                @MinTwinsteerPlay,
                                @MaxAxlePlay,
                                @MinAxlePlay,
                                @Driven,
                                @MaxToeCentrePoint,
                                @MinToeCentrePoint,
                                @Name,
                                @Manufacturer,
                                @Model,
                                @Comment,
                                @AxleType,
                                @AxleNumber,
                                @DoMeasure,
                                @FrontDistance,
                                @MaxTotalToe,
                                @MinTotalToe,
                                @MaxToot20Left,
                                @MinToot20Left,
                                @MaxToot20Right,
                                @MinToot20Right,
                                @MaxTootMaxLeft,
                                @MinTootMaxLeft,
                                @MaxTootMaxRight,
                                @MinTootMaxRight,
                                @MaxOutOfSquare,
                                @MinOutOfSquare,
                                @MaxRatio,
                                @MinRatio,
                                @MaxTwinSteerParallelism,
                                @MinTwinSteerParallelism
                            ) RETURNING rowid",
                    new SQLiteParameter("@FrameCriteriaId", frameCriteriaId),
                    new SQLiteParameter("@MaxTwinsteerPlay", maxTwinsteerPlay),
                    new SQLiteParameter("@MinTwinsteerPlay", minTwinsteerPlay),
                    new SQLiteParameter("@MaxAxlePlay", maxAxlePlay),
                    new SQLiteParameter("@MinAxlePlay", minAxlePlay),
                    new SQLiteParameter("@Driven", driven),
                    new SQLiteParameter("@MaxToeCentrePoint", maxToeCentrePoint),
                    new SQLiteParameter("@MinToeCentrePoint", minToeCentrePoint),
                    new SQLiteParameter("@Name", name),
                    new SQLiteParameter("@Manufacturer", manufacturer),
                    new SQLiteParameter("@Model", model),
                    new SQLiteParameter("@Comment", comment),
                    new SQLiteParameter("@AxleType", axleType),
                    new SQLiteParameter("@AxleNumber", axleNumber),
                    new SQLiteParameter("@DoMeasure", doMeasure),
                    new SQLiteParameter("@FrontDistance", frontDistance),
                    new SQLiteParameter("@MaxTotalToe", maxTotalToe),
                    new SQLiteParameter("@MinTotalToe", minTotalToe),
                    new SQLiteParameter("@MaxToot20Left", maxToot20Left),
                    new SQLiteParameter("@MinToot20Left", minToot20Left),
                    new SQLiteParameter("@MaxToot20Right", maxToot20Right),
                    new SQLiteParameter("@MinToot20Right", minToot20Right),
                    new SQLiteParameter("@MaxTootMaxLeft", maxTootMaxLeft),
                    new SQLiteParameter("@MinTootMaxLeft", minTootMaxLeft),
                    new SQLiteParameter("@MaxTootMaxRight", maxTootMaxRight),
                    new SQLiteParameter("@MinTootMaxRight", minTootMaxRight),
                    new SQLiteParameter("@MaxOutOfSquare", maxOutOfSquare),
                    new SQLiteParameter("@MinOutOfSquare", minOutOfSquare),
                    new SQLiteParameter("@MaxRatio", maxRatio),
                    new SQLiteParameter("@MinRatio", minRatio),
                    new SQLiteParameter("@MaxTwinSteerParallelism", maxTwinSteerParallelism),
                    new SQLiteParameter("@MinTwinSteerParallelism", minTwinSteerParallelism)));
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
            SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Sends the full set of 33 values, the key plus all 32 criteria columns, so an update
            // replaces every column rather than only the changed ones. A caller that wants to
            // change one limit must first read the row and pass every other value back unchanged.
            // Otherwise those columns are overwritten with whatever was passed, such as 0 or null.
            // axleCriteriaId picks the row, and frameCriteriaId is written as data, so this call
            // can move an axle criteria row to another frame criteria. The parameter names must
            // stay the same as the ones used by Insert and the SQL Server class, because both back
            // ends are driven by the same parameter names.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "UPDATE AxlesCriteria SET FrameCriteriaId = @FrameCriteriaId, MaxTwinsteerPlay = @MaxTwinsteerPlay, MinTwinsteerPlay = @MinTwinsteerPlay, MaxAxlePlay = @MaxAxlePlay, MinAxlePlay = @MinAxlePlay, Driven = @Driven, MaxToeCentrePoint = @MaxToeCentrePoint, MinToeCentrePoint = @MinToeCentrePoint, Name = @Name, Manufacturer = @Manufacturer, Model = @Model, Comment = @Comment, AxleType = @AxleType, AxleNumber = @AxleNumber, DoMeasure = @DoMeasure, FrontDistance = @FrontDistance, MaxTotalToe = @MaxTotalToe, MinTotalToe = @MinTotalToe, MaxToot20Left = @MaxToot20Left, MinToot20Left = @MinToot20Left, MaxToot20Right = @MaxToot20Right, MinToot20Right = @MinToot20Right, MaxTootMaxLeft = @MaxTootMaxLeft, MinTootMaxLeft = @MinTootMaxLeft, MaxTootMaxRight = @MaxTootMaxRight, MinTootMaxRight = @MinTootMaxRight, MaxOutOfSquare = @MaxOutOfSquare, MinOutOfSquare = @MinOutOfSquare, MaxRatio = @MaxRatio, MinRatio = @MinRatio, MaxTwinSteerParallelism = @MaxTwinSteerParallelism, MinTwinSteerParallelism = @MinTwinSteerParallelism WHERE AxleCriteriaId = @AxleCriteriaId",
                    new SQLiteParameter("@AxleCriteriaId", axleCriteriaId),
                    new SQLiteParameter("@FrameCriteriaId", frameCriteriaId),
                    new SQLiteParameter("@MaxTwinsteerPlay", maxTwinsteerPlay),
                    new SQLiteParameter("@MinTwinsteerPlay", minTwinsteerPlay),
                    new SQLiteParameter("@MaxAxlePlay", maxAxlePlay),
                    new SQLiteParameter("@MinAxlePlay", minAxlePlay),
                    new SQLiteParameter("@Driven", driven),
                    new SQLiteParameter("@MaxToeCentrePoint", maxToeCentrePoint),
                    new SQLiteParameter("@MinToeCentrePoint", minToeCentrePoint),
                    new SQLiteParameter("@Name", name),
                    new SQLiteParameter("@Manufacturer", manufacturer),
                    new SQLiteParameter("@Model", model),
                    new SQLiteParameter("@Comment", comment),
                    new SQLiteParameter("@AxleType", axleType),
                    new SQLiteParameter("@AxleNumber", axleNumber),
                    new SQLiteParameter("@DoMeasure", doMeasure),
                    new SQLiteParameter("@FrontDistance", frontDistance),
                    new SQLiteParameter("@MaxTotalToe", maxTotalToe),
                    new SQLiteParameter("@MinTotalToe", minTotalToe),
                    new SQLiteParameter("@MaxToot20Left", maxToot20Left),
                    new SQLiteParameter("@MinToot20Left", minToot20Left),
                    new SQLiteParameter("@MaxToot20Right", maxToot20Right),
                    new SQLiteParameter("@MinToot20Right", minToot20Right),
                    new SQLiteParameter("@MaxTootMaxLeft", maxTootMaxLeft),
                    new SQLiteParameter("@MinTootMaxLeft", minTootMaxLeft),
                    new SQLiteParameter("@MaxTootMaxRight", maxTootMaxRight),
                    new SQLiteParameter("@MinTootMaxRight", minTootMaxRight),
                    new SQLiteParameter("@MaxOutOfSquare", maxOutOfSquare),
                    new SQLiteParameter("@MinOutOfSquare", minOutOfSquare),
                    new SQLiteParameter("@MaxRatio", maxRatio),
                    new SQLiteParameter("@MinRatio", minRatio),
                    new SQLiteParameter("@MaxTwinSteerParallelism", maxTwinSteerParallelism),
                    new SQLiteParameter("@MinTwinSteerParallelism", minTwinSteerParallelism));
        }

        /// <summary>
        /// Delete information from the [AxlesCriteria] reference table
        /// </summary>
        /// <param name="axleCriteriaId">Axle criteria unique identifier</param>
        public static void Delete(int axleCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Removes the single row with this key. Whether a missing key is an error depends on
            // the command behind the name, because this method returns nothing and reports no row
            // count.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM AxlesCriteria WHERE AxleCriteriaId = @AxleCriteriaId",
                    new SQLiteParameter("@AxleCriteriaId", axleCriteriaId));
        }

        /// <summary>
        /// Delete information from the [AxlesCriteria] reference table
        /// </summary>
        /// <param name="frameCriteriaId">Frame criteria unique identifier</param>
        public static void DeleteAllByFrameCriteriaId(int frameCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Removes every axle criteria row for one frame criteria. This lets a frame's axle
            // list be cleared in one call, for example before its axles are written again, or
            // before the frame criteria row itself is removed. Running it inside the same
            // transaction as the follow-up inserts keeps a failure from leaving a frame with no
            // axles.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM AxlesCriteria WHERE FrameCriteriaId = @FrameCriteriaId",
                    new SQLiteParameter("@FrameCriteriaId", frameCriteriaId));
        }

        /// <summary>
        /// Select a specific record from [AxlesCriteria] reference table
        /// </summary>
        /// <param name="axleCriteriaId">Axle criteria unique identifier</param>
        /// <returns>DataReader based on the query</returns>
        public static SQLiteDataReader Select(int axleCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Returns an open reader for the row with this key. The caller owns the reader and
            // must dispose it. The caller should not issue more commands on the same connection
            // while the reader is still open. An unknown key gives a reader whose first Read
            // returns false, not an exception. The column ordinal constants above assume the same
            // column order as SelectByFrameCriteriaId.
            return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT * FROM AxlesCriteria WHERE AxleCriteriaId = @AxleCriteriaId",
                    new SQLiteParameter("@AxleCriteriaId", axleCriteriaId));
        }

        /// <summary>
        /// Select all from [AxlesCriteria] reference table
        /// </summary>
        /// <returns>DataReader based on the query</returns>
        public static SQLiteDataReader SelectAll(SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Returns an open reader over every row in the table, from every frame criteria, with
            // no filter. The caller owns the reader and must dispose it before reusing the
            // connection for other commands.
            return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT * FROM AxlesCriteria");
        }

        /// <summary>
        /// Select by Frame Criteria from [AxlesCriteria] reference table
        /// </summary>
        public static SQLiteDataReader SelectByFrameCriteriaId(int frameCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // This column list sets the meaning of the ordinal constants at the top of the class.
            // The first column is 0 and the last is 32, and each position must keep matching its
            // constant. New columns should be added at the end, and the constants and the SQL
            // Server class updated, so that existing ordinals keep pointing at the same data. No
            // ORDER BY is given, so the order of the axles in the result is not defined. Callers
            // that need axles in order should sort by the [AxleNumber] ordinal (14) themselves. A
            // frame criteria id with no axles gives an empty reader, not null.
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT
                                                                            [AxleCriteriaId],
                                                                            [FrameCriteriaId],
                                                                            [MaxTwinsteerPlay],
                                                                            [MinTwinsteerPlay],
                                                                            [MaxAxlePlay],
                                                                            [MinAxlePlay],
                                                                            [Driven],
                                                                            [MaxToeCentrePoint],
                                                                            [MinToeCentrePoint],
                                                                            [Name],
                                                                            [Manufacturer],
                                                                            [Model],
                                                                            [Comment],
                                                                            [AxleType],
                                                                            [AxleNumber],
                                                                            [DoMeasure],
                                                                            [FrontDistance],
                                                                            [MaxTotalToe],
                                                                            [MinTotalToe],
                                                                            [MaxToot20Left],
                                                                            [MinToot20Left],
                                                                            [MaxToot20Right],
                                                                            [MinToot20Right],
                                                                            [MaxTootMaxLeft],
                                                                            [MinTootMaxLeft],
                                                                            [MaxTootMaxRight],
                                                                            [MinTootMaxRight],
                                                                            [MaxOutOfSquare],
                                                                            [MinOutOfSquare],
                                                                            [MaxRatio],
                                                                            [MinRatio],
                                                                            [MaxTwinSteerParallelism],
                                                                            [MinTwinSteerParallelism]
                                                                        FROM
                                                                            [AxlesCriteria]
                                                                        WHERE
                                                                            [FrameCriteriaId] = @FrameCriteriaId",
                                                                            new SQLiteParameter("@FrameCriteriaId", frameCriteriaId));
        }
    }
}
