/*
 * Immutable request telling the toe/camber/roll HTML view what to show. Instances come only from
 * its two factory methods, one per active view mode. Setting an instance on
 * ToeCamberRollHtmlContainer.HtmlAction is what drives the page.
 */
using CallaRio.CameraController.Adapter.Enums;

namespace CALVENIA.CamAligner.HtmlContainerUtils.ToeCamberRoll
{
    public class ToeCamberRollHtmlAction
    {
        public ToeCamberRollViewMode ViewMode { get; }
        public CameraTarget CameraTarget { get; }
        public Side MeasuringSide { get; }
        public bool UseFrontHtml { get; }

        /// <summary>
        /// Private so that callers must use the factories, which keep view mode, target and side
        /// consistent.
        /// </summary>
        private ToeCamberRollHtmlAction( ToeCamberRollViewMode viewMode, CameraTarget cameraTarget, Side measuringSide, bool useFrontHtml )
        {
            ViewMode = viewMode;
            CameraTarget = cameraTarget;
            MeasuringSide = measuringSide;
            UseFrontHtml = useFrontHtml;
        }

        public static ToeCamberRollHtmlAction AimCameraAction( CameraTarget target, Side side, bool useFrontHtml )
        {
            return new ToeCamberRollHtmlAction( ToeCamberRollViewMode.AimCamera, target, side, useFrontHtml );
        }

        public static ToeCamberRollHtmlAction RollVehicleAction()
        {
            // Rolling needs no target or side, so placeholders are stored and the front page is
            // always chosen.
            return new ToeCamberRollHtmlAction( ToeCamberRollViewMode.RollVehicle, CameraTarget.NotSet, Side.Unknown, true );
        }
    }
}
