/*
 * Hosts a WPF customer view inside a WinForms view through an ElementHost that fills a docked
 * panel. The constructor reads the language service's Translate object, builds the layout with a
 * translated caption, then sets the colours. Each LoadData call unbinds the events of the view
 * model currently in the host. It then replaces the host's child with a new ViewWPFCustomer and
 * ViewWPFCustomerViewModel built from the base class's order subject. Dispose unbinds the last
 * view model the same way.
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
    /// <summary>
    /// Shows the customer details as a WPF view inside an ElementHost, under a translated caption.
    /// </summary>
    internal class ViewCustomerFlat : ViewBase, IObserver
    {
        #region Fields

        /// <summary>
        /// LoadData and Dispose both find the current view model through this host's Child, so
        /// replacing the child by other means would skip its unbinding.
        /// </summary>
        private ElementHost _elementHost1;
        private System.Windows.Forms.Panel _panelElementHost;

        /// <summary>
        /// Dynamic, so caption keys such as Title_Customer are bound at run time and not checked by
        /// the compiler.
        /// </summary>
        private dynamic _language;


        #endregion

        #region Constructors
        public ViewCustomerFlat()
        {
            // Fetched before InitializeComponent, because that method reads the translated caption
            // from it.
            _language = ServiceManager.Services.Service<ILanguageService>().Translate;
            InitializeComponent();

            this.BackgroundColor = System.Drawing.Color.White;
            this.PanelCaptionColor = Windows8Color.GetColor(Windows8Color.Windows8Colors.OutgoingCall);
        }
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
            this._panelElementHost.TabIndex = 23;
            // 
            // elementHost1
            // 
            this._elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._elementHost1.Location = new System.Drawing.Point(15, 15);
            this._elementHost1.Name = "elementHost1";
            this._elementHost1.Size = new System.Drawing.Size(691, 728);
            this._elementHost1.TabIndex = 22;
            this._elementHost1.Text = "elementHost1";
            this._elementHost1.Child = null;

            // 
            // ViewCustomerFlat
            // 
            base.CaptionText = _language.Title_Customer;
            this.Controls.Add(this._panelElementHost);
            this.Name = "ViewCustomerFlat";
            this.Size = new System.Drawing.Size(721, 789);
            this._panelElementHost.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Disposing the host does not release the Prism view model, so its event links are broken
        /// here before the controls go.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                //We need to manually break the prism viewmodel
                if (_elementHost1.Child is Views.ViewWPFCustomer wPFCustomer)
                {
                    // Before the first LoadData the Child is null, so both type checks fail and
                    // nothing is unbound.
                    if (wPFCustomer.DataContext is ViewWPFCustomerViewModel viewModel)
                    {
                        viewModel.UnBindEvents();
                    }
                }

                base.Dispose(disposing);
            }
        }

        #region Protected Members


        /// <summary>
        /// The parameterless overload always loads in View mode.
        /// </summary>
        protected override void LoadData()
        {
            LoadData(ViewMode.View);
        }

        public override void LoadData(ViewMode viewMode = ViewMode.View)
        {
            // Each call builds a new WPF view and view model bound to the current order subject.
            if (_elementHost1.Child is ViewWPFCustomer previousView && previousView.DataContext is ViewWPFCustomerViewModel previousViewModel)
            {
                previousViewModel.UnBindEvents();
            }
            _elementHost1.Child = new ViewWPFCustomer() { DataContext = new ViewWPFCustomerViewModel(base._orderSubject) };
        }
        #endregion

        #region Data

        #endregion
    }
}
