/*
 * Wraps a WPF Definitions element in a WinForms ElementHost so it can be shown as a view without
 * the inherited caption. The element is created in the Load handler, which runs after
 * ViewBase.OnLoad has resolved services. It receives the order subject, which must be set before
 * loading. Deactivate releases the element instead of saving, and Dispose detaches it from the
 * host before disposing the host.
 */
using CALVENIA.HomeBase.Controls;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Controls;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.Views
{
    public class ViewDefinitions : ViewBase, IObserver
    {
        #region Fields
        
#pragma warning disable IDE1006 // Naming Styles
        private Definitions _definitions;
        private ICommandService _commandService;

        private IContainer components = null;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
#pragma warning restore IDE1006 // Naming Styles

        #endregion

        #region Constructors


        public ViewDefinitions()
        {
            InitializeComponent();
            // Setting this through the base hides both the caption label and its panel, so
            // panelMain fills the whole control.
            base.CaptionVisible = false;
        }

        private void ViewDefinitions_Load(object sender, EventArgs e)
        {
            _definitions = new Definitions();
            elementHost1.Child = _definitions;
            // If OrderSubject was not set before the control loaded, the element receives null
            // here.
            _definitions.OrderSubject = _orderSubject;
        }

        /// <summary>
        /// Replaces the base behaviour entirely: no edit is ended or saved, and the element's
        /// resources are cleared before the reference is dropped.
        /// </summary>
        public override void Deactivate()
        {
            _definitions?.ClearResources();
            _definitions = null;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The child is detached before the host is disposed, so disposing the host does not
            // act on the WPF element.
            if(elementHost1.Child != null) elementHost1.Child = null;
            elementHost1.Dispose();
            elementHost1 = null;

            base.Dispose(disposing);
        }

        #endregion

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
            this.panelMain.Location = new System.Drawing.Point(0, 34);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(262, 151);
            this.panelMain.TabIndex = 2;
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.elementHost1.Location = new System.Drawing.Point(0, 0);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(262, 151);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = null;
            // 
            // ViewDefinitions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 30F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Name = "ViewDefinitions";
            this.Load += new System.EventHandler(this.ViewDefinitions_Load);
            this.Controls.SetChildIndex(this.panelMain, 0);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
