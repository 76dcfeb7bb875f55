using CALVENIA.HomeBase.Interfaces;
using Xunit;

namespace CALVENIA.Tests.TruckAlignerEngines
{
    /// <summary>
    /// Sharing one xUnit collection with TA180Tests keeps the two window tests from running in
    /// parallel.
    /// </summary>
    [Collection("TA plug-in windows")]
    public class ItrackTests
    {
        [Fact]
        public void Engine_IsConnectedToThePanel_AndFollowsOrderAxleLanguageAndActivation()
        {
            EngineShell.EngineFollowsThePlugin("CALVENIA.itrack.dll", "itrack");
        }

        [Fact]
        public void DisconnectBluetooth_ReachesTheEngine()
        {
            using (var shell = new EngineShell("CALVENIA.itrack.dll", "itrack"))
            {
                // This drains the calls made while the panel is created, so only the disconnect's
                // call is left.
                shell.Take();
                ((CALVENIA.TruckAligner.itrack)shell.Plugin).DisconnectBluetooth();
                Assert.Equal(new[] { "Deactivate()" }, shell.Take());
            }
        }
    }
}
