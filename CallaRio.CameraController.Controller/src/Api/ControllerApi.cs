/*
 * Wraps one Controller in a public facade that starts it on construction and re-raises its device
 * events as simpler public callbacks. Raw camera and inclinometer messages are dropped when parts
 * are missing, and the rest are repackaged with the sending device's id. Calibration and
 * calibration-lookup calls catch any exception and return an ApiParameter whose flag is false, so
 * callers check that flag instead of catching. Inclinometer settings are collected by
 * InclinometerConfiguration.Builder as ordered steps, each setting one property on an
 * InclinometerRemoteDevice and returning a text description, and are then handed to the
 * controller. Dispose detaches the handlers, disposes the controller, raises Disposed and clears
 * every callback.
 */
using NORVEDEX.Logging.Core;
using CALVENIA.Metadata;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CallaRio.CameraController.Adapter.Driver;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.EventArguments;
using CallaRio.CameraController.Adapter.Interfaces;
using CallaRio.CameraController.Adapter.Modules;
using CallaRio.CameraController.Adapter.Rules;
using CallaRio.CameraController.Controller.DeviceTypeCache;
using CallaRio.CameraController.Controller.EventArgs;
using CallaRio.CameraController.Controller.Exceptions;
using CallaRio.CameraController.Controller.Models;

namespace CallaRio.CameraController.Controller.Api
{
    public class ControllerApi : IDisposable
    {
        #region private fields

        /// <summary>
        /// Created in the constructor and set to null in Dispose; every public member forwards to
        /// it.
        /// </summary>
        private Controller _controller;
        #endregion

        #region public properties
        /// <summary>
        /// These are public delegate fields, not events, so a caller can assign, replace or invoke
        /// them directly; each one is raised with this facade as sender.
        /// </summary>
        public EventHandler<ServerConnectionEventArgs> OnServerConnected;
        public EventHandler<ServerConnectionEventArgs> OnServerDisconnected;
        public EventHandler<CameraMessage> OnCameraMessage;
        public EventHandler<InclinometerMessage> OnInclinometerMessage;
        public EventHandler<StatusMessage> OnStatusMessage;
        public EventHandler<BatteryChargerStatusMessage> OnBatteryChargerStatusMessage;
        public EventHandler<int> OnDeviceDisconnected;
        public EventHandler<int> OnServerChannelChanged;
        public EventHandler<OnDeviceConnectedEventArgs> OnDeviceConnected;
        /// <summary>
        /// Reads the static Ftdi.HasDriverErrors, so the value does not depend on this instance or
        /// its controller.
        /// </summary>
        public bool HasDriverErrors => Ftdi.HasDriverErrors;
        public EventHandler Disposed;
        #endregion

        #region constructor and destructor
        public ControllerApi()
        {
            _controller = new Controller();
            // Start runs before the handlers below are attached, so anything the controller raises
            // during Start is not forwarded.
            _controller.Start();

            //Wire up events
            _controller.OnCameraMessage += RaiseOnCameraMessage;
            _controller.OnInclinometerMessage += RaiseOnInclinometerMessage;
            _controller.OnRemoteDeviceConnectedChange += RaiseDeviceChangeEvents;
            _controller.OnServerDeviceConnectedChange += RaiseServerChangeEvents;
            _controller.OnStatusUpdate += RaiseOnStatusUpdatedMessage;
            _controller.OnBatteryChargerStatusUpdate += RaiseOnBatteryChargerStatusUpdatedMessage;

            // Unlike the handlers above, this one is not detached in Dispose.
            _controller.OnServerChannelChanged += RaiseServerChannelChangedEvent;
        }

        public async Task SetServerDeviceChannelAsync(int serverId, int channel)
        {
            // The controller receives the arguments in reverse order: channel first, then server
            // id.
            await _controller.SetServerDeviceChannelAsync(channel, serverId);
        }

        public ApiParameter<int> GetServerDeviceChannel(int serverId)
        {
            return _controller.GetServerDeviceChannel(serverId);
        }

        /// <summary>
        /// Any exception, including one thrown while awaiting, becomes a false result whose
        /// CameraCalibrationResult carries Failed and the exception message.
        /// </summary>
        public async Task<ApiParameter< CameraCalibrationResult>> CalibrateCameraAsync(CameraCalibrationDTO calibrationData)
        {
            try
            {
                var result = await _controller.CalibrateCameraAsync(calibrationData);

                return new ApiParameter<CameraCalibrationResult>(true, result);
            }
            catch (System.Exception e)
            {
                return new ApiParameter<CameraCalibrationResult>(false, new CameraCalibrationResult(
                    Enums.DeviceCalibrationResultType.Failed, e.Message, null, null));
            }
        }

