using CALVENIA.Math;
using CALVENIA.Utilities;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.TreadReaderController;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.ServiceProcess;

namespace CALVENIA.HomeBase.Services.TreadReader
{
    /// <summary>
    /// Implementation of the ITreadReaderService interface.
    /// </summary>
    class TreadReaderService : AbstractService, ITreadReaderService
    {
        #region Fields...
        /// <summary>
        /// The logger.
        /// </summary>
        private NORVEDEX.Logging.Core.ILogger _logger;

        /// <summary>
        /// The Jbluetooth scanner.
        /// </summary>
        private CALVENIA.BLECommunication.JBleScanner _jBlescanner;
        /// <summary>
        /// The device watcher.
        /// </summary>
        private TreadReaderDeviceWatcher _trdw;

        /// <summary>
        /// The maximum period of inactivity once the HomeBase is started (in minutes).
        /// </summary>
        private System.Threading.Timer _idleTimer;
        /// <summary>
        /// Disposing the idle timer signals this event once no callback is running any more, so
        /// DisposeIdleTimer can wait for it.
        /// </summary>
        private System.Threading.AutoResetEvent _idleTimerEvent;
        /// <summary>
        /// Set once the idle timer is disposed. ResetIdleTimer skips its work while this is set,
        /// because Change on a disposed timer throws ObjectDisposedException.
        /// </summary>
        private bool _timerDisposed;

        #endregion

        #region Events...
        /// <summary>
        /// Event for ButtonPressed.
        /// </summary>
        public event EventHandler<ButtonType> ButtonPressed;

        /// <summary>
        /// Event for StartScanAckRecieved.
        /// </summary>
        public event EventHandler StartScanAckRecieved;

        /// <summary>
        /// Event for ConnectionStatus.
        /// </summary>
        public event EventHandler<bool> ConnectionStatus;

        /// <summary>
        /// Event for CalibrationDone.
        /// </summary>
        public event EventHandler<CalibrationResponseMessage> CalibrationDone;

        /// <summary>
        /// Event for FirmwareUpdateDone.
        /// </summary>
        public event EventHandler<bool> FirmwareUpdateDone;

        /// <summary>
        /// Event for ScanReady.
        /// </summary>
        public event EventHandler<ScanResponseMessage> ScanReady;

        /// <summary>
        /// Event for SearchUpdate.
        /// </summary>
        public event EventHandler<BLECommunication.JBleDevice> SearchUpdate;
        /// <summary>
        /// Event for SearchComplete.
        /// </summary>
        public event EventHandler<BLECommunication.DeviceScanResponseMessage> SearchComplete;

        /// <summary>
        /// Event for BatteryResponse.
        /// </summary>
        public event EventHandler<int> BatteryResponse;

        /// <summary>
        /// Event in order to read FW version.
        /// </summary>
        public event EventHandler<VersionInfoResponseMessage> VersionInfoRecieved;

        #endregion

        #region Properties...

        /// <summary>
        /// True when the last battery report was below 50. It is cleared on disconnect.
        /// </summary>
        public bool BatteryLow { get; set; }

        /// <summary>
        /// True when the bundled firmware file is newer than the unit's firmware. It is false for
        /// an unknown version and after a disconnect.
        /// </summary>
        public bool FirmwareUpdateAvailable { get; set; }

        public VersionInfoResponseMessage VersionInfo { get; set; }

        #endregion

        #region Constructors...
        /// <summary>
        /// Initializes a new instance of the TreadReaderService class.
        /// </summary>
        public TreadReaderService()
        {
            // The logger is created first because the scanner below takes it.
            _logger = new Logging.RotatingLog("TreadReaderLog", Properties.Settings.Default.LogDebugMessages);
            _idleTimerEvent = new System.Threading.AutoResetEvent(false);
            _jBlescanner = new BLECommunication.JBleScanner(_logger);
            _jBlescanner.ScanUpdate += _jBlescanner_ScanUpdate;
            _jBlescanner.ScanDone += _jBlescanner_ScanDone;   
            // This reads the firmware folder, so construction needs that folder to exist and hold
            // at least one file.
            TreadReaderUtils.Initialize();
        }

