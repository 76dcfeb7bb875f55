// ReSharper disable once CheckNamespace
// ReSharper disable once RedundantUsingDirective
using System.Runtime.Remoting.Contexts;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Interfaces;
using CALVENIA.HomeBase.Services.Bluetooth;
using CALVENIA.HomeBase.Services.Command;
using CALVENIA.HomeBase.Services.Language;
using CALVENIA.HomeBase.Services.TreadReader;
using CALVENIA.HomeBase.Services.Help;
using CALVENIA.HomeBase.Services.TCDevice;
using CALVENIA.HomeBase.Services.Resources;

namespace CALVENIA.HomeBase.Services
{
	/// <summary>
	/// Service Manager
	/// </summary>
	[Synchronization]
    public class ServiceManager : IServiceManager
    {
        // Services Variables
	    private readonly System.Collections.ArrayList   _serviceList =
		    new System.Collections.ArrayList();
	    /// <summary>
	    /// Maps a requested type to its service; AddService fills it, and Service&lt;T&gt; adds
	    /// entries when a scan finds a match.
	    /// </summary>
	    private readonly System.Collections.Hashtable   _servicesHashtable =
		    new System.Collections.Hashtable();


	    /// <summary>
	    /// Runs once, for the static Services instance. The order of these calls is the order used
	    /// by InitializeServices and UnloadAllServices, and ConfigurationService comes before
	    /// LanguageService, whose initialization subscribes to it.
	    /// </summary>
	    ServiceManager()
	    {
			AddService(new ConfigurationService(), typeof(IConfigurationService));
			AddService(new LanguageService(),      typeof(ILanguageService));
			AddService(new ResourceService(),      typeof(IResourceService));
			AddService(new CommandService(),       typeof(ICommandService));
			AddService(new BluetoothService(),     typeof(IBluetoothService));
			AddService(new TreadReaderService(),   typeof(ITreadReaderService));
			AddService(new HelpService(),          typeof(IHelpSystem));
			AddService(new TCDeviceService(),      typeof(ITCDeviceService));
	    }

	    /// <summary>
	    /// Gets the current Service Manager instance.
	    /// </summary>
	    public static ServiceManager Services { get; } = new ServiceManager();

	    /// <summary> Initialize Services </summary>
	    public void InitializeServices()
	    {
		    //Loop thru Each Service.
		    foreach(IService service in _serviceList)
		    {
			    service.InitializeService();
		    }
	    }

	    /// <summary> Unload Services </summary>
	    public void UnloadAllServices()
	    {
		    foreach (IService service in _serviceList)
		    {
				service.UnloadService();
		    }
	    }

		#region IServiceProvider Methods

	    public void AddService(IService service, System.Type type)
        {
            this._serviceList.Add(service);
            // A second service under the same type replaces the mapping, while the list keeps
            // both.
            this._servicesHashtable[type] = service;
        }

	    /// <summary>
	    /// Matches the type against each interface the service implements, then against its class
	    /// and each base class up to object.
	    /// </summary>
	    private bool IsInstanceOfType(System.Type type, IService service)
	    {
		    System.Type serviceType = service.GetType();

		    // Check Interfaces
		    System.Type[] interfaces = serviceType.GetInterfaces();
		    foreach(System.Type interf in interfaces)
		    {
			    if (interf == type)
				    return true;
		    }

		    // Check Base-Classes
		    while(serviceType != typeof(object))
		    {
			    if (type == serviceType)
				    return true;
			    serviceType = serviceType.BaseType;
		    }

		    return false;
	    }

		/// <summary>Gets the service that is an instance of <SPAN class="keyword">Type</SPAN>.</summary>
		/// <typeparam name="T">Type Service Requested.</typeparam>
		/// <returns><SPAN class="keyword">Type</SPAN> service.</returns>
	    public T Service<T>()
	    {
		    System.Type providerType = typeof(T);
		    // A direct hit, either a registered type or one found by an earlier scan.
		    IService service = _servicesHashtable[providerType] as IService;
		    if(service != null)
				return (T)service;

		    // Search thru all Services.
		    foreach(IService iService in _serviceList)
		    {
			    if(IsInstanceOfType(providerType, iService))
			    {
					// Caches the match, so a plugin registered under its concrete type is found by
					// interface later without another scan.
					_servicesHashtable[providerType] = iService;

				    return (T)iService;
			    }
		    }

			// With no match, interface and class types come back null.
			return default(T);
		}
		#endregion
    }
}
