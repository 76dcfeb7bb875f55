/*
 * Translates application and camera-adapter enum values into the lowercase strings that the HTML
 * containers pass as JavaScript function arguments. The brand color comes from the global
 * Global.ColorOfCamera setting; the other methods depend only on their argument. Some mappings
 * fall back to a usable default, while others return an empty string, which ExecuteAimCamera in
 * the toe-camber-roll container treats as a missing parameter.
 */
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.cs;
using CallaRio.CameraController.Adapter.Enums;

namespace CALVENIA.CamAligner.HtmlContainerUtils
{
    public static class JsParameterStrings
    {
        public static string GetGlobalBrandColorString()
        {
            switch (Global.ColorOfCamera)
            {
                case Global.CameraColor.Blue:
                    return "blue";
                case Global.CameraColor.Red:
                    return "red";
                case Global.CameraColor.Silver:
                    return "silver";
                // Unknown colors fall back to red, the same string as CameraColor.Red, so the page
                // always receives a color.
                default:
                    return "red";
            }
        }

        public static string AxleTypeParameterString(IMeasureAxle axle)
        {
            // Reads axle.AxleType directly, so the axle must be set before this is called; a null
            // axle throws NullReferenceException.
            switch (axle.AxleType)
            {
                // All six steering variants share the one steering string.
                case AxleTypes.Steering:
                case AxleTypes.SteeringWithUniTrak:
                case AxleTypes.SteeringWithDualTrak:
                case AxleTypes.SteeringWithSingleTrak:
                case AxleTypes.SteeringWithMicroTrak:
                case AxleTypes.SteeringWithInclinometer:
                    return "steering";
                case AxleTypes.RigidDouble:
                case AxleTypes.DriveAxleTri:
                case AxleTypes.TagDualTire:
                    return "rigiddouble";
                case AxleTypes.RigidTag:
                case AxleTypes.DriveAxleTag:
                    return "tag";
                case AxleTypes.RigidSingle:
                case AxleTypes.DriveAxleSingles:
                case AxleTypes.DriveAxleSinglesTall:
                    return "rigidsingle";
                // Unlisted axle types are drawn as rigiddouble, the same as RigidDouble,
                // DriveAxleTri and TagDualTire, so this method never returns an empty string.
                default:
                    return "rigiddouble";
            }
        }

        public static string CameraTargetParameterString(CameraTarget target)
        {
            switch (target)
            {
                case CameraTarget.Far:
                    return "far";
                case CameraTarget.Near:
                    return "near";
                // Any target other than Far or Near, including the CameraTarget.NotSet stored by
                // RollVehicleAction, gives an empty string.
                default:
                    return string.Empty;
            }
        }

        public static string MeasuringSideParameterString(Side side)
        {
            switch (side)
            {
                case Side.Left:
                    return "left";
                case Side.Right:
                    return "right";
                default:
                    return string.Empty;
            }
        }
    }
}
