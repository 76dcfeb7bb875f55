/*
 * A row control that shows a tire name on a label between an up arrow button and a down arrow
 * button. Clicks are reported through OnButtonClick and OnLabelClick, posted to the parent with
 * BeginInvoke and carrying the row's Index and a direction flag. The owner must assign Index and
 * subscribe, and the row needs a parent before any click. SetSelected only recolours the label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Controls
{
    public class TireSizeItem : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Backing field for TireName; it is separate from Control.Name.
        /// </summary>
        private string _Name;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonUp;
        private System.Windows.Forms.Button buttonDown;
        private System.Windows.Forms.Label labelWheelSize;

        public event OnButtonClickHandler OnButtonClick;
        public delegate void OnButtonClickHandler(object sender, ButtonClickEventArgs e);
        public event OnLabelClickHandler OnLabelClick;
        public delegate void OnLabelClickHandler(object sender, ButtonClickEventArgs e);

        public string TireName
        {
            get { return _Name; }
            // The label text is updated right away on assignment.
            set { _Name = value; this.labelWheelSize.Text = _Name; }
        }

        /// <summary>
        /// Position assigned by the owner and echoed unchanged in every event argument.
        /// </summary>
        public int Index { get; set; }

        public TireSizeItem()
        {
            InitializeComponent();
        }

        public void SetSelected(bool selected)
        {
            if(selected )
            {
                this.labelWheelSize.BackColor = Color.Blue;
                this.labelWheelSize.ForeColor = Color.White;
            }
            else
            {
                this.labelWheelSize.BackColor = Color.White;
                this.labelWheelSize.ForeColor = Color.Black;
            }
        }




        private void buttonUp_Click(object sender, EventArgs e)
        {
            ButtonClickEventArgs args = new ButtonClickEventArgs(this.Index, true);
            // BeginInvoke queues the subscribers to run on the parent's UI thread after this click
            // handler returns; Up is true only for this button.
            this.Parent.BeginInvoke(OnButtonClick, this, args);
        }

        private void buttonDown_Click(object sender, EventArgs e)
        {
            ButtonClickEventArgs args = new ButtonClickEventArgs(this.Index, false);
            this.Parent.BeginInvoke(OnButtonClick, this, args);
        }

        private void labelWheelSize_Click(object sender, EventArgs e)
        {
            // Label clicks always send Up as false, so OnLabelClick subscribers can rely only on
            // Index.
            ButtonClickEventArgs args = new ButtonClickEventArgs(this.Index, false);
            this.Parent.BeginInvoke(OnLabelClick, this, args);
        }

        /// <summary>
        /// Nothing in this class enables the buttons again once they are disabled.
        /// </summary>
        public void DisableUp()
        {
            this.buttonUp.Enabled = false;
        }
        public void DisableDown()
        {
            this.buttonDown.Enabled = false;
        }
        /// <summary>
        /// Carries the row's Index and whether the up button was pressed.
        /// </summary>
        public class ButtonClickEventArgs : EventArgs
        {
            public int Index;
            public bool Up;
            public ButtonClickEventArgs(int index, bool up)
            {
                this.Index = index;
                this.Up = up;
            }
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
        /// The label is added first, so the docked buttons take their left and right edges and the
        /// label fills the space between them.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelWheelSize = new System.Windows.Forms.Label();
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelWheelSize
            // 
            this.labelWheelSize.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelWheelSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWheelSize.Location = new System.Drawing.Point(39, 0);
            this.labelWheelSize.Name = "labelWheelSize";
            this.labelWheelSize.Size = new System.Drawing.Size(364, 40);
            this.labelWheelSize.TabIndex = 2;
            this.labelWheelSize.Text = "label1";
            this.labelWheelSize.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelWheelSize.Click += new System.EventHandler(this.labelWheelSize_Click);
            // 
            // buttonDown
            // 
            this.buttonDown.BackgroundImage = global::CALVENIA.HomeBase.Properties.Resources.arrow2_down_blue;
            this.buttonDown.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonDown.Dock = System.Windows.Forms.DockStyle.Right;
            this.buttonDown.Location = new System.Drawing.Point(403, 0);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(39, 40);
            this.buttonDown.TabIndex = 1;
            this.buttonDown.UseVisualStyleBackColor = true;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.BackgroundImage = global::CALVENIA.HomeBase.Properties.Resources.arrow2_up_blue;
            this.buttonUp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonUp.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonUp.Location = new System.Drawing.Point(0, 0);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(39, 40);
            this.buttonUp.TabIndex = 0;
            this.buttonUp.UseVisualStyleBackColor = true;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // TireSizeItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.labelWheelSize);
            this.Controls.Add(this.buttonDown);
            this.Controls.Add(this.buttonUp);
            this.Name = "TireSizeItem";
            this.Size = new System.Drawing.Size(442, 40);
            this.ResumeLayout(false);

        }
        #endregion
    }

}
