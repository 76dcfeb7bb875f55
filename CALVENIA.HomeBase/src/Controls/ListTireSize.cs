/*
 * A scrollable panel whose designer setup places one white TireSizeItem, 444 by 42 pixels, two
 * pixels from the top; it has no list handling of its own.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Controls
{
    public class ListTireSize : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components = null;
        private TireSizeItem tireSizeItem1;

        public ListTireSize()
        {
            InitializeComponent();
        }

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
        /// With AutoScaleMode None, the designed pixel sizes are kept whatever the font or DPI.
        /// </summary>
        private void InitializeComponent()
        {
            this.tireSizeItem1 = new CALVENIA.HomeBase.Controls.TireSizeItem();
            this.SuspendLayout();
            // 
            // tireSizeItem1
            // 
            this.tireSizeItem1.BackColor = System.Drawing.Color.White;
            this.tireSizeItem1.Location = new System.Drawing.Point(0, 2);
            this.tireSizeItem1.Name = "tireSizeItem1";
            this.tireSizeItem1.Size = new System.Drawing.Size(444, 42);
            this.tireSizeItem1.TabIndex = 0;
            // 
            // ListTireSize
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.tireSizeItem1);
            this.Name = "ListTireSize";
            this.Size = new System.Drawing.Size(462, 505);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
