namespace CALVENIA.LaserAM
{
    partial class ToeRunOutInstruction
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption1 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds1 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Captions captions1 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.panelNavigate = new System.Windows.Forms.Panel();
            this.panelChooseScale = new System.Windows.Forms.Panel();
            this.pictureBoxRightArrow = new System.Windows.Forms.PictureBox();
            this.pictureBoxLeftArrow = new System.Windows.Forms.PictureBox();
            this.labelChooseSide = new System.Windows.Forms.Label();
            this.pictureBoxAxle = new System.Windows.Forms.PictureBox();
            this.buttonRestart = new System.Windows.Forms.Button();
            this.labelStep = new System.Windows.Forms.Label();
            this.buttonExit = new System.Windows.Forms.Button();
            this.labelLargeTargetValue = new System.Windows.Forms.Label();
            this.pbLargeScale = new System.Windows.Forms.PictureBox();
            this.nudInput = new System.Windows.Forms.NumericUpDown();
            this.panelBorder = new System.Windows.Forms.Panel();
            this.pbSmallScale = new System.Windows.Forms.PictureBox();
            this.pbInstructionImage = new System.Windows.Forms.PictureBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.btnNext = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.panelNavigate.SuspendLayout();
            this.panelChooseScale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRightArrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeftArrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAxle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLargeScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInput)).BeginInit();
            this.panelBorder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbSmallScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInstructionImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelNavigate
            // 
            this.panelNavigate.Controls.Add(this.panelChooseScale);
            this.panelNavigate.Controls.Add(this.buttonRestart);
            this.panelNavigate.Controls.Add(this.labelStep);
            this.panelNavigate.Controls.Add(this.buttonExit);
            this.panelNavigate.Controls.Add(this.labelLargeTargetValue);
            this.panelNavigate.Controls.Add(this.pbLargeScale);
            this.panelNavigate.Controls.Add(this.nudInput);
            this.panelNavigate.Controls.Add(this.panelBorder);
            this.panelNavigate.Controls.Add(this.pbInstructionImage);
            this.panelNavigate.Controls.Add(this.lblInfo);
            this.panelNavigate.Controls.Add(this.btnPrevious);
            this.panelNavigate.Controls.Add(this.btnNext);
            this.panelNavigate.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelNavigate.Location = new System.Drawing.Point(0, 0);
            this.panelNavigate.Name = "panelNavigate";
            this.panelNavigate.Size = new System.Drawing.Size(800, 500);
            this.visualExtender1.SetStyleSource(this.panelNavigate, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.panelNavigate.TabIndex = 1;
            // 
            // panelChooseScale
            // 
            this.panelChooseScale.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelChooseScale.Controls.Add(this.pictureBoxRightArrow);
            this.panelChooseScale.Controls.Add(this.pictureBoxLeftArrow);
            this.panelChooseScale.Controls.Add(this.labelChooseSide);
            this.panelChooseScale.Controls.Add(this.pictureBoxAxle);
            this.panelChooseScale.Location = new System.Drawing.Point(7, 3);
            this.panelChooseScale.Name = "panelChooseScale";
            this.panelChooseScale.Size = new System.Drawing.Size(780, 438);
            this.visualExtender1.SetStyleSource(this.panelChooseScale, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.panelChooseScale.TabIndex = 23;
            // 
            // pictureBoxRightArrow
            // 
            this.pictureBoxRightArrow.Image = global::CALVENIA.LaserAM.Properties.Resources.arrow_red_left;
            this.pictureBoxRightArrow.Location = new System.Drawing.Point(505, 322);
            this.pictureBoxRightArrow.Name = "pictureBoxRightArrow";
            this.pictureBoxRightArrow.Size = new System.Drawing.Size(67, 33);
            this.pictureBoxRightArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxRightArrow, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.pictureBoxRightArrow.TabIndex = 20;
            this.pictureBoxRightArrow.TabStop = false;
            // 
            // pictureBoxLeftArrow
            // 
            this.pictureBoxLeftArrow.Image = global::CALVENIA.LaserAM.Properties.Resources.arrow_red_right1;
            this.pictureBoxLeftArrow.Location = new System.Drawing.Point(218, 322);
            this.pictureBoxLeftArrow.Name = "pictureBoxLeftArrow";
            this.pictureBoxLeftArrow.Size = new System.Drawing.Size(67, 33);
            this.pictureBoxLeftArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxLeftArrow, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.pictureBoxLeftArrow.TabIndex = 19;
            this.pictureBoxLeftArrow.TabStop = false;
            // 
            // labelChooseSide
            // 
            this.labelChooseSide.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelChooseSide.Location = new System.Drawing.Point(286, 140);
            this.labelChooseSide.Name = "labelChooseSide";
            this.labelChooseSide.Size = new System.Drawing.Size(213, 108);
            this.visualExtender1.SetStyleSource(this.labelChooseSide, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.labelChooseSide.TabIndex = 18;
            this.labelChooseSide.Text = "label1";
            // 
            // pictureBoxAxle
            // 
            this.pictureBoxAxle.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxAxle.Image = global::CALVENIA.LaserAM.Properties.Resources.FirstSteeringNdLeft;
            this.pictureBoxAxle.Location = new System.Drawing.Point(291, 271);
            this.pictureBoxAxle.Name = "pictureBoxAxle";
            this.pictureBoxAxle.Size = new System.Drawing.Size(208, 103);
            this.pictureBoxAxle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxAxle, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.pictureBoxAxle.TabIndex = 9;
            this.pictureBoxAxle.TabStop = false;
            this.pictureBoxAxle.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxAxle_MouseClick);
            // 
            // buttonRestart
            // 
            this.buttonRestart.AutoSize = true;
            this.buttonRestart.BackColor = System.Drawing.Color.OldLace;
            this.buttonRestart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRestart.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonRestart.ForeColor = System.Drawing.Color.Red;
            this.buttonRestart.Image = global::CALVENIA.LaserAM.Properties.Resources.nav_refresh_red;
            this.buttonRestart.Location = new System.Drawing.Point(698, 445);
            this.buttonRestart.Name = "buttonRestart";
            shadow1.Visible = true;
            this.visualExtender1.SetShadow(this.buttonRestart, shadow1);
            this.buttonRestart.Size = new System.Drawing.Size(89, 50);
            this.visualExtender1.SetStyleSource(this.buttonRestart, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.buttonRestart.TabIndex = 22;
            this.buttonRestart.UseVisualStyleBackColor = false;
            this.buttonRestart.Click += new System.EventHandler(this.buttonRestart_Click);
            // 
            // labelStep
            // 
            this.labelStep.AutoSize = true;
            this.labelStep.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelStep.Location = new System.Drawing.Point(10, 4);
            this.labelStep.Name = "labelStep";
            this.labelStep.Size = new System.Drawing.Size(60, 24);
            this.visualExtender1.SetStyleSource(this.labelStep, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.labelStep.TabIndex = 21;
            this.labelStep.Text = "label1";
            // 
            // buttonExit
            // 
            this.buttonExit.AutoSize = true;
            this.buttonExit.BackColor = System.Drawing.Color.OldLace;
            this.buttonExit.Enabled = false;
            this.buttonExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonExit.ForeColor = System.Drawing.Color.Red;
            this.buttonExit.Image = global::CALVENIA.LaserAM.Properties.Resources.exit;
            this.buttonExit.Location = new System.Drawing.Point(7, 445);
            this.buttonExit.Name = "buttonExit";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonExit, shadow2);
            this.buttonExit.Size = new System.Drawing.Size(89, 50);
            this.visualExtender1.SetStyleSource(this.buttonExit, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.buttonExit.TabIndex = 12;
            this.buttonExit.UseVisualStyleBackColor = false;
            this.buttonExit.Visible = false;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // labelLargeTargetValue
            // 
            this.labelLargeTargetValue.AutoSize = true;
            this.labelLargeTargetValue.BackColor = System.Drawing.Color.Transparent;
            this.labelLargeTargetValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 21.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLargeTargetValue.Location = new System.Drawing.Point(599, 94);
            this.labelLargeTargetValue.Name = "labelLargeTargetValue";
            this.labelLargeTargetValue.Size = new System.Drawing.Size(95, 33);
            this.visualExtender1.SetStyleSource(this.labelLargeTargetValue, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.labelLargeTargetValue.TabIndex = 10;
            this.labelLargeTargetValue.Text = "target";
            // 
            // pbLargeScale
            // 
            this.pbLargeScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbLargeScale.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR;
            this.pbLargeScale.Location = new System.Drawing.Point(298, 447);
            this.pbLargeScale.Name = "pbLargeScale";
            this.pbLargeScale.Size = new System.Drawing.Size(192, 45);
            this.pbLargeScale.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pbLargeScale, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.pbLargeScale.TabIndex = 7;
            this.pbLargeScale.TabStop = false;
            this.pbLargeScale.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbLargeScale_MouseClick);
            this.pbLargeScale.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbLargeScale_MouseDown);
            this.pbLargeScale.MouseEnter += new System.EventHandler(this.pbLargeScale_MouseEnter);
            this.pbLargeScale.MouseLeave += new System.EventHandler(this.pbLargeScale_MouseLeave);
            this.pbLargeScale.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbLargeScale_MouseMove);
            this.pbLargeScale.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbLargeScale_MouseUp);
            // 
            // nudInput
            // 
            this.nudInput.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nudInput.Location = new System.Drawing.Point(179, 445);
            this.nudInput.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.nudInput.Name = "nudInput";
            this.nudInput.Size = new System.Drawing.Size(94, 49);
            this.visualExtender1.SetStyleSource(this.nudInput, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.nudInput.TabIndex = 9;
            this.nudInput.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.nudInput.ValueChanged += new System.EventHandler(this.nudInput_ValueChanged);
            // 
            // panelBorder
            // 
            this.panelBorder.BackColor = System.Drawing.Color.Red;
            this.panelBorder.Controls.Add(this.pbSmallScale);
            this.panelBorder.Location = new System.Drawing.Point(295, 444);
            this.panelBorder.Name = "panelBorder";
            this.panelBorder.Size = new System.Drawing.Size(198, 51);
            this.visualExtender1.SetStyleSource(this.panelBorder, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.panelBorder.TabIndex = 8;
            this.panelBorder.Visible = false;
            // 
            // pbSmallScale
            // 
            this.pbSmallScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbSmallScale.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR_Small;
            this.pbSmallScale.Location = new System.Drawing.Point(3, 3);
            this.pbSmallScale.Name = "pbSmallScale";
            this.pbSmallScale.Size = new System.Drawing.Size(192, 45);
            this.pbSmallScale.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pbSmallScale, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.pbSmallScale.TabIndex = 3;
            this.pbSmallScale.TabStop = false;
            this.pbSmallScale.Click += new System.EventHandler(this.pbScaleSmall_Click);
            this.pbSmallScale.MouseEnter += new System.EventHandler(this.pbScaleSmall_MouseEnter);
            this.pbSmallScale.MouseLeave += new System.EventHandler(this.pbScaleSmall_MouseLeave);
            // 
            // pbInstructionImage
            // 
            this.pbInstructionImage.Image = global::CALVENIA.LaserAM.Properties.Resources.toeRunOutStep7;
            this.pbInstructionImage.Location = new System.Drawing.Point(0, 27);
            this.pbInstructionImage.Name = "pbInstructionImage";
            this.pbInstructionImage.Size = new System.Drawing.Size(797, 260);
            this.pbInstructionImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pbInstructionImage, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.pbInstructionImage.TabIndex = 6;
            this.pbInstructionImage.TabStop = false;
            // 
            // lblInfo
            // 
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(3, 346);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(784, 92);
            this.visualExtender1.SetStyleSource(this.lblInfo, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.lblInfo.TabIndex = 1;
            this.lblInfo.Text = "Do not resize image above, different images varies in size";
            // 
            // btnPrevious
            // 
            this.btnPrevious.AutoSize = true;
            this.btnPrevious.BackColor = System.Drawing.Color.OldLace;
            caption1.Description = "";
            captionStyle1.DefaultStyle = captionControlStyle1;
            captionStyle1.DisabledStyle = captionControlStyle2;
            captionStyle1.FocusStyle = captionControlStyle3;
            captionStyle1.HoverStyle = captionControlStyle4;
            caption1.Style = captionStyle1;
            caption1.Text = "Caption";
            caption1.Underline = false;
            caption1.VisibleCaption = false;
            caption1.VisibleShape = false;
            this.visualExtender1.SetCaption(this.btnPrevious, caption1);
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrevious.ForeColor = System.Drawing.Color.Red;
            hyperlink1.Style = hyperlinkStyle1;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this.btnPrevious, hyperlink1);
            this.btnPrevious.Image = global::CALVENIA.LaserAM.Properties.Resources.nav_left_green;
            this.btnPrevious.Location = new System.Drawing.Point(592, 445);
            this.btnPrevious.Name = "btnPrevious";
            requiredSign1.Style = requiredSignStyle1;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.btnPrevious, requiredSign1);
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.btnPrevious, shadow3);
            this.btnPrevious.Size = new System.Drawing.Size(89, 50);
            this.visualExtender1.SetStyleSource(this.btnPrevious, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)1);
            this.btnPrevious.TabIndex = 1;
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // btnNext
            // 
            this.btnNext.AutoSize = true;
            this.btnNext.BackColor = System.Drawing.Color.OldLace;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNext.ForeColor = System.Drawing.Color.Red;
            this.btnNext.Image = global::CALVENIA.LaserAM.Properties.Resources.nav_right_green;
            this.btnNext.Location = new System.Drawing.Point(698, 445);
            this.btnNext.Name = "btnNext";
            shadow4.Visible = true;
            this.visualExtender1.SetShadow(this.btnNext, shadow4);
            this.btnNext.Size = new System.Drawing.Size(89, 50);
            this.visualExtender1.SetStyleSource(this.btnNext, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.btnNext.TabIndex = 0;
            this.btnNext.UseVisualStyleBackColor = false;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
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
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionStyle2.FocusStyle = captionControlStyle7;
            captionStyle2.HoverStyle = captionControlStyle8;
            captions1.Style = captionStyle2;
            captions1.VisibleCaption = true;
            captions1.VisibleShape = true;
            this.visualExtender1.Captions = captions1;
            this.visualExtender1.HostingForm = this;
            hyperlinks1.Style = hyperlinkStyle2;
            hyperlinks1.Visible = true;
            this.visualExtender1.Hyperlinks = hyperlinks1;
            requiredSigns1.Style = requiredSignStyle2;
            requiredSigns1.Visible = true;
            this.visualExtender1.RequiredSigns = requiredSigns1;
            shadow5.Visible = true;
            this.visualExtender1.Shadows = shadow5;
            theme1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
            theme1.Brightness = 0;
            theme1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            theme1.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
            this.visualExtender1.Theme = theme1;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle1.FillStyle = (PureComponents.EntrySet.FillStyle)1;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = (PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment)0;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip1.FillStyle = (PureComponents.EntrySet.FillStyle)1;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // ToeRunOutInstruction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelNavigate);
            this.Name = "ToeRunOutInstruction";
            this.Size = new System.Drawing.Size(800, 500);
            this.visualExtender1.SetStyleSource(this, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.panelNavigate.ResumeLayout(false);
            this.panelNavigate.PerformLayout();
            this.panelChooseScale.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRightArrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLeftArrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAxle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLargeScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudInput)).EndInit();
            this.panelBorder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbSmallScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbInstructionImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelNavigate;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.PictureBox pbInstructionImage;
        private System.Windows.Forms.NumericUpDown nudInput;
        private System.Windows.Forms.Label labelLargeTargetValue;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.Label labelStep;
        private System.Windows.Forms.Button buttonRestart;
        private System.Windows.Forms.PictureBox pbLargeScale;
        private System.Windows.Forms.Panel panelBorder;
        private System.Windows.Forms.PictureBox pbSmallScale;
        private System.Windows.Forms.Panel panelChooseScale;
        private System.Windows.Forms.PictureBox pictureBoxRightArrow;
        private System.Windows.Forms.PictureBox pictureBoxLeftArrow;
        private System.Windows.Forms.Label labelChooseSide;
        private System.Windows.Forms.PictureBox pictureBoxAxle;
    }
}
