/*
 * Reads and writes the WorkTypes table on either SQL Server or SQLite, picking the backend from
 * DatabaseSettings.MSSQL. Whole-table work goes through data adapters: Fill loads a DataSet, and
 * the Update overloads that take a DataSet or DataTable push its pending changes back. Single-row
 * work (find, add, update, delete, list by system type) goes through the WorkTypesSql or
 * WorkTypesSQLite helpers; on SQL Server each call uses a fresh connection and no transaction. On
 * SQL Server, database errors are shown through ErrorLog.ShowErrors and swallowed, and the method
 * returns a default value instead.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using CALVENIA.HomeBase.cs;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{
	public class WorkTypes : System.ComponentModel.Component, IWorkTypes
	{
		/// <summary>
		/// The SQL Server adapter and its commands are built by InitializeComponent only in SQL
		/// Server mode and stay null otherwise.
		/// </summary>
		private SqlDataAdapter sqlDataAdapter1;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		private System.Data.SqlClient.SqlConnection sqlConnection1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The SQLite adapter and commands are always created, but the constructor gives only the
		/// select command any text and a connection. The SQLite Update overloads write through
		/// TableAccess rather than through this adapter.
		/// </summary>
		private SQLiteDataAdapter sqLiteDataAdapter1 = new SQLiteDataAdapter();
		private SQLiteCommand sqLiteSelectCommand1 = new SQLiteCommand();
		private SQLiteCommand sqLiteInsertCommand1 = new SQLiteCommand();
		private SQLiteCommand sqLiteUpdateCommand1 = new SQLiteCommand();
		private SQLiteCommand sqLiteDeleteCommand1 = new SQLiteCommand();

		/// <summary>
		/// Runs the parameterless constructor first, then registers with the container, so
		/// disposing the container also disposes this component.
		/// </summary>
		public WorkTypes(System.ComponentModel.IContainer container) : this()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
		}


        public WorkTypes()
        {
            // The backend is chosen once here and only that adapter is wired, so
            // DatabaseSettings.MSSQL must not change during this instance's life. Fill and Update
            // check the flag again on each call.
            if (DatabaseSettings.MSSQL)
            {
                //This call is required by the Windows.Forms Designer.
                InitializeComponent();
                // AddWithKey makes Fill copy the primary key into the DataTable, so a repeated
                // Fill refreshes rows with matching keys instead of appending duplicates.
                this.sqlDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
                // Replaces the connection string set in InitializeComponent with the one
                // ConnectionManager supplies at run time.
                this.sqlConnection1.ConnectionString = ConnectionManager.ConnectionString;
            }
            else
            {
                this.sqLiteSelectCommand1.CommandText = "SELECT WorkTypeId, SystemTypeId, Name, Description FROM WorkTypes";
                this.sqLiteSelectCommand1.CommandType = System.Data.CommandType.Text;
                // One SQLite connection is fetched here and reused by every Fill on this instance.
                this.sqLiteSelectCommand1.Connection = ConnectionManager.GetSqLiteConnection();

                this.sqLiteDataAdapter1.DeleteCommand = this.sqLiteDeleteCommand1;
                this.sqLiteDataAdapter1.InsertCommand = this.sqLiteInsertCommand1;
                this.sqLiteDataAdapter1.SelectCommand = this.sqLiteSelectCommand1;
                // Maps the adapter's default source table to WorkTypes, with each column mapped to
                // the same name, so Fill lands in the DataSet's WorkTypes table.
                this.sqLiteDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "WorkTypes", new System.Data.Common.DataColumnMapping[] {
                                                                                                                            new System.Data.Common.DataColumnMapping("WorkTypeId", "WorkTypeId"),
                                                                                                                            new System.Data.Common.DataColumnMapping("SystemTypeId", "SystemTypeId"),
                                                                                                                            new System.Data.Common.DataColumnMapping("Name", "Name"),
                                                                                                                            new System.Data.Common.DataColumnMapping("Description", "Description")})});
                this.sqLiteDataAdapter1.UpdateCommand = this.sqLiteUpdateCommand1;
                this.sqLiteDataAdapter1.RowUpdated += new EventHandler<System.Data.Common.RowUpdatedEventArgs>(SqLiteDataAdapter1_RowUpdated);
                this.sqLiteDataAdapter1.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            }
			
		}

        /// <summary>
        /// Marks each inserted row SkipCurrentRow, so the adapter does not accept its changes and
        /// the row stays in the Added state after the update. Other statement types pass through
        /// unchanged.
        /// </summary>
        private void SqLiteDataAdapter1_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e)
        {
            if (e.StatementType == System.Data.StatementType.Insert)
                e.Status = System.Data.UpdateStatus.SkipCurrentRow;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Child components are released only on explicit disposal, not when this is called
			// from a finalizer.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );			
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
																									   new System.Data.Common.DataTableMapping("Table", "WorkTypes", new System.Data.Common.DataColumnMapping[] {
																																																	new System.Data.Common.DataColumnMapping("WorkTypeId", "WorkTypeId"),
																																																	new System.Data.Common.DataColumnMapping("SystemTypeId", "SystemTypeId"),
																																																	new System.Data.Common.DataColumnMapping("Name", "Name"),
																																																	new System.Data.Common.DataColumnMapping("Description", "Description")})});
			this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
			this.sqlDataAdapter1.RowUpdated += new System.Data.SqlClient.SqlRowUpdatedEventHandler(this.sqlDataAdapter1_RowUpdated);
            // 
            // sqlDeleteCommand1
            // 
            this.sqlDeleteCommand1.CommandText = "[spnet_WorkTypesDeleteCommand]";
			this.sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlDeleteCommand1.Connection = this.sqlConnection1;
			this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									 new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_WorkTypeId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "WorkTypeId", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Description", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Description", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Name", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Name", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_SystemTypeId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "SystemTypeId", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.ConnectionString = "workstation id=WORKSTATION_1;packet size=4096;user id=sa;data source=\"dbserver.example\\sqlinstance\";pe" +
				"rsist security info=False;initial catalog=homebase";
			this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = "[spnet_WorkTypesInsertCommand]";
			this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlInsertCommand1.Connection = this.sqlConnection1;
			this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									 new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
																									 new System.Data.SqlClient.SqlParameter("@SystemTypeId", System.Data.SqlDbType.Int, 4, "SystemTypeId"),
																									 new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"),
																									 new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 50, "Description")});
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = "[spnet_WorkTypesSelectCommand]";
			this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand1.Connection = this.sqlConnection1;
			this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									 new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null)});
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = "[spnet_WorkTypesUpdateCommand]";
			this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlUpdateCommand1.Connection = this.sqlConnection1;
			this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									 new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
																									 new System.Data.SqlClient.SqlParameter("@SystemTypeId", System.Data.SqlDbType.Int, 4, "SystemTypeId"),
																									 new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"),
																									 new System.Data.SqlClient.SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 50, "Description"),
																									 new System.Data.SqlClient.SqlParameter("@Original_WorkTypeId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "WorkTypeId", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Description", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Description", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Name", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Name", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_SystemTypeId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "SystemTypeId", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@WorkTypeId", System.Data.SqlDbType.Int, 4, "WorkTypeId")});
        }
		#endregion

		/// <summary>
		/// Fills a dataset with all the WorkTypes
		/// </summary>
		/// <param name="dataset">The dataset</param>
		public int Fill(DataSet dataset)
		{
			// This stays 0 when a database error is caught, so a failed fill looks the same as an
			// empty table. Only database errors are caught here; other errors reach the caller.
			int recsEffected = 0;
			try
			{
				// The adapter opens a closed connection and closes it afterwards, but leaves an
				// already open one open. The result counts rows added to or refreshed in
				// WorkTypes; for example, a table of 12 rows gives 12 on a first fill.
				if (DatabaseSettings.MSSQL)
					recsEffected = this.sqlDataAdapter1.Fill(dataset, "WorkTypes");
				else
					recsEffected = this.sqLiteDataAdapter1.Fill (dataset, "WorkTypes");
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}			
			return recsEffected;
		}


		/// <summary>
		/// Builds a WorkType from a column-name lookup, so the same mapping serves
		/// TableAccess.ReadOne in Find and TableAccess.ReadAll in FindBySystemType.
		/// </summary>
		private static WorkType Read(Func<string, object> f)
		{
			return new WorkType { WorkTypeId = TableAccess.Get<int>(f("WorkTypeId")), SystemTypeId = TableAccess.Get<int>(f("SystemTypeId")), Name = TableAccess.Get<string>(f("Name")), Description = TableAccess.Get<string>(f("Description")) };
		}

		public WorkType Find(int workTypeId)
		{
		    // The SQLite path hands TableAccess.Lite null as its second argument, the same value
		    // the SQL Server path yields when no row is found.
		    if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => TableAccess.ReadOne(WorkTypesSQLite.Select(workTypeId, c, null), Read), null);
			// Returns null when no row matches or when a database error is reported.
			WorkType workType = null;
			try
			{
				using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
				{
					connection.Open();
					SqlDataReader reader = WorkTypesSql.Select(
						workTypeId, connection, null);
					// workType is created only when the reader has rows, so an unknown id returns
					// null rather than an empty object.
					if (reader.HasRows)
					{
						workType = new WorkType();
						// Every matching row is read into the same object. If two rows came back,
						// the second row's non-null columns would overwrite the first's, and a
						// null column would leave the earlier value, or the WorkType default, in
						// place.
						while (reader.Read())
						{
							if (reader["WorkTypeId"] != DBNull.Value)
								workType.WorkTypeId = Convert.ToInt32(reader["WorkTypeId"]);

							if (reader["SystemTypeId"] != DBNull.Value)
								workType.SystemTypeId = Convert.ToInt32(reader["SystemTypeId"]);

							if (reader["Name"] != DBNull.Value)
								workType.Name = Convert.ToString(reader["Name"]);

							if (reader["Description"] != DBNull.Value)
								workType.Description = Convert.ToString(reader["Description"]);
						}
					}
				}
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}
			return workType;
		}

		/// <summary>
		/// Any database error is reported and swallowed, so the caller gets no failure signal.
		/// </summary>
		public void DeleteAllBySystemTypeId(int systemTypeId)
		{
		    if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => WorkTypesSQLite.DeleteAllBySystemTypeId(systemTypeId, c, null)); return; }
			try
			{
				using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
				{
					connection.Open();
					// No transaction is passed, so the delete commits as soon as the statement
					// finishes.
					WorkTypesSql.DeleteAllBySystemTypeId(systemTypeId, connection, null);
				}
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}
		}		

		public void Delete(int workTypeId)
		{
		    if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => WorkTypesSQLite.Delete(workTypeId, c, null)); return; }
			try
			{
				using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
				{
					connection.Open();
					// The outcome is not returned, so callers cannot tell whether a row was
					// removed.
					WorkTypesSql.Delete(
						workTypeId, connection, null);
				}
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}
		}		
		public int Update(DataSet dataset)
		{
		    // The SQLite path returns before the null check, so a null dataset goes on to
		    // TableAccess.Changes instead of raising ArgumentNullException here.
		    if (!DatabaseSettings.MSSQL) return TableAccess.Write(TableAccess.Changes(dataset, "WorkTypes"), "WorkTypes");
			if (dataset == null)
				throw new ArgumentNullException ("dataset");

			int recsEffected = 0;
			try
			{
				// The connection is opened once so that all three adapter calls share it; an
				// adapter leaves an already open connection open. The finally block closes it even
				// when a call fails.
				this.sqlConnection1.Open();
				// The dataset must hold a WorkTypes table; otherwise dataTable is null and Select
				// throws NullReferenceException, which this catch does not handle.
				DataTable dataTable = dataset.Tables["WorkTypes"];
				// Deleted rows are sent first, then modified ones, then added ones, and
				// recsEffected sums the three counts. With no transaction, if the modified batch
				// fails, the deletes already sent stay committed and the added rows are never
				// sent.
				recsEffected = this.sqlDataAdapter1.Update (dataTable.Select (null, null, DataViewRowState.Deleted));
				recsEffected += this.sqlDataAdapter1.Update (dataTable.Select(null, null, DataViewRowState.ModifiedCurrent));
				recsEffected += this.sqlDataAdapter1.Update (dataTable.Select (null, null, DataViewRowState.Added));
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}
			finally
			{
				this.sqlConnection1.Close();
			}			
			return recsEffected;
		}

		public int Update (DataTable dataTable)
		{
		    if (!DatabaseSettings.MSSQL) return TableAccess.Write(TableAccess.Changes(dataTable), "WorkTypes");
			int recsEffected = 0;
			try
			{
				this.sqlConnection1.Open();
				// A single adapter call sends every changed row in table order, unlike the three
				// ordered batches of the DataSet overload.
				recsEffected = this.sqlDataAdapter1.Update (dataTable);
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}
			finally
			{
				this.sqlConnection1.Close();
			}
			return recsEffected;
		}
		
		/// <summary>
		/// Any database error is reported and swallowed, so the caller cannot tell whether the row
		/// was written.
		/// </summary>
		private void Update(
			int workTypeId,
			int systemTypeId,
			string name,
			string description)
		{
		    // Dispatch to SQLite happens here, so the public Update(WorkType) reaches the right
		    // backend without a check of its own.
		    if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => WorkTypesSQLite.Update(workTypeId, systemTypeId, name, description, c, null)); return; }
			try
			{
				using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
				{
					connection.Open();
					WorkTypesSql.Update(
						workTypeId,
						systemTypeId,
						name,
						description,
						connection,
						null);
				}
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}
		}

		public void Update(WorkType workType)
		{
			// The null check runs before the backend is chosen, so both backends throw for a null
			// workType.
			if (workType == null)
				throw new ArgumentNullException("workType");

			this.Update(
				workType.WorkTypeId,
				workType.SystemTypeId,
				workType.Name,
				workType.Description);
		}
		
		private int Add(
			int systemTypeId,
			string name,
			string description)
		{
		    // The SQLite path passes -1 to TableAccess.Lite, matching the value the SQL Server
		    // path returns after an error.
		    if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => WorkTypesSQLite.Insert(systemTypeId, name, description, c, null), -1);
			// -1 is returned when the insert raised a database error.
			int identity = - 1;
			try
			{
				using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
				{
					connection.Open();
					// identity takes the id that WorkTypesSql.Insert returns; it stays -1 if Open
					// or Insert throws a DbException.
					identity = WorkTypesSql.Insert(
						systemTypeId,
						name,
						description,
						connection,
						null);
				}
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}
			return identity;
		}

		/// <summary>
		/// Returns the new id, or -1 after a SQL Server database error.
		/// </summary>
		public int Add(WorkType workType)
		{
			if (workType == null)
				throw new ArgumentNullException("workType");

			return this.Add(
				workType.SystemTypeId,
				workType.Name,
				workType.Description);
		}
		/// <summary>
		/// Always returns an array, which is empty when nothing matches or a database error is
		/// reported.
		/// </summary>
		public WorkType[] FindBySystemType(int systemTypeId)
		{
		    // The SQLite path supplies an empty array, matching the SQL Server result when nothing
		    // matches.
		    if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => TableAccess.ReadAll(WorkTypesSQLite.SelectBySystemTypeId(systemTypeId, c, null), Read), new WorkType[0]);

			ArrayList workTypes = new ArrayList();
			try
			{
				using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
				{
					connection.Open();
					using (SqlDataReader reader = WorkTypesSql.SelectBySystemTypeId(
						systemTypeId, connection, null))
					{
						while (reader.Read())
						{
							// Each row becomes a new WorkType, and a null column leaves that
							// property at its default.
							WorkType workType = new WorkType();
							if (reader["WorkTypeId"] != DBNull.Value)
								workType.WorkTypeId = Convert.ToInt32(reader["WorkTypeId"]);

							if (reader["SystemTypeId"] != DBNull.Value)
								workType.SystemTypeId = Convert.ToInt32(reader["SystemTypeId"]);

							if (reader["Name"] != DBNull.Value)
								workType.Name = Convert.ToString(reader["Name"]);

							if (reader["Description"] != DBNull.Value)
								workType.Description = Convert.ToString(reader["Description"]);

							workTypes.Add(workType);
						}
					}
				}
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}
			// Rows read before an error are kept: if reading the third row fails, the first two
			// are still returned. ToArray with typeof(WorkType) turns the ArrayList into a typed
			// array.
			return (WorkType[])workTypes.ToArray(typeof(WorkType));
		}

		/// <summary>
		/// Applies the same insert handling as the SQLite handler, here for the SQL Server adapter
		/// used by both adapter Update overloads.
		/// </summary>
		private void sqlDataAdapter1_RowUpdated(object sender, System.Data.SqlClient.SqlRowUpdatedEventArgs e)
		{
			if (e.StatementType == System.Data.StatementType.Insert)
				e.Status = System.Data.UpdateStatus.SkipCurrentRow;
		}
	}
}
