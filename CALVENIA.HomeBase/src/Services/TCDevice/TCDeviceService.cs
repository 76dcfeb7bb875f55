using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;

using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Logging;
using CALVENIA.HomeBase.Properties;

using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Controller.DeviceTypeCache;
using CallaRio.CameraController.Controller.Enums;
using CallaRio.CameraController.Controller.EventArgs;

using NORVEDEX.Logging.Core;

using Models = CallaRio.CameraController.Controller.Models;

namespace CALVENIA.HomeBase.Services.TCDevice;

/// <summary>
///     Implementation of the <see cref="ITCDeviceService" /> interface
/// </summary>
public partial class TCDeviceService : AbstractService, ITCDeviceService
{
    #region Fields
    /// <summary>
    /// Null until InitializeService runs and again after UnloadService, so every member that
    /// reaches through it needs the service to be loaded.
    /// </summary>
    private ControllerApi _controllerApi;
    private ILogger _logger;
    private bool _areCamerasActive = false;

    /// <summary>
    /// Created as a ConcurrentDictionary because connect and disconnect callbacks add and remove
    /// entries, and the dictionary is also read from other threads.
    /// </summary>
    private IDictionary<int, DeviceType> _devices;
    private CameraConfiguration _defaultCameraConfiguration = null;
    private InclinometerConfiguration _defaultInclinometerConfiguration = null;

    private readonly Dictionary<int, CameraConfiguration> _specificCameraConfigurations = new();
    private readonly Dictionary<int, InclinometerConfiguration> _specificInclinometerConfigurations = new();

    /// <summary>
    /// Never read or written in the code here.
    /// </summary>
    private bool _waitForScan;
    private readonly ConcurrentDictionary<TargetType, DateTime> _targetsLastSeenDictionary = new();
    private readonly List<TargetType> _visibleTargets = new();

    private Dictionary<DefaultCameraProxy, CameraProxy> _defaultCameraProxies;
    private ISet<int> _usedDeviceIds;
    #endregion

    #region Events
    /// <summary>
    ///     Event raised when a new camera message is received from the TC device
    /// </summary>
    public event EventHandler<CameraMessage> CameraMessage;

    /// <summary>
    ///     Event raised when a new inclinometer message is received from the TC device
    /// </summary>
    public event EventHandler<InclinometerMessage> InclinometerMessage;

    /// <summary>
    ///     Event raised when a new status message is received from the TC device
    /// </summary>
    public event EventHandler<StatusMessage> StatusMessage;

    /// <summary>
    ///     Event raised when a new battery charger status message is received from the TC device
    /// </summary>
    public event EventHandler<BatteryChargerStatusMessage> BatteryChargerStatusMessage;

    /// <summary>
    ///     Event raised when a new device is connected to the ControllerApi
    /// </summary>
    public event EventHandler<OnDeviceConnectedEventArgs> DeviceConnected;

    /// <summary>
    ///     Event raised when a device is disconnected from the ControllerApi
    /// </summary>
    public event EventHandler<int> DeviceDisconnected;

    /// <summary>
    ///     Event raised when a server device changes the active channel
    /// </summary>
    public event EventHandler<int> ServerChannelChanged;

    /// <summary>
    ///     Event raised when a server device is connected to the ControllerApi
    /// </summary>
    public event EventHandler<int> ServerConnected;

    /// <summary>
    ///     Event raised when a server device is disconnected from the ControllerApi
    /// </summary>
    public event EventHandler<int> ServerDisconnected;

    /// <summary>
    ///     Event raised when a target is lost
    /// </summary>
    public event EventHandler<TargetType> TargetLost;

    /// <summary>
    ///     Event raised when a target is discovered
    /// </summary>
    public event EventHandler<TargetType> TargetDiscovered;
    #endregion

    public bool HasDriverErrors => _controllerApi.HasDriverErrors;

