namespace CALVENIA.LaserAM
{
    partial class LaserAMAdjust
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LaserAMAdjust));
            this.panelTargetAndScale = new System.Windows.Forms.Panel();
            this.textBox_TargetAdjustmentValue = new System.Windows.Forms.Label();
            this.numericUpDownCurrentValue = new System.Windows.Forms.NumericUpDown();
            this.pictureBoxScale = new System.Windows.Forms.PictureBox();
            this.pictureBoxAxle = new System.Windows.Forms.PictureBox();
            this.panelAxleValues = new System.Windows.Forms.Panel();
            this.label_HeadTotalToe = new System.Windows.Forms.Label();
            this.label_Rigth_Toe = new System.Windows.Forms.Label();
            this.labelTotalToe = new System.Windows.Forms.Label();
            this.label_Left_Toe = new System.Windows.Forms.Label();
            this.labelZeroValue = new System.Windows.Forms.Label();
            this.pictureBoxRearScales = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrontScales = new System.Windows.Forms.PictureBox();
            this.pictureBoxVehicle = new System.Windows.Forms.PictureBox();
            this.pictureBoxLaserLeftSide = new System.Windows.Forms.PictureBox();
            this.pictureBoxLaserRightSide = new System.Windows.Forms.PictureBox();
            this.panelTargetAndScale.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCurrentValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxScale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAxle)).BeginInit();
            this.panelAxleValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRearScales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontScales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVehicle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaserLeftSide)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaserRightSide)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTargetAndScale
            // 
            this.panelTargetAndScale.Controls.Add(this.textBox_TargetAdjustmentValue);
            this.panelTargetAndScale.Controls.Add(this.numericUpDownCurrentValue);
            this.panelTargetAndScale.Controls.Add(this.pictureBoxScale);
            this.panelTargetAndScale.Location = new System.Drawing.Point(395, 271);
            this.panelTargetAndScale.Name = "panelTargetAndScale";
            this.panelTargetAndScale.Size = new System.Drawing.Size(415, 224);
            this.panelTargetAndScale.TabIndex = 215;
            // 
            // textBox_TargetAdjustmentValue
            // 
            this.textBox_TargetAdjustmentValue.BackColor = System.Drawing.Color.White;
            this.textBox_TargetAdjustmentValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBox_TargetAdjustmentValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBox_TargetAdjustmentValue.ForeColor = System.Drawing.Color.LightGreen;
            this.textBox_TargetAdjustmentValue.Location = new System.Drawing.Point(4, 3);
            this.textBox_TargetAdjustmentValue.Name = "textBox_TargetAdjustmentValue";
            this.textBox_TargetAdjustmentValue.Size = new System.Drawing.Size(150, 79);
            this.textBox_TargetAdjustmentValue.TabIndex = 207;
            this.textBox_TargetAdjustmentValue.Text = "999";
            this.textBox_TargetAdjustmentValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // numericUpDownCurrentValue
            // 
            this.numericUpDownCurrentValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownCurrentValue.ForeColor = System.Drawing.Color.Red;
            this.numericUpDownCurrentValue.Location = new System.Drawing.Point(162, 3);
            this.numericUpDownCurrentValue.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numericUpDownCurrentValue.Name = "numericUpDownCurrentValue";
            this.numericUpDownCurrentValue.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.numericUpDownCurrentValue.Size = new System.Drawing.Size(135, 80);
            this.numericUpDownCurrentValue.TabIndex = 170;
            this.numericUpDownCurrentValue.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.numericUpDownCurrentValue.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numericUpDownCurrentValue.ValueChanged += new System.EventHandler(this.numericUpDownCurrentValue_ValueChanged);
            // 
            // pictureBoxScale
            // 
            this.pictureBoxScale.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxScale.Image")));
            this.pictureBoxScale.Location = new System.Drawing.Point(3, 118);
            this.pictureBoxScale.Name = "pictureBoxScale";
            this.pictureBoxScale.Size = new System.Drawing.Size(409, 103);
            this.pictureBoxScale.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxScale.TabIndex = 188;
            this.pictureBoxScale.TabStop = false;
            this.pictureBoxScale.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxScale_MouseClick);
            // 
            // pictureBoxAxle
            // 
            this.pictureBoxAxle.Location = new System.Drawing.Point(3, 93);
            this.pictureBoxAxle.Name = "pictureBoxAxle";
            this.pictureBoxAxle.Size = new System.Drawing.Size(267, 135);
            this.pictureBoxAxle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxAxle.TabIndex = 166;
            this.pictureBoxAxle.TabStop = false;
            // 
            // panelAxleValues
            // 
            this.panelAxleValues.Controls.Add(this.pictureBoxAxle);
            this.panelAxleValues.Controls.Add(this.label_HeadTotalToe);
            this.panelAxleValues.Controls.Add(this.label_Rigth_Toe);
            this.panelAxleValues.Controls.Add(this.labelTotalToe);
            this.panelAxleValues.Controls.Add(this.label_Left_Toe);
            this.panelAxleValues.Location = new System.Drawing.Point(399, 19);
            this.panelAxleValues.Name = "panelAxleValues";
            this.panelAxleValues.Size = new System.Drawing.Size(274, 233);
            this.panelAxleValues.TabIndex = 216;
            // 
            // label_HeadTotalToe
            // 
            this.label_HeadTotalToe.AutoSize = true;
            this.label_HeadTotalToe.BackColor = System.Drawing.Color.Transparent;
            this.label_HeadTotalToe.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.25F);
            this.label_HeadTotalToe.Location = new System.Drawing.Point(81, 13);
            this.label_HeadTotalToe.Name = "label_HeadTotalToe";
            this.label_HeadTotalToe.Size = new System.Drawing.Size(103, 25);
            this.label_HeadTotalToe.TabIndex = 203;
            this.label_HeadTotalToe.Text = "Total Toe";
            // 
            // label_Rigth_Toe
            // 
            this.label_Rigth_Toe.AutoSize = true;
            this.label_Rigth_Toe.BackColor = System.Drawing.Color.Transparent;
            this.label_Rigth_Toe.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.label_Rigth_Toe.ForeColor = System.Drawing.Color.Black;
            this.label_Rigth_Toe.Location = new System.Drawing.Point(209, 47);
            this.label_Rigth_Toe.Name = "label_Rigth_Toe";
            this.label_Rigth_Toe.Size = new System.Drawing.Size(0, 25);
            this.label_Rigth_Toe.TabIndex = 202;
            // 
            // labelTotalToe
            // 
            this.labelTotalToe.AutoSize = true;
            this.labelTotalToe.BackColor = System.Drawing.Color.Transparent;
            this.labelTotalToe.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.labelTotalToe.ForeColor = System.Drawing.Color.Black;
            this.labelTotalToe.Location = new System.Drawing.Point(122, 46);
            this.labelTotalToe.Name = "labelTotalToe";
            this.labelTotalToe.Size = new System.Drawing.Size(0, 25);
            this.labelTotalToe.TabIndex = 205;
            // 
            // label_Left_Toe
            // 
            this.label_Left_Toe.AutoSize = true;
            this.label_Left_Toe.BackColor = System.Drawing.Color.Transparent;
            this.label_Left_Toe.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold);
            this.label_Left_Toe.ForeColor = System.Drawing.Color.Black;
            this.label_Left_Toe.Location = new System.Drawing.Point(30, 47);
            this.label_Left_Toe.Name = "label_Left_Toe";
            this.label_Left_Toe.Size = new System.Drawing.Size(0, 25);
            this.label_Left_Toe.TabIndex = 204;
            // 
            // labelZeroValue
            // 
            this.labelZeroValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelZeroValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelZeroValue.ForeColor = System.Drawing.Color.Red;
            this.labelZeroValue.Location = new System.Drawing.Point(8, 413);
            this.labelZeroValue.Name = "labelZeroValue";
            this.labelZeroValue.Size = new System.Drawing.Size(150, 79);
            this.labelZeroValue.TabIndex = 220;
            this.labelZeroValue.Text = "400";
            this.labelZeroValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxRearScales
            // 
            this.pictureBoxRearScales.Image = global::CALVENIA.LaserAM.Properties.Resources.rear_scales;
            this.pictureBoxRearScales.Location = new System.Drawing.Point(124, 438);
            this.pictureBoxRearScales.Name = "pictureBoxRearScales";
            this.pictureBoxRearScales.Size = new System.Drawing.Size(222, 36);
            this.pictureBoxRearScales.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxRearScales.TabIndex = 219;
            this.pictureBoxRearScales.TabStop = false;
            // 
            // pictureBoxFrontScales
            // 
            this.pictureBoxFrontScales.Image = global::CALVENIA.LaserAM.Properties.Resources.front_scales;
            this.pictureBoxFrontScales.Location = new System.Drawing.Point(124, 8);
            this.pictureBoxFrontScales.Name = "pictureBoxFrontScales";
            this.pictureBoxFrontScales.Size = new System.Drawing.Size(222, 36);
            this.pictureBoxFrontScales.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxFrontScales.TabIndex = 218;
            this.pictureBoxFrontScales.TabStop = false;
            // 
            // pictureBoxVehicle
            // 
            this.pictureBoxVehicle.Location = new System.Drawing.Point(164, 44);
            this.pictureBoxVehicle.Name = "pictureBoxVehicle";
            this.pictureBoxVehicle.Size = new System.Drawing.Size(134, 393);
            this.pictureBoxVehicle.TabIndex = 217;
            this.pictureBoxVehicle.TabStop = false;
            // 
            // pictureBoxLaserLeftSide
            // 
            this.pictureBoxLaserLeftSide.Image = global::CALVENIA.LaserAM.Properties.Resources.hjulhallare_laser_topview_left_rear;
            this.pictureBoxLaserLeftSide.Location = new System.Drawing.Point(132, 93);
            this.pictureBoxLaserLeftSide.Name = "pictureBoxLaserLeftSide";
            this.pictureBoxLaserLeftSide.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxLaserLeftSide.TabIndex = 221;
            this.pictureBoxLaserLeftSide.TabStop = false;
            // 
            // pictureBoxLaserRightSide
            // 
            this.pictureBoxLaserRightSide.Image = global::CALVENIA.LaserAM.Properties.Resources.hjulhallare_laser_topview_right_rear;
            this.pictureBoxLaserRightSide.Location = new System.Drawing.Point(298, 93);
            this.pictureBoxLaserRightSide.Name = "pictureBoxLaserRightSide";
            this.pictureBoxLaserRightSide.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxLaserRightSide.TabIndex = 222;
            this.pictureBoxLaserRightSide.TabStop = false;
            // 
            // LaserAMAdjust
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureBoxLaserRightSide);
            this.Controls.Add(this.pictureBoxLaserLeftSide);
            this.Controls.Add(this.panelTargetAndScale);
            this.Controls.Add(this.panelAxleValues);
            this.Controls.Add(this.pictureBoxVehicle);
            this.Controls.Add(this.pictureBoxFrontScales);
            this.Controls.Add(this.labelZeroValue);
            this.Controls.Add(this.pictureBoxRearScales);
            this.Name = "LaserAMAdjust";
            this.Size = new System.Drawing.Size(817, 502);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LaserAMAdjust_Paint);
            this.panelTargetAndScale.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCurrentValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxScale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxAxle)).EndInit();
            this.panelAxleValues.ResumeLayout(false);
            this.panelAxleValues.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRearScales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontScales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVehicle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaserLeftSide)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaserRightSide)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxAxle;
        private System.Windows.Forms.NumericUpDown numericUpDownCurrentValue;
        private System.Windows.Forms.PictureBox pictureBoxScale;
        private System.Windows.Forms.Panel panelTargetAndScale;
        private System.Windows.Forms.Label textBox_TargetAdjustmentValue;
        private System.Windows.Forms.Panel panelAxleValues;
        private System.Windows.Forms.Label label_HeadTotalToe;
        private System.Windows.Forms.Label label_Rigth_Toe;
        private System.Windows.Forms.Label labelTotalToe;
        private System.Windows.Forms.Label label_Left_Toe;
        private System.Windows.Forms.Label labelZeroValue;
        private System.Windows.Forms.PictureBox pictureBoxRearScales;
        private System.Windows.Forms.PictureBox pictureBoxFrontScales;
        private System.Windows.Forms.PictureBox pictureBoxVehicle;
        private System.Windows.Forms.PictureBox pictureBoxLaserLeftSide;
        private System.Windows.Forms.PictureBox pictureBoxLaserRightSide;

    }
}
