namespace CALVENIA.HomeBase
{
    partial class FormAxleAngles
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadowCancel = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadowOk = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAxleAngles));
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadows1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadowForm = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.pbToeCenter = new System.Windows.Forms.PictureBox();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.lblAxleNo = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.labelMax1 = new System.Windows.Forms.Label();
            this.labelMin1 = new System.Windows.Forms.Label();
            this.pbTwinSteer = new System.Windows.Forms.PictureBox();
            this.labelMax3 = new System.Windows.Forms.Label();
            this.labelMin3 = new System.Windows.Forms.Label();
            this.labelRightWheel = new System.Windows.Forms.Label();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.labelTOOT = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.labelMaxTurn = new System.Windows.Forms.Label();
            this.labelKPI = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.labelCaster = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelMax2 = new System.Windows.Forms.Label();
            this.labelMin2 = new System.Windows.Forms.Label();
            this.labelLeftWheel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.angleBoxTwinSteerMax = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxTwinsteerMin = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxToeCenterPointMax = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxToeCenterPointMin = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxTOOTRight20Max = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxTOOTRight20Min = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxMaxTurnRightMax = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxMaxTurnRightMin = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxKPIRightMax = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxKPIRightMin = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxCasterRightMax = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxCasterRightMin = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxTOOTLeft20Max = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxTOOTLeft20Min = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxMaxTurnLeftMax = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxMaxTurnLeftMin = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxKPILeftMax = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxKPILeftMin = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxCasterLeftMax = new Calvenia.Windows.Forms.AngleBox();
            this.angleBoxCasterLeftMin = new Calvenia.Windows.Forms.AngleBox();
            this.labelMixedToeTwin = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbToeCenter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTwinSteer)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // pbToeCenter
            // 
            this.pbToeCenter.BackColor = System.Drawing.Color.Transparent;
            this.pbToeCenter.Image = CALVENIA.HomeBase.Properties.Resources.SteeringBox;
            this.pbToeCenter.Location = new System.Drawing.Point(34, 79);
            this.pbToeCenter.Name = "pbToeCenter";
            this.pbToeCenter.Size = new System.Drawing.Size(47, 48);
            this.visualExtender1.SetStyleSource(this.pbToeCenter, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.pbToeCenter.TabIndex = 44;
            this.pbToeCenter.TabStop = false;
            // 
            // pictureBox9
            // 
            this.pictureBox9.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox9.Image = CALVENIA.HomeBase.Properties.Resources.Tiny_Right_Toot20;
            this.pictureBox9.Location = new System.Drawing.Point(565, 419);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(100, 50);
            this.visualExtender1.SetStyleSource(this.pictureBox9, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.pictureBox9.TabIndex = 43;
            this.pictureBox9.TabStop = false;
            // 
            // pictureBox8
            // 
            this.pictureBox8.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox8.Image = CALVENIA.HomeBase.Properties.Resources.Tiny_Right_MaxTurn;
            this.pictureBox8.Location = new System.Drawing.Point(593, 347);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(72, 50);
            this.visualExtender1.SetStyleSource(this.pictureBox8, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.pictureBox8.TabIndex = 42;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox7.Image = CALVENIA.HomeBase.Properties.Resources.Tiny_Right_KPI;
            this.pictureBox7.Location = new System.Drawing.Point(593, 287);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(72, 50);
            this.visualExtender1.SetStyleSource(this.pictureBox7, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.pictureBox7.TabIndex = 41;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox6.Image = CALVENIA.HomeBase.Properties.Resources.Tiny_Right_Caster;
            this.pictureBox6.Location = new System.Drawing.Point(593, 218);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(72, 50);
            this.visualExtender1.SetStyleSource(this.pictureBox6, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.pictureBox6.TabIndex = 40;
            this.pictureBox6.TabStop = false;
            // 
            // lblAxleNo
            // 
            this.lblAxleNo.AutoSize = true;
            this.lblAxleNo.BackColor = System.Drawing.Color.Transparent;
            this.lblAxleNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 22F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAxleNo.Location = new System.Drawing.Point(560, 78);
            this.lblAxleNo.Name = "lblAxleNo";
            this.lblAxleNo.Size = new System.Drawing.Size(123, 36);
            this.visualExtender1.SetStyleSource(this.lblAxleNo, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.lblAxleNo.TabIndex = 37;
            this.lblAxleNo.Text = "Axle no";
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(-2, 486);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1001, 2);
            this.visualExtender1.SetStyleSource(this.panel2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.panel2.TabIndex = 35;
            // 
            // btnCancel
            // 
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Location = new System.Drawing.Point(857, 500);
            this.btnCancel.Name = "btnCancel";
            shadowCancel.Visible = true;
            this.visualExtender1.SetShadow(this.btnCancel, shadowCancel);
            this.btnCancel.Size = new System.Drawing.Size(79, 53);
            this.visualExtender1.SetStyleSource(this.btnCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.Location = new System.Drawing.Point(765, 500);
            this.btnOk.Name = "btnOk";
            shadowOk.Visible = true;
            this.visualExtender1.SetShadow(this.btnOk, shadowOk);
            this.btnOk.Size = new System.Drawing.Size(79, 53);
            this.visualExtender1.SetStyleSource(this.btnOk, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.btnOk.TabIndex = 19;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // labelMax1
            // 
            this.labelMax1.AutoSize = true;
            this.labelMax1.BackColor = System.Drawing.Color.Transparent;
            this.labelMax1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMax1.ForeColor = System.Drawing.Color.Black;
            this.labelMax1.Location = new System.Drawing.Point(384, 53);
            this.labelMax1.Name = "labelMax1";
            this.labelMax1.Size = new System.Drawing.Size(41, 20);
            this.visualExtender1.SetStyleSource(this.labelMax1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.labelMax1.TabIndex = 33;
            this.labelMax1.Text = "Max";
            // 
            // labelMin1
            // 
            this.labelMin1.AutoSize = true;
            this.labelMin1.BackColor = System.Drawing.Color.Transparent;
            this.labelMin1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMin1.ForeColor = System.Drawing.Color.Black;
            this.labelMin1.Location = new System.Drawing.Point(230, 53);
            this.labelMin1.Name = "labelMin1";
            this.labelMin1.Size = new System.Drawing.Size(37, 20);
            this.visualExtender1.SetStyleSource(this.labelMin1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.labelMin1.TabIndex = 32;
            this.labelMin1.Text = "Min";
            // 
            // pbTwinSteer
            // 
            this.pbTwinSteer.BackColor = System.Drawing.Color.Transparent;
            this.pbTwinSteer.Image = CALVENIA.HomeBase.Properties.Resources.twinsteer;
            this.pbTwinSteer.Location = new System.Drawing.Point(35, 79);
            this.pbTwinSteer.Name = "pbTwinSteer";
            this.pbTwinSteer.Size = new System.Drawing.Size(78, 71);
            this.pbTwinSteer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pbTwinSteer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.pbTwinSteer.TabIndex = 31;
            this.pbTwinSteer.TabStop = false;
            this.pbTwinSteer.Visible = false;
            // 
            // labelMax3
            // 
            this.labelMax3.AutoSize = true;
            this.labelMax3.BackColor = System.Drawing.Color.Transparent;
            this.labelMax3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMax3.ForeColor = System.Drawing.Color.Black;
            this.labelMax3.Location = new System.Drawing.Point(838, 188);
            this.labelMax3.Name = "labelMax3";
            this.labelMax3.Size = new System.Drawing.Size(41, 20);
            this.visualExtender1.SetStyleSource(this.labelMax3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.labelMax3.TabIndex = 21;
            this.labelMax3.Text = "Max";
            // 
            // labelMin3
            // 
            this.labelMin3.AutoSize = true;
            this.labelMin3.BackColor = System.Drawing.Color.Transparent;
            this.labelMin3.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMin3.ForeColor = System.Drawing.Color.Black;
            this.labelMin3.Location = new System.Drawing.Point(666, 188);
            this.labelMin3.Name = "labelMin3";
            this.labelMin3.Size = new System.Drawing.Size(37, 20);
            this.visualExtender1.SetStyleSource(this.labelMin3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.labelMin3.TabIndex = 20;
            this.labelMin3.Text = "Min";
            // 
            // labelRightWheel
            // 
            this.labelRightWheel.AutoSize = true;
            this.labelRightWheel.BackColor = System.Drawing.Color.Transparent;
            this.labelRightWheel.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRightWheel.ForeColor = System.Drawing.Color.Black;
            this.labelRightWheel.Location = new System.Drawing.Point(665, 162);
            this.labelRightWheel.Name = "labelRightWheel";
            this.labelRightWheel.Size = new System.Drawing.Size(131, 26);
            this.visualExtender1.SetStyleSource(this.labelRightWheel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.labelRightWheel.TabIndex = 19;
            this.labelRightWheel.Text = "Right Wheel";
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox4.Image = CALVENIA.HomeBase.Properties.Resources.Tiny_Left_Toot20;
            this.pictureBox4.Location = new System.Drawing.Point(13, 419);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(100, 50);
            this.visualExtender1.SetStyleSource(this.pictureBox4, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.pictureBox4.TabIndex = 18;
            this.pictureBox4.TabStop = false;
            // 
            // labelTOOT
            // 
            this.labelTOOT.BackColor = System.Drawing.Color.Transparent;
            this.labelTOOT.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTOOT.Location = new System.Drawing.Point(115, 427);
            this.labelTOOT.Name = "labelTOOT";
            this.labelTOOT.Size = new System.Drawing.Size(114, 23);
            this.visualExtender1.SetStyleSource(this.labelTOOT, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.labelTOOT.TabIndex = 17;
            this.labelTOOT.Text = "TOOT";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = CALVENIA.HomeBase.Properties.Resources.Tiny_Left_MaxTurn;
            this.pictureBox3.Location = new System.Drawing.Point(46, 347);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(62, 50);
            this.visualExtender1.SetStyleSource(this.pictureBox3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.pictureBox3.TabIndex = 16;
            this.pictureBox3.TabStop = false;
            // 
            // labelMaxTurn
            // 
            this.labelMaxTurn.BackColor = System.Drawing.Color.Transparent;
            this.labelMaxTurn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMaxTurn.Location = new System.Drawing.Point(115, 357);
            this.labelMaxTurn.Name = "labelMaxTurn";
            this.labelMaxTurn.Size = new System.Drawing.Size(114, 24);
            this.visualExtender1.SetStyleSource(this.labelMaxTurn, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.labelMaxTurn.TabIndex = 15;
            this.labelMaxTurn.Text = "Max turn";
            // 
            // labelKPI
            // 
            this.labelKPI.BackColor = System.Drawing.Color.Transparent;
            this.labelKPI.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelKPI.Location = new System.Drawing.Point(115, 287);
            this.labelKPI.Name = "labelKPI";
            this.labelKPI.Size = new System.Drawing.Size(114, 26);
            this.visualExtender1.SetStyleSource(this.labelKPI, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.labelKPI.TabIndex = 14;
            this.labelKPI.Text = "KPI";
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(46, 289);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(63, 50);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.visualExtender1.SetStyleSource(this.pictureBox2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.pictureBox2.TabIndex = 13;
            this.pictureBox2.TabStop = false;
            // 
            // labelCaster
            // 
            this.labelCaster.BackColor = System.Drawing.Color.Transparent;
            this.labelCaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCaster.Location = new System.Drawing.Point(115, 218);
            this.labelCaster.Name = "labelCaster";
            this.labelCaster.Size = new System.Drawing.Size(114, 24);
            this.visualExtender1.SetStyleSource(this.labelCaster, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.labelCaster.TabIndex = 12;
            this.labelCaster.Text = "Caster";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(46, 218);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(63, 50);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.visualExtender1.SetStyleSource(this.pictureBox1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.pictureBox1.TabIndex = 11;
            this.pictureBox1.TabStop = false;
            // 
            // labelMax2
            // 
            this.labelMax2.AutoSize = true;
            this.labelMax2.BackColor = System.Drawing.Color.Transparent;
            this.labelMax2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMax2.ForeColor = System.Drawing.Color.Black;
            this.labelMax2.Location = new System.Drawing.Point(382, 189);
            this.labelMax2.Name = "labelMax2";
            this.labelMax2.Size = new System.Drawing.Size(41, 20);
            this.visualExtender1.SetStyleSource(this.labelMax2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.labelMax2.TabIndex = 10;
            this.labelMax2.Text = "Max";
            // 
            // labelMin2
            // 
            this.labelMin2.AutoSize = true;
            this.labelMin2.BackColor = System.Drawing.Color.Transparent;
            this.labelMin2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMin2.ForeColor = System.Drawing.Color.Black;
            this.labelMin2.Location = new System.Drawing.Point(230, 188);
            this.labelMin2.Name = "labelMin2";
            this.labelMin2.Size = new System.Drawing.Size(37, 20);
            this.visualExtender1.SetStyleSource(this.labelMin2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.labelMin2.TabIndex = 9;
            this.labelMin2.Text = "Min";
            // 
            // labelLeftWheel
            // 
            this.labelLeftWheel.AutoSize = true;
            this.labelLeftWheel.BackColor = System.Drawing.Color.Transparent;
            this.labelLeftWheel.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLeftWheel.ForeColor = System.Drawing.Color.Black;
            this.labelLeftWheel.Location = new System.Drawing.Point(229, 162);
            this.labelLeftWheel.Name = "labelLeftWheel";
            this.labelLeftWheel.Size = new System.Drawing.Size(116, 26);
            this.visualExtender1.SetStyleSource(this.labelLeftWheel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.labelLeftWheel.TabIndex = 8;
            this.labelLeftWheel.Text = "Left Wheel";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panel1.Location = new System.Drawing.Point(-2, 156);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1001, 2);
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.panel1.TabIndex = 34;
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
            shadows1.Visible = true;
            this.visualExtender1.Shadows = shadows1;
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
            // angleBoxTwinSteerMax
            // 
            this.angleBoxTwinSteerMax.AutoSize = true;
            this.angleBoxTwinSteerMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxTwinSteerMax.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxTwinSteerMax.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxTwinSteerMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxTwinSteerMax.Location = new System.Drawing.Point(389, 79);
            this.angleBoxTwinSteerMax.Name = "angleBoxTwinSteerMax";
            this.angleBoxTwinSteerMax.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxTwinSteerMax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxTwinSteerMax.TabIndex = 39;
            this.angleBoxTwinSteerMax.Visible = false;
            // 
            // angleBoxTwinsteerMin
            // 
            this.angleBoxTwinsteerMin.AutoSize = true;
            this.angleBoxTwinsteerMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxTwinsteerMin.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxTwinsteerMin.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxTwinsteerMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxTwinsteerMin.Location = new System.Drawing.Point(235, 79);
            this.angleBoxTwinsteerMin.Name = "angleBoxTwinsteerMin";
            this.angleBoxTwinsteerMin.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxTwinsteerMin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxTwinsteerMin.TabIndex = 38;
            this.angleBoxTwinsteerMin.Visible = false;
            // 
            // angleBoxToeCenterPointMax
            // 
            this.angleBoxToeCenterPointMax.AutoSize = true;
            this.angleBoxToeCenterPointMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxToeCenterPointMax.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxToeCenterPointMax.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxToeCenterPointMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxToeCenterPointMax.Location = new System.Drawing.Point(389, 79);
            this.angleBoxToeCenterPointMax.Name = "angleBoxToeCenterPointMax";
            this.angleBoxToeCenterPointMax.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxToeCenterPointMax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxToeCenterPointMax.TabIndex = 2;
            // 
            // angleBoxToeCenterPointMin
            // 
            this.angleBoxToeCenterPointMin.AutoSize = true;
            this.angleBoxToeCenterPointMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxToeCenterPointMin.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxToeCenterPointMin.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxToeCenterPointMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxToeCenterPointMin.Location = new System.Drawing.Point(235, 79);
            this.angleBoxToeCenterPointMin.Name = "angleBoxToeCenterPointMin";
            this.angleBoxToeCenterPointMin.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxToeCenterPointMin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxToeCenterPointMin.TabIndex = 1;
            // 
            // angleBoxTOOTRight20Max
            // 
            this.angleBoxTOOTRight20Max.AutoSize = true;
            this.angleBoxTOOTRight20Max.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxTOOTRight20Max.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxTOOTRight20Max.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxTOOTRight20Max.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxTOOTRight20Max.Location = new System.Drawing.Point(843, 427);
            this.angleBoxTOOTRight20Max.Name = "angleBoxTOOTRight20Max";
            this.angleBoxTOOTRight20Max.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxTOOTRight20Max, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxTOOTRight20Max.TabIndex = 18;
            // 
            // angleBoxTOOTRight20Min
            // 
            this.angleBoxTOOTRight20Min.AutoSize = true;
            this.angleBoxTOOTRight20Min.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxTOOTRight20Min.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxTOOTRight20Min.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxTOOTRight20Min.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxTOOTRight20Min.Location = new System.Drawing.Point(671, 427);
            this.angleBoxTOOTRight20Min.Name = "angleBoxTOOTRight20Min";
            this.angleBoxTOOTRight20Min.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxTOOTRight20Min, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxTOOTRight20Min.TabIndex = 17;
            // 
            // angleBoxMaxTurnRightMax
            // 
            this.angleBoxMaxTurnRightMax.AutoSize = true;
            this.angleBoxMaxTurnRightMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxMaxTurnRightMax.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxMaxTurnRightMax.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxMaxTurnRightMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxMaxTurnRightMax.Location = new System.Drawing.Point(843, 357);
            this.angleBoxMaxTurnRightMax.Name = "angleBoxMaxTurnRightMax";
            this.angleBoxMaxTurnRightMax.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxMaxTurnRightMax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxMaxTurnRightMax.TabIndex = 14;
            // 
            // angleBoxMaxTurnRightMin
            // 
            this.angleBoxMaxTurnRightMin.AutoSize = true;
            this.angleBoxMaxTurnRightMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxMaxTurnRightMin.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxMaxTurnRightMin.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxMaxTurnRightMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxMaxTurnRightMin.Location = new System.Drawing.Point(671, 358);
            this.angleBoxMaxTurnRightMin.Name = "angleBoxMaxTurnRightMin";
            this.angleBoxMaxTurnRightMin.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxMaxTurnRightMin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxMaxTurnRightMin.TabIndex = 13;
            // 
            // angleBoxKPIRightMax
            // 
            this.angleBoxKPIRightMax.AutoSize = true;
            this.angleBoxKPIRightMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxKPIRightMax.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxKPIRightMax.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxKPIRightMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxKPIRightMax.Location = new System.Drawing.Point(843, 287);
            this.angleBoxKPIRightMax.Name = "angleBoxKPIRightMax";
            this.angleBoxKPIRightMax.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxKPIRightMax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxKPIRightMax.TabIndex = 10;
            // 
            // angleBoxKPIRightMin
            // 
            this.angleBoxKPIRightMin.AutoSize = true;
            this.angleBoxKPIRightMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxKPIRightMin.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxKPIRightMin.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxKPIRightMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxKPIRightMin.Location = new System.Drawing.Point(671, 287);
            this.angleBoxKPIRightMin.Name = "angleBoxKPIRightMin";
            this.angleBoxKPIRightMin.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxKPIRightMin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxKPIRightMin.TabIndex = 9;
            // 
            // angleBoxCasterRightMax
            // 
            this.angleBoxCasterRightMax.AutoSize = true;
            this.angleBoxCasterRightMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxCasterRightMax.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxCasterRightMax.DisplayUnit = CALVENIA.Math.AngleUnit.DegreesMinutes;
            this.angleBoxCasterRightMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxCasterRightMax.Location = new System.Drawing.Point(843, 218);
            this.angleBoxCasterRightMax.Name = "angleBoxCasterRightMax";
            this.angleBoxCasterRightMax.Size = new System.Drawing.Size(147, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxCasterRightMax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxCasterRightMax.TabIndex = 6;
            // 
            // angleBoxCasterRightMin
            // 
            this.angleBoxCasterRightMin.AutoSize = true;
            this.angleBoxCasterRightMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxCasterRightMin.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxCasterRightMin.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxCasterRightMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxCasterRightMin.Location = new System.Drawing.Point(671, 218);
            this.angleBoxCasterRightMin.Name = "angleBoxCasterRightMin";
            this.angleBoxCasterRightMin.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxCasterRightMin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxCasterRightMin.TabIndex = 5;
            // 
            // angleBoxTOOTLeft20Max
            // 
            this.angleBoxTOOTLeft20Max.AutoSize = true;
            this.angleBoxTOOTLeft20Max.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxTOOTLeft20Max.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxTOOTLeft20Max.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxTOOTLeft20Max.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxTOOTLeft20Max.Location = new System.Drawing.Point(387, 427);
            this.angleBoxTOOTLeft20Max.Name = "angleBoxTOOTLeft20Max";
            this.angleBoxTOOTLeft20Max.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxTOOTLeft20Max, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxTOOTLeft20Max.TabIndex = 16;
            // 
            // angleBoxTOOTLeft20Min
            // 
            this.angleBoxTOOTLeft20Min.AutoSize = true;
            this.angleBoxTOOTLeft20Min.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxTOOTLeft20Min.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxTOOTLeft20Min.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxTOOTLeft20Min.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxTOOTLeft20Min.Location = new System.Drawing.Point(235, 427);
            this.angleBoxTOOTLeft20Min.Name = "angleBoxTOOTLeft20Min";
            this.angleBoxTOOTLeft20Min.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxTOOTLeft20Min, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxTOOTLeft20Min.TabIndex = 15;
            // 
            // angleBoxMaxTurnLeftMax
            // 
            this.angleBoxMaxTurnLeftMax.AutoSize = true;
            this.angleBoxMaxTurnLeftMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxMaxTurnLeftMax.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxMaxTurnLeftMax.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxMaxTurnLeftMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxMaxTurnLeftMax.Location = new System.Drawing.Point(387, 357);
            this.angleBoxMaxTurnLeftMax.Name = "angleBoxMaxTurnLeftMax";
            this.angleBoxMaxTurnLeftMax.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxMaxTurnLeftMax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxMaxTurnLeftMax.TabIndex = 12;
            // 
            // angleBoxMaxTurnLeftMin
            // 
            this.angleBoxMaxTurnLeftMin.AutoSize = true;
            this.angleBoxMaxTurnLeftMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxMaxTurnLeftMin.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxMaxTurnLeftMin.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxMaxTurnLeftMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxMaxTurnLeftMin.Location = new System.Drawing.Point(235, 358);
            this.angleBoxMaxTurnLeftMin.Name = "angleBoxMaxTurnLeftMin";
            this.angleBoxMaxTurnLeftMin.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxMaxTurnLeftMin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxMaxTurnLeftMin.TabIndex = 11;
            // 
            // angleBoxKPILeftMax
            // 
            this.angleBoxKPILeftMax.AutoSize = true;
            this.angleBoxKPILeftMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxKPILeftMax.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxKPILeftMax.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxKPILeftMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxKPILeftMax.Location = new System.Drawing.Point(387, 287);
            this.angleBoxKPILeftMax.Name = "angleBoxKPILeftMax";
            this.angleBoxKPILeftMax.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxKPILeftMax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxKPILeftMax.TabIndex = 8;
            // 
            // angleBoxKPILeftMin
            // 
            this.angleBoxKPILeftMin.AutoSize = true;
            this.angleBoxKPILeftMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxKPILeftMin.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxKPILeftMin.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxKPILeftMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxKPILeftMin.Location = new System.Drawing.Point(235, 287);
            this.angleBoxKPILeftMin.Name = "angleBoxKPILeftMin";
            this.angleBoxKPILeftMin.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxKPILeftMin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxKPILeftMin.TabIndex = 7;
            // 
            // angleBoxCasterLeftMax
            // 
            this.angleBoxCasterLeftMax.AutoSize = true;
            this.angleBoxCasterLeftMax.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxCasterLeftMax.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxCasterLeftMax.DisplayUnit = CALVENIA.Math.AngleUnit.DegreesMinutes;
            this.angleBoxCasterLeftMax.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxCasterLeftMax.Location = new System.Drawing.Point(387, 218);
            this.angleBoxCasterLeftMax.Name = "angleBoxCasterLeftMax";
            this.angleBoxCasterLeftMax.Size = new System.Drawing.Size(147, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxCasterLeftMax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxCasterLeftMax.TabIndex = 4;
            // 
            // angleBoxCasterLeftMin
            // 
            this.angleBoxCasterLeftMin.AutoSize = true;
            this.angleBoxCasterLeftMin.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.angleBoxCasterLeftMin.BackColor = System.Drawing.Color.Transparent;
            this.angleBoxCasterLeftMin.DisplayUnit = CALVENIA.Math.AngleUnit.Degrees;
            this.angleBoxCasterLeftMin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.angleBoxCasterLeftMin.Location = new System.Drawing.Point(235, 218);
            this.angleBoxCasterLeftMin.Name = "angleBoxCasterLeftMin";
            this.angleBoxCasterLeftMin.Size = new System.Drawing.Size(98, 35);
            this.visualExtender1.SetStyleSource(this.angleBoxCasterLeftMin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.angleBoxCasterLeftMin.TabIndex = 3;
            // 
            // labelMixedToeTwin
            // 
            this.labelMixedToeTwin.BackColor = System.Drawing.Color.Transparent;
            this.labelMixedToeTwin.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMixedToeTwin.Location = new System.Drawing.Point(31, 56);
            this.labelMixedToeTwin.Name = "labelMixedToeTwin";
            this.labelMixedToeTwin.Size = new System.Drawing.Size(193, 20);
            this.visualExtender1.SetStyleSource(this.labelMixedToeTwin, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.labelMixedToeTwin.TabIndex = 45;
            this.labelMixedToeTwin.Text = "Twinsteer";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.Control;
            this.panel3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panel3.Location = new System.Drawing.Point(548, 156);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(2, 330);
            this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent);
            this.panel3.TabIndex = 35;
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
            // 
            // FormAxleAngles
            // 
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = true;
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
            this.ClientSize = new System.Drawing.Size(994, 559);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.labelMixedToeTwin);
            this.Controls.Add(this.pbToeCenter);
            this.Controls.Add(this.pictureBox9);
            this.Controls.Add(this.pictureBox8);
            this.Controls.Add(this.pictureBox7);
            this.Controls.Add(this.pictureBox6);
            this.Controls.Add(this.angleBoxTwinSteerMax);
            this.Controls.Add(this.angleBoxTwinsteerMin);
            this.Controls.Add(this.lblAxleNo);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.angleBoxToeCenterPointMax);
            this.Controls.Add(this.angleBoxToeCenterPointMin);
            this.Controls.Add(this.labelMax1);
            this.Controls.Add(this.labelMin1);
            this.Controls.Add(this.pbTwinSteer);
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
            this.Controls.Add(this.labelRightWheel);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.labelTOOT);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.labelMaxTurn);
            this.Controls.Add(this.labelKPI);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.labelCaster);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labelMax2);
            this.Controls.Add(this.labelMin2);
            this.Controls.Add(this.labelLeftWheel);
            this.Controls.Add(this.angleBoxTOOTLeft20Max);
            this.Controls.Add(this.angleBoxTOOTLeft20Min);
            this.Controls.Add(this.angleBoxMaxTurnLeftMax);
            this.Controls.Add(this.angleBoxMaxTurnLeftMin);
            this.Controls.Add(this.angleBoxKPILeftMax);
            this.Controls.Add(this.angleBoxKPILeftMin);
            this.Controls.Add(this.angleBoxCasterLeftMax);
            this.Controls.Add(this.angleBoxCasterLeftMin);
            this.Controls.Add(this.panel1);
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink1);
            this.Name = "FormAxleAngles";
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign1);
            shadowForm.Visible = false;
            this.visualExtender1.SetShadow(this, shadowForm);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Extender);
            this.Text = "";
            title1.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle2.TitleColor = System.Drawing.Color.White;
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Right;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(255)))), ((int)(((byte)(248)))));
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
            titleStrip2.Size = 2;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Enter specifications";
            title1.TitleText = "Specifications";
            title1.VisibleSubtitle = true;
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title1);
            this.Load += new System.EventHandler(this.FormAxleAngles_Load);
            this.LanguageChanged += new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(this.FormAxleAngles_LanguageChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pbToeCenter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbTwinSteer)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private Calvenia.Windows.Forms.AngleBox angleBoxCasterLeftMin;
        private System.Windows.Forms.Label labelLeftWheel;
        private Calvenia.Windows.Forms.AngleBox angleBoxTOOTLeft20Max;
        private Calvenia.Windows.Forms.AngleBox angleBoxTOOTLeft20Min;
        private Calvenia.Windows.Forms.AngleBox angleBoxMaxTurnLeftMax;
        private Calvenia.Windows.Forms.AngleBox angleBoxMaxTurnLeftMin;
        private Calvenia.Windows.Forms.AngleBox angleBoxKPILeftMax;
        private Calvenia.Windows.Forms.AngleBox angleBoxKPILeftMin;
        private Calvenia.Windows.Forms.AngleBox angleBoxCasterLeftMax;
        private System.Windows.Forms.Label labelMax2;
        private System.Windows.Forms.Label labelMin2;
        private System.Windows.Forms.Label labelCaster;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelKPI;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label labelMaxTurn;
        private System.Windows.Forms.Label labelTOOT;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Label labelRightWheel;
        private System.Windows.Forms.Label labelMax3;
        private System.Windows.Forms.Label labelMin3;
        private Calvenia.Windows.Forms.AngleBox angleBoxCasterRightMin;
        private Calvenia.Windows.Forms.AngleBox angleBoxCasterRightMax;
        private Calvenia.Windows.Forms.AngleBox angleBoxTOOTRight20Max;
        private Calvenia.Windows.Forms.AngleBox angleBoxTOOTRight20Min;
        private Calvenia.Windows.Forms.AngleBox angleBoxMaxTurnRightMax;
        private Calvenia.Windows.Forms.AngleBox angleBoxMaxTurnRightMin;
        private Calvenia.Windows.Forms.AngleBox angleBoxKPIRightMax;
        private Calvenia.Windows.Forms.AngleBox angleBoxKPIRightMin;
        private Calvenia.Windows.Forms.AngleBox angleBoxToeCenterPointMin;
        private System.Windows.Forms.Label labelMax1;
        private System.Windows.Forms.Label labelMin1;
        private System.Windows.Forms.PictureBox pbTwinSteer;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private Calvenia.Windows.Forms.AngleBox angleBoxToeCenterPointMax;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblAxleNo;
        private Calvenia.Windows.Forms.AngleBox angleBoxTwinSteerMax;
        private Calvenia.Windows.Forms.AngleBox angleBoxTwinsteerMin;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.PictureBox pbToeCenter;
        private System.Windows.Forms.Label labelMixedToeTwin;
        private System.Windows.Forms.Panel panel3;
    }
}