        /// <summary>
        /// Runs once on a thread-pool thread after five minutes without activity. It buzzes the
        /// unit and then switches it off.
        /// </summary>
        private void IdleShutdown(object state)
        {
            Buzz();
            Poff();
        }
        #endregion

        #region Methods...
        /// <summary>
        /// Initializes the service.
        /// </summary>
        public override void InitializeService()
        {
            // The watcher is created here rather than in the constructor, and it has to exist
            // before SelectedUnit is assigned, because the setter calls WatchFor on it.
            _trdw = new TreadReaderDeviceWatcher(_jBlescanner, _logger);
            _trdw.Connected += _trdw_Connected;
            _trdw.DisConnected += _trdw_DisConnected;

            // Assigning the stored unit again starts watching for it and raises
            // SelectedUnitChanged.
            if (Properties.Settings.Default.TreadReaderUnit != "")
            {
                SelectedUnit = Properties.Settings.Default.TreadReaderUnit;
            }

            base.InitializeService();
        }

        public async Task DisconnectUnit()
        {
            // The name is kept for the log line, because the next step clears it.
            string tmpUnitName = SelectedUnit;

            // An empty value skips WatchFor, so no unit is watched for after this.
            SelectedUnit = string.Empty;
            await _trdw.UnpairAsync(IsConnected);
            _trdw.Device?.Dispose();

            _logger?.Information($"Disconnected TR unit {tmpUnitName}");
        }

        /// <summary>
        /// Calibrates the unit.
        /// </summary>
        /// <param name="requestId">The request ID.</param>
        public void Calibrate(String requestId)
        {
            // If no unit is connected, a failed result is raised at once with the same request ID,
            // so a caller waiting on CalibrationDone still gets an answer.
            ResetIdleTimer();
            if (IsConnected)
            {
                _trdw.Device?.Calibrate(requestId);
            }
            else
            {
                CalibrationDone?.Invoke(this, new CalibrationResponseMessage() { RequestId = requestId, Result = false});
            }
        }
        
        public void UpdateFirmware()
        {
            // Uses the first file found in the firmware folder.
            byte[] file = TreadReaderUtils.GetFWFileInBytes();

            UpdateFirmware(file);
        }
        /// <summary>
        /// Updates the firmware.
        /// </summary>
        /// <param name="firmware">The firmware data</param>
        public void UpdateFirmware(byte[] firmware)
        {
            // The idle timer is disposed so the unit cannot be powered off during the update.
            // E_FirmwareUpdateDone starts it again.
            DisposeIdleTimer();
            _logger?.Information($"Attempting FW update on TR unit {SelectedUnit}");
            _trdw.Device?.UpdateFirmware(firmware);
        }

        /// <summary>
        /// Issues a request to get firmware version and VIN number.
        /// </summary>
        /// <param name="requestedUnit">The requested serial number of the unit.</param>
        public void GetVersionNumbers(string requestedUnit)
        {
            // A null or empty serial number sends no request.
            if (!string.IsNullOrEmpty(requestedUnit))
            {
                _trdw.Device?.GetVersionNumbers(requestedUnit);
            }
        }

        public async Task<VersionInfoResponseMessage> GetVersionNumbersAsync(string requestedUnit)
        {
            // Returns null for a null or empty serial number.
            if (string.IsNullOrEmpty(requestedUnit))
            {
                return null;
            }

            var device = _trdw.Device;
            return device == null ? null : await device.GetVersionNumbersAsync(requestedUnit);
        }

        public void CheckFirmwareUpdate(string firmwareVersion)
        {
            // True when the bundled file is newer than the given version. It is false for a null
            // or empty version.
            FirmwareUpdateAvailable = TreadReaderUtils.FWUpToDate(firmwareVersion);
        }

        public List<double> MergeTreadDepthsIntoThree(List<double> treadDepths)
        {
            return JTreadReaderDevice.MergeTreadDepthsIntoThree(treadDepths);
        }

