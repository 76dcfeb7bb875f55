using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using CALVENIA.CamAligner;
using CALVENIA.CamAligner.CalibrationData;
using CALVENIA.CamAligner.Pages;
using CALVENIA.CamAligner.Pages.AlignTwinSteer;
using CALVENIA.CamAligner.Pages.ToeCamberRoll;
using CALVENIA.CamAligner.Pages.TurnCasterKPI;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.ds;
using CALVENIA.Tests.CameraController;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Simulator.Models;
using CallaRio.CameraController.Adapter.Utility;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Controller.Enums;
using CallaRio.CameraController.Controller.Models;
using CallaRio.CameraController.Math.Extensions;
using Xunit;

namespace CALVENIA.Tests.CamAligner
{
    using Math = System.Math;

    public partial class AdjustTests
    {
        /// <summary>An internal page view model of the plug-in, made as its page makes it.</summary>
        internal static ViewModelBasePage Page(string name) =>
            (ViewModelBasePage)Activator.CreateInstance(typeof(ViewModelBasePage).Assembly.GetType("CALVENIA.CamAligner.Pages." + name), true);

        internal static object Get(object page, string name) => page.GetType().GetProperty(name).GetValue(page);

        internal static void Next(object page, object parameter = null) => ((System.Windows.Input.ICommand)Get(page, "NextCommand")).Execute(parameter);

        const BindingFlags Own = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Runs one of the page's own (non-public) steps.</summary>
        internal static object Call(object page, string method, params object[] args) => page.GetType().GetMethod(method, Own).Invoke(page, args);

        internal static object Field(object page, string field) => page.GetType().GetField(field, Own).GetValue(page);

        internal static void Set(object page, string field, object value) => page.GetType().GetField(field, Own).SetValue(page, value);

        /// <summary>Fires a trigger on the page's state machine, as its handlers do.</summary>
        internal static void Fire(object page, string trigger)
        {
            object machine = page.GetType().GetProperty("StateMachine", Own).GetValue(page);
            Type type = machine.GetType().GetGenericArguments()[1];
            machine.GetType().GetMethod("Fire", new[] { type }).Invoke(machine, new[] { Enum.Parse(type, trigger) });
        }

        /// <summary>
        /// What a valid click does on a page past its beep (WPF MediaPlayer, which Mono cannot
        /// load): the reading is kept under the step and the step's trigger is fired.
        /// </summary>
        internal static void Clicked(object page, string readings, CameraDataMessage reading, string trigger)
        {
            object machine = page.GetType().GetProperty("StateMachine", Own).GetValue(page);
            ((IDictionary)Field(page, readings))[machine.GetType().GetProperty("State").GetValue(machine)] = reading;
            if (trigger != null) Fire(page, trigger);
        }

        /// <summary>
        /// Max turn adjust: with the gyro of the turn measurement the page collects both heads'
        /// targets, then shows each wheel's yaw; when a target is lost the yaw comes from the gyro
        /// and a countdown runs until both wheels are straight ahead again.
        /// </summary>
        [Fact]
        public async Task MaxturnAdjust_GyroCarriesTheYawWhileATargetIsLost()
        {
            Use(_sim, new Dictionary<string, object>(), "CA_MaxturnAdjust_HelpTexts_AimRearNext", "CA_CasterKPITurn_HelpTexts_11");
            await Global.DbHandler.LoadAsync(true);
            var axle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.CurrentAxle;
            axle.LeftWheel.SessionTurnCalculations = new SessionTurCalculations(new GyroTransform());
            axle.RightWheel.SessionTurnCalculations = new SessionTurCalculations(new GyroTransform());
            var page = Page("MaxturnAdjust.MaxturnAdjust_ViewModel");
            double Value(string side) => (double)Get(page, side + "AdjustValue");
            var target = _sim.Cam.Targets[0];
            await page.ActivateAsync();
            try
            {
                Assert.Equal("CollectData", Get(page, "CurrentStepName"));
                Assert.True(_sim.WaitFor(() => (bool)Get(page, "IsNextButtonEnabled")));
                Next(page);
                Assert.Equal(new object[] { "StraightAhead", 15 }, new[] { Get(page, "CurrentStepName"), Get(page, "CountDown") });

                // The left target is lost while the wheel turns 0.5 rad by the gyro: the buffered
                // targets (alpha 0.02 at gyro 0) anchor the gyro, and the countdown runs.
                lock (_sim.Cam) { _sim.Cam.Targets.Clear(); _sim.Cam.GyroRoll = 0.5; }
                Assert.True(_sim.WaitFor(() => Math.Abs(Value("Left") - 0.52 * 180 / Math.PI) < 0.01 && (int)Get(page, "CountDown") < 15));
                Assert.Equal(0, Value("Right"), 6);

                // Back within 1.5 degrees (gyro 0: the anchor's 0.02 rad) with both targets:
                // straight ahead again, the countdown reset.
                lock (_sim.Cam) { _sim.Cam.Targets.Add(target); _sim.Cam.GyroRoll = 0; }
                Assert.True(_sim.WaitFor(() => (int)Get(page, "CountDown") == 15));
                Assert.Equal(0.02 * 180 / Math.PI, Value("Left"), 2);
            }
            finally
            {
                lock (_sim.Cam) { _sim.Cam.GyroRoll = 0; if (_sim.Cam.Targets.Count == 0) _sim.Cam.Targets.Add(target); }
                await page.DeActivateAsync();
            }
        }

