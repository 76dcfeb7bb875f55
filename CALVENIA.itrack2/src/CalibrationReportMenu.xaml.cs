/*
 * Shows one calibration record as a read-only report. The data constructor copies the Calibration
 * fields into formatted string properties and then binds the control to itself, so the XAML reads
 * them. The three logo visibilities are worked out from the configured brand each time they are
 * read.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.itrack2.CalibrationData;
namespace CALVENIA.itrack2
{
    public partial class CalibrationReportMenu : UserControl
    {

        public object Translation => Global.LanguageService.Translate;
        /// <summary>
        /// The parameterless constructor loads no data and sets no DataContext, so bindings stay
        /// empty.
        /// </summary>
        public CalibrationReportMenu()
        {
            InitializeComponent();
        }

        public string Operator { get; set; }
        public string CalDate { get; set; }
        public string SerNo { get; set; }
        public string CalType { get; set; }
        public string CalOldValue { get; set; }
        public string CalNewValue { get; set; }
        public string CalDiffVal { get; set; }
        /// <summary>
        /// The brand is trimmed and lowercased before comparing, so " Calvenia " matches. Any other
        /// brand leaves all three logos Hidden, which still keeps their layout space.
        /// </summary>
        public Visibility CalveniaLogoVisibility => Global.HomeBaseConfiguration.Brand.Trim().ToLower() == "calvenia" ? Visibility.Visible : Visibility.Hidden;
        public Visibility GalbeTroLogoVisibility => Global.HomeBaseConfiguration.Brand.Trim().ToLower() == "galbetro" ? Visibility.Visible : Visibility.Hidden;
        public Visibility AlroVanLogoVisibility => Global.HomeBaseConfiguration.Brand.Trim().ToLower() == "alrovan" ? Visibility.Visible : Visibility.Hidden;

        public CalibrationReportMenu(Calibration calibrationData)
        {
            InitializeComponent();

            LoadCalibrationData(calibrationData);

            // The properties raise no change notifications, so the data must be loaded before
            // binding. A later LoadCalibrationData call will not refresh the view.
            this.DataContext = this;
        }
        public void LoadCalibrationData(Calibration calibrationData)
        {
            if (calibrationData != null)
            {
                Operator = calibrationData.User != null ? calibrationData.User.ToString() : "---";
                SerNo = calibrationData.UnitSerialNumber.ToString();
                CalType = calibrationData.CalibrationType.ToString();
                // A NaN value shows as empty text; any other value gets two decimals, e.g. 1.5
                // becomes "1.50".
                CalOldValue = !double.IsNaN(calibrationData.OldValue.Value) ? calibrationData.OldValue.Value.ToString("f2") : "";
                CalNewValue = !double.IsNaN(calibrationData.NewValue.Value) ? calibrationData.NewValue.Value.ToString("f2") : "";
                CalDate = calibrationData.DateTime.ToString();
                CalDiffVal = !double.IsNaN(calibrationData.DiffValue) ? calibrationData.DiffValue.ToString("f2") : "";
                // This replaces the enum name set above with a translated label: Toe gets the Toe
                // text and every other type gets the Camber text.
                CalType = calibrationData.CalibrationType != CalibrationType.Toe
                    ? (string)(Translation as dynamic).Camber
                    : (string)(Translation as dynamic).Toe;
            }

        }

    }
}
