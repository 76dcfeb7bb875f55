using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CALVENIA.Communication.BluetoothCommunication;
using Xunit;

namespace CALVENIA.Tests.Communication
{
    // 037's tests play the simulator on the same port: one collection, one listener.
    [Collection("Head simulator")]
    public class MeasuringDeviceTests
    {
        // A "sim" address connects to port 11000 on this host's first address; the test plays the simulator there.
        internal static readonly TcpListener Listener = StartListener();
        static readonly List<Socket> Links = new List<Socket>(); // kept open: the device side re-arms its receive on a closed link

        static TcpListener StartListener()
        {
            var l = new TcpListener(Dns.GetHostEntry(Dns.GetHostName()).AddressList[0], 11000);
            l.Start();
            return l;
        }

        internal static Socket Simulator(Func<bool> open)
        {
            Assert.True(open());
            var s = Listener.AcceptSocket();
            s.ReceiveTimeout = 5000;
            Links.Add(s);
            return s;
        }

        internal static byte[] Receive(Socket s, int n)
        {
            var b = new byte[n];
            for (int got = 0; got < n;) got += s.Receive(b, got, n - got, SocketFlags.None);
            return b;
        }

        // A head reply: AA 55 10 len status data.. checksum-high checksum-low FF.
        internal static byte[] Frame(byte status, params byte[] data)
        {
            var f = new List<byte> { 0xAA, 0x55, 0x10, (byte)(data.Length + 8), status };
            f.AddRange(data);
            byte h = 0, l = 0;
            foreach (var b in f) { h += (byte)(b >> 4); l += (byte)(b & 0x0f); }
            f.AddRange(new byte[] { h, l, 0xFF });
            return f.ToArray();
        }

        [Fact]
        public void Jbc_EncodesCommandsAndParsesRepliesRefusingMalformedOnes()
        {
            var jbc = new JBC();
            var sim = Simulator(() => jbc.Open("sim0"));
            jbc.PowerOff();
            Assert.Equal(new byte[] { 0xAA, 0x55, 0x10, 0x09, 0x00, 0x42, 0x14, 0x1A, 0xFF }, Receive(sim, 9));

            var got = new List<JBC.OnMessageEventArgs>();
            jbc.OnMessage += (s, e) => got.Add(e);
            var vertical = Frame(0x63, 0x76, 2, 0x00, 0x00, 0x00, 0x40);
            jbc.DataReceived(new byte[] { 0x01 }.Concat(vertical.Take(4)).ToArray());
            jbc.DataReceived(vertical.Skip(4).ToArray());
            var badSum = Frame(0x63, 0x69, 0x45, 0x9C, 0x00, 0x00);
            badSum[badSum.Length - 2] ^= 1;
            jbc.DataReceived(badSum);
            var noEnd = Frame(0x63, 0x50, 1);
            noEnd[noEnd.Length - 1] = 0;
            jbc.DataReceived(noEnd);
            jbc.DataReceived(Frame(0x63, 0x50, 1));

            Assert.Equal(3, got.Count);
            Assert.Equal(JBC_Command.VERTICAL, got[0].Command);
            Assert.Equal(JBC_Statuscode.SUCCESS, got[0].Status);
            Assert.Equal(new[] { 2.0, 2.0 }, got[0].Values);
            Assert.Equal(JBC_Statuscode.CHECKSUM, got[1].Status);
            Assert.Equal(40005, got[1].Values[0]);
            Assert.Equal(JBC_Command.PUSH_BUTTON, got[2].Command);
        }

        [Fact]
        public void Jbc_ThroughTheSimulator_SendsACommandAndRaisesTheReply()
        {
            var jbc = new JBC();
            var sim = Simulator(() => jbc.Open("sim1"));
            var got = new List<JBC.OnMessageEventArgs>();
            jbc.OnMessage += (s, e) => { lock (got) got.Add(e); };

            Assert.True(jbc.SendMessage(JBC_Command.BATTERY_STATUS));
            Assert.Equal(0x63, Receive(sim, 9)[5]);
            sim.Send(Frame(0x63, 0x63, 85));

            Assert.True(SpinWait.SpinUntil(() => { lock (got) return got.Count == 1; }, 5000)); // the reply is raised on the reader's thread
            Assert.Equal(JBC_Command.Battery, got[0].Command);
            Assert.Equal(85, got[0].Values[0]);
        }

        [Fact]
        public void DistanceLaser_MeasuresThroughTheSimulatorAndReportsErrors()
        {
            var laser = new DistanceLaser();
            var sim = Simulator(() => laser.Open("sim2"));
            var got = new List<DistanceLaser.OnMessageEventArgs>();
            laser.OnMessage += (s, e) => { lock (got) got.Add(e); };

            Assert.True(laser.SendMessage(LASER_Command.Measure));
            Assert.Equal("S", Encoding.ASCII.GetString(Receive(sim, 1)));
            sim.Send(Encoding.ASCII.GetBytes("31..+0000012345\0"));
            Assert.True(SpinWait.SpinUntil(() => { lock (got) return got.Count == 1; }, 5000)); // the reply is raised on the reader's thread
            Assert.Equal(LASER_Statuscode.SUCCESS, got[0].Status);
            Assert.Equal(1234.5, got[0].Values[0]);

            laser.DataReceived(Encoding.ASCII.GetBytes("31..+000000A1234\0" + "31.x+0000012345\0" + "@E255\0"));
            Assert.Equal(new[] { LASER_Statuscode.Fail, LASER_Statuscode.Error, LASER_Statuscode.Error }, got.Skip(1).Select(e => e.Status).ToArray());
            Assert.Equal(LASER_Command.None, got[3].Command);
        }

        [Fact]
        public void Jbc_SetscaleSize_SendsTheFivePayloadBytesOfTheProtocol()
        {
            var jbc = new JBC();
            var sim = Simulator(() => jbc.Open("sim3"));
            jbc.SetscaleSize(true);
            Assert.Equal(new byte[] { 0xAA, 0x55, 0x10, 0x0D, 0x00, 0x46, 0x53, 0x53, 0x53, 0x53, 0x28, 0x2E, 0xFF }, Receive(sim, 13));
            jbc.SetscaleSize(false);
            Assert.Equal(new byte[] { 0xAA, 0x55, 0x10, 0x0D, 0x00, 0x46, 0x53, 0x53, 0x53, 0x4C, 0x27, 0x37, 0xFF }, Receive(sim, 13));
        }

        [Fact]
        public void Jbc_ParsesOnAfterAFrameTooShortAndReadsTheVersionInACommaCulture()
        {
            var jbc = new JBC();
            var got = new List<JBC.OnMessageEventArgs>();
            jbc.OnMessage += (s, e) => got.Add(e);
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("sv-SE");
            try
            {
                jbc.DataReceived(new byte[] { 0xAA, 0x55, 0x10, 0x05, 0xFF });
                jbc.DataReceived(Frame(0x63, 0x50, 1));
                jbc.DataReceived(Frame(0x63, 0x56, (byte)'1', (byte)'.', (byte)'2', (byte)'3'));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.Equal(2, got.Count);
            Assert.Equal(JBC_Command.PUSH_BUTTON, got[0].Command);
            Assert.Equal(JBC_Command.VERSION, got[1].Command);
            Assert.Equal(new[] { 1.23 }, got[1].Values);
        }
    }
}
