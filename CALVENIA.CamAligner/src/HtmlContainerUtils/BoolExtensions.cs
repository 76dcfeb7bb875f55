/*
 * Renders a bool as the lowercase text true or false that JavaScript expects.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils
{
    public static class BoolExtensions
    {
        public static string ToJsString(this bool me)
        {
            return me.ToString().ToLower();
        }
    } 
}
