/*
 * Tests the controller API end to end against a simulated head fed over UDP. SimulatorFixture is
 * one shared controller per test class: it logs connection events, keeps the latest camera
 * message, and starts a timer that sends the fixture's CamData to loopback port 2055 as SimData
 * XML. A test changes Cam under its lock and then calls Next to wait for a message that shows the
 * change, so assertions never see data sent before it. Some tests reach private controller fields
 * by reflection. Shared static calibration flags and the head's description are restored in
 * finally blocks because fixture and static state carry over between tests.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using CallaRio.CameraController.Adapter.CameraPackages.Enums;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Interfaces;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Modules;
using CallaRio.CameraController.Adapter.Simulator.Models;
using CallaRio.CameraController.Controller;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Controller.Enums;
using CallaRio.CameraController.Controller.Models;
using Xunit;

namespace CALVENIA.Tests.CameraController
{
    /// <summary>
    /// One controller for all tests, fed as the simulator program would: SimData datagrams to the
    /// port the simulator server listens on.
    /// </summary>
    public class SimulatorFixture : IDisposable
    {
        /// <summary>
        /// The two ids are registered as camera and inclinometer before the feed starts, so the
        /// controller types them when they appear.
        /// </summary>
        public const int CamId = 0x10A, InclId = 0x10B;
        public readonly ControllerApi Api;
        /// <summary>
        /// Cam is both the data sent for the camera head and the lock that guards changes to it.
        /// </summary>
        public readonly CamData Cam = new CamData { Index = CamId, Battery = 90, InclX = 0.01, InclZ = 1 };
        /// <summary>
        /// Filled by the API's event handlers while tests read it, hence a concurrent queue.
        /// </summary>
        public readonly ConcurrentQueue<string> Events = new ConcurrentQueue<string>();
        /// <summary>
        /// Written by the camera message handler and polled by WaitFor from the test thread, so it
        /// is volatile.
        /// </summary>
        public volatile CameraMessage Last;
        private readonly Timer _timer;

        public SimulatorFixture()
        {
            // The starting reading whose alpha 0.02, beta 0.1 and distance 2 the pairing test
            // checks; tests that change it put these values back.
            Cam.Targets.Add(new SimTarget { Alpha = 0.02, Beta = 0.1, Z = 2, TargetType = (byte)TargetType.FRONT_LEFT_OVER });
            Api = new ControllerApi();
            Api.OnServerConnected += (s, e) => Events.Enqueue("server");
            Api.OnDeviceConnected += (s, e) => Events.Enqueue($"device {e.Id:X} {e.DeviceType}");
            Api.OnCameraMessage += (s, e) => Last = e;
            Api.SpecifyAsType(CamId, DeviceType.Camera);
            Api.SpecifyAsType(InclId, DeviceType.Inclinometer);
            // Cam is passed twice, once as the lock and once as the first head. The second head
            // has only a level inclinometer and no targets.
            _timer = Feed(Cam, Cam, new CamData { Index = InclId, InclZ = 1 });
        }

        /// <summary>Sends the heads' data to the simulator server's port every 40 ms, as the simulator program does.</summary>
        public static Timer Feed(object gate, params CamData[] heads)
        {
            var sender = new UdpClient();
            var serializer = new XmlSerializer(typeof(SimData));
            return new Timer(_ =>
            {
                var writer = new StringWriter();
                // Serialising under the lock means a change to several fields made inside one lock
                // goes out in a single datagram.
                lock (gate) serializer.Serialize(writer, new SimData { CamDataList = heads.ToList() });
                var bytes = Encoding.ASCII.GetBytes(writer.ToString());
                sender.Send(bytes, bytes.Length, new IPEndPoint(IPAddress.Loopback, 2055));
            }, null, 0, 40);
        }

        /// <summary>
        /// Polls every 50 ms until the condition holds or the time runs out (20 s by default). It
        /// returns a final evaluation, so a condition met at the deadline still counts.
        /// </summary>
        public bool WaitFor(Func<bool> condition, int seconds = 20)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end) Thread.Sleep(50);
            return condition();
        }

        /// <summary>The next camera message that sees a target of the given type (or none).</summary>
        public CameraDataMessage Next(Func<CameraDataMessage, bool> wanted)
        {
            // Clearing Last first keeps a message that arrived before the call from being matched.
            Last = null;
            // Taken once: with two heads the next message may already be the other head's.
            CameraMessage found = null;
            Assert.True(WaitFor(() =>
            {
                var m = Last;
                if (found == null && m != null && wanted(m.ParsedData)) found = m;
                return found != null;
            }));
            // If nothing matched in time the assertion above has already failed the test, so found
            // is never null here.
            return found.ParsedData;
        }

        public void Dispose()
        {
            // Stops the datagram timer, then disposes the API.
            _timer.Dispose();
            Api.Dispose();
        }
    }

    public class ControllerTests : IClassFixture<SimulatorFixture>
    {
        private readonly SimulatorFixture _sim;

        public ControllerTests(SimulatorFixture sim)
        {
            _sim = sim;
            // Every test instance waits until the camera head has paired, then activates cameras,
            // so each test starts with a live head.
            Assert.True(_sim.WaitFor(() => _sim.Events.Contains($"device {SimulatorFixture.CamId:X} Camera")));
            _sim.Api.ActivateCameras();
        }

        private CameraDataMessage SeeTarget(TargetType type) => _sim.Next(m => m.GotTarget && m.T.Target == type);

        [Fact]
        public void Pairing_FindsSimulatorServerAndHeads_AndForwardsCameraData()
        {
            var message = SeeTarget(TargetType.FRONT_LEFT_OVER);

            Assert.Contains("server", _sim.Events);
            Assert.Contains($"device {SimulatorFixture.InclId:X} Inclinometer", _sim.Events);
            Assert.Equal(0.02, message.T.Alfa, 6);
            Assert.Equal(0.1, message.T.Beta, 6);
            Assert.Equal(2, message.T.Z, 3);
            Assert.Equal(0.01, message.Incl.X, 6);
            // KnobUp is checked on the inclinometer of the default feed, which sends X 0.01 and Z
            // 1.
            Assert.True(message.Incl.KnobUp());

            // The simulator server answers camera requests only (UdpServerDevice), so the test answers the
            // inclinometer's request (op 20) as its head would, through the remote connector the server made.
            InclinometerMessage incl = null;
            EventHandler<InclinometerMessage> onIncl = (s, e) => incl = e;
            _sim.Api.OnInclinometerMessage += onIncl;
            var reply = new byte[] { 20, 0, 7, 0, 55, 0, 0, 0, 1, 0, 3, 4, 0, 0, 0 }; // battery 55; raw X 0, Y 1, Z 3
            // The last byte is the XOR of the fourteen before it, the checksum the handler
            // expects.
            reply[14] = reply.Take(14).Aggregate((byte)0, (c, b) => (byte)(c ^ b));
            Assert.True(_sim.WaitFor(() =>
            {
                // The reply is handed over only while the remote for the inclinometer is waiting
                // for op 20, and the loop repeats until the handler has fired.
                if (UdpServerDevice.Remotes.TryGetValue(SimulatorFixture.InclId, out var r) && r.ReturnPackageType == (PackageType)20) r.SetData(reply);
                return incl != null;
            }));
            // Unsubscribing keeps this local handler from outliving the test on the shared API.
            _sim.Api.OnInclinometerMessage -= onIncl;
            Assert.Equal(SimulatorFixture.InclId, incl.Id);
            // The raw values 0, 1 and 3 come through unscaled.
            Assert.Equal(new[] { 0.0, 1, 3 }, new[] { incl.ParsedData.Incl.X, incl.ParsedData.Incl.Y, incl.ParsedData.Incl.Z });
            Assert.Equal(System.Math.Atan(3), incl.ParsedData.Incl.Beta, 6); // horizontal head: pi/2 - atan(Y/Z)
            Assert.Equal(0, incl.ParsedData.Incl.Camber, 6);
            Assert.Equal(55, incl.ParsedData.Misc.Batt);
        }

        [Fact]
        public void SavedDevices_AndServerChannel()
        {
            // 0x999 was never typed as a device, so the saved set keeps only the two registered
            // ids.
            _sim.Api.SaveDevices(new HashSet<int> { SimulatorFixture.CamId, SimulatorFixture.InclId, 0x999 });
            var saved = _sim.Api.SavedDevicesMap();
            Assert.Equal(DeviceType.Camera, saved.Single(m => m.Id == SimulatorFixture.CamId).DeviceType);
            Assert.Equal(DeviceType.Inclinometer, saved.Single(m => m.Id == SimulatorFixture.InclId).DeviceType);
            Assert.DoesNotContain(0x999, _sim.Api.SavedDevices());

            var server = _sim.Api.GetConnectedServerDeviceInformation().Single();
            _sim.Api.SetServerDeviceChannelAsync(server.Id, 12).Wait();
            var channel = _sim.Api.GetServerDeviceChannel(server.Id);
            Assert.True(channel.HasValidValue);
            Assert.Equal(0, channel.Value); // the simulator server has no radio channel
            Assert.False(_sim.Api.GetServerDeviceChannel(server.Id + 100).HasValidValue);
            // Wait wraps the task's failure in an AggregateException, so ThrowsAny accepts any
            // exception type.
            Assert.ThrowsAny<Exception>(() => _sim.Api.SetServerDeviceChannelAsync(server.Id + 100, 12).Wait());
        }

        [Fact]
        public void FieldCalibration_DryRun()
        {
            var over = SeeTarget(TargetType.FRONT_LEFT_OVER);
            // The target type is switched to get an under reading and then switched back, so later
            // tests see the default target again.
            lock (_sim.Cam) _sim.Cam.Targets[0].TargetType = (byte)TargetType.FRONT_LEFT_UNDER;
            var under = SeeTarget(TargetType.FRONT_LEFT_UNDER);
            lock (_sim.Cam) _sim.Cam.Targets[0].TargetType = (byte)TargetType.FRONT_LEFT_OVER;
            var incl = _sim.Api.GetCurrentCameraInclCalibration(SimulatorFixture.CamId).Value;
            var cam = _sim.Api.GetCurrentCameraCalibration(SimulatorFixture.CamId).Value;

            // The DTO takes the up, down, horizontal and upside-down readings in that order. Only
            // the horizontal one here is an under reading.
            var ok = _sim.Api.CalibrateCameraAsync(new CameraCalibrationDTO(SimulatorFixture.CamId, over, over, under, over, incl, cam)).Result;
            Assert.Equal(DeviceCalibrationResultType.Success, ok.Value.ResultResultType);
            // With no under reading as the horizontal one, and with the unknown id 0x777 below,
            // the result is IncorrectHandling rather than Failed.
            var wrong = _sim.Api.CalibrateCameraAsync(new CameraCalibrationDTO(SimulatorFixture.CamId, over, over, over, over, incl, cam)).Result;
            Assert.Equal(DeviceCalibrationResultType.IncorrectHandling, wrong.Value.ResultResultType);
            var unknown = _sim.Api.CalibrateCameraAsync(new CameraCalibrationDTO(0x777, over, over, under, over, incl, cam)).Result;
            Assert.Equal(DeviceCalibrationResultType.IncorrectHandling, unknown.Value.ResultResultType);

            var level = new InclinometerDataMessage(over.Incl, null);
            var camber = _sim.Api.CalibrateInclinometer(new InclinometerCalibrationDTO(SimulatorFixture.InclId, level, level), true);
            Assert.Equal(DeviceCalibrationResultType.Success, camber.Value.ResultResultType);
            // A level inclinometer reading with X 0.01 gives a delta of -asin(0.01).
            Assert.Equal(-System.Math.Asin(0.01), camber.Value.InclinometerCalibrationFactor.Delta, 6);
        }

        // The head the simulator paired, as the controller holds it.
        private ITCCamera SimulatedCamera
        {
            get
            {
                // Reads the private _controller of the API and then its _cameras map. This depends
                // on both field names and throws if the head has not paired.
                var controller = typeof(ControllerApi).GetField("_controller", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_sim.Api);
                return ((IDictionary<int, ITCCamera>)controller.GetType().GetField("_cameras", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(controller))[SimulatorFixture.CamId];
            }
        }

        /// <summary>
        /// Sets all four values inside one lock so they arrive together. It then waits for a
        /// message matching every one of them within 1e-6, so a datagram still carrying old values
        /// is skipped.
        /// </summary>
        private CameraDataMessage Read(TargetType type, double alpha, double beta, double inclX)
        {
            lock (_sim.Cam)
            {
                _sim.Cam.Targets[0].TargetType = (byte)type;
                _sim.Cam.Targets[0].Alpha = alpha;
                _sim.Cam.Targets[0].Beta = beta;
                _sim.Cam.InclX = inclX;
            }
            return _sim.Next(m => m.GotTarget && m.T.Target == type && System.Math.Abs(m.T.Beta - beta) < 1e-6 && System.Math.Abs(m.T.Alfa - alpha) < 1e-6 && System.Math.Abs(m.Incl.X - inclX) < 1e-6);
        }

        /// <summary>
        /// Takes the head's current calibrations and the up, down and horizontal readings of a field calibration, and
        /// gives the calibration run with them and the upside-down reading it is handed. Up and down differ in beta only:
        /// rotation factor 0, so DeltaAlfa = (horizontal - upside-down alfa) / 2.
        /// </summary>
        private Func<CameraDataMessage, CameraCalibrationResult> FieldCalibration()
        {
            // The calibrations and readings are taken once, so each call of the returned function
            // differs only in the upside-down reading it is given.
            var incl = _sim.Api.GetCurrentCameraInclCalibration(SimulatorFixture.CamId).Value;
            var cam = _sim.Api.GetCurrentCameraCalibration(SimulatorFixture.CamId).Value;
            var up = Read(TargetType.FRONT_LEFT_OVER, 0.02, 0.1, 0.01);
            var down = Read(TargetType.FRONT_LEFT_OVER, 0.02, -0.1, 0.01);
            var horizontal = Read(TargetType.FRONT_LEFT_UNDER, 0.02, 0.05, 0.01);
            return upSideDown => _sim.Api.CalibrateCameraAsync(new CameraCalibrationDTO(SimulatorFixture.CamId, up, down, horizontal, upSideDown, incl, cam)).Result.Value;
        }

        [Fact]
        public void FieldCalibration_DryRun_RealHead_DeviationOutOfBounds()
        {
            // The only step off the program's path: the simulator-paired head gets the name a head on a
            // radio server gets (Controller.CreateCamera), so its readings are computed and validated.
            var description = typeof(RemoteDevice).GetProperty("Description");
            var camera = SimulatedCamera;
            // Description is set by reflection and put back to "simulated camera" in finally,
            // because the head is shared with later tests.
            description.SetValue(camera, "camera");
            try
            {
                // Camber is the mean of the up and upside-down inclinometer X (0.01 and -0.01 give 0).
                var calibrate = FieldCalibration();
                // Worked number: the horizontal alfa is 0.02 and the upside-down alfa is 0.01, so
                // (0.02 - 0.01) / 2 = 0.005.
                var far = Read(TargetType.FRONT_LEFT_OVER, 0.01, 0.05, -0.01); // DeltaAlfa 0.005 > 0.002
                var near = Read(TargetType.FRONT_LEFT_OVER, 0.02, 0.05, -0.01);

                var failed = calibrate(far);
                Assert.Equal(DeviceCalibrationResultType.Failed, failed.ResultResultType);
                // The expected message is built by the same interpolation, so it uses the same
                // culture as the code under test.
                Assert.Equal($"AlfaError can not be above {0.002}", failed.Message);
                Assert.Equal(-0.005, failed.CameraCalibrationFactor.AlfaError, 6);

                var ok = calibrate(near);
                Assert.Equal(DeviceCalibrationResultType.Success, ok.ResultResultType);
                Assert.Equal(0, ok.CameraCalibrationFactor.DeltaAlfa, 6);
                Assert.Equal(0, ok.InclinometerCalibrationFactor.Delta, 6);
            }
            finally
            {
                description.SetValue(camera, "simulated camera");
                // The static flag survives the test, so it is cleared along with the head's state.
                CalibrationController.AlfaHasComparableDeviation = false;
                lock (_sim.Cam)
                {
                    _sim.Cam.Targets[0].Alpha = 0.02;
                    _sim.Cam.Targets[0].Beta = 0.1;
                    _sim.Cam.InclX = 0.01;
                }
            }
        }

        [Fact]
        public void FieldCalibration_RepeatedDeviation_IsAcceptedForOneWriteOnly()
        {
            // Same step off the program's path as above: the head gets a radio head's name.
            var description = typeof(RemoteDevice).GetProperty("Description");
            var camera = SimulatedCamera;
            description.SetValue(camera, "camera");
            // All four static flags start cleared, so that earlier tests cannot decide whether the
            // first attempt fails.
            CalibrationController.AlfaHasComparableDeviation = CalibrationController.CamberHasComparableDeviation = false;
            CalibrationController.IsAlfaDeviationSameAsPrevious = CalibrationController.IsCamberDeviationSameAsPrevious = false;
            try
            {
                var calibrate = FieldCalibration();
                // Camber here is the mean of 0.01 and 0.01, giving 0.01, so both the alfa and
                // camber deviations are large.
                var far = Read(TargetType.FRONT_LEFT_OVER, 0.01, 0.05, 0.01); // AlfaError -0.005, camber 0.01
                var farther = Read(TargetType.FRONT_LEFT_OVER, 0.0, 0.05, 0.01); // AlfaError -0.01

                // As the field calibration page runs it: the first attempt fails, the same deviations
                // on the second attempt are accepted, and the run that writes them follows.
                Assert.Equal(DeviceCalibrationResultType.Failed, calibrate(far).ResultResultType);
                Assert.Equal(DeviceCalibrationResultType.Success, calibrate(far).ResultResultType);
                Assert.True(CalibrationController.IsAlfaDeviationSameAsPrevious && CalibrationController.IsCamberDeviationSameAsPrevious);
                Assert.Equal(DeviceCalibrationResultType.Success, calibrate(far).ResultResultType);

                // A later calibration with another large alfa error is validated again.
                var later = calibrate(farther);
                Assert.Equal(DeviceCalibrationResultType.Failed, later.ResultResultType);
                Assert.Equal($"AlfaError can not be above {0.002}", later.Message);
            }
            finally
            {
                description.SetValue(camera, "simulated camera");
                CalibrationController.AlfaHasComparableDeviation = CalibrationController.CamberHasComparableDeviation = false;
                CalibrationController.IsAlfaDeviationSameAsPrevious = CalibrationController.IsCamberDeviationSameAsPrevious = false;
                // Waits for the restored reading, so no datagram of this test reaches the next one.
                Read(TargetType.FRONT_LEFT_OVER, 0.02, 0.1, 0.01);
            }
        }

        [Fact]
        public void Configuration_BuiltEarlier_KeepsItsSteps_WhenTheBuilderGoesOn()
        {
            var camera = SimulatedCamera;
            var builder = new CameraConfiguration.Builder().WithCameraRuleTarget(TargetType.REAR_RIGHT_OVER);
            // Build is called twice on one builder. The first configuration must keep only the
            // rear-right rule even after the builder is changed.
            var rearRightOnly = builder.Build();
            var backToDefault = builder.WithDefaultCameraRule().Build();

            _sim.Api.ApplyCameraConfiguration(rearRightOnly, SimulatorFixture.CamId);
            // Applying the configuration updates the paired head's rule at once, without waiting
            // for a datagram.
            Assert.Equal(TargetType.REAR_RIGHT_OVER, camera.CameraRule.AcceptedTargetTypes);

            _sim.Api.ApplyCameraConfiguration(backToDefault, SimulatorFixture.CamId);
            Assert.Equal(TargetType.ALL, camera.CameraRule.AcceptedTargetTypes);
        }

        [Fact]
        public void Configuration_IsAppliedToConnectedHead()
        {
            _sim.Api.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithCameraRuleTarget(TargetType.REAR_RIGHT_OVER).Build(), SimulatorFixture.CamId);
            // With only REAR_RIGHT_OVER accepted, the simulated FRONT_LEFT_OVER target comes back
            // as an unwanted target and GotTarget is false.
            var rejected = _sim.Next(m => !m.GotTarget && m.UnwantedTargets.Length == 1);
            Assert.Equal(TargetType.FRONT_LEFT_OVER, rejected.UnwantedTargets[0].Target);

            _sim.Api.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithDefaultCameraRule().WithInclinometerRule(true, true, true, true, false, true).Build(), SimulatorFixture.CamId);
            Assert.False(_sim.Next(m => m.UnwantedTargets.Length == 1).GotTarget); // knob up is not allowed
            // Dropping the inclinometer rules lets the front-left target through again, which
            // SeeTarget waits for.
            _sim.Api.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithNoInclinometerRules().Build(), SimulatorFixture.CamId);
            SeeTarget(TargetType.FRONT_LEFT_OVER);
            // The inclinometer filter setting has no assertion; the call only has to complete
            // without throwing.
            _sim.Api.ApplyInclinometerConfiguration(new InclinometerConfiguration.Builder().WithFilterSize(3).Build(), SimulatorFixture.InclId);
        }
    }
}
