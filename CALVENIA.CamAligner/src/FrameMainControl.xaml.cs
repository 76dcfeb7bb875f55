/*
 * Hosts the frame-measurement plugin view: a user control that registers three named pages with
 * Switcher and shows a page by replacing its own Content in Navigate. StartView picks the first
 * page from the current order, stops Bluetooth auto-connect and subscribes to the device service's
 * server events. StopView undoes those steps, so the two must be called in pairs. The two server
 * handlers share _serverDisconnectedMessageBox: a disconnection dialog opens only when no server
 * other than TracXLS or Cockpit remains connected, and it closes once such a server connects
 * again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.CamAligner.Interfaces;
using CALVENIA.CamAligner.Pages.FramePages.FrameDimensions;
using CALVENIA.CamAligner.Pages.FramePages.Measurement;
using CALVENIA.CamAligner.Pages.FramePages.MainPage;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Math;
using CALVENIA.Plugins.Enums;
using CALVENIA.WPFUtilities;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Controller;
using CallaRio.CameraController.Controller.Enums;
using DeviceType = CallaRio.CameraController.Controller.Enums.DeviceType;
using MessageBox = CALVENIA.WPFUtilities.MessageBox;

namespace CALVENIA.CamAligner
{
    /// <summary>
    /// Interaction logic for FrameMainControl.xaml
    /// </summary>
    public partial class FrameMainControl : UserControl, IPluginView, IPageSwitcherHost
    {
        /// <summary>
        /// Taken from Global on the first StartView that finds an order and kept afterwards; both
        /// server handlers dereference it.
        /// </summary>
        private ITCDeviceService _deviceService;
        private MessageBox? _serverDisconnectedMessageBox;

        public PluginFunctionality Functionality { get; } = PluginFunctionality.FrameAlignment;

        /// <summary>
        ///     Creates new instance of the control
        /// </summary>
        public FrameMainControl()
        {
            InitializeComponent();

            // These keys are the names later passed to Switcher.Switch in StartView and StopView.
            Switcher.Add("frameMain", typeof(MainPage));
            Switcher.Add("frameDimensions", typeof(FrameDimensionsPage));
            Switcher.Add("measurement", typeof(MeasurementPage));
        }

        public string Caption => Global.LanguageService.Translate.CA_General_FrameMeasurement;
        public string SystemType => Global.LanguageService.Translate.CamAlignerSettings;

        public System.Drawing.Bitmap Image => Properties.Resources.frame_256x256;

        public System.Drawing.Bitmap Image64 => Properties.Resources.frame_64x64;

        /// <summary>
        /// The getter always returns the control itself; any assigned value is ignored.
        /// </summary>
        public object ViewControl
        {
            get => this;
            set { }
        }

        public bool IsStarted { get; private set; } = false;

        public void StartView()
        {
            Global.StopBluetooth();
            Global.DbHandler.LoadAsync(false);
            // Points Switcher at this control, which implements IPageSwitcherHost, before any
            // Switch call below.
            Switcher.PageSwitcher = this;
            var currentOrder = Global.DbHandler.CurrentOrder;
            // Without an order no page is chosen and no events are subscribed, so the view reports
            // itself as not started.
            if (currentOrder is null)
            {
                IsStarted = false;
                return;
            }

            // A NaN ScaleDist opens frameDimensions; any number, including 0, opens frameMain.
            Switcher.Switch(double.IsNaN(currentOrder.Vehicle.CurrentFrameBefore.ScaleDist) ? "frameDimensions" : "frameMain");
            _deviceService ??= Global.TCDeviceService;
            // Each StartView adds the handlers again, so every start needs a matching StopView or
            // each event would run the handlers more than once.
            _deviceService.ServerDisconnected += DeviceService_ServerDisconnected;
            _deviceService.ServerConnected += DeviceService_ServerConnected;
            IsStarted = true;
            IsStarted = true;
            Global.HelpSystemService.SetBookmark(CamAlignerBookMark.FrameAlignment);
            UpdateView();
        }

        public void StopView()
        {
            IsStarted = false;
            if (_deviceService is not null)
            {
                _deviceService.ServerDisconnected -= DeviceService_ServerDisconnected;
                _deviceService.ServerConnected -= DeviceService_ServerConnected;
            }
            Global.RestartBluetooth();
            var currentOrder = Global.DbHandler.CurrentOrder;
            if (currentOrder is not null)
            {
                // Leaves the switcher on the same page StartView would pick for this order.
                Switcher.Switch(double.IsNaN(currentOrder.Vehicle.CurrentFrameBefore.ScaleDist) ? "frameDimensions" : "frameMain");
            }
        }

        public void UpdateView()
        {
            Global.HelpSystemService.RestoreBookmark<CamAlignerBookMark>();
        }

        public List<CalibrationModel> GetCalibrations(params string[] ids)
        {
            var result = new List<CalibrationModel>();
            var calibrations = CalibrationData.CalibrationDataHandler.GetCalibrations(DeviceType.FishEyeCamera).ToList();
            // Calling with no ids keeps every fish-eye calibration; otherwise only serial numbers
            // listed in ids pass, and unknown ids simply match nothing.
            if (ids.Count() > 0)
            {
                calibrations = calibrations.Where(x => ids.Contains(x.FormattedSerialNumber)).ToList();
            }
            foreach (var cal in calibrations)
            {
                // Angles are turned into text in the units from the HomeBase configuration, and
                // the result enum is stored as its integer value.
                result.Add(new CalibrationModel
                {
                    DateTime = cal.DateTime,
                    UnitSerialNumber = cal.FormattedSerialNumber,
                    CalibrationResult = (int)cal.CalibrationResult,
                    Alfa = Angle.Format(cal.Alfa, Global.HomeBaseConfiguration.UnitTOE),
                    Camber = Angle.Format(cal.Camber, Global.HomeBaseConfiguration.UnitCamber),
                });
            }

            return result;
        }

        public void Navigate(UserControl nextPage)
        {
            Content = nextPage;
        }

        private void DeviceService_ServerConnected(object? sender, int e)
        {
            // Returns unless at least one connected server has a type other than TracXLS or
            // Cockpit; for example, with only a Cockpit connected the dialog stays open.
            if (!_deviceService.GetConnectedServerInformation().Any(x =>
                x.ServerDeviceType != ServerDeviceType.TracXLS
                && x.ServerDeviceType != ServerDeviceType.Cockpit))
            {
                return;
            }

            // The event may come off the UI thread, so the check and the close go through the
            // dispatcher.
            _ = Dispatcher.InvokeAsync(() =>
            {
                if (_serverDisconnectedMessageBox is not null && _serverDisconnectedMessageBox.IsVisible == true)
                {
                    _serverDisconnectedMessageBox.Close();
                }
            });
        }

        private void DeviceService_ServerDisconnected(object? sender, int e)
        {
            // Mirror of the connect check: while any server of another type than TracXLS or
            // Cockpit is still connected, no dialog is shown.
            if (_deviceService.GetConnectedServerInformation().Any(x =>
                x.ServerDeviceType != ServerDeviceType.TracXLS
                && x.ServerDeviceType != ServerDeviceType.Cockpit))
            {
                return;
            }

            _ = Dispatcher.InvokeAsync(() =>
            {
                // A visible dialog is left as it is, so repeated disconnections do not stack
                // dialogs.
                if (_serverDisconnectedMessageBox is not null && _serverDisconnectedMessageBox.IsVisible == true)
                {
                    return;
                }

                var language = Global.LanguageService.Translate;
                _serverDisconnectedMessageBox = new MessageBox(language.CA_Connection_ServerError_Title, language.CA_Connection_ServerError, "OK", string.Empty);
                // The dialog result is discarded; the field keeps the reference so
                // DeviceService_ServerConnected can close it later.
                _ = _serverDisconnectedMessageBox.ShowModalDialog(Global.CommandService.OrderSubject.Parent.Handle);
            });
        }
    }
}
