/*
 * Hosts the Torronix HTML page, loaded from this assembly's resources, inside a WPF control and
 * drives it from the HtmlAction dependency property. Each new action runs on the control's
 * dispatcher thread in three steps: set the brand color, switch the page to the action's sequence,
 * then pass the action's arguments to the mode's follow-up function. The last view mode is
 * remembered, so a stream of AdjustAngle updates only refreshes the rotation value instead of
 * restarting the sequence each time.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.CamAligner.VehicleModelData;
using CALVENIA.WPFUtilities.HtmlContainer;

namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasTorronix
{
    /// <summary>
    /// Interaction logic for AdasTorronixHtmlContainer.xaml
    /// </summary>
    public partial class AdasTorronixHtmlContainer : UserControl
    {

        /// <summary>
        /// WPF compares old and new values with Equals, which the action class does not override.
        /// So each new instance fires HtmlActionChanged, while reassigning the same instance does
        /// not.
        /// </summary>
        public static readonly DependencyProperty HtmlActionDp =
            DependencyProperty.Register(
                "HtmlAction",
                typeof(AdasTorronixHtmlAction),
                typeof(AdasTorronixHtmlContainer),
                new PropertyMetadata(null, HtmlActionChanged));

        private const string URL = "Html/Adas_Torronix/ADAS Torronix Canvas.html";
        /// <summary>
        /// Starts at the enum's default value until the first action is shown.
        /// </summary>
        private AdasTorronixViewMode _lastSetViewMode;

        public AdasTorronixHtmlContainer()
        {
            InitializeComponent();
            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(AdasTorronixHtmlContainer));
            HtmlContainer.Url = URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.DocumentCompleted;
            // Loading starts during construction, so the page is requested before any action
            // arrives.
            Activate();
        }

        public AdasTorronixHtmlAction HtmlAction
        {
            get { return (AdasTorronixHtmlAction)GetValue(HtmlActionDp); }
            set { SetValue(HtmlActionDp, value); }
        }

        private static void HtmlActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is AdasTorronixHtmlContainer control))
                return;
            // A null action is ignored and leaves the page as it is.
            if (!(e.NewValue is AdasTorronixHtmlAction newAction))
                return;

            control.Dispatcher.Invoke(() =>
            {
                control.ExecuteJsSetBrandColor();
                control.ExecuteJsShowSequence(newAction);
            });
        }

        public void Activate()
        {
            Dispatcher.Invoke(() =>
            {
                HtmlContainer.LoadHtml();
            });
        }

        protected void ExecuteJsSetBrandColor()
        {
            HtmlContainer.ExecuteJavaScriptFunction("setBrandColor", BrandColor);
        }

        protected void ExecuteJsShowSequence(AdasTorronixHtmlAction action)
        {
            // Skips showSequence only when AdjustAngle follows AdjustAngle. MeasureTarget then
            // AdjustAngle calls showSequence("rotation") and then setRotationValue, while a second
            // AdjustAngle calls setRotationValue alone.
            if (!(_lastSetViewMode == action.ViewMode && action.ViewMode == AdasTorronixViewMode.AdjustAngle))
            {
                // Only these three modes pass the vehicle type's page string as a second argument.
                if (action.ViewMode == AdasTorronixViewMode.DistanceUnit || action.ViewMode == AdasTorronixViewMode.MeasureTarget || action.ViewMode == AdasTorronixViewMode.SetHeight)
                {
                    HtmlContainer.ExecuteJavaScriptFunction("showSequence", action.ViewMode.ToJsString(), action.VehicleType.ToJsString());
                }
                else
                {
                    HtmlContainer.ExecuteJavaScriptFunction("showSequence", action.ViewMode.ToJsString());
                }
            }
            HtmlContainer.ExecuteJavaScriptFunction(action.ViewMode.SecondaryJsFunction(), action.SecondaryJsFuncArgs);
            // Recorded after the calls, so the skip check always compares against the previously
            // shown action.
            _lastSetViewMode = action.ViewMode;
        }

        private static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();
    }
}
