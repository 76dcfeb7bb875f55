/*
 * Builds immutable Braritia page requests, each holding a view mode, a vehicle type and arguments
 * for a follow-up JavaScript call. Static factories format their inputs into the strings or
 * numbers the page reads, such as "150 cm" distance texts, lowercase enum names and positions
 * snapped to the nearest half. LevelUnit, AdjustAngle and AdjustHorizontal take no vehicle input
 * and pass VehicleTypes.Car.
 */
using CALVENIA.CamAligner.VehicleModelData;
using CALVENIA.HomeBase.cs;
using System;
using CallaRio.CameraController.Adapter.Enums;

namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasBraritia
{
    /// <summary>
    /// Immutable request for the Braritia page; modes without vehicle dependence use Passenger as a
    /// filler.
    /// </summary>
    public class AdasBraritiaHtmlAction
    {
        public AdasBraritiaViewMode ViewMode { get; }
        public VehicleTypes VehicleType { get; }
        public object[] SecondaryJsFuncArgs { get; }

        private AdasBraritiaHtmlAction(AdasBraritiaViewMode viewMode, VehicleTypes vehicleType, params object[] secondaryJsFuncArgs)
        {
            ViewMode = viewMode;
            VehicleType = vehicleType;
            SecondaryJsFuncArgs = secondaryJsFuncArgs;
        }

        public static AdasBraritiaHtmlAction StartAdas(VehicleTypes vehicleType)
        {
            // No extra arguments are given, so SecondaryJsFuncArgs is an empty array.
            return new AdasBraritiaHtmlAction(AdasBraritiaViewMode.StartAcc, vehicleType);
        }

        public static AdasBraritiaHtmlAction SetHeight(VehicleTypes vehicleType)
        {
            // Passes a single empty-string argument, not an empty array.
            return new AdasBraritiaHtmlAction(AdasBraritiaViewMode.Height, vehicleType, string.Empty);
        }

        public static AdasBraritiaHtmlAction DistanceUnit(VehicleTypes vehicleType, MeasureFromTarget measureFromTarget, int distance, string unit = "cm")
        {
            // The arguments are the distance text, then the reference string. For example, 150
            // with the default unit and MeasureFromTarget.Bar gives "150 cm" and "bar".
            return new AdasBraritiaHtmlAction(AdasBraritiaViewMode.DistanceUnit, vehicleType, ToDistanceText(distance, unit), measureFromTarget.ToJsString());
        }

        public static AdasBraritiaHtmlAction LevelUnit()
        {
            return new AdasBraritiaHtmlAction(AdasBraritiaViewMode.LevelUnit, VehicleTypes.Car, string.Empty);
        }

        public static AdasBraritiaHtmlAction MeasureTarget(VehicleTypes vehicleType, Side side, CameraTarget targetPosition)
        {
            // Enum member names are passed lowercased, side first, then target position.
            return new AdasBraritiaHtmlAction(AdasBraritiaViewMode.MeasureTarget, vehicleType, side.ToString().ToLower(), targetPosition.ToString().ToLower());
        }

        public static AdasBraritiaHtmlAction AdjustAngle(double currentAngle, bool ok)
        {
            return new AdasBraritiaHtmlAction(AdasBraritiaViewMode.AdjustAngle, VehicleTypes.Car, currentAngle, ok.ToString().ToLower());
        }

        public static AdasBraritiaHtmlAction AdjustHorizontal(double currentPosition)
        {
            return new AdasBraritiaHtmlAction(AdasBraritiaViewMode.AdjustHorizontal, VehicleTypes.Car, ClosestHalf(currentPosition));
        }

        private static string ToDistanceText(int distance, string unit)
        {
            return $"{distance} {unit}";
        }

        /// <summary>
        /// Doubles the value, rounds to a whole number with midpoints away from zero, then halves
        /// it. For example, 2.3 → 4.6 → 5 → 2.5, and -1.25 → -2.5 → -3 → -1.5.
        /// </summary>
        private static double ClosestHalf(double value)
        {
            return System.Math.Round(value * 2, MidpointRounding.AwayFromZero) / 2;
        }
    }


}
