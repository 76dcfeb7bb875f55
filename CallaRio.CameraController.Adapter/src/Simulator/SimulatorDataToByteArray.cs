/*
 * Each public method returns one complete reply frame built by Frame, which puts the op byte in
 * front of the payload and appends the checksum. The target package encodes the CamData fields as
 * big-endian fixed point through Q.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CallaRio.CameraController.Adapter.CameraPackages.Enums;
using CallaRio.CameraController.Adapter.Simulator.Models;

namespace CallaRio.CameraController.Adapter.Simulator
{
    /// <summary>
    /// Builds the replies a real head would send, framed as op, payload and XOR checksum, from the
    /// simulator's data.
    /// </summary>
    public static class SimulatorDataToByteArray
    {
        /// <summary>
        /// Three angles and the distance take 4 bytes each, then come type, a zero byte and fit
        /// quality (16 + 3). The length is also written into the header.
        /// </summary>
        private const int TargetLength = 19;

        /// <summary>
        /// The EEPROM of a simulated head: an ideal calibration (unit inclinometer matrix, no
        /// offsets or corrections).
        /// </summary>
        public static byte[] CreateReadE2Package()
        {
            var ee = new byte[0x195];
            // This writes the 5-byte form of 1.0 at offsets 210, 235 and 260 (100 + 5 * slot), and
            // every other byte stays zero.
            foreach (var slot in new[] { 22, 27, 32 })
                Array.Copy(Modules.RemoteDevice.CreateBytes(1.0), 0, ee, 100 + 5 * slot, 5);
            return Frame((byte)PackageType.ReadE2Package, ee);
        }

        public static byte[] CreateReadCamStatusPackage()
        {
            var payload = new byte[83];
            var version = Encoding.ASCII.GetBytes("Simulator");
            Array.Copy(version, payload, version.Length);
            return Frame((byte)PackageType.ReadCamStatusPackage, payload);
        }

        public static byte[] CreateIdlePackage()
        {
            return Frame((byte)PackageType.IdlePackage, new byte[] { 100, 0, 0, 0, 0 });
        }

        public static byte[] ConvertCamDataToTargetPackages(CamData camData)
        {
            // Button bits are bottom 0x04 and top 0x08, followed by the battery byte.
            var payload = new List<byte>
            {
                0, 0,
                (byte)((camData.BottomButton ? 0x04 : 0) | (camData.TopButton ? 0x08 : 0)),
                camData.Battery,
                0
            };
            // Each axis is shifted by -2 before it is encoded. For example, InclX 1.0 becomes
            // -1.0, which gives -2^28, bytes F0 00 00 00.
            payload.AddRange(Q(camData.InclX - 2, 28));
            payload.AddRange(Q(camData.InclY - 2, 28));
            payload.AddRange(Q(camData.InclZ - 2, 28));
            payload.Add(1);
            payload.AddRange(new byte[2]);
            payload.AddRange(Q(camData.GyroRoll, 24));
            payload.AddRange(new byte[8]);
            payload.Add((byte)camData.Targets.Count);
            payload.Add(TargetLength);
            foreach (var t in camData.Targets)
            {
                // With 31 fraction bits, only angles in [-1, 1) fit in the 32-bit result. Z is
                // sent in millimetres with 8 fraction bits, so 2.5 m gives 2500 * 256 = 640000.
                payload.AddRange(Q(t.Alpha, 31));
                payload.AddRange(Q(t.Beta, 31));
                payload.AddRange(Q(t.Gamma, 31));
                payload.AddRange(Q(t.Z * 1000, 8));
                payload.Add(t.TargetType);
                payload.Add(0);
                payload.Add(t.FitQuality);
            }
            return Frame((byte)PackageType.TargetPackage, payload.ToArray());
        }

        /// <summary>Big-endian 32-bit fixed point with n fraction bits.</summary>
        private static byte[] Q(double value, int n)
        {
            // For example, Q(0.5, 8) rounds to 128, which gives bytes 00 00 00 80.
            var v = (int)System.Math.Round(value * System.Math.Pow(2, n));
            return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        }

        private static byte[] Frame(byte op, byte[] payload)
        {
            var frame = new byte[payload.Length + 2];
            frame[0] = op;
            Array.Copy(payload, 0, frame, 1, payload.Length);
            // The checksum is the XOR of the op byte and every payload byte. A receiver that XORs
            // the whole frame, checksum included, therefore gets zero.
            frame[frame.Length - 1] = frame.Take(frame.Length - 1).Aggregate((byte)0, (c, b) => (byte)(c ^ b));
            return frame;
        }
    }
}
