#pragma warning disable 1591

namespace CALVENIA.HomeBase.ds {
    
    
    /// <summary>
    ///Represents a set of data commands and a database connection that are used to fill a data set with data and update a SQL Server database.
    ///</summary>
    public class Updates : global::System.ComponentModel.Component, global::CALVENIA.HomeBase.cs.IUpdates {
        
        private global::System.Data.SQLite.SQLiteDataAdapter sqLiteDataAdapter1 = new global::System.Data.SQLite.SQLiteDataAdapter();
        
        private global::System.Data.SqlClient.SqlDataAdapter sqlDataAdapter1;
        
        private global::System.Data.SqlClient.SqlCommand sqlSelectCommand1;
        
        private global::System.Data.SqlClient.SqlCommand sqlInsertCommand1;
        
        private global::System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
        
        private global::System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
        
        private global::System.Data.SQLite.SQLiteCommand sqLiteSelectCommand1 = new global::System.Data.SQLite.SQLiteCommand();
        
        private global::System.Data.SQLite.SQLiteCommand sqLiteInsertCommand1 = new global::System.Data.SQLite.SQLiteCommand();
        
        private global::System.Data.SQLite.SQLiteCommand sqLiteUpdateCommand1 = new global::System.Data.SQLite.SQLiteCommand();
        
        private global::System.Data.SQLite.SQLiteCommand sqLiteDeleteCommand1 = new global::System.Data.SQLite.SQLiteCommand();
        
        private global::System.Data.SqlClient.SqlConnection sqlConnection1;
        
        /// <summary>
        ///Required designer variable.
        ///</summary>
        private global::System.ComponentModel.Container components = null;
        /// <summary>
        ///Initializes a new instance of the Updates class and adds it to the specified container.
        ///</summary>
        /// <param name="container">Container</param>
        public Updates(global::System.ComponentModel.IContainer container) {
            container.Add(this);
            InitializeComponent();
            this.sqlDataAdapter1.MissingSchemaAction = global::System.Data.MissingSchemaAction.AddWithKey;
            this.sqlConnection1.ConnectionString = CALVENIA.HomeBase.cs.ConnectionManager.ConnectionString;
        }
        /// <summary>
        ///Initializes a new instance of the Updates class.
        ///</summary>
        public Updates() {
            if (DatabaseSettings.MSSQL) {
                this.InitializeComponent();
                this.sqlConnection1.ConnectionString = CALVENIA.HomeBase.cs.ConnectionManager.ConnectionString;
            }
            else {
                this.sqLiteSelectCommand1.CommandText = "SELECT UpdateId, ModuleName, Major, Minor, Release, Build, DateOfUpdate FROM Updates" +
                    "";
                this.sqLiteSelectCommand1.CommandType = global::System.Data.CommandType.Text;
                this.sqLiteSelectCommand1.Connection = CALVENIA.HomeBase.cs.ConnectionManager.GetSqLiteConnection();
                this.sqLiteDataAdapter1.DeleteCommand = this.sqLiteDeleteCommand1;
                this.sqLiteDataAdapter1.InsertCommand = this.sqLiteInsertCommand1;
                this.sqLiteDataAdapter1.SelectCommand = this.sqLiteSelectCommand1;
                this.sqLiteDataAdapter1.TableMappings.AddRange(new global::System.Data.Common.DataTableMapping[] {
                            new global::System.Data.Common.DataTableMapping("Table", "Updates", new global::System.Data.Common.DataColumnMapping[] {
                                        new global::System.Data.Common.DataColumnMapping("UpdateId", "UpdateId"),
                                        new global::System.Data.Common.DataColumnMapping("ModuleName", "ModuleName"),
                                        new global::System.Data.Common.DataColumnMapping("Major", "Major"),
                                        new global::System.Data.Common.DataColumnMapping("Minor", "Minor"),
                                        new global::System.Data.Common.DataColumnMapping("Release", "Release"),
                                        new global::System.Data.Common.DataColumnMapping("Build", "Build"),
                                        new global::System.Data.Common.DataColumnMapping("DateOfUpdate", "DateOfUpdate")})});
                this.sqLiteDataAdapter1.UpdateCommand = this.sqLiteUpdateCommand1;
                this.sqLiteDataAdapter1.RowUpdated += new global::System.EventHandler<global::System.Data.Common.RowUpdatedEventArgs>(this.SqLiteDataAdapter1_RowUpdated);
            }
        }

        private void SqLiteDataAdapter1_RowUpdated(object sender, global::System.Data.Common.RowUpdatedEventArgs e) {
            if (e.StatementType == global::System.Data.StatementType.Insert) {
                e.Status = global::System.Data.UpdateStatus.SkipCurrentRow;
            }
        }

