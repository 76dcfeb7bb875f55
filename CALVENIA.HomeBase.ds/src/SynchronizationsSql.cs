/*
 * Gives static SQL Server access to Synchronizations records through stored procedures: insert,
 * update, delete by id, select by id and select all. Every call runs on the connection and
 * transaction the caller supplies, so several calls can share one transaction, and nothing is kept
 * between calls. The twelve constants number the record's columns from zero, with
 * SynchronizationId first and SessionId last.
 */
using System.Data.SqlClient;
using System;

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// Data structure sql class for Synchronizations
	/// </summary>
	public sealed class SynchronizationsSql
	{
		/// <summary>
		/// SynchronizationId = 0
		/// </summary>
		public const int SynchronizationId = 0;
		/// <summary>
		/// OrderId = 1
		/// </summary>
		public const int OrderId = 1;
		/// <summary>
		/// OrderDetailId = 2
		/// </summary>
		public const int OrderDetailId = 2;
		/// <summary>
		/// Cockie = 3
		/// </summary>
		public const int Cockie = 3;
		/// <summary>
		/// Status = 4
		/// </summary>
		public const int Status = 4;
		/// <summary>
		/// Action = 5
		/// </summary>
		public const int Action = 5;
		/// <summary>
		/// Created = 6
		/// </summary>
		public const int Created = 6;
		/// <summary>
		/// Updated = 7
		/// </summary>
		public const int Updated = 7;
		/// <summary>
		/// PCName = 8
		/// </summary>
		public const int PCName = 8;
		/// <summary>
		/// DeviceName = 9
		/// </summary>
		public const int DeviceName = 9;
		/// <summary>
		/// Result = 10
		/// </summary>
		public const int Result = 10;
		/// <summary>
		/// SessionId = 11
		/// </summary>
		public const int SessionId = 11;
		
		 /// <summary>
		 /// The private constructor and the sealed modifier keep the class from being created or
		 /// derived; it is used only through its static members.
		 /// </summary>
		 private SynchronizationsSql()
		{
		}
		
		public static int Insert(int orderId, int orderDetailId, int cockie, int status, int action, DateTime created, DateTime updated, string pCName, string deviceName, int result, int sessionId, SqlConnection connection, SqlTransaction transaction)
        {
			// SqlParameter infers each SQL type from the value. The DateTime arguments become
			// SqlDbType.DateTime, so DateTime.MinValue, which falls outside that type's range,
			// fails when sent. A null pCName or deviceName is treated as not supplied rather than
			// as SQL NULL. The scalar result comes back converted to int.
			return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_SynchronizationsInsert", new SqlParameter("@OrderId", orderId), new SqlParameter("@OrderDetailId", orderDetailId), new SqlParameter("@Cockie", cockie), new SqlParameter("@Status", status), new SqlParameter("@Action", action), new SqlParameter("@Created", created), new SqlParameter("@Updated", updated), new SqlParameter("@PCName", pCName), new SqlParameter("@DeviceName", deviceName), new SqlParameter("@Result", result), new SqlParameter("@SessionId", sessionId)));
		}

		/// <summary>
		/// Sends every field, Created included, alongside the id. There is no overload that sends
		/// only the fields being changed.
		/// </summary>
		public static void Update(int synchronizationId, int orderId, int orderDetailId, int cockie, int status, int action, DateTime created, DateTime updated, string pCName, string deviceName, int result, int sessionId, SqlConnection connection, SqlTransaction transaction)
        {
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_SynchronizationsUpdate", new SqlParameter("@SynchronizationId", synchronizationId), new SqlParameter("@OrderId", orderId), new SqlParameter("@OrderDetailId", orderDetailId), new SqlParameter("@Cockie", cockie), new SqlParameter("@Status", status), new SqlParameter("@Action", action), new SqlParameter("@Created", created), new SqlParameter("@Updated", updated), new SqlParameter("@PCName", pCName), new SqlParameter("@DeviceName", deviceName), new SqlParameter("@Result", result), new SqlParameter("@SessionId", sessionId));
		}

		public static void Delete(int synchronizationId, SqlConnection connection, SqlTransaction transaction)
        {
			// No affected-row count comes back, so this method cannot tell the caller whether the
			// id matched anything.
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_SynchronizationsDelete", new SqlParameter("@SynchronizationId", synchronizationId));
		}

		public static SqlDataReader Select(int synchronizationId, SqlConnection connection, SqlTransaction transaction)
        {
			// The returned reader stays open on the connection, and the caller must read and
			// dispose it before issuing another command on a connection without Multiple Active
			// Result Sets.
			return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_SynchronizationsSelect", new SqlParameter("@SynchronizationId", synchronizationId));
		}

		public static SqlDataReader SelectAll(SqlConnection connection, SqlTransaction transaction)
        {
			return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_SynchronizationsSelectAll");
		}
		
	}
}
