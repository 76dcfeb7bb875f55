/*
 * Shows the current order held by _orderSubject as a read-only summary, with its order details and
 * its synchronization state. Load subscribes to order-position, order-detail, synchronization and
 * software-version events and connects the buttons, the order panel and the context-menu items to
 * commands. Dispose removes these subscriptions and commanders. Each order change runs UpdateView,
 * which fills the labels from lookups in dsOrders and shows or hides the sync panel. It also runs
 * UpdateOrderDetailList, which filters one cached DataView of order details to the current order.
 * The Continue button picks a licensed measurement plugin from the current detail's title and runs
 * it through the plugin command.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Collections.Generic;


namespace CALVENIA.HomeBase.Views
{
    public partial class ViewOrder : ViewBase , Interfaces.IObserver
    {
        public ViewOrder()
        {
            // Paint styles are set before InitializeComponent, so the controls it creates are
            // added to a control that already double-buffers and paints itself. A resize therefore
            // does not force a full repaint.
            SetStyle(ControlStyles.ResizeRedraw, false);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);

            InitializeComponent();

            // The background image is read from an embedded manifest resource by its full name.
            // Renaming or moving the icon file changes that name, and the stream would come back
            // null.
            BackImage = new System.Drawing.Bitmap(GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.icons._255x255.order.png"));
        }

        protected override void OnTranslate()
        {
            // The base translation runs first. The caption alignment and texts set below then
            // override anything it assigned to the same controls.
            base.OnTranslate();

            // Check right to left
            if (_resourceService.RightToLeft)
            {
                // In right-to-left mode, each data label's extender caption is right-aligned. The
                // list of labels here must match the list in the else branch, or a label keeps the
                // alignment of the previous language.
                visualExtender1.GetCaption(labelDataOrderStr).Alignment = ContentAlignment.TopRight;
                visualExtender1.GetCaption(labelDataOrderDate).Alignment = ContentAlignment.TopRight;
                visualExtender1.GetCaption(labelDataChangeDate).Alignment = ContentAlignment.TopRight;
                visualExtender1.GetCaption(labelDataOrderState).Alignment = ContentAlignment.TopRight;
                visualExtender1.GetCaption(labelDataEmployee).Alignment = ContentAlignment.TopRight;
                visualExtender1.GetCaption(labelDataCustomer).Alignment = ContentAlignment.TopRight;
                visualExtender1.GetCaption(labelDataVehicle).Alignment = ContentAlignment.TopRight;
                visualExtender1.GetCaption(labelDataComments).Alignment = ContentAlignment.TopRight;
            }
            else
            {
                visualExtender1.GetCaption(labelDataOrderStr).Alignment = ContentAlignment.TopLeft;
                visualExtender1.GetCaption(labelDataOrderDate).Alignment = ContentAlignment.TopLeft;
                visualExtender1.GetCaption(labelDataChangeDate).Alignment = ContentAlignment.TopLeft;
                visualExtender1.GetCaption(labelDataOrderState).Alignment = ContentAlignment.TopLeft;
                visualExtender1.GetCaption(labelDataEmployee).Alignment = ContentAlignment.TopLeft;
                visualExtender1.GetCaption(labelDataCustomer).Alignment = ContentAlignment.TopLeft;
                visualExtender1.GetCaption(labelDataVehicle).Alignment = ContentAlignment.TopLeft;
                visualExtender1.GetCaption(labelDataComments).Alignment = ContentAlignment.TopLeft;
            }
            // These texts come from the localized string resources and replace the English
            // placeholders set in the designer. Calling OnTranslate again after a language change
            // refreshes them.
            visualExtender1.GetTitle(panelOrder).TitleText = Resources.Strings.Title_OrderInformation;
            this.CaptionText = Resources.Strings.Title_Order;
            visualExtender1.GetCaption(labelDataOrderStr).Text = Resources.Strings.Label_OrderNumber;
            visualExtender1.GetCaption(labelDataOrderDate).Text = Resources.Strings.Label_OrderDate;
            visualExtender1.GetCaption(labelDataChangeDate).Text = Resources.Strings.Label_LastChange;
            visualExtender1.GetCaption(labelDataOrderState).Text = Resources.Strings.Label_OrderState;
            visualExtender1.GetCaption(labelDataEmployee).Text = Resources.Strings.Label_Employee;
            visualExtender1.GetCaption(labelDataCustomer).Text = Resources.Strings.Label_Customer;
            visualExtender1.GetCaption(labelDataVehicle).Text = Resources.Strings.Label_Vehicle;
            visualExtender1.GetCaption(labelDataComments).Text = Resources.Strings.Label_Comment;

            // The attached-vehicle caption is translated separately because its alignment is not
            // switched above, so it stays top-left in both directions.
            visualExtender1.GetCaption(labelDataAttachedVehicle).Text = Resources.Strings.Dialog_AttachedVehicle;

            // Buttons
            buttonDelete.Text = Resources.Strings.Button_Delete;
            buttonEdit.Text = Resources.Strings.Button_Edit;
            buttonNew.Text = Resources.Strings.Button_New;

            visualExtender1.GetTitle(panelSynchronize).TitleText = Resources.Strings.Title_SyncPanel;
            visualExtender1.GetCaption(labelSyncStatus).Text = Resources.Strings.Label_SyncStatus;
            visualExtender1.GetCaption(labelSyncFrom).Text = Resources.Strings.Label_SyncFrom;
            visualExtender1.GetCaption(labelSyncDevice).Text = Resources.Strings.Label_SyncDevice;
            visualExtender1.GetCaption(labelSyncDate).Text = Resources.Strings.Label_SyncDate;
            buttonUnlock.Text = Resources.Strings.Button_SyncUnlock;

            // The Continue button gets a longer tooltip than its label. The other three buttons
            // reuse their button text as the tooltip.
            buttonOpenMeasurement.Text = Resources.Strings.Continue;
            toolTip1.SetToolTip(buttonOpenMeasurement, Resources.Strings.ContinueMeasurement);
            toolTip1.SetToolTip(buttonNew, Resources.Strings.Button_New);
            toolTip1.SetToolTip(buttonEdit, Resources.Strings.Button_Edit);
            toolTip1.SetToolTip(buttonDelete, Resources.Strings.Button_Delete);


        }

        /// <summary>
        /// Each commander links one control to a command of _orderSubject.CmdMgr. They are created
        /// in ViewOrder_Load, then disconnected and disposed in Dispose.
        /// </summary>
        private CALVENIA.HomeBase.Utils.Commander _commanderButtonEdit;
        private CALVENIA.HomeBase.Utils.Commander _commanderButtonNew;
        private CALVENIA.HomeBase.Utils.Commander _commanderButtonDelete;
        private CALVENIA.HomeBase.Utils.Commander _commanderPanelOrder;
        private CALVENIA.HomeBase.Utils.Commander _commanderItemOrderDetailNew;
        private CALVENIA.HomeBase.Utils.Commander _commanderMenuItemOrderDetailEdit;
        private CALVENIA.HomeBase.Utils.Commander _commanderMenuItemOrderDetailDelete;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // These unsubscriptions mirror the subscriptions made in ViewOrder_Load. Removing
                // a delegate that was never added is a no-op in .NET.
                buttonUnlock.Click -= new EventHandler(buttonUnlock_Click);
                Load -= new EventHandler(ViewOrder_Load);
                _orderSubject.OnOrderPositionChanged -= new Interfaces.OrderPositionChangedEventHandler(_orderSubject_OrderPositionChanged);
                _orderSubject.OnOrderDetailsDataChanged -= new Interfaces.OrderDetailsDataChangedEventHandler(_orderSubject_OnOrderDetailsDataChanged);
                _orderSubject.SynchronizationsDataChanged -= new Data.OrderSubject.SynchronizationsDataChangedEventHandler(_orderSubject_SynchronizationsDataChanged);
                _orderSubject.SoftwareVersionMgr.SoftwareVersionChanged -= new Interfaces.SoftwareVersionChangedHandler(SoftwareVersionMgr_SoftwareVersionChanged);
                
                // Commanders are disconnected before they are disposed further down, so a control
                // does not keep a link to a disposed commander.
                CALVENIA.HomeBase.Utils.Commander.Disconnect(_commanderButtonEdit);
                CALVENIA.HomeBase.Utils.Commander.Disconnect(_commanderButtonNew);
                CALVENIA.HomeBase.Utils.Commander.Disconnect(_commanderButtonDelete);
                CALVENIA.HomeBase.Utils.Commander.Disconnect(_commanderPanelOrder);
                CALVENIA.HomeBase.Utils.Commander.Disconnect(_commanderItemOrderDetailNew);
                CALVENIA.HomeBase.Utils.Commander.Disconnect(_commanderMenuItemOrderDetailEdit);
                CALVENIA.HomeBase.Utils.Commander.Disconnect(_commanderMenuItemOrderDetailDelete);
                // _dataview is created lazily in UpdateOrderDetailList. It is disposed only if it
                // was ever built, then nulled.
                if (_dataview != null)
                {
                    _dataview.Dispose();
                    _dataview = null;
                }
                if (components != null)
                {
                    components.Dispose();
                }
                if (_commanderButtonEdit != null)
                {
                    _commanderButtonEdit.Dispose();
                }
                if (_commanderButtonNew != null)
                {
                    _commanderButtonNew.Dispose();
                }
                if (_commanderButtonDelete != null)
                {
                    _commanderButtonDelete.Dispose();
                }
                if (_commanderPanelOrder != null)
                {
                    _commanderPanelOrder.Dispose();
                }
                if (_commanderItemOrderDetailNew != null)
                {
                    _commanderItemOrderDetailNew.Dispose();
                }
                if (_commanderMenuItemOrderDetailEdit != null)
                {
                    _commanderMenuItemOrderDetailEdit.Dispose();
                }
                if (_commanderMenuItemOrderDetailDelete != null)
                {
                    _commanderMenuItemOrderDetailDelete.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Row that UpdateOrderDetailList tries to reselect after rebuilding the list. If that row
        /// cannot be selected, the first row is selected instead.
        /// </summary>
        private DataRowView _selectedRow = null;

        /// <summary>
        /// Fills every order and sync label from _orderSubject.CurrentOrderItem and its related
        /// rows in dsOrders. It runs on load, on order-position changes and on synchronization
        /// changes.
        /// </summary>
        private void UpdateView()
        {
            // Without a current order there is nothing to show, so the centre panel's current view
            // is deactivated instead.
            if (_orderSubject.CurrentOrderItem == null)
            {
                _orderSubject.ViewManagerCenterPanel.DeactivateCurrentView();
                return;
            }

            // Any exception in the lookups below is swallowed by the empty catch. Labels assigned
            // before the failure keep their new text, and the rest keep their previous text.
            try
            {
                // The filter strings are built by concatenation. For example, CustomerId 12 gives
                // "CustomerId=12". An empty or DBNull id would produce an invalid expression, and
                // the swallowed exception would end the update.
                DataRow[] CustomersFound = _orderSubject.dsOrders.Customers.Select("CustomerId=" + _orderSubject.CurrentOrderItem["CustomerId"].ToString());
                DataRow[] VehiclesFound = _orderSubject.dsOrders.Vehicles.Select("VehicleId=" + _orderSubject.CurrentOrderItem["VehicleId"].ToString());
                DataRow[] EmployeesFound = _orderSubject.dsOrders.Employees.Select("EmployeeId=" + _orderSubject.CurrentOrderItem["EmployeeId"].ToString());

                labelDataOrderStr.Text = _orderSubject.CurrentOrderItem["OrderStr"].ToString();
                labelDataComments.Text = _orderSubject.CurrentOrderItem["Comments"].ToString();

                // The value 1 is the marker for "no attached vehicle". This means a VehicleId2 of
                // 1 is also treated as no attached vehicle.
                int attachedVehicleId = 1; // no attached vehicle
                if (_orderSubject.CurrentOrderItem["VehicleId2"] != DBNull.Value)
                {
                    // Example: VehicleId2 = 7 makes attachedVehicleId 7. The label and its icon
                    // then show vehicle 7's registration number. DBNull leaves the value at 1,
                    // which hides them.
                    attachedVehicleId = System.Convert.ToInt32(_orderSubject.CurrentOrderItem["VehicleId2"]);
                }

                string attachedVehicleRegNr = string.Empty;
                if (attachedVehicleId != 1)
                {
                    // FindByVehicleId returns null for an id missing from Vehicles. Indexing null
                    // then throws, and the outer catch absorbs it.
                    attachedVehicleRegNr = ((DataRow)(_orderSubject.dsOrders.Vehicles
                        .FindByVehicleId(attachedVehicleId)))["RegNumber"].ToString();
                    labelDataAttachedVehicle.Visible = true;
                    pictureBox4.Visible = true;
                    this.labelDataAttachedVehicle.Text = attachedVehicleRegNr;
                }
                else
                {
                    labelDataAttachedVehicle.Visible = false;
                    pictureBox4.Visible = false;
                }

                // Only the first matching customer is shown. When no customer matches, the label
                // is cleared rather than left showing the previous order's customer.
                if (CustomersFound.Length != 0)
                {
                    labelDataCustomer.Text = CustomersFound[0]["CompanyName"].ToString();
                }
                else
                {
                    labelDataCustomer.Text = "";
                }
                if (EmployeesFound.Length != 0)
                {
                    labelDataEmployee.Text = EmployeesFound[0]["FirstName"].ToString();
                }
                else
                {
                    labelDataEmployee.Text = "";
                }
                if (VehiclesFound.Length != 0)
                {
                    labelDataVehicle.Text = VehiclesFound[0]["RegNumber"].ToString();
                }
                else
                {
                    labelDataVehicle.Text = "";
                }

                // Dates are shown with DataRow's ToString, so the format follows the current
                // culture.
                labelDataOrderDate.Text = _orderSubject.CurrentOrderItem["OrderDate"].ToString();
                labelDataChangeDate.Text = _orderSubject.CurrentOrderItem["ChangeDate"].ToString();

                // The stored integer is cast straight to the enum. A value outside the defined
                // members reaches the default branch and shows "Unknown State".
                CALVENIA.HomeBase.cs.OrderStateTypes orderState = (CALVENIA.HomeBase.cs.OrderStateTypes)(System.Convert.ToInt32(_orderSubject.CurrentOrderItem["OrderState"]));
                switch (orderState)
                {
                    case CALVENIA.HomeBase.cs.OrderStateTypes.Open:
                        labelDataOrderState.Text = Resources.Strings.Open;
                        break;
                    case CALVENIA.HomeBase.cs.OrderStateTypes.InProgress:
                        labelDataOrderState.Text = Resources.Strings.InProgress;
                        break;
                    case CALVENIA.HomeBase.cs.OrderStateTypes.Closed: 
                        labelDataOrderState.Text = Resources.Strings.Closed; 
                        break;
                    case CALVENIA.HomeBase.cs.OrderStateTypes.OffLine: 
                        // Unlike the three states above, Offline and Deleted show fixed English
                        // text rather than resource strings.
                        labelDataOrderState.Text = "Offline"; 
                        break;
                    case CALVENIA.HomeBase.cs.OrderStateTypes.Deleted:
                        labelDataOrderState.Text = "Deleted";
                        break;
                    default:
                        labelDataOrderState.Text = "Unknown State";
                        break;
                };

                // Only the first synchronization row for the order is used, with the same
                // concatenated filter as above.
                DataRow[] dr = _orderSubject.dsOrders.Synchronizations.Select("OrderId=" + _orderSubject.CurrentOrderItem["OrderId"].ToString());
                if (dr != null && dr.Length != 0)
                {
                    labelSyncFrom.Text = dr[0]["PCName"].ToString();
                    labelSyncDevice.Text = dr[0]["DeviceName"].ToString();
                    labelSyncDate.Text = dr[0]["Updated"].ToString();
                    var status = System.Convert.ToInt32(dr[0]["Status"].ToString());
                    // A Locked status shows the unlock button with its shadow, and disables Delete
                    // and Edit. Any other status is reported as open, and the unlock button is
                    // hidden.
                    if (status == System.Convert.ToInt32(CALVENIA.HomeBase.cs.SyncStatusType.Locked))
                    {
                        labelSyncStatus.Text = Resources.Strings.TaSyncLabelSyncStatusLocked;
                        visualExtender1.GetShadow(buttonUnlock).Visible = true;
                        buttonUnlock.Show();
                        this.buttonDelete.Enabled = false;
                        this.buttonEdit.Enabled = false;
                    }
                    else
                    {
                        labelSyncStatus.Text = Resources.Strings.TaSyncLabelSyncStatusOpen;
                        visualExtender1.GetShadow(buttonUnlock).Visible = false;
                        buttonUnlock.Hide();
                    }
                    panelSynchronize.Show();
                }
                else
                {
                    // An order with no synchronization row hides both the sync panel and the
                    // unlock button. The button sits outside that panel, so it must be hidden on
                    // its own.
                    panelSynchronize.Hide();
                    buttonUnlock.Hide();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Refreshes the summary first, then the detail list. Each step deactivates the view on its
        /// own when there is no current order.
        /// </summary>
        public override void LoadData()
        {
            UpdateView();
            UpdateOrderDetailList();
        }

        /// <summary>
        /// No-op overrides: this view only displays data and writes nothing back.
        /// </summary>
        public override void SaveData()
        {
        }

        public override void CancelCurrentEdit()
        {
        }

        public override void EndCurrentEdit()
        {
        }

        private void ViewOrder_Load(object sender, EventArgs e)
        {
            // The view is deactivated when no employee is current, but the method does not return.
            // Subscriptions and commanders are still set up, and Dispose removes them
            // unconditionally.
            if (_orderSubject.CurrentEmployeeItem == null)
            {
                _orderSubject.ViewManagerCenterPanel.DeactivateCurrentView();
            }

            _orderSubject.SoftwareVersionMgr.SoftwareVersionChanged += new Interfaces.SoftwareVersionChangedHandler(SoftwareVersionMgr_SoftwareVersionChanged);
            _orderSubject.OnOrderPositionChanged += new Interfaces.OrderPositionChangedEventHandler(_orderSubject_OrderPositionChanged);
            _orderSubject.OnOrderDetailsDataChanged += new Interfaces.OrderDetailsDataChangedEventHandler(_orderSubject_OnOrderDetailsDataChanged);
            _orderSubject.SynchronizationsDataChanged += new Data.OrderSubject.SynchronizationsDataChangedEventHandler(_orderSubject_SynchronizationsDataChanged);

            // The order panel is connected to the same edit command as the Edit button.
            _commanderButtonEdit = CALVENIA.HomeBase.Utils.ButtonCommander.Connect(buttonEdit, _orderSubject.CmdMgr.CommandOrderEdit);
            _commanderButtonNew = CALVENIA.HomeBase.Utils.ButtonCommander.Connect(buttonNew, _orderSubject.CmdMgr.CommandOrderNew);
            _commanderButtonDelete = CALVENIA.HomeBase.Utils.ButtonCommander.Connect(buttonDelete, _orderSubject.CmdMgr.CommandOrderDelete);
            _commanderPanelOrder = CALVENIA.HomeBase.Utils.PanelCommander.Connect(panelOrder, _orderSubject.CmdMgr.CommandOrderEdit);
            // The context-menu items get their own commanders for the order-detail commands.
            _commanderItemOrderDetailNew = CALVENIA.HomeBase.Utils.MenuItemCommander.Connect(menuItemOrderDetailNew, _orderSubject.CmdMgr.CommandOrderDetailNew);
            _commanderMenuItemOrderDetailEdit = CALVENIA.HomeBase.Utils.MenuItemCommander.Connect(menuItemOrderDetailEdit, _orderSubject.CmdMgr.CommandOrderDetailEdit);
            _commanderMenuItemOrderDetailDelete = CALVENIA.HomeBase.Utils.MenuItemCommander.Connect(menuItemOrderDetailDelete, _orderSubject.CmdMgr.CommandOrderDetailDelete);

            // Applies the current software version once at load. Later changes arrive through
            // SoftwareVersionChanged.
            UpdateSoftwareVersion();
        }

        private void _orderSubject_OrderPositionChanged(object sender, EventArgs e)
        {
            UpdateView();
            UpdateOrderDetailList();
        }

        /// <summary>
        /// Rebuilds the order-detail list for the current order and restores a selection. It is
        /// called on load, on order-position changes and on order-detail data changes.
        /// </summary>
        private void UpdateOrderDetailList()
        {
            // Check if current order exists
            if (_orderSubject.CurrentOrderItem == null)
            {
                _orderSubject.ViewManagerCenterPanel.DeactivateCurrentView();
                return;
            }

            // Create list of order details
            orderDetailList1.GroupList.Clear();
            // The group list is cleared and the subject assigned before the data source is set, so
            // the rebuilt layout never mixes groups from the previous order.
            orderDetailList1.Subject = _orderSubject;

            try
            {
                // The DataView is created once and reused. It is sorted by OrderId, and
                // CurrentRows leaves out deleted rows and the original versions of modified rows.
                if (_dataview == null)
                {
                    _dataview = new DataView();
                    _dataview.Table = _orderSubject.dsOrders.OrderDetails;
                    _dataview.Sort = "OrderId";
                    _dataview.RowStateFilter = DataViewRowState.CurrentRows;
                }
                // Only the row filter changes per order. For example, OrderId 42 gives "OrderId
                // =42", which restricts the view to that order's details.
                _dataview.RowFilter = "OrderId =" + _orderSubject.CurrentOrderItem["OrderId"].ToString();
                orderDetailList1.DataSource = _dataview;
                // A single group labelled "Tasks" is added, keyed by the current OrderId.
                orderDetailList1.GroupList.Add(new CALVENIA.HomeBase.Outlook.GroupItem("Tasks", _orderSubject.CurrentOrderItem["OrderId"].ToString()));
                orderDetailList1.LayoutSections();

                // If no row is there. The create the empty row and click it
                if (orderDetailList1.GroupList.Count == 0)
                {
                    // With no groups, the list's empty row is selected. Otherwise the list tries
                    // the remembered row and falls back to the first row when SelectRow returns
                    // false.
                    orderDetailList1.SelectEmptyRow(true);
                }
                else if (!orderDetailList1.SelectRow(_selectedRow,true))
                {
                    orderDetailList1.SelectFirstRow(true);
                }
            }
            catch
            {
            }
        }

        private void _orderSubject_OnOrderDetailsDataChanged(object sender, EventArgs e)
        {
            UpdateOrderDetailList();
        }

        private void buttonUnlock_Click(object sender, EventArgs e)
        {
            // The update goes through the ISynchronizations interface of the same _orderSubject
            // object that the synchronization is looked up on.
            CALVENIA.HomeBase.cs.ISynchronizations synchronizationsInterface = this._orderSubject;
            // The order id is converted through its string form, so a DBNull id makes
            // Convert.ToInt32 throw. This handler has no catch.
            CALVENIA.HomeBase.cs.Synchronization synchronization = _orderSubject.Synchronizations.FindByOrderId(System.Convert.ToInt32(_orderSubject.CurrentOrderItem["OrderId"].ToString()));
            // When the order has no synchronization record, the click does nothing. Otherwise the
            // status is set to Open and saved, and the view refreshes when
            // SynchronizationsDataChanged is raised.
            if (synchronization != null)
            {
                // Unlock
                synchronization.Status = System.Convert.ToInt32(CALVENIA.HomeBase.cs.SyncStatusType.Open);
                synchronizationsInterface.Update(synchronization);
            }
        }
        /// <summary>
        /// Synchronization changes affect only the sync panel and the button states, so only
        /// UpdateView runs and the detail list is left alone.
        /// </summary>
        private void _orderSubject_SynchronizationsDataChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        private void SoftwareVersionMgr_SoftwareVersionChanged(object sender)
        {
            UpdateSoftwareVersion();
        }

        /// <summary>
        /// Shows or hides the customer, vehicle and employee labels, together with their shadows
        /// and icons, according to what the software version allows. The shadow is toggled along
        /// with the label so no shadow outline stays behind a hidden label.
        /// </summary>
        private void UpdateSoftwareVersion()
        {
            if (!_orderSubject.SoftwareVersionMgr.ApplicationCustomerViewAllowed)
            {
                labelDataCustomer.Visible = false;
                visualExtender1.GetShadow(labelDataCustomer).Visible = false;
                pictureBox2.Visible = false;
            }
            else
            {
                labelDataCustomer.Visible = true;
                visualExtender1.GetShadow(labelDataCustomer).Visible = true;
                pictureBox2.Visible = true;
            }
            if (!_orderSubject.SoftwareVersionMgr.ApplicationVehicleViewAllowed)
            {
                labelDataVehicle.Visible = false;
                visualExtender1.GetShadow(labelDataVehicle).Visible = false;
                pictureBox3.Visible = false;
            }
            else
            {
                labelDataVehicle.Visible = true;
                visualExtender1.GetShadow(labelDataVehicle).Visible = true;
                pictureBox3.Visible = true;
            }
            if (!_orderSubject.SoftwareVersionMgr.ApplicationEmployeeViewAllowed)
            {
                labelDataEmployee.Visible = false;
                visualExtender1.GetShadow(labelDataEmployee).Visible = false;
                pictureBoxEmployee.Visible = false;
            }
            else
            {
                labelDataEmployee.Visible = true;
                visualExtender1.GetShadow(labelDataEmployee).Visible = true;
                pictureBoxEmployee.Visible = true;
            }
        }

        private void buttonOpenMeasurement_Click(object sender, EventArgs e)
        {
            CALVENIA.HomeBase.Interfaces.IPluginService pluginService;
            // Without a registered plugin service, the Continue button does nothing.
            if ((pluginService = (CALVENIA.HomeBase.Services.ServiceManager.Services.Service<CALVENIA.HomeBase.Interfaces.IPluginService>() as CALVENIA.HomeBase.Interfaces.IPluginService)) != null)
            {
                // Open measurement for this order
                try
                {
                    // The measurement type is taken from the current order detail's Title. A
                    // missing detail item throws when indexed, and the catch below absorbs it.
                    string caption = _orderSubject.CurrentOrderDetailItem["Title"] as string;
                    if (!String.IsNullOrEmpty(caption))
                    {
                        // Find type of measurement
                        int startIndex = caption.IndexOf('(') + 1;
                        // Example: Title "Task (Abc)" gives startIndex 6 and endIndex 9, so
                        // caption becomes "Abc". With no '(', startIndex is 0, the check below
                        // fails, and the whole title is compared.
                        int endIndex = caption.IndexOf(')');
                        CALVENIA.Plugins.PluginCollection plugins = pluginService.GetPluginsOfType(typeof(CALVENIA.HomeBase.Interfaces.IPluginClient), false);
                        CALVENIA.HomeBase.Interfaces.IPluginClient chosen = null;
                        bool licenseValid = false;
                        List<CALVENIA.HomeBase.Interfaces.IPluginClient> validPlugins = new List<CALVENIA.HomeBase.Interfaces.IPluginClient>();
                        if (startIndex > 0 && endIndex > 0)
                        {
                            // A ')' placed before '(' makes the length negative. Substring then
                            // throws, and the outer catch absorbs it.
                            caption = caption.Substring(startIndex, endIndex - startIndex);
                        }
                        // Foreach plugin check license and find plugin
                        foreach (object o in plugins)
                        {
                            CALVENIA.HomeBase.Interfaces.IPluginClient plugin;
                            if ((plugin = o as CALVENIA.HomeBase.Interfaces.IPluginClient) != null)
                            {
                                int days = 0;
                                bool isTrial = false;
                                // Plugins are counted as valid only when LicenseManager accepts
                                // their license, trial or not. The trial flag and the day count
                                // are collected but not used here.
                                if ((licenseValid = CALVENIA.HomeBase.Utils.LicenseManager.IsLicensValid(o as CALVENIA.HomeBase.Interfaces.ILicensedPlugin, ref isTrial, ref days)))
                                {
                                    // If several licensed plugins share the extracted caption, the
                                    // last one in the collection wins, because chosen is
                                    // overwritten on each match.
                                    if (plugin.Caption == caption)
                                    {
                                        chosen = plugin;
                                    }

                                    validPlugins.Add(plugin);
                                }
                            }
                        }
                        if (chosen != null)
                        {
                            _orderSubject.CmdMgr.CommandPlugin.Execute(chosen);
                        }
                        else
                        {
                            // Without a caption match, a single licensed plugin is run directly.
                            // With several, the user picks one in FormChosePlugin, and whatever
                            // ChoosenPlugin holds after the dialog closes is executed.
                            if (validPlugins.Count == 1)
                            {
                                _orderSubject.CmdMgr.CommandPlugin.Execute(validPlugins[0]);
                            }
                            if (validPlugins.Count > 1)
                            {
                                using(FormChosePlugin formChosePlugin = new FormChosePlugin())
                                {
                                    formChosePlugin.SetPlugins(validPlugins);
                                    formChosePlugin.ShowDialog();
                                    _orderSubject.CmdMgr.CommandPlugin.Execute(formChosePlugin.ChoosenPlugin);
                                }

                            }
                        }
                        // The warning appears only when no licensed plugin exists at all. It names
                        // the extracted caption so the user knows which plugin to add.
                        if (validPlugins.Count == 0)
                        {
                            WarnUser("This order has been measured with a measurement plugin you don't have.\nAdd " + caption + " with plugin manager tool and check that the license is valid.");
                        }
                    }
                }
                catch (Exception)
                {
                    // No component available
                }
            }
        }

        /// <summary>
        /// Shows the message in a modal nag form centred on its parent, with only an OK button. The
        /// using block disposes the form once it closes.
        /// </summary>
        private static void WarnUser(string message)
        {
            using(FormNagScreenPlugins form = new FormNagScreenPlugins())
            {
                form.StartPosition = FormStartPosition.CenterParent;
                form.SetButtons = MessageBoxButtons.OK;
                form.SetMessage = message;
                form.ShowDialog();
            }
            
        }

    }
}
