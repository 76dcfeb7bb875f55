/*
 * Hosts an embedded HTML page and drives it from WPF dependency properties. The constructor points
 * the HtmlContainer at the page, sets it to wait for page load and starts loading. After that,
 * each property change becomes one or two JavaScript calls run through the control's Dispatcher.
 * Scene picks a view through positionScales and is sent again each time the control becomes
 * visible. The three text properties and the two arrow flags each write the same state to a front
 * and a rear element of the page.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.itrack2.ResourcePlayers
{
    /// <summary>
    /// Interaction logic for AlignVehicleHtmlContainer.xaml
    /// </summary>
    public partial class AlignVehicleHtmlContainer : UserControl
    {
        /// <summary>
        /// Defaults to None, which Update has no case for, so a control whose Scene is never set
        /// makes no positionScales call.
        /// </summary>
        public static readonly DependencyProperty SceneProperty = DependencyProperty.Register(
            "Scene", typeof(SceneEnum), typeof(AlignVehicleHtmlContainer), new PropertyMetadata(SceneEnum.None, SceneChanged));

        /// <summary>
        /// None is 0, so default(SceneEnum) and the registered default agree. Each other member
        /// maps to one lower-case page key in Update.
        /// </summary>
        public enum SceneEnum
        {
            None = 0,
            MobileFront,
            MobileRear,
            VehicleFront,
            VehicleRear
        }

        public AlignVehicleHtmlContainer()
        {
            InitializeComponent();

            // In the designer the page is not configured or loaded and no visibility handler is
            // attached, so the control stays a bare UserControl.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                HtmlContainer.ResourceAssembly = System.Reflection.Assembly.GetAssembly(typeof(TrailerHtmlContainer));
                HtmlContainer.Url = "Html/AlignVehicle/Align vehicle.html";
                // Url, resource assembly and WaitFor are all set before LoadHtml, so the load uses
                // this page and waits for the PAGE_LOAD event.
                HtmlContainer.WaitFor = WPFUtilities.HtmlContainer.HtmlContainer.LoadedEvents.PAGE_LOAD;

                IsVisibleChanged += VisibilityChanged;
                HtmlContainer.LoadHtml();
            }
        }

        /// <summary>
        /// IsVisibleChanged carries a bool. Hiding the control does nothing, and showing it replays
        /// the current Scene through Update. For example, a Scene set to VehicleRear while hidden
        /// is sent when it is set and again when the control appears.
        /// </summary>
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

        /// <summary>
        /// Dispatcher.Invoke runs the body synchronously on the control's UI thread, so the caller
        /// waits until the JavaScript call has been issued. Both SceneChanged and VisibilityChanged
        /// come here.
        /// </summary>
        private void Update()
        {
            Dispatcher.Invoke(() =>
            {
                // Each scene becomes positionScales with one lower-case key; for example,
                // MobileRear sends "mobilerear". None matches no case, so switching back to None
                // issues no call.
                switch (Scene)
                {
                    case SceneEnum.MobileFront:
                        HtmlContainer.ExecuteJavaScriptFunction("positionScales", new object[]{"mobilefront"});
                        break;
                    case SceneEnum.MobileRear:
                        HtmlContainer.ExecuteJavaScriptFunction("positionScales", new object[]{"mobilerear"});
                        break;
                    case SceneEnum.VehicleFront:
                        HtmlContainer.ExecuteJavaScriptFunction("positionScales", new object[]{"vehiclefront"});
                        break;
                    case SceneEnum.VehicleRear:
                        HtmlContainer.ExecuteJavaScriptFunction("positionScales", new object[]{"vehiclerear"});
                        break;
                }
            });
        }

        /// <summary>
        /// WPF invokes this static callback only when the effective value changes, so assigning the
        /// same Scene twice does not resend it.
        /// </summary>
        private static void SceneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AlignVehicleHtmlContainer o)
            {
                o.Update();
            }
        }


        /// <summary>
        /// The text properties default to an empty string, and their callbacks run only on change.
        /// So no setValue is sent until a different value is assigned.
        /// </summary>
        public static readonly DependencyProperty LeftTextProperty = DependencyProperty.Register(
            "LeftText", typeof(string), typeof(AlignVehicleHtmlContainer), new PropertyMetadata("", LeftTextPropertyChanged));

        public string LeftText
        {
            get => (string)GetValue(LeftTextProperty);
            set => SetValue(LeftTextProperty, value);
        }

        private static void LeftTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // A null assignment fails the string pattern match, so clearing LeftText to null sends
            // nothing to the page.
            if (d is AlignVehicleHtmlContainer control && e.NewValue is string leftString)
            {
                control.Dispatcher.Invoke(() =>
                {
                    // The same text goes to the front-left element and then to the rear-left
                    // element, so both views get one value.
                    control.HtmlContainer.ExecuteJavaScriptFunction("setValue", new object[] { "frontleft", leftString});
                    control.HtmlContainer.ExecuteJavaScriptFunction("setValue", new object[] { "rearleft", leftString});
                });
            }
        }

        public static readonly DependencyProperty RightTextProperty = DependencyProperty.Register(
            "RightText", typeof(string), typeof(AlignVehicleHtmlContainer), new PropertyMetadata("", RightTextPropertyChanged));

        public string RightText
        {
            get => (string)GetValue(RightTextProperty);
            set => SetValue(RightTextProperty, value);
        }

        private static void RightTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AlignVehicleHtmlContainer control && e.NewValue is string rightString)
            {
                control.Dispatcher.Invoke(() =>
                {
                    control.HtmlContainer.ExecuteJavaScriptFunction("setValue", new object[] { "frontright", rightString});
                    control.HtmlContainer.ExecuteJavaScriptFunction("setValue", new object[] { "rearright", rightString});
                });
            }
        }

        public static readonly DependencyProperty CenterTextProperty = DependencyProperty.Register(
            "CenterText", typeof(string), typeof(AlignVehicleHtmlContainer), new PropertyMetadata("", CenterTextPropertyChanged));
        public string CenterText
        {
            get => (string)GetValue(CenterTextProperty);
            set => SetValue(CenterTextProperty, value);
        }

        private static void CenterTextPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AlignVehicleHtmlContainer control && e.NewValue is string text)
            {
                control.Dispatcher.Invoke(() =>
                {
                    control.HtmlContainer.ExecuteJavaScriptFunction("setValue", new object[] { "frontcenter", text});
                    control.HtmlContainer.ExecuteJavaScriptFunction("setValue", new object[] { "rearcenter", text});
                });
            }
        }


        /// <summary>
        /// Defaults to false, so no showArrow call is made until LeftArrow first becomes true.
        /// RightArrow below follows the same pattern with the right-side keys.
        /// </summary>
        public static readonly DependencyProperty LeftArrowProperty = DependencyProperty.Register(
            "LeftArrow", typeof(bool), typeof(AlignVehicleHtmlContainer), new PropertyMetadata(false, LeftArrowPropertyChanged));

        public bool LeftArrow
        {
            get => (bool)GetValue(LeftArrowProperty);
            set => SetValue(LeftArrowProperty, value);
        }

        private static void LeftArrowPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AlignVehicleHtmlContainer control && e.NewValue is bool value)
            {
                control.Dispatcher.Invoke(() =>
                {
                    // True calls showArrow with only the element key, while false adds a second
                    // "false" string. For example, LeftArrow = false sends showArrow("rearleft",
                    // "false") and then showArrow("frontleft", "false").
                    if (value)
                    {
                        control.HtmlContainer.ExecuteJavaScriptFunction("showArrow", new object[] { "rearleft" });
                        control.HtmlContainer.ExecuteJavaScriptFunction("showArrow", new object[] { "frontleft" });
                    }
                    else
                    {
                        control.HtmlContainer.ExecuteJavaScriptFunction("showArrow", new object[] { "rearleft", "false" });
                        control.HtmlContainer.ExecuteJavaScriptFunction("showArrow", new object[] { "frontleft", "false" });
                    }
                });
            }
        }

        public static readonly DependencyProperty RightArrowProperty = DependencyProperty.Register(
            "RightArrow", typeof(bool), typeof(AlignVehicleHtmlContainer), new PropertyMetadata(false, RightArrowPropertyChanged));

        public bool RightArrow
        {
            get => (bool)GetValue(RightArrowProperty);
            set => SetValue(RightArrowProperty, value);
        }

        private static void RightArrowPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AlignVehicleHtmlContainer control && e.NewValue is bool value)
            {
                control.Dispatcher.Invoke(() =>
                {
                    if (value)
                    {
                        control.HtmlContainer.ExecuteJavaScriptFunction("showArrow", new object[] { "rearright" });
                        control.HtmlContainer.ExecuteJavaScriptFunction("showArrow", new object[] { "frontright" });
                    }
                    else
                    {
                        control.HtmlContainer.ExecuteJavaScriptFunction("showArrow", new object[] { "rearright", "false" });
                        control.HtmlContainer.ExecuteJavaScriptFunction("showArrow", new object[] { "frontright", "false" });
                    }
                });
            }
        }

    }
}
