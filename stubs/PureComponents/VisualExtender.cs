// A stand-in for PureComponents.EntrySet.Extenders.VisualExtender (WinForms styling), which is not
// served: plain. The extender draws nothing; it holds the styles set for each control and hands
// them back.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PureComponents.EntrySet;

namespace PureComponents.EntrySet.Extenders.VisualExtender
{
    public enum StyleSource
    {
        None, Custom, Parent, Theme, Control, LAYOUT, Visual, Local, Application, Form, System, StyleParent,
        Internal, Inherit, Extender, Global, ApplicationStyle, HostingForm, Earth, Pinned, Library, Enabled, Self,
        Container, Common, Host, Backgrounds, AssemblyStyle, Value, Normal, Hosting, All, TitleOnly, Themed, Static,
        NoStyle, NONE, Element, Client, Behavior
    }

    public enum BorderStyle
    {
        None, Solid, Raised, Bottom, Fixed3D, Single3D, Etched, Dotted, Complete, Line
    }

    public enum TitleStripAlignment
    {
        None, Top, Bottom, Left, Right, Up, South, Near, East
    }

    public enum Position
    {
        TopLeft, TopLeftOutside, Left, LeftTop, TopRight, RightBottom, MiddleLeft
    }

    public enum RequiredSignShape
    {
        Triangle, Arrow, Custom, Hexa, Asterisk, Round
    }

    public enum FlagShape
    {
        Triangle, Plus, Q1
    }

    public enum Brightness
    {
        Dark
    }

    public enum BrightnessEffect
    {
        Default
    }

    public enum ThemeBrightness
    {
        Normal
    }

    public class VisualExtender : Component, IExtenderProvider, ISupportInitialize
    {
        readonly Dictionary<object, StyleSource> styleSources = new Dictionary<object, StyleSource>();
        readonly Dictionary<object, Background> backgrounds = new Dictionary<object, Background>();
        readonly Dictionary<object, Caption> captions = new Dictionary<object, Caption>();
        readonly Dictionary<object, Hyperlink> hyperlinks = new Dictionary<object, Hyperlink>();
        readonly Dictionary<object, RequiredSign> requiredSigns = new Dictionary<object, RequiredSign>();
        readonly Dictionary<object, Shadow> shadows = new Dictionary<object, Shadow>();
        readonly Dictionary<object, Title> titles = new Dictionary<object, Title>();
        readonly Dictionary<object, Flag> flags = new Dictionary<object, Flag>();

        public delegate void FlagClickedEventHandler(object sender, FlagEventArgs args);

        public class FlagEventArgs : EventArgs
        {
        }

        public event FlagClickedEventHandler FlagClicked;

        public VisualExtender()
        {
        }

        public VisualExtender(IContainer container)
        {
            container.Add(this);
        }

        public Backgrounds Backgrounds { get; set; } = new Backgrounds();
        public Captions Captions { get; set; } = new Captions();
        public Hyperlinks Hyperlinks { get; set; } = new Hyperlinks();
        public RequiredSigns RequiredSigns { get; set; } = new RequiredSigns();
        public Shadow Shadows { get; set; } = new Shadow();
        public Theme Theme { get; set; } = new Theme();
        public Titles Titles { get; set; } = new Titles();
        public Control HostingForm { get; set; }

        public bool CanExtend(object extendee)
        {
            return extendee is Control;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        static T Get<T>(Dictionary<object, T> map, object control) where T : new()
        {
            if (!map.TryGetValue(control, out var value))
                map[control] = value = new T();
            return value;
        }

        public void SetStyleSource(object control, StyleSource value) { styleSources[control] = value; }
        public StyleSource GetStyleSource(object control) { return styleSources.TryGetValue(control, out var value) ? value : StyleSource.None; }
        public void SetBackground(object control, Background value) { backgrounds[control] = value; }
        public void SetCaption(object control, Caption value) { captions[control] = value; }
        public Caption GetCaption(object control) { return Get(captions, control); }
        public void SetHyperlink(object control, Hyperlink value) { hyperlinks[control] = value; }
        public void SetRequiredSign(object control, RequiredSign value) { requiredSigns[control] = value; }
        public void SetShadow(object control, Shadow value) { shadows[control] = value; }
        public Shadow GetShadow(object control) { return Get(shadows, control); }
        public void SetTitle(object control, Title value) { titles[control] = value; }
        public Title GetTitle(object control) { return Get(titles, control); }
        public void SetFlag(object control, Flag value) { flags[control] = value; }
    }

    public class ImageStyle
    {
        public ContentAlignment Alignment { get; set; }
    }

    public class WatermarkStyle
    {
        public Font Font { get; set; }
    }

    public class BackgroundStyle
    {
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public Color FadeColor { get; set; }
        public FillStyle FillStyle { get; set; }
        public ImageStyle ImageStyle { get; set; } = new ImageStyle();
        public WatermarkStyle WatermarkStyle { get; set; } = new WatermarkStyle();
    }

    public class Background
    {
        public BackgroundStyle Style { get; set; } = new BackgroundStyle();
        public bool Visible { get; set; }
    }

