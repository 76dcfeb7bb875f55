/*
 * Keeps the set of wireless server devices, and the remote cameras and inclinometers behind them,
 * in step with what the connector classes report. It also exposes channel, type, configuration and
 * calibration calls over them. A background thread started by Start reads the static connector
 * device lists every two seconds. It connects new servers and drops servers that left the lists or
 * whose connection closed after a ten-second grace. Servers raise remote connect and disconnect
 * events; each remote is built as a camera or inclinometer from its stored type, probed by a
 * temporary camera object when its type is unknown and its id is above 9, or parked as unspecified
 * until SpecifyAsType names it. Types load from the saved maps at Start and SaveDevices writes
 * them back, while device data, status and charger events are re-raised through the controller's
 * own events.
 */
using NORVEDEX.Logging.Core;
using CALVENIA.Metadata;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CallaRio.CameraController.Adapter.Calibration;
using CallaRio.CameraController.Adapter.Connectors;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.EventArguments;
using CallaRio.CameraController.Adapter.Interfaces;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Adapter.Modules;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Controller.DeviceTypeCache;
using CallaRio.CameraController.Controller.Enums;
using CallaRio.CameraController.Controller.EventArgs;
using CallaRio.CameraController.Controller.Models;
using CallaRio.CameraController.Log;

namespace CallaRio.CameraController.Controller
{
    // These attributes register the class with the metadata layer as a singleton built through its
    // parameterless constructor, with ObjectTypeId 5002. Each member list is a pair of parallel
    // arrays: the name at a given index of the nameof array goes with the string at the same index
    // of the second array. Adding, removing or reordering a member therefore means changing both
    // arrays together.
    [CALVENIA]
    [Meta(ObjectTypeId = 5002,
        Name = "Controller",
        Description = "Controller for TCCSController",
        Singleton = true,
        Construction = ConstructionType.Parameterless)]
    [DataMembers(
        new[] { nameof(RemoteDevices) },
        new[] { "RemoteDevices" })]
    [FunctionMembers(
        new[]
        {
            nameof(SavedDevices), 
            nameof(SavedDevicesMap), 
            nameof(SaveDevices), 
            nameof(Dispose), 
            nameof(GetConnectedServerDeviceInformation), 
            nameof(GetServerDeviceChannel), 
            nameof(SetServerDeviceChannelAsync), 
            nameof(GetConnectedRemoteDeviceIds), 
            nameof(GetUserDefinedDevices),
            nameof(SetRemoteDeviceChannelAsync),
            nameof(SpecifyAsType),
            nameof(CalibrateCameraAsync),
            nameof(GetCurrentCameraCalibration),
            nameof(CalibrateInclinometerCamber),
            nameof(CalibrateInclinometerSteeringWheel),
            nameof(ApplyCameraConfiguration),
            nameof(ApplyInclinometerConfiguration),
            nameof(GetCurrentCameraInclCalibration),
            nameof(GetCurrentInclinometerCalibration),
        },
        new[]
        {
            "SavedDevices",
            "SavedDevicesMap",
            "SaveDevices",
            "Dispose",
            "GetConnectedServerDeviceInformation",
            "GetServerDeviceChannel",
            "SetServerDeviceChannelAsync",
            "GetConnectedRemoteDeviceIds",
            "GetUserDefinedDevices",
            "SetRemoteDeviceChannelAsync",
            "SpecifyAsType",
            "CalibrateCameraAsync",
            "GetCurrentCameraCalibration",
            "CalibrateInclinometerCamber",
            "CalibrateInclinometerSteeringWheel",
            "ApplyCameraConfiguration",
            "ApplyInclinometerConfiguration",
            "GetCurrentCameraInclCalibration",
            "GetCurrentInclinometerCalibration"
        })]
    [EventMembers(
        new[]
        {
            nameof(OnCameraMessage), 
            nameof(OnInclinometerMessage), 
            nameof(OnStatusUpdate), 
            nameof(OnBatteryChargerStatusUpdate),
            nameof(OnRemoteDeviceConnectedChange), 
            nameof(OnServerDeviceConnectedChange), 
            nameof(OnServerChannelChanged)
        },
        new[]
        {
            "OnCameraMessage",
            "OnInclinometerMessage",
            "OnStatusUpdate",
            "OnBatteryChargerStatusUpdate",
            "OnRemoteDeviceConnectedChange",
            "OnServerDeviceConnectedChange",
            "OnServerChannelChanged"
        })]
    internal class Controller : IDisposable
    {
        // A server's description must start with this text, or ConnectServerDevice refuses it. The
        // check is a plain StartsWith with the current culture, so case matters.
        private const string Description = "GalbeTro Wireless";
        // Pause between passes of ServerDevicePairingLoop, so a new or vanished server is noticed
        // roughly one pass later at most.
        private readonly TimeSpan _serverPairingUpdateSpeed = TimeSpan.FromSeconds(2);
        // Runs ServerDevicePairingLoop; it is created in the constructor and started only by
        // Start.
        private readonly Thread _scanForServerDevicesLoop;
        // Loop condition of the pairing thread. Start sets it and StopDeviceScanning clears it;
        // the thread leaves only after finishing the pass it is in.
        private bool _running;
        // Connected servers, keyed by the id the connector lists report. Every pass compares these
        // keys against those lists to find new and vanished servers.
        private IDictionary<FtdiServerDeviceId, IServerDevice> _serverDevices;
        // Every remote that a server reported as connected, whatever its type, keyed by remote id.
        // Entries are added in OnRemoteDeviceDeviceConnected and deleted in RemoveRemoteDevice.
        private IDictionary<int, RemoteDeviceInfo> _remoteDevices;
        // Camera objects by remote id, created when a connected remote's stored type is Camera.
        private IDictionary<int, ITCCamera> _cameras;
        // Inclinometer objects by remote id, created when a connected remote's stored type is
        // Inclinometer.
        private IDictionary<int, InclinometerRemoteDevice> _inclinometers;
        // Connected remotes with no typed device yet. SpecifyAsType turns an entry into a camera
        // or inclinometer and takes it out, and RemoveTypeSpecification puts a remote back here
        // after tearing down its typed device.
        private IDictionary<int, RemoteDeviceInfo> _unspecifiedRemotes;
        // Time each server was connected, read by ConnectionTime for the ten-second grace in
        // ServerIsStillAliveCheck. A server that connects again overwrites its entry.
        private readonly IDictionary<FtdiServerDeviceId, DateTime> _connectTimes;
        // Temporary camera objects that probe remotes of unknown type. Each raises
        // DeviceTypeDetected and is released by DisposeAutoDetectDevice.
        private readonly IDictionary<int, ITCCamera> _autoDetectRemotes;
        // Handed to every connector and device the controller creates; its messages reach _logger
        // through OnInternalLogMessage.
        internal NotifyLogger NotifyLogger;

        private ILogger _logger;
        // Remote id to device type, filled from the saved maps in Start, by SpecifyAsType and by
        // auto detection. IsCamera and IsInclinometer decide from this map alone.
        private IDictionary<int, DeviceType> _deviceTypeSpecifications;

