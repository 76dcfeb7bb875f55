/*
 * Backs a user control that shows database, configuration and assembly information from a one-time
 * anonymous data context. That context is built from the language, configuration and command
 * services and from reflection over the executing assembly. Its click handlers launch a fixed
 * remote-support executable, start a database import or data export, open hyperlinks, or copy the
 * local SQLite database file to a path the user chooses. The MSSQL flag decides both the label and
 * visibility captured at construction and whether saving does anything at click time. Launch and
 * copy errors are caught and reported in a message box together with the name, URI or path
 * involved.
 */
using CALVENIA.Communication.Products;
using CALVENIA.HomeBase.Config;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Services;
using CALVENIA.Utilities;
using Microsoft.Win32;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using CreateSQLiteDB;

namespace CALVENIA.HomeBase.Controls.Settings
{
    /// <summary>
    /// Interaction logic for WPFAboutGalbeTro.xaml
    /// </summary>
    public partial class WPFAboutGalbeTro : UserControl
    {
        public WPFAboutGalbeTro()
        {
            InitializeComponent();

            // This is a translated name of the database kind, not a location on disk, despite the
            // property it feeds.
            string storageLocation = DatabaseSettings.MSSQL ? CALVENIA.Translation.Properties.Resources.MSSQL : CALVENIA.Translation.Properties.Resources.SQLiteDB;
            // Hidden keeps the element's layout space, unlike Collapsed. Both values are captured
            // once, so changing the MSSQL flag later has no effect on an existing control.
            Visibility visibleProperty = DatabaseSettings.MSSQL ? Visibility.Hidden : Visibility.Visible;

            // XAML bindings resolve these anonymous properties by name at runtime. Keep the names
            // in step with WPFAboutGalbeTro.xaml.
            this.DataContext = new
            {
                Translate = (object)ServiceManager.Services.Service<CALVENIA.HomeBase.Interfaces.ILanguageService>().Translate,
                HomeBase = ServiceManager.Services.Service<CALVENIA.HomeBase.Interfaces.IConfigurationService>().HomeBaseConfiguration,
                User_IsAdmin = ServiceManager.Services.Service<CALVENIA.HomeBase.Interfaces.ICommandService>().OrderSubject.CurrentLoggedInEmployee.IsAdmin,
                IsAdmin = new AssemblyInfo(Assembly.GetExecutingAssembly()),
                ReferencedDependencies = Assembly.GetExecutingAssembly().GetReferencedAssemblies(),

                VisibleDBProperty = visibleProperty,
                DatabaseLocation = storageLocation,
                BuildDate = File.GetCreationTime(GetType().Assembly.Location).ToString("yyyy-MM-dd HH:mm:ss"),
            };
        }

        private void buttonRemoteSupport_Click(object sender, RoutedEventArgs e)
        {
            // A bare file name with no directory, so whether it is found depends on the process's
            // working directory and Windows' search path. If it cannot be started, the catch shows
            // the error followed by this name.
            string uriText = "TeamViewerQS_en.exe";
            try
            {
                Process.Start(uriText);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " (" + uriText + ")");
            }
        }

        private void ButtonImportDataBase_Click(object sender, RoutedEventArgs e)
        {
            DatabaseImport databaseImport = new DatabaseImport();
            // Exceptions from ImportData are not caught in this handler and propagate to the
            // caller of the event.
            databaseImport.ImportData();
        }

        private void ButtonExportToExcel_Click(object sender, RoutedEventArgs e)
        {
            ExportData exportData = new ExportData();
            // Like the import handler, this catches nothing, so export failures surface as
            // unhandled exceptions.
            exportData.StartExport();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            string uriText = e.Uri.ToString();
            try
            {
                // The whole URI text is handed to Process.Start, and any failure is reported with
                // that text appended in parentheses.
                Process.Start(uriText);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " (" + uriText + ")");
            }
        }

        /// <summary>
        /// Event to handle saving of database. 
        /// </summary>
        /// <remarks> Does not work with MSSQL database type.
        /// </remarks>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSaveDataBase_Click(object sender, RoutedEventArgs e)
        {
            // The flag is read at click time rather than captured at construction.
            if (!DatabaseSettings.MSSQL)
            {
                // prompt the user for a location to save the database
                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog1.Title = CALVENIA.Translation.Properties.Resources.BackUpDataBase;
                // With the dialog's default AddExtension, a name typed without an extension
                // becomes e.g. "backup.db".
                saveFileDialog1.DefaultExt = "db";
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // Overwrite is true because the dialog already confirms replacing an
                        // existing file by default. The source path comes from SQLiteDB, so the
                        // copy is the file currently in use.
                        File.Copy(SQLiteDB.GetSqlFileLocation(), saveFileDialog1.FileName, true);
                    }
                    catch (Exception ex)
                    {
                        // The stack trace goes only to the console, while the user sees the
                        // message and the chosen target path.
                        Console.WriteLine(ex.StackTrace);
                        MessageBox.Show(ex.Message + " (" + saveFileDialog1.FileName + ")");
                    }
                }
            }
        }
    }
}
