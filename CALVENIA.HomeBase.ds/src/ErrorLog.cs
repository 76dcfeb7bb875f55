/*
 * Turns database errors into one text, then writes the full exception to the trace and shows the
 * text in a modal error box through the shared Show step.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.ds
{
    /// <summary>
    /// Reports a database error: writes it to the trace and shows it to the user in a message box.
    /// </summary>
    public static class ErrorLog
    {
        public static void ShowErrors(SqlException exception)
        {
            StringBuilder text = new StringBuilder();
            foreach (SqlError error in exception.Errors)
                text.AppendLine(string.Format("{0} ({1}, line {2}): {3}", error.Number, error.Procedure, error.LineNumber, error.Message));
            Show(text.ToString(), exception);
        }

        /// <summary>
        /// Overloads are chosen by static type, so a SqlException held in an Exception variable
        /// lands here and shows only Message.
        /// </summary>
        public static void ShowErrors(Exception exception)
        {
            Show(exception.Message, exception);
        }

        public static void ShowErrors(Exception exception, System.Data.DataSet dataSet)
        {
            StringBuilder text = new StringBuilder(exception.Message);
            foreach (System.Data.DataTable table in dataSet.Tables)
                foreach (System.Data.DataRow row in table.GetErrors())
                    text.AppendLine().Append(table.TableName + ": " + row.RowError);
            Show(text.ToString(), exception);
        }

        private static void Show(string text, Exception exception)
        {
            Trace.WriteLine("Database error: " + exception);
            MessageBox.Show(text, "Database error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
