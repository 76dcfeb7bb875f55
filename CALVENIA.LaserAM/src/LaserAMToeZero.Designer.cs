namespace CALVENIA.LaserAM
{
    partial class LaserAMToeZero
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

        #region Component Designer generated code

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LaserAMToeZero));
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.panelTargetAndScale = new System.Windows.Forms.Panel();
            this.numericUpDownChangeValue = new System.Windows.Forms.NumericUpDown();
            this.labelTarget = new System.Windows.Forms.Label();
            this.pictureBoxLargeScale = new System.Windows.Forms.PictureBox();
            this.pictureBoxSmallScale = new System.Windows.Forms.PictureBox();
            this.pictureBoxLaserRightSide = new System.Windows.Forms.PictureBox();
            this.pictureBoxLaserLeftSide = new System.Windows.Forms.PictureBox();
            this.pictureBoxRearScales = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrontScales = new System.Windows.Forms.PictureBox();
            this.pictureBoxVehicle = new System.Windows.Forms.PictureBox();
            this.pictureBoxWheelRotation = new System.Windows.Forms.PictureBox();
            this.buttonNext = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.panelTargetAndScale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownChangeValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLargeScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmallScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaserRightSide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaserLeftSide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRearScales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontScales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVehicle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWheelRotation)).BeginInit();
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
            // panelTargetAndScale
            // 
            this.panelTargetAndScale.Controls.Add(this.numericUpDownChangeValue);
            this.panelTargetAndScale.Controls.Add(this.labelTarget);
            this.panelTargetAndScale.Location = new System.Drawing.Point(3, 273);
            this.panelTargetAndScale.Name = "panelTargetAndScale";
            this.panelTargetAndScale.Size = new System.Drawing.Size(414, 88);
            this.visualExtender1.SetStyleSource(this.panelTargetAndScale, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.panelTargetAndScale.TabIndex = 224;
            // 
            // numericUpDownChangeValue
            // 
            this.numericUpDownChangeValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownChangeValue.ForeColor = System.Drawing.Color.Red;
            this.numericUpDownChangeValue.Location = new System.Drawing.Point(274, 4);
            this.numericUpDownChangeValue.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numericUpDownChangeValue.Name = "numericUpDownChangeValue";
            this.numericUpDownChangeValue.Size = new System.Drawing.Size(135, 80);
            this.visualExtender1.SetStyleSource(this.numericUpDownChangeValue, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.numericUpDownChangeValue.TabIndex = 217;
            this.numericUpDownChangeValue.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numericUpDownChangeValue.ValueChanged += new System.EventHandler(this.numericUpDownChangeValue_ValueChanged);
            // 
            // labelTarget
            // 
            this.labelTarget.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTarget.ForeColor = System.Drawing.Color.LightGreen;
            this.labelTarget.Location = new System.Drawing.Point(117, 4);
            this.labelTarget.Name = "labelTarget";
            this.labelTarget.Size = new System.Drawing.Size(151, 80);
            this.visualExtender1.SetStyleSource(this.labelTarget, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.labelTarget.TabIndex = 216;
            this.labelTarget.Text = "999";
            this.labelTarget.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxLargeScale
            // 
            this.pictureBoxLargeScale.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxLargeScale.ErrorImage")));
            this.pictureBoxLargeScale.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR;
            this.pictureBoxLargeScale.Location = new System.Drawing.Point(3, 367);
            this.pictureBoxLargeScale.Name = "pictureBoxLargeScale";
            this.pictureBoxLargeScale.Size = new System.Drawing.Size(409, 103);
            this.pictureBoxLargeScale.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxLargeScale, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBoxLargeScale.TabIndex = 228;
            this.pictureBoxLargeScale.TabStop = false;
            this.pictureBoxLargeScale.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxLargeScale_Paint);
            this.pictureBoxLargeScale.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeScale_MouseDown);
            this.pictureBoxLargeScale.MouseEnter += new System.EventHandler(this.pictureBoxLargeScale_MouseEnter);
            this.pictureBoxLargeScale.MouseLeave += new System.EventHandler(this.pictureBoxLargeScale_MouseLeave);
            this.pictureBoxLargeScale.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeScale_MouseMove);
            this.pictureBoxLargeScale.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeScale_MouseUp);
            // 
            // pictureBoxSmallScale
            // 
            this.pictureBoxSmallScale.ErrorImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxSmallScale.ErrorImage")));
            this.pictureBoxSmallScale.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR;
            this.pictureBoxSmallScale.Location = new System.Drawing.Point(3, 367);
            this.pictureBoxSmallScale.Name = "pictureBoxSmallScale";
            this.pictureBoxSmallScale.Size = new System.Drawing.Size(409, 103);
            this.pictureBoxSmallScale.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxSmallScale, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBoxSmallScale.TabIndex = 227;
            this.pictureBoxSmallScale.TabStop = false;
            this.pictureBoxSmallScale.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxScale_Paint);
            this.pictureBoxSmallScale.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSmallScale_MouseClick);
            // 
            // pictureBoxLaserRightSide
            // 
            this.pictureBoxLaserRightSide.Image = global::CALVENIA.LaserAM.Properties.Resources.hjulhallare_laser_topview_right_rear;
            this.pictureBoxLaserRightSide.Location = new System.Drawing.Point(633, 58);
            this.pictureBoxLaserRightSide.Name = "pictureBoxLaserRightSide";
            this.pictureBoxLaserRightSide.Size = new System.Drawing.Size(32, 32);
            this.visualExtender1.SetStyleSource(this.pictureBoxLaserRightSide, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBoxLaserRightSide.TabIndex = 226;
            this.pictureBoxLaserRightSide.TabStop = false;
            // 
            // pictureBoxLaserLeftSide
            // 
            this.pictureBoxLaserLeftSide.Image = global::CALVENIA.LaserAM.Properties.Resources.hjulhallare_laser_topview_left_rear;
            this.pictureBoxLaserLeftSide.Location = new System.Drawing.Point(467, 58);
            this.pictureBoxLaserLeftSide.Name = "pictureBoxLaserLeftSide";
            this.pictureBoxLaserLeftSide.Size = new System.Drawing.Size(32, 32);
            this.visualExtender1.SetStyleSource(this.pictureBoxLaserLeftSide, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBoxLaserLeftSide.TabIndex = 225;
            this.pictureBoxLaserLeftSide.TabStop = false;
            // 
            // pictureBoxRearScales
            // 
            this.pictureBoxRearScales.Image = global::CALVENIA.LaserAM.Properties.Resources.rear_scales;
            this.pictureBoxRearScales.Location = new System.Drawing.Point(458, 434);
            this.pictureBoxRearScales.Name = "pictureBoxRearScales";
            this.pictureBoxRearScales.Size = new System.Drawing.Size(222, 36);
            this.pictureBoxRearScales.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxRearScales, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBoxRearScales.TabIndex = 215;
            this.pictureBoxRearScales.TabStop = false;
            // 
            // pictureBoxFrontScales
            // 
            this.pictureBoxFrontScales.Image = global::CALVENIA.LaserAM.Properties.Resources.front_scales;
            this.pictureBoxFrontScales.Location = new System.Drawing.Point(458, 3);
            this.pictureBoxFrontScales.Name = "pictureBoxFrontScales";
            this.pictureBoxFrontScales.Size = new System.Drawing.Size(222, 36);
            this.pictureBoxFrontScales.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxFrontScales, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBoxFrontScales.TabIndex = 214;
            this.pictureBoxFrontScales.TabStop = false;
            // 
            // pictureBoxVehicle
            // 
            this.pictureBoxVehicle.Location = new System.Drawing.Point(498, 40);
            this.pictureBoxVehicle.Name = "pictureBoxVehicle";
            this.pictureBoxVehicle.Size = new System.Drawing.Size(134, 393);
            this.visualExtender1.SetStyleSource(this.pictureBoxVehicle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBoxVehicle.TabIndex = 213;
            this.pictureBoxVehicle.TabStop = false;
            // 
            // pictureBoxWheelRotation
            // 
            this.pictureBoxWheelRotation.Image = global::CALVENIA.LaserAM.Properties.Resources.ratt_hoger_transparent;
            this.pictureBoxWheelRotation.Location = new System.Drawing.Point(225, 0);
            this.pictureBoxWheelRotation.Name = "pictureBoxWheelRotation";
            this.pictureBoxWheelRotation.Size = new System.Drawing.Size(187, 233);
            this.pictureBoxWheelRotation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxWheelRotation, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBoxWheelRotation.TabIndex = 5;
            this.pictureBoxWheelRotation.TabStop = false;
            // 
            // buttonNext
            // 
            this.buttonNext.BackColor = System.Drawing.Color.OldLace;
            this.buttonNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNext.ForeColor = System.Drawing.Color.Red;
            this.buttonNext.Image = global::CALVENIA.LaserAM.Properties.Resources.nav_right_green;
            this.buttonNext.Location = new System.Drawing.Point(697, 437);
            this.buttonNext.Name = "buttonNext";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonNext, shadow2);
            this.buttonNext.Size = new System.Drawing.Size(89, 57);
            this.visualExtender1.SetStyleSource(this.buttonNext, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.buttonNext.TabIndex = 3;
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Visible = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // LaserAMToeZero
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureBoxLargeScale);
            this.Controls.Add(this.pictureBoxSmallScale);
            this.Controls.Add(this.pictureBoxLaserRightSide);
            this.Controls.Add(this.pictureBoxLaserLeftSide);
            this.Controls.Add(this.panelTargetAndScale);
            this.Controls.Add(this.pictureBoxRearScales);
            this.Controls.Add(this.pictureBoxFrontScales);
            this.Controls.Add(this.pictureBoxVehicle);
            this.Controls.Add(this.pictureBoxWheelRotation);
            this.Controls.Add(this.buttonNext);
            this.Name = "LaserAMToeZero";
            this.Size = new System.Drawing.Size(798, 498);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LaserAMToeZero_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.panelTargetAndScale.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownChangeValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLargeScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmallScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaserRightSide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaserLeftSide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRearScales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontScales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVehicle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWheelRotation)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.PictureBox pictureBoxWheelRotation;
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.PictureBox pictureBoxRearScales;
        private System.Windows.Forms.PictureBox pictureBoxFrontScales;
        private System.Windows.Forms.PictureBox pictureBoxVehicle;
        private System.Windows.Forms.PictureBox pictureBoxLaserRightSide;
        private System.Windows.Forms.PictureBox pictureBoxLaserLeftSide;
        private System.Windows.Forms.Panel panelTargetAndScale;
        private System.Windows.Forms.NumericUpDown numericUpDownChangeValue;
        private System.Windows.Forms.Label labelTarget;
        private System.Windows.Forms.PictureBox pictureBoxSmallScale;
        private System.Windows.Forms.PictureBox pictureBoxLargeScale;
    }
}
