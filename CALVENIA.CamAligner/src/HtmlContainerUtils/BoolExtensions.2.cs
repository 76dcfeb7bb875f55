/*
 * Renders a bool as "true" or "false", the way script literals are written.
 */
using System;

namespace CALVENIA.CamAligner.HtmlContainerUtils
{
    public static class BoolExtensions
    {
        public static string ToJsString( this bool me )
        {
            return me.ToString().ToLower();
        }
    }
}
