/*
 * Backs a WPF order view: it copies the order selected in an OrderSubject, along with its vehicle
 * row, vehicle-criteria row, employee and customer lists, into bindable properties, and writes
 * edits back as a new Order through IOrders.Update. The subject's position and data events trigger
 * reloads. A dirty flag, _hasDataChanged, is raised by most setters and cleared at the end of
 * every load and save, and it decides whether the user is asked before edits are lost. TileSet
 * switches the layout among default (0), edit (1) and restore (2), following Edit and the view
 * mode. Length and emptiness errors on OrderNumber and Comments block saving, and UnBindEvents
 * undoes the subscriptions made by the three-argument constructor.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.WPFUtilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using MessageBox = CALVENIA.WPFUtilities.MessageBox;

namespace CALVENIA.HomeBase.Views.ViewModels
{
    [SuppressMessage("ReSharper", "InconsistentNaming")]
    internal class ViewWPFOrderViewModel : ViewWPFBase, INotifyDataErrorInfo
    {
        /// <summary>
        /// Resolved once, when the instance is created, from the global service manager; Language
        /// below reads through it on every access.
        /// </summary>
        private readonly ILanguageService _languageService = ServiceManager.Services.Service<ILanguageService>();

        #region Binding Properties

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        /// <summary>
        /// Declared dynamic, so keys such as Language.Warning are bound at runtime and are not
        /// checked by the compiler.
        /// </summary>
        public dynamic Language => _languageService.Translate;

        /// <summary>
        /// -1 marks "no order loaded yet"; Save and RestoreOrder refuse to write while it is still
        /// -1.
        /// </summary>
        private int _orderId = -1;
        /// <summary>
        /// Dirty flag: set by the editable setters, cleared at the end of LoadData, LoadNewData and
        /// Save, and read by LoadData, Print and Cancel to decide whether to prompt.
        /// </summary>
        private bool _hasDataChanged;
        /// <summary>
        /// Layout selector bound by the view: 0 default, 1 edit, 2 restore, as set by the three
        /// Set...Tiles helpers.
        /// </summary>
        private int _tileSet;
        private bool _edit;
        private string _orderNumber = String.Empty;
        private int _mileage;
        private string _vin = String.Empty;
        private string _registration = String.Empty;
        private int _vehicleType = -1;
        private bool _restoreOrder;
        private string _name = String.Empty;
        private string _comments = String.Empty;
        private string _method = String.Empty;
        private string _specification = String.Empty;
        private string _orderDate = String.Empty;
        private string _orderChangeDate = String.Empty;
        private IEnumerable<Employee> _employees = new List<Employee>();
        private Employee _employee = new Employee();
        private IEnumerable<Customer> _customers;
        private Customer _selectedCustomer;
        private int _orderState;
        private ViewManager _centerViewManager;

        #endregion

        /// <summary>
        /// Contructor to call when we are in the aanmaak view (No properties are passed)
        /// </summary>
        public ViewWPFOrderViewModel() : base(null)
        {
            // Only the layout is set here; no commands are created, no subject events are
            // subscribed and no data is loaded.
            TileSet = 0;
        }

        /// <summary>
        /// Constructor to call when we have viewmode binding
        /// </summary>
        /// <param name="orderSubject"></param>
        /// <param name="viewMode"></param>
        /// <param name="centerViewManager"></param>
        public ViewWPFOrderViewModel(OrderSubject orderSubject, ViewMode viewMode, ViewManager centerViewManager) : base(orderSubject)
        {
            // Print starts disabled and ContinueOrder starts from HasValidOrder, but both are
            // recomputed at the end of LoadData, which runs below.
            CommandEdit = new Command(() => Edit = true, true);
            CommandDelete = new Command(DeleteOrder, true);
            CommandNew = new Command(NewOrder, true);
            CommandSave = new Command(Save, true);
            CommandCancel = new Command(Cancel, true);
            CommandPrint = new Command(Print, false);
            CommandContinueOrder = new Command(ContinueOrder, HasValidOrder);
            CommandRestoreOrder = new Command(() => RestoreOrder = true, true);
            _centerViewManager = centerViewManager;

            // These subscriptions keep this instance reachable from the subject until UnBindEvents
            // removes them.
            orderSubject.OnOrderPositionChanged += OrderSubject_OnOrderPositionChanged;
            orderSubject.OnOrderDataChanged += OrderSubject_OnOrderDataChanged;
            
            ErrorsChanged += ViewWPFOrderViewModel_ErrorsChanged;

            // The tiles are chosen before LoadData. LoadData's Edit = false is a no-op while Edit
            // is already false, so restore tiles (2) survive the first load.
            if (viewMode == ViewMode.RestoreView)
            {
                SetRestoreOrderTiles();
            } else
            {
                SetDefaultTiles();
            }
            
            LoadData();
        }

        /// <summary>
        /// The command receives this value when it is constructed and again on every load.
        /// </summary>
        private bool HasValidOrder => orderSubject.CurrentOrder != null;

        /// <summary>
        /// Keeps Save in step with validation: any ErrorsChanged raise enables Save only when no
        /// errors remain.
        /// </summary>
        private void ViewWPFOrderViewModel_ErrorsChanged(object sender, DataErrorsChangedEventArgs e)
        {
            CommandSave.IsEnabled = !HasErrors;
        }

        private void SetDefaultTiles()
        {
            TileSet = 0;
        }

        private void SetRestoreOrderTiles()
        {
            TileSet = 2;
        }

        private void SetEditTiles()
        {
            TileSet = 1;
        }
        
        public int TileSet
        {
            get => _tileSet;
            set
            {
                if (_tileSet == value) return;
                _tileSet = value;
                OnPropertyChanged(nameof(TileSet));
            }
        }

        private void NewOrder()
        {
            orderSubject?.CmdMgr.CommandOrderNew.Execute(this);
        }

        /// <summary>
        /// When the same order changed, only the fields the store can alter are refreshed, with no
        /// unsaved-changes prompt; any other order triggers the full reload.
        /// </summary>
        private void OrderSubject_OnOrderDataChanged(object sender, EventArgs e)
        {
            if (OrderId == orderSubject.CurrentOrderId)
            {
                LoadNewData();
            }
            else
            {
                LoadData();
            }
        }

        /// <summary>
        /// Refreshes order number, comments, change date and state without touching customer,
        /// employee or vehicle fields. Because those setters raise the dirty flag, it is cleared
        /// again at the end.
        /// </summary>
        private void LoadNewData()
        {
            OrderNumber = orderSubject.CurrentOrderItem["OrderStr"].ToString();
            Comments = orderSubject.CurrentOrderItem["Comments"].ToString();
            // A ChangeDate of DateTime.MinValue means the order was never changed, so the order
            // date is shown instead; otherwise the change date is shown.
            OrderChangeDate = orderSubject.Orders.Find(orderSubject.CurrentOrder.OrderId)
                                  .ChangeDate == DateTime.MinValue
                                  ? orderSubject.CurrentOrder.OrderDate.ToString()
                                  : orderSubject.Orders.Find(orderSubject.CurrentOrder.OrderId).ChangeDate.ToString();

            OrderState = (int)orderSubject.CurrentOrderItem["OrderState"];

            _hasDataChanged = false;
        }

        private void OrderSubject_OnOrderPositionChanged(object sender, EventArgs e)
        {
            LoadData();
        }

        /// <summary>
        /// Full reload of every bound field from the subject's current rows. Each setter it calls
        /// raises _hasDataChanged, so the flag is reset only after all fields are loaded.
        /// </summary>
        private void LoadData()
        {
            // Runs before any field is overwritten, so pending edits can still be saved.
            if (_hasDataChanged) WarnUserAbortChanges();

            // With no current order row, the fields keep their old values and only Edit and Delete
            // are disabled.
            if (orderSubject.CurrentOrderItem != null)
            {
                UpdateCommandsBasedOnLoggedInEmployee();

                OrderId = Convert.ToInt32(orderSubject.CurrentOrderItem["OrderId"]);
                Mileage = Convert.ToInt32(orderSubject.CurrentOrderItem["Milage"]);

                Employees = orderSubject.Employees.GetAll();
                // Scans every employee; the last one whose id matches wins. If none matches,
                // SelectedEmployee keeps its previous value. The customer loop below works the
                // same way.
                foreach (var employee in Employees)
                {
                    if (employee.EmployeeId == Convert.ToInt32(orderSubject.CurrentOrderItem["EmployeeId"]))
                    {
                        SelectedEmployee = employee;
                    }
                }

                Customers = orderSubject.Customers.GetAll();
                foreach (var customer in Customers)
                {
                    if (customer.CustomerId == Convert.ToInt32(orderSubject.CurrentOrderItem["CustomerId"]))
                    {
                        SelectedCustomer = customer;
                    }
                }
                
                // The vehicle id from the order row is inserted into a DataTable.Select filter.
                // With no matching row, VIN, type and registration keep their previous values.
                DataRow[] _dr = ((DataTable)orderSubject.dsOrders.Vehicles).Select($"VehicleId = {orderSubject.CurrentOrderItem["VehicleId"]}");
                if (_dr.Any())
                {
                    VIN = _dr[0]["VIN"].ToString();
                    VehicleType = Convert.ToInt32(_dr[0]["VehicleType"]);
                    Registration = _dr[0]["RegNumber"].ToString();
                }

                // Cleared first so an order without a matching criteria row shows an empty
                // specification rather than the previous order's.
                Specification = "";
                if (orderSubject.CurrentOrderDetailItem != null)
                {
                    DataRow[] _sub = ((DataTable)orderSubject.dsOrders.VehiclesCriteria).Select($"VehicleCriteriaId = {orderSubject.CurrentOrderDetailItem["VehicleCriteriaId"]}");
                    if (_sub.Any())
                    {
                        // The criteria row's vehicle type overrides the one read from the vehicle
                        // row above.
                        VehicleType = Convert.ToInt32(_sub[0]["VehicleType"]);
                        Specification = _sub[0]["Name"].ToString();
                    }
                }
                
                Method = MethodTranslation(orderSubject);

                OrderNumber = orderSubject.CurrentOrderItem["OrderStr"].ToString();
                Comments = orderSubject.CurrentOrderItem["Comments"].ToString();
                OrderDate = orderSubject.CurrentOrderItem["OrderDate"].ToString();
                OrderChangeDate = orderSubject.Orders.Find(orderSubject.CurrentOrder.OrderId)
                                      .ChangeDate == DateTime.MinValue
                                      ? orderSubject.CurrentOrder.OrderDate.ToString()
                                      : orderSubject.Orders.Find(orderSubject.CurrentOrder.OrderId).ChangeDate
                                          .ToString();

                OrderState = Convert.ToInt32(orderSubject.CurrentOrderItem["OrderState"]);

                _hasDataChanged = false;
                Edit = false;
            }
            else
            {
                // Print and ContinueOrder below are still updated in this case.
                CommandEdit.IsEnabled = false;
                CommandDelete.IsEnabled = false;
            }

            // Print is enabled only when the subject reports an existing wheel alignment
            // measurement.
            CommandPrint.IsEnabled = orderSubject.MeasurementWheelAlignementExist;
            CommandContinueOrder.IsEnabled = HasValidOrder;
        }

        /// <summary>
        /// Offers to save only when edits exist and pass validation. Yes calls Save; No, or any
        /// validation error, leaves the edits unsaved, and the caller's reload then overwrites
        /// them. Edit mode is always left afterwards.
        /// </summary>
        private void WarnUserAbortChanges()
        {
            if (!HasErrors && _hasDataChanged)
            {
                MessageBox message = new MessageBox(Language.Warning, Language.WarningAbortChanges,
                    Language.Yes, Language.No);
                message.ShowModalDialog(orderSubject.Parent.Handle);
                if (message.Result == MessageBoxResult.Yes)
                {
                    Save();
                }
            }

            Edit = false;
        }

        /// <summary>
        /// Builds the multi-line method description from the first order detail of the current
        /// order only, or returns "" when there are none.
        /// </summary>
        private string MethodTranslation(OrderSubject ordersubject)
        {
            OrderDetail[] d1 = ordersubject.OrderDetails.FindByOrder(ordersubject.CurrentOrderId);
            if (d1 == null || d1.Length == 0)
            {
                return "";
            }

            OrderDetail d = d1[0];
            System.Text.StringBuilder _methodStringBuilder = new System.Text.StringBuilder();

            // The first line is the plugin title, and the second is single- or double-sided
            // steerbox. Each true option flag adds one label line.
            _methodStringBuilder.AppendLine(d.PluginTitle);
            if (d.SinglesidedSteerbox)
                _methodStringBuilder.AppendLine($"{Language.CA_Setup_Tab_Control_Tab_SteerboxType_RadioButton_Singlesided}");
            else
                _methodStringBuilder.AppendLine($"{Language.CA_Setup_Tab_Control_Tab_SteerboxType_RadioButton_Doublesided}");
            if (d.UseFixedScales)
                _methodStringBuilder.AppendLine($"{Language.Label_FixedOrMobileScales}");
            if (d.UseCentreLineTool)
                _methodStringBuilder.AppendLine($"{Language.Label_MeasureOffset}");
            if (d.UseScalesOnVehicle)
                _methodStringBuilder.AppendLine($"{Language.Checkbox_ScalesAreMountedOnVehicle}");
            if (d.UseTrailerBar)
                _methodStringBuilder.AppendLine($"{Language.Label_UseTrailerBar}");
            // Both towbar flags append the same label, so when both are true the line appears
            // twice.
            if (d.UseTowbarToolFullTrailer)
                _methodStringBuilder.AppendLine($"{Language.Label_UseTowbarTool}");
            if (d.UseTowbarToolSemiTrailer)
                _methodStringBuilder.AppendLine($"{Language.Label_UseTowbarTool}");
            if (d.ScalesIsReverse)
                _methodStringBuilder.AppendLine($"{Language.Checkbox_ScalesAreReversed}");

            // NotSelected adds no reference line; each other type adds "Reference: <type>".
            switch (d.ReferenceType)
            {
                case OrderDetail.ReferenceTypes.Electronik:
                    _methodStringBuilder.AppendLine($"{Language.CA_Setup_Tab_Control_Tab_Reference}: " +
                                                    $"{Language.CA_ChooseVehicle_ComboBox_Control_ReferenceType_item_0}");
                    break;
                case OrderDetail.ReferenceTypes.Mechanical:
                    _methodStringBuilder.AppendLine($"{Language.CA_Setup_Tab_Control_Tab_Reference}: " +
                                                    $"{Language.CA_ChooseVehicle_ComboBox_Control_ReferenceType_item_1}");
                    break;
                case OrderDetail.ReferenceTypes.Geometric:
                    _methodStringBuilder.AppendLine($"{Language.CA_Setup_Tab_Control_Tab_Reference}: " +
                                                    $"{Language.Label_Geometric}");
                    break;
                case OrderDetail.ReferenceTypes.NotSelected:
                    // Do Nothing
                    break;
            }

            // AppendLine leaves a trailing newline. TrimEnd removes any trailing newline
            // characters, so a detail with a title and a double-sided steerbox yields exactly two
            // lines with no trailing break.
            return _methodStringBuilder.ToString().TrimEnd(Environment.NewLine.ToCharArray());
        }

        /// <summary>
        /// Asks for confirmation with the order string inserted in the message; only a Yes result
        /// deletes the current order row through the subject.
        /// </summary>
        private void DeleteOrder()
        {
            if (orderSubject.CurrentOrderItem == null) return;
            MessageBox message = new MessageBox(Language.DeleteOrder,
                string.Format(Language.Dialog_OrderDelete,
                    orderSubject.CurrentOrderItem["OrderStr"].ToString()),
                Language.DialogFormDBConnectButtonOK, Language.DialogFormDBConnectButtonCancel);
            message.ShowModalDialog(orderSubject.Parent.Handle);
            if (message.Result == MessageBoxResult.Yes)
            {
                orderSubject.DeleteCurrentOrderItem();
            }
        }
        /// <summary>
        /// No equality guard: every assignment raises PropertyChanged, even for an unchanged id.
        /// </summary>
        public int OrderId
        {
            get => _orderId;
            set
            {
                _orderId = value;
                OnPropertyChanged(nameof(OrderId));
            }
        }
        /// <summary>
        /// Entering edit mode switches to tiles 1, and leaving it switches to tiles 0, which also
        /// replaces restore tiles 2.
        /// </summary>
        public bool Edit
        {
            get => _edit;
            set
            {
                if (_edit == value) return;
                _edit = value;
                if (_edit)
                {
                    SetEditTiles();
                }
                else
                {
                    SetDefaultTiles();
                }
                OnPropertyChanged(nameof(Edit));
            }
        }

        /// <summary>
        /// Works as a one-shot trigger: setting it to true writes the order back with orderState 0
        /// and the current time as change date, then resets the field to false without notifying,
        /// so the next true passes the equality guard again.
        /// </summary>
        public bool RestoreOrder
        {
            get => _restoreOrder;
            set
            {
                if (_restoreOrder == value) return;
                _restoreOrder = value;
                // Setting it to false does nothing beyond storing the value.
                if (!_restoreOrder) return;

                if(!HasErrors)
                {
                    // The write also needs a loaded order. With errors present, only the default
                    // tiles are restored and nothing is written.
                    if(orderSubject.CurrentOrderItem != null && OrderId != -1)
                    {
                        IOrders w = orderSubject;
                        _hasDataChanged = false;

                        // On MSSQL the second mileage and second vehicle id are copied from the
                        // current row; otherwise both are written as 0.
                        w.Update(DatabaseSettings.MSSQL
                            ? new Order(
                                orderId: OrderId,
                                customerId: SelectedCustomer.CustomerId,
                                orderStr: OrderNumber,
                                orderDate: orderSubject.CurrentOrder.OrderDate,
                                changeDate: DateTime.Now,
                                orderState: 0,
                                vehicleId: Convert.ToInt32(orderSubject.CurrentOrderItem["VehicleId"]),
                                comments: Comments,
                                employeeId: SelectedEmployee.EmployeeId,
                                mileage: Convert.ToInt32(orderSubject.CurrentOrderItem["Milage"]),
                                mileage2: Convert.ToInt32(orderSubject.CurrentOrderItem["Milage2"]),
                                vehicleId2: Convert.ToInt32(orderSubject.CurrentOrderItem["VehicleId2"])
                            ) : new Order(
                                orderId: OrderId,
                                customerId: SelectedCustomer.CustomerId,
                                orderStr: OrderNumber,
                                orderDate: orderSubject.CurrentOrder.OrderDate,
                                changeDate: DateTime.Now,
                                orderState: 0,
                                vehicleId: Convert.ToInt32(orderSubject.CurrentOrderItem["VehicleId"]),
                                comments: Comments,
                                employeeId: SelectedEmployee.EmployeeId,
                                mileage: Convert.ToInt32(orderSubject.CurrentOrderItem["Milage"]),
                                mileage2: 0,
                                vehicleId2: 0
                            ));
                    }
                }
                else
                    SetDefaultTiles();

                _restoreOrder = false;
            }
        }

        /// <summary>
        /// The value is trimmed before comparing and storing, so "  A1  " is stored as "A1". A null
        /// value would throw at Trim.
        /// </summary>
        public string OrderNumber
        {
            get => _orderNumber;
            set
            {
                if (_orderNumber == value.Trim()) return;
                _orderNumber = value.Trim();
                
                // Empty after trimming records an error; a non-empty value removes that same
                // message.
                if (string.IsNullOrEmpty(_orderNumber))
                {
                    AddError(nameof(OrderNumber), Language.WarningEmptyValue);
                }
                else
                {
                    RemoveError(nameof(OrderNumber), Language.WarningEmptyValue);
                }

                // More than 40 characters records a too-long error; a 40-character value is
                // accepted and clears it.
                if (_orderNumber.Length > 40)
                {
                    AddError(nameof(OrderNumber), string.Format(Language.WarningInputValueTooLong, 40));
                }
                else
                {
                    RemoveError(nameof(OrderNumber), string.Format(Language.WarningInputValueTooLong, 40));
                }

                _hasDataChanged = true;
                OnPropertyChanged(nameof(OrderNumber));
            }
        }

        public int Mileage
        {
            get => _mileage;
            set
            {
                if (_mileage == value) return;
                _mileage = value;
                _hasDataChanged = true;
                OnPropertyChanged(nameof(Mileage));
            }
        }

        public string VIN
        {
            get => _vin;
            set
            {
                // The comparison trims, but the stored value is the untrimmed input. Registration
                // below behaves the same.
                if (_vin == value.Trim()) return;
                _vin = value;
                _hasDataChanged = true;
                OnPropertyChanged(nameof(VIN));
            }
        }

        public string Registration
        {
            get => _registration;
            set
            {
                if (_registration == value.Trim()) return;
                _registration = value;
                _hasDataChanged = true;
                OnPropertyChanged(nameof(Registration));
            }
        }

        public int VehicleType
        {
            get => _vehicleType;
            set
            {
                if (_vehicleType == value) return;
                _vehicleType = value;
                _hasDataChanged = true;
                OnPropertyChanged(nameof(VehicleType));
            }
        }

        /// <summary>
        /// Trimmed like OrderNumber; more than 1000 characters records a too-long error that blocks
        /// Save.
        /// </summary>
        public string Comments
        {
            get => _comments;
            set
            {
                if (_comments == value.Trim()) return;
                _comments = value.Trim();

                if (_comments.Length > 1000)
                {
                    AddError(nameof(Comments), string.Format(Language.WarningInputValueTooLong, 1000));
                }
                else
                {
                    RemoveError(nameof(Comments), string.Format(Language.WarningInputValueTooLong, 1000));
                }

                _hasDataChanged = true;
                OnPropertyChanged(nameof(Comments));
            }
        }
        /// <summary>
        /// Filled by MethodTranslation during load; Save does not write it, and the same holds for
        /// Specification, VIN, Registration and VehicleType.
        /// </summary>
        public string Method
        {
            get => _method;
            set
            {
                if (_method == value.Trim()) return;
                _method = value.Trim();
                _hasDataChanged = true;
                OnPropertyChanged(nameof(Method));
            }
        }
        public string Specification
        {
            get => _specification;
            set
            {
                if (_specification == value.Trim()) return;
                _specification = value.Trim();
                _hasDataChanged = true;
                OnPropertyChanged(nameof(Specification));
            }
        }
        /// <summary>
        /// Plain display strings with no guard and no dirty flag, so loading them never marks the
        /// order as changed.
        /// </summary>
        public string OrderDate
        {
            get => _orderDate;
            set
            {
                _orderDate = value;
                OnPropertyChanged(nameof(OrderDate));
            }
        }
        public string OrderChangeDate
        {
            get => _orderChangeDate;
            set
            {
                _orderChangeDate = value;
                OnPropertyChanged(nameof(OrderChangeDate));
            }
        }
        public Command CommandNew { get; internal set; }
        public Command CommandSave { get; internal set; }
        public Command CommandCancel { get; internal set; }
        public Command CommandPrint { get; }
        public Command CommandContinueOrder { get; }
        public Command CommandRestoreOrder { get; }

        /// <summary>
        /// Replaced wholesale on every load; the guard uses Equals, so a new collection instance
        /// raises PropertyChanged.
        /// </summary>
        public IEnumerable<Employee> Employees
        {
            get => _employees;
            private set
            {
                if (Equals(_employees, value)) return;
                _employees = value;
                OnPropertyChanged(nameof(Employees));
            }
        }

        /// <summary>
        /// Compared with ==, and changing it marks the order dirty. Save reads EmployeeId from it,
        /// so it must be non-null by then.
        /// </summary>
        public Employee SelectedEmployee
        {
            get => _employee;
            set
            {
                if (_employee == value) return;
                _employee = value;
                _hasDataChanged = true;
                OnPropertyChanged(nameof(SelectedEmployee));
            }
        }

        public IEnumerable<Customer> Customers
        {
            get => _customers;
            private set
            {
                if (Equals(_customers, value)) return;
                _customers = value;
                OnPropertyChanged(nameof(Customers));
            }
        }

        /// <summary>
        /// Save and RestoreOrder read CustomerId from this, so a customer must be selected before
        /// either writes.
        /// </summary>
        public Customer SelectedCustomer
        {
            get => _selectedCustomer;
            set
            {
                if (_selectedCustomer == value) return;
                _selectedCustomer = value;
                _hasDataChanged = true;
                OnPropertyChanged(nameof(SelectedCustomer));
            }
        }
        public int OrderState
        {
            get => _orderState;
            set
            {
                if (_orderState == value) return;
                _orderState = value;
                _hasDataChanged = true;
                OnPropertyChanged(nameof(OrderState));
            }
        }

        /// <summary>
        /// If there are no edits, Cancel simply leaves edit mode. With edits, Yes clears the flag
        /// before reloading, so LoadData does not prompt again, and then discards the edits. No
        /// keeps the edits and stays in edit mode.
        /// </summary>
        private void Cancel()
        {
            MessageBox _dialog = new MessageBox(Language.Warning, Language.WarningUnsavedValues, Language.Yes, Language.No);
            if (_hasDataChanged)
            {
                _dialog.ShowModalDialog(orderSubject.Parent.Handle);
                if (_dialog.Result == MessageBoxResult.Yes)
                {
                    _hasDataChanged = false;
                    LoadData();
                    Edit = false;
                }
            }
            else
            {
                Edit = false;
            }
        }

        /// <summary>
        /// Writes a new Order built from the bound fields back through IOrders, then leaves edit
        /// mode. It does nothing while validation errors exist or no order is loaded.
        /// </summary>
        private void Save()
        {
            if (HasErrors) return;
            if (orderSubject.CurrentOrderItem == null || OrderId == -1) return;
            IOrders w = orderSubject;
            // Cleared before the update is sent. If the update raises the subject's data event
            // synchronously, the resulting reload then finds no pending edits.
            _hasDataChanged = false;
            
            // The vehicle id comes from the loaded order row, not from the edited vehicle fields.
            // The change date is the current local time, and the order date is kept from the
            // current order.
            w.Update(DatabaseSettings.MSSQL
                ? new Order(
                    orderId: OrderId,
                    customerId: SelectedCustomer.CustomerId,
                    orderStr: OrderNumber,
                    orderDate: orderSubject.CurrentOrder.OrderDate,
                    changeDate: DateTime.Now,
                    orderState: OrderState,
                    vehicleId: Convert.ToInt32(orderSubject.CurrentOrderItem["VehicleId"]),
                    comments: Comments,
                    employeeId: SelectedEmployee.EmployeeId,
                    mileage: Mileage,
                    mileage2: Convert.ToInt32(orderSubject.CurrentOrderItem["Milage2"]),
                    vehicleId2: Convert.ToInt32(orderSubject.CurrentOrderItem["VehicleId2"])
                ) : new Order(
                    orderId: OrderId,
                    customerId: SelectedCustomer.CustomerId,
                    orderStr: OrderNumber,
                    orderDate: orderSubject.CurrentOrder.OrderDate,
                    changeDate: DateTime.Now,
                    orderState: OrderState,
                    vehicleId: Convert.ToInt32(orderSubject.CurrentOrderItem["VehicleId"]),
                    comments: Comments,
                    employeeId: SelectedEmployee.EmployeeId,
                    mileage: Mileage,
                    mileage2: 0,
                    vehicleId2: 1
                ));
            Edit = false;
        }

        /// <summary>
        /// Offers to save pending edits first, then opens the report view whatever the user
        /// answered.
        /// </summary>
        private void Print()
        {
            if (_hasDataChanged)
            {
                WarnUserAbortChanges();
            }
            orderSubject.CmdMgr.CmdExecute(this, "View.Report");
        }

        /// <summary>
        /// Switches the centre area to the plugin selection view; the command is enabled only while
        /// the subject has a current order.
        /// </summary>
        private void ContinueOrder()
        {
            _centerViewManager.ActivateView("ChoosePlugin", ViewMode.None);
        }

        /// <summary>
        /// Detaches the three handlers attached in the three-argument constructor. Without this,
        /// the subject keeps the instance alive and keeps triggering reloads.
        /// </summary>
        internal void UnBindEvents()
        {
            orderSubject.OnOrderPositionChanged -= OrderSubject_OnOrderPositionChanged;
            orderSubject.OnOrderDataChanged -= OrderSubject_OnOrderDataChanged;
            ErrorsChanged -= ViewWPFOrderViewModel_ErrorsChanged;
        }
    }
}
