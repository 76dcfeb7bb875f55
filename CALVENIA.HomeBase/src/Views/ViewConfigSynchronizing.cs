/*
 * A settings view that shows and edits synchronization options held in the shared
 * HomeBaseConfiguration. LoadData gets the configuration and port manager services from the
 * service manager. It then fills two check boxes, a serial port combo and a status combo bound to
 * a two-entry table, while isLoadingData stops the change handlers from reacting. After that, any
 * user edit to the four controls goes through two shared handlers that set _isChanged and enable
 * Apply Settings. Clicking it calls SaveData, which copies the control values back into the
 * configuration object, writes through the service and clears the flag again.
 */
using System;
using System.Windows.Forms;
using PureComponents.EntrySet.Extenders.VisualExtender;
using System.Resources;
using System.Drawing;
using CALVENIA.HomeBase.Services;
using CALVENIA.Utilities;

namespace CALVENIA.HomeBase.Views
{
	/// <summary>
	/// Implements the UI for the Synchronization configuration
	/// </summary>
	[ViewDescription("ViewConfigSynchronizing")]
	public class ViewConfigSynchronizing : ViewBase
	{
		/// <summary>
		/// Draws the captions, titles, backgrounds and shadows; the combo labels and the panel
		/// title live on this extender rather than on the controls' Text.
		/// </summary>
		private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.IContainer components;
		private CALVENIA.HomeBase.Interfaces.IConfigurationService _iconfigurationService;
		/// <summary>
		/// Set together with _iconfigurationService on the first LoadData; SaveData assigns control
		/// values straight into this object.
		/// </summary>
		private CALVENIA.HomeBase.Interfaces.IHomeBaseConfiguration _iHomeBaseConfiguration;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button buttonApplySettings;
		private System.Windows.Forms.CheckBox checkBoxSyncRemoveRecordsFromUnit;
		private System.Windows.Forms.CheckBox checkBoxSyncAutoGenerateOrderInfo;
		private System.Windows.Forms.ComboBox comboBoxSerialPort1Number;
		private System.Windows.Forms.ComboBox comboBoxSyncAutoTransferStatus;
		/// <summary>
		/// Besides holding the service, a null value here marks that the port list has not been
		/// filled yet.
		/// </summary>
		private CALVENIA.SerialInterface.IPortManagerService _portManagerService;
		/// <summary>
		/// Backs the Changed property; the change handlers set it and SaveData clears it.
		/// </summary>
		private bool _isChanged = false;
		private bool isLoadingData = false;
		/// <summary>
		/// Entries carry the enum value as an int so the combo can use Index as its ValueMember.
		/// </summary>
		private DataContainer[] _syncAutoTransferStatusTypes = new DataContainer[]
		{
			new DataContainer(Resources.Strings.HomeBaseTaSyncAutoTransferStatusTypeNone, (int)CALVENIA.HomeBase.Interfaces.SyncAutoTransferStatusType.None),
			new DataContainer(Resources.Strings.HomeBaseTaSyncAutoTransferStatusTypeClosed, (int)CALVENIA.HomeBase.Interfaces.SyncAutoTransferStatusType.Closed)
		};

	    /// <summary>
		/// Default constructor
		/// </summary>
		public ViewConfigSynchronizing()
		{
			InitializeComponent();
			// The resource name must match the embedded file's manifest name, folder segments
			// included; on a mismatch GetManifestResourceStream returns null and the Bitmap
			// constructor throws.
			this.BackImage = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.icons._255x255.gears1.png"));
		}

