using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace CALVENIA.HomeBase.Panes
{
    /// <summary>
    /// Plain white user control that plug-ins are placed into; it draws nothing of its own beyond
    /// the background colour.
    /// </summary>
    public class PluginPane : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.Container components = null;

        public PluginPane()
        {
            // Custom painting with double buffering and a full repaint on resize keeps the white
            // background from flickering or leaving stale edges while a hosted plug-in is resized.
            this.SetStyle(ControlStyles.UserPaint|
                ControlStyles.ResizeRedraw |
                ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer, true);

            // Runs after the styles are set, so the designer properties apply to a control that
            // already paints this way.
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.BackColor = Color.FromArgb(255, 255, 255);
            this.DockPadding.All = 1;
            this.Name = "PluginPane";
            this.Margin = new Padding(0);
            this.Padding = new Padding(0);
            this.Size = new System.Drawing.Size(320, 280);
        }
        #endregion
    }
}
