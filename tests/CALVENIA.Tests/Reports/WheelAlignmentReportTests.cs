using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Math;
using CALVENIA.Plugins;
using CALVENIA.Tests.HomeBaseDs;
using CALVENIA.Tests.LaserAMPlugin;
using Xunit;

namespace CALVENIA.Tests.Reports
{
    /// <summary>
    /// An order on 035's SQLite tables with a steering axle 1 and a non-steering axle 2, measured
    /// (total toe 2, camber 0.8: outside the limits) and adjusted (0.5 and 0.2: inside), the adjusted
    /// axle saved right after its measured one as LaserAM saves them (or all adjusted axles after the
    /// measured ones, as DatabaseImport saves them); the report plug-in loaded from its file by the
    /// plug-in manager, given a host and updated as HomeBase does.
    /// </summary>
    public abstract class WheelAlignmentOrder : SqliteDatabaseTest
    {
        /// <summary>
        /// Tests change entries before calling Update and expect the report to see the new values.
        /// </summary>
        protected readonly Dictionary<string, object> Configuration = new Dictionary<string, object>
        {
            ["UnitTOE"] = AngleUnit.MillimetersPerMeter, ["UnitCamber"] = AngleUnit.MillimetersPerMeter,
            ["UnitTOEOutOnTurn"] = AngleUnit.MillimetersPerMeter, ["CustomizationWorkShop"] = "Axle Works",
            ["ReportShowCamber"] = true, ["ReportShowCaster"] = true, ["ReportShowKPI"] = true,
            ["ReportShowToe"] = true, ["ReportShowToeMaxTurn"] = true, ["ReportShowToot20"] = true,
        };
        private readonly IPluginHost host;

        /// <summary>
        /// axleTypes gives the types of axles 1 and 2. adjustedAxles lists the axles that also get
        /// an adjusted copy. adjustedAfterMeasured picks the saving order described in the summary.
        /// </summary>
        protected WheelAlignmentOrder(string title = "Wheel alignment (TA)", int[] axleTypes = null, int[] adjustedAxles = null, bool adjustedAfterMeasured = false)
        {
            // By default axle 1 has type 0 (steering) and axle 2 has type 2. The other tests use 4
            // for an independent axle.
            axleTypes = axleTypes ?? new[] { 0, 2 };
            adjustedAxles = adjustedAxles ?? new[] { 1, 2 };
            int customer = new Customers(null).Add("Haulage AB", "Ann", "Lee", "", "", "", "", "", "", "", "", "", "", "");
            int employee = new Employees(null).Add("Berg", "Bo", 7, "", "", false);
            int vehicle = new Vehicles().Add(1, "ABC123", customer, "", false, "Volvo", "FH", new DateTime(2020, 1, 1), 1, "");
            int frameCriteria = new FramesCriteria().Add(1, 1, 1, -1, "F1", "");
            for (int n = 1; n <= 2; n++)
            {
                // With total toe limits of -1..1 and camber limits of -0.5..0.5, the measured
                // values 2 and 0.8 come out Red and the adjusted 0.5 and 0.2 come out Lime.
                int axleCriteria = new AxlesCriteria().Add(new AxleCriteria { FrameCriteriaId = frameCriteria, AxleNumber = n, AxleType = axleTypes[n - 1], MinTotalToe = -1, MaxTotalToe = 1 });
                foreach (bool right in new[] { false, true })
                    new WheelsCriteria().Add(new WheelCriteria { AxleCriteriaId = axleCriteria, RightWheel = right, MinCamber = -0.5, MaxCamber = 0.5 });
            }
            int order = new Orders().Add(customer, "O-17", new DateTime(2026, 5, 4), DateTime.Now, 0, vehicle, "", employee, 120000);
            int detail = new OrderDetails().Add(new OrderDetail { OrderId = order, VehicleCriteriaId = 1, Title = title, StartDate = DateTime.Today, EndDate = DateTime.Today });
            int[] frames = { new Frames().Add(new Frame { OrderDetailId = detail, Adjustment = 0, FrameNumber = 1 }),
                             new Frames().Add(new Frame { OrderDetailId = detail, Adjustment = 1, FrameNumber = 1 }) };
            // A measured axle is always saved; an adjusted one only for axles in adjustedAxles.
            var saved = from n in new[] { 1, 2 } from adjusted in new[] { 0, 1 } where adjusted == 0 || adjustedAxles.Contains(n) select new { n, adjusted };
            // OrderBy keeps equal keys in query order. A constant key saves
            // (1,0),(1,1),(2,0),(2,1). Ordering by adjusted saves (1,0),(2,0),(1,1),(2,1).
            foreach (var a in saved.OrderBy(a => adjustedAfterMeasured ? a.adjusted : 0))
            {
                int n = a.n, adjusted = a.adjusted;
                int axle = new Axles().Add(new Axle { FrameId = frames[adjusted], AxleNumber = n, AxleType = axleTypes[n - 1], TotalToe = adjusted == 0 ? 2 : 0.5 });
                foreach (bool right in new[] { false, true })
                    new Wheels().Add(new Wheel { AxleId = axle, RightWheel = right, Camber = adjusted == 0 ? 0.8 : 0.2, RimDiameter = 22.5 });
            }
            var dataLayer = new Dictionary<string, object>
            {
                ["Orders"] = new Orders(), ["OrderDetails"] = new OrderDetails(), ["Vehicles"] = new Vehicles(), ["Customers"] = new Customers(null),
                ["Employees"] = new Employees(null), ["VehiclesCriteria"] = new VehiclesCriteria(), ["FramesCriteria"] = new FramesCriteria(),
                ["AxlesCriteria"] = new AxlesCriteria(), ["WheelsCriteria"] = new WheelsCriteria(), ["Frames"] = new Frames(),
                ["Axles"] = new Axles(), ["Wheels"] = new Wheels(),
            };
            // The report reaches the configuration only through the configuration service in the
            // service manager.
            var configuration = Host.Of<IHomeBaseConfiguration>(Configuration);
            host = Host.Of<IPluginHost>(new Dictionary<string, object>
            {
                ["CurrentOrderId"] = order, ["CurrentOrderDetailId"] = detail, ["DataLayer"] = Host.Of<IDataLayer>(dataLayer),
                ["ServiceManager"] = new Services { All = new object[] { Host.Of<IConfigurationService>(new Dictionary<string, object> { ["HomeBaseConfiguration"] = configuration }) } },
            });
        }

