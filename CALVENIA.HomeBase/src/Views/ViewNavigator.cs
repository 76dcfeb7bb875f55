/*
 * Splits the view into a WPF navigator on the left and a WinForms panel on the right. LoadData
 * creates a ViewManager over the right panel, publishes it in the static CenterViewManager, hands
 * it and the shared order subject to a new NavigatorTabControl, and activates that control;
 * Deactivate switches the control off again.
 */
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using CALVENIA.HomeBase.Controls;

namespace CALVENIA.HomeBase.Views
{
    /// <summary>
    /// Panel "navigator": the navigator tree on the left; the order, customer, employee or vehicle
    /// it opens is shown on the right by CenterViewManager.
    /// </summary>
    public class ViewNavigator : ViewBase
    {
        /// <summary>
        /// The view manager of the right-hand side of the navigator panel.
        /// </summary>
        public static ViewManager CenterViewManager { get; private set; }

        private SplitContainer splitContainer1;
        private ElementHost elementHost1;
        private NavigatorTabControl _navigator;

        public ViewNavigator()
        {
            InitializeComponent();
            base.CaptionVisible = false;
        }

        protected override void LoadData()
        {
            // The manager must exist before the navigator, which is given it; each LoadData
            // replaces the static manager, so the last loaded navigator view wins.
            CenterViewManager = new ViewManager { MainPanel = splitContainer1.Panel2, OrderSubject = _orderSubject };
            _navigator = new NavigatorTabControl { OrderSubject = _orderSubject, ViewManager = CenterViewManager };
            elementHost1.Child = _navigator;
            _navigator.Active = true;
        }

        public override void Deactivate()
        {
            // Guarded so a call before LoadData does nothing.
            if (_navigator != null)
                _navigator.Active = false;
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
            this.splitContainer1 = new SplitContainer();
            this.elementHost1 = new ElementHost();
            this.SuspendLayout();
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.SplitterDistance = 350;
            this.splitContainer1.Panel1.Controls.Add(this.elementHost1);
            this.elementHost1.Dock = DockStyle.Fill;
            this.elementHost1.Name = "elementHost1";
            this.Controls.Add(this.splitContainer1);
            this.Name = "ViewNavigator";
            this.ResumeLayout(false);
        }
    }
}
