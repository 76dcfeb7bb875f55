/*
 * Describes one radar calibration page step: a view mode plus argument arrays for a second and a
 * third JavaScript call, created only through the static factories.
 */
using System;
using CALVENIA.CamAligner.VehicleModelData;

namespace CALVENIA.CamAligner.HtmlContainerUtils.Radar_Calib
{
    using Math = System.Math;

    public class RadarCalibHtmlAction
    {
        public RadarCalibViewMode ViewMode { get; }
        public object[] SecondaryJsFuncArgs { get; }
        public object[] TertiaryJsFuncArgs { get; }

        /// <summary>
        /// Takes the secondary arguments as a single array and the tertiary ones as the params
        /// tail.
        /// </summary>
        private RadarCalibHtmlAction(RadarCalibViewMode viewMode, object[] secondaryJsFuncArgs, params object[] tertiaryJsFuncArgs)
        {
            ViewMode = viewMode;
            SecondaryJsFuncArgs = secondaryJsFuncArgs;
            TertiaryJsFuncArgs = tertiaryJsFuncArgs;
        }
        /// <summary>
        /// Every factory here resolves to this overload, because a lone string or no arguments
        /// matches only the params form. TertiaryJsFuncArgs is left empty rather than null.
        /// </summary>
        private RadarCalibHtmlAction(RadarCalibViewMode viewMode, params object[] secondaryJsFuncArgs)
        {
            ViewMode = viewMode;
            SecondaryJsFuncArgs = secondaryJsFuncArgs;
            TertiaryJsFuncArgs = new object[] { };
        }

        public static RadarCalibHtmlAction SetupDistance(double distance, string unit = "m")
        {
            // The distance is rounded to one decimal using Math.Round's default round-to-even rule
            // and formatted with the current culture. For example, 7.25 becomes "7.2 m" and 7.36
            // becomes "7.4 m".
            return new RadarCalibHtmlAction(RadarCalibViewMode.DistanceSetup, $"{Math.Round(distance,1)} {unit}");
        }

        public static RadarCalibHtmlAction SetupDistance()
        {
            // With no arguments, the secondary array is empty, not null.
            return new RadarCalibHtmlAction(RadarCalibViewMode.DistanceSetup);
        }

        public static RadarCalibHtmlAction AimCamera()
        {
            return new RadarCalibHtmlAction(RadarCalibViewMode.AimCamera);
        }
        public static RadarCalibHtmlAction RotateAdapter()
        {
            return new RadarCalibHtmlAction(RadarCalibViewMode.RotateAdapter);
        }
    }
}
