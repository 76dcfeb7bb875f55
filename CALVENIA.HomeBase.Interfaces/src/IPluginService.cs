using CALVENIA.Interfaces;
using CALVENIA.Plugins;
using CALVENIA.Plugins.Enums;
using System;
using System.Collections;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Interface class IPluginService<br/>
    /// Implements an API to the pluginservice.
    /// </summary>
    public interface IPluginService : CALVENIA.Interfaces.IService
    {
        /// <summary>
        /// Method GetPluginsOfType<br/>
        /// Provides all the plugins of a certain type.
        /// </summary>
        PluginCollection GetPluginsOfType(Type pluginType, bool getExactTypeOnly);

        /// <summary>
        /// Method FindAssembly<br/>     
        /// Provides an assembly related to the file path.
        /// </summary>
        IPluginAssembly FindAssembly(string friendlyName);

        /// <summary>
        /// Method FindPlugin<br/>
        /// Provides a plugin when using the fully qualified name.
        /// </summary>
        IPluginClient FindPlugin(string friendlyName);

        /// <summary>
        /// Property LoadedPlugins<br/>
        /// Retrieves the plugins that has been loaded.
        /// </summary>
        ICollection LoadedPlugins { get; }

        /// <summary>
        /// This is read-only. FindPlugins takes its directory as an argument, and this interface
        /// sets no link between that argument and this value.
        /// </summary>
        string FilePath { get; }

        /// <summary>
        /// Method IsAssemblyValid<br/>
        /// Verifies if an assembly can be loaded.
        /// </summary>
        bool IsAssemblyValid(string friendlyName);

        /// <summary>
        /// Method IsCriteriaFulfilled<br/>
        /// Verifies if the license criteria is fullfilled.
        /// </summary>
        bool IsCriteriaFulfilled(LicenseCriteria criteria);

        /// <summary>
        /// Method IsFunctionalityEnabled<br/>
        /// Verifies if a functionality of an plugin is enabled.
        /// </summary>
        bool IsFunctionalityEnabled(ILicensedPlugin plugin, PluginFunctionality functionality);

        /// <summary>
        /// Property LoadedAssemblies<br/>
        /// Retrieves the assemblies that has been loaded.
        /// </summary>
        ICollection LoadedAssemblies { get; }

        /// <summary>
        /// Method GetNumberOfPluginsLoaded<br/>
        /// Gets the number of plugins loaded.
        /// </summary>
        int GetNumberOfPluginsLoaded();

        /// <summary>
        /// Method GetNumberOfPluginsLoaded<br/>
        /// Gets the number of plugins loaded, spesific to a subtype.
        /// </summary>
        int GetNumberOfPluginsLoaded(Type pluginType, bool getExactTypeOnly);

        /// <summary>
        /// Finds plugins(classes that implement <c>IPluginClient</c>) within
        /// the code base located in a specified directory <paramref name="directoryPath"/>.
        /// </summary>
        /// <param name="directoryPath"></param>
        void FindPlugins(string directoryPath);

        /// <summary>
        /// Closes and unloads the plugins.
        /// </summary>
        void ClosePlugins();
    }
}
