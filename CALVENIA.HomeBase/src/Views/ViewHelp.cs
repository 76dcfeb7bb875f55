/*
 * Shows the WPF help viewer in a WinForms view: LoadData puts a new WPFHelpOverlay into a host
 * that fills the view, and each UpdateView asks it to load again.
 */
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using CALVENIA.HomeBase.Controls;

namespace CALVENIA.HomeBase.Views
{
    /// <summary>
    /// Panel "help": hosts the help viewer, which loads the help file at the current bookmark when shown.
    /// </summary>
    public class ViewHelp : ViewBase
    {
        private ElementHost elementHost1;

        public ViewHelp()
        {
            InitializeComponent();
            base.CaptionVisible = false;
        }

        protected override void LoadData()
        {
            elementHost1.Child = new WPFHelpOverlay();
        }

        /// <summary>
        /// Nothing happens when the host holds no help viewer, for example before LoadData.
        /// </summary>
        public override void UpdateView()
        {
            (elementHost1.Child as WPFHelpOverlay)?.Load();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && elementHost1 != null)
            {
                // Child is cleared before the host is disposed, and the field is nulled so a
                // second Dispose skips this block.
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
            this.Name = "ViewHelp";
            this.ResumeLayout(false);
        }
    }
}
