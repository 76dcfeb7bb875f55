/*
 * Hosts a WPF employee view in a WinForms view, following the same pattern as the customer view.
 * The translated caption comes from the language service before the layout is built. Each LoadData
 * puts a new ViewWPFEmployee with its own ViewWPFEmployeeViewModel in the host, and UnBindEvents
 * is called on the replaced or final view model. The employee view differs in having no
 * parameterless LoadData override and in moving the host panel to child index 0.
 */
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Views.ViewModels;
using CALVENIA.Utilities;
using System;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace CALVENIA.HomeBase.Views
{
    internal class ViewEmployeeFlat : ViewBase, IObserver
    {
        #region Fields

        private dynamic _language;

        #endregion

        #region Constructors

        public ViewEmployeeFlat()
        {
            // Fetched before InitializeComponent, because that method reads the translated caption
            // from it.
            _language = ServiceManager.Services.Service<ILanguageService>().Translate;
            InitializeComponent();

            this.BackgroundColor = System.Drawing.Color.White;
            this.PanelCaptionColor = Windows8Color.GetColor(Windows8Color.Windows8Colors.Clock);
        }

        /// <summary>
        /// The panel is moved to child index 0 so that, docked Fill, it is laid out after any other
        /// docked controls and takes only the space they leave.
        /// </summary>
        private void InitializeComponent()
        {
            this._panelElementHost = new System.Windows.Forms.Panel();
            this._elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this._panelElementHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelElementHost
            // 
            this._panelElementHost.Controls.Add(this._elementHost1);
            this._panelElementHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panelElementHost.Location = new System.Drawing.Point(0, 31);
            this._panelElementHost.Margin = new System.Windows.Forms.Padding(15);
            this._panelElementHost.Name = "panelElementHost";
            this._panelElementHost.Padding = new System.Windows.Forms.Padding(0);
            this._panelElementHost.Size = new System.Drawing.Size(721, 758);
            this._panelElementHost.TabIndex = 27;
            // 
            // elementHost1
            // 
            this._elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._elementHost1.Location = new System.Drawing.Point(15, 15);
            this._elementHost1.Margin = new System.Windows.Forms.Padding(0, 35, 0, 0);
            this._elementHost1.Name = "elementHost1";
            this._elementHost1.Size = new System.Drawing.Size(691, 728);
            this._elementHost1.TabIndex = 0;
            this._elementHost1.Text = "elementHost1";
            this._elementHost1.Child = null;

            // 
            // ViewEmployeeFlat
            // 
            this.CaptionText = _language.Title_Employee;
            this.Controls.Add(this._panelElementHost);
            this.Name = "ViewEmployeeFlat";
            this.Size = new System.Drawing.Size(721, 789);
            this.Controls.SetChildIndex(this._panelElementHost, 0);
            this._panelElementHost.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Disposing the host does not release the Prism view model, so its event links are broken
        /// here. The base disposal runs whether or not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //We need to manually break the prism viewmodel
                if (_elementHost1.Child is Views.ViewWPFEmployee periodIssuance)
                {
                    if (periodIssuance.DataContext is ViewWPFEmployeeViewModel viewModel)
                    {
                        viewModel.UnBindEvents();
                    }
                }
            }

            base.Dispose(disposing);
        }

        #region Data
        #endregion

        #region Public Members

        /// <summary>
        /// Declared after Dispose, but field order does not matter: both are assigned in
        /// InitializeComponent during construction.
        /// </summary>
        private System.Windows.Forms.Panel _panelElementHost;
        private ElementHost _elementHost1;

        /// <summary>
        /// Reached through Activate(viewMode). The mode is not used, and each call binds a new view
        /// model to the current order subject.
        /// </summary>
        public override void LoadData(ViewMode viewMode = ViewMode.View)
        {
            // Both checks fail while the host is still empty, so the first load unbinds nothing.
            if (_elementHost1.Child is ViewWPFEmployee previousView && previousView.DataContext is ViewWPFEmployeeViewModel previousViewModel)
            {
                previousViewModel.UnBindEvents();
            }
            _elementHost1.Child = new ViewWPFEmployee() { DataContext = new ViewWPFEmployeeViewModel(base._orderSubject) };
        }
        #endregion
    }
}
