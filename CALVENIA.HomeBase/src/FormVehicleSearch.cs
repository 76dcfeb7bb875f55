/*
 * A vehicle picker dialog that filters the Vehicles table of _orderSubject.dsOrders and returns
 * the chosen row's VehicleId. On load it builds a DataView over that table, binds it to a
 * read-only grid and a navigator, and fills the owner combobox from the Customers table. Search,
 * Clear and the Enter key in a criteria textbox all call UpdateFilter, which rebuilds a filter
 * string from the textboxes, steering radio buttons and owner choice and assigns it to the view.
 * OK or a double-click stores the current row's VehicleId in _selectedId and closes with
 * DialogResult.OK, and callers then read SelectedId. Column widths are recomputed when the grid
 * resizes and when the language changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using CALVENIA.HomeBase.Controls;
using CALVENIA.HomeBase.Resources;

namespace CALVENIA.HomeBase
{
    /// <summary>
    /// Dialog for searching and selecting a vehicle.
    /// </summary>
    public class FormVehicleSearch : CALVENIA.HomeBase.FormBase, CALVENIA.HomeBase.Interfaces.IObserver
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonSearch;
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
		private System.Windows.Forms.TextBox _txtVehicleId;
		private System.Windows.Forms.TextBox _txtVehicleType;
		private System.Windows.Forms.TextBox _txtRegNumber;
		private System.Windows.Forms.TextBox _txtChassiNumber;
		private System.Windows.Forms.TextBox _txtManufacturer;
		private System.Windows.Forms.TextBox _txtModel;
		private System.Windows.Forms.TextBox _txtVehicleCriteriaId;
		private System.Windows.Forms.TextBox _txtVIN;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
		private CALVENIA.HomeBase.Controls.DbNavigator dbNavigator1;
		
		/// <summary>
		/// Stays -1 until OK or a double-click picks a row, so a cancelled dialog reports -1
		/// through SelectedId.
		/// </summary>
		private int _selectedId = - 1; 

        // This will be the primary display table
		private DataView _dataView;
		/// <summary>
		/// One builder is reused for the life of the form, and UpdateFilter empties it before each
		/// rebuild.
		/// </summary>
		private CALVENIA.HomeBase.Utils.DataViewRowFilter _dataViewRowFilter;
		private System.Windows.Forms.ComboBox comboBoxOwner;
		private System.Windows.Forms.GroupBox groupBoxSteering;
		private System.Windows.Forms.RadioButton radioButtonRight;
		private System.Windows.Forms.RadioButton radioButtonLeft;
		private System.Data.DataView _dataViewOwner;

        /// <summary>
        /// Only the controls and the filter builder are created here; _dataView is first assigned
        /// in Load, so UpdateFilter must not run before the form has loaded.
        /// </summary>
        public FormVehicleSearch()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

			// Initialize the dataviewrow
			_dataViewRowFilter = new CALVENIA.HomeBase.Utils.DataViewRowFilter();
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Update the DataView's RowFilter with the filter values from the selected rows.
		/// VALUE will specify the value to set the filter by.
		/// If an empty string is found, it is ignored because we do not fit our filter.
		/// </summary>
		private void UpdateFilter()
		{
			// Emptied first so criteria from an earlier search don't pile up with the new ones.
			_dataViewRowFilter.Clear();
        
            // Added on every rebuild, so the row whose VehicleId is 1 never appears in any result.
            _dataViewRowFilter.Add(_dataView.Table.Columns["VehicleId"], CALVENIA.HomeBase.Utils.DataViewRowFilter.Expression.NotEqual, "1");

			// The textboxes themselves are passed, so each criterion reads the box's current text
			// when the filter is built.
			_dataViewRowFilter.Add(_dataView.Table.Columns["VehicleId"], CALVENIA.HomeBase.Utils.DataViewRowFilter.Expression.Equal, _txtVehicleId);
			_dataViewRowFilter.Add(_dataView.Table.Columns["VehicleType"], CALVENIA.HomeBase.Utils.DataViewRowFilter.Expression.Equal, _txtVehicleType);
			// Registration number, manufacturer and model use LIKE matching, while id and type use
			// equality.
			_dataViewRowFilter.Add(_dataView.Table.Columns["RegNumber"], CALVENIA.HomeBase.Utils.DataViewRowFilter.Expression.LIKE, _txtRegNumber);
			_dataViewRowFilter.Add(_dataView.Table.Columns["Manufacturer"], CALVENIA.HomeBase.Utils.DataViewRowFilter.Expression.LIKE, _txtManufacturer);
			_dataViewRowFilter.Add(_dataView.Table.Columns["Model"], CALVENIA.HomeBase.Utils.DataViewRowFilter.Expression.LIKE, _txtModel);

			// A steering criterion is always added, because the else branch covers every case
			// where Left is unchecked. Results therefore never mix left-hand and right-hand drive
			// vehicles.
			if (radioButtonLeft.Checked == true)
			{
				_dataViewRowFilter.Add(_dataView.Table.Columns["RightHandDrive"], CALVENIA.HomeBase.Utils.DataViewRowFilter.Expression.Equal, "False");
			}
			else
			{
				_dataViewRowFilter.Add(_dataView.Table.Columns["RightHandDrive"], CALVENIA.HomeBase.Utils.DataViewRowFilter.Expression.Equal, "True");
			}

            // Only add this criteria if user actually selected something from the combobox (!=1)
			if(System.Convert.ToInt32(comboBoxOwner.SelectedValue) > 1)
			{
                // Only values above 1 add a criterion. A null SelectedValue becomes 0 through
                // Convert.ToInt32 and adds nothing, and so does the value 1 that Clear sets.
                // CustomerId 5, for example, keeps only rows with OwnerId 5.
                _dataViewRowFilter.Add(_dataView.Table.Columns["OwnerId"], CALVENIA.HomeBase.Utils.DataViewRowFilter.Expression.Equal, comboBoxOwner.SelectedValue.ToString());
			}
			
			// The grid and the navigator are bound to this same view, so assigning the filter text
			// refreshes both of them.
			_dataView.RowFilter = _dataViewRowFilter.Text;
		}

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption1 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption2 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption4 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption6 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVehicleSearch));
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBoxSteering = new System.Windows.Forms.GroupBox();
            this.radioButtonRight = new System.Windows.Forms.RadioButton();
            this.radioButtonLeft = new System.Windows.Forms.RadioButton();
            this.comboBoxOwner = new System.Windows.Forms.ComboBox();
            this._txtVehicleType = new System.Windows.Forms.TextBox();
            this._txtRegNumber = new System.Windows.Forms.TextBox();
            this._txtManufacturer = new System.Windows.Forms.TextBox();
            this._txtModel = new System.Windows.Forms.TextBox();
            this._txtVehicleCriteriaId = new System.Windows.Forms.TextBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this._txtVehicleId = new System.Windows.Forms.TextBox();
            this._txtChassiNumber = new System.Windows.Forms.TextBox();
            this._txtVIN = new System.Windows.Forms.TextBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dbNavigator1 = new CALVENIA.HomeBase.Controls.DbNavigator();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.panel1.SuspendLayout();
            this.groupBoxSteering.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.groupBoxSteering);
            this.panel1.Controls.Add(this.comboBoxOwner);
            this.panel1.Controls.Add(this._txtVehicleType);
            this.panel1.Controls.Add(this._txtRegNumber);
            this.panel1.Controls.Add(this._txtManufacturer);
            this.panel1.Controls.Add(this._txtModel);
            this.panel1.Controls.Add(this._txtVehicleCriteriaId);
            this.panel1.Controls.Add(this.buttonSearch);
            this.panel1.Controls.Add(this.buttonClear);
            this.panel1.Controls.Add(this._txtVehicleId);
            this.panel1.Controls.Add(this._txtChassiNumber);
            this.panel1.Controls.Add(this._txtVIN);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 45);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(658, 203);
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this.panel1.TabIndex = 0;
            // 
            // groupBoxSteering
            // 
            this.groupBoxSteering.BackColor = System.Drawing.Color.Transparent;
            caption1.Description = "";
            caption1.Text = "Caption";
            caption1.Underline = false;
            caption1.VisibleCaption = false;
            caption1.VisibleShape = true;
            this.visualExtender1.SetCaption(this.groupBoxSteering, caption1);
            this.groupBoxSteering.Controls.Add(this.radioButtonRight);
            this.groupBoxSteering.Controls.Add(this.radioButtonLeft);
            this.groupBoxSteering.Location = new System.Drawing.Point(240, 8);
            this.groupBoxSteering.Name = "groupBoxSteering";
            this.groupBoxSteering.Size = new System.Drawing.Size(128, 80);
            this.visualExtender1.SetStyleSource(this.groupBoxSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this.groupBoxSteering.TabIndex = 25;
            this.groupBoxSteering.TabStop = false;
            this.groupBoxSteering.Text = "Steering";
            // 
            // radioButtonRight
            // 
            this.radioButtonRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonRight.Location = new System.Drawing.Point(16, 48);
            this.radioButtonRight.Name = "radioButtonRight";
            this.radioButtonRight.Size = new System.Drawing.Size(56, 24);
            this.visualExtender1.SetStyleSource(this.radioButtonRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this.radioButtonRight.TabIndex = 1;
            this.radioButtonRight.Text = "Right";
            // 
            // radioButtonLeft
            // 
            this.radioButtonLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonLeft.Location = new System.Drawing.Point(16, 24);
            this.radioButtonLeft.Name = "radioButtonLeft";
            this.radioButtonLeft.Size = new System.Drawing.Size(104, 24);
            this.visualExtender1.SetStyleSource(this.radioButtonLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this.radioButtonLeft.TabIndex = 0;
            this.radioButtonLeft.Text = "Left";
            // 
            // comboBoxOwner
            // 
            caption2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption2.AutoSize = false;
            caption2.Description = "";
            caption2.Size = 100;
            caption2.Text = "Owner:";
            caption2.Underline = false;
            caption2.VisibleCaption = true;
            caption2.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxOwner, caption2);
            this.comboBoxOwner.ItemHeight = 13;
            this.comboBoxOwner.Location = new System.Drawing.Point(16, 72);
            this.comboBoxOwner.Name = "comboBoxOwner";
            this.comboBoxOwner.Size = new System.Drawing.Size(208, 21);
            this.visualExtender1.SetStyleSource(this.comboBoxOwner, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this.comboBoxOwner.TabIndex = 23;
            this.comboBoxOwner.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxOwner_KeyDown);
            // 
            // _txtVehicleType
            // 
            this._txtVehicleType.Location = new System.Drawing.Point(440, 124);
            this._txtVehicleType.Name = "_txtVehicleType";
            this._txtVehicleType.Size = new System.Drawing.Size(208, 20);
            this.visualExtender1.SetStyleSource(this._txtVehicleType, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this._txtVehicleType.TabIndex = 12;
            this._txtVehicleType.Visible = false;
            this._txtVehicleType.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtVehicleId_KeyDown);
            // 
            // _txtRegNumber
            // 
            caption3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption3.AutoSize = false;
            caption3.Description = "";
            caption3.Size = 100;
            caption3.Text = "Registration No:";
            caption3.Underline = false;
            caption3.VisibleCaption = true;
            caption3.VisibleShape = true;
            this.visualExtender1.SetCaption(this._txtRegNumber, caption3);
            this._txtRegNumber.Location = new System.Drawing.Point(16, 24);
            this._txtRegNumber.MaxLength = 30;
            this._txtRegNumber.Name = "_txtRegNumber";
            this._txtRegNumber.Size = new System.Drawing.Size(208, 20);
            this.visualExtender1.SetStyleSource(this._txtRegNumber, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this._txtRegNumber.TabIndex = 13;
            this._txtRegNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtVehicleId_KeyDown);
            // 
            // _txtManufacturer
            // 
            caption4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption4.AutoSize = false;
            caption4.Description = "";
            caption4.Size = 100;
            caption4.Text = "Manufacturer:";
            caption4.Underline = false;
            caption4.VisibleCaption = true;
            caption4.VisibleShape = true;
            this.visualExtender1.SetCaption(this._txtManufacturer, caption4);
            this._txtManufacturer.Location = new System.Drawing.Point(16, 120);
            this._txtManufacturer.MaxLength = 50;
            this._txtManufacturer.Name = "_txtManufacturer";
            this._txtManufacturer.Size = new System.Drawing.Size(208, 20);
            this.visualExtender1.SetStyleSource(this._txtManufacturer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this._txtManufacturer.TabIndex = 18;
            this._txtManufacturer.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtVehicleId_KeyDown);
            // 
            // _txtModel
            // 
            caption5.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption5.AutoSize = false;
            caption5.Description = "";
            caption5.Size = 100;
            caption5.Text = "Model:";
            caption5.Underline = false;
            caption5.VisibleCaption = true;
            caption5.VisibleShape = true;
            this.visualExtender1.SetCaption(this._txtModel, caption5);
            this._txtModel.Location = new System.Drawing.Point(16, 168);
            this._txtModel.MaxLength = 50;
            this._txtModel.Name = "_txtModel";
            this._txtModel.Size = new System.Drawing.Size(208, 20);
            this.visualExtender1.SetStyleSource(this._txtModel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this._txtModel.TabIndex = 19;
            this._txtModel.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtVehicleId_KeyDown);
            // 
            // _txtVehicleCriteriaId
            // 
            this._txtVehicleCriteriaId.Location = new System.Drawing.Point(440, 98);
            this._txtVehicleCriteriaId.Name = "_txtVehicleCriteriaId";
            this._txtVehicleCriteriaId.Size = new System.Drawing.Size(208, 20);
            this.visualExtender1.SetStyleSource(this._txtVehicleCriteriaId, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this._txtVehicleCriteriaId.TabIndex = 20;
            this._txtVehicleCriteriaId.Visible = false;
            this._txtVehicleCriteriaId.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtVehicleId_KeyDown);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSearch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSearch.Location = new System.Drawing.Point(480, 168);
            this.buttonSearch.Name = "buttonSearch";
            shadow1.Visible = true;
            this.visualExtender1.SetShadow(this.buttonSearch, shadow1);
            this.buttonSearch.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonSearch, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this.buttonSearch.TabIndex = 1;
            this.buttonSearch.Text = "&Search";
            this.buttonSearch.UseVisualStyleBackColor = false;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClear.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClear.Location = new System.Drawing.Point(568, 168);
            this.buttonClear.Name = "buttonClear";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonClear, shadow2);
            this.buttonClear.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonClear, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this.buttonClear.TabIndex = 0;
            this.buttonClear.Text = "&Clear";
            this.buttonClear.UseVisualStyleBackColor = false;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // _txtVehicleId
            // 
            this._txtVehicleId.Location = new System.Drawing.Point(440, 48);
            this._txtVehicleId.Name = "_txtVehicleId";
            this._txtVehicleId.Size = new System.Drawing.Size(208, 20);
            this.visualExtender1.SetStyleSource(this._txtVehicleId, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this._txtVehicleId.TabIndex = 11;
            this._txtVehicleId.Visible = false;
            this._txtVehicleId.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtVehicleId_KeyDown);
            // 
            // _txtChassiNumber
            // 
            this._txtChassiNumber.Location = new System.Drawing.Point(440, 24);
            this._txtChassiNumber.MaxLength = 30;
            this._txtChassiNumber.Name = "_txtChassiNumber";
            this._txtChassiNumber.Size = new System.Drawing.Size(208, 20);
            this.visualExtender1.SetStyleSource(this._txtChassiNumber, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this._txtChassiNumber.TabIndex = 16;
            this._txtChassiNumber.Visible = false;
            this._txtChassiNumber.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtVehicleId_KeyDown);
            // 
            // _txtVIN
            // 
            this._txtVIN.Location = new System.Drawing.Point(440, 72);
            this._txtVIN.MaxLength = 30;
            this._txtVIN.Name = "_txtVIN";
            this._txtVIN.Size = new System.Drawing.Size(208, 20);
            this.visualExtender1.SetStyleSource(this._txtVIN, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this._txtVIN.TabIndex = 21;
            this._txtVIN.Visible = false;
            this._txtVIN.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtVehicleId_KeyDown);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.splitter1.Location = new System.Drawing.Point(0, 248);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(658, 8);
            this.visualExtender1.SetStyleSource(this.splitter1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.dataGrid1);
            this.panel2.Controls.Add(this.dbNavigator1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 256);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(658, 245);
            this.visualExtender1.SetStyleSource(this.panel2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this.panel2.TabIndex = 2;
            // 
            // dataGrid1
            // 
            this.dataGrid1.AllowNavigation = false;
            this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid1.CaptionText = "Result";
            this.dataGrid1.DataMember = "";
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(0, 24);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.ReadOnly = true;
            this.dataGrid1.Size = new System.Drawing.Size(658, 221);
            this.visualExtender1.SetStyleSource(this.dataGrid1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this.dataGrid1.TabIndex = 0;
            this.dataGrid1.SizeChanged += new System.EventHandler(this.dataGrid1_SizeChanged);
            this.dataGrid1.DoubleClick += new System.EventHandler(this.dataGrid1_DoubleClick);
            // 
            // dbNavigator1
            // 
            this.dbNavigator1.BackColor = System.Drawing.Color.Transparent;
            this.dbNavigator1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dbNavigator1.Location = new System.Drawing.Point(0, 0);
            this.dbNavigator1.Name = "dbNavigator1";
            this.dbNavigator1.ShowEditButtons = false;
            this.dbNavigator1.Size = new System.Drawing.Size(658, 24);
            this.visualExtender1.SetStyleSource(this.dbNavigator1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this.dbNavigator1.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.buttonClose);
            this.panel3.Controls.Add(this.buttonOK);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 501);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(658, 40);
            this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this.panel3.TabIndex = 3;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(570, 8);
            this.buttonClose.Name = "buttonClose";
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.buttonClose, shadow3);
            this.buttonClose.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonClose, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(482, 8);
            this.buttonOK.Name = "buttonOK";
            shadow4.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOK, shadow4);
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonOK, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.StyleParent);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // visualExtender1
            // 
            backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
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
            shadow5.Visible = true;
            this.visualExtender1.Shadows = shadow5;
            theme1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
            theme1.Brightness = 0;
            theme1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            theme1.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
            this.visualExtender1.Theme = theme1;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Near;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStrip2.Size = 5;
            titleStyle1.TitleStrip = titleStrip2;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = true;
            this.visualExtender1.SetBackground(this, background1);
            this.CancelButton = this.buttonClose;
            caption6.Description = "";
            captionControlStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle5.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionControlStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle6.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionControlStyle7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle7.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.FocusStyle = captionControlStyle7;
            captionControlStyle8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle8.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.HoverStyle = captionControlStyle8;
            caption6.Style = captionStyle2;
            caption6.Text = "Caption";
            caption6.Underline = false;
            caption6.VisibleCaption = false;
            caption6.VisibleShape = false;
            this.visualExtender1.SetCaption(this, caption6);
            this.ClientSize = new System.Drawing.Size(658, 541);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            hyperlinkStyle2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle2.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink1);
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(664, 566);
            this.Name = "FormVehicleSearch";
            this.Padding = new System.Windows.Forms.Padding(0, 45, 0, 0);
            requiredSignStyle2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign1);
            shadow6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow6.Visible = false;
            this.visualExtender1.SetShadow(this, shadow6);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
            title1.Image = ((System.Drawing.Image)(resources.GetObject("title2.Image")));
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle2.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Right;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.Fade;
            titleStrip1.Size = 2;
            titleStyle2.TitleStrip = titleStrip1;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Filter/Search by vehicles";
            title1.TitleText = "Vehicle Search";
            title1.VisibleSubtitle = true;
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title1);
            this.Load += new System.EventHandler(this.FormVehicleSearch_Load);
            this.LanguageChanged += new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(this.FormVehicleSearch_LanguageChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxSteering.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void FormVehicleSearch_Load(object sender, System.EventArgs e)
        {
			// CurrentRows leaves deleted rows out of the view. The empty filter and sort strings
			// are replaced by UpdateFilter right after.
			_dataView = new DataView(_orderSubject.dsOrders.Tables["Vehicles"], "", "", DataViewRowState.CurrentRows);
			_dataViewOwner = new DataView(_orderSubject.dsOrders.Customers, "", "", DataViewRowState.CurrentRows);

			// Owner
			comboBoxOwner.BeginUpdate();
			// The display and value members are set before DataSource so the combobox binds once,
			// with SelectedValue holding CustomerId.
			comboBoxOwner.DisplayMember = "CompanyName";
			comboBoxOwner.ValueMember = "CustomerId";
			comboBoxOwner.DataSource = _dataViewOwner;
			comboBoxOwner.EndUpdate();

			// Must come after the combobox is bound, because Clear sets SelectedValue, which needs
			// the data source. The first filter is applied before the grid binds, so the grid
			// opens on left-hand drive vehicles with no owner criterion.
			Clear();
			UpdateFilter();

            // Both controls bind to the same view with an empty member, so they share the form's
            // BindingContext entry that the OK and double-click handlers read Position from.
            dataGrid1.SetDataBinding(_dataView, "");
            dbNavigator1.SetDataBinding(_dataView, "");

			// Runs after binding, so the style applies to a grid that already shows the Vehicles
			// table.
			AddCustomDataTableStyle();
        }

		/// <summary>
		/// COLUMNS
		/// VehicleId
		/// RegNumber
		/// Milage
		/// Manufacturer
		/// Model
		/// 
		/// MappingName is needed (which is the ColumnName)
		/// HeaderText is needed (which is the user-friendly version)
		/// </summary>
		private void AddCustomDataTableStyle()
		{
			// Cleared first because the LanguageChanged handler calls this again, and each call
			// should leave a single Vehicles style.
			this.dataGrid1.TableStyles.Clear();
			System.Windows.Forms.DataGridTableStyle dgts = new DataGridTableStyle();
			// The grid uses a style only when its MappingName matches the bound table's name,
			// which here is Vehicles.
			dgts.MappingName = "Vehicles";
			dgts.AlternatingBackColor = Color.AliceBlue;
			dgts.GridLineColor = Color.MediumSlateBlue;

			DataGridColumnStyle dgtbc;
			dgtbc = new DataGridTextBoxColumn();
			dgtbc.MappingName = "VehicleId";
			dgtbc.HeaderText = Strings.VehicleIdentity;
			dgts.GridColumnStyles.Add(dgtbc);

			dgtbc = new DataGridTextBoxColumn();
			dgtbc.MappingName = "RegNumber";
			dgtbc.HeaderText = Strings.RegistrationNumber;
			dgts.GridColumnStyles.Add(dgtbc);

			dgtbc = new DataGridTextBoxColumn();
			dgtbc.MappingName = "Milage";
			dgtbc.HeaderText = Strings.Mileage;
			dgts.GridColumnStyles.Add(dgtbc);

			dgtbc = new DataGridTextBoxColumn();
			dgtbc.MappingName = "Manufacturer";
			dgtbc.HeaderText = Strings.Manufacturer;
			dgts.GridColumnStyles.Add(dgtbc);

			dgtbc = new DataGridTextBoxColumn();
			dgtbc.MappingName = "Model";
			dgtbc.HeaderText = Strings.Model;
			dgts.GridColumnStyles.Add(dgtbc);

			dataGrid1.TableStyles.Add(dgts);
			// Sizes the five columns added above to fill the grid's current width.
			SizeEqually(dataGrid1.TableStyles["Vehicles"]);
		}

        private void buttonSearch_Click(object sender, System.EventArgs e)
        {
			UpdateFilter();
        }

        private void buttonClear_Click(object sender, System.EventArgs e)
        {
            Clear();
			UpdateFilter();
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
			// Position is -1 when the filtered view has no rows. The dialog then stays open and
			// _selectedId keeps its value.
			if (this.BindingContext[this._dataView].Position == -1)
			{
				return;
			}

			// Position indexes the filtered and sorted view, not the underlying table.
			DataRowView drv = this._dataView[this.BindingContext[_dataView].Position];
			this._selectedId = System.Convert.ToInt32(drv["VehicleId"]);
			// Setting DialogResult closes a modal dialog and returns OK to the caller.
			this.DialogResult = DialogResult.OK;
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // buttonClose is also the form's CancelButton, so Escape ends the dialog the same way.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// This handler is shared by every criteria textbox, including the hidden ones.
        /// </summary>
        private void _txtVehicleId_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((e.KeyCode & Keys.Return) == Keys.Return)
            {
				this.UpdateFilter();
            }
        }

        /// <summary>
        /// Only the inputs are reset here, so callers must follow with UpdateFilter to change what
        /// the grid shows.
        /// </summary>
        private void Clear()
        {
			this._txtVehicleId.Text = string.Empty;
			this._txtVehicleType.Text = string.Empty;
			this._txtRegNumber.Text = string.Empty;
			this._txtChassiNumber.Text = string.Empty;
			this._txtManufacturer.Text = string.Empty;
			this._txtModel.Text = string.Empty;
			this._txtVehicleCriteriaId.Text = string.Empty;
			this._txtVIN.Text = string.Empty;
			this.radioButtonLeft.Checked = true;
			// Picks the customer whose CustomerId is 1, a value UpdateFilter treats as no owner
			// criterion.
			comboBoxOwner.SelectedValue = 1;
        }

        /// <summary>
        /// Same selection rule as buttonOK_Click, so a double-click on a row accepts it directly.
        /// </summary>
        private void dataGrid1_DoubleClick(object sender, System.EventArgs e)
        {
			if (this.BindingContext[this._dataView].Position == -1)
			{
				return;
			}

			DataRowView drv = this._dataView[this.BindingContext[_dataView].Position];
			this._selectedId = System.Convert.ToInt32(drv["VehicleId"]);
			this.DialogResult = DialogResult.OK;        
        }

        private void comboBoxOwner_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        
        }

        /// <summary>
        /// Header texts are fixed when a column style is created, so AddCustomDataTableStyle is
        /// called again at the end to pick up the new strings.
        /// </summary>
        private void FormVehicleSearch_LanguageChanged(object sender, System.EventArgs e)
        {
            this.Text = Strings.Dialog_VehicleSearch;
            visualExtender1.GetTitle(this).TitleText = Strings.Dialog_VehicleSearchTitle;
            visualExtender1.GetTitle(this).SubtitleText = Strings.Dialog_VehicleSearchSubTitle;

            visualExtender1.GetCaption(_txtRegNumber).Text = Strings.Dialog_VehicleSearchLabelVehicleID;
            visualExtender1.GetCaption(_txtManufacturer).Text = Strings.Dialog_VehicleSearchLabelManufacturer;
            visualExtender1.GetCaption(_txtModel).Text = Strings.Dialog_VehicleSearchLabelModel;
            visualExtender1.GetCaption(_txtVehicleCriteriaId).Text = Strings.Dialog_VehicleSearchLabelConfiguration;
            
            groupBoxSteering.Text = Strings.Dialog_VehicleSearchLabelSteering;
            radioButtonLeft.Text = Strings.Dialog_VehicleSearchLabelLeft;
            radioButtonRight.Text = Strings.Dialog_VehicleSearchLabelRight;

            buttonSearch.Text = Strings.Dialog_VehicleSearchButtonSearch;
            buttonClear.Text = Strings.Dialog_VehicleSearchButtonClear;
            buttonOK.Text = Strings.Dialog_VehicleSearchButtonOK;
            buttonClose.Text = Strings.Dialog_VehicleSearchButtonCancel;
            visualExtender1.GetCaption(comboBoxOwner).Text = Strings.Dialog_VehicleSearchLabelOwner;
            AddCustomDataTableStyle();
        }

        private void SizeEqually(DataGridTableStyle ts)
        {
            // Check for null
            if (ts == null)
            {
                return;
            }

            // Use the Number of columns to properly size the datagrid
            GridColumnStylesCollection gcsc = ts.GridColumnStyles;
            // Four pixels of the grid's width are kept back, and the visible scrollbar's width is
            // taken off as well.
            int totalWidth = this.dataGrid1.Size.Width - 4;
            if (IsScrollBarVisible(dataGrid1))
                totalWidth -= SystemInformation.VerticalScrollBarWidth;
            int lastColumnIndex = this.dataGrid1.TableStyles[0].GridColumnStyles.Count - 1;
            gcsc[lastColumnIndex].Width = 0;
            // Integer division gives each column except the last the same width, and the last
            // column takes the remainder. For example, a 658-pixel grid with no scrollbar leaves
            // 654 pixels: four columns get 130 each, and the last gets 654 - 4*130 = 134.
            int width = totalWidth / this.dataGrid1.TableStyles[0].GridColumnStyles.Count;
            for (int i = 0; i < lastColumnIndex; i++)
            {
                gcsc[i].Width = width;
            }
            gcsc[lastColumnIndex].Width = totalWidth - (this.dataGrid1.TableStyles[0].GridColumnStyles.Count - 1) * width;
        }

        /// <summary>
        /// Looks through the grid's direct child controls for a VScrollBar and returns the Visible
        /// value of the first one found. It returns false if the grid has none.
        /// </summary>
        private bool IsScrollBarVisible(Control aControl)
        {
            foreach (Control control in aControl.Controls)
            {
                if (control.GetType().Equals(typeof(System.Windows.Forms.VScrollBar)))
                    return control.Visible;
            }
            return false;
        }

        /// <summary>
        /// Keeps the columns filling the grid whenever docking or the splitter changes its size.
        /// </summary>
        private void dataGrid1_SizeChanged(object sender, System.EventArgs e)
        {
            SizeEqually(dataGrid1.TableStyles["Vehicles"]);
        }

		/// <summary>
		/// Read-only to callers; it holds -1 unless the dialog closed with OK.
		/// </summary>
		public int SelectedId
		{
			get { return this._selectedId; }
		}
    }
}