		/// <summary>
		/// Release the resources held by this object
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Managed members are touched only on an explicit Dispose, not from a finalizer.
			if (disposing)
			{
				// The status combo is bound to a field array; the binding is dropped before the
				// components are disposed.
				comboBoxSyncAutoTransferStatus.DataBindings.Clear();
				comboBoxSyncAutoTransferStatus.DataSource = null;

				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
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
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption2 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ViewConfigSynchronizing));
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption4 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption6 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink4 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption7 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background2 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonApplySettings = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.comboBoxSyncAutoTransferStatus = new System.Windows.Forms.ComboBox();
            this.checkBoxSyncAutoGenerateOrderInfo = new System.Windows.Forms.CheckBox();
            this.checkBoxSyncRemoveRecordsFromUnit = new System.Windows.Forms.CheckBox();
            this.comboBoxSerialPort1Number = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundStyle1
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
            shadow1.Visible = true;
            this.visualExtender1.Shadows = shadow1;
            theme1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
            theme1.Brightness = 0;
            theme1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            theme1.SelectionColor = System.Drawing.Color.FromArgb(255, 192, 111);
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
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.DockPadding.All = 8;
            this.panel2.Location = new System.Drawing.Point(0, 23);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(512, 537);
            this.visualExtender1.SetStyleSource(this.panel2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.panel2.TabIndex = 68;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.buttonApplySettings);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(8, 224);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(496, 40);
            this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.panel3.TabIndex = 67;
            // 
            // buttonApplySettings
            // 
            this.buttonApplySettings.BackColor = System.Drawing.SystemColors.ControlLight;
            caption2.Description = "";
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionStyle2.FocusStyle = captionControlStyle7;
            captionStyle2.HoverStyle = captionControlStyle8;
            caption2.Style = captionStyle2;
            caption2.Text = "Caption";
            caption2.Underline = false;
            caption2.VisibleCaption = false;
            caption2.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonApplySettings, caption2);
            this.buttonApplySettings.Enabled = false;
            this.buttonApplySettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Value = "fgrgr";
            hyperlink1.Visible = true;
            this.visualExtender1.SetHyperlink(this.buttonApplySettings, hyperlink1);
            this.buttonApplySettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonApplySettings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonApplySettings.Location = new System.Drawing.Point(0, 8);
            this.buttonApplySettings.Name = "buttonApplySettings";
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonApplySettings, requiredSign1);
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonApplySettings, shadow2);
            this.buttonApplySettings.Size = new System.Drawing.Size(136, 23);
            this.visualExtender1.SetStyleSource(this.buttonApplySettings, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.buttonApplySettings.TabIndex = 67;
            this.buttonApplySettings.Text = "Apply Settings";
            this.buttonApplySettings.Click += new System.EventHandler(this.buttonApplySettings_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle2.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            backgroundStyle2.FillStyle = PureComponents.EntrySet.FillStyle.Plain;
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = true;
            this.visualExtender1.SetBackground(this.panel1, background1);
            caption3.Description = "";
            captionControlStyle9.FillStyle = PureComponents.EntrySet.FillStyle.None;
            captionControlStyle9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle9.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle3.DefaultStyle = captionControlStyle9;
            captionControlStyle10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle10.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle3.DisabledStyle = captionControlStyle10;
            captionControlStyle11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle11.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle3.FocusStyle = captionControlStyle11;
            captionControlStyle12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle12.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle3.HoverStyle = captionControlStyle12;
            caption3.Style = captionStyle3;
            caption3.Text = "Caption";
            caption3.Underline = false;
            caption3.VisibleCaption = false;
            caption3.VisibleShape = false;
            this.visualExtender1.SetCaption(this.panel1, caption3);
            this.panel1.Controls.Add(this.comboBoxSyncAutoTransferStatus);
            this.panel1.Controls.Add(this.checkBoxSyncAutoGenerateOrderInfo);
            this.panel1.Controls.Add(this.checkBoxSyncRemoveRecordsFromUnit);
            this.panel1.Controls.Add(this.comboBoxSerialPort1Number);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.DockPadding.Top = 30;
            hyperlinkStyle3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle3.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink2.Style = hyperlinkStyle3;
            hyperlink2.Visible = false;
            this.visualExtender1.SetHyperlink(this.panel1, hyperlink2);
            this.panel1.Location = new System.Drawing.Point(8, 8);
            this.panel1.Name = "panel1";
            requiredSignStyle3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign2.Style = requiredSignStyle3;
            requiredSign2.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panel1, requiredSign2);
            shadow3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.panel1, shadow3);
            this.panel1.Size = new System.Drawing.Size(496, 216);
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.panel1.TabIndex = 65;
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle2.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.Plain;
            titleStrip2.Size = 2;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
            title1.Style = titleStyle2;
            title1.SubtitleText = "Subtitle text / description";
            title1.TitleText = "Synchronization settings";
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this.panel1, title1);
            this.comboBoxSyncAutoTransferStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            caption4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption4.Description = "";
            caption4.Text = "Automaticly synchronize orders with the order status:";
            caption4.Underline = false;
            caption4.VisibleCaption = true;
            caption4.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxSyncAutoTransferStatus, caption4);
            this.comboBoxSyncAutoTransferStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSyncAutoTransferStatus.Location = new System.Drawing.Point(16, 128);
            this.comboBoxSyncAutoTransferStatus.Name = "comboBoxSyncAutoTransferStatus";
            this.comboBoxSyncAutoTransferStatus.Size = new System.Drawing.Size(465, 21);
            this.visualExtender1.SetStyleSource(this.comboBoxSyncAutoTransferStatus, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.comboBoxSyncAutoTransferStatus.TabIndex = 11;
            this.comboBoxSyncAutoTransferStatus.SelectedIndexChanged += new System.EventHandler(this.comboBoxSyncAutoTransferStatus_SelectedIndexChanged);
            // 
            // checkBoxSyncAutoGenerateOrderInfo
            // 
            this.checkBoxSyncAutoGenerateOrderInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxSyncAutoGenerateOrderInfo.BackColor = System.Drawing.Color.Transparent;
            caption5.Description = "";
            captionControlStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle13.FillStyle = PureComponents.EntrySet.FillStyle.Plain;
            captionControlStyle13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle13.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.DefaultStyle = captionControlStyle13;
            captionControlStyle14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle14.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.DisabledStyle = captionControlStyle14;
            captionControlStyle15.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Dotted;
            captionControlStyle15.FillStyle = PureComponents.EntrySet.FillStyle.Plain;
            captionControlStyle15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle15.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.FocusStyle = captionControlStyle15;
            captionControlStyle16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle16.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.HoverStyle = captionControlStyle16;
            caption5.Style = captionStyle4;
            caption5.Text = "Caption";
            caption5.Underline = false;
            caption5.VisibleCaption = false;
            caption5.VisibleShape = true;
            this.visualExtender1.SetCaption(this.checkBoxSyncAutoGenerateOrderInfo, caption5);
            this.checkBoxSyncAutoGenerateOrderInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlinkStyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle4.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink3.Style = hyperlinkStyle4;
            hyperlink3.Visible = false;
            this.visualExtender1.SetHyperlink(this.checkBoxSyncAutoGenerateOrderInfo, hyperlink3);
            this.checkBoxSyncAutoGenerateOrderInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxSyncAutoGenerateOrderInfo.Location = new System.Drawing.Point(16, 81);
            this.checkBoxSyncAutoGenerateOrderInfo.Name = "checkBoxSyncAutoGenerateOrderInfo";
            requiredSignStyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign3.Style = requiredSignStyle4;
            requiredSign3.Visible = false;
            this.visualExtender1.SetRequiredSign(this.checkBoxSyncAutoGenerateOrderInfo, requiredSign3);
            shadow4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow4.Visible = false;
            this.visualExtender1.SetShadow(this.checkBoxSyncAutoGenerateOrderInfo, shadow4);
            this.checkBoxSyncAutoGenerateOrderInfo.Size = new System.Drawing.Size(465, 16);
            this.visualExtender1.SetStyleSource(this.checkBoxSyncAutoGenerateOrderInfo, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.checkBoxSyncAutoGenerateOrderInfo.TabIndex = 10;
            this.checkBoxSyncAutoGenerateOrderInfo.Text = "Add customer and vehicle information:";
            this.checkBoxSyncAutoGenerateOrderInfo.CheckedChanged += new System.EventHandler(this.checkBoxSyncRemoveRecordsFromUnit_CheckedChanged);
            // 
            // checkBoxSyncRemoveRecordsFromUnit
            // 
            this.checkBoxSyncRemoveRecordsFromUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxSyncRemoveRecordsFromUnit.BackColor = System.Drawing.Color.Transparent;
            caption6.Description = "";
            captionControlStyle17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle17.FillStyle = PureComponents.EntrySet.FillStyle.Plain;
            captionControlStyle17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle17.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle5.DefaultStyle = captionControlStyle17;
            captionControlStyle18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle18.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle5.DisabledStyle = captionControlStyle18;
            captionControlStyle19.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Dotted;
            captionControlStyle19.FillStyle = PureComponents.EntrySet.FillStyle.Plain;
            captionControlStyle19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle19.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle5.FocusStyle = captionControlStyle19;
            captionControlStyle20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle20.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle5.HoverStyle = captionControlStyle20;
            caption6.Style = captionStyle5;
            caption6.Text = "Caption";
            caption6.Underline = false;
            caption6.VisibleCaption = false;
            caption6.VisibleShape = true;
            this.visualExtender1.SetCaption(this.checkBoxSyncRemoveRecordsFromUnit, caption6);
            this.checkBoxSyncRemoveRecordsFromUnit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlinkStyle5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle5.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink4.Style = hyperlinkStyle5;
            hyperlink4.Visible = false;
            this.visualExtender1.SetHyperlink(this.checkBoxSyncRemoveRecordsFromUnit, hyperlink4);
            this.checkBoxSyncRemoveRecordsFromUnit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxSyncRemoveRecordsFromUnit.Location = new System.Drawing.Point(16, 48);
            this.checkBoxSyncRemoveRecordsFromUnit.Name = "checkBoxSyncRemoveRecordsFromUnit";
            requiredSignStyle5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign4.Style = requiredSignStyle5;
            requiredSign4.Visible = false;
            this.visualExtender1.SetRequiredSign(this.checkBoxSyncRemoveRecordsFromUnit, requiredSign4);
            shadow5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow5.Visible = false;
            this.visualExtender1.SetShadow(this.checkBoxSyncRemoveRecordsFromUnit, shadow5);
            this.checkBoxSyncRemoveRecordsFromUnit.Size = new System.Drawing.Size(465, 16);
            this.visualExtender1.SetStyleSource(this.checkBoxSyncRemoveRecordsFromUnit, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.checkBoxSyncRemoveRecordsFromUnit.TabIndex = 9;
            this.checkBoxSyncRemoveRecordsFromUnit.Text = "Automatically remove orders from control unit:";
            this.checkBoxSyncRemoveRecordsFromUnit.CheckedChanged += new System.EventHandler(this.checkBoxSyncRemoveRecordsFromUnit_CheckedChanged);
            // 
            // comboBoxSerialPort1Number
            // 
            this.comboBoxSerialPort1Number.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            caption7.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption7.Description = "";
            caption7.Text = "Serial Port:";
            caption7.Underline = false;
            caption7.VisibleCaption = true;
            caption7.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxSerialPort1Number, caption7);
            this.comboBoxSerialPort1Number.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSerialPort1Number.Location = new System.Drawing.Point(16, 176);
            this.comboBoxSerialPort1Number.Name = "comboBoxSerialPort1Number";
            this.comboBoxSerialPort1Number.Size = new System.Drawing.Size(465, 21);
            this.visualExtender1.SetStyleSource(this.comboBoxSerialPort1Number, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.comboBoxSerialPort1Number.TabIndex = 8;
            this.comboBoxSerialPort1Number.SelectedIndexChanged += new System.EventHandler(this.comboBoxSyncAutoTransferStatus_SelectedIndexChanged);
            // 
            // background2
            // 
            background2.Visible = true;
            this.visualExtender1.SetBackground(this, background2);
            this.CaptionText = "Synchronization";
            this.Controls.Add(this.panel2);
            this.Name = "ViewConfigSynchronizing";
            this.Size = new System.Drawing.Size(704, 560);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.Load += new System.EventHandler(this.ViewConfigSynchronizing_Load);
            this.Controls.SetChildIndex(this.panel2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#region Overrides

		/// <summary>
		/// Translate the UI
		/// </summary>
		protected override void OnTranslate()
		{
			// The base class is translated first, then this view's own texts are replaced.
			base.OnTranslate ();

			this.CaptionText = CALVENIA.HomeBase.Resources.Strings.HomeBaseTAsyncConfigCaption;
			// The title object set by the designer is fetched and its text replaced, keeping its
			// styling.
			this.visualExtender1.GetTitle(this.panel1).TitleText = CALVENIA.HomeBase.Resources.Strings.Title_TAsyncSettings;
			this.buttonApplySettings.Text = CALVENIA.HomeBase.Resources.Strings.Button_ApplySettings;
			// Combo labels are extender captions, so their text is reached through GetCaption
			// rather than the combo's Text.
			this.visualExtender1.GetCaption(this.comboBoxSerialPort1Number).Text = CALVENIA.HomeBase.Resources.Strings.HomeBaseTAsyncComboBoxSerialPort1Number;
			this.visualExtender1.GetCaption(this.comboBoxSyncAutoTransferStatus).Text = CALVENIA.HomeBase.Resources.Strings.HomeBaseTAsyncComboBoxSyncAutoTransferStatus;
			this.checkBoxSyncAutoGenerateOrderInfo.Text = CALVENIA.HomeBase.Resources.Strings.HomeBaseTAsyncCheckBoxSyncAutoGenerateOrderInfo;
			this.checkBoxSyncRemoveRecordsFromUnit.Text = CALVENIA.HomeBase.Resources.Strings.HomeBaseTAsyncCheckBoxSyncRemoveRecordsFromUnit;
		}

		/// <summary>
		/// Save the Data
		/// </summary>
		public override void SaveData ()
		{
			// The same object as _iHomeBaseConfiguration, so the write through the field in the
			// else branch has the same effect.
			var asyncSettings = this._iHomeBaseConfiguration;

			asyncSettings.SyncAutoGenerateOrderInfo = this.checkBoxSyncAutoGenerateOrderInfo.Checked;
			asyncSettings.SyncRemoveRecordsFromUnit = this.checkBoxSyncRemoveRecordsFromUnit.Checked;

			if (comboBoxSerialPort1Number.SelectedItem != null)
			{
				// Items were added as plain strings, so ToString yields the port name exactly as
				// listed.
				asyncSettings.SerialPort1 = comboBoxSerialPort1Number.SelectedItem.ToString();
			}
			else
			{
                _iHomeBaseConfiguration.SerialPort1 = "";
			}
			// SelectedValue holds the Index of the chosen DataContainer, set up by the binding in
			// LoadData.
			if (comboBoxSyncAutoTransferStatus.SelectedValue != null)
			{
				// SelectedValue is a boxed int, which unboxes directly to the int-based enum; for
				// example, choosing the Closed entry gives its Index, which casts back to Closed.
				asyncSettings.SyncAutoTransferStatus = (CALVENIA.HomeBase.Interfaces.SyncAutoTransferStatusType)comboBoxSyncAutoTransferStatus.SelectedValue;
			}

			// The service is only known after LoadData has run; without it the settings are
			// changed in memory but not written.
			if (_iconfigurationService != null) _iconfigurationService.Write();
			// Clearing the flag and disabling the button together keeps Changed and the button
			// state in step after a save.
			this.buttonApplySettings.Enabled = _isChanged = false;
		}

		/// <summary>
		/// Load the data
		/// </summary>
		protected override void LoadData()
		{
			// While set, the CheckedChanged and SelectedIndexChanged handlers skip marking the
			// view as changed, so filling the controls from the configuration does not enable
			// Apply Settings.
			this.isLoadingData = true;
			// Suspends redrawing while items are added and selections change.
			this.comboBoxSerialPort1Number.BeginUpdate();
			this.comboBoxSyncAutoTransferStatus.BeginUpdate();

			if (_iconfigurationService == null)
			{
				// The configuration service and its HomeBaseConfiguration are fetched once and
				// reused by SaveData, which writes through the same object.
				_iconfigurationService = (CALVENIA.HomeBase.Interfaces.IConfigurationService)CALVENIA.HomeBase.Services.ServiceManager.Services.Service<CALVENIA.HomeBase.Interfaces.IConfigurationService>();
				_iHomeBaseConfiguration = _iconfigurationService.HomeBaseConfiguration;
			}

			// The port list is filled only on the first load; later loads keep the existing items
			// and selection instead of adding the ports again.
			if (_portManagerService == null)
			{
				_portManagerService = (CALVENIA.SerialInterface.IPortManagerService)CALVENIA.HomeBase.Services.ServiceManager.Services.Service<CALVENIA.SerialInterface.IPortManagerService>();
				// Example: ports COM1 and COM3 with COM3 saved selects index 1; if COM5 were
				// saved, nothing matches and the fallback below selects COM1.
				string[] s = _portManagerService.GetPorts();
				int index = -1;
				foreach (string c in s)
				{
					// Items.Add returns the index of the new item, which is used to select it when
					// it matches the saved port.
					index = this.comboBoxSerialPort1Number.Items.Add(c.ToString());
					if (c == _iHomeBaseConfiguration.SerialPort1)
					{
						this.comboBoxSerialPort1Number.SelectedIndex = index;
					}
				}
				// A saved port that is not among the current ports leaves no selection, so the
				// first port is picked; with no ports the combo stays empty and SaveData stores an
				// empty string.
				if (comboBoxSerialPort1Number.SelectedIndex == -1 && s.Length > 0)
				{
					comboBoxSerialPort1Number.SelectedIndex = 0;
				}
			}
			// Setting Checked raises CheckedChanged, which the loading flag makes the handler
			// ignore.
			this.checkBoxSyncAutoGenerateOrderInfo.Checked = _iHomeBaseConfiguration.SyncAutoGenerateOrderInfo;
			this.checkBoxSyncRemoveRecordsFromUnit.Checked = _iHomeBaseConfiguration.SyncRemoveRecordsFromUnit;

			// Binding the two-entry status table makes SelectedValue the integer Index of the
			// entry, which SaveData casts back to SyncAutoTransferStatusType.
			this.comboBoxSyncAutoTransferStatus.DataSource = _syncAutoTransferStatusTypes;
			comboBoxSyncAutoTransferStatus.DisplayMember = "Name";
			comboBoxSyncAutoTransferStatus.ValueMember = "Index";
			// The enum is converted to int to match the Index values; a stored status outside None
			// and Closed matches no entry.
			comboBoxSyncAutoTransferStatus.SelectedValue = Convert.ToInt32(_iHomeBaseConfiguration.SyncAutoTransferStatus);

			// Redrawing resumes before the flag is cleared, so only later user edits count as
			// changes.
			this.comboBoxSerialPort1Number.EndUpdate();
			this.comboBoxSyncAutoTransferStatus.EndUpdate();
			this.isLoadingData = false;
		}

		/// <summary>
		/// Changed?
		/// </summary>
		public override bool Changed
		{
			get
			{
				// Reports unsaved edits to the ViewBase caller; only SaveData resets it.
				return _isChanged;
			}
		}
		#endregion

		private void buttonApplySettings_Click(object sender, System.EventArgs e)
		{
			// The button is enabled only after an edit, so a save from here always follows a
			// change.
			this.SaveData ();
		}

		private void checkBoxSyncRemoveRecordsFromUnit_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both check boxes share this handler; any user change marks the view as changed.
			if (!this.isLoadingData) this.buttonApplySettings.Enabled = _isChanged = true;
		}

		private void comboBoxSyncAutoTransferStatus_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Also wired to the serial port combo, so a port change enables Apply Settings as
			// well.
			if (!this.isLoadingData) this.buttonApplySettings.Enabled = _isChanged = true;
		}

		/// <summary>
		/// Has no body; the controls are filled by the LoadData override instead.
		/// </summary>
		private void ViewConfigSynchronizing_Load(object sender, System.EventArgs e)
		{
		
		}


	}
}
