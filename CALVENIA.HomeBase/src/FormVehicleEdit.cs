/*
 * Runs a dialog that creates or edits one vehicle in the shared order subject. On Load it
 * subscribes to the order subject's events and resolves the configuration service. It then builds
 * a region- and status-filtered criteria view, applies software-version limits and calls LoadData.
 * LoadData binds the combo boxes while _locked is set, then fills them from the current vehicle
 * row or from defaults. Change handlers push each selection into the order subject. Axle
 * configurations are read from XML files into a list that is kept parallel to the configuration
 * combo's items. OK runs IsDataValid, then SaveData, which adds or updates the vehicle and then
 * closes the dialog; Dispose detaches the event handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;

using CALVENIA.HomeBase.Utils;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.HomeBase {
	/// <summary>
	/// Summary description for FormVehicleEdit.
	/// </summary>
	public class FormVehicleEdit : FormBase, CALVENIA.HomeBase.Interfaces.IObserver
	{	
		/// <summary>
		/// Owns visualExtender1 and errorProvider1, which are created with it, so disposing it
		/// releases both.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
		/// <summary>
		/// IsDataValid sets one message per checked control; an empty message clears that control's
		/// icon.
		/// </summary>
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button buttonNewVehicleCriteria;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel1;
		private CALVENIA.HomeBase.Controls.IntelliCombo intelliComboModel;
		private CALVENIA.HomeBase.Controls.IntelliCombo intelliComboManufacturer;
		private System.Windows.Forms.ComboBox comboBoxVehicleCriteria;
		private System.Windows.Forms.ComboBox comboBoxVehicleType;
		private System.Windows.Forms.ComboBox comboBoxOwner;
        private System.Windows.Forms.TextBox textBoxRegNumber;
		private System.Windows.Forms.GroupBox groupBoxSteering;
		private System.Windows.Forms.RadioButton radioButtonRight;
		private System.Windows.Forms.RadioButton radioButtonLeft;
		private System.Windows.Forms.TextBox textBoxModelYear;
		/// <summary>
		/// View over the Models table; its RowFilter follows the chosen manufacturer, and the model
		/// combo is bound to it.
		/// </summary>
		private DataView _modelView = new DataView();
		/// <summary>
		/// Supplies VehicleTypesArray to the vehicle type combo and is disposed together with the
		/// form.
		/// </summary>
		private VehicleTypeList _vehicleTypeList;
		/// <summary>
		/// Built once in Load with the region and status filter and then kept for the life of the
		/// form.
		/// </summary>
		private DataView _vehiclesCriteriaSource;
		/// <summary>
		/// Axle configurations read from disk; entry i here is item i in comboBoxVehicleCriteria,
		/// because both are filled together.
		/// </summary>
		List<AxleConfiguration> configurations = new List<AxleConfiguration>();
		private System.Windows.Forms.Button buttonNewCustomer;
		/// <summary>
		/// True while LoadData binds and fills the controls. The manufacturer, model, type and
		/// criteria handlers and the criteria-changed handler do nothing while it is set.
		/// </summary>
		private bool _locked = false;
		private CALVENIA.HomeBase.Interfaces.IConfigurationService _iconfigurationService;
		/// <summary>
		/// Set by the NewAxleConfiguration event; SelectNewConfigurationInComboBox reads it once
		/// and clears it.
		/// </summary>
		private string newConfigurationName;
		/// <summary>
		/// Set only when an existing vehicle is loaded. It stays 0 for a new vehicle, and SaveData
		/// turns 0 into 1.
		/// </summary>
		private int currentVehicleCriteriaId;
		/// <summary>
		/// Passed unchanged to Add and Update along with the entered values.
		/// </summary>
		private string _chassiNumber = string.Empty;
		private string _VINcode = string.Empty;

		/// <summary>
		/// Builds the controls first, then the vehicle type list, which must exist before LoadData
		/// binds it.
		/// </summary>
		public FormVehicleEdit()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_vehicleTypeList = new VehicleTypeList();
		}

		/// <summary>
		/// Ties the dialog to the given form; StartPosition is CenterParent, so it opens over that
		/// owner.
		/// </summary>
		public FormVehicleEdit(Form owner)
			: this()
		{
			Owner = owner;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Data sources are detached first, so disposing the combos does not touch the
				// bound views.
				comboBoxOwner.DataSource = null;
				comboBoxVehicleType.DataSource = null;
				intelliComboManufacturer.DataSource = null;
				intelliComboModel.DataSource = null;
				comboBoxVehicleCriteria.DataSource = null;

				if (components != null)
				{
					components.Dispose();
					// The constructor always runs InitializeComponent, which creates components,
					// so the type list is disposed whenever the form was constructed.
					_vehicleTypeList.Dispose();
				}

				// Detaches from the order subject; without this the handler attached in Load keeps
				// this disposed form reachable and keeps firing.
				_orderSubject.NewAxleConfiguration -= new CALVENIA.HomeBase.Data.OrderSubject.AxleConfigurationEventHandler(_orderSubject_NewAxleConfiguration);
				_orderSubject.SelectedVehicleCriteriaChanged -= new OrderSubject.SelectedVehicleCriteriaEventHandler(_orderSubject_SelectedVehicleCriteriaChanged);
				_orderSubject.SelectedCustomerChanged -= new OrderSubject.SelectedCustomerEventHandler(_orderSubject_SelectedCustomerChanged);
			}
			// The base form is disposed last, after the order-subject handlers are gone.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption2 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink2 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink3 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption4 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink4 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink5 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow7 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption6 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle22 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle23 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle24 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Flag flag1 = new PureComponents.EntrySet.Extenders.VisualExtender.Flag();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink6 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow8 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption7 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle25 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle26 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle27 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle28 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink7 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign7 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow9 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption8 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle29 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle30 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle31 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle32 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink8 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign8 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow10 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption9 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle33 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle34 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle35 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle36 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink9 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign9 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow11 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption10 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle37 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle38 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle39 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle40 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink10 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormVehicleEdit));
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign10 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow12 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption11 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle41 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle42 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle43 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle44 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink11 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign11 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow13 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds1 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Captions captions1 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle45 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle46 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle47 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle48 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow14 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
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
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.textBoxModelYear = new System.Windows.Forms.TextBox();
            this.groupBoxSteering = new System.Windows.Forms.GroupBox();
            this.radioButtonRight = new System.Windows.Forms.RadioButton();
            this.radioButtonLeft = new System.Windows.Forms.RadioButton();
            this.intelliComboModel = new CALVENIA.HomeBase.Controls.IntelliCombo();
            this.intelliComboManufacturer = new CALVENIA.HomeBase.Controls.IntelliCombo();
            this.comboBoxVehicleCriteria = new System.Windows.Forms.ComboBox();
            this.comboBoxVehicleType = new System.Windows.Forms.ComboBox();
            this.comboBoxOwner = new System.Windows.Forms.ComboBox();
            this.textBoxRegNumber = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonNewCustomer = new System.Windows.Forms.Button();
            this.buttonNewVehicleCriteria = new System.Windows.Forms.Button();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBoxSteering.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonOK.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(410, 8);
            this.buttonOK.Name = "buttonOK";
            shadow1.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOK, shadow1);
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonOK, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.AssemblyStyle);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(498, 8);
            this.buttonCancel.Name = "buttonCancel";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonCancel, shadow2);
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.AssemblyStyle);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.panel1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 50);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(8);
            this.panel3.Size = new System.Drawing.Size(588, 304);
            this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.AssemblyStyle);
            this.panel3.TabIndex = 11;
            // 
            // panel1
            // 
            backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle1.ImageStyle = imageStyle1;
            watermarkStyle1.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle1.WatermarkStyle = watermarkStyle1;
            background1.Style = backgroundStyle1;
            background1.Visible = true;
            this.visualExtender1.SetBackground(this.panel1, background1);
            caption1.Description = "";
            captionControlStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle1.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle2.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle3.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle4.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle1.DefaultStyle = captionControlStyle1;
            captionStyle1.DisabledStyle = captionControlStyle2;
            captionStyle1.FocusStyle = captionControlStyle3;
            captionStyle1.HoverStyle = captionControlStyle4;
            caption1.Style = captionStyle1;
            caption1.Text = "Caption";
            caption1.Underline = false;
            caption1.VisibleCaption = false;
            caption1.VisibleShape = false;
            this.visualExtender1.SetCaption(this.panel1, caption1);
            this.panel1.Controls.Add(this.textBoxModelYear);
            this.panel1.Controls.Add(this.groupBoxSteering);
            this.panel1.Controls.Add(this.intelliComboModel);
            this.panel1.Controls.Add(this.intelliComboManufacturer);
            this.panel1.Controls.Add(this.comboBoxVehicleCriteria);
            this.panel1.Controls.Add(this.comboBoxVehicleType);
            this.panel1.Controls.Add(this.comboBoxOwner);
            this.panel1.Controls.Add(this.textBoxRegNumber);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            hyperlinkStyle1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle1.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink1.Style = hyperlinkStyle1;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this.panel1, hyperlink1);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            requiredSignStyle1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign1.Style = requiredSignStyle1;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panel1, requiredSign1);
            shadow3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.panel1, shadow3);
            this.panel1.Size = new System.Drawing.Size(572, 288);
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.panel1.TabIndex = 1;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle1.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.LinearGradient;
            titleStrip1.Size = 4;
            titleStyle1.TitleStrip = titleStrip1;
            title1.Style = titleStyle1;
            title1.SubtitleText = "Subtitle text / description";
            title1.TitleText = "Information:";
            title1.VisibleTitleStrip = false;
            this.visualExtender1.SetTitle(this.panel1, title1);
            // 
            // textBoxModelYear
            // 
            caption2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption2.Description = "";
            captionControlStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle5.FillStyle = PureComponents.EntrySet.FillStyle.LinearGradient;
            captionControlStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle5.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle6.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle7.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Fixed3D;
            captionControlStyle7.FillStyle = PureComponents.EntrySet.FillStyle.LinearGradient;
            captionControlStyle7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle7.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle8.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionStyle2.FocusStyle = captionControlStyle7;
            captionStyle2.HoverStyle = captionControlStyle8;
            caption2.Style = captionStyle2;
            caption2.Text = "Model Year:";
            caption2.Underline = false;
            caption2.VisibleCaption = true;
            caption2.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxModelYear, caption2);
            hyperlinkStyle2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle2.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink2.Style = hyperlinkStyle2;
            hyperlink2.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxModelYear, hyperlink2);
            this.textBoxModelYear.Location = new System.Drawing.Point(296, 128);
            this.textBoxModelYear.Name = "textBoxModelYear";
            requiredSignStyle2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign2.Style = requiredSignStyle2;
            requiredSign2.Visible = false;
            this.visualExtender1.SetRequiredSign(this.textBoxModelYear, requiredSign2);
            shadow4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow4.Visible = false;
            this.visualExtender1.SetShadow(this.textBoxModelYear, shadow4);
            this.textBoxModelYear.Size = new System.Drawing.Size(256, 20);
            this.visualExtender1.SetStyleSource(this.textBoxModelYear, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.textBoxModelYear.TabIndex = 5;
            // 
            // groupBoxSteering
            // 
            caption3.Description = "";
            captionControlStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle9.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle10.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle11.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Fixed3D;
            captionControlStyle11.FillStyle = PureComponents.EntrySet.FillStyle.LinearGradient;
            captionControlStyle11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle11.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle12.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Fixed3D;
            captionControlStyle12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle12.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle3.DefaultStyle = captionControlStyle9;
            captionStyle3.DisabledStyle = captionControlStyle10;
            captionStyle3.FocusStyle = captionControlStyle11;
            captionStyle3.HoverStyle = captionControlStyle12;
            caption3.Style = captionStyle3;
            caption3.Text = "Caption";
            caption3.Underline = false;
            caption3.VisibleCaption = false;
            caption3.VisibleShape = true;
            this.visualExtender1.SetCaption(this.groupBoxSteering, caption3);
            this.groupBoxSteering.Controls.Add(this.radioButtonRight);
            this.groupBoxSteering.Controls.Add(this.radioButtonLeft);
            hyperlinkStyle3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle3.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink3.Style = hyperlinkStyle3;
            hyperlink3.Visible = false;
            this.visualExtender1.SetHyperlink(this.groupBoxSteering, hyperlink3);
            this.groupBoxSteering.Location = new System.Drawing.Point(296, 216);
            this.groupBoxSteering.Name = "groupBoxSteering";
            requiredSignStyle3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSignStyle3.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.TopLeftOutside;
            requiredSignStyle3.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Arrow;
            requiredSign3.Style = requiredSignStyle3;
            requiredSign3.Visible = false;
            this.visualExtender1.SetRequiredSign(this.groupBoxSteering, requiredSign3);
            shadow5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow5.Visible = false;
            this.visualExtender1.SetShadow(this.groupBoxSteering, shadow5);
            this.groupBoxSteering.Size = new System.Drawing.Size(256, 56);
            this.visualExtender1.SetStyleSource(this.groupBoxSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.groupBoxSteering.TabIndex = 34;
            this.groupBoxSteering.TabStop = false;
            this.groupBoxSteering.Text = "Steering";
            // 
            // radioButtonRight
            // 
            this.radioButtonRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonRight.Location = new System.Drawing.Point(8, 32);
            this.radioButtonRight.Name = "radioButtonRight";
            this.radioButtonRight.Size = new System.Drawing.Size(88, 16);
            this.visualExtender1.SetStyleSource(this.radioButtonRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.AssemblyStyle);
            this.radioButtonRight.TabIndex = 1;
            this.radioButtonRight.Text = "Right";
            this.radioButtonRight.CheckedChanged += new System.EventHandler(this.radioButtonRight_CheckedChanged);
            // 
            // radioButtonLeft
            // 
            this.radioButtonLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonLeft.Location = new System.Drawing.Point(8, 16);
            this.radioButtonLeft.Name = "radioButtonLeft";
            this.radioButtonLeft.Size = new System.Drawing.Size(88, 16);
            this.visualExtender1.SetStyleSource(this.radioButtonLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.AssemblyStyle);
            this.radioButtonLeft.TabIndex = 0;
            this.radioButtonLeft.Text = "Left";
            this.radioButtonLeft.CheckedChanged += new System.EventHandler(this.radioButtonLeft_CheckedChanged);
            // 
            // intelliComboModel
            // 
            this.intelliComboModel.AlwaysUpperCase = false;
            caption4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption4.Description = "";
            captionControlStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle13.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle14.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle15.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Fixed3D;
            captionControlStyle15.FillStyle = PureComponents.EntrySet.FillStyle.LinearGradient;
            captionControlStyle15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle15.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle16.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Fixed3D;
            captionControlStyle16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle16.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.DefaultStyle = captionControlStyle13;
            captionStyle4.DisabledStyle = captionControlStyle14;
            captionStyle4.FocusStyle = captionControlStyle15;
            captionStyle4.HoverStyle = captionControlStyle16;
            caption4.Style = captionStyle4;
            caption4.Text = "Model:";
            caption4.Underline = false;
            caption4.VisibleCaption = true;
            caption4.VisibleShape = true;
            this.visualExtender1.SetCaption(this.intelliComboModel, caption4);
            hyperlinkStyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle4.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink4.Style = hyperlinkStyle4;
            hyperlink4.Visible = false;
            this.visualExtender1.SetHyperlink(this.intelliComboModel, hyperlink4);
            this.intelliComboModel.IntelliActivated = true;
            this.intelliComboModel.ItemHeight = 13;
            this.intelliComboModel.Location = new System.Drawing.Point(296, 80);
            this.intelliComboModel.Name = "intelliComboModel";
            requiredSignStyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSignStyle4.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.TopLeftOutside;
            requiredSignStyle4.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Arrow;
            requiredSign4.Style = requiredSignStyle4;
            requiredSign4.Visible = false;
            this.visualExtender1.SetRequiredSign(this.intelliComboModel, requiredSign4);
            shadow6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow6.Visible = false;
            this.visualExtender1.SetShadow(this.intelliComboModel, shadow6);
            this.intelliComboModel.Size = new System.Drawing.Size(256, 21);
            this.visualExtender1.SetStyleSource(this.intelliComboModel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.intelliComboModel.TabIndex = 4;
            this.intelliComboModel.SelectedIndexChanged += new System.EventHandler(this.intelliComboModel_SelectedIndexChanged);
            // 
            // intelliComboManufacturer
            // 
            this.intelliComboManufacturer.AlwaysUpperCase = false;
            caption5.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption5.Description = "";
            captionControlStyle17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle17.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle18.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle19.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Fixed3D;
            captionControlStyle19.FillStyle = PureComponents.EntrySet.FillStyle.LinearGradient;
            captionControlStyle19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle19.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle20.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Fixed3D;
            captionControlStyle20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle20.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle5.DefaultStyle = captionControlStyle17;
            captionStyle5.DisabledStyle = captionControlStyle18;
            captionStyle5.FocusStyle = captionControlStyle19;
            captionStyle5.HoverStyle = captionControlStyle20;
            caption5.Style = captionStyle5;
            caption5.Text = "Manufacturer:";
            caption5.Underline = false;
            caption5.VisibleCaption = true;
            caption5.VisibleShape = true;
            this.visualExtender1.SetCaption(this.intelliComboManufacturer, caption5);
            hyperlinkStyle5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle5.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink5.Style = hyperlinkStyle5;
            hyperlink5.Visible = false;
            this.visualExtender1.SetHyperlink(this.intelliComboManufacturer, hyperlink5);
            this.intelliComboManufacturer.IntelliActivated = true;
            this.intelliComboManufacturer.ItemHeight = 13;
            this.intelliComboManufacturer.Location = new System.Drawing.Point(296, 32);
            this.intelliComboManufacturer.Name = "intelliComboManufacturer";
            requiredSignStyle5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSignStyle5.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.TopLeftOutside;
            requiredSignStyle5.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Arrow;
            requiredSign5.Style = requiredSignStyle5;
            requiredSign5.Visible = false;
            this.visualExtender1.SetRequiredSign(this.intelliComboManufacturer, requiredSign5);
            shadow7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow7.Visible = false;
            this.visualExtender1.SetShadow(this.intelliComboManufacturer, shadow7);
            this.intelliComboManufacturer.Size = new System.Drawing.Size(256, 21);
            this.visualExtender1.SetStyleSource(this.intelliComboManufacturer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.intelliComboManufacturer.TabIndex = 3;
            this.intelliComboManufacturer.SelectedIndexChanged += new System.EventHandler(this.intelliComboManufacturer_SelectedIndexChanged);
            // 
            // comboBoxVehicleCriteria
            // 
            caption6.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption6.Description = "";
            captionControlStyle21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle21.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle22.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle23.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Fixed3D;
            captionControlStyle23.FillStyle = PureComponents.EntrySet.FillStyle.LinearGradient;
            captionControlStyle23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle23.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle24.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Fixed3D;
            captionControlStyle24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle24.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle6.DefaultStyle = captionControlStyle21;
            captionStyle6.DisabledStyle = captionControlStyle22;
            captionStyle6.FocusStyle = captionControlStyle23;
            captionStyle6.HoverStyle = captionControlStyle24;
            caption6.Style = captionStyle6;
            caption6.Text = "Vehicle Configuration:";
            caption6.Underline = false;
            caption6.VisibleCaption = true;
            caption6.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxVehicleCriteria, caption6);
            this.comboBoxVehicleCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            flag1.Color = System.Drawing.SystemColors.Control;
            flag1.Data = null;
            flag1.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.TopRight;
            flag1.Shape = PureComponents.EntrySet.Extenders.VisualExtender.FlagShape.Plus;
            flag1.Visible = true;
            this.visualExtender1.SetFlag(this.comboBoxVehicleCriteria, flag1);
            hyperlinkStyle6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle6.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink6.Style = hyperlinkStyle6;
            hyperlink6.Visible = false;
            this.visualExtender1.SetHyperlink(this.comboBoxVehicleCriteria, hyperlink6);
            this.comboBoxVehicleCriteria.ItemHeight = 13;
            this.comboBoxVehicleCriteria.Location = new System.Drawing.Point(16, 128);
            this.comboBoxVehicleCriteria.Name = "comboBoxVehicleCriteria";
            requiredSignStyle6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSignStyle6.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.TopLeftOutside;
            requiredSign6.Style = requiredSignStyle6;
            requiredSign6.Visible = false;
            this.visualExtender1.SetRequiredSign(this.comboBoxVehicleCriteria, requiredSign6);
            shadow8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow8.Visible = false;
            this.visualExtender1.SetShadow(this.comboBoxVehicleCriteria, shadow8);
            this.comboBoxVehicleCriteria.Size = new System.Drawing.Size(248, 21);
            this.visualExtender1.SetStyleSource(this.comboBoxVehicleCriteria, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.comboBoxVehicleCriteria.TabIndex = 2;
            this.comboBoxVehicleCriteria.Visible = false;
            this.comboBoxVehicleCriteria.SelectedIndexChanged += new System.EventHandler(this.comboBoxVehicleCriteria_SelectedIndexChanged);
            // 
            // comboBoxVehicleType
            // 
            caption7.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption7.Description = "";
            captionControlStyle25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle25.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle26.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle27.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Fixed3D;
            captionControlStyle27.FillStyle = PureComponents.EntrySet.FillStyle.LinearGradient;
            captionControlStyle27.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle27.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle28.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Fixed3D;
            captionControlStyle28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle28.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle7.DefaultStyle = captionControlStyle25;
            captionStyle7.DisabledStyle = captionControlStyle26;
            captionStyle7.FocusStyle = captionControlStyle27;
            captionStyle7.HoverStyle = captionControlStyle28;
            caption7.Style = captionStyle7;
            caption7.Text = "Vehicle Type:";
            caption7.Underline = false;
            caption7.VisibleCaption = true;
            caption7.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxVehicleType, caption7);
            this.comboBoxVehicleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            hyperlinkStyle7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle7.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink7.Style = hyperlinkStyle7;
            hyperlink7.Visible = false;
            this.visualExtender1.SetHyperlink(this.comboBoxVehicleType, hyperlink7);
            this.comboBoxVehicleType.ItemHeight = 13;
            this.comboBoxVehicleType.Location = new System.Drawing.Point(296, 176);
            this.comboBoxVehicleType.Name = "comboBoxVehicleType";
            requiredSignStyle7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSignStyle7.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.TopLeftOutside;
            requiredSignStyle7.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Arrow;
            requiredSign7.Style = requiredSignStyle7;
            requiredSign7.Visible = false;
            this.visualExtender1.SetRequiredSign(this.comboBoxVehicleType, requiredSign7);
            shadow9.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow9.Visible = false;
            this.visualExtender1.SetShadow(this.comboBoxVehicleType, shadow9);
            this.comboBoxVehicleType.Size = new System.Drawing.Size(256, 21);
            this.visualExtender1.SetStyleSource(this.comboBoxVehicleType, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.comboBoxVehicleType.TabIndex = 6;
            this.comboBoxVehicleType.SelectedIndexChanged += new System.EventHandler(this.comboBoxVehicleType_SelectedIndexChanged);
            // 
            // comboBoxOwner
            // 
            caption8.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption8.Description = "";
            captionControlStyle29.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle29.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle29.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle30.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle31.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Fixed3D;
            captionControlStyle31.FillStyle = PureComponents.EntrySet.FillStyle.LinearGradient;
            captionControlStyle31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle31.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle32.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Fixed3D;
            captionControlStyle32.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle32.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle8.DefaultStyle = captionControlStyle29;
            captionStyle8.DisabledStyle = captionControlStyle30;
            captionStyle8.FocusStyle = captionControlStyle31;
            captionStyle8.HoverStyle = captionControlStyle32;
            caption8.Style = captionStyle8;
            caption8.Text = "Owner:";
            caption8.Underline = false;
            caption8.VisibleCaption = true;
            caption8.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxOwner, caption8);
            this.comboBoxOwner.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            hyperlinkStyle8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle8.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink8.Style = hyperlinkStyle8;
            hyperlink8.Visible = false;
            this.visualExtender1.SetHyperlink(this.comboBoxOwner, hyperlink8);
            this.comboBoxOwner.ItemHeight = 13;
            this.comboBoxOwner.Location = new System.Drawing.Point(16, 80);
            this.comboBoxOwner.Name = "comboBoxOwner";
            requiredSignStyle8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSignStyle8.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.TopLeftOutside;
            requiredSign8.Style = requiredSignStyle8;
            requiredSign8.Visible = false;
            this.visualExtender1.SetRequiredSign(this.comboBoxOwner, requiredSign8);
            shadow10.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow10.Visible = false;
            this.visualExtender1.SetShadow(this.comboBoxOwner, shadow10);
            this.comboBoxOwner.Size = new System.Drawing.Size(256, 21);
            this.visualExtender1.SetStyleSource(this.comboBoxOwner, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.comboBoxOwner.TabIndex = 1;
            // 
            // textBoxRegNumber
            // 
            caption9.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption9.Description = "";
            captionControlStyle33.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle33.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle33.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle34.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle34.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle35.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Fixed3D;
            captionControlStyle35.FillStyle = PureComponents.EntrySet.FillStyle.LinearGradient;
            captionControlStyle35.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle35.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle36.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Fixed3D;
            captionControlStyle36.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle36.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle9.DefaultStyle = captionControlStyle33;
            captionStyle9.DisabledStyle = captionControlStyle34;
            captionStyle9.FocusStyle = captionControlStyle35;
            captionStyle9.HoverStyle = captionControlStyle36;
            caption9.Style = captionStyle9;
            caption9.Text = "VIN:";
            caption9.Underline = false;
            caption9.VisibleCaption = true;
            caption9.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxRegNumber, caption9);
            hyperlinkStyle9.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle9.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink9.Style = hyperlinkStyle9;
            hyperlink9.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxRegNumber, hyperlink9);
            this.textBoxRegNumber.Location = new System.Drawing.Point(16, 32);
            this.textBoxRegNumber.Name = "textBoxRegNumber";
            requiredSignStyle9.Color = System.Drawing.SystemColors.InfoText;
            requiredSignStyle9.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.TopLeftOutside;
            requiredSignStyle9.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Arrow;
            requiredSign9.Style = requiredSignStyle9;
            requiredSign9.Visible = true;
            this.visualExtender1.SetRequiredSign(this.textBoxRegNumber, requiredSign9);
            shadow11.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow11.Visible = false;
            this.visualExtender1.SetShadow(this.textBoxRegNumber, shadow11);
            this.textBoxRegNumber.Size = new System.Drawing.Size(256, 20);
            this.visualExtender1.SetStyleSource(this.textBoxRegNumber, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.textBoxRegNumber.TabIndex = 0;
            this.textBoxRegNumber.TextChanged += new System.EventHandler(this.textBoxRegNumber_TextChanged);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.buttonNewCustomer);
            this.panel2.Controls.Add(this.buttonNewVehicleCriteria);
            this.panel2.Controls.Add(this.buttonCancel);
            this.panel2.Controls.Add(this.buttonOK);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 354);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(588, 40);
            this.visualExtender1.SetStyleSource(this.panel2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.AssemblyStyle);
            this.panel2.TabIndex = 10;
            // 
            // buttonNewCustomer
            // 
            this.buttonNewCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNewCustomer.BackColor = System.Drawing.SystemColors.Control;
            caption10.Description = "";
            captionStyle10.DefaultStyle = captionControlStyle37;
            captionStyle10.DisabledStyle = captionControlStyle38;
            captionStyle10.FocusStyle = captionControlStyle39;
            captionStyle10.HoverStyle = captionControlStyle40;
            caption10.Style = captionStyle10;
            caption10.Text = "Caption";
            caption10.Underline = false;
            caption10.VisibleCaption = false;
            caption10.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonNewCustomer, caption10);
            this.buttonNewCustomer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink10.Style = hyperlinkStyle10;
            hyperlink10.Value = "fgrgr";
            hyperlink10.Visible = true;
            this.visualExtender1.SetHyperlink(this.buttonNewCustomer, hyperlink10);
            this.buttonNewCustomer.Image = ((System.Drawing.Image)(resources.GetObject("buttonNewCustomer.Image")));
            this.buttonNewCustomer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNewCustomer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNewCustomer.Location = new System.Drawing.Point(8, 8);
            this.buttonNewCustomer.Name = "buttonNewCustomer";
            requiredSign10.Style = requiredSignStyle10;
            requiredSign10.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonNewCustomer, requiredSign10);
            shadow12.Visible = true;
            this.visualExtender1.SetShadow(this.buttonNewCustomer, shadow12);
            this.buttonNewCustomer.Size = new System.Drawing.Size(120, 23);
            this.visualExtender1.SetStyleSource(this.buttonNewCustomer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.buttonNewCustomer.TabIndex = 3;
            this.buttonNewCustomer.Text = "New Customer";
            this.buttonNewCustomer.UseVisualStyleBackColor = false;
            // 
            // buttonNewVehicleCriteria
            // 
            this.buttonNewVehicleCriteria.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonNewVehicleCriteria.BackColor = System.Drawing.SystemColors.ControlLight;
            caption11.Description = "";
            captionStyle11.DefaultStyle = captionControlStyle41;
            captionStyle11.DisabledStyle = captionControlStyle42;
            captionStyle11.FocusStyle = captionControlStyle43;
            captionStyle11.HoverStyle = captionControlStyle44;
            caption11.Style = captionStyle11;
            caption11.Text = "Caption";
            caption11.Underline = false;
            caption11.VisibleCaption = false;
            caption11.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonNewVehicleCriteria, caption11);
            this.buttonNewVehicleCriteria.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink11.Style = hyperlinkStyle11;
            hyperlink11.Value = "fgrgr";
            hyperlink11.Visible = true;
            this.visualExtender1.SetHyperlink(this.buttonNewVehicleCriteria, hyperlink11);
            this.buttonNewVehicleCriteria.Image = ((System.Drawing.Image)(resources.GetObject("buttonNewVehicleCriteria.Image")));
            this.buttonNewVehicleCriteria.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNewVehicleCriteria.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNewVehicleCriteria.Location = new System.Drawing.Point(136, 8);
            this.buttonNewVehicleCriteria.Name = "buttonNewVehicleCriteria";
            requiredSign11.Style = requiredSignStyle11;
            requiredSign11.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonNewVehicleCriteria, requiredSign11);
            shadow13.Visible = true;
            this.visualExtender1.SetShadow(this.buttonNewVehicleCriteria, shadow13);
            this.buttonNewVehicleCriteria.Size = new System.Drawing.Size(176, 23);
            this.visualExtender1.SetStyleSource(this.buttonNewVehicleCriteria, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.buttonNewVehicleCriteria.TabIndex = 0;
            this.buttonNewVehicleCriteria.Text = "New Vehicle &Configuration";
            this.buttonNewVehicleCriteria.UseVisualStyleBackColor = false;
            this.buttonNewVehicleCriteria.Visible = false;
            // 
            // visualExtender1
            // 
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            backgrounds1.Style = backgroundStyle2;
            backgrounds1.Visible = true;
            this.visualExtender1.Backgrounds = backgrounds1;
            captionStyle12.DefaultStyle = captionControlStyle45;
            captionStyle12.DisabledStyle = captionControlStyle46;
            captionStyle12.FocusStyle = captionControlStyle47;
            captionStyle12.HoverStyle = captionControlStyle48;
            captions1.Style = captionStyle12;
            captions1.VisibleCaption = true;
            captions1.VisibleShape = true;
            this.visualExtender1.Captions = captions1;
            this.visualExtender1.HostingForm = this;
            hyperlinks1.Style = hyperlinkStyle12;
            hyperlinks1.Visible = true;
            this.visualExtender1.Hyperlinks = hyperlinks1;
            requiredSigns1.Style = requiredSignStyle12;
            requiredSigns1.Visible = true;
            this.visualExtender1.RequiredSigns = requiredSigns1;
            shadow14.Visible = true;
            this.visualExtender1.Shadows = shadow14;
            theme1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
            theme1.Brightness = 0;
            theme1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            theme1.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
            this.visualExtender1.Theme = theme1;
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle2.TitleColor = System.Drawing.Color.White;
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            titleStrip2.Size = 5;
            titleStyle2.TitleStrip = titleStrip2;
            titles1.Style = titleStyle2;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            this.visualExtender1.FlagClicked += new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender.FlagClickedEventHandler(this.visualExtender1_FlagClicked);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
            // 
            // FormVehicleEdit
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            backgroundStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            backgroundStyle3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(202)))), ((int)(((byte)(254)))));
            backgroundStyle3.ImageStyle = imageStyle3;
            watermarkStyle3.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle3.WatermarkStyle = watermarkStyle3;
            background2.Style = backgroundStyle3;
            background2.Visible = true;
            this.visualExtender1.SetBackground(this, background2);
            this.CancelButton = this.buttonCancel;
            caption12.Description = "";
            captionControlStyle49.FillStyle = PureComponents.EntrySet.FillStyle.LinearGradient;
            captionControlStyle49.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle49.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle50.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle50.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle51.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle51.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle52.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle52.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle13.DefaultStyle = captionControlStyle49;
            captionStyle13.DisabledStyle = captionControlStyle50;
            captionStyle13.FocusStyle = captionControlStyle51;
            captionStyle13.HoverStyle = captionControlStyle52;
            caption12.Style = captionStyle13;
            caption12.Text = "Caption";
            caption12.Underline = false;
            caption12.VisibleCaption = false;
            caption12.VisibleShape = false;
            this.visualExtender1.SetCaption(this, caption12);
            this.ClientSize = new System.Drawing.Size(588, 394);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            hyperlinkStyle13.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle13.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink12.Style = hyperlinkStyle13;
            hyperlink12.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink12);
            this.Name = "FormVehicleEdit";
            this.Padding = new System.Windows.Forms.Padding(0, 50, 0, 0);
            requiredSignStyle13.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign12.Style = requiredSignStyle13;
            requiredSign12.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign12);
            shadow15.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow15.Visible = false;
            this.visualExtender1.SetShadow(this, shadow15);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.Text = "Edit Vehicle";
            title2.Image = ((System.Drawing.Image)(resources.GetObject("title2.Image")));
            titleStyle3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle3.FillStyle = PureComponents.EntrySet.FillStyle.Image;
            titleStyle3.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle3.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip3.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip3.FillStyle = PureComponents.EntrySet.FillStyle.LinearGradient;
            titleStrip3.Size = 2;
            titleStyle3.TitleStrip = titleStrip3;
            title2.Style = titleStyle3;
            title2.SubtitleText = "Edit entered vehicle data";
            title2.TitleText = "Edit Vehicle";
            title2.VisibleSubtitle = true;
            title2.VisibleTitle = true;
            title2.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title2);
            this.Load += new System.EventHandler(this.FormVehicleEdit_Load);
            this.LanguageChanged += new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(this.FormVehicleEdit_LanguageChanged);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.groupBoxSteering.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
		#region IsDataValid
		/// <summary>
		/// Every field is checked, not just up to the first failure, so all error icons are shown
		/// together. Returns false if any field fails.
		/// </summary>
		private bool IsDataValid()
		{
			// Starts true; each failing check sets it false, and nothing sets it back.
			bool isValid = true;
			// Leaves two pixels between each checked control and its error icon.
			errorProvider1.SetIconPadding(textBoxModelYear, 2);
			errorProvider1.SetIconPadding(textBoxRegNumber, 2);
			errorProvider1.SetIconPadding(intelliComboManufacturer, 2);
			errorProvider1.SetIconPadding(intelliComboModel, 2);

			//Model Year
			if(!(textBoxModelYear.Text.Trim()==null || textBoxModelYear.Text.Trim().Length==0))
			{
				try
				{
					// Parsed the same way in SaveData, so text that passes here also parses there.
					string format = "yyyy";
					DateTimeFormatInfo dfi = new CultureInfo("",false).DateTimeFormat;
					// The parse is used only to check the text; a year must be exactly four digits
					// under the invariant culture, so "98" or "1998 " inside the text fail.
					DateTime d = DateTime.ParseExact(textBoxModelYear.Text.Trim(), format, dfi);
					errorProvider1.SetError(textBoxModelYear, "");
				}
				catch
				{
					errorProvider1.SetError(textBoxModelYear, "Please enter a valid year.");
					isValid = false;
				}
			} else
			{
				// Clears an error left over from an earlier check.
				errorProvider1.SetError(textBoxModelYear, "");
			}

			//RegNumber
			if(textBoxRegNumber.Text.Trim().Length < 1)
			{
				// The length is measured after trimming, so "   " counts as empty and fails.
				errorProvider1.SetError(textBoxRegNumber, "Please enter a registration number.");
				isValid = false;
			} else if (textBoxRegNumber.Text.Trim().Length > 30)
			{
				// The limit applies to trimmed text: 30 characters pass, 31 fail.
				errorProvider1.SetError(textBoxRegNumber, "Registration number is to long.");
				isValid = false;
			} else {
				errorProvider1.SetError(textBoxRegNumber, "");
			}

			//Manufacturer
			if(intelliComboManufacturer.Text.Trim().Length > 50)
			{
				// Manufacturer and model may be left empty; only more than 50 trimmed characters
				// fail.
				errorProvider1.SetError(intelliComboManufacturer, "Manufacturer number is to long.");
				isValid = false;
			} else {
				errorProvider1.SetError(intelliComboManufacturer, "");
			}

			//Model
			if(intelliComboModel.Text.Trim().Length > 50)
			{
				errorProvider1.SetError(intelliComboModel, "Model number is to long.");
				isValid = false;
			} else{
				errorProvider1.SetError(intelliComboModel, "");
			}
			return isValid;
		}
		#endregion

		/// <summary>
		/// The order is fixed: subscribe to events, connect command buttons, resolve the service,
		/// build the criteria view, apply version limits, load data and set focus.
		/// </summary>
		private void FormVehicleEdit_Load(object sender, System.EventArgs e)
		{
			//Events
			_orderSubject.NewAxleConfiguration += new OrderSubject.AxleConfigurationEventHandler(_orderSubject_NewAxleConfiguration);

			//Button Commanders
			ButtonCommander.Connect(buttonNewVehicleCriteria, _orderSubject.CmdMgr.CommandVehicleCriteriaNew);
			_orderSubject.SelectedVehicleCriteriaChanged += new OrderSubject.SelectedVehicleCriteriaEventHandler(_orderSubject_SelectedVehicleCriteriaChanged);

			// No Click handler is wired for this button in InitializeComponent; its action comes
			// from the command it is connected to here.
			ButtonCommander.Connect(buttonNewCustomer, _orderSubject.CmdMgr.CommandCustomerNew);
			_orderSubject.SelectedCustomerChanged += new OrderSubject.SelectedCustomerEventHandler(_orderSubject_SelectedCustomerChanged);

			// The configuration service is needed for the region filter and LoadData, so it must
			// be resolved before either runs.
			if(_iconfigurationService == null)
			{
				// Resolved only on the first Load; a form that already has the service keeps it.
				_iconfigurationService 
					= (CALVENIA.HomeBase.Interfaces.IConfigurationService)CALVENIA.HomeBase.Services.ServiceManager.Services.Service<CALVENIA.HomeBase.Interfaces.IConfigurationService>();
			}

			#region Region filter vehicle configurations
			//Make region filter to vehicle configurations
			string regionFilter = null;
			// With Regions "SWE,NOR" the loop below builds "'SWE','NOR'" for the IN list. The
			// items are not trimmed, so a space after a comma becomes part of the quoted code.
			string[] regions = _iconfigurationService.HomeBaseConfiguration.Regions.Split(Convert.ToChar(","));
			// Marks the first item, which gets no leading comma. An empty Regions string yields
			// one empty item and the list "''".
			int i = 0;
			foreach(string item in regions)
			{
				if (i == 0)
				{
					regionFilter = regionFilter + "'" + item + "'";
				}
				else
				{
					regionFilter = regionFilter + ",'" + item + "'";					
				}
				i++;
			}
			// The view is built only once per form instance, so a later change to the configured
			// regions takes effect only in a new dialog.
			if(_vehiclesCriteriaSource==null)
			{
				// Views the VehiclesCriteria table held in the order subject's dataset, sorted by
				// id.
				_vehiclesCriteriaSource = new DataView(_orderSubject.dsOrders.VehiclesCriteria);
				_vehiclesCriteriaSource.Sort = "VehicleCriteriaId";
				// The filter reads "VehicleCriteriaId = 1 OR Status <> Deleted AND Status <>
				// Obsolete AND CountriesIsoCode3 IN(...)". AND binds tighter than OR in DataView
				// expressions, so the row with id 1 passes whatever its status or region is.
				_vehiclesCriteriaSource.RowFilter = "VehicleCriteriaId = 1" 
					+ " OR " 
					+ "Status <> " + Convert.ToInt32(VehiclesCriteriaStatusType.Deleted).ToString();
				_vehiclesCriteriaSource.RowFilter = _vehiclesCriteriaSource.RowFilter 
					+ " AND " 
					+ "Status <> " + Convert.ToInt32(VehiclesCriteriaStatusType.Obsolete).ToString();
				_vehiclesCriteriaSource.RowFilter = _vehiclesCriteriaSource.RowFilter 
					+ " AND " + "CountriesIsoCode3 IN(" + regionFilter + ")";
			}
			#endregion

			// Visibility limits from the software version are applied before LoadData. LoadData
			// can only hide the configuration controls further, never show them again.
			UpdateSoftwareVersion();

			// LoadData reads HideVehicleConfiguration from the service, so it must run after the
			// service is resolved above.
			LoadData();
			// Focus starts in the registration box, the one field IsDataValid requires.
			textBoxRegNumber.Focus();
		}

		/// <summary>
		/// Remembers the name of the configuration just added and reloads the list so it gets
		/// selected.
		/// </summary>
		void _orderSubject_NewAxleConfiguration(object sender, NewAxleConfigurationArgs e)
		{
			// Stored before refilling, because the refill ends in
			// SelectNewConfigurationInComboBox, which reads it.
			newConfigurationName = e.NewConfigurationName;

			// After loading, _locked is false, so selecting the new entry runs the criteria
			// handler. That handler copies the entry's steering, type, manufacturer and model into
			// the controls.
			FillVehicleCriteriaComboBox();
		}

		/// <summary>
		/// Also runs on Enter, because buttonOK is the form's AcceptButton.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// The dialog stays open when validation fails or saving throws, so the user can
			// correct the entries; an exception is shown only by its message.
			if(IsDataValid())
			{
				try
				{
					SaveData();
					// The dialog closes only when SaveData returns without throwing.
					Close();
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Nothing is saved; buttonCancel is also the CancelButton and carries
			// DialogResult.Cancel, so Escape ends here too.
			Close();
		}

		private void textBoxRegNumber_TextChanged(object sender, System.EventArgs e)
		{
			// Normalises the registration number while it is typed, and also when LoadData or a
			// new vehicle sets it.
			ToUpper(sender);
		}
		#region Loading Data
		/// <summary>
		/// Trims and upper-cases the text of any TextBox passed in; other senders and empty text
		/// are left alone.
		/// </summary>
		public void ToUpper(object sender)
		{
			if(sender is TextBox)
			{
				TextBox textBox = sender as TextBox;
				if(textBox.Text.Length>0)
				{
					// Writing Text raises TextChanged again and re-enters this method. It stops
					// because the second pass writes the same text. The caret is then moved to the
					// end, because replacing the text resets it.
					string temp = textBox.Text.Trim();
					textBox.Text=temp.ToUpper();
					textBox.SelectionLength = 0;
					textBox.SelectionStart = textBox.Text.Length;
				}
			}
		}

		/// <summary>
		/// Binds the owner, type, manufacturer and model combos and fills the configuration list.
		/// Then it either sets defaults for a new vehicle or copies the current vehicle row into
		/// the controls.
		/// </summary>
		public void LoadData()
		{
			// While locked, the SelectedIndexChanged handlers skip their work, so binding the data
			// sources and filling the combos does not push half-loaded values into the order
			// subject.
			_locked = true;

			// BeginUpdate and EndUpdate keep the combo from redrawing while its members and source
			// change.
			comboBoxOwner.BeginUpdate();
			comboBoxOwner.DisplayMember = "CompanyName";
			comboBoxOwner.ValueMember = "CustomerId";
			// Owners are customers: the combo shows CompanyName and yields CustomerId as its
			// value.
			comboBoxOwner.DataSource = _orderSubject.CurrentCustomersView;
			comboBoxOwner.EndUpdate();

			comboBoxVehicleType.BeginUpdate();
			comboBoxVehicleType.DisplayMember = "Name";
			comboBoxVehicleType.ValueMember = "Id";
			comboBoxVehicleType.DataSource = _vehicleTypeList.VehicleTypesArray;
			comboBoxVehicleType.EndUpdate();

			intelliComboManufacturer.BeginUpdate();
			intelliComboManufacturer.DisplayMember = "ManufacturerName";
			intelliComboManufacturer.ValueMember = "ManufacturerId";
			intelliComboManufacturer.DataSource = _orderSubject.dsOrders.Manufacturers;
			// -1 leaves no manufacturer selected.
			intelliComboManufacturer.SelectedValue = -1;
			intelliComboManufacturer.EndUpdate();

			_modelView.Table = _orderSubject.dsOrders.Models;
			_modelView.Sort = "ManufacturerId";
			// CurrentRows leaves out deleted model rows.
			_modelView.RowStateFilter = DataViewRowState.CurrentRows;
			// The manufacturer was just set to -1, so this first filter is "ManufacturerId = -1"
			// and the model list starts empty until a manufacturer is picked.
			_modelView.RowFilter = "ManufacturerId = " + Convert.ToInt32(intelliComboManufacturer.SelectedValue).ToString();
			
			intelliComboModel.BeginUpdate();
			intelliComboModel.DisplayMember = "ModelsName";
			intelliComboModel.ValueMember = "ModelsId";
			// Bound to the view, so a later RowFilter change updates the model list without
			// rebinding.
			intelliComboModel.DataSource = _modelView;
			intelliComboModel.EndUpdate();

			// Only hides the controls; it never shows again what UpdateSoftwareVersion hid.
			if(_iconfigurationService.HomeBaseConfiguration.HideVehicleConfiguration)
			{
				comboBoxVehicleCriteria.Visible = false;
				buttonNewVehicleCriteria.Visible = false;
			}

			// Filled while still locked, so any selection made during the fill does not run the
			// criteria handler.
			FillVehicleCriteriaComboBox();

			// The lock is released before the current vehicle's values are written into the
			// controls, so those assignments do fire the change handlers and update the order
			// subject.
			_locked = false;

			if(_orderSubject.CurrentVehicleItem == null)
			{//this is a new vehicle
				// For a new vehicle the type text and registration box start cleared.
				comboBoxVehicleType.Text = "";
				textBoxRegNumber.Text = "";
				// A new vehicle starts with left-hand steering, and the order subject gets
				// matching defaults.
				radioButtonLeft.Checked = true;
				// The order subject takes whatever the combos show right after binding.
				_orderSubject.SelectedManufacturer = intelliComboManufacturer.Text;
				_orderSubject.SelectedModel = intelliComboModel.Text;
				_orderSubject.SelectedRightHandSteering = false;
				// The defaults use VehicleTypes.Other even though the type combo was cleared
				// above.
				_orderSubject.SelectedVehicleType = VehicleTypes.Other;

			}
			else
			{//OK we are editing a vehicle
				DataRowView vehicleItem = _orderSubject.CurrentVehicleItem;
				CALVENIA.HomeBase.cs.VehicleCriteria current 
					= _orderSubject.VehiclesCriteria.Find(Convert.ToInt32(vehicleItem["VehicleCriteriaId"]));
				currentVehicleCriteriaId = current.VehicleCriteriaId;

				// Owner and type are selected by value; the row columns are converted with
				// Convert.ToInt32.
				comboBoxOwner.SelectedValue = Convert.ToInt32(vehicleItem["OwnerId"]);
				comboBoxVehicleType.SelectedValue = Convert.ToInt32(vehicleItem["VehicleType"]);
				// Setting Text raises TextChanged, so ToUpper shows the stored number trimmed and
				// in upper case.
				textBoxRegNumber.Text = vehicleItem["RegNumber"].ToString().Trim();
				// Manufacturer is set before model, because the unlocked manufacturer handler
				// refilters _modelView when a manufacturer is selected.
				intelliComboManufacturer.Text = vehicleItem["Manufacturer"].ToString();
				intelliComboModel.Text = vehicleItem["Model"].ToString();
				// Checking a radio button also raises CheckedChanged, which sets the same steering
				// value in the order subject.
				if(Convert.ToBoolean(vehicleItem["RightHandDrive"]))
				{
					radioButtonRight.Checked = true;
					_orderSubject.SelectedRightHandSteering = true;
				}
				else
				{
					radioButtonLeft.Checked = true;
					_orderSubject.SelectedRightHandSteering = false;
				}//end if

				_orderSubject.SelectedManufacturer = intelliComboManufacturer.Text;
				_orderSubject.SelectedModel = intelliComboModel.Text;
				// The type is cast from the list position, so the order of VehicleTypesArray must
				// match the VehicleTypes enum values.
				_orderSubject.SelectedVehicleType = (CALVENIA.HomeBase.cs.VehicleTypes)comboBoxVehicleType.SelectedIndex;

				// 1901 is the year SaveData stores when the model-year box is empty, so a stored
				// 1901 is shown as an empty box rather than as a real year.
				if(Convert.ToDateTime(vehicleItem["ModelYear"]).Year != 1901)
				{//compare if invalid date then don't show
					// Only the year is shown, so a stored date such as 2004-06-15 appears as
					// "2004".
					int year = Convert.ToDateTime(vehicleItem["ModelYear"]).Year;
					string modelYear = year.ToString();
					textBoxModelYear.Text = modelYear;
				} else{
					textBoxModelYear.Text = "";
				}

				string ancConfigurationName = current.Name;
				// Configurations are matched by name against the vehicle's criteria record. If
				// several have that name, the last one wins.
				foreach (AxleConfiguration ac in configurations)
				{
					if (ac.Name.Equals(ancConfigurationName))
					{
						// Both the value and the text are set to the matching configuration.
						comboBoxVehicleCriteria.SelectedValue = ac;
						comboBoxVehicleCriteria.Text = ac.Name;
					}
				}
			}
		}

		/// <summary>
		/// Reads every file in the relative "Configurations" folder, which is resolved against the
		/// process's current directory. A missing folder gives an empty list.
		/// </summary>
		private void FillVehicleCriteriaComboBox()
		{
			// Both lists are cleared together so that a position in the combo box equals the
			// position in configurations, which SelectNewConfigurationInComboBox relies on.
			comboBoxVehicleCriteria.Items.Clear();
			configurations.Clear();
			//Fill comboBox with axle configurations that are saved in "Configurations" folder
            if (Directory.Exists("Configurations"))
            {
                foreach (string file in Directory.GetFiles("Configurations"))
                {
                    // Each file must hold one serialized AxleConfiguration. A file that fails to
                    // deserialize makes Deserialize throw, and the exception leaves this method.
                    System.Xml.Serialization.XmlSerializer deserlilizer = new System.Xml.Serialization.XmlSerializer(typeof(AxleConfiguration));
                    using (StreamReader sr = new System.IO.StreamReader(file))
                    {
                        // The using block closes the reader even when Deserialize throws.
                        configurations.Add((AxleConfiguration)deserlilizer.Deserialize(sr));
                    }
                }
            }
			// Items are added in the order GetFiles returned the files. With no DisplayMember set,
			// the combo shows each item's ToString text.
			foreach (AxleConfiguration c in configurations)
			{
				comboBoxVehicleCriteria.Items.Add(c);
			}

			SelectNewConfigurationInComboBox();
		}

		private void SelectNewConfigurationInComboBox()
		{
			if (!string.IsNullOrEmpty(newConfigurationName))
			{
				//Select inserted configuration in ComboBox
				foreach (AxleConfiguration c in configurations)
				{
					// The name comparison is case-sensitive. If several configurations share the
					// name, the last one stays selected.
					if (c.Name == newConfigurationName)
					{
						int index = configurations.IndexOf(c);
						comboBoxVehicleCriteria.SelectedIndex = index;
					}
				}
			}
			// The pending name is cleared whether or not a match was found, so it is applied at
			// most once.
			newConfigurationName = string.Empty;

		}
		#endregion
		#region SaveData
		/// <summary>
		/// Expects IsDataValid to have passed; otherwise ParseExact below can throw, and
		/// buttonOK_Click shows the message.
		/// </summary>
		public void SaveData()
		{
			// With no selection, SelectedValue is null, and Convert.ToInt32(null) returns 0.
			int vehicleType = Convert.ToInt32(comboBoxVehicleType.SelectedValue);
			string regNumber = textBoxRegNumber.Text.Trim();
			// Same null-to-0 rule as the type, which the owner check below relies on.
			int ownerId = Convert.ToInt32(comboBoxOwner.SelectedValue);
			string manufacturer = intelliComboManufacturer.Text.Trim();
			string model = intelliComboModel.Text.Trim();
			int vehicleCriteriaId = currentVehicleCriteriaId;
			// This default year marks "no model year entered"; LoadData treats a stored year of
			// 1901 as empty, so a vehicle really built in 1901 cannot be told apart from one with
			// no year.
			DateTime modelYear = new DateTime(1901, 01, 01);

			if(!(textBoxModelYear.Text.Trim()==null || textBoxModelYear.Text.Trim().Length==0))
			{
				string format = "yyyy";
				DateTimeFormatInfo dfi = new CultureInfo("",false).DateTimeFormat;
				// Gives 1 January of the year entered, e.g. "2004" becomes 2004-01-01.
				modelYear = DateTime.ParseExact(textBoxModelYear.Text.Trim(), format, dfi);
			}

			// An owner id of 0 means no owner is selected; id 1 is used instead.
			if(ownerId == 0)
			{
				ownerId = 1;
			}
			// Zero means no configuration is linked; it is replaced by id 1, the row the criteria
			// view always lets through.
			if(vehicleCriteriaId == 0)
			{
				vehicleCriteriaId = 1;
			}

			// Only a real configuration (not 0 or 1) gets its criteria record changed to match the
			// vehicle's type, steering, manufacturer, model and name. The record is looked up by
			// currentVehicleCriteriaId, which equals vehicleCriteriaId whenever this branch runs.
			if(vehicleCriteriaId != 0 && vehicleCriteriaId != 1)
			{
				CALVENIA.HomeBase.cs.VehicleCriteria theCriteria =
							_orderSubject.VehiclesCriteria.Find(currentVehicleCriteriaId);
				if (theCriteria != null)
				{
					theCriteria.VehicleType = vehicleType;
					theCriteria.RightHandDrive = radioButtonRight.Checked;
					theCriteria.Manufacturer = manufacturer;
					theCriteria.Model = model;
					// The criteria name is taken from the text shown in the configuration combo.
					theCriteria.Name = comboBoxVehicleCriteria.Text;
					// Writes the changed criteria back through the order subject.
					_orderSubject.VehiclesCriteria.Update(theCriteria);
				}
			}

			// A new vehicle (no current vehicle item) is added; Add makes it the current item.
			if(_orderSubject.CurrentVehicleItem == null)
				((CALVENIA.HomeBase.cs.IVehicles)_orderSubject).Add(vehicleType, regNumber, ownerId, _chassiNumber, radioButtonRight.Checked, manufacturer, model, modelYear, vehicleCriteriaId, _VINcode);
			else
				((CALVENIA.HomeBase.cs.IVehicles)_orderSubject).Update(
					Convert.ToInt32(_orderSubject.CurrentVehicleItem["VehicleId"]),
					vehicleType,
					regNumber,
					ownerId,
					_chassiNumber,
					radioButtonRight.Checked,
					manufacturer,
					model,
					modelYear,
					vehicleCriteriaId,
					_VINcode);

			// Selecting the vehicle in the order comes after the add or update, so listeners see the
			// saved values.
			if(_orderSubject.CurrentVehicleItem != null)
			{
				// After Add the new vehicle is the current item, so its id is selected here too.
				_orderSubject.SelectedVehicle = Convert.ToInt32(_orderSubject.CurrentVehicleItem["VehicleId"]);
			} else {
				// Used only if there is still no current vehicle item after the add or update.
				_orderSubject.SelectedVehicle = 1;
			}

		}

		#endregion

		private void intelliComboManufacturer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedValue may not be an int while binding or typing, so the filter is only
			// changed for a real manufacturer id.
			if(!_locked&&intelliComboManufacturer.SelectedValue is int)
			{
				// The model combo's text is not cleared, so model text typed earlier stays while
				// the list changes.
				_modelView.RowFilter = "ManufacturerId = " +Convert.ToInt32(intelliComboManufacturer.SelectedValue).ToString();
				// The order subject receives the shown name, not the id.
				_orderSubject.SelectedManufacturer = intelliComboManufacturer.Text;
			}
		}
		
		private void intelliComboModel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Typed model text that matches no list item leaves SelectedValue non-int, so
			// SelectedModel is not updated here.
			if(!_locked&&intelliComboModel.SelectedValue is int)
			{
				_orderSubject.SelectedModel = intelliComboModel.Text;
			}
		}

		private void comboBoxVehicleType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!_locked)
			{
				// Same position-to-enum cast as in LoadData; it depends on the list order matching
				// the enum.
				_orderSubject.SelectedVehicleType = (CALVENIA.HomeBase.cs.VehicleTypes)comboBoxVehicleType.SelectedIndex;
			}
		}

		private void _orderSubject_SelectedVehicleCriteriaChanged(object sender, System.EventArgs e)
		{
			if(!_locked)
			{
				comboBoxVehicleCriteria.SelectedValue = _orderSubject.SelectedVehicleCriteria;
			}
		}

		private void comboBoxVehicleCriteria_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!_locked)
			{
				// The values come from the configuration just chosen in the combo box.
				AxleConfiguration vehicleCriteria = (AxleConfiguration)comboBoxVehicleCriteria.SelectedItem;
				if (vehicleCriteria.RightSteered)
				{
					// Both buttons are set explicitly, and each CheckedChanged handler passes the
					// steering on to the order subject.
					radioButtonRight.Checked = true;
					radioButtonLeft.Checked = false;
				}
				else
				{
					radioButtonLeft.Checked = true;
					radioButtonRight.Checked = false;
				}
				// The type changes only if VehicleType matches an Id in VehicleTypesArray.
				comboBoxVehicleType.SelectedValue = vehicleCriteria.VehicleType;
				intelliComboManufacturer.Text = vehicleCriteria.Manufacturer;
				intelliComboModel.Text = vehicleCriteria.Model;
				// Steering and vehicle type come from the configuration and are locked;
				// manufacturer and model stay editable.
				groupBoxSteering.Enabled = false;
				comboBoxVehicleType.Enabled = false;
				// These lines only switch the controls on and off; they stay as set until another
				// configuration is chosen or the dialog closes.
				intelliComboManufacturer.Enabled = true;
				intelliComboModel.Enabled = true;
			}
		}

		/// <summary>
		/// Both radio buttons share this logic, so whichever one raises the event, the order
		/// subject follows the Right button.
		/// </summary>
		private void radioButtonLeft_CheckedChanged(object sender, System.EventArgs e)
		{
			// e.g. clicking Right raises CheckedChanged on both buttons, and both calls set true.
			if(radioButtonRight.Checked == true)
			{
				_orderSubject.SelectedRightHandSteering = true;
			} else {
				_orderSubject.SelectedRightHandSteering = false;
			}
		}

		private void radioButtonRight_CheckedChanged(object sender, System.EventArgs e)
		{
			if(radioButtonRight.Checked == true)
			{
				_orderSubject.SelectedRightHandSteering = true;
			} else {
				_orderSubject.SelectedRightHandSteering = false;
			}
		}

		private void visualExtender1_FlagClicked(object sender, PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender.FlagEventArgs args
		)
		{
			// Only comboBoxVehicleCriteria has a visible flag (the plus shape), so only it reaches
			// the search dialog.
			if(sender == comboBoxVehicleCriteria)
			{
				// The search dialog is disposed in finally, so it is released even if showing it
				// throws.
				FormVehicleCriteriaSearch search = new FormVehicleCriteriaSearch();
				try
				{
					search.Owner = this;
					search.OrderSubject = _orderSubject;
					// The chosen id is applied only when the search dialog returns OK; otherwise
					// the selection is left unchanged.
					if(System.Windows.Forms.DialogResult.OK == search.ShowDialog(this))
					{
					comboBoxVehicleCriteria.SelectedValue = search.SelectedId;
					}
				}
				finally
				{
					search.Dispose();
					search = null;
				}
			}
		}

		private void _orderSubject_SelectedCustomerChanged(object sender, EventArgs e)
		{
			// Keeps the owner combo in step with the order subject's selected customer; unlike the
			// combo handlers, this one ignores _locked.
			comboBoxOwner.SelectedValue = _orderSubject.SelectedCustomer;
		}

		private void FormVehicleEdit_LanguageChanged(object sender, EventArgs e)
		{
			// Rewrites every visible caption and button text from the resources for the new
			// language.
			this.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEdit;

			// GetTitle and GetCaption return the extender objects set up in InitializeComponent,
			// so changing their text updates what is drawn.
			this.visualExtender1.GetTitle(this).TitleText = CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEditTitle;
			this.visualExtender1.GetTitle(this).SubtitleText 
				= CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEditSubTitle;

			this.visualExtender1.GetCaption(this.textBoxRegNumber).Text 
				= CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEditID;
			this.visualExtender1.GetCaption(this.comboBoxOwner).Text 
				= CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEditOwner;
			this.visualExtender1.GetCaption(this.comboBoxVehicleCriteria).Text 
				= CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEditVehicleConfiguration;
			this.visualExtender1.GetCaption(this.intelliComboManufacturer).Text 
				= CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEditManufacturer;
			this.visualExtender1.GetCaption(this.intelliComboModel).Text 
				= CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEditModel;
			this.visualExtender1.GetCaption(this.textBoxModelYear).Text 
				= CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEditModelYear;
			this.visualExtender1.GetCaption(this.comboBoxVehicleType).Text 
				= CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEditVehicleType;
			
			// The group box and buttons draw their own text, so it is set on the controls
			// directly.
			this.groupBoxSteering.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEditSteering;
			
			this.buttonNewVehicleCriteria.Text 
				= CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEditButtonNewVehicleConfiguration;
			this.buttonNewCustomer.Text 
				= CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEditButtonNewCustomer;
			this.buttonOK.Text 
				= CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEditButtonOK;
			this.buttonCancel.Text 
				= CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEditButtonCancel;
			
			this.radioButtonLeft.Text 
				= CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEditLabelLeft;
			this.radioButtonRight.Text 
				= CALVENIA.HomeBase.Resources.Strings.Dialog_VehicleEditLabelRight;
		}

		/// <summary>
		/// Runs on each Load and hides the configuration and customer controls that the software
		/// version does not allow.
		/// </summary>
		private void UpdateSoftwareVersion()
		{
			#region configuration
			if (!_orderSubject.SoftwareVersionMgr.ApplicationVehicleConfigurationViewAllowed)
			{
				comboBoxVehicleCriteria.Visible = false;
				// The extender's caption and shadow have their own visibility, so they are
				// switched off separately from the control.
				this.visualExtender1.GetCaption(this.comboBoxVehicleCriteria).VisibleCaption = false;
				this.visualExtender1.GetCaption(this.comboBoxVehicleCriteria).VisibleShape = false;
				buttonNewVehicleCriteria.Visible = false;
				this.visualExtender1.GetShadow(this.buttonNewVehicleCriteria).Visible = false;
			}
			#endregion

			#region customer
			if (!_orderSubject.SoftwareVersionMgr.ApplicationCustomerViewAllowed)
			{
				buttonNewCustomer.Visible = false;
				this.visualExtender1.GetShadow(this.buttonNewCustomer).Visible = false;
				// Hiding the owner combo does not change its value, so SaveData still reads it,
				// and 0 becomes owner 1.
				comboBoxOwner.Visible = false;
				this.visualExtender1.GetCaption(this.comboBoxOwner).VisibleCaption = false;
				this.visualExtender1.GetCaption(this.comboBoxOwner).VisibleShape = false;
			}
			#endregion
		}
	}
}
