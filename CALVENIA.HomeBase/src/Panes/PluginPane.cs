namespace CALVENIA.HomeBase.Panes
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing;
	using CALVENIA.HomeBase;
	using System.Windows.Threading;

	/// <summary>
	/// Plain white pane of 320 by 280. The style flags make it double-buffered and fully repainted
	/// on resize, with all painting done in WM_PAINT.
	/// </summary>
	public class PluginPane : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public PluginPane()
		{
			// This call is required by the Windows.Forms Designer.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
				if (disposing)
				{
					if (components != null) 
					{
						components.Dispose();
					}
				}
				base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// PluginPane
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.DockPadding.All = 1;
			this.Name = "PluginPane";
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Padding = new System.Windows.Forms.Padding(0);
			this.Size = new System.Drawing.Size(320, 280);
		}
		#endregion
	}
}
