/*
 * Steps an embedded runout HTML page through a sequence of wheel-turn scenes and then shows the
 * final measurement. Scene maps each turn state to a step key for showRunout. The two Check scenes
 * also choose a knob colour, stored in KnobValue, and push the current Value with it. ShowResult
 * clears the colour and classifies Value as ok or fail. While a colour is set, ValueChanged
 * forwards each new Value to setAdjustValue with that colour, so readings reach the page only
 * during a check step.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.itrack2.ResourcePlayers
{
    /// <summary>
    /// Interaction logic for RunoutHtmlContainer.xaml
    /// </summary>
    public partial class RunoutHtmlContainer : UserControl
    {
        public string Knob { get; set; }

        /// <summary>
        /// The property is registered as Scene but holds a TurnEnum. It defaults to None, which
        /// Update matches and ignores.
        /// </summary>
        public static readonly DependencyProperty SceneProperty = DependencyProperty.Register(
            "Scene", typeof(TurnEnum), typeof(RunoutHtmlContainer), new PropertyMetadata(TurnEnum.None, SceneChanged));

        /// <summary>
        /// The key string each member sends is fixed in Update and does not follow the member's
        /// numeric value, so read it from the switch, not from the declaration order.
        /// </summary>
        public enum TurnEnum
        {
            None,
            Turn45,
            Turn135,
            Turn135Check,
            Turn225,
            Turn225Check,
            Turn315,
            Turn225Second,
            ShowResult,
        }

        public RunoutHtmlContainer()
        {
            InitializeComponent();

            if (!DesignerProperties.GetIsInDesignMode(this))
            {
                HtmlContainer.ResourceAssembly = System.Reflection.Assembly.GetAssembly(typeof(RunoutHtmlContainer));
                HtmlContainer.Url = "Html/Runout/Runout AM10.html";
                // Unlike the other players, this page is loaded waiting for the Loaded event
                // rather than PAGE_LOAD.
                HtmlContainer.WaitFor = WPFUtilities.HtmlContainer.HtmlContainer.LoadedEvents.Loaded;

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

        public TurnEnum Scene
        {
            get => (TurnEnum)GetValue(SceneProperty);
            set => SetValue(SceneProperty, value);
        }

        private void Update()
        {
            Dispatcher.Invoke(() =>
            {
                // Each case passes a fixed step key to showRunout as a string, not a number.
                switch (Scene)
                {
                    case TurnEnum.Turn45:
                        HtmlContainer.ExecuteJavaScriptFunction("showRunout", new object[]{"1"});
                        break;
                    case TurnEnum.Turn135:
                        HtmlContainer.ExecuteJavaScriptFunction("showRunout", new object[]{"5"});
                        break;
                    case TurnEnum.Turn135Check:
                        // KnobValue is set first, so later Value changes are forwarded with the
                        // black knob. The explicit setAdjustValue shows the Value already present,
                        // which ValueChanged would not send until it changes. Turn225Check does
                        // the same with white.
                        KnobValue = "black";
                        HtmlContainer.ExecuteJavaScriptFunction("showRunout", new object[]{"6"});
                        HtmlContainer.ExecuteJavaScriptFunction("setAdjustValue", new object[] { Value, "black" });
                        HtmlContainer.ExecuteJavaScriptFunction("showAdjustmentArrows", new object[]{"true"});
                        break;
                    case TurnEnum.Turn225:
                        HtmlContainer.ExecuteJavaScriptFunction("showRunout", new object[]{"2"});
                        break;
                    case TurnEnum.Turn225Check:
                        KnobValue = "white";
                        HtmlContainer.ExecuteJavaScriptFunction("showRunout", new object[]{"3"});
                        HtmlContainer.ExecuteJavaScriptFunction("setAdjustValue", new object[] { Value, "white" });
                        HtmlContainer.ExecuteJavaScriptFunction("showAdjustmentArrows", new object[]{"true"});
                        break;
                    case TurnEnum.Turn225Second:
                        HtmlContainer.ExecuteJavaScriptFunction("showRunout", new object[]{"7"});
                        break;
                    case TurnEnum.Turn315:
                        HtmlContainer.ExecuteJavaScriptFunction("showRunout", new object[]{"4"});
                        break;
                    case TurnEnum.ShowResult:
                        // Clearing KnobValue stops ValueChanged from forwarding readings once the
                        // result is shown.
                        KnobValue = string.Empty;
                        HtmlContainer.ExecuteJavaScriptFunction("showRunout", new object[]{"8"});
                        // The pass band is strict on both sides. For example, 0.15 or -0.19 gives
                        // "ok", while 0.2, -0.25 and the NaN default all give "fail", because
                        // every comparison with NaN is false.
                        if (Value < 0.2 && Value > -0.2)
                            HtmlContainer.ExecuteJavaScriptFunction("showRunoutResult", new object[]{"ok", Value});
                        else
                            HtmlContainer.ExecuteJavaScriptFunction("showRunoutResult", new object[]{"fail", Value});
                        break;
                    case TurnEnum.None:
                        break;
                }
            });
        }

        private static void SceneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is RunoutHtmlContainer o)
            {
                o.Update();
            }
        }

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(RunoutHtmlContainer), new PropertyMetadata(string.Empty, TextChanged));

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        private static void TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is RunoutHtmlContainer o)
            {
                o.Dispatcher.Invoke(() =>
                {
                });
            }
        }


        /// <summary>
        /// Defaults to NaN, so ShowResult without any reading reports "fail".
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double), typeof(RunoutHtmlContainer), 
            new PropertyMetadata(Double.NaN, ValueChanged));

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        public static readonly DependencyProperty KnobValueProperty = DependencyProperty.Register(
            "KnobValue", typeof(string), typeof(RunoutHtmlContainer), new PropertyMetadata(string.Empty, KnobValueChanged));

        public string KnobValue
        {
            get => (string)GetValue(KnobValueProperty);
            set => SetValue(KnobValueProperty, value);
        }

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is RunoutHtmlContainer control)
            {
                // Forwards only while a check scene has set KnobValue to "white" or "black". An
                // empty or other colour drops the change, and the page gets e.NewValue, the double
                // just set.
                if (!string.IsNullOrEmpty(control.KnobValue))
                {
                    if (control.KnobValue.Equals("white"))
                    {
                        control.Dispatcher.Invoke(() =>
                        {
                            control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustValue",
                                new object[] { e.NewValue, "white" });
                        });
                    }

                    if (control.KnobValue.Equals("black"))
                    {
                        control.Dispatcher.Invoke(() =>
                        {
                            control.HtmlContainer.ExecuteJavaScriptFunction("setAdjustValue",
                                new object[] { e.NewValue, "black" });
                        });
                    }
                }
            }
        }

        private static void KnobValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }
    }
}
