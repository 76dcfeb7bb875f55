using System.Drawing;
using NORVEDEX.Logging.Core;
using CALVENIA.HomeBase.cs;
using CALVENIA.Interfaces;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Interface class IPluginReport<br/>
    /// This interface supplies metadata about the plugin.
    /// </summary>
    public interface IPluginReport : IPluginHomeBase
    {
        /// <summary>
        /// Provides reporting properties.
        /// </summary>
        object Properties { get; }

        /// <summary>
        /// Void Method SaveSettings
        /// </summary>
        void SaveSettings();

        /// <summary>
        /// Void Method LoadSettings
        /// </summary>
        void LoadSettings();

        /// <summary>
        /// PluginIcon
        /// </summary>
        Icon PluginIcon { get; }

        /// <summary>
        /// Clears all the data stored in the report. 
        /// </summary>
        void ClearData();

        /// <summary>
        /// Prepares the plugin report.
        /// </summary>
        void UpdateData(ILogger logger);
    }
}
