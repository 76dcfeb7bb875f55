/*
 * Finds BLE remote units by scanning, connects them as remote connectors and drops them when their
 * keep-alive lapses or they leave the wanted list. Scan results only pass the name filter plus the
 * channel checks, and any address found is saved to persisted data. A one-second timer reopens the
 * server connector, disconnects remotes with no recent keep-alive, and retries connecting every
 * device of interest not yet in Remotes. All these paths share the static Remotes table, guarded
 * by _remotesLock. Open must run before the timer and scanner do anything, and Close stops both.
 */
using NORVEDEX.Logging.Core;
using CALVENIA.BLECommunication;
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using CallaRio.CameraController.Adapter.Connectors;
using CallaRio.CameraController.Adapter.EventArguments;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Interfaces;
using CallaRio.CameraController.Adapter.Models;
using System.Collections.Generic;

namespace CallaRio.CameraController.Adapter.Modules
{
    public class NordicUartServerDevice : IServerDevice, IDisposable
    {
        public string Type { get { return "NordicUart"; } }

        private readonly IServerDeviceConnector _connector;
        private readonly ILogger _logger;

        private JBleScanner _bleScanner;
        private readonly object _remotesLock = new object();
        /// <summary>
        /// Static, so every instance of this class reads and writes one table. It is keyed by the
        /// low 24 bits of a BLE address.
        /// </summary>
        public static IDictionary<int, NordicUartRemoteDeviceConnector> Remotes { get; protected set; } = new Dictionary<int, NordicUartRemoteDeviceConnector>();
        private readonly System.Threading.Timer _connectionTimer;
        /// <summary>
        /// Full BLE addresses picked through SetDoi. The list object is also the lock that guards
        /// it.
        /// </summary>
        private List<ulong> _devices_of_interest = new	List<ulong>();



        public event EventHandler<RemoteRadioEventArgs> RemoteDeviceConnected;
        public event EventHandler<RemoteRadioEventArgs> RemoteDeviceDisconnected;
        public event EventHandler<int> ServerChannelChanged;


        /// <summary>
        /// Logger and persisted radio data are set up before anything else, so the channel and the
        /// known addresses are loaded before any scan or timer callback can read them.
        /// </summary>
        public NordicUartServerDevice(IServerDeviceConnector connector, ILogger logger)
		{
            RadioUtility.Persistance.Logger = logger;
            RadioUtility.Persistance.Load();
			_connector = connector;
            _logger = logger;

            _logger?.Information(string.Format("Created {0}", this));
            _connector.ConnectedChanged += OnConnectorConnectedChanged;
            // The timer is created stopped and only starts ticking once Open calls Change.
            _connectionTimer = new System.Threading.Timer(ConnectionTimer_CallBack);
        }




        public FtdiServerDeviceId Id { get { return _connector.Id; } }

		/// <summary>
		/// Closes the device first, then disposes the timer and connector. After that every open
		/// remote is disconnected, so RemoteDeviceDisconnected still fires for each one before that
		/// event is cleared too.
		/// </summary>
		public void Dispose()
		{
            if (_connector.IsOpen)
                Close();
            _connectionTimer.Dispose();
			_connector?.Dispose();
			RemoteDeviceConnected = null;

            int[] keys = GetRemoteIds(false);

            foreach (int key in keys)
            {
                DisconnectRemoteDevice(key);
            }

            RemoteDeviceDisconnected = null;
        }

     

		private void CloseConnector()
		{
            try
            {
                _connector.SetDTR(false);
                _connector.SetRTS(false);
                _connector.Close();
                _logger?.Debug(GetType(), $"Closed connector for {this}", null);
            }
            catch (Exception err)
            {
                _logger?.Error("Error Closing Connector " + err.Message, err);
            }
        }

		/// <summary>
		/// Unsubscribes itself, so only the first connection change is handled. Throws if the
		/// connector is closed and cannot be opened.
		/// </summary>
		private void OnConnectorConnectedChanged(object sender, ConnectedChangeType e)
		{
            _logger?.Information($"ConnectorConnectedChanged {this} - {e}");
            _connector.ConnectedChanged -= OnConnectorConnectedChanged;
            if (!_connector.IsOpen && !_connector.Open())
                throw new Exception("Could not open the connector");
		}

