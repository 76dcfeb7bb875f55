/*
 * Shows an HTML press-button animation, loaded from this assembly's resources, and drives it from
 * the Scene and Side dependency properties. A change to either property runs Update, and so does
 * the control becoming visible. Update maps both enum values to the lower-case names the page
 * expects and calls the page's showPressbutton function. Nothing is sent while Scene is None.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.WPFUtilities.HtmlContainer;

namespace CALVENIA.itrack2.ResourcePlayers
{
    /// <summary>
    /// Interaction logic for PressButtonHtmlContainer.xaml
    /// </summary>
    public partial class PressButtonHtmlContainer : UserControl
    {
        public PressButtonHtmlContainer()
        {
            InitializeComponent();
            // Outside the designer only. In design mode the page is not loaded and the visibility
            // handler is not attached, so visibility changes never trigger Update there.
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                HtmlContainer.ResourceAssembly = System.Reflection.Assembly.GetAssembly(typeof(PressButtonHtmlContainer));
                HtmlContainer.Url = "Html/PressButton/Pressbutton.html";
                HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.PAGE_LOAD;
                // Showing the control again replays the current Scene and Side to the page.
                this.IsVisibleChanged += VisibilityChanged;
                HtmlContainer.LoadHtml();
            }
        }

        /// <summary>
        /// Builds the arguments from both properties on every call, so Scene and Side may be set in
        /// any order. Each change sends the full current state.
        /// </summary>
        private void Update()
        {
            string scene = "";
            string side = "";

            // Scene None, or any value without a case, leaves scene empty, and the check below
            // then skips the call.
            switch (this.Scene)
            {
                case SceneType.WheelAdapter:
                    scene = "wheeladapter";
                    break;
                case SceneType.BusTool:
                    scene = "bustool";
                    break;
                case SceneType.CentreLineTool:
                    scene = "centrelinetool";
                    break;
                case SceneType.TrailerBar:
                    scene = "trailerbar";
                    break;
                case SceneType.TrailerAdapter:
                    scene = "traileradapters";
                    break;
                case SceneType.TrailerTowbarTool:
                    scene = "trailerholder";
                    break;
            }

            // Side None leaves side as an empty string, which is still passed for every scene
            // except TrailerAdapter.
            switch (this.Side)
            {
                case SideEnum.Left:
                    side = "left";
                    break;
                case SideEnum.Right:
                    side = "right";
                    break;
            }

            if (scene != "")
            {
                // TrailerAdapter sends only the scene name, as showPressbutton("traileradapters"),
                // with no side or brand. BusTool with Side Right sends showPressbutton("bustool",
                // "right", Global.BrandString).
                if (Scene == SceneType.TrailerAdapter)
                {
                    HtmlContainer.ExecuteJavaScriptFunction("showPressbutton", scene);
                }
                else
                {
                    HtmlContainer.ExecuteJavaScriptFunction("showPressbutton", scene, side, Global.BrandString);
                }
            }
        }

        public SideEnum Side
        {
            get => (SideEnum)GetValue(SideProperty);
            set => SetValue(SideProperty, value);
        }

        /// <summary>
        /// Both properties register PropertyChanged, so a change to either one runs a full Update.
        /// </summary>
        public static readonly DependencyProperty SideProperty =
            DependencyProperty.Register("Side", typeof(SideEnum), typeof(PressButtonHtmlContainer), new PropertyMetadata(SideEnum.None, PropertyChanged));

        public SceneType Scene
        {
            get => (SceneType)GetValue(SceneProperty);
            set => SetValue(SceneProperty, value);
        }

        public static readonly DependencyProperty SceneProperty =
            DependencyProperty.Register("Scene", typeof(SceneType), typeof(PressButtonHtmlContainer), new PropertyMetadata(SceneType.None, PropertyChanged));

        /// <summary>
        /// Runs Update through the control's Dispatcher, so the script call is made on the
        /// control's UI thread. Invoke blocks the caller until the call returns.
        /// </summary>
        private static void PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is PressButtonHtmlContainer control)
            {
                control.Dispatcher.Invoke(() =>
                {
                    control.Update();
                });
            }
        }

        private void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only the switch to visible triggers a refresh; hiding the control sends nothing.
            if ((bool)e.NewValue)
            {
                Update();
            }
        }

        public enum SceneType
        {
            WheelAdapter,
            BusTool,
            CentreLineTool,
            TrailerBar,
            TrailerAdapter,
            TrailerTowbarTool,
            None
        }

        public enum SideEnum
        {
            None,
            Left,
            Right
        }
    }
}
