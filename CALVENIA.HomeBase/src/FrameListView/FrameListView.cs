/*
 * Shows up to four vehicle frames as a vertical stack of child controls, each frame being a start
 * strip, a SectionControl listing its axles, and a stop strip. LayoutSections binds the FrameItems
 * collection to these prebuilt slots, and Load and Resize call it once the axle images are loaded
 * and the width is known. Each SectionControl paints its rows by raising DrawItem. This control
 * answers by choosing an axle image in GetBitMap and scaling it into the row. Selection events
 * from sections and strips pass through SectionControl_SelectionChanged, which clears the other
 * selections before raising SelectionChanged again.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace CALVENIA.HomeBase.FrameListView
{
	/// <summary>
	/// Summary description for FrameListView.
	/// </summary>
	public class FrameListView : System.Windows.Forms.UserControl
	{
		#region Constants 
		/// <summary>
		/// Pixels trimmed from each side of a row before the axle image is drawn, so a 304x152 row
		/// gives a 296x144 image area offset by 4,4.
		/// </summary>
		private const int Buffer = 4;
		#endregion

		#region EventHandlers + delegates

		/// <summary>
		/// Raised from OnDrawItem before the built-in image drawing, with this control as sender
		/// and the row's item.
		/// </summary>
		public delegate void DrawItemEventHandler(object sender,DrawItemEventArgs e,BaseItem item);
		public event DrawItemEventHandler DrawItem;

		/// <summary>
		/// Carries the item forwarded from a section or frame strip, and SectionControl passes null
		/// when its selection is cleared.
		/// </summary>
		public delegate void SelectionChangedEventHandler(BaseItem item);
		public event SelectionChangedEventHandler SelectionChanged;

		/// <summary>
		/// Raised with the section's selected row, because sections report double-clicks without an
		/// item; the item is null when no valid row is selected.
		/// </summary>
		public delegate void SelectionDoubleClickedEventHandler(BaseItem item);
		public event SelectionDoubleClickedEventHandler SelectionDoubleClicked;
		#endregion

		#region Fields
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageListItems;

		private bool _selectable = true;
		private FrameItemCollection _frameItems = new FrameItemCollection();
		int _itemHeight = 50;
		int _selectedIndex = -1;
		float _tpVal = 1.0f;

        /// <summary>
        /// Static, so every instance shares it; the alpha scale at [3][3] starts at 0.2, but
        /// OnDrawItem overwrites it with _tpVal before each enabled draw.
        /// </summary>
        private static float[][] _ptsArray = {
			new float[] {1, 0, 0, 0, 0}, 
			new float[] {0, 1, 0, 0, 0}, 
			new float[] {0, 0, 1, 0, 0}, 
			new float[] {0, 0, 0, 0.2f, 0}, 
			new float[] {0, 0, 0, 0, 1}};

		/// <summary>
		/// Luminance weights 0.3, 0.59 and 0.11 turn each pixel gray, and OnDrawItem sets the alpha
		/// entry to 0.2 for disabled axles.
		/// </summary>
		ColorMatrix _colorMatrixGrayscale1 = new ColorMatrix(new float[][]{
			new float[]{0.3f, 0.3f, 0.3f, 0, 0},
			new float[]{0.59f, 0.59f, 0.59f, 0, 0},
			new float[]{0.11f, 0.11f, 0.11f, 0, 0},
			new float[]{0, 0, 0, 1, 0, 0},
			new float[]{0, 0, 0, 0, 1, 0},
			new float[]{0, 0, 0, 0, 0, 1}});

		ColorMatrix _colorMatrixGrayscale2 = new ColorMatrix(new float[][]{
			new float[]{0.5f, 0.5f, 0.5f, 0, 0},
			new float[]{0.5f, 0.5f, 0.5f, 0, 0},
			new float[]{0.5f, 0.5f, 0.5f, 0, 0},
			new float[]{0, 0, 0, 1, 0, 0},
			new float[]{0, 0, 0, 0, 1, 0},
			new float[]{0, 0, 0, 0, 0, 1}});


		/// <summary>
		/// Released in Dispose; OnDrawItem builds its own attributes for each draw instead of using
		/// this one.
		/// </summary>
		ImageAttributes _imageAttributesGrayscale = new ImageAttributes();

		private ArrayList controlList = new ArrayList();

		/// <summary>
		/// Four fixed slots, one per frame; index i of the three arrays belongs to the same frame,
		/// and LayoutSections fills them in FrameItems order.
		/// </summary>
		private SectionControl[] sectionControls = new SectionControl[4];
		private SectionFrame[] sectionFrameStart = new SectionFrame[4];
		private SectionFrame[] sectionFrameStop = new SectionFrame[4];

		/// <summary>
		/// Set while LayoutSections runs; it blocks a nested layout and makes OnDrawItem skip
		/// drawing.
		/// </summary>
		private bool _updating = false;
		#endregion
		/// <summary>
		/// Initializes a new instance of the FrameListView class.
		/// </summary>
		public FrameListView()
		{
			// This call is required by the Windows.Forms Designer.
			this.SetStyle(
				ControlStyles.UserPaint |
				ControlStyles.ResizeRedraw |
				ControlStyles.SupportsTransparentBackColor |
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer, true);

			// The image list must exist before the loop below reads its ImageSize to work out row
			// heights.
			InitializeComponent();
			_imageAttributesGrayscale.SetColorMatrix(_colorMatrixGrayscale1);

			for(int i = 0; i < 4; i++)
			{
				this.sectionControls[i] = new SectionControl();
				this.sectionControls[i].Dock = System.Windows.Forms.DockStyle.Top;
				this.sectionControls[i].DrawItem += new CALVENIA.HomeBase.FrameListView.SectionControl.DrawItemEventHandler(this.SectionControl_DrawItem);
				this.sectionControls[i].SelectionChanged += new CALVENIA.HomeBase.FrameListView.SectionControl.SelectionChangedEventHandler(this.SectionControl_SelectionChanged);
				this.sectionControls[i].SelectionDoubleClicked += new CALVENIA.HomeBase.FrameListView.SectionControl.SelectionDoubleClickedEventHandler(this.SectionControl_SelectionDoubleClicked);
				// Row height keeps the 200x100 image aspect at the control's width, so a 304-pixel
				// client width gives 304 / 200 * 100 = 152.
				this.sectionControls[i].ItemHeight = (int)(((float)this.ClientRectangle.Width) / (float)this.imageListItems.ImageSize.Width * this.imageListItems.ImageSize.Height);
				this.sectionControls[i].Visible = false;

				this.sectionFrameStart[i] = new CALVENIA.HomeBase.FrameListView.SectionFrame();
				this.sectionFrameStart[i].Dock = System.Windows.Forms.DockStyle.Top;
				this.sectionFrameStart[i].Height = 8;
				this.sectionFrameStart[i].FrameType = SectionFrame.FrameSectionType.Start;
				this.sectionFrameStart[i].SelectionChanged += new CALVENIA.HomeBase.FrameListView.SectionFrame.SelectionChangedEventHandler(this.SectionControl_SelectionChanged);
				this.sectionFrameStart[i].Visible = false;

				this.sectionFrameStop[i] = new CALVENIA.HomeBase.FrameListView.SectionFrame();
				this.sectionFrameStop[i].Dock = System.Windows.Forms.DockStyle.Top;
				this.sectionFrameStop[i].Height = 8;
				this.sectionFrameStop[i].FrameType = SectionFrame.FrameSectionType.Stop;
				this.sectionFrameStop[i].SelectionChanged += new CALVENIA.HomeBase.FrameListView.SectionFrame.SelectionChangedEventHandler(this.SectionControl_SelectionChanged);
				this.sectionFrameStop[i].Visible = false;
			}

			// Docked-top controls are stacked from the last added downward, so adding in reverse
			// puts frame 0's start strip at the top, then its section, then its stop strip, then
			// frame 1, and so on.
			this.Controls.Add(this.sectionFrameStop[3]);
			this.Controls.Add(this.sectionControls[3]);
			this.Controls.Add(this.sectionFrameStart[3]);
			this.Controls.Add(this.sectionFrameStop[2]);
			this.Controls.Add(this.sectionControls[2]);
			this.Controls.Add(this.sectionFrameStart[2]);
			this.Controls.Add(this.sectionFrameStop[1]);
			this.Controls.Add(this.sectionControls[1]);
			this.Controls.Add(this.sectionFrameStart[1]);
			this.Controls.Add(this.sectionFrameStop[0]);
			this.Controls.Add(this.sectionControls[0]);
			this.Controls.Add(this.sectionFrameStart[0]);



		}

		#region Properties 

		public bool Selectable
		{
			get { return _selectable; }
			set {_selectable = value;}
		}

		public FrameItemCollection FrameItems
		{
			get {return _frameItems;}
		}
		
		public int ItemHeight
		{
			get{return _itemHeight;}
			set{_itemHeight = value;}
		}

		public int SelectedIndex
		{
			get{return _selectedIndex;}
			set{_selectedIndex = value;}
		}

		public bool Updating
		{
			get{return _updating;}
			set{_updating = value;}
		}

		/// <summary>
		/// Rebinds the four slots to FrameItems: every slot is hidden first, then each frame in
		/// order shows its start strip, section and stop strip. FrameItems must hold at most four
		/// frames, since j indexes four-element arrays. Slots beyond the frame count stay hidden.
		/// </summary>
		public void LayoutSections()
		{
			// Guards against re-entry while child heights change during layout.
			if(!this.Updating)
			{
				this.Updating = true;

				if(this._frameItems != null)
				{
					int j = 0;
					for(int i = 0; i < 4; i++)
					{
						sectionFrameStop[i].Visible = false;
						sectionControls[i].Visible = false;
						sectionFrameStart[i].Visible = false;
					}

					foreach(FrameItem itm in _frameItems)
					{
						//Solves the bug with the padded frames.  Just makes the height of the sectioncontrels 
						//temp holder match up with the panel of 
						//CALVENIAHomebase form that it is part of so that
						//value of itemheight is not changed to (0) while drawing
						//thus it will not alter the frame lengths
						//after model info is saved.
						this.sectionControls[j].ItemHeight = (int)(((float)this.ClientRectangle.Width) / (float)this.imageListItems.ImageSize.Width * this.imageListItems.ImageSize.Height);

						this.sectionFrameStop[j].Frame = itm;
						this.sectionFrameStop[j].Visible = true;

						// The row height must already be set at this point, because the AxleItems
						// setter resizes the section right away to Count * (ItemHeight + 1).
						this.sectionControls[j].AxleItems = itm.AxleItems;
						this.sectionControls[j].ItemHeight = (int)(((float)this.ClientRectangle.Width) / (float)this.imageListItems.ImageSize.Width * this.imageListItems.ImageSize.Height);
						this.sectionControls[j].Visible = true;

						this.sectionFrameStart[j].Frame = itm;
						this.sectionFrameStart[j].Visible = true;

						j++;
					}
			}

				// Lets the stacked sections scroll when their combined height is larger than this
				// control.
				this.AutoScroll = true;

				this.Updating = false;
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed resources are released here; components also owns imageListItems, which
			// was created with it as container.
			if(disposing)
			{
				if(_imageAttributesGrayscale != null)
				{
					_imageAttributesGrayscale.Dispose();
					_imageAttributesGrayscale = null;
				}

				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Removing DrawItem Handler
		/// <summary>
		/// Removes the DrawItem and selection handlers
		/// from a section or frame
		/// </summary>
		/// <param name="c"></param>
		private void RemoveDrawItemHandler(Control c)
		{
			// Unsubscribes the handlers the constructor attached; delegate removal matches on
			// target and method, so the new delegate instances remove the originals. A frame strip
			// only had SelectionChanged wired.
			if(c != null)
			{
				if(c is SectionControl)
				{
					SectionControl s = c as SectionControl;
					if(s != null)
					{
						s.DrawItem -= new CALVENIA.HomeBase.FrameListView.SectionControl.DrawItemEventHandler(this.SectionControl_DrawItem);
						s.SelectionChanged -= new CALVENIA.HomeBase.FrameListView.SectionControl.SelectionChangedEventHandler(this.SectionControl_SelectionChanged);
						s.SelectionDoubleClicked -= new CALVENIA.HomeBase.FrameListView.SectionControl.SelectionDoubleClickedEventHandler(this.SectionControl_SelectionDoubleClicked);
					}
				}
				else if(c is SectionFrame)
				{
					SectionFrame s = c as SectionFrame;
					if(s != null)
					{
						s.SelectionChanged -= new CALVENIA.HomeBase.FrameListView.SectionFrame.SelectionChangedEventHandler(this.SectionControl_SelectionChanged);
					}
				}
			}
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
			this.imageListItems = new System.Windows.Forms.ImageList(this.components);
			// 
			// imageListItems
			// 
			this.imageListItems.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageListItems.ImageSize = new System.Drawing.Size(200, 100);
			this.imageListItems.TransparentColor = System.Drawing.Color.Fuchsia;

			// 
			// FrameListView
			// 

			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Name = "FrameListView";
			this.Size = new System.Drawing.Size(304, 360);
			this.Resize += new System.EventHandler(this.FrameListView_Resize);
			this.Load += new System.EventHandler(this.FrameListView_Load);

		}
		#endregion
		#region FrameListView_Load	(Event)
		/// <summary>
		/// GetBitMap reads these images by position, so the call order here fixes the indices it
		/// uses; IndependentSteeringLeftDr, the sixteenth call, is read as index 15. Layout runs
		/// only after all images are in place.
		/// </summary>
		private void FrameListView_Load(object sender, System.EventArgs e)
		{
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.FirstSteeringDrLeft.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.FirstSteeringNdLeft.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.IndependentNonSteering.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.IndependentSteeringLeft.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.NonSteeringDr.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.NonSteeringDrDM.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.NonSteeringNd.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.NonSteeringNdDM.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.OtherSteeringDr.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.OtherSteeringNd.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.TagDr.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.TagNd.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.RightDrFirst.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.RightNdFirst.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.RightIndependent.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.IndependentSteeringLeftDr.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.IndependentSteeringRightDr.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.IndependentOtherSteeringDr.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.IndependentNonSteeringDr.png", this.imageListItems);
			CALVENIA.HomeBase.Utils.Imagelist.AddEmbeddedResource("CALVENIA.HomeBase.Images.IndependentTagDr.png", this.imageListItems);
			LayoutSections();
		}
		#endregion
		#region OnSelectionChanged	(Protected,Virtual)
		/// <summary>
		/// Raises SelectionChanged only when something subscribes; item may be null.
		/// </summary>
		protected virtual void OnSelectionChanged(BaseItem item)
		{
			if(this.SelectionChanged != null)
			{
				this.SelectionChanged.Invoke(item);
			}
		}
		#endregion
		#region Selected Item		(Public)
		/// <summary>
		/// Reading returns the first section's selected row; setting selects the item in the first
		/// section that holds it and raises SelectionChanged, leaving other sections' selections as
		/// they are.
		/// </summary>
		public BaseItem SelectedItem
		{
			get
			{
				return GetSelectedItem();
			}

			set
			{
				SetSelectedItem(value,true);
			}
		}
		#endregion
		#region SetSelectedFrameAndAxle Functionality	(bool)
		/// <summary>
		/// Sets the selected frame and axle
		/// </summary>
		/// <param name="frameNumber"></param>
		/// <param name="axleNumber"></param>
		/// <returns></returns>
		public bool SetSelectedFrameAndAxle(int frameNumber, int axleNumber)
		{
			// Matches an axle on both its Number and its Frame's Number, so each axle needs a
			// Frame. Returns false and raises nothing when no section holds a match.
			bool returnval = false;
			
			int indx = -1;

			SectionControl sec = null;
			foreach(Control c in this.Controls)
			{
				if(c is SectionControl)
				{
					SectionControl s = (SectionControl)c;
					if(s.AxleItems != null)
					{
						foreach(AxleItem a in s.AxleItems)
						{
							// Every non-matching axle clears its section's selection, so sections
							// end with no selected row unless chosen below; if several axles
							// match, the last one found wins.
							if((a.Number == axleNumber) && (a.Frame.Number == frameNumber))
							{
								indx = s.GetItem(a);
								if(indx != -1)
								{
									sec = s;
									returnval = true;
								}
							}

							else
							{
								s.SelectedIndex = -1;
							}
						}
					}
				}
			}

			if(returnval)
			{
				// Selection is applied after the loop because a later non-matching axle in the
				// same section would have reset it to -1.
				sec.SelectedIndex = indx;
				this.OnSelectionChanged(sec.AxleItems[indx]);
			}

			return returnval;
		}
		#endregion
		#region SetSelectedItem		(bool,Private)
		/// <summary>
		/// Sets the selected item for this control
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		private bool SetSelectedItem(BaseItem item, bool raiseChangedEvent)
		{
			// A null or absent item gives -1 from every section, so the method returns false
			// without raising an event.
			foreach(Control c in this.Controls)
			{
				if(c is SectionControl)
				{
					SectionControl s = (SectionControl)c;
					int index = s.GetItem(item);
					if(index != -1)
					{
						s.SelectedIndex = index;  
						if(raiseChangedEvent)
						{
							this.OnSelectionChanged(s.AxleItems[index]);
						}
						return true;
					}
				}
			}

			return false;
		}

		#endregion
		#region GetSelectedItem		(BaseItem,Private)
		/// <summary>
		/// Gets the currently selected item to return
		/// </summary>
		/// <returns></returns>
		private BaseItem GetSelectedItem()
		{
			// Returns the first selected row in child-control order, or null when no section has a
			// selection.
			foreach(Control c in this.Controls)
			{
				if(c is SectionControl)
				{
					SectionControl s = (SectionControl)c;
					int index = s.SelectedIndex;
					if(index != -1)
					{
						return s.AxleItems[index];
					}
				}
			}

			return null;
		}

		#endregion
		#region DrawItem Functionality	(Private)
		private void SectionControl_DrawItem(object sender,DrawItemEventArgs e, BaseItem item)
		{
			this.OnDrawItem(e, item);
		}
		#endregion

		#region SelectionDoubleClicked
		/// <summary>
		/// The sender is cast to SectionControl because only sections subscribe to this handler.
		/// </summary>
		private void SectionControl_SelectionDoubleClicked(object sender, BaseItem item)
		{
			if(this.SelectionDoubleClicked != null)
			{
				// The section passes no item; take its selected row.
				SectionControl s = (SectionControl)sender;
				if(item == null && s.AxleItems != null && s.SelectedIndex >= 0 && s.SelectedIndex < s.AxleItems.Count)
				{
					item = s.AxleItems[s.SelectedIndex];
				}
				this.SelectionDoubleClicked.Invoke(item);
			}
		}
		#endregion


		#region SectionControl_SelectionChanged		(Private)
		/// <summary>
		/// Keeps one selection across the view: sections other than the sender lose their row. A
		/// strip sender selects every strip bound to the same frame, both start and stop, when
		/// Selectable is true, and deselects the rest; a section sender deselects all strips.
		/// </summary>
		private void SectionControl_SelectionChanged(object sender, BaseItem item)
		{
			foreach(Control c in this.Controls)
			{
				if(c is SectionControl)
				{
					SectionControl s = (SectionControl)c;
					if(s != sender)
					{
						s.SelectedIndex = -1;
					}
				}
				else if(c is SectionFrame)
				{
					SectionFrame senderFrame = null;
					if(sender is SectionFrame)
					{
						senderFrame = sender as SectionFrame;
					}

					SectionFrame s = (SectionFrame)c;
					if(senderFrame != null)
					{
						if(s.Frame != senderFrame.Frame)
						{
							s.Selected = false;
						}
						else if(s.Frame == senderFrame.Frame && this._selectable)
						{
							s.Selected = true;
						}
					}
					else
					{
						s.Selected = false;
					}
				}
			}
			// Raised after the clearing, so subscribers see the final selection state.
			this.OnSelectionChanged(item);
		}
		#endregion
		#region OnDrawItem		(Protected,Virtual)

		/// <summary>
		/// Draws nothing while LayoutSections is rebinding the slots.
		/// </summary>
		protected virtual void OnDrawItem(DrawItemEventArgs e,BaseItem item)
		{
			if(!this.Updating)
			{
				if(this.DrawItem != null) 
					this.DrawItem.Invoke(this,e,item);

				// DrawBackground uses the Selected state set by SectionControl.OnPaint, so a
				// selected row gets the highlight fill only when Selectable is true.
				if (_selectable )
				{
					e.DrawBackground();
				}

				RectangleF baseRect = new RectangleF(e.Bounds.X,e.Bounds.Y,e.Bounds.Width,e.Bounds.Height);
				baseRect.Inflate(-Buffer,-Buffer);

				Bitmap bmp;
				bmp = GetBitMap(item);
				// With no argument, MakeTransparent makes every pixel that matches the bitmap's
				// lower-left pixel color transparent.
				bmp.MakeTransparent();

				if(item.Enabled)
				{
					// Writes _tpVal, initialised to 1.0, into the shared matrix, so enabled axles
					// draw fully opaque despite the array's starting 0.2.
					_ptsArray[3][3] = _tpVal; 
					ColorMatrix cm = new ColorMatrix(_ptsArray); 
					ImageAttributes imgAttribs = new ImageAttributes(); 
					imgAttribs.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

					Rectangle r = new Rectangle((int)baseRect.X,(int)baseRect.Y,(int)baseRect.Width,(int)baseRect.Height);

					// The source rectangle is the full 200x100 image, scaled into the inset row
					// rectangle.
					e.Graphics.DrawImage(bmp,
						r,
						0,0,
						imageListItems.ImageSize.Width,this.imageListItems.ImageSize.Height,
						GraphicsUnit.Pixel,imgAttribs);

					imgAttribs.Dispose();
				}
				else
				{
					// Disabled axles are drawn gray at 20 percent opacity.
					_colorMatrixGrayscale1[3,3] = 0.2f;
					ImageAttributes sattr = new ImageAttributes(); 
					sattr.SetColorMatrix(_colorMatrixGrayscale1,ColorMatrixFlag.Default,ColorAdjustType.Bitmap);

					Rectangle r = new Rectangle((int)baseRect.X,(int)baseRect.Y,(int)baseRect.Width,(int)baseRect.Height);

					e.Graphics.DrawImage(bmp,
						r,
						0,0,
						imageListItems.ImageSize.Width,this.imageListItems.ImageSize.Height,
						GraphicsUnit.Pixel,sattr);
					sattr.Dispose();
				}

				bmp.Dispose();
			}
		}
		#endregion
		/// <summary>
		/// Chooses the axle image from the item's type and flags, returning the image-list position
		/// filled in FrameListView_Load. Each "as Bitmap" cast yields null if the stored image is
		/// not a Bitmap.
		/// </summary>
		private Bitmap GetBitMap(BaseItem item)
		{
			if(item is AxleItemPrimarySteering)
			{
				AxleItemPrimarySteering s = item as AxleItemPrimarySteering;
				if(s.SteeredByLeftSide)
				{
					if(s.Driven)
					{
						if(s.IndependentWheelSuspension)
						{
							return this.imageListItems.Images[15] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.IndependentSteeringLeftDr;
						}
						else
						{
							return this.imageListItems.Images[0] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.FirstSteeringDrLeft;
						}
					}
					else
					{
						if(s.IndependentWheelSuspension)
						{
							return this.imageListItems.Images[3] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.IndependentSteeringLeft;
						}
						else
						{
							return this.imageListItems.Images[1] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.FirstSteeringNdLeft;
						}
					}
				}
				else
				{
					if(s.Driven)
					{
						if(s.IndependentWheelSuspension)
						{
							return this.imageListItems.Images[16] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.IndependentSteeringRightDr;
						}
						else
						{
							return this.imageListItems.Images[12] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.RightDrFirst;
						}
					}
					else
					{
						if(s.IndependentWheelSuspension)
						{
							return this.imageListItems.Images[14] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.RightIndependent;
						}
						else
						{
							return this.imageListItems.Images[13] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.RightNdFirst;
						}
					}
				}
			}
			else if(item is AxleItemSecondarySteering)
			{
				// Both steering sides return the same images, so only Driven and
				// IndependentWheelSuspension decide.
				AxleItemSecondarySteering s = item as AxleItemSecondarySteering;
				if(s.SteeredByLeftSide)
				{
					if(s.Driven)
					{
						if(s.IndependentWheelSuspension)
						{
							return this.imageListItems.Images[17] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.IndependentOtherSteeringDr;
						}
						else
						{
							return this.imageListItems.Images[8] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.OtherSteeringDr;
						}
					}
					else
					{
						if(s.IndependentWheelSuspension)
						{
							return this.imageListItems.Images[2] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.IndependentNonSteering;
						}
						else
						{
							return this.imageListItems.Images[9] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.OtherSteeringNd;
						}
					}
				}
				else
				{
					if(s.Driven)
					{
						if(s.IndependentWheelSuspension)
						{
							return this.imageListItems.Images[17] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.IndependentOtherSteeringDr;
						}
						else
						{
							return this.imageListItems.Images[8] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.OtherSteeringDr;
						}
					}
					else
					{
						if(s.IndependentWheelSuspension)
						{
							return this.imageListItems.Images[2] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.IndependentNonSteering;
						}
						else
						{
							return this.imageListItems.Images[9] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.OtherSteeringNd;
						}
					}
				}
			}
			else if(item is AxleItemNonSteering)
			{
				AxleItemNonSteering nst = item as AxleItemNonSteering;
				if(nst.Driven)
				{
					if(nst.DoubleMountedWheel)
					{
						// Independent suspension overrides double mounting: driven gives 18,
						// undriven gives 2.
						if(nst.IndependentWheelSuspension)
						{
							return this.imageListItems.Images[18] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.IndependentNonSteeringDr;
						}
						else
						{
							return this.imageListItems.Images[5] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.NonSteeringDrDM;
						}
					}
					else
					{
						if(nst.IndependentWheelSuspension)
						{
							return this.imageListItems.Images[18] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.IndependentNonSteeringDr;
						}
						else
						{
							return this.imageListItems.Images[4] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.NonSteeringDr;
						}
					}
				}
				else
				{
					if(nst.DoubleMountedWheel)
					{
						if(nst.IndependentWheelSuspension)
						{
							return this.imageListItems.Images[2] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.IndependentNonSteering;
						}
						else
						{
							return this.imageListItems.Images[7] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.NonSteeringNdDM;
						}
					}
					else
					{
						if(nst.IndependentWheelSuspension)
						{
							return this.imageListItems.Images[2] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.IndependentNonSteering;
						}
						else
						{
							return this.imageListItems.Images[6] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.NonSteeringNd;
						}
					}
				}
			}
			else if(item is AxleItemTag)
			{
				AxleItemTag tg = item as AxleItemTag;
				if(tg.Driven)
				{
					if(tg.IndependentWheelSuspension)
					{
						return this.imageListItems.Images[19] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.IndependentTagDr;
					}
					else
					{
						return this.imageListItems.Images[10] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.TagDr;
					}
				}
				else
				{
					// Undriven tag axles use 11 whatever their suspension.
					return this.imageListItems.Images[11] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.TagNd;
				}
			}
			else //default Image
			{
				// Any other item type, a null item included, falls back to index 6.
				return this.imageListItems.Images[6] as Bitmap; //CALVENIA.HomeBase.Properties.Resources.NonSteeringNd;
			}
		}
		/// <summary>
		/// The selection is captured before relayout and restored after it, which raises
		/// SelectionChanged; if nothing was selected, nothing is restored.
		/// </summary>
		private void FrameListView_Resize(object sender, EventArgs e)
		{
			//Keeps the widths of the frames when switching 
			//between trailers in the form and switching from another form/application.
			BaseItem i = GetSelectedItem();

			//LayoutSections() is used as delayed setting of SectionControl.ItemHeight
			//This is because Trailer Info passed should be updated when switching to current
			//trailer from app A to app B, and vice versa.

			LayoutSections();

			SetSelectedItem(i,true);
		}

	}
}
