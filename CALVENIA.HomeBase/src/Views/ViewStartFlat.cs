/*
 * Shows the WPF start screen in a WinForms view: the host fills the view, LoadData puts a new
 * WPFStartScreen into it, and Dispose detaches and disposes the host.
 */
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using CALVENIA.HomeBase.Controls;

namespace CALVENIA.HomeBase.Views
{
    /// <summary>
    /// Panel "start": hosts the start screen.
    /// </summary>
    public class ViewStartFlat : ViewBase
    {
        private ElementHost elementHost1;

        public ViewStartFlat()
        {
            InitializeComponent();
            base.CaptionVisible = false;
        }

        protected override void LoadData()
        {
            elementHost1.Child = new WPFStartScreen();
        }

        protected override void Dispose(bool disposing)
        {
            // With disposing false, or after a first Dispose has nulled the field, only the base
            // runs.
            if (disposing && elementHost1 != null)
            {
                elementHost1.Child = null;
                elementHost1.Dispose();
                elementHost1 = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.elementHost1 = new ElementHost();
            this.SuspendLayout();
            this.elementHost1.Dock = DockStyle.Fill;
            this.elementHost1.Name = "elementHost1";
            this.Controls.Add(this.elementHost1);
            this.Name = "ViewStartFlat";
            this.ResumeLayout(false);
        }
    }
}
