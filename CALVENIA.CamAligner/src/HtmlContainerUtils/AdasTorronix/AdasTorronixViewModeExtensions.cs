/*
 * Translates Torronix view modes into the sequence name passed to showSequence and into the name
 * of the function that then receives SecondaryJsFuncArgs. Both return an empty string for any
 * unlisted mode.
 */
using CALVENIA.CamAligner.VehicleModelData;

namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasTorronix
{
    /// <summary>
    /// Strings here must match the names the Torronix page script expects.
    /// </summary>
    public static class AdasTorronixViewModeExtensions
    {
        /// <summary>
        /// LevelUnit and SetHeight get different sequence names here even though they share one
        /// follow-up function below.
        /// </summary>
        public static string ToJsString(this AdasTorronixViewMode me)
        {
            switch (me)
            {
                case AdasTorronixViewMode.DistanceUnit:
                    return "distance";
                case AdasTorronixViewMode.LevelUnit:
                    return "level";
                case AdasTorronixViewMode.MeasureTarget:
                    return "measure";
                case AdasTorronixViewMode.AdjustAngle:
                    return "rotation";
                case AdasTorronixViewMode.AdjustHorizontal:
                    return "horizontal";
                case AdasTorronixViewMode.SetHeight:
                    return "height";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// LevelUnit and SetHeight share setHeight, matching the marker, color and text arguments
        /// that both factories build.
        /// </summary>
        public static string SecondaryJsFunction(this AdasTorronixViewMode me)
        {
            switch (me)
            {
                case AdasTorronixViewMode.DistanceUnit:
                    return "setDistanceText";
                case AdasTorronixViewMode.LevelUnit:
                case AdasTorronixViewMode.SetHeight:
                    return "setHeight";
                case AdasTorronixViewMode.MeasureTarget:
                    return "aimCamera";
                case AdasTorronixViewMode.AdjustAngle:
                    return "setRotationValue";
                case AdasTorronixViewMode.AdjustHorizontal:
                    return "setAdjustValue";
                default:
                    return string.Empty;
            }
        }
    }
}
