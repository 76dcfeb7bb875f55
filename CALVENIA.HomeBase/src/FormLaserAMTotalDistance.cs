/*
 * Collects one distance between 0 and 25 through a vertical track bar and a text box that mirror
 * each other, then exposes the parsed number through TotalDistance. Moving the slider writes its
 * value into the text box. That raises TextChanged, which re-parses the text through IsValid and
 * sets the slider back from the result. The OK button closes the form only once the slider is off
 * zero and the text parses into range.
 */
using System;
using System.Windows.Forms;

namespace CALVENIA.HomeBase
{
    class FormLaserAMTotalDistance : Form
    {
        /// <summary>
        /// Written directly by the TryParse call in IsValid on every check, so it holds the last
        /// parsed text, including values later rejected as out of range.
        /// </summary>
        private double totalDistance = 0;
        private System.ComponentModel.IContainer components;
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.TrackBar trackBarFrontToRearScaleDistance;
        private System.Windows.Forms.PictureBox pictureBox2Red;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TextBox textBoxFrontToRearScaleDistance;

        public double TotalDistance
        {
            get { return totalDistance; }
            private set { totalDistance = value; }
        }

        public FormLaserAMTotalDistance()
        {
            InitializeComponent();
        }

        private void trackBarAxleToFrontScale_Scroll(Object sender, System.EventArgs e)
        {
            // Clears the red mark that buttonOK_Click sets when the slider is still at zero.
            if (this.trackBarFrontToRearScaleDistance.BackColor == System.Drawing.Color.PaleVioletRed)
            {
                this.trackBarFrontToRearScaleDistance.BackColor = System.Drawing.Color.White;
            }
            // Setting Text here fires textBoxFrontToRearScaleDistance_TextChanged, which sends the
            // value through IsValid and back to the slider.
            this.textBoxFrontToRearScaleDistance.Text = this.trackBarFrontToRearScaleDistance.Value.ToString();
        }

        private void buttonOK_Click(System.Object sender, System.EventArgs e)
        {
            // A slider at 0 counts as not yet chosen, even though IsValid would accept 0 typed
            // into the box.
            if (this.trackBarFrontToRearScaleDistance.Value == 0)
            {
                this.trackBarFrontToRearScaleDistance.BackColor = System.Drawing.Color.PaleVioletRed;
                return;
            }
            if (this.IsValid())
            {
                this.Close();
            }
        }

        private bool IsValid()
        {
            bool valid = true;
            bool within_range = true;
            // On failure TryParse leaves totalDistance at 0.
            if (Double.TryParse(this.textBoxFrontToRearScaleDistance.Text, out totalDistance))
            {
                totalDistance = Convert.ToDouble(this.textBoxFrontToRearScaleDistance.Text);
            }
            else
            {
                this.textBoxFrontToRearScaleDistance.BackColor = System.Drawing.Color.PaleVioletRed;
                valid = false;
            }


            if (valid)
            {
                // Accepts 0 to 25 inclusive, matching the slider's default Minimum and its Maximum
                // of 25. Out-of-range text returns false without colouring the box here.
                if (totalDistance > 25)
                {
                    within_range = false;
                }
                if (totalDistance < 0)
                {
                    within_range = false;
                }
            }

            if (valid && within_range)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private void textBoxFrontToRearScaleDistance_TextChanged(Object sender, System.EventArgs e)
        {
            if (this.textBoxFrontToRearScaleDistance.BackColor == System.Drawing.Color.PaleVioletRed)
            {
                this.textBoxFrontToRearScaleDistance.BackColor = System.Drawing.Color.White;
            }
            if (this.IsValid())
            {
                // The cast truncates, so "12.7" moves the slider to 12 while TotalDistance stays
                // 12.7.
                this.trackBarFrontToRearScaleDistance.Value = (int)this.totalDistance;
            }
            else
            {
                this.textBoxFrontToRearScaleDistance.BackColor = System.Drawing.Color.PaleVioletRed;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.trackBarFrontToRearScaleDistance = new System.Windows.Forms.TrackBar();
            this.buttonOK = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBox2Red = new System.Windows.Forms.PictureBox();
            this.textBoxFrontToRearScaleDistance = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarFrontToRearScaleDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2Red)).BeginInit();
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
            // trackBarFrontToRearScaleDistance
            // 
            this.trackBarFrontToRearScaleDistance.BackColor = System.Drawing.Color.White;
            this.trackBarFrontToRearScaleDistance.Location = new System.Drawing.Point(14, 42);
            this.trackBarFrontToRearScaleDistance.Maximum = 25;
            this.trackBarFrontToRearScaleDistance.Name = "trackBarFrontToRearScaleDistance";
            this.trackBarFrontToRearScaleDistance.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarFrontToRearScaleDistance.Size = new System.Drawing.Size(45, 362);
            this.visualExtender1.SetStyleSource(this.trackBarFrontToRearScaleDistance, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.trackBarFrontToRearScaleDistance.TabIndex = 93;
            this.trackBarFrontToRearScaleDistance.Scroll += new System.EventHandler(this.trackBarAxleToFrontScale_Scroll);
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.OldLace;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOK.Location = new System.Drawing.Point(554, 367);
            this.buttonOK.Name = "buttonOK";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOK, shadow2);
            this.buttonOK.Size = new System.Drawing.Size(95, 48);
            this.visualExtender1.SetStyleSource(this.buttonOK, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.buttonOK.TabIndex = 53;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = Properties.Resources.laseramtruck;
            this.pictureBox1.Location = new System.Drawing.Point(73, 35);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(576, 321);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBox1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBox1.TabIndex = 96;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBox2Red
            // 
            this.pictureBox2Red.BackColor = System.Drawing.Color.Red;
            this.pictureBox2Red.Location = new System.Drawing.Point(9, 35);
            this.pictureBox2Red.Name = "pictureBox2Red";
            this.pictureBox2Red.Size = new System.Drawing.Size(53, 375);
            this.visualExtender1.SetStyleSource(this.pictureBox2Red, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBox2Red.TabIndex = 95;
            this.pictureBox2Red.TabStop = false;
            // 
            // textBoxFrontToRearScaleDistance
            // 
            this.textBoxFrontToRearScaleDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxFrontToRearScaleDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxFrontToRearScaleDistance.Location = new System.Drawing.Point(73, 362);
            this.textBoxFrontToRearScaleDistance.Name = "textBoxFrontToRearScaleDistance";
            this.textBoxFrontToRearScaleDistance.Size = new System.Drawing.Size(80, 49);
            this.visualExtender1.SetStyleSource(this.textBoxFrontToRearScaleDistance, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.textBoxFrontToRearScaleDistance.TabIndex = 97;
            this.textBoxFrontToRearScaleDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxFrontToRearScaleDistance.TextChanged += new System.EventHandler(this.textBoxFrontToRearScaleDistance_TextChanged);
            // 
            // FormLaserAMTotalDistance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            background1.Visible = true;
            this.visualExtender1.SetBackground(this, background1);
            this.ClientSize = new System.Drawing.Size(677, 431);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxFrontToRearScaleDistance);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.trackBarFrontToRearScaleDistance);
            this.Controls.Add(this.pictureBox2Red);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLaserAMTotalDistance";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarFrontToRearScaleDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2Red)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
