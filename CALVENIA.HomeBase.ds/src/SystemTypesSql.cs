/*
 * Maps create, read, update and delete for SystemTypes onto SQL Server stored procedures. Each
 * method passes the caller's connection and transaction through to DatabaseUtility along with
 * named parameters. The select methods return open readers that the caller owns, and the constants
 * number the columns from zero.
 */
using System.Data.SqlClient;
using System;

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// Data structure sql class for SystemTypes
	/// </summary>
	public sealed class SystemTypesSql
	{
		/// <summary>
		/// SystemTypeId = 0
		/// </summary>
		public const int SystemTypeId = 0;
		/// <summary>
		/// Name = 1
		/// </summary>
		public const int Name = 1;
		/// <summary>
		/// Description = 2
		/// </summary>
		public const int Description = 2;
		/// <summary>
		/// SystemValue = 3
		/// </summary>
		public const int SystemValue = 3;
		
		 /// <summary>
		 /// A private constructor on a sealed class means only the static members are ever used.
		 /// </summary>
		 private SystemTypesSql()
		{
		}
		
		public static int Insert(string name, string description, int systemValue, SqlConnection connection, SqlTransaction transaction)
        {
			// The scalar the procedure returns is converted to int and handed back. A numeric
			// value outside int range makes Convert.ToInt32 throw OverflowException.
			return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_SystemTypesInsert", new SqlParameter("@Name", name), new SqlParameter("@Description", description), new SqlParameter("@SystemValue", systemValue)));
		}

		public static void Update(int systemTypeId, string name, string description, int systemValue, SqlConnection connection, SqlTransaction transaction)
        {
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_SystemTypesUpdate", new SqlParameter("@SystemTypeId", systemTypeId), new SqlParameter("@Name", name), new SqlParameter("@Description", description), new SqlParameter("@SystemValue", systemValue));
		}

		public static void Delete(int systemTypeId, SqlConnection connection, SqlTransaction transaction)
        {
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_SystemTypesDelete", new SqlParameter("@SystemTypeId", systemTypeId));
		}

		public static SqlDataReader Select(int systemTypeId, SqlConnection connection, SqlTransaction transaction)
        {
			return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_SystemTypesSelect", new SqlParameter("@SystemTypeId", systemTypeId));
		}

		public static SqlDataReader SelectAll(SqlConnection connection, SqlTransaction transaction)
        {
			// All rows arrive through one reader, which the caller must finish and dispose before
			// reusing the connection without Multiple Active Result Sets.
			return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_SystemTypesSelectAll");
		}
		
	}
}
