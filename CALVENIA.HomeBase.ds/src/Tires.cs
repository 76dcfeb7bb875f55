/*
 * Gives the rest of the program one data-access component for tire records that works against
 * either SQL Server or SQLite, chosen on every call by DatabaseSettings.MSSQL. Single-record work
 * goes through TiresSql or TiresSQLite with a connection from ConnectionManager: add, update,
 * find, list by wheel, delete by id and delete by wheel. DataSet work goes through the adapters
 * the constructor builds. The constructor prepares only the adapter set for the store selected
 * when it runs, so later calls need the same setting for those adapters to exist. Database errors
 * are caught, passed to ErrorLog.ShowErrors and turned into plain results such as -1, null, an
 * empty array or 0, so callers must check those values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using CALVENIA.HomeBase.cs;
using static CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject;
using CALVENIA.HomeBase.ds.StoredProcedures;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// Tires
    /// </summary>
    public class Tires : Component, ITires
    {
        #region Class Fields
        /// <summary>
        /// Receives ConnectionManager.ConnectionString in the constructor and is opened and closed
        /// around the wheel-filtered Fill and both batch Update methods on SQL Server; it stays
        /// null on SQLite, because only InitializeComponent creates it.
        /// </summary>
        private SqlConnection sqlConnection1;
        private Container components;
        /// <summary>
        /// Stored-procedure select whose only parameter is the return value, so it takes no filter;
        /// it is the select command of sqlDataAdapter1 and feeds Fill(DataSet).
        /// </summary>
        private SqlCommand sqlSelectCommand3;
        /// <summary>
        /// InitializeComponent binds every SQL Server command to this connection and gives it its
        /// connection string there, not in the constructor.
        /// </summary>
        private SqlConnection sqlConnection2;
        /// <summary>
        /// Insert procedure command; each input parameter takes its value from the same-named
        /// column of the row being written, and no TireId is sent, since the database assigns it.
        /// </summary>
        private SqlCommand sqlInsertCommand2;
        /// <summary>
        /// Update procedure command; it sends each column's current value, an Original_ copy of
        /// every column taken from the row's Original version, and TireId from the current version.
        /// </summary>
        private SqlCommand sqlUpdateCommand2;
        /// <summary>
        /// Delete procedure command; it sends only Original_ values, which are the values a deleted
        /// row still exposes.
        /// </summary>
        private SqlCommand sqlDeleteCommand2;
        /// <summary>
        /// SQL Server adapter that reads every tire and writes changed rows back through the
        /// insert, update and delete commands above.
        /// </summary>
        private SqlDataAdapter sqlDataAdapter1;
        private SqlCommand sqlSelectCommand4;
        /// <summary>
        /// Holds only a select command, so it is used for filling and never for writing changes.
        /// </summary>
        private SqlDataAdapter sqlDataAdapter2;
        /// <summary>
        /// The SQLite members are created by their initialisers in both modes, so unlike the Sql*
        /// fields they are never null, even when SQL Server is in use.
        /// </summary>
        private SQLiteDataAdapter sqLiteDataAdapter1 = new SQLiteDataAdapter();
        /// <summary>
        /// Holds the full column list; sqLiteSelectCommand2 reuses its text, so it must be set
        /// before that command is built.
        /// </summary>
        private SQLiteCommand sqLiteSelectCommand1 = new SQLiteCommand();
        /// <summary>
        /// Attached to sqLiteDataAdapter1 as its insert command; SQLite batch writes in this class
        /// go through Update(DataRow[]), which calls Add, Update and Delete row by row.
        /// </summary>
        private SQLiteCommand sqLiteInsertCommand1 = new SQLiteCommand();
        private SQLiteCommand sqLiteUpdateCommand1 = new SQLiteCommand();
        private SQLiteCommand sqLiteDeleteCommand1 = new SQLiteCommand();
        /// <summary>
        /// Adapter for the wheel-filtered SQLite Fill; only its select command is assigned.
        /// </summary>
        private SQLiteDataAdapter sqLiteDataAdapter2 = new SQLiteDataAdapter();
        /// <summary>
        /// Filtered select whose text is sqLiteSelectCommand1's text with a WheelId condition
        /// appended in the constructor.
        /// </summary>
        private SQLiteCommand sqLiteSelectCommand2 = new SQLiteCommand();
        private SQLiteCommand sqLiteInsertCommand2 = new SQLiteCommand();
        private SQLiteCommand sqLiteUpdateCommand2 = new SQLiteCommand();
        private SQLiteCommand sqLiteDeleteCommand2 = new SQLiteCommand();
        #endregion

        #region Constructors And Destructors
        /// <summary>
        /// Reads DatabaseSettings.MSSQL once to decide which adapter set to build, while every
        /// other method reads the setting again on each call; flipping the setting after
        /// construction would send those methods to members this constructor did not prepare, such
        /// as the null Sql* fields.
        /// </summary>
        public Tires()
        {
            if (DatabaseSettings.MSSQL)
            {
                // Must run before the lines below, which set properties on the adapters and the
                // connection it creates.
                this.InitializeComponent();

                // AddWithKey brings the primary key into the schema on Fill, so refilling a table
                // merges rows by TireId instead of appending duplicates.
                this.sqlDataAdapter1.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                // Wheel-filtered fills also bring the key, so filling the same wheel twice
                // refreshes its rows instead of adding a second copy of each.
                this.sqlDataAdapter2.MissingSchemaAction = MissingSchemaAction.AddWithKey;

                // sqlConnection1 gets the same connection string that InitializeComponent gives
                // sqlConnection2.
                this.sqlConnection1.ConnectionString = ConnectionManager.ConnectionString;
            }
            else
            {
                // The column list must keep the names used by the table mapping below and by the
                // typed row, since columns are matched by name.
                sqLiteSelectCommand1.CommandText = @"SELECT TireId, WheelId, TireNumber, Size, LifeTime, Pressure, BalanceInOvality, RimDeviation, Manufacture, Model, PatternInnerMost, PatternInner, PatternCenter, PatternInnerCenter, PatternOuter, PatternOuterMost, Height, Width, AspectRatio, RadialConstructionType, PatternImage, TireType, DiagnosticIssue FROM Tires";
                // Plain text SQL, unlike the stored procedures used on SQL Server.
                sqLiteSelectCommand1.CommandType = CommandType.Text;
                // The connection comes from ConnectionManager, and no code in this class closes or
                // disposes it.
                sqLiteSelectCommand1.Connection = ConnectionManager.GetSqLiteConnection();

                // Built from the first command's text, so a column added to that list also appears
                // here; the result ends with "FROM Tires WHERE WheelId = @WheelId".
                sqLiteSelectCommand2.CommandText = sqLiteSelectCommand1.CommandText + " WHERE WheelId = @WheelId";
                sqLiteSelectCommand2.CommandType = CommandType.Text;
                // Fetches its connection from ConnectionManager separately from the first command.
                sqLiteSelectCommand2.Connection = ConnectionManager.GetSqLiteConnection();
                // Declared without a value; Fill(DataSet, int) assigns the wheel id just before
                // filling, and the name must match the placeholder in the WHERE clause.
                sqLiteSelectCommand2.Parameters.Add("@WheelId", DbType.Int32);
                // Only the select command is set, so this adapter reads but is never used to
                // write.
                sqLiteDataAdapter2.SelectCommand = sqLiteSelectCommand2;
                
                sqLiteDataAdapter1.DeleteCommand = sqLiteDeleteCommand1;
                sqLiteDataAdapter1.InsertCommand = sqLiteInsertCommand1;
                // Unfiltered select used by Fill(DataSet) to load every tire.
                sqLiteDataAdapter1.SelectCommand = sqLiteSelectCommand1;
                // The source result set "Table" maps onto the table named
                // spnet_TiresSelectCommand; Fill calls that name "Tires" instead do not use this
                // mapping's table name.
                sqLiteDataAdapter1.TableMappings.AddRange(new DataTableMapping[] {
                                                                                      new DataTableMapping("Table", "spnet_TiresSelectCommand", new DataColumnMapping[] {
                                                                                                                                                                                            new DataColumnMapping("TireId", "TireId"),
                                                                                                                                                                                            new DataColumnMapping("WheelId", "WheelId"),
                                                                                                                                                                                            new DataColumnMapping("TireNumber", "TireNumber"),
                                                                                                                                                                                            new DataColumnMapping("Size", "Size"),
                                                                                                                                                                                            new DataColumnMapping("LifeTime", "LifeTime"),
                                                                                                                                                                                            new DataColumnMapping("Pressure", "Pressure"),
                                                                                                                                                                                            new DataColumnMapping("BalanceInOvality", "BalanceInOvality"),
                                                                                                                                                                                            new DataColumnMapping("RimDeviation", "RimDeviation"),
                                                                                                                                                                                            new DataColumnMapping("Manufacture", "Manufacture"),
                                                                                                                                                                                            new DataColumnMapping("Model", "Model"),
                                                                                                                                                                                            new DataColumnMapping("PatternInnerMost", "PatternInnerMost"),
                                                                                                                                                                                            new DataColumnMapping("PatternInner", "PatternInner"),
                                                                                                                                                                                            new DataColumnMapping("PatternCenter", "PatternCenter"),
                                                                                                                                                                                            new DataColumnMapping("PatternInnerCenter", "PatternInnerCenter"),
                                                                                                                                                                                            new DataColumnMapping("PatternOuter", "PatternOuter"),
                                                                                                                                                                                            new DataColumnMapping("PatternOuterMost", "PatternOuterMost"),
                                                                                                                                                                                            new DataColumnMapping("Height", "Height"),
                                                                                                                                                                                            new DataColumnMapping("Width", "Width"),
                                                                                                                                                                                            new DataColumnMapping("AspectRatio", "AspectRatio"),
                                                                                                                                                                                            new DataColumnMapping("RadialConstructionType", "RadialConstructionType"),
                                                                                                                                                                                            new DataColumnMapping("PatternImage", "PatternImage"),
                                                                                                                                                                                            new DataColumnMapping("TireType", "TireType"),
                                                                                                                                                                                            new DataColumnMapping("DiagnosticIssue", "DiagnosticIssue")})});
                sqLiteDataAdapter1.UpdateCommand = sqLiteUpdateCommand1;
                // Inserted rows are marked SkipCurrentRow, so the adapter does no further
                // processing on them after the insert, including accepting their changes.
                sqLiteDataAdapter1.RowUpdated += new EventHandler<RowUpdatedEventArgs>(this.SqLiteDataAdapter1_RowUpdated);

                // Same key rule for the SQLite adapters, so repeated Fill calls merge by key.
                sqLiteDataAdapter1.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                sqLiteDataAdapter2.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            }
        }

        /// <summary>
        /// Handler for the SQLite adapter's RowUpdated; it acts only on insert statements and
        /// leaves updates and deletes untouched.
        /// </summary>
        private void SqLiteDataAdapter1_RowUpdated(object sender, RowUpdatedEventArgs e)
        {
            // Setting Status replaces the adapter's default Continue for this row only; each row
            // raises the event with fresh arguments, so the next row starts again from Continue.
            if (e.StatementType == StatementType.Insert)
                e.Status = UpdateStatus.SkipCurrentRow;
        }

        /// <summary>
        /// Registers the component with the container so it is disposed along with it.
        /// </summary>
        public Tires(IContainer container) : this()
        {
            // Runs after the parameterless constructor, so the adapters already exist when the
            // component joins the container.
            container.Add(this);
        }

        /// <summary>
        /// Component.Dispose() calls this with disposing true, and the finalizer calls it with
        /// false, in which case nothing here is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed; the commands and adapters created in the
            // field initialisers are not disposed here.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            // The base call comes last so Component can remove itself from its site's container
            // and raise its Disposed event.
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Builds the SQL Server commands and adapters; it runs only when DatabaseSettings.MSSQL is
        /// true, so on SQLite every Sql* field stays null and only the SQLite members may be used.
        /// </summary>
        private void InitializeComponent()
        {
            this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
            this.sqlSelectCommand3 = new System.Data.SqlClient.SqlCommand();
            this.sqlInsertCommand2 = new System.Data.SqlClient.SqlCommand();
            this.sqlUpdateCommand2 = new System.Data.SqlClient.SqlCommand();
            this.sqlDeleteCommand2 = new System.Data.SqlClient.SqlCommand();
            this.sqlDataAdapter1 = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlConnection2 = new System.Data.SqlClient.SqlConnection();
            this.sqlSelectCommand4 = new System.Data.SqlClient.SqlCommand();
            this.sqlDataAdapter2 = new System.Data.SqlClient.SqlDataAdapter();
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
            // 
            // sqlSelectCommand3
            // 
            this.sqlSelectCommand3.CommandText = "dbo.spnet_TiresSelectCommand";
            this.sqlSelectCommand3.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlSelectCommand3.Connection = this.sqlConnection2;
            this.sqlSelectCommand3.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                                                                                                    new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null)});
            // 
            // sqlInsertCommand2
            // 
            this.sqlInsertCommand2.CommandText = "dbo.spnet_TiresInsertCommand";
            this.sqlInsertCommand2.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlInsertCommand2.Connection = this.sqlConnection2;
            this.sqlInsertCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                                                                                                    new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@WheelId", System.Data.SqlDbType.Int, 4, "WheelId"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@TireNumber", System.Data.SqlDbType.Int, 4, "TireNumber"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Size", System.Data.SqlDbType.Float, 8, "Size"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@LifeTime", System.Data.SqlDbType.Float, 8, "LifeTime"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Pressure", System.Data.SqlDbType.Float, 8, "Pressure"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@BalanceInOvality", System.Data.SqlDbType.Float, 8, "BalanceInOvality"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@RimDeviation", System.Data.SqlDbType.Float, 8, "RimDeviation"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Manufacture", System.Data.SqlDbType.NVarChar, 30, "Manufacture"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Model", System.Data.SqlDbType.NVarChar, 30, "Model"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@PatternInnerMost", System.Data.SqlDbType.Float, 8, "PatternInnerMost"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@PatternInner", System.Data.SqlDbType.Float, 8, "PatternInner"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@PatternCenter", System.Data.SqlDbType.Float, 8, "PatternCenter"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@PatternOuter", System.Data.SqlDbType.Float, 8, "PatternOuter"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@PatternOuterMost", System.Data.SqlDbType.Float, 8, "PatternOuterMost"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Height", System.Data.SqlDbType.Float, 8, "Height"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Width", System.Data.SqlDbType.Float, 8, "Width"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@AspectRatio", System.Data.SqlDbType.Float, 8, "AspectRatio"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@RadialConstructionType", System.Data.SqlDbType.Int, 4, "RadialConstructionType"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@PatternImage", System.Data.SqlDbType.VarBinary, 2147483647, "PatternImage"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@PatternInnerCenter", System.Data.SqlDbType.Float, 8, "PatternInnerCenter"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@TireType", System.Data.SqlDbType.Int, 4, "TireType"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@DiagnosticIssue", System.Data.SqlDbType.Int, 4, "DiagnosticIssue")});
            // 
            // sqlUpdateCommand2
            // 
            this.sqlUpdateCommand2.CommandText = "dbo.spnet_TiresUpdateCommand";
            this.sqlUpdateCommand2.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlUpdateCommand2.Connection = this.sqlConnection2;
            this.sqlUpdateCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                                                                                                    new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@WheelId", System.Data.SqlDbType.Int, 4, "WheelId"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@TireNumber", System.Data.SqlDbType.Int, 4, "TireNumber"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Size", System.Data.SqlDbType.Float, 8, "Size"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@LifeTime", System.Data.SqlDbType.Float, 8, "LifeTime"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Pressure", System.Data.SqlDbType.Float, 8, "Pressure"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@BalanceInOvality", System.Data.SqlDbType.Float, 8, "BalanceInOvality"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@RimDeviation", System.Data.SqlDbType.Float, 8, "RimDeviation"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Manufacture", System.Data.SqlDbType.NVarChar, 30, "Manufacture"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Model", System.Data.SqlDbType.NVarChar, 30, "Model"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@PatternInnerMost", System.Data.SqlDbType.Float, 8, "PatternInnerMost"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@PatternInner", System.Data.SqlDbType.Float, 8, "PatternInner"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@PatternCenter", System.Data.SqlDbType.Float, 8, "PatternCenter"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@PatternOuter", System.Data.SqlDbType.Float, 8, "PatternOuter"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@PatternOuterMost", System.Data.SqlDbType.Float, 8, "PatternOuterMost"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Height", System.Data.SqlDbType.Float, 8, "Height"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Width", System.Data.SqlDbType.Float, 8, "Width"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@AspectRatio", System.Data.SqlDbType.Float, 8, "AspectRatio"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@RadialConstructionType", System.Data.SqlDbType.Int, 4, "RadialConstructionType"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@PatternImage", System.Data.SqlDbType.VarBinary, 2147483647, "PatternImage"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@PatternInnerCenter", System.Data.SqlDbType.Float, 8, "PatternInnerCenter"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@TireType", System.Data.SqlDbType.Int, 4, "TireType"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@DiagnosticIssue", System.Data.SqlDbType.Int, 4, "DiagnosticIssue"),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_TireId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "TireId", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_BalanceInOvality", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "BalanceInOvality", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_Height", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Height", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_LifeTime", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "LifeTime", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_Manufacture", System.Data.SqlDbType.NVarChar, 30, System.Data.ParameterDirection.Input, false, 0, 0, "Manufacture", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_Model", System.Data.SqlDbType.NVarChar, 30, System.Data.ParameterDirection.Input, false, 0, 0, "Model", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_PatternCenter", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "PatternCenter", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_PatternInnerMost", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "PatternInnerMost", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_PatternInner", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "PatternInner", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_PatternOuter", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "PatternOuter", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_PatternOuterMost", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "PatternOuterMost", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_Pressure", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Pressure", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_RimDeviation", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "RimDeviation", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_Size", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Size", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_TireNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "TireNumber", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_WheelId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "WheelId", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_Width", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Width", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_AspectRatio", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "AspectRatio", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_RadialConstructionType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "RadialConstructionType", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_PatternImage", System.Data.SqlDbType.VarBinary, 2147483647, System.Data.ParameterDirection.Input, false, 0, 0, "PatternImage", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_PatternInnerCenter", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "PatternInnerCenter", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_TireType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "TireType", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_DiagnosticIssue", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "DiagnosticIssue", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@TireId", System.Data.SqlDbType.Int, 4, "TireId")});
            // 
            // sqlDeleteCommand2
            // 
            this.sqlDeleteCommand2.CommandText = "dbo.spnet_TiresDeleteCommand";
            this.sqlDeleteCommand2.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlDeleteCommand2.Connection = this.sqlConnection2;
            this.sqlDeleteCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                                                                                                    new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_TireId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "TireId", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_BalanceInOvality", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "BalanceInOvality", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_Height", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Height", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_LifeTime", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "LifeTime", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_Manufacture", System.Data.SqlDbType.NVarChar, 30, System.Data.ParameterDirection.Input, false, 0, 0, "Manufacture", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_Model", System.Data.SqlDbType.NVarChar, 30, System.Data.ParameterDirection.Input, false, 0, 0, "Model", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_PatternCenter", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "PatternCenter", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_PatternInner", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "PatternInner", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_PatternInnerMost", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "PatternInnerMost", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_PatternOuter", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "PatternOuter", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_PatternOuterMost", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "PatternOuterMost", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_Pressure", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Pressure", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_RimDeviation", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "RimDeviation", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_Size", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Size", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_TireNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "TireNumber", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_WheelId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "WheelId", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_Width", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Width", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_AspectRatio", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "AspectRatio", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_RadialConstructionType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "RadialConstructionType", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_PatternImage", System.Data.SqlDbType.VarBinary, 2147483647, System.Data.ParameterDirection.Input, false, 0, 0, "PatternImage", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_PatternInnerCenter", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "PatternInnerCenter", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_TireType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "TireType", System.Data.DataRowVersion.Original, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@Original_DiagnosticIssue", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "DiagnosticIssue", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlDataAdapter1
            // 
            this.sqlDataAdapter1.DeleteCommand = this.sqlDeleteCommand2;
            this.sqlDataAdapter1.InsertCommand = this.sqlInsertCommand2;
            this.sqlDataAdapter1.SelectCommand = this.sqlSelectCommand3;
            this.sqlDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                                                                                                                                                                   new System.Data.Common.DataTableMapping("Table", "spnet_TiresSelectCommand", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("TireId", "TireId"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("WheelId", "WheelId"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("TireNumber", "TireNumber"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("Size", "Size"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("LifeTime", "LifeTime"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("Pressure", "Pressure"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("BalanceInOvality", "BalanceInOvality"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("RimDeviation", "RimDeviation"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("Manufacture", "Manufacture"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("Model", "Model"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("PatternInnerMost", "PatternInnerMost"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("PatternInner", "PatternInner"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("PatternCenter", "PatternCenter"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("PatternOuter", "PatternOuter"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("PatternOuterMost", "PatternOuterMost"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("Height", "Height"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("Width", "Width"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("AspectRatio", "AspectRatio"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("RadialConstructionType", "RadialConstructionType"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("PatternImage", "PatternImage"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("PatternInnerCenter", "PatternInnerCenter"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("TireType", "TireType"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("DiagnosticIssue", "DiagnosticIssue")})});
            this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand2;
            // 
            // sqlConnection2
            // 
            this.sqlConnection2.ConnectionString = ConnectionManager.ConnectionString;
            this.sqlConnection2.FireInfoMessageEventOnUserErrors = false;
            // 
            // sqlSelectCommand4
            // 
            this.sqlSelectCommand4.CommandText = "dbo.spnet_TiresByWheelSelectCommand";
            this.sqlSelectCommand4.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlSelectCommand4.Connection = this.sqlConnection2;
            this.sqlSelectCommand4.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
                                                                                                    new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
                                                                                                    new System.Data.SqlClient.SqlParameter("@WheelId", System.Data.SqlDbType.Int, 4)});
            // 
            // sqlDataAdapter2
            // 
            this.sqlDataAdapter2.SelectCommand = this.sqlSelectCommand4;
            this.sqlDataAdapter2.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                                                                                                                                                                   new System.Data.Common.DataTableMapping("Table", "spnet_TiresByWheelSelectCommand", new System.Data.Common.DataColumnMapping[] {
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("TireId", "TireId"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("WheelId", "WheelId"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("TireNumber", "TireNumber"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("Size", "Size"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("LifeTime", "LifeTime"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("Pressure", "Pressure"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("BalanceInOvality", "BalanceInOvality"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("RimDeviation", "RimDeviation"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("Manufacture", "Manufacture"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("Model", "Model"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("PatternInnerMost", "PatternInnerMost"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("PatternInner", "PatternInner"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("PatternCenter", "PatternCenter"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("PatternOuter", "PatternOuter"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("PatternOuterMost", "PatternOuterMost"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("Height", "Height"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("Width", "Width"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("AspectRatio", "AspectRatio"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("RadialConstructionType", "RadialConstructionType"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("PatternImage", "PatternImage"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("PatternInnerCenter", "PatternInnerCenter"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("TireType", "TireType"),
                                                                                                                                                                                                                                                                                                                               new System.Data.Common.DataColumnMapping("DiagnosticIssue", "DiagnosticIssue")})});

        }

        /// <summary>
        /// This inserts a new record into the Tires table and returns the new value for the one-up
        /// field
        /// </summary>
        public int Add(int wheelId, int tireNumber, double size, double lifeTime, double pressure, 
            double balanceInOvality, double rimDeviation, string manufacture, string model, 
            double patternInnerMost, double patternInner, double patternCenter,
            double patternInnerCenter, double patternOuter, double patternOuterMost, double height,
            double width, double aspectRatio, int radialConstructionType, byte[] patternImage, 
            int tireType, int diagnosticIssue)
        {
            // -1 is returned when a database error was caught and logged, so callers can tell a
            // failed insert from a real id.
            int newId = -1;
            // Database errors from either path are caught; any other exception reaches the caller.
            try
            {
                // The store is chosen again from the current setting, not from how the constructor
                // ran; newId takes whatever value the insert helper returns.
                if (DatabaseSettings.MSSQL)
                {
                    // Each call opens and disposes its own connection, so nothing here depends on
                    // the component's shared connections.
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        // Opened before the helper is called; the using block closes the
                        // connection when the call returns or throws.
                        connection.Open();
                        // Arguments are passed by position, so their order must follow
                        // TiresSql.Insert's signature; the pattern depths are all doubles, so
                        // swapping two of them would compile and store values in the wrong
                        // columns.
                        newId = TiresSql.Insert(wheelId, tireNumber, size, lifeTime, pressure, balanceInOvality,
                                                rimDeviation, manufacture, model, patternInnerMost, patternInner,
                                                patternCenter, patternInnerCenter, patternOuter, patternOuterMost,
                                                height, width, aspectRatio, radialConstructionType, patternImage,
                                                tireType, diagnosticIssue, connection, null);
                    }
                }
                else
                {    
                    // The SQLite path uses the connection from ConnectionManager and does not
                    // dispose it, since it is shared.
                    newId = TiresSQLite.Insert(wheelId, tireNumber, size, lifeTime, pressure, balanceInOvality, 
                        rimDeviation, manufacture, model, patternInnerMost, patternInner, patternCenter,
                        patternInnerCenter, patternOuter, patternOuterMost, height, width, aspectRatio,
                        radialConstructionType, patternImage, tireType, diagnosticIssue, ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                // After logging, execution falls through to the return, so the caller receives -1.
                ErrorLog.ShowErrors(ex);
            }
            // Either -1 after a caught database error, or the id the insert helper produced.
            return newId;
        }
        /// <summary>
        /// Adds a tire without the innermost and outermost pattern depths (stored as 0)
        /// </summary>
        public int Add(int wheelId, int tireNumber, double size, double lifeTime, double pressure, double balanceInOvality, double rimDeviation, string manufacture, string model, double patternInner, double patternCenter, double patternInnerCenter, double patternOuter, double height, double width, double aspectRatio, int radialConstructionType, byte[] patternImage, int tireType, int diagnosticIssue)
        {
            // For example, patternInner 7.5 and patternOuter 6.0 are passed through as given,
            // while the PatternInnerMost and PatternOuterMost slots receive 0.
            return Add(wheelId, tireNumber, size, lifeTime, pressure, balanceInOvality, rimDeviation, manufacture, model, 0, patternInner, patternCenter, patternInnerCenter, patternOuter, 0, height, width, aspectRatio, radialConstructionType, patternImage, tireType, diagnosticIssue);
        }
        /// <summary>
        /// Updates a tire, keeping its stored innermost and outermost pattern depths
        /// </summary>
        public void Update(int tireId, int wheelId, int tireNumber, double size, double lifeTime, double pressure, double balanceInOvality, double rimDeviation, string manufacture, string model, double patternInner, double patternCenter, double patternInnerCenter, double patternOuter, double height, double width, double aspectRatio, int radialConstructionType, byte[] patternImage, int tireType, int diagnosticIssue)
        {
            // Reads the stored row first in its own round trip, so this update costs two database
            // calls; if Find returns null for a missing id or after a logged error, both outer
            // depths fall back to 0.
            Tire stored = Find(tireId);
            // For a stored tire with PatternInnerMost 8.2 and PatternOuterMost 7.9, those two
            // values are written back unchanged, while every other field comes from the arguments.
            Update(tireId, wheelId, tireNumber, size, lifeTime, pressure, balanceInOvality, rimDeviation, manufacture, model, stored?.PatternInnerMost ?? 0, patternInner, patternCenter, patternInnerCenter, patternOuter, stored?.PatternOuterMost ?? 0, height, width, aspectRatio, radialConstructionType, patternImage, tireType, diagnosticIssue);
        }
        /// <summary>
        /// Adds a tire record and updates its associated one-up tire ID
        /// </summary>
        public int Add(Tire tire)
        {
            // Null is rejected before any database call is made.
            if (tire == null)
                throw new ArgumentNullException("tire");
            // The returned id, including -1 on a logged failure, is stored into the tire before it
            // is returned.
            tire.TireId = Add(tire.WheelId, tire.TireNumber, tire.Size, tire.LifeTime, tire.Pressure, 
                tire.BalanceInOvality, tire.RimDeviation, tire.Manufacture, tire.Model,
                tire.PatternInnerMost, tire.PatternInner, tire.PatternCenter, tire.PatternInnerCenter,
                tire.PatternOuter, tire.PatternOuterMost, tire.Height, tire.Width, tire.AspectRatio, 
                tire.RadialConstructionType, tire.PatternImage, tire.TireType, tire.DiagnosticIssue);
            // Callers can test either the return value or tire.TireId against -1 to detect a
            // failed insert.
            return tire.TireId;
        }
        /// <summary>
        /// This updates an existing record with new values
        /// </summary>
        public void Update(int tireId, int wheelId, int tireNumber, double size, double lifeTime, double pressure, 
            double balanceInOvality, double rimDeviation, string manufacture, string model, 
            double patternInnerMost, double patternInner, double patternCenter, double patternInnerCenter,
            double patternOuter, double patternOuterMost, double height, double width, double aspectRatio,
            int radialConstructionType, byte[] patternImage, int tireType, int diagnosticIssue)
        {
            // A database error is logged and swallowed, so the caller gets no sign that the update
            // failed.
            try
            {
                // The store is chosen per call, as in Add.
                if (DatabaseSettings.MSSQL)
                {
                    // Each call gets a new connection built from the same connection string the
                    // adapters use.
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();
                        // Only tireId identifies the row, and no original values are sent, unlike
                        // the adapter's update command, which passes an Original_ copy of every
                        // column.
                        TiresSql.Update(tireId, wheelId, tireNumber, size, lifeTime, pressure,
                                        balanceInOvality, rimDeviation, manufacture, model,
                                        patternInnerMost, patternInner, patternCenter, patternInnerCenter,
                                        patternOuter, patternOuterMost, height, width, aspectRatio,
                                        radialConstructionType, patternImage, tireType, diagnosticIssue,
                                        connection,
                                        null);
                    }
                }
                else
                {
                    // Same argument list as the SQL Server call, run against the connection from
                    // ConnectionManager, which this method does not close.
                    TiresSQLite.Update(tireId, wheelId, tireNumber, size, lifeTime, pressure,
                                       balanceInOvality, rimDeviation, manufacture, model,
                                       patternInnerMost, patternInner, patternCenter, patternInnerCenter,
                                       patternOuter, patternOuterMost, height, width, aspectRatio,
                                       radialConstructionType, patternImage, tireType, diagnosticIssue,
                                       ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                // After logging, the method returns normally, as if the update had succeeded.
                ErrorLog.ShowErrors(ex);
            }
        }

        /// <summary>
        /// Same rule as SqLiteDataAdapter1_RowUpdated, written for the SQL Server adapter's event
        /// argument type.
        /// </summary>
        private void sqlDataAdapter1_RowUpdated(object sender, SqlRowUpdatedEventArgs e)
        {
            if (e.StatementType == StatementType.Insert)
                e.Status = UpdateStatus.SkipCurrentRow;
        }

        /// <summary>
        /// Updates a record with its associated values
        /// </summary>
        public void Update(Tire tire)
        {
            // Null is rejected before any database call is made.
            if(tire == null)
                throw new ArgumentNullException("tire");
            // Passes every field, including both outer depths, so this overload overwrites
            // PatternInnerMost and PatternOuterMost, unlike the shorter Update, which keeps the
            // stored values.
            this.Update(tire.TireId, tire.WheelId, tire.TireNumber, tire.Size, tire.LifeTime, tire.Pressure,
                tire.BalanceInOvality, tire.RimDeviation, tire.Manufacture, tire.Model, 
                tire.PatternInnerMost, tire.PatternInner, tire.PatternCenter, tire.PatternInnerCenter,
                tire.PatternOuter, tire.PatternOuterMost, tire.Height, tire.Width, tire.AspectRatio, 
                tire.RadialConstructionType, tire.PatternImage, tire.TireType, tire.DiagnosticIssue);
        }
        /// <summary>
        /// Finds and returns the requested record
        /// </summary>
        public Tire Find(int tireId)
        {
            // Stays null when nothing is found or when a database error is logged.
            Tire workTire = null;
            // Only DbException is caught; a failed cast or numeric conversion while reading a row
            // reaches the caller.
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();
                        // The reader depends on this connection, so all reading happens inside the
                        // using block, before the connection is closed.
                        SqlDataReader reader = TiresSql.Select(tireId, connection, null);
                        // No rows leaves workTire null, so callers must check for null rather than
                        // for an empty Tire.
                        if (reader.HasRows)
                        {
                            // Fields whose column is DBNull are skipped below, so they keep
                            // whatever defaults Tire gives them.
                            workTire = new Tire();
                            // With more than one row for the id, each row overwrites the fields
                            // read so far, so the last row wins; null columns keep the previous
                            // row's value or the Tire default.
                            while (reader.Read())
                            {
                                // Columns are looked up by name, so the procedure's result must
                                // use these exact names; a name it lacks makes the indexer throw
                                // IndexOutOfRangeException, which is not caught here.
                                if (reader["TireId"] != DBNull.Value)
                                    workTire.TireId = Convert.ToInt32(reader["TireId"]);
                                if (reader["WheelId"] != DBNull.Value)
                                    workTire.WheelId = Convert.ToInt32(reader["WheelId"]);
                                if (reader["TireNumber"] != DBNull.Value)
                                    workTire.TireNumber = Convert.ToInt32(reader["TireNumber"]);
                                // Size is read as a double, so any fraction is kept as written.
                                if (reader["Size"] != DBNull.Value)
                                    workTire.Size = Convert.ToDouble(reader["Size"]);
                                if (reader["LifeTime"] != DBNull.Value)
                                    workTire.LifeTime = Convert.ToDouble(reader["LifeTime"]);
                                if (reader["Pressure"] != DBNull.Value)
                                    workTire.Pressure = Convert.ToDouble(reader["Pressure"]);
                                if (reader["BalanceInOvality"] != DBNull.Value)
                                    workTire.BalanceInOvality = Convert.ToDouble(reader["BalanceInOvality"]);
                                if (reader["RimDeviation"] != DBNull.Value)
                                    workTire.RimDeviation = Convert.ToDouble(reader["RimDeviation"]);
                                // Strings come back as stored; on SQL Server the adapter's write
                                // parameters for Manufacture and Model allow 30 characters.
                                if (reader["Manufacture"] != DBNull.Value)
                                    workTire.Manufacture = Convert.ToString(reader["Manufacture"]);
                                if (reader["Model"] != DBNull.Value)
                                    workTire.Model = Convert.ToString(reader["Model"]);
                                if (reader["PatternInnerMost"] != DBNull.Value)
                                    workTire.PatternInnerMost = Convert.ToDouble(reader["PatternInnerMost"]);
                                if (reader["PatternInner"] != DBNull.Value)
                                    workTire.PatternInner = Convert.ToDouble(reader["PatternInner"]);
                                if (reader["PatternCenter"] != DBNull.Value)
                                    workTire.PatternCenter = Convert.ToDouble(reader["PatternCenter"]);
                                if (reader["PatternInnerCenter"] != DBNull.Value)
                                    workTire.PatternInnerCenter = Convert.ToDouble(reader["PatternInnerCenter"]);
                                if (reader["PatternOuter"] != DBNull.Value)
                                    workTire.PatternOuter = Convert.ToDouble(reader["PatternOuter"]);
                                if (reader["PatternOuterMost"] != DBNull.Value)
                                    workTire.PatternOuterMost = Convert.ToDouble(reader["PatternOuterMost"]);
                                // Height, Width and AspectRatio are each taken as read; none of
                                // them is computed from the others in this class.
                                if (reader["Height"] != DBNull.Value)
                                    workTire.Height = Convert.ToDouble(reader["Height"]);
                                if (reader["Width"] != DBNull.Value)
                                    workTire.Width = Convert.ToDouble(reader["Width"]);
                                if (reader["AspectRatio"] != DBNull.Value)
                                    workTire.AspectRatio = Convert.ToDouble(reader["AspectRatio"]);
                                if (reader["RadialConstructionType"] != DBNull.Value)
                                    workTire.RadialConstructionType = Convert.ToInt32(reader["RadialConstructionType"]);
                                // This is a cast, not a conversion: the provider must return a
                                // byte array for this column, or InvalidCastException escapes the
                                // catch.
                                if (reader["PatternImage"] != DBNull.Value)
                                    workTire.PatternImage = (byte[])reader["PatternImage"];
                                if (reader["TireType"] != DBNull.Value)
                                    workTire.TireType = Convert.ToInt32(reader["TireType"]);
                                if (reader["DiagnosticIssue"] != DBNull.Value)
                                    workTire.DiagnosticIssue = Convert.ToInt32(reader["DiagnosticIssue"]);
                            }
                            // The using block that follows closes the connection whether or not
                            // any rows were read.
                            reader.Close();
                        }
                    }
                }
                else
                {
                    // The SQLite reader runs on the connection from ConnectionManager, which this
                    // method does not close, so no using block surrounds it.
                    SQLiteDataReader reader = TiresSQLite.Select(tireId, ConnectionManager.GetSqLiteConnection(), null);
                    if (reader.HasRows)
                    {
                        workTire = new Tire();
                        // Same last-row-wins rule as the SQL Server branch.
                        while (reader.Read())
                        {
                            if (reader["TireId"] != DBNull.Value)
                                workTire.TireId = Convert.ToInt32(reader["TireId"]);
                            if (reader["WheelId"] != DBNull.Value)
                                workTire.WheelId = Convert.ToInt32(reader["WheelId"]);
                            if (reader["TireNumber"] != DBNull.Value)
                                workTire.TireNumber = Convert.ToInt32(reader["TireNumber"]);
                            // Same double read as the SQL Server branch, so both stores return
                            // the same Size for the same stored value.
                            if (reader["Size"] != DBNull.Value)
                                workTire.Size = Convert.ToDouble(reader["Size"]);
                            if (reader["LifeTime"] != DBNull.Value)
                                workTire.LifeTime = Convert.ToDouble(reader["LifeTime"]);
                            if (reader["Pressure"] != DBNull.Value)
                                workTire.Pressure = Convert.ToDouble(reader["Pressure"]);
                            if (reader["BalanceInOvality"] != DBNull.Value)
                                workTire.BalanceInOvality = Convert.ToDouble(reader["BalanceInOvality"]);
                            if (reader["RimDeviation"] != DBNull.Value)
                                workTire.RimDeviation = Convert.ToDouble(reader["RimDeviation"]);
                            if (reader["Manufacture"] != DBNull.Value)
                                workTire.Manufacture = Convert.ToString(reader["Manufacture"]);
                            if (reader["Model"] != DBNull.Value)
                                workTire.Model = Convert.ToString(reader["Model"]);
                            // Both outer depths are read here, so Find supplies the values that
                            // the shorter Update overload preserves.
                            if (reader["PatternInnerMost"] != DBNull.Value)
                                workTire.PatternInnerMost = Convert.ToDouble(reader["PatternInnerMost"]);
                            if (reader["PatternInner"] != DBNull.Value)
                                workTire.PatternInner = Convert.ToDouble(reader["PatternInner"]);
                            if (reader["PatternCenter"] != DBNull.Value)
                                workTire.PatternCenter = Convert.ToDouble(reader["PatternCenter"]);
                            if (reader["PatternInnerCenter"] != DBNull.Value)
                                workTire.PatternInnerCenter = Convert.ToDouble(reader["PatternInnerCenter"]);
                            if (reader["PatternOuter"] != DBNull.Value)
                                workTire.PatternOuter = Convert.ToDouble(reader["PatternOuter"]);
                            if (reader["PatternOuterMost"] != DBNull.Value)
                                workTire.PatternOuterMost = Convert.ToDouble(reader["PatternOuterMost"]);
                            if (reader["Height"] != DBNull.Value)
                                workTire.Height = Convert.ToDouble(reader["Height"]);
                            if (reader["Width"] != DBNull.Value)
                                workTire.Width = Convert.ToDouble(reader["Width"]);
                            if (reader["AspectRatio"] != DBNull.Value)
                                workTire.AspectRatio = Convert.ToDouble(reader["AspectRatio"]);
                            if (reader["RadialConstructionType"] != DBNull.Value)
                                workTire.RadialConstructionType = Convert.ToInt32(reader["RadialConstructionType"]);
                            // A BLOB column comes back as a byte array; any other stored type
                            // fails the cast, just as on SQL Server.
                            if (reader["PatternImage"] != DBNull.Value)
                                workTire.PatternImage = (byte[])reader["PatternImage"];
                            if (reader["TireType"] != DBNull.Value)
                                workTire.TireType = Convert.ToInt32(reader["TireType"]);
                            if (reader["DiagnosticIssue"] != DBNull.Value)
                                workTire.DiagnosticIssue = Convert.ToInt32(reader["DiagnosticIssue"]);
                        }
                        reader.Close();
                    }
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                // Returns whatever workTire held when the error struck: null, or a partly filled
                // Tire if the error came from Read after the first row.
                ErrorLog.ShowErrors(ex);
            }
            return workTire;
        }
        /// <summary>
        /// Finds and returns all of the records from the requesting wheelId
        /// </summary>
        public Tire[] FindTires(int wheelId)
        {
            // No matching rows, or a logged database error, give an empty array, never null.
            List<Tire> tireList = new List<Tire>();
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();
                        // Rows come back in whatever order the procedure returns them; nothing
                        // here sorts them, for example by TireNumber.
                        SqlDataReader reader = TiresSql.SelectByWheelId(wheelId, connection, null);
                        // One Tire per row, in the order the reader returns them.
                        while (reader.Read())
                        {
                            // A fresh Tire for each row, so a DBNull column leaves that tire's
                            // default rather than the previous row's value, unlike the single
                            // reused object in Find.
                            Tire tire = new Tire();
                            // Same by-name reads as Find; PatternInner is read before
                            // PatternInnerMost here, which makes no difference because every
                            // lookup is by name.
                            if (reader["TireId"] != DBNull.Value)
                                tire.TireId = Convert.ToInt32(reader["TireId"]);
                            if (reader["WheelId"] != DBNull.Value)
                                tire.WheelId = Convert.ToInt32(reader["WheelId"]);
                            if (reader["TireNumber"] != DBNull.Value)
                                tire.TireNumber = Convert.ToInt32(reader["TireNumber"]);
                            // Size is read as a double here as in Find; a stored 15.5
                            // comes back as 15.5.
                            if (reader["Size"] != DBNull.Value)
                                tire.Size = Convert.ToDouble(reader["Size"]);
                            if (reader["LifeTime"] != DBNull.Value)
                                tire.LifeTime = Convert.ToDouble(reader["LifeTime"]);
                            if (reader["Pressure"] != DBNull.Value)
                                tire.Pressure = Convert.ToDouble(reader["Pressure"]);
                            if (reader["BalanceInOvality"] != DBNull.Value)
                                tire.BalanceInOvality = Convert.ToDouble(reader["BalanceInOvality"]);
                            if (reader["RimDeviation"] != DBNull.Value)
                                tire.RimDeviation = Convert.ToDouble(reader["RimDeviation"]);
                            if (reader["Manufacture"] != DBNull.Value)
                                tire.Manufacture = Convert.ToString(reader["Manufacture"]);
                            if (reader["Model"] != DBNull.Value)
                                tire.Model = Convert.ToString(reader["Model"]);
                            if (reader["PatternInner"] != DBNull.Value)
                                tire.PatternInner = Convert.ToDouble(reader["PatternInner"]);
                            if (reader["PatternInnerMost"] != DBNull.Value)
                                tire.PatternInnerMost = Convert.ToDouble(reader["PatternInnerMost"]);
                            if (reader["PatternCenter"] != DBNull.Value)
                                tire.PatternCenter = Convert.ToDouble(reader["PatternCenter"]);
                            if (reader["PatternInnerCenter"] != DBNull.Value)
                                tire.PatternInnerCenter = Convert.ToDouble(reader["PatternInnerCenter"]);
                            if (reader["PatternOuter"] != DBNull.Value)
                                tire.PatternOuter = Convert.ToDouble(reader["PatternOuter"]);
                            if (reader["PatternOuterMost"] != DBNull.Value)
                                tire.PatternOuterMost = Convert.ToDouble(reader["PatternOuterMost"]);
                            if (reader["Height"] != DBNull.Value)
                                tire.Height = Convert.ToDouble(reader["Height"]);
                            if (reader["Width"] != DBNull.Value)
                                tire.Width = Convert.ToDouble(reader["Width"]);
                            if (reader["AspectRatio"] != DBNull.Value)
                                tire.AspectRatio = Convert.ToDouble(reader["AspectRatio"]);
                            if (reader["RadialConstructionType"] != DBNull.Value)
                                tire.RadialConstructionType = Convert.ToInt32(reader["RadialConstructionType"]);
                            if (reader["PatternImage"] != DBNull.Value)
                                tire.PatternImage = (byte[])reader["PatternImage"];
                            // Read as Int32 here, while Update(DataRow[]) casts the typed row's
                            // TireType to int before writing it.
                            if (reader["TireType"] != DBNull.Value)
                                tire.TireType = Convert.ToInt32(reader["TireType"]);
                            if (reader["DiagnosticIssue"] != DBNull.Value)
                                tire.DiagnosticIssue = Convert.ToInt32(reader["DiagnosticIssue"]);
                            // Each tire is appended only after all its columns are read, so a
                            // DbException raised by a later Read still lets the tires gathered so
                            // far be returned.
                            tireList.Add(tire);
                        }
                        reader.Close();
                    }
                }
                else
                {
                    // Uses the connection from ConnectionManager in the same way as Find's SQLite
                    // branch.
                    SQLiteDataReader reader = TiresSQLite.SelectByWheelId(wheelId, ConnectionManager.GetSqLiteConnection(), null);
                    // A wheel with no tires gives zero iterations and therefore an empty array.
                    while (reader.Read())
                    {
                        Tire tire = new Tire();
                        if (reader["TireId"] != DBNull.Value)
                            tire.TireId = Convert.ToInt32(reader["TireId"]);
                        if (reader["WheelId"] != DBNull.Value)
                            tire.WheelId = Convert.ToInt32(reader["WheelId"]);
                        if (reader["TireNumber"] != DBNull.Value)
                            tire.TireNumber = Convert.ToInt32(reader["TireNumber"]);
                        // Same double read of Size as the other three readers.
                        if (reader["Size"] != DBNull.Value)
                            tire.Size = Convert.ToDouble(reader["Size"]);
                        if (reader["LifeTime"] != DBNull.Value)
                            tire.LifeTime = Convert.ToDouble(reader["LifeTime"]);
                        if (reader["Pressure"] != DBNull.Value)
                            tire.Pressure = Convert.ToDouble(reader["Pressure"]);
                        if (reader["BalanceInOvality"] != DBNull.Value)
                            tire.BalanceInOvality = Convert.ToDouble(reader["BalanceInOvality"]);
                        if (reader["RimDeviation"] != DBNull.Value)
                            tire.RimDeviation = Convert.ToDouble(reader["RimDeviation"]);
                        if (reader["Manufacture"] != DBNull.Value)
                            tire.Manufacture = Convert.ToString(reader["Manufacture"]);
                        if (reader["Model"] != DBNull.Value)
                            tire.Model = Convert.ToString(reader["Model"]);
                        if (reader["PatternInner"] != DBNull.Value)
                            tire.PatternInner = Convert.ToDouble(reader["PatternInner"]);
                        if (reader["PatternInnerMost"] != DBNull.Value)
                            tire.PatternInnerMost = Convert.ToDouble(reader["PatternInnerMost"]);
                        if (reader["PatternCenter"] != DBNull.Value)
                            tire.PatternCenter = Convert.ToDouble(reader["PatternCenter"]);
                        if (reader["PatternInnerCenter"] != DBNull.Value)
                            tire.PatternInnerCenter = Convert.ToDouble(reader["PatternInnerCenter"]);
                        if (reader["PatternOuter"] != DBNull.Value)
                            tire.PatternOuter = Convert.ToDouble(reader["PatternOuter"]);
                        if (reader["PatternOuterMost"] != DBNull.Value)
                            tire.PatternOuterMost = Convert.ToDouble(reader["PatternOuterMost"]);
                        if (reader["Height"] != DBNull.Value)
                            tire.Height = Convert.ToDouble(reader["Height"]);
                        if (reader["Width"] != DBNull.Value)
                            tire.Width = Convert.ToDouble(reader["Width"]);
                        if (reader["AspectRatio"] != DBNull.Value)
                            tire.AspectRatio = Convert.ToDouble(reader["AspectRatio"]);
                        if (reader["RadialConstructionType"] != DBNull.Value)
                            tire.RadialConstructionType = Convert.ToInt32(reader["RadialConstructionType"]);
                        if (reader["PatternImage"] != DBNull.Value)
                            tire.PatternImage = (byte[])reader["PatternImage"];
                        if (reader["TireType"] != DBNull.Value)
                            tire.TireType = Convert.ToInt32(reader["TireType"]);
                        if (reader["DiagnosticIssue"] != DBNull.Value)
                            tire.DiagnosticIssue = Convert.ToInt32(reader["DiagnosticIssue"]);
                        tireList.Add(tire);
                    }
                    reader.Close();
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                // After logging, control falls through to the return below, carrying any tires
                // already collected.
                ErrorLog.ShowErrors(ex);
            }
            // ToArray gives the caller its own array, so changing it does not affect tireList.
            return tireList.ToArray();
        }
        /// <summary>
        /// Deletes the specified record
        /// </summary>
        public void Delete(int tireId)
        {
            // A database error is logged and swallowed; deleting an id that does not exist is not
            // reported here.
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();
                        // Only the id is passed and no original values are compared, unlike the
                        // adapter's delete command, which sends every Original_ column.
                        TiresSql.Delete(tireId, connection, null);
                    }
                }
                else
                {
                    TiresSQLite.Delete(tireId, ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                ErrorLog.ShowErrors(ex);
            }
        }
        /// <summary>
        /// This wipes out all tires by a given wheelId
        /// </summary>
        public void DeleteAllByWheel(int wheelId)
        {
            // Removes every tire of the wheel in a single call; errors other than database errors
            // propagate.
            try
            {
                // The store is chosen per call, as in Delete.
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        connection.Open();
                        // One call covers the whole wheel, so it needs a single round trip, where
                        // calling Delete for each tire returned by FindTires would need one per
                        // tire.
                        TiresSql.DeleteAllByWheelId(wheelId, connection, null);
                    }
                }
                else
                {
                    TiresSQLite.DeleteAllByWheelId(wheelId, ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                ErrorLog.ShowErrors(ex);
            }
        }
        /// <summary>
        /// Fills a dataset
        /// </summary>
        public int Fill(DataSet dataSet)
        {
            // 0 both for an empty table and after a logged error, so the count alone cannot tell
            // those cases apart.
            int count = 0;
            try
            {
                // Both branches fill the table named "Tires" in the given DataSet; count is the
                // number of rows added or refreshed, 0 after a logged database error.
                if (DatabaseSettings.MSSQL)
                    count = this.sqlDataAdapter1.Fill(dataSet, "Tires");
                else
                    count = sqLiteDataAdapter1.Fill(dataSet, "Tires");
            }
            catch (System.Data.Common.DbException SQLex)
            {
                ErrorLog.ShowErrors(SQLex);
            }
            return count;
        }
        /// <summary>
        /// Fills the data set with records having the same wheelId
        /// </summary>
        public int Fill(DataSet dataSet, int wheelId)
        {
            int count = 0;
            try
            {
                // On SQLite no connection is opened here, because DataAdapter.Fill opens a closed
                // connection itself and closes it again afterwards.
                if (DatabaseSettings.MSSQL)
                {
                    // The connection is opened here and closed in the finally block, so it is
                    // closed again even when Fill throws.
                    this.sqlConnection1.Open();
                    // The wheel id is stored on the shared command, so concurrent Fill calls on
                    // one instance would overwrite each other's value.
                    this.sqlDataAdapter2.SelectCommand.Parameters["@WheelId"].Value = wheelId;
                    // Rows go into the same "Tires" table as Fill(DataSet), so filling wheel 3
                    // after a full fill refreshes that wheel's rows by TireId instead of
                    // duplicating them, and rows of other wheels stay in the table.
                    count = sqlDataAdapter2.Fill(dataSet, "Tires"); 
                }
                else
                {
                    // The value stays on the shared command after the call, until the next
                    // wheel-filtered fill replaces it.
                    sqLiteDataAdapter2.SelectCommand.Parameters["@WheelId"].Value = wheelId;
                    // The adapter opens the command's connection if it is closed and returns it to
                    // its earlier state when done.
                    count = sqLiteDataAdapter2.Fill(dataSet, "Tires");
                }
            }
            catch (System.Data.Common.DbException SQLex)
            {
                ErrorLog.ShowErrors(SQLex);
            }
            finally
            {
                // Close runs only on the SQL Server path, matching the Open above.
                if (DatabaseSettings.MSSQL)
                    this.sqlConnection1.Close();
            }
            return count;
        }
        /// <summary>
        /// Updates all changed records with the dataset
        /// </summary>
        public int Update(DataSet dataSet)
        {
            // Number of rows written; it stays 0 after a logged error and, on SQLite, whatever the
            // row-by-row overload returns.
            int count = 0;
            try
            {
                if(DatabaseSettings.MSSQL)
                {
                    // Opened before Update and closed in the finally block, so the connection does
                    // not stay open after an exception.
                    this.sqlConnection1.Open();
                    // Updated rows pass their Original values alongside the new ones, so the
                    // stored procedure receives both versions of each changed row.
                    count = this.sqlDataAdapter1.Update(dataSet, "Tires");
                }
                else
                {
                    // TableAccess.Changes picks the rows of the "Tires" table to write, and the
                    // overload below handles each by its RowState; its count stays 0 on SQLite, so
                    // this method returns 0 there as well.
                    count = Update(TableAccess.Changes(dataSet, "Tires"));
                }
            }
            catch (System.Data.Common.DbException SQLex)
            {
                ErrorLog.ShowErrors(SQLex);
            }
            finally
            {
                // Closes the connection opened for the SQL Server path whether or not Update
                // succeeded.
                if (DatabaseSettings.MSSQL)
                    this.sqlConnection1.Close();
            }
            return count;
        }

        /// <summary>
        /// This updates the specified rows
        /// </summary>
        public int Update(DataRow[] dataRows)
        {
            // On SQLite the count stays 0, because the per-row calls do not report how many rows
            // they changed.
            int count = 0;
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    // The finally block below closes it on every SQL Server exit path, including a
                    // thrown exception.
                    this.sqlConnection1.Open();
                    // The adapter chooses insert, update or delete per row from its RowState.
                    count = sqlDataAdapter1.Update(dataRows); 
                }
                else
                {
                    // Only the SQLite branch checks for null; the SQL Server branch hands the
                    // array straight to the adapter.
                    if (dataRows == null)
                        throw new ArgumentNullException("dataRows");
                    // Each element is cast to TiresRow, so the array must hold rows of that typed
                    // table.
                    foreach (TiresRow dataRow in dataRows)
                    {
                        // The row state decides which single-record method runs, and each case
                        // reads typed properties or the Original version as that state permits.
                        switch (dataRow.RowState)
                        {
                            case DataRowState.Added:
                                // The new id returned by Add is written back into the row, and
                                // the row's changes are then accepted; a failed insert (-1) leaves
                                // the row as it was.
                                int newTireId = this.Add(dataRow.WheelId, dataRow.TireNumber, dataRow.Size, dataRow.LifeTime,
                                         dataRow.Pressure, dataRow.BalanceInOvality, dataRow.RimDeviation,
                                         dataRow.Manufacture, dataRow.Model, dataRow.PatternInnerMost,
                                         dataRow.PatternInner, dataRow.PatternCenter, dataRow.PatternInnerCenter,
                                         dataRow.PatternOuter, dataRow.PatternOuterMost, dataRow.Height, dataRow.Width,
                                         dataRow.AspectRatio, dataRow.RadialConstructionType, dataRow.PatternImage, 
                                         (int)dataRow.TireType, dataRow.DiagnosticIssue);
                                if (newTireId != -1)
                                {
                                    // TireId is assigned before AcceptChanges so the accepted row
                                    // carries the database id; for example, when Add returns 42
                                    // the row becomes Unchanged with TireId 42.
                                    dataRow.TireId = newTireId;
                                    dataRow.AcceptChanges();
                                }
                                break;
                            // Modified rows are written with their current values, and no
                            // AcceptChanges follows, so they stay Modified in the table after the
                            // call.
                            case DataRowState.Modified:
                                // The (int) cast turns the typed row's TireType into the int that
                                // Update's signature takes.
                                this.Update(dataRow.TireId, dataRow.WheelId, dataRow.TireNumber, dataRow.Size, dataRow.LifeTime,
                                         dataRow.Pressure, dataRow.BalanceInOvality, dataRow.RimDeviation,
                                         dataRow.Manufacture, dataRow.Model, dataRow.PatternInnerMost,
                                         dataRow.PatternInner, dataRow.PatternCenter, dataRow.PatternInnerCenter,
                                         dataRow.PatternOuter, dataRow.PatternOuterMost, dataRow.Height,
                                         dataRow.Width, dataRow.AspectRatio, dataRow.RadialConstructionType,
                                         dataRow.PatternImage, (int)dataRow.TireType, dataRow.DiagnosticIssue);
                                break;
                            case DataRowState.Deleted:
                                // A deleted row's current values can no longer be read, so the key
                                // comes from the Original version.
                                this.Delete(Convert.ToInt32(dataRow["TireId", DataRowVersion.Original]));
                                // No AcceptChanges follows the delete, so the row keeps the
                                // Deleted state in its table.
                                break;
                            // Unchanged and Detached rows land here and throw, ending the loop;
                            // rows already handled before it stay written.
                            default:
                                // SQLiteException derives from DbException, so the catch below
                                // logs it and the method returns 0 rather than throwing to the
                                // caller.
                                throw new SQLiteException("Invalid row state");
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException SQLex)
            {
                ErrorLog.ShowErrors(SQLex);
            }
            finally
            {
                // Only the SQL Server path opened sqlConnection1, so only that path closes it; an
                // ArgumentNullException from the SQLite null check passes through this finally to
                // the caller.
                if (DatabaseSettings.MSSQL)
                    this.sqlConnection1.Close();
            }
            // Always 0 on SQLite; on SQL Server, the number of rows the adapter wrote, or 0 after
            // a logged error.
            return count;
        }
    }
}
