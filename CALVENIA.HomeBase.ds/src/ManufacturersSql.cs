/*
 * Provides the same Manufacturers operations as ManufacturersSQLite, but for SQL Server. It sends
 * spgen_ command names with named SqlParameter values through DatabaseUtility instead of inline
 * SQL. The ordinal constants assume ManufacturerId comes back at 0 and ManufacturerName at 1,
 * which depends on the columns the spgen_ selects return.
 */
using System;
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds
{
	public sealed class ManufacturersSql
	{
        #region Parameters
        public const int ManufacturerId = 0;
        public const int ManufacturerName = 1;
        #endregion

        /// <summary>
        /// The private constructor prevents instances; the class is used only through its static
        /// methods.
        /// </summary>
        private ManufacturersSql()
		{
		}

		#region Insert
        public static int Insert( string manufacturerName, SqlConnection connection, SqlTransaction transaction = null)
		{
			// The result is whatever scalar the routine returns, converted to int. A null
			// reference becomes 0, and DBNull throws InvalidCastException.
			return Convert.ToInt32(
				DatabaseUtility.ExecuteScalar(
					connection, transaction, "spgen_ManufacturersInsert"
					, new SqlParameter( "@ManufacturerName", manufacturerName ) ) );
		}
		#endregion
		#region Update
        public static void Update( int manufacturerId, string manufacturerName, SqlConnection connection, SqlTransaction transaction = null)
		{
			// Whatever ExecuteNonQuery reports is ignored, so an id with no row passes unnoticed.
			DatabaseUtility.ExecuteNonQuery(
				connection, transaction, "spgen_ManufacturersUpdate"
				, new SqlParameter( "@ManufacturerId", manufacturerId )
				, new SqlParameter( "@ManufacturerName", manufacturerName ) );
		}
		#endregion
		#region Delete
        public static void Delete( int manufacturerId, SqlConnection connection, SqlTransaction transaction = null)
		{
			DatabaseUtility.ExecuteNonQuery( connection, transaction, "spgen_ManufacturersDelete"
				, new SqlParameter( "@ManufacturerId", manufacturerId ) );
		}
		#endregion
		#region Select
        public static SqlDataReader Select( int manufacturerId, SqlConnection connection, SqlTransaction transaction = null)
		{
			return DatabaseUtility.ExecuteReader( connection, transaction, "spgen_ManufacturersSelect"
				, new SqlParameter( "@ManufacturerId", manufacturerId ) );
		}
		#endregion
		#region SelectAll
        public static SqlDataReader SelectAll( SqlConnection connection, SqlTransaction transaction = null)
        {
            // No parameters are sent; every row the routine returns is read.
            return DatabaseUtility.ExecuteReader( connection, transaction, "spgen_ManufacturersSelectAll" ); 
        }
		#endregion
	}
}
