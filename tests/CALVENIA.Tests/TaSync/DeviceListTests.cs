using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins;
using CALVENIA.TAsync;
using Xunit;

namespace CALVENIA.Tests.TaSync
{
    /// <summary>
    /// TA sync loaded as HomeBase loads it (002's plug-in manager from the built assembly), given
    /// a host with the data layer over the order DataSet and the resource service, and shown in a panel of a window.
    /// </summary>
    internal sealed class LoadedTAsync : IDisposable
    {
        /// <summary>
        /// Rows added here reach the plug-in through the default data layer's InternalOrderDataSet.
        /// </summary>
        public readonly CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject Orders = new CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject();
        public readonly IPluginClient Plugin;
        public Fake Resources;
        public readonly Form Window = new Form();

        public LoadedTAsync(IDataLayer data = null, params object[] moreServices)
        {
            // Services are given as name and value pairs, and moreServices adds more pairs. The
            // resource fake is kept so that tests can raise LanguageChanged.
            var services = Fake.Of<IServiceManager>(new object[] { nameof(IResourceService), Fake.Of<IResourceService>(out Resources) }.Concat(moreServices).ToArray());
            // The default data layer exposes the Orders DataSet and a fake ISynchronizations.
            data = data ?? Fake.Of<IDataLayer>("HomeBaseData", Fake.Of<IHomeBaseData>("InternalOrderDataSet", Orders), "Synchronizations", Fake.Of<CALVENIA.HomeBase.cs.ISynchronizations>());

            var manager = new PluginManager();
            // The file is loaded by the general IPlugin type, but the plug-in is taken as an
            // IPluginClient.
            manager.LoadFromFile(Path.Combine(Path.GetDirectoryName(typeof(LoadedTAsync).Assembly.Location), "CALVENIA.TAsync.dll"), typeof(CALVENIA.Interfaces.IPlugin));
            Plugin = (IPluginClient)manager.GetPluginsOfType(typeof(IPluginClient), false)[0];
            // The host is set before Initialize, as HomeBase does.
            Plugin.Host = Fake.Of<IPluginHost>("DataLayer", data, "ServiceManager", services, "MainWindow", Window);
            Plugin.Initialize();
            Plugin.SetLogger(null);

            // as FormMain.CreatePluginPanel
            var panel = new Panel { Dock = DockStyle.Fill };
            Window.Controls.Add(panel);
            Window.Show();
            Plugin.Graphic.PluginControl.Parent = panel;
            Plugin.Graphic.PluginControl.Dock = DockStyle.Fill;
            // The first view is shown so that its controls can be found.
            Plugin.SetView(Plugin.PluginViews[0]);
        }

        /// <summary>
        /// Searches every nested control and takes the first match. It throws
        /// IndexOutOfRangeException when no control has that name.
        /// </summary>
        public T Find<T>(string name) where T : Control => (T)Plugin.Graphic.PluginControl.Controls.Find(name, true)[0];

        public void Dispose()
        {
            // The plug-in is disposed before the window that holds its panel.
            Plugin.Dispose();
            Window.Dispose();
        }
    }

    // Windows Forms windows of several threads at once are not safe under Mono: these run on their own.
    [CollectionDefinition("TA plug-in windows", DisableParallelization = true)]
    public class PluginWindowsCollection { }