        /// <summary>
        /// Toe-out on turn from a steering sweep of both heads (alpha following the gyro): the
        /// outer wheel's yaw where the inner one passes 20 degrees, both ways; max turn is the
        /// largest yaw.
        /// </summary>
        [Fact]
        public void ToeOutOnTurn_FromBothWheelsSweep()
        {
            var left = new TurnCasterKPICalculations(true, "tootL.txt");
            var right = new TurnCasterKPICalculations(false, "tootR.txt");
            left.Init();
            right.Init();
            double gl = double.NaN, gr = double.NaN;
            EventHandler<CameraMessage> feed = (s, e) =>
            {
                if (e.Id == SimulatorFixture.CamId) { left.NewCamData(e.ParsedData); gl = e.ParsedData.Gyro.GyroValue; }
                if (e.Id == RightCam) { right.NewCamData(e.ParsedData); gr = e.ParsedData.Gyro.GyroValue; }
            };
            // Left turn: the right wheel holds 18 degrees while the left passes 20; right turn mirrored.
            var up = new[] { (4, 3.6), (8, 7.2), (12, 10.8), (16, 14.4), (19, 18), (21, 18), (24, 21.6) };
            var turn = up.Concat(Enumerable.Reverse(up).Skip(1)).Append((0, 0)).Select(p => (l: p.Item1 * Math.PI / 180, r: p.Item2 * Math.PI / 180)).ToList();
            var sweep = turn.Prepend((0, 0)).Concat(turn.Select(p => (-p.r, -p.l)));
            void Set(CamData cam, double yaw)
            {
                lock (cam) { cam.GyroRoll = yaw; cam.Targets[0].Alpha = yaw; }
            }
            _sim.Api.OnCameraMessage += feed;
            try
            {
                foreach (var (l, r) in sweep)
                {
                    Set(_sim.Cam, l);
                    Set(_right, r);
                    Assert.True(_sim.WaitFor(() => Math.Abs(gl - l) < 1e-6 && Math.Abs(gr - r) < 1e-6));
                    Thread.Sleep(l == 0 ? 300 : 60);
                }
                _sim.Api.OnCameraMessage -= feed;
                Assert.Equal(TurnCalculationResult.Ok, left.CalcTurnAngles(out TurnCasterKpiModel valueLeft));
                Assert.Equal(TurnCalculationResult.Ok, right.CalcTurnAngles(out TurnCasterKpiModel valueRight));
                Assert.Equal(24 * Math.PI / 180, valueLeft.MaxRelativeYaw, 6);
                Assert.Equal(TootCalcStatus.OK, new ToeOutOnTurn(true).Calc(valueLeft, valueRight, out double tootLeft));
                Assert.Equal(TootCalcStatus.OK, new ToeOutOnTurn(false).Calc(valueLeft, valueRight, out double tootRight));
                Assert.Equal(new[] { 2 * Math.PI / 180, 2 * Math.PI / 180 }, new[] { tootLeft, tootRight }, new Within(1e-6));
            }
            finally
            {
                _sim.Api.OnCameraMessage -= feed;
                Set(_sim.Cam, 0.02);
                Set(_right, 0.02);
                lock (_sim.Cam) _sim.Cam.GyroRoll = 0;
                lock (_right) _right.GyroRoll = 0;
                foreach (string f in new[] { "tootL.txt", "tootR.txt", "RawWheel_tootL.txt", "RawWheel_tootR.txt" }) System.IO.File.Delete(f);
            }
        }

    }

