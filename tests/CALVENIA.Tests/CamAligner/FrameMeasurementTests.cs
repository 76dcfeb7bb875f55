using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CALVENIA.CamAligner;
using CALVENIA.CamAligner.Pages.FramePages.FrameDimensions;
using CALVENIA.CamAligner.Pages.FramePages.Measurement.Models;
using CALVENIA.CamAligner.Pages.FramePages.Measurement.Utility;
using CALVENIA.CamAligner.Persistence.Enums;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Interfaces;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Simulator.Models;
using Xunit;
using FrameMainPage = CALVENIA.CamAligner.Pages.FramePages.MainPage.MainPage_ViewModel;
using Host = CALVENIA.Tests.LaserAMPlugin.Host;

namespace CALVENIA.Tests.CamAligner
{
    using Math = System.Math;

    /// <summary>
    /// Frame measurement ("Frame measurement" view): the dimensions page, the frame hub (frameMain)
    /// and the saved frame points. The measurement and offset pages build WPF objects (the section
    /// list's binding synchronisation, brushes) and beep on each click, so their steps are followed
    /// through the classes they hand the camera readings to.
    /// </summary>
    public partial class SimulatedFlowTests
    {
        /// <summary>The frame hub's view model, as frameMain activates it.</summary>
        static async Task<FrameMainPage> FrameMain()
        {
            Global.LanguageService = Host.Of<ILanguageService>(new Dictionary<string, object>());
            Global.TCDeviceService = Host.Of<ITCDeviceService>(new Dictionary<string, object>());
            var hub = new FrameMainPage();
            await hub.ActivateAsync();
            return hub;
        }

        /// <summary>A command's async void handler run here; what it throws is returned.</summary>
        static Exception Run(Action action)
        {
            var old = SynchronizationContext.Current;
            var caught = new Catching();
            SynchronizationContext.SetSynchronizationContext(caught);
            try { action(); }
            finally { SynchronizationContext.SetSynchronizationContext(old); }
            return caught.Thrown;
        }

        class Catching : SynchronizationContext
        {
            public Exception Thrown;
            public override void Post(SendOrPostCallback d, object state)
            {
                try { d(state); } catch (Exception e) { Thrown = e; }
            }
        }

        /// <summary>
        /// Frame dimensions: a width or distance of 0 is refused; Next stores the rear width on
        /// point group 0 and the front width on group 1 (four points and a reference each, no angle
        /// measured yet) and the scale distance plus the 420 mm scale width, then switches to the
        /// hub (WPF). The hub shows no tilt, twist or length until the points are measured.
        /// </summary>
        [Fact]
        public async Task FrameDimensions_StoreWidthsAndScaleDistance_HubShowsNoValuesYet()
        {
            await Global.DbHandler.LoadAsync(true);
            Assert.True(double.IsNaN(Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.ScaleDist));
            var page = new FrameDimensionsPage_ViewModel();
            await page.ActivateAsync();
            page.RearFrameWidth = "800";
            page.FrontFrameWidth = "600";
            page.ScalesDistance = "0";
            Assert.Equal("2725", page.ScalesDistance);
            page.ScalesDistance = "3000";
            Assert.IsType<TypeLoadException>(Run(() => page.NextCommand.Execute(null)));

            var frame = new Frames().FindFrames(DetailId, FrameState.Before)[0];
            Assert.Equal(3420, frame.ScaleDist);
            var points = new FramePoints().FindByFrame(frame.FrameId);
            Assert.Equal(new[] { "0 1 800", "0 2 800", "0 3 800", "0 4 800", "0 5 1", "1 1 600", "1 2 600", "1 3 600", "1 4 600", "1 5 1" },
                points.Select(p => $"{p.PointGroup} {p.PointNumber} {p.ScaleValue}").OrderBy(s => s));
            Assert.All(points, p => Assert.Equal(-100000, p.Angle));

            await Global.DbHandler.LoadAsync(true);
            var hub = await FrameMain();
            Assert.Equal(new[] { double.NaN, double.NaN, double.NaN }, new[] { hub.Tilt, hub.Twist, hub.VehicleLength });
            Assert.Equal(10, hub.FrameRenderModel.FramePoints.Count);
            Assert.Equal(3420, hub.FrameRenderModel.ScalesDistance);
        }

