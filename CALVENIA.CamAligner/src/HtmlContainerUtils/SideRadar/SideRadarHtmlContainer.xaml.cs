/*
 * Hosts the side radar HTML page, forwards bound SideRadarHtmlAction values to it, and reads back
 * the user's position choice. Actions arrive through HtmlAction and run on the UI dispatcher. Each
 * one sends showSequence and, for front and rear measuring, an aimCamera call with the action's
 * arguments. In the other direction, a "selection" event raised by the page sets the IsNear and
 * IsRight dependency properties, which other code can bind to.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.WPFUtilities.HtmlContainer;

namespace CALVENIA.CamAligner.HtmlContainerUtils.SideRadar
{
    /// <summary>
    /// Provides functions and methods which can be called via bindings and/or called from HTML via JS.
    /// </summary>
    public partial class SideRadarHtmlContainer
    {
        private const string URL = "Html/Side_Radar/MAN side radar.html";

        private SideRadarViewMode? _lastSetViewMode;

        #region ctor

        public SideRadarHtmlContainer()
        {
            InitializeComponent();

            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(SideRadarHtmlContainer));
            HtmlContainer.Url = URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.DomContentLoaded;
            // Subscribed before Activate loads the page, so the handler is in place before the
            // page can raise events.
            HtmlContainer.JsEventReceived += OnJsEventReceived;

            Activate();
        }

        #endregion

        #region HtmlActionProperty

        public static readonly DependencyProperty HtmlActionDp =
            DependencyProperty.Register(nameof(HtmlAction), typeof(SideRadarHtmlAction),
                typeof(SideRadarHtmlContainer), new PropertyMetadata(null, HtmlActionChanged));

        public SideRadarHtmlAction HtmlAction
        {
            get => (SideRadarHtmlAction)GetValue(HtmlActionDp);
            set => SetValue(HtmlActionDp, value);
        }

        /// <summary>
        /// Null and repeated values are ignored; each new action instance runs once on the UI
        /// thread.
        /// </summary>
        private static void HtmlActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is SideRadarHtmlContainer control
                && e.NewValue is SideRadarHtmlAction newAction)
            {
                control.Dispatcher.Invoke(() => control.ExecuteJsShowSequence(newAction));
            }
        }

        public void Activate()
        {
            Dispatcher.Invoke(() => HtmlContainer.LoadHtml());
        }

        /// <summary>
        /// Both switch branches send the same showSequence call, so every mode, including Adjust,
        /// re-shows its sequence on each action. Nothing is skipped based on the previous mode.
        /// </summary>
        private void ExecuteJsShowSequence(SideRadarHtmlAction action)
        {
            switch (action.ViewMode)
            {
                case SideRadarViewMode.SelectPosition:
                case SideRadarViewMode.MeasureFront:
                case SideRadarViewMode.MeasureRear:
                    HtmlContainer.ExecuteJavaScriptFunction("showSequence", action.ViewMode.ToJsString());
                    break;

                default:
                    HtmlContainer.ExecuteJavaScriptFunction("showSequence", action.ViewMode.ToJsString());
                    break;
            }
            // Only the measuring modes have a follow-up call. For example, MeasureRear(true) sends
            // showSequence "measurerear" and then aimCamera("right", "near", colour).
            if (action.ViewMode == SideRadarViewMode.MeasureFront ||
                action.ViewMode == SideRadarViewMode.MeasureRear)
            {
                HtmlContainer.ExecuteJavaScriptFunction(action.ViewMode.SecondaryJsFunction(), action.SecondaryJsFuncArgs);
                _lastSetViewMode = action.ViewMode;
            }
        }
        #endregion

        #region IsNear Property

        /// <summary>
        /// Defaults to false; OnJsEventReceived sets it from the first letter of the selection
        /// code.
        /// </summary>
        public static readonly DependencyProperty IsNearProperty =
            DependencyProperty.Register("IsNear", typeof(bool), typeof(SideRadarHtmlContainer), new PropertyMetadata(false));

        public bool IsNear
        {
            get => (bool)GetValue(IsNearProperty);
            set => SetValue(IsNearProperty, value);
        }

        #endregion
        #region IsRight Property

        /// <summary>
        /// Defaults to false; OnJsEventReceived sets it from the second letter of the selection
        /// code.
        /// </summary>
        public static readonly DependencyProperty IsRightProperty =
            DependencyProperty.Register("IsRight", typeof(bool), typeof(SideRadarHtmlContainer), new PropertyMetadata(false));

        public bool IsRight
        {
            get => (bool)GetValue(IsRightProperty);
            set => SetValue(IsRightProperty, value);
        }
        #endregion

        #region OnJsEventReceived

        /// <summary>
        /// The work is invoked on the dispatcher so the dependency properties are set on the thread
        /// that owns the control.
        /// </summary>
        private void OnJsEventReceived(object sender, StringEventArgs e)
        {
            Dispatcher.Invoke(() =>
            {
                if (e.EventName == "selection" && e.Data != null)
                {
                    // A leading F sets IsNear true and a leading R sets it false; a trailing R
                    // sets IsRight true and a trailing L sets it false. For example, "RL" gives
                    // IsNear false and IsRight false. Any other data, or any other event name,
                    // leaves both unchanged.
                    switch (e.Data)
                    {
                        case "FR":
                            IsNear = true;
                            IsRight = true;
                            break;
                        case "FL":
                            IsNear = true;
                            IsRight = false;
                            break;
                        case "RR":
                            IsNear = false;
                            IsRight = true;
                            break;
                        case "RL":
                            IsNear = false;
                            IsRight = false;
                            break;
                    }
                }
            });
        }

        #endregion
    }
}
