using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using CALVENIA.CamAligner;
using CALVENIA.CamAligner.Pages.AdasAccRadarReference;
using CALVENIA.CamAligner.Pages.AlignCaster;
using CALVENIA.CamAligner.Pages.RadarCalib;
using CALVENIA.CamAligner.Pages.SteeringWheelInc;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Tests.CameraController;
using CallaRio.CameraController.Adapter.CameraPackages.Enums;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Modules;
using CallaRio.CameraController.Adapter.Simulator.Models;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Controller.Models;
using Xunit;
using Host = CALVENIA.Tests.LaserAMPlugin.Host;

namespace CALVENIA.Tests.CamAligner
{
    using Math = System.Math;

    public partial class AdjustTests
    {
        /// <summary>
        /// The inclinometer head's next reading (raw X, Y, Z 3), answered to its reading request as
        /// the 048 tests do.
        /// </summary>
        internal static InclinometerMessage Read(SimulatorFixture sim, byte x = 0, byte y = 1)
        {
            InclinometerMessage incl = null;
            // The reply may be handed over more than once before it is read: only a message with these values counts.
            EventHandler<InclinometerMessage> onIncl = (s, e) => { if (e.ParsedData.Incl.X == x && e.ParsedData.Incl.Y == y) incl = e; };
            sim.Api.OnInclinometerMessage += onIncl;
            var reply = new byte[] { 20, 0, 7, 0, 55, 0, x, 0, y, 0, 3, 4, 0, 0, 0 };
            reply[14] = reply.Take(14).Aggregate((byte)0, (c, b) => (byte)(c ^ b));
            Assert.True(sim.WaitFor(() =>
            {
                if (UdpServerDevice.Remotes.TryGetValue(SimulatorFixture.InclId, out var r) && r.ReturnPackageType == (PackageType)20) r.SetData(reply);
                return incl != null;
            }));
            sim.Api.OnInclinometerMessage -= onIncl;
            return incl;
        }

        /// <summary>The page's texts (blank) and the device service handing it the heads' messages.</summary>
        internal static void Use(SimulatorFixture sim, Dictionary<string, object> device, params string[] texts)
        {
            IDictionary<string, object> translate = new ExpandoObject();
            foreach (string text in texts) translate[text] = "";
            Global.LanguageService = Host.Of<ILanguageService>(new Dictionary<string, object> { ["Translate"] = translate });
            Global.HelpSystemService = Host.Of<IHelpSystem>(new Dictionary<string, object>());
            device["add_CameraMessage"] = (Action<EventHandler<CameraMessage>>)(h => sim.Api.OnCameraMessage += h);
            device["remove_CameraMessage"] = (Action<EventHandler<CameraMessage>>)(h => sim.Api.OnCameraMessage -= h);
            Global.TCDeviceService = Host.Of<ITCDeviceService>(device);
        }

        CameraDataMessage Left(Func<CameraDataMessage, bool> wanted) => _sim.Next(m => m.SenderId == SimulatorFixture.CamId && wanted(m));

        /// <summary>
        /// Caster adjust: from Next on, each wheel's caster is the current axle's stored caster moved
        /// by as much as its head's beta has turned; cross caster is left minus right.
        /// </summary>
        [Fact]
        public async Task AlignCaster_CasterFollowsEachHeadsBeta()
        {
            Use(_sim, new Dictionary<string, object>(), "CA_Align_HelpTexts_3", "CA_Align_HelpTexts_7");
            await Global.DbHandler.LoadAsync(true);
            var axle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.CurrentAxle;
            axle.LeftWheel.Caster = 3;
            axle.RightWheel.Caster = 2.5;
            double start = Left(m => m.Incl.Y == 0).Incl.Beta;
            var page = new AlignCasterPage_ViewModel();
            await page.ActivateAsync();
            try
            {
                Assert.True(_sim.WaitFor(() => page.IsNextButtonEnabled));
                page.NextCommand.Execute(null);
                lock (_sim.Cam) _sim.Cam.InclY = 0.1;
                double turned = (Left(m => Math.Abs(m.Incl.Y - 0.1) < 1e-6).Incl.Beta - start) * 1000;
                // Cross caster is set last of the three.
                Assert.True(_sim.WaitFor(() => Math.Abs(page.AfterMeasurement.CrossCaster - 0.5 - turned) < 1e-6));
                Assert.Equal(3 + turned, page.AfterMeasurement.LeftCaster, 6);
                Assert.Equal(2.5, page.AfterMeasurement.RightCaster, 6);
            }
            finally
            {
                lock (_sim.Cam) _sim.Cam.InclY = 0;
                await page.DeActivateAsync();
            }
        }

