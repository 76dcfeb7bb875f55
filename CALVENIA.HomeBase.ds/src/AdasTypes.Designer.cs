using CALVENIA.HomeBase.cs;
using System.Data;
using System.Data.Common;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// Data Access for AdasTypes
    /// </summary>
    public partial class AdasTypes
    {
        #region Variables

        private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
        private System.Data.SqlClient.SqlConnection sqlConnection1;
        private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
        private System.Data.SqlClient.SqlDataAdapter sqlDataAdapter2;
        private System.Data.SqlClient.SqlDataAdapter sqlDataAdapter1;

        #endregion Variables

        #region Private methods

        /// <summary>
        /// Required for Visual Studio Designer
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Required for Visual Studio Designer
        /// </summary>
        private void InitializeComponent()
        {
            this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
            this.sqlDataAdapter1 = new System.Data.SqlClient.SqlDataAdapter();
            this.sqlConnection1 = new System.Data.SqlClient.SqlConnection();
            this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
            this.sqlDataAdapter2 = new System.Data.SqlClient.SqlDataAdapter();

            // sqlSelectCommand1

            this.sqlSelectCommand1.CommandText = "dbo.spnet_AdasTypesSelectCommand";
            this.sqlSelectCommand1.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlSelectCommand1.Connection = sqlConnection1;
            this.sqlSelectCommand1.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant,
                0, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null) });

            // sqlDataAdapter1

            this.sqlDataAdapter1.SelectCommand = this.sqlSelectCommand1;
            this.sqlDataAdapter1.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] { new System.Data.Common.DataTableMapping("Table", "spnet_AdasTypesSelectCommand", new System.Data.Common.DataColumnMapping[] {
                new System.Data.Common.DataColumnMapping("AdasTypeId", "AdasTypeId"),
                new System.Data.Common.DataColumnMapping("Description", "Description") }) });
            this.sqlDataAdapter1.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;

            // sqlConnection1

            this.sqlConnection1.ConnectionString = ConnectionManager.ConnectionString;
            this.sqlConnection1.FireInfoMessageEventOnUserErrors = false;

            // sqlSelectCommand2

            this.sqlSelectCommand2.CommandText = "dbo.spnet_AdasTypesByAdasTypesIdSelectCommand";
            this.sqlSelectCommand2.CommandType = System.Data.CommandType.StoredProcedure;
            this.sqlSelectCommand2.Connection = sqlConnection1;
            this.sqlSelectCommand2.Parameters.AddRange(new System.Data.SqlClient.SqlParameter[] { new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Variant,
                0, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null),
                new System.Data.SqlClient.SqlParameter("@AdasTypeId", System.Data.SqlDbType.Int, 4, "AdasTypeId")});

            // sqlDataAdapter2

            this.sqlDataAdapter2.SelectCommand = this.sqlSelectCommand2;
            this.sqlDataAdapter2.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] { new System.Data.Common.DataTableMapping("Table", "spnet_AdasTypesByAdasTypesIdSelectCommand", new System.Data.Common.DataColumnMapping[] {
                new System.Data.Common.DataColumnMapping("AdasTypeId", "AdasTypeId"),
                new System.Data.Common.DataColumnMapping("Description", "Description")}) });
            this.sqlDataAdapter2.MissingSchemaAction = System.Data.MissingSchemaAction.AddWithKey;
        }

        private void InitializeComponentSqLite()
        {
            // sqLiteSelectCommand1
            this.sqLiteSelectCommand1.CommandText = "SELECT AdasTypeId, Description FROM AdasTypes";
            this.sqLiteSelectCommand1.CommandType = CommandType.Text;
            this.sqLiteSelectCommand1.Connection = ConnectionManager.GetSqLiteConnection();

            // sqLiteDataAdapter1
            this.sqLiteDataAdapter1.SelectCommand = this.sqLiteSelectCommand1;
            this.sqLiteDataAdapter1.TableMappings.AddRange(new DataTableMapping[] { new DataTableMapping("Table", "AdasTypes", new DataColumnMapping[] {
                new DataColumnMapping("AdasTypeId", "AdasTypeId"),
                new DataColumnMapping("Description", "Description")}) });
            this.sqLiteDataAdapter1.RowUpdated += sqLiteDataAdapter1_RowUpdated;
            this.sqLiteDataAdapter1.MissingSchemaAction = MissingSchemaAction.AddWithKey;
        }

        /// <summary>
        /// Fired after the DataAdapter has updated a row.
        /// </summary>
        /// <remarks>
        /// Skips the current row when the statement was an insert.
        /// </remarks>
        /// <param name="sender">The object sending the event</param>
        /// <param name="e">The arguments used by the event handler</param>
        private void sqLiteDataAdapter1_RowUpdated(object sender, System.Data.Common.RowUpdatedEventArgs e)
        {
            if (e.StatementType == StatementType.Insert)
            {
                e.Status = UpdateStatus.SkipCurrentRow;
            }
        }

        #endregion Private methods

        #region Protected methods

        /// <summary>
        /// Method used in the destructor to release of clear the objects
        /// </summary>
        /// <param name="disposing">If True release the objects</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Protected methods
    }
}
