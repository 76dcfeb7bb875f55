using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Input;
using CALVENIA.CamAligner;
using CALVENIA.CamAligner.HtmlContainerUtils.AdasBraritia;
using CALVENIA.CamAligner.HtmlContainerUtils.AdasFLRFLC;
using CALVENIA.CamAligner.Pages;
using CALVENIA.CamAligner.Pages.AdasBraritia;
using CALVENIA.CamAligner.Pages.AdasFLRFLC;
using CALVENIA.CamAligner.VehicleModelData;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Simulator.Models;
using Xunit;

namespace CALVENIA.Tests.CamAligner
{
    public partial class SimulatedFlowTests
    {
        /// <summary>
        /// The FLR/FLC or FLS/LPOS page's view model over the order, with the ADAS vehicle models in
        /// their file. Only the page's own type check (a WPF UserControl) is left out: the view model
        /// gets the sensor names AdasSensorTypes gives for that page.
        /// </summary>
        private async Task<ViewModelBasePage> FlrFlcPage(AdasSensorTypes.SensorTypes sensor, double referenceOos)
        {
            AdjustTests.Use(_sim, new Dictionary<string, object>());
            File.WriteAllText("CamAligner.VehicleModelData.xml", "<VehicleModelData>" +
                "<Entry Name='T'><Type>Truck</Type><DistanceReferenceType>WheelAdapter</DistanceReferenceType><DistanceMm>1500</DistanceMm><HeightMm>1050</HeightMm></Entry>" +
                "<Entry Name='B'><Type>Bus</Type><DistanceReferenceType>WheelAdapter</DistanceReferenceType><DistanceMm>1800</DistanceMm><HeightMm>2000</HeightMm></Entry></VehicleModelData>");
            await Global.DbHandler.LoadAsync(true);
            Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles.First(a => a.ReferenceAxle).OutOfSquare = referenceOos;
            var info = typeof(AdasSensorTypes).GetMethod("GetSensorTypeInformation", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { sensor });
            var byPage = AdasSensorTypes.GetSensorTypeInfoFunc;
            AdasSensorTypes.GetSensorTypeInfoFunc = x => (AdasSensorTypes.SensorTypeInformation)info;
            try
            {
                var page = (ViewModelBasePage)Activator.CreateInstance(typeof(ViewModelBasePage).Assembly.GetType("CALVENIA.CamAligner.Pages.AdasFLRFLC.AdasFLRFLC_ViewModel"), new object[] { null });
                await page.ActivateAsync();
                return page;
            }
            finally
            {
                AdasSensorTypes.GetSensorTypeInfoFunc = byPage;
                File.Delete("CamAligner.VehicleModelData.xml");
            }
        }

        private static void Set(object page, string name, object value) => page.GetType().GetProperty(name).SetValue(page, value);
        private static void Command(object page, string name, object parameter = null) => ((ICommand)AdjustTests.Get(page, name)).Execute(parameter);
        private static object[] Shown(object page) => ((FLRFLCHtmlAction)AdjustTests.Get(page, "HtmlAction")).SecondaryJsFuncArgs;

        private static void Pick(object page, VehicleType type) =>
            Set(page, "SelectedVehicleModelData", ((IEnumerable<VehicleModelDataEntry>)AdjustTests.Get(page, "ObservableVehicleModelData")).Single(m => m.Type == type));

        /// <summary>
        /// FLR/FLC, radar: the model chosen and the radar sensor picked, the radar's height typed in
        /// gives the board's height (700 mm less), shown with the model's vehicle at the height step;
        /// the unit stands 1000 mm from the vehicle front. The steps run up to the first target
        /// click, whose beep is WPF.
        /// </summary>
        [Fact]
        public async Task FlrFlc_RadarBoardHeightFromTheRadarHeight()
        {
            var page = await FlrFlcPage(AdasSensorTypes.SensorTypes.FLR_FLC, 1);
            try
            {
                Pick(page, VehicleType.Bus);
                Command(page, "NextCommand");
                Assert.Equal(new object[] { "FLC", "FLR" }, Shown(page));
                Set(page, "CameraSensor", false);
                Command(page, "NextCommand");
                Assert.Equal("RadarDistance", AdjustTests.Get(page, "CurrentStepName"));
                Set(page, "FloorToRadarDistance", "1250");
                Command(page, "NextCommand");
                Assert.Equal(new object[] { "1000mm", "vehiclefront" }, Shown(page));
                Command(page, "NextCommand");
                Command(page, "NextCommand");
                Assert.Equal(new object[] { "MeasureLeftNear", "left", "near" }, new[] { AdjustTests.Get(page, "CurrentStepName") }.Concat(Shown(page)));
                Command(page, "PreviewCommand", 12);
                Assert.Equal(new object[] { "radar", "#005599", "550mm", "fromedge" }, Shown(page));
                Assert.Equal(VehicleType.Bus, ((FLRFLCHtmlAction)AdjustTests.Get(page, "HtmlAction")).VehicleType);
            }
            finally
            {
                await page.DeActivateAsync();
            }
        }

