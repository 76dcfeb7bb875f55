/*
 * View model for the start screen. It reads the brand (lower-cased), the command manager and the
 * translation object from the service registry. When no order is current, the constructor makes
 * the order with the highest OrderId whose OrderState is not 4 the current one.
 */
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Utils;
using System.Data;

namespace CALVENIA.HomeBase.Controls.ControlViewModels
{
    public class StartScreenViewModel
    {
        private IOrderSubject _orderSubject;
        public object Language { get; set; }
        public ICommandManager Commands { get; set; }
        public string Brand { get; set; }
        private IHomeBaseConfiguration Configuration { get; set; }

        public StartScreenViewModel()
        {
            Configuration = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration;
            Brand = Configuration.Brand.ToLower();
            Commands = ServiceManager.Services.Service<ICommandService>().CmdMgr;
            Language = ServiceManager.Services.Service<ILanguageService>().Translate;
            LoadData();
        }

        public void LoadData()
        {
            _orderSubject = ServiceManager.Services.Service<ICommandService>().OrderSubject;
            if (_orderSubject.CurrentOrderItem == null)
            {
                // The filtered rows are sorted by OrderId, so the last row is the newest id; if no
                // rows match, nothing is changed.
                DataRow[] rows = _orderSubject.dsOrders.Orders.Select("OrderState <> 4", "OrderId", DataViewRowState.CurrentRows);
                int index = rows.Length - 1;
                if (rows.Length > 0)
                {
                    DataRow row = rows[index];
                    // The OrderId string is looked up with CurrentOrderView.Find, and that
                    // position's entry becomes the current order.
                    _orderSubject.CurrentOrderItem = _orderSubject.CurrentOrderView[_orderSubject.CurrentOrderView.Find(row["OrderId"].ToString())];
                }
            }
        }
    }
}
