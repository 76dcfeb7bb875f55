namespace CALVENIA.LaserAM
{
    partial class Slider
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
            this.pbAxle = new System.Windows.Forms.PictureBox();
            this.numericUpDownAxleDistance = new CALVENIA.LaserAM.InvertedNumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.pbAxle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxleDistance)).BeginInit();
            this.SuspendLayout();
            // 
            // pbAxle
            // 
            this.pbAxle.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pbAxle.Location = new System.Drawing.Point(7, 32);
            this.pbAxle.Name = "pbAxle";
            this.pbAxle.Size = new System.Drawing.Size(72, 33);
            this.pbAxle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbAxle.TabIndex = 0;
            this.pbAxle.TabStop = false;
            this.pbAxle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbAxle_MouseDown);
            this.pbAxle.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbAxle_MouseMove);
            this.pbAxle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pbAxle_MouseUp);
            // 
            // numericUpDownAxleDistance
            // 
            this.numericUpDownAxleDistance.DecimalPlaces = 1;
            this.numericUpDownAxleDistance.Dock = System.Windows.Forms.DockStyle.Top;
            this.numericUpDownAxleDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownAxleDistance.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDownAxleDistance.Location = new System.Drawing.Point(0, 0);
            this.numericUpDownAxleDistance.Name = "numericUpDownAxleDistance";
            this.numericUpDownAxleDistance.Size = new System.Drawing.Size(89, 31);
            this.numericUpDownAxleDistance.TabIndex = 1;
            this.numericUpDownAxleDistance.UpButtonClicked += new System.EventHandler(this.numericUpDownAxleDistance_UpButtonClicked);
            this.numericUpDownAxleDistance.DownButtonClicked += new System.EventHandler(this.numericUpDownAxleDistance_DownButtonClicked);
            this.numericUpDownAxleDistance.ValueChanged += new System.EventHandler(this.numericUpDownAxleDistance_ValueChanged);
            // 
            // Slider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numericUpDownAxleDistance);
            this.Controls.Add(this.pbAxle);
            this.Name = "Slider";
            this.Size = new System.Drawing.Size(89, 312);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Slider_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pbAxle_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Slider_MouseUp);
            this.Resize += new System.EventHandler(this.Slider_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pbAxle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownAxleDistance)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbAxle;
        private InvertedNumericUpDown numericUpDownAxleDistance;
    }
}
