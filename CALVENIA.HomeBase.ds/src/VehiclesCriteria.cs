/*
 * Reads and writes vehicle criteria records in either SQL Server or SQLite, choosing the backend
 * by DatabaseSettings.MSSQL on every call. The constructor sets up only the adapter for the
 * backend that is active at that moment. For SQL Server that is stored-procedure commands sharing
 * one connection; for SQLite it is a select-only adapter, and row writes go through
 * Update(DataRow[]), which sends each row to Add, Update or Delete. Single-record methods open a
 * SQL Server connection per call, or go through ConnectionManager or TableAccess for SQLite. Most
 * methods catch DbException, show it through ErrorLog and return a fallback such as -1, 0 or null
 * instead of throwing.
 */
#region Using...
using System;
using System.Data;
using System.Data.SQLite;

using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.cs.DataSets;
#endregion

namespace CALVENIA.HomeBase.ds
{
	/// <summary>
	/// VehicleCriteria Data Source.
	/// </summary>
	/// <include file='DataSourceIncludes.xml'
	///	path='DataSourceIncludes/ForClass[@classname="VehicleCriteria"]/*'/>
	public class VehiclesCriteria : System.ComponentModel.Component, IVehiclesCriteria
	{
		/// <summary>
		/// These SQL Server objects are created only by InitializeComponent, which the constructor
		/// runs only when DatabaseSettings.MSSQL is true. Otherwise they stay null, so the setting
		/// must not switch to true after construction or the SQL Server branches would use null
		/// objects.
		/// </summary>
		private System.Data.SqlClient.SqlDataAdapter sqlDataAdapter1;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		/// <summary>
		/// The one connection shared by all four SQL Server commands; only the batch Update methods
		/// open it explicitly.
		/// </summary>
		private System.Data.SqlClient.SqlConnection sqlConnection1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// OverLoaded. Constructor.
		/// </summary>
		/// <param name="container">IContainer</param>
		public VehiclesCriteria(System.ComponentModel.IContainer container) : this()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
		}

		/// <summary>
		/// Field initializers run before any constructor body, so these SQLite objects exist for
		/// both backends but are configured only on the SQLite path.
		/// </summary>
		SQLiteDataAdapter sqLiteDataAdapter1 = new SQLiteDataAdapter();
		SQLiteCommand sqLiteSelectCommand1 = new SQLiteCommand();
		SQLiteCommand sqLiteInsertCommand1 = new SQLiteCommand();
		SQLiteCommand sqLiteUpdateCommand1 = new SQLiteCommand();
		SQLiteCommand sqLiteDeleteCommand1 = new SQLiteCommand();