        internal ReadOnlyDictionary<int, RemoteDeviceInfo> RemoteDevices
        {
            // A read-only wrapper over the live dictionary, not a snapshot, so later connects and
            // disconnects show through it. SwitchChannel relies on this to notice remotes leaving.
            get => new ReadOnlyDictionary<int, RemoteDeviceInfo>(_remoteDevices);
        }

        // Raised with the controller as sender for remote connects and disconnects. The DeviceType
        // argument is Unknown for a remote that connects without a stored type.
        internal EventHandler<RemoteConnectedChangedEventArgs> OnRemoteDeviceConnectedChange;
        // Raised with the server device as sender. Connected comes from the connector's first
        // change notification, and Disconnected comes from DisconnectServerDevice.
        internal EventHandler<ConnectedChangeType> OnServerDeviceConnectedChange;
        // This and the next three events re-raise device events with the device object, not the
        // controller, as sender.
        internal EventHandler<NewRawCameraDataEventArgs> OnCameraMessage;
        internal EventHandler<NewRawInclinometerDataEventArgs> OnInclinometerMessage;
        internal EventHandler<NewRawStatusDataEventArgs> OnStatusUpdate;
        internal EventHandler<NewRawBatteryChargerStatusDataEventArgs> OnBatteryChargerStatusUpdate;
        // Carries the server's numeric id and its new channel.
        internal EventHandler<(int serverDeviceId, int channel)> OnServerChannelChanged;
        
        // Controller is meant to be a singleton, only one instance should exist at any time.
        public Controller()
        {
            // Every collection is a ConcurrentDictionary because the pairing thread, device event
            // handlers and callers of the public methods all read and change them.
            _deviceTypeSpecifications = new ConcurrentDictionary<int, DeviceType>();
            _unspecifiedRemotes = new ConcurrentDictionary<int, RemoteDeviceInfo>();

            // The thread is only created here and Start starts it. Calling Start a second time
            // makes Thread.Start throw ThreadStateException.
            _scanForServerDevicesLoop = new Thread(ServerDevicePairingLoop)
            {
                Name = "CallaRio.CameraController.Controller Loop"
            };

            _serverDevices = new ConcurrentDictionary<FtdiServerDeviceId, IServerDevice>();
            _connectTimes = new ConcurrentDictionary<FtdiServerDeviceId, DateTime>();
            _remoteDevices = new ConcurrentDictionary<int, RemoteDeviceInfo>();
            _cameras = new ConcurrentDictionary<int, ITCCamera>();
            _autoDetectRemotes = new ConcurrentDictionary<int, ITCCamera>();
            _inclinometers = new ConcurrentDictionary<int, InclinometerRemoteDevice>();

            //Create default logger.
            _logger = new DefaultLogger(true);
            _logger?.Information("Controller created.");

            //Create notify logger and start listening.
            NotifyLogger = new NotifyLogger();
            // From here on, the log output of every connector and device that receives
            // NotifyLogger ends up in _logger.
            NotifyLogger.OnLog += OnInternalLogMessage;
        }
        private void OnInternalLogMessage(object sender, LogEventArgs e)
        {
            // Uses whichever _logger is current, so replacing Logger also redirects device log
            // output.
            _logger?.Log(e.Type, e.Level, e.Message, e.Data, e.Exception);
        }

        internal ILogger Logger
        {
            // Recreates a default logger when the field is null, so this getter never returns
            // null.
            get
            {
                if (_logger is null)
                {
                    _logger = new DefaultLogger(true);
                }

                return _logger;
            }
            set
            {
                // Setting null never leaves the field null. An existing default logger is kept,
                // and any other logger is swapped for a new default one.
                if (value is null)
                {
                    if (_logger is DefaultLogger)
                    {
                        return;
                    }

                    _logger?.Information($"Logger will be replaced by default logger?.");
                    _logger = new DefaultLogger(true);
                    return;
                }
                _logger?.Information($"Logger will be replaced.");
                _logger = value;
            }
        }

        internal void Start()
        {
            _logger?.Debug(GetType(), "Controller Start");

            // We'll keep this thread alive all the time until we exit program.
            _running = true;

            // First we load all remote specification, so no time is lost
            foreach (var map in DeviceTypeMapFileControl.GetSavedMaps(_logger))
            {
                // The pairing thread has not started, so no server has reported remotes yet and
                // this only fills _deviceTypeSpecifications. If an id appears twice in the saved
                // maps, the later entry wins, because SpecifyAsType removes the earlier type
                // first.
                SpecifyAsType(map.Id, map.DeviceType);
            }

            // No server is registered yet, so this reaches nobody. ConnectServerDevice repeats the
            // call as each server appears.
            UpdateDois();

            // The thread starts only after the types are loaded, so the first remotes to connect
            // already find their types.
            _scanForServerDevicesLoop.Start();
        }

        // Reads the saved maps on each call rather than the in-memory types, so an id that was
        // specified but never saved is missing here.
        public IEnumerable<int> SavedDevices()
        {
            return DeviceTypeMapFileControl.GetSavedMaps(_logger).Select(x => x.Id);
        }

        public ReadOnlyCollection<DeviceTypeMap> SavedDevicesMap()
        {
            return DeviceTypeMapFileControl.GetSavedMaps(_logger);
        }

        // Writes only ids that are both in devices and currently specified. An id in the set with
        // no type is dropped, and a specified id missing from the set is not written. The list
        // goes to ReplaceDeviceTypeMaps, and then UpdateDois sends the resulting saved ids to
        // every server.
        public void SaveDevices(ISet<int> devices)
        {
            DeviceTypeMapFileControl.ReplaceDeviceTypeMaps(_deviceTypeSpecifications
                .Where(x => devices.Contains(x.Key))
                .Select(x => new DeviceTypeMap { DeviceType = x.Value, Id = x.Key }), _logger);

            UpdateDois();
        }

        // Reads the saved ids back from storage and passes the same list to every registered
        // server. A server registered later gets the list from ConnectServerDevice.
        private void UpdateDois()
        {
            var dois = SavedDevicesMap().Select(x => x.Id).ToList();

            foreach (var serverDevice in _serverDevices.Values)
            {
                serverDevice.SetDoi(dois);
            }
        }

        // Channels outside 1 to 64 are only logged, so 0 or 65 return at once without an
        // exception, whereas an unknown server throws ArgumentOutOfRangeException. The server is
        // matched by GetConfigId, not by the dictionary key, and the first match found is used.
        public async Task SetServerDeviceChannelAsync(int channel, int serverDeviceId)
        {
            if (channel > 64 || channel <= 0)
            {
                _logger?.Warning($"Tried to set a server channel ({channel}) that is out of range.");
                return;
            }
            var serverDevice = _serverDevices.Values.FirstOrDefault(x => x.GetConfigId() == serverDeviceId);

            if (serverDevice is null)
            {
                throw new ArgumentOutOfRangeException(nameof(serverDeviceId),
                    $"Attempted to set channel for server {serverDeviceId}, but it was not found");
            }

            await serverDevice.SetChannelAsync(channel);
        }

