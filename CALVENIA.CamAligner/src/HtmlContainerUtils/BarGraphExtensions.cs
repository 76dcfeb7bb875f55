/*
 * Converts a BarGraph value to the lowercase name first, second or delta for the JavaScript side,
 * with an empty string for any value outside those three.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils
{
    public static class BarGraphExtensions
    {
        public static string ToJsString(this BarGraph me)
        {
            switch (me)
            {
                case BarGraph.First:
                    return "first";
                case BarGraph.Second:
                    return "second";
                case BarGraph.Delta:
                    return "delta";
                default:
                    return string.Empty;
            }
        }
    } 
}
