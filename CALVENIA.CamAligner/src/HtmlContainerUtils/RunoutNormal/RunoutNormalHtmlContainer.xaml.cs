/*
 * Drives the normal runout HTML page from dependency properties. HtmlSequence picks one of seven
 * page steps, AdjustValue and ShouldShowBargraphValue feed the two bargraph steps, and
 * ResultSymbol with ResultValue feed the result step. Each step switch calls showRunout with the
 * step number. Animation steps add the brand colour, while bargraph and result steps send the
 * number alone and follow it with setAdjustValue or showRunoutResult using the current property
 * values. Changes to AdjustValue and ShouldShowBargraphValue redraw whichever bargraph step is
 * active. The page load is queued on the dispatcher with InvokeAsync instead of running
 * synchronously.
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
using CALVENIA.CamAligner.HtmlContainerUtils.RunoutNormal;

namespace CALVENIA.CamAligner.HtmlContainerUtils.RunoutNormal
{
    /// <summary>
    /// Interaction logic for RunoutNormalHtmlContainer.xaml
    /// </summary>
    public partial class RunoutNormalHtmlContainer : UserControl
    {
        /// <summary>
        /// Relative resource path, resolved against the assembly set in the constructor.
        /// </summary>
        private string RUNOUT_URL = "Html/Runout_Normal/Runout normal.html";

        public RunoutNormalHtmlContainer()
        {
            InitializeComponent();

            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(RunoutNormalHtmlContainer));
            HtmlContainer.Url = RUNOUT_URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.PageContentLoaded;
            IsVisibleChanged += VisibilityChanged;
            
            // LoadHtml is only queued here, so it has not run yet when the constructor returns.
            Activate();
        }

        private void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(bool) e.NewValue)
            {
            }
        }

        /// <summary>
        /// Selected Sequence Number of this <see cref="RunoutNormalHtmlContainer"/>
        /// </summary>
        public RunoutNormalViewMode HtmlSequence
        {
            get { return (RunoutNormalViewMode)GetValue(HtmlSequenceProperty); }
            set { SetValue(HtmlSequenceProperty, value); }
        }

        /// <summary>
        /// Dependency property for <see cref="HtmlSequence"/>
        /// </summary>
        public static readonly DependencyProperty HtmlSequenceProperty =
            DependencyProperty.Register("HtmlSequence", typeof(RunoutNormalViewMode), typeof(RunoutNormalHtmlContainer), new PropertyMetadata(RunoutNormalViewMode.Disabled, HtmlSequenceChanged));

        /// <summary>
        /// Maps view modes to page steps: 1, 2, 4 and 6 are animation steps, 3 and 5 are bargraph
        /// steps, and 7 is the result step. Disabled, the default, sends nothing.
        /// </summary>
        private static void HtmlSequenceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ;

            // Any other object type is ignored.
            var thisConverted = d as RunoutNormalHtmlContainer;

            if (thisConverted != null)
            {
                object newValue = e.NewValue;

                if (newValue is RunoutNormalViewMode)
                {
                    // Assigning the current mode again raises no callback, so it does not redraw.
                    // Passing through Disabled and back resends the step.
                    switch ((RunoutNormalViewMode)newValue)
                    {
                        case RunoutNormalViewMode.showRunout:
                            // BrandColor is passed as bc, and ShowRunout only tests bc for null
                            // before sending the brand colour it reads itself.
                            thisConverted.ShowRunout("1", BrandColor);
                            break;
                        case RunoutNormalViewMode.showRunout90deg:
                            thisConverted.ShowRunout("2", BrandColor);
                            break;

                        case RunoutNormalViewMode.showBargraph:
                            thisConverted.ShowBargraph();
                            break;

                        case RunoutNormalViewMode.showRunoutAdjustBlackKnobStraightUp:
                            thisConverted.ShowRunout("4", BrandColor);
                            break;

                        case RunoutNormalViewMode.showBargraph5:
                            thisConverted.ShowBargraph5();
                            break;

                        case RunoutNormalViewMode.showRunout6:
                            thisConverted.ShowRunout("6", BrandColor);
                            break;

                        case RunoutNormalViewMode.showRunoutComplete:
                            thisConverted.ShowRunoutResult();
                            break;

                        case RunoutNormalViewMode.Disabled:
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
        /// Run-out adjust value of this <see cref="RunoutNormalHtmlContainer"/>.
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
            DependencyProperty.Register("AdjustValue", typeof(double), typeof(RunoutNormalHtmlContainer), new PropertyMetadata(double.NaN, AdjustValueChanged));

        private static void AdjustValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ;

            var thisConverted = d as RunoutNormalHtmlContainer;

            if (thisConverted != null)
            {
                object newValue = e.NewValue;

                if (newValue is double)
                {
                    double asDouble = (double)newValue;

                    // HtmlSequence holds one mode at a time, so at most one of these two checks
                    // redraws. In other steps the value is stored until a bargraph step is
                    // entered.
                    if (thisConverted.HtmlSequence == RunoutNormalViewMode.showBargraph)
                    {
                        thisConverted.ShowBargraph();
                    }

                    if (thisConverted.HtmlSequence == RunoutNormalViewMode.showBargraph5)
                    {
                        thisConverted.ShowBargraph5();
                    }
                }
            }
        }

        /// <summary>
        /// Run-out result value of this <see cref="RunoutNormalHtmlContainer"/>.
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
            DependencyProperty.Register("ResultValue", typeof(double), typeof(RunoutNormalHtmlContainer), new PropertyMetadata(double.NaN));

        /// <summary>
        /// Run-out tolerance value of this <see cref="RunoutNormalHtmlContainer"/>.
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
            DependencyProperty.Register("ToleranceValue", typeof(double), typeof(RunoutNormalHtmlContainer), new PropertyMetadata(double.NaN));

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
            DependencyProperty.Register("ResultSymbol", typeof(string), typeof(RunoutNormalHtmlContainer), new PropertyMetadata(string.Empty));

        /// <summary>
        /// Dependency property for <see cref="ShouldShowBargraphValue"/>
        /// </summary>
        public static readonly DependencyProperty ShouldShowBargraphValueProperty =
            DependencyProperty.Register(nameof(ShouldShowBargraphValue), typeof(bool), typeof(RunoutNormalHtmlContainer), new PropertyMetadata(true, ShouldShowBargraphValueChanged));

        /// <summary>
        /// Handler for dp change event
        /// </summary>
        public static void ShouldShowBargraphValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The bargraph step shown, 3 or 5, is redrawn so the page gets the new flag.
            if (d is RunoutNormalHtmlContainer thisObject)
            {
                // In any step other than 3 or 5 the flag is only stored.
                switch (e.NewValue)
                {
                    case bool newValueCast when thisObject.HtmlSequence == RunoutNormalViewMode.showBargraph:
                        thisObject.ShowBargraph();
                        break;
                    case bool newValueCast when thisObject.HtmlSequence == RunoutNormalViewMode.showBargraph5:
                        thisObject.ShowBargraph5();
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

        private void ShowRunout(string sequence, string bc = null)
        {
            // A non-null bc sends showRunout(step, brandColour). A null bc sends showRunout(step)
            // with one argument, as ShowRunout("3") does.
            if(bc != null)
                HtmlContainer.ExecuteJavaScriptFunction("showRunout", sequence, BrandColor);
            else
                HtmlContainer.ExecuteJavaScriptFunction("showRunout", sequence);
        }

        public void Activate()
        {
            // InvokeAsync queues LoadHtml on the dispatcher and returns without waiting for it.
            Dispatcher.InvokeAsync(() =>
            {
                HtmlContainer.LoadHtml();
            });
        }

        protected void ShowBargraph()
        {
            // For example, AdjustValue 1.2 with flag false gives showRunout("3"), then
            // setAdjustValue(1.2, false). An unset AdjustValue passes NaN.
            ShowRunout("3");

            HtmlContainer.ExecuteJavaScriptFunction("setAdjustValue", AdjustValue, ShouldShowBargraphValue);
        }

        protected void ShowBargraph5()
        {
            // Same value call as ShowBargraph. Only the step number sent first differs.
            ShowRunout("5");

            HtmlContainer.ExecuteJavaScriptFunction("setAdjustValue", AdjustValue, ShouldShowBargraphValue);
        }

        protected void ShowRunoutResult()
        {
            // F1 rounds to one decimal using the current culture, so 0.94 becomes "0.9", or "0,9"
            // under a comma-decimal culture.
            ShowRunout("7");

            HtmlContainer.ExecuteJavaScriptFunction("showRunoutResult", ResultSymbol, ResultValue.ToString("F1"));
        }

        /// <summary>
        /// Read anew each time an animation step is shown.
        /// </summary>
        private static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();
    }
}
