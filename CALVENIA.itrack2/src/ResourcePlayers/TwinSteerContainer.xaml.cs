/*
 * Hosts an embedded HTML page for a twin-steer procedure and keeps it in step with several
 * dependency properties by calling its JavaScript functions. Scene, Axle and Side share
 * SceneChanged and are resent together by Update, which also runs when the control becomes
 * visible. Measured values and their unit go through UpdateValues, and the wheel angle goes
 * through UpdateTurnWheelsAngle. The steering-angle gauge goes through UpdateSteerAngle, which
 * waits until both its value and its configuration are set. Each send is marshalled onto the
 * control's thread with Dispatcher.Invoke.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.WPFUtilities.HtmlContainer;
using CALVENIA.Math;
using System.Reflection;
using System.ComponentModel;

namespace CALVENIA.itrack2.ResourcePlayers
{
    /// <summary>
    /// Interaction logic for TwinSteerContainer.xaml
    /// </summary>
    public partial class TwinSteerContainer : UserControl
    {
        /// <summary>
        /// None is declared last here and is the registered default. Update has no case for it, so
        /// nothing is sent until another scene is chosen.
        /// </summary>
        public enum SceneEnum
        {
            TurnPlates,
            Bargraph,
            Steerangle,
            SteerangleTurn,
            SteerangleHold,
            None
        }

        public enum AxleType
        {
            None,
            Steering,
            Tag
        }

        public enum SideEnum
        {
            None,
            Left,
            Right
        }

        #region Scene
        /// <summary>
        /// Scene, Axle and Side share SceneChanged, so changing any of them resends the whole
        /// scene. An Axle change does not resend the wheel angle, even though turnWheels carries
        /// the axle.
        /// </summary>
        public static readonly DependencyProperty SceneProperty = DependencyProperty.Register("Scene", typeof(SceneEnum), typeof(TwinSteerContainer), new PropertyMetadata(SceneEnum.None, SceneChanged));

        public static readonly DependencyProperty AxleProperty = DependencyProperty.Register("Axle", typeof(AxleType), typeof(TwinSteerContainer), new PropertyMetadata(AxleType.Steering, SceneChanged));

        public static readonly DependencyProperty SideProperty = DependencyProperty.Register("Side", typeof(SideEnum), typeof(TwinSteerContainer), new PropertyMetadata(SideEnum.Left, SceneChanged));

        public TwinSteerContainer()
        {
            InitializeComponent();
            // The page is configured and loaded only outside the designer, with the resource
            // settings applied before LoadHtml.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(TwinSteerContainer));
                HtmlContainer.Url = "Html/Twinsteer/Twinsteer play.html";
                HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.PAGE_LOAD;
                IsVisibleChanged += VisibilityChanged;
                HtmlContainer.LoadHtml();
            }
        }

        /// <summary>
        /// Only the scene is replayed when the control becomes visible. Values, wheel angle and
        /// steer angle are resent only when their own properties change.
        /// </summary>
        private void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                Update();
            }
        }

        /// <summary>
        /// Returns "tag" for Tag; None and Steering both give "steering".
        /// </summary>
        private string axleString
        {
            get
            {
                if (Axle == AxleType.Tag)
                {
                    return "tag";
                }
                return "steering";
            }
        }

        /// <summary>
        /// Returns "rightsteered" only for Right; None and Left give "leftsteered".
        /// </summary>
        private string sideString
        {
            get
            {
                return Side == SideEnum.Right ? "rightsteered" : "leftsteered";
            }
        }

        /// <summary>
        /// Builds the showSequence call for the current scene. The three steer-angle scenes send
        /// the same sequence with an empty middle argument. They differ only in the steeringWheel
        /// command sent afterwards.
        /// </summary>
        private void Update()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {

                switch (Scene)
                {
                    case SceneEnum.Bargraph:
                        HtmlContainer.ExecuteJavaScriptFunction("showSequence", "bargraphs", sideString);
                        break;

                    case SceneEnum.Steerangle:
                        HtmlContainer.ExecuteJavaScriptFunction("showSequence", "steerangle", "", axleString);
                        HtmlContainer.ExecuteJavaScriptFunction("steeringWheel", "hide");
                        break;

                    case SceneEnum.SteerangleTurn:
                        HtmlContainer.ExecuteJavaScriptFunction("showSequence", "steerangle", "", axleString);
                        HtmlContainer.ExecuteJavaScriptFunction("steeringWheel", "turn");
                        break;

                    case SceneEnum.SteerangleHold:
                        HtmlContainer.ExecuteJavaScriptFunction("showSequence", "steerangle", "", axleString);
                        HtmlContainer.ExecuteJavaScriptFunction("steeringWheel", "hold");
                        break;

                    // Tag axles prefix the side string; for example, Axle Tag with Side Right
                    // sends "tag_rightsteered". Any other axle sends the plain side string.
                    case SceneEnum.TurnPlates:
                        if (Axle == AxleType.Tag)
                        {
                            HtmlContainer.ExecuteJavaScriptFunction("showSequence", "turnplates", "tag_" + sideString);
                        }
                        else
                        {
                            HtmlContainer.ExecuteJavaScriptFunction("showSequence", "turnplates", sideString);
                        }
                        break;



                }
            }));
        }

        public SceneEnum Scene
        {
            get => (SceneEnum)GetValue(SceneProperty);
            set => SetValue(SceneProperty, value);
        }

        public AxleType Axle
        {
            get => (AxleType)GetValue(AxleProperty);
            set => SetValue(AxleProperty, value);
        }

        public SideEnum Side
        {
            get => (SideEnum)GetValue(SideProperty);
            set => SetValue(SideProperty, value);
        }

        private static void SceneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TwinSteerContainer owner = d as TwinSteerContainer;
            if (owner != null)
                owner.Update();
        }

        #endregion

        #region Values
        /// <summary>
        /// Holds three readings, each a value paired with an approval flag, where null means no
        /// verdict and is sent as an empty string. Clear returns a fresh instance with NaN values
        /// and false flags, so assigning it triggers an update.
        /// </summary>
        public class ValuesModel
        {
            public (double, bool?) First;
            public (double, bool?) Second;
            public (double, bool?) Delta;

            public static ValuesModel Clear
            {
                get => new ValuesModel { First = (double.NaN, false), Second = (double.NaN, false), Delta = (double.NaN, false) };
            }
        }

        /// <summary>
        /// DecimalDegree and DegreeMinutes map to their own names. Every other unit, including the
        /// default MilimeterPerMeter, maps to "mm_per_m".
        /// </summary>
        private string UnitString
        {
            get => Unit == AngleUnit.DecimalDegree ? "decimal_degrees" : (Unit == AngleUnit.DegreeMinutes ? "degrees_minutes" : "mm_per_m");
        }

        /// <summary>
        /// Sends first, second and delta in that order, each with its approval string and the
        /// current unit. When Values is null, the null-conditional reads yield null numbers and
        /// null flags. Each call then gets a null value and an empty approval string.
        /// </summary>
        private void UpdateValues()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {

                HtmlContainer.ExecuteJavaScriptFunction("setValue", "first", Values?.First.Item1, GetApprovedValue(Values?.First.Item2), UnitString);
                HtmlContainer.ExecuteJavaScriptFunction("setValue", "second", Values?.Second.Item1, GetApprovedValue(Values?.Second.Item2), UnitString);
                HtmlContainer.ExecuteJavaScriptFunction("setValue", "delta", Values?.Delta.Item1, GetApprovedValue(Values?.Delta.Item2), UnitString);
            }));
        }

        /// <summary>
        /// Three-way mapping: true becomes "true", false becomes "false", and null becomes "".
        /// </summary>
        private string GetApprovedValue(bool? approved)
        {
            if (approved == true)
            {
                return "true";
            }
            else if (approved != null)
            {
                return "false";
            }
            return "";
        }



        #endregion


        #region Unit
        /// <summary>
        /// Changing the unit resends all three readings in the new unit, even when Values is null.
        /// </summary>
        public static readonly DependencyProperty UnitProperty = DependencyProperty.Register("Unit", typeof(AngleUnit), typeof(TwinSteerContainer), new PropertyMetadata(AngleUnit.MilimeterPerMeter, UnitChanged));

        public AngleUnit Unit
        {
            get => (AngleUnit)GetValue(UnitProperty);
            set => SetValue(UnitProperty, value);
        }

        private static void UnitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TwinSteerContainer owner = d as TwinSteerContainer;
            if (owner != null)
                owner.UpdateValues();
        }

        #endregion

        #region Values
        /// <summary>
        /// Values is a reference type, so WPF fires the callback only when a different instance is
        /// assigned. Changing fields of the current instance sends nothing.
        /// </summary>
        public static readonly DependencyProperty ValuesProperty = DependencyProperty.Register("Values", typeof(ValuesModel), typeof(TwinSteerContainer), new PropertyMetadata(null, ValueFirstPropertyChanged));

        public ValuesModel Values
        {
            get => (ValuesModel)GetValue(ValuesProperty);
            set => SetValue(ValuesProperty, value);
        }

        /// <summary>
        /// Setting Values to null sends nothing, because the type check fails for null; only a new
        /// ValuesModel triggers UpdateValues.
        /// </summary>
        private static void ValueFirstPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TwinSteerContainer owner = d as TwinSteerContainer;
            if (owner != null && e.NewValue is ValuesModel)
                owner.UpdateValues();
        }
        #endregion

        #region Wheel angle

        /// <summary>
        /// The NaN default means there is no angle; UpdateTurnWheelsAngle skips NaN.
        /// </summary>
        public static readonly DependencyProperty TurnWheelsAngleProperty = DependencyProperty.Register("TurnWheelsAngle", typeof(double), typeof(TwinSteerContainer), new PropertyMetadata(double.NaN, TurnWheelsAngleChanged));

        /// <summary>
        /// Splits one signed angle into two non-negative ones. Zero or above goes to the right
        /// wheel, and a negative angle goes to the left as its magnitude. For example, -12.5 sends
        /// (12.5, 0) and 8 sends (0, 8). The axle string is read inside the dispatched action.
        /// </summary>
        private void UpdateTurnWheelsAngle()
        {
            if (double.IsNaN(TurnWheelsAngle))
                return;
            double leftAngle = 0;
            double rightAngle = 0;

            if (TurnWheelsAngle >= 0)
            {
                rightAngle = TurnWheelsAngle;
            }
            else
            {
                leftAngle = -TurnWheelsAngle;
            }

            this.Dispatcher.Invoke(new Action(() =>
            {
                HtmlContainer.ExecuteJavaScriptFunction("turnWheels", leftAngle, rightAngle, axleString);
            }));
        }

        public double TurnWheelsAngle
        {
            get => (double)GetValue(TurnWheelsAngleProperty);
            set => SetValue(TurnWheelsAngleProperty, value);
        }

        private static void TurnWheelsAngleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TwinSteerContainer owner = d as TwinSteerContainer;
            if (owner != null)
                owner.UpdateTurnWheelsAngle();
        }

        #endregion

        #region SteerAngle

        /// <summary>
        /// Config and value share SteerAngleChanged, so whichever is set second triggers the first
        /// send.
        /// </summary>
        public static readonly DependencyProperty SteerAngleConfigProperty = DependencyProperty.Register("SteerAngleConfig", typeof(SteerAngleConfiguration), typeof(TwinSteerContainer), new PropertyMetadata(null, SteerAngleChanged));

        /// <summary>
        /// double.MinValue is the default and marks the value as not yet set for UpdateSteerAngle.
        /// </summary>
        public static readonly DependencyProperty SteerAngleValueProperty = DependencyProperty.Register("SteerAngleValue", typeof(double), typeof(TwinSteerContainer), new PropertyMetadata(double.MinValue, SteerAngleChanged));

        /// <summary>
        /// Range, ApprovedRange and ZeroPoint are passed through to setSteerAngle after the value.
        /// Mutating these fields on an assigned instance triggers no update; only assigning a new
        /// instance does.
        /// </summary>
        public class SteerAngleConfiguration
        {
            public double Range;
            public double ApprovedRange;
            public double ZeroPoint;
        }

        /// <summary>
        /// Sends nothing until both a value and a configuration exist. After that, any change to
        /// either sends all four numbers.
        /// </summary>
        private void UpdateSteerAngle()
        {
            if (SteerAngleValue == double.MinValue || SteerAngleConfig == null)
                return;
            this.Dispatcher.Invoke(new Action(() =>
            {
                HtmlContainer.ExecuteJavaScriptFunction("setSteerAngle", SteerAngleValue, SteerAngleConfig.Range, SteerAngleConfig.ApprovedRange, SteerAngleConfig.ZeroPoint);
            }));
        }

        public SteerAngleConfiguration SteerAngleConfig
        {
            get => (SteerAngleConfiguration)GetValue(SteerAngleConfigProperty);
            set => SetValue(SteerAngleConfigProperty, value);
        }

        public double SteerAngleValue
        {
            get => (double)GetValue(SteerAngleValueProperty);
            set => SetValue(SteerAngleValueProperty, value);
        }

        /// <summary>
        /// Shared callback for the value and the configuration; it ignores e and rereads both.
        /// </summary>
        private static void SteerAngleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TwinSteerContainer owner = d as TwinSteerContainer;
            if (owner != null)
                owner.UpdateSteerAngle();
        }
        #endregion
    }
}
