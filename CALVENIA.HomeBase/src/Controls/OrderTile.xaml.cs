/*
 * Shows a summary of the current order on a tile: the order string, the customer's company name,
 * the employee's first name and the vehicle details, all read from the order subject's data set.
 * The constructor gets the order subject and the language service from the service manager before
 * InitializeComponent runs. Loading subscribes to the subject's position-changed event and then
 * fills the labels. Each later position change refills them through UpdateView, and unloading
 * removes the handler. UpdateView finds the related customer, vehicle and employee rows by the ids
 * on the current order row, and blanks every label whose row is missing.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for OrderTile.xaml
    /// </summary>
    public partial class OrderTile : UserControl
    {
        /// <summary>
        /// Starts at -1; UpdateView skips its refresh whenever the current order id equals this
        /// value.
        /// </summary>
        private int _loadedOrderId = -1;
        readonly private IOrderSubject _orderSubject;
        readonly private ILanguageService _languageService;
        public OrderTile()
        {
            _orderSubject = ServiceManager.Services.Service<ICommandService>().OrderSubject;
            _languageService = ServiceManager.Services.Service<ILanguageService>();
            // Bindings against this control's DataContext find the language service's Translate
            // object under the name Language; it is set before InitializeComponent builds the XAML
            // content.
            DataContext = new { Language = _languageService.Translate };
            InitializeComponent();
        }

        /// <summary>
        /// To update var changed View
        /// </summary>
        private void UpdateView()
        {
            if (_orderSubject.CurrentOrderItem == null) return;                                                         // *** Exit if there is no order ***

            if (_orderSubject.CurrentOrderId == _loadedOrderId) return;                                                 // *** Exit if this order is loaded ***

            Axles.OrderId = _orderSubject.CurrentOrderId;                                                               // *** OrderId to Axles User control ***

            // A DBNull foreign key gives an empty array and no query is run; otherwise Select
            // filters the table's current rows by the id, e.g. a CustomerId of 17 becomes the
            // filter "CustomerId=17", and only the first match is used below.
            DataRow[] drCustomers = _orderSubject.CurrentOrderItem["CustomerId"] is DBNull ? new DataRow[0] : _orderSubject.dsOrders.Customers.Select("CustomerId=" + _orderSubject.CurrentOrderItem["CustomerId"], "", DataViewRowState.CurrentRows);
            DataRow[] drVehicles = _orderSubject.CurrentOrderItem["VehicleId"] is DBNull ? new DataRow[0] : _orderSubject.dsOrders.Vehicles.Select("VehicleId=" + _orderSubject.CurrentOrderItem["VehicleId"], "", DataViewRowState.CurrentRows);
            DataRow[] drEmployee = _orderSubject.CurrentOrderItem["EmployeeId"] is DBNull ? new DataRow[0] : _orderSubject.dsOrders.Employees.Select("EmployeeId=" + _orderSubject.CurrentOrderItem["EmployeeId"], "", DataViewRowState.CurrentRows);

            #region Order Data

            labelDataOrderStr.Content = _orderSubject.CurrentOrderItem["OrderStr"].ToString();
            labelDataCustomer.Content = drCustomers.Length == 0 ? "" : drCustomers[0]["CompanyName"].ToString();
            labelDataEmployee.Content = drEmployee.Length == 0 ? "" : drEmployee[0]["FirstName"].ToString();

            #region Vehicle Data
            if (drVehicles.Length == 0)
            {
                labelDataVehicle.Content = string.Empty;
                labelDataManufacturer.Content = string.Empty;
                labelDataModel.Content = string.Empty;
                labelDataModelYear.Content = string.Empty;
                labelVehicleType.Content = string.Empty;
            }
            else
            {
                labelDataVehicle.Content = drVehicles[0]["RegNumber"].ToString();
                labelDataManufacturer.Content = drVehicles[0]["Manufacturer"].ToString();
                labelDataModel.Content = drVehicles[0]["Model"].ToString();
                // The model year is shown only if the stored value parses as a date whose year is
                // not 1901; for example 2015-06-01 shows as "2015", while unparsable text or year
                // 1901 shows an empty label.
                labelDataModelYear.Content = DateTime.TryParse(drVehicles[0]["ModelYear"].ToString(), out DateTime dtModelYear) && dtModelYear.Year != 1901 ? dtModelYear.ToString("yyyy") : String.Empty;

                // The VehicleType column value is unboxed straight to VehicleTypes, so it must
                // hold that enum or its underlying integer type.
                labelVehicleType.Content = VehicleTypeString((VehicleTypes)drVehicles[0]["VehicleType"]);
            }
            #endregion

            #endregion
        }

        private void OrderSubject_OnOrderPositionChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            #region Subscribe to OrderSubject events

            if (_orderSubject != null)
            {
                _orderSubject.OnOrderPositionChanged += OrderSubject_OnOrderPositionChanged;
            }

            #endregion

            // The handler is attached even in the designer, but there UpdateView is skipped so no
            // order data is read.
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            UpdateView();
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e)
        {
            #region Unsubscribe to OrderSubject events

            if (_orderSubject != null)
            {
                // Removing the handler ends the subject's reference to this tile through the
                // event, so an unloaded tile no longer refreshes on position changes.
                _orderSubject.OnOrderPositionChanged -= OrderSubject_OnOrderPositionChanged;
            }

            #endregion
        }

        /// <summary>
        /// Any other value gives an empty string.
        /// </summary>
        private string VehicleTypeString(VehicleTypes type)
        {
            var services = _languageService.Translate;

            // Seven vehicle types map to their translated names on the Translate object.
            switch (type)
            {
                case VehicleTypes.Bus:
                    return services.Bus;
                case VehicleTypes.Truck:
                    return services.Truck;
                case VehicleTypes.Trailer:
                    return services.Trailer;
                case VehicleTypes.SemiTrailer:
                    return services.SemiTrailer;
                case VehicleTypes.Articulated:
                    return services.Articulated;
                case VehicleTypes.CombinedVehicle:
                    return services.Combined_Vehicle;
                case VehicleTypes.Van:
                    return services.Van;
                default:
                    return "";
            }
        }
    }
}
