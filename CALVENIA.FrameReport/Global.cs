/*
 * Holds the host services that the report classes read through static fields. Initialize fills
 * them from the plugin host and must run before any report model is built.
 */
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.FrameReport
{
    public class Global
    {
        public static IHomeBaseConfiguration HomeBaseConfiguration;
        public static ICommandService CommandService;

        public static IPluginHost PluginHost;
        public static IHelpSystem HelpService;
        public static dynamic Translation;
        public static ITreadReaderService TreadReaderService;
        public static IOrderSubject OrderSubject;
        public static IServiceManager ServiceManager;

        public static void Initialize(IPluginHost pluginHost)
        {
            PluginHost = pluginHost;
            ServiceManager = pluginHost.ServiceManager;
            HomeBaseConfiguration = pluginHost.ServiceManager.Service<IConfigurationService>().HomeBaseConfiguration;
            CommandService = pluginHost.ServiceManager.Service<ICommandService>();
            HelpService = pluginHost.ServiceManager.Service<IHelpSystem>();
            // The language service is initialized before its Translate object is read into
            // Translation.
            PluginHost.ServiceManager.Service<ILanguageService>().InitializeService();
            Translation = PluginHost.ServiceManager.Service<ILanguageService>().Translate;
            TreadReaderService = pluginHost.ServiceManager.Service<ITreadReaderService>();
            // OrderSubject is taken from CommandService, so it has to be assigned after
            // CommandService.
            OrderSubject = CommandService.OrderSubject;
        }
    }
}
