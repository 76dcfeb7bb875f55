/*
 * Stores and fetches images attached to order detail rows on SQL Server. It sends spgen_ command
 * names with named SqlParameter values through DatabaseUtility. Each image row carries a name, a
 * description, the picture as a byte array, and a PosX/PosY pair. The constants are ordinals 0 to
 * 6 in that column order, for reading results from Select, SelectAll and SelectByOrderDetailId.
 */
using System;
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds
{
	public sealed class OrderDetailImagesSql
	{
        #region Parameters
        public const int OrderDetailImageId = 0;
        public const int OrderDetailId = 1;
        public const int Name = 2;
        public const int Description = 3;
        public const int Picture = 4;
        public const int PosX = 5;
        public const int PosY = 6;
        #endregion

        /// <summary>
        /// The private constructor prevents instances; every member is static.
        /// </summary>
        private OrderDetailImagesSql()
		{
		}

		#region Insert
        public static int Insert( int orderDetailId, string name, string description, byte[] picture, int posX, int posY, SqlConnection connection, SqlTransaction transaction )
		{
			// SqlParameter infers a binary type from the byte[] value. A null picture, name or
			// description is treated by SqlClient as not supplied, not as a NULL value.
			return Convert.ToInt32(
				DatabaseUtility.ExecuteScalar(
					connection, transaction, "spgen_OrderDetailImagesInsert"
					, new SqlParameter( "@OrderDetailId", orderDetailId )
					, new SqlParameter( "@Name", name )
					, new SqlParameter( "@Description", description )
					, new SqlParameter( "@Picture", picture )
					, new SqlParameter( "@PosX", posX )
					, new SqlParameter( "@PosY", posY ) ) );
		}
		#endregion
		#region Update
        public static void Update( int orderDetailImageId, int orderDetailId, string name, string description, byte[] picture, int posX, int posY, SqlConnection connection, SqlTransaction transaction )
		{
			// Every column is rewritten, including the picture. A caller that only moves an image
			// by changing PosX or PosY must still pass the existing bytes.
			DatabaseUtility.ExecuteNonQuery(
				connection, transaction, "spgen_OrderDetailImagesUpdate"
				, new SqlParameter( "@OrderDetailImageId", orderDetailImageId )
				, new SqlParameter( "@OrderDetailId", orderDetailId )
				, new SqlParameter( "@Name", name )
				, new SqlParameter( "@Description", description )
				, new SqlParameter( "@Picture", picture )
				, new SqlParameter( "@PosX", posX )
				, new SqlParameter( "@PosY", posY ) );
		}
		#endregion
		#region Delete
        public static void Delete( int orderDetailImageId, SqlConnection connection, SqlTransaction transaction )
		{
			DatabaseUtility.ExecuteNonQuery( connection, transaction, "spgen_OrderDetailImagesDelete"
				, new SqlParameter( "@OrderDetailImageId", orderDetailImageId ) );
		}

		/// <summary>
		/// Removes all images of one order detail in one call. This is the way to clear them before
		/// the detail itself is deleted.
		/// </summary>
		public static void DeleteAllByOrderDetailId( int orderDetailId, SqlConnection connection, SqlTransaction transaction )
		{
			DatabaseUtility.ExecuteNonQuery( connection, transaction, "spgen_OrderDetailImagesDeleteAllByOrderDetailId"
				, new SqlParameter( "@OrderDetailId", orderDetailId ) );
		}
		#endregion
		#region Select
        public static SqlDataReader Select( int orderDetailImageId, SqlConnection connection, SqlTransaction transaction )
		{
			return DatabaseUtility.ExecuteReader( connection, transaction, "spgen_OrderDetailImagesSelect"
				, new SqlParameter( "@OrderDetailImageId", orderDetailImageId ) );
		}
		#endregion
		#region SelectAll
        public static SqlDataReader SelectAll( SqlConnection connection, SqlTransaction transaction )
        {
            // Returns every stored image, picture bytes included, so the result can be large.
            return DatabaseUtility.ExecuteReader( connection, transaction, "spgen_OrderDetailImagesSelectAll" ); 
        }
		#endregion
		
		#region SelectByOrderDetailId
        public static SqlDataReader SelectByOrderDetailId( int orderDetailId, SqlConnection connection, SqlTransaction transaction )
		{
			// The reader holds only the images whose OrderDetailId matches; an empty reader means
			// the detail has none.
			return DatabaseUtility.ExecuteReader( connection, transaction, "spgen_OrderDetailImagesSelectByOrderDetailId"
                , new SqlParameter( "@OrderDetailId", orderDetailId ) );
		}
		#endregion
	}
}
