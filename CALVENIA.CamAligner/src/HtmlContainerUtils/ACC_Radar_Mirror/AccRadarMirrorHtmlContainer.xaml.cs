/*
 * Hosts the ACC radar mirror HTML page and drives it from the AccRadarMirrorHtmlAction values
 * bound to HtmlAction. The constructor points the container at the page in this assembly and loads
 * it. Each new non-null action then runs on the UI dispatcher: it may send setBrandColor and
 * showSequence, and it then invokes the action's JavaScript functions. _lastSetViewMode carries
 * the previous mode from one action to the next, so repeated Adjust or AimLaser updates only
 * refresh the values.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.WPFUtilities.HtmlContainer;

namespace CALVENIA.CamAligner.HtmlContainerUtils.ACC_Radar_Mirror
{
    public partial class AccRadarMirrorHtmlContainer
    {
        /// <summary>
        /// Null until the first action, so the first action always triggers setBrandColor and
        /// showSequence.
        /// </summary>
        private AccRadarMirrorViewMode? _lastSetViewMode = null;
        private string URL = "Html/ACC_Radar_Mirror/ACC radar mirror.html";


        public AccRadarMirrorHtmlContainer()
        {
            InitializeComponent();

            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(AccRadarMirrorHtmlContainer));
            HtmlContainer.Url = URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.DomContentLoaded;
            Activate();
        }

        #region HtmlActionProperty

        public static readonly DependencyProperty HtmlActionDp =
            DependencyProperty.Register("HtmlAction", typeof(AccRadarMirrorHtmlAction),
                typeof(AccRadarMirrorHtmlContainer), new PropertyMetadata(null, HtmlActionChanged));

        public AccRadarMirrorHtmlAction HtmlAction
        {
            get => (AccRadarMirrorHtmlAction)GetValue(HtmlActionDp);
            set => SetValue(HtmlActionDp, value);
        }

        /// <summary>
        /// Runs only when the property value changes. Each factory call creates a new instance, so
        /// assigning a fresh action always triggers this; null values are ignored.
        /// </summary>
        private static void HtmlActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AccRadarMirrorHtmlContainer control
                && e.NewValue is AccRadarMirrorHtmlAction newAction)
            {
                control.Dispatcher.Invoke(() => control.ExecuteJsShowSequence(newAction));
            }
        }

        public void Activate()
        {
            Dispatcher.Invoke(() => HtmlContainer.LoadHtml());
        }

        #endregion
        #region Js functions

        /// <summary>
        /// Worked case: AimLaser followed by AimLaser sends setBrandColor and showSequence only the
        /// first time. Measure followed by Measure sends them both times, because Measure is not
        /// one of the two value-update modes.
        /// </summary>
        protected void ExecuteJsShowSequence(AccRadarMirrorHtmlAction action)
        {
            var sameAccRadarMirrorViewMode = _lastSetViewMode == action.ViewMode;
            var accRadarMirrorOk = action.ViewMode == AccRadarMirrorViewMode.Adjust ||
                                      action.ViewMode == AccRadarMirrorViewMode.AimLaser;

            if (!sameAccRadarMirrorViewMode || !accRadarMirrorOk)
            {
                HtmlContainer.ExecuteJavaScriptFunction("setBrandColor", BrandColor);
                HtmlContainer.ExecuteJavaScriptFunction("showSequence", action.ViewMode.SequenceName());
            }

            // Invokes each entry with its argument array. For Measure and EnterNumbers the
            // dictionary is empty, so nothing more is sent.
            foreach (var funcName in action.JsFunctions.Keys)
            {
                HtmlContainer.ExecuteJavaScriptFunction(funcName, action.JsFunctions[funcName]);
            }

            // Recorded after every action, whether or not showSequence was sent.
            _lastSetViewMode = action.ViewMode;
        }

        private static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();

        #endregion
    }
}
