/*
 * Checks the itrack plug-in through EngineShell. It runs the shared engine-follows-plug-in check,
 * then confirms that DisconnectBluetooth reaches the engine as Deactivate() and the engine's own
 * Disconnect as Destroy().
 */
using CALVENIA.HomeBase.Interfaces;
using Xunit;

namespace CALVENIA.Tests.TruckAlignerEngines
{
    [Collection("TA plug-in windows")]
    public class ItrackTests
    {
        [Fact]
        public void Engine_IsConnectedToThePanel_AndFollowsOrderAxleLanguageAndActivation()
        {
            EngineShell.EngineFollowsThePlugin("CALVENIA.itrack.dll", "itrack");
        }

        [Fact]
        public void DisconnectBluetoothAndDisconnect_ReachTheEngine()
        {
            using (var shell = new EngineShell("CALVENIA.itrack.dll", "itrack"))
            {
                // Drains the calls recorded during setup, so each later Take holds only the call
                // just made.
                shell.Take();
                ((CALVENIA.TruckAligner.itrack)shell.Plugin).DisconnectBluetooth();
                Assert.Equal(new[] { "Deactivate()" }, shell.Take());
                // The engine is held in the private _truckAligner field, reached here by
                // reflection.
                var engine = (TaMixedModePlugin.CitrackI)typeof(CALVENIA.TruckAligner.itrack).GetField("_truckAligner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(shell.Plugin);
                engine.Disconnect();
                Assert.Equal(new[] { "Destroy()" }, shell.Take());
            }
        }
    }
}
