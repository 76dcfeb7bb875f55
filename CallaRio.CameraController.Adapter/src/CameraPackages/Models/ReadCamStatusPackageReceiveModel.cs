/*
 * Holds one decoded status reply as read-only values set once by the constructor. Only the two
 * timestamp properties can still be set after construction.
 */
using CallaRio.CameraController.Adapter.CameraPackages.Enums;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.CameraPackages.Models
{
    /// <summary>
    /// This is the op 21 status reply, with the firmware version text, sensor settings and battery
    /// readings.
    /// </summary>
    public class ReadCamStatusPackageReceiveModel : IPackageReceiveModel
    {
        /// <summary>
        /// Op is computed from the enum on each read rather than stored.
        /// </summary>
        public int Op => (int)PackageType.ReadCamStatusPackage;
        /// <summary>
        /// The two timestamps are not constructor arguments, so they stay 0 until they are
        /// assigned.
        /// </summary>
        public long TimeStampReceived { get; set; }
        public long TimeStampSent { get; set; }
        public string CamVersion { get; }
        public int GyroPot { get; }
        public int VGA { get; }
        public int CDS { get; }
        public int ODB { get; }
        public double BatteryTemperature { get; }
        public int BatteryGauge { get; }
        public byte BatteryLevel { get; }
        public byte BatteryState { get; }

        /// <summary>
        /// gyroPot, vga, cds, odb and batteryGauge are all int, so swapping their positions still
        /// compiles. Callers must keep this exact order.
        /// </summary>
        public ReadCamStatusPackageReceiveModel(string camVersion, int gyroPot, int vga, int cds, int odb, double batteryTemperature, int batteryGauge, byte batteryLevel, byte batteryState)
        {
            CamVersion = camVersion;
            GyroPot = gyroPot;
            VGA = vga;
            CDS = cds;
            ODB = odb;
            BatteryTemperature = batteryTemperature;
            BatteryGauge = batteryGauge;
            BatteryLevel = batteryLevel;
            BatteryState = batteryState;
        }
    }
}
