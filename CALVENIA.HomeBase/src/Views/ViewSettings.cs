/*
 * Shows the WPF settings control in a WinForms view: LoadData puts a new WPFSettings into a host
 * that fills the view, and Deactivate calls its OnHideSettings.
 */
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using CALVENIA.HomeBase.Controls;

namespace CALVENIA.HomeBase.Views
{
    /// <summary>
    /// Panel "settings": hosts the settings.
    /// </summary>
    public class ViewSettings : ViewBase
    {
        private ElementHost elementHost1;

        public ViewSettings()
        {
            InitializeComponent();
            base.CaptionVisible = false;
        }

        protected override void LoadData()
        {
            elementHost1.Child = new Controls.Settings.WPFSettings();
        }

        /// <summary>
        /// Does nothing when the host does not hold the settings control, such as before LoadData.
        /// </summary>
        public override void Deactivate()
        {
            (elementHost1.Child as Controls.Settings.WPFSettings)?.OnHideSettings();
        }

        protected override void Dispose(bool disposing)
        {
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
            this.Name = "ViewSettings";
            this.ResumeLayout(false);
        }
    }
}
