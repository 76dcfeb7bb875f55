/*
 * Offers the orders operations for SQL Server. Each static method wraps its arguments in
 * SqlParameter objects and passes a command name, the caller's connection and its transaction to
 * DatabaseUtility. Insert returns ExecuteScalar's value as an int, Update and the deletes return
 * nothing, and the selects return an open SqlDataReader that the caller must close. Its public
 * methods have the same names and arguments as OrdersSQLite, apart from the provider types and
 * SelectByOrderState, which only OrdersSQLite has.
 */
namespace CALVENIA.HomeBase.ds
{
    using System;
    using System.Data.SqlClient;
    
    /// <summary>
    /// Database Service that cover the following database actions...
    /// 
    /// Select, SelectNavigatorOrder, SelectByVehicleId, SelectByCustomerId, SelectByEmployeeId, SelectAll,
    /// Insert, Update, DeleteAllByVehicleId, DeleteAllByCustomerId, DeleteAllByEmployeeId,
    /// and Delete
    /// </summary>
    public sealed class OrdersSql
    {
        /// <summary>
        /// Same numbering as in OrdersSQLite, from 0 for OrderId to 9 for Milage. Whether they
        /// match a reader's ordinals depends on the column order each named command returns.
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
        /// Blocks instantiation; the class is only a set of static calls.
        /// </summary>
        private OrdersSql()
        {
        }
        
        public static int Insert(int customerId, string orderStr, DateTime orderDate, DateTime changeDate, int orderState, int vehicleId, string comments, int employeeId, int milage, SqlConnection connection, SqlTransaction transaction)
        {
            // The scalar goes through Convert.ToInt32, which turns a null result into 0 and throws
            // InvalidCastException on DBNull.
            return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_OrdersInsert", new SqlParameter[] {
                        new SqlParameter("@CustomerId", customerId),
                        new SqlParameter("@OrderStr", orderStr),
                        new SqlParameter("@OrderDate", orderDate),
                        new SqlParameter("@ChangeDate", changeDate),
                        new SqlParameter("@OrderState", orderState),
                        new SqlParameter("@VehicleId", vehicleId),
                        new SqlParameter("@Comments", comments),
                        new SqlParameter("@EmployeeId", employeeId),
                        new SqlParameter("@Milage", milage)}));
        }
        
        public static int Insert(int customerId, string orderStr, DateTime orderDate, DateTime changeDate, int orderState, int vehicleId, string comments, int employeeId, int milage, int milage2, int vehicleId2, SqlConnection connection, SqlTransaction transaction)
        {
            // Calls the same command name as the shorter overload but adds @Milage2 and
            // @VehicleId2. SQL Server rejects a call that passes a parameter the procedure doesn't
            // declare, so the procedure must accept both.
            return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_OrdersInsert", new SqlParameter[] {
                        new SqlParameter("@CustomerId", customerId),
                        new SqlParameter("@OrderStr", orderStr),
                        new SqlParameter("@OrderDate", orderDate),
                        new SqlParameter("@ChangeDate", changeDate),
                        new SqlParameter("@OrderState", orderState),
                        new SqlParameter("@VehicleId", vehicleId),
                        new SqlParameter("@Comments", comments),
                        new SqlParameter("@EmployeeId", employeeId),
                        new SqlParameter("@Milage", milage),
                        new SqlParameter("@Milage2", milage2),
                        new SqlParameter("@VehicleId2", vehicleId2)}));
        }
        
        public static void Update(int orderId, int customerId, string orderStr, DateTime orderDate, DateTime changeDate, int orderState, int vehicleId, string comments, int employeeId, int milage, SqlConnection connection, SqlTransaction transaction)
        {
            // Sends the same nine fields as the shorter Insert for the order picked by @OrderId;
            // Milage2 and VehicleId2 are not sent.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_OrdersUpdate", new SqlParameter[] {
                        new SqlParameter("@OrderId", orderId),
                        new SqlParameter("@CustomerId", customerId),
                        new SqlParameter("@OrderStr", orderStr),
                        new SqlParameter("@OrderDate", orderDate),
                        new SqlParameter("@ChangeDate", changeDate),
                        new SqlParameter("@OrderState", orderState),
                        new SqlParameter("@VehicleId", vehicleId),
                        new SqlParameter("@Comments", comments),
                        new SqlParameter("@EmployeeId", employeeId),
                        new SqlParameter("@Milage", milage)});
        }
        
        public static void Delete(int orderId, SqlConnection connection, SqlTransaction transaction)
        {
            // Removes one order by key; nothing is returned to tell whether a row existed.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_OrdersDelete", new SqlParameter[] {
                        new SqlParameter("@OrderId", orderId)});
        }
        
        public static void DeleteAllByVehicleId(int vehicleId, SqlConnection connection, SqlTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_OrdersDeleteAllByVehicleId", new SqlParameter[] {
                        new SqlParameter("@VehicleId", vehicleId)});
        }
        
        public static void DeleteAllByCustomerId(int customerId, SqlConnection connection, SqlTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_OrdersDeleteAllByCustomerId", new SqlParameter[] {
                        new SqlParameter("@CustomerId", customerId)});
        }
        
        public static void DeleteAllByEmployeeId(int employeeId, SqlConnection connection, SqlTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_OrdersDeleteAllByEmployeeId", new SqlParameter[] {
                        new SqlParameter("@EmployeeId", employeeId)});
        }
        
        public static SqlDataReader Select(int orderId, SqlConnection connection, SqlTransaction transaction)
        {
            // Uses an spnet_ name, unlike the spgen_ names used by every other method here. Its
            // result columns are therefore set by that command, not by the spgen_OrdersSelect that
            // SelectNavigatorOrder uses.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spnet_OrdersSelectByOrderIdCommand", new SqlParameter[] {
                        new SqlParameter("@OrderId", orderId)});
        }
        
        public static SqlDataReader SelectNavigatorOrder(int orderId, SqlConnection connection, SqlTransaction transaction)
        {
            // Also filters by @OrderId, but through spgen_OrdersSelect, so Select and this method
            // may return different column sets for the same order.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_OrdersSelect", new SqlParameter[] {
                        new SqlParameter("@OrderId", orderId)});
        }
        
        public static SqlDataReader SelectAll(SqlConnection connection, SqlTransaction transaction)
        {
            // Returns every order through one open reader. On SQL Server the connection can't
            // serve other commands until that reader is closed, unless multiple active result sets
            // are enabled.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_OrdersSelectAll");
        }
        
        public static SqlDataReader SelectByVehicleId(int vehicleId, SqlConnection connection, SqlTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_OrdersSelectByVehicleId", new SqlParameter[] {
                        new SqlParameter("@VehicleId", vehicleId)});
        }
        
        public static SqlDataReader SelectByCustomerId(int customerId, SqlConnection connection, SqlTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_OrdersSelectByCustomerId", new SqlParameter[] {
                        new SqlParameter("@CustomerId", customerId)});
        }
        
        public static SqlDataReader SelectByEmployeeId(int employeeId, SqlConnection connection, SqlTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_OrdersSelectByEmployeeId", new SqlParameter[] {
                        new SqlParameter("@EmployeeId", employeeId)});
        }
    }
}
