/*
 * Drives the max-turn/caster/KPI HTML page from dependency properties. HtmlSequence is the main
 * input: each value change maps to a script call. Most values select a numbered page step through
 * showMaxturn, the measure values aim a camera at step 3, and adjust shows step 7 with wheel
 * angles and a countdown. CountDown, LeftAdjustValue and RightAdjustValue push updates to the page
 * only while HtmlSequence is adjust. IsTagAxle and UseInclinometer have no callbacks, so their
 * values are only picked up by the next showMaxturn call.
 */
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.CamAligner.Persistence.Measure;

namespace CALVENIA.CamAligner.HtmlContainerUtils.TurnCasterKPI
{
    public partial class TurnCasterKPIHtmlContainer : UserControl
    {
        #region Dependency properties

        /// <summary>
        /// The default is Disabled, and the callback only fires on a change, so a control left at
        /// Disabled makes no script call.
        /// </summary>
        public static readonly DependencyProperty HtmlSequenceProperty =
            DependencyProperty.Register( "HtmlSequence", typeof( TurnCasterHtmlSequence ), typeof( TurnCasterKPIHtmlContainer ),
                new PropertyMetadata( TurnCasterHtmlSequence.Disabled, HtmlSequenceChanged ) );

        /// <summary>
        /// Seconds left in the adjust step; SetTime uses it to choose the timer colour and
        /// TurnWheels uses it for the last turnWheels argument.
        /// </summary>
        public static readonly DependencyProperty CountDownProperty =
            DependencyProperty.Register( "CountDown", typeof( int ), typeof( TurnCasterKPIHtmlContainer ), 
                new PropertyMetadata( defaultValue: 0, propertyChangedCallback: CountDownChanged ) );

        /// <summary>
        /// NaN means no adjustment value yet; TurnWheels sends zeros until both sides are real
        /// numbers.
        /// </summary>
        public static readonly DependencyProperty LeftAdjustValueProperty =
            DependencyProperty.Register( "LeftAdjustValue", typeof( double ), typeof( TurnCasterKPIHtmlContainer ), 
                new PropertyMetadata( defaultValue: double.NaN, propertyChangedCallback: LeftAdjustValueChanged ) );

        public static readonly DependencyProperty RightAdjustValueProperty =
            DependencyProperty.Register( "RightAdjustValue", typeof( double ), typeof( TurnCasterKPIHtmlContainer ), 
                new PropertyMetadata( defaultValue: double.NaN, propertyChangedCallback: RightAdjustValueChanged ) );

        /// <summary>
        /// Read only inside ShowMaxturn, so set this before the HtmlSequence change that should use
        /// it.
        /// </summary>
        public static readonly DependencyProperty IsTagAxleProperty =
            DependencyProperty.Register( "IsTagAxle", typeof( bool ), typeof( TurnCasterKPIHtmlContainer ),
                new PropertyMetadata( defaultValue: false ) );
        public static readonly DependencyProperty UseInclinometerProperty =
            DependencyProperty.Register( "UseInclinometer", typeof( bool ), typeof( TurnCasterKPIHtmlContainer ),
                new PropertyMetadata( defaultValue: false ) );

        #endregion Dependency properties

        #region Html string properties

        private static string BrandColor => JsParameterStrings.GetGlobalBrandColorString();

        #endregion Html string properties

        private string TURNCASTER_URL => "Html/MaxTurn/Max turn.html";

        /// <summary>
        /// The page URL and WaitFor are set before Activate loads the page, so loading starts as
        /// soon as the control is built.
        /// </summary>
        public TurnCasterKPIHtmlContainer()
        {
            this.InitializeComponent();

            // Tell HtmlContainer where to get the html files
            this.HtmlContainer.ResourceAssembly = Assembly.GetAssembly( typeof( TurnCasterKPIHtmlContainer ) );
            // Load new url
            this.HtmlContainer.Url = this.TURNCASTER_URL;
            this.HtmlContainer.WaitFor = CALVENIA.WPFUtilities.HtmlContainer.HtmlContainer.LoadedEvents.DocumentReady;

            this.IsVisibleChanged += this.VisibilityChanged;
            this.Activate();
        }

        private void VisibilityChanged( object sender, DependencyPropertyChangedEventArgs e )
        {
            var visible = (bool)e.NewValue;
        }

        public void Activate()
        {
            this.Dispatcher.Invoke( () => this.HtmlContainer.LoadHtml() );
        }

        public TurnCasterHtmlSequence HtmlSequence
        {
            get => (TurnCasterHtmlSequence)this.GetValue( HtmlSequenceProperty );
            set => this.SetValue( HtmlSequenceProperty, value );
        }