		/// <summary>
		/// Default Constructor.
		/// </summary>
		public VehiclesCriteria() : base()
		{
			// The backend is fixed here: the SQL Server branch returns early and leaves the SQLite
			// adapter unconfigured.
			if (DatabaseSettings.MSSQL)
			{
				///
				/// This call is required by the Windows.Forms Designer.
				///
				InitializeComponent();


				// AddWithKey makes Fill bring in the primary key along with missing columns, so a
				// later Fill into the same DataSet refreshes existing rows by key instead of
				// adding duplicates.
				sqlDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

				///
				/// Set the connection info from the Global Connection
				///
				this.sqlConnection1.ConnectionString = ConnectionManager.ConnectionString;
				return;
			}

			#region SQLite

			// 
			// sqLiteSelectCommand1
			// 
			sqLiteSelectCommand1.CommandText = "SELECT VehicleCriteriaId, Status, VehicleType, RightHandDrive, Manufacturer, Model, Name, Comment, Length, UseCriteria, LoadType, RoadType, CountriesIsoCode3,FrameType,CabTowerLength,ThroatLength FROM VehiclesCriteria";
			sqLiteSelectCommand1.CommandType = System.Data.CommandType.Text;
			// The connection is taken from ConnectionManager once, at construction, and reused by
			// every Fill on SQLite.
			sqLiteSelectCommand1.Connection = ConnectionManager.GetSqLiteConnection();

			// 
			// sqLiteDataAdapter1
			// 
			sqLiteDataAdapter1.SelectCommand = this.sqLiteSelectCommand1;
			sqLiteDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
						new System.Data.Common.DataTableMapping("Table", "VehiclesCriteria", new System.Data.Common.DataColumnMapping[] {
									new System.Data.Common.DataColumnMapping("VehicleCriteriaId", "VehicleCriteriaId"),
									new System.Data.Common.DataColumnMapping("Status", "Status"),
									new System.Data.Common.DataColumnMapping("VehicleType", "VehicleType"),
									new System.Data.Common.DataColumnMapping("RightHandDrive", "RightHandDrive"),
									new System.Data.Common.DataColumnMapping("Manufacturer", "Manufacturer"),
									new System.Data.Common.DataColumnMapping("Model", "Model"),
									new System.Data.Common.DataColumnMapping("Name", "Name"),
									new System.Data.Common.DataColumnMapping("Comment", "Comment"),
									new System.Data.Common.DataColumnMapping("Length", "Length"),
									new System.Data.Common.DataColumnMapping("UseCriteria", "UseCriteria"),
									new System.Data.Common.DataColumnMapping("LoadType", "LoadType"),
									new System.Data.Common.DataColumnMapping("RoadType", "RoadType"),
									new System.Data.Common.DataColumnMapping("CountriesIsoCode3", "CountriesIsoCode3")})});

			///
			/// For SQLite
			/// 
			sqLiteDataAdapter1.RowUpdated += SqLiteDataAdapter1_RowUpdated;

			sqLiteDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
			#endregion
		}

		/// <summary>
		/// For SQLite
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void SqLiteDataAdapter1_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e)
		{
			// For an inserted row, SkipCurrentRow tells the adapter not to accept that row's
			// changes and to go on with the next row.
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
			// components is released only on an explicit Dispose call, not on a finalizer pass.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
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
						new System.Data.Common.DataTableMapping("Table", "VehiclesCriteria", new System.Data.Common.DataColumnMapping[] {
									new System.Data.Common.DataColumnMapping("VehicleCriteriaId", "VehicleCriteriaId"),
									new System.Data.Common.DataColumnMapping("Status", "Status"),
									new System.Data.Common.DataColumnMapping("VehicleType", "VehicleType"),
									new System.Data.Common.DataColumnMapping("RightHandDrive", "RightHandDrive"),
									new System.Data.Common.DataColumnMapping("Manufacturer", "Manufacturer"),
									new System.Data.Common.DataColumnMapping("Model", "Model"),
									new System.Data.Common.DataColumnMapping("Name", "Name"),
									new System.Data.Common.DataColumnMapping("Comment", "Comment"),
									new System.Data.Common.DataColumnMapping("Length", "Length"),
									new System.Data.Common.DataColumnMapping("UseCriteria", "UseCriteria"),
									new System.Data.Common.DataColumnMapping("LoadType", "LoadType"),
									new System.Data.Common.DataColumnMapping("RoadType", "RoadType"),
									new System.Data.Common.DataColumnMapping("CountriesIsoCode3", "CountriesIsoCode3")})});
			this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
			this.sqlDataAdapter1.RowUpdated += new System.Data.SqlClient.SqlRowUpdatedEventHandler(this.sqlDataAdapter1_RowUpdated);
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "[spnet_VehiclesCriteriaDeleteCommand]";
			this.sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlDeleteCommand1.Connection = this.sqlConnection1;
			this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
						new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
						new System.Data.SqlClient.SqlParameter("@Original_VehicleCriteriaId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "VehicleCriteriaId", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_Comment", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "Comment", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_CountriesIsoCode3", System.Data.SqlDbType.VarChar, 3, System.Data.ParameterDirection.Input, false, 0, 0, "CountriesIsoCode3", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_Length", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Length", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_LoadType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "LoadType", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_Manufacturer", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "Manufacturer", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_Model", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "Model", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_Name", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "Name", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_RightHandDrive", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "RightHandDrive", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_RoadType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "RoadType", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_Status", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "Status", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_UseCriteria", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "UseCriteria", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_VehicleType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "VehicleType", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_FrameType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FrameType", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_CabTowerLength", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "CabTowerLength", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_ThroatLength", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "ThroatLength", System.Data.DataRowVersion.Original, null)});
			// 
			// sqlConnection1
			// 
			this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "[spnet_VehiclesCriteriaInsertCommand]";
			this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlInsertCommand1.Connection = this.sqlConnection1;
			this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
						new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
						new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
						new System.Data.SqlClient.SqlParameter("@VehicleType", System.Data.SqlDbType.Int, 4, "VehicleType"),
						new System.Data.SqlClient.SqlParameter("@RightHandDrive", System.Data.SqlDbType.Bit, 1, "RightHandDrive"),
						new System.Data.SqlClient.SqlParameter("@Manufacturer", System.Data.SqlDbType.NVarChar, 50, "Manufacturer"),
						new System.Data.SqlClient.SqlParameter("@Model", System.Data.SqlDbType.NVarChar, 50, "Model"),
						new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"),
						new System.Data.SqlClient.SqlParameter("@Comment", System.Data.SqlDbType.NVarChar, 50, "Comment"),
						new System.Data.SqlClient.SqlParameter("@Length", System.Data.SqlDbType.Float, 8, "Length"),
						new System.Data.SqlClient.SqlParameter("@UseCriteria", System.Data.SqlDbType.Bit, 1, "UseCriteria"),
						new System.Data.SqlClient.SqlParameter("@LoadType", System.Data.SqlDbType.Int, 4, "LoadType"),
						new System.Data.SqlClient.SqlParameter("@RoadType", System.Data.SqlDbType.Int, 4, "RoadType"),
						new System.Data.SqlClient.SqlParameter("@CountriesIsoCode3", System.Data.SqlDbType.VarChar, 3, "CountriesIsoCode3"),
						new System.Data.SqlClient.SqlParameter("@FrameType", System.Data.SqlDbType.Int, 4, "FrameType"),
						new System.Data.SqlClient.SqlParameter("@CabTowerLength", System.Data.SqlDbType.Float, 8, "CabTowerLength"),
						new System.Data.SqlClient.SqlParameter("@ThroatLength", System.Data.SqlDbType.Float, 8, "ThroatLength")});
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "[spnet_VehiclesCriteriaSelectCommand]";
			this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand1.Connection = this.sqlConnection1;
			this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
						new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null)});
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "[spnet_VehiclesCriteriaUpdateCommand]";
			this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlUpdateCommand1.Connection = this.sqlConnection1;
			this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
						new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
						new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"),
						new System.Data.SqlClient.SqlParameter("@VehicleType", System.Data.SqlDbType.Int, 4, "VehicleType"),
						new System.Data.SqlClient.SqlParameter("@RightHandDrive", System.Data.SqlDbType.Bit, 1, "RightHandDrive"),
						new System.Data.SqlClient.SqlParameter("@Manufacturer", System.Data.SqlDbType.NVarChar, 50, "Manufacturer"),
						new System.Data.SqlClient.SqlParameter("@Model", System.Data.SqlDbType.NVarChar, 50, "Model"),
						new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"),
						new System.Data.SqlClient.SqlParameter("@Comment", System.Data.SqlDbType.NVarChar, 50, "Comment"),
						new System.Data.SqlClient.SqlParameter("@Length", System.Data.SqlDbType.Float, 8, "Length"),
						new System.Data.SqlClient.SqlParameter("@UseCriteria", System.Data.SqlDbType.Bit, 1, "UseCriteria"),
						new System.Data.SqlClient.SqlParameter("@LoadType", System.Data.SqlDbType.Int, 4, "LoadType"),
						new System.Data.SqlClient.SqlParameter("@RoadType", System.Data.SqlDbType.Int, 4, "RoadType"),
						new System.Data.SqlClient.SqlParameter("@CountriesIsoCode3", System.Data.SqlDbType.VarChar, 3, "CountriesIsoCode3"),
						new System.Data.SqlClient.SqlParameter("@FrameType", System.Data.SqlDbType.Int, 4, "FrameType"),
						new System.Data.SqlClient.SqlParameter("@CabTowerLength", System.Data.SqlDbType.Float, 8, "CabTowerLength"),
						new System.Data.SqlClient.SqlParameter("@ThroatLength", System.Data.SqlDbType.Float, 8, "ThroatLength"),
						new System.Data.SqlClient.SqlParameter("@Original_VehicleCriteriaId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "VehicleCriteriaId", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_Comment", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "Comment", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_CountriesIsoCode3", System.Data.SqlDbType.VarChar, 3, System.Data.ParameterDirection.Input, false, 0, 0, "CountriesIsoCode3", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_Length", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Length", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_LoadType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "LoadType", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_Manufacturer", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "Manufacturer", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_Model", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "Model", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_Name", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, 0, 0, "Name", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_RightHandDrive", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "RightHandDrive", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_RoadType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "RoadType", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_Status", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "Status", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_UseCriteria", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, 0, 0, "UseCriteria", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_VehicleType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "VehicleType", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_FrameType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FrameType", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_CabTowerLength", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "CabTowerLength", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@Original_ThroatLength", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "ThroatLength", System.Data.DataRowVersion.Original, null),
						new System.Data.SqlClient.SqlParameter("@VehicleCriteriaId", System.Data.SqlDbType.Int, 4, "VehicleCriteriaId")});
		}
		#endregion

		/// <summary>
		/// Copies the VehicleCriteria with the fkVehicleCriteriaId to another
		/// VehicleCriteria.
		/// </summary>
		/// <remarks>
		/// Copies all the CriteriaValue objects for the selected VehicleCriteria.
		/// </remarks>
		/// <param name="vehicleCriteriaId">int</param>
		/// <returns>Returns the new VehicleCriteriaId.</returns>
		public int CopyVehicleCriteria(int vehicleCriteriaId)
		{
		    // On SQLite the whole copy runs in the private overload through TableAccess.Lite, with
		    // -1 as the value this method also uses for no copy.
		    if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => CopyVehicleCriteria(vehicleCriteriaId, c), -1);
			// The value -1 means no copy was made: either a database error was caught and shown, or
			// GenericSql returned it.
			int vehicleCriteriaIdNew = -1;
			try
			{
				// The SQL Server connection is opened per call and disposed when the using block ends.
				using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(ConnectionManager.ConnectionString))
				{
					sqlConnection.Open();
					// GenericSql does the SQL Server copy on the connection opened here, and its
					// result is passed back unchanged.
					vehicleCriteriaIdNew = GenericSql.SqlCopyVehicleCriteria(vehicleCriteriaId, sqlConnection);
				}
			}
			catch (System.Data.Common.DbException sqlException)
			{
				ErrorLog.ShowErrors(sqlException);
			}

			return vehicleCriteriaIdNew;
		}

		/// <summary>
		/// The SQLite copy: the template with its frame, axle and wheel criteria, each copy
		/// pointing at the copy of its parent, in one transaction.
		/// </summary>
		private static int CopyVehicleCriteria(int vehicleCriteriaId, SQLiteConnection connection)
		{
			// Every read and insert below joins this transaction. Returning or throwing before
			// Commit disposes it uncommitted, which rolls it back, so a failed copy leaves no
			// partial tree.
			using (SQLiteTransaction transaction = connection.BeginTransaction())
			{
				// A missing template gives -1 with nothing written.
				VehicleCriteria vehicle = TableAccess.ReadOne<VehicleCriteria>(VehiclesCriteriaSQLite.Select(vehicleCriteriaId, connection, transaction));
				if (vehicle == null)
					return -1;
				// The copy keeps every field of the template but gets a new key, which becomes the
				// parent for the copied frames.
				int copyId = VehiclesCriteriaSQLite.Insert(vehicle.Status, vehicle.VehicleType, vehicle.RightHandDrive, vehicle.Manufacturer, vehicle.Model, vehicle.Name, vehicle.Comment, vehicle.Length,
					vehicle.UseCriteria, vehicle.LoadType, vehicle.RoadType, vehicle.CountriesIsoCode3, vehicle.FrameType, vehicle.CabTowerLength, vehicle.ThroatLength, connection, transaction);
				// Children are looked up by the original ids, so rows inserted by these loops,
				// which carry the new parent ids, are not picked up again. Example: a template
				// with 2 frames, each with 1 axle holding 2 wheels, makes 1 + 2 + 2 + 4 = 9
				// inserts.
				foreach (FrameCriteria f in TableAccess.ReadAll<FrameCriteria>(FramesCriteriaSQLite.SelectByVehicleCriteriaId(vehicleCriteriaId, connection, transaction)))
				{
					// The new frame points at copyId, and its own new id becomes the parent of the
					// axles copied below.
					int frameId = FramesCriteriaSQLite.Insert(copyId, f.FrameNumber, f.MaxParallelism, f.MinParallelism, f.Name, f.Comment, connection, transaction);
					// Axles are read by the original frame's id but written under the new frameId.
					foreach (AxleCriteria a in TableAccess.ReadAll<AxleCriteria>(AxlesCriteriaSQLite.SelectByFrameCriteriaId(f.FrameCriteriaId, connection, transaction)))
					{
						int axleId = AxlesCriteriaSQLite.Insert(frameId, a.MaxTwinsteerPlay, a.MinTwinsteerPlay, a.MaxAxlePlay, a.MinAxlePlay, a.Driven, a.MaxToeCentrePoint, a.MinToeCentrePoint, a.Name, a.Manufacturer, a.Model, a.Comment,
							a.AxleType, a.AxleNumber, a.DoMeasure, a.FrontDistance, a.MaxTotalToe, a.MinTotalToe, a.MaxToot20Left, a.MinToot20Left, a.MaxToot20Right, a.MinToot20Right, a.MaxTootMaxLeft, a.MinTootMaxLeft,
							a.MaxTootMaxRight, a.MinTootMaxRight, a.MaxOutOfSquare, a.MinOutOfSquare, a.MaxRatio, a.MinRatio, a.MaxTwinSteerParallelism, a.MinTwinSteerParallelism, connection, transaction);
						// Wheels are read by the original axle id and written under the new
						// axleId.
						foreach (WheelCriteria w in TableAccess.ReadAll<WheelCriteria>(WheelsCriteriaSQLite.SelectByAxleCriteriaId(a.AxleCriteriaId, connection, transaction)))
							WheelsCriteriaSQLite.Insert(w.Name, w.Comment, axleId, w.RightWheel, w.MaxToe, w.MinToe, w.MaxMaxTurnRight, w.MaxMaxTurnLeft, w.MinMaxTurnRight, w.MinMaxTurnLeft, w.MaxCamber, w.MinCamber,
								w.MaxKPI, w.MinKPI, w.MaxCaster, w.MinCaster, w.MaxTOOTLeft, w.MaxTOOTRight, w.MinTOOTLeft, w.MinTOOTRight, connection, transaction);
					}
				}
				// The commit comes only after the whole tree is written, so the caller sees either
				// all the copies or none.
				transaction.Commit();
				return copyId;
			}
		}

		/// <summary>
		/// Adds a VehicleCriteria.
		/// </summary>
		/// <param name="status">int</param>
		/// <param name="vehicleType">int</param>
		/// <param name="rightHandDrive" >bool</param>
		/// <param name="manufacturer">string</param>
		/// <param name="model">string</param>
		/// <param name="name">string</param>
		/// <param name="comment">string</param>
		/// <param name="length"></param>
		/// <param name="useCriteria"></param>
		/// <param name="loadType"></param>
		/// <param name="roadType"></param>
		/// <param name="countriesIsoCode3"></param>
		/// <param name="frameType"></param>
		/// <param name="cabTowerLength"></param>
		/// <param name="throatLength"></param>
		/// <returns>Returns the VehicleCriteriaId.</returns>
		public int Add(int status, int vehicleType, bool rightHandDrive, string manufacturer,
			string model, string name, string comment, double length, bool useCriteria, int loadType,
			int roadType, string countriesIsoCode3, int frameType, double cabTowerLength, double throatLength)
		{
			// The value -1 is returned when a database error is caught and shown.
			int vehicleCriteriaId = -1;
			try
			{
				// The SQL Server branch returns from inside the try; if an error is caught,
				// control falls through to the final return, which gives -1.
				if (DatabaseSettings.MSSQL)
				{
					using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(ConnectionManager.ConnectionString))
					{
						sqlConnection.Open();

						/// 
						/// Perform the database Insert statement using the 
						/// generated SqlInsert class.
						/// 
						vehicleCriteriaId = VehiclesCriteriaSql.Insert(status, vehicleType, rightHandDrive, manufacturer, model, name, comment, length,
							 useCriteria, loadType, roadType, countriesIsoCode3, frameType, cabTowerLength, throatLength, sqlConnection);
					}

					return vehicleCriteriaId;
				}

				/// 
				/// Perform the database Insert statement using the 
				/// generated SqlInsert class.
				/// 
				SQLiteConnection connection = ConnectionManager.GetSqLiteConnection();
				// The SQLite insert uses the connection from ConnectionManager and neither opens
				// nor disposes it here.
				vehicleCriteriaId = VehiclesCriteriaSQLite.Insert(status, vehicleType, rightHandDrive, manufacturer, model, name, comment, length,
					 useCriteria, loadType, roadType, countriesIsoCode3, frameType, cabTowerLength, throatLength, connection);
			}
			catch (System.Data.Common.DbException sqlException)
			{
				ErrorLog.ShowErrors(sqlException);
			}

			return vehicleCriteriaId;
		}

		/// <summary>
		/// Adds a VehicleCriteria.
		/// </summary>
		/// <param name="vehicleCriteria"></param>
		/// <returns>Returns the VehicleCriteriaId.</returns>
		public int Add(VehicleCriteria vehicleCriteria)
		{
			// Null is rejected before any database work, and this exception is not caught.
			if (vehicleCriteria == null)
			{
				throw new System.ArgumentNullException("vehicleCriteria");

			}

			// The key is written back to the object even when it is -1, so a failed insert leaves
			// VehicleCriteriaId at -1.
			vehicleCriteria.VehicleCriteriaId = Add(vehicleCriteria.Status, vehicleCriteria.VehicleType,
				vehicleCriteria.RightHandDrive, vehicleCriteria.Manufacturer,
				vehicleCriteria.Model, vehicleCriteria.Name, vehicleCriteria.Comment, vehicleCriteria.Length,
				vehicleCriteria.UseCriteria, vehicleCriteria.LoadType, vehicleCriteria.RoadType,
				vehicleCriteria.CountriesIsoCode3, vehicleCriteria.FrameType, vehicleCriteria.CabTowerLength, vehicleCriteria.ThroatLength);


			return vehicleCriteria.VehicleCriteriaId;
		}


		/// <summary>
		/// Updates a VehicleCriteria.
		/// </summary>
		/// <param name="vehicleCriteriaId">int</param>
		/// <param name="status">int</param>
		/// <param name="vehicleType">int</param>
		/// <param name="rightHandDrive">bool</param>
		/// <param name="manufacturer">string</param>
		/// <param name="model">string</param>
		/// <param name="name">string</param>
		/// <param name="comment">string</param>
		/// <param name="length"></param>
		/// <param name="useCriteria"></param>
		/// <param name="loadType"></param>
		/// <param name="roadType"></param>
		/// <param name="countriesIsoCode3"></param>
		/// <param name="frameType"></param>
		/// <param name="cabTowerLength"></param>
		/// <param name="throatLength"></param>
		public void Update(int vehicleCriteriaId, int status, int vehicleType, bool rightHandDrive, string manufacturer,
			string model, string name, string comment, double length, bool useCriteria, int loadType,
			int roadType, string countriesIsoCode3, int frameType, double cabTowerLength, double throatLength)
		{
			// A database error is shown and swallowed, so the caller gets no sign that the update
			// failed.
			try
			{
				if (DatabaseSettings.MSSQL)
				{
					using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(ConnectionManager.ConnectionString))
					{
						sqlConnection.Open();

						VehiclesCriteriaSql.Update(vehicleCriteriaId, status, vehicleType, rightHandDrive, manufacturer,
							model, name, comment, length, useCriteria, loadType, roadType, countriesIsoCode3, frameType, cabTowerLength, throatLength, sqlConnection);
					}
					// Returning inside the try keeps the SQL Server path out of the SQLite code
					// below.
					return;
				}

				#region SQLite
				// On SQLite a key of 0 or less marks a record not yet stored, so it is inserted
				// instead. The key that Add returns is not passed back to the caller, and the SQL
				// Server branch has no such check.
				if (vehicleCriteriaId > 0)
				{
					VehiclesCriteriaSQLite.Update(vehicleCriteriaId, status, vehicleType, rightHandDrive, manufacturer,
						model, name, comment, length, useCriteria, loadType, roadType, countriesIsoCode3, frameType, cabTowerLength, throatLength, ConnectionManager.GetSqLiteConnection());
				}
				else
				{
					Add(status, vehicleType, rightHandDrive, manufacturer,
						model, name, comment, length, useCriteria, loadType, roadType, countriesIsoCode3, frameType, cabTowerLength, throatLength);
				}
				#endregion
			}
			catch (System.Data.Common.DbException sqlException)
			{
				ErrorLog.ShowErrors(sqlException);
			}
		}

		/// <remarks />
		private void sqlDataAdapter1_RowUpdated(object sender, System.Data.SqlClient.SqlRowUpdatedEventArgs e)
		{
			// Applies the same rule as the SQLite handler to rows written through the SQL Server
			// adapter.
			if (e.StatementType == StatementType.Insert)
			{
				e.Status = UpdateStatus.SkipCurrentRow;
			}
		}

		/// <summary>
		/// Updates a VehicleCriteria.
		/// </summary>
		/// <param name="vehicleCriteria"></param>
		public void Update(VehicleCriteria vehicleCriteria)
		{
			if (vehicleCriteria == null)
			{
				throw new System.ArgumentNullException("vehicleCriteria");

			}

			// The object's own key decides the SQLite path, so an object whose key is 0 or less is
			// inserted rather than updated.
			Update(vehicleCriteria.VehicleCriteriaId, vehicleCriteria.Status, vehicleCriteria.VehicleType, vehicleCriteria.RightHandDrive,
				vehicleCriteria.Manufacturer, vehicleCriteria.Model, vehicleCriteria.Name, vehicleCriteria.Comment, vehicleCriteria.Length,
				vehicleCriteria.UseCriteria, vehicleCriteria.LoadType, vehicleCriteria.RoadType, vehicleCriteria.CountriesIsoCode3,
				vehicleCriteria.FrameType, vehicleCriteria.CabTowerLength, vehicleCriteria.ThroatLength);
		}

		/// <summary>
		/// Deletes a VehicleCriteria.
		/// </summary>
		/// <param name="VehicleCriteriaId">int</param>
		public void Delete(int VehicleCriteriaId)
		{
		    // On SQLite the delete runs through TableAccess.Lite with no transaction and returns
		    // before the try, so the catch below does not cover it.
		    if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => VehiclesCriteriaSQLite.Delete(VehicleCriteriaId, c, null)); return; }
			try
			{
				using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(ConnectionManager.ConnectionString))
				{
					sqlConnection.Open();
					VehiclesCriteriaSql.Delete(VehicleCriteriaId, sqlConnection);
				}
			}
			catch (System.Data.Common.DbException sqlException)
			{
				ErrorLog.ShowErrors(sqlException);
			}
		}

		/// <summary>
		/// Finds a VehicleCriteria.
		/// </summary>
		/// <param name="VehiclesCriteriaId"></param>
		/// <returns></returns>
		public VehicleCriteria Find(int VehiclesCriteriaId)
		{
			// Stays null when no row matches or when a database error is caught.
			VehicleCriteria vehicleCriteria = null;
			try
			{
				if (DatabaseSettings.MSSQL)
				{
					using (System.Data.SqlClient.SqlConnection sqlConnection = new System.Data.SqlClient.SqlConnection(ConnectionManager.ConnectionString))
					{
						sqlConnection.Open();

						System.Data.SqlClient.SqlDataReader sqlDataReader = VehiclesCriteriaSql.Select(VehiclesCriteriaId, sqlConnection);
						// An object is created only when the reader has a row. If several rows
						// come back, each later row overwrites the fields set by the earlier one.
						if (sqlDataReader.HasRows)
						{
							vehicleCriteria = new VehicleCriteria();

							while (sqlDataReader.Read())
							{
								// Each column is copied only when it is not DBNull, so a null
								// column keeps the VehicleCriteria default.
								if (sqlDataReader["VehicleCriteriaId"] != System.DBNull.Value)
								{
									vehicleCriteria.VehicleCriteriaId = System.Convert.ToInt32(sqlDataReader["VehicleCriteriaId"]);
								}
								if (sqlDataReader["Status"] != System.DBNull.Value)
								{
									vehicleCriteria.Status = System.Convert.ToInt32(sqlDataReader["Status"]);
								}
								if (sqlDataReader["VehicleType"] != System.DBNull.Value)
								{
									vehicleCriteria.VehicleType = System.Convert.ToInt32(sqlDataReader["VehicleType"]);
								}
								if (sqlDataReader["RightHandDrive"] != System.DBNull.Value)
								{
									vehicleCriteria.RightHandDrive = System.Convert.ToBoolean(sqlDataReader["RightHandDrive"]);
								}
								if (sqlDataReader["Manufacturer"] != System.DBNull.Value)
								{
									vehicleCriteria.Manufacturer = System.Convert.ToString(sqlDataReader["Manufacturer"]);
								}
								if (sqlDataReader["Model"] != System.DBNull.Value)
								{
									vehicleCriteria.Model = System.Convert.ToString(sqlDataReader["Model"]);
								}
								if (sqlDataReader["Name"] != System.DBNull.Value)
								{
									vehicleCriteria.Name = System.Convert.ToString(sqlDataReader["Name"]);
								}
								if (sqlDataReader["Comment"] != System.DBNull.Value)
								{
									vehicleCriteria.Comment = System.Convert.ToString(sqlDataReader["Comment"]);
								}
								if (sqlDataReader["Length"] != System.DBNull.Value)
								{
									vehicleCriteria.Length = System.Convert.ToDouble(sqlDataReader["Length"]);
								}
								if (sqlDataReader["UseCriteria"] != System.DBNull.Value)
								{
									vehicleCriteria.UseCriteria = System.Convert.ToBoolean(sqlDataReader["UseCriteria"]);
								}
								if (sqlDataReader["LoadType"] != System.DBNull.Value)
								{
									vehicleCriteria.LoadType = System.Convert.ToInt32(sqlDataReader["LoadType"]);
								}
								if (sqlDataReader["RoadType"] != System.DBNull.Value)
								{
									vehicleCriteria.RoadType = System.Convert.ToInt32(sqlDataReader["RoadType"]);
								}
								if (sqlDataReader["CountriesIsoCode3"] != System.DBNull.Value)
								{
									vehicleCriteria.CountriesIsoCode3 = System.Convert.ToString(sqlDataReader["CountriesIsoCode3"]);
								}
								if (sqlDataReader["FrameType"] != System.DBNull.Value)
								{
									vehicleCriteria.FrameType = System.Convert.ToInt32(sqlDataReader["FrameType"]);
								}
								if (sqlDataReader["CabTowerLength"] != System.DBNull.Value)
								{
									vehicleCriteria.CabTowerLength = System.Convert.ToDouble(sqlDataReader["CabTowerLength"]);
								}
								if (sqlDataReader["ThroatLength"] != System.DBNull.Value)
								{
									vehicleCriteria.ThroatLength = System.Convert.ToDouble(sqlDataReader["ThroatLength"]);
								}
							}
						}
					}

					return vehicleCriteria;
				}

				#region SQLite
				SQLiteConnection connection = ConnectionManager.GetSqLiteConnection();
				SQLiteDataReader sqlDataReaderSqLite = VehiclesCriteriaSQLite.Select(VehiclesCriteriaId, connection);
				// Same field mapping as the SQL Server branch, read through the SQLite reader.
				if (sqlDataReaderSqLite.HasRows)
				{
					vehicleCriteria = new VehicleCriteria();

					while (sqlDataReaderSqLite.Read())
					{
						if (sqlDataReaderSqLite["VehicleCriteriaId"] != System.DBNull.Value)
						{
							vehicleCriteria.VehicleCriteriaId = System.Convert.ToInt32(sqlDataReaderSqLite["VehicleCriteriaId"]);
						}
						if (sqlDataReaderSqLite["Status"] != System.DBNull.Value)
						{
							vehicleCriteria.Status = System.Convert.ToInt32(sqlDataReaderSqLite["Status"]);
						}
						if (sqlDataReaderSqLite["VehicleType"] != System.DBNull.Value)
						{
							vehicleCriteria.VehicleType = System.Convert.ToInt32(sqlDataReaderSqLite["VehicleType"]);
						}
						if (sqlDataReaderSqLite["RightHandDrive"] != System.DBNull.Value)
						{
							vehicleCriteria.RightHandDrive = System.Convert.ToBoolean(sqlDataReaderSqLite["RightHandDrive"]);
						}
						if (sqlDataReaderSqLite["Manufacturer"] != System.DBNull.Value)
						{
							vehicleCriteria.Manufacturer = System.Convert.ToString(sqlDataReaderSqLite["Manufacturer"]);
						}
						if (sqlDataReaderSqLite["Model"] != System.DBNull.Value)
						{
							vehicleCriteria.Model = System.Convert.ToString(sqlDataReaderSqLite["Model"]);
						}
						if (sqlDataReaderSqLite["Name"] != System.DBNull.Value)
						{
							vehicleCriteria.Name = System.Convert.ToString(sqlDataReaderSqLite["Name"]);
						}
						if (sqlDataReaderSqLite["Comment"] != System.DBNull.Value)
						{
							vehicleCriteria.Comment = System.Convert.ToString(sqlDataReaderSqLite["Comment"]);
						}
						if (sqlDataReaderSqLite["Length"] != System.DBNull.Value)
						{
							vehicleCriteria.Length = System.Convert.ToDouble(sqlDataReaderSqLite["Length"]);
						}
						if (sqlDataReaderSqLite["UseCriteria"] != System.DBNull.Value)
						{
							vehicleCriteria.UseCriteria = System.Convert.ToBoolean(sqlDataReaderSqLite["UseCriteria"]);
						}
						if (sqlDataReaderSqLite["LoadType"] != System.DBNull.Value)
						{
							vehicleCriteria.LoadType = System.Convert.ToInt32(sqlDataReaderSqLite["LoadType"]);
						}
						if (sqlDataReaderSqLite["RoadType"] != System.DBNull.Value)
						{
							vehicleCriteria.RoadType = System.Convert.ToInt32(sqlDataReaderSqLite["RoadType"]);
						}
						if (sqlDataReaderSqLite["CountriesIsoCode3"] != System.DBNull.Value)
						{
							vehicleCriteria.CountriesIsoCode3 = System.Convert.ToString(sqlDataReaderSqLite["CountriesIsoCode3"]);
						}
						if (sqlDataReaderSqLite["FrameType"] != System.DBNull.Value)
						{
							vehicleCriteria.FrameType = System.Convert.ToInt32(sqlDataReaderSqLite["FrameType"]);
						}
						if (sqlDataReaderSqLite["CabTowerLength"] != System.DBNull.Value)
						{
							vehicleCriteria.CabTowerLength = System.Convert.ToDouble(sqlDataReaderSqLite["CabTowerLength"]);
						}
						if (sqlDataReaderSqLite["ThroatLength"] != System.DBNull.Value)
						{
							vehicleCriteria.ThroatLength = System.Convert.ToDouble(sqlDataReaderSqLite["ThroatLength"]);
						}
					}
				}
				#endregion
			}
			catch (System.Data.Common.DbException sqlException)
			{
				ErrorLog.ShowErrors(sqlException);
			}

			return vehicleCriteria;
		}

		/// <summary>
		/// Fills a DataSet with VehicleCriteria.
		/// </summary>
		/// <param name="dataset"></param>
		/// <returns></returns>
		public int Fill(System.Data.DataSet dataset)
		{
			// Fill returns the number of rows added or refreshed. It returns 0 when a database error
			// is caught.
			int returnValue = 0;
			try
			{
				// The adapter chosen depends on the current setting, so it must match the one the
				// constructor built. Fill opens and closes a closed connection itself, so no
				// explicit Open is needed here.
				returnValue = (DatabaseSettings.MSSQL ? sqlDataAdapter1.Fill(dataset, "VehiclesCriteria") : sqLiteDataAdapter1.Fill(dataset, "VehiclesCriteria"));
			}
			catch (System.Data.Common.DbException sqlException)
			{
				ErrorLog.ShowErrors(sqlException);
			}

			return returnValue;
		}

		/// <summary>
		/// Updates the VehicleCriteria.
		/// </summary>
		/// <param name="dataset"></param>
		/// <returns></returns>
		public int Update(System.Data.DataSet dataset)
		{
			int returnValue = 0;
			try
			{
				if (DatabaseSettings.MSSQL)
				{
					// Opening the shared connection first lets the adapter use one open connection
					// for every row. It is closed in finally even on error, but opening it while
					// it is already open throws InvalidOperationException, which is not caught.
					sqlConnection1.Open();
					returnValue = sqlDataAdapter1.Update(dataset, "VehiclesCriteria");
				}
				else
				{
					// On SQLite, the rows that TableAccess.Changes picks out go one by one through
					// Update(DataRow[]).
					returnValue = Update(TableAccess.Changes(dataset, "VehiclesCriteria"));
				}
			}
			catch (System.Data.Common.DbException sqlException)
			{
				ErrorLog.ShowErrors(sqlException);
			}
			finally
			{
				// Only the SQL Server path opened sqlConnection1, so only that path closes it.
				if (DatabaseSettings.MSSQL)
				{
					sqlConnection1.Close();
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Updates the VehicleCriteria.
		/// </summary>
		/// <param name="dataTable"></param>
		/// <returns></returns>
		public int Update(System.Data.DataTable dataTable)
		{
			// The SQLite branch returns before the try, so its errors are handled inside
			// Update(DataRow[]).
			if (!DatabaseSettings.MSSQL) return Update(TableAccess.Changes(dataTable));
			int returnValue = 0;
			try
			{
				sqlConnection1.Open();
				returnValue = sqlDataAdapter1.Update(dataTable);
			}
			catch (System.Data.Common.DbException sqlException)
			{
				ErrorLog.ShowErrors(sqlException);
			}
			finally
			{
				sqlConnection1.Close();
			}

			return returnValue;
		}

		/// <summary>
		/// Updates rows (dataRows) in the data store.
		/// </summary>
		/// <param name="dataRows"></param>
		/// <returns></returns>
		public int Update(System.Data.DataRow[] dataRows)
		{
			int returnValue = 0;
			try
			{
				if (DatabaseSettings.MSSQL)
				{
					sqlConnection1.Open();
					returnValue = sqlDataAdapter1.Update(dataRows);
				}
				else
				{
					// Null is checked only on the SQLite path. ArgumentNullException is not a
					// DbException, so it passes the catch and reaches the caller.
					if (dataRows == null)
					{
						throw new ArgumentNullException("vehicleCriteria");
					}

					// The foreach casts every row to DatasetOrderSubject.VehiclesCriteriaRow, so a
					// row from another table type throws InvalidCastException, which is not
					// caught.
					foreach (DatasetOrderSubject.VehiclesCriteriaRow row in dataRows)
					{
						switch (row.RowState)
						{
							case DataRowState.Added:
								// The new key is written back and the row accepted, unless the
								// insert failed (-1).
								int newVehicleCriteriaId = Add(row.Status, row.VehicleType, row.RightHandDrive,
									row.Manufacturer, row.Model, row.Name, row.Comment, row.Length,
									row.UseCriteria, row.LoadType, row.RoadType, row.CountriesIsoCode3, row.FrameType, row.CabTowerLength, row.ThroatLength);
								if (newVehicleCriteriaId != -1)
								{
									row.VehicleCriteriaId = newVehicleCriteriaId;
									row.AcceptChanges();
								}
								break;
							case DataRowState.Deleted:
								// A deleted row has no current version, so the key is read from
								// the original version.
								Delete(System.Convert.ToInt32(row["VehicleCriteriaId", DataRowVersion.Original]));
								break;
							case DataRowState.Modified:
								// Modified rows go through Update, which on SQLite inserts instead
								// when the key is 0 or less; this case does not accept the row.
								Update(row.VehicleCriteriaId, row.Status, row.VehicleType, row.RightHandDrive,
									row.Manufacturer, row.Model, row.Name, row.Comment, row.Length,
									row.UseCriteria, row.LoadType, row.RoadType, row.CountriesIsoCode3, row.FrameType, row.CabTowerLength, row.ThroatLength);
								break;
							default:
								// An Unchanged or Detached row lands here. SQLiteException is a
								// DbException, so the catch below shows it and the method returns
								// 0, even though rows before it were already written.
								throw new SQLiteException("Invalid row state");


						}
					}
					// The count is every row passed in, not the rows that succeeded, because Add
					// and Update handle their own errors. For example, 3 rows with one failed
					// insert still return 3, and the failed row stays Added.
					returnValue += dataRows.Length;
				}

			}
			catch (System.Data.Common.DbException sqlException)
			{
				ErrorLog.ShowErrors(sqlException);
			}
			finally
			{
				if (DatabaseSettings.MSSQL)
				{
					sqlConnection1.Close();
				}
			}

			return returnValue;
		}
	}
}
