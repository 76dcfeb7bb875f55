using System.Collections.Generic;
using CALVENIA.HomeBase.Services;
using Xunit;

namespace CALVENIA.Tests.HomeBaseProgram
{
    /// <summary>
    /// ServiceManager.Services itself cannot be built under Mono: BluetoothService's constructor calls WPF's
    /// BindingOperations and LanguageService loads its translations through WPF. The configuration service,
    /// which the manager starts first, runs without WPF.
    /// </summary>
    public class ServiceTests
    {
        [Fact]
        public void ConfigurationService_RaisesChangesOfSettingsAndEquipment()
        {
            var service = new ConfigurationService();
            var changes = new List<string>();
            service.ConfigurationChanged += (s, name) => changes.Add(name);
            service.InitializeService();

            bool login = service.HomeBaseConfiguration.EnabledLogin;
            service.HomeBaseConfiguration.EnabledLogin = !login;
            service.HomeBaseConfiguration.Equipment.ADAS = service.HomeBaseConfiguration.Equipment.ADAS;
            service.HomeBaseConfiguration.EnabledLogin = login;

            Assert.Equal(new[] { "EnabledLogin", "ADAS", "EnabledLogin" }, changes);
            Assert.Equal("CALVENIA", service.HomeBaseConfiguration.Brand);
            service.UnloadService();
        }
    }
}
