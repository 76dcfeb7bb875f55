/*
 * Base class for a device reached either over a Bluetooth serial-port link or, for addresses
 * starting with "sim", over a TCP connection to port 11000 on the local host. Open picks the
 * transport, then starts a reader that hands each received chunk to the subclass's DataReceived.
 * The Bluetooth path also starts a background check that raises Disconnected after repeated failed
 * polls. WriteData uses the same address prefix to choose where to send. IsOpen is shared by Open,
 * Close, the polling loop and WriteData, and clearing it stops the polling loop.
 */
using System.Linq;

namespace CALVENIA.Communication.BluetoothCommunication
{
    public abstract class BluetoothMeasuringDevice
    {
        public class ConnectionArgs : System.EventArgs
        {
            public string Address;
        }

        /// <summary>
        /// Carries the socket and its 256-byte buffer through BeginReceive into ReceiveCallback,
        /// and is reused for each following receive.
        /// </summary>
        public class StateObject
        {
            // Client socket.
            public System.Net.Sockets.Socket WorkSocket = null;

            // Size
            public const int BufferSize = 256;

            // Receive buffer
            public byte[] Buffer = new byte[BufferSize];
        }

        private string _address = string.Empty;
        public bool IsOpen = false;
        private InTheHand.Net.Sockets.BluetoothClient _client;

        private System.Net.Sockets.Socket _tcpSocket; // only if device address starts with sim.
        /// <summary>
        /// Counts consecutive failed connection checks; any successful check resets it to 0.
        /// </summary>
        private int _isopenCount;
        internal NORVEDEX.Logging.Core.ILogger _logger;

