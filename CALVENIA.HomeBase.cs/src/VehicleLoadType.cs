/*
 * Vehicle load states, numbered implicitly from NoLoad 0 to FullLoaded 2.
 */
namespace CALVENIA.HomeBase.cs
{
    public enum VehicleLoadType
    {
        NoLoad,
        HalfLoaded,
        FullLoaded
    }
}
