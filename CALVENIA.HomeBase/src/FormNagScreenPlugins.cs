/*
 * Shows a warning icon beside a message and grows the label, the buttons and the window to fit the
 * text. Setting SetMessage measures the string with the label's font, then resizes, then writes
 * the text. SetButtons switches between a single OK button and a Yes/No pair. In the pair, the
 * button created as "OK" is relabelled No and still just closes the form. The other button is
 * shown as Yes and carries DialogResult.OK.
 */
using System;
using System.Windows.Forms;
using CALVENIA.HomeBase.Properties;

namespace CALVENIA.HomeBase
{
    class FormNagScreenPlugins : FormBaseCriteria
    {

        private System.Drawing.SizeF sizeOfString;
        private System.Drawing.Size minimumLabelSize;
        private string message = String.Empty;
        private System.Windows.Forms.MessageBoxButtons buttons = new MessageBoxButtons();
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Button buttonNewConfiugration;
        private System.Windows.Forms.Button buttonOK;

        public FormNagScreenPlugins()
        {
            this.InitializeComponent();
            // Captured after InitializeComponent so it reflects the designer size of the label.
            this.minimumLabelSize = this.labelInfo.Size;
            this.SetButtons = MessageBoxButtons.OK;
        }

        /// <summary>
        /// MeasureString must run before SetSizeOfForm, because the sizing reads sizeOfString.
        /// </summary>
        public String SetMessage { set { this.message = value; this.MeasureString(); this.SetSizeOfForm(); this.labelInfo.Text = value; } }

        public MessageBoxButtons SetButtons
        {
            set
            {
                this.buttons = value;
                switch (this.buttons)
                {
                    case MessageBoxButtons.OK:
                        this.buttonOK.Visible = true;
                        this.buttonOK.Text = "OK";
                        this.buttonNewConfiugration.Visible = false;
                        break;
                    // buttonOK.Visible is not set here, so it keeps its earlier state. The
                    // constructor's OK case has already made it visible.
                    case MessageBoxButtons.YesNo:
                        this.buttonOK.Text = Resources.Strings.No;
                        this.buttonNewConfiugration.Text = Resources.Strings.Yes;
                        this.buttonNewConfiugration.Visible = true;
                        break;
                    default:
                        this.buttonOK.Visible = true;
                        this.buttonOK.Text = "OK";
                        this.buttonNewConfiugration.Visible = false;
                        break;
                }
            }
        }

        private void SetSizeOfForm()
        {
            // Estimates wrapped lines by dividing one-line width by label width. A 700-pixel
            // string in the 323-pixel label gives 2.17, rounded up to 3 rows.
            var multiplier = sizeOfString.Width/this.labelInfo.Width;
            var rows = System.Math.Ceiling(multiplier);
            var heightNeeded = System.Convert.ToInt32(sizeOfString.Height * rows);

            // The label only grows. At 15 pixels per row, 3 rows need 45, which is below the
            // designer height of 53, so nothing moves.
            if (heightNeeded >= this.labelInfo.Size.Height)
            {
                this.labelInfo.Size = new System.Drawing.Size(this.labelInfo.Width, heightNeeded);

                this.buttonOK.Location = new System.Drawing.Point(this.buttonOK.Location.X, this.labelInfo.Size.Height + this.labelInfo.Location.Y + 5);
                this.buttonNewConfiugration.Location = new System.Drawing.Point(this.buttonNewConfiugration.Location.X, this.labelInfo.Size.Height + this.labelInfo.Location.Y + 5);
                // Window height is the button top plus twice the button height plus 5. A 90-pixel
                // label at Y 4 puts buttons at 99, giving 99 + 72 + 5 = 176.
                this.Size = new System.Drawing.Size(this.Size.Width, this.buttonOK.Location.Y + this.buttonOK.Size.Height * 2 + 5);
            }
        }

        private void MeasureString()
        {
            // Disposed at once because each call creates a fresh Graphics for the form.
            using (System.Drawing.Graphics gfx = this.CreateGraphics())
            {
                this.sizeOfString = gfx.MeasureString(message, this.labelInfo.Font);
            }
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.labelInfo = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonNewConfiugration = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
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
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // labelInfo
            // 
            this.labelInfo.BackColor = System.Drawing.Color.Transparent;
            this.labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfo.Location = new System.Drawing.Point(76, 4);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(323, 53);
            this.visualExtender1.SetStyleSource(this.labelInfo, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "labelInfo";
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.Location = new System.Drawing.Point(324, 63);
            this.buttonOK.Name = "buttonOK";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOK, shadow2);
            this.buttonOK.Size = new System.Drawing.Size(75, 36);
            this.visualExtender1.SetStyleSource(this.buttonOK, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = Properties.Resources.pictureBoxWarning;
            this.pictureBox1.Location = new System.Drawing.Point(13, 4);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(57, 53);
            this.visualExtender1.SetStyleSource(this.pictureBox1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // buttonNewConfiugration
            // 
            this.buttonNewConfiugration.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonNewConfiugration.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonNewConfiugration.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNewConfiugration.Location = new System.Drawing.Point(227, 63);
            this.buttonNewConfiugration.Name = "buttonNewConfiugration";
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.buttonNewConfiugration, shadow3);
            this.buttonNewConfiugration.Size = new System.Drawing.Size(75, 36);
            this.visualExtender1.SetStyleSource(this.buttonNewConfiugration, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.buttonNewConfiugration.TabIndex = 3;
            this.buttonNewConfiugration.Text = "Yes";
            this.buttonNewConfiugration.UseVisualStyleBackColor = false;
            this.buttonNewConfiugration.Click += new System.EventHandler(this.buttonNewConfiugration_Click);
            // 
            // FormNagScreenPlugins
            // 
            background1.Visible = true;
            this.visualExtender1.SetBackground(this, background1);
            this.ClientSize = new System.Drawing.Size(412, 104);
            this.Controls.Add(this.buttonNewConfiugration);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelInfo);
            this.HelpButton = false;
            this.Name = "FormNagScreenPlugins";
            this.ShowIcon = false;
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.Text = "Calvenia Homebase";
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        private void buttonOK_Click(System.Object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void buttonNewConfiugration_Click(System.Object sender, System.EventArgs e)
        {

        }
    }
}