    public class Backgrounds : Background
    {
    }

    public class CaptionControlStyle
    {
        public Color BackColor { get; set; }
        public Color BorderColor { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public Color FadeColor { get; set; }
        public FillStyle FillStyle { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color UnderlineColor { get; set; }
    }

    public class CaptionStyle
    {
        public CaptionControlStyle DefaultStyle { get; set; } = new CaptionControlStyle();
        public CaptionControlStyle DisabledStyle { get; set; } = new CaptionControlStyle();
        public CaptionControlStyle FocusStyle { get; set; } = new CaptionControlStyle();
        public CaptionControlStyle HoverStyle { get; set; } = new CaptionControlStyle();
    }

    public class Caption
    {
        public ContentAlignment Alignment { get; set; }
        public bool AutoSize { get; set; }
        public string Description { get; set; }
        public int Size { get; set; }
        public CaptionStyle Style { get; set; } = new CaptionStyle();
        public string Text { get; set; }
        public bool Underline { get; set; }
        public bool UseStateStyles { get; set; }
        public bool VisibleCaption { get; set; }
        public bool VisibleShape { get; set; }
    }

    public class Captions
    {
        public CaptionStyle Style { get; set; } = new CaptionStyle();
        public bool VisibleCaption { get; set; }
        public bool VisibleShape { get; set; }
    }

    public class HyperlinkStyle
    {
        public Color Color { get; set; }
        public Color HoverColor { get; set; }
        public Color LinkBackColor { get; set; }
        public Color LinkColor { get; set; }
        public Color VisitedLinkBackColor { get; set; }
        public Color VisitedLinkColor { get; set; }
    }

    public class Hyperlink
    {
        public HyperlinkStyle Style { get; set; } = new HyperlinkStyle();
        public object Value { get; set; }
        public bool Visible { get; set; }
    }

    public class Hyperlinks
    {
        public HyperlinkStyle Style { get; set; } = new HyperlinkStyle();
        public bool Visible { get; set; }
    }

    public class RequiredSignStyle
    {
        public Color BackColor { get; set; }
        public Color Color { get; set; }
        public Color ForeColor { get; set; }
        public Position Position { get; set; }
        public RequiredSignShape Shape { get; set; }
    }

    public class RequiredSign
    {
        public RequiredSignStyle Style { get; set; } = new RequiredSignStyle();
        public bool Visible { get; set; }
    }

    public class RequiredSigns : RequiredSign
    {
    }

    public class Shadow
    {
        public Color Color { get; set; }
        public bool Visible { get; set; }
    }

    public class Shadows : Shadow
    {
    }

    public class Theme
    {
        public Color BackColor { get; set; }
        public BrightnessValue Brightness { get; set; }
        public Color ForeColor { get; set; }
        public Color SelectionColor { get; set; }
    }

    /// <summary>
    /// The callers set a theme's brightness as a number or as one of the named brightness values.
    /// </summary>
    public struct BrightnessValue
    {
        readonly float value;

        BrightnessValue(float value)
        {
            this.value = value;
        }

        public static implicit operator BrightnessValue(int value) { return new BrightnessValue(value); }
        public static implicit operator BrightnessValue(float value) { return new BrightnessValue(value); }
        public static implicit operator BrightnessValue(Darkness value) { return new BrightnessValue((int)value); }
        public static implicit operator BrightnessValue(Brightness value) { return new BrightnessValue((int)value); }
        public static implicit operator BrightnessValue(BrightnessEffect value) { return new BrightnessValue((int)value); }
        public static implicit operator BrightnessValue(ThemeBrightness value) { return new BrightnessValue((int)value); }
    }

    public class TitleStrip
    {
        public TitleStripAlignment Alignment { get; set; }
        public Color BackColor { get; set; }
        public Color FadeColor { get; set; }
        public FillStyle FillStyle { get; set; }
        public float Size { get; set; }
    }

    public class TitleStyle
    {
        public ContentAlignment Alignment { get; set; }
        public Color BackColor { get; set; }
        public Color FadeColor { get; set; }
        public FillStyle FillStyle { get; set; }
        public Color SubtitleColor { get; set; }
        public Font SubtitleFont { get; set; }
        public Color TitleColor { get; set; }
        public Font TitleFont { get; set; }
        public TitleStrip TitleStrip { get; set; } = new TitleStrip();
    }

    public class Title
    {
        public Image Image { get; set; }
        public bool ShowDescription { get; set; }
        public TitleStyle Style { get; set; } = new TitleStyle();
        public string SubtitleText { get; set; }
        public string TitleText { get; set; }
        public bool VisibleSubtitle { get; set; }
        public bool VisibleTitle { get; set; }
        public bool VisibleTitleStrip { get; set; }
    }

    public class Titles
    {
        public TitleStyle Style { get; set; } = new TitleStyle();
        public bool Visible { get; set; }
    }

    public class Flag
    {
        public Color Color { get; set; }
        public object Data { get; set; }
        public Position Position { get; set; }
        public FlagShape Shape { get; set; }
        public bool Visible { get; set; }
    }
}
