/*
 * Shows a dialog that puts a user's version of a conflicting data row next to the version now
 * stored in the database, and lets the user pick one. The caller sets CollsionRow and then shows
 * the form. On Load, the form reads the row's key and lists the user's column values. It then
 * fills dsInDatabase with the table of the same name through _orderSubject and finds the stored
 * row by the same key. The buttons set DialogResult, and Closed turns a plain close into No, so
 * the caller gets Yes for the user's version or No for the stored one.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CALVENIA.HomeBase.cs.DataSets;

namespace CALVENIA.HomeBase
{
	public class FormCollision : FormBase
	{
		private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
		internal System.Windows.Forms.Button btnIgnore;
		internal System.Windows.Forms.Button btnSave;
		internal System.Windows.Forms.GroupBox grpYourChange;
		internal System.Windows.Forms.TextBox txtSummary;
		internal System.Windows.Forms.TextBox txtDescription;
		internal System.Windows.Forms.Label lblYourChangeSummary;
		internal System.Windows.Forms.Panel Panel1;
		internal System.Windows.Forms.GroupBox grpPreviousChange;
		internal System.Windows.Forms.TextBox txtUpdatedSummary;
		internal System.Windows.Forms.Label lblPreviousChangeSummary;
		internal System.Windows.Forms.TextBox txtUpdatedDescription;
		/// <summary>
		/// The row the caller marks as conflicting. Its table must have a primary key, and this
		/// form only reads it.
		/// </summary>
		private DataRow _CollisionRow = null;
		/// <summary>
		/// A typed dataset that receives a fresh database read of the conflicting row's table. It
		/// starts empty and is filled only in Load.
		/// </summary>
		private DatasetOrderSubject dsInDatabase;

		private System.ComponentModel.IContainer components;

		public FormCollision()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			dsInDatabase = new DatasetOrderSubject();
		}

		/// <summary>
		/// Sets Owner so the dialog belongs to the calling form. The default constructor runs
		/// first, so the controls and dsInDatabase already exist.
		/// </summary>
		public FormCollision(System.Windows.Forms.Form owner):this()
		{
			this.Owner = owner;
		}

		/// <summary>
		/// Must be set before the form loads. The getter returns the same reference that was set.
		/// </summary>
		public DataRow CollsionRow
		{
			get	{return _CollisionRow;}
			set	{_CollisionRow = value;}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				// The form owns dsInDatabase and disposes it here.
				dsInDatabase.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Captions captions = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionDefaultStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionDisabledStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionFocusStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionHoverStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadows = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Theme theme = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
			PureComponents.EntrySet.Extenders.VisualExtender.Titles titles = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption ignoreCaption = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle ignoreCaptionStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle ignoreCaptionDefaultStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle ignoreCaptionDisabledStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle ignoreCaptionFocusStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle ignoreCaptionHoverStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink ignoreHyperlink = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle ignoreHyperlinkStyle = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign ignoreRequiredSign = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle ignoreRequiredSignStyle = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow ignoreShadow = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption saveCaption = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle saveCaptionStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle saveCaptionDefaultStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle saveCaptionDisabledStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle saveCaptionFocusStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle saveCaptionHoverStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink saveHyperlink = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle saveHyperlinkStyle = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign saveRequiredSign = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle saveRequiredSignStyle = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow saveShadow = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Background formBackground = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle formBackgroundStyle = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle formImageStyle = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle formWatermarkStyle = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption formCaption = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle formCaptionStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle formCaptionDefaultStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle formCaptionDisabledStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle formCaptionFocusStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle formCaptionHoverStyle = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink formHyperlink = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle formHyperlinkStyle = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign formRequiredSign = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle formRequiredSignStyle = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow formShadow = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Title formTitle = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle formTitleStyle = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip formTitleStrip = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
			this.Panel1 = new System.Windows.Forms.Panel();
			this.grpPreviousChange = new System.Windows.Forms.GroupBox();
			this.txtUpdatedSummary = new System.Windows.Forms.TextBox();
			this.lblPreviousChangeSummary = new System.Windows.Forms.Label();
			this.txtUpdatedDescription = new System.Windows.Forms.TextBox();
			this.btnIgnore = new System.Windows.Forms.Button();
			this.grpYourChange = new System.Windows.Forms.GroupBox();
			this.txtSummary = new System.Windows.Forms.TextBox();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.lblYourChangeSummary = new System.Windows.Forms.Label();
			this.btnSave = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
			this.Panel1.SuspendLayout();
			this.grpPreviousChange.SuspendLayout();
			this.grpYourChange.SuspendLayout();
			this.SuspendLayout();
			// 
			// visualExtender1
			// 
			backgroundStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(234)), ((System.Byte)(251)));
			backgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(160)));
			backgroundStyle.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(169)), ((System.Byte)(240)));
			backgroundStyle.ImageStyle = imageStyle;
			watermarkStyle.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle.WatermarkStyle = watermarkStyle;
			backgrounds.Style = backgroundStyle;
			backgrounds.Visible = true;
			this.visualExtender1.Backgrounds = backgrounds;
			captionStyle.DefaultStyle = captionDefaultStyle;
			captionStyle.DisabledStyle = captionDisabledStyle;
			captionStyle.FocusStyle = captionFocusStyle;
			captionStyle.HoverStyle = captionHoverStyle;
			captions.Style = captionStyle;
			captions.VisibleCaption = true;
			captions.VisibleShape = true;
			this.visualExtender1.Captions = captions;
			this.visualExtender1.HostingForm = this;
			hyperlinks.Style = hyperlinkStyle;
			hyperlinks.Visible = true;
			this.visualExtender1.Hyperlinks = hyperlinks;
			requiredSigns.Style = requiredSignStyle;
			requiredSigns.Visible = true;
			this.visualExtender1.RequiredSigns = requiredSigns;
			shadows.Visible = true;
			this.visualExtender1.Shadows = shadows;
			theme.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(149)), ((System.Byte)(237)));
			theme.Brightness = 0;
			theme.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			theme.SelectionColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(111)));
			this.visualExtender1.Theme = theme;
			titleStyle.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(145)), ((System.Byte)(179)), ((System.Byte)(242)));
			titleStyle.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(26)), ((System.Byte)(97)), ((System.Byte)(226)));
			titleStyle.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			titleStyle.SubtitleColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStyle.TitleColor = System.Drawing.Color.White;
			titleStrip.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.South;
			titleStrip.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStrip.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(192)));
			titleStrip.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			titleStrip.Size = 5;
			titleStyle.TitleStrip = titleStrip;
			titles.Style = titleStyle;
			titles.Visible = true;
			this.visualExtender1.Titles = titles;
			// 
			// Panel1
			// 
			this.Panel1.AccessibleDescription = "Panel";
			this.Panel1.AccessibleName = "Panel";
			this.Panel1.BackColor = System.Drawing.Color.Transparent;
			this.Panel1.Controls.Add(this.grpPreviousChange);
			this.Panel1.Controls.Add(this.grpYourChange);
			this.Panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Panel1.Location = new System.Drawing.Point(0, 50);
			this.Panel1.Name = "Panel1";
			this.Panel1.Size = new System.Drawing.Size(623, 454);
			this.visualExtender1.SetStyleSource(this.Panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.Panel1.TabIndex = 3;
			// 
			// grpPreviousChange
			// 
			this.grpPreviousChange.AccessibleDescription = "Previous Change Group";
			this.grpPreviousChange.AccessibleName = "Previous Change Group";
			this.grpPreviousChange.Controls.Add(this.txtUpdatedSummary);
			this.grpPreviousChange.Controls.Add(this.lblPreviousChangeSummary);
			this.grpPreviousChange.Controls.Add(this.txtUpdatedDescription);
			this.grpPreviousChange.Controls.Add(this.btnIgnore);
			this.grpPreviousChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpPreviousChange.Location = new System.Drawing.Point(8, 240);
			this.grpPreviousChange.Name = "grpPreviousChange";
			this.grpPreviousChange.Size = new System.Drawing.Size(608, 208);
			this.visualExtender1.SetStyleSource(this.grpPreviousChange, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.grpPreviousChange.TabIndex = 1;
			this.grpPreviousChange.TabStop = false;
			this.grpPreviousChange.Text = "Previous Change";
			// 
			// txtUpdatedSummary
			// 
			this.txtUpdatedSummary.AccessibleDescription = "Previous Change Summary";
			this.txtUpdatedSummary.AccessibleName = "Previous Change Summary";
			this.txtUpdatedSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtUpdatedSummary.Location = new System.Drawing.Point(72, 24);
			this.txtUpdatedSummary.MaxLength = 50;
			this.txtUpdatedSummary.Name = "txtUpdatedSummary";
			this.txtUpdatedSummary.ReadOnly = true;
			this.txtUpdatedSummary.Size = new System.Drawing.Size(520, 20);
			this.visualExtender1.SetStyleSource(this.txtUpdatedSummary, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.txtUpdatedSummary.TabIndex = 11;
			// 
			// lblPreviousChangeSummary
			// 
			this.lblPreviousChangeSummary.AccessibleDescription = "Previous Change Summary";
			this.lblPreviousChangeSummary.AccessibleName = "Previous Change Summary";
			this.lblPreviousChangeSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblPreviousChangeSummary.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblPreviousChangeSummary.Location = new System.Drawing.Point(16, 24);
			this.lblPreviousChangeSummary.Name = "lblPreviousChangeSummary";
			this.lblPreviousChangeSummary.Size = new System.Drawing.Size(64, 16);
			this.visualExtender1.SetStyleSource(this.lblPreviousChangeSummary, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.lblPreviousChangeSummary.TabIndex = 10;
			this.lblPreviousChangeSummary.Text = "Summary";
			// 
			// txtUpdatedDescription
			// 
			this.txtUpdatedDescription.AccessibleDescription = "Previous Change Description";
			this.txtUpdatedDescription.AccessibleName = "Previous Change Description";
			this.txtUpdatedDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtUpdatedDescription.Location = new System.Drawing.Point(72, 56);
			this.txtUpdatedDescription.MaxLength = 500;
			this.txtUpdatedDescription.Multiline = true;
			this.txtUpdatedDescription.Name = "txtUpdatedDescription";
			this.txtUpdatedDescription.ReadOnly = true;
			this.txtUpdatedDescription.Size = new System.Drawing.Size(520, 104);
			this.visualExtender1.SetStyleSource(this.txtUpdatedDescription, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.txtUpdatedDescription.TabIndex = 14;
			// 
			// btnIgnore
			// 
			this.btnIgnore.AccessibleDescription = "Keep Previous Changes";
			this.btnIgnore.AccessibleName = "Keep Previous Changes";
			this.btnIgnore.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnIgnore.BackColor = System.Drawing.SystemColors.Control;
			ignoreCaption.Description = "";
			ignoreCaptionStyle.DefaultStyle = ignoreCaptionDefaultStyle;
			ignoreCaptionStyle.DisabledStyle = ignoreCaptionDisabledStyle;
			ignoreCaptionStyle.FocusStyle = ignoreCaptionFocusStyle;
			ignoreCaptionStyle.HoverStyle = ignoreCaptionHoverStyle;
			ignoreCaption.Style = ignoreCaptionStyle;
			ignoreCaption.Text = "Caption";
			ignoreCaption.Underline = false;
			ignoreCaption.VisibleCaption = false;
			ignoreCaption.VisibleShape = false;
			this.visualExtender1.SetCaption(this.btnIgnore, ignoreCaption);
			this.btnIgnore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnIgnore.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			ignoreHyperlink.Style = ignoreHyperlinkStyle;
			ignoreHyperlink.Visible = false;
			this.visualExtender1.SetHyperlink(this.btnIgnore, ignoreHyperlink);
			this.btnIgnore.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnIgnore.Location = new System.Drawing.Point(400, 176);
			this.btnIgnore.Name = "btnIgnore";
			ignoreRequiredSign.Style = ignoreRequiredSignStyle;
			ignoreRequiredSign.Visible = false;
			this.visualExtender1.SetRequiredSign(this.btnIgnore, ignoreRequiredSign);
			ignoreShadow.Visible = true;
			this.visualExtender1.SetShadow(this.btnIgnore, ignoreShadow);
			this.btnIgnore.Size = new System.Drawing.Size(192, 23);
			this.visualExtender1.SetStyleSource(this.btnIgnore, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Self);
			this.btnIgnore.TabIndex = 17;
			this.btnIgnore.Text = "Keep these changes";
			this.btnIgnore.UseVisualStyleBackColor = false;
			this.btnIgnore.Click += new System.EventHandler(this.btnIgnore_Click);
			// 
			// grpYourChange
			// 
			this.grpYourChange.AccessibleDescription = "Your change group";
			this.grpYourChange.AccessibleName = "Your Change Group";
			this.grpYourChange.Controls.Add(this.txtSummary);
			this.grpYourChange.Controls.Add(this.txtDescription);
			this.grpYourChange.Controls.Add(this.lblYourChangeSummary);
			this.grpYourChange.Controls.Add(this.btnSave);
			this.grpYourChange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpYourChange.Location = new System.Drawing.Point(8, 8);
			this.grpYourChange.Name = "grpYourChange";
			this.grpYourChange.Size = new System.Drawing.Size(608, 208);
			this.visualExtender1.SetStyleSource(this.grpYourChange, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.grpYourChange.TabIndex = 0;
			this.grpYourChange.TabStop = false;
			this.grpYourChange.Text = "Your Change";
			// 
			// txtSummary
			// 
			this.txtSummary.AccessibleDescription = "Your Change Summary";
			this.txtSummary.AccessibleName = "Your Change Summary";
			this.txtSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtSummary.Location = new System.Drawing.Point(72, 24);
			this.txtSummary.MaxLength = 50;
			this.txtSummary.Name = "txtSummary";
			this.txtSummary.Size = new System.Drawing.Size(520, 20);
			this.visualExtender1.SetStyleSource(this.txtSummary, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.txtSummary.TabIndex = 7;
			// 
			// txtDescription
			// 
			this.txtDescription.AccessibleDescription = "Your Change Description";
			this.txtDescription.AccessibleName = "Your Change Description";
			this.txtDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.txtDescription.Location = new System.Drawing.Point(72, 56);
			this.txtDescription.MaxLength = 500;
			this.txtDescription.Multiline = true;
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(520, 112);
			this.visualExtender1.SetStyleSource(this.txtDescription, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.txtDescription.TabIndex = 10;
			// 
			// lblYourChangeSummary
			// 
			this.lblYourChangeSummary.AccessibleDescription = "Your Change Summary";
			this.lblYourChangeSummary.AccessibleName = "Your Change Summary";
			this.lblYourChangeSummary.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.lblYourChangeSummary.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblYourChangeSummary.Location = new System.Drawing.Point(16, 24);
			this.lblYourChangeSummary.Name = "lblYourChangeSummary";
			this.lblYourChangeSummary.Size = new System.Drawing.Size(64, 16);
			this.visualExtender1.SetStyleSource(this.lblYourChangeSummary, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
			this.lblYourChangeSummary.TabIndex = 6;
			this.lblYourChangeSummary.Text = "Summary";
			// 
			// btnSave
			// 
			this.btnSave.AccessibleDescription = "Save your changes";
			this.btnSave.AccessibleName = "Save your changes";
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnSave.BackColor = System.Drawing.SystemColors.Control;
			saveCaption.Description = "";
			saveCaptionStyle.DefaultStyle = saveCaptionDefaultStyle;
			saveCaptionStyle.DisabledStyle = saveCaptionDisabledStyle;
			saveCaptionStyle.FocusStyle = saveCaptionFocusStyle;
			saveCaptionStyle.HoverStyle = saveCaptionHoverStyle;
			saveCaption.Style = saveCaptionStyle;
			saveCaption.Text = "Caption";
			saveCaption.Underline = false;
			saveCaption.VisibleCaption = false;
			saveCaption.VisibleShape = false;
			this.visualExtender1.SetCaption(this.btnSave, saveCaption);
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			saveHyperlink.Style = saveHyperlinkStyle;
			saveHyperlink.Visible = false;
			this.visualExtender1.SetHyperlink(this.btnSave, saveHyperlink);
			this.btnSave.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.btnSave.Location = new System.Drawing.Point(404, 176);
			this.btnSave.Name = "btnSave";
			saveRequiredSign.Style = saveRequiredSignStyle;
			saveRequiredSign.Visible = false;
			this.visualExtender1.SetRequiredSign(this.btnSave, saveRequiredSign);
			saveShadow.Visible = true;
			this.visualExtender1.SetShadow(this.btnSave, saveShadow);
			this.btnSave.Size = new System.Drawing.Size(192, 23);
			this.visualExtender1.SetStyleSource(this.btnSave, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Self);
			this.btnSave.TabIndex = 13;
			this.btnSave.Text = "Save your changes";
			this.btnSave.UseVisualStyleBackColor = false;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// FormCollision
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			formBackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			formBackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(160)));
			formBackgroundStyle.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(174)), ((System.Byte)(202)), ((System.Byte)(254)));
			formBackgroundStyle.ImageStyle = formImageStyle;
			formWatermarkStyle.Font = new System.Drawing.Font("Wingdings", 8.25F);
			formBackgroundStyle.WatermarkStyle = formWatermarkStyle;
			formBackground.Style = formBackgroundStyle;
			formBackground.Visible = true;
			this.visualExtender1.SetBackground(this, formBackground);
			formCaption.Description = "";
			formCaptionDefaultStyle.FillStyle = PureComponents.EntrySet.FillStyle.Hatch;
			formCaptionDefaultStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			formCaptionDefaultStyle.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			formCaptionStyle.DefaultStyle = formCaptionDefaultStyle;
			formCaptionDisabledStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			formCaptionDisabledStyle.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			formCaptionStyle.DisabledStyle = formCaptionDisabledStyle;
			formCaptionFocusStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			formCaptionFocusStyle.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			formCaptionStyle.FocusStyle = formCaptionFocusStyle;
			formCaptionHoverStyle.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			formCaptionHoverStyle.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			formCaptionStyle.HoverStyle = formCaptionHoverStyle;
			formCaption.Style = formCaptionStyle;
			formCaption.Text = "Caption";
			formCaption.Underline = false;
			formCaption.VisibleCaption = false;
			formCaption.VisibleShape = false;
			this.visualExtender1.SetCaption(this, formCaption);
			this.ClientSize = new System.Drawing.Size(623, 504);
			this.Controls.Add(this.Panel1);
			formHyperlinkStyle.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			formHyperlinkStyle.HoverColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(255)));
			formHyperlink.Style = formHyperlinkStyle;
			formHyperlink.Visible = false;
			this.visualExtender1.SetHyperlink(this, formHyperlink);
			this.Name = "FormCollision";
			this.Padding = new System.Windows.Forms.Padding(0, 50, 0, 0);
			formRequiredSignStyle.Color = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			formRequiredSign.Style = formRequiredSignStyle;
			formRequiredSign.Visible = false;
			this.visualExtender1.SetRequiredSign(this, formRequiredSign);
			formShadow.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			formShadow.Visible = false;
			this.visualExtender1.SetShadow(this, formShadow);
			this.ShowInTaskbar = true;
			this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Self);
			this.Text = "Conflict Resolution";
			formTitle.ShowDescription = true;
			formTitleStyle.Alignment = System.Drawing.ContentAlignment.TopLeft;
			formTitleStyle.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(145)), ((System.Byte)(179)), ((System.Byte)(242)));
			formTitleStyle.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(26)), ((System.Byte)(97)), ((System.Byte)(226)));
			formTitleStyle.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
			formTitleStyle.SubtitleColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(255)));
			formTitleStyle.TitleColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			formTitleStrip.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.East;
			formTitleStrip.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			formTitleStrip.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			formTitleStrip.FillStyle = PureComponents.EntrySet.FillStyle.Hatch;
			formTitleStrip.Size = 2;
			formTitleStyle.TitleStrip = formTitleStrip;
			formTitle.Style = formTitleStyle;
			formTitle.SubtitleText = "Please select to save or discard your changes.";
			formTitle.TitleText = "Warning: A change has been made outside of your application.";
			formTitle.VisibleSubtitle = true;
			formTitle.VisibleTitle = true;
			formTitle.VisibleTitleStrip = true;
			this.visualExtender1.SetTitle(this, formTitle);
			this.Load += new System.EventHandler(this.FormCollision_Load);
			this.Closed += new System.EventHandler(this.FormCollision_Closed);
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
			this.Panel1.ResumeLayout(false);
			this.grpPreviousChange.ResumeLayout(false);
			this.grpPreviousChange.PerformLayout();
			this.grpYourChange.ResumeLayout(false);
			this.grpYourChange.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Keeps the stored version. When the form is shown with ShowDialog, assigning DialogResult
		/// closes it and returns No to the caller.
		/// </summary>
		private void btnIgnore_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.No;
		}

		/// <summary>
		/// Keeps the user's version and returns Yes. Load disables this button when no stored row
		/// is found.
		/// </summary>
		private void btnSave_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Yes;
		}

		/// <summary>
		/// Fills the top group from the user's row and the bottom group from a fresh database read
		/// of the same table, matching the two by key.
		/// </summary>
		private void FormCollision_Load(object sender, System.EventArgs e)
		{
			// CollsionRow must be set before the form is shown, or Load throws.
			if(_CollisionRow == null)
			{
				throw new Exception("Concurrency Collision row not set");
			}

			try
			{
				this.txtSummary.Text = _CollisionRow.Table.ToString();

				// Only the first primary key column is used, and its value must convert to Int32.
				// A table with no primary key or a non-integer key throws here.
				string sIDColumnName = _CollisionRow.Table.PrimaryKey[0].ColumnName;
				// This finds the row by its key in the user's own table, so the values listed
				// below are the user's edited ones.
				DataRowVersion keyVersion = _CollisionRow.RowState == DataRowState.Deleted ? DataRowVersion.Original : DataRowVersion.Current;
				// Reading Current values of a deleted row throws DeletedRowInaccessibleException,
				// so the key comes from Original. For example, a deleted row with key 5 still
				// gives iID = 5 to look up in the database.
				int iID = Convert.ToInt32(_CollisionRow[sIDColumnName, keyVersion].ToString());
				if(_CollisionRow.RowState == DataRowState.Deleted)
				{
					this.txtDescription.Text = "Deleted";
				}
				else
				{
					DataRow mydatarow = _CollisionRow.Table.Rows.Find(iID);
					for (int ii = 0; ii < mydatarow.ItemArray.Length; ii++)
					{
						// Text is appended, giving output such as " ID=5 Name=Axle".
						this.txtDescription.Text += " " + mydatarow.Table.Columns[ii].ColumnName + "=" + mydatarow[ii, DataRowVersion.Current].ToString();
					}
				}

				// The case labels must match the table names in the dataset. A name not listed
				// fills nothing, so the row shows as Deleted.
				switch(_CollisionRow.Table.ToString())
				{
						case "Synchronizations":
							// Each case fills the table of the same name in dsInDatabase through
							// _orderSubject.
							_orderSubject.Synchronizations.Fill(dsInDatabase);
							break;
						case "Customers":
							_orderSubject.Customers.Fill(dsInDatabase);
							break;
						case "Employees":
							_orderSubject.Employees.Fill(dsInDatabase);
							break;
						case "Orders":
							_orderSubject.Orders.Fill(dsInDatabase);
							break;
						case "OrderDetails":
							_orderSubject.OrderDetails.Fill(dsInDatabase);
							break;
						case "Frames":
							_orderSubject.Frames.Fill(dsInDatabase);
							break;
						case "Axles":
							_orderSubject.Axles.Fill(dsInDatabase);
							break;
						case "Wheels":
							_orderSubject.Wheels.Fill(dsInDatabase);
							break;
						case "Tires":
							_orderSubject.Tires.Fill(dsInDatabase);
							break;
						case "Vehicles":
							_orderSubject.Vehicles.Fill(dsInDatabase);
							break;
						case "VehiclesCriteria":
							_orderSubject.VehiclesCriteria.Fill(dsInDatabase);
							break;
						case "AxlesCriteria":
							_orderSubject.AxlesCriteria.Fill(dsInDatabase);
							break;
						case "WheelsCriteria":
							_orderSubject.WheelsCriteria.Fill(dsInDatabase);
							break;
						case "Manufacturers":
							_orderSubject.Manufacturers.Fill(dsInDatabase);
							break;
						case "Models":
							_orderSubject.Models.Fill(dsInDatabase);
							break;
				}

				// dsInDatabase holds only what was just read from the database. A null result
				// means the row no longer exists there, so it is shown as Deleted and saving is
				// disabled.
				DataRow changedData = dsInDatabase.Tables[_CollisionRow.Table.ToString()].Rows.Find(iID);
				if(changedData != null)
				{
					// Lists the stored values in the same " Name=value" form as the user's side,
					// so the two can be compared column by column.
					this.txtUpdatedSummary.Text = changedData.Table.TableName;
					for (int ii = 0; ii < changedData.ItemArray.Length; ii++)
						this.txtUpdatedDescription.Text += " " + changedData.Table.Columns[ii].ColumnName + "=" + changedData[ii, DataRowVersion.Current].ToString();
				}
				else
				{
					this.txtUpdatedSummary.Text = "Deleted";
					this.btnSave.Enabled = false;
				}
			}
			catch(DeletedRowInaccessibleException)
			{
				// A row whose values cannot be read is handled the same way as a row missing from
				// the database.
				this.txtUpdatedSummary.Text = "Deleted";
				this.btnSave.Enabled = false;
			}
		}

		/// <summary>
		/// Runs after the form has closed, so a DialogResult already set by a button passes through
		/// unchanged.
		/// </summary>
		private void FormCollision_Closed(object sender, System.EventArgs e)
		{
			// Closing the window without a button gives Cancel. It is turned into No, so the
			// caller only ever sees Yes (save the user's version) or No (keep the stored one).
			if(this.DialogResult == DialogResult.Cancel)
				this.DialogResult = DialogResult.No;
		}
	}
}