        /// <summary>
        /// This maps to the controller's camber calibration, and its ApiParameter is returned
        /// unchanged on success. performDryRun is passed alongside the DTO, which carries its own
        /// DryRun value.
        /// </summary>
        public ApiParameter<CameraCalibrationResult> CalibrateInclinometer(InclinometerCalibrationDTO calibrationData, bool performDryRun)
        {
            try
            {
                return _controller.CalibrateInclinometerCamber(calibrationData, performDryRun);
            }
            catch (System.Exception e)
            {
                return new ApiParameter<CameraCalibrationResult>(false, new CameraCalibrationResult(
                    Enums.DeviceCalibrationResultType.Failed, e.Message, null, null));
            }
        }

        public ApiParameter<CameraCalibrationResult> CalibrateInclinometerSteeringWheel(InclinometerCalibrationDTO calibrationData, bool performDryRun)
        {
            try
            {
                return _controller.CalibrateInclinometerSteeringWheel(calibrationData, performDryRun);
            }
            catch (System.Exception e)
            {
                return new ApiParameter<CameraCalibrationResult>(false, new CameraCalibrationResult(
                    Enums.DeviceCalibrationResultType.Failed, e.Message, null, null));
            }
        }

        /// <summary>
        /// On any exception the message is discarded and the caller gets (false, null).
        /// </summary>
        public ApiParameter<CameraCalibration> GetCurrentCameraCalibration(int cameraId)
        {
            try
            {
                var calibration = _controller.GetCurrentCameraCalibration(cameraId);

                return new ApiParameter<CameraCalibration>(true, calibration);
            }
            catch (Exception)
            {
                return new ApiParameter<CameraCalibration>(false, null);
            }
        }

        public ApiParameter<InclinometerCalibration> GetCurrentCameraInclCalibration(int cameraId)
        {
            try
            {
                var calibration = _controller.GetCurrentCameraInclCalibration(cameraId);

                return new ApiParameter<InclinometerCalibration>(true, calibration);
            }
            catch (Exception)
            {
                return new ApiParameter<InclinometerCalibration>(false, null);
            }
        }

        public ApiParameter<InclinometerCalibration> GetCurrentInclinometerCalibration(int inclinometerId)
        {
            try
            {
                var calibration = _controller.GetCurrentInclinometerCalibration(inclinometerId);

                return new ApiParameter<InclinometerCalibration>(true, calibration);
            }
            catch (Exception)
            {
                return new ApiParameter<InclinometerCalibration>(false, null);
            }
        }

        /// <summary>
        /// Switches the camera channel
        /// </summary>
        /// <param name="serverId">server the camera is connected to</param>
        /// <param name="channel">new channel id</param>
        /// <returns></returns>
        public async Task SwitchChannel(int serverId, int channel)
        {
            // Always switches both the remote devices and the server, and the call cannot be
            // cancelled.
            await _controller.SwitchChannel(serverId, channel, switchRemotes: true, switchServer: true, System.Threading.CancellationToken.None);
        }

        public IEnumerable<ServerDeviceInformation> GetConnectedServerDeviceInformation()
        {
            return _controller.GetConnectedServerDeviceInformation();
        }

        public void SetLogger(ILogger logger)
        {
            _controller.Logger = logger;
        }

        public void SpecifyAsType(int id, Enums.DeviceType type)
        {
            _controller.SpecifyAsType(id, type);
        }

        public IEnumerable<int> SavedDevices()
        {
            return _controller.SavedDevices();
        }

        public ReadOnlyCollection<DeviceTypeMap> SavedDevicesMap()
        {
            return _controller.SavedDevicesMap();
        }

        public void SaveDevices(ISet<int> devices)
        {
            _controller.SaveDevices(devices);
        }
        
        /// <summary>
        /// Because of params, the method can be called with no ids at all; the array goes to the
        /// controller as given.
        /// </summary>
        public void ApplyCameraConfiguration(CameraConfiguration configuration, params int[] id)
        {
            _controller.ApplyCameraConfiguration(configuration, id);
        }

        public void ApplyInclinometerConfiguration(InclinometerConfiguration configuration, params int[] ids)
        {
            _controller.ApplyInclinometerConfiguration(configuration, ids);
        }

