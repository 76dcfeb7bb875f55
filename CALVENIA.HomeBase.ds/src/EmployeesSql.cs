/*
 * Calls five employee stored procedures through DatabaseUtility with the caller's SqlConnection
 * and transaction, building a fresh SqlParameter for each argument. Insert converts the scalar
 * result to an int, Update and Delete return nothing, and the selects return a SqlDataReader the
 * caller must dispose.
 */
using System;
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds
{
	public sealed class EmployeesSql
	{
		/// <summary>
		/// These are the same ordinals as in EmployeesSQLite; they apply to these readers only if
		/// the procedures return their columns in this order.
		/// </summary>
		public const int EmployeeId = 0;
		public const int LastName = 1;
		public const int FirstName = 2;
		public const int EmployeeNumber = 3;
		public const int Password = 4;
		public const int Salt = 5;
		public const int IsAdmin = 6;

		private EmployeesSql()
		{
		}

		public static int Insert(
			string lastName,
			string firstName,
			int employeeNumber,
			string password,
			string salt,
			bool isAdmin,
			SqlConnection connection,
			SqlTransaction transaction)
		{
			// An empty result makes Convert.ToInt32(null) return 0, and a DBNull.Value result
			// throws InvalidCastException.
			return Convert.ToInt32(
				DatabaseUtility.ExecuteScalar(
					connection,
					transaction,
					"spgen_EmployeesInsert",
					new SqlParameter("@LastName", lastName),
					new SqlParameter("@FirstName", firstName),
					new SqlParameter("@EmployeeNumber", employeeNumber),
					new SqlParameter("@Password", password),
					new SqlParameter("@Salt", salt),
					new SqlParameter("@IsAdmin", isAdmin)));
		}

		public static void Update(
			int employeeId,
			string lastName,
			string firstName,
			int employeeNumber,
			string password,
			string salt,
			bool isAdmin,
			SqlConnection connection,
			SqlTransaction transaction)
		{
			DatabaseUtility.ExecuteNonQuery(
				connection,
				transaction,
				"spgen_EmployeesUpdate",
				new SqlParameter("@EmployeeId", employeeId),
				new SqlParameter("@LastName", lastName),
				new SqlParameter("@FirstName", firstName),
				new SqlParameter("@EmployeeNumber", employeeNumber),
				new SqlParameter("@Password", password),
				new SqlParameter("@Salt", salt),
				new SqlParameter("@IsAdmin", isAdmin));
		}

		public static void Delete(
			int employeeId,
			SqlConnection connection,
			SqlTransaction transaction)
		{
			// The row count is discarded, so a missing id raises no error here.
			DatabaseUtility.ExecuteNonQuery(
				connection,
				transaction,
				"spgen_EmployeesDelete",
				new SqlParameter("@EmployeeId", employeeId));
		}

		public static SqlDataReader Select(
			int employeeId,
			SqlConnection connection,
			SqlTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(
				connection,
				transaction,
				"spgen_EmployeesSelect",
				new SqlParameter("@EmployeeId", employeeId));
		}

		public static SqlDataReader SelectAll(
			SqlConnection connection,
			SqlTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(
				connection,
				transaction,
				"spgen_EmployeesSelectAll");
		}
	}
}
