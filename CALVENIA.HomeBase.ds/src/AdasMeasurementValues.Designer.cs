using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SQLite;

namespace CALVENIA.HomeBase.ds;

public class AdasMeasurementValues : Component, cs.IAdasMeasurementValues {
    #region Constructor
    public AdasMeasurementValues(IContainer container) : this() {
        container.Add(this);
    }

    private Container components;
    private readonly SQLiteDataAdapter sqLiteDataAdapter1 = new SQLiteDataAdapter();
    private readonly SQLiteCommand sqLiteSelectCommand1 = new SQLiteCommand();

    public AdasMeasurementValues() {
        if (DatabaseSettings.MSSQL) InitializeComponent();
        else InitializeComponentSqLite();
    }
    #endregion

    #region Methods

    #region Add
    public CALVENIA.HomeBase.cs.AdasMeasurementValue Add(CALVENIA.HomeBase.cs.AdasMeasurementValue adasMeasurementValue) {
        adasMeasurementValue.AdasMeasurementValueId = this.Add(adasMeasurementValue.AdasMeasurementId, adasMeasurementValue.AdasMeasurementTypeId, adasMeasurementValue.Value);
        return adasMeasurementValue;
    }
    public int Add(int adasMeasurementId, int adasMeasurementTypeId, double value) {
        int id = -1;
        try {
            if (DatabaseSettings.MSSQL) {
                using var connection = new System.Data.SqlClient.SqlConnection(cs.ConnectionManager.ConnectionString);
                connection.Open();

                id = StoredProcedures.AdasMeasurementValuesSql.Insert(adasMeasurementId, adasMeasurementTypeId, value, connection, null);                
            } else {
                id = StoredProcedures.AdasMeasurementValuesSQLite.Insert(adasMeasurementId, adasMeasurementTypeId, value, cs.ConnectionManager.GetSqLiteConnection(), null);
            }
        } catch (System.Data.Common.DbException exception) {
            ErrorLog.ShowErrors(exception);
        }
        return id;
    }
    /// <summary>
    /// Find all AdasMeasurementValues of an AdasMeasurement.
    /// </summary>
    public CALVENIA.HomeBase.cs.AdasMeasurementValue[] FindAdasMeasurementValues(int adasMeasurementId) {
        var adasMeasurementValues = new List<cs.AdasMeasurementValue>();
        try {
            if (DatabaseSettings.MSSQL) {
                using var connection = new System.Data.SqlClient.SqlConnection(cs.ConnectionManager.ConnectionString);
                connection.Open();
                var reader = StoredProcedures.AdasMeasurementValuesSql.SelectByAdasMeasurementId(adasMeasurementId, connection, null);

                while (reader.Read()) {
                    var adasMeasurementValue = new cs.AdasMeasurementValue();
                    if (reader["AdasMeasurementValueId"] != DBNull.Value) adasMeasurementValue.AdasMeasurementValueId = Convert.ToInt32(reader["AdasMeasurementValueId"]);
                    if (reader["AdasMeasurementId"] != DBNull.Value) adasMeasurementValue.AdasMeasurementId = Convert.ToInt32(reader["AdasMeasurementId"]);
                    if (reader["AdasMeasurementTypeId"] != DBNull.Value) adasMeasurementValue.AdasMeasurementTypeId = Convert.ToInt32(reader["AdasMeasurementTypeId"]);
                    if (reader["Value"] != DBNull.Value) adasMeasurementValue.Value = Convert.ToDouble(reader["Value"]);
                    adasMeasurementValues.Add(adasMeasurementValue);
                }
            } else {
                var reader = StoredProcedures.AdasMeasurementValuesSQLite.SelectByAdasMeasurementId(adasMeasurementId, cs.ConnectionManager.GetSqLiteConnection(), null);

                while (reader.Read()) {
                    var adasMeasurementValue = new cs.AdasMeasurementValue();
                    if (reader["AdasMeasurementValueId"] != DBNull.Value) adasMeasurementValue.AdasMeasurementValueId = Convert.ToInt32(reader["AdasMeasurementValueId"]);
                    if (reader["AdasMeasurementId"] != DBNull.Value) adasMeasurementValue.AdasMeasurementId = Convert.ToInt32(reader["AdasMeasurementId"]);
                    if (reader["AdasMeasurementTypeId"] != DBNull.Value) adasMeasurementValue.AdasMeasurementTypeId = Convert.ToInt32(reader["AdasMeasurementTypeId"]);
                    if (reader["Value"] != DBNull.Value) adasMeasurementValue.Value = Convert.ToDouble(reader["Value"]);
                    adasMeasurementValues.Add(adasMeasurementValue);
                }
            }
        } catch (System.Data.Common.DbException exception) {
            ErrorLog.ShowErrors(exception);
        }
        return adasMeasurementValues.ToArray();
    }

