namespace CALVENIA.HomeBase.ds {
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.Globalization;
    using CALVENIA.HomeBase.cs;
    using CALVENIA.HomeBase.cs.DataSets;
    using System.Data.SQLite;

    /// <summary>
    ///Data access component for the Orders table.
    ///</summary>
    public class Orders : System.ComponentModel.Component, IOrders, IEntity {
        private SqlDataAdapter sqlDataAdapter1;
        private SqlCommand sqlSelectCommand1;
        private SqlCommand sqlInsertCommand1;
        private SqlCommand sqlUpdateCommand1;
        private SqlCommand sqlDeleteCommand1;
        private SqlConnection sqlConnection1;
        private SqlDataAdapter sqlDataAdapter2;
        private SqlCommand sqlSelectCommand2;
        private SqlCommand sqlInsertCommand2;
        private SqlCommand sqlUpdateCommand2;
        private SqlCommand sqlDeleteCommand2;
        private readonly System.ComponentModel.Container components;

        public Orders(System.ComponentModel.IContainer container) : this() {
            container.Add(this);
        }

        protected override void Dispose(bool disposing) {
            if ((disposing && (components != null))) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private readonly SQLiteDataAdapter sqliteDataAdapter1 = new();
        private readonly SQLiteCommand sqLiteSelectCommand1 = new();
        private readonly SQLiteCommand sqLiteInsertCommand1 = new();
        private readonly SQLiteCommand sqLiteUpdateCommand1 = new();
        private readonly SQLiteCommand sqLiteDeleteCommand1 = new();
        private readonly SQLiteDataAdapter sqLiteDataAdapter2 = new();
        private readonly SQLiteCommand sqLiteSelectCommand2 = new();
        private readonly SQLiteCommand sqLiteInsertCommand2 = new();
        private readonly SQLiteCommand sqLiteUpdateCommand2 = new();
        private readonly SQLiteCommand sqLiteDeleteCommand2 = new();

        public Orders() {			
			//
			//This call is required by the Component Designer.
			//
			this.InitializeComponent();
            if (DatabaseSettings.MSSQL) {
                sqlDataAdapter1.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                sqlDataAdapter2.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                sqlConnection1.ConnectionString = ConnectionManager.ConnectionString;
            } else {
                sqLiteDeleteCommand1.CommandText = "DELETE FROM Orders WHERE(OrderId = @Original_OrderId) AND(ChangeDate = @Original_ChangeDate OR @Original_ChangeDate IS NULL AND ChangeDate IS NULL) AND(Comments = @Original_Comments) AND(CustomerId = @Original_CustomerId) AND(EmployeeId = @Original_EmployeeId) AND(Milage = @Original_Milage) AND(OrderDate = @Original_OrderDate) AND(OrderState = @Original_OrderState) AND(OrderStr = @Original_OrderStr) AND(VehicleId = @Original_VehicleId";
                sqLiteDeleteCommand1.CommandType = CommandType.Text;
                sqLiteDeleteCommand1.Connection = ConnectionManager.GetSqLiteConnection();
                sqLiteSelectCommand1.CommandText = "Select OrderId, CustomerId, OrderStr, OrderDate, ChangeDate, OrderState, VehicleId, Comments, EmployeeId, Milage, Milage2, VehicleId2 FROM Orders";
                sqLiteSelectCommand1.CommandType = CommandType.Text;
                sqLiteSelectCommand1.Connection = ConnectionManager.GetSqLiteConnection();
                sqLiteInsertCommand1.CommandText = "INSERT INTO Orders(CustomerId, OrderStr, OrderDate, ChangeDate, OrderState, VehicleId, Comments, EmployeeId, Milage, Milage2, VehicleId2) VALUES (@CustomerId, @OrderStr, @OrderDate, @ChangeDate, @OrderState, @VehicleId, @Comments, @EmployeeId, @Milage, @Milage2, @VehicleId2);\r\n" +
                    "                SELECT OrderId, CustomerId, OrderStr, OrderDate, ChangeDate, OrderState, VehicleId, Comments, EmployeeId, Milage, Milage2, VehicleId2 FROM Orders WHERE(OrderId = @@IDENTITY)@";
                sqLiteInsertCommand1.CommandType = CommandType.Text;
                sqLiteInsertCommand1.Connection = ConnectionManager.GetSqLiteConnection();
                sqLiteUpdateCommand1.CommandText = "UPDATE Orders SET CustomerId = @CustomerId, OrderStr = @OrderStr, OrderDate = @OrderDate, ChangeDate = @ChangeDate, OrderState = @OrderState, VehicleId = @VehicleId, Comments = @Comments, EmployeeId = @EmployeeId, Milage = @Milage " +
                    "WHERE (OrderId = @Original_OrderId) AND (ChangeDate = @Original_ChangeDate OR @Original_ChangeDate IS NULL AND ChangeDate IS NULL) AND (Comments = @Original_Comments) AND (CustomerId = @Original_CustomerId) AND (EmployeeId = @Original_EmployeeId) AND (Milage = @Original_Milage) AND (OrderDate = @Original_OrderDate) AND (OrderState = @Original_OrderState) AND (OrderStr = @Original_OrderStr) AND (VehicleId = @Original_VehicleId);SELECT OrderId, CustomerId, OrderStr, OrderDate, ChangeDate, OrderState, VehicleId, Comments, EmployeeId, Milage FROM Orders WHERE(OrderId = @OrderId)";
                sqLiteUpdateCommand1.CommandType = CommandType.Text;
                sqLiteUpdateCommand1.Connection = ConnectionManager.GetSqLiteConnection();
                sqliteDataAdapter1.DeleteCommand = sqLiteDeleteCommand1;
                sqliteDataAdapter1.InsertCommand = sqLiteInsertCommand1;
                sqliteDataAdapter1.SelectCommand = sqLiteSelectCommand1;
                sqliteDataAdapter1.TableMappings.AddRange(new global::System.Data.Common.DataTableMapping[] {
                    new global::System.Data.Common.DataTableMapping("Table", "Orders", new global::System.Data.Common.DataColumnMapping[] {
                                new global::System.Data.Common.DataColumnMapping("OrderId", "OrderId"),
                                new global::System.Data.Common.DataColumnMapping("CustomerId", "CustomerId"),
                                new global::System.Data.Common.DataColumnMapping("OrderStr", "OrderStr"),
                                new global::System.Data.Common.DataColumnMapping("OrderDate", "OrderDate"),
                                new global::System.Data.Common.DataColumnMapping("ChangeDate", "ChangeDate"),
                                new global::System.Data.Common.DataColumnMapping("OrderState", "OrderState"),
                                new global::System.Data.Common.DataColumnMapping("VehicleId", "VehicleId"),
                                new global::System.Data.Common.DataColumnMapping("Comments", "Comments"),
                                new global::System.Data.Common.DataColumnMapping("EmployeeId", "EmployeeId"),
                                new global::System.Data.Common.DataColumnMapping("Milage", "Milage")})});
                sqliteDataAdapter1.UpdateCommand = sqLiteUpdateCommand1;
                sqliteDataAdapter1.RowUpdated += SqliteDataAdapter1_RowUpdated;

                sqLiteDeleteCommand2.CommandText = "DELETE FROM Orders WHERE(OrderId = @Original_OrderId) AND(ChangeDate = @Original_ChangeDate OR @Original_ChangeDate IS NULL AND ChangeDate IS NULL) AND(Comments = @Original_Comments) AND(CustomerId = @Original_CustomerId) AND(EmployeeId = @Original_EmployeeId) AND(Milage = @Original_Milage) AND(OrderDate = @Original_OrderDate) AND(OrderState = @Original_OrderState) AND(OrderStr = @Original_OrderStr) AND(VehicleId = @Original_VehicleId";
                sqLiteDeleteCommand2.CommandType = CommandType.Text;
                sqLiteDeleteCommand2.Connection = ConnectionManager.GetSqLiteConnection();
                sqLiteInsertCommand2.CommandText = "INSERT INTO Orders(CustomerId, OrderStr, OrderDate, ChangeDate, OrderState, VehicleId, Comments, EmployeeId, Milage, Milage2, VehicleId2) VALUES (@CustomerId, @OrderStr, @OrderDate, @ChangeDate, @OrderState, @VehicleId, @Comments, @EmployeeId, @Milage, @Milage2, @VehicleId2);\r\n" +
                    "                                                        SELECT OrderId, CustomerId, OrderStr, OrderDate, ChangeDate, OrderState, VehicleId, Comments, EmployeeId, Milage, Milage2, VehicleId2 FROM Orders WHERE(OrderId = @@IDENTITY)@";
                sqLiteInsertCommand2.CommandType = CommandType.Text;
                sqLiteInsertCommand2.Connection = ConnectionManager.GetSqLiteConnection();
                sqLiteSelectCommand2.CommandText = "[spnet_OrdersSelectByOrderIdCommand]";
                sqLiteSelectCommand2.CommandType = CommandType.Text;
                sqLiteSelectCommand2.Connection = ConnectionManager.GetSqLiteConnection();
                sqlUpdateCommand2.CommandText = "[spnet_OrdersUpdateCommand]";
                sqlUpdateCommand2.CommandType = CommandType.StoredProcedure;
                sqlUpdateCommand2.Connection = sqlConnection1;
                sqLiteDataAdapter2.DeleteCommand = sqLiteDeleteCommand2;
                sqLiteDataAdapter2.InsertCommand = sqLiteInsertCommand2;
                sqLiteDataAdapter2.SelectCommand = sqLiteSelectCommand2;
                sqLiteDataAdapter2.TableMappings.AddRange(new global::System.Data.Common.DataTableMapping[] {
                    new global::System.Data.Common.DataTableMapping("Table", "spnet_OrdersSelectByOrderIdCommand", new global::System.Data.Common.DataColumnMapping[] {
                                new global::System.Data.Common.DataColumnMapping("OrderId", "OrderId"),
                                new global::System.Data.Common.DataColumnMapping("CustomerId", "CustomerId"),
                                new global::System.Data.Common.DataColumnMapping("OrderStr", "OrderStr"),
                                new global::System.Data.Common.DataColumnMapping("OrderDate", "OrderDate"),
                                new global::System.Data.Common.DataColumnMapping("ChangeDate", "ChangeDate"),
                                new global::System.Data.Common.DataColumnMapping("OrderState", "OrderState"),
                                new global::System.Data.Common.DataColumnMapping("VehicleId", "VehicleId"),
                                new global::System.Data.Common.DataColumnMapping("Comments", "Comments"),
                                new global::System.Data.Common.DataColumnMapping("EmployeeId", "EmployeeId"),
                                new global::System.Data.Common.DataColumnMapping("Milage", "Milage")})});
                sqlDataAdapter2.UpdateCommand = sqlUpdateCommand2;
                sqliteDataAdapter1.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                sqLiteDataAdapter2.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            }
        }

        private void SqliteDataAdapter1_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e) {
            if (e.StatementType == StatementType.Insert) {
                e.Status = UpdateStatus.SkipCurrentRow;
            }
        }

