using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CALVENIA.BLECommunication;
using CALVENIA.HomeBase.Interfaces;
using NORVEDEX.Logging.Core;
using TreadManager;
using TreadReader;
using TreadReader.Helpers;
using TreadReader.TyreAnalysis;

namespace CALVENIA.TreadReaderController
{
    /// <summary>
    /// The hand-held tread-depth gauge over its XPress byte stream. Commands and replies are text
    /// frames (XPressServices.WriteFrame): "Battery 87", "Calibrate True", "Firmware True", "Version"
    /// with the version as JSON. A scan attempt ends with "Result" and the gauge's ScanResult name; a
    /// scan taken is sent before it as "Scan" with the raw scan (and "Image" with its picture), and
    /// its tread depths are worked out here.
    /// </summary>
    public class JTreadReaderDevice : IDisposable
    {
        private static bool _inch;
        private readonly XPressServices _xpress;
        private readonly ILogger _logger;
        private volatile bool _disposed;
        private bool _flip;
        private ScanResponseMessage _scan = new ScanResponseMessage();
        private string _calibrationRequestId;
        private TaskCompletionSource<VersionInfoResponseMessage> _version;

        public event EventHandler<ButtonType> ButtonPress;
        public event EventHandler AckRecieved;
        public event EventHandler<ScanResponseMessage> ScanReady;
        public event EventHandler<int> BatteryResponse;
        public event EventHandler<CalibrationResponseMessage> CalibrationDone;
        public event EventHandler<VersionInfoResponseMessage> VersionInfoRecieved;
        public event EventHandler<bool> FirmwareUpdateDone;

        public string Name { get; }

        /// <summary>
        /// Empty until the gauge has answered a version request.
        /// </summary>
        public VersionInfoResponseMessage VersionInfo { get; private set; } = new VersionInfoResponseMessage();

        public JTreadReaderDevice(JBleDevice device, ILogger logger)
        {
            Name = device.Name;
            _logger = logger;
            _xpress = new XPressServices(device.BleDevice);
            _xpress.ReadTimeout(10000);
            _xpress.OnButtonPress += (s, e) => ButtonPress?.Invoke(this, e == TreadReader.HandHeld.DeviceDriver.ButtonPress.Power ? ButtonType.Power : ButtonType.Battery);
            _xpress.AckRecieved += (s, e) => AckRecieved?.Invoke(this, e);
            new Thread(ReadFrames) { IsBackground = true }.Start();
        }

        #region Commands
        /// <summary>
        /// A flipped scan was taken from the other side of the tyre; its raw data is mirrored before
        /// the analysis.
        /// </summary>
        public void StartScan(bool horizontalFlip, bool truck)
        {
            _flip = horizontalFlip;
            _scan = new ScanResponseMessage();
            _xpress.WriteFrame("StartScan " + (truck ? "Truck" : "Car") + " " + (_inch ? "Inch" : "Millimeter"));
        }

        public void StopScan() => _xpress.WriteFrame("StopScan");

        public void Abort() => _xpress.WriteFrame("Abort");

        public void Buzz() => _xpress.WriteFrame("Buzz");

        public void Poff() => _xpress.WriteFrame("Poff");

        public void GetBattery() => _xpress.WriteFrame("Battery");

        public void ResetHandheld() => _xpress.WriteFrame("Reset");

        public void Calibrate(string requestId)
        {
            _calibrationRequestId = requestId;
            _xpress.WriteFrame("Calibrate");
        }

        public void UpdateFirmware(byte[] firmware) => _xpress.WriteFrame("Firmware", firmware);

        public void GetVersionNumbers(string requestedUnit) => _xpress.WriteFrame("Version");

        /// <summary>
        /// Waits up to 5 s for the answer; without one, the version held so far is returned.
        /// </summary>
        public async Task<VersionInfoResponseMessage> GetVersionNumbersAsync(string requestedUnit)
        {
            _version = new TaskCompletionSource<VersionInfoResponseMessage>(TaskCreationOptions.RunContinuationsAsynchronously);
            GetVersionNumbers(requestedUnit);
            await Task.WhenAny(_version.Task, Task.Delay(5000));
            return VersionInfo;
        }
        #endregion

        #region Replies
        private void ReadFrames()
        {
            while (!_disposed)
            {
                try
                {
                    if (_xpress.ReadFrame(out string text, out byte[] data))
                    {
                        Received(text, data);
                    }
                    else
                    {
                        Thread.Sleep(10);
                    }
                }
                catch (Exception e)
                {
                    _logger?.Error("JTreadReaderDevice " + Name + ": " + e.Message);
                }
            }
        }

