using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Threading.Tasks;
using CALVENIA.CamAligner;
using CALVENIA.CamAligner.Pages.AccLdwsMan;
using CALVENIA.CamAligner.Pages.MainPage;
using CALVENIA.CamAligner.Pages.MultiRoll;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins.Enums;
using CALVENIA.CamAligner.Pages;
using CALVENIA.Tests.CameraController;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Simulator.Models;
using CallaRio.CameraController.Controller.Enums;
using Xunit;
using Host = CALVENIA.Tests.LaserAMPlugin.Host;

namespace CALVENIA.Tests.CamAligner
{
    public class MainPageTests : CamAlignerOrder
    {
        /// <summary>
        /// The hub page lists the order's axles (a header and footer row per frame), starts on the
        /// first axle and shows its tiles by axle type, configuration and equipment; ADAS waits for
        /// the reference axle's toe and camber.
        /// </summary>
        [Fact]
        public async Task Tiles_FollowAxleTypeConfigurationAndMeasuredReferenceAxle()
        {
            dynamic translate = new ExpandoObject();
            translate.CA_Setup_Tab_Control_Tab_Reference = "Ref";
            Global.LanguageService = Host.Of<ILanguageService>(new Dictionary<string, object> { ["Translate"] = translate });
            Global.HelpSystemService = Host.Of<IHelpSystem>(new Dictionary<string, object>());
            Global.PluginService = Host.Of<IPluginService>(new Dictionary<string, object> { ["IsFunctionalityEnabled"] = (Func<ILicensedPlugin, PluginFunctionality, bool>)((p, f) => false) });
            Global.TCDeviceService = Host.Of<ITCDeviceService>(new Dictionary<string, object> { ["GetConnectedRemoteDevices"] = new Dictionary<int, DeviceType> { [5] = DeviceType.Inclinometer } });
            Global.HomeBaseConfiguration = Host.Of<IHomeBaseConfiguration>(new Dictionary<string, object>
            {
                ["RunoutClassic"] = true, ["Equipment"] = Host.Of<IEquipment>(new Dictionary<string, object> { ["SideRadar"] = true }),
            });
            await Global.DbHandler.LoadAsync(true);
            // The page's view model is internal: it is reached by name, as the page's XAML binds it.
            var page = (ViewModelBasePage)Activator.CreateInstance(typeof(ViewModelBasePage).Assembly.GetType("CALVENIA.CamAligner.Pages.MainPage.MainPage_ViewModel"), true);
            object Get(string name) => page.GetType().GetProperty(name).GetValue(page);
            bool[] Tiles(params string[] names) => names.Select(n => (bool)Get("Is" + n + "Visible")).ToArray();
            await page.ActivateAsync();

            var axles = (IList<AxleListItem>)Get("AxleList");
            Assert.Equal(6, axles.Count);
            Assert.Same(axles[1], Get("CurrentAxleInList"));
            // The all-axles control counts axles only: the header and footer rows are no axle type.
            page.GetType().GetMethod("AllAxlesControlChangeAxle").Invoke(page, new object[] { (int?)1 });
            Assert.Same(axles[2], Get("CurrentAxleInList"));
            Assert.Equal(new[] { true, true, true, true, false, false }, Tiles("MaxTurn", "TwinSteer", "FloorReference", "RunoutClassic", "RunoutNormal", "Adas"));

            var reference = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles[2];
            reference.LeftWheel.Toe = reference.RightWheel.Toe = reference.LeftWheel.Camber = reference.RightWheel.Camber = 0.1;
            page.GetType().GetProperty("CurrentAxleInList").SetValue(page, axles[3]);
            Assert.Same(reference, Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.CurrentAxle);
            Assert.Equal(new[] { false, false, false, true }, Tiles("MaxTurn", "TwinSteer", "FloorReference", "Adas"));
        }
    }

    public partial class SimulatedFlowTests : CamAlignerOrder, IClassFixture<SimulatorFixture>
    {
        private readonly SimulatorFixture _sim;

        public SimulatedFlowTests(SimulatorFixture sim)
        {
            _sim = sim;
            Assert.True(_sim.WaitFor(() => _sim.Events.Contains($"device {SimulatorFixture.CamId:X} Camera")));
            _sim.Api.ActivateCameras();
        }

