/*
 * Wraps Windows Bluetooth LE advertisement watching and device access. JBleScanner runs one
 * active-mode watcher at a time. It either collects every named advertiser that passes an optional
 * regex into a list, raising ScanUpdate per new address, or waits for one exact local name and
 * raises SpecificDeviceFound once. A match, a timeout timer, a new scan or a start failure ends
 * the scan through StopScan, which raises ScanDone with the collected list. Each accepted
 * advertiser becomes a JBleDevice, whose constructor blocks while opening the BluetoothLEDevice
 * and which forwards connection changes and handles pairing. JBleUtils answers whether the local
 * adapter and radio can be used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Windows.Devices.Enumeration;
using System.Threading;
using Windows.Devices.Bluetooth.Advertisement;
using NORVEDEX.Logging.Core;
using System.Text.RegularExpressions;

namespace CALVENIA.BLECommunication
{
    /// <summary>
    /// Carries a scan result to ScanDone handlers. Devices is the scanner's own _foundDevices
    /// instance, so a later StartScan clears the list a handler may still hold. Success is the flag
    /// given to StopScan: false only after a failed start.
    /// </summary>
    public class DeviceScanResponseMessage
    {
        public DeviceScanResponseMessage(List<JBleDevice> devices, bool success)
        {
            Devices = devices;
            Success = success;
        }

        public List<JBleDevice> Devices
        {
            get;
            set;
        }

        public bool Success
        {
            get;
            set;
        }
    }

    public class JBleScanner
    {
        #region Private members
        /// <summary>
        /// The running watcher, or null when no scan is active. Both scan methods stop a non-null
        /// watcher first, and StopScan resets it to null.
        /// </summary>
        private BluetoothLEAdvertisementWatcher _leWatcher = null;
        /// <summary>
        /// Devices gathered by StartScan. This list is also the lock object shared by
        /// _leWatcher_Received and GetDevice.
        /// </summary>
        private List<JBleDevice> _foundDevices = new List<JBleDevice>();
        private ILogger _logger;
        private string _specificDevice = "";
        private Timer _scanTimer;
        /// <summary>
        /// Optional name filter. Null accepts every non-empty local name.
        /// </summary>
        private Regex _scanPtrn = null;
        /// <summary>
        /// Set by the first exact match so that later adverts in the same scan return early.
        /// ScanSpecific resets it.
        /// </summary>
        private bool _foundSpecificDevice = false;
        #endregion
        #region Public events
        public event EventHandler<DeviceScanResponseMessage> ScanDone;
        public event EventHandler<JBleDevice> ScanUpdate;
        public event EventHandler<object> SpecificDeviceFound;
        #endregion

        #region Public functions
        public JBleScanner(ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Look for specific device. At first discovery, stop scanning and 
        /// trigger SpecificDeviceFound event
        /// </summary>
        /// <param name="specificDevice"></param>
        /// <param name="timeout"></param>
        public void ScanSpecific( string specificDevice, int timeout = 10000)
        {
            // Like StartScan, this stops an active scan first, which raises ScanDone for it; unlike
            // StartScan, it does not clear _foundDevices. Only adverts whose local name equals
            // specificDevice exactly are acted on.
            if (_leWatcher != null)
            {
                StopScan(true);
            }

            _specificDevice = specificDevice;
            _foundSpecificDevice = false;

            try
            {
                _leWatcher = new BluetoothLEAdvertisementWatcher();
                _leWatcher.ScanningMode = BluetoothLEScanningMode.Active;
                _leWatcher.Received += _leWatcher_ReceivedSpecific;
                _leWatcher.Start();

                // A zero or negative timeout creates no timer, so the watcher runs until a match
                // or an explicit StopScan.
                if (timeout > 0)
                {
                    // First fires after timeout milliseconds (10000 gives 10 s). The 100 ms period
                    // only matters until StopScan disposes this timer.
                    _scanTimer = new Timer((state) =>
                        {
                            StopScan(true);
                        }, null, timeout, 100);
                }
            }
            catch (Exception e)
            {
                _logger.Error("Exception in JBleScanner.StartScan: " + e.Message);
                // Reports Success false through ScanDone, so callers still get a completion event
                // when the watcher cannot start.
                StopScan(false);
            }
        }

        /// <summary>
        /// Start scanning for BLE devices. Optionally use ptrn to select certain devices only 
        /// (e.g. data collectors only)
        /// Timess out after timeout and scanning is stopped. Set timeout to zero or negative to scan forever
        /// </summary>
        /// <param name="ptrn"></param>
        /// <param name="timeout"></param>
        public void StartScan(Regex ptrn = null, int timeout = 10000)
        {
            if (_leWatcher != null)
            {
                // Ends the previous scan, which raises its ScanDone with the old list, before that
                // list is cleared below.
                StopScan(true);
            }

            try
            {
                _foundDevices.Clear();
                _scanPtrn = ptrn;
                _leWatcher = new BluetoothLEAdvertisementWatcher();
                _leWatcher.ScanningMode = BluetoothLEScanningMode.Active;
                // Name filtering and de-duplication by address happen in _leWatcher_Received.
                _leWatcher.Received += _leWatcher_Received;
                _leWatcher.Start();

                if (timeout > 0)
                {
                    _scanTimer = new Timer((state) =>
                        {
                            StopScan(true);
                        }, null, timeout, 100);
                }
            }
            catch (Exception e)
            {
                _logger.Error("Exception in JBleScanner.StartScan: " + e.Message);
                StopScan(false);
            }
        }

        /// <summary>
        /// Stop scanning for BLE devices
        /// </summary>
        /// <param name="state"></param>
        public void StopScan(bool state)
        {
            // Logs the _foundDevices count. After a ScanSpecific run this is the list left from
            // the last StartScan, because ScanSpecific does not fill it.
            _logger?.Information(String.Format("{0} scan complete. No of found devices: {1}", "JBleScanner", _foundDevices.Count));

            if (_scanTimer != null)         { _scanTimer.Dispose(); }
            if (_leWatcher != null)         { _leWatcher.Stop(); }
            
            // Runs on whichever thread called StopScan: the caller, the timer thread, or the
            // watcher callback thread inside the ReceivedSpecific lock.
            ScanDone?.Invoke(this, new DeviceScanResponseMessage(_foundDevices, state));

            // Cleared last so the next StartScan or ScanSpecific sees no active scan.
            _leWatcher = null;
        }

        /// <summary>
        /// Raise SpecificDeviceFound event at first found device with specific name
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void _leWatcher_ReceivedSpecific(BluetoothLEAdvertisementWatcher sender, BluetoothLEAdvertisementReceivedEventArgs args)
        {
            // Serializes adverts so only one can set _foundSpecificDevice. This lock is separate
            // from the _foundDevices lock used by the general scan.
            lock (this)
            {
                if (_foundSpecificDevice) { return; }

                var name = args.Advertisement.LocalName;
                // Exact, case-sensitive comparison with the advertised local name.
                if (_specificDevice == name)
                {
                    _foundSpecificDevice = true;
                    // The scan is stopped and the flag set before the blocking JBleDevice
                    // constructor runs, so adverts arriving meanwhile return early.
                    StopScan(true);

                    JBleDevice newBleDevice = new JBleDevice(name, args.BluetoothAddress, _logger);
                    // Task.Run raises the handlers on a thread-pool thread, so they run outside
                    // the lock and do not delay the watcher callback.
                    var handler = SpecificDeviceFound;
                    Task.Run(() => handler?.Invoke(this, newBleDevice));
                }
            }
        }
        private void _leWatcher_Received(BluetoothLEAdvertisementWatcher sender, BluetoothLEAdvertisementReceivedEventArgs args)
        {
            lock (_foundDevices)
            {
                var name = args.Advertisement.LocalName;
                // Unnamed adverts are dropped before de-duplication, so a device is added from its
                // first advert that carries a name.
                if (name == String.Empty) { return; }

                // De-duplicates by 64-bit address, not by name. Two devices sharing a name are
                // both kept, and a device that later advertises a different name keeps its first
                // one.
                if ( _foundDevices.Exists( x => (x.AddressRaw == args.BluetoothAddress) ) ) { return; }
                if ((_scanPtrn == null) || ( _scanPtrn.IsMatch(name) ))
                { 
                    JBleDevice newBleDevice = new JBleDevice(name, args.BluetoothAddress, _logger);
                    _foundDevices.Add(newBleDevice);
                    // Raised on the watcher thread while the list lock is held. A handler that
                    // calls GetDevice on that same thread re-enters the lock.
                    ScanUpdate?.Invoke(this, newBleDevice);
                }
            }
        }

        /// <summary>
        /// Get JBleDevice from found device list by name
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public JBleDevice GetDevice( string name )
        {
            lock (_foundDevices)
            {
                // Exact name match that returns null when nothing matches. With duplicate names,
                // the earliest added device wins.
                return _foundDevices.FirstOrDefault(x => x.Name == name);
            }
        }
        #endregion
    }

    public partial class JBleDevice
    {
        #region Public members
        /// <summary>
        /// Null when FromBluetoothAddressAsync finds no device. IsPaired and CheckPairing then
        /// return false.
        /// </summary>
        public Windows.Devices.Bluetooth.BluetoothLEDevice BleDevice;
        public string Name
        {
            get;
            private set;
        }
        public ulong AddressRaw
        {
            get;
            private set;
        }
        public string Address
        {
            get
            {
                // Formats the low six bytes most-significant first. For example, on little-endian
                // Windows 0xA1B2C3D4E5F6 gives bytes F6 E5 D4 C3 B2 A1 00 00; taking six and
                // reversing yields A1:B2:C3:D4:E5:F6.
                return String.Join(":", BitConverter.GetBytes(AddressRaw).Take(6).Reverse().Select(b => b.ToString("X2")));
            }
        }
        #endregion
        #region Private members
        /// <summary>
        /// Static, so each constructor overwrites it and every instance logs through the logger of
        /// the most recently created device.
        /// </summary>
        private static ILogger _logger;
        #endregion
        #region Public events
        public event EventHandler<bool> ConnectionStatusChanged;
        #endregion
        #region Public functions
        public JBleDevice( string name, ulong address, ILogger logger)
        {
            _logger = logger;
            Name = name;
            AddressRaw = address;
            // Blocks the calling thread until the lookup completes. During scans this is the
            // watcher callback thread.
            this.BleDevice = Windows.Devices.Bluetooth.BluetoothLEDevice.FromBluetoothAddressAsync(AddressRaw).GetAwaiter().GetResult(); ;

            if (this.BleDevice != null)
            {
                // Only subscribed when a device was obtained, so a device with a null BleDevice
                // never raises ConnectionStatusChanged.
                this.BleDevice.ConnectionStatusChanged += _leDevice_ConnectionStatusChanged;
            }
        }

        public async Task UnpairAsync()
        {
            await BleDevice.DeviceInformation.Pairing.UnpairAsync();
        }

        public bool IsPaired()
        {
            if (BleDevice == null) { return false; }
            if (BleDevice.DeviceInformation == null) { return false; }

            return BleDevice.DeviceInformation.Pairing.IsPaired;
        }

        private void _leDevice_ConnectionStatusChanged(Windows.Devices.Bluetooth.BluetoothLEDevice sender, object args)
        {
            // Maps the two connection states to true for connected and false for disconnected.
            switch (sender.ConnectionStatus)
            {
                case Windows.Devices.Bluetooth.BluetoothConnectionStatus.Disconnected:
                    ConnectionStatusChanged?.Invoke(this, false);
                    break;

                case Windows.Devices.Bluetooth.BluetoothConnectionStatus.Connected:
                    ConnectionStatusChanged?.Invoke(this, true);
                    break;
            }
        }

        /// <summary>
        /// Check if device is already paired, or succeed in paring
        /// </summary>
        public bool CheckPairing()
        {
            // Pairing ceremonies offered to Windows. The PairingRequested handler attached below
            // must answer whichever kind is requested.
            const DevicePairingKinds pairingKinds = DevicePairingKinds.ConfirmOnly | DevicePairingKinds.ProvidePin;

            if (BleDevice == null) { return false; }
            if (BleDevice.DeviceInformation == null) { return false; }

            // Check if already paired
            if (BleDevice.DeviceInformation.Pairing.IsPaired)
            {
                _logger?.Debug(BleDevice.DeviceInformation.Name + " Already paired, Pairing OK");
                return true;
            }

            // Check device can be paired
            if (!BleDevice.DeviceInformation.Pairing.CanPair)
            {
                _logger?.Debug(BleDevice.DeviceInformation.Name + " Pairing not possible");
                return false;
            }

            var customPairing = BleDevice.DeviceInformation.Pairing.Custom;

            // Attached before PairAsync because the request is raised while pairing is in
            // progress.
            customPairing.PairingRequested += Custom_PairingRequested;
            // Blocks until pairing finishes, asking for no link protection level.
            var pairRes = BleDevice.DeviceInformation.Pairing.Custom.PairAsync(pairingKinds, DevicePairingProtectionLevel.None).GetAwaiter().GetResult();

            // AlreadyPaired also counts as success, for example when the device became paired
            // between the IsPaired check and this call.
            if (pairRes.Status != DevicePairingResultStatus.Paired && pairRes.Status != DevicePairingResultStatus.AlreadyPaired)
            {
                _logger?.Debug(String.Format("{0} Pairing FAIL!\nStatus={1}", BleDevice.DeviceInformation.Name, pairRes.Status));
                return false;
            }

            _logger?.Debug(BleDevice.DeviceInformation.Name + " Pairing OK");
            return true;
        }
        #endregion
    }

    public class JBleUtils
    {
        /// <summary>
        /// Check if Bluetooth adapter is enabled
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> GetBluetoothIsEnabledAsync()
        {
            // Uses the first radio of kind Bluetooth. Any state other than On, or no such radio,
            // gives false.
            var radio = (await Windows.Devices.Radios.Radio.GetRadiosAsync()).FirstOrDefault(r => r.Kind == Windows.Devices.Radios.RadioKind.Bluetooth);
            return radio!=null && radio.State == Windows.Devices.Radios.RadioState.On;
        }

        /// <summary>
        /// Check if local device supports Bluetooth
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> GetBluetoothIsSupportedAsync()
        {
            var radio = (await Windows.Devices.Radios.Radio.GetRadiosAsync()).FirstOrDefault(r => r.Kind == Windows.Devices.Radios.RadioKind.Bluetooth);
            // Reports only that a Bluetooth radio exists, whatever its state.
            return radio != null;
        }

        /// <summary>
        /// Check if Bluetooth is supported and enabled
        /// </summary>
        /// <returns></returns>
        public static async Task<bool> IsBleEnabledAsync()
        {
            try
            {
                // Check if Bluetooth is supported
                var adapter = await Windows.Devices.Bluetooth.BluetoothAdapter.GetDefaultAsync();
                // No default adapter means Bluetooth is unsupported.
                if (adapter == null) { return false; }
                // Central role is required to scan for and connect to peripherals.
                if (!adapter.IsCentralRoleSupported) { return false; }

                // Check Bluetooth state
                if (!await GetBluetoothIsEnabledAsync()) { return false; }

                return true; ;
            }
            catch
            {
                // Any exception during the checks is reported as Bluetooth unavailable rather than
                // thrown.
                return false;
            }
        }
    }
}
