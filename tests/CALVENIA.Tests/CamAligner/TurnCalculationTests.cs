using System.Linq;
using CALVENIA.CamAligner.Pages.TurnCasterKPI;
using CALVENIA.Tests.CameraController;
using Xunit;

namespace CALVENIA.Tests.CamAligner
{
    public class TurnCalculationTests : IClassFixture<SimulatorFixture>
    {
        private readonly SimulatorFixture _sim;

        public TurnCalculationTests(SimulatorFixture sim)
        {
            _sim = sim;
            Assert.True(_sim.WaitFor(() => _sim.Events.Contains($"device {SimulatorFixture.CamId:X} Camera")));
            _sim.Api.ActivateCameras();
        }

        /// <summary>
        /// Steering sweep: while the target is seen the gyro is fitted to its alpha (here 0.05 + 1.1 * gyro);
        /// once the target is lost the yaw comes from the gyro through that fit.
        /// </summary>
        [Fact]
        public void TurnCasterKpi_GyroCarriesTheYawWhenTheTargetIsLost()
        {
            var calc = new TurnCasterKPICalculations(true, "unused.txt");
            calc.Init();
            double yaw = double.NaN;
            calc.Updated += (s, y) => yaw = y;
            foreach (var g in new[] { 0.0, 0.2, 0.1, 0.3, 0.15 })
            {
                lock (_sim.Cam) { _sim.Cam.GyroRoll = g; _sim.Cam.Targets[0].Alpha = 0.05 + 1.1 * g; }
                calc.NewCamData(_sim.Next(m => m.GotTarget && System.Math.Abs(m.Gyro.GyroValue - g) < 1e-4));
            }
            lock (_sim.Cam) { _sim.Cam.GyroRoll = 0.25; _sim.Cam.Targets.Clear(); }
            calc.NewCamData(_sim.Next(m => !m.GotTarget && System.Math.Abs(m.Gyro.GyroValue - 0.25) < 1e-4));
            Assert.Equal(0.325, yaw, 3);
        }
    }
}
