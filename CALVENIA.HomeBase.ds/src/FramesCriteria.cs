/*
 * Reads and writes rows of the FramesCriteria table, with the columns FrameCriteriaId,
 * VehicleCriteriaId, FrameNumber, MaxParallelism, MinParallelism, Name and Comment, against either
 * SQL Server or SQLite. The single-record methods Add, Update, Find, FindByVehicle, Delete and
 * DeleteAllByVehicleCriteria hand their work to FramesCriteriaSql or FramesCriteriaSQLite. On SQL
 * Server each of these opens its own connection; on SQLite they use the connection from
 * ConnectionManager. The DataSet methods instead use the data adapter set up in the constructor.
 * On SQL Server that adapter runs stored procedures; on SQLite, Update sends each changed row back
 * through Add, Update or Delete. The SQL Server adapter and connection exist only if
 * DatabaseSettings.MSSQL was true when the object was built, so the flag is assumed to keep that
 * value for the object's lifetime.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Data.SQLite;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.HomeBase.ds {
    /// <summary>
    /// Each public call picks SQL Server or SQLite from DatabaseSettings.MSSQL. Database errors
    /// are caught and handed to ErrorLog.ShowErrors.
    /// </summary>
    public class FramesCriteria : Component, IFramesCriteria {
        #region Variables

        /// <summary>
        /// These SQL Server objects stay null unless InitializeComponent ran, which happens only
        /// when DatabaseSettings.MSSQL is true at construction; Fill and the Update overloads that
        /// take a DataSet or DataRow[] rely on them.
        /// </summary>
        private SqlDataAdapter    sqlDataAdapter1;
        private SqlCommand        sqlSelectCommand1;
        private SqlCommand        sqlInsertCommand1;
        private SqlCommand        sqlUpdateCommand1;
        private SqlCommand        sqlDeleteCommand1;
        /// <summary>
        /// Shared by all four adapter commands and used only by Fill and the DataSet/DataRow[]
        /// Update overloads; the per-record methods open their own connections.
        /// </summary>
        private SqlConnection     sqlConnection1;
        private Container         components;

        #endregion

        #region Constructors

        /// <summary>
        /// Runs the parameterless constructor first, so the adapters are fully built before the
        /// container registers this component and later disposes it with the container.
        /// </summary>
        public FramesCriteria(IContainer container ) : this() {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            /// 
            container.Add( this );
        }

        #region Variables

        #region Data Adapters

        /// <summary>
        /// Field initializers create the SQLite objects in both modes, but only the SQLite branch
        /// of the constructor configures them; on SQL Server they stay unconfigured.
        /// </summary>
        private SQLiteDataAdapter sqLiteDataAdapter1 = new SQLiteDataAdapter();

        #endregion

        #region Select Commands

        private SQLiteCommand sqLiteSelectCommand1 = new SQLiteCommand();

        #endregion

        #region Insert Commands

        private SQLiteCommand sqLiteInsertCommand1 = new SQLiteCommand();

        #endregion

        #region Update Commands

        private SQLiteCommand sqLiteUpdateCommand1 = new SQLiteCommand();

        #endregion

        #region Delete Commands

        private SQLiteCommand sqLiteDeleteCommand1 = new SQLiteCommand();

        #endregion

        #endregion

        /// <summary>
        /// The flag is read once here to build only one adapter set, but every public method reads
        /// it again on each call.
        /// </summary>
        public FramesCriteria() {
            if( DatabaseSettings.MSSQL ) {
                //
                // Required for Windows.Forms Class Composition Designer support
                //
                InitializeComponent();

                // AddWithKey brings primary key information into the filled table, so a repeated
                // Fill refreshes rows with the same FrameCriteriaId instead of adding duplicates.
                sqlDataAdapter1.MissingSchemaAction         = MissingSchemaAction.AddWithKey;

                //
                //SqlConnection
                //
                sqlConnection1.ConnectionString             = ConnectionManager.ConnectionString;
            } else {
                #region Data Adapters

                #region Select Command

                // No WHERE clause, so Fill on SQLite loads every row of the table.
                sqLiteSelectCommand1.CommandText            = "SELECT FrameCriteriaId, VehicleCriteriaId, FrameNumber, MaxParallelism, MinParallelism, Name, Comment FROM FramesCriteria";
                sqLiteSelectCommand1.CommandType            = CommandType.Text;
                // The connection is taken from ConnectionManager once, at construction, and the
                // command keeps that same object for every later Fill.
                sqLiteSelectCommand1.Connection             = ConnectionManager.GetSqLiteConnection();

                sqLiteDataAdapter1.SelectCommand            = sqLiteSelectCommand1;

                // Each source column maps to a DataSet column of the same name, matching the
                // mapping InitializeComponent builds for the SQL Server adapter.
                sqLiteDataAdapter1.TableMappings.AddRange( new System.Data.Common.DataTableMapping[] {
                    new System.Data.Common.DataTableMapping( "Table", "FramesCriteria", new System.Data.Common.DataColumnMapping[] {
                        new System.Data.Common.DataColumnMapping( "FrameCriteriaId",      "FrameCriteriaId" ),
                        new System.Data.Common.DataColumnMapping( "VehicleCriteriaId",    "VehicleCriteriaId" ),
                        new System.Data.Common.DataColumnMapping( "FrameNumber",          "FrameNumber" ),
                        new System.Data.Common.DataColumnMapping( "MaxParallelism",       "MaxParallelism" ),
                        new System.Data.Common.DataColumnMapping( "MinParallelism",       "MinParallelism" ),
                        new System.Data.Common.DataColumnMapping( "Name",                 "Name" ),
                        new System.Data.Common.DataColumnMapping( "Comment",              "Comment" )
                    } )
                } );
                
                
                // Same rule as the SQL Server handler: after an insert statement has run, that row
                // gets no further processing by the adapter.
                sqLiteDataAdapter1.RowUpdated += new EventHandler<System.Data.Common.RowUpdatedEventArgs>( SqLiteDataAdapter1_RowUpdated );
                
                // Same key handling as the SQL Server adapter, so repeated fills behave alike on
                // both backends.
                sqLiteDataAdapter1.MissingSchemaAction      = MissingSchemaAction.AddWithKey;

                #endregion

                #endregion
            }
        }

        #endregion

        #region Data Events

        /// <summary>
        /// The event fires after the statement has executed, so skipping does not undo the insert;
        /// it only stops the adapter from processing that row any further.
        /// </summary>
        private void SqLiteDataAdapter1_RowUpdated( object sender, System.Data.Common.RowUpdatedEventArgs e ) {
            //Ignores any rows that are inserted
            if( e.StatementType == StatementType.Insert ) {
                e.Status = UpdateStatus.SkipCurrentRow;
            }
        }

        #endregion

        #region Destructors

        /// <summary>
        /// Only the designer container is released here; the adapters, commands and SQL connection
        /// are not disposed by this method.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if( disposing && (components != null) ) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Methods

        #region Set Data Object

        /// <summary>
        /// Builds the SQL Server side: four stored-procedure commands that share sqlConnection1, an
        /// adapter that maps the FramesCriteria columns to themselves, and the RowUpdated hook.
        /// Delete and update match on the Original_ values of every column, so a row changed in the
        /// database since it was filled is matched against its old values.
        /// </summary>
        private void InitializeComponent() {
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
            new System.Data.Common.DataTableMapping("Table", "FramesCriteria", new System.Data.Common.DataColumnMapping[] {
            new System.Data.Common.DataColumnMapping("FrameCriteriaId", "FrameCriteriaId"),
            new System.Data.Common.DataColumnMapping("VehicleCriteriaId", "VehicleCriteriaId"),
            new System.Data.Common.DataColumnMapping("FrameNumber", "FrameNumber"),
            new System.Data.Common.DataColumnMapping("MaxParallelism", "MaxParallelism"),
            new System.Data.Common.DataColumnMapping("MinParallelism", "MinParallelism"),
            new System.Data.Common.DataColumnMapping("Name", "Name"),
            new System.Data.Common.DataColumnMapping("Comment", "Comment")})});
            this.sqlDataAdapter1.UpdateCommand = this.sqlUpdateCommand1;
            this.sqlDataAdapter1.RowUpdated += new System.Data.SqlClient.SqlRowUpdatedEventHandler(this.sqlDataAdapter1_RowUpdated);
            // 
            // sqlDeleteCommand1
            // 
            this.sqlDeleteCommand1.CommandText = "[spnet_FramesCriteriaDeleteCommand]";
            this.sqlDeleteCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlDeleteCommand1.Connection = this.sqlConnection1;
            this.sqlDeleteCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@Original_FrameCriteriaId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "FrameCriteriaId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Comment", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Comment", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_FrameNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "FrameNumber", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_MaxParallelism", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "MaxParallelism", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_MinParallelism", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "MinParallelism", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Name", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_VehicleCriteriaId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "VehicleCriteriaId", System.Data.DataRowVersion.Original, null)});
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;
            // 
            // sqlInsertCommand1
            // 
            this.sqlInsertCommand1.CommandText = "[spnet_FramesCriteriaInsertCommand]";
            this.sqlInsertCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlInsertCommand1.Connection = this.sqlConnection1;
            this.sqlInsertCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@VehicleCriteriaId", System.Data.SqlDbType.Int, 4, "VehicleCriteriaId"),
            new System.Data.SqlClient.SqlParameter("@FrameNumber", System.Data.SqlDbType.Int, 4, "FrameNumber"),
            new System.Data.SqlClient.SqlParameter("@MaxParallelism", System.Data.SqlDbType.Float, 8, "MaxParallelism"),
            new System.Data.SqlClient.SqlParameter("@MinParallelism", System.Data.SqlDbType.Float, 8, "MinParallelism"),
            new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"),
            new System.Data.SqlClient.SqlParameter("@Comment", System.Data.SqlDbType.NVarChar, 50, "Comment")});
            // 
            // sqlSelectCommand1
            // 
            this.sqlSelectCommand1.CommandText = "[spnet_FramesCriteriaSelectCommand]";
            this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlSelectCommand1.Connection = this.sqlConnection1;
            this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null)});
            // 
            // sqlUpdateCommand1
            // 
            this.sqlUpdateCommand1.CommandText = "[spnet_FramesCriteriaUpdateCommand]";
            this.sqlUpdateCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlUpdateCommand1.Connection = this.sqlConnection1;
            this.sqlUpdateCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] {
            new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
            new System.Data.SqlClient.SqlParameter("@VehicleCriteriaId", System.Data.SqlDbType.Int, 4, "VehicleCriteriaId"),
            new System.Data.SqlClient.SqlParameter("@FrameNumber", System.Data.SqlDbType.Int, 4, "FrameNumber"),
            new System.Data.SqlClient.SqlParameter("@MaxParallelism", System.Data.SqlDbType.Float, 8, "MaxParallelism"),
            new System.Data.SqlClient.SqlParameter("@MinParallelism", System.Data.SqlDbType.Float, 8, "MinParallelism"),
            new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 50, "Name"),
            new System.Data.SqlClient.SqlParameter("@Comment", System.Data.SqlDbType.NVarChar, 50, "Comment"),
            new System.Data.SqlClient.SqlParameter("@Original_FrameCriteriaId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "FrameCriteriaId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Comment", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Comment", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_FrameNumber", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "FrameNumber", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_MaxParallelism", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "MaxParallelism", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_MinParallelism", System.Data.SqlDbType.Float, 8, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "MinParallelism", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_Name", System.Data.SqlDbType.NVarChar, 50, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "Name", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@Original_VehicleCriteriaId", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((byte)(0)), ((byte)(0)), "VehicleCriteriaId", System.Data.DataRowVersion.Original, null),
            new System.Data.SqlClient.SqlParameter("@FrameCriteriaId", System.Data.SqlDbType.Int, 4, "FrameCriteriaId")});

        }

        #endregion

        /// <summary>
        /// Add a new frame criteria
        /// </summary>
        /// <param name="vehicleCriteriaId"></param>
        /// <param name="frameNumber"></param>
        /// <param name="maxParallelism"></param>
        /// <param name="minParallelism"></param>
        /// <param name="name"></param>
        /// <param name="comment"></param>
        public int Add(int vehicleCriteriaId, int frameNumber, double maxParallelism, double minParallelism, string name, string comment ) {
            // -1 is returned when a database error is caught instead of an id.
            int frameCriteriaId = -1;
            // Only DbException is caught; any other exception, such as one from a null argument
            // further down, reaches the caller.
            try {
                if( DatabaseSettings.MSSQL ) {
                    // A fresh connection for each call; the using block closes it even when Insert
                    // throws.
                    using( SqlConnection conn = new SqlConnection( ConnectionManager.ConnectionString ) ) {
                        conn.Open();
                        frameCriteriaId = FramesCriteriaSql.Insert( vehicleCriteriaId, frameNumber, maxParallelism, minParallelism, name, comment, conn, null );
                    }
                } else {
                    // The SQLite connection is not wrapped in using, so it is not disposed here
                    // and stays with ConnectionManager.
                    frameCriteriaId = FramesCriteriaSQLite.Insert( vehicleCriteriaId, frameNumber, maxParallelism, minParallelism, name, comment, ConnectionManager.GetSqLiteConnection(), null );
                }
            } catch( System.Data.Common.DbException sqlError ) {
                // After reporting, the method carries on and returns the -1 it started with.
                ErrorLog.ShowErrors( sqlError );
            }

            return frameCriteriaId;
        }

        /// <summary>
        /// Adds a frame criteria to the database
        /// </summary>
        /// <param name="frameCriteria"></param>
        public int Add( FrameCriteria frameCriteria ) {
            // Checked before any property is read, so a null argument fails with a clear parameter
            // name instead of a NullReferenceException.
            if( frameCriteria == null )     throw new ArgumentNullException( "frameCriteria" );

            // The returned id is written back onto the object, including -1 after a caught
            // database error.
            frameCriteria.FrameCriteriaId = Add( frameCriteria.VehicleCriteriaId, frameCriteria.FrameNumber, frameCriteria.MaxParallelism, frameCriteria.MinParallelism, frameCriteria.Name, frameCriteria.Comment );

            // Callers can test either the return value or the object's FrameCriteriaId for -1.
            return frameCriteria.FrameCriteriaId;
        }

        /// <summary>
        /// Updates the database for the frame criteria
        /// </summary>
        /// <param name="frameCriteriaId"></param>
        /// <param name="vehicleCriteriaId"></param>
        /// <param name="frameNumber"></param>
        /// <param name="maxParallelism"></param>
        /// <param name="minParallelism"></param>
        /// <param name="name"></param>
        /// <param name="comment"></param>
        public void Update(
            int frameCriteriaId,
            int vehicleCriteriaId,
            int frameNumber,
            double maxParallelism,
            double minParallelism,
            string name,
            string comment
            ) {
            // Returns nothing, so an id that matches no row gives the caller no signal here.
            try {
                if( DatabaseSettings.MSSQL ) {
                    using( SqlConnection conn = new SqlConnection( ConnectionManager.ConnectionString ) ) {
                        conn.Open();
                        // Every column is written from the arguments, so a caller changing one
                        // field must pass the current values of all the others.
                        FramesCriteriaSql.Update( frameCriteriaId, vehicleCriteriaId, frameNumber, maxParallelism, minParallelism, name, comment, conn, null );
                    }
                } else {
                    // As in Add, the SQLite connection is borrowed from ConnectionManager and left
                    // open.
                    FramesCriteriaSQLite.Update( frameCriteriaId, vehicleCriteriaId, frameNumber, maxParallelism, minParallelism, name, comment, ConnectionManager.GetSqLiteConnection(), null );
                }
            } catch( System.Data.Common.DbException sqlError ) {
                ErrorLog.ShowErrors( sqlError );
            }
        }

        /// <summary>
        /// Skips further processing only for inserts, and only for adapter updates made through
        /// Update(DataSet) and Update(DataRow[]) on SQL Server. Modified and deleted rows are still
        /// processed normally after their procedures run.
        /// </summary>
        private void sqlDataAdapter1_RowUpdated( object sender, System.Data.SqlClient.SqlRowUpdatedEventArgs e ) {
            //Ignores any rows that are inserted
            if( e.StatementType == StatementType.Insert ) {
                e.Status = UpdateStatus.SkipCurrentRow;
            }
        }

        /// <summary>
        /// Updates the database for the frame criteria
        /// </summary>
        /// <param name="frameCriteria"></param>
        public void Update( FrameCriteria frameCriteria ) {
            if( frameCriteria == null )     throw new ArgumentNullException( "frameCriteria" );

            // Passes the object's FrameCriteriaId as the key, so the object must already hold a
            // real id from Add or Find, not -1.
            Update( frameCriteria.FrameCriteriaId, frameCriteria.VehicleCriteriaId, frameCriteria.FrameNumber, frameCriteria.MaxParallelism, frameCriteria.MinParallelism, frameCriteria.Name, frameCriteria.Comment );
        }

        /// <summary>
        /// Finds the frame criteria by the frameCriteriaId
        /// </summary>
        /// <param name="frameCriteriaId"></param>
        public FrameCriteria Find( int frameCriteriaId ) {
            // Stays null when nothing matches or a database error is caught, so callers must check
            // for null.
            FrameCriteria frameCriteria = null;

            try {
                if( DatabaseSettings.MSSQL ) {
                    using( SqlConnection conn = new SqlConnection( ConnectionManager.ConnectionString ) ) {
                        conn.Open();
                        using( SqlDataReader reader = FramesCriteriaSql.Select( frameCriteriaId, conn, null ) ) {
                            // The HasRows test is what makes no match return null rather than an
                            // empty FrameCriteria.
                            if( reader.HasRows ) {
                                frameCriteria = new FrameCriteria();
                                // If several rows came back, each one overwrites the fields, so
                                // the last row wins. A DBNull column in a later row keeps the
                                // value taken from an earlier row.
                                while( reader.Read() ) {
                                    // Columns that are DBNull are skipped, leaving the property at
                                    // whatever FrameCriteria sets by default.
                                    if( reader["FrameCriteriaId"] != DBNull.Value )
                                        frameCriteria.FrameCriteriaId = Convert.ToInt32( reader["FrameCriteriaId"] );
                                    if( reader["VehicleCriteriaId"] != DBNull.Value )
                                        frameCriteria.VehicleCriteriaId = Convert.ToInt32( reader["VehicleCriteriaId"] );
                                    if( reader["FrameNumber"] != DBNull.Value )
                                        frameCriteria.FrameNumber = Convert.ToInt32( reader["FrameNumber"] );
                                    if( reader["MaxParallelism"] != DBNull.Value )
                                        frameCriteria.MaxParallelism = Convert.ToDouble( reader["MaxParallelism"] );
                                    if( reader["MinParallelism"] != DBNull.Value )
                                        frameCriteria.MinParallelism = Convert.ToDouble( reader["MinParallelism"] );
                                    if( reader["Name"] != DBNull.Value )
                                        frameCriteria.Name = Convert.ToString( reader["Name"] );
                                    if( reader["Comment"] != DBNull.Value )
                                        frameCriteria.Comment = Convert.ToString( reader["Comment"] );
                                }
                            }
                        }
                    }
                } else {
                    // The reader is disposed but the shared SQLite connection is not.
                    using( SQLiteDataReader reader = FramesCriteriaSQLite.Select( frameCriteriaId, ConnectionManager.GetSqLiteConnection(), null ) ) {
                        if( reader.HasRows ) {
                            frameCriteria = new FrameCriteria();
                            while( reader.Read() ) {
                                // Convert.ToInt32 also accepts the 64-bit integers SQLite returns,
                                // so both backends fill the same int properties.
                                if( reader["FrameCriteriaId"] != DBNull.Value )
                                    frameCriteria.FrameCriteriaId = Convert.ToInt32( reader["FrameCriteriaId"] );
                                if( reader["VehicleCriteriaId"] != DBNull.Value )
                                    frameCriteria.VehicleCriteriaId = Convert.ToInt32( reader["VehicleCriteriaId"] );
                                if( reader["FrameNumber"] != DBNull.Value )
                                    frameCriteria.FrameNumber = Convert.ToInt32( reader["FrameNumber"] );
                                if( reader["MaxParallelism"] != DBNull.Value )
                                    frameCriteria.MaxParallelism = Convert.ToDouble( reader["MaxParallelism"] );
                                if( reader["MinParallelism"] != DBNull.Value )
                                    frameCriteria.MinParallelism = Convert.ToDouble( reader["MinParallelism"] );
                                if( reader["Name"] != DBNull.Value )
                                    frameCriteria.Name = Convert.ToString( reader["Name"] );
                                if( reader["Comment"] != DBNull.Value )
                                    frameCriteria.Comment = Convert.ToString( reader["Comment"] );
                            }
                        }
                    }
                }
            } catch( System.Data.Common.DbException sqlError ) {
                ErrorLog.ShowErrors( sqlError );
            }

            return frameCriteria;
        }

        /// <summary>
        /// Finds the frame criteria by the vehicle criteria identity
        /// </summary>
        /// <param name="vehicleCriteriaId"></param>
        public FrameCriteria[] FindByVehicle( int vehicleCriteriaId ) {
            // An ArrayList grows as rows are read, because the row count is unknown beforehand.
            ArrayList frameCriterias = new ArrayList();
            try {
                if( DatabaseSettings.MSSQL ) {
                    using( SqlConnection conn = new SqlConnection( ConnectionManager.ConnectionString ) ) {
                        conn.Open();
                        using( SqlDataReader reader = FramesCriteriaSql.SelectByVehicleCriteriaId( vehicleCriteriaId, conn, null ) ) {
                            // A new object per row, so unlike Find, a DBNull column keeps the
                            // FrameCriteria default and never a value from a neighbouring row.
                            while( reader.Read() ) {
                                FrameCriteria frameCriteria = new FrameCriteria();

                                if( reader["FrameCriteriaId"] != DBNull.Value )
                                    frameCriteria.FrameCriteriaId = Convert.ToInt32( reader["FrameCriteriaId"] );
                                if( reader["VehicleCriteriaId"] != DBNull.Value )
                                    frameCriteria.VehicleCriteriaId = Convert.ToInt32( reader["VehicleCriteriaId"] );
                                if( reader["FrameNumber"] != DBNull.Value )
                                    frameCriteria.FrameNumber = Convert.ToInt32( reader["FrameNumber"] );
                                if( reader["MaxParallelism"] != DBNull.Value )
                                    frameCriteria.MaxParallelism = Convert.ToDouble( reader["MaxParallelism"] );
                                if( reader["MinParallelism"] != DBNull.Value )
                                    frameCriteria.MinParallelism = Convert.ToDouble( reader["MinParallelism"] );
                                if( reader["Name"] != DBNull.Value )
                                    frameCriteria.Name = Convert.ToString( reader["Name"] );
                                if( reader["Comment"] != DBNull.Value )
                                    frameCriteria.Comment = Convert.ToString( reader["Comment"] );

                                // Results keep the order in which the reader returns them.
                                frameCriterias.Add( frameCriteria );
                            }
                        }
                    }
                } else {
                    // The SQLite reader is disposed at the end of the block; the connection it
                    // used stays open.
                    using( SQLiteDataReader reader = FramesCriteriaSQLite.SelectByVehicleCriteriaId( vehicleCriteriaId, ConnectionManager.GetSqLiteConnection(), null ) ) {
                        while( reader.Read() ) {
                            FrameCriteria frameCriteria = new FrameCriteria();

                            if( reader["FrameCriteriaId"] != DBNull.Value )
                                frameCriteria.FrameCriteriaId = Convert.ToInt32( reader["FrameCriteriaId"] );
                            if( reader["VehicleCriteriaId"] != DBNull.Value )
                                frameCriteria.VehicleCriteriaId = Convert.ToInt32( reader["VehicleCriteriaId"] );
                            if( reader["FrameNumber"] != DBNull.Value )
                                frameCriteria.FrameNumber = Convert.ToInt32( reader["FrameNumber"] );
                            if( reader["MaxParallelism"] != DBNull.Value )
                                frameCriteria.MaxParallelism = Convert.ToDouble( reader["MaxParallelism"] );
                            if( reader["MinParallelism"] != DBNull.Value )
                                frameCriteria.MinParallelism = Convert.ToDouble( reader["MinParallelism"] );
                            if( reader["Name"] != DBNull.Value )
                                frameCriteria.Name = Convert.ToString( reader["Name"] );
                            if( reader["Comment"] != DBNull.Value )
                                frameCriteria.Comment = Convert.ToString( reader["Comment"] );

                            frameCriterias.Add( frameCriteria );
                        }
                    }
                }
            } catch( System.Data.Common.DbException sqlError ) {
                ErrorLog.ShowErrors( sqlError );
            }

            // With no matching rows, or after a caught database error, this is an empty array, never
            // null.
            return (FrameCriteria[])frameCriterias.ToArray( typeof( FrameCriteria ) );
        }

        /// <summary>
        /// Deletes the frame criteria by its id
        /// </summary>
        /// <param name="frameCriteriaId"></param>
        public void Delete( int frameCriteriaId ) {
            // Deleting an id that does not exist raises nothing visible here.
            try {
                if( DatabaseSettings.MSSQL ) {
                    using( SqlConnection conn = new SqlConnection( ConnectionManager.ConnectionString ) ) {
                        conn.Open();
                        FramesCriteriaSql.Delete( frameCriteriaId, conn, null );
                    }
                } else {
                    FramesCriteriaSQLite.Delete( frameCriteriaId, ConnectionManager.GetSqLiteConnection(), null );
                }
            } catch( System.Data.Common.DbException sqlError ) {
                ErrorLog.ShowErrors( sqlError );
            }
        }

        /// <summary>
        /// Deletes all frame criteria by the vehicle criteria identity
        /// </summary>
        /// <param name="vehicleCriteriaId"></param>
        public void DeleteAllByVehicleCriteria( int vehicleCriteriaId ) {
            // Removes every frame criteria that points at the given vehicle criteria in one call,
            // instead of one Delete per id.
            try {
                if( DatabaseSettings.MSSQL ) {
                    using( SqlConnection conn = new SqlConnection( ConnectionManager.ConnectionString ) ) {
                        conn.Open();
                        // On SQL Server this runs on its own connection, separate from the one the
                        // adapter uses.
                        FramesCriteriaSql.DeleteAllByVehicleCriteriaId( vehicleCriteriaId, conn, null );
                    }
                } else {
                    FramesCriteriaSQLite.DeleteAllByVehicleCriteriaId( vehicleCriteriaId, ConnectionManager.GetSqLiteConnection(), null );
                }
            } catch( System.Data.Common.DbException sqlError ) {
                ErrorLog.ShowErrors( sqlError );
            }
        }

        /// <summary>
        /// Fills the dataset
        /// </summary>
        /// <param name="dataset"></param>
        public int Fill( DataSet dataset ) {
            // Returns 0 when the table has no rows as well as after a caught error, so 0 alone
            // does not show which happened.
            int returnValue = 0;
            // The adapter opens and closes its connection around the fill when that connection is
            // closed, so no explicit Open is needed here. The dataset table is named
            // FramesCriteria, which Update(DataSet) reads back by the same name.
            try {
                // This returns the number of rows added or refreshed, or 0 after a caught
                // database error.
                returnValue = (DatabaseSettings.MSSQL ? sqlDataAdapter1.Fill( dataset, "FramesCriteria" ) : sqLiteDataAdapter1.Fill( dataset, "FramesCriteria" ));
            } catch( System.Data.Common.DbException sqlError ) {
                ErrorLog.ShowErrors( sqlError );
            }

            return returnValue;
        }

        /// <summary>
        /// Updates the database from the dataset
        /// </summary>
        /// <param name="dataSet"></param>
        public int Update( DataSet dataSet ) {
            // Holds the adapter's count of changed rows on SQL Server, or the row count that
            // Update(DataRow[]) returns on SQLite.
            int returnValue = 0;
            try {
                if( DatabaseSettings.MSSQL ) {
                    // Opened explicitly so all the stored procedures for this update share one
                    // open connection, which the finally block closes.
                    sqlConnection1.Open();

                    // Added, modified and deleted rows in FramesCriteria are sent through the
                    // insert, update and delete procedures. Inserted rows are then skipped by
                    // sqlDataAdapter1_RowUpdated.
                    returnValue = sqlDataAdapter1.Update( dataSet, "FramesCriteria" );
                } else {
                    // Only the rows returned by TableAccess.Changes are written, through the
                    // DataRow[] overload, which does its own error reporting and returns its own
                    // count.
                    returnValue = Update(TableAccess.Changes(dataSet, "FramesCriteria"));
                }
            } catch( System.Data.Common.DbException sqlError ) {
                ErrorLog.ShowErrors( sqlError );
            }
            finally {
                // The flag is checked again because sqlConnection1 exists only in SQL Server mode.
                // Closing an already closed connection, for example after a failed Open, does
                // nothing.
                if( DatabaseSettings.MSSQL ) {
                    sqlConnection1.Close();
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Updates the database from the data rows
        /// </summary>
        /// <param name="dataRows"></param>
        public int Update( DataRow[] dataRows ) {
            // Stays 0 if anything throws before the end of the loop, even when some rows were
            // already written.
            int rowsAffected = 0;

            try {
                if( DatabaseSettings.MSSQL ) {
                    // This overload can also be reached from Update(DataSet); on SQL Server it
                    // always opens the shared connection itself.
                    sqlConnection1.Open();

                    // On SQL Server the adapter processes the rows by their state with the stored
                    // procedures, exactly as Update(DataSet) does.
                    rowsAffected = sqlDataAdapter1.Update( dataRows );
                } else {
                    // The null check covers only the SQLite path.
                    if( dataRows == null ) throw new ArgumentNullException( "frameCriteria" );

                    // The cast is made per row, so any row that is not a FramesCriteriaRow throws
                    // InvalidCastException. Only added rows are accepted here, so the other rows
                    // keep their states after the loop.
                    foreach( CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject.FramesCriteriaRow row in dataRows ) {
                        // Add, Update and Delete each catch and report their own database errors,
                        // so a failed row does not stop the loop. The outer catch only sees the
                        // exception thrown by the default case.
                        switch( row.RowState ) {
                            case DataRowState.Added:
                                // The new key is written back and the row accepted, unless the
                                // insert failed (-1).
                                int newFrameCriteriaId = Add( row.VehicleCriteriaId, row.FrameNumber, row.MaxParallelism, row.MinParallelism, row.Name, row.Comment );
                                // Worked example: if Add returns 42, the row's FrameCriteriaId
                                // becomes 42 and the row turns Unchanged. If Add returns -1, the
                                // row stays Added, and a later call tries to insert it again.
                                if( newFrameCriteriaId != -1 ) { row.FrameCriteriaId = newFrameCriteriaId; row.AcceptChanges(); }
                                break;
                            case DataRowState.Modified:
                                Update( row.FrameCriteriaId, row.VehicleCriteriaId, row.FrameNumber, row.MaxParallelism, row.MinParallelism, row.Name, row.Comment );
                                break;
                            case DataRowState.Deleted:
                                // A deleted row's current values cannot be read, so the key is
                                // taken from the Original version.
                                Delete( Convert.ToInt32( row["FrameCriteriaId", DataRowVersion.Original] ) );
                                break;
                            default:
                                // Unchanged and Detached rows end up here. The exception is shown by
                                // the catch, and rows earlier in the array stay written because no
                                // transaction spans the loop.
                                throw new System.Data.SQLite.SQLiteException( "Invalid row state" );
                        }
                    }

                    // Counts the rows passed in, not the rows the database changed. Example: three
                    // rows, one added, one modified and one deleted, give 3 even if the Add inside
                    // returned -1. An array whose fourth row is Unchanged returns 0, although the
                    // first three were already written.
                    rowsAffected += dataRows.Length;
                }
            } catch( System.Data.Common.DbException sqlError ) {
                ErrorLog.ShowErrors( sqlError );
            }
            finally {
                if( DatabaseSettings.MSSQL ) {
                    sqlConnection1.Close();
                }
            }

            // The SQL Server path returns the adapter's own count; the SQLite path returns the
            // array length, or 0 after an exception.
            return rowsAffected;
        }

        #endregion
    }
}
