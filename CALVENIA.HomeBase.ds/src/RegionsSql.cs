/*
 * Wraps the Regions stored procedures for SQL Server. Each static method packs its arguments into
 * named SqlParameters and hands them, with the caller's connection and transaction, to
 * DatabaseUtility. Insert returns the procedure's scalar as an int, Update and the deletes return
 * nothing, and the selects return an open SqlDataReader that the caller must read and dispose. The
 * constants number the Regions columns from zero, with RegionId first.
 */
using System.Data.SqlClient;
using System;

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// Data structure sql class for Regions
	/// </summary>
	public sealed class RegionsSql
	{
		/// <summary>
		/// RegionId = 0
		/// </summary>
		public const int RegionId = 0;
		/// <summary>
		/// CountriesId = 1
		/// </summary>
		public const int CountriesId = 1;
		/// <summary>
		/// Name = 2
		/// </summary>
		public const int Name = 2;
		/// <summary>
		/// Description = 3
		/// </summary>
		public const int Description = 3;
		
		 /// <summary>
		 /// The private constructor and the sealed modifier keep the class from being created or
		 /// derived, so it is used only through its static members.
		 /// </summary>
		 private RegionsSql()
		{
		}
		
		public static int Insert(int countriesId, string name, string description, SqlConnection connection, SqlTransaction transaction)
        {
			// Convert.ToInt32 narrows whatever numeric scalar the procedure returns, so a decimal
			// 42 becomes 42. A value beyond int range throws OverflowException.
			return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_RegionsInsert", new SqlParameter("@CountriesId", countriesId), new SqlParameter("@Name", name), new SqlParameter("@Description", description)));
		}

		public static void Update(int regionId, int countriesId, string name, string description, SqlConnection connection, SqlTransaction transaction)
        {
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_RegionsUpdate", new SqlParameter("@RegionId", regionId), new SqlParameter("@CountriesId", countriesId), new SqlParameter("@Name", name), new SqlParameter("@Description", description));
		}

		public static void Delete(int regionId, SqlConnection connection, SqlTransaction transaction)
        {
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_RegionsDelete", new SqlParameter("@RegionId", regionId));
		}
		
		/// <summary>
		/// Removes all regions that share one CountriesId in a single call. Passing the caller's
		/// transaction ties it to any other work done in that transaction.
		/// </summary>
		public static void DeleteAllByCountriesId(int countriesId, SqlConnection connection, SqlTransaction transaction)
        {
			DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_RegionsDeleteAllByCountriesId", new SqlParameter("@CountriesId", countriesId));
		}

		/// <summary>
		/// The reader stays open on the connection until the caller disposes it. Under SqlClient, a
		/// connection without Multiple Active Result Sets cannot run another command in the
		/// meantime.
		/// </summary>
		public static SqlDataReader Select(int regionId, SqlConnection connection, SqlTransaction transaction)
        {
			return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_RegionsSelect", new SqlParameter("@RegionId", regionId));
		}

		public static SqlDataReader SelectAll(SqlConnection connection, SqlTransaction transaction)
        {
			return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_RegionsSelectAll");
		}
		
		public static SqlDataReader SelectByCountriesId(int countriesId, SqlConnection connection, SqlTransaction transaction)
        {
			return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_RegionsSelectByCountriesId", new SqlParameter("@CountriesId", countriesId));
		}
		
	}
}
