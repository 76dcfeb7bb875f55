namespace CALVENIA.HomeBase
{
    partial class FormRearrangeTireSize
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRearrangeTireSize));
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.label1 = new System.Windows.Forms.Label();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelTireList = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(203, 277);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.visualExtender1.SetStyleSource(this.label1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.label1.TabIndex = 9;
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
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Top;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAdd.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAdd.Location = new System.Drawing.Point(480, 515);
            this.buttonAdd.Name = "buttonAdd";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonAdd, shadow2);
            this.buttonAdd.Size = new System.Drawing.Size(179, 41);
            this.visualExtender1.SetStyleSource(this.buttonAdd, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.buttonAdd.TabIndex = 2;
            this.buttonAdd.Text = "OK";
            this.buttonAdd.UseVisualStyleBackColor = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(480, 457);
            this.buttonCancel.Name = "buttonCancel";
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.buttonCancel, shadow3);
            this.buttonCancel.Size = new System.Drawing.Size(179, 41);
            this.visualExtender1.SetStyleSource(this.buttonCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panelTireList
            // 
            this.panelTireList.AutoScroll = true;
            this.panelTireList.BackColor = System.Drawing.Color.White;
            this.panelTireList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelTireList.Location = new System.Drawing.Point(3, 67);
            this.panelTireList.Name = "panelTireList";
            shadow4.Visible = true;
            this.visualExtender1.SetShadow(this.panelTireList, shadow4);
            this.panelTireList.Size = new System.Drawing.Size(465, 497);
            this.visualExtender1.SetStyleSource(this.panelTireList, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.panelTireList.TabIndex = 10;
            // 
            // FormRearrangeTireSize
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
            this.ClientSize = new System.Drawing.Size(671, 568);
            this.Controls.Add(this.panelTireList);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRearrangeTireSize";
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign1);
            shadow5.Visible = false;
            this.visualExtender1.SetShadow(this, shadow5);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            title1.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle2.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            titleStyle2.TitleColor = System.Drawing.Color.White;
            titleStyle2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip2.BackColor = System.Drawing.Color.Red;
            titleStrip2.FadeColor = System.Drawing.Color.White;
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
            titleStrip2.Size = 2;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Rearrange wheelsize ";
            title1.TitleText = "Wheelsize";
            title1.VisibleSubtitle = true;
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title1);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panelTireList;
    }
}
