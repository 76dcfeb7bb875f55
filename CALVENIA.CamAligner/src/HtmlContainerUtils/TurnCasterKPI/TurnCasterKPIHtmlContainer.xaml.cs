/*
 * Hosts the max-turn HTML page that guides the turn, caster and KPI procedure, loading it once
 * when the control is built. HtmlSequence selects the step: most steps call showMaxturn with a
 * step number, measure steps show step 3 and then aim a camera, and the adjust step shows step 7
 * and draws the wheels and a countdown. While in adjust, changes to CountDown, LeftAdjustValue and
 * RightAdjustValue redraw only their own part. IsTagAxle and UseInclinometer have no callbacks and
 * are read at the next showMaxturn call.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.WPFUtilities.HtmlContainer;

namespace CALVENIA.CamAligner.HtmlContainerUtils.TurnCasterKPI
{
    public partial class TurnCasterKPIHtmlContainer : UserControl
    {
        /// <summary>
        /// Single page used for every step; the URL is set only in the constructor.
        /// </summary>
        private string TURNCASTER_URL = "Html/MaxTurn/Max turn.html";
        
        static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();
        
        public TurnCasterKPIHtmlContainer()
        {
            InitializeComponent();

            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(TurnCasterKPIHtmlContainer));
            HtmlContainer.Url = TURNCASTER_URL;
            HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.NavigationCompleted;

            IsVisibleChanged += VisibilityChanged;

            // Loads the page from the constructor, whereas the toe-camber-roll container loads
            // only when its first action changes the Url.
            Activate();

        }

        private void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var b = (bool)e.NewValue;
        }

        /// <summary>
        /// Runs LoadHtml on the control's UI thread and waits for it; calling it again reloads the
        /// same page.
        /// </summary>
        public void Activate()
        {
            Dispatcher.Invoke((Action)(() =>
            {
                HtmlContainer.LoadHtml();
            }));
        }
        
        public TurnCasterHtmlSequence HtmlSequence
        {
            get { return (TurnCasterHtmlSequence)GetValue(HtmlSequenceProperty); }
            set { SetValue(HtmlSequenceProperty, value); }
        }
        
        /// <summary>
        /// Default Disabled means a new control shows the page without running a step; WPF fires
        /// the callback only on an actual change, so setting the same step twice does not replay
        /// it.
        /// </summary>
        public static readonly DependencyProperty HtmlSequenceProperty =
            DependencyProperty.Register("HtmlSequence", typeof(TurnCasterHtmlSequence), typeof(TurnCasterKPIHtmlContainer), new PropertyMetadata(TurnCasterHtmlSequence.Disabled, HtmlSequenceChanged));

        private static void HtmlSequenceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is TurnCasterKPIHtmlContainer control)) return;

            var value = e.NewValue;

            if (!(value is TurnCasterHtmlSequence hs)) return;

            // Step numbers sent to the page: 1 clinometer not used, 2 jack up axle and also turn
            // plates (which differ only by the plates flag), 3 every measure step, 4 to 6 the
            // three turns, 7 adjust.
            switch (hs)
            {
                case TurnCasterHtmlSequence.Disabled:
                    break;
                case TurnCasterHtmlSequence.clinometerNotUsed:
                    control.ShowMaxturn("1");
                    break;
                case TurnCasterHtmlSequence.jackUpAxle:
                    control.ShowMaxturn("2");
                    break;
                case TurnCasterHtmlSequence.useTurnPlates:
                    control.ShowMaxturn("2", true);
                    break;
                case TurnCasterHtmlSequence.measureFrontRight:
                    control.Measure("right", "near");
                    break;
                case TurnCasterHtmlSequence.measureRearRight:
                    control.Measure("right", "far");
                    break;
                case TurnCasterHtmlSequence.measureFrontLeft:
                    control.Measure("left", "near");
                    break;
                case TurnCasterHtmlSequence.measureRearLeft:
                    control.Measure("left", "far");
                    break;
                // Both rear cameras are requested with the side string both, a value
                // MeasuringSideParameterString never produces.
                case TurnCasterHtmlSequence.measureRearBoth:
                    control.Measure("both", "far");
                    break;
                case TurnCasterHtmlSequence.turnCenterToLeft:
                    control.ShowMaxturn("4");
                    break;
                case TurnCasterHtmlSequence.turnLeftToRight:
                    control.ShowMaxturn("5");
                    break;
                case TurnCasterHtmlSequence.turnRightToCenter:
                    control.ShowMaxturn("6");
                    break;
                case TurnCasterHtmlSequence.adjust:
                    control.AdjustMeasure();
                    break;
                default:
                    // Any unlisted value throws, and since the callback runs inside SetValue, the
                    // exception surfaces from the HtmlSequence setter.
                    throw new ArgumentOutOfRangeException();
            }
        }
        
        /// <summary>
        /// Seconds remaining in the adjust step; it also decides the last argument of turnWheels.
        /// </summary>
        public int CountDown
        {
            get { return (int)GetValue(CountDownProperty); }
            set { SetValue(CountDownProperty, value); }
        }

        public static readonly DependencyProperty CountDownProperty =
            DependencyProperty.Register("CountDown", typeof(int), typeof(TurnCasterKPIHtmlContainer), new PropertyMetadata(0, CountDownChanged));

        private static void CountDownChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is TurnCasterKPIHtmlContainer control)) return;

            var value = e.NewValue;

            if (!(value is int seconds)) return;

            // Only the adjust step redraws the timer; in other steps the value is just stored
            // until AdjustMeasure calls SetTime.
            if (control.HtmlSequence == TurnCasterHtmlSequence.adjust) control.SetTime();
        }
        
        /// <summary>
        /// NaN by default, meaning no value yet; TurnWheels then draws both wheels at 0.
        /// </summary>
        public double LeftAdjustValue
        {
            get { return (double)GetValue(LeftAdjustValueProperty); }
            set { SetValue(LeftAdjustValueProperty, value); }
        }

        public static readonly DependencyProperty LeftAdjustValueProperty =
            DependencyProperty.Register("LeftAdjustValue", typeof(double), typeof(TurnCasterKPIHtmlContainer), new PropertyMetadata(double.NaN, LeftAdjustValueChanged));

        private static void LeftAdjustValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is TurnCasterKPIHtmlContainer control)) return;

            // Outside adjust the value is only stored; AdjustMeasure draws it when the adjust step
            // starts.
            if (control.HtmlSequence != TurnCasterHtmlSequence.adjust) return;

            control.TurnWheels();
        }

        public double RightAdjustValue
        {
            get { return (double)GetValue(RightAdjustValueProperty); }
            set { SetValue(RightAdjustValueProperty, value); }
        }

        public static readonly DependencyProperty RightAdjustValueProperty =
            DependencyProperty.Register("RightAdjustValue", typeof(double), typeof(TurnCasterKPIHtmlContainer), new PropertyMetadata(double.NaN, RightAdjustValueChanged));

        private static void RightAdjustValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (!(d is TurnCasterKPIHtmlContainer control)) return;

            if (control.HtmlSequence != TurnCasterHtmlSequence.adjust) return;

            control.TurnWheels();
        }

        /// <summary>
        /// No change callback: a new value appears only with the next showMaxturn call.
        /// </summary>
        public bool IsTagAxle
        {
            get { return (bool)GetValue(IsTagAxleProperty); }
            set { SetValue(IsTagAxleProperty, value); }
        }

        public static readonly DependencyProperty IsTagAxleProperty =
            DependencyProperty.Register("IsTagAxle", typeof(bool), typeof(TurnCasterKPIHtmlContainer), new PropertyMetadata(false));

        public bool UseInclinometer
        {
            get { return (bool)GetValue(UseInclinometerProperty); }
            set { SetValue(UseInclinometerProperty, value); }
        }

        public static readonly DependencyProperty UseInclinometerProperty =
            DependencyProperty.Register("UseInclinometer", typeof(bool), typeof(TurnCasterKPIHtmlContainer), new PropertyMetadata(false));
        

        /// <summary>
        /// Flags are sent as the strings true or false and BrandColor is read on each call.
        /// Example: step 2 with turn plates on a tag axle and no inclinometer sends 2, the color,
        /// true, true, false.
        /// </summary>
        private void ShowMaxturn(string sequence, bool useTurnPlates = false)
        {
            HtmlContainer.ExecuteJavaScriptFunction("showMaxturn", sequence, BrandColor, IsTagAxle ? "true" : "false", useTurnPlates ? "true" : "false", UseInclinometer? "true" : "false");
        }
        
        /// <summary>
        /// Shows step 3 first, then calls this page's aimCamera with only side and target.
        /// </summary>
        private void Measure(string side, string target)
        {
            ShowMaxturn("3");
            HtmlContainer.ExecuteJavaScriptFunction("aimCamera", side, target);
        }

        /// <summary>
        /// Shows step 7 first so the wheel and timer drawing lands on the adjust view, then draws
        /// both from the current property values.
        /// </summary>
        private void AdjustMeasure()
        {
            ShowMaxturn("7");
            TurnWheels();
            SetTime();
        }

        private void TurnWheels()
        {
            // If either side is still NaN, both wheels are drawn at 0 with the last flag false,
            // whatever CountDown holds.
            if (double.IsNaN(LeftAdjustValue) || double.IsNaN(RightAdjustValue))
            {
                HtmlContainer.ExecuteJavaScriptFunction("turnWheels", 0d, 0d, "black", "black", "false");

                return;
            }

            // Wheel colors are always black; the last argument is true while a countdown runs, so
            // CountDown 3 gives true and CountDown 0 gives false.
            HtmlContainer.ExecuteJavaScriptFunction("turnWheels", LeftAdjustValue, RightAdjustValue, "black", "black", CountDown == 0 ? "false" : "true");
        }
        
        private void SetTime()
        {
            string color;

            // Color bands: above 5 green, 1 to 5 yellow, 0 or below red; for example 6 gives
            // green, 5 yellow and 0 red.
            if (CountDown > 5) color = "green";
            else if (CountDown > 0) color = "yellow";
            else color = "red";

            HtmlContainer.ExecuteJavaScriptFunction("setTime", CountDown, color);
        }
    }
}
