/*
 * Drives the twin-steer adjust and measure HTML page from WPF. Callers build an
 * AlignTwinsteerHtmlAction through its factory methods and assign it to HtmlAction. The change
 * callback then runs on the dispatcher and turns the action's view mode into JavaScript calls on
 * the hosted page. Targets and Bargraphs actions call showAdjustTwinsteer and record the mode in
 * _lastExecutedMode. BargraphsUpdate actions send one setValue call per bar graph model, but only
 * while the last recorded mode is Bargraphs, so a Bargraphs action has to be assigned before any
 * value updates take effect.
 */
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.WPFUtilities.HtmlContainer;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CallaRio.CameraController.Adapter.Enums;
using CALVENIA.CamAligner.HtmlContainerUtils;
using CALVENIA.Math;
using CALVENIA.CamAligner.HtmlContainerUtils.AlignTwinSteer;

namespace CALVENIA.CamAligner.HtmlContainerUtils.AlignTwinSteer
{
    /// <summary>
    /// Model to be used with <see cref="AlignTwinSteerHtmlContainer"/>s.
    /// </summary>
    public class AlignTwinsteerBarGraphModel
    {
        /// <summary>
        /// Stores the values unchanged without checks. The angle unit is not taken here but read
        /// from configuration through AngleOutput.
        /// </summary>
        public AlignTwinsteerBarGraphModel(BarGraph barGraph, double value, bool isWithinTolerance, bool shouldInvertAxis)
        {
            BarGraph = barGraph;
            Value = value;
            IsWithinTolerance = isWithinTolerance;
            ShouldInvertAxis = shouldInvertAxis;
        }

        /// <summary>
        /// Gets the <see cref="BarGraph"/> to display this value.
        /// </summary>
        public BarGraph BarGraph { get; }

        /// <summary>
        /// Gets the value to be displayed.
        /// </summary>
        public double Value { get; }

        /// <summary>
        /// Gets status flag to interface with bargraph.
        /// </summary>
        public bool IsWithinTolerance { get; }

        /// <summary>
        /// Gets status flag to interface with bargraph.
        /// </summary>
        public bool ShouldInvertAxis { get; }

        /// <summary>
        /// Read from the global configuration on every access, so the unit sent to the page is the
        /// one configured when the update runs, not when this model was created.
        /// </summary>
        public AngleUnit AngleOutput => Global.HomeBaseConfiguration.UnitTOE;
    }

    /// <summary>
    /// Model for html actions used with <see cref="AlignTwinSteerHtmlContainer"/>
    /// </summary>
    public class AlignTwinsteerHtmlAction
    {
        /// <summary>
        /// Initializes a new action.
        /// </summary>
        private AlignTwinsteerHtmlAction(AlignTwinsteerViewMode viewMode, Side measuringSide, IMeasureAxle axle, params AlignTwinsteerBarGraphModel[] barGraphs)
        {
            ViewMode = viewMode;
            MeasuringSide = measuringSide;

            // A params call with no bar graphs gives an empty array, and an explicit null is also
            // turned into one. BarGraphs is therefore never null, and the foreach in
            // HtmlActionChanged needs no check.
            if (barGraphs == null || barGraphs.Length < 1)
            {
                BarGraphs = new AlignTwinsteerBarGraphModel[0];
            }
            else
            {
                // The caller's array is kept as the same reference, so later changes to its
                // elements show through BarGraphs.
                BarGraphs = barGraphs;
            }

            Axle = axle;
        }

        /// <summary>
        /// Targets mode maps to SequenceName "measure". It is the only mode for which the axle type
        /// and brand colour are sent to the page.
        /// </summary>
        public static AlignTwinsteerHtmlAction MeasureTargets(Side side, IMeasureAxle axle)
        {
            return new AlignTwinsteerHtmlAction(AlignTwinsteerViewMode.Targets, side, axle);
        }

