/*
 * Drives a twin-steer HTML animation through JavaScript calls, with a separate path into the page
 * for each group of properties. Scene, Axle and Side changes, and the control becoming visible, go
 * through Update, which picks a showSequence call and, for the steer-angle scenes, a steeringWheel
 * call. Values and Unit go through UpdateValues, which sends three setValue calls. TurnWheelsAngle
 * goes through UpdateTurnWheelsAngle. SteerAngleValue and SteerAngleConfig go through
 * UpdateSteerAngle, which waits until both are set. All page calls run synchronously on the
 * control's dispatcher, and only the scene is re-sent on becoming visible.
 */
using CALVENIA.Math;
using CALVENIA.WPFUtilities;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.itrack2.ResourcePlayers
{
    /// <summary>
    /// Interaction logic for TwinSteerContainer.xaml
    /// </summary>
    public partial class TwinSteerContainer : UserControl
    {
        /// <summary>
        /// Playing scenes.
        /// </summary>
        public enum SceneEnum
        {
			/// <summary>
			/// Playing TurnPlates scene.
			/// </summary>
            TurnPlates,
			/// <summary>
			/// Playing Bar graph scene.
			/// </summary>
            Bargraph,
			/// <summary>
			/// Playing SteerAngle scene.
			/// </summary>
            Steerangle,
			/// <summary>
			/// Playing SteerAngle start position to turn wheel.
			/// </summary>
            SteerangleTurn,
			/// <summary>
			/// Playing SteerAngle start position only hold.
			/// </summary>
            SteerangleHold,
			/// <summary>
			/// Not playing. This enum only for initialize.
			/// </summary>
            None,
        }
        /// <summary>
        /// Which axle will movie show.
        /// </summary>
        public enum AxleType
        {
			/// <summary>
			/// Nothing play. This enum only for initialize.
			/// </summary>
            None,
			/// <summary>
			/// A steering axle scene.
			/// </summary>
            Steering,
			/// <summary>
			/// A tag/trailing axle scene.
			/// </summary>
            Tag,
        }
        /// <summary>
        /// Which side steer will scene show.
        /// </summary>
        public enum SideEnum
        {
			/// <summary>
			/// Nothing play. This enum only for initialize.
			/// </summary>
            None,
			/// <summary>
			/// Left steered scene.
			/// </summary>
            Left,
			/// <summary>
			/// Right steered scene.
			/// </summary>
            Right,
        }

        /// <summary>
        /// Values model.
        /// </summary>
        public class ValuesModel
        {
            /// <summary>
            /// Left steered.
            /// </summary>
            public (double, bool?) First;
            /// <summary>
            /// Right steered.
            /// </summary>
            public (double, bool?) Second;
            /// <summary>
            /// Delta result.
            /// </summary>
            public (double, bool?) Delta;
            /// <summary>
            /// Returns Clear value.
            /// </summary>
            public static ValuesModel Clear => new ValuesModel()
            {
                First = (double.NaN, false),
                Second = (double.NaN, false),
                Delta = (double.NaN, false),
            };
        }
        /// <summary>
        /// Default constructor for <see cref="TwinSteerContainer"/>.
        /// </summary>
        public TwinSteerContainer()
        {
            InitializeComponent();

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                HtmlContainer.ResourceAssembly = System.Reflection.Assembly.GetAssembly(typeof(TwinSteerContainer));
                HtmlContainer.Url = "Html/Twinsteer/Twinsteer play.html";
                // WaitFor is ReadyOrFallback here, while the max-turn and trailer players wait for
                // CREATEJS_FRAMEWORK_READY.
                HtmlContainer.WaitFor = WPFUtilities.HtmlContainer.HtmlContainer.LoadedEvents.ReadyOrFallback;
                this.IsVisibleChanged += VisibilityChanged;
                HtmlContainer.LoadHtml();
            }
        }

        /// <summary>
        /// Axle name for the page. Only Tag maps to "tag". It is used by the steer-angle scenes,
        /// the tag turn-plates case and turnWheels.
        /// </summary>
        string axleString
        {
            get
            {
                if (Axle == AxleType.Tag)
                {
                    return "tag";
                }
                else //Steering or None
                    return "steering";
            }
        }
        /// <summary>
        /// Side name for the page: Right gives "rightsteered", and Left and None both give
        /// "leftsteered".
        /// </summary>
        string sideString
        {
            get
            {
                return Side == SideEnum.Right ? "rightsteered" : "leftsteered";
            }
        }
        void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                // Only the scene is replayed on becoming visible. Values, the wheel angle and the
                // steer angle stay as the page last received them.
                Update();
            }
        }
        /// <summary>
        /// Sends one sequence for the current scene. Bargraph sends ("bargraphs", side). The three
        /// steer-angle scenes send the same ("steerangle", "", axle) sequence and differ only in
        /// the steeringWheel mode that follows: hide, turn or hold. None matches no case and sends
        /// nothing.
        /// </summary>
        void Update()
        {
            this.Dispatcher.Invoke(() =>
            {
                switch (Scene)
                {
                    case SceneEnum.Bargraph:
                        {
                            HtmlContainer.ExecuteJavaScriptFunction("showSequence", new string[] { "bargraphs", sideString });
                        }
                        break;
                    case SceneEnum.Steerangle:
                        {
                            // The empty second argument keeps the axle in third position, because
                            // the side plays no part in the steer-angle scenes.
                            HtmlContainer.ExecuteJavaScriptFunction("showSequence", new string[] { "steerangle", "", axleString });
                            HtmlContainer.ExecuteJavaScriptFunction("steeringWheel", new string[] { "hide" });
                        }
                        break;
                    case SceneEnum.SteerangleTurn:
                        {
                            HtmlContainer.ExecuteJavaScriptFunction("showSequence", new string[] { "steerangle", "", axleString });
                            HtmlContainer.ExecuteJavaScriptFunction("steeringWheel", new string[] { "turn" });
                        }
                        break;
                    case SceneEnum.SteerangleHold:
                        {
                            HtmlContainer.ExecuteJavaScriptFunction("showSequence", new string[] { "steerangle", "", axleString });
                            HtmlContainer.ExecuteJavaScriptFunction("steeringWheel", new string[] { "hold" });
                        }
                        break;
                    case SceneEnum.TurnPlates:
                        {
                            // Turn plates for a tag axle prefix the side name. For example, Axle
                            // Tag with Side Right sends ("turnplates", "tag_rightsteered"), while
                            // Axle Steering sends ("turnplates", "rightsteered").
                            if (Axle == AxleType.Tag)
                            {
                                HtmlContainer.ExecuteJavaScriptFunction("showSequence", new string[] { "turnplates", "tag_" + sideString });
                            }
                            else //Steering or None
                                HtmlContainer.ExecuteJavaScriptFunction("showSequence", new string[] { "turnplates", sideString });

                        }
                        break;
                }
            });
        }


        #region Scene
        /// <summary>
        /// Scene for CG. Texts in CG depend on the scene.
        /// </summary>
        public static readonly DependencyProperty SceneProperty =
            DependencyProperty.Register("Scene", typeof(SceneEnum), typeof(TwinSteerContainer),
                new PropertyMetadata(SceneEnum.None,
                    new PropertyChangedCallback(SceneChanged)));

        /// <summary>
        /// Scene.
        /// </summary>
        /// <value>A Scene to show.</value>
        public SceneEnum Scene
        {
            get
            {
                return (SceneEnum)this.GetValue(SceneProperty);
            }

            set
            {
                this.SetValue(SceneProperty, value);
            }
        }
        #endregion////////

        #region Axle
        /// <summary>
        /// Axle to show.
        /// </summary>
        public static readonly DependencyProperty AxleProperty =
            DependencyProperty.Register("Axle", typeof(AxleType), typeof(TwinSteerContainer),
                new PropertyMetadata(AxleType.Steering,
                    new PropertyChangedCallback(SceneChanged)));

        /// <summary>
        /// Axle to show.
        /// </summary>
        /// <value>An axle to show.</value>
        public AxleType Axle
        {
            get
            {
                return (AxleType)this.GetValue(AxleProperty);
            }

            set
            {
                this.SetValue(AxleProperty, value);
            }
        }
        #endregion///////

        #region Side
        /// <summary>
        /// Side to show.
        /// </summary>
        public static readonly DependencyProperty SideProperty =
            DependencyProperty.Register("Side", typeof(SideEnum), typeof(TwinSteerContainer),
                new PropertyMetadata(SideEnum.Left,
                    new PropertyChangedCallback(SceneChanged)));

        /// <summary>
        /// Side to show.
        /// </summary>
        /// <value>Left or Right show.</value>
        public SideEnum Side
        {
            get
            {
                return (SideEnum)this.GetValue(SideProperty);
            }

            set
            {
                this.SetValue(SideProperty, value);
            }
        }
        #endregion///////

        /// <summary>
        /// Shared by Scene, Axle and Side, so changing any of them replays the sequence from
        /// Update. The defaults are Scene None, Axle Steering and Side Left, so nothing is shown
        /// until Scene is set.
        /// </summary>
        static void SceneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TwinSteerContainer control = d as TwinSteerContainer;
            if (control != null)
            {
                control.Update();
            }
        }

        #region Values
        /// <summary>
        /// Maps Unit to the name the page expects. MillimetersPerMeters, the registered default,
        /// and any unit not listed fall through to "mm_per_m".
        /// </summary>
        string UnitString
        {
            get
            {
                switch (Unit)
                {
                    case AngleUnit.DecimalDegrees: return "decimal_degrees";
                    case AngleUnit.DegreesMinutes: return "degrees_minutes";
                    case AngleUnit.MillimetersPerMeters:
                    default: return "mm_per_m";
                }
            }
        }
        /// <summary>
        /// Sends first, second and delta in that order, each as setValue(name, number, approval,
        /// unit). With Values null, every number goes as null and every approval as an empty
        /// string; this happens when Unit changes before any Values is set. ValuesModel.Clear
        /// instead sends NaN with "false" approvals.
        /// </summary>
        void UpdateValues()
        {
            //Show a value into a bar graph.
            this.Dispatcher.Invoke(() =>//Not InvokeAsync
            {
                // The null-conditional makes Values?.First.Item1 a nullable double, so the array
                // carries either the boxed number or null.
                HtmlContainer.ExecuteJavaScriptFunction("setValue", new object[] {
                    "first",
                    Values?.First.Item1,
                    GetApprovedValue(Values?.First.Item2),
                    UnitString,
                });

                HtmlContainer.ExecuteJavaScriptFunction("setValue", new object[] {
                    "second",
                    Values?.Second.Item1,
                    GetApprovedValue(Values?.Second.Item2),
                    UnitString,
                });

                HtmlContainer.ExecuteJavaScriptFunction("setValue", new object[] {
                    "delta",
                    Values?.Delta.Item1,
                    GetApprovedValue(Values?.Delta.Item2),
                    UnitString,
                });
            });
        }

        /// <summary>
        /// Turns the three-state approval into text: true gives "true", false gives "false", and
        /// null gives "". Null covers both a tuple with no approval state and Values being null.
        /// </summary>
        string GetApprovedValue(bool? approved)
        {
            if (approved == true)
            {
                return "true";
            }
            else if (approved == false)
            {
                return "false";
            }
            else
            {
                return "";
            }
        }
        #region Unit

        /// <summary>
        /// Angle Unit.
        /// </summary>
        public static readonly DependencyProperty UnitProperty =
            DependencyProperty.Register("Unit", typeof(AngleUnit), typeof(TwinSteerContainer),
                new PropertyMetadata(AngleUnit.MillimetersPerMeters, UnitChanged));
        /// <summary>
        /// Angle unit.
        /// </summary>
        public AngleUnit Unit
        {
            get
            {
                return (AngleUnit)this.GetValue(UnitProperty);
            }
            set
            {
                this.SetValue(UnitProperty, value);
            }
        }
        #endregion////////

        /// <summary>
        /// A unit change re-sends all three values, so the page receives the new unit name together
        /// with the current numbers.
        /// </summary>
        static void UnitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TwinSteerContainer control = d as TwinSteerContainer;
            if (control != null)
            {
                control.UpdateValues();
            }
        }

        #region Values
        /// <summary>
        /// A value to show in graph.
        /// </summary>
        public static readonly DependencyProperty ValuesProperty =
            DependencyProperty.Register("Values", typeof(ValuesModel), typeof(TwinSteerContainer),
                new PropertyMetadata(null, ValueFirstPropertyChanged));

        /// <summary>
        /// A value to show.
        /// </summary>
        public ValuesModel Values
        {
            get
            {
                return (ValuesModel)this.GetValue(ValuesProperty);
            }

            set
            {
                this.SetValue(ValuesProperty, value);
            }
        }

        /// <summary>
        /// Pushes values only when the new value is a ValuesModel. Setting Values back to null is
        /// stored but sends nothing, so the page keeps the last numbers. ValuesModel does not
        /// override Equals, so changing First, Second or Delta on the stored instance raises no
        /// callback. Assign a new instance instead, such as ValuesModel.Clear, which builds a fresh
        /// one on every read.
        /// </summary>
        static void ValueFirstPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TwinSteerContainer control = d as TwinSteerContainer;
            if (control != null && e.NewValue is ValuesModel)
            {
                control.UpdateValues();
            }
        }

        #endregion////////
        #endregion////////

        #region Turn Wheels Angle
        #region TurnWheelsAngle
        /// <summary>
        /// Turn wheels angle.
        /// </summary>
        public static readonly DependencyProperty TurnWheelsAngleProperty =
            DependencyProperty.Register("TurnWheelsAngle", typeof(double), typeof(TwinSteerContainer),
                new PropertyMetadata(double.NaN, TurnWheelsAngleChanged));

        /// <summary>
        /// Turn wheels angle.
        /// </summary>
        /// <value>Angle to turn the wheels; negative turns left.</value>
        public double TurnWheelsAngle
        {
            get
            {
                return (double)this.GetValue(TurnWheelsAngleProperty);
            }

            set
            {
                this.SetValue(TurnWheelsAngleProperty, value);
            }
        }
        #endregion////////

        /// <summary>
        /// Splits a signed angle into two non-negative magnitudes. Zero or positive goes to right,
        /// negative is negated into left, and the other side stays 0. For example, -3.5 sends (3.5,
        /// 0, axle) and 7 sends (0, 7, axle).
        /// </summary>
        void UpdateTurnWheelsAngle()
        {
            // NaN, the registered default, sends nothing, so the page keeps the wheels where they
            // last were.
            if (double.IsNaN(TurnWheelsAngle)) { return; }
            double left = 0, right = 0;
            if (TurnWheelsAngle >= 0)
            {
                right = TurnWheelsAngle;
            }
            else
            {
                left = - TurnWheelsAngle;
            }
            this.Dispatcher.Invoke(() =>
            {
                // Axle changes do not call this method, so the axle name sent here is whatever
                // Axle holds at the next angle change.
                HtmlContainer.ExecuteJavaScriptFunction("turnWheels", new object[] { left, right, axleString });
            });
        }

        static void TurnWheelsAngleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TwinSteerContainer control = d as TwinSteerContainer;
            if (control != null)
            {
                // Setting NaN still raises this callback, but UpdateTurnWheelsAngle returns before
                // calling the page.
                control.UpdateTurnWheelsAngle();
            }
        }
        #endregion////////


        #region Steering Wheel Angle
        #region SteerAngleConfig
        /// <summary>
        /// Steer angle chart config.
        /// </summary>
        public class SteerAngleConfiguration
        {
			/// <summary>
			/// Chart range.
			/// </summary>
            public double Range;
			/// <summary>
			/// Approved value range.
			/// </summary>
            public double ApprovedRange;
            /// <summary>
            /// Value matched zero position. If not zero match, mark this value.
            /// </summary>
            public double ZeroPoint;
        }

        /// <summary>
        /// Steer angle start config.
        /// </summary>
        public static readonly DependencyProperty SteerAngleConfigProperty =
            DependencyProperty.Register("SteerAngleConfig", typeof(SteerAngleConfiguration), typeof(TwinSteerContainer),
                new PropertyMetadata(null, SteerAngleChanged));
        /// <summary>
        /// Steer angle start config.
        /// </summary>
        public SteerAngleConfiguration SteerAngleConfig
        {
            get
            {
                return (SteerAngleConfiguration)this.GetValue(SteerAngleConfigProperty);
            }

            set
            {
                this.SetValue(SteerAngleConfigProperty, value);
            }
        }
        #endregion////////

        #region SteerAngleValue
        /// <summary>
        /// Steer angle value.
        /// </summary>
        public static readonly DependencyProperty SteerAngleValueProperty =
            DependencyProperty.Register("SteerAngleValue", typeof(double), typeof(TwinSteerContainer),
                new PropertyMetadata(double.MinValue, SteerAngleChanged));

        /// <summary>
        /// Steer angle value.
        /// </summary>
        public double SteerAngleValue
        {
            get
            {
                return (double)this.GetValue(SteerAngleValueProperty);
            }

            set
            {
                this.SetValue(SteerAngleValueProperty, value);
            }
        }

        /// <summary>
        /// Needs both a value and a configuration. Once both are present, a change to either
        /// re-sends setSteerAngle(value, range, approved range, zero point). Fields changed on the
        /// stored configuration object reach the page only with the next value change or a new
        /// configuration instance.
        /// </summary>
        void UpdateSteerAngle()
        {
            // double.MinValue, the registered default, marks the value as unset, so that exact
            // number is never sent. A null configuration also skips the call.
            if (SteerAngleValue == double.MinValue || SteerAngleConfig == null) { return; }

            // Range, ApprovedRange and ZeroPoint are read inside the dispatcher body, so the
            // values sent are those held when the body runs.
            this.Dispatcher.Invoke(() =>
            {
                HtmlContainer.ExecuteJavaScriptFunction("setSteerAngle", new object[] {
                    SteerAngleValue,
                    SteerAngleConfig.Range,
                    SteerAngleConfig.ApprovedRange,
                    SteerAngleConfig.ZeroPoint});
            });
        }

        /// <summary>
        /// Registered for both SteerAngleConfig and SteerAngleValue, so either can be set first;
        /// nothing is sent until the second one arrives.
        /// </summary>
        static void SteerAngleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TwinSteerContainer control = d as TwinSteerContainer;
            if (control != null)
            {
                control.UpdateSteerAngle();
            }
        }
        #endregion////////
        #endregion////////
    }
}
