namespace CALVENIA.HomeBase
{
    partial class FormMountScales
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMountScales));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.checkBoxScaleReverse = new System.Windows.Forms.CheckBox();
            this.checkBoxScalesAreOnVehicle = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = CALVENIA.HomeBase.Properties.Resources.dolly;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(767, 447);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
            this.buttonOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOK.Location = new System.Drawing.Point(505, 508);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(250, 50);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // checkBoxScaleReverse
            // 
            this.checkBoxScaleReverse.AutoSize = true;
            this.checkBoxScaleReverse.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxScaleReverse.Location = new System.Drawing.Point(12, 464);
            this.checkBoxScaleReverse.Name = "checkBoxScaleReverse";
            this.checkBoxScaleReverse.Size = new System.Drawing.Size(196, 28);
            this.checkBoxScaleReverse.TabIndex = 2;
            this.checkBoxScaleReverse.Text = "Scales are reversed";
            this.checkBoxScaleReverse.UseVisualStyleBackColor = true;
            this.checkBoxScaleReverse.CheckedChanged += new System.EventHandler(this.checkBoxScaleReverse_CheckedChanged);
            // 
            // checkBoxScalesAreOnVehicle
            // 
            this.checkBoxScalesAreOnVehicle.AutoSize = true;
            this.checkBoxScalesAreOnVehicle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkBoxScalesAreOnVehicle.Location = new System.Drawing.Point(12, 508);
            this.checkBoxScalesAreOnVehicle.Name = "checkBoxScalesAreOnVehicle";
            this.checkBoxScalesAreOnVehicle.Size = new System.Drawing.Size(289, 28);
            this.checkBoxScalesAreOnVehicle.TabIndex = 3;
            this.checkBoxScalesAreOnVehicle.Text = "Scales are mounted on vehicle";
            this.checkBoxScalesAreOnVehicle.UseVisualStyleBackColor = true;
            this.checkBoxScalesAreOnVehicle.CheckedChanged += new System.EventHandler(this.checkBoxScalesAreOnVehicle_CheckedChanged);
            // 
            // FormMountScales
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(767, 568);
            this.ControlBox = false;
            this.Controls.Add(this.checkBoxScalesAreOnVehicle);
            this.Controls.Add(this.checkBoxScaleReverse);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormMountScales";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scale options";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.CheckBox checkBoxScaleReverse;
        private System.Windows.Forms.CheckBox checkBoxScalesAreOnVehicle;
    }
}