        ///<summary>
        ///Used to initialize the components of the <see cref="Orders"/> class.
        ///</summary>
        private void InitializeComponent() {
			this.sqlDataAdapter1 = new SqlDataAdapter();
			this.sqlDeleteCommand1 = new SqlCommand();
			this.sqlConnection1 = new SqlConnection();
			this.sqlInsertCommand1 = new SqlCommand();
			this.sqlSelectCommand1 = new SqlCommand();
			this.sqlUpdateCommand1 = new SqlCommand();
			this.sqlDataAdapter2 = new SqlDataAdapter();
			this.sqlDeleteCommand2 = new SqlCommand();
			this.sqlInsertCommand2 = new SqlCommand();
			this.sqlSelectCommand2 = new SqlCommand();
			this.sqlUpdateCommand2 = new SqlCommand();
			// 
			// sqlDataAdapter1
			// 
			this.sqlDataAdapter1.DeleteCommand = this.sqlDeleteCommand1;
			this.sqlDataAdapter1.InsertCommand = this.sqlInsertCommand1;
			this.sqlDataAdapter1.SelectCommand = this.sqlSelectCommand1;
			this.sqlDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																								  new System.Data.Common.DataTableMapping("Table", "Orders", new System.Data.Common.DataColumnMapping[] {
																																																			new System.Data.Common.DataColumnMapping("OrderId", "OrderId"),
																																																			new System.Data.Common.DataColumnMapping("CustomerId", "CustomerId"),
																																																			new System.Data.Common.DataColumnMapping("OrderStr", "OrderStr"),
																																																			new System.Data.Common.DataColumnMapping("OrderDate", "OrderDate"),
																																																			new System.Data.Common.DataColumnMapping("ChangeDate", "ChangeDate"),
																																																			new System.Data.Common.DataColumnMapping("OrderState", "OrderState"),
																																																			new System.Data.Common.DataColumnMapping("VehicleId", "VehicleId"),
																																																			new System.Data.Common.DataColumnMapping("Comments", "Comments"),
																																																			new System.Data.Common.DataColumnMapping("EmployeeId", "EmployeeId"),
																																																			new System.Data.Common.DataColumnMapping("Milage", "Milage")})});
			this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
			this.sqlDataAdapter1.RowUpdated += new System.Data.SqlClient.SqlRowUpdatedEventHandler(this.SQLDataAdapter1_RowUpdated);
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "[spnet_OrdersDeleteCommand]";
			this.sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlDeleteCommand1.Connection = this.sqlConnection1;
			this.sqlDeleteCommand1.Parameters.AddRange(new SqlParameter[] {
                                                                                new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
                                                                                new SqlParameter("@Original_OrderId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "OrderId", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_ChangeDate", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ChangeDate", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_Comments", System.Data.SqlDbType.NVarChar, 1000, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Comments", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_CustomerId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CustomerId", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_EmployeeId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "EmployeeId", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_Milage", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Milage", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_OrderDate", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "OrderDate", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_OrderState", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "OrderState", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_OrderStr", System.Data.SqlDbType.NVarChar, 40, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "OrderStr", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_VehicleId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "VehicleId", System.Data.DataRowVersion.Original, null)});
			// 
			// sqlConnection1
			// 
			this.sqlConnection1.ConnectionString = "workstation id=WORKSTATION01;packet size=4096;user id=sa;data source=\"dbserver.example\\SQLEXPRESS\";per" +
																		   "sist security info=False;initial catalog=homebase";
			this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "[spnet_OrdersInsertCommand]";
			this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlInsertCommand1.Connection = this.sqlConnection1;
			this.sqlInsertCommand1.Parameters.AddRange(new SqlParameter[] {
                                                                                new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
                                                                                new SqlParameter("@CustomerId", System.Data.SqlDbType.Int, 4, "CustomerId"),
                                                                                new SqlParameter("@OrderStr", System.Data.SqlDbType.NVarChar, 40, "OrderStr"),
                                                                                new SqlParameter("@OrderDate", System.Data.SqlDbType.DateTime, 8, "OrderDate"),
                                                                                new SqlParameter("@ChangeDate", System.Data.SqlDbType.DateTime, 8, "ChangeDate"),
                                                                                new SqlParameter("@OrderState", System.Data.SqlDbType.Int, 4, "OrderState"),
                                                                                new SqlParameter("@VehicleId", System.Data.SqlDbType.Int, 4, "VehicleId"),
                                                                                new SqlParameter("@Comments", System.Data.SqlDbType.NVarChar, 1000, "Comments"),
                                                                                new SqlParameter("@EmployeeId", System.Data.SqlDbType.Int, 4, "EmployeeId"),
                                                                                new SqlParameter("@Milage", System.Data.SqlDbType.Int, 4, "Milage"),
                                                                                new SqlParameter("@Milage2", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Milage2", System.Data.DataRowVersion.Current, ""),
                                                                                new SqlParameter("@VehicleId2", System.Data.SqlDbType.Int, 4, "VehicleId2")});
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "[spnet_OrdersSelectCommand]";
			this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand1.Connection = this.sqlConnection1;
			this.sqlSelectCommand1.Parameters.AddRange(new SqlParameter[] {
                                                                                new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null)});
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "[spnet_OrdersUpdateCommand]";
			this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlUpdateCommand1.Connection = this.sqlConnection1;
			this.sqlUpdateCommand1.Parameters.AddRange(new SqlParameter[] {
                                                                                new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
                                                                                new SqlParameter("@CustomerId", System.Data.SqlDbType.Int, 4, "CustomerId"),
                                                                                new SqlParameter("@OrderStr", System.Data.SqlDbType.NVarChar, 40, "OrderStr"),
                                                                                new SqlParameter("@OrderDate", System.Data.SqlDbType.DateTime, 8, "OrderDate"),
                                                                                new SqlParameter("@ChangeDate", System.Data.SqlDbType.DateTime, 8, "ChangeDate"),
                                                                                new SqlParameter("@OrderState", System.Data.SqlDbType.Int, 4, "OrderState"),
                                                                                new SqlParameter("@VehicleId", System.Data.SqlDbType.Int, 4, "VehicleId"),
                                                                                new SqlParameter("@Comments", System.Data.SqlDbType.NVarChar, 1000, "Comments"),
                                                                                new SqlParameter("@EmployeeId", System.Data.SqlDbType.Int, 4, "EmployeeId"),
                                                                                new SqlParameter("@Milage", System.Data.SqlDbType.Int, 4, "Milage"),
                                                                                new SqlParameter("@Original_OrderId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "OrderId", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_ChangeDate", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ChangeDate", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_Comments", System.Data.SqlDbType.NVarChar, 1000, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Comments", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_CustomerId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CustomerId", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_EmployeeId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "EmployeeId", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_Milage", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Milage", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_OrderDate", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "OrderDate", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_OrderState", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "OrderState", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_OrderStr", System.Data.SqlDbType.NVarChar, 40, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "OrderStr", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_VehicleId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "VehicleId", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@OrderId", System.Data.SqlDbType.Int, 4, "OrderId")});
			// 
			// sqlDataAdapter2
			// 
			this.sqlDataAdapter2.DeleteCommand = this.sqlDeleteCommand2;
			this.sqlDataAdapter2.InsertCommand = this.sqlInsertCommand2;
			this.sqlDataAdapter2.SelectCommand = this.sqlSelectCommand2;
			this.sqlDataAdapter2.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									  new System.Data.Common.DataTableMapping("Table", "spnet_OrdersSelectByOrderIdCommand", new System.Data.Common.DataColumnMapping[] {
																																																										  new System.Data.Common.DataColumnMapping("OrderId", "OrderId"),
																																																										  new System.Data.Common.DataColumnMapping("CustomerId", "CustomerId"),
																																																										  new System.Data.Common.DataColumnMapping("OrderStr", "OrderStr"),
																																																										  new System.Data.Common.DataColumnMapping("OrderDate", "OrderDate"),
																																																										  new System.Data.Common.DataColumnMapping("ChangeDate", "ChangeDate"),
																																																										  new System.Data.Common.DataColumnMapping("OrderState", "OrderState"),
																																																										  new System.Data.Common.DataColumnMapping("VehicleId", "VehicleId"),
																																																										  new System.Data.Common.DataColumnMapping("Comments", "Comments"),
																																																										  new System.Data.Common.DataColumnMapping("EmployeeId", "EmployeeId"),
																																																										  new System.Data.Common.DataColumnMapping("Milage", "Milage")})});
			this.sqlDataAdapter2.UpdateCommand = this.sqlUpdateCommand2;
			// 
			// sqlDeleteCommand2
			// 
			this.sqlDeleteCommand2.CommandText = "[spnet_OrdersDeleteCommand]";
			this.sqlDeleteCommand2.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlDeleteCommand2.Connection = this.sqlConnection1;
			this.sqlDeleteCommand2.Parameters.AddRange(new SqlParameter[] {
                                                                                new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
                                                                                new SqlParameter("@Original_OrderId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_ChangeDate", System.Data.SqlDbType.DateTime, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_Comments", System.Data.SqlDbType.NVarChar, 1000, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_CustomerId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_EmployeeId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_Milage", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_OrderDate", System.Data.SqlDbType.DateTime, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_OrderState", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_OrderStr", System.Data.SqlDbType.NVarChar, 40, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
                                                                                new SqlParameter("@Original_VehicleId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null)});
			// 
			// sqlInsertCommand2
			// 
			this.sqlInsertCommand2.CommandText = "[spnet_OrdersInsertCommand]";
			this.sqlInsertCommand2.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlInsertCommand2.Connection = this.sqlConnection1;
			this.sqlInsertCommand2.Parameters.AddRange(new SqlParameter[] {
                                                                                new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
                                                                                new SqlParameter("@CustomerId", System.Data.SqlDbType.Int, 4, "CustomerId"),
                                                                                new SqlParameter("@OrderStr", System.Data.SqlDbType.NVarChar, 40, "OrderStr"),
                                                                                new SqlParameter("@OrderDate", System.Data.SqlDbType.DateTime, 4, "OrderDate"),
                                                                                new SqlParameter("@ChangeDate", System.Data.SqlDbType.DateTime, 4, "ChangeDate"),
                                                                                new SqlParameter("@OrderState", System.Data.SqlDbType.Int, 4, "OrderState"),
                                                                                new SqlParameter("@VehicleId", System.Data.SqlDbType.Int, 4, "VehicleId"),
                                                                                new SqlParameter("@Comments", System.Data.SqlDbType.NVarChar, 1000, "Comments"),
                                                                                new SqlParameter("@EmployeeId", System.Data.SqlDbType.Int, 4, "EmployeeId"),
                                                                                new SqlParameter("@Milage", System.Data.SqlDbType.Int, 4, "Milage"),
                                                                                new SqlParameter("@Milage2", System.Data.SqlDbType.Int, 4, "Milage2"),
                                                                                new SqlParameter("@VehicleId2", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "VehicleId2", System.Data.DataRowVersion.Current, "")});
			// 
			// sqlSelectCommand2
			// 
			this.sqlSelectCommand2.CommandText = "[spnet_OrdersSelectByOrderIdCommand]";
			this.sqlSelectCommand2.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand2.Connection = this.sqlConnection1;
			this.sqlSelectCommand2.Parameters.AddRange(new SqlParameter[] {
                                                                                new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
                                                                                new SqlParameter("@OrderId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, "53")});
			// 
			// sqlUpdateCommand2
			// 
			this.sqlUpdateCommand2.CommandText = "[spnet_OrdersUpdateCommand]";
			this.sqlUpdateCommand2.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlUpdateCommand2.Connection = this.sqlConnection1;
			this.sqlUpdateCommand2.Parameters.AddRange(new SqlParameter[] {
                                                                                new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
                                                                                new SqlParameter("@CustomerId", System.Data.SqlDbType.Int, 4, "CustomerId"),
                                                                                new SqlParameter("@OrderStr", System.Data.SqlDbType.NVarChar, 40, "OrderStr"),
                                                                                new SqlParameter("@OrderDate", System.Data.SqlDbType.DateTime, 4, "OrderDate"),
                                                                                new SqlParameter("@ChangeDate", System.Data.SqlDbType.DateTime, 4, "ChangeDate"),
                                                                                new SqlParameter("@OrderState", System.Data.SqlDbType.Int, 4, "OrderState"),
                                                                                new SqlParameter("@VehicleId", System.Data.SqlDbType.Int, 4, "VehicleId"),
                                                                                new SqlParameter("@Comments", System.Data.SqlDbType.NVarChar, 1000, "Comments"),
                                                                                new SqlParameter("@EmployeeId", System.Data.SqlDbType.Int, 4, "EmployeeId"),
                                                                                new SqlParameter("@Milage", System.Data.SqlDbType.Int, 4, "Milage"),
                                                                                new SqlParameter("@Original_OrderId", System.Data.SqlDbType.Int, 4),
                                                                                new SqlParameter("@Original_ChangeDate", System.Data.SqlDbType.DateTime, 4),
                                                                                new SqlParameter("@Original_Comments", System.Data.SqlDbType.NVarChar, 1000),
                                                                                new SqlParameter("@Original_CustomerId", System.Data.SqlDbType.Int, 4),
                                                                                new SqlParameter("@Original_EmployeeId", System.Data.SqlDbType.Int, 4),
                                                                                new SqlParameter("@Original_Milage", System.Data.SqlDbType.Int, 4),
                                                                                new SqlParameter("@Original_OrderDate", System.Data.SqlDbType.DateTime, 4),
                                                                                new SqlParameter("@Original_OrderState", System.Data.SqlDbType.Int, 4),
                                                                                new SqlParameter("@Original_OrderStr", System.Data.SqlDbType.NVarChar, 40),
                                                                                new SqlParameter("@Original_VehicleId", System.Data.SqlDbType.Int, 4),
                                                                                new SqlParameter("@OrderId", System.Data.SqlDbType.Int, 4, "OrderId")});
		}

		/// <summary>
		/// Used to create a new order string from today's date and the number of orders of the day
		/// </summary>
		/// <returns></returns>
        private static Order Read(Func<string, object> f) {
            return new Order(TableAccess.Get<int>(f("OrderId")), TableAccess.Get<int>(f("CustomerId")), TableAccess.Get<string>(f("OrderStr")), TableAccess.Get<DateTime>(f("OrderDate")),
                TableAccess.Get<DateTime>(f("ChangeDate")), TableAccess.Get<int>(f("OrderState")), TableAccess.Get<int>(f("VehicleId")), TableAccess.Get<string>(f("Comments")),
                TableAccess.Get<int>(f("EmployeeId")), TableAccess.Get<int>(f("Milage")), TableAccess.Get<int>(f("Milage2")), TableAccess.Get<int>(f("VehicleId2")));
        }

		public string CreateNewOrderStr() {
			int LastNum = 0;
			SqlCommand cmd;

            try {
                if (DatabaseSettings.MSSQL) {
                    using SqlConnection Conn = new(ConnectionManager.ConnectionString);
                    Conn.Open();
                    cmd = Conn.CreateCommand();
                    string today = DateTime.Now.ToString("d", CultureInfo.InvariantCulture);
                    cmd.CommandText = "SELECT COUNT(*) FROM Orders WHERE OrderDate BETWEEN @DayStart AND @DayEnd";
                    cmd.Parameters.AddWithValue("@DayStart", today);
                    cmd.Parameters.AddWithValue("@DayEnd", today + " 23:59:59.999");
                    LastNum = Convert.ToInt32(cmd.ExecuteScalar());
                    LastNum++;
                }
                else {
                    SQLiteCommand cmd2 = ConnectionManager.GetSqLiteConnection().CreateCommand();
                    cmd2.CommandText = "SELECT COUNT(*) FROM Orders WHERE OrderDate BETWEEN @DayStart AND @DayEnd";
                    // SQLite compares the stored date text, so the day's bounds are bound as dates.
                    cmd2.Parameters.AddWithValue("@DayStart", DateTime.Today);
                    cmd2.Parameters.AddWithValue("@DayEnd", DateTime.Today.AddDays(1).AddMilliseconds(-1));
                    LastNum = Convert.ToInt32(cmd2.ExecuteScalar());
                    LastNum++;
                }
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }

            return DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "-" + LastNum.ToString("000");
		}

        /// <summary>
        ///Inserts a Orders item into the database.  Can be used in a transactable class
        ///</summary>
        /// <param name="customerId"></param>
        /// <param name="orderStr"></param>
        /// <param name="orderDate"></param>
        /// <param name="changeDate"></param>
        /// <param name="orderState"></param>
        /// <param name="vehicleId"></param>
        /// <param name="comments"></param>
        /// <param name="employeeId"></param>
        /// <param name="milage"></param>
        /// <returns></returns>
        public int Add(int customerId, string orderStr, DateTime orderDate, DateTime changeDate, int orderState, int vehicleId, string comments, int employeeId, int milage)
        {
			int i = -1;
            try {
                if (DatabaseSettings.MSSQL) {
                    using SqlConnection Conn = new(ConnectionManager.ConnectionString);
                    Conn.Open();
                    i = OrdersSql.Insert(customerId, orderStr, orderDate, changeDate, orderState, vehicleId, comments, employeeId, milage, Conn, null);
                }
				else
                {
					i = OrdersSQLite.Insert(customerId, orderStr, orderDate, changeDate, orderState, vehicleId, comments, employeeId, milage, ConnectionManager.GetSqLiteConnection(), null);
				}
			}
			catch (System.Data.Common.DbException oleEx)
			{
                ErrorLog.ShowErrors(oleEx);
			}
			return i;
		}

        public int Add(
            int customerId,
            string orderStr,
            DateTime orderDate,
            DateTime changeDate,
            int orderState,
            int vehicleId,
            string comments,
            int employeeId,
            int milage,
            int milage2,
            int vehicleId2
        ) {
            int i = -1;
            try {
                if (DatabaseSettings.MSSQL) {
                    using SqlConnection Conn = new(ConnectionManager.ConnectionString);
                    Conn.Open();
                    i = OrdersSql.Insert(customerId, orderStr, orderDate, changeDate, orderState, vehicleId, comments, employeeId, milage, milage2, vehicleId2, Conn, null);
                }
                else {
                    i = OrdersSQLite.Insert(customerId, orderStr, orderDate, changeDate, orderState, vehicleId, comments, employeeId, milage, milage2, vehicleId2, ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }
            return i;
        }

        /// <summary>
        ///Used to insert a Orders generated Order object into the database. Can be used in a transactable class
        ///</summary>
        /// <param name="order"></param>
        /// <returns></returns>
        public int Add(Order order)
        {
			if (order == null)
			{
				throw new ArgumentNullException("order");
			}

            order.OrderId = Add(order.CustomerId, order.OrderStr, order.OrderDate, order.ChangeDate, order.OrderState, order.VehicleId, order.Comments, order.EmployeeId, order.Milage, order.Milage2, order.VehicleId2);
			return order.OrderId;

		}

        /// <summary>
        ///Updates a Orders item in the database.  Can be used in a transactable class
        ///</summary>
        /// <param name="orderId"></param>
        /// <param name="customerId"></param>
        /// <param name="orderStr"></param>
        /// <param name="orderDate"></param>
        /// <param name="changeDate"></param>
        /// <param name="orderState"></param>
        /// <param name="vehicleId"></param>
        /// <param name="comments"></param>
        /// <param name="employeeId"></param>
        /// <param name="milage"></param>
        public void Update(int orderId, int customerId, string orderStr, DateTime orderDate, DateTime changeDate, int orderState, int vehicleId, string comments, int employeeId, int milage)
        {
            try {
                if (DatabaseSettings.MSSQL) {
                    using SqlConnection Conn = new(ConnectionManager.ConnectionString);
                    Conn.Open();
                    OrdersSql.Update(orderId, customerId, orderStr, orderDate, changeDate, orderState, vehicleId, comments, employeeId, milage, Conn, null);
                }
                else {
                    OrdersSQLite.Update(orderId, customerId, orderStr, orderDate, changeDate, orderState, vehicleId, comments, employeeId, milage, ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }
        }

        /// <summary>
        ///Updates an Orders item in the database using a generated Order object
        ///</summary>
        /// <param name="order"></param>
        public void Update(Order order)
        {
			if (order == null)
			{
				throw new ArgumentNullException("order");
			}

            Update(order.OrderId, order.CustomerId, order.OrderStr, order.OrderDate, order.ChangeDate, order.OrderState, order.VehicleId, order.Comments, order.EmployeeId, order.Milage);

		}

        /// <summary>
        /// Used to change the order state within the data
        /// </summary>
        /// <param name="OrderId"></param>
        /// <param name="OrderState"></param>
        public void ChangeOrderState(int OrderId, OrderStateTypes OrderState)
        {
            if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => DatabaseUtility.ExecuteNonQuery(c, null, "UPDATE Orders SET OrderState = @OrderState WHERE OrderId = @OrderId", new SQLiteParameter("@OrderState", (int)OrderState), new SQLiteParameter("@OrderId", OrderId))); return; }
            try {
                using SqlConnection Conn = new(ConnectionManager.ConnectionString);
                Conn.Open();
                SqlCommand Cmd = Conn.CreateCommand();
                Cmd.CommandText = "UPDATE Orders SET OrderState = @OrderState WHERE OrderId = @OrderId";
                Cmd.Parameters.Add("@OrderState", SqlDbType.Int, 4, "OrderState");
                Cmd.Parameters.Add("@OrderId", SqlDbType.Int);
                Cmd.Parameters["@OrderState"].Value = Convert.ToInt32(OrderState);
                Cmd.Parameters["@OrderId"].Value = OrderId;
                Cmd.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }
        }

        public void ChangeOrderState(OrderStateTypes OrderState) {
            if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => DatabaseUtility.ExecuteNonQuery(c, null, "UPDATE Orders SET OrderState = @OrderState", new SQLiteParameter("@OrderState", (int)OrderState))); return; }
            try {
                using SqlConnection Conn = new(ConnectionManager.ConnectionString);
                SqlCommand Cmd = Conn.CreateCommand();
                Cmd.CommandText = "UPDATE Orders SET OrderState = @OrderState ";
                Cmd.Parameters.Add("@OrderState", SqlDbType.Int, 4, "OrderState");
                Cmd.Parameters["@OrderState"].Value = Convert.ToInt32(OrderState);
                Conn.Open();
                Cmd.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }
        }



		/// <summary>
		/// Used to update the Orders section
		/// </summary>
		/// <param name="dsChangedOrders"></param>
		/// <returns></returns>
		public int Update(DataSet dsChangedOrders) {
		    if (!DatabaseSettings.MSSQL) return Update(TableAccess.Changes(dsChangedOrders, "Orders"));
            int result = 0;
            try {
                sqlConnection1.Open();
                result = sqlDataAdapter1.Update(dsChangedOrders, "Orders");
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }
            finally {
                sqlConnection1.Close();
            }
            return result;
		}
	
		/// <summary>
		/// Used to update the Orders values in the dataTable
		/// </summary>
		/// <param name="dataTable"></param>
		/// <returns></returns>
		public int Update(DataTable dataTable) {
		    if (!DatabaseSettings.MSSQL) return Update(TableAccess.Changes(dataTable));
            int result = 0;
            try {
                sqlConnection1.Open();
                result = sqlDataAdapter1.Update(dataTable);
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }
            finally {
                sqlConnection1.Close();
            }
			return result;
          
		}

		/// <summary>
		/// Used to update the Orders values in the dataRows
		/// </summary>
		/// <param name="dataRows"></param>
		/// <returns></returns>
		public int Update(DataRow[] dataRows) {
            int result = 0;
            try {
                if (DatabaseSettings.MSSQL) {
                    sqlConnection1.Open();
                    result = sqlDataAdapter1.Update(dataRows);
                }
                else {
                    foreach (DatasetOrderSubject.OrdersRow dr in dataRows) {
                        switch (dr.RowState) {
                            case DataRowState.Added:
                                // The new key is written back and the row accepted, unless the insert failed (-1).
                                int newOrderId = Add(dr.CustomerId, dr.OrderStr, dr.OrderDate, dr.ChangeDate, dr.OrderState, dr.VehicleId, dr.Comments, dr.EmployeeId, dr.Milage, dr.Milage2, dr.VehicleId2);
                                if (newOrderId != -1) {
                                    dr.OrderId = newOrderId;
                                    dr.AcceptChanges();
                                }
                                break;
                            case DataRowState.Modified:
                                Update(dr.OrderId, dr.CustomerId, dr.OrderStr, dr.OrderDate, dr.ChangeDate, dr.OrderState, dr.VehicleId, dr.Comments, dr.EmployeeId, dr.Milage);
                                break;
                            case DataRowState.Deleted:
                                Delete(Convert.ToInt32(dr["OrderId", DataRowVersion.Original]));
                                break;
                            default:
                                throw new SQLiteException("Invalid row state");
                        }
                    }

                    result = dataRows.Length;
                }
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }
            finally {
                sqlConnection1.Close();
            }

            return result;
          
		}

        /// <summary>
        ///Deletes a Orders item from the database.  Can be used in a transactable class
        ///</summary>
        /// <param name="OrderId"></param>
        public void Delete(int OrderId)
        {
            if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => OrdersSQLite.Delete(OrderId, c, null)); return; }
            try {
                using SqlConnection Conn = new(ConnectionManager.ConnectionString);
                Conn.Open();
                OrdersSql.Delete(OrderId, Conn, null);
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }
        }
		/// <summary>
		/// Used to delete items by the vehicle id
		/// </summary>
		/// <param name="VehicleId"></param>
		public void DeleteAllByVehicle(int VehicleId) {
		    if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => OrdersSQLite.DeleteAllByVehicleId(VehicleId, c, null)); return; }
            try {
                using SqlConnection Conn = new(ConnectionManager.ConnectionString);
                Conn.Open();
                OrdersSql.DeleteAllByVehicleId(VehicleId, Conn, null);
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }
        }

		/// <summary>
		/// Used to delete items by the customer id
		/// </summary>
		/// <param name="CustomerId"></param>
		public void DeleteAllByCustomer(int CustomerId) {
		    if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => OrdersSQLite.DeleteAllByCustomerId(CustomerId, c, null)); return; }
            try {
                using SqlConnection Conn = new(ConnectionManager.ConnectionString);
                Conn.Open();
                OrdersSql.DeleteAllByCustomerId(CustomerId, Conn, null);
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }
        }

		/// <summary>
		/// Used to delete items by the employee id
		/// </summary>
		/// <param name="EmployeeId"></param>
		public void DeleteAllByEmployee(int EmployeeId) {
		    if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => OrdersSQLite.DeleteAllByEmployeeId(EmployeeId, c, null)); return; }
            try {
                using SqlConnection Conn = new(ConnectionManager.ConnectionString);
                Conn.Open();
                OrdersSql.DeleteAllByEmployeeId(EmployeeId, Conn, null);
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }
        }

		/// <summary>
		/// Used to find the orders based on a vehicle id
		/// </summary>
		/// <param name="vehicleId"></param>
		/// <returns></returns>
		public Order[] FindOrdersByVehicle(int vehicleId) {
		    if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => TableAccess.ReadAll(OrdersSQLite.SelectByVehicleId(vehicleId, c, null), Read), new Order[0]);
          
			ArrayList items = new ArrayList();
            try {
                using SqlConnection Conn = new(ConnectionManager.ConnectionString);
                Conn.Open();

                using SqlDataReader Reader = OrdersSql.SelectByVehicleId(vehicleId, Conn, null);
                while (Reader.Read()) {
                    Order order = new Order();
                    if (Reader["OrderId"] != DBNull.Value) {
                        order.OrderId = Convert.ToInt32(Reader["OrderId"]);
                    }
                    if (Reader["CustomerId"] != DBNull.Value) {
                        order.CustomerId = Convert.ToInt32(Reader["CustomerId"]);
                    }
                    if (Reader["OrderStr"] != DBNull.Value) {
                        order.OrderStr = Convert.ToString(Reader["OrderStr"]);
                    }
                    if (Reader["OrderDate"] != DBNull.Value) {
                        order.OrderDate = Convert.ToDateTime(Reader["OrderDate"]);
                    }
                    if (Reader["OrderState"] != DBNull.Value) {
                        order.OrderState = Convert.ToInt32(Reader["OrderState"]);
                    }
                    if (Reader["OrderId"] != DBNull.Value) {
                        order.OrderId = Convert.ToInt32(Reader["OrderId"]);
                    }
                    if (Reader["VehicleId"] != DBNull.Value) {
                        order.VehicleId = Convert.ToInt32(Reader["VehicleId"]);
                    }
                    if (Reader["Comments"] != DBNull.Value) {
                        order.Comments = Convert.ToString(Reader["Comments"]);
                    }
                    if (Reader["EmployeeId"] != DBNull.Value) {
                        order.EmployeeId = Convert.ToInt32(Reader["EmployeeId"]);
                    }
                    if (Reader["Milage"] != DBNull.Value) {
                        order.Milage = Convert.ToInt32(Reader["Milage"]);
                    }
                    if (Reader["Milage2"] != DBNull.Value) {
                        order.Milage2 = Convert.ToInt32(Reader["Milage2"]);
                    }
                    if (Reader["VehicleId2"] != DBNull.Value) {
                        order.VehicleId2 = Convert.ToInt32(Reader["VehicleId2"]);
                    }
                    items.Add(order);
                }
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }
            return (Order[])items.ToArray(typeof(Order));
		}

		/// <summary>
		/// Used to get all of the orders
		/// </summary>
		/// <returns></returns>
		public Order[] GetAllOrders() {
		    if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => TableAccess.ReadAll(OrdersSQLite.SelectAll(c, null), Read), new Order[0]);
			ArrayList items = new ArrayList();
            try {
                using SqlConnection Conn = new(ConnectionManager.ConnectionString);
                Conn.Open();

                using SqlDataReader Reader = OrdersSql.SelectAll(Conn, null);
                while (Reader.Read()) {
                    Order order = new Order();
                    if (Reader["OrderId"] != DBNull.Value) {
                        order.OrderId = Convert.ToInt32(Reader["OrderId"]);
                    }
                    if (Reader["CustomerId"] != DBNull.Value) {
                        order.CustomerId = Convert.ToInt32(Reader["CustomerId"]);
                    }
                    if (Reader["OrderStr"] != DBNull.Value) {
                        order.OrderStr = Convert.ToString(Reader["OrderStr"]);
                    }
                    if (Reader["OrderDate"] != DBNull.Value) {
                        order.OrderDate = Convert.ToDateTime(Reader["OrderDate"]);
                    }
                    if (Reader["OrderState"] != DBNull.Value) {
                        order.OrderState = Convert.ToInt32(Reader["OrderState"]);
                    }
                    if (Reader["OrderId"] != DBNull.Value) {
                        order.OrderId = Convert.ToInt32(Reader["OrderId"]);
                    }
                    if (Reader["VehicleId"] != DBNull.Value) {
                        order.VehicleId = Convert.ToInt32(Reader["VehicleId"]);
                    }
                    if (Reader["Comments"] != DBNull.Value) {
                        order.Comments = Convert.ToString(Reader["Comments"]);
                    }
                    if (Reader["EmployeeId"] != DBNull.Value) {
                        order.EmployeeId = Convert.ToInt32(Reader["EmployeeId"]);
                    }
                    if (Reader["Milage"] != DBNull.Value) {
                        order.Milage = Convert.ToInt32(Reader["Milage"]);
                    }
                    if (Reader["Milage2"] != DBNull.Value) {
                        order.Milage2 = Convert.ToInt32(Reader["Milage2"]);
                    }
                    if (Reader["VehicleId2"] != DBNull.Value) {
                        order.VehicleId2 = Convert.ToInt32(Reader["VehicleId2"]);
                    }
                    items.Add(order);
                }
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }
            return (Order[])items.ToArray(typeof(Order));
		}

        ///<summary>
        ///Used to retrieve a brief Orders item from the database by primary key
        ///</summary>
        ///<param name="OrderId"></param>
        public Order Find(int OrderId) {
			Order order = null;
            try {
                if (DatabaseSettings.MSSQL) {
                    using SqlConnection Conn = new(ConnectionManager.ConnectionString);
                    Conn.Open();
                    SqlDataReader Reader = OrdersSql.Select(OrderId, Conn, null);
                    if (Reader.HasRows) {
                        order = new Order();
                        while (Reader.Read()) {
                            if (Reader["OrderId"] != DBNull.Value) {
                                order.OrderId = Convert.ToInt32(Reader["OrderId"]);
                            }
                            if (Reader["CustomerId"] != DBNull.Value) {
                                order.CustomerId = Convert.ToInt32(Reader["CustomerId"]);
                            }
                            if (Reader["OrderStr"] != DBNull.Value) {
                                order.OrderStr = Convert.ToString(Reader["OrderStr"]);
                            }
                            if (Reader["OrderDate"] != DBNull.Value) {
                                order.OrderDate = Convert.ToDateTime(Reader["OrderDate"]);
                            }
                            if (Reader["OrderState"] != DBNull.Value) {
                                order.OrderState = Convert.ToInt32(Reader["OrderState"]);
                            }
                            if (Reader["OrderId"] != DBNull.Value) {
                                order.OrderId = Convert.ToInt32(Reader["OrderId"]);
                            }
                            if (Reader["VehicleId"] != DBNull.Value) {
                                order.VehicleId = Convert.ToInt32(Reader["VehicleId"]);
                            }
                            if (Reader["Comments"] != DBNull.Value) {
                                order.Comments = Convert.ToString(Reader["Comments"]);
                            }
                            if (Reader["EmployeeId"] != DBNull.Value) {
                                order.EmployeeId = Convert.ToInt32(Reader["EmployeeId"]);
                            }
                            if (Reader["Milage"] != DBNull.Value) {
                                order.Milage = Convert.ToInt32(Reader["Milage"]);
                            }
                            if (Reader["Milage2"] != DBNull.Value) {
                                order.Milage2 = Convert.ToInt32(Reader["Milage2"]);
                            }
                            if (Reader["VehicleId2"] != DBNull.Value) {
                                order.VehicleId2 = Convert.ToInt32(Reader["VehicleId2"]);
                            }
                        }
                        Reader.Close();
                    }
                }
                else {
                    SQLiteDataReader Reader = OrdersSQLite.Select(OrderId, ConnectionManager.GetSqLiteConnection(), null);
                    if (Reader.HasRows) {
                        order = new Order();
                        while (Reader.Read()) {
                            if (Reader["OrderId"] != DBNull.Value) {
                                order.OrderId = Convert.ToInt32(Reader["OrderId"]);
                            }
                            if (Reader["CustomerId"] != DBNull.Value) {
                                order.CustomerId = Convert.ToInt32(Reader["CustomerId"]);
                            }
                            if (Reader["OrderStr"] != DBNull.Value) {
                                order.OrderStr = Convert.ToString(Reader["OrderStr"]);
                            }
                            if (Reader["OrderDate"] != DBNull.Value) {
                                order.OrderDate = Convert.ToDateTime(Reader["OrderDate"]);
                            }
                            if (Reader["OrderState"] != DBNull.Value) {
                                order.OrderState = Convert.ToInt32(Reader["OrderState"]);
                            }
                            if (Reader["OrderId"] != DBNull.Value) {
                                order.OrderId = Convert.ToInt32(Reader["OrderId"]);
                            }
                            if (Reader["VehicleId"] != DBNull.Value) {
                                order.VehicleId = Convert.ToInt32(Reader["VehicleId"]);
                            }
                            if (Reader["Comments"] != DBNull.Value) {
                                order.Comments = Convert.ToString(Reader["Comments"]);
                            }
                            if (Reader["EmployeeId"] != DBNull.Value) {
                                order.EmployeeId = Convert.ToInt32(Reader["EmployeeId"]);
                            }
                            if (Reader["Milage"] != DBNull.Value) {
                                order.Milage = Convert.ToInt32(Reader["Milage"]);
                            }
                            if (Reader["Milage2"] != DBNull.Value) {
                                order.Milage2 = Convert.ToInt32(Reader["Milage2"]);
                            }
                            if (Reader["VehicleId2"] != DBNull.Value) {
                                order.VehicleId2 = Convert.ToInt32(Reader["VehicleId2"]);
                            }
                        }
                        Reader.Close();
                    }
                }
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }
            return order;
		}


		/// <summary>
		/// Used to fill the dataset passed based on the order state
		/// </summary>
		/// <param name="dataset"></param>
		/// <param name="orderState"></param>
		/// <returns></returns>
		public int Fill(DatasetOrderSubject dataset, OrderStateTypes orderState) {
            int result = 0;
            try {
                if (DatabaseSettings.MSSQL) {
                    using SqlConnection Conn = new(ConnectionManager.ConnectionString);
                    Conn.Open();
                    SqlDataReader reader = GenericSql.SelectByOrderState((int)orderState, Conn, null);
                    if (reader.HasRows) {
                        DataTable dataTable = dataset.Tables["Orders"];
                        Object[] values = new object[reader.FieldCount];
                        dataTable.BeginLoadData();
                        dataTable.Clear();
                        while (reader.Read()) {
                            reader.GetValues(values);
                            dataTable.LoadDataRow(values, true);
                            result++;
                        }
                        dataTable.EndLoadData();
                        reader.Close();
                    }
                }
                else {
                    SQLiteDataReader reader = OrdersSQLite.SelectByOrderState((int)orderState, ConnectionManager.GetSqLiteConnection(), null);
                    if (reader.HasRows) {
                        DataTable dataTable = dataset.Tables["Orders"];
                        Object[] values = new object[reader.FieldCount];
                        dataTable.BeginLoadData();
                        dataTable.Clear();
                        while (reader.Read()) {
                            reader.GetValues(values);
                            dataTable.LoadDataRow(values, true);
                            result++;
                        }
                        dataTable.EndLoadData();
                        reader.Close();
                    }
                }
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }
            return result;
		}
        private void SQLDataAdapter1_RowUpdated(object sender, SqlRowUpdatedEventArgs e) {
            if (e.StatementType == StatementType.Insert) {
                e.Status = UpdateStatus.SkipCurrentRow;
            }
        }


        private void SqliteDataAdapter1_RowUpdated(object sender, SqlRowUpdatedEventArgs e) {
            if (e.StatementType == StatementType.Insert) {
                e.Status = UpdateStatus.SkipCurrentRow;
            }
        }

		/// <summary>
		/// Used to fill the Orders section
		/// </summary>
		/// <param name="dataset"></param>
		/// <returns></returns>
		public int Fill(DataSet dataset) {
            int result = 0;
            try {
                result = DatabaseSettings.MSSQL ? sqlDataAdapter1.Fill(dataset, "Orders") : sqliteDataAdapter1.Fill(dataset, "Orders");
            }
            catch (System.Data.Common.DbException oleEx) {
                ErrorLog.ShowErrors(oleEx);
            }

            return result;
		}

		/// <summary>
		/// Used to fill the order by the orderid
		/// </summary>
		/// <param name="dataset"></param>
		/// <param name="orderId"></param>
		/// <returns></returns>
		public int Fill(DataSet dataset, int orderId) {
		    if (!DatabaseSettings.MSSQL) return TableAccess.Fill(dataset, "Orders", null, "SELECT * FROM Orders WHERE OrderId = @OrderId", "@OrderId", orderId);
			int result = 0;
			try {
				sqlDataAdapter2.SelectCommand.Parameters["@OrderId"].Value = orderId;
				result = sqlDataAdapter2.Fill(dataset, "Orders");
			}
			catch (System.Data.Common.DbException oleEx) {
				ErrorLog.ShowErrors(oleEx);
			}

			return result;
		}
	}
}
