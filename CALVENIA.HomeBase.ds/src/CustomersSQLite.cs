/*
 * Stores and reads rows of the Customers table in SQLite through static methods that bind named
 * parameters to inline SQL and run them through DatabaseUtility on the caller's connection and
 * transaction. Insert writes all fourteen data columns and returns the new rowid converted to int.
 * Update rewrites the same fourteen columns of the row matched by CustomerId, and Delete removes
 * one row by that key. Select and SelectAll return open readers indexed by the ordinal constants.
 * Every value, including PasswordHash and Salt, is written as the caller passes it, and nothing
 * here hashes, validates or trims it.
 */
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// The class <c>CustomersSQLite</c>
    /// </summary>
    public sealed class CustomersSQLite
    {
        /// <summary>
        /// Column ordinals for a reader from Select, following its explicit column list from
        /// CustomerId at 0 to Salt at 14. CustomerId is the column Update, Delete and Select match
        /// on, and Insert never sets it. Insert's RETURNING rowId names the same value as rowid
        /// because SQLite identifiers ignore case. That value passes through Convert.ToInt32, which
        /// throws OverflowException above 2147483647. Update does not read back how many rows
        /// changed, so callers cannot tell from it whether the CustomerId matched.
        /// </summary>
        public const int CustomerId = 0;
        public const int CompanyName = 1;
        public const int FirstName = 2;
        public const int LastName = 3;
        public const int ContactTitle = 4;
        /// <summary>
        /// Address, City, Region and PostalCode follow each other at ordinals 5 to 8, with Country
        /// after them at 9.
        /// </summary>
        public const int Address = 5;
        public const int City = 6;
        public const int Region = 7;
        public const int PostalCode = 8;
        /// <summary>
        /// Country is a text column bound from a string, not an integer id.
        /// </summary>
        public const int Country = 9;
        public const int Phone = 10;
        public const int Fax = 11;
        /// <summary>
        /// Email is an ordinary string column, and nothing in this class checks its format or
        /// uniqueness.
        /// </summary>
        public const int Email = 12;
        /// <summary>
        /// PasswordHash and Salt come back from Select together with every contact column, so any
        /// code that reads a customer row also receives both values.
        /// </summary>
        public const int PasswordHash = 13;
        /// <summary>
        /// Salt is the last ordinal, so a Select row has 15 columns, numbered 0 through 14.
        /// </summary>
        public const int Salt = 14;

        /// <summary>
        /// A private constructor on a sealed class means the type is never instantiated from
        /// outside or subclassed, so all access goes through the static members.
        /// </summary>
        private CustomersSQLite() { }

        /// <summary>
        /// Insert a record into Customers.
        /// </summary>
        /// <param name="connection">SQLite connection reference.</param>
        /// <param name="transaction">SQLite transaction reference.</param>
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
            SQLiteConnection connection,
            SQLiteTransaction transaction
        )
        {
            // Set up our parameters
            var parms = new SQLiteParameter[]
            {
                    new SQLiteParameter("@CompanyName", companyName),
                    new SQLiteParameter("@FirstName", firstName),
                    new SQLiteParameter("@LastName", lastName),
                    new SQLiteParameter("@ContactTitle", contactTitle),
                    new SQLiteParameter("@Address", address),
                    new SQLiteParameter("@City", city),
                    new SQLiteParameter("@Region", region),
                    new SQLiteParameter("@PostalCode", postalCode),
                    new SQLiteParameter("@Country", country),
                    new SQLiteParameter("@Phone", phone),
                    new SQLiteParameter("@Fax", fax),
                    new SQLiteParameter("@Email", email),
                    new SQLiteParameter("@PasswordHash", passwordHash),
                    new SQLiteParameter("@Salt", salt)
            };
            // Execute and return.
            return System.Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, @"INSERT INTO [Customers] (
                    [CompanyName],
                    [FirstName],
                    [LastName],
                    [ContactTitle],
                    [Address],
                    [City],
                    [Region],
                    [PostalCode],
                    [Country],
                    [Phone],
                    [Fax],
                    [Email],
                    [PasswordHash],
                    [Salt]
                ) VALUES(
                    @CompanyName,
                    @FirstName,
                    @LastName,
                    @ContactTitle,
                    @Address,
                    @City,
                    @Region,
                    @PostalCode,
                    @Country,
                    @Phone,
                    @Fax,
                    @Email,
                    @PasswordHash,
                    @Salt) 
                RETURNING rowId",
                parms)
            );
        }
        /// <summary>
        /// Update a record in Customers.
        /// </summary>
        /// <param name="connection">SQLite connection reference.</param>
        /// <param name="transaction">SQLite transaction reference.</param>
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
            SQLiteConnection connection,
            SQLiteTransaction transaction
        )
        {
            // Set up our parameters
            var parms = new SQLiteParameter[]
            {
                    new SQLiteParameter("@CustomerId", customerId),
                    new SQLiteParameter("@CompanyName", companyName),
                    new SQLiteParameter("@FirstName", firstName),
                    new SQLiteParameter("@LastName", lastName),
                    new SQLiteParameter("@ContactTitle", contactTitle),
                    new SQLiteParameter("@Address", address),
                    new SQLiteParameter("@City", city),
                    new SQLiteParameter("@Region", region),
                    new SQLiteParameter("@PostalCode", postalCode),
                    new SQLiteParameter("@Country", country),
                    new SQLiteParameter("@Phone", phone),
                    new SQLiteParameter("@Fax", fax),
                    new SQLiteParameter("@Email", email),
                    new SQLiteParameter("@PasswordHash", passwordHash),
                    new SQLiteParameter("@Salt", salt)
            };
            // Execute and return.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, @"UPDATE
                    [Customers]
                SET
                    [CompanyName] = @CompanyName,
                    [FirstName] = @FirstName,
                    [LastName] = @LastName,
                    [ContactTitle] = @ContactTitle,
                    [Address] = @Address,
                    [City] = @City,
                    [Region] = @Region,
                    [PostalCode] = @PostalCode,
                    [Country] = @Country,
                    [Phone] = @Phone,
                    [Fax] = @Fax,
                    [Email] = @Email,
                    [PasswordHash] = @PasswordHash,
                    [Salt] = @Salt
                WHERE
                     [CustomerId] = @CustomerId", parms);
        }
        /// <summary>
        /// Delete a record from Customers by primary key.
        /// </summary>
        /// <param name="connection">SQLite connection reference.</param>
        /// <param name="transaction">SQLite transaction reference.</param>
        public static void Delete(
            int customerId,
            SQLiteConnection connection,
            SQLiteTransaction transaction
            )
        {
            // Execute and return.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, "DELETE FROM [Customers] WHERE [CustomerId] = @CustomerId",
                new SQLiteParameter("@CustomerId", customerId)
            );
        }
        /// <summary>
        /// Select a record from Customers and return the SQLite data reader.
        /// </summary>
        /// <param name="connection">SQLite connection reference.</param>
        /// <param name="transaction">SQLite transaction reference.</param>
        public static SQLiteDataReader Select(
            int customerId,
            SQLiteConnection connection,
            SQLiteTransaction transaction
            )
        {
            // Matches on CustomerId and returns the reader positioned before the first row. An
            // unknown id gives a reader with no rows, so callers check Read() before indexing it.
            // The reader stays open until the caller disposes it.
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT
                                                                        [CustomerId],
                                                                        [CompanyName],
                                                                        [FirstName],
                                                                        [LastName],
                                                                        [ContactTitle],
                                                                        [Address],
                                                                        [City],
                                                                        [Region],
                                                                        [PostalCode],
                                                                        [Country],
                                                                        [Phone],
                                                                        [Fax],
                                                                        [Email],
                                                                        [PasswordHash],
                                                                        [Salt]
                                                                    FROM
                                                                        [Customers]
                                                                    WHERE
                                                                        [CustomerId] = @CustomerId",
                new SQLiteParameter("@CustomerId", customerId)
            );
        }
        /// <summary>
        /// Select all records from Customers and return the SQLite data reader.
        /// </summary>
        /// <param name="connection">SQLite connection reference.</param>
        /// <param name="transaction">SQLite transaction reference.</param>
        public static SQLiteDataReader SelectAll(
            SQLiteConnection connection,
            SQLiteTransaction transaction
            )
        {
            // SELECT * follows the table's declared column order instead of Select's list, so the
            // ordinal constants fit these rows only when the table declares its columns in that
            // same order. No ORDER BY is given, so the row order is not guaranteed.
            return DatabaseUtility.ExecuteReader(connection, transaction, "SELECT * FROM Customers");
        }
    }
}
