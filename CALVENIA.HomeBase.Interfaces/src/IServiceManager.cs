using CALVENIA.Interfaces;
using System;

namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Interface class IServiceManager<br/>
    /// Defines the contract for a service manager in the CALVENIA HomeBase system.<br/>
    /// </summary>
    public interface IServiceManager
    {
        /// <summary>
        /// Method UnloadAllServices
        /// </summary>
        void UnloadAllServices();

        /// <summary>
        /// Method AddService
        /// </summary>
        void AddService(IService service, Type type);

        /// <summary>
        /// Method Service. Gets the service of type T.
        /// </summary>
        T Service<T>();
    }
}
