/*
 * Drives an HTML max-turn animation from WPF. Outside the designer the constructor loads the page,
 * and the dependency properties push their state into it by calling JavaScript functions. Scene
 * and Axle changes, and the control becoming visible, go through UpdateScene, which calls
 * showMaxturn with a scene name and an axle name. LeftValue, RightValue, IsLeft, LeftColor and
 * RightColor changes go through UpdateValue, which calls turnWheels with both angles, the axle
 * name, both colors and a wheel selection. Both paths run on the control's dispatcher and share
 * AxleTypeString, so an Axle change alone reaches showMaxturn but reaches turnWheels only with the
 * next value change.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CALVENIA.itrack2.ResourcePlayers
{
    /// <summary>
    /// Interaction logic for MaxTurnContainer.xaml
    /// </summary>
    public partial class MaxTurnContainer : UserControl
    {
        /// <summary>
        /// Max Turn scenes.
        /// </summary>
        public enum SceneEnum
        {
            /// <summary>
            /// None sends nothing to the page, so the page keeps whatever it showed last. Jack and
            /// Adjust are sent as "jack" and "adjust".
            /// </summary>
            None, Jack, Adjust
        }
        /// <summary>
        /// Max Turn scenes default constructor.
        /// </summary>
        public MaxTurnContainer()
        {
            InitializeComponent();

            // In the designer the page is never loaded and the visibility handler is never
            // attached.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // The resource assembly, Url and WaitFor are all assigned before LoadHtml, which
                // is called last.
                HtmlContainer.ResourceAssembly = System.Reflection.Assembly.GetAssembly(typeof(TurnAnglesContainer));
                HtmlContainer.Url = "Html/MaxTurn/MaxTurn.html";
                HtmlContainer.WaitFor = WPFUtilities.HtmlContainer.HtmlContainer.LoadedEvents.CREATEJS_FRAMEWORK_READY;
                // The handler is attached here so that every later show of the control re-sends
                // the current scene.
                this.IsVisibleChanged += VisibilityChanged;
                HtmlContainer.LoadHtml();
            }
        }

        void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only becoming visible triggers a refresh, and only the scene is re-sent. Wheel
            // angles and colors go to the page again only when one of the value properties
            // changes.
            if ((bool)e.NewValue)
            {
                UpdateScene();
            }
        }

        /// <summary>
        /// Maps the axle to the name the page expects. DriveTag and Tag become "tag"; every other
        /// axle type, including the default Steering, becomes "steering".
        /// </summary>
        string AxleTypeString(HomeBase.cs.AxleTypes type)
        {
            switch (type)
            {
                case HomeBase.cs.AxleTypes.DriveTag:
                case HomeBase.cs.AxleTypes.Tag:
                    return "tag";
                default:
                    return "steering";
            }
        }
        /// <summary>
        /// Sends the current scene as showMaxturn(sceneName, axle). For example, Scene Adjust with
        /// Axle Tag sends "adjust", "tag".
        /// </summary>
        void UpdateScene()
        {
            // Dispatcher.Invoke runs the body synchronously on the control's UI thread, so a
            // caller on another thread blocks until the page call returns.
            this.Dispatcher.Invoke(() =>
            {
                switch (Scene)
                {
                    case SceneEnum.Jack:
                        HtmlContainer.ExecuteJavaScriptFunction("showMaxturn", new string[]{
                        "jack",
                        AxleTypeString(Axle)});
                        break;
                    case SceneEnum.Adjust:
                        HtmlContainer.ExecuteJavaScriptFunction("showMaxturn", new string[] {
                        "adjust",
                        AxleTypeString(Axle)});
                        break;
                    case SceneEnum.None:
                        break;
                }
            });
        }


        #region Scene
        /// <summary>
        /// Scene for CG.
        /// </summary>
        public static readonly DependencyProperty SceneProperty =
            DependencyProperty.Register("Scene", typeof(SceneEnum), typeof(MaxTurnContainer),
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
            DependencyProperty.Register("Axle", typeof(HomeBase.cs.AxleTypes), typeof(MaxTurnContainer),
                new PropertyMetadata(HomeBase.cs.AxleTypes.Steering,
                    new PropertyChangedCallback(SceneChanged)));

        /// <summary>
        /// Axle to show.
        /// </summary>
        /// <value>An axle to show.</value>
        public HomeBase.cs.AxleTypes Axle
        {
            get
            {
                return (HomeBase.cs.AxleTypes)this.GetValue(AxleProperty);
            }

            set
            {
                this.SetValue(AxleProperty, value);
            }
        }
        #endregion////////

        /// <summary>
        /// Shared by Scene and Axle. WPF calls it only when the stored value actually changes, so
        /// setting the same scene again does not re-send it.
        /// </summary>
        static void SceneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MaxTurnContainer control = d as MaxTurnContainer;
            if (control != null)
            {
                control.UpdateScene();
            }
        }

        #region Values
        /// <summary>
        /// Builds one turnWheels call from every value property at once, so a change to any one of
        /// them re-sends all six arguments.
        /// </summary>
        void UpdateValue()
        {
            this.Dispatcher.Invoke(() =>
            {
                string turntype = string.Empty;
                //Left valueとRight valueの値が両方入力されていない場合は、左右のホイール表示となる。
                //	例）車両捻じれ確認時、左右差確認時
                if (double.IsNaN(LeftValue) && double.IsNaN(RightValue) )
                {
                    // Example: with both angles at their NaN default, "both" is sent whatever
                    // IsLeft holds.
                    turntype = "both";
                }
                else
                {
                    // When at least one angle is set, IsLeft picks the wheel: true gives "left"
                    // and false gives "right". For example, LeftValue 12.5 with RightValue NaN and
                    // IsLeft true sends "left". The two checks cover both bool values, so turntype
                    // is never left empty here.
                    if (IsLeft.Equals(true)) turntype = "left";
                    if (IsLeft.Equals(false)) turntype = "right";
                }


                // Angles are sent through double.ToString, so an unset side arrives as the text
                // NaN and the number format follows the current culture. A null color is replaced
                // by "black", the same as the registered default.
                HtmlContainer.ExecuteJavaScriptFunction("turnWheels", new string[] {
                    LeftValue.ToString(),
                    RightValue.ToString(),
                    AxleTypeString(Axle),
                    LeftColor?? "black",
                    RightColor?? "black",
                    turntype});
                    
            });
        }
        #region LeftValue
        /// <summary>
        /// Value to show turn angle in MaxTurn CG.
        /// </summary>
        public static readonly DependencyProperty LeftValueProperty =
            DependencyProperty.Register("LeftValue", typeof(double), typeof(MaxTurnContainer),
                new PropertyMetadata(double.NaN, ValueChanged));
        /// <summary>
        /// Value to show turn angle in MaxTurn CG.
        /// </summary>
        public double LeftValue
        {
            get
            {
                return (double)this.GetValue(LeftValueProperty);
            }

            set
            {
                this.SetValue(LeftValueProperty, value);
            }
        }
        #endregion////////

        #region IsLeft
        /// <summary>
        /// IsLeft to show which value is updating.
        /// </summary>
        public static readonly DependencyProperty IsLeftProperty =
            DependencyProperty.Register("IsLeft", typeof(bool), typeof(MaxTurnContainer),
                new PropertyMetadata(true, ValueChanged));
        /// <summary>
        /// IsLeft to show which value is updating.
        /// </summary>
        public bool IsLeft
        {
            get
            {
                return (bool)this.GetValue(IsLeftProperty);
            }

            set
            {
                this.SetValue(IsLeftProperty, value);
            }
        }
        #endregion////////

        #region RightValue
        /// <summary>
        /// Value to show turn angle in MaxTurn CG.
        /// </summary>
        public static readonly DependencyProperty RightValueProperty =
            DependencyProperty.Register("RightValue", typeof(double), typeof(MaxTurnContainer),
                new PropertyMetadata(double.NaN, ValueChanged));
        /// <summary>
        /// Value to show turn angle in MaxTurn CG.
        /// </summary>
        public double RightValue
        {
            get
            {
                return (double)this.GetValue(RightValueProperty);
            }

            set
            {
                this.SetValue(RightValueProperty, value);
            }
        }
        #endregion////////

        #region LeftColor
        /// <summary>
        /// Colors are passed to the page as plain text, with "black" as the default. An explicit
        /// null is also sent as "black" by UpdateValue.
        /// </summary>
        public static readonly DependencyProperty LeftColorProperty =
            DependencyProperty.Register("LeftColor", typeof(string), typeof(MaxTurnContainer),
                new PropertyMetadata("black", ValueChanged));

        /// <summary>
        /// Color of the left max turn value.
        /// </summary>
        public string LeftColor
        {
            get
            {
                return (string)this.GetValue(LeftColorProperty);
            }
            set
            {
                this.SetValue(LeftColorProperty, value);
            }
        }
        #endregion////////

        #region RightColor
        public static readonly DependencyProperty RightColorProperty =
            DependencyProperty.Register("RightColor", typeof(string), typeof(MaxTurnContainer),
                new PropertyMetadata("black", ValueChanged));

        /// <summary>
        /// Behaves like LeftColor for the right wheel, with the same default and the same null
        /// fallback.
        /// </summary>
        public string RightColor
        {
            get
            {
                return (string)this.GetValue(RightColorProperty);
            }

            set
            {
                this.SetValue(RightColorProperty, value);
            }
        }
        #endregion////////

        /// <summary>
        /// Shared by all five value properties. It only forwards to UpdateValue, whose own Invoke
        /// runs inline because this outer Invoke is already on the UI thread.
        /// </summary>
        static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MaxTurnContainer control = d as MaxTurnContainer;
            if (control != null)
            {
                control.Dispatcher.Invoke(() =>
                {
                    control.UpdateValue();
                });

            }
        }
        #endregion////////
    }
}
