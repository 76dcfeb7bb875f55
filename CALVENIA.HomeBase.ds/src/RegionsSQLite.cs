/*
 * Holds the SQLite statements for the Regions table as static methods over the caller's connection
 * and optional transaction. Every SELECT lists RegionId, CountriesId, Name and Description in the
 * order the ordinal constants name, and the insert returns the new rowid.
 */
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// Data structure SQLite class for Regions
	/// </summary>
	public sealed class RegionsSQLite
	{
		/// <summary>
		/// Ordinals 0 to 3 follow the column order of all three SELECTs below. Reordering a SELECT
		/// without changing these breaks reads by position.
		/// </summary>
		public const int RegionId = 0;
		public const int CountriesId = 1;
		public const int Name = 2;
		public const int Description = 3;

		private RegionsSQLite()
		{
		}

		public static int Insert(int countriesId, string name, string description, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// RETURNING rowid yields the inserted row's id as one scalar. Convert.ToInt32 narrows
			// it and throws OverflowException above int.MaxValue.
			return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "INSERT INTO [Regions] ([CountriesId], [Name], [Description]) VALUES(@CountriesId, @Name, @Description) RETURNING rowid", new SQLiteParameter("@CountriesId", countriesId), new SQLiteParameter("@Name", name), new SQLiteParameter("@Description", description)));
		}

		public static void Update(int regionId, int countriesId, string name, string description, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// All three data columns are set, so the caller must pass the current CountriesId,
			// Name and Description even when changing only one.
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "UPDATE [Regions] SET [CountriesId] = @CountriesId, [Name] = @Name, [Description] = @Description WHERE [RegionId] = @RegionId", new SQLiteParameter("@RegionId", regionId), new SQLiteParameter("@CountriesId", countriesId), new SQLiteParameter("@Name", name), new SQLiteParameter("@Description", description));
		}

		public static void Delete(int regionId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM [Regions] WHERE [RegionId] = @RegionId", new SQLiteParameter("@RegionId", regionId));
		}

		public static SQLiteDataReader Select(int regionId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [RegionId], [CountriesId], [Name], [Description] FROM [Regions] WHERE [RegionId] = @RegionId", new SQLiteParameter("@RegionId", regionId));
		}

		public static SQLiteDataReader SelectAll(SQLiteConnection connection, SQLiteTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [RegionId], [CountriesId], [Name], [Description] FROM [Regions]");
		}

		public static SQLiteDataReader SelectByCountriesId(int countriesId, SQLiteConnection connection, SQLiteTransaction transaction)
		{
			// Matches on CountriesId only. A value with no regions gives a reader with no rows.
			return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT [RegionId], [CountriesId], [Name], [Description] FROM [Regions] WHERE [CountriesId] = @CountriesId", new SQLiteParameter("@CountriesId", countriesId));
		}
	}
}
