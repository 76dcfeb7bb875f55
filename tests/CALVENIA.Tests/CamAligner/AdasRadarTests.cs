using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Xml.Serialization;
using CALVENIA.CamAligner;
using CALVENIA.CamAligner.Pages;
using CALVENIA.CamAligner.Pages.AdasTorronix;
using CALVENIA.CamAligner.Pages.SideRadar;
using CALVENIA.CamAligner.VehicleModelData;
using CALVENIA.HomeBase.ds;
using CALVENIA.Tests.CameraController;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Controller.Api;
using Xunit;
using SideStates = CALVENIA.CamAligner.Pages.SideRadar.SideRadarPage_ViewModel.States;

namespace CALVENIA.Tests.CamAligner
{
    /// <summary>
    /// The MAN radar, LDWS (Torronix) and side radar flows. Their pages beep through the WPF sound
    /// player on each confirmed click, and Mono cannot compile their camera handlers: the pages get
    /// no handler here, and the tests hand them what the camera delivers as far as they run.
    /// </summary>
    public partial class SimulatedFlowTests
    {
        internal static void NoHandler(Dictionary<string, object> device) => device["add_CameraMessage"] = device["remove_CameraMessage"] = (Action<EventHandler<CameraMessage>>)(h => { });

        /// <summary>
        /// MAN radar: each side's start yaw runs from its front target (scaled 0.42: the small
        /// target, over with the knob up) to its rear target; the start angle is the mean of both
        /// sides, and the adjusted angle follows the right front target.
        /// </summary>
        [Fact]
        public void ManRadar_StartAngleFromBothSidesAndAdjustFromTheRightFront()
        {
            var rl = See(TargetType.REAR_LEFT_OVER, 0.05);
            var fl = See(TargetType.FRONT_LEFT_OVER);
            var rr = See(TargetType.REAR_RIGHT_OVER, 0.05);
            var fr = See(TargetType.FRONT_RIGHT_OVER);
            double Yaw(CameraDataMessage front, CameraDataMessage rear)
            {
                var d = rear.GetTargetVectors(1)[0] - front.GetTargetVectors(0.42)[0];
                return System.Math.Atan2(d.X, d.Y);
            }
            Type type = typeof(ViewModelBasePage).Assembly.GetType("CALVENIA.CamAligner.Pages.MAN_Radar.MANRadarCalculation");
            object calc = Activator.CreateInstance(type, fl, rl, fr, rr);
            double start = (double)type.GetProperty("StartAngleRadians").GetValue(calc);
            Assert.Equal((Yaw(fl, rl) + Yaw(fr, rr)) / 2, start, 6);
            Assert.Equal(start + 0.01, (double)type.GetMethod("AdjustedAngleAsRadians").Invoke(calc, new object[] { See(TargetType.FRONT_RIGHT_OVER, 0.03), double.NaN }), 6);
        }

        /// <summary>
        /// LDWS: the vehicle models come from the model list; the chosen one gives the distance
        /// of the unit, and the first measuring step lets the head report the left near (rear)
        /// target it takes. The fixture angle follows the change of both near targets.
        /// </summary>
        [Fact]
        public async Task Ldws_ModelDistanceNearTargetAndFixtureAngle()
        {
            // As the device service does, a configuration for no camera in particular goes to every connected one.
            var device = new Dictionary<string, object> { ["ApplyCameraConfiguration"] = (Action<CameraConfiguration, int[]>)((c, ids) => _sim.Api.ApplyCameraConfiguration(c, ids.Length > 0 ? ids : new[] { SimulatorFixture.CamId })) };
            AdjustTests.Use(_sim, device, "CA_LPOS_HelpTexts_11", "CA_LPOS_HelpTexts_1", "CA_LPOS_HelpTexts_2", "CA_LPOS_HelpTexts_4");
            NoHandler(device);
            var model = new VehicleModelDataEntry { Name = "T", Type = VehicleType.Truck, DistanceMm = 1500, DistanceToleranceMm = 20, HeightMm = 1050 };
            using (var file = File.Create("CamAligner.VehicleModelData.xml"))
                new XmlSerializer(typeof(VehicleModelDataList)).Serialize(file, new VehicleModelDataList(new List<VehicleModelDataEntry> { model }));
            await Global.DbHandler.LoadAsync(true);
            Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles.First(a => a.ReferenceAxle).OutOfSquare = 1;
            var page = new AdasTorronixPage_ViewModel();
            try
            {
                await page.ActivateAsync();
                page.SelectedVehicleModelData = Assert.Single(page.ObservableVehicleModelData);
                Assert.True(page.IsNextEnabled);
                page.NextCommand.Execute(null);
                Assert.Equal("1500 ± 20 mm", page.HtmlAction.SecondaryJsFuncArgs[0]);
                page.NextCommand.Execute(null);
                page.NextCommand.Execute(null);
                Assert.Equal("MeasureLeftNear", page.CurrentStepName);
                See(TargetType.REAR_LEFT_OVER);
            }
            finally
            {
                await page.DeActivateAsync();
                File.Delete("CamAligner.VehicleModelData.xml");
            }
            var calc = new AdasTorronixCalculation(See(TargetType.REAR_LEFT_OVER), See(TargetType.FRONT_LEFT_OVER, 0.05), See(TargetType.REAR_RIGHT_OVER), See(TargetType.FRONT_RIGHT_OVER, 0.05));
            Assert.Equal(calc.StartAngleRadians + 0.005, calc.AdjustedAngle(See(TargetType.REAR_LEFT_OVER, 0.03), See(TargetType.REAR_RIGHT_OVER)), 6);
        }