    public partial class SimulatedFlowTests
    {
        /// <summary>
        /// Toe and camber on the steering axle: after the steering gear lock, each wheel's front and
        /// rear target reading give its toe and camber; the axle gets total toe, steerbox (half
        /// the toe difference), offset and no out-of-square, and Save before stores them.
        /// </summary>
        [Fact]
        public async Task ToeCamber_FourWheelReadingsGiveTheAxleValuesAndAreSaved()
        {
            AdjustTests.Use(_sim, new Dictionary<string, object>(), Enumerable.Range(1, 8).Select(i => "CA_ToeCamberRunOut_HelpTexts_" + i).ToArray());
            await Global.DbHandler.LoadAsync(true);
            var page = AdjustTests.Page("ToeCamber.ToeCamberPage_ViewModel");
            await page.ActivateAsync();
            Assert.Equal("LockSteeringGear", AdjustTests.Get(page, "CurrentStepName"));
            AdjustTests.Next(page);
            var readings = new[] { (TargetType.FRONT_LEFT_OVER, 0.02), (TargetType.REAR_LEFT_OVER, 0.02), (TargetType.FRONT_RIGHT_OVER, 0.03), (TargetType.REAR_RIGHT_OVER, 0.02) }.Select(t => See(t.Item1, t.Item2)).ToArray();
            See(TargetType.FRONT_LEFT_OVER);
            foreach (var reading in readings) AdjustTests.Clicked(page, "_cameraData", reading, "ValueReceived");
            Assert.Equal("ShowMeasuredValues", AdjustTests.Get(page, "CurrentStepName"));

            WheelSessionData left = new WheelSessionData(readings[0], readings[1]), right = new WheelSessionData(readings[2], readings[3]);
            var result = (CALVENIA.CamAligner.Controls.ResultAxleControlData)AdjustTests.Get(page, "Result");
            Assert.Equal(new[] { left.ToeMmm, right.ToeMmm, left.ToeMmm + right.ToeMmm, (right.ToeMmm - left.ToeMmm) / 2, -(left.Position.X + right.Position.X) / 2 * 1000, double.NaN },
                new[] { result.LeftToe, result.RightToe, result.TotalToe, result.SteeringBox, result.Offset, result.OutOfSquare }, new Within(1e-9));
            Assert.NotEqual(0, result.SteeringBox, 3);
            try { await (Task)AdjustTests.Call(page, "SaveBeforeAsync"); }
            catch (TypeLoadException) { } // it leaves through the WPF page switcher
            var stored = new Axles().FindAxles(new Frames().FindFrames(DetailId, FrameState.Before)[0].FrameId)[0];
            // The steerbox is kept on the wheels.
            Assert.Equal(new[] { result.TotalToe, result.SteeringBox }, new[] { stored.TotalToe, new Wheels().FindWheelByAxleAndSide(stored.AxleId, false).ToeCentrePoint }, new Within(1e-6));
        }