        // Tries the inclinometer object first, then the camera object, then any connected remote
        // without a typed device. nrOfChangeRequests repeats the request: 3 sends it three times,
        // 0 sends nothing, and a negative value makes Enumerable.Range throw. Out-of-range
        // channels are ignored as in SetServerDeviceChannelAsync.
        public async Task SetRemoteDeviceChannelAsync(int remoteDeviceId, int channel, int nrOfChangeRequests = 1)
        {
            if (channel > 64 || channel <= 0)
            {
                _logger?.Warning($"Tried to set a server channel ({channel}) that is out of range.");
                return;
            }

            // Check if it's an inclinometer to change channel on
            if (_inclinometers.TryGetValue(remoteDeviceId, out InclinometerRemoteDevice inclinometer))
            {
                foreach (var _ in Enumerable.Range(1, nrOfChangeRequests))
                {
                    await inclinometer.ChangeChannel(channel);
                }

                return;
            }

            // Check if it's a camera to change channel on
            if (_cameras.TryGetValue(remoteDeviceId, out var camera))
            {
                foreach (var _ in Enumerable.Range(1, nrOfChangeRequests))
                {
                    await camera.ChangeChannel(channel);
                }

                return;
            }

            // If it's none of the specified types then we try and call the inclinometer since it will never be seen in the gui.
            if (!RemoteDevices.ContainsKey(remoteDeviceId))
            {
                return;
            }

            // For a connected remote without a typed device, a temporary inclinometer object is
            // built on that remote's connector. Each request opens it, waits 500 ms, sends the
            // change and closes it, and the using declaration disposes it when the method ends. An
            // id no server reported is ignored without a log line.
            using var device =
                new InclinometerRemoteDevice(RemoteDevices[remoteDeviceId].RemoteDeviceConnector, RemoteDevices[remoteDeviceId].Id, "tmp_device", NotifyLogger);
            foreach (var _ in Enumerable.Range(1, nrOfChangeRequests))
            {
                device.Open();
                await Task.Delay(TimeSpan.FromMilliseconds(500));
                await device.ChangeChannel(channel);
                device.Close();
            }
        }

        // Only remotes with ids above 9 are switched. The request is repeated every 500 ms until
        // none of them is left in RemoteDevices or the token is cancelled, and entries leave that
        // view only through RemoveRemoteDevice. The server is switched only after this loop ends.
        public async Task SwitchChannel(int serverId, int channel, bool switchRemotes, bool switchServer, CancellationToken token)
        {
            if (switchRemotes)
            {
                while (RemoteDevices.Keys.Any(x => x > 9) && !token.IsCancellationRequested)
                {
                    foreach (var remoteId in RemoteDevices.Keys.Where(x => x > 9))
                    {
                        // Each call goes through SetRemoteDeviceChannelAsync, so a remote without
                        // a typed device takes the temporary inclinometer route with its 500 ms
                        // wait.
                        await SetRemoteDeviceChannelAsync(remoteId, channel);
                    }

                    // A cancel during this pause makes Task.Delay throw TaskCanceledException,
                    // which ends the method before the server step. A cancel seen by the while
                    // test instead falls through to the server switch when switchServer is set.
                    await Task.Delay(TimeSpan.FromMilliseconds(500), token);
                }
            }

            if (!switchServer)
            {
                return;
            }

            await SetServerDeviceChannelAsync(channel, serverId);
        }
        
        // The GetChannel calls run immediately, but Select is lazy. The ServerDeviceInformation
        // objects are built from the live dictionary only when the caller enumerates the result,
        // so servers added or removed in between show up.
        public IEnumerable<ServerDeviceInformation> GetConnectedServerDeviceInformation()
        {
            foreach (var kv in _serverDevices)
            {
                // Call to trigger change event if a device is offline.
                kv.Value.GetChannel();
            }

            return _serverDevices.Values.Select(x => new ServerDeviceInformation(x));
        }

        // If GetConfigId matches no server, the result has status false and channel -1; the method
        // does not throw as SetServerDeviceChannelAsync does.
        public ApiParameter<int> GetServerDeviceChannel(int serverDeviceId)
        {
            var serverDevice = _serverDevices.Values.FirstOrDefault(x => x.GetConfigId() == serverDeviceId);

            var status = serverDevice != null;
            var channel = serverDevice != null ? serverDevice.GetChannel() : -1;

            return new ApiParameter<int>(status, channel);
        }
        
        // A read-only view over the live type map, including types that were never saved.
        public IReadOnlyDictionary<int, DeviceType> GetUserDefinedDevices()
        {
            return new ReadOnlyDictionary<int, DeviceType>(_deviceTypeSpecifications);
        }

        // Unlike RemoteDevices, this is a copy of the keys taken at the time of the call.
        public IReadOnlyList<int> GetConnectedRemoteDeviceIds()
        {
            return new List<int>(_remoteDevices.Keys);
        }

        // Removes any earlier type for the id before adding the new one, which keeps Add from
        // throwing on a duplicate key. Example: remote 0x20 is connected and unspecified;
        // SpecifyAsType(0x20, Camera) stores the type, builds a camera and drops the unspecified
        // entry. A later SpecifyAsType(0x20, Inclinometer) first removes the camera and returns
        // 0x20 to _unspecifiedRemotes, then builds an inclinometer from it.
        public void SpecifyAsType(int id, DeviceType type)
        {
            RemoveTypeSpecification(id);
            _logger?.Information($"Adding device type specification for id: {id:X8} type: {type}");
            _deviceTypeSpecifications.Add(id, type);

            // A remote that is not connected, or already has a typed device, only gets its type
            // recorded. OnRemoteDeviceDeviceConnected builds the device when the remote connects.
            if (!_unspecifiedRemotes.ContainsKey(id))
            {
                return;
            }

            // A type other than Camera or Inclinometer builds nothing, yet the remote still leaves
            // the unspecified list below.
            switch (type)
            {
                case DeviceType.Camera:
                    CreateCamera(_unspecifiedRemotes[id]);
                    break;
                case DeviceType.Inclinometer:
                    CreateInclinometer(_unspecifiedRemotes[id]);
                    break;
            }
            // The entry is taken out only after the switch, because CreateCamera and
            // CreateInclinometer read the connection info from it.
            _unspecifiedRemotes.Remove(id);
        }

        // Undoes an earlier SpecifyAsType for one id. It tears down the typed device, if one
        // exists, and returns its remote to _unspecifiedRemotes so that the new type can be built
        // from it. When no device was built, for instance because the remote is not connected,
        // only a debug line is logged, and the stored type is removed either way.
        private void RemoveTypeSpecification(int id)
        {
            if (!_deviceTypeSpecifications.TryGetValue(id, out var devType))
            {
                return;
            }
            _logger?.Information($"Removing old device type specification for id {id:X8}");
            switch (devType)
            {
                case DeviceType.Camera:
                    if (!TryRemoveCamera(id))
                    {
                        _logger?.Debug(GetType(), $"Failed to remove camera {id:X8} when new specification was added");
                    }
                    else
                    {
                        _unspecifiedRemotes.Add(id, _remoteDevices[id]);
                    }
                    break;
                case DeviceType.Inclinometer:
                    if (!TryRemoveInclinometer(id))
                    {
                        _logger?.Debug(GetType(), $"Failed to remove inclinometer {id:X8} when new specification was added");
                    }
                    else
                    {
                        _unspecifiedRemotes.Add(id, _remoteDevices[id]);
                    }
                    break;
            }
            _deviceTypeSpecifications.Remove(id);
        }

