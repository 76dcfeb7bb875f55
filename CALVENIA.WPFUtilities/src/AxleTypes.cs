/*
 * Defines axle kinds with fixed numeric values 0 to 10; the Independent members repeat the first
 * four kinds.
 */
namespace CALVENIA.WPFUtilities
{
    public enum AxleTypes
    {
        PrimarySteering = 0,
        SecondarySteering = 1,
        NonSteering = 2,
        TagAxle = 3,
        IndependentPrimarySteering = 4,
        IndependentSecondarySteering = 5,
        IndependentNonSteering = 6,
        IndependentTagAxle = 7,
        ReferenceAxle = 8,
        NonSteeringDriven = 9,
        NonSteeringSingle = 10,
    }
}
