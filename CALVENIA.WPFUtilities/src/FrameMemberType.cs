/*
 * Two-value enum separating wide from narrow frame members.
 */
namespace CALVENIA.WPFUtilities
{
    public enum FrameMemberType
    {
        FrameMemberWide,
        FrameMemberNarrow
    }
}