        /// <summary>
        /// Camera field calibration: the first click locks the page to that head and its target;
        /// aimed up, down and level and then upside down (the other target) it calibrates the head
        /// through the controller: the dry run's result is shown, then the calibration is written
        /// and recorded in the camera calibration file.
        /// </summary>
        [Fact]
        public async Task CameraFieldCalibration_DryRunShowsTheResultAndTheWriteIsRecorded()
        {
            AdjustTests.Use(_sim, new Dictionary<string, object>
            {
                ["GetConnectedRemoteDevices"] = new Dictionary<int, DeviceType> { [SimulatorFixture.CamId] = DeviceType.Camera },
                ["GetCurrentCameraInclCalibration"] = (Func<int, ApiParameter<InclinometerCalibration>>)_sim.Api.GetCurrentCameraInclCalibration,
                ["GetCurrentCameraCalibration"] = (Func<int, ApiParameter<CameraCalibration>>)_sim.Api.GetCurrentCameraCalibration,
                ["CalibrateCameraAsync"] = (Func<CameraCalibrationDTO, Task<ApiParameter<CameraCalibrationResult>>>)_sim.Api.CalibrateCameraAsync,
            }, Enumerable.Range(1, 6).Select(i => "CA_CameraCalibration_HelpTexts_" + i).ToArray());
            var page = AdjustTests.Page("CameraFieldCalibration.CameraFieldCalibrationPage_ViewModel");
            string file = "CamAligner.Calibrations.xml";
            try
            {
                await page.ActivateAsync();
                ((System.Windows.Input.ICommand)AdjustTests.Get(page, "CalibrateCameraCommand")).Execute(null);
                var over = See(TargetType.FRONT_LEFT_OVER);
                AdjustTests.Call(page, "StickToSpecificCameraAndTarget", new CameraMessage(SimulatorFixture.CamId, over, null));
                Assert.True((bool)AdjustTests.Get(page, "HasLockedToSpecificCamera"));
                foreach (string step in new[] { "Step2AimDown", "Step3AimHorizontally", "Step4TurnUpSideDown" })
                {
                    AdjustTests.Clicked(page, "CameraData", over, "ButtonPressed");
                    Assert.Equal(step, AdjustTests.Get(page, "CurrentStepName"));
                }
                AdjustTests.Clicked(page, "CameraData", See(TargetType.FRONT_RIGHT_UNDER), null);
                await (Task)AdjustTests.Call(page, "SetCalibrationAsync");

                var shown = (Calibration)AdjustTests.Get(page, "ResultViewData");
                Assert.Equal(new object[] { "Step5CalibrationDone", true, SimulatorFixture.CamId, DeviceCalibrationResultType.Success },
                    new[] { AdjustTests.Get(page, "CurrentStepName"), AdjustTests.Get(page, "ShowResultView"), shown.UnitSerialNumber, shown.CalibrationResult });
                Assert.True(_sim.WaitFor(() => System.IO.File.Exists(file)));
                var stored = (IEnumerable<Calibration>)typeof(CalibrationDataHandler).GetMethod("GetCalibrations", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { DeviceType.Camera });
                Assert.Equal(SimulatorFixture.CamId, Assert.Single(stored).UnitSerialNumber);
            }
            finally
            {
                See(TargetType.FRONT_LEFT_OVER);
                await page.DeActivateAsync();
                System.IO.File.Delete(file);
            }
        }

        /// <summary>
        /// Run-out compensation (classic and normal): the first click picks the head and its
        /// target; the alpha at the knob's two positions gives the goal (their mean); while
        /// adjusting the head's alpha is shown against the goal; a verify reading within 0.21 mm/m
        /// is ok.
        /// </summary>
        [Fact]
        public async Task Runout_AdjustsToTheMeanOfBothKnobPositionsAndVerifies()
        {
            AdjustTests.Use(_sim, new Dictionary<string, object>(), Enumerable.Range(1, 7).Select(i => "CA_RunOut_HelpTexts_" + i).ToArray());
            foreach (string flow in new[] { "RunoutClassic.RunoutClassicCalibrationPage_ViewModel", "RunoutNormal.RunoutNormalCalibrationPage_ViewModel" })
            {
                var page = AdjustTests.Page(flow);
                await page.ActivateAsync();
                try
                {
                    AdjustTests.Set(page, "_selectedCameraId", SimulatorFixture.CamId);
                    AdjustTests.Set(page, "_selectedTargetType", TargetType.FRONT_LEFT_OVER);
                    AdjustTests.Clicked(page, "_cameraData", See(TargetType.FRONT_LEFT_OVER, 0.020), "ButtonPressed");
                    AdjustTests.Clicked(page, "_cameraData", See(TargetType.FRONT_LEFT_OVER, 0.024), "ButtonPressed");
                    Assert.Equal("Step3Adjust", AdjustTests.Get(page, "CurrentStepName"));
                    var verify = See(TargetType.FRONT_LEFT_OVER, 0.0221);
                    Assert.True(_sim.WaitFor(() => Math.Abs((double)AdjustTests.Get(page, "FilteredAdjustValueMmm") - 0.1) < 2e-4));
                    See(null);
                    // Classic verifies after adjusting; normal adjusts and verifies twice.
                    for (int i = 0; i < 4 && AdjustTests.Get(page, "ResultSymbol") == null; i++) AdjustTests.Clicked(page, "_cameraData", verify, "ButtonPressed");
                    Assert.Equal(new object[] { "ok", 0.1 }, new[] { AdjustTests.Get(page, "ResultSymbol"), Math.Round((double)AdjustTests.Get(page, "ResultValueMmm"), 4) });
                }
                finally
                {
                    See(TargetType.FRONT_LEFT_OVER);
                    await page.DeActivateAsync();
                }
            }
        }

