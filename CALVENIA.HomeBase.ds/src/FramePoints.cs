/*
 * Reads and writes frame point rows (frame id, angle, point group, point number, distance, scale
 * value) in either a SQL Server database or a SQLite file. Single-row calls pass their values to
 * FramePointsSql, using a new connection per call, or to FramePointsSQLite, using the connection
 * from ConnectionManager, and copy reader rows into FramePoint objects. Dataset calls go through
 * adapters that the constructor builds for one backend only. On SQL Server those adapters share
 * sqlConnection1. On SQLite, dataset reconciliation ends in a per-row loop that sends each row to
 * Add, Update or Delete according to its RowState.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.ComponentModel;
using System.Collections.Generic;

using CALVENIA.HomeBase.cs;
using static CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject;

namespace CALVENIA.HomeBase.ds
{
  /// <summary>
  /// Data access for frame points. DatabaseSettings.MSSQL, read in each call, picks SQL Server
  /// stored procedures or the local SQLite file. Database errors are caught and shown; argument
  /// checks reach the caller.
  /// </summary>
  public class FramePoints : System.ComponentModel.Component, IFramePoints
  {
    /// <summary>
    /// Full adapter for the FramePoints table, with stored procedures for select, insert, update
    /// and delete. Fill(DataSet) and the three reconciliation overloads use it on SQL Server.
    /// </summary>
    private SqlDataAdapter sqlDataAdapter1;
    private SqlCommand sqlSelectCommand1;
    private SqlCommand sqlInsertCommand1;
    private SqlCommand sqlUpdateCommand1;
    private SqlCommand sqlDeleteCommand1;
    /// <summary>
    /// Every designer command points at this one connection. It is only created inside
    /// InitializeComponent, so it stays null on the SQLite branch, which is why the finally blocks
    /// check it before closing.
    /// </summary>
    private SqlConnection sqlConnection1;
    private SqlDataAdapter sqlDataAdapter2;
    private SqlCommand sqlCommand1;
    private SqlCommand sqlCommand2;
    private SqlCommand sqlCommand3;
    private SqlCommand sqlCommand4;
    private System.ComponentModel.Container _components = null;

    /// <summary>
    /// Designer constructor: it runs the default constructor first, then registers this component
    /// so the container disposes it.
    /// </summary>
    public FramePoints(System.ComponentModel.IContainer container) : this()
    {
      ///
      /// Required for Windows.Forms Class Composition Designer support
      ///
      container.Add(this);
    }

    #region SQLite stuff
    /*   SQLite stuff   */
    private SQLiteDataAdapter sqLiteDataAdapter1 = new SQLiteDataAdapter();
    private SQLiteCommand sqLiteSelectCommand1 = new SQLiteCommand();
    private SQLiteCommand sqLiteInsertCommand1 = new SQLiteCommand();
    private SQLiteCommand sqLiteUpdateCommand1 = new SQLiteCommand();
    private SQLiteCommand sqLiteDeleteCommand1 = new SQLiteCommand();

    /// <summary>
    /// SQLite counterpart of sqlDataAdapter2: only its select command is wired into the adapter,
    /// and Fill(dataSet, frameId) uses it.
    /// </summary>
    private SQLiteDataAdapter sqLiteDataAdapter2 = new SQLiteDataAdapter();
    private SQLiteCommand sqLiteSelectCommand2 = new SQLiteCommand();
    private SQLiteCommand sqLiteInsertCommand2 = new SQLiteCommand();
    private SQLiteCommand sqLiteUpdateCommand2 = new SQLiteCommand();
    private SQLiteCommand sqLiteDeleteCommand2 = new SQLiteCommand();
    /*   End SQLite stuff   */
    #endregion

    public FramePoints()
    {
      // Only one set of adapters is built: the SQL Server designer fields on one branch, the
      // SQLite adapters on the other. The members of the unused backend stay unset or empty.
      if (DatabaseSettings.MSSQL)
      {
        // InitializeComponent must run before the next statement because sqlConnection1 is created
        // there. Setting the connection string first would dereference null.
        InitializeComponent();

        //
        // Connection String
        //
        sqlConnection1.ConnectionString = ConnectionManager.ConnectionString;
      }
      else
      {
        //
        // Select Command
        //
        this.sqLiteSelectCommand1.CommandText = "SELECT FramePointId, FrameId, Angle, PointGroup, PointNumber, Distance, ScaleValue FROM FramePoints";
        // Plain text command: the SQLite branch runs inline SQL, while SQL Server uses stored
        // procedures.
        this.sqLiteSelectCommand1.CommandType = System.Data.CommandType.Text;
        this.sqLiteSelectCommand1.Connection = ConnectionManager.GetSqLiteConnection();

        //
        // Select, Insert, Update, Delete Commands
        //
        this.sqLiteDataAdapter1.DeleteCommand = this.sqLiteDeleteCommand1;
        this.sqLiteDataAdapter1.InsertCommand = this.sqLiteInsertCommand1;
        this.sqLiteDataAdapter1.SelectCommand = this.sqLiteSelectCommand1;

        // The source table "Table" maps to "FramePoints" with the same column names, so Fill and
        // Update work on a dataset table called FramePoints.
        this.sqLiteDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[]{
          new System.Data.Common.DataTableMapping("Table", "FramePoints",  new System.Data.Common.DataColumnMapping[]{
            new System.Data.Common.DataColumnMapping("FramePointId", "FramePointId"), new System.Data.Common.DataColumnMapping("FrameId", "FrameId"),
            new System.Data.Common.DataColumnMapping("Angle", "Angle"), new System.Data.Common.DataColumnMapping("PointGroup", "PointGroup"),
            new System.Data.Common.DataColumnMapping("PointNumber", "PointNumber"), new System.Data.Common.DataColumnMapping("Distance", "Distance"),
            new System.Data.Common.DataColumnMapping("ScaleValue", "ScaleValue")})});

        this.sqLiteDataAdapter1.UpdateCommand = this.sqLiteUpdateCommand1;

        // The frame filter is a named parameter rather than concatenated text, so the same command
        // can be reused for every frame by changing only the parameter value.
        this.sqLiteSelectCommand2.CommandText = "SELECT FramePointId, FrameId, Angle, PointGroup, PointNumber, Distance, ScaleValue FROM FramePoints WHERE FrameId = @FrameId";
        this.sqLiteSelectCommand2.CommandType = System.Data.CommandType.Text;
        this.sqLiteSelectCommand2.Connection = ConnectionManager.GetSqLiteConnection();
        // Added without a value. Fill(dataSet, frameId) looks this parameter up by the exact name
        // "@FrameId" and assigns it before each fill, so renaming it here breaks that lookup.
        this.sqLiteSelectCommand2.Parameters.Add(new SQLiteParameter("@FrameId", DbType.Int32));
        this.sqLiteDataAdapter2.SelectCommand = this.sqLiteSelectCommand2;

        // The handler is attached only on the SQLite path. On SQL Server, InitializeComponent
        // attaches its own handler.
        this.sqLiteDataAdapter1.RowUpdated += new EventHandler<System.Data.Common.RowUpdatedEventArgs>(this.SqLiteDataAdapter1_RowUpdated);

      }
    }

    /// <summary>
    /// For inserted rows the status becomes SkipCurrentRow, so the adapter continues without its
    /// usual post-update handling for that row. Other statement types keep the default status.
    /// </summary>
    private void SqLiteDataAdapter1_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e)
    {
      // Update, Delete and Batch statement types pass through unchanged and keep the status the
      // adapter set.
      if (e.StatementType == System.Data.StatementType.Insert)
      {
        e.Status = System.Data.UpdateStatus.SkipCurrentRow;
      }
    }

    /// <summary>
    /// Releases the component container when called with disposing true. The base Component.Dispose
    /// then removes this component from its container's site and raises Disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && this._components != null)
      {
        this._components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Custom CRUD operations
    /// <summary>
    /// Gets the new key from the backend's Insert helper and returns it unchanged. For example,
    /// Add(7, 45.0, 1, 3, 12.5, 1.0) returns 118 if the helper reports 118. A DbException shows the
    /// error and returns -1.
    /// </summary>
    public int Add(Int32 frameId, Double angle, Int32 pointGroup, Int32 pointNumber, Double distance, Double scaleValue)
    {
      // -1 is returned when a database error is caught, so callers can tell a failed insert from a
      // real key.
      Int32 returnValue = -1;

      // Only DbException is caught. Any other exception type thrown while opening the connection
      // or inserting propagates to the caller, and returnValue is never returned.
      try
      {
        if (DatabaseSettings.MSSQL)
        {
          using (SqlConnection acConn = new SqlConnection(ConnectionManager.ConnectionString))
          {
            // Each call opens its own connection and the using block closes it, so the shared
            // sqlConnection1 is not involved.
            acConn.Open();

            // The null final argument is passed to both backends' helpers alike. The result is not
            // checked here, so whatever Insert returns reaches the caller.
            returnValue = FramePointsSql.Insert(frameId, angle, pointGroup, pointNumber, distance, scaleValue, acConn, null);
          }
        }
        else
        {
          // The SQLite path uses the shared connection from ConnectionManager and does not dispose
          // it here.
          returnValue = CALVENIA.HomeBase.ds.StoredProcedures.FramePointsSQLite.Insert(frameId, angle, pointGroup, pointNumber, distance, scaleValue, ConnectionManager.GetSqLiteConnection(), null);
        }
      }
      catch (System.Data.Common.DbException sqlexc)
      {
        ErrorLog.ShowErrors(sqlexc);
      }

      return returnValue;
    }

    /// <summary>
    /// Add new
    /// </summary>
    /// <param name="framePoint">FramePoint</param>
    /// <returns>Primary Key value</returns>
    public int Add(CALVENIA.HomeBase.cs.FramePoint framePoint)
    {
      // Null is rejected before any database work.
      if (framePoint == null)
      {
        throw new ArgumentNullException("framePoint");
      }

      // The new key is written back into the passed object. After a failed SQL Server insert it
      // holds -1.
      framePoint.FramePointId = this.Add(framePoint.FrameId, framePoint.Angle, framePoint.PointGroup, framePoint.PointNumber, framePoint.Distance, framePoint.ScaleValue);

      // Returns the value just stored on the object, so the return value and
      // framePoint.FramePointId always agree.
      return framePoint.FramePointId;
    }

    /// <summary>
    /// Writes all six value columns for the given key. Nothing is returned, so a caught database
    /// error is visible only through ErrorLog and the caller cannot detect it.
    /// </summary>
    public void Update(Int32 framePointId, Int32 frameId, Double angle, Int32 pointGroup, Int32 pointNumber, Double distance, Double scaleValue)
    {
      try
      {
        if (DatabaseSettings.MSSQL)
        {
          using (SqlConnection acConn = new SqlConnection(ConnectionManager.ConnectionString))
          {
            acConn.Open();

            // Same connection pattern as Add: the connection is opened inside using and closed
            // when the block ends, even if Update throws.
            FramePointsSql.Update(framePointId, frameId, angle, pointGroup, pointNumber, distance, scaleValue, acConn, null);
          }
        }
        else
        {
          CALVENIA.HomeBase.ds.StoredProcedures.FramePointsSQLite.Update(framePointId, frameId, angle, pointGroup, pointNumber, distance, scaleValue, ConnectionManager.GetSqLiteConnection(), null);
        }
      }
      catch (System.Data.Common.DbException sqlexc)
      {
        ErrorLog.ShowErrors(sqlexc);
      }
    }

    /// <summary>
    /// Like the SQLite handler, this sets SkipCurrentRow only for inserts.
    /// </summary>
    private void sqlDataAdapter1_RowUpdated(object sender, SqlRowUpdatedEventArgs e)
    {
      if (e.StatementType == StatementType.Insert)
      {
        e.Status = System.Data.UpdateStatus.SkipCurrentRow;
      }
    }

    /// <summary>
    /// Modify a FramePoint in the database
    /// </summary>
    /// <param name="framePoint">FramePoint with new values</param>
    public void Update(CALVENIA.HomeBase.cs.FramePoint framePoint)
    {
      if (framePoint == null)
      {
        throw new ArgumentNullException("framePoint");
      }

      // The key comes from framePoint.FramePointId. An object whose key was set to -1 by a failed
      // Add is passed on with that key.
      this.Update(framePoint.FramePointId, framePoint.FrameId, framePoint.Angle, framePoint.PointGroup, framePoint.PointNumber, framePoint.Distance, framePoint.ScaleValue);
    }

    /// <summary>
    /// Delete by primary key
    /// </summary>
    /// <param name="framePointId">Primary Key</param>
    public void Delete(Int32 framePointId)
    {
      // Removes one row by primary key. As with Update, a caught error is shown but not reported
      // back to the caller.
      try
      {
        if (DatabaseSettings.MSSQL)
        {
          using (SqlConnection acConn = new SqlConnection(ConnectionManager.ConnectionString))
          {
            acConn.Open();

            // Only the key is sent. The other column values play no part in which row is deleted.
            FramePointsSql.Delete(framePointId, acConn, null);
          }
        }
        else
        {
          CALVENIA.HomeBase.ds.StoredProcedures.FramePointsSQLite.Delete(framePointId, ConnectionManager.GetSqLiteConnection(), null);
        }
      }
      catch (System.Data.Common.DbException sqlexc)
      {
        ErrorLog.ShowErrors(sqlexc);
      }
    }

    /// <summary>
    /// Removes every point of the given frame in one call. A frame with no points is not treated as
    /// an error.
    /// </summary>
    public void DeleteAllByFrame(Int32 frameId)
    {
      // Same backend switch and error handling as Delete. The frame id is the only criterion
      // passed to either helper.
      try
      {
        if (DatabaseSettings.MSSQL)
        {
          using (SqlConnection acConn = new SqlConnection(ConnectionManager.ConnectionString))
          {
            acConn.Open();

            FramePointsSql.DeleteAllByFrameId(frameId, acConn, null);
          }
        }
        else
        {
          CALVENIA.HomeBase.ds.StoredProcedures.FramePointsSQLite.DeleteAllByFrameId(frameId, ConnectionManager.GetSqLiteConnection(), null);
        }
      }
      catch (System.Data.Common.DbException sqlexc)
      {
        ErrorLog.ShowErrors(sqlexc);
      }
    }

    /// <summary>
    /// Returns null when no row matches or a database error is caught. If several rows come back, the
    /// last one read wins, because each row overwrites the same object.
    /// </summary>
    public CALVENIA.HomeBase.cs.FramePoint Find(Int32 framePointId)
    {
      // Remains null unless the reader reports rows. Allocation happens only inside the HasRows
      // branch.
      CALVENIA.HomeBase.cs.FramePoint acClass = null;

      try
      {
        if (DatabaseSettings.MSSQL)
        {
          using (SqlConnection acConn = new SqlConnection(ConnectionManager.ConnectionString))
          {
            acConn.Open();

            // The reader's using block is nested inside the connection's, so the reader is closed
            // before its connection.
            using (SqlDataReader sqldr = FramePointsSql.Select(framePointId, acConn, null))
            {
              // If a DbException occurs after this allocation, the catch below still lets the
              // partly filled object be returned rather than null.
              if (sqldr.HasRows)
              {
                //
                // Allocation
                //
                acClass = new CALVENIA.HomeBase.cs.FramePoint();

                //
                // Data
                //
                while (sqldr.Read())
                {
                  // DBNull columns are skipped, so those properties keep the FramePoint defaults.
                  if (sqldr["FramePointId"] != DBNull.Value)
                  {
                    acClass.FramePointId = Convert.ToInt32(sqldr["FramePointId"]);
                  }

                  if (sqldr["FrameId"] != DBNull.Value)
                  {
                    acClass.FrameId = Convert.ToInt32(sqldr["FrameId"]);
                  }

                  if (sqldr["Angle"] != DBNull.Value)
                  {
                    acClass.Angle = Convert.ToDouble(sqldr["Angle"]);
                  }

                  if (sqldr["PointGroup"] != DBNull.Value)
                  {
                    acClass.PointGroup = Convert.ToInt32(sqldr["PointGroup"]);
                  }

                  if (sqldr["PointNumber"] != DBNull.Value)
                  {
                    acClass.PointNumber = Convert.ToInt32(sqldr["PointNumber"]);
                  }

                  if (sqldr["Distance"] != DBNull.Value)
                  {
                    acClass.Distance = Convert.ToDouble(sqldr["Distance"]);
                  }

                  if (sqldr["ScaleValue"] != DBNull.Value)
                  {
                    acClass.ScaleValue = Convert.ToDouble(sqldr["ScaleValue"]);
                  }

                }
              }
            }
          }
        }
        else
        {
          // Only the reader is disposed here. The connection from ConnectionManager is left as it
          // was for later calls.
          using (SQLiteDataReader sqldr = CALVENIA.HomeBase.ds.StoredProcedures.FramePointsSQLite.Select(framePointId, ConnectionManager.GetSqLiteConnection(), null))
          {
            if (sqldr.HasRows)
            {
              //
              // Allocation
              //
              acClass = new CALVENIA.HomeBase.cs.FramePoint();

              //
              // Data
              //
              while (sqldr.Read())
              {
                if (sqldr["FramePointId"] != DBNull.Value)
                {
                  // Convert.ToInt32 accepts whatever numeric type the provider returns for the
                  // column. A value outside the Int32 range throws OverflowException, which is not
                  // a DbException and so reaches the caller.
                  acClass.FramePointId = Convert.ToInt32(sqldr["FramePointId"]);
                }

                if (sqldr["FrameId"] != DBNull.Value)
                {
                  acClass.FrameId = Convert.ToInt32(sqldr["FrameId"]);
                }

                if (sqldr["Angle"] != DBNull.Value)
                {
                  acClass.Angle = Convert.ToDouble(sqldr["Angle"]);
                }

                if (sqldr["PointGroup"] != DBNull.Value)
                {
                  acClass.PointGroup = Convert.ToInt32(sqldr["PointGroup"]);
                }

                if (sqldr["PointNumber"] != DBNull.Value)
                {
                  acClass.PointNumber = Convert.ToInt32(sqldr["PointNumber"]);
                }

                if (sqldr["Distance"] != DBNull.Value)
                {
                  acClass.Distance = Convert.ToDouble(sqldr["Distance"]);
                }

                if (sqldr["ScaleValue"] != DBNull.Value)
                {
                  acClass.ScaleValue = Convert.ToDouble(sqldr["ScaleValue"]);
                }

              }
            }
          }
        }
      }
      catch (System.Data.Common.DbException sqlexc)
      {
        ErrorLog.ShowErrors(sqlexc);
      }

      // Either null, a filled FramePoint, or one partly filled if an error stopped the read
      // midway.
      return acClass;
    }
    #endregion

    #region DataAdapter CRUD operations

    /// <summary>
    /// Fills or adds to the "FramePoints" table of the dataset. Returns 0 after a caught
    /// database error.
    /// </summary>
    public int Fill(System.Data.DataSet dataSet)
    {
      // Stays 0 if the fill throws a DbException.
      Int32 returnValue = 0;

      try
      {
        // DbDataAdapter.Fill opens a closed connection itself and closes it afterwards, so this
        // overload needs no explicit Open or finally. The count is the number of rows the adapter
        // added or refreshed.
        returnValue = DatabaseSettings.MSSQL ? this.sqlDataAdapter1.Fill(dataSet, "FramePoints") : this.sqLiteDataAdapter1.Fill(dataSet, "FramePoints");
      }
      catch (System.Data.Common.DbException sqlexc)
      {
        ErrorLog.ShowErrors(sqlexc);
      }

      return returnValue;
    }

    /// <summary>
    /// Loads only the points of one frame into the dataset's FramePoints table. The row count is
    /// returned, or 0 after a caught error.
    /// </summary>
    public int Fill(System.Data.DataSet dataSet, Int32 frameId)
    {
      Int32 returnValue = 0;

      try
      {
        if (DatabaseSettings.MSSQL)
        {
          // The adapter's select command uses the shared sqlConnection1. It is opened here and
          // closed in finally, so the connection is the same for every call on this instance.
          this.sqlConnection1.Open();

          // The parameter is looked up by name, so it must exist in the select command's parameter
          // collection.
          this.sqlDataAdapter2.SelectCommand.Parameters["@FrameId"].Value = frameId;

          // Because the connection was already open, Fill leaves it open, and the finally block
          // closes it. For example, frameId 5 with three stored points returns 3.
          returnValue = this.sqlDataAdapter2.Fill(dataSet, "FramePoints");
        }
        else
        {
          // Same named-parameter lookup as the SQL Server branch, on the SQLite select command
          // built in the constructor.
          this.sqLiteDataAdapter2.SelectCommand.Parameters["@FrameId"].Value = frameId;

          returnValue = this.sqLiteDataAdapter2.Fill(dataSet, "FramePoints");
        }
      }
      catch (System.Data.Common.DbException sqlexc)
      {
        ErrorLog.ShowErrors(sqlexc);
      }
      finally
      {
        // The null check covers SQLite mode, where sqlConnection1 is never created.
        if (this.sqlConnection1 != null)
          this.sqlConnection1.Close();
      }

      // Rows already added to the dataset before a caught error stay there, even though 0 is
      // returned.
      return returnValue;
    }
    #endregion
    #region Query operations

    /// <summary>
    /// Returns an empty array, never null, when the frame has no points or a database error is
    /// caught.
    /// </summary>
    public CALVENIA.HomeBase.cs.FramePoint[] FindByFrame(int frameId)
    {
      // Collects rows in reader order. The list is created before the try so it exists whether or
      // not an error occurs.
      List<CALVENIA.HomeBase.cs.FramePoint> acClass = new List<CALVENIA.HomeBase.cs.FramePoint>();

      try
      {
        if (DatabaseSettings.MSSQL)
        {
          using (SqlConnection acConn = new SqlConnection(ConnectionManager.ConnectionString))
          {
            acConn.Open();

            // No HasRows check is needed here: with no rows, Read returns false at once and the
            // list stays empty.
            using (SqlDataReader sqldr = FramePointsSql.SelectByFrameId(frameId, acConn, null))
            {
              // A new object is built for each row, so points do not share state. DBNull columns
              // keep their defaults.
              while (sqldr.Read())
              {
                //
                // Allocation
                //
                CALVENIA.HomeBase.cs.FramePoint cFramePoint = new CALVENIA.HomeBase.cs.FramePoint();

                if (sqldr["FramePointId"] != DBNull.Value)
                {
                  // Each property is set only when its column is non-null, so a point may mix
                  // stored values with FramePoint defaults.
                  cFramePoint.FramePointId = Convert.ToInt32(sqldr["FramePointId"]);
                }

                if (sqldr["FrameId"] != DBNull.Value)
                {
                  cFramePoint.FrameId = Convert.ToInt32(sqldr["FrameId"]);
                }

                if (sqldr["Angle"] != DBNull.Value)
                {
                  cFramePoint.Angle = Convert.ToDouble(sqldr["Angle"]);
                }

                if (sqldr["PointGroup"] != DBNull.Value)
                {
                  cFramePoint.PointGroup = Convert.ToInt32(sqldr["PointGroup"]);
                }

                if (sqldr["PointNumber"] != DBNull.Value)
                {
                  cFramePoint.PointNumber = Convert.ToInt32(sqldr["PointNumber"]);
                }

                if (sqldr["Distance"] != DBNull.Value)
                {
                  cFramePoint.Distance = Convert.ToDouble(sqldr["Distance"]);
                }

                if (sqldr["ScaleValue"] != DBNull.Value)
                {
                  cFramePoint.ScaleValue = Convert.ToDouble(sqldr["ScaleValue"]);
                }

                //
                // Add to list
                //
                acClass.Add(cFramePoint);
              }
            }
          }
        }
        else
        {
          // The SQLite branch repeats the SQL Server row mapping column for column. A column
          // change has to be made in both loops and in Find.
          using (SQLiteDataReader sqldr = CALVENIA.HomeBase.ds.StoredProcedures.FramePointsSQLite.SelectByFrameId(frameId, ConnectionManager.GetSqLiteConnection(), null))
          {
            while (sqldr.Read())
            {
              //
              // Allocation
              //
              CALVENIA.HomeBase.cs.FramePoint cFramePoint = new CALVENIA.HomeBase.cs.FramePoint();

              if (sqldr["FramePointId"] != DBNull.Value)
              {
                cFramePoint.FramePointId = Convert.ToInt32(sqldr["FramePointId"]);
              }

              if (sqldr["FrameId"] != DBNull.Value)
              {
                cFramePoint.FrameId = Convert.ToInt32(sqldr["FrameId"]);
              }

              if (sqldr["Angle"] != DBNull.Value)
              {
                cFramePoint.Angle = Convert.ToDouble(sqldr["Angle"]);
              }

              if (sqldr["PointGroup"] != DBNull.Value)
              {
                cFramePoint.PointGroup = Convert.ToInt32(sqldr["PointGroup"]);
              }

              if (sqldr["PointNumber"] != DBNull.Value)
              {
                cFramePoint.PointNumber = Convert.ToInt32(sqldr["PointNumber"]);
              }

              if (sqldr["Distance"] != DBNull.Value)
              {
                cFramePoint.Distance = Convert.ToDouble(sqldr["Distance"]);
              }

              if (sqldr["ScaleValue"] != DBNull.Value)
              {
                cFramePoint.ScaleValue = Convert.ToDouble(sqldr["ScaleValue"]);
              }

              //
              // Add to list
              //
              acClass.Add(cFramePoint);
            }
          }
        }
      }
      catch (System.Data.Common.DbException sqlexc)
      {
        ErrorLog.ShowErrors(sqlexc);
      }

      // If a DbException stops the read partway, the points read before it are still in the list
      // and are returned.
      return acClass.ToArray();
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
      this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
      this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
      this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
      this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
      this.sqlDataAdapter2 = new System.Data.SqlClient.SqlDataAdapter();
      this.sqlCommand1 = new System.Data.SqlClient.SqlCommand();
      this.sqlCommand2 = new System.Data.SqlClient.SqlCommand();
      this.sqlCommand3 = new System.Data.SqlClient.SqlCommand();
      this.sqlCommand4 = new System.Data.SqlClient.SqlCommand();
      //
      // sqlDataAdapter1
      //
      this.sqlDataAdapter1.DeleteCommand = this.sqlDeleteCommand1;
      this.sqlDataAdapter1.InsertCommand = this.sqlInsertCommand1;
      this.sqlDataAdapter1.SelectCommand = this.sqlSelectCommand1;
      this.sqlDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "FramePoints", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("FramePointId", "FramePointId"),
                        new System.Data.Common.DataColumnMapping("FrameId", "FrameId"),
                        new System.Data.Common.DataColumnMapping("Angle", "Angle"),
                        new System.Data.Common.DataColumnMapping("PointGroup", "PointGroup"),
                        new System.Data.Common.DataColumnMapping("PointNumber", "PointNumber"),
                        new System.Data.Common.DataColumnMapping("Distance", "Distance"),
                        new System.Data.Common.DataColumnMapping("ScaleValue", "ScaleValue")})});
      this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
      this.sqlDataAdapter1.RowUpdated += new System.Data.SqlClient.SqlRowUpdatedEventHandler(this.sqlDataAdapter1_RowUpdated);
      //
      // sqlDeleteCommand1
      //
      this.sqlDeleteCommand1.CommandText = "[spnet_FramePointsDeleteCommand]";
      this.sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
      this.sqlDeleteCommand1.Connection = this.sqlConnection1;
      this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@Original_FramePointId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FramePointId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Angle", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Angle", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Distance", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Distance", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_FrameId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FrameId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_PointGroup", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "PointGroup", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_PointNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "PointNumber", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ScaleValue", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "ScaleValue", System.Data.DataRowVersion.Original, null)});
      //
      // sqlConnection1
      //
      this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
      //
      // sqlInsertCommand1
      //
      this.sqlInsertCommand1.CommandText = "[spnet_FramePointsInsertCommand]";
      this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
      this.sqlInsertCommand1.Connection = this.sqlConnection1;
      this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@FrameId", System.Data.SqlDbType.Int, 4, "FrameId"),
            new System.Data.SqlClient.SqlParameter("@Angle", System.Data.SqlDbType.Float, 8, "Angle"),
            new System.Data.SqlClient.SqlParameter("@PointGroup", System.Data.SqlDbType.Int, 4, "PointGroup"),
            new System.Data.SqlClient.SqlParameter("@PointNumber", System.Data.SqlDbType.Int, 4, "PointNumber"),
            new System.Data.SqlClient.SqlParameter("@Distance", System.Data.SqlDbType.Float, 8, "Distance"),
            new System.Data.SqlClient.SqlParameter("@ScaleValue", System.Data.SqlDbType.Float, 8, "ScaleValue")});
      //
      // sqlSelectCommand1
      //
      this.sqlSelectCommand1.CommandText = "[spnet_FramePointsSelectCommand]";
      this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
      this.sqlSelectCommand1.Connection = this.sqlConnection1;
      this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null)});
      //
      // sqlUpdateCommand1
      //
      this.sqlUpdateCommand1.CommandText = "[spnet_FramePointsUpdateCommand]";
      this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
      this.sqlUpdateCommand1.Connection = this.sqlConnection1;
      this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@FrameId", System.Data.SqlDbType.Int, 4, "FrameId"),
            new System.Data.SqlClient.SqlParameter("@Angle", System.Data.SqlDbType.Float, 8, "Angle"),
            new System.Data.SqlClient.SqlParameter("@PointGroup", System.Data.SqlDbType.Int, 4, "PointGroup"),
            new System.Data.SqlClient.SqlParameter("@PointNumber", System.Data.SqlDbType.Int, 4, "PointNumber"),
            new System.Data.SqlClient.SqlParameter("@Distance", System.Data.SqlDbType.Float, 8, "Distance"),
            new System.Data.SqlClient.SqlParameter("@ScaleValue", System.Data.SqlDbType.Float, 8, "ScaleValue"),
            new System.Data.SqlClient.SqlParameter("@Original_FramePointId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FramePointId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Angle", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Angle", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Distance", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Distance", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_FrameId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FrameId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_PointGroup", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "PointGroup", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_PointNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "PointNumber", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ScaleValue", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "ScaleValue", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@FramePointId", System.Data.SqlDbType.Int, 4, "FramePointId")});
      //
      // sqlDataAdapter2
      //
      this.sqlDataAdapter2.DeleteCommand = this.sqlCommand1;
      this.sqlDataAdapter2.InsertCommand = this.sqlCommand2;
      this.sqlDataAdapter2.SelectCommand = this.sqlCommand3;
      this.sqlDataAdapter2.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
            new System.Data.Common.DataTableMapping("Table", "FramePoints", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping("FramePointId", "FramePointId"),
                        new System.Data.Common.DataColumnMapping("FrameId", "FrameId"),
                        new System.Data.Common.DataColumnMapping("Angle", "Angle"),
                        new System.Data.Common.DataColumnMapping("PointGroup", "PointGroup"),
                        new System.Data.Common.DataColumnMapping("PointNumber", "PointNumber"),
                        new System.Data.Common.DataColumnMapping("Distance", "Distance"),
                        new System.Data.Common.DataColumnMapping("ScaleValue", "ScaleValue")})});
      this.sqlDataAdapter2.UpdateCommand = this.sqlCommand4;
      //
      // sqlCommand1
      //
      this.sqlCommand1.CommandText = "[spnet_FramePointsDeleteCommand]";
      this.sqlCommand1.CommandType = System.Data.CommandType.StoredProcedure;
      this.sqlCommand1.Connection = this.sqlConnection1;
      this.sqlCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@Original_FramePointId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FramePointId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Angle", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Angle", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Distance", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Distance", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_FrameId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FrameId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_PointGroup", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "PointGroup", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_PointNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "PointNumber", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ScaleValue", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "ScaleValue", System.Data.DataRowVersion.Original, null)});
      //
      // sqlCommand2
      //
      this.sqlCommand2.CommandText = "[spnet_FramePointsInsertCommand]";
      this.sqlCommand2.CommandType = System.Data.CommandType.StoredProcedure;
      this.sqlCommand2.Connection = this.sqlConnection1;
      this.sqlCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@FrameId", System.Data.SqlDbType.Int, 4, "FrameId"),
            new System.Data.SqlClient.SqlParameter("@Angle", System.Data.SqlDbType.Float, 8, "Angle"),
            new System.Data.SqlClient.SqlParameter("@PointGroup", System.Data.SqlDbType.Int, 4, "PointGroup"),
            new System.Data.SqlClient.SqlParameter("@PointNumber", System.Data.SqlDbType.Int, 4, "PointNumber"),
            new System.Data.SqlClient.SqlParameter("@Distance", System.Data.SqlDbType.Float, 8, "Distance"),
            new System.Data.SqlClient.SqlParameter("@ScaleValue", System.Data.SqlDbType.Float, 8, "ScaleValue")});
      //
      // sqlCommand3
      //
      this.sqlCommand3.CommandText = "[spnet_FramePointsSelectCommand]";
      this.sqlCommand3.CommandType = System.Data.CommandType.StoredProcedure;
      this.sqlCommand3.Connection = this.sqlConnection1;
      this.sqlCommand3.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@FrameId", System.Data.SqlDbType.Int)});
      //
      // sqlCommand4
      //
      this.sqlCommand4.CommandText = "[spnet_FramePointsUpdateCommand]";
      this.sqlCommand4.CommandType = System.Data.CommandType.StoredProcedure;
      this.sqlCommand4.Connection = this.sqlConnection1;
      this.sqlCommand4.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, 0, 0, "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@FrameId", System.Data.SqlDbType.Int, 4, "FrameId"),
            new System.Data.SqlClient.SqlParameter("@Angle", System.Data.SqlDbType.Float, 8, "Angle"),
            new System.Data.SqlClient.SqlParameter("@PointGroup", System.Data.SqlDbType.Int, 4, "PointGroup"),
            new System.Data.SqlClient.SqlParameter("@PointNumber", System.Data.SqlDbType.Int, 4, "PointNumber"),
            new System.Data.SqlClient.SqlParameter("@Distance", System.Data.SqlDbType.Float, 8, "Distance"),
            new System.Data.SqlClient.SqlParameter("@ScaleValue", System.Data.SqlDbType.Float, 8, "ScaleValue"),
            new System.Data.SqlClient.SqlParameter("@Original_FramePointId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FramePointId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Angle", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Angle", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Distance", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "Distance", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_FrameId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "FrameId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_PointGroup", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "PointGroup", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_PointNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, 0, 0, "PointNumber", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_ScaleValue", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, 0, 0, "ScaleValue", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@FramePointId", System.Data.SqlDbType.Int, 4, "FramePointId")});
    }
    #endregion

    #region Reconciliation operations

    /// <summary>
    /// Reconcile a dataset
    /// </summary>
    /// <param name="dataSet">Original dataset</param>
    /// <returns>Number of rows effected</returns>
    public int Update(System.Data.DataSet dataSet)
    {
      // Null is rejected before the connection is opened, so finally only closes a connection that
      // was never opened.
      if (dataSet == null)
      {
        // ArgumentNullException is not a DbException, so it reaches the caller. The finally block
        // still runs, and closing an unopened connection does nothing.
        throw new ArgumentNullException("dataSet");
      }

      // Stays 0 when a database error is caught.
      int returnValue = 0;

      try
      {
        if (DatabaseSettings.MSSQL)
        {
          // The Original_ parameters of the delete and update commands read
          // DataRowVersion.Original, so rows must keep their original values, that is not be
          // accepted, before this call.
          this.sqlConnection1.Open();

          // Returns the number of rows the adapter reports as updated.
          returnValue = this.sqlDataAdapter1.Update(dataSet, "FramePoints");
        }
        else
        {
          // Only the changed FramePoints rows from TableAccess.Changes are passed on, to whichever
          // Update overload matches its result, so on SQLite the work happens in the per-row loop.
          returnValue = Update(TableAccess.Changes(dataSet, "FramePoints"));
        }
      }
      catch (System.Data.Common.DbException sqlexc)
      {
        ErrorLog.ShowErrors(sqlexc);
      }
      finally
      {
        // Runs after both success and failure. Calling Close on a SqlConnection that is already
        // closed does nothing.
        if (this.sqlConnection1 != null)
          this.sqlConnection1.Close();
      }

      return returnValue;
    }

    /// <summary>
    /// Reconcile a datatable
    /// </summary>
    /// <param name="dataTable">Original datatable</param>
    /// <returns>Number of rows effected</returns>
    public int Update(System.Data.DataTable dataTable)
    {
      // No null check here. A null table fails inside the adapter.
      int returnValue = 0;

      // Same flow as the dataset overload, but the adapter works on the table passed in rather
      // than looking up "FramePoints" by name.
      try
      {
        if (DatabaseSettings.MSSQL)
        {
          this.sqlConnection1.Open();

          // The adapter sends each changed row of this table to the insert, update or delete
          // procedure according to its RowState.
          returnValue = this.sqlDataAdapter1.Update(dataTable);
        }
        else
        {
          // Only the table's changed rows reach the per-row loop, so unchanged rows never hit the
          // row-state switch.
          returnValue = Update(TableAccess.Changes(dataTable));
        }
      }
      catch (System.Data.Common.DbException sqlexc)
      {
        ErrorLog.ShowErrors(sqlexc);
      }
      finally
      {
        if (this.sqlConnection1 != null)
          this.sqlConnection1.Close();
      }

      return returnValue;
    }

    /// <summary>
    /// Reconcile a set of datarows
    /// </summary>
    /// <param name="dataRows">Original datarows</param>
    /// <returns>Number of rows effected</returns>
    public int Update(System.Data.DataRow[] dataRows)
    {
      // The result counts rows handled: on SQL Server as the adapter reports, on SQLite as the
      // number of rows passed in.
      Int32 returnValue = 0;

      // The rows may come from any FramePoints table. On SQLite each element is handled
      // individually in array order.
      try
      {
        if (DatabaseSettings.MSSQL)
        {
          // On SQL Server a null array goes straight to the adapter. The explicit null check below
          // only guards the SQLite path.
          this.sqlConnection1.Open();

          // The adapter picks the command for each row from its RowState and returns the count it
          // reports.
          returnValue = this.sqlDataAdapter1.Update(dataRows);
        }
        else
        {
          if (dataRows == null)
          {
            // This is not a DbException, so it propagates after the finally block closes
            // sqlConnection1 if it exists.
            throw new ArgumentNullException("dataRows", "FramePoints.Update");
          }

          // Each element must be a FramePointsRow, or the cast in the foreach throws
          // InvalidCastException.
          foreach (FramePointsRow framePointRow in dataRows)
          {
            // Only Added, Modified and Deleted are expected, which matches the rows that
            // TableAccess.Changes passes in from the other overloads.
            switch (framePointRow.RowState)
            {
              // The key returned by Add is written back to the row and the row is accepted; a
              // failed insert (-1) leaves the row as it was.
              case System.Data.DataRowState.Added:
                // For example, a new row with FrameId 5 whose insert returns 42 gets FramePointId
                // 42 and becomes Unchanged. A later reconcile then skips it rather than inserting
                // it again.
                int newFramePointId = this.Add(framePointRow.FrameId, framePointRow.Angle, framePointRow.PointGroup, framePointRow.PointNumber, framePointRow.Distance, framePointRow.ScaleValue);
                // -1 is the value Add returns after a caught database error, so such a row stays
                // Added and is attempted again on the next call.
                if (newFramePointId != -1)
                {
                  framePointRow.FramePointId = newFramePointId;
                  framePointRow.AcceptChanges();
                }
                break;

              case System.Data.DataRowState.Modified:
                this.Update(framePointRow.FramePointId, framePointRow.FrameId, framePointRow.Angle, framePointRow.PointGroup, framePointRow.PointNumber, framePointRow.Distance, framePointRow.ScaleValue);
                break;

              // The (Int32) cast unboxes the stored value directly, so it succeeds only if the
              // column holds Int32 values. Any other type throws InvalidCastException.
              case System.Data.DataRowState.Deleted:
                // A deleted row's current values cannot be read, so the key is taken from the
                // Original version.
                this.Delete((Int32)framePointRow["FramePointId", System.Data.DataRowVersion.Original]);
                break;

              default:
                // Unchanged and Detached rows end the loop with an exception. Rows already
                // processed stay written.
                throw new SQLiteException("Invalid row state");
            }
          }

          // Counts every row passed in. Modified and deleted rows are not accepted, so their
          // RowState stays as it was.
          returnValue = dataRows.Length;
        }
      }
      catch (System.Data.Common.DbException sqlexc)
      {
        // SQLiteException derives from DbException, so the invalid-row-state exception thrown in
        // the default branch is also caught here. The method then returns 0, even though rows
        // before it were already written.
        ErrorLog.ShowErrors(sqlexc);
      }
      finally
      {
        if (this.sqlConnection1 != null)
          this.sqlConnection1.Close();
      }

      // Returns 0 on any caught error, whatever was written before it occurred.
      return returnValue;
    }
    #endregion
  }
}
