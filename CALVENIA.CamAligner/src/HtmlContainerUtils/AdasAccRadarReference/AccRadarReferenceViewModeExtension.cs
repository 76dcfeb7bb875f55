/*
 * Translates ACC radar reference view modes into the strings the reference page expects: the
 * sequence name for showSequence, and the names of the second and third functions the container
 * calls. An empty string from either function lookup tells the container to stop after the
 * previous step.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasAccRadarReference
{
    public static class AccRadarReferenceViewModeExtension
    {
        /// <summary>
        /// Unlisted values yield an empty string rather than throwing.
        /// </summary>
        public static string ToJsString(this AccRadarReferenceViewMode accRadarReferenceViewMode)
        {
            switch (accRadarReferenceViewMode)
            {
                case AccRadarReferenceViewMode.DistanceSetup:
                    return "distancesetup";

                case AccRadarReferenceViewMode.MountReference:
                    return "mountreference";

                case AccRadarReferenceViewMode.Measure:
                    return "measure";

                case AccRadarReferenceViewMode.MeasureParallel:
                    return "measureparallel";

                case AccRadarReferenceViewMode.Adjust:
                    return "adjust";

                case AccRadarReferenceViewMode.AimCamera:
                    return "aimcamera";

                case AccRadarReferenceViewMode.BarGraphs:
                    return "bargraphs";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// DistanceSetup, Adjust, AimCamera and BarGraphs have a follow-up call. MountReference,
        /// Measure and MeasureParallel fall through to the empty default.
        /// </summary>
        public static string SecondaryJsFunction(this AccRadarReferenceViewMode accRadarReferenceViewMode)
        {
            switch (accRadarReferenceViewMode)
            {
                case AccRadarReferenceViewMode.DistanceSetup:
                    return "setDistanceText";

                case AccRadarReferenceViewMode.Adjust:
                case AccRadarReferenceViewMode.AimCamera:
                    return "setBargraph";

                case AccRadarReferenceViewMode.BarGraphs:
                    return "setAdjustValue";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Only Adjust gets a third call; every other mode returns an empty string.
        /// </summary>
        public static string TertiaryJsFunction(this AccRadarReferenceViewMode accRadarReferenceViewMode)
        {
            return accRadarReferenceViewMode == AccRadarReferenceViewMode.Adjust ?
                "showAdjustArrows" : string.Empty;
        }
    }
}