        public ScanResponseMessage GetDiagnosticIssues(List<double> depths)
        {
            return JTreadReaderDevice.GetDiagnosticIssues(depths);
        }
        #endregion

        #region Event handlers...
        /// <summary>
        /// Handles the Bark event of the WatchDog instance.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void _watchDog_OnBark(object sender, EventArgs e)
        {
            // Switches the unit off when the watchdog barks.
            Poff();
        }


        /// <summary>
        /// Handles the Connected event of the _trdw control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="JTreadReaderDevice"/> instance containing the event data.</param>
        private void _trdw_Connected(object sender, JTreadReaderDevice e)
        {
            // The handlers subscribed here have to match the set removed in _trdw_DisConnected, or
            // the device keeps references to this service.
            Console.WriteLine("JTreadReaderDevice Connected");
            _logger?.Information($"TreadReaderDevice connected, {SelectedUnit}");
            // Register for events...
            e.ButtonPress += JTreadReaderDevice_ButtonPress;
            e.AckRecieved += E_AckRecieved;
            e.ScanReady += E_ScanReady;
            e.BatteryResponse += E_BatteryStatus;
            e.CalibrationDone += Device_CalibrationDone;
            e.VersionInfoRecieved += E_VersionInfoRecieved;
            e.FirmwareUpdateDone += E_FirmwareUpdateDone;
            IsConnected = true;

            // Each connect creates a fresh five-minute idle timer.
            StartIdleTimer();

            Scanning = false;

            VersionInfo = e.VersionInfo;
            // The serial number is overwritten with the selected unit's name.
            VersionInfo.UnitSerialNumber = SelectedUnit;
            FirmwareUpdateAvailable = TreadReaderUtils.FWUpToDate(e.VersionInfo.Version);

            // Raised last, so listeners see IsConnected, Scanning and VersionInfo already updated.
            ConnectionStatus?.Invoke(this, true);
        }

        /// <summary>
        /// Handles the DisConnected event of the _trdw control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="JTreadReaderDevice"/> instance containing the event data.</param>
        private void _trdw_DisConnected(object sender, JTreadReaderDevice e)
        {
            Console.WriteLine("JTreadReaderDevice DisConnected");
            _logger?.Information($"TreadReaderDevice disconnected, {SelectedUnit}");

            // Unregister for events...
            e.ButtonPress -= JTreadReaderDevice_ButtonPress;
            e.AckRecieved -= E_AckRecieved;
            e.ScanReady -= E_ScanReady;
            e.BatteryResponse -= E_BatteryStatus;
            e.CalibrationDone -= Device_CalibrationDone;
            e.VersionInfoRecieved -= E_VersionInfoRecieved;
            e.FirmwareUpdateDone -= E_FirmwareUpdateDone;
            // Update state...
            IsConnected = false;

            Scanning = false;

            VersionInfo = null;
            FirmwareUpdateAvailable = false;
            BatteryLow = false;
            ConnectionStatus?.Invoke(this, false);
            // This blocks until any running idle callback has finished.
            DisposeIdleTimer();
        }


        /// <summary>
        /// Handles the ScanReady event of the E control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ScanResponseMessage"/> instance containing the event data.</param>
        private void E_ScanReady(object sender, ScanResponseMessage e)
        {
            // Cleared before raising ScanReady, so handlers already see that no scan is running.
            Scanning = false;

            ScanReady?.Invoke(this, e);

            ResetIdleTimer();
        }

        /// <summary>
        /// Handles the ButtonPress event of the JTreadReaderDevice control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The instance containing the event data.</param>
        private void JTreadReaderDevice_ButtonPress(object sender, ButtonType e)
        {
            ButtonPressed?.Invoke(this, e);
            ResetIdleTimer();
        }

        /// <summary>
        /// Handles the AckRecieved event of the E control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void E_AckRecieved(object sender, EventArgs e)
        {
            StartScanAckRecieved?.Invoke(this, e);
        }

