/*
 * Drives the classic runout HTML page from dependency properties. HtmlSequence selects the page
 * step, while AdjustValue, ToleranceValue, ShouldShowBargraphValue, ResultValue and ResultSymbol
 * supply what the bargraph and result steps send. Every step switch calls showRunout with a step
 * number and the brand colour. The bargraph and result steps then call showBargraph or
 * showRunoutResult with the current property values, so those values should be set before
 * HtmlSequence is switched. Changes to AdjustValue and ShouldShowBargraphValue redraw the bargraph
 * while it is shown. ResultValue, ResultSymbol and ToleranceValue have no change callback and take
 * effect only when their step is entered.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.WPFUtilities.HtmlContainer;
using CallaRio.CameraController.Adapter.Enums;
using CALVENIA.CamAligner.HtmlContainerUtils;
using CALVENIA.Math;
using CALVENIA.CamAligner.HtmlContainerUtils.RunoutClassic;

namespace CALVENIA.CamAligner.HtmlContainerUtils.RunoutClassic
{
    /// <summary>
    /// Interaction logic for RunoutClassicHtmlContainer.xaml
    /// </summary>
    public partial class RunoutClassicHtmlContainer : UserControl
    {
        /// <summary>
        /// Relative resource path, resolved against the assembly set in the constructor.
        /// </summary>
        private string RUNOUT_URL = "Html/Runout_Classic/Runout classic.html";

        public RunoutClassicHtmlContainer()
        {
            InitializeComponent();

            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(RunoutClassicHtmlContainer));
            HtmlContainer.Url = RUNOUT_URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.PageContentLoaded;
            IsVisibleChanged += VisibilityChanged;
            
            // Starts loading the page as part of construction.
            Activate();
        }

        private void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool) e.NewValue)
            {
            }
        }

        /// <summary>
        /// Selected Sequence Number of this <see cref="RunoutClassicHtmlContainer"/>
        /// </summary>
        public RunoutClassicViewMode HtmlSequence
        {
            get { return (RunoutClassicViewMode)GetValue(HtmlSequenceProperty); }
            set { SetValue(HtmlSequenceProperty, value); }
        }

        /// <summary>
        /// Dependency property for <see cref="HtmlSequence"/>
        /// </summary>
        public static readonly DependencyProperty HtmlSequenceProperty =
            DependencyProperty.Register("HtmlSequence", typeof(RunoutClassicViewMode), typeof(RunoutClassicHtmlContainer), new PropertyMetadata(RunoutClassicViewMode.Disabled, HtmlSequenceChanged));

        /// <summary>
        /// Maps each view mode to a page step number: 1, 2 and 4 are animation steps, 3 is the
        /// bargraph step and 5 the result step. Disabled, which is also the default, sends
        /// nothing.
        /// </summary>
        private static void HtmlSequenceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ;

            // Any other object type is ignored.
            var thisConverted = d as RunoutClassicHtmlContainer;

            if (thisConverted != null)
            {
                object newValue = e.NewValue;

                if (newValue is RunoutClassicViewMode)
                {
                    // Callbacks fire only on a real change, so assigning the current mode again
                    // does not redraw the page. Passing through Disabled and back resends the
                    // step.
                    switch ((RunoutClassicViewMode)newValue)
                    {
                        case RunoutClassicViewMode.showRunout:
                            thisConverted.ShowRunout("1");
                            break;
                        case RunoutClassicViewMode.showRunout180deg:
                            thisConverted.ShowRunout("2");
                            break;
                        case RunoutClassicViewMode.showRunout90deg:
                            thisConverted.ShowRunout("4");
                            break;

                        case RunoutClassicViewMode.showBargraph:
                            thisConverted.ShowBargraph();
                            break;

                        case RunoutClassicViewMode.showRunoutResult:
                            thisConverted.ShowRunoutResult();
                            break;

                        case RunoutClassicViewMode.Disabled:
                            break;

                        default:
                            // A cast enum value outside the defined modes throws to whoever set
                            // HtmlSequence.
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }
        }

        /// <summary>
        /// Run-out adjust value of this <see cref="RunoutClassicHtmlContainer"/>.
        /// </summary>
        public double AdjustValue
        {
            get { return (double)GetValue(AdjustValueProperty); }
            set { SetValue(AdjustValueProperty, value); }
        }

        /// <summary>
        /// Dependency property for <see cref="AdjustValue"/>
        /// </summary>
        public static readonly DependencyProperty AdjustValueProperty =
            DependencyProperty.Register("AdjustValue", typeof(double), typeof(RunoutClassicHtmlContainer), new PropertyMetadata(double.NaN, AdjustValueChanged));

        private static void AdjustValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ;

            var thisConverted = d as RunoutClassicHtmlContainer;

            if (thisConverted != null)
            {
                object newValue = e.NewValue;

                if (newValue is double)
                {
                    double asDouble = (double)newValue;

                    // Outside the bargraph step the new value is only stored and is sent when the
                    // bargraph step is entered. Until AdjustValue is set, its default NaN is what
                    // ShowBargraph passes on.
                    if (thisConverted.HtmlSequence == RunoutClassicViewMode.showBargraph)
                    {
                        thisConverted.ShowBargraph();
                    }
                }
            }
        }

        /// <summary>
        /// Run-out result value of this <see cref="RunoutClassicHtmlContainer"/>.
        /// </summary>
        public double ResultValue
        {
            get { return (double)GetValue(ResultValueProperty); }
            set { SetValue(ResultValueProperty, value); }
        }

        /// <summary>
        /// Dependency property for <see cref="ResultValue"/>
        /// </summary>
        public static readonly DependencyProperty ResultValueProperty =
            DependencyProperty.Register("ResultValue", typeof(double), typeof(RunoutClassicHtmlContainer), new PropertyMetadata(double.NaN));

        /// <summary>
        /// Run-out tolerance value of this <see cref="RunoutClassicHtmlContainer"/>.
        /// </summary>
        public double ToleranceValue
        {
            get { return (double)GetValue(ToleranceProperty); }
            set { SetValue(ToleranceProperty, value); }
        }

        /// <summary>
        /// Dependency property for <see cref="ToleranceValue"/>
        /// </summary>
        public static readonly DependencyProperty ToleranceProperty =
            DependencyProperty.Register("ToleranceValue", typeof(double), typeof(RunoutClassicHtmlContainer), new PropertyMetadata(double.NaN));

        /// <summary>
        /// Symbol to show as result of this run-out html container.
        /// </summary>
        public string ResultSymbol
        {
            get { return (string)GetValue(ResultSymbolProperty); }
            set { SetValue(ResultSymbolProperty, value); }
        }

        /// <summary>
        /// Dependency property for <see cref="ResultSymbol"/>
        /// </summary>
        public static readonly DependencyProperty ResultSymbolProperty =
            DependencyProperty.Register("ResultSymbol", typeof(string), typeof(RunoutClassicHtmlContainer), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Dependency property for <see cref="ShouldShowBargraphValue"/>
        /// </summary>
        public static readonly DependencyProperty ShouldShowBargraphValueProperty =
            DependencyProperty.Register(nameof(ShouldShowBargraphValue), typeof(bool), typeof(RunoutClassicHtmlContainer), new PropertyMetadata(true, ShouldShowBargraphValueChanged));

        /// <summary>
        /// Handler for dp change event
        /// </summary>
        public static void ShouldShowBargraphValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is RunoutClassicHtmlContainer thisObject)
            {
                switch (e.NewValue)
                {
                    // A bool property always matches the type pattern, so only the HtmlSequence
                    // condition decides. In any other step the flag is stored and used on the next
                    // ShowBargraph.
                    case bool newValueCast when thisObject.HtmlSequence == RunoutClassicViewMode.showBargraph:
                        thisObject.ShowBargraph();
                        break;
                }
            }
        }

        /// <summary>
        /// Whether the bargraph shows its value.
        /// </summary>
        public bool ShouldShowBargraphValue
        {
            get { return (bool)GetValue(ShouldShowBargraphValueProperty); }
            set { SetValue(ShouldShowBargraphValueProperty, value); }
        }

        private void ShowRunout(string sequence)
        {
            // The classic page always gets the brand colour with the step number, including
            // bargraph step 3 and result step 5.
            HtmlContainer.ExecuteJavaScriptFunction("showRunout", sequence, BrandColor);
        }

        public void Activate()
        {
            // Runs LoadHtml synchronously on the control's dispatcher.
            Dispatcher.Invoke(() =>
            {
                HtmlContainer.LoadHtml();
            });
        }

        protected void ShowBargraph()
        {
            // The page is switched to step 3 before the values are applied. Every AdjustValue
            // update therefore also resends showRunout("3").
            ShowRunout("3");

            // For example, AdjustValue 0.8, ToleranceValue 0.5 and flag true give showRunout("3",
            // colour), then showBargraph(0.8, 0.5, true).
            HtmlContainer.ExecuteJavaScriptFunction("showBargraph", AdjustValue, ToleranceValue, ShouldShowBargraphValue);
        }

        protected void ShowRunoutResult()
        {
            ShowRunout("5");

            // F1 rounds to one decimal using the current culture, so 1.26 becomes "1.3", or "1,3"
            // under a comma-decimal culture. An unset result sends the culture's NaN text.
            HtmlContainer.ExecuteJavaScriptFunction("showRunoutResult", ResultSymbol, ResultValue.ToString("F1"));
        }

        /// <summary>
        /// Read anew on every step switch.
        /// </summary>
        private static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();
    }
}
