/*
 * Holds the parameterized SQLite statements for the WorkTypes table, where each row carries the
 * SystemTypeId of the system type it belongs to. Besides insert, update, delete and select by
 * WorkTypeId, it can delete or select every work type of one system type. Each method takes a
 * connection and a transaction and binds its values as named parameters.
 */
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// Data structure SQLite class for WorkTypes
	/// </summary>
	public sealed class WorkTypesSQLite
	{
		/// <summary>
		/// Ordinals of the columns, in the order the SELECT statements below return them.
		/// </summary>
		public const int WorkTypeId = 0;
		public const int SystemTypeId = 1;
		public const int Name = 2;
		public const int Description = 3;

		private WorkTypesSQLite()
		{
		}

		public static int Insert(int systemTypeId, string name, string description, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// Returns the rowid of the inserted row, converted to int.
			return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "INSERT INTO [WorkTypes] ([SystemTypeId], [Name], [Description]) VALUES(@SystemTypeId, @Name, @Description) RETURNING rowid", new SQLiteParameter("@SystemTypeId", systemTypeId), new SQLiteParameter("@Name", name), new SQLiteParameter("@Description", description)));
		}

		public static void Update(int workTypeId, int systemTypeId, string name, string description, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// The SystemTypeId is set here as well, so an update can move a work type to another
			// system type.
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "UPDATE [WorkTypes] SET [SystemTypeId] = @SystemTypeId, [Name] = @Name, [Description] = @Description WHERE [WorkTypeId] = @WorkTypeId", new SQLiteParameter("@WorkTypeId", workTypeId), new SQLiteParameter("@SystemTypeId", systemTypeId), new SQLiteParameter("@Name", name), new SQLiteParameter("@Description", description));
		}

		public static void Delete(int workTypeId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM [WorkTypes] WHERE [WorkTypeId] = @WorkTypeId", new SQLiteParameter("@WorkTypeId", workTypeId));
		}

		public static void DeleteAllBySystemTypeId(int systemTypeId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// Removes every work type of the system type in one statement, and a system type with
			// none leaves the table as it was.
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM [WorkTypes] WHERE [SystemTypeId] = @SystemTypeId", new SQLiteParameter("@SystemTypeId", systemTypeId));
		}

		public static SQLiteDataReader Select(int workTypeId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [WorkTypeId], [SystemTypeId], [Name], [Description] FROM [WorkTypes] WHERE [WorkTypeId] = @WorkTypeId", new SQLiteParameter("@WorkTypeId", workTypeId));
		}

		public static SQLiteDataReader SelectAll(SQLiteConnection connection, SQLiteTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [WorkTypeId], [SystemTypeId], [Name], [Description] FROM [WorkTypes]");
		}

		public static SQLiteDataReader SelectBySystemTypeId(int systemTypeId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// Returns the same columns as Select, but with one row for each work type of that
			// system type, possibly none, and the caller must dispose the reader.
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [WorkTypeId], [SystemTypeId], [Name], [Description] FROM [WorkTypes] WHERE [SystemTypeId] = @SystemTypeId", new SQLiteParameter("@SystemTypeId", systemTypeId));
		}
	}
}
