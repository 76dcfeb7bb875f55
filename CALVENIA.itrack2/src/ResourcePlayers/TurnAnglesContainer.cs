/*
 * Shows an HTML turn-angle guide from this assembly's resources and drives it through dependency
 * properties, each mapped to a function on the page. Scene, Axle and Side share one callback, so
 * changing any of them, or the control becoming visible, runs Update and resends the current scene
 * through showTurnangles. Indicator, TurnWheels and the Value/ValueApproved pair each push their
 * own function call only when they change, and Update never replays them. Every script call goes
 * through the control's Dispatcher with Invoke, so the caller waits for it to finish.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.WPFUtilities.HtmlContainer;

namespace CALVENIA.itrack2.ResourcePlayers
{
    /// <summary>
    /// Interaction logic for TurnAnglesContainer.xaml
    /// </summary>
    public partial class TurnAnglesContainer : UserControl
    {
        public TurnAnglesContainer()
        {
            InitializeComponent();
            // Outside the designer only. In design mode the page is not loaded and no visibility
            // handler is attached.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                HtmlContainer.ResourceAssembly = System.Reflection.Assembly.GetAssembly(typeof(TurnAnglesContainer));
                HtmlContainer.Url = "Html/TurnAngles/Turn angles.html";
                HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.Complete;
                this.IsVisibleChanged += VisibilityChanged;
                HtmlContainer.LoadHtml();
            }
        }

        private void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the switch to visible replays the scene; hiding sends nothing.
            if ((bool)e.NewValue)
            {
                Update();
            }
        }

        private void Update()
        {
            this.Dispatcher.Invoke(() =>
            {
                // Any Axle other than Tag, including None, is sent as steering.
                string axle = "steering";
                if (this.Axle == AxleType.Tag)
                    axle = "tag";

                switch (this.Scene)
                {
                    // Jack sends no axle. Of all the scenes, only Straight also sends the side.
                    case SceneEnum.Jack:
                        HtmlContainer.ExecuteJavaScriptFunction("showTurnangles", "jack");
                        break;

                    case SceneEnum.Straight:
                        // Any Side other than Right falls back to left. For example, Scene
                        // Straight with Axle Tag and Side None sends showTurnangles("straight",
                        // "tag", "left").
                        HtmlContainer.ExecuteJavaScriptFunction("showTurnangles", "straight", axle, (Side == SideEnum.Right ? "right" : "left"));
                        break;

                    case SceneEnum.Left20:
                        HtmlContainer.ExecuteJavaScriptFunction("showTurnangles", "left20", axle);
                        break;

                    case SceneEnum.MaxLeft:
                        HtmlContainer.ExecuteJavaScriptFunction("showTurnangles", "leftmax", axle);
                        break;

                    case SceneEnum.MaxRight:
                        HtmlContainer.ExecuteJavaScriptFunction("showTurnangles", "rightmax", axle);
                        break;

                    case SceneEnum.Right20:
                        HtmlContainer.ExecuteJavaScriptFunction("showTurnangles", "right20", axle);
                        break;

                    case SceneEnum.Adjust:
                        HtmlContainer.ExecuteJavaScriptFunction("showTurnangles", "adjust", axle);
                        break;

                    case SceneEnum.Reset:
                        // Reset sends an empty scene name. Scene None has no case, so setting it
                        // sends nothing.
                        HtmlContainer.ExecuteJavaScriptFunction("showTurnangles", "");
                        break;
                }
            });
        }

        public enum SceneEnum
        {
            None,
            Jack,
            Straight,
            Left20,
            MaxLeft,
            Right20,
            MaxRight,
            Adjust,
            Reset
        }

        public SceneEnum Scene
        {
            get => (SceneEnum)GetValue(SceneProperty);
            set => SetValue(SceneProperty, value);
        }

        public static readonly DependencyProperty SceneProperty = DependencyProperty.Register("Scene", typeof(SceneEnum), typeof(TurnAnglesContainer), new PropertyMetadata(SceneEnum.None, SceneChanged));

        public enum AxleType
        {
            None,
            Steering,
            Tag
        }

        public AxleType Axle
        {
            get => (AxleType)GetValue(AxleProperty);
            set => SetValue(AxleProperty, value);
        }

        /// <summary>
        /// The default is Steering, and the shared SceneChanged callback means a change of Axle
        /// resends the current scene with the new axle name.
        /// </summary>
        public static readonly DependencyProperty AxleProperty = DependencyProperty.Register("Axle", typeof(AxleType), typeof(TurnAnglesContainer), new PropertyMetadata(AxleType.Steering, SceneChanged));

        public enum SideEnum
        {
            None,
            Left,
            Right
        }

        public SideEnum Side
        {
            get => (SideEnum)GetValue(SideProperty);
            set => SetValue(SideProperty, value);
        }

        /// <summary>
        /// Defaults to Left, which matches the fallback in Update, so the page receives left until
        /// Right is set.
        /// </summary>
        public static readonly DependencyProperty SideProperty = DependencyProperty.Register("Side", typeof(SideEnum), typeof(TurnAnglesContainer), new PropertyMetadata(SideEnum.Left, SceneChanged));

        /// <summary>
        /// Registered for Axle and Side as well as Scene, so all three lead to the same full
        /// Update.
        /// </summary>
        private static void SceneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TurnAnglesContainer tac)
            {
                tac.Update();
            }
        }

        public enum IndicatorEnum
        {
            None,
            Left_Off,
            Left_On,
            Right_Off,
            Right_On,
            Hide
        }

        public IndicatorEnum Indicator
        {
            get => (IndicatorEnum)GetValue(IndicatorProperty);
            set => SetValue(IndicatorProperty, value);
        }

        public static readonly DependencyProperty IndicatorProperty = DependencyProperty.Register("Indicator", typeof(IndicatorEnum), typeof(TurnAnglesContainer), new PropertyMetadata(IndicatorEnum.None, IndicatorChanged));

        /// <summary>
        /// Reads the new value from the event args rather than from the property. None has no case
        /// and sends nothing.
        /// </summary>
        private static void IndicatorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TurnAnglesContainer control)
            {
                control.Dispatcher.Invoke(() =>
                {
                    // The third argument is "true" only for Hide, which sends empty side and state
                    // strings. Each other case passes the side and whether it is on, as in
                    // setGreenIndicator("left", "true", "false") for Left_On.
                    switch ((IndicatorEnum)e.NewValue)
                    {
                        case IndicatorEnum.Left_Off:
                            control.HtmlContainer.ExecuteJavaScriptFunction("setGreenIndicator", "left", "false", "false");
                            break;

                        case IndicatorEnum.Left_On:
                            control.HtmlContainer.ExecuteJavaScriptFunction("setGreenIndicator", "left", "true", "false");
                            break;

                        case IndicatorEnum.Right_Off:
                            control.HtmlContainer.ExecuteJavaScriptFunction("setGreenIndicator", "right", "false", "false");
                            break;

                        case IndicatorEnum.Right_On:
                            control.HtmlContainer.ExecuteJavaScriptFunction("setGreenIndicator", "right", "true", "false");
                            break;

                        case IndicatorEnum.Hide:
                            control.HtmlContainer.ExecuteJavaScriptFunction("setGreenIndicator", "", "", "true");
                            break;

                    }
                });
            }
        }

        /// <summary>
        /// A value tuple stored as a dependency property. Setting a tuple equal to the current one,
        /// such as (0, 0) at start, raises no change and sends nothing.
        /// </summary>
        public (int, int) TurnWheels
        {
            get => ((int, int))GetValue(TurnWheelsProperty);
            set => SetValue(TurnWheelsProperty, value);
        }

        public static readonly DependencyProperty TurnWheelsProperty = DependencyProperty.Register("TurnWheels", typeof((int, int)), typeof(TurnAnglesContainer), new PropertyMetadata((0, 0), TurnWheelsChanged));

        private static void TurnWheelsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TurnAnglesContainer control)
            {
                control.Dispatcher.Invoke(() =>
                {
                    var vals = ((int, int))e.NewValue;
                    // Each item is sent as a string, so (15, -3) becomes turnWheels("15", "-3").
                    control.HtmlContainer.ExecuteJavaScriptFunction("turnWheels", vals.Item1.ToString(), vals.Item2.ToString());
                });
            }
        }

        public bool ValueApproved
        {
            get => (bool)GetValue(ValueApprovedProperty);
            set => SetValue(ValueApprovedProperty, value);
        }

        /// <summary>
        /// Value and ValueApproved share ValueChanged, which reads both current properties, so
        /// setting either one resends the pair. Setting Value first and then ValueApproved
        /// therefore makes two calls.
        /// </summary>
        public static readonly DependencyProperty ValueApprovedProperty = DependencyProperty.Register("ValueApproved", typeof(bool), typeof(TurnAnglesContainer), new PropertyMetadata(false, ValueChanged));

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// The default is NaN, so until a number is set the page is told the value is not approved.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(TurnAnglesContainer), new PropertyMetadata(Double.NaN, ValueChanged));

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TurnAnglesContainer control)
            {
                control.Dispatcher.Invoke(() =>
                {
                    // A number is sent together with its approval flag. For example, Value 12.5
                    // with ValueApproved true gives setValue(12.5, "true").
                    if (!double.IsNaN(control.Value))
                    {
                        control.HtmlContainer.ExecuteJavaScriptFunction("setValue", control.Value, (control.ValueApproved ? "true" : "false"));
                    }
                    else
                    {
                        // NaN is still passed to the page, but always marked "false", whatever
                        // ValueApproved holds.
                        control.HtmlContainer.ExecuteJavaScriptFunction("setValue", control.Value, "false");
                    }
                });
            }
        }

    }
}