        /// <summary>The next message that sees the target (with that alpha, camera roll and distance), or none.</summary>
        private CameraDataMessage See(TargetType? target, double alpha = 0.02, double inclY = 0, double z = 2, double beta = 0.1)
        {
            lock (_sim.Cam)
            {
                _sim.Cam.InclY = inclY;
                _sim.Cam.Targets.Clear();
                if (target != null) _sim.Cam.Targets.Add(new SimTarget { Alpha = alpha, Beta = beta, Z = z, TargetType = (byte)target });
            }
            return _sim.Next(m => target == null ? !m.GotTarget : m.GotTarget && m.T.Target == target && System.Math.Abs(m.T.Alfa - alpha) < 1e-6 && System.Math.Abs(m.Incl.Y - inclY) < 1e-6 && System.Math.Abs(m.T.Z - z) < 1e-6);
        }

        /// <summary>
        /// LDWS/MAN: the start angle comes from the four wheel targets; turning the right front
        /// target by 0.01 rad moves the adjusted angle by as much. A wheel without a target is refused.
        /// </summary>
        [Fact]
        public void AccLdwsMan_AdjustedAngleFollowsTheRightFrontTarget()
        {
            var fl = See(TargetType.FRONT_LEFT_OVER);
            var rl = See(TargetType.REAR_LEFT_OVER);
            var fr = See(TargetType.FRONT_RIGHT_OVER);
            var rr = See(TargetType.REAR_RIGHT_OVER);
            var calc = new AccLdwsManCalculation(fl, rl, fr, rr);
            Assert.Equal(calc.StartAngleRadians + 0.01, calc.AdjustedAngleAsRadians(See(TargetType.FRONT_RIGHT_OVER, 0.03)), 6);
            Assert.Throws<ArgumentException>(() => new AccLdwsManCalculation(fl, rl, fr, See(null)));
        }

        /// <summary>
        /// Multi-roll: the degrees rolled add up from the camera inclinometer (the wheel turning
        /// through the vertical); a block click counts only within 10 degrees of the earlier one.
        /// </summary>
        [Fact]
        public void MultiRoll_DegreesRolledFromTheCameraInclinometer()
        {
            var start = See(TargetType.FRONT_LEFT_OVER);
            var roll = new RollController(start);
            var first = See(TargetType.FRONT_LEFT_OVER, inclY: 0.1);
            roll.UpdateRoll(first);
            var second = See(TargetType.FRONT_LEFT_OVER, inclY: 0.2);
            roll.UpdateRoll(second);
            Assert.Equal(-System.Math.Atan(0.2) * 180 / System.Math.PI, roll.DegreesRolled, 6);
            Assert.True(roll.WithinBetaLimit(second, first));
            Assert.False(roll.WithinBetaLimit(start, second));
        }
    }
}

namespace CALVENIA.Tests.CamAligner
{
    using CALVENIA.CamAligner.CalibrationData;
    using CALVENIA.CamAligner.Pages.FloorReference;
    using CallaRio.CameraController.Adapter.CameraPackages.Enums;
    using CallaRio.CameraController.Adapter.Modules;
    using CallaRio.CameraController.Controller.Api;
    using CallaRio.CameraController.Controller.Models;

    /// <summary>
    /// The inclinometer flows over the simulator's inclinometer head: the test answers its reading
    /// request (raw X 0, Y 1, Z 3: level, beta atan 3) as the 048 tests do, and the device service
    /// hands the controller's messages and calibration calls to the page. One simulator per flow:
    /// a calibration leaves the head busy storing it.
    /// </summary>
    public abstract class InclinometerFlow : CamAlignerOrder, IClassFixture<SimulatorFixture>
    {
        private readonly SimulatorFixture _sim;
        protected EventHandler<InclinometerMessage> _pageHandler;

        protected InclinometerFlow(SimulatorFixture sim)
        {
            _sim = sim;
            Assert.True(_sim.WaitFor(() => _sim.Events.Contains($"device {SimulatorFixture.InclId:X} Inclinometer")));
            _sim.Api.ActivateCameras();
            dynamic translate = new ExpandoObject();
            translate.CA_FloorReference_HelpTexts_1 = translate.CA_FloorReference_HelpTexts_2 = translate.CA_InclinometerCalibration_HelpTexts_1 =
                translate.CA_InclinometerCalibration_HelpTexts_2 = translate.CA_InclinometerCalibration_HelpTexts_3 = "";
            Global.LanguageService = Host.Of<ILanguageService>(new Dictionary<string, object> { ["Translate"] = translate });
            Global.HelpSystemService = Host.Of<IHelpSystem>(new Dictionary<string, object>());
            Global.TCDeviceService = Host.Of<ITCDeviceService>(new Dictionary<string, object>
            {
                ["add_InclinometerMessage"] = (Action<EventHandler<InclinometerMessage>>)(h => _pageHandler = h),
                ["remove_InclinometerMessage"] = (Action<EventHandler<InclinometerMessage>>)(h => _pageHandler = null),
                ["GetConnectedRemoteDevices"] = new Dictionary<int, DeviceType> { [SimulatorFixture.InclId] = DeviceType.Inclinometer },
                ["GetCurrentInclinometerCalibration"] = (Func<int, ApiParameter<InclinometerCalibration>>)_sim.Api.GetCurrentInclinometerCalibration,
                ["CalibrateInclinometer"] = (Func<InclinometerCalibrationDTO, bool, ApiParameter<CameraCalibrationResult>>)_sim.Api.CalibrateInclinometer,
            });
        }

