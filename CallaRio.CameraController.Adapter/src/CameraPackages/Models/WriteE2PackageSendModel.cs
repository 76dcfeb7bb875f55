/*
 * Write-E2 request with op 25 that also serves as its own reply type, holding the target address
 * and the data to write.
 */
using System;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.CameraPackages.Models
{
    public class WriteE2PackageSendModel : IPackageSendModel, IPackageReceiveModel
    {
        public int Op => 25;
        public long TimeStampReceived { get; set; }
        public long TimeStampSent { get; set; }
        public int Address { get; }
        public byte[] EEData { get; }

        public WriteE2PackageSendModel(byte[] eeData, int address)
        {
            EEData = eeData;
            Address = address;
        }

        public int RequiredSendLength() => 8;

        public byte[] ToBytes()
        {
            var packageData = new byte[RequiredSendLength()];
            // Address is sent big-endian in bytes 0 and 1 and must lie in 0 to 0xFFFF, or
            // Convert.ToByte throws. Bytes 2 to 6 take exactly the first five EEData bytes: a
            // shorter array throws IndexOutOfRangeException, and any extra bytes are ignored.
            packageData[0] = Convert.ToByte(Address >> 8);
            packageData[1] = Convert.ToByte(0xFF & Address);
            packageData[2] = EEData[0];
            packageData[3] = EEData[1];
            packageData[4] = EEData[2];
            packageData[5] = EEData[3];
            packageData[6] = EEData[4];
            packageData[7] = 0;
            return packageData;
        }
    }
}
