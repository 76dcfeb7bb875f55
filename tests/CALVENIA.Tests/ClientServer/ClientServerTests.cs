using System.IO;
using System.Linq;
using System.Xml.Linq;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins;
using Xunit;

namespace CALVENIA.Tests.ClientServer
{
    public class ClientServerTests
    {
        [Fact]
        public void ClientServer_IsFoundByPluginLoading_PublishesItsCriteria_AndStaysLicensed()
        {
            // As HomeBase's PluginService loads plug-ins from the program folder.
            var manager = new PluginManager();
            // Plug-ins are loaded from the folder of the test assembly, which is where the
            // CALVENIA assemblies are copied.
            manager.LoadFromFolder(Path.GetDirectoryName(typeof(ClientServerTests).Assembly.Location), "CALVENIA.*.dll",
                typeof(CALVENIA.Interfaces.IPlugin), false, false, false);
            // Exactly one licensed plug-in with this name is expected.
            var plugin = manager.GetPluginsOfType(typeof(ILicensedPlugin), false).Cast<ILicensedPlugin>().Single(p => p.Name == "Homebase-Client-Server");

            // Initialize is expected to return false here, yet the licence criteria are still read
            // afterwards.
            Assert.False(plugin.Initialize());
            var criteria = Assert.Single(plugin.Licenses);
            Assert.Equal("j4-1", criteria.MachineIdPrefix);

            // The criteria file handed to the registration program.
            var folder = Path.Combine(Path.GetTempPath(), "CALVENIA.Tests." + Path.GetRandomFileName());
            // Save returns the path of the file it wrote.
            var file = XDocument.Load(criteria.Save(folder));
            XNamespace ns = "http://www.calvenia.example";
            Assert.Equal("Homebase-Client-Server", file.Root.Element(ns + "ProductIdentifier").Value);
            Assert.Equal("0", file.Root.Element(ns + "TrialLength").Value);
            Assert.Equal("-1", file.Root.Element(ns + "PrenumerationMaxLength").Value);
            Directory.Delete(folder, true);

            // No trial: only a registered licence opens it.
            Assert.False(new LicenseInformation().IsValid(criteria.TrialLength));
            Assert.False(new LicenseInformation(LicenseStatusType.Demo, 5).IsValid(criteria.TrialLength));
            Assert.True(new LicenseInformation(LicenseStatusType.Permanent, 0).IsValid(criteria.TrialLength));
        }
    }
}
