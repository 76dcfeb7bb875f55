/*
 * Maps a palette name to a Color by parsing its HTML hex code on each call. Names without a case
 * of their own fall back to the same value as Blue.
 */
using System.Drawing;

namespace CALVENIA.Utilities
{
    public class Windows8Color
    {
        /// <summary>
        /// Not interchangeable with ToolButton.Windows8Colors: this enum lacks DarkGreen, Teal and
        /// Toolbar, and adds WetAsphalt and the last three members.
        /// </summary>
        public enum Windows8Colors
        {
            Orange,
            SkyBlue,
            Marine,
            Blue,
            Purple,
            Green,
            Red,
            RubyRed,
            Yellow,
            WetAsphalt,
            // The navigator views' captions; no case of their own below.
            Accent2,
            OutgoingCall,
            Clock,
        }

        /// <summary>
        /// Parses the hex string again on every call and returns a new Color each time. Nothing is
        /// cached.
        /// </summary>
        public static Color GetColor(Windows8Colors color)
        {
            switch(color)
            {
                case Windows8Colors.Blue:
                    return ColorTranslator.FromHtml("#1FAEFF");
                case Windows8Colors.Green:
                    return ColorTranslator.FromHtml("#199900");
                case Windows8Colors.Marine:
                    return ColorTranslator.FromHtml("#006AC1");
                case Windows8Colors.Orange:
                    return ColorTranslator.FromHtml("#FF981D");
                case Windows8Colors.Purple:
                    return ColorTranslator.FromHtml("#7200AC");
                case Windows8Colors.Red:
                    return ColorTranslator.FromHtml("#FF3012");
                case Windows8Colors.RubyRed:
                    return ColorTranslator.FromHtml("#B01E00");
                case Windows8Colors.SkyBlue:
                    return ColorTranslator.FromHtml("#2272EB");
                case Windows8Colors.Yellow:
                    return ColorTranslator.FromHtml("#FFC40D");
                case Windows8Colors.WetAsphalt:
                    return ColorTranslator.FromHtml("#34495E");
                // Accent2, OutgoingCall, Clock and any out-of-range cast value end up here, so
                // they all come back equal to Blue.
                default:
                    return ColorTranslator.FromHtml("#1FAEFF");
            }
        }
    }
}
