/*
 * Shows a dialog for searching the VehiclesCriteria table of the orders data set held in
 * _orderSubject and returns the picked row's id through SelectedId. Load wraps that table in one
 * DataView, builds the region list, fills the usage list, resets the inputs and runs a first
 * UpdateFilter. It then binds the grid, the navigator and the vehicle type list. Search, Clear and
 * the Return key all lead to UpdateFilter, which rebuilds one DataViewRowFilter and writes its
 * text to the view's RowFilter. OK and double-click read the current binding position of that
 * view, so Load must have run first.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using CALVENIA.HomeBase.Controls;
using CALVENIA.HomeBase.Utils;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Resources;

namespace CALVENIA.HomeBase {
	/// <summary>
	/// Summary description for FormVehicleCriteriaSearch.
	/// </summary>
	public class FormVehicleCriteriaSearch : FormBase, IObserver {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonSearch;
        /// <summary>
        /// Holds the captions, titles and shadows of the controls; the language handler later reads
        /// the captions and titles back from it by control.
        /// </summary>
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.TextBox _txtManufacturer;
        private System.Windows.Forms.TextBox _txtModel;
        private System.Windows.Forms.TextBox _txtVehicleCriteriaId;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Bound in Load to the same DataView as the grid, so moving through rows here moves the
        /// grid's current row too.
        /// </summary>
        private DbNavigator dbNavigator1;
        /// <summary>
        /// Stays null until Load runs. UpdateFilter, OK and double-click all dereference it, so
        /// none of them may run before Load.
        /// </summary>
        private DataView _dataView = null;
        private ComboBox comboBoxRoadType;
        private GroupBox groupBoxSteering;
        private RadioButton radioButtonRight;
        private RadioButton radioButtonLeft;
        /// <summary>
        /// Created once in the constructor and reused; UpdateFilter empties it at the start of
        /// every call.
        /// </summary>
        private DataViewRowFilter _dataViewRowFilter = null;
        /// <summary>
        /// Starts as null. In C#, null plus a string gives just that string, so the first append in
        /// Load yields "('DEU'" with no leading text.
        /// </summary>
        private string _region;
        private ComboBox comboBoxVehicleType;
        /// <summary>
        /// Looked up from ServiceManager in Load only if it is still null at that point.
        /// </summary>
        private IConfigurationService _iconfigurationService = null;
        /// <summary>
        /// Written only by the OK and double-click handlers, and only when the view has a current
        /// row.
        /// </summary>
        private int _selectedId = -1;
        private VehicleTypeList _vehicleTypeList;

        /// <summary>
		/// Default contructor
		/// </summary>
		public FormVehicleCriteriaSearch(){
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            // Must exist before Load, because Load's call to UpdateFilter clears and refills it.
            _dataViewRowFilter = new DataViewRowFilter();
            // Used by Load as the data source of the vehicle type combo box and disposed together
            // with the form.
            _vehicleTypeList = new VehicleTypeList();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing){
			// The combo box's data bindings are cleared before the components container and the
			// vehicle type list are disposed. The base form is disposed last in both branches.
			if (disposing){
                comboBoxVehicleType.DataBindings.Clear();
				if(components != null){
					components.Dispose();
                    _vehicleTypeList.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Called from Load, Search, Clear and the Return key. It reads every criterion control and
        /// _region, so _dataView and _region must already be set by Load.
        /// </summary>
        private void UpdateFilter() {
            _dataViewRowFilter.Clear();
            // The filter is rebuilt from scratch each time, so every criterion below must be
            // re-added on each search; the row with VehicleCriteriaId 1 and rows in Completed or
            // Outdated status are always hidden.
            _dataViewRowFilter.Add(_dataView.Table.Columns["VehicleCriteriaId"], DataViewRowFilter.Expression.NotEqual, "1");
            _dataViewRowFilter.Add(_dataView.Table.Columns["Status"], DataViewRowFilter.Expression.NotEqual, Convert.ToInt32(VehiclesCriteriaStatusType.Completed).ToString());
            _dataViewRowFilter.Add(_dataView.Table.Columns["Status"], DataViewRowFilter.Expression.NotEqual, Convert.ToInt32(VehiclesCriteriaStatusType.Outdated).ToString());
            // Because Load sets ValueMember to "Id", SelectedValue is the Id of the chosen
            // VehicleTypeList entry, not its display name.
            _dataViewRowFilter.Add(_dataView.Table.Columns["VehicleType"], DataViewRowFilter.Expression.Equal, comboBoxVehicleType.SelectedValue);
            _dataViewRowFilter.Add(_dataView.Table.Columns["Manufacturer"], DataViewRowFilter.Expression.Equal, _txtManufacturer);
            _dataViewRowFilter.Add(_dataView.Table.Columns["Model"], DataViewRowFilter.Expression.Equal, _txtModel);
            // _region is already a parenthesised, quoted list. For example, a single configured
            // region "DEU" gives "('DEU')".
            _dataViewRowFilter.Add(_dataView.Table.Columns["CountriesIsoCode3"], DataViewRowFilter.Expression.IN, _region);

            // Steering is always part of the filter: Left matches RightHandDrive False, anything
            // else matches True, so there is no "either side" option.
            if (radioButtonLeft.Checked) {
                _dataViewRowFilter.Add(_dataView.Table.Columns["RightHandDrive"], DataViewRowFilter.Expression.Equal, "False");
            } else {
                _dataViewRowFilter.Add(_dataView.Table.Columns["RightHandDrive"], DataViewRowFilter.Expression.Equal, "True");
            }

            // The road type is matched by enum name against the selected text; the "?" entry added
            // in Load matches no name, so choosing it adds no RoadType condition.
            foreach (VehicleRoadType myRoadType in Enum.GetValues(typeof(VehicleRoadType))) {
                // Convert.ToString turns a null SelectedItem into an empty string, which matches
                // no enum name, so nothing is added for it.
                if (Convert.ToString(myRoadType) == Convert.ToString(comboBoxRoadType.SelectedItem)) {
                    // The enum's numeric value is passed as text. For example, a member with value
                    // 2 adds a RoadType equal to "2" condition.
                    _dataViewRowFilter.Add(_dataView.Table.Columns["RoadType"], DataViewRowFilter.Expression.Equal, Convert.ToInt32(myRoadType).ToString());
                }
            }

            // The Configuration text box is matched against the Name column, which is also the
            // first column shown in the grid.
            _dataViewRowFilter.Add(_dataView.Table.Columns["Name"], DataViewRowFilter.Expression.Equal, _txtVehicleCriteriaId.Text);

            // Setting RowFilter re-evaluates the view at once, and the grid and navigator follow
            // because both are bound to this same DataView.
            _dataView.RowFilter = _dataViewRowFilter.Text;

        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
            this.components = new System.ComponentModel.Container();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption2 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption4 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption6 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds1 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Captions captions1 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption7 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink2 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow7 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVehicleCriteriaSearch));
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxVehicleType = new System.Windows.Forms.ComboBox();
            this.groupBoxSteering = new System.Windows.Forms.GroupBox();
            this.radioButtonRight = new System.Windows.Forms.RadioButton();
            this.radioButtonLeft = new System.Windows.Forms.RadioButton();
            this.comboBoxRoadType = new System.Windows.Forms.ComboBox();
            this._txtManufacturer = new System.Windows.Forms.TextBox();
            this._txtModel = new System.Windows.Forms.TextBox();
            this._txtVehicleCriteriaId = new System.Windows.Forms.TextBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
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
            this.panel1.Controls.Add(this.comboBoxVehicleType);
            this.panel1.Controls.Add(this.groupBoxSteering);
            this.panel1.Controls.Add(this.comboBoxRoadType);
            this.panel1.Controls.Add(this._txtManufacturer);
            this.panel1.Controls.Add(this._txtModel);
            this.panel1.Controls.Add(this._txtVehicleCriteriaId);
            this.panel1.Controls.Add(this.buttonSearch);
            this.panel1.Controls.Add(this.buttonClear);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 45);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(658, 155);
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.panel1.TabIndex = 0;
            // 
            // comboBoxVehicleType
            // 
            caption1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption1.Description = "";
            captionControlStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            captionControlStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle1.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle1.DefaultStyle = captionControlStyle1;
            captionControlStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle2.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle1.DisabledStyle = captionControlStyle2;
            captionControlStyle3.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Line;
            captionControlStyle3.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            captionControlStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle3.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle1.FocusStyle = captionControlStyle3;
            captionControlStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle4.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle1.HoverStyle = captionControlStyle4;
            caption1.Style = captionStyle1;
            caption1.Text = "Type:";
            caption1.Underline = false;
            caption1.VisibleCaption = true;
            caption1.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxVehicleType, caption1);
            this.comboBoxVehicleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVehicleType.DropDownWidth = 256;
            hyperlinkStyle1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle1.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink1.Style = hyperlinkStyle1;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this.comboBoxVehicleType, hyperlink1);
            this.comboBoxVehicleType.ItemHeight = 13;
            this.comboBoxVehicleType.Location = new System.Drawing.Point(248, 24);
            this.comboBoxVehicleType.Name = "comboBoxVehicleType";
            requiredSignStyle1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign1.Style = requiredSignStyle1;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.comboBoxVehicleType, requiredSign1);
            shadow1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow1.Visible = false;
            this.visualExtender1.SetShadow(this.comboBoxVehicleType, shadow1);
            this.comboBoxVehicleType.Size = new System.Drawing.Size(208, 21);
            this.visualExtender1.SetStyleSource(this.comboBoxVehicleType, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.comboBoxVehicleType.TabIndex = 25;
            // 
            // groupBoxSteering
            // 
            this.groupBoxSteering.BackColor = System.Drawing.Color.Transparent;
            caption2.Description = "";
            caption2.Text = "Caption";
            caption2.Underline = false;
            caption2.VisibleCaption = false;
            caption2.VisibleShape = true;
            this.visualExtender1.SetCaption(this.groupBoxSteering, caption2);
            this.groupBoxSteering.Controls.Add(this.radioButtonRight);
            this.groupBoxSteering.Controls.Add(this.radioButtonLeft);
            this.groupBoxSteering.Location = new System.Drawing.Point(480, 14);
            this.groupBoxSteering.Name = "groupBoxSteering";
            this.groupBoxSteering.Size = new System.Drawing.Size(128, 80);
            this.visualExtender1.SetStyleSource(this.groupBoxSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.groupBoxSteering.TabIndex = 24;
            this.groupBoxSteering.TabStop = false;
            this.groupBoxSteering.Text = "Steering";
            // 
            // radioButtonRight
            // 
            this.radioButtonRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonRight.Location = new System.Drawing.Point(16, 48);
            this.radioButtonRight.Name = "radioButtonRight";
            this.radioButtonRight.Size = new System.Drawing.Size(56, 24);
            this.visualExtender1.SetStyleSource(this.radioButtonRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.radioButtonRight.TabIndex = 1;
            this.radioButtonRight.Text = "Right";
            // 
            // radioButtonLeft
            // 
            this.radioButtonLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonLeft.Location = new System.Drawing.Point(16, 24);
            this.radioButtonLeft.Name = "radioButtonLeft";
            this.radioButtonLeft.Size = new System.Drawing.Size(104, 24);
            this.visualExtender1.SetStyleSource(this.radioButtonLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.radioButtonLeft.TabIndex = 0;
            this.radioButtonLeft.Text = "Left";
            // 
            // comboBoxRoadType
            // 
            caption3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption3.Description = "";
            caption3.Size = 130;
            caption3.Text = "Usage:";
            caption3.Underline = false;
            caption3.VisibleCaption = true;
            caption3.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxRoadType, caption3);
            this.comboBoxRoadType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRoadType.Location = new System.Drawing.Point(248, 72);
            this.comboBoxRoadType.Name = "comboBoxRoadType";
            this.comboBoxRoadType.Size = new System.Drawing.Size(208, 21);
            this.visualExtender1.SetStyleSource(this.comboBoxRoadType, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.comboBoxRoadType.TabIndex = 23;
            // 
            // _txtManufacturer
            // 
            caption4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption4.Description = "";
            caption4.Size = 130;
            caption4.Text = "Manufacturer:";
            caption4.Underline = false;
            caption4.VisibleCaption = true;
            caption4.VisibleShape = true;
            this.visualExtender1.SetCaption(this._txtManufacturer, caption4);
            this._txtManufacturer.Location = new System.Drawing.Point(16, 72);
            this._txtManufacturer.MaxLength = 50;
            this._txtManufacturer.Name = "_txtManufacturer";
            this._txtManufacturer.Size = new System.Drawing.Size(208, 20);
            this.visualExtender1.SetStyleSource(this._txtManufacturer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this._txtManufacturer.TabIndex = 18;
            this._txtManufacturer.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtVehicleId_KeyDown);
            // 
            // _txtModel
            // 
            caption5.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption5.Description = "";
            caption5.Size = 130;
            caption5.Text = "Model:";
            caption5.Underline = false;
            caption5.VisibleCaption = true;
            caption5.VisibleShape = true;
            this.visualExtender1.SetCaption(this._txtModel, caption5);
            this._txtModel.Location = new System.Drawing.Point(16, 120);
            this._txtModel.MaxLength = 50;
            this._txtModel.Name = "_txtModel";
            this._txtModel.Size = new System.Drawing.Size(208, 20);
            this.visualExtender1.SetStyleSource(this._txtModel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this._txtModel.TabIndex = 19;
            this._txtModel.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtVehicleId_KeyDown);
            // 
            // _txtVehicleCriteriaId
            // 
            caption6.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption6.Description = "";
            caption6.Size = 130;
            caption6.Text = "Configuration:";
            caption6.Underline = false;
            caption6.VisibleCaption = true;
            caption6.VisibleShape = true;
            this.visualExtender1.SetCaption(this._txtVehicleCriteriaId, caption6);
            this._txtVehicleCriteriaId.Location = new System.Drawing.Point(16, 24);
            this._txtVehicleCriteriaId.Name = "_txtVehicleCriteriaId";
            this._txtVehicleCriteriaId.Size = new System.Drawing.Size(208, 20);
            this.visualExtender1.SetStyleSource(this._txtVehicleCriteriaId, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this._txtVehicleCriteriaId.TabIndex = 20;
            this._txtVehicleCriteriaId.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtVehicleId_KeyDown);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonSearch.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSearch.Location = new System.Drawing.Point(480, 120);
            this.buttonSearch.Name = "buttonSearch";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonSearch, shadow2);
            this.buttonSearch.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonSearch, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.buttonSearch.TabIndex = 1;
            this.buttonSearch.Text = "&Search";
            this.buttonSearch.UseVisualStyleBackColor = false;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonClear.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClear.Location = new System.Drawing.Point(568, 120);
            this.buttonClear.Name = "buttonClear";
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.buttonClear, shadow3);
            this.buttonClear.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonClear, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.buttonClear.TabIndex = 0;
            this.buttonClear.Text = "&Clear";
            this.buttonClear.UseVisualStyleBackColor = false;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 200);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(658, 8);
            this.visualExtender1.SetStyleSource(this.splitter1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.dataGrid1);
            this.panel2.Controls.Add(this.dbNavigator1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 208);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(658, 333);
            this.visualExtender1.SetStyleSource(this.panel2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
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
            this.dataGrid1.Size = new System.Drawing.Size(658, 309);
            this.visualExtender1.SetStyleSource(this.dataGrid1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.dataGrid1.TabIndex = 0;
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
            this.visualExtender1.SetStyleSource(this.dbNavigator1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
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
            this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.panel3.TabIndex = 3;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonClose.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.Location = new System.Drawing.Point(570, 8);
            this.buttonClose.Name = "buttonClose";
            shadow4.Visible = true;
            this.visualExtender1.SetShadow(this.buttonClose, shadow4);
            this.buttonClose.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonClose, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOK.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.Location = new System.Drawing.Point(482, 8);
            this.buttonOK.Name = "buttonOK";
            shadow5.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOK, shadow5);
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonOK, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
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
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionStyle2.FocusStyle = captionControlStyle7;
            captionStyle2.HoverStyle = captionControlStyle8;
            captions1.Style = captionStyle2;
            captions1.VisibleCaption = true;
            captions1.VisibleShape = true;
            this.visualExtender1.Captions = captions1;
            this.visualExtender1.HostingForm = this;
            hyperlinks1.Style = hyperlinkStyle2;
            hyperlinks1.Visible = true;
            this.visualExtender1.Hyperlinks = hyperlinks1;
            requiredSigns1.Style = requiredSignStyle2;
            requiredSigns1.Visible = true;
            this.visualExtender1.RequiredSigns = requiredSigns1;
            shadow6.Visible = true;
            this.visualExtender1.Shadows = shadow6;
            theme1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
            theme1.Brightness = PureComponents.EntrySet.Extenders.VisualExtender.Brightness.Dark;
            theme1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            theme1.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
            this.visualExtender1.Theme = theme1;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Top;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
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
            caption7.Description = "";
            captionStyle3.DefaultStyle = captionControlStyle9;
            captionStyle3.DisabledStyle = captionControlStyle10;
            captionStyle3.FocusStyle = captionControlStyle11;
            captionStyle3.HoverStyle = captionControlStyle12;
            caption7.Style = captionStyle3;
            caption7.Text = "Caption";
            caption7.Underline = false;
            caption7.VisibleCaption = false;
            caption7.VisibleShape = false;
            this.visualExtender1.SetCaption(this, caption7);
            this.ClientSize = new System.Drawing.Size(658, 541);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            hyperlink2.Style = hyperlinkStyle3;
            hyperlink2.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink2);
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(664, 566);
            this.Name = "FormVehicleCriteriaSearch";
            this.Padding = new System.Windows.Forms.Padding(0, 45, 0, 0);
            requiredSign2.Style = requiredSignStyle3;
            requiredSign2.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign2);
            shadow7.Visible = false;
            this.visualExtender1.SetShadow(this, shadow7);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            title1.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle2.TitleColor = System.Drawing.Color.White;
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            titleStrip2.Size = 2;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Filter/Search by configuration";
            title1.TitleText = "Configuration Search";
            title1.VisibleSubtitle = true;
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title1);
            this.Load += new System.EventHandler(this.FormVehicleCriteriaSearch_Load);
            this.LanguageChanged += new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(this.FormVehicleCriteriaSearch_LanguageChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxSteering.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.ResumeLayout(false);

		}
        /// <summary>
        /// Builds the region clause once per load; _region is appended to, never reset, so a second
        /// Load on the same instance would concatenate a second list. Example: Regions "DEU,AUT"
        /// gives "('DEU','AUT')", used as the IN operand in UpdateFilter.
        /// </summary>
        void FormVehicleCriteriaSearch_Load(object sender, EventArgs e) {
            // Empty filter and sort strings with CurrentRows, so deleted rows are excluded and the
            // view starts unsorted.
            _dataView = new DataView(_orderSubject.dsOrders.Tables["VehiclesCriteria"], "", "", DataViewRowState.CurrentRows);
            if (_iconfigurationService == null) {
                _iconfigurationService = (IConfigurationService)ServiceManager.Services.Service<IConfigurationService>();
            }
            // The string is split on commas without trimming. "DEU, AUT" keeps the space in "
            // AUT", and an empty Regions value gives one empty entry, so the list becomes "('')".
            string[] regions = _iconfigurationService.HomeBaseConfiguration.Regions.Split(Convert.ToChar(","));
            int count = 0;
            foreach (string myRegion in regions) {
                if (count == 0) {
                    _region += @"('" + myRegion + @"'";
                }
                else {
                    _region += @",'" + myRegion + @"'";
                }
                count++;
            }
            // Closes the list after the loop. The opening parenthesis is written only with the
            // first region.
            _region += ")";

            // "?" goes first so index 0 means no usage restriction; the enum names follow in
            // declaration order.
            comboBoxRoadType.Items.Add("?");
            // Enum.GetNames orders the names by their underlying values, so index 1 onward follows
            // the numeric order of VehicleRoadType.
            comboBoxRoadType.Items.AddRange(System.Enum.GetNames(typeof(VehicleRoadType)));
            // Clear must run before UpdateFilter so the first filter uses empty text boxes and the
            // Left steering choice.
            Clear();
            // Runs before SetDataBinding, so the grid first shows an already filtered view.
            UpdateFilter();
            // The grid, the navigator and the OK and double-click handlers all use
            // BindingContext[_dataView, ""], so they share one current position.
            dataGrid1.SetDataBinding(_dataView, "");
            dbNavigator1.SetDataBinding(_dataView, "");
            // Added after binding. The style is keyed by table name, so it applies to the view
            // bound above.
            AddCustomDataTableStyle();

            // The vehicle type source is bound after the first UpdateFilter, so that first pass
            // reads SelectedValue before PersonalCar is selected.
            comboBoxVehicleType.BeginUpdate();
            // DisplayMember and ValueMember name properties of the VehicleTypesArray elements. Id
            // is what UpdateFilter compares against the VehicleType column.
            comboBoxVehicleType.DisplayMember = "Name";
            comboBoxVehicleType.ValueMember = "Id";
            comboBoxVehicleType.DataSource = _vehicleTypeList.VehicleTypesArray;
            // No handler in this class reacts to this selection. The PersonalCar condition takes
            // effect only from the next UpdateFilter call.
            comboBoxVehicleType.SelectedValue = Convert.ToInt32(VehicleTypes.PersonalCar);
            comboBoxVehicleType.EndUpdate();
            
            
        }
        /// <summary>
        /// Only Name, Manufacturer and Model get column styles, so the grid shows just these three
        /// columns; ts1 takes effect only if MappingName equals the table name.
        /// </summary>
        private void AddCustomDataTableStyle() {
            DataGridTableStyle ts1 = new DataGridTableStyle();
            ts1.MappingName = "VehiclesCriteria";    // Must set to the DataTable.TableName
            ts1.AlternatingBackColor = Color.AliceBlue;
            ts1.GridLineColor = Color.MediumSlateBlue;

            // Create new DataGridColumnStyle objects here
            DataGridColumnStyle TextNorvedex = new DataGridTextBoxColumn();
            // The widths 350 + 125 + 125 add up to 600 pixels, which fits inside the form's
            // 658-pixel client width.
            TextNorvedex.Width = 350;
            TextNorvedex.MappingName = "Name";
            // The header texts are read when this method runs. The language handler does not
            // refresh them, so they keep the language in effect at Load.
            TextNorvedex.HeaderText = CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleCriteriaSearchLabelConfiguration;
            ts1.GridColumnStyles.Add(TextNorvedex);

            TextNorvedex = new DataGridTextBoxColumn();
            TextNorvedex.Width = 125;
            TextNorvedex.MappingName = "Manufacturer";
            TextNorvedex.HeaderText = CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleCriteriaSearchLabelManufacturer;
            ts1.GridColumnStyles.Add(TextNorvedex);

            TextNorvedex = new DataGridTextBoxColumn();
            TextNorvedex.Width = 125;
            TextNorvedex.MappingName = "Model";
            TextNorvedex.HeaderText = CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleCriteriaSearchLabelModel;
            ts1.GridColumnStyles.Add(TextNorvedex);

            // Called once per Load. A second call on the same instance would add another style
            // with the same mapping name.
            dataGrid1.TableStyles.Add(ts1);
        }

        /// <summary>
        /// Re-reads all inputs, including the vehicle type and usage combo boxes, and re-filters
        /// the view.
        /// </summary>
        private void buttonSearch_Click(object sender, EventArgs e) {
            UpdateFilter();
        }

        /// <summary>
        /// Clear runs first, so the new filter reflects the emptied text boxes and the Left
        /// steering choice at once.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e) {
            Clear();
            UpdateFilter();
        }

        /// <summary>
        /// Position -1 means the view is empty, for example when the filter matches nothing; the
        /// dialog then stays open and SelectedId keeps its previous value, -1 unless a row was
        /// picked before.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e) {
            // The key (_dataView, "") is the same one passed to SetDataBinding, so this position
            // is the grid's current row.
            if (BindingContext[_dataView, ""].Position != -1) {
                DataRowView myView = _dataView[BindingContext[_dataView, ""].Position];
                // The id comes from the row at the current position in the filtered view, not from
                // the underlying table index.
                _selectedId = Convert.ToInt32(myView["VehicleCriteriaId"]);
                // Setting DialogResult on a modally shown form closes it, and the caller then
                // reads SelectedId.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Leaves _selectedId as it was. The designer also makes this button the form's
        /// CancelButton, so Escape takes the same path.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Shared by all three text boxes so that Return runs the search from any of them.
        /// </summary>
        private void _txtVehicleId_KeyDown(object sender, KeyEventArgs e) {
            // Any key other than Return is passed through unchanged, so typing in the boxes does
            // not re-filter.
            if (e.KeyCode == Keys.Return) {
                UpdateFilter();
            }
        }

        /// <summary>
        /// Only the text boxes and steering are reset; the vehicle type and usage selections are
        /// kept.
        /// </summary>
        private void Clear() {
            _txtManufacturer.Text = string.Empty;
            _txtModel.Text = string.Empty;
            _txtVehicleCriteriaId.Text = string.Empty;
            // Left and Right share groupBoxSteering, so checking Left unchecks Right and the next
            // filter uses RightHandDrive False.
            radioButtonLeft.Checked = true;
        }

        /// <summary>
        /// Same selection rule as OK, so a double-click on a row returns its id and closes the
        /// dialog.
        /// </summary>
        private void dataGrid1_DoubleClick(object sender, EventArgs e) {
            // Mirrors buttonOK_Click; a change to how the id is read must be made in both
            // handlers.
            if (BindingContext[_dataView, ""].Position != -1) {
                DataRowView myView = _dataView[BindingContext[_dataView, ""].Position];
                _selectedId = Convert.ToInt32(myView["VehicleCriteriaId"]);
                DialogResult = DialogResult.OK;
            }
        }


        private void comboBoxOwner_KeyDown(object sender, KeyEventArgs e) {

        }

        /// <summary>
        /// Re-applies every visible label from the resource strings; a new captioned control needs
        /// a line here or it stays in the designer language.
        /// </summary>
        private void FormVehicleCriteriaSearch_LanguageChanged(object sender, EventArgs e) {
            // Sets the window caption, which is separate from the extender title set on the next
            // two lines.
            this.Text = Strings.Dialog_VehicleCriteriaSearch;
            this.visualExtender1.GetTitle(this).TitleText = Strings.Dialog_VehicleCriteriaSearchTitle;
            this.visualExtender1.GetTitle(this).SubtitleText = Strings.Dialog_VehicleCriteriaSearchSubTitle;
            this.visualExtender1.GetCaption(this._txtVehicleCriteriaId).Text = Strings.Dialog_VehicleCriteriaSearchLabelConfiguration;
            this.visualExtender1.GetCaption(this._txtManufacturer).Text = Strings.Dialog_VehicleCriteriaSearchLabelManufacturer;
            this.visualExtender1.GetCaption(this._txtModel).Text = Strings.Dialog_VehicleCriteriaSearchLabelModel;
            this.visualExtender1.GetCaption(this.comboBoxVehicleType).Text = Strings.Dialog_VehicleCriteriaSearchLabelVehicleType;
            this.visualExtender1.GetCaption(this.comboBoxRoadType).Text = Strings.Dialog_VehicleCriteriaSearchLabelUsage;

            this.groupBoxSteering.Text = Strings.Dialog_VehicleCriteriaSearchLabelSteering;
            this.radioButtonLeft.Text = Strings.Dialog_VehicleCriteriaSearchLeft;
            this.radioButtonRight.Text = Strings.Dialog_VehicleCriteriaSearchRight;
            this.buttonSearch.Text = Strings.Dialog_VehicleCriteriaSearchButtonSearch;
            this.buttonClear.Text = Strings.Dialog_VehicleCriteriaSearchButtonClear;
            this.buttonOK.Text = Strings.Dialog_VehicleCriteriaSearchButtonOK;
            this.buttonClose.Text = Strings.Dialog_VehicleCriteriaSearchButtonCancel;
        }
        #region Properties
        /// <summary>
        /// -1 unless the dialog ended with OK on a row, so callers should check DialogResult before
        /// using it.
        /// </summary>
        public int SelectedId {
            get { return _selectedId; }
        }
        #endregion
    }
}
