/*
 * Owns the Bluetooth link to laser and JBC units. It wraps a BluetoothClass that finds and stores
 * devices, and it opens one shared DistanceLaser and up to two JBC handlers, reporting each
 * connection through DeviceConnected. InitializeService starts a separate thread that searches
 * once and then tries to connect the devices at indices 0 to 2 every two seconds, until
 * StopAutoConnect clears _autoIsOn. Connect, Disconnect and the handlers' Disconnected events keep
 * each device's Connected flag in step with the open handlers. A device's Index picks its JBC
 * slot, EnableUnit and DisableUnit set it, and -1 marks a disabled unit.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using NORVEDEX.Logging.Core;
using CALVENIA.Communication.BluetoothCommunication;
using CALVENIA.Communication.WpfUtility;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Logging;
using Microsoft.Win32;
using System.Windows.Data;

namespace CALVENIA.HomeBase.Services.Bluetooth
{
	public class BluetoothService : AbstractService, IBluetoothService
	{
		private			ILogger									_logger;

        // Events
		public event DeviceConnectedEventHandler				DeviceConnected;
		public event DeviceDisonnectedEventHandler				DeviceDisconnected;
		public event EventHandler								SearchComplete;

		// Bluetooth Units
        private readonly BluetoothClass					        _bluetooth = null;
        /// <summary>
        /// Slots for open JBC handlers, indexed by the device's Index in the stored device list; a
        /// slot stays null until Connect stores a handler for that index.
        /// </summary>
        private readonly JBC[]							        jbcUnits = new JBC[2]; // Track JBC Units
		private DistanceLaser									_distanceLaser = null;
        
		// These are for temp units that we want to keep track of, but don't want
		// It to be considered as part of the service, so that we don't get any exceptions thrown.
		private bool										    _disableDistanceLaser = false;

		// Auto Connect Code
		private Thread										    _autoConnectThread = null;
		/// <summary>
		/// Volatile so that the auto-connect thread sees StopAutoConnect clearing it on the next
		/// pass of its loop.
		/// </summary>
		private volatile bool								    _autoIsOn = false;

        /// <summary> Constructor </summary>
		public BluetoothService()
		{
			_logger = new RotatingLog("BluetoothLog", 
				Properties.Settings.Default.LogDebugMessages, null);
			_bluetooth = new BluetoothClass(_logger);

			// Lets WPF bindings read the device collection while other threads change it, with
			// access coordinated through _bluetooth.Lock.
			BindingOperations.EnableCollectionSynchronization(_bluetooth.Devices, _bluetooth.Lock);
		}

		public override void InitializeService()
		{
			_bluetooth.InitLocalBluetooth();
			_bluetooth.FindComplete += Bluetooth_FindComplete;

			// A thread starts only if a local adapter is found; see StartAutoConnect.
			StartAutoConnect();

			_disableDistanceLaser = false;
			base.InitializeService();
		}

		private void Bluetooth_FindComplete(object sender, EventArgs e)
		{
			// Builds one log line that lists each stored device as Name(Address), then raises
			// SearchComplete with null event args.
			var foundDevices = "Bluetooth devices found: ";
			foreach (var dev in _bluetooth.Devices)
			{
				foundDevices += $"{dev.Name}({dev.Address}) ";
			}
			_logger?.Information(foundDevices);

			SearchComplete?.Invoke(this, null);
		}

		public override void UnloadService()
		{
			// Only clears the flag; the auto-connect thread ends after its current pass and sleep,
			// not at once.
			StopAutoConnect();
			base.UnloadService();
		}

        /// <summary> Gets a Bluetooth device by its name. </summary>
        public BluetoothDevice GetBluetoothDevice(string name)
        {
            return _bluetooth.GetDeviceByName(name);
        }

        /// <summary> Gets a Bluetooth device by an index. </summary>
        public BluetoothDevice GetBluetoothDevice(int index)
        {
            return _bluetooth.GetDeviceByIndex(index);
        }

        /// <summary> Is a Bluetooth device connected? </summary>
        public bool IsConnected(BluetoothDevice device)
        {
	        try
	        {
		        // Laser devices are checked against the single shared DistanceLaser; a null laser
		        // counts as not connected.
		        if (device.OffsetTool)
		        {
			        return _distanceLaser?.IsOpen ?? false;
		        }

		        // Only JBC units already stored by Connect are found here; an unknown address
		        // falls through to false, as does any exception.
		        var jbc = FindAddressInJbcUnits(device.Address);
		        if (jbc != null)
		        {
			        jbc.SendMessage(JBC_Command.NO_OP); // Required to make communications to the unit reliable.
			        return jbc.IsOpen;
		        }
	        }
	        catch { }

	        return false;
        }

        /// <summary> Is the computer in airplane mode? </summary>
        public bool AirplaneMode
        {
            get
            {
                // A missing or non-integer value reads as -1, so only a stored integer 1 returns
                // true.
                var radioState = Registry.GetValue(
                    @"HKEY_LOCAL_MACHINE\SYSTEM\ControlSet001\Control\RadioManagement\SystemRadioState", "", -1) as int? ?? -1;
                return radioState == 1;
            }
        }

        /// <summary> Can a Bluetooth connection be found on the local computer? </summary>
        public bool ComputerHasBluetooth => _bluetooth.InitLocalBluetooth();

        /// <summary> Search for Bluetooth Devices </summary>
        public void Search()
        {
            // Closes every open unit first, so a new search starts with nothing connected.
            DisconnectAll();
            _bluetooth.FindCalveniaBluetoothDevices(true);
        }
        
        /// <summary> Connect to a Bluetooth device </summary>
        public bool Connect(BluetoothDevice device)
        {
            // A null device or empty address fails at once, with no logging and no event.
            if (device == null || device.Address == "")
                return false;

            bool isConnected = false;

            // Laser Tool
            if (device.OffsetTool)
            {
                // Check to see if we are disabling the unit.
                if (_disableDistanceLaser)
                {
                    return false;
                }

                if (_distanceLaser != null)
                {
                    // An already open laser is left alone and isConnected stays false, so this
                    // call returns false and raises no DeviceConnected.
                    if (_distanceLaser.IsOpen == false)
                    {
                        isConnected = _distanceLaser.Open(device.Address);
                        device.Connected = isConnected;

                        _logger?.Information($"Laser Unit reconnect: {device.Name} ({device.Address}) Connected {isConnected}");
                    }
                }
                else
                {
                    // The first laser connection creates the shared handler; later laser devices
                    // reuse it.
                    _distanceLaser = new DistanceLaser(_logger);
                    isConnected = _distanceLaser.Open(device.Address);
                    device.Connected = isConnected;

                    _logger?.Information($"Laser Unit: {device.Name} ({device.Address}) Connected {isConnected}");
                }

                if (isConnected)
                {
                    // Removing before adding keeps a single subscription, however often the unit
                    // reconnects.
                    _distanceLaser.Disconnected -= DistanceLaser_Disconnected;
                    _distanceLaser.Disconnected += DistanceLaser_Disconnected;

                    DeviceConnected?.Invoke(this,
                        new ConnectionArgs
                        {
                            JBChandler = null,
                            DistanceLaserHandler = _distanceLaser,
                            Unit = 1
                        });
                }
            }
            else
            {
                var jbc = FindAddressInJbcUnits(device.Address);
                if (jbc != null)
                {
                    if (jbc.IsOpen == false)
                    {
                        isConnected = jbc.Open(device.Address);
                        device.Connected = isConnected;

                        _logger?.Information($"JBC Unit reconnect: {device.Name} ({device.Address}) Connected {isConnected}");
                    }
                }
                else
                {
                    // A new handler opened here is stored only if the device has an enabled index
                    // below; otherwise it stays open but outside jbcUnits.
                    jbc = new JBC(_logger);
                    isConnected = jbc.Open(device.Address);
                    device.Connected = isConnected;

                    _logger?.Information($"JBC Unit: {device.Name} ({device.Address}) Connected {isConnected}");
                }

                if (isConnected)
                {
                    // The stored device's Index picks the slot: a device with Index 1 goes to
                    // jbcUnits[1] and is reported as Unit 1. Index -1 returns true without storing
                    // the handler or raising DeviceConnected.
                    var index = _bluetooth.GetDeviceByAddress(device.Address).Index;
                    if(index == -1)
                        return isConnected;

                    device.Connected = true;
                    jbc.Disconnected -= Jbc_Disconnected;
                    jbc.Disconnected += Jbc_Disconnected;
                    jbcUnits[index] = jbc;

                    DeviceConnected?.Invoke(this,
                        new ConnectionArgs
                        {
                            JBChandler = jbc,
                            Unit = index
                        });
                }
            }

            return isConnected;
        }

        private void DistanceLaser_Disconnected(object sender, BluetoothMeasuringDevice.ConnectionArgs e)
        {
             // Turns a dropped link into a full Disconnect, so the device's Connected flag is
             // cleared.
             var device = _bluetooth.GetDeviceByAddress(e.Address);
             Disconnect(device);
        }

        private void Jbc_Disconnected(object sender, BluetoothMeasuringDevice.ConnectionArgs e)
        {
             var device = _bluetooth.GetDeviceByAddress(e.Address);
             Disconnect(device);
        }

		/// <summary>
		/// Runs the loop on the calling thread, which blocks until StopAutoConnect is called from
		/// another thread.
		/// </summary>
		public void AutoConnect()
		{
			_autoIsOn = true;
			RunAutoConnect();
		}

		private void RunAutoConnect()
		{
			_bluetooth.FindCalveniaBluetoothDevices(false);

			while (_autoIsOn)
			{
				for (var i = 0; i < 3; i++)
				{
					Connect(_bluetooth.GetDeviceByIndex(i));
				}

				// Checking the flag again skips the sleep when the loop is stopped during the
				// connect pass.
				if(_autoIsOn)
				    Thread.Sleep(2000);
			}
		}

		public void StartAutoConnect()
		{
			_autoIsOn = true;
			// A thread is created only when an adapter exists and no earlier thread is still
			// alive, so repeated calls never run two loops; the flag is set even when no thread
			// starts.
			if(ComputerHasBluetooth && 
			  (_autoConnectThread == null || _autoConnectThread.IsAlive == false))
			{
				_autoConnectThread = new Thread(RunAutoConnect)
				{
					Name = "CALVENIA.HomeBase.Services.Bluetooth AutoConnect"
				};
				_autoConnectThread.Start();
			}
		}

		public void StopAutoConnect()
		{
			_autoIsOn = false;
		}

        public void Disconnect(BluetoothDevice device)
        {
            // Exceptions are swallowed; if Close throws, the device's Connected flag is left as it
            // was.
            try
            {
                if (device == null || device.Address == "")
                    return;

                if (device.OffsetTool)
                {
                    _distanceLaser?.Close();
                }
                else
                {
                    // The closed handler stays in its slot, so a later Connect for that address
                    // reopens it.
                    FindAddressInJbcUnits(device.Address)?.Close();
                }

                device.Connected = false;
            }
            catch { }
        }

        public void DisconnectAll()
        {
            for (int i = 0; i < 3; i++)
            {
                this.Disconnect(_bluetooth.GetDeviceByIndex(i));
            }
        }

        public ObservableCollection<BluetoothDevice> StoredUnits => _bluetooth.Devices;

	    /// <summary> Disable Distance Laser </summary>
	    public bool DisableDistanceLaser
	    {
		    get => _disableDistanceLaser;
		    set => _disableDistanceLaser = value;
	    }

		// Find the JBC Unit by address.
        private JBC FindAddressInJbcUnits(string address)
        {
            foreach (JBC jbc in jbcUnits)
            {
                if (jbc?.Address == address)
                {
                    return jbc;
                }
            }
            return null;
        }

	    public void DisableAllUnits()
	    {
		    foreach (var dev in _bluetooth.Devices)
		    {
			    // Only clears indices; units that are open stay connected.
			    dev.Index = -1;
		    }
	    }

	    public void EnableUnit(string name, int index)
	    {
		    var device = _bluetooth.GetDeviceByName(name);
		    if (device == null) return;

		    // Any other device holding the requested index is disabled and disconnected first, so
		    // each index belongs to at most one device.
		    foreach (var dev in _bluetooth.Devices)
			    if (dev.Index == index)
				    DisableUnit(dev.Name);

			device.Index = index;
	    }

	    public void DisableUnit(string name)
	    {
		    var device = _bluetooth.GetDeviceByName(name);
		    if (device == null) return;
		    device.Index = -1;

		    Disconnect(device);
	    }

	    public bool UnitIsEnabled(string name)
	    {
			var device = _bluetooth.GetDeviceByName(name);
		    return (device != null && device.Index != -1);
	    }

	    public void Save()
	    {
		    _bluetooth.SaveConnections();
	    }

		/// <summary> Get a reference to the JBC Unit </summary>
	    /// <param name="index"> Which unit do you want </param>
		public JBC GetJBCUnit(int index) => jbcUnits[index];

		/// <summary> Get a reference to the Distance Laser Unit </summary>
	    /// <param name="index"> Which unit do you want </param>
	    public DistanceLaser GetDistanceLaserUnit(int index) => _distanceLaser;
    }
}