        // Only clears the flag without joining the thread, so the thread may still be in a pass or
        // in its two-second sleep when this returns.
        private void StopDeviceScanning()
        {
            _logger?.Debug(GetType(), "Stopping device scan");
            _running = false;
        }

        // Closes and disposes every server, then empties the server map. No disconnect events are
        // raised and the remote, camera and inclinometer maps are left as they are; any camera or
        // inclinometer still held produces a warning.
        private void DisconnectAllDevices()
        {
            //First we'll close the device radioModules so no new devices will apear
            _logger?.Debug(GetType(), "Disconnecting all devices...");
            foreach (var kv in _serverDevices.Values)
            {
                kv.Close();
                kv.Dispose();
            }

            // Then we clear the list of radioModules
            _serverDevices.Clear();

            if (_cameras.Count > 0)
            {
                NotifyLogger.Warning($"All remote cameras should have been disconnected by now");
            }

            if (_inclinometers.Count > 0)
            {
                NotifyLogger.Warning($"All remote inclinometers should have been disconnected by now");
            }
        }

        // Each pass runs three steps in order: it connects servers that appeared in the connector
        // lists, disconnects servers that left them, and then disconnects servers failing the
        // alive check. A server connected in this pass is still inside its ten-second grace when
        // the alive check runs.
        private void ServerDevicePairingLoop()
        {
            while (_running)
            {
                try
                {
                    // Connection part
                    var connectIds = CheckForNewServerDevices();
                    foreach (var newServerDevice in connectIds)
                    {
                        ConnectServerDevice(newServerDevice);
                    }

                    // We check if any Devices are to be "disappeared"
                    var disconnectIds = CheckForOldServerDevices();
                    foreach (var deviceToBeRemoved in disconnectIds)
                    {
                        DisconnectServerDevice(deviceToBeRemoved);
                    }

                    //The given server does not respond any more, so we need to disconnect
                    var deadDevices = CheckForDeadDevices();
                    foreach (var deadDevice in deadDevices)
                    {
                        DisconnectServerDevice(deadDevice);
                    }

                    // The sleep sits inside the try, so after an exception the next pass starts at
                    // once without the two-second pause.
                    Thread.Sleep(_serverPairingUpdateSpeed);
                }
                catch (Exception ex)
                {
                    // The message and stack trace, plus those of one level of inner exception, are
                    // logged and the loop carries on. Steps of the failing pass that did not run
                    // are simply done on the next pass.
                    var exceptionMessage = $"{nameof(ServerDevicePairingLoop)}: " + ex.Message + " " + ex.StackTrace;

                    if (ex.InnerException != null)
                    {
                        exceptionMessage += " -> inner:" + ex.InnerException.Message + " " + ex.InnerException.StackTrace;
                    }

                    _logger?.Error(GetType(), exceptionMessage);
                }
            }
        }

        // Returns the reported servers minus the known ones. If the lists hold A, B and C and
        // _serverDevices holds A, the result is B and C. The other two connector lists are merged
        // into the main static list first.
        private IList<FtdiServerDeviceId> CheckForNewServerDevices()
        {
            var connectorDevices = FtdiServerDeviceConnector.StaticDevicesList;

            var connectorUdpSimDevices = UdpServerDeviceConnector.StaticDeviceList;

            if (connectorUdpSimDevices.Count > 0)
            {
                // UnionWith adds to the set StaticDevicesList keeps, so the connectors see these servers too.
                connectorDevices.UnionWith(connectorUdpSimDevices);
            }
            
            var connectorNordicUartDevices = NordicUartServerDeviceConnector.StaticDeviceList;

            if (connectorNordicUartDevices.Count > 0)
            {
                connectorDevices.UnionWith(connectorNordicUartDevices);
            }

            var controllerDevices = _serverDevices.Keys;

            //Compute all new devices
            var newDevices = connectorDevices.Where(x => controllerDevices.Contains(x) == false).ToList();

            return newDevices;
        }

        // A server whose description lacks the required prefix, or whose serial number is blank,
        // is logged and skipped without being registered. The next pass therefore sees it as new
        // again and logs it every two seconds.
        private void ConnectServerDevice(FtdiServerDeviceId serverDeviceInformation)
        {
            //We dont connect to FTDI devices that make no sense :)
            if (!serverDeviceInformation.Description.StartsWith(Description))
            {
                _logger?.Information($"ServerDevice to be connected ({serverDeviceInformation}) is not a {Description}, will not try to connect.");
                return;
            }

            if (string.IsNullOrWhiteSpace(serverDeviceInformation.SerialNumber))
            {
                _logger?.Information($"ServerDevice to be connected ({serverDeviceInformation}) has no serial number, will not try to connect.");
                return;
            }

            _logger?.Information($"ServerDevice to be connected: {serverDeviceInformation}");
            var connector = new FtdiServerDeviceConnector(serverDeviceInformation, NotifyLogger);
            IServerDevice serverDevice;

            // The implementation is picked by the first matching text, checked in this order, so a
            // description containing two of the texts gets the earlier branch. The second and
            // third branches open a connector of their own. The connector built above is then used
            // only for its ConnectedChanged subscription.
            if (serverDeviceInformation.Description.Contains("DNT"))
            {
                serverDevice = new DNTServerDevice(connector, NotifyLogger);
            }
            else if (serverDeviceInformation.Description.Contains("Simulator"))
            {
                var udpConnector = new UdpServerDeviceConnector(NotifyLogger);
                udpConnector.Open();
                serverDevice = new UdpServerDevice(udpConnector, NotifyLogger);
            }
            else if (serverDeviceInformation.Description.Contains("NordicUart"))
            {
                var nrfConnector = new NordicUartServerDeviceConnector(NotifyLogger);
                nrfConnector.Open();
                serverDevice = new NordicUartServerDevice(nrfConnector, NotifyLogger);
            }
            else
            {
                serverDevice = new WITServerDevice(connector, NotifyLogger);
            }

            // Recording the time starts the ten-second grace in ServerIsStillAliveCheck.
            _connectTimes[serverDeviceInformation]= DateTime.Now;
            _serverDevices.Add(serverDeviceInformation, serverDevice);

            // Handlers are attached before Open, so remote events raised while opening reach the
            // controller.
            serverDevice.RemoteDeviceConnected += OnRemoteDeviceDeviceConnected;
            serverDevice.RemoteDeviceDisconnected += OnRemoteDeviceDeviceDisconnected;
            serverDevice.ServerChannelChanged += ServerChannelChanged;
    
            serverDevice.Open();
            // Subscribed after Open, so a change raised during Open does not reach this handler.
            connector.ConnectedChanged += OnServerDeviceConnectorConnectedChange;

            // Sends the saved ids to all servers, including the new one.
            UpdateDois();
        }
        // Handles only the first change notification per connector: it unsubscribes straight away,
        // raises OnServerDeviceConnectedChange on Connected and otherwise disconnects the server.
        // A sender of another type, or one whose id is no longer registered, is ignored. Later
        // losses are left to the pairing loop's checks.
        private void OnServerDeviceConnectorConnectedChange(object sender, ConnectedChangeType arg)
        {
            if (!(sender is FtdiServerDeviceConnector connector) || !_serverDevices.ContainsKey(connector.Id))
            {
                return;
            }
            var serverDevice = _serverDevices[connector.Id];
            connector.ConnectedChanged -= OnServerDeviceConnectorConnectedChange;
            if (arg == ConnectedChangeType.Connected)
            {
                OnServerDeviceConnectedChange?.Invoke(serverDevice, ConnectedChangeType.Connected);
                return;
            }
            
            DisconnectServerDevice(connector.Id);
        }