    #endregion //Add

    #region Update
    public void Update(int adasMeasurementValueId, int adasMeasurementTypeId, double value) {
        try {
            if (DatabaseSettings.MSSQL) {
                using var connection = new System.Data.SqlClient.SqlConnection(cs.ConnectionManager.ConnectionString);
                connection.Open();
                StoredProcedures.AdasMeasurementValuesSql.Update(adasMeasurementValueId, adasMeasurementTypeId, value, connection, null);
            } else {
                StoredProcedures.AdasMeasurementValuesSQLite.Update(adasMeasurementValueId, adasMeasurementTypeId, value, cs.ConnectionManager.GetSqLiteConnection(), null);
            }
        } catch (System.Data.Common.DbException exception) {
            ErrorLog.ShowErrors(exception);
        }
    }

    /// <summary>
    /// Delete the AdasMeasurementValue
    /// </summary>
    /// <param name="adasMeasurementValueId">The AdasMeasurementValue to delete.</param>
    public void Delete(int adasMeasurementValueId) {
        try {
            if (DatabaseSettings.MSSQL) {
                using var connection = new System.Data.SqlClient.SqlConnection(cs.ConnectionManager.ConnectionString);
                connection.Open();
                StoredProcedures.AdasMeasurementValuesSql.Delete(adasMeasurementValueId, connection, null);
            } else {
                StoredProcedures.AdasMeasurementValuesSQLite.Delete(adasMeasurementValueId, cs.ConnectionManager.GetSqLiteConnection(), null);
            }
        } catch (System.Data.Common.DbException exception) {
            ErrorLog.ShowErrors(exception);
        }
    }

    public int Update(System.Data.DataSet dataset) {

        if (!DatabaseSettings.MSSQL) return Update(TableAccess.Changes(dataset, "AdasMeasurementValues"));
        int results = 0;
        try {
            this.sqlConnection1.Open();
            results = sqlDataAdapter1.Update(dataset, "AdasMeasurementValues");
        } catch (System.Data.Common.DbException exception) {
            ErrorLog.ShowErrors(exception);
        } finally {
            this.sqlConnection1.Close();
        }
        return results;
    }
    public int Update(System.Data.DataTable dataTable) {
        if (!DatabaseSettings.MSSQL) return Update(TableAccess.Changes(dataTable));
        int results = 0;
        try {
            this.sqlConnection1.Open();
            results = sqlDataAdapter1.Update(dataTable);
        } catch (System.Data.Common.DbException exception) {
            ErrorLog.ShowErrors(exception);
        } finally {
            this.sqlConnection1.Close();
        }
        return results;
    }
    ///<summary>
    /// Update changes to the AdasMeasurementValues table in the database.
    ///</summary>
    ///<param name="dataRows">Changes made to AdasMeasurementValues table.</param>
    public int Update(System.Data.DataRow[] dataRows) {
        int results = 0;
        try {
            if (DatabaseSettings.MSSQL) {
                this.sqlConnection1.Open();
                results = sqlDataAdapter1.Update(dataRows);
            } else {
                if (dataRows == null) throw new ArgumentNullException("AdasMeasurementValues");
                foreach (cs.DataSets.DatasetOrderSubject.AdasMeasurementValuesRow row in dataRows) {
                    switch (row.RowState) {
                            case DataRowState.Added:
                            int newId = Add(row.AdasMeasurementId, row.AdasMeasurementTypeId, row.Value);
                            if (newId != -1) {
                                row.AdasMeasurementValueId = newId;
                                row.AcceptChanges();
                            }
                            break;
                            case DataRowState.Deleted:
                            Delete(Convert.ToInt32(row["AdasMeasurementValueId", DataRowVersion.Original]));
                            break;
                            case DataRowState.Modified:
                            Update(row.AdasMeasurementValueId, row.AdasMeasurementTypeId, row.Value);
                            break;
                            default:
                            throw new SQLiteException("Invalid row state");
                    }
                }
                results = dataRows.Length;
            }
        } catch (System.Data.Common.DbException exception) {
            ErrorLog.ShowErrors(exception);
        } finally {
            if (DatabaseSettings.MSSQL) this.sqlConnection1.Close();
        }
        return results;
    }
    #endregion //Update

