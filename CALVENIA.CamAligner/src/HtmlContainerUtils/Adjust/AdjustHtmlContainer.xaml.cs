/*
 * Hosts the embedded Adjust page and switches it between aiming the camera and showing the
 * computer screen. HtmlAction carries an AdjustHtmlAction whose view mode selects the JavaScript
 * call, which runs through the dispatcher. AimCamera reads AxleType at that moment, so the axle
 * must be set before the action. When the control becomes visible with no action assigned yet, it
 * falls back to the computer screen view.
 */
using System;
using System.Reflection;
using System.Windows;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.WPFUtilities.HtmlContainer;

namespace CALVENIA.CamAligner.HtmlContainerUtils.Adjust {
    public partial class AdjustHtmlContainer {
        public AdjustHtmlContainer()
        {
            InitializeComponent();

            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(AdjustHtmlContainer));
            HtmlContainer.Url = URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.Loaded;
            IsVisibleChanged += OnVisibilityChanged;

            Activate();
        }

        private void OnVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e) {
            bool isVisible = (bool)e.NewValue;
            if (!isVisible)
                return;

            // HtmlAction starts as null, so showing the control before any action is set gives the
            // computer screen view. Once any action is set, even Disable, showing the control
            // again does nothing.
            if (HtmlAction == null)
                ExecuteShowComputerScreen();
        }

        #region ----Axle type----

        /// <summary>
        /// Registered without a change callback, so a new axle is not pushed to the page; it is
        /// read only when an AimCamera action arrives.
        /// </summary>
        public static readonly DependencyProperty AxleTypeDp = DependencyProperty.Register(
            nameof(AxleType),
            typeof(IMeasureAxle), typeof(AdjustHtmlContainer),
            new PropertyMetadata(null, null));

        public IMeasureAxle AxleType
        {
            get {
                return (IMeasureAxle) GetValue(AxleTypeDp);
            }
            set {
                SetValue(AxleTypeDp, value);
            }
        }

        #endregion

        #region ----Html Action----

        public static readonly DependencyProperty HtmlActionDp = DependencyProperty.Register(nameof(HtmlAction),
            typeof(AdjustHtmlAction), typeof(AdjustHtmlContainer),
            new PropertyMetadata(null, HtmlActionChanged));

        public AdjustHtmlAction HtmlAction
        {
            get { return (AdjustHtmlAction)GetValue(HtmlActionDp); }
            set { SetValue(HtmlActionDp, value); }
        }

        /// <summary>
        /// Because each AdjustHtmlAction is a separate object, setting a new one reruns the switch
        /// even if its mode matches the previous one. A null value is ignored.
        /// </summary>
        private static void HtmlActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (d is not AdjustHtmlContainer control)
                return;
            if (e.NewValue is not AdjustHtmlAction newAction) return;

            control.Dispatcher.Invoke(() => {
                switch (newAction.ViewMode) {
                    case AdjustViewMode.AimCamera:
                        control.ExecuteAimCamera(control.AxleType);
                        break;
                    case AdjustViewMode.ShowComputerScreen:
                        control.ExecuteShowComputerScreen();
                        break;
                    case AdjustViewMode.Disabled:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            });
        }

        #endregion

        #region ----Methods----

        /// <summary>
        /// Loads the Adjust html.
        /// </summary>
        public void Activate()
        {
            Dispatcher.Invoke(() => HtmlContainer.LoadHtml());
        }

        /// <summary>
        /// Executes the aim camera command.
        /// </summary>
        protected void ExecuteAimCamera(IMeasureAxle axle)
        {
            // JsParameterStrings turns the axle into the page's parameter text, and the global
            // brand color goes along as the second argument.
            HtmlContainer.ExecuteJavaScriptFunction("aimCamera", JsParameterStrings.AxleTypeParameterString(axle),
                BrandColor);
        }

        protected void ExecuteShowComputerScreen()
        {
            HtmlContainer.ExecuteJavaScriptFunction("showComputerScreen");
        }

        #endregion

        /// <summary>
        /// Read anew on each use, so the color passed reflects the global setting at the time of
        /// the call.
        /// </summary>
        private static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();

        private string URL = "Html/Adjust/Adjust.html";
    }
}
