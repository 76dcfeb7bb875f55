/*
 * Loads plugin assemblies named CALVENIA.*.dll from a folder through the plugin manager and brings
 * them up in three passes. First, plugins that are services are registered with ServiceManager and
 * initialized; then reports get the host and are initialized; then clients get the host, are
 * initialized and are given their own rotating log. License questions are passed to
 * LicenseManager. Unloading disposes every client before the manager unloads all plugins.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using CALVENIA.Interfaces;
using CALVENIA.Plugins;
using CALVENIA.Plugins.Enums;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Logging;
using CALVENIA.HomeBase.Utils;
using IPlugin = CALVENIA.Interfaces.IPlugin;

namespace CALVENIA.HomeBase.Services.Plugins
{
    /// <summary>
    /// Loads CALVENIA.*.dll plugins, registers the plugins that are services, then hands the host
    /// to reports and clients.
    /// </summary>
    public class PluginService : AbstractService, IPluginService
    {
        // Properties
        public string FilePath { get; private set; } = string.Empty;

        private readonly IPluginHost _hostService;
        private readonly IPluginManager _pluginManager;

        /// <summary> Contructor </summary>
        /// <param name="iPluginHost"></param>
        public PluginService(IPluginHost iPluginHost)
        {
            _hostService = iPluginHost;

            _pluginManager = 
                new FactorySingleInstancePluginManager().GetPluginManager();
        }

        public override void InitializeService()
		{
			base.InitializeService();

            // Loads from the folder that holds the executing assembly's first module.
            FindPlugins(Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName));
		}

        public override void UnloadService()
		{
			ClosePlugins();

            base.UnloadService();
		}

        public PluginCollection GetPluginsOfType(Type pluginType, 
            bool getExactTypeOnly)
        {
            return _pluginManager.GetPluginsOfType(pluginType, getExactTypeOnly);
        }

        public bool IsAssemblyValid(string friendlyName)
		{
			var pluginAssembly = _pluginManager.FindAssembly(friendlyName);    
			if (pluginAssembly == null)
				return false;

            // The outcome is decided by the assembly's first plugin; see IsPluginValid.
            return IsPluginValid(pluginAssembly);
		}

        public bool IsCriteriaFulfilled(LicenseCriteria criteria)
		{
			LicenseInformation result = LicenseManager.CheckLicense(criteria, false);
			// The license is checked first, then judged against the criteria's trial length.
			return result.IsValid(criteria.TrialLength);
		}

        public bool IsFunctionalityEnabled(ILicensedPlugin plugin, PluginFunctionality functionality)
        {
            return LicenseManager.IsFunctionalityEnabled(plugin, functionality, false);
        }

        public IPluginAssembly FindAssembly(string friendlyName)
        {
            return _pluginManager.FindAssembly(friendlyName);
        }
    
        public IPluginClient FindPlugin(string friendlyName)
        {
            var plugAssembly = FindAssembly(friendlyName);

            // Returns null when no assembly matches or when its first plugin is not an
            // IPluginClient.
            return plugAssembly?.Plugins[0] as IPluginClient;
        }

        public ICollection LoadedPlugins => _pluginManager.LoadedPlugins;
        public int GetNumberOfPluginsLoaded()
        {
            return _pluginManager.LoadedPlugins.Count;
        }

        public ICollection LoadedAssemblies => _pluginManager.LoadedAssemblies;
        public int GetNumberOfPluginsLoaded(Type pluginType, 
            bool getExactTypeOnly)
        {
            var plugins = _pluginManager.GetPluginsOfType(pluginType, getExactTypeOnly);

            return plugins.Count;
        }

        public void FindPlugins(string directoryPath)
        {
            if (directoryPath == null)
                return;

            // An empty path only records the executable's folder and loads nothing new, but still
            // initializes whatever is already loaded; a null path does neither.
            if (directoryPath.Length == 0)
		    {
                FilePath = Path.GetDirectoryName(
                    Assembly.GetExecutingAssembly().GetModules()[0].
                    FullyQualifiedName);
            }
            else
            {
                FilePath = directoryPath;

                // Only files matching the name pattern are searched, for types that implement
                // IPlugin.
                _pluginManager.LoadFromFolder(
                    directoryPath, 
                    "CALVENIA.*.dll",
                    typeof(IPlugin), 
                    false, 
                    false,
                    false);
	        }

            //Initializes the plugins
            InitializePlugins();
        }

        public void ClosePlugins()
        {
            var plugins = GetPluginsOfType(typeof(IPluginClient), false);

            foreach(IPluginClient pluginClient in plugins)
            {
                // Each client is disposed before UnloadAll runs.
                pluginClient.Dispose();
            }

            _pluginManager.UnloadAll();
        }

        #region Private Methods
        private bool IsPluginValid(IPluginAssembly assembly)
        {
            // Only the first plugin decides: one without licensing counts as valid, a licensed one
            // is valid when its main functionality is enabled, and an assembly with no plugins is
            // invalid.
            foreach(var plugin in assembly.Plugins)
            {
                var licensedPlugin = plugin as ILicensedPlugin;
                if (licensedPlugin == null)
                {
                    return true;
                }
                else
                {
                    return LicenseManager.IsFunctionalityEnabled(licensedPlugin, licensedPlugin.MainFunctionality, false);
                }
            }
            return false;
        }

        private void InitializePlugins()
        {
            //Initialize services first
            var pluginsOfType = GetPluginsOfType(typeof(IService), false);
            // Services are initialized before reports and clients, so those can already find them
            // through ServiceManager.
            foreach (IService pluginClient in pluginsOfType)
            {
                // Each plugin service is registered under its own type, so lookups by its
                // interfaces find it. Each is initialized here directly.
                ServiceManager.Services.AddService(pluginClient, pluginClient.GetType());
                pluginClient.InitializeService();
            }

            var orderedReports = GetPluginsOfType(typeof(IPluginReport), false);
            foreach(IPluginReport rpot in orderedReports)
            {
                // The host is assigned before Initialize is called.
                rpot.Host = _hostService;
                rpot.Initialize();
            }

            var orderedPlguins = GetPluginsOfType(typeof(IPluginClient), false);
            foreach (IPluginClient pluginClient in orderedPlguins)
            {
                pluginClient.Host = _hostService;
                pluginClient.Initialize();
                // Each client's log is named after its Caption and is attached only after
                // Initialize has run.
                pluginClient.SetLogger(new RotatingLog(pluginClient.Caption, 
					CALVENIA.HomeBase.Properties.Settings.Default.LogDebugMessages, null));
            }
        }
        #endregion
    }
}
