/*
 * Maps ACC radar mirror view modes to the sequence names passed to the page's showSequence
 * function, and to the names of the JavaScript functions each mode's actions carry.
 */
namespace CALVENIA.CamAligner.HtmlContainerUtils.ACC_Radar_Mirror
{
    public static class AccRadarMirrorViewModeExtensions
    {
        /// <summary>
        /// Unlisted values return an empty string, which the container still passes to
        /// showSequence.
        /// </summary>
        public static string SequenceName(this AccRadarMirrorViewMode me)
        {
            switch (me)
            {
                case AccRadarMirrorViewMode.DistanceSetup:
                    return "distancesetup";
                case AccRadarMirrorViewMode.Measure:
                    return "measure";
                case AccRadarMirrorViewMode.Adjust:
                    return "adjust";
                case AccRadarMirrorViewMode.AimLaser:
                    return "aimlaser";
                case AccRadarMirrorViewMode.EnterNumbers:
                    return "enternumbers";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Lists, for each mode, the same function names that the AccRadarMirrorHtmlAction
        /// factories put in JsFunctions. Measure, EnterNumbers and unlisted modes get an empty
        /// array, never null.
        /// </summary>
        public static string[] SecondaryJsFunctions(this AccRadarMirrorViewMode me)
        {
            switch (me)
            {
                case AccRadarMirrorViewMode.DistanceSetup:
                    return new[]
                    {
                        "setDistanceText"
                    };

                case AccRadarMirrorViewMode.Measure:
                    return new string[]
                    {
                    };

                case AccRadarMirrorViewMode.Adjust:
                case AccRadarMirrorViewMode.AimLaser:
                    return new[]
                    {
                        "setBargraph",
                        "setAZOF",
                        "setELOF"
                    };

                default:
                    return new string[] { };
            }
        }

    }
}
