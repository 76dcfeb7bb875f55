using System.Data.SqlClient;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// The class <c>CountriesSql</c>
    /// </summary>
    public sealed class CountriesSql
    {
        /// <summary>
        /// Ordinals for reading Countries rows by position. They must follow the column order the
        /// Select procedures return.
        /// </summary>
        public const int CountriesId = 0;
        public const int CountriesName = 1;
        public const int CountriesIsoCode2 = 2;
        public const int CountriesIsoCode3 = 3;
        /// <summary>
        /// AddressFormatId is bound as an int, so read it with GetInt32.
        /// </summary>
        public const int AddressFormatId = 4;

        /// <summary>
        /// The private constructor blocks instances, because the class holds only static members.
        /// </summary>
        private CountriesSql() { }

        /// <summary>
        /// Insert a record into Countries.
        /// </summary>
        /// <param name="connection">SQL Server connection reference.</param>
        /// <param name="transaction">SQL Server transaction reference.</param>
        public static int Insert(
		string countriesName,
		string countriesIsoCode2,
		string countriesIsoCode3,
		int addressFormatId,
            SqlConnection connection,
            SqlTransaction transaction
        )
        {
            // Set up our parameters
            var parms = new SqlParameter[]
            {
                    new SqlParameter("@CountriesName", countriesName),
                    new SqlParameter("@CountriesIsoCode2", countriesIsoCode2),
                    new SqlParameter("@CountriesIsoCode3", countriesIsoCode3),
                    new SqlParameter("@AddressFormatId", addressFormatId)
            };
            // Execute and return.
            return System.Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, "spgen_CountriesInsert", parms));
        }
        /// <summary>
        /// Update a record in Countries.
        /// </summary>
        /// <param name="connection">SQL Server connection reference.</param>
        /// <param name="transaction">SQL Server transaction reference.</param>
        public static void Update(
		int countriesId,
		string countriesName,
		string countriesIsoCode2,
		string countriesIsoCode3,
		int addressFormatId,
            SqlConnection connection,
            SqlTransaction transaction
        )
        {
            // Set up our parameters
            var parms = new SqlParameter[]
            {
                    new SqlParameter("@CountriesId", countriesId),
                    new SqlParameter("@CountriesName", countriesName),
                    new SqlParameter("@CountriesIsoCode2", countriesIsoCode2),
                    new SqlParameter("@CountriesIsoCode3", countriesIsoCode3),
                    new SqlParameter("@AddressFormatId", addressFormatId)
            };
            // Execute and return.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_CountriesUpdate", parms);
        }
        /// <summary>
        /// Delete a record from Countries by primary key.
        /// </summary>
        /// <param name="connection">SQL Server connection reference.</param>
        /// <param name="transaction">SQL Server transaction reference.</param>
        public static void Delete(
            int countriesId,
            SqlConnection connection,
            SqlTransaction transaction
            )
        {
            // Execute and return.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "spgen_CountriesDelete",
                new SqlParameter("@CountriesId", countriesId)
            );
        }
        /// <summary>
        /// Select a record from Countries and return the SQL Server data reader.
        /// </summary>
        /// <param name="connection">SQL Server connection reference.</param>
        /// <param name="transaction">SQL Server transaction reference.</param>
        public static SqlDataReader Select(
            int countriesId,
            SqlConnection connection,
            SqlTransaction transaction
            )
        {
            // The caller owns and must dispose the returned reader. A missing CountriesId gives no
            // rows.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_CountriesSelect",
                new SqlParameter("@CountriesId", countriesId)
            );
        }
        /// <summary>
        /// Select all records from Countries and return the SQL Server data reader.
        /// </summary>
        /// <param name="connection">SQL Server connection reference.</param>
        /// <param name="transaction">SQL Server transaction reference.</param>
        public static SqlDataReader SelectAll(
            SqlConnection connection,
            SqlTransaction transaction
            )
        {
            // Columns are read through the ordinal constants, so the procedure's output order must
            // keep to them.
            return DatabaseUtility.ExecuteReader(connection, transaction, "spgen_CountriesSelectAll");
        }
    }
}
