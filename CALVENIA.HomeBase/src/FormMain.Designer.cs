namespace CALVENIA.HomeBase {
    partial class FormMain {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                CALVENIA.HomeBase.Services.ServiceManager.Services.UnloadAllServices();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this._toolBarButtonBar = new System.Windows.Forms.ToolStrip();
            this._panelToolBar = new System.Windows.Forms.Panel();
            this._panelMain = new System.Windows.Forms.Panel();
            this._panelToolBar.SuspendLayout();
            this._panelMain.SuspendLayout();
            this.SuspendLayout();
            //
            // _toolBarButtonBar
            //
            this._toolBarButtonBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this._toolBarButtonBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this._toolBarButtonBar.GripMargin = new System.Windows.Forms.Padding(0);
            this._toolBarButtonBar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._toolBarButtonBar.ImageScalingSize = new System.Drawing.Size(64, 64);
            this._toolBarButtonBar.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this._toolBarButtonBar.Location = new System.Drawing.Point(0, 0);
            this._toolBarButtonBar.Name = "_toolBarButtonBar";
            this._toolBarButtonBar.Padding = new System.Windows.Forms.Padding(0);
            this._toolBarButtonBar.Size = new System.Drawing.Size(80, 768);
            this._toolBarButtonBar.TabIndex = 6;
            this._toolBarButtonBar.Text = "toolStrip1";
            //
            // _panelToolBar
            //
            this._panelToolBar.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._panelToolBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(85)))), ((int)(((byte)(85)))), ((int)(((byte)(85)))));
            this._panelToolBar.Controls.Add(this._toolBarButtonBar);
            this._panelToolBar.Dock = System.Windows.Forms.DockStyle.Left;
            this._panelToolBar.Location = new System.Drawing.Point(0, 0);
            this._panelToolBar.Margin = new System.Windows.Forms.Padding(0);
            this._panelToolBar.Name = "_panelToolBar";
            this._panelToolBar.Size = new System.Drawing.Size(80, 768);
            this._panelToolBar.TabIndex = 5;
            this._panelToolBar.Visible = true;
            //
            // _panelMain
            //
            this._panelMain.BackColor = System.Drawing.Color.White;
            this._panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelMain.Location = new System.Drawing.Point(80, 0);
            this._panelMain.Name = "_panelMain";
            this._panelMain.Size = new System.Drawing.Size(1200, 768);
            this._panelMain.TabIndex = 8;
            //
            // FormMain
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1280, 768);
            this.Controls.Add(this._panelMain);
            this.Controls.Add(this._panelToolBar);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(1024, 768);
            this.Name = "FormMain";
            this.Text = "Homebase 4";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMain_Closing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this._panelToolBar.ResumeLayout(false);
            this._panelToolBar.PerformLayout();
            this._panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.ToolStrip _toolBarButtonBar;
        private System.Windows.Forms.Panel _panelToolBar;
        private System.Windows.Forms.Panel _panelMain;
    }
}
