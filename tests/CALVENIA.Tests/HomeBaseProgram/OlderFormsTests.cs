using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using CALVENIA.HomeBase;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Logging;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Views;
using CALVENIA.HomeBase.Utils;
using CALVENIA.Tests.HomeBaseDs;
using CALVENIA.Math;
using CALVENIA.Utilities;
using Calvenia.Windows.Forms;
using Xunit;

namespace CALVENIA.Tests.HomeBaseProgram
{
    /// <summary>
    /// The older Windows Forms screens without the database. Those deriving from FormBase look up the resource
    /// service in ServiceManager.Services when they load, which Mono cannot build (see ServiceTests): they are not
    /// shown, and their handlers run as the window would call them.
    /// </summary>
    [Collection("HomeBase windows")]
    public class OlderFormsTests
    {
        /// <summary>
        /// Pumps messages for about 200 ms so posted work, such as a rearranged list, has run.
        /// </summary>
        private static void Pump()
        {
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>
        /// Searches nested controls and takes the first match; a missing name throws.
        /// </summary>
        private static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        /// <summary>
        /// Runs a private handler with the form as sender and empty event args.
        /// </summary>
        internal static void Do(Control form, string handler) =>
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });

        [Fact]
        public void TyreSizes_RearrangedListIsSaved_AndTheChosenSizeGivesTheWheelDiameter()
        {
            // The form reads and writes the tyre list at the path it fixes beside the program.
            string file = Application.StartupPath + "\\TireSize.xml";
            string before = File.Exists(file) ? File.ReadAllText(file) : null;
            // Three tyres, A, B and C, with diameters 1000, 1100 and 1200.
            File.WriteAllText(file, "<tiredata>" + string.Concat(new[] { "A", "B", "C" }.Select((n, i) =>
                "<tire><tiresize>" + n + "</tiresize><overalldiameter>" + (1000 + 100 * i) + "</overalldiameter><loadedradius>480</loadedradius></tire>")) + "</tiredata>");
            try
            {
                using (var form = new FormRearrangeTireSize())
                {
                    form.Show();
                    Control list = Find<Panel>(form, "panelTireList");
                    // The first row cannot move up. Moving it down gives B, A, C, which buttonAdd
                    // saves before closing with OK.
                    Assert.False(Find<Button>(list.Controls[0], "buttonUp").Enabled);
                    Find<Button>(list.Controls[0], "buttonDown").PerformClick();
                    Pump();
                    Find<Button>(form, "buttonAdd").PerformClick();
                    Assert.Equal(DialogResult.OK, form.DialogResult);
                }
                Assert.Equal(new[] { "B", "A", "C" }, XDocument.Parse(File.ReadAllText(file)).Descendants("tiresize").Select(e => e.Value));

                using (var form = new FormTireSize())
                {
                    form.Show();
                    // Index 0 is now B, so the wheel diameter is B's 1100.
                    Find<ComboBox>(form, "comboBoxTruck").SelectedIndex = 0;
                    Find<Button>(form, "buttonOK").PerformClick();
                    Assert.Equal(1100, form.WheelDiameter);
                }
            }
            finally
            {
                if (before == null) File.Delete(file); else File.WriteAllText(file, before);
            }
        }

