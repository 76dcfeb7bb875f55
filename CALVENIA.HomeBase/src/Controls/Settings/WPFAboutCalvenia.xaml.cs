/*
 * Code-behind for an About page in settings. The constructor builds all binding data once:
 * database type, the running assembly's information, the logged-in employee's admin flag and an
 * install timestamp, gathered into an anonymous DataContext. The button handlers launch an
 * external process, copy the SQLite database file to a chosen path, or hand off to import and
 * export helpers. Launch and copy failures are shown in a message box rather than thrown. Becoming
 * visible sets the help system's bookmark to the About section.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Navigation;
using CALVENIA.Utilities;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.ds;
using CreateSQLiteDB;

namespace CALVENIA.HomeBase.Controls.Settings
{
    /// <summary>
    ///     Interaction logic for WPFAboutCalvenia.xaml
    /// </summary>
    public partial class WPFAboutCalvenia
    {
        public WPFAboutCalvenia()
        {
            this.InitializeComponent();

            // Both values depend on the same flag. With SQLite, the SQLite label is used and the
            // backup button is shown. With MSSQL, the MSSQL label is used and the button is
            // Hidden, so it still takes its space in the layout.
            string databaseType = !DatabaseSettings.MSSQL ? Translation.Properties.Resources.SQLiteDB : Translation.Properties.Resources.MSSQL;
            Visibility databaseBackbutton = !DatabaseSettings.MSSQL ? Visibility.Visible : Visibility.Hidden;
            // CurrentEmployeeIsAdmin is copied as a bool, so it reflects the employee logged in
            // when this control was built. DateInstallation is the creation time of the executing
            // assembly's file, formatted as year-month-day with 24-hour time.
            this.DataContext =
                new
                {
                    Translate = ServiceManager.Services.Service<Interfaces.ILanguageService>().Translate,
                    HomeBaseConfiguration = ServiceManager.Services.Service<Interfaces.IConfigurationService>().HomeBaseConfiguration, 
                    CurrentAssemblyInfo = new AssemblyInfo(System.Reflection.Assembly.GetExecutingAssembly()),
                    AssemblyReferenceNames = System.Reflection.Assembly.GetExecutingAssembly().GetReferencedAssemblies(),
                    CurrentEmployeeIsAdmin = ServiceManager.Services.Service<Interfaces.ICommandService>().OrderSubject.CurrentLoggedInEmployee.IsAdmin,
                    BackUpButtonVisibility = databaseBackbutton,
                    DatabaseType = databaseType,
                    DateInstallation = System.IO.File.GetCreationTime(this.GetType().Assembly.Location).ToString("yyyy-MM-dd HH:mm:ss")
                };
        }

        private void buttonRemoteSupport_Click(object sender, RoutedEventArgs e)
        {
            string teamviewerExecutableName = "TeamViewerQS_en.exe";
            try
            {
                // This is a bare file name with no directory, so it must be findable from the
                // process's working directory or search path. When it is not found, the exception
                // is caught below.
                Process.Start( teamviewerExecutableName);
            }
            catch (Exception exp)
            {
                System.Windows.MessageBox.Show(exp.Message + " (" + teamviewerExecutableName + ")");
            }
        }
        #region Events
        private void buttonSaveDataBase_Click(object sender, RoutedEventArgs e)
        {
            // Backup is a plain file copy, so it applies only to SQLite. With MSSQL the click does
            // nothing.
            if (!DatabaseSettings.MSSQL)
            {
                SaveFileDialog dialog = new SaveFileDialog
                {
                    Title = Translation.Properties.Resources.BackUpDataBase,
                    DefaultExt = "db"
                };

                // Cancelling the dialog returns without copying anything.
                if (dialog.ShowDialog() != DialogResult.OK) { return; }
                try
                {
                    // An existing file at the chosen path is overwritten.
                    System.IO.File.Copy(SQLiteDB.GetSqlFileLocation(), dialog.FileName, true);
                }
                catch (Exception exc)
                {
                    // A failed copy is written to the console and shown to the user.
                    Console.WriteLine(exc.StackTrace);
                    System.Windows.MessageBox.Show(exc.Message + " (" + dialog.FileName + ")");
                }
            }
        }

        private void ButtonImportDataBase_Click(object sender, RoutedEventArgs e)
        {
            // Import and export run through their own helpers, with no error handling in these
            // handlers.
            DatabaseImport importer = new DatabaseImport();
            importer.ImportData();
        }

        private void ButtonExportToExcel_Click(object sender, RoutedEventArgs e)
        {
            ExportData export = new ExportData();
            export.StartExport();
        }

        private void Hyperlink_RequestNavigate(Object sender, RequestNavigateEventArgs e)
        {
            string path = e.Uri.ToString();
            try
            {
                // The link's URI is handed to the system, so its default handler opens it, for
                // example a browser for http links.
                Process.Start(path);
            }
            catch (Exception ex)
            {
                System.Windows.MessageBox.Show(ex.Message + " (" + path + ")");
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // This fires only on a hidden-to-visible transition, where NewValue is true and
            // OldValue is false. A non-bool NewValue counts as false and a non-bool OldValue
            // counts as true, so in either case no bookmark is set.
            if (((e.NewValue as bool?) ?? false) && !((e.OldValue as bool?) ?? true))
            {
                ServiceManager.Services.Service<Interfaces.IHelpSystem>().SetBookmark(Interfaces.SettingsBookMark.About);
            }
        }
        #endregion



    }
}