    #region Find
    /// <summary>
    /// Find all AdasMeasurementValues in the database.
    /// </summary>
    /// <param name="dataset">AdasMeasurementValues</param>
    public int Fill(System.Data.DataSet dataset) {
        int results = 0;
        try {
            if (DatabaseSettings.MSSQL) results = this.sqlDataAdapter1.Fill(dataset, "AdasMeasurementValues");
            else results = this.sqLiteDataAdapter1.Fill(dataset, "AdasMeasurementValues");
        } catch (System.Data.Common.DbException exception) {
            ErrorLog.ShowErrors(exception);
        }
        return results;
    }
    /// <summary>
    /// Find the AdasMeasurementValues of an AdasMeasurement in the database.
    /// </summary>
    /// <param name="dataset">AdasMeasurementValues</param>
    public int Fill(System.Data.DataSet dataset, int AdasMeasurementId) {
        if (!DatabaseSettings.MSSQL) return TableAccess.Fill(dataset, "AdasMeasurementValues", null, "SELECT * FROM AdasMeasurementValues WHERE AdasMeasurementId = @AdasMeasurementId", "@AdasMeasurementId", AdasMeasurementId);
        int results = 0;
        try {
            this.sqlConnection1.Open();
            sqlDataAdapter2.SelectCommand.Parameters["@AdasMeasurementId"].Value = AdasMeasurementId;
            results = sqlDataAdapter2.Fill(dataset, "AdasMeasurementValues");
        } catch (System.Data.Common.DbException exception) {
            ErrorLog.ShowErrors(exception);
        } finally {
            this.sqlConnection1.Close();
        }
        return results;
    }
    #endregion Find

    #endregion

    #region Code generated by the Component Designer