        /// <summary>
        /// Each call loads the report file with a new plug-in manager, so every call gets a new
        /// report instance. Initialize must succeed before UpdateData.
        /// </summary>
        protected IWindowsReport Update(string assembly)
        {
            var manager = new PluginManager();
            // The report assembly must sit next to the test assembly.
            manager.LoadFromFile(Path.Combine(Path.GetDirectoryName(GetType().Assembly.Location), assembly + ".dll"), typeof(IPluginReport));
            var report = (IWindowsReport)manager.GetPluginsOfType(typeof(IPluginReport), false)[0];
            report.Host = host;
            Assert.True(report.Initialize());
            report.UpdateData(null);
            Assert.Equal("ReportDataset_AxleData", report.GetReportDataSource.Name);
            return report;
        }

        protected static DataRow[] Rows(IWindowsReport report) => ((DataTable)report.GetReportDataSource.Value).Rows.Cast<DataRow>().ToArray();

        protected static string Parameter(IWindowsReport report, string name) => report.GetReportParameters.Single(p => p.Name == name).Values[0];

        /// <summary>
        /// Only the decoded picture's size is compared, not its pixels.
        /// </summary>
        protected static Size Picture(object bytes) => Image.FromStream(new MemoryStream((byte[])bytes)).Size;
    }

    public class WheelAlignmentReportTests : WheelAlignmentOrder
    {
        [Fact]
        public void Report_GivesARowPerAxleWithMeasuredAndAdjustedValuesColoursAndAxlePictures()
        {
            IWindowsReport report = Update("CALVENIA.WindowsWheelAligmentReport");
            Assert.Equal(new[] { "O-17", "Haulage AB", "Bo", "ABC123", "Volvo", "Axle Works" },
                new[] { "OrderStr", "Owner", "Mechanic", "LicensNo", "Manufacturer", "WorkshopName" }.Select(p => Parameter(report, p)));

            DataRow[] rows = Rows(report);
            Assert.Equal(new object[] { 1, 2 }, rows.Select(r => r["AxleNumber"]));
            // In this report a measured value is shown in parentheses.
            Assert.Equal(new object[] { "(+2.0)", "+0.5", "Red", "Lime" }, new[] { "PrevTotalToe", "TotalToe", "PrevTotalToeColor", "TotalToeColor" }.Select(c => rows[0][c]));
            Assert.Equal(new object[] { "(+0.8)", "+0.2", "Red", "Lime" }, new[] { "PrevCamberLeft", "CamberLeft", "PrevCamberLeftColor", "CamberLeftColor" }.Select(c => rows[1][c]));
            Assert.Equal(new Size(548, 290), Picture(rows[0]["AxleImage"]));
            Assert.Equal(new Size(548, 290), Picture(rows[1]["AxleImage"]));
            // Only the first axle row carries the header information.
            Assert.Equal(new[] { true, false }, rows.Select(r => (bool)r["ShowHeaderInfoForAxle"]));
        }

