/*
 * Hosts the camera field calibration HTML page and switches which calibration step it shows. A
 * CameraCalibrationHtmlAction, made only through its factory methods, carries a step index from 0
 * to 4. Assigning an action to HtmlAction calls the page's showCalibration with that index and the
 * current brand colour on the dispatcher. Index 0 (NotSet) is marked invalid and ignored, so
 * assigning it sends nothing and leaves the page on its current step. The page is loaded from this
 * assembly's resources in the constructor.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.WPFUtilities.Annotations;
using CALVENIA.WPFUtilities.HtmlContainer;
using CallaRio.CameraController.Adapter.Enums;

namespace CALVENIA.CamAligner.HtmlContainerUtils.CameraFieldCalibration
{
    /// <summary>
    /// Interaction logic for CameraCalibrationHtmlContainer.xaml
    /// </summary>
    public partial class CameraCalibrationHtmlContainer : UserControl
    {
        /// <summary>
        /// Relative resource path, resolved against the assembly set in the constructor.
        /// </summary>
        private string URL = "Html/Calibrate_Camera/Calibrate camera.html";

        public CameraCalibrationHtmlContainer()
        {
            InitializeComponent();

            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(CameraCalibrationHtmlContainer));
            HtmlContainer.Url = URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.PageContentLoaded;

            // Starts loading the page as part of construction.
            Activate();
        }

        /// <summary>
        /// Determines which sequence function
        /// </summary>
        public CameraCalibrationHtmlAction HtmlAction
        {
            get { return (CameraCalibrationHtmlAction)GetValue(HtmlActionDp); }
            set { SetValue(HtmlActionDp, value); }
        }

        /// <summary>
        /// Dependency property for <see cref="HtmlAction"/>
        /// </summary>
        public static readonly DependencyProperty HtmlActionDp =
            DependencyProperty.Register(nameof(HtmlAction), typeof(CameraCalibrationHtmlAction), typeof(CameraCalibrationHtmlContainer), new PropertyMetadata(null, HtmlActionChanged));

        private static void HtmlActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CameraCalibrationHtmlContainer control)
            {
                // Null and invalid actions are skipped. Each factory call returns a new instance,
                // so assigning AimCameraUp twice in a row still raises the change and resends step
                // 1.
                if (e.NewValue is CameraCalibrationHtmlAction newAction && newAction.IsValid)
                {
                    control.Dispatcher.Invoke(() => { control.ExecuteSwitchSequenceIndex(newAction.SequenceIndex); });
                }
            }
        }

        public void Activate()
        {
            // Runs LoadHtml synchronously on the control's dispatcher.
            Dispatcher.Invoke(() =>
            {
                HtmlContainer.LoadHtml();
            });
        }
        
        protected void ExecuteSwitchSequenceIndex(int sequenceIndex)
        {
            // For example, AimCameraDown leads to showCalibration(2, brandColor).
            HtmlContainer.ExecuteJavaScriptFunction("showCalibration", sequenceIndex, BrandColor);
        }

        private static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();
    }

    /// <summary>
    /// Model for html actions used with <see cref="CameraCalibrationHtmlContainer"/>
    /// </summary>
    public class CameraCalibrationHtmlAction
    {
        /// <summary>
        /// Creates an action for the given sequence index; index 0 is not valid
        /// </summary>
        private CameraCalibrationHtmlAction([ValueRange(0, 4)] int index)
        {
            SequenceIndex = index;
            // Only indices 1 to 4 are valid. For example, 3 gives true and 0 gives false.
            IsValid = index > 0 && index <= 4;
        }

        /// <summary>
        /// Index 0, the only invalid index the factory methods produce.
        /// </summary>
        public static CameraCalibrationHtmlAction NotSet()
        {
            return new CameraCalibrationHtmlAction(0);
        }

        public static CameraCalibrationHtmlAction AimCameraUp()
        {
            return new CameraCalibrationHtmlAction(1);
        }

        public static CameraCalibrationHtmlAction AimCameraDown()
        {
            return new CameraCalibrationHtmlAction(2);
        }

        public static CameraCalibrationHtmlAction AimCameraHorizontally()
        {
            return new CameraCalibrationHtmlAction(3);
        }

        public static CameraCalibrationHtmlAction AimCameraUpSideDown()
        {
            return new CameraCalibrationHtmlAction(4);
        }

        public bool IsValid { get; }

        public int SequenceIndex { get; }
    }
}
