/*
 * Disabled, three runout views, a bar graph and a result view.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.RunoutClassic
{
    public enum RunoutClassicViewMode
    {
        Disabled,
        showRunout,
        showRunout180deg,
        showRunout90deg,
        showBargraph,
        showRunoutResult,
    }
}
