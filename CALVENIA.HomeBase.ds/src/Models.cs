/*
 * Reads and writes rows of the Models table through either SQL Server or SQLite, picked by
 * DatabaseSettings.MSSQL. The single-row methods open a new SQL Server connection per call, or use
 * the connection from ConnectionManager.GetSqLiteConnection, and hand the work to ModelsSql or
 * ModelsSQLite. The DataSet-level Fill and Update go through a data adapter. On SQL Server, the
 * adapter runs stored procedures. On SQLite, only selecting goes through the adapter, and changed
 * rows are written one at a time through Add, Update and Delete. Database errors are passed to
 * ErrorLog.ShowErrors and not rethrown, so callers get default values back (-1, 0, null or an
 * empty array).
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Linq;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.cs.DataSets;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// Provides access to the Models entity.
    /// </summary>
    public class Models : System.ComponentModel.Component, IModels
    {
        /// <summary>
        /// The SQL Server objects are created only by InitializeComponent, so they stay null when
        /// the constructor takes the SQLite branch.
        /// </summary>
        private System.Data.SqlClient.SqlDataAdapter sqlDataAdapter1;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
        private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
        private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
        private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
        private System.Data.SqlClient.SqlConnection sqlConnection1;
        private System.ComponentModel.Container components;
        /// <summary>
        /// The SQLite objects are created at field initialisation in both modes, but the
        /// constructor configures them only in SQLite mode.
        /// </summary>
        private SQLiteDataAdapter sqLiteDataAdapter1 = new SQLiteDataAdapter();
        private SQLiteCommand sqLiteSelectCommand1 = new SQLiteCommand();
        private SQLiteCommand sqLiteInsertCommand1 = new SQLiteCommand();
        private SQLiteCommand sqLiteUpdateCommand1 = new SQLiteCommand();
        private SQLiteCommand sqLiteDeleteCommand1 = new SQLiteCommand();
        /// <summary>
        /// Constructor.
        /// </summary>
        public Models()
        {
            // The flag is read once here to decide which adapter gets configured. Fill and the
            // Update overloads read it again on every call, so they depend on it keeping the same
            // value.
            if (DatabaseSettings.MSSQL)
            {
                // Must run before the next two lines, because it creates sqlDataAdapter1 and
                // sqlConnection1.
                this.InitializeComponent();

                // AddWithKey brings primary key information into the filled table, so repeated
                // fills match rows by ModelsId and key clashes raise the ConstraintException that
                // Fill catches.
                this.sqlDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                // Only the connection for the adapter is set here; the single-row methods open
                // their own connections.
                this.sqlConnection1.ConnectionString = ConnectionManager.ConnectionString;
            }
            else
            {
				// sqLiteDataAdapter1
				// 
				this.sqLiteSelectCommand1.CommandText = "SELECT ModelsId, ManufacturerId, ModelsName FROM Models";
				// Only the select command gets command text; the insert, update and delete
				// commands stay empty, which is why SQLite changes go through Update(DataRow[]).
				this.sqLiteSelectCommand1.CommandType = System.Data.CommandType.Text;
				// The SQLite connection is fetched once at construction and kept by the select
				// command for the life of this object.
				this.sqLiteSelectCommand1.Connection = ConnectionManager.GetSqLiteConnection();
				this.sqLiteDataAdapter1.DeleteCommand = this.sqLiteDeleteCommand1;
				this.sqLiteDataAdapter1.InsertCommand = this.sqLiteInsertCommand1;
				this.sqLiteDataAdapter1.SelectCommand = this.sqLiteSelectCommand1;
				// Source table "Table" is mapped to "Models", so Fill writes to the table of that
				// name.
				this.sqLiteDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "Models", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ModelsId", "ModelsId"),
                        new System.Data.Common.DataColumnMapping("ManufacturerId", "ManufacturerId"),
                        new System.Data.Common.DataColumnMapping("ModelsName", "ModelsName")})});
				// The empty update, insert and delete commands are attached so that the adapter is
				// complete, but this class never calls the SQLite adapter's Update.
				this.sqLiteDataAdapter1.UpdateCommand = this.sqLiteUpdateCommand1;
				// The handler marks inserted rows as skipped after an adapter update.
				this.sqLiteDataAdapter1.RowUpdated += new EventHandler<System.Data.Common.RowUpdatedEventArgs>(this.SqLiteDataAdapter1_RowUpdated);
				// This has the same effect as on the SQL Server adapter: key information is added
				// on Fill.
				this.sqLiteDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

			}
		}

        /// <summary>
        /// Setting SkipCurrentRow for inserts makes the adapter skip its remaining work for that
        /// row, including accepting its changes, so an inserted row keeps its Added state.
        /// </summary>
        private void SqLiteDataAdapter1_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e)
        {
            if (e.StatementType == StatementType.Insert) { e.Status = UpdateStatus.SkipCurrentRow; }
        }

        /// <summary>
        /// The instance is added to the container, which lets it be disposed together with the
        /// container's other components.
        /// </summary>
        public Models(System.ComponentModel.IContainer container)
            : this()
        {
            container.Add(this);
        }

        /// <summary>
        /// Only the components container is disposed here; the adapters, commands and connections
        /// are not disposed by this method.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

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
            new System.Data.Common.DataTableMapping("Table", "Models", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("ModelsId", "ModelsId"),
                        new System.Data.Common.DataColumnMapping("ManufacturerId", "ManufacturerId"),
                        new System.Data.Common.DataColumnMapping("ModelsName", "ModelsName")})});
            this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
            this.sqlDataAdapter1.RowUpdated += new System.Data.SqlClient.SqlRowUpdatedEventHandler(this.sqlDataAdapter1_RowUpdated);
            this.sqlDeleteCommand1.CommandText = "[spnet_ModelsDeleteCommand]";
            this.sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlDeleteCommand1.Connection = this.sqlConnection1;
            this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@Original_ModelsId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "ModelsId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ManufacturerId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "ManufacturerId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ModelsName", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "ModelsName", System.Data.DataRowVersion.Original, null)});
            this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = "[spnet_ModelsInsertCommand]";
            this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlInsertCommand1.Connection = this.sqlConnection1;
            this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@ManufacturerId", System.Data.SqlDbType.Int, 4, "ManufacturerId"),
            new System.Data.SqlClient.SqlParameter("@ModelsName", System.Data.SqlDbType.NVarChar, 20, "ModelsName")});
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = "[spnet_ModelsSelectCommand]";
            this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlSelectCommand1.Connection = this.sqlConnection1;
            this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null)});
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = "[spnet_ModelsUpdateCommand]";
            this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlUpdateCommand1.Connection = this.sqlConnection1;
            this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@ManufacturerId", System.Data.SqlDbType.Int, 4, "ManufacturerId"),
            new System.Data.SqlClient.SqlParameter("@ModelsName", System.Data.SqlDbType.NVarChar, 20, "ModelsName"),
            new System.Data.SqlClient.SqlParameter("@Original_ModelsId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "ModelsId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ManufacturerId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "ManufacturerId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ModelsName", System.Data.SqlDbType.NVarChar, 20, System.Data.ParameterDirection.Input, false, 0, 0, "ModelsName", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@ModelsId", System.Data.SqlDbType.Int, 4, "ModelsId")});
        }
		
		/// <summary>
		/// Add a Models entity to the database. This adds a Models to the database.
		/// </summary>
		/// <param name="manufacturerId"><see cref="System.Data.DataColumn"/> Name: ManufacturerId; TypeName: int; Allow Null: False; Primary Key: False; Identity: False; Default: 0; Foreign Key: True;</param>
		/// <param name="modelsName"><see cref="System.Data.DataColumn"/> Name: ModelsName; TypeName: nvarchar(20); Allow Null: True; Primary Key: False; Identity: False; Default: ; Foreign Key: False;</param>
		/// <seealso cref="Update(int, int, string)"/>
		/// <seealso cref="Delete(int)"/>
		/// <seealso cref="Find(int)"/>
		public int Add(int manufacturerId, string modelsName)
        {
            // The value stays -1 when the insert raises a database error.
            int BackValue = -1;
            // Only DbException is caught, so other exceptions thrown inside reach the caller.
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    // Each call gets its own connection, which the using block closes and disposes
                    // when the insert finishes.
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();
                        // A null transaction is passed, so the insert runs outside any caller
                        // transaction.
                        BackValue = ModelsSql.Insert(manufacturerId, modelsName, connection, null);
                    }
                }
                else
                {
                    // The SQLite path uses the connection returned by ConnectionManager and does
                    // not dispose it here.
                    BackValue = ModelsSQLite.Insert(manufacturerId, modelsName, ConnectionManager.GetSqLiteConnection(), null);
                    
                }
            }
            catch (System.Data.Common.DbException eSql)
            {
                // After logging, execution falls through to the return with the value still -1.
                ErrorLog.ShowErrors(eSql);
            }

            return (BackValue);
        }
		
		/// <summary>
		/// Add a Models entity to the database. This adds a Models to the database.
		/// </summary>
		/// <seealso cref="Update(CALVENIA.HomeBase.cs.Model)"/>
		/// <seealso cref="Delete(int)"/>
		/// <seealso cref="Find(int)"/>
		public int Add(CALVENIA.HomeBase.cs.Model model)
        {
            // Rejects a null model before any database access.
            if (null == model) throw new ArgumentNullException("model");
            // The result overwrites model.ModelsId even on failure, so a failed insert leaves the
            // model with ModelsId -1.
            model.ModelsId = Add(model.ManufacturerId, model.ModelsName);
            return model.ModelsId;
        }
		
		/// <summary>
		/// Updates a Models entity on the database.
		/// </summary>
		/// <param name="modelsId">Column Name: ModelsId; TypeName: int; Allow Null: False; Primary Key: True; Identity: True; Default: ; Foreign Key: False;</param>
		/// <param name="manufacturerId"><see cref="System.Data.DataColumn"/> Name: ManufacturerId; TypeName: int; Allow Null: False; Primary Key: False; Identity: False; Default: 0; Foreign Key: True;</param>
		/// <param name="modelsName"><see cref="System.Data.DataColumn"/> Name: ModelsName; TypeName: nvarchar(20); Allow Null: True; Primary Key: False; Identity: False; Default: ; Foreign Key: False;</param>
		/// <seealso cref="Add(int, string)"/>
		/// <seealso cref="Delete(int)"/>
		/// <seealso cref="Find(int)"/>
		public void Update(int modelsId, int manufacturerId, string modelsName)
        {
            // Errors are logged and swallowed, and the method returns nothing, so a caller cannot
            // tell whether the update took place.
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();
                        ModelsSql.Update(modelsId, manufacturerId, modelsName, connection, null);
                    }
                }
                else
                {
                    ModelsSQLite.Update(modelsId, manufacturerId, modelsName, ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException eSql)
            {
                ErrorLog.ShowErrors(eSql);
            }
        }
		
		/// <summary>
		/// This is the SQL Server counterpart of SqLiteDataAdapter1_RowUpdated: after the insert
		/// stored procedure runs, the inserted row is left in Added state instead of being
		/// accepted.
		/// </summary>
		private void sqlDataAdapter1_RowUpdated(object sender, System.Data.SqlClient.SqlRowUpdatedEventArgs e)
        {
            if (e.StatementType == System.Data.StatementType.Insert) { e.Status = System.Data.UpdateStatus.SkipCurrentRow; }
        }
		
		/// <summary>
		/// Updates a Models entity on the database.
		/// </summary>
		/// <seealso cref="Add(CALVENIA.HomeBase.cs.Model)"/>
		/// <seealso cref="Delete(int)"/>
		/// <seealso cref="Find(int)"/>
		public void Update(CALVENIA.HomeBase.cs.Model model)
        {
            // Rejects a null model; otherwise the model's three values are passed to the
            // single-row Update.
            if (null == model) throw new ArgumentNullException("model");
            Update(model.ModelsId, model.ManufacturerId, model.ModelsName);
        }
        
		
		/// <summary>
		/// Finds a Models entity on the database.
		/// </summary>
		/// <param name="modelsId">Column Name: ModelsId; TypeName: int; Allow Null: False; Primary Key: True; Identity: True; Default: ; Foreign Key: False;</param>
		/// <returns>Returns the <see cref="CALVENIA.HomeBase.cs.Model"/> entity.</returns>
		/// <seealso cref="Delete(int)"/>
		/// <seealso cref="Add(int, string)"/>
		/// <seealso cref="Update(int, int, string)"/>
		public CALVENIA.HomeBase.cs.Model Find(int modelsId)
        {
            // Stays null when no row matches or when a database error is caught.
            CALVENIA.HomeBase.cs.Model backValue = null;
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();
                        using (SqlDataReader dr = ModelsSql.Select(modelsId, connection, null))
                        {
                            // A Model is created only when the reader has rows, so a missing id
                            // returns null and not an empty Model.
                            if (dr.HasRows)
                            {
                                backValue = new CALVENIA.HomeBase.cs.Model();
                                // All returned rows are copied into the same object, so the last
                                // row's values win. A DBNull column keeps whatever the earlier row
                                // set, or the Model's default.
                                while (dr.Read())
                                {
                                    // A NULL column is skipped and not converted, because Convert
                                    // on DBNull.Value would throw.
                                    if (dr["ModelsId"] != DBNull.Value) { backValue.ModelsId = Convert.ToInt32(dr["ModelsId"]); }
                                    if (dr["ManufacturerId"] != DBNull.Value) { backValue.ManufacturerId = Convert.ToInt32(dr["ManufacturerId"]); }
                                    if (dr["ModelsName"] != DBNull.Value) { backValue.ModelsName = Convert.ToString(dr["ModelsName"]); }
                                }
                                dr.Close();
                            }
                        }
                    }
                }
                else
                {
                    // The SQLite branch matches the SQL Server one but uses the ConnectionManager
                    // connection and no connection-level using block.
                    using (SQLiteDataReader dr = ModelsSQLite.Select(modelsId, ConnectionManager.GetSqLiteConnection(), null))
                    {
                        // The same rule as the SQL Server branch applies: with no rows, null is
                        // returned.
                        if (dr.HasRows)
                        {
                            backValue = new CALVENIA.HomeBase.cs.Model();
                            while (dr.Read())
                            {
                                if (dr["ModelsId"] != DBNull.Value) { backValue.ModelsId = Convert.ToInt32(dr["ModelsId"]); }
                                if (dr["ManufacturerId"] != DBNull.Value) { backValue.ManufacturerId = Convert.ToInt32(dr["ManufacturerId"]); }
                                if (dr["ModelsName"] != DBNull.Value) { backValue.ModelsName = Convert.ToString(dr["ModelsName"]); }
                            }
                            dr.Close();
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException eSql)
            {
                ErrorLog.ShowErrors(eSql);
            }
            // Returns null, or a Model filled from the matching row.
            return (backValue);
        }
		
		/// <summary>
		/// Finds a Models entity on the database.
		/// </summary>
		/// <param name="ManufacturerId">Column Name: ManufacturerId; TypeName: int; Allow Null: False; Primary Key: False; Identity: False; Default: 0; Foreign Key: True;</param>
		/// <returns>Returns the <see cref="CALVENIA.HomeBase.cs.Model"/> entities.</returns>
		/// <seealso cref="Delete(int)"/>
		public CALVENIA.HomeBase.cs.Model[] FindByManufacturer(int ManufacturerId)
        {
            // An ArrayList is filled and then converted, so an empty result gives an empty array,
            // never null. The same holds after a caught database error.
            ArrayList backValue = new ArrayList();
            // This is the same dispatch as Find, but each row becomes its own Model instead of
            // overwriting a single object.
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();
                        // Rows are read in the order the select by manufacturer returns them, and
                        // that order is kept in the result array.
                        using (SqlDataReader dr = ModelsSql.SelectByManufacturerId(ManufacturerId, connection, null))
                        {
                            while (dr.Read())
                            {
                                // A new Model is created per row, so rows do not share state; NULL
                                // columns keep the Model's default values.
                                CALVENIA.HomeBase.cs.Model model = new CALVENIA.HomeBase.cs.Model();
                                if (dr["ModelsId"] != DBNull.Value) { model.ModelsId = Convert.ToInt32(dr["ModelsId"]); }
                                if (dr["ManufacturerId"] != DBNull.Value) { model.ManufacturerId = Convert.ToInt32(dr["ManufacturerId"]); }
                                if (dr["ModelsName"] != DBNull.Value) { model.ModelsName = Convert.ToString(dr["ModelsName"]); }
                                backValue.Add(model);
                            }
                        }
                    }
                }
                else
                {
                    // The SQLite reader is built the same way as the SQL Server one and copied
                    // field by field.
                    using (SQLiteDataReader dr = ModelsSQLite.SelectByManufacturerId(ManufacturerId, ConnectionManager.GetSqLiteConnection(), null))
                    {
                        while (dr.Read())
                        {
                            CALVENIA.HomeBase.cs.Model model = new CALVENIA.HomeBase.cs.Model();
                            if (dr["ModelsId"] != DBNull.Value) { model.ModelsId = Convert.ToInt32(dr["ModelsId"]); }
                            if (dr["ManufacturerId"] != DBNull.Value) { model.ManufacturerId = Convert.ToInt32(dr["ManufacturerId"]); }
                            if (dr["ModelsName"] != DBNull.Value) { model.ModelsName = Convert.ToString(dr["ModelsName"]); }
                            backValue.Add(model);
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException eSql)
            {
                ErrorLog.ShowErrors(eSql);
            }
            // ToArray with the element type produces a typed Model array, so the cast succeeds.
            // With no rows it returns an array of length zero.
            return ((CALVENIA.HomeBase.cs.Model[])backValue.ToArray(typeof(CALVENIA.HomeBase.cs.Model)));
        }
		
		/// <summary>
		/// Deletes a Models entity on the database.
		/// </summary>
		/// <param name="modelsId">Column Name: ModelsId; TypeName: int; Allow Null: False; Primary Key: True; Identity: True; Default: ; Foreign Key: False;</param>
		/// <seealso cref="Add(int, string)"/>
		/// <seealso cref="Find(int)"/>
		/// <seealso cref="Update(int, int, string)"/>
		public void Delete(int modelsId)
        {
            // Nothing is returned and errors are only logged, so a caller cannot tell whether a
            // row was deleted or whether modelsId matched anything.
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();
                        ModelsSql.Delete(modelsId, connection, null);
                    }
                }
                else
                {
                    ModelsSQLite.Delete(modelsId, ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException eSql)
            {
                ErrorLog.ShowErrors(eSql);
            }
        }
		
		/// <summary>
		/// Deletes all Models entities on the database related to the Manufacturer.
		/// </summary>
		/// <param name="ManufacturerId">Column Name: ManufacturerId; TypeName: int; Allow Null: False; Primary Key: False; Identity: False; Default: 0; Foreign Key: True;</param>
		/// <seealso cref="Add(int, string)"/>
		/// <seealso cref="Find(int)"/>
		/// <seealso cref="Update(int, int, string)"/>
		public void DeleteAllByManufacturer(int ManufacturerId)
        {
            // Removes every Models row with this ManufacturerId in one call; errors are logged and
            // not reported back.
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();
                        ModelsSql.DeleteAllByManufacturerId(ManufacturerId, connection, null);
                    }
                }
                else
                {
                    ModelsSQLite.DeleteAllByManufacturerId(ManufacturerId, ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException eSql)
            {
                ErrorLog.ShowErrors(eSql);
            }
        }

        #region IModels Members

        /// <summary>
        /// Fills a <see cref="System.Data.DataSet"/>.
        /// </summary>
        public int Fill(DataSet dataSet)
        {
            // Returns the adapter's row count, meaning rows added or refreshed, or 0 after a
            // caught error.
            int BackValue = 0;
            try
            {
                // Both adapters map their source table to "Models", so the same table name is
                // passed to either one.
                BackValue = (DatabaseSettings.MSSQL) ? 
                    this.sqlDataAdapter1.Fill(dataSet, "Models") :
                    this.sqLiteDataAdapter1.Fill(dataSet, "Models");
            }
            catch (System.Data.Common.DbException eSql)
            {
                // These are database errors, such as a failed connection or query.
                ErrorLog.ShowErrors(eSql);
            }
            catch (ConstraintException eCon)
            {
                // A ConstraintException can come from the key added by AddWithKey, or from
                // constraints already in the DataSet. The DataSet is passed along with the
                // exception when it is logged.
                ErrorLog.ShowErrors(eCon, dataSet);
            }

            return BackValue;
        }
        /// <summary>
        /// Updates a <see cref="System.Data.DataSet"/>.
        /// </summary>
        public int Update(DataSet dataSet)
        {
            // Stays 0 when an error is caught.
            int BackValue = 0;
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    // The connection is opened explicitly, so the adapter leaves it open; the
                    // finally block closes it.
                    this.sqlConnection1.Open();
                    BackValue = this.sqlDataAdapter1.Update(dataSet, "Models");
                }
                else
                {
                    // The SQLite adapter has no command text for insert, update or delete, so the
                    // changed rows go through the row overload below.
                    BackValue = Update(TableAccess.Changes(dataSet, "Models"));
                }
            }
            catch (System.Data.Common.DbException eSql)
            {
                // Rows handled before the failing one stay written; BackValue remains 0.
                ErrorLog.ShowErrors(eSql);
            }
            finally
            {
                // In SQLite mode sqlConnection1 was never created, so the null check keeps the
                // finally block from throwing.
                if (this.sqlConnection1 != null) { this.sqlConnection1.Close(); }
            }
            return BackValue;
        }
        /// <summary>
        /// Updates a <see cref="System.Data.DataTable"/>.
        /// </summary>
        public int Update(DataTable dataTable)
        {
            // Works like Update(DataSet) but takes the table directly, with no table name.
            int BackValue = 0;
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    // The same open-then-close pattern as Update(DataSet), with the close done in
                    // finally.
                    this.sqlConnection1.Open();
                    BackValue = this.sqlDataAdapter1.Update(dataTable);
                }
                else
                {
                    // Only the changed rows of this table go to the row-by-row path.
                    BackValue = Update(TableAccess.Changes(dataTable));
                }
            }
            catch (System.Data.Common.DbException eSql)
            {
                ErrorLog.ShowErrors(eSql);
            }
            finally
            {
                if (this.sqlConnection1 != null) { this.sqlConnection1.Close(); }
            }
            return BackValue;
        }
        /// <summary>
        /// Updates a <see cref="System.Data.DataRow"/> that is not linked to a <see cref="System.Data.DataTable"/>.
        /// </summary>
        public int Update(DataRow[] dataRows)
        {
            // Serves both the adapter path and the row-by-row SQLite path used by the other two
            // Update overloads.
            int BackValue = 0;
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    // Inserted rows are skipped by sqlDataAdapter1_RowUpdated, so they stay in
                    // Added state.
                    this.sqlConnection1.Open();
                    BackValue = this.sqlDataAdapter1.Update(dataRows);
                }
                else
                {
                    // This check runs only in SQLite mode. The exception is not a DbException, so
                    // it passes the catch below and reaches the caller.
                    if (null == dataRows) { throw new ArgumentNullException("frame"); }

                    // Every element is cast to ModelsRow, so a row from any other table type
                    // raises InvalidCastException, which the catch does not handle.
                    foreach (DatasetOrderSubject.ModelsRow row in dataRows)
                    {
                        switch (row.RowState)
                        {
                            case System.Data.DataRowState.Added:
                                // Add is called without the row's own key, so the database assigns
                                // ModelsId for a new row; it is written back and the row accepted,
                                // unless the insert failed (-1).
                                int newModelsId = this.Add(row.ManufacturerId, row.ModelsName);
                                // Add returns -1 after a database error that it has already
                                // logged, so a failed insert leaves the row in Added state.
                                if (newModelsId != -1)
                                {
                                    row.ModelsId = newModelsId;
                                    row.AcceptChanges();
                                }
                                break;
                            // The row is not accepted afterwards, so it stays Modified, and errors
                            // inside Update are logged without stopping the loop.
                            case System.Data.DataRowState.Modified:
                                this.Update(row.ModelsId, row.ManufacturerId, row.ModelsName);
                                break;
                            // A deleted row's current values cannot be read, so ModelsId is taken
                            // from the Original version.
                            case System.Data.DataRowState.Deleted:
                                this.Delete(Convert.ToInt32(row["ModelsId", System.Data.DataRowVersion.Original]));
                                break;
                            // Unchanged or Detached rows reach this case. SQLiteException is a
                            // DbException, so the catch below logs it; earlier rows are already
                            // written, later rows are skipped, and BackValue stays 0.
                            default:
                                throw new SQLiteException("Invalid row state");
                        }
                    }
                    // The count is the number of rows passed in, not the number written; for
                    // example, 3 rows with one failed insert still returns 3.
                    BackValue = dataRows.Length;
                }
            }
            catch (System.Data.Common.DbException eSql)
            {
                ErrorLog.ShowErrors(eSql);
            }
            finally
            {
                // As in the other overloads, this close affects only the SQL Server connection and
                // is skipped when it was never created.
                if (this.sqlConnection1 != null) { this.sqlConnection1.Close(); }
            }
            return BackValue;
        }
        #endregion
    }
}
