/*
 * A transparent, double-buffered control that draws an open bracket marking the start or stop of a
 * frame section and fills itself blue when selected. Clicking it raises SelectionChanged with the
 * FrameItem it was given and repaints, but the click does not change Selected. The owner must set
 * Selected to move the highlight.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace CALVENIA.HomeBase.FrameListView
{
	public class SectionFrame : System.Windows.Forms.UserControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		
		private FrameItem _frameitem;
		private FrameSectionType _frameSectionType;
		private bool _selected;

		public event SectionFrame.SelectionChangedEventHandler SelectionChanged;

		public SectionFrame()
		{
			// SupportsTransparentBackColor must be on before BackColor is set to Transparent
			// below, or WinForms rejects that colour with an ArgumentException.
			this.SetStyle(ControlStyles.UserPaint |
				ControlStyles.ResizeRedraw |
				ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer, true);
			
			InitializeComponent();
			this.BackColor = Color.Transparent;
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Click += new System.EventHandler(this.SectionFrame_Click);
		}
		#endregion

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
		{
			if(_selected)
			{
				// Only the clip rectangle, the area being repainted, is filled.
				pe.Graphics.FillRectangle(Brushes.MediumBlue, pe.ClipRectangle);
			}
			if(_frameSectionType == FrameSectionType.Start)
			{
				// Start draws a top edge at y=1 with legs down to y=5; for a width of 50 the edge
				// runs from x=1 to x=47.
				pe.Graphics.DrawLine(SystemPens.ControlDarkDark, 1, 1, ClientSize.Width-3, 1);
				pe.Graphics.DrawLine(SystemPens.ControlDarkDark, 1, 1, 1, 5);
				pe.Graphics.DrawLine(SystemPens.ControlDarkDark, ClientSize.Width-3, 1, ClientSize.Width-3, 5);
			}
			else if(_frameSectionType == FrameSectionType.Stop)
			{
				// Stop mirrors Start, with the edge at y=5 and legs up to y=1. None draws no
				// lines.
				pe.Graphics.DrawLine(SystemPens.ControlDarkDark, 1, 5, ClientSize.Width-3, 5);
				pe.Graphics.DrawLine(SystemPens.ControlDarkDark, 1, 5, 1, 1);
				pe.Graphics.DrawLine(SystemPens.ControlDarkDark, ClientSize.Width-3, 5, ClientSize.Width-3, 1);
			}
			base.OnPaint(pe);
		}

		#region Properties

		public FrameSectionType FrameType
		{
			get
			{
				return _frameSectionType;
			}
			set
			{
				// Unlike Selected, this setter does not invalidate, so a new bracket shows only on
				// the next repaint.
				_frameSectionType = value;
			}
		}

		public FrameItem Frame
		{
			get
			{
				return _frameitem;
			}
			set
			{
				_frameitem = value;
			}
		}

		public bool Selected
		{
			get
			{
				return _selected;
			}
			set
			{
				_selected = value;
				Invalidate();
			}
		}
		#endregion

		private void SectionFrame_Click(object sender, System.EventArgs e)
		{
			if(SelectionChanged != null)
			{
				// _frameitem is passed as is, so handlers get null if Frame was never set.
				SelectionChanged(this, _frameitem);
			}
			Invalidate();
		}

		#region Support Data Types
		public enum FrameSectionType
		{
			None,
			Start,
			Stop
		}
		public delegate void SelectionChangedEventHandler(object sender, BaseItem item);
		#endregion

	}
}
