/*
 * Shows the new-order screen: a WPF NewOrderNavigationView hosted in an ElementHost that fills a
 * docked panel, with the caption bar hidden. LoadData sets the help bookmark, builds a fresh
 * navigation view from the order subject and then hands over to the base load. Deactivate clears
 * the navigation view's resources before the base deactivation runs.
 */
using CALVENIA.HomeBase.Controls;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Utilities;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Views
{
    public class ViewNewOrder : ViewBase, IObserver
    {
        #region Constructors
        
        public ViewNewOrder()
        {
            InitializeComponent();
            // Hidden after InitializeComponent, so the "New order" caption text it assigns is kept
            // but not shown.
            base.CaptionVisible = false;
        }



        #region Protected Members

        /// <summary>
        /// The navigation view's resources are cleared first. The base deactivation then ends the
        /// edit and saves any pending changes.
        /// </summary>
        public override void Deactivate()
        {
            // Nothing is cleared while the host is still empty, before the first load.
            if (elementHost1.Child is NewOrderNavigationView newOrderNav)
            {
                newOrderNav.ClearResources();
            }
            base.Deactivate();
        }

        public override void LoadData(ViewMode viewMode = ViewMode.View)
        {
            // The help bookmark is set before the content is built, so help opened from this
            // screen points at the new-order topic.
            ServiceManager.Services.Service<IHelpSystem>().SetBookmark(HomebaseBookMark.NewOrder);
            // A new navigation view is built on every load, so it always receives the current
            // order subject.
            elementHost1.Child = new NewOrderNavigationView(_orderSubject);
            // Runs after the new child is in place, passing on the caller's view mode.
            base.LoadData(viewMode);
        }

        #endregion
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.panelMain = new System.Windows.Forms.Panel();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.panelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.elementHost1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panelMain.Location = new System.Drawing.Point(0, 34);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(898, 460);
            this.panelMain.TabIndex = 2;
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(898, 460);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = null;
            // 
            // ViewNewOrder
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CaptionText = "New order";
            this.Controls.Add(this.panelMain);
            this.Name = "ViewNewOrder";
            this.Size = new System.Drawing.Size(898, 494);
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private Panel panelMain;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        #endregion
    }
}
