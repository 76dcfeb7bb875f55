using System.Linq;

using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.cs.DataSets;
using static CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject;

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
// SQLite
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds
{


	///<summary>
	/// Represents the connection and commands used to retrieve and save data.
	///</summary>
	public class Wheels : Component, IWheels
	{
		#region MSSQL Variables
		private SqlDataAdapter sqlDataAdapter1;

		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;

		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;

		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;

		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;

		private System.Data.SqlClient.SqlConnection sqlConnection1;

		private System.Data.SqlClient.SqlDataAdapter sqlDataAdapter2;

		private System.Data.SqlClient.SqlCommand sqlSelectCommand2;

		private System.Data.SqlClient.SqlCommand sqlInsertCommand2;

		private System.Data.SqlClient.SqlCommand sqlUpdateCommand2;

		private System.Data.SqlClient.SqlCommand sqlDeleteCommand2;

		private System.ComponentModel.Container components;
		#endregion

		#region SQLite Variables
		private readonly SQLiteDataAdapter _sqLiteDataAdapter1 = new SQLiteDataAdapter();

		private readonly SQLiteCommand _sqLiteSelectCommand1 = new SQLiteCommand();

		private readonly SQLiteCommand _sqLiteInsertCommand1 = new SQLiteCommand();

		private readonly SQLiteCommand _sqLiteUpdateCommand1 = new SQLiteCommand();

		private readonly SQLiteCommand _sqLiteDeleteCommand1 = new SQLiteCommand();

		private readonly SQLiteDataAdapter _sqLiteDataAdapter2 = new SQLiteDataAdapter();
		#endregion

		#region Constructor

		///<summary>
		/// Represents the connection and commands used to retrieve and save data.
		///</summary>
		public Wheels()
		{
			if (DatabaseSettings.MSSQL)
			{

				InitializeComponent();

				this.sqlDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
				this.sqlDataAdapter2.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
				this.sqlConnection1.ConnectionString = ConnectionManager.ConnectionString;
			}
			else
			{
				#region SQLite Select Command
				this._sqLiteSelectCommand1.CommandText = "SELECT WheelId, AxleId, RightWheel, Toe, Toe0Turn, Toe20LeftTurn, Toe20Righ" +
					"tTurn, ToeCentrePoint, ToeMaxTurn, Camber, Camber0Turn, Camber20LeftTurn, Camber" +
					"20RightTurn, CamberMaxTurn, KPI, Caster, FrontDistance, BackDistance, Toe_RTZ, T" +
					"oe_LTZ, Weight, LinkDistance, LinkType, FrontScale, RearScale, TOOTLeft, TOOTRigh" +
					"t, MaxTurnRight, MaxTurnLeft, RimDiameter, ToeRunout, CamberRunout FROM Wheels";
				this._sqLiteSelectCommand1.CommandType = System.Data.CommandType.Text;
				this._sqLiteSelectCommand1.Connection = ConnectionManager.GetSqLiteConnection();
				#endregion

				this._sqLiteDataAdapter1.DeleteCommand = this._sqLiteDeleteCommand1;
				this._sqLiteDataAdapter1.InsertCommand = this._sqLiteInsertCommand1;
				this._sqLiteDataAdapter1.SelectCommand = this._sqLiteSelectCommand1;
				this._sqLiteDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
					new System.Data.Common.DataTableMapping("Table", "Wheels", new System.Data.Common.DataColumnMapping[] {
					    new System.Data.Common.DataColumnMapping("WheelId", "WheelId"),
					    new System.Data.Common.DataColumnMapping("AxleId", "AxleId"),
					    new System.Data.Common.DataColumnMapping("RightWheel", "RightWheel"),
					    new System.Data.Common.DataColumnMapping("Toe", "Toe"),
					    new System.Data.Common.DataColumnMapping("Toe0Turn", "Toe0Turn"),
					    new System.Data.Common.DataColumnMapping("Toe20LeftTurn", "Toe20LeftTurn"),
					    new System.Data.Common.DataColumnMapping("Toe20RightTurn", "Toe20RightTurn"),
					    new System.Data.Common.DataColumnMapping("ToeCentrePoint", "ToeCentrePoint"),
					    new System.Data.Common.DataColumnMapping("ToeMaxTurn", "ToeMaxTurn"),
					    new System.Data.Common.DataColumnMapping("Camber", "Camber"),
					    new System.Data.Common.DataColumnMapping("Camber0Turn", "Camber0Turn"),
					    new System.Data.Common.DataColumnMapping("Camber20LeftTurn", "Camber20LeftTurn"),
					    new System.Data.Common.DataColumnMapping("Camber20RightTurn", "Camber20RightTurn"),
					    new System.Data.Common.DataColumnMapping("CamberMaxTurn", "CamberMaxTurn"),
					    new System.Data.Common.DataColumnMapping("KPI", "KPI"),
					    new System.Data.Common.DataColumnMapping("Caster", "Caster"),
					    new System.Data.Common.DataColumnMapping("FrontDistance", "FrontDistance"),
					    new System.Data.Common.DataColumnMapping("BackDistance", "BackDistance"),
					    new System.Data.Common.DataColumnMapping("Toe_RTZ", "Toe_RTZ"),
					    new System.Data.Common.DataColumnMapping("Toe_LTZ", "Toe_LTZ"),
					    new System.Data.Common.DataColumnMapping("Weight", "Weight"),
					    new System.Data.Common.DataColumnMapping("LinkDistance", "LinkDistance"),
					    new System.Data.Common.DataColumnMapping("LinkType", "LinkType"),
					    new System.Data.Common.DataColumnMapping("FrontScale", "FrontScale"),
					    new System.Data.Common.DataColumnMapping("RearScale", "RearScale"),
					    new System.Data.Common.DataColumnMapping("TOOTLeft", "TOOTLeft"),
					    new System.Data.Common.DataColumnMapping("TOOTRight", "TOOTRight"),
					    new System.Data.Common.DataColumnMapping("MaxTurnRight", "MaxTurnRight"),
					    new System.Data.Common.DataColumnMapping("MaxTurnLeft", "MaxTurnLeft"),
					    new System.Data.Common.DataColumnMapping("RimDiameter", "RimDiameter"),
					    new System.Data.Common.DataColumnMapping("ToeRunout", "ToeRunout"),
					    new System.Data.Common.DataColumnMapping("CamberRunout", "CamberRunout")})});
				this._sqLiteDataAdapter1.UpdateCommand = this._sqLiteUpdateCommand1;
				this._sqLiteDataAdapter1.RowUpdated += this.SqLiteDataAdapter1_RowUpdated;
				this._sqLiteDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

				this._sqLiteDataAdapter2.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
			}
		}

		private void SqLiteDataAdapter1_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e)
		{
			if (e.StatementType == System.Data.StatementType.Insert)
			{
				e.Status = System.Data.UpdateStatus.SkipCurrentRow;
			}
		}
		#endregion

		#region Constructor - with IContainer parameter

		///<summary>
		/// Represents the connection and commands used to retrieve and save data.
		///</summary>
		public Wheels(System.ComponentModel.IContainer container)
			: this()
		{
			container.Add(this);
		}
		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.sqlDataAdapter1 = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlDataAdapter2 = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand2 = new System.Data.SqlClient.SqlCommand();
			// 
			// sqlDataAdapter1
			// 
			this.sqlDataAdapter1.DeleteCommand = this.sqlDeleteCommand1;
			this.sqlDataAdapter1.InsertCommand = this.sqlInsertCommand1;
			this.sqlDataAdapter1.SelectCommand = this.sqlSelectCommand1;
			this.sqlDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									  new System.Data.Common.DataTableMapping("Table", "Wheels", new System.Data.Common.DataColumnMapping[] {
																																																				 new System.Data.Common.DataColumnMapping("WheelId", "WheelId"),
																																																				 new System.Data.Common.DataColumnMapping("AxleId", "AxleId"),
																																																				 new System.Data.Common.DataColumnMapping("RightWheel", "RightWheel"),
																																																				 new System.Data.Common.DataColumnMapping("Toe", "Toe"),
																																																				 new System.Data.Common.DataColumnMapping("Toe0Turn", "Toe0Turn"),
																																																				 new System.Data.Common.DataColumnMapping("Toe20LeftTurn", "Toe20LeftTurn"),
																																																				 new System.Data.Common.DataColumnMapping("Toe20RightTurn", "Toe20RightTurn"),
																																																				 new System.Data.Common.DataColumnMapping("ToeCentrePoint", "ToeCentrePoint"),
																																																				 new System.Data.Common.DataColumnMapping("ToeMaxTurn", "ToeMaxTurn"),
																																																				 new System.Data.Common.DataColumnMapping("Camber", "Camber"),
																																																				 new System.Data.Common.DataColumnMapping("Camber0Turn", "Camber0Turn"),
																																																				 new System.Data.Common.DataColumnMapping("Camber20LeftTurn", "Camber20LeftTurn"),
																																																				 new System.Data.Common.DataColumnMapping("Camber20RightTurn", "Camber20RightTurn"),
																																																				 new System.Data.Common.DataColumnMapping("CamberMaxTurn", "CamberMaxTurn"),
																																																				 new System.Data.Common.DataColumnMapping("KPI", "KPI"),
																																																				 new System.Data.Common.DataColumnMapping("Caster", "Caster"),
																																																				 new System.Data.Common.DataColumnMapping("FrontDistance", "FrontDistance"),
																																																				 new System.Data.Common.DataColumnMapping("BackDistance", "BackDistance"),
																																																				 new System.Data.Common.DataColumnMapping("Toe_RTZ", "Toe_RTZ"),
																																																				 new System.Data.Common.DataColumnMapping("Toe_LTZ", "Toe_LTZ"),
																																																				 new System.Data.Common.DataColumnMapping("Weight", "Weight"),
																																																				 new System.Data.Common.DataColumnMapping("LinkDistance", "LinkDistance"),
																																																				 new System.Data.Common.DataColumnMapping("LinkType", "LinkType"),
																																																				 new System.Data.Common.DataColumnMapping("FrontScale", "FrontScale"),
																																																				 new System.Data.Common.DataColumnMapping("RearScale", "RearScale"),
																																																				 new System.Data.Common.DataColumnMapping("TOOTLeft", "TOOTLeft"),
																																																				 new System.Data.Common.DataColumnMapping("TOOTRight", "TOOTRight"),
																																																				 new System.Data.Common.DataColumnMapping("MaxTurnRight", "MaxTurnRight"),
																																																				 new System.Data.Common.DataColumnMapping("MaxTurnLeft", "MaxTurnLeft"),
																																																				 new System.Data.Common.DataColumnMapping("RimDiameter", "RimDiameter"),
																																																				 new System.Data.Common.DataColumnMapping("ToeRunout", "ToeRunout"),
																																																				 new System.Data.Common.DataColumnMapping("CamberRunout", "CamberRunout")
																																																			 })});
			this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
			this.sqlDataAdapter1.RowUpdated += new System.Data.SqlClient.SqlRowUpdatedEventHandler(this.sqlDataAdapter1_RowUpdated);				
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "[spnet_WheelsDeleteCommand]";
			this.sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlDeleteCommand1.Connection = this.sqlConnection1;
			this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									 new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_WheelId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "WheelId", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_AxleId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AxleId", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_BackDistance", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "BackDistance", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Camber", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Camber", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Camber0Turn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Camber0Turn", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Camber20LeftTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Camber20LeftTurn", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Camber20RightTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Camber20RightTurn", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_CamberMaxTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CamberMaxTurn", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Caster", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Caster", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_FrontDistance", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FrontDistance", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_FrontScale", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FrontScale", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_KPI", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "KPI", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_LinkDistance", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "LinkDistance", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_LinkType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "LinkType", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_MaxTurnLeft", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxTurnLeft", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_MaxTurnRight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxTurnRight", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_RearScale", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "RearScale", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_RightWheel", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "RightWheel", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_RimDiameter", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "RimDiameter", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_TOOTLeft", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "TOOTLeft", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_TOOTRight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "TOOTRight", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Toe", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe0Turn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Toe0Turn", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe20LeftTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Toe20LeftTurn", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe20RightTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Toe20RightTurn", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_ToeCentrePoint", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ToeCentrePoint", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_ToeMaxTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ToeMaxTurn", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe_LTZ", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Toe_LTZ", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe_RTZ", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Toe_RTZ", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Weight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Weight", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_ToeRunout", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ToeRunout", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_CamberRunout", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CamberRunout", System.Data.DataRowVersion.Original, null)});
			// 
			// sqlConnection1
			// 
			this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "[spnet_WheelsInsertCommand]";
			this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlInsertCommand1.Connection = this.sqlConnection1;
			this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									 new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
																									 new System.Data.SqlClient.SqlParameter("@AxleId", System.Data.SqlDbType.Int, 4, "AxleId"),
																									 new System.Data.SqlClient.SqlParameter("@RightWheel", System.Data.SqlDbType.Bit, 1, "RightWheel"),
																									 new System.Data.SqlClient.SqlParameter("@Toe", System.Data.SqlDbType.Float, 8, "Toe"),
																									 new System.Data.SqlClient.SqlParameter("@Toe0Turn", System.Data.SqlDbType.Float, 8, "Toe0Turn"),
																									 new System.Data.SqlClient.SqlParameter("@Toe20LeftTurn", System.Data.SqlDbType.Float, 8, "Toe20LeftTurn"),
																									 new System.Data.SqlClient.SqlParameter("@Toe20RightTurn", System.Data.SqlDbType.Float, 8, "Toe20RightTurn"),
																									 new System.Data.SqlClient.SqlParameter("@ToeCentrePoint", System.Data.SqlDbType.Float, 8, "ToeCentrePoint"),
																									 new System.Data.SqlClient.SqlParameter("@ToeMaxTurn", System.Data.SqlDbType.Float, 8, "ToeMaxTurn"),
																									 new System.Data.SqlClient.SqlParameter("@Camber", System.Data.SqlDbType.Float, 8, "Camber"),
																									 new System.Data.SqlClient.SqlParameter("@Camber0Turn", System.Data.SqlDbType.Float, 8, "Camber0Turn"),
																									 new System.Data.SqlClient.SqlParameter("@Camber20LeftTurn", System.Data.SqlDbType.Float, 8, "Camber20LeftTurn"),
																									 new System.Data.SqlClient.SqlParameter("@Camber20RightTurn", System.Data.SqlDbType.Float, 8, "Camber20RightTurn"),
																									 new System.Data.SqlClient.SqlParameter("@CamberMaxTurn", System.Data.SqlDbType.Float, 8, "CamberMaxTurn"),
																									 new System.Data.SqlClient.SqlParameter("@KPI", System.Data.SqlDbType.Float, 8, "KPI"),
																									 new System.Data.SqlClient.SqlParameter("@Caster", System.Data.SqlDbType.Float, 8, "Caster"),
																									 new System.Data.SqlClient.SqlParameter("@FrontDistance", System.Data.SqlDbType.Float, 8, "FrontDistance"),
																									 new System.Data.SqlClient.SqlParameter("@BackDistance", System.Data.SqlDbType.Float, 8, "BackDistance"),
																									 new System.Data.SqlClient.SqlParameter("@Toe_RTZ", System.Data.SqlDbType.Float, 8, "Toe_RTZ"),
																									 new System.Data.SqlClient.SqlParameter("@Toe_LTZ", System.Data.SqlDbType.Float, 8, "Toe_LTZ"),
																									 new System.Data.SqlClient.SqlParameter("@Weight", System.Data.SqlDbType.Float, 8, "Weight"),
																									 new System.Data.SqlClient.SqlParameter("@LinkDistance", System.Data.SqlDbType.Float, 8, "LinkDistance"),
																									 new System.Data.SqlClient.SqlParameter("@LinkType", System.Data.SqlDbType.Int, 4, "LinkType"),
																									 new System.Data.SqlClient.SqlParameter("@FrontScale", System.Data.SqlDbType.Int, 4, "FrontScale"),
																									 new System.Data.SqlClient.SqlParameter("@RearScale", System.Data.SqlDbType.Int, 4, "RearScale"),
																									 new System.Data.SqlClient.SqlParameter("@TOOTLeft", System.Data.SqlDbType.Float, 8, "TOOTLeft"),
																									 new System.Data.SqlClient.SqlParameter("@TOOTRight", System.Data.SqlDbType.Float, 8, "TOOTRight"),
																									 new System.Data.SqlClient.SqlParameter("@MaxTurnRight", System.Data.SqlDbType.Float, 8, "MaxTurnRight"),
																									 new System.Data.SqlClient.SqlParameter("@MaxTurnLeft", System.Data.SqlDbType.Float, 8, "MaxTurnLeft"),
																									 new System.Data.SqlClient.SqlParameter("@RimDiameter", System.Data.SqlDbType.Float, 8, "RimDiameter"),
																									 new System.Data.SqlClient.SqlParameter("@ToeRunout", System.Data.SqlDbType.Float, 8, "ToeRunout"),
																									 new System.Data.SqlClient.SqlParameter("@CamberRunout", System.Data.SqlDbType.Float, 8, "CamberRunout")});
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "[spnet_WheelsSelectCommand]";
			this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand1.Connection = this.sqlConnection1;
			this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									 new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null)});
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "[spnet_WheelsUpdateCommand]";
			this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlUpdateCommand1.Connection = this.sqlConnection1;
			this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									 new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
																									 new System.Data.SqlClient.SqlParameter("@AxleId", System.Data.SqlDbType.Int, 4, "AxleId"),
																									 new System.Data.SqlClient.SqlParameter("@RightWheel", System.Data.SqlDbType.Bit, 1, "RightWheel"),
																									 new System.Data.SqlClient.SqlParameter("@Toe", System.Data.SqlDbType.Float, 8, "Toe"),
																									 new System.Data.SqlClient.SqlParameter("@Toe0Turn", System.Data.SqlDbType.Float, 8, "Toe0Turn"),
																									 new System.Data.SqlClient.SqlParameter("@Toe20LeftTurn", System.Data.SqlDbType.Float, 8, "Toe20LeftTurn"),
																									 new System.Data.SqlClient.SqlParameter("@Toe20RightTurn", System.Data.SqlDbType.Float, 8, "Toe20RightTurn"),
																									 new System.Data.SqlClient.SqlParameter("@ToeCentrePoint", System.Data.SqlDbType.Float, 8, "ToeCentrePoint"),
																									 new System.Data.SqlClient.SqlParameter("@ToeMaxTurn", System.Data.SqlDbType.Float, 8, "ToeMaxTurn"),
																									 new System.Data.SqlClient.SqlParameter("@Camber", System.Data.SqlDbType.Float, 8, "Camber"),
																									 new System.Data.SqlClient.SqlParameter("@Camber0Turn", System.Data.SqlDbType.Float, 8, "Camber0Turn"),
																									 new System.Data.SqlClient.SqlParameter("@Camber20LeftTurn", System.Data.SqlDbType.Float, 8, "Camber20LeftTurn"),
																									 new System.Data.SqlClient.SqlParameter("@Camber20RightTurn", System.Data.SqlDbType.Float, 8, "Camber20RightTurn"),
																									 new System.Data.SqlClient.SqlParameter("@CamberMaxTurn", System.Data.SqlDbType.Float, 8, "CamberMaxTurn"),
																									 new System.Data.SqlClient.SqlParameter("@KPI", System.Data.SqlDbType.Float, 8, "KPI"),
																									 new System.Data.SqlClient.SqlParameter("@Caster", System.Data.SqlDbType.Float, 8, "Caster"),
																									 new System.Data.SqlClient.SqlParameter("@FrontDistance", System.Data.SqlDbType.Float, 8, "FrontDistance"),
																									 new System.Data.SqlClient.SqlParameter("@BackDistance", System.Data.SqlDbType.Float, 8, "BackDistance"),
																									 new System.Data.SqlClient.SqlParameter("@Toe_RTZ", System.Data.SqlDbType.Float, 8, "Toe_RTZ"),
																									 new System.Data.SqlClient.SqlParameter("@Toe_LTZ", System.Data.SqlDbType.Float, 8, "Toe_LTZ"),
																									 new System.Data.SqlClient.SqlParameter("@Weight", System.Data.SqlDbType.Float, 8, "Weight"),
																									 new System.Data.SqlClient.SqlParameter("@LinkDistance", System.Data.SqlDbType.Float, 8, "LinkDistance"),
																									 new System.Data.SqlClient.SqlParameter("@LinkType", System.Data.SqlDbType.Int, 4, "LinkType"),
																									 new System.Data.SqlClient.SqlParameter("@FrontScale", System.Data.SqlDbType.Int, 4, "FrontScale"),
																									 new System.Data.SqlClient.SqlParameter("@RearScale", System.Data.SqlDbType.Int, 4, "RearScale"),
																									 new System.Data.SqlClient.SqlParameter("@TOOTLeft", System.Data.SqlDbType.Float, 8, "TOOTLeft"),
																									 new System.Data.SqlClient.SqlParameter("@TOOTRight", System.Data.SqlDbType.Float, 8, "TOOTRight"),
																									 new System.Data.SqlClient.SqlParameter("@MaxTurnRight", System.Data.SqlDbType.Float, 8, "MaxTurnRight"),
																									 new System.Data.SqlClient.SqlParameter("@MaxTurnLeft", System.Data.SqlDbType.Float, 8, "MaxTurnLeft"),
																									 new System.Data.SqlClient.SqlParameter("@RimDiameter", System.Data.SqlDbType.Float, 8, "RimDiameter"),
																									 new System.Data.SqlClient.SqlParameter("@ToeRunout", System.Data.SqlDbType.Float, 8, "ToeRunout"),
																									 new System.Data.SqlClient.SqlParameter("@CamberRunout", System.Data.SqlDbType.Float, 8, "CamberRunout"),
																									 new System.Data.SqlClient.SqlParameter("@Original_WheelId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "WheelId", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_AxleId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "AxleId", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_BackDistance", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "BackDistance", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Camber", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Camber", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Camber0Turn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Camber0Turn", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Camber20LeftTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Camber20LeftTurn", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Camber20RightTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Camber20RightTurn", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_CamberMaxTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CamberMaxTurn", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Caster", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Caster", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_FrontDistance", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FrontDistance", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_FrontScale", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "FrontScale", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_KPI", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "KPI", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_LinkDistance", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "LinkDistance", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_LinkType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "LinkType", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_MaxTurnLeft", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxTurnLeft", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_MaxTurnRight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "MaxTurnRight", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_RearScale", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "RearScale", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_RightWheel", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "RightWheel", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_RimDiameter", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "RimDiameter", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_TOOTLeft", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "TOOTLeft", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_TOOTRight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "TOOTRight", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Toe", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe0Turn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Toe0Turn", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe20LeftTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Toe20LeftTurn", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe20RightTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Toe20RightTurn", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_ToeCentrePoint", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ToeCentrePoint", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_ToeMaxTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ToeMaxTurn", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe_LTZ", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Toe_LTZ", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe_RTZ", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Toe_RTZ", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Weight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "Weight", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_ToeRunout", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ToeRunout", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_CamberRunout", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "CamberRunout", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@WheelId", System.Data.SqlDbType.Int, 4, "WheelId")});
			// 
			// sqlDataAdapter2
			// 
			this.sqlDataAdapter2.DeleteCommand = this.sqlDeleteCommand2;
			this.sqlDataAdapter2.InsertCommand = this.sqlInsertCommand2;
			this.sqlDataAdapter2.SelectCommand = this.sqlSelectCommand2;
			this.sqlDataAdapter2.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									  new System.Data.Common.DataTableMapping("Table", "spman_WheelsByAxleSelectCommand", new System.Data.Common.DataColumnMapping[] {
																																																										   new System.Data.Common.DataColumnMapping("WheelId", "WheelId"),
																																																										   new System.Data.Common.DataColumnMapping("AxleId", "AxleId"),
																																																										   new System.Data.Common.DataColumnMapping("RightWheel", "RightWheel"),
																																																										   new System.Data.Common.DataColumnMapping("Toe", "Toe"),
																																																										   new System.Data.Common.DataColumnMapping("Toe0Turn", "Toe0Turn"),
																																																										   new System.Data.Common.DataColumnMapping("Toe20LeftTurn", "Toe20LeftTurn"),
																																																										   new System.Data.Common.DataColumnMapping("Toe20RightTurn", "Toe20RightTurn"),
																																																										   new System.Data.Common.DataColumnMapping("ToeCentrePoint", "ToeCentrePoint"),
																																																										   new System.Data.Common.DataColumnMapping("ToeMaxTurn", "ToeMaxTurn"),
																																																										   new System.Data.Common.DataColumnMapping("Camber", "Camber"),
																																																										   new System.Data.Common.DataColumnMapping("Camber0Turn", "Camber0Turn"),
																																																										   new System.Data.Common.DataColumnMapping("Camber20LeftTurn", "Camber20LeftTurn"),
																																																										   new System.Data.Common.DataColumnMapping("Camber20RightTurn", "Camber20RightTurn"),
																																																										   new System.Data.Common.DataColumnMapping("CamberMaxTurn", "CamberMaxTurn"),
																																																										   new System.Data.Common.DataColumnMapping("KPI", "KPI"),
																																																										   new System.Data.Common.DataColumnMapping("Caster", "Caster"),
																																																										   new System.Data.Common.DataColumnMapping("FrontDistance", "FrontDistance"),
																																																										   new System.Data.Common.DataColumnMapping("BackDistance", "BackDistance"),
																																																										   new System.Data.Common.DataColumnMapping("Toe_RTZ", "Toe_RTZ"),
																																																										   new System.Data.Common.DataColumnMapping("Toe_LTZ", "Toe_LTZ"),
																																																										   new System.Data.Common.DataColumnMapping("Weight", "Weight"),
																																																										   new System.Data.Common.DataColumnMapping("LinkDistance", "LinkDistance"),
																																																										   new System.Data.Common.DataColumnMapping("LinkType", "LinkType"),
																																																										   new System.Data.Common.DataColumnMapping("FrontScale", "FrontScale"),
																																																										   new System.Data.Common.DataColumnMapping("RearScale", "RearScale"),
																																																										   new System.Data.Common.DataColumnMapping("TOOTLeft", "TOOTLeft"),
																																																										   new System.Data.Common.DataColumnMapping("TOOTRight", "TOOTRight"),
																																																										   new System.Data.Common.DataColumnMapping("MaxTurnRight", "MaxTurnRight"),
																																																										   new System.Data.Common.DataColumnMapping("MaxTurnLeft", "MaxTurnLeft"),
																																																										   new System.Data.Common.DataColumnMapping("RimDiameter", "RimDiameter"),
																																																										   new System.Data.Common.DataColumnMapping("ToeRunout", "ToeRunout"),
																																																										   new System.Data.Common.DataColumnMapping("CamberRunout", "CamberRunout")
																																																									   })});
			this.sqlDataAdapter2.UpdateCommand = this.sqlUpdateCommand2;
			// 
			// sqlDeleteCommand2
			// 
			this.sqlDeleteCommand2.CommandText = "[spnet_WheelsDeleteCommand]";
			this.sqlDeleteCommand2.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlDeleteCommand2.Connection = this.sqlConnection1;
			this.sqlDeleteCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									 new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_WheelId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_AxleId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_BackDistance", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Camber", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Camber0Turn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Camber20LeftTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Camber20RightTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_CamberMaxTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Caster", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_FrontDistance", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_FrontScale", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_KPI", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_LinkDistance", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_LinkType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_MaxTurnLeft", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_MaxTurnRight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_RearScale", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_RightWheel", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_RimDiameter", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_TOOTLeft", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_TOOTRight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe0Turn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe20LeftTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe20RightTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_ToeCentrePoint", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_ToeMaxTurn", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe_LTZ", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe_RTZ", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_Weight", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_ToeRunout", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null),
																									 new System.Data.SqlClient.SqlParameter("@Original_CamberRunout", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Original, null)});
			// 
			// sqlInsertCommand2
			// 
			this.sqlInsertCommand2.CommandText = "[spnet_WheelsInsertCommand]";
			this.sqlInsertCommand2.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlInsertCommand2.Connection = this.sqlConnection1;
			this.sqlInsertCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									 new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
																									 new System.Data.SqlClient.SqlParameter("@AxleId", System.Data.SqlDbType.Int, 4, "AxleId"),
																									 new System.Data.SqlClient.SqlParameter("@RightWheel", System.Data.SqlDbType.Bit, 1, "RightWheel"),
																									 new System.Data.SqlClient.SqlParameter("@Toe", System.Data.SqlDbType.Float, 8, "Toe"),
																									 new System.Data.SqlClient.SqlParameter("@Toe0Turn", System.Data.SqlDbType.Float, 8, "Toe0Turn"),
																									 new System.Data.SqlClient.SqlParameter("@Toe20LeftTurn", System.Data.SqlDbType.Float, 8, "Toe20LeftTurn"),
																									 new System.Data.SqlClient.SqlParameter("@Toe20RightTurn", System.Data.SqlDbType.Float, 8, "Toe20RightTurn"),
																									 new System.Data.SqlClient.SqlParameter("@ToeCentrePoint", System.Data.SqlDbType.Float, 8, "ToeCentrePoint"),
																									 new System.Data.SqlClient.SqlParameter("@ToeMaxTurn", System.Data.SqlDbType.Float, 8, "ToeMaxTurn"),
																									 new System.Data.SqlClient.SqlParameter("@Camber", System.Data.SqlDbType.Float, 8, "Camber"),
																									 new System.Data.SqlClient.SqlParameter("@Camber0Turn", System.Data.SqlDbType.Float, 8, "Camber0Turn"),
																									 new System.Data.SqlClient.SqlParameter("@Camber20LeftTurn", System.Data.SqlDbType.Float, 8, "Camber20LeftTurn"),
																									 new System.Data.SqlClient.SqlParameter("@Camber20RightTurn", System.Data.SqlDbType.Float, 8, "Camber20RightTurn"),
																									 new System.Data.SqlClient.SqlParameter("@CamberMaxTurn", System.Data.SqlDbType.Float, 8, "CamberMaxTurn"),
																									 new System.Data.SqlClient.SqlParameter("@KPI", System.Data.SqlDbType.Float, 8, "KPI"),
																									 new System.Data.SqlClient.SqlParameter("@Caster", System.Data.SqlDbType.Float, 8, "Caster"),
																									 new System.Data.SqlClient.SqlParameter("@FrontDistance", System.Data.SqlDbType.Float, 8, "FrontDistance"),
																									 new System.Data.SqlClient.SqlParameter("@BackDistance", System.Data.SqlDbType.Float, 8, "BackDistance"),
																									 new System.Data.SqlClient.SqlParameter("@Toe_RTZ", System.Data.SqlDbType.Float, 8, "Toe_RTZ"),
																									 new System.Data.SqlClient.SqlParameter("@Toe_LTZ", System.Data.SqlDbType.Float, 8, "Toe_LTZ"),
																									 new System.Data.SqlClient.SqlParameter("@Weight", System.Data.SqlDbType.Float, 8, "Weight"),
																									 new System.Data.SqlClient.SqlParameter("@LinkDistance", System.Data.SqlDbType.Float, 8, "LinkDistance"),
																									 new System.Data.SqlClient.SqlParameter("@LinkType", System.Data.SqlDbType.Int, 4, "LinkType"),
																									 new System.Data.SqlClient.SqlParameter("@FrontScale", System.Data.SqlDbType.Int, 4, "FrontScale"),
																									 new System.Data.SqlClient.SqlParameter("@RearScale", System.Data.SqlDbType.Int, 4, "RearScale"),
																									 new System.Data.SqlClient.SqlParameter("@TOOTLeft", System.Data.SqlDbType.Float, 8, "TOOTLeft"),
																									 new System.Data.SqlClient.SqlParameter("@TOOTRight", System.Data.SqlDbType.Float, 8, "TOOTRight"),
																									 new System.Data.SqlClient.SqlParameter("@MaxTurnRight", System.Data.SqlDbType.Float, 8, "MaxTurnRight"),
																									 new System.Data.SqlClient.SqlParameter("@MaxTurnLeft", System.Data.SqlDbType.Float, 8, "MaxTurnLeft"),
																									 new System.Data.SqlClient.SqlParameter("@RimDiameter", System.Data.SqlDbType.Float, 8, "RimDiameter"),
																									 new System.Data.SqlClient.SqlParameter("@ToeRunout", System.Data.SqlDbType.Float, 8, "ToeRunout"),
																									 new System.Data.SqlClient.SqlParameter("@CamberRunout", System.Data.SqlDbType.Float, 8, "CamberRunout")});
			// 
			// sqlSelectCommand2
			// 
			this.sqlSelectCommand2.CommandText = "[spman_WheelsByAxleSelectCommand]";
			this.sqlSelectCommand2.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlSelectCommand2.Connection = this.sqlConnection1;
			this.sqlSelectCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									 new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
																									 new System.Data.SqlClient.SqlParameter("@AxleId", System.Data.SqlDbType.Int, 4)});
			// 
			// sqlUpdateCommand2
			// 
			this.sqlUpdateCommand2.CommandText = "[spnet_WheelsUpdateCommand]";
			this.sqlUpdateCommand2.CommandType = System.Data.CommandType.StoredProcedure;
			this.sqlUpdateCommand2.Connection = this.sqlConnection1;
			this.sqlUpdateCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
																									 new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((System.Byte)(0)), ((System.Byte)(0)), "", System.Data.DataRowVersion.Current, null),
																									 new System.Data.SqlClient.SqlParameter("@AxleId", System.Data.SqlDbType.Int, 4, "AxleId"),
																									 new System.Data.SqlClient.SqlParameter("@RightWheel", System.Data.SqlDbType.Bit, 1, "RightWheel"),
																									 new System.Data.SqlClient.SqlParameter("@Toe", System.Data.SqlDbType.Float, 8, "Toe"),
																									 new System.Data.SqlClient.SqlParameter("@Toe0Turn", System.Data.SqlDbType.Float, 8, "Toe0Turn"),
																									 new System.Data.SqlClient.SqlParameter("@Toe20LeftTurn", System.Data.SqlDbType.Float, 8, "Toe20LeftTurn"),
																									 new System.Data.SqlClient.SqlParameter("@Toe20RightTurn", System.Data.SqlDbType.Float, 8, "Toe20RightTurn"),
																									 new System.Data.SqlClient.SqlParameter("@ToeCentrePoint", System.Data.SqlDbType.Float, 8, "ToeCentrePoint"),
																									 new System.Data.SqlClient.SqlParameter("@ToeMaxTurn", System.Data.SqlDbType.Float, 8, "ToeMaxTurn"),
																									 new System.Data.SqlClient.SqlParameter("@Camber", System.Data.SqlDbType.Float, 8, "Camber"),
																									 new System.Data.SqlClient.SqlParameter("@Camber0Turn", System.Data.SqlDbType.Float, 8, "Camber0Turn"),
																									 new System.Data.SqlClient.SqlParameter("@Camber20LeftTurn", System.Data.SqlDbType.Float, 8, "Camber20LeftTurn"),
																									 new System.Data.SqlClient.SqlParameter("@Camber20RightTurn", System.Data.SqlDbType.Float, 8, "Camber20RightTurn"),
																									 new System.Data.SqlClient.SqlParameter("@CamberMaxTurn", System.Data.SqlDbType.Float, 8, "CamberMaxTurn"),
																									 new System.Data.SqlClient.SqlParameter("@KPI", System.Data.SqlDbType.Float, 8, "KPI"),
																									 new System.Data.SqlClient.SqlParameter("@Caster", System.Data.SqlDbType.Float, 8, "Caster"),
																									 new System.Data.SqlClient.SqlParameter("@FrontDistance", System.Data.SqlDbType.Float, 8, "FrontDistance"),
																									 new System.Data.SqlClient.SqlParameter("@BackDistance", System.Data.SqlDbType.Float, 8, "BackDistance"),
																									 new System.Data.SqlClient.SqlParameter("@Toe_RTZ", System.Data.SqlDbType.Float, 8, "Toe_RTZ"),
																									 new System.Data.SqlClient.SqlParameter("@Toe_LTZ", System.Data.SqlDbType.Float, 8, "Toe_LTZ"),
																									 new System.Data.SqlClient.SqlParameter("@Weight", System.Data.SqlDbType.Float, 8, "Weight"),
																									 new System.Data.SqlClient.SqlParameter("@LinkDistance", System.Data.SqlDbType.Float, 8, "LinkDistance"),
																									 new System.Data.SqlClient.SqlParameter("@LinkType", System.Data.SqlDbType.Int, 4, "LinkType"),
																									 new System.Data.SqlClient.SqlParameter("@FrontScale", System.Data.SqlDbType.Int, 4, "FrontScale"),
																									 new System.Data.SqlClient.SqlParameter("@RearScale", System.Data.SqlDbType.Int, 4, "RearScale"),
																									 new System.Data.SqlClient.SqlParameter("@TOOTLeft", System.Data.SqlDbType.Float, 8, "TOOTLeft"),
																									 new System.Data.SqlClient.SqlParameter("@TOOTRight", System.Data.SqlDbType.Float, 8, "TOOTRight"),
																									 new System.Data.SqlClient.SqlParameter("@MaxTurnRight", System.Data.SqlDbType.Float, 8, "MaxTurnRight"),
																									 new System.Data.SqlClient.SqlParameter("@MaxTurnLeft", System.Data.SqlDbType.Float, 8, "MaxTurnLeft"),
																									 new System.Data.SqlClient.SqlParameter("@RimDiameter", System.Data.SqlDbType.Float, 8, "RimDiameter"),
																									 new System.Data.SqlClient.SqlParameter("@ToeRunout", System.Data.SqlDbType.Float, 8, "ToeRunout"),
																									 new System.Data.SqlClient.SqlParameter("@CamberRunout", System.Data.SqlDbType.Float, 8, "CamberRunout"),
																									 new System.Data.SqlClient.SqlParameter("@Original_WheelId", System.Data.SqlDbType.Int, 4, "WheelId"),
																									 new System.Data.SqlClient.SqlParameter("@Original_AxleId", System.Data.SqlDbType.Int, 4, "AxleId"),
																									 new System.Data.SqlClient.SqlParameter("@Original_BackDistance", System.Data.SqlDbType.Float, 8, "BackDistance"),
																									 new System.Data.SqlClient.SqlParameter("@Original_Camber", System.Data.SqlDbType.Float, 8, "Camber"),
																									 new System.Data.SqlClient.SqlParameter("@Original_Camber0Turn", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_Camber20LeftTurn", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_Camber20RightTurn", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_CamberMaxTurn", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_Caster", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_FrontDistance", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_FrontScale", System.Data.SqlDbType.Int, 4),
																									 new System.Data.SqlClient.SqlParameter("@Original_KPI", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_LinkDistance", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_LinkType", System.Data.SqlDbType.Int, 4),
																									 new System.Data.SqlClient.SqlParameter("@Original_MaxTurnLeft", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_MaxTurnRight", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_RearScale", System.Data.SqlDbType.Int, 4),
																									 new System.Data.SqlClient.SqlParameter("@Original_RightWheel", System.Data.SqlDbType.Bit, 1),
																									 new System.Data.SqlClient.SqlParameter("@Original_RimDiameter", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_TOOTLeft", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_TOOTRight", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe0Turn", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe20LeftTurn", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe20RightTurn", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_ToeCentrePoint", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_ToeMaxTurn", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe_LTZ", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_Toe_RTZ", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_Weight", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_ToeRunout", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@Original_CamberRunout", System.Data.SqlDbType.Float, 8),
																									 new System.Data.SqlClient.SqlParameter("@WheelId", System.Data.SqlDbType.Int, 4, "WheelId")});

		}
		#endregion

		#region Dispose
		///<summary>
		/// Cleanup all resources.
		///</summary>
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
		#endregion

		#region IWheels Members
	
		#region Add
		///<summary>
		///Add a new entity to the database.  Populate the entity by reading the Id parameter.
		///</summary>
		public int Add(int axleId, double tOOTRight, double maxTurnRight, double maxTurnLeft, double rimDiameter, bool rightWheel, double toe, double toe0Turn, double toe20LeftTurn, double toe20RightTurn, double toeCentrePoint, double toeMaxTurn, double camber, double camber0Turn, double camber20LeftTurn, double camber20RightTurn, double camberMaxTurn, double kPI, double caster, double frontDistance, double backDistance, double toe_RTZ, double toe_LTZ, double weight, double linkDistance, int linkType, int frontScale, int rearScale, double tOOTLeft, double toeRunout, double camberRunout)
		{
			int result = -1;
			try
			{
				if (DatabaseSettings.MSSQL)
				{
					using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
					{
						connection.Open();
						result = WheelsSql.Insert(
							axleId, tOOTRight, maxTurnRight, maxTurnLeft, rimDiameter, rightWheel, toe, toe0Turn, toe20LeftTurn, toe20RightTurn, toeCentrePoint, toeMaxTurn, camber, camber0Turn, camber20LeftTurn, camber20RightTurn, camberMaxTurn, kPI, caster, frontDistance, backDistance, toe_RTZ, toe_LTZ, weight, linkDistance, linkType, frontScale, rearScale, tOOTLeft, toeRunout, camberRunout, connection, null);
					}
				}
				else
				{
					result = WheelsSQLite.Insert(
						axleId, tOOTRight, maxTurnRight, maxTurnLeft, rimDiameter, rightWheel, toe, toe0Turn, toe20LeftTurn, toe20RightTurn, toeCentrePoint, toeMaxTurn, camber, camber0Turn, camber20LeftTurn, camber20RightTurn, camberMaxTurn, kPI, caster, frontDistance, backDistance, toe_RTZ, toe_LTZ, weight, linkDistance, linkType, frontScale, rearScale, tOOTLeft, toeRunout, camberRunout,
						ConnectionManager.GetSqLiteConnection(), null);
				}
			}
			catch (System.Data.Common.DbException exp)
			{
				ErrorLog.ShowErrors(exp);
			}
			return result;
		}

		///<summary>
		///Add a new entity to the database.  Populate the entity by reading the Id parameter.
		///</summary>
		public int Add(Wheel wheel)
		{
			if (wheel == null)
			{
				throw new ArgumentNullException("wheel");
			}

			wheel.WheelId = this.Add(wheel.AxleId,wheel.TOOTRight,wheel.MaxTurnRight,wheel.MaxTurnLeft,wheel.RimDiameter,wheel.RightWheel,wheel.Toe,wheel.Toe0Turn,wheel.Toe20LeftTurn,wheel.Toe20RightTurn,wheel.ToeCentrePoint,wheel.ToeMaxTurn,wheel.Camber,wheel.Camber0Turn,wheel.Camber20LeftTurn,wheel.Camber20RightTurn,wheel.CamberMaxTurn,wheel.KPI,wheel.Caster,wheel.FrontDistance,wheel.BackDistance,wheel.Toe_RTZ,wheel.Toe_LTZ,wheel.Weight,wheel.LinkDistance,wheel.LinkType,wheel.FrontScale,wheel.RearScale,wheel.TOOTLeft,wheel.ToeRunout,wheel.CamberRunout);
			return wheel.WheelId;
		}
		#endregion

		#region Update
		///<summary>
		///Update the database with the specified values.
		///</summary>
		public void Update(int wheelId, int axleId, double tootRight, double maxTurnRight, double maxTurnLeft, double rimDiameter, bool rightWheel, double toe, double toe0Turn, double toe20LeftTurn, double toe20RightTurn, double toeCentrePoint, double toeMaxTurn, double camber, double camber0Turn, double camber20LeftTurn, double camber20RightTurn, double camberMaxTurn, double kPI, double caster, double frontDistance, double backDistance, double toe_RTZ, double toe_LTZ, double weight, double linkDistance, int linkType, int frontScale, int rearScale, double tootLeft, double toeRunout, double camberRunout)
		{
			try
			{
				if (DatabaseSettings.MSSQL)
				{
					using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
					{
						connection.Open();
						WheelsSql.Update(
							wheelId, axleId, tootRight, maxTurnRight, maxTurnLeft, rimDiameter, rightWheel, toe, toe0Turn, toe20LeftTurn, toe20RightTurn, toeCentrePoint, toeMaxTurn, camber, camber0Turn, camber20LeftTurn, camber20RightTurn, camberMaxTurn, kPI, caster, frontDistance, backDistance, toe_RTZ, toe_LTZ, weight, linkDistance, linkType, frontScale, rearScale, tootLeft, toeRunout, camberRunout, connection, null);
					}
				}
				else
				{
					WheelsSQLite.Update(
						wheelId, axleId, tootRight, maxTurnRight, maxTurnLeft, rimDiameter, rightWheel, toe, toe0Turn, toe20LeftTurn, toe20RightTurn, toeCentrePoint, toeMaxTurn, camber, camber0Turn, camber20LeftTurn, camber20RightTurn, camberMaxTurn, kPI, caster, frontDistance, backDistance, toe_RTZ, toe_LTZ, weight, linkDistance, linkType, frontScale, rearScale, tootLeft, toeRunout, camberRunout,
						ConnectionManager.GetSqLiteConnection(), null);
				}
			}
			catch (System.Data.Common.DbException exp)
			{
				ErrorLog.ShowErrors(exp);
			}
		}
		
		private void sqlDataAdapter1_RowUpdated(object sender, System.Data.SqlClient.SqlRowUpdatedEventArgs e)
		{
			if (e.StatementType == System.Data.StatementType.Insert)
			{
				e.Status = System.Data.UpdateStatus.SkipCurrentRow;
			}
		}

		///<summary>
		///Update the database with the entity's current values.
		///</summary>
		public void Update(Wheel wheel)
		{
			if (wheel == null)
			{
				throw new ArgumentNullException("wheel");
			}

			this.Update(wheel.WheelId, wheel.AxleId, wheel.TOOTRight, wheel.MaxTurnRight, wheel.MaxTurnLeft, wheel.RimDiameter, wheel.RightWheel, wheel.Toe, wheel.Toe0Turn, wheel.Toe20LeftTurn, wheel.Toe20RightTurn, wheel.ToeCentrePoint, wheel.ToeMaxTurn, wheel.Camber, wheel.Camber0Turn, wheel.Camber20LeftTurn, wheel.Camber20RightTurn, wheel.CamberMaxTurn, wheel.KPI, wheel.Caster, wheel.FrontDistance, wheel.BackDistance, wheel.Toe_RTZ, wheel.Toe_LTZ, wheel.Weight, wheel.LinkDistance, wheel.LinkType, wheel.FrontScale, wheel.RearScale, wheel.TOOTLeft, wheel.ToeRunout, wheel.CamberRunout);
		}
		#endregion

		#region Delete
		///<summary>
		///Delete the specified record from the database.
		///</summary>
		public void Delete(int wheelId)
		{
		    if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => WheelsSQLite.Delete(wheelId, c, null)); return; }
			try
			{
				using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
				{
					connection.Open();
					WheelsSql.Delete(wheelId, connection, null);
				}
			}
			catch (System.Data.Common.DbException exp)
			{
				ErrorLog.ShowErrors(exp);
			}
		}
		#endregion

		#region Search

		#region FindWheelByAxleAndSide
		///<summary>
		///Returns the wheel on the given side of the specified axle.
		///Returns null if no matching record is found.
		///</summary>
		public Wheel FindWheelByAxleAndSide(int axleId, bool rightWheel)
		{
		    if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => TableAccess.ReadAll<Wheel>(WheelsSQLite.SelectByAxleId(axleId, c, null)).FirstOrDefault(w => w.RightWheel == rightWheel), null);
			Wheel wheel = null;
			try
			{
				using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
				{
					connection.Open();
					SqlCommand command = new SqlCommand("spman_WheelsSelectByAxleAndSide", connection);
					command.CommandType = CommandType.StoredProcedure;
					command.Parameters.AddWithValue("@AxleId", axleId);
					command.Parameters.AddWithValue("@RightWheel", rightWheel);

					command.ExecuteNonQuery();

					using (SqlDataReader reader = command.ExecuteReader(CommandBehavior.SingleResult))
					{
						if (reader.HasRows)
						{
                            wheel = new Wheel();
                            while (reader.Read())
							{
								if (reader["WheelId"] != DBNull.Value)
								{
									wheel.WheelId = Convert.ToInt32(reader["WheelId"]);
								}
								if (reader["AxleId"] != DBNull.Value)
								{
									wheel.AxleId = Convert.ToInt32(reader["AxleId"]);
								}
								if (reader["RightWheel"] != DBNull.Value)
								{
									wheel.RightWheel = Convert.ToBoolean(reader["RightWheel"]);
								}
								if (reader["Toe"] != DBNull.Value)
								{
									wheel.Toe = Convert.ToDouble(reader["Toe"]);
								}
								if (reader["Toe0Turn"] != DBNull.Value)
								{
									wheel.Toe0Turn = Convert.ToDouble(reader["Toe0Turn"]);
								}
								if (reader["Toe20LeftTurn"] != DBNull.Value)
								{
									wheel.Toe20LeftTurn = Convert.ToDouble(reader["Toe20LeftTurn"]);
								}
								if (reader["Toe20RightTurn"] != DBNull.Value)
								{
									wheel.Toe20RightTurn = Convert.ToDouble(reader["Toe20RightTurn"]);
								}
								if (reader["ToeCentrePoint"] != DBNull.Value)
								{
									wheel.ToeCentrePoint = Convert.ToDouble(reader["ToeCentrePoint"]);
								}
								if (reader["ToeMaxTurn"] != DBNull.Value)
								{
									wheel.ToeMaxTurn = Convert.ToDouble(reader["ToeMaxTurn"]);
								}
								if (reader["Camber"] != DBNull.Value)
								{
									wheel.Camber = Convert.ToDouble(reader["Camber"]);
								}
								if (reader["Camber0Turn"] != DBNull.Value)
								{
									wheel.Camber0Turn = Convert.ToDouble(reader["Camber0Turn"]);
								}
								if (reader["Camber20LeftTurn"] != DBNull.Value)
								{
									wheel.Camber20LeftTurn = Convert.ToDouble(reader["Camber20LeftTurn"]);
								}
								if (reader["Camber20RightTurn"] != DBNull.Value)
								{
									wheel.Camber20RightTurn = Convert.ToDouble(reader["Camber20RightTurn"]);
								}
								if (reader["CamberMaxTurn"] != DBNull.Value)
								{
									wheel.CamberMaxTurn = Convert.ToDouble(reader["CamberMaxTurn"]);
								}
								if (reader["KPI"] != DBNull.Value)
								{
									wheel.KPI = Convert.ToDouble(reader["KPI"]);
								}
								if (reader["Caster"] != DBNull.Value)
								{
									wheel.Caster = Convert.ToDouble(reader["Caster"]);
								}
								if (reader["FrontDistance"] != DBNull.Value)
								{
									wheel.FrontDistance = Convert.ToDouble(reader["FrontDistance"]);
								}
								if (reader["BackDistance"] != DBNull.Value)
								{
									wheel.BackDistance = Convert.ToDouble(reader["BackDistance"]);
								}
								if (reader["Toe_RTZ"] != DBNull.Value)
								{
									wheel.Toe_RTZ = Convert.ToDouble(reader["Toe_RTZ"]);
								}
								if (reader["Toe_LTZ"] != DBNull.Value)
								{
									wheel.Toe_LTZ = Convert.ToDouble(reader["Toe_LTZ"]);
								}
								if (reader["Weight"] != DBNull.Value)
								{
									wheel.Weight = Convert.ToDouble(reader["Weight"]);
								}
								if (reader["LinkDistance"] != DBNull.Value)
								{
									wheel.LinkDistance = Convert.ToDouble(reader["LinkDistance"]);
								}
								if (reader["LinkType"] != DBNull.Value)
								{
									wheel.LinkType = Convert.ToInt32(reader["LinkType"]);
								}
								if (reader["FrontScale"] != DBNull.Value)
								{
									wheel.FrontScale = Convert.ToInt32(reader["FrontScale"]);
								}
								if (reader["RearScale"] != DBNull.Value)
								{
									wheel.RearScale = Convert.ToInt32(reader["RearScale"]);
								}
								if (reader["TOOTLeft"] != DBNull.Value)
								{
									wheel.TOOTLeft = Convert.ToDouble(reader["TOOTLeft"]);
								}
								if (reader["TOOTRight"] != DBNull.Value)
								{
									wheel.TOOTRight = Convert.ToDouble(reader["TOOTRight"]);
								}
								if (reader["MaxTurnRight"] != DBNull.Value)
								{
									wheel.MaxTurnRight = Convert.ToDouble(reader["MaxTurnRight"]);
								}
								if (reader["MaxTurnLeft"] != DBNull.Value)
								{
									wheel.MaxTurnLeft = Convert.ToDouble(reader["MaxTurnLeft"]);
								}
								if (reader["RimDiameter"] != DBNull.Value)
								{
									wheel.RimDiameter = Convert.ToDouble(reader["RimDiameter"]);
								}
								if (reader["ToeRunout"] != DBNull.Value)
								{
									wheel.ToeRunout = Convert.ToDouble(reader["ToeRunout"]);
								}
								if (reader["CamberRunout"] != DBNull.Value)
								{
									wheel.CamberRunout = Convert.ToDouble(reader["CamberRunout"]);
								}
							}
							reader.Close();
						}
					}
					command.Dispose();
				}
			}
			catch (System.Data.Common.DbException exp)
			{
				ErrorLog.ShowErrors(exp);
			}
			return wheel;
		}
		#endregion

		#region FindWheels
		///<summary>
		///Find all the Wheels records for the AxleId parameter.
		///</summary>
		public Wheel[] FindWheels(int axleId)
		{
			ArrayList wheels = new ArrayList();
			try
			{
                SqlDataReader reader;
				Wheel wheel;
				if (DatabaseSettings.MSSQL)
				{
					using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
					{
						connection.Open();
						reader = WheelsSql.SelectByAxleId(axleId, connection, null);

						while (reader.Read())
						{
							wheel = new Wheel();
							if (reader["WheelId"] != DBNull.Value)
							{
								wheel.WheelId = Convert.ToInt32(reader["WheelId"]);
							}
							if (reader["AxleId"] != DBNull.Value)
							{
								wheel.AxleId = Convert.ToInt32(reader["AxleId"]);
							}
							if (reader["RightWheel"] != DBNull.Value)
							{
								wheel.RightWheel = Convert.ToBoolean(reader["RightWheel"]);
							}
							if (reader["Toe"] != DBNull.Value)
							{
								wheel.Toe = Convert.ToDouble(reader["Toe"]);
							}
							if (reader["Toe0Turn"] != DBNull.Value)
							{
								wheel.Toe0Turn = Convert.ToDouble(reader["Toe0Turn"]);
							}
							if (reader["Toe20LeftTurn"] != DBNull.Value)
							{
								wheel.Toe20LeftTurn = Convert.ToDouble(reader["Toe20LeftTurn"]);
							}
							if (reader["Toe20RightTurn"] != DBNull.Value)
							{
								wheel.Toe20RightTurn = Convert.ToDouble(reader["Toe20RightTurn"]);
							}
							if (reader["ToeCentrePoint"] != DBNull.Value)
							{
								wheel.ToeCentrePoint = Convert.ToDouble(reader["ToeCentrePoint"]);
							}
							if (reader["ToeMaxTurn"] != DBNull.Value)
							{
								wheel.ToeMaxTurn = Convert.ToDouble(reader["ToeMaxTurn"]);
							}
							if (reader["Camber"] != DBNull.Value)
							{
								wheel.Camber = Convert.ToDouble(reader["Camber"]);
							}
							if (reader["Camber0Turn"] != DBNull.Value)
							{
								wheel.Camber0Turn = Convert.ToDouble(reader["Camber0Turn"]);
							}
							if (reader["Camber20LeftTurn"] != DBNull.Value)
							{
								wheel.Camber20LeftTurn = Convert.ToDouble(reader["Camber20LeftTurn"]);
							}
							if (reader["Camber20RightTurn"] != DBNull.Value)
							{
								wheel.Camber20RightTurn = Convert.ToDouble(reader["Camber20RightTurn"]);
							}
							if (reader["CamberMaxTurn"] != DBNull.Value)
							{
								wheel.CamberMaxTurn = Convert.ToDouble(reader["CamberMaxTurn"]);
							}
							if (reader["KPI"] != DBNull.Value)
							{
								wheel.KPI = Convert.ToDouble(reader["KPI"]);
							}
							if (reader["Caster"] != DBNull.Value)
							{
								wheel.Caster = Convert.ToDouble(reader["Caster"]);
							}
							if (reader["FrontDistance"] != DBNull.Value)
							{
								wheel.FrontDistance = Convert.ToDouble(reader["FrontDistance"]);
							}
							if (reader["BackDistance"] != DBNull.Value)
							{
								wheel.BackDistance = Convert.ToDouble(reader["BackDistance"]);
							}
							if (reader["Toe_RTZ"] != DBNull.Value)
							{
								wheel.Toe_RTZ = Convert.ToDouble(reader["Toe_RTZ"]);
							}
							if (reader["Toe_LTZ"] != DBNull.Value)
							{
								wheel.Toe_LTZ = Convert.ToDouble(reader["Toe_LTZ"]);
							}
							if (reader["Weight"] != DBNull.Value)
							{
								wheel.Weight = Convert.ToDouble(reader["Weight"]);
							}
							if (reader["LinkDistance"] != DBNull.Value)
							{
								wheel.LinkDistance = Convert.ToDouble(reader["LinkDistance"]);
							}
							if (reader["LinkType"] != DBNull.Value)
							{
								wheel.LinkType = Convert.ToInt32(reader["LinkType"]);
							}
							if (reader["FrontScale"] != DBNull.Value)
							{
								wheel.FrontScale = Convert.ToInt32(reader["FrontScale"]);
							}
							if (reader["RearScale"] != DBNull.Value)
							{
								wheel.RearScale = Convert.ToInt32(reader["RearScale"]);
							}
							if (reader["TOOTLeft"] != DBNull.Value)
							{
								wheel.TOOTLeft = Convert.ToDouble(reader["TOOTLeft"]);
							}
							if (reader["TOOTRight"] != DBNull.Value)
							{
								wheel.TOOTRight = Convert.ToDouble(reader["TOOTRight"]);
							}
							if (reader["MaxTurnRight"] != DBNull.Value)
							{
								wheel.MaxTurnRight = Convert.ToDouble(reader["MaxTurnRight"]);
							}
							if (reader["MaxTurnLeft"] != DBNull.Value)
							{
								wheel.MaxTurnLeft = Convert.ToDouble(reader["MaxTurnLeft"]);
							}
							if (reader["RimDiameter"] != DBNull.Value)
							{
								wheel.RimDiameter = Convert.ToDouble(reader["RimDiameter"]);
							}
							if (reader["ToeRunout"] != DBNull.Value)
							{
								wheel.ToeRunout = Convert.ToDouble(reader["ToeRunout"]);
							}
							if (reader["CamberRunout"] != DBNull.Value)
							{
								wheel.CamberRunout = Convert.ToDouble(reader["CamberRunout"]);
							}
							wheels.Add(wheel);
						}
						reader.Close();
					}
				}
				else
				{
					SQLiteDataReader reader1 = WheelsSQLite.SelectByAxleId(axleId, ConnectionManager.GetSqLiteConnection(), null);
					while (reader1.Read())
					{
						wheel = new Wheel();
						if (reader1["WheelId"] != DBNull.Value)
						{
							wheel.WheelId = Convert.ToInt32(reader1["WheelId"]);
						}
						if (reader1["AxleId"] != DBNull.Value)
						{
							wheel.AxleId = Convert.ToInt32(reader1["AxleId"]);
						}
						if (reader1["RightWheel"] != DBNull.Value)
						{
							wheel.RightWheel = Convert.ToBoolean(reader1["RightWheel"]);
						}
						if (reader1["Toe"] != DBNull.Value)
						{
							wheel.Toe = Convert.ToDouble(reader1["Toe"]);
						}
						if (reader1["Toe0Turn"] != DBNull.Value)
						{
							wheel.Toe0Turn = Convert.ToDouble(reader1["Toe0Turn"]);
						}
						if (reader1["Toe20LeftTurn"] != DBNull.Value)
						{
							wheel.Toe20LeftTurn = Convert.ToDouble(reader1["Toe20LeftTurn"]);
						}
						if (reader1["Toe20RightTurn"] != DBNull.Value)
						{
							wheel.Toe20RightTurn = Convert.ToDouble(reader1["Toe20RightTurn"]);
						}
						if (reader1["ToeCentrePoint"] != DBNull.Value)
						{
							wheel.ToeCentrePoint = Convert.ToDouble(reader1["ToeCentrePoint"]);
						}
						if (reader1["ToeMaxTurn"] != DBNull.Value)
						{
							wheel.ToeMaxTurn = Convert.ToDouble(reader1["ToeMaxTurn"]);
						}
						if (reader1["Camber"] != DBNull.Value)
						{
							wheel.Camber = Convert.ToDouble(reader1["Camber"]);
						}
						if (reader1["Camber0Turn"] != DBNull.Value)
						{
							wheel.Camber0Turn = Convert.ToDouble(reader1["Camber0Turn"]);
						}
						if (reader1["Camber20LeftTurn"] != DBNull.Value)
						{
							wheel.Camber20LeftTurn = Convert.ToDouble(reader1["Camber20LeftTurn"]);
						}
						if (reader1["Camber20RightTurn"] != DBNull.Value)
						{
							wheel.Camber20RightTurn = Convert.ToDouble(reader1["Camber20RightTurn"]);
						}
						if (reader1["CamberMaxTurn"] != DBNull.Value)
						{
							wheel.CamberMaxTurn = Convert.ToDouble(reader1["CamberMaxTurn"]);
						}
						if (reader1["KPI"] != DBNull.Value)
						{
							wheel.KPI = Convert.ToDouble(reader1["KPI"]);
						}
						if (reader1["Caster"] != DBNull.Value)
						{
							wheel.Caster = Convert.ToDouble(reader1["Caster"]);
						}
						if (reader1["FrontDistance"] != DBNull.Value)
						{
							wheel.FrontDistance = Convert.ToDouble(reader1["FrontDistance"]);
						}
						if (reader1["BackDistance"] != DBNull.Value)
						{
							wheel.BackDistance = Convert.ToDouble(reader1["BackDistance"]);
						}
						if (reader1["Toe_RTZ"] != DBNull.Value)
						{
							wheel.Toe_RTZ = Convert.ToDouble(reader1["Toe_RTZ"]);
						}
						if (reader1["Toe_LTZ"] != DBNull.Value)
						{
							wheel.Toe_LTZ = Convert.ToDouble(reader1["Toe_LTZ"]);
						}
						if (reader1["Weight"] != DBNull.Value)
						{
							wheel.Weight = Convert.ToDouble(reader1["Weight"]);
						}
						if (reader1["LinkDistance"] != DBNull.Value)
						{
							wheel.LinkDistance = Convert.ToDouble(reader1["LinkDistance"]);
						}
						if (reader1["LinkType"] != DBNull.Value)
						{
							wheel.LinkType = Convert.ToInt32(reader1["LinkType"]);
						}
						if (reader1["FrontScale"] != DBNull.Value)
						{
							wheel.FrontScale = Convert.ToInt32(reader1["FrontScale"]);
						}
						if (reader1["RearScale"] != DBNull.Value)
						{
							wheel.RearScale = Convert.ToInt32(reader1["RearScale"]);
						}
						if (reader1["TOOTLeft"] != DBNull.Value)
						{
							wheel.TOOTLeft = Convert.ToDouble(reader1["TOOTLeft"]);
						}
						if (reader1["TOOTRight"] != DBNull.Value)
						{
							wheel.TOOTRight = Convert.ToDouble(reader1["TOOTRight"]);
						}
						if (reader1["MaxTurnRight"] != DBNull.Value)
						{
							wheel.MaxTurnRight = Convert.ToDouble(reader1["MaxTurnRight"]);
						}
						if (reader1["MaxTurnLeft"] != DBNull.Value)
						{
							wheel.MaxTurnLeft = Convert.ToDouble(reader1["MaxTurnLeft"]);
						}
						if (reader1["RimDiameter"] != DBNull.Value)
						{
							wheel.RimDiameter = Convert.ToDouble(reader1["RimDiameter"]);
						}
						if (reader1["ToeRunout"] != DBNull.Value)
						{
							wheel.ToeRunout = Convert.ToDouble(reader1["ToeRunout"]);
						}
						if (reader1["CamberRunout"] != DBNull.Value)
						{
							wheel.CamberRunout = Convert.ToDouble(reader1["CamberRunout"]);
						}
						wheels.Add(wheel);
					}
					reader1.Close();
				}
			}
			catch (System.Data.Common.DbException exp)
			{
				ErrorLog.ShowErrors(exp);
			}
			return (Wheel[])wheels.ToArray(typeof(Wheel));
		}
		#endregion

		#region Find
		///<summary>
		///Returns a populated entity based on the wheelId value.  
		///Returns null if no matching record is found.
		///</summary>
		public Wheel Find(int wheelId)
		{
		    if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => TableAccess.ReadOne<Wheel>(WheelsSQLite.Select(wheelId, c, null)), null);
			Wheel wheel = null;
			try
			{
				using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
				{
					connection.Open();
					SqlDataReader reader = WheelsSql.Select(wheelId, connection, null);
					if (reader.HasRows)
					{
						wheel = new Wheel();
						while (reader.Read())
						{
							if (reader["WheelId"] != DBNull.Value)
							{
								wheel.WheelId = Convert.ToInt32(reader["WheelId"]);
							}
							if (reader["AxleId"] != DBNull.Value)
							{
								wheel.AxleId = Convert.ToInt32(reader["AxleId"]);
							}
							if (reader["RightWheel"] != DBNull.Value)
							{
								wheel.RightWheel = Convert.ToBoolean(reader["RightWheel"]);
							}
							if (reader["Toe"] != DBNull.Value)
							{
								wheel.Toe = Convert.ToDouble(reader["Toe"]);
							}
							if (reader["Toe0Turn"] != DBNull.Value)
							{
								wheel.Toe0Turn = Convert.ToDouble(reader["Toe0Turn"]);
							}
							if (reader["Toe20LeftTurn"] != DBNull.Value)
							{
								wheel.Toe20LeftTurn = Convert.ToDouble(reader["Toe20LeftTurn"]);
							}
							if (reader["Toe20RightTurn"] != DBNull.Value)
							{
								wheel.Toe20RightTurn = Convert.ToDouble(reader["Toe20RightTurn"]);
							}
							if (reader["ToeCentrePoint"] != DBNull.Value)
							{
								wheel.ToeCentrePoint = Convert.ToDouble(reader["ToeCentrePoint"]);
							}
							if (reader["ToeMaxTurn"] != DBNull.Value)
							{
								wheel.ToeMaxTurn = Convert.ToDouble(reader["ToeMaxTurn"]);
							}
							if (reader["Camber"] != DBNull.Value)
							{
								wheel.Camber = Convert.ToDouble(reader["Camber"]);
							}
							if (reader["Camber0Turn"] != DBNull.Value)
							{
								wheel.Camber0Turn = Convert.ToDouble(reader["Camber0Turn"]);
							}
							if (reader["Camber20LeftTurn"] != DBNull.Value)
							{
								wheel.Camber20LeftTurn = Convert.ToDouble(reader["Camber20LeftTurn"]);
							}
							if (reader["Camber20RightTurn"] != DBNull.Value)
							{
								wheel.Camber20RightTurn = Convert.ToDouble(reader["Camber20RightTurn"]);
							}
							if (reader["CamberMaxTurn"] != DBNull.Value)
							{
								wheel.CamberMaxTurn = Convert.ToDouble(reader["CamberMaxTurn"]);
							}
							if (reader["KPI"] != DBNull.Value)
							{
								wheel.KPI = Convert.ToDouble(reader["KPI"]);
							}
							if (reader["Caster"] != DBNull.Value)
							{
								wheel.Caster = Convert.ToDouble(reader["Caster"]);
							}
							if (reader["FrontDistance"] != DBNull.Value)
							{
								wheel.FrontDistance = Convert.ToDouble(reader["FrontDistance"]);
							}
							if (reader["BackDistance"] != DBNull.Value)
							{
								wheel.BackDistance = Convert.ToDouble(reader["BackDistance"]);
							}
							if (reader["Toe_RTZ"] != DBNull.Value)
							{
								wheel.Toe_RTZ = Convert.ToDouble(reader["Toe_RTZ"]);
							}
							if (reader["Toe_LTZ"] != DBNull.Value)
							{
								wheel.Toe_LTZ = Convert.ToDouble(reader["Toe_LTZ"]);
							}
							if (reader["Weight"] != DBNull.Value)
							{
								wheel.Weight = Convert.ToDouble(reader["Weight"]);
							}
							if (reader["LinkDistance"] != DBNull.Value)
							{
								wheel.LinkDistance = Convert.ToDouble(reader["LinkDistance"]);
							}
							if (reader["LinkType"] != DBNull.Value)
							{
								wheel.LinkType = Convert.ToInt32(reader["LinkType"]);
							}
							if (reader["FrontScale"] != DBNull.Value)
							{
								wheel.FrontScale = Convert.ToInt32(reader["FrontScale"]);
							}
							if (reader["RearScale"] != DBNull.Value)
							{
								wheel.RearScale = Convert.ToInt32(reader["RearScale"]);
							}
							if (reader["TOOTLeft"] != DBNull.Value)
							{
								wheel.TOOTLeft = Convert.ToDouble(reader["TOOTLeft"]);
							}
							if (reader["TOOTRight"] != DBNull.Value)
							{
								wheel.TOOTRight = Convert.ToDouble(reader["TOOTRight"]);
							}
							if (reader["MaxTurnRight"] != DBNull.Value)
							{
								wheel.MaxTurnRight = Convert.ToDouble(reader["MaxTurnRight"]);
							}
							if (reader["MaxTurnLeft"] != DBNull.Value)
							{
								wheel.MaxTurnLeft = Convert.ToDouble(reader["MaxTurnLeft"]);
							}
							if (reader["RimDiameter"] != DBNull.Value)
							{
								wheel.RimDiameter = Convert.ToDouble(reader["RimDiameter"]);
							}
							if (reader["ToeRunout"] != DBNull.Value)
							{
								wheel.ToeRunout = Convert.ToDouble(reader["ToeRunout"]);
							}
							if (reader["CamberRunout"] != DBNull.Value)
							{
								wheel.CamberRunout = Convert.ToDouble(reader["CamberRunout"]);
							}
						}
						reader.Close();
					}
				}
			}
			catch (System.Data.Common.DbException exp)
			{
				ErrorLog.ShowErrors(exp);
			}
			return wheel;
		}
		#endregion

		#endregion

		#region Fill
		///<summary>
		///Fill the dataset with rows from the database.
		///</summary>
		public int Fill(DataSet dataSet)
		{
			int affectedRows = 0;
			try
			{
				if (DatabaseSettings.MSSQL)
				{
					affectedRows = this.sqlDataAdapter1.Fill(dataSet, "Wheels");
				}
				else {
					affectedRows = this._sqLiteDataAdapter1.Fill(dataSet, "Wheels");
				}
			}
			catch (System.Data.Common.DbException exp)
			{
				ErrorLog.ShowErrors(exp);
			}
			return affectedRows;
		}
		#endregion

		#region Fill - by axleId
		///<summary>
		///Fill the dataset with rows from the database based on the specified axleId parameter.
		///</summary>
		public int Fill(DataSet dataSet, int axleId)
		{
		    if (!DatabaseSettings.MSSQL) return TableAccess.Fill(dataSet, "Wheels", null, "SELECT * FROM Wheels WHERE AxleId = @AxleId", "@AxleId", axleId);
			int affectedRows = 0;
			try
			{
				this.sqlConnection1.Open();
				this.sqlDataAdapter2.SelectCommand.Parameters["@AxleId"].Value = axleId;
				affectedRows = this.sqlDataAdapter2.Fill(dataSet, "Wheels");
			}
			catch (System.Data.Common.DbException exp)
			{
				ErrorLog.ShowErrors(exp);
			}
			finally
			{
				sqlConnection1.Close();
			}
			return affectedRows;
		}
		#endregion

		#region Update - by dataSet
		///<summary>
		///Update the database with the specified dataset.
		///</summary>
		public int Update(DataSet dataSet)
		{
		    if (!DatabaseSettings.MSSQL) return Update(TableAccess.Changes(dataSet, "Wheels"));
			int affectedRows = 0;
			try
			{
				this.sqlConnection1.Open();
				affectedRows = this.sqlDataAdapter1.Update(dataSet, "Wheels");
			}
			catch (System.Data.Common.DbException exp)
			{
				ErrorLog.ShowErrors(exp);
			}
			finally
			{
				sqlConnection1.Close();
			}
			return affectedRows;
		}
		#endregion

		#region Update - by dataTable
		///<summary>
		///Update the database with the specified dataTable.
		///</summary>
		public int Update(DataTable dataTable)
		{
		    if (!DatabaseSettings.MSSQL) return Update(TableAccess.Changes(dataTable));
			int affectedRows = 0;
			try
			{
				this.sqlConnection1.Open();
				affectedRows = this.sqlDataAdapter1.Update(dataTable);
			}
			catch (System.Data.Common.DbException exp)
			{
				ErrorLog.ShowErrors(exp);
			}
			finally
			{
				sqlConnection1.Close();
			}
			return affectedRows;
		}
		#endregion

		#region Update - by dataRows
		///<summary>
		///Update the database with the array of rows specified.
		///</summary>
		public int Update(DataRow[] dataRows)
		{
			int affectedRows = 0;
			try
			{
				if (DatabaseSettings.MSSQL)
				{
					this.sqlConnection1.Open();
					affectedRows = this.sqlDataAdapter1.Update(dataRows);
				}
				else
				{
					if (dataRows == null)
					{
						throw new ArgumentNullException("Wheel");
					}

					foreach (WheelsRow item in dataRows)
					{
						switch (item.RowState)
						{
							case System.Data.DataRowState.Added:
								int newWheelId = this.Add(
									item.AxleId, item.TOOTRight, item.MaxTurnRight, item.MaxTurnLeft, item.RimDiameter, item.RightWheel, item.Toe, item.Toe0Turn, item.Toe20LeftTurn, item.Toe20RightTurn, item.ToeCentrePoint, item.ToeMaxTurn, item.Camber, item.Camber0Turn, item.Camber20LeftTurn, item.Camber20RightTurn, item.CamberMaxTurn, item.KPI, item.Caster, item.FrontDistance, item.BackDistance, item.Toe_RTZ, item.Toe_LTZ, item.Weight, item.LinkDistance, item.LinkType, item.FrontScale, item.RearScale, item.TOOTLeft, item.ToeRunout, item.CamberRunout);
								if (newWheelId != -1) { item.WheelId = newWheelId; item.AcceptChanges(); }
								break;
							case System.Data.DataRowState.Modified:
								this.Update(
									item.WheelId, item.AxleId, item.TOOTRight, item.MaxTurnRight, item.MaxTurnLeft, item.RimDiameter, item.RightWheel, item.Toe, item.Toe0Turn, item.Toe20LeftTurn, item.Toe20RightTurn, item.ToeCentrePoint, item.ToeMaxTurn, item.Camber, item.Camber0Turn, item.Camber20LeftTurn, item.Camber20RightTurn, item.CamberMaxTurn, item.KPI, item.Caster, item.FrontDistance, item.BackDistance, item.Toe_RTZ, item.Toe_LTZ, item.Weight, item.LinkDistance, item.LinkType, item.FrontScale, item.RearScale, item.TOOTLeft, item.ToeRunout, item.CamberRunout);
								break;
							case System.Data.DataRowState.Deleted:
								this.Delete(Convert.ToInt32(item["WheelId", System.Data.DataRowVersion.Original]));
								break;
							case System.Data.DataRowState.Detached:
							case System.Data.DataRowState.Unchanged:
							default:
								throw new SQLiteException("Invalid row state");
						}
					}
					affectedRows = dataRows.Length;
				}
			}
			catch (System.Data.Common.DbException exp)
			{
				ErrorLog.ShowErrors(exp);
			}
			finally
			{
				if (DatabaseSettings.MSSQL)
					sqlConnection1.Close();
			}
			return affectedRows;
		}
		#endregion
		#endregion
	}

}
