using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.cs.DataSets;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    ///     This class is used to manage the different methods available for evaluating wheels
    /// </summary>
	public class WheelsCriteria : Component, IWheelsCriteria, IEntity
	{
		#region Global Variables

		private SqlDataAdapter sqlDataAdapter1;
		private SqlCommand sqlSelectCommand1;
		private SqlCommand sqlInsertCommand1;
		private SqlCommand sqlUpdateCommand1;
		private SqlCommand sqlDeleteCommand1;
		private SqlConnection sqlConnection1;
		private Container components = null;

		private SQLiteDataAdapter sqLiteDataAdapter1 = new SQLiteDataAdapter();
		private SQLiteCommand sqLiteSelectCommand1 = new SQLiteCommand();
		private SQLiteCommand sqLiteInsertCommand1 = new SQLiteCommand();
		private SQLiteCommand sqLiteUpdateCommand1 = new SQLiteCommand();
		private SQLiteCommand sqLiteDeleteCommand1 = new SQLiteCommand();

		#endregion

		#region Constructor

		/// <summary>
        /// This is the constructor
        /// </summary>
        /// <param name="container">The item to hold the different elements in this component</param>
		public WheelsCriteria(IContainer container) : this()
		{
			// Registering with the container lets the container dispose this component together
			// with its other items.
			container.Add(this);
		}

        /// <summary>
        /// This is constructor
        /// </summary>
        public WheelsCriteria()
		{
            // The choice of back end is made once, when the object is built. The server adapter
            // and connection exist only when this flag is true. In the other case only the local
            // adapter is set up.
            if (DatabaseSettings.MSSQL)
            {
                InitializeComponent();
                // With AddWithKey, Fill also loads the table's primary key. A second Fill into the
                // same data set then merges rows by key instead of adding duplicate copies.
                sqlDataAdapter1.MissingSchemaAction = MissingSchemaAction.AddWithKey;
                sqlConnection1.ConnectionString = ConnectionManager.ConnectionString;
                // Returning here leaves the local adapter with its default, empty state. The local
                // file setup below is only done when the server is not in use.
                return;
            }

            // The order of these columns matches the table mapping below. Fill relies on the
            // names, not the positions, so a column added here also needs a mapping entry.
            sqLiteSelectCommand1.CommandText = "SELECT WheelCriteriaId, Name, Comment, AxleCriteriaId, RightWheel, MaxToe, MinToe, MaxMaxTurnRight, MaxMaxTurnLeft, MinMaxTurnRight, MinMaxTurnLeft, MaxCamber, MinCamber, MaxKPI, MinKPI, MaxCaster, MinCaster, MaxTOOTLeft, MaxTOOTRight, MinTOOTLeft, MinTOOTRight FROM WheelsCriteria";
            sqLiteSelectCommand1.CommandType = System.Data.CommandType.Text;
            sqLiteSelectCommand1.Connection = ConnectionManager.GetSqLiteConnection();

            this.sqLiteDataAdapter1.DeleteCommand = sqLiteDeleteCommand1;
            this.sqLiteDataAdapter1.InsertCommand = sqLiteInsertCommand1;
            this.sqLiteDataAdapter1.SelectCommand = sqLiteSelectCommand1;
            // Each source column is mapped to a data set column of the same name, in the
            // "WheelsCriteria" table. A column left out of this list would not reach the data set.
            this.sqLiteDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {new System.Data.Common.DataTableMapping("Table", "WheelsCriteria", new System.Data.Common.DataColumnMapping[] {new System.Data.Common.DataColumnMapping("WheelCriteriaId", "WheelCriteriaId"), new System.Data.Common.DataColumnMapping("Name", "Name"), new System.Data.Common.DataColumnMapping("Comment", "Comment"), new System.Data.Common.DataColumnMapping("AxleCriteriaId", "AxleCriteriaId"), new System.Data.Common.DataColumnMapping("RightWheel", "RightWheel"), new System.Data.Common.DataColumnMapping("MaxToe", "MaxToe"), new System.Data.Common.DataColumnMapping("MinToe", "MinToe"), new System.Data.Common.DataColumnMapping("MaxMaxTurnRight", "MaxMaxTurnRight"), new System.Data.Common.DataColumnMapping("MaxMaxTurnLeft", "MaxMaxTurnLeft"), new System.Data.Common.DataColumnMapping("MinMaxTurnRight", "MinMaxTurnRight"), new System.Data.Common.DataColumnMapping("MinMaxTurnLeft", "MinMaxTurnLeft"), new System.Data.Common.DataColumnMapping("MaxCamber", "MaxCamber"), new System.Data.Common.DataColumnMapping("MinCamber", "MinCamber"), new System.Data.Common.DataColumnMapping("MaxKPI", "MaxKPI"), new System.Data.Common.DataColumnMapping("MinKPI", "MinKPI"), new System.Data.Common.DataColumnMapping("MaxCaster", "MaxCaster"), new System.Data.Common.DataColumnMapping("MinCaster", "MinCaster"), new System.Data.Common.DataColumnMapping("MaxTOOTLeft", "MaxTOOTLeft"), new System.Data.Common.DataColumnMapping("MaxTOOTRight", "MaxTOOTRight"), new System.Data.Common.DataColumnMapping("MinTOOTLeft", "MinTOOTLeft"), new System.Data.Common.DataColumnMapping("MinTOOTRight", "MinTOOTRight")})});
            this.sqLiteDataAdapter1.UpdateCommand = sqLiteUpdateCommand1;

            this.sqLiteDataAdapter1.RowUpdated += this.SqLiteDataAdapter1_RowUpdated;

            // This follows the server branch so that both back ends fill the data set with the
            // same key information and the same merge behaviour.
            this.sqLiteDataAdapter1.MissingSchemaAction = MissingSchemaAction.AddWithKey;
		}

        /// <summary>
        /// Runs after each row the local adapter sends. Only inserts are changed here; updated and
        /// deleted rows go through the adapter's normal handling.
        /// </summary>
        private void SqLiteDataAdapter1_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e)
        {
            if (e.StatementType == StatementType.Insert)
            {
                // Leaving the row in the Added state means the adapter does not call AcceptChanges
                // on it, so the row is not reset to Unchanged after the insert. The same rule
                // holds for the server adapter's handler.
                e.Status = UpdateStatus.SkipCurrentRow;
            }
        }

        #endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.sqlDataAdapter1 = new SqlDataAdapter();
			this.sqlDeleteCommand1 = new SqlCommand();
			this.sqlConnection1 = new SqlConnection();
			this.sqlInsertCommand1 = new SqlCommand();
			this.sqlSelectCommand1 = new SqlCommand();
			this.sqlUpdateCommand1 = new SqlCommand();
			// 
			// sqlDataAdapter1
			// 
			this.sqlDataAdapter1.DeleteCommand = this.sqlDeleteCommand1;
			this.sqlDataAdapter1.InsertCommand = this.sqlInsertCommand1;
			this.sqlDataAdapter1.SelectCommand = this.sqlSelectCommand1;
			this.sqlDataAdapter1.TableMappings.AddRange(new DataTableMapping[] {new DataTableMapping("Table", "WheelsCriteria", new DataColumnMapping[] {new DataColumnMapping("WheelCriteriaId", "WheelCriteriaId"), new DataColumnMapping("Name", "Name"), new DataColumnMapping("Comment", "Comment"), new DataColumnMapping("AxleCriteriaId", "AxleCriteriaId"), new DataColumnMapping("RightWheel", "RightWheel"), new DataColumnMapping("MaxToe", "MaxToe"), new DataColumnMapping("MinToe", "MinToe"), new DataColumnMapping("MaxMaxTurnRight", "MaxMaxTurnRight"), new DataColumnMapping("MaxMaxTurnLeft", "MaxMaxTurnLeft"), new DataColumnMapping("MinMaxTurnRight", "MinMaxTurnRight"), new DataColumnMapping("MinMaxTurnLeft", "MinMaxTurnLeft"), new DataColumnMapping("MaxCamber", "MaxCamber"), new DataColumnMapping("MinCamber", "MinCamber"), new DataColumnMapping("MaxKPI", "MaxKPI"), new DataColumnMapping("MinKPI", "MinKPI"), new DataColumnMapping("MaxCaster", "MaxCaster"), new DataColumnMapping("MinCaster", "MinCaster"), new DataColumnMapping("MaxTOOTLeft", "MaxTOOTLeft"), new DataColumnMapping("MaxTOOTRight", "MaxTOOTRight"), new DataColumnMapping("MinTOOTLeft", "MinTOOTLeft"), new DataColumnMapping("MinTOOTRight", "MinTOOTRight")})});
			this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
			this.sqlDataAdapter1.RowUpdated += this.sqlDataAdapter1_RowUpdated;

			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "[spnet_WheelsCriteriaDeleteCommand]";
			this.sqlDeleteCommand1.CommandType = CommandType.StoredProcedure;
			this.sqlDeleteCommand1.Connection = this.sqlConnection1;
			this.sqlDeleteCommand1.Parameters.AddRange(new SqlParameter[] {new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null), new SqlParameter("@Original_WheelCriteriaId", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "WheelCriteriaId", DataRowVersion.Original, null), new SqlParameter("@Original_AxleCriteriaId", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "AxleCriteriaId", DataRowVersion.Original, null), new SqlParameter("@Original_Comment", SqlDbType.NVarChar, 50, ParameterDirection.Input, false, 0, 0, "Comment", DataRowVersion.Original, null), new SqlParameter("@Original_MaxCamber", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MaxCamber", DataRowVersion.Original, null), new SqlParameter("@Original_MaxCaster", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MaxCaster", DataRowVersion.Original, null), new SqlParameter("@Original_MaxKPI", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MaxKPI", DataRowVersion.Original, null), new SqlParameter("@Original_MaxMaxTurnLeft", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MaxMaxTurnLeft", DataRowVersion.Original, null), new SqlParameter("@Original_MaxMaxTurnRight", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MaxMaxTurnRight", DataRowVersion.Original, null), new SqlParameter("@Original_MaxTOOTLeft", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MaxTOOTLeft", DataRowVersion.Original, null), new SqlParameter("@Original_MaxTOOTRight", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MaxTOOTRight", DataRowVersion.Original, null), new SqlParameter("@Original_MaxToe", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MaxToe", DataRowVersion.Original, null), new SqlParameter("@Original_MinCamber", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MinCamber", DataRowVersion.Original, null), new SqlParameter("@Original_MinCaster", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MinCaster", DataRowVersion.Original, null), new SqlParameter("@Original_MinKPI", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MinKPI", DataRowVersion.Original, null), new SqlParameter("@Original_MinMaxTurnLeft", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MinMaxTurnLeft", DataRowVersion.Original, null), new SqlParameter("@Original_MinMaxTurnRight", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MinMaxTurnRight", DataRowVersion.Original, null), new SqlParameter("@Original_MinTOOTLeft", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MinTOOTLeft", DataRowVersion.Original, null), new SqlParameter("@Original_MinTOOTRight", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MinTOOTRight", DataRowVersion.Original, null), new SqlParameter("@Original_MinToe", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MinToe", DataRowVersion.Original, null), new SqlParameter("@Original_Name", SqlDbType.NVarChar, 50, ParameterDirection.Input, false, 0, 0, "Name", DataRowVersion.Original, null), new SqlParameter("@Original_RightWheel", SqlDbType.Bit, 1, ParameterDirection.Input, false, 0, 0, "RightWheel", DataRowVersion.Original, null)});
			// 
			// sqlConnection1
			// 
			this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "[spnet_WheelsCriteriaInsertCommand]";
			this.sqlInsertCommand1.CommandType = CommandType.StoredProcedure;
			this.sqlInsertCommand1.Connection = this.sqlConnection1;
			this.sqlInsertCommand1.Parameters.AddRange(new SqlParameter[] {new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null), new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"), new SqlParameter("@Comment", SqlDbType.NVarChar, 50, "Comment"), new SqlParameter("@AxleCriteriaId", SqlDbType.Int, 4, "AxleCriteriaId"), new SqlParameter("@RightWheel", SqlDbType.Bit, 1, "RightWheel"), new SqlParameter("@MaxToe", SqlDbType.Float, 8, "MaxToe"), new SqlParameter("@MinToe", SqlDbType.Float, 8, "MinToe"), new SqlParameter("@MaxMaxTurnRight", SqlDbType.Float, 8, "MaxMaxTurnRight"), new SqlParameter("@MaxMaxTurnLeft", SqlDbType.Float, 8, "MaxMaxTurnLeft"), new SqlParameter("@MinMaxTurnRight", SqlDbType.Float, 8, "MinMaxTurnRight"), new SqlParameter("@MinMaxTurnLeft", SqlDbType.Float, 8, "MinMaxTurnLeft"), new SqlParameter("@MaxCamber", SqlDbType.Float, 8, "MaxCamber"), new SqlParameter("@MinCamber", SqlDbType.Float, 8, "MinCamber"), new SqlParameter("@MaxKPI", SqlDbType.Float, 8, "MaxKPI"), new SqlParameter("@MinKPI", SqlDbType.Float, 8, "MinKPI"), new SqlParameter("@MaxCaster", SqlDbType.Float, 8, "MaxCaster"), new SqlParameter("@MinCaster", SqlDbType.Float, 8, "MinCaster"), new SqlParameter("@MaxTOOTLeft", SqlDbType.Float, 8, "MaxTOOTLeft"), new SqlParameter("@MaxTOOTRight", SqlDbType.Float, 8, "MaxTOOTRight"), new SqlParameter("@MinTOOTLeft", SqlDbType.Float, 8, "MinTOOTLeft"), new SqlParameter("@MinTOOTRight", SqlDbType.Float, 8, "MinTOOTRight")});
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "[spnet_WheelsCriteriaSelectCommand]";
			this.sqlSelectCommand1.CommandType = CommandType.StoredProcedure;
			this.sqlSelectCommand1.Connection = this.sqlConnection1;
			this.sqlSelectCommand1.Parameters.AddRange(new SqlParameter[] {new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null)});

			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "[spnet_WheelsCriteriaUpdateCommand]";
			this.sqlUpdateCommand1.CommandType = CommandType.StoredProcedure;
			this.sqlUpdateCommand1.Connection = this.sqlConnection1;
			this.sqlUpdateCommand1.Parameters.AddRange(new SqlParameter[] {new SqlParameter("@RETURN_VALUE", SqlDbType.Int, 4, ParameterDirection.ReturnValue, false, 0, 0, "", DataRowVersion.Current, null), new SqlParameter("@Name", SqlDbType.NVarChar, 50, "Name"), new SqlParameter("@Comment", SqlDbType.NVarChar, 50, "Comment"), new SqlParameter("@AxleCriteriaId", SqlDbType.Int, 4, "AxleCriteriaId"), new SqlParameter("@RightWheel", SqlDbType.Bit, 1, "RightWheel"), new SqlParameter("@MaxToe", SqlDbType.Float, 8, "MaxToe"), new SqlParameter("@MinToe", SqlDbType.Float, 8, "MinToe"), new SqlParameter("@MaxMaxTurnRight", SqlDbType.Float, 8, "MaxMaxTurnRight"), new SqlParameter("@MaxMaxTurnLeft", SqlDbType.Float, 8, "MaxMaxTurnLeft"), new SqlParameter("@MinMaxTurnRight", SqlDbType.Float, 8, "MinMaxTurnRight"), new SqlParameter("@MinMaxTurnLeft", SqlDbType.Float, 8, "MinMaxTurnLeft"), new SqlParameter("@MaxCamber", SqlDbType.Float, 8, "MaxCamber"), new SqlParameter("@MinCamber", SqlDbType.Float, 8, "MinCamber"), new SqlParameter("@MaxKPI", SqlDbType.Float, 8, "MaxKPI"), new SqlParameter("@MinKPI", SqlDbType.Float, 8, "MinKPI"), new SqlParameter("@MaxCaster", SqlDbType.Float, 8, "MaxCaster"), new SqlParameter("@MinCaster", SqlDbType.Float, 8, "MinCaster"), new SqlParameter("@MaxTOOTLeft", SqlDbType.Float, 8, "MaxTOOTLeft"), new SqlParameter("@MaxTOOTRight", SqlDbType.Float, 8, "MaxTOOTRight"), new SqlParameter("@MinTOOTLeft", SqlDbType.Float, 8, "MinTOOTLeft"), new SqlParameter("@MinTOOTRight", SqlDbType.Float, 8, "MinTOOTRight"), new SqlParameter("@Original_WheelCriteriaId", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "WheelCriteriaId", DataRowVersion.Original, null), new SqlParameter("@Original_AxleCriteriaId", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "AxleCriteriaId", DataRowVersion.Original, null), new SqlParameter("@Original_Comment", SqlDbType.NVarChar, 50, ParameterDirection.Input, false, 0, 0, "Comment", DataRowVersion.Original, null), new SqlParameter("@Original_MaxCamber", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MaxCamber", DataRowVersion.Original, null), new SqlParameter("@Original_MaxCaster", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MaxCaster", DataRowVersion.Original, null), new SqlParameter("@Original_MaxKPI", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MaxKPI", DataRowVersion.Original, null), new SqlParameter("@Original_MaxMaxTurnLeft", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MaxMaxTurnLeft", DataRowVersion.Original, null), new SqlParameter("@Original_MaxMaxTurnRight", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MaxMaxTurnRight", DataRowVersion.Original, null), new SqlParameter("@Original_MaxTOOTLeft", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MaxTOOTLeft", DataRowVersion.Original, null), new SqlParameter("@Original_MaxTOOTRight", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MaxTOOTRight", DataRowVersion.Original, null), new SqlParameter("@Original_MaxToe", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MaxToe", DataRowVersion.Original, null), new SqlParameter("@Original_MinCamber", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MinCamber", DataRowVersion.Original, null), new SqlParameter("@Original_MinCaster", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MinCaster", DataRowVersion.Original, null), new SqlParameter("@Original_MinKPI", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MinKPI", DataRowVersion.Original, null), new SqlParameter("@Original_MinMaxTurnLeft", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MinMaxTurnLeft", DataRowVersion.Original, null), new SqlParameter("@Original_MinMaxTurnRight", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MinMaxTurnRight", DataRowVersion.Original, null), new SqlParameter("@Original_MinTOOTLeft", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MinTOOTLeft", DataRowVersion.Original, null), new SqlParameter("@Original_MinTOOTRight", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MinTOOTRight", DataRowVersion.Original, null), new SqlParameter("@Original_MinToe", SqlDbType.Float, 8, ParameterDirection.Input, false, 0, 0, "MinToe", DataRowVersion.Original, null), new SqlParameter("@Original_Name", SqlDbType.NVarChar, 50, ParameterDirection.Input, false, 0, 0, "Name", DataRowVersion.Original, null), new SqlParameter("@Original_RightWheel", SqlDbType.Bit, 1, ParameterDirection.Input, false, 0, 0, "RightWheel", DataRowVersion.Original, null), new SqlParameter("@WheelCriteriaId", SqlDbType.Int, 4, "WheelCriteriaId")});

        }
		#endregion

		#region Dispose

		/// <summary>
		/// Releases the resources used by this component
		/// </summary>
		///<param name="disposing">True when called from Dispose rather than from the finalizer</param>
		protected override void Dispose(bool disposing)
		{
			// The container field is never assigned in this class, so this branch only runs if it
			// is set somewhere else.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Add

		/// <summary>
        ///     This method will add a wheel criteria to the database
        /// </summary>
        /// <param name="name">The name of the wheel criteria to be added</param>
        /// <param name="comment">The comment for the wheel criteria</param>
        /// <param name="axleCriteriaId">The id of the axle criteria that this wheel criteria is a part of</param>
        /// <param name="rightWheel">The value to determine if this wheel criteria is for the right wheel of an axle</param>
        /// <param name="maxToe">The maximum value of the toe</param>
        /// <param name="minToe">The minimum value of the toe</param>
        /// <param name="maxMaxTurnRight">The maximum value of the turn right</param>
        /// <param name="maxMaxTurnLeft">The maximum value of the turn left</param>
        /// <param name="minMaxTurnRight">The minimum value of the turn right</param>
        /// <param name="minMaxTurnLeft">The minimum value of the turn left</param>
        /// <param name="maxCamber">The maximum value of the camber</param>
        /// <param name="minCamber">The minimum value of the camber</param>
        /// <param name="maxKPI">The maximum value for the KPI</param>
        /// <param name="minKPI">The minimum value for the KPI</param>
        /// <param name="maxCaster">The maximum value of the caster</param>
        /// <param name="minCaster">The minimum value of the caster</param>
        /// <param name="maxTOOTLeft">The value to check toe out on turns for wheels on the left</param>
        /// <param name="maxTOOTRight">The value to check toe out on turns for wheels on the right</param>
        /// <param name="minTOOTLeft">The minimum value to check toe out on turns for wheels on the left</param>
        /// <param name="minTOOTRight">The minimum value to check toe out on turns for wheels on the right</param>
        /// <returns>
        ///     This will return the id of the wheel criteria added to the database
        /// </returns>
        public int Add(string name, string comment, int axleCriteriaId, bool rightWheel, double maxToe, double minToe
			, double maxMaxTurnRight, double maxMaxTurnLeft, double minMaxTurnRight, double minMaxTurnLeft
			, double maxCamber, double minCamber, double maxKPI, double minKPI, double maxCaster, double minCaster
			, double maxTOOTLeft, double maxTOOTRight, double minTOOTLeft, double minTOOTRight)
		{
			// A value of -1 means no id came back. The caller gets -1 when the insert raises a
			// database error, because the error is shown and not thrown again.
			int wheelCriteriaId = -1;
            	
			try
			{
                if (DatabaseSettings.MSSQL)
                {
                    // Each server call opens its own short-lived connection. The using block
                    // closes that connection even when the insert throws.
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
				    {
					    connection.Open();
					
					    wheelCriteriaId = WheelsCriteriaSql.Insert(name, comment, axleCriteriaId, rightWheel, maxToe, minToe, maxMaxTurnRight
                                                                         , maxMaxTurnLeft, minMaxTurnRight, minMaxTurnLeft, maxCamber
                                                                         , minCamber, maxKPI, minKPI, maxCaster, minCaster, maxTOOTLeft
				                                                         , maxTOOTRight, minTOOTLeft, minTOOTRight, connection, null);
                    }
                }
                else
                {
                    // The local connection comes from the connection manager and is not disposed
                    // here. Errors from this path are shown by the catch below.
                    wheelCriteriaId = WheelsCriteriaSQLite.Insert(name, comment, axleCriteriaId, rightWheel, maxToe, minToe, maxMaxTurnRight,
                                                                  maxMaxTurnLeft, minMaxTurnRight, minMaxTurnLeft, maxCamber, minCamber,
                                                                  maxKPI, minKPI, maxCaster, minCaster, maxTOOTLeft, maxTOOTRight,
                                                                  minTOOTLeft, minTOOTRight, ConnectionManager.GetSqLiteConnection(), null);
                }
			}
			catch (System.Data.Common.DbException sqle)
			{
				// Show all errors
				ErrorLog.ShowErrors(sqle);
			}

			return wheelCriteriaId;
		}

        /// <summary>
        ///     This method will allow a wheel criteria to be added to the database.
        /// </summary>
        /// <param name="wheelCriteria">The wheel criteria to add to the database</param>
        /// <returns>
        ///     This will return the id of the wheel criteria added to the database
        /// </returns>
		public int Add(WheelCriteria wheelCriteria)
		{
			// The null check runs before any database work, so a null argument never opens a
			// connection.
			if(wheelCriteria == null)
				throw new ArgumentNullException("wheelCriteria");

			// The new id is written back into the object, so the caller's instance carries its id
			// (or -1 on failure) after the call.
			wheelCriteria.WheelCriteriaId = this.Add(wheelCriteria.Name, wheelCriteria.Comment, wheelCriteria.AxleCriteriaId,
			                                          wheelCriteria.RightWheel, wheelCriteria.MaxToe, wheelCriteria.MinToe,
			                                          wheelCriteria.MaxMaxTurnRight, wheelCriteria.MaxMaxTurnLeft, wheelCriteria.MinMaxTurnRight,
			                                          wheelCriteria.MinMaxTurnLeft, wheelCriteria.MaxCamber, wheelCriteria.MinCamber, wheelCriteria.MaxKPI,
			                                          wheelCriteria.MinKPI, wheelCriteria.MaxCaster, wheelCriteria.MinCaster, wheelCriteria.MaxTOOTLeft, wheelCriteria.MaxTOOTRight,
			                                          wheelCriteria.MinTOOTLeft, wheelCriteria.MinTOOTRight);

			return wheelCriteria.WheelCriteriaId;
		}

		#endregion

		#region Update

        /// <summary>
        ///     This method will update a wheel criteria record in the database
        /// </summary>
        /// <param name="wheelCriteriaId">The id of the wheel criteria to update</param>
        /// <param name="name">The new name of the wheel criteria to be updated</param>
        /// <param name="comment">The new comment for the wheel criteria</param>
        /// <param name="axleCriteriaId">The new id of the axle criteria that this wheel criteria is a part of</param>
        /// <param name="rightWheel">The new value to determine if this wheel criteria is for the right wheel of an axle</param>
        /// <param name="maxToe">The new maximum value of the toe</param>
        /// <param name="minToe">The new minimum value of the toe</param>
        /// <param name="maxMaxTurnRight">The new maximum value of the turn right</param>
        /// <param name="maxMaxTurnLeft">The new maximum value of the turn left</param>
        /// <param name="minMaxTurnRight">The new minimum value of the turn right</param>
        /// <param name="minMaxTurnLeft">The new minimum value of the turn left</param>
        /// <param name="maxCamber">The new maximum value of the camber</param>
        /// <param name="minCamber">The new minimum value of the camber</param>
        /// <param name="maxKPI">The new maximum value for the KPI</param>
        /// <param name="minKPI">The new minimum value for the KPI</param>
        /// <param name="maxCaster">The new maximum value of the caster</param>
        /// <param name="minCaster">The new minimum value of the caster</param>
        /// <param name="maxTOOTLeft">The new value to check toe out on turns for wheels on the left</param>
        /// <param name="maxTOOTRight">The new value to check toe out on turns for wheels on the right</param>
        /// <param name="minTOOTLeft">The new minimum value to check toe out on turns for wheels on the left</param>
        /// <param name="minTOOTRight">The new minimum value to check toe out on turns for wheels on the right</param>
		public void Update(int wheelCriteriaId, string name, string comment, int axleCriteriaId, bool rightWheel, double maxToe, double minToe
			, double maxMaxTurnRight, double maxMaxTurnLeft, double minMaxTurnRight, double minMaxTurnLeft
			, double maxCamber, double minCamber, double maxKPI, double minKPI, double maxCaster, double minCaster
			, double maxTOOTLeft, double maxTOOTRight, double minTOOTLeft, double minTOOTRight)
		{
		    if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => WheelsCriteriaSQLite.Update(wheelCriteriaId, name, comment, axleCriteriaId, rightWheel, maxToe, minToe, maxMaxTurnRight, maxMaxTurnLeft, minMaxTurnRight, minMaxTurnLeft, maxCamber, minCamber, maxKPI, minKPI, maxCaster, minCaster, maxTOOTLeft, maxTOOTRight, minTOOTLeft, minTOOTRight, c, null)); return; }
			try
			{
                // The server database gets a connection of its own for this call.
                using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
				{
					connection.Open();

					WheelsCriteriaSql.Update(wheelCriteriaId, name, comment, axleCriteriaId, rightWheel, maxToe, minToe, maxMaxTurnRight
                                               ,maxMaxTurnLeft, minMaxTurnRight, minMaxTurnLeft, maxCamber, minCamber, maxKPI, minKPI
					                           , maxCaster, minCaster, maxTOOTLeft, maxTOOTRight, minTOOTLeft, minTOOTRight, connection, null);
				}
			}
			catch (System.Data.Common.DbException sqle)
			{
				// Show all errors
				ErrorLog.ShowErrors(sqle);
			}
		}


		private void sqlDataAdapter1_RowUpdated(object sender, SqlRowUpdatedEventArgs e)
		{
			// Skipping an inserted row stops the adapter from accepting its changes. After Update
			// returns, the row still reads as Added, and any key value the insert produced is not
			// merged back into it.
			if (e.StatementType == StatementType.Insert)
			{
				e.Status = UpdateStatus.SkipCurrentRow;
			}
		}

        /// <summary>
        ///     This method will update a wheel criteria record in the database
        /// </summary>
        /// <param name="wheelCriteria">The wheel criteria to update in the database</param>
		public void Update(WheelCriteria wheelCriteria)
		{
			if(wheelCriteria == null)
				throw new ArgumentNullException("wheelCriteria");

			// Every field is passed on, so the stored row is fully replaced by the object's
			// current values, not merged with them.
			this.Update(wheelCriteria.WheelCriteriaId, wheelCriteria.Name, wheelCriteria.Comment, wheelCriteria.AxleCriteriaId,
			            wheelCriteria.RightWheel, wheelCriteria.MaxToe, wheelCriteria.MinToe,
			            wheelCriteria.MaxMaxTurnRight, wheelCriteria.MaxMaxTurnLeft, wheelCriteria.MinMaxTurnRight,
			            wheelCriteria.MinMaxTurnLeft, wheelCriteria.MaxCamber, wheelCriteria.MinCamber, wheelCriteria.MaxKPI,
			            wheelCriteria.MinKPI, wheelCriteria.MaxCaster, wheelCriteria.MinCaster, wheelCriteria.MaxTOOTLeft,
			            wheelCriteria.MaxTOOTRight, wheelCriteria.MinTOOTLeft, wheelCriteria.MinTOOTRight);
		}

		#endregion

		#region Find
		/// <summary>
        /// This method will find a wheel criteria that has an id of <paramref name="wheelCriteriaId"/>
        /// </summary>
        /// <param name="wheelCriteriaId">The id of the wheel criteria to find</param>
        /// <returns>
        /// This method will return the specified wheel criteria from the database
        /// </returns>
        /// <remarks>
		///		This method will find a wheel criteria object in the database by its id.
        /// </remarks>
        public WheelCriteria Find(int wheelCriteriaId)
		{
            if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => TableAccess.ReadOne<WheelCriteria>(WheelsCriteriaSQLite.Select(wheelCriteriaId, c, null)), null);
			// The result stays null when the id matches no row or when the query raises a
			// database error.
			WheelCriteria wheelCriteria = null;

			try
			{
                using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
				{
					connection.Open();

					SqlDataReader reader = WheelsCriteriaSql.Select(wheelCriteriaId, connection, null);
					
					// An object is created only when the reader has rows. A caller can therefore
					// test for null to learn the id was not found.
					if (reader.HasRows)
					{
						wheelCriteria = new WheelCriteria();
						
						// If more than one row came back, each pass overwrites the same object,
						// and the last row's non-null values win.
						while (reader.Read())
						{
							// Columns that hold DBNull are skipped, so the matching properties
							// keep whatever default the WheelCriteria constructor gives them.
							if (reader["WheelCriteriaId"] != DBNull.Value)
								wheelCriteria.WheelCriteriaId = Convert.ToInt32(reader["WheelCriteriaId"]);

							if (reader["Name"] != DBNull.Value)
								wheelCriteria.Name = Convert.ToString(reader["Name"]);

							if (reader["Comment"] != DBNull.Value)
								wheelCriteria.Comment = Convert.ToString(reader["Comment"]);

							if (reader["AxleCriteriaId"] != DBNull.Value)
								wheelCriteria.AxleCriteriaId = Convert.ToInt32(reader["AxleCriteriaId"]);

							if (reader["RightWheel"] != DBNull.Value)
								wheelCriteria.RightWheel = Convert.ToBoolean(reader["RightWheel"]);

							if (reader["MaxToe"] != DBNull.Value)
								wheelCriteria.MaxToe = Convert.ToDouble(reader["MaxToe"]);
					
							if (reader["MinToe"] != DBNull.Value)
								wheelCriteria.MinToe = Convert.ToDouble(reader["MinToe"]);

							if (reader["MaxMaxTurnRight"] != DBNull.Value)
								wheelCriteria.MaxMaxTurnRight = Convert.ToDouble(reader["MaxMaxTurnRight"]);

							if (reader["MaxMaxTurnLeft"] != DBNull.Value)
								wheelCriteria.MaxMaxTurnLeft = Convert.ToDouble(reader["MaxMaxTurnLeft"]);

							if (reader["MinMaxTurnRight"] != DBNull.Value)
								wheelCriteria.MinMaxTurnRight = Convert.ToDouble(reader["MinMaxTurnRight"]);

							if (reader["MinMaxTurnLeft"] != DBNull.Value)
								wheelCriteria.MinMaxTurnLeft = Convert.ToDouble(reader["MinMaxTurnLeft"]);

							if (reader["MaxCamber"] != DBNull.Value)
								wheelCriteria.MaxCamber = Convert.ToDouble(reader["MaxCamber"]);

							if (reader["MinCamber"] != DBNull.Value)
								wheelCriteria.MinCamber = Convert.ToDouble(reader["MinCamber"]);

							if (reader["MaxKPI"] != DBNull.Value)
								wheelCriteria.MaxKPI = Convert.ToDouble(reader["MaxKPI"]);

							if (reader["MinKPI"] != DBNull.Value)
								wheelCriteria.MinKPI = Convert.ToDouble(reader["MinKPI"]);

							if (reader["MaxCaster"] != DBNull.Value)
								wheelCriteria.MaxCaster = Convert.ToDouble(reader["MaxCaster"]);

							if (reader["MinCaster"] != DBNull.Value)
								wheelCriteria.MinCaster = Convert.ToDouble(reader["MinCaster"]);		

							if (reader["MaxTOOTLeft"] != DBNull.Value)
								wheelCriteria.MaxTOOTLeft = Convert.ToDouble(reader["MaxTOOTLeft"]);
	
							if (reader["MaxTOOTRight"] != DBNull.Value)
								wheelCriteria.MaxTOOTRight = Convert.ToDouble(reader["MaxTOOTRight"]);
				
							if (reader["MinTOOTLeft"] != DBNull.Value)
								wheelCriteria.MinTOOTLeft = Convert.ToDouble(reader["MinTOOTLeft"]);
					
							if (reader["MinTOOTRight"] != DBNull.Value)
								wheelCriteria.MinTOOTRight = Convert.ToDouble(reader["MinTOOTRight"]);
						}
					}
				}
            }
			catch (System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}

			return wheelCriteria;
		}
		#endregion

        #region Fill

        /// <summary>
        ///     This will fill a table with all wheel criteria values
        /// </summary>
        /// <param name="dataset">The data set to populate</param>
        /// <returns>The number of rows in the table</returns>
		public int Fill(DataSet dataset)
		{
			int rowsAffect = 0;

			try
			{
                // Fill adds rows to the "WheelsCriteria" table and returns the number of rows it
                // loaded, not the total count in the table. A database error leaves the count at 0.
                if (DatabaseSettings.MSSQL)
                    rowsAffect = sqlDataAdapter1.Fill(dataset, "WheelsCriteria");
                else
                    rowsAffect = this.sqLiteDataAdapter1.Fill(dataset, "WheelsCriteria");
            }
			catch (System.Data.Common.DbException sqle)
			{
				// Show all errors
				ErrorLog.ShowErrors(sqle);
			}

			return rowsAffect;
		}

		#endregion

        #region FindByAxleCriteria 

        /// <summary>
        ///     This method will return the wheel criteria values for a specified axle criteria
        /// </summary>
        /// <param name="axleCriteriaId">The id of the axle criteria to get the wheel criteria values for</param>
        /// <returns>
        ///     An array of wheel criteria is returned from this method of values
        /// </returns>
        public WheelCriteria[] FindByAxleCriteria(int axleCriteriaId)
		{
			// The list starts empty, so a missing axle or a database error gives an empty array,
			// never null.
			ArrayList wheelCriterias = new ArrayList();

			try
			{
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
				    {
					    connection.Open();

					    SqlDataReader reader = WheelsCriteriaSql.SelectByAxleCriteriaId(axleCriteriaId, connection, null);

					    // Each row becomes its own object, so the array has one entry per wheel
					    // row of the axle.
					    while (reader.Read())
					    {
						    WheelCriteria wheelCriteria = new WheelCriteria();

						    if (reader["WheelCriteriaId"] != DBNull.Value)
							    wheelCriteria.WheelCriteriaId = Convert.ToInt32(reader["WheelCriteriaId"]);

						    if (reader["Name"] != DBNull.Value)
							    wheelCriteria.Name = Convert.ToString(reader["Name"]);

						    if (reader["Comment"] != DBNull.Value)
							    wheelCriteria.Comment = Convert.ToString(reader["Comment"]);

						    if (reader["AxleCriteriaId"] != DBNull.Value)
							    wheelCriteria.AxleCriteriaId = Convert.ToInt32(reader["AxleCriteriaId"]);

						    if (reader["RightWheel"] != DBNull.Value)
							    wheelCriteria.RightWheel = Convert.ToBoolean(reader["RightWheel"]);

						    if (reader["MaxToe"] != DBNull.Value)
							    wheelCriteria.MaxToe = Convert.ToDouble(reader["MaxToe"]);
						
						    if (reader["MinToe"] != DBNull.Value)
							    wheelCriteria.MinToe = Convert.ToDouble(reader["MinToe"]);

						    if (reader["MaxMaxTurnRight"] != DBNull.Value)
							    wheelCriteria.MaxMaxTurnRight = Convert.ToDouble(reader["MaxMaxTurnRight"]);

						    if (reader["MaxMaxTurnLeft"] != DBNull.Value)
							    wheelCriteria.MaxMaxTurnLeft = Convert.ToDouble(reader["MaxMaxTurnLeft"]);

						    if (reader["MinMaxTurnRight"] != DBNull.Value)
							    wheelCriteria.MinMaxTurnRight = Convert.ToDouble(reader["MinMaxTurnRight"]);

						    if (reader["MinMaxTurnLeft"] != DBNull.Value)
							    wheelCriteria.MinMaxTurnLeft = Convert.ToDouble(reader["MinMaxTurnLeft"]);

						    if (reader["MaxCamber"] != DBNull.Value)
							    wheelCriteria.MaxCamber = Convert.ToDouble(reader["MaxCamber"]);

						    if (reader["MinCamber"] != DBNull.Value)
							    wheelCriteria.MinCamber = Convert.ToDouble(reader["MinCamber"]);

						    if (reader["MaxKPI"] != DBNull.Value)
							    wheelCriteria.MaxKPI = Convert.ToDouble(reader["MaxKPI"]);

						    if (reader["MinKPI"] != DBNull.Value)
							    wheelCriteria.MinKPI = Convert.ToDouble(reader["MinKPI"]);

						    if (reader["MaxCaster"] != DBNull.Value)
							    wheelCriteria.MaxCaster = Convert.ToDouble(reader["MaxCaster"]);

						    if (reader["MinCaster"] != DBNull.Value)
							    wheelCriteria.MinCaster = Convert.ToDouble(reader["MinCaster"]);		

						    if (reader["MaxTOOTLeft"] != DBNull.Value)
							    wheelCriteria.MaxTOOTLeft = Convert.ToDouble(reader["MaxTOOTLeft"]);

						    if (reader["MaxTOOTRight"] != DBNull.Value)
							    wheelCriteria.MaxTOOTRight = Convert.ToDouble(reader["MaxTOOTRight"]);
				
						    if (reader["MinTOOTLeft"] != DBNull.Value)
							    wheelCriteria.MinTOOTLeft = Convert.ToDouble(reader["MinTOOTLeft"]);
					
						    if (reader["MinTOOTRight"] != DBNull.Value)
							    wheelCriteria.MinTOOTRight = Convert.ToDouble(reader["MinTOOTRight"]);

						    wheelCriterias.Add(wheelCriteria);
					    }
				    }
                }
                else
                {
                    // The local reader is disposed by this using block. The server reader above is
                    // not, and it is released only when its connection closes.
                    using (System.Data.SQLite.SQLiteDataReader reader = WheelsCriteriaSQLite.SelectByAxleCriteriaId(axleCriteriaId, ConnectionManager.GetSqLiteConnection(), null))
                    {
                        while (reader.Read())
                        {
                            WheelCriteria wheelCriteria = new WheelCriteria();

                            if (reader["WheelCriteriaId"] != DBNull.Value)
                                wheelCriteria.WheelCriteriaId = Convert.ToInt32(reader["WheelCriteriaId"]);

                            if (reader["Name"] != DBNull.Value)
                                wheelCriteria.Name = Convert.ToString(reader["Name"]);

                            if (reader["Comment"] != DBNull.Value)
                                wheelCriteria.Comment = Convert.ToString(reader["Comment"]);

                            if (reader["AxleCriteriaId"] != DBNull.Value)
                                wheelCriteria.AxleCriteriaId = Convert.ToInt32(reader["AxleCriteriaId"]);

                            if (reader["RightWheel"] != DBNull.Value)
                                wheelCriteria.RightWheel = Convert.ToBoolean(reader["RightWheel"]);

                            if (reader["MaxToe"] != DBNull.Value)
                                wheelCriteria.MaxToe = Convert.ToDouble(reader["MaxToe"]);

                            if (reader["MinToe"] != DBNull.Value)
                                wheelCriteria.MinToe = Convert.ToDouble(reader["MinToe"]);

                            if (reader["MaxMaxTurnRight"] != DBNull.Value)
                                wheelCriteria.MaxMaxTurnRight = Convert.ToDouble(reader["MaxMaxTurnRight"]);

                            if (reader["MaxMaxTurnLeft"] != DBNull.Value)
                                wheelCriteria.MaxMaxTurnLeft = Convert.ToDouble(reader["MaxMaxTurnLeft"]);

                            if (reader["MinMaxTurnRight"] != DBNull.Value)
                                wheelCriteria.MinMaxTurnRight = Convert.ToDouble(reader["MinMaxTurnRight"]);

                            if (reader["MinMaxTurnLeft"] != DBNull.Value)
                                wheelCriteria.MinMaxTurnLeft = Convert.ToDouble(reader["MinMaxTurnLeft"]);

                            if (reader["MaxCamber"] != DBNull.Value)
                                wheelCriteria.MaxCamber = Convert.ToDouble(reader["MaxCamber"]);

                            if (reader["MinCamber"] != DBNull.Value)
                                wheelCriteria.MinCamber = Convert.ToDouble(reader["MinCamber"]);

                            if (reader["MaxKPI"] != DBNull.Value)
                                wheelCriteria.MaxKPI = Convert.ToDouble(reader["MaxKPI"]);

                            if (reader["MinKPI"] != DBNull.Value)
                                wheelCriteria.MinKPI = Convert.ToDouble(reader["MinKPI"]);

                            if (reader["MaxCaster"] != DBNull.Value)
                                wheelCriteria.MaxCaster = Convert.ToDouble(reader["MaxCaster"]);

                            if (reader["MinCaster"] != DBNull.Value)
                                wheelCriteria.MinCaster = Convert.ToDouble(reader["MinCaster"]);

                            if (reader["MaxTOOTLeft"] != DBNull.Value)
                                wheelCriteria.MaxTOOTLeft = Convert.ToDouble(reader["MaxTOOTLeft"]);

                            if (reader["MaxTOOTRight"] != DBNull.Value)
                                wheelCriteria.MaxTOOTRight = Convert.ToDouble(reader["MaxTOOTRight"]);

                            if (reader["MinTOOTLeft"] != DBNull.Value)
                                wheelCriteria.MinTOOTLeft = Convert.ToDouble(reader["MinTOOTLeft"]);

                            if (reader["MinTOOTRight"] != DBNull.Value)
                                wheelCriteria.MinTOOTRight = Convert.ToDouble(reader["MinTOOTRight"]);

                            wheelCriterias.Add(wheelCriteria);
                        }
                    }
                }
            }
			catch (System.Data.Common.DbException sqle)
			{
				ErrorLog.ShowErrors(sqle);
			}

			// The untyped list is turned into a typed array here. Every element added above is a
			// WheelCriteria, so the cast cannot fail.
			return (WheelCriteria[])wheelCriterias.ToArray(typeof(WheelCriteria));
		}

        #endregion

		#region Delete

        /// <summary>
        ///     This method will delete wheel criteria by the id specified
        /// </summary>
        /// <param name="wheelCriteriaId">The id of the wheel criteria that is being deleted</param>
        public void Delete(int wheelCriteriaId)
		{
            if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => WheelsCriteriaSQLite.Delete(wheelCriteriaId, c, null)); return; }
			try
			{
                // The server database gets a connection of its own for this call.
                using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
				{
					connection.Open();

					WheelsCriteriaSql.Delete(wheelCriteriaId, connection, null);
				}
            }
			catch (System.Data.Common.DbException sqle)
			{
				// Show all errors
				ErrorLog.ShowErrors(sqle);
			}
		}

        /// <summary>
        ///     This method will delete wheel criteria based on a specific axle criteria
        /// </summary>
        /// <param name="AxleCriteriaId">The id of the axle criteria to remove the wheel evaluation criteria for</param>
		public void DeleteByAxleCriteria(int AxleCriteriaId)
		{
		    if (!DatabaseSettings.MSSQL) { TableAccess.Lite(c => WheelsCriteriaSQLite.DeleteAllByAxleCriteriaId(AxleCriteriaId, c, null)); return; }
			try
			{
                using (SqlConnection connection = new SqlConnection(ConnectionManager.ConnectionString))
				{
					connection.Open();
					
					// This removes every wheel row that belongs to the axle criteria in a single
					// call.
					WheelsCriteriaSql.DeleteAllByAxleCriteriaId(AxleCriteriaId, connection, null);
				}
            }
			catch (System.Data.Common.DbException sqle)
			{
				// Show all errors
				ErrorLog.ShowErrors(sqle);
			}
		}

		#endregion

		#region Update

        /// <summary>
        ///     This method will update all of the wheel criteria based on a data set
        /// </summary>
        /// <param name="dataset">The table to update the data in the database for</param>
        /// <returns>The number of rows affect</returns>
		public int Update(DataSet dataset)
		{
		    if (!DatabaseSettings.MSSQL) return Update(TableAccess.Changes(dataset, "WheelsCriteria"));
			int rowsAffected = 0;
            
			try
			{
                // The shared designer connection is opened here and closed in finally, so it never
                // stays open between calls. Calling this method twice at once on one instance
                // would try to open the same connection twice.
                sqlConnection1.Open();
                // Update and delete commands pass the row's Original values. A row changed in the
                // database since it was loaded matches nothing, and the adapter then raises
                // DBConcurrencyException. That exception is not a database error, so it passes this
                // catch and reaches the caller.
                rowsAffected = sqlDataAdapter1.Update(dataset, "WheelsCriteria");
            }
			catch (System.Data.Common.DbException sqle)
			{
				// Show all errors
				ErrorLog.ShowErrors(sqle);
			}
            finally
			{
				sqlConnection1.Close();
			}

			return rowsAffected;
		}

        /// <summary>
        ///     This method will allow all of the wheel criteria based on the table to be updated in the database
        /// </summary>
        /// <param name="dataTable">A table where the wheel criteria in it will be used to update the database</param>
        /// <returns>The number of rows affected when the data is synced with the database</returns>
		public int Update(DataTable dataTable)
		{
		    if (!DatabaseSettings.MSSQL) return Update(TableAccess.Changes(dataTable));
			int rowsAffected = 0;

			try
			{
				sqlConnection1.Open();
				// With no table name, the adapter uses the table's own mappings. The table must be
				// named "WheelsCriteria" for the columns to map.
				rowsAffected = sqlDataAdapter1.Update(dataTable);
			}
			catch (System.Data.Common.DbException sqle)
			{
				// Show all errors
				ErrorLog.ShowErrors(sqle);
			}
			finally
			{
				sqlConnection1.Close();
			}

			return rowsAffected;
		}

		#endregion

		#region Update
        /// <summary>
        ///     This method will update the database with rows that are specified
        /// </summary>
        /// <param name="dataRows">The rows in the database to update</param>
        /// <returns>The number of rows affected by the update</returns>
		public int Update(DataRow[] dataRows)
		{
			int rowsAffected = 0;

            try
			{
                // The server branch hands the rows to the adapter in a single batch. The local
                // branch replays each row through the single-row methods.
                if (DatabaseSettings.MSSQL)
                {
                    this.sqlConnection1.Open();
			        rowsAffected = this.sqlDataAdapter1.Update(dataRows);
                }
                else
                {
                    if (dataRows == null)
			            throw new ArgumentNullException("wheelCriteria");

                    // Each element is cast to the typed row. A DataRow from any other table fails
                    // here with InvalidCastException.
                    foreach (DatasetOrderSubject.WheelsCriteriaRow row in dataRows)
                    {
                        DataRowState state = row.RowState;

                        // Only Added, Deleted and Modified rows are accepted. Unchanged or
                        // Detached rows reach the default case and stop the loop, so rows after
                        // them are not processed.
                        switch (state)
                        {
						    case DataRowState.Added:
							    // The id returned by Add is stored back into the row and the row is
							    // accepted, unless the insert failed (-1).
							    int newWheelCriteriaId = this.Add(row.Name, row.Comment, row.AxleCriteriaId,
							             row.RightWheel, row.MaxToe, row.MinToe,
							             row.MaxMaxTurnRight, row.MaxMaxTurnLeft, row.MinMaxTurnRight,
							             row.MinMaxTurnLeft, row.MaxCamber, row.MinCamber, row.MaxKPI,
							             row.MinKPI, row.MaxCaster, row.MinCaster, row.MaxTOOTLeft,
							             row.MaxTOOTRight, row.MinTOOTLeft, row.MinTOOTRight);
							    if (newWheelCriteriaId != -1)
							    {
							    	row.WheelCriteriaId = newWheelCriteriaId;
							    	row.AcceptChanges();
							    }
							    break;
						    case DataRowState.Deleted:
							    this.Delete(Convert.ToInt32(row["WheelCriteriaId", DataRowVersion.Original]));
							    break;
						    case DataRowState.Modified:
							    this.Update(row.WheelCriteriaId, row.Name, row.Comment, row.AxleCriteriaId,
							                row.RightWheel, row.MaxToe, row.MinToe,
							                row.MaxMaxTurnRight, row.MaxMaxTurnLeft, row.MinMaxTurnRight,
							                row.MinMaxTurnLeft, row.MaxCamber, row.MinCamber, row.MaxKPI,
							                row.MinKPI, row.MaxCaster, row.MinCaster, row.MaxTOOTLeft, row.MaxTOOTRight,
							                row.MinTOOTLeft, row.MinTOOTRight);
							    break;
						    default:
							    // A SQLiteException is shown by the database error handler
							    // below, and rows already handled in this
							    // loop stay written.
							    throw new SQLiteException("Invalid row state");
					    }

                    }

                    // The count is the number of rows given, not the number the database reports
                    // as changed.
                    rowsAffected = dataRows.Length;
                }
            }
			catch (System.Data.Common.DbException sqle)
			{
				// Show all errors
				ErrorLog.ShowErrors(sqle);
			}
			finally
			{
                // Only the server branch opened the shared connection, so only that branch closes
                // it here.
                if (DatabaseSettings.MSSQL)
                    this.sqlConnection1.Close();
            }

			return rowsAffected;
		}
		#endregion
	}
}
