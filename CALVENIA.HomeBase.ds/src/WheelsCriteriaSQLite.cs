/*
 * Stores and reads WheelsCriteria rows in SQLite. Each row ties a name and comment to an axle
 * criteria id, carries a RightWheel flag, and holds sixteen double limits, each a Max or Min.
 * Insert and Update send all of those values as named parameters, Delete and
 * DeleteAllByAxleCriteriaId remove one row or an axle's whole set, and three select methods return
 * open readers. Every method runs on the caller's connection and transaction through
 * DatabaseUtility, so replacing an axle's wheels can commit as one unit, for example
 * DeleteAllByAxleCriteriaId followed by two Insert calls.
 */
using NORVEDEX.Logging.Core;
using CALVENIA.Metadata;
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
    public sealed class WheelsCriteriaSQLite
    {
        /// <summary>
        /// Ordinals follow the explicit column list in SelectByAxleCriteriaId, from WheelCriteriaId
        /// at 0 to MinTOOTRight at 20. For the SELECT * queries in Select and SelectAll, they hold
        /// only if the table declares its columns in this order.
        /// </summary>
        public const int WheelCriteriaId         = 0;
        public const int Name                    = 1;
        public const int Comment                 = 2;
        public const int AxleCriteriaId          = 3;
        public const int RightWheel              = 4;
        /// <summary>
        /// Most limits come in Max-then-Min pairs: Toe at 5 and 6, Camber at 11 and 12, KPI at 13
        /// and 14, Caster at 15 and 16. So reader.GetDouble(MinCamber) reads column 12.
        /// </summary>
        public const int MaxToe                  = 5;
        public const int MinToe                  = 6;
        /// <summary>
        /// The turn limits break that pattern: both MaxMaxTurn sides come first (7 right, 8 left),
        /// then both MinMaxTurn sides (9 right, 10 left).
        /// </summary>
        public const int MaxMaxTurnRight         = 7;
        public const int MaxMaxTurnLeft          = 8;
        public const int MinMaxTurnRight         = 9;
        public const int MinMaxTurnLeft          = 10;
        public const int MaxCamber               = 11;
        public const int MinCamber               = 12;
        public const int MaxKPI                  = 13;
        public const int MinKPI                  = 14;
        public const int MaxCaster               = 15;
        public const int MinCaster               = 16;
        /// <summary>
        /// The TOOT limits also group Max before Min but put left before right: 17 and 18 for Max,
        /// 19 and 20 for Min. The turn limits above put right first.
        /// </summary>
        public const int MaxTOOTLeft             = 17;
        public const int MaxTOOTRight            = 18;
        public const int MinTOOTLeft             = 19;
        public const int MinTOOTRight            = 20;

        /// <summary>
        /// Private so the type cannot be instantiated; every member is static or const.
        /// </summary>
        private WheelsCriteriaSQLite()
        {
        }

        /// <summary>
        /// Values are stored exactly as passed, and nothing here compares a Min with its Max, so a
        /// caller that needs minToe &lt;= maxToe has to check before calling. The result is the new
        /// row's rowid from RETURNING, converted to int, and WheelCriteriaId is left for the table
        /// to supply.
        /// </summary>
        public static int Insert(string name, string comment, int axleCriteriaId, bool rightWheel, double maxToe, double minToe, double maxMaxTurnRight, double maxMaxTurnLeft, double minMaxTurnRight, double minMaxTurnLeft, double maxCamber, double minCamber, double maxKPI, double minKPI, double maxCaster, double minCaster, double maxTOOTLeft, double maxTOOTRight, double minTOOTLeft, double minTOOTRight, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Convert.ToInt32 throws OverflowException if the 64-bit rowid exceeds Int32.MaxValue,
            // rather than wrapping.
            return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction,
                    @"INSERT INTO [WheelsCriteria] (
                    [Name],
                    [Comment],
                    [AxleCriteriaId],
                    [RightWheel],
                    [MaxToe],
                    [MinToe],
                    [MaxMaxTurnRight],
                    [MaxMaxTurnLeft],
                    [MinMaxTurnRight],
                    [MinMaxTurnLeft],
                    [MaxCamber],
                    [MinCamber],
                    [MaxKPI],
                    [MinKPI],
                    [MaxCaster],
                    [MinCaster],
                    [MaxTOOTLeft],
                    [MaxTOOTRight],
                    [MinTOOTLeft],
                    [MinTOOTRight]
                ) VALUES(
                    @Name,
                    @Comment,
                    @AxleCriteriaId,
                    @RightWheel,
                    @MaxToe,
                    @MinToe,
                    @MaxMaxTurnRight,
                    @MaxMaxTurnLeft,
                    @MinMaxTurnRight,
                    @MinMaxTurnLeft,
                    @MaxCamber,
                    @MinCamber,
                    @MaxKPI,
                    @MinKPI,
                    @MaxCaster,
                    @MinCaster,
                    @MaxTOOTLeft,
                    @MaxTOOTRight,
                    @MinTOOTLeft,
                    @MinTOOTRight
                ) RETURNING rowid", 
                new SQLiteParameter("@Name", name),
                new SQLiteParameter("@Comment", comment),
                new SQLiteParameter("@AxleCriteriaId", axleCriteriaId),
                new SQLiteParameter("@RightWheel", rightWheel),
                new SQLiteParameter("@MaxToe", maxToe),
                new SQLiteParameter("@MinToe", minToe),
                new SQLiteParameter("@MaxMaxTurnRight", maxMaxTurnRight),
                new SQLiteParameter("@MaxMaxTurnLeft", maxMaxTurnLeft),
                new SQLiteParameter("@MinMaxTurnRight", minMaxTurnRight),
                new SQLiteParameter("@MinMaxTurnLeft", minMaxTurnLeft),
                new SQLiteParameter("@MaxCamber", maxCamber),
                new SQLiteParameter("@MinCamber", minCamber),
                new SQLiteParameter("@MaxKPI", maxKPI),
                new SQLiteParameter("@MinKPI", minKPI),
                new SQLiteParameter("@MaxCaster", maxCaster),
                new SQLiteParameter("@MinCaster", minCaster),
                new SQLiteParameter("@MaxTOOTLeft", maxTOOTLeft),
                new SQLiteParameter("@MaxTOOTRight", maxTOOTRight),
                new SQLiteParameter("@MinTOOTLeft", minTOOTLeft),
                new SQLiteParameter("@MinTOOTRight", minTOOTRight)));
        }

        /// <summary>
        /// Overwrites all twenty data columns of the matching row, so a partial edit must resend
        /// the current values. An unknown wheelCriteriaId matches no row, and since the affected
        /// count is discarded, the call gives no sign of it.
        /// </summary>
        public static void Update(int wheelCriteriaId, string name, string comment, int axleCriteriaId, bool rightWheel, double maxToe, double minToe, double maxMaxTurnRight, double maxMaxTurnLeft, double minMaxTurnRight, double minMaxTurnLeft, double maxCamber, double minCamber, double maxKPI, double minKPI, double maxCaster, double minCaster, double maxTOOTLeft, double maxTOOTRight, double minTOOTLeft, double minTOOTRight, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // The statement sits on one line, but it binds the same parameter names as Insert plus
            // @WheelCriteriaId for the WHERE clause; parameters match by name, so their order here
            // does not matter.
            DatabaseUtility.ExecuteNonQuery(connection, transaction,
                    "UPDATE WheelsCriteria SET Name = @Name, Comment = @Comment, AxleCriteriaId = @AxleCriteriaId, RightWheel = @RightWheel, MaxToe = @MaxToe, MinToe = @MinToe, MaxMaxTurnRight = @MaxMaxTurnRight, MaxMaxTurnLeft = @MaxMaxTurnLeft, MinMaxTurnRight = @MinMaxTurnRight, MinMaxTurnLeft = @MinMaxTurnLeft, MaxCamber = @MaxCamber, MinCamber = @MinCamber, MaxKPI = @MaxKPI, MinKPI = @MinKPI, MaxCaster = @MaxCaster, MinCaster = @MinCaster, MaxTOOTLeft = @MaxTOOTLeft, MaxTOOTRight = @MaxTOOTRight, MinTOOTLeft = @MinTOOTLeft, MinTOOTRight = @MinTOOTRight WHERE WheelCriteriaId = @WheelCriteriaId",
                new SQLiteParameter("@WheelCriteriaId", wheelCriteriaId),
                new SQLiteParameter("@Name", name),
                new SQLiteParameter("@Comment", comment),
                new SQLiteParameter("@AxleCriteriaId", axleCriteriaId),
                new SQLiteParameter("@RightWheel", rightWheel),
                new SQLiteParameter("@MaxToe", maxToe),
                new SQLiteParameter("@MinToe", minToe),
                new SQLiteParameter("@MaxMaxTurnRight", maxMaxTurnRight),
                new SQLiteParameter("@MaxMaxTurnLeft", maxMaxTurnLeft),
                new SQLiteParameter("@MinMaxTurnRight", minMaxTurnRight),
                new SQLiteParameter("@MinMaxTurnLeft", minMaxTurnLeft),
                new SQLiteParameter("@MaxCamber", maxCamber),
                new SQLiteParameter("@MinCamber", minCamber),
                new SQLiteParameter("@MaxKPI", maxKPI),
                new SQLiteParameter("@MinKPI", minKPI),
                new SQLiteParameter("@MaxCaster", maxCaster),
                new SQLiteParameter("@MinCaster", minCaster),
                new SQLiteParameter("@MaxTOOTLeft", maxTOOTLeft),
                new SQLiteParameter("@MaxTOOTRight", maxTOOTRight),
                new SQLiteParameter("@MinTOOTLeft", minTOOTLeft),
                new SQLiteParameter("@MinTOOTRight", minTOOTRight));
        }

        /// <summary>
        /// A wheelCriteriaId with no row deletes nothing and is not reported.
        /// </summary>
        public static void Delete(int wheelCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction,
                    "DELETE FROM WheelsCriteria WHERE WheelCriteriaId = @WheelCriteriaId",
                new SQLiteParameter("@WheelCriteriaId", wheelCriteriaId));
        }

        /// <summary>
        /// Removes every wheel row of one axle criteria in a single statement. For example, for
        /// axle criteria 7 both a RightWheel true row and a RightWheel false row go, and zero
        /// matches is not an error.
        /// </summary>
        public static void DeleteAllByAxleCriteriaId(int axleCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction,
                    "DELETE FROM WheelsCriteria WHERE AxleCriteriaId = @AxleCriteriaId",
                new SQLiteParameter("@AxleCriteriaId", axleCriteriaId));
        }

        /// <summary>
        /// Uses SELECT *, so the ordinal constants apply only if the table's column order matches
        /// them. Nothing here reads or closes the returned reader, so the caller must.
        /// </summary>
        public static SQLiteDataReader Select(int wheelCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction,
                    "SELECT * FROM WheelsCriteria WHERE WheelCriteriaId = @WheelCriteriaId",
                new SQLiteParameter("@WheelCriteriaId", wheelCriteriaId));
        }

        /// <summary>
        /// There is no ORDER BY, so rows arrive in whatever order SQLite yields.
        /// </summary>
        public static SQLiteDataReader SelectAll(SQLiteConnection connection, SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction,
                    "SELECT * FROM WheelsCriteria");
        }

        public static SQLiteDataReader SelectByAxleCriteriaId(int axleCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // This explicit column list is what the ordinal constants mirror, so adding a column
            // here means adding a matching constant at the same position.
            return DatabaseUtility.ExecuteReader(connection, transaction,
                    @"SELECT
                                                                            [WheelCriteriaId],
                                                                            [Name],
                                                                            [Comment],
                                                                            [AxleCriteriaId],
                                                                            [RightWheel],
                                                                            [MaxToe],
                                                                            [MinToe],
                                                                            [MaxMaxTurnRight],
                                                                            [MaxMaxTurnLeft],
                                                                            [MinMaxTurnRight],
                                                                            [MinMaxTurnLeft],
                                                                            [MaxCamber],
                                                                            [MinCamber],
                                                                            [MaxKPI],
                                                                            [MinKPI],
                                                                            [MaxCaster],
                                                                            [MinCaster],
                                                                            [MaxTOOTLeft],
                                                                            [MaxTOOTRight],
                                                                            [MinTOOTLeft],
                                                                            [MinTOOTRight]
                                                                        FROM
                                                                            [WheelsCriteria]
                                                                        WHERE
                                                                            [AxleCriteriaId] = @AxleCriteriaId",
                new SQLiteParameter("@AxleCriteriaId", axleCriteriaId));
        }
    }
}
