/*
 * Wraps five customer stored procedures as static calls. Each call takes the caller's
 * SqlConnection and optional SqlTransaction and hands them to DatabaseUtility along with freshly
 * built parameters. Insert goes through ExecuteScalar and turns the first value returned into an
 * int. Update and Delete go through ExecuteNonQuery and drop the row count. The two selects return
 * an open SqlDataReader that the caller must dispose. Whether the connection is opened and closed
 * around a call depends on its state on entry, as DatabaseUtility handles it.
 */
using System;
using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds
{
	public sealed class CustomersSql
	{
		/// <summary>
		/// Column ordinals counted from 0 in field order; reading a reader with them, for example
		/// reader[Email] for index 12, holds only if the procedure returns its columns in this same
		/// order.
		/// </summary>
		public const int CustomerId = 0;
		public const int CompanyName = 1;
		public const int FirstName = 2;
		public const int LastName = 3;
		public const int ContactTitle = 4;
		public const int Address = 5;
		public const int City = 6;
		public const int Region = 7;
		public const int PostalCode = 8;
		public const int Country = 9;
		public const int Phone = 10;
		public const int Fax = 11;
		public const int Email = 12;
		public const int PasswordHash = 13;
		public const int Salt = 14;

		/// <summary>
		/// The private constructor keeps the class from being created; every member is static.
		/// </summary>
		private CustomersSql()
		{
		}

		/// <summary>
		/// A null string argument leaves its SqlParameter with a null Value, which SqlClient sends
		/// as not supplied rather than as DBNull.Value, so the procedure must have a default for
		/// that parameter.
		/// </summary>
		public static int Insert(
			string companyName,
			string firstName,
			string lastName,
			string contactTitle,
			string address,
			string city,
			string region,
			string postalCode,
			string country,
			string phone,
			string fax,
			string email,
			string passwordHash,
			string salt,
			SqlConnection connection,
			SqlTransaction transaction)
		{
			// ExecuteScalar yields the first column of the first row; Convert.ToInt32 turns a null
			// result from no rows into 0 and throws on DBNull.Value, so a result of 0 can mean an
			// empty result.
			return Convert.ToInt32(
				DatabaseUtility.ExecuteScalar(
					connection,
					transaction,
					"spgen_CustomersInsert",
					new SqlParameter("@CompanyName", companyName),
					new SqlParameter("@FirstName", firstName),
					new SqlParameter("@LastName", lastName),
					new SqlParameter("@ContactTitle", contactTitle),
					new SqlParameter("@Address", address),
					new SqlParameter("@City", city),
					new SqlParameter("@Region", region),
					new SqlParameter("@PostalCode", postalCode),
					new SqlParameter("@Country", country),
					new SqlParameter("@Phone", phone),
					new SqlParameter("@Fax", fax),
					new SqlParameter("@Email", email),
					new SqlParameter("@PasswordHash", passwordHash),
					new SqlParameter("@Salt", salt)));
		}

		/// <summary>
		/// All fifteen values are sent on every call and this method has no way to mark a field as
		/// unchanged, so a caller changing one field passes the current values of the rest.
		/// </summary>
		public static void Update(
			int customerId,
			string companyName,
			string firstName,
			string lastName,
			string contactTitle,
			string address,
			string city,
			string region,
			string postalCode,
			string country,
			string phone,
			string fax,
			string email,
			string passwordHash,
			string salt,
			SqlConnection connection,
			SqlTransaction transaction)
		{
			DatabaseUtility.ExecuteNonQuery(
				connection,
				transaction,
				"spgen_CustomersUpdate",
				new SqlParameter("@CustomerId", customerId),
				new SqlParameter("@CompanyName", companyName),
				new SqlParameter("@FirstName", firstName),
				new SqlParameter("@LastName", lastName),
				new SqlParameter("@ContactTitle", contactTitle),
				new SqlParameter("@Address", address),
				new SqlParameter("@City", city),
				new SqlParameter("@Region", region),
				new SqlParameter("@PostalCode", postalCode),
				new SqlParameter("@Country", country),
				new SqlParameter("@Phone", phone),
				new SqlParameter("@Fax", fax),
				new SqlParameter("@Email", email),
				new SqlParameter("@PasswordHash", passwordHash),
				new SqlParameter("@Salt", salt));
		}

		/// <summary>
		/// The row count from ExecuteNonQuery is discarded, so an id that matches no row gives no
		/// signal from this method.
		/// </summary>
		public static void Delete(
			int customerId,
			SqlConnection connection,
			SqlTransaction transaction)
		{
			DatabaseUtility.ExecuteNonQuery(
				connection,
				transaction,
				"spgen_CustomersDelete",
				new SqlParameter("@CustomerId", customerId));
		}

		/// <summary>
		/// The caller owns the returned reader and must dispose it; if the connection was closed on
		/// entry, disposing the reader also closes the connection.
		/// </summary>
		public static SqlDataReader Select(
			int customerId,
			SqlConnection connection,
			SqlTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(
				connection,
				transaction,
				"spgen_CustomersSelect",
				new SqlParameter("@CustomerId", customerId));
		}

		/// <summary>
		/// Returns all rows the procedure yields in one reader, under the same disposal rule as
		/// Select.
		/// </summary>
		public static SqlDataReader SelectAll(
			SqlConnection connection,
			SqlTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(
				connection,
				transaction,
				"spgen_CustomersSelectAll");
		}
	}
}
