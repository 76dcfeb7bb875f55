using System;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.CameraPackages.Models
{
    public class ReadE2PackageSendModel : IPackageSendModel
    {
        public int StartAddress { get; }
        public int StopAddress { get; }

        /// <summary>
        /// With the defaults, the read covers addresses 0 to 0x195 (405).
        /// </summary>
        public ReadE2PackageSendModel(int startAddress = 0, int stopAddress = 0x195)
        {
            StartAddress = startAddress;
            StopAddress = stopAddress;
        }

        public int RequiredSendLength() => 8;

        public byte[] ToBytes()
        {
            var packageData = new byte[RequiredSendLength()];
            // Both addresses are sent big-endian. For example, 0x195 becomes 0x01, 0x95.
            // Convert.ToByte throws when a value is above 0xFF, so the low byte of each
            // address is masked.
            packageData[0] = Convert.ToByte(StartAddress >> 8);
            packageData[1] = Convert.ToByte(StartAddress & 0xFF);
            packageData[2] = Convert.ToByte(StopAddress >> 8);
            packageData[3] = Convert.ToByte(StopAddress & 0xFF);

            return packageData;
        }
    }
}
