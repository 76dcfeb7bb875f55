/*
 * Builds immutable requests for the ACC radar reference page. Each request pairs a view mode with
 * argument arrays for up to two follow-up JavaScript calls. Only the static factories can create
 * instances, and they convert values to the form the page script reads, such as lowercase
 * "true"/"false" for flags and a rounded distance text with its unit. Adjust is the only factory
 * that fills the tertiary array; every other factory leaves it empty.
 */
using System;

namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasAccRadarReference
{
    public class AccRadarReferenceHtmlAction


    {
        public AccRadarReferenceViewMode ViewMode { get; }
        public object[] SecondaryJsFuncArgs { get; }
        public object[] TertiaryJsFuncArgs { get; }

        /// <summary>
        /// Used only by Adjust. C# picks this overload when the second argument is an explicit
        /// object[], because that array matches its parameter exactly instead of becoming one
        /// element of a params array.
        /// </summary>
        private AccRadarReferenceHtmlAction(AccRadarReferenceViewMode viewMode, object[] secondaryJsFuncArgs, params object[] tertiaryJsFuncArgs)
        {
            ViewMode = viewMode;
            SecondaryJsFuncArgs = secondaryJsFuncArgs;
            TertiaryJsFuncArgs = tertiaryJsFuncArgs;
        }
        private AccRadarReferenceHtmlAction(AccRadarReferenceViewMode viewMode, params object[] secondaryJsFuncArgs)
        {
            ViewMode = viewMode;
            SecondaryJsFuncArgs = secondaryJsFuncArgs;
            // Set to an empty array rather than null, so readers of TertiaryJsFuncArgs get an
            // empty list from every factory except Adjust.
            TertiaryJsFuncArgs = new object[0];
        }

        public static AccRadarReferenceHtmlAction SetupDistance(double distance, string unit = "m")
        {
            // Math.Round uses banker's rounding to one decimal, and interpolation formats with the
            // current culture; e.g. 1.26 with the default unit gives "1.3 m" where the decimal
            // separator is a point.
            return new AccRadarReferenceHtmlAction(AccRadarReferenceViewMode.DistanceSetup, $"{System.Math.Round(distance, 1)} {unit}");
        }
        public static AccRadarReferenceHtmlAction SetupDistance()
        {
            // With no arguments the params array is empty, so no distance text is passed.
            return new AccRadarReferenceHtmlAction(AccRadarReferenceViewMode.DistanceSetup);
        }
        public static AccRadarReferenceHtmlAction Measure()
        {
            return new AccRadarReferenceHtmlAction(AccRadarReferenceViewMode.Measure);
        }

        public static AccRadarReferenceHtmlAction Adjust(double barValue, bool isOk, AdjustDirection direction)
        {
            return new AccRadarReferenceHtmlAction(AccRadarReferenceViewMode.Adjust, new object[] { barValue, isOk.ToString().ToLower() }, direction.ToJsString());
        }

        public static AccRadarReferenceHtmlAction MeasureParallel()
        {
            return new AccRadarReferenceHtmlAction(AccRadarReferenceViewMode.MeasureParallel);
        }

        public static AccRadarReferenceHtmlAction MountReference()
        {
            return new AccRadarReferenceHtmlAction(AccRadarReferenceViewMode.MountReference);
        }

        public static AccRadarReferenceHtmlAction AimCamera(double barValue, bool isOk)
        {
            return new AccRadarReferenceHtmlAction(AccRadarReferenceViewMode.AimCamera, barValue, isOk.ToString().ToLower());
        }

        public static AccRadarReferenceHtmlAction BarGraphs(BarGraphAxis axis, double barValue, bool isOk)
        {
            // Arguments go in the order axis string, bar value, flag. A true isOk becomes "true",
            // since bool.ToString yields "True".
            return new AccRadarReferenceHtmlAction(AccRadarReferenceViewMode.BarGraphs, axis.ToJsString(), barValue, isOk.ToString().ToLower());
        }
    }
}
