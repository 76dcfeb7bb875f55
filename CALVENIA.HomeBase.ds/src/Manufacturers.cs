using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Text;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// The Manufacturers class.
	/// </summary>
	public class Manufacturers : Component, CALVENIA.HomeBase.cs.IManufacturers
    {
        /// <summary>
        /// SQL Server database adapter
        /// </summary>
        private System.Data.SqlClient.SqlDataAdapter sqlDataAdapter1;
        /// <summary>
        /// SQLite database adapter
        /// </summary>
        private System.Data.SQLite.SQLiteDataAdapter sqLiteDataAdapter1 = new System.Data.SQLite.SQLiteDataAdapter();

        /// <summary>
        /// SQL Server select command
        /// </summary>
        private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
        /// <summary>
        /// SQLite select command
        /// </summary>
        private System.Data.SQLite.SQLiteCommand sqLiteSelectCommand1 = new System.Data.SQLite.SQLiteCommand();

        /// <summary>
        /// SQL Server insert command
        /// </summary>
        private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
        /// <summary>
        /// SQLite insert command
        /// </summary>
        private System.Data.SQLite.SQLiteCommand sqLiteInsertCommand1 = new System.Data.SQLite.SQLiteCommand();

        /// <summary>
        /// SQL Server update command
        /// </summary>
        private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
        /// <summary>
        /// SQLite update command
        /// </summary>
        private System.Data.SQLite.SQLiteCommand sqLiteUpdateCommand1 = new System.Data.SQLite.SQLiteCommand();

        /// <summary>
        /// SQL Server delete command
        /// </summary>
        private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
        /// <summary>
        /// SQLite delete command 
        /// </summary>
        private System.Data.SQLite.SQLiteCommand sqLiteDeleteCommand1 = new System.Data.SQLite.SQLiteCommand();

        /// <summary>
        /// The SQL Server connection object
        /// </summary>
        private System.Data.SqlClient.SqlConnection sqlConnection1;

        /// <summary>
        /// Standard container.
        /// </summary>
        private System.ComponentModel.Container components = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="Manufacturers"/>
		/// class.
		/// </summary>
		public Manufacturers()
		{
            // The backend is chosen once, at construction. The SQL Server adapter, commands and
            // connection are only created in this branch and stay null in embedded mode.
            if (DatabaseSettings.MSSQL)
            {
                //
                // Required for Win Form Designer support
                //
                InitializeComponent();

                // AddWithKey brings the primary key into the table, so a repeated Fill refreshes
                // rows with the same ManufacturerId instead of appending duplicates.
                this.sqlDataAdapter1.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                this.sqlConnection1.ConnectionString = ConnectionManager.ConnectionString;
            }
            else {
                //
                // sqlSelectCommand1
                //
                this.sqLiteSelectCommand1.CommandText = "SELECT ManufacturerId, ManufacturerName FROM Manufacturers";
                this.sqLiteSelectCommand1.CommandType = System.Data.CommandType.Text;
                // The select command shares the connection held by ConnectionManager, the same one
                // Add, Find and the other single-row methods use.
                this.sqLiteSelectCommand1.Connection = ConnectionManager.GetSqLiteConnection();
                //
                // sqlDataAdapter1
                //
                this.sqLiteDataAdapter1.DeleteCommand = this.sqLiteDeleteCommand1;
                this.sqLiteDataAdapter1.InsertCommand = this.sqLiteInsertCommand1;
                this.sqLiteDataAdapter1.SelectCommand = this.sqLiteSelectCommand1;
                this.sqLiteDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "Manufacturers", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ManufacturerId", "ManufacturerId"),
                        new System.Data.Common.DataColumnMapping("ManufacturerName", "ManufacturerName")})});
                this.sqLiteDataAdapter1.UpdateCommand = this.sqLiteUpdateCommand1;
                //
                // Events
                //
                this.sqLiteDataAdapter1.RowUpdated += SqLiteDataAdapter1_RowUpdated;

                //
                // Adapter
                //
                this.sqLiteDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
            }
        }

        /// <summary>
        /// Represents the corresponding event in the `SQLite` implementation.
        /// </summary>
        /// <param name="sender">The object sending the event</param>
        /// <param name="e">The arguments</param>
        private void SqLiteDataAdapter1_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e)
        {
            // Same rule as the SQL Server handler: inserted rows are skipped so they are not
            // accepted.
            if(e.StatementType == StatementType.Insert)
            {
                // Leaves an inserted row out of the adapter's further processing, including
                // AcceptChanges, so the row stays in the Added state after the adapter's Update
                // returns.
                e.Status = UpdateStatus.SkipCurrentRow;
            }
        }
        #region Constructor

        /// <summary>
        /// Used by the Designer.
        /// </summary>
        /// <param name="container">The container</param>
        public Manufacturers(IContainer container)
        :this()
		{
			// Adding the component to the designer's container lets the container dispose it.
			container.Add(this);
		}

        /// <summary>
        /// Initialize the Connection string for the <c>SQL Server</c>
        /// database.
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
            new System.Data.Common.DataTableMapping("Table", "Manufacturers", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ManufacturerId", "ManufacturerId"),
                        new System.Data.Common.DataColumnMapping("ManufacturerName", "ManufacturerName")})});
            this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
            this.sqlDataAdapter1.RowUpdated += new System.Data.SqlClient.SqlRowUpdatedEventHandler(this.sqlDataAdapter1_RowUpdated);
            // 
            // sqlDeleteCommand1
            // 
            this.sqlDeleteCommand1.CommandText = "[spnet_ManufacturersDeleteCommand]";
            this.sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlDeleteCommand1.Connection = this.sqlConnection1;
            this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@Original_ManufacturerId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ManufacturerId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ManufacturerName", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ManufacturerName", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = "[spnet_ManufacturersInsertCommand]";
            this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlInsertCommand1.Connection = this.sqlConnection1;
            this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@ManufacturerName", System.Data.SqlDbType.NVarChar, 20, "ManufacturerName")});
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = "[spnet_ManufacturersSelectCommand]";
            this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlSelectCommand1.Connection = this.sqlConnection1;
            this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null)});
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = "[spnet_ManufacturersUpdateCommand]";
            this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlUpdateCommand1.Connection = this.sqlConnection1;
            this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@ManufacturerName", System.Data.SqlDbType.NVarChar, 20, "ManufacturerName"),
            new System.Data.SqlClient.SqlParameter("@Original_ManufacturerId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ManufacturerId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ManufacturerName", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ManufacturerName", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@ManufacturerId", System.Data.SqlDbType.Int, 4, "ManufacturerId")});
        }
        #endregion

        #region Deconstructor

        /// <summary>
        /// Dispose of this object.  Help garbage collection.
        /// </summary>
        /// <param name="disposing">Whether this call originated from the
        /// the Dispose() method or from the destructor (finalize).</param>
        /// <remarks>This method consolidates all the cleanup code used in the
        /// Dispose() and destructor methods.  This method provides the 
        /// handling of both non-managed and managed resources.</remarks>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        #endregion

        #region Add
        /// <summary>
        /// Add Method.
        /// </summary>
        /// <param name="manufacturesName">The name of the manufacturer</param>
        /// <returns>Manufacturer ID</returns>
        public int Add(string manufacturesName)
		{
            // -1 is returned when the insert raises a database error, which is shown here as in the
            // other members.
            int retval = -1;
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    // Each call uses its own connection, disposed by the using block and separate
                    // from sqlConnection1 used by Fill and the table Updates.
                    using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(ConnectionManager.ConnectionString))
                    {
                        cn.Open();
                        retval = ManufacturersSql.Insert(manufacturesName, cn);
                    }
                }
                else {
                    // The embedded branch uses the connection from ConnectionManager and does not
                    // dispose it.
                    retval = ManufacturersSQLite.Insert(manufacturesName, ConnectionManager.GetSqLiteConnection());
                }
            }
            catch (System.Data.Common.DbException err)
            {
                ErrorLog.ShowErrors(err);
            }

            return retval;
		}

        /// <summary>
        /// Add 
        /// </summary>
        /// <param name="manufacturer">The manufacturer</param>
        /// <returns>Manufacturer ID</returns>
        public int Add(CALVENIA.HomeBase.cs.Manufacturer manufacturer)
        {
            if (manufacturer == null)
                throw new System.ArgumentNullException("manufacturer");

            // The id is written back into the object, so after a caught failure ManufacturerId is
            // -1.
            manufacturer.ManufacturerId = this.Add(manufacturer.ManufacturesName);
            return manufacturer.ManufacturerId;
        }
        #endregion
        #region Update
        /// <summary>
        /// Update Method.
        /// </summary>
        /// <param name="manufacturerId">The manufacturer ID.</param>
        /// <param name="manufacturesName">The manufacturer name</param>
        /// <returns>Nothing.</returns>
        public void Update(int manufacturerId, string manufacturesName)
		{
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(ConnectionManager.ConnectionString))
                    {
                        cn.Open();
                        ManufacturersSql.Update(manufacturerId, manufacturesName, cn);
                    }
                }
                else
                {
                    ManufacturersSQLite.Update(manufacturerId, manufacturesName, ConnectionManager.GetSqLiteConnection());
                }
            }
            catch (System.Data.Common.DbException err)
            {
                ErrorLog.ShowErrors(err);
            }
        }

        /// <summary>
        /// Represents the handler of the corresponding event in the 
        /// SQL Server implementation
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The arguments.</param>
        private void sqlDataAdapter1_RowUpdated(object sender, SqlRowUpdatedEventArgs e)
        {
            if (e.StatementType == StatementType.Insert)
            {
                e.Status = UpdateStatus.SkipCurrentRow;
            }
        }

        /// <summary>
        /// Update Method.
        /// </summary>
        /// <param name="manufacturer">The manufacturer</param>
        /// <returns>Nothing.</returns>
        public void Update(CALVENIA.HomeBase.cs.Manufacturer manufacturer)
        {
            if (manufacturer == null)
                throw new System.ArgumentNullException("manufacturer");

            // The id is passed on unchecked; an id that matches no row is left to the stored
            // procedure or the embedded query.
            this.Update(manufacturer.ManufacturerId, manufacturer.ManufacturesName);
        }
        #endregion

        #region Find
        /// <summary>
        /// Find Method.
        /// </summary>
        /// <param name="manufacturerId">The manufacturer ID to find</param>
        /// <returns>A manufacturer, if found; otherwise, null</returns>
        public CALVENIA.HomeBase.cs.Manufacturer Find(int manufacturerId)
		{
            CALVENIA.HomeBase.cs.Manufacturer retval = null;

            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(ConnectionManager.ConnectionString))
                    {
                        cn.Open();
                        using (System.Data.SqlClient.SqlDataReader dr = ManufacturersSql.Select(manufacturerId, cn))
                        {
                            // When no row matches, Find returns null. When several rows come back,
                            // the last one read wins.
                            if (dr.HasRows)
                            {
                                retval = new CALVENIA.HomeBase.cs.Manufacturer();

                                while (dr.Read())
                                {
                                    retval.ManufacturerId = Convert.ToInt32(dr["ManufacturerId"]);
                                    retval.ManufacturesName = Convert.ToString(dr["ManufacturerName"]);
                                }
                                dr.Close();
                            }
                        }
                    }
                }
                else {
                    using (System.Data.SQLite.SQLiteDataReader dr = ManufacturersSQLite.Select(manufacturerId, ConnectionManager.GetSqLiteConnection()))
                    {
                        if (dr.HasRows)
                        {
                            retval = new CALVENIA.HomeBase.cs.Manufacturer();

                            while (dr.Read())
                            {
                                retval.ManufacturerId = Convert.ToInt32(dr["ManufacturerId"]);
                                retval.ManufacturesName = Convert.ToString(dr["ManufacturerName"]);
                            }
                            dr.Close();
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException err)
            {
                ErrorLog.ShowErrors(err);
            }

            return retval;
		}
        #endregion
        #region Delete
        /// <summary>
        /// Delete Method.
        /// </summary>
        /// <param name="manufacturerId"></param>
        /// <returns><c>Nothing</c></returns>
		public void Delete(int manufacturerId)
		{
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(ConnectionManager.ConnectionString))
                    {
                        cn.Open();
                        ManufacturersSql.Delete(manufacturerId, cn);
                    }
                }
                else
                {
                    ManufacturersSQLite.Delete(manufacturerId, ConnectionManager.GetSqLiteConnection());
                }
            }
            catch (System.Data.Common.DbException err)
            {
                ErrorLog.ShowErrors(err);
            }
		}
        #endregion
        #region Fill
        /// <summary>
        /// Fill
        /// </summary>
        /// <param name="dataSet">Fill in this dataset from the database.</param>
        /// <returns>The number of rows returned from the database.</returns>
        public int Fill(System.Data.DataSet dataSet)
        {
            int retval = 0;
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    // Fill opens and closes the adapter's connection itself when it is closed. It
                    // returns the number of rows added or refreshed, and 0 when a database error is
                    // caught.
                    retval = this.sqlDataAdapter1.Fill(dataSet, "Manufacturers");
                }
                else
                {
                    retval = this.sqLiteDataAdapter1.Fill(dataSet, "Manufacturers");
                }
            }
            catch (System.Data.Common.DbException err)
            {
                ErrorLog.ShowErrors(err);
            }

            return retval;
        }/* End - public int Fill(System.Data.DataSet dataSet) */

        /// <summary>
        /// Get aLL of the objects
        /// </summary>
        /// <returns>A array of manufacturers</returns>
        public CALVENIA.HomeBase.cs.Manufacturer[] GetAll()
        {
            List<CALVENIA.HomeBase.cs.Manufacturer> retval =
                    new List<CALVENIA.HomeBase.cs.Manufacturer>();
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(ConnectionManager.ConnectionString))
                    {
                        cn.Open();
                        using (System.Data.SqlClient.SqlDataReader dr = ManufacturersSql.SelectAll(cn))
                        {
                            while (dr.Read())
                            {
                                CALVENIA.HomeBase.cs.Manufacturer man = new CALVENIA.HomeBase.cs.Manufacturer();

                                // A null column leaves that property at whatever the new
                                // Manufacturer holds.
                                if (dr["ManufacturerId"] != DBNull.Value)
                                {
                                    man.ManufacturerId = Convert.ToInt32(dr["ManufacturerId"]);
                                }
                                if (dr["ManufacturerName"] != DBNull.Value)
                                {
                                    man.ManufacturesName = Convert.ToString(dr["ManufacturerName"]);
                                }
                                retval.Add(man);
                            }
                        }
                    }
                }
                else {
                    using (System.Data.SQLite.SQLiteDataReader dr = 
                        ManufacturersSQLite.SelectAll(ConnectionManager.GetSqLiteConnection()))
                    {
                        while (dr.Read())
                        {
                            // A row that cannot be read is dropped and the loop goes on, so the
                            // array can be shorter than the table. GetString throws on a null
                            // name.
                            try
                            {
                                CALVENIA.HomeBase.cs.Manufacturer man
                                    = new CALVENIA.HomeBase.cs.Manufacturer()
                                    {
                                        ManufacturerId = dr.GetInt32(dr.GetOrdinal("ManufacturerId")),
                                        ManufacturesName = dr.GetString(dr.GetOrdinal("ManufacturerName"))
                                    };
                                retval.Add(man);
                            }
                            catch { }
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException err)
            {
                ErrorLog.ShowErrors(err);
            }
            // After a caught database error, the rows read before the error are still returned; with
            // no rows the array is empty.
            return retval.ToArray();
        }
        #endregion
        #region Update Database
        /// <summary>
        /// Update Database Method.
        /// </summary>
        /// <param name="dataSet">The dataset to use for the update.</param>
        /// <returns>The number of rows updated.</returns>
        public int Update(System.Data.DataSet dataSet)
        {
            int retval = 0;
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    // The adapter leaves an already open connection open, so the finally block
                    // must close it. Because the connection is a field, a second Update entered
                    // while the first holds it open would throw on Open.
                    this.sqlConnection1.Open(); //Manual open for now
                    retval = this.sqlDataAdapter1.Update(dataSet, "Manufacturers");
                }
                else
                {
                    retval = Update(TableAccess.Changes(dataSet, "Manufacturers"));
                }
            }
            catch (System.Data.Common.DbException err)
            {
                ErrorLog.ShowErrors(err);
            }
            finally
            {
                // The null check is needed because sqlConnection1 is never created in embedded
                // mode.
                if (this.sqlConnection1 != null)
                    this.sqlConnection1.Close();
            }
            return retval;
        }/* End - public int Update(System.Data.DataSet dataSet) */

        /// <summary>
        /// Update Database Method.
        /// </summary>
        /// <param name="dataTable">The data table to use for the update.</param>
        /// <returns>The number of rows updated.</returns>
        public int Update(System.Data.DataTable dataTable)
        {
            int retval = 0;
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    // Same as the DataSet overload: the field connection is opened manually and
                    // closed in finally.
                    this.sqlConnection1.Open(); //Manual open for now
                    retval = this.sqlDataAdapter1.Update(dataTable);
                }
                else
                {
                    retval = Update(TableAccess.Changes(dataTable));
                }
            }
            catch (System.Data.Common.DbException err)
            {
                ErrorLog.ShowErrors(err);
            }
            finally
            {
                if (this.sqlConnection1 != null)
                    this.sqlConnection1.Close();
            }
            return retval;
        }/* End - public int Update(System.Data.DataTable dataTable) */

        /// <summary>
        /// Update Database Method.
        /// </summary>
        /// <param name="dataRows">The data rows to import.</param>
        /// <returns>The number of rows updated.</returns>
        public int Update(System.Data.DataRow[] dataRows)
        {
            int retval = 0;
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    // Same as the DataSet overload: the field connection is opened manually and
                    // closed in finally.
                    this.sqlConnection1.Open(); //Manual open for now
                    retval = this.sqlDataAdapter1.Update(dataRows);
                }
                else
                {
                    // The embedded database applies rows one at a time through Add, Delete and
                    // Update instead of the adapter. Each item must be a ManufacturersRow or the
                    // cast throws. An added row gets the new key and is accepted (unless the insert
                    // failed); the other rows are not, so passing them again repeats those writes.
                    // The return value is dataRows.Length, not a count the database reports.
                    foreach (CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject.ManufacturersRow row in dataRows)
                    {
                        switch (row.RowState)
                        {
                            case System.Data.DataRowState.Added:
                                int newManufacturerId = this.Add(row.ManufacturerName);
                                if (newManufacturerId != -1) { row.ManufacturerId = newManufacturerId; row.AcceptChanges(); }
                                break;
                            case System.Data.DataRowState.Deleted:
                                // A Deleted row has no Current version, so the id must be read
                                // from the Original version; reading row.ManufacturerId here would
                                // throw.
                                this.Delete(Convert.ToInt32(row["ManufacturerId", System.Data.DataRowVersion.Original]));
                                break;
                            case System.Data.DataRowState.Modified:
                                this.Update(row.ManufacturerId, row.ManufacturerName);
                                break;
                            default:
                                // Unchanged or Detached rows stop the loop with an exception that
                                // is shown; rows handled before it stay written.
                                throw new System.Data.SQLite.SQLiteException("Invalid row state");
                        }
                    }
                    //
                    // Done!
                    // 
                    retval = dataRows.Length;
                }
            }
            catch (System.Data.Common.DbException err)
            {
                ErrorLog.ShowErrors(err);
            }
            finally
            {
                if (this.sqlConnection1 != null)
                    this.sqlConnection1.Close();
            }
            return retval;
        }/* End - public int Update(System.Data.DataRow[] dataRows) */
        #endregion
    }
}