        /// <summary>
        /// Only sets the wanted mode on each camera the controller currently holds.
        /// </summary>
        public void DeactivateCameras()
        {
            foreach (var pair in _controller.Cameras)
            {
                pair.Value.WantedMode = CameraModeType.Inactive;
            }
        }

        public void ActivateCameras()
        {
            foreach (var pair in _controller.Cameras)
            {
                pair.Value.WantedMode = CameraModeType.AutoTrack;
            }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Steps run in this order: detach the internal handlers, dispose the controller, raise
        /// Disposed while its subscribers are still attached, then clear everything. On a second
        /// call the null check skips the controller, and Disposed is already null, so nothing is
        /// raised.
        /// </summary>
        public void Dispose()
        {
            //Remove event handlers
            if (_controller != null)
            {
               
                _controller.OnCameraMessage -= RaiseOnCameraMessage;
                _controller.OnInclinometerMessage -= RaiseOnInclinometerMessage;
                _controller.OnRemoteDeviceConnectedChange -= RaiseDeviceChangeEvents;
                _controller.OnServerDeviceConnectedChange -= RaiseServerChangeEvents;
                _controller.OnStatusUpdate -= RaiseOnStatusUpdatedMessage;
                _controller.OnBatteryChargerStatusUpdate -= RaiseOnBatteryChargerStatusUpdatedMessage;

                _controller.Dispose();
            }

            //Raise the disposed event
            Disposed?.Invoke(this, System.EventArgs.Empty);

            //Get rid of controller instance
            _controller = null;

            //Remove external eventhandlers as well
            OnCameraMessage = null;
            OnServerConnected = null;
            OnServerDisconnected = null;
            OnInclinometerMessage = null;
            OnStatusMessage = null;
            OnBatteryChargerStatusMessage = null;
            OnDeviceDisconnected = null;
            OnServerChannelChanged = null;
            OnDeviceConnected = null;
            Disposed = null;
        }

        #endregion
        #region private methods

        /// <summary>
        /// Senders that are not an IServerDevice are ignored, and so is any change type other than
        /// Connected or Disconnected.
        /// </summary>
        private void RaiseServerChangeEvents(object sender, ConnectedChangeType e)
        {
            if (!(sender is IServerDevice serverDevice))
                return;
      
            ServerConnectionEventArgs args = new ServerConnectionEventArgs(serverDevice);
  
            switch (e)
            {
                case ConnectedChangeType.Connected:            
                    OnServerConnected?.Invoke(this, args);
                    break;
                case ConnectedChangeType.Disconnected:         
                    OnServerDisconnected?.Invoke(this, args);
                    break;
            }
        }

        private void RaiseOnCameraMessage(object sender, NewRawCameraDataEventArgs e)
        {
            if (!(sender is CameraRemoteDevice cameraRemoteDevice))
                return;

            // A camera message must have Gyro, Incl and Misc; if any is null, a warning is logged
            // and the message is dropped. The id is formatted as eight hex digits, so id 255 is
            // logged as 000000FF.
            if (e.CameraDataMessage.Gyro==null || e.CameraDataMessage.Incl == null || e.CameraDataMessage.Misc == null)
            {
                // The null-conditional calls skip the warning when the controller or its
                // NotifyLogger is null.
                _controller?.NotifyLogger?.Warning($"Filtering out incomplete camera message from camera: {cameraRemoteDevice.Id:X8}");
                return;
            }

            OnCameraMessage?.Invoke(this, new CameraMessage(cameraRemoteDevice.Id, e.CameraDataMessage, e.SegmentImageCoordinatesFactory));
        }

        private void RaiseOnInclinometerMessage(object sender, NewRawInclinometerDataEventArgs e)
        {
            if (!(sender is InclinometerRemoteDevice inclinometerRemoteDevice))
                return;

            // Inclinometer messages have no Gyro part, so only Incl and Misc are required.
            if (e.InclinometerDataMessage.Incl == null || e.InclinometerDataMessage.Misc == null)
            {
                _controller?.NotifyLogger?.Warning($"Filtering out incomplete inclinometer message from inclinometer: {inclinometerRemoteDevice.Id:X8}");
                return;
            }

            OnInclinometerMessage?.Invoke(this, new InclinometerMessage(inclinometerRemoteDevice.Id, e.InclinometerDataMessage));
        }

        /// <summary>
        /// Any IConnectedDevice sender is accepted, with no check on the status content.
        /// </summary>
        private void RaiseOnStatusUpdatedMessage(object sender, NewRawStatusDataEventArgs e)
        {
            if (!(sender is IConnectedDevice connectedDevice))
                return;

            OnStatusMessage?.Invoke(this, new StatusMessage(connectedDevice.Id, e.Status));
        }

        private void RaiseOnBatteryChargerStatusUpdatedMessage(object sender, NewRawBatteryChargerStatusDataEventArgs e)
        {
            if (!(sender is IConnectedDevice connectedDevice))
                return;

            OnBatteryChargerStatusMessage?.Invoke(this, new BatteryChargerStatusMessage(connectedDevice.Id, e.BatteryChargerStatusData));
        }

        /// <summary>
        /// The sender is not checked here; the id comes from the event's RemoteDeviceInfo, and
        /// other change types raise nothing.
        /// </summary>
        private void RaiseDeviceChangeEvents(object sender, RemoteConnectedChangedEventArgs e)
        {
            switch (e.ChangeType)
            {
                case ConnectedChangeType.Connected:
                    OnDeviceConnected?.Invoke(this, new OnDeviceConnectedEventArgs(e.RemoteDeviceInfo.Id, e.DeviceType));
                    break;
                case ConnectedChangeType.Disconnected:
                    OnDeviceDisconnected?.Invoke(this, e.RemoteDeviceInfo.Id);
                    break;
            }
        }

        /// <summary>
        /// The channel in the tuple is not passed on. Subscribers receive only the server id.
        /// </summary>
        private void RaiseServerChannelChangedEvent(object sender, (int serverDeviceId, int channel) args)
        {
            OnServerChannelChanged?.Invoke(this, args.serverDeviceId);
        }

        #endregion
    }

