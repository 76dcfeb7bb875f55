using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using TreadReader.Exceptions;

namespace TreadReader.Helpers
{
    public class TcpEx : TcpClient, IDisposable
    {
        /// <summary>
        /// The header is 33 + 12 + 15 + 33 = 93 bytes, which is where Header_size comes from.
        /// </summary>
        private const string SockHeaderStart = "***SocketP_TCP_Ex->HeaderStart***";
        private const string SockSize = @"Packet_Size=";
        private const string SockHeaderEnd = "****SocketP_TCP_Ex->HeaderEnd****";
        /// <summary>
        /// Must stay equal to the packed header length; the receiver reads at most this many header
        /// bytes.
        /// </summary>
        private const int Header_size = 93;
        public NetworkStream ChannelStream;

        /// <summary>
        /// Both events start with an empty handler, so raising them never needs a null check.
        /// </summary>
        public event EventHandler AngularCorrectionReportReceived = (sender, args) => {};
        public event EventHandler CalibrationReportReceived = (sender, args) => { };

        readonly byte[] ZeroByte = new byte[0];

        public bool RetryUntilConnect = true;

        byte[] SockSizeArr = Encoding.ASCII.GetBytes(SockSize);

        public TcpEx() : base() { }

        public TcpEx(string ip, int port, bool retry = true, int timeout = 0) : base()
        {
            IP = ip;
            Port = port;
            RetryUntilConnect = retry;
            StartConnection();
            // The timeout is applied only after connecting, so the connect itself is not bounded
            // by it.
            if (timeout > 0) TimeOuts = timeout;
        }

        public bool IsAlive
        {
            get
            {
                try
                {
                    // A zero-length write detects only a socket already known to be broken. A
                    // silently dropped peer still looks alive.
                    ChannelStream.Write(ZeroByte, 0, 0);
                    return true;
                }catch
                {
                    return false;
                }
                
            }
        }

        public string IP { get; set; }
        public int Port { get; set; }

        public void StartConnection()
        {
            Logger.Debug(@"Starting Connection " + IP + ":" + Port, true);
            // With RetryUntilConnect set, this retries every 2 s until it connects. Dispose clears
            // the flag so a pending retry loop exits.
            do
            {
                try
                {
                    Connect(IP, Port);
                    ChannelStream = GetStream();
                    Logger.Debug("Connected", true);
                }
                catch (Exception ex)
                {
                    Logger.Debug(@"Failed to connect " + IP + ":" + Port, ex);
                    Thread.Sleep(2000);
                    continue;
                }
                break;
            } while (RetryUntilConnect);

            // Reached only when retry is off and the single attempt failed.
            if(!Connected)  throw new Exception(@"Connection not found");
        }

        public int TimeOuts
        {
            set
            {
                this.ReceiveTimeout = value;
                this.SendTimeout = value;
            }
        }

        /// <summary>
        /// Private internal func for packing message for transit
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        string ProtocolPack(string message)
        {
            // The length is message.Length in chars, padded to 15 places. Example: "abc" gives the
            // header followed by "              3".
            return SockHeaderStart + SockSize + message.Length.ToString().PadLeft(15, ' ') + SockHeaderEnd + message;
        }
        /// <summary>
        /// Private internal func for reading header for message - returns messages lenght
        /// </summary>
        /// <returns></returns>
        int GetProtocolHeader()
        {
            try
            {
                byte[] buff = new byte[Header_size];

                int sockSize = -1;
                int sockHeaderEnd = -1;

                int n = 0;
                string buffS = "";

                // Header bytes are read until the size tag and the end tag are both seen.
                // The loop runs until the end tag is found, and the break handles the end
                // tag.
                while (ChannelStream.CanRead
                       && sockHeaderEnd < 0)
                {
                    if (sockSize < 0)
                        sockSize = buffS.IndexOf(SockSize);

                    if (sockSize > -1 && sockHeaderEnd < 0)
                        sockHeaderEnd = buffS.IndexOf(SockHeaderEnd, sockSize);

                    if (sockHeaderEnd >= 0)
                        break;

                    // Only the bytes still missing from the header are read, so the body stays
                    // in the stream for GetProtocolBody.
                    n = ChannelStream.Read(buff, 0, Math.Max(1, Header_size - buffS.Length));
                    if (n <= 0)
                        throw new TimeoutException("NetworkStream.Read returned 0 (closed)");
                    buffS += Encoding.ASCII.GetString(buff, 0, n);
                }

                // The 15-character length field sits immediately before the end tag.
                int start = sockHeaderEnd - 15;
                return int.Parse(buffS.Substring((start > 0 ? start : 0), 15));
            }
            catch (Exception ex)
            {
                Logger.Middleware("GetProtocolHeader", ex);
                // Any parse or I/O failure becomes -1, which ProtocolReceive rejects.
                return -1;
            }
            
        }