        // The reverse difference: servers the controller holds that no connector list reports any
        // more. With known servers A and B and lists holding only B, the result is A.
        private IList<FtdiServerDeviceId> CheckForOldServerDevices()
        {
            var controllerDevices = _serverDevices.Keys;
            
            var connectorDevices = FtdiServerDeviceConnector.StaticDevicesList;

            var connectorUdpSimDevices = UdpServerDeviceConnector.StaticDeviceList;

            if (connectorUdpSimDevices.Count > 0)
            {
                connectorDevices.UnionWith(connectorUdpSimDevices);
            }
            
            var connectorNordicUartDevices = NordicUartServerDeviceConnector.StaticDeviceList;

            if (connectorNordicUartDevices.Count > 0)
            {
                connectorDevices.UnionWith(connectorNordicUartDevices);
            }

            var oldDevicesMissingFromConnector = controllerDevices.Where(x => connectorDevices.Contains(x) == false).ToList();

            return oldDevicesMissingFromConnector;

        }

        // Keys of a ConcurrentDictionary is a snapshot, so servers removed or added during the
        // loop do not break the enumeration.
        private IList<FtdiServerDeviceId> CheckForDeadDevices()
        {
            var deadDevices = new List<FtdiServerDeviceId>();
            foreach (var key in _serverDevices.Keys)
            {
                if (!ServerIsStillAliveCheck(key))
                {
                    deadDevices.Add(key);
                }
            }
            return deadDevices;
        }

        // Server ids below 10 always count as alive. Other servers count as alive for their first
        // ten seconds after connecting: connected at T and checked at T+4 s gives 4, which is
        // under 10, so alive. After that they stay alive only while IsOpen returns true.
        private bool ServerIsStillAliveCheck(FtdiServerDeviceId serverDeviceId)
        {
            if (serverDeviceId.Id < 10)
            {
                return true;
            }
            // An id missing from the map counts as dead and is logged as a warning.
            if (!_serverDevices.ContainsKey(serverDeviceId))
            {
                _logger.Warning($"{nameof(ServerIsStillAliveCheck)} was called for an unregistered server: {serverDeviceId}");
                return false;
            }
            var serverDevice = _serverDevices[serverDeviceId];
            if (ConnectionTime(serverDeviceId).TotalSeconds < 10)
            {
                // The connection can't have been up for less than this amount of time, don't expect a reply
                return true;
            }
            if (!serverDevice.IsOpen())
            {
                _logger?.Debug(GetType(), $"{nameof(ServerIsStillAliveCheck)} connection for {serverDevice} is not open, server is not alive");
                return false;
            }
            return true;
        }

        // With no recorded time, FirstOrDefault yields DateTime.MinValue, so the span is huge and
        // the grace period counts as over.
        private TimeSpan ConnectionTime(FtdiServerDeviceId id)
        {
            var startTime =
                _connectTimes.Where(kv => kv.Key == id).
                    Select(kv => kv.Value).FirstOrDefault();
            return DateTime.Now - startTime;
        }
        

        // The server first drops every remote it reports from GetRemoteIds(true). The controller
        // then removes its own entries for remotes on that server, detaches its handlers and
        // unregisters the server. It raises OnServerDeviceConnectedChange and disposes the server
        // last, so handlers of that event receive an object not yet disposed.
        private void DisconnectServerDevice(FtdiServerDeviceId serverDeviceId)
        {
            _logger?.Information($"ServerDevice to be disconnected: [id:{serverDeviceId.Id:X8} seriesNr:{serverDeviceId.SerialNumber} description:{serverDeviceId.Description}");
            if (!_serverDevices.ContainsKey(serverDeviceId))
            {
                _logger?.Debug(GetType(), $"{nameof(Controller)}.{nameof(DisconnectServerDevice)} Disconnecting server device not found in device list");
            }
            var serverDevice = _serverDevices[serverDeviceId];
            if (serverDevice is null)
            {
                _logger?.Warning($"ServerDevice to be disconnected: [id:{serverDeviceId.Id:X8}] No such radioModule to disconnect?");
                return;
            }

            // First check if any remotes have the device saved in it's device id list

            var removeIds = serverDevice.GetRemoteIds(true);
            // First remote another remote device from our device id list we will disconnect.
            foreach (var removeId in removeIds)
            {
                serverDevice.DisconnectRemoteDevice(removeId);
            }

            // Remove all remote devices for the server device that is due to be disconnected
            RemoveRemotesForServerDevice(serverDevice);

            // Then remove connections
            serverDevice.RemoteDeviceConnected -= OnRemoteDeviceDeviceConnected;
            serverDevice.RemoteDeviceDisconnected -= OnRemoteDeviceDeviceDisconnected;
            serverDevice.ServerChannelChanged -= ServerChannelChanged;

            _serverDevices.Remove(serverDeviceId);
            _logger?.Information($"ServerDevice disconnected: id:{serverDeviceId.Id:X8}");
            
            // Send Event about server device remove
            OnServerDeviceConnectedChange?.Invoke(serverDevice, ConnectedChangeType.Disconnected);
            serverDevice.Dispose();
        }

        // Takes a list copy of the matching ids first, because RemoveRemoteDevice deletes from
        // _remoteDevices while the loop runs. Remotes are matched by Equals on the server object
        // stored with each remote.
        private void RemoveRemotesForServerDevice(IServerDevice serverDevice)
        {
            // Get new copy as dict will change over time, if new remote connects etc.
            var remotesAssignedToServer = _remoteDevices.Where(x => x.Value.Server.Equals(serverDevice)).
                Select(x => x.Key).ToList();
            
            foreach (var remoteId in remotesAssignedToServer)
            {
                RemoveRemoteDevice(remoteId);
            }
        }

