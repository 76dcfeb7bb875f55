/*
 * Provides the same orders operations as OrdersSql, but for SQLite, with the SQL written inline
 * instead of named in the database. Each command goes to DatabaseUtility with its SQLiteParameter
 * array and the caller's connection and transaction. Inserts read back the new row's rowid through
 * RETURNING and ExecuteScalar, updates and deletes run through ExecuteNonQuery, and selects return
 * an open SQLiteDataReader for the caller to consume and close. Two Insert overloads exist: the
 * longer one also fills Milage2 and VehicleId2, which Update never sets. Nothing is kept between
 * calls, so transactions and call order are up to the caller.
 */
namespace CALVENIA.HomeBase.ds
{
    using System;
    using System.Data.SQLite;
    
    /// <summary>
    /// Database Service that cover the following database actions...
    /// 
    /// Select, SelectNavigatorOrder, SelectByVehicleId, SelectByCustomerId, SelectByEmployeeId, SelectAll,
    /// Insert, Update, DeleteAllByVehicleId, DeleteAllByCustomerId, DeleteAllByEmployeeId,
    /// and Delete
    /// </summary>
    public sealed class OrdersSQLite
    {
        /// <summary>
        /// Ordinals 0 to 9 match the first ten columns listed by Select and SelectByOrderState; for
        /// example, VehicleId reads position 6. Milage2 and VehicleId2, at positions 10 and 11,
        /// have no constant. SELECT * results follow the table's own column order instead.
        /// </summary>
        public const int OrderId = 0;
        public const int CustomerId = 1;
        public const int OrderStr = 2;
        public const int OrderDate = 3;
        public const int ChangeDate = 4;
        public const int OrderState = 5;
        public const int VehicleId = 6;
        public const int Comments = 7;
        public const int EmployeeId = 8;
        public const int Milage = 9;
        
        /// <summary>
        /// Blocks instantiation, since only static methods and constants are offered.
        /// </summary>
        private OrdersSQLite()
        {
        }
        
