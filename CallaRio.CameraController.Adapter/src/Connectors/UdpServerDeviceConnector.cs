using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using NORVEDEX.Logging.Core;
using CallaRio.CameraController.Adapter.Connectors.Enums;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Models;

namespace CallaRio.CameraController.Adapter.Connectors
{
    public class UdpServerDeviceConnector : IServerDeviceConnector
    {
        /// <summary>
        /// Created once in the constructor and reused across Open/Close cycles until Dispose.
        /// </summary>
        private readonly SafeUdpClient _client;
        /// <summary>
        /// A new thread is created on every Open.
        /// </summary>
        private Thread _listenThread;
        private readonly ILogger _logger;

        #region Singleton FtdiServerDeviceId
        private static readonly FtdiServerDeviceId ServerDeviceIdInstance = new FtdiServerDeviceId("GalbeTro Wireless Simulator", "Sim01", 1);
        #endregion

        public UdpServerDeviceConnector(ILogger logger)
        {
            IsOpen = false;
            _client = new SafeUdpClient(2055, logger);
            _logger = logger;
        }

        #region Disposable
        public void Dispose()
        {
            Close();
            // Close runs first so the listener loop sees IsOpen false and is joined before the
            // client is disposed.
            _client?.Dispose();
        }
        #endregion

        #region IConnector
        public event EventHandler<byte[]> NewDataBlock;
        public event EventHandler<ConnectedChangeType> ConnectedChanged;

        public bool IsOpen { get; private set; }
        public bool Open()
        {
            if (IsOpen)
                return true;

            // IsOpen must be true before the thread starts, because Run loops only while it is set
            // and would otherwise exit at once.
            IsOpen = true;
            _listenThread = new Thread(Run);
            _listenThread.Name = "CallaRio.CameraController.Adapter.Connectors UdpServerListener";
            _listenThread.Start();
            ConnectedChanged?.Invoke(this, ConnectedChangeType.Connected);
            return true;
        }

        public void Close()
        {
            if (!IsOpen)
                return;

            // Clearing IsOpen ends Run's loop at its next check, usually within the 40 ms idle
            // sleep. Join(1000) bounds the wait, so if Run is in a long retry sleep, Close returns
            // while that thread is still sleeping.
            IsOpen = false;
            _listenThread.Join(1000);
            ConnectedChanged?.Invoke(this, ConnectedChangeType.Disconnected);
        }

        public uint Write(string data)
        {
            // ASCII encoding turns any non-ASCII character into '?'.
            var dataBytes = System.Text.Encoding.ASCII.GetBytes(data);
            return Write(dataBytes);
        }

        public uint Write(byte[] data)
        {
            if (!IsOpen)
                return 0;

            try
            {
                // Returns the byte count from Send. A SocketException is logged and gives 0; other
                // exceptions propagate to the caller.
                return (uint) _client.Send(data, IpEndPoint);
            }
            catch (SocketException ex)
            {
                _logger.Debug(GetType(), $"Exception in {nameof(Write)}: {ex.Message}");
            }
            return 0;
        }

        public uint Read(ref string data, uint numOfBytes)
        {
            if (!IsOpen)
                return 0;

            // If the byte Read returns early, this buffer stays all zeros and becomes numOfBytes
            // '\0' characters. After a successful read it is replaced by an array of the received
            // size.
            byte[] dataBytes = new byte[numOfBytes];
            var iRetVal = Read(ref dataBytes, numOfBytes);

            data = System.Text.Encoding.ASCII.GetString(dataBytes);
            return iRetVal;
        }

        public uint Read(ref byte[] data, uint numOfBytes)
        {
            if (!IsOpen)
                return 0;

            try
            {
                // Reads at most one datagram per call. For a 100-byte datagram with numOfBytes 64,
                // only the first 64 bytes are returned.
                if (_client.AvailableBytes() <= 0)
                    return 0;
                var received = _client.Receive(IpEndPoint);
                var count = (int) System.Math.Min((uint) received.Length, numOfBytes);
                // The caller's array is replaced by a new one sized to the copied count, not
                // filled in place.
                data = new byte[count];
                Array.Copy(received, data, count);
                return (uint) data.Length;
            }
            catch (SocketException ex)
            {
                _logger.Debug(GetType(), $"Exception in {nameof(Read)}: {ex.Message}");
            }

            return 0;
        }

