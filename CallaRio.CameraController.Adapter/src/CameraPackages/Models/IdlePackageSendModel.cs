/*
 * Eight-byte idle request that asks for extended data and signal strength through two flag bytes.
 */
using System;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.CameraPackages.Models
{
    public class IdlePackageSendModel : IPackageSendModel
    {
        public IdlePackageSendModel(bool signalStrength, bool extended)
        {
            SignalStrength = signalStrength;
            Extended = extended;
        }

        public long TimeStampReceived { get; set; }
        public long TimeStampSent { get; set; }
        public bool Extended { get; }
        public bool SignalStrength { get; }
        public int RequiredSendLength() => 8;

        public byte[] ToBytes()
        {
            // Bytes 0 to 5 stay zero, and Convert.ToByte turns true into 1 and false into 0. The
            // constructor takes signalStrength first, but Extended is written to byte 6 and
            // SignalStrength to byte 7.
            var packageData = new byte[RequiredSendLength()];
            packageData[6] = Convert.ToByte(Extended);
            packageData[7] = Convert.ToByte(SignalStrength);
            return packageData;
        }
    }
}
