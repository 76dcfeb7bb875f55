/*
 * Hosts an embedded HTML page for a turn-angle procedure and drives it by calling named JavaScript
 * functions whenever a dependency property changes. Scene, Axle and Side share one callback that
 * resends the whole scene through Update. Update also runs each time the control becomes visible,
 * so the page is brought back in line with the current scene. Indicator, TurnWheels and the
 * Value/ValueApproved pair each push their own function call. Every call is wrapped in
 * Dispatcher.Invoke so it runs on the control's thread, and the page itself is loaded only outside
 * the designer.
 */
using System;
using System.ComponentModel;
using System.Reflection;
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
        /// <summary>
        /// Scenes the page can show. None has no case in Update, so selecting it sends nothing;
        /// Reset sends an empty scene name.
        /// </summary>
        public enum SceneEnum
        {
            None,
            Jack,
            TurnPlates,
            Straight,
            Left20,
            MaxLeft,
            Right20,
            MaxRight,

            Adjust,
            Reset
        }


        /// <summary>
        /// Update sends "tag" only for Tag; None and Steering both become "steering".
        /// </summary>
        public enum AxleType
        {
            None,
            Steering,
            Tag
        }

        /// <summary>
        /// Only Right yields "right" for the Straight scene; None and Left both yield "left".
        /// </summary>
        public enum SideEnum
        {
            None,
            Left,
            Right
        }

        #region SCENE
        /// <summary>
        /// Defaults are Scene None, Axle Steering and Side Left. All three register SceneChanged,
        /// so a change to any of them resends the whole scene. WPF calls the callback only when the
        /// stored value actually differs, so setting the same value again sends nothing.
        /// </summary>
        public static readonly DependencyProperty SceneProperty = DependencyProperty.Register("Scene", typeof(SceneEnum), typeof(TurnAnglesContainer), new PropertyMetadata(SceneEnum.None, SceneChanged));

        public static readonly DependencyProperty AxleProperty = DependencyProperty.Register("Axle", typeof(AxleType), typeof(TurnAnglesContainer), new PropertyMetadata(AxleType.Steering, SceneChanged));

        public static readonly DependencyProperty SideProperty = DependencyProperty.Register("Side", typeof(SideEnum), typeof(TurnAnglesContainer), new PropertyMetadata(SideEnum.Left, SceneChanged));

        public TurnAnglesContainer()
        {
            InitializeComponent();
            // Page setup and loading happen only outside the designer. ResourceAssembly and Url
            // are set before LoadHtml, which here waits for the page's load event.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(TurnAnglesContainer));
                HtmlContainer.Url = "Html/TurnAngles/Turn angles.html";
                HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.PAGE_LOAD;
                // Subscribed before loading so that a later show replays the current scene.
                IsVisibleChanged += VisibilityChanged;
                HtmlContainer.LoadHtml();
            }
        }
        /// <summary>
        /// Replays the scene only when the control turns visible, for example after Scene changed
        /// while it was hidden; hiding sends nothing. Indicator, wheel and value states are not
        /// replayed here.
        /// </summary>
        private void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                Update();
            }
        }

        private void Update()
        {
            // Invoke runs the delegate on the control's dispatcher thread and blocks the caller
            // until it finishes, so property changes made from other threads still reach the page
            // in order.
            this.Dispatcher.Invoke(new Action(() =>
           {
               // Axle and Side are read at send time. For example, Scene Straight with Axle Tag
               // and Side Right sends ("straight", "tag", "right").
               string axle = "steering";
               if (Axle == AxleType.Tag)
                   axle = "tag";

               switch (Scene)
               {
                   // Jack and TurnPlates send only the scene name; axle and side are ignored.
                   case SceneEnum.Jack:
                       HtmlContainer.ExecuteJavaScriptFunction("showTurnangles", "jack");
                       break;

                   case SceneEnum.TurnPlates:
                       HtmlContainer.ExecuteJavaScriptFunction("showTurnangles", "onfloor");
                       break;

                   case SceneEnum.Straight:
                       HtmlContainer.ExecuteJavaScriptFunction("showTurnangles", "straight", axle, Side == SideEnum.Right ? "right" : "left");
                       break;

                   // The turn scenes send the axle but no side.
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

                   // Reset passes an empty scene name rather than leaving the argument out.
                   case SceneEnum.Reset:
                       HtmlContainer.ExecuteJavaScriptFunction("showTurnangles", "");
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

        /// <summary>
        /// Shared callback for Scene, Axle and Side. It ignores e, rereads all three properties
        /// through Update, and does nothing if d is not this control type.
        /// </summary>
        private static void SceneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TurnAnglesContainer owner = d as TurnAnglesContainer;
            if (owner != null)
                owner.Update();
        }
        #endregion

        #region TurnIndicator
        /// <summary>
        /// Indicator states; None has no case in IndicatorChanged and sends nothing.
        /// </summary>
        public enum IndicatorEnum
        {
            None,
            Left_Off,
            Left_On,
            Right_Off,
            Right_On,
            Hide
        }

        /// <summary>
        /// With the default of None, nothing is sent until a real state is set.
        /// </summary>
        public static readonly DependencyProperty IndicatorProperty = DependencyProperty.Register("Indicator", typeof(IndicatorEnum), typeof(TurnAnglesContainer), new PropertyMetadata(IndicatorEnum.None, IndicatorChanged));

        public IndicatorEnum Indicator
        {
            get => (IndicatorEnum)GetValue(IndicatorProperty);
            set => SetValue(IndicatorProperty, value);
        }

        /// <summary>
        /// Maps the new state to setGreenIndicator(side, on, hide) using string flags. For example,
        /// Right_On sends ("right", "true", "false") and Hide sends ("", "", "true"). Only the new
        /// value is used, independent of Scene.
        /// </summary>
        private static void IndicatorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TurnAnglesContainer control = d as TurnAnglesContainer;
            if (control != null)
            {
                control.Dispatcher.Invoke(new Action(() =>
                {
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
                }));
            }
        }

        #endregion

        #region TurnWheels
        /// <summary>
        /// Registered with the value-tuple type and a default of (0, 0). Tuples compare by value,
        /// so assigning an equal pair does not fire the callback.
        /// </summary>
        public static readonly DependencyProperty TurnWheelsProperty = DependencyProperty.Register("TurnWheels", typeof((int, int)), typeof(TurnAnglesContainer), new PropertyMetadata((0,0), TurnWheelsChanged));

        public (int left, int right) TurnWheels
        {
            get => ((int, int))GetValue(TurnWheelsProperty);
            set => SetValue(TurnWheelsProperty, value);
        }

        /// <summary>
        /// Sends both angles as strings; for example (15, -3) becomes turnWheels("15", "-3").
        /// </summary>
        private static void TurnWheelsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TurnAnglesContainer control = d as TurnAnglesContainer;
            if (control != null)
            {
                control.Dispatcher.Invoke(new Action(() =>
                {
                    (int left, int right) newValue = ((int, int))e.NewValue;
                    control.HtmlContainer.ExecuteJavaScriptFunction("turnWheels", newValue.left.ToString(), newValue.right.ToString());
                }));
            }
        }


        #endregion

        #region Value

        /// <summary>
        /// ValueApproved and Value both register ValueChanged, so changing either one sends both.
        /// </summary>
        public static readonly DependencyProperty ValueApprovedProperty = DependencyProperty.Register("ValueApproved", typeof(bool), typeof(TurnAnglesContainer), new PropertyMetadata(false, ValueChanged));

        public bool ValueApproved
        {
            get => (bool)GetValue(ValueApprovedProperty);
            set => SetValue(ValueApprovedProperty, value);
        }



        /// <summary>
        /// The NaN default marks that there is no value yet; the callback still forwards it.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(double), typeof(TurnAnglesContainer), new PropertyMetadata(double.NaN, ValueChanged));

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        /// <summary>
        /// Reads the current Value and ValueApproved rather than e.NewValue, which is why one
        /// callback can serve both properties. For NaN the approval flag is forced to "false"
        /// whatever ValueApproved holds: Value 2.5 with approval sends (2.5, "true"), while NaN
        /// with approval sends (NaN, "false"). The number is passed as a double, not a string.
        /// </summary>
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TurnAnglesContainer control = d as TurnAnglesContainer;
            if (control != null)
            {
                control.Dispatcher.Invoke(new Action(() =>
                {
                    if (!Double.IsNaN(control.Value))
                    {
                        control.HtmlContainer.ExecuteJavaScriptFunction("setValue", control.Value, control.ValueApproved ? "true" : "false");
                    }
                    else
                    {
                        control.HtmlContainer.ExecuteJavaScriptFunction("setValue", control.Value, "false");
                    }
                }));
            }
        }

        #endregion

    }
}
