/*
 * Reads and writes rows of the Frames table on either SQL Server or SQLite, chosen by
 * DatabaseSettings.MSSQL. The constructor reads that flag once and sets up only one backend's
 * adapters, while every data method reads the flag again on each call. Row-level methods (Add,
 * Update, Find, FindFrames, Delete) pass a connection to FramesSql or FramesSQLite and copy reader
 * columns into Frame objects. DataSet-level methods (Fill, Update) use the adapters on SQL Server,
 * and on SQLite they use adapter 1, TableAccess, or a replay of each row through the row-level
 * methods. Database errors of type DbException are handed to ErrorLog.ShowErrors, and the method
 * then returns a default (-1, 0, null or an empty array) instead of throwing, so the flag must be
 * set before construction and left unchanged afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using NORVEDEX.Logging.Core;
using CALVENIA.HomeBase.cs;
using static CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// Summary description for Frames.
    /// </summary>
    public class Frames : Component, IFrames
    {
        /// <summary>
        /// Whole-table adapter for SQL Server. Fill(DataSet) and both DataSet-level Update
        /// overloads use it, and its RowUpdated handler is attached in InitializeComponent.
        /// </summary>
        private SqlDataAdapter sqlDataAdapter1;
        /// <summary>
        /// Runs the select stored procedure for the whole table. Apart from the return value it
        /// takes no parameters.
        /// </summary>
        private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
        private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
        private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
        /// <summary>
        /// Delete procedure. Apart from the return value, its input parameters come only from
        /// DataRowVersion.Original, because a deleted row has no Current values.
        /// </summary>
        private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
        /// <summary>
        /// Shared by all eight SQL Server commands. Only the adapter paths use it; Update(DataSet)
        /// and Update(DataRow[]) open and close it explicitly around a batch.
        /// </summary>
        private System.Data.SqlClient.SqlConnection sqlConnection1;
        private SqlDataAdapter sqlDataAdapter2;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
        private System.Data.SqlClient.SqlCommand sqlInsertCommand2;
        private System.Data.SqlClient.SqlCommand sqlUpdateCommand2;
        private System.Data.SqlClient.SqlCommand sqlDeleteCommand2;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// These SQLite objects are built by field initializers on every construction, before the
        /// constructor body runs, even when the SQL Server path is chosen and they are never
        /// configured.
        /// </summary>
        SQLiteDataAdapter sqLiteDataAdapter1 = new SQLiteDataAdapter();

        /// <summary>
        /// Only the select commands of the two SQLite adapters get command text and a connection in
        /// the constructor.
        /// </summary>
        SQLiteCommand sqLiteSelectCommand1 = new SQLiteCommand();
        SQLiteCommand sqLiteInsertCommand1 = new SQLiteCommand();
        SQLiteCommand sqLiteUpdateCommand1 = new SQLiteCommand();
        SQLiteCommand sqLiteDeleteCommand1 = new SQLiteCommand();
        SQLiteDataAdapter sqLiteDataAdapter2 = new SQLiteDataAdapter();

        SQLiteCommand sqLiteSelectCommand2 = new SQLiteCommand();
        SQLiteCommand sqLiteInsertCommand2 = new SQLiteCommand();
        SQLiteCommand sqLiteUpdateCommand2 = new SQLiteCommand();
        SQLiteCommand sqLiteDeleteCommand2 = new SQLiteCommand();

        #region Constructors
        /// <summary>
        /// Adding to the container ties this component's disposal to the container's lifetime.
        /// </summary>
        public Frames(System.ComponentModel.IContainer container)
            : this()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            container.Add(this);
        }

        /// <summary>
        /// Both constructors end here. The container overload runs this body first and then
        /// registers the instance for disposal.
        /// </summary>
        public Frames()
        {
            // The backend is chosen once, here. Only the SQL Server adapters or only the SQLite
            // adapters are configured, so changing DatabaseSettings.MSSQL after construction
            // leaves this instance with unset commands for the other backend.
            if (DatabaseSettings.MSSQL == true)
            {
                // Must run before the ConnectionString assignment below, because sqlConnection1 is
                // created inside InitializeComponent. Without this call, every sql field stays
                // null.
                InitializeComponent();
                // AddWithKey brings the primary key into the DataSet on Fill, so filling the same
                // table again merges rows by key instead of appending duplicates.
                sqlDataAdapter2.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                sqlDataAdapter1.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                // The shared connection is used only by the adapters. Add, Update, Find and Delete
                // open their own connection per call on the SQL Server path.
                this.sqlConnection1.ConnectionString =
                    ConnectionManager.ConnectionString;
            }
            else
            {

                #region sqlsel1
                // Lists the same 17 columns, by the same names, that the table mapping and the
                // reader loops in Find and FindFrames use. A column renamed here must be renamed
                // in all of them.
                this.sqLiteSelectCommand1.CommandText = "SELECT FrameId, OrderDetailId, Adjustment, FrameNumber, " +
                    "FrameType, ScaleDist, HorsiontalRef, VerticalRef, Parallelism, TwistLeft, TwistRight, DrvPosFrLeft, " +
                    "DrvPosFrRight, DrvPosBkLeft, DrvPosBkRight, Calibrated, HightCheck FROM Frames";
                this.sqLiteSelectCommand1.CommandType = CommandType.Text;
                // Each SQLite command takes its connection from ConnectionManager at construction
                // time, rather than opening a new one per call as the SQL Server path does.
                this.sqLiteSelectCommand1.Connection = ConnectionManager.GetSqLiteConnection();
                #endregion

                #region da1
                // 
                // sqLiteDataAdapter1
                // 
                this.sqLiteDataAdapter1.DeleteCommand = this.sqLiteDeleteCommand1;
                // Adapter 1 uses the SQLite commands for insert, update and delete.
                // Update(DataRow[]) on SQLite writes row by row through Add, Update and Delete
                // instead of calling this adapter.
                this.sqLiteDataAdapter1.InsertCommand = this.sqLiteInsertCommand1;
                this.sqLiteDataAdapter1.SelectCommand = this.sqLiteSelectCommand1;
                // The mapping is keyed by the default source name "Table". Fill in this class
                // passes "Frames" as the source table, which has no mapping, so by the default
                // pass-through the rows land in a DataTable named "Frames" with unchanged column
                // names either way.
                this.sqLiteDataAdapter1.TableMappings.AddRange(
                    new System.Data.Common.DataTableMapping[] {
                        new System.Data.Common.DataTableMapping("Table", "Frames", new System.Data.Common.DataColumnMapping[] {
                            new System.Data.Common.DataColumnMapping("FrameId", "FrameId"),
                            new System.Data.Common.DataColumnMapping("OrderDetailId", "OrderDetailId"),
                            new System.Data.Common.DataColumnMapping("Adjustment", "Adjustment"),
                            new System.Data.Common.DataColumnMapping("FrameNumber", "FrameNumber"),
                            new System.Data.Common.DataColumnMapping("FrameType", "FrameType"),
                            new System.Data.Common.DataColumnMapping("ScaleDist", "ScaleDist"),
                            new System.Data.Common.DataColumnMapping("HorsiontalRef", "HorsiontalRef"),
                            new System.Data.Common.DataColumnMapping("VerticalRef", "VerticalRef"),
                            new System.Data.Common.DataColumnMapping("Parallelism", "Parallelism"),
                            new System.Data.Common.DataColumnMapping("TwistLeft", "TwistLeft"),
                            new System.Data.Common.DataColumnMapping("TwistRight", "TwistRight"),
                            new System.Data.Common.DataColumnMapping("DrvPosFrLeft", "DrvPosFrLeft"),
                            new System.Data.Common.DataColumnMapping("DrvPosFrRight", "DrvPosFrRight"),
                            new System.Data.Common.DataColumnMapping("DrvPosBkLeft", "DrvPosBkLeft"),
                            new System.Data.Common.DataColumnMapping("DrvPosBkRight", "DrvPosBkRight"),
                            new System.Data.Common.DataColumnMapping("Calibrated", "Calibrated"),
                            new System.Data.Common.DataColumnMapping("HightCheck", "HightCheck")})});
                this.sqLiteDataAdapter1.UpdateCommand = this.sqLiteUpdateCommand1;
                #endregion

                #region sqlsel2
                // Same 17 columns as the whole-table select, filtered by @OrderDetailId.
                this.sqLiteSelectCommand2.CommandText = "SELECT FrameId, OrderDetailId, Adjustment, FrameNumber, " +
                    "FrameType, ScaleDist, HorsiontalRef, VerticalRef, Parallelism, TwistLeft, TwistRight, DrvPosFrLeft, " +
                    "DrvPosFrRight, DrvPosBkLeft, DrvPosBkRight, Calibrated, HightCheck " +
                    "FROM Frames WHERE (OrderDetailId = @OrderDetailId);";
                this.sqLiteSelectCommand2.CommandType = CommandType.Text;
                // Like the first select, this takes its connection from ConnectionManager at
                // construction time.
                this.sqLiteSelectCommand2.Connection = ConnectionManager.GetSqLiteConnection(); ;
                #endregion
                #region da2
                this.sqLiteDataAdapter2.DeleteCommand = this.sqLiteDeleteCommand2;
                this.sqLiteDataAdapter2.InsertCommand = this.sqLiteInsertCommand2;
                this.sqLiteDataAdapter2.SelectCommand = this.sqLiteSelectCommand2;
                // Maps the default source name to a table named after the SQL Server stored
                // procedure, matching the SQL Server adapter 2 set up in InitializeComponent.
                this.sqLiteDataAdapter2.TableMappings.AddRange(
                    new System.Data.Common.DataTableMapping[] {
                        new System.Data.Common.DataTableMapping("Table", "spnet_FrameByOrderDetailSelectCommand",
                        new System.Data.Common.DataColumnMapping[] {
                            new System.Data.Common.DataColumnMapping("FrameId", "FrameId"),
                            new System.Data.Common.DataColumnMapping("OrderDetailId", "OrderDetailId"),
                            new System.Data.Common.DataColumnMapping("Adjustment", "Adjustment"),
                            new System.Data.Common.DataColumnMapping("FrameNumber", "FrameNumber"),
                            new System.Data.Common.DataColumnMapping("FrameType", "FrameType"),
                            new System.Data.Common.DataColumnMapping("ScaleDist", "ScaleDist"),
                            new System.Data.Common.DataColumnMapping("HorsiontalRef", "HorsiontalRef"),
                            new System.Data.Common.DataColumnMapping("VerticalRef", "VerticalRef"),
                            new System.Data.Common.DataColumnMapping("Parallelism", "Parallelism"),
                            new System.Data.Common.DataColumnMapping("TwistLeft", "TwistLeft"),
                            new System.Data.Common.DataColumnMapping("TwistRight", "TwistRight"),
                            new System.Data.Common.DataColumnMapping("DrvPosFrLeft", "DrvPosFrLeft"),
                            new System.Data.Common.DataColumnMapping("DrvPosFrRight", "DrvPosFrRight"),
                            new System.Data.Common.DataColumnMapping("DrvPosBkLeft", "DrvPosBkLeft"),
                            new System.Data.Common.DataColumnMapping("DrvPosBkRight", "DrvPosBkRight"),
                            new System.Data.Common.DataColumnMapping("Calibrated", "Calibrated"),
                            new System.Data.Common.DataColumnMapping("HightCheck", "HightCheck")})});
                this.sqLiteDataAdapter2.UpdateCommand = this.sqLiteUpdateCommand2;
                // With AddWithKey, a repeated fill merges rows by primary key instead of appending
                // them, as it does on the SQL Server adapters.
                sqLiteDataAdapter2.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                #endregion
                sqLiteDataAdapter1.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                // Only adapter 1 gets the insert handler, because Update(DataSet) and
                // Update(DataRow[]) use adapter 1 alone.
                this.sqLiteDataAdapter1.RowUpdated += new System.EventHandler<System.Data.Common.RowUpdatedEventArgs>(this.SqLiteDataAdapter1_RowUpdated);
            }
        }

        /// <summary>
        /// After an insert through the adapter, the row is skipped for AcceptChanges and stays in
        /// the Added state. Any identity value it got is therefore not committed into the DataSet
        /// by this call.
        /// </summary>
        private void SqLiteDataAdapter1_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e)
        {
            // Update and delete statements leave the status unchanged, so those rows are accepted
            // as usual.
            if (e.StatementType == StatementType.Insert)
            {
                e.Status = UpdateStatus.SkipCurrentRow;
            }
        }


        #endregion

        #region Destructors
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here. The adapters and commands created in
            // field initializers are not added to it.
            if (disposing)
            {
                // components is assigned only in its field initializer, so this check guards the
                // case where it is still null.
                if (components != null)
                    components.Dispose();
            }
            // Component.Dispose removes the instance from its container site and raises Disposed.
            // This runs whether or not disposing is true.
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
        {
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
            this.sqlDataAdapter1.TableMappings.AddRange(
                new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "Frames", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("FrameId", "FrameId"),
                        new System.Data.Common.DataColumnMapping("OrderDetailId", "OrderDetailId"),
                        new System.Data.Common.DataColumnMapping("Adjustment", "Adjustment"),
                        new System.Data.Common.DataColumnMapping("FrameNumber", "FrameNumber"),
                        new System.Data.Common.DataColumnMapping("FrameType", "FrameType"),
                        new System.Data.Common.DataColumnMapping("ScaleDist", "ScaleDist"),
                        new System.Data.Common.DataColumnMapping("HorsiontalRef", "HorsiontalRef"),
                        new System.Data.Common.DataColumnMapping("VerticalRef", "VerticalRef"),
                        new System.Data.Common.DataColumnMapping("Parallelism", "Parallelism"),
                        new System.Data.Common.DataColumnMapping("TwistLeft", "TwistLeft"),
                        new System.Data.Common.DataColumnMapping("TwistRight", "TwistRight"),
                        new System.Data.Common.DataColumnMapping("DrvPosFrLeft", "DrvPosFrLeft"),
                        new System.Data.Common.DataColumnMapping("DrvPosFrRight", "DrvPosFrRight"),
                        new System.Data.Common.DataColumnMapping("DrvPosBkLeft", "DrvPosBkLeft"),
                        new System.Data.Common.DataColumnMapping("DrvPosBkRight", "DrvPosBkRight"),
                        new System.Data.Common.DataColumnMapping("Calibrated", "Calibrated"),
                        new System.Data.Common.DataColumnMapping("HightCheck", "HightCheck")})});
            this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
            this.sqlDataAdapter1.RowUpdated += new SqlRowUpdatedEventHandler(this.sqlDataAdapter1_RowUpdated);
            // 
            // sqlDeleteCommand1
            // 
            this.sqlDeleteCommand1.CommandText = "[spnet_FramesDeleteCommand]";
            this.sqlDeleteCommand1.CommandType = CommandType.StoredProcedure;
            this.sqlDeleteCommand1.Connection = this.sqlConnection1;
            this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                    new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
                    new System.Data.SqlClient.SqlParameter("@Original_FrameId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FrameId", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_Adjustment", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "Adjustment", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_Calibrated", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "Calibrated", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_DrvPosBkLeft", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "DrvPosBkLeft", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_DrvPosBkRight", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "DrvPosBkRight", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_DrvPosFrLeft", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "DrvPosFrLeft", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_DrvPosFrRight", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "DrvPosFrRight", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_FrameNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FrameNumber", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_FrameType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FrameType", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_HightCheck", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "HightCheck", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_HorsiontalRef", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "HorsiontalRef", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_OrderDetailId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "OrderDetailId", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_Parallelism", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Parallelism", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_ScaleDist", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "ScaleDist", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_TwistLeft", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "TwistLeft", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_TwistRight", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "TwistRight", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_VerticalRef", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "VerticalRef", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = "[spnet_FramesInsertCommand]";
            this.sqlInsertCommand1.CommandType = CommandType.StoredProcedure;
            this.sqlInsertCommand1.Connection = this.sqlConnection1;
            this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                    new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
                    new System.Data.SqlClient.SqlParameter("@OrderDetailId", System.Data.SqlDbType.Int, 4, "OrderDetailId"),
                    new System.Data.SqlClient.SqlParameter("@Adjustment", System.Data.SqlDbType.Int, 4, "Adjustment"),
                    new System.Data.SqlClient.SqlParameter("@FrameNumber", System.Data.SqlDbType.Int, 4, "FrameNumber"),
                    new System.Data.SqlClient.SqlParameter("@FrameType", System.Data.SqlDbType.Int, 4, "FrameType"),
                    new System.Data.SqlClient.SqlParameter("@ScaleDist", System.Data.SqlDbType.Float, 8, "ScaleDist"),
                    new System.Data.SqlClient.SqlParameter("@HorsiontalRef", System.Data.SqlDbType.Int, 4, "HorsiontalRef"),
                    new System.Data.SqlClient.SqlParameter("@VerticalRef", System.Data.SqlDbType.Int, 4, "VerticalRef"),
                    new System.Data.SqlClient.SqlParameter("@Parallelism", System.Data.SqlDbType.Float, 8, "Parallelism"),
                    new System.Data.SqlClient.SqlParameter("@TwistLeft", System.Data.SqlDbType.Int, 4, "TwistLeft"),
                    new System.Data.SqlClient.SqlParameter("@TwistRight", System.Data.SqlDbType.Int, 4, "TwistRight"),
                    new System.Data.SqlClient.SqlParameter("@DrvPosFrLeft", System.Data.SqlDbType.Int, 4, "DrvPosFrLeft"),
                    new System.Data.SqlClient.SqlParameter("@DrvPosFrRight", System.Data.SqlDbType.Int, 4, "DrvPosFrRight"),
                    new System.Data.SqlClient.SqlParameter("@DrvPosBkLeft", System.Data.SqlDbType.Int, 4, "DrvPosBkLeft"),
                    new System.Data.SqlClient.SqlParameter("@DrvPosBkRight", System.Data.SqlDbType.Int, 4, "DrvPosBkRight"),
                    new System.Data.SqlClient.SqlParameter("@Calibrated", System.Data.SqlDbType.Bit, 1, "Calibrated"),
                    new System.Data.SqlClient.SqlParameter("@HightCheck", System.Data.SqlDbType.Bit, 1, "HightCheck")});
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = "[spnet_FramesSelectCommand]";
            this.sqlSelectCommand1.CommandType = CommandType.StoredProcedure;
            this.sqlSelectCommand1.Connection = this.sqlConnection1;
            this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                    new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null)});
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = "[spnet_FramesUpdateCommand]";
            this.sqlUpdateCommand1.CommandType = CommandType.StoredProcedure;
            this.sqlUpdateCommand1.Connection = this.sqlConnection1;
            this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                    new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
                    new System.Data.SqlClient.SqlParameter("@OrderDetailId", System.Data.SqlDbType.Int, 4, "OrderDetailId"),
                    new System.Data.SqlClient.SqlParameter("@Adjustment", System.Data.SqlDbType.Int, 4, "Adjustment"),
                    new System.Data.SqlClient.SqlParameter("@FrameNumber", System.Data.SqlDbType.Int, 4, "FrameNumber"),
                    new System.Data.SqlClient.SqlParameter("@FrameType", System.Data.SqlDbType.Int, 4, "FrameType"),
                    new System.Data.SqlClient.SqlParameter("@ScaleDist", System.Data.SqlDbType.Float, 8, "ScaleDist"),
                    new System.Data.SqlClient.SqlParameter("@HorsiontalRef", System.Data.SqlDbType.Int, 4, "HorsiontalRef"),
                    new System.Data.SqlClient.SqlParameter("@VerticalRef", System.Data.SqlDbType.Int, 4, "VerticalRef"),
                    new System.Data.SqlClient.SqlParameter("@Parallelism", System.Data.SqlDbType.Float, 8, "Parallelism"),
                    new System.Data.SqlClient.SqlParameter("@TwistLeft", System.Data.SqlDbType.Int, 4, "TwistLeft"),
                    new System.Data.SqlClient.SqlParameter("@TwistRight", System.Data.SqlDbType.Int, 4, "TwistRight"),
                    new System.Data.SqlClient.SqlParameter("@DrvPosFrLeft", System.Data.SqlDbType.Int, 4, "DrvPosFrLeft"),
                    new System.Data.SqlClient.SqlParameter("@DrvPosFrRight", System.Data.SqlDbType.Int, 4, "DrvPosFrRight"),
                    new System.Data.SqlClient.SqlParameter("@DrvPosBkLeft", System.Data.SqlDbType.Int, 4, "DrvPosBkLeft"),
                    new System.Data.SqlClient.SqlParameter("@DrvPosBkRight", System.Data.SqlDbType.Int, 4, "DrvPosBkRight"),
                    new System.Data.SqlClient.SqlParameter("@Calibrated", System.Data.SqlDbType.Bit, 1, "Calibrated"),
                    new System.Data.SqlClient.SqlParameter("@HightCheck", System.Data.SqlDbType.Bit, 1, "HightCheck"),
                    new System.Data.SqlClient.SqlParameter("@Original_FrameId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FrameId", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_Adjustment", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "Adjustment", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_Calibrated", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "Calibrated", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_DrvPosBkLeft", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "DrvPosBkLeft", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_DrvPosBkRight", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "DrvPosBkRight", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_DrvPosFrLeft", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "DrvPosFrLeft", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_DrvPosFrRight", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "DrvPosFrRight", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_FrameNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FrameNumber", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_FrameType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FrameType", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_HightCheck", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "HightCheck", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_HorsiontalRef", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "HorsiontalRef", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_OrderDetailId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "OrderDetailId", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_Parallelism", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Parallelism", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_ScaleDist", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "ScaleDist", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_TwistLeft", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "TwistLeft", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_TwistRight", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "TwistRight", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_VerticalRef", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "VerticalRef", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@FrameId", System.Data.SqlDbType.Int, 4, "FrameId")});
            // 
            // sqlDataAdapter2
            // 
            this.sqlDataAdapter2.DeleteCommand = this.sqlDeleteCommand2;
            this.sqlDataAdapter2.InsertCommand = this.sqlInsertCommand2;
            this.sqlDataAdapter2.SelectCommand = this.sqlSelectCommand2;
            this.sqlDataAdapter2.TableMappings.AddRange(
                new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping("Table", "spnet_FrameByOrderDetailSelectCommand",
                    new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("FrameId", "FrameId"),
                        new System.Data.Common.DataColumnMapping("OrderDetailId", "OrderDetailId"),
                        new System.Data.Common.DataColumnMapping("Adjustment", "Adjustment"),
                        new System.Data.Common.DataColumnMapping("FrameNumber", "FrameNumber"),
                        new System.Data.Common.DataColumnMapping("FrameType", "FrameType"),
                        new System.Data.Common.DataColumnMapping("ScaleDist", "ScaleDist"),
                        new System.Data.Common.DataColumnMapping("HorsiontalRef", "HorsiontalRef"),
                        new System.Data.Common.DataColumnMapping("VerticalRef", "VerticalRef"),
                        new System.Data.Common.DataColumnMapping("Parallelism", "Parallelism"),
                        new System.Data.Common.DataColumnMapping("TwistLeft", "TwistLeft"),
                        new System.Data.Common.DataColumnMapping("TwistRight", "TwistRight"),
                        new System.Data.Common.DataColumnMapping("DrvPosFrLeft", "DrvPosFrLeft"),
                        new System.Data.Common.DataColumnMapping("DrvPosFrRight", "DrvPosFrRight"),
                        new System.Data.Common.DataColumnMapping("DrvPosBkLeft", "DrvPosBkLeft"),
                        new System.Data.Common.DataColumnMapping("DrvPosBkRight", "DrvPosBkRight"),
                        new System.Data.Common.DataColumnMapping("Calibrated", "Calibrated"),
                        new System.Data.Common.DataColumnMapping("HightCheck", "HightCheck")})});
            this.sqlDataAdapter2.UpdateCommand = this.sqlUpdateCommand2;
            // 
            // sqlDeleteCommand2
            // 
            this.sqlDeleteCommand2.CommandText = "[spnet_FramesDeleteCommand]";
            this.sqlDeleteCommand2.CommandType = CommandType.StoredProcedure;
            this.sqlDeleteCommand2.Connection = this.sqlConnection1;
            this.sqlDeleteCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                    new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
                    new System.Data.SqlClient.SqlParameter("@Original_FrameId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_Adjustment", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_Calibrated", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_DrvPosBkLeft", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_DrvPosBkRight", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_DrvPosFrLeft", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_DrvPosFrRight", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_FrameNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_FrameType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_HightCheck", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_HorsiontalRef", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_OrderDetailId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_Parallelism", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_ScaleDist", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_TwistLeft", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_TwistRight", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null),
                    new System.Data.SqlClient.SqlParameter("@Original_VerticalRef", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlInsertCommand2
            // 
            this.sqlInsertCommand2.CommandText = "[spnet_FramesInsertCommand]";
            this.sqlInsertCommand2.CommandType = CommandType.StoredProcedure;
            this.sqlInsertCommand2.Connection = this.sqlConnection1;
            this.sqlInsertCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                    new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
                    new System.Data.SqlClient.SqlParameter("@OrderDetailId", System.Data.SqlDbType.Int, 4, "OrderDetailId"),
                    new System.Data.SqlClient.SqlParameter("@Adjustment", System.Data.SqlDbType.Int, 4, "Adjustment"),
                    new System.Data.SqlClient.SqlParameter("@FrameNumber", System.Data.SqlDbType.Int, 4, "FrameNumber"),
                    new System.Data.SqlClient.SqlParameter("@FrameType", System.Data.SqlDbType.Int, 4, "FrameType"),
                    new System.Data.SqlClient.SqlParameter("@ScaleDist", System.Data.SqlDbType.Float, 8, "ScaleDist"),
                    new System.Data.SqlClient.SqlParameter("@HorsiontalRef", System.Data.SqlDbType.Int, 4, "HorsiontalRef"),
                    new System.Data.SqlClient.SqlParameter("@VerticalRef", System.Data.SqlDbType.Int, 4, "VerticalRef"),
                    new System.Data.SqlClient.SqlParameter("@Parallelism", System.Data.SqlDbType.Float, 8, "Parallelism"),
                    new System.Data.SqlClient.SqlParameter("@TwistLeft", System.Data.SqlDbType.Int, 4, "TwistLeft"),
                    new System.Data.SqlClient.SqlParameter("@TwistRight", System.Data.SqlDbType.Int, 4, "TwistRight"),
                    new System.Data.SqlClient.SqlParameter("@DrvPosFrLeft", System.Data.SqlDbType.Int, 4, "DrvPosFrLeft"),
                    new System.Data.SqlClient.SqlParameter("@DrvPosFrRight", System.Data.SqlDbType.Int, 4, "DrvPosFrRight"),
                    new System.Data.SqlClient.SqlParameter("@DrvPosBkLeft", System.Data.SqlDbType.Int, 4, "DrvPosBkLeft"),
                    new System.Data.SqlClient.SqlParameter("@DrvPosBkRight", System.Data.SqlDbType.Int, 4, "DrvPosBkRight"),
                    new System.Data.SqlClient.SqlParameter("@Calibrated", System.Data.SqlDbType.Bit, 1, "Calibrated"),
                    new System.Data.SqlClient.SqlParameter("@HightCheck", System.Data.SqlDbType.Bit, 1, "HightCheck")});
            // 
            // sqlSelectCommand2
            // 
            this.sqlSelectCommand2.CommandText = "[spnet_FrameByOrderDetailSelectCommand]";
            this.sqlSelectCommand2.CommandType = CommandType.StoredProcedure;
            this.sqlSelectCommand2.Connection = this.sqlConnection1;
            this.sqlSelectCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                    new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
                    new System.Data.SqlClient.SqlParameter("@OrderDetailId", System.Data.SqlDbType.Int, 4)});
            // 
            // sqlUpdateCommand2
            // 
            this.sqlUpdateCommand2.CommandText = "[spnet_FramesUpdateCommand]";
            this.sqlUpdateCommand2.CommandType = CommandType.StoredProcedure;
            this.sqlUpdateCommand2.Connection = this.sqlConnection1;
            this.sqlUpdateCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                    new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
                    new System.Data.SqlClient.SqlParameter("@OrderDetailId", System.Data.SqlDbType.Int, 4, "OrderDetailId"),
                    new System.Data.SqlClient.SqlParameter("@Adjustment", System.Data.SqlDbType.Int, 4, "Adjustment"),
                    new System.Data.SqlClient.SqlParameter("@FrameNumber", System.Data.SqlDbType.Int, 4, "FrameNumber"),
                    new System.Data.SqlClient.SqlParameter("@FrameType", System.Data.SqlDbType.Int, 4, "FrameType"),
                    new System.Data.SqlClient.SqlParameter("@ScaleDist", System.Data.SqlDbType.Float, 8, "ScaleDist"),
                    new System.Data.SqlClient.SqlParameter("@HorsiontalRef", System.Data.SqlDbType.Int, 4, "HorsiontalRef"),
                    new System.Data.SqlClient.SqlParameter("@VerticalRef", System.Data.SqlDbType.Int, 4, "VerticalRef"),
                    new System.Data.SqlClient.SqlParameter("@Parallelism", System.Data.SqlDbType.Float, 8, "Parallelism"),
                    new System.Data.SqlClient.SqlParameter("@TwistLeft", System.Data.SqlDbType.Int, 4, "TwistLeft"),
                    new System.Data.SqlClient.SqlParameter("@TwistRight", System.Data.SqlDbType.Int, 4, "TwistRight"),
                    new System.Data.SqlClient.SqlParameter("@DrvPosFrLeft", System.Data.SqlDbType.Int, 4, "DrvPosFrLeft"),
                    new System.Data.SqlClient.SqlParameter("@DrvPosFrRight", System.Data.SqlDbType.Int, 4, "DrvPosFrRight"),
                    new System.Data.SqlClient.SqlParameter("@DrvPosBkLeft", System.Data.SqlDbType.Int, 4, "DrvPosBkLeft"),
                    new System.Data.SqlClient.SqlParameter("@DrvPosBkRight", System.Data.SqlDbType.Int, 4, "DrvPosBkRight"),
                    new System.Data.SqlClient.SqlParameter("@Calibrated", System.Data.SqlDbType.Bit, 1, "Calibrated"),
                    new System.Data.SqlClient.SqlParameter("@HightCheck", System.Data.SqlDbType.Bit, 1, "HightCheck"),
                    new System.Data.SqlClient.SqlParameter("@Original_FrameId", System.Data.SqlDbType.Int, 4),
                    new System.Data.SqlClient.SqlParameter("@Original_Adjustment", System.Data.SqlDbType.Int, 4),
                    new System.Data.SqlClient.SqlParameter("@Original_Calibrated", System.Data.SqlDbType.Bit, 1),
                    new System.Data.SqlClient.SqlParameter("@Original_DrvPosBkLeft", System.Data.SqlDbType.Int, 4),
                    new System.Data.SqlClient.SqlParameter("@Original_DrvPosBkRight", System.Data.SqlDbType.Int, 4),
                    new System.Data.SqlClient.SqlParameter("@Original_DrvPosFrLeft", System.Data.SqlDbType.Int, 4),
                    new System.Data.SqlClient.SqlParameter("@Original_DrvPosFrRight", System.Data.SqlDbType.Int, 4),
                    new System.Data.SqlClient.SqlParameter("@Original_FrameNumber", System.Data.SqlDbType.Int, 4),
                    new System.Data.SqlClient.SqlParameter("@Original_FrameType", System.Data.SqlDbType.Int, 4),
                    new System.Data.SqlClient.SqlParameter("@Original_HightCheck", System.Data.SqlDbType.Bit, 1),
                    new System.Data.SqlClient.SqlParameter("@Original_HorsiontalRef", System.Data.SqlDbType.Int, 4),
                    new System.Data.SqlClient.SqlParameter("@Original_OrderDetailId", System.Data.SqlDbType.Int, 4),
                    new System.Data.SqlClient.SqlParameter("@Original_Parallelism", System.Data.SqlDbType.Float, 8),
                    new System.Data.SqlClient.SqlParameter("@Original_ScaleDist", System.Data.SqlDbType.Float, 8),
                    new System.Data.SqlClient.SqlParameter("@Original_TwistLeft", System.Data.SqlDbType.Int, 4),
                    new System.Data.SqlClient.SqlParameter("@Original_TwistRight", System.Data.SqlDbType.Int, 4),
                    new System.Data.SqlClient.SqlParameter("@Original_VerticalRef", System.Data.SqlDbType.Int, 4),
                    new System.Data.SqlClient.SqlParameter("@FrameId", System.Data.SqlDbType.Int, 4, "FrameId")});
        }

        #region IFrames Members

        /// <summary>
        /// Both branches take the same 16 values in the same order. On SQL Server, a fresh
        /// connection is opened for this call alone and disposed when the insert returns. On
        /// SQLite, the ConnectionManager connection is passed without being opened or closed here.
        /// </summary>
        public int Add(int orderDetailId, int adjustment, int frameNumber, int frameType, double scaleDist, int horsiontalRef, int verticalRef,
            double parallelism, int twistLeft, int twistRight, int drvPosFrLeft, int drvPosFrRight, int drvPosBkLeft, int drvPosBkRight,
            bool calibrated, bool hightCheck)
        {
            // Stays -1 when a database error is caught, so callers can tell a failed insert from a
            // real FrameId.
            int rval = -1;
            try
            {
                // The flag is read again on every call, independently of the constructor, so the
                // row-level methods follow the current setting even if the adapters were built for
                // the other backend.
                if(DatabaseSettings.MSSQL == true)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        // If Open fails with a SqlException, the catch below logs it and the
                        // method returns -1 without any insert.
                        connection.Open();
                        // The value returned by FramesSql.Insert becomes the FrameId that
                        // Add(Frame) writes back into the frame.
                        rval = FramesSql.Insert(orderDetailId, adjustment, frameNumber, frameType, scaleDist, horsiontalRef, verticalRef,
                            parallelism, twistLeft, twistRight, drvPosFrLeft, drvPosFrRight, drvPosBkLeft, drvPosBkRight,
                            calibrated, hightCheck, connection, null);
                    }
                }
                else
                {
                    // The SQLite result follows the same rule: whatever FramesSQLite.Insert
                    // returns becomes the FrameId.
                    rval = FramesSQLite.Insert(orderDetailId, adjustment, frameNumber, frameType, scaleDist, horsiontalRef, verticalRef,
                        parallelism, twistLeft, twistRight, drvPosFrLeft, drvPosFrRight, drvPosBkLeft, drvPosBkRight,
                        calibrated, hightCheck, ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException e)
            {
                // Only DbException is handled. Any other exception, such as one from a null
                // ConnectionManager value, propagates to the caller.
                ErrorLog.ShowErrors(e);
            }
            return rval;
        }

        /// <summary>
        /// Writes the result into frame.FrameId before returning it, so the caller's object always
        /// reflects the outcome, -1 included.
        /// </summary>
        public int Add(Frame frame)
        {
            // A null frame throws before any database work, unlike the int-based Add, which
            // reports database errors only through ErrorLog.
            if (frame == null)
                throw new System.ArgumentNullException("frame");

            // The TwistLeft parameter is filled from ReferenceAxleNumber. Find and FindFrames read
            // the TwistLeft column back into that same property, so the round trip stays
            // consistent.
            frame.FrameId = Add(frame.OrderDetailId, frame.Adjustment,
                frame.FrameNumber, frame.FrameType, frame.ScaleDist,
                frame.HorsiontalRef, frame.VerticalRef, frame.Parallelism,
                frame.ReferenceAxleNumber, frame.TwistRight, frame.DrvPosFrLeft,
                frame.DrvPosFrRight, frame.DrvPosBkLeft, frame.DrvPosBkRight,
                frame.Calibrated, frame.HightCheck);

            // On a caught database error this returns -1, and frame.FrameId has also been set to -1.
            return frame.FrameId;
        }

        /// <summary>
        /// Has no return value. A caught database error is only logged, so a caller cannot tell a
        /// failed update from a successful one, or from one that matched no row.
        /// </summary>
        public void Update(int frameId, int orderDetailId, int adjustment,
            int frameNumber, int frameType, double scaleDist, int horsiontalRef,
            int verticalRef, double parallelism, int twistLeft, int twistRight,
            int drvPosFrLeft, int drvPosFrRight, int drvPosBkLeft, int drvPosBkRight,
            bool calibrated, bool hightCheck)
        {
            try
            {
                if(DatabaseSettings.MSSQL == true)
                {
                    // The connection is opened here and disposed when the using block exits, even
                    // if FramesSql.Update throws.
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();
                        FramesSql.Update(frameId, orderDetailId, adjustment, frameNumber, frameType, scaleDist,
                            horsiontalRef, verticalRef, parallelism, twistLeft, twistRight,
                            drvPosFrLeft, drvPosFrRight, drvPosBkLeft, drvPosBkRight, calibrated, hightCheck,
                            connection, null);
                    }
                }
                else
                {
                    // The SQLite branch passes frameId first, just as the SQL Server branch does,
                    // with the same 17 values.
                    FramesSQLite.Update(frameId, orderDetailId, adjustment, frameNumber, frameType, scaleDist,
                            horsiontalRef, verticalRef, parallelism, twistLeft, twistRight,
                            drvPosFrLeft, drvPosFrRight, drvPosBkLeft, drvPosBkRight, calibrated, hightCheck,
                            ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException e)
            {
                ErrorLog.ShowErrors(e);
            }
        }

        /// <summary>
        /// Same rule as SqLiteDataAdapter1_RowUpdated: inserted rows keep their Added state after
        /// Update(DataSet) or Update(DataRow[]) on the SQL Server path.
        /// </summary>
        private void sqlDataAdapter1_RowUpdated(object sender, SqlRowUpdatedEventArgs e)
        {
            if (e.StatementType == StatementType.Insert)
            {
                e.Status = UpdateStatus.SkipCurrentRow;
            }
        }

        /// <summary>
        /// No check that frame.FrameId refers to an existing row. A frame whose Add failed carries
        /// -1 and is sent through unchanged.
        /// </summary>
        public void Update(Frame frame)
        {
            if (frame == null)
                throw new System.ArgumentNullException("frame");

            // The TwistLeft column is written from ReferenceAxleNumber, matching Add(Frame).
            Update(frame.FrameId, frame.OrderDetailId, frame.Adjustment,
                frame.FrameNumber, frame.FrameType, frame.ScaleDist,
                frame.HorsiontalRef, frame.VerticalRef, frame.Parallelism,
                frame.ReferenceAxleNumber, frame.TwistRight,
                frame.DrvPosFrLeft, frame.DrvPosFrRight, frame.DrvPosBkLeft,
                frame.DrvPosBkRight, frame.Calibrated, frame.HightCheck);
        }

        /// <summary>
        /// Returns null when no row matches or when a database error is caught. A Frame whose columns
        /// are all DBNull keeps its default property values.
        /// </summary>
        public Frame Find(int FrameId)
        {
            // Stays null if the reader has no rows, if Open or the select throws a DbException, or
            // on the SQLite path when nothing matches.
            Frame frame = null;
            try
            {
                SqlDataReader reader;
                SQLiteDataReader reader2;
                if(DatabaseSettings.MSSQL == true)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();
                        // The reader is tied to this connection, so all reading happens inside the
                        // using block before the connection is disposed.
                        reader = FramesSql.Select(FrameId, connection, null);
                        if (reader.HasRows)
                        {
                            frame = new Frame();
                            // If the select returns several rows, each one overwrites the same
                            // Frame, so the last row read wins.
                            while (reader.Read())
                            {
                                if (reader["FrameId"] != System.DBNull.Value)
                                    frame.FrameId = System.Convert.ToInt32(reader["FrameId"]);
                                if (reader["OrderDetailId"] != System.DBNull.Value)
                                    frame.OrderDetailId = System.Convert.ToInt32(reader["OrderDetailId"]);
                                if (reader["Adjustment"] != System.DBNull.Value)
                                    frame.Adjustment = System.Convert.ToInt32(reader["Adjustment"]);
                                if (reader["FrameNumber"] != System.DBNull.Value)
                                    frame.FrameNumber = System.Convert.ToInt32(reader["FrameNumber"]);
                                if (reader["FrameType"] != System.DBNull.Value)
                                    frame.FrameType = System.Convert.ToInt32(reader["FrameType"]);
                                if (reader["ScaleDist"] != System.DBNull.Value)
                                    frame.ScaleDist = System.Convert.ToDouble(reader["ScaleDist"]);
                                if (reader["HorsiontalRef"] != System.DBNull.Value)
                                    frame.HorsiontalRef = System.Convert.ToInt32(reader["HorsiontalRef"]);
                                if (reader["VerticalRef"] != System.DBNull.Value)
                                    frame.VerticalRef = System.Convert.ToInt32(reader["VerticalRef"]);
                                if (reader["Parallelism"] != System.DBNull.Value)
                                    frame.Parallelism = System.Convert.ToDouble(reader["Parallelism"]);
                                // The TwistLeft column is stored in ReferenceAxleNumber. There is
                                // no TwistLeft property assignment anywhere in this class.
                                if (reader["TwistLeft"] != System.DBNull.Value)
                                    frame.ReferenceAxleNumber = System.Convert.ToInt32(reader["TwistLeft"]);
                                if (reader["TwistRight"] != System.DBNull.Value)
                                    frame.TwistRight = System.Convert.ToInt32(reader["TwistRight"]);
                                if (reader["DrvPosFrLeft"] != System.DBNull.Value)
                                    frame.DrvPosFrLeft = System.Convert.ToInt32(reader["DrvPosFrLeft"]);
                                if (reader["DrvPosFrRight"] != System.DBNull.Value)
                                    frame.DrvPosFrRight = System.Convert.ToInt32(reader["DrvPosFrRight"]);
                                if (reader["DrvPosBkLeft"] != System.DBNull.Value)
                                    frame.DrvPosBkLeft = System.Convert.ToInt32(reader["DrvPosBkLeft"]);
                                if (reader["DrvPosBkRight"] != System.DBNull.Value)
                                    frame.DrvPosBkRight = System.Convert.ToInt32(reader["DrvPosBkRight"]);
                                // Convert.ToBoolean turns a SQL bit into its bool and any numeric
                                // value into true when nonzero. For example, 0 gives false and 1
                                // gives true.
                                if (reader["Calibrated"] != System.DBNull.Value)
                                    frame.Calibrated = System.Convert.ToBoolean(reader["Calibrated"]);
                                if (reader["HightCheck"] != System.DBNull.Value)
                                    frame.HightCheck = System.Convert.ToBoolean(reader["HightCheck"]);
                            }
                            // Close is reached only when rows were found. An empty reader is
                            // released when the using block disposes its connection.
                            reader.Close();
                        }
                    }
                }
                else
                {
                    // The SQLite reader is not wrapped in using. It is closed only when it has
                    // rows.
                    reader2 = FramesSQLite.Select(FrameId, ConnectionManager.GetSqLiteConnection(), null);
                    // An empty result leaves frame null. Unlike the SQL Server branch, this reader
                    // is not disposed through a using block.
                    if (reader2.HasRows)
                    {
                        frame = new Frame();
                        // Column handling matches the SQL Server branch line for line, including
                        // the TwistLeft-to-ReferenceAxleNumber mapping. The two branches must be
                        // kept in step.
                        while (reader2.Read())
                        {
                            if (reader2["FrameId"] != System.DBNull.Value)
                                frame.FrameId = System.Convert.ToInt32(reader2["FrameId"]);
                            if (reader2["OrderDetailId"] != System.DBNull.Value)
                                frame.OrderDetailId = System.Convert.ToInt32(reader2["OrderDetailId"]);
                            if (reader2["Adjustment"] != System.DBNull.Value)
                                frame.Adjustment = System.Convert.ToInt32(reader2["Adjustment"]);
                            if (reader2["FrameNumber"] != System.DBNull.Value)
                                frame.FrameNumber = System.Convert.ToInt32(reader2["FrameNumber"]);
                            if (reader2["FrameType"] != System.DBNull.Value)
                                frame.FrameType = System.Convert.ToInt32(reader2["FrameType"]);
                            if (reader2["ScaleDist"] != System.DBNull.Value)
                                frame.ScaleDist = System.Convert.ToDouble(reader2["ScaleDist"]);
                            if (reader2["HorsiontalRef"] != System.DBNull.Value)
                                frame.HorsiontalRef = System.Convert.ToInt32(reader2["HorsiontalRef"]);
                            if (reader2["VerticalRef"] != System.DBNull.Value)
                                frame.VerticalRef = System.Convert.ToInt32(reader2["VerticalRef"]);
                            if (reader2["Parallelism"] != System.DBNull.Value)
                                frame.Parallelism = System.Convert.ToDouble(reader2["Parallelism"]);
                            if (reader2["TwistLeft"] != System.DBNull.Value)
                                frame.ReferenceAxleNumber = System.Convert.ToInt32(reader2["TwistLeft"]);
                            if (reader2["TwistRight"] != System.DBNull.Value)
                                frame.TwistRight = System.Convert.ToInt32(reader2["TwistRight"]);
                            if (reader2["DrvPosFrLeft"] != System.DBNull.Value)
                                frame.DrvPosFrLeft = System.Convert.ToInt32(reader2["DrvPosFrLeft"]);
                            if (reader2["DrvPosFrRight"] != System.DBNull.Value)
                                frame.DrvPosFrRight = System.Convert.ToInt32(reader2["DrvPosFrRight"]);
                            if (reader2["DrvPosBkLeft"] != System.DBNull.Value)
                                frame.DrvPosBkLeft = System.Convert.ToInt32(reader2["DrvPosBkLeft"]);
                            if (reader2["DrvPosBkRight"] != System.DBNull.Value)
                                frame.DrvPosBkRight = System.Convert.ToInt32(reader2["DrvPosBkRight"]);
                            if (reader2["Calibrated"] != System.DBNull.Value)
                                frame.Calibrated = System.Convert.ToBoolean(reader2["Calibrated"]);
                            if (reader2["HightCheck"] != System.DBNull.Value)
                                frame.HightCheck = System.Convert.ToBoolean(reader2["HightCheck"]);
                        }
                        // Closing the reader leaves the ConnectionManager connection itself
                        // untouched.
                        reader2.Close();
                    }
                }
                
            }
            catch (System.Data.Common.DbException e)
            {
                ErrorLog.ShowErrors(e);
            }
            return frame;
        }

        /// <summary>
        /// Returns an empty array, never null, when nothing matches or a database error is caught.
        /// Frames read before the error are still returned.
        /// </summary>
        public Frame[] FindFrames(int OrderDetailId)
        {
            // Untyped ArrayList. The typed array is built only at the return statement.
            ArrayList frames = new ArrayList();
            try
            {
                if(DatabaseSettings.MSSQL == true)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();
                        // The reader is disposed before its connection because the using blocks
                        // are nested in that order.
                        using (SqlDataReader reader = FramesSql.SelectByOrderDetailId(OrderDetailId, connection, null))
                        {
                            // A new Frame is made for each row, in the order the select returns
                            // them. For example, three matching rows give a three-element array.
                            while (reader.Read())
                            {
                                Frame frame = new Frame();
                                if (reader["FrameId"] != System.DBNull.Value)
                                    frame.FrameId = System.Convert.ToInt32(reader["FrameId"]);
                                if (reader["OrderDetailId"] != System.DBNull.Value)
                                    frame.OrderDetailId = System.Convert.ToInt32(reader["OrderDetailId"]);
                                if (reader["Adjustment"] != System.DBNull.Value)
                                    frame.Adjustment = System.Convert.ToInt32(reader["Adjustment"]);
                                if (reader["FrameNumber"] != System.DBNull.Value)
                                    frame.FrameNumber = System.Convert.ToInt32(reader["FrameNumber"]);
                                if (reader["FrameType"] != System.DBNull.Value)
                                    frame.FrameType = System.Convert.ToInt32(reader["FrameType"]);
                                if (reader["ScaleDist"] != System.DBNull.Value)
                                    frame.ScaleDist = System.Convert.ToDouble(reader["ScaleDist"]);
                                if (reader["HorsiontalRef"] != System.DBNull.Value)
                                    frame.HorsiontalRef = System.Convert.ToInt32(reader["HorsiontalRef"]);
                                if (reader["VerticalRef"] != System.DBNull.Value)
                                    frame.VerticalRef = System.Convert.ToInt32(reader["VerticalRef"]);
                                if (reader["Parallelism"] != System.DBNull.Value)
                                    frame.Parallelism = System.Convert.ToDouble(reader["Parallelism"]);
                                if (reader["TwistLeft"] != System.DBNull.Value)
                                    frame.ReferenceAxleNumber = System.Convert.ToInt32(reader["TwistLeft"]);
                                if (reader["TwistRight"] != System.DBNull.Value)
                                    frame.TwistRight = System.Convert.ToInt32(reader["TwistRight"]);
                                if (reader["DrvPosFrLeft"] != System.DBNull.Value)
                                    frame.DrvPosFrLeft = System.Convert.ToInt32(reader["DrvPosFrLeft"]);
                                if (reader["DrvPosFrRight"] != System.DBNull.Value)
                                    frame.DrvPosFrRight = System.Convert.ToInt32(reader["DrvPosFrRight"]);
                                if (reader["DrvPosBkLeft"] != System.DBNull.Value)
                                    frame.DrvPosBkLeft = System.Convert.ToInt32(reader["DrvPosBkLeft"]);
                                if (reader["DrvPosBkRight"] != System.DBNull.Value)
                                    frame.DrvPosBkRight = System.Convert.ToInt32(reader["DrvPosBkRight"]);
                                if (reader["Calibrated"] != System.DBNull.Value)
                                    frame.Calibrated = System.Convert.ToBoolean(reader["Calibrated"]);
                                if (reader["HightCheck"] != System.DBNull.Value)
                                    frame.HightCheck = System.Convert.ToBoolean(reader["HightCheck"]);

                                // Each frame is added after all of its columns are copied, so a
                                // conversion exception leaves the partly filled frame out of the
                                // list.
                                frames.Add(frame);
                            }
                        }
                    }
                }
                else
                {
                    // Here the SQLite reader is disposed by using even when it has no rows, unlike
                    // in Find.
                    using (SQLiteDataReader reader = FramesSQLite.SelectByOrderDetailId(OrderDetailId, ConnectionManager.GetSqLiteConnection(), null))
                    {
                        while (reader.Read())
                        {
                            Frame frame = new Frame();
                            if (reader["FrameId"] != System.DBNull.Value)
                                frame.FrameId = System.Convert.ToInt32(reader["FrameId"]);
                            if (reader["OrderDetailId"] != System.DBNull.Value)
                                frame.OrderDetailId = System.Convert.ToInt32(reader["OrderDetailId"]);
                            if (reader["Adjustment"] != System.DBNull.Value)
                                frame.Adjustment = System.Convert.ToInt32(reader["Adjustment"]);
                            if (reader["FrameNumber"] != System.DBNull.Value)
                                frame.FrameNumber = System.Convert.ToInt32(reader["FrameNumber"]);
                            if (reader["FrameType"] != System.DBNull.Value)
                                frame.FrameType = System.Convert.ToInt32(reader["FrameType"]);
                            if (reader["ScaleDist"] != System.DBNull.Value)
                                frame.ScaleDist = System.Convert.ToDouble(reader["ScaleDist"]);
                            if (reader["HorsiontalRef"] != System.DBNull.Value)
                                frame.HorsiontalRef = System.Convert.ToInt32(reader["HorsiontalRef"]);
                            if (reader["VerticalRef"] != System.DBNull.Value)
                                frame.VerticalRef = System.Convert.ToInt32(reader["VerticalRef"]);
                            if (reader["Parallelism"] != System.DBNull.Value)
                                frame.Parallelism = System.Convert.ToDouble(reader["Parallelism"]);
                            if (reader["TwistLeft"] != System.DBNull.Value)
                                frame.ReferenceAxleNumber = System.Convert.ToInt32(reader["TwistLeft"]);
                            if (reader["TwistRight"] != System.DBNull.Value)
                                frame.TwistRight = System.Convert.ToInt32(reader["TwistRight"]);
                            if (reader["DrvPosFrLeft"] != System.DBNull.Value)
                                frame.DrvPosFrLeft = System.Convert.ToInt32(reader["DrvPosFrLeft"]);
                            if (reader["DrvPosFrRight"] != System.DBNull.Value)
                                frame.DrvPosFrRight = System.Convert.ToInt32(reader["DrvPosFrRight"]);
                            if (reader["DrvPosBkLeft"] != System.DBNull.Value)
                                frame.DrvPosBkLeft = System.Convert.ToInt32(reader["DrvPosBkLeft"]);
                            if (reader["DrvPosBkRight"] != System.DBNull.Value)
                                frame.DrvPosBkRight = System.Convert.ToInt32(reader["DrvPosBkRight"]);
                            if (reader["Calibrated"] != System.DBNull.Value)
                                frame.Calibrated = System.Convert.ToBoolean(reader["Calibrated"]);
                            if (reader["HightCheck"] != System.DBNull.Value)
                                frame.HightCheck = System.Convert.ToBoolean(reader["HightCheck"]);

                            frames.Add(frame);
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException e)
            {
                ErrorLog.ShowErrors(e);
            }
            // ToArray with typeof(Frame) builds a Frame[] from the ArrayList. An empty list gives
            // a zero-length array, not null.
            return (Frame[])frames.ToArray(typeof(Frame));
        }
        /// <summary>
        /// Same mapping as FindFrames(int), narrowed to a single adjustment value. An empty array
        /// means no match or a caught error.
        /// </summary>
        public Frame[] FindFrames(int orderDetailId, int adjustment)
        {
            // A generic list is used here, so ToArray already returns Frame[] without a type
            // argument.
            List<Frame> frames = new List<Frame>();

            try
            {
                if(DatabaseSettings.MSSQL == true)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();
                        // Both values are passed to FramesSql. Which rows count as matching is
                        // decided there, not in this class.
                        using (SqlDataReader reader = FramesSql.SelectByOrderDetailIdAndAdjustment(orderDetailId, adjustment, connection, null))
                        {
                            while (reader.Read())
                            {
                                Frame frame = new Frame();
                                if (reader["FrameId"] != System.DBNull.Value)
                                    frame.FrameId = System.Convert.ToInt32(reader["FrameId"]);
                                if (reader["OrderDetailId"] != System.DBNull.Value)
                                    frame.OrderDetailId = System.Convert.ToInt32(reader["OrderDetailId"]);
                                if (reader["Adjustment"] != System.DBNull.Value)
                                    frame.Adjustment = System.Convert.ToInt32(reader["Adjustment"]);
                                if (reader["FrameNumber"] != System.DBNull.Value)
                                    frame.FrameNumber = System.Convert.ToInt32(reader["FrameNumber"]);
                                if (reader["FrameType"] != System.DBNull.Value)
                                    frame.FrameType = System.Convert.ToInt32(reader["FrameType"]);
                                if (reader["ScaleDist"] != System.DBNull.Value)
                                    frame.ScaleDist = System.Convert.ToDouble(reader["ScaleDist"]);
                                if (reader["HorsiontalRef"] != System.DBNull.Value)
                                    frame.HorsiontalRef = System.Convert.ToInt32(reader["HorsiontalRef"]);
                                if (reader["VerticalRef"] != System.DBNull.Value)
                                    frame.VerticalRef = System.Convert.ToInt32(reader["VerticalRef"]);
                                if (reader["Parallelism"] != System.DBNull.Value)
                                    frame.Parallelism = System.Convert.ToDouble(reader["Parallelism"]);
                                if (reader["TwistLeft"] != System.DBNull.Value)
                                    frame.ReferenceAxleNumber = System.Convert.ToInt32(reader["TwistLeft"]);
                                if (reader["TwistRight"] != System.DBNull.Value)
                                    frame.TwistRight = System.Convert.ToInt32(reader["TwistRight"]);
                                if (reader["DrvPosFrLeft"] != System.DBNull.Value)
                                    frame.DrvPosFrLeft = System.Convert.ToInt32(reader["DrvPosFrLeft"]);
                                if (reader["DrvPosFrRight"] != System.DBNull.Value)
                                    frame.DrvPosFrRight = System.Convert.ToInt32(reader["DrvPosFrRight"]);
                                if (reader["DrvPosBkLeft"] != System.DBNull.Value)
                                    frame.DrvPosBkLeft = System.Convert.ToInt32(reader["DrvPosBkLeft"]);
                                if (reader["DrvPosBkRight"] != System.DBNull.Value)
                                    frame.DrvPosBkRight = System.Convert.ToInt32(reader["DrvPosBkRight"]);
                                if (reader["Calibrated"] != System.DBNull.Value)
                                    frame.Calibrated = System.Convert.ToBoolean(reader["Calibrated"]);
                                if (reader["HightCheck"] != System.DBNull.Value)
                                    frame.HightCheck = System.Convert.ToBoolean(reader["HightCheck"]);

                                frames.Add(frame);
                            }
                        }
                    }
                }
                else
                {
                    // The SQLite helper has a different name from the SQL Server one,
                    // SelectByOrderAndAdjustment, but it takes the same two values.
                    using (SQLiteDataReader reader = FramesSQLite.SelectByOrderAndAdjustment(orderDetailId, adjustment, ConnectionManager.GetSqLiteConnection(), null))
                    {
                        while (reader.Read())
                        {
                            Frame frame = new Frame();
                            if (reader["FrameId"] != System.DBNull.Value)
                                frame.FrameId = System.Convert.ToInt32(reader["FrameId"]);
                            if (reader["OrderDetailId"] != System.DBNull.Value)
                                frame.OrderDetailId = System.Convert.ToInt32(reader["OrderDetailId"]);
                            if (reader["Adjustment"] != System.DBNull.Value)
                                frame.Adjustment = System.Convert.ToInt32(reader["Adjustment"]);
                            if (reader["FrameNumber"] != System.DBNull.Value)
                                frame.FrameNumber = System.Convert.ToInt32(reader["FrameNumber"]);
                            if (reader["FrameType"] != System.DBNull.Value)
                                frame.FrameType = System.Convert.ToInt32(reader["FrameType"]);
                            if (reader["ScaleDist"] != System.DBNull.Value)
                                frame.ScaleDist = System.Convert.ToDouble(reader["ScaleDist"]);
                            if (reader["HorsiontalRef"] != System.DBNull.Value)
                                frame.HorsiontalRef = System.Convert.ToInt32(reader["HorsiontalRef"]);
                            if (reader["VerticalRef"] != System.DBNull.Value)
                                frame.VerticalRef = System.Convert.ToInt32(reader["VerticalRef"]);
                            if (reader["Parallelism"] != System.DBNull.Value)
                                frame.Parallelism = System.Convert.ToDouble(reader["Parallelism"]);
                            if (reader["TwistLeft"] != System.DBNull.Value)
                                frame.ReferenceAxleNumber = System.Convert.ToInt32(reader["TwistLeft"]);
                            if (reader["TwistRight"] != System.DBNull.Value)
                                frame.TwistRight = System.Convert.ToInt32(reader["TwistRight"]);
                            if (reader["DrvPosFrLeft"] != System.DBNull.Value)
                                frame.DrvPosFrLeft = System.Convert.ToInt32(reader["DrvPosFrLeft"]);
                            if (reader["DrvPosFrRight"] != System.DBNull.Value)
                                frame.DrvPosFrRight = System.Convert.ToInt32(reader["DrvPosFrRight"]);
                            if (reader["DrvPosBkLeft"] != System.DBNull.Value)
                                frame.DrvPosBkLeft = System.Convert.ToInt32(reader["DrvPosBkLeft"]);
                            if (reader["DrvPosBkRight"] != System.DBNull.Value)
                                frame.DrvPosBkRight = System.Convert.ToInt32(reader["DrvPosBkRight"]);
                            if (reader["Calibrated"] != System.DBNull.Value)
                                frame.Calibrated = System.Convert.ToBoolean(reader["Calibrated"]);
                            if (reader["HightCheck"] != System.DBNull.Value)
                                frame.HightCheck = System.Convert.ToBoolean(reader["HightCheck"]);

                            frames.Add(frame);
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException e)
            {
                ErrorLog.ShowErrors(e);
            }
            // Frames collected before a caught error are returned with the rest discarded.
            return frames.ToArray();
        }

        /// <summary>
        /// A missing frameId is passed through to the delete call unchanged. Nothing here checks
        /// whether a row was removed.
        /// </summary>
        public void Delete(int frameId)
        {
            try
            {
                if(DatabaseSettings.MSSQL == true)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();
                        // Only the key goes to the delete call. Other column values are not
                        // compared here, unlike the adapter delete command with its Original
                        // parameters.
                        FramesSql.Delete(frameId, connection, null);
                    }
                }
                else
                {
                    // The SQLite delete uses the shared ConnectionManager connection rather than a
                    // per-call one.
                    FramesSQLite.Delete(frameId, ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException e)
            {
                ErrorLog.ShowErrors(e);
            }
        }

        /// <summary>
        /// Returns the number of rows added or refreshed, or 0 on a caught database error.
        /// </summary>
        public int Fill(DataSet dataset)
        {
            // Stays 0 when Fill throws a DbException, so it matches an empty table in the result.
            int rval = 0;
            try
            {
                if(DatabaseSettings.MSSQL == true)
                {
                    // The adapter opens and closes sqlConnection1 itself when it is closed, so no
                    // explicit Open is needed for Fill.
                    rval = this.sqlDataAdapter1.Fill(dataset, "Frames");
                }
                else
                {
                    // The SQLite adapter 1 is used only when the constructor took the SQLite path.
                    // If the flag flipped after construction, this adapter has no select command
                    // set.
                    rval = this.sqLiteDataAdapter1.Fill(dataset, "Frames");
                }
            }
            catch (System.Data.Common.DbException e)
            {
                ErrorLog.ShowErrors(e);
            }
            return rval;
        }

        public int Fill(DataSet dataset, int OrderDetailId)
        {
            // The SQLite path uses a parameterized query through TableAccess and returns its
            // result directly. Because this happens before the try block, a DbException from it
            // reaches the caller instead of ErrorLog.
            if (!DatabaseSettings.MSSQL) return TableAccess.Fill(dataset, "Frames", null, "SELECT * FROM Frames WHERE OrderDetailId = @OrderDetailId", "@OrderDetailId", OrderDetailId);
            int rval = 0;

            try
            {
                // The parameter is set on the shared command, so concurrent calls on one instance
                // would overwrite each other's value.
                this.sqlDataAdapter2.SelectCommand.Parameters["@OrderDetailId"].Value = OrderDetailId;
                // Adapter 2 has AddWithKey, so filling the same DataSet for two order details adds
                // both sets of rows to one "Frames" table, and rows already there are merged by
                // key.
                rval = this.sqlDataAdapter2.Fill(dataset, "Frames");
            }
            catch (System.Data.Common.DbException e)
            {
                ErrorLog.ShowErrors(e);
            }
            return rval;
        }

        public int Update(DataSet dataSet)
        {
            int rval = 0;
            try
            {
                if(DatabaseSettings.MSSQL == true)
                {
                    // The connection is opened explicitly so every row in the batch shares it. The
                    // finally block closes it even when Update throws.
                    this.sqlConnection1.Open();
                    // Works on the DataTable named "Frames" in the set. If no such table exists,
                    // the adapter raises InvalidOperationException, which is not caught here but
                    // still runs the finally block.
                    rval = sqlDataAdapter1.Update(dataSet, "Frames");
                }
                else
                {
                    // Delegates to the DataRow[] overload, whose SQLite branch does the row-by-row
                    // work and keeps its own error handling, so rval is whatever that overload
                    // returns.
                    rval = Update(TableAccess.Changes(dataSet, "Frames"));
                }
            }
            catch (System.Data.Common.DbException e)
            {
                ErrorLog.ShowErrors(e);
            }
            finally {
                // Closes only on the SQL Server path. The SQLite connection is left as
                // ConnectionManager provides it.
                if (DatabaseSettings.MSSQL == true)
                    sqlConnection1.Close();
            }

            return rval;
        }

        public int Update(DataRow[] dataRows)
        {
            int rval = 0;
            // Database errors are caught and shown, in every public method of this class. Argument
            // checks propagate to the caller.
            try
            {
                if(DatabaseSettings.MSSQL == true)
                {
                    this.sqlConnection1.Open();
                    // The adapter picks the insert, update or delete procedure for each row from
                    // its RowState and returns the number of rows it processed. Inserted rows stay
                    // Added because of sqlDataAdapter1_RowUpdated.
                    rval = this.sqlDataAdapter1.Update(dataRows);
                }
                else
                {
                    // This null check covers only the SQLite branch. The SQL Server branch passes
                    // the array straight to the adapter.
                    if (dataRows == null)
                        throw new System.ArgumentNullException("frame");

                    // Each row is cast to FramesRow, so every element must come from the typed
                    // Frames table. The SQLite path replays row states through Add, Update and
                    // Delete one row at a time instead of going through sqLiteDataAdapter1.
                    foreach(FramesRow row in dataRows)
                    {
                        // Each row's state picks the call. For example, an array of one Added, one
                        // Modified and one Deleted row makes one insert, one update and one
                        // delete, and returns 3.
                        switch (row.RowState)
                        {
                            case DataRowState.Added:
                                // The new key is written back and the row accepted, unless the
                                // insert failed (-1).
                                int newFrameId = this.Add(row.OrderDetailId, row.Adjustment, row.FrameNumber, row.FrameType, 
                                    row.ScaleDist, row.HorsiontalRef, row.VerticalRef, row.Parallelism, 
                                    row.TwistLeft, row.TwistRight, row.DrvPosFrLeft, row.DrvPosFrRight,
                                    row.DrvPosBkLeft, row.DrvPosBkRight, row.Calibrated, row.HightCheck);
                                // For example, if Add returns 42, FrameId becomes 42 and
                                // AcceptChanges makes that both the current and original value,
                                // with RowState Unchanged. On -1 the row stays Added and can be
                                // retried.
                                if (newFrameId != -1) { row.FrameId = newFrameId; row.AcceptChanges(); }
                                break;
                            case DataRowState.Modified:
                                // The int-based Update catches its own database errors, so a
                                // failed row is only logged. The loop goes on and the row stays
                                // Modified.
                                this.Update(row.FrameId, row.OrderDetailId, row.Adjustment, row.FrameNumber, row.FrameType,
                                    row.ScaleDist, row.HorsiontalRef, row.VerticalRef, row.Parallelism, row.TwistLeft,
                                    row.TwistRight, row.DrvPosFrLeft, row.DrvPosFrRight, row.DrvPosBkLeft, row.DrvPosBkRight,
                                    row.Calibrated, row.HightCheck);
                                break;
                            case DataRowState.Deleted:
                                // A Deleted row's Current version cannot be read, so the key is
                                // taken from the Original version. Delete also catches its own
                                // errors, so the loop continues after a failed delete.
                                this.Delete(Convert.ToInt32(row["FrameId", DataRowVersion.Original])); break;
                            // SQLiteException derives from DbException, so this throw is caught by
                            // this method's own handler. Rows processed before the bad one stay
                            // written, and the method returns 0.
                            default:
                                // Unchanged and Detached rows are refused, so callers should pass
                                // only rows with pending changes, such as those from GetChanges or
                                // Select with a row-state filter.
                                throw new SQLiteException("Invalid row state");
                        }
                    }
                    // Returns the number of rows handed in, not a count reported by the database.
                    // Only added rows are accepted; the others keep their RowState.
                    rval = dataRows.Length;
                }
            }
            catch (System.Data.Common.DbException e)
            {
                ErrorLog.ShowErrors(e);
            }
            finally
            {
                // The close runs whether or not the update succeeded, and only for the SQL Server
                // connection opened above.
                if (DatabaseSettings.MSSQL == true)
                {
                    // Close runs even if Open itself threw, such as on an already open connection.
                    // Calling Close on a closed SqlConnection does nothing.
                    this.sqlConnection1.Close();
                }
            }
            // On SQLite, a run that reached the end returns the array length. Any caught error
            // returns 0, even if some rows were already written.
            return rval;
        }
        #endregion
    }
}
