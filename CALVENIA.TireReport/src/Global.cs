/*
 * Holds static references to the host's services, which the rest of the plugin reads. Initialize
 * fills them from the plugin host's service manager, so it must run before any other code reads
 * these fields. HasTireData walks from the current order detail to its first frame, then that
 * frame's axles, their wheels and their tires, and returns true at the first tire it finds.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.TireReport
{
    /// <summary>
    /// Allows reference to the common resources of the application
    /// </summary>
    public class Global
    {
        //Static reference to application level resources
        public static IHomeBaseConfiguration HomeBaseConfiguration;
        public static ICommandService CommandService;
        public static IPluginHost PluginHost;
        public static IHelpSystem HelpService;
        public static dynamic Translation;
        public static ITreadReaderService TreadReaderService;
        public static IOrderSubject OrderSubject;
        public static CALVENIA.HomeBase.Interfaces.IServiceManager ServiceManager;

        /// <summary>
        /// Initializes the plugin host
        /// </summary>
        public static void Initialize(IPluginHost pluginHost)
        {
            PluginHost = pluginHost;
            ServiceManager = pluginHost.ServiceManager;
            HomeBaseConfiguration = pluginHost.ServiceManager.Service<IConfigurationService>().HomeBaseConfiguration;
            CommandService = pluginHost.ServiceManager.Service<ICommandService>();
            HelpService = pluginHost.ServiceManager.Service<IHelpSystem>();

            // The language service is initialized before its Translate member is read, so
            // Translation is taken from a service that is already set up.
            pluginHost.ServiceManager.Service<ILanguageService>().InitializeService();
            Translation = pluginHost.ServiceManager.Service<ILanguageService>().Translate;
            TreadReaderService = pluginHost.ServiceManager.Service<ITreadReaderService>();
            // OrderSubject is read from CommandService, so this line must stay after
            // CommandService is assigned.
            OrderSubject = CommandService.OrderSubject;
        }

        internal static bool HasTireData()
        {
            // The cast unboxes, so it requires the stored "OrderDetailId" value to be a boxed int;
            // any other type throws InvalidCastException.
            int orderDetailId = (int)OrderSubject.CurrentOrderDetailItem["OrderDetailId"];
            var frames = Global.OrderSubject.Frames.FindFrames(orderDetailId);
            if (frames == null || frames.Length == 0)
                return false;

            // Only the first frame is examined, so tires on the detail's other frames do not
            // count.
            Axle[] axles = Global.OrderSubject.Axles.FindAxles(frames[0].FrameId);
            if (axles == null)
                return false;

            foreach (Axle axle in axles)
            {
                var wheels = Global.OrderSubject.Wheels.FindWheels(axle.AxleId);
                foreach (var wheel in wheels)
                {
                    if (Global.OrderSubject.Tires.FindTires(wheel.WheelId).Length > 0)
                        return true;
                }
            }

            return false;
        }
    }
}
