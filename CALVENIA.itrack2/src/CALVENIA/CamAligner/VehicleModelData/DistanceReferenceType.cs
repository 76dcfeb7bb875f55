/*
 * Two distance reference choices: VehicleFront and WheelAdapter.
 */
namespace CALVENIA.CamAligner.VehicleModelData
{
    public enum DistanceReferenceType
    {
        VehicleFront,
        WheelAdapter
    }
}
