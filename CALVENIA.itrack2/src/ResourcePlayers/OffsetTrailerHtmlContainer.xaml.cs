/*
 * Drives an embedded offset-tool HTML page from two separate groups of dependency properties.
 * Scene picks what the page shows through centrelineTrailer, sometimes followed by centrelineTool
 * for a side, and is sent again whenever the control becomes visible. Value, IsOk and Arrow
 * together form one adjustment reading. A change to any of them makes UpdateValue send all three
 * current values in one trailerBarAdjustment call. Every page call runs through the control's
 * Dispatcher.
 */
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.itrack2.ResourcePlayers
{
    /// <summary>
    /// Interaction logic for OffsetTrailerHtmlContainer.xaml
    /// </summary>
    public partial class OffsetTrailerHtmlContainer : UserControl
    {
        /// <summary>
        /// Defaults to None, which Update has no case for, so nothing is sent until a real scene is
        /// set.
        /// </summary>
        public static readonly DependencyProperty SceneProperty = DependencyProperty.Register(
            "Scene", typeof(SceneEnum), typeof(OffsetTrailerHtmlContainer), new PropertyMetadata(SceneEnum.None, SceneChanged));

        public enum SceneEnum
        {
            None = 0,
            CentreLineTool,
            CentreLineToolLeft,
            CentreLineToolRight,
            TrailerBar ,
            BullsEye
        }

        public OffsetTrailerHtmlContainer()
        {
            InitializeComponent();

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(OffsetTrailerHtmlContainer));
                HtmlContainer.Url = "Html/OffsetToolTrailer/Offset_tool_trailer.html";
                HtmlContainer.WaitFor = WPFUtilities.HtmlContainer.HtmlContainer.LoadedEvents.PAGE_LOAD;

                IsVisibleChanged += VisibilityChanged;
                HtmlContainer.LoadHtml();
            }
        }

        private void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if ((bool)e.NewValue)
            {
                Update();
            }
        }

        public SceneEnum Scene
        {
            get => (SceneEnum)GetValue(SceneProperty);
            set => SetValue(SceneProperty, value);
        }

        private void Update()
        {
            Dispatcher.Invoke(() =>
            {
                // The Left and Right scenes first select the centre-line tool view exactly as
                // CentreLineTool does, then call centrelineTool with the side. Within each case,
                // the side call follows the view call.
                switch (Scene)
                {
                    case SceneEnum.CentreLineTool:
                        HtmlContainer.ExecuteJavaScriptFunction("centrelineTrailer", new object[]{"centrelinetool"});
                        break;
                    case SceneEnum.CentreLineToolLeft:
                        HtmlContainer.ExecuteJavaScriptFunction("centrelineTrailer", new object[] { "centrelinetool" });
                        HtmlContainer.ExecuteJavaScriptFunction("centrelineTool", new object[]{"left"});
                        break;
                    case SceneEnum.CentreLineToolRight:
                        HtmlContainer.ExecuteJavaScriptFunction("centrelineTrailer", new object[] { "centrelinetool" });
                        HtmlContainer.ExecuteJavaScriptFunction("centrelineTool", new object[]{"right"});
                        break;
                    case SceneEnum.TrailerBar:
                        HtmlContainer.ExecuteJavaScriptFunction("centrelineTrailer", new object[]{"trailerbar"});
                        break;
                    case SceneEnum.BullsEye:
                        HtmlContainer.ExecuteJavaScriptFunction("centrelineTrailer", new object[]{"bullseye"});
                        break;
                }
            });
        }

        private static void SceneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is OffsetTrailerHtmlContainer o)
            {
                o.Update();
            }
        }

        
        /// <summary>
        /// Reads all three current property values, not just the one that changed, so the final
        /// page state does not depend on setter order. Setting Value, IsOk and Arrow one after
        /// another sends three calls, and only the last carries all three new values.
        /// </summary>
        private void UpdateValue()
        {
            Dispatcher.Invoke(() =>
            {
                string an = "";
                
                // Maps the arrow to a lower-case word. The switch covers every ArrowType member,
                // so the empty initial string is reached only by a value outside the enum.
                switch (Arrow)
                {
                    case ArrowType.Up:
                        an = "up";
                        break;
                    case ArrowType.Down:
                        an = "down";
                        break;
                    case ArrowType.Hide:
                        an = "hide";
                        break;
                }

                // IsOk is sent as the string "true" or "false", not as a bool. For example, Value
                // "12", IsOk true and Arrow Up give trailerBarAdjustment("12", "true", "up").
                HtmlContainer.ExecuteJavaScriptFunction("trailerBarAdjustment", new object[]{Value, IsOk ? "true" : "false", an});
            });
        }

        /// <summary>
        /// Defaults to an empty string. ValuePropertyChanged does not inspect the new value, so
        /// whatever string is set, null included, is passed to trailerBarAdjustment as is.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(string), typeof(OffsetTrailerHtmlContainer), new PropertyMetadata(string.Empty, ValuePropertyChanged));

        public string Value
        {
            get => (string)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        private static void ValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is OffsetTrailerHtmlContainer o)
            {
                o.UpdateValue();
            }
        }


        public static readonly DependencyProperty IsOkProperty = DependencyProperty.Register(
            "IsOk", typeof(bool), typeof(OffsetTrailerHtmlContainer), new PropertyMetadata(false, IsOkPropertyChanged));

        public bool IsOk
        {
            get => (bool)GetValue(IsOkProperty);
            set => SetValue(IsOkProperty, value);
        }

        private static void IsOkPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is OffsetTrailerHtmlContainer o)
            {
                o.UpdateValue();
            }
        }

        /// <summary>
        /// The registered default is Hide even though Up is ArrowType's first member (0), so an
        /// unset Arrow is sent as "hide".
        /// </summary>
        public static readonly DependencyProperty ArrowProperty = DependencyProperty.Register(
            "Arrow", typeof(ArrowType), typeof(OffsetTrailerHtmlContainer), new PropertyMetadata(ArrowType.Hide, ArrowPropertyChanged));

        public ArrowType Arrow
        {
            get => (ArrowType)GetValue(ArrowProperty);
            set => SetValue(ArrowProperty, value);
        }

        private static void ArrowPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is OffsetTrailerHtmlContainer o)
            {
                o.UpdateValue();
            }
        }

        public enum ArrowType
        {
            Up,
            Down,
            Hide
        }
    }
}