        /// <summary>
        /// The AlignState type the Relative and Absolute buttons of the compiled steering wheel page
        /// send (read from the page's BAML, as WPF cannot load it here).
        /// </summary>
        static Type PageAlignState()
        {
            var assembly = typeof(SteeringWheelIncPage_ViewModel).Assembly;
            using (var reader = new System.Resources.ResourceReader(assembly.GetManifestResourceStream("CALVENIA.CamAligner.g.resources")))
            {
                reader.GetResourceData("src/pages/steeringwheelinc/steeringwheelincpage.baml", out _, out byte[] baml);
                return assembly.GetType(System.Text.RegularExpressions.Regex.Match(System.Text.Encoding.UTF8.GetString(baml), @"CALVENIA[\w.]*\.AlignState").Value, true);
            }
        }

        /// <summary>
        /// Steering wheel level: the inclinometer calibration waits for a level stand and stores the
        /// head's vertical zero through the controller; once adjusting, the steering wheel angle is
        /// the direction of the inclinometer reading in its X-Y plane.
        /// </summary>
        [Fact]
        public async Task SteeringWheelInc_CalibratesOnALevelStandAndReadsTheWheelAngle()
        {
            EventHandler<InclinometerMessage> incl = null;
            (InclinometerCalibrationDTO, bool) calibrated = default;
            Use(_sim, new Dictionary<string, object>
            {
                ["add_InclinometerMessage"] = (Action<EventHandler<InclinometerMessage>>)(h => incl = h),
                ["remove_InclinometerMessage"] = (Action<EventHandler<InclinometerMessage>>)(h => incl = null),
                ["CalibrateInclinometerSteeringWheel"] = (Func<InclinometerCalibrationDTO, bool, ApiParameter<CameraCalibrationResult>>)((c, dry) => { calibrated = (c, dry); return _sim.Api.CalibrateInclinometerSteeringWheel(c, dry); }),
            }, "SWCalibrationLevelStand", "SWCalibrationPlacement", "Label_CalOk", "SWAttachInclinometer", "Skip", "Label_StoreCalibration", "Button_Next");
            await Global.DbHandler.LoadAsync(true);
            var axle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.CurrentAxle;
            axle.LeftWheel.Toe = axle.RightWheel.Toe = 0.5;
            axle.LeftWheel.Camber = axle.RightWheel.Camber = 0.2;
            var page = new SteeringWheelIncPage_ViewModel();
            await page.ActivateAsync();
            try
            {
                page.NextCommand.Execute(true);
                var tilted = Read(_sim, 1, 1);
                incl(_sim.Api, tilted);
                Assert.False(page.IsNextEnabled);
                var level = Read(_sim, 0, 0);
                incl(_sim.Api, level);
                Assert.True(page.IsNextEnabled);
                page.NextCommand.Execute(null);
                Assert.Equal((SimulatorFixture.InclId, level.ParsedData, false), (calibrated.Item1.Id, calibrated.Item1.TurnedUp, calibrated.Item2));
                page.NextCommand.Execute(null);
                page.NextCommand.Execute(null);
                Assert.True(_sim.WaitFor(() => page.IsRelativeEnabled));
                page.NextCommand.Execute(Enum.Parse(PageAlignState(), "Relative"));
                Assert.Equal("AdjustAndSave", page.CurrentStepName);
                incl(_sim.Api, tilted);
                Assert.Equal(3 * Math.PI / 4 * 1000, page.AfterMeasurement.SteeringWheel, 3);
            }
            finally
            {
                await page.DeActivateAsync();
            }
        }

