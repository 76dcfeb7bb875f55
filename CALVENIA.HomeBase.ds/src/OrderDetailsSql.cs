/*
 * Wraps the order-detail operations for SQL Server as static methods. Each method packs its
 * arguments into SqlParameter objects and hands DatabaseUtility a command name, together with the
 * caller's connection and transaction. Insert goes through ExecuteScalar, whose single value
 * becomes the returned int. Update and the deletes go through ExecuteNonQuery, and the selects
 * return an open SqlDataReader that the caller must read and close. No state is kept between
 * calls, so the order of operations and the transaction boundaries are set entirely by the caller.
 */
namespace CALVENIA.HomeBase.ds
{
    using System;
    using System.Data.SqlClient;
    
    /// <summary>
    /// Database Service that cover the following database actions...
    /// 
    /// Select, SelectByOrderId, SelectByEmployeeId, SelectByPriorityId, SelectByWorkType,
    /// SelectAll, Insert, Update, DeleteAllByOrderId, DeleteAllByEmployeeId, DeleteAllByPriorityId,
    /// DeleteAllByWorkType, and Delete
    /// </summary>
    public sealed class OrderDetailsSql
    {
        /// <summary>
        /// Numbered 0 to 11 in the same order as the Insert and Update parameters, with
        /// OrderDetailId first. If they are used as reader ordinals, e.g. Price at position 2, they
        /// match only while the returned columns come back in this order.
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
        
        /// <summary>
        /// Private so the class can't be instantiated; every member is static or constant.
        /// </summary>
        private OrderDetailsSql()
        {
        }
        
        public static int Insert(int orderId, decimal price, int workType, int status, int vehicleCriteriaId, int employeeId, DateTime startDate, DateTime endDate, string comment, string title, int priorityId, SqlConnection connection, SqlTransaction transaction)
        {
            // The command text is a name rather than SQL, so the insert itself is defined in the
            // database. ExecuteScalar's value is converted with Convert.ToInt32, which gives 0 for
            // a null result and throws for DBNull or for a value outside the int range.
            return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_OrderDetailsInsert", new SqlParameter[] {
                        new SqlParameter("@OrderId", orderId),
                        new SqlParameter("@Price", price),
                        new SqlParameter("@WorkType", workType),
                        new SqlParameter("@Status", status),
                        new SqlParameter("@VehicleCriteriaId", vehicleCriteriaId),
                        new SqlParameter("@EmployeeId", employeeId),
                        new SqlParameter("@StartDate", startDate),
                        new SqlParameter("@EndDate", endDate),
                        new SqlParameter("@Comment", comment),
                        new SqlParameter("@Title", title),
                        new SqlParameter("@PriorityId", priorityId)}));
        }
        
        public static void Update(int orderDetailId, int orderId, decimal price, int workType, int status, int vehicleCriteriaId, int employeeId, DateTime startDate, DateTime endDate, string comment, string title, int priorityId, SqlConnection connection, SqlTransaction transaction)
        {
            // Sends the same eleven values as Insert plus OrderDetailId to pick the row. Every
            // field is sent, so a caller changing one field must pass the current values of all
            // the others. Nothing is returned, so how many rows changed is not visible to the
            // caller.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_OrderDetailsUpdate", new SqlParameter[] {
                        new SqlParameter("@OrderDetailId", orderDetailId),
                        new SqlParameter("@OrderId", orderId),
                        new SqlParameter("@Price", price),
                        new SqlParameter("@WorkType", workType),
                        new SqlParameter("@Status", status),
                        new SqlParameter("@VehicleCriteriaId", vehicleCriteriaId),
                        new SqlParameter("@EmployeeId", employeeId),
                        new SqlParameter("@StartDate", startDate),
                        new SqlParameter("@EndDate", endDate),
                        new SqlParameter("@Comment", comment),
                        new SqlParameter("@Title", title),
                        new SqlParameter("@PriorityId", priorityId)});
        }
        
        public static void Delete(int orderDetailId, SqlConnection connection, SqlTransaction transaction)
        {
            // Removes by the single key; the DeleteAllBy methods below remove by a foreign value
            // instead.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_OrderDetailsDelete", new SqlParameter[] {
                        new SqlParameter("@OrderDetailId", orderDetailId)});
        }
        
        public static void DeleteAllByEmployeeId(int employeeId, SqlConnection connection, SqlTransaction transaction)
        {
            // Passes only the employee id, so which rows and how many are removed is decided by
            // the named command. Running it in the caller's transaction lets it roll back together
            // with the caller's other steps.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_OrderDetailsDeleteAllByEmployeeId", new SqlParameter[] {
                        new SqlParameter("@EmployeeId", employeeId)});
        }
        
        public static void DeleteAllByOrderId(int orderId, SqlConnection connection, SqlTransaction transaction)
        {
            // Clearing an order's details is a separate call from deleting the order itself, and
            // the caller chooses the order of the two within its transaction.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_OrderDetailsDeleteAllByOrderId", new SqlParameter[] {
                        new SqlParameter("@OrderId", orderId)});
        }
        
        public static void DeleteAllByPriorityId(int priorityId, SqlConnection connection, SqlTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_OrderDetailsDeleteAllByPriorityId", new SqlParameter[] {
                        new SqlParameter("@PriorityId", priorityId)});
        }
        
        public static void DeleteAllByWorkType(int workType, SqlConnection connection, SqlTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_OrderDetailsDeleteAllByWorkType", new SqlParameter[] {
                        new SqlParameter("@WorkType", workType)});
        }
        
        public static SqlDataReader Select(int orderDetailId, SqlConnection connection, SqlTransaction transaction)
        {
            // Returns the reader still open, so the caller must close or dispose it. On SQL Server
            // the connection can't run another command while the reader is open, unless multiple
            // active result sets are enabled.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_OrderDetailsSelect", new SqlParameter[] {
                        new SqlParameter("@OrderDetailId", orderDetailId)});
        }
        
        public static SqlDataReader SelectAll(SqlConnection connection, SqlTransaction transaction)
        {
            // Uses the call without a parameter array, since no filter value is passed.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_OrderDetailsSelectAll");
        }
        
        public static SqlDataReader SelectByEmployeeId(int employeeId, SqlConnection connection, SqlTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_OrderDetailsSelectByEmployeeId", new SqlParameter[] {
                        new SqlParameter("@EmployeeId", employeeId)});
        }
        
        public static SqlDataReader SelectByOrderId(int orderId, SqlConnection connection, SqlTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_OrderDetailsSelectByOrderId", new SqlParameter[] {
                        new SqlParameter("@OrderId", orderId)});
        }
        
        public static SqlDataReader SelectByPriorityId(int priorityId, SqlConnection connection, SqlTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_OrderDetailsSelectByPriorityId", new SqlParameter[] {
                        new SqlParameter("@PriorityId", priorityId)});
        }
        
        public static SqlDataReader SelectByWorkType(int workType, SqlConnection connection, SqlTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_OrderDetailsSelectByWorkType", new SqlParameter[] {
                        new SqlParameter("@WorkType", workType)});
        }
    }
}