    /// <summary>
    /// An immutable holder for the values passed to its constructor; none of them can change after
    /// construction.
    /// </summary>
    public class InclinometerCalibration
    {
        public InclinometerCalibration(Math.Core.Structs.Matrix4D sprim, Math.Core.Structs.Vector4D bprim, Math.Core.Structs.Vector3D zeroUp, Math.Core.Structs.Vector3D zeroDown, double rotateX)
        {
            Sprim = sprim;
            Bprim = bprim;
            ZeroUp = zeroUp;
            ZeroDown = zeroDown;
            RotateX = rotateX;
        }

        public Math.Core.Structs.Matrix4D Sprim { get; }
        public Math.Core.Structs.Vector4D Bprim { get; }
        public Math.Core.Structs.Vector3D ZeroUp { get; }
        public Math.Core.Structs.Vector3D ZeroDown { get; }
        public double RotateX { get; }
    }

    /// <summary>
    /// Carries the two readings, turned up and turned down, for one device id; DryRun defaults to
    /// true when it is not given.
    /// </summary>
    public class InclinometerCalibrationDTO
    {
        public InclinometerCalibrationDTO(int id, Adapter.Messages.InclinometerDataMessage turnedUp, Adapter.Messages.InclinometerDataMessage turnedDown, bool dryRun = true)
        {
            Id = id;
            TurnedUp = turnedUp;
            TurnedDown = turnedDown;
            DryRun = dryRun;
        }

        public bool DryRun { get; }
        public int Id { get; }
        public Adapter.Messages.InclinometerDataMessage TurnedUp { get; }
        public Adapter.Messages.InclinometerDataMessage TurnedDown { get; }
    }
    
    public class InclinometerConfiguration
    {
        /// <summary>
        /// Internal, so only this assembly can read the steps; each delegate applies one setting
        /// and returns a description of what it set.
        /// </summary>
        internal IReadOnlyList<Func<InclinometerRemoteDevice, string>> ConfigurationList { get; }

        /// <summary>
        /// Private, so instances can only come from Builder.Build.
        /// </summary>
        private InclinometerConfiguration(List<Func<InclinometerRemoteDevice, string>> configurationList)
        {
            ConfigurationList = configurationList;
        }

        public class Builder
        {
            /// <summary>
            /// Each With method appends one step and returns the same builder for chaining. Steps
            /// run in the order they were added, and each captures its arguments at the time of the
            /// call.
            /// </summary>
            public Builder WithFilterSize(int value)
            {
                _configurationDelegates.Add(remote =>
                {
                    remote.InclinometerFilterSize = value;
                    return $"{nameof(remote.InclinometerFilterSize)} = {value}";
                });

                return this;
            }

            /// <summary>
            /// The step runs at its position in the chain, so it affects only what is set before or
            /// after it in that order.
            /// </summary>
            public Builder WithDefault()
            {
                _configurationDelegates.Add(remote =>
                {
                    remote.SetDefault();
                    return "SetDefault";
                });

                return this;
            }

