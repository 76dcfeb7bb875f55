namespace CALVENIA.HomeBase.ds
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Data.SQLite;
    using System.Data.SqlClient;
    using System.IO;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using CALVENIA.HomeBase.cs;

    /// <summary>
    /// This class is the primary utility class used by HomeBase<sup><font size=-2>&reg;</font></sup>.
    /// This class provides all of the necessary functions to query the DataBase storage device (SQL).
    /// </summary>    
    public class Common : System.ComponentModel.Component, ICommon, IEntity
    {
        private System.ComponentModel.Container components;
        private SqlConnection sqlConnection1;

        /// <summary>
        /// Default Constructor
        /// </summary>
        public Common()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Set the connection string
            this.sqlConnection1.ConnectionString = ConnectionManager.ConnectionString;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
            // 
            // sqlConnection1
            // 
            this.sqlConnection1.ConnectionString = "workstation id=WORKSTATION_1;packet size=4096;user id=sa;data source=\"dbhost.example\\sqlexpress\";p" +
                "ersist security info=False;initial catalog=homebase";
            this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;

        }
        #endregion

        /// <summary>
        /// Wraps a table or column name in brackets so it is treated as a single identifier.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Responsible for making the given DataSet current with the current DataBase
        /// </summary>
        /// <param name="dsData">
        /// The DataSet that needs to be updated</param>
        /// <param name="TableName">
        /// The Name of the Table that you are requesting</param>
        /// <param name="keyName">
        /// Primary Key for the DataBase table.</param>
        /// <param name="ID">
        /// Primary Key value for the given row.</param>
        /// <returns>True if updated, otherwise False.</returns>
        public bool UpdateRow(DataSet dsData, string TableName, string keyName, int ID)
        {

            DataRow row = dsData.Tables[TableName].Rows.Find(ID);
            SqlCommand sqlSelectCommand1 = new SqlCommand("SELECT * FROM " + QuoteIdentifier(TableName) + " WHERE " + QuoteIdentifier(keyName) + "=" + ID.ToString(), sqlConnection1);

            sqlConnection1.Open();
            SqlDataReader dr = sqlSelectCommand1.ExecuteReader();

            bool test = dr.HasRows;
            if (test)
            {
                dr.Read();
                foreach (DataColumn dc in row.Table.Columns)
                {
                    if (!dc.ReadOnly)
                    {
                        row[dc.ColumnName] = dr[dc.ColumnName];
                    }
                }

                row.AcceptChanges();

            }
            sqlConnection1.Close();
            return test;
        }
        /// <summary>
        /// The Generic method that supplies the calling jobs with the information stored
        /// within this Database.  This method builds a Dataset using the storage procedure
        /// names given.
        /// </summary>
        /// <param name="strConnect">
        /// The Database connection string</param>
        /// <param name="ProcName">
        /// Storage procedure names</param>
        /// <param name="DataTable">
        /// The DataTable that the retrieved DataSet is to be written into.</param>
        /// <returns>
        /// A DataSet with the necessary Tables and Elements.</returns>        
        public DataSet GetDataSet(string strConnect, string[] ProcName, string[] DataTable)
        {
            DataSet myDataSet = new DataSet();
            try
            {
                int intUpper;
                intUpper = ProcName.GetUpperBound(0);
                SqlDataAdapter sqlAdapter1;
                myDataSet = new DataSet();
                SqlConnection sqlConnection1 = new SqlConnection(strConnect);

                if (intUpper == 0)
                {
                    sqlAdapter1 = new SqlDataAdapter(ProcName[0], sqlConnection1);
                    sqlAdapter1.Fill(myDataSet, DataTable[0]);
                }
                else
                {
                    sqlConnection1.Open();
                    sqlAdapter1 = new SqlDataAdapter(ProcName[0], sqlConnection1);
                    sqlAdapter1.Fill(myDataSet, DataTable[0]);
                    for (int i = 1; i < intUpper + 1; i++)
                    {
                        sqlAdapter1.SelectCommand = new SqlCommand(ProcName[i], sqlConnection1);
                        sqlAdapter1.Fill(myDataSet, DataTable[i]);
                    }
                    sqlConnection1.Close();
                }

            }
            catch (System.Data.Common.DbException SQLex)
            {
                ErrorLog.ShowErrors(SQLex);
            }
            return myDataSet;
        }


        /// <summary>
        /// Removes a Table from the SQL DataBase
        /// </summary>
        /// <param name="tableName">
        /// The Table name to be removed</param>
        public void DropTable(string tableName)
        {
            try
            {
                using (SqlConnection sqlConnection1 = new SqlConnection(ConnectionManager.ConnectionString))
                {
                    SqlCommand sqlDelete = new SqlCommand()
                    {
                        Connection = sqlConnection1,
                        CommandText = "DROP TABLE " + QuoteIdentifier(tableName),
                    };

                    sqlConnection1.Open();
                    try
                    {
                        sqlDelete.ExecuteNonQuery(); // this may fail because dependant key structures
                    }
                    catch { }
                }
            }
            catch (System.Data.Common.DbException SQLex)
            {
                ErrorLog.ShowErrors(SQLex);
            }
        }

        #region IEntity Members

        /// <summary>
        /// Determines if the HomeBase Database Already Exists or Not
        /// </summary>
        /// <returns></returns>
        public bool Exists()
        {
            return false;
        }

        /// <summary>
        /// Creates the Database
        /// </summary>
        public void CreateDataBase()
        {
            ExecuteSqlScript("Script.Install.sql", true);
        }
        /// <summary>
        /// Uninstalls the Database
        /// </summary>
        public void DeleteDataBase()
        {
            ExecuteSqlScript("Script.Uninstall.sql", true);
        }
        /// <summary>
        /// Updatess the DataBase
        /// </summary>
        /// <param name="version"></param>
        public bool UpdateDataBase(double version)
        {
            bool ret = false;
            if (version == 1.0)
            {
                ret = ExecuteSqlScript("Script.Update-1-2.sql", true);
            }
            else if (version == 2.0)
            {
                ret = ExecuteSqlScript("Script.Update-2-3.sql", true);
            }
            else if (version == 3.0)
            {
                ret = ExecuteSqlScript("Script.Update-3-4.sql", true);
            }
            else if (version == 4.0)
            {
                ret = ExecuteSqlScript("Script.Fix-4.sql", true);
            }
            else if (version == 5.0)
            {
                ret = ExecuteSqlScript("Script.Update-4-5.sql", true);
            }
            else if (version == 6.0)
            {
                ret = ExecuteSqlScript("Script.Update-5-6.sql", true);
                if (ret)
                {
                    ret = ExecuteSqlScript("Script.Update-Minor-6-2.sql", true);
                }
            }
            else if (version == 6.2)
            {
                ret = ExecuteSqlScript("Script.Update-Minor-6-2.sql", true);
            }
            else if (version == 7.0)
            {
                ret = ExecuteSqlScript("Script.Update-6-7.sql", true);
            }
            else if (version == 7.2)
            {
                if (DatabaseSettings.MSSQL)
                    ret = ExecuteSqlScript("Script.Update-Minor-7-2.sql", true);
                else
                    ret = ExecuteSqliteScript("Script.Update-Minor-7-2_sqlite.sql", true);
            }
            else if (version == 7.3)
            {
                if (DatabaseSettings.MSSQL)
                    ret = ExecuteSqlScript("Script.Update-Minor-7-3.sql", true);
                else
                    ret = ExecuteSqliteScript("Script.Update-Minor-7-3_sqlite.sql", true);
            }
            else if (version == 7.4)
            {
                if (DatabaseSettings.MSSQL)
                    ret = ExecuteSqlScript("Script.Update-Minor-7-4.sql", true);
                else
                    ret = ExecuteSqliteScript("Script.Update-Minor-7-4_sqlite.sql", true);
            }
            else if (version == 7.5)
            {
                if (DatabaseSettings.MSSQL)
                    ret = ExecuteSqlScript("Script.Update-Minor-7-5.sql", true);
                else
                    ret = ExecuteSqliteScript("Script.Update-Minor-7-5_sqlite.sql", true);
            }
            else if (version == 7.6)
            {
                if (BrandsAndModelsDataUtils.WriteBrandsAndModelsFromDatabaseToXml(null))
                {
                    if (DatabaseSettings.MSSQL)
                        ret = ExecuteSqlScript("Script.Update-Minor-7-6.sql", true);
                    else
                        ret = ExecuteSqliteScript("Script.Update-Minor-7-6_sqlite.sql", true);
                }
            }
            else if (version == 7.7)
            {
                if (DatabaseSettings.MSSQL)
                    ret = ExecuteSqlScript("Script.Update-Minor-7-7.sql", true);
                else
                    ret = ExecuteSqliteScript("Script.Update-Minor-7-7_sqlite.sql", true);
            }
            else if (version == 7.8)
            {
                if (DatabaseSettings.MSSQL)
                    ret = ExecuteSqlScript("Script.Update-Minor-7-8.sql", true);
                else
                    ret = ExecuteSqliteScript("Script.Update-Minor-7-8_sqlite.sql", true);
            }
            else if (version == 7.9)
            {
                if (DatabaseSettings.MSSQL)
                    ret = ExecuteSqlScript("Script.Update-Minor-7-9.sql", true);
                else
                    ret = ExecuteSqliteScript("Script.Update-Minor-7-9_sqlite.sql", true);
            }
            return ret;
        }

        public static bool ExecuteSqlScript(string name, bool useResource)
        {
            Regex GO = new Regex("^GO",
               RegexOptions.IgnoreCase | RegexOptions.Multiline);

            using (SqlConnection sqlConnection1 = new SqlConnection(ConnectionManager.ConnectionString))
            {
                string script = ReadSQL(name, useResource);
                string[] batches = GO.Split(script);

                SqlCommand cmd = sqlConnection1.CreateCommand();
                cmd.Connection = sqlConnection1;
                try
                {
                    sqlConnection1.Open();
                    foreach (string batch in batches)
                    {
                        if (batch.Length > 0)
                        {
                            cmd.CommandText = batch;
                            cmd.CommandType = CommandType.Text;
                            try
                            {
                                cmd.ExecuteNonQuery();
                            }
                            catch (System.Data.Common.DbException ex)
                            {
                                ErrorLog.ShowErrors(ex);
                                break;
                            }
                        }
                    }
                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    sqlConnection1.Close();
                }
            }
        }

        private static bool ExecuteSqliteScript(string name, bool useResource)
        {
            try
            {
                SQLiteConnection con = ConnectionManager.GetSqLiteConnection();
                string script = ReadSQL(name, useResource);
                using (System.Data.SQLite.SQLiteTransaction transaction = con.BeginTransaction())
                {
                    using (SQLiteCommand com = new SQLiteCommand(script, con, transaction))
                    {
                        com.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string ReadSQL(string name, bool useResource)
        {
            string sqlString;
            if (useResource)
            {
                Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                System.IO.Stream iStrm = assembly.GetManifestResourceStream(assembly.GetName().Name + "." + name);
                sqlString = new StreamReader(iStrm).ReadToEnd();
                iStrm.Close();
            }
            else
            {
                using (StreamReader sr = new StreamReader(name))
                {
                    sqlString = sr.ReadToEnd();
                    sr.Close();
                }
            }
            return sqlString;
        }

        #endregion

    }
}
