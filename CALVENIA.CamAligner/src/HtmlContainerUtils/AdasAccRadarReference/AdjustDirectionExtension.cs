/*
 * Converts an AdjustDirection value into its member name, lowercased with the current culture, for
 * passing to the page.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasAccRadarReference
{
    public static class AdjustDirectionExtension
    {
        public static string ToJsString(this AdjustDirection adjustDirection)
        {
            return adjustDirection.ToString().ToLower();
        }
    }
}
