/*
 * Hosts an embedded HTML page for the ACC/LDWS manual procedure and drives it from WPF dependency
 * properties. The constructor points the container at a page in this assembly and loads it at
 * once. Setting HtmlAction picks the sequence the page shows through JavaScript calls. AdjustValue
 * and IsWithinLimits feed the displayed reading, but they redraw it only when the current action
 * uses them. All page calls go through the shared HtmlContainer, so the action set last decides
 * how later value changes appear.
 */
using System;
using System.Reflection;
using System.Windows;
using CALVENIA.WPFUtilities.HtmlContainer;

namespace CALVENIA.CamAligner.HtmlContainerUtils.AccLdwsMan {
    using Math = System.Math;
    public partial class AccLdwsManHtmlContainer {  // Internal code
        public AccLdwsManHtmlContainer()
        {
            InitializeComponent();

            // The resource assembly, URL and wait condition are all set before Activate, so the
            // load at the end of the constructor uses them.
            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(AccLdwsManHtmlContainer));
            HtmlContainer.Url = HTML_URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.Loaded;
            
            Activate();
        }

        /// <summary>
        /// As an instance field initializer this is assigned before the constructor body runs, so
        /// it already holds the path when the constructor hands it to HtmlContainer.Url.
        /// </summary>
        private string HTML_URL = "Html/ACC_LDWS_Man/ACC_LDWS MAN.html";

