/*
 * Hosts the articulated vehicle alignment page and links it with WPF in both directions. The page
 * reports the user's axle choice through a "selection" JavaScript event. That choice is stored in
 * JSAxle and mirrored into the AxleType property. HtmlAction chooses what the page shows: axle
 * selection, a bar graph fed by AdjustValue in the chosen Unit, or one of three aiming steps that
 * send the stored axle. Unit has no change callback and takes effect at the next bar graph redraw.
 */
using System;
using System.Reflection;
using System.Windows;
using CALVENIA.CamAligner;
using CALVENIA.Math;
using CALVENIA.WPFUtilities.HtmlContainer;

namespace CALVENIA.CamAligner.HtmlContainerUtils.AlignArticulated {
    public partial class AlignArticulatedHtmlContainer {
        public AlignArticulatedHtmlContainer()
        {
            InitializeComponent();

            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(AlignArticulatedHtmlContainer));
            HtmlContainer.Url = URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.Loaded;
            HtmlContainer.JsEventReceived += onJsEventReceived;
            IsVisibleChanged += VisibilityChanged;

            Activate();
        }

        /// <summary>
        /// Handling the selection of the axle type
        /// </summary>
        private void onJsEventReceived(object sender, StringEventArgs e) {
            // Dispatcher.Invoke runs the body on the control's UI thread, where setting the
            // AxleType dependency property is allowed. Events with any other name are ignored. For
            // "selection", data "0" maps to "first" and "1" maps to "second"; any other data
            // throws.
            Dispatcher.Invoke(() => {
                if (e.EventName == "selection") {
                    if (e.Data == "0") {
                        JSAxle = "first";
                        // AxleType mirrors the choice, but Measure reads JSAxle, so setting
                        // AxleType from outside does not change the axle sent to the page.
                        AxleType = JSAxle;
                        return;
                    }

                    if (e.Data == "1") {
                        JSAxle = "second";
                        AxleType = JSAxle;
                        return;
                    }

                    throw new ArgumentOutOfRangeException();
                }
            });
        }

