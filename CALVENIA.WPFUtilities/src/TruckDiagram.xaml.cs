/*
 * Enumerates six orientation choices: centerline, either side, and twist variants.
 */
namespace CALVENIA.WPFUtilities
{
    public enum TruckOrientation
    {
        Centerline,
        LeftSide,
        RightSide,
        Twist,
        TwistLeftSide,
        TwistRightSide
    }
}
