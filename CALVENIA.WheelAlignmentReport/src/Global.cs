using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// Static holder for host services shared by the report views. Every field stays null until
    /// Initialize runs, so nothing may read them before the plugin is initialized.
    /// </summary>
    public class Global
    {
        /// <summary>
        /// home base configuration object
        /// </summary>
        public static IHomeBaseConfiguration HomeBaseConfiguration;

        /// <summary>
        /// command server instance. Use this to invoke your signatory command.
        /// </summary>
        public static ICommandService CommandService;

        /// <summary>
        /// plugin host. Use this to get any service in the CALVENIA HomeBase
        /// </summary>
        public static IPluginHost PluginHost;

        /// <summary>
        /// help service
        /// </summary>
        public static IHelpSystem HelpService;

        /// <summary>
        /// language translation service
        /// </summary>
        public static dynamic Translation;

        /// <summary>
        /// thread reader service. Use this to add, remove, start and stop thread handling
        /// </summary>
        public static ITreadReaderService TreadReaderService;

        /// <summary>
        /// Order subject is a centralized location to get the current order to and set the current order to
        /// </summary>
        public static IOrderSubject OrderSubject;

        /// <summary>
        /// Services let you enable specific functionality in CALVENIA HomeBase
        /// </summary>
        public static IServiceManager ServiceManager;

        /// <summary>
        /// initialize all global variables
        /// </summary>
        public static void Initialize(IPluginHost pluginHost)
        {
            // Assign the host first; the rest of the fields are taken from its service manager.
            PluginHost = pluginHost;
            ServiceManager = pluginHost.ServiceManager;
            HomeBaseConfiguration = pluginHost.ServiceManager.Service<IConfigurationService>().HomeBaseConfiguration;
            CommandService = pluginHost.ServiceManager.Service<ICommandService>();
            HelpService = pluginHost.ServiceManager.Service<IHelpSystem>();
            // The language service is initialized before its Translate member is stored, so
            // Translation is only read after setup.
            PluginHost.ServiceManager.Service<ILanguageService>().InitializeService();
            Translation = PluginHost.ServiceManager.Service<ILanguageService>().Translate;
            TreadReaderService = pluginHost.ServiceManager.Service<ITreadReaderService>();
            // Reads the order subject through CommandService, so this line must stay after
            // CommandService is assigned or it would throw.
            OrderSubject = CommandService.OrderSubject;
        }
    }
}
