namespace CALVENIA.LaserAM
{
    partial class LaserAMTwinsteerAdjustWithoutPlay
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LaserAMTwinsteerAdjustWithoutPlay));
            this.numericUpDownCurrentValue = new System.Windows.Forms.NumericUpDown();
            this.labelTargetValue = new System.Windows.Forms.Label();
            this.labelTwinsteerPosition = new System.Windows.Forms.Label();
            this.panelTargetAndScale = new System.Windows.Forms.Panel();
            this.labelToeZeroTarget = new System.Windows.Forms.Label();
            this.labelRearScaleTarget = new System.Windows.Forms.Label();
            this.panelCurrentValues = new System.Windows.Forms.Panel();
            this.pictureBoxTwinsteerIkon = new System.Windows.Forms.PictureBox();
            this.panelLockedSteering = new System.Windows.Forms.Panel();
            this.labelEquals = new System.Windows.Forms.Label();
            this.labelToZero = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxScale = new System.Windows.Forms.PictureBox();
            this.panelVehicle = new System.Windows.Forms.Panel();
            this.labelRearScale = new System.Windows.Forms.Label();
            this.labelFrontScale = new System.Windows.Forms.Label();
            this.pictureBoxFirstLaser = new System.Windows.Forms.PictureBox();
            this.pictureBoxVehicle = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrontScales = new System.Windows.Forms.PictureBox();
            this.pictureBoxRearScales = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCurrentValue)).BeginInit();
            this.panelTargetAndScale.SuspendLayout();
            this.panelCurrentValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTwinsteerIkon)).BeginInit();
            this.panelLockedSteering.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxScale)).BeginInit();
            this.panelVehicle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFirstLaser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVehicle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontScales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRearScales)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDownCurrentValue
            // 
            this.numericUpDownCurrentValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownCurrentValue.ForeColor = System.Drawing.Color.Red;
            this.numericUpDownCurrentValue.Location = new System.Drawing.Point(166, 3);
            this.numericUpDownCurrentValue.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numericUpDownCurrentValue.Name = "numericUpDownCurrentValue";
            this.numericUpDownCurrentValue.Size = new System.Drawing.Size(136, 80);
            this.numericUpDownCurrentValue.TabIndex = 2;
            this.numericUpDownCurrentValue.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numericUpDownCurrentValue.ValueChanged += new System.EventHandler(this.numericUpDownCurrentValue_ValueChanged);
            // 
            // labelTargetValue
            // 
            this.labelTargetValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelTargetValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTargetValue.ForeColor = System.Drawing.Color.LightGreen;
            this.labelTargetValue.Location = new System.Drawing.Point(5, 3);
            this.labelTargetValue.Name = "labelTargetValue";
            this.labelTargetValue.Size = new System.Drawing.Size(155, 80);
            this.labelTargetValue.TabIndex = 3;
            this.labelTargetValue.Text = "999";
            this.labelTargetValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTwinsteerPosition
            // 
            this.labelTwinsteerPosition.AutoSize = true;
            this.labelTwinsteerPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTwinsteerPosition.Location = new System.Drawing.Point(18, 9);
            this.labelTwinsteerPosition.Name = "labelTwinsteerPosition";
            this.labelTwinsteerPosition.Size = new System.Drawing.Size(62, 31);
            this.labelTwinsteerPosition.TabIndex = 5;
            this.labelTwinsteerPosition.Text = "999";
            this.labelTwinsteerPosition.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelTargetAndScale
            // 
            this.panelTargetAndScale.Controls.Add(this.labelToeZeroTarget);
            this.panelTargetAndScale.Controls.Add(this.labelRearScaleTarget);
            this.panelTargetAndScale.Controls.Add(this.numericUpDownCurrentValue);
            this.panelTargetAndScale.Controls.Add(this.labelTargetValue);
            this.panelTargetAndScale.Location = new System.Drawing.Point(8, 301);
            this.panelTargetAndScale.Name = "panelTargetAndScale";
            this.panelTargetAndScale.Size = new System.Drawing.Size(414, 87);
            this.panelTargetAndScale.TabIndex = 223;
            // 
            // labelToeZeroTarget
            // 
            this.labelToeZeroTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelToeZeroTarget.ForeColor = System.Drawing.Color.Red;
            this.labelToeZeroTarget.Location = new System.Drawing.Point(167, 4);
            this.labelToeZeroTarget.Name = "labelToeZeroTarget";
            this.labelToeZeroTarget.Size = new System.Drawing.Size(154, 79);
            this.labelToeZeroTarget.TabIndex = 5;
            this.labelToeZeroTarget.Text = "400";
            // 
            // labelRearScaleTarget
            // 
            this.labelRearScaleTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRearScaleTarget.Location = new System.Drawing.Point(3, 3);
            this.labelRearScaleTarget.Name = "labelRearScaleTarget";
            this.labelRearScaleTarget.Size = new System.Drawing.Size(170, 80);
            this.labelRearScaleTarget.TabIndex = 4;
            this.labelRearScaleTarget.Text = "B1 = ";
            // 
            // panelCurrentValues
            // 
            this.panelCurrentValues.Controls.Add(this.pictureBoxTwinsteerIkon);
            this.panelCurrentValues.Controls.Add(this.labelTwinsteerPosition);
            this.panelCurrentValues.Location = new System.Drawing.Point(8, 244);
            this.panelCurrentValues.Name = "panelCurrentValues";
            this.panelCurrentValues.Size = new System.Drawing.Size(263, 51);
            this.panelCurrentValues.TabIndex = 224;
            // 
            // pictureBoxTwinsteerIkon
            // 
            this.pictureBoxTwinsteerIkon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTwinsteerIkon.Image")));
            this.pictureBoxTwinsteerIkon.Location = new System.Drawing.Point(117, 6);
            this.pictureBoxTwinsteerIkon.Name = "pictureBoxTwinsteerIkon";
            this.pictureBoxTwinsteerIkon.Size = new System.Drawing.Size(46, 44);
            this.pictureBoxTwinsteerIkon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxTwinsteerIkon.TabIndex = 7;
            this.pictureBoxTwinsteerIkon.TabStop = false;
            // 
            // panelLockedSteering
            // 
            this.panelLockedSteering.Controls.Add(this.labelEquals);
            this.panelLockedSteering.Controls.Add(this.labelToZero);
            this.panelLockedSteering.Controls.Add(this.pictureBox1);
            this.panelLockedSteering.Location = new System.Drawing.Point(8, 17);
            this.panelLockedSteering.Name = "panelLockedSteering";
            this.panelLockedSteering.Size = new System.Drawing.Size(498, 227);
            this.panelLockedSteering.TabIndex = 226;
            // 
            // labelEquals
            // 
            this.labelEquals.AutoSize = true;
            this.labelEquals.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelEquals.Location = new System.Drawing.Point(251, 72);
            this.labelEquals.Name = "labelEquals";
            this.labelEquals.Size = new System.Drawing.Size(70, 73);
            this.labelEquals.TabIndex = 227;
            this.labelEquals.Text = "=";
            // 
            // labelToZero
            // 
            this.labelToZero.AutoSize = true;
            this.labelToZero.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelToZero.ForeColor = System.Drawing.Color.Red;
            this.labelToZero.Location = new System.Drawing.Point(308, 72);
            this.labelToZero.Name = "labelToZero";
            this.labelToZero.Size = new System.Drawing.Size(143, 73);
            this.labelToZero.TabIndex = 226;
            this.labelToZero.Text = "999";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(249, 217);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 225;
            this.pictureBox1.TabStop = false;
            // 
            // pictureBoxScale
            // 
            this.pictureBoxScale.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR;
            this.pictureBoxScale.Location = new System.Drawing.Point(8, 394);
            this.pictureBoxScale.Name = "pictureBoxScale";
            this.pictureBoxScale.Size = new System.Drawing.Size(409, 103);
            this.pictureBoxScale.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxScale.TabIndex = 230;
            this.pictureBoxScale.TabStop = false;
            this.pictureBoxScale.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxScale_Paint);
            // 
            // panelVehicle
            // 
            this.panelVehicle.Controls.Add(this.labelRearScale);
            this.panelVehicle.Controls.Add(this.labelFrontScale);
            this.panelVehicle.Controls.Add(this.pictureBoxFirstLaser);
            this.panelVehicle.Controls.Add(this.pictureBoxVehicle);
            this.panelVehicle.Controls.Add(this.pictureBoxFrontScales);
            this.panelVehicle.Controls.Add(this.pictureBoxRearScales);
            this.panelVehicle.Location = new System.Drawing.Point(514, 17);
            this.panelVehicle.Name = "panelVehicle";
            this.panelVehicle.Size = new System.Drawing.Size(286, 480);
            this.panelVehicle.TabIndex = 231;
            this.panelVehicle.Paint += new System.Windows.Forms.PaintEventHandler(this.panelVehicle_Paint);
            // 
            // labelRearScale
            // 
            this.labelRearScale.AutoSize = true;
            this.labelRearScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRearScale.Location = new System.Drawing.Point(-2, 444);
            this.labelRearScale.Name = "labelRearScale";
            this.labelRearScale.Size = new System.Drawing.Size(32, 24);
            this.labelRearScale.TabIndex = 233;
            this.labelRearScale.Text = "B1";
            // 
            // labelFrontScale
            // 
            this.labelFrontScale.AutoSize = true;
            this.labelFrontScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFrontScale.Location = new System.Drawing.Point(-2, 0);
            this.labelFrontScale.Name = "labelFrontScale";
            this.labelFrontScale.Size = new System.Drawing.Size(33, 24);
            this.labelFrontScale.TabIndex = 232;
            this.labelFrontScale.Text = "A1";
            // 
            // pictureBoxFirstLaser
            // 
            this.pictureBoxFirstLaser.Image = global::CALVENIA.LaserAM.Properties.Resources.hjulhallare_laser_topview_left_rear;
            this.pictureBoxFirstLaser.Location = new System.Drawing.Point(40, 58);
            this.pictureBoxFirstLaser.Name = "pictureBoxFirstLaser";
            this.pictureBoxFirstLaser.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxFirstLaser.TabIndex = 231;
            this.pictureBoxFirstLaser.TabStop = false;
            // 
            // pictureBoxVehicle
            // 
            this.pictureBoxVehicle.Location = new System.Drawing.Point(73, 36);
            this.pictureBoxVehicle.Name = "pictureBoxVehicle";
            this.pictureBoxVehicle.Size = new System.Drawing.Size(134, 393);
            this.pictureBoxVehicle.TabIndex = 228;
            this.pictureBoxVehicle.TabStop = false;
            // 
            // pictureBoxFrontScales
            // 
            this.pictureBoxFrontScales.Image = global::CALVENIA.LaserAM.Properties.Resources.front_scales;
            this.pictureBoxFrontScales.Location = new System.Drawing.Point(33, 0);
            this.pictureBoxFrontScales.Name = "pictureBoxFrontScales";
            this.pictureBoxFrontScales.Size = new System.Drawing.Size(222, 36);
            this.pictureBoxFrontScales.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxFrontScales.TabIndex = 229;
            this.pictureBoxFrontScales.TabStop = false;
            // 
            // pictureBoxRearScales
            // 
            this.pictureBoxRearScales.Image = global::CALVENIA.LaserAM.Properties.Resources.rear_scales;
            this.pictureBoxRearScales.Location = new System.Drawing.Point(33, 432);
            this.pictureBoxRearScales.Name = "pictureBoxRearScales";
            this.pictureBoxRearScales.Size = new System.Drawing.Size(222, 36);
            this.pictureBoxRearScales.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxRearScales.TabIndex = 230;
            this.pictureBoxRearScales.TabStop = false;
            // 
            // LaserAMTwinsteerAdjustWithoutPlay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelVehicle);
            this.Controls.Add(this.pictureBoxScale);
            this.Controls.Add(this.panelLockedSteering);
            this.Controls.Add(this.panelCurrentValues);
            this.Controls.Add(this.panelTargetAndScale);
            this.Name = "LaserAMTwinsteerAdjustWithoutPlay";
            this.Size = new System.Drawing.Size(800, 500);
            this.Load += new System.EventHandler(this.LaserAMTwinsteerAdjust_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LaserAMTwinsteerAdjust_Paint);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCurrentValue)).EndInit();
            this.panelTargetAndScale.ResumeLayout(false);
            this.panelCurrentValues.ResumeLayout(false);
            this.panelCurrentValues.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTwinsteerIkon)).EndInit();
            this.panelLockedSteering.ResumeLayout(false);
            this.panelLockedSteering.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxScale)).EndInit();
            this.panelVehicle.ResumeLayout(false);
            this.panelVehicle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFirstLaser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVehicle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontScales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRearScales)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NumericUpDown numericUpDownCurrentValue;
        private System.Windows.Forms.Label labelTargetValue;
        private System.Windows.Forms.Label labelTwinsteerPosition;
        private System.Windows.Forms.PictureBox pictureBoxTwinsteerIkon;
        private System.Windows.Forms.Panel panelTargetAndScale;
        private System.Windows.Forms.Panel panelCurrentValues;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panelLockedSteering;
        private System.Windows.Forms.Label labelEquals;
        private System.Windows.Forms.Label labelToZero;
        private System.Windows.Forms.PictureBox pictureBoxScale;
        private System.Windows.Forms.Panel panelVehicle;
        private System.Windows.Forms.PictureBox pictureBoxFirstLaser;
        private System.Windows.Forms.PictureBox pictureBoxVehicle;
        private System.Windows.Forms.PictureBox pictureBoxFrontScales;
        private System.Windows.Forms.PictureBox pictureBoxRearScales;
        private System.Windows.Forms.Label labelRearScale;
        private System.Windows.Forms.Label labelFrontScale;
        private System.Windows.Forms.Label labelRearScaleTarget;
        private System.Windows.Forms.Label labelToeZeroTarget;
    }
}
