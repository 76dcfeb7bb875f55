using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using System.Xml.Serialization;
using System.Reflection;
using System.Threading;
using System.Data;
using System.Text;
using System.Xml;
using PureComponents.EntrySet.Extenders.VisualExtender;

namespace CALVENIA.TAsync
{
	/// <summary>
	/// Truck aligner synchronization plugin.
	/// </summary>
	public class TAsync : System.Windows.Forms.UserControl, CALVENIA.HomeBase.Interfaces.IPluginHomeBase, CALVENIA.HomeBase.Interfaces.IPluginClient, CALVENIA.HomeBase.Interfaces.ILicensedPlugin, CALVENIA.Interfaces.IPlugin, CALVENIA.HomeBase.Interfaces.IPluginGraphics, CALVENIA.HomeBase.Interfaces.IPluginView
	{
		private System.Windows.Forms.Panel panelOrderInfo;

		/// <summary>
		/// Fetched from the host's service manager the first time StartSession runs and reused
		/// after that. It is read again on each activation for the port and sync settings.
		/// </summary>
		private CALVENIA.HomeBase.Interfaces.IConfigurationService _configurationService;
		/// <summary>
		/// Set from the host in Initialize. The copy code does its database reads and writes
		/// through it, so Initialize must run before the plugin is activated.
		/// </summary>
		private CALVENIA.HomeBase.Interfaces.IDataLayer _iDatalayer;
		private CALVENIA.HomeBase.Interfaces.IPluginHost _pluginHost;
		/// <summary>
		/// The host's order data set, taken on the first UpdateComputerListView. Its Orders,
		/// OrderDetails, Vehicles and Customers tables feed the computer list.
		/// </summary>
		private System.Data.DataSet _dataSetComputer;
		/// <summary>
		/// Created empty in the constructor. UpdateComputerListView points it at the Orders table
		/// and replaces its sort and filter on each refresh.
		/// </summary>
		private System.Data.DataView _dataViewComputer;
		private System.Windows.Forms.Panel panel3;
		/// <summary>
		/// Docked to fill the control. It is shown while connecting or after an abort, and the
		/// order panels are hidden while it is visible.
		/// </summary>
		private Animation _animationCtrl;
		/// <summary>
		/// Holds the one license criteria object built in the constructor. Licenses returns it as
		/// an array.
		/// </summary>
		private ArrayList _licensList = new ArrayList();
		private CALVENIA.HomeBase.Interfaces.LicenseCriteria _licensCriteria = new CALVENIA.HomeBase.Interfaces.LicenseCriteria();
		/// <summary>
		/// Raises ProgressEvent on each Update and CompleteEvent on Complete. The handlers open and
		/// close the progress dialog and forward the same calls to the host.
		/// </summary>
		private Progress _progress;
		/// <summary>
		/// Null while no progress is showing. It is created by the first progress update and
		/// disposed by the complete event.
		/// </summary>
		private FormSyncProgress _progressDlg;
		private VisualExtender visualExtender1;
		/// <summary>
		/// When true, CreateOrderInDB passes a new device order to a dialog instead of writing it
		/// to the database itself.
		/// </summary>
		private bool _syncAutoGenerateOrderInfo;
		/// <summary>
		/// With the value Closed, the first order info of each activation copies every closed order
		/// in the device table to the computer.
		/// </summary>
		private CALVENIA.HomeBase.Interfaces.SyncAutoTransferStatusType _syncAutoTransferStatus;
		/// <summary>
		/// When true, CopyDeviceOrders queues each copied order for deletion on the device. It is
		/// overwritten from configuration on every StartSession.
		/// </summary>
		public bool _syncRemoveRecordsFromUnit = false;
		/// <summary>
		/// The id the device reports in its connect response, and 0 after StopCommunication. It is
		/// written into sync records as the device name and used by the version check.
		/// </summary>
		private int _currentDeviceID;
		private System.Version _currentSoftwareVersion;
		/// <summary>
		/// Session id created in StartSession and stamped on the sync records written during the
		/// session. StopCommunication resets it to 0.
		/// </summary>
		private int _CurrentSessionID;
		/// <summary>
		/// Created once in the constructor. It exposes the serial port, and its MessageReceived
		/// event delivers device messages to _streamManager_MessageReceived.
		/// </summary>
		private StreamManager _streamManager;
		/// <summary>
		/// Replaced from configuration in StartSession before the port is opened, together with the
		/// baud rate below.
		/// </summary>
		private string _comPort = string.Empty;
		private int _baudrate = 115200;
		/// <summary>
		/// Set while StopCommunication runs, so a nested call returns without repeating the
		/// shutdown.
		/// </summary>
		private bool working;

		/// <summary>
		/// Backs Active. The list refresh handlers act only while it is true.
		/// </summary>
		private bool _isActivated;
		/// <summary>
		/// Local copy of the device's order list. It is one Orders table with OrderId, OrderStr,
		/// OrderDate, RegNumber, CustomerName and OrderState, rebuilt from each order info
		/// response.
		/// </summary>
		private System.Data.DataSet _dataSetDevice;
		/// <summary>
		/// Sorted view over the device table. Its row filter follows the device status combo and
		/// the device search box.
		/// </summary>
		private System.Data.DataView _dataViewDevice;

		/// <summary>
		/// Initial selection of both status combos. After setup the code reads each combo's
		/// SelectedValue, not these fields.
		/// </summary>
		private OrderStatusFilterEnum _deviceOrderStatusFilter = OrderStatusFilterEnum.All;
		private OrderStatusFilterEnum _computerOrderStatusFilter = OrderStatusFilterEnum.All;
		/// <summary>
		/// Data source of the computer status combo. The entry names are rewritten in place on a
		/// language change. The second array feeds the device combo with the same four choices.
		/// </summary>
		private OrderStatusFilterType[] _computerOrderStatusFilters = new OrderStatusFilterType[] {
			new OrderStatusFilterType(CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatusFilterTypeAll, OrderStatusFilterEnum.All),
			new OrderStatusFilterType(CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatusFilterTypeOpen, OrderStatusFilterEnum.Open),
			new OrderStatusFilterType(CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatusFilterTypeInProgress, OrderStatusFilterEnum.InProgress),
			new OrderStatusFilterType(CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatusFilterTypeClosed, OrderStatusFilterEnum.Closed)};
		private OrderStatusFilterType[] _deviceOrderStatusFilters = new OrderStatusFilterType[] {
			new OrderStatusFilterType(CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatusFilterTypeAll, OrderStatusFilterEnum.All),
			new OrderStatusFilterType(CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatusFilterTypeOpen, OrderStatusFilterEnum.Open),
			new OrderStatusFilterType(CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatusFilterTypeInProgress, OrderStatusFilterEnum.InProgress),
			new OrderStatusFilterType(CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatusFilterTypeClosed, OrderStatusFilterEnum.Closed)};

		/// <summary>
		/// Index 0 holds the connect image and index 1 the disconnect image. ShowAnimation picks
		/// one, and Dispose releases both.
		/// </summary>
		private System.Drawing.Bitmap[] _animations = new Bitmap[2];
		/// <summary>
		/// The image type currently set on the animation control, so ShowAnimation swaps the image
		/// only when a different one is asked for.
		/// </summary>
		private AnimationType _currentAnimation = AnimationType.NoAnimation;
		/// <summary>
		/// Each list keeps its own comparer, so its sort column and direction survive refills and
		/// column clicks.
		/// </summary>
		private ListViewItemComparer _lvwComputerItemComparer = new ListViewItemComparer();
		private ListViewItemComparer _lvwDeviceItemComparer = new ListViewItemComparer();
		private System.Windows.Forms.TextBox textBoxComputerSearch;
		private System.Windows.Forms.ComboBox comboBoxDeviceOrderFilter;
		private System.Windows.Forms.TextBox textBoxDeviceSearch;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RichTextBox richTextBox1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelButtons;
		private System.Windows.Forms.ContextMenu contextMenuListView;
		private System.Windows.Forms.MenuItem menuItemSelectAll;
		private System.Windows.Forms.MenuItem menuItemClearAll;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.Button buttonDeleteOrder;
		private System.Windows.Forms.Button buttonTransferDataFromPCToDevice;
		private System.Windows.Forms.Button buttonTransferDataFromDeviceToPC;
		private System.Windows.Forms.Button buttonStartTransfer;
		private System.Windows.Forms.Panel panelDevice;
		private System.Windows.Forms.Panel panelPC;
		private System.Windows.Forms.Panel panelMiddle;
		private System.Windows.Forms.ImageList imageListComputerSmall;
		private System.Windows.Forms.ListView listViewDevice;
		private System.Windows.Forms.ListView listViewComputer;
		private System.Windows.Forms.ContextMenu contextMenuDeviceListView;
		private System.Windows.Forms.MenuItem menuItemDeviceListViewDelete;
		private System.Windows.Forms.MenuItem menuItemCopyOrderToPC;
		private System.Windows.Forms.ComboBox comboBoxComputerOrderFilter;
		private System.Windows.Forms.Panel panelInformation;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItemCopyDevice;
		private System.Windows.Forms.MenuItem menuItemDeviceSelectAll;
		private System.Windows.Forms.MenuItem menuItemDeviceClearAll;
		private System.Windows.Forms.MenuItem menuItem4;
		private System.Windows.Forms.MenuItem menuItem2;
		/// <summary>
		/// Fetched in Initialize. Its LanguageChanged event reapplies the translated texts.
		/// </summary>
		private CALVENIA.HomeBase.Interfaces.IResourceService _resourceService;
		/// <summary>
		/// Set through UserAborted. The Next methods stop sending when it is true, and each End
		/// method clears it.
		/// </summary>
		private bool _userAborted;
		#region Constructor/Destructor