        private void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e) {
            bool isVisible = (bool)e.NewValue;
        }

        private static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();

        private string URL =
            "Html/Align_Articulated/Align_articulated_vehicle.html";

        /// <summary>
        /// Loads the articulated vehicle alignment html.
        /// </summary>
        public void Activate()
        {
            Dispatcher.Invoke(() => HtmlContainer.LoadHtml());
        }

        /// <summary>
        /// Stays empty until the page reports a selection, so a Measure before that sends an empty
        /// axle string.
        /// </summary>
        public string JSAxle { get; set; } = "";
    }

    public partial class AlignArticulatedHtmlContainer  // Html Action
    {
        /// <summary>
        /// Defaults to Disabled; the callback runs only when the new value differs from the
        /// previous one.
        /// </summary>
        public static readonly DependencyProperty HtmlActionProperty = DependencyProperty.Register(nameof(HtmlAction),
            typeof(AlignArticulatedHtmlAction), typeof(AlignArticulatedHtmlContainer),
            new PropertyMetadata(AlignArticulatedHtmlAction.Disabled, HtmlActionChanged));

        public AlignArticulatedHtmlAction HtmlAction
        {
            get { return (AlignArticulatedHtmlAction)GetValue(HtmlActionProperty); }
            set { SetValue(HtmlActionProperty, value); }
        }

        /// <summary>
        /// SelectAxle and setBargraph show their sequences, and MeasureAim1 to MeasureAim3 send aim
        /// steps "1" to "3". Disabled is ignored, and any other value throws.
        /// </summary>
        private static void HtmlActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (d is not AlignArticulatedHtmlContainer control) return;
            if (e.NewValue is not AlignArticulatedHtmlAction action) return;
            switch (action) {
                case AlignArticulatedHtmlAction.SelectAxle:
                    control.SelectAxle();
                    break;
                case AlignArticulatedHtmlAction.setBargraph:
                    control.SetBargraph();
                    break;
                case AlignArticulatedHtmlAction.MeasureAim1:
                    control.Measure("1");
                    break;
                case AlignArticulatedHtmlAction.MeasureAim2:
                    control.Measure("2");
                    break;
                case AlignArticulatedHtmlAction.MeasureAim3:
                    control.Measure("3");
                    break;
                case AlignArticulatedHtmlAction.Disabled:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    public partial class AlignArticulatedHtmlContainer // AxleType
    {
        /// <summary>
        /// Has no change callback; it reflects the page's selection, and the page calls here do not
        /// read it.
        /// </summary>
        public static readonly DependencyProperty AxleTypeProperty = DependencyProperty.Register(nameof(AxleType),
            typeof(string), typeof(AlignArticulatedHtmlContainer),
            new PropertyMetadata(""));

        public string AxleType
        {
            get { return (string)GetValue(AxleTypeProperty); }
            set { SetValue(AxleTypeProperty, value); }
        }
    }

    public partial class AlignArticulatedHtmlContainer // MeasuringStep
    {
        public static readonly DependencyProperty MeasuringStepProperty = DependencyProperty.Register(
            nameof(MeasuringStep),
            typeof(int), typeof(AlignArticulatedHtmlContainer),
            new PropertyMetadata(0));

        public int MeasuringStep
        {
            get { return (int)GetValue(MeasuringStepProperty); }
            set { SetValue(MeasuringStepProperty, value); }
        }
    }

    public partial class AlignArticulatedHtmlContainer  // AdjustValue
    {
        public static readonly DependencyProperty AdjustValueProperty = DependencyProperty.Register(
            nameof(AdjustValue),
            typeof(double), typeof(AlignArticulatedHtmlContainer),
            new PropertyMetadata(double.NaN, AdjustValueChanged));

        public double AdjustValue
        {
            get { return (double)GetValue(AdjustValueProperty); }
            set { SetValue(AdjustValueProperty, value); }
        }

        /// <summary>
        /// The new value is not checked here: any change, including a change back to NaN, redraws
        /// the bar graph while setBargraph is the current action.
        /// </summary>
        private static void AdjustValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (d is not AlignArticulatedHtmlContainer control) return;
            if (control.HtmlAction == AlignArticulatedHtmlAction.setBargraph) {
                control.SetBargraph();
            }
        }
    }

public partial class AlignArticulatedHtmlContainer  // Unit
    {
        /// <summary>
        /// No change callback, so a new unit appears only at the next bar graph redraw.
        /// </summary>
        public static readonly DependencyProperty UnitProperty = DependencyProperty.Register(nameof(Unit),
            typeof(AngleUnit), typeof(AlignArticulatedHtmlContainer),
            new PropertyMetadata(AngleUnit.Radians));

        public AngleUnit Unit
        {
            get { return (AngleUnit)GetValue(UnitProperty); }
            set { SetValue(UnitProperty, value); }
        }
    }

    public partial class AlignArticulatedHtmlContainer  // Json Methods
    {
        private void SelectAxle() {
            HtmlContainer.ExecuteJavaScriptFunction("showSequence", "selectaxle");
        }

        /// <summary>
        /// Shows the bar graph sequence, then sends the current AdjustValue, the fixed text "0.2"
        /// and the unit name from GetUnitJsString.
        /// </summary>
        private void SetBargraph() {
            HtmlContainer.ExecuteJavaScriptFunction("showSequence", "bargraph");
            HtmlContainer.ExecuteJavaScriptFunction("setBargraph", AdjustValue, "0.2", GetUnitJsString(Unit));
        }

        private void Measure(string step) {
            // The brand color goes with the measure sequence, and the aim call pairs the step with
            // the axle chosen on the page. For example, MeasureAim2 after the page sent "1" passes
            // "2" and "second".
            HtmlContainer.ExecuteJavaScriptFunction("showSequence", "measure", BrandColor);
            HtmlContainer.ExecuteJavaScriptFunction("aimCamera", step, JSAxle);
        }

        /// <summary>
        /// Gets the JS measurement unit conversion string
        /// </summary>
        private string GetUnitJsString(AngleUnit angleUnit)
        {
            // Maps each listed unit to the name the page receives; any unit not listed gives an
            // empty string.
            switch (angleUnit)
            {
                case AngleUnit.MilPerMeter: return "mm/m";
                case AngleUnit.MinutesOfArc: return "Minutes";
                case AngleUnit.DecimalDegrees: return "Decimal Degrees";
                case AngleUnit.DegreesMinutes: return "Degrees & Minutes";
                case AngleUnit.DegreesMinutesSeconds: return "Degrees & Minutes & Seconds";
                case AngleUnit.DecimalInches: return "Decimal Inches";
                case AngleUnit.Milliradians: return "Milliradians";
                case AngleUnit.Radians: return "Radians";
                default: return string.Empty;
            }
        }
    }
}
