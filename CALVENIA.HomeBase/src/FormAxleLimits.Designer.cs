namespace CALVENIA.HomeBase
{
    partial class FormAxleLimits
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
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
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.cbDriven = new System.Windows.Forms.CheckBox();
            this.rbNonSteering = new System.Windows.Forms.RadioButton();
            this.rbSecondarySteering = new System.Windows.Forms.RadioButton();
            this.rbPrimarySteering = new System.Windows.Forms.RadioButton();
            this.rbLeftSteering = new System.Windows.Forms.RadioButton();
            this.rbRightSteering = new System.Windows.Forms.RadioButton();
            this.btnSaveAxle = new System.Windows.Forms.Button();
            this.btnResetValues = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.inputLimitsItem1 = new CALVENIA.HomeBase.Controls.InputLimitsItem();
            this.lblSteering = new System.Windows.Forms.Label();
            this.gbOptions.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbOptions
            // 
            this.gbOptions.BackColor = System.Drawing.Color.Transparent;
            this.gbOptions.Controls.Add(this.lblSteering);
            this.gbOptions.Controls.Add(this.panel1);
            this.gbOptions.Controls.Add(this.btnResetValues);
            this.gbOptions.Controls.Add(this.btnSaveAxle);
            this.gbOptions.Controls.Add(this.cbDriven);
            this.gbOptions.Controls.Add(this.rbNonSteering);
            this.gbOptions.Controls.Add(this.rbSecondarySteering);
            this.gbOptions.Controls.Add(this.rbPrimarySteering);
            this.gbOptions.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbOptions.Location = new System.Drawing.Point(12, 184);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(527, 142);
            this.visualExtender1.SetStyleSource(this.gbOptions, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.ApplicationStyle);
            this.gbOptions.TabIndex = 1;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "Options";
            // 
            // cbDriven
            // 
            this.cbDriven.AutoSize = true;
            this.cbDriven.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbDriven.Location = new System.Drawing.Point(13, 91);
            this.cbDriven.Name = "cbDriven";
            this.cbDriven.Size = new System.Drawing.Size(73, 24);
            this.visualExtender1.SetStyleSource(this.cbDriven, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.ApplicationStyle);
            this.cbDriven.TabIndex = 3;
            this.cbDriven.Text = "Driven";
            this.cbDriven.UseVisualStyleBackColor = true;
            this.cbDriven.CheckedChanged += new System.EventHandler(this.cbDriven_CheckedChanged);
            // 
            // rbNonSteering
            // 
            this.rbNonSteering.AutoSize = true;
            this.rbNonSteering.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbNonSteering.Location = new System.Drawing.Point(13, 68);
            this.rbNonSteering.Name = "rbNonSteering";
            this.rbNonSteering.Size = new System.Drawing.Size(117, 24);
            this.visualExtender1.SetStyleSource(this.rbNonSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.ApplicationStyle);
            this.rbNonSteering.TabIndex = 2;
            this.rbNonSteering.Text = "Non steering";
            this.rbNonSteering.UseVisualStyleBackColor = true;
            this.rbNonSteering.CheckedChanged += new System.EventHandler(this.rbNonSteering_CheckedChanged);
            // 
            // rbSecondarySteering
            // 
            this.rbSecondarySteering.AutoSize = true;
            this.rbSecondarySteering.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbSecondarySteering.Location = new System.Drawing.Point(13, 45);
            this.rbSecondarySteering.Name = "rbSecondarySteering";
            this.rbSecondarySteering.Size = new System.Drawing.Size(164, 24);
            this.visualExtender1.SetStyleSource(this.rbSecondarySteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.ApplicationStyle);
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
            this.rbPrimarySteering.Location = new System.Drawing.Point(13, 22);
            this.rbPrimarySteering.Name = "rbPrimarySteering";
            this.rbPrimarySteering.Size = new System.Drawing.Size(140, 24);
            this.visualExtender1.SetStyleSource(this.rbPrimarySteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.ApplicationStyle);
            this.rbPrimarySteering.TabIndex = 0;
            this.rbPrimarySteering.TabStop = true;
            this.rbPrimarySteering.Text = "Primary steering";
            this.rbPrimarySteering.UseVisualStyleBackColor = true;
            this.rbPrimarySteering.CheckedChanged += new System.EventHandler(this.rbPrimarySteering_CheckedChanged);
            // 
            // rbLeftSteering
            // 
            this.rbLeftSteering.AutoSize = true;
            this.rbLeftSteering.Checked = true;
            this.rbLeftSteering.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbLeftSteering.Location = new System.Drawing.Point(7, 11);
            this.rbLeftSteering.Name = "rbLeftSteering";
            this.rbLeftSteering.Size = new System.Drawing.Size(55, 24);
            this.visualExtender1.SetStyleSource(this.rbLeftSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.ApplicationStyle);
            this.rbLeftSteering.TabIndex = 2;
            this.rbLeftSteering.TabStop = true;
            this.rbLeftSteering.Text = "Left";
            this.rbLeftSteering.UseVisualStyleBackColor = true;
            this.rbLeftSteering.CheckedChanged += new System.EventHandler(this.rbLeftSteering_CheckedChanged);
            // 
            // rbRightSteering
            // 
            this.rbRightSteering.AutoSize = true;
            this.rbRightSteering.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbRightSteering.Location = new System.Drawing.Point(7, 34);
            this.rbRightSteering.Name = "rbRightSteering";
            this.rbRightSteering.Size = new System.Drawing.Size(65, 24);
            this.visualExtender1.SetStyleSource(this.rbRightSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.ApplicationStyle);
            this.rbRightSteering.TabIndex = 3;
            this.rbRightSteering.Text = "Right";
            this.rbRightSteering.UseVisualStyleBackColor = true;
            this.rbRightSteering.CheckedChanged += new System.EventHandler(this.rbRightSteering_CheckedChanged);
            // 
            // btnSaveAxle
            // 
            this.btnSaveAxle.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSaveAxle.Location = new System.Drawing.Point(321, 14);
            this.btnSaveAxle.Name = "btnSaveAxle";
            this.btnSaveAxle.Size = new System.Drawing.Size(115, 47);
            this.visualExtender1.SetStyleSource(this.btnSaveAxle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.ApplicationStyle);
            this.btnSaveAxle.TabIndex = 5;
            this.btnSaveAxle.Text = "Save axle";
            this.btnSaveAxle.UseVisualStyleBackColor = true;
            // 
            // btnResetValues
            // 
            this.btnResetValues.Location = new System.Drawing.Point(321, 72);
            this.btnResetValues.Name = "btnResetValues";
            this.btnResetValues.Size = new System.Drawing.Size(115, 47);
            this.visualExtender1.SetStyleSource(this.btnResetValues, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.ApplicationStyle);
            this.btnResetValues.TabIndex = 6;
            this.btnResetValues.Text = "Reset values";
            this.btnResetValues.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbRightSteering);
            this.panel1.Controls.Add(this.rbLeftSteering);
            this.panel1.Location = new System.Drawing.Point(183, 11);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(132, 71);
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.ApplicationStyle);
            this.panel1.TabIndex = 7;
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
            shadow1.Visible = true;
            this.visualExtender1.Shadows = shadow1;
            theme1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
            theme1.Brightness = 0;
            theme1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            theme1.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
            this.visualExtender1.Theme = theme1;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // inputLimitsItem1
            // 
            this.inputLimitsItem1.AutoSize = true;
            this.inputLimitsItem1.AxleNo = 1;
            this.inputLimitsItem1.BackColor = System.Drawing.Color.Transparent;
            this.inputLimitsItem1.IsParallel = false;
            this.inputLimitsItem1.Location = new System.Drawing.Point(12, 45);
            this.inputLimitsItem1.Name = "inputLimitsItem1";
            this.inputLimitsItem1.RightSteered = false;
            this.inputLimitsItem1.Size = new System.Drawing.Size(527, 133);
            this.visualExtender1.SetStyleSource(this.inputLimitsItem1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.ApplicationStyle);
            this.inputLimitsItem1.TabIndex = 0;
            // 
            // lblSteering
            // 
            this.lblSteering.AutoSize = true;
            this.lblSteering.Location = new System.Drawing.Point(186, 0);
            this.lblSteering.Name = "lblSteering";
            this.lblSteering.Size = new System.Drawing.Size(69, 20);
            this.visualExtender1.SetStyleSource(this.lblSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.ApplicationStyle);
            this.lblSteering.TabIndex = 8;
            this.lblSteering.Text = "Steering";
            // 
            // FormAxleLimits
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = true;
            this.visualExtender1.SetBackground(this, background1);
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
            this.visualExtender1.SetCaption(this, caption1);
            this.ClientSize = new System.Drawing.Size(552, 344);
            this.Controls.Add(this.gbOptions);
            this.Controls.Add(this.inputLimitsItem1);
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink1);
            this.Name = "FormAxleLimits";
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign1);
            shadow2.Visible = false;
            this.visualExtender1.SetShadow(this, shadow2);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.NoStyle);
            this.Text = "Add new custom axle";
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle2.TitleColor = System.Drawing.Color.White;
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
            titleStrip2.Size = 5;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Subtitle text / description";
            title1.TitleText = "Title";
            title1.VisibleSubtitle = true;
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title1);
            this.Load += new System.EventHandler(this.FormAxleLimits_Load);
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Controls.InputLimitsItem inputLimitsItem1;
        private System.Windows.Forms.GroupBox gbOptions;
        private System.Windows.Forms.CheckBox cbDriven;
        private System.Windows.Forms.RadioButton rbNonSteering;
        private System.Windows.Forms.RadioButton rbSecondarySteering;
        private System.Windows.Forms.RadioButton rbPrimarySteering;
        private System.Windows.Forms.RadioButton rbRightSteering;
        private System.Windows.Forms.RadioButton rbLeftSteering;
        private System.Windows.Forms.Button btnResetValues;
        private System.Windows.Forms.Button btnSaveAxle;
        private System.Windows.Forms.Panel panel1;
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.Label lblSteering;
    }
}
