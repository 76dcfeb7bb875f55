/*
 * Hosts the multi-roll page and shows one of its three sequences based on HtmlAction. Each action
 * change becomes a single showMultiroll call that carries the sequence number and the current
 * global brand color.
 */
using System;
using System.Reflection;
using System.Windows;
using CALVENIA.WPFUtilities.HtmlContainer;

namespace CALVENIA.CamAligner.HtmlContainerUtils.MultiRoll {
    public partial class MultiRollHtmlContainer  // Internal code
    {
        public MultiRollHtmlContainer()
        {
            InitializeComponent();

            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(MultiRollHtmlContainer));
            HtmlContainer.Url = URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.Loaded;

            // The URL, resource assembly and wait condition are set above, so the load that
            // Activate starts uses them.
            Activate();
        }

        private static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();

        private string URL = "Html/MultiRoll/Multiroll.html";

        /// <summary>
        /// Loads the MultiRoll html.
        /// </summary>
        public void Activate()
        {
            Dispatcher.Invoke(() => HtmlContainer.LoadHtml());
        }
    }

    public partial class MultiRollHtmlContainer  // Html Action
    {
        public static readonly DependencyProperty HtmlActionProperty = DependencyProperty.Register(nameof(HtmlAction),
            typeof(MultiRollHtmlActions), typeof(MultiRollHtmlContainer),
            new PropertyMetadata(MultiRollHtmlActions.Disabled, HtmlActionChanged));

        /// <summary>
        /// Defaults to Disabled; WPF runs the callback only when the value differs from the old
        /// one, so setting the same flow again does not resend it.
        /// </summary>
        public MultiRollHtmlActions HtmlAction
        {
            get { return (MultiRollHtmlActions)GetValue(HtmlActionProperty); }
            set { SetValue(HtmlActionProperty, value); }
        }

        /// <summary>
        /// LeftFlow sends sequence "1", RightFlow "2" and PressOK "3". Disabled sends nothing;
        /// any other value throws.
        /// </summary>
        private static void HtmlActionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (!(d is MultiRollHtmlContainer control))
                return;
            if (e.NewValue is not MultiRollHtmlActions action)
                return;
            switch (action) {
                case MultiRollHtmlActions.LeftFlow:
                    control.ShowMultiRoll("1");
                    break;
                case MultiRollHtmlActions.RightFlow:
                    control.ShowMultiRoll("2");
                    break;
                case MultiRollHtmlActions.PressOK:
                    control.ShowMultiRoll("3");
                    break;
                case MultiRollHtmlActions.Disabled:
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    public partial class MultiRollHtmlContainer  // Json Methods
    {
        private void ShowMultiRoll(string sequence) {
            // The brand color is fetched on each call, so a global color change shows at the next
            // action change.
            HtmlContainer.ExecuteJavaScriptFunction("showMultiroll", sequence, BrandColor);
        }
    }
}
