/*
 * Selects which bar graph is meant: X, Y or parallelity.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasAccRadarReference
{
    public enum BarGraphAxis
    {
        X,
        Y,
        Parallelity
    }
}
