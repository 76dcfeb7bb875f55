/*
 * Hosts the aligner's pages inside a plugin view: the constructor registers each page key with
 * Switcher, and StartView makes this control the Switcher host so that Navigate replaces the
 * displayed content. StartView and StopView work as a pair. StartView stops Bluetooth, loads the
 * database and subscribes to device-server connect and disconnect events; StopView unsubscribes,
 * restarts Bluetooth and resets the main page. The two server handlers share
 * _serverDisconnectedMessageBox: one modal warning appears when no server other than LiveBoard or
 * BSplit is connected, and it closes when such a server returns. GetCalibrations turns stored
 * calibrations into exchange models with formatted angles.
 */
using CALVENIA.CamAligner.CalibrationData;
using CALVENIA.CamAligner.Interfaces;
using CALVENIA.CamAligner.Pages.Adas;
using CALVENIA.CamAligner.Pages.Align;
using CALVENIA.CamAligner.Pages.AlignArticulated;
using CALVENIA.CamAligner.Pages.AlignCaster;
using CALVENIA.CamAligner.Pages.AlignTwinSteer;
using CALVENIA.CamAligner.Pages.CameraFieldCalibration;
using CALVENIA.CamAligner.Pages.FloorReference;
using CALVENIA.CamAligner.Pages.InclinometerFieldCalibration;
using CALVENIA.CamAligner.Pages.MainPage;
using CALVENIA.CamAligner.Pages.MaxturnAdjust;
using CALVENIA.CamAligner.Pages.MultiRoll;
using CALVENIA.CamAligner.Pages.RunoutClassic;
using CALVENIA.CamAligner.Pages.RunoutNormal;
using CALVENIA.CamAligner.Pages.SteeringWheelInc;
using CALVENIA.CamAligner.Pages.ToeCamber;
using CALVENIA.CamAligner.Pages.ToeCamberRoll;
using CALVENIA.CamAligner.Pages.TurnCasterKPI;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Math;
using CALVENIA.Plugins.Enums;
using CALVENIA.WPFUtilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner
{
    /// <summary>
    /// Interaction logic for MainControl.xaml
    /// </summary>
    public partial class MainControl : UserControl, IPluginView, IPageSwitcherHost
    {
        /// <summary>
        /// Taken from Global.TCDeviceService on the first StartView and kept after that; StopView
        /// relies on StartView having set it.
        /// </summary>
        private ITCDeviceService _deviceService;
        /// <summary>
        /// Holds the warning box that is showing or was shown last; both server handlers check it
        /// so that only one warning is visible at a time.
        /// </summary>
        private MessageBox? _serverDisconnectedMessageBox;

        public PluginFunctionality Functionality { get; } = PluginFunctionality.Either;

        public MainControl()
        {
            // ProcessRenderMode applies to every WPF window in the process, not only to this
            // control.
            RenderOptions.ProcessRenderMode = System.Windows.Interop.RenderMode.SoftwareOnly;

            InitializeComponent();

            // These keys are the strings passed to Switcher.Switch and SwitchCommand; Add replaces
            // an existing key, so building another MainControl re-registers every page and drops
            // any cached page instances.
            Switcher.Add("main", typeof(MainPage));
            Switcher.Add("runout_classic_calibration", typeof(RunoutClassicCalibrationPage));
            Switcher.Add("runout_normal_calibration", typeof(RunoutNormalCalibrationPage));
            Switcher.Add("measure_toe_camber", typeof(ToeCamberPage));
            Switcher.Add("measure_toe_camber_roll", typeof(ToeCamberRollPage));
            Switcher.Add("turn_caster_kpi", typeof(TurnCasterKpiPage));
            Switcher.Add("maxturn_adjust", typeof(MaxturnAdjust));
            Switcher.Add("align_common", typeof(AlignPage));
            Switcher.Add("align_caster", typeof(AlignCasterPage));
            Switcher.Add("floor_reference", typeof(FloorReferencePage));
            Switcher.Add("align_twin_steer", typeof(AlignTwinSteerPage));
            Switcher.Add("align_articulated", typeof(AlignArticulatedPage));
            Switcher.Add("multi_roll", typeof(MultiRollPage));
            Switcher.Add("calibrate_camera", typeof(CameraFieldCalibrationPage));
            Switcher.Add("calibrate_inclinometer", typeof(InclinometerFieldCalibrationPage));
            Switcher.Add("adas_selection", typeof(AdasSelectionPage));
            Switcher.Add("steering_wheel_inc", typeof(SteeringWheelIncPage));
        }

        public string Caption => Global.LanguageService.Translate.CamAlignerCaption;

        public string SystemType => Global.LanguageService.Translate.CamAlignerSettings;

        public System.Drawing.Bitmap Image => Properties.Resources.camera_256x256;

        public System.Drawing.Bitmap Image64 => Properties.Resources.camera_64x64;

        public object ViewControl { get => this; set { } }

        public bool IsStarted { get; private set; }

        public void StartView()
        {
            Global.StopBluetooth();
            Global.DbHandler.LoadAsync(false);

            // Must come before Switch, because Switch calls Navigate on this host.
            Switcher.PageSwitcher = this;

            // With an open order the view returns to the main page; IsStarted is set false here
            // but true again below, so after StartView it is always true.
            if (Global.DbHandler.CurrentOrder != null)
            {
                Switcher.Switch("main");
                IsStarted = false;
            }

            // ??= keeps the first service obtained, even if Global.TCDeviceService later points
            // elsewhere.
            _deviceService ??= Global.TCDeviceService;
            // Handlers are added on each StartView, so a second StartView without a StopView in
            // between would subscribe twice.
            _deviceService.ServerDisconnected += DeviceService_ServerDisconnected;
            _deviceService.ServerConnected += DeviceService_ServerConnected;

            IsStarted = true;

            UpdateView();
        }

        public void StopView()
        {
            IsStarted = false;

            _deviceService.ServerDisconnected -= DeviceService_ServerDisconnected;
            _deviceService.ServerConnected -= DeviceService_ServerConnected;

            Global.RestartBluetooth();

            if (Global.DbHandler.CurrentOrder != null)
            {
                Switcher.Switch("main");
                // GetPage returns null if no MainPage instance has been created yet, hence the
                // null-conditional call.
                var mp = Switcher.GetPage<MainPage>();
                mp?.Reset();
            }
        }

        public void UpdateView()
        {
            Global.HelpSystemService.RestoreBookmark<CamAlignerBookMark>();
        }

        public void Navigate(UserControl nextPage)
        {
            Content = nextPage;
        }

        public List<CalibrationModel> GetCalibrations(params string[] ids)
        {
            // Matches on FormattedSerialNumber; ids that match nothing are ignored, repeated ids
            // add no duplicates, and an empty ids array gives an empty list.
            var result = CalibrationDataHandler.GetCalibrations().ToList().Where(x => ids.Contains(x.FormattedSerialNumber));

            var calibrationForExchange = new List<CalibrationModel>();
            foreach (var calibration in result.ToList())
            {
                // Alfa is formatted in the configured toe unit; Camber is converted with
                // ToMmmFromDegrees before formatting in the camber unit; CalibrationResult is
                // stored as its integer enum value.
                calibrationForExchange.Add(new CalibrationModel
                {
                    DateTime = calibration.DateTime,
                    UnitSerialNumber = calibration.FormattedSerialNumber,
                    CalibrationResult = (int)calibration.CalibrationResult,
                    Alfa = Angle.Format(calibration.Alfa, Global.HomeBaseConfiguration.UnitTOE, true),
                    Camber = Angle.Format(calibration.Camber.ToMmmFromDegrees(), Global.HomeBaseConfiguration.UnitCamber, true)
                });
            }

            return calibrationForExchange;
        }

        private void DeviceService_ServerConnected(object? sender, int e)
        {
            // Closes the warning only when a server other than LiveBoard or BSplit is connected
            // again and the box is still visible; Close is queued on this control's Dispatcher so
            // it runs on the UI thread.
            if (_deviceService.GetConnectedServerInformation().Any(x => x.ServerDeviceType != ServerDeviceType.LiveBoard && x.ServerDeviceType != ServerDeviceType.BSplit) && _serverDisconnectedMessageBox != null && _serverDisconnectedMessageBox.IsVisible)
            {
                Dispatcher.InvokeAsync(() =>
                {
                    _serverDisconnectedMessageBox.Close();
                });
            }
        }

        private void DeviceService_ServerDisconnected(object? sender, int e)
        {
            // No warning is needed while some server other than LiveBoard or BSplit is still
            // connected, or while a warning is already visible.
            if (_deviceService.GetConnectedServerInformation().Any(x => x.ServerDeviceType != ServerDeviceType.LiveBoard && x.ServerDeviceType != ServerDeviceType.BSplit) || (_serverDisconnectedMessageBox != null && _serverDisconnectedMessageBox.IsVisible))
            {
                return;
            }

            Dispatcher.InvokeAsync(() =>
            {
                // The box is modal to the order window's handle, and its reference is kept so that
                // a later reconnect can close it.
                _serverDisconnectedMessageBox = new MessageBox((string)Global.LanguageService.Translate.CA_Connection_ServerError_Title, (object)Global.LanguageService.Translate.CA_Connection_ServerError, "OK", string.Empty);
                _serverDisconnectedMessageBox.ShowModalDialog(Global.CommandService.OrderSubject.Parent.Handle);
            });
        }
    }
}
