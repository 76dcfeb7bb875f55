/*
 * Disabled first, then axle selection, three aim measurements and bar graph setting.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.AlignArticulated
{
    public enum AlignArticulatedHtmlAction
    {
        Disabled,
        SelectAxle,
        MeasureAim1,
        MeasureAim2,
        MeasureAim3,
        setBargraph,
    }
}
