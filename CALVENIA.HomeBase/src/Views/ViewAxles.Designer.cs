using System;
using System.Windows.Forms;
using CALVENIA.HomeBase.cs;
namespace CALVENIA.HomeBase.Views {
	partial class ViewAxles {
		private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
		private System.Windows.Forms.Label lblSteering;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.RadioButton rbRightSteering;
		private System.Windows.Forms.RadioButton rbLeftSteering;
		private System.Windows.Forms.Button btnSaveAxle;
		private System.Windows.Forms.CheckBox cbDriven;
		private System.Windows.Forms.RadioButton rbNonSteering;
		private System.Windows.Forms.RadioButton rbSecondarySteering;
		private System.Windows.Forms.RadioButton rbPrimarySteering;
		private Controls.InputLimitsItem inputLimitsItem1;
		private System.Windows.Forms.Panel pnlMainContent;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label lblAxleType;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnNew;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.TextBox txtAxleTypeName;
		private System.Windows.Forms.Label lblId;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (!saved)
				if (System.Windows.Forms.MessageBox.Show("Unsaved, save?", "Error", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation) == System.Windows.Forms.DialogResult.Yes)
					DisposeSaveAxle();
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds2 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Captions captions3 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks3 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow7 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Theme theme3 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
			PureComponents.EntrySet.Extenders.VisualExtender.Titles titles3 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background4 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink3 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow8 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Title title3 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip4 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow9 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow10 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewAxles));
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow11 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow12 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow13 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background5 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
			this.lblSteering = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.rbRightSteering = new System.Windows.Forms.RadioButton();
			this.rbLeftSteering = new System.Windows.Forms.RadioButton();
			this.cbDriven = new System.Windows.Forms.CheckBox();
			this.rbNonSteering = new System.Windows.Forms.RadioButton();
			this.rbSecondarySteering = new System.Windows.Forms.RadioButton();
			this.rbPrimarySteering = new System.Windows.Forms.RadioButton();
			this.inputLimitsItem1 = new CALVENIA.HomeBase.Controls.InputLimitsItem();
			this.pnlMainContent = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.rbIndependentTag = new System.Windows.Forms.RadioButton();
			this.rbIndependentSecondarySteering = new System.Windows.Forms.RadioButton();
			this.rbIndependentNonSteering = new System.Windows.Forms.RadioButton();
			this.rbIndependentPrimarySteering = new System.Windows.Forms.RadioButton();
			this.rbTag = new System.Windows.Forms.RadioButton();
			this.panel4 = new System.Windows.Forms.Panel();
			this.txtAxleTypeName = new System.Windows.Forms.TextBox();
			this.lblId = new System.Windows.Forms.Label();
			this.lblAxleType = new System.Windows.Forms.Label();
			this.btnSaveAxle = new System.Windows.Forms.Button();
			this.pnlEmptyAxles = new System.Windows.Forms.Panel();
			this.lblInfo = new System.Windows.Forms.Label();
			this.btnRearrange = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnNew = new System.Windows.Forms.Button();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
			this.panel1.SuspendLayout();
			this.pnlMainContent.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.pnlEmptyAxles.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// visualExtender1
			// 
			backgroundStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
			backgroundStyle3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
			backgroundStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
			backgroundStyle3.ImageStyle = imageStyle9;
			watermarkStyle3.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle3.WatermarkStyle = watermarkStyle3;
			backgrounds2.Style = backgroundStyle3;
			backgrounds2.Visible = true;
			this.visualExtender1.Backgrounds = backgrounds2;
			captionStyle4.DefaultStyle = captionControlStyle5;
			captionStyle4.DisabledStyle = captionControlStyle6;
			captionStyle4.FocusStyle = captionControlStyle7;
			captionStyle4.HoverStyle = captionControlStyle8;
			captions3.Style = captionStyle4;
			captions3.VisibleCaption = true;
			captions3.VisibleShape = true;
			this.visualExtender1.Captions = captions3;
			this.visualExtender1.HostingForm = this;
			hyperlinks3.Style = hyperlinkStyle3;
			hyperlinks3.Visible = true;
			this.visualExtender1.Hyperlinks = hyperlinks3;
			requiredSigns3.Style = requiredSignStyle3;
			requiredSigns3.Visible = true;
			this.visualExtender1.RequiredSigns = requiredSigns3;
			shadow7.Visible = true;
			this.visualExtender1.Shadows = shadow7;
			theme3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
			theme3.Brightness = 0;
			theme3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			theme3.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
			this.visualExtender1.Theme = theme3;
			titleStyle4.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
			titleStyle4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
			titleStyle4.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
			titleStyle4.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			titleStyle4.TitleColor = System.Drawing.Color.White;
			titleStrip3.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
			titleStrip3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			titleStrip3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			titleStrip3.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
			titleStrip3.Size = 5;
			titleStyle4.TitleStrip = titleStrip3;
			titles3.Style = titleStyle4;
			titles3.Visible = true;
			this.visualExtender1.Titles = titles3;
			// 
			// lblSteering
			// 
			this.lblSteering.AutoSize = true;
			this.lblSteering.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSteering.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.lblSteering.Location = new System.Drawing.Point(458, 0);
			this.lblSteering.Name = "lblSteering";
			this.visualExtender1.SetStyleSource(this.lblSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.lblSteering.Size = new System.Drawing.Size(69, 20);
			this.lblSteering.TabIndex = 8;
			this.lblSteering.Text = "Steering";
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rbRightSteering);
			this.panel1.Controls.Add(this.rbLeftSteering);
			this.panel1.Location = new System.Drawing.Point(455, 23);
			this.panel1.Name = "panel1";
			this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.panel1.Size = new System.Drawing.Size(147, 71);
			this.panel1.TabIndex = 7;
			// 
			// rbRightSteering
			// 
			this.rbRightSteering.AutoSize = true;
			this.rbRightSteering.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbRightSteering.Location = new System.Drawing.Point(7, 24);
			this.rbRightSteering.Name = "rbRightSteering";
			this.visualExtender1.SetStyleSource(this.rbRightSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.rbRightSteering.Size = new System.Drawing.Size(65, 24);
			this.rbRightSteering.TabIndex = 3;
			this.rbRightSteering.Text = "Right";
			this.rbRightSteering.UseVisualStyleBackColor = true;
			this.rbRightSteering.CheckedChanged += new System.EventHandler(this.rbRightSteering_CheckedChanged);
			// 
			// rbLeftSteering
			// 
			this.rbLeftSteering.AutoSize = true;
			this.rbLeftSteering.Checked = true;
			this.rbLeftSteering.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbLeftSteering.Location = new System.Drawing.Point(7, 3);
			this.rbLeftSteering.Name = "rbLeftSteering";
			this.visualExtender1.SetStyleSource(this.rbLeftSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.rbLeftSteering.Size = new System.Drawing.Size(55, 24);
			this.rbLeftSteering.TabIndex = 2;
			this.rbLeftSteering.TabStop = true;
			this.rbLeftSteering.Text = "Left";
			this.rbLeftSteering.UseVisualStyleBackColor = true;
			this.rbLeftSteering.CheckedChanged += new System.EventHandler(this.rbLeftSteering_CheckedChanged);
			// 
			// cbDriven
			// 
			this.cbDriven.AutoSize = true;
			this.cbDriven.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cbDriven.Location = new System.Drawing.Point(3, 119);
			this.cbDriven.Name = "cbDriven";
			this.visualExtender1.SetStyleSource(this.cbDriven, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.cbDriven.Size = new System.Drawing.Size(73, 24);
			this.cbDriven.TabIndex = 3;
			this.cbDriven.Text = "Driven";
			this.cbDriven.UseVisualStyleBackColor = true;
			this.cbDriven.CheckedChanged += new System.EventHandler(this.cbDriven_CheckedChanged);
			// 
			// rbNonSteering
			// 
			this.rbNonSteering.AutoSize = true;
			this.rbNonSteering.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbNonSteering.Location = new System.Drawing.Point(3, 69);
			this.rbNonSteering.Name = "rbNonSteering";
			this.visualExtender1.SetStyleSource(this.rbNonSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.rbNonSteering.Size = new System.Drawing.Size(117, 24);
			this.rbNonSteering.TabIndex = 2;
			this.rbNonSteering.Text = "Non steering";
			this.rbNonSteering.UseVisualStyleBackColor = true;
			this.rbNonSteering.CheckedChanged += new System.EventHandler(this.rbNonSteering_CheckedChanged);
			// 
			// rbSecondarySteering
			// 
			this.rbSecondarySteering.AutoSize = true;
			this.rbSecondarySteering.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbSecondarySteering.Location = new System.Drawing.Point(3, 46);
			this.rbSecondarySteering.Name = "rbSecondarySteering";
			this.visualExtender1.SetStyleSource(this.rbSecondarySteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.rbSecondarySteering.Size = new System.Drawing.Size(164, 24);
			this.rbSecondarySteering.TabIndex = 1;
			this.rbSecondarySteering.Text = "Secondary steering";
			this.rbSecondarySteering.UseVisualStyleBackColor = true;
			this.rbSecondarySteering.CheckedChanged += new System.EventHandler(this.rbSecondarySteering_CheckedChanged);
			// 
			// rbPrimarySteering
			// 
			this.rbPrimarySteering.AutoSize = true;
			this.rbPrimarySteering.Checked = true;
			this.rbPrimarySteering.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbPrimarySteering.Location = new System.Drawing.Point(3, 23);
			this.rbPrimarySteering.Name = "rbPrimarySteering";
			this.visualExtender1.SetStyleSource(this.rbPrimarySteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.rbPrimarySteering.Size = new System.Drawing.Size(140, 24);
			this.rbPrimarySteering.TabIndex = 0;
			this.rbPrimarySteering.TabStop = true;
			this.rbPrimarySteering.Text = "Primary steering";
			this.rbPrimarySteering.UseVisualStyleBackColor = true;
			this.rbPrimarySteering.CheckedChanged += new System.EventHandler(this.rbPrimarySteering_CheckedChanged);
			// 
			// inputLimitsItem1
			// 
			this.inputLimitsItem1.AutoSize = true;
			this.inputLimitsItem1.AxleNo = 1;
			this.inputLimitsItem1.BackColor = System.Drawing.Color.Transparent;
			this.inputLimitsItem1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.inputLimitsItem1.IsParallel = false;
			this.inputLimitsItem1.Location = new System.Drawing.Point(12, 44);
			this.inputLimitsItem1.Name = "inputLimitsItem1";
			this.inputLimitsItem1.RightSteered = false;
			this.visualExtender1.SetStyleSource(this.inputLimitsItem1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.inputLimitsItem1.Size = new System.Drawing.Size(529, 135);
			this.inputLimitsItem1.TabIndex = 2;
			// 
			// pnlMainContent
			// 
			backgroundStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			backgroundStyle4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
			backgroundStyle4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
			backgroundStyle4.ImageStyle = imageStyle10;
			watermarkStyle4.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle4.WatermarkStyle = watermarkStyle4;
			background4.Style = backgroundStyle4;
			background4.Visible = true;
			this.visualExtender1.SetBackground(this.pnlMainContent, background4);
			caption3.Description = "";
			captionStyle5.DefaultStyle = captionControlStyle9;
			captionStyle5.DisabledStyle = captionControlStyle10;
			captionStyle5.FocusStyle = captionControlStyle11;
			captionStyle5.HoverStyle = captionControlStyle12;
			caption3.Style = captionStyle5;
			caption3.Text = "Caption";
			caption3.Underline = false;
			caption3.VisibleCaption = false;
			caption3.VisibleShape = false;
			this.visualExtender1.SetCaption(this.pnlMainContent, caption3);
			this.pnlMainContent.Controls.Add(this.panel3);
			this.pnlMainContent.Controls.Add(this.inputLimitsItem1);
			hyperlink3.Style = hyperlinkStyle4;
			hyperlink3.Visible = false;
			this.visualExtender1.SetHyperlink(this.pnlMainContent, hyperlink3);
			this.pnlMainContent.Location = new System.Drawing.Point(9, 31);
			this.pnlMainContent.Name = "pnlMainContent";
			requiredSign3.Style = requiredSignStyle4;
			requiredSign3.Visible = false;
			this.visualExtender1.SetRequiredSign(this.pnlMainContent, requiredSign3);
			shadow8.Visible = true;
			this.visualExtender1.SetShadow(this.pnlMainContent, shadow8);
			this.pnlMainContent.Size = new System.Drawing.Size(755, 385);
			this.visualExtender1.SetStyleSource(this.pnlMainContent, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Behavior);
			this.pnlMainContent.TabIndex = 4;
			titleStyle5.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
			titleStyle5.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
			titleStyle5.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
			titleStyle5.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			titleStyle5.TitleColor = System.Drawing.Color.White;
			titleStrip4.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.None;
			titleStrip4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			titleStrip4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			titleStrip4.FillStyle = PureComponents.EntrySet.FillStyle.Fade;
			titleStrip4.Size = 5;
			titleStyle5.TitleStrip = titleStrip4;
			title3.Style = titleStyle5;
			title3.SubtitleText = "Subtitle text / description";
			title3.TitleText = "Custom axle";
			title3.VisibleTitle = true;
			title3.VisibleTitleStrip = true;
			this.visualExtender1.SetTitle(this.pnlMainContent, title3);
			this.pnlMainContent.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.Transparent;
			this.panel3.Controls.Add(this.rbIndependentTag);
			this.panel3.Controls.Add(this.rbIndependentSecondarySteering);
			this.panel3.Controls.Add(this.rbIndependentNonSteering);
			this.panel3.Controls.Add(this.rbIndependentPrimarySteering);
			this.panel3.Controls.Add(this.rbTag);
			this.panel3.Controls.Add(this.panel4);
			this.panel3.Controls.Add(this.lblAxleType);
			this.panel3.Controls.Add(this.rbPrimarySteering);
			this.panel3.Controls.Add(this.rbNonSteering);
			this.panel3.Controls.Add(this.lblSteering);
			this.panel3.Controls.Add(this.cbDriven);
			this.panel3.Controls.Add(this.rbSecondarySteering);
			this.panel3.Controls.Add(this.panel1);
			this.panel3.Location = new System.Drawing.Point(3, 196);
			this.panel3.Name = "panel3";
			this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.panel3.Size = new System.Drawing.Size(749, 186);
			this.panel3.TabIndex = 9;
			this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
			// 
			// rbIndependentTag
			// 
			this.rbIndependentTag.AutoSize = true;
			this.rbIndependentTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbIndependentTag.Location = new System.Drawing.Point(185, 93);
			this.rbIndependentTag.Name = "rbIndependentTag";
			this.visualExtender1.SetStyleSource(this.rbIndependentTag, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.rbIndependentTag.Size = new System.Drawing.Size(145, 24);
			this.rbIndependentTag.TabIndex = 16;
			this.rbIndependentTag.TabStop = true;
			this.rbIndependentTag.Text = "Independent tag";
			this.rbIndependentTag.UseVisualStyleBackColor = true;
			this.rbIndependentTag.CheckedChanged += new System.EventHandler(this.rbIndependentTag_CheckedChanged);
			// 
			// rbIndependentSecondarySteering
			// 
			this.rbIndependentSecondarySteering.AutoSize = true;
			this.rbIndependentSecondarySteering.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbIndependentSecondarySteering.Location = new System.Drawing.Point(185, 46);
			this.rbIndependentSecondarySteering.Name = "rbIndependentSecondarySteering";
			this.visualExtender1.SetStyleSource(this.rbIndependentSecondarySteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.rbIndependentSecondarySteering.Size = new System.Drawing.Size(256, 24);
			this.rbIndependentSecondarySteering.TabIndex = 15;
			this.rbIndependentSecondarySteering.TabStop = true;
			this.rbIndependentSecondarySteering.Text = "Independent secondary steering";
			this.rbIndependentSecondarySteering.UseVisualStyleBackColor = true;
			this.rbIndependentSecondarySteering.CheckedChanged += new System.EventHandler(this.rbIndependentSecondarySteering_CheckedChanged);
			// 
			// rbIndependentNonSteering
			// 
			this.rbIndependentNonSteering.AutoSize = true;
			this.rbIndependentNonSteering.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbIndependentNonSteering.Location = new System.Drawing.Point(185, 69);
			this.rbIndependentNonSteering.Name = "rbIndependentNonSteering";
			this.visualExtender1.SetStyleSource(this.rbIndependentNonSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.rbIndependentNonSteering.Size = new System.Drawing.Size(210, 24);
			this.rbIndependentNonSteering.TabIndex = 14;
			this.rbIndependentNonSteering.Text = "Independent non steering";
			this.rbIndependentNonSteering.UseVisualStyleBackColor = true;
			this.rbIndependentNonSteering.CheckedChanged += new System.EventHandler(this.rbIndependentNonSteering_CheckedChanged);
			// 
			// rbIndependentPrimarySteering
			// 
			this.rbIndependentPrimarySteering.AutoSize = true;
			this.rbIndependentPrimarySteering.Checked = true;
			this.rbIndependentPrimarySteering.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbIndependentPrimarySteering.Location = new System.Drawing.Point(185, 23);
			this.rbIndependentPrimarySteering.Name = "rbIndependentPrimarySteering";
			this.visualExtender1.SetStyleSource(this.rbIndependentPrimarySteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.rbIndependentPrimarySteering.Size = new System.Drawing.Size(234, 24);
			this.rbIndependentPrimarySteering.TabIndex = 13;
			this.rbIndependentPrimarySteering.TabStop = true;
			this.rbIndependentPrimarySteering.Text = "Independent primary steering";
			this.rbIndependentPrimarySteering.UseVisualStyleBackColor = true;
			this.rbIndependentPrimarySteering.CheckedChanged += new System.EventHandler(this.rbIndependentSteering_CheckedChanged);
			// 
			// rbTag
			// 
			this.rbTag.AutoSize = true;
			this.rbTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.rbTag.Location = new System.Drawing.Point(3, 93);
			this.rbTag.Name = "rbTag";
			this.visualExtender1.SetStyleSource(this.rbTag, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.rbTag.Size = new System.Drawing.Size(54, 24);
			this.rbTag.TabIndex = 12;
			this.rbTag.Text = "Tag";
			this.rbTag.UseVisualStyleBackColor = true;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.txtAxleTypeName);
			this.panel4.Controls.Add(this.lblId);
			this.panel4.Location = new System.Drawing.Point(4, 147);
			this.panel4.Name = "panel4";
			this.visualExtender1.SetStyleSource(this.panel4, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.panel4.Size = new System.Drawing.Size(297, 22);
			this.panel4.TabIndex = 11;
			// 
			// txtAxleTypeName
			// 
			this.txtAxleTypeName.Dock = System.Windows.Forms.DockStyle.Left;
			this.txtAxleTypeName.Location = new System.Drawing.Point(38, 0);
			this.txtAxleTypeName.Name = "txtAxleTypeName";
			this.visualExtender1.SetStyleSource(this.txtAxleTypeName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.txtAxleTypeName.Size = new System.Drawing.Size(100, 20);
			this.txtAxleTypeName.TabIndex = 11;
			// 
			// lblId
			// 
			this.lblId.AutoSize = true;
			this.lblId.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblId.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblId.Location = new System.Drawing.Point(0, 0);
			this.lblId.Name = "lblId";
			this.visualExtender1.SetStyleSource(this.lblId, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.lblId.Size = new System.Drawing.Size(38, 20);
			this.lblId.TabIndex = 10;
			this.lblId.Text = "lblId";
			// 
			// lblAxleType
			// 
			this.lblAxleType.AutoSize = true;
			this.lblAxleType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblAxleType.ForeColor = System.Drawing.Color.CornflowerBlue;
			this.lblAxleType.Location = new System.Drawing.Point(18, 0);
			this.lblAxleType.Name = "lblAxleType";
			this.visualExtender1.SetStyleSource(this.lblAxleType, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.lblAxleType.Size = new System.Drawing.Size(69, 20);
			this.lblAxleType.TabIndex = 9;
			this.lblAxleType.Text = "Axletype";
			// 
			// btnSaveAxle
			// 
			this.btnSaveAxle.BackColor = System.Drawing.SystemColors.ControlLight;
			this.btnSaveAxle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSaveAxle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSaveAxle.Image = ((System.Drawing.Image)(resources.GetObject("btnSaveAxle.Image")));
			this.btnSaveAxle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSaveAxle.Location = new System.Drawing.Point(588, 422);
			this.btnSaveAxle.Name = "btnSaveAxle";
			shadow9.Visible = true;
			this.visualExtender1.SetShadow(this.btnSaveAxle, shadow9);
			this.visualExtender1.SetStyleSource(this.btnSaveAxle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.btnSaveAxle.Size = new System.Drawing.Size(173, 55);
			this.btnSaveAxle.TabIndex = 5;
			this.btnSaveAxle.Text = "Save";
			this.btnSaveAxle.UseVisualStyleBackColor = false;
			this.btnSaveAxle.Click += new System.EventHandler(this.btnSaveAxle_Click);
			// 
			// pnlEmptyAxles
			// 
			this.pnlEmptyAxles.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.pnlEmptyAxles.Controls.Add(this.lblInfo);
			this.pnlEmptyAxles.Location = new System.Drawing.Point(9, 31);
			this.pnlEmptyAxles.Name = "pnlEmptyAxles";
			shadow10.Visible = true;
			this.visualExtender1.SetShadow(this.pnlEmptyAxles, shadow10);
			this.visualExtender1.SetStyleSource(this.pnlEmptyAxles, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.pnlEmptyAxles.Size = new System.Drawing.Size(755, 385);
			this.pnlEmptyAxles.TabIndex = 10;
			// 
			// lblInfo
			// 
			this.lblInfo.AutoSize = true;
			this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblInfo.Location = new System.Drawing.Point(112, 174);
			this.lblInfo.Name = "lblInfo";
			this.visualExtender1.SetStyleSource(this.lblInfo, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.lblInfo.Size = new System.Drawing.Size(297, 25);
			this.lblInfo.TabIndex = 0;
			this.lblInfo.Text = "Click new to create an axle";
			this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btnRearrange
			// 
			this.btnRearrange.BackColor = System.Drawing.SystemColors.ControlLight;
			this.btnRearrange.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnRearrange.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnRearrange.Image = ((System.Drawing.Image)(resources.GetObject("btnRearrange.Image")));
			this.btnRearrange.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRearrange.Location = new System.Drawing.Point(206, 422);
			this.btnRearrange.Name = "btnRearrange";
			shadow11.Visible = true;
			this.visualExtender1.SetShadow(this.btnRearrange, shadow11);
			this.visualExtender1.SetStyleSource(this.btnRearrange, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.btnRearrange.Size = new System.Drawing.Size(173, 55);
			this.btnRearrange.TabIndex = 11;
			this.btnRearrange.Text = "Rearrange";
			this.btnRearrange.UseVisualStyleBackColor = false;
			this.btnRearrange.Click += new System.EventHandler(this.btnRearrange_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.BackColor = System.Drawing.SystemColors.ControlLight;
			this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnDelete.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
			this.btnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnDelete.Location = new System.Drawing.Point(397, 422);
			this.btnDelete.Name = "btnDelete";
			shadow12.Visible = true;
			this.visualExtender1.SetShadow(this.btnDelete, shadow12);
			this.visualExtender1.SetStyleSource(this.btnDelete, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.btnDelete.Size = new System.Drawing.Size(173, 55);
			this.btnDelete.TabIndex = 6;
			this.btnDelete.Text = "Delete";
			this.btnDelete.UseVisualStyleBackColor = false;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// btnNew
			// 
			this.btnNew.BackColor = System.Drawing.SystemColors.ControlLight;
			this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
			this.btnNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnNew.Location = new System.Drawing.Point(15, 422);
			this.btnNew.Name = "btnNew";
			shadow13.Visible = true;
			this.visualExtender1.SetShadow(this.btnNew, shadow13);
			this.visualExtender1.SetStyleSource(this.btnNew, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.btnNew.Size = new System.Drawing.Size(173, 55);
			this.btnNew.TabIndex = 5;
			this.btnNew.Text = "New";
			this.btnNew.UseVisualStyleBackColor = false;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// ViewAxles
			// 
			this.BackColor = System.Drawing.Color.AliceBlue;
			background5.Visible = true;
			this.visualExtender1.SetBackground(this, background5);
			this.CaptionText = "Axles";
			this.Controls.Add(this.btnRearrange);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.pnlMainContent);
			this.Controls.Add(this.pnlEmptyAxles);
			this.Controls.Add(this.btnSaveAxle);
			this.Name = "ViewAxles";
			this.Size = new System.Drawing.Size(780, 493);
			this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.Load += new System.EventHandler(this.ViewAxles_Load);
			this.Controls.SetChildIndex(this.btnSaveAxle, 0);
			this.Controls.SetChildIndex(this.pnlEmptyAxles, 0);
			this.Controls.SetChildIndex(this.pnlMainContent, 0);
			this.Controls.SetChildIndex(this.btnNew, 0);
			this.Controls.SetChildIndex(this.btnDelete, 0);
			this.Controls.SetChildIndex(this.btnRearrange, 0);
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.pnlMainContent.ResumeLayout(false);
			this.pnlMainContent.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.pnlEmptyAxles.ResumeLayout(false);
			this.pnlEmptyAxles.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		private System.Windows.Forms.ErrorProvider errorProvider1;
		#region Events

		private void ViewAxles_Load(object sender, EventArgs e) {
			this._orderSubject.OnAxleDataChanged += new Data.OrderSubject.AxleDataChangedEventHandler(_orderSubject_OnAxleDataChanged);
			this.inputLimitsItem1.angleBoxTextChangedEventHandler += new EventHandler(inputLimitsItem1_angleBoxTextChangedEventHandler);
		}

		private void inputLimitsItem1_angleBoxTextChangedEventHandler(object sender, EventArgs e) {
			FormChanged();
		}

		private void _orderSubject_OnAxleDataChanged(object sender, EventArgs e) {
		}

		private void FormChanged() {
			if (!firstLoad)
				if (saved == true) {
					btnSaveAxle.Text += '*';
					saved = false;
				}
		}

		private void rbPrimarySteering_CheckedChanged(object sender, EventArgs e) {
			if (rbPrimarySteering.Checked) {
				axleType.Type = 0;
				inputLimitsItem1.ChangeAxleType((AxleTypes)axleType.Type, axleType.Driven, axleType.RightSteered);
				CheckedRadioButton = AxleTypes.PrimarySteeringAxle;
				FormChanged();
			}
		}

		private void rbSecondarySteering_CheckedChanged(object sender, EventArgs e) {
			if (rbSecondarySteering.Checked) {
				axleType.Type = 1;
				inputLimitsItem1.ChangeAxleType((AxleTypes)axleType.Type, axleType.Driven, axleType.RightSteered);
				CheckedRadioButton = AxleTypes.SecondarySteeringAxle;
				FormChanged();
			}
		}

		private void rbNonSteering_CheckedChanged(object sender, EventArgs e) {
			if (rbNonSteering.Checked) {
				axleType.Type = 2;
				inputLimitsItem1.ChangeAxleType((AxleTypes)axleType.Type, axleType.Driven, axleType.RightSteered);
				CheckedRadioButton = AxleTypes.NonSteeringAxle;
				FormChanged();
			}
		}

		private void cbDriven_CheckedChanged(object sender, EventArgs e) {
			axleType.Driven = cbDriven.Checked;
			inputLimitsItem1.ChangeAxleType((AxleTypes)axleType.Type, axleType.Driven, axleType.RightSteered);
			FormChanged();
		}

		private void rbLeftSteering_CheckedChanged(object sender, EventArgs e) {
			if (rbLeftSteering.Checked) {
				axleType.RightSteered = rbRightSteering.Checked;
				inputLimitsItem1.ChangeAxleType((AxleTypes)axleType.Type, axleType.Driven, axleType.RightSteered);
				FormChanged();
			}
		}

		private void rbRightSteering_CheckedChanged(object sender, EventArgs e) {
			if (rbRightSteering.Checked) {
				axleType.RightSteered = rbRightSteering.Checked;
				inputLimitsItem1.ChangeAxleType((AxleTypes)axleType.Type, axleType.Driven, axleType.RightSteered);
				FormChanged();
			}
		}

		private void rbIndependentSteering_CheckedChanged(object sender, EventArgs e) {
			if (rbIndependentPrimarySteering.Checked) {
				axleType.Type = 4;
				axleType.RightSteered = rbRightSteering.Checked;
				inputLimitsItem1.ChangeAxleType((AxleTypes)axleType.Type, axleType.Driven, axleType.RightSteered);
				FormChanged();
			}
		}

		private void rbIndependentNonSteering_CheckedChanged(object sender, EventArgs e) {
			if (rbIndependentNonSteering.Checked) {
				axleType.Type = 6;
				axleType.RightSteered = rbRightSteering.Checked;
				inputLimitsItem1.ChangeAxleType((AxleTypes)axleType.Type, axleType.Driven, axleType.RightSteered);
				FormChanged();
			}
		}

		private void rbIndependentSecondarySteering_CheckedChanged(object sender, EventArgs e) {
			if (rbIndependentSecondarySteering.Checked) {
				axleType.Type = 5;
				axleType.RightSteered = rbRightSteering.Checked;
				inputLimitsItem1.ChangeAxleType((AxleTypes)axleType.Type, axleType.Driven, axleType.RightSteered);
				FormChanged();
			}
		}

		private void rbIndependentTag_CheckedChanged(object sender, EventArgs e) {
			if (rbIndependentTag.Checked) {
				axleType.Type = 7;
				axleType.RightSteered = rbRightSteering.Checked;
				inputLimitsItem1.ChangeAxleType((AxleTypes)axleType.Type, axleType.Driven, axleType.RightSteered);
				FormChanged();
			}
		}

		private AxleTypes CheckedRadioButton {
			get {
				choosenAxle = AxleTypes.PrimarySteeringAxle;
				if (rbPrimarySteering.Checked)
					choosenAxle = AxleTypes.PrimarySteeringAxle;
				if (rbSecondarySteering.Checked)
					choosenAxle = AxleTypes.SecondarySteeringAxle;
				if (rbNonSteering.Checked)
					choosenAxle = AxleTypes.NonSteeringAxle;
				if (rbTag.Checked)
					choosenAxle = AxleTypes.TagAxle;
				if (rbIndependentPrimarySteering.Checked)
					choosenAxle = AxleTypes.IndependentPrimarySteering;
				if (rbIndependentSecondarySteering.Checked)
					choosenAxle = AxleTypes.IndependentSecondarySteering;
				if (rbIndependentNonSteering.Checked)
					choosenAxle = AxleTypes.IndependentNonSteering;
				if (rbIndependentTag.Checked)
					choosenAxle = AxleTypes.IndependentTagAxle;
				return choosenAxle;
			}
			set {
				if (value == AxleTypes.PrimarySteeringAxle)
					rbPrimarySteering.Checked = true;
				if (value == AxleTypes.SecondarySteeringAxle)
					rbSecondarySteering.Checked = true;
				if (value == AxleTypes.NonSteeringAxle)
					rbNonSteering.Checked = true;
				if (value == AxleTypes.TagAxle)
					rbTag.Checked = true;
				if (value == AxleTypes.IndependentPrimarySteering)
					rbIndependentPrimarySteering.Checked = true;
				if (value == AxleTypes.IndependentSecondarySteering)
					rbIndependentSecondarySteering.Checked = true;
				if (value == AxleTypes.IndependentNonSteering)
					rbIndependentNonSteering.Checked = true;
				if (value == AxleTypes.IndependentTagAxle)
					rbIndependentTag.Checked = true;
			}
		}

		#endregion


		private void panel2_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {

		}

		#region Axle list
		private System.Collections.Generic.List<AxleType> listAxleTypes;
		private System.Windows.Forms.Panel pnlEmptyAxles;
		private AxleList axleList;
		private CALVENIA.HomeBase.cs.AxleTypes choosenAxle;
		private System.Windows.Forms.Button btnRearrange;
		#endregion
		#region Temporary
		private AxleType axleType;
		#endregion
		private System.Windows.Forms.RadioButton rbTag;
		private System.Windows.Forms.RadioButton rbIndependentNonSteering;
		private System.Windows.Forms.RadioButton rbIndependentPrimarySteering;
		private System.Windows.Forms.RadioButton rbIndependentTag;
		private System.Windows.Forms.RadioButton rbIndependentSecondarySteering;
		private System.Windows.Forms.Label lblInfo;

		#region Load data
		public override void LoadData() {

			String filename = Convert.ToString(Application.StartupPath + @"\AxleTypeList.xml");
			System.Xml.Serialization.XmlSerializer deserializer = new System.Xml.Serialization.XmlSerializer(typeof(AxleList));
			this.axleList = new AxleList();
			if (System.IO.File.Exists(filename)) {
				using (System.IO.StreamReader streamReader = new System.IO.StreamReader(filename)) {
					System.Xml.XmlReaderSettings readerSettings = new System.Xml.XmlReaderSettings();
					readerSettings.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
					readerSettings.XmlResolver = null;
					using (System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(streamReader, readerSettings)) {
						axleList = (AxleList)deserializer.Deserialize(xmlReader);
					}
				}
			}
			if (_orderSubject.CurrentAxleIndex > -1 && axleList.ListAxleType.Count > 0) {
				this.axleType = this.axleList.ListAxleType[_orderSubject.CurrentAxleIndex];
				inputLimitsItem1.SetAxleType(this.axleType);
				txtAxleTypeName.Text = axleType.Name;
				CheckedRadioButton = (AxleTypes)axleType.Type;
				if (axleType.Driven)
					cbDriven.Checked = true;
				else
					cbDriven.Checked = false;
				if (axleType.RightSteered)
					rbRightSteering.Checked = true;
				else
					rbLeftSteering.Checked = true;
				inputLimitsItem1.ChangeAxleType((AxleTypes)axleType.Type, axleType.Driven, axleType.RightSteered);
				saved = true;
				firstLoad = false;
			}
			if (axleList.ListAxleType.Count == 0) {
				this.pnlMainContent.Visible = false;
				this.pnlEmptyAxles.Visible = true;
				btnDelete.Visible = false;
				this.visualExtender1.GetShadow(btnDelete).Visible = false;
			}
			else {
				this.pnlMainContent.Visible = true;
				this.pnlEmptyAxles.Visible = false;
				btnDelete.Visible = true;
				this.visualExtender1.GetShadow(btnDelete).Visible = true;
			}
		}
		#endregion

		#region Buttons
		private void btnDelete_Click(object sender, EventArgs e) {
			if (axleList.ListAxleType.Count == 0) {
				_orderSubject.CurrentAxleIndex = -1;
				return;
			}
			this.axleList.ListAxleType.RemoveAt(_orderSubject.CurrentAxleIndex);
			if (_orderSubject.CurrentAxleIndex >= this.axleList.ListAxleType.Count) {
				_orderSubject.CurrentAxleIndex = _orderSubject.CurrentAxleIndex - 1;
			}
			firstLoad = true;
			SaveAxleToXml();
			LoadData();
			_orderSubject.FireOnAxleDataChanged(this, new EventArgs());
			_orderSubject.FireOnAxleDataPositionChanged(this, new EventArgs());
		}

		private void panel3_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {

		}

		private void btnSaveAxle_Click(object sender, EventArgs e) {
			if (IsValid()) {
				if (axleList.ListAxleType.Count > 0)
					SaveAxleValues();
				else
					btnNew_Click(this, new EventArgs());
			}
		}

		private void btnNew_Click(object sender, EventArgs e) {
			axleType = new AxleType();
			axleType.Name = "PSL" + this.axleList.ListAxleType.Count.ToString();
			inputLimitsItem1.SetAxleType(this.axleType);
			axleList.ListAxleType.Add(this.axleType);
			CheckedRadioButton = AxleTypes.PrimarySteeringAxle;
			SaveAxleToXml();
			_orderSubject.CurrentAxleIndex = axleList.ListAxleType.Count - 1;
			this.LoadData();
			_orderSubject.FireOnAxleDataPositionChanged(this, new EventArgs());
		}

		private void btnRearrange_Click(object sender, EventArgs e) {
			FormRearrengeAxleTypeItems form = new FormRearrengeAxleTypeItems();
			if (form.ShowDialog() == DialogResult.OK) {
				_orderSubject.FireOnAxleDataChanged(this, new EventArgs());
			}
		}
		#endregion
		#region Save Axle
		private string saveString;
		private bool saved = true;
		private bool firstLoad = true;
		private void SaveAxleValues() {
			inputLimitsItem1.GetAxleType.Name = txtAxleTypeName.Text;
			this.axleList.ListAxleType[_orderSubject.CurrentAxleIndex] = inputLimitsItem1.UnsavedAngleValues;
			this.axleList.ListAxleType[_orderSubject.CurrentAxleIndex].Type = (int)CheckedRadioButton;
			this.axleList.ListAxleType[_orderSubject.CurrentAxleIndex].Driven = cbDriven.Checked;
			this.axleList.ListAxleType[_orderSubject.CurrentAxleIndex].RightSteered = rbRightSteering.Checked;
			this.btnSaveAxle.Text = "Save";
			this.SaveAxleToXml();
		}

		private void DisposeSaveAxle() {
			inputLimitsItem1.GetAxleType.Name = txtAxleTypeName.Text;
			this.axleList.ListAxleType[_orderSubject.PreviousAxleIndex] = inputLimitsItem1.UnsavedAngleValues;
			this.btnSaveAxle.Text = "Save";
			this.SaveAxleToXml();
		}

		private void SaveAxleToXml() {
			String filename = Convert.ToString(Application.StartupPath + @"\AxleTypeList.xml");
			System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(AxleList));
			using (System.Xml.XmlWriter output = System.Xml.XmlWriter.Create(filename)) {
				serializer.Serialize(output, this.axleList);
			}
			this.saved = true;
		}
		#endregion
		#region Is valid
		private bool IsValid() {
			bool valid = true;
			if (string.IsNullOrEmpty(this.txtAxleTypeName.Text)) {
				this.errorProvider1.SetError(txtAxleTypeName, "Can not be empty");
				this.errorProvider1.SetIconAlignment(txtAxleTypeName, ErrorIconAlignment.MiddleRight);
				this.errorProvider1.SetIconPadding(txtAxleTypeName, 3);
				valid = false;
			}
			if (inputLimitsItem1.SaveAxleType() == null) {
				valid = false;
			}
			return valid;
		}
		#endregion

	}
}
