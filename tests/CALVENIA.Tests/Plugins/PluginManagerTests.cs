/*
 * Exercises PluginManager against the test assembly itself, which carries its own plugin types:
 * ITestPlugin with TestPlugin and DerivedTestPlugin, and IDomainTestPlugin implemented by a
 * MarshalByRefObject so it can be reached across an AppDomain. Each test builds a fresh manager,
 * loads one or more assemblies, queries them, and then unloads them and checks that the manager is
 * empty again.
 */
using System;
using System.IO;
using System.Linq;
using CALVENIA.Plugins;
using Xunit;

namespace CALVENIA.Tests.Plugins
{
    public interface ITestPlugin { }

    public class TestPlugin : ITestPlugin { }

    /// <summary>
    /// DerivedTestPlugin is an ITestPlugin through TestPlugin. This is why the ITestPlugin query
    /// with false expects two plugins, while the TestPlugin query with true expects only the
    /// TestPlugin instance.
    /// </summary>
    public class DerivedTestPlugin : TestPlugin { }

    public interface IDomainTestPlugin { string DomainName { get; } }

    /// <summary>
    /// Deriving from MarshalByRefObject lets the test call the plugin through a proxy, so
    /// DomainName is evaluated inside the plugin's own domain rather than the test's.
    /// </summary>
    public class DomainTestPlugin : MarshalByRefObject, IDomainTestPlugin
    {
        public string DomainName => AppDomain.CurrentDomain.FriendlyName;
    }

    public class PluginManagerTests
    {
        /// <summary>
        /// Folder is the directory of the running test assembly, used as the plugin folder and as
        /// the base for a file path that does not exist.
        /// </summary>
        private static readonly string Folder = Path.GetDirectoryName(typeof(PluginManagerTests).Assembly.Location);

        [Fact]
        public void LoadFromFolder_FindsPluginsAndDropsFilesWithout()
        {
            var manager = new PluginManager();
            // The pattern picks up every CALVENIA.*.dll in the output folder, but only the test
            // assembly holds ITestPlugin types, so it is expected to be the single loaded
            // assembly.
            manager.LoadFromFolder(Folder, "CALVENIA.*.dll", typeof(ITestPlugin), false, false, false);

            var loaded = manager.LoadedAssemblies.Cast<IPluginAssembly>().ToList();
            Assert.Equal("CALVENIA.Tests", Assert.Single(loaded).FriendlyName);
            Assert.Equal(2, manager.GetPluginsOfType(typeof(ITestPlugin), false).Count);
            Assert.IsType<TestPlugin>(Assert.Single(manager.GetPluginsOfType(typeof(TestPlugin), true).Cast<object>()));
            // The lookup is expected to ignore case. An empty name gives null, whereas a null name
            // throws, as checked in BadArguments_Throw.
            Assert.Same(loaded[0], manager.FindAssembly("calvenia.TESTS"));
            Assert.Null(manager.FindAssembly(""));

            manager.Unload("CALVENIA.Tests");
            Assert.Empty(manager.LoadedAssemblies);
            Assert.Empty(manager.LoadedPlugins);
        }

        [Fact]
        public void UnloadAll_EmptiesTheManager()
        {
            var manager = new PluginManager();
            manager.LoadFromFile(typeof(TestPlugin).Assembly.Location, typeof(ITestPlugin));
            // Loading the same file again under the name "Again" is expected to add a second entry
            // rather than replace the first.
            manager.LoadFromFile(typeof(TestPlugin).Assembly.Location, "Again", typeof(ITestPlugin), false, false);
            Assert.Equal(2, manager.LoadedAssemblies.Count);

            manager.UnloadAll();
            Assert.Empty(manager.LoadedAssemblies);
        }

        [Fact]
        public void LoadInNewAppDomain_CreatesThePluginsInTheirOwnDomain()
        {
            var manager = new PluginManager();
            var asm = manager.LoadFromFile(typeof(DomainTestPlugin).Assembly.Location, typeof(IDomainTestPlugin), false, true);

            var plugin = (IDomainTestPlugin)Assert.Single(asm.Plugins.Cast<object>());
            // The expected domain name prefix "PluginManager." is how the test tells that the
            // plugin was not created in the test's own domain.
            Assert.StartsWith("PluginManager.", plugin.DomainName);
            Assert.Same(asm, manager.FindAssembly("CALVENIA.Tests"));

            manager.UnloadAll();
            Assert.Empty(manager.LoadedAssemblies);
        }

        [Fact]
        public void BadArguments_Throw()
        {
            var manager = new PluginManager();
            var file = typeof(TestPlugin).Assembly.Location;
            Assert.Throws<ArgumentNullException>(() => manager.FindAssembly(null));
            Assert.Throws<ArgumentException>(() => manager.LoadFromFile(file, " ", typeof(ITestPlugin), false, false));
            Assert.Throws<ArgumentNullException>(() => manager.LoadFromFile(file, null));
            Assert.Throws<FileNotFoundException>(() => manager.LoadFromFile(Path.Combine(Folder, "CALVENIA.Missing.dll"), typeof(ITestPlugin)));
            // None of the failing calls is expected to leave a partly loaded assembly behind.
            Assert.Empty(manager.LoadedAssemblies);
        }
    }
}
