/*
 * Wraps a UdpClient bound to one local port so callers can send, receive and query pending bytes
 * even while the port cannot yet be bound. The constructor checks the system's active UDP
 * listeners and TCP connections for the port and binds at once if it is free. Otherwise a
 * background thread keeps checking every ten seconds and binds when it can. HasClient gates every
 * I/O call: until it is true, or after Dispose clears it, Send and AvailableBytes return 0 and
 * Receive returns an empty array. Socket exceptions are logged at debug level and turned into
 * those same empty results.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NORVEDEX.Logging.Core;
namespace CallaRio.CameraController.Adapter.Connectors {
    internal class SafeUdpClient : IDisposable {
        private UdpClient _udpClient;
        private readonly ILogger _logger;
        private readonly short _port;
        private bool _disposed;
        /// <summary>
        /// Set only after the socket is bound and its reset option handled, and cleared by Dispose;
        /// the constructor and the retry loop read it to decide whether to keep trying.
        /// </summary>
        private bool _hasClient;
        public bool HasClient {
            get { return _hasClient; }
            set {
                if (value == _hasClient) return;
                _hasClient = value;
            }
        }
        public bool HasNoClient => !HasClient;
        public SafeUdpClient(short port, ILogger logger) {
            _port = port;
            _logger = logger;
            // try to set a client the first time
            if (PortIsAvailable(_port)) {
                TrySetClient();
            }
            // if client wasn't set, then keep trying in the background
            if (HasNoClient) {
                // Because SetClientWhenPossible is async void, this thread returns at its first
                // await that actually waits, and the loop then continues on thread-pool
                // continuations.
                new Thread(SetClientWhenPossible) { Name = nameof(SetClientWhenPossible) }.Start();
            }
        }
        public void Dispose() {
            // Setting _disposed first lets the retry loop stop at its next check, and clearing
            // HasClient makes later calls return empty results instead of using the disposed
            // socket.
            _disposed = true;
            HasClient = false;
            _udpClient?.Dispose();
        }
        private void TrySetClient() {
            if (HasClient) return;
            try {
                _udpClient = new UdpClient(_port);
                const int SIO_UDP_CONNRESET = -1744830452;
                // Turns off the Windows behaviour where an ICMP port-unreachable reply makes the
                // next Receive throw a connection reset, so one offline device does not break
                // reads from the others.
                // Where the control does not exist (not Windows) there is no such reset to turn
                // off, and the bound client is kept.
                try {
                    _udpClient.Client.IOControl((IOControlCode)SIO_UDP_CONNRESET, new byte[4], default);
                }
                catch (SocketException) {
                }
                HasClient = true;
            }
            catch {
                _logger.Debug(GetType(), $"Failed to create a client for port {_port}");
            }
        }
        private async void SetClientWhenPossible() {
            _logger?.Debug(GetType(), $"SetClientWhenPossible Thread starts...");
            // The outer loop repeats the availability wait after a failed bind, and ends once a
            // client is bound or Dispose has run.
            while (!_disposed) {
                while (!_disposed && !PortIsAvailable(_port)) {
                    await Task.Delay(TimeSpan.FromSeconds(10)); // wait 10 seconds to try again
                }
                if (_disposed) break;
                _logger?.Debug(GetType(), $"SetClientWhenPossible Thread will try to set a client");
                TrySetClient();
                if (HasClient) break;
            }
            _logger?.Debug(GetType(), $"SetClientWhenPossible Thread exits...");
        }
        /// <summary>
        /// Counts the port as taken if any active UDP listener or TCP connection uses it as its
        /// local port, on any address; TCP listeners without a connection are not in the checked
        /// list.
        /// </summary>
        private bool PortIsAvailable(short port) {
            IPGlobalProperties properties = IPGlobalProperties.GetIPGlobalProperties();
            TcpConnectionInformation[] activeTcpConnections = properties.GetActiveTcpConnections();
            IPEndPoint[] activeUdpListeners = properties.GetActiveUdpListeners();
            StringBuilder stringB = new StringBuilder("Hogged Ports:");
            bool available = true;
            foreach (IPEndPoint endpoint in activeUdpListeners) {
                int localPort = endpoint.Port;
                stringB.Append($" {localPort}");
                if (localPort == port) available = false;
            }
            foreach (TcpConnectionInformation info in activeTcpConnections) {
                int localPort = info.LocalEndPoint.Port;
                stringB.Append($" {localPort}");
                if (localPort == port) available = false;
            }
            _logger?.Debug(GetType(), $"{nameof(PortIsAvailable)} port {port} is {(available ? "available" : "hogged")}");
            _logger?.Debug(GetType(), $"{nameof(PortIsAvailable)} {stringB}");
            return available;
        }
        /// <summary>
        /// Returns the count reported by UdpClient.Send, or 0 when no client is bound or the send
        /// throws.
        /// </summary>
        public int Send(byte[] data, IPEndPoint ipEndPoint) {
            int numOfBytesSent;
            if (HasClient) {
                try {
                    numOfBytesSent = _udpClient.Send(data, data.Length, ipEndPoint);
                }
                catch {
                    _logger?.Debug(GetType(), $"Exception while sending data to {ipEndPoint} using udp client on port {_port}");
                    numOfBytesSent = 0;
                }
            }
            else {
                return 0;
            }
            return numOfBytesSent;
        }
        /// <summary>
        /// Blocks until a datagram arrives from any sender; the sender address written by
        /// UdpClient.Receive lands only in this method's copy of ipEndPoint. Returns an empty array
        /// without a client or when the call throws, for example after Dispose closes the socket.
        /// </summary>
        public byte[] Receive(IPEndPoint ipEndPoint) {
            byte[] data;
            if (HasClient) {
                try {
                    data = _udpClient.Receive(ref ipEndPoint);
                }
                catch {
                    _logger?.Debug(GetType(), $"Exception while receiving data from {ipEndPoint} using udp client on port {_port}");
                    data = new byte[] {};
                }
            }
            else {
                return new byte[]{};
            }
            return data;
        }
        /// <summary>
        /// Lets callers poll before Receive and avoid blocking; returns 0 without a client or on
        /// error.
        /// </summary>
        public int AvailableBytes() {
            if (!HasClient) return 0;
            try {
                return _udpClient?.Available ?? 0;
            }
            catch {
                _logger?.Debug(GetType(), $"Exception while getting available bytes from udp client on port {_port}");
                return 0;
            }
        }
    }
}
