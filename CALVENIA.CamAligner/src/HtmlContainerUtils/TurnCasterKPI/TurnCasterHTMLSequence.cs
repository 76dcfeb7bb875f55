/*
 * Disabled first, then setup steps, front and rear measurements per side, three turns ending back
 * at centre, and adjust.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.TurnCasterKPI
{
    public enum TurnCasterHtmlSequence
    {
        Disabled,
        clinometerNotUsed,
        jackUpAxle,
        useTurnPlates,
        measureFrontRight,
        measureRearRight,
        measureFrontLeft,
        measureRearLeft,
        measureRearBoth,
        turnCenterToLeft,
        turnLeftToRight,
        turnRightToCenter,
        adjust,
    }
}
