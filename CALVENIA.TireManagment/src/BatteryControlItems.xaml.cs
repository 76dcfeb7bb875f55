/*
 * Connects the shared tread reader service from Global to the inner battery control, showing the
 * battery level, the scan state and the selected unit. Becoming visible subscribes the event
 * handlers and starts a ten-second timer. Each timer tick or unit change requests the battery
 * level and refreshes the label. Battery replies arrive through BatteryResponse and set Level, and
 * while a scan runs the label reads "Scanning..." and battery requests are suppressed.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.TireManagment
{
    /// <summary>
    /// Interaction logic for BatteryControlItems.xaml
    /// </summary>
    public partial class BatteryControlItems : UserControl, INotifyPropertyChanged
    {
        public ITreadReaderService _treadReaderService;
        /// <summary>
        /// The interval is 10000 ms, and System.Timers.Timer raises Elapsed on a pool thread, so
        /// the handlers below run off the UI thread.
        /// </summary>
        public System.Timers.Timer _timer = new System.Timers.Timer(10000);
        bool _batteryInhibit = false;

        #region Event Handler
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        public BatteryControlItems()
        {
            DataContext = this;
            InitializeComponent();
        }

        #region Events
        /// <summary>
        /// Only becoming visible is handled; hiding neither stops the timer nor unsubscribes.
        /// Removing each handler before adding it keeps a single subscription however often the
        /// control is shown. ChangeTextAccordingToScanStatus runs first so _batteryInhibit is
        /// current when TreadReaderHandler checks it.
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {

            if ((bool)e.NewValue == true)
            {
                _treadReaderService = Global.TreadReaderService;
                _treadReaderService.BatteryResponse -= TreadReaderService_BatteryResponse;
                _treadReaderService.BatteryResponse += TreadReaderService_BatteryResponse;
                _treadReaderService.ScanReady -= _treadReaderService_ScanReady;
                _treadReaderService.ScanReady += _treadReaderService_ScanReady;
                _treadReaderService.ConnectionStatus -= TreadReaderService_ConnectionStatus;
                _treadReaderService.ConnectionStatus += TreadReaderService_ConnectionStatus;
                _treadReaderService.SelectedUnitChanged -= _treadReaderService_SelectedUnitChanged;
                _treadReaderService.SelectedUnitChanged += _treadReaderService_SelectedUnitChanged;
                _timer.Elapsed -= Timer_Elapsed;
                _timer.Elapsed += Timer_Elapsed;
                _timer.Start();
                ChangeTextAccordingToScanStatus();
                TreadReaderHandler();
            }
        }
        #endregion

        #region Methods
        public void SetSerialNo(string SerialNo)
        {
            _TreadReaderBatteryControl.SerialNo = SerialNo;
        }

        /// <summary>
        /// Besides the label, this sets _batteryInhibit, which TreadReaderHandler reads to decide
        /// whether to request the battery level.
        /// </summary>
        public void ChangeTextAccordingToScanStatus()
        {
            if (_treadReaderService.Scanning)
            {
                _batteryInhibit = true;
                _TreadReaderBatteryControl.SerialNo = "Scanning...";
            }
            else
            {
                _batteryInhibit = false;
                _TreadReaderBatteryControl.SerialNo = _treadReaderService.SelectedUnit;
            }
        }

        /// <summary>
        /// TreadReaderHandler runs before the label refresh here, so it sees the inhibit flag left
        /// by the previous update.
        /// </summary>
        private void UpdateBatteryControl()
        {
            TreadReaderHandler();
            ChangeTextAccordingToScanStatus();
        }
        #endregion

        #region EventHandler
        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            UpdateBatteryControl();
        }

        private void _treadReaderService_ScanReady(object sender, ScanResponseMessage e)
        {
            ChangeTextAccordingToScanStatus();
        }

        /// <summary>
        /// On disconnect, TreadReaderHandler has already shown the 200 or 404 state, so the label
        /// is refreshed only on connect.
        /// </summary>
        private void TreadReaderService_ConnectionStatus(object sender, bool e)
        {
            TreadReaderHandler();

            if (e)
            {
                ChangeTextAccordingToScanStatus();
            }
        }

        private void _treadReaderService_SelectedUnitChanged(object sender, EventArgs e)
        {
            UpdateBatteryControl();
        }

        /// <summary>
        /// When connected, the level is not set here; it arrives later through BatteryResponse.
        /// When not connected, an empty SelectedUnit means no device (404, which maps to no image
        /// and clears the serial), and otherwise 200 shows the no-connection image.
        /// </summary>
        private void TreadReaderHandler()
        {
            if (_treadReaderService.IsConnected)
            {
                if (!_batteryInhibit)
                {
                    _treadReaderService.GetBattery();
                }
            }
            else
            {
                if (_treadReaderService.SelectedUnit == string.Empty)
                {
                    NoDevice();
                }
                else
                {
                    NotConnected();
                }
            }
        }

        private void TreadReaderService_BatteryResponse(object sender, int e)
        {
            _TreadReaderBatteryControl.Level = e;
        }

        private void NotConnected()
        {
            _TreadReaderBatteryControl.Level = 200;
        }
        private void NoDevice()
        {
            _TreadReaderBatteryControl.Level = 404;
            _TreadReaderBatteryControl.SerialNo = string.Empty;
        }
        #endregion

        public void RemoveEventHandler()
        {
            _timer.Stop();
            _treadReaderService.BatteryResponse -= TreadReaderService_BatteryResponse;
            _treadReaderService.ConnectionStatus -= TreadReaderService_ConnectionStatus;
        }

        public void OnPropertyChanged( [CallerMemberName] string propertyName="")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
