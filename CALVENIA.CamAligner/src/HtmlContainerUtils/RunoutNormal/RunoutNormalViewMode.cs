/*
 * Disabled first, followed by ten runout view steps, including adjust steps, two bar graph views
 * and completion.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.RunoutNormal
{
    public enum RunoutNormalViewMode
    {
        Disabled,
        showRunout,
        showRunout90deg,
        showRunoutAdjustBlackKnobStraightUp,
        showRun5Adjust,
        showBargraph,
        showBargraph5,
        showRunout4,
        showRunoutAdjustToZero,
        showRunout6,
        showRunoutComplete,
    }
}