    public int NumberOfConnectedDevices => _devices == null ? 0 : _devices.Count;
    /// <summary>
    ///     Method to initialize the service
    /// </summary>
    public override void InitializeService()
    {
        _devices =
            new ConcurrentDictionary<int, DeviceType>();

        // Builds the default proxies before the controller exists, so DefaultCameraProxies is
        // already filled when the rest of startup runs.
        GenerateDefaultProxies();

        _controllerApi = new ControllerApi();
        // Ids 0 and 1 are always set up as cameras. They are added to _usedDeviceIds below so
        // their messages pass the filter even when they are not in the saved set.
        _controllerApi.SpecifyAsType(0, DeviceType.Camera);
        _controllerApi.SpecifyAsType(1, DeviceType.Camera);

        // Messages from any id outside this set are dropped by the message handlers, so the saved
        // devices must be read before any handler is attached.
        _usedDeviceIds = new HashSet<int>(_controllerApi.SavedDevices());

        _usedDeviceIds.Add(0);
        _usedDeviceIds.Add(1);

        // Seeds every real target at DateTime.MinValue, so each one starts out lost. The first
        // camera message then raises TargetDiscovered only for targets that are actually seen, and
        // raises no spurious TargetLost.
        foreach (TargetType target in
                       Enum.GetNames(typeof(TargetType))
                           .Select(x => (TargetType)Enum.Parse(typeof(TargetType), x))
                           .Where(x => x != TargetType.Unknown && x != TargetType.Empty))
            _targetsLastSeenDictionary.TryAdd(target, DateTime.MinValue);


        _controllerApi.OnCameraMessage += OnNewCameraMessage;
        _controllerApi.OnInclinometerMessage += OnInclinometerMessage;

        // The logger is created after the message handlers are attached, so errors from a handler
        // that runs before this line are not logged (_logger is still null).
        _logger = new RotatingLog("DriverLog", Settings.Default.LogDebugMessages);
        _controllerApi.SetLogger(_logger);

        _controllerApi.OnDeviceDisconnected += OnDeviceDisconnected;
        _controllerApi.OnDeviceConnected += OnDeviceConnected;

        _controllerApi.OnServerConnected += OnServerConnected;
        _controllerApi.OnServerDisconnected += OnServerDisconnected;

        _controllerApi.OnStatusMessage += OnNewStatusMessage;
        _controllerApi.OnBatteryChargerStatusMessage += OnNewBatteryChargerStatusMessage;
        _controllerApi.OnServerChannelChanged += OnServerChannelChanged;

        base.InitializeService();
    }

    void OnServerChannelChanged(object? sender, int id)
    {
        // Each forwarder re-raises the event with this service as sender. It goes through
        // TryInvokeDelegates, so a subscriber that throws cannot stop the later subscribers or the
        // controller's own callback.
        if (ServerChannelChanged is null) return;
        TryInvokeDelegates(ServerChannelChanged.GetInvocationList(), this, id);
    }

    void OnServerDisconnected(object? sender, ServerConnectionEventArgs e)
    {
        if (ServerDisconnected is null) return;
        TryInvokeDelegates(ServerDisconnected.GetInvocationList(), this, e.Id);
    }

    void OnServerConnected(object? sender, ServerConnectionEventArgs e)
    {
        if (ServerConnected is null) return;
        TryInvokeDelegates(ServerConnected.GetInvocationList(), this, e.Id);
    }

    /// <summary>
    ///     Saves the supplied device identifiers to be connected when <see cref="ServiceBase.Load" />
    ///     is invoked
    /// </summary>
    /// <param name="devices">the collection of unique device identifiers</param>
    /// <remarks>
    ///     You must call both <see cref="ServiceBase.Unload" /> and <see cref="ServiceBase.Load" /> on this service
    ///     in order for the changes to take effect
    /// </remarks>
    public void SaveDevices(ISet<int> devices)
    {
        // Rebuilds the filter set right away, so message filtering changes at once. Connections
        // only change after an Unload and Load. Ids 0 and 1 are put back each time, so they are
        // never filtered out.
        _usedDeviceIds.Clear();
        _usedDeviceIds.UnionWith(devices);
        _usedDeviceIds.Add(0);
        _usedDeviceIds.Add(1);
        _controllerApi.SaveDevices(devices);
    }

    /// <summary>
    ///     Retrieves a collection of device identifiers that will be connected when
    ///     <see cref="ServiceBase.Load" />
    ///     is invoked
    /// </summary>
    /// <returns>a collection of unique device identifiers</returns>
    public IEnumerable<int> SavedDevices()
    {
        return _controllerApi.SavedDevices();
    }

    public ReadOnlyCollection<DeviceTypeMap> SavedDevicesMap()
    {
        return _controllerApi.SavedDevicesMap();
    }

    public async Task SwitchChannel(int serverId, int channel)
    {
        await _controllerApi.SwitchChannel(serverId, channel);
    }

    /// <summary>
    ///     Tells the camera devices to stop transmitting messages
    /// </summary>
    public void DeactivateCameras()
    {
        _areCamerasActive = false;
        _controllerApi.DeactivateCameras();
    }