        // Only server devices can remove a remote; any other sender is ignored after the log line.
        private void OnRemoteDeviceDeviceDisconnected(object sender, RemoteRadioEventArgs e)
        {
            _logger?.Information($"Remote tries to disconnect: {e.Id:X8}");
            if (sender is not IServerDevice )
            {
                return;
            }

            RemoveRemoteDevice(e.Id);
        }

        private void OnRemoteDeviceDeviceConnected(object sender, RemoteRadioEventArgs e)
        {
            if (sender is not IServerDevice)
            {
                return;
            }

            var deviceInfo = e.RemoteDeviceInfo;

            _logger?.Information($"Remote ({deviceInfo}) tries to connect");

            // A remote already present with equal info is ignored, so a repeated report changes
            // nothing.
            if (_remoteDevices.ContainsKey(deviceInfo.Id))
            {
                if (_remoteDevices[deviceInfo.Id].Equals(deviceInfo))
                {
                    _logger?.Information($"This device is already connected {deviceInfo}, abort connect sequence");
                    return;
                }

                _logger?.Information($"A device with same Id is already connected, but this ({deviceInfo}) is different. Removes old ({_remoteDevices[deviceInfo.Id]}) and continue connect sequence");

                // A remote with the same id but different info is removed first. That raises a
                // Disconnected event for the old info before the new info is stored and connected.
                RemoveRemoteDevice(deviceInfo.Id);
            }

            //Add it to the list of active remote radioModules
            _remoteDevices[deviceInfo.Id] = e.RemoteDeviceInfo;


            // The stored type decides what gets built. With no stored type, ids above 9 get a
            // probing camera object, and every such remote ends up in _unspecifiedRemotes.
            if (IsCamera(deviceInfo))
            {
                CreateCamera(deviceInfo);
                return;
            }

            if (IsInclinometer(deviceInfo))
            {
                CreateInclinometer(deviceInfo);
                return;
            }

            //Case remote device type cannot be identified, we will try and detect the device type by using the camera. 
            if (deviceInfo.Id > 9)
            {
                // Only one probe per remote id is kept, so a repeated connect does not start a
                // second one.
                if (_autoDetectRemotes.ContainsKey(deviceInfo.Id))
                {
                    return;
                }

                // The probe runs in Idle mode and reports the type through DeviceTypeDetected,
                // which OnDeviceTypeDetected handles.
                var newDevice = new CameraRemoteDevice(deviceInfo.RemoteDeviceConnector, deviceInfo.Id,
                    "autoDetectDeviceObject", NotifyLogger);
                newDevice.Open();
                newDevice.WantedMode = CameraModeType.Idle;
                newDevice.DeviceTypeDetected += OnDeviceTypeDetected;
                _autoDetectRemotes.Add(deviceInfo.Id, newDevice);
                _logger?.Debug(GetType(), $"Created auto detect device {deviceInfo.Id:X6}");
            }
            _logger?.Debug(GetType(), $"connecting remote {deviceInfo} is unspecified.");

            //Add the info to our remote device id list so we can use else where to specify the remote radioModule type.
            if (_unspecifiedRemotes.ContainsKey(deviceInfo.Id))
            {
                // An id already unspecified returns here, so the Unknown connect event is raised
                // once per id until the id is specified or removed.
                return;
            }
            _unspecifiedRemotes.Add(deviceInfo.Id, deviceInfo);

            // Notify machine trying to connect
            OnRemoteDeviceConnectedChange?.Invoke(this, new RemoteConnectedChangedEventArgs(ConnectedChangeType.Connected, deviceInfo, DeviceType.Unknown));
        }

        // Maps the probe's code to a type: 0 is Inclinometer, 1 is Camera, and any other value is
        // ignored. Because this is an async void handler, an exception thrown after the await
        // cannot be caught by the code that raised the event.
        private async void OnDeviceTypeDetected(object sender, int e)
        {
            var type = DeviceType.Unknown;
            if (!(sender is RemoteDevice radioModule))
            {
                return;
            }

            switch (e)
            {
                case 0:
                    type = DeviceType.Inclinometer;
                    break;
                case 1:
                    type = DeviceType.Camera;
                    break;
            }

            if (type == DeviceType.Unknown)
            {
                return;
            }

            var id = radioModule.Id;

            // The probe is released first, and only when one was released does the handler wait
            // two seconds before SpecifyAsType builds the typed device on the same remote
            // connector. If the remote has left _unspecifiedRemotes by then, only the type is
            // recorded. The detected type stays in memory until SaveDevices writes it.
            if (DisposeAutoDetectDevice(id))
            {
                await Task.Delay(TimeSpan.FromSeconds(2));
            }

            _logger?.Debug(GetType(), $"DEVICE WAS AUTO DETECTED AS A {type}");

            SpecifyAsType(id, type);
        }

        /// <summary>
        /// Lets go of the temporary object that detects a remote's device type: it is unsubscribed,
        /// closed, disposed and taken off the auto-detect list. False when the remote has none.
        /// </summary>
        private bool DisposeAutoDetectDevice(int id)
        {
            // Only CameraRemoteDevice probes are released; anything else stored under the id is
            // left in place and false is returned.
            if (!(_autoDetectRemotes.TryGetValue(id, out var probe) && probe is CameraRemoteDevice client))
            {
                return false;
            }

            client.DeviceTypeDetected -= OnDeviceTypeDetected;
            client.Close();
            client.Dispose();

            _autoDetectRemotes.Remove(id);
            return true;
        }




        // Tears down everything held for one remote: its typed device, probe and unspecified
        // entry. It raises the Disconnected event with the stored info and deletes the info only
        // afterwards, so event handlers can still find the remote in RemoteDevices. An id that was
        // never registered is only logged.
        private void RemoveRemoteDevice(int remoteDeviceId)
        {
            if (!_remoteDevices.TryGetValue(remoteDeviceId, out var deviceInfo))
            {
                // If the device cannot be removed, then something is wrong, Log this and return
                _logger?.Warning($"Remote ({remoteDeviceId:X8}) tried to disconnect but was not previously registered!");
                return;
            }


            // removedType changes only when a removal fails; for example, a camera that
            // TryRemoveCamera cannot remove is reported as Camera. After a successful removal the
            // event carries Unknown.
            DeviceType removedType = DeviceType.Unknown;

            if (IsCamera(deviceInfo))
            {
                if (!TryRemoveCamera(remoteDeviceId))
                {
                    _logger?.Warning($"Could not remove camera {remoteDeviceId:X8}");
                    removedType = DeviceType.Camera;

                }
            }

            if (IsInclinometer(deviceInfo))
            {
                if (!TryRemoveInclinometer(remoteDeviceId))
                {
                    _logger?.Warning($"Could not remove inclinometer {remoteDeviceId:X8}");
                    removedType = DeviceType.Inclinometer;
                }
            }

            DisposeAutoDetectDevice(remoteDeviceId);

            if (_unspecifiedRemotes.ContainsKey(remoteDeviceId))
            {
                _unspecifiedRemotes.Remove(remoteDeviceId);
            }

            OnRemoteDeviceConnectedChange?.Invoke(this, new RemoteConnectedChangedEventArgs(ConnectedChangeType.Disconnected, _remoteDevices[remoteDeviceId], removedType));
            _remoteDevices.Remove(remoteDeviceId);
        }

