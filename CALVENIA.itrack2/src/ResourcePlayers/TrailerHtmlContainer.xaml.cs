/*
 * Shows a trailer bar HTML page and keeps it in step with the Scene, Value and Arrow properties by
 * calling its JavaScript functions. Update sends the scene and then always follows with
 * UpdateAdjust, which sends the value, an OK flag and an arrow kind. The Value, IsOk and Arrow
 * callbacks call only UpdateAdjust. IsOk is derived from Arrow inside UpdateAdjust, so an IsOk set
 * from outside is replaced the next time the adjustment is sent. Becoming visible re-sends both
 * the scene and the adjustment.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.itrack2.ResourcePlayers
{
    /// <summary>
    /// Interaction logic for TrailerHtmlContainer.xaml
    /// </summary>
    public partial class TrailerHtmlContainer : UserControl
    {
        /// <summary>
        /// Arrow to show.
        /// </summary>
        public enum ArrowType
        {
            /// <summary>
            /// Up and Down show an arrow and mark the adjustment not OK. Hide removes the arrow and
            /// marks it OK (see UpdateAdjust).
            /// </summary>
            Up,
            Down,
            Hide
        }
        /// <summary>
        /// Scene Default
        /// </summary>
        public enum SceneEnum
        {
            /// <summary>
            /// None sends no showTrailerbar call, but the adjustment is still sent.
            /// </summary>
            None,
            Kingpin,
            Sight,
        }
        /// <summary>
        /// Default constructor
        /// </summary>
        public TrailerHtmlContainer()
        {
            InitializeComponent();
            // Outside the designer only: the page comes from this control's own assembly, and the
            // visibility handler is attached before LoadHtml.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                HtmlContainer.ResourceAssembly = System.Reflection.Assembly.GetAssembly(typeof(TrailerHtmlContainer));
                HtmlContainer.Url = "Html/Trailer/Trailer bar.html";
                HtmlContainer.WaitFor = WPFUtilities.HtmlContainer.HtmlContainer.LoadedEvents.CREATEJS_FRAMEWORK_READY;
                this.IsVisibleChanged += VisibilityChanged;
                HtmlContainer.LoadHtml();
            }
        }
        void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Each time the control becomes visible, the scene and the adjustment are both pushed
            // again. Becoming hidden does nothing.
            if ((bool)e.NewValue)
            {
                Update();
            }
        }


        #region Property

        #region Scene
        /// <summary>
        /// Scene for CG. Texts in CG depend on the scene.
        /// </summary>
        public static readonly DependencyProperty SceneProperty =
            DependencyProperty.Register("Scene", typeof(TrailerHtmlContainer.SceneEnum), typeof(TrailerHtmlContainer),
                new PropertyMetadata(TrailerHtmlContainer.SceneEnum.None,
                    new PropertyChangedCallback(SceneChanged)));

        /// <summary>
        /// Scene.
        /// </summary>
        /// <value>A Scene to show.</value>
        public TrailerHtmlContainer.SceneEnum Scene
        {
            get
            {
                return (TrailerHtmlContainer.SceneEnum)this.GetValue(SceneProperty);
            }

            set
            {
                this.SetValue(SceneProperty, value);
            }
        }

        /// <summary>
        /// Sends showTrailerbar with "kingpin" or "sight" for those scenes. None skips that call
        /// but still reaches UpdateAdjust, so the adjustment is refreshed for every scene.
        /// </summary>
        void Update()
        {
            // Runs synchronously on the UI thread, so the scene call always reaches the page
            // before the adjustment call.
            this.Dispatcher.Invoke(() =>
            {
                switch (Scene)
                {
                    case SceneEnum.Kingpin:
                        HtmlContainer.ExecuteJavaScriptFunction("showTrailerbar", new string[] { "kingpin" });
                        break;
                    case SceneEnum.Sight:
                        HtmlContainer.ExecuteJavaScriptFunction("showTrailerbar", new string[] { "sight" });
                        break;
                }
                UpdateAdjust();
            });
        }

        /// <summary>
        /// WPF raises this only when Scene actually changes to a different value.
        /// </summary>
        static void SceneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            TrailerHtmlContainer control = d as TrailerHtmlContainer;
            if (control != null)
            {
                control.Update();
            }
        }

        #endregion


        #region Value
        /// <summary>
        /// Picks the arrow text and the OK state from Arrow: Up and Down give "up" or "down" with
        /// IsOk false, and Hide gives "hide" with IsOk true. The default branch also catches any
        /// number cast to ArrowType that is outside the enum.
        /// </summary>
        void UpdateAdjust()
        {
            string showarrow;
            switch (Arrow)
            {
                case ArrowType.Down:
                    showarrow = "down";
                    // Writing IsOk raises IsOkPropertyChanged when the value differs, and that
                    // calls UpdateAdjust again before this call finishes. Example: Arrow goes from
                    // Hide to Up, so IsOk goes from true to false. The inner call finds IsOk
                    // already false and sends "up" once, and then this outer call sends it again.
                    IsOk = false;
                    break;
                case ArrowType.Up:
                    showarrow = "up";
                    IsOk = false;
                    break;
                case ArrowType.Hide:
                default:
                    showarrow = "hide";
                    IsOk = true;
                    break;
            }

            // Value is sent as it is, so its empty-string default reaches the page as an empty
            // first argument.
            this.Dispatcher.Invoke(() =>
            {
                HtmlContainer.ExecuteJavaScriptFunction("showAdjustment", new string[] {
                    Value,
                    IsOk  ?   "true" : "false",//A control bar got true or false.
                    showarrow,});//A kind of arrow.
            });
        }
        #region Value : string
        /// <summary>
        /// Value that player do show in a container.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(string), typeof(TrailerHtmlContainer),
                new PropertyMetadata(string.Empty, new PropertyChangedCallback(ValuePropertyChanged)));

        /// <summary>
        /// "Value" Property.
        /// </summary>
        /// <value>A string to show a value.</value>
        public string Value
        {
            // Value is never checked or formatted here; whatever text the caller sets is what the
            // page receives.
            get
            {
                return (string)this.GetValue(ValueProperty);
            }

            set
            {
                this.SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// Notify a value changed.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        static void ValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Any Value change re-sends the whole adjustment, including the current arrow and the
            // OK flag.
            TrailerHtmlContainer control = d as TrailerHtmlContainer;
            if (control != null)
            {
                control.UpdateAdjust();
            }
        }

        #endregion////////

        #region Value : bool
        /// <summary>
        /// Whether the adjustment is OK.
        /// </summary>
        public static readonly DependencyProperty IsOkProperty =
            DependencyProperty.Register("IsOk", typeof(bool),typeof(TrailerHtmlContainer),
                new PropertyMetadata(false, new PropertyChangedCallback(IsOkPropertyChanged)));

        /// <summary>
        /// "IsOk" Property.
        /// </summary>
        /// <value>Whether the adjustment is OK.</value>
        public bool IsOk
        {
            get
            {
                return (bool)this.GetValue(IsOkProperty);
            }

            set
            {
                this.SetValue(IsOkProperty, value);
            }
        }
        /// <summary>
        /// Notify a value changed.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        static void IsOkPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Reached both from outside setters and from UpdateAdjust itself. The nested call
            // stops because its own assignment of IsOk no longer changes the value.
            TrailerHtmlContainer control = d as TrailerHtmlContainer;
            if (control != null)
            {
                control.UpdateAdjust();
            }
        }
        #endregion////////

        #region Value : Arrow
        /// <summary>
        /// Arrow that player do show in a container.
        /// </summary>
        public static readonly DependencyProperty ArrowProperty =
            DependencyProperty.Register("Arrow", typeof(ArrowType), typeof(TrailerHtmlContainer),
                new PropertyMetadata(ArrowType.Hide, new PropertyChangedCallback(ArrowPropertyChanged)));

        /// <summary>
        /// "Arrow" Property.
        /// </summary>
        /// <value>An arrow to show.</value>
        public ArrowType Arrow
        {
            get
            {
                return (ArrowType)this.GetValue(ArrowProperty);
            }
            set
            {
                this.SetValue(ArrowProperty, value);
            }
        }
        /// <summary>
        /// Notify a value changed.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        static void ArrowPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // An Arrow change recomputes IsOk and re-sends the adjustment through UpdateAdjust.
            TrailerHtmlContainer control = d as TrailerHtmlContainer;
            if (control != null)
            {
                control.UpdateAdjust();
            }
        }
        #endregion////////
        #endregion////////
        #endregion////////
    }
}