        [Fact]
        public void AxleAngles_SavesTheLimitsOnlyWhenEachMaximumLiesAboveItsMinimum()
        {
            var axle = new AxleType();
            using (var form = new FormAxleAngles())
            {
                // LoadAxleType first sets the display units from the configuration service, which Mono cannot build.
                typeof(FormAxleAngles).GetField("axleType", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, axle);
                AngleBox min = Find<AngleBox>(form, "angleBoxCasterLeftMin"), max = Find<AngleBox>(form, "angleBoxCasterLeftMax");
                min.AngleValue = Angle.FromDegrees(3);
                max.AngleValue = Angle.FromDegrees(2);
                // With the maximum below the minimum the dialog stays open and nothing is written:
                // CasterLeftMin keeps -100000.
                Do(form, "btnOk_Click");
                Assert.Equal((DialogResult.None, -100000d), (form.DialogResult, axle.CasterLeftMin));
                max.AngleValue = Angle.FromDegrees(4);
                Do(form, "btnOk_Click");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // The limits are stored in millimetres per metre; converted back and rounded to 6
            // places they give 3 and 4 degrees.
            Assert.Equal((3d, 4d), (System.Math.Round(Angle.FromMillimetersPerMeter(axle.CasterLeftMin).Degrees, 6), System.Math.Round(Angle.FromMillimetersPerMeter(axle.CasterLeftMax).Degrees, 6)));
        }

        [Fact]
        public void UnitsViewOfTheNavigator_AppliesTheChosenToeUnit()
        {
            // This is the real configuration, so the toe unit is put back and written in the
            // finally block.
            var service = new ConfigurationService();
            service.InitializeService();
            AngleUnit before = service.HomeBaseConfiguration.UnitTOE;
            try
            {
                using (var view = new ViewConfigUnits { OrderSubject = new OrderSubject { CurrentLoggedInEmployee = new Employee { IsAdmin = true } } })
                {
                    // The view looks the service up in ServiceManager.Services, which Mono cannot build, unless it holds one.
                    foreach (var (field, value) in new (string, object)[] { ("_iconfigurationService", service), ("_iHomeBaseConfiguration", service.HomeBaseConfiguration) })
                        typeof(ViewConfigUnits).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, value);
                    view.Activate();
                    var toe = Find<ComboBox>(view, "comboBoxToe");
                    Assert.False(view.Changed);
                    // Picks the next unit and wraps past the last one; any change marks the view
                    // as changed.
                    toe.SelectedIndex = (toe.SelectedIndex + 1) % toe.Items.Count;
                    Assert.True(view.Changed);
                    Do(view, "buttonApplySettings_Click");
                    // Applying stores the combo's SelectedValue and clears Changed.
                    Assert.Equal((toe.SelectedValue, false), ((int)service.HomeBaseConfiguration.UnitTOE, view.Changed));
                }
            }
            finally
            {
                service.HomeBaseConfiguration.UnitTOE = before;
                service.Write();
            }
        }

        [Fact]
        public void SynchronizingViewOfTheNavigator_AppliesAChange_WhileTheStoredTransferStatusIsNotListed()
        {
            var service = new ConfigurationService();
            service.InitializeService();
            IHomeBaseConfiguration configuration = service.HomeBaseConfiguration;
            var before = (configuration.SyncAutoTransferStatus, configuration.SyncRemoveRecordsFromUnit);
            try
            {
                // All is stored but is not one of the view's choices. Applying another setting
                // must leave it as stored.
                configuration.SyncAutoTransferStatus = SyncAutoTransferStatusType.All;
                using (var view = new ViewConfigSynchronizing { OrderSubject = new OrderSubject { CurrentLoggedInEmployee = new Employee { IsAdmin = true } } })
                {
                    foreach (var (field, value) in new (string, object)[] { ("_iconfigurationService", service), ("_iHomeBaseConfiguration", configuration), ("_portManagerService", new CALVENIA.PortService.PortManagerService()) })
                        typeof(ViewConfigSynchronizing).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(view, value);
                    view.Activate();
                    var remove = Find<CheckBox>(view, "checkBoxSyncRemoveRecordsFromUnit");
                    remove.Checked = !remove.Checked;
                    Do(view, "buttonApplySettings_Click");
                    Assert.Equal((remove.Checked, SyncAutoTransferStatusType.All), (configuration.SyncRemoveRecordsFromUnit, configuration.SyncAutoTransferStatus));
                }
            }
            finally
            {
                (configuration.SyncAutoTransferStatus, configuration.SyncRemoveRecordsFromUnit) = before;
                service.Write();
            }
        }

