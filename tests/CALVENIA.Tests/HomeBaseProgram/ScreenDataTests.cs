using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Logging;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Utils;
using CALVENIA.Tests.HomeBaseDs;
using Xunit;
using DFrame = CALVENIA.HomeBase.Data.FrameType;

namespace CALVENIA.Tests.HomeBaseProgram
{
    /// <summary>
    /// The data the WPF screens write, through the order subject as FormMain_Load sets it up: the screens' own
    /// classes reach ServiceManager.Services (which Mono cannot build, see ServiceTests), so each test makes the
    /// order subject calls the screen makes.
    /// </summary>
    public class ScreenDataTests : SqliteDatabaseTest
    {
        readonly OrderSubject _os;

        public ScreenDataTests() => _os = LoadedOrderSubject();

        /// <summary>The order subject as FormMain_Load sets it up over the database: commands given, data loaded.</summary>
        internal static OrderSubject LoadedOrderSubject()
        {
            var orderSubject = new OrderSubject { Parent = new Form() };
            orderSubject.SetLogger(new RotatingLog("DatabaseLog", false));
            orderSubject.Initialize();
            foreach (var property in typeof(ICommandManager).GetProperties())
                if (property.PropertyType == typeof(ICommand) && property.CanWrite)
                    property.SetValue(orderSubject.CmdMgr, new Command(s => { }, property.Name));
            orderSubject.GetOrders(true);
            orderSubject.GetAllOrderDetails(true);
            orderSubject.GetLookUpTables(true);
            orderSubject.GetCriterias(true);
            return orderSubject;
        }

        // WPFNewOrder.SaveData: a typed customer, a chosen vehicle, then the order and its task, which become current.
        // (A typed vehicle goes through IVehicles.Add, whose error path shows a WPF MessageBox: Mono cannot compile it.)
        [Fact]
        public void NewOrderWizard_AddsCustomerVehicleOrderAndTask_AndMakesThemCurrent()
        {
            int customer = _os.Customers.Add("Acme", "", "", "", "", "", "", "", "", "", "", "", "", "");
            int vehicle = 1;
            int order = _os.Orders.Add(customer, " A7 ", DateTime.Now, DateTime.Now, (int)OrderStateTypes.Open, vehicle, "", 1, 100, 0, 1);
            int detail = _os.OrderDetails.Add(new OrderDetail { OrderId = order, WorkType = 2, VehicleCriteriaId = 1, EmployeeId = 1, StartDate = DateTime.Now, EndDate = DateTime.Now, Comment = "", Title = "Wheel Alignment(x)", PriorityId = 1, SoftwareVersion = "", PluginTitle = "", ReferenceType = ReferenceType.Frame, TireDesignation = "" });
            _os.CurrentOrderDetailItem = _os.CurrentOrderDetailView.FindRows(detail)[0];

            Assert.Equal(order, _os.CurrentOrderId);
            Order saved = _os.Orders.Find(order);
            Assert.Equal(("A7", customer, vehicle), (saved.OrderStr, saved.CustomerId, saved.VehicleId));
            Assert.Equal(order, new CALVENIA.HomeBase.ds.OrderDetails().FindByOrder(order).Single().OrderId);
        }

        // The camera aligner's axle (MeasureAxle over FindAxles, saved by SaveAxle): the steering wheel angle and the
        // parallelism reach the database and are read back.
        [Fact]
        public void SavedAxle_KeepsItsSteeringWheelAndParallelism()
        {
            int order = _os.Orders.Add(new Order { OrderStr = "S1", Comments = "", EmployeeId = 1, CustomerId = 1, VehicleId = 1, OrderDate = DateTime.Today, ChangeDate = DateTime.Today });
            int detail = _os.OrderDetails.Add(new OrderDetail { OrderId = order, WorkType = 2, VehicleCriteriaId = 1, EmployeeId = 1, StartDate = DateTime.Now, EndDate = DateTime.Now, Comment = "", Title = "", PriorityId = 1, SoftwareVersion = "", PluginTitle = "", ReferenceType = ReferenceType.Frame, TireDesignation = "" });
            int frame = _os.Frames.Add(new Frame { OrderDetailId = detail, FrameNumber = 1 });
            _os.Axles.Add(frame, 1, 0, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, -100000, true, -100000, -100000);
            Axle axle = _os.Axles.FindAxles(frame).Single();
            axle.SteeringWheel = 3141.59;
            axle.Parallelism = 1.5;
            _os.SaveAxle(axle);

            Axle stored = new CALVENIA.HomeBase.ds.Axles().Find(axle.AxleId), read = _os.Axles.FindAxles(frame).Single();
            Assert.Equal((3141.59, 1.5, 3141.59, 1.5), (stored.SteeringWheel, stored.Parallelism, read.SteeringWheel, read.Parallelism));
        }

