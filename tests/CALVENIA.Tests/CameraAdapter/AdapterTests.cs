/*
 * Tests the camera adapter layer: packet framing, checksums and fixed-point decoding, toe/camber
 * and roll geometry, frame cross sections, caster/KPI fitting, EEPROM read-back and the
 * simulator's UDP connector. Inputs are built from known geometry so each expected value can be
 * traced by hand. SteeringSweep and Reading turn a chosen axis or vector into the
 * WheelMeasurementModel readings the calculators take. Only the last test opens a socket, and it
 * disposes it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CallaRio.CameraController.Adapter.CameraPackages;
using CallaRio.CameraController.Adapter.CameraPackages.Models;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Adapter.Connectors;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Modules;
using CallaRio.CameraController.Adapter.Simulator;
using CallaRio.CameraController.Adapter.Simulator.Models;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Geometry._3D;
using Xunit;

namespace CALVENIA.Tests.CameraAdapter
{
    public class AdapterTests
    {
        [Fact]
        public void Packets_AreFramedWithChecksum_BadRepliesRefused_QValuesDecode()
        {
            var handler = new IdlePackageHandler(new IdlePackageSendModel(true, true));
            // The frame starts and ends with 29, and the two true flags appear as the 1, 1 before
            // the last byte; the last byte is the XOR of all the others: 29 ^ 1 ^ 1 = 29.
            Assert.Equal(new byte[] { 29, 0, 0, 0, 0, 0, 0, 1, 1, 29 }, handler.Send());

            // A simulated target reply: the inclinometer and the target come back as sent.
            var cam = new CamData { Battery = 80, InclX = 0.01, InclZ = 1, Targets = { new SimTarget { Alpha = 0.25, Beta = -0.5, Z = 2.5, TargetType = 0x01 } } };
            // The simulator writes the same byte layout a head sends, so the handler parses it as
            // it would a real reply.
            var reply = SimulatorDataToByteArray.ConvertCamDataToTargetPackages(cam);
            var targetHandler = new TargetMessageHandler(new TargetMessagePackageSendModel(false, false, false, false, false, 0, 2, 2, 0));
            // The reported length equals the whole buffer, so the converter produced exactly one
            // complete package and nothing trails it.
            Assert.True(targetHandler.IsPackageComplete(reply, out int length));
            Assert.Equal(reply.Length, length);
            var model = (TargetMessagePackageReceiveModel)targetHandler.CreateReturnPackage(reply);
            Assert.Equal(0.01, model.InclinometerVector.X, 6);
            Assert.Equal(1, model.InclinometerVector.Z, 6);
            Assert.Equal(80, model.Battery);
            var target = model.Targets.Single();
            Assert.Equal(0.25, target.Alpha, 6);
            Assert.Equal(-0.5, target.Beta, 6);
            // The distance is checked only to three places, looser than the six used for the
            // angles.
            Assert.Equal(2.5, target.Zeta, 3);

            // One flipped bit keeps the length intact but is enough for the reply to be refused:
            // CreateReturnPackage returns null instead of a model.
            reply[10] ^= 0x40;
            Assert.Null(targetHandler.CreateReturnPackage(reply));

            // Q5.11 over two bytes: 0x0800 = 2048, and 2048 / 2^11 = 1.0. Q1.31 over four bytes:
            // 0xC0000000 read as signed is -2^30, and -2^30 / 2^31 = -0.5.
            Assert.Equal(1.0, new byte[] { 0x08, 0x00 }.ToDoubleQ(0, 5, 11));
            Assert.Equal(-0.5, new byte[] { 0xC0, 0, 0, 0 }.ToDoubleQ(0, 1, 31));
        }

        [Fact]
        public void ToeCamber_FromFrontAndRearTarget()
        {
            // Front target 1 m ahead and 2 cm out, rear target 1 m behind: toe atan(0.02 / 2).
            var front = new ToeCamberCalculationModel(new Vector4D(0.02, 1, 0, 1), TransformationD.RotateZ(0), 0.001, true);
            var rear = new ToeCamberCalculationModel(new Vector4D(0, -1, 0, 1), TransformationD.RotateZ(0), 0.003, true);

            var right = ToeCamberCalculator.CalculateToeCamber(front, rear);

            // The toe is in milliradians: the difference from rear to front is (0.02, 2), so
            // atan(0.02 / 2) = atan(0.01), times 1000.
            Assert.Equal(System.Math.Atan(0.01) * 1000, right.Toe, 9);
            // Camber is the mean of the two rolls in milliradians: (0.001 + 0.003) / 2 * 1000 = 2.
            Assert.Equal(2, right.Camber, 9);
            // The front target turned onto the vehicle axis, negated.
            Assert.Equal(-0.01 / System.Math.Sqrt(1.0001), right.Position.X, 9);
            Assert.Equal(-1.0002 / System.Math.Sqrt(1.0001), right.Position.Y, 9);

            // The same vectors flagged as the other side give the same magnitude with the sign
            // flipped.
            var leftFront = new ToeCamberCalculationModel(front.TargetVector, front.EndTurn, front.Roll, false);
            var leftRear = new ToeCamberCalculationModel(rear.TargetVector, rear.EndTurn, rear.Roll, false);
            Assert.Equal(-right.Toe, ToeCamberCalculator.CalculateToeCamber(leftFront, leftRear).Toe, 9);
            // Pairing a right-side front with a left-side rear is rejected with
            // ArgumentOutOfRangeException.
            Assert.Throws<ArgumentOutOfRangeException>(() => ToeCamberCalculator.CalculateToeCamber(front, leftRear));
        }

        [Fact]
        public void RollCompensation_FindsTheWheelAxisFromTwoReadings()
        {
            // Wheel axis with yaw 0.01 and roll 0.02; the target face is off it by a runout and
            // turns a quarter round with the wheel.
            var axis = new Vector3D(System.Math.Cos(0.01) * System.Math.Cos(0.02), System.Math.Sin(0.01) * System.Math.Cos(0.02), -System.Math.Sin(0.02));
            // W = 0 makes this a direction, so the rotation turns it without translating it; the
            // (0, 0.004, 0.003) runout moves the face off the axis.
            var before = new Vector4D(axis + new Vector3D(0, 0.004, 0.003), 0);
            var after = TransformationD.RotationAxis(axis, -System.Math.PI / 2) * before;

            // The two readings a quarter turn apart are enough to recover the axis's yaw and roll,
            // whatever the runout.
            var result = ToeCamberCalculator.CalcRoll(Reading(before.Vector3D), Reading(after.Vector3D), System.Math.PI / 2, 0);

            Assert.Equal(0.01, result.Yaw, 6);
            Assert.Equal(0.02, result.Roll, 6);
        }

        private static WheelMeasurementModel Reading(Vector3D v)
        {
            // Reading normalises first, so the atan2 and asin below see a unit vector; roll uses
            // -asin(Z), the same sign as the axis's Z of -sin(roll).
            v.Normalize();
            return new WheelMeasurementModel(System.Math.Atan2(v.Y, v.X), -System.Math.Asin(v.Z), 0, v, null, DateTime.Now);
        }

        [Fact]
        public void FramePoints_CrossSectionsReferenceAndLength()
        {
            // A straight frame measured 2 m in front of and 3 m behind the cameras.
            var info = new PointsMeasurementFrameInformation(800, 800, 1600);
            var bundle = new PointsMeasurementPointBundle(new PointModel(0, 0, 2), new PointModel(0, 0, -3), new PointModel(0, 0, 2), new PointModel(0, 0, -3), new PointModel());
            var model = PointsCalculator.CreateCalculationModel(bundle, info);
            Assert.Equal(5, model.DistancesModel.Length);
            // Points at Z = 2 and Z = -3 give a length of 5, and the rear point lies 3 behind the
            // cameras.
            Assert.Equal(3, model.DistancesModel.AverageRearDistance);

            // A section 1 m ahead whose points both sit 1 cm to the left.
            double a = System.Math.Asin(0.01 / (1 - 0.0305));
            var points = new Dictionary<int, (PointModel, PointModel)>
            {
                [2] = (new PointModel(0, 0, 2), new PointModel(0, 0, 2)),
                [3] = (new PointModel(0, a, 1), new PointModel(0, -a, 1)),
            };
            var sections = PointsCalculator.GetCrossSections(points, info, 2, new FrameDataModel { AverageRearDistance = 3, Length = 5 });
            Assert.Equal(0, sections[2].HorizontalMisalignmentOffset, 9);
            Assert.Equal(0.01, sections[3].HorizontalMisalignmentOffset, 9);
            // The distance is counted from the rear end: the section 1 m ahead of the cameras plus
            // the 3 m rear distance gives 4.
            Assert.Equal(4, sections[3].Distance, 9);

            var reference = PointsCalculator.CalculateReference(sections[2], sections[3]);
            // A line through the offsets 0 and 0.01 of the two sections, one metre apart, has a
            // slope of -0.01.
            Assert.Equal(-0.01, reference.HorizontalK, 9);
            // The reference line passes through both sections, so compensating either of them by
            // it leaves no offset.
            Assert.Equal(0, PointsCalculator.CompensateReference(sections[3], reference).HorizontalMisalignmentOffset, 9);
        }

        /// <summary>
        /// Steering axis tilted 0.1 rad sideways and 0.05 rad backwards; the camber readings of
        /// a sweep from -0.35 to 0.35 rad are those of a wheel turning about it.
        /// </summary>
        private static List<WheelMeasurementModel> SteeringSweep()
        {
            // The X and Y components set the sideways and backward tilt of the steering axis; the
            // up vector starts slightly pitched by 0.01 about Y.
            var axis = new Vector3D(System.Math.Tan(0.1), System.Math.Tan(0.05), 1);
            var up = TransformationD.RotateY(0.01) * new Vector4D(-1, 0, 0, 0);
            var sweep = new List<WheelMeasurementModel>();
            // Gives 71 samples from -0.35 to 0.35 rad in steps of 0.01. Each yaw is the turn angle
            // itself, and the camber is asin of Z of the up vector turned about the tilted axis.
            for (int i = -35; i <= 35; i++)
                sweep.Add(new WheelMeasurementModel(i / 100.0, System.Math.Asin((TransformationD.RotationAxis(axis, i / 100.0) * up).Z), 0, new Vector3D(), null, DateTime.Now));
            return sweep;
        }

        [Fact]
        public void CasterKpi_FromSteeringSweep()
        {
            var sweep = SteeringSweep();

            var result = TCCameraTurn.CalcMaxCasterKPI(sweep, out var kpi, 0.35, true, false);

            Assert.Equal(TurnCalculationResult.Success, result);
            Assert.Equal(0.1, kpi.TurnJointRoll, 3);
            // The backward tilt of 0.05 comes back as a pitch of -0.05.
            Assert.Equal(-0.05, kpi.TurnJointPitch, 3);
            // An empty sweep has nothing to fit and is reported as IncorrectData rather than
            // throwing.
            Assert.Equal(TurnCalculationResult.IncorrectData, TCCameraTurn.CalcMaxCasterKPI(new List<WheelMeasurementModel>(), out _, 0.35, true, false));
        }

        [Fact]
        public void CasterKpi_SweepBeyondTheRange_AndSampleWithoutReading()
        {
            var sweep = SteeringSweep();

            // Every sample turned further than the range: no data to fit, reported as such.
            var wide = sweep.Where(m => System.Math.Abs(m.Yaw) > 0.2).ToList();
            Assert.Equal(TurnCalculationResult.IncorrectData, TCCameraTurn.CalcMaxCasterKPI(wide, out _, 0.1, true, false));

            // A sample without a reading in the sweep is skipped, also as the straight-ahead reference.
            sweep.Insert(20, new WheelMeasurementModel());
            Assert.Equal(TurnCalculationResult.Success, TCCameraTurn.CalcMaxCasterKPI(sweep, out var kpi, 0.35, true, false));
            Assert.Equal(0.1, kpi.TurnJointRoll, 3);
            Assert.Equal(-0.05, kpi.TurnJointPitch, 3);
        }

        [Fact]
        public void Packages_UpperMemoryRead_ShortIdleVoltage_NegativeShortQ()
        {
            // A read of the upper half of the memory: both addresses big-endian.
            Assert.Equal(new byte[] { 0x01, 0x20, 0x01, 0x95, 0, 0, 0, 0 }, new ReadE2PackageSendModel(0x120, 0x195).ToBytes());

            // A short idle reply: charge 80, 12345 mV, time stamp 7.
            var reply = new byte[] { 29, 80, 0x30, 0x39, 0, 7, 0 };
            // The last byte is the XOR of the six before it, the same checksum the idle send frame
            // carries.
            reply[6] = reply.Take(6).Aggregate((byte)0, (c, b) => (byte)(c ^ b));
            var idle = (IdlePackageReceiveModel)new IdlePackageHandler(new IdlePackageSendModel(false, false)).CreateReturnPackage(reply);
            Assert.Equal(12.345, idle.BatteryVoltage, 9);

            // A negative Q5.11 value.
            Assert.Equal(-1.0, new byte[] { 0xF8, 0x00 }.ToDoubleQ(0, 5, 11));
        }

        /// <summary>
        /// Subclasses the device only to reach ParseEEPackage, so an EEPROM image can be parsed
        /// without any device reply.
        /// </summary>
        private class StoredCamera : CameraRemoteDevice
        {
            public StoredCamera() : base(new UdpRemoteDeviceConnector(1, null), 1, "camera", null) { }

            public void ReadBack(byte[] eeprom) => ParseEEPackage(new ReadE2PackageReceiveModel(eeprom));
        }

        [Fact]
        public void Eeprom_CamberZerosReadBackAsStored()
        {
            // The up factor is stored at 315, the down factor at 320
            // (SetInclinmeterUpCalibrationfactors, SetInclinmeterDownCalibrationfactors).
            var eeprom = new byte[0x195];
            // CreateBytes gives a five-byte encoding, so the two factors fill 315 to 319 and 320
            // to 324. The 0x195-byte buffer matches the upper read address used above.
            Array.Copy(RemoteDevice.CreateBytes(0.003), 0, eeprom, 315, 5);
            Array.Copy(RemoteDevice.CreateBytes(-0.002), 0, eeprom, 320, 5);
            var camera = new StoredCamera();

            camera.ReadBack(eeprom);

            var calibration = camera.GetCurrentCameraInclCalibration();
            Assert.Equal(0.003, calibration.ZeroUp.X, 9);
            Assert.Equal(-0.002, calibration.ZeroDown.X, 9);
        }

        [Fact]
        public void SimulatorConnector_OpensAgainAfterClose()
        {
            var connector = new UdpServerDeviceConnector(null);
            try
            {
                // Open must succeed a second time after Close on the same connector, and IsOpen
                // must then report true.
                Assert.True(connector.Open());
                connector.Close();
                Assert.True(connector.Open());
                Assert.True(connector.IsOpen);
            }
            finally
            {
                // Disposing in finally releases the socket even when an assertion fails, so later
                // tests can bind the port.
                connector.Dispose();
            }
        }
    }
}
