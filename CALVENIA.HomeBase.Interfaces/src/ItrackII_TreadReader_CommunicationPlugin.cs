using System;
using System.Collections.Generic;
using CALVENIA.BLECommunication;
using CALVENIA.Math;
using CALVENIA.Metadata;
using CALVENIA.Plugins.Enums;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Interface class ITreadReaderService<br/>
    /// Will define the nessesary API for a plugin to communicate with an iTrack II: TreadReader device.
    /// </summary>
    public interface ITreadReaderService
    {
        #region Events

        /// <summary>
        /// Event BatteryResponse<br/>
        /// Event upon receiving batteri status update from the device.
        /// </summary>
        event EventHandler<int> BatteryResponse;

        /// <summary>
        /// Event ScanReady<br/>
        /// Event upon receiving scan data from the device.
        /// </summary>
        event EventHandler<ScanResponseMessage> ScanReady;

        /// <summary>
        /// Event SearchUpdate<br/>
        /// Event upon recieving a response from a device search.
        /// </summary>
        event EventHandler<JBleDevice> SearchUpdate;

        /// <summary>
        /// Event SearchComplete<br/>
        /// Event upon recieving a (overall) response from the search task.
        /// </summary>
        event EventHandler<DeviceScanResponseMessage> SearchComplete;

        /// <summary>
        /// Connection status changed event.
        /// </summary>
        event EventHandler<bool> ConnectionStatus;

        /// <summary>
        /// Event on calibration results
        /// </summary>
        event EventHandler<CalibrationResponseMessage> CalibrationDone;

        /// <summary>
        /// Event when firmware has been updated.
        /// </summary>
        event EventHandler<bool> FirmwareUpdateDone;

        /// <summary>
        /// Version information event upon receiving. 
        /// </summary>
        event EventHandler<VersionInfoResponseMessage> VersionInfoRecieved;

        /// <summary>
        /// Uppon changing unit.
        /// </summary>
        event EventHandler SelectedUnitChanged;

        /// <summary>
        /// Event upon start scan with ack
        /// </summary>
        event EventHandler StartScanAckRecieved;
        #endregion
    
        #region Read Properties

        /// <summary>
        /// Property BatteryLow<br/>
        /// Indicate low battery state.
        /// </summary>
        bool BatteryLow { get; set; }

        /// <summary>
        /// Property FirmwareUpdateAvailable<br/>
        /// Indicates if a new firmware is available 
        /// </summary>
        bool FirmwareUpdateAvailable { get; set; }

        /// <summary>
        /// Property Scanning<br/>
        /// Indicates scaning state.
        /// </summary>
        bool Scanning { get; set; }

        /// <summary>
        /// Property SelectedUnit<br/>
        /// Get or set the unit (IM or US).
        /// </summary>
        string SelectedUnit { get; set; }
        #endregion

        #region Write Properties

        /// <summary>
        /// Property VersionInfo<br/>
        /// Holds the most recent version information. 
        /// </summary>
        VersionInfoResponseMessage VersionInfo { get; set; }
        #endregion

        #region Device control methods - Public methods you can call from outside
        /// <summary>
        /// Void Method Buzz<br/>
        /// Makes a buzzer sound on the device.
        /// </summary>
        void Buzz();

        /// <summary>
        /// Void Method GetBattery<br/>
        /// Polls the device for battery status.
        /// </summary>
        void GetBattery();

        /// <summary>
        /// Void Method SetThresholds<br/>
        /// Sets threasholds on the device.
        /// </summary>
        void SetThresholds(LegalTreadDepth treadDepths);

        /// <summary>
        /// Void Method SetDiagnosticTresholds<br/>
        /// Sets thresholds for diagnostic scan mode. 
        /// </summary>
        /// <param name="wheelAlignmentWarning">Wheel alignment warning</param>
        /// <param name="inflationWarning">Inflation warning</param>
        void SetDiagnosticTresholds(double wheelAlignmentWarning, double inflationWarning);

        /// <summary>
        /// Void Method SetUnit<br/>
        /// Sets current unit on the device. 
        /// </summary>
        void SetUnit(LenghtUnit unit);

        /// <summary>
        /// Void Method StartScan<br/>
        /// Starts a scan on the device.
        /// </summary>
        void StartScan(bool HorizontalFlip, TireType tireType);
        #endregion

        #region Public events
        /// <summary>
        /// Event ButtonPressed
        /// </summary>
        event EventHandler<ButtonType> ButtonPressed;
        #endregion

        #region Public Methods - That you'll probably find useful. 
        /// <summary>
        /// Void Method Search<br/>
        /// Search for a treadpad across bluetooth.
        /// </summary>
        /// <param name="timeout">Time in ms to wait before returning nothing has been found. Defaults to 5000</param>
        void Search(int timeout = 5000);

        /// <summary>
        /// Void Method Calibrate<br/>
        /// Gets current calibration values from the device. 
        /// </summary>
        /// <param name="requestId"></param>
        void Calibrate(string requestId);

        /// <summary>
        /// Void Method GetVersionNumber<br/>
        /// Get the version information of the device.
        /// </summary>
        /// <param name="requestedUnit">IM or US</param>
        void GetVersionNumbers(string requestedUnit);

        /// <summary>
        /// Asynchronously Gets the version numbers asynchronous.
        /// </summary>
        /// <param name="requestedUnit">The requested unit.</param>
        System.Threading.Tasks.Task<VersionInfoResponseMessage> GetVersionNumbersAsync(string requestedUnit);

        /// <summary>
        /// Void Method CheckFirmwareUpdate<br/>
        /// Compare firmware version to current version and determine if update is available.
        /// </summary>
        /// <param name="firmwareVersion">string for version of device firmware</param>
        void CheckFirmwareUpdate(string firmwareVersion);
        
        /// <summary>
        /// Diagnostic method.
        /// Local processing of diagnostics issues.
        /// TM-XXX connects wirelessly to TreadDepth Gauge, thus the data is needed to be analysed localy 
        /// </summary>
        ScanResponseMessage GetDiagnosticIssues(List<double> depths);

        /// <summary>
        /// TaskBool Method DisconnectUnit<br/>
        /// Disconnects the unit. 
        /// </summary>
        System.Threading.Tasks.Task DisconnectUnit();

        /// <summary>
        /// Property IsConnected<br/>
        ///  Checks if device is connected
        /// </summary>
        bool IsConnected { get; }

        /// <summary>
        /// Void Method Poff<br/>
        /// Power off the unit
        /// </summary>
        void Poff();

        /// <summary>
        /// Void Method StopScan<br/>
        /// Stops current scan on the device.
        /// </summary>
        void StopScan();

        /// <summary>
        /// Void Method UpdateFirmware<br/>
        /// Supply the firmware/update file to the device.        
        /// </summary>
        void UpdateFirmware(byte[] firmware);

        /// <summary>
        /// Void Method UpdateFirmware
        /// </summary>
        void UpdateFirmware();

        /// <summary>
        /// List Method MergeTreadDetphsInToThree<br/>
        /// Merge tread depths into 3 values (used in Truckaligner, TireManagement)
        /// </summary>
        List<double> MergeTreadDepthsIntoThree(List<double> treadDepths);
        #endregion
    }
}