        private void Scanner_ScanUpdate(object sender, JBleDevice jBleDevice)
		{
            // Only the last two characters of the advertised name are read as the channel,
            // matching the two digits required by the scan filter "GalbeTro[0-9]{2}". A name
            // shorter than two characters would make Substring throw.
            string name = jBleDevice.Name.Substring(jBleDevice.Name.Length - 2);
            int channel;
            if (!int.TryParse(name, out channel))
                return;
            // Only names ending in 62 pass this check, and then only if the persisted channel is
            // also 62.
            if (channel != 62)
                return; // ***** Camera Channel

            if (channel != RadioUtility.Persistance.Data.Channel) // Is Not Device of Interest
                return;



            // The low 24 bits of the address become the remote id, so 0x1122334455 gives 0x334455.
            int id = (int)(jBleDevice.AddressRaw) & 0xffffff;
            lock (_remotesLock)
            {
                if (!Remotes.ContainsKey(id))
                {
                    NordicUartRemoteDeviceConnector connector = new NordicUartRemoteDeviceConnector(id, jBleDevice, this, _logger);
                    // The address is saved before the connect attempt, so it is kept even when
                    // Connect fails.
                    if (!RadioUtility.Persistance.Data.Adresses.Contains(jBleDevice.AddressRaw))
                    {
                        RadioUtility.Persistance.Data.Adresses.Add(jBleDevice.AddressRaw);
                        RadioUtility.Persistance.Save();
                    }
                    // Connect runs while _remotesLock is held. Other scan, timer or disconnect
                    // calls wait until it returns.
                    if (connector.Connect() == true)
                    {
                        Remotes.Add(id, connector);
                        RemoteDeviceConnected?.Invoke(this, new RemoteRadioEventArgs(connector, this));
                        connector.SetConnected();
                        _logger?.Debug(GetType(), $"{this} Remote Connect: {id:X8}", null);
                    }
                }
            }

        }


        /// <summary>
        /// Any earlier scanner is stopped and detached first, so only one scanner ever raises
        /// ScanUpdate into this object.
        /// </summary>
        private void ActivateScanner()
        {
            if (_bleScanner != null)
            {
                _bleScanner.StopScan(false);
                _bleScanner.ScanUpdate -= Scanner_ScanUpdate;
                _bleScanner = null;
            }
            _bleScanner = new JBleScanner(_logger);
            _bleScanner.ScanUpdate += Scanner_ScanUpdate;
            _bleScanner.StartScan(new Regex("GalbeTro[0-9]{2}"), 0);


        }


        public void Open()
		{
            _logger?.Debug(GetType(), $"Open {this}", null);
            ActivateScanner();
            // Remotes is cleared after scanning has started. The table is static, so this also
            // empties it for any other instance.
            Remotes.Clear();
            // The first timer tick comes after 4000 ms, then one every 1000 ms.
            _connectionTimer.Change(4000, 1000);

        }

        public void Close()
        {
            // The timer is stopped first, so a tick cannot reopen the connector while it is being
            // closed. Remotes stay in the table.
            _connectionTimer.Change(Timeout.Infinite, Timeout.Infinite);
            _logger?.Debug(GetType(), $"Trying to close {this}, initiated", null);
            _bleScanner?.StopScan(true);
            CloseConnector();
            _logger?.Debug(GetType(), $"Trying to close {this}, completed", null);
		}

		public bool IsOpen()
        {
            return _connector.IsOpen;
        }



        public int GetChannel()
		{
			return RadioUtility.Persistance.Data.Channel;
		}

		public int GetSlots()
		{
			return 0;// not defined for Nordic
		}


		/// <summary>
		/// Nothing in this method is awaited, so it runs to the end before returning. The new
		/// channel is saved before the scanner restarts, because Scanner_ScanUpdate compares names
		/// against the saved value.
		/// </summary>
		public async Task SetChannelAsync(int channel)
		{
            RadioUtility.Persistance.Data.Channel = channel;
            RadioUtility.Persistance.Save();
            ActivateScanner();
			ServerChannelChanged?.Invoke(this, channel);
		}

		public int GetConfigId()
		{
			return 1234;
		}

		public int[] GetRemoteIds(bool IncludeClosed = false)
		{
			// This locks _remotesLock, as the scan and timer paths do. The array is sized to all
			// entries and then trimmed to the ids actually written.
			lock (_remotesLock)
			{
				int[] result = new int[Remotes.Count];

				int i = 0;
				// When IncludeClosed is true every remote is listed. Otherwise only open ones are.
				foreach (var remote in Remotes.Values.Where(c => c.IsOpen || IncludeClosed))
					result[i++] = remote.Id;
				Array.Resize(ref result, i);
				return result;
			}
		}

