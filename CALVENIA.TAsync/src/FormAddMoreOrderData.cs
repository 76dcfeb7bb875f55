/*
 * Walks the user through a two-page dialog that completes an order from a device before it is
 * stored. The first page shows a vehicle input control seeded from the order's vehicle, and the
 * second shows a customer input control seeded from the order's customer name. The controls' found
 * and not-found events and the three shared radio buttons set m_vehicleStatus and
 * m_customerStatus. SaveData reads these statuses to decide, for each record, whether to add it,
 * update it or reuse its id. SaveData then writes the order, one work item, a sync record when one
 * is needed, and the frame, axle, wheel and tire tree taken from the order. Next moves through the
 * pages and saves at the end, while Skip saves at once with whatever the controls hold.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CALVENIA.TAsync.Resources;
using CALVENIA.HomeBase.cs;
using CALVENIA.Utilities;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.TAsync
{
	/// <summary>
	/// Summary description for FormAddMoreOrderData.
	/// </summary>
	public class FormAddMoreOrderData : FormBase
	{
		#region Controls
		private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
		private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender2;
		private System.Windows.Forms.Panel panelMain;
		private System.Windows.Forms.Button buttonSkip;
		private System.Windows.Forms.Button buttonNext;
		/// <summary>
		/// Container for the designer components; Dispose releases it together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Both input controls are created in the constructor rather than by the designer, and they
		/// live in these fields for the whole dialog. SaveData can therefore read the vehicle
		/// control after it has been removed from panelMain.
		/// </summary>
		private UserControlVehicleInput inputVehicle;
		private UserControlCustomerInput inputCustomer;

		#endregion

		/// <summary>
		/// Taken from the TAsync instance in the constructor, and shared by both input controls and
		/// every Add, Update and lookup in SaveData.
		/// </summary>
		private IDataLayer	m_iDatalayer;

		/// <summary>
		/// Built in the constructor from the order's vehicle and handed to inputVehicle at Load.
		/// SaveData replaces it with whatever the control returns.
		/// </summary>
		private CALVENIA.HomeBase.cs.Vehicle vehicle = new CALVENIA.HomeBase.cs.Vehicle();
		/// <summary>
		/// Only CompanyName comes from the order. The object is handed to inputCustomer when the
		/// customer page opens, and SaveData replaces it with the control's result, which may be
		/// null.
		/// </summary>
		private CALVENIA.HomeBase.cs.Customer customer	= new CALVENIA.HomeBase.cs.Customer();

		private	System.Windows.Forms.RadioButton radioButtonEdit;
		private	System.Windows.Forms.RadioButton radioButtonUseExisting;
		private	System.Windows.Forms.RadioButton radioButtonCreateNew;
		private	System.Windows.Forms.GroupBox groupBoxObjectStatus;

		/// <summary>
		/// The current page; the radio button handlers use it to decide which input control and
		/// which status field a click applies to.
		/// </summary>
		private	e_Step		m_step;
		private enum e_Step
		{
			VEHICLE,
			CUSTOMER,
		};

		private enum e_Status
		{
			CREATE_NEW,
			USE_EXISTING,
			EDIT
		}

		/// <summary>
		/// Both statuses start as CREATE_NEW, the enum's zero value, until an event or a radio
		/// button changes them. The radio buttons are shared by both pages and keep their checked
		/// state when the page changes.
		/// </summary>
		private	e_Status	m_vehicleStatus;
		private	e_Status	m_customerStatus;
		private	int			m_milage;

		/// <summary>
		/// The incoming order; SaveData reads it throughout and writes a new cookie back into it.
		/// </summary>
		private	OrderData	m_order;
		/// <summary>
		/// Supplies the data layer, new cookies, the current device and session ids, and the stream
		/// used to send messages back to the device.
		/// </summary>
		private TAsync		_taSync;

		/// <summary>
		/// InitializeComponent must run before panelMain and radioButtonEdit are used below,
		/// because it is what creates them.
		/// </summary>
		public FormAddMoreOrderData(TAsync taSync, OrderData order)
		{
			// Turns on owner painting with double buffering, so the form repaints whole on resize
			// without flicker.
			this.SetStyle(ControlStyles.UserPaint|ControlStyles.ResizeRedraw|
				ControlStyles.SupportsTransparentBackColor|
				ControlStyles.AllPaintingInWmPaint|
				ControlStyles.DoubleBuffer, true);
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			_taSync		= taSync;
			m_iDatalayer		= taSync.DataLayer;
			m_order				= order;
			// Type, registration, chassis number, steering side and manufacturer are copied from
			// the order; Model and VIN start empty.
			vehicle.VehicleType	= order.Vehicle.Type;
			vehicle.RegNumber	= order.Vehicle.RegNumber;
			vehicle.ChassiNumber= order.Vehicle.ChassiNumber;
			vehicle.RightHandDrive= order.Vehicle.RightHandDrive;
			vehicle.Manufacturer= order.Vehicle.Manufacturer;
			vehicle.Model		= String.Empty;
			try
			{
				// ModelYear arrives as a year string; an empty, missing or non-numeric value falls
				// back to 1 January 1901, and a valid one becomes 1 January of that year.
				if(order.Vehicle.ModelYear != null && order.Vehicle.ModelYear.Length > 0)
				{
					// Convert.ToInt32 throws on text that is not a number, and DateTime throws for
					// a year outside 1 to 9999, so both failures land in the catch. For example,
					// "2004" gives 1 Jan 2004, while "0" and "abc" both give 1 Jan 1901.
					vehicle.ModelYear	=	new DateTime(
						Convert.ToInt32(order.Vehicle.ModelYear), 1, 1);
				}
				else
				{
					vehicle.ModelYear	=	new DateTime(1901, 1, 1);
				}
			}
			catch
			{
				vehicle.ModelYear	=	new DateTime(1901, 1, 1);
			}
			vehicle.VIN			= "";
			// Owner and criteria id 1 are placeholders until SaveData sets the owner from the
			// chosen customer.
			vehicle.OwnerId		= 1;
			vehicle.VehicleCriteriaId	=	1;

			// Every other text field is set to an empty string rather than left null.
			customer.CompanyName= order.CustomerName;
			customer.FirstName	= "";
			customer.LastName	= "";
			customer.ContactTitle= "";
			customer.Address	= "";
			customer.City		= "";
			customer.Region		= "";
			customer.PostalCode	= "";
			customer.Country	= "";
			customer.Phone		= "";
			customer.Fax		= "";
			customer.Email		= "";
			customer.PasswordHash= "";
			customer.Salt		= "";

			// Mileage from the order only seeds the vehicle control in the Load handler.
			m_milage			= order.Milage;
			// The event handlers are attached before either control is shown, so the first found
			// or not-found report reaches this form.
			inputVehicle	= new UserControlVehicleInput();
			inputVehicle.VehicleFoundEvent += new UserControlVehicleInput.VehicleFoundHandler(inputVehicle_VehicleFoundEvent);
			inputVehicle.VehicleNotFoundEvent += new UserControlVehicleInput.VehicleNotFoundHandler(inputVehicle_VehicleNotFoundEvent);
			inputCustomer	= new UserControlCustomerInput();
			inputCustomer.CustomerFoundEvent += new UserControlCustomerInput.CustomerFoundHandler(inputCustomer_CustomerFoundEvent);
			inputCustomer.CustomerNotFoundEvent += new UserControlCustomerInput.CustomerNotFoundHandler(inputCustomer_CustomerNotFoundEvent);
			// Only the vehicle control is placed at start; the customer control replaces it when
			// Next is clicked on the vehicle step.
			panelMain.Controls.Add(inputVehicle);
			m_step				= e_Step.VEHICLE;
			// Edit is enabled only after the vehicle or customer control reports a match.
			radioButtonEdit.Enabled	=	false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released when disposing is true; the base class then
			// frees the window.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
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
			PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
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
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds2 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Captions captions2 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks2 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Theme theme2 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
			PureComponents.EntrySet.Extenders.VisualExtender.Titles titles2 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background2 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
			this.panelMain = new System.Windows.Forms.Panel();
			this.buttonSkip = new System.Windows.Forms.Button();
			this.buttonNext = new System.Windows.Forms.Button();
			this.groupBoxObjectStatus = new System.Windows.Forms.GroupBox();
			this.radioButtonEdit = new System.Windows.Forms.RadioButton();
			this.radioButtonUseExisting = new System.Windows.Forms.RadioButton();
			this.radioButtonCreateNew = new System.Windows.Forms.RadioButton();
			this.visualExtender2 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
			this.groupBoxObjectStatus.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.visualExtender2)).BeginInit();
			this.SuspendLayout();
			// 
			// visualExtender1
			// 
			backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(234)), ((System.Byte)(251)));
			backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(160)));
			backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(169)), ((System.Byte)(240)));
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
			theme1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(149)), ((System.Byte)(237)));
			theme1.Brightness = PureComponents.EntrySet.Darkness.None;
			theme1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			theme1.SelectionColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(111)));
			this.visualExtender1.Theme = theme1;
			titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(145)), ((System.Byte)(179)), ((System.Byte)(242)));
			titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(26)), ((System.Byte)(97)), ((System.Byte)(226)));
			titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStyle1.TitleColor = System.Drawing.Color.White;
			titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
			titleStrip1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(192)));
			titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			titleStrip1.Size = 5;
			titleStyle1.TitleStrip = titleStrip1;
			titles1.Style = titleStyle1;
			titles1.Visible = true;
			this.visualExtender1.Titles = titles1;
			background1.Visible = true;
			this.visualExtender1.SetBackground(this.panelMain, background1);
			// 
			// panelMain
			// 
			this.panelMain.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelMain.Location = new System.Drawing.Point(0, 0);
			this.panelMain.Name = "panelMain";
			this.panelMain.Padding = new System.Windows.Forms.Padding(10);
			this.panelMain.Size = new System.Drawing.Size(628, 448);
			this.visualExtender1.SetStyleSource(this.panelMain, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
			this.visualExtender2.SetStyleSource(this.panelMain, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
			this.panelMain.TabIndex = 28;
			// 
			// buttonSkip
			// 
			this.buttonSkip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSkip.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSkip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSkip.Location = new System.Drawing.Point(396, 511);
			this.buttonSkip.Name = "buttonSkip";
			shadow2.Visible = true;
			this.visualExtender1.SetShadow(this.buttonSkip, shadow2);
			this.buttonSkip.Size = new System.Drawing.Size(104, 23);
			this.visualExtender1.SetStyleSource(this.buttonSkip, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
			this.visualExtender2.SetStyleSource(this.buttonSkip, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
			this.buttonSkip.TabIndex = 30;
			this.buttonSkip.Text = "Skip all";
			this.buttonSkip.UseVisualStyleBackColor = false;
			this.buttonSkip.Click += new System.EventHandler(this.buttonSkip_Click);
			// 
			// buttonNext
			// 
			this.buttonNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonNext.BackColor = System.Drawing.SystemColors.Control;
			this.buttonNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonNext.Location = new System.Drawing.Point(508, 511);
			this.buttonNext.Name = "buttonNext";
			shadow3.Visible = true;
			this.visualExtender1.SetShadow(this.buttonNext, shadow3);
			this.buttonNext.Size = new System.Drawing.Size(104, 23);
			this.visualExtender1.SetStyleSource(this.buttonNext, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
			this.visualExtender2.SetStyleSource(this.buttonNext, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
			this.buttonNext.TabIndex = 31;
			this.buttonNext.Text = "Next";
			this.buttonNext.UseVisualStyleBackColor = false;
			this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
			// 
			// groupBoxObjectStatus
			// 
			this.groupBoxObjectStatus.BackColor = System.Drawing.Color.Transparent;
			caption1.Description = "";
			captionControlStyle5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(167)), ((System.Byte)(200)), ((System.Byte)(255)));
			captionControlStyle5.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle5.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle2.DefaultStyle = captionControlStyle5;
			captionControlStyle6.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle6.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle2.DisabledStyle = captionControlStyle6;
			captionControlStyle7.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionControlStyle7.FillStyle = PureComponents.EntrySet.FillStyle.SolidFill;
			captionControlStyle7.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle7.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle2.FocusStyle = captionControlStyle7;
			captionControlStyle8.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionControlStyle8.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle8.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle2.HoverStyle = captionControlStyle8;
			caption1.Style = captionStyle2;
			caption1.Text = "Caption";
			caption1.Underline = false;
			caption1.VisibleCaption = false;
			caption1.VisibleShape = false;
			this.visualExtender1.SetCaption(this.groupBoxObjectStatus, caption1);
			this.groupBoxObjectStatus.Controls.Add(this.radioButtonEdit);
			this.groupBoxObjectStatus.Controls.Add(this.radioButtonUseExisting);
			this.groupBoxObjectStatus.Controls.Add(this.radioButtonCreateNew);
			this.groupBoxObjectStatus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			hyperlinkStyle2.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			hyperlinkStyle2.HoverColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(255)));
			hyperlink1.Style = hyperlinkStyle2;
			hyperlink1.Visible = false;
			this.visualExtender1.SetHyperlink(this.groupBoxObjectStatus, hyperlink1);
			this.groupBoxObjectStatus.Location = new System.Drawing.Point(8, 464);
			this.groupBoxObjectStatus.Name = "groupBoxObjectStatus";
			requiredSignStyle2.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			requiredSignStyle2.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.TopLeft;
			requiredSignStyle2.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Asterisk;
			requiredSign1.Style = requiredSignStyle2;
			requiredSign1.Visible = false;
			this.visualExtender1.SetRequiredSign(this.groupBoxObjectStatus, requiredSign1);
			shadow4.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			shadow4.Visible = true;
			this.visualExtender1.SetShadow(this.groupBoxObjectStatus, shadow4);
			this.groupBoxObjectStatus.Size = new System.Drawing.Size(256, 72);
			this.visualExtender2.SetStyleSource(this.groupBoxObjectStatus, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
			this.visualExtender1.SetStyleSource(this.groupBoxObjectStatus, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Container);
			this.groupBoxObjectStatus.TabIndex = 33;
			this.groupBoxObjectStatus.TabStop = false;
			this.groupBoxObjectStatus.Text = "What to do with this object:";
			// 
			// radioButtonEdit
			// 
			this.radioButtonEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButtonEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioButtonEdit.Location = new System.Drawing.Point(8, 48);
			this.radioButtonEdit.Name = "radioButtonEdit";
			this.radioButtonEdit.Size = new System.Drawing.Size(240, 16);
			this.visualExtender1.SetStyleSource(this.radioButtonEdit, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
			this.visualExtender2.SetStyleSource(this.radioButtonEdit, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
			this.radioButtonEdit.TabIndex = 2;
			this.radioButtonEdit.Text = "Edit existing";
			this.radioButtonEdit.CheckedChanged += new System.EventHandler(this.radioButtonEdit_CheckedChanged);
			// 
			// radioButtonUseExisting
			// 
			this.radioButtonUseExisting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButtonUseExisting.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioButtonUseExisting.Location = new System.Drawing.Point(8, 32);
			this.radioButtonUseExisting.Name = "radioButtonUseExisting";
			this.radioButtonUseExisting.Size = new System.Drawing.Size(240, 16);
			this.visualExtender1.SetStyleSource(this.radioButtonUseExisting, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
			this.visualExtender2.SetStyleSource(this.radioButtonUseExisting, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
			this.radioButtonUseExisting.TabIndex = 1;
			this.radioButtonUseExisting.Text = "Use existing";
			this.radioButtonUseExisting.CheckedChanged += new System.EventHandler(this.radioButtonUseExisting_CheckedChanged);
			// 
			// radioButtonCreateNew
			// 
			this.radioButtonCreateNew.Checked = true;
			this.radioButtonCreateNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.radioButtonCreateNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.radioButtonCreateNew.Location = new System.Drawing.Point(8, 16);
			this.radioButtonCreateNew.Name = "radioButtonCreateNew";
			this.radioButtonCreateNew.Size = new System.Drawing.Size(240, 16);
			this.visualExtender2.SetStyleSource(this.radioButtonCreateNew, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
			this.visualExtender1.SetStyleSource(this.radioButtonCreateNew, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
			this.radioButtonCreateNew.TabIndex = 0;
			this.radioButtonCreateNew.TabStop = true;
			this.radioButtonCreateNew.Text = "Create new";
			this.radioButtonCreateNew.CheckedChanged += new System.EventHandler(this.radioButtonCreateNew_CheckedChanged);
			// 
			// visualExtender2
			// 
			backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(234)), ((System.Byte)(251)));
			backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(160)));
			backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(169)), ((System.Byte)(240)));
			backgroundStyle2.ImageStyle = imageStyle2;
			watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle2.WatermarkStyle = watermarkStyle2;
			backgrounds2.Style = backgroundStyle2;
			backgrounds2.Visible = true;
			this.visualExtender2.Backgrounds = backgrounds2;
			captionStyle3.DefaultStyle = captionControlStyle9;
			captionStyle3.DisabledStyle = captionControlStyle10;
			captionStyle3.FocusStyle = captionControlStyle11;
			captionStyle3.HoverStyle = captionControlStyle12;
			captions2.Style = captionStyle3;
			captions2.VisibleCaption = true;
			captions2.VisibleShape = true;
			this.visualExtender2.Captions = captions2;
			this.visualExtender2.HostingForm = this;
			hyperlinks2.Style = hyperlinkStyle3;
			hyperlinks2.Visible = true;
			this.visualExtender2.Hyperlinks = hyperlinks2;
			requiredSigns2.Style = requiredSignStyle3;
			requiredSigns2.Visible = true;
			this.visualExtender2.RequiredSigns = requiredSigns2;
			shadow5.Visible = true;
			this.visualExtender2.Shadows = shadow5;
			theme2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(149)), ((System.Byte)(237)));
			theme2.Brightness = PureComponents.EntrySet.Darkness.None;
			theme2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			theme2.SelectionColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(111)));
			this.visualExtender2.Theme = theme2;
			titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(145)), ((System.Byte)(179)), ((System.Byte)(242)));
			titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(26)), ((System.Byte)(97)), ((System.Byte)(226)));
			titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStyle2.TitleColor = System.Drawing.Color.White;
			titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
			titleStrip2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(192)));
			titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
			titleStrip2.Size = 5;
			titleStyle2.TitleStrip = titleStrip2;
			titles2.Style = titleStyle2;
			titles2.Visible = true;
			this.visualExtender2.Titles = titles2;
			// 
			// FormAddMoreOrderData
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.SteelBlue;
			background2.Visible = true;
			this.visualExtender1.SetBackground(this, background2);
			this.ClientSize = new System.Drawing.Size(628, 541);
			this.ControlBox = false;
			this.Controls.Add(this.groupBoxObjectStatus);
			this.Controls.Add(this.buttonNext);
			this.Controls.Add(this.buttonSkip);
			this.Controls.Add(this.panelMain);
			this.Name = "FormAddMoreOrderData";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
			this.visualExtender2.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
			this.Text = "Add more information to order:";
			this.Load += new System.EventHandler(this.FormAddMoreOrderData_Load);
			this.LanguageChanged += new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(this.FormAddMoreOrderData_LanguageChanged);
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
			this.groupBoxObjectStatus.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.visualExtender2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each step moves on only when its control reports valid data; an invalid step keeps the
		/// dialog on that page.
		/// </summary>
		private void buttonNext_Click(object sender, System.EventArgs e)
		{
			// There are only two steps. Reaching the customer page is what makes the second click
			// of Next save.
			switch (m_step)
			{
				case e_Step.VEHICLE:
					if (inputVehicle.IsDataValid())
					{
						// The vehicle control leaves the panel but keeps its data; SaveData still
						// reads it through the field.
						this.panelMain.Controls.Remove(inputVehicle);
						this.panelMain.Controls.Add(inputCustomer);
						// The customer control is given data only when its step begins, after the
						// vehicle step has passed.
						inputCustomer.SetData(customer, m_iDatalayer);
						// From this point the radio handlers act on the customer control and
						// m_customerStatus.
						m_step			=	e_Step.CUSTOMER;
					}
					break;
				case e_Step.CUSTOMER:
					if (inputCustomer.IsDataValid())
					{
						// Close runs before SaveData, so the dialog is already closed while the
						// records are written; buttonSkip_Click saves first and then closes.
						this.Close();
						this.SaveData();
					}
					break;
				default:
					this.Close();
					break;
			}
		}

		/// <summary>
		/// Builds and stores all records for the order in dependency order. The customer comes
		/// first because the vehicle owner and the order need its id. The order needs the vehicle
		/// id, and the work item needs the order id. The sync record needs the order and work item
		/// ids, and the frames need the work item id. Each id is the value returned by the matching
		/// Add, or the id of an existing record.
		/// </summary>
		private void SaveData()
		{
			int		vehicleId		=	1;
			int		customerId		=	1;
			int		milage			=	0;
			// Mileage comes from the vehicle control through the ref argument, not from m_milage,
			// so edits made in the dialog are what gets saved.
			vehicle					=	this.inputVehicle.GetData(ref milage);
			// The customer control may return null. The branch below then picks or builds a
			// customer from the order's customer name.
			customer				=	this.inputCustomer.GetData();
			//
			//	Find existing customer
			//
			if (customer == null)
			{
				CALVENIA.HomeBase.cs.Customer[]	customerList	=	m_iDatalayer.Customers.GetAll();
				CALVENIA.HomeBase.cs.Customer	selectCustomer	=	null;

				// When this returns true, the matched stored customer is passed back through
				// selectCustomer.
				if (inputCustomer.FoundSimilarCustomer(m_order.CustomerName, customerList, ref selectCustomer) == true)
				{
					customer					=	selectCustomer;
					m_customerStatus			=	e_Status.USE_EXISTING;
				}
				else
				{
					// A blank customer carrying the order's name. m_customerStatus is left
					// unchanged here, so whether it is added depends on the radio state at that
					// moment.
					customer					=	new CALVENIA.HomeBase.cs.Customer();
					customer.CompanyName		=	m_order.CustomerName;
					customer.FirstName			=	"";
					customer.LastName			=	"";
					customer.ContactTitle		=	"";
					customer.Address			=	"";
					customer.City				=	"";
					customer.Region				=	"";
					customer.PostalCode			=	"";
					customer.Country			=	"";
					customer.Phone				=	"";
					customer.Fax				=	"";
					customer.Email				=	"";
					customer.PasswordHash		=	"";
					customer.Salt				=	"";
				}
				// An empty customer name always ends up on customer id 1 with USE_EXISTING, even
				// when a similar customer was matched above, so no record is added.
				if (m_order.CustomerName.Length == 0)
				{
					customer.CustomerId = 1;
					m_customerStatus			=	e_Status.USE_EXISTING;
				}
			}

			//
			//	Insert the vehicle and customer
			//
			if (m_customerStatus == e_Status.CREATE_NEW)
			{
				// Add returns the new customer's id, which the vehicle and the order then use.
				customerId					=	m_iDatalayer.Customers.Add(customer);
			}
			else if (m_customerStatus == e_Status.EDIT)
			{
				// The edited customer is written back, and its own id is kept.
				m_iDatalayer.Customers.Update(customer);
				customerId					=	customer.CustomerId;
			}
			else
			{
				// USE_EXISTING stores nothing and just reuses the chosen customer's id.
				customerId					=	customer.CustomerId;
			}
			//
			//	Insert the vehcile
			//
			if (m_vehicleStatus == e_Status.CREATE_NEW)
			{
				// A new vehicle is owned by the customer resolved above, which replaces the
				// placeholder owner 1 set in the constructor.
				vehicle.OwnerId				=	customerId;
				// An empty registration number becomes "TRUCK" plus the current vehicle count,
				// e.g. 12 stored vehicles gives "TRUCK12".
				if (vehicle.RegNumber.Length == 0)
				{
					int		vehicles			=	m_iDatalayer.Vehicles.GetNumberOfVehicles();
					vehicle.RegNumber			=	"TRUCK" + vehicles;
				}
				vehicleId					=	m_iDatalayer.Vehicles.Add(vehicle);
			}
			else if (m_vehicleStatus == e_Status.EDIT)
			{
				// An edited vehicle is also moved to the resolved customer before it is updated. A
				// reused vehicle keeps its stored owner.
				vehicle.OwnerId				=	customerId;
				m_iDatalayer.Vehicles.Update(vehicle);
				vehicleId					=	vehicle.VehicleId;
			}
			else
			{
				vehicleId					=	vehicle.VehicleId;
			}

			// The same employee id is written on both the order and its work item.
			int			employeeID			=	1;
			CALVENIA.HomeBase.cs.Order		order				=	new CALVENIA.HomeBase.cs.Order();
			order.OrderStr					=	m_order.OrderString;
			// This is the mileage returned by the vehicle control, not the value from the order.
			order.Milage					=	milage;
			// CreateTime is a Windows file time (100 ns ticks since 1601 UTC); FromFileTime
			// returns it in local time. Order and change date, and both work item dates, all get
			// this same value.
			order.OrderDate					=	DateTime.FromFileTime((long)m_order.CreateTime);
			order.ChangeDate				=	DateTime.FromFileTime((long)m_order.CreateTime);
			// The order state is copied unchanged from the incoming order's Status.
			order.OrderState				=	m_order.Status;
			// A null or empty comment is stored as String.Empty, so the stored order never holds
			// null here.
			if (m_order.Comment != null && m_order.Comment.Length > 0)
			{
				order.Comments				=	m_order.Comment;
			}
			else
			{
				order.Comments				=	String.Empty;
			}
			// Work item is saved after the order because it needs the order id from Orders.Add.
			order.VehicleId					=	vehicleId;
			order.CustomerId				=	customerId;
			order.EmployeeId				=	employeeID;
			int			orderID				=	m_iDatalayer.Orders.Add(order);
			// Each save creates exactly one work item under the order. It has a fixed title and
			// zero price, and it starts and ends at the order's CreateTime.
			OrderDetail			orderDetail		=	new OrderDetail();
			orderDetail.OrderId				=	orderID;
			orderDetail.EmployeeId			=	employeeID;
			orderDetail.VehicleCriteriaId	=	1;
			orderDetail.Title				=	"Wheel Alignment(Truckaligner)";
			orderDetail.Price				=	Decimal.Zero;
			orderDetail.Comment				=	"";
			orderDetail.EndDate				=	DateTime.FromFileTime((long)m_order.CreateTime);
			orderDetail.StartDate			=	DateTime.FromFileTime((long)m_order.CreateTime);
			orderDetail.WorkType			=	2;
			orderDetail.Status				=	0;
			orderDetail.PriorityId			=	1;
			// The returned work item id is needed both by the sync record and as the parent of
			// every frame below.
			int			orderDetailID		=	m_iDatalayer.OrderDetails.Add(orderDetail);

			// Cookie 0 means the order has no sync record yet: a new cookie is created, stored on
			// m_order, saved and sent back to the handheld unit so the next upload carries it.
			if (m_order.Cookie == 0)
			{
				// The sync record links the new order and work item ids to a cookie, this PC's
				// name, the device id and the session id. Both timestamps are set to now.
				Synchronization		sync	= new Synchronization();
				sync.OrderId				= orderID;
				sync.OrderDetailId			= orderDetailID;
				sync.Cockie					= _taSync.CreateCookie();
				sync.Status					= 0;
				sync.Action					= Convert.ToInt32(SyncActionType.RecivedFromDevice);
				sync.Created				= DateTime.Now;
				sync.Updated				= DateTime.Now;
				sync.PCName					= Environment.MachineName;
				sync.DeviceName				= _taSync.CurrentDeviceID.ToString();
				sync.Result					= 0;
				sync.SessionId				= _taSync.CurrentSessionID;
				// The cookie is set on m_order before the message is built, so the message carries
				// the new value and not 0.
				m_order.Cookie				= sync.Cockie;
				// The record is stored before the message is sent, so the cookie is already in the
				// database when the device receives it.
				m_iDatalayer.Synchronizations.Add(sync);

				// Opdater cookien på PDA'en
				_taSync.StreamManager.SendMessage(
					new TruckAlignerMessageSetCookie(m_order.DeviceOrderId, m_order.Cookie));
			}
			else
			{
				// A nonzero cookie gets a fresh sync record only when records are not being
				// removed from the unit and no sync row with that cookie exists; otherwise no sync
				// record is written for this order.
				if (_taSync._syncRemoveRecordsFromUnit == false &&
					m_iDatalayer.Synchronizations.FindByCookie(m_order.Cookie) == null)
				{
					// This builds the same record as the zero-cookie branch. The order's existing
					// nonzero cookie is replaced by a newly created one, which is then stored and
					// sent to the device.
					Synchronization		sync	= new Synchronization();
					sync.OrderId				= orderID;
					sync.OrderDetailId			= orderDetailID;
					sync.Cockie					= _taSync.CreateCookie();
					sync.Status					= 0;
					sync.Action					= Convert.ToInt32(SyncActionType.RecivedFromDevice);
					sync.Created				= DateTime.Now;
					sync.Updated				= DateTime.Now;
					sync.PCName					= Environment.MachineName;
					sync.DeviceName				= _taSync.CurrentDeviceID.ToString();
					sync.Result					= 0;
					sync.SessionId				= _taSync.CurrentSessionID;
					m_order.Cookie				= sync.Cockie;
					m_iDatalayer.Synchronizations.Add(sync);

					// Opdater cookien på PDA'en
					_taSync.StreamManager.SendMessage(
						new TruckAlignerMessageSetCookie(m_order.DeviceOrderId, m_order.Cookie));
				}
			}

			//
			//	Insert the frame
			//
			foreach (Frame orderFrame in m_order.Vehicle.Frames)
			{
				// The tree is inserted top down, and each child is given the id returned by its
				// parent's Add. For example, one frame with 3 axles and 2 tires on every wheel
				// produces 1 frame, 3 axles, 6 wheels and 12 tires.
				CALVENIA.HomeBase.cs.Frame		frame				=	new CALVENIA.HomeBase.cs.Frame();
				frame.OrderDetailId				=	orderDetailID;
				frame.Adjustment				=	orderFrame.Adjustment;
				frame.FrameNumber				=	orderFrame.FrameNumber;
				frame.Parallelism				=	orderFrame.Parallelism;
				int			frameId				=	m_iDatalayer.Frames.Add(frame);

				foreach (Axle orderAxle in orderFrame.Axles)
				{
					CALVENIA.HomeBase.cs.Axle	axle				=	null;
					axle						=	new CALVENIA.HomeBase.cs.Axle();
					axle.FrameId				=	frameId;
					axle.AxleNumber				=	orderAxle.AxleNumber;
					axle.AxleType				=	orderAxle.AxleType;
					axle.TotalToe				=	orderAxle.TotalToe;
					axle.Toot20Left				=	orderAxle.Toot20Left;
					axle.Toot20Right			=	orderAxle.Toot20Right;
					axle.TootMaxLeft			=	orderAxle.TootMaxLeft;
					axle.TootMaxRight			=	orderAxle.TootMaxRight;
					axle.OutOfSquare			=	orderAxle.OutOfSquare;
					axle.ParallelGroup			=	orderAxle.ParallelGroup;
					axle.Ratio					=	orderAxle.Ratio;
					axle.TwinSteer				=	orderAxle.TwinSteer;
					axle.TwinsteerPlay			=	orderAxle.TwinsteerPlay;
					axle.AxlePlay				=	orderAxle.AxlePlay;
					axle.Driven					=	orderAxle.Driven;
					// Both wheels of this axle are stored with this id.
					int		axleId				=	m_iDatalayer.Axles.Add(axle);

					//	Insert right wheel
					CALVENIA.HomeBase.cs.Wheel	wheelRight			=	new CALVENIA.HomeBase.cs.Wheel();
					wheelRight.AxleId			=	axleId;
					// Both wheels share one AxleId, so this flag is the only thing that tells the
					// right wheel from the left.
					wheelRight.RightWheel		=	true;
					wheelRight.Toe				=	orderAxle.RightWheel.Toe;
					wheelRight.Toe0Turn			=	orderAxle.RightWheel.Toe0Turn;
					wheelRight.Toe20LeftTurn	=	orderAxle.RightWheel.Toe20LeftTurn;
					wheelRight.Toe20RightTurn	=	orderAxle.RightWheel.Toe20RightTurn;
					wheelRight.ToeCentrePoint	=	orderAxle.RightWheel.ToeCentrePoint;
					wheelRight.ToeMaxTurn		=	orderAxle.RightWheel.ToeMaxTurn;
					wheelRight.Camber			=	orderAxle.RightWheel.Camber;
					wheelRight.Camber0Turn		=	orderAxle.RightWheel.Camber0Turn;
					wheelRight.Camber20LeftTurn	=	orderAxle.RightWheel.Camber20LeftTurn;
					wheelRight.Camber20RightTurn=	orderAxle.RightWheel.Camber20RightTurn;
					wheelRight.CamberMaxTurn	=	orderAxle.RightWheel.CamberMaxTurn;
					wheelRight.KPI				=	orderAxle.RightWheel.KPI;
					wheelRight.Caster			=	orderAxle.RightWheel.Caster;
					wheelRight.FrontDistance	=	orderAxle.RightWheel.FrontDistance;
					wheelRight.BackDistance		=	orderAxle.RightWheel.BackDistance;
					// The source and target property names differ here and on the tire fields.
					// ToeRTZ maps to Toe_RTZ, InbalanceInOvality to BalanceInOvality, Maker to
					// Manufacture and PatternCentre to PatternCenter.
					wheelRight.Toe_RTZ			=	orderAxle.RightWheel.ToeRTZ;
					wheelRight.Toe_LTZ			=	orderAxle.RightWheel.ToeLTZ;
					wheelRight.TOOTLeft			=	orderAxle.RightWheel.TOOTLeft;
					wheelRight.TOOTRight		=	orderAxle.RightWheel.TOOTRight;
					wheelRight.MaxTurnRight		=	orderAxle.RightWheel.MaxTurnRight;
					wheelRight.MaxTurnLeft		=	orderAxle.RightWheel.MaxTurnLeft;
					wheelRight.RimDiameter		=	orderAxle.RightWheel.RimDiameter;
					int		wheelRightId		=	m_iDatalayer.Wheels.Add(wheelRight);

					//	Insert all right wheel tires
					foreach (Tire orderTire in orderAxle.RightWheel.Tires)
					{
						CALVENIA.HomeBase.cs.Tire	tire			=	new CALVENIA.HomeBase.cs.Tire();
						// The tires are attached to the right wheel's id, which comes from the Add
						// just above.
						tire.WheelId			=	wheelRightId;
						tire.TireNumber			=	orderTire.TireNumber;
						tire.Size				=	orderTire.Size;
						tire.LifeTime			=	orderTire.LifeTime;
						tire.Pressure			=	orderTire.Pressure;
						tire.BalanceInOvality	=	orderTire.InbalanceInOvality;
						tire.RimDeviation		=	orderTire.RimDeviation;
						tire.Manufacture		=	orderTire.Maker;
						tire.Model				=	orderTire.Model;
						tire.PatternInner		=	orderTire.PatternInner;
						tire.PatternCenter		=	orderTire.PatternCentre;
						tire.PatternOuter		=	orderTire.PatternOuter;
						tire.Height				=	orderTire.Height;
						m_iDatalayer.Tires.Add(tire);
					}

					//	Insert left wheel
					CALVENIA.HomeBase.cs.Wheel	wheelLeft			=	new CALVENIA.HomeBase.cs.Wheel();
					wheelLeft.AxleId			=	axleId;
					// The left wheel is written after all the right wheel's tires. Its fields come
					// from LeftWheel with the same mapping as on the right.
					wheelLeft.RightWheel		=	false;
					wheelLeft.Toe				=	orderAxle.LeftWheel.Toe;
					wheelLeft.Toe0Turn			=	orderAxle.LeftWheel.Toe0Turn;
					wheelLeft.Toe20LeftTurn		=	orderAxle.LeftWheel.Toe20LeftTurn;
					wheelLeft.Toe20RightTurn	=	orderAxle.LeftWheel.Toe20RightTurn;
					wheelLeft.ToeCentrePoint	=	orderAxle.LeftWheel.ToeCentrePoint;
					wheelLeft.ToeMaxTurn		=	orderAxle.LeftWheel.ToeMaxTurn;
					wheelLeft.Camber			=	orderAxle.LeftWheel.Camber;
					wheelLeft.Camber0Turn		=	orderAxle.LeftWheel.Camber0Turn;
					wheelLeft.Camber20LeftTurn	=	orderAxle.LeftWheel.Camber20LeftTurn;
					wheelLeft.Camber20RightTurn	=	orderAxle.LeftWheel.Camber20RightTurn;
					wheelLeft.CamberMaxTurn		=	orderAxle.LeftWheel.CamberMaxTurn;
					wheelLeft.KPI				=	orderAxle.LeftWheel.KPI;
					wheelLeft.Caster			=	orderAxle.LeftWheel.Caster;
					wheelLeft.FrontDistance		=	orderAxle.LeftWheel.FrontDistance;
					wheelLeft.BackDistance		=	orderAxle.LeftWheel.BackDistance;
					wheelLeft.Toe_RTZ			=	orderAxle.LeftWheel.ToeRTZ;
					wheelLeft.Toe_LTZ			=	orderAxle.LeftWheel.ToeLTZ;
					wheelLeft.TOOTLeft			=	orderAxle.LeftWheel.TOOTLeft;
					wheelLeft.TOOTRight			=	orderAxle.LeftWheel.TOOTRight;
					wheelLeft.MaxTurnRight		=	orderAxle.LeftWheel.MaxTurnRight;
					wheelLeft.MaxTurnLeft		=	orderAxle.LeftWheel.MaxTurnLeft;
					wheelLeft.RimDiameter		=	orderAxle.LeftWheel.RimDiameter;
					int		wheelLeftId			=	m_iDatalayer.Wheels.Add(wheelLeft);

					//	Insert all left wheel tires
					foreach (Tire orderTire in orderAxle.LeftWheel.Tires)
					{
						CALVENIA.HomeBase.cs.Tire	tire			=	new CALVENIA.HomeBase.cs.Tire();
						// The tires are attached to the left wheel's id, which comes from the Add
						// just above.
						tire.WheelId			=	wheelLeftId;
						tire.TireNumber			=	orderTire.TireNumber;
						tire.Size				=	orderTire.Size;
						tire.LifeTime			=	orderTire.LifeTime;
						tire.Pressure			=	orderTire.Pressure;
						tire.BalanceInOvality	=	orderTire.InbalanceInOvality;
						tire.RimDeviation		=	orderTire.RimDeviation;
						tire.Manufacture		=	orderTire.Maker;
						tire.Model				=	orderTire.Model;
						tire.PatternInner		=	orderTire.PatternInner;
						tire.PatternCenter		=	orderTire.PatternCentre;
						tire.PatternOuter		=	orderTire.PatternOuter;
						tire.Height				=	orderTire.Height;
						m_iDatalayer.Tires.Add(tire);
					}
				}
			}
		}

		/// <summary>
		/// The status checks skip re-running CreateNew, UseExisting or Edit when the found and
		/// not-found handlers already set that state and then checked the radio button.
		/// </summary>
		private void radioButtonCreateNew_CheckedChanged(object sender, System.EventArgs e)
		{
			// CheckedChanged fires for the button that becomes unchecked as well as the one that
			// becomes checked. This test keeps only the newly checked one.
			if (radioButtonCreateNew.Checked)
			{
				// The click is applied only to the control of the current page; the other page's
				// status is left untouched.
				if (m_step == e_Step.VEHICLE)
				{
					if (m_vehicleStatus != e_Status.CREATE_NEW)
					{
						inputVehicle.CreateNew();
						m_vehicleStatus			=	e_Status.CREATE_NEW;
					}
				}
				else if (m_step == e_Step.CUSTOMER)
				{
					if (m_customerStatus != e_Status.CREATE_NEW)
					{
						inputCustomer.CreateNew();
						m_customerStatus		=	e_Status.CREATE_NEW;
					}
				}
			}
		}

		/// <summary>
		/// Follows the same pattern for Use existing: the current page's control is switched to
		/// UseExisting, and its status is recorded.
		/// </summary>
		private void radioButtonUseExisting_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonUseExisting.Checked)
			{
				if (m_step == e_Step.VEHICLE)
				{
					if (m_vehicleStatus != e_Status.USE_EXISTING)
					{
						inputVehicle.UseExisting();
						m_vehicleStatus			=	e_Status.USE_EXISTING;
					}
				}
				else if (m_step == e_Step.CUSTOMER)
				{
					if (m_customerStatus != e_Status.USE_EXISTING)
					{
						inputCustomer.UseExisting();
						m_customerStatus		=	e_Status.USE_EXISTING;
					}
				}
			}
		}

		/// <summary>
		/// Follows the same pattern for Edit, which can only be reached after a found event has
		/// enabled the button.
		/// </summary>
		private void radioButtonEdit_CheckedChanged(object sender, System.EventArgs e)
		{
			if (radioButtonEdit.Checked)
			{
				if (m_step == e_Step.VEHICLE)
				{
					if (m_vehicleStatus != e_Status.EDIT)
					{
						inputVehicle.Edit();
						m_vehicleStatus			=	e_Status.EDIT;
					}
				}
				else if (m_step == e_Step.CUSTOMER)
				{
					if (m_customerStatus != e_Status.EDIT)
					{
						inputCustomer.Edit();
						m_customerStatus		=	e_Status.EDIT;
					}
				}
			}
		}

		/// <summary>
		/// The vehicle control gets its data at Load, after the constructor has attached its
		/// handlers. The customer control waits until the first valid Next.
		/// </summary>
		private void FormAddMoreOrderData_Load(object sender, System.EventArgs e)
		{
			inputVehicle.SetData(vehicle, m_milage, m_iDatalayer);
		}

		/// <summary>
		/// The status is set before Checked changes, so the CheckedChanged handler that fires sees
		/// the status already matching and does not call UseExisting a second time.
		/// </summary>
		private void inputVehicle_VehicleFoundEvent(object sender, System.EventArgs e)
		{
			m_vehicleStatus			=	e_Status.USE_EXISTING;
			radioButtonUseExisting.Checked	=	true;
			// A match enables both Use existing and Edit; the not-found handlers disable them
			// again, leaving only Create new.
			radioButtonEdit.Enabled			=	true;
			radioButtonUseExisting.Enabled	=	true;
			inputVehicle.UseExisting();
		}

		private void inputVehicle_VehicleNotFoundEvent(object sender, System.EventArgs e)
		{
			// The status is set before Checked changes, so radioButtonCreateNew_CheckedChanged
			// sees CREATE_NEW and does not call CreateNew a second time.
			m_vehicleStatus			=	e_Status.CREATE_NEW;
			radioButtonCreateNew.Checked	=	true;
			radioButtonEdit.Enabled			=	false;
			radioButtonUseExisting.Enabled	=	false;
			inputVehicle.CreateNew();
		}

		/// <summary>
		/// Does the same as the vehicle found handler. Because the radio buttons are shared, this
		/// also resets their enabled state for the customer page.
		/// </summary>
		private void inputCustomer_CustomerFoundEvent(object sender, System.EventArgs e)
		{
			m_customerStatus		=	e_Status.USE_EXISTING;
			radioButtonUseExisting.Checked	=	true;
			radioButtonEdit.Enabled			=	true;
			radioButtonUseExisting.Enabled	=	true;
			inputCustomer.UseExisting();
		}

		/// <summary>
		/// Does the same as the vehicle not-found handler, but for the customer page.
		/// </summary>
		private void inputCustomer_CustomerNotFoundEvent(object sender, System.EventArgs e)
		{
			m_customerStatus		=	e_Status.CREATE_NEW;
			radioButtonCreateNew.Checked	=	true;
			radioButtonEdit.Enabled			=	false;
			radioButtonUseExisting.Enabled	=	false;
			inputCustomer.CreateNew();
		}

		/// <summary>
		/// Skip saves with whatever the controls hold now, even when the customer step was never
		/// reached or the data never checked.
		/// </summary>
		private void buttonSkip_Click(object sender, System.EventArgs e)
		{
			SaveData();
			// Close is called only after SaveData returns, so an exception during saving leaves
			// the dialog open.
			this.Close();
		}

		/// <summary>
		/// The title appends the order string to the translated header.
		/// </summary>
		private void FormAddMoreOrderData_LanguageChanged(object sender, System.EventArgs e)
		{
			// Every text set by the designer is replaced with a translated resource string. The
			// title becomes the header, a space and the order string; for example, header "H" and
			// order "A7" give "H A7".
			this.Text							=	Strings.TAsyncAddMoreOrderDataHeader + " " + m_order.OrderString;
			this.groupBoxObjectStatus.Text		=	Strings.TAsyncAddMoreOrderDataGroupBoxObjectStatus;
			this.radioButtonCreateNew.Text		=	Strings.TAsyncAddMoreOrderDataRadioButtonCreateNew;
			this.radioButtonUseExisting.Text	=	Strings.TAsyncAddMoreOrderDataRadioButtonUseExisting;
			this.radioButtonEdit.Text			=	Strings.TAsyncAddMoreOrderDataRadioButtonEdit;
			this.buttonSkip.Text				=	Strings.TAsyncAddMoreOrderDataButtonSkip;
			this.buttonNext.Text				=	Strings.TAsyncAddMoreOrderDataButtonNext;
		}

	}
}
