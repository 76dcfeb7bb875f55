using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using CALVENIA.BLECommunication;
using NORVEDEX.Logging.Core;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Xunit;

namespace CALVENIA.Tests.BLECommunication
{
    public class BleTests
    {
        /// <summary>
        /// The handler is attached before StartScan so that a ScanDone raised at once is not
        /// missed. The test fails if none arrives within 5000 ms. The 300 is the same search time
        /// the timeout test uses below.
        /// </summary>
        static DeviceScanResponseMessage Scan(JBleScanner scanner, Regex pattern)
        {
            DeviceScanResponseMessage done = null;
            var finished = new ManualResetEventSlim();
            scanner.ScanDone += (s, e) => { done = e; finished.Set(); };
            scanner.StartScan(pattern, 300);
            Assert.True(finished.Wait(5000));
            return done;
        }

        [Fact]
        public async Task Scanner_WithNoAdapter_ReportsNoDevice()
        {
            BluetoothAdapter.Present = null;
            var done = Scan(new JBleScanner(new Logger()), null);
            Assert.True(done.Success);
            Assert.Empty(done.Devices);
            Assert.False(await JBleUtils.IsBleEnabledAsync());
        }

        [Fact]
        public async Task NordicUart_WritesAndNotifiesThroughAScannedDevice()
        {
            // These are the Nordic UART service and characteristic GUIDs: the client writes to
            // ...0002 (held in tx), and the device notifies on ...0003 (held in rx).
            var rx = new GattCharacteristic(Guid.Parse("6e400003-b5a3-f393-e0a9-e50e24dcca9e"));
            var tx = new GattCharacteristic(Guid.Parse("6e400002-b5a3-f393-e0a9-e50e24dcca9e"));
            var adapter = new BluetoothAdapter();
            adapter.Devices.Add(new BluetoothLEDevice(0x0000AABBCCDDEEFF, "TR123456",
                new GattDeviceService(Guid.Parse("6e400001-b5a3-f393-e0a9-e50e24dcca9e"), rx, tx)));
            // The name Other does not match TR followed by six digits, so the scan must return
            // only the first device.
            adapter.Devices.Add(new BluetoothLEDevice(0x1122, "Other"));
            BluetoothAdapter.Present = adapter;
            try
            {
                Assert.True(await JBleUtils.IsBleEnabledAsync());
                var scanner = new JBleScanner(new Logger());
                var device = Assert.Single(Scan(scanner, new Regex("TR[0-9]{6}")).Devices);
                // The assertion needs the low 48 bits of the address as six hex bytes, highest
                // first: 0x0000AABBCCDDEEFF gives AA:BB:CC:DD:EE:FF.
                Assert.Equal("AA:BB:CC:DD:EE:FF", device.Address);

                var uart = new NordicUart(new Logger());
                Assert.True(uart.Connect(scanner.GetDevice("TR123456")));
                var written = new List<byte[]>();
                tx.Written += (s, e) => written.Add(e);
                var received = new List<byte[]>();
                uart.DataReceived += (s, e) => received.Add(e);

                Assert.True(uart.Write(new byte[] { 1, 2, 3 }));
                rx.Notify(new byte[] { 9, 8 });
                // The notification sent after Dispose must not reach DataReceived, which is why
                // only {9, 8} is expected below.
                uart.Dispose();
                rx.Notify(new byte[] { 7 });

                Assert.Equal(new byte[] { 1, 2, 3 }, Assert.Single(written));
                Assert.Equal(new byte[] { 9, 8 }, Assert.Single(received));
            }
            finally
            {
                BluetoothAdapter.Present = null;
            }
        }

        [Fact]
        public void NordicUart_ADeviceWithoutTheUartService_IsNotConnected()
        {
            var adapter = new BluetoothAdapter();
            adapter.Devices.Add(new BluetoothLEDevice(0x0000AABBCCDDEEFF, "TR123456", new GattDeviceService(Guid.NewGuid())));
            BluetoothAdapter.Present = adapter;
            try
            {
                var scanner = new JBleScanner(new Logger());
                Assert.Single(Scan(scanner, new Regex("TR[0-9]{6}")).Devices);
                Assert.False(new NordicUart(new Logger()).Connect(scanner.GetDevice("TR123456")));
            }
            finally
            {
                BluetoothAdapter.Present = null;
            }
        }

        [Fact]
        public void Scanner_WatchingForAGaugeDuringATimedSearch_IsNotStoppedByTheSearchTimeout()
        {
            var adapter = new BluetoothAdapter();
            adapter.Devices.Add(new BluetoothLEDevice(0x1122, "TR123456"));
            BluetoothAdapter.Present = adapter;
            try
            {
                var scanner = new JBleScanner(new Logger());
                int done = 0;
                scanner.ScanDone += (s, e) => Interlocked.Increment(ref done);
                scanner.StartScan(new Regex("TR[0-9]{6}"), 300);
                // TR654321 matches no device in range, so this watch keeps running. ScanDone is
                // counted with Interlocked and Volatile because it may be raised from another
                // thread.
                scanner.ScanSpecific("TR654321", 0);
                int afterWatchStarted = Volatile.Read(ref done);
                // Waiting 800 ms, well past the 300 given to StartScan, shows that the end of the
                // timed search raised no ScanDone once the watch had started.
                Thread.Sleep(800);
                Assert.Equal(afterWatchStarted, Volatile.Read(ref done));
            }
            finally
            {
                BluetoothAdapter.Present = null;
            }
        }
    }
}
