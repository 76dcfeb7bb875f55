using System.Windows.Forms;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Interface class IPluginGraphics<br/>
    /// Provides info on the graphic, related to plugins.
    /// </summary>
    public interface IPluginGraphics
    {
        /// <summary>
        /// Property PluginControl<br/>
        /// The tabbed control related to the plugin.
        /// </summary>
        Control PluginControl { get; }

        /// <summary>
        /// Property ClientHeight<br/>
        /// The plugin tab client height.
        /// </summary>
        int ClientHeight { get; }

        /// <summary>
        /// Property ClientWidth<br/>
        /// The plugin tab client width.
        /// </summary>
        int ClientWidth { get; }

        /// <summary>
        /// Property PluginMenu<br/>
        /// The menu from the plugin.
        /// </summary>
        MainMenu PluginMenu { get; }
    }
}
