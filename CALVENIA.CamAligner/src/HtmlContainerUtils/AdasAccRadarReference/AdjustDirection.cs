/*
 * Left or right adjustment, with None when no direction applies.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasAccRadarReference
{
    public enum AdjustDirection
    {
        Left,
        Right,
        None
    }
}
