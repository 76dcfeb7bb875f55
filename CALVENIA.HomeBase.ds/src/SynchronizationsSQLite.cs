/*
 * Holds the SQLite statements for the Synchronizations table. Each row links an OrderId and
 * OrderDetailId to a Cockie value, status, action and result codes, created and updated times, a
 * PC name, a device name and a SessionId. Each method takes the caller's connection and an
 * optional transaction. The insert returns the new rowid, the update and delete return nothing,
 * and six select methods return open readers. Every SELECT lists all twelve columns in the order
 * the ordinal constants give, so any result reads the same way whichever filter produced it.
 */
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// Data structure SQLite class for Synchronizations
	/// </summary>
	public sealed class SynchronizationsSQLite
	{
		/// <summary>
		/// Ordinals 0 to 11 follow the column order shared by every SELECT below. Adding or moving
		/// a column means changing every SELECT and these constants together.
		/// </summary>
		public const int SynchronizationId = 0;
		public const int OrderId = 1;
		public const int OrderDetailId = 2;
		public const int Cockie = 3;
		public const int Status = 4;
		public const int Action = 5;
		public const int Created = 6;
		public const int Updated = 7;
		public const int PCName = 8;
		public const int DeviceName = 9;
		public const int Result = 10;
		public const int SessionId = 11;

		/// <summary>
		/// Private constructor, so only the static members are used.
		/// </summary>
		private SynchronizationsSQLite()
		{
		}

		public static int Insert(int orderId, int orderDetailId, int cockie, int status, int action, DateTime created, DateTime updated, string pCName, string deviceName, int result, int sessionId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// The eleven values are bound by name, so the order of the parameter objects need not
			// match the column list. RETURNING rowid returns the inserted row's rowid, which
			// Convert.ToInt32 narrows to int and which overflows above int.MaxValue.
			return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "INSERT INTO [Synchronizations] ([OrderId], [OrderDetailId], [Cockie], [Status], [Action], [Created], [Updated], [PCName], [DeviceName], [Result], [SessionId]) VALUES(@OrderId, @OrderDetailId, @Cockie, @Status, @Action, @Created, @Updated, @PCName, @DeviceName, @Result, @SessionId) RETURNING rowid", new SQLiteParameter("@OrderId", orderId), new SQLiteParameter("@OrderDetailId", orderDetailId), new SQLiteParameter("@Cockie", cockie), new SQLiteParameter("@Status", status), new SQLiteParameter("@Action", action), new SQLiteParameter("@Created", created), new SQLiteParameter("@Updated", updated), new SQLiteParameter("@PCName", pCName), new SQLiteParameter("@DeviceName", deviceName), new SQLiteParameter("@Result", result), new SQLiteParameter("@SessionId", sessionId)));
		}

		public static void Update(int synchronizationId, int orderId, int orderDetailId, int cockie, int status, int action, DateTime created, DateTime updated, string pCName, string deviceName, int result, int sessionId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// Every column, including Created, is rewritten. A caller that only changes Status or
			// Result must pass the stored Created value back or it is replaced.
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "UPDATE [Synchronizations] SET [OrderId] = @OrderId, [OrderDetailId] = @OrderDetailId, [Cockie] = @Cockie, [Status] = @Status, [Action] = @Action, [Created] = @Created, [Updated] = @Updated, [PCName] = @PCName, [DeviceName] = @DeviceName, [Result] = @Result, [SessionId] = @SessionId WHERE [SynchronizationId] = @SynchronizationId", new SQLiteParameter("@SynchronizationId", synchronizationId), new SQLiteParameter("@OrderId", orderId), new SQLiteParameter("@OrderDetailId", orderDetailId), new SQLiteParameter("@Cockie", cockie), new SQLiteParameter("@Status", status), new SQLiteParameter("@Action", action), new SQLiteParameter("@Created", created), new SQLiteParameter("@Updated", updated), new SQLiteParameter("@PCName", pCName), new SQLiteParameter("@DeviceName", deviceName), new SQLiteParameter("@Result", result), new SQLiteParameter("@SessionId", sessionId));
		}

		public static void Delete(int synchronizationId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// Removes one row by SynchronizationId. Other rows for the same order or session
			// remain.
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM [Synchronizations] WHERE [SynchronizationId] = @SynchronizationId", new SQLiteParameter("@SynchronizationId", synchronizationId));
		}

		public static SQLiteDataReader Select(int synchronizationId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [SynchronizationId], [OrderId], [OrderDetailId], [Cockie], [Status], [Action], [Created], [Updated], [PCName], [DeviceName], [Result], [SessionId] FROM [Synchronizations] WHERE [SynchronizationId] = @SynchronizationId", new SQLiteParameter("@SynchronizationId", synchronizationId));
		}

		public static SQLiteDataReader SelectAll(SQLiteConnection connection, SQLiteTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [SynchronizationId], [OrderId], [OrderDetailId], [Cockie], [Status], [Action], [Created], [Updated], [PCName], [DeviceName], [Result], [SessionId] FROM [Synchronizations]");
		}

		public static SQLiteDataReader SelectByOrderId(int orderId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// Returns every row of one order, across all of its details, PCs and devices.
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [SynchronizationId], [OrderId], [OrderDetailId], [Cockie], [Status], [Action], [Created], [Updated], [PCName], [DeviceName], [Result], [SessionId] FROM [Synchronizations] WHERE [OrderId] = @OrderId", new SQLiteParameter("@OrderId", orderId));
		}

		public static SQLiteDataReader SelectByCockie(int cockie, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// Filters on Cockie alone and can return several rows, because nothing here makes
			// Cockie unique.
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [SynchronizationId], [OrderId], [OrderDetailId], [Cockie], [Status], [Action], [Created], [Updated], [PCName], [DeviceName], [Result], [SessionId] FROM [Synchronizations] WHERE [Cockie] = @Cockie", new SQLiteParameter("@Cockie", cockie));
		}

		public static SQLiteDataReader SelectBySessionId(int sessionId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// Returns all rows that carry one SessionId.
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [SynchronizationId], [OrderId], [OrderDetailId], [Cockie], [Status], [Action], [Created], [Updated], [PCName], [DeviceName], [Result], [SessionId] FROM [Synchronizations] WHERE [SessionId] = @SessionId", new SQLiteParameter("@SessionId", sessionId));
		}

		public static SQLiteDataReader SelectByPCAndOrderAndOrderDetailId(string pCName, int orderId, int orderDetailId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// Matches on PCName, OrderId and OrderDetailId but not DeviceName. For example, PC
			// "A", order 5 and detail 7 return rows from every device recorded under that PC.
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [SynchronizationId], [OrderId], [OrderDetailId], [Cockie], [Status], [Action], [Created], [Updated], [PCName], [DeviceName], [Result], [SessionId] FROM [Synchronizations] WHERE [PCName] = @PCName AND [OrderId] = @OrderId AND [OrderDetailId] = @OrderDetailId",
				new SQLiteParameter("@PCName", pCName), new SQLiteParameter("@OrderId", orderId), new SQLiteParameter("@OrderDetailId", orderDetailId));
		}

		public static SQLiteDataReader SelectByDeviceAndOrderAndOrderDetailId(string pCName, string deviceName, int orderId, int orderDetailId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// Adds DeviceName to the three keys of the previous method, narrowing the result to
			// one device of one PC for one order detail.
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [SynchronizationId], [OrderId], [OrderDetailId], [Cockie], [Status], [Action], [Created], [Updated], [PCName], [DeviceName], [Result], [SessionId] FROM [Synchronizations] WHERE [PCName] = @PCName AND [DeviceName] = @DeviceName AND [OrderId] = @OrderId AND [OrderDetailId] = @OrderDetailId",
				new SQLiteParameter("@PCName", pCName), new SQLiteParameter("@DeviceName", deviceName), new SQLiteParameter("@OrderId", orderId), new SQLiteParameter("@OrderDetailId", orderDetailId));
		}
	}
}