		/// <summary>
		/// Default constructor.
		/// </summary>
        public TAsync()
		{
			// InitializeComponent runs first because every later step uses the controls it
			// creates.
			this.InitializeComponent();

			// User painting with double buffering reduces flicker while the animation and panels
			// are redrawn.
			this.SetStyle(ControlStyles.UserPaint | 
				ControlStyles.ResizeRedraw | 
				ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint 
				| ControlStyles.DoubleBuffer, true);
			
			this.Name = "TAsync";
			Version softwareVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

			_licensCriteria.ProductName         = "HomeBase";
			_licensCriteria.ProductVersion      = softwareVersion.Major.ToString() + "." + softwareVersion.Minor.ToString();
			_licensCriteria.ProductIdentifier   = "TAsync";
			_licensCriteria.MachineIdPrefix = "j2-1";
			_licensCriteria.TrialLength         = 30;
			_licensCriteria.PrenumerationMaxLength = -1;
			_licensCriteria.IntroNewRegistration = "CALVENIA TA sync plugin.";
			_licensCriteria.IntroLockUpCode      = "Please unlock the CALVENIA TA sync plugin.";
			_licensCriteria.RegistrationFile     = "";
			_licensCriteria.RegURL               = "http://registration.example/vision/kc/register.jsp?producttype=TAsync&bitval=8192&";
			_licensCriteria.Caption              = "CALVENIA TA sync";
			// Licenses and GetLicenseCriteria both return this same criteria object.
			_licensList.Add(_licensCriteria);
			
			// The order of these five Add calls fixes image indexes 0 to 4, which both list views
			// rely on. Adding an image before them would shift every order icon.
			this.imageListComputerSmall.Images.Add(new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.TAsync.Icons.lock_open.png")));
			this.imageListComputerSmall.Images.Add(new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.TAsync.Icons.lock.png")));
			this.imageListComputerSmall.Images.Add(new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.TAsync.Icons.document_plain_new.png")));
			this.imageListComputerSmall.Images.Add(new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.TAsync.Icons.document_new.png")));
			this.imageListComputerSmall.Images.Add(new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.TAsync.Icons.document_ok.png")));

			// Images from embedded resources replace the designer images of these two buttons.
			this.buttonStartTransfer.Image = new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.TAsync.Icons.document_exchange.png"));
			this.buttonDeleteOrder.Image = new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.TAsync.Icons.delete2.png"));

			// The start button stays disabled until a connect response arrives from the device.
			this.buttonStartTransfer.Enabled = false;
			// The order panels stay hidden until HideConnectionAnimation shows them after the
			// device connects.
			this.panelOrderInfo.Visible = false;
			this.panelButtons.Visible = false;

			// Columns are built only after InitializeComponent, because the last column's width is
			// read from the device list.
			this.InitializeListViews();
			
			// Progress calls come from the transfer code. These handlers turn them into the
			// progress dialog and the host progress calls.
			_progress = new Progress();
			_progress.ProgressEvent  += new Progress.ProgressUpdateHandler(_progress_ProgressEvent);
			_progress.CompleteEvent  += new Progress.ProgressCompleteHandler(_progress_CompleteEvent);
			
			// The stream manager gets this control as Parent. Its messages come back through the
			// handler attached below.
			_streamManager = new StreamManager();
			_streamManager.Parent = this;
			_streamManager.MessageReceived += new TruckAlignerMessageReceivedEventHandler(_streamManager_MessageReceived);
			
			// Orders
			this.comboBoxComputerOrderFilter.BeginUpdate();
			// The combo shows each entry's Name. Its SelectedValue is the OrderStatusFilterEnum
			// value, which the filter methods cast back.
			this.comboBoxComputerOrderFilter.DisplayMember = "Name";
			this.comboBoxComputerOrderFilter.ValueMember = "OrderStatusFilter";
            this.comboBoxComputerOrderFilter.DataSource = _computerOrderStatusFilters;
			// Setting SelectedValue raises SelectedValueChanged, but the handlers do nothing until
			// the plugin is active, so no list is filled here.
			this.comboBoxComputerOrderFilter.SelectedValue = _computerOrderStatusFilter;
			this.comboBoxComputerOrderFilter.EndUpdate();
			// The device table and view are created here, before any order info can reach
			// UpdateDeviceData or the device filter.
			this.InitializeDeviceDataSet();
			this.comboBoxDeviceOrderFilter.BeginUpdate();
			this.comboBoxDeviceOrderFilter.DisplayMember = "Name";
			this.comboBoxDeviceOrderFilter.ValueMember = "OrderStatusFilter";
            this.comboBoxDeviceOrderFilter.DataSource = _deviceOrderStatusFilters;
			this.comboBoxDeviceOrderFilter.SelectedValue = _deviceOrderStatusFilter;
			this.comboBoxDeviceOrderFilter.EndUpdate();

			
			// The log panel starts collapsed at height 0 with its text cleared.
			this.LogHide();
            
            // The computer panel's subtitle is the machine name. The same name is written into
            // sync records and used to look them up.
            this.visualExtender1.GetTitle(panelPC).SubtitleText = System.Environment.MachineName;

			// The view gets its table later, in UpdateComputerListView, once the host data set is
			// available.
			_dataViewComputer = new System.Data.DataView();

			// Setup bitmaps for animation
			_animations[0] = new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.TAsync.Icons.connect.gif"));
			_animations[1] = new System.Drawing.Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.TAsync.Icons.disconnect.gif"));
			
			// The animation control is added after the designer controls and docked to fill.
			// ShowAnimation and HideConnectionAnimation switch between it and the order panels.
			_animationCtrl = new Animation();
			_animationCtrl.Parent = this;
			_animationCtrl.Dock = DockStyle.Fill;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed parts are released only when disposing is true. A finalizer call goes
			// straight to the base.
			if (disposing)
			{
                
				// The animation is stopped before it is disposed.
				if (_animationCtrl != null)
				{
					_animationCtrl.Stop();
					_animationCtrl.Dispose();
					_animationCtrl = null;
				}

				// The port is closed before the stream manager is stopped and released.
				if (_streamManager.Serialport != null && _streamManager.Serialport.IsOpen)
				{
					_streamManager.Serialport.Close();
				}
				
				if (_streamManager != null)
				{
					// The handler is removed first, so no device message reaches this control
					// while it is being torn down.
					_streamManager.MessageReceived -= new TruckAlignerMessageReceivedEventHandler(_streamManager_MessageReceived);
					_streamManager.Parent = null;
					_streamManager.Stop();
					// The pause matches the one in StopCommunication and gives the reader time to
					// stop.
					System.Threading.Thread.Sleep(100);
					_streamManager = null;
				}

				if (_dataViewComputer != null)
				{
					_dataViewComputer.Dispose();
					_dataViewComputer = null;
				}

				if (_dataSetComputer != null)
				{
					_dataSetComputer.Dispose();
					_dataSetComputer = null;
				}

				// The constructor fills both animation slots, so both bitmaps are disposed here.
				_animations[0].Dispose();
				_animations[1].Dispose();

				if (components != null)
				{
					components.Dispose();
				}
			}
			
			base.Dispose ( disposing );
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets the stream manager used for the device communication.
		/// </summary>
		public StreamManager StreamManager
		{
			get
			{
				return _streamManager;
			}
		}

		/// <summary>
		/// Gets the data layer.
		/// </summary>
		public CALVENIA.HomeBase.Interfaces.IDataLayer DataLayer
		{
			get
			{
				return _iDatalayer;
			}
		}

		/// <summary>
		/// Gets the id of the connected device.
		/// </summary>
		public int CurrentDeviceID
		{
			get
			{
				return _currentDeviceID;
			}
		}

		/// <summary>
		/// Gets the id of the current session.
		/// </summary>
		public int CurrentSessionID
		{
			get
			{
				return _CurrentSessionID;
			}
		}

		/// <summary>
		/// Gets/Sets if the user aborted the transfer.
		/// </summary>
		public bool UserAborted
		{
			get
			{
				return _userAborted;
			}
			set
			{
				// Setting true makes the next NextDeviceDelete, NextDeviceBatchTransfer or
				// NextComputerBatchTransfer end its batch instead of sending more. The End methods
				// set it back to false.
				_userAborted = value;
			}
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption1 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption2 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background2 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption4 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink2 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Title title2 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption6 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds1 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Captions captions1 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
			PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background3 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption7 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink3 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Title title3 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TAsync));
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip4 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			this.panelOrderInfo = new System.Windows.Forms.Panel();
			this.panelDevice = new System.Windows.Forms.Panel();
			this.listViewDevice = new System.Windows.Forms.ListView();
			this.contextMenuDeviceListView = new System.Windows.Forms.ContextMenu();
			this.menuItemDeviceSelectAll = new System.Windows.Forms.MenuItem();
			this.menuItemDeviceClearAll = new System.Windows.Forms.MenuItem();
			this.menuItem4 = new System.Windows.Forms.MenuItem();
			this.menuItemCopyOrderToPC = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.menuItemDeviceListViewDelete = new System.Windows.Forms.MenuItem();
			this.imageListComputerSmall = new System.Windows.Forms.ImageList(this.components);
			this.panel8 = new System.Windows.Forms.Panel();
			this.buttonDeleteOrder = new System.Windows.Forms.Button();
			this.comboBoxDeviceOrderFilter = new System.Windows.Forms.ComboBox();
			this.textBoxDeviceSearch = new System.Windows.Forms.TextBox();
			this.panelMiddle = new System.Windows.Forms.Panel();
			this.buttonStartTransfer = new System.Windows.Forms.Button();
			this.buttonTransferDataFromPCToDevice = new System.Windows.Forms.Button();
			this.buttonTransferDataFromDeviceToPC = new System.Windows.Forms.Button();
			this.panelPC = new System.Windows.Forms.Panel();
			this.listViewComputer = new System.Windows.Forms.ListView();
			this.contextMenuListView = new System.Windows.Forms.ContextMenu();
			this.menuItemSelectAll = new System.Windows.Forms.MenuItem();
			this.menuItemClearAll = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItemCopyDevice = new System.Windows.Forms.MenuItem();
			this.panel3 = new System.Windows.Forms.Panel();
			this.comboBoxComputerOrderFilter = new System.Windows.Forms.ComboBox();
			this.textBoxComputerSearch = new System.Windows.Forms.TextBox();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
			this.panelInformation = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.richTextBox1 = new System.Windows.Forms.RichTextBox();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panelOrderInfo.SuspendLayout();
			this.panelDevice.SuspendLayout();
			this.panel8.SuspendLayout();
			this.panelMiddle.SuspendLayout();
			this.panelPC.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
			this.panelInformation.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelOrderInfo
			// 
			this.panelOrderInfo.Controls.Add(this.panelDevice);
			this.panelOrderInfo.Controls.Add(this.panelMiddle);
			this.panelOrderInfo.Controls.Add(this.panelPC);
			this.panelOrderInfo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelOrderInfo.Location = new System.Drawing.Point(0, 8);
			this.panelOrderInfo.Name = "panelOrderInfo";
			this.panelOrderInfo.Padding = new System.Windows.Forms.Padding(8, 0, 8, 8);
			this.panelOrderInfo.Size = new System.Drawing.Size(1021, 392);
			this.visualExtender1.SetStyleSource(this.panelOrderInfo, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.panelOrderInfo.TabIndex = 0;
			// 
			// panelDevice
			// 
			backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
			backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
			backgroundStyle1.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
			backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(213, 213, 213);
			backgroundStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			backgroundStyle1.ImageStyle = imageStyle1;
			watermarkStyle1.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle1.WatermarkStyle = watermarkStyle1;
			background1.Style = backgroundStyle1;
			background1.Visible = true;
			this.visualExtender1.SetBackground(this.panelDevice, background1);
			caption1.Description = "";
			captionStyle1.DefaultStyle = captionControlStyle1;
			captionControlStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Hatch;
			captionControlStyle1.ForeColor = System.Drawing.Color.Black;
			captionControlStyle1.UnderlineColor = System.Drawing.Color.Red;
			captionStyle1.DisabledStyle = captionControlStyle2;
			captionControlStyle2.ForeColor = System.Drawing.Color.Black;
			captionControlStyle2.UnderlineColor = System.Drawing.Color.Red;
			captionStyle1.FocusStyle = captionControlStyle3;
			captionControlStyle3.ForeColor = System.Drawing.Color.Black;
			captionControlStyle3.UnderlineColor = System.Drawing.Color.Red;
			captionStyle1.HoverStyle = captionControlStyle4;
			captionControlStyle4.ForeColor = System.Drawing.Color.Black;
			captionControlStyle4.UnderlineColor = System.Drawing.Color.Red;
			caption1.Style = captionStyle1;
			caption1.Text = "Caption";
			caption1.Underline = false;
			caption1.VisibleCaption = false;
			caption1.VisibleShape = false;
			this.visualExtender1.SetCaption(this.panelDevice, caption1);
			this.panelDevice.Controls.Add(this.listViewDevice);
			this.panelDevice.Controls.Add(this.panel8);
			this.panelDevice.Dock = System.Windows.Forms.DockStyle.Fill;
			hyperlinkStyle1.Color = System.Drawing.Color.Black;
			hyperlinkStyle1.HoverColor = System.Drawing.Color.Blue;
			hyperlink1.Style = hyperlinkStyle1;
			hyperlink1.Visible = false;
			this.visualExtender1.SetHyperlink(this.panelDevice, hyperlink1);
			this.panelDevice.Location = new System.Drawing.Point(540, 0);
			this.panelDevice.Name = "panelDevice";
			this.panelDevice.Padding = new System.Windows.Forms.Padding(4, 48, 4, 8);
			requiredSignStyle1.Color = System.Drawing.Color.Red;
			requiredSign1.Style = requiredSignStyle1;
			requiredSign1.Visible = false;
			this.visualExtender1.SetRequiredSign(this.panelDevice, requiredSign1);
			shadow1.Color = System.Drawing.Color.Black;
			shadow1.Visible = true;
			this.visualExtender1.SetShadow(this.panelDevice, shadow1);
			this.panelDevice.Size = new System.Drawing.Size(473, 384);
			this.visualExtender1.SetStyleSource(this.panelDevice, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
			this.panelDevice.TabIndex = 5;
			title1.Image = ((System.Drawing.Image)(resources.GetObject("title2.Image")));
			titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle1.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
			titleStyle1.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
			titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
			titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
			titleStyle1.TitleColor = System.Drawing.Color.FromArgb(255, 255, 255);
			titleStrip1.Alignment = ((PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment)(PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom));
			titleStrip1.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
			titleStrip1.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			titleStrip1.Size = 2;
			titleStyle1.TitleStrip = titleStrip1;
			title1.Style = titleStyle1;
			title1.SubtitleText = "Subtitle text / description";
			title1.TitleText = "CALVENIA truckaligner II";
			title1.VisibleSubtitle = true;
			title1.VisibleTitle = true;
			title1.VisibleTitleStrip = true;
			this.visualExtender1.SetTitle(this.panelDevice, title1);
			// 
			// listViewDevice
			// 
			this.listViewDevice.AllowDrop = true;
			this.listViewDevice.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
			this.listViewDevice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listViewDevice.ContextMenu = this.contextMenuDeviceListView;
			this.listViewDevice.FullRowSelect = true;
			this.listViewDevice.HideSelection = false;
			this.listViewDevice.Location = new System.Drawing.Point(8, 136);
			this.listViewDevice.Name = "listViewDevice";
			this.listViewDevice.Size = new System.Drawing.Size(457, 240);
			this.listViewDevice.SmallImageList = this.imageListComputerSmall;
			this.visualExtender1.SetStyleSource(this.listViewDevice, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.listViewDevice.TabIndex = 1;
			this.listViewDevice.UseCompatibleStateImageBehavior = false;
			this.listViewDevice.View = System.Windows.Forms.View.Details;
			this.listViewDevice.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewDevice_ColumnClick);
			this.listViewDevice.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewDevice_DragDrop);
			this.listViewDevice.DragEnter += new System.Windows.Forms.DragEventHandler(this.listViewDevice_DragEnter);
			this.listViewDevice.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewDevice_MouseDown);
			this.listViewDevice.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewDevice_MouseMove);
			this.listViewDevice.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewDevice_MouseUp);
			// 
			// contextMenuDeviceListView
			// 
			this.contextMenuDeviceListView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemDeviceSelectAll,
            this.menuItemDeviceClearAll,
            this.menuItem4,
            this.menuItemCopyOrderToPC,
            this.menuItem2,
            this.menuItemDeviceListViewDelete});
			// 
			// menuItemDeviceSelectAll
			// 
			this.menuItemDeviceSelectAll.Index = 0;
			this.menuItemDeviceSelectAll.Text = "Select All";
			this.menuItemDeviceSelectAll.Click += new System.EventHandler(this.menuItemDeviceSelectAll_Click);
			// 
			// menuItemDeviceClearAll
			// 
			this.menuItemDeviceClearAll.Index = 1;
			this.menuItemDeviceClearAll.Text = "Clear All";
			this.menuItemDeviceClearAll.Click += new System.EventHandler(this.menuItemDeviceClearAll_Click);
			// 
			// menuItem4
			// 
			this.menuItem4.Index = 2;
			this.menuItem4.Text = "-";
			// 
			// menuItemCopyOrderToPC
			// 
			this.menuItemCopyOrderToPC.Index = 3;
			this.menuItemCopyOrderToPC.Text = "Copy to PC";
			this.menuItemCopyOrderToPC.Click += new System.EventHandler(this.menuItemCopyOrderToPC_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 4;
			this.menuItem2.Text = "-";
			// 
			// menuItemDeviceListViewDelete
			// 
			this.menuItemDeviceListViewDelete.Index = 5;
			this.menuItemDeviceListViewDelete.Text = "Delete";
			this.menuItemDeviceListViewDelete.Click += new System.EventHandler(this.menuItemDeviceListViewDelete_Click);
			// 
			// imageListComputerSmall
			// 
			this.imageListComputerSmall.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListComputerSmall.ImageSize = new System.Drawing.Size(16, 16);
			this.imageListComputerSmall.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// panel8
			// 
            this.panel8.BackColor = System.Drawing.Color.Transparent;
			this.panel8.Controls.Add(this.buttonDeleteOrder);
			this.panel8.Controls.Add(this.comboBoxDeviceOrderFilter);
			this.panel8.Controls.Add(this.textBoxDeviceSearch);
			this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel8.Location = new System.Drawing.Point(4, 48);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(465, 84);
			this.visualExtender1.SetStyleSource(this.panel8, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.panel8.TabIndex = 0;
			// 
			// buttonDeleteOrder
			// 
			this.buttonDeleteOrder.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.buttonDeleteOrder.BackColor = System.Drawing.Color.Transparent;
			this.buttonDeleteOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonDeleteOrder.Image = ((System.Drawing.Image)(resources.GetObject("buttonDeleteOrder.Image")));
			this.buttonDeleteOrder.Location = new System.Drawing.Point(421, 45);
			this.buttonDeleteOrder.Name = "buttonDeleteOrder";
			this.buttonDeleteOrder.Size = new System.Drawing.Size(32, 31);
			this.visualExtender1.SetStyleSource(this.buttonDeleteOrder, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.buttonDeleteOrder.TabIndex = 4;
			this.buttonDeleteOrder.UseVisualStyleBackColor = false;
			this.buttonDeleteOrder.Click += new System.EventHandler(this.buttonDeleteOrder_Click);
			// 
			// comboBoxDeviceOrderFilter
			// 
			this.comboBoxDeviceOrderFilter.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			caption2.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption2.Description = "";
			caption2.Text = "Status:";
			caption2.Underline = false;
			caption2.VisibleCaption = true;
			caption2.VisibleShape = false;
			this.visualExtender1.SetCaption(this.comboBoxDeviceOrderFilter, caption2);
			this.comboBoxDeviceOrderFilter.Location = new System.Drawing.Point(8, 16);
			this.comboBoxDeviceOrderFilter.Name = "comboBoxDeviceOrderFilter";
			this.comboBoxDeviceOrderFilter.Size = new System.Drawing.Size(445, 21);
			this.visualExtender1.SetStyleSource(this.comboBoxDeviceOrderFilter, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.comboBoxDeviceOrderFilter.TabIndex = 1;
			this.comboBoxDeviceOrderFilter.Text = "comboBox1";
			this.comboBoxDeviceOrderFilter.SelectedValueChanged += new System.EventHandler(this.comboBoxDeviceOrderFilter_SelectedValueChanged);
			// 
			// textBoxDeviceSearch
			// 
			this.textBoxDeviceSearch.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			caption3.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption3.Description = "";
			caption3.Text = "Look for:";
			caption3.Underline = false;
			caption3.VisibleCaption = true;
			caption3.VisibleShape = false;
			this.visualExtender1.SetCaption(this.textBoxDeviceSearch, caption3);
			this.textBoxDeviceSearch.Location = new System.Drawing.Point(8, 56);
			this.textBoxDeviceSearch.Name = "textBoxDeviceSearch";
			this.textBoxDeviceSearch.Size = new System.Drawing.Size(405, 20);
			this.visualExtender1.SetStyleSource(this.textBoxDeviceSearch, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.textBoxDeviceSearch.TabIndex = 0;
			this.textBoxDeviceSearch.TextChanged += new System.EventHandler(this.textBoxDeviceSearch_TextChanged);
			// 
			// panelMiddle
			// 
			this.panelMiddle.Controls.Add(this.buttonStartTransfer);
			this.panelMiddle.Controls.Add(this.buttonTransferDataFromPCToDevice);
			this.panelMiddle.Controls.Add(this.buttonTransferDataFromDeviceToPC);
			this.panelMiddle.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelMiddle.Location = new System.Drawing.Point(484, 0);
			this.panelMiddle.Name = "panelMiddle";
			this.panelMiddle.Size = new System.Drawing.Size(56, 384);
			this.visualExtender1.SetStyleSource(this.panelMiddle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.panelMiddle.TabIndex = 4;
			// 
			// buttonStartTransfer
			// 
			this.buttonStartTransfer.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonStartTransfer.BackColor = System.Drawing.Color.Transparent;
			this.buttonStartTransfer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonStartTransfer.Location = new System.Drawing.Point(3, 328);
			this.buttonStartTransfer.Name = "buttonStartTransfer";
			this.buttonStartTransfer.Size = new System.Drawing.Size(50, 50);
			this.visualExtender1.SetStyleSource(this.buttonStartTransfer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.buttonStartTransfer.TabIndex = 2;
			this.buttonStartTransfer.UseVisualStyleBackColor = false;
			this.buttonStartTransfer.Visible = false;
			this.buttonStartTransfer.Click += new System.EventHandler(this.buttonStartTransfer_Click);
			// 
			// buttonTransferDataFromPCToDevice
			// 
			this.buttonTransferDataFromPCToDevice.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonTransferDataFromPCToDevice.BackColor = System.Drawing.Color.Transparent;
			this.buttonTransferDataFromPCToDevice.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonTransferDataFromPCToDevice.Image = ((System.Drawing.Image)(resources.GetObject("buttonTransferDataFromPCToDevice.Image")));
			this.buttonTransferDataFromPCToDevice.Location = new System.Drawing.Point(3, 208);
			this.buttonTransferDataFromPCToDevice.Name = "buttonTransferDataFromPCToDevice";
			this.buttonTransferDataFromPCToDevice.Size = new System.Drawing.Size(50, 50);
			this.visualExtender1.SetStyleSource(this.buttonTransferDataFromPCToDevice, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.buttonTransferDataFromPCToDevice.TabIndex = 1;
			this.buttonTransferDataFromPCToDevice.UseVisualStyleBackColor = false;
			this.buttonTransferDataFromPCToDevice.Click += new System.EventHandler(this.buttonTransferDataFromPCToDevice_Click);
			// 
			// buttonTransferDataFromDeviceToPC
			// 
			this.buttonTransferDataFromDeviceToPC.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.buttonTransferDataFromDeviceToPC.BackColor = System.Drawing.Color.Transparent;
			this.buttonTransferDataFromDeviceToPC.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonTransferDataFromDeviceToPC.Image = ((System.Drawing.Image)(resources.GetObject("buttonTransferDataFromDeviceToPC.Image")));
			this.buttonTransferDataFromDeviceToPC.Location = new System.Drawing.Point(3, 144);
			this.buttonTransferDataFromDeviceToPC.Name = "buttonTransferDataFromDeviceToPC";
			this.buttonTransferDataFromDeviceToPC.Size = new System.Drawing.Size(50, 50);
			this.visualExtender1.SetStyleSource(this.buttonTransferDataFromDeviceToPC, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.buttonTransferDataFromDeviceToPC.TabIndex = 0;
			this.buttonTransferDataFromDeviceToPC.UseVisualStyleBackColor = false;
			this.buttonTransferDataFromDeviceToPC.Click += new System.EventHandler(this.buttonTransferDataFromDeviceToPC_Click);
			// 
			// panelPC
			// 
			backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
			backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
			backgroundStyle2.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
			backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(213, 213, 213);
			backgroundStyle2.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			backgroundStyle2.ImageStyle = imageStyle2;
			watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle2.WatermarkStyle = watermarkStyle2;
			background2.Style = backgroundStyle2;
			background2.Visible = true;
			this.visualExtender1.SetBackground(this.panelPC, background2);
			caption4.Description = "";
			captionStyle2.DefaultStyle = captionControlStyle5;
			captionControlStyle5.FillStyle = PureComponents.EntrySet.FillStyle.Hatch;
			captionControlStyle5.ForeColor = System.Drawing.Color.Black;
			captionControlStyle5.UnderlineColor = System.Drawing.Color.Red;
			captionStyle2.DisabledStyle = captionControlStyle6;
			captionControlStyle6.ForeColor = System.Drawing.Color.Black;
			captionControlStyle6.UnderlineColor = System.Drawing.Color.Red;
			captionStyle2.FocusStyle = captionControlStyle7;
			captionControlStyle7.ForeColor = System.Drawing.Color.Black;
			captionControlStyle7.UnderlineColor = System.Drawing.Color.Red;
			captionStyle2.HoverStyle = captionControlStyle8;
			captionControlStyle8.ForeColor = System.Drawing.Color.Black;
			captionControlStyle8.UnderlineColor = System.Drawing.Color.Red;
			caption4.Style = captionStyle2;
			caption4.Text = "Caption";
			caption4.Underline = false;
			caption4.VisibleCaption = false;
			caption4.VisibleShape = false;
			this.visualExtender1.SetCaption(this.panelPC, caption4);
			this.panelPC.Controls.Add(this.listViewComputer);
			this.panelPC.Controls.Add(this.panel3);
			this.panelPC.Dock = System.Windows.Forms.DockStyle.Left;
			hyperlinkStyle2.Color = System.Drawing.Color.Black;
			hyperlinkStyle2.HoverColor = System.Drawing.Color.Blue;
			hyperlink2.Style = hyperlinkStyle2;
			hyperlink2.Visible = false;
			this.visualExtender1.SetHyperlink(this.panelPC, hyperlink2);
			this.panelPC.Location = new System.Drawing.Point(8, 0);
			this.panelPC.Name = "panelPC";
			this.panelPC.Padding = new System.Windows.Forms.Padding(4, 48, 4, 8);
			requiredSignStyle2.Color = System.Drawing.Color.Red;
			requiredSign2.Style = requiredSignStyle2;
			requiredSign2.Visible = false;
			this.visualExtender1.SetRequiredSign(this.panelPC, requiredSign2);
			shadow2.Color = System.Drawing.Color.Black;
			shadow2.Visible = true;
			this.visualExtender1.SetShadow(this.panelPC, shadow2);
			this.panelPC.Size = new System.Drawing.Size(476, 384);
			this.visualExtender1.SetStyleSource(this.panelPC, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
			this.panelPC.TabIndex = 1;
			title2.Image = ((System.Drawing.Image)(resources.GetObject("title3.Image")));
			titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle2.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
			titleStyle2.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
			titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
			titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
			titleStyle2.TitleColor = System.Drawing.Color.FromArgb(255, 255, 255);
			titleStrip2.Alignment = ((PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment)(PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom));
			titleStrip2.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
			titleStrip2.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			titleStrip2.Size = 2;
			titleStyle2.TitleStrip = titleStrip2;
			title2.Style = titleStyle2;
			title2.SubtitleText = "Subtitle text / description";
			title2.TitleText = "Computer";
			title2.VisibleSubtitle = true;
			title2.VisibleTitle = true;
			title2.VisibleTitleStrip = true;
			this.visualExtender1.SetTitle(this.panelPC, title2);
			// 
			// listViewComputer
			// 
			this.listViewComputer.AllowDrop = true;
			this.listViewComputer.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.listViewComputer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listViewComputer.ContextMenu = this.contextMenuListView;
			this.listViewComputer.FullRowSelect = true;
			this.listViewComputer.HideSelection = false;
			this.listViewComputer.Location = new System.Drawing.Point(12, 140);
			this.listViewComputer.Name = "listViewComputer";
			this.listViewComputer.Size = new System.Drawing.Size(452, 236);
			this.listViewComputer.SmallImageList = this.imageListComputerSmall;
			this.visualExtender1.SetStyleSource(this.listViewComputer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.listViewComputer.TabIndex = 1;
			this.listViewComputer.UseCompatibleStateImageBehavior = false;
			this.listViewComputer.View = System.Windows.Forms.View.Details;
			this.listViewComputer.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewComputer_ColumnClick);
			this.listViewComputer.DragDrop += new System.Windows.Forms.DragEventHandler(this.listViewComputer_DragDrop);
			this.listViewComputer.DragEnter += new System.Windows.Forms.DragEventHandler(this.listViewComputer_DragEnter);
			this.listViewComputer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listViewComputer_MouseDown);
			this.listViewComputer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listViewComputer_MouseMove);
			this.listViewComputer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.listViewComputer_MouseUp);
			// 
			// contextMenuListView
			// 
			this.contextMenuListView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemSelectAll,
            this.menuItemClearAll,
            this.menuItem1,
            this.menuItemCopyDevice});
			// 
			// menuItemSelectAll
			// 
			this.menuItemSelectAll.Index = 0;
			this.menuItemSelectAll.Text = "Select All";
			this.menuItemSelectAll.Click += new System.EventHandler(this.menuItemSelectAll_Click);
			// 
			// menuItemClearAll
			// 
			this.menuItemClearAll.Index = 1;
			this.menuItemClearAll.Text = "Clear All";
			this.menuItemClearAll.Click += new System.EventHandler(this.menuItemClearAll_Click);
			// 
			// menuItem1
			// 
			this.menuItem1.Index = 2;
			this.menuItem1.Text = "-";
			// 
			// menuItemCopyDevice
			// 
			this.menuItemCopyDevice.Index = 3;
			this.menuItemCopyDevice.Text = "Copy To Device";
			this.menuItemCopyDevice.Click += new System.EventHandler(this.menuItemCopyDevice_Click);
			// 
			// panel3
			// 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
			this.panel3.Controls.Add(this.comboBoxComputerOrderFilter);
			this.panel3.Controls.Add(this.textBoxComputerSearch);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(4, 48);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(468, 84);
			this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.panel3.TabIndex = 0;
			// 
			// comboBoxComputerOrderFilter
			// 
			this.comboBoxComputerOrderFilter.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			caption5.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption5.Description = "";
			caption5.Text = "Status:";
			caption5.Underline = false;
			caption5.VisibleCaption = true;
			caption5.VisibleShape = false;
			this.visualExtender1.SetCaption(this.comboBoxComputerOrderFilter, caption5);
			this.comboBoxComputerOrderFilter.Location = new System.Drawing.Point(8, 16);
			this.comboBoxComputerOrderFilter.Name = "comboBoxComputerOrderFilter";
			this.comboBoxComputerOrderFilter.Size = new System.Drawing.Size(452, 21);
			this.visualExtender1.SetStyleSource(this.comboBoxComputerOrderFilter, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.comboBoxComputerOrderFilter.TabIndex = 1;
			this.comboBoxComputerOrderFilter.Text = "comboBox1";
			this.comboBoxComputerOrderFilter.SelectedValueChanged += new System.EventHandler(this.comboBoxOrderFilter_SelectedValueChanged);
			// 
			// textBoxComputerSearch
			// 
			this.textBoxComputerSearch.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			caption6.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption6.Description = "";
			caption6.Text = "Look for:";
			caption6.Underline = false;
			caption6.VisibleCaption = true;
			caption6.VisibleShape = false;
			this.visualExtender1.SetCaption(this.textBoxComputerSearch, caption6);
			this.textBoxComputerSearch.Location = new System.Drawing.Point(8, 56);
			this.textBoxComputerSearch.Name = "textBoxComputerSearch";
			this.textBoxComputerSearch.Size = new System.Drawing.Size(452, 20);
			this.visualExtender1.SetStyleSource(this.textBoxComputerSearch, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.textBoxComputerSearch.TabIndex = 0;
			this.textBoxComputerSearch.TextChanged += new System.EventHandler(this.textBox1_TextChanged);
			// 
			// panelButtons
			// 
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelButtons.Location = new System.Drawing.Point(0, 0);
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(1021, 8);
			this.visualExtender1.SetStyleSource(this.panelButtons, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.panelButtons.TabIndex = 1;
			// 
			// visualExtender1
			// 
			backgroundStyle3.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
			backgroundStyle3.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
			backgroundStyle3.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
			backgroundStyle3.ImageStyle = imageStyle3;
			watermarkStyle3.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle3.WatermarkStyle = watermarkStyle3;
			backgrounds1.Style = backgroundStyle3;
			backgrounds1.Visible = true;
			this.visualExtender1.Backgrounds = backgrounds1;
			captionStyle3.DefaultStyle = captionControlStyle9;
			captionStyle3.DisabledStyle = captionControlStyle10;
			captionStyle3.FocusStyle = captionControlStyle11;
			captionStyle3.HoverStyle = captionControlStyle12;
			captions1.Style = captionStyle3;
			captions1.VisibleCaption = true;
			captions1.VisibleShape = true;
			this.visualExtender1.Captions = captions1;
			this.visualExtender1.HostingForm = this;
			hyperlinks1.Style = hyperlinkStyle3;
			hyperlinks1.Visible = true;
			this.visualExtender1.Hyperlinks = hyperlinks1;
			requiredSigns1.Style = requiredSignStyle3;
			requiredSigns1.Visible = true;
			this.visualExtender1.RequiredSigns = requiredSigns1;
			shadow3.Visible = true;
			this.visualExtender1.Shadows = shadow3;
			theme1.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
			theme1.Brightness = 0;
			theme1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			theme1.SelectionColor = System.Drawing.Color.FromArgb(255, 192, 111);
			this.visualExtender1.Theme = theme1;
			titleStyle3.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle3.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
			titleStyle3.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
			titleStyle3.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
			titleStyle3.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
			titleStyle3.TitleColor = System.Drawing.Color.White;
			titleStrip3.Alignment = ((PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment)(PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left));
			titleStrip3.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
			titleStrip3.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
			titleStrip3.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
			titleStrip3.Size = 5;
			titleStyle3.TitleStrip = titleStrip3;
			titles1.Style = titleStyle3;
			titles1.Visible = true;
			this.visualExtender1.Titles = titles1;
			// 
			// panelInformation
			// 
			this.panelInformation.Controls.Add(this.panel1);
			this.panelInformation.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelInformation.Location = new System.Drawing.Point(0, 408);
			this.panelInformation.Name = "panelInformation";
			this.panelInformation.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
			this.panelInformation.Size = new System.Drawing.Size(1021, 360);
			this.visualExtender1.SetStyleSource(this.panelInformation, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.panelInformation.TabIndex = 2;
			// 
			// panel1
			// 
			backgroundStyle4.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
			backgroundStyle4.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
			backgroundStyle4.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
			backgroundStyle4.FadeColor = System.Drawing.Color.FromArgb(213, 213, 213);
			backgroundStyle4.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			backgroundStyle4.ImageStyle = imageStyle4;
			watermarkStyle4.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle4.WatermarkStyle = watermarkStyle4;
			background3.Style = backgroundStyle4;
			background3.Visible = true;
			this.visualExtender1.SetBackground(this.panel1, background3);
			caption7.Description = "";
			captionStyle4.DefaultStyle = captionControlStyle13;
			captionControlStyle13.FillStyle = PureComponents.EntrySet.FillStyle.Hatch;
			captionControlStyle13.ForeColor = System.Drawing.Color.Black;
			captionControlStyle13.UnderlineColor = System.Drawing.Color.Red;
			captionStyle4.DisabledStyle = captionControlStyle14;
			captionControlStyle14.ForeColor = System.Drawing.Color.Black;
			captionControlStyle14.UnderlineColor = System.Drawing.Color.Red;
			captionStyle4.FocusStyle = captionControlStyle15;
			captionControlStyle15.ForeColor = System.Drawing.Color.Black;
			captionControlStyle15.UnderlineColor = System.Drawing.Color.Red;
			captionStyle4.HoverStyle = captionControlStyle16;
			captionControlStyle16.ForeColor = System.Drawing.Color.Black;
			captionControlStyle16.UnderlineColor = System.Drawing.Color.Red;
			caption7.Style = captionStyle4;
			caption7.Text = "Caption";
			caption7.Underline = false;
			caption7.VisibleCaption = false;
			caption7.VisibleShape = false;
			this.visualExtender1.SetCaption(this.panel1, caption7);
			this.panel1.Controls.Add(this.richTextBox1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			hyperlinkStyle4.Color = System.Drawing.Color.Black;
			hyperlinkStyle4.HoverColor = System.Drawing.Color.Blue;
			hyperlink3.Style = hyperlinkStyle4;
			hyperlink3.Visible = false;
			this.visualExtender1.SetHyperlink(this.panel1, hyperlink3);
			this.panel1.Location = new System.Drawing.Point(8, 4);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(4, 33, 4, 4);
			requiredSignStyle4.Color = System.Drawing.Color.Red;
			requiredSign3.Style = requiredSignStyle4;
			requiredSign3.Visible = false;
			this.visualExtender1.SetRequiredSign(this.panel1, requiredSign3);
			shadow4.Color = System.Drawing.Color.Black;
			shadow4.Visible = true;
			this.visualExtender1.SetShadow(this.panel1, shadow4);
			this.panel1.Size = new System.Drawing.Size(1005, 348);
			this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
			this.panel1.TabIndex = 6;
			title3.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
			titleStyle4.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle4.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
			titleStyle4.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
			titleStyle4.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
			titleStyle4.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
			titleStyle4.TitleColor = System.Drawing.Color.FromArgb(255, 255, 255);
			titleStrip4.Alignment = ((PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment)(PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom));
			titleStrip4.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
			titleStrip4.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			titleStrip4.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			titleStrip4.Size = 2;
			titleStyle4.TitleStrip = titleStrip4;
			title3.Style = titleStyle4;
			title3.SubtitleText = "Subtitle text / description";
			title3.TitleText = "Warning";
			title3.VisibleTitle = true;
			title3.VisibleTitleStrip = true;
			this.visualExtender1.SetTitle(this.panel1, title3);
			// 
			// richTextBox1
			// 
			this.richTextBox1.AcceptsTab = true;
			this.richTextBox1.BackColor = System.Drawing.SystemColors.Info;
			this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.richTextBox1.CausesValidation = false;
			this.richTextBox1.DetectUrls = false;
			this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.richTextBox1.Location = new System.Drawing.Point(4, 33);
			this.richTextBox1.Name = "richTextBox1";
			this.richTextBox1.ReadOnly = true;
			this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.richTextBox1.Size = new System.Drawing.Size(997, 311);
			this.visualExtender1.SetStyleSource(this.richTextBox1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.richTextBox1.TabIndex = 1;
			this.richTextBox1.Text = "";
			this.richTextBox1.WordWrap = false;
			// 
			// splitter1
			// 
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.splitter1.Location = new System.Drawing.Point(0, 400);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(1021, 8);
			this.visualExtender1.SetStyleSource(this.splitter1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.splitter1.TabIndex = 4;
			this.splitter1.TabStop = false;
			// 
			// TAsync
			// 
			this.Controls.Add(this.panelOrderInfo);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panelInformation);
			this.Controls.Add(this.panelButtons);
			this.Name = "TAsync";
			this.Size = new System.Drawing.Size(1021, 768);
			this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.Load += new System.EventHandler(this.Synchronize_Load);
			this.SizeChanged += new System.EventHandler(this.Synchronize_SizeChanged);
			this.panelOrderInfo.ResumeLayout(false);
			this.panelDevice.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.panel8.PerformLayout();
			this.panelMiddle.ResumeLayout(false);
			this.panelPC.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
			this.panelInformation.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region IPluginProviderHomeBase Members

		/// <summary>
		/// Gets the plugin image.
		/// </summary>
		public System.Drawing.Bitmap Image
		{
			get
			{
				// A new bitmap is read from the embedded resource on each call, so every caller
				// gets its own copy. Image64 reads this property too.
				return new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("CALVENIA.TAsync.Icons.document_exchange.png"));
			}
		}

		/// <summary>
		/// G/D/I from plugin.
		/// </summary>
		public CALVENIA.HomeBase.Interfaces.IPluginGraphics Graphic
		{
			// The control serves as its own graphics provider.
			get { return this; }
		}

		#endregion

		#region IPluginClient Members

		/// <summary>
		/// Is this an active plugin?
		/// </summary>
		public bool Active
		{
			get
			{
				return _isActivated;
			}
			set
			{	
				try
				{
					// Work is done only when the value actually changes. Setting the same value
					// twice neither reopens the port nor stops it twice.
					if (_isActivated != value)
					{
						// The flag changes before StartSession or StopCommunication runs, so data
						// change events raised while the session starts already see the new state.
						_isActivated = value;
						if (_isActivated == true)
						{
							// The auto-transfer of closed orders is allowed once per activation.
							// It is marked done when the first order info arrives.
							_autosyncDone = false;
							this.StartSession();
						}
						else
						{
							// StopCommunication stops the stream manager's reader and resets the
							// device state. StopSession then closes the port.
							this.StopCommunication();
							this.StopSession();
						}
					}
				}
				catch (System.UnauthorizedAccessException e)
				{
					// An UnauthorizedAccessException here comes from opening a port that is
					// already in use. It is shown as a friendly message instead of the raw
					// exception text.
					string message = e.Message;
					
					MessageBox.Show(this,CALVENIA.TAsync.Resources.Strings.TAsyncExceptionCanNotOpenSerialPort,"Information",MessageBoxButtons.OK,MessageBoxIcon.Information);
				}
				catch (System.Exception e)
				{
					// Any other failure is shown with its own message, and the control stays
					// loaded.
					MessageBox.Show(this,e.Message,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
				}
			}
		}

		#region ILicense Members

        /// <summary>
        /// Will get this classes licensing criteria
        /// </summary>
        /// <returns>the LicenseCriteria classes</returns>
		public CALVENIA.HomeBase.Interfaces.LicenseCriteria GetLicenseCriteria()
		{
			return _licensCriteria;
		}

		#endregion

        /// <summary>
        /// Array of license criteria. Needed if inheriting interface
        /// ILicense.
        /// </summary>
        public CALVENIA.HomeBase.Interfaces.LicenseCriteria[] Licenses
		{
			get
			{
				// A new array is built from the list on each read. It holds the one criteria
				// object.
				return (CALVENIA.HomeBase.Interfaces.LicenseCriteria[])_licensList.ToArray(typeof(CALVENIA.HomeBase.Interfaces.LicenseCriteria));
			}
		}

		#endregion

		#region IPluginProviderHomeBase Members

        /// <summary>
        /// Will call the Dispose() method on this class
        /// </summary>
        void CALVENIA.HomeBase.Interfaces.IPluginHomeBase.Dispose()
		{
			// The interface Dispose runs the full disposing path of the control.
			this.Dispose(true);
			// The base Dispose has already released everything, so the finalizer has no work left
			// and is suppressed.
			GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets the description for a class.
        /// </summary>
		public string Description
		{
			get { return CALVENIA.TAsync.Resources.Strings.TAsyncDescription; }
		}

        /// <summary>
        /// Gets/Sets the host for a plugin.
        /// </summary>
        /// <seealso cref="IPluginHost"/>
		public CALVENIA.HomeBase.Interfaces.IPluginHost Host
		{
			get
			{
				return _pluginHost;
			}
			set
			{
				// The host must be set before Initialize, which reads the data layer and services
				// from it.
				_pluginHost = value;
			}
		}

        /// <summary>
        /// Gets the author of the plugin.
        /// </summary>
		public string Author
		{
			get
			{
				return "CALVENIA AB";
			}
		}

		/// <summary>
		/// Gets the caption.
		/// </summary>
		public string Caption
		{
			get
			{
				return "TA sync";
			}
		}

		/// <summary>
		/// Will initialize the plugin.
		/// </summary>
		/// <returns>success or failure (true/false)</returns>
		public bool Initialize()
		{
			// The data layer's change events refresh the computer list, but only while the plugin
			// is active.
			_iDatalayer = _pluginHost.DataLayer;
			_iDatalayer.OnOrderDataChanged += new EventHandler(_iDatalayer_OnOrderDataChanged);
			_iDatalayer.OnOrderDetailsDataChanged += new EventHandler(_iDatalayer_OnOrderDetailsDataChanged);
			_resourceService = _pluginHost.ServiceManager.Service<CALVENIA.HomeBase.Interfaces.IResourceService>();
			_resourceService.LanguageChanged +=new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(_resourceService_LanguageChanged);
			// This is called once by hand so that translated texts are applied right away, before
			// any language change event is raised.
			_resourceService_LanguageChanged(this,EventArgs.Empty);
			// Initialize returns true once the data layer events and the resource service are
			// hooked up.
			return true;
		}


		private void Synchronize_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Gets the version.
		/// </summary>
		public string Version
		{
			get
			{
				Version softwareVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
				return string.Format("{0}",softwareVersion);
			}
		}

        /// <summary>
        /// Gets the main menu.
        /// </summary>
        /// <seealso cref="MainMenu"/>
		public System.Windows.Forms.MainMenu PluginMenu
		{
			get
			{
				// The plugin adds no menu to the host.
				return null;
			}
		}

		/// <summary>
		/// Gets the client height of the form.
		/// </summary>
		public int ClientHeight
		{
			get
			{
				// A fixed client area of 1024 by 768 is requested, close to the designer size of
				// 1021 by 768.
				return 768;
			}
		}

		/// <summary>
		/// Gets the client width of the form.
		/// </summary>
		public int ClientWidth
		{
			get
			{
				return 1024;
			}
		}

		/// <summary>
		/// Gets the Plugins control.
		/// </summary>
		public Control PluginControl
		{
			get
			{
				return this;
			}
		}

		// The current plugin contract: the control itself is the one view, and the host's states turn Active on and off.
		public CALVENIA.Plugins.Enums.PluginFunctionality MainFunctionality { get { return CALVENIA.Plugins.Enums.PluginFunctionality.None; } }
		/// <summary>
		/// Functionality reports the same value as MainFunctionality.
		/// </summary>
		public CALVENIA.Plugins.Enums.PluginFunctionality Functionality { get { return MainFunctionality; } }
		/// <summary>
		/// The control is its own and only view. A new one-element array is returned on each read.
		/// </summary>
		public System.Collections.Generic.IList<CALVENIA.HomeBase.Interfaces.IPluginView> PluginViews { get { return new CALVENIA.HomeBase.Interfaces.IPluginView[] { this }; } }
		public System.Drawing.Bitmap Image64 { get { return Image; } }
		public Color TileColor { get { return BackColor; } }
		public string SystemType { get { return Name; } }
		/// <summary>
		/// The view control is this control, and setting it has no effect.
		/// </summary>
		public object ViewControl { get { return this; } set { } }
		public bool IsStarted { get { return Active; } }
		/// <summary>
		/// StartView and StopView switch Active, which opens or closes the device session.
		/// </summary>
		public void StartView() { Active = true; }
		public void StopView() { Active = false; }
		public void UpdateView() { }
		/// <summary>
		/// No calibrations are provided, so any ids give an empty list.
		/// </summary>
		public System.Collections.Generic.List<CALVENIA.HomeBase.Interfaces.CalibrationModel> GetCalibrations(params string[] ids) { return new System.Collections.Generic.List<CALVENIA.HomeBase.Interfaces.CalibrationModel>(); }
		public void SetLogger(NORVEDEX.Logging.Core.ILogger logger) { }
		public void SetView(CALVENIA.HomeBase.Interfaces.IPluginView view) { }
		private CALVENIA.HomeBase.Interfaces.PluginState _state;
		public CALVENIA.HomeBase.Interfaces.PluginState State
		{
			get { return _state; }
			// Running, Debugging, Started and Shown activate the plugin, and every other state
			// deactivates it. Because Active acts only on a change, moving between two active
			// states does not reopen the port.
			set { _state = value; Active = value == CALVENIA.HomeBase.Interfaces.PluginState.Running || value == CALVENIA.HomeBase.Interfaces.PluginState.Debugging || value == CALVENIA.HomeBase.Interfaces.PluginState.Started || value == CALVENIA.HomeBase.Interfaces.PluginState.Shown; }
		}
		#endregion

		/// <summary>
		/// Connect and Aborted match indexes 0 and 1 of _animations. NoAnimation selects no image.
		/// </summary>
		private enum AnimationType
		{
			NoAnimation = -1,
			Connect = 0,
			Aborted = 1,
		}


		/// <summary>
		/// Show a animation during connection state.
		/// </summary>
		private void ShowAnimation(AnimationType animation)
		{
			if (_currentAnimation != animation)
			{
				// The running animation is stopped before its image is changed.
				_animationCtrl.Stop();
				switch (animation)
				{
					// AnimationType.NoAnimation matches no case, so the control keeps showing the
					// image it had before.
					case AnimationType.Connect:
						_animationCtrl.Image = _animations[0];
						_currentAnimation = AnimationType.Connect;
						break;
					case AnimationType.Aborted:
						_animationCtrl.Image = _animations[1];
						_currentAnimation = AnimationType.Aborted;
						break;
				}
			}
			// The order panels are hidden even when the requested animation is already showing.
			panelOrderInfo.Visible = false;
			panelButtons.Visible = false;
			_animationCtrl.Visible = true;
			_animationCtrl.Start();
			// DoEvents lets the animation and the hidden panels repaint before the caller goes on
			// with blocking work such as opening the port.
			Application.DoEvents();
		}

		/// <summary>
		/// Hides the animation.
		/// </summary>
		private void HideConnectionAnimation()
		{
			// Resetting the current type makes the next ShowAnimation set its image again.
			_currentAnimation = AnimationType.NoAnimation;
			_animationCtrl.Stop();
			panelButtons.Visible = true;
			// SendToBack keeps the thin top panel docked above the order panel in the docking
			// order.
			panelButtons.SendToBack();
			panelOrderInfo.Visible = true;
			_animationCtrl.Visible = false;
			Application.DoEvents();
		}



		/// <summary>
		/// Invoke needs a delegate type that matches LogClear so it can call it again on the UI
		/// thread.
		/// </summary>
		private delegate void LogClearEventHandler();
		private void LogClear()
		{
			if (this.richTextBox1.InvokeRequired)
			{
				// Device messages can arrive on the stream manager's thread. The call is
				// marshalled to the UI thread before touching the text box.
				this.richTextBox1.Invoke(new LogClearEventHandler(this.LogClear),null);
			}
			else
			{
				this.richTextBox1.Clear();
			}
		}

		/// <summary>
		/// Delegate for marshalling LogAdd, carrying the message text.
		/// </summary>
		private delegate void LogAddEventHandler(string message);
		private void LogAdd(string message)
		{
			if (this.richTextBox1.InvokeRequired)
			{
				// This uses the same marshalling as LogClear, passing the message as the only
				// argument.
				this.richTextBox1.Invoke(new LogAddEventHandler(this.LogAdd),new object[] {message});
			}
			else
			{
				this.richTextBox1.AppendText(message + "\n");
			}
		}

		private void LogShow()
		{
			if (this.panelInformation.Height == 0)
			{
				// The panel gets a height of 100 only while it is hidden at 0. A height the user
				// has set with the splitter is kept.
				this.panelInformation.Height = 100;
			}
		}
		private void LogHide()
		{
			// A height of 0 hides the log panel but keeps it docked. LogShow restores it.
			this.panelInformation.Height = 0; // Trick to hide panel....
			LogClear();
		}

		
		#region Sync Code

		/// <summary>
		/// Gives both lists the same four columns: order number, date, vehicle and customer. It
		/// runs from the constructor and again after a language change.
		/// </summary>
		private void InitializeListViews()
		{
			this.listViewComputer.BeginUpdate();
			// Clearing first lets a language change rebuild the headers without adding duplicate
			// columns.
			this.listViewComputer.Columns.Clear();
			this.listViewComputer.View = View.Details;
			this.listViewComputer.LabelEdit = false;
			this.listViewComputer.AllowColumnReorder = true;
			this.listViewComputer.FullRowSelect = true;
			this.listViewComputer.GridLines = true;
			// Ascending sorting is replaced by the custom comparer set below, and column clicks
			// drive that comparer.
			this.listViewComputer.Sorting = SortOrder.Ascending;
            this.listViewComputer.Columns.Add(CALVENIA.TAsync.Resources.Strings.TAsyncColumnOrderNumber, 100, HorizontalAlignment.Left);
            this.listViewComputer.Columns.Add(CALVENIA.TAsync.Resources.Strings.TAsyncColumnOrderDate, 130, HorizontalAlignment.Left);
            this.listViewComputer.Columns.Add(CALVENIA.TAsync.Resources.Strings.TAsyncColumnVehicleID, 75, HorizontalAlignment.Left);
            // The last column is sized from the device list's width in both lists, so the two
            // lists line up. The 302 pixels left out roughly cover the three fixed columns of 100,
            // 130 and 75.
            this.listViewComputer.Columns.Add(CALVENIA.TAsync.Resources.Strings.TAsyncColumnCustomerName, listViewDevice.ClientRectangle.Width - 302, HorizontalAlignment.Left);
			// The comparer is attached after the columns exist. The refill methods detach it and
			// attach it again.
			this.listViewComputer.ListViewItemSorter = _lvwComputerItemComparer;
			this.listViewComputer.EndUpdate();

			this.listViewDevice.BeginUpdate();
			this.listViewDevice.Columns.Clear();
			this.listViewDevice.View = View.Details;
			this.listViewDevice.LabelEdit = false;
			this.listViewDevice.AllowColumnReorder = true;
			this.listViewDevice.FullRowSelect = true;
			this.listViewDevice.GridLines = true;
			this.listViewDevice.Sorting = SortOrder.Ascending;
            this.listViewDevice.Columns.Add(CALVENIA.TAsync.Resources.Strings.TAsyncColumnOrderNumber, 100, HorizontalAlignment.Left);
            this.listViewDevice.Columns.Add(CALVENIA.TAsync.Resources.Strings.TAsyncColumnOrderDate, 130, HorizontalAlignment.Left);
            this.listViewDevice.Columns.Add(CALVENIA.TAsync.Resources.Strings.TAsyncColumnVehicleID, 75, HorizontalAlignment.Left);
            this.listViewDevice.Columns.Add(CALVENIA.TAsync.Resources.Strings.TAsyncColumnCustomerName, listViewDevice.ClientRectangle.Width - 302, HorizontalAlignment.Left);
			this.listViewDevice.ListViewItemSorter = _lvwDeviceItemComparer;
			this.listViewDevice.EndUpdate();

			this.listViewComputer.Invalidate();
			this.listViewDevice.Invalidate();
		}

		/// <summary>
		/// Rebuilds the computer list from the host data set. It filters orders by state and search
		/// text, hides orders locked on a device, and adds one row per remaining order with its
		/// date, registration number and customer name.
		/// </summary>
		private void UpdateComputerListView()
		{
			if (_dataSetComputer == null)
			{
				// The host data set is fetched on first use, so the plugin must be initialized
				// before the first refresh.
				_dataSetComputer = this._pluginHost.DataLayer.HomeBaseData.InternalOrderDataSet;
			}
			// The data set is taken from the host once and reused. Each call only reapplies the
			// table, sort and filter.
			_dataViewComputer.Table = _dataSetComputer.Tables["Orders"];
			_dataViewComputer.Sort = "OrderStr";
			// This filter is replaced by one of the four branches below. Every branch keeps the
			// same restriction to states 0, 1 and 2.
			_dataViewComputer.RowFilter = "OrderState = 0 or OrderState = 1 or OrderState = 2";
			if (_dataViewComputer != null)
			{
				// SelectedValue is null before the combo is bound. That case falls through to the
				// last branch, which adds no single-state condition.
				if (comboBoxComputerOrderFilter.SelectedValue != null && (OrderStatusFilterEnum)comboBoxComputerOrderFilter.SelectedValue == OrderStatusFilterEnum.Closed)
				{
					// Single quotes in the search text are doubled so they stay inside the LIKE
					// literal; for example, O'Neil becomes O''Neil. The trailing * makes it a
					// prefix match, so an empty search box matches every order.
					_dataViewComputer.RowFilter = "(OrderState = 0 or OrderState = 1 or OrderState = 2) and OrderStr LIKE '" + EscapeLikeValue(this.textBoxComputerSearch.Text) + "*' AND OrderState = " + Convert.ToInt32(CALVENIA.HomeBase.cs.OrderStateTypes.OrderClosed);
				}
				else if (comboBoxComputerOrderFilter.SelectedValue != null && (OrderStatusFilterEnum)comboBoxComputerOrderFilter.SelectedValue == OrderStatusFilterEnum.InProgress)
				{
					_dataViewComputer.RowFilter = "(OrderState = 0 or OrderState = 1 or OrderState = 2) and OrderStr LIKE '" + EscapeLikeValue(this.textBoxComputerSearch.Text) + "*' AND OrderState = " + Convert.ToInt32(CALVENIA.HomeBase.cs.OrderStateTypes.OrderInProgress);
				}
                else if (comboBoxComputerOrderFilter.SelectedValue != null && (OrderStatusFilterEnum)comboBoxComputerOrderFilter.SelectedValue == OrderStatusFilterEnum.Open)
				{
					_dataViewComputer.RowFilter = "(OrderState = 0 or OrderState = 1 or OrderState = 2) and OrderStr LIKE '" + EscapeLikeValue(this.textBoxComputerSearch.Text) + "*' AND OrderState = " + Convert.ToInt32(CALVENIA.HomeBase.cs.OrderStateTypes.OrderOpen);
				}
				else 
				{
					_dataViewComputer.RowFilter = "(OrderState = 0 or OrderState = 1 or OrderState = 2) and OrderStr LIKE '" + EscapeLikeValue(this.textBoxComputerSearch.Text) + "*'";
				}
				
				this.listViewComputer.BeginUpdate();
				// The sorter is detached while items are added, so the list is not re-sorted on
				// every Add. It is attached again once filling is done.
				this.listViewComputer.ListViewItemSorter = null;
				// All items are removed and rebuilt on each refresh, so the user's selection in
				// this list is lost.
				this.listViewComputer.Items.Clear();
				
				foreach (DataRowView row in _dataViewComputer)
				{
					// Orders with no current OrderDetails rows are never listed. Only the first
					// detail row found is used for the sync lookup below.
					DataRow[] rows = _dataSetComputer.Tables["OrderDetails"].Select("OrderId = " + Convert.ToInt32(row["OrderId"]),"",DataViewRowState.CurrentRows);
					if (rows.Length > 0)
					{
						CALVENIA.HomeBase.cs.Synchronization syncRow = this._iDatalayer.Synchronizations.FindByPCAndOrderAndOrderDetailId(System.Environment.MachineName,Convert.ToInt32(row["OrderId"]),Convert.ToInt32(rows[0]["OrderDetailId"]));
						// An order is listed only when this machine has no sync record for its
						// first detail, or when that record's status is Unlocked. Orders whose
						// record has any other status, such as Locked, stay hidden until the device
						// answers.
						if (syncRow == null || syncRow.Status == Convert.ToInt32(CALVENIA.HomeBase.cs.SyncStatusType.Unlocked)) // No old records exists or updated
						{
							ListViewItem item = new ListViewItem(row["OrderStr"].ToString());
							// The image index is the order state plus 2. The image list holds
							// lock_open, lock, document_plain_new, document_new and document_ok at
							// indexes 0 to 4. The row filter only lets states 0, 1 and 2 through,
							// so the index is always 2, 3 or 4. For example, state 1 gives index
							// 3, which is document_new.
							item.ImageIndex = Convert.ToInt32(row["OrderState"]) + 2;
							// The Tag holds the database OrderId. The copy menu, the transfer
							// button and drag and drop read it back.
							item.Tag = Convert.ToInt32(row["OrderId"]);
							// Sub-items follow the column order: the date here, then the vehicle
							// and the customer.
							item.SubItems.Add(row["OrderDate"].ToString());

							// Rows.Find looks up the table's primary key. A missing vehicle adds
							// an empty sub-item, so every row keeps four columns.
							DataRow rowVehicle = _dataSetComputer.Tables["Vehicles"].Rows.Find(Convert.ToInt32(row["VehicleId"]));
							if (rowVehicle != null)
							{
								item.SubItems.Add(rowVehicle["RegNumber"].ToString());
							}
							else
							{
								item.SubItems.Add(string.Empty);
							}

							// The customer lookup follows the same rule and leaves an empty
							// customer column when no row is found.
							DataRow rowCustomer = _dataSetComputer.Tables["Customers"].Rows.Find(Convert.ToInt32(row["CustomerId"]));
							if (rowCustomer != null)
							{
								item.SubItems.Add(rowCustomer["CompanyName"].ToString());
							}
							else
							{
								item.SubItems.Add(string.Empty);
							}
							this.listViewComputer.Items.Add(item);
						}
					}
				}
				// Attaching the comparer again re-sorts the filled list by the current column and
				// direction.
				this.listViewComputer.ListViewItemSorter = _lvwComputerItemComparer;
				this.listViewComputer.EndUpdate();
			}
		}

		#region event from data layer

		/// <summary>
		/// Order changes made elsewhere in the host refresh the list while the plugin is active. An
		/// inactive plugin catches up when StartSession fills the list.
		/// </summary>
		private void _iDatalayer_OnOrderDataChanged(object sender, System.EventArgs e)
		{
            if (_isActivated == true)
            {
                this.UpdateComputerListView();
            }
		}

		/// <summary>
		/// Order detail changes refresh the list too, since the details decide whether an order is
		/// listed.
		/// </summary>
		private void _iDatalayer_OnOrderDetailsDataChanged(object sender, System.EventArgs e)
		{
            if (_isActivated == true)
            {
                this.UpdateComputerListView();
            }

		}

		#endregion


		/// <summary>
		/// A new status filter rebuilds the computer list.
		/// </summary>
		private void comboBoxOrderFilter_SelectedValueChanged(object sender, System.EventArgs e)
		{
            if (_isActivated == true)
            {
                this.UpdateComputerListView();
            }
		}

		/// <summary>
		/// Each keystroke in the computer search box rebuilds the list with the new prefix.
		/// </summary>
		private void textBox1_TextChanged(object sender, System.EventArgs e)
		{
            if (_isActivated == true)
            {
                this.UpdateComputerListView();
            }
		}

		#region Comunication

		/// <summary>
		/// Start a comunication session.
		/// </summary>
		private void StartSession()
		{
			// A new session id is taken from the clock each time the plugin is activated. It is
			// stamped on every sync record written during this session.
			_CurrentSessionID = this.CreateCookie();
			// Log text from the previous session is cleared and the panel collapsed.
			LogHide();
			// The connect animation stays until the device's connect response calls
			// HideConnectionAnimation.
			ShowAnimation(AnimationType.Connect);
			
			// The computer list is filled now. The device list is emptied and is filled again when
			// the first order info response arrives.
			UpdateComputerListView();
			this.listViewDevice.Items.Clear();
			


			if (this._configurationService == null)
			{
				_configurationService = this._pluginHost.ServiceManager.Service<CALVENIA.HomeBase.Interfaces.IConfigurationService>();
			}
			// Port settings and sync options are read again on every activation, so configuration
			// changes take effect the next time the plugin is opened.
			_comPort = _configurationService.HomeBaseConfiguration.SerialPort1;
			_baudrate = _configurationService.HomeBaseConfiguration.SerialPort1Baud;
			_syncAutoGenerateOrderInfo = _configurationService.HomeBaseConfiguration.SyncAutoGenerateOrderInfo;
			_syncAutoTransferStatus = _configurationService.HomeBaseConfiguration.SyncAutoTransferStatus;
			_syncRemoveRecordsFromUnit = _configurationService.HomeBaseConfiguration.SyncRemoveRecordsFromUnit;

			// The port is set up only while it is closed, because PortName and BaudRate cannot be
			// changed on an open port.
			if (!this._streamManager.Serialport.IsOpen)
			{
				_streamManager.Serialport.PortName = _comPort;
				_streamManager.Serialport.BaudRate = _baudrate;
				// The 32 KB buffers leave room for a whole order message, with frames, axles,
				// wheels and tires, in each direction.
				_streamManager.Serialport.ReadBufferSize = 32768;
				_streamManager.Serialport.WriteBufferSize = 32768;
				_streamManager.Serialport.WriteTimeout = 3000; // Have 3 sec time out on writes
				// XOn/XOff software flow control is used, so the stream must not carry the XON and
				// XOFF control bytes as data. The ASCII encoding set below keeps outgoing text in
				// 7-bit characters.
				_streamManager.Serialport.Handshake = System.IO.Ports.Handshake.XOnXOff; // Software flow control
				_streamManager.Serialport.Encoding = System.Text.ASCIIEncoding.ASCII;
				_streamManager.Serialport.StopBits = System.IO.Ports.StopBits.One;
				_streamManager.Serialport.Parity = System.IO.Ports.Parity.None;
				// Open throws when the port is missing or already in use. The Active setter
				// catches the exception.
				_streamManager.Serialport.Open();
				// A read timeout of -1 means reads block until data arrives. The stream manager's
				// reader therefore waits for the device without timing out.
				_streamManager.Serialport.ReadTimeout = -1;
			}
			// The reader starts only if Open succeeded. If Open throws, the exception reaches the
			// Active setter, which shows it to the user.
			if (_streamManager.Serialport.IsOpen == true)
			{
				_streamManager.Start();
			}
		}

		/// <summary>
		/// Stop a comunication session.
		/// </summary>
		private void StopSession()
		{			
			// Closing the port ends the session, and any progress still showing is completed.
			_streamManager.Serialport.Close();
			_progress.Complete();
		}
		
		#endregion


		#region DEVICE

		/// <summary>
		/// Builds the device table and its view once. Later calls find both set and do nothing.
		/// </summary>
		public void InitializeDeviceDataSet()
		{
			if (_dataSetDevice == null)
			{
				_dataSetDevice = new DataSet("DataSetDevice");
				// The column names match what UpdateDeviceData writes and what the device list and
				// filters read.
				System.Data.DataTable t = new System.Data.DataTable("Orders");
				t.Columns.Add("OrderId",typeof(int));
				t.Columns.Add("OrderStr",typeof(System.String));
				t.Columns.Add("OrderDate",typeof(System.DateTime));
				t.Columns.Add("RegNumber",typeof(System.String));
				t.Columns.Add("CustomerName",typeof(System.String));
				t.Columns.Add("OrderState",typeof(int));
				t.AcceptChanges();
				_dataSetDevice.Tables.Add(t);
			}

			if (_dataViewDevice == null)
			{
				// The device view always sorts by OrderStr. The row filter is set later, by
				// UpdateDeviceListFilter.
				_dataViewDevice = new DataView(_dataSetDevice.Tables["Orders"],"","OrderStr",System.Data.DataViewRowState.CurrentRows);
			}
		}



		/// <summary>
		/// Removes one device order from the local table by its device OrderId and refreshes the
		/// list. An unknown id leaves the table as it is, but the list is still rebuilt.
		/// </summary>
		public void DeleteOrderInDeviceDataSet(int orderid)
		{
            System.Data.DataTable t = _dataSetDevice.Tables["Orders"];
            // Delete on an Unchanged row only marks it. The AcceptChanges below removes it from
            // the table.
            DataRow[] rows = t.Select("OrderId =" + orderid.ToString(), "", DataViewRowState.CurrentRows);
            // Only the first matching row is deleted.
            if (rows.Length != 0)
            {
                rows[0].Delete();
            }
			t.AcceptChanges();
			// Update the list
			UpdateDeviceListView();

			return;
		}

		/// <summary>
		/// Uppdate device order.
		/// </summary>
		/// <param name="orderData"></param>
		public void UpdateDeviceData(OrdersInfoData orderData)
		{
            // Replaces the local device table with the orders from an order info response, then
            // rebuilds the device list.
            System.Data.DataTable t = _dataSetDevice.Tables["Orders"];
			if (t != null)
			{
				// The table is cleared before the loop. A row can therefore only be found when the
				// same DeviceOrderId appeared earlier in this same list, and the later entry then
				// overwrites that row.
				t.Clear();
				foreach (Order row in orderData.Orders)
				{
				    System.Data.DataRow r = null;
					// Rows are matched by device order id within this response.
					DataRow[] findRows = t.Select("OrderId =" + row.DeviceOrderId.ToString(),"",DataViewRowState.CurrentRows);
					if (findRows != null && findRows.Length > 1)
					{
						throw new ApplicationException("Wrong number of order");
					}
					if (findRows != null && findRows.Length > 0)
					{
						r = findRows[0];
					}
					if (r != null) // Update row
					{
						r.BeginEdit();
						r["OrderStr"] = row.OrderString;
						// CreateTime is a Windows file time: 100 ns ticks since 1601 UTC.
						// FromFileTime turns it into local time, which is stored as text in a
						// DateTime column.
						System.DateTime tempDate = System.DateTime.FromFileTime((long)row.CreateTime);
						r["OrderDate"] = tempDate.ToString();
						r["RegNumber"] = row.RegNumber;
						r["CustomerName"] = row.CustomerName;
						r["OrderState"] = row.Status;
						r.EndEdit();
					}
					else
					{
						// A new row gets every column, including the device order id that later
						// lookups and deletes use.
						r = t.NewRow();
						r.BeginEdit();
						r["OrderId"] = row.DeviceOrderId;
						r["OrderStr"] = row.OrderString;
						System.DateTime tempDate = System.DateTime.FromFileTime((long)row.CreateTime);
						r["OrderDate"] = tempDate.ToString();
						r["RegNumber"] = row.RegNumber;
						r["CustomerName"] = row.CustomerName;
						r["OrderState"] = row.Status;
						r.EndEdit();
						t.Rows.Add(r);
					}
				}
				// AcceptChanges leaves every row Unchanged, so the view's CurrentRows state shows
				// all of them.
				t.AcceptChanges();
			}
			// Update the list
			UpdateDeviceListView();
		}

		/// <summary>
		/// Update device row filter.
		/// </summary>
		private void UpdateDeviceListFilter()
		{
			// The device view exists once InitializeDeviceDataSet has run. The check makes the
			// filter step do nothing before that.
			if (_dataViewDevice != null)
			{
                if (comboBoxDeviceOrderFilter.SelectedValue != null && (OrderStatusFilterEnum)comboBoxDeviceOrderFilter.SelectedValue == OrderStatusFilterEnum.Closed)
				{
					// This uses the same quoting and prefix rule as the computer list. The
					// OrderState restriction is added only for the Open, InProgress and Closed
					// choices.
					_dataViewDevice.RowFilter = "OrderStr LIKE '" + EscapeLikeValue(this.textBoxDeviceSearch.Text) + "*' AND OrderState = " + Convert.ToInt32(CALVENIA.HomeBase.cs.OrderStateTypes.OrderClosed);
				}
				else if (comboBoxDeviceOrderFilter.SelectedValue != null && (OrderStatusFilterEnum)comboBoxDeviceOrderFilter.SelectedValue == OrderStatusFilterEnum.InProgress)
				{
					_dataViewDevice.RowFilter = "OrderStr LIKE '" + EscapeLikeValue(this.textBoxDeviceSearch.Text) + "*' AND OrderState = " + Convert.ToInt32(CALVENIA.HomeBase.cs.OrderStateTypes.OrderInProgress);
				}
                else if (comboBoxDeviceOrderFilter.SelectedValue != null && (OrderStatusFilterEnum)comboBoxDeviceOrderFilter.SelectedValue == OrderStatusFilterEnum.Open)
				{
                    _dataViewDevice.RowFilter = "OrderStr LIKE '" + EscapeLikeValue(this.textBoxDeviceSearch.Text) + "*' AND OrderState = " + Convert.ToInt32(CALVENIA.HomeBase.cs.OrderStateTypes.OrderOpen);
				}
				else
				{
					_dataViewDevice.RowFilter = "OrderStr LIKE '" + EscapeLikeValue(this.textBoxDeviceSearch.Text) + "*'";
				}	
			}
		}

		/// <summary>
		/// Quotes a search text for use inside a LIKE literal of a row filter.
		/// </summary>
		private static string EscapeLikeValue(string value)
		{
			// The builder starts at the input length, since escaping can only make the result
			// longer.
			StringBuilder sb = new StringBuilder(value.Length);
			foreach (char c in value)
			{
				// Wildcards and brackets are wrapped in brackets so they match literally. For
				// example, "A*B" becomes "A[*]B" and "50%" becomes "50[%]".
				if (c == '*' || c == '%' || c == '[' || c == ']')
				{
					sb.Append('[').Append(c).Append(']');
				}
				else if (c == '\'')
				{
					// A single quote is doubled so it does not end the quoted literal.
					sb.Append("''");
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Applies the current device filter, then rebuilds the device list from the filtered,
		/// sorted view.
		/// </summary>
		public void UpdateDeviceListView()
		{
			UpdateDeviceListFilter();
			
			if (_dataViewDevice != null)
			{
				this.listViewDevice.BeginUpdate();
				// As in the computer list, the sorter is detached while items are added and
				// attached again at the end.
				this.listViewDevice.ListViewItemSorter = null;
				this.listViewDevice.Items.Clear();
				
				foreach (DataRowView row in _dataViewDevice)
				{
					ListViewItem item = new ListViewItem(row["OrderStr"].ToString());
					// The Tag holds the device order id, which the delete and copy-to-computer
					// requests send to the device.
					item.Tag = Convert.ToInt32(row["OrderId"]);
					item.SubItems.Add(row["OrderDate"].ToString());
					item.SubItems.Add(row["RegNumber"].ToString());
					item.SubItems.Add(row["CustomerName"].ToString());
                    // This maps order state to the same images the computer list uses: Open is 2,
                    // InProgress is 3 and Closed is 4. A state outside these three keeps the
                    // default image.
                    switch ((CALVENIA.HomeBase.cs.OrderStateTypes)Convert.ToInt32(row["OrderState"]))
					{
                        case CALVENIA.HomeBase.cs.OrderStateTypes.OrderOpen:
							item.ImageIndex = 2;
							break;
                        case CALVENIA.HomeBase.cs.OrderStateTypes.OrderInProgress:
							item.ImageIndex = 3;
							break;
                        case CALVENIA.HomeBase.cs.OrderStateTypes.OrderClosed:
							item.ImageIndex = 4;
							break;
					}
					this.listViewDevice.Items.Add(item);
				}
				this.listViewDevice.ListViewItemSorter = _lvwDeviceItemComparer;
				this.listViewDevice.EndUpdate();
			}
		}
		#endregion


		#region Copy orders


		/// <summary>
		/// Applies a device order to the database order its sync record points at. It copies the
		/// state, unlocks the record for this session, overwrites frames, axles and wheels by
		/// position, and adds tires. Without details it creates a new order instead, and on either
		/// path the computer list is refreshed.
		/// </summary>
		private void UpdateOrderInDB(OrderData order,CALVENIA.HomeBase.cs.Synchronization syncRow)
		{
			// The flag stays false when there is no sync row or the order has no details, which
			// sends the order to CreateOrderInDB at the end.
			bool ordersDetailsExists = false;
			if (syncRow != null)
			{
				// An existing order is matched through the sync row's OrderId. Only the order
				// state is copied onto the database order.
				CALVENIA.HomeBase.cs.Order dbOrder = _iDatalayer.Orders.Find(syncRow.OrderId);
				if (dbOrder != null)
				{
					dbOrder.OrderState = order.Status;
					_iDatalayer.Orders.Update(dbOrder);
				}
				// The sync record is marked Unlocked for the current session, so the order shows in
				// the computer list again.
				syncRow.Status = Convert.ToInt32(CALVENIA.HomeBase.cs.SyncStatusType.Unlocked);
				syncRow.SessionId = this._CurrentSessionID;
				syncRow.Updated = System.DateTime.Now;
				syncRow.Action = Convert.ToInt32(CALVENIA.HomeBase.cs.SyncActionType.RecivedFromDevice);
				_iDatalayer.Synchronizations.Update(syncRow);
				// Details are read by the sync row's OrderId. All device frames are stored under
				// the first detail, whatever the number of details.
				CALVENIA.HomeBase.cs.OrderDetail[]	orderDetails	= _iDatalayer.OrderDetails.FindByOrder(syncRow.OrderId);
				if (orderDetails.Length > 0)	
				{
					ordersDetailsExists = true;
					// Frames are matched by position. The device's n-th frame overwrites the n-th
					// stored frame, and any extra device frames are added as new rows. Stored
					// frames beyond the device's count are left as they are.
					CALVENIA.HomeBase.cs.Frame[] dbFrames = _iDatalayer.Frames.FindFrames(orderDetails[0].OrderDetailId);
					int frameCounter = 0;
					foreach (Frame frame in order.Vehicle.Frames) 
					{
						CALVENIA.HomeBase.cs.Frame dbFrame = new CALVENIA.HomeBase.cs.Frame();
						dbFrame.OrderDetailId = orderDetails[0].OrderDetailId ;
						if (frameCounter < dbFrames.Length)
						{
							// A position that already holds a stored frame reuses its FrameId, so
							// the update writes over that frame.
							dbFrame.FrameId = dbFrames[frameCounter].FrameId;

						}
						dbFrame.Adjustment = frame.Adjustment ;
						dbFrame.FrameNumber   = frame.FrameNumber  ;
						dbFrame.Parallelism = frame.Parallelism ;
						int newFrameId = -1;
						if (frameCounter < dbFrames.Length)
						{
							newFrameId = dbFrame.FrameId;
							_iDatalayer.Frames.Update(dbFrame);
						}
						else
						{
							// Add returns the new frame's id, and the axles below are stored under
							// it.
							newFrameId = _iDatalayer.Frames.Add(dbFrame);
						}
						frameCounter++;

						// Axles are matched by position within the frame, with the same rule as
						// frames.
						CALVENIA.HomeBase.cs.Axle[] dbAxles = _iDatalayer.Axles.FindAxles(newFrameId);
						int axleCounter = 0;
						foreach (Axle axle in frame.Axles)
						{
							CALVENIA.HomeBase.cs.Axle dbAxle = null;
							dbAxle = new CALVENIA.HomeBase.cs.Axle();

							// Each axle is tied to the frame just updated or added.
							dbAxle.FrameId = newFrameId;
							if (axleCounter < dbAxles.Length)
							{
								dbAxle.AxleId = dbAxles[axleCounter].AxleId;
							}
							dbAxle.AxleNumber	= axle.AxleNumber;
							dbAxle.AxleType		= axle.AxleType;
							dbAxle.TotalToe		= axle.TotalToe;
							dbAxle.Toot20Left	= axle.Toot20Left;
							dbAxle.Toot20Right	= axle.Toot20Right;
							dbAxle.TootMaxLeft	= axle.TootMaxLeft;
							dbAxle.TootMaxRight = axle.TootMaxRight; 
							dbAxle.OutOfSquare	= axle.OutOfSquare;
							dbAxle.ParallelGroup= axle.ParallelGroup;
							dbAxle.Ratio		= axle.Ratio;
							dbAxle.TwinSteer	= axle.TwinSteer;
							dbAxle.TwinsteerPlay= axle.TwinsteerPlay;
							dbAxle.AxlePlay		= axle.AxlePlay;
							dbAxle.Driven		= axle.Driven;
                            int newAxleId = -1;
							if (axleCounter < dbAxles.Length)
							{
								// The stored axle's id carries on to the wheel lookup below.
								newAxleId = dbAxles[axleCounter].AxleId;
								_iDatalayer.Axles.Update(dbAxle);
							}
							else
							{
								// A new axle's id comes from Add and is used for its wheels.
								newAxleId = _iDatalayer.Axles.Add(dbAxle);
							}
							axleCounter++;
							
							// Wheels are looked up by axle and side. If none exists, a WheelId of
							// -1 marks it so the branch below adds it instead of updating it.
							CALVENIA.HomeBase.cs.Wheel dbWheelRight = _iDatalayer.Wheels.FindWheelByAxleAndSide(newAxleId,true);
							if (dbWheelRight == null)
							{
								dbWheelRight = new CALVENIA.HomeBase.cs.Wheel();
								dbWheelRight.AxleId = newAxleId;
								dbWheelRight.WheelId = -1;
							}
							dbWheelRight.RightWheel = true;
							dbWheelRight.Toe = axle.RightWheel.Toe;
							dbWheelRight.Toe0Turn = axle.RightWheel.Toe0Turn;
							dbWheelRight.Toe20LeftTurn = axle.RightWheel.Toe20LeftTurn;
							dbWheelRight.Toe20RightTurn = axle.RightWheel.Toe20RightTurn;
							dbWheelRight.ToeCentrePoint = axle.RightWheel.ToeCentrePoint;
							dbWheelRight.ToeMaxTurn = axle.RightWheel.ToeMaxTurn;
							dbWheelRight.Camber = axle.RightWheel.Camber;
							dbWheelRight.Camber0Turn = axle.RightWheel.Camber0Turn;
							dbWheelRight.Camber20LeftTurn = axle.RightWheel.Camber20LeftTurn;
							dbWheelRight.Camber20RightTurn = axle.RightWheel.Camber20RightTurn;
							dbWheelRight.CamberMaxTurn = axle.RightWheel.CamberMaxTurn;
							dbWheelRight.KPI = axle.RightWheel.KPI;
							dbWheelRight.Caster = axle.RightWheel.Caster;
							dbWheelRight.FrontDistance = axle.RightWheel.FrontDistance;
							dbWheelRight.BackDistance = axle.RightWheel.BackDistance;
							dbWheelRight.Toe_RTZ = axle.RightWheel.ToeRTZ;
							dbWheelRight.Toe_LTZ = axle.RightWheel.ToeLTZ;
							dbWheelRight.TOOTLeft = axle.RightWheel.TOOTLeft;
							dbWheelRight.TOOTRight = axle.RightWheel.TOOTRight;
							dbWheelRight.MaxTurnRight = axle.RightWheel.MaxTurnRight;
							dbWheelRight.MaxTurnLeft = axle.RightWheel.MaxTurnLeft;
							dbWheelRight.RimDiameter = axle.RightWheel.RimDiameter;

							// The id is -1 for a wheel that is not stored yet, and the stored id
							// otherwise.
							int newWheelId = dbWheelRight.WheelId;
							if (dbWheelRight.WheelId != -1)
							{
								_iDatalayer.Wheels.Update(dbWheelRight);
							}
							else
							{
								// The new wheel's id comes from Add and becomes the WheelId of its
								// tires.
								newWheelId = _iDatalayer.Wheels.Add(dbWheelRight);
							}

							// Tires are always added as new rows under the wheel. Tire rows
							// already stored for it are not matched or changed.
							foreach (Tire tire in axle.RightWheel.Tires)
							{
								CALVENIA.HomeBase.cs.Tire dbTire = new CALVENIA.HomeBase.cs.Tire();
								dbTire.WheelId				= newWheelId;
								dbTire.TireNumber			= tire.TireNumber;
								dbTire.Size					= tire.Size;
								dbTire.LifeTime				= tire.LifeTime;
								dbTire.Pressure				= tire.Pressure;
								dbTire.BalanceInOvality		= tire.InbalanceInOvality;
								dbTire.RimDeviation			= tire.RimDeviation;
								dbTire.Manufacture			= tire.Maker;
								dbTire.Model				= tire.Model;
								dbTire.PatternInner			= tire.PatternInner;
								dbTire.PatternCenter		= tire.PatternCentre;
								dbTire.PatternOuter			= tire.PatternOuter;
								dbTire.Height				= tire.Height;
								_iDatalayer.Tires.Add(dbTire);
							}
							//
							// Update wheel info.
							//
							CALVENIA.HomeBase.cs.Wheel dbWheelLeft = _iDatalayer.Wheels.FindWheelByAxleAndSide(newAxleId,false);
							// The left wheel follows the same find-or-create rule as the right
							// wheel.
							if (dbWheelLeft == null)
							{
								dbWheelLeft = new CALVENIA.HomeBase.cs.Wheel();
								dbWheelLeft.AxleId = newAxleId;
								dbWheelLeft.WheelId = -1;
							}
							dbWheelLeft.RightWheel			= false;
							dbWheelLeft.Toe					= axle.LeftWheel.Toe;
							dbWheelLeft.Toe0Turn			= axle.LeftWheel.Toe0Turn;
							dbWheelLeft.Toe20LeftTurn		= axle.LeftWheel.Toe20LeftTurn;
							dbWheelLeft.Toe20RightTurn		= axle.LeftWheel.Toe20RightTurn;
							dbWheelLeft.ToeCentrePoint		= axle.LeftWheel.ToeCentrePoint;
							dbWheelLeft.ToeMaxTurn			= axle.LeftWheel.ToeMaxTurn;
							dbWheelLeft.Camber				= axle.LeftWheel.Camber;
							dbWheelLeft.Camber0Turn			= axle.LeftWheel.Camber0Turn;
							dbWheelLeft.Camber20LeftTurn	= axle.LeftWheel.Camber20LeftTurn;
							dbWheelLeft.Camber20RightTurn	= axle.LeftWheel.Camber20RightTurn;
							dbWheelLeft.CamberMaxTurn		= axle.LeftWheel.CamberMaxTurn;
							dbWheelLeft.KPI					= axle.LeftWheel.KPI;
							dbWheelLeft.Caster				= axle.LeftWheel.Caster;
							dbWheelLeft.FrontDistance		= axle.LeftWheel.FrontDistance;
							dbWheelLeft.BackDistance		= axle.LeftWheel.BackDistance;
							dbWheelLeft.Toe_RTZ				= axle.LeftWheel.ToeRTZ;
							dbWheelLeft.Toe_LTZ				= axle.LeftWheel.ToeLTZ;
							dbWheelLeft.TOOTLeft			= axle.LeftWheel.TOOTLeft;
							dbWheelLeft.TOOTRight			= axle.LeftWheel.TOOTRight;
							dbWheelLeft.MaxTurnRight		= axle.LeftWheel.MaxTurnRight;
							dbWheelLeft.MaxTurnLeft			= axle.LeftWheel.MaxTurnLeft;
							dbWheelLeft.RimDiameter			= axle.LeftWheel.RimDiameter;

							int newWheelIdLeft = dbWheelLeft.WheelId;
							if (dbWheelLeft.WheelId != -1)
							{
								_iDatalayer.Wheels.Update(dbWheelLeft);
							}
							else
							{
								newWheelIdLeft = _iDatalayer.Wheels.Add(dbWheelLeft);
							}

							foreach (Tire tire in axle.LeftWheel.Tires)
							{
								CALVENIA.HomeBase.cs.Tire dbTire = new CALVENIA.HomeBase.cs.Tire();
								dbTire.WheelId			= newWheelIdLeft;
								dbTire.TireNumber		= tire.TireNumber;
								dbTire.Size				= tire.Size;
								dbTire.LifeTime			= tire.LifeTime;
								dbTire.Pressure			= tire.Pressure;
								dbTire.BalanceInOvality	= tire.InbalanceInOvality;
								dbTire.RimDeviation		= tire.RimDeviation;
								dbTire.Manufacture			= tire.Maker;
								dbTire.Model			= tire.Model;
								dbTire.PatternInner		= tire.PatternInner;
								dbTire.PatternCenter	= tire.PatternCentre;
								dbTire.PatternOuter		= tire.PatternOuter;
								dbTire.Height			= tire.Height;
								_iDatalayer.Tires.Add(dbTire);
							}
						}
					}
				}
			}
			// If the sync row or its order has no details, the order is created from scratch
			// instead.
			if (ordersDetailsExists == false)
			{
				CreateOrderInDB(order);
			}

			// The list is refreshed on both paths, after the update or after the creation.
			this.UpdateComputerListView();
		}

		/// <summary>
		/// Writes a device order as new database rows. These are a vehicle when its registration is
		/// not yet stored, a customer when a name is given, the order, one order detail, a sync
		/// record with a fresh cookie, and all frames, axles, wheels and tires. The cookie is sent
		/// back to the device so a later copy updates this order.
		/// </summary>
		private void CreateOrderInDB(OrderData order)
		{
			// When auto-generate is on, the dialog is in charge of storing the order. Nothing
			// below runs, and no cookie is sent to the device from here.
			if (_syncAutoGenerateOrderInfo == true)
			{
				//
				// Show the dialogue.
				//
                using (FormAddMoreOrderData dlg = new FormAddMoreOrderData(this, order))
                {
                    // The dialog is owned by the host's main window and is given the host, so it
                    // can reach the same services.
                    dlg.Owner = _pluginHost.MainWindow;
                    dlg.Host = _pluginHost;
                    // ShowDialog blocks until the user closes the dialog, and the using block
                    // disposes it afterwards.
                    dlg.ShowDialog();
                }
                // Clean up some events.
                Application.DoEvents();

				return;
			}
			//
			// Copy the information in the database.
			//
			CALVENIA.HomeBase.cs.Vehicle vehicle = null;
			// An id of 1 is used as the fallback vehicle, customer and employee when the device
			// sends no registration or customer name.
			int vehicleID = 1;
			// A missing or empty registration keeps vehicle id 1 and skips the vehicle lookup.
			if (order.Vehicle.RegNumber != null && order.Vehicle.RegNumber.Length > 0)
			{
				foreach (CALVENIA.HomeBase.cs.Vehicle v in _iDatalayer.Vehicles.GetAll())
				{
					// Vehicles are matched by registration number, ignoring case; the first match
					// wins. Every vehicle is loaded to do this.
					if (v.RegNumber.ToUpper() == order.Vehicle.RegNumber.ToUpper())
					{
						vehicle = v;
						break;
					}
				}
				// No stored vehicle has this registration, so a new vehicle is built from the
				// device data.
				if (vehicle == null)
				{
					vehicle = new CALVENIA.HomeBase.cs.Vehicle();	
					vehicle.VehicleType		= order.Vehicle.Type;		
					vehicle.RegNumber		= order.Vehicle.RegNumber;		
					vehicle.ChassiNumber	= order.Vehicle.ChassiNumber;	
					vehicle.RightHandDrive	= order.Vehicle.RightHandDrive;	
					vehicle.Manufacturer	= order.Vehicle.Manufacturer;
					// The model text is left empty. Only the model year is taken from the device.
					vehicle.Model			= string.Empty;
					DateTime modelString  = System.DateTime.Now;
					if (order.Vehicle.ModelYear != null && order.Vehicle.ModelYear.Length > 0)
					{
						// ModelYear must be a whole number, or Convert throws FormatException. For
						// example, "2008" is stored as 1 January 2008. An empty year falls back to
						// the current date.
						modelString = new System.DateTime(Convert.ToInt32(order.Vehicle.ModelYear), 1, 1);
					}
					vehicle.ModelYear		= modelString;		
					vehicle.VIN				= "";
					// The new vehicle uses owner and criteria id 1, the same fallback id used for
					// customers and employees.
					vehicle.OwnerId			= 1;
					vehicle.VehicleCriteriaId=1;
					// Add returns the id that the order then references.
					vehicleID = _iDatalayer.Vehicles.Add(vehicle);
				}
				else
				{
					vehicleID = vehicle.VehicleId;
				}
			}

			int customerID = 1;
			// A new customer row is added on every copy that has a name. Existing customers are
			// not searched.
			if (order.CustomerName.Length > 0) 
			{
				CALVENIA.HomeBase.cs.Customer customer = null;
				customer = new CALVENIA.HomeBase.cs.Customer();	
				customer.CompanyName	= order.CustomerName;		
				customer.FirstName		= "";		
				customer.LastName		= "";
				customer.ContactTitle	= "";
				customer.Address		= "";
				customer.City			= "";
				customer.Region			= "";
				customer.PostalCode		= "";
				customer.Country		= "";
				customer.Phone			= "";
				customer.Fax			= "";
				customer.Email			= "";
				customer.PasswordHash	= "";
				customer.Salt			= "";
				customerID = _iDatalayer.Customers.Add(customer);
			}

			// Every order created here is assigned employee id 1.
			int employeeID = 1;
			CALVENIA.HomeBase.cs.Order dbOrder = null;
			dbOrder						= new CALVENIA.HomeBase.cs.Order();	
			dbOrder.OrderStr			= order.OrderString;		
			dbOrder.Milage				= order.Milage;	
			// Both the order date and the change date come from the device's file-time creation
			// stamp.
			dbOrder.OrderDate			= DateTime.FromFileTime((long)order.CreateTime);
			dbOrder.ChangeDate			= DateTime.FromFileTime((long)order.CreateTime);
			dbOrder.OrderState			= order.Status;
			// A null or empty comment is stored as an empty string.
			if (order.Comment != null && order.Comment.Length > 0)
			{
				dbOrder.Comments			= order.Comment;
			}
			else 
			{
				dbOrder.Comments			= string.Empty;
			}
			dbOrder.VehicleId			= vehicleID;
			dbOrder.CustomerId			= customerID;
			dbOrder.EmployeeId			= employeeID;
			// The new order's id links the detail and the sync record below.
			int orderID = _iDatalayer.Orders.Add(dbOrder);
			
			
			//
			// Create the orderdetails.
			//
			CALVENIA.HomeBase.cs.OrderDetail orderDetail = null;
			// One detail is created for each device order, with fixed title, price and status
			// values. Every frame below hangs under it.
			orderDetail						= new CALVENIA.HomeBase.cs.OrderDetail();	
			orderDetail.OrderId				= orderID;		
			orderDetail.EmployeeId			= employeeID;		
			orderDetail.VehicleCriteriaId	= 1;
			orderDetail.Title				= "Wheel Alignment(Truckaligner)";
			orderDetail.Price				= 0;
			orderDetail.Comment				= "";
			orderDetail.EndDate				= DateTime.Now;
			orderDetail.StartDate			= DateTime.Now;
			orderDetail.WorkType			= 2;
			orderDetail.Status				= 0;
			orderDetail.PriorityId			= 1;
			// The detail id links both the sync record and the frames.
			int orderDetailID				= _iDatalayer.OrderDetails.Add(orderDetail);

			CALVENIA.HomeBase.cs.Synchronization syncRow = new CALVENIA.HomeBase.cs.Synchronization();
			syncRow.OrderId					= orderID;
			syncRow.OrderDetailId			= orderDetailID;
			// This cookie ties the new database order to the device order. It is sent to the
			// device below, and later copies find the order through FindByCookie.
			syncRow.Cockie					= this.CreateCookie();
			syncRow.Status					= Convert.ToInt32(CALVENIA.HomeBase.cs.SyncStatusType.Unlocked);
			syncRow.Action					= Convert.ToInt32(CALVENIA.HomeBase.cs.SyncActionType.RecivedFromDevice);
			syncRow.Created					= System.DateTime.Now;
			syncRow.Updated					= System.DateTime.Now;
			syncRow.PCName					= System.Environment.MachineName;
			// The device name is the numeric device id as text, matching what CopyOrderToDevice
			// searches for.
			syncRow.DeviceName				= Convert.ToString(this.CurrentDeviceID);
			syncRow.Result					= 0;
			syncRow.SessionId				= this.CurrentSessionID;
			// The cookie is also put on the incoming order object, which the set-cookie message
			// reads.
			order.Cookie					= syncRow.Cockie;
			// The record is stored before the cookie is sent to the device.
			_iDatalayer.Synchronizations.Add(syncRow);
			// The device stores the cookie, so the next copy of this order takes the update path
			// instead of creating a duplicate.
			this._streamManager.SendMessage(new TruckAlignerMessageSetCookie(order.DeviceOrderId,order.Cookie));
			//
			// Update frame, axle and wheel info.
			//
				
			foreach (Frame frame in order.Vehicle.Frames) 
			{
				// On this path every frame, axle, wheel and tire becomes a new row.
				CALVENIA.HomeBase.cs.Frame dbFrame = new CALVENIA.HomeBase.cs.Frame();
				dbFrame.OrderDetailId = orderDetailID ;
				dbFrame.Adjustment = frame.Adjustment ;
				dbFrame.FrameNumber   = frame.FrameNumber  ;
				dbFrame.Parallelism = frame.Parallelism ;
				int newFrameId = _iDatalayer.Frames.Add(dbFrame);
					
				foreach (Axle axle in frame.Axles)
				{
					CALVENIA.HomeBase.cs.Axle dbAxle = null;
					dbAxle = new CALVENIA.HomeBase.cs.Axle();

					dbAxle.FrameId		= newFrameId;
					dbAxle.AxleNumber	= axle.AxleNumber;
					dbAxle.AxleType		= axle.AxleType;
					dbAxle.TotalToe		= axle.TotalToe;
					dbAxle.Toot20Left	= axle.Toot20Left;
					dbAxle.Toot20Right	= axle.Toot20Right;
					dbAxle.TootMaxLeft	= axle.TootMaxLeft;
					dbAxle.TootMaxRight = axle.TootMaxRight; 
					dbAxle.OutOfSquare	= axle.OutOfSquare;
					dbAxle.ParallelGroup= axle.ParallelGroup;
					dbAxle.Ratio		= axle.Ratio;
					dbAxle.TwinSteer	= axle.TwinSteer;
					dbAxle.TwinsteerPlay= axle.TwinsteerPlay;
					dbAxle.AxlePlay		= axle.AxlePlay;
					dbAxle.Driven		= axle.Driven;
					int newAxleId= _iDatalayer.Axles.Add(dbAxle);
							
					CALVENIA.HomeBase.cs.Wheel dbWheelRight = new CALVENIA.HomeBase.cs.Wheel();
					dbWheelRight.AxleId				= newAxleId;
					dbWheelRight.RightWheel			= true;
					dbWheelRight.Toe				= axle.RightWheel.Toe;
					dbWheelRight.Toe0Turn			= axle.RightWheel.Toe0Turn;
					dbWheelRight.Toe20LeftTurn		= axle.RightWheel.Toe20LeftTurn;
					dbWheelRight.Toe20RightTurn		= axle.RightWheel.Toe20RightTurn;
					dbWheelRight.ToeCentrePoint		= axle.RightWheel.ToeCentrePoint;
					dbWheelRight.ToeMaxTurn			= axle.RightWheel.ToeMaxTurn;
					dbWheelRight.Camber				= axle.RightWheel.Camber;
					dbWheelRight.Camber0Turn		= axle.RightWheel.Camber0Turn;
					dbWheelRight.Camber20LeftTurn	= axle.RightWheel.Camber20LeftTurn;
					dbWheelRight.Camber20RightTurn	= axle.RightWheel.Camber20RightTurn;
					dbWheelRight.CamberMaxTurn		= axle.RightWheel.CamberMaxTurn;
					dbWheelRight.KPI				= axle.RightWheel.KPI;
					dbWheelRight.Caster				= axle.RightWheel.Caster;
					dbWheelRight.FrontDistance		= axle.RightWheel.FrontDistance;
					dbWheelRight.BackDistance		= axle.RightWheel.BackDistance;
					dbWheelRight.Toe_RTZ			= axle.RightWheel.ToeRTZ;
					dbWheelRight.Toe_LTZ			= axle.RightWheel.ToeLTZ;
					dbWheelRight.TOOTLeft			= axle.RightWheel.TOOTLeft;
					dbWheelRight.TOOTRight			= axle.RightWheel.TOOTRight;
					dbWheelRight.MaxTurnRight		= axle.RightWheel.MaxTurnRight;
					dbWheelRight.MaxTurnLeft		= axle.RightWheel.MaxTurnLeft;
					dbWheelRight.RimDiameter		= axle.RightWheel.RimDiameter;
					int newWheelIdRight = _iDatalayer.Wheels.Add(dbWheelRight);
							
					foreach (Tire tire in axle.RightWheel.Tires)
					{
						CALVENIA.HomeBase.cs.Tire dbTire = new CALVENIA.HomeBase.cs.Tire();
						dbTire.WheelId				= newWheelIdRight;
						dbTire.TireNumber			= tire.TireNumber;
						dbTire.Size					= tire.Size;
						dbTire.LifeTime				= tire.LifeTime;
						dbTire.Pressure				= tire.Pressure;
						dbTire.BalanceInOvality		= tire.InbalanceInOvality;
						dbTire.RimDeviation			= tire.RimDeviation;
						dbTire.Manufacture			= tire.Maker;
						dbTire.Model				= tire.Model;
						dbTire.PatternInner			= tire.PatternInner;
						dbTire.PatternCenter		= tire.PatternCentre;
						dbTire.PatternOuter			= tire.PatternOuter;
						dbTire.Height				= tire.Height;
						_iDatalayer.Tires.Add(dbTire);
					}
					//
					// Update wheel info.
					//
					CALVENIA.HomeBase.cs.Wheel dbWheelLeft = new CALVENIA.HomeBase.cs.Wheel();
					dbWheelLeft.AxleId				= newAxleId;
					dbWheelLeft.RightWheel			= false;
					dbWheelLeft.Toe					= axle.LeftWheel.Toe;
					dbWheelLeft.Toe0Turn			= axle.LeftWheel.Toe0Turn;
					dbWheelLeft.Toe20LeftTurn		= axle.LeftWheel.Toe20LeftTurn;
					dbWheelLeft.Toe20RightTurn		= axle.LeftWheel.Toe20RightTurn;
					dbWheelLeft.ToeCentrePoint		= axle.LeftWheel.ToeCentrePoint;
					dbWheelLeft.ToeMaxTurn			= axle.LeftWheel.ToeMaxTurn;
					dbWheelLeft.Camber				= axle.LeftWheel.Camber;
					dbWheelLeft.Camber0Turn			= axle.LeftWheel.Camber0Turn;
					dbWheelLeft.Camber20LeftTurn	= axle.LeftWheel.Camber20LeftTurn;
					dbWheelLeft.Camber20RightTurn	= axle.LeftWheel.Camber20RightTurn;
					dbWheelLeft.CamberMaxTurn		= axle.LeftWheel.CamberMaxTurn;
					dbWheelLeft.KPI					= axle.LeftWheel.KPI;
					dbWheelLeft.Caster				= axle.LeftWheel.Caster;
					dbWheelLeft.FrontDistance		= axle.LeftWheel.FrontDistance;
					dbWheelLeft.BackDistance		= axle.LeftWheel.BackDistance;
					dbWheelLeft.Toe_RTZ				= axle.LeftWheel.ToeRTZ;
					dbWheelLeft.Toe_LTZ				= axle.LeftWheel.ToeLTZ;
					dbWheelLeft.TOOTLeft			= axle.LeftWheel.TOOTLeft;
					dbWheelLeft.TOOTRight			= axle.LeftWheel.TOOTRight;
					dbWheelLeft.MaxTurnRight		= axle.LeftWheel.MaxTurnRight;
					dbWheelLeft.MaxTurnLeft			= axle.LeftWheel.MaxTurnLeft;
					dbWheelLeft.RimDiameter			= axle.LeftWheel.RimDiameter;
					int newWheelIdLeft = _iDatalayer.Wheels.Add(dbWheelLeft);
							
					foreach (Tire tire in axle.LeftWheel.Tires)
					{
						CALVENIA.HomeBase.cs.Tire dbTire = new CALVENIA.HomeBase.cs.Tire();
						dbTire.WheelId			= newWheelIdLeft;
						dbTire.TireNumber		= tire.TireNumber;
						dbTire.Size				= tire.Size;
						dbTire.LifeTime			= tire.LifeTime;
						dbTire.Pressure			= tire.Pressure;
						dbTire.BalanceInOvality	= tire.InbalanceInOvality;
						dbTire.RimDeviation		= tire.RimDeviation;
						dbTire.Manufacture			= tire.Maker;
						dbTire.Model			= tire.Model;
						dbTire.PatternInner		= tire.PatternInner;
						dbTire.PatternCenter	= tire.PatternCentre;
						dbTire.PatternOuter		= tire.PatternOuter;
						dbTire.Height			= tire.Height;
						_iDatalayer.Tires.Add(dbTire);
					}
				}
			}
		}

		/// <summary>
		/// Routes one fetched device order. A cookie that finds a sync record updates that order,
		/// and anything else creates a new one.
		/// </summary>
		private	void CopyDeviceOrder(OrderData order)
		{
			//
			// Lookup cookie in databas.
			//
			if (order.Cookie != 0)
			{
				CALVENIA.HomeBase.cs.Synchronization syncRow = _iDatalayer.Synchronizations.FindByCookie(order.Cookie);
				if (syncRow != null)
				{
					UpdateOrderInDB(order,syncRow);
				}
				else
				{
					// A cookie with no matching sync row, for example after that row was deleted,
					// also leads to a new order.
					CreateOrderInDB(order);
				}
			}
			else
			{
				CreateOrderInDB(order);
			}
		}

		/// <summary>
		/// Orders received during a device-to-computer batch wait here until the batch ends.
		/// </summary>
		ArrayList _deviceOrderDataCopyList = new ArrayList();
		private void AddOrderDataCopyList(OrderData order)
		{						
			_deviceOrderDataCopyList.Add(order);
		}

		private void ClearOrderDataCopyList()
		{						
			_deviceOrderDataCopyList.Clear();
		}

		/// <summary>
		/// Writes every collected order at once, then empties the list and closes progress.
		/// </summary>
		private void CopyDeviceOrdersCopyList()
		{
            // The progress bar shows 0 of 1 while the collected orders are written to the database
            // in one go.
            _progress.Update("", 0, 1);
			// DoEvents lets the progress dialog appear before the database work holds the UI
			// thread.
			Application.DoEvents();
			// The list is copied to an array first, so clearing it afterwards does not affect the
			// orders being written.
			CopyDeviceOrders((OrderData[])_deviceOrderDataCopyList.ToArray(typeof(OrderData)));
			_deviceOrderDataCopyList.Clear();
            _progress.Complete();
		}

		/// <summary>
		/// Writes each order in turn, then, when configured, starts deleting the same orders on the
		/// device.
		/// </summary>
		private void CopyDeviceOrders(OrderData[] orders)
		{
			foreach (OrderData order in orders)
			{
				// CopyDeviceOrder decides for each order whether to update or create.
				CopyDeviceOrder(order);
			}
			// With SyncRemoveRecordsFromUnit on, every order just copied is queued for deletion on
			// the device. A delete already running is dropped, because its queue is cleared.
			if (_syncRemoveRecordsFromUnit == true)
			{
				_deviceDeleteQue.Clear();
				foreach (OrderData order in orders)
				{
					_deviceDeleteQue.Enqueue(order.DeviceOrderId);
				}
				// Only the first delete is sent here. Device responses send the rest.
				StartDeviceDelete();
			}
		}




		/// <summary>
		/// Device order ids waiting to be deleted, and the counters shown in the progress text.
		/// </summary>
		Queue _deviceDeleteQue = new Queue();
		int _deviceDeleteTotalCount = 0;
		int _deviceDeleteCurrentCount = 0;
		/// <summary>
		/// Deletes run one at a time. Only the first request is sent here; each DeleteByOrderId
		/// response, or error, sends the next through NextDeviceDelete.
		/// </summary>
		private void StartDeviceDelete() 
		{
			// The total is the queue size before the first dequeue. With 5 ids queued, progress
			// reads 1/5 after the first send.
			_deviceDeleteTotalCount = _deviceDeleteQue.Count;
			_deviceDeleteCurrentCount = 0;
			if (_deviceDeleteTotalCount > 0)
			{
				int deviceOrderId = Convert.ToInt32(_deviceDeleteQue.Dequeue());
				// If the port is closed, nothing is sent but the progress counter still moves. No
				// response will then come to continue the queue.
				if (_streamManager.Serialport.IsOpen == true)
				{
					_streamManager.SendMessage(new TruckAlignerMessageDeleteByOrderId(deviceOrderId));
				}
				_deviceDeleteCurrentCount++;
				// The progress text is the translated transfer label followed by current and
				// total, for example "<label> 2/5 ".
				_progress.Update(string.Format("{0} {1}/{2} ",CALVENIA.TAsync.Resources.Strings.TAsyncTransferingOrder,_deviceDeleteCurrentCount,_deviceDeleteTotalCount),_deviceDeleteCurrentCount,_deviceDeleteTotalCount);
			}
		}

		/// <summary>
		/// Returns true when one more delete was sent. It returns false when the queue ran out or
		/// the user aborted, and in that case EndDeviceDelete has already run.
		/// </summary>
		private bool NextDeviceDelete() 
		{
			bool retVal = false;
			// An abort by the user stops sending further deletes. The rest of the queue is dropped
			// in EndDeviceDelete.
			if (_deviceDeleteQue.Count > 0 && _userAborted == false)
			{				
				int deviceOrderId = Convert.ToInt32(_deviceDeleteQue.Dequeue());
				if (_streamManager.Serialport.IsOpen == true)
				{
					_streamManager.SendMessage(new TruckAlignerMessageDeleteByOrderId(deviceOrderId));
				}
				_deviceDeleteCurrentCount++;
				_progress.Update(string.Format("{0} {1}/{2} ",CALVENIA.TAsync.Resources.Strings.TAsyncTransferingOrder,_deviceDeleteCurrentCount,_deviceDeleteTotalCount),_deviceDeleteCurrentCount,_deviceDeleteTotalCount);
				retVal = true;
			}
			else
			{
				EndDeviceDelete();
			}
			return retVal;
		}

		private void EndDeviceDelete() 
		{
			//
			// Send new OrderInfo
			//
			if (_streamManager.Serialport.IsOpen == true)
			{
				// A fresh order info request makes the device list show the result of the deletes.
				_streamManager.SendMessage(new TruckAlignerMessageOrderInfo());
			}
			//
			// Cleanup vars.
			//
			_deviceDeleteQue.Clear();
			// The counters are reset so a later batch starts from zero.
			_deviceDeleteTotalCount = 0;
			_deviceDeleteCurrentCount = 0;
			buttonTransferDataFromPCToDevice.Enabled = true;
			_userAborted = false;
            _progress.Complete();
		}



		/// <summary>
		/// This caps how many orders are queued in one computer-to-device transfer. The cap applies
		/// both to the menu or button path and to drag and drop.
		/// </summary>
		private const int MAX_ORDERS_FROM_PC_TO_DEVICE = 20;
		private void CopyDeviceOrdersSelected()
		{			
			// The device-to-computer button stays disabled until EndDeviceBatchTransfer turns it
			// back on.
			if (listViewDevice.SelectedItems.Count > 0)
			{
				this.buttonTransferDataFromDeviceToPC.Enabled = false;
				System.Windows.Forms.ListView.SelectedListViewItemCollection items = this.listViewDevice.SelectedItems;
				// Any queue left from an earlier batch is dropped before the selected ids are
				// added.
				_deviceOrderTransferBatchQue.Clear();
				foreach (ListViewItem item in items)
				{
					// Items without a Tag are skipped.
					if (item.Tag != null)
					{
						_deviceOrderTransferBatchQue.Enqueue(Convert.ToInt32(item.Tag));
					}
				}
				StartDeviceBatchTransfer();
			}
		}

		/// <summary>
		/// Copy device orders by status.
		/// </summary>
		/// <param name="orderstate"></param>
		private void CopyDeviceOrdersByStatus(OrderStatusFilterEnum orderstate)
		{
			// Queues device orders from the local device table, either all of them or only those
			// with the given state, and starts the batch.
			_deviceOrderTransferBatchQue.Clear();
			System.Data.DataRow[] rows = null;
			if (orderstate == OrderStatusFilterEnum.All)
			{
				// An empty filter selects every current row.
				rows = _dataSetDevice.Tables["Orders"].Select("","",DataViewRowState.CurrentRows);
			}
			else
			{
                // The filter value is cast straight to the device OrderState. This relies on
                // OrderStatusFilterEnum values matching OrderState values for Open, InProgress and
                // Closed.
                rows = _dataSetDevice.Tables["Orders"].Select("OrderState =" + Convert.ToInt32(orderstate).ToString(),"",DataViewRowState.CurrentRows);
			}
			// With no matching rows nothing is sent and no progress is shown.
			if (rows.Length > 0)
			{
				foreach (DataRow row in rows)
				{
					_deviceOrderTransferBatchQue.Enqueue(Convert.ToInt32(row["OrderId"]));
				}
				StartDeviceBatchTransfer();
			}
		}


		/// <summary>
		/// Device order ids waiting to be fetched, with the total and the number requested so far
		/// for the progress text.
		/// </summary>
		Queue _deviceOrderTransferBatchQue = new Queue();
		int _deviceOrderBatchTransferTotalCount = 0;
		int _deviceOrderbatchTransferCount = 0;

		/// <summary>
		/// Device-to-computer copies run one order at a time. Only the first request is sent here,
		/// and each GetOrderByOrderId response sends the next. The orders are gathered in the copy
		/// list and written when the queue is empty.
		/// </summary>
		private void StartDeviceBatchTransfer()
		{
			// Old log text is cleared before a new batch.
			LogHide();
			// Both counters restart for every new batch.
			_deviceOrderBatchTransferTotalCount = _deviceOrderTransferBatchQue.Count;
			_deviceOrderbatchTransferCount = 0;
			if (_deviceOrderBatchTransferTotalCount > 0)
			{
				// The counter goes up before the first request, so progress reads 1 of N while
				// order 1 is being fetched.
				_deviceOrderbatchTransferCount++;
				int orderId = Convert.ToInt32(_deviceOrderTransferBatchQue.Dequeue());
				_streamManager.SendMessage(new TruckAlignerMessageGetOrderByOrderId(orderId));
				_progress.Update(string.Format("{0} {1}/{2} ",CALVENIA.TAsync.Resources.Strings.TAsyncTransferingOrder,_deviceOrderbatchTransferCount,_deviceOrderBatchTransferTotalCount),_deviceOrderbatchTransferCount,_deviceOrderBatchTransferTotalCount);
			}
		}

		private bool ResendDeviceBatchTransfer() 
		{
			if (_deviceOrderTransferBatchQue.Count > 0 && _userAborted == false)
			{
				int orderId = Convert.ToInt32(_deviceOrderTransferBatchQue);
				_streamManager.SendMessage(new TruckAlignerMessageGetOrderByOrderId(orderId));
				_progress.Update(string.Format("{0} {1}/{2} ",CALVENIA.TAsync.Resources.Strings.TAsyncTransferingOrder,_deviceOrderbatchTransferCount,_deviceOrderBatchTransferTotalCount),_deviceOrderbatchTransferCount,_deviceOrderBatchTransferTotalCount);
				return true;
			}
			else
			{
				EndDeviceBatchTransfer();
			}
			return false;
		}

		private bool NextDeviceBatchTransfer() 
		{
			// When the queue is empty or the user has aborted, the batch ends and false is
			// returned. The caller then writes the orders collected so far.
			if (_deviceOrderTransferBatchQue.Count > 0 && _userAborted == false)
			{
				int orderId = Convert.ToInt32(_deviceOrderTransferBatchQue.Dequeue());
				_streamManager.SendMessage(new TruckAlignerMessageGetOrderByOrderId(orderId));
				// Here the counter moves after the send, and the progress shows the number of the
				// order just requested.
				_deviceOrderbatchTransferCount++;
				_progress.Update(string.Format("{0} {1}/{2} ",CALVENIA.TAsync.Resources.Strings.TAsyncTransferingOrder,_deviceOrderbatchTransferCount,_deviceOrderBatchTransferTotalCount),_deviceOrderbatchTransferCount,_deviceOrderBatchTransferTotalCount);
				return true;
			}
			else
			{
				EndDeviceBatchTransfer();
			}
			return false;
		}

		/// <summary>
		/// The computer list is refreshed so that copied orders with an Unlocked sync status appear
		/// in it.
		/// </summary>
		private void EndDeviceBatchTransfer() 
		{
			// Remaining ids are dropped, so an aborted or failed batch does not continue later.
			_deviceOrderTransferBatchQue.Clear();
			_deviceOrderBatchTransferTotalCount = 0;
			_deviceOrderbatchTransferCount = 0;
			UpdateComputerListView();
			_userAborted = false;
			this.buttonTransferDataFromDeviceToPC.Enabled = true;
            _progress.Complete();
		}

		#endregion

		#region Synchronization

		/// <summary>
		/// Fetches the closed device orders and sends the selected computer orders. The two batches
		/// start at once and use separate queues and counters.
		/// </summary>
		private void SynchronizePCAndDevice()
		{
			// Copy orders from Device to PC, why because the computer may not have all old orders in it.
			CopyDeviceOrdersByStatus(OrderStatusFilterEnum.Closed);
			// Copy orders from PC to deivce.
			CopyComputerOrdersSelected();
		}


		/// <summary>
		/// Sends one database order to the device, one PutOrder message per order detail, and
		/// creates or updates the sync record that locks it.
		/// </summary>
		private void CopyOrderToDevice(int orderId)
		{
			CALVENIA.HomeBase.cs.Order order = _iDatalayer.Orders.Find(orderId);
			// Details are fetched by order id, and each one becomes its own device order.
			CALVENIA.HomeBase.cs.OrderDetail[] orderDetails = _iDatalayer.OrderDetails.FindByOrder(orderId);
			// The order's customer, vehicle and employee must exist. Their fields are read without
			// a null check.
			CALVENIA.HomeBase.cs.Customer customer = _iDatalayer.Customers.Find(order.CustomerId);
			CALVENIA.HomeBase.cs.Vehicle vehicle = _iDatalayer.Vehicles.Find(order.VehicleId);
			CALVENIA.HomeBase.cs.Employee employee = _iDatalayer.Employees.Find(order.EmployeeId);
			
			if (orderDetails.Length > 0)
			{		
				// Each order detail is sent to the device as a separate order message, with the
				// same order header.
				foreach (CALVENIA.HomeBase.cs.OrderDetail orderDetail in orderDetails)
				{
					OrderData od = new OrderData();
					od.OrderString = order.OrderStr;
					od.CustomerName = customer.CompanyName;
					// Only the employee's first name is sent.
					od.EmployeeName = employee.FirstName;
					od.Milage = order.Milage;
					// The date goes out as a file time. UpdateDeviceData and CreateOrderInDB turn
					// it back with FromFileTime.
					od.CreateTime = (ulong)order.OrderDate.ToFileTime();
					// Database ids are copied onto the objects sent to the device.
					od.Vehicle.Id = vehicle.VehicleId;
					od.Vehicle.Type = vehicle.VehicleType;
					od.Vehicle.RegNumber = vehicle.RegNumber;
					od.Vehicle.ChassiNumber = vehicle.ChassiNumber;
					od.Vehicle.RightHandDrive = vehicle.RightHandDrive;
					od.Vehicle.Manufacturer = vehicle.Manufacturer;
					// Only the model year is sent, as text, matching how CreateOrderInDB reads it
					// back.
					od.Vehicle.ModelYear = vehicle.ModelYear.Year.ToString();

				
					// Frames are read for this detail only, followed by their axles, wheels and
					// tires.
					foreach (CALVENIA.HomeBase.cs.Frame frame in _iDatalayer.Frames.FindFrames(orderDetail.OrderDetailId) )
					{
						Frame f = new Frame();
						f.Id = frame.FrameId;
						f.Adjustment = frame.Adjustment;
						f.FrameNumber = frame.FrameNumber;
						f.Parallelism = frame.Parallelism;

						// Axles are looked up by the id of the frame just copied.
						foreach (CALVENIA.HomeBase.cs.Axle axle in _iDatalayer.Axles.FindAxles(f.Id) )
						{
							Axle a = new Axle();
							a.Id = axle.AxleId;
							a.AxleNumber	= axle.AxleNumber	;		
							a.AxleType		= axle.AxleType		;		
							a.TotalToe		= axle.TotalToe		;		
							a.Toot20Left	= axle.Toot20Left	;		
							a.Toot20Right	= axle.Toot20Right	;		
							a.TootMaxLeft	= axle.TootMaxLeft	;		
							a.TootMaxRight	= axle.TootMaxRight	;		
							a.OutOfSquare	= axle.OutOfSquare	;		
							a.ParallelGroup	= axle.ParallelGroup;		
							a.Ratio			= axle.Ratio		;		
							a.TwinSteer		= axle.TwinSteer	;		
							a.TwinsteerPlay	= axle.TwinsteerPlay;
							a.AxlePlay		= axle.AxlePlay;
							a.Driven = axle.Driven;



							// Each side's wheel is looked up separately. A side with no stored
							// wheel is left unset on the axle.
							CALVENIA.HomeBase.cs.Wheel WheelRight = _iDatalayer.Wheels.FindWheelByAxleAndSide(axle.AxleId,true);
							CALVENIA.HomeBase.cs.Wheel WheelLeft = _iDatalayer.Wheels.FindWheelByAxleAndSide(axle.AxleId,false);
							// Wheel left
							if (WheelLeft != null) 
							{
								CALVENIA.HomeBase.cs.Tire[] tires = _iDatalayer.Tires.FindTires(WheelLeft.WheelId );
								a.LeftWheel = new WheelData();
								a.LeftWheel.Id = WheelLeft.WheelId;
								a.LeftWheel.Toe = WheelLeft.Toe;
								a.LeftWheel.Toe0Turn = WheelLeft.Toe0Turn;
								a.LeftWheel.Toe20LeftTurn = WheelLeft.Toe20LeftTurn;
								a.LeftWheel.Toe20RightTurn = WheelLeft.Toe20RightTurn;
								a.LeftWheel.ToeCentrePoint = WheelLeft.ToeCentrePoint;
								a.LeftWheel.ToeMaxTurn = WheelLeft.ToeMaxTurn;
								a.LeftWheel.Camber = WheelLeft.Camber;
								a.LeftWheel.Camber0Turn = WheelLeft.Camber0Turn;
								a.LeftWheel.Camber20LeftTurn = WheelLeft.Camber20LeftTurn;
								a.LeftWheel.Camber20RightTurn = WheelLeft.Camber20RightTurn;
								a.LeftWheel.CamberMaxTurn = WheelLeft.CamberMaxTurn;
								a.LeftWheel.KPI = WheelLeft.KPI;
								a.LeftWheel.Caster = WheelLeft.Caster;
								a.LeftWheel.FrontDistance = WheelLeft.FrontDistance;
								a.LeftWheel.BackDistance = WheelLeft.BackDistance;
								a.LeftWheel.ToeRTZ = WheelLeft.Toe_RTZ;
								a.LeftWheel.ToeLTZ = WheelLeft.Toe_LTZ;
								a.LeftWheel.TOOTLeft = WheelLeft.TOOTLeft;
								a.LeftWheel.TOOTRight = WheelLeft.TOOTRight;
								a.LeftWheel.MaxTurnRight = WheelLeft.MaxTurnRight;
								a.LeftWheel.MaxTurnLeft = WheelLeft.MaxTurnLeft;
								a.LeftWheel.RimDiameter = WheelLeft.RimDiameter;

								foreach (CALVENIA.HomeBase.cs.Tire tire in tires)
								{
									Tire t = new Tire();
									t.id = tire.TireId;
									t.TireNumber = tire.TireNumber;
									t.Maker = tire.Manufacture;
									t.Model = tire.Model;
									t.Size = tire.Size;
									t.LifeTime = tire.LifeTime;
									t.Pressure = tire.Pressure;
									t.PatternOuter = tire.PatternOuter;
									t.PatternCentre = tire.PatternCenter;
									t.PatternInner = tire.PatternInner;
									t.InbalanceInOvality = tire.BalanceInOvality;
									t.RimDeviation = tire.RimDeviation;
									t.Height = tire.Height;

									a.LeftWheel.Tires.Add(t);
								}
							}
							// Wheel right
							if (WheelRight != null) 
							{
								CALVENIA.HomeBase.cs.Tire[] tires = _iDatalayer.Tires.FindTires(WheelRight.WheelId);
								a.RightWheel = new WheelData();
								a.RightWheel.Id = WheelRight.WheelId;
								a.RightWheel.Toe = WheelRight.Toe;
								a.RightWheel.Toe0Turn = WheelRight.Toe0Turn;
								a.RightWheel.Toe20LeftTurn = WheelRight.Toe20LeftTurn;
								a.RightWheel.Toe20RightTurn = WheelRight.Toe20RightTurn;
								a.RightWheel.ToeCentrePoint = WheelRight.ToeCentrePoint;
								a.RightWheel.ToeMaxTurn = WheelRight.ToeMaxTurn;
								a.RightWheel.Camber = WheelRight.Camber;
								a.RightWheel.Camber0Turn = WheelRight.Camber0Turn;
								a.RightWheel.Camber20LeftTurn = WheelRight.Camber20LeftTurn;
								a.RightWheel.Camber20RightTurn = WheelRight.Camber20RightTurn;
								a.RightWheel.CamberMaxTurn = WheelRight.CamberMaxTurn;
								a.RightWheel.KPI = WheelRight.KPI;
								a.RightWheel.Caster = WheelRight.Caster;
								a.RightWheel.FrontDistance = WheelRight.FrontDistance;
								a.RightWheel.BackDistance = WheelRight.BackDistance;
								a.RightWheel.ToeRTZ = WheelRight.Toe_RTZ;
								a.RightWheel.ToeLTZ = WheelRight.Toe_LTZ;
								a.RightWheel.TOOTLeft = WheelRight.TOOTLeft;
								a.RightWheel.TOOTRight = WheelRight.TOOTRight;
								a.RightWheel.MaxTurnRight = WheelRight.MaxTurnRight;
								a.RightWheel.MaxTurnLeft = WheelRight.MaxTurnLeft;
								a.RightWheel.RimDiameter = WheelRight.RimDiameter;

								foreach (CALVENIA.HomeBase.cs.Tire tire in tires)
								{
									Tire t = new Tire();
									t.id = tire.TireId;
									t.TireNumber = tire.TireNumber;
									t.Maker = tire.Manufacture;
									t.Model = tire.Model;
									t.Size = tire.Size;
									t.LifeTime = tire.LifeTime;
									t.Pressure = tire.Pressure;
									t.PatternOuter = tire.PatternOuter;
									t.PatternCentre = tire.PatternCenter;
									t.PatternInner = tire.PatternInner;
									t.InbalanceInOvality = tire.BalanceInOvality;
									t.RimDeviation = tire.RimDeviation;
									t.Height = tire.Height;
									a.RightWheel.Tires.Add(t);
								}
							}
							// The finished axle is added to the frame, and the frame is added to
							// the vehicle below.
							f.Axles.Add(a);
						}		
						od.Vehicle.Frames.Add(f);
					}
					// An existing sync record for this machine, device, order and detail keeps its
					// cookie. The device can then match the order it already holds.
					CALVENIA.HomeBase.cs.Synchronization syncRow = this._iDatalayer.Synchronizations.FindByDeviceAndOrderAndOrderDetailId(System.Environment.MachineName,_currentDeviceID.ToString(),orderId,orderDetail.OrderDetailId);    
					if (syncRow != null)
					{
						od.Cookie = syncRow.Cockie;
						// The put is sent before the sync record is updated.
						this._streamManager.SendMessage(new TruckAlignerMessagePutOrder(od));
						// The status stays Locked until the order is copied back, so the order drops
						// out of the computer list meanwhile.
						syncRow.Status   = Convert.ToInt32(CALVENIA.HomeBase.cs.SyncStatusType.Locked);
						syncRow.Action   = Convert.ToInt32(CALVENIA.HomeBase.cs.SyncActionType.UpdatedInDevice);
						syncRow.Updated  = System.DateTime.Now;
						syncRow.Result   = 0;
						syncRow.SessionId= this._CurrentSessionID;
						_iDatalayer.Synchronizations.Update(syncRow);
					}
					else
					{
						// A first send creates the sync record with a new cookie and the CreatedInDevice
						// action.
						syncRow = new CALVENIA.HomeBase.cs.Synchronization();
						syncRow.OrderId = orderId;
						syncRow.OrderDetailId = orderDetail.OrderDetailId;
						// A fresh cookie links this detail to the order the device will create.
						syncRow.Cockie = CreateCookie();
						syncRow.Status = Convert.ToInt32(CALVENIA.HomeBase.cs.SyncStatusType.Locked);
						syncRow.Action = Convert.ToInt32(CALVENIA.HomeBase.cs.SyncActionType.CreatedInDevice);
						syncRow.Created = System.DateTime.Now;
						syncRow.Updated = System.DateTime.Now;
						syncRow.PCName = System.Environment.MachineName;
						syncRow.DeviceName = this._currentDeviceID.ToString();
						syncRow.Result = 0;
						syncRow.SessionId = this._CurrentSessionID;
						od.Cookie = syncRow.Cockie;
						this._streamManager.SendMessage(new TruckAlignerMessagePutOrder(od));
						// The record is added after the message is sent.
						_iDatalayer.Synchronizations.Add(syncRow);
					}
				}
			}
		}

		/// <summary>
		/// Creates a unique cookie id.
		/// </summary>
		/// <returns></returns>
		public  int CreateCookie()
		{
			// ToFileTimeUtc is a 64-bit tick count. The cast to int keeps only the low 32 bits,
			// because unchecked is the default context, and Abs makes the result non-negative. If
			// the low bits equal int.MinValue, Math.Abs throws OverflowException.
			return System.Math.Abs((int)DateTime.Now.ToFileTimeUtc());
		}

		/// <summary>
		/// Database order ids waiting to be sent, with the counters for the progress text.
		/// </summary>
		Queue _computerOrderTransferBatchQue = new Queue();
		int _computerOrderBatchTransferTotalCount = 0;
		int _computerOrderbatchTransferCount = 0;
		private void CopyComputerOrdersSelected()
		{			
			if (listViewComputer.SelectedItems.Count > 0)
			{
				// Orders beyond the first 20 selected are left out of this batch.
				int currentCount = 0;
				// The button is disabled until EndComputerBatchTransfer enables it again.
				this.buttonTransferDataFromPCToDevice.Enabled = false;
				System.Windows.Forms.ListView.SelectedListViewItemCollection items = this.listViewComputer.SelectedItems;
				// Ids left from an earlier batch are dropped.
				_computerOrderTransferBatchQue.Clear();
				foreach (ListViewItem item in items)
				{
					if (item.Tag != null)
					{
						_computerOrderTransferBatchQue.Enqueue(Convert.ToInt32(item.Tag));
						currentCount++;
                        if (currentCount >= MAX_ORDERS_FROM_PC_TO_DEVICE)
                        {
                            break;
                        }
					}
				}
				StartComputerBatchTransfer();
			}
		}

		/// <summary>
		/// Orders are sent one at a time. Each PutOrder response, or PutOrder error, moves the
		/// queue on through NextComputerBatchTransfer.
		/// </summary>
		private void StartComputerBatchTransfer()
		{
			LogHide();
			// The total is the number of ids queued when the batch starts.
			_computerOrderBatchTransferTotalCount = _computerOrderTransferBatchQue.Count;
			_computerOrderbatchTransferCount = 0;
			if (_computerOrderBatchTransferTotalCount > 0)
			{
				_computerOrderbatchTransferCount++;
				int orderId = Convert.ToInt32(_computerOrderTransferBatchQue.Dequeue());
				// CopyOrderToDevice sends the first order straight away, and its response drives
				// the next one.
				CopyOrderToDevice(orderId);
				_progress.Update(string.Format("{0} {1}/{2} ",CALVENIA.TAsync.Resources.Strings.TAsyncTransferingOrder,_computerOrderbatchTransferCount,_computerOrderBatchTransferTotalCount),_computerOrderbatchTransferCount,_computerOrderBatchTransferTotalCount);
			}
		}

		/// <summary>
		/// Sends the next queued order, or ends the batch when the queue is empty or the user
		/// aborted.
		/// </summary>
		private void NextComputerBatchTransfer() 
		{
			if (_computerOrderTransferBatchQue.Count > 0 && _userAborted == false)
			{
				int orderId = Convert.ToInt32(_computerOrderTransferBatchQue.Dequeue());
				CopyOrderToDevice(orderId);
				// The counter moves after the send, as in the device batch.
				_computerOrderbatchTransferCount++;
				_progress.Update(string.Format("{0} {1}/{2} ",CALVENIA.TAsync.Resources.Strings.TAsyncTransferingOrder,_computerOrderbatchTransferCount,_computerOrderBatchTransferTotalCount),_computerOrderbatchTransferCount,_computerOrderBatchTransferTotalCount);
			}
			else
			{
				EndComputerBatchTransfer();
			}
		}

		private void EndComputerBatchTransfer() 
		{
			//
			// Send new OrderInfo
			//
			if (_streamManager.Serialport.IsOpen == true)
			{
				// After the last put, the device's order list is requested again to show the new
				// orders.
				_streamManager.SendMessage(new TruckAlignerMessageOrderInfo());
			}
			//
			// Cleanup vars.
			//
			_computerOrderTransferBatchQue.Clear();
			_computerOrderBatchTransferTotalCount = 0;
			_computerOrderbatchTransferCount = 0;
			// The refresh drops orders whose sync record is now Locked.
			UpdateComputerListView();
			// This turns the button back on after CopyComputerOrdersSelected disabled it.
			this.buttonTransferDataFromPCToDevice.Enabled = true;
			_userAborted = false;
            _progress.Complete();
		}

		#endregion

		#region Play Sound

		private delegate void PlaySoundDelegate(string s);

		/// <summary>
		/// Plays a wave resource by name.
		/// </summary>
		private void PlaySound(string s)
		{
			WindowsMultimedia.PlayWaveResource(s);
		}

		#endregion

		#region event handling

		/// <summary>
		/// Select All and Clear All set the selection of every item in the computer list.
		/// </summary>
		private void menuItemSelectAll_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem item in this.listViewComputer.Items)
			{
				item.Selected = true;
			}
		}

		private void menuItemClearAll_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem item in this.listViewComputer.Items)
			{
				item.Selected = false;
			}
		}

		/// <summary>
		/// Copy To Device sends the selected computer orders, up to 20.
		/// </summary>
		private void menuItemCopyDevice_Click(object sender, System.EventArgs e)
		{
			this.CopyComputerOrdersSelected();
		}

		/// <summary>
		/// The device list menu mirrors the computer list menu.
		/// </summary>
		private void menuItemDeviceSelectAll_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem item in this.listViewDevice.Items)
			{
				item.Selected = true;
			}
		}

		private void menuItemDeviceClearAll_Click(object sender, System.EventArgs e)
		{
			foreach (ListViewItem item in this.listViewDevice.Items)
			{
				item.Selected = false;
			}
		}

		private void _progress_ProgressEvent(object sender, ProgressUpdateEventArgs e)
		{
			// The progress dialog is created on the first update and reused until the complete
			// event disposes of it.
			if (_progressDlg == null)
			{
				_progressDlg = new FormSyncProgress();
				// The dialog gets the host and this control, and it is owned by the host's main
				// window, so it stays above that window.
				_progressDlg.Host = _pluginHost;
				_progressDlg.Owner = _pluginHost.MainWindow;
				_progressDlg.SynchronizeControl = this;
				// Show is modeless, so transfers keep running while the dialog is up.
				_progressDlg.Show();
			}
            // The host's progress is updated as well when the host shows one, so both displays stay in step.
            (this.Host as CALVENIA.HomeBase.Interfaces.IProgress)?.Update(this, e.Message, e.Position, e.Total);
		}

		/// <summary>
		/// Closes the progress dialog if one is open, and tells the host's progress, if there is
		/// one, that the work is done.
		/// </summary>
		private void _progress_CompleteEvent(object sender, System.EventArgs e)
		{
			if (_progressDlg != null)
			{
				_progressDlg.Hide();
				_progressDlg.Dispose();
				_progressDlg = null;
				// DoEvents lets the area under the closed dialog repaint at once.
				Application.DoEvents();
			}
            (this.Host as CALVENIA.HomeBase.Interfaces.IProgress)?.Complete(this);
		}
		/// <summary>
		/// The arrow buttons start the same batches as the context menus.
		/// </summary>
		private void buttonTransferDataFromPCToDevice_Click(object sender, System.EventArgs e)
		{
			CopyComputerOrdersSelected();
		}

		private void buttonTransferDataFromDeviceToPC_Click(object sender, System.EventArgs e)
		{
			CopyDeviceOrdersSelected();
		}

		/// <summary>
		/// Both the menu item and the delete button delete the selected device orders.
		/// </summary>
		private void menuItemDeviceListViewDelete_Click(object sender, System.EventArgs e)
		{
			this.DeleteSelectedOrdersFromDevice();
		}

		private void menuItemCopyOrderToPC_Click(object sender, System.EventArgs e)
		{
			this.CopyDeviceOrdersSelected();
		}

		private void buttonDeleteOrder_Click(object sender, System.EventArgs e)
		{
			DeleteSelectedOrdersFromDevice();
		}
		/// <summary>
		/// The start button runs both directions at once.
		/// </summary>
		private void buttonStartTransfer_Click(object sender, System.EventArgs e)
		{
			SynchronizePCAndDevice();
		}
		#endregion


		private void listViewComputer_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// A click on the column already sorted flips the direction. A click on any other
			// column sorts by that column, ascending.
			if (e.Column == _lvwComputerItemComparer.SortColumn)
			{
				// Toggle the sort order
				if (_lvwComputerItemComparer.Order == SortOrder.Ascending)
					_lvwComputerItemComparer.Order = SortOrder.Descending;
				else
					_lvwComputerItemComparer.Order = SortOrder.Ascending;
			}
			else
			{
				// Sort by the clicked column
				_lvwComputerItemComparer.SortColumn = e.Column;
				_lvwComputerItemComparer.Order = SortOrder.Ascending;
			}

			// Sort the items
			this.listViewComputer.Sort();
		}

		/// <summary>
		/// The device list follows the same sort rules as the computer list.
		/// </summary>
		private void listViewDevice_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if (e.Column == _lvwDeviceItemComparer.SortColumn)
			{
				// Toggle the sort order
				if (_lvwDeviceItemComparer.Order == SortOrder.Ascending)
					_lvwDeviceItemComparer.Order = SortOrder.Descending;
				else
					_lvwDeviceItemComparer.Order = SortOrder.Ascending;
			}
			else
			{
				// Sort by the clicked column
				_lvwDeviceItemComparer.SortColumn = e.Column;
				_lvwDeviceItemComparer.Order = SortOrder.Ascending;
			}

			// Sort the items
			this.listViewDevice.Sort();
		}

		private void Synchronize_SizeChanged(object sender, System.EventArgs e)
		{
			// The computer panel takes half of what the middle button strip leaves, and the device
			// panel fills the rest. For example, (1021 - 56) / 2 = 482.
			panelPC.Width =  (ClientRectangle.Width - panelMiddle.Width) / 2;
		}

		private void DeleteSelectedOrdersFromDevice()
		{
			LogHide();
			try
			{
				// The buttons are disabled only while the queue is filled and the first request is
				// sent. Later deletes run from device responses after the finally block has
				// enabled them again.
				this.buttonDeleteOrder.Enabled = false;
				this.menuItemDeviceListViewDelete.Enabled = false;
				System.Windows.Forms.ListView.SelectedListViewItemCollection items = this.listViewDevice.SelectedItems;
				// Clearing the queue drops any delete batch still in progress.
				_deviceDeleteQue.Clear();
				foreach (ListViewItem item in items)
				{
					if (item.Tag != null)
					{
						_deviceDeleteQue.Enqueue(Convert.ToInt32(item.Tag));
					}
				}
				// Only the first delete is sent here.
				StartDeviceDelete();
			}
			finally
			{
				this.buttonDeleteOrder.Enabled = true;
				this.menuItemDeviceListViewDelete.Enabled = true;
			}
		}

		private void StopCommunication()
		{
            // This flag keeps a nested call, for example from a message handled during Sleep, from
            // running the shutdown twice.
            if (working == false)
            {
                working = true;
                this.buttonStartTransfer.Enabled = false;
                LogHide();
                // The device id, session id and version are reset so nothing from the last device
                // carries over.
                _currentDeviceID = 0;
                _CurrentSessionID = 0;
                _currentSoftwareVersion = new Version(0, 0, 0, 0);
                // The device panel's subtitle, which showed the id and version, is emptied.
                this.visualExtender1.GetTitle(panelDevice).SubtitleText = string.Empty;
                _progress.Complete();
                if (_streamManager != null)
                {
                    _streamManager.Stop();
                    // The short pause gives the stream manager's thread time to stop before the
                    // caller goes on.
                    System.Threading.Thread.Sleep(100);
                }
                working = false;
            }
		}

		private bool ValidateSoftwareVersionOfControlUnit(int deviceID,Version version)
		{
			if (deviceID >= 10000 && deviceID <= 11999)
			{
				if ( version >= new Version(2,1,6,0))
				{
					return true;
				}
			}
			else if (deviceID >= 12000)
			{
				if ( version >= new Version(2,1,6,0))
				{
					return true;
				}
			}
			else
			{
				if ( version >= new Version(2,1,6,0))
				{
					return true;
				}
			}
			return false;
		}


        /// <summary>
        /// Delegate used with BeginInvoke to show the version warning after the message handler
        /// returns.
        /// </summary>
        private delegate void ShowDeviceSoftwareVersionWarningMessageHandler();
		private void ShowDeviceSoftwareVersionWarningMessage()
		{
			MessageBox.Show(this,"Please update the software in the TA control unit.","Warning",MessageBoxButtons.OK,MessageBoxIcon.Warning);
		}
		
		/// <summary>
		/// Set by the first order info after each activation when closed orders are
		/// auto-transferred. The Active setter clears it.
		/// </summary>
		private bool _autosyncDone;


		private void listViewComputer_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{			
				//
				// Start the batch transfer from device to Computer.
				//
				
			foreach (string idString in (e.Data.GetData(DataFormats.Text).ToString().Split(',')))
			{
				// Splitting "12,15," gives "12", "15" and an empty last part, which this check
				// skips.
				if (idString != string.Empty)
				{
					// Ids are added to whatever is already queued. StartDeviceBatchTransfer then
					// counts the whole queue as the new batch.
					_deviceOrderTransferBatchQue.Enqueue(Convert.ToInt32(idString));		
				}
			}
			// The drop starts the device-to-computer batch for the dropped device order ids.
			StartDeviceBatchTransfer();			
		}

		private void listViewComputer_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// A drop is refused while the drag started from this same list, since the mouse-down
			// flag is still set for it.
			if (e.Data.GetDataPresent(DataFormats.Text) && _listViewComputerLeftMouseDown == false)
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// True from a mouse-down in the computer list until a mouse-up in either list or a
		/// mouse-down in the device list. It marks the computer list as the drag source.
		/// </summary>
		bool _listViewComputerLeftMouseDown = false;
		private void listViewComputer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Each mouse-down marks only its own list as the drag source. The other list then
			// accepts the drop.
			_listViewDeviceLeftMouseDown = false;
			_listViewComputerLeftMouseDown = true;
		}

		/// <summary>
		/// Both flags are cleared on release, whichever list the drag started in.
		/// </summary>
		private void listViewComputer_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_listViewComputerLeftMouseDown = false;
			_listViewDeviceLeftMouseDown = false;
		}

		/// <summary>
		/// A drag starts on the first move while the button flag is set and the list has tagged
		/// selected items. DoDragDrop blocks until the drop ends.
		/// </summary>
		private void listViewComputer_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (_listViewComputerLeftMouseDown == true)
			{
				string sourceData = GetListViewItemText(this.listViewComputer);
				if (sourceData != string.Empty)
				{
					this.listViewComputer.DoDragDrop(sourceData,DragDropEffects.Copy|DragDropEffects.Move);
				}
			}
		}

		/// <summary>
		/// Builds the drag text from the selected items' order ids, each followed by a comma.
		/// </summary>
		public string GetListViewItemText(System.Windows.Forms.ListView list)
		{
			if (list.SelectedIndices.Count > 0)
			{
				System.Windows.Forms.ListView.SelectedListViewItemCollection items = list.SelectedItems;
				string returnString = string.Empty;
				foreach (ListViewItem item in items)
				{
					if (item.Tag != null)
					{
						// Only item Tags, which are order ids, are sent. For example, two selected
						// orders with ids 12 and 15 give "12,15,".
						returnString += Convert.ToInt32(item.Tag).ToString() + ",";
					}
				}
				return returnString;
			}
			// With nothing selected, the result is empty and no drag starts.
			return string.Empty;
		}

		private void listViewDevice_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{			
			//
			// Start the batch transfer from PC to Device.  Only a few orders a a time.
			//
			int currentCount = 0;
			// This uses the same 20-order cap as the menu path, counting only non-empty ids.
			foreach (string idString in (e.Data.GetData(DataFormats.Text).ToString().Split(',')))
			{
				if (idString != string.Empty)
				{
					// Dropped ids are added after anything already queued.
					_computerOrderTransferBatchQue.Enqueue(Convert.ToInt32(idString));
	                currentCount++;
	                if ( currentCount >= MAX_ORDERS_FROM_PC_TO_DEVICE)
	                {
	                    break;
	                }
				}
			}
			// Starts sending the dropped computer orders to the device.
			StartComputerBatchTransfer();			
		}

		/// <summary>
		/// A drop on the device list is accepted only when the drag did not start there.
		/// </summary>
		private void listViewDevice_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(DataFormats.Text) && _listViewDeviceLeftMouseDown == false)
			{
				e.Effect = DragDropEffects.Copy;
			}
			else
			{
				e.Effect = DragDropEffects.None;
			}
		}

		/// <summary>
		/// Device list counterpart of the computer list's drag-source flag.
		/// </summary>
		bool _listViewDeviceLeftMouseDown = false;
		private void listViewDevice_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_listViewComputerLeftMouseDown = false;
			_listViewDeviceLeftMouseDown = true;
		}

		private void listViewDevice_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (_listViewDeviceLeftMouseDown == true)
			{
				string sourceData =GetListViewItemText(this.listViewDevice);
				if (sourceData != string.Empty)
				{
					this.listViewDevice.DoDragDrop(sourceData,DragDropEffects.Copy|DragDropEffects.Move);
				}
			}
		}

		private void listViewDevice_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_listViewDeviceLeftMouseDown = false;
			_listViewComputerLeftMouseDown = false;
		}

