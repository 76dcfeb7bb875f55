/*
 * Code-behind for a customization settings page, plus an image converter that displays a stored
 * logo path. Picking a logo copies the image into a logo folder under the current working
 * directory, points the configuration's CustomizationLoggo at the copy, and deletes the previous
 * copy. The converter turns that stored path back into an image without keeping the file open.
 * Clicking an admin checkbox opens a login dialog and undoes the toggle unless an admin logs in.
 * Becoming visible sets the help bookmark to Customization.
 */
using System;
using System.Windows;
using System.IO;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using System.Windows.Data;
using CALVENIA.HomeBase.Windows.Login;
using System.Windows.Media.Imaging;
using System.Globalization;
using System.Windows.Controls;
using CALVENIA.HomeBase.Utils;
using Microsoft.Win32;

namespace CALVENIA.HomeBase.Controls.Settings
{
    /// <summary>
    ///     Interaction logic for WPFCustomization.xaml
    /// </summary>
    public partial class WPFCustomization
    {
        #region Constructors
        /// <summary>
        /// The DataContext is assigned before InitializeComponent, so bindings created while the
        /// XAML loads already see it.
        /// </summary>
        public WPFCustomization()
        {
            //Set datacontext
            DataContext = new
            {
                HomeBaseConfiguration = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration,
                Translate = ServiceManager.Services.Service<ILanguageService>().Translate,
                CurrentEmployeeIsAdmin = ServiceManager.Services.Service<ICommandService>().OrderSubject.CurrentLoggedInEmployee.IsAdmin,
                LanguageSource = ServiceManager.Services.Service<ILanguageService>().Languages
            };

            InitializeComponent();
        }
        #endregion

        private void buttonLoadFile_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog
            {
                InitialDirectory = @"c:\",
                Filter = "Image files (*.bmp;*.jpg;*.png)|*.bmp;*.jpg;*.png",
                FilterIndex = 1,
                RestoreDirectory = true
            };

            // Show open file dialog box
            bool? result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                // Open document
                if (!string.IsNullOrEmpty(dlg.FileName))
                {
                    // The folder comes from the current working directory, not the executable's
                    // folder, so it moves if the working directory changes.
                    var destPath = System.IO.Directory.GetCurrentDirectory() + @"\logo";
                    var name = Path.GetFileName(dlg.FileName);
                    // Example: selecting C:\pics\shop.png gives destFile = <working
                    // dir>\logo\shop.png. Two sources with the same file name map to the same
                    // destination.
                    var destFile = Path.Combine(destPath, name);
                    
                    try
                    {
                        // This does nothing if the folder already exists. Only IOException is
                        // caught here and in the copy below; other exception types propagate out
                        // of the handler.
                        Directory.CreateDirectory(destPath);
                    }
                    catch (IOException ex)
                    {
                        Global.MainLog.Error(" Error when create logo destination. Error message: " + ex.Message);
                    }

                    try
                    {
                        // Overwrite is allowed because the destination may already hold a logo of
                        // the same name. A failed copy is only logged, and the configuration below
                        // is still pointed at destFile.
                        System.IO.File.Copy(dlg.FileName, destFile,true);
                    }
                    catch (IOException ex)
                    {
                        Global.MainLog.Error(" Error when copying workshop logo. Error message: " + ex.Message);
                    }

                    string oldFile = ServiceManager.Services.Service<Interfaces.IConfigurationService>()
                        .HomeBaseConfiguration.CustomizationLoggo;

                    ServiceManager.Services.Service<Interfaces.IConfigurationService>().HomeBaseConfiguration.CustomizationLoggo = destFile;

                    // The old copy is removed only when a previous path exists and differs from
                    // the new one. Reselecting a file with the same name keeps it, because the
                    // copy above has just overwritten it.
                    if (!String.IsNullOrEmpty(oldFile) && destFile != oldFile)
                    {
                        try
                        {
                            File.Delete(oldFile);
                        }
                        catch (IOException ex)
                        {
                            Global.MainLog.Warning("Failure deleting logo image with path " + oldFile + ". Error message: " + ex.Message);
                        }
                    }
                }
            }
        }

        #region Events
        /// <summary>
        ///     Sets the enable of checkboxes specified by admin
        /// </summary>
        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            // Any CheckBox whose click routes here is handled; clicks from other sources are
            // ignored.
            if (!((e.Source as CheckBox) is CheckBox adminCheckBox)) { return; }

            var login = new WPFLogin {NoLogin = true};
            // The toggle has already happened by the time this runs, and the modal login decides
            // whether it stands.
            login.ShowDialog();
            //Make sure that the employee has admin rights, else the checkbox need to be disabled
            if (login.DialogResult == null || !login.DialogResult.Value || !login.Employee.IsAdmin)
            {
                // The click is undone by inverting the current value: true becomes false and false
                // becomes true. An indeterminate (null) state stays null.
                adminCheckBox.IsChecked = adminCheckBox.IsChecked == null ? (bool?)null : !adminCheckBox.IsChecked.Value;
            }
        }

        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The bookmark is set only on the hidden-to-visible transition, where NewValue is true
            // and OldValue is false.
            if (((e.NewValue as bool?) ?? false) && !((e.OldValue as bool?) ?? true))
            {
                ServiceManager.Services.Service<IHelpSystem>().SetBookmark(Interfaces.SettingsBookMark.Customization);
            }
        }
        #endregion

    }

    /// <summary>
    /// One-way converter from a file path string to an image for binding, such as the stored logo
    /// path.
    /// </summary>
    [ValueConversion(typeof(string),typeof(BitmapImage))]
    public class BitmapImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string path = (string)value;
            // UnsetValue makes the binding fall back to its fallback or default value instead of
            // showing a broken image.
            if (string.IsNullOrEmpty(path)) return DependencyProperty.UnsetValue;
            try
            {
                BitmapImage source = new BitmapImage();
                source.BeginInit();
                // OnLoad reads the whole image during EndInit and does not keep the file open, so
                // the logo file can later be overwritten or deleted.
                source.CacheOption = BitmapCacheOption.OnLoad;
                // new Uri needs an absolute path. A relative or malformed path throws and ends in
                // the catch, as does a missing or unreadable file during EndInit.
                source.UriSource = new Uri(path);
                source.EndInit();
                return source;
            }
            catch (Exception)
            {
                return DependencyProperty.UnsetValue;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only the path-to-image direction is supported; converting back throws.
            throw new NotSupportedException();
        }
    }
}
