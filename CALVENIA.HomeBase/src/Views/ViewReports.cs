/*
 * Shows a WPF report control inside a WinForms view through an ElementHost. One report instance
 * lives in a static field and is shared by every ViewReports, so each new view re-hosts it.
 */
using CALVENIA.HomeBase.Controls.Report;
using System.Drawing.Printing;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Utils;
using CALVENIA.Utilities;
using System.Windows.Media;

namespace CALVENIA.HomeBase.Views
{
    public class ViewReports : ViewBase
    {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Integration.ElementHost elementHost1;
		private const int WM_SETREDRAW = 11;
		private static WPFReport wpfReport1;
		 
        public ViewReports()
        {
            InitializeComponent();

            //Form for the Reports
            this.BackgroundColor =
 System.Drawing.Color.White;
            this.PanelCaptionColor = Windows8Color.GetColor(Windows8Color.Windows8Colors.Blue);
            this.CaptionVisible = false;

            
            if (wpfReport1 == null)
            {
                    wpfReport1 = new WPFReport();
            }
            this.elementHost1.Child = wpfReport1;

            // Runs on every construction, not only when the shared report is first created.
            wpfReport1.InitializeReports();

        }

		private void InitializeComponent()
		{
			this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
			this.SuspendLayout();
			// 
			// elementHost1
			// 
			this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.elementHost1.Location = new System.Drawing.Point(0, 64);
			this.elementHost1.Name = "elementHost1";
			this.elementHost1.Size = new System.Drawing.Size(1536, 1286);
			this.elementHost1.TabIndex = 2;
			this.elementHost1.Text = "elementHost1";
			// 
			// ViewReport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 30F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.elementHost1);
			this.Margin = new System.Windows.Forms.Padding(4, 6, 4, 6);
			this.Name = "ViewReport";
			this.Size = new System.Drawing.Size(1536, 1350);
			this.Controls.SetChildIndex(this.elementHost1, 0);
			this.ResumeLayout(false);

		}

		public void PrintSelectedReportDirect()
		{
			
		}

		public override void UpdateView()
		{
			wpfReport1.UpdateReports();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// Detaching the shared report before the host is disposed leaves it free for the next
			// ViewReports to host.
			if(this.elementHost1.Child != null)
			{
				this.elementHost1.Child = null;
			}

			this.elementHost1.Dispose();
			this.elementHost1 = null;
			base.Dispose(disposing);
		}

	}
}
