/*
 * Gives static access to the Countries table through fixed, parameterized SQL: an insert that
 * returns the new rowid, an update and a delete keyed by CountriesId, and readers for one row or
 * for all rows. Each method binds its arguments as named SQLiteParameters and passes them, with
 * the caller's connection and transaction, to DatabaseUtility, which runs the statement. The class
 * keeps no state, so calls can come in any order. Both readers return the same five-column layout.
 */
using System;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds.StoredProcedures
{
    public sealed class CountriesSQLite
    {
        #region Insert
        /// <summary>
        /// Adds one country row and returns its SQLite rowid. Parameters bind by name, so each
        /// SQLiteParameter name must match a placeholder in VALUES, while the order of the
        /// parameter objects does not matter. Nothing here checks addressFormatId.
        /// </summary>
        public static int Insert(string countriesName,
                                                                string countriesIsoCode2,
                                                                string countriesIsoCode3,
                                                                int addressFormatId,
                                                                SQLiteConnection connection,
                                                                SQLiteTransaction transaction)
        {
            // RETURNING rowid makes the INSERT yield one row with one column, which ExecuteScalar
            // returns. The rowid is a 64-bit integer, and Convert.ToInt32 throws OverflowException
            // above 2,147,483,647. It equals CountriesId only if that column is the table's
            // INTEGER PRIMARY KEY.
            return Convert.ToInt32(DatabaseUtility.ExecuteScalar(connection, transaction, @"INSERT INTO [Countries] (
                                [CountriesName],
                                [CountriesIsoCode2],
                                [CountriesIsoCode3],
                                [AddressFormatId]
                            ) VALUES (
                                @CountriesName,
                                @CountriesIsoCode2,
                                @CountriesIsoCode3,
                                @AddressFormatId
                            ) RETURNING rowid", new SQLiteParameter("@CountriesName", countriesName),
                                                                 new SQLiteParameter("@CountriesIsoCode2", countriesIsoCode2),
                                                                 new SQLiteParameter("@CountriesIsoCode3", countriesIsoCode3),
                                                                 new SQLiteParameter("@AddressFormatId", addressFormatId)));
        }
        #endregion

        #region Update
        /// <summary>
        /// Overwrites all four data columns of the matching row, so callers must pass the current
        /// values of any field they mean to keep.
        /// </summary>
        public static void Update(int countriesId,
                                                         string countriesName,
                                                         string countriesIsoCode2,
                                                         string countriesIsoCode3,
                                                         int addressFormatId,
                                                         SQLiteConnection connection,
                                                         SQLiteTransaction transaction)
        {
            // An id with no row matches nothing and changes nothing. The affected-row count from
            // ExecuteNonQuery is dropped, so the caller gets no sign of this.
            DatabaseUtility.ExecuteNonQuery(connection, transaction, @"UPDATE [Countries]
                            SET
                                [CountriesName] = @CountriesName,
                                [CountriesIsoCode2] = @CountriesIsoCode2,
                                [CountriesIsoCode3] = @CountriesIsoCode3,
                                [AddressFormatId] = @AddressFormatId
                            WHERE
                                [CountriesId] = @CountriesId", new SQLiteParameter("@CountriesId", countriesId),
                                                                             new SQLiteParameter("@CountriesName", countriesName),
                                                                             new SQLiteParameter("@CountriesIsoCode2", countriesIsoCode2),
                                                                             new SQLiteParameter("@CountriesIsoCode3", countriesIsoCode3),
                                                                             new SQLiteParameter("@AddressFormatId", addressFormatId));
        }
        #endregion

        #region Delete
        /// <summary>
        /// Removes every row whose CountriesId matches. An absent id leaves the table unchanged and
        /// reports nothing.
        /// </summary>
        public static void Delete(int countriesId,
                                                          SQLiteConnection connection,
                                                          SQLiteTransaction transaction)
        {
            DatabaseUtility.ExecuteNonQuery(connection, transaction, @"DELETE FROM [Countries]
                            WHERE [CountriesId] = @CountriesId", new SQLiteParameter("@CountriesId", countriesId));
        }
        #endregion

        #region Select
        /// <summary>
        /// Returns a reader positioned before the first row, so call Read() first. Ordinals follow
        /// the SELECT list: CountriesId 0, CountriesName 1, CountriesIsoCode2 2, CountriesIsoCode3
        /// 3, AddressFormatId 4. Reordering that list breaks callers that read by index.
        /// </summary>
        public static SQLiteDataReader Select(int countriesId,
                                                                    SQLiteConnection connection,
                                                                    SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT 
                                [CountriesId],
                                [CountriesName],
                                [CountriesIsoCode2],
                                [CountriesIsoCode3],
                                [AddressFormatId]
                            FROM
                                [Countries]
                            WHERE
                                [CountriesId] = @CountriesId", new SQLiteParameter("@CountriesId", countriesId));
        }
        #endregion

        #region SelectAll
        /// <summary>
        /// Reads every country with the same ordinals as Select. There is no ORDER BY, so the query
        /// does not fix the row order and callers that need sorting must do it themselves.
        /// </summary>
        public static SQLiteDataReader SelectAll(SQLiteConnection connection,
                                                                            SQLiteTransaction transaction)
        {
            return DatabaseUtility.ExecuteReader(connection, transaction, @"SELECT 
                                [CountriesId],
                                [CountriesName],
                                [CountriesIsoCode2],
                                [CountriesIsoCode3],
                                [AddressFormatId]
                            FROM
                                [Countries]");
        }
        #endregion
    }
}
