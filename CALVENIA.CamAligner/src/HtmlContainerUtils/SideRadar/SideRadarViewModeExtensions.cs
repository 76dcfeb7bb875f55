/*
 * Maps side radar view modes to the page's sequence names and to the follow-up function the
 * container calls.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.SideRadar
{
    public static class SideRadarViewModeExtensions
    {
        /// <summary>
        /// Unlisted modes give an empty string.
        /// </summary>
        public static string ToJsString(this SideRadarViewMode me)
        {
            switch (me)
            {
                case SideRadarViewMode.SelectPosition:
                    return "selectposition";
                case SideRadarViewMode.MeasureFront:
                    return "measurefront";
                case SideRadarViewMode.MeasureRear:
                    return "measurerear";
                case SideRadarViewMode.Adjust:
                    return "adjust";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Both measuring modes share aimCamera. The container calls this only for those two modes,
        /// so the empty default is never sent.
        /// </summary>
        public static string SecondaryJsFunction(this SideRadarViewMode me)
        {
            switch (me)
            {
                case SideRadarViewMode.MeasureFront:
                case SideRadarViewMode.MeasureRear:
                    return "aimCamera";

                default:
                    return string.Empty;
            }
        }

    }
}