        /// <summary>
        /// Bargraphs mode maps to "adjust". Showing it is what lets later SetBargraphValues actions
        /// reach the page.
        /// </summary>
        public static AlignTwinsteerHtmlAction ShowAdjustmentBargraphs(Side side, IMeasureAxle axle)
        {
            return new AlignTwinsteerHtmlAction(AlignTwinsteerViewMode.Bargraphs, side, axle);
        }

        public static AlignTwinsteerHtmlAction SetBargraphValues(IMeasureAxle axle, params AlignTwinsteerBarGraphModel[] barGraphs)
        {
            // The side is default(Side) because the update path never reads MeasuringSide.
            // SequenceName is empty for this mode.
            return new AlignTwinsteerHtmlAction(AlignTwinsteerViewMode.BargraphsUpdate, default(Side), axle, barGraphs);
        }

        /// <summary>
        /// The change callback does nothing for Disabled and leaves _lastExecutedMode as it was.
        /// Value updates sent after Disable still reach the page if the last shown mode was
        /// Bargraphs.
        /// </summary>
        public static AlignTwinsteerHtmlAction Disable()
        {
            return new AlignTwinsteerHtmlAction(AlignTwinsteerViewMode.Disabled, default(Side), null);
        }

        /// <summary>
        /// Gets the current html view mode for this action.
        /// </summary>
        public AlignTwinsteerViewMode ViewMode { get; }

        /// <summary>
        /// Gets the current measuring side for this action.
        /// </summary>
        public Side MeasuringSide { get; }

        /// <summary>
        /// Gets array of bargraph action models or an empty array.
        /// </summary>
        public AlignTwinsteerBarGraphModel[] BarGraphs { get; }

        /// <summary>
        /// Gets the current axle or null
        /// </summary>
        public IMeasureAxle Axle { get; }

