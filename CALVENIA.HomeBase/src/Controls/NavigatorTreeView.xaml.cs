/*
 * Shows one of several lists from the shared order data set in the tree tvMain, split into pages,
 * and turns the user's selection into the current record of the OrderSubject and a call to
 * ViewManager. ChangeView picks the list and resets its row filter and sort. FilterTable then
 * walks the table's DefaultView into pages of at most _orderRange rows that pass
 * OrderClearsFilter, and an Add method rebuilds the tree from the page at _currentChapter and
 * reselects the subject's current record. The paging images, the page box and the search box only
 * move _currentChapter or replace the RowFilter before the same rebuild, while change events from
 * the subject redraw the list only when it is built from, or lists, the data that changed.
 * OrderSubject and ViewManager must both be set before Active, ChangeView or any rebuild runs,
 * since these paths use them without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CALVENIA.WPFUtilities;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Views;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.HomeBase.Controls
{
    /// <summary>
    /// Interaction logic for NavigatorTreeView.xaml
    /// </summary>
    public partial class NavigatorTreeView : UserControl
    {
        #region Class Varibles
        /// <summary>
        /// The subject whose data set, current records and change events this control works on;
        /// assigned through OrderSubject.
        /// </summary>
        private OrderSubject _orderSubject;
        /// <summary>
        /// Most rows that FilterTable puts on one page; with 250 rows that pass, the pages hold
        /// 100, 100 and 50.
        /// </summary>
        private int _orderRange = 100;
        /// <summary>
        /// Zero-based index into _chapters of the page on show; the page label shows it plus one.
        /// </summary>
        private int _currentChapter = 0;
        /// <summary>
        /// Pages of rows from the view being listed, rebuilt by each FilterTable call, which always
        /// leaves at least one page, possibly empty.
        /// </summary>
        private List<List<System.Data.DataRowView>> _chapters = new List<List<System.Data.DataRowView>>();
        /// <summary>
        /// Which list the tree shows; it decides the table used, the rules in OrderClearsFilter and
        /// which change events cause a redraw.
        /// </summary>
        private NodeTypes _nodeTypes = NodeTypes.Order;
        /// <summary>
        /// While false, tree selections are ignored by tvMain_SelectedItemChanged.
        /// </summary>
        private bool _active = true;
        #endregion

        #region Constructor
        public NavigatorTreeView()
        {
            InitializeComponent();
        }
        #endregion

        #region Active
        /// <summary>
        /// Turning the control on rebuilds the list held in _nodeTypes from scratch through
        /// ChangeView, which also goes back to the first page; turning it off only deactivates the
        /// view ViewManager shows.
        /// </summary>
        public bool Active
        {
            get { return _active; }
            set {
                _active = value;
                //  If we are active, change to current views
                if (_active)
                {
                    ChangeView(_nodeTypes);
                }
                else
                {
                    ViewManager.DeactivateCurrentView();
                }
            }
        }
        #endregion
        #region Order Subject
        /// <summary>
        /// Setting the subject subscribes this control to its four change events; the setter only
        /// adds handlers and removes none, which is left to UnbindEvents.
        /// </summary>
        public OrderSubject OrderSubject
        {
            get { return _orderSubject; }
            set {
                _orderSubject = value;
                BindEvents();
            }
        }
        #endregion

        #region BindEvents, UnbindEvents, and all the listners to updates in the _OrderSubject
        /// <summary>
        /// Both methods skip a null subject, and each adds or removes the same four handlers, so
        /// one call to UnbindEvents undoes one call to BindEvents.
        /// </summary>
        internal void BindEvents()
        {
            if (_orderSubject != null)
            {
                _orderSubject.OnOrderDataChanged += new EventHandler(_orderSubject_OnOrderDataChanged);
                _orderSubject.OnVehiclesDataChanged += new EventHandler(_orderSubject_OnVehiclesDataChanged);
                _orderSubject.OnEmployeesDataChanged += new EventHandler(_orderSubject_OnEmployeesDataChanged);
                _orderSubject.OnCustomersDataChanged += new EventHandler(_orderSubject_OnCustomersDataChanged);
            }
        }
        internal void UnbindEvents()
        {
            if (_orderSubject != null)
            {
                _orderSubject.OnOrderDataChanged -= _orderSubject_OnOrderDataChanged;
                _orderSubject.OnVehiclesDataChanged -= _orderSubject_OnVehiclesDataChanged;
                _orderSubject.OnEmployeesDataChanged -= _orderSubject_OnEmployeesDataChanged;
                _orderSubject.OnCustomersDataChanged -= _orderSubject_OnCustomersDataChanged;
            }
        }

        /// <summary>
        /// Each of these three handlers refilters and redraws only when the list shown is built
        /// from the table that changed, so a change to another table leaves the tree as it is. The
        /// page index is kept, not reset.
        /// </summary>
        private void _orderSubject_OnCustomersDataChanged(object sender, EventArgs e)
        {
            if (_nodeTypes == NodeTypes.Customer)
            {
                FilterTable(_orderSubject.dsOrders.Customers.DefaultView);
                AddCustomers();
            }
        }
        private void _orderSubject_OnEmployeesDataChanged(object sender, EventArgs e)
        {
            if (_nodeTypes == NodeTypes.Employee)
            {
                FilterTable(_orderSubject.dsOrders.Employees.DefaultView);
                AddEmployees();
            }
        }
        private void _orderSubject_OnVehiclesDataChanged(object sender, EventArgs e)
        {
            if (_nodeTypes == NodeTypes.Vehicle)
            {
                FilterTable(_orderSubject.dsOrders.Vehicles.DefaultView);
                AddVehicles();
            }
        }
        /// <summary>
        /// An order change outside the two order lists rebuilds the vehicle or customer list that
        /// is shown, since each vehicle and customer lists its child orders.
        /// </summary>
        private void _orderSubject_OnOrderDataChanged(object sender, EventArgs e)
        {
            // Open and closed orders share the Orders table; the RowFilter and the
            // OrderClearsFilter rule of the current mode decide which of them come back. Employees
            // list no orders, so they are not redrawn here.
            if (_nodeTypes == NodeTypes.Order || _nodeTypes == NodeTypes.ClosedOrder)
            {
                FilterTable(_orderSubject.dsOrders.Orders.DefaultView);
                AddOrderRows();
            }
            else if (_nodeTypes == NodeTypes.Vehicle)
            {
                FilterTable(_orderSubject.dsOrders.Vehicles.DefaultView);
                AddVehicles();
            }
            else if (_nodeTypes == NodeTypes.Customer)
            {
                FilterTable(_orderSubject.dsOrders.Customers.DefaultView);
                AddCustomers();
            }
        }
        #endregion

        #region ChangeView
        /// <summary>
        /// Switches the tree to another list and starts on its first page. Each case clears the
        /// RowFilter left by an earlier search, sets a descending sort on the list's key, pages the
        /// rows, builds the tree and then shows the search row. An unknown value only stores the
        /// mode and resets the page.
        /// </summary>
        public void ChangeView(NodeTypes view)
        {
            _nodeTypes = view;
            _currentChapter = 0;
            switch (_nodeTypes)
            {
                case NodeTypes.Order:
                    _orderSubject.dsOrders.Orders.DefaultView.RowFilter = string.Empty;
                    _orderSubject.dsOrders.Orders.DefaultView.Sort = "OrderStr DESC";
                    FilterTable(_orderSubject.dsOrders.Orders.DefaultView);
                    AddOrderRows();
                    ToggleSearch = true;
                    break;
                case NodeTypes.Vehicle:
                    _orderSubject.dsOrders.Vehicles.DefaultView.RowFilter = string.Empty;
                    _orderSubject.dsOrders.Vehicles.DefaultView.Sort = "VehicleId DESC";
                    FilterTable(_orderSubject.dsOrders.Vehicles.DefaultView);
                    AddVehicles();
                    ToggleSearch = true;
                    break;
                case NodeTypes.ClosedOrder:
                    _orderSubject.dsOrders.Orders.DefaultView.RowFilter = string.Empty;
                    _orderSubject.dsOrders.Orders.DefaultView.Sort = "OrderStr DESC";
                    FilterTable(_orderSubject.dsOrders.Orders.DefaultView);
                    AddOrderRows();
                    ToggleSearch = true;
                    // In the closed list, when nothing ends up selected, for example with no
                    // closed orders at all, the order view is still activated in RestoreView mode.
                    if(tvMain.SelectedItem == null)
                    {
                        ViewManager.ActivateView("OrderFlat", ViewMode.RestoreView);
                    }
                    break;
                case NodeTypes.Customer:
                    _orderSubject.dsOrders.Customers.DefaultView.RowFilter = string.Empty;
                    _orderSubject.dsOrders.Customers.DefaultView.Sort = "CustomerId DESC";
                    FilterTable(_orderSubject.dsOrders.Customers.DefaultView);
                    AddCustomers();
                    ToggleSearch = true;
                    break;
                case NodeTypes.Employee:
                    _orderSubject.dsOrders.Employees.DefaultView.RowFilter = string.Empty;
                    _orderSubject.dsOrders.Employees.DefaultView.Sort = "EmployeeId DESC";
                    FilterTable(_orderSubject.dsOrders.Employees.DefaultView);
                    AddEmployees();
                    ToggleSearch = true;
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region AddCustomers
        /// <summary>
        /// Builds one node per customer on the current page, labelled with CompanyName, and below
        /// it one node per order whose CustomerId matches. Order children carry the Order node
        /// type, so picking one goes through the order branch of tvMain_SelectedItemChanged.
        /// </summary>
        private void AddCustomers()
        {
            tvMain.Items.Clear();
            foreach (System.Data.DataRowView item in _chapters[_currentChapter])
            {
                TreeViewItemId parentitem = new TreeViewItemId();
                parentitem.Text = item["CompanyName"].ToString();
                parentitem.Id = Convert.ToInt32(item["CustomerId"]);
                parentitem.ImageUrl = new Uri(@"pack://application:,,,/CALVENIA.WPFUtilities;component/Icons/businessperson.png");
                parentitem.NodeType = NodeTypes.Customer;
                // Select with CurrentRows leaves deleted order rows out; the filter is built from
                // the integer node Id, so the value needs no quoting.
                System.Data.DataRow[] childitems = _orderSubject.dsOrders.Orders.Select("CustomerId = " + parentitem.Id.ToString(), "CustomerId", System.Data.DataViewRowState.CurrentRows);
                foreach (System.Data.DataRow item2 in childitems)
                {
                    TreeViewItemId childitem = new TreeViewItemId();
                    childitem.Id = Convert.ToInt32(item2["OrderId"]);
                    childitem.ImageUrl = setOrderStateIcon((OrderStateTypes)item2["OrderState"]);
                    childitem.NodeType = NodeTypes.Order;
                    // An order without an OrderStr still gets a node, with a fixed placeholder
                    // text.
                    if (item2["OrderStr"] != DBNull.Value)
                        childitem.Text = item2["OrderStr"].ToString();
                    else
                        childitem.Text = "No OrderStr?";
                    parentitem.Items.Add(childitem);
                }
                tvMain.Items.Add(parentitem);
            }
            // With no current customer the first node is selected; otherwise the node whose Id
            // equals the current customer's CustomerId is selected. If the tree reports this as a
            // selection change, tvMain_SelectedItemChanged then updates the subject and the view
            // shown.
            if (tvMain.Items.Count > 0 && _orderSubject.CurrentCustomerItem == null)
            {
                TreeViewItemId presentnode = (TreeViewItemId)tvMain.Items[0];
                presentnode.IsSelected = true;
            }
            else
            {
                bool found = false;
                foreach (TreeViewItemId nodevehic in tvMain.Items)
                {
                    if (nodevehic.Id == Convert.ToInt32(_orderSubject.CurrentCustomerItem["CustomerId"]))
                    {
                        found = true;
                        nodevehic.IsSelected = true;
                    }
                }
                // When the current customer is not on this page the first node is chosen instead;
                // in the other cases, a match or an empty tree, the customer view is activated
                // with ViewMode.None.
                if (!found && tvMain.Items.Count > 0)
                {
                    TreeViewItemId presentnode = (TreeViewItemId)tvMain.Items[0];
                    presentnode.IsSelected = true;
                }
                else
                    ViewManager.ActivateView("CustomerFlat", ViewMode.None);
            }

        }
        #endregion
        #region AddEmployees
        /// <summary>
        /// Builds a flat list of employees by FirstName, without child nodes, and reselects the
        /// current employee or the first node in the same way as AddCustomers; unlike it, no view
        /// is activated directly here.
        /// </summary>
        private void AddEmployees()
        {
            tvMain.Items.Clear();
            foreach (System.Data.DataRowView item in _chapters[_currentChapter])
            {
                TreeViewItemId parentitem = new TreeViewItemId();
                parentitem.Text = item["FirstName"].ToString();
                parentitem.Id = Convert.ToInt32(item["EmployeeId"]);
                parentitem.ImageUrl = new Uri(@"pack://application:,,,/CALVENIA.WPFUtilities;component/Icons/user_headset.png");
                parentitem.NodeType = NodeTypes.Employee;
                tvMain.Items.Add(parentitem);
            }
            if (tvMain.Items.Count > 0 && _orderSubject.CurrentEmployeeItem == null)
            {
                TreeViewItemId presentnode = (TreeViewItemId)tvMain.Items[0];
                presentnode.IsSelected = true;
            }
            else
            {
                bool found = false;
                foreach (TreeViewItemId nodevehic in tvMain.Items)
                {
                    if (nodevehic.Id == Convert.ToInt32(_orderSubject.CurrentEmployeeItem["EmployeeId"]))
                    {
                        found = true;
                        nodevehic.IsSelected = true;
                    }
                }
                if (!found && tvMain.Items.Count > 0)
                {
                    TreeViewItemId presentnode = (TreeViewItemId)tvMain.Items[0];
                    presentnode.IsSelected = true;
                }
            }
        }
        #endregion
        #region AddManufacturers (no ViewManager)
        /// <summary>
        /// Builds a flat list by ManufacturerName from the rows of the current page and reselects
        /// the current manufacturer or the first node; these nodes get no NodeType and no view is
        /// activated here.
        /// </summary>
        private void AddManufacturers()
        {
            tvMain.Items.Clear();
            foreach (System.Data.DataRowView item in _chapters[_currentChapter])
            {
                TreeViewItemId parentitem = new TreeViewItemId();
                parentitem.Text = item["ManufacturerName"].ToString();
                parentitem.Id = Convert.ToInt32(item["ManufacturerId"]);
                parentitem.ImageUrl = new Uri(@"pack://application:,,,/CALVENIA.WPFUtilities;component/Icons/factory.png");
                tvMain.Items.Add(parentitem);
            }
            if (tvMain.Items.Count > 0 && _orderSubject.CurrentManufacturerItem == null)
            {
                TreeViewItemId presentnode = (TreeViewItemId)tvMain.Items[0];
                presentnode.IsSelected = true;
            }
            else
            {
                bool found = false;
                foreach (TreeViewItemId nodevehic in tvMain.Items)
                {
                    if (nodevehic.Id == Convert.ToInt32(_orderSubject.CurrentManufacturerItem["ManufacturerId"]))
                    {
                        found = true;
                        nodevehic.IsSelected = true;
                    }
                }
                if (!found && tvMain.Items.Count > 0)
                {
                    TreeViewItemId presentnode = (TreeViewItemId)tvMain.Items[0];
                    presentnode.IsSelected = true;
                }
            }
        }
        #endregion
        #region AddVehicles
        /// <summary>
        /// Same pattern as AddCustomers, keyed on VehicleId: each vehicle node, labelled with
        /// RegNumber, lists the orders whose VehicleId matches, and the current vehicle, or else
        /// the first node, is selected again.
        /// </summary>
        private void AddVehicles()
        {
            tvMain.Items.Clear();
            foreach (System.Data.DataRowView item in _chapters[_currentChapter])
            {
                TreeViewItemId parentitem = new TreeViewItemId();
                parentitem.Text = item["RegNumber"].ToString();
                parentitem.Id = Convert.ToInt32(item["VehicleId"]);
                parentitem.ImageUrl = new Uri(@"pack://application:,,,/CALVENIA.WPFUtilities;component/Icons/delivery_truck.png");
                parentitem.NodeType = NodeTypes.Vehicle;
                System.Data.DataRow[] childitems = _orderSubject.dsOrders.Orders.Select("VehicleId = " + parentitem.Id.ToString(), "VehicleId", System.Data.DataViewRowState.CurrentRows);
                foreach (System.Data.DataRow item2 in childitems)
                {
                    TreeViewItemId childitem = new TreeViewItemId();
                    childitem.Id = Convert.ToInt32(item2["OrderId"]);
                    childitem.ImageUrl = setOrderStateIcon((OrderStateTypes)item2["OrderState"]);
                    childitem.NodeType = NodeTypes.Order;
                    if (item2["OrderStr"] != DBNull.Value)
                        childitem.Text = item2["OrderStr"].ToString();
                    else
                        childitem.Text = "No OrderStr?";
                    parentitem.Items.Add(childitem);
                }
                tvMain.Items.Add(parentitem);
            }
            if (tvMain.Items.Count > 0 && _orderSubject.CurrentVehicleItem == null)
            {
                TreeViewItemId presentnode = (TreeViewItemId)tvMain.Items[0];
                presentnode.IsSelected = true;
            }
            else
            {
                bool found = false;
                foreach (TreeViewItemId nodevehic in tvMain.Items)
                {
                    if (nodevehic.Id == Convert.ToInt32(_orderSubject.CurrentVehicleItem["VehicleId"]))
                    {
                        found = true;
                        nodevehic.IsSelected = true;
                    }
                }
                // If the current vehicle is missing from this page the first node is chosen; after
                // a match, or with an empty tree, the vehicle view is activated with
                // ViewMode.None.
                if (!found && tvMain.Items.Count > 0)
                {
                    TreeViewItemId presentnode = (TreeViewItemId)tvMain.Items[0];
                    presentnode.IsSelected = true;
                }
                else
                    ViewManager.ActivateView("VehicleFlat", ViewMode.None);
            }
        }
        #endregion
        #region AddOrderRows
        /// <summary>
        /// Builds one node per order on the current page, labelled with OrderStr and shown with its
        /// state icon, and adds up to three children in a fixed order: the customer, the vehicle
        /// and a second vehicle. Ids that are null or equal to 1 give no child.
        /// </summary>
        private void AddOrderRows()
        {
            tvMain.Items.Clear();
            foreach (System.Data.DataRowView item in _chapters[_currentChapter])
            {
                TreeViewItemId parentitem = new TreeViewItemId();
                // Each child slot is filled at most once per order; when a Select finds several
                // rows the last one wins, since the loops overwrite the slot.
                TreeViewItemId chil1 = null;
                TreeViewItemId chil2 = null;
                TreeViewItemId chil3 = null;
                parentitem.Id = Convert.ToInt32(item["OrderId"]);
                parentitem.ImageUrl = setOrderStateIcon((OrderStateTypes)item["OrderState"]);
                parentitem.NodeType = NodeTypes.Order;
                if (item["OrderStr"] != DBNull.Value)
                    parentitem.Text = item["OrderStr"].ToString();
                else
                    parentitem.Text = "No OrderStr?";
                if (item["CustomerId"] != DBNull.Value && Convert.ToInt32(item["CustomerId"]) != 1)
                {
                    // The customer is looked up by its id, and only CompanyName and the id are
                    // copied into the child node.
                    System.Data.DataRow[] childitems = _orderSubject.dsOrders.Customers.Select(string.Format("CustomerId={0}", item["CustomerId"]), "CustomerId", System.Data.DataViewRowState.CurrentRows);
                    if (childitems != null)
                    {
                        foreach (var item2 in childitems)
                        {
                            chil1 = new TreeViewItemId();
                            chil1.Text = item2["CompanyName"].ToString();
                            chil1.Id = Convert.ToInt32(item2["CustomerId"]);
                            chil1.NodeType = NodeTypes.Customer;
                        }
                    }
                }
                // For an order with VehicleId 7 and VehicleId2 9, both present in Vehicles, the
                // node gets children for vehicle 7 and vehicle 9; with VehicleId2 null or 1, only
                // for vehicle 7. The second vehicle is looked at only when the first one passes
                // this test.
                if (item["VehicleId"] != DBNull.Value && Convert.ToInt32(item["VehicleId"]) != 1)
                {
                    System.Data.DataRow[] childitems = _orderSubject.dsOrders.Vehicles.Select(string.Format("VehicleId={0}", item["VehicleId"]), "VehicleId", System.Data.DataViewRowState.CurrentRows);
                    if (childitems != null)
                    {
                        foreach (var item2 in childitems)
                        {
                            chil2 = new TreeViewItemId();
                            chil2.Text = item2["RegNumber"].ToString();
                            chil2.Id = Convert.ToInt32(item2["VehicleId"]);
                            chil2.NodeType = NodeTypes.Vehicle;
                            // These continue statements only skip the second vehicle; chil2 has
                            // already been filled by then.
                            if (item["VehicleId2"] == DBNull.Value)
                                continue;
                            int vId2 = Convert.ToInt32(item["VehicleId2"]);
                            if (vId2 == 1)
                                continue;
                            // FindByVehicleId looks the second vehicle up by key and gives null
                            // when no such row exists, in which case no third child is added.
                            CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject.VehiclesRow vRow = _orderSubject.dsOrders.Vehicles.FindByVehicleId(vId2);
                            if (vRow == null)
                                continue;
                            chil3 = new TreeViewItemId();
                            chil3.Text = vRow["RegNumber"].ToString();
                            chil3.Id = Convert.ToInt32(item["VehicleId2"]);
                            chil3.NodeType = NodeTypes.Vehicle;
                        }
                    }
                }
                if (chil1 != null)
                    parentitem.Items.Add(chil1);
                if (chil2 != null)
                    parentitem.Items.Add(chil2);
                if (chil3 != null)
                    parentitem.Items.Add(chil3);
                tvMain.Items.Add(parentitem);
            }
            // Orders are matched on the subject's CurrentOrderId rather than on a row field. With
            // no current order item the first node is selected.
            if (tvMain.Items.Count > 0 && _orderSubject.CurrentOrderItem == null)
            {
                TreeViewItemId presentnode = (TreeViewItemId)tvMain.Items[0];
                presentnode.IsSelected = true;
            }
            else
            {
                bool found = false;
                foreach (TreeViewItemId nodevehic in tvMain.Items)
                {
                    if (nodevehic.Id == _orderSubject.CurrentOrderId)
                    {
                        found = true;
                        nodevehic.IsSelected = true;
                    }
                }
                if (!found && tvMain.Items.Count > 0)
                {
                    TreeViewItemId presentnode = (TreeViewItemId)tvMain.Items[0];
                    presentnode.IsSelected = true;
                }
                // A CurrentOrderId of -1 is checked only in this branch; it opens the order view
                // in View mode directly, in addition to any node chosen above.
                if(_orderSubject.CurrentOrderId == -1)
                    ViewManager.ActivateView("OrderFlat", CALVENIA.HomeBase.Views.ViewMode.View);
            }

        }
        #endregion
        #region Helper Methods

        #region Event imageDown Next
        /// <summary>
        /// Steps one page forward. Past the last page the index is pulled back and nothing is
        /// redrawn: with three pages and the index at 2, it goes to 3, then back to 2.
        /// </summary>
        private void imageNext_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _currentChapter = _currentChapter + 1;
            if (_currentChapter > _chapters.Count - 1)
            {
                _currentChapter = _chapters.Count - 1;
            }
            else
            {
                textBlockChapters.Text = (_currentChapter + 1).ToString() + " / " + _chapters.Count.ToString();
                UpdateView();
            }
        }
        #endregion
        #region Event imageDown Previous
        /// <summary>
        /// Steps one page back; at the first page the index is held at 0 and nothing is redrawn.
        /// </summary>
        private void imagePrevious_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _currentChapter = _currentChapter - 1;
            if (_currentChapter < 0)
            {
                _currentChapter = 0;
            }
            else
            {
                textBlockChapters.Text = (_currentChapter + 1).ToString() + " / " + _chapters.Count.ToString();
                UpdateView();
            }
        }
        #endregion
        #region Event imageDown End
        /// <summary>
        /// Jumps to the last page and redraws it; with a single page the index stays 0.
        /// </summary>
        private void imageEnd_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _currentChapter = _chapters.Count - 1;
            textBlockChapters.Text = (_currentChapter + 1).ToString() + " / " + _chapters.Count.ToString();
            UpdateView();
        }
        #endregion
        #region Event imageDown Start
        /// <summary>
        /// Jumps to the first page and redraws it, whatever page was shown.
        /// </summary>
        private void imageStart_MouseDown(object sender, MouseButtonEventArgs e)
        {
            _currentChapter = 0;
            textBlockChapters.Text = (_currentChapter + 1).ToString() + " / " + _chapters.Count.ToString();
            UpdateView();
        }
        #endregion
        #region textBlockChapters keydown
        /// <summary>
        /// Enter in the page box, while it has focus, applies the page number typed there.
        /// </summary>
        private void textBlockChapters_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter && textBlockChapters.IsFocused)
            {
                VerifyChapterInput();
            }
        }
        /// <summary>
        /// Reads the page number typed by the user, ignoring everything from the first slash on, so
        /// the label text 3 / 7 itself gives 3. A number from 1 to the page count becomes the
        /// zero-based index, here 2, and the page is redrawn; text that does not parse or is out of
        /// range restores the page shown before, without a redraw.
        /// </summary>
        private void VerifyChapterInput()
        {
            int previousChapter = _currentChapter;
            int indxandslash = textBlockChapters.Text.IndexOf('/');
            string onlyinput = textBlockChapters.Text;
            if (indxandslash > -1)
                onlyinput = textBlockChapters.Text.Substring(0, indxandslash);
            onlyinput = onlyinput.Trim();
            _currentChapter = 0;
            // TryParse writes _currentChapter even when it fails, setting it to 0, which is why
            // the earlier value is kept in previousChapter.
            bool okay = int.TryParse(onlyinput, out _currentChapter);
            if (okay)
            {
                if (_currentChapter < 1 || _currentChapter > _chapters.Count)
                {
                    _currentChapter = previousChapter;
                    return;
                }
                // The box counts pages from 1 while _currentChapter counts from 0.
                _currentChapter--;
                UpdateView();
            }
            else
                _currentChapter = previousChapter;
            return;
        }
        #endregion
        #region textBoxSearch keydown
        /// <summary>
        /// Shows the search row at 30 pixels when true and collapses it to zero height when false.
        /// </summary>
        private bool _toggleSearch = false;
        private bool ToggleSearch
        {
            get { return _toggleSearch; }
            set
            {
                _toggleSearch = value;
                searchRow.Height = _toggleSearch ? new GridLength(30) : new GridLength(0);
            }
        }
        /// <summary>
        /// Makes user text usable inside a quoted LIKE pattern of a DataView RowFilter: the
        /// wildcards * and % and the brackets are each wrapped in brackets so they match
        /// themselves, and a single quote is doubled so it does not end the string. For example
        /// O'B* becomes O''B[*]. Null or empty text gives an empty result.
        /// </summary>
        private static string EscapeFilterValue(string value)
        {
            if (string.IsNullOrEmpty(value))
                return string.Empty;
            StringBuilder escaped = new StringBuilder(value.Length);
            foreach (char ch in value)
            {
                if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
                    escaped.Append('[').Append(ch).Append(']');
                else if (ch == '\'')
                    escaped.Append("''");
                else
                    escaped.Append(ch);
            }
            return escaped.ToString();
        }
        /// <summary>
        /// Turns the search box text into a prefix match on the label column of the list shown: the
        /// text AB keeps values starting with AB. The RowFilter is stored on the table's
        /// DefaultView, so it stays in force for later redraws until ChangeView clears it.
        /// </summary>
        private void textBoxSearch_KeyDown(object sender, KeyEventArgs e)
        {
            string searchText = EscapeFilterValue(textBoxSearch.Text);
            // Every branch starts again at the first page, so a narrower result with fewer pages
            // cannot put the page past the end of _chapters. FilterTable writes the page label.
            _currentChapter = 0;
            switch (_nodeTypes)
            {
                case NodeTypes.Order:
                    // Open orders exclude the Closed state and the closed list keeps only it, the
                    // same split OrderClearsFilter applies again while paging; the other lists
                    // leave out the row with id 1.
                    _orderSubject.dsOrders.Orders.DefaultView.RowFilter = "OrderStr LIKE'" + searchText + "%' AND OrderState <> " + ((int)OrderStateTypes.Closed).ToString();
                    FilterTable(_orderSubject.dsOrders.Orders.DefaultView);
                    AddOrderRows();
                    break;
                case NodeTypes.Vehicle:
                    _orderSubject.dsOrders.Vehicles.DefaultView.RowFilter = "RegNumber LIKE '" + searchText + "%' AND VehicleId <> 1";
                    FilterTable(_orderSubject.dsOrders.Vehicles.DefaultView);
                    AddVehicles();
                    break;
                case NodeTypes.ClosedOrder:
                    _orderSubject.dsOrders.Orders.DefaultView.RowFilter = "OrderStr LIKE'" + searchText + "%' AND OrderState = " + ((int)OrderStateTypes.Closed).ToString();
                    FilterTable(_orderSubject.dsOrders.Orders.DefaultView);
                    AddOrderRows();
                    break;
                case NodeTypes.Employee:
                    _orderSubject.dsOrders.Employees.DefaultView.RowFilter = "FirstName LIKE '" + searchText + "%' AND EmployeeId <> 1";
                    FilterTable(_orderSubject.dsOrders.Employees.DefaultView);
                    AddEmployees();
                    break;
                case NodeTypes.Customer:
                    _orderSubject.dsOrders.Customers.DefaultView.RowFilter = "CompanyName LIKE '" + searchText + "%' AND CustomerId <> 1";
                    FilterTable(_orderSubject.dsOrders.Customers.DefaultView);
                    AddCustomers();
                    break;
            }
        }
        #endregion
        #region - Update View
        /// <summary>
        /// Redraws the current page after a page change. Only the vehicle list is paged again from
        /// its view first; the others reuse the pages already in _chapters. The search row stays
        /// visible only for open orders and is hidden for every other list.
        /// </summary>
        private void UpdateView()
        {
            switch (_nodeTypes)
            {
                case NodeTypes.Order:
                    AddOrderRows();
                    ToggleSearch = true;
                    break;
                case NodeTypes.Vehicle:
                    FilterTable(_orderSubject.dsOrders.Vehicles.DefaultView);
                    AddVehicles();
                    ToggleSearch = false;
                    break;
                case NodeTypes.ClosedOrder:
                    AddOrderRows();
                    ToggleSearch = false;
                    break;
                case NodeTypes.Customer:
                    AddCustomers();
                    ToggleSearch = false;
                    break;
                case NodeTypes.Employee:
                    AddEmployees();
                    ToggleSearch = false;
                    break;
                default:
                    break;
            }
        }
        #endregion
        #region - SetOrderStateIcon
        /// <summary>
        /// Any state not listed falls back to the same icon as Open.
        /// </summary>
        private Uri setOrderStateIcon(OrderStateTypes state)
        {
            Uri answer;
            // Each known state maps to its own icon from the shared utilities assembly, addressed
            // by a pack URI.
            switch (state)
            {
                case OrderStateTypes.Open:
                    answer = new Uri(@"pack://application:,,,/CALVENIA.WPFUtilities;component/Icons/document_header.png");
                    break;
                case OrderStateTypes.InProgress:
                    answer = new Uri(@"pack://application:,,,/CALVENIA.WPFUtilities;component/Icons/document_pinned.png");
                    break;
                case OrderStateTypes.Offline:
                    answer = new Uri(@"pack://application:,,,/CALVENIA.WPFUtilities;component/Icons/lock.png");
                    break;
                case OrderStateTypes.Hold:
                    answer = new Uri(@"pack://application:,,,/CALVENIA.WPFUtilities;component/Icons/standby.png");
                    break;
                case OrderStateTypes.Closed:
                    answer = new Uri(@"pack://application:,,,/CALVENIA.WPFUtilities;component/Icons/minus.png");
                    break;
                default:
                    answer = new Uri(@"pack://application:,,,/CALVENIA.WPFUtilities;component/Icons/document_header.png");
                    break;
            }
            return answer;
        }
        #endregion
        #region - FilterTable
        /// <summary>
        /// Rebuilds _chapters from the rows of the given view, in its current sort order and after
        /// its RowFilter, keeping only rows that pass OrderClearsFilter for the current mode. An
        /// empty view still leaves one empty page, so _chapters[0] exists for the Add methods and
        /// the label reads 1 / 1.
        /// </summary>
        private void FilterTable(System.Data.DataView currentTable)
        {
            //  Throw out the old chapters
            if (_chapters.Count > 0)
                _chapters.Clear();
            // chapterIndex is the index of the page being filled. rowsInChapter counts the rows accepted into that
            // page so far.
            int chapterIndex = 0;
            int rowsInChapter = 0;
            //  Create a chapter to put content into
            _chapters.Add(new List<System.Data.DataRowView>());
            // A new page is opened only when another row arrives after _orderRange accepted rows,
            // and before that row is checked, so a last page that is exactly full does not by
            // itself add an empty one.
            foreach (System.Data.DataRowView item in currentTable)
            {
                //  When maximum range is reached, create a new chapter
                if (rowsInChapter == _orderRange)
                {
                    _chapters.Add(new List<System.Data.DataRowView>());
                    chapterIndex++;
                    rowsInChapter = 0;
                }
                //  Check for clearance into the filter
                if (OrderClearsFilter(item))
                {
                    rowsInChapter++;
                    _chapters[chapterIndex].Add(item);
                }
            }

            // The label uses _currentChapter as the caller left it; ChangeView and the search
            // reset it to 0 before calling.
            textBlockChapters.Text = (_currentChapter + 1).ToString() + " / " + _chapters.Count.ToString();
        }
        /// <summary>
        /// A second filter applied while paging, on top of any RowFilter: open orders drop the
        /// Closed state, closed orders keep only it, and vehicles, employees and customers drop the
        /// row whose id is 1. Any other mode accepts every row.
        /// </summary>
        private bool OrderClearsFilter(System.Data.DataRowView datarow)
        {
            bool okay = true;
            switch (_nodeTypes)
            {
                case NodeTypes.Order:
                    int orderState = Convert.ToInt32(datarow["OrderState"]);
                    if (orderState == (int)OrderStateTypes.Closed)
                        okay = false;
                    break;
                case NodeTypes.Vehicle:
                    if (Convert.ToInt32(datarow["VehicleId"]) == 1)
                        okay = false;
                    break;
                case NodeTypes.Employee:
                    if (Convert.ToInt32(datarow["EmployeeId"]) == 1)
                        okay = false;
                    break;
                case NodeTypes.Customer:
                    if (Convert.ToInt32(datarow["CustomerId"]) == 1)
                        okay = false;
                    break;
                case NodeTypes.ClosedOrder:
                    int TEMP2 = Convert.ToInt32(datarow["OrderState"]);
                    if (TEMP2 != (int)OrderStateTypes.Closed)
                        okay = false;
                    break;
                default:
                    break;
            }
            return okay;
        }
        #endregion
        #region tvMain_SelectedItemChanged
        /// <summary>
        /// Turns the selected node into the subject's current record and opens the matching view.
        /// The node's Id is looked up as a string in the subject's view for that type, and a result
        /// of -1, meaning no row, deactivates the current view. Nothing happens while the control
        /// is inactive or when the selection is cleared.
        /// </summary>
        private void tvMain_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (e.NewValue == null || tvMain.SelectedItem == null)
                return;
            int index;
            var item = tvMain.SelectedItem as TreeViewItemId;
            if (item != null && Active)
            {
                switch (item.NodeType)
                {
                    case NodeTypes.Order:
                        index = _orderSubject.CurrentOrderView.Find(item.Id.ToString());
                        if (index != -1)
                        {
                            _orderSubject.CurrentOrderItem = _orderSubject.CurrentOrderView[index];
                            if (_orderSubject.CurrentOrderItem != null && Active)
                            {
                                // An order picked while the closed list is shown opens in
                                // RestoreView mode, any other in View mode; order children under
                                // customers and vehicles also arrive here as Order nodes.
                                if (_nodeTypes == NodeTypes.ClosedOrder)
                                {
                                    ViewManager.ActivateView("OrderFlat", ViewMode.RestoreView);
                                }
                                else
                                {
                                    ViewManager.ActivateView("OrderFlat", ViewMode.View);
                                }
                            }
                            else
                                ViewManager.DeactivateCurrentView();
                        }
                        else
                            ViewManager.DeactivateCurrentView();
                        break;
                    case NodeTypes.Vehicle:
                        index = _orderSubject.CurrentVehiclesView.Find(item.Id.ToString());
                        if (index != -1)
                        {
                            _orderSubject.CurrentVehicleItem = _orderSubject.CurrentVehiclesView[index];
                            if (_orderSubject.CurrentVehicleItem != null && Active)
                                ViewManager.ActivateView("VehicleFlat", ViewMode.View);
                            else
                                ViewManager.DeactivateCurrentView();
                        }
                        else
                            ViewManager.DeactivateCurrentView();
                        break;
                    case NodeTypes.Customer:
                        index = _orderSubject.CurrentCustomersView.Find(item.Id.ToString());
                        if (index != -1)
                        {
                            _orderSubject.CurrentCustomerItem = _orderSubject.CurrentCustomersView[index];
                            if (_orderSubject.CurrentCustomerItem != null)
                                ViewManager.ActivateView("CustomerFlat", ViewMode.View);
                            else
                                ViewManager.DeactivateCurrentView();
                        }
                        else
                            ViewManager.DeactivateCurrentView();
                        break;
                    case NodeTypes.Employee:
                        index = _orderSubject.CurrentEmployeeView.Find(item.Id.ToString());
                        if (index != -1)
                        {
                            _orderSubject.CurrentEmployeeItem = _orderSubject.CurrentEmployeeView[index];
                            if (_orderSubject.CurrentEmployeeItem != null)
                                ViewManager.ActivateView("EmployeeFlat", ViewMode.View);
                            else
                                ViewManager.DeactivateCurrentView();
                        }
                        else
                            ViewManager.DeactivateCurrentView();
                        break;
                    case NodeTypes.ClosedOrder:
                        index = _orderSubject.CurrentOrderView.Find(item.Id.ToString());
                        if (index != -1)
                        {
                            _orderSubject.CurrentOrderItem = _orderSubject.CurrentOrderView[index];
                            if (_orderSubject.CurrentOrderItem != null && Active)
                                ViewManager.ActivateView("OrderFlat", ViewMode.View);
                            else
                                ViewManager.DeactivateCurrentView();
                        }
                        else
                            ViewManager.DeactivateCurrentView();
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
        #region ViewManager
        /// <summary>
        /// Receives every view activation and deactivation made here; it has to be set before the
        /// control is activated or a selection is made, since no call in this class checks it for
        /// null.
        /// </summary>
        public ViewManager ViewManager { get; set; }
        #endregion
        #endregion
    }
}
