/*
 * Code-behind for an about panel in the settings area. The constructor gathers the translator,
 * configuration, the logged-in employee's admin flag and assembly details into a data context for
 * the XAML bindings. The handlers pass work to import and export helpers, open links through
 * Process.Start, or copy the SQLite database file to a path the user picks. The translator in
 * _language is used by both the constructor and the backup dialog.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Utilities;
using CreateSQLiteDB;
using SQLDB = System.Data.SQLite.SQLiteConnection;
using SQLExe = System.Data.SQLite.SQLiteCommand;

namespace CALVENIA.HomeBase.Controls.Settings
{
    /// <summary>
    /// Interaction logic for WPFAboutAlroVan.xaml
    /// </summary>
    public partial class WPFAboutAlroVan : UserControl
    {
        /// <summary>
        /// Declared dynamic, so members such as MSSQL, SQLiteDB and BackUpDataBase are bound at run
        /// time and a misspelled name is not caught by the compiler.
        /// </summary>
        private dynamic _language;

        /// <summary>
        /// Creates a new instance of this class
        /// </summary>
        public WPFAboutAlroVan()
        {
            _language = ServiceManager.Services.Service<ILanguageService>().Translate;

            InitializeComponent();

            // Picks the translated label for the database backend the settings report, shown to
            // the view as Packages.
            dynamic tempDatabaseName = CALVENIA.HomeBase.ds.DatabaseSettings.MSSQL ? _language.MSSQL : _language.SQLiteDB;

            // Hidden, unlike Collapsed, keeps the layout space of the SQLite controls when MSSQL
            // is in use.
            Visibility tempSQLiteDBShow = CALVENIA.HomeBase.ds.DatabaseSettings.MSSQL ? Visibility.Hidden : Visibility.Visible;

            // An anonymous object is a one-time snapshot whose properties are read-only and raise
            // no change notifications, so later changes are not shown until the control is
            // rebuilt. A null logged-in employee makes this constructor throw.
            this.DataContext = new
            {
                Translator = _language,
                HomeBaseConfig = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration,
                IsAdmin = ServiceManager.Services.Service<ICommandService>().OrderSubject.CurrentLoggedInEmployee.IsAdmin,
                AssemblyInfoObj = new AssemblyInfo(Assembly.GetExecutingAssembly()),
                ReferencedPackages = Assembly.GetExecutingAssembly().GetReferencedAssemblies(),
                SQLiteDBShow = tempSQLiteDBShow,
                Packages = tempDatabaseName,
                LatestConversion = System.IO.File.GetCreationTime(this.GetType().Assembly.Location).ToString("yyyy-MM-dd HH:mm:ss")
            };
        }


        private void ButtonImportDataBase_Click(object sender, RoutedEventArgs e)
        {
            DatabaseImport imp = new DatabaseImport();
            imp.ImportData();
        }
        private void ButtonExportToExcel_Click(object sender, RoutedEventArgs e)
        {
            ExportData ex = new ExportData();
            ex.StartExport();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            String dest = e.Uri.ToString();
            try
            {
                // A failure, such as a link with no handler, is caught and shown as the exception
                // message followed by the link in parentheses.
                Process.Start(dest);
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("{0} ({1})", ex.Message, dest));
            }
        }

        /// <summary>
        /// Saves the database
        /// </summary>
        /// <param name="sender">button</param>
        /// <param name="e">click event</param>
        private void buttonSaveDataBase_Click(object sender, RoutedEventArgs e)
        {
            //If MSSQL is true no need to backup the SQLiteDB
            if (!CALVENIA.HomeBase.ds.DatabaseSettings.MSSQL)
            {
                System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
                dlg.Title = _language.BackUpDataBase;
                dlg.DefaultExt = "db";
                // Cancelling the dialog returns without copying anything.
                if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

                try
                {
                    // File.Copy overwrites an existing file, which the dialog has already
                    // confirmed. Any failure is shown to the user.
                    File.Copy(CreateSQLiteDB.SQLiteDB.GetSqlFileLocation(), dlg.FileName, true);
                }
                catch (Exception ex)
                {
                    // The stack trace goes only to the console, and the user sees the message and
                    // target path.
                    Console.WriteLine(ex.StackTrace);
                    MessageBox.Show(String.Format("{0} ({1})", ex.Message, dlg.FileName));
                }

            }
        }
    }
}
