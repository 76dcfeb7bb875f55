/*
 * Maps each menu value to the screen it shows. ActivateMenu asks the static MainControl to display
 * that screen type, then activates the view it returns. Two entries choose their screen at call
 * time: turn angles from the current axle type in the database, and twin steer from the home-base
 * configuration. MenuBaseHelper keeps one shared follow-up menu, so a screen used on the way, such
 * as centring the mobile scales, can hand control on through the same ActivateMenu.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.itrack2.Persistance;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// The screen navigation: each menu value names one screen, shown in the plug-in view and then
    /// activated.
    /// </summary>
    public static class MenuBase
    {
        /// <summary>
        /// Members take implicit values from None = 0 upward, so inserting one renumbers all the
        /// members after it.
        /// </summary>
        public enum MenuEnum
        {
            None, Main, Setup, MeasureSetup, MeasureAllAxles, MeasureTrailerAllAxles, MeasureTrailerTowbarTool,
            MeasureCombinedAllAxles, MeasureCombinedTowbarTool, MeasureArticulatedAllAxles, MeasureFrameCenterLine,
            RollOneAxle, CenterMobileScales, MeasureRunout, MeasureTurnAngles, TwinSteer, Adjust, AdjustToeCamber,
            AdjustTwinSteer, AdjustMaxturn, AdasSelection, PlaceLposUnitMenu, FLSLPOS, FLRFLC, AlignVehicle,
            Calibration, CalibrationToe, CalibrationCamber, CalibrationCompare, Diagnose
        }

        /// <summary>
        /// Must be set before the first ActivateMenu call; every path through the switch
        /// dereferences it, including the default one.
        /// </summary>
        public static itrack2 MainControl { get; set; }

        public static void ActivateMenu(MenuEnum menu)
        {
            var v = MainControl;
            Interfaces.IView view;
            switch (menu)
            {
                case MenuEnum.Main: view = v.Display<MainMenu2>(); break;
                case MenuEnum.Setup: view = v.Display<SetupMenu>(); break;
                case MenuEnum.MeasureSetup: view = v.Display<MeasureSetup>(); break;
                case MenuEnum.MeasureAllAxles: view = v.Display<MeasureMenu>(); break;
                case MenuEnum.MeasureTrailerAllAxles: view = v.Display<MeasureTrailerMenu>(); break;
                case MenuEnum.MeasureTrailerTowbarTool: view = v.Display<MeasureTrailerTowbarTool>(); break;
                case MenuEnum.MeasureCombinedAllAxles: view = v.Display<MeasureCombinedMenu>(); break;
                case MenuEnum.MeasureCombinedTowbarTool: view = v.Display<MeasureCombinedTowbarTool>(); break;
                case MenuEnum.MeasureArticulatedAllAxles: view = v.Display<MeasureArticulatedMenu>(); break;
                case MenuEnum.MeasureFrameCenterLine: view = v.Display<MeasureCenterline>(); break;
                case MenuEnum.RollOneAxle: view = v.Display<RollAxleMenu>(); break;
                case MenuEnum.CenterMobileScales: view = v.Display<CenterMobileScales>(); break;
                case MenuEnum.MeasureRunout: view = v.Display<MeasureRunout>(); break;
                // The axle criteria are read again on each call, so the screen follows the axle
                // selected at that moment.
                case MenuEnum.MeasureTurnAngles:
                    // A steered tag axle turns against the front axle and has its own flow.
                    switch ((AxleTypes)DbHandler.Instance.GetCurrentAxleCriteria().AxleType)
                    {
                        case AxleTypes.TagAxle:
                        case AxleTypes.IndependentTagAxle:
                        case AxleTypes.SteeredTagAxle:
                            view = v.Display<TurnAnglesTAGMenu>(); break;
                        default:
                            view = v.Display<TurnAnglesMenu>(); break;
                    }
                    break;
                case MenuEnum.TwinSteer:
                    // The configuration decides whether twin steer is measured with its play.
                    if (Global.HomeBaseConfiguration.MeasureTwinsteerPlay)
                        view = v.Display<TwinSteerWithPlayMenu>();
                    else
                        view = v.Display<TwinSteerMenuNoPlay>();
                    break;
                case MenuEnum.Adjust: view = v.Display<SteeringAdjustMenu>(); break;
                case MenuEnum.AdjustToeCamber: view = v.Display<AdjustMenu>(); break;
                // Always the with-play screen, whatever the twin-steer configuration says.
                case MenuEnum.AdjustTwinSteer: view = v.Display<AdjustTwinSteerWithPlayMenu>(); break;
                case MenuEnum.AdjustMaxturn: view = v.Display<AdjustMaxTurnMenu>(); break;
                case MenuEnum.AdasSelection: view = v.Display<Menus.AdasSelection>(); break;
                case MenuEnum.PlaceLposUnitMenu: view = v.Display<PlaceLposUnitMenu>(); break;
                case MenuEnum.FLSLPOS: view = v.Display<Menus.Adas_FLSLPOS>(); break;
                case MenuEnum.FLRFLC: view = v.Display<Menus.Adas_FLRFLC>(); break;
                case MenuEnum.AlignVehicle: view = v.Display<AlignVehicle>(); break;
                case MenuEnum.Calibration: view = v.Display<CalibrationMenu>(); break;
                case MenuEnum.CalibrationToe: view = v.Display<CalibrationToe>(); break;
                case MenuEnum.CalibrationCamber: view = v.Display<CalibrationCamber>(); break;
                case MenuEnum.CalibrationCompare: view = v.Display<CalibrationCompare>(); break;
                case MenuEnum.Diagnose: view = v.Display<DiagnoseMenu>(); break;
                // None, and any value without a case, clears the view and returns without
                // activating anything.
                default: v.Clear(); return;
            }
            // Only reached by cases that set view, so each call activates exactly the screen it
            // displayed.
            view.Activate();
        }
    }

    /// <summary>
    /// A screen reached on the way to another (centring the mobile scales) leaves for the menu set
    /// here by whoever sent it there.
    /// </summary>
    public static class MenuBaseHelper
    {
        /// <summary>
        /// Defaults to Main while no caller has set a target.
        /// </summary>
        private static MenuBase.MenuEnum _next = MenuBase.MenuEnum.Main;

        /// <summary>
        /// One target is kept for all callers, so the last call wins.
        /// </summary>
        public static void SetMenus(MenuBase.MenuEnum from, MenuBase.MenuEnum next)
        {
            _next = next;
        }

        /// <summary>
        /// The target is not reset afterwards, so repeated calls return to the same menu until
        /// SetMenus is called again.
        /// </summary>
        public static void ActivateMenu(object sender)
        {
            MenuBase.ActivateMenu(_next);
        }
    }
}