		#region Events when data is received from device
		/// <summary>
		/// Dispatches each message read from the device. Errors are translated and logged and may
		/// advance or end a batch, and responses update the device state, the lists and the running
		/// queues.
		/// </summary>
		private void _streamManager_MessageReceived(object sender, TruckAlignerMessageReceivedEventArgs e)
		{
			// Message types not listed here are ignored.
			switch (e.Message.MessageType)
			{
				case TruckAlignerMessageType.tamUnknown:
					LogAdd("Recived a unknown message: " + e.ToString());LogShow();
					break;
				case TruckAlignerMessageType.tamError:
                    TruckAlignerMessageError _messageError = (TruckAlignerMessageError) e.Message;
					// The numeric error code is read as an error type for the translation below.
					TruckAlignerErrorTypes _errorType = (TruckAlignerErrorTypes)_messageError.ErrorCode;
					// The raw error text is kept unless it is cleared above or replaced by a
					// translated text below.
					string _errorText = _messageError.ErrorMsg;
					// Hack because of corrupt XML
					if (_errorText.IndexOf("XML") > 0 || _errorText.IndexOf("xml") > 0) // XmlException
					{
                        if ( _streamManager.Serialport.IsOpen == true )
                        {
                            _streamManager.ResendMessage();
                        }
						_errorText = "";
					}
					//
					// Message cancelations, some errors are normal.
					//
                    if (_messageError.Message != null)
					{
                        // disconnect error.
						if (_messageError.Message is TruckAlignerMessageDisconnect)
						{
							// We are in a state when perhaps turn off is apropiate.
							this.StopCommunication();
							_progress.Complete();
							// Returning here skips the error text logging below.
							return;
						}
                        // get order error
						else if (_messageError.Message is  TruckAlignerMessageGetOrderByOrderId)
						{
							// A failed get ends the batch. Orders already collected stay in the
							// copy list and are not written by this path.
							EndDeviceBatchTransfer();
						}
                        // set order error
						else if (_messageError.Message is  TruckAlignerMessagePutOrder)
						{
							// A failed put still moves on to the next order, so one bad order does
							// not stall the batch.
							NextComputerBatchTransfer();
						}
                        // set order response error
						else if (_messageError.Message is  TruckAlignerMessagePutOrderResponse)
						{
							// An error on the put response also moves the batch on.
							NextComputerBatchTransfer();
						}
                        // get order error - resend
                        else if (_messageError.Message is TruckAlignerMessageGetOrderByOrderId)
                        {
                            if (_errorText.IndexOf("XML") > 0 || _errorText.IndexOf("xml") > 0) // XmlException
                            {
                                ResendDeviceBatchTransfer();
                                _errorText = "";
                            }
                            else if (NextDeviceBatchTransfer() == false)
                            {
                                this.CopyDeviceOrdersCopyList();
                            }
                        }
						else if (_messageError.Message is TruckAlignerMessageOrderInfo)
						{

							if (_errorText.IndexOf("XML") > 0 || _errorText.IndexOf("xml") > 0)
							{
								if (_streamManager.Serialport.IsOpen == true)
								{
									_streamManager.SendMessage(new TruckAlignerMessageOrderInfo());
								}
								_errorText = "";
							}
							// Progress is closed even when the order info request is resent.
							_progress.Complete();
						}
						else if (_messageError.Message is TruckAlignerMessageDeleteByOrderIdResponse)
						{
							// A failed delete response still moves on to the next delete.
							NextDeviceDelete();
						}
					}
					// Parsed error informations
					switch (_errorType)
					{
						// Errors are logged with the translated text for their code. An OK code
						// keeps any text left from above.
						case TruckAlignerErrorTypes.NoUnitNumber:
							_errorText = CALVENIA.TAsync.Resources.Strings.TAsyncErrorNoUnitNumber;
							break;
						case TruckAlignerErrorTypes.NoValidString:
							_errorText = CALVENIA.TAsync.Resources.Strings.TAsyncErrorNoValidString;
							break;
						case TruckAlignerErrorTypes.Busy:
							_errorText = CALVENIA.TAsync.Resources.Strings.TAsyncErrorBusy;
							break;
						case TruckAlignerErrorTypes.ErrorInData:
							_errorText = CALVENIA.TAsync.Resources.Strings.TAsyncErrorErrorInData;
							break;
						case TruckAlignerErrorTypes.WrongChecksum:
							_errorText = CALVENIA.TAsync.Resources.Strings.TAsyncErrorWrongChecksum;
							break;
						case TruckAlignerErrorTypes.NoMoreOrders:
							_errorText = CALVENIA.TAsync.Resources.Strings.TAsyncErrorNoMoreOrders;
							break;
						case TruckAlignerErrorTypes.OrderNotFound:
                            _errorText = CALVENIA.TAsync.Resources.Strings.TAsyncErrorOrderNotFound;
							// If the device cannot find an order, the order list is requested
							// again so the device list drops stale entries.
							_streamManager.SendMessage(new TruckAlignerMessageOrderInfo());
							break;
						case TruckAlignerErrorTypes.CoockieAlreadyExists:
							_errorText = CALVENIA.TAsync.Resources.Strings.TAsyncErrorCoockieAlreadyExists;
							break;
						case TruckAlignerErrorTypes.OK:
							// No error
							break;
						default:
							// An unrecognized code is logged with a generic translated text.
							_errorText = CALVENIA.TAsync.Resources.Strings.TAsyncErrorUnknown;
							break;
					}

					// Empty or cleared text is not logged, so the log panel stays hidden.
					if (_errorText != null && _errorText.Length > 0)
					{
						LogAdd(_errorText); LogShow();
					}
					break;						
				case TruckAlignerMessageType.tamConnectResponse:// Control unit send a responce on connenct
					TruckAlignerMessageConnectResponse connectResponse = e.Message as TruckAlignerMessageConnectResponse;
					// A new connection drops any device-to-computer batch left over from before.
					// This also re-enables the copy button.
					this._deviceOrderDataCopyList.Clear();
					// EndDeviceBatchTransfer also refreshes the computer list and closes any open
					// progress.
					this.EndDeviceBatchTransfer();
					// The start button is enabled only once a device is connected.
					this.buttonStartTransfer.Enabled = true;

					// The device id is saved before any request, so the version check and the sync
					// records use it.
					_currentDeviceID = connectResponse.DeviceId;
					
					// The version request is sent before order info, so the subtitle shows the
					// version while orders load.
					_streamManager.SendMessage(new TruckAlignerMessageSoftwareVersion());
					_streamManager.SendMessage(new TruckAlignerMessageOrderInfo());
					// The order panels come back as soon as the connection is confirmed.
					HideConnectionAnimation();
					// Progress shows 1 of 1 while data comes in, and the order info response
					// closes it.
					_progress.Update("Receiving data",1,1);
					break;
				case TruckAlignerMessageType.tamDisconnectResponse: 
					// NoAnimation keeps the current image. The order panels are hidden and the
					// animation runs again.
					this.ShowAnimation(AnimationType.NoAnimation);
					break;
				case TruckAlignerMessageType.tamSoftwareVersionResponse:
					TruckAlignerMessageSoftwareVersionResponse softwareVersionResponse = e.Message as TruckAlignerMessageSoftwareVersionResponse;
					_currentSoftwareVersion = softwareVersionResponse.SoftwareVersion ;
					this.visualExtender1.GetTitle(panelDevice).SubtitleText = string.Format(" {0}{1}  {2}{3}",new object[] {CALVENIA.TAsync.Resources.Strings.TAsyncDevice,_currentDeviceID,"Version:",_currentSoftwareVersion});
					// BeginInvoke posts the warning to the UI thread, so this handler returns
					// without waiting for the message box.
					if (!ValidateSoftwareVersionOfControlUnit(_currentDeviceID, _currentSoftwareVersion))
						this.BeginInvoke(new ShowDeviceSoftwareVersionWarningMessageHandler(ShowDeviceSoftwareVersionWarningMessage));
					break;
				case TruckAlignerMessageType.tamPutOrderResponse:
					// Each put response sends the next queued computer order.
					this.NextComputerBatchTransfer();
					break;
				case TruckAlignerMessageType.tamOrderInfoResponse:
					TruckAlignerMessageOrderInfoResponse orderInfo = e.Message as TruckAlignerMessageOrderInfoResponse;
					// The local device table and list are rebuilt from the device's order list.
					this.UpdateDeviceData(orderInfo.OrderData);
					// With auto-transfer set to Closed, the first order info of each
					// activation copies all closed orders to the computer.
					if (this._syncAutoTransferStatus == CALVENIA.HomeBase.Interfaces.SyncAutoTransferStatusType.Closed && _autosyncDone == false)
					{
						_autosyncDone = true;
						CopyDeviceOrdersByStatus(OrderStatusFilterEnum.Closed);
					}
					// Progress is closed after the list update. Any auto-transfer started above
					// opens it again with its own counts.
					_progress.Complete();
					break;
				case TruckAlignerMessageType.tamDeleteByOrderIdResponse:
					TruckAlignerMessageDeleteByOrderIdResponse deleteByOrderIdResponse = e.Message as TruckAlignerMessageDeleteByOrderIdResponse;
					// The answered order is removed from the device list before the next delete is
					// sent.
					this.DeleteOrderInDeviceDataSet(deleteByOrderIdResponse.OrderId); // Delete this order.
					//
					// Delete sync object.
					//
					if (deleteByOrderIdResponse.Cookie != 0)
					{
						// The sync record with the returned cookie is deleted, so a later copy
						// carrying that cookie finds no record and creates a new order.
						CALVENIA.HomeBase.cs.Synchronization syncRow = _iDatalayer.Synchronizations.FindByCookie(deleteByOrderIdResponse.Cookie);
						if (syncRow != null)
						{
                            _iDatalayer.Synchronizations.Delete(syncRow.SynchronizationId);
						}
					}

					this.NextDeviceDelete();
					break;
				case TruckAlignerMessageType.tamGetOrderByOrderIdResponse:
					TruckAlignerMessageGetOrderByOrderIdResponse getOrderById = e.Message as TruckAlignerMessageGetOrderByOrderIdResponse;
					// Orders are collected here and written to the database only after the last
					// one arrives.
					this.AddOrderDataCopyList(getOrderById.OrderData);		
					//
					// Do next transfer.
					//
					if (this.NextDeviceBatchTransfer() == false)
					{
						// Ends the batch transfer.
						CopyDeviceOrdersCopyList();
					}
					break;
				case TruckAlignerMessageType.tamAbortResponse:
					// After an abort from the device, communication stops and the aborted image is
					// shown until the next connection.
					StopCommunication();
					ShowAnimation(AnimationType.Aborted);
					break;
			}
		}
		#endregion
		/// <summary>
		/// A new device status filter rebuilds the device list while the plugin is active.
		/// </summary>
		private void comboBoxDeviceOrderFilter_SelectedValueChanged(object sender, System.EventArgs e)
		{
            if (_isActivated == true)
            {
                this.UpdateDeviceListView();
            }
		}

