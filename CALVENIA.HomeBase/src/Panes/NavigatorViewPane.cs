namespace CALVENIA.HomeBase.Panes
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using System.IO;
    using PureComponents.Navigator;
    using CALVENIA.HomeBase.cs.DataSets;
    using CALVENIA.HomeBase.cs;
    using CALVENIA.HomeBase.Views;
    using CALVENIA.HomeBase.Data;
    using CALVENIA.HomeBase.cs.HomeBaseObjects;
    using CALVENIA.HomeBase.Properties;
    using CALVENIA.Plugins;
    using CALVENIA.HomeBase.Utils;
    using CALVENIA.HomeBase.Interfaces;
    using CALVENIA.HomeBase.Services;
    using CALVENIA.HomeBase.Resources;
    using CALVENIA.Interfaces;

    /// <summary>
    /// Navigator pane showing the orders, customers, vehicles and settings groups.
    /// </summary>
    public class NavigatorViewPane : BasePane, IObserver
    {
        public delegate void ActionEventHandler(object sender, ActionEventArgs e);
        public delegate void OrderIdChangedEventHandler(object sender, OrderIdChangedEventArgs e);

        #region My Data classes

        // Order data
        private class MyData
        {
            /// <summary>
            /// The data row for the data
            /// </summary>
            protected DataRow _dataRow;
            /// <summary>
            /// The id of the data item
            /// </summary>
            protected int _id;
            /// <summary>
            /// The viewname that this data is connected to.
            /// </summary>
            protected string _viewName;

            /// <summary>
            /// Default constructor
            /// </summary>
            public MyData()
            {
            }

            /// <summary>
            /// Constructor taking an id and a data row.
            /// </summary>
            /// <param name="id">The id</param>
            /// <param name="row">The data row</param>
            public MyData(int id, DataRow row)
            {
                // The row is kept as given, but every binder in this pane passes null. On the tags
                // built here Row therefore stays null and only the id identifies the item, and the
                // select handler looks the row up again through the order subject's views.
                _dataRow = row;
                _id = id;
            }

            /// <summary>
            /// The id property
            /// </summary>
            public virtual int id { get { return _id; } set { _id = value; } }

            /// <summary>
            /// The data row for the data
            /// </summary>
            public virtual DataRow Row { get { return _dataRow; } set { _dataRow = value; } }

            /// <summary>
            /// The viewname that this data is connected to.
            /// </summary>
            public virtual string ViewName { get { return _viewName; } set { _viewName = value; } }
        }

        /// <summary>
        /// A my oder class that holds the order.
        /// </summary>
        private class MyOrder : MyData
        {
            /// <summary>
            /// Constructor taking an id and a data row
            /// </summary>
            /// <param name="id">The id</param>
            /// <param name="row">The data row</param>
            public MyOrder(int id, System.Data.DataRow row) : base(id, row) { }
        }

        /// <summary>
        /// A class for holding customer information
        /// </summary>
        private class MyCustomer : MyData
        {
            /// <summary>
            /// Constructor taking an id and a data row
            /// </summary>
            /// <param name="id">The id</param>
            /// <param name="row">The data row</param>
            public MyCustomer(int id, System.Data.DataRow row) : base(id, row) { }
        }

        /// <summary>
        /// A class for holding vehicle information
        /// </summary>
        private class MyVehicle : MyData
        {
            /// <summary>
            /// Constructor taking an id and a data row
            /// </summary>
            /// <param name="id">The id</param>
            /// <param name="row">The data row</param>
            public MyVehicle(int id, System.Data.DataRow row) : base(id, row) { }
        }

        /// <summary>
        /// A class for holding employee information
        /// </summary>
        private class MyEmployee : MyData
        {
            /// <summary>
            /// Constructor taking an id
            /// </summary>
            /// <param name="id"></param>
            public MyEmployee(int id)
            {
                // Employee tags keep only the EmployeeId taken from the bound view. Row and
                // ViewName stay null, and selection finds the employee row again through
                // CurrentEmployeeView.
                _id = id;
            }
        }

        /// <summary>
        /// A class for holding manufacturer information
        /// </summary>
        private class MyManufacturer : MyData
        {
            /// <summary>
            /// Constructor taking an id and a data row
            /// </summary>
            /// <param name="id">The id</param>
            /// <param name="row">The data row</param>
            public MyManufacturer(int id, System.Data.DataRow row) : base(id, row){}
        }

        /// <summary>
        /// A class for holding vehicle criteria information
        /// </summary>
        private class MyVehiclesCriteria : MyData
        {
            /// <summary>
            /// Constructor taking an id and a datarow
            /// </summary>
            /// <param name="id">The id</param>
            /// <param name="row">The data row</param>
            public MyVehiclesCriteria(int id, System.Data.DataRow row) : base(id, row) { }
        }

        /// <summary>
        /// A class for holding tire information
        /// </summary>
        private class MyTires : MyData
        {
            /// <summary>
            /// Constructor taking an id
            /// </summary>
            /// <param name="id"></param>
            public MyTires(int id)
            {
                // The id is the running position assigned in PopulateTiresNode, starting at 0.
                // Selection does not read it; it takes the node's Index into CurrentTireXmlIndex
                // instead.
                _id = id;
            }
        }

        /// <summary>
        /// A class for holding axle information
        /// </summary>
        private class MyAxles : MyData
        {
            /// <summary>
            /// Constructor taking an id
            /// </summary>
            /// <param name="id"></param>
            public MyAxles(int id)
            {
                // As with tires, the id is the node's position in the axle list, counted from 0 in
                // PopulateAxleNode, while selection uses the node's Index.
                _id = id;
            }
        }

        /// <summary>
        /// A class for holding task information
        /// </summary>
        private class MyTask : MyData
        {
            /// <summary>
            /// Constructor taking an id and a data row
            /// </summary>
            /// <param name="id">The id</param>
            /// <param name="row">The data row</param>
            public MyTask(int id, System.Data.DataRow row) : base(id, row) { }
        }

        /// <summary>
        /// A class for holding Configuration information.
        /// </summary>
        private class MyConfiguration : MyData
        {
            /// <summary>
            /// Constructor taking only a viewname
            /// </summary>
            /// <param name="viewName"></param>
            public MyConfiguration(string viewName)
                : base(0, null)
            {
                // Only ViewName matters for settings nodes. It is passed unchanged to ActivateView
                // when the node is selected, while the id is 0 and Row is null.
                _viewName = viewName;
            }
        }

        /// <summary>
        /// A class for holding frame configuration information.
        /// </summary>
        private class MyFrameConfiguration : MyData
        {
            /// viewname only
            public MyFrameConfiguration(string viewName)
            {
                // Here ViewName holds a frame configuration file name rather than a view name.
                // SelectCurrentNode compares it with SelectedFrameConfigurationName to mark the
                // matching node.
                _viewName = viewName;
            }
        }
        #endregion

        #region Constants and Data Members

        /// <summary>
        /// An enum holding all the different navigator different kind of navigators
        /// </summary>
        public enum NavigatorViewTypes
        { Orders, Customers, Employees, Vehicles, Manufacturers, Configuration, VehiclesCriteria, Tires, Axles, FrameConfiguration }

        private System.Windows.Forms.TextBox textBox1;
        /// <summary>
        /// Starts empty in the designer and is filled in the constructor from embedded icons after
        /// InitializeComponent. Every toolbar in the pane shares it, so the ImageIndex values set
        /// in the designer only show the right icons because of that add order.
        /// </summary>
        private System.Windows.Forms.ImageList imageListButtons;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The node image indexes used by the binders and SetOrderStateIcon, 0 to 8, refer to this
        /// list. The designer attaches it to most groups, but Tires, Axles and Settings have no
        /// node image list attached.
        /// </summary>
        private System.Windows.Forms.ImageList imageListTreeView;
        private System.Windows.Forms.Panel panelFilter;
        private System.Windows.Forms.ToolBarButton toolBarButton4;
        /// <summary>
        /// Hosts every group. Its SelectedGroup decides which view ActionPane_VisibleChanged
        /// restores and whether DataBindOrders selects a node after a rebuild.
        /// </summary>
        private PureComponents.Navigator.Navigator navigator1;
        private PureComponents.Navigator.Group GroupOrders;
        private PureComponents.Navigator.Group GroupCustomers;
        /// <summary>
        /// Created in CreatePanels around panelFilter. UpdateSoftwareVersion resizes it whenever
        /// the assignee and state filter panels are shown or hidden.
        /// </summary>
        private PureComponents.Navigator.GroupPanel PanelButtons1;
        /// <summary>
        /// This and the following group panels are also built in CreatePanels. Each wraps one
        /// designer search panel so that the panel appears inside its group.
        /// </summary>
        private PureComponents.Navigator.GroupPanel _panelButtonsCustomers;
        private PureComponents.Navigator.GroupPanel _panelVehicleSearch;
        private PureComponents.Navigator.GroupPanel _panelEmployeeSearch;
        private PureComponents.Navigator.GroupPanel _panelManufacturerSearch;
        private PureComponents.Navigator.GroupPanel _panelVehiclesCriteriaSearch;
        private PureComponents.Navigator.GroupPanel _panelFrameConfiguration;
        private System.Windows.Forms.ToolBar toolBarButtons;
        private System.Windows.Forms.ToolBarButton toolBarButtonDelete;
        private System.Windows.Forms.ToolBarButton toolBarButtonEdit;
        private System.Windows.Forms.ToolBarButton toolBarButtonNew;
        private System.Windows.Forms.ToolBarButton toolBarButtonFilterCustomer;
        private System.Windows.Forms.ToolBarButton toolBarButtonFilterOrder;
        private System.Windows.Forms.ToolBarButton toolBarButtonFilterVehicle;
        private PureComponents.Navigator.Group GroupEmployees;
        private PureComponents.Navigator.Group GroupManufacturers;
        private System.Windows.Forms.ImageList imageListGroups;
        private PureComponents.Navigator.Group GroupSettings;
        private PureComponents.Navigator.Group GroupVehicles;
        private System.Windows.Forms.Panel panelCustomerSearch;
        private System.Windows.Forms.ToolBarButton toolBarButtonCustomerEdit;
        private System.Windows.Forms.ToolBarButton toolBarButtonCustomerNew;
        private System.Windows.Forms.ToolBarButton toolBarButtonCustomerDelete;
        private System.Windows.Forms.ToolBar toolBarCustomers;
        private System.Windows.Forms.Panel panelVehicleSearch;
        private System.Windows.Forms.ToolBar toolBarVehicle;
        private System.Windows.Forms.TextBox textBoxCustomerSearch;
        private System.Windows.Forms.TextBox textBoxVehicleSearch;
        private System.Windows.Forms.Panel panelEmployeeSearch;
        private System.Windows.Forms.ToolBar toolBarEmployee;
        private System.Windows.Forms.TextBox textBoxEmployeeSearch;
        private System.Windows.Forms.Panel panelManufacturerSearch;
        private System.Windows.Forms.TextBox textBoxManufacturerSearch;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ToolBar toolBarManufacturer;
        private System.Windows.Forms.ToolBarButton toolBarButtonlVehicleNew;
        private System.Windows.Forms.ToolBarButton toolBarButtonlVehicleEdit;
        private System.Windows.Forms.ToolBarButton toolBarButtonlVehicleDelete;
        private System.Windows.Forms.ToolBarButton toolBarButtonEmployeeNew;
        private System.Windows.Forms.ToolBarButton toolBarButtonEmployeeEdit;
        private System.Windows.Forms.ToolBarButton toolBarButtonEmployeeDelete;
        private System.Windows.Forms.ContextMenu contextMenuOrder;
        private System.Windows.Forms.MenuItem menuItemOrderNew;
        private System.Windows.Forms.MenuItem menuItemOrderEdit;
        private System.Windows.Forms.MenuItem menuItemOrderDelete;
        private System.Windows.Forms.ContextMenu contextMenuCustomers;
        private System.Windows.Forms.MenuItem menuItemCustomerNew;
        private System.Windows.Forms.MenuItem menuItemCustomerEdit;
        private System.Windows.Forms.ContextMenu contextMenuEmployees;
        private System.Windows.Forms.MenuItem menuItemEmployeesNew;
        private System.Windows.Forms.MenuItem menuItemEmployeesEdit;
        private System.Windows.Forms.MenuItem menuItemEmployeesDelete;
        private System.Windows.Forms.ContextMenu contextMenuVehicles;
        private System.Windows.Forms.MenuItem menuItemVehiclesNew;
        private System.Windows.Forms.MenuItem menuItemVehiclesEdit;
        private System.Windows.Forms.MenuItem menuItemVehiclesDelete;
        private PureComponents.Navigator.Group GroupVehiclesCriteria;
        private System.Windows.Forms.ToolBar toolBarVehiclesCriteria;
        private System.Windows.Forms.ToolBarButton toolBarButtonVehiclesCriteriaNew;
        private System.Windows.Forms.ToolBarButton toolBarButtonVehiclesCriteriaDelete;
        private System.Windows.Forms.Panel panelVehiclesCriteriaSearch;
        private System.Windows.Forms.TextBox textBoxVehiclesCriteriaSearch;
        private System.Windows.Forms.ContextMenu contextMenuVehiclesCriteria;
        private System.Windows.Forms.ToolBarButton toolBarButtonVehiclesCriteriaEdit;
        private System.Windows.Forms.MenuItem menuItemVehiclesCriteriaNew;
        private System.Windows.Forms.MenuItem menuItemVehiclesCriteriaEdit;
        private System.Windows.Forms.MenuItem menuItemVehiclesCriteriaDelete;
        private System.Windows.Forms.ToolBarButton toolBarButtonFilterTask;
        private Panel panel6;
        private ContextMenu contextMenuManufacturer;
        private MenuItem menuItemManufacturerNew;
        private MenuItem menuItemManufacturerEdit;
        private MenuItem menuItemManufacturerDelete;
        private ToolBarButton toolBarButtonManufacturerNew;
        private ToolBarButton toolBarButtonManufacturerEdit;
        private ToolBarButton toolBarButtonManufacturerDelete;

        /// <summary>
        /// Not read anywhere in this file.
        /// </summary>
        private bool active = false;

        /// <summary>
        /// Read in the constructor for the theme, and in the configuration, tire and axle binders
        /// for the comma-separated Regions setting.
        /// </summary>
        IConfigurationService _iconfigurationService;
        private Label labelLookFor2;
        private Label labelLookFor3;
        private Label labelLookFor4;
        private Label labelLookFor5;
        private Label labelLookFor6;
        /// <summary>
        /// Obtained from the service manager in the constructor. Its LanguageChanged event reruns
        /// UpdateLanguage on this pane.
        /// </summary>
        private IResourceService _resourceService;
        private MenuItem menuItemCustomerDelete;

        /// <summary>
        /// Each "last search" field starts as "X" rather than empty, so the first bind sees a
        /// different text from the empty search box and always sets the RowFilter.
        /// </summary>
        private string _lastVehicleSearch = "X";
        private string _lastEmployeeSearch = "X";
        private string _lastCustomerSearch = "X";
        private string _lastManufacturerSearch = "X";
        private string _lastVehiclesCriteriaSearch = "X";

        /// <summary>
        /// Null until the OrderSubject setter runs. Almost every binder, handler and Load step
        /// reads it directly, so the setter must run before any of them.
        /// </summary>
        private OrderSubject _orderSubject;

        /// <summary>
        /// The five DataViews below are created lazily on the first bind of their group and then
        /// reused, so each keeps its RowFilter between rebuilds. Dispose releases them.
        /// </summary>
        private DataView _vehiclesCriteria;
        private DataView _vehiclesView;
        private DataView _employeeView;
        /// <summary>
        /// Starts at ByOrders, so the first DataBindOrders lists orders through the filter built
        /// from the check boxes. Only the OrderViewSort setter changes it, and every change
        /// rebuilds the tree.
        /// </summary>
        private SortEventArgs.SortMethod _sortMethod = SortEventArgs.SortMethod.ByOrders;
        private DataView _customersView;
        private DataView _manufacturersView;
        private Panel panel7;
        private Label labelLookFor1;
        private TextBox textBoxLookFor;
        private Label labelEmployeeFilter;
        /// <summary>
        /// Bound to the Employees table on the first Load. Its selected row feeds the EmployeeId
        /// condition in UpdateOrderFilter, and selection or text changes rebuild the orders tree.
        /// </summary>
        private ComboBox comboBoxEmployeeFilter;
        private CheckBox checkBoxDeleted;
        private CheckBox checkBoxOffline;
        private CheckBox checkBoxOpen;
        private CheckBox checkBoxInProgress;
        private CheckBox checkBoxShowClosed;

        /// <summary>
        /// Filled by PopulateFrameConfigurationsNode in the same order as the frame configuration
        /// nodes, so a node's Index is also an index into this array.
        /// </summary>
        private string[] frameConfigurationFiles;
        /// <summary>
        /// This panel and panelOrderStatusFilter are shown or hidden together in
        /// UpdateSoftwareVersion. That method also changes panelFilter's height by their combined
        /// height.
        /// </summary>
        private Panel panelAssignedTo;
        private Panel panelOrderStatusFilter;
        private ToolBarButton toolBarButtonVehiclesCriteriaCopy;
        private Group GroupTires;
        private Group GroupAxles;
        private Group GroupFrameConfiguration;
        private Panel panelFrameConfiguration;
        private ToolBar toolBarFrameConfiguration;
        private ToolBarButton toolBarButtonNewFrameConfiguration;
        private ToolBarButton toolBarButtonEditFrameConfiguration;
        private ToolBarButton toolBarButtonDeleteFrameConfiguration;

        /// <summary>
        /// Replaced on every PopulateVehicleCriteriaNode call. The select handler indexes it by the
        /// selected node's Index, so node order and list order must stay aligned.
        /// </summary>
        private List<AxleConfiguration> customConfigurations = new List<AxleConfiguration>();
        private List<CALVENIA.HomeBase.Data.FrameConfiguration> frameConfigurations = new List<CALVENIA.HomeBase.Data.FrameConfiguration>();

        /// <summary>
        /// Starts as an empty Tiredata and is replaced by the object deserialized in DataBindTires.
        /// PopulateTiresNode builds one node per item in it.
        /// </summary>
        private HomeBase.FormAddTireSize.Tiredata tireList = new HomeBase.FormAddTireSize.Tiredata();
        /// <summary>
        /// Null until the first DataBindAxle, which always assigns at least an empty AxleList
        /// before it looks for the file.
        /// </summary>
        private AxleList axleList;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Constructor
        /// </summary>
        public NavigatorViewPane()
        {
            // Required for Windows Form Designer support
            InitializeComponent();

            // The theme follows the application style. Any other style keeps the theme set in
            // InitializeComponent.
            if (_iconfigurationService == null)
                _iconfigurationService = (IConfigurationService)CALVENIA.HomeBase.Services.ServiceManager.Services.Service<IConfigurationService>();

            if (_iconfigurationService.HomeBaseConfiguration.HomeBaseStyle == HomeBaseStyleType.Default_Microsoft)
                navigator1._Theme = NavigatorTheme.VisualStudio;
            else if (_iconfigurationService.HomeBaseConfiguration.HomeBaseStyle == HomeBaseStyleType.OfficeXP)
                navigator1._Theme = NavigatorTheme.Default;
            else if (_iconfigurationService.HomeBaseConfiguration.HomeBaseStyle == HomeBaseStyleType.Office2003)
                navigator1._Theme = NavigatorTheme.Office;

            // This must run after InitializeComponent, because it wraps the designer panels in
            // navigator group panels and sizes the order panel from panelFilter.
            CreatePanels();

            
            // The order of these additions sets the ImageIndex values the toolbars use: 0 customer
            // filter, 1 order filter, 2 vehicle filter, 3 edit, 4 new, 5 delete, 6 task filter, 7
            // copy.
            Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.icons._24x24.businessman_find.png", imageListButtons);
            Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.icons._24x24.document_find.png", imageListButtons);
            Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.icons._24x24.truck_blue.png", imageListButtons);
            Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.icons._24x24.pencil.png", imageListButtons);
            Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.icons._24x24.add2.png", imageListButtons);
            Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.icons._24x24.delete2.png", imageListButtons);
            Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.icons._24x24.worker.png", imageListButtons);
            Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.icons._24x24.copy.png", imageListButtons);

            // Register observer with change supplier on ResourceService
            _resourceService = (IResourceService)ServiceManager.Services.Service<IResourceService>();
            // A language change reruns UpdateLanguage, which also rebuilds the Settings nodes and
            // may read the order subject's licence level. The order subject is expected to be set
            // by the time the event fires.
            _resourceService.LanguageChanged +=
                new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(_resourceService_LanguageChanged);


        }

        /// <summary>
        /// The value must be the concrete OrderSubject class. Any other IOrderSubject makes the
        /// cast throw. Each assignment subscribes the handlers again, so set it only once.
        /// </summary>
        public IOrderSubject OrderSubject
        {
            set
            {
                _orderSubject = (OrderSubject)value;
                // Most of these events rebuild exactly one group. The order details position event
                // reselects the current order instead, and the order details data event is handled
                // by an empty method.
                _orderSubject.OnOrderDataChanged += new OrderDataChangedEventHandler(_orderSubject_OrderDataChanged);
                _orderSubject.OnVehiclesDataChanged += new OrderSubject.VehiclesDataChangedEventHandler(_orderSubject_VehiclesDataChanged);
                _orderSubject.OnEmployeesDataChanged += new OrderSubject.EmployeesDataChangedEventHandler(_orderSubject_EmployeesDataChanged);
                _orderSubject.OnCustomersDataChanged += new OrderSubject.CustomersDataChangedEventHandler(_orderSubject_CustomersDataChanged);
                _orderSubject.OnOrderDetailsDataChanged += new OrderDetailsDataChangedEventHandler(_orderSubject_OrderDetailsDataChanged);
                _orderSubject.OnVehiclesCriteriaDataChanged += new OrderSubject.VehiclesCriteriaDataChangedEventHandler(_orderSubject_VehiclesCriteriaDataChanged);
                // Tire changes reread TireSize.xml through DataBindTires.
                _orderSubject.OnTiresDataChange += new OrderSubject.TiresDataChangeEventHandler(_orderSubject_TiresDataChanged);
                _orderSubject.OnManufacturersDataChanged += new OrderSubject.ManufacturersDataChangedEventHandler(_orderSubject_OnManufacturersDataChanged);
                _orderSubject.OnOrderDetailsPositionChanged +=new OrderDetailsPositionChangedEventHandler(_orderSubject_OnOrderDetailsPositionChanged);
                // Axle data changes only rebuild the Axles group. The position event on the next
                // line also selects the node at CurrentAxleIndex.
                _orderSubject.OnAxleDataChanged += new OrderSubject.AxleDataChangedEventHandler(_orderSubject_OnAxleDataChanged);
                _orderSubject.OnAxlePositionChanged += new OrderSubject.AxlePositionChangedEventHandler(_orderSubject_OnAxlePositionChanged);
                // Frame configuration changes use a plain EventHandler and make the pane list the
                // configuration files again.
                _orderSubject.OnFrameConfigurationDataChanged += new EventHandler(_orderSubject_OnFrameConfigurationDataChanged);
            }

        }

        void _orderSubject_OnFrameConfigurationDataChanged(object sender, EventArgs e)
        {
            // Disposes the old frame nodes and builds new ones from the file list returned by a
            // new XML configuration manager.
            DataBindFrameConfigurations();
        }

        void _orderSubject_OnAxlePositionChanged(object sender, EventArgs e)
        {
            // The group is rebuilt before the select, so the index refers to the freshly read axle
            // list rather than the nodes shown before.
            DataBindAxle();
            // CurrentAxleIndex must be lower than the number of axle nodes. A higher value throws
            // when it is used as an index.
            if (_orderSubject.CurrentAxleIndex > -1)
            {
                if (GroupAxles.Nodes.Count > 0)
                {
                    Node node = new Node();
                    node = GroupAxles.Nodes[_orderSubject.CurrentAxleIndex];
                    // Selecting raises AfterNodeSelect. Its axle branch writes the same node Index
                    // back into CurrentAxleIndex and, in navigator mode, activates the Axles view.
                    node.Select();
                }
            }
        }

        void _orderSubject_OnAxleDataChanged(object sender, EventArgs e)
        {
            // Rebuilds from AxleTypeList.xml without touching the current selection.
            DataBindAxle();
        }

        /// <summary>
        /// Subscribed and unsubscribed like the other handlers, but order detail data changes cause
        /// no rebuild in this pane.
        /// </summary>
        void _orderSubject_OrderDetailsDataChanged(object sender, EventArgs e)
        {
        }

        void _orderSubject_OrderDataChanged(object sender, EventArgs e)
        {
            // Rebuilds the whole Orders group in the current sort mode, starting with a fresh
            // filter string.
            DataBindOrders();
        }

        void _orderSubject_VehiclesDataChanged(object sender, EventArgs e)
        {
            // Reruns the vehicle binder. The cached view keeps its RowFilter when the search text
            // has not changed since the last bind.
            DataBindVehicles();
        }

        void _orderSubject_EmployeesDataChanged(object sender, EventArgs e)
        {
            // Same pattern for employees: the nodes are rebuilt from the cached view and its
            // current filter.
            DataBindEmployees();
        }

        void _orderSubject_CustomersDataChanged(object sender, EventArgs e)
        {
            // Same pattern for customers.
            DataBindCustomers();
        }

        void _orderSubject_VehiclesCriteriaDataChanged(object sender, EventArgs e)
        {
            // Rebuilds the configuration nodes from the XML configuration manager, not from the
            // VehiclesCriteria table.
            DataBindVehiclesCriteria();
        }

        void _orderSubject_TiresDataChanged(object sender, EventArgs e)
        {
            // Rereads TireSize.xml. A missing or unreadable file therefore throws back into
            // whoever raised the tire change event.
            DataBindTires();
        }

        void _orderSubject_OnManufacturersDataChanged(object sender, EventArgs e)
        {
            // Same pattern for manufacturers.
            DataBindManufacturers();
        }
        #endregion        

        protected override void Dispose(bool disposing)
        {
            // Unsubscribes from the order subject so that it no longer holds a reference to this
            // pane after disposal.
            if (disposing)
            {
                // The cached views are released only here. The binders never recreate them once
                // built.
                if (_vehiclesCriteria != null)
                    _vehiclesCriteria.Dispose();
                if (_vehiclesView != null)
                    _vehiclesView.Dispose();
                if (_employeeView != null)
                    _employeeView.Dispose();
                if (_customersView != null)
                    _customersView.Dispose();
                if (_manufacturersView != null)
                    _manufacturersView.Dispose();
                // Detaches the combo from the Employees table before the pane goes away.
                comboBoxEmployeeFilter.DataBindings.Clear();
                comboBoxEmployeeFilter.DataSource = null;

                if (_orderSubject != null)
                {
                    // Removing a newly built delegate works because delegate equality compares
                    // target and method, so each line removes the handler the setter added.
                    _orderSubject.OnOrderDataChanged -= new OrderDataChangedEventHandler(_orderSubject_OrderDataChanged);
                    _orderSubject.OnVehiclesDataChanged -= new OrderSubject.VehiclesDataChangedEventHandler(_orderSubject_VehiclesDataChanged);
                    _orderSubject.OnEmployeesDataChanged -= new OrderSubject.EmployeesDataChangedEventHandler(_orderSubject_EmployeesDataChanged);
                    _orderSubject.OnCustomersDataChanged -= new OrderSubject.CustomersDataChangedEventHandler(_orderSubject_CustomersDataChanged);
                    _orderSubject.OnOrderDetailsDataChanged -= new OrderDetailsDataChangedEventHandler(_orderSubject_OrderDetailsDataChanged);
                    _orderSubject.OnVehiclesCriteriaDataChanged -= new OrderSubject.VehiclesCriteriaDataChangedEventHandler(_orderSubject_VehiclesCriteriaDataChanged);
                    _orderSubject.OnManufacturersDataChanged -= new OrderSubject.ManufacturersDataChangedEventHandler(_orderSubject_OnManufacturersDataChanged);
                    _orderSubject.OnOrderDetailsPositionChanged -= new OrderDetailsPositionChangedEventHandler(_orderSubject_OnOrderDetailsPositionChanged);
                    _orderSubject.OnAxleDataChanged -= new OrderSubject.AxleDataChangedEventHandler(_orderSubject_OnAxleDataChanged);
                }

                // The container owns the image lists created with it in InitializeComponent, so
                // disposing it disposes them too.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class disposal runs for both disposing and finalizer calls.
            base.Dispose(disposing);
        }
       

        private void CreatePanels()
        {
            // PanelButtons1
            this.PanelButtons1 = new PureComponents.Navigator.GroupPanel();
            this.PanelButtons1.BackColor = Color.White;
            this.PanelButtons1.BackFadeColor = Color.Gray;
            this.PanelButtons1.BorderLine = true;
            this.PanelButtons1.BorderLineColor = Color.LightGray;
            this.PanelButtons1.FillStyle = PureComponents.Navigator.GroupPanelFillStyle.Solid;
            this.PanelButtons1.Location = new System.Drawing.Point(0, 0);
            this.PanelButtons1.Name = "PanelButtons1";
            // Only this panel copies panelFilter's size. The search panels below use fixed sizes.
            this.PanelButtons1.Size = this.panelFilter.Size;
            this.PanelButtons1.TabIndex = 0;
            // Adding the designer panel to the group panel's Controls moves it out of the pane,
            // because a WinForms control has only one parent.
            this.PanelButtons1.Controls.AddRange(new Control[] { this.panelFilter });
            this.GroupOrders.Panel = this.PanelButtons1;
            this.GroupOrders.FitPanel();

            // _panelButtonsCustomers
            this._panelButtonsCustomers = new PureComponents.Navigator.GroupPanel();
            this._panelButtonsCustomers.BackColor = Color.White;
            this._panelButtonsCustomers.BackFadeColor = Color.Gray;
            this._panelButtonsCustomers.BorderLine = true;
            this._panelButtonsCustomers.BorderLineColor = Color.LightGray;
            this._panelButtonsCustomers.FillStyle = PureComponents.Navigator.GroupPanelFillStyle.Solid;
            this._panelButtonsCustomers.Location = new System.Drawing.Point(0, 0);
            this._panelButtonsCustomers.Name = "PanelButtonsCustomers";
            // 200 by 88 is shared by the search panels. The frame configuration panel below uses
            // 200 by 34, the height of its single toolbar.
            this._panelButtonsCustomers.Size = new System.Drawing.Size(200, 88);
            this._panelButtonsCustomers.TabIndex = 0;
            this._panelButtonsCustomers.Controls.AddRange(new Control[] { this.panelCustomerSearch });
            this.GroupCustomers.Panel = this._panelButtonsCustomers;
            this.GroupCustomers.FitPanel();

            // _panelVehicleSearch
            this._panelVehicleSearch = new PureComponents.Navigator.GroupPanel();
            this._panelVehicleSearch.BackColor = Color.White;
            this._panelVehicleSearch.BackFadeColor = Color.Gray;
            this._panelVehicleSearch.BorderLine = true;
            this._panelVehicleSearch.BorderLineColor = Color.LightGray;
            this._panelVehicleSearch.FillStyle = PureComponents.Navigator.GroupPanelFillStyle.Solid;
            this._panelVehicleSearch.Location = new System.Drawing.Point(0, 0);
            this._panelVehicleSearch.Name = "PanelButtonsVehicles";
            this._panelVehicleSearch.Size = new System.Drawing.Size(200, 88);
            this._panelVehicleSearch.TabIndex = 0;
            this._panelVehicleSearch.Controls.AddRange(new Control[] { this.panelVehicleSearch });
            this.GroupVehicles.Panel = this._panelVehicleSearch;
            this.GroupVehicles.FitPanel();

            // _panelEmployeeSearch
            this._panelEmployeeSearch = new PureComponents.Navigator.GroupPanel();
            this._panelEmployeeSearch.BackColor = Color.White;
            this._panelEmployeeSearch.BackFadeColor = Color.Gray;
            this._panelEmployeeSearch.BorderLine = true;
            this._panelEmployeeSearch.BorderLineColor = Color.LightGray;
            this._panelEmployeeSearch.FillStyle = PureComponents.Navigator.GroupPanelFillStyle.Solid;
            this._panelEmployeeSearch.Location = new System.Drawing.Point(0, 0);
            this._panelEmployeeSearch.Name = "PanelButtonsEmployees";
            this._panelEmployeeSearch.Size = new System.Drawing.Size(200, 88);
            this._panelEmployeeSearch.TabIndex = 0;
            this._panelEmployeeSearch.Controls.AddRange(new Control[] { this.panelEmployeeSearch });
            this.GroupEmployees.Panel = this._panelEmployeeSearch;
            this.GroupEmployees.FitPanel();

            // _panelManufacturerSearch
            this._panelManufacturerSearch = new PureComponents.Navigator.GroupPanel();
            this._panelManufacturerSearch.BackColor = Color.White;
            this._panelManufacturerSearch.BackFadeColor = Color.Gray;
            this._panelManufacturerSearch.BorderLine = true;
            this._panelManufacturerSearch.BorderLineColor = Color.LightGray;
            this._panelManufacturerSearch.FillStyle = PureComponents.Navigator.GroupPanelFillStyle.Solid;
            this._panelManufacturerSearch.Location = new System.Drawing.Point(0, 0);
            this._panelManufacturerSearch.Name = "PanelManufacturerEmployees";
            this._panelManufacturerSearch.Size = new System.Drawing.Size(200, 88);
            this._panelManufacturerSearch.TabIndex = 0;
            this._panelManufacturerSearch.Controls.AddRange(new Control[] { this.panelManufacturerSearch });
            this.GroupManufacturers.Panel = this._panelManufacturerSearch;
            this.GroupManufacturers.FitPanel();

            // _panelVehiclesCriteriaSearch
            this._panelVehiclesCriteriaSearch = new PureComponents.Navigator.GroupPanel();
            this._panelVehiclesCriteriaSearch.BackColor = Color.White;
            this._panelVehiclesCriteriaSearch.BackFadeColor = Color.Gray;
            this._panelVehiclesCriteriaSearch.BorderLine = true;
            this._panelVehiclesCriteriaSearch.BorderLineColor = Color.LightGray;
            this._panelVehiclesCriteriaSearch.FillStyle = PureComponents.Navigator.GroupPanelFillStyle.Solid;
            this._panelVehiclesCriteriaSearch.Location = new System.Drawing.Point(0, 0);
            this._panelVehiclesCriteriaSearch.Name = "PanelVehiclesCriteriaSearch";
            this._panelVehiclesCriteriaSearch.Size = new System.Drawing.Size(200, 88);
            this._panelVehiclesCriteriaSearch.TabIndex = 0;
            this._panelVehiclesCriteriaSearch.Controls.AddRange(new Control[] { this.panelVehiclesCriteriaSearch });
            this.GroupVehiclesCriteria.Panel = this._panelVehiclesCriteriaSearch;
            this.GroupVehiclesCriteria.FitPanel();

            // _panelFrameConfiguration
            this._panelFrameConfiguration = new PureComponents.Navigator.GroupPanel();
            this._panelFrameConfiguration.BackColor = Color.White;
            this._panelFrameConfiguration.BackFadeColor = Color.Gray;
            this._panelFrameConfiguration.BorderLine = true;
            this._panelFrameConfiguration.BorderLineColor = Color.LightGray;
            this._panelFrameConfiguration.FillStyle = PureComponents.Navigator.GroupPanelFillStyle.Solid;
            this._panelFrameConfiguration.Location = new System.Drawing.Point(0, 0);
            this._panelFrameConfiguration.Name = "PanelFrameConfiguration";
            this._panelFrameConfiguration.Size = new System.Drawing.Size(200, 34);
            this._panelFrameConfiguration.TabIndex = 0;
            this._panelFrameConfiguration.Controls.AddRange(new Control[] { this.panelFrameConfiguration });
            this.GroupFrameConfiguration.Panel = this._panelFrameConfiguration;
            this.GroupFrameConfiguration.FitPanel();
        }

        /// <summary>
        /// Escapes a search text so it can be used inside a LIKE filter expression.
        /// </summary>
        /// <param name="value">The search text</param>
        /// <returns>The escaped text</returns>
        private static string EscapeLikeValue(string value)
        {
            // A null search becomes empty, and an empty value placed between the '*' wildcards of
            // the binders matches every row.
            if (value == null)
                return String.Empty;

            System.Text.StringBuilder escaped = new System.Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                // Wildcard and bracket characters are wrapped in brackets so the filter treats
                // them as literal text. A quote is doubled so it cannot close the string literal.
                // For example, 10%'s becomes 10[%]''s.
                if (c == '*' || c == '%' || c == '[' || c == ']')
                    escaped.Append('[').Append(c).Append(']');
                else if (c == '\'')
                    escaped.Append("''");
                else
                    escaped.Append(c);
            }
            // The result is only the escaped text. Callers add the quotes and the leading or
            // trailing '*' themselves.
            return escaped.ToString();
        }

        /// <summary>
        /// Creates reader settings that do not process document type definitions.
        /// </summary>
        private static System.Xml.XmlReaderSettings CreateSafeXmlReaderSettings()
        {
            System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
            // Ignore skips a DOCTYPE rather than failing, so a file that carries one still loads.
            settings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
            // With no resolver, references to external resources are not fetched while the file is
            // read.
            settings.XmlResolver = null;
            return settings;
        }

        private void DataBindEmployees()
        {
            // Layout is suspended while nodes are removed and added, and resumed at the end of the
            // method, so the control does not relayout per node.
            navigator1.SuspendLayout();

            // The loop bound is fixed at the starting count and the index is always 0. Each tag is
            // set to null so the old nodes no longer hold MyEmployee objects.
            for (int i = GroupEmployees.Nodes.Count, j = 0; j < i; j++)
            {
                if (GroupEmployees.Nodes[0] != null)
                {
                    GroupEmployees.Nodes[0].Tag = null;
                    GroupEmployees.Nodes[0].Dispose();
                }
            }
            // Clear then removes whatever is still in the collection.
            GroupEmployees.Nodes.Clear();

            if (_employeeView == null)
            {
                // Created once over current rows, sorted by FirstName. The subject's dataset must
                // already contain an Employees table.
                _employeeView = new DataView(_orderSubject.dsOrders.Tables["Employees"], "", "FirstName", DataViewRowState.CurrentRows);
            }

            // The filter is rewritten only when the text changed. Otherwise the view keeps its
            // previous filter, and a DataView still reflects rows added, changed or deleted in its
            // table.
            if (_lastEmployeeSearch != textBoxEmployeeSearch.Text)
            {
                // The row filter reads as (FirstName matches AND EmployeeId <> 1) OR (LastName
                // matches AND EmployeeId <> 1), because AND binds tighter than OR, so the employee
                // with id 1 is left out whichever name matches.
                _employeeView.RowFilter = "FirstName LIKE '*" + EscapeLikeValue(textBoxEmployeeSearch.Text) + "*' AND EmployeeId <> 1 OR LastName LIKE '*" + EscapeLikeValue(textBoxEmployeeSearch.Text) + "*' AND EmployeeId <> '1'";
                _lastEmployeeSearch = textBoxEmployeeSearch.Text;
            }
            // Enumerating the view yields its filtered, sorted rows. Each row becomes one node
            // with image 3.
            foreach (DataRowView rowView in _employeeView)
            {
                Node node = new Node();
                node.Text = rowView["FirstName"].ToString();
                node.Tag = new MyEmployee(Convert.ToInt32(rowView["EmployeeId"]));
                node.ImageIndex = 3;
                GroupEmployees.Nodes.Add(node);
            }
            navigator1.ResumeLayout();
        }

        private void DataBindCustomers()
        {
            navigator1.SuspendLayout();

            for (int i = GroupCustomers.Nodes.Count, j = 0; j < i; j++)
            {
                if (GroupCustomers.Nodes[0] != null)
                {
                    GroupCustomers.Nodes[0].Tag = null;
                    GroupCustomers.Nodes[0].Dispose();
                }
            }
            GroupCustomers.Nodes.Clear();

            if (_customersView == null)
            {
                // Sorted by CompanyName, so the customer nodes appear in name order.
                _customersView = new DataView(_orderSubject.dsOrders.Tables["Customers"], "", "CompanyName", DataViewRowState.CurrentRows);
            }

            if (_lastCustomerSearch != textBoxCustomerSearch.Text)
            {
                // For example, typing Ab gives CompanyName LIKE '*Ab*' AND CustomerId <> '1'. That
                // is a match anywhere in the name, with customer 1 left out.
                _customersView.RowFilter = "CompanyName LIKE '*" + EscapeLikeValue(textBoxCustomerSearch.Text) + "*' AND CustomerId <> '1'";
                _lastCustomerSearch = textBoxCustomerSearch.Text;
            }

            foreach (DataRowView rowView in _customersView)
            {
                Node node = new Node();
                node.Text = rowView["CompanyName"].ToString();
                // Only the id goes into the tag. The select handler finds the row again through
                // CurrentCustomersView.
                node.Tag = new MyCustomer(Convert.ToInt32(rowView["CustomerId"]), null);
                // Image 0 is also used for customer children in the Orders group.
                node.ImageIndex = 0;
                GroupCustomers.Nodes.Add(node);
            }
            navigator1.ResumeLayout();
        }

        private void DataBindManufacturers()
        {
            navigator1.SuspendLayout();

            for (int i = GroupManufacturers.Nodes.Count, j = 0; j < i; j++)
            {
                if (GroupManufacturers.Nodes[0] != null)
                {
                    GroupManufacturers.Nodes[0].Tag = null;
                    GroupManufacturers.Nodes[0].Dispose();
                }
            }
            GroupManufacturers.Nodes.Clear();

            if (_manufacturersView == null)
            {
                // Sorted by ManufacturerName over current rows.
                _manufacturersView = new DataView(_orderSubject.dsOrders.Tables["Manufacturers"], "", "ManufacturerName", DataViewRowState.CurrentRows);
            }

            if (_lastManufacturerSearch != textBoxManufacturerSearch.Text)
            {
                // For example, typing Vo gives ManufacturerName LIKE '*Vo*' AND ManufacturerId <>
                // '1', so manufacturer 1 never gets a node.
                _manufacturersView.RowFilter = "ManufacturerName LIKE '*" + EscapeLikeValue(textBoxManufacturerSearch.Text) + "*' AND ManufacturerId <> '1'";
                _lastManufacturerSearch = textBoxManufacturerSearch.Text;
            }

            foreach (DataRowView rowView in _manufacturersView)
            {
                Node node = new Node();
                node.Text = rowView["ManufacturerName"].ToString();
                node.Tag = new MyManufacturer(Convert.ToInt32(rowView["ManufacturerId"]), null);
                node.ImageIndex = 0;
                GroupManufacturers.Nodes.Add(node);
            }

            navigator1.ResumeLayout();
        }

        private void DataBindVehicles()
        {
            navigator1.SuspendLayout();

            for (int i = GroupVehicles.Nodes.Count, j = 0; j < i; j++)
            {
                if (GroupVehicles.Nodes[0] != null)
                {
                    GroupVehicles.Nodes[0].Tag = null;
                    GroupVehicles.Nodes[0].Dispose();
                }
            }
            GroupVehicles.Nodes.Clear();

            if (_vehiclesView == null)
            {
                // Sorted by VehicleId, so nodes follow id order even though their text is the
                // registration number.
                _vehiclesView = new DataView(_orderSubject.dsOrders.Tables["Vehicles"], "", "VehicleId", DataViewRowState.CurrentRows);
            }

            if (textBoxVehicleSearch.Text != _lastVehicleSearch)
            {
                // Matches RegNumber anywhere in the text and hides vehicle 1, the same id the
                // order views skip.
                _vehiclesView.RowFilter = "RegNumber LIKE '*" + EscapeLikeValue(textBoxVehicleSearch.Text) + "*' AND VehicleId <> '1'";
                _lastVehicleSearch = textBoxVehicleSearch.Text;
            }

            foreach (DataRowView rowView in _vehiclesView)
            {
                Node node = new Node();
                node.Text = rowView["RegNumber"].ToString();
                node.Tag = new MyVehicle(Convert.ToInt32(rowView["VehicleId"]), null);
                // Image 2 is the vehicle image used in every group.
                node.ImageIndex = 2;
                GroupVehicles.Nodes.Add(node);
            }
            navigator1.ResumeLayout();
        }

        private void DataBindVehiclesCriteria()
        {
            navigator1.SuspendLayout();

            for (int i = GroupVehiclesCriteria.Nodes.Count, j = 0; j < i; j++)
            {
                if (GroupVehiclesCriteria.Nodes[0] != null)
                {
                    GroupVehiclesCriteria.Nodes[0].Tag = null;
                    GroupVehiclesCriteria.Nodes[0].Dispose();
                }
            }
            GroupVehiclesCriteria.Nodes.Clear();

            // Starts null. String concatenation treats null as empty, so the first append yields
            // just the quoted item.
            string regions = null;
            // Turns the comma-separated Regions setting into a quoted IN list. For example,
            // "SWE,NOR" becomes "'SWE','NOR'".
            string[] regionArray = _iconfigurationService.HomeBaseConfiguration.Regions.Split(Convert.ToChar(","));
            // Marks the first item, which gets no leading comma. An empty Regions setting still
            // splits into one empty item and gives ''.
            int count = 0;
            foreach (string iso in regionArray)
            {
                if (count == 0)
                    regions += "'" + iso + "'";
                else
                    regions += ",'" + iso + "'";
                count++;
            }

            if (_vehiclesCriteria == null)
            {
                // Created once over current rows, sorted by VehicleCriteriaId.
                _vehiclesCriteria = new DataView(_orderSubject.dsOrders.Tables["VehiclesCriteria"], "", "VehicleCriteriaId", DataViewRowState.CurrentRows);
            }

            if (textBoxVehiclesCriteriaSearch.Text != _lastVehiclesCriteriaSearch)
            {
                // Hides deleted criteria, criteria disabled for edit, id 1, and any country
                // outside the configured regions.
                _vehiclesCriteria.RowFilter = "Name LIKE '*" + EscapeLikeValue(textBoxVehiclesCriteriaSearch.Text) + "*'"
                                                + " AND Status <> "
                                                + Convert.ToInt32(CALVENIA.HomeBase.cs.VehiclesCriteriaStatusType.Deleted)
                                                + " AND Status <> "
                                                + Convert.ToInt32(CALVENIA.HomeBase.cs.VehiclesCriteriaStatusType.DisabledForEdit)
                                                + " AND VehicleCriteriaId <> 1"
                                                + " AND CountriesIsoCode3 IN(" + regions + ")";
                // Remembers the text so the filter is not rebuilt until the search changes again.
                _lastVehiclesCriteriaSearch = textBoxVehiclesCriteriaSearch.Text;
            }

            // The nodes are then rebuilt from the XML axle configurations, not from this DataView.
            // The view's filter does not decide which nodes appear.
            PopulateVehicleCriteriaNode();

            navigator1.ResumeLayout();
        }

        /// <summary>
        /// Node order must match the order of customConfigurations. On selection the node's Index
        /// is used to look up the configuration name, not the tag id.
        /// </summary>
        private void PopulateVehicleCriteriaNode()
        {
            // Cleared again here, although the caller has already disposed and cleared the old
            // nodes.
            GroupVehiclesCriteria.Nodes.Clear();

            // Declare variables
            int count = 0;

            // A new manager is created on every call, so the configurations are read afresh on
            // each rebuild.
            XMLConfigurationManager xmlTests = new XMLConfigurationManager();
            // The result must be a List<AxleConfiguration>. Any other type makes the as-cast give
            // null, and the loop below then throws.
            customConfigurations = xmlTests.GetAxleConfigurations() as List<AxleConfiguration>;

            // Loops through all the elements in the root
            foreach (AxleConfiguration xAxleConfiguration in customConfigurations)
            {
                // Creates a new node
                Node node = new Node();

                // Retrieves the required test information
                node.Text = xAxleConfiguration.Name;

                // Sets the node tag to the ID of the test
                node.Tag = new MyVehiclesCriteria(count, null);
                node.ImageIndex = 2;

                // Nodes are added in list order, which keeps each node's Index equal to its
                // position in customConfigurations.
                GroupVehiclesCriteria.Nodes.Add(node);
            }
        }

        private void DataBindFrameConfigurations()
        {
            navigator1.SuspendLayout();

            for (int i = GroupFrameConfiguration.Nodes.Count, j = 0; j < i; j++)
            {
                if (GroupFrameConfiguration.Nodes[0] != null)
                {
                    GroupFrameConfiguration.Nodes[0].Tag = null;
                    GroupFrameConfiguration.Nodes[0].Dispose();
                }
            }
            GroupFrameConfiguration.Nodes.Clear();

            // Builds the new nodes after the old ones are disposed, with layout still suspended.
            PopulateFrameConfigurationsNode();

            navigator1.ResumeLayout();
        }

        /// <summary>
        /// Node order must match frameConfigurationFiles. On selection the node index picks the
        /// file name.
        /// </summary>
        private void PopulateFrameConfigurationsNode()
        {
            GroupFrameConfiguration.Nodes.Clear();
            int count = 0;
            XMLConfigurationManager xmlTests = new XMLConfigurationManager();
            // The result must be a List<string>, or the as-cast gives null and ToArray throws.
            // ToArray copies the names, so the array the select handler indexes is fixed until the
            // next rebuild.
            frameConfigurationFiles = (xmlTests.GetFrameConfigurations() as List<string>).ToArray();

            foreach (string fileName in frameConfigurationFiles)
            {
                // Creates a new node
                PureComponents.Navigator.Node node = new PureComponents.Navigator.Node();

                // Retrieves the required test information
                node.Text = fileName;

                // Sets the node tag to the ID of the test
                node.Tag = new MyFrameConfiguration(fileName);
                node.ImageIndex = 2;

                // Added in array order, so node Index and array index stay the same.
                GroupFrameConfiguration.Nodes.Add(node);

                // Increment count
                count++;
            }
        }

        private void DataBindTires()
        {
            navigator1.SuspendLayout();

            for (int i = GroupTires.Nodes.Count, j = 0; j < i; j++)
            {
                if (GroupTires.Nodes[0] != null)
                {
                    GroupTires.Nodes[0].Tag = null;
                    GroupTires.Nodes[0].Dispose();
                }
            }
            GroupTires.Nodes.Clear();

            string regions = null;
            string[] regionArray = _iconfigurationService.HomeBaseConfiguration.Regions.Split(Convert.ToChar(","));
            int count = 0;
            foreach (string iso in regionArray)
            {
                if (count == 0)
                    regions += "'" + iso + "'";
                else
                    regions += ",'" + iso + "'";
                count++;
            }

            // Reads TireSize.xml from the application folder. If the file is missing or invalid,
            // the exception reaches the caller and no tire nodes are built.
            this.tireList.Items.Clear();

            // The path is the executable's folder plus TireSize.xml. The file is read on every
            // rebind.
            string tireXmlList = Convert.ToString(Application.StartupPath + "\\TireSize.xml");
            XmlSerializer deserializer = new XmlSerializer(typeof(HomeBase.FormAddTireSize.Tiredata));
            TextReader reader = new StreamReader(tireXmlList);
            // The deserialized object replaces tireList as a whole, so items from the previous
            // read do not survive.
            tireList = (HomeBase.FormAddTireSize.Tiredata)deserializer.Deserialize(System.Xml.XmlReader.Create(reader, CreateSafeXmlReaderSettings()));
            reader.Close();

            PopulateTiresNode();

            navigator1.ResumeLayout();
        }

        private void PopulateTiresNode()
        {
            // Cleared again although DataBindTires has already cleared the group.
            GroupTires.Nodes.Clear();

            // Declare variables
            int count = 0;

            // Loops through all the elements in the root
            foreach (HomeBase.FormAddTireSize.Tire xTire in this.tireList.Items)
            {
                // Creates a new node
                Node node = new Node();

                // Retrieves the required test information
                node.Text = xTire.tiresize;

                // Sets the node tag to the ID of the test
                node.Tag = new MyTires(count++);

                // Tire nodes get no ImageIndex, and GroupTires has no node image list.
                GroupTires.Nodes.Add(node);
            }
        }

        private void DataBindAxle()
        {
            navigator1.SuspendLayout();

            for (int i = GroupAxles.Nodes.Count, j = 0; j < i; j++)
            {
                if (GroupAxles.Nodes[0] != null)
                {
                    GroupAxles.Nodes[0].Tag = null;
                    GroupAxles.Nodes[0].Dispose();
                }
            }
            GroupAxles.Nodes.Clear();

            string regions = null;
            string[] regionArray = _iconfigurationService.HomeBaseConfiguration.Regions.Split(Convert.ToChar(","));
            int count = 0;
            foreach (string iso in regionArray)
            {
                if (count == 0)
                    regions += "'" + iso + "'";
                else
                    regions += ",'" + iso + "'";
                count++;
            }

            string path = Convert.ToString(Application.StartupPath + "\\AxleTypeList.xml");

            XmlSerializer deserializer = new XmlSerializer(typeof(AxleList));
            // Reset before the file check, so a file that has gone away leaves an empty list
            // rather than the previous one.
            axleList = new AxleList();
            // If AxleTypeList.xml is missing, the list stays empty and the Axles group is left
            // with no nodes, without raising an error.
            if (File.Exists(path))
            {
                // The using block closes the reader even when deserialization throws.
                using (TextReader reader = new StreamReader(path))
                {
                    axleList = (AxleList)deserializer.Deserialize(System.Xml.XmlReader.Create(reader, CreateSafeXmlReaderSettings()));
                }

                PopulateAxleNode();
            }

            navigator1.ResumeLayout();
        }

        private void PopulateAxleNode()
        {
            // Clears the group again before adding the new nodes.
            GroupAxles.Nodes.Clear();

            // Declare variables
            int count = 0;

            // Loops through all the elements in the root
            foreach (AxleType axleType in this.axleList.ListAxleType)
            {
                // Creates a new node
                Node node = new Node();

                // Retrieves the required test information
                node.Text = axleType.Name;

                // Sets the node tag to the ID of the test
                node.Tag = new MyAxles(count++);

                // Nodes are added in ListAxleType order, so a node's Index equals its list
                // position and the value kept in CurrentAxleIndex.
                GroupAxles.Nodes.Add(node);
            }
        }

        /// <summary>
        /// Written by UpdateOrderFilter and read only by the ByOrders branch of DataBindOrders.
        /// </summary>
        string _orderFilterString = String.Empty;
        /// <summary>
        /// Builds the order row filter from the state check boxes, the assignee combo and the
        /// look-for text. The opening "(" makes the length 1, so "Length &gt; 1" means a state has
        /// already been added. For example, with Open and Closed checked, the pane online, Offline,
        /// In progress and Deleted unchecked, no employee chosen and text "A1", the result is
        /// "(OrderState = 0 or OrderState = 2)  and OrderState &lt;&gt; 4 AND OrderStr LIKE 'A1*'".
        /// </summary>
        private void UpdateOrderFilter()
        {
            // Rebuilt from scratch on each call, so no condition from an earlier call survives.
            _orderFilterString = "(";

            // The first state added needs no connector, since the string holds only "(".
            if (checkBoxOpen.Checked)
                _orderFilterString += "OrderState = 0";

            if (checkBoxInProgress.Checked)
            {
                if (_orderFilterString.Length > 1)
                    _orderFilterString += " or OrderState = 1";
                else
                    _orderFilterString += "OrderState = 1";
            }

            if (checkBoxShowClosed.Checked)
            {
                if (_orderFilterString.Length > 1)
                    _orderFilterString += " or OrderState = 2";
                else
                    _orderFilterString += "OrderState = 2";
            }

            // When the pane is online, offline orders (state 3) are shown only if the Offline box
            // is checked. When it is not online, they are always included.
            if (_orderSubject.IsOnline)
            {
                if (checkBoxOffline.Checked)
                {
                    if (_orderFilterString.Length > 1)
                        _orderFilterString += " or OrderState = 3";
                    else
                        _orderFilterString += "OrderState = 3";
                }
            }
            else
            {
                if (_orderFilterString.Length > 1)
                    _orderFilterString += " or OrderState = 3";
                else
                    _orderFilterString += "OrderState = 3";
            }
            // If no state box added anything, the lone "(" is dropped so that no empty parentheses
            // reach the filter.
            if (_orderFilterString.Length == 1)
                _orderFilterString = String.Empty;
            else
                _orderFilterString += ") ";

            // Deleted orders (state 4) are ORed in when the Deleted box is checked. Otherwise they
            // are excluded with AND.
            if (checkBoxDeleted.Checked)
            {
                // For example, Open alone checked while online with Offline unchecked gives
                // "(OrderState = 0) ". Checking Deleted turns that into "((OrderState = 0)  or
                // OrderState = 4)".
                if (_orderFilterString != String.Empty)
                    _orderFilterString = "(" + _orderFilterString + " or OrderState = 4)";
                else
                    _orderFilterString += "OrderState = 4";
            }
            else
            {
                // If no state box contributes anything, the result is just OrderState <> 4.
                // Unchecking every state therefore shows all orders that are not deleted, rather
                // than none.
                if (_orderFilterString != String.Empty)
                    _orderFilterString += " and OrderState <> 4";
                else
                    _orderFilterString += "OrderState <> 4";
            }

            // The combo is bound to the Employees DataTable, so its items are DataRowViews. Before
            // the first Load binds it, SelectedItem is null and no assignee condition is added.
            DataRowView employee = (DataRowView)comboBoxEmployeeFilter.SelectedItem;
            if (employee != null)
            {
                // The cast to the typed row needs the Employees table to be the typed
                // DatasetOrderSubject table.
                int id = ((DatasetOrderSubject.EmployeesRow)employee.Row).EmployeeId;
                // Ids -1 and 1 add no assignee condition, so choosing either one shows orders for
                // every employee.
                if (id != -1 && id != 1)
                {
                    // For example, employee 5 appends " and EmployeeId = 5". It applies to all the
                    // states because the state part above is parenthesized.
                    if (_orderFilterString.Length > 1)
                        _orderFilterString += " and EmployeeId = " + id.ToString();
                    else
                        _orderFilterString += "EmployeeId = " + id.ToString();
                }
            }

            // The look-for text is matched as a prefix only: there is a trailing '*' and no
            // leading one.
            if (_orderFilterString.Length > 1)
                _orderFilterString += " AND OrderStr LIKE '" + EscapeLikeValue(textBoxLookFor.Text) + "*'";
            else
                _orderFilterString += "OrderStr LIKE '" + EscapeLikeValue(textBoxLookFor.Text) + "*'";
        }

        /// <summary>
        /// The image indexes refer to imageListTreeView. States not listed keep the node's current
        /// image.
        /// </summary>
        private void SetOrderStateIcon(Node nodeOrder, OrderStateTypes state)
        {
            // The state comes from unboxing the OrderState cell in the callers, and only the five
            // listed states change the image.
            switch (state)
            {
                case OrderStateTypes.Open:
                    nodeOrder.ImageIndex = 8;
                    break;
                case OrderStateTypes.InProgress:
                    nodeOrder.ImageIndex = 6;
                    break;
                case OrderStateTypes.Closed:
                    nodeOrder.ImageIndex = 1;
                    break;
                case OrderStateTypes.Offline:
                    nodeOrder.ImageIndex = 5;
                    break;
                case OrderStateTypes.Deleted:
                    nodeOrder.ImageIndex = 7;
                    break;
                default:
                    break;
            }
        }
        

        /// <summary>
        /// Rebuilds the Orders group in the shape given by _sortMethod. The filter string must be
        /// rebuilt first, because only the ByOrders branch uses it.
        /// </summary>
        private void DataBindOrders()
        {
            UpdateOrderFilter();

            // Layout stays suspended through removal, rebuild and selection, and is resumed at the
            // end.
            navigator1.SuspendLayout();

            // Holds the node for the current item. It is selected only after the whole tree has
            // been built.
            Node selectNode = null;

            // Tags are cleared and nodes disposed, always through index 0, for the original count.
            // The Clear that follows drops whatever is left in the collection.
            for (int i = GroupOrders.Nodes.Count, j = 0; j < i; j++)
            {
                if (GroupOrders.Nodes[0] != null)
                {
                    // The children of each top node are cleared and disposed the same way before
                    // the top node itself.
                    for (int ia = GroupOrders.Nodes[0].Nodes.Count, ja = 0; ja < ia; ja++)
                    {
                        if (GroupOrders.Nodes[0].Nodes[0] != null)
                        {
                            GroupOrders.Nodes[0].Nodes[0].Tag = null;
                            GroupOrders.Nodes[0].Nodes[0].Dispose();
                        }
                    }
                    GroupOrders.Nodes[0].Tag = null;
                    GroupOrders.Nodes[0].Dispose();
                }
            }
            GroupOrders.Nodes.Clear();
            if (_orderSubject != null)
            {

                // Task view: one node per order detail whose title starts with the search text,
                // sorted by PriorityId. Each task node has its order below it, and the order's
                // customer and vehicle below that.
                if (_sortMethod == SortEventArgs.SortMethod.ByTask)
                {
                    // Tasks match the look-for text as a title prefix and are ordered by
                    // PriorityId.
                    DataRow[] aorderDetailRows = _orderSubject.dsOrders.OrderDetails.Select(
                        "Title LIKE '" + EscapeLikeValue(textBoxLookFor.Text) + "*'",
                        "PriorityId",
                        DataViewRowState.CurrentRows);

                    if (aorderDetailRows != null)
                    {
                        foreach (DataRow orderDetailRow in aorderDetailRows)
                        {
                            Node nodeTask = new Node();
                            // The tag holds the OrderDetailId. Selecting the node finds the detail
                            // row and then its order.
                            nodeTask.Tag = new MyTask(Convert.ToInt32(orderDetailRow["OrderDetailId"]), null);
                            nodeTask.ImageIndex = 4;
                            // For example, an empty title with Priority 3 is shown as 3Unknown,
                            // with no space between.
                            if (orderDetailRow["Title"].ToString() != null)
                            {
                                // An empty title is shown as the priority followed by "Unknown",
                                // so the node is never blank.
                                if (orderDetailRow["Title"].ToString().Length == 0)
                                    nodeTask.Text = orderDetailRow["Priority"].ToString() + "Unknown";
                                else
                                    nodeTask.Text = orderDetailRow["Title"].ToString();
                            }

                            // The order is looked up by the detail's OrderId, so each task
                            // normally gets a single order child.
                            DataRow[] arows = _orderSubject.dsOrders.Orders.Select("OrderId=" + orderDetailRow["OrderId"], "OrderStr", DataViewRowState.CurrentRows);
                            if (arows != null)
                            {
                                foreach (DataRow row in arows)
                                {
                                    Node nodeOrder = new Node();
                                    nodeOrder.Tag = new MyOrder(Convert.ToInt32(row["OrderId"]), null);
                                    // This branch shows only two icons: offline (state 3) or the
                                    // closed image. It does not use SetOrderStateIcon.
                                    if (Convert.ToInt32(row["OrderState"]) == 3)
                                        nodeOrder.ImageIndex = 5;
                                    else
                                        nodeOrder.ImageIndex = 1;
                                    // A null OrderStr is shown as a placeholder text instead of
                                    // leaving the node blank.
                                    if (row["OrderStr"] != System.DBNull.Value)
                                        nodeOrder.Text = row["OrderStr"].ToString();
                                    else
                                        nodeOrder.Text = "No OrderStr?";


                                    // Unlike the ByOrders branch, this branch does not skip
                                    // customer 1.
                                    if (row["CustomerId"] != System.DBNull.Value)
                                    {
                                        DataRow[] customerRows = _orderSubject.dsOrders.Customers.Select("CustomerId=" + row["CustomerId"].ToString(), "CustomerId", DataViewRowState.CurrentRows);
                                        if (customerRows != null)
                                        {
                                            foreach (DataRow customerRow in customerRows)
                                            {
                                                Node nodeCustomer = new Node();
                                                nodeCustomer.Text = customerRow["CompanyName"].ToString();
                                                nodeCustomer.Tag = new MyCustomer(Convert.ToInt32(customerRow["CustomerId"]), null);
                                                nodeCustomer.ImageIndex = 0;
                                                nodeOrder.Nodes.Add(nodeCustomer);
                                            }
                                        }
                                    }
                                    // The vehicle is found from the order's VehicleId, with no id
                                    // 1 exclusion in this branch.
                                    DataRow[] vehicleRows = _orderSubject.dsOrders.Vehicles.Select("VehicleId=" + row["VehicleId"].ToString(), "VehicleId", DataViewRowState.CurrentRows);
                                    if (vehicleRows != null)
                                    {
                                        foreach (DataRow vehicleRow in vehicleRows)
                                        {
                                            Node nodeVehicle = new Node();
                                            nodeVehicle.Text = vehicleRow["RegNumber"].ToString();
                                            nodeVehicle.Tag = new MyVehicle(Convert.ToInt32(vehicleRow["VehicleId"]), null);
                                            nodeVehicle.ImageIndex = 2;
                                            nodeOrder.Nodes.Add(nodeVehicle);
                                        }
                                    }
                                    nodeTask.Nodes.Add(nodeOrder);
                                }
                            }
                            GroupOrders.Nodes.Add(nodeTask);
                            // The task node is remembered when it matches the current order
                            // detail.
                            if (_orderSubject.CurrentOrderDetailItem != null && Convert.ToInt32(orderDetailRow["OrderDetailId"]) == Convert.ToInt32(_orderSubject.CurrentOrderDetailItem["OrderDetailId"]))
                                selectNode = nodeTask;
                        }
                    }
                }
                else if (_sortMethod == SortEventArgs.SortMethod.ByCustomers)
                {
                    // Customers match the look-for text as a CompanyName prefix, sorted by name,
                    // with customer 1 left out.
                    DataRow[] acustomerRows = _orderSubject.dsOrders.Customers.Select(
                        "CompanyName LIKE '" + EscapeLikeValue(textBoxLookFor.Text) + "*' AND CustomerId <> 1",
                        "CompanyName",
                        DataViewRowState.CurrentRows);

                    if (acustomerRows != null)
                    {
                        foreach (DataRow customerRow in acustomerRows)
                        {
                            Node nodeCustomer = new Node();
                            nodeCustomer.Text = customerRow["CompanyName"].ToString();
                            nodeCustomer.Tag = new MyCustomer(Convert.ToInt32(customerRow["CustomerId"]), null);
                            nodeCustomer.ImageIndex = 0;

                            DataRow[] arows;

                            // AND binds tighter than OR, so this lists only orders in states 0 to
                            // 2 that belong to this customer. Offline and deleted orders never
                            // appear under a customer.
                            string filter = "OrderState = 0 and CustomerId=" + customerRow["CustomerId"].ToString()
                                + " or OrderState = 1 and CustomerId=" + customerRow["CustomerId"].ToString()
                                + " or OrderState = 2 and CustomerId=" + customerRow["CustomerId"].ToString();

                            // For example, customer 7 gives "OrderState = 0 and CustomerId=7 or
                            // OrderState = 1 and CustomerId=7 or OrderState = 2 and CustomerId=7",
                            // with the rows sorted by OrderStr.
                            arows = _orderSubject.dsOrders.Orders.Select(filter, "OrderStr", DataViewRowState.CurrentRows);

                            if (arows != null)
                            {
                                foreach (DataRow row in arows)
                                {
                                    Node nodeOrder = new Node();
                                    nodeOrder.Tag = new MyOrder(Convert.ToInt32(row["OrderId"]), null);
                                    // The cell is unboxed straight to the enum. That needs the
                                    // value stored in the column to be of the enum's underlying
                                    // type.
                                    SetOrderStateIcon(nodeOrder, (OrderStateTypes)row["OrderState"]);
                                    if (row["OrderStr"] != System.DBNull.Value)
                                        nodeOrder.Text = row["OrderStr"].ToString();
                                    else
                                        nodeOrder.Text = "No OrderStr?";

                                    DataRow[] vehicleRows = _orderSubject.dsOrders.Vehicles.Select("VehicleId=" + row["VehicleId"].ToString(), "VehicleId", DataViewRowState.CurrentRows);
                                    if (vehicleRows != null)
                                    {
                                        foreach (DataRow vehicleRow in vehicleRows)
                                        {
                                            Node nodeVehicle = new Node();
                                            nodeVehicle.Text = vehicleRow["RegNumber"].ToString();
                                            nodeVehicle.Tag = new MyVehicle(Convert.ToInt32(vehicleRow["VehicleId"]), null);
                                            nodeVehicle.ImageIndex = 2;
                                            nodeOrder.Nodes.Add(nodeVehicle);
                                        }
                                    }
                                    nodeCustomer.Nodes.Add(nodeOrder);
                                    // This branch matches on CurrentOrderId, while the ByOrders
                                    // branch compares with CurrentOrderItem's OrderId.
                                    if (Convert.ToInt32(row["OrderId"]) == _orderSubject.CurrentOrderId)
                                        selectNode = nodeOrder;
                                }
                            }
                            // A customer is added even when none of its orders pass the state
                            // filter, so it can appear with no children.
                            GroupOrders.Nodes.Add(nodeCustomer);
                        }
                    }
                }
                else if (_sortMethod == SortEventArgs.SortMethod.ByOrders)
                {
                    // Only this branch uses the check-box, assignee and look-for filter built by
                    // UpdateOrderFilter.
                    DataRow[] arows = _orderSubject.dsOrders.Orders.Select(_orderFilterString, "OrderStr", DataViewRowState.CurrentRows);

                    if (arows != null)
                    {
                        foreach (DataRow row in arows)
                        {
                            Node nodeOrder = new Node();
                            nodeOrder.Tag = new MyOrder(Convert.ToInt32(row["OrderId"]), null);
                            SetOrderStateIcon(nodeOrder, (OrderStateTypes)row["OrderState"]);
                            
                            if (row["OrderStr"] != System.DBNull.Value)
                                nodeOrder.Text = row["OrderStr"].ToString();
                            else
                                nodeOrder.Text = "No OrderStr?";

                            if (row["CustomerId"] != System.DBNull.Value)
                            {
                                // Customer id 1 and vehicle id 1 are never shown as child nodes.
                                // The same ids are excluded from the customer and vehicle lists.
                                if (Convert.ToInt32(row["CustomerId"]) != 1)
                                {
                                    DataRow[] customerRows = _orderSubject.dsOrders.Customers.Select("CustomerId=" + row["CustomerId"].ToString(), "CustomerId", DataViewRowState.CurrentRows);
                                    if (customerRows != null)
                                    {
                                        foreach (DataRow customerRow in customerRows)
                                        {
                                            Node nodeCustomer = new Node();
                                            nodeCustomer.Text = customerRow["CompanyName"].ToString();
                                            nodeCustomer.Tag = new MyCustomer(Convert.ToInt32(customerRow["CustomerId"]), null);
                                            nodeCustomer.ImageIndex = 0;
                                            nodeOrder.Nodes.Add(nodeCustomer);
                                        }
                                    }
                                }
                            }

                            // Starts at 1, the id treated as no vehicle, and is overwritten only
                            // when the row has a VehicleId2.
                            int vehicleId2 = 1;
                            if (row["VehicleId"] != System.DBNull.Value)
                            {
                                if (Convert.ToInt32(row["VehicleId"]) != 1)
                                {
                                    DataRow[] vehicleRows = _orderSubject.dsOrders.Vehicles.Select("VehicleId=" + row["VehicleId"].ToString(), "VehicleId", DataViewRowState.CurrentRows);

                                    if (vehicleRows != null)
                                    {
                                        foreach (DataRow vehicleRow in vehicleRows)
                                        {
                                            Node nodeVehicle = new Node();
                                            // A fresh second node is made for each vehicle row, so
                                            // its Tag stays null unless this row fills it.
                                            Node nodeVehicle2 = new Node();

                                            nodeVehicle.Text = vehicleRow["RegNumber"].ToString();
                                            nodeVehicle.Tag = new MyVehicle(Convert.ToInt32(vehicleRow["VehicleId"]), null);
                                            nodeVehicle.ImageIndex = 2;

                                            // A second vehicle is added under the order only when
                                            // VehicleId2 is set and is not 1. A node whose Tag is
                                            // still null means no second vehicle.
                                            if (row["VehicleId2"] != System.DBNull.Value)
                                            {
                                                vehicleId2 = Convert.ToInt32(row["VehicleId2"]);
                                                if (vehicleId2 != 1)
                                                {
                                                    // Looks up the second vehicle by primary key in the
                                                    // typed Vehicles table.
                                                    CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject.VehiclesRow veh2 = _orderSubject.dsOrders.Vehicles.FindByVehicleId(vehicleId2);
                                                    nodeVehicle2.Text = veh2["RegNumber"].ToString();
                                                    nodeVehicle2.Tag = new MyVehicle(Convert.ToInt32(row["VehicleId2"]), null);
                                                    nodeVehicle2.ImageIndex = 2;
                                                }
                                            }

                                            // The main vehicle always comes before the second one
                                            // under the order.
                                            nodeOrder.Nodes.Add(nodeVehicle);
                                            if (nodeVehicle2.Tag != null)
                                            {
                                                nodeOrder.Nodes.Add(nodeVehicle2);
                                            }
                                        }
                                    }
                                }
                            }

                            // Inserting at index 0 reverses the OrderStr sort, so the orders
                            // appear in descending order.
                            GroupOrders.Nodes.Insert(0, nodeOrder);
                            // The current order is recognised through CurrentOrderItem's OrderId.
                            if (_orderSubject.CurrentOrderItem != null && Convert.ToInt32(row["OrderId"]) == Convert.ToInt32(_orderSubject.CurrentOrderItem["OrderId"]))
                                selectNode = nodeOrder;
                        }
                    }
                }
                else if (_sortMethod == SortEventArgs.SortMethod.ByVehicles)
                {
                    // Here the look-for text matches anywhere in RegNumber, because the pattern
                    // starts with '*'. The vehicles are sorted by RegNumber.
                    DataRow[] arows = _orderSubject.dsOrders.Vehicles.Select(
                        "RegNumber LIKE '*" + EscapeLikeValue(textBoxLookFor.Text) + "*' AND VehicleId <> 1",
                        "RegNumber",
                        DataViewRowState.CurrentRows);

                    if (arows != null)
                    {
                        foreach (DataRow row in arows)
                        {
                            Node nodeVehicle = new Node();
                            int vehicleId = Convert.ToInt32(row["VehicleId"]);
                            nodeVehicle.Tag = new MyVehicle(vehicleId, null);
                            nodeVehicle.Text = row["RegNumber"].ToString();
                            nodeVehicle.ImageIndex = 2;

                            // As in the customer view, only orders in states 0 to 2 are listed
                            // under each vehicle.
                            string filter = "OrderState = 0 and VehicleId=" + row["VehicleId"]
                                + " or OrderState = 1 and VehicleId=" + row["VehicleId"]
                                + " or OrderState = 2 and VehicleId=" + row["VehicleId"];

                            // For example, vehicle 12 gives "OrderState = 0 and VehicleId=12 or
                            // OrderState = 1 and VehicleId=12 or OrderState = 2 and VehicleId=12".
                            DataRow[] arows2 = _orderSubject.dsOrders.Orders.Select(filter, "OrderStr", DataViewRowState.CurrentRows);

                            if (arows2 != null)
                            {
                                foreach (DataRow row2 in arows2)
                                {
                                    Node nodeOrder = new Node();
                                    nodeOrder.Tag = new MyOrder(Convert.ToInt32(row2["OrderId"]), null);
                                    SetOrderStateIcon(nodeOrder, (OrderStateTypes)row2["OrderState"]);

                                    if (row2["OrderStr"] != System.DBNull.Value)
                                        nodeOrder.Text = row2["OrderStr"].ToString();
                                    else
                                        nodeOrder.Text = "No OrderStr?";

                                    if (row2["CustomerId"] != System.DBNull.Value)
                                    {
                                        // Customer 1 is excluded inside the filter itself, so no
                                        // separate id check follows.
                                        DataRow[] customerRows = _orderSubject.dsOrders.Customers.Select("CustomerId=" + row2["CustomerId"].ToString() + " AND CustomerId<>1", "CustomerId", DataViewRowState.CurrentRows);
                                        if (customerRows != null)
                                        {
                                            foreach (DataRow customerRow in customerRows)
                                            {
                                                Node nodeCustomer = new Node();
                                                nodeCustomer.Text = customerRow["CompanyName"].ToString();
                                                nodeCustomer.Tag = new MyCustomer(Convert.ToInt32(customerRow["CustomerId"]), null);
                                                nodeCustomer.ImageIndex = 0;
                                                nodeOrder.Nodes.Add(nodeCustomer);
                                            }
                                        }
                                    }
                                    nodeVehicle.Nodes.Add(nodeOrder);
                                    // The match uses CurrentOrderId, as in the customer branch.
                                    if (Convert.ToInt32(row2["OrderId"]) == _orderSubject.CurrentOrderId)
                                        selectNode = nodeOrder;
                                }
                                // A vehicle node is added even when it has no matching orders.
                                GroupOrders.Nodes.Add(nodeVehicle);
                            }
                        }
                    }
                }
            }

            // A node is selected only when the pane sits inside a FormMain that is not in
            // NavigatorMode and the Orders group is open. This is the opposite of CanActivate. The
            // node chosen is the current order, or else the first node.
            if (this.Parent != null)
            {
                if (this.Parent.Parent != null)
                {
                    if ((this.Parent.Parent as FormMain).Mode != ApplicationMode.NavigatorMode)
                    {
                        // A node is selected only while Orders is the open group, so a rebuild of
                        // a hidden group leaves the selection alone.
                        if (this.GroupOrders == navigator1.SelectedGroup)
                        {
                            // Selecting raises AfterNodeSelect, which records the order in the
                            // order subject. Since this path runs only outside NavigatorMode,
                            // CanActivate is false there and no view is opened.
                            if (selectNode != null)
                                selectNode.Select();
                            else if (GroupOrders.Nodes.Count > 0)
                                GroupOrders.Nodes[0].Select();
                        }
                    }
                }
            }
            // Pairs with the SuspendLayout at the start of the method.
            navigator1.ResumeLayout();
        }
        
        #region Filter methods

        /// <summary>
        /// Gets or sets the view manager of the center area
        /// </summary>
        public ViewManager CenterView
        {
            get
            {
                return _centerView;
            }
            set
            {
                // Must be set before any node selection in navigator mode, group expansion or
                // visibility change, since those paths call it without a null check.
                _centerView = value;
            }
        }

        ViewManager _centerView;

        #endregion

        #region Listview Events and Methods

        #region Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.Navigator.NavigatorStyle navigatorStyle1 = new PureComponents.Navigator.NavigatorStyle();
            PureComponents.Navigator.GroupStyle groupStyle1 = new PureComponents.Navigator.GroupStyle();
            PureComponents.Navigator.TreeStyle treeStyle1 = new PureComponents.Navigator.TreeStyle();
            PureComponents.Navigator.NodeStyle nodeStyle1 = new PureComponents.Navigator.NodeStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NavigatorViewPane));
            this.navigator1 = new PureComponents.Navigator.Navigator();
            this.imageListGroups = new System.Windows.Forms.ImageList(this.components);
            this.GroupOrders = new PureComponents.Navigator.Group();
            this.contextMenuOrder = new System.Windows.Forms.ContextMenu();
            this.menuItemOrderNew = new System.Windows.Forms.MenuItem();
            this.menuItemOrderEdit = new System.Windows.Forms.MenuItem();
            this.menuItemOrderDelete = new System.Windows.Forms.MenuItem();
            this.imageListTreeView = new System.Windows.Forms.ImageList(this.components);
            this.GroupCustomers = new PureComponents.Navigator.Group();
            this.contextMenuCustomers = new System.Windows.Forms.ContextMenu();
            this.menuItemCustomerNew = new System.Windows.Forms.MenuItem();
            this.menuItemCustomerEdit = new System.Windows.Forms.MenuItem();
            this.menuItemCustomerDelete = new System.Windows.Forms.MenuItem();
            this.GroupEmployees = new PureComponents.Navigator.Group();
            this.GroupVehicles = new PureComponents.Navigator.Group();
            this.GroupVehiclesCriteria = new PureComponents.Navigator.Group();
            this.GroupTires = new PureComponents.Navigator.Group();
            this.GroupAxles = new PureComponents.Navigator.Group();
            this.GroupManufacturers = new PureComponents.Navigator.Group();
            this.GroupSettings = new PureComponents.Navigator.Group();
            this.GroupFrameConfiguration = new PureComponents.Navigator.Group();
            this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panelFilter = new System.Windows.Forms.Panel();
            this.panelOrderStatusFilter = new System.Windows.Forms.Panel();
            this.checkBoxDeleted = new System.Windows.Forms.CheckBox();
            this.checkBoxOffline = new System.Windows.Forms.CheckBox();
            this.checkBoxOpen = new System.Windows.Forms.CheckBox();
            this.checkBoxInProgress = new System.Windows.Forms.CheckBox();
            this.checkBoxShowClosed = new System.Windows.Forms.CheckBox();
            this.panelAssignedTo = new System.Windows.Forms.Panel();
            this.labelEmployeeFilter = new System.Windows.Forms.Label();
            this.comboBoxEmployeeFilter = new System.Windows.Forms.ComboBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.labelLookFor1 = new System.Windows.Forms.Label();
            this.textBoxLookFor = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolBarButtons = new System.Windows.Forms.ToolBar();
            this.toolBarButtonNew = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonEdit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonDelete = new System.Windows.Forms.ToolBarButton();
            this.toolBarButton4 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonFilterCustomer = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonFilterOrder = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonFilterVehicle = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonFilterTask = new System.Windows.Forms.ToolBarButton();
            this.panelCustomerSearch = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.toolBarCustomers = new System.Windows.Forms.ToolBar();
            this.toolBarButtonCustomerNew = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonCustomerEdit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonCustomerDelete = new System.Windows.Forms.ToolBarButton();
            this.labelLookFor2 = new System.Windows.Forms.Label();
            this.textBoxCustomerSearch = new System.Windows.Forms.TextBox();
            this.panelVehicleSearch = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.toolBarVehicle = new System.Windows.Forms.ToolBar();
            this.toolBarButtonlVehicleNew = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonlVehicleEdit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonlVehicleDelete = new System.Windows.Forms.ToolBarButton();
            this.labelLookFor3 = new System.Windows.Forms.Label();
            this.textBoxVehicleSearch = new System.Windows.Forms.TextBox();
            this.panelEmployeeSearch = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.toolBarEmployee = new System.Windows.Forms.ToolBar();
            this.toolBarButtonEmployeeNew = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonEmployeeEdit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonEmployeeDelete = new System.Windows.Forms.ToolBarButton();
            this.labelLookFor4 = new System.Windows.Forms.Label();
            this.textBoxEmployeeSearch = new System.Windows.Forms.TextBox();
            this.panelManufacturerSearch = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.toolBarManufacturer = new System.Windows.Forms.ToolBar();
            this.toolBarButtonManufacturerNew = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonManufacturerEdit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonManufacturerDelete = new System.Windows.Forms.ToolBarButton();
            this.labelLookFor5 = new System.Windows.Forms.Label();
            this.textBoxManufacturerSearch = new System.Windows.Forms.TextBox();
            this.contextMenuEmployees = new System.Windows.Forms.ContextMenu();
            this.menuItemEmployeesNew = new System.Windows.Forms.MenuItem();
            this.menuItemEmployeesEdit = new System.Windows.Forms.MenuItem();
            this.menuItemEmployeesDelete = new System.Windows.Forms.MenuItem();
            this.contextMenuVehicles = new System.Windows.Forms.ContextMenu();
            this.menuItemVehiclesNew = new System.Windows.Forms.MenuItem();
            this.menuItemVehiclesEdit = new System.Windows.Forms.MenuItem();
            this.menuItemVehiclesDelete = new System.Windows.Forms.MenuItem();
            this.panelVehiclesCriteriaSearch = new System.Windows.Forms.Panel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.toolBarVehiclesCriteria = new System.Windows.Forms.ToolBar();
            this.toolBarButtonVehiclesCriteriaNew = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonVehiclesCriteriaEdit = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonVehiclesCriteriaDelete = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonVehiclesCriteriaCopy = new System.Windows.Forms.ToolBarButton();
            this.labelLookFor6 = new System.Windows.Forms.Label();
            this.textBoxVehiclesCriteriaSearch = new System.Windows.Forms.TextBox();
            this.contextMenuVehiclesCriteria = new System.Windows.Forms.ContextMenu();
            this.menuItemVehiclesCriteriaNew = new System.Windows.Forms.MenuItem();
            this.menuItemVehiclesCriteriaEdit = new System.Windows.Forms.MenuItem();
            this.menuItemVehiclesCriteriaDelete = new System.Windows.Forms.MenuItem();
            this.contextMenuManufacturer = new System.Windows.Forms.ContextMenu();
            this.menuItemManufacturerNew = new System.Windows.Forms.MenuItem();
            this.menuItemManufacturerEdit = new System.Windows.Forms.MenuItem();
            this.menuItemManufacturerDelete = new System.Windows.Forms.MenuItem();
            this.panelFrameConfiguration = new System.Windows.Forms.Panel();
            this.toolBarFrameConfiguration = new System.Windows.Forms.ToolBar();
            this.toolBarButtonNewFrameConfiguration = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonEditFrameConfiguration = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonDeleteFrameConfiguration = new System.Windows.Forms.ToolBarButton();
            this.panelFilter.SuspendLayout();
            this.panelOrderStatusFilter.SuspendLayout();
            this.panelAssignedTo.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panelCustomerSearch.SuspendLayout();
            this.panelVehicleSearch.SuspendLayout();
            this.panelEmployeeSearch.SuspendLayout();
            this.panelManufacturerSearch.SuspendLayout();
            this.panelVehiclesCriteriaSearch.SuspendLayout();
            this.panelFrameConfiguration.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigator1
            // 
            this.navigator1._Theme = PureComponents.Navigator.NavigatorTheme.Office;
            this.navigator1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigator1.GroupImageList = this.imageListGroups;
            this.navigator1.Groups.AddRange(new PureComponents.Navigator.Group[] {
            this.GroupOrders,
            this.GroupCustomers,
            this.GroupEmployees,
            this.GroupVehicles,
            this.GroupVehiclesCriteria,
            this.GroupTires,
            this.GroupAxles,
            this.GroupManufacturers,
            this.GroupSettings,
            this.GroupFrameConfiguration});
            this.navigator1.Location = new System.Drawing.Point(1, 642);
            this.navigator1.Name = "navigator1";
            this.navigator1.Size = new System.Drawing.Size(437, 480);
            groupStyle1.BackFadeColor = System.Drawing.Color.LightSteelBlue;
            groupStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.25F, System.Drawing.FontStyle.Bold);
            groupStyle1.HoverBackColor = System.Drawing.Color.White;
            groupStyle1.HoverBackFadeColor = System.Drawing.Color.SkyBlue;
            groupStyle1.HoverForeColor = System.Drawing.Color.DarkOrange;
            groupStyle1.Parent = null;
            groupStyle1.SelectedBackColor = System.Drawing.Color.White;
            groupStyle1.SelectedBackFadeColor = System.Drawing.Color.LightBlue;
            groupStyle1.SelectedForeColor = System.Drawing.Color.DarkOrange;
            treeStyle1.LineColor = System.Drawing.Color.DarkGray;
            treeStyle1.LineStyle = PureComponents.Navigator.LineStyle.Dot;
            nodeStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            treeStyle1.NodeStyle = nodeStyle1;
            treeStyle1.Parent = null;
            groupStyle1.TreeStyle = treeStyle1;
            navigatorStyle1.DefaultGroupStyle = groupStyle1;
            navigatorStyle1.Parent = this.navigator1;
            this.navigator1.Style = navigatorStyle1;
            this.navigator1.TabIndex = 7;
            this.navigator1.Theme = PureComponents.Navigator.NavigatorTheme.Office;
            this.navigator1.AfterGroupExpand += new PureComponents.Navigator.Navigator.AfterGroupExpandEventHandler(this.navigator1_AfterGroupExpand);
            this.navigator1.AfterNodeExpand += new PureComponents.Navigator.Navigator.AfterNodeExpandEventHandler(this.navigator1_AfterNodeExpand);
            this.navigator1.AfterNodeSelect += new PureComponents.Navigator.Navigator.AfterNodeSelectEventHandler(this.navigator1_AfterNodeSelect);
            // 
            // imageListGroups
            // 
            this.imageListGroups.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGroups.ImageStream")));
            this.imageListGroups.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageListGroups.Images.SetKeyName(0, "");
            this.imageListGroups.Images.SetKeyName(1, "");
            this.imageListGroups.Images.SetKeyName(2, "");
            // 
            // GroupOrders
            // 
            this.GroupOrders.ContextMenu = this.contextMenuOrder;
            this.GroupOrders.Image = ((System.Drawing.Image)(resources.GetObject("GroupOrders.Image")));
            this.GroupOrders.Navigator = this.navigator1;
            this.GroupOrders.NodeImageList = this.imageListTreeView;
            this.GroupOrders.Text = "Orders";
            this.GroupOrders.Tooltip = "Orders";
            // 
            // contextMenuOrder
            // 
            this.contextMenuOrder.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemOrderNew,
            this.menuItemOrderEdit,
            this.menuItemOrderDelete});
            // 
            // menuItemOrderNew
            // 
            this.menuItemOrderNew.Index = 0;
            this.menuItemOrderNew.Text = "New";
            // 
            // menuItemOrderEdit
            // 
            this.menuItemOrderEdit.Index = 1;
            this.menuItemOrderEdit.Text = "Edit";
            // 
            // menuItemOrderDelete
            // 
            this.menuItemOrderDelete.Index = 2;
            this.menuItemOrderDelete.Text = "Delete";
            // 
            // imageListTreeView
            // 
            this.imageListTreeView.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTreeView.ImageStream")));
            this.imageListTreeView.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTreeView.Images.SetKeyName(0, "");
            this.imageListTreeView.Images.SetKeyName(1, "");
            this.imageListTreeView.Images.SetKeyName(2, "");
            this.imageListTreeView.Images.SetKeyName(3, "");
            this.imageListTreeView.Images.SetKeyName(4, "");
            this.imageListTreeView.Images.SetKeyName(5, "");
            this.imageListTreeView.Images.SetKeyName(6, "");
            this.imageListTreeView.Images.SetKeyName(7, "");
            this.imageListTreeView.Images.SetKeyName(8, "");
            // 
            // GroupCustomers
            // 
            this.GroupCustomers.ContextMenu = this.contextMenuCustomers;
            this.GroupCustomers.Image = ((System.Drawing.Image)(resources.GetObject("GroupCustomers.Image")));
            this.GroupCustomers.Navigator = this.navigator1;
            this.GroupCustomers.NodeImageList = this.imageListTreeView;
            this.GroupCustomers.Text = "Customers";
            this.GroupCustomers.Tooltip = "Customers";
            // 
            // contextMenuCustomers
            // 
            this.contextMenuCustomers.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemCustomerNew,
            this.menuItemCustomerEdit,
            this.menuItemCustomerDelete});
            // 
            // menuItemCustomerNew
            // 
            this.menuItemCustomerNew.Index = 0;
            this.menuItemCustomerNew.Text = "New";
            // 
            // menuItemCustomerEdit
            // 
            this.menuItemCustomerEdit.Index = 1;
            this.menuItemCustomerEdit.Text = "Edit";
            // 
            // menuItemCustomerDelete
            // 
            this.menuItemCustomerDelete.Index = 2;
            this.menuItemCustomerDelete.Text = "Delete";
            // 
            // GroupEmployees
            // 
            this.GroupEmployees.Image = ((System.Drawing.Image)(resources.GetObject("GroupEmployees.Image")));
            this.GroupEmployees.Navigator = this.navigator1;
            this.GroupEmployees.NodeImageList = this.imageListTreeView;
            this.GroupEmployees.Text = "Employees";
            this.GroupEmployees.Tooltip = "Employees";
            // 
            // GroupVehicles
            // 
            this.GroupVehicles.Image = ((System.Drawing.Image)(resources.GetObject("GroupVehicles.Image")));
            this.GroupVehicles.Navigator = this.navigator1;
            this.GroupVehicles.NodeImageList = this.imageListTreeView;
            this.GroupVehicles.Text = "Vehicles";
            this.GroupVehicles.Tooltip = "Vehicles";
            // 
            // GroupVehiclesCriteria
            // 
            this.GroupVehiclesCriteria.Image = ((System.Drawing.Image)(resources.GetObject("GroupVehiclesCriteria.Image")));
            this.GroupVehiclesCriteria.Navigator = this.navigator1;
            this.GroupVehiclesCriteria.NodeImageList = this.imageListTreeView;
            this.GroupVehiclesCriteria.Text = "Vehicle Configurations";
            this.GroupVehiclesCriteria.Tooltip = "Vehicle Configurations";
            // 
            // GroupTires
            // 
            this.GroupTires.Image = global::CALVENIA.HomeBase.Properties.Resources.wheel;
            this.GroupTires.Navigator = this.navigator1;
            this.GroupTires.Text = "Tires";
            this.GroupTires.Tooltip = "Tires";
            // 
            // GroupAxles
            // 
            this.GroupAxles.Image = global::CALVENIA.HomeBase.Properties.Resources.NonSteeringNdDM;
            this.GroupAxles.Navigator = this.navigator1;
            this.GroupAxles.Text = "Axles";
            // 
            // GroupManufacturers
            // 
            this.GroupManufacturers.Image = ((System.Drawing.Image)(resources.GetObject("GroupManufacturers.Image")));
            this.GroupManufacturers.Navigator = this.navigator1;
            this.GroupManufacturers.NodeImageList = this.imageListTreeView;
            this.GroupManufacturers.Text = "Manufacturers";
            this.GroupManufacturers.Tooltip = "Manufacturers";
            // 
            // GroupSettings
            // 
            this.GroupSettings.Image = ((System.Drawing.Image)(resources.GetObject("GroupSettings.Image")));
            this.GroupSettings.Navigator = this.navigator1;
            this.GroupSettings.Text = "Settings";
            this.GroupSettings.Tooltip = "Settings";
            // 
            // GroupFrameConfiguration
            // 
            this.GroupFrameConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("GroupFrameConfiguration.Image")));
            this.GroupFrameConfiguration.Navigator = this.navigator1;
            this.GroupFrameConfiguration.NodeImageList = this.imageListTreeView;
            this.GroupFrameConfiguration.Text = "Frame configuration";
            this.GroupFrameConfiguration.Tooltip = "Frame configuration";
            // 
            // imageListButtons
            // 
            this.imageListButtons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListButtons.ImageSize = new System.Drawing.Size(24, 24);
            this.imageListButtons.TransparentColor = System.Drawing.Color.Fuchsia;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(0, 0);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(100, 20);
            this.textBox1.TabIndex = 0;
            // 
            // panelFilter
            // 
            this.panelFilter.AutoSize = true;
            this.panelFilter.BackColor = System.Drawing.Color.Transparent;
            this.panelFilter.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFilter.Controls.Add(this.panelOrderStatusFilter);
            this.panelFilter.Controls.Add(this.panelAssignedTo);
            this.panelFilter.Controls.Add(this.panel7);
            this.panelFilter.Controls.Add(this.panel1);
            this.panelFilter.Controls.Add(this.toolBarButtons);
            this.panelFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFilter.Location = new System.Drawing.Point(1, 24);
            this.panelFilter.Name = "panelFilter";
            this.panelFilter.Size = new System.Drawing.Size(437, 172);
            this.panelFilter.TabIndex = 6;
            // 
            // panelOrderStatusFilter
            // 
            this.panelOrderStatusFilter.AutoSize = true;
            this.panelOrderStatusFilter.Controls.Add(this.checkBoxDeleted);
            this.panelOrderStatusFilter.Controls.Add(this.checkBoxOffline);
            this.panelOrderStatusFilter.Controls.Add(this.checkBoxOpen);
            this.panelOrderStatusFilter.Controls.Add(this.checkBoxInProgress);
            this.panelOrderStatusFilter.Controls.Add(this.checkBoxShowClosed);
            this.panelOrderStatusFilter.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelOrderStatusFilter.Location = new System.Drawing.Point(0, 127);
            this.panelOrderStatusFilter.Name = "panelOrderStatusFilter";
            this.panelOrderStatusFilter.Size = new System.Drawing.Size(435, 43);
            this.panelOrderStatusFilter.TabIndex = 17;
            // 
            // checkBoxDeleted
            // 
            this.checkBoxDeleted.Location = new System.Drawing.Point(248, 8);
            this.checkBoxDeleted.Name = "checkBoxDeleted";
            this.checkBoxDeleted.Size = new System.Drawing.Size(112, 16);
            this.checkBoxDeleted.TabIndex = 19;
            this.checkBoxDeleted.Text = "Deleted";
            this.checkBoxDeleted.CheckedChanged += new System.EventHandler(this.checkBoxOpen_CheckedChanged);
            // 
            // checkBoxOffline
            // 
            this.checkBoxOffline.Checked = true;
            this.checkBoxOffline.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOffline.Location = new System.Drawing.Point(136, 24);
            this.checkBoxOffline.Name = "checkBoxOffline";
            this.checkBoxOffline.Size = new System.Drawing.Size(104, 16);
            this.checkBoxOffline.TabIndex = 18;
            this.checkBoxOffline.Text = "Offline";
            this.checkBoxOffline.CheckedChanged += new System.EventHandler(this.checkBoxOpen_CheckedChanged);
            // 
            // checkBoxOpen
            // 
            this.checkBoxOpen.Checked = true;
            this.checkBoxOpen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOpen.Location = new System.Drawing.Point(8, 8);
            this.checkBoxOpen.Name = "checkBoxOpen";
            this.checkBoxOpen.Size = new System.Drawing.Size(128, 16);
            this.checkBoxOpen.TabIndex = 17;
            this.checkBoxOpen.Text = "Open";
            this.checkBoxOpen.CheckedChanged += new System.EventHandler(this.checkBoxOpen_CheckedChanged);
            // 
            // checkBoxInProgress
            // 
            this.checkBoxInProgress.Checked = true;
            this.checkBoxInProgress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxInProgress.Location = new System.Drawing.Point(8, 24);
            this.checkBoxInProgress.Name = "checkBoxInProgress";
            this.checkBoxInProgress.Size = new System.Drawing.Size(128, 16);
            this.checkBoxInProgress.TabIndex = 16;
            this.checkBoxInProgress.Text = "In progress";
            this.checkBoxInProgress.CheckedChanged += new System.EventHandler(this.checkBoxOpen_CheckedChanged);
            // 
            // checkBoxShowClosed
            // 
            this.checkBoxShowClosed.Checked = true;
            this.checkBoxShowClosed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxShowClosed.Location = new System.Drawing.Point(136, 8);
            this.checkBoxShowClosed.Name = "checkBoxShowClosed";
            this.checkBoxShowClosed.Size = new System.Drawing.Size(104, 16);
            this.checkBoxShowClosed.TabIndex = 15;
            this.checkBoxShowClosed.Text = "Closed";
            this.checkBoxShowClosed.CheckedChanged += new System.EventHandler(this.checkBoxOpen_CheckedChanged);
            // 
            // panelAssignedTo
            // 
            this.panelAssignedTo.AutoSize = true;
            this.panelAssignedTo.Controls.Add(this.labelEmployeeFilter);
            this.panelAssignedTo.Controls.Add(this.comboBoxEmployeeFilter);
            this.panelAssignedTo.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelAssignedTo.Location = new System.Drawing.Point(0, 81);
            this.panelAssignedTo.Name = "panelAssignedTo";
            this.panelAssignedTo.Size = new System.Drawing.Size(435, 46);
            this.panelAssignedTo.TabIndex = 16;
            // 
            // labelEmployeeFilter
            // 
            this.labelEmployeeFilter.BackColor = System.Drawing.Color.Transparent;
            this.labelEmployeeFilter.Location = new System.Drawing.Point(7, 6);
            this.labelEmployeeFilter.Name = "labelEmployeeFilter";
            this.labelEmployeeFilter.Size = new System.Drawing.Size(96, 16);
            this.labelEmployeeFilter.TabIndex = 13;
            this.labelEmployeeFilter.Text = "Assigned To:";
            // 
            // comboBoxEmployeeFilter
            // 
            this.comboBoxEmployeeFilter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxEmployeeFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEmployeeFilter.Location = new System.Drawing.Point(7, 22);
            this.comboBoxEmployeeFilter.Name = "comboBoxEmployeeFilter";
            this.comboBoxEmployeeFilter.Size = new System.Drawing.Size(421, 21);
            this.comboBoxEmployeeFilter.TabIndex = 12;
            this.comboBoxEmployeeFilter.SelectedIndexChanged += new System.EventHandler(this.comboBoxEmployeeFilter_SelectedIndexChanged);
            this.comboBoxEmployeeFilter.TextChanged += new System.EventHandler(this.comboBoxEmployeeFilter_SelectedIndexChanged);
            // 
            // panel7
            // 
            this.panel7.AutoSize = true;
            this.panel7.Controls.Add(this.labelLookFor1);
            this.panel7.Controls.Add(this.textBoxLookFor);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(0, 34);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(435, 47);
            this.panel7.TabIndex = 15;
            // 
            // labelLookFor1
            // 
            this.labelLookFor1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLookFor1.Location = new System.Drawing.Point(8, 6);
            this.labelLookFor1.Name = "labelLookFor1";
            this.labelLookFor1.Size = new System.Drawing.Size(415, 16);
            this.labelLookFor1.TabIndex = 3;
            this.labelLookFor1.Text = "Look for:";
            // 
            // textBoxLookFor
            // 
            this.textBoxLookFor.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLookFor.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxLookFor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxLookFor.Location = new System.Drawing.Point(8, 24);
            this.textBoxLookFor.Name = "textBoxLookFor";
            this.textBoxLookFor.Size = new System.Drawing.Size(415, 20);
            this.textBoxLookFor.TabIndex = 2;
            this.textBoxLookFor.TextChanged += new System.EventHandler(this.textBoxLookFor_TextChanged);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(435, 0);
            this.panel1.TabIndex = 5;
            // 
            // toolBarButtons
            // 
            this.toolBarButtons.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarButtons.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonNew,
            this.toolBarButtonEdit,
            this.toolBarButtonDelete,
            this.toolBarButton4,
            this.toolBarButtonFilterCustomer,
            this.toolBarButtonFilterOrder,
            this.toolBarButtonFilterVehicle,
            this.toolBarButtonFilterTask});
            this.toolBarButtons.Divider = false;
            this.toolBarButtons.DropDownArrows = true;
            this.toolBarButtons.ImageList = this.imageListButtons;
            this.toolBarButtons.Location = new System.Drawing.Point(0, 0);
            this.toolBarButtons.Name = "toolBarButtons";
            this.toolBarButtons.ShowToolTips = true;
            this.toolBarButtons.Size = new System.Drawing.Size(435, 34);
            this.toolBarButtons.TabIndex = 3;
            this.toolBarButtons.Wrappable = false;
            // 
            // toolBarButtonNew
            // 
            this.toolBarButtonNew.ImageIndex = 4;
            this.toolBarButtonNew.Name = "toolBarButtonNew";
            this.toolBarButtonNew.ToolTipText = "New";
            // 
            // toolBarButtonEdit
            // 
            this.toolBarButtonEdit.ImageIndex = 3;
            this.toolBarButtonEdit.Name = "toolBarButtonEdit";
            this.toolBarButtonEdit.ToolTipText = "Edit";
            // 
            // toolBarButtonDelete
            // 
            this.toolBarButtonDelete.ImageIndex = 5;
            this.toolBarButtonDelete.Name = "toolBarButtonDelete";
            this.toolBarButtonDelete.ToolTipText = "Delete";
            // 
            // toolBarButton4
            // 
            this.toolBarButton4.Name = "toolBarButton4";
            this.toolBarButton4.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonFilterCustomer
            // 
            this.toolBarButtonFilterCustomer.ImageIndex = 0;
            this.toolBarButtonFilterCustomer.Name = "toolBarButtonFilterCustomer";
            this.toolBarButtonFilterCustomer.ToolTipText = "Sort by Customer";
            // 
            // toolBarButtonFilterOrder
            // 
            this.toolBarButtonFilterOrder.ImageIndex = 1;
            this.toolBarButtonFilterOrder.Name = "toolBarButtonFilterOrder";
            this.toolBarButtonFilterOrder.ToolTipText = "Sort by Order";
            // 
            // toolBarButtonFilterVehicle
            // 
            this.toolBarButtonFilterVehicle.ImageIndex = 2;
            this.toolBarButtonFilterVehicle.Name = "toolBarButtonFilterVehicle";
            this.toolBarButtonFilterVehicle.ToolTipText = "Sort by Vehicle";
            // 
            // toolBarButtonFilterTask
            // 
            this.toolBarButtonFilterTask.ImageIndex = 6;
            this.toolBarButtonFilterTask.Name = "toolBarButtonFilterTask";
            this.toolBarButtonFilterTask.ToolTipText = "Sort by Task";
            this.toolBarButtonFilterTask.Visible = false;
            // 
            // panelCustomerSearch
            // 
            this.panelCustomerSearch.AutoSize = true;
            this.panelCustomerSearch.BackColor = System.Drawing.Color.Transparent;
            this.panelCustomerSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCustomerSearch.Controls.Add(this.panel2);
            this.panelCustomerSearch.Controls.Add(this.toolBarCustomers);
            this.panelCustomerSearch.Controls.Add(this.labelLookFor2);
            this.panelCustomerSearch.Controls.Add(this.textBoxCustomerSearch);
            this.panelCustomerSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCustomerSearch.Location = new System.Drawing.Point(1, 196);
            this.panelCustomerSearch.Name = "panelCustomerSearch";
            this.panelCustomerSearch.Size = new System.Drawing.Size(437, 81);
            this.panelCustomerSearch.TabIndex = 8;
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 34);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(435, 0);
            this.panel2.TabIndex = 6;
            // 
            // toolBarCustomers
            // 
            this.toolBarCustomers.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarCustomers.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonCustomerNew,
            this.toolBarButtonCustomerEdit,
            this.toolBarButtonCustomerDelete});
            this.toolBarCustomers.Divider = false;
            this.toolBarCustomers.DropDownArrows = true;
            this.toolBarCustomers.ImageList = this.imageListButtons;
            this.toolBarCustomers.Location = new System.Drawing.Point(0, 0);
            this.toolBarCustomers.Name = "toolBarCustomers";
            this.toolBarCustomers.ShowToolTips = true;
            this.toolBarCustomers.Size = new System.Drawing.Size(435, 34);
            this.toolBarCustomers.TabIndex = 4;
            this.toolBarCustomers.Wrappable = false;
            // 
            // toolBarButtonCustomerNew
            // 
            this.toolBarButtonCustomerNew.ImageIndex = 4;
            this.toolBarButtonCustomerNew.Name = "toolBarButtonCustomerNew";
            this.toolBarButtonCustomerNew.ToolTipText = "New";
            // 
            // toolBarButtonCustomerEdit
            // 
            this.toolBarButtonCustomerEdit.ImageIndex = 3;
            this.toolBarButtonCustomerEdit.Name = "toolBarButtonCustomerEdit";
            this.toolBarButtonCustomerEdit.ToolTipText = "Edit";
            // 
            // toolBarButtonCustomerDelete
            // 
            this.toolBarButtonCustomerDelete.ImageIndex = 5;
            this.toolBarButtonCustomerDelete.Name = "toolBarButtonCustomerDelete";
            this.toolBarButtonCustomerDelete.ToolTipText = "Delete";
            // 
            // labelLookFor2
            // 
            this.labelLookFor2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLookFor2.Location = new System.Drawing.Point(8, 40);
            this.labelLookFor2.Name = "labelLookFor2";
            this.labelLookFor2.Size = new System.Drawing.Size(415, 16);
            this.labelLookFor2.TabIndex = 3;
            this.labelLookFor2.Text = "Look for:";
            // 
            // textBoxCustomerSearch
            // 
            this.textBoxCustomerSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxCustomerSearch.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxCustomerSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxCustomerSearch.Location = new System.Drawing.Point(8, 56);
            this.textBoxCustomerSearch.Name = "textBoxCustomerSearch";
            this.textBoxCustomerSearch.Size = new System.Drawing.Size(421, 20);
            this.textBoxCustomerSearch.TabIndex = 2;
            this.textBoxCustomerSearch.TextChanged += new System.EventHandler(this.textBoxCustomerSearch_TextChanged);
            // 
            // panelVehicleSearch
            // 
            this.panelVehicleSearch.AutoSize = true;
            this.panelVehicleSearch.BackColor = System.Drawing.Color.Transparent;
            this.panelVehicleSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelVehicleSearch.Controls.Add(this.panel3);
            this.panelVehicleSearch.Controls.Add(this.toolBarVehicle);
            this.panelVehicleSearch.Controls.Add(this.labelLookFor3);
            this.panelVehicleSearch.Controls.Add(this.textBoxVehicleSearch);
            this.panelVehicleSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelVehicleSearch.Location = new System.Drawing.Point(1, 277);
            this.panelVehicleSearch.Name = "panelVehicleSearch";
            this.panelVehicleSearch.Size = new System.Drawing.Size(437, 81);
            this.panelVehicleSearch.TabIndex = 9;
            // 
            // panel3
            // 
            this.panel3.AutoSize = true;
            this.panel3.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 34);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(435, 0);
            this.panel3.TabIndex = 6;
            // 
            // toolBarVehicle
            // 
            this.toolBarVehicle.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarVehicle.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonlVehicleNew,
            this.toolBarButtonlVehicleEdit,
            this.toolBarButtonlVehicleDelete});
            this.toolBarVehicle.Divider = false;
            this.toolBarVehicle.DropDownArrows = true;
            this.toolBarVehicle.ImageList = this.imageListButtons;
            this.toolBarVehicle.Location = new System.Drawing.Point(0, 0);
            this.toolBarVehicle.Name = "toolBarVehicle";
            this.toolBarVehicle.ShowToolTips = true;
            this.toolBarVehicle.Size = new System.Drawing.Size(435, 34);
            this.toolBarVehicle.TabIndex = 4;
            this.toolBarVehicle.Wrappable = false;
            // 
            // toolBarButtonlVehicleNew
            // 
            this.toolBarButtonlVehicleNew.ImageIndex = 4;
            this.toolBarButtonlVehicleNew.Name = "toolBarButtonlVehicleNew";
            this.toolBarButtonlVehicleNew.ToolTipText = "New";
            // 
            // toolBarButtonlVehicleEdit
            // 
            this.toolBarButtonlVehicleEdit.ImageIndex = 3;
            this.toolBarButtonlVehicleEdit.Name = "toolBarButtonlVehicleEdit";
            this.toolBarButtonlVehicleEdit.ToolTipText = "Edit";
            // 
            // toolBarButtonlVehicleDelete
            // 
            this.toolBarButtonlVehicleDelete.ImageIndex = 5;
            this.toolBarButtonlVehicleDelete.Name = "toolBarButtonlVehicleDelete";
            this.toolBarButtonlVehicleDelete.ToolTipText = "Delete";
            // 
            // labelLookFor3
            // 
            this.labelLookFor3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLookFor3.Location = new System.Drawing.Point(8, 40);
            this.labelLookFor3.Name = "labelLookFor3";
            this.labelLookFor3.Size = new System.Drawing.Size(415, 16);
            this.labelLookFor3.TabIndex = 3;
            this.labelLookFor3.Text = "Look for:";
            // 
            // textBoxVehicleSearch
            // 
            this.textBoxVehicleSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxVehicleSearch.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxVehicleSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxVehicleSearch.Location = new System.Drawing.Point(8, 56);
            this.textBoxVehicleSearch.Name = "textBoxVehicleSearch";
            this.textBoxVehicleSearch.Size = new System.Drawing.Size(421, 20);
            this.textBoxVehicleSearch.TabIndex = 2;
            this.textBoxVehicleSearch.TextChanged += new System.EventHandler(this.textBoxVehicleSearch_TextChanged);
            // 
            // panelEmployeeSearch
            // 
            this.panelEmployeeSearch.AutoSize = true;
            this.panelEmployeeSearch.BackColor = System.Drawing.Color.Transparent;
            this.panelEmployeeSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEmployeeSearch.Controls.Add(this.panel4);
            this.panelEmployeeSearch.Controls.Add(this.toolBarEmployee);
            this.panelEmployeeSearch.Controls.Add(this.labelLookFor4);
            this.panelEmployeeSearch.Controls.Add(this.textBoxEmployeeSearch);
            this.panelEmployeeSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEmployeeSearch.Location = new System.Drawing.Point(1, 358);
            this.panelEmployeeSearch.Name = "panelEmployeeSearch";
            this.panelEmployeeSearch.Size = new System.Drawing.Size(437, 81);
            this.panelEmployeeSearch.TabIndex = 10;
            // 
            // panel4
            // 
            this.panel4.AutoSize = true;
            this.panel4.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 34);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(435, 0);
            this.panel4.TabIndex = 6;
            // 
            // toolBarEmployee
            // 
            this.toolBarEmployee.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarEmployee.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonEmployeeNew,
            this.toolBarButtonEmployeeEdit,
            this.toolBarButtonEmployeeDelete});
            this.toolBarEmployee.Divider = false;
            this.toolBarEmployee.DropDownArrows = true;
            this.toolBarEmployee.ImageList = this.imageListButtons;
            this.toolBarEmployee.Location = new System.Drawing.Point(0, 0);
            this.toolBarEmployee.Name = "toolBarEmployee";
            this.toolBarEmployee.ShowToolTips = true;
            this.toolBarEmployee.Size = new System.Drawing.Size(435, 34);
            this.toolBarEmployee.TabIndex = 4;
            this.toolBarEmployee.Wrappable = false;
            // 
            // toolBarButtonEmployeeNew
            // 
            this.toolBarButtonEmployeeNew.ImageIndex = 4;
            this.toolBarButtonEmployeeNew.Name = "toolBarButtonEmployeeNew";
            this.toolBarButtonEmployeeNew.ToolTipText = "New";
            // 
            // toolBarButtonEmployeeEdit
            // 
            this.toolBarButtonEmployeeEdit.ImageIndex = 3;
            this.toolBarButtonEmployeeEdit.Name = "toolBarButtonEmployeeEdit";
            this.toolBarButtonEmployeeEdit.ToolTipText = "Edit";
            // 
            // toolBarButtonEmployeeDelete
            // 
            this.toolBarButtonEmployeeDelete.ImageIndex = 5;
            this.toolBarButtonEmployeeDelete.Name = "toolBarButtonEmployeeDelete";
            this.toolBarButtonEmployeeDelete.ToolTipText = "Delete";
            // 
            // labelLookFor4
            // 
            this.labelLookFor4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLookFor4.Location = new System.Drawing.Point(8, 40);
            this.labelLookFor4.Name = "labelLookFor4";
            this.labelLookFor4.Size = new System.Drawing.Size(415, 16);
            this.labelLookFor4.TabIndex = 3;
            this.labelLookFor4.Text = "Look for:";
            // 
            // textBoxEmployeeSearch
            // 
            this.textBoxEmployeeSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxEmployeeSearch.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxEmployeeSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxEmployeeSearch.Location = new System.Drawing.Point(8, 56);
            this.textBoxEmployeeSearch.Name = "textBoxEmployeeSearch";
            this.textBoxEmployeeSearch.Size = new System.Drawing.Size(421, 20);
            this.textBoxEmployeeSearch.TabIndex = 2;
            this.textBoxEmployeeSearch.TextChanged += new System.EventHandler(this.textBoxEmployeeSearch_TextChanged);
            // 
            // panelManufacturerSearch
            // 
            this.panelManufacturerSearch.BackColor = System.Drawing.Color.Transparent;
            this.panelManufacturerSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelManufacturerSearch.Controls.Add(this.panel5);
            this.panelManufacturerSearch.Controls.Add(this.toolBarManufacturer);
            this.panelManufacturerSearch.Controls.Add(this.labelLookFor5);
            this.panelManufacturerSearch.Controls.Add(this.textBoxManufacturerSearch);
            this.panelManufacturerSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelManufacturerSearch.Location = new System.Drawing.Point(1, 439);
            this.panelManufacturerSearch.Name = "panelManufacturerSearch";
            this.panelManufacturerSearch.Size = new System.Drawing.Size(437, 88);
            this.panelManufacturerSearch.TabIndex = 11;
            // 
            // panel5
            // 
            this.panel5.AutoSize = true;
            this.panel5.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 34);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(435, 0);
            this.panel5.TabIndex = 6;
            // 
            // toolBarManufacturer
            // 
            this.toolBarManufacturer.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarManufacturer.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonManufacturerNew,
            this.toolBarButtonManufacturerEdit,
            this.toolBarButtonManufacturerDelete});
            this.toolBarManufacturer.Divider = false;
            this.toolBarManufacturer.DropDownArrows = true;
            this.toolBarManufacturer.ImageList = this.imageListButtons;
            this.toolBarManufacturer.Location = new System.Drawing.Point(0, 0);
            this.toolBarManufacturer.Name = "toolBarManufacturer";
            this.toolBarManufacturer.ShowToolTips = true;
            this.toolBarManufacturer.Size = new System.Drawing.Size(435, 34);
            this.toolBarManufacturer.TabIndex = 4;
            this.toolBarManufacturer.Wrappable = false;
            // 
            // toolBarButtonManufacturerNew
            // 
            this.toolBarButtonManufacturerNew.ImageIndex = 4;
            this.toolBarButtonManufacturerNew.Name = "toolBarButtonManufacturerNew";
            this.toolBarButtonManufacturerNew.ToolTipText = "New";
            // 
            // toolBarButtonManufacturerEdit
            // 
            this.toolBarButtonManufacturerEdit.ImageIndex = 3;
            this.toolBarButtonManufacturerEdit.Name = "toolBarButtonManufacturerEdit";
            this.toolBarButtonManufacturerEdit.ToolTipText = "Edit";
            // 
            // toolBarButtonManufacturerDelete
            // 
            this.toolBarButtonManufacturerDelete.ImageIndex = 5;
            this.toolBarButtonManufacturerDelete.Name = "toolBarButtonManufacturerDelete";
            this.toolBarButtonManufacturerDelete.ToolTipText = "Delete";
            // 
            // labelLookFor5
            // 
            this.labelLookFor5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLookFor5.Location = new System.Drawing.Point(8, 40);
            this.labelLookFor5.Name = "labelLookFor5";
            this.labelLookFor5.Size = new System.Drawing.Size(415, 16);
            this.labelLookFor5.TabIndex = 3;
            this.labelLookFor5.Text = "Look for:";
            // 
            // textBoxManufacturerSearch
            // 
            this.textBoxManufacturerSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxManufacturerSearch.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxManufacturerSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxManufacturerSearch.Location = new System.Drawing.Point(8, 56);
            this.textBoxManufacturerSearch.Name = "textBoxManufacturerSearch";
            this.textBoxManufacturerSearch.Size = new System.Drawing.Size(421, 20);
            this.textBoxManufacturerSearch.TabIndex = 2;
            this.textBoxManufacturerSearch.TextChanged += new System.EventHandler(this.textBoxManufacturerSearch_TextChanged);
            // 
            // contextMenuEmployees
            // 
            this.contextMenuEmployees.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemEmployeesNew,
            this.menuItemEmployeesEdit,
            this.menuItemEmployeesDelete});
            // 
            // menuItemEmployeesNew
            // 
            this.menuItemEmployeesNew.Index = 0;
            this.menuItemEmployeesNew.Text = "New";
            // 
            // menuItemEmployeesEdit
            // 
            this.menuItemEmployeesEdit.Index = 1;
            this.menuItemEmployeesEdit.Text = "Edit";
            // 
            // menuItemEmployeesDelete
            // 
            this.menuItemEmployeesDelete.Index = 2;
            this.menuItemEmployeesDelete.Text = "Delete";
            // 
            // contextMenuVehicles
            // 
            this.contextMenuVehicles.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemVehiclesNew,
            this.menuItemVehiclesEdit,
            this.menuItemVehiclesDelete});
            // 
            // menuItemVehiclesNew
            // 
            this.menuItemVehiclesNew.Index = 0;
            this.menuItemVehiclesNew.Text = "New";
            // 
            // menuItemVehiclesEdit
            // 
            this.menuItemVehiclesEdit.Index = 1;
            this.menuItemVehiclesEdit.Text = "Edit";
            // 
            // menuItemVehiclesDelete
            // 
            this.menuItemVehiclesDelete.Index = 2;
            this.menuItemVehiclesDelete.Text = "Delete";
            // 
            // panelVehiclesCriteriaSearch
            // 
            this.panelVehiclesCriteriaSearch.AutoSize = true;
            this.panelVehiclesCriteriaSearch.BackColor = System.Drawing.Color.Transparent;
            this.panelVehiclesCriteriaSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelVehiclesCriteriaSearch.Controls.Add(this.panel6);
            this.panelVehiclesCriteriaSearch.Controls.Add(this.toolBarVehiclesCriteria);
            this.panelVehiclesCriteriaSearch.Controls.Add(this.labelLookFor6);
            this.panelVehiclesCriteriaSearch.Controls.Add(this.textBoxVehiclesCriteriaSearch);
            this.panelVehiclesCriteriaSearch.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelVehiclesCriteriaSearch.Location = new System.Drawing.Point(1, 527);
            this.panelVehiclesCriteriaSearch.Name = "panelVehiclesCriteriaSearch";
            this.panelVehiclesCriteriaSearch.Size = new System.Drawing.Size(437, 81);
            this.panelVehiclesCriteriaSearch.TabIndex = 12;
            // 
            // panel6
            // 
            this.panel6.AutoSize = true;
            this.panel6.BackColor = System.Drawing.SystemColors.ControlDark;
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(0, 34);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(435, 0);
            this.panel6.TabIndex = 7;
            // 
            // toolBarVehiclesCriteria
            // 
            this.toolBarVehiclesCriteria.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarVehiclesCriteria.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonVehiclesCriteriaNew,
            this.toolBarButtonVehiclesCriteriaEdit,
            this.toolBarButtonVehiclesCriteriaDelete,
            this.toolBarButtonVehiclesCriteriaCopy});
            this.toolBarVehiclesCriteria.ButtonSize = new System.Drawing.Size(31, 30);
            this.toolBarVehiclesCriteria.Divider = false;
            this.toolBarVehiclesCriteria.DropDownArrows = true;
            this.toolBarVehiclesCriteria.ImageList = this.imageListButtons;
            this.toolBarVehiclesCriteria.Location = new System.Drawing.Point(0, 0);
            this.toolBarVehiclesCriteria.Name = "toolBarVehiclesCriteria";
            this.toolBarVehiclesCriteria.ShowToolTips = true;
            this.toolBarVehiclesCriteria.Size = new System.Drawing.Size(435, 34);
            this.toolBarVehiclesCriteria.TabIndex = 2;
            this.toolBarVehiclesCriteria.Wrappable = false;
            // 
            // toolBarButtonVehiclesCriteriaNew
            // 
            this.toolBarButtonVehiclesCriteriaNew.ImageIndex = 4;
            this.toolBarButtonVehiclesCriteriaNew.Name = "toolBarButtonVehiclesCriteriaNew";
            this.toolBarButtonVehiclesCriteriaNew.ToolTipText = "New";
            // 
            // toolBarButtonVehiclesCriteriaEdit
            // 
            this.toolBarButtonVehiclesCriteriaEdit.ImageIndex = 3;
            this.toolBarButtonVehiclesCriteriaEdit.Name = "toolBarButtonVehiclesCriteriaEdit";
            this.toolBarButtonVehiclesCriteriaEdit.ToolTipText = "Edit";
            // 
            // toolBarButtonVehiclesCriteriaDelete
            // 
            this.toolBarButtonVehiclesCriteriaDelete.ImageIndex = 5;
            this.toolBarButtonVehiclesCriteriaDelete.Name = "toolBarButtonVehiclesCriteriaDelete";
            this.toolBarButtonVehiclesCriteriaDelete.ToolTipText = "Delete";
            // 
            // toolBarButtonVehiclesCriteriaCopy
            // 
            this.toolBarButtonVehiclesCriteriaCopy.ImageIndex = 7;
            this.toolBarButtonVehiclesCriteriaCopy.Name = "toolBarButtonVehiclesCriteriaCopy";
            this.toolBarButtonVehiclesCriteriaCopy.ToolTipText = "Copy";
            // 
            // labelLookFor6
            // 
            this.labelLookFor6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelLookFor6.Location = new System.Drawing.Point(8, 40);
            this.labelLookFor6.Name = "labelLookFor6";
            this.labelLookFor6.Size = new System.Drawing.Size(415, 16);
            this.labelLookFor6.TabIndex = 1;
            this.labelLookFor6.Text = "Look for:";
            // 
            // textBoxVehiclesCriteriaSearch
            // 
            this.textBoxVehiclesCriteriaSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxVehiclesCriteriaSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxVehiclesCriteriaSearch.Location = new System.Drawing.Point(8, 56);
            this.textBoxVehiclesCriteriaSearch.Name = "textBoxVehiclesCriteriaSearch";
            this.textBoxVehiclesCriteriaSearch.Size = new System.Drawing.Size(421, 20);
            this.textBoxVehiclesCriteriaSearch.TabIndex = 0;
            this.textBoxVehiclesCriteriaSearch.TextChanged += new System.EventHandler(this.textBoxVehiclesCriteriaSearch_TextChanged);
            // 
            // contextMenuVehiclesCriteria
            // 
            this.contextMenuVehiclesCriteria.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemVehiclesCriteriaNew,
            this.menuItemVehiclesCriteriaEdit,
            this.menuItemVehiclesCriteriaDelete});
            // 
            // menuItemVehiclesCriteriaNew
            // 
            this.menuItemVehiclesCriteriaNew.Index = 0;
            this.menuItemVehiclesCriteriaNew.Text = "New";
            // 
            // menuItemVehiclesCriteriaEdit
            // 
            this.menuItemVehiclesCriteriaEdit.Index = 1;
            this.menuItemVehiclesCriteriaEdit.Text = "Edit";
            // 
            // menuItemVehiclesCriteriaDelete
            // 
            this.menuItemVehiclesCriteriaDelete.Index = 2;
            this.menuItemVehiclesCriteriaDelete.Text = "Delete";
            // 
            // contextMenuManufacturer
            // 
            this.contextMenuManufacturer.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemManufacturerNew,
            this.menuItemManufacturerEdit,
            this.menuItemManufacturerDelete});
            // 
            // menuItemManufacturerNew
            // 
            this.menuItemManufacturerNew.Index = 0;
            this.menuItemManufacturerNew.Text = "New";
            // 
            // menuItemManufacturerEdit
            // 
            this.menuItemManufacturerEdit.Index = 1;
            this.menuItemManufacturerEdit.Text = "Edit";
            // 
            // menuItemManufacturerDelete
            // 
            this.menuItemManufacturerDelete.Index = 2;
            this.menuItemManufacturerDelete.Text = "Delete";
            // 
            // panelFrameConfiguration
            // 
            this.panelFrameConfiguration.BackColor = System.Drawing.Color.Transparent;
            this.panelFrameConfiguration.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFrameConfiguration.Controls.Add(this.toolBarFrameConfiguration);
            this.panelFrameConfiguration.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFrameConfiguration.Location = new System.Drawing.Point(1, 608);
            this.panelFrameConfiguration.Name = "panelFrameConfiguration";
            this.panelFrameConfiguration.Size = new System.Drawing.Size(437, 34);
            this.panelFrameConfiguration.TabIndex = 13;
            // 
            // toolBarFrameConfiguration
            // 
            this.toolBarFrameConfiguration.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.toolBarFrameConfiguration.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonNewFrameConfiguration,
            this.toolBarButtonEditFrameConfiguration,
            this.toolBarButtonDeleteFrameConfiguration});
            this.toolBarFrameConfiguration.ButtonSize = new System.Drawing.Size(31, 30);
            this.toolBarFrameConfiguration.Divider = false;
            this.toolBarFrameConfiguration.DropDownArrows = true;
            this.toolBarFrameConfiguration.ImageList = this.imageListButtons;
            this.toolBarFrameConfiguration.Location = new System.Drawing.Point(0, 0);
            this.toolBarFrameConfiguration.Name = "toolBarFrameConfiguration";
            this.toolBarFrameConfiguration.ShowToolTips = true;
            this.toolBarFrameConfiguration.Size = new System.Drawing.Size(435, 34);
            this.toolBarFrameConfiguration.TabIndex = 3;
            this.toolBarFrameConfiguration.Wrappable = false;
            // 
            // toolBarButtonNewFrameConfiguration
            // 
            this.toolBarButtonNewFrameConfiguration.ImageIndex = 4;
            this.toolBarButtonNewFrameConfiguration.Name = "toolBarButtonNewFrameConfiguration";
            // 
            // toolBarButtonEditFrameConfiguration
            // 
            this.toolBarButtonEditFrameConfiguration.ImageIndex = 3;
            this.toolBarButtonEditFrameConfiguration.Name = "toolBarButtonEditFrameConfiguration";
            // 
            // toolBarButtonDeleteFrameConfiguration
            // 
            this.toolBarButtonDeleteFrameConfiguration.ImageIndex = 5;
            this.toolBarButtonDeleteFrameConfiguration.Name = "toolBarButtonDeleteFrameConfiguration";
            // 
            // NavigatorViewPane
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.navigator1);
            this.Controls.Add(this.panelFrameConfiguration);
            this.Controls.Add(this.panelVehiclesCriteriaSearch);
            this.Controls.Add(this.panelManufacturerSearch);
            this.Controls.Add(this.panelEmployeeSearch);
            this.Controls.Add(this.panelVehicleSearch);
            this.Controls.Add(this.panelCustomerSearch);
            this.Controls.Add(this.panelFilter);
            this.Name = "NavigatorViewPane";
            this.Size = new System.Drawing.Size(439, 1005);
            this.Load += new System.EventHandler(this.NavigatorViewPane_Load);
            this.VisibleChanged += new System.EventHandler(this.ActionPane_VisibleChanged);
            this.Resize += new System.EventHandler(this.NavigatorViewPane_Resize);
            this.Controls.SetChildIndex(this.panelFilter, 0);
            this.Controls.SetChildIndex(this.panelCustomerSearch, 0);
            this.Controls.SetChildIndex(this.panelVehicleSearch, 0);
            this.Controls.SetChildIndex(this.panelEmployeeSearch, 0);
            this.Controls.SetChildIndex(this.panelManufacturerSearch, 0);
            this.Controls.SetChildIndex(this.panelVehiclesCriteriaSearch, 0);
            this.Controls.SetChildIndex(this.panelFrameConfiguration, 0);
            this.Controls.SetChildIndex(this.navigator1, 0);
            this.panelFilter.ResumeLayout(false);
            this.panelFilter.PerformLayout();
            this.panelOrderStatusFilter.ResumeLayout(false);
            this.panelAssignedTo.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panelCustomerSearch.ResumeLayout(false);
            this.panelCustomerSearch.PerformLayout();
            this.panelVehicleSearch.ResumeLayout(false);
            this.panelVehicleSearch.PerformLayout();
            this.panelEmployeeSearch.ResumeLayout(false);
            this.panelEmployeeSearch.PerformLayout();
            this.panelManufacturerSearch.ResumeLayout(false);
            this.panelManufacturerSearch.PerformLayout();
            this.panelVehiclesCriteriaSearch.ResumeLayout(false);
            this.panelVehiclesCriteriaSearch.PerformLayout();
            this.panelFrameConfiguration.ResumeLayout(false);
            this.panelFrameConfiguration.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        
        /// <summary>
        /// Sets the ordersort method
        /// </summary>
        public SortEventArgs.SortMethod OrderViewSort
        {
            get
            {
                return _sortMethod;
            }
            set
            {
                _sortMethod = value;
                // Setting always rebuilds the tree, even when the value is unchanged.
                DataBindOrders();
            }
        }
        
        /// <summary>
        /// Sets the navigatorview type
        /// </summary>
        public NavigatorViewTypes NavigatorView
        {
            set
            {
                PureComponents.Navigator.Group group = null;
                // Each value maps to one group, and Configuration maps to the Settings group.
                // Assigning SelectedGroup is what opens the group.
                switch (value)
                {
                    case NavigatorViewTypes.Orders:
                        group = GroupOrders;
                        break;
                    case NavigatorViewTypes.Customers:
                        group = GroupCustomers;
                        break;
                    case NavigatorViewTypes.Employees:
                        group = GroupEmployees;
                        break;
                    case NavigatorViewTypes.Vehicles:
                        group = GroupVehicles;
                        break;
                    case NavigatorViewTypes.Manufacturers:
                        group = GroupManufacturers;
                        break;
                    case NavigatorViewTypes.Configuration:
                        group = GroupSettings;
                        break;
                    case NavigatorViewTypes.VehiclesCriteria:
                        group = GroupVehiclesCriteria;
                        break;
                    case NavigatorViewTypes.Tires:
                        group = GroupTires;
                        break;
                    case NavigatorViewTypes.Axles:
                        group = GroupAxles;
                        break;
                    case NavigatorViewTypes.FrameConfiguration:
                        group = GroupFrameConfiguration;
                        break;
                    default:
                        break;
                }
                // Any value not listed leaves group null, which is then assigned as the selected
                // group.
                navigator1.SelectedGroup = group;
            }
        }
        

        /// <summary>
        /// Tells if this action pane is locked.
        /// </summary>
        /// <remarks>
        /// Mainly this value is used when focus
        /// is changed from this group and back. When
        /// the value is false, the content window is deactivated
        /// when focus is no longer in the actionwindow.
        /// When the value is true, the content window
        /// will use its last setting.
        /// </remarks>
        private bool _locked = false;

        /// <summary>
        /// Gets or sets whether this pane is locked.
        /// </summary>
        public bool Locked
        {
            get
            {
                return _locked;
            }
            set
            {
                // Read only by ActionPane_VisibleChanged, where true skips closing and reopening
                // the center view.
                _locked = value;
            }
        }

        #region NodeTreeView EventHandlers

        #region Mouse

        /// <summary>
        /// Activates the view that belongs to the selected node.
        /// </summary>
        /// <param name="oNode"></param>
        private void navigator1_AfterNodeSelect(Node oNode)
        {
            // Handles, which group has selected nodes
            // if the node is an order.
            if (oNode.Tag is MyData)
            {
                // Each tag type writes its selection into the order subject first. The matching
                // center view is activated only when CanActivate allows it; otherwise the
                // selection is just recorded.
                MyData data = (oNode.Tag as MyData);
                
                if (oNode.Tag is MyOrder)
                {    
                    // DataView.Find searches the view's Sort key, so CurrentOrderView must be
                    // sorted by OrderId. A missing id returns -1, and indexing the view with -1
                    // throws.
                    _orderSubject.CurrentOrderItem = 
                        _orderSubject.CurrentOrderView[_orderSubject.CurrentOrderView.Find(data.id.ToString())];
                    
                    if (CanActivate())
                    {
                        if (_orderSubject.CurrentOrderItem != null)
                            _centerView.ActivateView("Order");
                        else
                            _centerView.DeactivateCurrentView();
                    }

                    // A synchronization record for this order can disable Edit and Delete below.
                    Synchronization sync = _orderSubject.Synchronizations.FindByOrderId(Convert.ToInt32(data.id.ToString()));
                    // While an order is synchronizing, Edit and Delete are disabled in both the
                    // menu and the toolbar. Nothing in this handler enables them again.
                    if (sync != null)
                    {
                        if (sync.Status == Convert.ToInt32(SyncStatusType.Sync))
                        {
                            menuItemOrderEdit.Enabled = false;
                            menuItemOrderDelete.Enabled = false;
                            toolBarButtonEdit.Enabled = false;
                            toolBarButtonDelete.Enabled = false;
                        }
                    }

                    // The context menu follows the kind of node selected last.
                    navigator1.ContextMenu = this.contextMenuOrder;

                }
                else
                    if (oNode.Tag is MyCustomer)
                    {
                        // Found by id through CurrentCustomersView, which must be sorted by
                        // CustomerId for Find to work.
                        _orderSubject.CurrentCustomerItem =
                            _orderSubject.CurrentCustomersView[_orderSubject.CurrentCustomersView.Find(data.id.ToString())];

                        if (CanActivate())
                        {
                            if (_orderSubject.CurrentCustomerItem != null)
                                _centerView.ActivateView("Customer");
                            else
                                _centerView.DeactivateCurrentView();
                        }

                        navigator1.ContextMenu = this.contextMenuCustomers;
                    }
                    else
                        if (oNode.Tag is MyVehicle)
                        {
                            _orderSubject.CurrentVehicleItem =
                                _orderSubject.CurrentVehiclesView[_orderSubject.CurrentVehiclesView.Find(data.id.ToString())];

                            if (CanActivate())
                            {
                                if (_orderSubject.CurrentVehicleItem != null)
                                    _centerView.ActivateView("Vehicle");
                                else
                                    _centerView.DeactivateCurrentView();
                            }

                            navigator1.ContextMenu = this.contextMenuVehicles;
                        }
                        else
                            if (oNode.Tag is MyEmployee)
                            {
                                _orderSubject.CurrentEmployeeItem =
                                    _orderSubject.CurrentEmployeeView[_orderSubject.CurrentEmployeeView.Find(data.id.ToString())];

                                if (CanActivate())
                                {
                                    if (_orderSubject.CurrentEmployeeItem != null)
                                        _centerView.ActivateView("Employee");
                                    else
                                        _centerView.DeactivateCurrentView();
                                }

                                navigator1.ContextMenu = this.contextMenuEmployees;
                            }
                            else
                            {
                                if (oNode.Tag is MyVehiclesCriteria)
                                {
                                    // This uses the selected node's index into
                                    // customConfigurations, so the list must not change between
                                    // building the nodes and selecting one.
                                    _orderSubject.CurrentXmlVehicleCriteriaName =
                                        customConfigurations[navigator1.SelectedNode.Index].Name;

                                    if (CanActivate())
                                    {
                                        if (!String.IsNullOrEmpty(_orderSubject.CurrentXmlVehicleCriteriaName))
                                            _centerView.ActivateView("VehicleCriteria");
                                        else
                                            _centerView.DeactivateCurrentView();
                                    }

                                    navigator1.ContextMenu = this.contextMenuVehiclesCriteria;
                                }
                                else
                                {
                                    if (oNode.Tag is MyFrameConfiguration)
                                    {
                                        // Both index and name are written. The name is the entry
                                        // of frameConfigurationFiles at the node's position.
                                        _orderSubject.SelectedFrameConfigurationIndex = navigator1.SelectedNode.Index;
                                        _orderSubject.SelectedFrameConfigurationName = frameConfigurationFiles[_orderSubject.SelectedFrameConfigurationIndex];

                                        // Besides navigator mode, the frame configuration group
                                        // must be the one currently open.
                                        if (CanActivate() && (navigator1.SelectedGroup == GroupFrameConfiguration))
                                        {
                                            if (_orderSubject.SelectedFrameConfigurationIndex != -1)
                                            {
                                                _centerView.ActivateView("FrameConfiguration");
                                                // Marks the node whose file name equals the selected
                                                // name.
                                                SelectCurrentNode("FrameConfiguration");
                                            }
                                            else
                                                _centerView.DeactivateCurrentView();
                                        }
                                    }
                                    else
                                        if (oNode.Tag is MyTires)
                                        {
                                            // No row is looked up here; the node's position alone
                                            // identifies the tire.
                                            _orderSubject.CurrentTireXmlIndex = navigator1.SelectedNode.Index;

                                            if (CanActivate())
                                            {
                                                if (_orderSubject.CurrentTireXmlIndex > -1)
                                                {
                                                    _centerView.ActivateView("Tires");
                                                }
                                                else
                                                {
                                                    _centerView.DeactivateCurrentView();
                                                }
                                            }
                                        }
                                        else
                                            if (oNode.Tag is MyAxles)
                                            {
                                                // There is no deactivation branch: the Axles view
                                                // opens whenever CanActivate allows.
                                                _orderSubject.CurrentAxleIndex = navigator1.SelectedNode.Index;

                                                if (CanActivate())
                                                {
                                                    _centerView.ActivateView("Axles");
                                                }
                                            }
                                            else
                                                if (oNode.Tag is MyTask)
                                                {
                                                    // First find the order of the parent node
                                                    DatasetOrderSubject.OrderDetailsRow orderDetailRow = _orderSubject.dsOrders.OrderDetails.FindByOrderDetailId(data.id);
                                                    // For a task, the parent order is made current first
                                                    // and then the detail, each found by key in its own
                                                    // view.
                                                    _orderSubject.CurrentOrderItem = _orderSubject.CurrentOrderView[_orderSubject.CurrentOrderView.Find(orderDetailRow.OrderId.ToString())];

                                                    _orderSubject.CurrentOrderDetailItem = _orderSubject.CurrentOrderDetailView[_orderSubject.CurrentOrderDetailView.Find(data.id.ToString())];

                                                    if (CanActivate())
                                                    {
                                                        _centerView.ActivateView("Task");
                                                    }
                                                }
                                                else
                                                    if (oNode.Tag is MyManufacturer)
                                                    {
                                                        _orderSubject.CurrentManufacturerItem =
                                                            _orderSubject.CurrentManufacturerView[_orderSubject.CurrentManufacturerView.Find(data.id.ToString())];

                                                        if (CanActivate())
                                                        {
                                                            if (_orderSubject.CurrentManufacturerItem != null)
                                                                _centerView.ActivateView("Manufacturer");
                                                            else
                                                                _centerView.DeactivateCurrentView();
                                                        }

                                                        navigator1.ContextMenu = this.contextMenuManufacturer;
                                                    }
                                                    else
                                                        if (oNode.Tag is MyConfiguration)
                                                        {
                                                            // Settings nodes change no state on the order
                                                            // subject. They only open the named view, and the
                                                            // context menu stays as it was.
                                                            if (CanActivate())
                                                            {
                                                                MyConfiguration cd = oNode.Tag as MyConfiguration;
                                                                 
                                                                _centerView.ActivateView(cd.ViewName);

                                                            }
                                                        }
                                }
                            }
            }
        }

        /// <summary>
        /// Rebuilds the Settings nodes from every type in this assembly whose name starts with
        /// CALVENIA.HomeBase.Views.ViewConfig. Each such type must carry a
        /// ViewDescriptionAttribute, or descript[0] throws.
        /// </summary>
        private void ConfigurationNodesLoad()
        {
            // Make sure the nodes are reset
            foreach (Node node2 in GroupSettings.Nodes)
            {
                node2.Tag = null;
            }
            // The settings nodes are removed without Dispose, unlike the nodes of the data groups.
            GroupSettings.Nodes.Clear();

            Node node;
            MyConfiguration cd;
            object[] descript;

            // I need to se through all types until I find correct view
            #region Find configuration views
            foreach (Type type in this.GetType().Assembly.GetTypes())
            {
                // Node order follows the order GetTypes returns, which the runtime does not
                // define.
                if (type.ToString().StartsWith("CALVENIA.HomeBase.Views.ViewConfig"))
                {
                    // These three views are hidden for the Standalone and Billing licence levels.
                    // Reports and Units are hidden only for Standalone.
                    if (type.ToString() == "CALVENIA.HomeBase.Views.ViewConfigTaSystem" ||
                        type.ToString() == "CALVENIA.HomeBase.Views.ViewConfigWorkflow" ||
                        type.ToString() == "CALVENIA.HomeBase.Views.ViewConfigSynchronizing")
                    {
                        if (_orderSubject.SoftwareVersionMgr.LicensLevel == HomeBaseLicenceLevelType.Standalone)
                            continue;
                        if (_orderSubject.SoftwareVersionMgr.LicensLevel == HomeBaseLicenceLevelType.Billing)
                            continue;
                    }
                    else
                        if ((type.ToString() == "CALVENIA.HomeBase.Views.ViewConfigReports" ||
                            type.ToString() == "CALVENIA.HomeBase.Views.ViewConfigUnits") &&
                            _orderSubject.SoftwareVersionMgr.LicensLevel == HomeBaseLicenceLevelType.Standalone)
                            continue;

                    node = new Node();

                    // The view name is the type name with the namespace and the "View" prefix
                    // removed. For example, CALVENIA.HomeBase.Views.ViewConfigUnits becomes
                    // ConfigUnits.
                    cd = new MyConfiguration(type.ToString().Replace("CALVENIA.HomeBase.Views.View", ""));
                    // With inherit set to false the attribute must sit on the type itself. One
                    // declared on a base class is not found.
                    descript = type.GetCustomAttributes(typeof(ViewDescriptionAttribute), false);
                    node.Tag = cd;
                    // The node shows the attribute's description, while the tag keeps the view
                    // name.
                    node.Text = (descript[0] as ViewDescriptionAttribute).ViewDescription;

                    GroupSettings.Nodes.Add(node);
                }
            }
            #endregion
        }

        /// <summary>
        /// Show initial child view when nodes are expanded
        /// </summary>
        /// <param name="oGroup"></param>
        private void navigator1_AfterGroupExpand(PureComponents.Navigator.Group oGroup)
        {
            // Cleared first, so a group with no branch below, such as Settings, shows no context
            // menu.
            navigator1.ContextMenu = null;

            // Make sure the configuration is not messed up
            if (GroupSettings == oGroup)
            {
                // Settings always has at least one node only if some ViewConfig type survives the
                // licence checks. Otherwise Nodes[0] throws.
                ConfigurationNodesLoad();
                GroupSettings.Nodes[0].Select();
            }

            // Handles, which group has selected nodes
            // if the node is an order.
            if (oGroup == GroupOrders)
            {
                navigator1.ContextMenu = this.contextMenuOrder;
                if (_orderSubject.CurrentOrderItem != null)
                    _centerView.ActivateView("Order");
                else
                    _centerView.DeactivateCurrentView();

            }
            else
                if (oGroup == GroupCustomers)
                {
                    navigator1.ContextMenu = this.contextMenuCustomers;
                    if (_orderSubject.CurrentCustomerItem != null)
                    {
                        // Customer 1, which is hidden from the lists, closes the view here instead
                        // of opening it.
                        if (Convert.ToInt32(_orderSubject.CurrentCustomerItem["CustomerId"]) != 1)
                        {
                            _centerView.ActivateView("Customer");
                        }
                        else
                        {
                            _centerView.DeactivateCurrentView();
                        }
                    }
                    else
                    {
                        _centerView.DeactivateCurrentView();
                    }
                }
                else
                    if (oGroup == GroupEmployees)
                    {
                        navigator1.ContextMenu = this.contextMenuEmployees;
                        if (_orderSubject.CurrentEmployeeItem != null)
                            _centerView.ActivateView("Employee");
                        else
                            _centerView.DeactivateCurrentView();
                    }
                    else
                        if (oGroup == GroupVehicles)
                        {
                            navigator1.ContextMenu = this.contextMenuVehicles;
                            if (!String.IsNullOrEmpty(_orderSubject.CurrentXmlVehicleCriteriaName))
                                _centerView.ActivateView("Vehicle");
                            else
                                _centerView.DeactivateCurrentView();
                        }
                        else
                            if (oGroup == GroupVehiclesCriteria)
                            {
                                navigator1.ContextMenu = this.contextMenuVehiclesCriteria;
                                if (_orderSubject.CurrentVehiclesCriteriaItem != null)
                                    _centerView.ActivateView("VehicleCriteria");
                                else
                                    _centerView.DeactivateCurrentView();
                            }
                            else
                                if (oGroup == GroupTires)
                                {
                                    // Tires, Axles and Frame configuration reuse the
                                    // vehicle-criteria context menu.
                                    navigator1.ContextMenu = this.contextMenuVehiclesCriteria;
                                    // Tires opens its view unconditionally, without checking a
                                    // current index.
                                    _centerView.ActivateView("Tires");
                                }
                                else
                                    if (oGroup == GroupAxles)
                                    {
                                        navigator1.ContextMenu = this.contextMenuVehiclesCriteria;
                                        _centerView.ActivateView("Axles");
                                        _orderSubject.FireOnAxleDataPositionChanged(this, new EventArgs());
                                    }
                                    else
                                        if (oGroup == GroupManufacturers)
                                        {
                                            navigator1.ContextMenu = this.contextMenuManufacturer;
                                            if (_orderSubject.CurrentManufacturerItem != null)
                                                _centerView.ActivateView("Manufacturer");
                                            else
                                                _centerView.DeactivateCurrentView();
                                        }
                                        else
                                            if (oGroup == GroupFrameConfiguration)
                                            {
                                                navigator1.ContextMenu = this.contextMenuVehiclesCriteria;

                                                // Clears the frame selection so that a later click
                                                // on the same node raises a fresh select.
                                                foreach (Node node in GroupFrameConfiguration.Nodes)
                                                {
                                                    if (node.IsSelected)
                                                        node.IsSelected = false;
                                                }

                                                // -1 means no frame configuration has been chosen,
                                                // so the center view is closed.
                                                if (_orderSubject.SelectedFrameConfigurationIndex != -1)
                                                {
                                                    _centerView.ActivateView("FrameConfiguration");
                                                }
                                                else
                                                {
                                                    _centerView.DeactivateCurrentView();
                                                }
                                            }
        }
        #endregion

        #endregion

        #region Location and size

        private void ActionPane_VisibleChanged(object sender, System.EventArgs e)
        {
            // When the pane becomes visible and is not locked, the current view is closed and then
            // reopened for the open group, but only if that group has a current item.
            if (this.Visible)
            {
                if (!_locked)
                {
                    // The current view is closed first, so a group whose condition below fails is
                    // left without a view.
                    _centerView.DeactivateCurrentView();

                    if (navigator1.SelectedGroup == GroupSettings)
                    {
                        ConfigurationNodesLoad();
                        GroupSettings.Nodes[0].Select();
                    }
                    else
                        if (navigator1.SelectedGroup == GroupOrders)
                        {
                            if (_orderSubject.CurrentOrderItem != null)
                                _centerView.ActivateView("Order");
                        }
                        else
                            if (navigator1.SelectedGroup == GroupCustomers)
                            {
                                if (_orderSubject.CurrentCustomerItem != null)
                                    _centerView.ActivateView("Customer");
                            }
                            else
                                if (navigator1.SelectedGroup == GroupEmployees)
                                {
                                    if (_orderSubject.CurrentEmployeeItem != null)
                                        _centerView.ActivateView("Employee");
                                }
                                else
                                    if (navigator1.SelectedGroup == GroupVehicles)
                                    {
                                        if (_orderSubject.CurrentVehicleItem != null)
                                            _centerView.ActivateView("Vehicle");
                                    }
                                    else
                                        if (navigator1.SelectedGroup == GroupVehiclesCriteria)
                                        {
                                            if (!String.IsNullOrEmpty(_orderSubject.CurrentXmlVehicleCriteriaName))
                                                _centerView.ActivateView("VehicleCriteria");
                                        }
                                        else
                                            if (navigator1.SelectedGroup == GroupFrameConfiguration)
                                            {
                                                if (!String.IsNullOrEmpty(_orderSubject.SelectedFrameConfigurationName))
                                                {
                                                    _centerView.ActivateView("FrameConfiguration");
                                                    SelectCurrentNode("FrameConfiguration");
                                                }
                                            }
                                            else
                                                if (navigator1.SelectedGroup == GroupManufacturers)
                                                {
                                                    if (_orderSubject.CurrentManufacturerItem != null)
                                                        _centerView.ActivateView("Manufacturer");
                                                }
                                                else
                                                    if (navigator1.SelectedGroup == GroupAxles)
                                                    {
                                                        // Axles reopens its view unconditionally. The Tires
                                                        // group has no branch, so it stays without a view.
                                                        _centerView.ActivateView("Axles");
                                                    }
                }
            }
        }

        #endregion

        #region Search filter events

        /// <summary>
        /// Change dataview of orders
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxLookFor_TextChanged(object sender, System.EventArgs e)
        {
            // Every keystroke rebuilds the Orders group, including its filter string.
            DataBindOrders();
        }

        /// <summary>
        /// Change dataview of Customers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxCustomerSearch_TextChanged(object sender, System.EventArgs e)
        {
            // The binder rewrites the RowFilter because the text now differs from the last search.
            DataBindCustomers();
        }

        /// <summary>
        /// Change dataview on vehicles
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxVehicleSearch_TextChanged(object sender, System.EventArgs e)
        {
            DataBindVehicles();
        }

        /// <summary>
        /// Change data view on employees
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxEmployeeSearch_TextChanged(object sender, System.EventArgs e)
        {
            DataBindEmployees();
        }

        /// <summary>
        /// Change data view on manufacturers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxManufacturerSearch_TextChanged(object sender, System.EventArgs e)
        {
            DataBindManufacturers();
        }

        private void textBoxVehiclesCriteriaSearch_TextChanged(object sender, System.EventArgs e)
        {
            // The new text only changes the VehiclesCriteria view's filter. The nodes are still
            // rebuilt from the XML configurations.
            DataBindVehiclesCriteria();
        }

        #endregion

        #endregion

        #region Bind Data Methods
        /// <summary>
        /// Becomes true at the end of the first Load and is never reset, so the wiring in Load runs
        /// once per pane.
        /// </summary>
        bool _isFirstTime = false;
        
        private void NavigatorViewPane_Load(object sender, EventArgs e)
        {
            // The command connections and the combo data source are set up only on the first Load.
            // The licence and language updates run on every Load.
            if (!_isFirstTime)
            {
                // Connects the sort buttons to commands on the subject's command manager, which
                // must exist by the time Load runs.
                ToolBarButtonCommander.Connect(toolBarButtonFilterOrder, _orderSubject.CmdMgr.CommandOrderTreeViewSortByOrder);
                ToolBarButtonCommander.Connect(toolBarButtonFilterCustomer, _orderSubject.CmdMgr.CommandOrderTreeViewSortByCustomer);
                ToolBarButtonCommander.Connect(toolBarButtonFilterVehicle, _orderSubject.CmdMgr.CommandOrderTreeViewSortByVehicles);
                ToolBarButtonCommander.Connect(toolBarButtonFilterTask, _orderSubject.CmdMgr.CommandOrderTreeViewSortByTask);

                ToolBarButtonCommander.Connect(toolBarButtonNew, _orderSubject.CmdMgr.CommandOrderNew);
                ToolBarButtonCommander.Connect(toolBarButtonEdit, _orderSubject.CmdMgr.CommandOrderEdit);
                ToolBarButtonCommander.Connect(toolBarButtonDelete, _orderSubject.CmdMgr.CommandOrderDelete);

                // The vehicle New button is connected to two commands: set default data, then
                // create the vehicle.
                ToolBarButtonCommander.Connect(toolBarButtonlVehicleNew, _orderSubject.CmdMgr.CommandSetDefaultData);
                ToolBarButtonCommander.Connect(toolBarButtonlVehicleNew, _orderSubject.CmdMgr.CommandVehicleNew);
                ToolBarButtonCommander.Connect(toolBarButtonlVehicleEdit, _orderSubject.CmdMgr.CommandVehicleEdit);
                ToolBarButtonCommander.Connect(toolBarButtonlVehicleDelete, _orderSubject.CmdMgr.CommandVehicleDelete);

                ToolBarButtonCommander.Connect(toolBarButtonCustomerNew, _orderSubject.CmdMgr.CommandCustomerNew);
                ToolBarButtonCommander.Connect(toolBarButtonCustomerEdit, _orderSubject.CmdMgr.CommandCustomerEdit);
                ToolBarButtonCommander.Connect(toolBarButtonCustomerDelete, _orderSubject.CmdMgr.CommandCustomerDelete);

                ToolBarButtonCommander.Connect(toolBarButtonEmployeeNew, _orderSubject.CmdMgr.CommandEmployeeNew);
                ToolBarButtonCommander.Connect(toolBarButtonEmployeeEdit, _orderSubject.CmdMgr.CommandEmployeeEdit);
                ToolBarButtonCommander.Connect(toolBarButtonEmployeeDelete, _orderSubject.CmdMgr.CommandEmployeeDelete);

                // The configuration New button and the matching menu item both run the create axle
                // configuration command.
                ToolBarButtonCommander.Connect(toolBarButtonVehiclesCriteriaNew, _orderSubject.CmdMgr.CommandCreateAxleConfiguration);
                ToolBarButtonCommander.Connect(toolBarButtonVehiclesCriteriaEdit, _orderSubject.CmdMgr.CommandVehicleCriteriaEdit);
                ToolBarButtonCommander.Connect(toolBarButtonVehiclesCriteriaDelete, _orderSubject.CmdMgr.CommandVehiclesCriteriaDelete);
                ToolBarButtonCommander.Connect(toolBarButtonVehiclesCriteriaCopy, _orderSubject.CmdMgr.CommandVehiclesCriteriaCopy);

                MenuItemCommander.Connect(menuItemOrderDelete, _orderSubject.CmdMgr.CommandOrderDelete);
                MenuItemCommander.Connect(menuItemOrderEdit, _orderSubject.CmdMgr.CommandOrderEdit);
                MenuItemCommander.Connect(menuItemOrderNew, _orderSubject.CmdMgr.CommandOrderNew);

                MenuItemCommander.Connect(menuItemCustomerDelete, _orderSubject.CmdMgr.CommandCustomerDelete);
                MenuItemCommander.Connect(menuItemCustomerEdit, _orderSubject.CmdMgr.CommandCustomerEdit);
                MenuItemCommander.Connect(menuItemCustomerNew, _orderSubject.CmdMgr.CommandCustomerNew);

                MenuItemCommander.Connect(menuItemEmployeesDelete, _orderSubject.CmdMgr.CommandEmployeeDelete);
                MenuItemCommander.Connect(menuItemEmployeesEdit, _orderSubject.CmdMgr.CommandEmployeeEdit);
                MenuItemCommander.Connect(menuItemEmployeesNew, _orderSubject.CmdMgr.CommandEmployeeNew);

                MenuItemCommander.Connect(menuItemVehiclesDelete, _orderSubject.CmdMgr.CommandVehicleDelete);
                MenuItemCommander.Connect(menuItemVehiclesEdit, _orderSubject.CmdMgr.CommandVehicleEdit);
                MenuItemCommander.Connect(menuItemVehiclesNew, _orderSubject.CmdMgr.CommandVehicleNew);

                MenuItemCommander.Connect(menuItemVehiclesCriteriaDelete, _orderSubject.CmdMgr.CommandVehiclesCriteriaDelete);
                MenuItemCommander.Connect(menuItemVehiclesCriteriaEdit, _orderSubject.CmdMgr.CommandVehicleCriteriaEdit);
                MenuItemCommander.Connect(menuItemVehiclesCriteriaNew, _orderSubject.CmdMgr.CommandCreateAxleConfiguration);

                MenuItemCommander.Connect(menuItemManufacturerDelete, _orderSubject.CmdMgr.CommandManufacturerDelete);
                MenuItemCommander.Connect(menuItemManufacturerEdit, _orderSubject.CmdMgr.CommandManufacturerEdit);
                MenuItemCommander.Connect(menuItemManufacturerNew, _orderSubject.CmdMgr.CommandManufacturerNew);

                ToolBarButtonCommander.Connect(toolBarButtonManufacturerDelete, _orderSubject.CmdMgr.CommandManufacturerDelete);
                ToolBarButtonCommander.Connect(toolBarButtonManufacturerEdit, _orderSubject.CmdMgr.CommandManufacturerEdit);
                ToolBarButtonCommander.Connect(toolBarButtonManufacturerNew, _orderSubject.CmdMgr.CommandManufacturerNew);

                ToolBarButtonCommander.Connect(this.toolBarButtonNewFrameConfiguration, _orderSubject.CmdMgr.CommandFrameConfigurationNew);
                ToolBarButtonCommander.Connect(this.toolBarButtonDeleteFrameConfiguration, _orderSubject.CmdMgr.CommandFrameConfigurationDelete);
                ToolBarButtonCommander.Connect(this.toolBarButtonEditFrameConfiguration, _orderSubject.CmdMgr.CommandFrameConfigurationEdit);

                // DisplayMember and ValueMember are set before DataSource, so the first binding
                // already uses them.
                comboBoxEmployeeFilter.DisplayMember = "FirstName";
                comboBoxEmployeeFilter.ValueMember = "EmployeeId";
                // The combo's selection and text events both call DataBindOrders, so any selection
                // the binding makes rebuilds the orders tree.
                comboBoxEmployeeFilter.DataSource = _orderSubject.dsOrders.Employees;

                // Subscribed once. Each version change reruns the group and panel update.
                _orderSubject.SoftwareVersionMgr.SoftwareVersionChanged += new SoftwareVersionChangedHandler(SoftwareVersionMgr_SoftwareVersionChanged);

                _isFirstTime = true;
            }

            // Runs on every Load, so the groups follow the licence even when the pane is loaded
            // again.
            UpdateSoftwareVersion();
            UpdateLanguage();
        }

        /// <summary>
        /// Searches depth-first through the node and all its descendants, and returns the first
        /// node whose MyOrder id matches, or null.
        /// </summary>
        private PureComponents.Navigator.Node FindOrderNode(PureComponents.Navigator.Node node, int id)
        {
            if (node == null) 
                return null;
            else
            {
                if (node.Tag != null)
                {
                    if (node.Tag is NavigatorViewPane.MyOrder)
                    {
                        if ((node.Tag as NavigatorViewPane.MyOrder).id == id)
                            return node;
                    }
                }

                if (node.Nodes != null)
                {
                    foreach (Node cNode in node.Nodes)
                    {
                        Node retNode = FindOrderNode(cNode, id);
                        if (retNode != null)
                        {
                            if (retNode.Tag != null)
                            {
                                if (retNode.Tag is NavigatorViewPane.MyOrder)
                                {
                                    if ((retNode.Tag as NavigatorViewPane.MyOrder).id == id)
                                        return retNode;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }

        private void SelectCurrentNode(string viewName)
        {
            // Only the frame configuration view is handled. Other names do nothing.
            switch (viewName)
            {
                case "FrameConfiguration":
                    {
                        foreach (PureComponents.Navigator.Node node in GroupFrameConfiguration.Nodes)
                        {
                            if (node.Tag is NavigatorViewPane.MyFrameConfiguration)
                            {
                                if ((node.Tag as NavigatorViewPane.MyFrameConfiguration).ViewName.Equals(_orderSubject.SelectedFrameConfigurationName))
                                {
                                    // Every node whose file name matches is marked through
                                    // IsSelected rather than Select.
                                    node.IsSelected = true;
                                }
                            }
                        }
                    } break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Looks only at top-level order nodes and one level below customer or vehicle nodes, so
        /// orders nested under tasks are never found here.
        /// </summary>
        private void SelectCurrentOrderInNodeTree()
        {
            Node nodeToSelect = null;
            foreach (Node node in this.GroupOrders.Nodes)
            {
                if (node.Tag != null)
                {
                    if (node.Tag is NavigatorViewPane.MyOrder)
                    {
                        if ((node.Tag as NavigatorViewPane.MyOrder).id == _orderSubject.CurrentOrderId)
                        {
                            nodeToSelect = node;
                            // Stops the whole scan at a matching top-level order.
                            break;
                        }
                    }
                    else if (node.Tag is NavigatorViewPane.MyCustomer)
                    {
                        // Under customers and vehicles, only direct children are checked.
                        foreach (Node subNode in node.Nodes)
                        {
                            if (subNode.Tag is NavigatorViewPane.MyOrder == true)
                            {
                                if ((subNode.Tag as NavigatorViewPane.MyOrder).id == _orderSubject.CurrentOrderId)
                                {
                                    nodeToSelect = subNode;
                                    // This break leaves only the inner loop. The scan then goes
                                    // on, and a later match would replace the node found.
                                    break;
                                }
                            }
                        }
                    }
                    else if (node.Tag is NavigatorViewPane.MyVehicle)
                    {
                        foreach (Node subNode in node.Nodes)
                        {
                            if (subNode.Tag is NavigatorViewPane.MyOrder == true)
                            {
                                if ((subNode.Tag as NavigatorViewPane.MyOrder).id == _orderSubject.CurrentOrderId)
                                {
                                    nodeToSelect = subNode;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            if (nodeToSelect != null)
            {
                // Select is not called again for a node that is already selected.
                if (nodeToSelect.IsSelected == false)
                    nodeToSelect.Select();
            }
            else
            {
                if (GroupOrders.Nodes.Count > 0)
                {
                    // If the group is for instance Customer, and none of the customers
                    // has the current order, we dont want to unselect all and select the 
                    // first one. It unsyncs the whole application.
                    if (GroupOrders.Nodes[0].IsSelected == false)
                        GroupOrders.Nodes[0].Select();
                }
            }
        }

        void _orderSubject_OnOrderDetailsPositionChanged(object sender, EventArgs e)
        {
            SelectCurrentOrderInNodeTree();
        }

        private void UpdateLanguage()
        {
            // The texts come from the Strings resources. Tires, Axles and Frame configuration keep
            // their designer texts.
            GroupOrders.Text = Strings.Title_NavigatorOrders;
            GroupOrders.Tooltip = Strings.Title_NavigatorOrders;

            GroupCustomers.Text = Strings.Title_NavigatorCustomers;
            GroupCustomers.Tooltip = Strings.Title_NavigatorCustomers;

            GroupEmployees.Text = Strings.Title_NavigatorEmployees;
            GroupEmployees.Tooltip = Strings.Title_NavigatorEmployees;

            GroupManufacturers.Text = Strings.Title_NavigatorManufacturers;
            GroupManufacturers.Tooltip = Strings.Title_NavigatorManufacturers;

            GroupSettings.Text = Strings.Title_NavigatorSetup;
            GroupSettings.Tooltip = Strings.Title_NavigatorSetup;

            GroupVehicles.Text = Strings.Title_NavigatorVehicles;
            GroupVehicles.Tooltip = Strings.Title_NavigatorVehicles;

            GroupVehiclesCriteria.Text = Strings.Title_NavigatorVehiclesCriteria;
            GroupVehiclesCriteria.Tooltip = Strings.Title_NavigatorVehiclesCriteria;

            menuItemOrderNew.Text = Strings.Button_New;
            menuItemOrderEdit.Text = Strings.Button_Edit;
            menuItemOrderDelete.Text = Strings.Button_Delete;

            menuItemCustomerNew.Text = Strings.Button_New;
            menuItemCustomerEdit.Text = Strings.Button_Edit;
            menuItemCustomerDelete.Text = Strings.Button_Delete;

            menuItemEmployeesNew.Text = Strings.Button_New;
            menuItemEmployeesEdit.Text = Strings.Button_Edit;
            menuItemEmployeesDelete.Text = Strings.Button_Delete;

            menuItemVehiclesNew.Text = Strings.Button_New;
            menuItemVehiclesEdit.Text = Strings.Button_Edit;
            menuItemVehiclesDelete.Text = Strings.Button_Delete;

            menuItemVehiclesCriteriaNew.Text = Strings.Button_New;
            menuItemVehiclesCriteriaEdit.Text = Strings.Button_Edit;
            menuItemVehiclesCriteriaDelete.Text = Strings.Button_Delete;

            menuItemManufacturerNew.Text = Strings.Button_New;
            menuItemManufacturerEdit.Text = Strings.Button_Edit;
            menuItemManufacturerDelete.Text = Strings.Button_Delete;
            

            toolBarButtonDelete.ToolTipText = Strings.Button_Delete;
            toolBarButtonEdit.ToolTipText = Strings.Button_Edit;
            toolBarButtonNew.ToolTipText = Strings.Button_New;

            toolBarButtonCustomerEdit.ToolTipText = Strings.Button_Edit;
            toolBarButtonCustomerNew.ToolTipText = Strings.Button_New;
            toolBarButtonCustomerDelete.ToolTipText = Strings.Button_Delete;

            toolBarButtonlVehicleNew.ToolTipText = Strings.Button_New;
            toolBarButtonlVehicleEdit.ToolTipText = Strings.Button_Edit;
            toolBarButtonlVehicleDelete.ToolTipText = Strings.Button_Delete;

            toolBarButtonEmployeeNew.ToolTipText = Strings.Button_New;
            toolBarButtonEmployeeEdit.ToolTipText = Strings.Button_Edit;
            toolBarButtonEmployeeDelete.ToolTipText = Strings.Button_Delete;

            toolBarButtonVehiclesCriteriaNew.ToolTipText = Strings.Button_New;
            toolBarButtonVehiclesCriteriaEdit.ToolTipText = Strings.Button_Edit;
            toolBarButtonVehiclesCriteriaDelete.ToolTipText = Strings.Button_Delete;
            toolBarButtonVehiclesCriteriaCopy.ToolTipText = Strings.Copy;

            toolBarButtonManufacturerNew.ToolTipText = Strings.Button_New;
            toolBarButtonManufacturerEdit.ToolTipText = Strings.Button_Edit;
            toolBarButtonManufacturerDelete.ToolTipText = Strings.Button_Delete;

            // The task sort button's tooltip is not set here and keeps its designer text.
            toolBarButtonFilterOrder.ToolTipText = Strings.View_NavigatorLabelSortByOrder;
            toolBarButtonFilterCustomer.ToolTipText = Strings.View_NavigatorLabelSortByCustomer;
            toolBarButtonFilterVehicle.ToolTipText = Strings.View_NavigatorLabelSortByVehicle;

            toolBarButtonDeleteFrameConfiguration.ToolTipText = Strings.Button_Delete;
            toolBarButtonEditFrameConfiguration.ToolTipText = Strings.Button_Edit;
            toolBarButtonNewFrameConfiguration.ToolTipText = Strings.Button_New;

            labelLookFor1.Text = Strings.Label_Navigator_LookFor;
            labelLookFor2.Text = Strings.Label_Navigator_LookFor;
            labelLookFor3.Text = Strings.Label_Navigator_LookFor;
            labelLookFor4.Text = Strings.Label_Navigator_LookFor;
            labelLookFor5.Text = Strings.Label_Navigator_LookFor;
            labelLookFor6.Text = Strings.Label_Navigator_LookFor;

            checkBoxDeleted.Text = Strings.OrderStatusDeleted;
            checkBoxInProgress.Text = Strings.OrderStatusInProgress;
            checkBoxOffline.Text = Strings.OrderStatusOffline;
            checkBoxOpen.Text = Strings.OrderStatusOpen;
            checkBoxShowClosed.Text = Strings.OrderStatusClosed;

            labelEmployeeFilter.Text = Strings.Label_AssignedTo;

            // Rebuilding the Settings nodes refreshes their localized descriptions.
            ConfigurationNodesLoad();
        }

        
        void _resourceService_LanguageChanged(object sender, EventArgs e)
        {
            // Rewrites all texts and rebuilds the Settings nodes in the new language.
            UpdateLanguage();
        }

        /// <summary>
        /// Removes the viehiclescriteria view.
        /// </summary>
        public void RemoveVehiclesCriteria()
        {
            // Takes the group out of the navigator. A later UpdateSoftwareVersion inserts it again
            // if the licence allows vehicle configuration views.
            GroupVehiclesCriteria.Remove();
        }
       
        #endregion

        #region Tree View Will Open and Closed and Expanding
        private void navigator1_AfterNodeExpand(Node oNode)
        {
            
        }

        #endregion

        #region CanActivate

        /// <summary>
        /// Tells is current view can be activated.
        /// </summary>
        /// <remarks>
        /// When there is no form loaded into the
        /// application, CenterView.ActivateView should return
        /// without any action. But the exceptions added in
        /// the CenterView.ActivateView for some reason are not caught
        /// on the main form. So they come up as whole window exception.
        /// This is why this method is necessary to check if the application
        /// mode is in Navigator mode (i.e. no position / order form)
        /// </remarks>
        /// <returns>True if current form are Navigator View Form, False otherwise</returns>
        public bool CanActivate()
        {

            // Returns true only when the grandparent is a FormMain in NavigatorMode.
            if (this.Parent == null) return false;
            if (this.Parent.Parent == null) return false;

            FormMain f = this.Parent.Parent as FormMain;

            // Any other grandparent type makes the as-cast give null, so activation is refused.
            if (f == null) return false;

            if (f.Mode == ApplicationMode.NavigatorMode)
                return true;
            else
                return false;
        }
        #endregion


        /// <summary>
        /// All five state check boxes share this handler, so toggling any of them rebuilds the
        /// orders tree.
        /// </summary>
        private void checkBoxOpen_CheckedChanged(object sender, EventArgs e)
        {
            DataBindOrders();
        }

        /// <summary>
        /// Hooked to both SelectedIndexChanged and TextChanged, so one change of selection can
        /// rebuild the tree twice.
        /// </summary>
        private void comboBoxEmployeeFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataBindOrders();
        }

        private void UpdateSoftwareVersion()
        {
            // Employee
            if (_orderSubject.SoftwareVersionMgr.ApplicationEmployeeViewAllowed)
            {
                // The IndexOf checks make each add or remove happen once, so the filter panel
                // height is changed only once per switch.
                if (navigator1.Groups.IndexOf(GroupEmployees) < 0)
                {
                    // Inserting at Count puts a re-added group at the end, so groups can return in
                    // a different order from the designer's.
                    navigator1.Groups.Insert(navigator1.Groups.Count, GroupEmployees);
                    panelAssignedTo.Visible = true;
                    panelOrderStatusFilter.Visible = true;
                    // Showing the assignee and state filters grows panelFilter. The order group
                    // panel is then resized to match it.
                    panelFilter.Height += panelAssignedTo.Height + panelOrderStatusFilter.Height;
                    PanelButtons1.Size = panelFilter.Size;
                }
            }
            else
            {
                if (navigator1.Groups.IndexOf(GroupEmployees) >= 0)
                {
                    GroupEmployees.Remove();
                    panelAssignedTo.Visible = false;
                    panelOrderStatusFilter.Visible = false;
                    // For example, with the designer heights of 46 and 43, the filter shrinks by
                    // 89 pixels when employee views are not allowed. Because the designer starts
                    // with both panels visible and the group present, the first call with
                    // employees allowed changes nothing.
                    panelFilter.Height -= panelAssignedTo.Height + panelOrderStatusFilter.Height;
                    PanelButtons1.Size = panelFilter.Size;
                }
            }

            // Customer
            if (_orderSubject.SoftwareVersionMgr.ApplicationCustomerViewAllowed)
            {
                if (navigator1.Groups.IndexOf(GroupCustomers) < 0)
                {
                    navigator1.Groups.Insert(navigator1.Groups.Count, GroupCustomers);
                }
                // The customer sort button follows the same permission, even when the group is
                // already present.
                toolBarButtonFilterCustomer.Visible = true;
            }
            else
            {

                if (navigator1.Groups.IndexOf(GroupCustomers) >= 0)
                {
                    GroupCustomers.Remove();
                }
                toolBarButtonFilterCustomer.Visible = false;
            }
            // Vehicles
            if (_orderSubject.SoftwareVersionMgr.ApplicationVehicleViewAllowed)
            {
                if (navigator1.Groups.IndexOf(GroupVehicles) < 0)
                {
                    navigator1.Groups.Insert(navigator1.Groups.Count, GroupVehicles);
                }
                toolBarButtonFilterVehicle.Visible = true;
            }
            else
            {
                if (navigator1.Groups.IndexOf(GroupVehicles) >= 0)
                {
                    GroupVehicles.Remove();
                }
                toolBarButtonFilterVehicle.Visible = false;
            }
            // Manufacturer
            if (_orderSubject.SoftwareVersionMgr.ApplicationManufacturerViewAllowed)
            {
                if (navigator1.Groups.IndexOf(GroupManufacturers) < 0)
                {
                    navigator1.Groups.Insert(navigator1.Groups.Count, GroupManufacturers);
                }
            }
            else
            {
                if (navigator1.Groups.IndexOf(GroupManufacturers) >= 0)
                {
                    GroupManufacturers.Remove();
                }
            }

            // VehicleCriteria
            if (_orderSubject.SoftwareVersionMgr.ApplicationVehicleConfigurationViewAllowed)
            {
                if (navigator1.Groups.IndexOf(GroupVehiclesCriteria) < 0)
                {
                    navigator1.Groups.Insert(navigator1.Groups.Count, GroupVehiclesCriteria);
                }
            }
            else
            {
                if (navigator1.Groups.IndexOf(GroupVehiclesCriteria) >= 0)
                {
                    GroupVehiclesCriteria.Remove();
                }
            }
            
            // The Axles group is always removed here, whatever the licence allows.
            if (this.GroupAxles.Collection.Contains(GroupAxles))
            {
                this.GroupAxles.Remove();
            }

            // Settings
            if (navigator1.Groups.IndexOf(GroupSettings) < 0)
            {
                // Settings is inserted again whenever it is missing, whatever the licence level.
                navigator1.Groups.Insert(navigator1.Groups.Count, GroupSettings);
            }
        }

        /// <summary>
        /// Called by the version manager. It reruns only the group and panel update, not the
        /// language texts.
        /// </summary>
        private void SoftwareVersionMgr_SoftwareVersionChanged(object sender)
        {
            UpdateSoftwareVersion();
        }

        private void NavigatorViewPane_Resize(object sender, System.EventArgs e)
        {
        }
    }
}
