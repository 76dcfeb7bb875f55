/*
 * Provides the Models operations of ModelsSQLite for SQL Server. Each method sends an spgen_
 * command name with named SqlParameter values through DatabaseUtility. The transaction must be
 * passed on every call. Readers use the ordinals ModelsId=0, ManufacturerId=1 and ModelsName=2,
 * which depend on the columns the spgen_ selects return.
 */
using System;
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds
{
	public sealed class ModelsSql
	{
        #region Parameters
        public const int ModelsId = 0;
        public const int ManufacturerId = 1;
        public const int ModelsName = 2;
        #endregion

        /// <summary>
        /// The private constructor prevents instances; the class is used only through its static
        /// methods.
        /// </summary>
        private ModelsSql()
		{
		}

		#region Insert
        public static int Insert( int manufacturerId, string modelsName, SqlConnection connection, SqlTransaction transaction )
		{
			// The returned scalar is converted to int. A null reference gives 0, and DBNull throws
			// InvalidCastException.
			return Convert.ToInt32(
				DatabaseUtility.ExecuteScalar(
					connection, transaction, "spgen_ModelsInsert"
					, new SqlParameter( "@ManufacturerId", manufacturerId )
					, new SqlParameter( "@ModelsName", modelsName ) ) );
		}
		#endregion
		#region Update
        public static void Update( int modelsId, int manufacturerId, string modelsName, SqlConnection connection, SqlTransaction transaction )
		{
			// All three values are sent on every update, so callers changing one field must still
			// pass the current value of the other.
			DatabaseUtility.ExecuteNonQuery(
				connection, transaction, "spgen_ModelsUpdate"
				, new SqlParameter( "@ModelsId", modelsId )
				, new SqlParameter( "@ManufacturerId", manufacturerId )
				, new SqlParameter( "@ModelsName", modelsName ) );
		}
		#endregion
		#region Delete
        public static void Delete( int modelsId, SqlConnection connection, SqlTransaction transaction )
		{
			DatabaseUtility.ExecuteNonQuery( connection, transaction, "spgen_ModelsDelete"
				, new SqlParameter( "@ModelsId", modelsId ) );
		}

		/// <summary>
		/// Targets every model with this ManufacturerId, not a single row.
		/// </summary>
		public static void DeleteAllByManufacturerId( int manufacturerId, SqlConnection connection, SqlTransaction transaction )
		{
			DatabaseUtility.ExecuteNonQuery( connection, transaction, "spgen_ModelsDeleteAllByManufacturerId"
				, new SqlParameter( "@ManufacturerId", manufacturerId ) );
		}
		#endregion
		#region Select
        public static SqlDataReader Select( int modelsId, SqlConnection connection, SqlTransaction transaction )
		{
			return DatabaseUtility.ExecuteReader( connection, transaction, "spgen_ModelsSelect"
				, new SqlParameter( "@ModelsId", modelsId ) );
		}
		#endregion
		#region SelectAll
        public static SqlDataReader SelectAll( SqlConnection connection, SqlTransaction transaction )
        {
            // No filter is sent, so every row the routine returns is read.
            return DatabaseUtility.ExecuteReader( connection, transaction, "spgen_ModelsSelectAll" ); 
        }
		#endregion
		
		#region SelectByManufacturerId
        public static SqlDataReader SelectByManufacturerId( int manufacturerId, SqlConnection connection, SqlTransaction transaction )
		{
			// Returns only the models bound to the given manufacturerId; an empty reader means
			// none.
			return DatabaseUtility.ExecuteReader( connection, transaction, "spgen_ModelsSelectByManufacturerId"
                , new SqlParameter( "@ManufacturerId", manufacturerId ) );
		}
		#endregion
	}
}
