using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.ComponentModel;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// Synchronizations data access object.
	/// </summary>
	public class Synchronizations : System.ComponentModel.Component, CALVENIA.HomeBase.cs.ISynchronizations
	{
	#region Fields
		private System.Data.SqlClient.SqlDataAdapter sqlDataAdapter1;
		private System.Data.SqlClient.SqlConnection sqlConnection1;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		private System.ComponentModel.Container components;
	#endregion Fields

        #region Constructors


        /// <summary>
        /// Constructor allows the caller to provide the container.
        /// </summary>
        /// <param name="container"></param>
        public Synchronizations(System.ComponentModel.IContainer container):this()
        {
            ///
            /// Required for Windows.Forms Component Designer support
            ///
            container.Add(this);
        }

        private System.Data.SQLite.SQLiteDataAdapter sqLiteDataAdapter1 = new System.Data.SQLite.SQLiteDataAdapter();
        private System.Data.SQLite.SQLiteCommand sqLiteSelectCommand1 = new System.Data.SQLite.SQLiteCommand();
        private System.Data.SQLite.SQLiteCommand sqLiteInsertCommand1 = new System.Data.SQLite.SQLiteCommand();
        private System.Data.SQLite.SQLiteCommand sqLiteUpdateCommand1 = new System.Data.SQLite.SQLiteCommand();
        private System.Data.SQLite.SQLiteCommand sqLiteDeleteCommand1 = new System.Data.SQLite.SQLiteCommand();
        /// <summary>
        /// Default Constructor
        /// </summary>
        public Synchronizations()
        {
            if (DatabaseSettings.MSSQL)
            {
                ///
                /// Required for Windows.Forms Component Designer support
                ///
                InitializeComponent();

                ///
                /// Don't add any adjustments in this method that will survive
                /// the use of the Visual Studio components designer.
                ///
                this.sqlDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
                this.sqlConnection1.ConnectionString = ConnectionManager.ConnectionString;
            }
            else
            {
                sqLiteSelectCommand1.CommandText = "SELECT SynchronizationId, OrderId, OrderDetailId, Cockie, Status, Action, Created, Updated, PCName, DeviceName, Result, SessionId FROM Synchronizations";
                sqLiteSelectCommand1.CommandType = System.Data.CommandType.Text;
                sqLiteSelectCommand1.Connection = ConnectionManager.GetSqLiteConnection();

                sqLiteDataAdapter1.DeleteCommand = this.sqLiteDeleteCommand1;
                sqLiteDataAdapter1.InsertCommand = this.sqLiteInsertCommand1;
                sqLiteDataAdapter1.SelectCommand = this.sqLiteSelectCommand1;
                sqLiteDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "Synchronizations", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("SynchronizationId", "SynchronizationId"),
                        new System.Data.Common.DataColumnMapping("OrderId", "OrderId"),
                        new System.Data.Common.DataColumnMapping("OrderDetailId", "OrderDetailId"),
                        new System.Data.Common.DataColumnMapping("Cockie", "Cockie"),
                        new System.Data.Common.DataColumnMapping("Status", "Status"),
                        new System.Data.Common.DataColumnMapping("Action", "Action"),
                        new System.Data.Common.DataColumnMapping("Created", "Created"),
                        new System.Data.Common.DataColumnMapping("Updated", "Updated"),
                        new System.Data.Common.DataColumnMapping("PCName", "PCName"),
                        new System.Data.Common.DataColumnMapping("DeviceName", "DeviceName"),
                        new System.Data.Common.DataColumnMapping("Result", "Result"),
                        new System.Data.Common.DataColumnMapping("SessionId", "SessionId")})});
                sqLiteDataAdapter1.UpdateCommand = sqLiteUpdateCommand1;

                sqLiteDataAdapter1.RowUpdated += new EventHandler<System.Data.Common.RowUpdatedEventArgs>(SqLiteDataAdapter1_RowUpdated);
            }
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// The Dispose method
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if(disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }


		/// <summary>
		/// Sets up the SQL Server adapter, connection and commands.
		/// </summary>
		/// <remarks>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor
		/// </remarks>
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
																									  new System.Data.Common.DataTableMapping("Table", "Synchronizations", new System.Data.Common.DataColumnMapping[] {
																																						  new System.Data.Common.DataColumnMapping("SynchronizationId", "SynchronizationId"),
																																						  new System.Data.Common.DataColumnMapping("OrderId", "OrderId"),
																																						  new System.Data.Common.DataColumnMapping("OrderDetailId", "OrderDetailId"),
																																						  new System.Data.Common.DataColumnMapping("Cockie", "Cockie"),
																																						  new System.Data.Common.DataColumnMapping("Status", "Status"),
																																						  new System.Data.Common.DataColumnMapping("Action", "Action"),
																																						  new System.Data.Common.DataColumnMapping("Created", "Created"),
																																						  new System.Data.Common.DataColumnMapping("Updated", "Updated"),
																																						  new System.Data.Common.DataColumnMapping("PCName", "PCName"),
																																						  new System.Data.Common.DataColumnMapping("DeviceName", "DeviceName"),
																																						  new System.Data.Common.DataColumnMapping("Result", "Result"),
																																						  new System.Data.Common.DataColumnMapping("SessionId", "SessionId")})});
			this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
			this.sqlDataAdapter1.RowUpdated += new System.Data.SqlClient.SqlRowUpdatedEventHandler(this.sqlDataAdapter1_RowUpdated);
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "[spnet_SynchronizationsDeleteCommand]";
			this.sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlDeleteCommand1.Connection = this.sqlConnection1;
			this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
																									new System.Data.SqlClient.SqlParameter("@Original_SynchronizationId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "SynchronizationId", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_Action", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Action", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_Cockie", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Cockie", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_Created", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Created", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_DeviceName", System.Data.SqlDbType.VarChar, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DeviceName", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_OrderDetailId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "OrderDetailId", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_OrderId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "OrderId", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_PCName", System.Data.SqlDbType.VarChar, 16, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "PCName", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_Result", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Result", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_SessionId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "SessionId", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_Status", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Status", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_Updated", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Updated", System.Data.DataRowVersion.Original, null)});
			// 
			// sqlConnection1
			// 
			this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "[spnet_SynchronizationsInsertCommand]";
			this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlInsertCommand1.Connection = this.sqlConnection1;
			this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
																									new System.Data.SqlClient.SqlParameter("@OrderId", System.Data.SqlDbType.Int, 4, "OrderId"),
																									new System.Data.SqlClient.SqlParameter("@OrderDetailId", System.Data.SqlDbType.Int, 4, "OrderDetailId"),
																									new System.Data.SqlClient.SqlParameter("@Cockie", System.Data.SqlDbType.Int, 4, "Cockie"),
																									new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
																									new System.Data.SqlClient.SqlParameter("@Action", System.Data.SqlDbType.Int, 4, "Action"),
																									new System.Data.SqlClient.SqlParameter("@Created", System.Data.SqlDbType.DateTime, 8, "Created"),
																									new System.Data.SqlClient.SqlParameter("@Updated", System.Data.SqlDbType.DateTime, 8, "Updated"),
																									new System.Data.SqlClient.SqlParameter("@PCName", System.Data.SqlDbType.VarChar, 16, "PCName"),
																									new System.Data.SqlClient.SqlParameter("@DeviceName", System.Data.SqlDbType.VarChar, 8, "DeviceName"),
																									new System.Data.SqlClient.SqlParameter("@Result", System.Data.SqlDbType.Int, 4, "Result"),
																									new System.Data.SqlClient.SqlParameter("@SessionId", System.Data.SqlDbType.Int, 4, "SessionId")});
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "[spnet_SynchronizationsSelectCommand]";
			this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand1.Connection = this.sqlConnection1;
			this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null)});
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "[spnet_SynchronizationsUpdateCommand]";
			this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlUpdateCommand1.Connection = this.sqlConnection1;
			this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
																									new System.Data.SqlClient.SqlParameter("@OrderId", System.Data.SqlDbType.Int, 4, "OrderId"),
																									new System.Data.SqlClient.SqlParameter("@OrderDetailId", System.Data.SqlDbType.Int, 4, "OrderDetailId"),
																									new System.Data.SqlClient.SqlParameter("@Cockie", System.Data.SqlDbType.Int, 4, "Cockie"),
																									new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
																									new System.Data.SqlClient.SqlParameter("@Action", System.Data.SqlDbType.Int, 4, "Action"),
																									new System.Data.SqlClient.SqlParameter("@Created", System.Data.SqlDbType.DateTime, 8, "Created"),
																									new System.Data.SqlClient.SqlParameter("@Updated", System.Data.SqlDbType.DateTime, 8, "Updated"),
																									new System.Data.SqlClient.SqlParameter("@PCName", System.Data.SqlDbType.VarChar, 16, "PCName"),
																									new System.Data.SqlClient.SqlParameter("@DeviceName", System.Data.SqlDbType.VarChar, 8, "DeviceName"),
																									new System.Data.SqlClient.SqlParameter("@Result", System.Data.SqlDbType.Int, 4, "Result"),
																									new System.Data.SqlClient.SqlParameter("@SessionId", System.Data.SqlDbType.Int, 4, "SessionId"),
																									new System.Data.SqlClient.SqlParameter("@Original_SynchronizationId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "SynchronizationId", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_Action", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Action", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_Cockie", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Cockie", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_Created", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Created", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_DeviceName", System.Data.SqlDbType.VarChar, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DeviceName", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_OrderDetailId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "OrderDetailId", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_OrderId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "OrderId", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_PCName", System.Data.SqlDbType.VarChar, 16, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "PCName", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_Result", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Result", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_SessionId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "SessionId", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_Status", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Status", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@Original_Updated", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Updated", System.Data.DataRowVersion.Original, null),
																									new System.Data.SqlClient.SqlParameter("@SynchronizationId", System.Data.SqlDbType.Int, 4, "SynchronizationId")});

		}

		/// <summary>
		/// Method 003
		/// </summary>
		private static Synchronization Read(Func<string, object> f)
		{
			return new Synchronization
			{
				SynchronizationId = TableAccess.Get<int>(f("SynchronizationId")), OrderId = TableAccess.Get<int>(f("OrderId")), OrderDetailId = TableAccess.Get<int>(f("OrderDetailId")),
				Cockie = TableAccess.Get<int>(f("Cockie")), Status = TableAccess.Get<int>(f("Status")), Action = TableAccess.Get<int>(f("Action")),
				Created = TableAccess.Get<DateTime>(f("Created")), Updated = TableAccess.Get<DateTime>(f("Updated")), PCName = TableAccess.Get<string>(f("PCName")),
				DeviceName = TableAccess.Get<string>(f("DeviceName")), Result = TableAccess.Get<int>(f("Result")), SessionId = TableAccess.Get<int>(f("SessionId"))
			};
		}

		public int Fill(DataSet dataset)
		{
			int ret = 0;

			try
			{
                if (DatabaseSettings.MSSQL)
                {
                    ret = sqlDataAdapter1.Fill(dataset, "Synchronizations");
                }
                else
                {
                    ret = sqLiteDataAdapter1.Fill(dataset, "Synchronizations");
                }
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}

			return ret;
		}

		/// <summary>
		/// Method 004
		/// </summary>
		public CALVENIA.HomeBase.cs.Synchronization[] FindBySessionId(int sessionId)
		{
		    if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => TableAccess.ReadAll(SynchronizationsSQLite.SelectBySessionId(sessionId, c, null), Read), new Synchronization[0]);
			ArrayList arrayList = new ArrayList();

			try
			{
				using (SqlConnection cn = new SqlConnection(ConnectionManager.ConnectionString))
				{
				cn.Open();
				SqlDataReader rdr = GenericSql.SqlSelectSynchronizationBySessionId(sessionId, cn, null);

					if(rdr.HasRows)
					{
						while(rdr.Read())
						{
							Synchronization syncobj = new Synchronization();
							if(rdr["SynchronizationId"] != System.DBNull.Value)
							{
								syncobj.SynchronizationId = Convert.ToInt32(rdr["SynchronizationId"]);
							}
							if(rdr["OrderId"] != System.DBNull.Value)
							{
								syncobj.OrderId = Convert.ToInt32(rdr["OrderId"]);
							}
							if(rdr["OrderDetailId"] != System.DBNull.Value)
							{
								syncobj.OrderDetailId = Convert.ToInt32(rdr["OrderDetailId"]);
							}
							if(rdr["Cockie"] != System.DBNull.Value)
							{
								syncobj.Cockie = Convert.ToInt32(rdr["Cockie"]);
							}
							if(rdr["Status"] != System.DBNull.Value)
							{
								syncobj.Status = Convert.ToInt32(rdr["Status"]);
							}
							if(rdr["Action"] != System.DBNull.Value)
							{
								syncobj.Action = Convert.ToInt32(rdr["Action"]);
							}
							if(rdr["Created"] != System.DBNull.Value)
							{
								syncobj.Created = Convert.ToDateTime(rdr["Created"]);
							}
							if(rdr["Updated"] != System.DBNull.Value)
							{
								syncobj.Updated = Convert.ToDateTime(rdr["Updated"]);
							}
							if(rdr["PCName"] != System.DBNull.Value)
							{
								syncobj.PCName = Convert.ToString(rdr["PCName"]);
							}
							if(rdr["DeviceName"] != System.DBNull.Value)
							{
								syncobj.DeviceName = Convert.ToString(rdr["DeviceName"]);
							}
							if(rdr["Result"] != System.DBNull.Value)
							{
								syncobj.Result = Convert.ToInt32(rdr["Result"]);
							}
							if(rdr["SessionId"] != System.DBNull.Value)
							{
								syncobj.SessionId = Convert.ToInt32(rdr["SessionId"]);
							}

							arrayList.Add(syncobj);
						}
					}
				}
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}

			return (Synchronization[])arrayList.ToArray(typeof(Synchronization));
		}

		/// <summary>
		/// Method 005
		/// </summary>
		public CALVENIA.HomeBase.cs.Synchronization FindByPCAndOrderAndOrderDetailId(string pcname, int orderid, int orderDetailId)
		{
		    if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => TableAccess.ReadOne(SynchronizationsSQLite.SelectByPCAndOrderAndOrderDetailId(pcname, orderid, orderDetailId, c, null), Read), null);
		Synchronization syncobj = null;

			try
			{
				using (SqlConnection cn = new SqlConnection(ConnectionManager.ConnectionString))
				{
				cn.Open();
				SqlDataReader rdr = GenericSql.SqlSelectSynchronizationPCAndOrderAndOrderDetailId(pcname, orderid, orderDetailId, cn, null);

					if(rdr.HasRows)
					{
						syncobj = new Synchronization();
						while(rdr.Read())
						{
							if(rdr["SynchronizationId"] != System.DBNull.Value)
							{
								syncobj.SynchronizationId = Convert.ToInt32(rdr["SynchronizationId"]);
							}
							if(rdr["OrderId"] != System.DBNull.Value)
							{
								syncobj.OrderId = Convert.ToInt32(rdr["OrderId"]);
							}
							if(rdr["OrderDetailId"] != System.DBNull.Value)
							{
								syncobj.OrderDetailId = Convert.ToInt32(rdr["OrderDetailId"]);
							}
							if(rdr["Cockie"] != System.DBNull.Value)
							{
								syncobj.Cockie = Convert.ToInt32(rdr["Cockie"]);
							}
							if(rdr["Status"] != System.DBNull.Value)
							{
								syncobj.Status = Convert.ToInt32(rdr["Status"]);
							}
							if(rdr["Action"] != System.DBNull.Value)
							{
								syncobj.Action = Convert.ToInt32(rdr["Action"]);
							}
							if(rdr["Created"] != System.DBNull.Value)
							{
								syncobj.Created = Convert.ToDateTime(rdr["Created"]);
							}
							if(rdr["Updated"] != System.DBNull.Value)
							{
								syncobj.Updated = Convert.ToDateTime(rdr["Updated"]);
							}
							if(rdr["PCName"] != System.DBNull.Value)
							{
								syncobj.PCName = Convert.ToString(rdr["PCName"]);
							}
							if(rdr["DeviceName"] != System.DBNull.Value)
							{
								syncobj.DeviceName = Convert.ToString(rdr["DeviceName"]);
							}
							if(rdr["Result"] != System.DBNull.Value)
							{
								syncobj.Result = Convert.ToInt32(rdr["Result"]);
							}
							if(rdr["SessionId"] != System.DBNull.Value)
							{
								syncobj.SessionId = Convert.ToInt32(rdr["SessionId"]);
							}
						}
					}
				}
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}

			return syncobj;
		}

		/// <summary>
		/// Method 006
		/// </summary>
		public CALVENIA.HomeBase.cs.Synchronization FindByCookie(int cockie)
		{
		    if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => TableAccess.ReadOne(SynchronizationsSQLite.SelectByCockie(cockie, c, null), Read), null);
		Synchronization syncobj = null;

			try
			{
				using (SqlConnection cn = new SqlConnection(ConnectionManager.ConnectionString))
				{
				cn.Open();
				SqlDataReader rdr = GenericSql.SqlSelectSynchronizationByCockie(cockie, cn, null);

					if(rdr.HasRows)
					{
						syncobj = new Synchronization();
						while(rdr.Read())
						{
							if(rdr["SynchronizationId"] != System.DBNull.Value)
							{
								syncobj.SynchronizationId = Convert.ToInt32(rdr["SynchronizationId"]);
							}
							if(rdr["OrderId"] != System.DBNull.Value)
							{
								syncobj.OrderId = Convert.ToInt32(rdr["OrderId"]);
							}
							if(rdr["OrderDetailId"] != System.DBNull.Value)
							{
								syncobj.OrderDetailId = Convert.ToInt32(rdr["OrderDetailId"]);
							}
							if(rdr["Cockie"] != System.DBNull.Value)
							{
								syncobj.Cockie = Convert.ToInt32(rdr["Cockie"]);
							}
							if(rdr["Status"] != System.DBNull.Value)
							{
								syncobj.Status = Convert.ToInt32(rdr["Status"]);
							}
							if(rdr["Action"] != System.DBNull.Value)
							{
								syncobj.Action = Convert.ToInt32(rdr["Action"]);
							}
							if(rdr["Created"] != System.DBNull.Value)
							{
								syncobj.Created = Convert.ToDateTime(rdr["Created"]);
							}
							if(rdr["Updated"] != System.DBNull.Value)
							{
								syncobj.Updated = Convert.ToDateTime(rdr["Updated"]);
							}
							if(rdr["PCName"] != System.DBNull.Value)
							{
								syncobj.PCName = Convert.ToString(rdr["PCName"]);
							}
							if(rdr["DeviceName"] != System.DBNull.Value)
							{
								syncobj.DeviceName = Convert.ToString(rdr["DeviceName"]);
							}
							if(rdr["Result"] != System.DBNull.Value)
							{
								syncobj.Result = Convert.ToInt32(rdr["Result"]);
							}
							if(rdr["SessionId"] != System.DBNull.Value)
							{
								syncobj.SessionId = Convert.ToInt32(rdr["SessionId"]);
							}
						}
					}
				}
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}

			return syncobj;
		}


		/// <summary>
		/// Method 009
		/// </summary>
		public CALVENIA.HomeBase.cs.Synchronization FindByDeviceAndOrderAndOrderDetailId(string PCName, string device, int orderid, int orderDetailId)
		{
		    if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => TableAccess.ReadOne(SynchronizationsSQLite.SelectByDeviceAndOrderAndOrderDetailId(PCName, device, orderid, orderDetailId, c, null), Read), null);
		Synchronization syncobj = null;

			try
			{
				using (SqlConnection cn = new SqlConnection(ConnectionManager.ConnectionString))
				{
				cn.Open();
				SqlDataReader rdr = GenericSql.SqlSelectSynchronizationDeviceAndOrderAndOrderDetailId(PCName, device, orderid, orderDetailId, cn, null);

					if(rdr.HasRows)
					{
						syncobj = new Synchronization();
						while(rdr.Read())
						{
							if(rdr["SynchronizationId"] != System.DBNull.Value)
							{
								syncobj.SynchronizationId = Convert.ToInt32(rdr["SynchronizationId"]);
							}
							if(rdr["OrderId"] != System.DBNull.Value)
							{
								syncobj.OrderId = Convert.ToInt32(rdr["OrderId"]);
							}
							if(rdr["OrderDetailId"] != System.DBNull.Value)
							{
								syncobj.OrderDetailId = Convert.ToInt32(rdr["OrderDetailId"]);
							}
							if(rdr["Cockie"] != System.DBNull.Value)
							{
								syncobj.Cockie = Convert.ToInt32(rdr["Cockie"]);
							}
							if(rdr["Status"] != System.DBNull.Value)
							{
								syncobj.Status = Convert.ToInt32(rdr["Status"]);
							}
							if(rdr["Action"] != System.DBNull.Value)
							{
								syncobj.Action = Convert.ToInt32(rdr["Action"]);
							}
							if(rdr["Created"] != System.DBNull.Value)
							{
								syncobj.Created = Convert.ToDateTime(rdr["Created"]);
							}
							if(rdr["Updated"] != System.DBNull.Value)
							{
								syncobj.Updated = Convert.ToDateTime(rdr["Updated"]);
							}
							if(rdr["PCName"] != System.DBNull.Value)
							{
								syncobj.PCName = Convert.ToString(rdr["PCName"]);
							}
							if(rdr["DeviceName"] != System.DBNull.Value)
							{
								syncobj.DeviceName = Convert.ToString(rdr["DeviceName"]);
							}
							if(rdr["Result"] != System.DBNull.Value)
							{
								syncobj.Result = Convert.ToInt32(rdr["Result"]);
							}
							if(rdr["SessionId"] != System.DBNull.Value)
							{
								syncobj.SessionId = Convert.ToInt32(rdr["SessionId"]);
							}
						}
					}
				}
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}

			return syncobj;
		}

		/// <summary>
		/// Method 010
		/// </summary>
		public void Delete(int synchronizationId)
		{
		    if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => SynchronizationsSQLite.Delete(synchronizationId, c, null)); return; }
			try
			{
				using (SqlConnection cn = new SqlConnection(ConnectionManager.ConnectionString))
				{
				cn.Open();
				SynchronizationsSql.Delete(synchronizationId, cn, null);
				}
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}
		}

		/// <summary>
		/// Method 011
		/// </summary>
		public void Update(Synchronization syncobj)
		{
		    if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => SynchronizationsSQLite.Update(syncobj.SynchronizationId, syncobj.OrderId, syncobj.OrderDetailId, syncobj.Cockie, syncobj.Status, syncobj.Action, syncobj.Created, syncobj.Updated, syncobj.PCName, syncobj.DeviceName, syncobj.Result, syncobj.SessionId, c, null)); return; }
			if(syncobj == null)
			{
				throw new System.ArgumentNullException("syncobj");
			}
			
			try
			{
				using (SqlConnection cn = new SqlConnection(ConnectionManager.ConnectionString))
				{
				cn.Open();
				SynchronizationsSql.Update(syncobj.SynchronizationId, syncobj.OrderId, syncobj.OrderDetailId, syncobj.Cockie, syncobj.Status, syncobj.Action, syncobj.Created, syncobj.Updated, syncobj.PCName, syncobj.DeviceName, syncobj.Result, syncobj.SessionId, cn, null);
				}
			}
				catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}
		}

		public int Update(DataSet dataset)
		{
		    if (!DatabaseSettings.MSSQL) return TableAccess.Write(TableAccess.Changes(dataset, "Synchronizations"), "Synchronizations");
			int ret = 0;

			try
			{
				ret = this.sqlDataAdapter1.Update(dataset, "Synchronizations");
			}
				catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}
			finally
			{
				this.sqlConnection1.Close();
			}

			return ret;
		}

		public int Update(DataTable dataTable)
		{
		    if (!DatabaseSettings.MSSQL) return TableAccess.Write(TableAccess.Changes(dataTable), "Synchronizations");
			int ret = 0;

			try
			{
				sqlConnection1.Open();

				ret = this.sqlDataAdapter1.Update(dataTable);
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}
			finally
			{
				this.sqlConnection1.Close();
			}

			return ret;
		}

		public int Update(DataRow[] dataRows)
		{
		    if (!DatabaseSettings.MSSQL) return TableAccess.Write(dataRows, "Synchronizations");
			int ret = 0;
			try
			{
				sqlConnection1.Open();

				ret = this.sqlDataAdapter1.Update(dataRows);
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}
			finally
			{
				this.sqlConnection1.Close();
			}

			return ret;
		}

		public int Add(Synchronization syncobj)
		{
		    if (!DatabaseSettings.MSSQL) return syncobj.SynchronizationId = TableAccess.Lite(c => SynchronizationsSQLite.Insert(syncobj.OrderId, syncobj.OrderDetailId, syncobj.Cockie, syncobj.Status, syncobj.Action, syncobj.Created, syncobj.Updated, syncobj.PCName, syncobj.DeviceName, syncobj.Result, syncobj.SessionId, c, null), -1);
			if(syncobj == null)
			{
				throw new System.ArgumentNullException("syncobj");
			}

			int sID = -1;
			try
			{
				using (SqlConnection cn = new SqlConnection(ConnectionManager.ConnectionString))
				{
				sID = SynchronizationsSql.Insert(syncobj.OrderId, syncobj.OrderDetailId, syncobj.Cockie, syncobj.Status, syncobj.Action, syncobj.Created, syncobj.Updated, syncobj.PCName, syncobj.DeviceName, syncobj.Result, syncobj.SessionId, cn, null);
				}
			}
			catch(System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}

			return sID;
		}

        /// <summary>
        /// Method 001
        /// </summary>
        public CALVENIA.HomeBase.cs.Synchronization FindBySynchronizationId(int synchronizationId)
        {
            if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => TableAccess.ReadOne(SynchronizationsSQLite.Select(synchronizationId, c, null), Read), null);
            Synchronization syncobj = null;

            try
            {
                using (SqlConnection cn = new SqlConnection(ConnectionManager.ConnectionString))
                {
                    cn.Open();
                    SqlDataReader dataReader = SynchronizationsSql.Select(synchronizationId, cn, null);

                    if (dataReader.HasRows)
                    {
                        syncobj = new Synchronization();
                        while (dataReader.Read())
                        {
                            if (dataReader["SynchronizationId"] != System.DBNull.Value)
                            {
                                syncobj.SynchronizationId = Convert.ToInt32(dataReader["SynchronizationId"]);
                            }
                            if (dataReader["OrderId"] != System.DBNull.Value)
                            {
                                syncobj.OrderId = Convert.ToInt32(dataReader["OrderId"]);
                            }
                            if (dataReader["OrderDetailId"] != System.DBNull.Value)
                            {
                                syncobj.OrderDetailId = Convert.ToInt32(dataReader["OrderDetailId"]);
                            }
                            if (dataReader["Cockie"] != System.DBNull.Value)
                            {
                                syncobj.Cockie = Convert.ToInt32(dataReader["Cockie"]);
                            }
                            if (dataReader["Status"] != System.DBNull.Value)
                            {
                                syncobj.Status = Convert.ToInt32(dataReader["Status"]);
                            }
                            if (dataReader["Action"] != System.DBNull.Value)
                            {
                                syncobj.Action = Convert.ToInt32(dataReader["Action"]);
                            }
                            if (dataReader["Created"] != System.DBNull.Value)
                            {
                                syncobj.Created = Convert.ToDateTime(dataReader["Created"]);
                            }
                            if (dataReader["Updated"] != System.DBNull.Value)
                            {
                                syncobj.Updated = Convert.ToDateTime(dataReader["Updated"]);
                            }
                            if (dataReader["PCName"] != System.DBNull.Value)
                            {
                                syncobj.PCName = Convert.ToString(dataReader["PCName"]);
                            }
                            if (dataReader["DeviceName"] != System.DBNull.Value)
                            {
                                syncobj.DeviceName = Convert.ToString(dataReader["DeviceName"]);
                            }
                            if (dataReader["Result"] != System.DBNull.Value)
                            {
                                syncobj.Result = Convert.ToInt32(dataReader["Result"]);
                            }
                            if (dataReader["SessionId"] != System.DBNull.Value)
                            {
                                syncobj.SessionId = Convert.ToInt32(dataReader["SessionId"]);
                            }
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException sqle)
            {
                ErrorLog.ShowErrors(sqle);
            }

            return syncobj;
        }
        public Synchronization FindByOrderId(int orderId)
        {
            if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => TableAccess.ReadOne(SynchronizationsSQLite.SelectByOrderId(orderId, c, null), Read), null);
            Synchronization syncobj = null;

            try
            {
                using (SqlConnection cn = new SqlConnection(ConnectionManager.ConnectionString))
                {
                    cn.Open();
                    SqlDataReader rdr = GenericSql.SqlSelectSynchronizationByOrderId(orderId, cn, null);

                    if (rdr.HasRows)
                    {
                        syncobj = new Synchronization();
                        while (rdr.Read())
                        {
                            if (rdr["SynchronizationId"] != System.DBNull.Value)
                            {
                                syncobj.SynchronizationId = Convert.ToInt32(rdr["SynchronizationId"]);
                            }
                            if (rdr["OrderId"] != System.DBNull.Value)
                            {
                                syncobj.OrderId = Convert.ToInt32(rdr["OrderId"]);
                            }
                            if (rdr["OrderDetailId"] != System.DBNull.Value)
                            {
                                syncobj.OrderDetailId = Convert.ToInt32(rdr["OrderDetailId"]);
                            }
                            if (rdr["Cockie"] != System.DBNull.Value)
                            {
                                syncobj.Cockie = Convert.ToInt32(rdr["Cockie"]);
                            }
                            if (rdr["Status"] != System.DBNull.Value)
                            {
                                syncobj.Status = Convert.ToInt32(rdr["Status"]);
                            }
                            if (rdr["Action"] != System.DBNull.Value)
                            {
                                syncobj.Action = Convert.ToInt32(rdr["Action"]);
                            }
                            if (rdr["Created"] != System.DBNull.Value)
                            {
                                syncobj.Created = Convert.ToDateTime(rdr["Created"]);
                            }
                            if (rdr["Updated"] != System.DBNull.Value)
                            {
                                syncobj.Updated = Convert.ToDateTime(rdr["Updated"]);
                            }
                            if (rdr["PCName"] != System.DBNull.Value)
                            {
                                syncobj.PCName = Convert.ToString(rdr["PCName"]);
                            }
                            if (rdr["DeviceName"] != System.DBNull.Value)
                            {
                                syncobj.DeviceName = Convert.ToString(rdr["DeviceName"]);
                            }
                            if (rdr["Result"] != System.DBNull.Value)
                            {
                                syncobj.Result = Convert.ToInt32(rdr["Result"]);
                            }
                            if (rdr["SessionId"] != System.DBNull.Value)
                            {
                                syncobj.SessionId = Convert.ToInt32(rdr["SessionId"]);
                            }
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException sqle)
            {
                ErrorLog.ShowErrors(sqle);
            }

            return syncobj;
         }
        #endregion Methods

        #region Event Handlers

        private void sqlDataAdapter1_RowUpdated(object sender, System.Data.SqlClient.SqlRowUpdatedEventArgs e)
		{
			if (e.StatementType == StatementType.Insert)
			{
				e.Status = UpdateStatus.SkipCurrentRow;
			}
		}
        #endregion Event Handlers

        private void SqLiteDataAdapter1_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e)
        {
            if (e.StatementType == StatementType.Insert)
            {
                e.Status = UpdateStatus.SkipCurrentRow;
            }
        }
    }
}