    /// <summary>
    ///     Tells the camera devices to start transmitting messages
    /// </summary>
    public void ActivateCameras()
    {
        _areCamerasActive = true;
        _controllerApi.ActivateCameras();
    }

    /// <summary>
    ///     Gets the <see cref="CameraProxy" />s for each default <see cref="DefaultCameraProxy" />
    /// </summary>
    public IReadOnlyDictionary<DefaultCameraProxy, CameraProxy> DefaultCameraProxies => _defaultCameraProxies;

    public IReadOnlyDictionary<int, DeviceType> GetConnectedRemoteDevices()
    {
        return new ReadOnlyDictionary<int, DeviceType>(_devices);
    }

    /// <summary>
    ///     Applies a camera configuration to the specified devices
    /// </summary>
    /// <param name="configuration">
    ///     The <see cref="CameraConfiguration" /> that will be applied to the specified ids,
    ///     or to all devices if no ids are provided
    /// </param>
    /// <param name="ids">
    ///     OPTIONAL: One or more
    ///     <see cref="CALVENIA.HomeBase.Interfaces.IBaseDevice.DeviceIdentifier.Id">DeviceIdentifiers</see>
    ///     to apply the <paramref name="configuration" />
    ///     to. If no ids are supplied, then it will be applied to all devices and also set as the default configuration
    ///     for all future devices.
    /// </param>
    public void ApplyCameraConfiguration(CameraConfiguration configuration, params int[] ids)
    {
        // An empty or null id list resets per-device overrides, makes this the default for devices
        // that connect later, and applies it to every camera connected now. For example, with
        // cameras 3 and 7 connected, calling ApplyCameraConfiguration(cfg) stores cfg for 3 and 7
        // and sets cfg as the default.
        if (ids == null || ids.Length < 1)
        {
            _specificCameraConfigurations.Clear();
            _defaultCameraConfiguration = configuration;
            ids = GetConnectedRemoteDevices()
                .Where(x => x.Value == DeviceType.Camera)
                .Select(x => x.Key).ToArray();
        }

        // Recorded per id, so the same configuration is applied again if the device connects again
        // after a restart of the service.
        foreach (int id in ids)
            _specificCameraConfigurations[id] = configuration;

        _controllerApi.ApplyCameraConfiguration(configuration, ids);
    }

    /// <summary>
    ///     Applies an inclinometer configuration to the specified devices
    /// </summary>
    /// <param name="configuration">
    ///     The <see cref="InclinometerConfiguration" /> that will be applied to the specified ids,
    ///     or to all devices if no ids are provided
    /// </param>
    /// <param name="ids">
    ///     OPTIONAL: One or more
    ///     <see cref="CALVENIA.HomeBase.Interfaces.IBaseDevice.DeviceIdentifier.Id">DeviceIdentifiers</see>
    ///     to apply the <paramref name="configuration" />
    ///     to. If no ids are supplied, then it will be applied to all devices and also set as the default configuration
    ///     for all future devices.
    /// </param>
    public void ApplyInclinometerConfiguration(InclinometerConfiguration configuration, params int[] ids)
    {
        // Same rules as ApplyCameraConfiguration, but only ids whose type is Inclinometer are
        // chosen.
        if (ids == null || ids.Length < 1)
        {
            _specificInclinometerConfigurations.Clear();
            _defaultInclinometerConfiguration = configuration;
            ids = GetConnectedRemoteDevices()
                .Where(x => x.Value == DeviceType.Inclinometer)
                .Select(x => x.Key).ToArray();
        }

        foreach (int id in ids)
            _specificInclinometerConfigurations[id] = configuration;

        _controllerApi.ApplyInclinometerConfiguration(configuration, ids);
    }

    /// <summary>
    ///     Calibrates the specified camera device
    /// </summary>
    /// <param name="calibrationData">the <see cref="CameraCalibrationDTO" /> associated with the device</param>
    /// <returns></returns>
    public async Task<Models.ApiParameter<Models.CameraCalibrationResult>> CalibrateCameraAsync(
        CameraCalibrationDTO calibrationData)
    {
        return await _controllerApi.CalibrateCameraAsync(calibrationData);
    }

