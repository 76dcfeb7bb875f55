/*
 * EngineShell loads a native-engine plug-in assembly from the test output folder, gives it a fake
 * host, shows its control in a form and registers itself as a global Trace listener. Each traced
 * line that names the engine followed by "Win32_" is cut down to the call text and queued in
 * Calls. EngineFollowsThePlugin changes the plug-in state and raises data-layer and resource
 * events, then drains the queue with Take after each step. This lets each assertion compare only
 * the calls caused by that step. The listener must be removed again in Dispose, or later tests
 * would keep writing into a disposed shell.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins;
using CALVENIA.Tests.TaSync;
using Xunit;

namespace CALVENIA.Tests.TruckAlignerEngines
{
    /// <summary>
    /// A native-engine plug-in loaded as HomeBase loads it (002's plug-in manager from the built
    /// assembly), given a host with the data layer and the resource service, and shown in a panel;
    /// what reaches the engine stand-in is read from its trace lines.
    /// </summary>
    internal sealed class EngineShell : TraceListener
    {
        private readonly string _engine;
        public readonly List<string> Calls = new List<string>();
        public readonly IPluginClient Plugin;
        public Fake Data, Resources;
        public readonly Form Window = new Form();

        public EngineShell(string assembly, string engine)
        {
            _engine = engine;
            Trace.Listeners.Add(this);
            // The fakes are also kept in Data and Resources so that the test can raise their
            // events later.
            var data = Fake.Of<IDataLayer>(out Data, "CurrentFrameNumber", -1, "CurrentAxleNumber", 2);
            var services = Fake.Of<IServiceManager>(nameof(IResourceService), Fake.Of<IResourceService>(out Resources));
            var manager = new PluginManager();
            // The plug-in file is resolved next to the test assembly, so the built engine assembly
            // must be copied into the test output.
            manager.LoadFromFile(Path.Combine(Path.GetDirectoryName(typeof(EngineShell).Assembly.Location), assembly), typeof(CALVENIA.Interfaces.IPlugin));
            // Only the first IPluginClient found is used, and the indexer throws if the assembly
            // provides none.
            Plugin = (IPluginClient)manager.GetPluginsOfType(typeof(IPluginClient), false)[0];
            // The host must be set before Initialize, and its CurrentOrderDetailId of 42 is what
            // the expected SetOrderDetail(42) calls check.
            Plugin.Host = Fake.Of<IPluginHost>("DataLayer", data, "ServiceManager", services, "CurrentOrderDetailId", 42);
            Plugin.Initialize();
            Plugin.SetLogger(null);
            // as FormMain.CreatePluginPanel
            var panel = new Panel { Dock = DockStyle.Fill };
            Window.Controls.Add(panel);
            Window.Show();
            // The control is placed in a panel of a form that is already shown, so the window
            // handle of its inner panel1 exists for the expected Create call.
            Plugin.Graphic.PluginControl.Parent = panel;
            Plugin.SetView(Plugin.PluginViews[0]);
        }

        public string[] Take()
        {
            // The listener may be written to from another thread, so reading and clearing happen
            // under the same lock as Add.
            lock (Calls) { var taken = Calls.ToArray(); Calls.Clear(); return taken; }
        }

        /// <summary>
        /// Partial writes are ignored, and only complete lines from WriteLine are parsed.
        /// </summary>
        public override void Write(string message) { }

        public override void WriteLine(string message)
        {
            // For example, with engine "Ta180", "x Ta180Win32_Activate() ok" skips 5 + 6
            // characters past the match to give "Activate() ok". It is then cut after the first
            // ')' to give "Activate()". Text with no ')' is stored as an empty string.
            int at = message.IndexOf(_engine + "Win32_");
            string call = at < 0 ? null : message.Substring(at + _engine.Length + 6);
            if (call != null) lock (Calls) Calls.Add(call.Substring(0, call.IndexOf(')') + 1));
        }

        protected override void Dispose(bool disposing)
        {
            // Trace.Listeners is process-wide, so the shell must take itself out before the form
            // goes away.
            Trace.Listeners.Remove(this);
            Window.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>The jobs both engine plug-ins share.</summary>
        public static void EngineFollowsThePlugin(string assembly, string engine)
        {
            using (var shell = new EngineShell(assembly, engine))
            {
                int lcid = Thread.CurrentThread.CurrentCulture.LCID;
                var panel = shell.Plugin.Graphic.PluginControl.Controls.Find("panel1", true).Single();
                // Creating the view should hand panel1's handle to the engine first, then the
                // current thread culture's LCID.
                Assert.Equal(new[] { "Create(" + (int)panel.Handle + ")", "SetLanguage(" + lcid + ")" }, shell.Take());

                shell.Plugin.State = PluginState.Running;
                // Switching to Running must activate the engine before the order detail is sent.
                Assert.Equal(new[] { "Activate()", "SetOrderDetail(42)" }, shell.Take());

                shell.Data.Raise("OnOrderDetailsPositionChanged");
                shell.Data.Raise("OnFrameOrAxleChanged");
                shell.Resources.Raise("LanguageChanged");
                Assert.Equal(new[] { "SetOrderDetail(42)", "ShowAxle(1, 2)", "SetLanguage(" + lcid + ")" }, shell.Take());

                shell.Plugin.State = PluginState.Paused;
                shell.Data.Raise("OnOrderDetailsPositionChanged");
                // While paused, the order-detail event must reach the engine as no call, so
                // Deactivate is the only entry.
                Assert.Equal(new[] { "Deactivate()" }, shell.Take());
            }
        }
    }

    /// <summary>
    /// Tests in one xUnit collection do not run in parallel, which keeps the shared Trace listeners
    /// and plug-in windows apart.
    /// </summary>
    [Collection("TA plug-in windows")]
    public class TA180Tests
    {
        [Fact]
        public void Engine_IsConnectedToThePanel_AndFollowsOrderAxleLanguageAndActivation()
        {
            EngineShell.EngineFollowsThePlugin("CALVENIA.TA180.dll", "Ta180");
        }
    }
}
