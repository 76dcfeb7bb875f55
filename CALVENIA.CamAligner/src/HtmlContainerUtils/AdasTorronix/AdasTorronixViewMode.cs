/*
 * Six view modes: distance unit, level unit, measure target, two adjust modes and set height.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasTorronix
{
    public enum AdasTorronixViewMode
    {
        DistanceUnit,
        LevelUnit,
        MeasureTarget,
        AdjustAngle,
        AdjustHorizontal,
        SetHeight,
    }
}
