/*
 * Wraps the priority table's insert, update, delete and reads for SQL Server, passing named
 * database commands and SqlParameter arrays with the caller's connection and transaction to
 * DatabaseUtility.
 */
namespace CALVENIA.HomeBase.ds
{
    using System;
    using System.Data.SqlClient;
    
    public sealed class PrioritysSql
    {
        /// <summary>
        /// Numbered 0 to 2 in the order PriorityId, Name, Description, matching the Insert and
        /// Update parameters.
        /// </summary>
        public const int PriorityId = 0;
        public const int Name = 1;
        public const int Description = 2;
        
        /// <summary>
        /// Blocks instantiation, since every member is static or constant.
        /// </summary>
        private PrioritysSql()
        {
        }
        
        /// <summary>
        /// Insert database service method.
        /// </summary>
        public static int Insert(string name, string description, SqlConnection connection, SqlTransaction transaction)
        {
            // Only name and description are sent. Whatever value comes back is converted by
            // Convert.ToInt32, which gives 0 for a null result and throws on DBNull.
            return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_PrioritysInsert", new SqlParameter[] {
                        new SqlParameter("@Name", name),
                        new SqlParameter("@Description", description)}));
        }
        
        /// <summary>
        /// Update database service method.
        /// </summary>
        public static void Update(int priorityId, string name, string description, SqlConnection connection, SqlTransaction transaction)
        {
            // Sends both text fields for the row picked by @PriorityId, so a value that is not
            // changing must still be passed.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_PrioritysUpdate", new SqlParameter[] {
                        new SqlParameter("@PriorityId", priorityId),
                        new SqlParameter("@Name", name),
                        new SqlParameter("@Description", description)});
        }
        
        /// <summary>
        /// Delete database service method.
        /// </summary>
        public static void Delete(int priorityId, SqlConnection connection, SqlTransaction transaction)
        {
            // Only the id is sent. OrderDetailsSql.DeleteAllByPriorityId is the separate call that
            // removes order details by priority.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_PrioritysDelete", new SqlParameter[] {
                        new SqlParameter("@PriorityId", priorityId)});
        }
        
        /// <summary>
        /// Select database service method.
        /// </summary>
        public static SqlDataReader Select(int priorityId, SqlConnection connection, SqlTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_PrioritysSelect", new SqlParameter[] {
                        new SqlParameter("@PriorityId", priorityId)});
        }
        
        /// <summary>
        /// Select database service method.
        /// </summary>
        public static SqlDataReader SelectAll(SqlConnection connection, SqlTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_PrioritysSelectAll");
        }
    }
}