        private void Received(string text, byte[] data)
        {
            string[] words = text.Split(new[] { ' ' }, 2);
            string value = words.Length > 1 ? words[1] : string.Empty;
            switch (words[0])
            {
                case "Scan":
                    Analyse(data);
                    break;
                case "Image":
                    _scan.ImageData = data;
                    break;
                case "Result":
                    // A scan taken in which no tread is found has too little data, whatever the
                    // gauge reported.
                    ScanResponseMessage scan = _scan;
                    _scan = new ScanResponseMessage();
                    scan.Result = Enum.TryParse(value, out ScanResult result) ? result : ScanResult.Unknown;
                    if (scan.Depths != null && scan.Depths.Count == 0)
                    {
                        scan.Result = ScanResult.TooLittleData;
                    }
                    ScanReady?.Invoke(this, scan);
                    break;
                case "Battery":
                    BatteryResponse?.Invoke(this, int.Parse(value));
                    break;
                case "Calibrate":
                    CalibrationDone?.Invoke(this, new CalibrationResponseMessage { RequestId = _calibrationRequestId, Result = bool.Parse(value) });
                    break;
                case "Version":
                    VersionInfo = JSON.FromJson<VersionInfoResponseMessage>(value);
                    _version?.TrySetResult(VersionInfo);
                    VersionInfoRecieved?.Invoke(this, VersionInfo);
                    break;
                case "Firmware":
                    FirmwareUpdateDone?.Invoke(this, bool.Parse(value));
                    break;
            }
        }

        private void Analyse(byte[] raw)
        {
            if (_flip)
            {
                BaseFile.FlipMMDataHorizontally(ref raw);
            }
            BaseFile file = BaseFile.LoadRawFile(raw);
            file.SummerAnalysis();
            Tyre tyre = new Tyre();
            file.GetDepths(tyre);
            ScanResponseMessage issues = GetDiagnosticIssues(tyre.Depths.ToList());
            _scan.Depths = issues.Depths;
            _scan.HasMisalignment = issues.HasMisalignment;
            _scan.HasInflationIssue = issues.HasInflationIssue;
        }
        #endregion

        #region Settings and tread depth rules
        /// <summary>
        /// Sent with each scan start, for the gauge's own display.
        /// </summary>
        public static void SetUnit(bool inch) => _inch = inch;

        /// <summary>
        /// A depth below the legal minimum fails, one below the warning depth is advisory.
        /// </summary>
        public static void SetThresholds(LegalTreadDepth treadDepths)
        {
            WorkshopSettings workshop = ApiSettings.Workshop;
            workshop.TreadDepthWarningThresholdSummer = treadDepths.WarningTreadDepthSummer;
            workshop.TreadDepthFailThresholdSummer = treadDepths.LegalMinimumTreadDepthSummer;
            workshop.TreadDepthWarningThresholdWinter = treadDepths.WarningTreadDepthWinter;
            workshop.TreadDepthFailThresholdWinter = treadDepths.LegalMinimumTreadDepthWinter;
        }

        public static void SetDiagnosticTresholds(double wheelAlignmentWarning, double inflationWarning)
        {
            ApiSettings.Workshop.MisalignedThreshold = wheelAlignmentWarning;
            ApiSettings.Workshop.MisinflatedThreshold = inflationWarning;
        }

        /// <summary>
        /// Misalignment: one shoulder worn more than the other; inflation issue: the centre worn
        /// differently from both shoulders (TreadReader.Tyre.FindDefect).
        /// </summary>
        public static ScanResponseMessage GetDiagnosticIssues(List<double> depths)
        {
            Tyre tyre = new Tyre();
            tyre.Depths.AddRange(depths);
            tyre.FindDefect();
            return new ScanResponseMessage
            {
                Depths = depths,
                HasMisalignment = tyre.Defect == TyreDefect.Misaligned,
                HasInflationIssue = tyre.Defect == TyreDefect.Misinflated
            };
        }

        /// <summary>
        /// Outer shoulder, the mean of the grooves between, inner shoulder; three or fewer depths
        /// stay as they are.
        /// </summary>
        public static List<double> MergeTreadDepthsIntoThree(List<double> treadDepths)
        {
            if (treadDepths.Count <= 3)
            {
                return treadDepths.ToList();
            }
            return new List<double> { treadDepths[0], treadDepths.Skip(1).Take(treadDepths.Count - 2).Average(), treadDepths[treadDepths.Count - 1] };
        }

        /// <summary>
        /// Five depths spread evenly across the tread, both shoulders included.
        /// </summary>
        public static List<double> LimitToFiveTreadDepths(List<double> treadDepths)
        {
            if (treadDepths.Count <= 5)
            {
                return treadDepths.ToList();
            }
            return Enumerable.Range(0, 5).Select(i => treadDepths[i * (treadDepths.Count - 1) / 4]).ToList();
        }
        #endregion

        public void Dispose()
        {
            _disposed = true;
            _xpress.Dispose();
            _xpress.Disconnect();
        }
    }
}