        // True only when the id's stored type is Camera; it does not check whether a camera object
        // exists.
        private bool IsCamera(RemoteDeviceInfo deviceInfo)
        {
            return (_deviceTypeSpecifications.ContainsKey(deviceInfo.Id) &&
                _deviceTypeSpecifications[deviceInfo.Id] ==
                DeviceType.Camera);
        }

        private bool IsInclinometer(RemoteDeviceInfo deviceInfo)
        {
            return (_deviceTypeSpecifications.ContainsKey(deviceInfo.Id) &&
                _deviceTypeSpecifications[deviceInfo.Id] ==
                DeviceType.Inclinometer);
        }

        // Returns without raising an event when a camera already exists for the id. The
        // description marks remotes of a UdpServerDevice as simulated. The device is opened, set
        // to Idle, and has its message, status and charger events wired before it is registered
        // and announced.
        private void CreateCamera(RemoteDeviceInfo deviceInfo)
        {
            if (_cameras.ContainsKey(deviceInfo.Id))
            {
                _logger?.Debug(GetType(), $"Ignored created camera {deviceInfo.Id:X8}, already created");
                return;
            }

            var desc = deviceInfo.Server is UdpServerDevice ? $"simulated camera" : $"camera";

            var device = new CameraRemoteDevice(deviceInfo.RemoteDeviceConnector, deviceInfo.Id, desc, NotifyLogger);
            device.Open();

            device.WantedMode = CameraModeType.Idle;

            device.NewCameraMessage += OnNewCameraMessage;
            device.StatusUpdated += OnNewStatusMessage;
            device.BatteryChargerStatusUpdate += OnNewBatteryChargerStatusMessage;

            _cameras.Add(deviceInfo.Id, device);
            _logger?.Debug(GetType(), $"Created camera {deviceInfo.Id:X8}");

            OnRemoteDeviceConnectedChange?.Invoke(this, new RemoteConnectedChangedEventArgs(ConnectedChangeType.Connected, deviceInfo, DeviceType.Camera));
        }

        // Only CameraRemoteDevice instances can be removed; any other ITCCamera under the id stays
        // and false is returned. The device is disposed without a separate Close, unlike the probe
        // in DisposeAutoDetectDevice.
        private bool TryRemoveCamera(int id)
        {
            if (!_cameras.TryGetValue(id, out var iCamera) || iCamera is not CameraRemoteDevice radio)
            {
                return false;
            }

            radio.NewCameraMessage -= OnNewCameraMessage;
            radio.StatusUpdated -= OnNewStatusMessage;
            radio.BatteryChargerStatusUpdate -= OnNewBatteryChargerStatusMessage;
            radio.Dispose();

            _cameras.Remove(id);
            return true;
        }

        private bool TryRemoveInclinometer(int id)
        {
            // Get the device, Fail if it's not in the list
            if (!_inclinometers.TryGetValue(id, out var device) || device is null)
            {
                return false;
            }

            // Detaches the same three handlers that CreateInclinometer attached, so no controller
            // handler stays on the disposed device.
            device.NewInclinometerMessage -= OnNewInclinometerMessage;
            device.StatusUpdated -= OnNewStatusMessage;
            device.BatteryChargerStatusUpdate -= OnNewBatteryChargerStatusMessage;
            device.Dispose();

            _inclinometers.Remove(id);
            return true;
        }

        // Follows the same steps as CreateCamera, but uses SteerWheel mode and a fixed
        // description. An existing inclinometer for the id is left as it is.
        private void CreateInclinometer(RemoteDeviceInfo deviceInfo)
        {
            if (_inclinometers.ContainsKey(deviceInfo.Id))
            {
                _logger?.Debug(GetType(), $"Ignored created inclinometer {deviceInfo.Id:X8}, already created");
                return;
            }

            var device = new InclinometerRemoteDevice(deviceInfo.RemoteDeviceConnector, deviceInfo.Id, "inclinometer", NotifyLogger);
            device.Open();
            device.WantedMode = InclinometerMode.SteerWheel;
            device.NewInclinometerMessage += OnNewInclinometerMessage;
            device.StatusUpdated += OnNewStatusMessage;
            device.BatteryChargerStatusUpdate += OnNewBatteryChargerStatusMessage;   
            _inclinometers.Add(deviceInfo.Id, device);
            _logger?.Debug(GetType(), $"Created inclinometer {deviceInfo.Id:X8}");

            OnRemoteDeviceConnectedChange?.Invoke(this, new RemoteConnectedChangedEventArgs(ConnectedChangeType.Connected, deviceInfo, DeviceType.Inclinometer));
        }



        // Forwards changes only from server devices, as the server's numeric Id.Id plus the new
        // channel, with the controller as sender.
        private void ServerChannelChanged(object sender, int channel)
        {
            if (sender is IServerDevice serverDevice)
            {
                OnServerChannelChanged?.Invoke(this, (serverDevice.Id.Id, channel));
            }
        }

        // The sender stays the device that raised the message, so subscribers can tell devices
        // apart by sender.
        private void OnNewCameraMessage(object sender, NewRawCameraDataEventArgs args)
        {
            
            OnCameraMessage?.Invoke(sender, args);
        }

        private void OnNewInclinometerMessage(object sender, NewRawInclinometerDataEventArgs args)
        {
            OnInclinometerMessage?.Invoke(sender, args);
        }

        private void OnNewStatusMessage(object sender, NewRawStatusDataEventArgs args)
        {
            OnStatusUpdate?.Invoke(sender, args);
        }

        private void OnNewBatteryChargerStatusMessage(object sender, NewRawBatteryChargerStatusDataEventArgs args)
        {
            OnBatteryChargerStatusUpdate?.Invoke(sender, args);
        }

        // Live read-only views of the camera and inclinometer maps, used by the configuration and
        // calibration members below.
        internal IReadOnlyDictionary<int, ITCCamera> Cameras
        {
            get => new ReadOnlyDictionary<int, ITCCamera>(_cameras);
        }

        internal IReadOnlyDictionary<int, InclinometerRemoteDevice> Inclinometers
        {
            get => new ReadOnlyDictionary<int, InclinometerRemoteDevice>(_inclinometers);
        }

        /// <summary>
        /// Releases all resources used by the <see cref="Controller"/> class
        /// </summary>
        public void Dispose()
        {
            // Clears the loop flag and closes all servers, then waits two seconds, one loop pause,
            // so the pairing thread can see the cleared flag and exit. Only then is the notify
            // logger disposed and the thread aborted if it is still running. Last, the maps and
            // most event fields are set to null.
            Logger?.Debug(GetType(), $"Controller will dispose");
            StopDeviceScanning();
            DisconnectAllDevices();
            Thread.Sleep(TimeSpan.FromSeconds(2));
            NotifyLogger?.Dispose();
            if (_scanForServerDevicesLoop?.IsAlive == true)
            {
                _scanForServerDevicesLoop.Abort();
            }

            // From here on the controller cannot be used again, because any member reading these
            // maps would hit a null reference.
            _serverDevices = null;
            _remoteDevices = null;
            _cameras = null;
            _inclinometers = null;
            _unspecifiedRemotes = null;
            NotifyLogger = null;
            _deviceTypeSpecifications = null;
            OnRemoteDeviceConnectedChange = null;
            OnServerDeviceConnectedChange = null;
            OnServerChannelChanged = null;
            OnCameraMessage = null;
            OnInclinometerMessage = null;
        }

