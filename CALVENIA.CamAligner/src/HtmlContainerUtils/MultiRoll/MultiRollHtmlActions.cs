/*
 * Disabled, a left or right flow, and a press-OK step.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.MultiRoll;

public enum MultiRollHtmlActions
{
    Disabled,
    LeftFlow,
    RightFlow,
    PressOK,
}
