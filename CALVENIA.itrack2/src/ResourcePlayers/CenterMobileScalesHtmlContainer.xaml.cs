/*
 * Hosts an embedded HTML page of mobile scales inside a WPF user control and drives that page from
 * dependency properties. The constructor loads the page and shows its setup scene. After that,
 * each property change callback turns the new value into JavaScript calls on the page. A scene
 * change sends a single call to showMobileScales; every other property sends a pair, one for a
 * front element and one for a rear element, both with the same value. The text, colour, distance
 * and scene callbacks make their calls through the control's Dispatcher, while the arrow callbacks
 * call the container directly.
 */
using CALVENIA.WPFUtilities.HtmlContainer;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.itrack2.ResourcePlayers
{
    public partial class CenterMobileScalesHtmlContainer : UserControl
    {
        /// <summary>
        /// InitializeComponent must run first because it creates the HtmlContainer element that
        /// every later line and every property callback uses.
        /// </summary>
        public CenterMobileScalesHtmlContainer()
        {
            InitializeComponent();
            // In the designer nothing is loaded and no script runs, so the control shows only its
            // XAML there.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                // ResourceAssembly, Url and WaitFor are all set before LoadHtml, the call that
                // acts on them.
                HtmlContainer.ResourceAssembly = System.Reflection.Assembly.GetAssembly(typeof(CenterMobileScalesHtmlContainer));
                HtmlContainer.Url = "Html/MobileTargetScales/Mobile target scales.html";
                HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.PAGE_LOAD;
                HtmlContainer.LoadHtml();

                // Setup is the MobileScene default, and a property callback fires only when the
                // value changes. Without this call, the page would not be told to show the setup
                // scene until MobileScene moved to another scene and back.
                HtmlContainer.ExecuteJavaScriptFunction("showMobileScales", new object[] { "setup" });
            }
        }

        #region Dependency Properties

        #region LeftText

        /// <summary>
        /// Adjust text for both left elements, front and rear. The default is an empty string and
        /// raises no callback, so nothing is sent until a different value is set.
        /// </summary>
        public string LeftText
        {
            get { return (string)GetValue(LeftTextProperty); }
            set { SetValue(LeftTextProperty, value); }
        }
        public static readonly DependencyProperty LeftTextProperty =
            DependencyProperty.Register("LeftText", typeof(string),
                typeof(CenterMobileScalesHtmlContainer), new PropertyMetadata(string.Empty,
                new PropertyChangedCallback(LeftTextChanged)));

        private static void LeftTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d as CenterMobileScalesHtmlContainer is CenterMobileScalesHtmlContainer control)
            {
                // A null new value fails the string pattern, so clearing the property sends
                // nothing and the page keeps the previous text. An empty string, by contrast, is
                // sent as is.
                if (e.NewValue is string value)
                {
                    // Dispatcher.Invoke runs both calls synchronously on the control's dispatcher
                    // thread, inline when already on it. The front element is therefore updated
                    // before the rear one, and both before the callback returns.
                    control.Dispatcher.Invoke(() =>
                    {
                        control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustText", new object[] { "frontleft", value });
                        control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustText", new object[] { "rearleft", value });
                    });
                }
            }
        }

        #endregion LeftText

        #region RightText
        /// <summary>
        /// Same behaviour as LeftText, applied to the front-right and rear-right elements.
        /// </summary>
        public string RightText
        {
            get { return (string)GetValue(RightTextProperty); }
            set { SetValue(RightTextProperty, value); }
        }
        public static readonly DependencyProperty RightTextProperty =
            DependencyProperty.Register("RightText", typeof(string),
                typeof(CenterMobileScalesHtmlContainer), new PropertyMetadata(string.Empty,
                new PropertyChangedCallback(RightTextChanged)));

        private static void RightTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d as CenterMobileScalesHtmlContainer is CenterMobileScalesHtmlContainer control)
            {
                if (e.NewValue is string value)
                {
                    control.Dispatcher.Invoke(() =>
                    {
                        control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustText", new object[] { "frontright", value });
                        control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustText", new object[] { "rearright", value });
                    });
                }
            }
        }
        #endregion RightText

        #region CenterText
        /// <summary>
        /// Same behaviour as LeftText, applied to the front-centre and rear-centre elements.
        /// </summary>
        public string CenterText
        {
            get { return (string)GetValue(CenterTextProperty); }
            set { SetValue(CenterTextProperty, value); }
        }
        public static readonly DependencyProperty CenterTextProperty =
            DependencyProperty.Register("CenterText", typeof(string),
                typeof(CenterMobileScalesHtmlContainer), new PropertyMetadata(string.Empty,
                new PropertyChangedCallback(CenterTextChanged)));

        private static void CenterTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d as CenterMobileScalesHtmlContainer is CenterMobileScalesHtmlContainer control)
            {
                if (e.NewValue is string value)
                {
                    control.Dispatcher.Invoke(() =>
                    {
                        control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustText", new object[] { "frontcenter", value });
                        control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustText", new object[] { "rearcenter", value });
                    });
                }
            }
        }
        #endregion CenterText

        #region LeftTextColor
        /// <summary>
        /// The colour is held as a plain string and passed unchanged to setAdjustTextColor. No
        /// format check is made here, so any string, including an empty one, reaches the page.
        /// </summary>
        public string LeftTextColor
        {
            get { return (string)GetValue(LeftTextColorProperty); }
            set { SetValue(LeftTextColorProperty, value); }
        }
        public static readonly DependencyProperty LeftTextColorProperty =
            DependencyProperty.Register("LeftTextColor", typeof(string),
                typeof(CenterMobileScalesHtmlContainer), new PropertyMetadata(string.Empty,
                new PropertyChangedCallback(LeftTextColorChanged)));

        private static void LeftTextColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d as CenterMobileScalesHtmlContainer is CenterMobileScalesHtmlContainer control)
            {
                if (e.NewValue is string value)
                {
                    // As with the text callbacks, a null colour is not sent, and the two calls run
                    // in order on the dispatcher thread.
                    control.Dispatcher.Invoke(() =>
                    {
                        control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustTextColor", new object[] { "frontleft", value });
                        control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustTextColor", new object[] { "rearleft", value });
                    });
                }
            }
        }
        #endregion LeftTextColor

        #region RightTextColor

        /// <summary>
        /// Colour for the front-right and rear-right adjust text, handled the same way as
        /// LeftTextColor.
        /// </summary>
        public string RightTextColor
        {
            get { return (string)GetValue(RightTextColorProperty); }
            set { SetValue(RightTextColorProperty, value); }
        }
        public static readonly DependencyProperty RightTextColorProperty =
            DependencyProperty.Register("RightTextColor", typeof(string),
                typeof(CenterMobileScalesHtmlContainer), new PropertyMetadata(string.Empty,
                new PropertyChangedCallback(RightTextColorChanged)));

        private static void RightTextColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d as CenterMobileScalesHtmlContainer is CenterMobileScalesHtmlContainer control)
            {
                if (e.NewValue is string value)
                {
                    control.Dispatcher.Invoke(() =>
                    {
                        control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustTextColor", new object[] { "frontright", value });
                        control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustTextColor", new object[] { "rearright", value });
                    });
                }
            }
        }
        #endregion RightTextColor

        #region CenterTextColor
        /// <summary>
        /// Colour for the front-centre and rear-centre adjust text, handled the same way as
        /// LeftTextColor.
        /// </summary>
        public string CenterTextColor
        {
            get { return (string)GetValue(CenterTextColorProperty); }
            set { SetValue(CenterTextColorProperty, value); }
        }
        public static readonly DependencyProperty CenterTextColorProperty =
            DependencyProperty.Register("CenterTextColor", typeof(string),
                typeof(CenterMobileScalesHtmlContainer), new PropertyMetadata(string.Empty,
                new PropertyChangedCallback(CenterTextColorChanged)));

        private static void CenterTextColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d as CenterMobileScalesHtmlContainer is CenterMobileScalesHtmlContainer control)
            {
                if (e.NewValue is string value)
                {
                    control.Dispatcher.Invoke(() =>
                    {
                        control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustTextColor", new object[] { "frontcenter", value });
                        control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustTextColor", new object[] { "rearcenter", value });
                    });
                }
            }
        }
        #endregion CenterTextColor

        #region DistanceText

        /// <summary>
        /// One distance value is shown on both the front and the rear distance labels. A null value
        /// sends nothing.
        /// </summary>
        public string DistanceText
        {
            get { return (string)GetValue(DistanceTextProperty); }
            set { SetValue(DistanceTextProperty, value); }
        }
        public static readonly DependencyProperty DistanceTextProperty =
            DependencyProperty.Register("DistanceText", typeof(string),
                typeof(CenterMobileScalesHtmlContainer), new PropertyMetadata(string.Empty,
                new PropertyChangedCallback(DistanceTextChanged)));

        private static void DistanceTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d as CenterMobileScalesHtmlContainer is CenterMobileScalesHtmlContainer control)
            {
                if (e.NewValue is string value)
                {
                    control.Dispatcher.Invoke(() =>
                    {
                        control.HtmlContainer.ExecuteJavaScriptFunction("setDistanceLabelText", new object[] { "front", value });
                        control.HtmlContainer.ExecuteJavaScriptFunction("setDistanceLabelText", new object[] { "rear", value });
                    });
                }
            }
        }

        #endregion DistanceText

        #region MobileScene
        /// <summary>
        /// Selects which scene the page shows. Each enum member maps to one fixed argument of
        /// showMobileScales.
        /// </summary>
        public SceneType MobileScene
        {
            get { return (SceneType)GetValue(MobileSceneProperty); }
            set { SetValue(MobileSceneProperty, value); }
        }
        public static readonly DependencyProperty MobileSceneProperty =
            DependencyProperty.Register("MobileScene", typeof(SceneType),
                typeof(CenterMobileScalesHtmlContainer), new PropertyMetadata(SceneType.Setup,
                new PropertyChangedCallback(ScenePropertyChanged)));

        private static void ScenePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d as CenterMobileScalesHtmlContainer is CenterMobileScalesHtmlContainer control)
            {
                if (e.NewValue is SceneType scene)
                {
                    control.Dispatcher.Invoke(() =>
                    {
                        // The switch has no default branch, so a SceneType value outside the five
                        // named members, such as (SceneType)7, sends nothing and the page keeps
                        // its current scene.
                        switch (scene)
                        {
                            case SceneType.Setup:
                                control.HtmlContainer.ExecuteJavaScriptFunction("showMobileScales", new object[] { "setup" });
                                break;
                            case SceneType.PosFront:
                                control.HtmlContainer.ExecuteJavaScriptFunction("showMobileScales", new object[] { "positionfront" });
                                break;
                            case SceneType.PosRear:
                                control.HtmlContainer.ExecuteJavaScriptFunction("showMobileScales", new object[] { "positionrear" });
                                break;
                            case SceneType.LevelFront:
                                control.HtmlContainer.ExecuteJavaScriptFunction("showMobileScales", new object[] { "levelfront" });
                                break;
                            case SceneType.LevelRear:
                                control.HtmlContainer.ExecuteJavaScriptFunction("showMobileScales", new object[] { "levelrear" });
                                break;
                        }
                    });
                }
            }
        }
        #endregion MobileScene

        /// <summary>
        /// Maps the three arrow states to the strings the page receives: true becomes "true", false
        /// becomes "false", and null becomes an empty string.
        /// </summary>
        private static string ToArrowString(bool? value)
        {
            if (value != null)
            {
                if (value == true)
                {
                    return "true";
                }
                else
                {
                    return "false";
                }
            }
            return "";
        }

        #region LeftArrow

        /// <summary>
        /// Arrow state for both left elements. The default null raises no callback. Setting true or
        /// false sends that state, and setting it back to null sends an empty string.
        /// </summary>
        public bool? LeftArrow
        {
            get { return (bool?)GetValue(LeftArrowProperty); }
            set { SetValue(LeftArrowProperty, value); }
        }
        public static readonly DependencyProperty LeftArrowProperty =
            DependencyProperty.Register("LeftArrow", typeof(bool?),
                typeof(CenterMobileScalesHtmlContainer), new PropertyMetadata(null,
                new PropertyChangedCallback(LeftArrowChanged)));

        private static void LeftArrowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d as CenterMobileScalesHtmlContainer is CenterMobileScalesHtmlContainer control)
            {
                // These calls run on the calling thread with no Dispatcher.Invoke wrapper. A null
                // new value gives null from the as-cast, so ToArrowString sends the empty state
                // rather than skipping the call as the text callbacks do.
                control.HtmlContainer.ExecuteJavaScriptFunction("showArrow", new object[] { "frontleft", ToArrowString(e.NewValue as bool?) });
                control.HtmlContainer.ExecuteJavaScriptFunction("showArrow", new object[] { "rearleft", ToArrowString(e.NewValue as bool?) });
            }
        }
        #endregion

        #region RightArrow
        /// <summary>
        /// Arrow state for the front-right and rear-right elements, with the same null, true and
        /// false handling as LeftArrow.
        /// </summary>
        public bool? RightArrow
        {
            get { return (bool?)GetValue(RightArrowProperty); }
            set { SetValue(RightArrowProperty, value); }
        }
        public static readonly DependencyProperty RightArrowProperty =
            DependencyProperty.Register("RightArrow", typeof(bool?),
                typeof(CenterMobileScalesHtmlContainer), new PropertyMetadata(null,
                new PropertyChangedCallback(RightArrowChanged)));

        private static void RightArrowChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d as CenterMobileScalesHtmlContainer is CenterMobileScalesHtmlContainer control)
            {
                control.HtmlContainer.ExecuteJavaScriptFunction("showArrow", new object[] { "frontright", ToArrowString(e.NewValue as bool?) });
                control.HtmlContainer.ExecuteJavaScriptFunction("showArrow", new object[] { "rearright", ToArrowString(e.NewValue as bool?) });
            }
        }
        #endregion

        /// <summary>
        /// Members take their positional values: Setup is 0, PosFront 1, LevelFront 2, PosRear 3
        /// and LevelRear 4. Reordering them changes the number behind any stored or bound scene,
        /// while the switch in ScenePropertyChanged still matches by name.
        /// </summary>
        public enum SceneType
        {
            Setup,
            PosFront,
            LevelFront,
            PosRear,
            LevelRear
        }

        #endregion Dependency Properties
    }
}
