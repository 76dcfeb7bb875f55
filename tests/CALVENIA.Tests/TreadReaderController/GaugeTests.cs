/*
 * Drives the BLE side of the tread reader against an in-memory gauge. Gauge builds a device with
 * one service of two characteristics, queues each host write to them and builds the gauge's framed
 * messages, while RawScan builds a compressed scan. The tests first check XPressServices credit
 * flow, timeouts and control frames. They then let TreadReaderDeviceWatcher find the gauge through
 * the static BluetoothAdapter.Present and run version, scan and battery requests. Last come the
 * static tread depth rules.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CALVENIA.BLECommunication;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.TreadReaderController;
using K4os.Compression.LZ4;
using NORVEDEX.Logging.Core;
using TreadReader.HandHeld.DeviceDriver;
using Windows.Devices.Bluetooth;
using Windows.Devices.Bluetooth.GenericAttributeProfile;
using Xunit;

namespace CALVENIA.Tests.TreadReaderController
{
    // BluetoothAdapter.Present is shared with the 014 tests: this collection runs on its own.
    [CollectionDefinition("BLE adapter", DisableParallelization = true)]
    public class BleAdapterCollection { }

    /// <summary>
    /// The gauge as the BLE stand-in holds it: the XPress service, and the frames the host writes.
    /// </summary>
    class Gauge
    {
        public readonly GattCharacteristic Rx = new GattCharacteristic(Guid.Parse("a73e9a10-628f-4494-a099-12efaf72258f"), GattCharacteristicProperties.Notify);
        public readonly GattCharacteristic Tx = new GattCharacteristic(Guid.Parse("a9da6040-0823-4995-94ec-9ce41ca28833"), GattCharacteristicProperties.Indicate);
        /// <summary>
        /// FromHost gathers the host's writes to Tx, which carry its outgoing data; RxWrites
        /// gathers its writes to Rx, which the tests below read as credit messages.
        /// </summary>
        public readonly BlockingCollection<byte[]> FromHost = new BlockingCollection<byte[]>(), RxWrites = new BlockingCollection<byte[]>();
        public readonly BluetoothLEDevice Device;

        public Gauge(string name)
        {
            Device = new BluetoothLEDevice(0xAABBCCDDEEFF, name, new GattDeviceService(Guid.Parse("331a36f5-2459-45ea-9d95-6142f0c4b307"), Rx, Tx));
            Tx.Written += (s, e) => FromHost.Add(e);
            Rx.Written += (s, e) => RxWrites.Add(e);
        }

        /// <summary>
        /// Layout: a 4-byte marker, the text length, the data length, four zero bytes, then the
        /// UTF-8 text and the data, so the header is 16 bytes.
        /// </summary>
        public static byte[] Frame(string text, byte[] data = null)
        {
            data = data ?? new byte[0];
            var t = Encoding.UTF8.GetBytes(text);
            return BitConverter.GetBytes(0x5f76735fu).Concat(BitConverter.GetBytes(t.Length)).Concat(BitConverter.GetBytes(data.Length))
                .Concat(new byte[4]).Concat(t).Concat(data).ToArray();
        }

        public static byte[] Take(BlockingCollection<byte[]> c)
        {
            Assert.True(c.TryTake(out byte[] b, 5000));
            return b;
        }
    }

    [Collection("BLE adapter")]
    public class GaugeTests
    {
        // LZ4-packed 16-bit scan, as the gauge sends it: 20 mm tread, 10-column grooves of the given depths.
        static byte[] RawScan(params float[] grooves)
        {
            const int rows = 80, cols = 200;
            var inner = new MemoryStream();
            var w = new BinaryWriter(inner);
            w.Write(0xffaaffbdu); w.Write(rows); w.Write(cols);
            for (int r = 0; r < rows; r++)
                for (int c = 0; c < cols; c++)
                {
                    // Heights are in hundredths. The five edge columns on each side are 0, and the
                    // shoulder climbs 0.4 per column from 16 to 20: column 5 is 16 and column 15
                    // is 20.
                    float v = c < 5 || c >= cols - 5 ? 0 : System.Math.Min(20f, 16f + 0.4f * System.Math.Min(c - 5, cols - 6 - c));
                    int g = (c - 30) / 40;
                    // Grooves cover columns 30-39, 70-79, 110-119 and 150-159. The c >= 30 test
                    // matters because integer division truncates toward zero, so columns 0-29
                    // would get g = 0 with a negative remainder below 10 and count as the first
                    // groove.
                    if (c >= 30 && g < grooves.Length && (c - 30) % 40 < 10) v = 20f - grooves[g];
                    w.Write((short)(v * 100));
                }
            var src = inner.ToArray();
            var dst = new byte[LZ4Codec.MaximumOutputSize(src.Length)];
            int n = LZ4Codec.Encode(src, 0, src.Length, dst, 0, dst.Length);
            // The outer header holds a marker, the compressed length n and two more fixed values,
            // ahead of the n compressed bytes.
            return BitConverter.GetBytes(0xffaaffbfu).Concat(BitConverter.GetBytes(n)).Concat(BitConverter.GetBytes(3000u))
                .Concat(BitConverter.GetBytes(100u)).Concat(dst.Take(n)).ToArray();
        }

        [Fact]
        public void XPressStream_CreditsChunkedWritesTimedReadsAndControlFrames()
        {
            var gauge = new Gauge("TR000001");
            var xpress = new XPressServices(gauge.Device);
            // Read as a type byte and a little-endian 16-bit value, building XPressServices sends
            // type 0 with 0x8000 = 32768.
            Assert.Equal(new byte[] { 0, 0x00, 0x80 }, Gauge.Take(gauge.RxWrites));

            // Type 0 with 10 lets the host send 10 bytes. The 25-byte write therefore sends 10,
            // then stalls (nothing arrives within 300 ms) until each type 1 adds 10 more, giving
            // 10, 10, 5.
            gauge.Tx.Notify(new byte[] { 0, 10, 0 });
            var data = Enumerable.Range(0, 25).Select(i => (byte)i).ToArray();
            Task.Run(() => xpress.Write(data, 0, data.Length));
            var sent = new List<byte[]> { Gauge.Take(gauge.FromHost) };
            Assert.False(gauge.FromHost.TryTake(out _, 300));
            gauge.Tx.Notify(new byte[] { 1, 10, 0 });
            sent.Add(Gauge.Take(gauge.FromHost));
            gauge.Tx.Notify(new byte[] { 1, 10, 0 });
            sent.Add(Gauge.Take(gauge.FromHost));
            Assert.Equal(new[] { 10, 10, 5 }, sent.Select(b => b.Length));
            Assert.Equal(data, sent.SelectMany(b => b));

            xpress.ReadTimeout(100);
            // With nothing buffered, Read gives up after the 100 ms timeout with IOException.
            Assert.Throws<IOException>(() => xpress.Read(new byte[4], 0, 4));
            var buttons = new List<ButtonPress>();
            int acks = 0;
            xpress.OnButtonPress += (s, e) => buttons.Add(e);
            xpress.AckRecieved += (s, e) => acks++;
            // These frames are 32, 20 and 34 bytes (a 16-byte header plus 16, 4 and 18 text
            // bytes), which is the 86 counted below. They raise events but never reach the data
            // buffer.
            gauge.Rx.Notify(Gauge.Frame("PowerButtonPress"));
            gauge.Rx.Notify(Gauge.Frame("Yes!"));
            gauge.Rx.Notify(Gauge.Frame("BatteryButtonPress"));
            Assert.False(xpress.DataAvailable());
            Assert.Equal(new List<ButtonPress> { ButtonPress.Power, ButtonPress.Battery }, buttons);
            Assert.Equal(1, acks);

            // 86 bytes of control frames and 28586 of data reach 28672: that space goes back to the gauge
            gauge.Rx.Notify(Enumerable.Range(0, 28586).Select(i => (byte)i).ToArray());
            // 0x7000 read little-endian is 28672, the total just consumed, handed back with type
            // 1.
            Assert.Equal(new byte[] { 1, 0x00, 0x70 }, Gauge.Take(gauge.RxWrites));
            var read = new byte[3];
            Assert.Equal(3, xpress.Read(read, 0, 3));
            Assert.Equal(new byte[] { 0, 1, 2 }, read);
            // ReadCurrent returns only what is buffered, 28586 - 3 = 28583 bytes, even though the
            // buffer has room for 30000.
            Assert.Equal(28583, xpress.ReadCurrent(new byte[30000], 0, 30000));
        }

        [Fact]
        public void XPressWrite_TimedOutWaitingForCredit_LeavesTheNextWriteFree()
        {
            var gauge = new Gauge("TR000002");
            var xpress = new XPressServices(gauge.Device);
            Gauge.Take(gauge.RxWrites);
            gauge.Tx.Notify(new byte[] { 0, 0, 0 });
            xpress.WriteTimeout(200);
            // With zero credit the write waits out the 200 ms, returns without throwing and sends
            // nothing.
            xpress.Write(new byte[] { 1, 2, 3 }, 0, 3);
            Assert.False(gauge.FromHost.TryTake(out _, 100));

            gauge.Tx.Notify(new byte[] { 1, 10, 0 });
            // Once credit arrives only these two bytes go out; the three timed-out bytes are not
            // sent ahead of them.
            xpress.Write(new byte[] { 4, 5 }, 0, 2);
            Assert.Equal(new byte[] { 4, 5 }, Gauge.Take(gauge.FromHost));
        }

        [Fact]
        public void Gauge_IsWatchedForConnectedScansAndReportsBatteryAndVersion()
        {
            var gauge = new Gauge("TR123456");
            var commands = new BlockingCollection<string>();
            int scans = 0;
            gauge.Tx.Written += (s, e) => Task.Run(() =>
            {
                // The fake gauge reads each command from its frame and answers on a pool task. It
                // sends version JSON, battery 87, an ack and TooFast for the first scan, and an
                // ack, scan data and Success for later scans.
                string command = Encoding.UTF8.GetString(e, 16, BitConverter.ToInt32(e, 4));
                commands.Add(command);
                var replies = command == "Version" ? new[] { Gauge.Frame("Version {\"UnitSerialNumber\":\"TR123456\",\"Version\":\"2.1.0\"}") }
                    : command == "Battery" ? new[] { Gauge.Frame("Battery 87") }
                    : ++scans == 1 ? new[] { Gauge.Frame("Yes!"), Gauge.Frame("Result TooFast") }
                    : new[] { Gauge.Frame("Yes!"), Gauge.Frame("Scan", RawScan(6, 6, 5, 4)), Gauge.Frame("Result Success") };
                foreach (var r in replies) gauge.Rx.Notify(r);
            });
            var watcher = new TreadReaderDeviceWatcher(new JBleScanner(new Logger()), new Logger());
            var connected = new ManualResetEventSlim();
            watcher.Connected += (s, e) => connected.Set();

            BluetoothAdapter.Present = null;
            watcher.WatchFor("TR123456");
            // With no adapter present, nothing connects within 500 ms and Device stays null.
            Assert.False(connected.Wait(500));
            Assert.Null(watcher.Device);

            var adapter = new BluetoothAdapter();
            adapter.Devices.Add(gauge.Device);
            BluetoothAdapter.Present = adapter;
            try
            {
                watcher.WatchFor("TR123456");
                Assert.True(connected.Wait(5000));
                var device = watcher.Device;
                // Version is the first command sent, and its JSON reply fills VersionInfo.
                Assert.Equal("2.1.0", device.VersionInfo.Version);

                var results = new BlockingCollection<ScanResponseMessage>();
                int acks = 0, battery = 0;
                device.ScanReady += (s, e) => results.Add(e);
                device.AckRecieved += (s, e) => acks++;
                device.BatteryResponse += (s, e) => battery = e;
                device.StartScan(false, true);
                Assert.True(results.TryTake(out var tooFast, 5000));
                Assert.Equal(ScanResult.TooFast, tooFast.Result);
                Assert.Null(tooFast.Depths);

                device.StartScan(true, false);
                Assert.True(results.TryTake(out var scan, 5000));
                Assert.Equal(ScanResult.Success, scan.Result);
                // RawScan lists the grooves as 6, 6, 5, 4 by column, and the device reports them
                // reversed.
                Assert.Equal(new double[] { 4, 5, 6, 6 }, scan.Depths.Select(d => System.Math.Round(d, 1)));
                Assert.True(scan.HasMisalignment);
                Assert.Equal(2, acks);

                device.GetBattery();
                Assert.True(SpinWait.SpinUntil(() => battery == 87, 5000));
                // The command texts pin what StartScan sends: (false, true) gives Truck and (true,
                // false) gives Car, both with Millimeter.
                Assert.Equal(new[] { "Version", "StartScan Truck Millimeter", "StartScan Car Millimeter", "Battery" }, commands.Take(4));
                device.Dispose();
            }
            finally
            {
                BluetoothAdapter.Present = null;
            }
        }

        [Fact]
        public void TreadDepthRules_MergeLimitAndDiagnose()
        {
            // Four depths become three: the outer ones are kept and the middle 5.5 and 4.5 turn
            // into 5. Two depths pass through unchanged, and nine are cut to five by keeping every
            // other one.
            Assert.Equal(new double[] { 6, 5, 4 }, JTreadReaderDevice.MergeTreadDepthsIntoThree(new List<double> { 6, 5.5, 4.5, 4 }));
            Assert.Equal(new double[] { 6, 5 }, JTreadReaderDevice.MergeTreadDepthsIntoThree(new List<double> { 6, 5 }));
            Assert.Equal(new double[] { 1, 3, 5, 7, 9 }, JTreadReaderDevice.LimitToFiveTreadDepths(Enumerable.Range(1, 9).Select(i => (double)i).ToList()));
            // With thresholds 1.5 and 1, an end groove 2 lower counts as misalignment and a middle
            // groove 2 lower as an inflation issue. Even 0.5 steps do not count as misalignment.
            JTreadReaderDevice.SetDiagnosticTresholds(1.5, 1);
            var misaligned = JTreadReaderDevice.GetDiagnosticIssues(new List<double> { 6, 6, 4 });
            Assert.True(misaligned.HasMisalignment);
            Assert.False(misaligned.HasInflationIssue);
            Assert.True(JTreadReaderDevice.GetDiagnosticIssues(new List<double> { 6, 4, 6 }).HasInflationIssue);
            Assert.False(JTreadReaderDevice.GetDiagnosticIssues(new List<double> { 6, 5.5, 5 }).HasMisalignment);
        }
    }
}
