/*
 * Declared in the CamAligner namespace; a distance starts at the vehicle front or wheel adapter.
 */
namespace CALVENIA.CamAligner.VehicleModelData
{
    public enum DistanceReferenceType
    {
        VehicleFront,
        WheelAdapter
    }
}