    /// <summary>
    ///     Calibrates the specified inclinometer device
    /// </summary>
    /// <param name="calibrationData">the <see cref="InclinometerCalibrationDTO" /> associated with the device</param>
    /// <param name="performDryRun"></param>
    /// <returns></returns>
    public Models.ApiParameter<Models.CameraCalibrationResult> CalibrateInclinometer(
        InclinometerCalibrationDTO calibrationData, bool performDryRun)
    {
        return _controllerApi.CalibrateInclinometer(calibrationData, performDryRun);
    }

    /// <summary>
    ///     Calibrates the steering wheel inclinometer
    /// </summary>
    public Models.ApiParameter<Models.CameraCalibrationResult> CalibrateInclinometerSteeringWheel(
        InclinometerCalibrationDTO calibrationData, bool performDryRun)
    {
        return _controllerApi.CalibrateInclinometerSteeringWheel(calibrationData, performDryRun);
    }

    /// <summary>
    ///     Retrieves the current <see cref="CameraCalibration" /> stored on the device
    /// </summary>
    /// <param name="cameraId">the unique identifier of the device to</param>
    /// <returns></returns>
    public Models.ApiParameter<CameraCalibration> GetCurrentCameraCalibration(int cameraId)
    {
        return _controllerApi.GetCurrentCameraCalibration(cameraId);
    }

    /// <summary>
    ///     Retrieves the current <see cref="InclinometerCalibration" /> stored on the device
    /// </summary>
    /// <param name="cameraId">the unique identifier of the device</param>
    /// <returns></returns>
    public Models.ApiParameter<InclinometerCalibration> GetCurrentCameraInclCalibration(int cameraId)
    {
        return _controllerApi.GetCurrentCameraInclCalibration(cameraId);
    }

    /// <summary>
    ///     Retrieves the current <see cref="InclinometerCalibration" /> stored on the device
    /// </summary>
    /// <param name="inclinometerId">the unique identifier of the device</param>
    /// <returns></returns>
    public Models.ApiParameter<InclinometerCalibration> GetCurrentInclinometerCalibration(int inclinometerId)
    {
        return _controllerApi.GetCurrentInclinometerCalibration(inclinometerId);
    }

    public async Task ChangeServerChannelAsync(int serverId, int channel)
    {
        await _controllerApi.SetServerDeviceChannelAsync(serverId, channel);
    }

    public Models.ApiParameter<int> GetServerChannel(int serverId)
    {
        return _controllerApi.GetServerDeviceChannel(serverId);
    }

    public IEnumerable<Models.ServerDeviceInformation> GetConnectedServerInformation() =>
        _controllerApi.GetConnectedServerDeviceInformation();

    /// <summary>
    ///     Method to respond to a device being disconnected from the <see cref="ControllerApi" />
    /// </summary>
    /// <param name="sender">ControllerApi</param>
    /// <param name="e">the deviceId</param>
    void OnDeviceDisconnected(object? sender, int e)
    {
        // Ignores ids that were never tracked, such as servers, so DeviceDisconnected is raised
        // only for devices that were reported as connected.
        if (!_devices.ContainsKey(e)) return;
        _devices.Remove(e);
        RaiseDeviceDisconnected(e);
    }

    /// <summary>
    ///     Method to respond to a device being connected to the <see cref="ControllerApi" />
    /// </summary>
    /// <param name="sender">ControllerApi</param>
    /// <param name="e"><see cref="OnDeviceConnectedEventArgs" /></param>
    void OnDeviceConnected(object? sender, OnDeviceConnectedEventArgs e)
    {
        // Servers are not tracked in _devices. They have their own ServerConnected event.
        switch (e.DeviceType)
        {
            case DeviceType.Server:
                return;
        }


        // A known id is only reported again. Its configuration is not applied again and the camera
        // activation state is not changed.
        if (_devices.Any(x => x.Key == e.Id)) // We already know about this device, perhaps it was a reconnect
        {
            RaiseDeviceConnected(e);
            return;
        }

        // A specific configuration takes precedence over the default. With neither set, the device
        // keeps its own settings.
        switch (e.DeviceType)
        {
            case DeviceType.Camera:
                if (_specificCameraConfigurations.TryGetValue(e.Id, out CameraConfiguration value))
                    _controllerApi.ApplyCameraConfiguration(value, e.Id);
                else if (_defaultCameraConfiguration != null)
                    _controllerApi.ApplyCameraConfiguration(_defaultCameraConfiguration, e.Id);
                break;
            case DeviceType.Inclinometer:
                if (_specificInclinometerConfigurations.TryGetValue(e.Id, out InclinometerConfiguration inclResult))
                    _controllerApi.ApplyInclinometerConfiguration(inclResult, e.Id);
                else if (_defaultInclinometerConfiguration != null)
                    _controllerApi.ApplyInclinometerConfiguration(_defaultInclinometerConfiguration, e.Id);
                break;
        }
        
        // Add throws if the id is already present. The earlier Any check relies on callbacks for
        // the same id not overlapping.
        _devices.Add(e.Id, e.DeviceType);
        RaiseDeviceConnected(e);

        // Sends the current activate or deactivate command to all cameras again, so a newly
        // connected unit matches the others.
        if (_areCamerasActive) ActivateCameras();
        else DeactivateCameras();
    }