        public static int Insert(int customerId, string orderStr, DateTime orderDate, DateTime changeDate, int orderState, int vehicleId, string comments, int employeeId, int milage, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // RETURNING rowid makes the INSERT yield one row holding the new row's rowid, which
            // ExecuteScalar picks up. SQLite hands that value back as a 64-bit integer, so
            // Convert.ToInt32 throws OverflowException once a rowid passes 2147483647. Milage2 and
            // VehicleId2 are left out of the column list and get whatever the table gives unlisted
            // columns.
            return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, @"INSERT INTO [Orders] (
                            		   [CustomerId],
                            		   [OrderStr],
                            		   [OrderDate],
                            		   [ChangeDate],
                            		   [OrderState],
                            		   [VehicleId],
                            		   [Comments],
                            		   [EmployeeId],
                            		   [Milage]
                            		) VALUES(
                            		   @CustomerId,
                            		   @OrderStr,
                            		   @OrderDate,
                            		   @ChangeDate,
                            		   @OrderState,
                            		   @VehicleId,
                            		   @Comments,
                            		   @EmployeeId,
                            		   @Milage
                            		) RETURNING rowid", new SQLiteParameter[] {
                        new SQLiteParameter("@CustomerId", customerId),
                        new SQLiteParameter("@OrderStr", orderStr),
                        new SQLiteParameter("@OrderDate", orderDate),
                        new SQLiteParameter("@ChangeDate", changeDate),
                        new SQLiteParameter("@OrderState", orderState),
                        new SQLiteParameter("@VehicleId", vehicleId),
                        new SQLiteParameter("@Comments", comments),
                        new SQLiteParameter("@EmployeeId", employeeId),
                        new SQLiteParameter("@Milage", milage)}));
        }
        
        public static int Insert(int customerId, string orderStr, DateTime orderDate, DateTime changeDate, int orderState, int vehicleId, string comments, int employeeId, int milage, int milage2, int vehicleId2, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "INSERT INTO Orders(CustomerId, OrderStr, OrderDate, Changedate, OrderState, VehicleId, Comments, EmployeeId, Milage, Milage2, VehicleId2)VALUES (@CustomerId, @OrderStr, @OrderDate, @ChangeDate, @OrderState , @VehicleId, @Comments, @EmployeeId, @Milage, @Milage2, @VehicleId2) RETURNING rowid", new SQLiteParameter[] {
                        new SQLiteParameter("@CustomerId", customerId),
                        new SQLiteParameter("@OrderStr", orderStr),
                        new SQLiteParameter("@OrderDate", orderDate),
                        new SQLiteParameter("@ChangeDate", changeDate),
                        new SQLiteParameter("@OrderState", orderState),
                        new SQLiteParameter("@VehicleId", vehicleId),
                        new SQLiteParameter("@Comments", comments),
                        new SQLiteParameter("@EmployeeId", employeeId),
                        new SQLiteParameter("@Milage", milage),
                        new SQLiteParameter("@Milage2", milage2),
                        new SQLiteParameter("@VehicleId2", vehicleId2)}));
        }
        
        public static void Update(int orderId, int customerId, string orderStr, DateTime orderDate, DateTime changeDate, int orderState, int vehicleId, string comments, int employeeId, int milage, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Overwrites the nine listed columns of the row whose OrderId matches and leaves
            // Milage2 and VehicleId2 as they are. An OrderId with no row updates nothing, and the
            // statement itself does not fail.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, @"UPDATE
                            		[Orders]
                            	SET
                            		[CustomerId] = @CustomerId,
                            		[OrderStr] = @OrderStr,
                            		[OrderDate] = @OrderDate,
                            		[ChangeDate] = @ChangeDate,
                            		[OrderState] = @OrderState,
                            		[VehicleId] = @VehicleId,
                            		[Comments] = @Comments,
                            		[EmployeeId] = @EmployeeId,
                            		[Milage] = @Milage
                            	WHERE
                            		 [OrderId] = @OrderId", new SQLiteParameter[] {
                        new SQLiteParameter("@OrderId", orderId),
                        new SQLiteParameter("@CustomerId", customerId),
                        new SQLiteParameter("@OrderStr", orderStr),
                        new SQLiteParameter("@OrderDate", orderDate),
                        new SQLiteParameter("@ChangeDate", changeDate),
                        new SQLiteParameter("@OrderState", orderState),
                        new SQLiteParameter("@VehicleId", vehicleId),
                        new SQLiteParameter("@Comments", comments),
                        new SQLiteParameter("@EmployeeId", employeeId),
                        new SQLiteParameter("@Milage", milage)});
        }
        
        public static void Delete(int orderId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Deletes by the key; a missing OrderId matches zero rows and the statement does not
            // fail.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM Orders WHERE OrderId = @OrderId", new SQLiteParameter[] {
                        new SQLiteParameter("@OrderId", orderId)});
        }
        
        public static void DeleteAllByVehicleId(int vehicleId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Removes every order whose VehicleId matches in one statement, e.g. all three orders
            // of one vehicle. When this is part of a larger removal, run it inside the caller's
            // transaction so that a later failure can roll it back.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM Orders WHERE VehicleId = @VehicleId", new SQLiteParameter[] {
                        new SQLiteParameter("@VehicleId", vehicleId)});
        }
        
        public static void DeleteAllByCustomerId(int customerId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Same pattern keyed on CustomerId; zero matching orders is not an SQL error.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM Orders WHERE CustomerId = @CustomerId", new SQLiteParameter[] {
                        new SQLiteParameter("@CustomerId", customerId)});
        }
        
        public static void DeleteAllByEmployeeId(int employeeId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM Orders WHERE EmployeeId = @EmployeeId", new SQLiteParameter[] {
                        new SQLiteParameter("@EmployeeId", employeeId)});
        }
        
        public static SQLiteDataReader Select(int orderId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Lists the twelve columns explicitly, so their positions are fixed and line up with
            // the class constants however the table was created.
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT OrderId, CustomerId, OrderStr, OrderDate, ChangeDate, OrderState, VehicleId, Comments, EmployeeId, Milage, Milage2, VehicleId2 FROM Orders WHERE (OrderId = @OrderId)", new SQLiteParameter[] {
                        new SQLiteParameter("@OrderId", orderId)});
        }
        
        public static SQLiteDataReader SelectNavigatorOrder(int orderId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Returns the same row as Select but with SELECT *, so the column order is the table's
            // definition order rather than Select's list.
            return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT * FROM Orders WHERE OrderId = @OrderId", new SQLiteParameter[] {
                        new SQLiteParameter("@OrderId", orderId)});
        }
        
        public static SQLiteDataReader SelectAll(SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Reads the whole table with no filter and no ORDER BY, so this query does not define
            // the row order. The caller must close the reader.
            return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT * FROM Orders");
        }
        
        public static SQLiteDataReader SelectByVehicleId(int vehicleId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT * FROM Orders WHERE VehicleId = @VehicleId", new SQLiteParameter[] {
                        new SQLiteParameter("@VehicleId", vehicleId)});
        }
        
        /// <summary>
        /// Reads the orders in one state, columns in the table's order.
        /// </summary>
        public static SQLiteDataReader SelectByOrderState(int orderState, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            // Unlike its neighbours, this passes one SQLiteParameter rather than an array. The
            // explicit column list keeps ordinals 0 to 9 in step with the constants, as in Select.
            return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT OrderId, CustomerId, OrderStr, OrderDate, ChangeDate, OrderState, VehicleId, Comments, EmployeeId, Milage, Milage2, VehicleId2 FROM Orders WHERE OrderState = @OrderState", new SQLiteParameter("@OrderState", orderState));
        }

        public static SQLiteDataReader SelectByCustomerId(int customerId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT * FROM Orders WHERE CustomerId = @CustomerId", new SQLiteParameter[] {
                        new SQLiteParameter("@CustomerId", customerId)});
        }
        
        public static SQLiteDataReader SelectByEmployeeId(int employeeId, SQLiteConnection connection, SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT * FROM Orders WHERE EmployeeId = @EmployeeId", new SQLiteParameter[] {
                        new SQLiteParameter("@EmployeeId", employeeId)});
        }
    }
}
