namespace CALVENIA.HomeBase.Controls
{
    partial class AxleTypeItem
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.pbAxlePicture = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblName = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAxlePicture)).BeginInit();
            this.panel1.SuspendLayout();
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
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // pbAxlePicture
            // 
            this.pbAxlePicture.Dock = System.Windows.Forms.DockStyle.Left;
            this.pbAxlePicture.Image = global::CALVENIA.HomeBase.Properties.Resources.FirstSteeringNdLeft;
            this.pbAxlePicture.Location = new System.Drawing.Point(0, 0);
            this.pbAxlePicture.Name = "pbAxlePicture";
            this.pbAxlePicture.Size = new System.Drawing.Size(62, 45);
            this.pbAxlePicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pbAxlePicture, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pbAxlePicture.TabIndex = 0;
            this.pbAxlePicture.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel1.Controls.Add(this.lblName);
            this.panel1.Location = new System.Drawing.Point(64, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(74, 45);
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.panel1.TabIndex = 1;
            // 
            // lblName
            // 
            this.lblName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblName.Location = new System.Drawing.Point(0, 13);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(70, 25);
            this.visualExtender1.SetStyleSource(this.lblName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "label1";
            // 
            // btnAdd
            // 
            this.btnAdd.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAdd.Image = global::CALVENIA.HomeBase.Properties.Resources.add;
            this.btnAdd.Location = new System.Drawing.Point(139, 0);
            this.btnAdd.Name = "btnAdd";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.btnAdd, shadow2);
            this.btnAdd.Size = new System.Drawing.Size(49, 45);
            this.visualExtender1.SetStyleSource(this.btnAdd, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.btnAdd.TabIndex = 2;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // AxleTypeItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pbAxlePicture);
            this.Name = "AxleTypeItem";
            this.Size = new System.Drawing.Size(188, 45);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAxlePicture)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.PictureBox pbAxlePicture;
        private System.Windows.Forms.Label lblName;
    }
}
