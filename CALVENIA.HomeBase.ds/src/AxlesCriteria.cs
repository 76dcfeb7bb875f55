/*
 * Reads and writes rows of the AxlesCriteria table through one of two backends, picked by
 * DatabaseSettings.MSSQL: SQL Server through stored procedures, or a local SQLite file. Row-level
 * calls (Add, Update, Delete, Find, FindByFrame) go to AxlesCriteriaSql on SQL Server, with a new
 * connection per call. In local-file mode they go to AxlesCriteriaSQLite, either directly on
 * ConnectionManager's shared connection or through TableAccess.Lite. DataSet work goes through a
 * data adapter that the constructor sets up for whichever backend is active. On SQL Server,
 * changes are saved through that adapter; in local-file mode, changed rows are sent one by one to
 * Add, Update or Delete according to their RowState. Database errors are shown through
 * ErrorLog.ShowErrors and swallowed, so failures come back as -1, null, an empty array or 0 rather
 * than as exceptions.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.Data.SqlClient;
using CALVENIA.HomeBase.cs;
using NORVEDEX.Logging.Core;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// The component which provides data access to the AxlesCriteria table 
    /// in the HomeBase database.
    /// </summary>
    public class AxlesCriteria : Component, IAxlesCriteria
    {
        /// <summary>
        /// Chains to the parameterless constructor first, so the backend-specific setup is finished
        /// before the component is registered.
        /// </summary>
        public AxlesCriteria(IContainer container)
            : this()
        {
            // Registering with the container means that disposing the container also disposes this
            // component.
            container.Add(this);
        }

        /// <summary>
        /// Created only by InitializeComponent, which runs only when DatabaseSettings.MSSQL is true
        /// at construction; in local-file mode this and the other Sql* fields stay null. Every
        /// method checks the setting again on each call, so the setting must not change between
        /// constructing an instance and using it, or Fill and the adapter-based Update overloads
        /// reach a null field.
        /// </summary>
        private SqlDataAdapter sqlDataAdapter1;
        /// <summary>
        /// Bound to the select stored procedure with no input parameters, so Fill on SQL Server
        /// loads the whole table.
        /// </summary>
        private SqlCommand sqlSelectCommand1;
        /// <summary>
        /// Sends the current value of every column except AxleCriteriaId to the insert procedure;
        /// no parameter carries the key, in either direction.
        /// </summary>
        private SqlCommand sqlInsertCommand1;
        private SqlCommand sqlUpdateCommand1;
        /// <summary>
        /// Sends only the Original_ (as-loaded) version of each column, because a deleted row no
        /// longer has a current version to read.
        /// </summary>
        private SqlCommand sqlDeleteCommand1;
        /// <summary>
        /// Shared by all four adapter commands. Its connection string is set in the constructor,
        /// and it is opened explicitly only by the adapter-based Update overloads; Fill lets the
        /// adapter open and close it.
        /// </summary>
        private SqlConnection sqlConnection1;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Created eagerly in both modes, unlike the Sql* fields. In local-file mode the shown
        /// methods use it only in Fill, since saving goes through Add, Update and Delete instead.
        /// </summary>
        private SQLiteDataAdapter sqLiteDataAdapter1 = new SQLiteDataAdapter();
        /// <summary>
        /// Gets its SQL text and connection in the constructor's local-file branch.
        /// </summary>
        private SQLiteCommand sqLiteSelectCommand1 = new SQLiteCommand();
        private SQLiteCommand sqLiteInsertCommand1 = new SQLiteCommand();
        private SQLiteCommand sqLiteUpdateCommand1 = new SQLiteCommand();
        private SQLiteCommand sqLiteDeleteCommand1 = new SQLiteCommand();

        /// <summary>
        /// Initializes a new instance of the AxlesCriteria class.
        /// </summary>
        public AxlesCriteria()
        {
            // The backend is chosen once here: true sets up the SQL Server adapter through stored
            // procedures, false sets up the SQLite adapter. The adapter for the other backend is
            // left unconfigured.
            if (DatabaseSettings.MSSQL)
            {
                // Must run before the two lines below, because it creates the adapter and
                // connection objects they set properties on.
                InitializeComponent();

                // AddWithKey makes Fill also load primary-key information, so filling a table that
                // already holds rows merges those with the same AxleCriteriaId instead of
                // appending duplicates.
                this.sqlDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
                // The connection string is read from ConnectionManager here, at construction, and
                // kept by this connection object.
                this.sqlConnection1.ConnectionString = ConnectionManager.ConnectionString;
            }
            else
            {
                // Lists all 33 columns explicitly, in the same order as the mapping below. A
                // column added to the table has to be added here, to the mapping, to the Add and
                // Update parameter lists and to the readers in Find and FindByFrame.
                sqLiteSelectCommand1.CommandText = "SELECT AxleCriteriaId, FrameCriteriaId, Name, Manufacturer, Model, Comment, AxleType, AxleNumber, DoMeasure, FrontDistance, MaxTotalToe, MinTotalToe, MaxToot20Left, MinToot20Left, MaxToot20Right, MinToot20Right, MaxTootMaxLeft, MinTootMaxLeft, MaxTootMaxRight, MinTootMaxRight, MaxOutOfSquare, MinOutOfSquare, MaxRatio, MinRatio, MaxTwinSteerParallelism, MinTwinSteerParallelism, MaxTwinsteerPlay, MinTwinsteerPlay, MaxAxlePlay, MinAxlePlay, Driven, MaxToeCentrePoint, MinToeCentrePoint FROM AxlesCriteria";
                sqLiteSelectCommand1.CommandType = System.Data.CommandType.Text;
                // The connection comes from ConnectionManager at construction and is kept for
                // every Fill; this class does not dispose it.
                sqLiteSelectCommand1.Connection = ConnectionManager.GetSqLiteConnection();
                sqLiteDataAdapter1.DeleteCommand = this.sqLiteDeleteCommand1;
                sqLiteDataAdapter1.InsertCommand = this.sqLiteInsertCommand1;
                sqLiteDataAdapter1.SelectCommand = this.sqLiteSelectCommand1;
                // Maps the adapter's default source name "Table" to a DataTable named
                // AxlesCriteria, keeping each column under its own name.
                sqLiteDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "AxlesCriteria", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("AxleCriteriaId", "AxleCriteriaId"),
                        new System.Data.Common.DataColumnMapping("FrameCriteriaId", "FrameCriteriaId"),
                        new System.Data.Common.DataColumnMapping("Name", "Name"),
                        new System.Data.Common.DataColumnMapping("Manufacturer", "Manufacturer"),
                        new System.Data.Common.DataColumnMapping("Model", "Model"),
                        new System.Data.Common.DataColumnMapping("Comment", "Comment"),
                        new System.Data.Common.DataColumnMapping("AxleType", "AxleType"),
                        new System.Data.Common.DataColumnMapping("AxleNumber", "AxleNumber"),
                        new System.Data.Common.DataColumnMapping("DoMeasure", "DoMeasure"),
                        new System.Data.Common.DataColumnMapping("FrontDistance", "FrontDistance"),
                        new System.Data.Common.DataColumnMapping("MaxTotalToe", "MaxTotalToe"),
                        new System.Data.Common.DataColumnMapping("MinTotalToe", "MinTotalToe"),
                        new System.Data.Common.DataColumnMapping("MaxToot20Left", "MaxToot20Left"),
                        new System.Data.Common.DataColumnMapping("MinToot20Left", "MinToot20Left"),
                        new System.Data.Common.DataColumnMapping("MaxToot20Right", "MaxToot20Right"),
                        new System.Data.Common.DataColumnMapping("MinToot20Right", "MinToot20Right"),
                        new System.Data.Common.DataColumnMapping("MaxTootMaxLeft", "MaxTootMaxLeft"),
                        new System.Data.Common.DataColumnMapping("MinTootMaxLeft", "MinTootMaxLeft"),
                        new System.Data.Common.DataColumnMapping("MaxTootMaxRight", "MaxTootMaxRight"),
                        new System.Data.Common.DataColumnMapping("MinTootMaxRight", "MinTootMaxRight"),
                        new System.Data.Common.DataColumnMapping("MaxOutOfSquare", "MaxOutOfSquare"),
                        new System.Data.Common.DataColumnMapping("MinOutOfSquare", "MinOutOfSquare"),
                        new System.Data.Common.DataColumnMapping("MaxRatio", "MaxRatio"),
                        new System.Data.Common.DataColumnMapping("MinRatio", "MinRatio"),
                        new System.Data.Common.DataColumnMapping("MaxTwinSteerParallelism", "MaxTwinSteerParallelism"),
                        new System.Data.Common.DataColumnMapping("MinTwinSteerParallelism", "MinTwinSteerParallelism"),
                        new System.Data.Common.DataColumnMapping("MaxTwinsteerPlay", "MaxTwinsteerPlay"),
                        new System.Data.Common.DataColumnMapping("MinTwinsteerPlay", "MinTwinsteerPlay"),
                        new System.Data.Common.DataColumnMapping("MaxAxlePlay", "MaxAxlePlay"),
                        new System.Data.Common.DataColumnMapping("MinAxlePlay", "MinAxlePlay"),
                        new System.Data.Common.DataColumnMapping("Driven", "Driven"),
                        new System.Data.Common.DataColumnMapping("MaxToeCentrePoint", "MaxToeCentrePoint"),
                        new System.Data.Common.DataColumnMapping("MinToeCentrePoint", "MinToeCentrePoint")})});
                sqLiteDataAdapter1.UpdateCommand = this.sqLiteUpdateCommand1;
                // Attached so that, as on the SQL Server adapter, the adapter does not accept
                // inserted rows; see the handler below.
                sqLiteDataAdapter1.RowUpdated += SqLiteDataAdapter1_RowUpdated;

                // Same key-loading rule as the SQL Server branch, so Fill also asks the provider
                // for key information here.
                this.sqLiteDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
            }
        }

        /// <summary>
        /// Runs after each row the adapter sends. For inserts it sets SkipCurrentRow, which stops
        /// the adapter from accepting that row's changes, so an inserted row stays Added in the
        /// DataSet. Other statement types keep the default status and are accepted as usual.
        /// </summary>
        private void SqLiteDataAdapter1_RowUpdated(object sender, RowUpdatedEventArgs e)
        {
            if (e.StatementType == StatementType.Insert)
            {
                e.Status = UpdateStatus.SkipCurrentRow;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the components container only on an explicit Dispose call, not from a
            // finalizer. The adapters, commands and connections held in the other fields are not
            // disposed here.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call removes the component from any container it was added to through the
            // IContainer constructor.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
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
			new System.Data.Common.DataTableMapping("Table", "AxlesCriteria", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("AxleCriteriaId", "AxleCriteriaId"),
                        new System.Data.Common.DataColumnMapping("FrameCriteriaId", "FrameCriteriaId"),
                        new System.Data.Common.DataColumnMapping("Name", "Name"),
                        new System.Data.Common.DataColumnMapping("Manufacturer", "Manufacturer"),
                        new System.Data.Common.DataColumnMapping("Model", "Model"),
                        new System.Data.Common.DataColumnMapping("Comment", "Comment"),
                        new System.Data.Common.DataColumnMapping("AxleType", "AxleType"),
                        new System.Data.Common.DataColumnMapping("AxleNumber", "AxleNumber"),
                        new System.Data.Common.DataColumnMapping("DoMeasure", "DoMeasure"),
                        new System.Data.Common.DataColumnMapping("FrontDistance", "FrontDistance"),
                        new System.Data.Common.DataColumnMapping("MaxTotalToe", "MaxTotalToe"),
                        new System.Data.Common.DataColumnMapping("MinTotalToe", "MinTotalToe"),
                        new System.Data.Common.DataColumnMapping("MaxToot20Left", "MaxToot20Left"),
                        new System.Data.Common.DataColumnMapping("MinToot20Left", "MinToot20Left"),
                        new System.Data.Common.DataColumnMapping("MaxToot20Right", "MaxToot20Right"),
                        new System.Data.Common.DataColumnMapping("MinToot20Right", "MinToot20Right"),
                        new System.Data.Common.DataColumnMapping("MaxTootMaxLeft", "MaxTootMaxLeft"),
                        new System.Data.Common.DataColumnMapping("MinTootMaxLeft", "MinTootMaxLeft"),
                        new System.Data.Common.DataColumnMapping("MaxTootMaxRight", "MaxTootMaxRight"),
                        new System.Data.Common.DataColumnMapping("MinTootMaxRight", "MinTootMaxRight"),
                        new System.Data.Common.DataColumnMapping("MaxOutOfSquare", "MaxOutOfSquare"),
                        new System.Data.Common.DataColumnMapping("MinOutOfSquare", "MinOutOfSquare"),
                        new System.Data.Common.DataColumnMapping("MaxRatio", "MaxRatio"),
                        new System.Data.Common.DataColumnMapping("MinRatio", "MinRatio"),
                        new System.Data.Common.DataColumnMapping("MaxTwinSteerParallelism", "MaxTwinSteerParallelism"),
                        new System.Data.Common.DataColumnMapping("MinTwinSteerParallelism", "MinTwinSteerParallelism"),
                        new System.Data.Common.DataColumnMapping("MaxTwinsteerPlay", "MaxTwinsteerPlay"),
                        new System.Data.Common.DataColumnMapping("MinTwinsteerPlay", "MinTwinsteerPlay"),
                        new System.Data.Common.DataColumnMapping("MaxAxlePlay", "MaxAxlePlay"),
                        new System.Data.Common.DataColumnMapping("MinAxlePlay", "MinAxlePlay"),
                        new System.Data.Common.DataColumnMapping("Driven", "Driven"),
                        new System.Data.Common.DataColumnMapping("MaxToeCentrePoint", "MaxToeCentrePoint"),
                        new System.Data.Common.DataColumnMapping("MinToeCentrePoint", "MinToeCentrePoint")})});
            this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
            this.sqlDataAdapter1.RowUpdated += new System.Data.SqlClient.SqlRowUpdatedEventHandler(this.sqlDataAdapter1_RowUpdated);
            // 
            // sqlDeleteCommand1
            // 
            this.sqlDeleteCommand1.CommandText = "[spnet_AxlesCriteriaDeleteCommand]";
            this.sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlDeleteCommand1.Connection = this.sqlConnection1;
            this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
			new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
			new System.Data.SqlClient.SqlParameter("@Original_AxleCriteriaId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AxleCriteriaId", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_AxleNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AxleNumber", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_AxleType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AxleType", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_Comment", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Comment", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_DoMeasure", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DoMeasure", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_Driven", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Driven", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_FrameCriteriaId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FrameCriteriaId", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_FrontDistance", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FrontDistance", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_Manufacturer", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Manufacturer", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxAxlePlay", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxAxlePlay", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxOutOfSquare", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxOutOfSquare", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxRatio", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxRatio", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxToeCentrePoint", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxToeCentrePoint", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxToot20Left", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxToot20Left", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxToot20Right", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxToot20Right", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxTootMaxLeft", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxTootMaxLeft", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxTootMaxRight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxTootMaxRight", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxTotalToe", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxTotalToe", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxTwinSteerParallelism", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxTwinSteerParallelism", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxTwinsteerPlay", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxTwinsteerPlay", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinAxlePlay", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinAxlePlay", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinOutOfSquare", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinOutOfSquare", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinRatio", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinRatio", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinToeCentrePoint", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinToeCentrePoint", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinToot20Left", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinToot20Left", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinToot20Right", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinToot20Right", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinTootMaxLeft", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinTootMaxLeft", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinTootMaxRight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinTootMaxRight", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinTotalToe", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinTotalToe", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinTwinSteerParallelism", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinTwinSteerParallelism", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinTwinsteerPlay", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinTwinsteerPlay", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_Model", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Model", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_Name", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Name", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = "[spnet_AxlesCriteriaInsertCommand]";
            this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlInsertCommand1.Connection = this.sqlConnection1;
            this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
			new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
			new System.Data.SqlClient.SqlParameter("@FrameCriteriaId", System.Data.SqlDbType.Int, 4, "FrameCriteriaId"),
			new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"),
			new System.Data.SqlClient.SqlParameter("@Manufacturer", System.Data.SqlDbType.NVarChar, 50, "Manufacturer"),
			new System.Data.SqlClient.SqlParameter("@Model", System.Data.SqlDbType.NVarChar, 50, "Model"),
			new System.Data.SqlClient.SqlParameter("@Comment", System.Data.SqlDbType.NVarChar, 50, "Comment"),
			new System.Data.SqlClient.SqlParameter("@AxleType", System.Data.SqlDbType.Int, 4, "AxleType"),
			new System.Data.SqlClient.SqlParameter("@AxleNumber", System.Data.SqlDbType.Int, 4, "AxleNumber"),
			new System.Data.SqlClient.SqlParameter("@DoMeasure", System.Data.SqlDbType.Bit, 1, "DoMeasure"),
			new System.Data.SqlClient.SqlParameter("@FrontDistance", System.Data.SqlDbType.Float, 8, "FrontDistance"),
			new System.Data.SqlClient.SqlParameter("@MaxTotalToe", System.Data.SqlDbType.Float, 8, "MaxTotalToe"),
			new System.Data.SqlClient.SqlParameter("@MinTotalToe", System.Data.SqlDbType.Float, 8, "MinTotalToe"),
			new System.Data.SqlClient.SqlParameter("@MaxToot20Left", System.Data.SqlDbType.Float, 8, "MaxToot20Left"),
			new System.Data.SqlClient.SqlParameter("@MinToot20Left", System.Data.SqlDbType.Float, 8, "MinToot20Left"),
			new System.Data.SqlClient.SqlParameter("@MaxToot20Right", System.Data.SqlDbType.Float, 8, "MaxToot20Right"),
			new System.Data.SqlClient.SqlParameter("@MinToot20Right", System.Data.SqlDbType.Float, 8, "MinToot20Right"),
			new System.Data.SqlClient.SqlParameter("@MaxTootMaxLeft", System.Data.SqlDbType.Float, 8, "MaxTootMaxLeft"),
			new System.Data.SqlClient.SqlParameter("@MinTootMaxLeft", System.Data.SqlDbType.Float, 8, "MinTootMaxLeft"),
			new System.Data.SqlClient.SqlParameter("@MaxTootMaxRight", System.Data.SqlDbType.Float, 8, "MaxTootMaxRight"),
			new System.Data.SqlClient.SqlParameter("@MinTootMaxRight", System.Data.SqlDbType.Float, 8, "MinTootMaxRight"),
			new System.Data.SqlClient.SqlParameter("@MaxOutOfSquare", System.Data.SqlDbType.Float, 8, "MaxOutOfSquare"),
			new System.Data.SqlClient.SqlParameter("@MinOutOfSquare", System.Data.SqlDbType.Float, 8, "MinOutOfSquare"),
			new System.Data.SqlClient.SqlParameter("@MaxRatio", System.Data.SqlDbType.Float, 8, "MaxRatio"),
			new System.Data.SqlClient.SqlParameter("@MinRatio", System.Data.SqlDbType.Float, 8, "MinRatio"),
			new System.Data.SqlClient.SqlParameter("@MaxTwinSteerParallelism", System.Data.SqlDbType.Float, 8, "MaxTwinSteerParallelism"),
			new System.Data.SqlClient.SqlParameter("@MinTwinSteerParallelism", System.Data.SqlDbType.Float, 8, "MinTwinSteerParallelism"),
			new System.Data.SqlClient.SqlParameter("@MaxTwinsteerPlay", System.Data.SqlDbType.Float, 8, "MaxTwinsteerPlay"),
			new System.Data.SqlClient.SqlParameter("@MinTwinsteerPlay", System.Data.SqlDbType.Float, 8, "MinTwinsteerPlay"),
			new System.Data.SqlClient.SqlParameter("@MaxAxlePlay", System.Data.SqlDbType.Float, 8, "MaxAxlePlay"),
			new System.Data.SqlClient.SqlParameter("@MinAxlePlay", System.Data.SqlDbType.Float, 8, "MinAxlePlay"),
			new System.Data.SqlClient.SqlParameter("@Driven", System.Data.SqlDbType.Bit, 1, "Driven"),
			new System.Data.SqlClient.SqlParameter("@MaxToeCentrePoint", System.Data.SqlDbType.Float, 8, "MaxToeCentrePoint"),
			new System.Data.SqlClient.SqlParameter("@MinToeCentrePoint", System.Data.SqlDbType.Float, 8, "MinToeCentrePoint")});
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = "[spnet_AxlesCriteriaSelectCommand]";
            this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlSelectCommand1.Connection = this.sqlConnection1;
            this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
			new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null)});
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = "[spnet_AxlesCriteriaUpdateCommand]";
            this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlUpdateCommand1.Connection = this.sqlConnection1;
            this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
			new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
			new System.Data.SqlClient.SqlParameter("@FrameCriteriaId", System.Data.SqlDbType.Int, 4, "FrameCriteriaId"),
			new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"),
			new System.Data.SqlClient.SqlParameter("@Manufacturer", System.Data.SqlDbType.NVarChar, 50, "Manufacturer"),
			new System.Data.SqlClient.SqlParameter("@Model", System.Data.SqlDbType.NVarChar, 50, "Model"),
			new System.Data.SqlClient.SqlParameter("@Comment", System.Data.SqlDbType.NVarChar, 50, "Comment"),
			new System.Data.SqlClient.SqlParameter("@AxleType", System.Data.SqlDbType.Int, 4, "AxleType"),
			new System.Data.SqlClient.SqlParameter("@AxleNumber", System.Data.SqlDbType.Int, 4, "AxleNumber"),
			new System.Data.SqlClient.SqlParameter("@DoMeasure", System.Data.SqlDbType.Bit, 1, "DoMeasure"),
			new System.Data.SqlClient.SqlParameter("@FrontDistance", System.Data.SqlDbType.Float, 8, "FrontDistance"),
			new System.Data.SqlClient.SqlParameter("@MaxTotalToe", System.Data.SqlDbType.Float, 8, "MaxTotalToe"),
			new System.Data.SqlClient.SqlParameter("@MinTotalToe", System.Data.SqlDbType.Float, 8, "MinTotalToe"),
			new System.Data.SqlClient.SqlParameter("@MaxToot20Left", System.Data.SqlDbType.Float, 8, "MaxToot20Left"),
			new System.Data.SqlClient.SqlParameter("@MinToot20Left", System.Data.SqlDbType.Float, 8, "MinToot20Left"),
			new System.Data.SqlClient.SqlParameter("@MaxToot20Right", System.Data.SqlDbType.Float, 8, "MaxToot20Right"),
			new System.Data.SqlClient.SqlParameter("@MinToot20Right", System.Data.SqlDbType.Float, 8, "MinToot20Right"),
			new System.Data.SqlClient.SqlParameter("@MaxTootMaxLeft", System.Data.SqlDbType.Float, 8, "MaxTootMaxLeft"),
			new System.Data.SqlClient.SqlParameter("@MinTootMaxLeft", System.Data.SqlDbType.Float, 8, "MinTootMaxLeft"),
			new System.Data.SqlClient.SqlParameter("@MaxTootMaxRight", System.Data.SqlDbType.Float, 8, "MaxTootMaxRight"),
			new System.Data.SqlClient.SqlParameter("@MinTootMaxRight", System.Data.SqlDbType.Float, 8, "MinTootMaxRight"),
			new System.Data.SqlClient.SqlParameter("@MaxOutOfSquare", System.Data.SqlDbType.Float, 8, "MaxOutOfSquare"),
			new System.Data.SqlClient.SqlParameter("@MinOutOfSquare", System.Data.SqlDbType.Float, 8, "MinOutOfSquare"),
			new System.Data.SqlClient.SqlParameter("@MaxRatio", System.Data.SqlDbType.Float, 8, "MaxRatio"),
			new System.Data.SqlClient.SqlParameter("@MinRatio", System.Data.SqlDbType.Float, 8, "MinRatio"),
			new System.Data.SqlClient.SqlParameter("@MaxTwinSteerParallelism", System.Data.SqlDbType.Float, 8, "MaxTwinSteerParallelism"),
			new System.Data.SqlClient.SqlParameter("@MinTwinSteerParallelism", System.Data.SqlDbType.Float, 8, "MinTwinSteerParallelism"),
			new System.Data.SqlClient.SqlParameter("@MaxTwinsteerPlay", System.Data.SqlDbType.Float, 8, "MaxTwinsteerPlay"),
			new System.Data.SqlClient.SqlParameter("@MinTwinsteerPlay", System.Data.SqlDbType.Float, 8, "MinTwinsteerPlay"),
			new System.Data.SqlClient.SqlParameter("@MaxAxlePlay", System.Data.SqlDbType.Float, 8, "MaxAxlePlay"),
			new System.Data.SqlClient.SqlParameter("@MinAxlePlay", System.Data.SqlDbType.Float, 8, "MinAxlePlay"),
			new System.Data.SqlClient.SqlParameter("@Driven", System.Data.SqlDbType.Bit, 1, "Driven"),
			new System.Data.SqlClient.SqlParameter("@MaxToeCentrePoint", System.Data.SqlDbType.Float, 8, "MaxToeCentrePoint"),
			new System.Data.SqlClient.SqlParameter("@MinToeCentrePoint", System.Data.SqlDbType.Float, 8, "MinToeCentrePoint"),
			new System.Data.SqlClient.SqlParameter("@Original_AxleCriteriaId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AxleCriteriaId", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_AxleNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AxleNumber", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_AxleType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AxleType", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_Comment", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Comment", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_DoMeasure", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "DoMeasure", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_Driven", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Driven", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_FrameCriteriaId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FrameCriteriaId", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_FrontDistance", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FrontDistance", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_Manufacturer", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Manufacturer", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxAxlePlay", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxAxlePlay", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxOutOfSquare", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxOutOfSquare", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxRatio", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxRatio", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxToeCentrePoint", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxToeCentrePoint", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxToot20Left", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxToot20Left", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxToot20Right", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxToot20Right", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxTootMaxLeft", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxTootMaxLeft", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxTootMaxRight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxTootMaxRight", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxTotalToe", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxTotalToe", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxTwinSteerParallelism", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxTwinSteerParallelism", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MaxTwinsteerPlay", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxTwinsteerPlay", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinAxlePlay", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinAxlePlay", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinOutOfSquare", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinOutOfSquare", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinRatio", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinRatio", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinToeCentrePoint", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinToeCentrePoint", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinToot20Left", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinToot20Left", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinToot20Right", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinToot20Right", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinTootMaxLeft", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinTootMaxLeft", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinTootMaxRight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinTootMaxRight", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinTotalToe", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinTotalToe", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinTwinSteerParallelism", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinTwinSteerParallelism", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_MinTwinsteerPlay", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MinTwinsteerPlay", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_Model", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Model", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@Original_Name", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Name", System.Data.DataRowVersion.Original, null),
			new System.Data.SqlClient.SqlParameter("@AxleCriteriaId", System.Data.SqlDbType.Int, 4, "AxleCriteriaId")});
        }
        #endregion

        #region Methods

        /// <summary>
        /// Method used to add a new Axles Criteria
        /// </summary>
        /// <param name="frameCriteriaId">The Frame Criteria Identifier</param>
        /// <param name="maxTwinsteerPlay">The Twin Steer Play in Millimeters or Inches</param>
        /// <param name="minTwinsteerPlay">The minimum value for twinsteer play.</param>
        /// <param name="maxAxlePlay">The maximum axle play in Millimeters or inches</param>
        /// <param name="minAxlePlay">The minimum value for axle play</param>
        /// <param name="driven">True if the Axle is driven.</param>
        /// <param name="maxToeCentrePoint">The maximum Axle Toe for both wheels against the centre point</param>
        /// <param name="minToeCentrePoint">The minimum Axle Toe for both wheels against the centre point</param>
        /// <param name="name">The name of the location.</param>
        /// <param name="manufacturer">The Manufacturer of the Axle.</param>
        /// <param name="model">The Model of the Axle.</param>
        /// <param name="comment">The comment, if any</param>
        /// <param name="axleType">The type of the Axle.  refer to the CALVENIA.HomeBase.cs.AxleTypes enum for further Details.</param>
        /// <param name="axleNumber">The axle number to determine sort order.</param>
        /// <param name="doMeasure">True if OutOfSquare should be calculated.</param>
        /// <param name="frontDistance">The distance from the front sensor carrier to the back sensor carrier.</param>
        /// <param name="maxTotalToe">The maximum total Axle Toe for both wheels.</param>
        /// <param name="minTotalToe">The Minimum total Axle Toe for both wheels</param>
        /// <param name="maxToot20Left">The maximum toe-20 value for the left wheel.</param>
        /// <param name="minToot20Left">The minimum toe-20 value for the left wheel.</param>
        /// <param name="maxToot20Right">The maximum toe-20 value for the right wheel.</param>
        /// <param name="minToot20Right">The minimum toe-20 value for the right wheel.</param>
        /// <param name="maxTootMaxLeft">The maximum toe-mxm value for the left wheel.</param>
        /// <param name="minTootMaxLeft">The minimum toe-mxm value for the left wheel.</param>
        /// <param name="maxTootMaxRight">The maximum toe-mxm value for the right wheel.</param>
        /// <param name="minTootMaxRight">The minimum toe-mxm value for the right wheel.</param>
        /// <param name="maxOutOfSquare">The maximum squareness of the axle in the space of one meter.</param>
        /// <param name="minOutOfSquare">The minimum squareness of the axle in the space of one meter.</param>
        /// <param name="maxRatio">The maximum ratio of toe in, toe out.</param>
        /// <param name="minRatio">The minimum ratio of toe in, toe out.</param>
        /// <param name="maxTwinSteerParallelism">The maximum parallelism value for the twin steer axle.</param>
        /// <param name="minTwinSteerParallelism">The minimum parallelism in Millimeters or Inches</param>
        /// <returns>The Axles Criteria Identifier.</returns>
        public int Add(int frameCriteriaId, double maxTwinsteerPlay, double minTwinsteerPlay, double maxAxlePlay, double minAxlePlay, bool driven, double maxToeCentrePoint, double minToeCentrePoint, string name, string manufacturer, string model, string comment, int axleType, int axleNumber, bool doMeasure, double frontDistance, double maxTotalToe, double minTotalToe, double maxToot20Left, double minToot20Left, double maxToot20Right, double minToot20Right, double maxTootMaxLeft, double minTootMaxLeft, double maxTootMaxRight, double minTootMaxRight, double maxOutOfSquare, double minOutOfSquare, double maxRatio, double minRatio, double maxTwinSteerParallelism, double minTwinSteerParallelism)
        {
            // Stays -1 when a database error is caught, so callers can tell a failed insert from a
            // real identifier.
            int newEntry = -1;

            // Only DbException is caught; any other exception type propagates to the caller with
            // newEntry discarded.
            try
            {
                // The backend is decided on each call from DatabaseSettings.MSSQL, not from how
                // the constructor set up the adapters.
                if (DatabaseSettings.MSSQL)
                {
                    // A new connection is made for each call and closed when the using block ends,
                    // whether or not the insert throws.
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();

                        // The arguments follow this method's own parameter order, not the table's
                        // column order. Many are doubles, so two swapped arguments still compile;
                        // the order has to be checked against AxlesCriteriaSql.Insert whenever
                        // either signature changes.
                        newEntry = AxlesCriteriaSql.Insert(frameCriteriaId, maxTwinsteerPlay, minTwinsteerPlay, maxAxlePlay, minAxlePlay, driven, maxToeCentrePoint, minToeCentrePoint, name, manufacturer, model, comment, axleType, axleNumber, doMeasure, frontDistance, maxTotalToe, minTotalToe, maxToot20Left, minToot20Left, maxToot20Right, minToot20Right, maxTootMaxLeft, minTootMaxLeft, maxTootMaxRight, minTootMaxRight, maxOutOfSquare, minOutOfSquare, maxRatio, minRatio, maxTwinSteerParallelism, minTwinSteerParallelism, connection, null);
                    }
                }
                else
                {
                    // Uses the shared connection from ConnectionManager, which this method neither
                    // opens explicitly nor disposes.
                    newEntry = AxlesCriteriaSQLite.Insert(frameCriteriaId, maxTwinsteerPlay, minTwinsteerPlay, maxAxlePlay, minAxlePlay, driven, maxToeCentrePoint, minToeCentrePoint, name, manufacturer, model, comment, axleType, axleNumber, doMeasure, frontDistance, maxTotalToe, minTotalToe, maxToot20Left, minToot20Left, maxToot20Right, minToot20Right, maxTootMaxLeft, minTootMaxLeft, maxTootMaxRight, minTootMaxRight, maxOutOfSquare, minOutOfSquare, maxRatio, minRatio, maxTwinSteerParallelism, minTwinSteerParallelism, ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                ErrorLog.ShowErrors(ex);
            }
            return newEntry;
        }

        /// <summary>
        /// Method used to add a new Axles Criteria
        /// </summary>
        /// <param name="axleCriteria">The Axles Criteria class object</param>
        /// <returns>The Axles Criteria Identifier.</returns>
        public int Add(AxleCriteria axleCriteria)
        {
            // Rejected before any database work, so a null argument never reaches the
            // field-by-field overload.
            if (axleCriteria == null)
            {
                throw (new ArgumentNullException("axleCriteria"));
            }

            // The result is written into the object even on failure, so a caught database error
            // leaves AxleCriteriaId at -1. An object that already held key 12 and is added again
            // ends up with the new key or -1, never 12.
            axleCriteria.AxleCriteriaId = Add(axleCriteria.FrameCriteriaId, axleCriteria.MaxTwinsteerPlay, axleCriteria.MinTwinsteerPlay, axleCriteria.MaxAxlePlay, axleCriteria.MinAxlePlay, axleCriteria.Driven, axleCriteria.MaxToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.Name, axleCriteria.Manufacturer, axleCriteria.Model, axleCriteria.Comment, axleCriteria.AxleType, axleCriteria.AxleNumber, axleCriteria.DoMeasure, axleCriteria.FrontDistance, axleCriteria.MaxTotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxToot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxTootMaxLeft, axleCriteria.MinTootMaxLeft, axleCriteria.MaxTootMaxRight, axleCriteria.MinTootMaxRight, axleCriteria.MaxOutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxRatio, axleCriteria.MinRatio, axleCriteria.MaxTwinSteerParallelism, axleCriteria.MinTwinSteerParallelism);

            return axleCriteria.AxleCriteriaId;
        }

        /// <summary>
        /// Method used to Update an Axles Criteria with the specified criteria.
        /// </summary>
        /// <param name="axleCriteriaId">The Axle Criteria Identifier.</param>
        /// <param name="frameCriteriaId">The Frame Criteria Identifier</param>
        /// <param name="maxTwinsteerPlay">The Twin Steer Play in Millimeters</param>
        /// <param name="minTwinsteerPlay">The minimum value for twinsteer play.</param>
        /// <param name="maxAxlePlay">The maximum axle play in Millimeters</param>
        /// <param name="minAxlePlay">The minimum value for axle play</param>
        /// <param name="driven">True if the Axle is driven.</param>
        /// <param name="maxToeCentrePoint">The maximum Axle Toe for both wheels against the centre point</param>
        /// <param name="minToeCentrePoint">The minimum Axle Toe for both wheels against the centre point</param>
        /// <param name="name">The name of the location.</param>
        /// <param name="manufacturer">The Manufacturer of the Axle.</param>
        /// <param name="model">The Model of the Axle.</param>
        /// <param name="comment">The comment, if any</param>
        /// <param name="axleType">The type of the Axle.  refer to the CALVENIA.HomeBase.cs.AxleTypes enum for further Details.</param>
        /// <param name="axleNumber">The axle number to determine sort order.</param>
        /// <param name="doMeasure">True if OutOfSquare should be calculated.</param>
        /// <param name="frontDistance">The distance from the front sensor carrier to the back sensor carrier.</param>
        /// <param name="maxTotalToe">The maximum total Axle Toe for both wheels.</param>
        /// <param name="minTotalToe">The Minimum total Axle Toe for both wheels</param>
        /// <param name="maxToot20Left">The maximum toe-20 value for the left wheel.</param>
        /// <param name="minToot20Left">The minimum toe-20 value for the left wheel.</param>
        /// <param name="maxToot20Right">The maximum toe-20 value for the right wheel.</param>
        /// <param name="minToot20Right">The minimum toe-20 value for the right wheel.</param>
        /// <param name="maxTootMaxLeft">The maximum toe-mxm value for the left wheel.</param>
        /// <param name="minTootMaxLeft">The minimum toe-mxm value for the left wheel.</param>
        /// <param name="maxTootMaxRight">The maximum toe-mxm value for the right wheel.</param>
        /// <param name="minTootMaxRight">The minimum toe-mxm value for the right wheel.</param>
        /// <param name="maxOutOfSquare">The maximum out of square of the axle.</param>
        /// <param name="minOutOfSquare">The minimum out of square of the axle.</param>
        /// <param name="maxRatio">The maximum ratio of toe in, toe out.</param>
        /// <param name="minRatio">The minimum ratio of toe in, toe out.</param>
        /// <param name="maxTwinSteerParallelism">The maximum parallelism value for the twin steer axle.</param>
        /// <param name="minTwinSteerParallelism">The minimum parallelism in Millimeters</param>
        public void Update(int axleCriteriaId, int frameCriteriaId, double maxTwinsteerPlay, double minTwinsteerPlay, double maxAxlePlay, double minAxlePlay, bool driven, double maxToeCentrePoint, double minToeCentrePoint, string name, string manufacturer, string model, string comment, int axleType, int axleNumber, bool doMeasure, double frontDistance, double maxTotalToe, double minTotalToe, double maxToot20Left, double minToot20Left, double maxToot20Right, double minToot20Right, double maxTootMaxLeft, double minTootMaxLeft, double maxTootMaxRight, double minTootMaxRight, double maxOutOfSquare, double minOutOfSquare, double maxRatio, double minRatio, double maxTwinSteerParallelism, double minTwinSteerParallelism)
        {
            // In local-file mode the call is handed to TableAccess.Lite, which supplies the
            // connection c, and the method returns at once. The try/catch below covers only the
            // SQL Server path, so local-file errors are handled however Lite handles them.
            if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => AxlesCriteriaSQLite.Update(axleCriteriaId, frameCriteriaId, maxTwinsteerPlay, minTwinsteerPlay, maxAxlePlay, minAxlePlay, driven, maxToeCentrePoint, minToeCentrePoint, name, manufacturer, model, comment, axleType, axleNumber, doMeasure, frontDistance, maxTotalToe, minTotalToe, maxToot20Left, minToot20Left, maxToot20Right, minToot20Right, maxTootMaxLeft, minTootMaxLeft, maxTootMaxRight, minTootMaxRight, maxOutOfSquare, minOutOfSquare, maxRatio, minRatio, maxTwinSteerParallelism, minTwinSteerParallelism, c, null)); return; }
            // A fresh connection is opened for each call and disposed by the using block. A
            // database error is shown and swallowed, so the caller gets no signal that the update
            // failed.
            try
            {
                using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                {
                    connection.Open();

                    // Any value AxlesCriteriaSql.Update returns is discarded, so an id that
                    // matches no row looks the same to the caller as a successful update.
                    AxlesCriteriaSql.Update(axleCriteriaId, frameCriteriaId, maxTwinsteerPlay, minTwinsteerPlay, maxAxlePlay, minAxlePlay, driven, maxToeCentrePoint, minToeCentrePoint, name, manufacturer, model, comment, axleType, axleNumber, doMeasure, frontDistance, maxTotalToe, minTotalToe, maxToot20Left, minToot20Left, maxToot20Right, minToot20Right, maxTootMaxLeft, minTootMaxLeft, maxTootMaxRight, minTootMaxRight, maxOutOfSquare, minOutOfSquare, maxRatio, minRatio, maxTwinSteerParallelism, minTwinSteerParallelism, connection, null);
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                ErrorLog.ShowErrors(ex);
            }
        }


        /// <summary>
        /// Handler for the SQL Server adapter, set in InitializeComponent, with the same rule as
        /// SqLiteDataAdapter1_RowUpdated. A row inserted through the adapter stays Added, so a
        /// later adapter Update on the same rows sends it as an insert again unless the caller
        /// accepts it first.
        /// </summary>
        private void sqlDataAdapter1_RowUpdated(object sender, SqlRowUpdatedEventArgs e)
        {
            if (e.StatementType == System.Data.StatementType.Insert)
            {
                e.Status = System.Data.UpdateStatus.SkipCurrentRow;
            }
        }

        /// <summary>
        /// Method used to Update the given Axles Criteria.
        /// </summary>
        /// <param name="axleCriteria">The Axles Criteria Class Object.</param>
        public void Update(AxleCriteria axleCriteria)
        {
            // Rejected before any database work, matching Add(AxleCriteria).
            if (axleCriteria == null)
            {
                throw (new ArgumentNullException("axleCriteria"));
            }

            // Forwards every field, including AxleCriteriaId, which selects the row to change; the
            // object itself is not modified.
            Update(axleCriteria.AxleCriteriaId, axleCriteria.FrameCriteriaId, axleCriteria.MaxTwinsteerPlay, axleCriteria.MinTwinsteerPlay, axleCriteria.MaxAxlePlay, axleCriteria.MinAxlePlay, axleCriteria.Driven, axleCriteria.MaxToeCentrePoint, axleCriteria.MinToeCentrePoint, axleCriteria.Name, axleCriteria.Manufacturer, axleCriteria.Model, axleCriteria.Comment, axleCriteria.AxleType, axleCriteria.AxleNumber, axleCriteria.DoMeasure, axleCriteria.FrontDistance, axleCriteria.MaxTotalToe, axleCriteria.MinTotalToe, axleCriteria.MaxToot20Left, axleCriteria.MinToot20Left, axleCriteria.MaxToot20Right, axleCriteria.MinToot20Right, axleCriteria.MaxTootMaxLeft, axleCriteria.MinTootMaxLeft, axleCriteria.MaxTootMaxRight, axleCriteria.MinTootMaxRight, axleCriteria.MaxOutOfSquare, axleCriteria.MinOutOfSquare, axleCriteria.MaxRatio, axleCriteria.MinRatio, axleCriteria.MaxTwinSteerParallelism, axleCriteria.MinTwinSteerParallelism);
        }

        /// <summary>
        /// Method used to delete an Axles Criteria.
        /// </summary>
        /// <param name="axleCriteriaId">The Axle Criteria Identifier.</param>
        public void Delete(int axleCriteriaId)
        {
            // Same dispatch as the field-by-field Update: TableAccess.Lite handles the local file,
            // and the method returns before the SQL Server try block.
            if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => AxlesCriteriaSQLite.Delete(axleCriteriaId, c, null)); return; }
            // A database error is shown and swallowed. Deleting an identifier that does not exist
            // raises no error here.
            try
            {
                using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                {
                    connection.Open();

                    AxlesCriteriaSql.Delete(axleCriteriaId, connection, null);
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                ErrorLog.ShowErrors(ex);
            }
        }

        /// <summary>
        /// Method used to delete the entire Axles Criteria for the given Frame Criteria Identifier.
        /// </summary>
        /// <param name="frameCriteriaId">The Frame Criteria Identifier.</param>
        public void DeleteByFrameCriteria(int frameCriteriaId)
        {
            // Local-file mode goes through TableAccess.Lite; only the SQL Server path below shows
            // and swallows DbException.
            if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => AxlesCriteriaSQLite.DeleteAllByFrameCriteriaId(frameCriteriaId, c, null)); return; }
            // This removes every axle criterion under the frame in a single call. A database error
            // is shown and swallowed, so a partial or failed delete is not reported to the caller.
            try
            {
                using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                {
                    connection.Open();

                    AxlesCriteriaSql.DeleteAllByFrameCriteriaId(frameCriteriaId, connection, null);
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                ErrorLog.ShowErrors(ex);
            }
        }


        /// <summary>
        /// Method used to Find the Axles Criteria with the specified Identifier.
        /// </summary>
        /// <param name="axleCriteriaId">The Axle Criteria Identifier.</param>
        /// <returns>An AxleCriteria class object of the Axle Criteria.</returns>
        public AxleCriteria Find(int axleCriteriaId)
        {
            // Local-file mode reads through TableAccess.Lite and TableAccess.ReadOne, so the
            // column-by-column reading below applies only to SQL Server.
            if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => TableAccess.ReadOne<AxleCriteria>(AxlesCriteriaSQLite.Select(axleCriteriaId, c, null)), null);
            // Stays null when there is no matching row or when a database error is caught. Callers
            // must check for null before use.
            AxleCriteria axleCriteria = null;

            try
            {
                using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                {
                    connection.Open();

                    // The reader is disposed before the connection, because the using blocks are
                    // nested in that order.
                    using (SqlDataReader reader = AxlesCriteriaSql.Select(axleCriteriaId, connection, null))
                    {
                        // Creating the object only when rows exist is what keeps axleCriteria null
                        // when nothing matches.
                        if (reader.HasRows)
                        {
                            axleCriteria = new AxleCriteria();

                            // Every row read writes into the same object. If the procedure
                            // returned two rows, the second row's non-null columns overwrite the
                            // first's: Name "A" then "B" ends as "B", while a null Comment in the
                            // second row leaves the first row's Comment in place.
                            while (reader.Read())
                            {
                                // A DBNull column is skipped, so the property keeps the value
                                // AxleCriteria's constructor gave it.
                                if (reader["AxleCriteriaId"] != DBNull.Value)
                                {
                                    // Convert.ToInt32 throws OverflowException or
                                    // InvalidCastException on values it cannot convert. Neither is
                                    // a DbException, so they leave the method uncaught.
                                    axleCriteria.AxleCriteriaId = System.Convert.ToInt32(reader["AxleCriteriaId"]);
                                }
                                if (reader["FrameCriteriaId"] != DBNull.Value)
                                {
                                    axleCriteria.FrameCriteriaId = System.Convert.ToInt32(reader["FrameCriteriaId"]);
                                }
                                if (reader["MaxTwinsteerPlay"] != DBNull.Value)
                                {
                                    axleCriteria.MaxTwinsteerPlay = System.Convert.ToDouble(reader["MaxTwinsteerPlay"]);
                                }
                                if (reader["MinTwinsteerPlay"] != DBNull.Value)
                                {
                                    axleCriteria.MinTwinsteerPlay = System.Convert.ToDouble(reader["MinTwinsteerPlay"]);
                                }
                                if (reader["MaxAxlePlay"] != DBNull.Value)
                                {
                                    axleCriteria.MaxAxlePlay = System.Convert.ToDouble(reader["MaxAxlePlay"]);
                                }
                                if (reader["MinAxlePlay"] != DBNull.Value)
                                {
                                    axleCriteria.MinAxlePlay = System.Convert.ToDouble(reader["MinAxlePlay"]);
                                }
                                if (reader["Name"] != DBNull.Value)
                                {
                                    // Name, Manufacturer, Model and Comment go through
                                    // Convert.ToString, so a non-string column value becomes its
                                    // text form rather than being rejected.
                                    axleCriteria.Name = System.Convert.ToString(reader["Name"]);
                                }
                                if (reader["Manufacturer"] != DBNull.Value)
                                {
                                    axleCriteria.Manufacturer = System.Convert.ToString(reader["Manufacturer"]);
                                }
                                if (reader["Model"] != DBNull.Value)
                                {
                                    axleCriteria.Model = System.Convert.ToString(reader["Model"]);
                                }
                                if (reader["Comment"] != DBNull.Value)
                                {
                                    axleCriteria.Comment = System.Convert.ToString(reader["Comment"]);
                                }
                                if (reader["AxleType"] != DBNull.Value)
                                {
                                    axleCriteria.AxleType = System.Convert.ToInt32(reader["AxleType"]);
                                }
                                if (reader["AxleNumber"] != DBNull.Value)
                                {
                                    axleCriteria.AxleNumber = System.Convert.ToInt32(reader["AxleNumber"]);
                                }
                                if (reader["DoMeasure"] != DBNull.Value)
                                {
                                    // Convert.ToBoolean passes a bool through unchanged and maps a
                                    // number to true when it is non-zero: 0 gives false, and 1 or
                                    // 2 gives true. Driven below follows the same rule.
                                    axleCriteria.DoMeasure = System.Convert.ToBoolean(reader["DoMeasure"]);
                                }
                                if (reader["FrontDistance"] != DBNull.Value)
                                {
                                    axleCriteria.FrontDistance = System.Convert.ToDouble(reader["FrontDistance"]);
                                }
                                if (reader["MaxTotalToe"] != DBNull.Value)
                                {
                                    axleCriteria.MaxTotalToe = System.Convert.ToDouble(reader["MaxTotalToe"]);
                                }
                                if (reader["MinTotalToe"] != DBNull.Value)
                                {
                                    axleCriteria.MinTotalToe = System.Convert.ToDouble(reader["MinTotalToe"]);
                                }
                                if (reader["MaxToot20Left"] != DBNull.Value)
                                {
                                    axleCriteria.MaxToot20Left = System.Convert.ToDouble(reader["MaxToot20Left"]);
                                }
                                if (reader["MinToot20Left"] != DBNull.Value)
                                {
                                    axleCriteria.MinToot20Left = System.Convert.ToDouble(reader["MinToot20Left"]);
                                }
                                if (reader["MaxToot20Right"] != DBNull.Value)
                                {
                                    axleCriteria.MaxToot20Right = System.Convert.ToDouble(reader["MaxToot20Right"]);
                                }
                                if (reader["MinToot20Right"] != DBNull.Value)
                                {
                                    axleCriteria.MinToot20Right = System.Convert.ToDouble(reader["MinToot20Right"]);
                                }
                                if (reader["MaxTootMaxLeft"] != DBNull.Value)
                                {
                                    axleCriteria.MaxTootMaxLeft = System.Convert.ToDouble(reader["MaxTootMaxLeft"]);
                                }
                                if (reader["MinTootMaxLeft"] != DBNull.Value)
                                {
                                    axleCriteria.MinTootMaxLeft = System.Convert.ToDouble(reader["MinTootMaxLeft"]);
                                }
                                if (reader["MaxTootMaxRight"] != DBNull.Value)
                                {
                                    axleCriteria.MaxTootMaxRight = System.Convert.ToDouble(reader["MaxTootMaxRight"]);
                                }
                                if (reader["MinTootMaxRight"] != DBNull.Value)
                                {
                                    axleCriteria.MinTootMaxRight = System.Convert.ToDouble(reader["MinTootMaxRight"]);
                                }
                                if (reader["MaxOutOfSquare"] != DBNull.Value)
                                {
                                    axleCriteria.MaxOutOfSquare = System.Convert.ToDouble(reader["MaxOutOfSquare"]);
                                }
                                if (reader["MinOutOfSquare"] != DBNull.Value)
                                {
                                    axleCriteria.MinOutOfSquare = System.Convert.ToDouble(reader["MinOutOfSquare"]);
                                }
                                if (reader["MaxRatio"] != DBNull.Value)
                                {
                                    axleCriteria.MaxRatio = System.Convert.ToDouble(reader["MaxRatio"]);
                                }
                                if (reader["MinRatio"] != DBNull.Value)
                                {
                                    axleCriteria.MinRatio = System.Convert.ToDouble(reader["MinRatio"]);
                                }
                                if (reader["MaxTwinSteerParallelism"] != DBNull.Value)
                                {
                                    axleCriteria.MaxTwinSteerParallelism = System.Convert.ToDouble(reader["MaxTwinSteerParallelism"]);
                                }
                                if (reader["MinTwinSteerParallelism"] != DBNull.Value)
                                {
                                    axleCriteria.MinTwinSteerParallelism = System.Convert.ToDouble(reader["MinTwinSteerParallelism"]);
                                }
                                if (reader["Driven"] != DBNull.Value)
                                {
                                    axleCriteria.Driven = System.Convert.ToBoolean(reader["Driven"]);
                                }
                                if (reader["MaxToeCentrePoint"] != DBNull.Value)
                                {
                                    axleCriteria.MaxToeCentrePoint = System.Convert.ToDouble(reader["MaxToeCentrePoint"]);
                                }
                                if (reader["MinToeCentrePoint"] != DBNull.Value)
                                {
                                    axleCriteria.MinToeCentrePoint = System.Convert.ToDouble(reader["MinToeCentrePoint"]);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                // Shown and swallowed. If the error comes after the object was created, that
                // partly filled object is still returned.
                ErrorLog.ShowErrors(ex);
            }

            return axleCriteria;
        }

        /// <summary>
        /// Method used to return an array of Axles Criteria based on the given Frame Criteria Identifier.
        /// </summary>
        /// <param name="FrameCriteriaId">The Frame Criteria Identifier.</param>
        /// <returns>An array of AxleCriteria class objects.</returns>
        public AxleCriteria[] FindByFrame(int FrameCriteriaId)
        {
            // Starts empty, so no match or a caught database error gives an empty array, never null.
            // An exception in the middle of reading keeps the rows already added.
            System.Collections.ArrayList myArray = new System.Collections.ArrayList();

            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();

                        // Rows are kept in the order the procedure returns them; nothing here
                        // sorts them, by AxleNumber or otherwise.
                        using (SqlDataReader reader = AxlesCriteriaSql.SelectByFrameCriteriaId(FrameCriteriaId, connection, null))
                        {
                            // Each row gets its own object, unlike Find, so N rows give an array
                            // of N objects.
                            while (reader.Read())
                            {
                                AxleCriteria axleCriteria = new AxleCriteria();

                                // Same null-skipping rule as Find: a DBNull column leaves the
                                // property at its constructed value.
                                if (reader["AxleCriteriaId"] != DBNull.Value)
                                {
                                    axleCriteria.AxleCriteriaId = System.Convert.ToInt32(reader["AxleCriteriaId"]);
                                }
                                if (reader["FrameCriteriaId"] != DBNull.Value)
                                {
                                    axleCriteria.FrameCriteriaId = System.Convert.ToInt32(reader["FrameCriteriaId"]);
                                }
                                if (reader["MaxTwinsteerPlay"] != DBNull.Value)
                                {
                                    axleCriteria.MaxTwinsteerPlay = System.Convert.ToDouble(reader["MaxTwinsteerPlay"]);
                                }
                                if (reader["MinTwinsteerPlay"] != DBNull.Value)
                                {
                                    axleCriteria.MinTwinsteerPlay = System.Convert.ToDouble(reader["MinTwinsteerPlay"]);
                                }
                                if (reader["MaxAxlePlay"] != DBNull.Value)
                                {
                                    axleCriteria.MaxAxlePlay = System.Convert.ToDouble(reader["MaxAxlePlay"]);
                                }
                                if (reader["MinAxlePlay"] != DBNull.Value)
                                {
                                    axleCriteria.MinAxlePlay = System.Convert.ToDouble(reader["MinAxlePlay"]);
                                }
                                if (reader["Name"] != DBNull.Value)
                                {
                                    axleCriteria.Name = System.Convert.ToString(reader["Name"]);
                                }
                                if (reader["Manufacturer"] != DBNull.Value)
                                {
                                    axleCriteria.Manufacturer = System.Convert.ToString(reader["Manufacturer"]);
                                }
                                if (reader["Model"] != DBNull.Value)
                                {
                                    axleCriteria.Model = System.Convert.ToString(reader["Model"]);
                                }
                                if (reader["Comment"] != DBNull.Value)
                                {
                                    axleCriteria.Comment = System.Convert.ToString(reader["Comment"]);
                                }
                                if (reader["AxleType"] != DBNull.Value)
                                {
                                    axleCriteria.AxleType = System.Convert.ToInt32(reader["AxleType"]);
                                }
                                if (reader["AxleNumber"] != DBNull.Value)
                                {
                                    axleCriteria.AxleNumber = System.Convert.ToInt32(reader["AxleNumber"]);
                                }
                                if (reader["DoMeasure"] != DBNull.Value)
                                {
                                    axleCriteria.DoMeasure = System.Convert.ToBoolean(reader["DoMeasure"]);
                                }
                                if (reader["FrontDistance"] != DBNull.Value)
                                {
                                    axleCriteria.FrontDistance = System.Convert.ToDouble(reader["FrontDistance"]);
                                }
                                if (reader["MaxTotalToe"] != DBNull.Value)
                                {
                                    axleCriteria.MaxTotalToe = System.Convert.ToDouble(reader["MaxTotalToe"]);
                                }
                                if (reader["MinTotalToe"] != DBNull.Value)
                                {
                                    axleCriteria.MinTotalToe = System.Convert.ToDouble(reader["MinTotalToe"]);
                                }
                                if (reader["MaxToot20Left"] != DBNull.Value)
                                {
                                    axleCriteria.MaxToot20Left = System.Convert.ToDouble(reader["MaxToot20Left"]);
                                }
                                if (reader["MinToot20Left"] != DBNull.Value)
                                {
                                    axleCriteria.MinToot20Left = System.Convert.ToDouble(reader["MinToot20Left"]);
                                }
                                if (reader["MaxToot20Right"] != DBNull.Value)
                                {
                                    axleCriteria.MaxToot20Right = System.Convert.ToDouble(reader["MaxToot20Right"]);
                                }
                                if (reader["MinToot20Right"] != DBNull.Value)
                                {
                                    axleCriteria.MinToot20Right = System.Convert.ToDouble(reader["MinToot20Right"]);
                                }
                                if (reader["MaxTootMaxLeft"] != DBNull.Value)
                                {
                                    axleCriteria.MaxTootMaxLeft = System.Convert.ToDouble(reader["MaxTootMaxLeft"]);
                                }
                                if (reader["MinTootMaxLeft"] != DBNull.Value)
                                {
                                    axleCriteria.MinTootMaxLeft = System.Convert.ToDouble(reader["MinTootMaxLeft"]);
                                }
                                if (reader["MaxTootMaxRight"] != DBNull.Value)
                                {
                                    axleCriteria.MaxTootMaxRight = System.Convert.ToDouble(reader["MaxTootMaxRight"]);
                                }
                                if (reader["MinTootMaxRight"] != DBNull.Value)
                                {
                                    axleCriteria.MinTootMaxRight = System.Convert.ToDouble(reader["MinTootMaxRight"]);
                                }
                                if (reader["MaxOutOfSquare"] != DBNull.Value)
                                {
                                    axleCriteria.MaxOutOfSquare = System.Convert.ToDouble(reader["MaxOutOfSquare"]);
                                }
                                if (reader["MinOutOfSquare"] != DBNull.Value)
                                {
                                    axleCriteria.MinOutOfSquare = System.Convert.ToDouble(reader["MinOutOfSquare"]);
                                }
                                if (reader["MaxRatio"] != DBNull.Value)
                                {
                                    axleCriteria.MaxRatio = System.Convert.ToDouble(reader["MaxRatio"]);
                                }
                                if (reader["MinRatio"] != DBNull.Value)
                                {
                                    axleCriteria.MinRatio = System.Convert.ToDouble(reader["MinRatio"]);
                                }
                                if (reader["MaxTwinSteerParallelism"] != DBNull.Value)
                                {
                                    axleCriteria.MaxTwinSteerParallelism = System.Convert.ToDouble(reader["MaxTwinSteerParallelism"]);
                                }
                                if (reader["MinTwinSteerParallelism"] != DBNull.Value)
                                {
                                    axleCriteria.MinTwinSteerParallelism = System.Convert.ToDouble(reader["MinTwinSteerParallelism"]);
                                }
                                if (reader["Driven"] != DBNull.Value)
                                {
                                    axleCriteria.Driven = System.Convert.ToBoolean(reader["Driven"]);
                                }
                                if (reader["MaxToeCentrePoint"] != DBNull.Value)
                                {
                                    axleCriteria.MaxToeCentrePoint = System.Convert.ToDouble(reader["MaxToeCentrePoint"]);
                                }
                                if (reader["MinToeCentrePoint"] != DBNull.Value)
                                {
                                    axleCriteria.MinToeCentrePoint = System.Convert.ToDouble(reader["MinToeCentrePoint"]);
                                }
                                // The object is added only after all its columns are read. A
                                // conversion exception is not caught, so it ends the call without
                                // returning any array.
                                myArray.Add(axleCriteria);
                            }
                        }
                    }
                }
                else
                {
                    // The local-file reader is disposed here, but its connection comes from
                    // ConnectionManager and is left open. A SQLiteException is shown by the
                    // handler below.
                    using (SQLiteDataReader reader = AxlesCriteriaSQLite.SelectByFrameCriteriaId(FrameCriteriaId, ConnectionManager.GetSqLiteConnection(), null))
                    {
                        // The Convert calls below accept whatever numeric type the provider
                        // returns, as long as the value fits; an integer outside the Int32 range
                        // throws OverflowException.
                        while (reader.Read())
                        {
                            AxleCriteria axleCriteria = new AxleCriteria();

                            // This block repeats the SQL Server reader field for field, so the two
                            // must be changed together when a column is added, renamed or retyped.
                            if (reader["AxleCriteriaId"] != DBNull.Value)
                            {
                                axleCriteria.AxleCriteriaId = System.Convert.ToInt32(reader["AxleCriteriaId"]);
                            }
                            if (reader["FrameCriteriaId"] != DBNull.Value)
                            {
                                axleCriteria.FrameCriteriaId = System.Convert.ToInt32(reader["FrameCriteriaId"]);
                            }
                            if (reader["MaxTwinsteerPlay"] != DBNull.Value)
                            {
                                axleCriteria.MaxTwinsteerPlay = System.Convert.ToDouble(reader["MaxTwinsteerPlay"]);
                            }
                            if (reader["MinTwinsteerPlay"] != DBNull.Value)
                            {
                                axleCriteria.MinTwinsteerPlay = System.Convert.ToDouble(reader["MinTwinsteerPlay"]);
                            }
                            if (reader["MaxAxlePlay"] != DBNull.Value)
                            {
                                axleCriteria.MaxAxlePlay = System.Convert.ToDouble(reader["MaxAxlePlay"]);
                            }
                            if (reader["MinAxlePlay"] != DBNull.Value)
                            {
                                axleCriteria.MinAxlePlay = System.Convert.ToDouble(reader["MinAxlePlay"]);
                            }
                            if (reader["Name"] != DBNull.Value)
                            {
                                axleCriteria.Name = System.Convert.ToString(reader["Name"]);
                            }
                            if (reader["Manufacturer"] != DBNull.Value)
                            {
                                axleCriteria.Manufacturer = System.Convert.ToString(reader["Manufacturer"]);
                            }
                            if (reader["Model"] != DBNull.Value)
                            {
                                axleCriteria.Model = System.Convert.ToString(reader["Model"]);
                            }
                            if (reader["Comment"] != DBNull.Value)
                            {
                                axleCriteria.Comment = System.Convert.ToString(reader["Comment"]);
                            }
                            if (reader["AxleType"] != DBNull.Value)
                            {
                                axleCriteria.AxleType = System.Convert.ToInt32(reader["AxleType"]);
                            }
                            if (reader["AxleNumber"] != DBNull.Value)
                            {
                                axleCriteria.AxleNumber = System.Convert.ToInt32(reader["AxleNumber"]);
                            }
                            if (reader["DoMeasure"] != DBNull.Value)
                            {
                                // DoMeasure and Driven follow the same Convert.ToBoolean rule as
                                // in Find, so a stored 0 reads as false and any other number as
                                // true.
                                axleCriteria.DoMeasure = System.Convert.ToBoolean(reader["DoMeasure"]);
                            }
                            if (reader["FrontDistance"] != DBNull.Value)
                            {
                                axleCriteria.FrontDistance = System.Convert.ToDouble(reader["FrontDistance"]);
                            }
                            if (reader["MaxTotalToe"] != DBNull.Value)
                            {
                                axleCriteria.MaxTotalToe = System.Convert.ToDouble(reader["MaxTotalToe"]);
                            }
                            if (reader["MinTotalToe"] != DBNull.Value)
                            {
                                axleCriteria.MinTotalToe = System.Convert.ToDouble(reader["MinTotalToe"]);
                            }
                            if (reader["MaxToot20Left"] != DBNull.Value)
                            {
                                axleCriteria.MaxToot20Left = System.Convert.ToDouble(reader["MaxToot20Left"]);
                            }
                            if (reader["MinToot20Left"] != DBNull.Value)
                            {
                                axleCriteria.MinToot20Left = System.Convert.ToDouble(reader["MinToot20Left"]);
                            }
                            if (reader["MaxToot20Right"] != DBNull.Value)
                            {
                                axleCriteria.MaxToot20Right = System.Convert.ToDouble(reader["MaxToot20Right"]);
                            }
                            if (reader["MinToot20Right"] != DBNull.Value)
                            {
                                axleCriteria.MinToot20Right = System.Convert.ToDouble(reader["MinToot20Right"]);
                            }
                            if (reader["MaxTootMaxLeft"] != DBNull.Value)
                            {
                                axleCriteria.MaxTootMaxLeft = System.Convert.ToDouble(reader["MaxTootMaxLeft"]);
                            }
                            if (reader["MinTootMaxLeft"] != DBNull.Value)
                            {
                                axleCriteria.MinTootMaxLeft = System.Convert.ToDouble(reader["MinTootMaxLeft"]);
                            }
                            if (reader["MaxTootMaxRight"] != DBNull.Value)
                            {
                                axleCriteria.MaxTootMaxRight = System.Convert.ToDouble(reader["MaxTootMaxRight"]);
                            }
                            if (reader["MinTootMaxRight"] != DBNull.Value)
                            {
                                axleCriteria.MinTootMaxRight = System.Convert.ToDouble(reader["MinTootMaxRight"]);
                            }
                            if (reader["MaxOutOfSquare"] != DBNull.Value)
                            {
                                axleCriteria.MaxOutOfSquare = System.Convert.ToDouble(reader["MaxOutOfSquare"]);
                            }
                            if (reader["MinOutOfSquare"] != DBNull.Value)
                            {
                                axleCriteria.MinOutOfSquare = System.Convert.ToDouble(reader["MinOutOfSquare"]);
                            }
                            if (reader["MaxRatio"] != DBNull.Value)
                            {
                                axleCriteria.MaxRatio = System.Convert.ToDouble(reader["MaxRatio"]);
                            }
                            if (reader["MinRatio"] != DBNull.Value)
                            {
                                axleCriteria.MinRatio = System.Convert.ToDouble(reader["MinRatio"]);
                            }
                            if (reader["MaxTwinSteerParallelism"] != DBNull.Value)
                            {
                                axleCriteria.MaxTwinSteerParallelism = System.Convert.ToDouble(reader["MaxTwinSteerParallelism"]);
                            }
                            if (reader["MinTwinSteerParallelism"] != DBNull.Value)
                            {
                                axleCriteria.MinTwinSteerParallelism = System.Convert.ToDouble(reader["MinTwinSteerParallelism"]);
                            }
                            if (reader["Driven"] != DBNull.Value)
                            {
                                axleCriteria.Driven = System.Convert.ToBoolean(reader["Driven"]);
                            }
                            if (reader["MaxToeCentrePoint"] != DBNull.Value)
                            {
                                axleCriteria.MaxToeCentrePoint = System.Convert.ToDouble(reader["MaxToeCentrePoint"]);
                            }
                            if (reader["MinToeCentrePoint"] != DBNull.Value)
                            {
                                axleCriteria.MinToeCentrePoint = System.Convert.ToDouble(reader["MinToeCentrePoint"]);
                            }
                            myArray.Add(axleCriteria);
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                // Catches SqlException and SQLiteException alike, since both derive from
                // DbException.
                ErrorLog.ShowErrors(ex);
            }

            // ToArray with the element type builds a typed AxleCriteria[]; zero rows give an array
            // of length 0.
            return (AxleCriteria[])myArray.ToArray(typeof(AxleCriteria));
        }

        /// <summary>
        /// Fills the given dataset with the AxlesCriteria table.
        /// </summary>
        /// <param name="dataset">The dataset to fill.</param>
        /// <returns>The number of rows added.</returns>
        public int Fill(DataSet dataset)
        {
            int returnValue = 0;

            // The adapter opens its connection for Fill when it is closed and closes it again
            // afterwards, so no explicit Open is needed here, unlike in the Update overloads.
            try
            {
                // Fill adds to or merges into the "AxlesCriteria" table of the given DataSet,
                // creating the table if it does not exist. Database errors are caught and shown.
                returnValue = DatabaseSettings.MSSQL ? this.sqlDataAdapter1.Fill(dataset, "AxlesCriteria") : this.sqLiteDataAdapter1.Fill(dataset, "AxlesCriteria");
            }
            catch (System.Data.Common.DbException ex)
            {
                ErrorLog.ShowErrors(ex);
            }
            // 0 both when nothing was read and when a database error was caught.
            return returnValue;
        }

        /// <summary>
        /// The Update method is called to save changes made to the
        /// dataset back to the database.
        /// </summary>
        /// <param name="dataset">The dataset that has the information for the sql statement.</param>
        /// <returns>The number of records updated.</returns>
        public int Update(DataSet dataset)
        {
            // In local-file mode the changed rows of the AxlesCriteria table are collected by
            // TableAccess.Changes and passed to the Update overload that matches what it returns;
            // the SQLite adapter is bypassed for saving.
            if (!DatabaseSettings.MSSQL) return Update(TableAccess.Changes(dataset, "AxlesCriteria"));
            int returnValue = 0;

            try
            {
                // Opening the connection once up front keeps it open across every row's command,
                // instead of letting the adapter open and close it.
                this.sqlConnection1.Open();

                // Rows are sent as inserts, updates or deletes according to their RowState. A
                // DBConcurrencyException, raised when a command reports zero affected rows, is not
                // a DbException, so it passes through once the finally block has closed the
                // connection.
                returnValue = this.sqlDataAdapter1.Update(dataset, "AxlesCriteria");
            }
            catch (System.Data.Common.DbException ex)
            {
                // Shown and swallowed, leaving returnValue at 0.
                ErrorLog.ShowErrors(ex);
            }
            finally
            {
                // Runs on success and on any exception, so this method does not leave
                // sqlConnection1 open.
                sqlConnection1.Close();
            }

            // 0 when a database error was caught, which also means some rows may already have been
            // saved before the failure.
            return returnValue;
        }


        /// <summary>
        /// The Update method is called to save changes made to the
        /// datatable back to the database.
        /// </summary>
        /// <param name="dataTable">The datatable that has the information for the sql statement.</param>
        /// <returns>The number of records updated.</returns>
        public int Update(DataTable dataTable)
        {
            // Same local-file rerouting as the DataSet overload, but using only this table's
            // changes.
            if (!DatabaseSettings.MSSQL) return Update(TableAccess.Changes(dataTable));
            int returnValue = 0;

            try
            {
                // Opened explicitly for the same reason as in the DataSet overload: one open
                // connection serves every row's command.
                this.sqlConnection1.Open();

                returnValue = this.sqlDataAdapter1.Update(dataTable);
            }
            catch (System.Data.Common.DbException ex)
            {
                // Shown and swallowed. As with the DataSet overload, rows sent before the error
                // may already be saved.
                ErrorLog.ShowErrors(ex);
            }
            finally
            {
                sqlConnection1.Close();
            }

            return returnValue;
        }

        /// <summary>
        /// Saves an array of rows. In SQL Server mode this goes through the adapter and its stored
        /// procedures. In local-file mode each row is dispatched by its RowState to Add, Update or
        /// Delete. Returns the adapter's count in SQL Server mode and the array length in
        /// local-file mode; returns 0 when a database error is caught.
        /// </summary>
        public int Update(DataRow[] dataRows)
        {
            // Stays 0 when a database error is caught, even if some rows were saved before it.
            int returnValue = 0;

            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    this.sqlConnection1.Open();

                    // The adapter works through the array in order, using the same insert-skipping
                    // handler and the same concurrency behaviour as the DataSet overload.
                    returnValue = this.sqlDataAdapter1.Update(dataRows);
                }
                else
                {
                    // The null check sits inside the local-file branch only. On the SQL Server
                    // branch a null array goes straight to the adapter, and any exception it
                    // throws is not a database error, so it is not caught here.
                    if (dataRows == null)
                    {
                        throw (new ArgumentNullException("axleCriteria"));
                    }

                    // Each element is cast to the typed AxlesCriteriaRow; a row of any other type
                    // throws InvalidCastException, which is not caught here.
                    foreach (CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject.AxlesCriteriaRow row in dataRows)
                    {
                        // Only Added, Modified and Deleted rows are handled; Unchanged and
                        // Detached rows fall to the default branch.
                        switch (row.RowState)
                        {
                            case DataRowState.Added:
                                // The new key is written back and the row accepted, unless the
                                // insert failed (-1).
                                int newAxleCriteriaId = this.Add(row.FrameCriteriaId, row.MaxTwinsteerPlay, row.MinTwinsteerPlay, row.MaxAxlePlay, row.MinAxlePlay, row.Driven, row.MaxToeCentrePoint, row.MinToeCentrePoint, row.Name, row.Manufacturer, row.Model, row.Comment, row.AxleType, row.AxleNumber, row.DoMeasure, row.FrontDistance, row.MaxTotalToe, row.MinTotalToe, row.MaxToot20Left, row.MinToot20Left, row.MaxToot20Right, row.MinToot20Right, row.MaxTootMaxLeft, row.MinTootMaxLeft, row.MaxTootMaxRight, row.MinTootMaxRight, row.MaxOutOfSquare, row.MinOutOfSquare, row.MaxRatio, row.MinRatio, row.MaxTwinSteerParallelism, row.MinTwinSteerParallelism);
                                // A failed insert leaves the row Added with its old key, so it is
                                // sent again on the next save, yet it still counts toward the
                                // total returned below.
                                if (newAxleCriteriaId != -1) { row.AxleCriteriaId = newAxleCriteriaId; row.AcceptChanges(); }
                                break;
                            case DataRowState.Modified:
                                // The row is not accepted after this call, and an error swallowed
                                // inside Update is not seen here, so the row counts toward the
                                // total either way.
                                this.Update(row.AxleCriteriaId, row.FrameCriteriaId, row.MaxTwinsteerPlay, row.MinTwinsteerPlay, row.MaxAxlePlay, row.MinAxlePlay, row.Driven, row.MaxToeCentrePoint, row.MinToeCentrePoint, row.Name, row.Manufacturer, row.Model, row.Comment, row.AxleType, row.AxleNumber, row.DoMeasure, row.FrontDistance, row.MaxTotalToe, row.MinTotalToe, row.MaxToot20Left, row.MinToot20Left, row.MaxToot20Right, row.MinToot20Right, row.MaxTootMaxLeft, row.MinTootMaxLeft, row.MaxTootMaxRight, row.MinTootMaxRight, row.MaxOutOfSquare, row.MinOutOfSquare, row.MaxRatio, row.MinRatio, row.MaxTwinSteerParallelism, row.MinTwinSteerParallelism);
                                break;
                            case DataRowState.Deleted:
                                // A Deleted row throws when its current values are read, so the
                                // key comes from the Original version through the indexer rather
                                // than the typed property.
                                this.Delete(System.Convert.ToInt32(row["AxleCriteriaId", DataRowVersion.Original]));
                                break;
                            default:
                                // SQLiteException is a DbException, so this is caught below: the
                                // error is shown and 0 is returned, while rows earlier in the
                                // array have already been saved. For example, [Added, Unchanged]
                                // inserts the first row and then returns 0.
                                throw (new SQLiteException("Invalid row state"));
                        }
                    }
                    // This is the number of rows passed in, not the number of records the database
                    // reported as changed. Only added rows are accepted here, so the caller still
                    // sees the other rows as Modified or Deleted.
                    returnValue = dataRows.Length;
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                // Add catches its own DbException before it can reach this handler, so a failed
                // insert does not end the loop.
                ErrorLog.ShowErrors(ex);
            }
            finally
            {
                // Only the SQL Server branch opened sqlConnection1, so only it closes it; in
                // local-file mode the field is null.
                if (DatabaseSettings.MSSQL)
                {
                    sqlConnection1.Close();
                }
            }
            return returnValue;
        }

        #endregion
    }

}
