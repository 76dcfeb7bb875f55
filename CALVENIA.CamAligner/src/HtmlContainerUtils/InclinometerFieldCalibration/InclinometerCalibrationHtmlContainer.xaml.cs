/*
 * Hosts the clinometer calibration HTML page from this assembly's resources in a WPF control and
 * loads it at construction. Setting HtmlAction to a new valid step calls the page's
 * clinometerCalibration function on the dispatcher thread with the step index and the global brand
 * color.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.WPFUtilities.HtmlContainer;

namespace CALVENIA.CamAligner.HtmlContainerUtils.InclinometerFieldCalibration
{
    /// <summary>
    /// Interaction logic for InclinometerCalibrationHtmlContainer.xaml
    /// </summary>
    public partial class InclinometerCalibrationHtmlContainer : UserControl
    {
        /// <summary>
        /// Each new action instance fires the callback because the action class keeps reference
        /// equality; reassigning the same instance does nothing.
        /// </summary>
        public static readonly DependencyProperty HtmlActionDp =
            DependencyProperty.Register(
                "HtmlAction",
                typeof(InclinometerCalibrationHtmlAction),
                typeof(InclinometerCalibrationHtmlContainer),
                new PropertyMetadata(null, HtmlActionChanged));

        private const string URL = "Html/Calibrate_Clinometer/Calibrate clinometer.html";

        public InclinometerCalibrationHtmlContainer()
        {
            InitializeComponent();
            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(InclinometerCalibrationHtmlContainer));
            HtmlContainer.Url = URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.DocumentCompleted;
            Activate();
        }

        public InclinometerCalibrationHtmlAction HtmlAction
        {
            get { return (InclinometerCalibrationHtmlAction)GetValue(HtmlActionDp); }
            set { SetValue(HtmlActionDp, value); }
        }

        private static void HtmlActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is InclinometerCalibrationHtmlContainer control))
                return;
            if (!(e.NewValue is InclinometerCalibrationHtmlAction newAction))
                return;
            // NotSet or any other invalid action is skipped, so the page keeps the step it last
            // showed.
            if (newAction.IsValid)
            {
                control.Dispatcher.Invoke(() =>
                {
                    control.ExecuteSwitchSequenceIndex(newAction.SequenceIndex);
                });
            }
            
        }

        public void Activate()
        {
            Dispatcher.Invoke(() =>
            {
                HtmlContainer.LoadHtml();
            });
        }

        protected void ExecuteSwitchSequenceIndex(int sequenceIndex)
        {
            // The index is sent as text, so AimCameraDown sends "2", and the brand color is sent
            // again with every step.
            HtmlContainer.ExecuteJavaScriptFunction("clinometerCalibration", sequenceIndex.ToString(), BrandColor);
        }

        private static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();
    }
}
