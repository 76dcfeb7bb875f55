/*
 * Reads and writes the Models table of a SQLite database with inline SQL. Each model refers to a
 * manufacturer through ManufacturerId, so there are extra delete and select methods keyed on that
 * column. Unlike the Manufacturers classes, transaction has no default and must always be passed,
 * even as null. The constants give ordinals 0 to 2 for ModelsId, ManufacturerId and ModelsName.
 */
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
	public sealed class ModelsSQLite
	{
        #region Parameters
        public const int ModelsId = 0;
        public const int ManufacturerId = 1;
        public const int ModelsName = 2;
        #endregion

        private ModelsSQLite()
		{
		}

		#region Insert
        public static int Insert( int manufacturerId, string modelsName, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			// Returns the new row's rowid converted to int. Values above 2,147,483,647 make
			// Convert.ToInt32 throw OverflowException.
			return Convert.ToInt32(
				DatabaseUtility.ExecuteScalar(
					connection, transaction, @"INSERT INTO [Models] (
                        [ManufacturerId],
                        [ModelsName]
                    ) VALUES (
                        @ManufacturerId,
                        @ModelsName
                    ) RETURNING rowid"
					, new SQLiteParameter( "@ManufacturerId", manufacturerId )
					, new SQLiteParameter( "@ModelsName", modelsName ) ) );
		}
		#endregion
		#region Update
        public static void Update( int modelsId, int manufacturerId, string modelsName, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			// Both non-key columns are overwritten. To rename a model, the caller must still pass
			// its current manufacturerId, or the model moves to whatever id is given.
			DatabaseUtility.ExecuteNonQuery(
				connection, transaction, "UPDATE [Models] SET [ManufacturerId] = @ManufacturerId, [ModelsName] = @ModelsName WHERE ModelsId = @ModelsId"
				, new SQLiteParameter( "@ModelsId", modelsId )
				, new SQLiteParameter( "@ManufacturerId", manufacturerId )
				, new SQLiteParameter( "@ModelsName", modelsName ) );
		}
		#endregion
		#region Delete
        public static void Delete( int modelsId, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			DatabaseUtility.ExecuteNonQuery( connection, transaction, "DELETE FROM [Models] WHERE ModelsId = @ModelsId"
				, new SQLiteParameter( "@ModelsId", modelsId ) );
		}

		/// <summary>
		/// Removes every model of one manufacturer in a single statement. A manufacturer with no
		/// models deletes zero rows without error.
		/// </summary>
		public static void DeleteAllByManufacturerId( int manufacturerId, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			DatabaseUtility.ExecuteNonQuery( connection, transaction, "DELETE FROM Models WHERE ManufacturerId = @ManufacturerId"
				, new SQLiteParameter( "@ManufacturerId", manufacturerId ) );
		}
		#endregion
		#region Select
        public static SQLiteDataReader Select( int modelsId, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			// SELECT * returns columns in table order. The ordinal constants hold only if the
			// table declares ModelsId, ManufacturerId and ModelsName in that order.
			return DatabaseUtility.ExecuteReader( connection, transaction, "SELECT * FROM Models WHERE ModelsId = @ModelsId"
				, new SQLiteParameter( "@ModelsId", modelsId ) );
		}
		#endregion
		#region SelectAll
        public static SQLiteDataReader SelectAll( SQLiteConnection connection, SQLiteTransaction transaction )
		{
			// SELECT * with no ORDER BY carries the same column-order dependency, and rows come in
			// an unspecified order.
			return DatabaseUtility.ExecuteReader( connection, transaction, "SELECT * FROM Models" );
		}
		#endregion
		
		#region SelectByManufacturerId
        public static SQLiteDataReader SelectByManufacturerId( int manufacturerId, SQLiteConnection connection, SQLiteTransaction transaction )
		{
			// The explicit column list matches ordinals 0 to 2, so reading by the constants is
			// reliable here. An unknown manufacturerId yields an empty reader.
			return DatabaseUtility.ExecuteReader( connection, transaction, @"SELECT
	                    [ModelsId],
	                    [ManufacturerId],
	                    [ModelsName]
                    FROM
	                    [Models]
                    WHERE
                        ManufacturerId = @ManufacturerId" 
                , new SQLiteParameter( "@ManufacturerId", manufacturerId ) );
		}
		#endregion
	}
}