        /// <summary>
        /// Loads the ACC/LDWS html.
        /// </summary>
        public void Activate()
        {
            // Dispatcher.Invoke runs the load synchronously on the control's UI thread; when
            // called from the constructor it runs inline before construction finishes.
            Dispatcher.Invoke(() => HtmlContainer.LoadHtml());
        }
    }

    public partial class AccLdwsManHtmlContainer {  // Html Action
        /// <summary>
        /// Defaults to Disabled; WPF calls HtmlActionChanged only when the value actually changes,
        /// so assigning the same action twice does not resend it.
        /// </summary>
        public static readonly DependencyProperty HtmlActionProperty = DependencyProperty.Register(nameof(HtmlAction),
            typeof(AccLdwsManHtmlAction), typeof(AccLdwsManHtmlContainer),
            new PropertyMetadata(AccLdwsManHtmlAction.Disabled, HtmlActionChanged));

        public AccLdwsManHtmlAction HtmlAction
        {
            get { return (AccLdwsManHtmlAction)GetValue(HtmlActionProperty); }
            set { SetValue(HtmlActionProperty, value); }
        }

        /// <summary>
        /// MeasureRear actions aim at the "far" target and MeasureFront actions at the "near" one,
        /// each on its side. Disabled sends nothing, and any other value throws.
        /// </summary>
        private static void HtmlActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not AccLdwsManHtmlContainer control) return;
            if (e.NewValue is not AccLdwsManHtmlAction action) return;
            switch (action) {
                case AccLdwsManHtmlAction.MeasureRearLeft:
                    control.AimCamera("left", "far");
                    break;
                case AccLdwsManHtmlAction.MeasureFrontLeft:
                    control.AimCamera("left", "near");
                    break;
                case AccLdwsManHtmlAction.MeasureRearRight:
                    control.AimCamera("right", "far");
                    break;
                case AccLdwsManHtmlAction.MeasureFrontRight:
                    control.AimCamera("right", "near");
                    break;
                case AccLdwsManHtmlAction.Adjust:
                    control.Adjust();
                    break;
                case AccLdwsManHtmlAction.Sideways:
                    control.Sideways();
                    break;
                case AccLdwsManHtmlAction.Level:
                    control.Level();
                    break;
                case AccLdwsManHtmlAction.TargetFar:
                    control.TargetFar();
                    break;
                case AccLdwsManHtmlAction.TargetNear:
                    control.TargetNear();
                    break;
                case AccLdwsManHtmlAction.Disabled:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    public partial class AccLdwsManHtmlContainer  // AdjustValue
    {
        public static readonly DependencyProperty AdjustValueProperty = DependencyProperty.Register(nameof(AdjustValue),
            typeof(double), typeof(AccLdwsManHtmlContainer),
            new PropertyMetadata(double.NaN, AdjustValueChanged));

        public double AdjustValue {
            get { return (double)GetValue(AdjustValueProperty); }
            set { SetValue(AdjustValueProperty, value); }
        }

        /// <summary>
        /// Re-runs the current action so the page shows the new reading: Adjust redraws the bar
        /// graph and Sideways sends the rounded value; any other action ignores the change.
        /// </summary>
        private static void AdjustValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not AccLdwsManHtmlContainer control) return;
            if (e.NewValue is not double newVal) return;
            if (control.HtmlAction == AccLdwsManHtmlAction.Adjust) {
                control.Adjust();
            }
            else if (control.HtmlAction == AccLdwsManHtmlAction.Sideways) {
                control.Sideways();
            }
        }
    }

    public partial class AccLdwsManHtmlContainer  // IsWithinLimits
    {
        public static readonly DependencyProperty IsWithinLimitsProperty = DependencyProperty.Register(
            nameof(IsWithinLimits),
            typeof(bool), typeof(AccLdwsManHtmlContainer),
            new PropertyMetadata(false, WithinLimitsChanged));

        public bool IsWithinLimits {
            get { return (bool)GetValue(IsWithinLimitsProperty); }
            set { SetValue(IsWithinLimitsProperty, value); }
        }
        
        /// <summary>
        /// Only the Adjust view shows the limit state, so a change redraws only in that mode;
        /// Sideways never sends IsWithinLimits.
        /// </summary>
        private static void WithinLimitsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is not AccLdwsManHtmlContainer control) return;
            if (e.NewValue is not bool withinLimits) return;
            if (control.HtmlAction == AccLdwsManHtmlAction.Adjust) {
                control.Adjust();
            }
        }
    }

    public partial class AccLdwsManHtmlContainer  // Json Methods
    {
        /// <summary>
        /// Three calls in order: switch the page to the measure sequence, refresh the distance
        /// text, then aim at the given side and target. For example, MeasureFrontRight sends
        /// "right" and "near".
        /// </summary>
        private void AimCamera(string measuringSide, string target) {
            HtmlContainer.ExecuteJavaScriptFunction("showSequence", "measure");
            HtmlContainer.ExecuteJavaScriptFunction("setDistanceText");
            HtmlContainer.ExecuteJavaScriptFunction("aimCamera", measuringSide, target);
        }
        
        /// <summary>
        /// The sequence is shown on every call. While AdjustValue is still at its NaN default, no
        /// bar graph value is sent.
        /// </summary>
        private void Adjust() {
            HtmlContainer.ExecuteJavaScriptFunction("showSequence", "adjust");
            if (!double.IsNaN(AdjustValue))
            {
                // The limit flag is passed as the text "true" or "false" rather than as a bool.
                HtmlContainer.ExecuteJavaScriptFunction("setBargraph", AdjustValue, IsWithinLimits ? "true" : "false");
            }
        }

        private void Sideways() {
            HtmlContainer.ExecuteJavaScriptFunction("showSequence", "sideways");
            if (!double.IsNaN(AdjustValue)) {
                HtmlContainer.ExecuteJavaScriptFunction("setAdjustValue", ClosestHalf(AdjustValue));
            }
        }

        /// <summary>
        /// Rounds to the nearest 0.5, with ties away from zero, by doubling, rounding to a whole
        /// number and halving. For example, 1.25 gives 2.5, then 3, then 1.5; -1.25 gives -1.5;
        /// 0.74 gives 1.48, then 1, then 0.5.
        /// </summary>
        private static double ClosestHalf(double value) {
            return Math.Round(value * 2, MidpointRounding.AwayFromZero) / 2;
        }

        /// <summary>
        /// Level, TargetFar and TargetNear only switch the page's sequence and send no values.
        /// </summary>
        private void Level() {
            HtmlContainer.ExecuteJavaScriptFunction("showSequence", "level");
        }

        private void TargetFar() {
            HtmlContainer.ExecuteJavaScriptFunction("showSequence", "far");
        }

        private void TargetNear() {
            HtmlContainer.ExecuteJavaScriptFunction("showSequence", "near");
        }
    }
}
