/*
 * Gives radio-reached heads the connector contract without a byte stream of their own. The server
 * pushes received blocks in through SetData, which raises NewDataBlock, and reports link changes
 * through SetConnected and SetDisconnected, which set IsOpen and raise ConnectedChanged. Reads
 * return zero, Close and Dispose do nothing, and Open only reports the server's state. Each
 * subclass supplies its own write path: DNT wraps the data in a TxData frame, WIT passes it
 * through unchanged, and Nordic UART writes over a BLE UART of its own, which also feeds data and
 * disconnects back in.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Modules;
using CALVENIA.BLECommunication;
using NORVEDEX.Logging.Core;

namespace CallaRio.CameraController.Adapter.Connectors
{
    /// <summary>
    /// A remote head behind a radio server: the server hands in the head's data and its connect
    /// state; writes go out through the server.
    /// </summary>
    public abstract class RadioRemoteDeviceConnector : IRemoteDeviceConnector
    {
        /// <summary>
        /// Started at construction and restarted by KeepAlive, so MsSinceKeepAlive counts from the
        /// last connect or, for a Nordic UART head, from the last received data.
        /// </summary>
        private readonly Stopwatch _sinceKeepAlive = Stopwatch.StartNew();

        protected RadioRemoteDeviceConnector(int id, ILogger logger)
        {
            Id = id;
            Logger = logger;
        }

        protected ILogger Logger { get; }

        public event EventHandler<byte[]> NewDataBlock;
        public event EventHandler<ConnectedChangeType> ConnectedChanged;

        public int Id { get; }
        public bool IsOpen { get; private set; }
        public bool IsConnected => IsOpen;
        public abstract bool IsServerOpen { get; }
        public long MsSinceKeepAlive => _sinceKeepAlive.ElapsedMilliseconds;

        public void KeepAlive() => _sinceKeepAlive.Restart();

        /// <summary>
        /// Nothing is opened here; the head is reachable only while its server is open, so this
        /// returns the server's state.
        /// </summary>
        public bool Open() => IsServerOpen;

        public void Close()
        {
        }

        public uint Write(string data) => Write(Encoding.ASCII.GetBytes(data));

        public abstract uint Write(byte[] data);

        public uint Read(ref string data, uint numOfBytes) => 0;

        public uint Read(ref byte[] data, uint numOfBytes) => 0;

        public uint AvailableRxBytes() => 0;

        public void SetData(byte[] d) => NewDataBlock?.Invoke(this, d);

        public void SetConnected()
        {
            KeepAlive();
            IsOpen = true;
            ConnectedChanged?.Invoke(this, ConnectedChangeType.Connected);
        }

        public void SetDisconnected()
        {
            IsOpen = false;
            ConnectedChanged?.Invoke(this, ConnectedChangeType.Disconnected);
        }

        public void Dispose()
        {
        }
    }

    public class DntRemoteDeviceConnector : RadioRemoteDeviceConnector
    {
        private readonly DNTServerDevice _server;

        public DntRemoteDeviceConnector(int id, DNTServerDevice server, ILogger logger) : base(id, logger)
        {
            _server = server;
        }

        public override bool IsServerOpen => _server.IsOpen();

        /// <summary>
        /// A TxData frame: 0xFB, length, type, the three id bytes low first, then the data.
        /// </summary>
        public override uint Write(byte[] data)
        {
            // The length byte counts the type byte, the three id bytes and the data. For example,
            // id 0x123456 with 3 data bytes gives FB 07 05 56 34 12, followed by the data.
            var header = new byte[] { 0xFB, (byte)(data.Length + 4), (byte)DntMessage.TxData, (byte)Id, (byte)(Id >> 8), (byte)(Id >> 16) };
            return _server.WriteRemote(header.Concat(data).ToArray());
        }
    }

    public class WitRemoteDeviceConnector : RadioRemoteDeviceConnector
    {
        private readonly WITServerDevice _server;

        public WitRemoteDeviceConnector(int id, WITServerDevice server, ILogger logger) : base(id, logger)
        {
            _server = server;
        }

        public override bool IsServerOpen => _server.IsOpen();

        /// <summary>
        /// The data goes to the server with no frame and no id of this head.
        /// </summary>
        public override uint Write(byte[] data) => _server.WriteRemote(data);
    }

    public class NordicUartRemoteDeviceConnector : RadioRemoteDeviceConnector
    {
        private readonly NordicUart _uart;
        private readonly JBleDevice _device;
        private readonly NordicUartServerDevice _server;

        public NordicUartRemoteDeviceConnector(int id, JBleDevice device, NordicUartServerDevice server, ILogger logger) : base(id, logger)
        {
            _device = device;
            _server = server;
            // Each head owns its UART. Received data restarts the keep-alive clock before it is
            // passed on as a data block, and a UART disconnect marks this head disconnected.
            _uart = new NordicUart(logger);
            _uart.DataReceived += (s, d) =>
            {
                KeepAlive();
                SetData(d);
            };
            _uart.OnDisconnect += (s, e) => SetDisconnected();
        }

        public override bool IsServerOpen => _server.IsOpen();

        /// <summary>
        /// Kept apart from Open, which only reports the server state; this opens the UART link to
        /// the BLE device.
        /// </summary>
        public bool Connect() => _uart.Connect(_device);

        /// <summary>
        /// A failed write reports zero, the value callers read as nothing written; a successful one
        /// reports the whole data length.
        /// </summary>
        public override uint Write(byte[] data) => _uart.Write(data) ? (uint)data.Length : 0;
    }
}
