/*
 * Holds SQLite statements for the Prioritys table as static methods over the caller's connection
 * and optional transaction. The SELECTs list PriorityId, Name and Description in the order the
 * ordinal constants give.
 */
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// Data structure SQLite class for Prioritys
	/// </summary>
	public sealed class PrioritysSQLite
	{
		/// <summary>
		/// Ordinals 0 to 2 match the column order of both SELECTs below.
		/// </summary>
		public const int PriorityId = 0;
		public const int Name = 1;
		public const int Description = 2;

		private PrioritysSQLite()
		{
		}

		public static int Insert(string name, string description, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// RETURNING rowid yields the new row's id as one value, which Convert.ToInt32 narrows
			// to int.
			return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "INSERT INTO [Prioritys] ([Name], [Description]) VALUES(@Name, @Description) RETURNING rowid", new SQLiteParameter("@Name", name), new SQLiteParameter("@Description", description)));
		}

		public static void Update(int priorityId, string name, string description, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// Name and Description are both rewritten, so a caller changing one must pass the
			// current value of the other.
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "UPDATE [Prioritys] SET [Name] = @Name, [Description] = @Description WHERE [PriorityId] = @PriorityId", new SQLiteParameter("@PriorityId", priorityId), new SQLiteParameter("@Name", name), new SQLiteParameter("@Description", description));
		}

		public static void Delete(int priorityId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM [Prioritys] WHERE [PriorityId] = @PriorityId", new SQLiteParameter("@PriorityId", priorityId));
		}

		public static SQLiteDataReader Select(int priorityId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [PriorityId], [Name], [Description] FROM [Prioritys] WHERE [PriorityId] = @PriorityId", new SQLiteParameter("@PriorityId", priorityId));
		}

		public static SQLiteDataReader SelectAll(SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// Returns every priority with no filter and no ORDER BY, so row order is whatever
			// SQLite yields.
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [PriorityId], [Name], [Description] FROM [Prioritys]");
		}
	}
}
