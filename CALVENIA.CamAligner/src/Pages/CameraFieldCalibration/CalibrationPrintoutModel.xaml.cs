/*
 * Fills a printable calibration report control from one log entry. The constructor loads the XAML,
 * sets the translated captions, then copies the entry's values and the workshop details into named
 * elements. InitializeComponent has to run first because both later steps write to those elements.
 * Workshop name, address and logo path come from the global home-base configuration through a
 * private helper. The configured brand decides which one, if any, of three built-in brand logos is
 * shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.IO;

namespace CALVENIA.CamAligner.Pages.CameraFieldCalibration
{
    /// <summary>
    /// Interaction logic for CalibrationPrintoutModel.xaml
    /// </summary>
    public partial class CalibrationPrintoutModel : UserControl
    {
        /// <summary>
        /// Reads the configuration once, when it is constructed. Blank values become empty strings,
        /// and the logo path becomes null unless the file exists, so callers only need to test for
        /// null.
        /// </summary>
        private class CalibrationPrintoutCompanyInfo
        {
            internal string CompanyName { get; }
            internal string CompanyAddress { get; }
            internal string LogoImagePath { get; }
            internal string Brand { get; }

            internal CalibrationPrintoutCompanyInfo()
            {
                var name = Global.HomeBaseConfiguration.CustomizationWorkShop;
                // If both address lines are empty, the joined "\n" counts as whitespace, so
                // CompanyAddress becomes empty rather than a lone line break.
                var address = Global.HomeBaseConfiguration.CustomizationAddress1 + "\n" + Global.HomeBaseConfiguration.CustomizationAddress2;
                var logoPath = Global.HomeBaseConfiguration.CustomizationLoggo;

                CompanyName = string.IsNullOrWhiteSpace(name) ? string.Empty : name;
                CompanyAddress = string.IsNullOrWhiteSpace(address) ? string.Empty : address;
                // Checking that the file exists here means SetValues only builds a bitmap from a
                // path that existed when the configuration was read.
                LogoImagePath = (!string.IsNullOrEmpty(logoPath) && System.IO.File.Exists(logoPath)) ? logoPath : null;
                // Trimmed and lower-cased so the brand switch matches regardless of case or
                // padding, e.g. " AlroVan " becomes "alrovan".
                Brand = Global.HomeBaseConfiguration.Brand.Trim().ToLower();
            }
        }

        public CalibrationPrintoutModel(LogViewDataModel logData)
        {
            this.InitializeComponent();
            this.SetTranslations();
            this.SetValues(logData);
        }

        private void SetTranslations()
        {
            var client = Global.LanguageService.Translate;
            this.RadioTitleTextBlock.Text = client.CA_Calibration_MulticolumnListbox_Control_CameraLog_item_0;
            this.AlfaTitleTextBlock.Text = client.Toe;
            this.CamberTitleTextBlock.Text = client.CA_Calibration_MulticolumnListbox_Control_CameraLog_item_2;
            this.DateTitleTextBlock.Text = client.CA_Calibration_MulticolumnListbox_Control_CameraLog_item_3;

            this.RadioReportTitleTextBlock.Text = client.CA_General_CameraReport;
            this.AlfaUnitTextBlock.Text = client.CA_General_mmm;
            this.CamberUnitTextBlock.Text = client.DegreesAndMinutes;
        }

        private void SetValues(LogViewDataModel logData)
        {
            // A new helper is made on each call, so the current configuration values are read
            // every time.
            var companyInfo = new CalibrationPrintoutCompanyInfo();

            this.AlfaTextBox.Text = logData.Alfa;
            this.CamberTextBox.Text = logData.Camber;
            this.DateTextBlock.Text = logData.DateString;
            this.RadioTextBlock.Text = logData.UnitSerialNumber;

            if (companyInfo.LogoImagePath != null)
            {
                // GetFullPath turns a relative configured path into an absolute one, because the
                // Uri constructor rejects a bare relative string.
                LogoImage.Source = new BitmapImage(new Uri(Path.GetFullPath(companyInfo.LogoImagePath)));
            }
            this.CompanyNameTextBlock.Text = companyInfo.CompanyName;
            this.CompanyAddressTextBlock.Text = companyInfo.CompanyAddress;

            // Every branch sets all three images, so at most one brand logo is visible whatever
            // the XAML defaults are.
            switch (companyInfo.Brand)
            {
                case "calvenia":
                    CalveniaLogoImage.Visibility = Visibility.Visible;
                    GalbeTroLogoImage.Visibility = Visibility.Collapsed;
                    AlroVanLogoImage.Visibility = Visibility.Collapsed;
                    break;
                case "galbetro":
                    CalveniaLogoImage.Visibility = Visibility.Collapsed;
                    GalbeTroLogoImage.Visibility = Visibility.Visible;
                    AlroVanLogoImage.Visibility = Visibility.Collapsed;
                    break;
                case "alrovan":
                    CalveniaLogoImage.Visibility = Visibility.Collapsed;
                    GalbeTroLogoImage.Visibility = Visibility.Collapsed;
                    AlroVanLogoImage.Visibility = Visibility.Visible;
                    break;
                // An unrecognised or empty brand hides all three brand logos.
                default:
                    CalveniaLogoImage.Visibility = Visibility.Collapsed;
                    GalbeTroLogoImage.Visibility = Visibility.Collapsed;
                    AlroVanLogoImage.Visibility = Visibility.Collapsed;
                    break;
            }
        }
    }
}
