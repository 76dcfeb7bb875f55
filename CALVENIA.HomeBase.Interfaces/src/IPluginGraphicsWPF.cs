using System.Windows.Controls;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Interface class IPluginGraphicsWPF<br/>
    /// Provides graphical user interface API info on a plugin tab form 
    /// within the client.
    /// </summary>
    public interface IPluginGraphicsWPF
    {
        /// <summary>
        /// Retrieves the control of the plugins tab form.
        /// </summary>
        System.Windows.Controls.Control PluginControl { get; }

        /// <summary>
        /// Retrieves the plugins tab form client height.
        /// </summary>
        int ClientHeight { get; }

        /// <summary>
        /// Retrieves the plugins tab form client width.
        /// </summary>
        int ClientWidth { get; }

        /// <summary>
        /// Retrieves the plugins main menu.
        /// </summary>
        MainMenu PluginMenu { get; }
    }
}
