/*
 * Passes fixed command names beginning with spman_ to DatabaseUtility on SQL Server. Each method
 * binds its arguments by name as SqlParameter values on the caller's connection and transaction.
 * The reader methods return an open SqlDataReader, which the caller must read and dispose.
 * SqlCopyVehicleCriteria returns a single scalar. The class keeps no state, so its methods can be
 * called in any order.
 */
using System;
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds
{
	public sealed class GenericSql
	{
		public static SqlDataReader SelectByOrderState( int orderState, SqlConnection connection, SqlTransaction transaction )
		{
			// The reader holds only rows that match the one @OrderState value. An empty reader
			// means nothing matched; it is not an error.
			return DatabaseUtility.ExecuteReader( connection, transaction, "spman_OrdersSelectByOrderState"
				, new SqlParameter( "@OrderState", orderState ) );
		}
		/// <summary>
		/// Unlike the other methods here, transaction defaults to null, so callers may leave it
		/// out.
		/// </summary>
		public static int SqlCopyVehicleCriteria( int vehicleCriteriaId, SqlConnection connection, SqlTransaction transaction = null )
		{
			// Only the first column of the first row is used. Convert.ToInt32 turns a null
			// reference into 0 and throws InvalidCastException on DBNull, so a null reply cannot
			// be told apart from a real 0.
			return Convert.ToInt32( DatabaseUtility.ExecuteScalar( 
			  connection, transaction, "spman_CopyVehicleCriteria"
			  , new SqlParameter( "@VehicleCriteriaId", vehicleCriteriaId )
			  ) );
		}

		public static SqlDataReader SqlSelectCurrentVersion( string moduleName, SqlConnection connection, SqlTransaction transaction )
		{
			return DatabaseUtility.ExecuteReader( 
				connection, transaction, "spman_UpdatesSelectCurrentVersion"
				, new SqlParameter( "@ModuleName", moduleName ) );
		}
		#region SqlSelectSynchronizationByCockie
		public static SqlDataReader SqlSelectSynchronizationByCockie( int cockie, SqlConnection connection, SqlTransaction transaction )
		{
			return DatabaseUtility.ExecuteReader( 
				connection, transaction, "spman_SynchronizationsSelectByCockie"
				, new SqlParameter( "@cockie", cockie ) );
		}
		#endregion
		#region SqlSelectSynchronizationBySessionId
		public static SqlDataReader SqlSelectSynchronizationBySessionId( int sessionId, SqlConnection connection, SqlTransaction transaction )
		{
			return DatabaseUtility.ExecuteReader( 
				connection, transaction, "spman_SynchronizationsSelectBySessionId"
				, new SqlParameter( "@SessionId", sessionId ) );
		}	
		#endregion	

		#region SqlSelectSynchronizationDeviceAndOrderAndOrderDetailId
		/// <summary>
		/// All four filters are bound by name. SqlClient treats a parameter whose value is null as
		/// not supplied, so a null PCName or device does not match NULL values in the data.
		/// </summary>
		public static SqlDataReader SqlSelectSynchronizationDeviceAndOrderAndOrderDetailId( string PCName, string device, int orderid, int orderDetailId, SqlConnection connection, SqlTransaction transaction )
		{
			return DatabaseUtility.ExecuteReader( 
				connection, transaction, "spman_SynchronizationDeviceAndOrderAndOrderDetailId"
				, new SqlParameter( "@PCName", PCName ),
				  new SqlParameter( "@DeviceName", device ),
				  new SqlParameter( "@OrderId", orderid ),
				  new SqlParameter( "@OrderDetailId", orderDetailId) );
		}
		#endregion

		#region  SqlSelectSynchronizationPCAndOrderAndOrderDetailId
		/// <summary>
		/// This is the same lookup as the method above, without the device filter.
		/// </summary>
		public static SqlDataReader SqlSelectSynchronizationPCAndOrderAndOrderDetailId( string PCName,  int orderid, int orderDetailId, SqlConnection connection, SqlTransaction transaction )
		{
			return DatabaseUtility.ExecuteReader( 
				connection, transaction, "spman_SynchronizationPCAndOrderAndOrderDetailId"
				, new SqlParameter( "@PCName", PCName ),
				  new SqlParameter( "@OrderId", orderid ),
				  new SqlParameter( "@OrderDetailId", orderDetailId) );
		}
		#endregion

		#region SqlSelectSynchronizationByOrderId
		public static SqlDataReader SqlSelectSynchronizationByOrderId( int orderId, SqlConnection connection, SqlTransaction transaction )
		{
			// An empty reader means no rows matched the given orderId.
			return DatabaseUtility.ExecuteReader( 
				connection, transaction, "spman_SynchronizationsSelectByOrderId"
				, new SqlParameter( "@OrderId", orderId ) );
		}	
		#endregion
	}
}
