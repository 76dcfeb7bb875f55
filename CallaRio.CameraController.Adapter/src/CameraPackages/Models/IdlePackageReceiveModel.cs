/*
 * Plain idle-package reply holding battery charge, battery voltage and a device timestamp as
 * read-only values. TimeStamp is the int given to the constructor and is separate from the
 * settable long TimeStampReceived and TimeStampSent. Op is the same as in
 * IdlePackageReceiveExtendedModel.
 */
using CallaRio.CameraController.Adapter.CameraPackages.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.CameraPackages.Models
{
    public class IdlePackageReceiveModel : IPackageReceiveModel
    {
        public int Op => (int)PackageType.IdlePackage;
        public long TimeStampReceived { get; set; }
        public long TimeStampSent { get; set; }
        public byte BatteryCharge { get; }
        public double BatteryVoltage { get; }
        public int TimeStamp { get; }

        public IdlePackageReceiveModel(byte batteryCharge, double batteryVoltage, int timeStamp)
        {
            BatteryCharge = batteryCharge;
            BatteryVoltage = batteryVoltage;
            TimeStamp = timeStamp;
        }
    }
}
