using System;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase.Services
{
    /// <summary>
    /// Gives the HomeBase configuration to the program and the plug-ins. The values live in
    /// Properties.Settings: Write saves them, Read loads them again.
    /// </summary>
    public class ConfigurationService : AbstractService, IConfigurationService
    {
        private readonly HomeBaseConfiguration _homeBaseConfiguration = new HomeBaseConfiguration();

        public ConfigurationService()
        {
            _homeBaseConfiguration.ConfigurationChanged += (sender, property) => ConfigurationChanged?.Invoke(this, property);
        }

        public IHomeBaseConfiguration HomeBaseConfiguration => _homeBaseConfiguration;

        public event EventHandler<string> ConfigurationChanged;

        public void Write()
        {
            Properties.Settings.Default.Save();
        }

        public void Read()
        {
            Properties.Settings.Default.Reload();
        }
    }
}