        /// <summary>The head's next reading of each target in turn (its own target back after).</summary>
        CameraDataMessage[] Readings(params (TargetType target, double alpha, double beta, double z)[] seen)
        {
            try
            {
                return seen.Select(t => See(t.target, t.alpha, z: t.z, beta: t.beta)).ToArray();
            }
            finally
            {
                lock (_sim.Cam) { _sim.Cam.Targets.Clear(); _sim.Cam.Targets.Add(new SimTarget { Alpha = 0.02, Beta = 0.1, Z = 2, TargetType = (byte)TargetType.FRONT_LEFT_OVER }); }
            }
        }

        /// <summary>
        /// The five-step point measurement and its results: camera 1 and camera 2 at the close left
        /// point (their beta difference lines camera 2 up with camera 1), camera 2 at the far left,
        /// camera 1 at the close and far right give the rear and front cross-sections through
        /// PointsCalculator, the rear and front as the zero line; a pair of front readings between
        /// them adds a section. The result list runs along the frame, only the added section can be
        /// chosen as reference. Saved as the page saves the list (a point group per section, its
        /// reference flag, the frame data), the frame hub reads back the measurement's twist and length.
        /// </summary>
        [Fact]
        public async Task FrameMeasurement_FivePointsGiveCrossSections_ResultsSavedForTheHub()
        {
            await Global.DbHandler.LoadAsync(true);
            IMeasureFrame frame = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore;
            frame.ScaleDist = 3420;
            var r = Readings((TargetType.REAR_LEFT_OVER, 0.01, 0.02, 1), (TargetType.REAR_LEFT_OVER, 0.01, 0.03, 1), (TargetType.FRONT_LEFT_OVER, 0.02, 0.01, 4),
                (TargetType.REAR_RIGHT_OVER, 0.01, 0.02, 1.1), (TargetType.FRONT_RIGHT_OVER, 0.015, 0.012, 4.1), (TargetType.FRONT_LEFT_OVER, 0.03, 0.01, 2), (TargetType.FRONT_RIGHT_OVER, 0.015, 0.012, 2));
            var (closeLeft1, closeLeft2, farLeft, closeRight, farRight, midLeft, midRight) = (r[0], r[1], r[2], r[3], r[4], r[5], r[6]);
            // As the page's result step compensates them: beta lined up, Z from the lens, rear behind.
            double betaDiff = new PointModel(closeLeft1).Beta - new PointModel(closeLeft2).Beta;
            PointModel Point(CameraDataMessage m, double diff, bool rear = false)
            {
                var p = new PointModel(m);
                return new PointModel(p.Beta + diff, p.Alpha, rear ? -p.Z - 0.045 : p.Z + 0.045);
            }
            var bundle = new PointsMeasurementPointBundle(Point(farLeft, 0), Point(closeLeft2, 0, true), Point(farRight, betaDiff), Point(closeRight, -betaDiff, true), new PointModel());
            var model = PointsCalculator.CreateCalculationModel(bundle, new PointsMeasurementFrameInformation(600, 800, 3420));
            var front = PointsCalculator.CalculateCrossSection(model, bundle.FrontLeft, bundle.FrontRight, 600);
            var rear = PointsCalculator.CalculateCrossSection(model, bundle.RearLeft, bundle.RearRight, 800);
            rear.HorizontalMisalignmentOffset = 0;
            var (midL, midR) = (Point(midLeft, 0), Point(midRight, betaDiff));
            var mid = PointsCalculator.CalculateCrossSection(model, midL, midR, 800);
            var reference = PointsCalculator.CalculateReference(rear, front);
            var results = new MeasuredPointPairViewModelList
            {
                new MeasuredPointPairViewModel(600, true, new MeasuredFramePointPairData(PointsCalculator.CompensateReference(front, reference, false), bundle.FrontLeft, bundle.FrontRight), p => true),
                new MeasuredPointPairViewModel(800, true, new MeasuredFramePointPairData(PointsCalculator.CompensateReference(rear, reference, false), bundle.RearLeft, bundle.RearRight), null),
                new MeasuredPointPairViewModel(800, false, new MeasuredFramePointPairData(PointsCalculator.CompensateReference(mid, reference, true), midL, midR), p => true),
            };
            Assert.Equal(new[] { 0.0, Math.Round(mid.Distance, 2), Math.Round(front.Distance, 2) }, results.Select(s => s.Distance));
            Assert.Equal(new[] { false, true, false }, results.Select(s => s.IsEnabled));
            Assert.Equal(new[] { 0.0, 0.0 }, new[] { results[2].SideBending, results[2].VerticalBending });
            Assert.Equal(Math.Round((mid.HorizontalMisalignmentOffset - mid.Distance * reference.HorizontalK - reference.HorizontalM) * 1000), results[1].SideBending);

            frame.ClearFramePoints();
            foreach (var section in results)
            {
                int group = frame.NextFramePointGroup();
                double width = group == 1 ? 600 : 800;
                var (left, right) = (section.PairData.LeftPointModel, section.PairData.RightPointModel);
                frame.AddFramePoint(group, AngleOrientation.LeftVertical, left.Alpha, left.Z, width);
                frame.AddFramePoint(group, AngleOrientation.LeftHorizontal, left.Beta, left.Z, width);
                frame.AddFramePoint(group, AngleOrientation.RightVertical, right.Alpha, right.Z, width);
                frame.AddFramePoint(group, AngleOrientation.RightHorizontal, right.Beta, right.Z, width);
                frame.AddFramePoint(group, AngleOrientation.Reference, 0, 0, section.IsReference ? 1 : -1);
            }
            frame.FrameData = new FrameDataModel { BetaDiff = betaDiff, LeftToe = model.AngleModel.LeftToe, RightToe = model.AngleModel.RightToe, RearTilt = model.AngleModel.RearTilt, AverageRearDistance = model.DistancesModel.AverageRearDistance, Length = model.DistancesModel.Length };
            await frame.SaveAsync(true);

            await Global.DbHandler.LoadAsync(true);
            Assert.Equal(new[] { 0, 1, 2 }, Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.FramePoints.Select(p => p.PointGroup).Distinct());
            var hub = await FrameMain();
            Assert.Equal(model.AngleModel.Twist * 1000, hub.Twist, 9);
            Assert.Equal(model.AngleModel.AverageTilt * 1000, hub.Tilt, 9);
            Assert.Equal(model.DistancesModel.Length, hub.VehicleLength, 9);
        }

