/*
 * Reads and writes AdasMeasurements rows, each tying a measurement id to an order, on either SQL
 * Server or SQLite, depending on DatabaseSettings.MSSQL. Add, FindAdasMeasurements and Delete open
 * a new SQL Server connection per call and hand it to AdasMeasurementsSql, or pass the shared
 * SQLite connection to AdasMeasurementsSQLite. Fill and Update work on DataSets: in SQL Server
 * mode they use designer-built adapters, while SQLite Update gathers the changed rows through
 * TableAccess.Changes and runs them through the DataRow[] overload, which calls Add and Delete.
 * Database errors are shown through ErrorLog.ShowErrors and not rethrown, so callers see -1, 0 or
 * partial results instead.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using CALVENIA.HomeBase.cs;
using static CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject;
using CALVENIA.HomeBase.ds.StoredProcedures;

namespace CALVENIA.HomeBase.ds;

/// <summary>
///     Represents the AdasMeasurements class.
/// </summary>
public class AdasMeasurements : Component, IAdasMeasurements
{
    /// <summary>
    /// These SQL Server fields are assigned only by InitializeComponent and stay null in SQLite
    /// mode. Set 1 serves whole-table Fill and the Update overloads, and set 2 serves the
    /// order-filtered Fill.
    /// </summary>
    private SqlCommand sqlSelectCommand1;
    private SqlConnection sqlConnection1;
    private SqlCommand sqlInsertCommand1;
    private SqlCommand sqlUpdateCommand1;
    private SqlCommand sqlDeleteCommand1;
    private SqlDataAdapter sqlDataAdapter1;
    private SqlCommand sqlSelectCommand2;
    private SqlCommand sqlInsertCommand2;
    private SqlCommand sqlUpdateCommand2;
    private SqlCommand sqlDeleteCommand2;
    private SqlDataAdapter sqlDataAdapter2;

    /// <summary>
    /// Adding this instance to the container means it is disposed together with the container.
    /// </summary>
    public AdasMeasurements(IContainer container)
        : this()
    {
        container.Add(this);
    }
    
    /// <summary>
    /// Created for every instance but configured only in SQLite mode. The adapter has only a select
    /// command, so it is used for Fill alone.
    /// </summary>
    private readonly SQLiteDataAdapter sqLiteDataAdapter1 = new();
    private readonly SQLiteCommand sqLiteSelectCommand1 = new();

    public AdasMeasurements()
    {
        // The backend is chosen once, at construction. Only the matching set of commands and
        // adapters is built, so changing DatabaseSettings.MSSQL afterwards leaves this instance
        // pointing at members that were never set up.
        if (DatabaseSettings.MSSQL)
            InitializeComponent();
        else
            InitializeComponentSqLite();
    }

    /// <summary>
    /// The same object that was passed in is changed in place and returned.
    /// </summary>
    public AdasMeasurement Add(AdasMeasurement adasMeasurement)
    {
        if (adasMeasurement == null)
            throw new ArgumentNullException(nameof(adasMeasurement));

        // The record's id is replaced by the one returned from the insert, which is -1 if a
        // database error was logged.
        adasMeasurement.AdasMeasurementId = Add(adasMeasurement.OrderId);
        return adasMeasurement;
    }

    /// <summary>
    /// Only DbException is caught, so any other exception from the insert helpers reaches the
    /// caller.
    /// </summary>
    public int Add(int orderId)
    {
        // Stays -1 when the SQL Server insert fails with a database error after the error has been
        // shown.
        var result = -1;
        try
        {
            if (DatabaseSettings.MSSQL)
            {
                using SqlConnection con = new(ConnectionManager.ConnectionString);
                con.Open();
                result = AdasMeasurementsSql.Insert(orderId, con);
            }
            else
                result = AdasMeasurementsSQLite.Insert(orderId, ConnectionManager.GetSqLiteConnection());
        }
        catch (System.Data.Common.DbException ex)
        {
            ErrorLog.ShowErrors(ex);
        }

        return result;
    }

    public AdasMeasurement[] FindAdasMeasurements(int orderId)
    {
        // On a database error the rows read so far are still returned, so the result may be empty
        // but is never null.
        List<AdasMeasurement> results = new();
        try
        {
            if (DatabaseSettings.MSSQL)
            {
                using SqlConnection con = new(ConnectionManager.ConnectionString);
                con.Open();
                var sr = AdasMeasurementsSql.SelectByOrderId(orderId, con);
                // Each row becomes a new AdasMeasurement, with columns read by name.
                while (sr.Read())
                {
                    AdasMeasurement adasMeasurement = new();
                    // A NULL column leaves the property at its default value.
                    if (sr["AdasMeasurementId"] != DBNull.Value) adasMeasurement.AdasMeasurementId = Convert.ToInt32(sr["AdasMeasurementId"]);
                    if (sr["OrderId"] != DBNull.Value) adasMeasurement.OrderId = Convert.ToInt32(sr["OrderId"]);
                    results.Add(adasMeasurement);
                }

                sr.Close();
            }
            else
            {
                var sr = AdasMeasurementsSQLite.SelectByOrderId(orderId, ConnectionManager.GetSqLiteConnection());
                while (sr.Read())
                {
                    AdasMeasurement adasMeasurement = new();
                    if (sr["AdasMeasurementId"] != DBNull.Value) adasMeasurement.AdasMeasurementId = Convert.ToInt32(sr["AdasMeasurementId"]);
                    if (sr["OrderId"] != DBNull.Value) adasMeasurement.OrderId = Convert.ToInt32(sr["OrderId"]);
                    results.Add(adasMeasurement);
                }

                sr.Close();
            }
        }
        catch (System.Data.Common.DbException ex)
        {
            ErrorLog.ShowErrors(ex);
        }

        return results.ToArray();
    }

    /// <summary>
    /// Returns nothing, so a missing id or a failed delete cannot be told apart from success.
    /// </summary>
    public void Delete(int adasMeasurementId)
    {
        try
        {
            if (DatabaseSettings.MSSQL)
            {
                using SqlConnection con = new(ConnectionManager.ConnectionString);
                con.Open();
                AdasMeasurementsSql.Delete(adasMeasurementId, con);
            }
            else
            {
                AdasMeasurementsSQLite.Delete(adasMeasurementId, ConnectionManager.GetSqLiteConnection());
            }
        }
        catch (System.Data.Common.DbException ex)
        {
            ErrorLog.ShowErrors(ex);
        }
    }

    public int Update(System.Data.DataSet dataset)
    {

        // In SQLite mode only the changed rows are extracted and passed to the DataRow[] overload,
        // so the SQLite return value is the number of rows passed in.
        if (!DatabaseSettings.MSSQL) return Update(TableAccess.Changes(dataset, "AdasMeasurements"));
        var results = 0;
        try
        {
            // This overload and the next use sqlConnection1 and sqlDataAdapter1, which are only
            // created in SQL Server mode.
            sqlConnection1.Open();
            // The adapter runs the insert, update or delete procedure for each changed row in the
            // AdasMeasurements table and returns the number of rows affected.
            results = sqlDataAdapter1.Update(dataset, "AdasMeasurements");
        }
        catch (System.Data.Common.DbException ex)
        {
            ErrorLog.ShowErrors(ex);
        }
        finally
        {
            sqlConnection1.Close();
        }

        return results;
    }

    public int Update(System.Data.DataTable dataTable)
    {
        if (!DatabaseSettings.MSSQL) return Update(TableAccess.Changes(dataTable));
        var results = 0;
        try
        {
            sqlConnection1.Open();
            results = sqlDataAdapter1.Update(dataTable);
        }
        catch (System.Data.Common.DbException ex)
        {
            ErrorLog.ShowErrors(ex);
        }
        finally
        {
            sqlConnection1.Close();
        }

        return results;
    }

    /// <summary>
    /// This overload also handles the SQLite branches of the DataSet and DataTable overloads.
    /// </summary>
    public int Update(System.Data.DataRow[] dataRows)
    {
        var results = 0;
        try
        {
            if (DatabaseSettings.MSSQL)
            {
                sqlConnection1.Open();
                results = sqlDataAdapter1.Update(dataRows);
            }
            else
            {
                if (dataRows == null)
                    throw new ArgumentNullException(nameof(AdasMeasurements));
                // Only Added and Deleted rows are handled here. Any other state throws a
                // SQLiteException, which the database error handler below shows.
                foreach (AdasMeasurementsRow row in dataRows)
                    switch (row.RowState)
                    {
                        case System.Data.DataRowState.Added:
                            // The new key is written back and the row accepted, unless the insert
                            // failed (-1).
                            int newAdasMeasurementId = Add(row.OrderId);
                            if (newAdasMeasurementId != -1) { row.AdasMeasurementId = newAdasMeasurementId; row.AcceptChanges(); }
                            break;
                        case System.Data.DataRowState.Deleted:
                            // A deleted row's current values cannot be read, so the id comes from
                            // the Original version.
                            Delete(Convert.ToInt32(row["AdasMeasurementId", System.Data.DataRowVersion.Original]));
                            break;
                        default:
                            throw new SQLiteException("Invalid row state");
                    }

                // This is the number of rows passed in, not a count of rows the database reported
                // as changed.
                results = dataRows.Length;
            }
        }
        catch (System.Data.Common.DbException ex)
        {
            ErrorLog.ShowErrors(ex);
        }
        finally
        {
            // sqlConnection1 exists only in SQL Server mode, so it is closed only then.
            if (DatabaseSettings.MSSQL)
                sqlConnection1.Close();
        }

        return results;
    }

    /// <summary>
    /// Loads every row without a filter. In SQLite mode the select runs on the connection stored
    /// when the instance was built.
    /// </summary>
    public int Fill(System.Data.DataSet dataset)
    {
        var results = 0;
        try
        {
            // Fill returns the number of rows added to or refreshed in the dataset.
            results = DatabaseSettings.MSSQL
                ? sqlDataAdapter1.Fill(dataset, "AdasMeasurements")
                : sqLiteDataAdapter1.Fill(dataset, "AdasMeasurements");
        }
        catch (System.Data.Common.DbException ex)
        {
            ErrorLog.ShowErrors(ex);
        }

        return results;
    }

    public int Fill(System.Data.DataSet dataset, int OrderId)
    {
        // The SQLite path builds a parameterised query through TableAccess instead of using a
        // prepared adapter.
        if (!DatabaseSettings.MSSQL) return TableAccess.Fill(dataset, "AdasMeasurements", null, "SELECT * FROM AdasMeasurements WHERE OrderId = @OrderId", "@OrderId", OrderId);
        var results = 0;
        try
        {
            sqlConnection1.Open();
            // The select command is shared by every call, so the order filter has to be set again
            // before each Fill.
            sqlDataAdapter2.SelectCommand.Parameters["@OrderId"].Value = OrderId;
            // The source table name passed here is AdasMeasurements, while the adapter maps only
            // "Table", so ADO.NET's default passthrough mapping puts the rows into the dataset's
            // AdasMeasurements table.
            results = this.sqlDataAdapter2.Fill(dataset, "AdasMeasurements");
        }
        catch (System.Data.Common.DbException ex)
        {
            ErrorLog.ShowErrors(ex);
        }
        finally
        {
            sqlConnection1.Close();
        }

        return results;
    }

    #region Component Designer generated code

    /// <summary>
    /// Assigned only here, and only to null, so Dispose skips it and only the base disposal runs.
    /// </summary>
    private System.ComponentModel.Container components = null;

    private void InitializeComponent()

    {
        sqlSelectCommand1 = new SqlCommand();
        sqlConnection1 = new SqlConnection();
        sqlInsertCommand1 = new SqlCommand();
        sqlUpdateCommand1 = new SqlCommand();
        sqlDeleteCommand1 = new SqlCommand();
        sqlDataAdapter1 = new SqlDataAdapter();
        sqlSelectCommand2 = new SqlCommand();
        sqlInsertCommand2 = new SqlCommand();
        sqlUpdateCommand2 = new SqlCommand();
        sqlDeleteCommand2 = new SqlCommand();
        sqlDataAdapter2 = new SqlDataAdapter();
        //
        // sqlSelectCommand1
        //
        sqlSelectCommand1.CommandText = "dbo.spnet_AdasMeasurementsSelectCommand";
        sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
        sqlSelectCommand1.Connection = sqlConnection1;
        sqlSelectCommand1.Parameters.AddRange(new[] { new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant, 0, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null) });
        //
        // sqlConnection1
        //
        sqlConnection1.ConnectionString = ConnectionManager.ConnectionString;
        sqlConnection1.FireInfoMessageEventOnUserErrors = false;
        //
        // sqlInsertCommand1
        //
        sqlInsertCommand1.CommandText = "dbo.spnet_AdasMeasurementsInsertCommand";
        sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
        sqlInsertCommand1.Connection = sqlConnection1;
        sqlInsertCommand1.Parameters.AddRange(new[]
        {
            new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant, 0, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new SqlParameter("@OrderId", System.Data.SqlDbType.Int, 0, "OrderId")
        });
        //
        // sqlUpdateCommand1
        //
        sqlUpdateCommand1.CommandText = "dbo.spnet_AdasMeasurementsUpdateCommand";
        sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
        sqlUpdateCommand1.Connection = sqlConnection1;
        sqlUpdateCommand1.Parameters.AddRange(new[]
        {
            new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant, 0, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new SqlParameter("@OrderId", System.Data.SqlDbType.Int, 0, "OrderId"),
            new SqlParameter("@Original_AdasMeasurementId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AdasMeasurementId", System.Data.DataRowVersion.Original, null),
            new SqlParameter("@Original_OrderId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "OrderId", System.Data.DataRowVersion.Original, null),
            new SqlParameter("@AdasMeasurementId", System.Data.SqlDbType.Int, 4, "AdasMeasurementId")
        });
        //
        // sqlDeleteCommand1
        //
        sqlDeleteCommand1.CommandText = "dbo.spnet_AdasMeasurementsDeleteCommand";
        sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
        sqlDeleteCommand1.Connection = sqlConnection1;
        sqlDeleteCommand1.Parameters.AddRange(new[]
        {
            new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant, 0, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new SqlParameter("@Original_AdasMeasurementId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AdasMeasurementId", System.Data.DataRowVersion.Original, null),
            new SqlParameter("@Original_OrderId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "OrderId", System.Data.DataRowVersion.Original, null)
        });
        //
        // sqlDataAdapter1
        //
        sqlDataAdapter1.DeleteCommand = sqlDeleteCommand1;
        sqlDataAdapter1.InsertCommand = sqlInsertCommand1;
        sqlDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
        sqlDataAdapter1.SelectCommand = sqlSelectCommand1;
        sqlDataAdapter1.TableMappings.AddRange(new[]
        {
            new System.Data.Common.DataTableMapping("Table", "AdasMeasurements", new[] { new DataColumnMapping("AdasMeasurementId", "AdasMeasurementId"), new DataColumnMapping("OrderId", "OrderId") })
        });
        sqlDataAdapter1.UpdateCommand = sqlUpdateCommand1;
        //
        // sqlSelectCommand2
        //
        sqlSelectCommand2.CommandText = "dbo.spnet_AdasMeasurementByOrderIdSelectCommand";
        sqlSelectCommand2.CommandType = System.Data.CommandType.StoredProcedure;
        sqlSelectCommand2.Connection = sqlConnection1;
        sqlSelectCommand2.Parameters.AddRange(new[]
        {
            new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant, 0, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new SqlParameter("@OrderId", System.Data.SqlDbType.Int, 4, "OrderId")
        });
        //
        // sqlInsertCommand2
        //
        sqlInsertCommand2.CommandText = "dbo.spnet_AdasMeasurementsInsertCommand";
        sqlInsertCommand2.CommandType = System.Data.CommandType.StoredProcedure;
        sqlInsertCommand2.Parameters.AddRange(new[]
        {
            new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant, 0, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new SqlParameter("@OrderId", System.Data.SqlDbType.Int, 0, "OrderId")
        });
        //
        // sqlUpdateCommand2
        //
        sqlUpdateCommand2.CommandText = "dbo.spnet_AdasMeasurementsUpdateCommand";
        sqlUpdateCommand2.CommandType = System.Data.CommandType.StoredProcedure;
        sqlUpdateCommand2.Parameters.AddRange(new[]
        {
            new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant, 0, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new SqlParameter("@OrderId", System.Data.SqlDbType.Int, 0, "OrderId"),
            new SqlParameter("@Original_AdasMeasurementId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AdasMeasurementId", System.Data.DataRowVersion.Original, null),
            new SqlParameter("@Original_OrderId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "OrderId", System.Data.DataRowVersion.Original, null),
            new SqlParameter("@AdasMeasurementId", System.Data.SqlDbType.Int, 4, "AdasMeasurementId")
        });
        //
        // sqlDeleteCommand2
        //
        sqlDeleteCommand2.CommandText = "dbo.spnet_AdasMeasurementsDeleteCommand";
        sqlDeleteCommand2.CommandType = System.Data.CommandType.StoredProcedure;
        sqlDeleteCommand2.Parameters.AddRange(new[]
        {
            new SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant, 0, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new SqlParameter("@Original_AdasMeasurementId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "AdasMeasurementId", System.Data.DataRowVersion.Original, null),
            new SqlParameter("@Original_OrderId", System.Data.SqlDbType.Int, 0, System.Data.ParameterDirection.Input, false, 0, 0, "OrderId", System.Data.DataRowVersion.Original, null)
        });
        //
        // sqlDataAdapter2
        //
        sqlDataAdapter2.DeleteCommand = sqlDeleteCommand2;
        sqlDataAdapter2.InsertCommand = sqlInsertCommand2;
        sqlDataAdapter2.SelectCommand = sqlSelectCommand2;
        sqlDataAdapter2.TableMappings.AddRange(new[]
        {
            new System.Data.Common.DataTableMapping("Table", "spnet_AdasMeasurementByOrderIdSelectCommand", new[] { new DataColumnMapping("AdasMeasurementId", "AdasMeasurementId"), new DataColumnMapping("OrderId", "OrderId") })
        });
        sqlDataAdapter2.UpdateCommand = sqlUpdateCommand2;
        sqlDataAdapter2.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
    }

    /// <summary>
    /// Only a select command is set up, so SQLite inserts and deletes go through Add and Delete
    /// instead of this adapter's Update.
    /// </summary>
    private void InitializeComponentSqLite()
    {
        //
        // sqLiteSelectCommand1
        //
        sqLiteSelectCommand1.CommandText = "SELECT AdasMeasurementId, OrderId FROM AdasMeasurements";
        // Text means the plain SELECT statement is run directly instead of a stored procedure.
        sqLiteSelectCommand1.CommandType = System.Data.CommandType.Text;
        // The SQLite connection is taken once here and reused by every later Fill.
        sqLiteSelectCommand1.Connection = ConnectionManager.GetSqLiteConnection();
        // 
        // sqLiteDataAdapter1
        // 
        sqLiteDataAdapter1.SelectCommand = sqLiteSelectCommand1;
        // Maps the default source name "Table" and its two columns to the AdasMeasurements table
        // and columns of the same names.
        sqLiteDataAdapter1.TableMappings.AddRange(new[]
        {
            new DataTableMapping("Table", "AdasMeasurements", new[]
            {
                new DataColumnMapping("AdasMeasurementId", "AdasMeasurementId"),
                new DataColumnMapping("OrderId", "OrderId")
            })
        });
        // The handler is attached only in SQLite mode.
        sqLiteDataAdapter1.RowUpdated += SqLiteDataAdapter1_RowUpdated;
        // AddWithKey makes Fill also load primary key information, so rows can be found by
        // AdasMeasurementId.
        sqLiteDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
    }

    /// <summary>
    /// For inserts the adapter is told to skip its post-update handling, so the row is not accepted
    /// and keeps its Added state.
    /// </summary>
    private void SqLiteDataAdapter1_RowUpdated(object sender, RowUpdatedEventArgs e)
    {
        // Update and delete results keep the adapter's default status.
        if (e.StatementType == System.Data.StatementType.Insert)
            e.Status = System.Data.UpdateStatus.SkipCurrentRow;
    }
    #endregion

    /// <summary>
    /// Base Component disposal also removes this instance from any container it was added to.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components is { })
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }
}
