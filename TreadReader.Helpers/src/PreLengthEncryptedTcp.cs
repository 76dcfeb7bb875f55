/*
 * Exchanges length-prefixed messages over a TCP connection, optionally encrypted with StringCipher
 * under the passphrase kept in HashPassword. Each message is a four-byte Int32 length written by
 * BinaryWriter, followed by that many payload bytes, and ReadPacket reverses this. Plain strings
 * travel as ASCII, while encrypted strings travel as UTF-8 inside the cipher output. Each Read
 * method therefore has to match the Send method the peer used.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace TreadReader.Helpers
{
    public class PreLengthEncryptedTcp : IDisposable
    {
        public readonly TcpClient Client;
        public readonly NetworkStream Stream;

        private readonly BinaryReader bReader;
        private readonly BinaryWriter bWriter;

        public readonly string HashPassword;

        public PreLengthEncryptedTcp(string encryptionKey)
        {
            HashPassword = encryptionKey;
        }

        /// <summary>
        /// The reader and writer share the client's NetworkStream, so length prefixes and payloads
        /// stay in a single ordered byte stream.
        /// </summary>
        public PreLengthEncryptedTcp(TcpClient tcpClient, string encryptionKey) : this(encryptionKey)
        {
            Client = tcpClient;
            Stream = Client.GetStream();
            bReader = new BinaryReader(Stream);
            bWriter = new BinaryWriter(Stream);
        }

        public PreLengthEncryptedTcp(string host, int port, string encryptionKey) : this(new TcpClient(host, port), encryptionKey)
        {}

        public bool Connected => Client.Connected;

        public void Send(string msg)
        {
            Send(Encoding.ASCII.GetBytes(msg));
        }

        public void SendEncrypted(string msg)
        {
            Send(StringCipher.Encrypt(msg, HashPassword));
        }
        public void SendEncrypted(byte[] msg)
        {
            Send(StringCipher.Encrypt(msg, HashPassword));
        }

        public void Send(byte[] msg)
        {
            bWriter.Write(msg.Length);
            Stream.Write(msg, 0, msg.Length);
        }

        /// <summary>
        /// Reads the length, then loops because Stream.Read may return fewer bytes than requested.
        /// Example: a length of 200000 uses an 81920-byte chunk and needs at least three reads. A
        /// length of zero returns an empty array.
        /// </summary>
        public byte[] ReadPacket()
        {
            int dataLen = bReader.ReadInt32();
            if (dataLen < 0)
                throw new InvalidDataException("Packet length is negative");

            // Buffer grows with the data actually received instead of the announced length
            byte[] chunk = new byte[Math.Min(dataLen, 81920)];
            using (var retStream = new MemoryStream())
            {
                int readBytes = 0;
                while(readBytes < dataLen)
                {
                    int read = Stream.Read(chunk, 0, Math.Min(chunk.Length, dataLen - readBytes));
                    if (read <= 0)
                        throw new EndOfStreamException("Connection closed before the packet was complete");
                    retStream.Write(chunk, 0, read);
                    readBytes += read;
                }
                return retStream.ToArray();
            }
        }

        public string ReadString()
        {
            return Encoding.ASCII.GetString(ReadPacket());
        }

        public byte[] ReadEncrypted()
        {
            return StringCipher.Decrypt(ReadPacket().AsSpan(), HashPassword);
        }

        public string ReadEncryptedString()
        {
            return Encoding.UTF8.GetString(ReadEncrypted());
        }

        /// <summary>
        /// Disposes the writer and reader before the stream and client they wrap. The null checks
        /// cover an instance built from a passphrase alone, which has none of these.
        /// </summary>
        public void Dispose()
        {
            bWriter?.Dispose();
            bReader?.Dispose();
            Stream?.Dispose();
            Client?.Dispose();
        }
    }
}