        // The navigator's delete (ViewWPFOrderViewModel.DeleteOrder): first to the deleted orders, then away.
        [Fact]
        public void NavigatorDelete_MovesTheOrderToTheDeletedOrders_AndASecondDeleteRemovesIt()
        {
            int order = _os.Orders.Add(new Order { OrderStr = "B1", Comments = "", EmployeeId = 1, CustomerId = 1, VehicleId = 1, OrderDate = DateTime.Today, ChangeDate = DateTime.Today });
            _os.CurrentOrderId = order;
            _os.DeleteCurrentOrderItem();
            Assert.Equal((int)OrderStateTypes.Deleted, _os.Orders.Find(order).OrderState);
            _os.CurrentOrderId = order;
            _os.DeleteCurrentOrderItem();
            Assert.Null(_os.dsOrders.Orders.FindByOrderId(order));
        }

        // DefinitionFrameConfigurationViewModel.Save: each frame component's distance becomes a frame member of the vehicle.
        [Fact]
        public void FrameDefinition_FrameMembersAreSavedToTheDatabase()
        {
            _os.FrameMembers.Add(1, 1234.5);
            Assert.Contains(new CALVENIA.HomeBase.ds.FrameMembers().FindByVehicleCriteria(1), m => m.Distance == 1234.5);
        }

        // WPFOrderComments: shown with the current order's comments, hidden writes them back.
        [Fact]
        public void OrderComments_AreWrittenBackToTheCurrentOrder()
        {
            int order = _os.Orders.Add(new Order { OrderStr = "C1", Comments = "old", EmployeeId = 1, CustomerId = 1, VehicleId = 1, OrderDate = DateTime.Today, ChangeDate = DateTime.Today });
            Order current = _os.Orders.Find(_os.CurrentOrderId);
            current.Comments = "new";
            _os.Orders.Update(current);
            _os.GetOrders(true);
            Assert.Equal("new", _os.Orders.Find(order).Comments);
        }

        // Definitions: an axle configuration file in Configurations\ is read and written as a copy. (Writing one goes
        // through AxleConfiguration.Save, whose error path shows a WPF MessageBox: Mono cannot compile it.)
        [Fact]
        public void AxleDefinition_IsReadFromItsFile_AndCopied()
        {
            string folder = Path.Combine(Path.GetTempPath(), "hb-defs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "Configurations"));
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = folder;
            try
            {
                var config = new AxleConfiguration { Name = "Rear", Frames = new List<DFrame> { new DFrame { Axles = new List<AxleType> { new AxleType { Type = 0 }, new AxleType { Type = 2, Driven = true } } } } };
                var serializer = new XmlSerializer(typeof(AxleConfiguration), new[] { typeof(AxleType), typeof(DFrame) });
                using (var writer = File.CreateText(Path.Combine("Configurations", "Rear.xml")))
                    serializer.Serialize(writer, config);
                _os.CurrentXmlVehicleCriteriaName = "Rear";
                _os.CopyVehicleConfiguration();

                Assert.Equal(new[] { "Rear(1).xml", "Rear.xml" }, Directory.GetFiles("Configurations").Select(Path.GetFileName).OrderBy(n => n));
                using (var reader = new StreamReader(Path.Combine("Configurations", "Rear(1).xml")))
                {
                    var copy = (AxleConfiguration)serializer.Deserialize(reader);
                    Assert.Equal("Rear(1)", copy.Name);
                    Assert.Equal(new[] { 0, 2 }, copy.Frames.Single().Axles.Select(a => a.Type));
                }
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
                Directory.Delete(folder, true);
            }
        }
    }

    [Collection("HomeBase windows")]
    public class ScreenServiceTests
    {
        // Settings: the tabs edit the configuration, hiding the screen writes it (WPFSettings.OnHideSettings);
        // Read gives back what was written.
        [Fact]
        public void Settings_WrittenValuesStay_AndUnwrittenEditsAreDropped()
        {
            var service = new ConfigurationService();
            IHomeBaseConfiguration config = service.HomeBaseConfiguration;
            bool adas = config.Equipment.ADAS;
            try
            {
                config.Equipment.ADAS = !adas;
                service.Write();
                config.Equipment.ADAS = adas;
                service.Read();
                Assert.Equal(!adas, config.Equipment.ADAS);
            }
            finally
            {
                config.Equipment.ADAS = adas;
                service.Write();
            }
        }

        // Help: a bookmark names the page; the page of one kind of bookmark comes back after another kind was set.
        [Fact]
        public void HelpBookmarks_NameThePage_AndAreRestoredPerKind()
        {
            var help = new CALVENIA.HomeBase.Services.Help.HelpService();
            help.SetBookmark(HomebaseBookMark.Navigator_Customer);
            help.SetBookmark(SettingsBookMark.CamAligner_WorkFlow);
            Assert.Equal("settings-workflow", help.Bookmark);
            help.RestoreBookmark<HomebaseBookMark>();
            Assert.Equal("navigator-customer", help.Bookmark);
        }
    }
}
