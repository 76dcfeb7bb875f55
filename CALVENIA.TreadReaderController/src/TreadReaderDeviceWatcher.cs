using System;
using System.Threading.Tasks;
using CALVENIA.BLECommunication;
using NORVEDEX.Logging.Core;

namespace CALVENIA.TreadReaderController
{
    /// <summary>
    /// Watches for one gauge by name with the BLE scanner; when it advertises, pairs it, connects
    /// its XPress stream, reads its version and raises Connected. When the link drops it raises
    /// DisConnected and watches for the gauge again.
    /// </summary>
    public class TreadReaderDeviceWatcher
    {
        private readonly JBleScanner _scanner;
        private readonly ILogger _logger;
        private string _name;
        private JBleDevice _bleDevice;
        private bool _connected;

        public event EventHandler<JTreadReaderDevice> Connected;
        public event EventHandler<JTreadReaderDevice> DisConnected;

        public JTreadReaderDevice Device { get; private set; }

        public TreadReaderDeviceWatcher(JBleScanner scanner, ILogger logger)
        {
            _scanner = scanner;
            _logger = logger;
            _scanner.SpecificDeviceFound += Scanner_SpecificDeviceFound;
        }

        /// <summary>
        /// Scans without a timeout, until the gauge advertises or another scan takes the scanner.
        /// </summary>
        public void WatchFor(string name)
        {
            _name = name;
            _scanner.ScanSpecific(name, 0);
        }

        /// <summary>
        /// Stops watching; a connected gauge is reported DisConnected first. The device itself is
        /// left to the caller to dispose.
        /// </summary>
        public async Task UnpairAsync(bool connected)
        {
            _name = null;
            JBleDevice bleDevice = _bleDevice;
            if (connected)
            {
                Detach();
            }
            if (bleDevice != null)
            {
                await bleDevice.UnpairAsync();
            }
        }

        private async void Scanner_SpecificDeviceFound(object sender, object e)
        {
            JBleDevice bleDevice = (JBleDevice)e;
            if (bleDevice.Name != _name)
            {
                return;
            }
            if (!bleDevice.CheckPairing())
            {
                _logger?.Warning("TreadReaderDeviceWatcher: pairing with " + bleDevice.Name + " failed");
                return;
            }
            _bleDevice = bleDevice;
            bleDevice.ConnectionStatusChanged += BleDevice_ConnectionStatusChanged;
            Device = new JTreadReaderDevice(bleDevice, _logger);
            await Device.GetVersionNumbersAsync(bleDevice.Name);
            _connected = true;
            Connected?.Invoke(this, Device);
        }

        private void BleDevice_ConnectionStatusChanged(object sender, bool connected)
        {
            if (connected)
            {
                return;
            }
            JTreadReaderDevice device = Device;
            Detach();
            device?.Dispose();
            Device = null;
            if (!string.IsNullOrEmpty(_name))
            {
                WatchFor(_name);
            }
        }

        /// <summary>
        /// DisConnected is raised once for each Connected.
        /// </summary>
        private void Detach()
        {
            if (_bleDevice == null)
            {
                return;
            }
            _bleDevice.ConnectionStatusChanged -= BleDevice_ConnectionStatusChanged;
            _bleDevice = null;
            if (_connected)
            {
                _connected = false;
                DisConnected?.Invoke(this, Device);
            }
        }
    }
}
