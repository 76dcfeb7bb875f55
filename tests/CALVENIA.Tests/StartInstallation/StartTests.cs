using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace CALVENIA.Tests.StartInstallation
{
    // Start is a WPF program: its Settings, Brands and Run classes are reached by reflection so
    // that no WPF type is loaded.
    public class StartTests
    {
        [Fact]
        public void SetupXml_GivesBrandAndInstallers_AndAMissingInstallerIsReported()
        {
            Assembly start = Assembly.Load("Start");
            Type settings = start.GetType("Start_Installation.Settings");
            // Initialize must run before any property is read, since it fills them from the setup
            // XML.
            settings.GetMethod("Initialize").Invoke(null, null);
            Func<string, object> get = name => settings.GetProperty(name).GetValue(null);

            Assert.Equal("Calvenia", get("Brand"));
            Assert.Equal("CALVENIA.DBSetup.exe", get("MsSql"));
            Assert.Equal(false, get("MsSqlOverride"));
            Assert.Equal("", get("Instruction"));
            // true lets Activator use a non-public constructor.
            object brands = Activator.CreateInstance(start.GetType("Start_Installation.Brands"), true);
            // Current is a private instance field, so it is read through non-public binding flags.
            Assert.Equal("Calvenia", brands.GetType().GetField("Current", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(brands).ToString());

            var run = start.GetType("Start_Installation.Run").GetMethod("Program");
            // Invoke wraps what Program throws in a TargetInvocationException. The client
            // installer it should start is not there, so the inner exception is
            // FileNotFoundException.
            var error = Assert.Throws<TargetInvocationException>(() => run.Invoke(null, new object[] { get("Client"), "" }));
            Assert.IsType<FileNotFoundException>(error.InnerException);
        }
    }
}