        /// <summary>
        ///Clean up any resources being used.
        ///</summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        ///Required method for Designer support - do not modify
        ///the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent() {
            this.sqlDataAdapter1 = new global::System.Data.SqlClient.SqlDataAdapter();
            this.sqlDeleteCommand1 = new global::System.Data.SqlClient.SqlCommand();
            this.sqlConnection1 = new global::System.Data.SqlClient.SqlConnection();
            this.sqlInsertCommand1 = new global::System.Data.SqlClient.SqlCommand();
            this.sqlSelectCommand1 = new global::System.Data.SqlClient.SqlCommand();
            this.sqlUpdateCommand1 = new global::System.Data.SqlClient.SqlCommand();
            // 
            // sqlDataAdapter1
            // 
            this.sqlDataAdapter1.DeleteCommand = this.sqlDeleteCommand1;
            this.sqlDataAdapter1.InsertCommand = this.sqlInsertCommand1;
            this.sqlDataAdapter1.SelectCommand = this.sqlSelectCommand1;
            this.sqlDataAdapter1.TableMappings.AddRange(new global::System.Data.Common.DataTableMapping[] {
            new global::System.Data.Common.DataTableMapping("Table", "Updates", new global::System.Data.Common.DataColumnMapping[] {
                        new global::System.Data.Common.DataColumnMapping("UpdateId", "UpdateId"),
                        new global::System.Data.Common.DataColumnMapping("ModuleName", "ModuleName"),
                        new global::System.Data.Common.DataColumnMapping("Major", "Major"),
                        new global::System.Data.Common.DataColumnMapping("Minor", "Minor"),
                        new global::System.Data.Common.DataColumnMapping("Release", "Release"),
                        new global::System.Data.Common.DataColumnMapping("Build", "Build"),
                        new global::System.Data.Common.DataColumnMapping("DateOfUpdate", "DateOfUpdate")})});
            this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
            this.sqlDataAdapter1.RowUpdated += new global::System.Data.SqlClient.SqlRowUpdatedEventHandler(this.sqlDataAdapter1_RowUpdated);
            // 
            // sqlDeleteCommand1
            // 
            this.sqlDeleteCommand1.CommandText = "[spnet_UpdatesDeleteCommand]";
            this.sqlDeleteCommand1.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.sqlDeleteCommand1.Connection = this.sqlConnection1;
            this.sqlDeleteCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RETURN_VALUE", global::System.Data.SqlDbType.Int, 4, global::System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", global::System.Data.DataRowVersion.Current, null));
            this.sqlDeleteCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Original_UpdateId", global::System.Data.SqlDbType.Int, 4, global::System.Data.ParameterDirection.Input, false, 0, 0, "UpdateId", global::System.Data.DataRowVersion.Original, null));
            this.sqlDeleteCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Original_Build", global::System.Data.SqlDbType.Int, 4, global::System.Data.ParameterDirection.Input, false, 0, 0, "Build", global::System.Data.DataRowVersion.Original, null));
            this.sqlDeleteCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Original_DateOfUpdate", global::System.Data.SqlDbType.DateTime, 8, global::System.Data.ParameterDirection.Input, false, 0, 0, "DateOfUpdate", global::System.Data.DataRowVersion.Original, null));
            this.sqlDeleteCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Original_Major", global::System.Data.SqlDbType.Int, 4, global::System.Data.ParameterDirection.Input, false, 0, 0, "Major", global::System.Data.DataRowVersion.Original, null));
            this.sqlDeleteCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Original_Minor", global::System.Data.SqlDbType.Int, 4, global::System.Data.ParameterDirection.Input, false, 0, 0, "Minor", global::System.Data.DataRowVersion.Original, null));
            this.sqlDeleteCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Original_ModuleName", global::System.Data.SqlDbType.VarChar, 40, global::System.Data.ParameterDirection.Input, false, 0, 0, "ModuleName", global::System.Data.DataRowVersion.Original, null));
            this.sqlDeleteCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Original_Release", global::System.Data.SqlDbType.Int, 4, global::System.Data.ParameterDirection.Input, false, 0, 0, "Release", global::System.Data.DataRowVersion.Original, null));
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = "[spnet_UpdatesInsertCommand]";
            this.sqlInsertCommand1.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.sqlInsertCommand1.Connection = this.sqlConnection1;
            this.sqlInsertCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RETURN_VALUE", global::System.Data.SqlDbType.Int, 4, global::System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", global::System.Data.DataRowVersion.Current, null));
            this.sqlInsertCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModuleName", global::System.Data.SqlDbType.VarChar, 40, "ModuleName"));
            this.sqlInsertCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Major", global::System.Data.SqlDbType.Int, 4, "Major"));
            this.sqlInsertCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Minor", global::System.Data.SqlDbType.Int, 4, "Minor"));
            this.sqlInsertCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Release", global::System.Data.SqlDbType.Int, 4, "Release"));
            this.sqlInsertCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Build", global::System.Data.SqlDbType.Int, 4, "Build"));
            this.sqlInsertCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateOfUpdate", global::System.Data.SqlDbType.DateTime, 8, "DateOfUpdate"));
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = "[spnet_UpdatesSelectCommand]";
            this.sqlSelectCommand1.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.sqlSelectCommand1.Connection = this.sqlConnection1;
            this.sqlSelectCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RETURN_VALUE", global::System.Data.SqlDbType.Int, 4, global::System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", global::System.Data.DataRowVersion.Current, null));
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = "[spnet_UpdatesUpdateCommand]";
            this.sqlUpdateCommand1.CommandType = global::System.Data.CommandType.StoredProcedure;
            this.sqlUpdateCommand1.Connection = this.sqlConnection1;
            this.sqlUpdateCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@RETURN_VALUE", global::System.Data.SqlDbType.Int, 4, global::System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", global::System.Data.DataRowVersion.Current, null));
            this.sqlUpdateCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@ModuleName", global::System.Data.SqlDbType.VarChar, 40, "ModuleName"));
            this.sqlUpdateCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Major", global::System.Data.SqlDbType.Int, 4, "Major"));
            this.sqlUpdateCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Minor", global::System.Data.SqlDbType.Int, 4, "Minor"));
            this.sqlUpdateCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Release", global::System.Data.SqlDbType.Int, 4, "Release"));
            this.sqlUpdateCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Build", global::System.Data.SqlDbType.Int, 4, "Build"));
            this.sqlUpdateCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@DateOfUpdate", global::System.Data.SqlDbType.DateTime, 8, "DateOfUpdate"));
            this.sqlUpdateCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Original_UpdateId", global::System.Data.SqlDbType.Int, 4, global::System.Data.ParameterDirection.Input, false, 0, 0, "UpdateId", global::System.Data.DataRowVersion.Original, null));
            this.sqlUpdateCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Original_Build", global::System.Data.SqlDbType.Int, 4, global::System.Data.ParameterDirection.Input, false, 0, 0, "Build", global::System.Data.DataRowVersion.Original, null));
            this.sqlUpdateCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Original_DateOfUpdate", global::System.Data.SqlDbType.DateTime, 8, global::System.Data.ParameterDirection.Input, false, 0, 0, "DateOfUpdate", global::System.Data.DataRowVersion.Original, null));
            this.sqlUpdateCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Original_Major", global::System.Data.SqlDbType.Int, 4, global::System.Data.ParameterDirection.Input, false, 0, 0, "Major", global::System.Data.DataRowVersion.Original, null));
            this.sqlUpdateCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Original_Minor", global::System.Data.SqlDbType.Int, 4, global::System.Data.ParameterDirection.Input, false, 0, 0, "Minor", global::System.Data.DataRowVersion.Original, null));
            this.sqlUpdateCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Original_ModuleName", global::System.Data.SqlDbType.VarChar, 40, global::System.Data.ParameterDirection.Input, false, 0, 0, "ModuleName", global::System.Data.DataRowVersion.Original, null));
            this.sqlUpdateCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@Original_Release", global::System.Data.SqlDbType.Int, 4, global::System.Data.ParameterDirection.Input, false, 0, 0, "Release", global::System.Data.DataRowVersion.Original, null));
            this.sqlUpdateCommand1.Parameters.Add(new global::System.Data.SqlClient.SqlParameter("@UpdateId", global::System.Data.SqlDbType.Int, 4, "UpdateId"));
        }
        
        /// <summary>
        ///Gets the latest version of the specified update.
        ///</summary>
        ///<param name="moduleName">Module name</param>
        ///<returns>Update class that represents the latest version</returns>
        public global::CALVENIA.HomeBase.cs.Update GetCurrentVersion(string moduleName) {
            global::CALVENIA.HomeBase.cs.Update _updateVer = null;
            try {
                global::System.Data.SqlClient.SqlDataReader _sqlReader;
                if (DatabaseSettings.MSSQL) {
                    using (global::System.Data.SqlClient.SqlConnection _sqlConnection = new global::System.Data.SqlClient.SqlConnection(CALVENIA.HomeBase.cs.ConnectionManager.ConnectionString)) {
                        _sqlConnection.Open();
                        _sqlReader = GenericSql.SqlSelectCurrentVersion(moduleName, _sqlConnection, null);

                        if (_sqlReader.HasRows) {
                            _updateVer = new CALVENIA.HomeBase.cs.Update();
                            while (_sqlReader.Read()) {
                                _updateVer.UpdateId = global::System.Convert.ToInt32(_sqlReader["UpdateId"]);
                                _updateVer.Major = global::System.Convert.ToInt32(_sqlReader["Major"]);
                                _updateVer.Minor = global::System.Convert.ToInt32(_sqlReader["Minor"]);
                                _updateVer.Build = global::System.Convert.ToInt32(_sqlReader["Build"]);
                                _updateVer.Release = global::System.Convert.ToInt32(_sqlReader["Release"]);
                                _updateVer.ModuleName = global::System.Convert.ToString(_sqlReader["ModuleName"]);
                                _updateVer.DateOfUpdate = global::System.Convert.ToDateTime(_sqlReader["DateOfUpdate"]);
                            }
                            _sqlReader.Close();
                        }
                    } //dispose sqlconnection
                } else {
                    global::System.Data.SQLite.SQLiteConnection _sqLiteConnection = CALVENIA.HomeBase.cs.ConnectionManager.GetSqLiteConnection();
                    global::System.Data.SQLite.SQLiteDataReader _sqLiteReader = CALVENIA.HomeBase.ds.StoredProcedures.UpdatesSQLite.SelectCurrentVersion(moduleName, _sqLiteConnection, null);

                    if (_sqLiteReader.HasRows) {
                        _updateVer = new CALVENIA.HomeBase.cs.Update();
                        while (_sqLiteReader.Read()) {
                            _updateVer.UpdateId = global::System.Convert.ToInt32(_sqLiteReader["UpdateId"]);
                            _updateVer.Major = global::System.Convert.ToInt32(_sqLiteReader["Major"]);
                            _updateVer.Minor = global::System.Convert.ToInt32(_sqLiteReader["Minor"]);
                            _updateVer.Build = global::System.Convert.ToInt32(_sqLiteReader["Build"]);
                            _updateVer.Release = global::System.Convert.ToInt32(_sqLiteReader["Release"]);
                            _updateVer.ModuleName = global::System.Convert.ToString(_sqLiteReader["ModuleName"]);
                            _updateVer.DateOfUpdate = global::System.Convert.ToDateTime(_sqLiteReader["DateOfUpdate"]);
                        }
                        _sqLiteReader.Close();
                    }
                }
            } catch (System.Data.Common.DbException err_) {
                ErrorLog.ShowErrors(err_);
            }
            return _updateVer;
        }

        /// <summary>
        ///Fills the Updates table with data from the database.
        ///</summary>
        ///<param name="dataset">DataSet object</param>
        ///<returns>Number of rows inserted into the Updates table</returns>
        public int Fill(global::System.Data.DataSet dataset) {
            int _result = 0;
            try { _result = DatabaseSettings.MSSQL ? this.sqlDataAdapter1.Fill(dataset, "Updates") : this.sqLiteDataAdapter1.Fill(dataset, "Updates"); }
            catch (System.Data.Common.DbException err_) {
                ErrorLog.ShowErrors(err_);
            }
            return _result;
        }
        
        /// <summary>
        ///Updates the Updates table in the database with the specified dataset.
        ///</summary>
        ///<param name="dataset">DataSet object</param>
        ///<returns>Number of rows updated in the Updates table</returns>
        public int Update(global::System.Data.DataSet dataset) {
            if (!DatabaseSettings.MSSQL) return TableAccess.Write(TableAccess.Changes(dataset, "Updates"), "Updates");
            int _result = 0;
            try {
                //Wrap in a try/finally block to make sure that the connection is closed
                //  no matter what is thrown in the try block
                this.sqlConnection1.Open();
                _result = this.sqlDataAdapter1.Update(dataset, "Updates");
            }
            catch (System.Data.Common.DbException err_) {
                ErrorLog.ShowErrors(err_);
            }
            finally {
                this.sqlConnection1.Close();
            }
            
            return _result;
        }
        
        /// <summary>
        ///Updates the Updates table in the database with the specified datatable.
        ///</summary>
        ///<param name="dataTable">DataTable object</param>
        ///<returns>Number of rows updated in the Updates table</returns>
        public int Update(global::System.Data.DataTable dataTable) {
            if (!DatabaseSettings.MSSQL) return TableAccess.Write(TableAccess.Changes(dataTable), "Updates");
            int _result = 0;
            try {
                //Wrap in a try/finally block to make sure that the connection is closed
                //  no matter what is thrown in the try block
                this.sqlConnection1.Open();
                _result = this.sqlDataAdapter1.Update(dataTable);
            }
            catch (System.Data.Common.DbException err_) {
                ErrorLog.ShowErrors(err_);
            }
            finally {
                this.sqlConnection1.Close();
            }
            
            return _result;
        }

        private void sqlDataAdapter1_RowUpdated(object sender, global::System.Data.SqlClient.SqlRowUpdatedEventArgs e) {
            if (e.StatementType == global::System.Data.StatementType.Insert) {
                e.Status = global::System.Data.UpdateStatus.SkipCurrentRow;
            }
        }
    }
}

#pragma warning restore 1591
