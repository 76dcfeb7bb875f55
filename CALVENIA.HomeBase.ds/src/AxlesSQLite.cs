/*
 * Reads and writes rows of the Axles table in SQLite through static methods that each build named
 * parameters, pair them with inline SQL and pass both to DatabaseUtility with the caller's
 * connection and transaction. Insert adds a row and returns the rowid from RETURNING, converted to
 * int. Update overwrites all seventeen data columns of the row whose AxleId matches, and Delete
 * and DeleteAllByFrameId remove rows by AxleId or by FrameId. The three select methods return an
 * open SQLiteDataReader, whose columns the ordinal constants index. The class keeps no state and
 * calls no commit or rollback, so the caller ends the transaction and disposes each reader.
 */
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// The class <c>AxlesSQLite</c>
    /// </summary>
    public sealed class AxlesSQLite
    {
        /// <summary>
        /// Column ordinals for a reader from Select or SelectByFrameId, following the order of
        /// their explicit column lists from AxleId at 0 to Parallelism at 17. Reordering a SELECT
        /// list without renumbering these shifts every read after the moved column. AxleId is the
        /// column Update, Delete and Select match on, and Insert never sets it. Insert returns the
        /// rowid through Convert.ToInt32, which throws OverflowException once the rowid passes
        /// 2147483647. Update does not check how many rows changed, so a call with an AxleId that
        /// matches nothing gives the caller no sign of it.
        /// </summary>
        public const int AxleId = 0;
        /// <summary>
        /// FrameId is the column DeleteAllByFrameId and SelectByFrameId filter on, so one call
        /// removes or returns every axle row of that frame.
        /// </summary>
        public const int FrameId = 1;
        /// <summary>
        /// AxleNumber sets the row order of SelectByFrameId, which sorts on it ascending.
        /// </summary>
        public const int AxleNumber = 2;
        /// <summary>
        /// AxleType is bound from an int, as are FrameId, AxleNumber and ParallelGroup. Every other
        /// column except Driven is bound from a double.
        /// </summary>
        public const int AxleType = 3;
        public const int TotalToe = 4;
        /// <summary>
        /// Left and right values sit at adjacent ordinals with left first, here at 5 and 6 and for
        /// the TootMax pair at 7 and 8.
        /// </summary>
        public const int Toot20Left = 5;
        public const int Toot20Right = 6;
        public const int TootMaxLeft = 7;
        public const int TootMaxRight = 8;
        public const int OutOfSquare = 9;
        public const int ParallelGroup = 10;
        public const int Ratio = 11;
        public const int TwinSteer = 12;
        /// <summary>
        /// TwinsteerPlay keeps a lower-case s in the constant, parameter and column, unlike
        /// TwinSteer. SQLite column names ignore case, but C# identifiers do not, so the two
        /// spellings must be used exactly as written.
        /// </summary>
        public const int TwinsteerPlay = 13;
        public const int AxlePlay = 14;
        /// <summary>
        /// Driven is the only column bound from a bool. SQLite has no separate boolean storage
        /// class, so the value is stored as an integer.
        /// </summary>
        public const int Driven = 15;
        public const int SteeringWheel = 16;
        /// <summary>
        /// Parallelism is the last ordinal, so a row from Select or SelectByFrameId has 18 columns,
        /// numbered 0 through 17.
        /// </summary>
        public const int Parallelism = 17;

        /// <summary>
        /// A private constructor on a sealed class means the type is never instantiated from
        /// outside or subclassed, so callers use only the static members.
        /// </summary>
        private AxlesSQLite() { }

        /// <summary>
        /// Insert a record into Axles.
        /// </summary>
        /// <param name="connection">SQLite connection reference.</param>
        /// <param name="transaction">SQLite transaction reference.</param>
        public static int Insert(
		int frameId,
		int axleNumber,
		int axleType,
		double totalToe,
		double toot20Left,
		double toot20Right,
		double tootMaxLeft,
		double tootMaxRight,
		double outOfSquare,
		int parallelGroup,
		double ratio,
		double twinSteer,
		double twinsteerPlay,
		double axlePlay,
		bool driven,
		double steeringWheel,
		double parallelism,
            SQLiteConnection connection,
            SQLiteTransaction transaction
        )
        {
            // Set up our parameters
            var parms = new SQLiteParameter[]
            {
                    new SQLiteParameter("@FrameId", frameId),
                    new SQLiteParameter("@AxleNumber", axleNumber),
                    new SQLiteParameter("@AxleType", axleType),
                    new SQLiteParameter("@TotalToe", totalToe),
                    new SQLiteParameter("@Toot20Left", toot20Left),
                    new SQLiteParameter("@Toot20Right", toot20Right),
                    new SQLiteParameter("@TootMaxLeft", tootMaxLeft),
                    new SQLiteParameter("@TootMaxRight", tootMaxRight),
                    new SQLiteParameter("@OutOfSquare", outOfSquare),
                    new SQLiteParameter("@ParallelGroup", parallelGroup),
                    new SQLiteParameter("@Ratio", ratio),
                    new SQLiteParameter("@TwinSteer", twinSteer),
                    new SQLiteParameter("@TwinsteerPlay", twinsteerPlay),
                    new SQLiteParameter("@AxlePlay", axlePlay),
                    new SQLiteParameter("@Driven", driven),
                    new SQLiteParameter("@SteeringWheel", steeringWheel),
                    new SQLiteParameter("@Parallelism", parallelism)
            };
            // Execute and return.
            return System.Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, @"INSERT INTO [Axles] (
                    [FrameId],
                    [AxleNumber],
                    [AxleType],
                    [TotalToe],
                    [Toot20Left],
                    [Toot20Right],
                    [TootMaxLeft],
                    [TootMaxRight],
                    [OutOfSquare],
                    [ParallelGroup],
                    [Ratio],
                    [TwinSteer],
                    [TwinsteerPlay],
                    [AxlePlay],
                    [Driven],
                    [SteeringWheel],
					[Parallelism]
                ) VALUES(
                    @FrameId,
                    @AxleNumber,
                    @AxleType,
                    @TotalToe,
                    @Toot20Left,
                    @Toot20Right,
                    @TootMaxLeft,
                    @TootMaxRight,
                    @OutOfSquare,
                    @ParallelGroup,
                    @Ratio,
                    @TwinSteer,
                    @TwinsteerPlay,
                    @AxlePlay,
                    @Driven,
                    @SteeringWheel,
					@Parallelism) RETURNING rowid", parms));
        }
        /// <summary>
        /// Update a record in Axles
        /// </summary>
        /// <param name="connection">SQLite connection reference.</param>
        /// <param name="transaction">SQLite transaction reference.</param>
        public static void Update(
		int axleId,
		int frameId,
		int axleNumber,
		int axleType,
		double totalToe,
		double toot20Left,
		double toot20Right,
		double tootMaxLeft,
		double tootMaxRight,
		double outOfSquare,
		int parallelGroup,
		double ratio,
		double twinSteer,
		double twinsteerPlay,
		double axlePlay,
		bool driven,
		double steeringWheel,
		double parallelism,
            SQLiteConnection connection,
            SQLiteTransaction transaction
        )
        {
            // Set up our parameters
            var parms = new SQLiteParameter[]
            {
                    new SQLiteParameter("@AxleId", axleId),
                    new SQLiteParameter("@FrameId", frameId),
                    new SQLiteParameter("@AxleNumber", axleNumber),
                    new SQLiteParameter("@AxleType", axleType),
                    new SQLiteParameter("@TotalToe", totalToe),
                    new SQLiteParameter("@Toot20Left", toot20Left),
                    new SQLiteParameter("@Toot20Right", toot20Right),
                    new SQLiteParameter("@TootMaxLeft", tootMaxLeft),
                    new SQLiteParameter("@TootMaxRight", tootMaxRight),
                    new SQLiteParameter("@OutOfSquare", outOfSquare),
                    new SQLiteParameter("@ParallelGroup", parallelGroup),
                    new SQLiteParameter("@Ratio", ratio),
                    new SQLiteParameter("@TwinSteer", twinSteer),
                    new SQLiteParameter("@TwinsteerPlay", twinsteerPlay),
                    new SQLiteParameter("@AxlePlay", axlePlay),
                    new SQLiteParameter("@Driven", driven),
                    new SQLiteParameter("@SteeringWheel", steeringWheel),
                    new SQLiteParameter("@Parallelism", parallelism)
            };
            // Execute and return.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, @"UPDATE
                                                [Axles]
                                            SET
                                                [FrameId] = @FrameId,
                                                [AxleNumber] = @AxleNumber,
                                                [AxleType] = @AxleType,
                                                [TotalToe] = @TotalToe,
                                                [Toot20Left] = @Toot20Left,
                                                [Toot20Right] = @Toot20Right,
                                                [TootMaxLeft] = @TootMaxLeft,
                                                [TootMaxRight] = @TootMaxRight,
                                                [OutOfSquare] = @OutOfSquare,
                                                [ParallelGroup] = @ParallelGroup,
                                                [Ratio] = @Ratio,
                                                [TwinSteer] = @TwinSteer,
                                                [TwinsteerPlay] = @TwinsteerPlay,
                                                [AxlePlay] = @AxlePlay,
                                                [Driven] = @Driven,
                                                [SteeringWheel] = @SteeringWheel,
                                                [Parallelism] = @Parallelism
                                            WHERE
                                                 [AxleId] = @AxleId", parms);
        }
        /// <summary>
        /// Delete a record from Axles by primary key.
        /// </summary>
        /// <param name="connection">SQLite connection reference.</param>
        /// <param name="transaction">SQLite transaction reference.</param>
        public static void Delete(
            int axleId,
            SQLiteConnection connection,
            SQLiteTransaction transaction
            )
        {
            // Execute and return.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM Axles WHERE AxleId = @AxleId",
                new SQLiteParameter("@AxleId", axleId)
            );
        }
        /// <summary>
        /// Delete a record from Axles by foreign key(s).
        /// </summary>
        /// <param name="connection">SQLite connection reference.</param>
        /// <param name="transaction">SQLite transaction reference.</param>
        public static void DeleteAllByFrameId(
            int frameId,
            SQLiteConnection connection,
            SQLiteTransaction transaction
            )
        {
            // Execute and return.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM Axles WHERE FrameId = @FrameId",
                new SQLiteParameter("@FrameId", frameId)
            );
        }
        /// <summary>
        /// Select a record from Axles and return the SQLite data reader.
        /// </summary>
        /// <param name="connection">SQLite connection reference.</param>
        /// <param name="transaction">SQLite transaction reference.</param>
        public static SQLiteDataReader Select(
            int axleId,
            SQLiteConnection connection,
            SQLiteTransaction transaction
            )
        {
            // Matches on AxleId and returns the reader positioned before the first row. When no
            // row has that id, the reader has no rows, so callers check Read() before using the
            // ordinals. The reader is returned open and is the caller's to dispose.
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT
                    [AxleId],
                    [FrameId],
                    [AxleNumber],
                    [AxleType],
                    [TotalToe],
                    [Toot20Left],
                    [Toot20Right],
                    [TootMaxLeft],
                    [TootMaxRight],
                    [OutOfSquare],
                    [ParallelGroup],
                    [Ratio],
                    [TwinSteer],
                    [TwinsteerPlay],
                    [AxlePlay],
                    [Driven],
                    [SteeringWheel],
                    [Parallelism]
                FROM
                    [Axles]
                WHERE
                    [AxleId] = @AxleId",
                new SQLiteParameter("@AxleId", axleId)
            );
        }
        /// <summary>
        /// Select all records from Axles and return the SQLite data reader.
        /// </summary>
        /// <param name="connection">SQLite connection reference.</param>
        /// <param name="transaction">SQLite transaction reference.</param>
        public static SQLiteDataReader SelectAll(
            SQLiteConnection connection,
            SQLiteTransaction transaction
            )
        {
            // SELECT * follows the table's declared column order instead of the list used by
            // Select, so the ordinal constants fit these rows only when the table declares its
            // columns in that same order. No ORDER BY is given, so the row order is not
            // guaranteed.
            return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT * FROM Axles");
        }
        /// <summary>
        /// Select a record from Axles by foreign key(s) and return the SQLite data reader.
        /// </summary>
        /// <param name="connection">SQLite connection reference.</param>
        /// <param name="transaction">SQLite transaction reference.</param>
        public static SQLiteDataReader SelectByFrameId(
            int frameId,
            SQLiteConnection connection,
            SQLiteTransaction transaction
            )
        {
            // Returns every axle of one frame sorted by AxleNumber, so a frame whose axles were
            // stored with numbers 3, 1 and 2 comes back as 1, 2, 3. Rows that share an AxleNumber
            // have no set order among themselves. A FrameId with no axles gives a reader with no
            // rows.
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT
                                                                                [AxleId],
                                                                                [FrameId],
                                                                                [AxleNumber],
                                                                                [AxleType],
                                                                                [TotalToe],
                                                                                [Toot20Left],
                                                                                [Toot20Right],
                                                                                [TootMaxLeft],
                                                                                [TootMaxRight],
                                                                                [OutOfSquare],
                                                                                [ParallelGroup],
                                                                                [Ratio],
                                                                                [TwinSteer],
                                                                                [TwinsteerPlay],
                                                                                [AxlePlay],
                                                                                [Driven],
                                                                                [SteeringWheel],
                                                                                [Parallelism]
                                                                            FROM
                                                                                [Axles]
                                                                            WHERE
                                                                                [FrameId] = @FrameId ORDER BY[AxleNumber] asc",
                new SQLiteParameter("@FrameId", frameId)
            );
        }
    }
}
