/*
 * Four modes: select position, measure front, measure rear and adjust.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.SideRadar
{
    public enum SideRadarViewMode
    {
        SelectPosition,
        MeasureFront,
        MeasureRear,
        Adjust,
    }
}