        [FunctionMember]
        public ApiParameter<CameraCalibrationResult> CalibrateInclinometerCamber(InclinometerCalibrationDTO calibrationData, bool performDryRun)
        {
            double changeUp = 0;
            double changeDown = 0;
            // Averages the turned-up and turned-down raw camber and negates the result. For
            // example, 2.0 and 1.0 give -(3.0 / 2) = -1.5, which is passed to the inclinometer
            // with performDryRun and becomes the factor's first value. The result always reports
            // Success, so failures surface only as exceptions.
            var rawAngle = (calibrationData.TurnedUp.Incl.CalcRawCamber() + calibrationData.TurnedDown.Incl.CalcRawCamber()) / 2;
            rawAngle *= -1;
            
            // This throws KeyNotFoundException when the id is not a connected inclinometer. changeUp
            // and changeDown come back through the ref parameters and feed the returned factor.
            _inclinometers[calibrationData.Id].CalibrateInclinometerCamber(rawAngle, ref changeUp, ref changeDown, performDryRun);
            var calibrationFactor = new InclinometerCalibrationFactor(rawAngle, changeUp, changeDown);

            var calibrationResults = new CameraCalibrationResult(DeviceCalibrationResultType.Success,
                $"Calibration completed successfully", incFactor: calibrationFactor);
            return new ApiParameter<CameraCalibrationResult>(true, calibrationResults);
        }

        // Like the camber variant, this throws KeyNotFoundException for an id with no inclinometer
        // object, and it always reports Success. The factor's first value is the delta returned by
        // the device, not an angle computed here.
        [FunctionMember]
        public ApiParameter<CameraCalibrationResult> CalibrateInclinometerSteeringWheel(InclinometerCalibrationDTO calibrationData, bool performDryRun)
        {
            double delta = 0;
            double changeUp = 0;
            double changeDown = 0;

            // The steering wheel calibration uses only the turned-up reading. delta, changeUp and changeDown are
            // filled in through the ref parameters and become the factor's three values.
            _inclinometers[calibrationData.Id].CalibrateInclinometerSteeringWheel(calibrationData.TurnedUp.Incl, ref delta, ref changeUp, ref changeDown, performDryRun);
            var calibrationFactor = new InclinometerCalibrationFactor(delta, changeUp, changeDown);

            var calibrationResults = new CameraCalibrationResult(DeviceCalibrationResultType.Success,
                $"Calibration completed successfully", incFactor: calibrationFactor);
            return new ApiParameter<CameraCalibrationResult>(true, calibrationResults);
        }
        
        
        // Runs every delegate of the configuration, in list order, on each connected camera in ids
        // and logs the text each one returns. Ids without a camera object get a warning and are
        // skipped, and an empty ids array does nothing.
        [FunctionMember]
        public void ApplyCameraConfiguration(CameraConfiguration configuration, params int[] ids)
        {
            foreach (var id in ids)
            {
                if (Cameras.ContainsKey(id))
                {
                    var camera = Cameras[id];
                    foreach (var configMethod in configuration.ConfigurationList)
                    {
                        var message = configMethod.Invoke(camera);
                        NotifyLogger?.Debug(GetType(), $"Configure Camera {id:X8}: {message}");
                    }
                }
                else
                {
                    NotifyLogger?.Warning($"Cannot apply configurations for a camera ({id:X8}) that is not connected");
                }
            }
        }
        
        // Works like ApplyCameraConfiguration, but over the inclinometer objects.
        [FunctionMember]
        public void ApplyInclinometerConfiguration(InclinometerConfiguration configuration, params int[] ids)
        {
            foreach (var id in ids)
            {
                if (!Inclinometers.TryGetValue(id, out var inclinometer))
                {
                    NotifyLogger?.Warning($"Cannot apply configuration for a inclinometer ({id:X8}) that is not connected");
                    continue;
                }
                foreach (var configMethod in configuration.ConfigurationList)
                {
                    var message = configMethod.Invoke(inclinometer);
                    NotifyLogger?.Debug(GetType(), $"Configure Inclinometer {id:X8}: {message}");
                }
            }
        }

        // A null argument throws before anything else; otherwise a new CalibrationController is
        // built per call over the camera map and the notify logger.
        [FunctionMember]
        public async Task<CameraCalibrationResult> CalibrateCameraAsync(CameraCalibrationDTO calibrationData)
        {
            if (calibrationData is null)
            {
                throw new ArgumentNullException(nameof(calibrationData));
            }

            return await new CalibrationController(_cameras, calibrationData, NotifyLogger).CalibrateCameraAsync();
        }

        // Throws ArgumentOutOfRangeException for an id with no camera object, which includes
        // connected remotes not yet typed as Camera. The returned object carries only the AlfaCorr
        // and BetaCorr values.
        [FunctionMember]
        public CameraCalibration GetCurrentCameraCalibration(int cameraId)
        {
            if (!Cameras.ContainsKey(cameraId))
            {
                throw new ArgumentOutOfRangeException(nameof(cameraId));
            }

            var tmpCalib = Cameras[cameraId].GetCurrentCameraCalibration();
            return new CameraCalibration(tmpCalib.AlfaCorr, tmpCalib.BetaCorr);
        }

        // Reads the inclinometer calibration that a camera holds and copies its five values into a
        // new InclinometerCalibration.
        [FunctionMember]
        public InclinometerCalibration GetCurrentCameraInclCalibration(int cameraId)
        {
            if (!Cameras.ContainsKey(cameraId))
            {
                throw new ArgumentOutOfRangeException(nameof(cameraId));
            }

            var tmpCalib = Cameras[cameraId].GetCurrentCameraInclCalibration();
            return new InclinometerCalibration(tmpCalib.Sprim, tmpCalib.Bprim, tmpCalib.ZeroUp, tmpCalib.ZeroDown, tmpCalib.RotateX);
        }

        // Copies the same five values, but from a standalone inclinometer object, and throws for
        // an id that has none.
        [FunctionMember]
        public InclinometerCalibration GetCurrentInclinometerCalibration(int inclinometerId)
        {
            if (!Inclinometers.ContainsKey(inclinometerId))
            {
                throw new ArgumentOutOfRangeException(nameof(inclinometerId));
            }

            var tmpCalib = Inclinometers[inclinometerId].GetCurrentInclinometerCalibration();
            return new InclinometerCalibration(tmpCalib.Sprim,
                                               tmpCalib.Bprim,
                                               tmpCalib.ZeroUp, 
                                               tmpCalib.ZeroDown, 
                                               tmpCalib.RotateX);
        }
    }
}