        /// <summary>
        /// Translates the sequence value into page step numbers, sent as strings. For example,
        /// jackUpAxle and useTurnPlates both show step 2 and differ only in the turn-plates flag.
        /// </summary>
        private static void HtmlSequenceChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            if ( d is TurnCasterKPIHtmlContainer control )
            {
                if ( e.NewValue is TurnCasterHtmlSequence newValue )
                {
                    switch ( newValue )
                    {
                        case TurnCasterHtmlSequence.Disabled:
                            break;
                        case TurnCasterHtmlSequence.clinometerNotUsed:
                            control.ShowMaxturn( "1" );
                            break;
                        case TurnCasterHtmlSequence.jackUpAxle:
                            control.ShowMaxturn( "2" );
                            break;
                        case TurnCasterHtmlSequence.useTurnPlates:
                            control.ShowMaxturn( "2", true );
                            break;
                        // Front wheels use the near target and rear wheels the far target;
                        // measureRearBoth passes "both" as the side.
                        case TurnCasterHtmlSequence.measureFrontRight:
                            control.Measure( "right", "near" );
                            break;
                        case TurnCasterHtmlSequence.measureRearRight:
                            control.Measure( "right", "far" );
                            break;
                        case TurnCasterHtmlSequence.measureFrontLeft:
                            control.Measure( "left", "near" );
                            break;
                        case TurnCasterHtmlSequence.measureRearLeft:
                            control.Measure( "left", "far" );
                            break;
                        case TurnCasterHtmlSequence.measureRearBoth:
                            control.Measure( "both", "far" );
                            break;
                        case TurnCasterHtmlSequence.turnCenterToLeft:
                            control.ShowMaxturn( "4" );
                            break;
                        case TurnCasterHtmlSequence.turnLeftToRight:
                            control.ShowMaxturn( "5" );
                            break;
                        case TurnCasterHtmlSequence.turnRightToCenter:
                            control.ShowMaxturn( "6" );
                            break;
                        // Enters step 7 and immediately pushes the current wheel values and
                        // countdown, since the property callbacks only forward changes made while
                        // already in adjust.
                        case TurnCasterHtmlSequence.adjust:
                            control.AdjustMeasure();
                            break;
                        default:
                            // An unhandled sequence value throws rather than leaving the page in a
                            // stale step.
                            throw new ArgumentOutOfRangeException();
                    }
                }
            }
        }

        public int CountDown
        {
            get => (int)this.GetValue( CountDownProperty );
            set => this.SetValue( CountDownProperty, value );
        }

        /// <summary>
        /// Countdown ticks outside the adjust step are stored but not shown.
        /// </summary>
        private static void CountDownChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            if ( d is TurnCasterKPIHtmlContainer control )
            {
                if ( e.NewValue is int value )
                {
                    if ( control.HtmlSequence == TurnCasterHtmlSequence.adjust )
                    {
                        control.SetTime();
                    }
                }
            }
        }

        public double LeftAdjustValue
        {
            get => (double)this.GetValue( LeftAdjustValueProperty );
            set => this.SetValue( LeftAdjustValueProperty, value );
        }

        /// <summary>
        /// Either side changing redraws both wheels, because turnWheels always takes both values.
        /// </summary>
        private static void LeftAdjustValueChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            if ( d is TurnCasterKPIHtmlContainer control )
            {
                if ( control.HtmlSequence == TurnCasterHtmlSequence.adjust )
                {
                    control.TurnWheels();
                }
            }
        }

        public double RightAdjustValue
        {
            get => (double)this.GetValue( RightAdjustValueProperty );
            set => this.SetValue( RightAdjustValueProperty, value );
        }

        private static void RightAdjustValueChanged( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            if ( d is TurnCasterKPIHtmlContainer control )
            {
                if ( control.HtmlSequence == TurnCasterHtmlSequence.adjust )
                {
                    control.TurnWheels();
                }
            }
        }

        public bool IsTagAxle
        {
            get => (bool)this.GetValue( IsTagAxleProperty );
            set => this.SetValue( IsTagAxleProperty, value );
        }

        public bool UseInclinometer
        {
            get => (bool)this.GetValue( UseInclinometerProperty );
            set => this.SetValue( UseInclinometerProperty, value );
        }

        /// <summary>
        /// showMaxturn takes step, colour, tag-axle, turn-plates and inclinometer flags, with
        /// booleans sent as "true"/"false" strings.
        /// </summary>
        private void ShowMaxturn( string sequence, bool useTurnPlates = false )
        {
            this.HtmlContainer.ExecuteJavaScriptFunction( "showMaxturn", sequence, BrandColor, this.IsTagAxle ? "true" : "false", useTurnPlates ? "true" : "false", this.UseInclinometer ? "true" : "false" );
        }

        /// <summary>
        /// Switches the page to step 3 before aiming, so aimCamera runs in the measure view.
        /// </summary>
        private void Measure( string side, string target )
        {
            this.ShowMaxturn( "3" );
            this.HtmlContainer.ExecuteJavaScriptFunction( "aimCamera", side, target );
        }

        /// <summary>
        /// Order matters: the step 7 view must be shown before the wheels and timer are drawn into
        /// it.
        /// </summary>
        private void AdjustMeasure()
        {
            this.ShowMaxturn( "7" );
            this.TurnWheels();
            this.SetTime();
        }

        private void TurnWheels()
        {
            // If either side is NaN, both wheels are drawn at 0.0 and the last flag is "false", so
            // a half-known pair is never shown.
            if ( double.IsNaN( this.LeftAdjustValue ) || double.IsNaN( this.RightAdjustValue ) )
            {
                this.HtmlContainer.ExecuteJavaScriptFunction( "turnWheels", 0.0, 0.0, "black", "black", "false" );
            }
            else
            {
                // The last flag is "true" while CountDown is non-zero, including negative values.
                this.HtmlContainer.ExecuteJavaScriptFunction( "turnWheels", this.LeftAdjustValue, this.RightAdjustValue, "black", "black",
                    this.CountDown != 0 ? "true" : "false" );
            }
        }

        /// <summary>
        /// Colour thresholds, for example: CountDown 6 gives green, 5 through 1 give yellow, and 0
        /// or any negative value gives red.
        /// </summary>
        private void SetTime()
        {
            string color;
            if ( this.CountDown > 5 )
            {
                color = "green";
            }
            else if ( this.CountDown > 0 )
            {
                color = "yellow";
            }
            else
            {
                color = "red";
            }

            this.HtmlContainer.ExecuteJavaScriptFunction( "setTime", this.CountDown, color);
        }
    }
}
