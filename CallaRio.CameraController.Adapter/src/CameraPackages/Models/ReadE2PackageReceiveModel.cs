/*
 * Reply to a read-E2 request that carries the returned data as a byte array, stored by reference
 * as passed. Op comes from PackageType.ReadE2Package.
 */
using CallaRio.CameraController.Adapter.CameraPackages.Enums;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.CameraPackages.Models
{
    public class ReadE2PackageReceiveModel : IPackageReceiveModel
    {
        public int Op => (int)PackageType.ReadE2Package;
        public long TimeStampReceived { get; set; }
        public long TimeStampSent { get; set; }
        public byte[] EEData { get; }

        public ReadE2PackageReceiveModel(byte[] eeData)
        {
            EEData = eeData;
        }
    }
}