        /// <summary>
        /// Gets sequence name based on current mode.
        /// </summary>
        public string SequenceName
        {
            get
            {
                // BargraphsUpdate and Disabled fall to the default empty string. That value is
                // never sent, because only Targets and Bargraphs call showAdjustTwinsteer.
                switch (ViewMode)
                {
                    case AlignTwinsteerViewMode.Targets:
                        return "measure";
                    case AlignTwinsteerViewMode.Bargraphs:
                        return "adjust";
                    default:
                        return string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Houses the control for the twinsteer html adjust/measure page.
    /// </summary>
    public partial class AlignTwinSteerHtmlContainer : UserControl
    {
        /// <summary>
        /// Relative resource path, resolved against the ResourceAssembly set in the constructor.
        /// </summary>
        private string URL = "Html/Adjust_Twinsteer/Adjust_twinsteer.html";

        /// <summary>
        /// Constructor
        /// </summary>
        public AlignTwinSteerHtmlContainer()
        {
            InitializeComponent();

            // The assembly, URL and wait condition are set before Activate so that LoadHtml uses
            // them.
            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(AlignTwinSteerHtmlContainer));
            HtmlContainer.Url = URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.PageContentLoaded;

            // The page load starts from the constructor, so the control begins loading as soon as
            // it is created.
            Activate();
        }

        /// <summary>
        /// Determines which sequence function
        /// </summary>
        public AlignTwinsteerHtmlAction HtmlAction
        {
            get { return (AlignTwinsteerHtmlAction)GetValue(HtmlActionDp); }
            set { SetValue(HtmlActionDp, value); }
        }

        /// <summary>
        /// Dependency property for <see cref="HtmlAction"/>
        /// </summary>
        public static readonly DependencyProperty HtmlActionDp =
            DependencyProperty.Register(nameof(HtmlAction), typeof(AlignTwinsteerHtmlAction), typeof(AlignTwinSteerHtmlContainer), new PropertyMetadata(null, HtmlActionChanged));

        /// <summary>
        /// Starts as Disabled, so value updates assigned before any Bargraphs action are dropped by
        /// ExecuteUpdateBargraphValue.
        /// </summary>
        private AlignTwinsteerViewMode _lastExecutedMode = AlignTwinsteerViewMode.Disabled;

        private static void HtmlActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AlignTwinSteerHtmlContainer control)
            {
                // Clearing the property to null sends nothing. Re-assigning the same action
                // instance raises no change, so resending needs a new instance from a factory
                // method.
                if (e.NewValue is AlignTwinsteerHtmlAction newAction)
                {
                    // Dispatcher.Invoke runs the JavaScript calls synchronously on the control's
                    // thread and passes any exception, such as the one thrown below, back to the
                    // code that set the property.
                    control.Dispatcher.Invoke(() =>
                    {
                        switch (newAction.ViewMode)
                        {
                            case AlignTwinsteerViewMode.Targets:
                            case AlignTwinsteerViewMode.Bargraphs:
                                
                                control.ExecuteShowAdjustTwinSteer(newAction.ViewMode, newAction.SequenceName, newAction.MeasuringSide,  newAction.Axle);

                                break;
                            case AlignTwinsteerViewMode.BargraphsUpdate:
                                // Calls go out one per model in array order. An empty array sends
                                // nothing.
                                foreach (AlignTwinsteerBarGraphModel barGraph in newAction.BarGraphs)
                                {
                                    control.ExecuteUpdateBargraphValue(barGraph.BarGraph, barGraph.Value,
                                        barGraph.IsWithinTolerance, barGraph.AngleOutput, barGraph.ShouldInvertAxis);
                                }

                                break;
                            case AlignTwinsteerViewMode.Disabled:
                                break;
                            default:
                                // An enum value outside the four handled modes throws to whoever
                                // assigned HtmlAction.
                                throw new ArgumentOutOfRangeException();
                        }
                    });
                }
            }
        }

        public void Activate()
        {
            this.Dispatcher.Invoke(() =>
            {
                HtmlContainer.LoadHtml();
            });
        }
        
        protected void ExecuteShowAdjustTwinSteer(AlignTwinsteerViewMode mode, string sequenceName, Side measuringSide,
            IMeasureAxle measureAxle)
        {
            // For Targets the axle type and brand colour are filled in. For Bargraphs both are
            // empty strings, so the call becomes showAdjustTwinsteer("adjust", "", side, ""). The
            // side is sent in both modes.
            string axleTypeParameter = mode == AlignTwinsteerViewMode.Targets ? JsParameterStrings.AxleTypeParameterString(measureAxle) : string.Empty;
            string brandColor = mode == AlignTwinsteerViewMode.Targets ? BrandColor : string.Empty;
            string sideParameter = JsParameterStrings.MeasuringSideParameterString(measuringSide);

            HtmlContainer.ExecuteJavaScriptFunction("showAdjustTwinsteer", sequenceName, brandColor, sideParameter, axleTypeParameter);

            // Recorded only after the call, and only here, so it gates ExecuteUpdateBargraphValue.
            _lastExecutedMode = mode;
        }

        protected void ExecuteUpdateBargraphValue(BarGraph barGraph, double value, bool withinTolerance, AngleUnit unit, bool shouldInvertAxis)
        {
            // Any mode other than Bargraphs, including Targets, drops the update silently.
            if (_lastExecutedMode != AlignTwinsteerViewMode.Bargraphs)
            {
                return;
            }

            // The argument order is bar, value, tolerance flag, unit, invert flag. The value goes
            // as a raw double while the others are converted with ToJsString.
            var parameters = new object[]
            {
                barGraph.ToJsString(),
                value,
                withinTolerance.ToJsString(),
                unit.ToJsString(),
                shouldInvertAxis.ToJsString()
            };

            HtmlContainer.ExecuteJavaScriptFunction("setValue", parameters);
        }

        /// <summary>
        /// Read anew on every call, so a changed global brand colour applies from the next Targets
        /// action.
        /// </summary>
        private static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();
    }
}
