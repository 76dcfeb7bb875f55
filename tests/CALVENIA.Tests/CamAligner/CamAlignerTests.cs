/*
 * Sets up an order over a fresh SQLite database and tests the camera aligner's persistence,
 * calibration files and flow engine against it. CamAlignerOrder's constructor writes frame, axle
 * and wheel criteria, an order and its detail, then joins OrderSubject to a window and commands,
 * loads its data and fills the Global services from Host.Of dictionaries. Global.DbHandler is set
 * last, and each test calls LoadAsync only afterwards, so the globals are in place before any
 * order is built. Log collects the logger's messages into the fixture's Logged list, which the
 * tests assert on.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using CALVENIA.CamAligner;
using CALVENIA.CamAligner.CalibrationData;
using CALVENIA.CamAligner.Pages;
using CALVENIA.CamAligner.Pages.RadarCalib;
using CALVENIA.CamAligner.Persistence;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Tests.HomeBaseDs;
using CallaRio.CameraController.Controller.Enums;
using NORVEDEX.Logging.Core;
using Xunit;
using Host = CALVENIA.Tests.LaserAMPlugin.Host;

namespace CALVENIA.Tests.CamAligner
{
    /// <summary>
    /// The camera aligner's globals as Global.Init leaves them, over HomeBase's OrderSubject on a
    /// new SQLite database: an order for the seeded vehicle whose criteria frame holds a steering,
    /// a second steering, a driven and a tag axle.
    /// </summary>
    public abstract class CamAlignerOrder : SqliteDatabaseTest
    {
        /// <summary>
        /// Filled by the Log proxy with the first string argument of each logger call;
        /// FlowEngineTests expects exactly one entry in it.
        /// </summary>
        protected readonly List<string> Logged = new List<string>();
        protected readonly CALVENIA.HomeBase.Data.OrderSubject OrderSubject = new CALVENIA.HomeBase.Data.OrderSubject();
        /// <summary>
        /// The detail created below; PersistenceTests look up its frames and its stamped software
        /// version by this id.
        /// </summary>
        protected readonly int DetailId;
        protected readonly System.Windows.Forms.Form Window = new System.Windows.Forms.Form();

        protected CamAlignerOrder()
        {
            // The id of the frame criteria row that every axle criteria below hangs on.
            int frameCriteriaId = new FramesCriteria().Add(1, 1, 0.5, -0.5, "F1", "");
            int number = 1;
            // The axles get numbers 1 to 4 in this order, and only the Drive axle is marked
            // driven; the tests expect number 3 as reference axle, only axle 1 as primary steered,
            // and parallelism on axles 3 and 4.
            foreach (AxleTypes type in new[] { AxleTypes.Steer, AxleTypes.TagSteerDriver, AxleTypes.Drive, AxleTypes.TagFree })
            {
                // With MinTotalToe at -100000, the same value an unset camber is read back as, the
                // total toe limit rates Invalid in PersistenceTests.
                int axleCriteriaId = new AxlesCriteria().Add(new AxleCriteria { FrameCriteriaId = frameCriteriaId, AxleNumber = number++, AxleType = (int)type, Driven = type == AxleTypes.Drive, DoMeasure = true, MaxTotalToe = 0.5, MinTotalToe = -100000 });
                // Each axle gets a left and a right wheel criteria with a toe window of -0.2 to
                // 0.2, so a right toe of 0.3 rates TooHigh.
                foreach (bool right in new[] { false, true })
                    new WheelsCriteria().Add(new WheelCriteria { AxleCriteriaId = axleCriteriaId, RightWheel = right, MaxToe = 0.2, MinToe = -0.2 });
            }
            // The new order's id becomes the plugin host's CurrentOrderId.
            int orderId = new Orders().Add(1, "X", DateTime.Now, DateTime.Now, 0, 1, "", 1, 0);
            DetailId = new OrderDetails().Add(new OrderDetail { OrderId = orderId, VehicleCriteriaId = 1, Title = "Cam-aligner", StartDate = DateTime.Today, EndDate = DateTime.Today, ReferenceType = ReferenceType.Geometric });

            // As FormMain joins them: the window, then the commands whose state each data change updates.
            OrderSubject.Parent = Window;
            // The report and plugin commands do nothing; they are set before Initialize so that
            // data changes have commands to update.
            OrderSubject.CmdMgr.CommandReport = new CALVENIA.HomeBase.Utils.Command(o => { }, "View.Report");
            OrderSubject.CmdMgr.CommandPlugin = new CALVENIA.HomeBase.Utils.Command(o => { }, "Plugin");
            OrderSubject.Initialize();
            // Loads orders, details, lookup tables and criteria into OrderSubject, so the data
            // layer handed to the plugin host holds the rows written above.
            OrderSubject.GetOrders(true);
            OrderSubject.GetAllOrderDetails(true);
            OrderSubject.GetLookUpTables(true);
            OrderSubject.GetCriterias(true);
            // The plugin host names the order and detail created here and offers OrderSubject as
            // its data layer.
            Global.PluginHost = Host.Of<IPluginHost>(new Dictionary<string, object> { ["CurrentOrderId"] = orderId, ["CurrentOrderDetailId"] = DetailId, ["DataLayer"] = OrderSubject });
            Global.CommandService = Host.Of<ICommandService>(new Dictionary<string, object> { ["OrderSubject"] = OrderSubject });
            Global.HomeBaseConfiguration = Host.Of<IHomeBaseConfiguration>(new Dictionary<string, object>());
            // A transparent proxy over Log, so every ILogger method call ends in Log.Invoke.
            Global.Logger = (ILogger)new Log(Logged).GetTransparentProxy();
            Global.DbHandler = new DbHandler();
        }
    }

    /// <summary>Keeps the message of every logger call.</summary>
    class Log : System.Runtime.Remoting.Proxies.RealProxy
    {
        readonly List<string> _messages;
        /// <summary>
        /// Passing typeof(ILogger) to the base makes the transparent proxy implement that
        /// interface.
        /// </summary>
        public Log(List<string> messages) : base(typeof(ILogger)) { _messages = messages; }
        public override System.Runtime.Remoting.Messaging.IMessage Invoke(System.Runtime.Remoting.Messaging.IMessage msg)
        {
            var call = (System.Runtime.Remoting.Messaging.IMethodCallMessage)msg;
            // Adds null when the call has no string argument.
            _messages.Add(call.Args.OfType<string>().FirstOrDefault());
            // Each call returns no value and no out arguments.
            return new System.Runtime.Remoting.Messaging.ReturnMessage(null, null, 0, call.LogicalCallContext, call);
        }
    }

    public class PersistenceTests : CamAlignerOrder
    {
        [Fact]
        public async Task Order_IsBuiltFromItsCriteria_AndMeasuredValuesAreSavedAndReadBack()
        {
            // The detail has no stored frames yet, so the order is built from its criteria.
            await Global.DbHandler.LoadAsync(true);
            IMeasureVehicle vehicle = Global.DbHandler.CurrentOrder.Vehicle;
            Assert.Equal(new[] { 1, 1 }, new[] { vehicle.FramesBefore.Count, vehicle.FramesAfter.Count });
            IMeasureAxle axle = vehicle.CurrentFrameBefore.CurrentAxle;
            Assert.Equal(4, vehicle.CurrentFrameBefore.Axles.Count);
            // Axle 3, the only driven one, is the reference axle.
            Assert.Equal(3, vehicle.CurrentFrameBefore.ReferenceAxleNumber);
            // An unmeasured toe reads NaN and is not rated.
            Assert.True(double.IsNaN(axle.LeftWheel.Toe));
            Assert.Equal(CALVENIA.Types.EnumLimitType.NoLimit, axle.LeftWheel.ToeLimitType);

            axle.LeftWheel.Toe = 0.1;
            axle.RightWheel.Toe = 0.3;
            axle.TotalToe = 0.4;
            // 0.3 lies above the wheel's MaxToe of 0.2.
            Assert.Equal(CALVENIA.Types.EnumLimitType.TooHigh, axle.RightWheel.ToeLimitType);
            // A limit stored as "no value" rates nothing.
            Assert.Equal(CALVENIA.Types.EnumLimitType.Invalid, axle.TotalToeLimitType);
            await Global.DbHandler.SaveAsync();

            // Read back through HomeBase's tables: the first axle of the detail's first before
            // frame and its left wheel.
            Axle stored = new Axles().FindAxles(new Frames().FindFrames(DetailId, FrameState.Before)[0].FrameId)[0];
            Wheel left = new Wheels().FindWheelByAxleAndSide(stored.AxleId, false);
            // The camber was never set and is stored as -100000.
            Assert.Equal(new[] { 0.4, 0.1, -100000 }, new[] { stored.TotalToe, left.Toe, left.Camber });
            // The detail is stamped with the entry program's file version; without one (the test host)
            // the save goes on unstamped.
            if (Assembly.GetEntryAssembly() == null) Assert.Contains("Could not read program version", Logged);
            else Assert.Equal(System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location).FileVersion, new OrderDetails().Find(DetailId).SoftwareVersion);

            // A second load reads the saved values instead of building fresh ones from the
            // criteria.
            await Global.DbHandler.LoadAsync(true);
            Assert.Equal(0.3, Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.CurrentAxle.RightWheel.Toe);
        }

        /// <summary>
        /// A van order reopened in a session where the new-order wizard did not run (no pending
        /// reference axle): its fresh frames load with the first driven axle as reference.
        /// </summary>
        [Fact]
        public async Task VanOrder_OpenedWithoutTheWizard_TakesTheFirstDrivenAxleAsReference()
        {
            Vehicle van = OrderSubject.Vehicles.Find(1);
            // Vehicle 1 is the vehicle the order was created for.
            van.VehicleType = (int)VehicleTypes.Van;
            OrderSubject.Vehicles.Update(van);
            await Global.DbHandler.LoadAsync(true);
            // Among the criteria axles only number 3 (Drive) is driven, so it becomes the
            // reference.
            Assert.Equal(3, Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.ReferenceAxleNumber);
        }

        [Fact]
        public async Task FrameCalculator_DerivesSteerboxTwinSteerParallelismAndTotalToe()
        {
            await Global.DbHandler.LoadAsync(true);
            IMeasureVehicle vehicle = Global.DbHandler.CurrentOrder.Vehicle;
            IMeasureFrame before = vehicle.FramesBefore[0], after = vehicle.FramesAfter[0];
            // The axles come in criteria order: steer, second steer, drive, tag.
            IMeasureAxle steer = before.Axles[0], second = before.Axles[1], drive = before.Axles[2], tag = before.Axles[3];
            Assert.Equal(new[] { true, false, false, false }, before.Axles.Select(a => a.PrimarySteered));
            Assert.Equal(new[] { false, false, true, true }, before.Axles.Select(a => a.HasParallelism));

            steer.LeftWheel.Toe = 0.10;
            steer.RightWheel.Toe = 0.30;
            // Worked: with a steerbox of 0.05, left 0.10 becomes 0.15 and right 0.30 becomes 0.25;
            // total toe stays 0.40.
            FrameCalculator.RecalculateWithNewAxleRef(vehicle, steer, 0.05);
            Assert.Equal(new[] { 0.15, 0.25 }, new[] { steer.LeftWheel.Toe, steer.RightWheel.Toe }, new Near());
            Assert.Equal(new[] { 0.05, 0.40 }, new[] { steer.Steerbox, steer.TotalToe }, new Near());
            Assert.True(double.IsNaN(steer.OutOfSquare));

            second.LeftWheel.Toe = 0.0;
            second.RightWheel.Toe = 0.04;
            // Uses the steer axle's recalculated toes above together with the second axle's 0.0
            // and 0.04.
            FrameCalculator.CalculateTwinSteer(before, after, false);
            Assert.Equal(0.03, second.TwinSteer, 6);

            drive.OutOfSquare = 0.20;
            tag.OutOfSquare = 0.05;
            // Worked: drive out-of-square 0.20 minus tag 0.05 gives 0.15 for the frame and the tag
            // axle; the after frame has no measurements and stays NaN.
            FrameCalculator.CalculateParallelism(before, after);
            Assert.Equal(0.15, before.Parallelism, 6);
            Assert.Equal(0.15, tag.Parallelism, 6);
            Assert.True(double.IsNaN(after.Parallelism));
        }

        /// <summary>
        /// Compares within 1e-9; GetHashCode returns 0 for every value, so only Equals decides.
        /// </summary>
        class Near : IEqualityComparer<double>
        {
            public bool Equals(double a, double b) => System.Math.Abs(a - b) < 1e-9;
            public int GetHashCode(double d) => 0;
        }
    }

    public class CalibrationStoreTests : CamAlignerOrder
    {
        /// <summary>
        /// Reaches the handlers' non-public static methods by reflection; an exception they throw
        /// arrives wrapped in a TargetInvocationException.
        /// </summary>
        internal static object Call(Type handler, string method, params object[] args) =>
            handler.GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, args);

        [Fact]
        public void Calibrations_AreAddedListedAndReadBackPerDeviceType()
        {
            // One file per handler and device type, deleted in finally so no other test finds
            // them.
            string[] files = { "CamAligner.Calibrations.xml", "CamAligner.Calibrations.Inclinometer.xml", "CamAligner.RadarCalibrations.xml" };
            int fired = 0;
            // Counts change notifications; the two successful adds must raise at least two.
            OrderSubject.OnCalibrationDataChanged += (s, e) => fired++;
            try
            {
                var camera = new Calibration { DateTime = new DateTime(2026, 1, 2), UnitSerialNumber = 255, CalibrationResult = DeviceCalibrationResultType.Success, Camber = 0.5, Alfa = 0.25 };
                Assert.True((bool)Call(typeof(CalibrationDataHandler), "AddCalibration", camera, DeviceType.Camera));
                Assert.True((bool)Call(typeof(CalibrationDataHandler), "AddCalibration", new Calibration { UnitSerialNumber = 1 }, DeviceType.Inclinometer));
                // DeviceType.Unknown has no file and is refused.
                Assert.False((bool)Call(typeof(CalibrationDataHandler), "AddCalibration", camera, DeviceType.Unknown));

                var read = Assert.Single((IEnumerable<Calibration>)Call(typeof(CalibrationDataHandler), "GetCalibrations", DeviceType.Camera));
                // Serial 255 formats as six hex digits, 0000FF.
                Assert.Equal(new object[] { "0000FF", new DateTime(2026, 1, 2), 0.5, 0.25 }, new object[] { read.FormattedSerialNumber, read.DateTime, read.Camber, read.Alfa });
                Assert.Equal(1, Assert.Single((IEnumerable<Calibration>)Call(typeof(CalibrationDataHandler), "GetCalibrations", DeviceType.Inclinometer)).UnitSerialNumber);
                Assert.True(fired >= 2);

                // A calibration as read back from the file is removed by its values.
                Assert.True((bool)Call(typeof(CalibrationDataHandler), "RemoveCalibration", read, DeviceType.Camera));
                Assert.Empty((IEnumerable<Calibration>)Call(typeof(CalibrationDataHandler), "GetCalibrations", DeviceType.Camera));

                // Radar calibrations go to their own file and keep their own fields such as
                // vertError.
                Assert.True((bool)Call(typeof(RadarCalibrationDataHandler), "AddCalibration", new RadarCalibration { UnitSerialNumber = 7, vertError = 0.1 }, DeviceType.Camera));
                Assert.Equal(0.1, Assert.Single((IEnumerable<RadarCalibration>)Call(typeof(RadarCalibrationDataHandler), "GetCalibrations", DeviceType.Camera)).vertError);

                // An unreadable file reads as empty.
                File.WriteAllText(files[0], "not xml");
                Assert.Empty((IEnumerable<Calibration>)Call(typeof(CalibrationDataHandler), "GetCalibrations", DeviceType.Camera));
            }
            finally
            {
                foreach (string f in files) File.Delete(f);
            }
        }
    }

    public class FlowEngineTests : CamAlignerOrder
    {
        public enum Step { Aim, Measure, Done }
        public enum Go { Next, Leave }

        class Flow : MeasurementFlowViewModelBase<Step, Go>
        {
            /// <summary>
            /// Starts in Aim with Leave as the leave trigger.
            /// </summary>
            public Flow() : base(Step.Aim, Go.Leave, "frameMain")
            {
                // Only Next is configured; Leave is permitted in no state, so leaving is ignored
                // and logged.
                StateMachine.Configure(Step.Aim).Permit(Go.Next, Step.Measure);
                StateMachine.Configure(Step.Measure).Permit(Go.Next, Step.Done);
            }
            protected override string FetchInstruction(Step viewState) => "Do " + viewState;
            /// <summary>
            /// Done is not a step: reaching it keeps the step name at Measure while the instruction
            /// becomes that of Done.
            /// </summary>
            protected override bool StateIsStep(Step state) => state != Step.Done;
            protected override Task NextStepAsync(object obj) => StateMachine.FireAsync(Go.Next);
        }

        [Fact]
        public async Task Flow_MovesOnNext_PreviewsAStep_AndLeavesThroughTheMachine()
        {
            int activated = 0;
            // Counts ActivateCameras calls; activation must make exactly one.
            Global.TCDeviceService = Host.Of<ITCDeviceService>(new Dictionary<string, object> { ["ActivateCameras"] = (Action)(() => activated++) });
            var flow = new Flow();
            await flow.ActivateAsync();
            Assert.Equal(1, activated);

            flow.NextCommand.Execute(null);
            Assert.Equal(new object[] { "Measure", "Do Measure", false }, new object[] { flow.CurrentStepName, flow.InstructionText, flow.IsPreviewing });
            // Previews step 0 (Aim): only the instruction changes, the machine stays in Measure.
            flow.PreviewCommand.Execute(0);
            Assert.Equal(new object[] { "Do Aim", true }, new object[] { flow.InstructionText, flow.IsPreviewing });
            // Next ends the preview and moves the machine to Done.
            flow.NextCommand.Execute(null);
            Assert.Equal(new object[] { "Measure", "Do Done", false }, new object[] { flow.CurrentStepName, flow.InstructionText, flow.IsPreviewing });

            // Leaving goes through the machine: a state that does not take the trigger only logs it.
            await flow.DeActivateAsync();
            // The unhandled Leave trigger is the only thing logged during the whole test.
            Assert.Equal("Ignored Leave in Done", Assert.Single(Logged));
        }
    }
}
