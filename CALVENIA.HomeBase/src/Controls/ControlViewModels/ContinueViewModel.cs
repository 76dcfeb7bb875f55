/*
 * Builds the start screen's plugin tiles and makes sure an order is current before they are shown.
 * The constructor reads configuration, commands and the translation object from the service
 * registry, then runs LoadData before LoadPlugins; that order matters because LoadPlugins reads
 * CurrentOrderItem to decide whether the tiles are enabled. LoadData selects the order with the
 * highest OrderId whose OrderState is not 4, but only when nothing is current yet. Each tile that
 * passes the license checks gets the shared plugin command, an icon converted to WPF, and its
 * plugin's tile color.
 */
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Utils;
using CALVENIA.Plugins;
using System.Collections.ObjectModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Interop;
using System.Windows.Media;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    public class ContinueViewModel
    {
        private IOrderSubject _orderSubject;
        public object Language { get; set; }
        public ObservableCollection<StartScreenPlugin> PluginTiles { get; set; }
        public ICommandManager Commands { get; set; }
        public string Brand { get; set; }
        private IHomeBaseConfiguration Configuration { get; set; }

        public ContinueViewModel()
        {
            Configuration = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;
            Brand = Configuration.Brand.ToLower();
            PluginTiles = new ObservableCollection<StartScreenPlugin>();
            Commands = ServiceManager.Services.Service<ICommandService>().CmdMgr;
            Language = ServiceManager.Services.Service<ILanguageService>().Translate;
            LoadData();
            LoadPlugins();
        }

        public void LoadData()
        {
            _orderSubject = ServiceManager.Services.Service<ICommandService>().OrderSubject;
            if (_orderSubject.CurrentOrderItem == null)
            {
                // Rows are sorted ascending by OrderId, so the last row has the largest id; for
                // ids 3, 7 and 12 the index is 2 and order 12 becomes current.
                DataRow[] rows = _orderSubject.dsOrders.Orders.Select("OrderState <> 4", "OrderId", DataViewRowState.CurrentRows);
                int index = rows.Length - 1;
                // With no matching rows the index is -1, and this guard keeps it from being used.
                if (rows.Length > 0)
                {
                    DataRow row = rows[index];
                    // The chosen OrderId, as a string, is passed to CurrentOrderView.Find, and the
                    // entry at that position becomes the current order item.
                    _orderSubject.CurrentOrderItem = _orderSubject.CurrentOrderView[_orderSubject.CurrentOrderView.Find(row["OrderId"].ToString())];
                }
            }
        }

        private void LoadPlugins()
        {
            PluginCollection pcol = ServiceManager.Services.Service<IPluginService>().GetPluginsOfType(typeof(IPluginClient), false);
            ICommand refStartPlugCMD = ServiceManager.Services.Service<ICommandService>().CmdMgr.CommandPlugin;
            // Checked once, before the loop, so every tile gets the same Enabled value: tiles are
            // disabled when no order is current.
            bool isEnabled = true;
            IOrderSubject os = ServiceManager.Services.Service<ICommandService>().OrderSubject;
            if (os.CurrentOrderItem == null)
            {
                isEnabled = false;
            }
            foreach (IPluginClient pc in pcol)
            {
                foreach (IPluginView pv in pc.PluginViews)
                {
                    if (!LicenseManager.IsFunctionalityEnabled(pc, pv.Functionality, false))
                    {
                        continue;
                    }
                    // A null result from the demo check counts as not a demo; demo views are
                    // skipped only when the configuration asks to hide them.
                    if (LicenseManager.IsDemoFunctionality(pc, pv.Functionality, false).GetValueOrDefault() && Configuration.HideDemoPlugins)
                    {
                        continue;
                    }
                    StartScreenPlugin item = new StartScreenPlugin()
                    {
                        Caption = pv.Caption,
                        PluginViewChangeModel = new PluginViewChangeModel(pc, pv),
                        Start = refStartPlugCMD,
                        Enabled = isEnabled
                    };
                    // GetHbitmap creates a GDI bitmap handle; wrapping it in a using block
                    // releases it once the WPF image has been built from it.
                    using (SafeHBitmapHandle hBitmap = new SafeHBitmapHandle(pv.Image.GetHbitmap(), true))
                    {
                        item.Icon = Imaging.CreateBitmapSourceFromHBitmap(
                        hBitmap.DangerousGetHandle(),
                        System.IntPtr.Zero,
                        new System.Windows.Int32Rect(0, 0, pv.Image.Width, pv.Image.Height),
                        System.Windows.Media.Imaging.BitmapSizeOptions.FromWidthAndHeight(pv.Image.Width, pv.Image.Height));
                    }
                    // Copies each channel, alpha included, from the plugin's System.Drawing color
                    // into a WPF brush.
                    item.Color = new SolidColorBrush(System.Windows.Media.Color.FromArgb(pc.TileColor.A, pc.TileColor.R, pc.TileColor.G, pc.TileColor.B));
                    PluginTiles.Add(item);
                }
            }
        }
    }
}
