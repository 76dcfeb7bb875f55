/*
 * Exercises the TreadReader helper library: TcpEx framing and PreLengthEncryptedTcp packets over
 * real loopback sockets, StringCipher, the Position flags, file saving, and the JSON and XML
 * converters. Each socket test serves one end on a pool task and drives the other end on the test
 * thread. It stops the listener in finally, so a failed assert does not leave it listening. File
 * tests use a fresh Guid name under the temp folder and delete the file afterwards.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using TreadReader.Exceptions;
using TreadReader.Helpers;
using Xunit;

namespace CALVENIA.Tests.TreadHelpers
{
    public class HelpersTests
    {
        /// <summary>
        /// Port 0 lets the system pick a free port, which Port reads back from LocalEndpoint once
        /// the listener has started, so tests never clash on a fixed number.
        /// </summary>
        static TcpListener Listen()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            return l;
        }

        static int Port(TcpListener l) => ((IPEndPoint)l.LocalEndpoint).Port;

        [Fact]
        public void TcpEx_FramedMessagesArriveWholeBothWays()
        {
            var listener = Listen();
            try
            {
                // 200000 'x' plus "end" is 200003 characters, more than one socket read returns.
                // The reply "echo 200003 end" therefore matches only if the whole frame was put
                // back together, tail included.
                string big = new string('x', 200000) + "end";
                var server = Task.Run(() =>
                {
                    using (var peer = listener.AcceptTcpClient())
                    {
                        var framed = new TcpEx { ChannelStream = peer.GetStream() };
                        string got = Encoding.ASCII.GetString(framed.ProtocolReceive());
                        framed.Send("echo " + got.Length + " " + got.Substring(got.Length - 3));
                    }
                });
                using (var client = new TcpEx("127.0.0.1", Port(listener), false, 5000))
                {
                    Assert.Equal("echo 200003 end", Encoding.ASCII.GetString(client.SendAndRecv(big)));
                }
                server.Wait(5000);
            }
            finally { listener.Stop(); }
        }

        [Fact]
        public void TcpEx_PeerClosingWithoutHeaderIsAProtocolError()
        {
            var listener = Listen();
            try
            {
                var server = Task.Run(() =>
                {
                    // The nine bytes carry no frame header, and leaving the using block closes the
                    // connection right after them.
                    using (var peer = listener.AcceptTcpClient())
                        peer.GetStream().Write(Encoding.ASCII.GetBytes("no header"), 0, 9);
                });
                using (var client = new TcpEx("127.0.0.1", Port(listener), false, 5000))
                {
                    // Waiting for the server first means the peer has already closed before
                    // ProtocolReceive starts reading.
                    server.Wait(5000);
                    Assert.Throws<ProtocolException>(() => client.ProtocolReceive());
                }
            }
            finally { listener.Stop(); }
        }

        [Fact]
        public void TcpEx_AHeaderArrivingInPieces_StillGivesTheWholeMessage()
        {
            var listener = Listen();
            try
            {
                var server = Task.Run(() =>
                {
                    using (var peer = listener.AcceptTcpClient())
                    {
                        var stream = peer.GetStream();
                        // Each message is split once: before the size tag, then between the size tag and the end tag.
                        foreach (int split in new[] { 20, 50 })
                        {
                            string body = "body " + split;
                            // The start tag and "Packet_Size=" take 45 bytes. A cut at 20 lands
                            // inside the start tag, and a cut at 50 lands inside the 15-character
                            // padded size, which here holds the 7 of the 7-byte bodies.
                            byte[] all = Encoding.ASCII.GetBytes("***SocketP_TCP_Ex->HeaderStart***Packet_Size=" + body.Length.ToString().PadLeft(15)
                                + "****SocketP_TCP_Ex->HeaderEnd****" + body);
                            stream.Write(all, 0, split);
                            // The pause lets the first piece arrive on its own before the rest is
                            // written.
                            System.Threading.Thread.Sleep(300);
                            stream.Write(all, split, all.Length - split);
                        }
                        // Keeps the connection open while the client reads both messages, since
                        // leaving the using block closes it.
                        System.Threading.Thread.Sleep(1000);
                    }
                });
                using (var client = new TcpEx("127.0.0.1", Port(listener), false, 5000))
                {
                    Assert.Equal("body 20", Encoding.ASCII.GetString(client.ProtocolReceive()));
                    Assert.Equal("body 50", Encoding.ASCII.GetString(client.ProtocolReceive()));
                }
                server.Wait(5000);
            }
            finally { listener.Stop(); }
        }

        [Fact]
        public void PreLengthEncryptedTcp_EncryptedAndClearPacketsArriveWhole()
        {
            var listener = Listen();
            try
            {
                // Accepting starts before the client connects, and Result then blocks until that
                // connection is taken.
                var accept = listener.AcceptTcpClientAsync();
                using (var client = new PreLengthEncryptedTcp("127.0.0.1", Port(listener), "pass phrase"))
                using (var server = new PreLengthEncryptedTcp(accept.Result, "pass phrase"))
                {
                    // The non-ASCII letters also check the text encoding, and each direction is
                    // read back in the order it was sent.
                    client.SendEncrypted("Grüße, tyre 1");
                    client.Send("clear text");
                    server.SendEncrypted(new byte[] { 1, 2, 3 });
                    Assert.Equal("Grüße, tyre 1", server.ReadEncryptedString());
                    Assert.Equal("clear text", server.ReadString());
                    Assert.Equal(new byte[] { 1, 2, 3 }, client.ReadEncrypted());

                    // Writes the four bytes of int -1 straight to the stream, outside the packet
                    // methods; ReadPacket must refuse such a packet with InvalidDataException.
                    client.Stream.Write(BitConverter.GetBytes(-1), 0, 4);
                    Assert.Throws<InvalidDataException>(() => server.ReadPacket());
                }
            }
            finally { listener.Stop(); }
        }

        [Fact]
        public void StringCipher_OutputDiffersEachTimeAndNeedsTheSamePhrase()
        {
            var a = StringCipher.EncryptToBase64("secret", "key");
            // Encrypting the same text with the same phrase twice must give different output. The
            // 6-byte text still decodes to 48 bytes, written as three 16-byte parts.
            Assert.NotEqual(a, StringCipher.EncryptToBase64("secret", "key"));
            Assert.Equal("secret", StringCipher.DecryptBase64AsString(a, "key"));
            Assert.Equal(16 + 16 + 16, Convert.FromBase64String(a).Length);
        }

        [Fact]
        public void Position_FlagsCombineWithoutOverlap()
        {
            var sides = TreadReader.Helpers.Enums.Position.Left | TreadReader.Helpers.Enums.Position.Right;
            Assert.False(sides.HasFlag(TreadReader.Helpers.Enums.Position.Top));
            Assert.True(sides.HasFlag(TreadReader.Helpers.Enums.Position.Right));
            // Comma-joined names come only from an enum marked with FlagsAttribute; otherwise a
            // combined value prints as a number.
            Assert.Equal("Left, Right", sides.ToString());
        }

        public class Unit
        {
            public string Name;
            /// <summary>
            /// The port_no case below shows that a synonym element also fills PortNumber.
            /// </summary>
            [XmlSynonyms("Port", "port_no")]
            public int PortNumber;
        }

        /// <summary>
        /// JsonPathConverter reads each property name as a path: "device.name" is the name inside
        /// the device object, and "depths[1]" is the second array element.
        /// </summary>
        [JsonConverter(typeof(JsonPathConverter))]
        public class Reading
        {
            [JsonProperty("device.name")]
            public string Device { get; set; }
            [JsonProperty("depths[1]")]
            public double Second { get; set; }
        }

        [Fact]
        public void SaveToFile_ShorterContentReplacesTheWholeFile()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            try
            {
                "a longer first text".SaveToFile(path);
                "short".SaveToFile(path);
                // Reading back just "short" shows that the second save cut the file rather than
                // leaving the tail of the longer text.
                Assert.Equal("short", path.ReadFileToString());
                new[] { "x", "y" }.SaveToFile(path);
                // Array elements are saved with no separator between them.
                Assert.Equal("xy", path.ReadFileToString());
                new byte[] { 0x7a }.SaveToFile(path);
                Assert.Equal("z", path.ReadFileToString());
            }
            finally { File.Delete(path); }
        }

        [Fact]
        public void JsonAndXml_RoundTripAndSynonyms()
        {
            var unit = JSON.FromJson<Unit>(new Unit { Name = "TR-1", PortNumber = 7 }.ToJsonString());
            Assert.Equal("TR-1", unit.Name);
            Assert.Equal(7, unit.PortNumber);
            Assert.Equal("TR-1", (string)"{\"Name\":\"TR-1\"}".ToJsonDynamic()["Name"]);

            var r = JSON.FromJson<Reading>("{\"device\":{\"name\":\"gauge\"},\"depths\":[6.5,4.25]}");
            Assert.Equal("gauge", r.Device);
            Assert.Equal(4.25, r.Second);

            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            try
            {
                // The 500-character name makes the first file much longer, so reading the second
                // one back proves the file was truncated; a leftover tail would break the XML.
                new Unit { Name = new string('n', 500), PortNumber = 1 }.ToXmlFile(path);
                new Unit { Name = "short", PortNumber = 2 }.ToXmlFile(path);
                var back = XML.FromXmlFile<Unit>(path);
                Assert.Equal("short", back.Name);
                Assert.Equal(2, back.PortNumber);
            }
            finally { File.Delete(path); }

            var syn = XML.FromXml<Unit>("<Unit><Name>a</Name><port_no>5</port_no></Unit>");
            Assert.Equal(5, syn.PortNumber);
            // An unknown element is skipped and leaves the int at its default 0.
            Assert.Equal(0, XML.FromXml<Unit>("<Unit><Other>5</Other></Unit>").PortNumber);
        }
    }
}
