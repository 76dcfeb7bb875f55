/*
 * A WPF user control that loads an HTML page from this assembly's resources and drives it by
 * calling JavaScript functions in it. Three dependency properties forward their changes to the
 * page: Scene picks an animation sequence, while Text and Distance push values. Each script call
 * runs through the control's Dispatcher with Invoke. Whenever the control becomes visible, the
 * current Scene is replayed to the page.
 */
namespace CALVENIA.itrack2.ResourcePlayers;

using CALVENIA.WPFUtilities.HtmlContainer;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

/// <summary>
/// Interaction logic for RollHtmlContainer.xaml
/// </summary>
public partial class RollHtmlContainer : UserControl
{
    public static readonly DependencyProperty SceneProperty =
        DependencyProperty.Register("Scene", typeof(SceneEnum), typeof(RollHtmlContainer),
            new PropertyMetadata(SceneEnum.None, SceneChanged));

    public static readonly DependencyProperty TextProperty =
        DependencyProperty.Register("Text", typeof(string), typeof(RollHtmlContainer),
            new PropertyMetadata(string.Empty, TextChanged));

    public static readonly DependencyProperty DistanceProperty =
        DependencyProperty.Register("Distance", typeof(string), typeof(RollHtmlContainer),
            new PropertyMetadata(string.Empty, DistanceChanged));

    public RollHtmlContainer()
    {
        InitializeComponent();
        // In the designer the constructor stops after InitializeComponent, so no page is loaded
        // and the visibility handler is never attached.
        if (DesignerProperties.GetIsInDesignMode(this))
        {
            return;
        }

        // The resource assembly, relative URL and wait mode are all set before LoadHtml is called.
        HtmlContainer.ResourceAssembly = Assembly.GetAssembly(typeof(RollHtmlContainer));
        HtmlContainer.Url = "Html/Roll/Roll.html";
        HtmlContainer.WaitFor = HtmlContainer.LoadedEvents.PAGE_LOAD;
        this.IsVisibleChanged += this.VisibilityChanged;
        HtmlContainer.LoadHtml();
    }

    private void VisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Only a change to visible replays the scene; hiding the control sends nothing to the
        // page.
        if (!((bool)e.NewValue))
        {
            return;
        }

        this.Update();
    }

    public SceneEnum Scene
    {
        get => ((SceneEnum)this.GetValue(SceneProperty));
        set => this.SetValue(SceneProperty, value);
    }

    /// <summary>
    /// Maps Scene to a sequence name passed to showSequence, for example Forward gives "forward".
    /// None, and any value not listed, sends nothing.
    /// </summary>
    private void Update()
    {
        void Action()
        {
            switch (this.Scene)
            {
                case SceneEnum.Backward:
                    this.HtmlContainer.ExecuteJavaScriptFunction("showSequence", "backward");
                    break;

                case SceneEnum.Forward:
                    this.HtmlContainer.ExecuteJavaScriptFunction("showSequence", "forward");
                    break;

                case SceneEnum.Roll:
                    // Roll pushes the current Text with setText before starting the "rotate"
                    // sequence.
                    this.HtmlContainer.ExecuteJavaScriptFunction("setText", this.Text);
                    this.HtmlContainer.ExecuteJavaScriptFunction("showSequence", "rotate");
                    break;

                case SceneEnum.Stop:
                    this.HtmlContainer.ExecuteJavaScriptFunction("showSequence", "stop");
                    break;

                case SceneEnum.Distance:
                    this.HtmlContainer.ExecuteJavaScriptFunction("showSequence", "distance");
                    break;

                case SceneEnum.None:
                default:
                    break;
            }
        }

        // Invoke runs synchronously, so a caller on another thread waits until the script call
        // finishes.
        this.Dispatcher.Invoke(Action);
    }

    private static void SceneChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        // Any other DependencyObject is ignored.
        if (d is not RollHtmlContainer control)
        {
            return;
        }

        control.Update();
    }

    public string Text
    {
        get => (string)this.GetValue(TextProperty);
        set => this.SetValue(TextProperty, value);
    }

    private static void TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not RollHtmlContainer control)
        {
            return;
        }

        void Action()
        {
            // A null new value is sent as an empty string; DistanceChanged passes its value
            // through without this substitution.
            control.HtmlContainer.ExecuteJavaScriptFunction("setText", e.NewValue == null ? "" : e.NewValue);
        }

        control.Dispatcher.Invoke(Action);
    }

    public string Distance
    {
        get => ((string)this.GetValue(DistanceProperty));
        set => this.SetValue(DistanceProperty, value);
    }

    private static void DistanceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is not RollHtmlContainer control)
        {
            return;
        }

        void Action()
        {
            control.HtmlContainer.ExecuteJavaScriptFunction("setDistance", (string)e.NewValue);
        }

        control.Dispatcher.Invoke(Action);
    }

    /// <summary>
    /// None is the default Scene given in the property metadata, so a new control starts with no
    /// sequence.
    /// </summary>
    public enum SceneEnum
    {
        None,
        Forward,
        Backward,
        Stop,
        Roll,
        Distance
    }
}
