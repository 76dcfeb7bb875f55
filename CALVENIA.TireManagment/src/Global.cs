/*
 * Holds the plug-in host and five services it supplies, in static fields that any code reads
 * directly. Initialize must run first, because the tyre converters read ConfigurationService on
 * every conversion and it is null until then.
 */
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.TireManagment
{
    /// <summary>
    /// The host and the services the tyre manager reads, taken from the plug-in host once it is set.
    /// </summary>
    public class Global
    {
        public static IPluginHost PluginHost;
        public static IConfigurationService ConfigurationService;
        public static ILanguageService LanguageService;
        public static ICommandService CommandService;
        public static IHelpSystem HelpService;
        public static ITreadReaderService TreadReaderService;

        public static void Initialize(IPluginHost pluginHost)
        {
            PluginHost = pluginHost;
            // Each service is looked up once here, and the fields keep these instances until
            // Initialize is called again.
            ConfigurationService = pluginHost.ServiceManager.Service<IConfigurationService>();
            LanguageService = pluginHost.ServiceManager.Service<ILanguageService>();
            CommandService = pluginHost.ServiceManager.Service<ICommandService>();
            HelpService = pluginHost.ServiceManager.Service<IHelpSystem>();
            TreadReaderService = pluginHost.ServiceManager.Service<ITreadReaderService>();
        }
    }
}
