/*
 * Hosts the frame measure HTML page and shows one of its sequences for each MeasureFrameHtmlAction
 * assigned to HtmlAction. The constructor configures the container, sends the brand colour and
 * then loads the page. After that, each property change calls showSequence with the action's
 * integer value as text. No view state is kept between actions.
 */
using CALVENIA.WPFUtilities.HtmlContainer;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.HtmlContainerUtils.FrameMeasure
{
    public partial class FrameMeasureHtmlContainer : UserControl
    {
        const string HTML_URL = @"Html\Frame_Measure\Frame measure.html";

        private static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();

        public FrameMeasureHtmlContainer()
        {
            InitializeComponent();

            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(FrameMeasureHtmlContainer));
            HtmlContainer.Url = HTML_URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.DomContentLoaded;

            // Sent here only, before Activate calls LoadHtml; later actions never resend it.
            HtmlContainer.ExecuteJavaScriptFunction("setBrandColor", BrandColor);

            Activate();
        }

        public void Activate()
        {
            Dispatcher.Invoke(() => HtmlContainer.LoadHtml());
        }


        #region HtmlActionProperty

        public static readonly DependencyProperty HtmlActionProperty =
            DependencyProperty.Register(nameof(HtmlAction), typeof(MeasureFrameHtmlAction),
                typeof(FrameMeasureHtmlContainer), new PropertyMetadata(HtmlActionChanged));

        public MeasureFrameHtmlAction HtmlAction
        {
            get => (MeasureFrameHtmlAction)GetValue(HtmlActionProperty);
            set => SetValue(HtmlActionProperty, value);
        }

        /// <summary>
        /// Fires only when the value changes, so assigning the current action again does not re-run
        /// the sequence.
        /// </summary>
        private static void HtmlActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameMeasureHtmlContainer frameMeasureHtmlContainer)
            {
                if (e.NewValue is MeasureFrameHtmlAction htmlAction)
                    frameMeasureHtmlContainer.RunShowSequence(htmlAction);
            }
        }

        private void RunShowSequence(MeasureFrameHtmlAction htmlAction)
        {
            // The page receives the integer value as a string, so a value of 2 becomes "2"; the
            // page's sequences are therefore keyed by these numbers.
            HtmlContainer.ExecuteJavaScriptFunction("showSequence", ((int)htmlAction).ToString());
        }

        #endregion
    }
}
