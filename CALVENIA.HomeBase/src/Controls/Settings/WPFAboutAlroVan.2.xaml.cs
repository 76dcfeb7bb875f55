/*
 * Backs a user control that shows database, configuration and assembly information and offers
 * database import, data export, hyperlink launching and a backup copy of the local SQLite file.
 * The constructor builds a one-time anonymous data context from the language, configuration and
 * command services plus reflection over the executing assembly. The click handlers work
 * independently of each other. The save handler reads the MSSQL flag again at click time. Launch
 * and copy failures are caught and shown in a message box with the URI or path, while import and
 * export exceptions are not caught here.
 */
using CreateSQLiteDB;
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

namespace CALVENIA.HomeBase.Controls.Settings
{
    /// <summary>
    /// Interaction logic for WPFAboutAlroVan.xaml
    /// </summary>
    public partial class WPFAboutAlroVan : UserControl
    {
        public WPFAboutAlroVan()
        {
            InitializeComponent();

            // DatabaseLocation is a translated label naming the database kind, not a file path.
            string storageLocation = DatabaseSettings.MSSQL ? CALVENIA.Translation.Properties.Resources.MSSQL : CALVENIA.Translation.Properties.Resources.SQLiteDB;
            // Hidden still reserves layout space, unlike Collapsed. Both values are fixed when the
            // control is built, so a later change of the MSSQL flag is not reflected until a new
            // control is created.
            Visibility visibleProperty = DatabaseSettings.MSSQL ? Visibility.Hidden : Visibility.Visible;

            // The anonymous type is resolved by name through binding reflection, so renaming a
            // member breaks its XAML binding silently instead of failing to compile. BuildDate is
            // the file creation time of the assembly on disk, formatted on a 24-hour clock with
            // zero padding.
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

        private void ButtonImportDataBase_Click(object sender, RoutedEventArgs e)
        {
            DatabaseImport databaseImport = new DatabaseImport();
            // Any exception thrown by ImportData propagates out of this handler uncaught.
            databaseImport.ImportData();
        }

        private void ButtonExportToExcel_Click(object sender, RoutedEventArgs e)
        {
            ExportData exportData = new ExportData();
            exportData.StartExport();
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            string uriText = e.Uri.ToString();
            try
            {
                // Failures are caught and shown together with the URI text.
                Process.Start(uriText);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + " (" + uriText + ")");
            }
        }

        private void buttonSaveDataBase_Click(object sender, RoutedEventArgs e)
        {
            // The flag is read at click time, so under MSSQL the click does nothing.
            if (!DatabaseSettings.MSSQL)
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog1.Title = CALVENIA.Translation.Properties.Resources.BackUpDataBase;
                // With the dialog's default AddExtension, a typed name without an extension gets
                // ".db" appended, so "backup" becomes "backup.db".
                saveFileDialog1.DefaultExt = "db";
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        // Overwrite is true because the dialog has already asked before replacing
                        // an existing file by default.
                        File.Copy(SQLiteDB.GetSqlFileLocation(), saveFileDialog1.FileName, true);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.StackTrace);
                        MessageBox.Show(ex.Message + " (" + saveFileDialog1.FileName + ")");
                        // Shouldn't be an issue...
                    }
                }
            }
        }
    }
}
