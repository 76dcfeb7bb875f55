/*
 * Builds side radar display actions, each holding a view mode, a vehicle type and the arguments
 * for the page's follow-up call. SideRadarHtmlContainer sends showSequence for the mode and, for
 * the front and rear measuring modes, passes these arguments to aimCamera. The four measuring
 * factories differ only in their mode and in the near or far marker.
 */
using CALVENIA.CamAligner.VehicleModelData;

namespace CALVENIA.CamAligner.HtmlContainerUtils.SideRadar
{
    public class SideRadarHtmlAction
    {
        private SideRadarHtmlAction(SideRadarViewMode viewMode, params object[] secondaryJsFuncArgs)
        {
            ViewMode = viewMode;
            // Every action is created with Truck; no factory sets another type.
            VehicleType = VehicleType.Truck;
            SecondaryJsFuncArgs = secondaryJsFuncArgs;
        }

        public static SideRadarHtmlAction SelectPosition()
        {
            return new SideRadarHtmlAction(SideRadarViewMode.SelectPosition);
        }

        /// <summary>
        /// Arguments are the side, the distance marker and the brand colour, in that order. For
        /// example, IsRight true gives ["right", "near", colour].
        /// </summary>
        public static SideRadarHtmlAction MeasureFront(bool IsRight)
        {
            string rightOrLeft = "left";
            if (IsRight)
            {
                rightOrLeft = "right";
            }
            return new SideRadarHtmlAction(SideRadarViewMode.MeasureFront, rightOrLeft, "near", GetBrandColor());
        }
        /// <summary>
        /// Shares the MeasureFront view mode; only the "far" marker distinguishes the far position
        /// for the page.
        /// </summary>
        public static SideRadarHtmlAction MeasureFrontFar(bool IsRight)
        {
            string rightOrLeft = "left";
            if (IsRight)
            {
                rightOrLeft = "right";
            }
            return new SideRadarHtmlAction(SideRadarViewMode.MeasureFront, rightOrLeft, "far", GetBrandColor());
        }

        public static SideRadarHtmlAction MeasureRear(bool IsRight)
        {
            string rightOrLeft = "left";
            if (IsRight)
            {
                rightOrLeft = "right";
            }
            return new SideRadarHtmlAction(SideRadarViewMode.MeasureRear, rightOrLeft, "near", GetBrandColor());
        }
        /// <summary>
        /// Uses the MeasureRear view mode with the "far" marker; the arguments are otherwise the
        /// same as MeasureRear's.
        /// </summary>
        public static SideRadarHtmlAction MeasureRearFar(bool IsRight)
        {
            string rightOrLeft = "left";
            if (IsRight)
            {
                rightOrLeft = "right";
            }
            return new SideRadarHtmlAction(SideRadarViewMode.MeasureRear, rightOrLeft, "far", GetBrandColor());
        }
        
         
        public static SideRadarHtmlAction Adjust()
        {
            return new SideRadarHtmlAction(SideRadarViewMode.Adjust);
        }


        /// <summary>
        /// Read when each action is built, so the colour becomes part of that action's arguments.
        /// </summary>
        public static string GetBrandColor()
        {
            return JsParameterStrings.GetGlobalBrandColorString();
        }


        public SideRadarViewMode ViewMode { get; }
        public VehicleType VehicleType { get; }
        public object[] SecondaryJsFuncArgs { get; }
    }
}