        [Fact]
        public void ReportShowFlags_HideTheirColumnsInEachWheelAlignmentReport()
        {
            // Both flags are turned off before any report is made; the expected parameters below
            // follow from them.
            Configuration["ReportShowCamber"] = false;
            Configuration["ReportShowToot20"] = false;
            foreach (string name in new[] { "CALVENIA.WindowsWheelAligmentReport", "CALVENIA.WindowsWheelAligmentReportSplit", "CALVENIA.WindowsWheelAligmentReportText" })
            {
                IWindowsReport report = Update(name);
                // ShowMaxTurn follows ReportShowToeMaxTurn, and ShowToot follows ReportShowToot20.
                Assert.Equal(new[] { "False", "True", "True", "True", "True", "False" },
                    new[] { "ShowCamber", "ShowCaster", "ShowKPI", "ShowMaxTurn", "ShowToe", "ShowToot" }.Select(p => Parameter(report, p)));
            }
        }
    }

    public class GarrorexWheelAlignmentReportTests : WheelAlignmentOrder
    {
        /// <summary>
        /// The title is the only difference from the default order. A "Check (Garrorex)" detail
        /// makes the report leave the measured values empty.
        /// </summary>
        public GarrorexWheelAlignmentReportTests() : base("Check (Garrorex)") { }

        [Fact]
        public void GarrorexMeasurement_LeavesTheMeasuredValuesOut()
        {
            DataRow front = Rows(Update("CALVENIA.WindowsWheelAligmentReport"))[0];
            Assert.Equal(new object[] { "", "+0.5", "", "+0.2" }, new[] { "PrevTotalToe", "TotalToe", "PrevCamberLeft", "CamberLeft" }.Select(c => front[c]));
        }
    }

    public class WheelAlignmentReportAdjustedOnlyForAxle1Tests : WheelAlignmentOrder
    {
        public WheelAlignmentReportAdjustedOnlyForAxle1Tests() : base(adjustedAxles: new[] { 1 }) { }

        [Fact]
        public void AnAxleWithoutAdjustedAxle_ShowsNoAdjustedValues_NotThoseOfTheAxleBefore()
        {
            DataRow[] rows = Rows(Update("CALVENIA.WindowsWheelAligmentReport"));
            Assert.Equal(new object[] { "+0.2", "Lime" }, new[] { "CamberLeft", "CamberLeftColor" }.Select(c => rows[0][c]));
            // Axle 2 has no adjusted axle, so it shows "---" in Black rather than the values
            // carried over from axle 1.
            Assert.Equal(new object[] { "(+0.8)", "---", "Black" }, new[] { "PrevCamberLeft", "CamberLeft", "CamberLeftColor" }.Select(c => rows[1][c]));
        }
    }

    public class WheelAlignmentReportAdjustedOnlyForAxle2Tests : WheelAlignmentOrder
    {
        public WheelAlignmentReportAdjustedOnlyForAxle2Tests() : base(adjustedAxles: new[] { 2 }) { }

        [Fact]
        public void AFirstAxleWithoutAdjustedAxle_IsReportedWithNoAdjustedValues()
        {
            DataRow[] rows = Rows(Update("CALVENIA.WindowsWheelAligmentReport"));
            // The same holds when the axle without an adjusted copy is the first one.
            Assert.Equal(new object[] { "(+0.8)", "---", "Black" }, new[] { "PrevCamberLeft", "CamberLeft", "CamberLeftColor" }.Select(c => rows[0][c]));
            Assert.Equal(new object[] { "+0.2", "Lime" }, new[] { "CamberLeft", "CamberLeftColor" }.Select(c => rows[1][c]));
        }
    }

    public class WheelAlignmentReportIndependentAxleFirstTests : WheelAlignmentOrder
    {
        public WheelAlignmentReportIndependentAxleFirstTests() : base(axleTypes: new[] { 4, 0 }) { }

        [Fact]
        public void ASteeringAxleAfterAnIndependentAxle_GetsTheSteeringPictureSize()
        {
            DataRow[] rows = Rows(Update("CALVENIA.WindowsWheelAligmentReport"));
            // The steering axle gets the taller 548 x 337 picture even when it follows an
            // independent axle.
            Assert.Equal(new Size(548, 337), Picture(rows[0]["AxleImage"]));
            Assert.Equal(new Size(548, 290), Picture(rows[1]["AxleImage"]));
        }
    }
}