    private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
    private System.Data.SqlClient.SqlConnection sqlConnection1;
    private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
    private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
    private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
    private System.Data.SqlClient.SqlDataAdapter sqlDataAdapter1;
    private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
    private System.Data.SqlClient.SqlCommand sqlInsertCommand2;
    private System.Data.SqlClient.SqlCommand sqlUpdateCommand2;
    private System.Data.SqlClient.SqlCommand sqlDeleteCommand2;
    private System.Data.SqlClient.SqlDataAdapter sqlDataAdapter2;

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
        this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
        this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
        this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
        this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
        this.sqlDataAdapter1 = new System.Data.SqlClient.SqlDataAdapter();
        this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
        this.sqlInsertCommand2 = new System.Data.SqlClient.SqlCommand();
        this.sqlUpdateCommand2 = new System.Data.SqlClient.SqlCommand();
        this.sqlDeleteCommand2 = new System.Data.SqlClient.SqlCommand();
        this.sqlDataAdapter2 = new System.Data.SqlClient.SqlDataAdapter();
        // 
        // sqlSelectCommand1
        // 
        this.sqlSelectCommand1.CommandText = "dbo.spnet_AdasMeasurementValuesSelectCommand";
        this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
        this.sqlSelectCommand1.Connection = this.sqlConnection1;
        this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
        new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant, 0, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null)});
        // 
        // sqlConnection1
        // 
        this.sqlConnection1.ConnectionString = cs.ConnectionManager.ConnectionString;
        this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
        // 
        // sqlInsertCommand1
        // 
        this.sqlInsertCommand1.CommandText = "dbo.spnet_AdasMeasurementValuesInsertCommand";
        this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
        this.sqlInsertCommand1.Connection = this.sqlConnection1;
        this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
        new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant, 0, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
        new System.Data.SqlClient.SqlParameter("@AdasMeasurementId", System.Data.SqlDbType.Int, 0, "AdasMeasurementId"),
        new System.Data.SqlClient.SqlParameter("@AdasMeasurementTypeId", System.Data.SqlDbType.Int, 0, "AdasMeasurementTypeId"),
        new System.Data.SqlClient.SqlParameter("@Value", System.Data.SqlDbType.Float, 0, "Value")});
        // 
        // sqlUpdateCommand1
        // 
        this.sqlUpdateCommand1.CommandText = "dbo.spnet_AdasMeasurementValuesUpdateCommand";
        this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
        this.sqlUpdateCommand1.Connection = this.sqlConnection1;
        this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
        new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant, 0, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
        new System.Data.SqlClient.SqlParameter("@AdasMeasurementId", System.Data.SqlDbType.Int, 0, "AdasMeasurementId"),
        new System.Data.SqlClient.SqlParameter("@AdasMeasurementTypeId", System.Data.SqlDbType.Int, 0, "AdasMeasurementTypeId"),
        new System.Data.SqlClient.SqlParameter("@Value", System.Data.SqlDbType.Float, 0, "Value"),
        new System.Data.SqlClient.SqlParameter("@Original_AdasMeasurementValueId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AdasMeasurementValueId", System.Data.DataRowVersion.Original, null),
        new System.Data.SqlClient.SqlParameter("@Original_AdasMeasurementId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AdasMeasurementId", System.Data.DataRowVersion.Original, null),
        new System.Data.SqlClient.SqlParameter("@Original_AdasMeasurementTypeId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AdasMeasurementTypeId", System.Data.DataRowVersion.Original, null),
        new System.Data.SqlClient.SqlParameter("@Original_Value", System.Data.SqlDbType.Float, 0, System.Data.ParameterDirection.Input, false, 0, 0, "Value", System.Data.DataRowVersion.Original, null),
        new System.Data.SqlClient.SqlParameter("@AdasMeasurementValueId", System.Data.SqlDbType.Int, 4, "AdasMeasurementValueId")});
        // 
        // sqlDeleteCommand1
        // 
        this.sqlDeleteCommand1.CommandText = "dbo.spnet_AdasMeasurementValuesDeleteCommand";
        this.sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
        this.sqlDeleteCommand1.Connection = this.sqlConnection1;
        this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
        new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant, 0, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
        new System.Data.SqlClient.SqlParameter("@Original_AdasMeasurementValueId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AdasMeasurementValueId", System.Data.DataRowVersion.Original, null),
        new System.Data.SqlClient.SqlParameter("@Original_AdasMeasurementId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AdasMeasurementId", System.Data.DataRowVersion.Original, null),
        new System.Data.SqlClient.SqlParameter("@Original_AdasMeasurementTypeId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AdasMeasurementTypeId", System.Data.DataRowVersion.Original, null),
        new System.Data.SqlClient.SqlParameter("@Original_Value", System.Data.SqlDbType.Float, 0, System.Data.ParameterDirection.Input, false, 0, 0, "Value", System.Data.DataRowVersion.Original, null)});
        // 
        // sqlDataAdapter1
        // 
        this.sqlDataAdapter1.DeleteCommand = this.sqlDeleteCommand1;
        this.sqlDataAdapter1.InsertCommand = this.sqlInsertCommand1;
        this.sqlDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
        this.sqlDataAdapter1.SelectCommand = this.sqlSelectCommand1;
        this.sqlDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
        new System.Data.Common.DataTableMapping("Table", "AdasMeasurementValues", new System.Data.Common.DataColumnMapping[] {
        new System.Data.Common.DataColumnMapping("AdasMeasurementValueId", "AdasMeasurementValueId"),
        new System.Data.Common.DataColumnMapping("AdasMeasurementId", "AdasMeasurementId"),
        new System.Data.Common.DataColumnMapping("AdasMeasurementTypeId", "AdasMeasurementTypeId"),
        new System.Data.Common.DataColumnMapping("Value", "Value")})});
        this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
        // 
        // sqlSelectCommand2
        // 
        this.sqlSelectCommand2.CommandText = "dbo.spnet_AdasMeasurementValuesByAdasMeasurementIdSelectCommand";
        this.sqlSelectCommand2.CommandType = System.Data.CommandType.StoredProcedure;
        this.sqlSelectCommand2.Connection = this.sqlConnection1;
        this.sqlSelectCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
        new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant, 0, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
        new System.Data.SqlClient.SqlParameter("@AdasMeasurementId", System.Data.SqlDbType.Int, 4, "AdasMeasurementId")});
        // 
        // sqlInsertCommand2
        // 
        this.sqlInsertCommand2.CommandText = "dbo.spnet_AdasMeasurementValuesInsertCommand";
        this.sqlInsertCommand2.CommandType = System.Data.CommandType.StoredProcedure;
        this.sqlInsertCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
        new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant, 0, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
        new System.Data.SqlClient.SqlParameter("@AdasMeasurementId", System.Data.SqlDbType.Int, 0, "AdasMeasurementId"),
        new System.Data.SqlClient.SqlParameter("@AdasMeasurementTypeId", System.Data.SqlDbType.Int, 0, "AdasMeasurementTypeId"),
        new System.Data.SqlClient.SqlParameter("@Value", System.Data.SqlDbType.Float, 0, "Value")});
        // 
        // sqlUpdateCommand2
        // 
        this.sqlUpdateCommand2.CommandText = "dbo.spnet_AdasMeasurementValuesUpdateCommand";
        this.sqlUpdateCommand2.CommandType = System.Data.CommandType.StoredProcedure;
        this.sqlUpdateCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
        new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant, 0, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
        new System.Data.SqlClient.SqlParameter("@AdasMeasurementId", System.Data.SqlDbType.Int, 0, "AdasMeasurementId"),
        new System.Data.SqlClient.SqlParameter("@AdasMeasurementTypeId", System.Data.SqlDbType.Int, 0, "AdasMeasurementTypeId"),
        new System.Data.SqlClient.SqlParameter("@Value", System.Data.SqlDbType.Float, 0, "Value"),
        new System.Data.SqlClient.SqlParameter("@Original_AdasMeasurementValueId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AdasMeasurementValueId", System.Data.DataRowVersion.Original, null),
        new System.Data.SqlClient.SqlParameter("@Original_AdasMeasurementId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AdasMeasurementId", System.Data.DataRowVersion.Original, null),
        new System.Data.SqlClient.SqlParameter("@Original_AdasMeasurementTypeId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AdasMeasurementTypeId", System.Data.DataRowVersion.Original, null),
        new System.Data.SqlClient.SqlParameter("@Original_Value", System.Data.SqlDbType.Float, 0, System.Data.ParameterDirection.Input, false, 0, 0, "Value", System.Data.DataRowVersion.Original, null),
        new System.Data.SqlClient.SqlParameter("@AdasMeasurementValueId", System.Data.SqlDbType.Int, 4, "AdasMeasurementValueId")});
        // 
        // sqlDeleteCommand2
        // 
        this.sqlDeleteCommand2.CommandText = "dbo.spnet_AdasMeasurementValuesDeleteCommand";
        this.sqlDeleteCommand2.CommandType = System.Data.CommandType.StoredProcedure;
        this.sqlDeleteCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
        new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant, 0, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
        new System.Data.SqlClient.SqlParameter("@Original_AdasMeasurementValueId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AdasMeasurementValueId", System.Data.DataRowVersion.Original, null),
        new System.Data.SqlClient.SqlParameter("@Original_AdasMeasurementId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AdasMeasurementId", System.Data.DataRowVersion.Original, null),
        new System.Data.SqlClient.SqlParameter("@Original_AdasMeasurementTypeId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AdasMeasurementTypeId", System.Data.DataRowVersion.Original, null),
        new System.Data.SqlClient.SqlParameter("@Original_Value", System.Data.SqlDbType.Float, 0, System.Data.ParameterDirection.Input, false, 0, 0, "Value", System.Data.DataRowVersion.Original, null)});
        // 
        // sqlDataAdapter2
        // 
        this.sqlDataAdapter2.DeleteCommand = this.sqlDeleteCommand2;
        this.sqlDataAdapter2.InsertCommand = this.sqlInsertCommand2;
        this.sqlDataAdapter2.SelectCommand = this.sqlSelectCommand2;
        this.sqlDataAdapter2.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
        new System.Data.Common.DataTableMapping("Table", "spnet_AdasMeasurementValuesByAdasMeasurementIdSelectCommand", new System.Data.Common.DataColumnMapping[] {
        new System.Data.Common.DataColumnMapping("AdasMeasurementValueId", "AdasMeasurementValueId"),
        new System.Data.Common.DataColumnMapping("AdasMeasurementId", "AdasMeasurementId"),
        new System.Data.Common.DataColumnMapping("AdasMeasurementTypeId", "AdasMeasurementTypeId"),
        new System.Data.Common.DataColumnMapping("Value", "Value")})});
        this.sqlDataAdapter2.UpdateCommand = this.sqlUpdateCommand2;
        this.sqlDataAdapter2.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

    }

    void InitializeComponentSqLite() {
        this.sqLiteSelectCommand1.CommandText = "SELECT AdasMeasurementValueId, AdasMeasurementId, AdasMeasurementTypeId, Value FROM AdasMeasurementValues";
        this.sqLiteSelectCommand1.CommandType = System.Data.CommandType.Text;
        this.sqLiteSelectCommand1.Connection = cs.ConnectionManager.GetSqLiteConnection();
        this.sqLiteDataAdapter1.SelectCommand = this.sqLiteSelectCommand1;
        this.sqLiteDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
        new System.Data.Common.DataTableMapping("Table", "AdasMeasurementValues", new System.Data.Common.DataColumnMapping[] {
        new System.Data.Common.DataColumnMapping("AdasMeasurementValueId", "AdasMeasurementValueId"),
        new System.Data.Common.DataColumnMapping("AdasMeasurementId", "AdasMeasurementId"),
        new System.Data.Common.DataColumnMapping("AdasMeasurementTypeId", "AdasMeasurementTypeId"),
        new System.Data.Common.DataColumnMapping("Value", "Value")})});
        this.sqLiteDataAdapter1.RowUpdated += new System.EventHandler<System.Data.Common.RowUpdatedEventArgs>(this.SqLiteDataAdapter1_RowUpdated);
        this.sqLiteDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
    }

    private void SqLiteDataAdapter1_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e) {
        if (e.StatementType == StatementType.Insert)
            e.Status = UpdateStatus.SkipCurrentRow;
    }
    #endregion
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing) {
        if (disposing) {
            if (components != null) {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
}
