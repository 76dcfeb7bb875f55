/*
 * Shows an HTML rolling animation from this assembly's resources and drives it from three
 * dependency properties. Scene selects which sequence the page's showSequence function plays. Text
 * and Distance are pushed to setText and setDistance as soon as they change, whatever the current
 * scene. Becoming visible re-runs Update, which resends the current scene, plus the text when the
 * scene is Roll. Distance is sent only from its own change callback.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.WPFUtilities.HtmlContainer;

namespace CALVENIA.itrack2.ResourcePlayers
{
    /// <summary>
    /// Interaction logic for RollHtmlContainer.xaml
    /// </summary>
    public partial class RollHtmlContainer : UserControl
    {
        public RollHtmlContainer()
        {
            InitializeComponent();
            // In design mode the page is not loaded and the visibility handler is not attached.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                HtmlContainer.ResourceAssembly = System.Reflection.Assembly.GetAssembly(typeof(RollHtmlContainer));
                HtmlContainer.Url = "Html/Roll/Roll.html";
                HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.Complete;
                this.IsVisibleChanged += VisibilityChanged;
                HtmlContainer.LoadHtml();
            }
        }

        /// <summary>
        /// Update dispatches to the UI thread itself, so this callback can call it directly.
        /// </summary>
        private static void SceneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is RollHtmlContainer obj)
            {
                obj.Update();
            }
        }

        private void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only becoming visible replays the scene; hiding sends nothing.
            if ((bool)e.NewValue)
            {
                Update();
            }
        }

        public enum SceneEnum
        {
            None,
            Forward,
            Backward,
            Stop,
            Roll,
            Distance
        }

        public SceneEnum Scene
        {
            get => (SceneEnum)GetValue(SceneProperty);
            set => SetValue(SceneProperty, value);
        }

        public static readonly DependencyProperty SceneProperty = DependencyProperty.Register("Scene", typeof(SceneEnum), typeof(RollHtmlContainer), new PropertyMetadata(SceneEnum.None, SceneChanged));

        /// <summary>
        /// Runs the switch on the control's Dispatcher, and the caller waits until the script calls
        /// return. Scene None has no case and sends nothing to the page.
        /// </summary>
        private void Update()
        {
            this.Dispatcher.Invoke(() =>
            {
                switch (Scene)
                {
                    case SceneEnum.Backward:
                        HtmlContainer.ExecuteJavaScriptFunction("showSequence", "backward");
                        break;
                    case SceneEnum.Forward:
                        HtmlContainer.ExecuteJavaScriptFunction("showSequence", "forward");
                        break;
                    case SceneEnum.Roll:
                        // Sends the text before starting the rotate sequence, so a replay after
                        // becoming visible also restores the text shown with it.
                        HtmlContainer.ExecuteJavaScriptFunction("setText", Text);
                        HtmlContainer.ExecuteJavaScriptFunction("showSequence", "rotate");
                        break;
                    case SceneEnum.Stop:
                        HtmlContainer.ExecuteJavaScriptFunction("showSequence", "stop");
                        break;
                    case SceneEnum.Distance:
                        HtmlContainer.ExecuteJavaScriptFunction("showSequence", "distance");
                        break;
                }
            });
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// The default is an empty string, and the callback fires only on change, so no setText is
        /// sent until Text is set to something different.
        /// </summary>
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(RollHtmlContainer), new PropertyMetadata(string.Empty, TextChanged));

        private static void TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is RollHtmlContainer control)
            {
                control.Dispatcher.Invoke(() =>
                {
                    // A null Text is sent as an empty string.
                    control.HtmlContainer.ExecuteJavaScriptFunction("setText", e.NewValue == null ? "" : e.NewValue);
                });
            }
        }

        public string Distance
        {
            get => (string)GetValue(DistanceProperty);
            set => SetValue(DistanceProperty, value);
        }

        /// <summary>
        /// Like Text, the empty-string default raises no callback, so setDistance is first called
        /// when Distance is set to another value.
        /// </summary>
        public static readonly DependencyProperty DistanceProperty = DependencyProperty.Register("Distance", typeof(string), typeof(RollHtmlContainer), new PropertyMetadata(string.Empty, DistanceChanged));

        private static void DistanceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is RollHtmlContainer control)
            {
                control.Dispatcher.Invoke(() =>
                {
                    // The new value is passed as it stands, with no substitution for null.
                    control.HtmlContainer.ExecuteJavaScriptFunction("setDistance", (string)e.NewValue);
                });
            }
        }
    }
}
