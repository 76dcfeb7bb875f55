/*
 * Seven view modes: distance unit, level unit, measure target, two adjust modes, start ACC and
 * height.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasBraritia
{
    public enum AdasBraritiaViewMode
    {
        DistanceUnit,
        LevelUnit,
        MeasureTarget,
        AdjustAngle,
        AdjustHorizontal,
        StartAcc,
        Height,

    }
}
