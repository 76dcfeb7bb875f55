/*
 * Builds immutable Torronix page requests holding a view mode, a vehicle type and arguments for
 * the follow-up JavaScript call. Factories format inputs into the strings the page reads: distance
 * texts with an optional tolerance, "low"/"high" marker flags, lowercase enum names and positions
 * snapped to the nearest half. Modes without a vehicle input pass VehicleType.Any. LevelUnit and
 * SetHeight build the same three-argument shape (marker, color, text) because both feed the page's
 * setHeight function.
 */
using System;
using CALVENIA.CamAligner.VehicleModelData;
using CallaRio.CameraController.Adapter.Enums;

namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasTorronix
{
    public class AdasTorronixHtmlAction
    {
        public AdasTorronixViewMode ViewMode { get; }
        public VehicleType VehicleType { get; }
        public object[] SecondaryJsFuncArgs { get; }

        private AdasTorronixHtmlAction(AdasTorronixViewMode viewMode, VehicleType vehicleType, params object[] secondaryJsFuncArgs)
        {
            ViewMode = viewMode;
            VehicleType = vehicleType;
            SecondaryJsFuncArgs = secondaryJsFuncArgs;
        }

        /// <summary>
        /// For example, 1500 with tolerance 10 gives "1500 ± 10 mm", and the reference string
        /// follows as the second argument.
        /// </summary>
        public static AdasTorronixHtmlAction DistanceUnit(VehicleType vehicleType, DistanceReferenceType distanceReferenceType, int distance, int tolerance = 0, string unit = "mm")
        {
            return new AdasTorronixHtmlAction(AdasTorronixViewMode.DistanceUnit, vehicleType, ToDistanceText(distance, tolerance, unit), distanceReferenceType.ToJsString());
        }

        public static AdasTorronixHtmlAction LevelUnit(bool displayLowMarker, string color)
        {
            // The trailing empty string fills the text slot that SetHeight uses for its height
            // text.
            return new AdasTorronixHtmlAction(AdasTorronixViewMode.LevelUnit, VehicleType.Any, ToHighLowString(displayLowMarker), color, string.Empty);
        }

        public static AdasTorronixHtmlAction MeasureTarget(VehicleType vehicleType, Side side, CameraTarget targetPosition)
        {
            return new AdasTorronixHtmlAction(AdasTorronixViewMode.MeasureTarget, vehicleType, side.ToString().ToLower(), targetPosition.ToString().ToLower());
        }

        public static AdasTorronixHtmlAction AdjustAngle(double currentAngle, bool ok)
        {
            return new AdasTorronixHtmlAction(AdasTorronixViewMode.AdjustAngle, VehicleType.Any, currentAngle, ok.ToString().ToLower());
        }

        public static AdasTorronixHtmlAction AdjustHorizontal(double currentPosition)
        {
            return new AdasTorronixHtmlAction(AdasTorronixViewMode.AdjustHorizontal, VehicleType.Any, ClosestHalf(currentPosition));
        }

        public static AdasTorronixHtmlAction SetHeight(VehicleType vehicleType, bool displayLowMarker, string color, int height, int tolerance = 0, string unit = "mm")
        {
            // For example, height 900, tolerance 0 and a true marker flag give "low", the color,
            // then "900 mm".
            return new AdasTorronixHtmlAction(AdasTorronixViewMode.SetHeight, vehicleType, ToHighLowString(displayLowMarker), color, ToDistanceText(height, tolerance, unit));
        }

        private static string ToHighLowString(bool displayLowMarker)
        {
            return displayLowMarker ? "low" : "high";
        }


        private static string ToDistanceText(int distance, int tolerance, string unit)
        {
            // A tolerance of 0 drops the "±" part entirely; any other value, including a negative
            // one, is printed as given.
            var toleranceString = tolerance == 0
                ? string.Empty
                : $" ± {tolerance}";
            return $"{distance}{toleranceString} {unit}";
        }

        private static double ClosestHalf(double value)
        {
            // Uses the same half-step rounding with midpoints away from zero: 2.25 → 4.5 → 5 →
            // 2.5.
            return System.Math.Round(value * 2, MidpointRounding.AwayFromZero) / 2;
        }
    }
}