        /// <summary>
        /// returns a byte array containing only the body excluding packing protocol headers
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        private byte[] GetProtocolBody(int size)
        {
            if (size < 0)
                throw new ProtocolException("Header Returned wrong values");

            // Buffer grows with the data actually received instead of the announced size
            byte[] chunk = new byte[Math.Min(size, 81920)];
            using (var receivedStream = new MemoryStream())
            {
                int readBytes = 0; // Will loop until no more bytes to read
                int readBytesTMP = 0;
                while (ChannelStream.CanRead
                      && readBytes < size)
                {
                    readBytesTMP = ChannelStream.Read(chunk, 0, Math.Min(chunk.Length, size - readBytes));
                    if (readBytesTMP <= 0)
                        throw new TimeoutException("NetworkStream.Read returned 0 (closed)");
                    receivedStream.Write(chunk, 0, readBytesTMP);
                    readBytes += readBytesTMP;
                }
                return receivedStream.ToArray();
            }
        }

        public byte[] ProtocolReceive() //As ProtcolSend
        {
            //Reads header
            int size = GetProtocolHeader();//msgLen

            // A size of 0 is rejected here, so empty messages cannot be received.
            if (size <= 0)
                throw new ProtocolException("Header Returned wrong values");
            
            return GetProtocolBody(size);
        }

        public void ClearReceive()
        {
            const int chunk = 4096;
            byte[] buf = new byte[chunk];

            // Discards only the bytes already buffered; data still in flight is kept.
            while (ChannelStream.DataAvailable)
            {
                ChannelStream.Read(buf, 0, chunk);
            }
        }
        public byte[] ReceiveExact(int size = 0)
        {
            int readBytes = 0; // Will loop until no more bytes to read
            byte[] receivedBytes = new byte[size];
            while (readBytes < size)
            {
                int readBytesTMP = ChannelStream.Read(receivedBytes, readBytes, size - readBytes);
                if (readBytesTMP <= 0)
                    throw new TimeoutException("NetworkStream.Read returned 0 (closed)");
                readBytes += readBytesTMP;
            }
            return receivedBytes;
        }

        public void Send(string snd_msg) // Protocol send string
        {
            string sendMsg = ProtocolPack(snd_msg);
            // The byte count is the string length, which matches the ASCII byte count because
            // ASCII uses one byte per char.
            ChannelStream.Write(Encoding.ASCII.GetBytes(sendMsg), 0, sendMsg.Length);
        }

        public byte[] SendAndRecv(string snd_msg) // Protocol send string
        {
            try
            {
                Send(snd_msg);
                return ProtocolReceive();
            }catch(Exception ex) { Logger.Main("SendAndRcv", ex); }
            return null;

        }

        /// <summary>
        /// The `new` keyword hides TcpClient.Dispose, so this runs only through a TcpEx-typed
        /// reference.
        /// </summary>
        public new void Dispose()
        {
            RetryUntilConnect = false;
            ChannelStream?.Dispose();
            base.Dispose();
        }

    }
}
