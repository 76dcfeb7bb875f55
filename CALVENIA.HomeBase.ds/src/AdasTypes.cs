using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.ds.StoredProcedures;
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.Linq;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// Data Access for AdasTypes
    /// </summary>
    public partial class AdasTypes : Component, IAdasTypes
    {
        #region Variables

        private readonly SQLiteDataAdapter sqLiteDataAdapter1 = new SQLiteDataAdapter();
        private readonly SQLiteCommand sqLiteSelectCommand1 = new SQLiteCommand();

        #endregion Variables

        #region Constructors

        /// <summary>
        /// Container for the AdasTypes Tables
        /// </summary>
        /// <param name="container"></param>
        public AdasTypes(IContainer container)
            : this()
        {
            // The container takes over disposal of this component.
            container.Add(this);
        }

        /// <summary>
        /// Container for the AdasTypes Tables
        /// </summary>
        /// <remarks>Required for Visual Studio Designer</remarks>
        public AdasTypes()
        {
            // The backend is chosen once, at construction. Only the matching commands and adapters
            // are set up, so a later change to DatabaseSettings.MSSQL is not seen by this
            // instance's adapters.
            if (DatabaseSettings.MSSQL)
            {
                InitializeComponent();
            }
            else
            {
                InitializeComponentSqLite();
            }
        }

        #endregion Constructors

        #region Methods

        #region Find

        /// <summary>
        /// Found the ADAS type information provided a give AdasTypesId
        /// </summary>
        /// <param name="adasTypeId">The ADAS Types Id to filter by</param>
        /// <returns>Returns the found values in the ADASType format</returns>
        public AdasType Find(int adasTypeId)
        {
            if (!DatabaseSettings.MSSQL) return TableAccess.Lite(c => TableAccess.ReadOne<AdasType>(AdasTypesSQLite.Select(adasTypeId, c, null)), null);
            // Returned with default values when no row matches or a database error is logged.
            AdasType Item = new AdasType();
            SqlDataReader DataReader;
            try
            {
                // With SQLite selected, no lookup is made and the blank AdasType is returned.
                if (DatabaseSettings.MSSQL)
                {
                    using (SqlConnection Sqlconnection = new SqlConnection(ConnectionManager.ConnectionString))
                    {
                        Sqlconnection.Open();
                        DataReader = AdasTypesSql.Select(adasTypeId, Sqlconnection, null);
                        // If the procedure yields several rows, the last row's values win.
                        while (DataReader.Read())
                        {
                            if (DataReader["AdasTypeId"] != DBNull.Value)
                            {
                                Item.AdasTypeId = Convert.ToInt32(DataReader["AdasTypeId"]);
                            }
                            if (DataReader["Description"] != DBNull.Value)
                            {
                                Item.Description = Convert.ToString(DataReader["Description"]);
                            }
                        }
                        DataReader.Close();
                    }
                }
            }
            catch (System.Data.Common.DbException ex)
            {
                ErrorLog.ShowErrors(ex);
            }
            return Item;
        }

        #endregion Find

        #region Fill

        /// <summary>
        /// Fills into the given dataset the
        /// AdasTypes Information from the
        /// AdasTypes Table
        /// </summary>
        /// <param name="dataset">The dataset to fill the information to</param>
        /// <returns>Returns the number of rows updatedor 0 if no rows updated</returns>
        public int Fill(DataSet dataset)
        {
            int i = 0;
            try
            {
                // Returns the number of rows added, or 0 when there are none or a database error is
                // logged. The adapter opens and closes its own connection here.
                i = DatabaseSettings.MSSQL ? sqlDataAdapter1.Fill(dataset, "AdasTypes") : sqLiteDataAdapter1.Fill(dataset, "AdasTypes");
            }
            catch (System.Data.Common.DbException ex)
            {
                ErrorLog.ShowErrors(ex);
            }
            return i;
        }

        /// <summary>
        /// Fills into the given dataset the
        /// AdasTypes Information from the
        /// AdasTypes Table
        /// </summary>
        /// <param name="dataset">The dataset to fill the information to</param>
        /// <param name="AdasTypeId">The value to filter the dataset by</param>
        /// <returns>Returns the number of rows updatedor 0 if no rows updated</returns>
        public int Fill(DataSet dataset, int AdasTypeId)
        {
            if (!DatabaseSettings.MSSQL) return TableAccess.Fill(dataset, "AdasTypes", null, "SELECT * FROM AdasTypes WHERE AdasTypeId = @AdasTypeId", "@AdasTypeId", AdasTypeId);
            int i = 0;
            try
            {
                // An adapter leaves an already open connection open, so the finally block is what
                // closes it, also after an error.
                sqlConnection1.Open();
                // The value stays on the shared command until the next call sets it.
                sqlDataAdapter2.SelectCommand.Parameters["@AdasTypeId"].Value = AdasTypeId;
                i = sqlDataAdapter2.Fill(dataset, "AdasTypes");
            }
            catch (System.Data.Common.DbException ex)
            {
                ErrorLog.ShowErrors(ex);
            }
            finally
            {
                sqlConnection1.Close();
            }
            return i;
        }

        #endregion Fill

        #endregion Methods
    }
}