        public uint AvailableRxBytes()
        {
            // Always 0, regardless of what the client holds.
            return 0;
        }

        #pragma warning disable 67 // Is never used.
        public event EventHandler<int> DataReceived;       // Do nothing
        public event EventHandler ModemStatus;             // Do nothing
        #pragma warning restore 67

        #endregion

        #region IServerDeviceConnector
        public uint BaudRate { get; }                                       // Do nothing
        public SerialParity Parity { get; }                                 // Do nothing
        public SerialStopBits StopBits { get; }                             // Do nothing
        public SerialWordLength WordLength { get; }                         // Do nothing
        public SerialFlowControl FlowControl { get; }                       // Do nothing
        public byte XOn { get; }                                            // Do nothing
        public byte XOff { get; }                                           // Do nothing
        public bool DCD { get; }                                            // Do nothing
        public bool RI { get; }                                             // Do nothing
        public bool CTS { get; }                                            // Do nothing
        public bool DSR { get; }                                            // Do nothing
        public void SetDTR(bool dtr) {}                                     // Do nothing
        public void SetRTS(bool rts) {}                                     // Do nothing
        public void SetBaudRate(uint baudRate) { }                          // Do nothing
        public void SetCharacteristics(SerialParity parity, SerialStopBits stopBits, SerialWordLength wordLength) { }  // Do nothing
        public void SetFlowControl(SerialFlowControl flowControl, byte xOn, byte xOff) { }           // Do nothing

        /// <summary>
        /// Every instance exposes the same static ID object.
        /// </summary>
        public FtdiServerDeviceId Id { get; } = ServerDeviceIdInstance;
        public FtdiServerDeviceId[] DevicesList => StaticDeviceList.ToArray();
        /// <summary>
        /// A new one-element set is built on each access.
        /// </summary>
        public static HashSet<FtdiServerDeviceId> StaticDeviceList => new HashSet<FtdiServerDeviceId> { ServerDeviceIdInstance };
        #endregion

        #region Privates
        private void Run()
        {
            // The backoff doubles on each consecutive SocketException: 2, 4, 8 and so on up to 128
            // seconds. When the value reaches 256, the connector closes itself. A successful
            // receive resets the value to 2.
            int retries = 2;
            while (IsOpen)
            {
                try
                {
                    // With nothing available, the loop polls every 40 ms instead of blocking in
                    // Receive.
                    if (_client.AvailableBytes() <= 0)
                    {
                        Thread.Sleep(40);
                        continue;
                    }
                    var data = _client.Receive(IpEndPoint);
                    // Handlers run on the listener thread. An exception from a handler is caught
                    // by the general catch below, logged, and the loop continues.
                    NewDataBlock?.Invoke(this, data);
                    retries = 2;
                }
                catch (SocketException ex)
                {
                    if (retries < 256)
                    {
                        _logger.Debug(GetType(), $"{nameof(SocketException)} in {nameof(Read)}, pausing loop for {retries} seconds. Message: {ex.Message}");
                        Thread.Sleep(TimeSpan.FromSeconds(retries));
                        retries += retries;
                    }
                    else
                    {
                        _logger.Debug(GetType(), $"{nameof(SocketException)} in {nameof(Read)}. Too many retries. Closing {nameof(UdpServerDeviceConnector)}. Message: {ex.Message}");
                        // Called from the listener thread: this clears IsOpen and raises
                        // Disconnected, and the break then ends the loop.
                        Close();
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Non-socket exceptions are logged and the loop continues at once, with no
                    // backoff and no change to the retry count.
                    _logger.Debug(GetType(), $"Exception in {nameof(Read)}: {ex.Message}");
                }
            }
        }

        /// <summary>
        /// A single static remote endpoint used by Write, Read and the listener loop.
        /// </summary>
        private static readonly IPEndPoint IpEndPoint = new IPEndPoint(IPAddress.Parse("127.0.0.1"), 2000);

        #endregion
    }
}
