/*
 * Which reference is measured from: the bar or the radar target.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasBraritia
{
    public enum MeasureFromTarget
    {
        Bar,
        RadarTarget
    }
}