        /// <summary>
        /// Side radar (near position, left side): the before toe is the toe of the near and far
        /// marker plus the reference axle's out-of-square; the live toe and camber follow the far
        /// marker; OK saves before and after toe and camber to the order's ADAS tables.
        /// </summary>
        [Fact]
        public async Task SideRadar_ValuesSavedToTheOrdersAdasTables()
        {
            var device = new Dictionary<string, object>();
            AdjustTests.Use(_sim, device);
            NoHandler(device);
            await Global.DbHandler.LoadAsync(true);
            Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles.First(a => a.ReferenceAxle).OutOfSquare = 1;
            var page = new SideRadarPage_ViewModel();
            await page.ActivateAsync();
            page.IsNear = true;
            page.NextCommand.Execute(null);
            Assert.Equal("MeasureFront", page.CurrentStepName);
            var near = See(TargetType.FRONT_LEFT_OVER);
            var far = See(TargetType.REAR_LEFT_UNDER, 0.05);
            // A confirmed click keeps the reading for its step and takes the step after its beep
            // (WPF): done here as the handler does it.
            var flow = typeof(SideRadarPage_ViewModel);
            var readings = (IDictionary<SideStates, CameraDataMessage>)flow.GetField("_cameraData", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            var machine = (Stateless.StateMachine<SideStates, SideRadarPage_ViewModel.Trigger>)flow.GetProperty("StateMachine", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(page);
            readings[SideStates.MeasureFront] = near;
            machine.Fire(SideRadarPage_ViewModel.Trigger.ValueReceived);
            readings[SideStates.MeasureFrontFar] = far;
            page.SaveBeforeValues();
            machine.Fire(SideRadarPage_ViewModel.Trigger.ValueReceived);
            var measured = ToeCamberCalculator.CalculateToeCamber(near, far);
            Assert.Equal((measured.Toe + 1, measured.Camber), (page.BeforeValueToe, page.BeforeValueCamber));

            var live = new CameraMessage(SimulatorFixture.CamId, See(TargetType.REAR_LEFT_UNDER, 0.06), null);
            // Mono fails the first compile of a method that names the WPF sound player; once that
            // has failed, the method runs and would throw only where it beeps.
            try { page.MeasureToeCamberLive(live); } catch (TypeLoadException) { page.MeasureToeCamberLive(live); }
            Assert.NotEqual(page.BeforeValueToe, page.Toe, 3);
            page.OkCommand.Execute(null);
            Assert.Equal("Result", page.CurrentStepName);
            var saved = new AdasMeasurementValues().FindAdasMeasurementValues(Assert.Single(new AdasMeasurements().FindAdasMeasurements(Global.PluginHost.CurrentOrderId)).AdasMeasurementId);
            Assert.Equal(new[] { page.BeforeValueToe, page.Toe, page.BeforeValueCamber, page.Camber }, saved.OrderBy(v => v.AdasMeasurementTypeId).Select(v => v.Value));
            await page.DeActivateAsync();
        }
    }
}