        /// <summary>
        /// Handles the BatteryStatus event of the E control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="int"/> instance containing the event data.</param>
        private void E_BatteryStatus(object sender, int e)
        {
            // A level of 49 counts as low and 50 does not.
            BatteryLow = (e < 50);
            BatteryResponse?.Invoke(this, e);
        }

        /// <summary>
        /// Handles the CalibrationDone event of the _device control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="response">The <see cref="CalibrationResponseMessage"/> instance containing the event data.</param>
        private void Device_CalibrationDone(object sender, CalibrationResponseMessage response)
        {
            _logger?.Information($"TreadReader device {SelectedUnit} calibrated with result: {(response.Result ? "success" : "failure")}");
            CalibrationDone?.Invoke(this, response);
        }

        private void E_VersionInfoRecieved(object sender, CALVENIA.HomeBase.Interfaces.VersionInfoResponseMessage e)
        {
            // Version replies for any unit other than the selected one are dropped.
            if (e.UnitSerialNumber == SelectedUnit)
            {
                VersionInfoRecieved?.Invoke(this, e);
            }
        }

        private void E_FirmwareUpdateDone(object sender, bool e)
        {
            _logger?.Information($"TreadReader FW update done for unit {SelectedUnit}");
            // The idle timer was disposed by UpdateFirmware and is started again here. The unit
            // buzzes on both results but is powered off only after a successful update.
            StartIdleTimer();
            Buzz();

            if(e)
            {
                Poff();
            }

            FirmwareUpdateDone?.Invoke(this, e);
        }
        #endregion

