namespace CALVENIA.LaserAM
{
    partial class LaserAMTotalToeAxleDistance
    {
        /// <summary>
        /// Der Formularbereichskomponentenvariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Die InitializeComponent-Methode ist zur Unterstützung des Designers erforderlich.
        /// Der Inhalt der Methode muss nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonNext = new System.Windows.Forms.Button();
            this.textBoxTotalToeTarget = new System.Windows.Forms.TextBox();
            this.label_TargetTotalToe = new System.Windows.Forms.Label();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.labelRightRear = new System.Windows.Forms.Label();
            this.labelRearLeft = new System.Windows.Forms.Label();
            this.labelFrontRight = new System.Windows.Forms.Label();
            this.labelFrontLeftLabel = new System.Windows.Forms.Label();
            this.pictureBoxRearScales = new System.Windows.Forms.PictureBox();
            this.pictureBoxVehicle = new System.Windows.Forms.PictureBox();
            this.pictureBoxArrow = new System.Windows.Forms.PictureBox();
            this.pictureBoxFrontScales = new System.Windows.Forms.PictureBox();
            this.labelOutOfSquareTarget = new System.Windows.Forms.Label();
            this.textBoxOutOfSquareTarget = new System.Windows.Forms.TextBox();
            this.pictureBoxTotalToeTargetBorder = new System.Windows.Forms.PictureBox();
            this.pictureBoxOutOfSquareTargetBorder = new System.Windows.Forms.PictureBox();
            this.pictureBoxShadow = new System.Windows.Forms.PictureBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.FrontScaleToAxleSlider = new Slider();
            this.panelCenter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRearScales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVehicle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxArrow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontScales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTotalToeTargetBorder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOutOfSquareTargetBorder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxShadow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonNext
            // 
            this.buttonNext.BackColor = System.Drawing.Color.OldLace;
            this.buttonNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNext.Font = new System.Drawing.Font("Microsoft Sans Serif", 30.75F, System.Drawing.FontStyle.Bold);
            this.buttonNext.ForeColor = System.Drawing.Color.Red;
            this.buttonNext.Image = global::CALVENIA.LaserAM.Properties.Resources.nav_right_green;
            this.buttonNext.Location = new System.Drawing.Point(500, 436);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(79, 47);
            this.buttonNext.TabIndex = 2;
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Visible = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // textBoxTotalToeTarget
            // 
            this.textBoxTotalToeTarget.BackColor = System.Drawing.Color.White;
            this.textBoxTotalToeTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 40.75F, System.Drawing.FontStyle.Bold);
            this.textBoxTotalToeTarget.Location = new System.Drawing.Point(513, 46);
            this.textBoxTotalToeTarget.Name = "textBoxTotalToeTarget";
            this.textBoxTotalToeTarget.Size = new System.Drawing.Size(131, 69);
            this.textBoxTotalToeTarget.TabIndex = 0;
            this.textBoxTotalToeTarget.Text = "0";
            this.textBoxTotalToeTarget.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label_TargetTotalToe
            // 
            this.label_TargetTotalToe.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.25F);
            this.label_TargetTotalToe.Location = new System.Drawing.Point(305, 7);
            this.label_TargetTotalToe.Name = "label_TargetTotalToe";
            this.label_TargetTotalToe.Size = new System.Drawing.Size(347, 25);
            this.label_TargetTotalToe.TabIndex = 188;
            this.label_TargetTotalToe.Text = "Total Toe Target";
            this.label_TargetTotalToe.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // panelCenter
            // 
            this.panelCenter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelCenter.Controls.Add(this.labelRightRear);
            this.panelCenter.Controls.Add(this.labelRearLeft);
            this.panelCenter.Controls.Add(this.labelFrontRight);
            this.panelCenter.Controls.Add(this.labelFrontLeftLabel);
            this.panelCenter.Controls.Add(this.pictureBoxRearScales);
            this.panelCenter.Controls.Add(this.pictureBoxVehicle);
            this.panelCenter.Controls.Add(this.pictureBoxArrow);
            this.panelCenter.Controls.Add(this.pictureBoxFrontScales);
            this.panelCenter.Controls.Add(this.labelOutOfSquareTarget);
            this.panelCenter.Controls.Add(this.textBoxOutOfSquareTarget);
            this.panelCenter.Controls.Add(this.label_TargetTotalToe);
            this.panelCenter.Controls.Add(this.FrontScaleToAxleSlider);
            this.panelCenter.Controls.Add(this.buttonNext);
            this.panelCenter.Controls.Add(this.textBoxTotalToeTarget);
            this.panelCenter.Controls.Add(this.pictureBoxTotalToeTargetBorder);
            this.panelCenter.Controls.Add(this.pictureBoxOutOfSquareTargetBorder);
            this.panelCenter.Controls.Add(this.pictureBoxShadow);
            this.panelCenter.Location = new System.Drawing.Point(110, 3);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(685, 495);
            this.panelCenter.TabIndex = 192;
            this.panelCenter.Paint += new System.Windows.Forms.PaintEventHandler(this.panelCenter_Paint);
            // 
            // labelRightRear
            // 
            this.labelRightRear.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRightRear.Location = new System.Drawing.Point(266, 466);
            this.labelRightRear.Name = "labelRightRear";
            this.labelRightRear.Size = new System.Drawing.Size(33, 23);
            this.labelRightRear.TabIndex = 207;
            this.labelRightRear.Text = "B2";
            // 
            // labelRearLeft
            // 
            this.labelRearLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRearLeft.Location = new System.Drawing.Point(3, 466);
            this.labelRearLeft.Name = "labelRearLeft";
            this.labelRearLeft.Size = new System.Drawing.Size(33, 23);
            this.labelRearLeft.TabIndex = 206;
            this.labelRearLeft.Text = "B1";
            // 
            // labelFrontRight
            // 
            this.labelFrontRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFrontRight.Location = new System.Drawing.Point(266, 3);
            this.labelFrontRight.Name = "labelFrontRight";
            this.labelFrontRight.Size = new System.Drawing.Size(33, 23);
            this.labelFrontRight.TabIndex = 205;
            this.labelFrontRight.Text = "A2";
            // 
            // labelFrontLeftLabel
            // 
            this.labelFrontLeftLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFrontLeftLabel.Location = new System.Drawing.Point(3, 3);
            this.labelFrontLeftLabel.Name = "labelFrontLeftLabel";
            this.labelFrontLeftLabel.Size = new System.Drawing.Size(33, 23);
            this.labelFrontLeftLabel.TabIndex = 204;
            this.labelFrontLeftLabel.Text = "A1";
            // 
            // pictureBoxRearScales
            // 
            this.pictureBoxRearScales.Image = global::CALVENIA.LaserAM.Properties.Resources.rear_scales;
            this.pictureBoxRearScales.Location = new System.Drawing.Point(37, 466);
            this.pictureBoxRearScales.Name = "pictureBoxRearScales";
            this.pictureBoxRearScales.Size = new System.Drawing.Size(224, 29);
            this.pictureBoxRearScales.TabIndex = 203;
            this.pictureBoxRearScales.TabStop = false;
            // 
            // pictureBoxVehicle
            // 
            this.pictureBoxVehicle.Location = new System.Drawing.Point(513, 13);
            this.pictureBoxVehicle.Name = "pictureBoxVehicle";
            this.pictureBoxVehicle.Size = new System.Drawing.Size(136, 393);
            this.pictureBoxVehicle.TabIndex = 202;
            this.pictureBoxVehicle.TabStop = false;
            // 
            // pictureBoxArrow
            // 
            this.pictureBoxArrow.Image = global::CALVENIA.LaserAM.Properties.Resources.arrow_red_right;
            this.pictureBoxArrow.Location = new System.Drawing.Point(453, 56);
            this.pictureBoxArrow.Name = "pictureBoxArrow";
            this.pictureBoxArrow.Size = new System.Drawing.Size(50, 26);
            this.pictureBoxArrow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxArrow.TabIndex = 201;
            this.pictureBoxArrow.TabStop = false;
            // 
            // pictureBoxFrontScales
            // 
            this.pictureBoxFrontScales.Image = global::CALVENIA.LaserAM.Properties.Resources.front_scales;
            this.pictureBoxFrontScales.Location = new System.Drawing.Point(37, 3);
            this.pictureBoxFrontScales.Name = "pictureBoxFrontScales";
            this.pictureBoxFrontScales.Size = new System.Drawing.Size(224, 29);
            this.pictureBoxFrontScales.TabIndex = 196;
            this.pictureBoxFrontScales.TabStop = false;
            // 
            // labelOutOfSquareTarget
            // 
            this.labelOutOfSquareTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.25F);
            this.labelOutOfSquareTarget.Location = new System.Drawing.Point(309, 140);
            this.labelOutOfSquareTarget.Name = "labelOutOfSquareTarget";
            this.labelOutOfSquareTarget.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelOutOfSquareTarget.Size = new System.Drawing.Size(348, 25);
            this.labelOutOfSquareTarget.TabIndex = 194;
            this.labelOutOfSquareTarget.Text = "Out of Square Target";
            this.labelOutOfSquareTarget.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxOutOfSquareTarget
            // 
            this.textBoxOutOfSquareTarget.BackColor = System.Drawing.Color.White;
            this.textBoxOutOfSquareTarget.Font = new System.Drawing.Font("Microsoft Sans Serif", 40.75F, System.Drawing.FontStyle.Bold);
            this.textBoxOutOfSquareTarget.Location = new System.Drawing.Point(513, 172);
            this.textBoxOutOfSquareTarget.Name = "textBoxOutOfSquareTarget";
            this.textBoxOutOfSquareTarget.Size = new System.Drawing.Size(131, 69);
            this.textBoxOutOfSquareTarget.TabIndex = 1;
            this.textBoxOutOfSquareTarget.Text = "0";
            this.textBoxOutOfSquareTarget.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // pictureBoxTotalToeTargetBorder
            // 
            this.pictureBoxTotalToeTargetBorder.BackColor = System.Drawing.Color.Red;
            this.pictureBoxTotalToeTargetBorder.Location = new System.Drawing.Point(509, 42);
            this.pictureBoxTotalToeTargetBorder.Name = "pictureBoxTotalToeTargetBorder";
            this.pictureBoxTotalToeTargetBorder.Size = new System.Drawing.Size(140, 77);
            this.pictureBoxTotalToeTargetBorder.TabIndex = 189;
            this.pictureBoxTotalToeTargetBorder.TabStop = false;
            // 
            // pictureBoxOutOfSquareTargetBorder
            // 
            this.pictureBoxOutOfSquareTargetBorder.BackColor = System.Drawing.Color.Red;
            this.pictureBoxOutOfSquareTargetBorder.Location = new System.Drawing.Point(509, 168);
            this.pictureBoxOutOfSquareTargetBorder.Name = "pictureBoxOutOfSquareTargetBorder";
            this.pictureBoxOutOfSquareTargetBorder.Size = new System.Drawing.Size(140, 77);
            this.pictureBoxOutOfSquareTargetBorder.TabIndex = 193;
            this.pictureBoxOutOfSquareTargetBorder.TabStop = false;
            // 
            // pictureBoxShadow
            // 
            this.pictureBoxShadow.Image = global::CALVENIA.LaserAM.Properties.Resources.example3;
            this.pictureBoxShadow.Location = new System.Drawing.Point(502, 442);
            this.pictureBoxShadow.Name = "pictureBoxShadow";
            this.pictureBoxShadow.Size = new System.Drawing.Size(80, 45);
            this.pictureBoxShadow.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxShadow.TabIndex = 195;
            this.pictureBoxShadow.TabStop = false;
            this.pictureBoxShadow.Visible = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // FrontScaleToAxleSlider
            // 
            this.FrontScaleToAxleSlider.Distance = 6;
            this.FrontScaleToAxleSlider.Location = new System.Drawing.Point(80, 38);
            this.FrontScaleToAxleSlider.Name = "FrontScaleToAxleSlider";
            this.FrontScaleToAxleSlider.Size = new System.Drawing.Size(142, 420);
            this.FrontScaleToAxleSlider.TabIndex = 190;
            this.FrontScaleToAxleSlider.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.FrontScaleToAxleSlider.SliderValueChanged += new System.EventHandler(this.FrontScaleToAxleSlider_SliderValueChanged);
            // 
            // LaserAMTotalToeAxleDistance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.panelCenter);
            this.Name = "LaserAMTotalToeAxleDistance";
            this.Size = new System.Drawing.Size(798, 498);
            this.panelCenter.ResumeLayout(false);
            this.panelCenter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRearScales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVehicle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxArrow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontScales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTotalToeTargetBorder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOutOfSquareTargetBorder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxShadow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonNext;
        private System.Windows.Forms.TextBox textBoxTotalToeTarget;
        private System.Windows.Forms.PictureBox pictureBoxTotalToeTargetBorder;
        private System.Windows.Forms.Label label_TargetTotalToe;
        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Label labelOutOfSquareTarget;
        private System.Windows.Forms.TextBox textBoxOutOfSquareTarget;
        private System.Windows.Forms.PictureBox pictureBoxOutOfSquareTargetBorder;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.PictureBox pictureBoxShadow;
        private System.Windows.Forms.PictureBox pictureBoxFrontScales;
        private System.Windows.Forms.PictureBox pictureBoxVehicle;
        private System.Windows.Forms.PictureBox pictureBoxArrow;
        private Slider FrontScaleToAxleSlider;
        private System.Windows.Forms.PictureBox pictureBoxRearScales;
        private System.Windows.Forms.Label labelFrontLeftLabel;
        private System.Windows.Forms.Label labelRightRear;
        private System.Windows.Forms.Label labelRearLeft;
        private System.Windows.Forms.Label labelFrontRight;
    }
}
