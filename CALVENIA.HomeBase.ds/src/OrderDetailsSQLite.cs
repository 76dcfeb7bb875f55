/*
 * Reads and writes the OrderDetails table of a SQLite database with inline SQL. Each row belongs
 * to one OrderId and refers to a work type, status, vehicle criteria, employee and priority
 * through integer columns. Insert and Update always write all eleven non-key columns. Delete and
 * Select each have variants keyed on OrderDetailId, OrderId, EmployeeId, PriorityId or WorkType.
 * Every method takes the transaction as a required argument, which may be null. Readers are
 * consumed by ordinal using the constants below.
 */
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
	public sealed class OrderDetailsSQLite
	{
        #region Parameters
        /// <summary>
        /// These are ordinals 0 to 11 for the twelve columns. Only SelectByOrderId lists the
        /// columns explicitly in this order. The SELECT * queries match these ordinals only if the
        /// table declares its columns in the same order.
        /// </summary>
        public const int OrderDetailId = 0;
        public const int OrderId = 1;
        public const int Price = 2;
        public const int WorkType = 3;
        public const int Status = 4;
        public const int VehicleCriteriaId = 5;
        public const int EmployeeId = 6;
        public const int StartDate = 7;
        public const int EndDate = 8;
        public const int Comment = 9;
        public const int Title = 10;
        public const int PriorityId = 11;
        #endregion

        /// <summary>
        /// The private constructor prevents instances; all access goes through the static methods.
        /// </summary>
        private OrderDetailsSQLite()
		{
		}

		#region Insert
        public static int Insert( int orderId, decimal price, int workType, int status, int vehicleCriteriaId, int employeeId, DateTime startDate, DateTime endDate, string comment, string title, int priorityId, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			// Parameters are matched to the @names in the SQL, so the order of the SQLiteParameter
			// list does not need to follow the column list. RETURNING rowid yields a 64-bit value,
			// and Convert.ToInt32 throws OverflowException above 2,147,483,647.
			return Convert.ToInt32(
				DatabaseUtility.ExecuteScalar(
					connection, transaction, @"INSERT INTO [OrderDetails] (
                                    [OrderId],
                                    [Price],
                                    [WorkType],
                                    [Status],
                                    [VehicleCriteriaId],
                                    [EmployeeId],
                                    [StartDate],
                                    [EndDate],
                                    [Comment],
                                    [Title],
                                    [PriorityId]
                                ) VALUES(
                                    @OrderId,
                                    @Price,
                                    @WorkType,
                                    @Status,
                                    @VehicleCriteriaId,
                                    @EmployeeId,
                                    @StartDate,
                                    @EndDate,
                                    @Comment,
                                    @Title,
                                    @PriorityId) RETURNING rowid"
					, new SQLiteParameter( "@OrderId", orderId )
					, new SQLiteParameter( "@Price", price )
					, new SQLiteParameter( "@WorkType", workType )
					, new SQLiteParameter( "@Status", status )
					, new SQLiteParameter( "@VehicleCriteriaId", vehicleCriteriaId )
					, new SQLiteParameter( "@EmployeeId", employeeId )
					, new SQLiteParameter( "@StartDate", startDate )
					, new SQLiteParameter( "@EndDate", endDate )
					, new SQLiteParameter( "@Comment", comment )
					, new SQLiteParameter( "@Title", title )
					, new SQLiteParameter( "@PriorityId", priorityId ) ) );
		}
		#endregion
		#region Update
        public static void Update( int orderDetailId, int orderId, decimal price, int workType, int status, int vehicleCriteriaId, int employeeId, DateTime startDate, DateTime endDate, string comment, string title, int priorityId, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			// All eleven columns are overwritten from the arguments, including OrderId, so an
			// update can move a detail to another order. If no row has this OrderDetailId, nothing
			// changes and no error is raised.
			DatabaseUtility.ExecuteNonQuery(
				connection, transaction, @"UPDATE
                    [OrderDetails]
                SET
                    [OrderId] = @OrderId,
                    [Price] = @Price,
                    [WorkType] = @WorkType,
                    [Status] = @Status,
                    [VehicleCriteriaId] = @VehicleCriteriaId,
                    [EmployeeId] = @EmployeeId,
                    [StartDate] = @StartDate,
                    [EndDate] = @EndDate,
                    [Comment] = @Comment,
                    [Title] = @Title,
                    [PriorityId] = @PriorityId
                WHERE
                     [OrderDetailId] = @OrderDetailId"
				, new SQLiteParameter( "@OrderDetailId", orderDetailId )
				, new SQLiteParameter( "@OrderId", orderId )
				, new SQLiteParameter( "@Price", price )
				, new SQLiteParameter( "@WorkType", workType )
				, new SQLiteParameter( "@Status", status )
				, new SQLiteParameter( "@VehicleCriteriaId", vehicleCriteriaId )
				, new SQLiteParameter( "@EmployeeId", employeeId )
				, new SQLiteParameter( "@StartDate", startDate )
				, new SQLiteParameter( "@EndDate", endDate )
				, new SQLiteParameter( "@Comment", comment )
				, new SQLiteParameter( "@Title", title )
				, new SQLiteParameter( "@PriorityId", priorityId ) );
		}
		#endregion
		#region Delete
        public static void Delete( int orderDetailId, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			// Deletes at most the rows with this OrderDetailId. Images kept by
			// OrderDetailImagesSql are in another store and are not touched here.
			DatabaseUtility.ExecuteNonQuery( connection, transaction, "DELETE FROM OrderDetails WHERE OrderDetailId = @OrderDetailId"
				, new SQLiteParameter( "@OrderDetailId", orderDetailId ) );
		}

		/// <summary>
		/// Removes every detail assigned to the employee in one statement, across all orders. An
		/// employee with no details deletes zero rows.
		/// </summary>
		public static void DeleteAllByEmployeeId( int employeeId, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			DatabaseUtility.ExecuteNonQuery( connection, transaction, "DELETE FROM OrderDetails WHERE EmployeeId = @EmployeeId"
				, new SQLiteParameter( "@EmployeeId", employeeId ) );
		}
		/// <summary>
		/// Removes all details of one order. The order row itself is not touched.
		/// </summary>
		public static void DeleteAllByOrderId( int orderId, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			DatabaseUtility.ExecuteNonQuery( connection, transaction, "DELETE FROM OrderDetails WHERE OrderId = @OrderId"
				, new SQLiteParameter( "@OrderId", orderId ) );
		}
		/// <summary>
		/// Removes every detail with this PriorityId across all orders; zero matches is not an
		/// error.
		/// </summary>
		public static void DeleteAllByPriorityId( int priorityId, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			DatabaseUtility.ExecuteNonQuery( connection, transaction, "DELETE FROM OrderDetails WHERE PriorityId = @PriorityId"
				, new SQLiteParameter( "@PriorityId", priorityId ) );
		}
		/// <summary>
		/// Removes every detail of this WorkType across all orders, so a single call can reach many
		/// orders at once.
		/// </summary>
		public static void DeleteAllByWorkType( int workType, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			DatabaseUtility.ExecuteNonQuery( connection, transaction, "DELETE FROM OrderDetails WHERE WorkType = @WorkType"
				, new SQLiteParameter( "@WorkType", workType ) );
		}
		#endregion
		#region Select
        public static SQLiteDataReader Select( int orderDetailId, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			// SELECT * with an unknown OrderDetailId yields an empty reader. The column positions
			// follow the table definition, not this class.
			return DatabaseUtility.ExecuteReader( connection, transaction, "SELECT * FROM OrderDetails WHERE OrderDetailId = @OrderDetailId"
				, new SQLiteParameter( "@OrderDetailId", orderDetailId ) );
		}
		#endregion
		#region SelectAll
        public static SQLiteDataReader SelectAll( SQLiteConnection connection, SQLiteTransaction transaction )
		{
			// Returns every detail with no filter and no ORDER BY, so row order is unspecified.
			return DatabaseUtility.ExecuteReader( connection, transaction, "SELECT * FROM OrderDetails" );
		}
		#endregion
		#region SelectByEmployeeId
        public static SQLiteDataReader SelectByEmployeeId( int employeeId, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			// Filters on EmployeeId only. Details from all orders assigned to that employee come
			// back together.
			return DatabaseUtility.ExecuteReader( connection, transaction, "SELECT * FROM OrderDetails WHERE EmployeeId = @EmployeeId"
                , new SQLiteParameter( "@EmployeeId", employeeId ) );
		}
		#endregion
		#region SelectByOrderId
        public static SQLiteDataReader SelectByOrderId( int orderId, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			// This is the only query here that names its columns, in exactly the order of the
			// ordinal constants 0 to 11. Reading by those constants is therefore reliable here
			// regardless of the table layout.
			return DatabaseUtility.ExecuteReader( connection, transaction, @"SELECT
                                                                            [OrderDetailId],
                                                                            [OrderId],
                                                                            [Price],
                                                                            [WorkType],
                                                                            [Status],
                                                                            [VehicleCriteriaId],
                                                                            [EmployeeId],
                                                                            [StartDate],
                                                                            [EndDate],
                                                                            [Comment],
                                                                            [Title],
                                                                            [PriorityId]
                                                                        FROM
                                                                            [OrderDetails]
                                                                        WHERE
                                                                            [OrderId] = @OrderId
                                                                        "
                , new SQLiteParameter( "@OrderId", orderId ) );
		}
		#endregion
		#region SelectByPriorityId
        public static SQLiteDataReader SelectByPriorityId( int priorityId, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			// SELECT * filtered on PriorityId; column positions depend on the table declaration.
			return DatabaseUtility.ExecuteReader( connection, transaction, "SELECT * FROM OrderDetails WHERE PriorityId = @PriorityId"
                , new SQLiteParameter( "@PriorityId", priorityId ) );
		}
		#endregion
		#region SelectByWorkType
        public static SQLiteDataReader SelectByWorkType( int workType, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			// SELECT * filtered on WorkType; an unused work type yields an empty reader.
			return DatabaseUtility.ExecuteReader( connection, transaction, "SELECT * FROM OrderDetails WHERE WorkType = @WorkType"
                , new SQLiteParameter( "@WorkType", workType ) );
		}
		#endregion
	}
}
