namespace CALVENIA.HomeBase
{
    partial class FormChosePlugin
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
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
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
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 24.25F);
            this.richTextBox1.Location = new System.Drawing.Point(59, 115);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(440, 170);
            this.visualExtender1.SetStyleSource(this.richTextBox1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Extender);
            this.richTextBox1.TabIndex = 0;
            this.richTextBox1.Text = "Buttons are added in code behind, this label is also hidden.";
            // 
            // FormChosePlugin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = true;
            this.visualExtender1.SetBackground(this, background1);
            caption1.Description = "sdf";
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionStyle2.FocusStyle = captionControlStyle7;
            captionStyle2.HoverStyle = captionControlStyle8;
            caption1.Style = captionStyle2;
            caption1.Text = "dfg";
            caption1.Underline = false;
            caption1.VisibleCaption = true;
            caption1.VisibleShape = true;
            this.visualExtender1.SetCaption(this, caption1);
            this.ClientSize = new System.Drawing.Size(632, 378);
            this.Controls.Add(this.richTextBox1);
            this.HelpButton = false;
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink1);
            this.Name = "FormChosePlugin";
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign1);
            shadow2.Visible = false;
            this.visualExtender1.SetShadow(this, shadow2);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle2.TitleColor = System.Drawing.Color.White;
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Top;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(252, 255, 249);
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(192, 48, 41);
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.DiagonalForward;
            titleStrip2.Size = 2;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Choose wich plugin to load";
            title1.TitleText = "Choose plugin";
            title1.VisibleSubtitle = true;
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title1);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.ResumeLayout(false);
        }

        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.RichTextBox richTextBox1;
    }
}
