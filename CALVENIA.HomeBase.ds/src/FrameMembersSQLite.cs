/*
 * Holds the SQLite statements for the FrameMembers table as static methods. Each takes an open
 * connection and an optional transaction and returns an id, nothing, or an open reader. Every
 * SELECT lists FrameMemberId, VehicleCriteriaId and Distance in that order, the order the ordinal
 * constants name.
 */
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// Data structure SQLite class for FrameMembers
	/// </summary>
	public sealed class FrameMembersSQLite
	{
		/// <summary>
		/// Column ordinals for the SELECT lists below: FrameMemberId at 0, VehicleCriteriaId at 1
		/// and Distance at 2. Reordering a SELECT without changing these breaks reads by position.
		/// </summary>
		public const int FrameMemberId = 0;
		public const int VehicleCriteriaId = 1;
		public const int Distance = 2;

		/// <summary>
		/// Private, so the class cannot be instantiated and only its static members are used.
		/// </summary>
		private FrameMembersSQLite()
		{
		}

		public static int Insert(int vehicleCriteriaId, double distance, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// RETURNING rowid makes the INSERT yield the new row's rowid as a single value.
			// Convert.ToInt32 narrows it, so a rowid of 42 becomes 42, and a rowid above
			// int.MaxValue throws OverflowException.
			return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "INSERT INTO [FrameMembers] ([VehicleCriteriaId], [Distance]) VALUES(@VehicleCriteriaId, @Distance) RETURNING rowid", new SQLiteParameter("@VehicleCriteriaId", vehicleCriteriaId), new SQLiteParameter("@Distance", distance)));
		}

		public static void Update(int frameMemberId, int vehicleCriteriaId, double distance, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// Every data column is rewritten, so the caller must pass the current
			// VehicleCriteriaId even when only Distance changes. An id with no matching row
			// changes nothing and raises no SQL error.
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "UPDATE [FrameMembers] SET [VehicleCriteriaId] = @VehicleCriteriaId, [Distance] = @Distance WHERE [FrameMemberId] = @FrameMemberId", new SQLiteParameter("@FrameMemberId", frameMemberId), new SQLiteParameter("@VehicleCriteriaId", vehicleCriteriaId), new SQLiteParameter("@Distance", distance));
		}

		public static void Delete(int frameMemberId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM [FrameMembers] WHERE [FrameMemberId] = @FrameMemberId", new SQLiteParameter("@FrameMemberId", frameMemberId));
		}

		public static SQLiteDataReader Select(int frameMemberId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [FrameMemberId], [VehicleCriteriaId], [Distance] FROM [FrameMembers] WHERE [FrameMemberId] = @FrameMemberId", new SQLiteParameter("@FrameMemberId", frameMemberId));
		}

		public static SQLiteDataReader SelectAll(SQLiteConnection connection, SQLiteTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [FrameMemberId], [VehicleCriteriaId], [Distance] FROM [FrameMembers]");
		}

		public static SQLiteDataReader SelectByVehicleCriteriaId(int vehicleCriteriaId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [FrameMemberId], [VehicleCriteriaId], [Distance] FROM [FrameMembers] WHERE [VehicleCriteriaId] = @VehicleCriteriaId", new SQLiteParameter("@VehicleCriteriaId", vehicleCriteriaId));
		}
	}
}
