/*
 * Hosts the WPF order view in an ElementHost inside a docked panel under a translated caption.
 * LoadData first unbinds the events of the view model being replaced. It then gives the host a new
 * ViewWPFOrder whose view model gets the order subject, the requested view mode and the
 * navigator's centre view manager. The parameterless LoadData loads in View mode. Dispose unbinds
 * the last view model and always calls the base disposal.
 */
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Views.ViewModels;
using CALVENIA.Utilities;
using System;
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;

namespace CALVENIA.HomeBase.Views
{
    public class ViewOrderFlat : ViewBase, IObserver
    {
        #region Constants

        private const int WM_SETREDRAW = 11;

        #endregion

        #region Fields
        
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelElement;
        private ElementHost elementHost2;
        /// <summary>
        /// Dynamic, so Title_OrderInformation is bound at run time rather than checked by the
        /// compiler.
        /// </summary>
        private dynamic _language;
        #endregion

        #region Constructors
        public ViewOrderFlat()
        {
            // Must be set before InitializeComponent, because that method reads the caption text
            // from it.
            _language = ServiceManager.Services.Service<ILanguageService>().Translate;
            InitializeComponent();

            this.BackgroundColor = System.Drawing.Color.White;
            this.PanelCaptionColor = Windows8Color.GetColor(Windows8Color.Windows8Colors.Accent2);
        }

        /// <summary>
        /// The host keeps a minimum size of 300 by 500 even when the Fill-docked panel is smaller,
        /// so it is clipped rather than shrunk.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelElement = new System.Windows.Forms.Panel();
            this.elementHost2 = new System.Windows.Forms.Integration.ElementHost();
            this.panelElement.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelElement
            // 
            this.panelElement.Controls.Add(this.elementHost2);
            this.panelElement.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelElement.Location = new System.Drawing.Point(1, 32);
            this.panelElement.Name = "panelElement";
            this.panelElement.Padding = new System.Windows.Forms.Padding(0);
            this.panelElement.Size = new System.Drawing.Size(807, 1092);
            this.panelElement.TabIndex = 72;
            // 
            // elementHost2
            // 
            this.elementHost2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost2.Location = new System.Drawing.Point(15, 15);
            this.elementHost2.Margin = new System.Windows.Forms.Padding(15, 15, 3, 3);
            this.elementHost2.MinimumSize = new System.Drawing.Size(300, 500);
            this.elementHost2.Name = "elementHost2";
            this.elementHost2.Padding = new System.Windows.Forms.Padding(15);
            this.elementHost2.Size = new System.Drawing.Size(777, 1062);
            this.elementHost2.TabIndex = 0;
            this.elementHost2.Text = "elementHost2";
            this.elementHost2.Child = null;
            // 
            // ViewOrderFlat
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.CaptionText = _language.Title_OrderInformation;
            this.Controls.Add(this.panelElement);
            this.Name = "ViewOrderFlat";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(809, 1125);
            this.Controls.SetChildIndex(this.panelElement, 0);
            this.panelElement.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Public Methods

        public override void LoadData(ViewMode viewMode = ViewMode.View)
        {
            // Unlike the other flat views, the view mode and the centre view manager are passed to
            // the view model, so the same screen can open in different modes.
            if (this.elementHost2.Child is ViewWPFOrder previousView && previousView.DataContext is ViewWPFOrderViewModel previousViewModel)
            {
                previousViewModel.UnBindEvents();
            }
            ViewWPFOrder viewWPF = new ViewWPFOrder() { DataContext = new ViewWPFOrderViewModel(base._orderSubject, viewMode, ViewNavigator.CenterViewManager) };
            // The view is fully built with its view model before it becomes the host's child.
            this.elementHost2.Child = viewWPF;
        }

        /// <summary>
        /// Reached through the parameterless Activate. It loads in View mode.
        /// </summary>
        protected override void LoadData()
        {
            LoadData(ViewMode.View);
        }

        /// <summary>
        /// Disposing the host does not release the Prism view model, so its event links are broken
        /// here before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Nothing is unbound if no view was ever loaded.
            if (disposing)
            {
                //We need to manually break the prism viewmodel
                if (elementHost2.Child is ViewWPFOrder periodIssuance)
                {
                    if (periodIssuance.DataContext is ViewWPFOrderViewModel viewModel)
                    {
                        viewModel.UnBindEvents();
                    }
                }
            }
            
            base.Dispose(disposing);
        }
        #endregion
    }
}
