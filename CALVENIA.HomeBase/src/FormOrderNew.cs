/*
 * Collects the data for a new order (order number, vehicle, customer, employee, mileage, an
 * optional attached trailer and a comment) and saves it through the shared order subject. On Load,
 * LoadData binds the combos to the subject's dataset tables and selects the default entries, which
 * use id 1. The combo handlers and ControlFocus keep the new-vehicle and new-customer flags and
 * the last typed texts up to date, and Activated restores that typed text after another dialog
 * returns. OK runs IsDataValid and then SaveData, which creates any missing customer, vehicle or
 * trailer rows before adding the order. The _cancelCloseForm flag and the Closing handler keep the
 * form open while validation fails.
 */
namespace CALVENIA.HomeBase   {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Drawing.Drawing2D;
	using System.Resources;
	using CALVENIA.HomeBase.cs.DataSets;
	using CALVENIA.HomeBase.cs;
	using PureComponents.EntrySet.Extenders.ValidationExtender;
	using CALVENIA.HomeBase.Interfaces;
	using CALVENIA.HomeBase.Services;
	using CALVENIA.HomeBase.Data;
	using CALVENIA.HomeBase.Resources;
	using CALVENIA.HomeBase.Controls;
	using CALVENIA.HomeBase.Utils;

	/// <summary>
	/// Summary description for FormOrderNew.
	/// </summary>
	public class FormOrderNew : FormBase, IObserver
	{
		#region Class Member Declarations
		/// <summary>
		/// SaveData fills this with the id of the vehicle the order was saved against. It is public
		/// so it can be read after the dialog closes.
		/// </summary>
		public int VehicleID;
		/// <summary>
		/// SaveData fills this with the trimmed registration text, either typed or taken from the
		/// selected vehicle.
		/// </summary>
		public string RegNumber;
		private System.ComponentModel.IContainer components;
		private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonNewCustomer;
		private DatasetOrderSubject datasetOrderSubject1;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private PureComponents.EntrySet.Extenders.ValidationExtender.ValidationExtender validationExtender1;
		private System.Windows.Forms.Button buttonEmployeeNew;
		private System.Windows.Forms.Button buttonVehicleNew;
		/// <summary>
		/// Built empty by CreateTaskTable in the constructor. LoadData adds one blank row through
		/// AddDefaultRows, and IsDataValid fails if the table has no rows.
		/// </summary>
		private DataTable _tempTaskTable;
		private BindingManagerBase _datagridBindingManager;
		private DataView _modelView = new DataView();
		/// <summary>
		/// LoadData points this view at the VehiclesCriteria table and filters it by status and
		/// configured region. Dispose releases it.
		/// </summary>
		private DataView _vehicleCriteriaDataView = new DataView();
		private VehicleTypeList _vehicleTypeList;

		/// <summary>
		/// True while the customer text does not come from a list selection. TextChanged and
		/// NewItem set it, and SelectedIndexChanged clears it.
		/// </summary>
		private bool _isNewCustomer;
		/// <summary>
		/// True while the vehicle text is a typed registration rather than an existing row.
		/// TextChanged, NewItem and Leave set it; SelectedIndexChanged and Leave clear it when a
		/// matching row is found.
		/// </summary>
		private bool _isNewVehicle;
		/// <summary>
		/// Text of the attach combo, captured on Leave and on selecting index 0. SaveData attaches
		/// a trailer only when this is not empty.
		/// </summary>
		private string newAttachedVehicleRegNr;
		/// <summary>
		/// Stays 0 until the attach combo is left at least once.
		/// </summary>
		private int selectedIndexAttached;
		/// <summary>
		/// Set by IsDataValid when a listed trailer is chosen, so SaveData can reuse the row
		/// instead of looking it up again.
		/// </summary>
		private Vehicle attachedVehicle;

		private IConfigurationService _iconfigurationService;
		/// <summary>
		/// Starts at the order number box. Activated focuses it again, and ControlFocus updates it.
		/// </summary>
		private Control _lastFocusControl = null;
		private Button _lastButton = null;
		private System.Windows.Forms.TextBox textBoxComment;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.ComboBox comboBoxEmployee;
		private System.Windows.Forms.TextBox textBoxVehicleMilage;
		private System.Windows.Forms.TextBox textBoxOrderNumber;
		private CALVENIA.HomeBase.Controls.IntelliCombo intelliComboCustomer;
		private CALVENIA.HomeBase.Controls.IntelliCombo intelliComboVehicle;
		private DatasetOrderSubject.VehiclesRow attachmentVehicle;
		private System.Windows.Forms.ComboBox comboBoxAttachVehicle;
		/// <summary>
		/// While true, FormOrderNew_Closing cancels every close attempt.
		/// </summary>
		private bool _cancelCloseForm;
		/// <summary>
		/// Only the vehicle combo's SelectedIndexChanged and TextChanged handlers check this flag.
		/// The customer handlers run regardless.
		/// </summary>
		private bool _lockAllEvents;
		private int _lastEmployee;
		/// <summary>
		/// The three commanders are connected in FormOrderNew_Load and disconnected in Dispose.
		/// </summary>
		private ButtonCommander _buttonCommanderNewCustomer;
		private ButtonCommander _buttonCommanderEmployeeNew;
		private ButtonCommander _buttonCommandernVehicleNew;
		/// <summary>
		/// Id 1 is the default entry, so a value of 1 here means no real vehicle was picked and the
		/// typed text should be kept.
		/// </summary>
		private int _lastVehicle = 1;
		/// <summary>
		/// Same rule as _lastVehicle: 1 means no real customer was picked.
		/// </summary>
		private int _lastCustomer = 1;
		/// <summary>
		/// Snapshots of the combo texts. ControlFocus and the vehicle handlers write them;
		/// Activated and SaveData read them.
		/// </summary>
		private string _lastVehicleText = "";
		private string _lastCustomerText = "";
		/// <summary>
		/// Compared with fixed plugin names in the vehicle selection handler to decide whether a
		/// trailer can be attached.
		/// </summary>
		private string currentPluginString = string.Empty;
		#endregion

		#region Constructors and Destructor

		/// <summary>
		/// InitializeComponent must run first, because the following lines refer to controls it
		/// creates, such as textBoxOrderNumber.
		/// </summary>
		public FormOrderNew()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Create Temp Table
			_vehicleTypeList = new VehicleTypeList();

			// Set default values function
			_lastFocusControl = this.textBoxOrderNumber;
			_lastButton = null;

			// The task table is only created here. Its default row is added later by LoadData,
			// which runs on Load.
			CreateTaskTable();
			AddTableStyle();

			// Configuration Service
			_iconfigurationService = (IConfigurationService)ServiceManager.Services.Service<IConfigurationService>();
		}

