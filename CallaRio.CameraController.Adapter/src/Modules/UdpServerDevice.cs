using CallaRio.CameraController.Adapter.CameraPackages.Enums;
using CallaRio.CameraController.Adapter.Connectors;
using CallaRio.CameraController.Adapter.EventArguments;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Interfaces;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Adapter.Simulator;
using CallaRio.CameraController.Adapter.Simulator.Models;
using NORVEDEX.Logging.Core;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace CallaRio.CameraController.Adapter.Modules
{
    public class UdpServerDevice : IServerDevice, IDisposable
    {
        private static int _udpServerIdCounter;
        
        private readonly int _udpServerId;
        
        private readonly ILogger _logger;
        
        private readonly IServerDeviceConnector _connector;
        
        private readonly XmlSerializer _xmlSerializer;
        
        /// <summary>
        /// The map is static, so every server instance shares the same remotes keyed by camera
        /// index. Two servers that see the same index reply through one connector.
        /// </summary>
        public static IDictionary<int, UdpRemoteDeviceConnector> Remotes { get; protected set; } = new ConcurrentDictionary<int, UdpRemoteDeviceConnector>();

        private readonly IDictionary<int, Timer> _connectionTimers;
        private readonly string _instanceId; // Unique GUID-based ID for this instance

        public event EventHandler<int> ServerChannelChanged;
        public string Type => "Simulator";
        private bool _isOpen;


        public UdpServerDevice(IServerDeviceConnector connector, ILogger logger)
        {
            _xmlSerializer = new XmlSerializer(typeof(SimData));
            _logger = logger;
            // The counter is static and is not incremented atomically, so ids are unique only if
            // instances are created one at a time. This number is also what GetConfigId returns.
            _udpServerIdCounter++;
            _udpServerId  = _udpServerIdCounter;
            _connector = connector;
            
            // Generate unique GUID-based ID for this instance
            _instanceId = Guid.NewGuid().ToString("N").Substring(0, 6); // Use first 6 chars of GUID
            
            _isOpen = connector.IsOpen;

            _connector.ConnectedChanged += (sender, args) =>
            {
                // Only the Connected state counts as open; every other change marks this server as
                // closed.
                _isOpen = args == ConnectedChangeType.Connected;
            };
            _connector.NewDataBlock += OnNewConnectorData;
            
            _connectionTimers = new ConcurrentDictionary<int, Timer>();
        }

        public FtdiServerDeviceId Id => _connector.Id;

        public override string ToString()
        {
            return $"[{nameof(DNTServerDevice)} > Id:{GetConfigId():X8} Instance:{_instanceId}(#{_udpServerId}) Identity:{Id}]";
        }

        /// <summary>
        /// The timer for the alarm of connections. Each of the targets needs to periodically send us a status packet.
        /// If, for any reason, this status packet was not available then we need to disconnect the target. But it
        /// has to be periodically controlled with a timer, because the device can restart quickly, if packages are
        /// lost, the device could restart and lose connection at the very end - meaning that the timeout would need
        /// to be very long.
        /// </summary>
        private void UpdateConnectionTimers(IEnumerable<CamData> camDatas)
        {
            foreach (var camData in camDatas)
            {
                if (_connectionTimers.ContainsKey(camData.Index))
                {
                    // Re-arming with a two-second due time and a zero period makes this a one-shot
                    // timer, so each packet pushes the disconnect deadline another two seconds
                    // out.
                    _connectionTimers[camData.Index].Change(TimeSpan.FromSeconds(2), TimeSpan.Zero);
                }
                else
                {
                    // The camera index is the timer state, so the callback knows which remote to
                    // drop. The first packet from an unseen index starts its two-second countdown
                    // here.
                    _connectionTimers[camData.Index] = new Timer(ConnectionTimeoutCallback, camData.Index, TimeSpan.FromSeconds(2), TimeSpan.Zero);
                }
            }
        }

        /// <summary>
        /// This gets called after a device needs to be disconnected. We do not want to disconnect devices that
        /// only take a while and miss a time, that is why we will do it here. If no data was sent from this device for
        /// a period of time, we need to disconnect this device.
        /// </summary>
        private void ConnectionTimeoutCallback(object? state)
        {
            // A timer removed here earlier, or a state that is not an int, ends with only a debug
            // log, so a late callback never disconnects a remote twice.
            if (state is not int deviceId || !_connectionTimers.ContainsKey(deviceId))
            {
                _logger.Debug(GetType(), "Connection timeout for an unknown device.");
                return;
            }
            _logger.Debug(GetType(), $"Remote device with id {deviceId} has not sent any data for a while, will disconnect");
            // The timer is disposed and removed before the disconnect, so a later packet from the
            // same camera creates a fresh timer and a fresh remote.
            _connectionTimers[deviceId].Dispose();
            _connectionTimers.Remove(deviceId);
            DisconnectRemoteDevice(deviceId);
        }
        
        private void OnNewConnectorData(object sender, byte[] data)
        {
            // Each data block must hold one whole XML document in ASCII. A malformed block throws
            // from Deserialize, and nothing in this handler catches it.
            var xmlString = Encoding.ASCII.GetString(data);
            var simData = (SimData)_xmlSerializer.Deserialize(new StringReader(xmlString));
            if (simData is null)
            {
                return;
            }

            // Timers are refreshed for every camera in the packet before any reply is sent, so a
            // remote is kept alive even when no reply is built for it.
            UpdateConnectionTimers(simData.CamDataList);
            
            foreach (var camData in simData.CamDataList)
            {
                // In fact, this connector will always be a UdpRemoteDeviceConnector.
                var connector = GetRemoteConnector(camData.Index); 
                if (connector is not UdpRemoteDeviceConnector udpConnector)
                {
                    continue;
                }
                
                // The reply depends on the package type the remote is currently waiting for. Only
                // the target package uses this camera's data, and any type not listed gets no
                // reply.
                switch (udpConnector.ReturnPackageType)
                {
                    case PackageType.ReadE2Package:
                        connector.SetData(SimulatorDataToByteArray.CreateReadE2Package());
                        break;
                    case PackageType.ReadCamStatusPackage:
                        connector.SetData(SimulatorDataToByteArray.CreateReadCamStatusPackage());
                        break;
                    case PackageType.IdlePackage:
                        connector.SetData(SimulatorDataToByteArray.CreateIdlePackage());
                        break;
                    case PackageType.TargetPackage:
                        connector.SetData(SimulatorDataToByteArray.ConvertCamDataToTargetPackages(camData));
                        break;
                }
            }
            
        }
        
        
        public bool IsOpen()
        {
            return _isOpen;
        }

        public void Open()
        {
        }

        public void Close()
        {
            // Only open remotes are listed, so a remote that is already closed gets no disconnect
            // event here.
            foreach (var id in GetRemoteIds())
            {
                var remote = GetRemoteConnector(id, createNew: false);
                if (remote != null)
                {
                    DisconnectRemoteDevice(remote.Id);
                    // DisconnectRemoteDevice already raised RemoteDeviceDisconnected for this
                    // remote, so subscribers see the event twice for each remote closed here.
                    RemoteDeviceDisconnected?.Invoke(this, new RemoteRadioEventArgs(remote, this));
                }
            }

            _connector.Close();
        }
        
        public int GetChannel()
        {
            return 0;
        }

        public int GetSlots()
        {
            return 0;
        }

        public int GetConfigId()
        {
            return _udpServerId;
        }

        /// <summary>
        /// With includeClosed false, only remotes whose IsOpen is true are returned; passing true
        /// returns every id in the map.
        /// </summary>
        public int[] GetRemoteIds(bool includeClosed = false)
        {
            return Remotes.Values.Where(x => x.IsOpen || includeClosed).Select(x => x.Id).ToArray();
        }

        public Task SetChannelAsync(int channel)
        {
            return Task.CompletedTask;
        }

        public IRemoteDeviceConnector GetRemoteConnector(int id, bool createNew = true)
        {
            if (Remotes.TryGetValue(id, out var remoteDevice))
            {
                return remoteDevice;
            }

            if (createNew)
            {
                var remote = new UdpRemoteDeviceConnector(id, _connector);
                remote.Open();
                Remotes[id] = remote;
                RemoteDeviceConnected?.Invoke(this, new RemoteRadioEventArgs(remote, this));
                return remote;
            }
            
            return null;
        }

        public void DisconnectRemoteDevice(int deviceId)
        {
            if (Remotes.TryGetValue(deviceId, out var remote))
            {
                // The remote is marked disconnected and the event is raised while it is still in
                // the map, and only then is it removed.
                remote.SetDisconnected();
                RemoteDeviceDisconnected?.Invoke(this, new RemoteRadioEventArgs(remote, this));
                Remotes.Remove(deviceId);
            }
        }

        public event EventHandler<RemoteRadioEventArgs> RemoteDeviceConnected;
        public event EventHandler<RemoteRadioEventArgs> RemoteDeviceDisconnected;
        
        #region IDisposable

        public void Dispose()
        {
            _connector?.Dispose();
        }

        public void SetDoi(List<int> dois)
        {
            //nothing to do
        }

        #endregion
    }
}
