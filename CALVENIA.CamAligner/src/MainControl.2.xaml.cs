/*
 * Hosts the camera aligner's WPF pages inside the plug-in view. The constructor registers every
 * page key with Switcher, and StartView makes this control the Switcher's host, so later switches
 * replace its Content through Navigate. StartView and StopView pair up around the shared device
 * service: they add and remove the same two connection handlers, and each returns to the main page
 * when an order is loaded. The handlers show a single modal server-error box when no server other
 * than camera wheels and path displays remains connected, and close it when such a server returns.
 */
using CALVENIA.CamAligner.Interfaces;
using CALVENIA.CamAligner.Pages.Adas;
using CALVENIA.CamAligner.Pages.AlignArticulated;
using CALVENIA.CamAligner.Pages.AlignCaster;
using CALVENIA.CamAligner.Pages.AlignTwinSteer;
using CALVENIA.CamAligner.Pages.Align;
using CALVENIA.CamAligner.Pages.CameraFieldCalibration;
using CALVENIA.CamAligner.Pages.FloorReference;
using CALVENIA.CamAligner.Pages.InclinometerFieldCalibration;
using CALVENIA.CamAligner.Pages.MainPage;
using CALVENIA.CamAligner.Pages.MaxturnAdjust;
using CALVENIA.CamAligner.Pages.MultiRoll;
using CALVENIA.CamAligner.Pages.RunoutClassic;
using CALVENIA.CamAligner.Pages.RunoutNormal;
using CALVENIA.CamAligner.Pages.SteeringWheelInc;
using CALVENIA.CamAligner.Pages.ToeCamberRoll;
using CALVENIA.CamAligner.Pages.ToeCamber;
using CALVENIA.CamAligner.Pages.TurnCasterKPI;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins.Enums;
using CALVENIA.Math;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Math.Extensions;
using CallaRio.CameraController.Controller.Enums;
using MessageBox = CALVENIA.WPFUtilities.MessageBox;

namespace CALVENIA.CamAligner
{
    public partial class MainControl : UserControl, IPluginView, IPageSwitcherHost
    {
        /// <summary>
        /// Its connect and disconnect events drive the server-error box, and the handlers ask it
        /// for the list of currently connected servers.
        /// </summary>
        private ITCDeviceService _deviceService;
        /// <summary>
        /// Holds the server-error box that is currently or was last shown. A second disconnect
        /// therefore does not stack another box, and a reconnect can close this one.
        /// </summary>
        private MessageBox _serverDisconnectedMessageBox;
        
        public PluginFunctionality Functionality { get; } = PluginFunctionality.CamAligner;

        public MainControl()
        {
            // This sets the render mode for the whole WPF process, not just this control, so every
            // WPF element in the process draws without hardware acceleration.
            RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;

            InitializeComponent();
                        
            // Each key maps to a page type. Pages are only built on their first Switch call,
            // through a parameterless constructor. Registering the same key again replaces the
            // entry and drops any page already built for it.
            Switcher.Add("main",                             typeof(MainPage));
            Switcher.Add("runout_classic_calibration",       typeof(RunoutClassicCalibrationPage));
            Switcher.Add("runout_normal_calibration",        typeof(RunoutNormalCalibrationPage));
            Switcher.Add("measure_toe_camber",               typeof(ToeCamberPage));
            Switcher.Add("measure_toe_camber_roll",          typeof(ToeCamberRollPage));
            Switcher.Add("turn_caster_kpi",                  typeof(TurnCasterKpiPage));
            Switcher.Add("maxturn_adjust",                   typeof(MaxturnAdjust));
            Switcher.Add("align_common",                     typeof(AlignPage));
            Switcher.Add("align_caster",                     typeof(AlignCasterPage));
            Switcher.Add("floor_reference",                  typeof(FloorReferencePage));
            Switcher.Add("align_twin_steer",                 typeof(AlignTwinSteerPage));
            Switcher.Add("align_articulated",                typeof(AlignArticulatedPage));
            Switcher.Add("multi_roll",                       typeof(MultiRollPage));
            Switcher.Add("calibrate_camera",                 typeof(CameraFieldCalibrationPage));
            Switcher.Add("calibrate_inclinometer",           typeof(InclinometerFieldCalibrationPage));
            Switcher.Add("adas_selection",                   typeof(AdasSelectionPage));
            Switcher.Add("steering_wheel_inc",               typeof(SteeringWheelIncPage));
        }

        public void Navigate(UserControl nextPage)
        {
            // Switcher calls this after it builds or finds a page. The page replaces this
            // control's whole Content, so only one page is shown at a time.
            Content = nextPage;
        }

        public string Caption => Global.LanguageService.Translate.CamAlignerCaption;

        public string SystemType => Global.LanguageService.Translate.CamAlignerSettings;

        public System.Drawing.Bitmap Image => Properties.Resources.camera_256x256;

        public System.Drawing.Bitmap Image64 => Properties.Resources.camera_64x64;

        public object ViewControl
        {
            get { return this; }
            // The setter ignores its value, so the view is always this control.
            set
            {
            }
        }