		/// <summary>
		/// Chains to the parameterless constructor so all the setup runs before the owner and
		/// plugin name are stored.
		/// </summary>
		public FormOrderNew(Form owner, string currentPluginString)
			: this()
		{
			this.Owner = owner;
			// The plugin name decides later whether the attach vehicle combo can be used.
			this.currentPluginString = currentPluginString;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed cleanup runs only when disposing is true. base.Dispose below runs in both
			// cases.
			if( disposing )
			{
				// Disconnect the Buttons from the Commands that control them
				Commander.Disconnect(_buttonCommanderNewCustomer);
				Commander.Disconnect(_buttonCommanderEmployeeNew);
				Commander.Disconnect(_buttonCommandernVehicleNew);

				// Clear Control Sources
				intelliComboCustomer.DataBindings.Clear();
				// Bindings and data sources are cleared so the combos no longer reference the
				// order subject's tables, which this form does not dispose.
				intelliComboVehicle.DataBindings.Clear();
				intelliComboCustomer.DataSource = null;
				comboBoxEmployee.DataSource = null;
				intelliComboVehicle.DataSource = null;

				// Clear data views
				if (_modelView != null) { _modelView.Dispose(); }
				if (_vehicleCriteriaDataView != null) { _vehicleCriteriaDataView.Dispose(); }
				if (_vehicleTypeList != null) { _vehicleTypeList.Dispose(); }

				if (components != null) { components.Dispose(); }

				// Detach from the order subject, so the closed form is not kept and called.
				_orderSubject.SelectedVehicleChanged -= new OrderSubject.SelectedVehicleEventHandler(_orderSubject_SelectedVehicleChanged);
				_orderSubject.SelectedCustomerChanged -= new OrderSubject.SelectedCustomerEventHandler(_orderSubject_SelectedCustomerChanged);
			}

			// Base disposal runs last, after the form's own references are released.
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds1 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Captions captions1 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
			PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption1 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption2 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink2 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink3 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption4 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink4 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow7 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.ValidationExtender.Validator validator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.Validator();
			PureComponents.EntrySet.Extenders.ValidationExtender.CompareValidator compareValidator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.CompareValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.ConditionValidator conditionValidator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.ConditionValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.DataTypeValidator dataTypeValidator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.DataTypeValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.ExpressionValidator expressionValidator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.ExpressionValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.LengthValidator lengthValidator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.LengthValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.ListValidator listValidator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.ListValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.RangeValidator rangeValidator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.RangeValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.RequiredValidator requiredValidator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.RequiredValidator();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle22 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle23 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle24 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink5 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow8 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption6 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle25 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle26 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle27 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle28 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink6 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow9 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption7 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle29 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle30 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle31 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle32 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink7 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign7 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow10 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption8 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle33 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle34 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle35 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle36 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink8 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign8 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow11 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption9 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle37 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle38 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle39 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle40 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink9 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign9 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow12 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.ValidationExtender.Validator validator2 = new PureComponents.EntrySet.Extenders.ValidationExtender.Validator();
			PureComponents.EntrySet.Extenders.ValidationExtender.CompareValidator compareValidator2 = new PureComponents.EntrySet.Extenders.ValidationExtender.CompareValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.ConditionValidator conditionValidator2 = new PureComponents.EntrySet.Extenders.ValidationExtender.ConditionValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.DataTypeValidator dataTypeValidator2 = new PureComponents.EntrySet.Extenders.ValidationExtender.DataTypeValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.ExpressionValidator expressionValidator2 = new PureComponents.EntrySet.Extenders.ValidationExtender.ExpressionValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.LengthValidator lengthValidator2 = new PureComponents.EntrySet.Extenders.ValidationExtender.LengthValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.ListValidator listValidator2 = new PureComponents.EntrySet.Extenders.ValidationExtender.ListValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.RangeValidator rangeValidator2 = new PureComponents.EntrySet.Extenders.ValidationExtender.RangeValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.RequiredValidator requiredValidator2 = new PureComponents.EntrySet.Extenders.ValidationExtender.RequiredValidator();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption10 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle41 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle42 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle43 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle44 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Flag flag1 = new PureComponents.EntrySet.Extenders.VisualExtender.Flag();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink10 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign10 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow13 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.ValidationExtender.Validator validator3 = new PureComponents.EntrySet.Extenders.ValidationExtender.Validator();
			PureComponents.EntrySet.Extenders.ValidationExtender.CompareValidator compareValidator3 = new PureComponents.EntrySet.Extenders.ValidationExtender.CompareValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.ConditionValidator conditionValidator3 = new PureComponents.EntrySet.Extenders.ValidationExtender.ConditionValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.DataTypeValidator dataTypeValidator3 = new PureComponents.EntrySet.Extenders.ValidationExtender.DataTypeValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.ExpressionValidator expressionValidator3 = new PureComponents.EntrySet.Extenders.ValidationExtender.ExpressionValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.LengthValidator lengthValidator3 = new PureComponents.EntrySet.Extenders.ValidationExtender.LengthValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.ListValidator listValidator3 = new PureComponents.EntrySet.Extenders.ValidationExtender.ListValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.RangeValidator rangeValidator3 = new PureComponents.EntrySet.Extenders.ValidationExtender.RangeValidator();
			PureComponents.EntrySet.Extenders.ValidationExtender.RequiredValidator requiredValidator3 = new PureComponents.EntrySet.Extenders.ValidationExtender.RequiredValidator();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption11 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle45 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle46 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle47 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle48 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Flag flag2 = new PureComponents.EntrySet.Extenders.VisualExtender.Flag();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink11 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign11 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow14 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.ValidationExtender.ErrorMode errorMode1 = new PureComponents.EntrySet.Extenders.ValidationExtender.ErrorMode();
			PureComponents.EntrySet.Extenders.ValidationExtender.ErrorModeStyle errorModeStyle1 = new PureComponents.EntrySet.Extenders.ValidationExtender.ErrorModeStyle();
			PureComponents.EntrySet.Extenders.ValidationExtender.ErrorProvider errorProvider2 = new PureComponents.EntrySet.Extenders.ValidationExtender.ErrorProvider();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOrderNew));
			PureComponents.EntrySet.Extenders.ValidationExtender.GlobalErrorTexts globalErrorTexts1 = new PureComponents.EntrySet.Extenders.ValidationExtender.GlobalErrorTexts();
			PureComponents.EntrySet.Extenders.ValidationExtender.RegionalSettings regionalSettings1 = new PureComponents.EntrySet.Extenders.ValidationExtender.RegionalSettings();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background2 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption12 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle49 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle50 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle51 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle52 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink12 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign12 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow15 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Title title2 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
			this.panel3 = new System.Windows.Forms.Panel();
			this.buttonVehicleNew = new System.Windows.Forms.Button();
			this.buttonEmployeeNew = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonNewCustomer = new System.Windows.Forms.Button();
			this.textBoxComment = new System.Windows.Forms.TextBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.comboBoxAttachVehicle = new System.Windows.Forms.ComboBox();
			this.comboBoxEmployee = new System.Windows.Forms.ComboBox();
			this.textBoxVehicleMilage = new System.Windows.Forms.TextBox();
			this.textBoxOrderNumber = new System.Windows.Forms.TextBox();
			this.intelliComboCustomer = new CALVENIA.HomeBase.Controls.IntelliCombo();
			this.intelliComboVehicle = new CALVENIA.HomeBase.Controls.IntelliCombo();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.validationExtender1 = new PureComponents.EntrySet.Extenders.ValidationExtender.ValidationExtender(this.components);
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.validationExtender1)).BeginInit();
			this.SuspendLayout();
			// 
			// visualExtender1
			// 
			backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
			backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
			backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
			backgroundStyle1.ImageStyle = imageStyle1;
			watermarkStyle1.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle1.WatermarkStyle = watermarkStyle1;
			backgrounds1.Style = backgroundStyle1;
			backgrounds1.Visible = true;
			this.visualExtender1.Backgrounds = backgrounds1;
			captionStyle1.DefaultStyle = captionControlStyle1;
			captionStyle1.DisabledStyle = captionControlStyle2;
			captionStyle1.FocusStyle = captionControlStyle3;
			captionStyle1.HoverStyle = captionControlStyle4;
			captions1.Style = captionStyle1;
			captions1.VisibleCaption = true;
			captions1.VisibleShape = true;
			this.visualExtender1.Captions = captions1;
			this.visualExtender1.HostingForm = this;
			hyperlinks1.Style = hyperlinkStyle1;
			hyperlinks1.Visible = true;
			this.visualExtender1.Hyperlinks = hyperlinks1;
			requiredSigns1.Style = requiredSignStyle1;
			requiredSigns1.Visible = true;
			this.visualExtender1.RequiredSigns = requiredSigns1;
			shadow1.Visible = true;
			this.visualExtender1.Shadows = shadow1;
			theme1.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
			theme1.Brightness = 0;
			theme1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			theme1.SelectionColor = System.Drawing.Color.FromArgb(255, 192, 111);
			this.visualExtender1.Theme = theme1;
			titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle1.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
			titleStyle1.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
			titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
			titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
			titleStyle1.TitleColor = System.Drawing.Color.White;
			titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
			titleStrip1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
			titleStrip1.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
			titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
			titleStrip1.Size = 5;
			titleStyle1.TitleStrip = titleStrip1;
			titles1.Style = titleStyle1;
			titles1.Visible = true;
			this.visualExtender1.Titles = titles1;
			this.visualExtender1.FlagClicked += new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender.FlagClickedEventHandler(this.visualExtender1_FlagClicked);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.Transparent;
			this.panel3.Controls.Add(this.buttonVehicleNew);
			this.panel3.Controls.Add(this.buttonEmployeeNew);
			this.panel3.Controls.Add(this.buttonCancel);
			this.panel3.Controls.Add(this.buttonOK);
			this.panel3.Controls.Add(this.buttonNewCustomer);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 513);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(1015, 72);
			this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
			this.panel3.TabIndex = 1;
			this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
			// 
			// buttonVehicleNew
			// 
			this.buttonVehicleNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonVehicleNew.BackColor = System.Drawing.SystemColors.Control;
			caption1.Description = "";
			captionStyle2.DefaultStyle = captionControlStyle5;
			captionStyle2.DisabledStyle = captionControlStyle6;
			captionStyle2.FocusStyle = captionControlStyle7;
			captionStyle2.HoverStyle = captionControlStyle8;
			caption1.Style = captionStyle2;
			caption1.Text = "Caption";
			caption1.Underline = false;
			caption1.VisibleCaption = false;
			caption1.VisibleShape = false;
			this.visualExtender1.SetCaption(this.buttonVehicleNew, caption1);
			this.buttonVehicleNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonVehicleNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			hyperlink1.Style = hyperlinkStyle2;
			hyperlink1.Value = "fgrgr";
			hyperlink1.Visible = true;
			this.visualExtender1.SetHyperlink(this.buttonVehicleNew, hyperlink1);
			this.buttonVehicleNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonVehicleNew.Image")));
			this.buttonVehicleNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonVehicleNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonVehicleNew.Location = new System.Drawing.Point(234, 11);
			this.buttonVehicleNew.Name = "buttonVehicleNew";
			requiredSign1.Style = requiredSignStyle2;
			requiredSign1.Visible = false;
			this.visualExtender1.SetRequiredSign(this.buttonVehicleNew, requiredSign1);
			shadow2.Visible = true;
			this.visualExtender1.SetShadow(this.buttonVehicleNew, shadow2);
			this.buttonVehicleNew.Size = new System.Drawing.Size(239, 56);
			this.visualExtender1.SetStyleSource(this.buttonVehicleNew, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.buttonVehicleNew.TabIndex = 4;
			this.buttonVehicleNew.Text = "New Vehicle";
			this.buttonVehicleNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonVehicleNew.UseVisualStyleBackColor = false;
			this.buttonVehicleNew.Enter += new System.EventHandler(this.ControlFocus);
			// 
			// buttonEmployeeNew
			// 
			this.buttonEmployeeNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonEmployeeNew.BackColor = System.Drawing.SystemColors.Control;
			caption2.Description = "";
			captionStyle3.DefaultStyle = captionControlStyle9;
			captionStyle3.DisabledStyle = captionControlStyle10;
			captionStyle3.FocusStyle = captionControlStyle11;
			captionStyle3.HoverStyle = captionControlStyle12;
			caption2.Style = captionStyle3;
			caption2.Text = "Caption";
			caption2.Underline = false;
			caption2.VisibleCaption = false;
			caption2.VisibleShape = false;
			this.visualExtender1.SetCaption(this.buttonEmployeeNew, caption2);
			this.buttonEmployeeNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonEmployeeNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			hyperlink2.Style = hyperlinkStyle3;
			hyperlink2.Value = "fgrgr";
			hyperlink2.Visible = true;
			this.visualExtender1.SetHyperlink(this.buttonEmployeeNew, hyperlink2);
			this.buttonEmployeeNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonEmployeeNew.Image")));
			this.buttonEmployeeNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonEmployeeNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonEmployeeNew.Location = new System.Drawing.Point(479, 11);
			this.buttonEmployeeNew.Name = "buttonEmployeeNew";
			requiredSign2.Style = requiredSignStyle3;
			requiredSign2.Visible = false;
			this.visualExtender1.SetRequiredSign(this.buttonEmployeeNew, requiredSign2);
			shadow3.Visible = true;
			this.visualExtender1.SetShadow(this.buttonEmployeeNew, shadow3);
			this.buttonEmployeeNew.Size = new System.Drawing.Size(227, 56);
			this.visualExtender1.SetStyleSource(this.buttonEmployeeNew, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.buttonEmployeeNew.TabIndex = 5;
			this.buttonEmployeeNew.Text = "New Employee";
			this.buttonEmployeeNew.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonEmployeeNew.UseVisualStyleBackColor = false;
			this.buttonEmployeeNew.Enter += new System.EventHandler(this.ControlFocus);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(906, 11);
			this.buttonCancel.Name = "buttonCancel";
			shadow4.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow4.Visible = true;
			this.visualExtender1.SetShadow(this.buttonCancel, shadow4);
			this.buttonCancel.Size = new System.Drawing.Size(100, 56);
			this.visualExtender1.SetStyleSource(this.buttonCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(787, 10);
			this.buttonOK.Name = "buttonOK";
			shadow5.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow5.Visible = true;
			this.visualExtender1.SetShadow(this.buttonOK, shadow5);
			this.buttonOK.Size = new System.Drawing.Size(113, 56);
			this.visualExtender1.SetStyleSource(this.buttonOK, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonNewCustomer
			// 
			this.buttonNewCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonNewCustomer.BackColor = System.Drawing.SystemColors.Control;
			caption3.Description = "";
			captionStyle4.DefaultStyle = captionControlStyle13;
			captionStyle4.DisabledStyle = captionControlStyle14;
			captionStyle4.FocusStyle = captionControlStyle15;
			captionStyle4.HoverStyle = captionControlStyle16;
			caption3.Style = captionStyle4;
			caption3.Text = "Caption";
			caption3.Underline = false;
			caption3.VisibleCaption = false;
			caption3.VisibleShape = false;
			this.visualExtender1.SetCaption(this.buttonNewCustomer, caption3);
			this.buttonNewCustomer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonNewCustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			hyperlink3.Style = hyperlinkStyle4;
			hyperlink3.Value = "fgrgr";
			hyperlink3.Visible = true;
			this.visualExtender1.SetHyperlink(this.buttonNewCustomer, hyperlink3);
			this.buttonNewCustomer.Image = ((System.Drawing.Image)(resources.GetObject("buttonNewCustomer.Image")));
			this.buttonNewCustomer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonNewCustomer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonNewCustomer.Location = new System.Drawing.Point(7, 11);
			this.buttonNewCustomer.Name = "buttonNewCustomer";
			requiredSign3.Style = requiredSignStyle4;
			requiredSign3.Visible = false;
			this.visualExtender1.SetRequiredSign(this.buttonNewCustomer, requiredSign3);
			shadow6.Visible = true;
			this.visualExtender1.SetShadow(this.buttonNewCustomer, shadow6);
			this.buttonNewCustomer.Size = new System.Drawing.Size(221, 55);
			this.visualExtender1.SetStyleSource(this.buttonNewCustomer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.buttonNewCustomer.TabIndex = 2;
			this.buttonNewCustomer.Text = "New Customer";
			this.buttonNewCustomer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.buttonNewCustomer.UseVisualStyleBackColor = false;
			this.buttonNewCustomer.Enter += new System.EventHandler(this.ControlFocus);
			// 
			// textBoxComment
			// 
			this.textBoxComment.Anchor = System.Windows.Forms.AnchorStyles.None;
			caption4.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption4.Description = "";
			captionControlStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionStyle5.DefaultStyle = captionControlStyle17;
			captionControlStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionStyle5.DisabledStyle = captionControlStyle18;
			captionControlStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionStyle5.FocusStyle = captionControlStyle19;
			captionControlStyle20.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionStyle5.HoverStyle = captionControlStyle20;
			caption4.Style = captionStyle5;
			caption4.Text = "Order Comment:";
			caption4.Underline = false;
			caption4.VisibleCaption = true;
			caption4.VisibleShape = true;
			this.visualExtender1.SetCaption(this.textBoxComment, caption4);
			this.textBoxComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			hyperlink4.Style = hyperlinkStyle5;
			hyperlink4.Visible = false;
			this.visualExtender1.SetHyperlink(this.textBoxComment, hyperlink4);
			this.textBoxComment.Location = new System.Drawing.Point(14, 382);
			this.textBoxComment.Multiline = true;
			this.textBoxComment.Name = "textBoxComment";
			requiredSign4.Style = requiredSignStyle5;
			requiredSign4.Visible = false;
			this.visualExtender1.SetRequiredSign(this.textBoxComment, requiredSign4);
			shadow7.Visible = true;
			this.visualExtender1.SetShadow(this.textBoxComment, shadow7);
			this.textBoxComment.Size = new System.Drawing.Size(975, 127);
			this.visualExtender1.SetStyleSource(this.textBoxComment, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.textBoxComment.TabIndex = 3;
			validator1.Compare = compareValidator1;
			conditionValidator1.ConditionExpression = "";
			validator1.Condition = conditionValidator1;
			validator1.DataType = dataTypeValidator1;
			validator1.Expression = expressionValidator1;
			lengthValidator1.Enabled = true;
			lengthValidator1.ErrorText = "Text is to long";
			lengthValidator1.MaxLength = 1000;
			validator1.Length = lengthValidator1;
			validator1.List = listValidator1;
			validator1.Range = rangeValidator1;
			validator1.Required = requiredValidator1;
			this.validationExtender1.SetValidator(this.textBoxComment, validator1);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.LightSteelBlue;
			backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
			backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(174, 202, 254);
			backgroundStyle2.ImageStyle = imageStyle2;
			watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle2.WatermarkStyle = watermarkStyle2;
			background1.Style = backgroundStyle2;
			background1.Visible = true;
			this.visualExtender1.SetBackground(this.panel4, background1);
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			caption5.Description = "";
			captionControlStyle21.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			captionControlStyle21.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle21.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle6.DefaultStyle = captionControlStyle21;
			captionControlStyle22.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle22.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle6.DisabledStyle = captionControlStyle22;
			captionControlStyle23.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle23.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle6.FocusStyle = captionControlStyle23;
			captionControlStyle24.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle24.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle6.HoverStyle = captionControlStyle24;
			caption5.Style = captionStyle6;
			caption5.Text = "Caption";
			caption5.Underline = false;
			caption5.VisibleCaption = false;
			caption5.VisibleShape = false;
			this.visualExtender1.SetCaption(this.panel4, caption5);
			this.panel4.Controls.Add(this.comboBoxAttachVehicle);
			this.panel4.Controls.Add(this.comboBoxEmployee);
			this.panel4.Controls.Add(this.textBoxVehicleMilage);
			this.panel4.Controls.Add(this.textBoxOrderNumber);
			this.panel4.Controls.Add(this.intelliComboCustomer);
			this.panel4.Controls.Add(this.intelliComboVehicle);
			hyperlinkStyle6.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle6.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink5.Style = hyperlinkStyle6;
			hyperlink5.Visible = false;
			this.visualExtender1.SetHyperlink(this.panel4, hyperlink5);
			this.panel4.Location = new System.Drawing.Point(11, 81);
			this.panel4.Name = "panel4";
			requiredSignStyle6.Color = System.Drawing.Color.FromArgb(255, 0, 0);
			requiredSign5.Style = requiredSignStyle6;
			requiredSign5.Visible = false;
			this.visualExtender1.SetRequiredSign(this.panel4, requiredSign5);
			shadow8.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow8.Visible = true;
			this.visualExtender1.SetShadow(this.panel4, shadow8);
			this.panel4.Size = new System.Drawing.Size(986, 268);
			this.visualExtender1.SetStyleSource(this.panel4, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.panel4.TabIndex = 2;
			this.panel4.TabStop = true;
			title1.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
			titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle2.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
			titleStyle2.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
			titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.Texture;
			titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
			titleStyle2.TitleColor = System.Drawing.Color.FromArgb(255, 255, 255);
			titleStyle2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
			titleStrip2.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
			titleStrip2.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			titleStrip2.Size = 2;
			titleStyle2.TitleStrip = titleStrip2;
			title1.Style = titleStyle2;
			title1.SubtitleText = "Subtitle text / description";
			title1.TitleText = "Order information";
			title1.VisibleTitle = true;
			title1.VisibleTitleStrip = true;
			this.visualExtender1.SetTitle(this.panel4, title1);
			// 
			// comboBoxAttachVehicle
			// 
			caption6.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption6.Description = "";
			captionControlStyle25.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			captionControlStyle25.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionStyle7.DefaultStyle = captionControlStyle25;
			captionControlStyle26.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			captionControlStyle26.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			captionStyle7.DisabledStyle = captionControlStyle26;
			captionControlStyle27.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			captionControlStyle27.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			captionStyle7.FocusStyle = captionControlStyle27;
			captionControlStyle28.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			captionControlStyle28.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
			captionStyle7.HoverStyle = captionControlStyle28;
			caption6.Style = captionStyle7;
			caption6.Text = "Attach vehicle:";
			caption6.Underline = false;
			caption6.VisibleCaption = true;
			caption6.VisibleShape = true;
			this.visualExtender1.SetCaption(this.comboBoxAttachVehicle, caption6);
			this.comboBoxAttachVehicle.Cursor = System.Windows.Forms.Cursors.Default;
			this.comboBoxAttachVehicle.Enabled = false;
			this.comboBoxAttachVehicle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.comboBoxAttachVehicle.FormattingEnabled = true;
			hyperlink6.Style = hyperlinkStyle7;
			hyperlink6.Visible = false;
			this.visualExtender1.SetHyperlink(this.comboBoxAttachVehicle, hyperlink6);
			this.comboBoxAttachVehicle.Location = new System.Drawing.Point(593, 223);
			this.comboBoxAttachVehicle.Name = "comboBoxAttachVehicle";
			requiredSign6.Style = requiredSignStyle7;
			requiredSign6.Visible = false;
			this.visualExtender1.SetRequiredSign(this.comboBoxAttachVehicle, requiredSign6);
			shadow9.Visible = false;
			this.visualExtender1.SetShadow(this.comboBoxAttachVehicle, shadow9);
			this.comboBoxAttachVehicle.Size = new System.Drawing.Size(368, 32);
			this.visualExtender1.SetStyleSource(this.comboBoxAttachVehicle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.comboBoxAttachVehicle.TabIndex = 6;
			this.comboBoxAttachVehicle.SelectedIndexChanged += new System.EventHandler(this.comboBoxAttachVehicle_SelectedIndexChanged);
			this.comboBoxAttachVehicle.Leave += new System.EventHandler(this.comboBoxAttachVehicle_Leave);
			// 
			// comboBoxEmployee
			// 
			caption7.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption7.Description = "";
			captionControlStyle29.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
			captionControlStyle29.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			captionControlStyle29.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle29.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle29.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle8.DefaultStyle = captionControlStyle29;
			captionControlStyle30.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle30.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle30.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle8.DisabledStyle = captionControlStyle30;
			captionControlStyle31.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionControlStyle31.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			captionControlStyle31.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle31.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle31.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle8.FocusStyle = captionControlStyle31;
			captionControlStyle32.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle32.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle32.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle8.HoverStyle = captionControlStyle32;
			caption7.Style = captionStyle8;
			caption7.Text = "Employee:";
			caption7.Underline = false;
			caption7.VisibleCaption = true;
			caption7.VisibleShape = true;
			this.visualExtender1.SetCaption(this.comboBoxEmployee, caption7);
			this.comboBoxEmployee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxEmployee.DropDownWidth = 107;
			this.comboBoxEmployee.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			hyperlinkStyle8.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle8.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink7.Style = hyperlinkStyle8;
			hyperlink7.Visible = false;
			this.visualExtender1.SetHyperlink(this.comboBoxEmployee, hyperlink7);
			this.comboBoxEmployee.ItemHeight = 24;
			this.comboBoxEmployee.Location = new System.Drawing.Point(593, 148);
			this.comboBoxEmployee.Name = "comboBoxEmployee";
			requiredSignStyle8.Color = System.Drawing.Color.FromArgb(255, 0, 0);
			requiredSign7.Style = requiredSignStyle8;
			requiredSign7.Visible = false;
			this.visualExtender1.SetRequiredSign(this.comboBoxEmployee, requiredSign7);
			shadow10.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow10.Visible = false;
			this.visualExtender1.SetShadow(this.comboBoxEmployee, shadow10);
			this.comboBoxEmployee.Size = new System.Drawing.Size(368, 32);
			this.visualExtender1.SetStyleSource(this.comboBoxEmployee, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.comboBoxEmployee.TabIndex = 4;
			// 
			// textBoxVehicleMilage
			// 
			caption8.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption8.Description = "";
			captionControlStyle33.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
			captionControlStyle33.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			captionControlStyle33.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle33.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle33.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle9.DefaultStyle = captionControlStyle33;
			captionControlStyle34.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle34.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle34.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle9.DisabledStyle = captionControlStyle34;
			captionControlStyle35.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionControlStyle35.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			captionControlStyle35.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle35.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle35.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle9.FocusStyle = captionControlStyle35;
			captionControlStyle36.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle36.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle36.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle9.HoverStyle = captionControlStyle36;
			caption8.Style = captionStyle9;
			caption8.Text = "Mileage:";
			caption8.Underline = false;
			caption8.VisibleCaption = true;
			caption8.VisibleShape = true;
			this.visualExtender1.SetCaption(this.textBoxVehicleMilage, caption8);
			this.textBoxVehicleMilage.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			hyperlinkStyle9.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle9.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink8.Style = hyperlinkStyle9;
			hyperlink8.Visible = false;
			this.visualExtender1.SetHyperlink(this.textBoxVehicleMilage, hyperlink8);
			this.textBoxVehicleMilage.Location = new System.Drawing.Point(593, 75);
			this.textBoxVehicleMilage.Name = "textBoxVehicleMilage";
			requiredSignStyle9.Color = System.Drawing.Color.FromArgb(255, 0, 0);
			requiredSign8.Style = requiredSignStyle9;
			requiredSign8.Visible = false;
			this.visualExtender1.SetRequiredSign(this.textBoxVehicleMilage, requiredSign8);
			shadow11.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow11.Visible = false;
			this.visualExtender1.SetShadow(this.textBoxVehicleMilage, shadow11);
			this.textBoxVehicleMilage.Size = new System.Drawing.Size(368, 29);
			this.visualExtender1.SetStyleSource(this.textBoxVehicleMilage, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.textBoxVehicleMilage.TabIndex = 3;
			// 
			// textBoxOrderNumber
			// 
			caption9.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption9.Description = "";
			captionControlStyle37.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
			captionControlStyle37.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			captionControlStyle37.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle37.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle37.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle10.DefaultStyle = captionControlStyle37;
			captionControlStyle38.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle38.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle38.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle10.DisabledStyle = captionControlStyle38;
			captionControlStyle39.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionControlStyle39.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			captionControlStyle39.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle39.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle39.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle10.FocusStyle = captionControlStyle39;
			captionControlStyle40.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle40.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle40.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle10.HoverStyle = captionControlStyle40;
			caption9.Style = captionStyle10;
			caption9.Text = "Order Number:";
			caption9.Underline = false;
			caption9.VisibleCaption = true;
			caption9.VisibleShape = true;
			this.visualExtender1.SetCaption(this.textBoxOrderNumber, caption9);
			this.textBoxOrderNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			hyperlinkStyle10.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle10.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink9.Style = hyperlinkStyle10;
			hyperlink9.Visible = false;
			this.visualExtender1.SetHyperlink(this.textBoxOrderNumber, hyperlink9);
			this.textBoxOrderNumber.Location = new System.Drawing.Point(48, 75);
			this.textBoxOrderNumber.Name = "textBoxOrderNumber";
			requiredSignStyle10.Color = System.Drawing.SystemColors.ControlText;
			requiredSignStyle10.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.LeftTop;
			requiredSignStyle10.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Hexa;
			requiredSign9.Style = requiredSignStyle10;
			requiredSign9.Visible = true;
			this.visualExtender1.SetRequiredSign(this.textBoxOrderNumber, requiredSign9);
			shadow12.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow12.Visible = false;
			this.visualExtender1.SetShadow(this.textBoxOrderNumber, shadow12);
			this.textBoxOrderNumber.Size = new System.Drawing.Size(485, 31);
			this.visualExtender1.SetStyleSource(this.textBoxOrderNumber, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.textBoxOrderNumber.TabIndex = 0;
			validator2.Compare = compareValidator2;
			conditionValidator2.ConditionExpression = "";
			validator2.Condition = conditionValidator2;
			validator2.DataType = dataTypeValidator2;
			validator2.Expression = expressionValidator2;
			lengthValidator2.Enabled = true;
			lengthValidator2.MaxLength = 40;
			lengthValidator2.MinLength = 1;
			validator2.Length = lengthValidator2;
			validator2.List = listValidator2;
			validator2.Range = rangeValidator2;
			requiredValidator2.ErrorText = "The order number is required";
			requiredValidator2.IsRequired = true;
			validator2.Required = requiredValidator2;
			this.validationExtender1.SetValidator(this.textBoxOrderNumber, validator2);
			// 
			// intelliComboCustomer
			// 
			this.intelliComboCustomer.AlwaysUpperCase = false;
			caption10.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption10.Description = "";
			captionControlStyle41.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
			captionControlStyle41.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			captionControlStyle41.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle41.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle41.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle11.DefaultStyle = captionControlStyle41;
			captionControlStyle42.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle42.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle42.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle11.DisabledStyle = captionControlStyle42;
			captionControlStyle43.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionControlStyle43.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			captionControlStyle43.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle43.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle43.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle11.FocusStyle = captionControlStyle43;
			captionControlStyle44.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle44.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle44.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle11.HoverStyle = captionControlStyle44;
			caption10.Style = captionStyle11;
			caption10.Text = "Customer:";
			caption10.Underline = false;
			caption10.VisibleCaption = true;
			caption10.VisibleShape = true;
			this.visualExtender1.SetCaption(this.intelliComboCustomer, caption10);
			flag1.Color = System.Drawing.Color.FromArgb(255, 255, 225);
			flag1.Data = null;
			flag1.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.RightBottom;
			flag1.Shape = PureComponents.EntrySet.Extenders.VisualExtender.FlagShape.Q1;
			flag1.Visible = true;
			this.visualExtender1.SetFlag(this.intelliComboCustomer, flag1);
			this.intelliComboCustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			hyperlinkStyle11.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle11.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink10.Style = hyperlinkStyle11;
			hyperlink10.Visible = false;
			this.visualExtender1.SetHyperlink(this.intelliComboCustomer, hyperlink10);
			this.intelliComboCustomer.IntelliActivated = true;
			this.intelliComboCustomer.ItemHeight = 24;
			this.intelliComboCustomer.Location = new System.Drawing.Point(48, 223);
			this.intelliComboCustomer.Name = "intelliComboCustomer";
			requiredSignStyle11.Color = System.Drawing.Color.FromArgb(255, 0, 0);
			requiredSign10.Style = requiredSignStyle11;
			requiredSign10.Visible = false;
			this.visualExtender1.SetRequiredSign(this.intelliComboCustomer, requiredSign10);
			shadow13.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow13.Visible = false;
			this.visualExtender1.SetShadow(this.intelliComboCustomer, shadow13);
			this.intelliComboCustomer.Size = new System.Drawing.Size(476, 32);
			this.visualExtender1.SetStyleSource(this.intelliComboCustomer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.intelliComboCustomer.TabIndex = 2;
			validator3.Compare = compareValidator3;
			conditionValidator3.ConditionExpression = "";
			validator3.Condition = conditionValidator3;
			validator3.DataType = dataTypeValidator3;
			validator3.Expression = expressionValidator3;
			lengthValidator3.Enabled = true;
			lengthValidator3.ErrorText = "Not a valid company name";
			lengthValidator3.MaxLength = 40;
			validator3.Length = lengthValidator3;
			validator3.List = listValidator3;
			validator3.Range = rangeValidator3;
			validator3.Required = requiredValidator3;
			this.validationExtender1.SetValidator(this.intelliComboCustomer, validator3);
			this.intelliComboCustomer.NewItem += new CALVENIA.HomeBase.Controls.IntelliCombo.NewItemEventHandler(this.intelliComboCustomer_NewItem);
			this.intelliComboCustomer.SelectedIndexChanged += new System.EventHandler(this.intelliComboCustomer_SelectedIndexChanged);
			this.intelliComboCustomer.TextChanged += new System.EventHandler(this.intelliComboCustomer_TextChanged);
			// 
			// intelliComboVehicle
			// 
			this.intelliComboVehicle.AlwaysUpperCase = true;
			caption11.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption11.Description = "";
			captionControlStyle45.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
			captionControlStyle45.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			captionControlStyle45.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle45.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle45.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle12.DefaultStyle = captionControlStyle45;
			captionControlStyle46.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle46.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle46.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle12.DisabledStyle = captionControlStyle46;
			captionControlStyle47.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionControlStyle47.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			captionControlStyle47.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle47.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle47.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle12.FocusStyle = captionControlStyle47;
			captionControlStyle48.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			captionControlStyle48.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle48.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle12.HoverStyle = captionControlStyle48;
			caption11.Style = captionStyle12;
			caption11.Text = "VIN:";
			caption11.Underline = false;
			caption11.VisibleCaption = true;
			caption11.VisibleShape = true;
			this.visualExtender1.SetCaption(this.intelliComboVehicle, caption11);
			flag2.Color = System.Drawing.Color.FromArgb(255, 255, 225);
			flag2.Data = null;
			flag2.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.RightBottom;
			flag2.Shape = PureComponents.EntrySet.Extenders.VisualExtender.FlagShape.Q1;
			flag2.Visible = true;
			this.visualExtender1.SetFlag(this.intelliComboVehicle, flag2);
			this.intelliComboVehicle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			hyperlinkStyle12.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle12.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink11.Style = hyperlinkStyle12;
			hyperlink11.Visible = false;
			this.visualExtender1.SetHyperlink(this.intelliComboVehicle, hyperlink11);
			this.intelliComboVehicle.IntelliActivated = true;
			this.intelliComboVehicle.ItemHeight = 24;
			this.intelliComboVehicle.Location = new System.Drawing.Point(48, 147);
			this.intelliComboVehicle.Name = "intelliComboVehicle";
			requiredSignStyle12.Color = System.Drawing.Color.FromArgb(255, 0, 0);
			requiredSign11.Style = requiredSignStyle12;
			requiredSign11.Visible = false;
			this.visualExtender1.SetRequiredSign(this.intelliComboVehicle, requiredSign11);
			shadow14.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow14.Visible = false;
			this.visualExtender1.SetShadow(this.intelliComboVehicle, shadow14);
			this.intelliComboVehicle.Size = new System.Drawing.Size(476, 32);
			this.visualExtender1.SetStyleSource(this.intelliComboVehicle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.intelliComboVehicle.TabIndex = 1;
			this.intelliComboVehicle.NewItem += new CALVENIA.HomeBase.Controls.IntelliCombo.NewItemEventHandler(this.intelliComboVehicle_NewItem);
			this.intelliComboVehicle.SelectedIndexChanged += new System.EventHandler(this.intelliComboVehicle_SelectedIndexChanged);
			this.intelliComboVehicle.Leave += new System.EventHandler(this.intelliComboVehicle_Leave);
			this.intelliComboVehicle.TextChanged += new System.EventHandler(this.intelliComboVehicle_TextChanged);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
			// 
			// validationExtender1
			// 
			this.validationExtender1.Enabled = false;
			errorProvider2.ErrorIcon = ((System.Drawing.Icon)(resources.GetObject("errorProvider2.ErrorIcon")));
			errorModeStyle1.ErrorProvider = errorProvider2;
			errorMode1.Style = errorModeStyle1;
			this.validationExtender1.ErrorMode = errorMode1;
			this.validationExtender1.GlobalErrorTexts = globalErrorTexts1;
			this.validationExtender1.HostingForm = this;
			regionalSettings1.DatePattern = "d.M.yyyy";
			regionalSettings1.DateTimePattern = "d.M.yyyy HH:mm";
			regionalSettings1.DecimalSeparator = ".";
			regionalSettings1.TimePattern = "HH:mm";
			this.validationExtender1.RegionalSettings = regionalSettings1;
			// 
			// FormOrderNew
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			backgroundStyle3.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			backgroundStyle3.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
			backgroundStyle3.FadeColor = System.Drawing.Color.FromArgb(174, 202, 254);
			backgroundStyle3.ImageStyle = imageStyle3;
			watermarkStyle3.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle3.WatermarkStyle = watermarkStyle3;
			background2.Style = backgroundStyle3;
			background2.Visible = true;
			this.visualExtender1.SetBackground(this, background2);
			this.CancelButton = this.buttonCancel;
			caption12.Description = "";
			captionControlStyle49.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			captionControlStyle49.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle49.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle13.DefaultStyle = captionControlStyle49;
			captionControlStyle50.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle50.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle13.DisabledStyle = captionControlStyle50;
			captionControlStyle51.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle51.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle13.FocusStyle = captionControlStyle51;
			captionControlStyle52.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			captionControlStyle52.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
			captionStyle13.HoverStyle = captionControlStyle52;
			caption12.Style = captionStyle13;
			caption12.Text = "Caption";
			caption12.Underline = false;
			caption12.VisibleCaption = false;
			caption12.VisibleShape = false;
			this.visualExtender1.SetCaption(this, caption12);
			this.ClientSize = new System.Drawing.Size(1015, 585);
			this.ControlBox = false;
			this.Controls.Add(this.textBoxComment);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.HelpButton = false;
			hyperlinkStyle13.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			hyperlinkStyle13.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
			hyperlink12.Style = hyperlinkStyle13;
			hyperlink12.Visible = false;
			this.visualExtender1.SetHyperlink(this, hyperlink12);
			this.Name = "FormOrderNew";
			this.Padding = new System.Windows.Forms.Padding(0, 49, 0, 0);
			requiredSignStyle13.Color = System.Drawing.Color.FromArgb(255, 0, 0);
			requiredSign12.Style = requiredSignStyle13;
			requiredSign12.Visible = false;
			this.visualExtender1.SetRequiredSign(this, requiredSign12);
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			shadow15.Color = System.Drawing.Color.FromArgb(0, 0, 0);
			shadow15.Visible = false;
			this.visualExtender1.SetShadow(this, shadow15);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			title2.Image = ((System.Drawing.Image)(resources.GetObject("title2.Image")));
			titleStyle3.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle3.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
			titleStyle3.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
			titleStyle3.FillStyle = PureComponents.EntrySet.FillStyle.Texture;
			titleStyle3.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
			titleStyle3.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			titleStyle3.TitleColor = System.Drawing.Color.FromArgb(255, 255, 255);
			titleStyle3.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			titleStrip3.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
			titleStrip3.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
			titleStrip3.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
			titleStrip3.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			titleStrip3.Size = 2;
			titleStyle3.TitleStrip = titleStrip3;
			title2.Style = titleStyle3;
			title2.SubtitleText = "Create Order";
			title2.TitleText = "New Order";
			title2.VisibleSubtitle = true;
			title2.VisibleTitle = true;
			title2.VisibleTitleStrip = true;
			this.visualExtender1.SetTitle(this, title2);
			this.Load += new System.EventHandler(this.FormOrderNew_Load);
			this.Activated += new System.EventHandler(this.FormOrderNew_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormOrderNew_Closing);
			this.LanguageChanged += new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(this.FormOrderNew_LanguageChanged);
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
			this.panel3.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.validationExtender1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region IObserver Members
		#endregion

		#region Controllers
		/// <summary>
		/// This button is also the form's CancelButton, so Escape reaches this handler as well.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// The flag is cleared first, because a failed OK attempt may have left it set.
			// Otherwise Closing would cancel this close as well.
			_cancelCloseForm = false;
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Runs every check instead of stopping at the first failure, so all error icons show
		/// together; any single failure makes the result false. The customer is not checked here.
		/// </summary>
		private bool IsDataValid()
		{
			bool isValid = true;
			// Icon padding is set on each call so the vehicle and mileage icons do not overlap the
			// controls.
			errorProvider1.SetIconPadding(intelliComboVehicle, 13);
			errorProvider1.SetIconPadding(textBoxVehicleMilage, 2);

			if (_isNewVehicle)
			{
				// For a typed vehicle, only an empty or blank text fails the check. Existence is
				// not checked here, because SaveData creates the vehicle.
				if (_lastVehicleText.Trim() != null && _lastVehicleText.Trim().Length == 0)
				{
					errorProvider1.SetError(intelliComboVehicle, "Please enter a vehicle id.");
					isValid = false;
				}
				else
				{
					// An empty error text removes the error icon from the vehicle combo.
					errorProvider1.SetError(intelliComboVehicle, "");
				}
			}
			else
			{
				// Id 1 is the default entry selected on load. Leaving the combo on it counts as no
				// vehicle chosen.
				if (intelliComboVehicle.SelectedValue != null && Convert.ToInt32(intelliComboVehicle.SelectedValue) == 1)
				{
					errorProvider1.SetError(intelliComboVehicle, "Please enter a vehicle id.");
					isValid = false;
				}
			}
			// Not a valid type to attach
			if (selectedIndexAttached > 1)
			{
				// The selected vehicle id is passed to Find. The result is then checked for the
				// SemiTrailer or Trailer type.
				attachedVehicle = _orderSubject.Vehicles.Find(Convert.ToInt32(comboBoxAttachVehicle.SelectedValue));
				if (attachedVehicle.VehicleType != (int)VehicleTypes.SemiTrailer && attachedVehicle.VehicleType != (int)VehicleTypes.Trailer)
				{
					errorProvider1.SetError(comboBoxAttachVehicle, "Not a valid trailer type, please choose another vehicle");
					errorProvider1.SetIconAlignment(comboBoxAttachVehicle, ErrorIconAlignment.MiddleRight);
					errorProvider1.SetIconPadding(comboBoxAttachVehicle, 2);
					isValid = false;
				}
			}

			// Check the vehicle task table
			if (_tempTaskTable.Rows.Count == 0)
			{
				// The blank row from LoadData normally keeps this from failing. No error icon is
				// set in this case, so OK just leaves the form open.
				isValid = false;
			}

			// Check the mileage of the vehicle
			textBoxVehicleMilage.Text = textBoxVehicleMilage.Text.Trim();
			// Empty mileage passes and is saved as 0. The trimmed text was written back to the
			// box, so SaveData parses the same text.
			if (textBoxVehicleMilage.Text != null && textBoxVehicleMilage.Text.Length != 0)
			{
				try
				{
					// This parses only to validate the text; the value itself is discarded. Values
					// outside Int32 range also land in the catch.
					Convert.ToInt32(textBoxVehicleMilage.Text);
					errorProvider1.SetError(textBoxVehicleMilage, "");
				}
				catch
				{
					errorProvider1.SetError(textBoxVehicleMilage, "Not a valid number.");
					isValid = false;
				}
			}

			return isValid;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{

			// Two different routes keep the form open: validation failure sets _cancelCloseForm,
			// and a save error sets DialogResult back to None.
			if (IsDataValid())
			{
				try
				{
					// Events are locked while saving, because rebinding the tables can raise
					// SelectedIndexChanged and TextChanged. Those handlers would otherwise reset
					// the new-vehicle flags.
					_lockAllEvents = true;
					SaveData();
					this.DialogResult = DialogResult.OK;
					// The flag is cleared before Close, because an earlier failed attempt may have
					// left it set.
					_cancelCloseForm = false;
					this.Close();
				}
				catch (Exception ex)
				{
					// DialogResult is set back to None so the form stays open after a save error.
					// The OK button's own DialogResult would otherwise close it.
					this.DialogResult = DialogResult.None;
					MessageBox.Show(ex.Message);
				}
				finally
				{
					// The lock is released even after a failed save, so the vehicle handlers react
					// to user input again.
					_lockAllEvents = false;
				}
			}
			else
			{
				this.DialogResult = DialogResult.None;
				// This makes the Closing handler cancel the close that the OK button's
				// DialogResult would trigger.
				_cancelCloseForm = true;
			}
		}

		/// <summary>
		/// Called only from FormOrderNew_Load. It binds the customer, vehicle, employee and attach
		/// combos to the subject's dataset tables, builds the criteria filter, adds the default
		/// task row and sets the default employee.
		/// </summary>
		private void LoadData()
		{
			// Clear control bindings
			intelliComboCustomer.DataBindings.Clear();
			intelliComboVehicle.DataBindings.Clear();
			// A fresh order number string comes from the Orders object on each load. The validator
			// on this box requires 1 to 40 characters.
			textBoxOrderNumber.Text = _orderSubject.Orders.CreateNewOrderStr();

			// ---- ---- CUSTOMER ---- ----
			intelliComboCustomer.BeginUpdate();
			intelliComboCustomer.DisplayMember = "CompanyName";
			intelliComboCustomer.ValueMember = "CustomerId";
			intelliComboCustomer.DataSource = _orderSubject.dsOrders.Customers;
			// Customer id 1 is selected first as the default entry.
			intelliComboCustomer.SelectedValue = 1;
			// EndUpdate comes after the default selection, so the list redraws only once.
			intelliComboCustomer.EndUpdate();

			// ---- ---- VEHICLE ---- ----
			intelliComboVehicle.BeginUpdate();
			intelliComboVehicle.DisplayMember = "RegNumber";
			intelliComboVehicle.ValueMember = "VehicleId";
			intelliComboVehicle.DataSource = _orderSubject.dsOrders.Vehicles;
			// No vehicle is selected here. FormOrderNew_Load sets it after LoadData returns.
			intelliComboVehicle.EndUpdate();

			// ---- ---- EMPLOYEE ---- ----
			comboBoxEmployee.BeginUpdate();
			comboBoxEmployee.DisplayMember = "FirstName";
			comboBoxEmployee.ValueMember = "EmployeeId";
			comboBoxEmployee.DataSource = _orderSubject.dsOrders.Employees;
			comboBoxEmployee.EndUpdate();
			
			// ---- ---- ATTACHED VEHICLE COMBOBOX ---- ----
			comboBoxAttachVehicle.BeginUpdate();
			comboBoxAttachVehicle.DisplayMember = "RegNumber";
			comboBoxAttachVehicle.ValueMember = "VehicleId";
			comboBoxAttachVehicle.DataSource = _orderSubject.dsOrders.Vehicles;
			// A separate BindingContext is needed because this combo is bound to the same Vehicles
			// table as the vehicle combo. With a shared context, picking a trailer would move the
			// main vehicle selection.
			comboBoxAttachVehicle.BindingContext = new BindingContext();
			comboBoxAttachVehicle.EndUpdate();

			#region VEHICLE CRITERIA
			// Fallback in case the constructor could not get the configuration service.
			if (_iconfigurationService == null)
			{
				_iconfigurationService = (IConfigurationService)ServiceManager.Services.Service<IConfigurationService>();
			}

			// A single configuration setting switches auto completion on or off for both intelli
			// combos.
			bool autoCompletion = _iconfigurationService.HomeBaseConfiguration.AutoCompletion;
			intelliComboVehicle.IntelliActivated = autoCompletion;
			intelliComboCustomer.IntelliActivated = autoCompletion;
			
			// Creation of the region filter that is used for the vehicle criteria
			string regionFilter = null;
			// Each configured region is quoted and joined with commas for the IN clause. For
			// example "SWE,NOR" becomes 'SWE','NOR'. If Regions is empty, the list is a single
			// empty string.
			string[] regions = _iconfigurationService.HomeBaseConfiguration.Regions.Split(Convert.ToChar(","));
			// j tells whether the current region is the first one, so that no comma goes before
			// it.
			int j = 0;
			foreach (string region in regions)
			{
				if (j == 0)
				{ regionFilter = regionFilter + "'" + region + "'"; }
				else
				{ regionFilter = regionFilter + ",'" + region + "'"; }
				j++;
			}

			this._vehicleCriteriaDataView.Table = _orderSubject.dsOrders.VehiclesCriteria;
			this._vehicleCriteriaDataView.Sort = "VehicleCriteriaId";
			// The default criteria row with id 1 is always kept. Other rows must not be in either
			// completed status and must belong to a configured region.
			_vehicleCriteriaDataView.RowFilter =	"VehicleCriteriaId = " + 
													"1" + 
													" OR (Status <> " +
													Convert.ToInt32(VehiclesCriteriaStatusType.Complete) +
													" AND Status <> " +
													Convert.ToInt32(VehiclesCriteriaStatusType.ComplieDevelopment) +
													" AND CountriesIsoCode3 IN(" + 
													regionFilter + "))";

			// Adds the one blank row that IsDataValid needs. Each call to LoadData adds another
			// row.
			AddDefaultRows();

			#endregion

			#region DEFAULT VALUES
			// The employee combo defaults to the logged-in employee.
			comboBoxEmployee.SelectedValue = _orderSubject.CurrentLoggedInEmployee.EmployeeId;
			#endregion

			// The designer leaves validation disabled. It is switched on only now, once the
			// controls hold data.
			validationExtender1.Enabled = true;
		}

		/// <summary>
		/// Called only from buttonOK_Click, inside a try block with _lockAllEvents set. Any
		/// exception here goes back to that handler, which shows the message and keeps the form
		/// open.
		/// </summary>
		private void SaveData()
		{
			int tempMileage = 0;
			// The ids start at 1, which is the default entry the combos select on load. If nothing
			// else is chosen, the order is saved against that row.
			int tempVehicleId = 1;
			int tempCustomerId = 1;
			string tempRegNr = string.Empty;
			string tempVehicleCompany = string.Empty;
			string tempManufacturerName = string.Empty;
			string tempModelName = string.Empty;
			Vehicle tempVehicle = null;

			#region Temporary (Used for saving)
			// Customer
			if (_isNewCustomer)
			{
				// A blank typed customer leaves the company name empty, so no customer is created
				// and tempCustomerId stays 1.
				if (_lastCustomerText.Trim() != string.Empty)
				{
					// Only trailing spaces are removed from the company name; leading spaces are
					// kept.
					tempVehicleCompany = _lastCustomerText.TrimEnd(' ');
				}
			}
			else if (intelliComboCustomer.SelectedValue != null)
			{
				tempCustomerId = Convert.ToInt32(intelliComboCustomer.SelectedValue);
			}

			// Vehicle
			if (intelliComboVehicle.SelectedValue != null)
			{
				// The selected id is read even for a new vehicle. The Add call below replaces it
				// when a registration was typed.
				tempVehicleId = Convert.ToInt32(intelliComboVehicle.SelectedValue);
			}

			// Reg Number
			if (_isNewVehicle)
			{
				tempRegNr = _lastVehicleText.Trim();
			}
			else
			{
				tempRegNr = intelliComboVehicle.Text.Trim();
			}


			// Mileage
			if (textBoxVehicleMilage.Text.Trim() != null && textBoxVehicleMilage.Text.Trim().Length != 0)
			{
				// IsDataValid has already parsed this same text, so the conversion is expected to
				// succeed.
				tempMileage = Convert.ToInt32(textBoxVehicleMilage.Text.Trim());
			}
			#endregion

			// -------------------------------
			// No valid data has been give, create new data
			// -------------------------------

			#region New Data
			if (_isNewCustomer)
			{
				// The new customer's id replaces the default 1 before the vehicle and order are
				// added, so both refer to it.
				if (tempVehicleCompany != string.Empty)
				{
					// The customer is created from the company name alone, with every other field
					// left empty. The returned id is used for the new vehicle as well as for the
					// order.
					tempCustomerId = _orderSubject.Customers.Add(tempVehicleCompany, "", "", "", "", "", "", "", "", "", "", "", "", "");
				}
			}

			// The value 1 is kept for the attached vehicle id when nothing is attached. It is the
			// same value the vehicle and customer combos use for their default entry.
			int tempAttachVehicleId = 1;
			// Becomes true only when a trailer id is actually assigned below.
			bool vehicleEqieipment = false;
			if (_isNewVehicle)
			{
				if (tempRegNr != string.Empty)
				{
					// A typed registration is saved as an Undecided vehicle owned by the chosen or
					// newly created customer. It gets empty manufacturer and model and a
					// placeholder model year.
					tempVehicleId = _orderSubject.Vehicles.Add((int)VehicleTypes.Undecided, tempRegNr, tempCustomerId, "", false, tempManufacturerName, tempModelName, new DateTime(1901, 1, 1), Convert.ToInt32(1), "");
					// The row just added is loaded back, so the code below can read its values.
					tempVehicle = _orderSubject.Vehicles.Find(tempVehicleId);
				}
			}
			else if (intelliComboVehicle.SelectedValue != null && Convert.ToInt32(intelliComboVehicle.SelectedValue) != 1)
			{
				// An existing vehicle is looked up only when a real row, not the default id 1, is
				// selected.
				tempVehicle = _orderSubject.Vehicles.Find(tempVehicleId);
			}
			#endregion

			// tempVehicle is only set for a new vehicle with a non-empty registration, or for a
			// selected vehicle whose id is not 1. In every other case it is still null when this
			// line runs.
			if (tempVehicle.VehicleType == (int)VehicleTypes.Undecided || tempVehicle.VehicleType == (int)VehicleTypes.Vehicle)
			{
				try
				{
					// If any lookup or creation here throws, the empty catch lets the order
					// continue with the attach id reached so far, which may still be the default
					// 1.
					if (!string.IsNullOrEmpty(newAttachedVehicleRegNr))
					{
						// Values above 0 mean a list entry was chosen on Leave. IsDataValid has
						// already checked the trailer type only for values above 1.
						if (selectedIndexAttached > 0)
						{
							// attachedVehicle may already have been set by IsDataValid. It is only
							// looked up again when that did not happen.
							if (attachedVehicle == null)
							{
								attachedVehicle = _orderSubject.Vehicles.Find(Convert.ToInt32(comboBoxAttachVehicle.SelectedValue));
								tempAttachVehicleId = attachedVehicle.VehicleId;
								vehicleEqieipment = true;
							}
							else
							{
								tempAttachVehicleId = attachedVehicle.VehicleId;
								vehicleEqieipment = true;
							}
						}
						// When selectedIndexAttached is 0 and a registration was typed, a new
						// semi-trailer is created for the order's customer rather than an existing
						// vehicle being looked up.
						if (selectedIndexAttached == 0)
						{
							// The new trailer belongs to the same customer as the order.
							tempAttachVehicleId = CreateSemiTrailer(newAttachedVehicleRegNr, tempCustomerId, tempManufacturerName, tempModelName);
							vehicleEqieipment = true;
						}
					}
				}
				catch { }
			}

			// Writes the vehicle row back with its own current values, passing empty strings in
			// the two text slots.
			_orderSubject.Vehicles.Update(tempVehicleId, tempVehicle.VehicleType, tempVehicle.RegNumber, tempVehicle.OwnerId, "", tempVehicle.RightHandDrive, tempVehicle.Manufacturer, tempVehicle.Model, tempVehicle.ModelYear, tempVehicle.VehicleCriteriaId, "");
			// Both this update and the SelectedVehicleCriteria assignment run before the order is
			// added. If Orders.Add throws, the vehicle has already been changed.
			_orderSubject.SelectedVehicleCriteria = tempVehicle.VehicleCriteriaId;


			// Creation and received dates are both taken from the current time. The order starts
			// in the Received state.
			int orderId = _orderSubject.Orders.Add(tempCustomerId, textBoxOrderNumber.Text, System.DateTime.Now, System.DateTime.Now, Convert.ToInt32(OrderStateTypes.Received), tempVehicleId, textBoxComment.Text, Convert.ToInt32(comboBoxEmployee.SelectedValue), tempMileage, 0, tempAttachVehicleId);
			// Remembers the employee used for this order.
			_lastEmployee = Convert.ToInt32(comboBoxEmployee.SelectedValue);

			// -------------------------------

			_orderSubject.CurrentOrderId = orderId;

			// These public fields are the form's output once SaveData succeeds.
			VehicleID = tempVehicleId;
			RegNumber = tempRegNr;

			// When a trailer is attached, the selected type is reported as Vehicle, whatever type
			// the main vehicle row holds.
			if (vehicleEqieipment)
			{
				// With a trailer attached, the subject is told the towing vehicle's type is
				// Vehicle.
				_orderSubject.SelectedVehicleType = VehicleTypes.Vehicle;
			}
			else
			{
				// Without a trailer, the vehicle row's own type is cast to the enum.
				_orderSubject.SelectedVehicleType = (VehicleTypes)tempVehicle.VehicleType;
			}
		}


		/// <summary>
		/// Creates the trailer with the same placeholder model year and the value 1 in the argument
		/// slot that the main vehicle also fills with 1, and returns the new vehicle id from the
		/// Vehicles add.
		/// </summary>
		private int CreateSemiTrailer(string RegNr, int selectedCustomerId, string tempManufacturerName, string tempModelName)
		{
			// SaveData calls this only when selectedIndexAttached is 0. It passes the manufacturer
			// and model strings, which are still empty at that point.
			return _orderSubject.Vehicles.Add((int)VehicleTypes.SemiTrailer, RegNr, selectedCustomerId, "", false, tempManufacturerName, tempModelName, new DateTime(1901, 1, 1), 1, "");
		}

		/// <summary>
		/// The load event of the form
		/// </summary>
		private void FormOrderNew_Load(object sender, System.EventArgs e)
		{
			// The designer field is pointed at the subject's dataset before LoadData binds the
			// controls to it.
			datasetOrderSubject1 = _orderSubject.dsOrders;
			LoadData();
			// The value is set to -1 and then to 1 so the selection really changes and
			// SelectedIndexChanged fires even if 1 was already selected.
			intelliComboVehicle.SelectedValue = -1;
			intelliComboVehicle.SelectedValue = 1;

			// Connect the Buttons with the correct commands
			_buttonCommanderNewCustomer = ButtonCommander.Connect(buttonNewCustomer, _orderSubject.CmdMgr.CommandCustomerNew);
			_buttonCommanderEmployeeNew = ButtonCommander.Connect(buttonEmployeeNew, _orderSubject.CmdMgr.CommandEmployeeNew);
			_buttonCommandernVehicleNew = ButtonCommander.Connect(buttonVehicleNew, _orderSubject.CmdMgr.CommandVehicleNew);

			// Selection changes made elsewhere, for example by a New Vehicle or New Customer
			// command, are pushed into the combos. Dispose removes both handlers.
			_orderSubject.SelectedVehicleChanged += new OrderSubject.SelectedVehicleEventHandler(_orderSubject_SelectedVehicleChanged);
			_orderSubject.SelectedCustomerChanged += new OrderSubject.SelectedCustomerEventHandler(_orderSubject_SelectedCustomerChanged);
		}

		#region Task Table
		/// <summary>
		/// This is the creation function for the table that is
		/// used to hold new tasks while its being edited
		/// </summary>
		private void CreateTaskTable()
		{
			// The table name Tasks matches the MappingName used in AddTableStyle.
			_tempTaskTable = new DataTable("Tasks");

			// Create datacolumns
			DataColumn dc = new DataColumn();
			dc.DataType = System.Type.GetType("System.Int32");
			dc.ColumnName = "id";
			// This id column is set up but never added to the table, so the table has no key
			// column.
			dc.ReadOnly = true; dc.Unique = true;

			dc = new DataColumn();
			dc.DataType = System.Type.GetType("System.Int32");
			dc.ColumnName = "Priority";
			// Every added column allows nulls, so a row can be added without setting any value.
			_tempTaskTable.Columns.Add(dc);

			dc = new DataColumn();
			dc.DataType = System.Type.GetType("System.String");
			dc.ColumnName = "PriorityName";
			_tempTaskTable.Columns.Add(dc);

			dc = new DataColumn();
			dc.DataType = System.Type.GetType("System.String");
			dc.ColumnName = "EmployeeName";
			_tempTaskTable.Columns.Add(dc);

			dc = new DataColumn();
			dc.DataType = System.Type.GetType("System.String");
			dc.ColumnName = "EmployeeId";
			_tempTaskTable.Columns.Add(dc);

			dc = new DataColumn();
			dc.DataType = System.Type.GetType("System.String");
			dc.ColumnName = "WorkTypeName";
			_tempTaskTable.Columns.Add(dc);

			dc = new DataColumn();
			dc.DataType = System.Type.GetType("System.String");
			dc.ColumnName = "WorkTypeId";
			_tempTaskTable.Columns.Add(dc);
		}

		/// <summary>
		/// Add a row to the table
		/// </summary>
		private void AddDefaultRows()
		{
			// Add extra rows by default
			DataRow newRow1 = _tempTaskTable.NewRow();
			// An empty edit leaves every column DBNull. The row only counts toward the non-empty
			// check in IsDataValid.
			newRow1.BeginEdit();
			newRow1.EndEdit();
			_tempTaskTable.Rows.Add(newRow1);
		}

		/// <summary>
		/// Event that tells how to handle the task table, when click add
		/// new row
		/// </summary>
		private void buttonAddTask_Click(object sender, System.EventArgs e)
		{
			// Same as AddDefaultRows: each click appends one blank row.
			DataRow newRow1 = _tempTaskTable.NewRow();
			newRow1.BeginEdit();
			newRow1.EndEdit();
			_tempTaskTable.Rows.Add(newRow1);
		}

		/// <summary>
		/// Create Table Stile format
		/// </summary>
		private void AddTableStyle()
		{
			// Add a table style for the TASK-Table
			DataGridTableStyle ts_task = new DataGridTableStyle();
			// The style is configured but never added to a grid in this file.
			ts_task.MappingName = "Tasks"; // Must match the table name in the dataset, not the other way around
			ts_task.AlternatingBackColor = Color.AliceBlue;
			ts_task.GridLineColor = Color.MediumSlateBlue;
		}
		#endregion

		private void intelliComboVehicle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Skipped while SaveData rebinds data, so the new-vehicle flag is not cleared in the
			// middle of a save.
			if (_lockAllEvents) { return; }

			if (intelliComboVehicle.SelectedValue != null)
			{
				try
				{
					// If the selected id has no row, nothing changes, and the new-vehicle flag
					// keeps its old value.
					DatasetOrderSubject.VehiclesRow vr = _orderSubject.dsOrders.Vehicles.FindByVehicleId(Convert.ToInt32(intelliComboVehicle.SelectedValue));
					if (vr != null)
					{
						// For these plugins an attached vehicle cannot be chosen.
						if (currentPluginString == "CALVENIA.TruckAligner.TruckAligner" || currentPluginString == "CALVENIA.LaserAM.LaserAM" || currentPluginString == "CALVENIA.TruckAligner.TA180")
						{
							// The text stays in the disabled combo as a notice to the user.
							comboBoxAttachVehicle.Enabled = false;
							comboBoxAttachVehicle.Text = "Only available in i-track.";
						}
						else
						{
							if (!_iconfigurationService.HomeBaseConfiguration.HasScalesOnVehicle)
							{
								// Only Undecided or Vehicle types can tow something, so the attach
								// combo is enabled just for those.
								if (vr.VehicleType == (int)VehicleTypes.Undecided || vr.VehicleType == (int)VehicleTypes.Vehicle)
								{
									comboBoxAttachVehicle.Enabled = true;
								}
								else
								{
									comboBoxAttachVehicle.Enabled = false;
								}
							}
							else
							{
								// With scales configured, the combo is disabled and marked
								// instead.
								CheckDisableAttachedVehicle();
							}
						}

						// This is reached only when the selected id exists in the Vehicles table.
						// A missing row keeps whatever new-vehicle state was set before.
						_isNewVehicle = false;
					}
				}
				catch { }
			}
		}

		/// <summary>
		/// Checks the scales setting again, so a call when it is false does nothing. The combo is
		/// not re-enabled or recoloured here.
		/// </summary>
		private void CheckDisableAttachedVehicle()
		{
			if (_iconfigurationService.HomeBaseConfiguration.HasScalesOnVehicle)
			{
				comboBoxAttachVehicle.Enabled = false;
				comboBoxAttachVehicle.BackColor = System.Drawing.Color.PaleVioletRed;
				comboBoxAttachVehicle.Text = "Not available with scales on vehicle.";
			}
		}

		private void intelliComboVehicle_TextChanged(object sender, System.EventArgs e)
		{
			// Any typed text marks the vehicle as new, until a matching selection clears the flag
			// again.
			if (_lockAllEvents) { return; }
			_isNewVehicle = true;
			// The raw text is stored untrimmed. IsDataValid and SaveData trim it when they use it.
			_lastVehicleText = intelliComboVehicle.Text;
		}

		private void buttonTaskDelete_Click(object sender, System.EventArgs e)
		{
			// Position -1 means the binding has no current row, so nothing is removed.
			if (_datagridBindingManager.Position != -1)
			{
				_datagridBindingManager.RemoveAt(_datagridBindingManager.Position);
			}
		}

		private void intelliComboCustomer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Unlike the vehicle handler, this one does not check _lockAllEvents.
			_isNewCustomer = false;
			if (intelliComboCustomer.SelectedValue != null) { _lastCustomer = (int)intelliComboCustomer.SelectedValue; }
		}

		private void intelliComboCustomer_TextChanged(object sender, System.EventArgs e)
		{
			// Every text change, including one caused by a selection, sets the flag.
			// SelectedIndexChanged clears it again.
			_isNewCustomer = true;
		}

		private void _orderSubject_SelectedVehicleChanged(object sender, System.EventArgs e)
		{
			// Setting SelectedValue can raise the vehicle SelectedIndexChanged handler, which
			// updates the attach combo and the new-vehicle flag.
			intelliComboVehicle.SelectedValue = _orderSubject.SelectedVehicle;
		}

		private void _orderSubject_SelectedCustomerChanged(object sender, System.EventArgs e)
		{
			// Assigning the customer id can raise intelliComboCustomer_SelectedIndexChanged, which
			// clears the new-customer flag.
			intelliComboCustomer.SelectedValue = _orderSubject.SelectedCustomer;
		}

		private void panel3_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		private void intelliComboVehicle_Leave(object sender, System.EventArgs e)
		{
			// found stays false for a null selection, the default id 1, or an id missing from the
			// table.
			bool found = false;
			if (intelliComboVehicle.SelectedValue != null)
			{
				// Id 1 is the default entry, so it counts as not found. The typed text is then
				// saved as a new registration.
				if ((int)intelliComboVehicle.SelectedValue != 1)
				{
					// Stored before the lookup, so _lastVehicle changes even when no row is found.
					_lastVehicle = Convert.ToInt32(intelliComboVehicle.SelectedValue);
					if (_orderSubject.dsOrders.Vehicles.FindByVehicleId(Convert.ToInt32(intelliComboVehicle.SelectedValue)) != null)
					{
						_isNewVehicle = false;
						found = true;
					}
				}
			}
			if (!found)
			{
				_isNewVehicle = true;
				// The typed text is kept as the registration for SaveData.
				_lastVehicleText = intelliComboVehicle.Text;
			}
		}

		private void FormOrderNew_Activated(object sender, System.EventArgs e)
		{

			// Restores text the user typed before another dialog, such as New Customer, took
			// focus.
			string tempCust = "";
			// The typed customer is restored only when no existing customer was chosen, that is,
			// when the last id is the default 1.
			if (_lastCustomerText != "" && _lastCustomer == 1)
			{ tempCust = _lastCustomerText; }

			// After a dialog such as New Vehicle closes, the typed registration is put back on top
			// of the default entry. Resetting the vehicle selection can change the customer, so
			// the customer is selected again afterwards.
			if (_lastVehicleText != "" && _lastVehicle == 1)
			{
				int _cust = intelliComboCustomer.SelectedValue != null ? (int)intelliComboCustomer.SelectedValue : _lastCustomer;
				intelliComboVehicle.SelectedValue = -1;
				intelliComboVehicle.SelectedValue = 1;
				intelliComboVehicle.Text = _lastVehicleText;
				_isNewVehicle = true;
				if (_lastCustomer != 1)
				{
					intelliComboCustomer.SelectedValue = _cust;
				}
			}
				

			if (tempCust != "")
			{
				intelliComboCustomer.SelectedValue = -1;
				intelliComboCustomer.SelectedValue = 1;
				intelliComboCustomer.Text = tempCust;
				_isNewCustomer = true;
			}
		
			// Returns focus to the last field, which ControlFocus may have moved off the combos.
			_lastFocusControl.Focus();
		}

		private void FormOrderNew_LanguageChanged(object sender, System.EventArgs e)
		{
			// Replaces the designer texts with localized strings. The subtitle of panel4 is not
			// changed here.
			visualExtender1.GetTitle(this).TitleText = Strings.Dialog_OrderNewTitle;
			visualExtender1.GetTitle(this).SubtitleText = Strings.Dialog_OrderNewSubTitle;
			visualExtender1.GetTitle(panel4).TitleText = Strings.Dialog_OrderNewTitlePanel1;
			visualExtender1.GetCaption(textBoxOrderNumber).Text = Strings.Dialog_OrderNewLabelOrderNumber;
			visualExtender1.GetCaption(intelliComboVehicle).Text = Strings.Dialog_OrderNewLabelVehicleID;
			visualExtender1.GetCaption(textBoxVehicleMilage).Text = Strings.Dialog_OrderNewLabelMilage;
			visualExtender1.GetCaption(intelliComboCustomer).Text = Strings.Dialog_OrderNewLabelCustomer;
			visualExtender1.GetCaption(comboBoxEmployee).Text = Strings.Dialog_OrderNewLabelEmployee;
			visualExtender1.GetCaption(comboBoxAttachVehicle).Text = Strings.Dialog_AttachedVehicle;
			visualExtender1.GetCaption(textBoxComment).Text = Strings.Dialog_OrderNewLabelComment;
			buttonNewCustomer.Text = Strings.Dialog_OrderNewButtonNewCustomer;
			buttonEmployeeNew.Text = Strings.Dialog_OrderNewButtonNewEmployee;
			buttonOK.Text = Strings.Dialog_OrderNewButtonOK;
			buttonCancel.Text = Strings.Dialog_OrderNewButtonCancel;
			buttonVehicleNew.Text = Strings.Dialog_VehicleNew;

		}

		private void intelliComboManufacturer_TextChanged(object sender, System.EventArgs e)
		{}

		private void intelliComboModel_TextChanged(object sender, System.EventArgs e)
		{}

		private void visualExtender1_FlagClicked(object sender, PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender.FlagEventArgs args)
		{
		
			// The flag drawn on each intelli combo opens a search dialog for that combo.
			if (sender == intelliComboCustomer)
			{
				FormCustomerSearch customerSearch = new FormCustomerSearch();
				try
				{
					customerSearch.Owner = this;
					customerSearch.OrderSubject = _orderSubject;
					if (DialogResult.OK == customerSearch.ShowDialog(this))
					{
						// The chosen id goes through SelectedValue, so the normal selection
						// handlers run.
						intelliComboCustomer.SelectedValue = customerSearch.SelectedId;
					}
				}
				finally
				{
					// The dialog was shown with ShowDialog, which does not dispose the form on
					// close, so it is disposed here.
					customerSearch.Dispose();
					customerSearch = null;
				}
			}
			else if (sender == intelliComboVehicle)
			{
				// Despite its name, this variable holds the vehicle search dialog.
				FormVehicleSearch customerSearch = new FormVehicleSearch();
				try
				{
					customerSearch.Owner = this;
					customerSearch.OrderSubject = _orderSubject;
					if (DialogResult.OK == customerSearch.ShowDialog(this))
					{
						intelliComboVehicle.SelectedValue = customerSearch.SelectedId;
					}
				}
				finally
				{
					customerSearch.Dispose();
					customerSearch = null;
				}		
			}
		}

		private void FormOrderNew_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The close is cancelled only while validation has failed; Cancel and a successful OK
			// clear the flag first.
			e.Cancel = _cancelCloseForm;
		}

		private void intelliComboVehicle_NewItem(object sender, System.EventArgs e)
		{
			// Raised by the intelli combo for an item that is not in the list. Only the flag is
			// set; the text is captured in TextChanged and Leave.
			_isNewVehicle = true;
		}

		private void ControlFocus(object sender, System.EventArgs e)
		{
			/* the reason why we need this method is that the customer and vehicle combo 
			 * boxes lose focus when you push the button new customer and new vehicle.
			 * */
			if (sender.GetType().ToString() != "System.Windows.Forms.Button")
			{ _lastFocusControl = (Control)sender; }
			else
			{
				// Only an exact Button type takes this branch. The type name is compared, so
				// subclasses do not count.
				_lastButton = (Button)sender;
				// Focus is moved to the next field rather than back into the combo, so Activated
				// does not land the user in the combo.
				if (_lastFocusControl == intelliComboVehicle) { _lastFocusControl = textBoxVehicleMilage; }
				if (_lastFocusControl == intelliComboCustomer) { _lastFocusControl = comboBoxEmployee; }
			}
			// Empty texts do not overwrite the stored snapshots.
			if (this.intelliComboVehicle.Text != "") { _lastVehicleText = this.intelliComboVehicle.Text; }
			if (this.intelliComboCustomer.Text != "") { _lastCustomerText = this.intelliComboCustomer.Text; }
			
			if (this.intelliComboVehicle.SelectedValue != null) { _lastVehicle = (int)this.intelliComboVehicle.SelectedValue; }
			// A null selection is stored as the default id 1, which Activated reads as a typed,
			// unsaved customer.
			if (this.intelliComboCustomer.SelectedValue != null) { _lastCustomer = (int)intelliComboCustomer.SelectedValue; }
			else { _lastCustomer = 1; }
	
		}

		private void intelliComboCustomer_NewItem(object sender, System.EventArgs e)
		{
			// Sets the same state that ControlFocus and Activated treat as a typed, unsaved
			// customer.
			_lastCustomer = 1;
			_lastCustomerText = intelliComboCustomer.Text;
			_isNewCustomer = true;
		}

		private void comboBoxAttachVehicle_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The looked-up row is kept in attachmentVehicle; a missing id stores null.
			if (comboBoxAttachVehicle.SelectedValue != null)
				attachmentVehicle = _orderSubject.dsOrders.Vehicles.FindByVehicleId((int)comboBoxAttachVehicle.SelectedValue);

			// Index 0 is the first list entry. Its text is taken as the registration of a trailer
			// that does not exist yet.
			if (comboBoxAttachVehicle.SelectedIndex == 0)
			{
				// Only index 0 copies the text here. Other entries get their text on Leave.
				newAttachedVehicleRegNr = comboBoxAttachVehicle.Text;
			}
		}

		private void comboBoxAttachVehicle_Leave(object sender, EventArgs e)
		{
			// The text is captured whatever the selection, so for a listed trailer it holds that
			// trailer's registration.
			newAttachedVehicleRegNr = comboBoxAttachVehicle.Text;
			// Stores the combo index shifted up by one, so 0 means no selection (SelectedIndex -1)
			// and 1 means the first list entry. IsDataValid and SaveData compare against this
			// shifted value, not the raw index.
			selectedIndexAttached = comboBoxAttachVehicle.SelectedIndex + 1;
		}
		#endregion	


	}
}
