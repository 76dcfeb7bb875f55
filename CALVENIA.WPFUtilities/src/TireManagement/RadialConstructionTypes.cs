/*
 * Two-value enum with R and D pinned to 0 and 1.
 */
namespace CALVENIA.WpfUtilities.TireManagement
{
    public enum RadialConstructionTypes
    {
        R = 0,

        D = 1
    }
}