        /// <summary>Hands the inclinometer's next reading to the page.</summary>
        protected InclinometerMessage Deliver()
        {
            var incl = AdjustTests.Read(_sim);
            _pageHandler?.Invoke(_sim.Api, incl);
            return incl;
        }

    }

    public class FloorReferenceTests : InclinometerFlow
    {
        public FloorReferenceTests(SimulatorFixture sim) : base(sim) { }

        /// <summary>
        /// Floor reference: Next takes the next level reading; its beta is the vehicle's floor angle
        /// and the reading becomes the vehicle's session data.
        /// </summary>
        [Fact]
        public async Task FloorReference_TakesTheVehicleAngleFromTheInclinometer()
        {
            await Global.DbHandler.LoadAsync(true);
            var page = new FloorReferencePage_ViewModel();
            await page.ActivateAsync();
            page.NextCommand.Execute(null);
            var reading = Deliver();
            Assert.Equal("Step2Done", page.CurrentStepName);
            Assert.Equal(System.Math.Atan(3), page.AngleVehicle, 6);
            Assert.Same(reading, ((CALVENIA.CamAligner.Persistence.Measure.VehicleSessionData)page.Vehicle.TempSessionData).InclinometerData);
        }

    }

    public class InclinometerCalibrationTests : InclinometerFlow
    {
        public InclinometerCalibrationTests(SimulatorFixture sim) : base(sim) { }

        /// <summary>
        /// Inclinometer field calibration: a reading aimed up and one aimed down calibrate the head
        /// through the controller; the result is shown and recorded in the inclinometer calibration file.
        /// </summary>
        [Fact]
        public async Task InclinometerCalibration_CalibratesFromUpAndDownAndRecordsTheResult()
        {
            var page = (ViewModelBasePage)Activator.CreateInstance(typeof(ViewModelBasePage).Assembly.GetType("CALVENIA.CamAligner.Pages.InclinometerFieldCalibration.InclinometerFieldCalibrationPage_ViewModel"), true);
            object Get(string name) => page.GetType().GetProperty(name).GetValue(page);
            try
            {
                await page.ActivateAsync();
                foreach (string step in new[] { "Step2AimDown", "Step3AimHorizontally" })
                {
                    ((System.Windows.Input.ICommand)Get("TakeValueCommand")).Execute(null);
                    Deliver();
                    Assert.Equal(step, Get("CurrentStepName"));
                }
                var shown = (Calibration)Get("ResultViewData");
                Assert.True((bool)Get("ShowResultView"));
                Assert.Equal(new object[] { SimulatorFixture.InclId, DeviceCalibrationResultType.Success, ((InclinometerCalibration)Get("PreCalibrationValues")).ZeroDown.X },
                    new object[] { shown.UnitSerialNumber, shown.CalibrationResult, shown.Camber });
                var stored = (IEnumerable<Calibration>)typeof(CalibrationDataHandler).GetMethod("GetCalibrations", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, new object[] { DeviceType.Inclinometer });
                Assert.Equal(SimulatorFixture.InclId, Assert.Single(stored).UnitSerialNumber);
            }
            finally
            {
                System.IO.File.Delete("CamAligner.Calibrations.Inclinometer.xml");
            }
        }
    }
}

namespace CALVENIA.Tests.CamAligner
{
    using CALVENIA.CamAligner.Pages.Align;
    using CALVENIA.HomeBase.cs;
    using CALVENIA.HomeBase.ds;
    using CALVENIA.CamAligner.Persistence.Measure;
    using CallaRio.CameraController.Controller.Api;

