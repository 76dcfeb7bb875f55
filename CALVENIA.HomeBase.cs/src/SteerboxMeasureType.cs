/*
 * Steering box measuring modes, numbered implicitly from BasedOnAxleType 0 to
 * DoubleSidedSteeringbox 2.
 */
namespace CALVENIA.HomeBase.cs
{
    public enum SteerboxMeasureType
    {
        BasedOnAxleType,
        SingleSidedSteeringbox,
        DoubleSidedSteeringbox
    }
}
