// Stand-in for 32feet.NET (InTheHand.Net), classic Bluetooth: device, plain.
// There is no Bluetooth radio behind it: discovery finds no device and a connection is refused.
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading.Tasks;
using InTheHand.Net.Sockets;

namespace InTheHand.Net
{
    public sealed class BluetoothAddress
    {
        private readonly ulong _value;

        public BluetoothAddress(ulong value) { _value = value; }

        /// <summary>Accepts 12 hex digits, with or without ':' separators.</summary>
        public static BluetoothAddress Parse(string s)
        {
            return new BluetoothAddress(Convert.ToUInt64(s.Replace(":", ""), 16));
        }

        public override string ToString() => _value.ToString("X12");
    }

    public class BluetoothEndPoint
    {
        public BluetoothEndPoint(BluetoothAddress address, Guid service)
        {
            Address = address;
            Service = service;
        }

        public BluetoothAddress Address { get; }
        public Guid Service { get; }
    }
}

namespace InTheHand.Net.Bluetooth
{
    public static class BluetoothService
    {
        public static readonly Guid SerialPort = new Guid("00001101-0000-1000-8000-00805F9B34FB");
    }

    public class DiscoverDevicesEventArgs : EventArgs
    {
        public DiscoverDevicesEventArgs(BluetoothDeviceInfo[] devices) { Devices = devices; }

        public BluetoothDeviceInfo[] Devices { get; }
    }

    public class BluetoothComponent
    {
        public event EventHandler<DiscoverDevicesEventArgs> DiscoverDevicesProgress;
        public event EventHandler<DiscoverDevicesEventArgs> DiscoverDevicesComplete;

        /// <summary>No radio: the discovery completes at once on a pool thread, with no device.</summary>
        public void DiscoverDevicesAsync(int maxDevices, bool authenticated, bool remembered, bool unknown, bool discoverableOnly, object state)
        {
            // Only DiscoverDevicesComplete is raised, never DiscoverDevicesProgress, and every
            // argument is ignored.
            Task.Run(() => DiscoverDevicesComplete?.Invoke(this, new DiscoverDevicesEventArgs(new BluetoothDeviceInfo[0])));
        }
    }
}

namespace InTheHand.Net.Sockets
{
    public class BluetoothDeviceInfo
    {
        public string DeviceName { get; set; }
        public BluetoothAddress DeviceAddress { get; set; }
    }

    public class BluetoothClient : IDisposable
    {
        public Socket Client { get; private set; }

        /// <summary>
        /// Fixed at false, where 32feet reports whether the client is connected.
        /// </summary>
        public bool Connected => false;

        /// <summary>No radio: no device answers.</summary>
        public void Connect(BluetoothEndPoint remoteEP)
        {
            throw new SocketException((int)SocketError.HostUnreachable);
        }

        public NetworkStream GetStream()
        {
            throw new InvalidOperationException("The operation is not allowed on non-connected sockets.");
        }

        public void Close() => Dispose();

        public void Dispose() { }
    }
}