    /// <summary>
    /// The adjust screen with two heads on the simulator (the fixture's on the left front target, a
    /// second one on the right front), their messages handed to the page as the controller raises them.
    /// </summary>
    public partial class AdjustTests : CamAlignerOrder, IClassFixture<SimulatorFixture>, IDisposable
    {
        const int RightCam = 0x10C;
        private readonly SimulatorFixture _sim;
        private readonly CamData _right = new CamData { Index = RightCam, InclX = 0.01, InclZ = 1, Targets = { new SimTarget { Alpha = 0.02, Beta = 0.1, Z = 2, TargetType = (byte)TargetType.FRONT_RIGHT_OVER } } };
        private readonly System.Threading.Timer _timer;
        private readonly EventHandler<CameraMessage> _fixtureHandlers;

        public AdjustTests(SimulatorFixture sim)
        {
            _sim = sim;
            _fixtureHandlers = sim.Api.OnCameraMessage;
            _sim.Api.SpecifyAsType(RightCam, DeviceType.Camera);
            _timer = SimulatorFixture.Feed(_right, _right);
            Assert.True(_sim.WaitFor(() => _sim.Events.Contains($"device {RightCam:X} Camera") && _sim.Events.Contains($"device {SimulatorFixture.CamId:X} Camera")));
            _sim.Api.ActivateCameras();
        }

        public new void Dispose()
        {
            // The caster page lets go of the camera messages only on its exit step, not when it is
            // left as a test leaves it; the next test's page does not share the controller with it.
            _sim.Api.OnCameraMessage = _fixtureHandlers;
            _timer.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Align (relative): once both heads see their targets the adjustment starts from the axle's
        /// stored toe; turning the left wheel changes only its toe, and the totals follow; Save stores
        /// the values in the after frame.
        /// </summary>
        [Fact]
        public async Task Align_RelativeAdjustmentFollowsTheLeftWheelAndIsSaved()
        {
            dynamic translate = new ExpandoObject();
            translate.CA_Align_HelpTexts_2 = translate.CA_Align_HelpTexts_3 = translate.CA_Align_HelpTexts_6 = translate.CA_Align_HelpTexts_7 = "";
            Global.LanguageService = Host.Of<ILanguageService>(new Dictionary<string, object> { ["Translate"] = translate });
            Global.HelpSystemService = Host.Of<IHelpSystem>(new Dictionary<string, object>());
            Global.TCDeviceService = Host.Of<ITCDeviceService>(new Dictionary<string, object>
            {
                ["add_CameraMessage"] = (Action<EventHandler<CameraMessage>>)(h => _sim.Api.OnCameraMessage += h),
                ["remove_CameraMessage"] = (Action<EventHandler<CameraMessage>>)(h => _sim.Api.OnCameraMessage -= h),
            });
            await Global.DbHandler.LoadAsync(true);
            var axle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.CurrentAxle;
            axle.LeftWheel.Toe = axle.RightWheel.Toe = 0.5;
            axle.LeftWheel.Camber = axle.RightWheel.Camber = 0.2;
            var page = new AlignPage_ViewModel();
            await page.ActivateAsync();
            try
            {
                Assert.True(_sim.WaitFor(() => page.IsRelativeEnabled));
                page.NextCommand.Execute(AlignState.Relative);
                Assert.True(_sim.WaitFor(() => System.Math.Abs(page.AfterMeasurement.TotalToe - 1) < 1e-6));
                lock (_sim.Cam) _sim.Cam.Targets[0].Alpha = 0.03;
                Assert.True(_sim.WaitFor(() => System.Math.Abs(page.AfterMeasurement.LeftToe - 0.5) > 1e-3));
                var measured = page.AfterMeasurement;
                Assert.Equal(0.5, measured.RightToe, 6);
                Assert.Equal(measured.LeftToe + 0.5, measured.TotalToe, 6);
                Assert.Equal((0.5 - measured.LeftToe) / 2, measured.OutOfSquare, 6);

                // Saving leaves for the hub page through the WPF page switcher, which Mono cannot
                // load; the frames are saved before that.
                try { await (Task)typeof(AlignPage_ViewModel).GetMethod("SaveAfterAsync", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, null); }
                catch (TypeLoadException) { }
                Axle stored = new Axles().FindAxles(new Frames().FindFrames(DetailId, FrameState.After)[0].FrameId)[0];
                Assert.Equal(measured.TotalToe, stored.TotalToe, 6);
            }
            finally
            {
                await page.DeActivateAsync();
            }
        }
    }
}
