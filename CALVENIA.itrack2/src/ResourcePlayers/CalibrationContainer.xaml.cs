/*
 * Shows one calibration step of an embedded HTML page, chosen by the Scene dependency property.
 * The constructor configures and loads the page and then derives a brand key from the home-base
 * configuration. Update passes the scene key, together with that brand key, to the page's
 * showCalibration function. It does so when Scene changes and whenever the control becomes
 * visible.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.itrack2.ResourcePlayers
{
    /// <summary>
    /// Interaction logic for CalibrationContainer.xaml
    /// </summary>
    public partial class CalibrationContainer : UserControl
    {
        
        public static readonly  DependencyProperty SceneProperty = DependencyProperty.Register(
            "Scene", typeof(SceneEnum), typeof(CalibrationContainer), new PropertyMetadata(SceneEnum.None, SceneChanged));

        /// <summary>
        /// Stays empty in design mode. At runtime the constructor sets it once, and each
        /// showCalibration call passes it as the second argument.
        /// </summary>
        private string BrandString = "";
        /// <summary>
        /// None is the last member rather than 0, so default(SceneEnum) is Toe1. Only the
        /// registered default of None keeps an unset property from selecting a step.
        /// </summary>
        public enum SceneEnum
        {
            Toe1 = 0,
            Toe2,
            Camber1,
            Camber2,
            Compare1,
            Compare2,
            None
        }

        public CalibrationContainer()
        {
            InitializeComponent();
            
            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                HtmlContainer.ResourceAssembly = System.Reflection.Assembly.GetAssembly(typeof(CalibrationContainer));
                HtmlContainer.Url = "Html/Calibration/Calibration.html";
                HtmlContainer.WaitFor = WPFUtilities.HtmlContainer.HtmlContainer.LoadedEvents.PAGE_LOAD;

                IsVisibleChanged += VisibilityChanged;
                HtmlContainer.LoadHtml();
                // The brand is lower-cased before comparing, so any casing of the literal gives
                // that literal, and any other brand gives "none".
                BrandString = Global.HomeBaseConfiguration.Brand.ToLower().Equals("calvenia") ? "calvenia" : "none";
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
                // None is matched explicitly and sends nothing. Each other step sends its
                // lower-case key; for example, Camber2 sends showCalibration("camber2", brand
                // key).
                switch (Scene)
                {
                    case SceneEnum.Toe1:
                        HtmlContainer.ExecuteJavaScriptFunction("showCalibration", new object[]{"toe1", BrandString});
                        break;
                    case SceneEnum.Toe2:
                        HtmlContainer.ExecuteJavaScriptFunction("showCalibration", new object[]{"toe2", BrandString});
                        break;
                    case SceneEnum.Camber1:
                        HtmlContainer.ExecuteJavaScriptFunction("showCalibration", new object[]{"camber1", BrandString});
                        break;
                    case SceneEnum.Camber2:
                        HtmlContainer.ExecuteJavaScriptFunction("showCalibration", new object[] { "camber2", BrandString });
                        break;
                    case SceneEnum.Compare1:
                        HtmlContainer.ExecuteJavaScriptFunction("showCalibration", new object[] { "compare1", BrandString });
                        break;
                    case SceneEnum.Compare2:
                        HtmlContainer.ExecuteJavaScriptFunction("showCalibration", new object[] { "compare2", BrandString });
                        break;
                    case SceneEnum.None:
                        break;
                }
            });
        }

        private static void SceneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CalibrationContainer o)
            {
                o.Update();
            }
        }
    }
}
