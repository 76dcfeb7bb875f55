/*
 * Hosts an embedded HTML page that animates camera aiming and vehicle rolling for the toe, camber
 * and roll procedure. Callers drive it by assigning an immutable ToeCamberRollHtmlAction to the
 * HtmlAction dependency property. The change callback picks the front or rear page, reloads it
 * only when the URL differs, then calls the matching JavaScript function with string arguments
 * built by JsParameterStrings. AxleType must already be set when an aim action arrives, because it
 * is read at that moment.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.WPFUtilities.HtmlContainer;
using CallaRio.CameraController.Adapter.Enums;

namespace CALVENIA.CamAligner.HtmlContainerUtils.ToeCamberRoll
{
    /// <summary>
    /// Immutable request that can only be built through the two factory methods, since the
    /// constructor is private.
    /// </summary>
    public class ToeCamberRollHtmlAction
    {
        private ToeCamberRollHtmlAction(ToeCamberRollViewMode viewMode, CameraTarget cameraTarget, Side measuringSide, bool useFrontHtml)
        {
            ViewMode = viewMode;
            CameraTarget = cameraTarget;
            MeasuringSide = measuringSide;
            UseFrontHtml = useFrontHtml;
        }

        public static ToeCamberRollHtmlAction AimCameraAction(CameraTarget target, Side side, bool useFrontHtml)
        {
            return new ToeCamberRollHtmlAction(ToeCamberRollViewMode.AimCamera, target, side, useFrontHtml);
        }

        /// <summary>
        /// Rolling needs no target or side, so it stores CameraTarget.NotSet and the default Side
        /// and always selects the front page.
        /// </summary>
        public static ToeCamberRollHtmlAction RollVehicleAction()
        {
            return new ToeCamberRollHtmlAction(ToeCamberRollViewMode.RollVehicle, CameraTarget.NotSet, default(Side), true);
        }

        public ToeCamberRollViewMode ViewMode { get; }

        public CameraTarget CameraTarget { get; }

        public Side MeasuringSide { get; }

        public bool UseFrontHtml { get; }
    }

    public partial class ToeCamberRollHtmlContainer : UserControl
    {
        /// <summary>
        /// Relative page paths resolved against ResourceAssembly; HtmlActionChanged compares them
        /// with HtmlContainer.Url to decide whether to navigate.
        /// </summary>
        private string FRONT_URL = "Html/ToeCamberRoll_Front/Toe camber roll front axle.html";

        private string REAR_URL = "Html/ToeCamberRoll_Rear/Toe camber roll rear.html";

        public static readonly DependencyProperty AxleTypeDp =
            DependencyProperty.Register("AxleType", typeof(IMeasureAxle), typeof(ToeCamberRollHtmlContainer),
                new PropertyMetadata(null));

        /// <summary>
        /// Only HtmlAction has a change callback; changing AxleType alone redraws nothing until the
        /// next action is assigned.
        /// </summary>
        public static readonly DependencyProperty HtmlActionDp =
            DependencyProperty.Register("HtmlAction", typeof(ToeCamberRollHtmlAction), typeof(ToeCamberRollHtmlContainer),
                new PropertyMetadata(null, HtmlActionChanged));

        public ToeCamberRollHtmlContainer()
        {
            InitializeComponent();

            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(ToeCamberRollHtmlContainer));
            // The initial URL carries an extra query suffix, so it never equals FRONT_URL; the
            // first action therefore always sets the URL and reloads, even when it asks for the
            // front page.
            HtmlContainer.Url = FRONT_URL + "&preload=true";
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.NavigationCompleted;
        }

        public IMeasureAxle AxleType
        {
            get => (IMeasureAxle)GetValue(AxleTypeDp);
            set => SetValue(AxleTypeDp, value);
        }

        public ToeCamberRollHtmlAction HtmlAction
        {
            get => (ToeCamberRollHtmlAction)GetValue(HtmlActionDp);
            set => SetValue(HtmlActionDp, value);
        }

        private static void HtmlActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A null new value returns early, so clearing HtmlAction leaves the page as it is.
            if (!(d is ToeCamberRollHtmlContainer control)) return;

            if (!(e.NewValue is ToeCamberRollHtmlAction newAction)) return;

            // Invoke runs the work on the control's dispatcher and waits until it finishes, so the
            // reload happens before the JavaScript call.
            control.Dispatcher.Invoke(() =>
            {
                var url = newAction.UseFrontHtml ? control.FRONT_URL : control.REAR_URL;

                // Navigates and reloads only when the page actually changes; repeated actions on
                // the same page just call JavaScript.
                if (control.HtmlContainer.Url != url)
                {
                    control.HtmlContainer.Url = url;

                    control.Activate();
                }

                switch (newAction.ViewMode)
                {
                    case ToeCamberRollViewMode.AimCamera:

                        control.ExecuteAimCamera(control.AxleType, newAction.MeasuringSide, newAction.CameraTarget);

                        break;
                    case ToeCamberRollViewMode.RollVehicle:

                        control.ExecuteRollVehicle();

                        break;
                    // Disabled leaves the current page loaded and calls no JavaScript.
                    case ToeCamberRollViewMode.Disabled:
                        break;
                    default:
                        // Any ViewMode outside the three handled values throws.
                        throw new ArgumentOutOfRangeException();
                }
            });
        }

        /// <summary>
        /// Reloads the page at the current Url on the UI thread; HtmlActionChanged calls it right
        /// after changing the Url.
        /// </summary>
        public void Activate()
        {
            Dispatcher.Invoke(() => { HtmlContainer.LoadHtml(); });
        }

        protected void ExecuteAimCamera(IMeasureAxle axleType, Side measuringSide, CameraTarget cameraTarget)
        {
            var axle = JsParameterStrings.AxleTypeParameterString(axleType);
            var side = JsParameterStrings.MeasuringSideParameterString(measuringSide);
            var camTarget = JsParameterStrings.CameraTargetParameterString(cameraTarget);

            // All three strings must be non-empty; an unmapped side or target such as NotSet makes
            // the method log and skip the call. The axle string is never empty, since its mapping
            // has a default.
            if (string.IsNullOrWhiteSpace(axle) ||
                string.IsNullOrWhiteSpace(side) ||
                string.IsNullOrWhiteSpace(camTarget))
            {
                Console.WriteLine("ToeCamberRollHtmlContainer: Cannot Aim camera without all params set.");

                return;
            }

            // Arguments are passed by position in the order axle, color, side, target.
            HtmlContainer.ExecuteJavaScriptFunction("aimCamera", axle, BrandColor, side, camTarget);
        }

        protected void ExecuteRollVehicle()
        {
            HtmlContainer.ExecuteJavaScriptFunction("rollVehicle", BrandColor);
        }

        /// <summary>
        /// Read on every call, so a change to the global camera color shows on the next JavaScript
        /// call.
        /// </summary>
        static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();
    }
}
