using System;
using System.Collections.Generic;
using System.Linq;
using CALVENIA.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Services.Resources;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services.Plugins;
using CALVENIA.HomeBase.Utils;
using CALVENIA.Plugins;
using Xunit;

namespace CALVENIA.Tests.HomeBaseProgram
{
    /// <summary>
    /// FormMain, the program's plug-in host, holds WPF windows, and ServiceManager.Services starts services that
    /// use WPF, which Mono cannot load: this host hands over the program's data layer, window and the services
    /// that run without WPF instead.
    /// </summary>
    public class TestHost : IPluginHost, IServiceManager
    {
        private readonly List<IService> _services = new List<IService> { new ConfigurationService(), new ResourceService() };
        public T Service<T>() => _services.OfType<T>().FirstOrDefault();
        public void AddService(IService service, Type type) => _services.Add(service);
        public void UnloadAllServices() { }

        public OrderSubject OrderSubject = new OrderSubject();
        public Form Window = new Form();
        public int CurrentOrderId => OrderSubject.CurrentOrderId;
        public int CurrentOrderDetailId => -1;
        public CultureInfo CurrentCulture => CultureInfo.CurrentUICulture;
        public IDataLayer DataLayer => OrderSubject;
        public IServiceManager ServiceManager => this;
        public Form MainWindow => Window;
        public Employee CurrentLoggedInEmployee => OrderSubject.CurrentLoggedInEmployee;
        public void SetPluginState(IPluginClient plugin, PluginStateType state) { }
    }

    [Collection("HomeBase windows")]
    public class PluginTests
    {
        [Fact]
        public void FindPlugins_LoadsAndInitializesReportsAndClients_AndLicencesStayInForce()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "CALVENIA.sln"))) root = Path.GetDirectoryName(root);
            string folder = Path.Combine(Path.GetTempPath(), "hb-plugins-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            foreach (string name in new[] { "CALVENIA.WindowsWheelAligmentReport.dll", "CALVENIA.LaserAM.dll" })
                File.Copy(Path.Combine(root, "bin", name), Path.Combine(folder, name));
            var host = new TestHost();
            var service = new PluginService(host);
            try
            {
                service.FindPlugins(folder);

                var report = (IPluginReport)Assert.Single(service.GetPluginsOfType(typeof(IPluginReport), false));
                var client = (IPluginClient)Assert.Single(service.GetPluginsOfType(typeof(IPluginClient), false));
                Assert.Same(host, report.Host);
                Assert.Equal(folder, service.FilePath);
                var licensed = (ILicensedPlugin)client;
                Assert.False(service.IsFunctionalityEnabled(licensed, licensed.MainFunctionality));
                Assert.False(LicenseManager.IsFunctionalityEnabled(licensed, licensed.MainFunctionality, false));
            }
            finally
            {
                service.ClosePlugins();
                host.Window.Dispose();
            }
        }
    }
}
