namespace CALVENIA.LaserAM
{
    partial class LaserAMMeasure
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
            this.panelMeasure = new System.Windows.Forms.Panel();
            this.pictureBox_SmallFrontRight = new System.Windows.Forms.PictureBox();
            this.pictureBox_SmallRearRight = new System.Windows.Forms.PictureBox();
            this.pictureBox_BigRearRight = new System.Windows.Forms.PictureBox();
            this.pictureBox_SmallRearLeft = new System.Windows.Forms.PictureBox();
            this.pictureBox_BigRearLeft = new System.Windows.Forms.PictureBox();
            this.pictureBox_SmallFrontLeft = new System.Windows.Forms.PictureBox();
            this.pictureBox_BigFrontLeft = new System.Windows.Forms.PictureBox();
            this.pictureBox_BigFrontRight = new System.Windows.Forms.PictureBox();
            this.numericUpDownFrontLeft = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownFrontRight = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRearLeft = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRearRight = new System.Windows.Forms.NumericUpDown();
            this.label_HeadTotalToe = new System.Windows.Forms.Label();
            this.label_Left_Toe = new System.Windows.Forms.Label();
            this.label_Head_OutOfSquare = new System.Windows.Forms.Label();
            this.label_OutOfSquare = new System.Windows.Forms.Label();
            this.label_Rigth_Toe = new System.Windows.Forms.Label();
            this.label_Total_Toe = new System.Windows.Forms.Label();
            this.pictureBoxMainAxle = new System.Windows.Forms.PictureBox();
            this.panelMeasure.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SmallFrontRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SmallRearRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BigRearRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SmallRearLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BigRearLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SmallFrontLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BigFrontLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BigFrontRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrontLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrontRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRearLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRearRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainAxle)).BeginInit();
            this.SuspendLayout();
            // 
            // panelMeasure
            // 
            this.panelMeasure.BackColor = System.Drawing.Color.White;
            this.panelMeasure.Controls.Add(this.pictureBox_SmallFrontRight);
            this.panelMeasure.Controls.Add(this.pictureBox_SmallRearRight);
            this.panelMeasure.Controls.Add(this.pictureBox_BigRearRight);
            this.panelMeasure.Controls.Add(this.pictureBox_SmallRearLeft);
            this.panelMeasure.Controls.Add(this.pictureBox_BigRearLeft);
            this.panelMeasure.Controls.Add(this.pictureBox_SmallFrontLeft);
            this.panelMeasure.Controls.Add(this.pictureBox_BigFrontLeft);
            this.panelMeasure.Controls.Add(this.pictureBox_BigFrontRight);
            this.panelMeasure.Controls.Add(this.numericUpDownFrontLeft);
            this.panelMeasure.Controls.Add(this.numericUpDownFrontRight);
            this.panelMeasure.Controls.Add(this.numericUpDownRearLeft);
            this.panelMeasure.Controls.Add(this.numericUpDownRearRight);
            this.panelMeasure.Controls.Add(this.label_HeadTotalToe);
            this.panelMeasure.Controls.Add(this.label_Left_Toe);
            this.panelMeasure.Controls.Add(this.label_Head_OutOfSquare);
            this.panelMeasure.Controls.Add(this.label_OutOfSquare);
            this.panelMeasure.Controls.Add(this.label_Rigth_Toe);
            this.panelMeasure.Controls.Add(this.label_Total_Toe);
            this.panelMeasure.Controls.Add(this.pictureBoxMainAxle);
            this.panelMeasure.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMeasure.Location = new System.Drawing.Point(0, 0);
            this.panelMeasure.Name = "panelMeasure";
            this.panelMeasure.Size = new System.Drawing.Size(800, 500);
            this.panelMeasure.TabIndex = 91;
            this.panelMeasure.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // pictureBox_SmallFrontRight
            // 
            this.pictureBox_SmallFrontRight.BackColor = System.Drawing.Color.Red;
            this.pictureBox_SmallFrontRight.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RR_LF_Small;
            this.pictureBox_SmallFrontRight.Location = new System.Drawing.Point(481, 3);
            this.pictureBox_SmallFrontRight.Name = "pictureBox_SmallFrontRight";
            this.pictureBox_SmallFrontRight.Size = new System.Drawing.Size(192, 45);
            this.pictureBox_SmallFrontRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_SmallFrontRight.TabIndex = 47;
            this.pictureBox_SmallFrontRight.TabStop = false;
            this.pictureBox_SmallFrontRight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_SmallFrontRight_MouseClick);
            this.pictureBox_SmallFrontRight.MouseEnter += new System.EventHandler(this.pictureBox_SmallFrontRight_MouseEnter);
            this.pictureBox_SmallFrontRight.MouseLeave += new System.EventHandler(this.pictureBox_SmallFrontRight_MouseLeave);
            // 
            // pictureBox_SmallRearRight
            // 
            this.pictureBox_SmallRearRight.BackColor = System.Drawing.Color.Red;
            this.pictureBox_SmallRearRight.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RR_LF_Small;
            this.pictureBox_SmallRearRight.Location = new System.Drawing.Point(481, 449);
            this.pictureBox_SmallRearRight.Name = "pictureBox_SmallRearRight";
            this.pictureBox_SmallRearRight.Size = new System.Drawing.Size(192, 45);
            this.pictureBox_SmallRearRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_SmallRearRight.TabIndex = 78;
            this.pictureBox_SmallRearRight.TabStop = false;
            this.pictureBox_SmallRearRight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_SmallRearRight_MouseClick);
            this.pictureBox_SmallRearRight.MouseEnter += new System.EventHandler(this.pictureBox_SmallRearRight_MouseEnter);
            this.pictureBox_SmallRearRight.MouseLeave += new System.EventHandler(this.pictureBox_SmallRearRight_MouseLeave);
            // 
            // pictureBox_BigRearRight
            // 
            this.pictureBox_BigRearRight.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_BigRearRight.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RR_LF;
            this.pictureBox_BigRearRight.Location = new System.Drawing.Point(481, 448);
            this.pictureBox_BigRearRight.Name = "pictureBox_BigRearRight";
            this.pictureBox_BigRearRight.Size = new System.Drawing.Size(193, 44);
            this.pictureBox_BigRearRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_BigRearRight.TabIndex = 53;
            this.pictureBox_BigRearRight.TabStop = false;
            this.pictureBox_BigRearRight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_BigRearRight_MouseClick);
            this.pictureBox_BigRearRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_BigRearRight_MouseDown);
            this.pictureBox_BigRearRight.MouseEnter += new System.EventHandler(this.pictureBox_BigRearRight_MouseEnter);
            this.pictureBox_BigRearRight.MouseLeave += new System.EventHandler(this.pictureBox_BigRearRight_MouseLeave);
            this.pictureBox_BigRearRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_BigRearRight_MouseMove);
            this.pictureBox_BigRearRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_BigRearRight_MouseUp);
            // 
            // pictureBox_SmallRearLeft
            // 
            this.pictureBox_SmallRearLeft.BackColor = System.Drawing.Color.Red;
            this.pictureBox_SmallRearLeft.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR_Small;
            this.pictureBox_SmallRearLeft.Location = new System.Drawing.Point(128, 449);
            this.pictureBox_SmallRearLeft.Name = "pictureBox_SmallRearLeft";
            this.pictureBox_SmallRearLeft.Size = new System.Drawing.Size(192, 45);
            this.pictureBox_SmallRearLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_SmallRearLeft.TabIndex = 52;
            this.pictureBox_SmallRearLeft.TabStop = false;
            this.pictureBox_SmallRearLeft.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_SmallRearLeft_MouseClick);
            this.pictureBox_SmallRearLeft.MouseEnter += new System.EventHandler(this.pictureBox_SmallRearLeft_MouseEnter);
            this.pictureBox_SmallRearLeft.MouseLeave += new System.EventHandler(this.pictureBox_SmallRearLeft_MouseLeave);
            // 
            // pictureBox_BigRearLeft
            // 
            this.pictureBox_BigRearLeft.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR;
            this.pictureBox_BigRearLeft.Location = new System.Drawing.Point(128, 449);
            this.pictureBox_BigRearLeft.Name = "pictureBox_BigRearLeft";
            this.pictureBox_BigRearLeft.Size = new System.Drawing.Size(192, 45);
            this.pictureBox_BigRearLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_BigRearLeft.TabIndex = 77;
            this.pictureBox_BigRearLeft.TabStop = false;
            this.pictureBox_BigRearLeft.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_BigRearLeft_MouseClick);
            this.pictureBox_BigRearLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_BigRearLeft_MouseDown);
            this.pictureBox_BigRearLeft.MouseEnter += new System.EventHandler(this.pictureBox_BigRearLeft_MouseEnter);
            this.pictureBox_BigRearLeft.MouseLeave += new System.EventHandler(this.pictureBox_BigRearLeft_MouseLeave);
            this.pictureBox_BigRearLeft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_BigRearLeft_MouseMove);
            this.pictureBox_BigRearLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_BigRearLeft_MouseUp);
            // 
            // pictureBox_SmallFrontLeft
            // 
            this.pictureBox_SmallFrontLeft.BackColor = System.Drawing.Color.Red;
            this.pictureBox_SmallFrontLeft.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR_Small;
            this.pictureBox_SmallFrontLeft.Location = new System.Drawing.Point(128, 3);
            this.pictureBox_SmallFrontLeft.Name = "pictureBox_SmallFrontLeft";
            this.pictureBox_SmallFrontLeft.Size = new System.Drawing.Size(192, 45);
            this.pictureBox_SmallFrontLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_SmallFrontLeft.TabIndex = 51;
            this.pictureBox_SmallFrontLeft.TabStop = false;
            this.pictureBox_SmallFrontLeft.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_SmallFrontLeft_MouseClick);
            this.pictureBox_SmallFrontLeft.MouseEnter += new System.EventHandler(this.pictureBox_SmallFrontLeft_MouseEnter);
            this.pictureBox_SmallFrontLeft.MouseLeave += new System.EventHandler(this.pictureBox_SmallFrontLeft_MouseLeave);
            // 
            // pictureBox_BigFrontLeft
            // 
            this.pictureBox_BigFrontLeft.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR;
            this.pictureBox_BigFrontLeft.Location = new System.Drawing.Point(129, 3);
            this.pictureBox_BigFrontLeft.Name = "pictureBox_BigFrontLeft";
            this.pictureBox_BigFrontLeft.Size = new System.Drawing.Size(192, 45);
            this.pictureBox_BigFrontLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_BigFrontLeft.TabIndex = 50;
            this.pictureBox_BigFrontLeft.TabStop = false;
            this.pictureBox_BigFrontLeft.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_BigFrontLeft_MouseClick);
            this.pictureBox_BigFrontLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_BigFrontLeft_MouseDown);
            this.pictureBox_BigFrontLeft.MouseEnter += new System.EventHandler(this.pictureBox_BigFrontLeft_MouseEnter);
            this.pictureBox_BigFrontLeft.MouseLeave += new System.EventHandler(this.pictureBox_BigFrontLeft_MouseLeave);
            this.pictureBox_BigFrontLeft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_BigFrontLeft_MouseMove);
            this.pictureBox_BigFrontLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_BigFrontLeft_MouseUp);
            // 
            // pictureBox_BigFrontRight
            // 
            this.pictureBox_BigFrontRight.BackColor = System.Drawing.Color.Red;
            this.pictureBox_BigFrontRight.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RR_LF;
            this.pictureBox_BigFrontRight.Location = new System.Drawing.Point(480, 3);
            this.pictureBox_BigFrontRight.Name = "pictureBox_BigFrontRight";
            this.pictureBox_BigFrontRight.Size = new System.Drawing.Size(192, 45);
            this.pictureBox_BigFrontRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox_BigFrontRight.TabIndex = 54;
            this.pictureBox_BigFrontRight.TabStop = false;
            this.pictureBox_BigFrontRight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBox_BigFrontRight_MouseClick);
            this.pictureBox_BigFrontRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_BigFrontRight_MouseDown);
            this.pictureBox_BigFrontRight.MouseEnter += new System.EventHandler(this.pictureBox_BigFrontRight_MouseEnter);
            this.pictureBox_BigFrontRight.MouseLeave += new System.EventHandler(this.pictureBox_BigFrontRight_MouseLeave);
            this.pictureBox_BigFrontRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_BigFrontRight_MouseMove);
            this.pictureBox_BigFrontRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_BigFrontRight_MouseUp);
            // 
            // numericUpDownFrontLeft
            // 
            this.numericUpDownFrontLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 40.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownFrontLeft.ForeColor = System.Drawing.Color.Red;
            this.numericUpDownFrontLeft.Location = new System.Drawing.Point(8, 3);
            this.numericUpDownFrontLeft.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numericUpDownFrontLeft.Name = "numericUpDownFrontLeft";
            this.numericUpDownFrontLeft.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.numericUpDownFrontLeft.Size = new System.Drawing.Size(119, 69);
            this.numericUpDownFrontLeft.TabIndex = 55;
            this.numericUpDownFrontLeft.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.numericUpDownFrontLeft.ValueChanged += new System.EventHandler(this.numericUpDownFrontLeft_ValueChanged);
            this.numericUpDownFrontLeft.Enter += new System.EventHandler(this.numericUpDownFrontLeft_Enter);
            // 
            // numericUpDownFrontRight
            // 
            this.numericUpDownFrontRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 40.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownFrontRight.ForeColor = System.Drawing.Color.Red;
            this.numericUpDownFrontRight.Location = new System.Drawing.Point(679, 3);
            this.numericUpDownFrontRight.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numericUpDownFrontRight.Name = "numericUpDownFrontRight";
            this.numericUpDownFrontRight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.numericUpDownFrontRight.Size = new System.Drawing.Size(119, 69);
            this.numericUpDownFrontRight.TabIndex = 57;
            this.numericUpDownFrontRight.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.numericUpDownFrontRight.ValueChanged += new System.EventHandler(this.numericUpDownFrontRight_ValueChanged);
            this.numericUpDownFrontRight.Enter += new System.EventHandler(this.numericUpDownFrontRight_Enter);
            // 
            // numericUpDownRearLeft
            // 
            this.numericUpDownRearLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 40.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownRearLeft.ForeColor = System.Drawing.Color.Red;
            this.numericUpDownRearLeft.Location = new System.Drawing.Point(8, 428);
            this.numericUpDownRearLeft.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numericUpDownRearLeft.Name = "numericUpDownRearLeft";
            this.numericUpDownRearLeft.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.numericUpDownRearLeft.Size = new System.Drawing.Size(119, 69);
            this.numericUpDownRearLeft.TabIndex = 56;
            this.numericUpDownRearLeft.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.numericUpDownRearLeft.ValueChanged += new System.EventHandler(this.numericUpDownRearLeft_ValueChanged);
            this.numericUpDownRearLeft.Enter += new System.EventHandler(this.numericUpDownRearLeft_Enter);
            // 
            // numericUpDownRearRight
            // 
            this.numericUpDownRearRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 40.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownRearRight.ForeColor = System.Drawing.Color.Red;
            this.numericUpDownRearRight.Location = new System.Drawing.Point(679, 428);
            this.numericUpDownRearRight.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numericUpDownRearRight.Name = "numericUpDownRearRight";
            this.numericUpDownRearRight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.numericUpDownRearRight.Size = new System.Drawing.Size(119, 69);
            this.numericUpDownRearRight.TabIndex = 58;
            this.numericUpDownRearRight.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.numericUpDownRearRight.ValueChanged += new System.EventHandler(this.numericUpDownRearRight_ValueChanged);
            this.numericUpDownRearRight.Enter += new System.EventHandler(this.numericUpDownRearRight_Enter);
            // 
            // label_HeadTotalToe
            // 
            this.label_HeadTotalToe.AutoSize = true;
            this.label_HeadTotalToe.BackColor = System.Drawing.Color.White;
            this.label_HeadTotalToe.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_HeadTotalToe.Location = new System.Drawing.Point(356, 152);
            this.label_HeadTotalToe.Name = "label_HeadTotalToe";
            this.label_HeadTotalToe.Size = new System.Drawing.Size(103, 25);
            this.label_HeadTotalToe.TabIndex = 62;
            this.label_HeadTotalToe.Text = "Total Toe";
            // 
            // label_Left_Toe
            // 
            this.label_Left_Toe.AutoSize = true;
            this.label_Left_Toe.BackColor = System.Drawing.Color.White;
            this.label_Left_Toe.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Left_Toe.ForeColor = System.Drawing.Color.Black;
            this.label_Left_Toe.Location = new System.Drawing.Point(300, 189);
            this.label_Left_Toe.Name = "label_Left_Toe";
            this.label_Left_Toe.Size = new System.Drawing.Size(0, 25);
            this.label_Left_Toe.TabIndex = 59;
            // 
            // label_Head_OutOfSquare
            // 
            this.label_Head_OutOfSquare.AutoSize = true;
            this.label_Head_OutOfSquare.BackColor = System.Drawing.Color.Transparent;
            this.label_Head_OutOfSquare.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Head_OutOfSquare.Location = new System.Drawing.Point(547, 249);
            this.label_Head_OutOfSquare.Name = "label_Head_OutOfSquare";
            this.label_Head_OutOfSquare.Size = new System.Drawing.Size(149, 25);
            this.label_Head_OutOfSquare.TabIndex = 64;
            this.label_Head_OutOfSquare.Text = "Out Of Square";
            // 
            // label_OutOfSquare
            // 
            this.label_OutOfSquare.AutoSize = true;
            this.label_OutOfSquare.BackColor = System.Drawing.Color.White;
            this.label_OutOfSquare.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_OutOfSquare.ForeColor = System.Drawing.Color.Black;
            this.label_OutOfSquare.Location = new System.Drawing.Point(586, 286);
            this.label_OutOfSquare.Name = "label_OutOfSquare";
            this.label_OutOfSquare.Size = new System.Drawing.Size(0, 25);
            this.label_OutOfSquare.TabIndex = 66;
            // 
            // label_Rigth_Toe
            // 
            this.label_Rigth_Toe.AutoSize = true;
            this.label_Rigth_Toe.BackColor = System.Drawing.Color.White;
            this.label_Rigth_Toe.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Rigth_Toe.ForeColor = System.Drawing.Color.Black;
            this.label_Rigth_Toe.Location = new System.Drawing.Point(468, 189);
            this.label_Rigth_Toe.Name = "label_Rigth_Toe";
            this.label_Rigth_Toe.Size = new System.Drawing.Size(0, 25);
            this.label_Rigth_Toe.TabIndex = 60;
            // 
            // label_Total_Toe
            // 
            this.label_Total_Toe.AutoSize = true;
            this.label_Total_Toe.BackColor = System.Drawing.Color.White;
            this.label_Total_Toe.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label_Total_Toe.ForeColor = System.Drawing.Color.Black;
            this.label_Total_Toe.Location = new System.Drawing.Point(381, 189);
            this.label_Total_Toe.Name = "label_Total_Toe";
            this.label_Total_Toe.Size = new System.Drawing.Size(0, 25);
            this.label_Total_Toe.TabIndex = 61;
            // 
            // pictureBoxMainAxle
            // 
            this.pictureBoxMainAxle.BackColor = System.Drawing.Color.White;
            this.pictureBoxMainAxle.Location = new System.Drawing.Point(271, 218);
            this.pictureBoxMainAxle.Name = "pictureBoxMainAxle";
            this.pictureBoxMainAxle.Size = new System.Drawing.Size(267, 180);
            this.pictureBoxMainAxle.TabIndex = 93;
            this.pictureBoxMainAxle.TabStop = false;
            // 
            // LaserAMMeasure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelMeasure);
            this.Name = "LaserAMMeasure";
            this.Size = new System.Drawing.Size(800, 500);
            this.Load += new System.EventHandler(this.LaserAMMeasure_Load);
            this.panelMeasure.ResumeLayout(false);
            this.panelMeasure.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SmallFrontRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SmallRearRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BigRearRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SmallRearLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BigRearLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_SmallFrontLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BigFrontLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_BigFrontRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrontLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrontRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRearLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRearRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainAxle)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Panel panelMeasure;
        private System.Windows.Forms.Label label_Total_Toe;
        private System.Windows.Forms.PictureBox pictureBox_SmallFrontRight;
        private System.Windows.Forms.PictureBox pictureBox_SmallRearRight;
        private System.Windows.Forms.PictureBox pictureBox_BigRearRight;
        private System.Windows.Forms.PictureBox pictureBox_SmallRearLeft;
        private System.Windows.Forms.PictureBox pictureBox_BigRearLeft;
        private System.Windows.Forms.PictureBox pictureBoxMainAxle;
        private System.Windows.Forms.PictureBox pictureBox_SmallFrontLeft;
        private System.Windows.Forms.PictureBox pictureBox_BigFrontLeft;
        private System.Windows.Forms.PictureBox pictureBox_BigFrontRight;
        private System.Windows.Forms.NumericUpDown numericUpDownFrontLeft;
        private System.Windows.Forms.NumericUpDown numericUpDownFrontRight;
        private System.Windows.Forms.NumericUpDown numericUpDownRearLeft;
        private System.Windows.Forms.NumericUpDown numericUpDownRearRight;
        private System.Windows.Forms.Label label_HeadTotalToe;
        private System.Windows.Forms.Label label_Left_Toe;
        private System.Windows.Forms.Label label_Head_OutOfSquare;
        private System.Windows.Forms.Label label_OutOfSquare;
        private System.Windows.Forms.Label label_Rigth_Toe;
    }
}
