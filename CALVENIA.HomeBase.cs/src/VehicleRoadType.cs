/*
 * Vehicle road usage, numbered implicitly from Highway 0 to Construction 2.
 */
namespace CALVENIA.HomeBase.cs
{
    public enum VehicleRoadType
    {
        Highway,
        Distribution,
        Construction
    }
}
