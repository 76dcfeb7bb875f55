/*
 * Relative, absolute or none; Relative comes first and so is the default.
 */
namespace CALVENIA.CamAligner.Pages.Align
{
    public enum AlignState
    {
        Relative,
        Absolute,
        None
    }
}
