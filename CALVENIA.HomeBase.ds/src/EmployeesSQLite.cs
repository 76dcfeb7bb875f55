/*
 * Maps the Employees table in SQLite to static calls that embed their SQL text. Each call passes
 * that text, with named SQLiteParameter values, to DatabaseUtility along with the caller's
 * connection and transaction. Insert reads the new row's rowid back through ExecuteScalar, and
 * Update and Delete go through ExecuteNonQuery. The three select methods return an
 * SQLiteDataReader whose columns follow the order of the ordinal constants at the top. The caller
 * must dispose these readers; disposing one also closes the connection if it was closed on entry.
 */
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
	public sealed class EmployeesSQLite
	{
		/// <summary>
		/// These ordinals match the column order of all three SELECT statements below, so
		/// reader[EmployeeNumber] reads index 3, the fourth column.
		/// </summary>
		public const int EmployeeId = 0;
		public const int LastName = 1;
		public const int FirstName = 2;
		public const int EmployeeNumber = 3;
		public const int Password = 4;
		public const int Salt = 5;
		public const int IsAdmin = 6;

		private EmployeesSQLite()
		{
		}

		public static int Insert(
			string lastName,
			string firstName,
			int employeeNumber,
			string password,
			string salt,
			bool isAdmin,
			SQLiteConnection connection,
			SQLiteTransaction transaction)
		{
			// RETURNING rowId makes the INSERT yield one row holding the new rowid, which
			// ExecuteScalar picks up; Convert.ToInt32 throws OverflowException if that 64-bit
			// value exceeds 2147483647.
			return Convert.ToInt32(
				DatabaseUtility.ExecuteScalar(
					connection,
					transaction,

					@"INSERT INTO [Employees] (
                    [LastName],
                    [FirstName],
                    [EmployeeNumber],
                    [Password],
                    [Salt],
                    [IsAdmin]
                ) VALUES(
                    @LastName,
                    @FirstName,
                    @EmployeeNumber,
                    @Password,
                    @Salt,
                    @IsAdmin)
                RETURNING rowId",

					new SQLiteParameter(@"@LastName", lastName),
					new SQLiteParameter(@"@FirstName", firstName),
					new SQLiteParameter(@"@EmployeeNumber", employeeNumber),
					new SQLiteParameter(@"@Password", password),
					new SQLiteParameter(@"@Salt", salt),
					new SQLiteParameter(@"@IsAdmin", isAdmin)));
		}

		/// <summary>
		/// An employeeId that matches no row updates nothing, and because the row count is
		/// discarded the caller is not told.
		/// </summary>
		public static void Update(
			int employeeId,
			string lastName,
			string firstName,
			int employeeNumber,
			string password,
			string salt,
			bool isAdmin,
			SQLiteConnection connection,
			SQLiteTransaction transaction)
		{
			DatabaseUtility.ExecuteNonQuery(
				connection,
				transaction,

				@"UPDATE
                        [Employees]
                    SET
                        [LastName] = @LastName,
                        [FirstName] = @FirstName,
                        [EmployeeNumber] = @EmployeeNumber,
                        [Password] = @Password,
                        [Salt] = @Salt,
                        [IsAdmin] = @IsAdmin
                    WHERE
                         [EmployeeId] = @EmployeeId",

				new SQLiteParameter(@"@EmployeeId", employeeId),
				new SQLiteParameter(@"@LastName", lastName),
				new SQLiteParameter(@"@FirstName", firstName),
				new SQLiteParameter(@"@EmployeeNumber", employeeNumber),
				new SQLiteParameter(@"@Password", password),
				new SQLiteParameter(@"@Salt", salt),
				new SQLiteParameter(@"@IsAdmin", isAdmin));
		}

		public static void Delete(
			int employeeId,
			SQLiteConnection connection,
			SQLiteTransaction transaction)
		{
			DatabaseUtility.ExecuteNonQuery(
				connection,
				transaction,

				@"DELETE FROM [Employees] WHERE [EmployeeId] = @EmployeeId",

				new SQLiteParameter(@"@EmployeeId", employeeId));
		}

		/// <summary>
		/// An id with no matching row gives a reader whose first Read returns false.
		/// </summary>
		public static SQLiteDataReader Select(
			int employeeId,
			SQLiteConnection connection,
			SQLiteTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(
				connection,
				transaction,

				@"SELECT
				[EmployeeId],
				[LastName],
				[FirstName],
				[EmployeeNumber],
				[Password],
				[Salt],
				[IsAdmin]
			FROM
				[Employees]
			WHERE
				[EmployeeId] = @EmployeeId",

				new SQLiteParameter(@"@EmployeeId", employeeId));
		}

		/// <summary>
		/// This overload compares the argument with the LastName column; nothing here makes
		/// LastName unique, so the reader can hold several rows, and a caller that reads only the
		/// first gets whichever the database returns first.
		/// </summary>
		public static SQLiteDataReader Select(
			string userName,
			SQLiteConnection connection,
			SQLiteTransaction transaction)
		{
			return DatabaseUtility.ExecuteReader(
				connection,
				transaction,

				@"SELECT
					[EmployeeId],
					[LastName],
					[FirstName],
					[EmployeeNumber],
					[Password],
					[Salt],
					[IsAdmin]
				FROM
                    [Employees]
                WHERE
                    [LastName] = @UserName",

				new SQLiteParameter("@UserName", userName));
		}

		public static SQLiteDataReader SelectAll(
			SQLiteConnection connection,
			SQLiteTransaction transaction)
		{
			// There is no ORDER BY, so rows come back in whatever order SQLite produces.
			return DatabaseUtility.ExecuteReader(
				connection,
				transaction,

				@"SELECT
				[EmployeeId],
				[LastName],
				[FirstName],
				[EmployeeNumber],
				[Password],
				[Salt],
				[IsAdmin]
			FROM
				[Employees]");
		}
	}
}