        /// <summary>
        /// FLS/LPOS, camera: the unit stands at the model's distance from the wheel adapter and the
        /// target goes to the model's height (1050 mm: the low, blue marker). Without the reference
        /// axle's out-of-square no model lets the flow go on.
        /// </summary>
        [Fact]
        public async Task FlsLpos_UnitDistanceAndHeightFromTheVehicleModel()
        {
            var page = await FlrFlcPage(AdasSensorTypes.SensorTypes.FLS_LPOS, double.NaN);
            Pick(page, VehicleType.Truck);
            Assert.False((bool)AdjustTests.Get(page, "IsNextEnabled"));
            await page.DeActivateAsync();

            page = await FlrFlcPage(AdasSensorTypes.SensorTypes.FLS_LPOS, 1);
            try
            {
                Pick(page, VehicleType.Truck);
                Assert.True((bool)AdjustTests.Get(page, "IsNextEnabled"));
                Command(page, "NextCommand");
                Assert.Equal(new object[] { "LPOS", "FLS" }, Shown(page));
                Set(page, "CameraSensor", true);
                Command(page, "NextCommand");
                Assert.Equal(new object[] { "1500 ±50mm", "wheeladapter" }, Shown(page));
                Command(page, "NextCommand");
                Command(page, "NextCommand");
                Assert.Equal("MeasureLeftNear", AdjustTests.Get(page, "CurrentStepName"));
                Command(page, "PreviewCommand", 11);
                Assert.Equal(new object[] { "low", "blue", "1050 mm", "frompattern" }, Shown(page));
            }
            finally
            {
                await page.DeActivateAsync();
            }
        }

        /// <summary>
        /// FLR/FLC and FLS/LPOS angle: the unit's start yaw and offset come from each side's near and
        /// far target; turning the unit so both far targets' alpha grows by 0.01 rad turns the
        /// adjusted angle by as much. ACC Braritia works the same from its four clicks, less the
        /// reference axle's out-of-square (mrad).
        /// </summary>
        [Fact]
        public void FlrFlcAndBraritia_AngleFromNearAndFarTargets()
        {
            var near = new[] { See(TargetType.FRONT_LEFT_OVER, 0.02, z: 2), See(TargetType.FRONT_RIGHT_OVER, -0.03, z: 2) };
            var far = new[] { See(TargetType.REAR_LEFT_OVER, 0.05, z: 4), See(TargetType.REAR_RIGHT_OVER, -0.01, z: 4) };
            var calc = new FLRFLCCalculation(near[0], far[0], near[1], far[1]);
            var turned = new[] { See(TargetType.REAR_LEFT_OVER, 0.06, z: 4), See(TargetType.REAR_RIGHT_OVER, 0, z: 4) };
            Assert.Equal(calc.StartAngleRadians + 0.01, calc.AdjustedAngle(turned[0], turned[1]), 6);

            var braritia = new BraritiaMeasureData(2) { LeftNear = near[0], LeftFar = far[0], RightNear = near[1], RightFar = far[1] };
            Assert.Equal(calc.StartAngleRadians, braritia.StartAngleRadians, 9);
            Assert.Equal(calc.StartOffsetMeters * 100, braritia.OffsetCm, 9);
            braritia.LeftAdjustData = turned[0];
            braritia.RightAdjustData = turned[1];
            Assert.Equal((calc.StartAngleRadians + 0.01) * 1000 - 2, braritia.OutOfSquare, 6);
        }

        /// <summary>
        /// ACC Braritia: with the reference axle measured, choosing radar goes to its steps: the unit
        /// 120 cm from the radar target, levelled, then the left near target (its click beeps: WPF).
        /// Without the reference axle's out-of-square the flow is left at once.
        /// </summary>
        [Fact]
        public async Task Braritia_RadarStepsOnceTheReferenceAxleIsMeasured()
        {
            AdjustTests.Use(_sim, new Dictionary<string, object>());
            await Global.DbHandler.LoadAsync(true);
            var page = new AdasBraritiaPage_ViewModel();
            try { await page.ActivateAsync(); } catch (TypeLoadException) { } // leaving switches pages: WPF
            Assert.Equal("Exit", page.CurrentStepName);
            await page.DeActivateAsync();

            Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles.First(a => a.ReferenceAxle).OutOfSquare = 1;
            await page.ActivateAsync();
            try
            {
                page.ModeSelectedCommand.Execute(AdasBraritiaMode.Radar);
                Assert.True(page.IsNextEnabled);
                page.NextCommand.Execute(null);
                Assert.Equal(new object[] { "120 cm", "radartarget" }, page.HtmlAction.SecondaryJsFuncArgs);
                page.NextCommand.Execute(null);
                page.NextCommand.Execute(null);
                Assert.Equal(("RadarMeasureLeftNear", AdasBraritiaViewMode.MeasureTarget), (page.CurrentStepName, page.HtmlAction.ViewMode));
            }
            finally
            {
                await page.DeActivateAsync();
            }
        }
    }
}
