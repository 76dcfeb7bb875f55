/*
 * Holds the SQL Server counterparts of the FrameMembersSQLite methods, with the same signatures.
 * Each passes the name of an spgen_ stored procedure instead of SQL text, so the columns, keys and
 * returned id are set by procedures kept in the database.
 */
using System;
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// Data structure Sql class for FrameMembers
	/// </summary>
	public sealed class FrameMembersSql
	{
		/// <summary>
		/// Same ordinal values as FrameMembersSQLite. They hold only if the select procedures
		/// return the columns in that order.
		/// </summary>
		public const int FrameMemberId = 0;
		public const int VehicleCriteriaId = 1;
		public const int Distance = 2;

		private FrameMembersSql()
		{
		}

		public static int Insert(int vehicleCriteriaId, double distance, SqlConnection connection, SqlTransaction transaction)
		{
			// The insert procedure must return the new id as the scalar result. Convert.ToInt32
			// maps a null result to 0 and throws InvalidCastException on DBNull.
			return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_FrameMembersInsert", new SqlParameter("@VehicleCriteriaId", vehicleCriteriaId), new SqlParameter("@Distance", distance)));
		}

		public static void Update(int frameMemberId, int vehicleCriteriaId, double distance, SqlConnection connection, SqlTransaction transaction)
		{
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_FrameMembersUpdate", new SqlParameter("@FrameMemberId", frameMemberId), new SqlParameter("@VehicleCriteriaId", vehicleCriteriaId), new SqlParameter("@Distance", distance));
		}

		public static void Delete(int frameMemberId, SqlConnection connection, SqlTransaction transaction)
		{
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_FrameMembersDelete", new SqlParameter("@FrameMemberId", frameMemberId));
		}

		public static SqlDataReader Select(int frameMemberId, SqlConnection connection, SqlTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_FrameMembersSelect", new SqlParameter("@FrameMemberId", frameMemberId));
		}

		public static SqlDataReader SelectAll(SqlConnection connection, SqlTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_FrameMembersSelectAll");
		}

		public static SqlDataReader SelectByVehicleCriteriaId(int vehicleCriteriaId, SqlConnection connection, SqlTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_FrameMembersSelectByVehicleCriteriaId", new SqlParameter("@VehicleCriteriaId", vehicleCriteriaId));
		}
	}
}
