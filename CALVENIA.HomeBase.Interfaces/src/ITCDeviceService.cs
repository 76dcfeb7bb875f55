using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Controller;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Controller.DeviceTypeCache;
using CallaRio.CameraController.Controller.Enums;
using CallaRio.CameraController.Controller.Models;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Warraper implementation for managing TireCheck devices.
    /// This interface was necessary as I had issues making a mock implementation for the underlaying base class.
    /// </summary>
    /// <seealso cref="CallaRio.CameraController.Controller.ITireCheckBase" />
    /// <seealso cref="CallaRio.CameraController.Controller.IConnectionObserverBase" />
    /// <seealso cref="System.IDisposable" />
    public interface ITCDeviceService
    {
        /// <summary>
        /// Gets the <see cref="DefaultCameraProxy" /> that represents a <see cref="DefaultCamera" /> as well as the associated "real" <see cref="CameraProxy" />
        /// </summary>
        /// <returns></returns>
        IReadOnlyDictionary<DefaultCameraProxy, CameraProxy> DefaultCameraProxies { get; }

        /// <summary>
        /// Occurs when a <see cref="EventArgs{CameraMessage}.EventData" /> message is received from a Server.
        /// </summary>
        event EventHandler<CameraMessage> CameraMessage;

        /// <summary>
        /// Occurs when a <see cref="EventArgs{InclinometerMessage}.EventData" /> message is received from a Server.
        /// </summary>
        event EventHandler<InclinometerMessage> InclinometerMessage;

        /// <summary>
        /// Occurs when a <see cref="EventArgs{StatusMessage}.EventData" /> message is received from a Server.
        /// </summary>
        event EventHandler<StatusMessage> StatusMessage;

        /// <summary>
        /// Occurs when a <see cref="EventArgs{BatteryChargerStatusMessage}.EventData" /> message is received from a Server.
        /// </summary>
        event EventHandler<BatteryChargerStatusMessage> BatteryChargerStatusMessage;

        /// <summary>
        /// Occurs when a device has connected to a server.
        /// </summary>
        event EventHandler<OnDeviceConnectedEventArgs> DeviceConnected;

        /// <summary>
        /// Occurs when a device has disconnected from its server.
        /// </summary>
        event EventHandler<int> DeviceDisconnected;

        /// <summary>
        /// Occurs when a server has changed its channel.
        /// </summary>
        event EventHandler<int> ServerChannelChanged;

        /// <summary>
        /// Occurs when a server has connected.
        /// </summary>
        event EventHandler<int> ServerConnected;

        /// <summary>
        /// Occurs when a Server has disconnected.
        /// </summary>
        event EventHandler<int> ServerDisconnected;

        /// <summary>
        /// Occurs when a <see cref="InclinometerMessage" /> has lost its laser target.
        /// </summary>
        event EventHandler<TargetType> TargetLost;

        /// <summary>
        /// Occurs when a <see cref="InclinometerMessage" /> has discovered its laser target.
        /// </summary>
        event EventHandler<TargetType> TargetDiscovered;
        
        /// <summary>
        /// Changes the <see cref="TireCheck" /> server channel.
        /// </summary>
        /// <param name="serverId">The server identifier.</param>
        /// <param name="channel">The channel to change to.</param>
        /// <returns>Task.</returns>
        Task ChangeServerChannelAsync(int serverId, int channel);

        /// <summary>
        /// Gets the current <see cref="TireCheck" /> channel.
        /// </summary>
        /// <param name="serverId">The server identifier.</param>
        /// <returns>ApiParameter&lt;System.Int32&gt;.</returns>
        ApiParameter<int> GetServerChannel(int serverId);

        /// <summary>
        /// Gets the connected servers.
        /// </summary>
        /// <returns>An enumerable of a object containing data about connected servers.</returns>
        IEnumerable<ServerDeviceInformation> GetConnectedServerInformation();

        /// <summary>
        /// Gets a value indicating whether this instance is any driver installation error
        /// </summary>
        bool HasDriverErrors { get; }

        /// <summary>
        /// Gets the number of connected devices.
        /// </summary>
        int NumberOfConnectedDevices { get; }

        /// <summary>
        /// Gets a collection of saved devices.
        /// </summary>
        /// <returns>IEnumerable&lt;System.Int32&gt;.</returns>
        IEnumerable<int> SavedDevices();

        /// <summary>
        /// Gets a collection of saved device maps.
        /// </summary>
        /// <returns>ReadOnlyCollection&lt;DeviceTypeMap&gt;.</returns>
        ReadOnlyCollection<DeviceTypeMap> SavedDevicesMap();

        /// <summary>
        /// Saves the devices.
        /// </summary>
        /// <param name="devices">The devices.</param>
        void SaveDevices(ISet<int> devices);
        
        /// <summary>
        /// Gets the devices that has connected to a server.
        /// </summary>
        /// <returns>IReadOnlyDictionary&lt;Int32, DeviceType&gt;.</returns>
        IReadOnlyDictionary<int, DeviceType> GetConnectedRemoteDevices();

        /// <summary>
        /// Applies the camera configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="ids">The camera identifier.</param>
        void ApplyCameraConfiguration(CameraConfiguration configuration, params int[] ids);

        /// <summary>
        /// Applies the inclinometer configuration.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <param name="ids">The camera identifier.</param>
        void ApplyInclinometerConfiguration(InclinometerConfiguration configuration, params int[] ids);

        /// <summary>
        /// Deactivate cameras used with tire check software.
        /// </summary>
        void DeactivateCameras();

        /// <summary>
        /// Activates the cameras used with tire check software.
        /// </summary>
        void ActivateCameras();

        /// <summary>
        /// Calibrates the camera asynchronously.
        /// </summary>
        /// <param name="calibrationData">The calibration data.</param>
        /// <returns>Task&lt;ApiParameter&lt;CameraCalibrationResult&gt;&gt;.</returns>
        Task<ApiParameter<CameraCalibrationResult>> CalibrateCameraAsync(
            CameraCalibrationDTO calibrationData);

        /// <summary>
        /// Calibrates the inclinometer asynchronously.
        /// </summary>
        /// <param name="calibrationData">The calibration data.</param>
        /// <param name="performDryRun">if set to <c>true</c> will attempt the calibration procedure but will not actually apply the calibration profile.</param>
        /// <returns>ApiParameter&lt;CameraCalibrationResult&gt;.</returns>
        ApiParameter<CameraCalibrationResult> CalibrateInclinometer(InclinometerCalibrationDTO calibrationData, bool performDryRun);

        /// <summary>
        /// Calibrates <see cref="DefaultCamera">DefaultCamera.Camera</see>.
        /// </summary>
        /// <param name="calibrationData">The calibration data.</param>
        /// <param name="performDryRun">if set to <c>true</c> will attempt the calibration procedure but will not actually apply the calibration profile.</param>
        /// <returns>ApiParameter&lt;CameraCalibrationResult&gt;.</returns>
        ApiParameter<CameraCalibrationResult> CalibrateInclinometerSteeringWheel(InclinometerCalibrationDTO calibrationData, bool performDryRun);

        /// <summary>
        /// Gets the current camera calibration.
        /// </summary>
        /// <param name="cameraId">The camera identifier.</param>
        /// <returns>ApiParameter&lt;CameraCalibration&gt;.</returns>
        ApiParameter<CameraCalibration> GetCurrentCameraCalibration(int cameraId);

        /// <summary>
        /// Gets the current camera incinometer calibration.
        /// </summary>
        /// <param name="cameraId">The camera identifier.</param>
        /// <returns>ApiParameter&lt;CameraInclCalibration&gt;.</returns>
        ApiParameter<InclinometerCalibration> GetCurrentCameraInclCalibration(int cameraId);

        /// <summary>
        /// Gets the current inclinometer calibration.
        /// </summary>
        /// <param name="inclinometerId">The camera identifier.</param>
        /// <returns>ApiParameter&lt;CameraInclCalibration&gt;.</returns>
        ApiParameter<InclinometerCalibration> GetCurrentInclinometerCalibration(int inclinometerId);

        /// <summary>
        /// Configures a Server to switch to a new channel.
        /// </summary>
        /// <param name="serverId">The identifier for the server.</param>
        /// <param name="channel">The channel to change to.</param>
        Task SwitchChannel(int serverId, int channel);
    }
}