        /// <summary>
        /// Articulated vehicle: the reference axle picked on the page, a reading of the reverse
        /// reference and of the near target give the near model; moving the truck, the value to
        /// adjust is the near toe minus the toe of the head's live reading against the reference.
        /// </summary>
        [Fact]
        public async Task AlignArticulated_AdjustValueFromTheLiveReadingAgainstTheNearModel()
        {
            AdjustTests.Use(_sim, new Dictionary<string, object>(), Enumerable.Range(1, 9).Select(i => "CA_ArticulatedVehicle_HelpTexts_" + i).ToArray());
            var page = new CALVENIA.CamAligner.Pages.AlignArticulated.AlignArticulatedPage_ViewModel();
            await page.ActivateAsync();
            try
            {
                page.AxleType = "first"; // the selection the page's HTML reports
                Assert.Equal("Step2MountAndAim", page.CurrentStepName);
                var reverse = See(TargetType.FRONT_LEFT_OVER);
                AdjustTests.Set(page, "_reverseReferenceMessage", reverse);
                AdjustTests.Fire(page, "ValueReceived");
                var near = See(TargetType.REAR_LEFT_OVER, 0.02);
                AdjustTests.Set(page, "_nearMessage", near);
                AdjustTests.Call(page, "CalculateNearModel");
                AdjustTests.Fire(page, "ValueReceived");
                AdjustTests.Fire(page, "ValueReceived");
                Assert.Equal("Step5MoveTruck", page.CurrentStepName);
                var live = See(TargetType.REAR_LEFT_OVER, 0.025);
                double expected = ToeCamberCalculator.CalculateToeCamber(reverse, near).Toe - ToeCamberCalculator.CalculateToeCamber(reverse, live).Toe;
                Assert.True(_sim.WaitFor(() => Math.Abs(page.AdjustValue - expected) < 1e-9));
                Assert.NotEqual(0, expected, 3);
            }
            finally
            {
                See(TargetType.FRONT_LEFT_OVER);
                await page.DeActivateAsync();
            }
        }

        /// <summary>The truck and trailer reference buttons leave the axle selection as the HTML's choice does.</summary>
        [Fact]
        public async Task AlignArticulated_ReferenceButtonLeavesTheAxleSelection()
        {
            AdjustTests.Use(_sim, new Dictionary<string, object>(), Enumerable.Range(1, 9).Select(i => "CA_ArticulatedVehicle_HelpTexts_" + i).ToArray());
            var page = new CALVENIA.CamAligner.Pages.AlignArticulated.AlignArticulatedPage_ViewModel();
            await page.ActivateAsync();
            try
            {
                page.SelectTrailerReferenceCommand.Execute(null);
                Assert.True(_sim.WaitFor(() => page.CurrentStepName == "Step2MountAndAim"));
            }
            finally
            {
                await page.DeActivateAsync();
            }
        }

