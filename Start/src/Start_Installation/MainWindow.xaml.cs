/*
 * Launcher window that shows brand artwork and offers buttons for installing the client,
 * installing SQL Server and reading instructions, all driven by Setup.xml. The constructor loads
 * settings before creating Brands and before calling Load, since both read them. Load decides
 * whether SQL Server should be used and sets the checkbox and button visibility from that; the
 * checkbox handlers then keep the flag and the install button in step. When the window closes the
 * flag is written back to the registry, so the next start reads the user's choice.
 */
using Viewers;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace Start_Installation
{
    public partial class MainWindow : Window
    {
        private Brands _brand;
        /// <summary>
        /// Current use-SQL-Server choice: set by Load, changed by the checkbox, saved in
        /// Window_Closed.
        /// </summary>
        private bool _shouldUseMsSql;
        
        public MainWindow()
        {
            Start_Installation.Settings.Initialize();
            _brand = new Brands();
            InitializeComponent();
            Load();
        }

        /// <summary>
        /// A stored UseMSSQL flag decides when present; otherwise the presence of the CALVENIA SQL
        /// Server instance key means true.
        /// </summary>
        private bool CheckUseMSSQL()
        {
            // Any failure in this block, such as a UseMSSQL value that fails the int cast, is
            // swallowed and the instance-key check below decides instead.
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"Software\CALVENIA"))
                {
                    if (key != null)
                    {
                        object keyObj = key.GetValue("UseMSSQL");
                        if (keyObj != null)
                        {
                            int value = (int)keyObj;
                            Trace.WriteLine("Found value in registry = " + keyObj.ToString());
                            return value != 0;
                        }
                    }
                }
            }
            catch (Exception)
            {
                
            }
            // This check is outside the try, so an exception while opening this key reaches the
            // caller.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\CALVENIA\MSSQLServer\CurrentVersion"))
            {
                if (key != null)
                {
                    return true;
                }
            }

            return false;
        }

        private void WriteUseMSSql(bool use)
        {
            RegistryKey hklm = Registry.LocalMachine;
            // Opening HKLM\Software for writing needs write rights there; a failure throws to
            // Window_Closed, which reports it.
            RegistryKey softwareKey = hklm.OpenSubKey("Software", true);
            RegistryKey calveniaKey = softwareKey.CreateSubKey("CALVENIA");
            // Stored as DWORD 1 or 0, the form CheckUseMSSQL reads back as an int.
            calveniaKey.SetValue("UseMSSQL", use?1:0, RegistryValueKind.DWord);
        }

        private void Load()
        {
            Icon = _brand.Icon;
            
            // Without an MsSql installer path the registry is not consulted and the flag starts
            // false.
            if (Start_Installation.Settings.MsSql != "")
            {
                _shouldUseMsSql = CheckUseMSSQL();
            }
            else
            {
                _shouldUseMsSql = false;
            }

            // The override beats both the registry and a missing installer path: with MsSql empty
            // and MsSqlOverride true, the flag is true, the checkbox is checked but hidden, and
            // the install button still shows.
            if (Start_Installation.Settings.MsSqlOverride == true)
            {
                _shouldUseMsSql = true;
            }

            PictureBox.Source = _brand.Picture;

            if (_shouldUseMsSql)
            {
                // Setting IsChecked can raise the Checked handler, which only sets the same values
                // again.
                UseMSSQL_Checkbox.IsChecked = _shouldUseMsSql;
                UseMSSQL_Checkbox.Visibility = Start_Installation.Settings.MsSql == ""? Visibility.Hidden : Visibility.Visible;
            }
            else
            {
                UseMSSQL_Checkbox.IsChecked = false;
                UseMSSQL_Checkbox.Visibility = Visibility.Hidden;
            }

            InstallMSSQL_Button.Visibility = _shouldUseMsSql ? Visibility.Visible : Visibility.Hidden;
            Instructions_Button.Visibility = Start_Installation.Settings.Instruction == ""? Visibility.Hidden : Visibility.Visible;
        }

        private void UseMSSQL_Checkbox_Checked(object sender, RoutedEventArgs e)
        {
            _shouldUseMsSql = true;
            InstallMSSQL_Button.Visibility = Visibility.Visible;
        }

        private void UseMSSQL_Checkbox_Unchecked(object sender, RoutedEventArgs e)
        {
            _shouldUseMsSql = false;
            InstallMSSQL_Button.Visibility = Visibility.Hidden;
        }

        private void Button_Close(object sender, RoutedEventArgs e)
        {
            // Closing the main window raises Window_Closed, where the flag is saved.
            Application.Current.MainWindow.Close();
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            try
            {
                WriteUseMSSql(_shouldUseMsSql);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to save UseMSSQL\n(" + ex.Message + ")");
            }
        }

        private void Button_InstallHomebase(object sender, RoutedEventArgs e)
        {
            try
            {
                Run.Program(Start_Installation.Settings.Client, "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        
        private void Button_InstallMSSQL(object sender, RoutedEventArgs e) 
        {
            try
            {
                Run.Program(Start_Installation.Settings.MsSql, "");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void Button_Instructions(object sender, RoutedEventArgs e)
        {
            try
            {
                // The window title is the file name without extension, e.g. "Guide" for
                // "docs\Guide.pdf".
                PdfViewer viewer = new PdfViewer(Path.GetFileNameWithoutExtension(Start_Installation.Settings.Instruction));
                viewer.Open(Start_Installation.Settings.Instruction);
                viewer.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
