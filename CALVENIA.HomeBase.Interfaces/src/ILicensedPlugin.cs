using CALVENIA.Interfaces;
using CALVENIA.Plugins.Enums;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// A plugin that needs licenses. Each entry in Licenses can unlock its own functionality.
    /// </summary>
    public interface ILicensedPlugin : IPluginHomeBase, CALVENIA.Interfaces.IPlugin
    {
        LicenseCriteria[] Licenses { get; }

        /// <summary>
        /// Gets the main functionality this <see cref="IPlugin"/> 
        /// provides.
        /// </summary>
        PluginFunctionality MainFunctionality { get; }
    }
}