        public BluetoothMeasuringDevice(NORVEDEX.Logging.Core.ILogger logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// Called once per received chunk, on the reader's thread, with an array holding exactly
        /// the bytes read; a chunk can end in the middle of a message.
        /// </summary>
        public abstract void DataReceived(byte[] bytes);

        /// <summary>
        /// Raised once from the polling task when the Bluetooth link is judged lost, carrying the
        /// address given to Open.
        /// </summary>
        public event System.EventHandler<ConnectionArgs> Disconnected;

        /// <summary>
        /// Marks the link open and starts a task that waits one second, then checks the socket
        /// about once a second while IsOpen stays true.
        /// </summary>
        private void CheckConnection()
        {
            IsOpen = true;
            System.Threading.Tasks.Task.Run(() =>
            {
                System.Threading.Thread.Sleep(1000);
                _isopenCount = 0;
                while (IsOpen)
                {
                    bool isConnected;
                    try
                    {
                        // Poll returning true with no bytes available means the peer has closed
                        // the connection; a thrown exception, such as from a closed client, also
                        // counts as not connected.
                        isConnected = !(_client.Client.Poll(1, System.Net.Sockets.SelectMode.SelectRead) && (_client.Client.Available == 0));
                    }
                    catch
                    {
                        isConnected = false;
                    }

                    if (!isConnected)
                    {
                        _isopenCount++;
                    }
                    else
                    {
                        _isopenCount = 0;
                    }
                    // Three failures in a row are needed: counts 1 and 2 only sleep, and the third
                    // sets IsOpen false, so the loop ends after Disconnected is raised.
                    if ((!isConnected) && (_isopenCount > 2))
                    {
                        _logger?.Warning($"{this} BluetoothMeasuringDevice {Address} Was closed by external");
                        IsOpen = false;
                        Disconnected?.Invoke(this, new ConnectionArgs { Address = Address });
                    }

                    else
                    {
                        System.Threading.Thread.Sleep(1000);
                    }
                }
            });
        }

        /// <summary>
        /// Reads the Bluetooth stream until a read returns 0 bytes or throws; both end the loop
        /// silently, and detecting the lost link is left to CheckConnection.
        /// </summary>
        private async void CheckReceive()
        {
            try
            {
                var buffer = new byte[256];
                System.IO.Stream peerStream = _client.GetStream();
                int count;
                while ((count = await peerStream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                {
                    // Array.Resize allocates a new array of length count, so DataReceived gets
                    // exactly the bytes read. Resizing back to 256 allocates again, so the next
                    // read does not overwrite the array already passed on.
                    System.Array.Resize(ref buffer, count);
                    DataReceived(buffer);
                    System.Array.Resize(ref buffer, 256);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Completes one TCP receive, passes on a copy of the received bytes and re-arms the next
        /// receive with the same state. A 0-byte result means the peer closed, so the chain stops;
        /// errors are logged and also stop it.
        /// </summary>
        private void ReceiveCallback(System.IAsyncResult ar)
        {
            try
            {
                StateObject state = (StateObject)ar.AsyncState;
                int numberOfBytes = state.WorkSocket.EndReceive(ar);

                if (numberOfBytes > 0)
                {
                    var bytes = state.Buffer.Take(numberOfBytes).ToArray();
                    DataReceived(bytes);
                    _tcpSocket.BeginReceive(state.Buffer, 0, StateObject.BufferSize, System.Net.Sockets.SocketFlags.None, ReceiveCallback, state);
                }
            }
            catch (System.Exception e)
            {
                _logger?.Error($"{this} ReceiveCallback", e);
            }
        }

        /// <summary>
        /// Starts the receive chain for the simulator socket; each later receive is issued by
        /// ReceiveCallback.
        /// </summary>
        private void CheckReceiveTcp()
        {
            try
            {
                try
                {
                    StateObject state = new StateObject
                        {WorkSocket = _tcpSocket};
                    _tcpSocket.BeginReceive(state.Buffer, 0, StateObject.BufferSize, System.Net.Sockets.SocketFlags.None, ReceiveCallback, state);
                }
                catch (System.Exception e)
                {
                    _logger?.Error($"{this} CheckReceiveTcp", e);
                }
            }
            catch (System.Exception)
            {
            }
        }
        /// <summary>
        /// Returns whether the connection was made; failures are caught and reported as false, not
        /// thrown.
        /// </summary>
        public bool Open(string address)
        {
            if (address.StartsWith("sim"))
            {
                try
                {
                    // Resolves the local host name and takes the first address returned, which may
                    // be IPv4 or IPv6; the socket is created for that address's family.
                    System.Net.IPHostEntry ipHostInfo = System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName());

                    // Get some info about local address info.
                    System.Net.IPAddress ipAddress = ipHostInfo.AddressList[0];
                    System.Net.IPEndPoint remoteEp = new System.Net.IPEndPoint(ipAddress, 11000);

                    _tcpSocket =
                        new System.Net.Sockets.Socket(ipAddress.AddressFamily,
                            System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                    _tcpSocket.Connect(remoteEp);
                    // Set before receiving starts, so WriteData already sees the sim prefix.
                    _address = address;
                    CheckReceiveTcp();
                    IsOpen = true;
                }
                catch
                {
                    IsOpen = false;
                }

                return IsOpen;
            }

            try
            {
                // An existing connected client is closed before a new one replaces it.
                if (_client?.Connected ?? false)
                {
                    _client.Close();
                }

                _address = address;
                // Parse throws on text that is not a Bluetooth address, which lands in the catch
                // and returns false; the endpoint targets the standard serial-port service.
                InTheHand.Net.BluetoothEndPoint ep = new InTheHand.Net.BluetoothEndPoint
                    (InTheHand.Net.BluetoothAddress.Parse(address),
                        InTheHand.Net.Bluetooth.BluetoothService.SerialPort);


                _client = new InTheHand.Net.Sockets.BluetoothClient();
                // Connect blocks until the link is made or throws.
                _client.Connect(ep);
                // CheckConnection sets IsOpen to true, which is the value returned below on
                // success.
                CheckConnection();
                CheckReceive();
            }
            catch (System.Exception)
            {
                IsOpen = false;
            }

            return IsOpen;
        }

        /// <summary>
        /// Clearing IsOpen also ends the polling loop in CheckConnection on its next pass.
        /// </summary>
        public void Close()
        {
            _client?.Close();
            IsOpen = false;
        }

        internal bool WriteData(string str)
        {
            var bytes = System.Text.Encoding.UTF8.GetBytes(str);
            return WriteData(bytes);
        }

        /// <summary>
        /// Chooses the transport from the address prefix. Returns true only when the bytes were
        /// handed to the socket or stream, and false when no client exists, the stream cannot
        /// write, or writing throws.
        /// </summary>
        internal bool WriteData(byte[] bytes)
        {
            if (Address.StartsWith("sim"))
            {
                //simulator.
                try
                {
                    _tcpSocket.Send(bytes);
                    return true;
                }

                catch
                {
                    // A failed simulator send marks the device closed.
                    IsOpen = false;
                    return false;
                }
            }

            if (_client != null)
            {
                try
                {
                    var stream = _client.GetStream();
                    if (stream.CanWrite)
                    {
                        stream.Write(bytes, 0, bytes.Length);
                        return true;
                    }
                }
                catch (System.Exception)
                {
                }
            }

            return false;
        }

        
        public string Address
        {
            get { return _address; }
            set { _address = value; }
        }
    }
}