    /// <summary>
    ///     Method to respond to a new camera message being sent to the <see cref="ControllerApi" />
    /// </summary>
    /// <param name="sender">ControllerApi</param>
    /// <param name="e">the <see cref="CameraMessage" /></param>
    void OnNewCameraMessage(object? sender, CameraMessage e)
    {
        if (!_usedDeviceIds.Contains(e.Id)) return; // This device isnt using the configuration we are using
        
        // Visibility is updated before the filter on subscribers, so TargetLost and
        // TargetDiscovered stay correct even when nobody listens to CameraMessage.
        UpdateLastSeen(e.ParsedData);

        if (CameraMessage is null) return;
        TryInvokeDelegates(CameraMessage.GetInvocationList(), this, e);
    }

    /// <summary>
    ///     Method to respond to a new status message being sent to the <see cref="ControllerApi" />
    /// </summary>
    /// <param name="sender">ControllerApi</param>
    /// <param name="e">the <see cref="StatusMessage" /></param>
    void OnNewStatusMessage(object? sender, StatusMessage e)
    {
        if (!_usedDeviceIds.Contains(e.Id)) return; // This device isnt using the configuration we are using
        if (StatusMessage is null) return;
        TryInvokeDelegates(StatusMessage.GetInvocationList(), this, e);
    }

    /// <summary>
    ///     Method to respond to a new battery charger status message being sent to the <see cref="ControllerApi" />
    /// </summary>
    /// <param name="sender">ControllerApi</param>
    /// <param name="e">the <see cref="BatteryChargerStatusMessage" /></param>
    void OnNewBatteryChargerStatusMessage(object? sender, BatteryChargerStatusMessage e)
    {
        if (!_usedDeviceIds.Contains(e.Id)) return; // This device isnt using the configuration we are using
        if (BatteryChargerStatusMessage is null) return;
        TryInvokeDelegates(BatteryChargerStatusMessage.GetInvocationList(), this, e);
    }

    /// <summary>
    ///     Method to respond to a new inclinometer message being sent to the <see cref="ControllerApi" />
    /// </summary>
    /// <param name="sender">ControllerApi</param>
    /// <param name="e">the <see cref="InclinometerMessage" /></param>
    void OnInclinometerMessage(object? sender, InclinometerMessage e)
    {
        if (!_usedDeviceIds.Contains(e.Id)) return; // This device isnt using the configuration we are using
        if (InclinometerMessage is null) return;
        TryInvokeDelegates(InclinometerMessage.GetInvocationList(), this, e);
    }

    /// <summary>
    ///     Method to raise the <see cref="TargetLost" /> event
    /// </summary>
    /// <param name="targetType">the <see cref="TargetType" /> that was lost</param>
    void RaiseTargetLost(TargetType targetType)
    {
        if (TargetLost is null) return;
        TryInvokeDelegates(TargetLost.GetInvocationList(), this, targetType);
    }

    /// <summary>
    ///     Method to raise the <see cref="TargetDiscovered" /> event
    /// </summary>
    /// <param name="targetType">the <see cref="TargetType" /> that was discovered</param>
    void RaiseTargetDiscovered(TargetType targetType)
    {
        if (TargetDiscovered is null) return;
        TryInvokeDelegates(TargetDiscovered.GetInvocationList(), this, targetType);
    }

    /// <summary>
    ///     Method to raise the <see cref="DeviceConnected" /> event
    /// </summary>
    /// <param name="e"><see cref="OnDeviceConnectedEventArgs" /></param>
    void RaiseDeviceConnected(OnDeviceConnectedEventArgs e)
    {
        if (DeviceConnected is null) return;
        TryInvokeDelegates(DeviceConnected.GetInvocationList(), this, e);
    }

