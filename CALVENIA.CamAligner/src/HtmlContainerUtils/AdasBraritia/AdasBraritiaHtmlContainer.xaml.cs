/*
 * Hosts an HTML page, loaded from this assembly's resources, and drives it through JavaScript
 * calls whenever a new AdasBraritiaHtmlAction is assigned to the HtmlAction property. The
 * constructor configures the container and loads the page, and each later change is applied on the
 * UI dispatcher. On the first change the brand colour is sent, then showSequence switches the view
 * and the mode's secondary function receives the action's arguments. The last view mode is kept
 * between changes to decide whether showSequence runs again.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities.HtmlContainer;

namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasBraritia
{
    /// <summary>
    /// Interaction logic for AdasBraritiaHtmlContainer.xaml
    /// </summary>
    public partial class AdasBraritiaHtmlContainer : UserControl
    {

        /// <summary>
        /// The action class has no equality override, so reassigning the same instance raises no
        /// change and sends nothing to the page.
        /// </summary>
        public static readonly DependencyProperty HtmlActionDp =
            DependencyProperty.Register(
                nameof(HtmlAction),
                typeof(AdasBraritiaHtmlAction),
                typeof(AdasBraritiaHtmlContainer),
                new PropertyMetadata(null, HtmlActionChanged));

        private string URL = "Html/Adas_Braritia/ADAS Braritia.html";
        /// <summary>
        /// Starts at the enum's default value, so the first action is compared against that value
        /// rather than against a previous action.
        /// </summary>
        private AdasBraritiaViewMode _lastSetViewMode;
        /// <summary>
        /// Set before the call, so the colour is sent once per control even if the page later
        /// reloads.
        /// </summary>
        private bool _isBrandColorSet;

        public AdasBraritiaHtmlContainer()
        {
            InitializeComponent();
            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(AdasBraritiaHtmlContainer));
            // Resource assembly, URL and wait condition are all set before Activate loads the
            // page.
            HtmlContainer.Url = URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.DocumentCompleted;
            Activate();
        }

        public AdasBraritiaHtmlAction HtmlAction
        {
            get { return (AdasBraritiaHtmlAction)GetValue(HtmlActionDp); }
            set { SetValue(HtmlActionDp, value); }
        }

        private static void HtmlActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is AdasBraritiaHtmlContainer control)) 
                return;
            // Clearing the property to null does nothing, so the page keeps its last view.
            if (!(e.NewValue is AdasBraritiaHtmlAction newAction)) 
                return;

            // Invoke blocks the caller until both calls have run on the UI thread, keeping the
            // colour ahead of the first sequence.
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
            if (_isBrandColorSet)
                return;
            _isBrandColorSet = true;
            HtmlContainer.ExecuteJavaScriptFunction("setBrandColor", BrandColor);
        }

        protected void ExecuteJsShowSequence(AdasBraritiaHtmlAction action)
        {
            // Consecutive AdjustAngle actions only update the value so the rotation view is not
            // reset.
            if (!(_lastSetViewMode == action.ViewMode && action.ViewMode == AdasBraritiaViewMode.AdjustAngle))
            {
                // Unlike Torronix, Height does not pass a vehicle type here.
                if (action.ViewMode == AdasBraritiaViewMode.DistanceUnit || action.ViewMode == AdasBraritiaViewMode.MeasureTarget)
                {
                    // Articulated, for example, is sent as "truck" alongside the mode string.
                    HtmlContainer.ExecuteJavaScriptFunction("showSequence", action.ViewMode.ToJsString(), VehicleTypeToJsString(action.VehicleType));
                }
                else
                {
                    HtmlContainer.ExecuteJavaScriptFunction("showSequence", action.ViewMode.ToJsString());
                }
            }
            // Runs even when showSequence was skipped; AdjustHorizontal(2.7), for example, sends
            // 2.5 here.
            HtmlContainer.ExecuteJavaScriptFunction(action.ViewMode.SecondaryJsFunction(), action.SecondaryJsFuncArgs);
            // Recorded only after both calls, so the next action is compared with this one.
            _lastSetViewMode = action.ViewMode;
        }

        /// <summary>
        /// Both truck kinds share one drawing; any other type sends an empty string to the page.
        /// </summary>
        private string VehicleTypeToJsString(VehicleTypes vehicleTypes)
        {
            switch (vehicleTypes)
            {
                case VehicleTypes.Bus:
                    return "bus";
                case VehicleTypes.Truck:
                    return "truck";
                case VehicleTypes.Articulated:
                    return "truck";
                default:
                    return string.Empty;
            }
        }

        private static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();
    }
}
