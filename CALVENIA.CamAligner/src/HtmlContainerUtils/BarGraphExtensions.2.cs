/*
 * Turns a BarGraph value into its lowercase script name ("first", "second", "delta"), and any
 * other value into an empty string.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils
{
    public static class BarGraphExtensions
    {
        public static string ToJsString( this BarGraph me )
        {
            switch ( me )
            {
                case BarGraph.First:
                    return "first";
                case BarGraph.Second:
                    return "second";
                case BarGraph.Delta:
                    return "delta";
            }

            return string.Empty;
        }
    }
}
