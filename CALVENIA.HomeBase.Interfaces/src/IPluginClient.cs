using System.Collections.Generic;
using System.Drawing;
using NORVEDEX.Logging.Core;
using CALVENIA.Metadata;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Interface class IPluginClient<br/>
    /// Interface for CALVENIA client plugin definition.<br/>
    /// This interface can be used for any CALVENIA plugin that will be included into the CALVENIA Frame,<br/>
    /// as well as for any CALVENIA plugin developed to be hosted and controlled by the CALVENIA Frame (Primarily in CALVENIA.HomeBase.Plugins).
    /// </summary>
    public interface IPluginClient : ILicensedPlugin, IPluginHomeBase
    {
        /// <summary>
        /// Property PluginViews<br/>
        /// Provides a list of the plugin's views.
        /// </summary>
        IList<IPluginView> PluginViews { get; }

        /// <summary>
        /// Property Graphic<br/>
        /// Provides graphic interface-related info on the plugin.
        /// </summary>
        IPluginGraphics Graphic { get; }

        /// <summary>
        /// Property Image<br/>
        /// The image of the plugin at 32x32 resolution.
        /// </summary>
        Bitmap Image { get; }

        /// <summary>
        /// Property Image64<br/>
        /// The image of the plugin at 64x64 resolution.
        /// </summary>
        Bitmap Image64 { get; }

        /// <summary>
        /// Property TileColor<br/>
        /// The background color of the plugin in the application Start layout.
        /// </summary>
        Color TileColor { get; }

        /// <summary>
        /// Sets the plugin logger
        /// </summary>
        void SetLogger(ILogger logger);

        /// <summary>
        /// The setter is public, so both the host and the plugin can change it, and the interface
        /// enforces no order between None, Started, Stopped, Hidden and Shown. None is the first
        /// member, value 0, so a state that is never assigned reads as None.
        /// </summary>
        PluginState State { get; set; }

        /// <summary>
        /// Sets the plugin view
        /// </summary>
        /// <param name="view"></param>
        void SetView(IPluginView view);
    }
}
