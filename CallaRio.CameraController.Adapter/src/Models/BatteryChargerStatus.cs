/*
 * Plain reading of battery charger values. Only ChargeState can be set from outside the assembly;
 * the other three properties are set internally.
 */
using CallaRio.CameraController.Adapter.Enums;

namespace CallaRio.CameraController.Adapter.Models
{
    public class BatteryChargerStatus
    {
        public double BatteryTemperature { get; internal set; }
        public double Colomb { get; internal set; }
        public BatteryChargerStateType ChargeState { get; set; }
        public double BatteryCharge { get; internal set; }

        /// <summary>
        /// Doubles are formatted with the current culture, so the decimal separator in this text
        /// can differ between machines.
        /// </summary>
        public override string ToString()
        {
            return "{Colb:" + Colomb.ToString()
                            + " ChargeState:" + ChargeState.ToString()
                            + " %:" + BatteryCharge.ToString()
                            + " Temperature:" + BatteryTemperature.ToString()
                            + "}";
        }
    }
}