        /// <summary>
        /// Align offset (its page builds WPF brushes and beeps on each click, so it is followed
        /// through the wheel data it makes of the readings): the four clicked readings give each
        /// side's toe and position; the offset is the centre between both sides' positions in mm, the
        /// out-of-square half the toe difference. Heads square to their targets leave no offset;
        /// live, a turned left front target moves the left position and so the centre.
        /// </summary>
        [Fact]
        public void AlignOffset_OffsetFromTheCentreOfBothSidesPositions()
        {
            var r = Readings((TargetType.FRONT_LEFT_OVER, 0.02, 0.01, 1.5), (TargetType.REAR_LEFT_OVER, 0.02, 0.01, 1.5), (TargetType.FRONT_RIGHT_OVER, 0.02, 0.01, 1.5),
                (TargetType.REAR_RIGHT_OVER, 0.02, 0.01, 1.5), (TargetType.FRONT_LEFT_OVER, 0.03, 0.01, 1.5));
            WheelSessionData left = new WheelSessionData(r[0], r[1]), right = new WheelSessionData(r[2], r[3]), live = new WheelSessionData(r[4], r[1], 0);
            double Offset(WheelSessionData a, WheelSessionData b) => -(a.Position.X + b.Position.X) / 2 * 1000;
            Assert.Equal(0, Offset(left, right), 9);
            Assert.Equal(right.ToeMmm, (right.ToeMmm - left.ToeMmm) / 2, 9);
            // 0.01 rad at 1.5 m moves the front target 15 mm and the left head's position half that.
            Assert.Equal(1.5 * 0.01 / 4 * 1000, Offset(live, right), 3);
        }
    }
}
