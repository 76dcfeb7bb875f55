/*
 * Drives the itrack2 plug-in through its own classes in several groups. DeviceTests opens two JBC
 * heads and a distance laser on "sim" addresses and plays each unit over a socket: it reads the
 * command byte at offset 5 of each frame and answers with frames built by Sim.Frame. The session
 * setup, EventControl and the plug-in's Global statics share that link state, and Dispose clears
 * it after each test. The other classes check ADAS tile visibility, trailer and turn-angle
 * arithmetic, and DbHandler reading and writing the SQLite tables through a plug-in host built
 * from dictionaries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CALVENIA.Communication.BluetoothCommunication;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.itrack2;
using CALVENIA.itrack2.CalibrationData;
using CALVENIA.itrack2.MeasureControl;
using CALVENIA.itrack2.MeasureControl.RequestModels;
using CALVENIA.itrack2.Persistance;
using CALVENIA.Tests.HomeBaseDs;
using CALVENIA.Tests.LaserAMPlugin;
using Xunit;
using Sim = CALVENIA.Tests.Communication.MeasuringDeviceTests;

namespace CALVENIA.Tests.Itrack2
{
    /// <summary>
    /// The heads and the laser on 023's simulator path: each opens a "sim" address and the test plays the unit on the
    /// other end of the TCP link. The screens are WPF, which Mono cannot load; these are the classes they drive.
    /// </summary>
    [Collection("Head simulator")]
    public class DeviceTests : IDisposable
    {
        /// <summary>
        /// Indexed by the unit number that Reply and Command take: head 0 is opened on sim0 and
        /// head 1 on sim1.
        /// </summary>
        readonly JBC[] _heads = { new JBC(), new JBC() };
        readonly DistanceLaser _laser = new DistanceLaser();
        /// <summary>
        /// The test's end of each link: 0 and 1 for the heads, 2 for the laser.
        /// </summary>
        readonly Socket[] _sims = new Socket[3];
        /// <summary>
        /// Only the pipeline tests create this; the session test leaves it null, which is why
        /// Dispose uses ?. on it.
        /// </summary>
        EventControl _ec;

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets freshly opened units. The
        /// "Head simulator" collection keeps these tests from running in parallel with other users
        /// of the same simulator addresses.
        /// </summary>
        public DeviceTests()
        {
            _sims[0] = Sim.Simulator(() => _heads[0].Open("sim0"));
            _sims[1] = Sim.Simulator(() => _heads[1].Open("sim1"));
            _sims[2] = Sim.Simulator(() => _laser.Open("sim2"));
        }

        /// <summary>
        /// Global holds static state that outlives the test instance. Disposing the status objects
        /// and turning battery commands off stops one test's heads or flags from reaching the next
        /// test.
        /// </summary>
        public void Dispose()
        {
            _ec?.Dispose();
            Global.JbcStatus.ToList().ForEach(s => s?.Dispose());
            Global.CentreLineToolStatus?.Dispose();
            Global.BatteryCommandAllowed = false;
        }

        /// <summary>
        /// BitConverter uses the machine's byte order, so 1.5f becomes the four bytes the head
        /// would send for that float on this machine.
        /// </summary>
        static byte[] Float(float f) => BitConverter.GetBytes(f);
        /// <summary>
        /// Puts the command byte first and then the parts in order. For example, Data(0x69, {0x12,
        /// 0xA1, 0, 0}) gives the five bytes 0x69 0x12 0xA1 0 0.
        /// </summary>
        static byte[] Data(byte command, params byte[][] parts) => new[] { command }.Concat(parts.SelectMany(p => p)).ToArray();
        /// <summary>
        /// Every reply in this file is wrapped by Sim.Frame with 0x63 as its first argument.
        /// </summary>
        void Reply(int unit, byte[] data) => _sims[unit].Send(Sim.Frame(0x63, data));
        /// <summary>
        /// A frame is eight bytes plus its data, with the first data byte at offset 5. A one-byte
        /// command is therefore 9 bytes, the 0x58 command plus a float is 13, and "FT" plus a test
        /// letter is 11.
        /// </summary>
        byte[] Command(int unit, int length = 9) => Sim.Receive(_sims[unit], length);

        [Fact]
        public void Session_BindsBothHeadsAndTheLaserAndReadsTheirStatus()
        {
            // GetJBCUnit hands out the head at the requested index. GetDistanceLaserUnit returns
            // the one laser for any index.
            var bluetooth = Host.Of<IBluetoothService>(new Dictionary<string, object>
            {
                ["GetJBCUnit"] = (Func<int, JBC>)(i => _heads[i]), ["GetDistanceLaserUnit"] = (Func<int, DistanceLaser>)(i => _laser),
            });
            // The centre line tool is switched on in the equipment. The session then waits for
            // CentreLineToolStatus to carry the serial that the laser sends.
            var configuration = Host.Of<IHomeBaseConfiguration>(new Dictionary<string, object>
            {
                ["Equipment"] = Host.Of<IEquipment>(new Dictionary<string, object> { ["CentreLineTool"] = true }),
            });
            var services = new Services { All = new object[] { bluetooth, Host.Of<ILanguageService>(new Dictionary<string, object>()),
                Host.Of<IHelpSystem>(new Dictionary<string, object>()), Host.Of<ICommandService>(new Dictionary<string, object>()),
                Host.Of<IConfigurationService>(new Dictionary<string, object> { ["HomeBaseConfiguration"] = configuration }) } };
            // Global.Init reaches its services through DbHandler's plug-in host, so the host must
            // be set before the call.
            DbHandler.Instance.PluginHost = Host.Of<IPluginHost>(new Dictionary<string, object> { ["ServiceManager"] = services });
            // Dispose resets this to false, so only this test runs with battery commands allowed.
            Global.BatteryCommandAllowed = true;

            Global.Init();

            Assert.Equal(_heads, Global.CommunicationHead);
            Assert.Same(_laser, Global.Laser);
            Assert.False(bluetooth.DisableDistanceLaser);
            Assert.Equal("PG", Encoding.ASCII.GetString(Sim.Receive(_sims[2], 2)));  // beam on, then the laser's serial
            // The laser answers with its serial, terminated by a NUL byte.
            _sims[2].Send(Encoding.ASCII.GetBytes("JT712-7\0"));
            // Command reads the socket in order, so the asserts fix the order: head 0 receives
            // 0x69 before 0x63.
            Assert.Equal(0x69, Command(0)[5]);
            Assert.Equal(0x63, Command(0)[5]);
            // The serial bytes 0x12, 0xA1 come back as "41234", which is the value 0xA112.
            Reply(0, Data(0x69, new byte[] { 0x12, 0xA1, 0, 0 }));
            Reply(0, Data(0x63, new byte[] { 85 }));

            // The replies are handled away from the test thread, so the status is polled for up to
            // five seconds instead of being read at once.
            Assert.True(SpinWait.SpinUntil(() => Global.JbcStatus[0].State == JbcStatus.StateEnum.Level4 && Global.CentreLineToolStatus.SerialNumber != "", 5000));
            Assert.Equal("41234", Global.JbcStatus[0].SerialNumber);
            Assert.Equal("JT712-7", Global.CentreLineToolStatus.SerialNumber);
            // Head 1 never gets an answer from the test, so its status stays Disconnected.
            Assert.Equal(JbcStatus.StateEnum.Disconnected, Global.JbcStatus[1].State);
        }

        [Fact]
        public void Pipeline_ButtonGivesTheSideAndRequestsAreSentQueuedRepeatedAndParsed()
        {
            // This test sets the units directly instead of calling Global.Init, so EventControl
            // uses the heads and the laser opened by the constructor.
            Global.CommunicationHead = _heads;
            Global.Laser = _laser;
            _ec = new EventControl();
            var buttons = new List<ButtonMessageModel>();
            var results = new List<RequestModelBase>();
            _ec.OnButton += (s, e) => buttons.Add(e);
            _ec.OnRequest += (s, e) => results.Add(e);

            // An unsolicited 0x50 frame from head 0 raises OnButton. The test expects it to report
            // the left side and unit 0.
            Reply(0, new byte[] { 0x50, 1 });
            Assert.True(SpinWait.SpinUntil(() => buttons.Count == 1, 5000));
            Assert.Equal((EcSide.Left, 0), (buttons[0].Side, buttons[0].UnitId));

            // Two request models in one call: the head gets four commands for toe, camber and
            // offset, and the laser gets "S". Each reply carries its command byte, then a side
            // byte where there is one, then floats.
            _ec.Request(new RequestModelToeCamberOffset(EcSide.Left), new RequestModelDistanceLaserMeasure());
            Assert.Equal(new byte[] { 0x54, 0x76, 0x52, 0x6F }, Enumerable.Range(0, 4).Select(i => Command(0)[5]));
            Reply(0, Data(0x54, new byte[] { 1 }, Float(1.5f)));
            Reply(0, Data(0x76, new byte[] { 1 }, Float(-0.5f)));
            Reply(0, Data(0x52, Float(3), Float(13)));
            Reply(0, Data(0x6F, Float(0.25f)));
            Assert.Equal("S", Encoding.ASCII.GetString(Sim.Receive(_sims[2], 1)));
            _sims[2].Send(Encoding.ASCII.GetBytes("31..+0000012345\0"));
            // The results count reaches 2 because OnRequest fires once per request model, not once
            // per command sent.
            Assert.True(SpinWait.SpinUntil(() => results.Count == 2, 5000));
            var wheel = results.OfType<RequestModelToeCamberOffset>().Single();
            Assert.True(wheel.IsValid);
            Assert.Equal((1.5, -0.5, 3d, 13d, 0.25, EcSide.Left), (wheel.Toe, wheel.Camber, wheel.FrontDistance, wheel.RearDistance, wheel.Offset, wheel.ReceivedSide));
            // The laser's digits 0000012345 come back as 1234.5.
            Assert.Equal(1234.5, results.OfType<RequestModelDistanceLaserMeasure>().Single().Distance);

            // A repeated request goes out as one 10-byte frame whose data begins 0x72, 0x54. After
            // that, every 0x54 reply from the head raises a new result without another command.
            _ec.RepeatRequest(new RequestModelToe(EcSide.Left));
            Assert.Equal(new byte[] { 0x72, 0x54 }, Command(0, 10).Skip(5).Take(2));
            Reply(0, Data(0x54, new byte[] { 1 }, Float(2)));
            Reply(0, Data(0x54, new byte[] { 1 }, Float(3)));
            Assert.True(SpinWait.SpinUntil(() => results.Count == 4, 5000));
            Assert.Equal(new[] { 2d, 3 }, results.Skip(2).Select(r => ((RequestModelToe)r).Toe));
            // Aborting sends 0x4E, and the head's 0x4E reply ends the repeat.
            _ec.AbortRepeat();
            Assert.Equal(0x4E, Command(0)[5]);
            Reply(0, Data(0x4E, new byte[] { 1 }));
            _ec.Request(new RequestModelToe(EcSide.Left));
            Assert.Equal(0x54, Command(0)[5]);  // the aborted repeat no longer holds the pipe
        }

        [Fact]
        public void Calibration_WrittenToTheHeadAndAppendedToTheCalibrationFile()
        {
            Global.CommunicationHead = _heads;
            Global.Laser = _laser;
            _ec = new EventControl();
            var results = new List<RequestModelBase>();
            _ec.OnRequest += (s, e) => results.Add(e);

            // Unit1 sends to head index 1. The frame's data is 0x58 followed by 0.3 as a float.
            _ec.Request(new RequestModelCalibrationWriteToe(EcSide.Unit1, 0.3));
            Assert.Equal(Data(0x58, Float(0.3f)), Command(1, 13).Skip(5).Take(5));
            // The head's bare 0x58 echo is the only reply, and it marks the write as successful.
            Reply(1, new byte[] { 0x58 });
            Assert.True(SpinWait.SpinUntil(() => results.Count == 1, 5000));
            Assert.True(((RequestModelCalibrationWriteToe)results[0]).Success);

            // As the calibration screens log it: Calibrations.xml in the working directory.
            try
            {
                // Each pass loads, appends one record and saves. The second pass therefore loads
                // the first record back, and the handler returns the diffs in the order they were
                // appended.
                foreach (double diff in new[] { 0.3, -0.1 })
                {
                    var log = new Calibrationdata();
                    log.Load();
                    log.Items.Add(new Calibration { CalibrationType = CalibrationType.Toe, UnitSerialNumber = "41234", DiffValue = diff, NewValue = 0, OldValue = diff });
                    log.Save();
                }
                Assert.Equal(new[] { 0.3, -0.1 }, new CalibrationDataHandler().LoadCalibrationData().Items.Select(c => c.DiffValue));
            }
            finally { File.Delete("Calibrations.xml"); }
        }
        /// <summary>
        /// The diagnose screen's requests on one unit: unit info (serial 'i', version 'V'), the receiver test (toe, then
        /// "FTM": eight counters after the echoed "TM") and the deviation test (toe, then "FTS": a float after "TS").
        /// </summary>
        [Fact]
        public void Diagnose_UnitInfoReceiverAndDeviationTests()
        {
            Global.CommunicationHead = _heads;
            Global.Laser = _laser;
            _ec = new EventControl();
            var results = new List<RequestModelBase>();
            _ec.OnRequest += (s, e) => results.Add(e);

            _ec.Request(new RequestModelUnitInfo(EcSide.Unit0));
            // Unit info is two commands on head 0: 0x69 for the serial and 0x56 for the version.
            Assert.Equal(new byte[] { 0x69, 0x56 }, new[] { Command(0)[5], Command(0)[5] });
            Reply(0, Data(0x69, new byte[] { 0x12, 0xA1, 0, 0 }));
            // The version text "2.15" is compared with 2.15.ToString(), so the expected value
            // follows the current culture's decimal separator.
            Reply(0, Data(0x56, Encoding.ASCII.GetBytes("2.15")));
            _ec.Request(new RequestModelReceiverTest(EcSide.Unit0) { TargetValidation = false }, new RequestModelDeviationTest(EcSide.Unit0) { TargetValidation = false });
            // Both tests run the same way: a 0x54 toe command, then an 11-byte "FT" frame ending
            // in 0x4D for the receiver test or 0x53 for the deviation test.
            foreach (byte test in new byte[] { 0x4D, 0x53 })
            {
                Assert.Equal(0x54, Command(0)[5]);
                Assert.Equal(new byte[] { 0x46, 0x54, test }, Command(0, 11).Skip(5).Take(3));
                // The side byte 2 in this reply is what the asserts expect to come back as
                // EcSide.Right for both tests.
                Reply(0, Data(0x54, new byte[] { 2 }, Float(0.5f)));
                // The receiver reply echoes "TM" and then sends eight counters. The asserts read
                // the first, third, fifth and seventh (200, 150, 210, 160); the other four are not
                // checked.
                Reply(0, test == 0x4D ? Data(0x46, new byte[] { 0x54, 0x4D, 200, 180, 150, 120, 210, 190, 160, 130 }) : Data(0x46, new byte[] { 0x54, 0x53 }, Float(0.25f)));
            }

            // Three results come back: one for unit info and one for each test.
            Assert.True(SpinWait.SpinUntil(() => results.Count == 3, 5000));
            var info = (RequestModelUnitInfo)results[0];
            Assert.Equal(("41234", 2.15.ToString()), (info.Serial, info.Version));
            var receiver = (RequestModelReceiverTest)results[1];
            Assert.Equal((EcSide.Right, 0.5, 200, 150, 210, 160), (receiver.Side, receiver.Toe, receiver.TotHitsRightReceiver, receiver.AppBinsRightReceiver, receiver.TotHitsLeftReceiver, receiver.AppBinsLeftReceiver));
            var deviation = (RequestModelDeviationTest)results[2];
            Assert.Equal((true, 0.25, EcSide.Right), (deviation.IsValid, deviation.Deviation, deviation.ReceivedSide));
        }

        /// <summary>
        /// Demo mode as the set-up screen switches it: the heads simulate on sides 1 and 2, and both sides' toe and
        /// camber come from the values EventControl.SimSet gives them.
        /// </summary>
        [Fact]
        public void Demo_SimulatedHeadsAnswerBothSides()
        {
            Global.CommunicationHead = _heads;
            Global.Laser = _laser;
            for (int i = 0; i < 2; i++)
            {
                // In simulation the heads answer by themselves, so nothing is read from or written
                // to the sockets here. SimSide 1 and 2 give the two heads the two sides.
                _heads[i].Simulator = true;
                _heads[i].SimSide = i + 1;
            }
            _ec = new EventControl();
            // SimSet runs before the request, and both sides are expected to report 1.2 toe and
            // -0.3 camber.
            _ec.SimSet(1.2, -0.3);
            var results = new List<RequestModelBase>();
            _ec.OnRequest += (s, e) => results.Add(e);

            _ec.Request(new RequestModelToeCamberBoth());

            Assert.True(SpinWait.SpinUntil(() => results.Count == 1, 5000));
            var both = (RequestModelToeCamberBoth)results[0];
            Assert.Equal((1.2, -0.3, 1.2, -0.3), (both.LeftToe, both.LeftCamber, both.RightToe, both.RightCamber));
            _heads.ToList().ForEach(h => h.Simulator = false);
        }
    }

    public class AdasTests
    {
        /// <summary>
        /// ADAS placement: the tiles offered are those the equipment has, and the placement screens list the vehicle
        /// models (distance, tolerance, height) from the model file in the working directory.
        /// </summary>
        [Fact]
        public void Adas_TilesFromEquipmentAndVehicleModelData()
        {
            // Only LDWSTorronix is switched on, so the Ldws tile is expected to be visible and the
            // FLRFLC tile hidden.
            Global.HomeBaseConfiguration = Host.Of<IHomeBaseConfiguration>(new Dictionary<string, object>
            {
                ["Equipment"] = Host.Of<IEquipment>(new Dictionary<string, object> { ["LDWSTorronix"] = true }),
            });
            var tiles = new[] { new CALVENIA.itrack2.Menus.AdasSelectModel(CALVENIA.itrack2.Menus.AdasMode.Ldws), new CALVENIA.itrack2.Menus.AdasSelectModel(CALVENIA.itrack2.Menus.AdasMode.FLRFLC) };
            tiles.ToList().ForEach(t => t.UpdateVisibility());
            Assert.Equal(new[] { true, false }, tiles.Select(t => t.IsVisible));

            try
            {
                // GetVehicleModelDataList reads this file from the working directory, which is why
                // it is written here and deleted afterwards.
                File.WriteAllText("CamAligner.VehicleModelData.xml", "<VehicleModelData><Entry Name=\"Bus A\"><Type>Bus</Type><DistanceMm>3000</DistanceMm>"
                    + "<DistanceToleranceMm>50</DistanceToleranceMm><HeightMm>1200</HeightMm></Entry></VehicleModelData>");
                var model = Assert.Single(CALVENIA.CamAligner.VehicleModelData.VehicleModelDataHandler.GetVehicleModelDataList());
                Assert.Equal(("Bus A", 3000, 50, 1200), (model.Name, model.DistanceMm, model.DistanceToleranceMm, model.HeightMm));
            }
            finally { File.Delete("CamAligner.VehicleModelData.xml"); }
        }
    }

    public class MeasuringFlowTests
    {
        /// <summary>
        /// Trailer measuring: a steering axle's wheels get the out-of-square as centre point, and parallelism is the
        /// spread of out-of-square over the trailer axles of the frame only.
        /// </summary>
        [Fact]
        public void Trailer_AxleValuesAndParallelismOfTheTrailerAxles()
        {
            // For the steering axle, total toe is the sum 0.1 + 0.3 = 0.4, and out-of-square is
            // (0.3 - 0.1) / 2 = 0.1. The left wheel's centre point takes that same 0.1. The values
            // are rounded because sums such as 0.1 + 0.3 are not exact in doubles.
            var calculations = new CALVENIA.itrack2.Menus.TrailerCalculations(new CALVENIA.itrack2.Menus.MeasuredVehicleValues(3, false));
            var steering = new Axle { AxleType = (int)AxleTypes.Steering };
            var left = new Wheel { Toe = 0.1 };
            var right = new Wheel { Toe = 0.3 };
            calculations.CalculateAxleAndWheels(steering, left, right, false, false);
            Assert.Equal((0.1, 0.4, 0.1), (System.Math.Round(steering.OutOfSquare, 6), System.Math.Round(steering.TotalToe, 6), System.Math.Round(left.ToeCentrePoint, 6)));

            var axles = new List<Axle>
            {
                new Axle { AxleType = (int)AxleTypes.Trailer1Steer, OutOfSquare = 0.1 },
                new Axle { AxleType = (int)AxleTypes.Trailer2StraightAxle, OutOfSquare = -0.05 },
                new Axle { AxleType = (int)AxleTypes.NonSteering, OutOfSquare = 2 },
                new Axle { AxleType = (int)AxleTypes.Trailer1StraightAxle, OutOfSquare = 1 },
            };
            // Three of the four axles are returned. The expected parallelism of 0.15 equals 0.1
            // minus -0.05, the out-of-square of the first two trailer axles.
            Assert.Equal(3, calculations.CalculateFrame(new FrameCriteria { FrameNumber = 1 }, axles, 2, out double parallelism).Count);
            Assert.Equal(0.15, parallelism, 6);
        }
    }

    public class TurnAngleTests
    {
        /// <summary>
        /// Readings of a left wheel (caster 100, KPI 150 mm/m, camber 10) turned 20 degrees left (outward) and right: the
        /// turn-angle screen's caster, KPI, toe-out on turns and full-lock angle come back from them.
        /// </summary>
        [Fact]
        public void TurnAngles_CasterKpiTootAndMaxTurnFromTheTurnedWheels()
        {
            // Angles are in milliradians. The swing of 349 mrad is about 20 degrees, and the toe
            // readings are toe0 plus or minus the swing.
            double caster = 100, kpi = 150, camber0 = 10, toe0 = 2, swing = 349;
            // The camber of the turned wheel is modelled from caster and KPI, with outward = 1 for
            // the left turn and -1 for the right. The calculations must get caster and KPI back
            // from these values to six decimal places.
            double Camber(double a, int outward) => camber0 + outward * caster * System.Math.Sin(a / 1000) + kpi * (1 - System.Math.Cos(a / 1000));
            double camber20Left = Camber(swing, 1), camber20Right = Camber(swing, -1);

            Assert.Equal(caster, CALVENIA.Math.Calculations.CalcCasterLeft(camber0, camber20Left, toe0, toe0 + swing, camber20Right, toe0 - swing), 6);
            Assert.Equal(kpi, CALVENIA.Math.Calculations.CalcKPILeft(camber0, camber20Left, toe0, camber20Right, toe0 - swing, toe0 + swing), 6);
            Assert.Equal(caster, CALVENIA.Math.Calculations.CalcCasterRight(camber0, camber20Right, toe0, camber20Left, toe0 + swing, toe0 - swing), 6);
            Assert.Equal(29, CALVENIA.Math.Calculations.CalcTOOTLeft(toe0 - swing, 3 + 320, toe0 + 3));
            // Camber is built with the same model at 700 mrad, and the full-lock calculation must
            // return 700.
            Assert.Equal(700, CALVENIA.Math.Calculations.CalcMaxTurnLeftA(kpi, caster, Camber(700, 1), camber0), 6);
        }
    }

    /// <summary>
    /// The plug-in's data access on 035's SQLite tables: an order with one frame and one axle criteria.
    /// </summary>
    public class DbHandlerTests : SqliteDatabaseTest
    {
        /// <summary>
        /// DbHandler is a single shared instance. Each constructor replaces its PluginHost, so
        /// every test reads the tables and host it set up.
        /// </summary>
        readonly DbHandler _db = DbHandler.Instance;
        /// <summary>
        /// Kept so a test can change the current frame or axle number after the host is built, as
        /// the last test does.
        /// </summary>
        readonly Dictionary<string, object> _dataLayer;

        public DbHandlerTests()
        {
            // Vehicle criteria 1 gets one frame criteria and one axle criteria of type 2. It also
            // gets an order and detail that the host reports as current.
            int frameCriteriaId = new FramesCriteria().Add(1, 1, 1, -1, "F1", "");
            new AxlesCriteria().Add(new AxleCriteria { FrameCriteriaId = frameCriteriaId, AxleNumber = 1, AxleType = 2, DoMeasure = true });
            int orderId = new Orders().Add(1, "X", DateTime.Now, DateTime.Now, 0, 1, "", 1, 0);
            int detailId = new OrderDetails().Add(new OrderDetail { OrderId = orderId, VehicleCriteriaId = 1, Title = "i-track", StartDate = DateTime.Today, EndDate = DateTime.Today });
            var dataLayer = _dataLayer = new Dictionary<string, object>
            {
                ["Axles"] = new Axles(), ["Frames"] = new Frames(), ["Wheels"] = new Wheels(), ["Orders"] = new Orders(),
                ["OrderDetails"] = new OrderDetails(), ["Vehicles"] = new Vehicles(), ["VehiclesCriteria"] = new VehiclesCriteria(),
                ["FramesCriteria"] = new FramesCriteria(), ["AxlesCriteria"] = new AxlesCriteria(), ["WheelsCriteria"] = new WheelsCriteria(),
                ["CurrentFrameNumber"] = 1, ["CurrentAxleNumber"] = 1,
            };
            _db.PluginHost = Host.Of<IPluginHost>(new Dictionary<string, object>
            {
                ["CurrentOrderId"] = orderId, ["CurrentOrderDetailId"] = detailId, ["DataLayer"] = Host.Of<IDataLayer>(dataLayer),
            });
        }

        [Fact]
        public void Order_AxlesWheelsCentreLineAndParallelismSavedAndReadBack()
        {
            Assert.Equal(2, Assert.Single(_db.GetAxlesCriteria(1)).AxleType);
            Assert.Equal(DbHandler.NoValue, _db.GetCurrentAxle(false).TotalToe);  // nothing measured yet

            var axle = new Axle();
            // The NaN values set next are read back as DbHandler.NoValue. The same holds for the
            // NaN camber of the left wheel.
            _db.NoMeasureAxle(ref axle);
            axle.AxleNumber = 1;
            axle.TotalToe = 0.4;
            axle.OutOfSquare = double.NaN;
            axle = _db.SaveAxle(axle, false, 1);
            // SaveWheels takes the left wheel and then the right, so GetCurrentWheel(true) reads
            // 0.3 and GetCurrentWheel(false) reads 0.1.
            _db.SaveWheels(axle.AxleId, new Wheel { Toe = 0.1, Camber = double.NaN }, new Wheel { Toe = 0.3 });
            _db.SaveCenterLine(1, 0.012);
            _db.SaveParallelism(1, true, 0.2);

            Axle before = _db.GetCurrentAxle(false);
            Assert.Equal((0.4, DbHandler.NoValue), (before.TotalToe, before.OutOfSquare));
            Assert.Equal((0.3, 0.1, DbHandler.NoValue), (_db.GetCurrentWheel(true, false).Toe, _db.GetCurrentWheel(false, false).Toe, _db.GetCurrentWheel(false, false).Camber));
            Assert.Equal(DbHandler.NoValue, _db.GetCurrentAxle(true).TotalToe);
            Assert.Equal(0.012, _db.GetCenterLine(1));
            // The centre line saved as 0.012 is stored on the frame as 12, which is 1000 times the
            // value.
            Assert.Equal((12, 0.2), (_db.GetCurrentFrame(true).HorsiontalRef, _db.GetCurrentFrame(true).Parallelism));
        }

        /// <summary>
        /// The current axle is read as stored: after a later save of the frame's axles it has the new values, and with
        /// no axle selected (number 0) it is the no-value axle, not the one read before.
        /// </summary>
        [Fact]
        public void CurrentAxle_FollowsSavesAndTheSelectedAxleNumber()
        {
            var axle = new Axle();
            _db.NoMeasureAxle(ref axle);
            axle.AxleNumber = 1;
            axle.TotalToe = 0.4;
            axle = _db.SaveAxle(axle, false, 1);
            Assert.Equal(0.4, _db.GetCurrentAxle(false).TotalToe);

            var measured = new Axle();
            _db.NoMeasureAxle(ref measured);
            measured.AxleNumber = 1;
            measured.TotalToe = 0.7;
            // SaveAxles replaces the saved values of axle 1. The current axle is read again from
            // storage, so it shows 0.7 and not the 0.4 read before.
            _db.SaveAxles(new List<Axle> { measured }, false, 1);
            Assert.Equal(0.7, _db.GetCurrentAxle(false).TotalToe);

            // The host reads this dictionary when asked. Setting 0 here leaves no axle selected,
            // and the current axle falls back to NoValue.
            _dataLayer["CurrentAxleNumber"] = 0;
            Assert.Equal(DbHandler.NoValue, _db.GetCurrentAxle(false).TotalToe);
        }
    }
}