        /// <summary>
        /// Radar reference: the head whose button is pressed stands at the radar, the other at the
        /// reference axle; the parallelism to adjust is their angle difference (at equal distance the
        /// reflector offsets cancel) plus the reference axle's left toe and out-of-square.
        /// </summary>
        [Fact]
        public async Task AccRadarReference_ParallelismFromBothHeadsAndTheReferenceAxle()
        {
            Use(_sim, new Dictionary<string, object>(), "CA_RadarReference_HelpTexts_8", "CA_RadarReference_HelpTexts_1", "CA_RadarReference_HelpTexts_2");
            await Global.DbHandler.LoadAsync(true);
            var reference = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles.First(a => a.ReferenceAxle);
            reference.OutOfSquare = 1;
            reference.LeftWheel.Toe = 0.5;
            lock (_sim.Cam) _sim.Cam.Targets[0].Alpha = 0.02;
            var page = new AccRadarReference_ViewModel();
            await page.ActivateAsync();
            try
            {
                page.NextCommand.Execute(null);
                // The page pairs the heads from the messages it has had: the press comes once it has had both.
                foreach (int id in new[] { SimulatorFixture.CamId, RightCam, SimulatorFixture.CamId, RightCam }) _sim.Next(m => m.SenderId == id);
                lock (_right) _right.TopButton = true;
                Assert.True(_sim.WaitFor(() => page.CurrentStepName == "AdjustParallelism"));
                lock (_right) { _right.TopButton = false; _right.Targets[0].Alpha = 0.03; }
                Assert.True(_sim.WaitFor(() => Math.Abs(page.AdjustedParallelismAngleDeg - (0.02 - 0.03 + 0.0015) * 180 / Math.PI) < 1e-6));
            }
            finally
            {
                lock (_right) _right.Targets[0].Alpha = 0.02;
                await page.DeActivateAsync();
            }
        }
    }

    public partial class SimulatedFlowTests
    {
        /// <summary>
        /// Radar adapter calibration: a press on the head at the adapter starts, one reads the
        /// adapter's two targets upright and one upside down; the adapter's error is half the change
        /// of its horizontal and vertical angle between the two.
        /// </summary>
        [Fact]
        public async Task RadarCalibration_ErrorIsHalfTheUprightToUpsideDownChange()
        {
            AdjustTests.Use(_sim, new Dictionary<string, object>(), "CA_RadarCalibration_HelpTexts_4", "CA_RadarCalibration_HelpTexts_1", "CA_RadarCalibration_HelpTexts_2", "CA_RadarReference_HelpTexts_5");
            await Global.DbHandler.LoadAsync(true);
            Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles.First(a => a.ReferenceAxle).OutOfSquare = 0;
            var targets = _sim.Cam.Targets;
            lock (_sim.Cam)
            {
                targets.Clear();
                targets.Add(new SimTarget { Beta = 0.1, Z = 2, TargetType = (byte)TargetType.FRONT_LEFT_OVER });
                targets.Add(new SimTarget { Beta = 0.05, Z = 2.55, TargetType = (byte)TargetType.FRONT_LEFT_OVER });
            }
            var page = new RadarCalibration_ViewModel();
            await page.ActivateAsync();
            var angles = new List<(double h, double v)>();
            try
            {
                foreach (var (alpha, step) in new[] { (0.02, "AfterDistanceSetup"), (0.02, "TurnUpsideDown"), (0.04, "ViewResult") })
                {
                    lock (_sim.Cam) { targets[1].Alpha = alpha; _sim.Cam.TopButton = true; }
                    var v = _sim.Next(m => m.Targets.Length == 2 && m.Targets.Any(t => Math.Abs(t.Alfa - alpha) < 1e-6)).GetTargetVectors(0.2).OrderBy(t => t.Y).ToArray();
                    angles.Add((-Math.Atan((v[1].X - v[0].X) / (v[1].Y - v[0].Y)), Math.Atan(Math.Abs(v[1].Z - v[0].Z) / (v[1].Y - v[0].Y))));
                    Assert.True(_sim.WaitFor(() => page.CurrentStepName == step));
                    lock (_sim.Cam) _sim.Cam.TopButton = false;
                    _sim.Next(m => !m.Misc.Clicked);
                }
                Assert.Equal((angles[2].h - angles[1].h) * 90 / Math.PI, page.ResultViewData.horzError, 6);
                Assert.Equal((angles[2].v - angles[1].v) * 90 / Math.PI, page.ResultViewData.vertError, 6);
            }
            finally
            {
                lock (_sim.Cam) _sim.Cam.TopButton = false;
                await page.DeActivateAsync();
                System.IO.File.Delete("CamAligner.RadarCalibrations.xml");
            }
        }
    }
}
