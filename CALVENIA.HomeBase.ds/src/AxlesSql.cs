using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// The class <c>AxlesSql</c>
    /// </summary>
    public sealed class AxlesSql
    {
        /// <summary>
        /// Column ordinals for readers from this class. They follow the same 0 to 17 layout as
        /// AxlesSQLite, so code that reads either backend can use the same positions. The stored
        /// procedures must return columns in this order.
        /// </summary>
        public const int AxleId = 0;
        /// <summary>
        /// FrameId is the key used by SelectByFrameId and DeleteAllByFrameId.
        /// </summary>
        public const int FrameId = 1;
        public const int AxleNumber = 2;
        public const int AxleType = 3;
        public const int TotalToe = 4;
        public const int Toot20Left = 5;
        public const int Toot20Right = 6;
        public const int TootMaxLeft = 7;
        public const int TootMaxRight = 8;
        public const int OutOfSquare = 9;
        public const int ParallelGroup = 10;
        public const int Ratio = 11;
        public const int TwinSteer = 12;
        public const int TwinsteerPlay = 13;
        public const int AxlePlay = 14;
        /// <summary>
        /// Driven is sent as a bool parameter, which maps to a SQL bit.
        /// </summary>
        public const int Driven = 15;
        public const int SteeringWheel = 16;
        /// <summary>
        /// Parallelism is the final column, so the reader is expected to have 18 fields.
        /// </summary>
        public const int Parallelism = 17;

        /// <summary>
        /// The private constructor blocks instances, because all access goes through static
        /// members.
        /// </summary>
        private AxlesSql() { }

        /// <summary>
        /// Insert a record into Axles.
        /// </summary>
        /// <param name="connection">SQL Server connection reference.</param>
        /// <param name="transaction">SQL Server transaction reference.</param>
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
            SqlConnection connection,
            SqlTransaction transaction
        )
        {
            // Set up our parameters
            var parms = new SqlParameter[]
            {
                    new SqlParameter("@FrameId", frameId),
                    new SqlParameter("@AxleNumber", axleNumber),
                    new SqlParameter("@AxleType", axleType),
                    new SqlParameter("@TotalToe", totalToe),
                    new SqlParameter("@Toot20Left", toot20Left),
                    new SqlParameter("@Toot20Right", toot20Right),
                    new SqlParameter("@TootMaxLeft", tootMaxLeft),
                    new SqlParameter("@TootMaxRight", tootMaxRight),
                    new SqlParameter("@OutOfSquare", outOfSquare),
                    new SqlParameter("@ParallelGroup", parallelGroup),
                    new SqlParameter("@Ratio", ratio),
                    new SqlParameter("@TwinSteer", twinSteer),
                    new SqlParameter("@TwinsteerPlay", twinsteerPlay),
                    new SqlParameter("@AxlePlay", axlePlay),
                    new SqlParameter("@Driven", driven),
                    new SqlParameter("@SteeringWheel", steeringWheel),
                    new SqlParameter("@Parallelism", parallelism)
            };
            // Execute and return.
            return System.Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_AxlesInsert", parms));
        }
        /// <summary>
        /// Update a record in Axles
        /// </summary>
        /// <param name="connection">SQL Server connection reference.</param>
        /// <param name="transaction">SQL Server transaction reference.</param>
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
            SqlConnection connection,
            SqlTransaction transaction
        )
        {
            // Set up our parameters
            var parms = new SqlParameter[]
            {
                    new SqlParameter("@AxleId", axleId),
                    new SqlParameter("@FrameId", frameId),
                    new SqlParameter("@AxleNumber", axleNumber),
                    new SqlParameter("@AxleType", axleType),
                    new SqlParameter("@TotalToe", totalToe),
                    new SqlParameter("@Toot20Left", toot20Left),
                    new SqlParameter("@Toot20Right", toot20Right),
                    new SqlParameter("@TootMaxLeft", tootMaxLeft),
                    new SqlParameter("@TootMaxRight", tootMaxRight),
                    new SqlParameter("@OutOfSquare", outOfSquare),
                    new SqlParameter("@ParallelGroup", parallelGroup),
                    new SqlParameter("@Ratio", ratio),
                    new SqlParameter("@TwinSteer", twinSteer),
                    new SqlParameter("@TwinsteerPlay", twinsteerPlay),
                    new SqlParameter("@AxlePlay", axlePlay),
                    new SqlParameter("@Driven", driven),
                    new SqlParameter("@SteeringWheel", steeringWheel),
                    new SqlParameter("@Parallelism", parallelism)
            };
            // Execute and return.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_AxlesUpdate", parms);
        }
        /// <summary>
        /// Delete a record from Axles by primary key.
        /// </summary>
        /// <param name="connection">SQL Server connection reference.</param>
        /// <param name="transaction">SQL Server transaction reference.</param>
        public static void Delete(
            int axleId,
            SqlConnection connection,
            SqlTransaction transaction
            )
        {
            // Execute and return.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_AxlesDelete",
                new SqlParameter("@AxleId", axleId)
            );
        }
        /// <summary>
        /// Delete a record from Axles by foreign key(s).
        /// </summary>
        /// <param name="connection">SQL Server connection reference.</param>
        /// <param name="transaction">SQL Server transaction reference.</param>
        public static void DeleteAllByFrameId(
            int frameId,
            SqlConnection connection,
            SqlTransaction transaction
            )
        {
            // Execute and return.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_AxlesDeleteAllByFrameId",
                new SqlParameter("@FrameId", frameId)
            );
        }
        /// <summary>
        /// Select a record from Axles and return the SQL Server data reader.
        /// </summary>
        /// <param name="connection">SQL Server connection reference.</param>
        /// <param name="transaction">SQL Server transaction reference.</param>
        public static SqlDataReader Select(
            int axleId,
            SqlConnection connection,
            SqlTransaction transaction
            )
        {
            // The caller must dispose the returned SqlDataReader. An unknown AxleId gives a reader
            // with no rows, so check Read() first.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_AxlesSelect",
                new SqlParameter("@AxleId", axleId)
            );
        }
        /// <summary>
        /// Select all records from Axles and return the SQL Server data reader.
        /// </summary>
        /// <param name="connection">SQL Server connection reference.</param>
        /// <param name="transaction">SQL Server transaction reference.</param>
        public static SqlDataReader SelectAll(
            SqlConnection connection,
            SqlTransaction transaction
            )
        {
            // Column order comes from the stored procedure and must match the ordinal constants
            // above.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_AxlesSelectAll");
        }
        /// <summary>
        /// Select a record from Axles by foreign key(s) and return the SQL Server data reader.
        /// </summary>
        /// <param name="connection">SQL Server connection reference.</param>
        /// <param name="transaction">SQL Server transaction reference.</param>
        public static SqlDataReader SelectByFrameId(
            int frameId,
            SqlConnection connection,
            SqlTransaction transaction
            )
        {
            // The stored procedure decides row order and column layout. Keep both in line with the
            // ordinals if the procedure changes. The caller disposes the reader.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_AxlesSelectByFrameId",
                new SqlParameter("@FrameId", frameId)
            );
        }
    }
}