        #region ITreadReaderService implementation...
        /// <summary>
        /// Gets/sets the device selected
        /// </summary>
        public string SelectedUnit
        {
            // Backed by Properties.Settings.Default.TreadReaderUnit. This setter does not call
            // Save.
            get => Properties.Settings.Default.TreadReaderUnit;
            set
            {
                Properties.Settings.Default.TreadReaderUnit = value;

                if (!string.IsNullOrEmpty(value))
                {
                    _trdw.WatchFor(value);
                }

                // Raised for every assignment, including an empty value or an unchanged one.
                SelectedUnitChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Event for SelectedUnitChanges.
        /// </summary>
        public event EventHandler SelectedUnitChanged;

        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        public bool IsConnected { get; private set; } = false;

        /// <summary>
        /// Makes the device buzz.
        /// </summary>
        public void Buzz()
        {
            // Does nothing while the watcher or device is null, and the same holds for Poff and
            // GetBattery.
            _trdw?.Device?.Buzz();
        }

        /// <summary>
        /// Powers off.
        /// </summary>
        public void Poff()
        {
            _trdw?.Device?.Poff();
        }

        /// <summary>
        /// Gets the battery.
        /// </summary>
        public void GetBattery()
        {
            _trdw?.Device?.GetBattery();
        }

        /// <summary>
        /// Starts the scan.
        /// </summary>
        public void StartScan(bool HorizontalFlip, TireType tireType)
        {
            ResetIdleTimer();

            if (_trdw != null && _trdw.Device != null)
            {
                // Only TractorOrTruck sets the tractor flag. Every other tyre type scans as a
                // passenger tyre.
                bool IsTractor = tireType == TireType.TractorOrTruck;

                // Set before the command is sent. StopScan, ScanReady, connect and disconnect
                // clear it again.
                Scanning = true;
                _trdw?.Device?.StartScan(HorizontalFlip, IsTractor);
            }
        }

        /// <summary>
        /// Gets a value indicating whether scanning is in progress.
        /// </summary>
        /// <value>
        ///   <c>true</c> if scanning; otherwise, <c>false</c>.
        /// </value>
        public bool Scanning { get; set; } = false;

        /// <summary>
        /// Aborts this instance.
        /// </summary>
        public void Abort()
        {
            ResetIdleTimer();

            if (_trdw != null && _trdw.Device != null)
            {
                _trdw?.Device?.Abort();
            }
        }

        /// <summary>
        /// Stops the scan.
        /// </summary>
        public void StopScan()
        {
            ResetIdleTimer();

            if (_trdw != null && _trdw.Device != null)
            {
                Scanning = false;
                _trdw?.Device?.StopScan();
            }
        }

        /// <summary>
        /// Resets the device
        /// </summary>
        public void ResetDevice()
        {
            ResetIdleTimer();

            if (_trdw != null && _trdw.Device != null)
            {
                _trdw?.Device?.ResetHandheld();
            }
        }

        /// <summary>
        /// Set the thresholds for depths for TreadReader.
        /// </summary>
        /// <param name="treadDepths">The 3x legal tread depths</param>
        public void SetThresholds(LegalTreadDepth treadDepths)
        {
            // The thresholds are static on JTreadReaderDevice, so they apply to every device
            // instance and can be set with no unit connected.
            JTreadReaderDevice.SetThresholds(treadDepths);
        }

        /// <summary>
        /// Sets the diagnostic thresholds.
        /// </summary>
        /// <param name="wheelAlignmentWarning">The wheel alignment warning.</param>
        /// <param name="inflationWarning">The inflation warning.</param>
        public void SetDiagnosticTresholds(double wheelAlignmentWarning, double inflationWarning)
        {
            JTreadReaderDevice.SetDiagnosticTresholds(wheelAlignmentWarning, inflationWarning);
        }
        /// <summary>
        /// Sets the UOM.
        /// </summary>
        /// <param name="unit">The unit.</param>
        public void SetUnit(LenghtUnit unit)
        {
            // Only Inch selects American units. Every other unit counts as metric.
            bool UnitIsAmerican = unit == LenghtUnit.Inch;
            JTreadReaderDevice.SetUnit(UnitIsAmerican);
        }

        /// <summary>
        /// Initiates the search.
        /// </summary>
        public void Search(int timeout)
        {
            // The pattern is not anchored, so any name containing "TR" followed by six digits
            // matches, for example "TR012345".
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"TR[0-9]{6}");

            _jBlescanner.StartScan(regex, timeout);
        }

        /// <summary>
        /// Handles the ScanUpdate event of the _jBlescanner control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="BLECommunication.JBleDevice" /> instance containing the event data.</param>
        private void _jBlescanner_ScanUpdate(object sender, BLECommunication.JBleDevice e)
        {
            SearchUpdate?.Invoke(this, e);
        }

        /// <summary>
        /// Handles the ScanDone event of the _jBlescanner control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="BLECommunication.DeviceScanResponseMessage" /> instance containing the event data.</param>
        private void _jBlescanner_ScanDone(object sender, BLECommunication.DeviceScanResponseMessage e)
        {
            SearchComplete?.Invoke(this, e);
        }
        
        /// <summary>
        /// Initializes <see cref="_idleTimer"/>.
        /// </summary>
        private void StartIdleTimer()
        {
            // Start waiting for idle - after the timeout the call back will run once
            _idleTimer = new System.Threading.Timer(IdleShutdown, null, 300000, Timeout.Infinite);
            // Cleared so that ResetIdleTimer acts on the new timer. The timer fires once after
            // 300000 ms, which is five minutes.
            _timerDisposed = false;
        }

        /// <summary>
        /// Resets the <see cref="_idleTimer"/> count.
        /// </summary>
        private void ResetIdleTimer()
        {
            // Once the timer is disposed, a reset does nothing until StartIdleTimer runs again.
            if (!_timerDisposed)
            {
                // Reset to infinite
                _idleTimer?.Change(Timeout.Infinite, Timeout.Infinite);
                // Start from previous timeout
                _idleTimer?.Change(300000, Timeout.Infinite);
            }
        }

        /// <summary>
        /// Disposes <see cref="_idleTimer"/>, if necessary.
        /// </summary>
        private void DisposeIdleTimer()
        {
            // Dispose(WaitHandle) signals _idleTimerEvent after all queued callbacks have
            // completed, and WaitOne blocks until then.
            if (_idleTimer?.Dispose(_idleTimerEvent) == true)
            {
                _idleTimerEvent.WaitOne();
            }
            _timerDisposed = true;
        }
        #endregion
    }
}
