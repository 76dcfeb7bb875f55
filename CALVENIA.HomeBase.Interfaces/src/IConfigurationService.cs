using System;
using CALVENIA.Interfaces;
namespace CALVENIA.HomeBase.Interfaces
{
    /// <summary>
    /// Configuration Service is used to
    /// manage all global configuration
    /// settings within the HomeBase.
    /// </summary>
    public interface IConfigurationService : IService, IPlugin
    {
        /// <summary>
        /// Write persists the current settings and Read reloads them. ConfigurationChanged carries
        /// a text describing the change.
        /// </summary>
        IHomeBaseConfiguration HomeBaseConfiguration { get; }
        void Write();
        void Read();
        event EventHandler<String> ConfigurationChanged;
    }
}
