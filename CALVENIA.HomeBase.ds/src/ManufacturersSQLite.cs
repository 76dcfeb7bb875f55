/*
 * Reads and writes the Manufacturers table of a SQLite database with inline, parameterised SQL. It
 * offers the same method set as ManufacturersSql, which does the same for SQL Server. The
 * constants are column ordinals for readers from Select and SelectAll. Both queries list
 * ManufacturerId first and ManufacturerName second, so the ordinals match their output.
 */
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
	public sealed class ManufacturersSQLite
	{
        #region Parameters
        public const int ManufacturerId = 0;
        public const int ManufacturerName = 1;
        #endregion

        /// <summary>
        /// The private constructor prevents instances; every member is static.
        /// </summary>
        private ManufacturersSQLite()
		{
		}

		#region Insert
        public static int Insert( string manufacturerName, SQLiteConnection connection, SQLiteTransaction transaction = null)
		{
			// RETURNING rowid gives the new row's rowid as a 64-bit value. Convert.ToInt32 throws
			// OverflowException once that value passes 2,147,483,647.
			return Convert.ToInt32(
				DatabaseUtility.ExecuteScalar(
					connection, transaction, @"INSERT INTO [Manufacturers] (
                    [ManufacturerName]
                    ) VALUES (
                    @ManufacturerName
                    ) RETURNING rowid"
					, new SQLiteParameter( "@ManufacturerName", manufacturerName ) ) );
		}
		#endregion
		#region Update
        public static void Update( int manufacturerId, string manufacturerName, SQLiteConnection connection, SQLiteTransaction transaction = null)
		{
			// If no row has this ManufacturerId, the UPDATE changes nothing, and no row count is
			// checked, so the call still succeeds.
			DatabaseUtility.ExecuteNonQuery(
				connection, transaction, "UPDATE [Manufacturers] SET [ManufacturerName] = @ManufacturerName WHERE ManufacturerId = @ManufacturerId"
				, new SQLiteParameter( "@ManufacturerId", manufacturerId )
				, new SQLiteParameter( "@ManufacturerName", manufacturerName ) );
		}
		#endregion
		#region Delete
        public static void Delete( int manufacturerId, SQLiteConnection connection, SQLiteTransaction transaction = null)
		{
			// Only the Manufacturers row is removed. Models rows that carry this ManufacturerId
			// are handled separately by ModelsSQLite.DeleteAllByManufacturerId.
			DatabaseUtility.ExecuteNonQuery( connection, transaction, "DELETE FROM [Manufacturers] WHERE ManufacturerId = @ManufacturerId"
				, new SQLiteParameter( "@ManufacturerId", manufacturerId ) );
		}
		#endregion
		#region Select
        public static SQLiteDataReader Select( int manufacturerId, SQLiteConnection connection, SQLiteTransaction transaction = null)
		{
			return DatabaseUtility.ExecuteReader( connection, transaction, "SELECT [ManufacturerId], [ManufacturerName] FROM [Manufacturers] WHERE ManufacturerId = @ManufacturerId"
				, new SQLiteParameter( "@ManufacturerId", manufacturerId ) );
		}
		#endregion
		#region SelectAll
        public static SQLiteDataReader SelectAll( SQLiteConnection connection, SQLiteTransaction transaction = null)
		{
			// There is no ORDER BY, so rows come back in whatever order SQLite produces.
			return DatabaseUtility.ExecuteReader( connection, transaction, @"SELECT 
                    [ManufacturerId],
                    [ManufacturerName]
                  FROM
                    [Manufacturers]
            " );
		}
		#endregion
	}
}
