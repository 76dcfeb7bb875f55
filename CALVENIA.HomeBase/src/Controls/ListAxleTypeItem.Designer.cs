namespace CALVENIA.HomeBase.Controls
{
    partial class ListAxleTypeItem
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
            this.SuspendLayout();
            // 
            // ListAxleTypeItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ListAxleTypeItem";
            this.Size = new System.Drawing.Size(235, 312);
            this.ResumeLayout(false);
        }
    }
}
