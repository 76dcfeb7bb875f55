/*
 * Hosts the ACC radar reference HTML page and turns each AccRadarReferenceHtmlAction bound to
 * HtmlAction into page calls. On each new non-null action it first makes sure the brand colour has
 * been sent once. It then shows the mode's sequence and calls up to two follow-up functions chosen
 * by the view mode extensions, passing the action's SecondaryJsFuncArgs and TertiaryJsFuncArgs.
 * Two fields carry state between actions: the last mode whose sequence was shown, and whether the
 * brand colour was already sent.
 */
using CALVENIA.CamAligner.HtmlContainerUtils.AdasBraritia;
using CALVENIA.WPFUtilities.HtmlContainer;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.HtmlContainerUtils.AdasAccRadarReference
{
    public partial class AccRadarReferenceHtmlContainer : UserControl
    {
        /// <summary>
        /// Updated only when showSequence is actually sent.
        /// </summary>
        private AccRadarReferenceViewMode? _lastSetViewMode;
        /// <summary>
        /// Set on the first setBrandColor call and never reset for the lifetime of the control.
        /// </summary>
        private bool _isBrandColorSet = false;

        private string URL = "Html/ACC_Radar_Reference/ACC radar reference.html";

        public AccRadarReferenceHtmlContainer()
        {
            InitializeComponent();

            // Resources are looked up in the assembly that holds AdasBraritiaHtmlContainer, not in
            // this control's own assembly.
            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(AdasBraritiaHtmlContainer));
            HtmlContainer.Url = URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.DomContentLoaded;
            Activate();
        }

        #region HtmlActionProperty

        public static readonly DependencyProperty HtmlActionDependencyProperty =
            DependencyProperty.Register(nameof(HtmlAction), typeof(AccRadarReferenceHtmlAction),
                typeof(AccRadarReferenceHtmlContainer), new PropertyMetadata(null, HtmlActionChanged));

        public AccRadarReferenceHtmlAction HtmlAction
        {
            get => (AccRadarReferenceHtmlAction)GetValue(HtmlActionDependencyProperty);
            set => SetValue(HtmlActionDependencyProperty, value);
        }

        /// <summary>
        /// The brand colour goes first, so the page is coloured before its first sequence. Both
        /// calls run on the thread that set the property.
        /// </summary>
        private static void HtmlActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AccRadarReferenceHtmlContainer accRadarReferenceHtmlContainer && e.NewValue is AccRadarReferenceHtmlAction accRadarReferenceHtmlAction)
            {
                accRadarReferenceHtmlContainer.ExecuteJsSetBrandColor();
                accRadarReferenceHtmlContainer.ExecuteJsShowSequence(accRadarReferenceHtmlAction);
            }
        }

        public void Activate()
        {
            Dispatcher.Invoke(() => HtmlContainer.LoadHtml());
        }

        #endregion
        #region Js functions

        /// <summary>
        /// Traced cases: Adjust then Adjust sends showSequence once, then on every call sends
        /// setBargraph with the secondary arguments and showAdjustArrows with the tertiary ones.
        /// BarGraphs re-sends showSequence every time, then sends setAdjustValue. Measure,
        /// MountReference and MeasureParallel stop after showSequence because they have no
        /// secondary function.
        /// </summary>
        protected void ExecuteJsShowSequence(AccRadarReferenceHtmlAction action)
        {
            var sameAccRadarReferenceSet = _lastSetViewMode == action.ViewMode;
            var accRadarReferenceOk = action.ViewMode == AccRadarReferenceViewMode.Adjust ||
                                      action.ViewMode == AccRadarReferenceViewMode.AimCamera;

            if (!sameAccRadarReferenceSet || !accRadarReferenceOk)
            {
                HtmlContainer.ExecuteJavaScriptFunction("showSequence", action.ViewMode.ToJsString());
                _lastSetViewMode = action.ViewMode;
            }

            // The tertiary step is reached only when a secondary function exists, and Adjust is
            // the only mode that has one.
            var functionName = action.ViewMode.SecondaryJsFunction();
            if (string.IsNullOrWhiteSpace(functionName))
            {
                return;
            }

            HtmlContainer.ExecuteJavaScriptFunction(functionName, action.SecondaryJsFuncArgs);

            var tertiaryFunction = action.ViewMode.TertiaryJsFunction();
            if (string.IsNullOrWhiteSpace(tertiaryFunction))
            {
                return;
            }

            HtmlContainer.ExecuteJavaScriptFunction(tertiaryFunction, action.TertiaryJsFuncArgs);
        }

        /// <summary>
        /// Repeated calls return immediately; the flag is set before the call is sent.
        /// </summary>
        protected void ExecuteJsSetBrandColor()
        {
            if (_isBrandColorSet)
            {
                return;
            }
            _isBrandColorSet = true;
            HtmlContainer.ExecuteJavaScriptFunction("setBrandColor", BrandColor);
        }

        private static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();

        #endregion
    }
}