		/// <summary>
		/// Each keystroke in the device search box refilters the device list while the plugin is
		/// active.
		/// </summary>
		private void textBoxDeviceSearch_TextChanged(object sender, System.EventArgs e)
		{
            if (_isActivated == true)
            {
            	this.UpdateDeviceListView();
            }
		}

		private void _resourceService_LanguageChanged(object sender, System.EventArgs e)
		{
			// The filter names are changed in place, so the combo boxes keep their data source and
			// selection.
			_computerOrderStatusFilters[0].Name = CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatusFilterTypeAll;
			_computerOrderStatusFilters[1].Name = CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatusFilterTypeOpen;
			_computerOrderStatusFilters[2].Name = CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatusFilterTypeInProgress;
			_computerOrderStatusFilters[3].Name = CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatusFilterTypeClosed;
			_deviceOrderStatusFilters[0].Name = CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatusFilterTypeAll;
			_deviceOrderStatusFilters[1].Name = CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatusFilterTypeOpen;
			_deviceOrderStatusFilters[2].Name = CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatusFilterTypeInProgress;
			_deviceOrderStatusFilters[3].Name = CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatusFilterTypeClosed;
			
			// Menu texts are set from the translated resources, replacing the designer texts.
			this.menuItemSelectAll.Text = CALVENIA.TAsync.Resources.Strings.TAsyncMenuItemSelectAll;
			this.menuItemClearAll.Text = CALVENIA.TAsync.Resources.Strings.TAsyncMenuItemClearAll;
			this.menuItemCopyDevice.Text = CALVENIA.TAsync.Resources.Strings.TAsyncMenuItemCopyDevice;
			this.menuItemDeviceSelectAll.Text = CALVENIA.TAsync.Resources.Strings.TAsyncMenuItemDeviceSelectAll;
			this.menuItemDeviceClearAll.Text = CALVENIA.TAsync.Resources.Strings.TAsyncMenuItemDeviceClearAll;
			this.menuItemCopyOrderToPC.Text = CALVENIA.TAsync.Resources.Strings.TAsyncMenuItemCopyOrderToPC;
			this.menuItemDeviceListViewDelete.Text = CALVENIA.TAsync.Resources.Strings.TAsyncMenuItemDeviceListViewDelete;

			// Panel titles and field captions are translated through the visual extender.
			this.visualExtender1.GetTitle(panelPC).TitleText = CALVENIA.TAsync.Resources.Strings.TAsyncComputerTitle;
			this.visualExtender1.GetTitle(panelDevice).TitleText = CALVENIA.TAsync.Resources.Strings.TAsyncDeviceTitle;
			this.visualExtender1.GetCaption(this.comboBoxComputerOrderFilter).Text = CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatus;
			this.visualExtender1.GetCaption(this.textBoxComputerSearch).Text = CALVENIA.TAsync.Resources.Strings.TAsyncSearchFor;
			this.visualExtender1.GetCaption(this.comboBoxDeviceOrderFilter).Text = CALVENIA.TAsync.Resources.Strings.TAsyncOrderStatus;
			this.visualExtender1.GetCaption(this.textBoxDeviceSearch).Text = CALVENIA.TAsync.Resources.Strings.TAsyncSearchFor;

			// The tool tips reuse the menu texts of the matching actions.
			this.toolTip1.SetToolTip(this.buttonTransferDataFromDeviceToPC,CALVENIA.TAsync.Resources.Strings.TAsyncMenuItemCopyOrderToPC);
			this.toolTip1.SetToolTip(this.buttonTransferDataFromPCToDevice,CALVENIA.TAsync.Resources.Strings.TAsyncMenuItemCopyDevice);
			this.toolTip1.SetToolTip(this.buttonDeleteOrder,CALVENIA.TAsync.Resources.Strings.TAsyncMenuItemDeviceListViewDelete);
			// The list columns are rebuilt for the new header texts, and both lists are refilled.
			this.InitializeListViews();
			this.UpdateComputerListView();
			this.UpdateDeviceListView();
		}

		#endregion

        /// <summary>
        /// The explicit interface Name returns the control's Name, which the constructor sets to
        /// "TAsync".
        /// </summary>
        string CALVENIA.HomeBase.Interfaces.IPluginHomeBase.Name
        {
            get { return this.Name; }
        }
	}
}
