/*
 * Extended idle-package reply that holds battery and supply readings as read-only values; only the
 * two timestamps can be set after construction. Its Op equals that of IdlePackageReceiveModel, so
 * code that dispatches on Op alone cannot tell the two apart and has to check the concrete type.
 */
using CallaRio.CameraController.Adapter.CameraPackages.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Interfaces;

namespace CallaRio.CameraController.Adapter.CameraPackages.Models
{
    public class IdlePackageReceiveExtendedModel : IPackageReceiveModel
    {
        public int Op => (int)PackageType.IdlePackage;
        public long TimeStampReceived { get; set; }
        public long TimeStampSent { get; set; }
        public byte BatteryFlags { get; }
        public byte BatteryState { get; }
        public byte SupplyState { get; }
        public byte RawCharge { get; }
        public int FullGauge { get; }
        public byte BatteryCharge { get; }
        public double BatteryBoardTemperature { get; }
        public int TopGauge { get; }
        public double BatteryVolt { get; }

        public double BatteryVoltage { get; }
        public double BatteryTemperature { get; }
        public double BatteryTemperatureDerv { get; }
        public int BatteryGauge { get; }

        /// <summary>
        /// The parameter order differs from the property order: batteryGauge comes after topGauge
        /// and before batteryVolt. Neighbouring parameters share types, or an int converts
        /// implicitly to double, so a positional call with swapped arguments still compiles.
        /// </summary>
        public IdlePackageReceiveExtendedModel(byte batteryFlags, byte batteryState, byte supplyState, byte rawCharge, int fullGauge,
                                  byte batteryCharge, double batteryBoardTemperature, int topGauge, int batteryGauge, double batteryVolt, double batteryVoltage, double batteryTemperature, double batteryTemperatureDerv)
        {
            BatteryFlags = batteryFlags;
            BatteryState = batteryState;
            SupplyState = supplyState;
            RawCharge = rawCharge;
            FullGauge = fullGauge;
            BatteryCharge = batteryCharge;
            BatteryBoardTemperature = batteryBoardTemperature;
            TopGauge = topGauge;
            BatteryVolt = batteryVolt;
            BatteryVoltage = batteryVoltage;
            BatteryTemperature = batteryTemperature;
            BatteryTemperatureDerv = batteryTemperatureDerv;
            BatteryGauge = batteryGauge;
        }
    }
}
