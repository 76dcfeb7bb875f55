/*
 * Gives the program one vehicle data API over two stores, SQL Server and SQLite, choosing between
 * them by DatabaseSettings.MSSQL in the constructor and again in each call. Single-record methods
 * such as Add, Update, Delete, Find and GetAll pass the work to ds.VehiclesSql or
 * ds.VehiclesSQLite, with a new SqlConnection per call or the connection from
 * Ah.ConnectionManager. The DataSet, DataTable and DataRow methods go through the data adapters
 * built in the constructor, or through TableAccess on SQLite. Most database errors go to
 * ErrorLog.ShowErrors and become a default result such as -1, 0 or null instead of being thrown.
 * The SQL Server adapter and connection exist only if MSSQL was true at construction, so the
 * members that use them depend on the flag keeping that value for the instance's lifetime.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data.SQLite;

using Ah = CALVENIA.HomeBase.cs;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// API interface for Vehicle
    /// </summary>
    public class Vehicles : Component, Ah.IVehicles
    {
        /// <summary>
        /// These SQL Server fields are assigned only by InitializeComponent, which the constructor
        /// calls only when DatabaseSettings.MSSQL is true; otherwise they stay null.
        /// </summary>
        private SqlDataAdapter sqlDataAdapter1;
        private SqlCommand sqlSelectCommand1;
        private SqlCommand sqlInsertCommand1;
        private SqlCommand sqlUpdateCommand1;
        private SqlCommand sqlDeleteCommand1;
        private SqlConnection sqlConnection1;

        /// <summary>
        /// Requried designer variable.
        /// </summary>
        private System.ComponentModel.Container components;
        /// <summary>
        /// Constructor.
        /// </summary>
        public Vehicles(System.ComponentModel.IContainer container) : this()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            container.Add(this);
        }

        /// <summary>
        /// Instance of the SqLiteDataAdapter
        /// </summary>
        private SQLiteDataAdapter sqLiteDataAdapter1 = new SQLiteDataAdapter();
        /// <summary>
        /// Instance of the SqLiteSelectCommand
        /// </summary>
        private SQLiteCommand sqLiteSelectCommand1 = new SQLiteCommand();
        /// <summary>
        /// Instance of the SqLiteInsertCommand
        /// </summary>
        private SQLiteCommand sqLiteInsertCommand1 = new SQLiteCommand();
        /// <summary>
        /// Instance of the SqLiteUpdateCommand
        /// </summary>
        private SQLiteCommand sqLiteUpdateCommand1 = new SQLiteCommand();
        /// <summary>
        /// Instance of the SqLiteDeleteCommand
        /// </summary>
        private SQLiteCommand sqLiteDeleteCommand1 = new SQLiteCommand();
        /// <summary>
        /// Constructor.
        /// </summary>
        public Vehicles()
        {
            // The SQL Server fields are created only in this branch. When DatabaseSettings.MSSQL
            // is false, sqlDataAdapter1, sqlConnection1 and the sql commands stay null, so the
            // members that use them take their SQLite branch first.
            if (DatabaseSettings.MSSQL)
            {
                // This call is required by the Windows.Forms Designer.
                this.InitializeComponent();

                // AddWithKey makes Fill also bring primary key information into the DataSet
                // schema, so rows loaded here carry the key that the adapter's update and delete
                // commands match on.
                sqlDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

                // Passes a value from the connectionManager to the SqlConnection
                sqlConnection1.ConnectionString = Ah.ConnectionManager.ConnectionString;
            }
            else
            {
                // 
                // SqLiteSelectCommand1
                // 
                this.sqLiteSelectCommand1.CommandText = "SELECT VehicleId, VehicleType, RegNumber, OwnerId, ChassiNumber, RightHandDrive, Manufacturer, Model, ModelYear, VehicleCriteriaId, VIN FROM Vehicles";
                // Plain SQL text, unlike the stored procedures used on SQL Server; it lists the
                // same eleven columns that the table mappings below map.
                this.sqLiteSelectCommand1.CommandType = System.Data.CommandType.Text;
                // The select command runs on the connection handed out by ConnectionManager; the
                // single-record SQLite methods also use a connection from GetSqLiteConnection
                // instead of opening their own.
                this.sqLiteSelectCommand1.Connection = Ah.ConnectionManager.GetSqLiteConnection();
                // 
                // SqLiteDataAdapter1
                // 
                this.sqLiteDataAdapter1.DeleteCommand = this.sqLiteDeleteCommand1;
                // The SQLite insert, update and delete commands are attached to the adapter here,
                // but this constructor gives them no command text; the SQLite write paths below go
                // through TableAccess or ds.VehiclesSQLite instead.
                this.sqLiteDataAdapter1.InsertCommand = this.sqLiteInsertCommand1;
                this.sqLiteDataAdapter1.SelectCommand = this.sqLiteSelectCommand1;
                // Every column maps to the same name, so filled DataTables keep the database
                // column names, which the typed VehiclesRow accessors used further down read from.
                this.sqLiteDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "Vehicles", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("VehicleId", "VehicleId"),
                        new System.Data.Common.DataColumnMapping("VehicleType", "VehicleType"),
                        new System.Data.Common.DataColumnMapping("RegNumber", "RegNumber"),
                        new System.Data.Common.DataColumnMapping("OwnerId", "OwnerId"),
                        new System.Data.Common.DataColumnMapping("ChassiNumber", "ChassiNumber"),
                        new System.Data.Common.DataColumnMapping("RightHandDrive", "RightHandDrive"),
                        new System.Data.Common.DataColumnMapping("Manufacturer", "Manufacturer"),
                        new System.Data.Common.DataColumnMapping("Model", "Model"),
                        new System.Data.Common.DataColumnMapping("ModelYear", "ModelYear"),
                        new System.Data.Common.DataColumnMapping("VehicleCriteriaId", "VehicleCriteriaId"),
                        new System.Data.Common.DataColumnMapping("VIN", "VIN")})});
                this.sqLiteDataAdapter1.UpdateCommand = this.sqLiteUpdateCommand1;
                // Hooks up the handler that marks inserted rows as skipped, matching what the SQL
                // Server adapter does in InitializeComponent.
                this.sqLiteDataAdapter1.RowUpdated += new EventHandler<System.Data.Common.RowUpdatedEventArgs>(sqLiteDataAdapter1_RowUpdated);
                // Same schema behaviour as on the SQL Server branch, so Fill produces a keyed
                // table on either store.
                this.sqLiteDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
            }
        }

        /// <summary>
        /// Event to prevent insert events as insert should always be preformed
        /// by using the insert or add methods.
        /// </summary>
        private void sqLiteDataAdapter1_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e)
        {
            // RowUpdated fires after the adapter has run the statement for a row; only insert
            // statements are singled out here.
            if (e.StatementType == System.Data.StatementType.Insert)
            {
                // SkipCurrentRow tells the adapter to stop its further handling of this row and go
                // on with the next one, so adapter-driven inserts are not followed up the way
                // updates and deletes are.
                e.Status = System.Data.UpdateStatus.SkipCurrentRow;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when Dispose comes from an explicit call (disposing
            // true) and a container was created; the base Component then does its own cleanup.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designer Code
        /// <summary>
        /// Builds the SQL Server adapter and its four commands, all stored procedures on the shared
        /// sqlConnection1. Delete passes the Original row version of every column, and update
        /// passes both current values and Original values, so the procedures get the values as
        /// loaded next to the new ones; insert passes only current values. Each command also
        /// declares a RETURN_VALUE parameter. The connection string is set by the constructor after
        /// this runs.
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
            new System.Data.Common.DataTableMapping("Table", "Vehicles", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("VehicleId", "VehicleId"),
                        new System.Data.Common.DataColumnMapping("VehicleType", "VehicleType"),
                        new System.Data.Common.DataColumnMapping("RegNumber", "RegNumber"),
                        new System.Data.Common.DataColumnMapping("OwnerId", "OwnerId"),
                        new System.Data.Common.DataColumnMapping("ChassiNumber", "ChassiNumber"),
                        new System.Data.Common.DataColumnMapping("RightHandDrive", "RightHandDrive"),
                        new System.Data.Common.DataColumnMapping("Manufacturer", "Manufacturer"),
                        new System.Data.Common.DataColumnMapping("Model", "Model"),
                        new System.Data.Common.DataColumnMapping("ModelYear", "ModelYear"),
                        new System.Data.Common.DataColumnMapping("VehicleCriteriaId", "VehicleCriteriaId"),
                        new System.Data.Common.DataColumnMapping("VIN", "VIN")})});
            this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
            this.sqlDataAdapter1.RowUpdated += sqlDataAdapter1_RowUpdated;
            // 
            // sqlDeleteCommand1
            // 
            this.sqlDeleteCommand1.CommandText = "[spnet_VehiclesDeleteCommand]";
            this.sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlDeleteCommand1.Connection = this.sqlConnection1;
            this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@Original_VehicleId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "VehicleId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ChassiNumber", System.Data.SqlDbType.NVarChar, 30, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ChassiNumber", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Manufacturer", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Manufacturer", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Model", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Model", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ModelYear", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ModelYear", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_OwnerId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "OwnerId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_RegNumber", System.Data.SqlDbType.NVarChar, 30, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "RegNumber", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_RightHandDrive", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "RightHandDrive", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_VIN", System.Data.SqlDbType.NVarChar, 30, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "VIN", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_VehicleCriteriaId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "VehicleCriteriaId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_VehicleType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "VehicleType", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = "[spnet_VehiclesInsertCommand]";
            this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlInsertCommand1.Connection = this.sqlConnection1;
            this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@VehicleType", System.Data.SqlDbType.Int, 4, "VehicleType"),
            new System.Data.SqlClient.SqlParameter("@RegNumber", System.Data.SqlDbType.NVarChar, 30, "RegNumber"),
            new System.Data.SqlClient.SqlParameter("@OwnerId", System.Data.SqlDbType.Int, 4, "OwnerId"),
            new System.Data.SqlClient.SqlParameter("@ChassiNumber", System.Data.SqlDbType.NVarChar, 30, "ChassiNumber"),
            new System.Data.SqlClient.SqlParameter("@RightHandDrive", System.Data.SqlDbType.Bit, 1, "RightHandDrive"),
            new System.Data.SqlClient.SqlParameter("@Manufacturer", System.Data.SqlDbType.NVarChar, 50, "Manufacturer"),
            new System.Data.SqlClient.SqlParameter("@Model", System.Data.SqlDbType.NVarChar, 50, "Model"),
            new System.Data.SqlClient.SqlParameter("@ModelYear", System.Data.SqlDbType.DateTime, 8, "ModelYear"),
            new System.Data.SqlClient.SqlParameter("@VehicleCriteriaId", System.Data.SqlDbType.Int, 4, "VehicleCriteriaId"),
            new System.Data.SqlClient.SqlParameter("@VIN", System.Data.SqlDbType.NVarChar, 30, "VIN")});
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = "[spnet_VehiclesSelectCommand]";
            this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlSelectCommand1.Connection = this.sqlConnection1;
            this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null)});
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = "[spnet_VehiclesUpdateCommand]";
            this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlUpdateCommand1.Connection = this.sqlConnection1;
            this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@VehicleType", System.Data.SqlDbType.Int, 4, "VehicleType"),
            new System.Data.SqlClient.SqlParameter("@RegNumber", System.Data.SqlDbType.NVarChar, 30, "RegNumber"),
            new System.Data.SqlClient.SqlParameter("@OwnerId", System.Data.SqlDbType.Int, 4, "OwnerId"),
            new System.Data.SqlClient.SqlParameter("@ChassiNumber", System.Data.SqlDbType.NVarChar, 30, "ChassiNumber"),
            new System.Data.SqlClient.SqlParameter("@RightHandDrive", System.Data.SqlDbType.Bit, 1, "RightHandDrive"),
            new System.Data.SqlClient.SqlParameter("@Manufacturer", System.Data.SqlDbType.NVarChar, 50, "Manufacturer"),
            new System.Data.SqlClient.SqlParameter("@Model", System.Data.SqlDbType.NVarChar, 50, "Model"),
            new System.Data.SqlClient.SqlParameter("@ModelYear", System.Data.SqlDbType.DateTime, 8, "ModelYear"),
            new System.Data.SqlClient.SqlParameter("@VehicleCriteriaId", System.Data.SqlDbType.Int, 4, "VehicleCriteriaId"),
            new System.Data.SqlClient.SqlParameter("@VIN", System.Data.SqlDbType.NVarChar, 30, "VIN"),
            new System.Data.SqlClient.SqlParameter("@Original_VehicleId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "VehicleId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ChassiNumber", System.Data.SqlDbType.NVarChar, 30, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ChassiNumber", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Manufacturer", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Manufacturer", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Model", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Model", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ModelYear", System.Data.SqlDbType.DateTime, 8, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "ModelYear", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_OwnerId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "OwnerId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_RegNumber", System.Data.SqlDbType.NVarChar, 30, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "RegNumber", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_RightHandDrive", System.Data.SqlDbType.Bit, 1, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "RightHandDrive", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_VIN", System.Data.SqlDbType.NVarChar, 30, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "VIN", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_VehicleCriteriaId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "VehicleCriteriaId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_VehicleType", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "VehicleType", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@VehicleId", System.Data.SqlDbType.Int, 4, "VehicleId")});
        }
        #endregion

        #region IVehicles Members
        #region Original
        /// <summary>
        /// Adds a Vehicle with the given information to the database
        /// </summary>
        /// <param name="vehicleType">VehicleType</param>
        /// <param name="regNumber">RegNumber</param>
        /// <param name="ownerId">OwnerId</param>
        /// <param name="chassiNumber">ChassiNumber</param>
        /// <param name="rightHandDrive">RightHandDrive</param>
        /// <param name="manufacturer">Manufacturer</param>
        /// <param name="model">Model</param>
        /// <param name="modelYear">ModelYear</param>
        /// <param name="vehicleCriteriaId">VehicleCriteriaId</param>
        /// <param name="vIN">VIN</param>
        /// <returns>returns new primary key if successful, returns 0 if no record inserted and returns -1 on error.</returns>
        public int Add(int vehicleType, string regNumber, int ownerId, string chassiNumber, bool rightHandDrive, string manufacturer, string model, DateTime modelYear, int vehicleCriteriaId, string vIN)
        {
            // -1 is the error result: it stays unchanged if either catch below runs, so a caller
            // can tell a failure from the insert's own result.
            int val = -1;
            try
            {
                // The flag is read on every call, not cached, so this method follows the current
                // setting even if it differs from the one the constructor saw.
                if (DatabaseSettings.MSSQL)
                {
                    // A new SqlConnection is opened for this one insert and disposed by the using
                    // block, independent of sqlConnection1.
                    using (SqlConnection conn = new SqlConnection(Ah.ConnectionManager.ConnectionString))
                    {
                        conn.Open();
                        // The result of the insert is returned as is; the null passed last goes
                        // into the helper's final parameter.
                        val = ds.VehiclesSql.Insert(vehicleType, regNumber, ownerId, chassiNumber, rightHandDrive, manufacturer, model, modelYear, vehicleCriteriaId, vIN, conn, null);
                    }
                }
                else
                {
                    // The SQLite connection comes from ConnectionManager and is not disposed here,
                    // so its lifetime stays with whatever manages it.
                    val = ds.VehiclesSQLite.Insert(vehicleType, regNumber, ownerId, chassiNumber, rightHandDrive, manufacturer, model, modelYear, vehicleCriteriaId, vIN, Ah.ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException ee)
            {
                // A database error is shown through ErrorLog and swallowed, so the caller sees
                // only -1.
                ErrorLog.ShowErrors(ee);
            }
            catch (Exception ee)
            {
                // Unlike the other single-record methods, Add also catches non-database
                // exceptions, so any failure during the insert returns -1.
                ErrorLog.ShowErrors(ee);
            }
            return val;
        }
        /// <summary>
        /// Adds a Vehicle with the gicven information to the database
        /// </summary>
        /// <param name="vehicle">Vehicle</param>
        /// <returns>returns new primary key if successful, returns 0 if no record inserted and returns -1 on error.</returns>
        public int Add(Ah.Vehicle vehicle)
        {
            // A null vehicle is a caller error and is thrown instead of being logged like the
            // database errors.
            if (vehicle == null)
            {
                throw new ArgumentNullException("vehicle");
            }

            // The result is written back into the object whatever it is, so after a failed insert
            // vehicle.VehicleId holds -1; for example a new vehicle with VehicleId 0 ends up with
            // VehicleId -1 if the insert throws.
            vehicle.VehicleId = this.Add(vehicle.VehicleType, vehicle.RegNumber, vehicle.OwnerId, vehicle.ChassiNumber, vehicle.RightHandDrive, vehicle.Manufacturer, vehicle.Model, vehicle.ModelYear, vehicle.VehicleCriteriaId, vehicle.VIN);

            // Returns the same value that was just stored on the vehicle, so the caller can use
            // either one.
            return vehicle.VehicleId;
        }
        /// <summary>
        /// Modifies an existing record with the given information using the primary key.
        /// </summary>
        /// <param name="vehicleId">VehicleId (primary key)</param>
        /// <param name="vehicleType">VehicleType</param>
        /// <param name="regNumber">RegNumber</param>
        /// <param name="ownerId">OwnerId</param>
        /// <param name="chassiNumber">ChassiNumber</param>
        /// <param name="rightHandDrive">RightHandDrive</param>
        /// <param name="manufacturer">Manufacturer</param>
        /// <param name="model">Model</param>
        /// <param name="modelYear">ModelYear</param>
        /// <param name="vehicleCriteriaId">VehicleCriteriaId</param>
        /// <param name="vIN">VIN</param>
        public void Update(int vehicleId, int vehicleType, string regNumber, int ownerId, string chassiNumber, bool rightHandDrive, string manufacturer, string model, DateTime modelYear, int vehicleCriteriaId, string vIN)
        {
            // Database errors from either path are caught here; other errors reach the caller.
            try
            {
                // Same store choice as Add; the SQL Server path opens its own short-lived
                // connection.
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection conn = new SqlConnection(Ah.ConnectionManager.ConnectionString))
                    {
                        conn.Open();
                        // The row to change is identified by vehicleId; nothing is returned, so
                        // the caller cannot see how many rows were affected.
                        ds.VehiclesSql.Update(vehicleId, vehicleType, regNumber, ownerId, chassiNumber, rightHandDrive, manufacturer, model, modelYear, vehicleCriteriaId, vIN, conn, null);
                    }
                }
                else
                {
                    // Uses the shared SQLite connection from ConnectionManager without disposing
                    // it.
                    ds.VehiclesSQLite.Update(vehicleId, vehicleType, regNumber, ownerId, chassiNumber, rightHandDrive, manufacturer, model, modelYear, vehicleCriteriaId, vIN, Ah.ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException ee)
            {
                // After a database error the method just returns; the caller gets no sign that the
                // update failed apart from what ErrorLog shows.
                ErrorLog.ShowErrors(ee);
            }
        }

        /// <summary>
        /// SQL Server counterpart of the SQLite RowUpdated handler, wired to sqlDataAdapter1 in
        /// InitializeComponent.
        /// </summary>
        private void sqlDataAdapter1_RowUpdated(object sender, System.Data.SqlClient.SqlRowUpdatedEventArgs e)
        {
            // Only rows whose statement was an insert are affected; updated and deleted rows are
            // handled as usual by the adapter.
            if (e.StatementType == System.Data.StatementType.Insert)
            {
                // Marks the inserted row as skipped so the adapter moves on without its further
                // handling of that row.
                e.Status = System.Data.UpdateStatus.SkipCurrentRow;
            }
        }

        /// <summary>
        /// Modifies an existing record with the given information using the primary key.
        /// </summary>
        /// <param name="vehicle">Vehicle</param>
        public void Update(Ah.Vehicle vehicle)
        {
            // Null is rejected before any database work, as in Add(Ah.Vehicle).
            if (vehicle == null)
            {
                throw new ArgumentNullException("vehicle");
            }

            // Every field is sent, including VehicleId as the key, so unchanged fields are written
            // back with their current values.
            this.Update(vehicle.VehicleId, vehicle.VehicleType, vehicle.RegNumber, vehicle.OwnerId, vehicle.ChassiNumber, vehicle.RightHandDrive, vehicle.Manufacturer, vehicle.Model, vehicle.ModelYear, vehicle.VehicleCriteriaId, vehicle.VIN);
        }

        /// <summary>
        /// Deletes the record from the database using the primary key.
        /// </summary>
        /// <param name="VehicleId">VehicleId</param>
        public void Delete(int VehicleId)
        {
            // Only database errors are handled. A missing id is not reported here.
            try
            {
                // On SQL Server a new connection is opened and disposed for the delete; on SQLite
                // the shared one is used.
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection conn = new SqlConnection(Ah.ConnectionManager.ConnectionString))
                    {
                        conn.Open();
                        // Only the key is passed; the null last argument fills the helper's final
                        // parameter.
                        ds.VehiclesSql.Delete(VehicleId, conn, null);
                    }
                }
                else
                {
                    // Same delete through the SQLite helper on the ConnectionManager connection.
                    ds.VehiclesSQLite.Delete(VehicleId, Ah.ConnectionManager.GetSqLiteConnection(), null);
                }
            }
            catch (System.Data.Common.DbException ee)
            {
                // A database error is logged and swallowed; Delete returns normally either way.
                ErrorLog.ShowErrors(ee);
            }
        }
        /// <summary>
        /// Finds the first Vehicle using the primary key.
        /// </summary>
        /// <param name="VehicleId">VehicleId</param>
        /// <returns>returns a instance of Vehicle if successful and null if no record found.</returns>
        public Ah.Vehicle Find(int VehicleId)
        {
            // The result stays null when the reader has no rows or a database error is caught.
            Ah.Vehicle val = null;
            // Only DbException is caught here, so other failures, such as a conversion error in
            // one of the Convert calls, reach the caller.
            try
            {
                // Both branches fill a Vehicle the same way, column by column, from a reader
                // returned by the store's Select helper.
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection conn = new SqlConnection(Ah.ConnectionManager.ConnectionString))
                    {
                        conn.Open();
                        // The reader is disposed before its connection, as the nested using blocks
                        // close in reverse order.
                        using (SqlDataReader dr = ds.VehiclesSql.Select(VehicleId, conn, null))
                        {
                            // The Vehicle is created only when the reader has rows, so an id with
                            // no match returns null and not an empty object.
                            if (dr.HasRows)
                            {
                                val = new Ah.Vehicle();
                                // If more than one row comes back, each row overwrites the fields
                                // of the same object, so the values of the last row read win.
                                while (dr.Read())
                                {
                                    // Columns that are DBNull are skipped, leaving that property
                                    // at the value a new Vehicle starts with.
                                    if (dr["VehicleId"] != System.DBNull.Value)
                                    {
                                        val.VehicleId = Convert.ToInt32(dr["VehicleId"]);
                                    }
                                    if (dr["VehicleType"] != System.DBNull.Value)
                                    {
                                        val.VehicleType = Convert.ToInt32(dr["VehicleType"]);
                                    }
                                    if (dr["RegNumber"] != System.DBNull.Value)
                                    {
                                        val.RegNumber = Convert.ToString(dr["RegNumber"]);
                                    }
                                    if (dr["OwnerId"] != System.DBNull.Value)
                                    {
                                        val.OwnerId = Convert.ToInt32(dr["OwnerId"]);
                                    }
                                    if (dr["ChassiNumber"] != System.DBNull.Value)
                                    {
                                        val.ChassiNumber = Convert.ToString(dr["ChassiNumber"]);
                                    }
                                    if (dr["RightHandDrive"] != System.DBNull.Value)
                                    {
                                        val.RightHandDrive = Convert.ToBoolean(dr["RightHandDrive"]);
                                    }
                                    if (dr["Manufacturer"] != System.DBNull.Value)
                                    {
                                        val.Manufacturer = Convert.ToString(dr["Manufacturer"]);
                                    }
                                    if (dr["Model"] != System.DBNull.Value)
                                    {
                                        val.Model = Convert.ToString(dr["Model"]);
                                    }
                                    if (dr["ModelYear"] != System.DBNull.Value)
                                    {
                                        // ModelYear is converted to DateTime on both stores; on
                                        // SQLite this relies on Convert.ToDateTime accepting
                                        // whatever the column holds.
                                        val.ModelYear = Convert.ToDateTime(dr["ModelYear"]);
                                    }
                                    if (dr["VehicleCriteriaId"] != System.DBNull.Value)
                                    {
                                        val.VehicleCriteriaId = Convert.ToInt32(dr["VehicleCriteriaId"]);
                                    }
                                    if (dr["VIN"] != System.DBNull.Value)
                                    {
                                        val.VIN = Convert.ToString(dr["VIN"]);
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // On SQLite only the reader is disposed, not the connection from
                    // ConnectionManager.
                    using (SQLiteDataReader dr = ds.VehiclesSQLite.Select(VehicleId, Ah.ConnectionManager.GetSqLiteConnection(), null))
                    {
                        // Same rule as on SQL Server: no rows means val stays null.
                        if (dr.HasRows)
                        {
                            val = new Ah.Vehicle();
                            // As above, several matching rows would leave the last row's values in
                            // the single Vehicle.
                            while (dr.Read())
                            {
                                if (dr["VehicleId"] != System.DBNull.Value)
                                {
                                    val.VehicleId = Convert.ToInt32(dr["VehicleId"]);
                                }
                                if (dr["VehicleType"] != System.DBNull.Value)
                                {
                                    val.VehicleType = Convert.ToInt32(dr["VehicleType"]);
                                }
                                if (dr["RegNumber"] != System.DBNull.Value)
                                {
                                    val.RegNumber = Convert.ToString(dr["RegNumber"]);
                                }
                                if (dr["OwnerId"] != System.DBNull.Value)
                                {
                                    val.OwnerId = Convert.ToInt32(dr["OwnerId"]);
                                }
                                if (dr["ChassiNumber"] != System.DBNull.Value)
                                {
                                    val.ChassiNumber = Convert.ToString(dr["ChassiNumber"]);
                                }
                                if (dr["RightHandDrive"] != System.DBNull.Value)
                                {
                                    val.RightHandDrive = Convert.ToBoolean(dr["RightHandDrive"]);
                                }
                                if (dr["Manufacturer"] != System.DBNull.Value)
                                {
                                    val.Manufacturer = Convert.ToString(dr["Manufacturer"]);
                                }
                                if (dr["Model"] != System.DBNull.Value)
                                {
                                    val.Model = Convert.ToString(dr["Model"]);
                                }
                                if (dr["ModelYear"] != System.DBNull.Value)
                                {
                                    val.ModelYear = Convert.ToDateTime(dr["ModelYear"]);
                                }
                                if (dr["VehicleCriteriaId"] != System.DBNull.Value)
                                {
                                    val.VehicleCriteriaId = Convert.ToInt32(dr["VehicleCriteriaId"]);
                                }
                                if (dr["VIN"] != System.DBNull.Value)
                                {
                                    val.VIN = Convert.ToString(dr["VIN"]);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException ee)
            {
                // A database error also leaves val null, so null cannot tell a missing vehicle
                // from a failed query.
                ErrorLog.ShowErrors(ee);
            }
            return val;
        }
        /// <summary>
        /// Fills the given DataSet with all the records in the Vehicles table.
        /// </summary>
        /// <returns>returns number of records filled if successful and 0 if no record found or error</returns>
        public int Fill(System.Data.DataSet dataset)
        {
            // 0 is returned both for an empty table and after a caught database error.
            int val = 0;
            // Fill works through the adapters built in the constructor, so it needs the flag to
            // match its value at construction.
            try
            {
                if (DatabaseSettings.MSSQL)
                {
                    // SqlDataAdapter.Fill opens and closes sqlConnection1 itself when the
                    // connection is closed, which is why there is no explicit Open here.
                    val = sqlDataAdapter1.Fill(dataset, "Vehicles");
                }
                else
                {
                    // Fills a table named Vehicles in the given DataSet using the SQLite select
                    // command built in the constructor.
                    val = sqLiteDataAdapter1.Fill(dataset, "Vehicles");
                }
            }
            catch (System.Data.Common.DbException ee)
            {
                // After a caught database error, any partial count is not returned; the result is
                // 0.
                ErrorLog.ShowErrors(ee);
            }
            return val;
        }
        /// <summary>
        /// Gets the number of records in the Vehicles table
        /// </summary>
        /// <returns>returns number of records if successful or 0 if no record found or error</returns>
        public int GetNumberOfVehicles()
        {
            // On SQLite the count comes from a plain COUNT(*) through TableAccess.Lite, with 0
            // passed as its second argument; the SQL Server code below is never reached then.
            if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => Convert.ToInt32(DatabaseUtility.ExecuteScalar(c, null, "SELECT COUNT(*) FROM Vehicles")), 0);
            // 0 is the result for an error and also when the stored procedure returns no row.
            int val = 0;
            try
            {
                // Uses the shared sqlConnection1, opened here and closed in the finally block, so
                // the connection does not stay open after the method.
                sqlConnection1.Open();
                // The count comes from the stored procedure spman_VehiclesCount, not from the
                // adapter's select command.
                SqlCommand comm = new SqlCommand("spman_VehiclesCount", sqlConnection1);
                comm.CommandType = System.Data.CommandType.StoredProcedure;
                comm.ExecuteNonQuery();
                // SingleResult limits the reader to the first result set; the count is read from
                // its first column.
                using (SqlDataReader reader = comm.ExecuteReader(System.Data.CommandBehavior.SingleResult))
                {
                    // If the reader has no row, val stays 0.
                    if (reader.Read())
                    {
                        // GetInt32 needs the first column to be an int; another type throws, and
                        // that exception is not a DbException.
                        val = reader.GetInt32(0);
                    }
                }
            }
            catch (System.Data.Common.DbException ee)
            {
                // A caught database error leaves the result at 0.
                ErrorLog.ShowErrors(ee);
            }
            finally
            {
                // Close runs whether or not the query succeeded, so the shared connection is
                // closed for the next method that opens it.
                sqlConnection1.Close();
            }
            return val;
        }

        /// <summary>
        /// Gets an array of all the Vehicles in the Vehicles table
        /// </summary>
        public Ah.Vehicle[] GetAll()
        {
            // On SQLite all rows are read through TableAccess.ReadAll from
            // ds.VehiclesSQLite.SelectAll, with an empty array passed as the second argument to
            // TableAccess.Lite.
            if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => TableAccess.ReadAll<Ah.Vehicle>(ds.VehiclesSQLite.SelectAll(c, null)), new Ah.Vehicle[0]);
            // Rows are collected in an ArrayList and turned into a typed array at the end, so an
            // empty table gives an empty array, never null.
            ArrayList vehicleNorvedex = new ArrayList();
            try
            {
                // A new SqlConnection is opened for this read and disposed when the using block
                // ends.
                using (SqlConnection conn = new SqlConnection(Ah.ConnectionManager.ConnectionString))
                {
                    conn.Open();
                    // The reader is closed before the connection by the nested using blocks.
                    using (SqlDataReader dr = ds.VehiclesSql.SelectAll(conn, null))
                    {
                        // Each Read moves to the next row; the loop ends after the last one.
                        while (dr.Read())
                        {
                            Ah.Vehicle vehicle = new Ah.Vehicle();
                            // As in Find, DBNull columns leave the property at the value a new
                            // Vehicle starts with.
                            if (dr["VehicleId"] != System.DBNull.Value)
                            {
                                vehicle.VehicleId = Convert.ToInt32(dr["VehicleId"]);
                            }
                            if (dr["VehicleType"] != System.DBNull.Value)
                            {
                                vehicle.VehicleType = Convert.ToInt32(dr["VehicleType"]);
                            }
                            if (dr["RegNumber"] != System.DBNull.Value)
                            {
                                vehicle.RegNumber = Convert.ToString(dr["RegNumber"]);
                            }
                            if (dr["OwnerId"] != System.DBNull.Value)
                            {
                                vehicle.OwnerId = Convert.ToInt32(dr["OwnerId"]);
                            }
                            if (dr["ChassiNumber"] != System.DBNull.Value)
                            {
                                vehicle.ChassiNumber = Convert.ToString(dr["ChassiNumber"]);
                            }
                            if (dr["RightHandDrive"] != System.DBNull.Value)
                            {
                                vehicle.RightHandDrive = Convert.ToBoolean(dr["RightHandDrive"]);
                            }
                            if (dr["Manufacturer"] != System.DBNull.Value)
                            {
                                vehicle.Manufacturer = Convert.ToString(dr["Manufacturer"]);
                            }
                            if (dr["Model"] != System.DBNull.Value)
                            {
                                vehicle.Model = Convert.ToString(dr["Model"]);
                            }
                            if (dr["ModelYear"] != System.DBNull.Value)
                            {
                                vehicle.ModelYear = Convert.ToDateTime(dr["ModelYear"]);
                            }
                            if (dr["VehicleCriteriaId"] != System.DBNull.Value)
                            {
                                vehicle.VehicleCriteriaId = Convert.ToInt32(dr["VehicleCriteriaId"]);
                            }
                            if (dr["VIN"] != System.DBNull.Value)
                            {
                                vehicle.VIN = Convert.ToString(dr["VIN"]);
                            }
                            // Each row gets its own Vehicle, unlike Find. On a caught database error
                            // the rows read so far are still returned.
                            vehicleNorvedex.Add(vehicle);
                        }
                    }
                }
            }
            catch (System.Data.Common.DbException ee)
            {
                // The error is logged and the list keeps what was added before it.
                ErrorLog.ShowErrors(ee);
            }
            // ToArray with the element type builds an Ah.Vehicle[] that the cast can accept; a
            // plain ToArray would give object[].
            return (Ah.Vehicle[])vehicleNorvedex.ToArray(typeof(Ah.Vehicle));
        }
        #endregion

        #region Updated

        /// <summary>
        /// Gets the number of records inserted and/or modified using the given DataSet.
        /// </summary>
        /// <returns>returns number of records affected if successful and 0 if no records inserted/modified or error</returns>
        public int Update(System.Data.DataSet dataset)
        {
            // On SQLite the changed rows of the Vehicles table are collected with
            // TableAccess.Changes and written with TableAccess.Write; the null check below applies
            // only to the SQL Server path.
            if (!DatabaseSettings.MSSQL) return TableAccess.Write(TableAccess.Changes(dataset, "Vehicles"), "Vehicles");
            // A null dataset is a caller error and is thrown, not logged.
            if (dataset == null)
            {
                throw new ArgumentNullException("dataset");
            }

            // 0 is returned both when nothing changed and after a caught database error.
            int val = 0;
            try
            {
                // The shared connection is opened explicitly, so the adapter uses it as it is and
                // leaves it open; the finally block closes it.
                sqlConnection1.Open();
                // The adapter runs the insert, update or delete stored procedure for each changed
                // row in the DataSet's Vehicles table; inserted rows are marked as skipped by
                // sqlDataAdapter1_RowUpdated.
                val = sqlDataAdapter1.Update(dataset, "Vehicles");
            }
            catch (System.Data.Common.DbException ee)
            {
                // On error the result stays 0 even if some rows were already written before the
                // failure.
                ErrorLog.ShowErrors(ee);
            }
            finally
            {
                // Closes the shared connection on every path so the next call can open it again.
                sqlConnection1.Close();
            }
            return val;
        }
        /// <summary>
        /// Gets the number of records inserted and/or modified using the given DataTable.
        /// </summary>
        /// <returns>returns number of records affected if successful and 0 if no records inserted/modified or error</returns>
        public int Update(System.Data.DataTable dataTable)
        {
            // SQLite takes the same TableAccess route as the DataSet overload, but with the
            // changes of this table; there is no null check on either path.
            if (!DatabaseSettings.MSSQL) return TableAccess.Write(TableAccess.Changes(dataTable), "Vehicles");
            // Result rule as in the DataSet overload: 0 for nothing changed or a caught database
            // error.
            int val = 0;
            try
            {
                // Explicit open of the shared connection, closed again in finally.
                sqlConnection1.Open();
                // Updates the rows of this table directly, whatever its table name.
                val = sqlDataAdapter1.Update(dataTable);
            }
            catch (System.Data.Common.DbException ee)
            {
                // A database error is logged and the method returns 0.
                ErrorLog.ShowErrors(ee);
            }
            finally
            {
                // Closed on every path, as in the other adapter-based methods.
                sqlConnection1.Close();
            }
            return val;
        }

        /// <summary>
        /// Gets the number of records inserted and/or modifed using the given DataRows
        /// </summary>
        /// <param name="dataRows"></param>
        /// <returns></returns>
        public int Update(System.Data.DataRow[] dataRows)
        {
            // 0 stays the result unless every row is processed.
            int val = 0;
            try
            {
                // SQL Server sends the rows to the adapter; SQLite writes them one at a time
                // through the single-record Update.
                if (DatabaseSettings.MSSQL)
                {
                    // The shared connection is opened only on this branch, and the finally block
                    // closes it only on this branch.
                    sqlConnection1.Open();
                    // The adapter runs the matching stored procedure for each row by its state.
                    val = sqlDataAdapter1.Update(dataRows);
                }
                else
                {
                    // Each row is cast to the typed VehiclesRow; a row of another type throws
                    // InvalidCastException, which the catch below does not handle.
                    foreach (Ah.DataSets.DatasetOrderSubject.VehiclesRow dr in dataRows)
                    {
                        // Only Modified rows are accepted on SQLite; the row state is not changed
                        // here, so the rows still count as modified afterwards.
                        if (dr.RowState == System.Data.DataRowState.Modified)
                        {
                            // Each call opens no transaction, so rows updated before a later
                            // failure stay written.
                            this.Update(dr.VehicleId, dr.VehicleType, dr.RegNumber, dr.OwnerId, dr.ChassiNumber, dr.RightHandDrive, dr.Manufacturer, dr.Model, dr.ModelYear, dr.VehicleCriteriaId, dr.VIN);
                        }
                        else
                        {
                            // This SQLiteException is shown by the catch below.
                            throw new System.Data.SQLite.SQLiteException("Invalid row state");
                        }
                    }
                    // Reached only if every row was Modified, so the result equals the array
                    // length; for example 3 modified rows give 3, but 3 rows where the second is
                    // Added update only the first and return 0.
                    val = dataRows.Length;
                }
            }
            catch (System.Data.Common.DbException ee)
            {
                // Catches both SQL Server errors and the SQLiteException raised for a row in
                // another state, logging them and keeping 0.
                ErrorLog.ShowErrors(ee);
            }
            finally
            {
                // The SQLite branch never opens sqlConnection1, so it is closed only on SQL
                // Server.
                if (DatabaseSettings.MSSQL)
                {
                    sqlConnection1.Close();
                }
            }
            // The result is the adapter count on SQL Server or the number of rows on SQLite.
            return val;
        }
        /// <summary>
        /// Adds a Vehicle with the gicven information to the database
        /// </summary>
        /// <param name="dataRows">Vehicle</param>
        /// <param name="vehicleIds">Map of primary keys.</param>
        /// <returns>returns new primary key if successful, returns 0 if no record inserted and returns -1 on error.</returns>
        public int Add(System.Data.DataRow[] dataRows, ref Dictionary<int, int> vehicleIds)
        {
            // 0 is the result when nothing was processed or an error was caught.
            int val = 0;
            // The caller's dictionary is always replaced by a new one, so any keys it held before
            // are dropped.
            vehicleIds = new Dictionary<int, int>();
            try
            {
                // On SQL Server the adapter runs the inserts, and the key map below is never
                // filled, so vehicleIds comes back empty on this branch.
                if (DatabaseSettings.MSSQL)
                {
                    // The shared connection is opened for the adapter and closed in finally on
                    // this branch only.
                    sqlConnection1.Open();
                    // The rows go through the adapter like any other change, with
                    // sqlDataAdapter1_RowUpdated marking inserted rows as skipped.
                    val = sqlDataAdapter1.Update(dataRows);
                }
                else
                {
                    // As in Update(DataRow[]), each row must be a VehiclesRow or the cast throws
                    // an exception that is not caught here.
                    foreach (Ah.DataSets.DatasetOrderSubject.VehiclesRow dr in dataRows)
                    {
                        // Only Added rows are inserted; any other state ends the loop with the
                        // exception below.
                        if (dr.RowState == System.Data.DataRowState.Added)
                        {
                            // add row and get primary key
                            int newKey = this.Add(dr.VehicleType, dr.RegNumber, dr.OwnerId, dr.ChassiNumber, dr.RightHandDrive, dr.Manufacturer, dr.Model, dr.ModelYear, dr.VehicleCriteriaId, dr.VIN);

                            // add the actual and new key to the return variable
                            vehicleIds[dr.VehicleId] = newKey;
                        }
                        else
                        {
                            // Shown by the catch below; rows inserted before this one stay in the
                            // database, and their keys stay in vehicleIds.
                            throw new System.Data.SQLite.SQLiteException("Invalid row state");
                        }
                    }
                    // Reached only if every row was Added; for example two added rows with
                    // VehicleIds -1 and -2 whose inserts return 17 and 18 leave vehicleIds as {-1:
                    // 17, -2: 18} and return 2. A failed insert maps its row to -1, and two rows
                    // with the same VehicleId keep only the later key.
                    val = dataRows.Length;
                }
            }
            catch (System.Data.Common.DbException ee)
            {
                // Logs the error; the result stays 0 even if some rows were inserted first.
                ErrorLog.ShowErrors(ee);
            }
            finally
            {
                // Only the SQL Server branch opened sqlConnection1, so only it closes it.
                if (DatabaseSettings.MSSQL)
                {
                    sqlConnection1.Close();
                }
            }
            // The number of rows processed, not a primary key, whatever the summary says.
            return val;
        }

        #endregion
        #endregion
    }//end of Vehicles
}
