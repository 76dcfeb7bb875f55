using CALVENIA.Interfaces;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Interface class IPluginHomeBase
    /// Provides all the access API for a CALVENIA plugin.
    /// </summary>
    public interface IPluginHomeBase : CALVENIA.Interfaces.IPlugin
    {
        #region Properties
        /// <summary>
        /// Plugin name without "CALVENIA.Plugins." prefix.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Plugin caption used in the plugin tab.
        /// </summary>
        string Caption { get; }

        /// <summary>
        /// Plugin short description.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Company name for the plugin author.
        /// </summary>
        string Author { get; }

        /// <summary>
        /// Plugin version number e.g. "1.0.0.0  2007-11-11"
        /// </summary>
        string Version { get; }

        /// <summary>
        /// The host that the plugin runs in.
        /// </summary>
        IPluginHost Host { get; set; }
        #endregion

        #region IPluginHomeBase Methods
        /// <summary>
        /// Initializes the plugin. Should be called from all the plugins using the plugin.
        /// </summary>
        bool Initialize();

        /// <summary>
        /// Releases all resources used and informs CALVENIA Frame of state by calling OnStateChange event handler.
        /// </summary>
        void Dispose();
        #endregion
    }
}