    /// <summary>
    ///     Method to raise the <see cref="DeviceDisconnected" /> event
    /// </summary>
    /// <param name="e">The unique device identifier of the disconnected device</param>
    void RaiseDeviceDisconnected(int e)
    {
        if (DeviceDisconnected is null) return;
        TryInvokeDelegates(DeviceDisconnected.GetInvocationList(), this, e);
    }

    /// <summary>
    ///     Method to update the last seen time of the specified <see cref="TargetType" />
    /// </summary>
    /// <param name="target">the target that we have seen</param>
    void UpdateLastSeenTime(TargetType target)
    {
        // Empty and Unknown are never seeded into the dictionary. Writing them here would add them
        // as keys and make them raise target events.
        if (target == TargetType.Empty || target == TargetType.Unknown) return;
        _targetsLastSeenDictionary[target] = DateTime.Now;
    }

    /// <summary>
    ///     Method to parse the <see cref="CameraDataMessage" /> and update for recently seen targets
    /// </summary>
    /// <param name="message"></param>
    void UpdateLastSeen(CameraDataMessage message)
    {
        // Set the last seen time of a target to acknowledge that we are able to see it
        foreach (TargetData target in message.Targets)
            UpdateLastSeenTime(target.Target);

        foreach (TargetData target in message.UnwantedTargets)
            UpdateLastSeenTime(target.Target);

        // Check the state of each target to see if we can see it or if they were lost
        foreach (KeyValuePair<TargetType, DateTime> target in _targetsLastSeenDictionary)
        {
            // Lost and found are checked only when a camera message arrives. If messages stop, no
            // TargetLost is raised until the next message comes.
            TimeSpan diff = DateTime.Now - target.Value;
            // Example: a target last seen 600 ms ago is marked lost, and one seen 400 ms ago
            // counts as visible. Because of the 500 ms window, a single dropped frame does not
            // cause the target to flicker.
            if (diff > TimeSpan.FromMilliseconds(500))
            {
                // _visibleTargets makes each change fire once. A target raises Lost or Discovered
                // only when its state changes, not on every message.
                if (!_visibleTargets.Contains(target.Key)) continue; // target not already marked as visible
                _visibleTargets.Remove(target.Key);
                RaiseTargetLost(target.Key);
            }
            else
            {
                if (_visibleTargets.Contains(target.Key)) continue; // target already marked as visible
                _visibleTargets.Add(target.Key);
                RaiseTargetDiscovered(target.Key);
            }
        }
    }

    /// <summary>
    ///     Removes all registered event subscriptions for each camera device
    /// </summary>
    private void RemoveSubscriptions()
    {
        // Setting the events to null drops every outside subscriber. A host that subscribed has to
        // subscribe again after the service is loaded again.
        CameraMessage = null;
        InclinometerMessage = null;
        StatusMessage = null;
        TargetDiscovered = null;
        TargetLost = null;
        DeviceConnected = null;
        DeviceDisconnected = null;
        ServerConnected = null;
        ServerDisconnected = null;
        ServerChannelChanged = null;
        BatteryChargerStatusMessage = null;


        if (_defaultCameraProxies is null) return;

        foreach (CameraProxy proxy in _defaultCameraProxies.Values)
            proxy.RemoveSubscriptions();
    }

    /// <summary>
    ///     Method to unload service and free resources
    /// </summary>
    public override void UnloadService()
    {
        // Remove all subscriptions first, dont want to trigger any events after the service is unloaded
        RemoveSubscriptions();

        // Disposed only after the subscriptions are cleared, so callbacks that run during disposal
        // do not reach old listeners.
        _controllerApi?.Dispose();
        _devices?.Clear();
        _controllerApi = null;
        ((IDisposable)_logger)?.Dispose();
        _logger = null;
        base.UnloadService();
    }

    /// <summary>
    ///     Method to invoke each delegate in the list with the associated arguments
    /// </summary>
    /// <param name="delegates">The list of methods you want executed</param>
    /// <param name="args">The arguments to apply to each method</param>
    void TryInvokeDelegates(IEnumerable<Delegate> delegates, params object[] args)
    {
        foreach (Delegate del in delegates)
            try
            {
                // DynamicInvoke wraps exceptions thrown by a handler in TargetInvocationException,
                // so ex.Message is the wrapper's message. The inner exception stays inside ex.
                del.DynamicInvoke(args);
            }
            catch (Exception ex)
            {
                _logger?.Error(del.Target?.GetType(), "Unhandled exception with message: " + ex.Message, ex);
            }
    }
}
