/*
 * Lists one frame's axles as rows stacked top to bottom, each ItemHeight tall plus a one-pixel
 * gap, and sizes itself to hold them all. Painting hands each row's image to the DrawItem
 * subscriber and then draws the axle text over it. A mouse click maps its y offset to a row index
 * and reports it through SelectionChanged. A double-click is reported without an item, for the
 * owner to resolve.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.FrameListView
{
	/// <summary>
	/// Summary description for SectionControl.
	/// </summary>
	public class SectionControl : System.Windows.Forms.UserControl
	{
		#region Delegates

		public delegate void DrawItemEventHandler(object sender,DrawItemEventArgs e,BaseItem item);
		public event DrawItemEventHandler DrawItem;
		public delegate void SelectionChangedEventHandler(object sender, BaseItem item);
		public event SelectionChangedEventHandler SelectionChanged;

		public delegate void SelectionDoubleClickedEventHandler(object sender,BaseItem item);
		public event SelectionDoubleClickedEventHandler SelectionDoubleClicked;
		#endregion
		#region Fields
		private AxleItemCollection _axleItemCollection;

		public const int DefaultItemHeight = 100;
		private const int HeaderHeight = 0;

		private ImageList imageListAxles;

		/// <summary>
		/// -1 means no row is selected; MouseDown writes the field directly so it can raise
		/// SelectionChanged itself, while the SelectedIndex setter only repaints.
		/// </summary>
		private int _currrentSelectionIndex=-1;
		private int _expansionState = 1;
		private int _itemHeight = DefaultItemHeight;

		#endregion
		private System.ComponentModel.IContainer components;

		#region Constructor
		/// <summary>
		/// Default Constructor
		/// </summary>
		public SectionControl()
		{
			// This call is required by the Windows.Forms Designer.
			this.SetStyle(
				ControlStyles.UserPaint |
				ControlStyles.ResizeRedraw |
				ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer, true);

			InitializeComponent();
			this.BackColor = Color.Transparent;
		}

		#endregion
		#region Dispose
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
			base.Dispose( disposing );
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.imageListAxles = new System.Windows.Forms.ImageList(this.components);
			// 
			// imageListAxles
			// 
			this.imageListAxles.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListAxles.ImageSize = new System.Drawing.Size(255, 255);
			this.imageListAxles.TransparentColor = System.Drawing.Color.Transparent;

			this.BackColor = System.Drawing.SystemColors.Control;
			this.Name = "SectionControl";
			this.Size = new System.Drawing.Size(304, 56);
			this.LostFocus += new System.EventHandler(this.SectionControl_LostFocus);
			this.Load += new System.EventHandler(this.SectionControl_Load);
			this.GotFocus += new System.EventHandler(this.SectionControl_GotFocus);
			this.DoubleClick += new System.EventHandler(this.SectionControl_DoubleClick);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SectionControl_MouseDown);
		}
		#endregion

		#region Properties

		#region AxleItems
		/// <summary>
		/// Gets or sets the collection of items to draw
		/// </summary>
		public AxleItemCollection AxleItems
		{
			get{return _axleItemCollection;}
			set
			{
				_axleItemCollection=value;
				this.UpdateLayout();
			}
		}
				#endregion
		#region ItemHeight
		/// <summary>
		/// Gets or sets the height of each row in the group
		/// </summary>
		[DefaultValue(DefaultItemHeight)]
		[Category("Layout")]
		[Description("Height of each row in the group.")]
		public int ItemHeight
		{
			get{return _itemHeight;}
			// Changing the height does not resize the control; it takes effect at the next
			// AxleItems assignment or Load.
			set{_itemHeight = value;}
		}

		#endregion

		#region SelectedIndex
		/// <summary>
		/// Gets or sets the selected index
		/// </summary>
		[Browsable(false)]
		public int SelectedIndex
		{
			get
			{
				return _currrentSelectionIndex;
			}
			// Changes made in code repaint but raise no event, so the owner can clear or set
			// selections without looping back into its own handler.
			set
			{
				if(this._currrentSelectionIndex != value)
				{
					_currrentSelectionIndex = value;
					this.Invalidate();
				}
			}
		}
		#endregion

		#region Count
		/// <summary>
		/// Gets the number of items the control holds
		/// </summary>
		[Browsable(false)]
		public int Count
		{
			get
			{
				if(_axleItemCollection == null)
					return 0;
				else
					return this._axleItemCollection.Count;
			}
		}
		#endregion

		#endregion

		/// <summary>
		/// Finds the position with Equals, and the first match wins; returns -1 for a null item, a
		/// missing collection or an empty one.
		/// </summary>
		public int GetItem(BaseItem item)
		{
			if(item == null || this._axleItemCollection == null || this._axleItemCollection.Count == 0)
			{
				return -1;
			}
			else
			{
				for(int i=0;i<this._axleItemCollection.Count;i++)
				{
					if(this._axleItemCollection[i].Equals(item))
					{
						return i;
					}
				}
				return -1;
			}
		}
		#region UpdateLayout
		private void UpdateLayout()
		{
			if(this._axleItemCollection == null)
				return;

			if(this._expansionState == 1)
			{
				// Each row takes ItemHeight plus a one-pixel gap, so three axles at 152 give 3 *
				// 153 = 459 pixels.
				this.Height = ((_axleItemCollection.Count * (_itemHeight + 1))+0);
			}
			else
			{
				this.Height = 0;
			}
		}

		#endregion
		#region OnPaint
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			int y=0;
			int i=0;
			if(this._axleItemCollection != null)
			{
				foreach(BaseItem item in this._axleItemCollection)
				{
					// Only the selected row is flagged Selected, and the owner's drawing uses that
					// flag to highlight it.
					DrawItemState state = DrawItemState.None;
					if(this._currrentSelectionIndex == i)
					{
						state |= DrawItemState.Selected;
					}

					DrawItemEventArgs die = new DrawItemEventArgs(
						e.Graphics,
						this.Font,
						new Rectangle (0,y,Width,_itemHeight),
						i,
						state);
					OnDrawItem(die,item);

					// Items must be AxleItem here, since the text is read through this cast.
					AxleItem ai = item as AxleItem;
					Brush backBrush = SystemBrushes.WindowText;
					RectangleF rect = new System.Drawing.RectangleF(0,y,Width,_itemHeight);
					e.Graphics.DrawString(ai.Text.ToString(),this.Font,backBrush,rect,System.Drawing.StringFormat.GenericDefault);
	
					// Stepping by ItemHeight + 1 matches the height formula in UpdateLayout and
					// the hit test in MouseDown.
					y += this._itemHeight + 1;
					i++;
				}
			}
		}

		#endregion
		#region OnPaintBackground		(Method)
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground (pevent);
		}

		#endregion
		#region SectionControl_Load	(Event)
		private void SectionControl_Load(object sender, System.EventArgs e)
		{
			this.UpdateLayout();
		}
		#endregion
		#region OnDrawItem(Event)
		/// <summary>
		/// Fired when an item is drawn
		/// </summary>
		/// <param name="e"></param>
		/// <param name="item"></param>
		protected virtual void OnDrawItem(DrawItemEventArgs e,BaseItem item)
		{
			if(this.DrawItem != null)
			{
				this.DrawItem.Invoke(this,e,item);
			}
		}
		#endregion
		#region SectionControl_DoubleClick	(Method)
		private void SectionControl_DoubleClick(object sender, System.EventArgs e)
		{
			if(this.SelectionDoubleClicked != null)
			{
				// No item is passed; FrameListView takes the selected row instead.
				this.SelectionDoubleClicked.Invoke(this,null);
			}
		}

		#endregion
		#region SectionControl_MouseDown		(Method)
		private void SectionControl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			int index;
			// Clicks above the top map to row 0 when there are rows and to -1 otherwise; any other
			// click maps to e.Y / (ItemHeight + 1), so y = 160 with height 152 is row 1.
			if(e.Y < 0)
				if(this._axleItemCollection == null)
					index = -1;
				else if(this._axleItemCollection.Count == 0)
					index = -1;
				else
					index = 0;
			else
				index = e.Y / (_itemHeight + 1);

			if(this.SelectedIndex != index)
			{
				_currrentSelectionIndex = index;
				this.Invalidate();
				this.OnSelectionChanged (this._currrentSelectionIndex);
			}
		}

		#endregion
		#region OnSelectionChanged	(Event)
		protected virtual void OnSelectionChanged(int index)
		{
			// A cleared selection reports null, and an index past the last row reports nothing.
			if(index==-1)
			{
				if(this.SelectionChanged != null)
					this.SelectionChanged.Invoke(this,null);
			}
			else if(this.SelectionChanged != null && this._axleItemCollection != null && index < this._axleItemCollection.Count)
			{
				this.SelectionChanged.Invoke(this,this._axleItemCollection[index]);
			}
		}

		#endregion
		#region SectionControl_GotFocus	(Event)
		/// <summary>
		/// Fired when the section control gets focus
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SectionControl_GotFocus(object sender, System.EventArgs e)
		{
			// Repaints on a focus change only when a row is selected.
			if(this._currrentSelectionIndex != -1)
			{
				this.Invalidate();
			}
		}

		#endregion
		#region SectionControl_LostFocus	(Event)
		/// <summary>
		/// Fired when the section control loses focus
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SectionControl_LostFocus(object sender, System.EventArgs e)
		{
			if(this._currrentSelectionIndex != -1)
			{
				this.Invalidate();
			}
		}

		#endregion
		#region OnSizeChanged		(Method)
		/// <summary>
		/// Fired when the size of the control is changed
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged (e);
			// Repaints after a resize so rows drawn at the old width are replaced.
			this.Invalidate();
		}

		#endregion
	}
}
