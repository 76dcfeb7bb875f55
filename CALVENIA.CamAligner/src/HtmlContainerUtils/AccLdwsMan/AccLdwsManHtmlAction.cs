/*
 * Named steps, starting with Disabled: four corner measurements, then adjust, sideways, level, and
 * far and near target.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.AccLdwsMan
{
    public enum AccLdwsManHtmlAction
    {
        Disabled,
        MeasureRearLeft,
        MeasureFrontLeft,
        MeasureRearRight,
        MeasureFrontRight,
        Adjust,
        Sideways,
        Level,
        TargetFar,
        TargetNear,
    }
}