		/// <summary>
		/// Does nothing for an unknown id. The disconnect event is raised while the lock is still
		/// held, so its handlers run inside the lock.
		/// </summary>
		public void DisconnectRemoteDevice(int id)
		{
			lock (_remotesLock)
			{
                NordicUartRemoteDeviceConnector remote;
                if (!Remotes.TryGetValue(id, out remote))
					return;

                _logger?.Debug(GetType(), $"{this} Remote Disconnect: {id:X8}", null);
                remote.SetDisconnected();
				remote.Dispose();
				Remotes.Remove(remote.Id);
                RemoteDeviceDisconnected?.Invoke(this, new RemoteRadioEventArgs(remote, this));
            }
		}
	

        private void D_ConnectionStatusChanged(object sender, bool e)
        {
        }

        /// <summary>
        /// If the connector is closed and cannot be reopened, every open remote is dropped and the
        /// rest of this tick is skipped.
        /// </summary>
        private void ConnectionTimer_CallBack(object state)
        {
            if (!_connector.IsOpen)
                if (!_connector.Open())
                {
                    _logger?.Error(GetType(), $"ConnectionTimer_CallBack connector is closed and cannot be opened", null);


                    int[] keys = GetRemoteIds(false);

                    foreach (int key in keys)
                    {
                        DisconnectRemoteDevice(key);
                    }


                    return;
                }

            lock (_remotesLock)
            {
                foreach (var connector in Remotes
                        .Where(connector => connector.Value.IsOpen)
                        .Where(connector => connector.Value.MsSinceKeepAlive > 4000.0).ToList())
                {
                    _logger?.Debug(GetType(), $"Disconnecting remote due to Timeout {connector.Value.Id:X8} from {"ConnectionTimer_CallBack"}", null);
                    DisconnectRemoteDevice(connector.Value.Id);
                }
            }

            lock (_devices_of_interest)
            {
                foreach (ulong device in _devices_of_interest)
                {
                    int id = (int)device & 0xffffff;
                    if (!Remotes.ContainsKey(id))
                    {
                        // Each connect runs on its own task so the timer callback does not wait on
                        // it. A unit still connecting at the next tick can have a second task
                        // started for it. Disconnecting the earlier one before Add keeps the later
                        // connect and avoids a duplicate-key exception.
                        Task.Run(() => {

                            // The device is built from the stored address alone, with an empty
                            // name.
                            JBleDevice dev = new JBleDevice("", device, _logger);

                            NordicUartRemoteDeviceConnector connector = new NordicUartRemoteDeviceConnector(id, dev, this, _logger);
                            if (connector.Connect() == true)
                            {
                                lock (_remotesLock)
                                {
                                    DisconnectRemoteDevice(id);
                                    Remotes.Add(id, connector);
                                    RemoteDeviceConnected?.Invoke(this, new RemoteRadioEventArgs(connector, this));
                                    connector.SetConnected();
                                }
                            }
                        });
                    }
                }
            }
        }


        /// <summary>
        /// Returns the first persisted address whose low 24 bits equal id, or 0 when none does.
        /// </summary>
        private ulong GetAddr(int id)
        {
            foreach (ulong adr in RadioUtility.Persistance.Data.Adresses)
            {
                if ((int)(adr & (ulong)0xFF_FF_FF) == id)
                    return adr;
            }
            return 0;
        }


        /// <summary>
        /// Replaces the wanted list in two steps. Ids with a saved address are added, then every
        /// entry not in the new list is removed and its remote disconnected. An id with no saved
        /// address maps to 0 and is left out, so an empty list removes everything.
        /// </summary>
        public void SetDoi(List<int> dois)
        {
            List<ulong> devices_of_interest = new List<ulong>();

            foreach (int id in dois)
            {
                ulong adr = GetAddr(id);
                if (adr != 0)
                    devices_of_interest.Add(adr);
            }

            lock (_devices_of_interest)
            {
                foreach (ulong device in devices_of_interest)
                {
                    if (!_devices_of_interest.Contains(device))
                        _devices_of_interest.Add(device);
                }
            }

            List<ulong> devices_to_remove = new List<ulong>();

            foreach (ulong device in _devices_of_interest)
            {
                if (!devices_of_interest.Contains(device))
                    devices_to_remove.Add(device);
            }

            lock (_devices_of_interest)
            {
                foreach (ulong device in devices_to_remove)
                {
                    _devices_of_interest.Remove(device);
                    DisconnectRemoteDevice((int)device & 0xffffff);
                }
            }
        }


    }
}
