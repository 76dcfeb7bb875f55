using CALVENIA.Communication.WpfUtility;
using CALVENIA.HomeBase.Controls.Settings.TireManager.Calibration;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Reports.Calibration.Comparers;
using CALVENIA.HomeBase.Services;
using CALVENIA.Homebase.Reports.Models;
using CALVENIA.Plugins;
using CALVENIA.Plugins.Enums;
using CALVENIA.WPFUtilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace CALVENIA.HomeBase.Reports.Calibration
{
    /// <summary>
    /// Interaction logic for CalibrationReportContent.xaml
    /// </summary>
    public partial class CalibrationReportContent : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationReportContent"/> class.
        /// </summary>
        public CalibrationReportContent()
        {
            this.InitializeComponent();
        }
    }

    /// <summary>
    /// Collects the newest camera, laser and tread reader calibration for each saved unit, and adds
    /// placeholder rows for units that have none.
    /// </summary>
    public class CalibrationReportContentModel : ContentModel
    {
        private IBluetoothService _bluetoothService;
        private ITCDeviceService _deviceService;
        private ITreadReaderService _treadReaderService;

        /// <summary>
        /// Gets or sets the camera calibrations.
        /// </summary>
        /// <value>
        /// The camera calibrations.
        /// </value>
        public List<CalibrationModel> CameraCalibrations { get; set; }
        /// <summary>
        /// Gets or sets the laser calibrations.
        /// </summary>
        /// <value>
        /// The laser calibrations.
        /// </value>
        public List<CalibrationModel> LaserCalibrations { get; set; }
        /// <summary>
        /// Gets or sets the tread reader calibrations.
        /// </summary>
        /// <value>
        /// The tread reader calibrations.
        /// </value>
        public List<TreadReaderCalibration> TreadReaderCalibrations { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has camera calibrations.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has camera calibrations; otherwise, <c>false</c>.
        /// </value>
        public bool HasCameraCalibrations { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has laser calibrations.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has laser calibrations; otherwise, <c>false</c>.
        /// </value>
        public bool HasLaserCalibrations { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether this instance has tread reader calibrations.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has tread reader calibrations; otherwise, <c>false</c>.
        /// </value>
        public bool HasTreadReaderCalibrations { get; set; }
        /// <summary>
        /// Gets or sets the translation.
        /// </summary>
        /// <value>
        /// The translation.
        /// </value>
        public dynamic Translation { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationReportContentModel"/> class.
        /// </summary>
        public CalibrationReportContentModel() : base(typeof(CalibrationReportContent))
        {
            _bluetoothService = ServiceManager.Services.Service<IBluetoothService>();
            _deviceService = ServiceManager.Services.Service<ITCDeviceService>();
            _treadReaderService = ServiceManager.Services.Service<ITreadReaderService>();
            this.Translation = ServiceManager.Services.Service<ILanguageService>().Translate;
            // Runs last because it reads the three services assigned above.
            this.GetCalibrations();
        }

        /// <summary>
        /// Gets the calibrations.
        /// </summary>
        private void GetCalibrations()
        {
            List<CalibrationModel> cams = new List<CalibrationModel>();
            List<CalibrationModel> lasers = new List<CalibrationModel>();
            List<TreadReaderCalibration> trCals = new List<TreadReaderCalibration>();

            // "X6" gives uppercase hex padded to six digits, so Id 255 becomes "0000FF". Camera
            // placeholders reuse these strings as serial numbers. The query is lazy, so each
            // enumeration calls SavedDevicesMap again.
            IEnumerable<string> tcSerialNums = _deviceService.SavedDevicesMap().Select(x => x.Id.ToString("X6"));
            // Only enabled stored units are included. This query is also lazy and is re-evaluated
            // on each enumeration.
            IEnumerable<string> blueDevices = _bluetoothService.StoredUnits.Where(x => _bluetoothService.UnitIsEnabled(x.Name)).Select(x => x.Name);
            string selectedTRUnit = _treadReaderService.SelectedUnit;

            PluginCollection hbPlugs = ServiceManager.Services.Service<IPluginService>().GetPluginsOfType(typeof(IPluginClient), false);
            foreach (IPluginClient plug in hbPlugs)
            {
                foreach (IPluginView view in plug.PluginViews)
                {
                    // Each matching view replaces the list, so when several plugins offer the same
                    // functionality, only the last one's results are kept.
                    switch (view.Functionality)
                    {
                        case PluginFunctionality.CalibrationTest:
                        case PluginFunctionality.CamAligner: // the camera aligner's (031) view
                            cams = view.GetCalibrations(tcSerialNums.ToArray());
                            break;
                        case PluginFunctionality.LaserCalibrationTest:
                        case PluginFunctionality.Projection: // the i-track II's (037) view: the Bluetooth heads
                            lasers = view.GetCalibrations(blueDevices.ToArray());
                            break;
                    }
                }
            }

            // Keeps only the records of the currently selected tread reader.
            trCals = CalibrationDataHandler.GetCalibrations().Where(x => x.UnitSerialNumber == selectedTRUnit).ToList();

            foreach (var cam in tcSerialNums)
            {
                // A placeholder has a null date and CalibrationResult -1, which the result
                // converter shows as "---".
                if (!cams.Any(x => x.UnitSerialNumber == cam))
                    cams.Add(new CalibrationModel() { DateTime = default(DateTime?), UnitSerialNumber = cam, CalibrationResult = -1 });
            }

            foreach (var laserUnit in blueDevices)
            {
                // Units without a laser calibration get a placeholder row with a null date.
                if (!lasers.Any(x => x.UnitSerialNumber == laserUnit))
                    lasers.Add(new CalibrationModel() { DateTime = default(DateTime?), UnitSerialNumber = laserUnit, CalibrationType = -1 });
            }

            // No placeholder is added when no tread reader is selected. With a selected unit and
            // no records, a row with null Success is added, which shows as "---".
            if (!String.IsNullOrEmpty(selectedTRUnit))
            {
                if (!trCals.Any())
                    trCals.Add(new TreadReaderCalibration() { DateTime = default(DateTime?), UnitSerialNumber = selectedTRUnit, Success = default(Boolean?) });
            }

            // The sort must come before Distinct, because Distinct keeps the first item per key,
            // so each unit and type keeps its newest record. Null dates sort last, so a
            // placeholder survives only when nothing else matches.
            this.LaserCalibrations = lasers.OrderByDescending(x => x.DateTime).Distinct(new Comparers.CalibrationModelComparer()).ToList();
            this.CameraCalibrations = cams.OrderByDescending(x => x.DateTime).Distinct(new Comparers.CalibrationModelComparer()).ToList();
            // This is keyed on serial number only, and every entry shares the selected unit, so at
            // most one row remains.
            this.TreadReaderCalibrations = trCals.OrderByDescending(x => x.DateTime).Distinct(new Comparers.CalibrationComparer()).ToList();

            this.HasLaserCalibrations = this.LaserCalibrations.Any();
            this.HasCameraCalibrations = this.CameraCalibrations.Any();
            this.HasTreadReaderCalibrations = this.TreadReaderCalibrations.Any();
        }
    }
}
