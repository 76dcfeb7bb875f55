using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.Math;

namespace CALVENIA.itrack2.ResourcePlayers
{
    /// <summary>
    /// Interaction logic for RunoutHtmlContainer.xaml
    /// </summary>
    public partial class RunoutHtmlContainer : UserControl
    {
        /// <summary>
        /// Scene property
        /// </summary>
        public static readonly DependencyProperty SceneProperty =
            DependencyProperty.Register("Scene", typeof(TurnEnum), typeof(RunoutHtmlContainer),
                new PropertyMetadata(TurnEnum.None, SceneChanged));

        /// <summary>
        /// Text property
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(RunoutHtmlContainer),
                new PropertyMetadata(string.Empty, TextChanged));

        /// <summary>
        /// Value property
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double), typeof(RunoutHtmlContainer),
                new PropertyMetadata(double.NaN, ValueChanged));

        /// <summary>
        /// Holds "white", "black" or empty. Update sets it for the adjustment scenes and the result
        /// scene.
        /// </summary>
        public static readonly DependencyProperty KnobValueProperty =
             DependencyProperty.Register("KnobValue", typeof(string), typeof(RunoutHtmlContainer), 
                 new PropertyMetadata(string.Empty, KnobValueChanged));

        /// <summary>
        /// Scene, which should be displayed
        /// </summary>
        public TurnEnum Scene
        {
            get { return (TurnEnum)GetValue(SceneProperty); }
            set { SetValue(SceneProperty, value); }
        }

        /// <summary>
        /// String text of the World
        /// </summary>
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        /// <summary>
        /// Value for the Adjustment
        /// </summary>
        public double Value
        {
            get { return (double)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public string KnobValue
        {
            get { return (string)GetValue(KnobValueProperty); }
            set { SetValue(KnobValueProperty, value); }
        }

        #region Accessors

        /// <summary>
        /// Knob
        /// </summary>
        public string Knob { get; set; }
        #endregion

        #region Constructor

        /// RunoutHtmlContainer
        public RunoutHtmlContainer()
        {
            this.InitializeComponent();

            // In the designer, the page is not loaded and the visibility handler is never
            // attached.
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
                return;

            // Set the resource Name
            HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(RunoutHtmlContainer));

            // Set the Url to the HTML Page
            HtmlContainer.Url = "Html/Runout/Runout AM10.html";

            // Set Waiting type
            HtmlContainer.WaitFor = WPFUtilities.HtmlContainer.HtmlContainer.LoadedEvents.PAGE_LOAD;

            // Model Visibility Changed
            IsVisibleChanged += VisibilityChanged;

            // Load the Html Code
            HtmlContainer.LoadHtml();
        }

        /// <summary>
        /// Visibility ist jetzt sichtbar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var visible = (bool)e.NewValue;

            // Update runs only when the control becomes visible; hiding it leaves the page as it
            // was.
            if (visible)
            {
                // Controll is visible now
                // The controll is displayed by J-Tracerwithout changing the Scene,
                // therefore call Update
                Update();
            }
        }

        #endregion

        #region DependencyProperties

        /// <summary>
        /// Update the display
        /// </summary>
        private void Update()
        {
            // Invoke blocks until the delegate has run on the UI thread, so property callbacks
            // from other threads still drive the page in order.
            Dispatcher.Invoke(() =>
            {
                // The formatted text is used only by ShowResult; the knob scenes pass the raw
                // double to setAdjustValue.
                string newValue = Angle.Format(Value, AngleUnit.Degree, true);
                // Any apostrophe in the formatted text gets a backslash, so the text can sit
                // inside a single-quoted script argument without ending it.
                newValue = newValue.Replace("'", "\\'");
                // Each scene maps to a fixed showRunout index that does not follow enum order. For
                // example, Turn135 is "5" while Turn225 is "2".
                switch (Scene)
                {
                    case TurnEnum.Turn45:
                        HtmlContainer.ExecuteJavaScriptFunction("showRunout", "1");
                        break;                   
                    case TurnEnum.Turn135:
                        HtmlContainer.ExecuteJavaScriptFunction("showRunout", "5");
                        break;
                    case TurnEnum.Turn135Check:
                        // KnobValue must be set before the page is shown, because ValueChanged
                        // uses it to route later live values to the black knob.
                        KnobValue = "black";
                        HtmlContainer.ExecuteJavaScriptFunction("showRunout", "6");//{white knob, no knob, black knob, results, second white}
                        HtmlContainer.ExecuteJavaScriptFunction("setAdjustValue", Value, "black");
                        HtmlContainer.ExecuteJavaScriptFunction("showAdjustmentArrows", "true");
                        break;
                    case TurnEnum.Turn225:
                        HtmlContainer.ExecuteJavaScriptFunction("showRunout", "2");
                        break;
                    case TurnEnum.Turn225Check:
                        // This selects the white knob for the live values that ValueChanged sends
                        // from now on.
                        KnobValue = "white";
                        HtmlContainer.ExecuteJavaScriptFunction("showRunout", "3");//{white knob, no knob, black knob, results, second white}
                        HtmlContainer.ExecuteJavaScriptFunction("setAdjustValue", Value, "white");
                        HtmlContainer.ExecuteJavaScriptFunction("showAdjustmentArrows", "true");
                        break;
                    case TurnEnum.Turn225Second:
                        HtmlContainer.ExecuteJavaScriptFunction("showRunout", "7");
                        break;
                    case TurnEnum.Turn315:
                        HtmlContainer.ExecuteJavaScriptFunction("showRunout", "4");
                        break;
                    case TurnEnum.ShowResult:
                        // Clearing the knob stops ValueChanged from pushing further live values
                        // once the result is shown.
                        KnobValue = string.Empty;
                        HtmlContainer.ExecuteJavaScriptFunction("showRunout", "8");
                        // Both bounds are exclusive, so exactly ±0.585 counts as a fail. A NaN
                        // Value (the property default) fails both comparisons and is also reported
                        // as a fail. For example, 0.5 and -0.58 give "ok", while 0.6 and -0.585
                        // give "fail".
                        if (Value < RUNOUT_LIMIT_EXIT && Value > -RUNOUT_LIMIT_EXIT)
                            HtmlContainer.ExecuteJavaScriptFunction("showRunoutResult", "ok", newValue);
                        else
                            HtmlContainer.ExecuteJavaScriptFunction("showRunoutResult", "fail", newValue);
                        break;
                    // None issues no script call, so the page keeps whatever it showed last.
                    case TurnEnum.None:
                        break;
                }
            });
        }

        /// <summary>
        /// Executed when SceneProperty is changed
        /// </summary>
        private static void SceneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // If the property is set on any other type, the cast gives null and the change is
            // ignored.
            RunoutHtmlContainer control = d as RunoutHtmlContainer;
            if (control != null)
            {
                control.Update();
            }
        }

        /// <summary>
        /// Text changed
        /// </summary>
        private static void TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RunoutHtmlContainer control = d as RunoutHtmlContainer;
            if (control != null)
            {
                control.Dispatcher.Invoke(() =>
                {
                });
            }
        }

        /// <summary>
        /// Value for the setScreenValue changed
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RunoutHtmlContainer control = d as RunoutHtmlContainer;
            if (control != null)
            {
                // Live values reach the page only while a knob is selected; with an empty
                // KnobValue a change of Value does nothing on screen.
                if (!string.IsNullOrEmpty(control.KnobValue))
                {                    
                    // The match is case-sensitive, so only exactly "white" or "black" selects a
                    // knob.
                    if (control.KnobValue.Equals("white"))
                    {
                        control.Dispatcher.Invoke(() =>
                        {
                            control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustValue", e.NewValue, "white");
                        });
                    }
                    if (control.KnobValue.Equals("black"))
                    {
                        control.Dispatcher.Invoke(() =>
                        {
                            control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustValue", e.NewValue, "black");
                        });
                    }
                    if (string.IsNullOrEmpty(control.KnobValue))
                    {
                        CALVENIA.itrack2.Global.Logger.Debug($"RunoutHtmlContainer Method ValueChanged: Value {e.NewValue}");
                    }

                }
            }
        }

        private static void KnobValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        #endregion

        #region Constants

        /// <summary>
        /// This is the exclusive limit on the absolute runout Value checked in the ShowResult
        /// scene.
        /// </summary>
        const double RUNOUT_LIMIT_EXIT = 0.585; 

        #endregion

        #region Enumerations

        /// <summary>
        /// Scene to display
        /// </summary>
        public enum TurnEnum
        {
            /// <summary>
            /// No Scene
            /// </summary>
            None,

            /// <summary>
            /// First Check at 45°
            /// </summary>
            Turn45,

            /// <summary>
            /// Second Check at 135°
            /// </summary>
            Turn135,

            /// <summary>
            /// Second Check at 135° Adjustment black Knob
            /// </summary>
            Turn135Check,

            /// <summary>
            /// Third Check at 225°
            /// </summary>
            Turn225,

            /// <summary>
            /// Third Check Adjustment white knob
            /// </summary>
            Turn225Check,

            /// <summary>
            /// Left Runout 315°
            /// </summary>
            Turn315,

            /// <summary>
            /// Left Runout 225° with white adjustment performed, until release button clicked 
            /// </summary>
            Turn225Second,
            /// <summary>
            /// Ergebnis Anthrazit Schieber test Rundlauf 
            /// </summary>
            ShowResult,

        }

        #endregion
    }
}
