/*
 * Vehicle kinds Truck, Bus and Any, numbered 0 to 2 by default.
 */
namespace CALVENIA.CamAligner.VehicleModelData
{
    public enum VehicleType
    {
        Truck,
        Bus,
        Any
    }
}
