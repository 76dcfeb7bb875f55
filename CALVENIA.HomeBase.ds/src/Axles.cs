/*
 * Reads and writes axle records in either SQL Server or a SQLite file, and checks
 * DatabaseSettings.MSSQL on each call to pick the branch. Add, Update, Find, FindAxles and Delete
 * hand typed values to the AxlesSql or AxlesSQLite helpers. SQL Server calls open a fresh
 * connection for each call, while SQLite calls reuse the connection from
 * ConnectionManager.GetSqLiteConnection. The DataSet, DataTable and row-array methods on SQL
 * Server use the stored-procedure adapters built by InitializeComponent. On SQLite, changed rows
 * are replayed one by one through the single-record Add, Update and Delete. Most methods catch
 * DbException, pass it to ErrorLog.ShowErrors, and return a default such as -1, 0, null or an
 * empty array instead of throwing.
 */
#pragma warning disable 1591

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// Data access component for axle records that works against SQL Server or a local SQLite file.
	/// DatabaseSettings.MSSQL picks the backend in every method, and each branch uses only its own
	/// adapters and helpers.
	/// </summary>
	public class Axles : System.ComponentModel.Component, CALVENIA.HomeBase.cs.IAxles, CALVENIA.HomeBase.cs.IEntity
	{

		/// <summary>
		/// Opened and closed around each SQL Server adapter Fill and Update call. Its connection
		/// string is copied once in the constructor.
		/// </summary>
		private System.Data.SqlClient.SqlConnection sqlConnection1;

		/// <summary>
		/// Every stored-procedure command that InitializeComponent creates is bound to this
		/// connection.
		/// </summary>
		private System.Data.SqlClient.SqlConnection sqlConnection2;

		/// <summary>
		/// Reads every axle through the select procedure, and writes the changes passed to the
		/// DataSet, DataTable and row-array Update overloads on SQL Server.
		/// </summary>
		private System.Data.SqlClient.SqlDataAdapter sqlDataAdapter1;

		private System.Data.SqlClient.SqlDataAdapter sqlDataAdapter2;

		/// <summary>
		/// Takes only a return-value parameter, so it has no filter and returns the whole table to
		/// sqlDataAdapter1.
		/// </summary>
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;

		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;

		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;

		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;

		private System.Data.SqlClient.SqlCommand sqlSelectCommand2;

		private System.Data.SqlClient.SqlCommand sqlInsertCommand2;

		private System.Data.SqlClient.SqlCommand sqlUpdateCommand2;

		private System.Data.SqlClient.SqlCommand sqlDeleteCommand2;

		/// <summary>
		/// Built when the field is initialised, so it exists on both backends. The constructor
		/// configures it only when SQLite is selected.
		/// </summary>
		private System.Data.SQLite.SQLiteDataAdapter sqLiteDataAdapter1 = new System.Data.SQLite.SQLiteDataAdapter();

		private System.Data.SQLite.SQLiteCommand sqLiteSelectCommand1 = new System.Data.SQLite.SQLiteCommand();

		private System.Data.SQLite.SQLiteCommand sqLiteInsertCommand1 = new System.Data.SQLite.SQLiteCommand();

		private System.Data.SQLite.SQLiteCommand sqLiteUpdateCommand1 = new System.Data.SQLite.SQLiteCommand();

		private System.Data.SQLite.SQLiteCommand sqLiteDeleteCommand1 = new System.Data.SQLite.SQLiteCommand();

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Chains to the parameterless constructor, so the backend setup is finished before the
		/// component is registered. A null container throws a NullReferenceException on the Add
		/// call below.
		/// </summary>
		public Axles(System.ComponentModel.IContainer container)
			: this()
		{

			// Adding the component to the container lets the container dispose it together with
			// its other components.
			container.Add(this);
		}


		/// <summary>
		/// DatabaseSettings.MSSQL is read once here to decide which set of adapters gets
		/// configured.
		/// </summary>
		public Axles()
		{

			// The backend is fixed when the component is built. Only the adapters for that backend
			// are configured, so if DatabaseSettings.MSSQL changes later, Fill and Update will use
			// a setup that was never built.
			if (DatabaseSettings.MSSQL)
				{
				// Creates all the SQL Server commands, connections and both adapters. The two
				// lines below dereference sqlDataAdapter1 and sqlConnection1, which are null until
				// this call has run.
				this.InitializeComponent();
				// AddWithKey brings the primary key in with the schema. A second Fill into the
				// same DataSet then updates rows by AxleId instead of adding duplicates.
				this.sqlDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
				// The string is copied at construction. A later change to
				// ConnectionManager.ConnectionString reaches only the per-call connections in Add,
				// Update, Find and Delete, not this field.
				this.sqlConnection1.ConnectionString = CALVENIA.HomeBase.cs.ConnectionManager.ConnectionString;
			} else
				{
				// The column list must match the mapping below and the columns of the typed
				// AxlesRow. Adding a column means changing all three.
				this.sqLiteSelectCommand1.CommandText = "SELECT AxleId, FrameId, AxleNumber, AxleType, TotalToe, Toot20Left, Toot20Right, TootMaxLeft, TootMaxRight, OutOfSquare, ParallelGroup, Ratio, TwinSteer, TwinsteerPlay, AxlePlay, Driven, SteeringWheel, Parallelism FROM Axles";
				// Text means the SELECT above is sent as literal SQL, while the SQL Server branch
				// names stored procedures instead.
				this.sqLiteSelectCommand1.CommandType = System.Data.CommandType.Text;
				// The select shares the connection from ConnectionManager.GetSqLiteConnection
				// instead of opening its own.
				this.sqLiteSelectCommand1.Connection = CALVENIA.HomeBase.cs.ConnectionManager.GetSqLiteConnection();

				// During adapter Update, Added rows go to InsertCommand, Modified rows to
				// UpdateCommand and Deleted rows to DeleteCommand. All three must be set before
				// Update is called.
				this.sqLiteDataAdapter1.DeleteCommand = this.sqLiteDeleteCommand1;
				this.sqLiteDataAdapter1.InsertCommand = this.sqLiteInsertCommand1;
				this.sqLiteDataAdapter1.SelectCommand = this.sqLiteSelectCommand1;
				// Column names map one to one. The mapping only fixes the DataSet table name, so
				// both backends fill a table with the same shape.
				this.sqLiteDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                            new System.Data.Common.DataTableMapping("Table", "Axles", new System.Data.Common.DataColumnMapping[] {
                                        new System.Data.Common.DataColumnMapping("AxleId", "AxleId"),
                                        new System.Data.Common.DataColumnMapping("FrameId", "FrameId"),
                                        new System.Data.Common.DataColumnMapping("AxleNumber", "AxleNumber"),
                                        new System.Data.Common.DataColumnMapping("AxleType", "AxleType"),
                                        new System.Data.Common.DataColumnMapping("TotalToe", "TotalToe"),
                                        new System.Data.Common.DataColumnMapping("Toot20Left", "Toot20Left"),
                                        new System.Data.Common.DataColumnMapping("Toot20Right", "Toot20Right"),
                                        new System.Data.Common.DataColumnMapping("TootMaxLeft", "TootMaxLeft"),
                                        new System.Data.Common.DataColumnMapping("TootMaxRight", "TootMaxRight"),
                                        new System.Data.Common.DataColumnMapping("OutOfSquare", "OutOfSquare"),
                                        new System.Data.Common.DataColumnMapping("ParallelGroup", "ParallelGroup"),
                                        new System.Data.Common.DataColumnMapping("Ratio", "Ratio"),
                                        new System.Data.Common.DataColumnMapping("TwinSteer", "TwinSteer"),
                                        new System.Data.Common.DataColumnMapping("TwinsteerPlay", "TwinsteerPlay"),
                                        new System.Data.Common.DataColumnMapping("AxlePlay", "AxlePlay"),
                                        new System.Data.Common.DataColumnMapping("Driven", "Driven"),
                                        new System.Data.Common.DataColumnMapping("SteeringWheel", "SteeringWheel"),
                                        new System.Data.Common.DataColumnMapping("Parallelism", "Parallelism")})});
				// The update command is assigned after the mapping. Order does not matter here, as
				// long as everything is set before the first Fill or Update.
				this.sqLiteDataAdapter1.UpdateCommand = this.sqLiteUpdateCommand1;
				// This handler is attached only in the SQLite branch.
				this.sqLiteDataAdapter1.RowUpdated += new System.EventHandler<System.Data.Common.RowUpdatedEventArgs>(this.SqLiteDataAdapter1_RowUpdated);
				// Like the SQL Server adapter, Fill reads the key so that repeated fills merge on
				// AxleId.
				this.sqLiteDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;


            }
		}

		/// <summary>
		/// Runs for each row the SQLite adapter writes. Only insert statements get a changed
		/// status; update and delete rows keep the status the adapter gave them.
		/// </summary>
		private void SqLiteDataAdapter1_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e)
		{
			// When an adapter inserts a row, the row is skipped, so it keeps its Added state after
			// Update. The adapter does not accept that row's changes, and it does not read a new
			// key into it.
			if (e.StatementType == System.Data.StatementType.Insert) { e.Status = System.Data.UpdateStatus.SkipCurrentRow; }
		}

		/// <summary>
		///Clean up any resources being used.
		///</summary>
		protected override void Dispose(bool disposing)
		{
			// Only designer components are disposed here. Connections opened in other methods are
			// closed where they are used.
			if (disposing && (components != null))
				{
				// Disposes whatever the designer container holds, on the disposing path only, and
				// never from a finalizer.
				components.Dispose();
			}
			// Sits outside the null check, so the base Component is released even when components
			// is null.
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		///Required method for Designer support - do not modify
		///the contents of this method with the code editor.
		///</summary>
		private void InitializeComponent()
		{
			this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlDataAdapter1 = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlConnection2 = new System.Data.SqlClient.SqlConnection();
			this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlDeleteCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlDataAdapter2 = new System.Data.SqlClient.SqlDataAdapter();
			// 
			// sqlConnection1
			// 
			this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "dbo.spnet_AxlesSelectCommand";
			this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand1.Connection = this.sqlConnection2;
			this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null)});
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "dbo.spnet_AxlesInsertCommand";
			this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlInsertCommand1.Connection = this.sqlConnection2;
			this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@FrameId", System.Data.SqlDbType.Int, 4, "FrameId"),
            new System.Data.SqlClient.SqlParameter("@AxleNumber", System.Data.SqlDbType.Int, 4, "AxleNumber"),
            new System.Data.SqlClient.SqlParameter("@AxleType", System.Data.SqlDbType.Int, 4, "AxleType"),
            new System.Data.SqlClient.SqlParameter("@TotalToe", System.Data.SqlDbType.Float, 8, "TotalToe"),
            new System.Data.SqlClient.SqlParameter("@Toot20Left", System.Data.SqlDbType.Float, 8, "Toot20Left"),
            new System.Data.SqlClient.SqlParameter("@Toot20Right", System.Data.SqlDbType.Float, 8, "Toot20Right"),
            new System.Data.SqlClient.SqlParameter("@TootMaxLeft", System.Data.SqlDbType.Float, 8, "TootMaxLeft"),
            new System.Data.SqlClient.SqlParameter("@TootMaxRight", System.Data.SqlDbType.Float, 8, "TootMaxRight"),
            new System.Data.SqlClient.SqlParameter("@OutOfSquare", System.Data.SqlDbType.Float, 8, "OutOfSquare"),
            new System.Data.SqlClient.SqlParameter("@ParallelGroup", System.Data.SqlDbType.Int, 4, "ParallelGroup"),
            new System.Data.SqlClient.SqlParameter("@Ratio", System.Data.SqlDbType.Float, 8, "Ratio"),
            new System.Data.SqlClient.SqlParameter("@TwinSteer", System.Data.SqlDbType.Float, 8, "TwinSteer"),
            new System.Data.SqlClient.SqlParameter("@TwinsteerPlay", System.Data.SqlDbType.Float, 8, "TwinsteerPlay"),
            new System.Data.SqlClient.SqlParameter("@AxlePlay", System.Data.SqlDbType.Float, 8, "AxlePlay"),
            new System.Data.SqlClient.SqlParameter("@Driven", System.Data.SqlDbType.Bit, 1, "Driven"),
            new System.Data.SqlClient.SqlParameter("@SteeringWheel", System.Data.SqlDbType.Float, 8, "SteeringWheel"),
            new System.Data.SqlClient.SqlParameter("@Parallelism", System.Data.SqlDbType.Float, 8, "Parallelism")});
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "dbo.spnet_AxlesUpdateCommand";
			this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlUpdateCommand1.Connection = this.sqlConnection2;
			this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@FrameId", System.Data.SqlDbType.Int, 4, "FrameId"),
            new System.Data.SqlClient.SqlParameter("@AxleNumber", System.Data.SqlDbType.Int, 4, "AxleNumber"),
            new System.Data.SqlClient.SqlParameter("@AxleType", System.Data.SqlDbType.Int, 4, "AxleType"),
            new System.Data.SqlClient.SqlParameter("@TotalToe", System.Data.SqlDbType.Float, 8, "TotalToe"),
            new System.Data.SqlClient.SqlParameter("@Toot20Left", System.Data.SqlDbType.Float, 8, "Toot20Left"),
            new System.Data.SqlClient.SqlParameter("@Toot20Right", System.Data.SqlDbType.Float, 8, "Toot20Right"),
            new System.Data.SqlClient.SqlParameter("@TootMaxLeft", System.Data.SqlDbType.Float, 8, "TootMaxLeft"),
            new System.Data.SqlClient.SqlParameter("@TootMaxRight", System.Data.SqlDbType.Float, 8, "TootMaxRight"),
            new System.Data.SqlClient.SqlParameter("@OutOfSquare", System.Data.SqlDbType.Float, 8, "OutOfSquare"),
            new System.Data.SqlClient.SqlParameter("@ParallelGroup", System.Data.SqlDbType.Int, 4, "ParallelGroup"),
            new System.Data.SqlClient.SqlParameter("@Ratio", System.Data.SqlDbType.Float, 8, "Ratio"),
            new System.Data.SqlClient.SqlParameter("@TwinSteer", System.Data.SqlDbType.Float, 8, "TwinSteer"),
            new System.Data.SqlClient.SqlParameter("@TwinsteerPlay", System.Data.SqlDbType.Float, 8, "TwinsteerPlay"),
            new System.Data.SqlClient.SqlParameter("@AxlePlay", System.Data.SqlDbType.Float, 8, "AxlePlay"),
            new System.Data.SqlClient.SqlParameter("@Driven", System.Data.SqlDbType.Bit, 1, "Driven"),
            new System.Data.SqlClient.SqlParameter("@SteeringWheel", System.Data.SqlDbType.Float, 8, "SteeringWheel"),
            new System.Data.SqlClient.SqlParameter("@Parallelism", System.Data.SqlDbType.Float, 8, "Parallelism"),
            new System.Data.SqlClient.SqlParameter("@Original_AxleId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "AxleId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_AxleNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "AxleNumber", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_AxlePlay", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "AxlePlay", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_AxleType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "AxleType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Driven", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "Driven", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_SteeringWheel", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "SteeringWheel", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Parallelism", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Parallelism", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_FrameId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FrameId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_OutOfSquare", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "OutOfSquare", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ParallelGroup", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "ParallelGroup", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Ratio", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Ratio", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Toot20Left", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Toot20Left", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Toot20Right", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Toot20Right", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TootMaxLeft", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TootMaxLeft", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TootMaxRight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TootMaxRight", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TotalToe", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TotalToe", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TwinSteer", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TwinSteer", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TwinsteerPlay", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TwinsteerPlay", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@AxleId", System.Data.SqlDbType.Int, 4, "AxleId")});
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "dbo.spnet_AxlesDeleteCommand";
			this.sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlDeleteCommand1.Connection = this.sqlConnection2;
			this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@Original_AxleId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "AxleId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_AxleNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "AxleNumber", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_AxlePlay", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "AxlePlay", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_AxleType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "AxleType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Driven", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "Driven", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_FrameId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FrameId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_OutOfSquare", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "OutOfSquare", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ParallelGroup", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "ParallelGroup", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Ratio", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Ratio", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Toot20Left", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Toot20Left", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Toot20Right", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Toot20Right", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TootMaxLeft", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TootMaxLeft", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TootMaxRight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TootMaxRight", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TotalToe", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TotalToe", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TwinSteer", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TwinSteer", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TwinsteerPlay", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TwinsteerPlay", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_SteeringWheel", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "SteeringWheel", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Parallelism", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Parallelism", System.Data.DataRowVersion.Original, null)});
			// 
			// sqlDataAdapter1
			// 
			this.sqlDataAdapter1.DeleteCommand = this.sqlDeleteCommand1;
			this.sqlDataAdapter1.InsertCommand = this.sqlInsertCommand1;
			this.sqlDataAdapter1.SelectCommand = this.sqlSelectCommand1;
			this.sqlDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "spnet_AxlesSelectCommand", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("AxleId", "AxleId"),
                        new System.Data.Common.DataColumnMapping("FrameId", "FrameId"),
                        new System.Data.Common.DataColumnMapping("AxleNumber", "AxleNumber"),
                        new System.Data.Common.DataColumnMapping("AxleType", "AxleType"),
                        new System.Data.Common.DataColumnMapping("TotalToe", "TotalToe"),
                        new System.Data.Common.DataColumnMapping("Toot20Left", "Toot20Left"),
                        new System.Data.Common.DataColumnMapping("Toot20Right", "Toot20Right"),
                        new System.Data.Common.DataColumnMapping("TootMaxLeft", "TootMaxLeft"),
                        new System.Data.Common.DataColumnMapping("TootMaxRight", "TootMaxRight"),
                        new System.Data.Common.DataColumnMapping("OutOfSquare", "OutOfSquare"),
                        new System.Data.Common.DataColumnMapping("ParallelGroup", "ParallelGroup"),
                        new System.Data.Common.DataColumnMapping("Ratio", "Ratio"),
                        new System.Data.Common.DataColumnMapping("TwinSteer", "TwinSteer"),
                        new System.Data.Common.DataColumnMapping("TwinsteerPlay", "TwinsteerPlay"),
                        new System.Data.Common.DataColumnMapping("AxlePlay", "AxlePlay"),
                        new System.Data.Common.DataColumnMapping("Driven", "Driven"),
                        new System.Data.Common.DataColumnMapping("SteeringWheel", "SteeringWheel"),
                        new System.Data.Common.DataColumnMapping("Parallelism", "Parallelism")})});
			this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// sqlConnection2
			// 
			this.sqlConnection2.ConnectionString = CALVENIA.HomeBase.cs.ConnectionManager.ConnectionString;
			this.sqlConnection2.FireInfoMessageEventOnUserErrors = false;
			// 
			// sqlSelectCommand2
			// 
			this.sqlSelectCommand2.CommandText = "dbo.spnet_AxlesbyFrameSelectCommand";
			this.sqlSelectCommand2.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand2.Connection = this.sqlConnection2;
			this.sqlSelectCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@FrameId", System.Data.SqlDbType.Int, 4)});
			// 
			// sqlInsertCommand2
			// 
			this.sqlInsertCommand2.CommandText = "dbo.spnet_AxlesInsertCommand";
			this.sqlInsertCommand2.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlInsertCommand2.Connection = this.sqlConnection2;
			this.sqlInsertCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@FrameId", System.Data.SqlDbType.Int, 4, "FrameId"),
            new System.Data.SqlClient.SqlParameter("@AxleNumber", System.Data.SqlDbType.Int, 4, "AxleNumber"),
            new System.Data.SqlClient.SqlParameter("@AxleType", System.Data.SqlDbType.Int, 4, "AxleType"),
            new System.Data.SqlClient.SqlParameter("@TotalToe", System.Data.SqlDbType.Float, 8, "TotalToe"),
            new System.Data.SqlClient.SqlParameter("@Toot20Left", System.Data.SqlDbType.Float, 8, "Toot20Left"),
            new System.Data.SqlClient.SqlParameter("@Toot20Right", System.Data.SqlDbType.Float, 8, "Toot20Right"),
            new System.Data.SqlClient.SqlParameter("@TootMaxLeft", System.Data.SqlDbType.Float, 8, "TootMaxLeft"),
            new System.Data.SqlClient.SqlParameter("@TootMaxRight", System.Data.SqlDbType.Float, 8, "TootMaxRight"),
            new System.Data.SqlClient.SqlParameter("@OutOfSquare", System.Data.SqlDbType.Float, 8, "OutOfSquare"),
            new System.Data.SqlClient.SqlParameter("@ParallelGroup", System.Data.SqlDbType.Int, 4, "ParallelGroup"),
            new System.Data.SqlClient.SqlParameter("@Ratio", System.Data.SqlDbType.Float, 8, "Ratio"),
            new System.Data.SqlClient.SqlParameter("@TwinSteer", System.Data.SqlDbType.Float, 8, "TwinSteer"),
            new System.Data.SqlClient.SqlParameter("@TwinsteerPlay", System.Data.SqlDbType.Float, 8, "TwinsteerPlay"),
            new System.Data.SqlClient.SqlParameter("@AxlePlay", System.Data.SqlDbType.Float, 8, "AxlePlay"),
            new System.Data.SqlClient.SqlParameter("@Driven", System.Data.SqlDbType.Bit, 1, "Driven"),
            new System.Data.SqlClient.SqlParameter("@SteeringWheel", System.Data.SqlDbType.Float, 8, "SteeringWheel"),
            new System.Data.SqlClient.SqlParameter("@Parallelism", System.Data.SqlDbType.Float, 8, "Parallelism")});
			// 
			// sqlUpdateCommand2
			// 
			this.sqlUpdateCommand2.CommandText = "dbo.spnet_AxlesUpdateCommand";
			this.sqlUpdateCommand2.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlUpdateCommand2.Connection = this.sqlConnection2;
			this.sqlUpdateCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@FrameId", System.Data.SqlDbType.Int, 4, "FrameId"),
            new System.Data.SqlClient.SqlParameter("@AxleNumber", System.Data.SqlDbType.Int, 4, "AxleNumber"),
            new System.Data.SqlClient.SqlParameter("@AxleType", System.Data.SqlDbType.Int, 4, "AxleType"),
            new System.Data.SqlClient.SqlParameter("@TotalToe", System.Data.SqlDbType.Float, 8, "TotalToe"),
            new System.Data.SqlClient.SqlParameter("@Toot20Left", System.Data.SqlDbType.Float, 8, "Toot20Left"),
            new System.Data.SqlClient.SqlParameter("@Toot20Right", System.Data.SqlDbType.Float, 8, "Toot20Right"),
            new System.Data.SqlClient.SqlParameter("@TootMaxLeft", System.Data.SqlDbType.Float, 8, "TootMaxLeft"),
            new System.Data.SqlClient.SqlParameter("@TootMaxRight", System.Data.SqlDbType.Float, 8, "TootMaxRight"),
            new System.Data.SqlClient.SqlParameter("@OutOfSquare", System.Data.SqlDbType.Float, 8, "OutOfSquare"),
            new System.Data.SqlClient.SqlParameter("@ParallelGroup", System.Data.SqlDbType.Int, 4, "ParallelGroup"),
            new System.Data.SqlClient.SqlParameter("@Ratio", System.Data.SqlDbType.Float, 8, "Ratio"),
            new System.Data.SqlClient.SqlParameter("@TwinSteer", System.Data.SqlDbType.Float, 8, "TwinSteer"),
            new System.Data.SqlClient.SqlParameter("@TwinsteerPlay", System.Data.SqlDbType.Float, 8, "TwinsteerPlay"),
            new System.Data.SqlClient.SqlParameter("@AxlePlay", System.Data.SqlDbType.Float, 8, "AxlePlay"),
            new System.Data.SqlClient.SqlParameter("@Driven", System.Data.SqlDbType.Bit, 1, "Driven"),
            new System.Data.SqlClient.SqlParameter("@SteeringWheel", System.Data.SqlDbType.Float, 8, "SteeringWheel"),
            new System.Data.SqlClient.SqlParameter("@Parallelism", System.Data.SqlDbType.Float, 8, "Parallelism"),
            new System.Data.SqlClient.SqlParameter("@Original_AxleId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "AxleId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_AxleNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "AxleNumber", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_AxlePlay", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "AxlePlay", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_AxleType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "AxleType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Driven", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "Driven", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_SteeringWheel", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "SteeringWheel", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Parallelism", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Parallelism", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_FrameId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FrameId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_OutOfSquare", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "OutOfSquare", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ParallelGroup", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "ParallelGroup", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Ratio", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Ratio", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Toot20Left", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Toot20Left", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Toot20Right", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Toot20Right", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TootMaxLeft", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TootMaxLeft", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TootMaxRight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TootMaxRight", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TotalToe", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TotalToe", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TwinSteer", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TwinSteer", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TwinsteerPlay", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TwinsteerPlay", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@AxleId", System.Data.SqlDbType.Int, 4, "AxleId")});
			// 
			// sqlDeleteCommand2
			// 
			this.sqlDeleteCommand2.CommandText = "dbo.spnet_AxlesDeleteCommand";
			this.sqlDeleteCommand2.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlDeleteCommand2.Connection = this.sqlConnection2;
			this.sqlDeleteCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@Original_AxleId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "AxleId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_AxleNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "AxleNumber", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_AxlePlay", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "AxlePlay", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_AxleType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "AxleType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Driven", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "Driven", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_FrameId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FrameId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_OutOfSquare", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "OutOfSquare", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ParallelGroup", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "ParallelGroup", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Ratio", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Ratio", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Toot20Left", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Toot20Left", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Toot20Right", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Toot20Right", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TootMaxLeft", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TootMaxLeft", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TootMaxRight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TootMaxRight", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TotalToe", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TotalToe", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TwinSteer", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TwinSteer", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_TwinsteerPlay", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "TwinsteerPlay", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_SteeringWheel", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "SteeringWheel", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Parallelism", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Parallelism", System.Data.DataRowVersion.Original, null)});
			// 
			// sqlDataAdapter2
			// 
			this.sqlDataAdapter2.DeleteCommand = this.sqlDeleteCommand2;
			this.sqlDataAdapter2.InsertCommand = this.sqlInsertCommand2;
			this.sqlDataAdapter2.SelectCommand = this.sqlSelectCommand2;
			this.sqlDataAdapter2.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "spnet_AxlesbyFrameSelectCommand", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("AxleId", "AxleId"),
                        new System.Data.Common.DataColumnMapping("FrameId", "FrameId"),
                        new System.Data.Common.DataColumnMapping("AxleNumber", "AxleNumber"),
                        new System.Data.Common.DataColumnMapping("AxleType", "AxleType"),
                        new System.Data.Common.DataColumnMapping("TotalToe", "TotalToe"),
                        new System.Data.Common.DataColumnMapping("Toot20Left", "Toot20Left"),
                        new System.Data.Common.DataColumnMapping("Toot20Right", "Toot20Right"),
                        new System.Data.Common.DataColumnMapping("TootMaxLeft", "TootMaxLeft"),
                        new System.Data.Common.DataColumnMapping("TootMaxRight", "TootMaxRight"),
                        new System.Data.Common.DataColumnMapping("OutOfSquare", "OutOfSquare"),
                        new System.Data.Common.DataColumnMapping("ParallelGroup", "ParallelGroup"),
                        new System.Data.Common.DataColumnMapping("Ratio", "Ratio"),
                        new System.Data.Common.DataColumnMapping("TwinSteer", "TwinSteer"),
                        new System.Data.Common.DataColumnMapping("TwinsteerPlay", "TwinsteerPlay"),
                        new System.Data.Common.DataColumnMapping("AxlePlay", "AxlePlay"),
                        new System.Data.Common.DataColumnMapping("Driven", "Driven"),
                        new System.Data.Common.DataColumnMapping("SteeringWheel", "SteeringWheel"),
                        new System.Data.Common.DataColumnMapping("Parallelism", "Parallelism")})});
			this.sqlDataAdapter2.UpdateCommand = this.sqlUpdateCommand2;
		}
		#endregion


		/// <summary>
		///Add a record.
		///</summary>
		public int Add(int frameId, int axleNumber, int axleType, double totalToe, double toot20Left, double toot20Right, double tootMaxLeft, double tootMaxRight, double outOfSquare, int parallelGroup, double ratio, double twinSteer, double twinsteerPlay, double axlePlay, bool driven, double steeringWheel, double parallelism)
		{
			// -1 is returned when a database error is caught, so callers can tell a failed insert
			// from a real key.
			int retVal = -1;

			// Database errors from either branch are caught and shown.
			try
				{
				// The branch is chosen on each call rather than fixed at construction. Add relies
				// only on the static helpers, not on the adapters the constructor built.
				if (DatabaseSettings.MSSQL)
					{

					// Each call opens and disposes its own connection, so it does not depend on
					// the component's shared connections.
					using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(CALVENIA.HomeBase.cs.ConnectionManager.ConnectionString))
						{
						// The helper receives an already open connection. The connection is
						// disposed at the end of the using block, even if Insert throws.
						cn.Open();

						// retVal takes whatever AxlesSql.Insert returns. If Insert throws a
						// DbException, the assignment never happens and retVal stays -1.
						retVal = CALVENIA.HomeBase.ds.AxlesSql.Insert(frameId, axleNumber, axleType, totalToe, toot20Left, toot20Right, tootMaxLeft, tootMaxRight, outOfSquare, parallelGroup, ratio, twinSteer, twinsteerPlay, axlePlay, driven, steeringWheel, parallelism, cn, null);
					}
				} else
					{
					// The shared SQLite connection is passed straight through. Nothing here opens,
					// closes or disposes it.
					retVal = CALVENIA.HomeBase.ds.AxlesSQLite.Insert(frameId, axleNumber, axleType, totalToe, toot20Left, toot20Right, tootMaxLeft, tootMaxRight, outOfSquare, parallelGroup, ratio, twinSteer, twinsteerPlay, axlePlay, driven, steeringWheel, parallelism, CALVENIA.HomeBase.cs.ConnectionManager.GetSqLiteConnection(), null);
				}
			} catch (System.Data.Common.DbException ex)
				{
				// After logging, execution falls through to the return, so a caught failure gives
				// -1, not an exception.
				ErrorLog.ShowErrors(ex);
			}
			return (retVal);
		}


		/// <summary>
		///Add a record without steering wheel and parallelism (stored as 0).
		///</summary>
		public int Add(int frameId, int axleNumber, int axleType, double totalToe, double toot20Left, double toot20Right, double tootMaxLeft, double tootMaxRight, double outOfSquare, int parallelGroup, double ratio, double twinSteer, double twinsteerPlay, double axlePlay, bool driven)
		{
			// Example: Add(7, 1, 2, ..., driven: true) forwards to the full overload with
			// steeringWheel 0 and parallelism 0, so those two columns are written as zero.
			return this.Add(frameId, axleNumber, axleType, totalToe, toot20Left, toot20Right, tootMaxLeft, tootMaxRight, outOfSquare, parallelGroup, ratio, twinSteer, twinsteerPlay, axlePlay, driven, 0, 0);
		}

		/// <summary>
		///Update a record, keeping its stored steering wheel and parallelism.
		///</summary>
		public void Update(int axleId, int frameId, int axleNumber, int axleType, double totalToe, double toot20Left, double toot20Right, double tootMaxLeft, double tootMaxRight, double outOfSquare, int parallelGroup, double ratio, double twinSteer, double twinsteerPlay, double axlePlay, bool driven)
		{
			// An extra read is made so that the two columns this overload lacks are not
			// overwritten. Find returns null for a missing key or a caught error.
			CALVENIA.HomeBase.cs.Axle stored = this.Find(axleId);
			// With stored null, both ?? fall back to 0. For example, updating a missing axle
			// passes steeringWheel 0 and parallelism 0 to the full overload.
			this.Update(axleId, frameId, axleNumber, axleType, totalToe, toot20Left, toot20Right, tootMaxLeft, tootMaxRight, outOfSquare, parallelGroup, ratio, twinSteer, twinsteerPlay, axlePlay, driven, stored?.SteeringWheel ?? 0, stored?.Parallelism ?? 0);
		}

		/// <summary>
		///Add a record.
		///</summary>
		public int Add(CALVENIA.HomeBase.cs.Axle axle)
		{
			// A null axle fails before any database work is done.
			if (axle == null)
				{
				throw new System.ArgumentNullException("axle");
			}

			// The returned key is written back into the Axle. When the insert fails, AxleId
			// becomes -1.
			axle.AxleId = this.Add(axle.FrameId, axle.AxleNumber, axle.AxleType, axle.TotalToe, axle.Toot20Left, axle.Toot20Right, axle.TootMaxLeft, axle.TootMaxRight, axle.OutOfSquare, axle.ParallelGroup, axle.Ratio, axle.TwinSteer, axle.TwinsteerPlay, axle.AxlePlay, axle.Driven, axle.SteeringWheel, axle.Parallelism);
			// Returns the value just stored in axle.AxleId, which is -1 when the insert failed.
			return (axle.AxleId);
		}

		/// <summary>
		///Update a record.
		///</summary>
		public void Update(int axleId, int frameId, int axleNumber, int axleType, double totalToe, double toot20Left, double toot20Right, double tootMaxLeft, double tootMaxRight, double outOfSquare, int parallelGroup, double ratio, double twinSteer, double twinsteerPlay, double axlePlay, bool driven, double steeringWheel, double parallelism)
		{
			// Failures are logged rather than thrown, so the caller cannot tell a failed update
			// from a successful one.
			try
				{
				// As in Add, the backend is chosen per call and the adapters are not used.
				if (DatabaseSettings.MSSQL)
					{
					// A fresh connection per update means each call is independent of any
					// connection state the component holds.
					using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(CALVENIA.HomeBase.cs.ConnectionManager.ConnectionString))
						{
						cn.Open();

						// AxleId selects the record. The other seventeen values replace its stored
						// columns, including steeringWheel and parallelism.
						CALVENIA.HomeBase.ds.AxlesSql.Update(axleId, frameId, axleNumber, axleType, totalToe, toot20Left, toot20Right, tootMaxLeft, tootMaxRight, outOfSquare, parallelGroup, ratio, twinSteer, twinsteerPlay, axlePlay, driven, steeringWheel, parallelism, cn, null);
					}
				} else
					{
					// Runs on the shared SQLite connection, which stays open after the call.
					CALVENIA.HomeBase.ds.AxlesSQLite.Update(axleId, frameId, axleNumber, axleType, totalToe, toot20Left, toot20Right, tootMaxLeft, tootMaxRight, outOfSquare, parallelGroup, ratio, twinSteer, twinsteerPlay, axlePlay, driven, steeringWheel, parallelism, CALVENIA.HomeBase.cs.ConnectionManager.GetSqLiteConnection(), null);
				}
			} catch (System.Data.Common.DbException ex)
				{
				// A DbException from either branch is logged here and the method returns normally.
				ErrorLog.ShowErrors(ex);
			}
		}

		private void sqlDataAdapter1_RowUpdated(object sender, System.Data.SqlClient.SqlRowUpdatedEventArgs e)
		{
			if (e.StatementType == System.Data.StatementType.Insert) { e.Status = System.Data.UpdateStatus.SkipCurrentRow; }
		}



		/// <summary>
		///Update a record.
		///</summary>
		public void Update(CALVENIA.HomeBase.cs.Axle axle)
		{
			// A null axle fails before any database work is done.
			if (axle == null)
				{
				throw new System.ArgumentNullException("axle");
			}

			// Passes the object's own SteeringWheel and Parallelism to the full overload. The
			// sixteen-value overload instead reads those two values back from the store.
			this.Update(axle.AxleId, axle.FrameId, axle.AxleNumber, axle.AxleType, axle.TotalToe, axle.Toot20Left, axle.Toot20Right, axle.TootMaxLeft, axle.TootMaxRight, axle.OutOfSquare, axle.ParallelGroup, axle.Ratio, axle.TwinSteer, axle.TwinsteerPlay, axle.AxlePlay, axle.Driven, axle.SteeringWheel, axle.Parallelism);
		}








		/// <summary>
		///Find all records belonging to a frame.
		///</summary>
		public CALVENIA.HomeBase.cs.Axle[] FindAxles(int FrameId)
		{
			// The list stays empty when no rows match or a database error is caught, so the method
			// returns an empty array, never null.
			System.Collections.ArrayList axles = new System.Collections.ArrayList();
			// Only DbException is caught below. Other exceptions, such as a failed Convert, leave
			// the method uncaught.
			try
				{
				// Both branches build Axle objects with identical column-by-column code. A new
				// column has to be added to both.
				if (DatabaseSettings.MSSQL)
					{
					// A new connection per call. Disposing it also ends the reader if the loop
					// throws.
					using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(CALVENIA.HomeBase.cs.ConnectionManager.ConnectionString))
						{
						// The connection must be open before SelectByFrameId executes the query.
						cn.Open();

						// The reader is closed explicitly on success. If an exception is thrown,
						// disposing the connection closes it.
						System.Data.SqlClient.SqlDataReader reader = CALVENIA.HomeBase.ds.AxlesSql.SelectByFrameId(FrameId, cn, null);
						// Each Read moves to the next row of the frame. An unknown FrameId gives
						// no iterations and leaves the list empty.
						while (reader.Read())
							{
							// A fresh object per row, so values from one row never leak into the
							// next.
							CALVENIA.HomeBase.cs.Axle axle = new CALVENIA.HomeBase.cs.Axle();
							// A column that is DBNull leaves the Axle property at its default
							// value, for example 0, 0.0 or false.
							if (reader["AxleId"] != System.DBNull.Value) { axle.AxleId = System.Convert.ToInt32(reader["AxleId"]); }
							if (reader["FrameId"] != System.DBNull.Value) { axle.FrameId = System.Convert.ToInt32(reader["FrameId"]); }
							if (reader["AxleNumber"] != System.DBNull.Value) { axle.AxleNumber = System.Convert.ToInt32(reader["AxleNumber"]); }
							if (reader["AxleType"] != System.DBNull.Value) { axle.AxleType = System.Convert.ToInt32(reader["AxleType"]); }
							if (reader["TotalToe"] != System.DBNull.Value) { axle.TotalToe = System.Convert.ToDouble(reader["TotalToe"]); }
							if (reader["Toot20Left"] != System.DBNull.Value) { axle.Toot20Left = System.Convert.ToDouble(reader["Toot20Left"]); }
							if (reader["Toot20Right"] != System.DBNull.Value) { axle.Toot20Right = System.Convert.ToDouble(reader["Toot20Right"]); }
							if (reader["TootMaxLeft"] != System.DBNull.Value) { axle.TootMaxLeft = System.Convert.ToDouble(reader["TootMaxLeft"]); }
							if (reader["TootMaxRight"] != System.DBNull.Value) { axle.TootMaxRight = System.Convert.ToDouble(reader["TootMaxRight"]); }
							if (reader["OutOfSquare"] != System.DBNull.Value) { axle.OutOfSquare = System.Convert.ToDouble(reader["OutOfSquare"]); }
							if (reader["ParallelGroup"] != System.DBNull.Value) { axle.ParallelGroup = System.Convert.ToInt32(reader["ParallelGroup"]); }
							if (reader["Ratio"] != System.DBNull.Value) { axle.Ratio = System.Convert.ToDouble(reader["Ratio"]); }
							if (reader["TwinSteer"] != System.DBNull.Value) { axle.TwinSteer = System.Convert.ToDouble(reader["TwinSteer"]); }
							if (reader["TwinsteerPlay"] != System.DBNull.Value) { axle.TwinsteerPlay = System.Convert.ToDouble(reader["TwinsteerPlay"]); }
							if (reader["AxlePlay"] != System.DBNull.Value) { axle.AxlePlay = System.Convert.ToDouble(reader["AxlePlay"]); }
							if (reader["Driven"] != System.DBNull.Value) { axle.Driven = System.Convert.ToBoolean(reader["Driven"]); }
							if (reader["SteeringWheel"] != System.DBNull.Value) { axle.SteeringWheel = System.Convert.ToDouble(reader["SteeringWheel"]); }
							if (reader["Parallelism"] != System.DBNull.Value) { axle.Parallelism = System.Convert.ToDouble(reader["Parallelism"]); }
							// Rows are appended in the order the reader returns them, and that
							// order carries into the returned array.
							axles.Add(axle);
						}
						// Closing the reader before the using block ends frees the connection
						// cleanly on the success path.
						reader.Close();
					}
				} else
					{
					// The SQLite connection is shared and is not disposed here. Only the reader is
					// closed.
					System.Data.SQLite.SQLiteDataReader reader = CALVENIA.HomeBase.ds.AxlesSQLite.SelectByFrameId(FrameId, CALVENIA.HomeBase.cs.ConnectionManager.GetSqLiteConnection(), null);
					// Reads through the shared SQLite connection. An empty result leaves the list
					// empty.
					while (reader.Read())
						{
						CALVENIA.HomeBase.cs.Axle axle = new CALVENIA.HomeBase.cs.Axle();
						if (reader["AxleId"] != System.DBNull.Value) { axle.AxleId = System.Convert.ToInt32(reader["AxleId"]); }
						if (reader["FrameId"] != System.DBNull.Value) { axle.FrameId = System.Convert.ToInt32(reader["FrameId"]); }
						if (reader["AxleNumber"] != System.DBNull.Value) { axle.AxleNumber = System.Convert.ToInt32(reader["AxleNumber"]); }
						if (reader["AxleType"] != System.DBNull.Value) { axle.AxleType = System.Convert.ToInt32(reader["AxleType"]); }
						if (reader["TotalToe"] != System.DBNull.Value) { axle.TotalToe = System.Convert.ToDouble(reader["TotalToe"]); }
						if (reader["Toot20Left"] != System.DBNull.Value) { axle.Toot20Left = System.Convert.ToDouble(reader["Toot20Left"]); }
						if (reader["Toot20Right"] != System.DBNull.Value) { axle.Toot20Right = System.Convert.ToDouble(reader["Toot20Right"]); }
						if (reader["TootMaxLeft"] != System.DBNull.Value) { axle.TootMaxLeft = System.Convert.ToDouble(reader["TootMaxLeft"]); }
						if (reader["TootMaxRight"] != System.DBNull.Value) { axle.TootMaxRight = System.Convert.ToDouble(reader["TootMaxRight"]); }
						if (reader["OutOfSquare"] != System.DBNull.Value) { axle.OutOfSquare = System.Convert.ToDouble(reader["OutOfSquare"]); }
						if (reader["ParallelGroup"] != System.DBNull.Value) { axle.ParallelGroup = System.Convert.ToInt32(reader["ParallelGroup"]); }
						if (reader["Ratio"] != System.DBNull.Value) { axle.Ratio = System.Convert.ToDouble(reader["Ratio"]); }
						if (reader["TwinSteer"] != System.DBNull.Value) { axle.TwinSteer = System.Convert.ToDouble(reader["TwinSteer"]); }
						if (reader["TwinsteerPlay"] != System.DBNull.Value) { axle.TwinsteerPlay = System.Convert.ToDouble(reader["TwinsteerPlay"]); }
						if (reader["AxlePlay"] != System.DBNull.Value) { axle.AxlePlay = System.Convert.ToDouble(reader["AxlePlay"]); }
						if (reader["Driven"] != System.DBNull.Value) { axle.Driven = System.Convert.ToBoolean(reader["Driven"]); }
						if (reader["SteeringWheel"] != System.DBNull.Value) { axle.SteeringWheel = System.Convert.ToDouble(reader["SteeringWheel"]); }
						if (reader["Parallelism"] != System.DBNull.Value) { axle.Parallelism = System.Convert.ToDouble(reader["Parallelism"]); }
						axles.Add(axle);
					}
					// Closing the reader matters here because the connection is shared and stays
					// open for later calls.
					reader.Close();
				}
			} catch (System.Data.Common.DbException ex)
				{
				// Any Axle objects read before the error stay in the list, so a partial result can
				// be returned.
				ErrorLog.ShowErrors(ex);
			}
			// ToArray with typeof(Axle) produces a typed Axle[]. For example, three matching rows
			// give an array of length 3, and no rows give length 0.
			return ((CALVENIA.HomeBase.cs.Axle[])axles.ToArray(typeof(CALVENIA.HomeBase.cs.Axle)));
		}


		/// <summary>
		///Find a record by its key(s).
		///</summary>
		public CALVENIA.HomeBase.cs.Axle Find(int AxleId)
		{
			// Stays null when no row matches the key or a database error is caught, so callers must
			// check for null.
			CALVENIA.HomeBase.cs.Axle axle = default(CALVENIA.HomeBase.cs.Axle);
			// As in FindAxles, only DbException is caught.
			try
				{
				// The result rules are the same on both backends; only the connection handling
				// differs.
				if (DatabaseSettings.MSSQL)
					{
					using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(CALVENIA.HomeBase.cs.ConnectionManager.ConnectionString))
						{
						cn.Open();

						// Select looks up a single AxleId and is given the open connection and no
						// transaction.
						System.Data.SqlClient.SqlDataReader reader = CALVENIA.HomeBase.ds.AxlesSql.Select(AxleId, cn, null);
						// Checking HasRows before creating the Axle is what makes a missing key
						// return null instead of an empty object.
						if (reader.HasRows)
							{
							// If the key matches more than one row, each row overwrites the same
							// object and the last row wins.
							axle = new CALVENIA.HomeBase.cs.Axle(); while (reader.Read())
								{
								if (reader["AxleId"] != System.DBNull.Value) { axle.AxleId = System.Convert.ToInt32(reader["AxleId"]); }
								if (reader["FrameId"] != System.DBNull.Value) { axle.FrameId = System.Convert.ToInt32(reader["FrameId"]); }
								if (reader["AxleNumber"] != System.DBNull.Value) { axle.AxleNumber = System.Convert.ToInt32(reader["AxleNumber"]); }
								if (reader["AxleType"] != System.DBNull.Value) { axle.AxleType = System.Convert.ToInt32(reader["AxleType"]); }
								if (reader["TotalToe"] != System.DBNull.Value) { axle.TotalToe = System.Convert.ToDouble(reader["TotalToe"]); }
								if (reader["Toot20Left"] != System.DBNull.Value) { axle.Toot20Left = System.Convert.ToDouble(reader["Toot20Left"]); }
								if (reader["Toot20Right"] != System.DBNull.Value) { axle.Toot20Right = System.Convert.ToDouble(reader["Toot20Right"]); }
								if (reader["TootMaxLeft"] != System.DBNull.Value) { axle.TootMaxLeft = System.Convert.ToDouble(reader["TootMaxLeft"]); }
								if (reader["TootMaxRight"] != System.DBNull.Value) { axle.TootMaxRight = System.Convert.ToDouble(reader["TootMaxRight"]); }
								if (reader["OutOfSquare"] != System.DBNull.Value) { axle.OutOfSquare = System.Convert.ToDouble(reader["OutOfSquare"]); }
								if (reader["ParallelGroup"] != System.DBNull.Value) { axle.ParallelGroup = System.Convert.ToInt32(reader["ParallelGroup"]); }
								if (reader["Ratio"] != System.DBNull.Value) { axle.Ratio = System.Convert.ToDouble(reader["Ratio"]); }
								if (reader["TwinSteer"] != System.DBNull.Value) { axle.TwinSteer = System.Convert.ToDouble(reader["TwinSteer"]); }
								if (reader["TwinsteerPlay"] != System.DBNull.Value) { axle.TwinsteerPlay = System.Convert.ToDouble(reader["TwinsteerPlay"]); }
								if (reader["AxlePlay"] != System.DBNull.Value) { axle.AxlePlay = System.Convert.ToDouble(reader["AxlePlay"]); }
								if (reader["Driven"] != System.DBNull.Value) { axle.Driven = System.Convert.ToBoolean(reader["Driven"]); }
								if (reader["SteeringWheel"] != System.DBNull.Value) { axle.SteeringWheel = System.Convert.ToDouble(reader["SteeringWheel"]); }
								if (reader["Parallelism"] != System.DBNull.Value) { axle.Parallelism = System.Convert.ToDouble(reader["Parallelism"]); }
								}
							// Closed before the connection is disposed by the using block.
							reader.Close();
						}
					}
				} else
					{
					// Uses the shared SQLite connection, which stays open after this method
					// returns.
					System.Data.SQLite.SQLiteDataReader reader = CALVENIA.HomeBase.ds.AxlesSQLite.Select(AxleId, CALVENIA.HomeBase.cs.ConnectionManager.GetSqLiteConnection(), null);
					// Same rule as the SQL Server branch: no rows gives null, several rows give
					// the last one.
					if (reader.HasRows)
						{
						// Created only after HasRows is true, matching the SQL Server branch.
						axle = new CALVENIA.HomeBase.cs.Axle();
						while (reader.Read())
							{
							if (reader["AxleId"] != System.DBNull.Value) { axle.AxleId = System.Convert.ToInt32(reader["AxleId"]); }
							if (reader["FrameId"] != System.DBNull.Value) { axle.FrameId = System.Convert.ToInt32(reader["FrameId"]); }
							if (reader["AxleNumber"] != System.DBNull.Value) { axle.AxleNumber = System.Convert.ToInt32(reader["AxleNumber"]); }
							if (reader["AxleType"] != System.DBNull.Value) { axle.AxleType = System.Convert.ToInt32(reader["AxleType"]); }
							if (reader["TotalToe"] != System.DBNull.Value) { axle.TotalToe = System.Convert.ToDouble(reader["TotalToe"]); }
							if (reader["Toot20Left"] != System.DBNull.Value) { axle.Toot20Left = System.Convert.ToDouble(reader["Toot20Left"]); }
							if (reader["Toot20Right"] != System.DBNull.Value) { axle.Toot20Right = System.Convert.ToDouble(reader["Toot20Right"]); }
							if (reader["TootMaxLeft"] != System.DBNull.Value) { axle.TootMaxLeft = System.Convert.ToDouble(reader["TootMaxLeft"]); }
							if (reader["TootMaxRight"] != System.DBNull.Value) { axle.TootMaxRight = System.Convert.ToDouble(reader["TootMaxRight"]); }
							if (reader["OutOfSquare"] != System.DBNull.Value) { axle.OutOfSquare = System.Convert.ToDouble(reader["OutOfSquare"]); }
							if (reader["ParallelGroup"] != System.DBNull.Value) { axle.ParallelGroup = System.Convert.ToInt32(reader["ParallelGroup"]); }
							if (reader["Ratio"] != System.DBNull.Value) { axle.Ratio = System.Convert.ToDouble(reader["Ratio"]); }
							if (reader["TwinSteer"] != System.DBNull.Value) { axle.TwinSteer = System.Convert.ToDouble(reader["TwinSteer"]); }
							if (reader["TwinsteerPlay"] != System.DBNull.Value) { axle.TwinsteerPlay = System.Convert.ToDouble(reader["TwinsteerPlay"]); }
							if (reader["AxlePlay"] != System.DBNull.Value) { axle.AxlePlay = System.Convert.ToDouble(reader["AxlePlay"]); }
							if (reader["Driven"] != System.DBNull.Value) { axle.Driven = System.Convert.ToBoolean(reader["Driven"]); }
							if (reader["SteeringWheel"] != System.DBNull.Value) { axle.SteeringWheel = System.Convert.ToDouble(reader["SteeringWheel"]); }
							if (reader["Parallelism"] != System.DBNull.Value) { axle.Parallelism = System.Convert.ToDouble(reader["Parallelism"]); }
						}
						// Releases the reader on the shared connection.
						reader.Close();
					}
				}
			} catch (System.Data.Common.DbException ex)
				{
				ErrorLog.ShowErrors(ex);
			}
			// Returns the filled Axle, or null when nothing matched or an error was logged.
			return (axle);
		}
		/// <summary>
		///Delete a record.
		///</summary>
		public void Delete(int AxleId)
		{
		    // The SQLite branch returns before the try, so the DbException handler below covers
		    // only the SQL Server path.
		    if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => AxlesSQLite.Delete(AxleId, c, null)); return; }
			try
				{
				// Opens its own connection, as Add and Update do.
				using (System.Data.SqlClient.SqlConnection cn = new System.Data.SqlClient.SqlConnection(CALVENIA.HomeBase.cs.ConnectionManager.ConnectionString))
					{
					cn.Open();

					// The row is chosen by AxleId alone.
					CALVENIA.HomeBase.ds.AxlesSql.Delete(AxleId, cn, null);
				}
			} catch (System.Data.Common.DbException ex)
				{
				ErrorLog.ShowErrors(ex);
			}
		}

		/// <summary>
		///Fill a DataSet with all results from Axles.
		///</summary>
		public int Fill(System.Data.DataSet dataset)
		{
			// Returns 0 when a database error is caught, the same as for an empty table.
			int retVal = 0;
			// Selects between the adapters using the current setting. Only the adapter the
			// constructor configured for that setting is ready to fill.
			try
				{
				// Both adapters fill a table named "Axles". Fill returns the number of rows added
				// or refreshed.
				retVal = DatabaseSettings.MSSQL ? this.sqlDataAdapter1.Fill(dataset, "Axles") : this.sqLiteDataAdapter1.Fill(dataset, "Axles");
			} catch (System.Data.Common.DbException ex)
				{
				// After logging, retVal is still 0, so the caller cannot tell a failure from an
				// empty table.
				ErrorLog.ShowErrors(ex);
			}
			return (retVal);
		}

		/// <summary>
		///Fill a DataSet with results filtered by FrameId.
		///</summary>
		public int Fill(System.Data.DataSet dataset, int FrameId)
		{
		    // On SQLite the filter is sent as a parameter value, not spliced into the SQL. The
		    // result lands in a table named "Axles", the same name the SQL Server branch uses.
		    if (!DatabaseSettings.MSSQL) return TableAccess.Fill(dataset, "Axles", null, "SELECT * FROM Axles WHERE FrameId = @FrameId", "@FrameId", FrameId);
			int retVal = 0;
			try
				{
				// The frame filter is set on the adapter's select command before each Fill, so the
				// value from the previous call never carries over.
				this.sqlConnection1.Open(); this.sqlDataAdapter2.SelectCommand.Parameters["@FrameId"].Value = FrameId;
				// With AddWithKey not set on this adapter, a repeated fill into the same DataSet
				// relies on whatever key the "Axles" table already has.
				retVal = this.sqlDataAdapter2.Fill(dataset, "Axles");
			} catch (System.Data.Common.DbException ex)
				{
				// After logging, retVal stays 0. The finally below still closes the connection.
				ErrorLog.ShowErrors(ex);
			} finally { this.sqlConnection1.Close(); }
			return (retVal);
		}

		/// <summary>
		///Update Axles.
		///</summary>
		public int Update(System.Data.DataSet dataset)
		{
		    // On SQLite the changed rows are taken from the "Axles" table and passed back into an
		    // Update overload, which replays them row by row.
		    if (!DatabaseSettings.MSSQL) return Update(TableAccess.Changes(dataset, "Axles"));
			// Returns 0 if an exception is caught. Unlike the other overloads, this one also
			// catches and logs non-SQL exceptions.
			int recordsAffectedRetVal = 0;

			try
				{
				this.sqlConnection1.Open();
				// The update and delete procedures receive the original values of every column.
				// This lets the stored procedures compare them against the stored row.
				recordsAffectedRetVal = this.sqlDataAdapter1.Update(dataset, "Axles");
			} catch (System.Data.Common.DbException ex)
				{
				// SQL errors are caught here first, so the general handler below sees only non-SQL
				// exceptions.
				ErrorLog.ShowErrors(ex);
			} catch (System.Exception ex)
				{
				// Catching System.Exception also covers errors such as a missing "Axles" table in
				// the DataSet.
				ErrorLog.ShowErrors(ex);
			} finally { this.sqlConnection1.Close(); }
			// The adapter's count of affected rows, or 0 if an exception was caught.
			return (recordsAffectedRetVal);
		}

		/// <summary>
		///Update Axles.
		///</summary>
		public int Update(System.Data.DataTable dataTable)
		{
		    // As with the DataSet overload, SQLite work goes through the changed rows of this
		    // table instead of an adapter.
		    if (!DatabaseSettings.MSSQL) return Update(TableAccess.Changes(dataTable));
			int retVal = 0;

			try
				{
				// The DataTable must have the columns mapped above, because parameters bind by
				// source column name.
				this.sqlConnection1.Open(); retVal = this.sqlDataAdapter1.Update(dataTable);
			} catch (System.Data.Common.DbException ex)
				{
				// Only DbException is caught. Other exceptions still pass through the finally
				// below and reach the caller.
				ErrorLog.ShowErrors(ex);
			} finally { this.sqlConnection1.Close(); }
			return (retVal);
		}

		/// <summary>
		///Update Axles.
		///</summary>
		public int Update(System.Data.DataRow[] dataRows)
		{
			// On SQL Server this is the adapter's count of affected rows. On SQLite it is the
			// number of rows passed in.
			int recordsAffectedRetVal = 0;
			try
				{
				// The setting is read again here and in the finally below, so it should not change
				// during the call.
				if (DatabaseSettings.MSSQL)
					{
					this.sqlConnection1.Open();
					// The adapter sends each row to the insert, update or delete procedure
					// according to its RowState.
					recordsAffectedRetVal = this.sqlDataAdapter1.Update(dataRows);
				} else
					{
					// Null is rejected only on the SQLite branch, before any row is written.
					if (dataRows == null) { throw new System.ArgumentNullException("Axles"); }

					// Every row must be a typed AxlesRow, or the foreach cast throws
					// InvalidCastException.
					foreach (CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject.AxlesRow orow in dataRows)
						{
						// Each row's state decides which single-record method writes it.
						switch (orow.RowState)
							{
							// Rows are handled one at a time through Add, Update and Delete, in
							// array order. A failure partway through leaves the earlier rows
							// written.
							case System.Data.DataRowState.Added:
								// The new key returned by Add is copied back into the row, whose
								// changes are then accepted; a failed insert (-1) leaves the row Added.
								int newAxleId = this.Add(orow.FrameId, orow.AxleNumber, orow.AxleType, orow.TotalToe, orow.Toot20Left, orow.Toot20Right, orow.TootMaxLeft, orow.TootMaxRight, orow.OutOfSquare, orow.ParallelGroup, orow.Ratio, orow.TwinSteer, orow.TwinsteerPlay, orow.AxlePlay, orow.Driven, orow.SteeringWheel, orow.Parallelism);
								if (newAxleId != -1) { orow.AxleId = newAxleId; orow.AcceptChanges(); }
								break;
							// No AcceptChanges follows, so a Modified row stays Modified after
							// being written.
							case System.Data.DataRowState.Modified:
								this.Update(orow.AxleId, orow.FrameId, orow.AxleNumber, orow.AxleType, orow.TotalToe, orow.Toot20Left, orow.Toot20Right, orow.TootMaxLeft, orow.TootMaxRight, orow.OutOfSquare, orow.ParallelGroup, orow.Ratio, orow.TwinSteer, orow.TwinsteerPlay, orow.AxlePlay, orow.Driven, orow.SteeringWheel, orow.Parallelism);
								break;
							case System.Data.DataRowState.Deleted:
								// A Deleted row's current values cannot be read, so the key comes
								// from its Original version.
								this.Delete(System.Convert.ToInt32(orow["AxleId", System.Data.DataRowVersion.Original]));
								break;
							// Unchanged and Detached rows are not allowed here. Pass only changed
							// rows, for example from GetChanges or Select with a DataViewRowState
							// filter.
							default:
								// SQLiteException is a DbException, so the handler below logs it
								// and the method returns 0, even though earlier rows in the array
								// were already written.
								throw new System.Data.SQLite.SQLiteException("Invalid row state");
						}
					}

					// Add and Update log failures instead of throwing, so a row that failed still
					// counts toward this total.
					recordsAffectedRetVal = dataRows.Length;
				}
			} catch (System.Data.Common.DbException ex)
				{
				// Errors from either branch end up here and leave the return value at 0.
				ErrorLog.ShowErrors(ex);
			} finally { if (DatabaseSettings.MSSQL) { this.sqlConnection1.Close(); } }
			// Example: three Added rows on SQLite return 3, even if one insert failed and was only
			// logged.
			return (recordsAffectedRetVal);
		}
	}
}

#pragma warning restore 1591