    /// <summary>
    /// This class shares the non-parallel collection, so it never runs while another window test
    /// runs.
    /// </summary>
    [Collection("TA plug-in windows")]
    public class DeviceListTests
    {
        [Fact]
        public void OrderLists_AreShown_FilteredAndSearched()
        {
            using (var ta = new LoadedTAsync())
            {
                // the handheld's answer to ORDI, as the stream manager parses it
                var info = new OrdersInfoData { Orders = new OrderCollection() };
                info.Orders.Add(new CALVENIA.TAsync.Order { DeviceOrderId = 1, OrderString = "W1", Status = 2, CustomerName = "Haulage", CreateTime = 132000000000000000 });
                info.Orders.Add(new CALVENIA.TAsync.Order { DeviceOrderId = 2, OrderString = "X2", Status = 0, CreateTime = 132000000000000000 });
                // The reply is turned into text and parsed back, so the list arrives as it would
                // from the device.
                string reply = new TruckAlignerMessageOrderInfoResponse { DeviceId = 10001, OrderData = info }.ToString();
                var tasync = (CALVENIA.TAsync.TAsync)ta.Plugin;
                tasync.UpdateDeviceData(((TruckAlignerMessageOrderInfoResponse)TruckAlignerMessageHelper.Deserialize(ref reply)).OrderData);

                var devices = ta.Find<ListView>("listViewDevice");
                // Sorted, because the test does not rely on the list's own order.
                Assert.Equal(new[] { "W1", "X2" }, devices.Items.Cast<ListViewItem>().Select(i => i.Text).OrderBy(t => t));
                // Sub-item 3 holds the customer name.
                Assert.Equal("Haulage", devices.Items.Cast<ListViewItem>().Single(i => i.Text == "W1").SubItems[3].Text);

                // Only W1, with Status 2, counts as closed. The list is rebuilt by the explicit
                // call that follows.
                ta.Find<ComboBox>("comboBoxDeviceOrderFilter").SelectedValue = OrderStatusFilterEnum.Closed;
                tasync.UpdateDeviceListView();
                Assert.Equal(new[] { "W1" }, devices.Items.Cast<ListViewItem>().Select(i => i.Text));
                ta.Find<ComboBox>("comboBoxDeviceOrderFilter").SelectedValue = OrderStatusFilterEnum.All;
                // The filter goes back to All so that only the search text decides what is shown.
                ta.Find<TextBox>("textBoxDeviceSearch").Text = "X";
                tasync.UpdateDeviceListView();
                Assert.Equal(new[] { "X2" }, devices.Items.Cast<ListViewItem>().Select(i => i.Text));

                // a second list from the device replaces the first
                info.Orders.RemoveAt(1);
                tasync.UpdateDeviceData(info);
                // The search is cleared, so what remains shows that the new list replaced the old
                // one rather than being added to it.
                ta.Find<TextBox>("textBoxDeviceSearch").Text = "";
                tasync.UpdateDeviceListView();
                Assert.Equal(new[] { "W1" }, devices.Items.Cast<ListViewItem>().Select(i => i.Text));

                // the computer's orders, from the host's order DataSet; a language change refreshes the list
                var customer = ta.Orders.Customers.AddCustomersRow("Haulage", "Ann", "Lee", "", "", "", "", "", "", "", "", "", "", "");
                var vehicle = ta.Orders.Vehicles.AddVehiclesRow(1, "ABC123", customer.CustomerId, "", false, "M", "X", new DateTime(2020, 1, 1), 1, "VIN");
                foreach (var (name, state) in new[] { ("A1", 2), ("B2", 0) })
                {
                    // Order A1 gets state 2 and order B2 gets state 0; only A1 passes the Closed
                    // filter below.
                    var order = ta.Orders.Orders.AddOrdersRow(customer.CustomerId, name, DateTime.Today, DateTime.Today, state, vehicle.VehicleId, "", 1, 0, 0, 1);
                    ta.Orders.OrderDetails.AddOrderDetailsRow(order.OrderId, 0m, 2, 0, 1, 1, DateTime.Now, DateTime.Now, "", "Wheel Alignment", 1);
                }
                var computer = ta.Find<ListView>("listViewComputer");
                ta.Find<ComboBox>("comboBoxComputerOrderFilter").SelectedValue = OrderStatusFilterEnum.Closed;
                // The computer list is rebuilt when LanguageChanged is raised, which is why the
                // test raises it after changing the filter.
                ta.Resources.Raise("LanguageChanged");
                var closed = Assert.Single(computer.Items.Cast<ListViewItem>());
                // On the computer list, sub-item 2 holds the licence number and sub-item 3 the
                // customer.
                Assert.Equal(new[] { "A1", "ABC123", "Haulage" }, new[] { closed.Text, closed.SubItems[2].Text, closed.SubItems[3].Text });
                ta.Find<ComboBox>("comboBoxComputerOrderFilter").SelectedValue = OrderStatusFilterEnum.All;
                ta.Find<TextBox>("textBoxComputerSearch").Text = "B";
                ta.Resources.Raise("LanguageChanged");
                Assert.Equal(new[] { "B2" }, computer.Items.Cast<ListViewItem>().Select(i => i.Text));
            }
        }

        [Fact]
        public void SearchText_WithABracket_FindsNoOrderInsteadOfFailing()
        {
            using (var ta = new LoadedTAsync())
            {
                var info = new OrdersInfoData { Orders = new OrderCollection() };
                info.Orders.Add(new CALVENIA.TAsync.Order { DeviceOrderId = 1, OrderString = "W1", Status = 2, CreateTime = 132000000000000000 });
                var tasync = (CALVENIA.TAsync.TAsync)ta.Plugin;
                tasync.UpdateDeviceData(info);
                // A bracket in the device search text must not make the filter throw; it just
                // matches no order.
                ta.Find<TextBox>("textBoxDeviceSearch").Text = "W[";
                tasync.UpdateDeviceListView();
                Assert.Empty(ta.Find<ListView>("listViewDevice").Items);

                var customer = ta.Orders.Customers.AddCustomersRow("Haulage", "Ann", "Lee", "", "", "", "", "", "", "", "", "", "", "");
                var vehicle = ta.Orders.Vehicles.AddVehiclesRow(1, "ABC123", customer.CustomerId, "", false, "M", "X", new DateTime(2020, 1, 1), 1, "VIN");
                var order = ta.Orders.Orders.AddOrdersRow(customer.CustomerId, "A1", DateTime.Today, DateTime.Today, 0, vehicle.VehicleId, "", 1, 0, 0, 1);
                ta.Orders.OrderDetails.AddOrderDetailsRow(order.OrderId, 0m, 2, 0, 1, 1, DateTime.Now, DateTime.Now, "", "Wheel Alignment", 1);
                // The same rule applies to the computer search, which is refreshed by the
                // LanguageChanged raise.
                ta.Find<TextBox>("textBoxComputerSearch").Text = "A[";
                ta.Resources.Raise("LanguageChanged");
                Assert.Empty(ta.Find<ListView>("listViewComputer").Items);
            }
        }
    }
}
