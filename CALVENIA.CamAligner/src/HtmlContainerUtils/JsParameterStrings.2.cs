/*
 * Builds the lowercase argument strings that the HTML containers pass to their JavaScript
 * functions. It maps the global camera colour, the axle type of a measured axle, the camera target
 * and the measuring side. The colour and axle mappings always return a non-empty string because
 * their default branches fall back to "red" and "rigiddouble". The target and side mappings return
 * an empty string for any unlisted value. ToeCamberRollHtmlContainer uses that empty string as its
 * signal that a parameter is missing.
 */
using CALVENIA.CamAligner.Persistence.Measure;
using CallaRio.CameraController.Adapter.Enums;

namespace CALVENIA.CamAligner.HtmlContainerUtils
{
    public static class JsParameterStrings
    {
        /// <summary>
        /// Reads Global.ColorOfCamera on every call, so callers pick up a colour change without
        /// caching anything.
        /// </summary>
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
                default:
                    // Unlisted colours get the same value as Red.
                    return "red";
            }
        }
        /// <summary>
        /// Reads only axle.AxleType and groups several axle types into one of four script
        /// categories, so several enum members share each string.
        /// </summary>
        public static string AxleTypeParameterString(IMeasureAxle axle)
        {
            switch (axle.AxleType)
            {
                case global::CALVENIA.HomeBase.cs.AxleTypes.FullfloatSteerAxle:
                case global::CALVENIA.HomeBase.cs.AxleTypes.HalffloatSteerAxle:
                case global::CALVENIA.HomeBase.cs.AxleTypes.FullfloatSLA:
                case global::CALVENIA.HomeBase.cs.AxleTypes.HalffloatSLA:
                    return "steering";

                case global::CALVENIA.HomeBase.cs.AxleTypes.Ridigdual:
                case global::CALVENIA.HomeBase.cs.AxleTypes.DeadDifferentialAxle:
                case global::CALVENIA.HomeBase.cs.AxleTypes.SingleOwerDrive:
                    return "rigiddouble";

                case global::CALVENIA.HomeBase.cs.AxleTypes.TagAxleforKneelAxle:
                case global::CALVENIA.HomeBase.cs.AxleTypes.HalfFTagAxle:
                    return "tag";

                case global::CALVENIA.HomeBase.cs.AxleTypes.RigidSingle:
                case global::CALVENIA.HomeBase.cs.AxleTypes.RigidSingleRimSteer:
                case global::CALVENIA.HomeBase.cs.AxleTypes.RigidDualRimSteer:
                    return "rigidsingle";

                // Any axle type not listed, such as a new enum member, is drawn as a rigid double
                // axle rather than producing an empty string.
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
                // NotSet and any other value yield an empty string, which makes ExecuteAimCamera
                // skip its script call.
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
                // Side.Unknown, as set by RollVehicleAction, lands here and yields an empty
                // string.
                default:
                    return string.Empty;
            }
        }
    }
}
