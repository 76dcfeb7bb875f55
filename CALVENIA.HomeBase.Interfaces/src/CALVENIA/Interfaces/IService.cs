using CALVENIA.Plugins;
using System;

namespace CALVENIA.Interfaces
{
    /// <summary>
    /// Interface class IService<br/>
    /// An interface specifying the different responsebilities and methods,<br/>
    /// that an implementing class need to contain, in order to act as a service/pluggable component.
    /// </summary>
    public interface IService : IPlugin
    {
        /// <summary>
        /// Void Method InitializeService<br/>
        /// Method to use for initializing the service.
        /// </summary>
        void InitializeService();

        /// <summary>
        /// Void Method UnloadService<br/>
        /// Method to use for unloading the service.
        /// </summary>
        void UnloadService();

        /// <summary>
        /// Event Initialize<br/>
        /// Should be fired when the service is starting, in order for other service to respond to this event.
        /// </summary>
        event EventHandler Initialize;

        /// <summary>
        /// Event Unload<br/>
        /// Should be fired when the service is stopping, in order for other service to respond to this event.
        /// </summary>
        event EventHandler Unload;
    }
}