            public Builder WithNoInclinometerRules()
            {
                _configurationDelegates.Add(remote =>
                {
                    // Assigns an empty rule array rather than null.
                    remote.InclRule = new InclinometerRule[] { };
                    return "InclRule = []";
                });

                return this;
            }

            public Builder WithInclinometerRule(bool xUp, bool xDown, bool yUp, bool yDown, bool zUp, bool zDown)
            {
                _configurationDelegates.Add(remote =>
                {
                    remote.InclRule = InclinometerRule.CreateRule(xUp, xDown, yUp, yDown, zUp, zDown);
                    return $"{nameof(remote.InclRule)} = {xUp}, {xDown}, {yUp}, {yDown}, {zUp}, {zDown}";
                });

                return this;
            }
            
            /// <summary>
            /// SetZRule starts from the rule the device holds when this step runs, so order
            /// matters. After WithInclinometerRule, the Z limits are applied on top of the new
            /// rule; if WithInclinometerRule comes later, its assignment replaces the whole rule, Z
            /// limits included.
            /// </summary>
            public Builder WithInclinometerRuleZ(double max, double min)
            {
                _configurationDelegates.Add(remote =>
                {
                    remote.InclRule = InclinometerRule.SetZRule(remote.InclRule, max, min);
                    return $"{nameof(remote.InclRule)} = SetZ {max} - {min}";
                });

                return this;
            }

            /// <summary>
            /// The same order dependence as for Z applies to the X limits.
            /// </summary>
            public Builder WithInclinometerRuleX(double max, double min)
            {
                _configurationDelegates.Add(remote =>
                {
                    remote.InclRule = InclinometerRule.SetXRule(remote.InclRule, max, min);
                    return $"{nameof(remote.InclRule)} = SetX {max} - {min}";
                });

                return this;
            }
            /// <summary>
            /// The same order dependence as for Z applies to the Y limits.
            /// </summary>
            public Builder WithInclinometerRuleY(double max, double min)
            {
                _configurationDelegates.Add(remote =>
                {
                    remote.InclRule = InclinometerRule.SetYRule(remote.InclRule, max, min);
                    return $"{nameof(remote.InclRule)} = SetY {max} - {min}";
                });

                return this;
            }
            public Builder WithInclinometerStabilityLimit(double value)
            {
                _configurationDelegates.Add(remote =>
                {
                    remote.InclinometerStabilityLimit = value;
                    return $"{nameof(remote.InclinometerStabilityLimit)} = {value}";
                });

                return this;
            }

            /// <summary>
            /// Build hands over a copy of the steps, so steps added to the same builder afterwards
            /// do not change configurations already built.
            /// </summary>
            public InclinometerConfiguration Build()
            {
                return new InclinometerConfiguration(new List<Func<InclinometerRemoteDevice, string>>(_configurationDelegates));
            }

            /// <summary>
            /// One list per builder; every With call appends to it, and Build copies it.
            /// </summary>
            private List<Func<InclinometerRemoteDevice, string>> _configurationDelegates = new List<Func<InclinometerRemoteDevice, string>>();

        }
    }
    
    /// <summary>
    /// Parsed inclinometer message
    /// </summary>
    public class InclinometerMessage
    {
        /// <summary>
        /// The id of the inclinometer that sent the data.
        /// </summary>
        public int Id { get; }
        public Adapter.Messages.InclinometerDataMessage ParsedData { get; }

        public InclinometerMessage(int id, Adapter.Messages.InclinometerDataMessage parsed)
        {
            Id = id;
            ParsedData = parsed;
        }
    }

    public class OnDeviceConnectedEventArgs : System.EventArgs
    {
        /// <summary>
        /// The remote device id taken from the controller's connected-change event.
        /// </summary>
        public int Id { get; }
        public CallaRio.CameraController.Controller.Enums.DeviceType DeviceType { get; }

        public OnDeviceConnectedEventArgs(int id, Enums.DeviceType type)
        {
            Id = id;
            DeviceType = type;
        }
    }
    /// <summary>
    /// Parsed status message
    /// </summary>
    public class StatusMessage
    {
        /// <summary>
        /// The id of the connected device that reported the status.
        /// </summary>
        public int Id { get; }
        public Adapter.Messages.StatusDataMessage ParsedData { get;  }

        public StatusMessage(int id, Adapter.Messages.StatusDataMessage parsedData)
        {
            Id = id;
            ParsedData = parsedData;
        }
    }


}
