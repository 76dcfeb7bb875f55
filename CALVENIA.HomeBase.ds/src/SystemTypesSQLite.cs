/*
 * Holds the parameterized SQLite statements for the SystemTypes table, which SystemTypes calls
 * through TableAccess with the shared connection and no transaction. Each statement binds its
 * values as named parameters, so their order in the call does not matter.
 */
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// Data structure SQLite class for SystemTypes
	/// </summary>
	public sealed class SystemTypesSQLite
	{
		/// <summary>
		/// Ordinals of the columns, in the order both SELECT statements below return them.
		/// </summary>
		public const int SystemTypeId = 0;
		public const int Name = 1;
		public const int Description = 2;
		public const int SystemValue = 3;

		/// <summary>
		/// The class has only static members, and the private constructor keeps it from being
		/// created.
		/// </summary>
		private SystemTypesSQLite()
		{
		}

		public static int Insert(string name, string description, int systemValue, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// RETURNING hands back the rowid of the new row, converted to int, which
			// SystemTypes.Add stores as the entity's SystemTypeId.
			return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "INSERT INTO [SystemTypes] ([Name], [Description], [SystemValue]) VALUES(@Name, @Description, @SystemValue) RETURNING rowid", new SQLiteParameter("@Name", name), new SQLiteParameter("@Description", description), new SQLiteParameter("@SystemValue", systemValue)));
		}

		public static void Update(int systemTypeId, string name, string description, int systemValue, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "UPDATE [SystemTypes] SET [Name] = @Name, [Description] = @Description, [SystemValue] = @SystemValue WHERE [SystemTypeId] = @SystemTypeId", new SQLiteParameter("@SystemTypeId", systemTypeId), new SQLiteParameter("@Name", name), new SQLiteParameter("@Description", description), new SQLiteParameter("@SystemValue", systemValue));
		}

		public static void Delete(int systemTypeId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// An id that matches no row changes nothing and raises no error.
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM [SystemTypes] WHERE [SystemTypeId] = @SystemTypeId", new SQLiteParameter("@SystemTypeId", systemTypeId));
		}

		public static SQLiteDataReader Select(int systemTypeId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// The caller owns the open reader, and TableAccess.ReadAll disposes it after the last
			// row.
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [SystemTypeId], [Name], [Description], [SystemValue] FROM [SystemTypes] WHERE [SystemTypeId] = @SystemTypeId", new SQLiteParameter("@SystemTypeId", systemTypeId));
		}

		public static SQLiteDataReader SelectAll(SQLiteConnection connection, SQLiteTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [SystemTypeId], [Name], [Description], [SystemValue] FROM [SystemTypes]");
		}
	}
}
