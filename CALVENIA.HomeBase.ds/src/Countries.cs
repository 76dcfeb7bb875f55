/*
 * Reads and writes rows of a Countries table on either SQL Server or SQLite, choosing the engine
 * from DatabaseSettings.MSSQL each time a method runs. The single-record methods (Add, Update,
 * Find, GetAll, Delete) hand their work to the CountriesSql or CountriesSQLite helpers. On SQL
 * Server each call opens its own connection inside a using block, while on SQLite it uses the
 * connection returned by ConnectionManager.GetSqLiteConnection. Fill and the DataSet, DataTable
 * and DataRow[] Update overloads work on ADO.NET tables: SQL Server goes through a designer-built
 * adapter whose commands call stored procedures, while SQLite fills through a text SELECT and
 * replays changed rows through the single-record methods. A DbException is caught and passed to
 * ErrorLog.ShowErrors, so callers get -1, null, 0 or a short array instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.ds.StoredProcedures;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    ///		Summary description for Countries.
    /// </summary>
    public class Countries : System.ComponentModel.Component, ICountries
    {
        /// <summary>
        /// SQL Server adapter, commands and connection; InitializeComponent creates and wires them,
        /// and the constructor gives the connection its string only when SQL Server is selected.
        /// </summary>
        private System.Data.SqlClient.SqlDataAdapter sqlDataAdapter1;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
        private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
        private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
        private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
        private System.Data.SqlClient.SqlConnection sqlConnection1;
        /// <summary>
        /// SQLite counterparts, created as fields so they exist in either mode; the constructor
        /// configures them only when SQL Server is not selected.
        /// </summary>
        private System.Data.SQLite.SQLiteDataAdapter sqLiteDataAdapter1 = new SQLiteDataAdapter();
        private System.Data.SQLite.SQLiteCommand sqLiteSelectCommand1 = new SQLiteCommand();
        private System.Data.SQLite.SQLiteCommand sqLiteInsertCommand1 = new SQLiteCommand();
        private System.Data.SQLite.SQLiteCommand sqLiteUpdateCommand1 = new SQLiteCommand();
        private System.Data.SQLite.SQLiteCommand sqLiteDeleteCommand1 = new SQLiteCommand();

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Runs the parameterless constructor first through this(), then registers with the
        /// container so that disposing the container also disposes this component.
        /// </summary>
        public Countries(System.ComponentModel.IContainer container) : this()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
        }

        /// <summary>
        /// InitializeComponent always builds the SQL Server objects, even in SQLite mode; the
        /// branch below then finishes setting up the adapter for whichever engine is selected.
        /// </summary>
        public Countries()
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            InitializeComponent();

            // The flag is read here once to configure the adapters, but every data method below
            // reads it again on each call.
            if (DatabaseSettings.MSSQL)
            {
                // AddWithKey makes Fill add any missing columns together with primary key
                // information, so the filled table can find rows by key.
                sqlDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
                // The connection string is copied here once; the single-record methods instead
                // read ConnectionManager.ConnectionString again on every call.
                sqlConnection1.ConnectionString = ConnectionManager.ConnectionString;
            }
            else
            {
                // The selected columns match the column mappings added below, so the filled
                // DataTable keeps the database column names.
                sqLiteSelectCommand1.CommandText = "SELECT CountriesId, CountriesName, CountriesIsoCode2, CountriesIsoCode3, AddressFormatId FROM Countries";
                sqLiteSelectCommand1.CommandType = System.Data.CommandType.Text;
                // The SQLite select command keeps the connection it received at construction for
                // the life of this component.
                sqLiteSelectCommand1.Connection = ConnectionManager.GetSqLiteConnection();

                sqLiteDataAdapter1.DeleteCommand = this.sqLiteDeleteCommand1;
                sqLiteDataAdapter1.InsertCommand = this.sqLiteInsertCommand1;
                sqLiteDataAdapter1.SelectCommand = this.sqLiteSelectCommand1;
                sqLiteDataAdapter1.TableMappings.AddRange(
                    new System.Data.Common.DataTableMapping[] {
                        new System.Data.Common.DataTableMapping("Table", "Countries", new System.Data.Common.DataColumnMapping[] {
                            new System.Data.Common.DataColumnMapping("CountriesId", "CountriesId"),
                            new System.Data.Common.DataColumnMapping("CountriesName", "CountriesName"),
                            new System.Data.Common.DataColumnMapping("CountriesIsoCode2", "CountriesIsoCode2"),
                            new System.Data.Common.DataColumnMapping("CountriesIsoCode3", "CountriesIsoCode3"),
                            new System.Data.Common.DataColumnMapping("AddressFormatId", "AddressFormatId")})});
                sqLiteDataAdapter1.UpdateCommand = this.sqLiteUpdateCommand1;
                // Same insert-skipping handler as the SQL Server adapter uses.
                sqLiteDataAdapter1.RowUpdated += SqLiteDataAdapter1_RowUpdated;
                sqLiteDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
            }
        }

        private void SqLiteDataAdapter1_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e)
        {
            // For inserted rows the status becomes SkipCurrentRow, so the adapter leaves that row
            // as it is and moves on to the next; updates and deletes keep the default status.
            if (e.StatementType == System.Data.StatementType.Insert)
            {
                e.Status = System.Data.UpdateStatus.SkipCurrentRow;
                return;
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.sqlDataAdapter1 = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
            this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
            // 
            // sqlDataAdapter1
            // 
            this.sqlDataAdapter1.DeleteCommand = this.sqlDeleteCommand1;
            this.sqlDataAdapter1.InsertCommand = this.sqlInsertCommand1;
            this.sqlDataAdapter1.SelectCommand = this.sqlSelectCommand1;
            this.sqlDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "Countries", new System.Data.Common.DataColumnMapping[] {
                                                                                                                          new System.Data.Common.DataColumnMapping("CountriesId", "CountriesId"),
                                                                                                                          new System.Data.Common.DataColumnMapping("CountriesName", "CountriesName"),
                                                                                                                          new System.Data.Common.DataColumnMapping("CountriesIsoCode2", "CountriesIsoCode2"),
                                                                                                                          new System.Data.Common.DataColumnMapping("CountriesIsoCode3", "CountriesIsoCode3"),
                                                                                                                          new System.Data.Common.DataColumnMapping("AddressFormatId", "AddressFormatId")})});
            this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
            this.sqlDataAdapter1.RowUpdated += new System.Data.SqlClient.SqlRowUpdatedEventHandler(this.sqlDataAdapter1_RowUpdated);
            // 
            // sqlDeleteCommand1
            // 
            this.sqlDeleteCommand1.CommandText = "[spnet_CountriesDeleteCommand]";
            this.sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlDeleteCommand1.Connection = this.sqlConnection1;
            this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@Original_CountriesId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CountriesId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_AddressFormatId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AddressFormatId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CountriesIsoCode2", System.Data.SqlDbType.VarChar, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CountriesIsoCode2", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CountriesIsoCode3", System.Data.SqlDbType.VarChar, 3, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CountriesIsoCode3", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CountriesName", System.Data.SqlDbType.VarChar, 64, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CountriesName", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = "[spnet_CountriesInsertCommand]";
            this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlInsertCommand1.Connection = this.sqlConnection1;
            this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@CountriesName", System.Data.SqlDbType.VarChar, 64, "CountriesName"),
            new System.Data.SqlClient.SqlParameter("@CountriesIsoCode2", System.Data.SqlDbType.VarChar, 2, "CountriesIsoCode2"),
            new System.Data.SqlClient.SqlParameter("@CountriesIsoCode3", System.Data.SqlDbType.VarChar, 3, "CountriesIsoCode3"),
            new System.Data.SqlClient.SqlParameter("@AddressFormatId", System.Data.SqlDbType.Int, 4, "AddressFormatId")});
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = "[spnet_CountriesSelectCommand]";
            this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlSelectCommand1.Connection = this.sqlConnection1;
            this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null)});
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = "[spnet_CountriesUpdateCommand]";
            this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlUpdateCommand1.Connection = this.sqlConnection1;
            this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@CountriesName", System.Data.SqlDbType.VarChar, 64, "CountriesName"),
            new System.Data.SqlClient.SqlParameter("@CountriesIsoCode2", System.Data.SqlDbType.VarChar, 2, "CountriesIsoCode2"),
            new System.Data.SqlClient.SqlParameter("@CountriesIsoCode3", System.Data.SqlDbType.VarChar, 3, "CountriesIsoCode3"),
            new System.Data.SqlClient.SqlParameter("@AddressFormatId", System.Data.SqlDbType.Int, 4, "AddressFormatId"),
            new System.Data.SqlClient.SqlParameter("@Original_CountriesId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CountriesId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_AddressFormatId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AddressFormatId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CountriesIsoCode2", System.Data.SqlDbType.VarChar, 2, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CountriesIsoCode2", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CountriesIsoCode3", System.Data.SqlDbType.VarChar, 3, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CountriesIsoCode3", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_CountriesName", System.Data.SqlDbType.VarChar, 64, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CountriesName", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@CountriesId", System.Data.SqlDbType.Int, 4, "CountriesId")});
        }

        #endregion
        #region Dispose
        /// <summary>
        /// Disposes the designer container only on an explicit Dispose call and only if it was ever
        /// set; the base Component cleanup runs in both cases.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region ICountries Members

        /// <summary>
        /// Returns the value that the engine's Insert helper returns, or -1 when a DbException is
        /// caught and logged.
        /// </summary>
        public int Add(String countriesName, String countriesIsoCode2, String countriesIsoCode3, Int32 addressFormatId)
        {
            // Stays -1 when a database error is caught, so callers can tell that no row was added.
            int toReturn = -1;
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    // A new SQL Server connection is made for each call and disposed when the
                    // insert returns.
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        toReturn = CountriesSql.Insert(
                           countriesName, countriesIsoCode2, countriesIsoCode3, addressFormatId, connection, null);
                    }
                }
                else
                {
                    // The SQLite helper gets the connection from ConnectionManager, and that
                    // connection is not disposed here.
                    toReturn = CountriesSQLite.Insert(
                        countriesName, countriesIsoCode2, countriesIsoCode3, addressFormatId, ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException sqlException)
            {
                ErrorLog.ShowErrors(sqlException);
            }
            return toReturn;
        }

        /// <summary>
        /// The result of Add is written back into country.CountriesId, so after a failed insert the
        /// object holds -1 as its id.
        /// </summary>
        public int Add(Country country)
        {
            if (country == null) { throw new System.ArgumentNullException("country"); }
            country.CountriesId =
                Add(country.CountriesName, country.CountriesIsoCode2, country.CountriesIsoCode3, country.AddressFormatId);
            
            return country.CountriesId;
        }

        /// <summary>
        /// Returns nothing; a caught DbException is only logged, so a caller cannot tell whether
        /// the row was changed.
        /// </summary>
        public void Update(Int32 countriesId, String countriesName, String countriesIsoCode2, String countriesIsoCode3, Int32 addressFormatId)
        {
            try
            {
                if (DatabaseSettings.MSSQL)
                {

                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        CountriesSql.Update(
                           countriesId, countriesName, countriesIsoCode2, countriesIsoCode3, addressFormatId, connection, null);
                    }
                }
                else
                {
                    CountriesSQLite.Update(
                        countriesId, countriesName, countriesIsoCode2, countriesIsoCode3, addressFormatId, ConnectionManager.GetSqLiteConnection(), null);
                }

            }
            catch (System.Data.Common.DbException sqlException)
            {
                ErrorLog.ShowErrors(sqlException);
            }
        }

        public void Update(Country country)
        {
            // Rejects a null country before any database work, unlike the caught database errors,
            // which are only logged.
            if (country == null) { throw new System.ArgumentNullException("country"); }
            Update(country.CountriesId, country.CountriesName, country.CountriesIsoCode2, country.CountriesIsoCode3, country.AddressFormatId);
        }

        /// <summary>
        /// Only the first row the reader returns is used; columns that are NULL leave the matching
        /// Country property at its default.
        /// </summary>
        public Country Find(Int32 countriesId)
        {
            // Stays null when no row matches or when a database error is caught.
            Country toReturn = null;
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        using (SqlDataReader reader = CountriesSql.Select(countriesId, connection, null))
                        {
                            if (reader.Read())
                            {
                                toReturn = new Country();
                                // Each column is checked for DBNull first because Convert.ToInt32
                                // throws on DBNull.Value, and that exception is not a DbException,
                                // so the catch below would not handle it.
                                if (reader["CountriesId"] != DBNull.Value)
                                    toReturn.CountriesId = Convert.ToInt32(reader["CountriesId"]);
                                if (reader["CountriesName"] != DBNull.Value)
                                    toReturn.CountriesName = Convert.ToString(reader["CountriesName"]);
                                if (reader["CountriesIsoCode2"] != DBNull.Value)
                                    toReturn.CountriesIsoCode2 = Convert.ToString(reader["CountriesIsoCode2"]);
                                if (reader["CountriesIsoCode3"] != DBNull.Value)
                                    toReturn.CountriesIsoCode3 = Convert.ToString(reader["CountriesIsoCode3"]);
                                if (reader["AddressFormatId"] != DBNull.Value)
                                    toReturn.AddressFormatId = Convert.ToInt32(reader["AddressFormatId"]);   
                            }

                            // Closes the reader before the using blocks dispose it and its
                            // connection.
                            reader.Close();
                        }
                    }
                }
                else
                {
                    // Only the reader is disposed in this branch; the SQLite connection belongs to
                    // ConnectionManager.
                    using (SQLiteDataReader reader = CountriesSQLite.Select(countriesId, ConnectionManager.GetSqLiteConnection(), null))
                    {
                        if (reader.Read())
                        {
                            toReturn = new Country();
                            if (reader["CountriesId"] != DBNull.Value)
                                toReturn.CountriesId = Convert.ToInt32(reader["CountriesId"]);
                            if (reader["CountriesName"] != DBNull.Value)
                                toReturn.CountriesName = Convert.ToString(reader["CountriesName"]);
                            if (reader["CountriesIsoCode2"] != DBNull.Value)
                                toReturn.CountriesIsoCode2 = Convert.ToString(reader["CountriesIsoCode2"]);
                            if (reader["CountriesIsoCode3"] != DBNull.Value)
                                toReturn.CountriesIsoCode3 = Convert.ToString(reader["CountriesIsoCode3"]);
                            if (reader["AddressFormatId"] != DBNull.Value)
                                toReturn.AddressFormatId = Convert.ToInt32(reader["AddressFormatId"]);
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException sqlException)
            {
                ErrorLog.ShowErrors(sqlException);
            }

            return toReturn;
        }

        /// <summary>
        /// Rows are collected in a list that is returned after the catch, so an error partway
        /// through still returns the rows already read; for example, a failure on the fourth row
        /// gives a three-element array.
        /// </summary>
        public Country[] GetAll()
        {
            List<Country> toReturn = new List<Country>();
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        using (SqlDataReader reader = CountriesSql.SelectAll(connection, null))
                        {
                            // One Country is built per row, with the same DBNull checks as Find.
                            while (reader.Read())
                            {
                                Country country = new Country();
                                if (reader["CountriesId"] != DBNull.Value)
                                    country.CountriesId = Convert.ToInt32(reader["CountriesId"]);
                                if (reader["CountriesName"] != DBNull.Value)
                                    country.CountriesName = Convert.ToString(reader["CountriesName"]);
                                if (reader["CountriesIsoCode2"] != DBNull.Value)
                                    country.CountriesIsoCode2 = Convert.ToString(reader["CountriesIsoCode2"]);
                                if (reader["CountriesIsoCode3"] != DBNull.Value)
                                    country.CountriesIsoCode3 = Convert.ToString(reader["CountriesIsoCode3"]);
                                if (reader["AddressFormatId"] != DBNull.Value)
                                    country.AddressFormatId = Convert.ToInt32(reader["AddressFormatId"]);

                                toReturn.Add(country);
                            }
                        }
                    }
                }
                else
                {
                    using (SQLiteDataReader reader = CountriesSQLite.SelectAll(ConnectionManager.GetSqLiteConnection(), null))
                    {
                        while (reader.Read())
                        {
                            Country country = new Country();
                            if (reader["CountriesId"] != DBNull.Value)
                                country.CountriesId = Convert.ToInt32(reader["CountriesId"]);
                            if (reader["CountriesName"] != DBNull.Value)
                                country.CountriesName = Convert.ToString(reader["CountriesName"]);
                            if (reader["CountriesIsoCode2"] != DBNull.Value)
                                country.CountriesIsoCode2 = Convert.ToString(reader["CountriesIsoCode2"]);
                            if (reader["CountriesIsoCode3"] != DBNull.Value)
                                country.CountriesIsoCode3 = Convert.ToString(reader["CountriesIsoCode3"]);
                            if (reader["AddressFormatId"] != DBNull.Value)
                                country.AddressFormatId = Convert.ToInt32(reader["AddressFormatId"]);

                            toReturn.Add(country);
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException sqlException)
            {
                ErrorLog.ShowErrors(sqlException);
            }

            return toReturn.ToArray();
        }

        /// <summary>
        /// Like Update, a caught DbException is only logged, so the caller gets no sign that the
        /// delete failed.
        /// </summary>
        public void Delete(Int32 countriesId)
        {
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        CountriesSql.Delete(countriesId, connection, null);
                    }
                }
                else
                {
                    CountriesSQLite.Delete(countriesId, ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException sqlException)
            {
                ErrorLog.ShowErrors(sqlException);
            }
        }

        /// <summary>
        /// Works on the table named "Countries" inside the data set, on either engine.
        /// </summary>
        public Int32 Update(System.Data.DataSet dataset)
        {
            // Returns 0 when there are no changed rows or when a database error is caught.
            int toReturn = 0;
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    // The connection is opened explicitly so that every command in the batch runs
                    // on one open connection; the finally block closes it again.
                    sqlConnection1.Open();
                    // Returns the number of rows the adapter updated; inserted rows go through the
                    // RowUpdated handler, which skips them.
                    toReturn = this.sqlDataAdapter1.Update(dataset, "Countries");
                }
                else
                {
                    // In SQLite mode the changed rows that TableAccess.Changes picks out of the
                    // "Countries" table are passed to another Update overload.
                    toReturn = Update(TableAccess.Changes(dataset, "Countries"));
                }
            }
            catch (System.Data.Common.DbException sqlException)
            {
                ErrorLog.ShowErrors(sqlException);
            }
            finally
            {
                // This runs in both branches; closing a SqlConnection that is already closed does
                // not throw.
                sqlConnection1.Close();
            }

            return toReturn;
        }

        /// <summary>
        /// Same as the DataSet overload, but works on the given table directly.
        /// </summary>
        public Int32 Update(System.Data.DataTable dataTable)
        {
            // Returns 0 when there are no changed rows or when a database error is caught.
            int toReturn = 0;
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    sqlConnection1.Open();
                    toReturn = this.sqlDataAdapter1.Update(dataTable);
                }
                else
                {
                    toReturn = Update(TableAccess.Changes(dataTable));
                }
            }
            catch (System.Data.Common.DbException sqlException)
            {
                ErrorLog.ShowErrors(sqlException);
            }
            finally
            {
                // Closes the shared SQL Server connection in both branches, as in the DataSet
                // overload.
                sqlConnection1.Close();
            }

            return toReturn;
        }

        /// <summary>
        /// Fills the "Countries" table of the data set through whichever adapter the engine flag
        /// selects.
        /// </summary>
        public Int32 Fill(System.Data.DataSet dataset)
        {
            int toReturn = 0;
            try
            {
                // Fill returns the number of rows added or refreshed, and 0 on a caught
                // database error. The adapter opens and closes its own connection when that
                // connection is closed beforehand.
                toReturn =
                    DatabaseSettings.MSSQL ?
                    this.sqlDataAdapter1.Fill(dataset, "Countries") :
                    this.sqLiteDataAdapter1.Fill(dataset, "Countries");
            }
            catch (System.Data.Common.DbException sqlException)
            {
                ErrorLog.ShowErrors(sqlException);
            }
            return toReturn;
        }

        #region SqlDataAdapter1_RowUpdated
        // ********************************************************************
        //
        /// <summary>
        /// This is when the SqlDataAdapter is updated and it returns a new
        /// identity field.  This identity field, if inserted, is not desired.
        /// This is because stored procedures return the identity field and
        /// this cannot be changed.
        /// </summary>
        ///
        private void sqlDataAdapter1_RowUpdated(object sender,
            System.Data.SqlClient.SqlRowUpdatedEventArgs e)
        {
            // Inserted rows get SkipCurrentRow, so the adapter leaves them as they are and moves
            // on to the next row; other statement types keep the default status.
            if (e.StatementType == System.Data.StatementType.Insert)
            {
                e.Status = System.Data.UpdateStatus.SkipCurrentRow;
                return;
            }
        }
        #endregion

        /// <summary>
        /// On SQL Server the adapter applies the rows on the shared connection; on SQLite each row
        /// is replayed through Add, Update or Delete according to its row state.
        /// </summary>
        public int Update(System.Data.DataRow[] dataRows)
        {
            int toReturn = 0;
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    sqlConnection1.Open();
                    toReturn = this.sqlDataAdapter1.Update(dataRows);
                }
                else
                {
                    // This null check exists only in the SQLite branch, before the loop begins.
                    if (dataRows == null) { throw new ArgumentNullException("Axles"); }
                    // Each element is cast to the typed CountriesRow; a plain DataRow of another
                    // type causes an InvalidCastException, which the DbException catch does not
                    // handle.
                    foreach (CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject.CountriesRow row in dataRows)
                    {
                        switch (row.RowState)
                        {
                            case DataRowState.Added:
                                // The new key that Add returns is stored back into the row, which is
                                // then accepted, unless the insert failed (-1).
                                int newCountriesId = this.Add(row.CountriesName, row.CountriesIsoCode2, row.CountriesIsoCode3, row.AddressFormatId);
                                if (newCountriesId != -1) { row.CountriesId = newCountriesId; row.AcceptChanges(); }
                                break;
                            case DataRowState.Modified:
                                this.Update(row.CountriesId, row.CountriesName, row.CountriesIsoCode2, row.CountriesIsoCode3, row.AddressFormatId);
                                break;
                            // A deleted row's current values can no longer be read, so its key is
                            // taken from the Original version.
                            case DataRowState.Deleted:
                                this.Delete(Convert.ToInt32(row["CountriesId", DataRowVersion.Original]));
                                break;
                            default:
                                // Unchanged and Detached rows end up here. SQLiteException is a
                                // DbException, so it is caught and logged and the method returns
                                // 0. Rows processed before it stay written; with three rows where
                                // the third is Unchanged, the first two are applied and 0 is
                                // returned.
                                throw new SQLiteException("Invalid row state");
                        }
                    }
                    // This counts every row passed in, not the rows the database reports as
                    // affected. Only added rows are accepted here; the others keep their row state.
                    toReturn += dataRows.Length;
                }
            }
            catch (System.Data.Common.DbException sqlException)
            {
                ErrorLog.ShowErrors(sqlException);
            }
            finally
            {
                // The SQL Server connection is closed here whichever branch ran.
                sqlConnection1.Close();
            }

            return toReturn;
        }


        #endregion
    }
}
