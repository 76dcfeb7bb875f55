namespace CALVENIA.HomeBase
{
    partial class FormAxelAngleDisabled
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAxelAngleDisabled));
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
            this.angleBoxTwinsteerMin = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxTwinSteerMax = new Calvenia.Windows.Forms.AngleBox();
            this.labelMixedToeTwin = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelLeftWheel = new System.Windows.Forms.Label();
            this.labelRightWheel = new System.Windows.Forms.Label();
            this.angleBoxCasterLeftMax = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxCasterLeftMin = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxKPILeftMax = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxKPILeftMin = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxMaxTurnLeftMax = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxMaxTurnLeftMin = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxTOOTLeft20Max = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxTOOTLeft20Min = new Calvenia.Windows.Forms.AngleBox();
            this.labelTOOT = new System.Windows.Forms.Label();
            this.labelMaxTurn = new System.Windows.Forms.Label();
            this.labelKPI = new System.Windows.Forms.Label();
            this.labelCaster = new System.Windows.Forms.Label();
            this.angleBoxTOOTRight20Max = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxTOOTRight20Min = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxMaxTurnRightMax = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxMaxTurnRightMin = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxKPIRightMax = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxKPIRightMin = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxCasterRightMax = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxCasterRightMin = new Calvenia.Windows.Forms.AngleBox();
            this.labelMax3 = new System.Windows.Forms.Label();
            this.labelMin3 = new System.Windows.Forms.Label();
            this.labelMax2 = new System.Windows.Forms.Label();
            this.labelMin2 = new System.Windows.Forms.Label();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.angleBoxToeCenterPointMin = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxToeCenterPointMax = new Calvenia.Windows.Forms.AngleBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.labelMin1 = new System.Windows.Forms.Label();
            this.labelMax1 = new System.Windows.Forms.Label();
            this.pbTwinSteer = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pbToeCenter = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTwinSteer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbToeCenter)).BeginInit();
            this.SuspendLayout();
            // 
            // angleBoxTwinsteerMin
            // 
            this.angleBoxTwinsteerMin.AutoSize = true;
            this.angleBoxTwinsteerMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxTwinsteerMin.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxTwinsteerMin.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxTwinsteerMin.Enabled = false;
            this.angleBoxTwinsteerMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxTwinsteerMin.Location = new System.Drawing.Point(235, 64);
            this.angleBoxTwinsteerMin.Name = "angleBoxTwinsteerMin";
            this.visualExtender1.SetStyleSource(this.angleBoxTwinsteerMin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxTwinsteerMin.Size = new System.Drawing.Size(98, 35);
            this.angleBoxTwinsteerMin.TabIndex = 39;
            this.angleBoxTwinsteerMin.Visible = false;
            // 
            // angleBoxTwinSteerMax
            // 
            this.angleBoxTwinSteerMax.AutoSize = true;
            this.angleBoxTwinSteerMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxTwinSteerMax.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxTwinSteerMax.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxTwinSteerMax.Enabled = false;
            this.angleBoxTwinSteerMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxTwinSteerMax.Location = new System.Drawing.Point(386, 64);
            this.angleBoxTwinSteerMax.Name = "angleBoxTwinSteerMax";
            this.visualExtender1.SetStyleSource(this.angleBoxTwinSteerMax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxTwinSteerMax.Size = new System.Drawing.Size(98, 35);
            this.angleBoxTwinSteerMax.TabIndex = 40;
            this.angleBoxTwinSteerMax.Visible = false;
            // 
            // labelMixedToeTwin
            // 
            this.labelMixedToeTwin.AutoSize = true;
            this.labelMixedToeTwin.BackColor = System.Drawing.Color.Transparent;
            this.labelMixedToeTwin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMixedToeTwin.Location = new System.Drawing.Point(25, 34);
            this.labelMixedToeTwin.Name = "labelMixedToeTwin";
            this.visualExtender1.SetStyleSource(this.labelMixedToeTwin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.labelMixedToeTwin.Size = new System.Drawing.Size(140, 20);
            this.labelMixedToeTwin.TabIndex = 41;
            this.labelMixedToeTwin.Text = "Toe center point";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel1.Location = new System.Drawing.Point(-3, 144);
            this.panel1.Name = "panel1";
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.panel1.Size = new System.Drawing.Size(1001, 2);
            this.panel1.TabIndex = 42;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Black;
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Location = new System.Drawing.Point(536, 146);
            this.panel3.Name = "panel3";
            this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.panel3.Size = new System.Drawing.Size(2, 342);
            this.panel3.TabIndex = 43;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.panel2.Location = new System.Drawing.Point(-3, 486);
            this.panel2.Name = "panel2";
            this.visualExtender1.SetStyleSource(this.panel2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.panel2.Size = new System.Drawing.Size(1001, 2);
            this.panel2.TabIndex = 43;
            // 
            // labelLeftWheel
            // 
            this.labelLeftWheel.AutoSize = true;
            this.labelLeftWheel.BackColor = System.Drawing.Color.Transparent;
            this.labelLeftWheel.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLeftWheel.ForeColor = System.Drawing.Color.Black;
            this.labelLeftWheel.Location = new System.Drawing.Point(230, 148);
            this.labelLeftWheel.Name = "labelLeftWheel";
            this.visualExtender1.SetStyleSource(this.labelLeftWheel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.labelLeftWheel.Size = new System.Drawing.Size(116, 26);
            this.labelLeftWheel.TabIndex = 44;
            this.labelLeftWheel.Text = "Left Wheel";
            // 
            // labelRightWheel
            // 
            this.labelRightWheel.AutoSize = true;
            this.labelRightWheel.BackColor = System.Drawing.Color.Transparent;
            this.labelRightWheel.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRightWheel.ForeColor = System.Drawing.Color.Black;
            this.labelRightWheel.Location = new System.Drawing.Point(654, 148);
            this.labelRightWheel.Name = "labelRightWheel";
            this.visualExtender1.SetStyleSource(this.labelRightWheel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.labelRightWheel.Size = new System.Drawing.Size(131, 26);
            this.labelRightWheel.TabIndex = 45;
            this.labelRightWheel.Text = "Right Wheel";
            // 
            // angleBoxCasterLeftMax
            // 
            this.angleBoxCasterLeftMax.AutoSize = true;
            this.angleBoxCasterLeftMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxCasterLeftMax.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxCasterLeftMax.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxCasterLeftMax.Enabled = false;
            this.angleBoxCasterLeftMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxCasterLeftMax.Location = new System.Drawing.Point(387, 224);
            this.angleBoxCasterLeftMax.Name = "angleBoxCasterLeftMax";
            this.visualExtender1.SetStyleSource(this.angleBoxCasterLeftMax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxCasterLeftMax.Size = new System.Drawing.Size(147, 35);
            this.angleBoxCasterLeftMax.TabIndex = 47;
            // 
            // angleBoxCasterLeftMin
            // 
            this.angleBoxCasterLeftMin.AutoSize = true;
            this.angleBoxCasterLeftMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxCasterLeftMin.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxCasterLeftMin.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxCasterLeftMin.Enabled = false;
            this.angleBoxCasterLeftMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxCasterLeftMin.Location = new System.Drawing.Point(235, 224);
            this.angleBoxCasterLeftMin.Name = "angleBoxCasterLeftMin";
            this.visualExtender1.SetStyleSource(this.angleBoxCasterLeftMin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxCasterLeftMin.Size = new System.Drawing.Size(98, 35);
            this.angleBoxCasterLeftMin.TabIndex = 46;
            // 
            // angleBoxKPILeftMax
            // 
            this.angleBoxKPILeftMax.AutoSize = true;
            this.angleBoxKPILeftMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxKPILeftMax.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxKPILeftMax.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxKPILeftMax.Enabled = false;
            this.angleBoxKPILeftMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxKPILeftMax.Location = new System.Drawing.Point(387, 295);
            this.angleBoxKPILeftMax.Name = "angleBoxKPILeftMax";
            this.visualExtender1.SetStyleSource(this.angleBoxKPILeftMax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxKPILeftMax.Size = new System.Drawing.Size(98, 35);
            this.angleBoxKPILeftMax.TabIndex = 49;
            // 
            // angleBoxKPILeftMin
            // 
            this.angleBoxKPILeftMin.AutoSize = true;
            this.angleBoxKPILeftMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxKPILeftMin.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxKPILeftMin.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxKPILeftMin.Enabled = false;
            this.angleBoxKPILeftMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxKPILeftMin.Location = new System.Drawing.Point(235, 295);
            this.angleBoxKPILeftMin.Name = "angleBoxKPILeftMin";
            this.visualExtender1.SetStyleSource(this.angleBoxKPILeftMin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxKPILeftMin.Size = new System.Drawing.Size(98, 35);
            this.angleBoxKPILeftMin.TabIndex = 48;
            // 
            // angleBoxMaxTurnLeftMax
            // 
            this.angleBoxMaxTurnLeftMax.AutoSize = true;
            this.angleBoxMaxTurnLeftMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxMaxTurnLeftMax.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxMaxTurnLeftMax.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxMaxTurnLeftMax.Enabled = false;
            this.angleBoxMaxTurnLeftMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxMaxTurnLeftMax.Location = new System.Drawing.Point(387, 365);
            this.angleBoxMaxTurnLeftMax.Name = "angleBoxMaxTurnLeftMax";
            this.visualExtender1.SetStyleSource(this.angleBoxMaxTurnLeftMax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxMaxTurnLeftMax.Size = new System.Drawing.Size(98, 35);
            this.angleBoxMaxTurnLeftMax.TabIndex = 51;
            // 
            // angleBoxMaxTurnLeftMin
            // 
            this.angleBoxMaxTurnLeftMin.AutoSize = true;
            this.angleBoxMaxTurnLeftMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxMaxTurnLeftMin.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxMaxTurnLeftMin.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxMaxTurnLeftMin.Enabled = false;
            this.angleBoxMaxTurnLeftMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxMaxTurnLeftMin.Location = new System.Drawing.Point(235, 365);
            this.angleBoxMaxTurnLeftMin.Name = "angleBoxMaxTurnLeftMin";
            this.visualExtender1.SetStyleSource(this.angleBoxMaxTurnLeftMin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxMaxTurnLeftMin.Size = new System.Drawing.Size(98, 35);
            this.angleBoxMaxTurnLeftMin.TabIndex = 50;
            // 
            // angleBoxTOOTLeft20Max
            // 
            this.angleBoxTOOTLeft20Max.AutoSize = true;
            this.angleBoxTOOTLeft20Max.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxTOOTLeft20Max.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxTOOTLeft20Max.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxTOOTLeft20Max.Enabled = false;
            this.angleBoxTOOTLeft20Max.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxTOOTLeft20Max.Location = new System.Drawing.Point(387, 435);
            this.angleBoxTOOTLeft20Max.Name = "angleBoxTOOTLeft20Max";
            this.visualExtender1.SetStyleSource(this.angleBoxTOOTLeft20Max, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxTOOTLeft20Max.Size = new System.Drawing.Size(98, 35);
            this.angleBoxTOOTLeft20Max.TabIndex = 53;
            // 
            // angleBoxTOOTLeft20Min
            // 
            this.angleBoxTOOTLeft20Min.AutoSize = true;
            this.angleBoxTOOTLeft20Min.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxTOOTLeft20Min.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxTOOTLeft20Min.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxTOOTLeft20Min.Enabled = false;
            this.angleBoxTOOTLeft20Min.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxTOOTLeft20Min.Location = new System.Drawing.Point(235, 435);
            this.angleBoxTOOTLeft20Min.Name = "angleBoxTOOTLeft20Min";
            this.visualExtender1.SetStyleSource(this.angleBoxTOOTLeft20Min, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxTOOTLeft20Min.Size = new System.Drawing.Size(98, 35);
            this.angleBoxTOOTLeft20Min.TabIndex = 52;
            // 
            // labelTOOT
            // 
            this.labelTOOT.BackColor = System.Drawing.Color.Transparent;
            this.labelTOOT.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTOOT.Location = new System.Drawing.Point(116, 435);
            this.labelTOOT.Name = "labelTOOT";
            this.visualExtender1.SetStyleSource(this.labelTOOT, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.labelTOOT.Size = new System.Drawing.Size(113, 20);
            this.labelTOOT.TabIndex = 60;
            this.labelTOOT.Text = "TOOT";
            // 
            // labelMaxTurn
            // 
            this.labelMaxTurn.BackColor = System.Drawing.Color.Transparent;
            this.labelMaxTurn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMaxTurn.Location = new System.Drawing.Point(115, 365);
            this.labelMaxTurn.Name = "labelMaxTurn";
            this.visualExtender1.SetStyleSource(this.labelMaxTurn, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.labelMaxTurn.Size = new System.Drawing.Size(114, 20);
            this.labelMaxTurn.TabIndex = 58;
            this.labelMaxTurn.Text = "Max turn";
            // 
            // labelKPI
            // 
            this.labelKPI.BackColor = System.Drawing.Color.Transparent;
            this.labelKPI.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelKPI.Location = new System.Drawing.Point(116, 295);
            this.labelKPI.Name = "labelKPI";
            this.visualExtender1.SetStyleSource(this.labelKPI, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.labelKPI.Size = new System.Drawing.Size(113, 20);
            this.labelKPI.TabIndex = 57;
            this.labelKPI.Text = "KPI";
            // 
            // labelCaster
            // 
            this.labelCaster.BackColor = System.Drawing.Color.Transparent;
            this.labelCaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaster.Location = new System.Drawing.Point(112, 228);
            this.labelCaster.Name = "labelCaster";
            this.visualExtender1.SetStyleSource(this.labelCaster, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.labelCaster.Size = new System.Drawing.Size(117, 20);
            this.labelCaster.TabIndex = 55;
            this.labelCaster.Text = "Caster";
            // 
            // angleBoxTOOTRight20Max
            // 
            this.angleBoxTOOTRight20Max.AutoSize = true;
            this.angleBoxTOOTRight20Max.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxTOOTRight20Max.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxTOOTRight20Max.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxTOOTRight20Max.Enabled = false;
            this.angleBoxTOOTRight20Max.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxTOOTRight20Max.Location = new System.Drawing.Point(832, 436);
            this.angleBoxTOOTRight20Max.Name = "angleBoxTOOTRight20Max";
            this.visualExtender1.SetStyleSource(this.angleBoxTOOTRight20Max, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxTOOTRight20Max.Size = new System.Drawing.Size(98, 35);
            this.angleBoxTOOTRight20Max.TabIndex = 69;
            // 
            // angleBoxTOOTRight20Min
            // 
            this.angleBoxTOOTRight20Min.AutoSize = true;
            this.angleBoxTOOTRight20Min.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxTOOTRight20Min.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxTOOTRight20Min.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxTOOTRight20Min.Enabled = false;
            this.angleBoxTOOTRight20Min.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxTOOTRight20Min.Location = new System.Drawing.Point(660, 436);
            this.angleBoxTOOTRight20Min.Name = "angleBoxTOOTRight20Min";
            this.visualExtender1.SetStyleSource(this.angleBoxTOOTRight20Min, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxTOOTRight20Min.Size = new System.Drawing.Size(98, 35);
            this.angleBoxTOOTRight20Min.TabIndex = 68;
            // 
            // angleBoxMaxTurnRightMax
            // 
            this.angleBoxMaxTurnRightMax.AutoSize = true;
            this.angleBoxMaxTurnRightMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxMaxTurnRightMax.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxMaxTurnRightMax.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxMaxTurnRightMax.Enabled = false;
            this.angleBoxMaxTurnRightMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxMaxTurnRightMax.Location = new System.Drawing.Point(832, 366);
            this.angleBoxMaxTurnRightMax.Name = "angleBoxMaxTurnRightMax";
            this.visualExtender1.SetStyleSource(this.angleBoxMaxTurnRightMax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxMaxTurnRightMax.Size = new System.Drawing.Size(98, 35);
            this.angleBoxMaxTurnRightMax.TabIndex = 67;
            // 
            // angleBoxMaxTurnRightMin
            // 
            this.angleBoxMaxTurnRightMin.AutoSize = true;
            this.angleBoxMaxTurnRightMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxMaxTurnRightMin.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxMaxTurnRightMin.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxMaxTurnRightMin.Enabled = false;
            this.angleBoxMaxTurnRightMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxMaxTurnRightMin.Location = new System.Drawing.Point(660, 366);
            this.angleBoxMaxTurnRightMin.Name = "angleBoxMaxTurnRightMin";
            this.visualExtender1.SetStyleSource(this.angleBoxMaxTurnRightMin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxMaxTurnRightMin.Size = new System.Drawing.Size(98, 35);
            this.angleBoxMaxTurnRightMin.TabIndex = 66;
            // 
            // angleBoxKPIRightMax
            // 
            this.angleBoxKPIRightMax.AutoSize = true;
            this.angleBoxKPIRightMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxKPIRightMax.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxKPIRightMax.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxKPIRightMax.Enabled = false;
            this.angleBoxKPIRightMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxKPIRightMax.Location = new System.Drawing.Point(832, 296);
            this.angleBoxKPIRightMax.Name = "angleBoxKPIRightMax";
            this.visualExtender1.SetStyleSource(this.angleBoxKPIRightMax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxKPIRightMax.Size = new System.Drawing.Size(98, 35);
            this.angleBoxKPIRightMax.TabIndex = 65;
            // 
            // angleBoxKPIRightMin
            // 
            this.angleBoxKPIRightMin.AutoSize = true;
            this.angleBoxKPIRightMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxKPIRightMin.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxKPIRightMin.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxKPIRightMin.Enabled = false;
            this.angleBoxKPIRightMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxKPIRightMin.Location = new System.Drawing.Point(660, 296);
            this.angleBoxKPIRightMin.Name = "angleBoxKPIRightMin";
            this.visualExtender1.SetStyleSource(this.angleBoxKPIRightMin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxKPIRightMin.Size = new System.Drawing.Size(98, 35);
            this.angleBoxKPIRightMin.TabIndex = 64;
            // 
            // angleBoxCasterRightMax
            // 
            this.angleBoxCasterRightMax.AutoSize = true;
            this.angleBoxCasterRightMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxCasterRightMax.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxCasterRightMax.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxCasterRightMax.Enabled = false;
            this.angleBoxCasterRightMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxCasterRightMax.Location = new System.Drawing.Point(831, 225);
            this.angleBoxCasterRightMax.Name = "angleBoxCasterRightMax";
            this.visualExtender1.SetStyleSource(this.angleBoxCasterRightMax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxCasterRightMax.Size = new System.Drawing.Size(147, 35);
            this.angleBoxCasterRightMax.TabIndex = 63;
            // 
            // angleBoxCasterRightMin
            // 
            this.angleBoxCasterRightMin.AutoSize = true;
            this.angleBoxCasterRightMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxCasterRightMin.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxCasterRightMin.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxCasterRightMin.Enabled = false;
            this.angleBoxCasterRightMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxCasterRightMin.Location = new System.Drawing.Point(660, 225);
            this.angleBoxCasterRightMin.Name = "angleBoxCasterRightMin";
            this.visualExtender1.SetStyleSource(this.angleBoxCasterRightMin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxCasterRightMin.Size = new System.Drawing.Size(98, 35);
            this.angleBoxCasterRightMin.TabIndex = 62;
            // 
            // labelMax3
            // 
            this.labelMax3.AutoSize = true;
            this.labelMax3.BackColor = System.Drawing.Color.Transparent;
            this.labelMax3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMax3.ForeColor = System.Drawing.Color.Black;
            this.labelMax3.Location = new System.Drawing.Point(827, 188);
            this.labelMax3.Name = "labelMax3";
            this.visualExtender1.SetStyleSource(this.labelMax3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.labelMax3.Size = new System.Drawing.Size(41, 20);
            this.labelMax3.TabIndex = 71;
            this.labelMax3.Text = "Max";
            // 
            // labelMin3
            // 
            this.labelMin3.AutoSize = true;
            this.labelMin3.BackColor = System.Drawing.Color.Transparent;
            this.labelMin3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMin3.ForeColor = System.Drawing.Color.Black;
            this.labelMin3.Location = new System.Drawing.Point(655, 188);
            this.labelMin3.Name = "labelMin3";
            this.visualExtender1.SetStyleSource(this.labelMin3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.labelMin3.Size = new System.Drawing.Size(37, 20);
            this.labelMin3.TabIndex = 70;
            this.labelMin3.Text = "Min";
            // 
            // labelMax2
            // 
            this.labelMax2.AutoSize = true;
            this.labelMax2.BackColor = System.Drawing.Color.Transparent;
            this.labelMax2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMax2.ForeColor = System.Drawing.Color.Black;
            this.labelMax2.Location = new System.Drawing.Point(383, 188);
            this.labelMax2.Name = "labelMax2";
            this.visualExtender1.SetStyleSource(this.labelMax2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.labelMax2.Size = new System.Drawing.Size(41, 20);
            this.labelMax2.TabIndex = 73;
            this.labelMax2.Text = "Max";
            // 
            // labelMin2
            // 
            this.labelMin2.AutoSize = true;
            this.labelMin2.BackColor = System.Drawing.Color.Transparent;
            this.labelMin2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMin2.ForeColor = System.Drawing.Color.Black;
            this.labelMin2.Location = new System.Drawing.Point(231, 188);
            this.labelMin2.Name = "labelMin2";
            this.visualExtender1.SetStyleSource(this.labelMin2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.labelMin2.Size = new System.Drawing.Size(37, 20);
            this.labelMin2.TabIndex = 72;
            this.labelMin2.Text = "Min";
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
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.GradientFill;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.GradientFill;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // angleBoxToeCenterPointMin
            // 
            this.angleBoxToeCenterPointMin.AutoSize = true;
            this.angleBoxToeCenterPointMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxToeCenterPointMin.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxToeCenterPointMin.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxToeCenterPointMin.Enabled = false;
            this.angleBoxToeCenterPointMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxToeCenterPointMin.Location = new System.Drawing.Point(235, 64);
            this.angleBoxToeCenterPointMin.Name = "angleBoxToeCenterPointMin";
            this.visualExtender1.SetStyleSource(this.angleBoxToeCenterPointMin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxToeCenterPointMin.Size = new System.Drawing.Size(98, 35);
            this.angleBoxToeCenterPointMin.TabIndex = 74;
            // 
            // angleBoxToeCenterPointMax
            // 
            this.angleBoxToeCenterPointMax.AutoSize = true;
            this.angleBoxToeCenterPointMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxToeCenterPointMax.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxToeCenterPointMax.DisplayUnit = CALVENIA.Math.AngleUnit.Degree;
            this.angleBoxToeCenterPointMax.Enabled = false;
            this.angleBoxToeCenterPointMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxToeCenterPointMax.Location = new System.Drawing.Point(386, 64);
            this.angleBoxToeCenterPointMax.Name = "angleBoxToeCenterPointMax";
            this.visualExtender1.SetStyleSource(this.angleBoxToeCenterPointMax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.angleBoxToeCenterPointMax.Size = new System.Drawing.Size(98, 35);
            this.angleBoxToeCenterPointMax.TabIndex = 75;
            // 
            // btnClose
            // 
            this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new System.Drawing.Point(832, 496);
            this.btnClose.Name = "btnClose";
            this.visualExtender1.SetStyleSource(this.btnClose, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.btnClose.Size = new System.Drawing.Size(107, 58);
            this.btnClose.TabIndex = 76;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.button1_Click);
            // 
            // labelMin1
            // 
            this.labelMin1.AutoSize = true;
            this.labelMin1.BackColor = System.Drawing.Color.Transparent;
            this.labelMin1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMin1.ForeColor = System.Drawing.Color.Black;
            this.labelMin1.Location = new System.Drawing.Point(231, 34);
            this.labelMin1.Name = "labelMin1";
            this.visualExtender1.SetStyleSource(this.labelMin1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.labelMin1.Size = new System.Drawing.Size(37, 20);
            this.labelMin1.TabIndex = 81;
            this.labelMin1.Text = "Min";
            // 
            // labelMax1
            // 
            this.labelMax1.AutoSize = true;
            this.labelMax1.BackColor = System.Drawing.Color.Transparent;
            this.labelMax1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMax1.ForeColor = System.Drawing.Color.Black;
            this.labelMax1.Location = new System.Drawing.Point(382, 34);
            this.labelMax1.Name = "labelMax1";
            this.visualExtender1.SetStyleSource(this.labelMax1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.labelMax1.Size = new System.Drawing.Size(41, 20);
            this.labelMax1.TabIndex = 82;
            this.labelMax1.Text = "Max";
            // 
            // pbTwinSteer
            // 
            this.pbTwinSteer.Image = global::CALVENIA.HomeBase.Properties.Resources.twinsteer;
            this.pbTwinSteer.Location = new System.Drawing.Point(29, 57);
            this.pbTwinSteer.Name = "pbTwinSteer";
            this.visualExtender1.SetStyleSource(this.pbTwinSteer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.pbTwinSteer.Size = new System.Drawing.Size(77, 79);
            this.pbTwinSteer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbTwinSteer.TabIndex = 83;
            this.pbTwinSteer.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = global::CALVENIA.HomeBase.Properties.Resources.Tiny_Right_Toot20;
            this.pictureBox8.Location = new System.Drawing.Point(550, 427);
            this.pictureBox8.Name = "pictureBox8";
            this.visualExtender1.SetStyleSource(this.pictureBox8, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.pictureBox8.Size = new System.Drawing.Size(100, 50);
            this.pictureBox8.TabIndex = 80;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = global::CALVENIA.HomeBase.Properties.Resources.Tiny_Right_MaxTurn;
            this.pictureBox7.Location = new System.Drawing.Point(585, 354);
            this.pictureBox7.Name = "pictureBox7";
            this.visualExtender1.SetStyleSource(this.pictureBox7, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.pictureBox7.Size = new System.Drawing.Size(65, 50);
            this.pictureBox7.TabIndex = 79;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = global::CALVENIA.HomeBase.Properties.Resources.Tiny_Right_KPI;
            this.pictureBox6.Location = new System.Drawing.Point(585, 296);
            this.pictureBox6.Name = "pictureBox6";
            this.visualExtender1.SetStyleSource(this.pictureBox6, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.pictureBox6.Size = new System.Drawing.Size(65, 50);
            this.pictureBox6.TabIndex = 78;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::CALVENIA.HomeBase.Properties.Resources.Tiny_Right_Caster;
            this.pictureBox5.Location = new System.Drawing.Point(585, 224);
            this.pictureBox5.Name = "pictureBox5";
            this.visualExtender1.SetStyleSource(this.pictureBox5, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.pictureBox5.Size = new System.Drawing.Size(65, 50);
            this.pictureBox5.TabIndex = 77;
            this.pictureBox5.TabStop = false;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = global::CALVENIA.HomeBase.Properties.Resources.Tiny_Left_Toot20;
            this.pictureBox4.Location = new System.Drawing.Point(7, 428);
            this.pictureBox4.Name = "pictureBox4";
            this.visualExtender1.SetStyleSource(this.pictureBox4, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.pictureBox4.Size = new System.Drawing.Size(99, 50);
            this.pictureBox4.TabIndex = 61;
            this.pictureBox4.TabStop = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::CALVENIA.HomeBase.Properties.Resources.Tiny_Left_MaxTurn;
            this.pictureBox3.Location = new System.Drawing.Point(43, 354);
            this.pictureBox3.Name = "pictureBox3";
            this.visualExtender1.SetStyleSource(this.pictureBox3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.pictureBox3.Size = new System.Drawing.Size(63, 50);
            this.pictureBox3.TabIndex = 59;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(43, 295);
            this.pictureBox2.Name = "pictureBox2";
            this.visualExtender1.SetStyleSource(this.pictureBox2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.pictureBox2.Size = new System.Drawing.Size(63, 50);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox2.TabIndex = 56;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(43, 224);
            this.pictureBox1.Name = "pictureBox1";
            this.visualExtender1.SetStyleSource(this.pictureBox1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.pictureBox1.Size = new System.Drawing.Size(63, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 54;
            this.pictureBox1.TabStop = false;
            // 
            // pbToeCenter
            // 
            this.pbToeCenter.Image = global::CALVENIA.HomeBase.Properties.Resources.SteeringBox;
            this.pbToeCenter.Location = new System.Drawing.Point(29, 57);
            this.pbToeCenter.Name = "pbToeCenter";
            this.visualExtender1.SetStyleSource(this.pbToeCenter, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.LAYOUT);
            this.pbToeCenter.Size = new System.Drawing.Size(47, 55);
            this.pbToeCenter.TabIndex = 84;
            this.pbToeCenter.TabStop = false;
            // 
            // FormAxelAngleDisabled
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = false;
            this.visualExtender1.SetBackground(this, background1);
            caption1.Description = CALVENIA.HomeBase.Resources.Strings.Combined_Vehicle;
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
            this.ClientSize = new System.Drawing.Size(995, 559);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.pbToeCenter);
            this.Controls.Add(this.pbTwinSteer);
            this.Controls.Add(this.labelMax1);
            this.Controls.Add(this.labelMin1);
            this.Controls.Add(this.pictureBox8);
            this.Controls.Add(this.pictureBox7);
            this.Controls.Add(this.pictureBox6);
            this.Controls.Add(this.pictureBox5);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.angleBoxToeCenterPointMax);
            this.Controls.Add(this.angleBoxToeCenterPointMin);
            this.Controls.Add(this.labelMax2);
            this.Controls.Add(this.labelMin2);
            this.Controls.Add(this.angleBoxTOOTRight20Max);
            this.Controls.Add(this.angleBoxTOOTRight20Min);
            this.Controls.Add(this.angleBoxMaxTurnRightMax);
            this.Controls.Add(this.angleBoxMaxTurnRightMin);
            this.Controls.Add(this.angleBoxKPIRightMax);
            this.Controls.Add(this.angleBoxKPIRightMin);
            this.Controls.Add(this.angleBoxCasterRightMax);
            this.Controls.Add(this.angleBoxCasterRightMin);
            this.Controls.Add(this.labelMax3);
            this.Controls.Add(this.labelMin3);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.labelTOOT);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.labelMaxTurn);
            this.Controls.Add(this.labelKPI);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.labelCaster);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.angleBoxTOOTLeft20Max);
            this.Controls.Add(this.angleBoxTOOTLeft20Min);
            this.Controls.Add(this.angleBoxMaxTurnLeftMax);
            this.Controls.Add(this.angleBoxMaxTurnLeftMin);
            this.Controls.Add(this.angleBoxKPILeftMax);
            this.Controls.Add(this.angleBoxKPILeftMin);
            this.Controls.Add(this.angleBoxCasterLeftMax);
            this.Controls.Add(this.angleBoxCasterLeftMin);
            this.Controls.Add(this.labelRightWheel);
            this.Controls.Add(this.labelLeftWheel);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelMixedToeTwin);
            this.Controls.Add(this.angleBoxTwinSteerMax);
            this.Controls.Add(this.angleBoxTwinsteerMin);
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink1);
            this.Name = "FormAxelAngleDisabled";
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign1);
            shadow2.Visible = false;
            this.visualExtender1.SetShadow(this, shadow2);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.NONE);
            this.Text = "";
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.GradientFill;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle2.TitleColor = System.Drawing.Color.White;
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(11)))), ((int)(((byte)(15)))), ((int)(((byte)(14)))));
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(244)))), ((int)(((byte)(241)))));
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.DistortedFill;
            titleStrip2.Size = 5;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Subtitle text / description";
            title1.TitleText = "Specifications";
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title1);
            this.LanguageChanged += new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(this.FormAxelAngleDisabled_LanguageChanged);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTwinSteer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbToeCenter)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private Calvenia.Windows.Forms.AngleBox angleBoxTwinsteerMin;
        private Calvenia.Windows.Forms.AngleBox angleBoxTwinSteerMax;
        private System.Windows.Forms.Label labelMixedToeTwin;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label labelLeftWheel;
        private System.Windows.Forms.Label labelRightWheel;
        private Calvenia.Windows.Forms.AngleBox angleBoxCasterLeftMax;
        private Calvenia.Windows.Forms.AngleBox angleBoxCasterLeftMin;
        private Calvenia.Windows.Forms.AngleBox angleBoxKPILeftMax;
        private Calvenia.Windows.Forms.AngleBox angleBoxKPILeftMin;
        private Calvenia.Windows.Forms.AngleBox angleBoxMaxTurnLeftMax;
        private Calvenia.Windows.Forms.AngleBox angleBoxMaxTurnLeftMin;
        private Calvenia.Windows.Forms.AngleBox angleBoxTOOTLeft20Max;
        private Calvenia.Windows.Forms.AngleBox angleBoxTOOTLeft20Min;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label labelTOOT;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label labelMaxTurn;
        private System.Windows.Forms.Label labelKPI;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label labelCaster;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Calvenia.Windows.Forms.AngleBox angleBoxTOOTRight20Max;
        private Calvenia.Windows.Forms.AngleBox angleBoxTOOTRight20Min;
        private Calvenia.Windows.Forms.AngleBox angleBoxMaxTurnRightMax;
        private Calvenia.Windows.Forms.AngleBox angleBoxMaxTurnRightMin;
        private Calvenia.Windows.Forms.AngleBox angleBoxKPIRightMax;
        private Calvenia.Windows.Forms.AngleBox angleBoxKPIRightMin;
        private Calvenia.Windows.Forms.AngleBox angleBoxCasterRightMax;
        private Calvenia.Windows.Forms.AngleBox angleBoxCasterRightMin;
        private System.Windows.Forms.Label labelMax3;
        private System.Windows.Forms.Label labelMin3;
        private System.Windows.Forms.Label labelMax2;
        private System.Windows.Forms.Label labelMin2;
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private Calvenia.Windows.Forms.AngleBox angleBoxToeCenterPointMin;
        private Calvenia.Windows.Forms.AngleBox angleBoxToeCenterPointMax;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Label labelMax1;
        private System.Windows.Forms.Label labelMin1;
        private System.Windows.Forms.PictureBox pbTwinSteer;
        private System.Windows.Forms.PictureBox pbToeCenter;

    }
}
