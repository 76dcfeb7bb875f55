/*
 * Builds the display commands for the ACC radar mirror HTML page. Each static factory pairs a view
 * mode with a dictionary that maps JavaScript function names to their argument arrays.
 * AccRadarMirrorHtmlContainer receives an action through its HtmlAction property, switches the
 * page to the mode's sequence when needed, and then invokes every dictionary entry. The Measure
 * and EnterNumbers factories carry no page data and leave the dictionary empty.
 */
using System.Collections.Generic;

namespace CALVENIA.CamAligner.HtmlContainerUtils.ACC_Radar_Mirror
{
    public class AccRadarMirrorHtmlAction
    {
        /// <summary>
        /// A null dictionary is replaced by an empty one, so JsFunctions is never null and the
        /// container can enumerate it without a check.
        /// </summary>
        private AccRadarMirrorHtmlAction(AccRadarMirrorViewMode viewMode,
            Dictionary<string, object[]> jsFunctions = null)
        {
            ViewMode = viewMode;
            JsFunctions = jsFunctions ?? new Dictionary<string, object[]>();
        }

        /// <summary>
        /// Produces a DistanceSetup action with a single setDistanceText call whose only argument
        /// is the text built by ToDistanceText.
        /// </summary>
        public static AccRadarMirrorHtmlAction DistanceSetup(int distance, int tolerance = 0, string unit = "m")
        {
            var jsFuncs = new Dictionary<string, object[]>
            {
                {"setDistanceText", new object[]{ToDistanceText(distance, tolerance, unit)}}
            };
            return new AccRadarMirrorHtmlAction(AccRadarMirrorViewMode.DistanceSetup, jsFuncs);
        }

        public static AccRadarMirrorHtmlAction Measure()
        {
            return new AccRadarMirrorHtmlAction(AccRadarMirrorViewMode.Measure);
        }

        /// <summary>
        /// The action carries the AimLaser view mode, so the container handles it like AimLaser
        /// when deciding whether to re-show the sequence. The OK flag is sent as the lowercase text
        /// "true" or "false".
        /// </summary>
        public static AccRadarMirrorHtmlAction Adjust(double barGraphValue, bool barGraphValueOk, double azof, double elof)
        {
            var jsFuncs = new Dictionary<string, object[]>
            {
                {"setBargraph", new object[]{ barGraphValue, barGraphValueOk.ToString().ToLower() }},
                {"setAZOF", new object[]{ azof }},
                {"setELOF", new object[]{ elof }}
            };
            return new AccRadarMirrorHtmlAction(AccRadarMirrorViewMode.AimLaser, jsFuncs);
        }

        /// <summary>
        /// Sends the same three calls as Adjust, but the OK flag is passed as a bool rather than as
        /// text.
        /// </summary>
        public static AccRadarMirrorHtmlAction AimLaser(double barGraphValue, bool barGraphValueOk, double azof, double elof)
        {
            var jsFuncs = new Dictionary<string, object[]>
            {
                {"setBargraph", new object[]{ barGraphValue, barGraphValueOk }},
                {"setAZOF", new object[]{ azof }},
                {"setELOF", new object[]{ elof }}
            };
            return new AccRadarMirrorHtmlAction(AccRadarMirrorViewMode.AimLaser, jsFuncs);
        }

        public static AccRadarMirrorHtmlAction EnterNumbers()
        {
            return new AccRadarMirrorHtmlAction(AccRadarMirrorViewMode.EnterNumbers);
        }

        public AccRadarMirrorViewMode ViewMode { get; }
        public Dictionary<string, object[]> JsFunctions { get; }

        /// <summary>
        /// The tolerance part is dropped only when tolerance is 0. For example, distance 25,
        /// tolerance 2 and unit "m" give "25 ± 2 m", while tolerance 0 gives "25 m". Negative
        /// tolerances are printed as given.
        /// </summary>
        private static string ToDistanceText(int distance, int tolerance, string unit)
        {
            string tolerancePart = tolerance == 0 ? string.Empty : $" ± {tolerance}";

            return $"{distance}{tolerancePart} {unit}";
        }
    }
}
