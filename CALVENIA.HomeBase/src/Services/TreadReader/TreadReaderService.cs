/*
 * Connects the app to a handheld tread reader over BLE. A scanner searches for units whose names
 * contain TR plus six digits, and a device watcher looks for the unit whose name is stored in
 * settings as SelectedUnit. On connection, the service subscribes to the device's events,
 * re-raises them as its own, records version and battery state, and arms a five-minute idle timer
 * that buzzes and powers the unit off. Scans, button presses and device commands restart that
 * timer. InitializeService creates the watcher, so it must run before SelectedUnit is set or any
 * watcher-based call is used. TreadReaderUtils reads a firmware file's three-part version and
 * compares it with the unit's version.
 */
using CALVENIA.BLECommunication;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Logging;
using CALVENIA.HomeBase.Properties;
using CALVENIA.Math;
using CALVENIA.TreadReaderController;
using NORVEDEX.Logging.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace CALVENIA.HomeBase.Services.TreadReader
{
    class TreadReaderService : AbstractService, ITreadReaderService
    {
        #region Fields

        private ILogger _logger;
        private JBleScanner _jBlescanner;
        private TreadReaderDeviceWatcher _trdw;

        private Timer _idleTimer;
        // this event is used to make sure the _idleTimer has stopped
        // before disposing
        private AutoResetEvent _idleTimerEvent;
        // tracks whether _idleTimer has been stopped yet. _idleTimer can not be disposed while running
        private bool _timerDisposed = false;
        #endregion Fields
        #region Properties
        public event EventHandler<ButtonType> ButtonPressed;
        public event EventHandler StartScanAckRecieved;
        public event EventHandler<bool> ConnectionStatus;
        public event EventHandler<CalibrationResponseMessage> CalibrationDone;
        public event EventHandler<bool> FirmwareUpdateDone;
        public event EventHandler<ScanResponseMessage> ScanReady;
        public event EventHandler<JBleDevice> SearchUpdate;
        public event EventHandler<Int32> BatteryResponse;
        public event EventHandler<VersionInfoResponseMessage> VersionInfoRecieved;
        public event EventHandler SelectedUnitChanged;

        public bool IsConnected { get; private set; } = false;

        public Boolean Scanning { get; set; } = false;

        public bool BatteryLow { get; set; }
        public bool FirmwareUpdateAvailable { get; set; }
        public VersionInfoResponseMessage VersionInfo { get; set; }

        #endregion Properties
        #region Constructor
        public TreadReaderService()
        {
            // The debug setting decides whether debug entries are written. The log is created
            // first so the scanner and the watcher receive it.
            _logger = new RotatingLog("TreadReaderLog", Settings.Default.LogDebugMessages);
            _idleTimerEvent = new AutoResetEvent(false);
            _jBlescanner = new JBleScanner(_logger);
            _jBlescanner.ScanUpdate += _jBlescanner_ScanUpdate;
            _jBlescanner.ScanDone += _jBlescanner_ScanDone;
            // Reads the firmware file's version once. This throws if the firmware folder is
            // missing or empty, since the first file is read.
            TreadReaderUtils.Initialize();
        }

        /// <summary>
        /// Runs on a thread-pool thread when the idle timer expires. It buzzes the unit, then
        /// powers it off.
        /// </summary>
        private void IdleShutdown(object state)
        {
            Buzz();
            Poff();
        }
        #endregion Constructor
        #region Methods
        public override void InitializeService()
        {
            _trdw = new TreadReaderDeviceWatcher(_jBlescanner, _logger);
            _trdw.Connected += _trdw_Connected;
            _trdw.DisConnected += _trdw_DisConnected;
            // An empty stored name means there is nothing to watch for. Otherwise the setter
            // writes the same name back, starts watching for it, and raises SelectedUnitChanged.
            if (Settings.Default.TreadReaderUnit != "")
            {
                SelectedUnit = Settings.Default.TreadReaderUnit;
            }
            
            base.InitializeService();
        }

        /// <summary>
        /// Clears the stored unit first, which raises SelectedUnitChanged, then unpairs and
        /// disposes the device. The old name is kept only for the log line.
        /// </summary>
        public async Task DisconnectUnit()
        {
            string tmpUnitName = SelectedUnit;
            SelectedUnit = string.Empty;      
            await _trdw.UnpairAsync(IsConnected);
            _trdw.Device?.Dispose();
            _logger?.Information("Disconnected TR unit " + tmpUnitName);
        }

        public void Calibrate(String requestId)
        {
            ResetIdleTimer();
            if (IsConnected)
            {
                _trdw.Device?.Calibrate(requestId);
            }
            else
            {
                // When no unit is connected, a CalibrationDone with Result false is raised at once
                // for the same request id, so every request gets a reply.
                CalibrationDone?.Invoke(this, new CALVENIA.HomeBase.Interfaces.CalibrationResponseMessage() { RequestId = requestId, Result = false });
            }
        }

        public void UpdateFirmware()
        {
            byte[] firmware = TreadReaderUtils.GetFWFileInBytes();
            UpdateFirmware(firmware);
        }
        public void UpdateFirmware(byte[] firmware)
        {
            // The idle timer is stopped, waiting for any running callback, so it cannot power the
            // unit off during the update. E_FirmwareUpdateDone starts a new timer.
            DisposeIdleTimer();
            _logger?.Information("Attempting FW update on TR unit " + SelectedUnit);
            _trdw.Device?.UpdateFirmware(firmware);
        }

        /// <summary>
        /// No result is returned here. The reply arrives through E_VersionInfoRecieved.
        /// </summary>
        public void GetVersionNumbers(String requestedUnit)
        {
            if (!string.IsNullOrEmpty(requestedUnit))
            {
                _trdw.Device?.GetVersionNumbers(requestedUnit);
            }
        }


        /// <summary>
        /// Returns null for an empty unit name or when the watcher has no device.
        /// </summary>
        public async Task<HomeBase.Interfaces.VersionInfoResponseMessage> GetVersionNumbersAsync(string requestedUnit)
        {
            if (string.IsNullOrEmpty(requestedUnit))
            {
                return null;
            }
            var device = _trdw.Device;
            if (device == null)
            {
                return null;
            }
            return await device.GetVersionNumbersAsync(requestedUnit);
        }

        /// <summary>
        /// FWUpToDate returns true when the file's version is newer than the given one, so this
        /// property is true exactly when the file would be an upgrade.
        /// </summary>
        public void CheckFirmwareUpdate(string firmwareVersion) => FirmwareUpdateAvailable = TreadReaderUtils.FWUpToDate(firmwareVersion);


        public List<double> MergeTreadDepthsIntoThree(List<double> treadDepths)
        {
            return JTreadReaderDevice.LimitToFiveTreadDepths(treadDepths);
        }
        public ScanResponseMessage GetDiagnosticIssues(List<double> depths)
        {
            return JTreadReaderDevice.GetDiagnosticIssues(depths);
        }
        #region Event delegates
        private void _watchDog_OnBark(object sender, EventArgs e)
        {
            Poff();
        }

        /// <summary>
        /// Handlers are attached and state is updated before ConnectionStatus(true) is raised, so
        /// subscribers already see IsConnected, VersionInfo and FirmwareUpdateAvailable set.
        /// </summary>
        private void _trdw_Connected(object sender, JTreadReaderDevice e)
        {
            Console.WriteLine("JTreadReaderDevice Connected");
            _logger?.Information("TreadReaderDevice connected, " + SelectedUnit);
            //Subscibe to button status messages
            e.ButtonPress += JTreadReaderDevice_ButtonPress;
            e.AckRecieved += E_AckRecieved;
            e.ScanReady += E_ScanReady;
            e.BatteryResponse += E_BatteryStatus;
            e.CalibrationDone += Device_CalibrationDone;
            e.VersionInfoRecieved += E_VersionInfoRecieved;
            e.FirmwareUpdateDone += E_FirmwareUpdateDone;
            IsConnected = true;
            // Each connect creates a new idle timer and clears _timerDisposed, so ResetIdleTimer
            // works again after a disconnect.
            StartIdleTimer();
            Scanning = false;
            VersionInfo = e.VersionInfo;
            // The stored unit name is written into the version info taken from the device,
            // replacing whatever serial it carried.
            VersionInfo.UnitSerialNumber = SelectedUnit;
            FirmwareUpdateAvailable = TreadReaderUtils.FWUpToDate(e.VersionInfo.Version);
            ConnectionStatus?.Invoke(this, true);
        }

        /// <summary>
        /// Detaches the handlers attached in _trdw_Connected and resets the per-device state. It
        /// then raises ConnectionStatus(false), and only after that stops the idle timer.
        /// </summary>
        private void _trdw_DisConnected(object sender, JTreadReaderDevice e)
        {
            Console.WriteLine("JTreadReaderDevice DisConnected");
            _logger?.Information("TreadReaderDevice disconnected, " + SelectedUnit);
            //Unsubscribe from device messages
            e.ButtonPress -= JTreadReaderDevice_ButtonPress;
            e.AckRecieved -= E_AckRecieved;
            e.ScanReady -= E_ScanReady;          
            e.BatteryResponse -= E_BatteryStatus;
            e.CalibrationDone -= Device_CalibrationDone;
            e.VersionInfoRecieved -= E_VersionInfoRecieved;
            e.FirmwareUpdateDone -= E_FirmwareUpdateDone;
            IsConnected = false;
            Scanning = false;
            VersionInfo = null;
            FirmwareUpdateAvailable = false;
            BatteryLow = false;
            ConnectionStatus?.Invoke(this, false);
            DisposeIdleTimer();
        }

        private void E_ScanReady(object sender, ScanResponseMessage e)
        {
            Scanning = false;
            ScanReady?.Invoke(this, e);
            ResetIdleTimer();
        }
        private void JTreadReaderDevice_ButtonPress(object sender, ButtonType e)
        {
            this.ButtonPressed?.Invoke(this, e);
            ResetIdleTimer();
        }

        private void E_AckRecieved(object sender, EventArgs e)
        {
            StartScanAckRecieved?.Invoke(this, e);
        }

        private void E_BatteryStatus(object sender, Int32 e)
        {
            // Example: a reading of 49 sets BatteryLow and 50 clears it. The raw value is passed
            // on unchanged.
            BatteryLow = e < 50;
            BatteryResponse?.Invoke(this, e);
        }
        private void Device_CalibrationDone(object sender, CalibrationResponseMessage response)
        {
            _logger?.Information("TreadReader device " + SelectedUnit + " calibrated with result: " + (response.Result ? "success" : "failure"));
            CalibrationDone?.Invoke(this, response);
        }
        private void E_VersionInfoRecieved(object sender, VersionInfoResponseMessage e)
        {
            // Version replies whose serial differs from the stored unit name are dropped without
            // raising anything.
            if (e.UnitSerialNumber == SelectedUnit)
            {
                VersionInfoRecieved?.Invoke(this, e);
            }
        }

        private void E_FirmwareUpdateDone(object sender, bool e)
        {
            _logger?.Information("TreadReader FW update done for unit " + SelectedUnit);
            // Restarts the idle timer that UpdateFirmware stopped. On success the unit is buzzed
            // and powered off; on failure it is only buzzed.
            StartIdleTimer();
            Buzz();
            if (e)
            {
                Poff();
            }
            FirmwareUpdateDone?.Invoke(this, e);
        }

        /// <summary>
        /// Reads and writes the settings value directly. A non-empty name makes the watcher look
        /// for that unit, while an empty name only clears it. SelectedUnitChanged is raised on
        /// every set, even when the value is unchanged.
        /// </summary>
        public string SelectedUnit
        {
            get
            {
                return Settings.Default.TreadReaderUnit;
            }
            set
            {
                Properties.Settings.Default.TreadReaderUnit = value;
                if (!string.IsNullOrEmpty(value))
                {
                    _trdw.WatchFor(value);
                }
                SelectedUnitChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        #endregion Event delegates
        #region JTreadReaderDevice functions
        public void Buzz()
        {
            _trdw?.Device?.Buzz();
        }
        public void Poff()
        {
            _trdw?.Device?.Poff();
        }
        public void GetBattery()
        {
            _trdw?.Device?.GetBattery();
        }

        /// <summary>
        /// Only TireType.Truck sets the truck flag, and every other type scans as non-truck.
        /// Scanning stays true until E_ScanReady, StopScan, or a connect or disconnect clears it.
        /// </summary>
        public void StartScan(bool HorizontalFlip, TireType tireType)
        {
            ResetIdleTimer();
            if(_trdw?.Device is not null)
            {
                Boolean truck = tireType == TireType.Truck ? true : false;
                Scanning = true;
                _trdw?.Device?.StartScan(HorizontalFlip, truck);
            }
        }

        public void Abort()
        {
            ResetIdleTimer();
            if (_trdw?.Device is not null)
            {
                _trdw?.Device?.Abort();
            }
        }

        public void StopScan()
        {
            ResetIdleTimer();
            if (_trdw?.Device is not null)
            {
                Scanning = false;
                _trdw?.Device?.StopScan();
            }
        }

        public void ResetDevice()
        {
            ResetIdleTimer();
            if (_trdw?.Device is not null)
            {
                _trdw?.Device?.ResetHandheld();
            }            
        }

        /// <summary>
        /// These static calls set values on JTreadReaderDevice as a type, not on the connected
        /// instance.
        /// </summary>
        public void SetThresholds(LegalTreadDepth treadDepths)
        {
            JTreadReaderDevice.SetThresholds(treadDepths);
        }
        public void SetDiagnosticTresholds(double wheelAlignmentWarning, double inflationWarning)
        {
            JTreadReaderDevice.SetDiagnosticTresholds(wheelAlignmentWarning, inflationWarning);
        }
        public void SetUnit(LenghtUnit unit)
        {
            // Only METRIC maps to true, and any other unit is passed as non-metric.
            Boolean metric = unit == LenghtUnit.METRIC ? true : false;
            JTreadReaderDevice.SetUnit(metric);
        }
        #endregion JTreadReaderDevice functions
        #region JBleScanner


        public void Search(Int32 timeout)
        {
            // The pattern is not anchored, so any name containing, for example, TR123456 matches.
            // Found devices arrive through SearchUpdate, and the end of the search through
            // SearchComplete.
            _jBlescanner.StartScan(new Regex("TR[0-9]{6}"), timeout);
        }

        private void _jBlescanner_ScanUpdate(object sender, JBleDevice e)
        {
            SearchUpdate?.Invoke(this, e);
        }

        public event EventHandler<DeviceScanResponseMessage> SearchComplete;

        private void _jBlescanner_ScanDone(object sender, DeviceScanResponseMessage e)
        {
            SearchComplete?.Invoke(this, e);
        }

        #endregion JBleScanner


        /// <summary>
        /// One-shot timer due in 300000 ms (five minutes), with period -1 so it fires once.
        /// </summary>
        void StartIdleTimer()
        {
            _idleTimer = new Timer(IdleShutdown, null, (int)TimeSpan.FromMinutes(5).TotalMilliseconds, -1);
            _timerDisposed = false;
        }

        /// <summary>
        /// Change(-1, -1) stops the countdown, then a fresh five-minute due time is set, so
        /// shutdown comes five minutes after the last activity. This does nothing after
        /// DisposeIdleTimer until StartIdleTimer runs again, and a null timer before the first
        /// connect is skipped.
        /// </summary>
        void ResetIdleTimer()
        {
            if (!_timerDisposed)
            {
                _idleTimer?.Change(-1, -1);
                _idleTimer?.Change((int)TimeSpan.FromMinutes(5).TotalMilliseconds, -1);
            }
        }
        /// <summary>
        /// Dispose(WaitHandle) returns true when the handle will be signaled once pending callbacks
        /// have finished, so WaitOne blocks until a running IdleShutdown completes. A false return
        /// means the timer was already disposed, so no wait is made.
        /// </summary>
        void DisposeIdleTimer()
        {
            if (_idleTimer != null && !_timerDisposed && _idleTimer.Dispose(_idleTimerEvent))
            {
                _idleTimerEvent.WaitOne();
            }
            _timerDisposed = true;
        }
        #endregion Methods
    }

    public static class TreadReaderUtils
    {
        /// <summary>
        /// Set once by Initialize from the firmware file's name and compared with each unit's
        /// reported version.
        /// </summary>
        private static int[] _fileFirmwareVersion;

        public static void Initialize()
        {
            _fileFirmwareVersion = ConvertFWStringIntoInt(GetFWFileName());
        }

        /// <summary>
        /// Null or empty input gives false. Example: file 2.1.0 against unit 2.0.9 passes the equal
        /// major, finds minor 1 &gt; 0 and returns true; equal versions return false.
        /// </summary>
        public static bool FWUpToDate(string firmwareVersion)
        {
            if(string.IsNullOrEmpty(firmwareVersion))
            {
                return false;
            }
            return CompareFW(_fileFirmwareVersion, ConvertFWStringIntoInt(firmwareVersion));
        }
        /// <summary>
        /// Uses the first file that Directory.GetFiles lists; when the folder holds several files,
        /// which one that is depends on the file system.
        /// </summary>
        public static string GetFWFileName()
        {
            string fwFileFolder = GetFWFileFolder();
            string[] files = System.IO.Directory.GetFiles(fwFileFolder);
            string firmwareName = System.IO.Path.GetFileName(files[0]);
            return firmwareName;
        }
        public static byte[] GetFWFileInBytes()
        {
            string fwFileFolder = GetFWFileFolder();
            string[] files = System.IO.Directory.GetFiles(fwFileFolder);
            byte[] firmwareBytes = System.IO.File.ReadAllBytes(files[0]);
            return firmwareBytes;
        }
        /// <summary>
        /// Splits on any of . , ; | _ - and takes the first character of the first part as major,
        /// then the next two parts as minor and revision. Example: "2.3.14.bin" gives [2, 3, 14],
        /// while "12.0.1" gives major 1. Fewer than three parts, or non-digits where numbers are
        /// read, make this throw.
        /// </summary>
        private static int[] ConvertFWStringIntoInt(string FWString)
        {
            string pattern = "[.,;|_-]";
            string[] versionNumbers = Regex.Split(FWString, pattern);     ///Split version number
            string borderVersion = versionNumbers[0];
            int majorVersion = int.Parse(borderVersion[0].ToString());
            int minorVersion = int.Parse(versionNumbers[1]);
            int revisionVersion = int.Parse(versionNumbers[2]);
            int[] iArray = new int[] { majorVersion, minorVersion, revisionVersion };
            return iArray;
        }
        /// <summary>
        /// Compares major, then minor, then revision, returning true only when the first array is
        /// strictly newer than the second.
        /// </summary>
        private static bool CompareFW(int[] FileVersion, int[] FMVersion)
        {
            bool majorVersionBool = FileVersion[0] > FMVersion[0];
            bool minorVersionBool = FileVersion[0] == FMVersion[0] && FileVersion[1] > FMVersion[1];
            bool revisionVersionBool = FileVersion[0] == FMVersion[0] && FileVersion[1] == FMVersion[1] && FileVersion[2] > FMVersion[2];

            if (majorVersionBool) { return true; }
            else if (minorVersionBool) { return true; }
            else if (revisionVersionBool) { return true; }
            else { return false; }
        }

        private static string GetFWFileFolder()
        {
            // Relative to the current working directory, not the executable's folder, and joined
            // with backslashes.
            string appRoot = System.IO.Directory.GetCurrentDirectory();
            return appRoot + "\\Services\\TreadReader\\Firmware";
        }
    }
}
