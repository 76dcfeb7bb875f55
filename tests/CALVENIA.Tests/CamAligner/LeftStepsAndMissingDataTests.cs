using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using CALVENIA.CamAligner;
using CALVENIA.CamAligner.Pages.FloorReference;
using CALVENIA.CamAligner.Pages.SideRadar;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Tests.CameraController;
using CALVENIA.Types;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Utility;
using CallaRio.CameraController.Controller.Api;
using Xunit;
using Host = CALVENIA.Tests.LaserAMPlugin.Host;
using SideStates = CALVENIA.CamAligner.Pages.SideRadar.SideRadarPage_ViewModel.States;

namespace CALVENIA.Tests.CamAligner
{
    public partial class SimulatedFlowTests
    {
        /// <summary>
        /// Side radar on a vehicle without a driven axle, so that neither frame has a reference
        /// axle: the before toe is the toe of the near and far marker, with no out-of-square added.
        /// </summary>
        [Fact]
        public async Task SideRadar_WithoutAReferenceAxle_BeforeToeIsTheMarkersToe()
        {
            var criteria = new AxlesCriteria();
            foreach (var axle in criteria.FindByFrame(new FramesCriteria().FindByVehicle(1)[0].FrameCriteriaId))
            {
                axle.Driven = false;
                criteria.Update(axle);
            }
            OrderSubject.GetCriterias(true);
            var device = new Dictionary<string, object>();
            AdjustTests.Use(_sim, device);
            NoHandler(device);
            await Global.DbHandler.LoadAsync(true);
            Assert.DoesNotContain(Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles, a => a.ReferenceAxle);
            var page = new SideRadarPage_ViewModel();
            await page.ActivateAsync();
            page.IsNear = true;
            page.NextCommand.Execute(null);
            var r = Readings((TargetType.FRONT_LEFT_OVER, 0.02, 0.1, 2), (TargetType.REAR_LEFT_UNDER, 0.05, 0.1, 2));
            var readings = (IDictionary<SideStates, CameraDataMessage>)typeof(SideRadarPage_ViewModel).GetField("_cameraData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            readings[SideStates.MeasureFront] = r[0];
            readings[SideStates.MeasureFrontFar] = r[1];
            page.SaveBeforeValues();
            Assert.Equal(ToeCamberCalculator.CalculateToeCamber(r[0], r[1]).Toe, page.BeforeValueToe);
            await page.DeActivateAsync();
        }
    }

    public partial class AdjustTests
    {
        /// <summary>
        /// Max turn adjust left while it still waits for the heads' targets: the page aborts
        /// instead of failing on the readings it has not had.
        /// </summary>
        [Fact]
        public async Task MaxturnAdjust_LeftBeforeATargetIsSeen_Aborts()
        {
            var device = new Dictionary<string, object>();
            Use(_sim, device, "CA_MaxturnAdjust_HelpTexts_AimRearNext");
            SimulatedFlowTests.NoHandler(device);
            await Global.DbHandler.LoadAsync(true);
            var axle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.CurrentAxle;
            axle.LeftWheel.SessionTurnCalculations = new SessionTurCalculations(new GyroTransform());
            axle.RightWheel.SessionTurnCalculations = new SessionTurCalculations(new GyroTransform());
            var page = Page("MaxturnAdjust.MaxturnAdjust_ViewModel");
            await page.ActivateAsync();
            Assert.Equal("CollectData", Get(page, "CurrentStepName"));
            Assert.Null(await Record.ExceptionAsync(() => page.DeActivateAsync()));
        }
    }

    /// <summary>
    /// The inclinometer pages with the simulator's inclinometer, and readings of a second one
    /// handed to them as the controller hands them over.
    /// </summary>
    public class InclinometerLeftAndSecondDeviceTests : InclinometerFlow
    {
        public InclinometerLeftAndSecondDeviceTests(SimulatorFixture sim) : base(sim) { }

        EventHandler<InclinometerMessage> Handler => _pageHandler;

        /// <summary>
        /// Floor reference left with Previous while it waits for the reading: the page lets go of
        /// the inclinometer.
        /// </summary>
        [Fact]
        public async Task FloorReference_LeftWithPrevious_LetsGoOfTheInclinometer()
        {
            await Global.DbHandler.LoadAsync(true);
            var page = new FloorReferencePage_ViewModel();
            await page.ActivateAsync();
            Assert.NotNull(Handler);
            // Leaving switches to the hub page (WPF).
            await Assert.ThrowsAsync<TypeLoadException>(() => (Task)AdjustTests.Call(page, "PreviousStepAsync", new object[] { null }));
            Assert.Null(Handler);
        }

        /// <summary>
        /// Inclinometer field calibration while a second inclinometer reports too: the page keeps to
        /// the first one that reported, so the second one's reading is not taken as the up reading.
        /// </summary>
        [Fact]
        public async Task InclinometerCalibration_KeepsToTheFirstInclinometerThatReports()
        {
            var page = AdjustTests.Page("InclinometerFieldCalibration.InclinometerFieldCalibrationPage_ViewModel");
            await page.ActivateAsync();
            var first = Deliver();
            ((System.Windows.Input.ICommand)AdjustTests.Get(page, "TakeValueCommand")).Execute(null);
            Handler(this, new InclinometerMessage(SimulatorFixture.InclId + 1, first.ParsedData));
            Assert.Equal("Step1AimUp", AdjustTests.Get(page, "CurrentStepName"));
            Deliver();
            Assert.Equal("Step2AimDown", AdjustTests.Get(page, "CurrentStepName"));
        }
    }

    public class RelativeParallelismTests : CamAlignerOrder
    {
        /// <summary>
        /// Parallelism relative to the reference axle: an axle without a parallelism value reads
        /// as not measured and is not rated.
        /// </summary>
        [Fact]
        public async Task RelativeParallelism_WithoutAValue_ReadsAsNotMeasured()
        {
            Global.HomeBaseConfiguration = Host.Of<IHomeBaseConfiguration>(new Dictionary<string, object> { ["ParallellismRelativeReference"] = true });
            await Global.DbHandler.LoadAsync(true);
            var tag = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles[3];
            Assert.True(double.IsNaN(tag.Parallelism));
            Assert.Equal(EnumLimitType.Invalid, tag.ParallelismLimitType);
        }
    }
}
