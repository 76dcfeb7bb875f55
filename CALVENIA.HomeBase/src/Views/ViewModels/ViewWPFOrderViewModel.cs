/*
 * Shows the order currently selected in a shared order subject and lets the user view, edit, save,
 * delete, restore, print and continue it. LoadData copies the subject's current order row into
 * bindable properties, along with its matching Vehicles and VehiclesCriteria rows. Most setters
 * then mark the data as changed and record validation errors. Save and the RestoreOrder setter
 * build an Order from those properties and write it through IOrders.Update. Position and data
 * events from the subject trigger reloads, and error changes enable or disable saving. The
 * constructor attaches these handlers and UnBindEvents detaches them, so the two must be paired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Services;
using Command = CALVENIA.WPFUtilities.Command;
using MessageBox = CALVENIA.WPFUtilities.MessageBox;
using DatabaseSettings = CALVENIA.HomeBase.ds.DatabaseSettings;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.WPFUtilities;
using CALVENIA.Utilities;

namespace CALVENIA.HomeBase.Views.ViewModels
{
    /// <summary>
    /// Validation errors are kept per property name through AddError and RemoveError, and HasErrors
    /// is the gate that Save, RestoreOrder and the Save command all check.
    /// </summary>
    internal class ViewWPFOrderViewModel : ViewWPFBase, INotifyDataErrorInfo
    {

        #region Fields
        
        /// <summary>
        /// The translation object is dynamic, so every text such as Language.Warning is resolved at
        /// run time, and a misspelled member name fails only when that line runs.
        /// </summary>
        public dynamic Language => this._languageService.Translate;
        /// <summary>
        /// A value of -1 means no order has been loaded, and both Save and RestoreOrder refuse to
        /// write while it holds that value.
        /// </summary>
        private int _orderId = -1;
        /// <summary>
        /// Most setters raise this dirty flag, including when LoadData and LoadNewData fill them,
        /// so both loaders clear it as their last step.
        /// </summary>
        private bool _hasDataChanged = false;
        /// <summary>
        /// Holds 0 for the default tiles, 1 for the edit tiles and 2 for the restore tiles, as
        /// chosen by the three Set...Tiles helpers.
        /// </summary>
        private int _tileSet;
        private bool _edit = false;
        /// <summary>
        /// This flag is true only while its setter is running, because the setter resets it to
        /// false before returning.
        /// </summary>
        private bool _restoreOrder = false;
        private int _mileage = 0;
        private readonly ILanguageService _languageService = ServiceManager.Services.Service<ILanguageService>();
        #region OrderDetails
        private string _orderNumber = String.Empty;
        private string _vin = String.Empty;
        private string _registration = String.Empty;
        private int _vehicleType = -1;
        private string _name = String.Empty;
        private string _comments = String.Empty;
        private string _method = String.Empty;
        private string _specification = String.Empty;
        private string _orderDate = String.Empty;
        private string _orderChangeDate = String.Empty;
        #endregion
        /// <summary>
        /// These start as an empty list and a blank employee, so bindings have objects before the
        /// first load; the customer fields below start null instead.
        /// </summary>
        private IEnumerable<Employee> _employees = new List<Employee>();
        private Employee _employee = new Employee();

        private IEnumerable<Customer> _customers;
        private Customer _selectedCustomer;

        private int _orderState = 0;
        /// <summary>
        /// The view manager is used only by ContinueOrder, and it stays null when the parameterless
        /// constructor is used.
        /// </summary>
        private ViewManager _centerViewManager;
        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor for ORderViewModel
        /// </summary>
        public ViewWPFOrderViewModel() : base(null)
        {
            // No commands or event handlers are created on this path, and orderSubject is null, so
            // only TileSet and the field defaults are set up.
            this.TileSet = 0;
        }

        /// <summary>
        /// Constructor for OrderViewModel used when the user has a OrderSubject.
        /// </summary>
        /// <param name="orderSubject">OrderSubject</param>
        public ViewWPFOrderViewModel(OrderSubject orderSubject, ViewMode viewMode, ViewManager centerViewManager) : base(orderSubject)
        {
            // The commands are created before LoadData runs, because LoadData and the error
            // handler set IsEnabled on them.
            this.CommandEdit = new Command(() => { this.Edit = true; }, true);
            this.CommandDelete = new Command(this.DeleteOrder, true);
            this.CommandNew = new Command(this.NewOrder, true);
            this.CommandSave = new Command(this.Save, true);
            this.CommandCancel = new Command(this.Cancel, true);
            // Print starts disabled, and LoadData then enables it whenever the subject reports
            // that a wheel alignment measurement exists.
            this.CommandPrint = new Command(this.Print, false);
            // HasValidOrder is read here and again on every load.
            this.CommandContinueOrder = new Command(this.ContinueOrder, this.HasValidOrder);
            // This command only raises the flag; the RestoreOrder setter does the actual write.
            this.CommandRestoreOrder = new Command(() => { this.RestoreOrder = true; }, true);

            this._centerViewManager = centerViewManager;

            // While these subscriptions exist the subject holds a reference to this view model and
            // keeps reloading it, so UnBindEvents has to remove them.
            orderSubject.OnOrderPositionChanged += this.OrderSubject_OnOrderPositionChanged;
            orderSubject.OnOrderDataChanged += this.OrderSubject_OnOrderDataChanged;

            this.ErrorsChanged += this.ViewWPFOrderViewModel_ErrorsChanged;
#pragma warning disable 612
            // In restore mode TileSet becomes 2 before LoadData runs. LoadData sets Edit to false,
            // but _edit is already false, so the setter returns early and the restore tiles stay.
            if (viewMode == ViewMode.RestoreView)
            {
                this.SetRestoreOrderTiles();
            }
            else
            {
                this.SetDefaultTiles();
            }
#pragma warning restore 612

            this.LoadData();
        }
        #endregion

        #region Properties
        /// <summary>
        /// This checks the CurrentOrder object, not CurrentOrderItem, which most of the other
        /// methods test.
        /// </summary>
        private bool HasValidOrder
        {
            get
            {
                return this.orderSubject.CurrentOrder != null;
            }
        }
        /// <summary>
        /// Each time the error set changes, Save is enabled only while no property has an error.
        /// For example, an order number of 41 characters disables Save until it is shortened.
        /// </summary>
        private void ViewWPFOrderViewModel_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            this.CommandSave.IsEnabled = !this.HasErrors;
        }

        /// <summary>
        /// Shows the default tiles, which the Edit setter also selects when edit mode ends.
        /// </summary>
        private void SetDefaultTiles()
        {
            this.TileSet = 0;
        }

        private void SetRestoreOrderTiles()
        {
            this.TileSet = 2;
        }

        private void SetEditTiles()
        {
            this.TileSet = 1;
        }

        /// <summary>
        /// Starts a new order
        /// </summary>
        private void NewOrder()
        {
            // When there is no subject nothing happens. The new order itself is created by the
            // subject's command manager, not by this view model.
            this.orderSubject?.CmdMgr.CommandOrderNew.Execute(this);
        }

        /// <summary>
        /// If the changed data belongs to the order already shown, only the fields that can change
        /// in place are refreshed, which keeps the selections and vehicle data. Otherwise the full
        /// load runs.
        /// </summary>
        private void OrderSubject_OnOrderDataChanged(object sender, EventArgs e)
        {
            if (this.OrderId == this.orderSubject.CurrentOrderId)
            {
                this.LoadNewData();
            }
            else
            {
                this.LoadData();
            }
        }

        /// <summary>
        /// Refreshes only the order number, comments, change date and state, then clears the dirty
        /// flag that those setters have just raised.
        /// </summary>
        private void LoadNewData()
        {
            this.OrderNumber = this.orderSubject.CurrentOrderItem["OrderStr"].ToString();
            this.Comments = this.orderSubject.CurrentOrderItem["Comments"].ToString();
            // A ChangeDate equal to DateTime.MinValue is treated as no recorded change, so the
            // order date is shown in its place.
            this.OrderChangeDate = this.orderSubject.Orders.Find(this.orderSubject.CurrentOrder.OrderId).ChangeDate == DateTime.MinValue ? this.orderSubject.CurrentOrder.OrderDate.ToString() : this.orderSubject.Orders.Find(this.orderSubject.CurrentOrder.OrderId).ChangeDate.ToString();
            // This unboxing cast needs the column to hold an Int32 exactly, whereas LoadData
            // converts the same column with Convert.ToInt32.
            this.OrderState = (int) this.orderSubject.CurrentOrderItem["OrderState"];
            this._hasDataChanged = false;
        }
        /// <summary>
        /// When a new order is selected or changed this function update the data with the nes data
        /// </summary>
        private void OrderSubject_OnOrderPositionChanged(object sender, EventArgs e)
        {
            this.LoadData();
        }

        /// <summary>
        /// Pending edits are offered for saving first, then every display field is filled from the
        /// current order row. The command states are updated at the end whether or not an order
        /// exists.
        /// </summary>
        private void LoadData()
        {
            // Check if data needs to be saved, and if possible save it.
            if (this._hasDataChanged)
            {
                // The prompt can call Save, and this must happen before the fields below are
                // overwritten, so that Save writes the user's values and not the newly loaded
                // ones.
                this.WarnUserAbortChanges();
            }
            // check to see there is any current order
            if (this.orderSubject.CurrentOrderItem != null)
            {
                this.UpdateCommandsBasedOnLoggedInEmployee();
                // Set-up variables and properties
                this.OrderId = Convert.ToInt32(this.orderSubject.CurrentOrderItem["OrderId"]);
                // The source column is spelled "Milage".
                this.Mileage = Convert.ToInt32(this.orderSubject.CurrentOrderItem["Milage"]);
                this.Employees = this.orderSubject.Employees.GetAll();
                // This is a linear scan in which the last matching employee wins. If none matches,
                // SelectedEmployee keeps its previous value.
                foreach (var f in this.Employees)
                {
                    if (f.EmployeeId == Convert.ToInt32(this.orderSubject.CurrentOrderItem["EmployeeId"]))
                    {
                        this.SelectedEmployee = f;
                    }
                }

                // Customers are matched the same way. If none matches, SelectedCustomer keeps its
                // previous value, which may still be null.
                this.Customers = this.orderSubject.Customers.GetAll();
                foreach (var c in this.Customers)
                {
                    if (c.CustomerId == Convert.ToInt32(this.orderSubject.CurrentOrderItem["CustomerId"]))
                    {
                        this.SelectedCustomer = c;
                    }
                }

                // A DBNull vehicle id gives an empty array. Otherwise the id is concatenated into
                // a DataTable.Select filter, for example "VehicleId = 17". When no row matches,
                // VIN, type and registration keep their previous values.
                DataRow[] rows = this.orderSubject.CurrentOrderItem["VehicleId"] is DBNull ? new DataRow[0] : ((DataTable)this.orderSubject.dsOrders.Vehicles).Select("VehicleId = " + this.orderSubject.CurrentOrderItem["VehicleId"]);
                if (rows.Any())
                {
                    this.VIN = rows[0]["VIN"].ToString();
                    this.VehicleType = Convert.ToInt32(rows[0]["VehicleType"]);
                    this.Registration = rows[0]["RegNumber"].ToString();
                }

                // Specification is cleared on every load, so an order without a matching criteria
                // row shows it empty.
                this.Specification = "";
                // get the detail id
                if (this.orderSubject.CurrentOrderDetailItem != null)
                {
                    // When a criteria row is found, its VehicleType replaces the one taken from
                    // the vehicle row above.
                    DataRow[] rows2 = ((DataTable) this.orderSubject.dsOrders.VehiclesCriteria).Select("VehicleCriteriaId = " + this.orderSubject.CurrentOrderDetailItem["VehicleCriteriaId"]);
                    if (rows2.Any())
                    {
                        this.VehicleType = Convert.ToInt32(rows2[0]["VehicleType"]);
                        this.Specification = rows2[0]["Name"].ToString();
                    }
                }
                #region process method
                // The method text comes from the first order detail only.
                this.Method = MethodTranslation(this.orderSubject);
                #endregion
                this.OrderNumber = this.orderSubject.CurrentOrderItem["OrderStr"].ToString();
                this.Comments = this.orderSubject.CurrentOrderItem["Comments"].ToString();
                this.OrderDate = this.orderSubject.CurrentOrderItem["OrderDate"].ToString();
                this.OrderChangeDate = this.orderSubject.Orders.Find(this.orderSubject.CurrentOrder.OrderId).ChangeDate == DateTime.MinValue ? this.orderSubject.CurrentOrder.OrderDate.ToString() : this.orderSubject.Orders.Find(this.orderSubject.CurrentOrder.OrderId).ChangeDate.ToString();
                this.OrderState = Convert.ToInt32(this.orderSubject.CurrentOrderItem["OrderState"]);
                // Clearing the flag here means a freshly loaded order does not count as edited.
                // Setting Edit to false leaves edit mode and so restores the default tiles.
                this._hasDataChanged = false;
                this.Edit = false;
            }
            else
            {
                // With no current order, only edit and delete are disabled, and the fields keep
                // the last order's values.
                this.CommandEdit.IsEnabled = false;
                this.CommandDelete.IsEnabled = false;
            }

            // These two command states are refreshed whether or not an order is present.
            this.CommandPrint.IsEnabled = this.orderSubject.MeasurementWheelAlignementExist;
            this.CommandContinueOrder.IsEnabled = this.HasValidOrder;
        }
        /// <summary>
        /// pops up a dialog asking the user if he really wants to abort the changes made
        /// </summary>
        private void WarnUserAbortChanges()
        {
            // The question is asked only when there are no validation errors and the data has
            // changed. Yes saves. Any other answer, or any validation error, writes nothing, and
            // edit mode ends in every case.
            if (!this.HasErrors)
            {
                if (this._hasDataChanged)
                {
                    string message = this.Language.Warning;
                    object title = this.Language.WarningAbortChanges;
                    string yes = this.Language.Yes;
                    string no = this.Language.No;
                    MessageBox msgBox = new MessageBox(message, title, yes, no);
                    // The dialog is modal against the parent window's handle, so the code waits
                    // here for the answer.
                    msgBox.ShowModalDialog(this.orderSubject.Parent.Handle);
                    if (msgBox.Result == MessageBoxResult.Yes)
                    {
                        this.Save();
                    }
                }
            }

            this.Edit = false;
        }

        /// <summary>
        /// Converts the method to a Translatable method
        /// </summary>
        /// <param name="ordersubject">OrderSubject</param>
        /// <returns>Translatabke method</returns>
        private string MethodTranslation(OrderSubject ordersubject)
        {
            // Only the first detail of the current order is used, and an order with no details
            // gives an empty method.
            OrderDetail[] item = ordersubject.OrderDetails.FindByOrder(ordersubject.CurrentOrderId);
            if (item.Length == 0)
            {
                return "";
            }

            return ReportHelper.MethodTranslation(item[0], this.Language);
        }

        /// <summary>
        /// Asks user if he really wants to delete the current order.
        /// </summary>
        private void DeleteOrder()
        {
            // Without a current order the delete does nothing. Otherwise the user must confirm,
            // and the order string is inserted into the dialog title.
            if (this.orderSubject.CurrentOrderItem == null)
            {
                return;
            }
            string message = this.Language.DeleteOrder;
            object title = String.Format(this.Language.Dialog_OrderDelete, this.orderSubject.CurrentOrderItem["OrderStr"].ToString());
            string yes = this.Language.DialogFormDBConnectButtonOK;
            string no = this.Language.DialogFormDBConnectButtonCancel;
            MessageBox msgBox = new MessageBox(message, title, yes, no);
            msgBox.ShowModalDialog(this.orderSubject.Parent.Handle);
            if (msgBox.Result == MessageBoxResult.Yes)
            {
                // The subject deletes the row, and this method does not reload the fields itself.
                this.orderSubject.DeleteCurrentOrderItem();
            }
        }

        #region Common

        #region Order Data

        /// <summary>
        /// Tileset currently shown.
        /// </summary>
        public int TileSet
        {
            get { return this._tileSet; }

            // PropertyChanged is raised only when the tile set actually changes.
            set
            {
                if (this._tileSet == value)
                {
                    return;
                }

                this._tileSet = value;
                OnPropertyChanged("TileSet");
            }
        }

        /// <summary>
        /// Current shown Order.
        /// </summary>
        /// <remarks>For use with datagrid</remarks>
        public int OrderId
        {
            get
            {
                return this._orderId;
            }

            // Unlike most setters here, this one raises PropertyChanged even when the value is
            // unchanged, and it does not mark the data as changed.
            set
            {
                this._orderId = value;
                OnPropertyChanged("OrderId");
            }
        }

        /// <summary>
        /// Edit mode
        /// </summary>
        public bool Edit
        {
            get
            {
                return this._edit;
            }

            // A real change switches between the edit tiles (1) and the default tiles (0). For
            // example, entering and then leaving edit mode from the restore view ends on tile set
            // 0, not 2.
            set
            {
                if (this._edit == value)
                {
                    return;
                }

                this._edit = value;
                if (this._edit)
                {
                    this.SetEditTiles();
                }
                else
                {
                    this.SetDefaultTiles();
                }
                OnPropertyChanged("Edit");
            }
        }

        /// <summary>
        /// Sets the current order to be a valid order.
        /// </summary>
        /// <value>True or False</value>
        public bool RestoreOrder
        {
            get
            {
                return this._restoreOrder;
            }
            // This setter is a one-shot trigger. Setting true writes the order with state 0 and
            // the current time as its change date, then resets the field without raising
            // PropertyChanged. Setting false does nothing. With validation errors, nothing is
            // written and the default tiles are shown.
            set
            {
                if (this._restoreOrder == value)
                {
                    return;
                }

                this._restoreOrder = value;
                if (!this._restoreOrder)
                {
                    return;
                }

                if (!this.HasErrors)
                {
                    if (this.orderSubject.CurrentOrderItem != null && this.OrderId != -1)
                    {
                        IOrders orders = this.orderSubject;

                        this._hasDataChanged = false;

                        // Mileage is read from the order row rather than from the Mileage
                        // property. The MSSQL branch copies Milage2 and VehicleId2 from the row,
                        // while the other branch passes 0 for both.
                        if (DatabaseSettings.MSSQL)
                        {
                            orders.Update(new Order(this.OrderId, this.SelectedCustomer.CustomerId, this.OrderNumber, this.orderSubject.CurrentOrder.OrderDate, DateTime.Now, 0, Convert.ToInt32(this.orderSubject.CurrentOrderItem["VehicleId"]), this.Comments, this.SelectedEmployee.EmployeeId, Convert.ToInt32(this.orderSubject.CurrentOrderItem["Milage"]), Convert.ToInt32(this.orderSubject.CurrentOrderItem["Milage2"]), Convert.ToInt32(this.orderSubject.CurrentOrderItem["VehicleId2"])));
                        }
                        else
                        {
                            orders.Update(new Order(this.OrderId, this.SelectedCustomer.CustomerId, this.OrderNumber, this.orderSubject.CurrentOrder.OrderDate, DateTime.Now, 0, Convert.ToInt32(this.orderSubject.CurrentOrderItem["VehicleId"]), this.Comments, this.SelectedEmployee.EmployeeId, Convert.ToInt32(this.orderSubject.CurrentOrderItem["Milage"]), 0, 0));
                        }
                    }
                }
                else
                {
                    this.SetDefaultTiles();
                }
                this._restoreOrder = false;
            }
        }

        public string OrderNumber
        {
            get { return this._orderNumber; }

            set
            {
                // The value is trimmed before both the comparison and the store, so "  A12  " is
                // stored as "A12". A null value throws on Trim.
                if (this._orderNumber == value.Trim())
                {
                    return;
                }

                this._orderNumber = value.Trim();
                // Both rules are checked on every change, and an invalid value is still stored and
                // marked as changed. The error set disables saving until it is corrected.
                if (String.IsNullOrEmpty(this._orderNumber))
                {
                    this.AddError("OrderNumber", this.Language.WarningEmptyValue);
                }
                else
                {
                    this.RemoveError("OrderNumber", this.Language.WarningEmptyValue);
                }

                //RESTRICTION orders OrderNumber 40
                if (this._orderNumber.Length > 40)
                {
                    this.AddError("OrderNumber", String.Format(this.Language.WarningInputValueTooLong, 40));
                }
                else
                {
                    this.RemoveError("OrderNumber", String.Format(this.Language.WarningInputValueTooLong, 40));
                }
                this._hasDataChanged = true;
                OnPropertyChanged("OrderNumber");
            }
        }

        public int Mileage
        {
            get { return this._mileage; }
            set
            {
                if (this._mileage == value)
                {
                    return;
                }

                this._mileage = value;
                this._hasDataChanged = true;
                OnPropertyChanged("Mileage");
            }
        }

        public string VIN
        {
            get { return this._vin; }

            set
            {
                // The comparison uses the trimmed value, but the value stored is the one given,
                // spaces included.
                if (this._vin == value.Trim())
                {
                    return;
                }

                this._vin = value;
                this._hasDataChanged = true;
                OnPropertyChanged("VIN");
            }
        }
        public string Registration
        {
            get { return this._registration; }

            set
            {
                if (this._registration == value.Trim())
                {
                    return;
                }

                this._registration = value;
                this._hasDataChanged = true;
                OnPropertyChanged("Registration");
            }
        }
        public int VehicleType
        {
            get { return this._vehicleType; }
            set
            {
                if (this._vehicleType == value)
                {
                    return;
                }
                this._vehicleType = value;
                this._hasDataChanged = true;
                OnPropertyChanged("VehicleType");
            }
        }

        /// <summary>
        /// Comments are trimmed like the order number and are limited to 1000 characters, but they
        /// may be empty.
        /// </summary>
        public string Comments
        {
            get { return this._comments; }

            set
            {
                if (this._comments == value.Trim())
                {
                    return;
                }

                this._comments = value.Trim();
                //RESTRICTION orders Comments 1000
                if (this._comments.Length > 1000)
                {
                    this.AddError("Comments", String.Format(this.Language.WarningInputValueTooLong, 1000));
                }
                else
                {
                    this.RemoveError("Comments", String.Format(this.Language.WarningInputValueTooLong, 1000));
                }
                this._hasDataChanged = true;
                OnPropertyChanged("Comments");
            }
        }

        public string Method
        {
            get { return this._method; }

            // Method, Specification, VIN, Registration and VehicleType all mark the data as
            // changed, but Save writes none of them into the Order.
            set
            {
                if (this._method == value.Trim())
                {
                    return;
                }

                this._method = value.Trim();
                this._hasDataChanged = true;
                OnPropertyChanged("Method");
            }
        }

        public string Specification
        {
            get { return this._specification; }
            set
            {
                if (this._specification == value.Trim())
                {
                    return;
                }

                this._specification = value.Trim();
                this._hasDataChanged = true;
                OnPropertyChanged("Specification");
            }
        }
        /// <summary>
        /// The order date and change date are for display only and do not mark the data as changed.
        /// Save takes the order date from CurrentOrder instead.
        /// </summary>
        public string OrderDate
        {
            get
            {
                return this._orderDate;
            }
            set
            {
                this._orderDate = value;
                OnPropertyChanged("OrderDate");
            }
        }
        public string OrderChangeDate
        {
            get
            {
                return this._orderChangeDate;
            }
            set
            {
                this._orderChangeDate = value;
                OnPropertyChanged("OrderChangeDate");
            }
        }

        #endregion

        #region Commands
        
        public Command CommandNew
        {
            get;
            internal set;
        }
        public Command CommandSave
        {
            get;
            internal set;
        }
        public Command CommandCancel
        {
            get;
            internal set;
        }

        /// <summary>
        /// These three commands have no setter and are assigned only in the constructor.
        /// </summary>
        public Command CommandPrint
        {
            get;
        }
        public Command CommandContinueOrder
        {
            get;
        }
        public Command CommandRestoreOrder
        {
            get;
        }
        #endregion

        public IEnumerable<Employee> Employees
        {
            get
            {
                return this._employees;
            }
            // Replacing the list raises PropertyChanged but does not mark the data as changed,
            // whereas changing the selection below does.
            private set
            {
                if (Equals(this._employees, value))
                {
                    return;
                }

                this._employees = value;
                OnPropertyChanged("Employees");
            }
        }
        public Employee SelectedEmployee
        {
            get
            {
                return this._employee;
            }

            // Save reads EmployeeId from this selection, so the selection decides which employee
            // is written.
            set
            {
                if (this._employee == value)
                {
                    return;
                }

                this._employee = value;

                this._hasDataChanged = true;

                OnPropertyChanged("SelectedEmployee");
            }
        }

        public IEnumerable<Customer> Customers
        {
            get
            {
                return this._customers;
            }
            private set
            {
                if (Equals(this._customers, value))
                {
                    return;
                }

                this._customers = value;
                OnPropertyChanged("Customers");
            }
        }
        public Customer SelectedCustomer
        {
            get
            {
                return this._selectedCustomer;
            }

            set
            {
                if (this._selectedCustomer == value)
                {
                    return;
                }

                this._selectedCustomer = value;

                this._hasDataChanged = true;

                OnPropertyChanged("SelectedCustomer");
            }
        }

        /// <summary>
        /// The order state is included in Save; RestoreOrder ignores it and writes 0.
        /// </summary>
        public int OrderState
        {
            get
            {
                return this._orderState;
            }
            set
            {
                if (this._orderState == value)
                {
                    return;
                }

                this._orderState = value;
                this._hasDataChanged = true;
                OnPropertyChanged("OrderState");
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Cancel editing
        /// </summary>
        private void Cancel()
        {
            // If nothing has changed, edit mode simply ends. Otherwise Yes clears the flag first,
            // so that LoadData does not prompt again, then reloads the stored values and leaves
            // edit mode. No stays in edit mode with the edits kept.
            string message = this.Language.Warning;
            object title = this.Language.WarningUnsavedValues;
            string yes = this.Language.Yes;
            string no = this.Language.No;
            MessageBox msgBox = new MessageBox(message, title, yes, no);
            if (this._hasDataChanged)
            {
                msgBox.ShowModalDialog(this.orderSubject.Parent.Handle);
                if (msgBox.Result == MessageBoxResult.Yes)
                {
                    this._hasDataChanged = false;
                    this.LoadData();
                    this.Edit = false;
                }
            }
            else
            {
                this.Edit = false;
            }
        }

        /// <summary>
        /// Save the order
        /// </summary>
        private void Save()
        {
            // Nothing is written while any validation error exists or while no order is loaded.
            if (this.HasErrors)
            {
                return;
            }

            if (this.orderSubject.CurrentOrderItem == null || this.OrderId == -1)
            {
                return;
            }

            IOrders orders = this.orderSubject;

            // The flag is cleared before writing, so if Update throws, the edits are no longer
            // marked as pending.
            this._hasDataChanged = false;

            // The order date is kept and the change date becomes DateTime.Now. The MSSQL branch
            // copies Milage2 and VehicleId2 from the row, while the other branch passes 0 and 1.
            if (DatabaseSettings.MSSQL)
            {
                orders.Update(
                new Order(this.OrderId, 
                this.SelectedCustomer.CustomerId, 
                this.OrderNumber, 
                this.orderSubject.CurrentOrder.OrderDate, 
                DateTime.Now, 
                this.OrderState, 
                Convert.ToInt32(this.orderSubject.CurrentOrderItem["VehicleId"]), 
                this.Comments, 
                this.SelectedEmployee.EmployeeId, 
                this.Mileage, 
                Convert.ToInt32(this.orderSubject.CurrentOrderItem["Milage2"]), 
                Convert.ToInt32(this.orderSubject.CurrentOrderItem["VehicleId2"])));
            }
            else
            {
                orders.Update(
                new Order(this.OrderId, 
                this.SelectedCustomer.CustomerId, 
                this.OrderNumber, 
                this.orderSubject.CurrentOrder.OrderDate, 
                DateTime.Now, 
                this.OrderState, 
                Convert.ToInt32(this.orderSubject.CurrentOrderItem["VehicleId"]), 
                this.Comments, 
                this.SelectedEmployee.EmployeeId, 
                this.Mileage, 
                0, 
                1));
            }

            // Edit mode ends only after a write. Both early returns above leave the view in its
            // current mode.
            this.Edit = false;
        }

        /// <summary>
        /// Print the current order
        /// </summary>
        private void Print()
        {
            // Pending edits are offered for saving first, which also ends edit mode, and then the
            // report view is opened through the command manager.
            if (this._hasDataChanged)
            {
                this.WarnUserAbortChanges();
            }

            this.orderSubject.CmdMgr.CmdExecute(this, "View.Report");
        }
        private void ContinueOrder()
        {
#pragma warning disable 612
            // This switches the central view to "ChoosePlugin", and the command is enabled only
            // while the subject has a current order.
            this._centerViewManager.ActivateView("ChoosePlugin", ViewMode.None);
#pragma warning restore 612
        }
        
        /// <summary>
        /// Unbind events created in this viewmodel
        /// </summary>
        internal void UnBindEvents()
        {
            // Detaches the three handlers attached in the constructor. Without this, the subject
            // keeps this view model alive and keeps reloading it on every order change.
            this.orderSubject.OnOrderPositionChanged -= OrderSubject_OnOrderPositionChanged;

            this.orderSubject.OnOrderDataChanged -= this.OrderSubject_OnOrderDataChanged;
            this.ErrorsChanged -= this.ViewWPFOrderViewModel_ErrorsChanged;
        }
        #endregion

        #endregion
    }
}