        public bool IsStarted
        {
            get; private set;
        }

        public void StartView()
        {
            // Bluetooth is stopped while this view runs, and StopView restarts it.
            Global.StopBluetooth();
            // LoadAsync is not awaited, so the order check below reads whatever CurrentOrder holds
            // at this moment.
            Global.DbHandler.LoadAsync(false);
            // This must be set before any Switch that builds or changes a page, because Switch
            // calls Navigate on this host.
            Switcher.PageSwitcher = this;

            // With an order loaded, the view opens on the main page. Without one, the page already
            // shown stays.
            if (Global.DbHandler.CurrentOrder != null)
            {
                Switcher.Switch("main");
                IsStarted = false;
            }

            // The device service is taken on the first start and then reused. StopView
            // unsubscribes from this same instance once a start has set it.
            if (_deviceService == null) _deviceService = Global.TCDeviceService;
            // Handlers are added on every StartView, and StopView removes one of each. Starts and
            // stops must stay paired, or a handler runs more than once per event.
            _deviceService.ServerDisconnected += DeviceService_ServerDisconnected;
            _deviceService.ServerConnected += DeviceService_ServerConnected;
            IsStarted = true;
            UpdateView();
        }

        public void StopView()
        {
            IsStarted = false;
            if (_deviceService != null)
            {
                _deviceService.ServerDisconnected -= DeviceService_ServerDisconnected;
                _deviceService.ServerConnected -= DeviceService_ServerConnected;
            }
            Global.RestartBluetooth();

            if (Global.DbHandler.CurrentOrder != null)
            {
                Switcher.Switch("main");
                // Reset runs only if a MainPage has already been built, because GetPage returns
                // null otherwise.
                Switcher.GetPage<MainPage>()?.Reset();
            }
        }

        public void UpdateView()
        {
            // The plug-in shell also calls this when its state becomes Debugging.
            Global.HelpSystemService.RestoreBookmark<CamAlignerBookMark>();
        }

        public List<CALVENIA.HomeBase.Interfaces.CalibrationModel> GetCalibrations(params string[] ids)
        {
            var ret = new List<CALVENIA.HomeBase.Interfaces.CalibrationModel>();

            // Only camera calibrations whose formatted serial number appears in ids are kept. With
            // no ids the result is empty, and a serial listed twice still yields each matching
            // record only once.
            foreach (var o in CalibrationData.CalibrationDataHandler.GetCalibrations(DeviceType.Camera)
                                             .ToList()
                                             .Where(x => ids.Contains(x.FormattedSerialNumber)).ToList())
            {
                // Alfa is formatted in the configured toe unit. Camber is first converted with
                // ToMmmFromDegrees and then formatted in the configured camber unit.
                ret.Add(new CALVENIA.HomeBase.Interfaces.CalibrationModel()
                {
                    DateTime = o.DateTime,
                    UnitSerialNumber = o.FormattedSerialNumber,
                    CalibrationResult = (int)o.CalibrationResult,
                    Alfa = Angle.Format(o.Alfa, Global.HomeBaseConfiguration.UnitTOE, true),
                    Camber = Angle.Format(o.Camber.ToMmmFromDegrees(), Global.HomeBaseConfiguration.UnitCamber, true)
                });
            }

            return ret;
        }

        private void DeviceService_ServerConnected(object sender, int e)
        {
            // A server counts only if it is neither a camera wheel nor a path display. The close
            // is sent to this control's Dispatcher, the same one on which the box was created.
            if (_deviceService.GetConnectedServerInformation().Any(x => x.ServerDeviceType != ServerDeviceType.CAMERAWHEEL && x.ServerDeviceType != ServerDeviceType.PATHDISPLAY))
                Dispatcher.InvokeAsync(() =>
                 {
                     if (_serverDisconnectedMessageBox != null && _serverDisconnectedMessageBox.IsVisible)
                         _serverDisconnectedMessageBox.Close();
                 });
        }

        private void DeviceService_ServerDisconnected(object sender, int e)
        {
            // A disconnect is ignored while any counted server is still connected. For example,
            // losing a camera wheel while such a server stays up shows nothing.
            if (_deviceService.GetConnectedServerInformation().Any(x => x.ServerDeviceType != ServerDeviceType.CAMERAWHEEL && x.ServerDeviceType != ServerDeviceType.PATHDISPLAY))
                return;

            Dispatcher.InvokeAsync(() =>
            {
                // This is checked on the UI thread, so two quick disconnects show only one box.
                if (_serverDisconnectedMessageBox != null && _serverDisconnectedMessageBox.IsVisible)
                    return;

                _serverDisconnectedMessageBox = new MessageBox(Global.LanguageService.Translate.CA_Connection_ServerError_Title, Global.LanguageService.Translate.CA_Connection_ServerError, "OK", string.Empty);
                // The box is shown modal over the window handle taken from the command service's
                // order subject.
                _serverDisconnectedMessageBox.ShowModalDialog(Global.CommandService.OrderSubject.Parent.Handle);
            });
        }
    }
}