        [Fact]
        public void FormMountScales_OffersReversedScalesOnlyForTrailersWithTheScalesOffTheVehicle()
        {
            using (var form = new FormMountScales())
            {
                // Visible stays false for controls on a form that is not shown, so the form must
                // be shown for these checks.
                form.Show();
                Control reverse = Find<CheckBox>(form, "checkBoxScaleReverse");
                // Type 3 with the scales off the vehicle shows the box. Scales on the vehicle, or
                // type 1, hide it.
                form.VehicleType = 3;
                Assert.True(reverse.Visible);
                form.ScalesAreMountOnVehicle = true;
                Assert.False(reverse.Visible);
                form.ScalesAreMountOnVehicle = false;
                form.VehicleType = 1;
                Assert.False(reverse.Visible);
            }
        }

        // ViewManager.ActivateView with a control: the view shown before is let go (disposed), not only taken off the panel.
        [Fact]
        public void ViewManager_ActivatingAControl_DisposesTheViewShownBefore()
        {
            using (var panel = new Panel())
            {
                var manager = new ViewManager { MainPanel = panel };
                var first = new ViewBase();
                var second = new ViewBase();
                // Activating the second view disposes the first and leaves only the second on the
                // panel.
                manager.ActivateView(first);
                manager.ActivateView(second);
                Assert.Equal((true, false), (first.IsDisposed, second.IsDisposed));
                Assert.Same(second, panel.Controls.Cast<Control>().Single());
            }
        }
    }

    /// <summary>
    /// The older FormBase dialogs on the SQLite data, through the order subject as FormMain_Load sets it up. They are
    /// not shown (see above): their Load and button handlers run as the window would call them.
    /// </summary>
    public class OlderFormsOnDataTests : SqliteDatabaseTest
    {
        readonly OrderSubject _os;

        public OlderFormsOnDataTests() => _os = ScreenDataTests.LoadedOrderSubject();

        T Open<T>(T form, string load) where T : FormBase
        {
            form.OrderSubject = _os;
            OlderFormsTests.Do(form, load);
            return form;
        }

        /// <summary>
        /// Sets the text of the first nested control with that name.
        /// </summary>
        static void Type(Form form, string box, string text) => form.Controls.Find(box, true)[0].Text = text;

        /// <summary>
        /// The order string and state come from the state: 1 is offered for offline work, 4 is not.
        /// </summary>
        int NewOrder(int state) => _os.Orders.Add(new Order { OrderStr = "A" + state, Comments = "", EmployeeId = 1, CustomerId = 1, VehicleId = 1, OrderState = state, OrderDate = DateTime.Today, ChangeDate = DateTime.Today });

        [Fact]
        public void OrderDetailNew_AddsTheTaskToTheCurrentOrder()
        {
            _os.CurrentOrderId = NewOrder(0);
            using (var form = Open(new FormOrderDetailNew(), "FormOrderDetailNew_Load"))
            {
                Type(form, "textBoxTitle", "Wheels");
                OlderFormsTests.Do(form, "buttonOK_Click");
            }
            OrderDetail detail = new OrderDetails().FindByOrder(_os.CurrentOrderId).Single();
            Assert.Equal(("Wheels", 1), (detail.Title, detail.EmployeeId));
        }

        [Fact]
        public void CustomerAndVehicleSearchFindTheirRow_AndEmployeeEditSaves()
        {
            _os.Customers.Add("Bolt", "Bo", "Berg", "", "Side 2", "Oslo", "", "2000", "", "", "", "", "", "");
            _os.Customers.Add("Acme", "Ann", "Lind", "", "Main 1", "Lyon", "", "1000", "", "", "", "", "", "");
            using (var form = Open(new FormCustomerSearch(), "FormCustomerSearch_Load"))
            {
                // The partial city "yon" matches only Lyon, so Acme is chosen although Bolt was
                // added first.
                Type(form, "_txtCity", "yon");
                OlderFormsTests.Do(form, "buttonSearch_Click");
                OlderFormsTests.Do(form, "buttonOK_Click");
                Assert.Equal("Acme", _os.Customers.Find(form.SelectedId).CompanyName);
            }

            // Through 035 (OrderSubject's IVehicles.Add holds a WPF message box, which Mono cannot compile), then refilled.
            new Vehicles().Add(1, "XYZ9", 1, "", false, "Scania", "R", DateTime.Today, 1, "");
            int truck = new Vehicles().Add(1, "ABC123", 1, "", false, "Volvo", "FH", DateTime.Today, 1, "");
            new Vehicles().Fill(_os.dsOrders);
            using (var form = Open(new FormVehicleSearch(), "FormVehicleSearch_Load"))
            {
                // "ab" matches ABC123 regardless of case, and not XYZ9.
                Type(form, "_txtRegNumber", "ab");
                OlderFormsTests.Do(form, "buttonSearch_Click");
                OlderFormsTests.Do(form, "buttonOK_Click");
                Assert.Equal(truck, form.SelectedId);
            }

            int id = _os.Employees.Add("JONES", "Jo", 3, "", "", false);
            // The edit form works on the current employee item; the checks below show it is the
            // employee just added.
            _os.CurrentEmployeeItem = _os.CurrentEmployeeView[0];
            using (var form = Open(new FormEmployeeEdit(), "FormEditEmployee_Load"))
            {
                // The user name is trimmed and upper-cased on save: " smith " becomes "SMITH".
                Type(form, "textBoxUserName", " smith ");
                // A non-numeric employee number is refused and nothing is saved, so the last name
                // is still JONES.
                Type(form, "textBoxEmployeeNumber", "x");
                OlderFormsTests.Do(form, "buttonOK_Click");
                Assert.Equal("JONES", new Employees(null).Find(id).LastName);
                Type(form, "textBoxEmployeeNumber", "7");
                OlderFormsTests.Do(form, "buttonOK_Click");
            }
            Employee saved = new Employees(null).Find(id);
            Assert.Equal(("SMITH", 7), (saved.LastName, saved.EmployeeNumber));
        }

        [Fact]
        public void LoginLetsTheEmployeeIn_AndOfflineSelectionOffersTheOpenOrders()
        {
            string salt = PasswordProtection.GetSalt();
            _os.Employees.Add("SMITH", "John", 7, PasswordProtection.HashString(salt + "secret"), salt, false);
            // A login writes the user settings file in the personal folder, so the file is kept
            // and put back afterwards.
            string settings = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CALVENIA homebase", "UserSettings.xml");
            string before = File.Exists(settings) ? File.ReadAllText(settings) : null;
            try
            {
                using (var form = new FormLogin { OrderSubject = _os })
                {
                    // The lower-case user name still matches SMITH.
                    Type(form, "textBoxUserName", "smith");
                    Type(form, "textBoxPassword", "secret");
                    OlderFormsTests.Do(form, "buttonOK_Click");
                    Assert.Equal((DialogResult.OK, "John"), (form.DialogResult, _os.CurrentLoggedInEmployee.FirstName));
                }
            }
            finally
            {
                if (before == null) File.Delete(settings); else File.WriteAllText(settings, before);
            }

            // Only the state-1 order is listed, so item 0 is that order.
            int open = NewOrder(1);
            NewOrder(4);
            using (var form = Open(new FormOfflineOrderSelection(), "FormOfflineOrderSelection_Load"))
            {
                var list = (CheckedListBox)form.Controls.Find("checkedListBoxOrders", true)[0];
                list.SetItemChecked(0, true);
                Assert.Equal(new[] { open }, form.SelectedOrders.Select(o => o.OrderId));
            }
        }
    }
}
