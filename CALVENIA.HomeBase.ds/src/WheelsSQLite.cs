/*
 * Maps the Wheels table of a local SQLite database to static calls. Each method pairs a fixed SQL
 * string with named SQLiteParameter values and passes both, with the given connection and
 * transaction, to DatabaseUtility, which runs it as a scalar, non-query or reader command. Insert
 * returns the rowid that the INSERT ... RETURNING clause yields, converted to int. Update and the
 * two deletes return nothing, and the three selects hand back open readers for the caller to walk.
 * The class keeps no state between calls, so grouping statements into one unit of work and
 * committing it are left to whoever holds the transaction.
 */
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// Static access to measured wheel values in the local database. Insert, Update and
    /// SelectByAxleId carry their SQL as command text, and every call runs on the caller's
    /// connection and transaction.
    /// </summary>
    public sealed class WheelsSQLite
    {
        /// <summary>
        /// Ordinals for SelectByAxleId rows. They match its column list exactly, from WheelId at 0
        /// to CamberRunout at 31, so adding or moving a column means renumbering here and editing
        /// that SELECT together.
        /// </summary>
        public const int WheelId = 0;
        /// <summary>
        /// The INSERT column list and the Update SET list run in the same order as these ordinals,
        /// minus WheelId. The k-th column written is read back at ordinal k: AxleId, first in the
        /// INSERT, is at 1, and CamberRunout, thirty-first, is at 31. Every row from one
        /// SelectByAxleId call holds the requested axleId at this position, because the WHERE
        /// clause filters on it. With axleId 7, for example, each row has 7 here.
        /// </summary>
        public const int AxleId = 1;
        /// <summary>
        /// TOOTRight is the first measured value after axleId in both the Insert and Update
        /// argument lists, and it sits at 2 here.
        /// </summary>
        public const int TOOTRight = 2;
        public const int MaxTurnRight = 3;
        public const int MaxTurnLeft = 4;
        public const int RimDiameter = 5;
        /// <summary>
        /// RightWheel is the only column written from a bool argument. Every other data column from
        /// 1 to 31 comes from a double or int argument.
        /// </summary>
        public const int RightWheel = 6;
        /// <summary>
        /// Toe values fill positions 7 through 12 as one block. Its last two members,
        /// ToeCentrePoint at 11 and ToeMaxTurn at 12, decide how the Camber block below lines up.
        /// </summary>
        public const int Toe = 7;
        public const int Toe0Turn = 8;
        /// <summary>
        /// Within each Toe20 and Camber20 pair, the left value comes first (9 then 10, 15 then 16).
        /// The Toe_RTZ and Toe_LTZ pair at 22 and 23 puts right first, so left and right order is
        /// not uniform across the list.
        /// </summary>
        public const int Toe20LeftTurn = 9;
        public const int Toe20RightTurn = 10;
        public const int ToeCentrePoint = 11;
        public const int ToeMaxTurn = 12;
        /// <summary>
        /// Camber values fill 13 to 17, one fewer than the Toe block, because there is no
        /// centre-point column. A fixed offset does not map one block onto the other. Camber0Turn
        /// is Toe0Turn plus 6 (8 to 14), but CamberMaxTurn is ToeMaxTurn plus 5 (12 to 17).
        /// </summary>
        public const int Camber = 13;
        public const int Camber0Turn = 14;
        public const int Camber20LeftTurn = 15;
        public const int Camber20RightTurn = 16;
        public const int CamberMaxTurn = 17;
        public const int KPI = 18;
        public const int Caster = 19;
        /// <summary>
        /// FrontDistance and BackDistance are adjacent at 20 and 21, and both are written from
        /// double arguments in Insert and Update.
        /// </summary>
        public const int FrontDistance = 20;
        public const int BackDistance = 21;
        public const int Toe_RTZ = 22;
        public const int Toe_LTZ = 23;
        public const int Weight = 24;
        /// <summary>
        /// From here the types mix. LinkDistance at 25 is written from a double, while LinkType,
        /// FrontScale and RearScale at 26 to 28 are written from int arguments.
        /// </summary>
        public const int LinkDistance = 25;
        public const int LinkType = 26;
        public const int FrontScale = 27;
        public const int RearScale = 28;
        /// <summary>
        /// TOOTLeft is at 29, not next to TOOTRight at 2, because it comes late in the column list.
        /// Reading by these constants avoids mixing the two up.
        /// </summary>
        public const int TOOTLeft = 29;
        /// <summary>
        /// ToeRunout and CamberRunout take the last two positions. Counting WheelId at 0, the
        /// SelectByAxleId list has 32 columns, so a reader from it reports a FieldCount of 32.
        /// </summary>
        public const int ToeRunout = 30;
        public const int CamberRunout = 31;
        /// <summary>
        /// The private constructor stops instances; all members are static.
        /// </summary>
        private WheelsSQLite() { }
        /// <summary>
        /// The argument order differs from the ordinals, with no wheelId and TOOTLeft near the end.
        /// Passing values by position risks swapping same-typed doubles without any compile error,
        /// so named arguments are safer.
        /// </summary>
        public static int Insert(int axleId, double tOOTRight, double maxTurnRight, double maxTurnLeft, double rimDiameter, bool rightWheel, double toe, double toe0Turn, double toe20LeftTurn, double toe20RightTurn, double toeCentrePoint, double toeMaxTurn, double camber, double camber0Turn, double camber20LeftTurn, double camber20RightTurn, double camberMaxTurn, double kPI, double caster, double frontDistance, double backDistance, double toe_RTZ, double toe_LTZ, double weight, double linkDistance, int linkType, int frontScale, int rearScale, double tOOTLeft, double toeRunout, double camberRunout, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Parameters are bound by name, so the array order does not need to match the VALUES
            // list, but every @name in the SQL must have an entry. Convert.ToInt32 gives 0 for a
            // null scalar and throws on DBNull.
            return Convert.ToInt32(CALVENIA.HomeBase.ds.DatabaseUtility.ExecuteScalar(connection, transaction, @"INSERT INTO [Wheels] (
                    [AxleId],
                    [TOOTRight],
                    [MaxTurnRight],
                    [MaxTurnLeft],
                    [RimDiameter],
                    [RightWheel],
                    [Toe],
                    [Toe0Turn],
                    [Toe20LeftTurn],
                    [Toe20RightTurn],
                    [ToeCentrePoint],
                    [ToeMaxTurn],
                    [Camber],
                    [Camber0Turn],
                    [Camber20LeftTurn],
                    [Camber20RightTurn],
                    [CamberMaxTurn],
                    [KPI],
                    [Caster],
                    [FrontDistance],
                    [BackDistance],
                    [Toe_RTZ],
                    [Toe_LTZ],
                    [Weight],
                    [LinkDistance],
                    [LinkType],
                    [FrontScale],
                    [RearScale],
                    [TOOTLeft],
                    [ToeRunout],
                    [CamberRunout]
                ) VALUES(
                    @AxleId,
                    @TOOTRight,
                    @MaxTurnRight,
                    @MaxTurnLeft,
                    @RimDiameter,
                    @RightWheel,
                    @Toe,
                    @Toe0Turn,
                    @Toe20LeftTurn,
                    @Toe20RightTurn,
                    @ToeCentrePoint,
                    @ToeMaxTurn,
                    @Camber,
                    @Camber0Turn,
                    @Camber20LeftTurn,
                    @Camber20RightTurn,
                    @CamberMaxTurn,
                    @KPI,
                    @Caster,
                    @FrontDistance,
                    @BackDistance,
                    @Toe_RTZ,
                    @Toe_LTZ,
                    @Weight,
                    @LinkDistance,
                    @LinkType,
                    @FrontScale,
                    @RearScale,
                    @TOOTLeft,
                    @ToeRunout,
                    @CamberRunout) RETURNING rowid", new SQLiteParameter[] { new SQLiteParameter("@AxleId", axleId), new SQLiteParameter("@TOOTRight", tOOTRight), new SQLiteParameter("@MaxTurnRight", maxTurnRight), new SQLiteParameter("@MaxTurnLeft", maxTurnLeft), new SQLiteParameter("@RimDiameter", rimDiameter), new SQLiteParameter("@RightWheel", rightWheel), new SQLiteParameter("@Toe", toe), new SQLiteParameter("@Toe0Turn", toe0Turn), new SQLiteParameter("@Toe20LeftTurn", toe20LeftTurn), new SQLiteParameter("@Toe20RightTurn", toe20RightTurn), new SQLiteParameter("@ToeCentrePoint", toeCentrePoint), new SQLiteParameter("@ToeMaxTurn", toeMaxTurn), new SQLiteParameter("@Camber", camber), new SQLiteParameter("@Camber0Turn", camber0Turn), new SQLiteParameter("@Camber20LeftTurn", camber20LeftTurn), new SQLiteParameter("@Camber20RightTurn", camber20RightTurn), new SQLiteParameter("@CamberMaxTurn", camberMaxTurn), new SQLiteParameter("@KPI", kPI), new SQLiteParameter("@Caster", caster), new SQLiteParameter("@FrontDistance", frontDistance), new SQLiteParameter("@BackDistance", backDistance), new SQLiteParameter("@Toe_RTZ", toe_RTZ), new SQLiteParameter("@Toe_LTZ", toe_LTZ), new SQLiteParameter("@Weight", weight), new SQLiteParameter("@LinkDistance", linkDistance), new SQLiteParameter("@LinkType", linkType), new SQLiteParameter("@FrontScale", frontScale), new SQLiteParameter("@RearScale", rearScale), new SQLiteParameter("@TOOTLeft", tOOTLeft), new SQLiteParameter("@ToeRunout", toeRunout), new SQLiteParameter("@CamberRunout", camberRunout) }));
        }
        /// <summary>
        /// Overwrites all 31 data columns of the row whose WheelId matches. It can also move the
        /// wheel to another axle through axleId.
        /// </summary>
        public static void Update(int wheelId, int axleId, double tOOTRight, double maxTurnRight, double maxTurnLeft, double rimDiameter, bool rightWheel, double toe, double toe0Turn, double toe20LeftTurn, double toe20RightTurn, double toeCentrePoint, double toeMaxTurn, double camber, double camber0Turn, double camber20LeftTurn, double camber20RightTurn, double camberMaxTurn, double kPI, double caster, double frontDistance, double backDistance, double toe_RTZ, double toe_LTZ, double weight, double linkDistance, int linkType, int frontScale, int rearScale, double tOOTLeft, double toeRunout, double camberRunout, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // If no row has this WheelId, the UPDATE changes nothing and no error is raised here.
            // Any unspecified column would be lost, so every measured value must be supplied.
            CALVENIA.HomeBase.ds.DatabaseUtility.ExecuteNonQuery(connection, transaction, @"UPDATE
                    [Wheels]
                SET
                    [AxleId] = @AxleId,
                    [TOOTRight] = @TOOTRight,
                    [MaxTurnRight] = @MaxTurnRight,
                    [MaxTurnLeft] = @MaxTurnLeft,
                    [RimDiameter] = @RimDiameter,
                    [RightWheel] = @RightWheel,
                    [Toe] = @Toe,
                    [Toe0Turn] = @Toe0Turn,
                    [Toe20LeftTurn] = @Toe20LeftTurn,
                    [Toe20RightTurn] = @Toe20RightTurn,
                    [ToeCentrePoint] = @ToeCentrePoint,
                    [ToeMaxTurn] = @ToeMaxTurn,
                    [Camber] = @Camber,
                    [Camber0Turn] = @Camber0Turn,
                    [Camber20LeftTurn] = @Camber20LeftTurn,
                    [Camber20RightTurn] = @Camber20RightTurn,
                    [CamberMaxTurn] = @CamberMaxTurn,
                    [KPI] = @KPI,
                    [Caster] = @Caster,
                    [FrontDistance] = @FrontDistance,
                    [BackDistance] = @BackDistance,
                    [Toe_RTZ] = @Toe_RTZ,
                    [Toe_LTZ] = @Toe_LTZ,
                    [Weight] = @Weight,
                    [LinkDistance] = @LinkDistance,
                    [LinkType] = @LinkType,
                    [FrontScale] = @FrontScale,
                    [RearScale] = @RearScale,
                    [TOOTLeft] = @TOOTLeft,
                    [ToeRunout] = @ToeRunout,
                    [CamberRunout] = @CamberRunout
                WHERE
                     [WheelId] = @WheelId", new SQLiteParameter[] { new SQLiteParameter("@WheelId", wheelId), new SQLiteParameter("@AxleId", axleId), new SQLiteParameter("@TOOTRight", tOOTRight), new SQLiteParameter("@MaxTurnRight", maxTurnRight), new SQLiteParameter("@MaxTurnLeft", maxTurnLeft), new SQLiteParameter("@RimDiameter", rimDiameter), new SQLiteParameter("@RightWheel", rightWheel), new SQLiteParameter("@Toe", toe), new SQLiteParameter("@Toe0Turn", toe0Turn), new SQLiteParameter("@Toe20LeftTurn", toe20LeftTurn), new SQLiteParameter("@Toe20RightTurn", toe20RightTurn), new SQLiteParameter("@ToeCentrePoint", toeCentrePoint), new SQLiteParameter("@ToeMaxTurn", toeMaxTurn), new SQLiteParameter("@Camber", camber), new SQLiteParameter("@Camber0Turn", camber0Turn), new SQLiteParameter("@Camber20LeftTurn", camber20LeftTurn), new SQLiteParameter("@Camber20RightTurn", camber20RightTurn), new SQLiteParameter("@CamberMaxTurn", camberMaxTurn), new SQLiteParameter("@KPI", kPI), new SQLiteParameter("@Caster", caster), new SQLiteParameter("@FrontDistance", frontDistance), new SQLiteParameter("@BackDistance", backDistance), new SQLiteParameter("@Toe_RTZ", toe_RTZ), new SQLiteParameter("@Toe_LTZ", toe_LTZ), new SQLiteParameter("@Weight", weight), new SQLiteParameter("@LinkDistance", linkDistance), new SQLiteParameter("@LinkType", linkType), new SQLiteParameter("@FrontScale", frontScale), new SQLiteParameter("@RearScale", rearScale), new SQLiteParameter("@TOOTLeft", tOOTLeft), new SQLiteParameter("@ToeRunout", toeRunout), new SQLiteParameter("@CamberRunout", camberRunout) });
        }
        /// <summary>
        /// Removes the single row with the given WheelId. If no row matches, the DELETE affects
        /// nothing. The method returns nothing, so a caller cannot tell from it whether a row was
        /// removed.
        /// </summary>
        public static void Delete(int wheelId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // The SQL names the table and column without brackets, unlike Insert and Update. The
            // @WheelId placeholder must match the parameter name in the array, or the value will
            // not bind.
            CALVENIA.HomeBase.ds.DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM Wheels WHERE WheelId = @WheelId", new SQLiteParameter[] { new SQLiteParameter("@WheelId", wheelId) });
        }
        /// <summary>
        /// Removes every wheel row for one axle. Running it in the same transaction as the axle
        /// delete keeps the two tables consistent.
        /// </summary>
        public static void DeleteAllByAxleId(int axleId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Every row with the given AxleId goes in one statement. With four wheels on the axle,
            // all four are deleted together. An axle with no wheels leaves the table unchanged and
            // raises nothing from the SQL itself.
            CALVENIA.HomeBase.ds.DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM Wheels WHERE AxleId = @AxleId", new SQLiteParameter[] { new SQLiteParameter("@AxleId", axleId) });
        }
        /// <summary>
        /// The caller owns the returned reader and must dispose it before the transaction is
        /// committed or the connection is closed.
        /// </summary>
        public static SQLiteDataReader Select(int wheelId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // SELECT * returns columns in the table's declared order, not from the explicit list
            // in SelectByAxleId. The ordinal constants therefore hold for these rows only when the
            // two orders agree, and reading by column name avoids depending on that. A missing
            // WheelId gives a reader with no rows.
            return CALVENIA.HomeBase.ds.DatabaseUtility.ExecuteReader(connection, transaction, "SELECT * FROM Wheels WHERE WheelId = @WheelId", new SQLiteParameter[] { new SQLiteParameter("@WheelId", wheelId) });
        }
        /// <summary>
        /// Returns every wheel of every axle with no filter. An empty table gives a reader whose
        /// first Read returns false. The same column-order caveat as Select applies, because this
        /// also uses SELECT *.
        /// </summary>
        public static SQLiteDataReader SelectAll(SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // The SQL has no placeholders, so no parameter array is passed.
            return CALVENIA.HomeBase.ds.DatabaseUtility.ExecuteReader(connection, transaction, "SELECT * FROM Wheels");
        }
        /// <summary>
        /// Returns zero or more rows for one axle, with columns in the order the constants above
        /// describe. An axle with no wheels yields an empty reader.
        /// </summary>
        public static SQLiteDataReader SelectByAxleId(int axleId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Naming each column instead of using * fixes its position in the result, whatever
            // order the table declares. That fixed order is what lets a caller read reader[Camber]
            // and get column 13. Only @AxleId is bound, and it is matched by name in the WHERE
            // clause.
            return CALVENIA.HomeBase.ds.DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT
                                                                        [WheelId],
                                                                        [AxleId],
                                                                        [TOOTRight],
                                                                        [MaxTurnRight],
                                                                        [MaxTurnLeft],
                                                                        [RimDiameter],
                                                                        [RightWheel],
                                                                        [Toe],
                                                                        [Toe0Turn],
                                                                        [Toe20LeftTurn],
                                                                        [Toe20RightTurn],
                                                                        [ToeCentrePoint],
                                                                        [ToeMaxTurn],
                                                                        [Camber],
                                                                        [Camber0Turn],
                                                                        [Camber20LeftTurn],
                                                                        [Camber20RightTurn],
                                                                        [CamberMaxTurn],
                                                                        [KPI],
                                                                        [Caster],
                                                                        [FrontDistance],
                                                                        [BackDistance],
                                                                        [Toe_RTZ],
                                                                        [Toe_LTZ],
                                                                        [Weight],
                                                                        [LinkDistance],
                                                                        [LinkType],
                                                                        [FrontScale],
                                                                        [RearScale],
                                                                        [TOOTLeft],
                                                                        [ToeRunout],
                                                                        [CamberRunout]
                                                                    FROM
                                                                        [Wheels]
                                                                    WHERE
                                                                        [AxleId] = @AxleId", new SQLiteParameter[] { new SQLiteParameter("@AxleId", axleId) });
        }
    }
}
