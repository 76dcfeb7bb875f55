/*
 * Turns a BarGraphAxis value into its lowercased member name for JavaScript calls.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasAccRadarReference
{
    public static class BarGraphExtension
    {
        public static string ToJsString(this BarGraphAxis barGraphAxis)
        {
            return barGraphAxis.ToString().ToLower();
        }
    }
}
