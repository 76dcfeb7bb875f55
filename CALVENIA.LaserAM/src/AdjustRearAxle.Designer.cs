namespace CALVENIA.LaserAM
{
    partial class AdjustRearAxle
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdjustRearAxle));
            this.numericUpDownCurrentLeftValue = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCurrentRightValue = new System.Windows.Forms.NumericUpDown();
            this.labelCurrentTotalToe = new System.Windows.Forms.Label();
            this.labelCurrentRightToe = new System.Windows.Forms.Label();
            this.labelCurrentLeftToe = new System.Windows.Forms.Label();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.labelRightScaleTargetValue = new System.Windows.Forms.Label();
            this.labelLeftScaleTargetValue = new System.Windows.Forms.Label();
            this.labelCurrentOutOfSquare = new System.Windows.Forms.Label();
            this.pictureBoxAxle = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrontRight = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrontLeft = new System.Windows.Forms.PictureBox();
            this.panelTargeValues = new System.Windows.Forms.Panel();
            this.panelScales = new System.Windows.Forms.Panel();
            this.pictureBoxLaserRightSide = new System.Windows.Forms.PictureBox();
            this.pictureBoxLaserLeftSide = new System.Windows.Forms.PictureBox();
            this.pictureBoxVehicle = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrontScales = new System.Windows.Forms.PictureBox();
            this.pictureBoxRearScales = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCurrentLeftValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCurrentRightValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAxle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontLeft)).BeginInit();
            this.panelTargeValues.SuspendLayout();
            this.panelScales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaserRightSide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaserLeftSide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVehicle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontScales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRearScales)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDownCurrentLeftValue
            // 
            this.numericUpDownCurrentLeftValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownCurrentLeftValue.ForeColor = System.Drawing.Color.Red;
            this.numericUpDownCurrentLeftValue.Location = new System.Drawing.Point(191, 123);
            this.numericUpDownCurrentLeftValue.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numericUpDownCurrentLeftValue.Name = "numericUpDownCurrentLeftValue";
            this.numericUpDownCurrentLeftValue.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownCurrentLeftValue.Size = new System.Drawing.Size(146, 80);
            this.visualExtender1.SetStyleSource(this.numericUpDownCurrentLeftValue, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.numericUpDownCurrentLeftValue.TabIndex = 193;
            this.numericUpDownCurrentLeftValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownCurrentLeftValue.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownCurrentLeftValue.ValueChanged += new System.EventHandler(this.numericUpDownCurrentLeftValue_ValueChanged);
            // 
            // numericUpDownCurrentRightValue
            // 
            this.numericUpDownCurrentRightValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownCurrentRightValue.ForeColor = System.Drawing.Color.Red;
            this.numericUpDownCurrentRightValue.Location = new System.Drawing.Point(629, 123);
            this.numericUpDownCurrentRightValue.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numericUpDownCurrentRightValue.Name = "numericUpDownCurrentRightValue";
            this.numericUpDownCurrentRightValue.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownCurrentRightValue.Size = new System.Drawing.Size(141, 80);
            this.visualExtender1.SetStyleSource(this.numericUpDownCurrentRightValue, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.numericUpDownCurrentRightValue.TabIndex = 194;
            this.numericUpDownCurrentRightValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownCurrentRightValue.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownCurrentRightValue.ValueChanged += new System.EventHandler(this.numericUpDownCurrentRightValue_ValueChanged);
            // 
            // labelCurrentTotalToe
            // 
            this.labelCurrentTotalToe.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrentTotalToe.Location = new System.Drawing.Point(107, 8);
            this.labelCurrentTotalToe.Name = "labelCurrentTotalToe";
            this.labelCurrentTotalToe.Size = new System.Drawing.Size(82, 20);
            this.visualExtender1.SetStyleSource(this.labelCurrentTotalToe, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.labelCurrentTotalToe.TabIndex = 198;
            this.labelCurrentTotalToe.Text = "target TT";
            this.labelCurrentTotalToe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCurrentRightToe
            // 
            this.labelCurrentRightToe.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrentRightToe.Location = new System.Drawing.Point(191, 37);
            this.labelCurrentRightToe.Name = "labelCurrentRightToe";
            this.labelCurrentRightToe.Size = new System.Drawing.Size(89, 20);
            this.visualExtender1.SetStyleSource(this.labelCurrentRightToe, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.labelCurrentRightToe.TabIndex = 201;
            this.labelCurrentRightToe.Text = "currentRT";
            this.labelCurrentRightToe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCurrentLeftToe
            // 
            this.labelCurrentLeftToe.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrentLeftToe.Location = new System.Drawing.Point(17, 37);
            this.labelCurrentLeftToe.Name = "labelCurrentLeftToe";
            this.labelCurrentLeftToe.Size = new System.Drawing.Size(86, 20);
            this.visualExtender1.SetStyleSource(this.labelCurrentLeftToe, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.labelCurrentLeftToe.TabIndex = 205;
            this.labelCurrentLeftToe.Text = "currentLT";
            this.labelCurrentLeftToe.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            // labelRightScaleTargetValue
            // 
            this.labelRightScaleTargetValue.BackColor = System.Drawing.Color.White;
            this.labelRightScaleTargetValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRightScaleTargetValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRightScaleTargetValue.ForeColor = System.Drawing.Color.LightGreen;
            this.labelRightScaleTargetValue.Location = new System.Drawing.Point(465, 123);
            this.labelRightScaleTargetValue.Name = "labelRightScaleTargetValue";
            this.labelRightScaleTargetValue.Size = new System.Drawing.Size(158, 80);
            this.visualExtender1.SetStyleSource(this.labelRightScaleTargetValue, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.labelRightScaleTargetValue.TabIndex = 206;
            this.labelRightScaleTargetValue.Text = "999";
            this.labelRightScaleTargetValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelLeftScaleTargetValue
            // 
            this.labelLeftScaleTargetValue.BackColor = System.Drawing.Color.White;
            this.labelLeftScaleTargetValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelLeftScaleTargetValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLeftScaleTargetValue.ForeColor = System.Drawing.Color.LightGreen;
            this.labelLeftScaleTargetValue.Location = new System.Drawing.Point(26, 123);
            this.labelLeftScaleTargetValue.Name = "labelLeftScaleTargetValue";
            this.labelLeftScaleTargetValue.Size = new System.Drawing.Size(150, 80);
            this.visualExtender1.SetStyleSource(this.labelLeftScaleTargetValue, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.labelLeftScaleTargetValue.TabIndex = 207;
            this.labelLeftScaleTargetValue.Text = "999";
            this.labelLeftScaleTargetValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCurrentOutOfSquare
            // 
            this.labelCurrentOutOfSquare.AutoSize = true;
            this.labelCurrentOutOfSquare.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCurrentOutOfSquare.Location = new System.Drawing.Point(287, 126);
            this.labelCurrentOutOfSquare.Name = "labelCurrentOutOfSquare";
            this.labelCurrentOutOfSquare.Size = new System.Drawing.Size(169, 20);
            this.visualExtender1.SetStyleSource(this.labelCurrentOutOfSquare, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.labelCurrentOutOfSquare.TabIndex = 208;
            this.labelCurrentOutOfSquare.Text = "currentOutofSquare";
            this.labelCurrentOutOfSquare.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxAxle
            // 
            this.pictureBoxAxle.Image = global::CALVENIA.LaserAM.Properties.Resources.Non_Steering_Dr_DM;
            this.pictureBoxAxle.Location = new System.Drawing.Point(21, 60);
            this.pictureBoxAxle.Name = "pictureBoxAxle";
            this.pictureBoxAxle.Size = new System.Drawing.Size(267, 135);
            this.pictureBoxAxle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxAxle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBoxAxle.TabIndex = 196;
            this.pictureBoxAxle.TabStop = false;
            // 
            // pictureBoxFrontRight
            // 
            this.pictureBoxFrontRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrontRight.Image")));
            this.pictureBoxFrontRight.Location = new System.Drawing.Point(415, 3);
            this.pictureBoxFrontRight.Name = "pictureBoxFrontRight";
            this.pictureBoxFrontRight.Size = new System.Drawing.Size(409, 103);
            this.pictureBoxFrontRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxFrontRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBoxFrontRight.TabIndex = 190;
            this.pictureBoxFrontRight.TabStop = false;
            // 
            // pictureBoxFrontLeft
            // 
            this.pictureBoxFrontLeft.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR;
            this.pictureBoxFrontLeft.Location = new System.Drawing.Point(3, 3);
            this.pictureBoxFrontLeft.Name = "pictureBoxFrontLeft";
            this.pictureBoxFrontLeft.Size = new System.Drawing.Size(409, 103);
            this.pictureBoxFrontLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxFrontLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBoxFrontLeft.TabIndex = 189;
            this.pictureBoxFrontLeft.TabStop = false;
            // 
            // panelTargeValues
            // 
            this.panelTargeValues.Controls.Add(this.pictureBoxAxle);
            this.panelTargeValues.Controls.Add(this.labelCurrentOutOfSquare);
            this.panelTargeValues.Controls.Add(this.labelCurrentTotalToe);
            this.panelTargeValues.Controls.Add(this.labelCurrentRightToe);
            this.panelTargeValues.Controls.Add(this.labelCurrentLeftToe);
            this.panelTargeValues.Location = new System.Drawing.Point(244, 257);
            this.panelTargeValues.Name = "panelTargeValues";
            this.panelTargeValues.Size = new System.Drawing.Size(460, 198);
            this.visualExtender1.SetStyleSource(this.panelTargeValues, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.panelTargeValues.TabIndex = 209;
            // 
            // panelScales
            // 
            this.panelScales.Controls.Add(this.pictureBoxFrontLeft);
            this.panelScales.Controls.Add(this.pictureBoxFrontRight);
            this.panelScales.Controls.Add(this.labelLeftScaleTargetValue);
            this.panelScales.Controls.Add(this.numericUpDownCurrentLeftValue);
            this.panelScales.Controls.Add(this.labelRightScaleTargetValue);
            this.panelScales.Controls.Add(this.numericUpDownCurrentRightValue);
            this.panelScales.Location = new System.Drawing.Point(0, 0);
            this.panelScales.Name = "panelScales";
            this.panelScales.Size = new System.Drawing.Size(827, 207);
            this.visualExtender1.SetStyleSource(this.panelScales, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.panelScales.TabIndex = 210;
            // 
            // pictureBoxLaserRightSide
            // 
            this.pictureBoxLaserRightSide.Image = global::CALVENIA.LaserAM.Properties.Resources.hjulhallare_laser_topview_right_front;
            this.pictureBoxLaserRightSide.Location = new System.Drawing.Point(166, 265);
            this.pictureBoxLaserRightSide.Name = "pictureBoxLaserRightSide";
            this.pictureBoxLaserRightSide.Size = new System.Drawing.Size(32, 32);
            this.visualExtender1.SetStyleSource(this.pictureBoxLaserRightSide, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBoxLaserRightSide.TabIndex = 227;
            this.pictureBoxLaserRightSide.TabStop = false;
            // 
            // pictureBoxLaserLeftSide
            // 
            this.pictureBoxLaserLeftSide.Image = global::CALVENIA.LaserAM.Properties.Resources.hjulhallare_laser_topview_left_front;
            this.pictureBoxLaserLeftSide.Location = new System.Drawing.Point(26, 265);
            this.pictureBoxLaserLeftSide.Name = "pictureBoxLaserLeftSide";
            this.pictureBoxLaserLeftSide.Size = new System.Drawing.Size(32, 32);
            this.visualExtender1.SetStyleSource(this.pictureBoxLaserLeftSide, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBoxLaserLeftSide.TabIndex = 226;
            this.pictureBoxLaserLeftSide.TabStop = false;
            // 
            // pictureBoxVehicle
            // 
            this.pictureBoxVehicle.Location = new System.Drawing.Point(51, 244);
            this.pictureBoxVehicle.Name = "pictureBoxVehicle";
            this.pictureBoxVehicle.Size = new System.Drawing.Size(107, 222);
            this.pictureBoxVehicle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxVehicle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBoxVehicle.TabIndex = 223;
            this.pictureBoxVehicle.TabStop = false;
            // 
            // pictureBoxFrontScales
            // 
            this.pictureBoxFrontScales.Image = global::CALVENIA.LaserAM.Properties.Resources.front_scales;
            this.pictureBoxFrontScales.Location = new System.Drawing.Point(15, 209);
            this.pictureBoxFrontScales.Name = "pictureBoxFrontScales";
            this.pictureBoxFrontScales.Size = new System.Drawing.Size(183, 36);
            this.pictureBoxFrontScales.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxFrontScales, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBoxFrontScales.TabIndex = 224;
            this.pictureBoxFrontScales.TabStop = false;
            // 
            // pictureBoxRearScales
            // 
            this.pictureBoxRearScales.Image = global::CALVENIA.LaserAM.Properties.Resources.rear_scales;
            this.pictureBoxRearScales.Location = new System.Drawing.Point(15, 464);
            this.pictureBoxRearScales.Name = "pictureBoxRearScales";
            this.pictureBoxRearScales.Size = new System.Drawing.Size(183, 36);
            this.pictureBoxRearScales.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxRearScales, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.pictureBoxRearScales.TabIndex = 225;
            this.pictureBoxRearScales.TabStop = false;
            // 
            // AdjustRearAxle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureBoxLaserRightSide);
            this.Controls.Add(this.pictureBoxLaserLeftSide);
            this.Controls.Add(this.pictureBoxVehicle);
            this.Controls.Add(this.pictureBoxFrontScales);
            this.Controls.Add(this.panelScales);
            this.Controls.Add(this.panelTargeValues);
            this.Controls.Add(this.pictureBoxRearScales);
            this.Name = "AdjustRearAxle";
            this.Size = new System.Drawing.Size(827, 500);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.AdjustRearAxle_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCurrentLeftValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCurrentRightValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAxle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontLeft)).EndInit();
            this.panelTargeValues.ResumeLayout(false);
            this.panelTargeValues.PerformLayout();
            this.panelScales.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaserRightSide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaserLeftSide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVehicle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontScales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRearScales)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxFrontLeft;
        private System.Windows.Forms.PictureBox pictureBoxFrontRight;
        private System.Windows.Forms.NumericUpDown numericUpDownCurrentLeftValue;
        private System.Windows.Forms.NumericUpDown numericUpDownCurrentRightValue;
        private System.Windows.Forms.PictureBox pictureBoxAxle;
        private System.Windows.Forms.Label labelCurrentTotalToe;
        private System.Windows.Forms.Label labelCurrentRightToe;
        private System.Windows.Forms.Label labelCurrentLeftToe;
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.Label labelLeftScaleTargetValue;
        private System.Windows.Forms.Label labelRightScaleTargetValue;
        private System.Windows.Forms.Label labelCurrentOutOfSquare;
        private System.Windows.Forms.Panel panelTargeValues;
        private System.Windows.Forms.Panel panelScales;
        private System.Windows.Forms.PictureBox pictureBoxLaserRightSide;
        private System.Windows.Forms.PictureBox pictureBoxLaserLeftSide;
        private System.Windows.Forms.PictureBox pictureBoxVehicle;
        private System.Windows.Forms.PictureBox pictureBoxFrontScales;
        private System.Windows.Forms.PictureBox pictureBoxRearScales;
    }
}