        /// <summary>
        /// Toe and camber with roll: after the four wheel readings each side's rear target is seen
        /// again once the vehicle has rolled half a wheel turn; toe and camber come from the roll
        /// (the wheel adapter's run-out taken out) and Save before stores them with the run-out.
        /// </summary>
        [Fact]
        public async Task ToeCamberRoll_RollTakesOutTheAdapterRunout()
        {
            // The roll beeps (WPF) before it calculates: the page gets its messages from the test.
            var device = new Dictionary<string, object>();
            AdjustTests.Use(_sim, device, "CA_ToeCamberRunOut_HelpTexts_8");
            NoHandler(device);
            await Global.DbHandler.LoadAsync(true);
            var page = new ToeCamberRollPage_ViewModel();
            object Call(string method, params object[] args) => AdjustTests.Call(page, method, args);
            await page.ActivateAsync();
            try
            {
                page.NextCommand.Execute(null);
                var clicks = new[] { TargetType.REAR_LEFT_OVER, TargetType.FRONT_LEFT_OVER, TargetType.REAR_RIGHT_OVER, TargetType.FRONT_RIGHT_OVER }.Select(t => See(t)).ToArray();
                foreach (var click in clicks) AdjustTests.Clicked(page, "_cameraData", click, "ValueReceived");
                Assert.Equal("RollVehicle", page.CurrentStepName);
                lock (_sim.Cam) _sim.Cam.InclZ = -1;
                var rolled = new[] { TargetType.REAR_LEFT_OVER, TargetType.REAR_RIGHT_OVER }.Select(t => See(t, 0.03)).ToArray();
                Assert.False((bool)Call("HasRolled180Deg", new CameraMessage(SimulatorFixture.CamId, rolled[0], null)));
                Assert.True((bool)Call("HasRolled180Deg", new CameraMessage(SimulatorFixture.CamId, rolled[1], null)));
                var values = Call("CompensateWheelAdapterSkewness", Call("CalculateBeforeRoll"));
                Assert.True((bool)Call("ValidateSkewness", AdjustTests.Field(page, "_leftRollCalculation"), AdjustTests.Field(page, "_rightRollCalculation")));
                Call("SetCalculatedValues", values);
                Assert.Equal("ShowMeasuredValues", page.CurrentStepName);

                var left = ToeCamberCalculator.CalculateToeCamberRoll(clicks[0], clicks[1], rolled[0]);
                var right = ToeCamberCalculator.CalculateToeCamberRoll(clicks[2], clicks[3], rolled[1]);
                Assert.Equal(new[] { -left.Yaw.ToMmmFromRad(), right.Yaw.ToMmmFromRad(), -left.Roll.ToMmmFromRad() },
                    new[] { page.Result.LeftToe, page.Result.RightToe, page.Result.LeftCamber }, new Within(1e-9));
                try { await (Task)AdjustTests.Call(page, "SaveBeforeAsync"); }
                catch (TypeLoadException) { } // it leaves through the WPF page switcher
                var axle = new Axles().FindAxles(new Frames().FindFrames(DetailId, FrameState.Before)[0].FrameId)[0];
                var wheel = new Wheels().FindWheelByAxleAndSide(axle.AxleId, false);
                Assert.Equal(new[] { page.Result.LeftToe, -left.Details.YawCompensation.ToMmmFromRad() }, new[] { wheel.Toe, wheel.ToeRunout }, new Within(1e-6));
            }
            finally
            {
                lock (_sim.Cam) _sim.Cam.InclZ = 1;
                See(TargetType.FRONT_LEFT_OVER);
                await page.DeActivateAsync();
            }
        }
    }

    public class TwinSteerTests : CamAlignerOrder
    {
        /// <summary>
        /// Twin steer adjust (its page holds WPF colours, which Mono cannot load): the measurement
        /// of the second steering axle against the first; Save stores both axles' toe, the twin
        /// steer (the difference of their reference values), the first axle's steerbox and the
        /// second's out-of-square.
        /// </summary>
        [Fact]
        public async Task TwinSteer_MeasurementIsSavedToBothSteeringAxles()
        {
            await Global.DbHandler.LoadAsync(true);
            Global.DbHandler.SetCurrent(0, 1);
            var measured = TwinSteerMeasurement.NewAfterMeasurement((double.NaN, double.NaN));
            measured.PrimaryLeftToeMmm = 0.1;
            measured.PrimaryRightToeMmm = 0.3;
            measured.SecondaryLeftToeMmm = 0.2;
            measured.SecondaryRightToeMmm = 0.6;
            measured.PrimaryAxleReferenceValue = 0.1;
            measured.SecondaryAxleReferenceValue = 1.3;
            Assert.Equal(-1.2, measured.TwinSteer, 9);
            Assert.False(measured.CombinedWithinTolerance);
            await measured.SaveAsync(false, false);
            var axles = new Axles().FindAxles(new Frames().FindFrames(DetailId, FrameState.After)[0].FrameId);
            Assert.Equal(new[] { 0.4, 0.1, 0.8, -1.2, 0.2 }, new[] { axles[0].TotalToe, new Wheels().FindWheelByAxleAndSide(axles[0].AxleId, false).ToeCentrePoint, axles[1].TotalToe, axles[1].TwinSteer, axles[1].OutOfSquare }, new Within(1e-9));
        }
    }

    class Within : IEqualityComparer<double>
    {
        readonly double _d;
        public Within(double d) { _d = d; }
        public bool Equals(double a, double b) => a.Equals(b) || Math.Abs(a - b) < _d;
        public int GetHashCode(double d) => 0;
    }
}
