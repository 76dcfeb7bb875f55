/*
 * Translates Braritia view modes into two page-script names: the sequence a mode shows, and the
 * function that then receives the action's SecondaryJsFuncArgs. Both methods return an empty
 * string for any mode they do not list.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasBraritia
{
    /// <summary>
    /// Extension methods for the Braritia view modes; the strings must match the Braritia page script.
    /// </summary>
    public static class AdasTorronixViewModeExtensions
    {
        /// <summary>
        /// The names are case-sensitive script strings; for example, StartAcc maps to "startACC"
        /// while every other listed mode maps to lowercase text.
        /// </summary>
        public static string ToJsString(this AdasBraritiaViewMode me)
        {
            switch (me)
            {
                case AdasBraritiaViewMode.DistanceUnit:
                    return "distance";
                case AdasBraritiaViewMode.LevelUnit:
                    return "level";
                case AdasBraritiaViewMode.MeasureTarget:
                    return "measure";
                case AdasBraritiaViewMode.AdjustAngle:
                    return "rotation";
                case AdasBraritiaViewMode.AdjustHorizontal:
                    return "horizontal";
                case AdasBraritiaViewMode.StartAcc:
                    return "startACC";
                case AdasBraritiaViewMode.Height:
                    return "height";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only DistanceUnit, MeasureTarget, AdjustAngle and AdjustHorizontal have a follow-up
        /// function here. StartAcc, Height and LevelUnit have a sequence name but yield an empty
        /// string.
        /// </summary>
        public static string SecondaryJsFunction(this AdasBraritiaViewMode me)
        {
            switch (me)
            {
                case AdasBraritiaViewMode.DistanceUnit:
                    return "setDistanceText";
                case AdasBraritiaViewMode.MeasureTarget:
                    return "aimCamera";
                case AdasBraritiaViewMode.AdjustAngle:
                    return "setRotationValue";
                case AdasBraritiaViewMode.AdjustHorizontal:
                    return "setAdjustValue";
                default:
                    return string.Empty;
            }
        }
    }
}
