/*
 * Keeps one application-wide tool strip and its six image buttons in static state. Initialize
 * builds that state: it creates one button per ToolButtonType, adds them to the given strip and
 * binds each to a command from the command manager. Every other member reads those statics, so
 * Initialize has to run first; only Translate guards against this by returning when no buttons
 * exist. Translate and SetPluginTooltip both route the Plugin button's tooltip through
 * TranslatePluginTooltip. The last plugin is remembered, so a later language change re-applies its
 * tooltip.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins.Enums;
using CALVENIA.Utilities;

namespace CALVENIA.HomeBase.Utils;

public static class ToolBarManager
{
    private static ToolStrip _toolStrip;
    private static Dictionary<ToolButtonType, ToolButton> _buttons;
    /// <summary>
    /// Last value passed to SetPluginTooltip; until then it holds the enum's default, which
    /// Translate still passes on.
    /// </summary>
    private static PluginFunctionality _pluginFunctionality;

    public enum ToolButtonType
    {
        Home,
        Print,
        Help,
        Plugin,
        Settings,
        Comments
    }

    #region Initialization

    public static void Initialize(ToolStrip toolStrip, ICommandManager cmdMgr)
    {
        // Initialize buttons
        _buttons = new Dictionary<ToolButtonType, ToolButton>();
        _toolStrip = toolStrip;

        // Add buttons for HomeBase
        _buttons.Add(ToolButtonType.Home, new ToolButton(Properties.Resources.house, ToolButton.Windows8Colors.Orange, true, 128, 74));
        _buttons.Add(ToolButtonType.Comments, new ToolButton(Properties.Resources.notebook, ToolButton.Windows8Colors.Orange, true, 128, 74));
        _buttons.Add(ToolButtonType.Help, new ToolButton(Properties.Resources.help, ToolButton.Windows8Colors.Orange, false, 128, 74));
        _buttons.Add(ToolButtonType.Settings, new ToolButton(Properties.Resources.gear, ToolButton.Windows8Colors.Orange, false, 128, 74));
        _buttons.Add(ToolButtonType.Print, new ToolButton(Properties.Resources.printer, ToolButton.Windows8Colors.Orange, false, 128, 74));
        _buttons.Add(ToolButtonType.Plugin, new ToolButton(Properties.Resources.window, ToolButton.Windows8Colors.Orange, false, 128, 74));

        // Every button in the dictionary goes onto the strip before any command is connected.
        foreach (ToolButton button in _buttons.Values)
        {
            _toolStrip.Items.Add(button);
        }
        _toolStrip.Update();

        // Connect commanders
        ToolBarButtonCommander.Connect(_buttons[ToolButtonType.Print], cmdMgr.CommandReport);
        // Each button is bound to exactly one command property of cmdMgr; Print goes to
        // CommandReport and Plugin to CommandTogglePlugin.
        ToolBarButtonCommander.Connect(_buttons[ToolButtonType.Home], cmdMgr.CommandShowStartMenu);
        ToolBarButtonCommander.Connect(_buttons[ToolButtonType.Settings], cmdMgr.CommandViewSettings);
        ToolBarButtonCommander.Connect(_buttons[ToolButtonType.Comments], cmdMgr.CommandViewComments);
        ToolBarButtonCommander.Connect(_buttons[ToolButtonType.Help], cmdMgr.CommandViewHelp);
        ToolBarButtonCommander.Connect(_buttons[ToolButtonType.Plugin], cmdMgr.CommandTogglePlugin);
    }

    /// <summary>
    /// The language object is dynamic, so properties such as Button_Print are resolved only when
    /// this runs.
    /// </summary>
    public static void Translate(dynamic language)
    {
        // Translate each button. Catch if Plugin button is not present.
        if (language == null || _buttons == null) return;

        if (_buttons.TryGetValue(ToolButtonType.Print, out ToolButton btn))
            btn.ToolTipText = language.Button_Print;
        if (_buttons.TryGetValue(ToolButtonType.Home, out btn))
            btn.ToolTipText = language.Button_StartScreen;
        if (_buttons.TryGetValue(ToolButtonType.Help, out btn))
            btn.ToolTipText = language.Menu_Help;
        if (_buttons.TryGetValue(ToolButtonType.Settings, out btn))
            btn.ToolTipText = language.Settings;
        if (_buttons.TryGetValue(ToolButtonType.Comments, out btn))
            btn.ToolTipText = language.HeaderComment;
        // Unlike the lines above, the Plugin tooltip is not read from the language argument but
        // from the language service, using the stored plugin.
        TranslatePluginTooltip(_pluginFunctionality);
    }

    public static bool Visible
    {
        set
        {
            if (_toolStrip.Visible == value) return;
            _toolStrip.Visible = value;
        }
    }

    #endregion

    /// <summary>
    /// Initialize adds all six enum values, so afterwards this throws KeyNotFoundException only for
    /// values outside the enum.
    /// </summary>
    public static void SetIcon(ToolButtonType button, Image image)
    {
        _buttons[button].Image = image;
    }

    public static void SetPluginTooltip(PluginFunctionality plugin)
    {
        _pluginFunctionality = plugin;
        TranslatePluginTooltip(plugin);
    }

    /// <summary>
    /// CamAligner, CamAligner2 and CamAligner5 all map to lang.CamAlignerSettings; any value not
    /// listed gets an empty tooltip.
    /// </summary>
    private static void TranslatePluginTooltip(PluginFunctionality plugin)
    {
        // Translations are fetched from the service on every call rather than cached.
        dynamic lang = Services.ServiceManager.Services.Service<ILanguageService>().Translate;
        string tooltip;
        switch (plugin)
        {
            case PluginFunctionality.CamAligner:
            case PluginFunctionality.CamAligner2:
            case PluginFunctionality.CamAligner5:
                tooltip = lang.CamAlignerSettings;
                break;

            case PluginFunctionality.iTrackII:
                tooltip = lang.Itrack2Settings;
                break;

            case PluginFunctionality.TireManagement:
                tooltip = lang.TireManagerCaption;
                break;

            default:
                tooltip = string.Empty;
                break;
        }

        // TryGetValue tolerates a missing Plugin button, but _buttons itself must already exist.
        if (_buttons.TryGetValue(ToolButtonType.Plugin, out ToolButton button))
        {
            button.ToolTipText = tooltip;
        }
    }

    public static void ShowButton(ToolButtonType button) => _buttons[button].Visible = true;

    public static void HideButton(ToolButtonType button) => _buttons[button].Visible = false;
}
