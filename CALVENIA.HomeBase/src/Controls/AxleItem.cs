/*
 * A user control that draws one axle as a picture taken from PNG resources embedded in the
 * assembly, with an optional check box in a left-docked panel and a hidden "frame:axle" label.
 * Setting AxleType or Driven calls UpdateBitmap. That method picks the image from the axle type
 * and the driven flag, grays it while the control is disabled, and then calls UpdateWith, which
 * scales the control's height to its parent's width. The click handler casts the parent to a
 * ListBox; AxleList sets itself as that parent when it draws each row. AxleCriteria and the two
 * WheelCriteria objects hold the per-axle and per-wheel data. They are created once per item and
 * exposed read-only.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Reflection;

using CALVENIA.HomeBase.cs;

#pragma warning disable

namespace CALVENIA.HomeBase.Controls 
{
	/// <summary>
	/// Stores information for vehicle representation
	/// </summary>
	public partial class AxleItem : System.Windows.Forms.UserControl 
	{        
        #region Types
        /// <summary>
        /// The first four members are solid-axle kinds and the next four are their independent
        /// counterparts. UpdateBitmap has one case for each of these eight.
        /// </summary>
        public enum EnumAxleType
        {
            PrimarySteering, SecondarySteering, NonSteering, TagAxle,
            IndependentPrimarySteering, IndependentSecondarySteering, IndependentNonSteering, IndependentTagAxle,
            /// <summary>
            /// Placed last, so its integer value equals the number of real axle kinds (8).
            /// UpdateBitmap has no case for it, so it falls to default and keeps the current image.
            /// </summary>
            NumberOfEnumAxleType
        }
        #endregion

        #region Delegates
        public delegate void DrawItemEventHandler(object sender, System.Windows.Forms.DrawItemEventArgs e);
        public delegate void SelectionClickedEventHandler(object sender, System.EventArgs eventArgs);
        public delegate void SelectionDoubleClickedEventHandler(object sender, System.EventArgs eventArgs);
        #endregion

        #region Events
        /// <summary>
        /// Raised only through OnDrawItem, which passes this item as the sender.
        /// </summary>
        [Category("Action")]
        [Description("The DrawItem event is raised when an owner draw control (such as Axle List) is to be redrawn.")]
        public virtual event DrawItemEventHandler DrawItem = null;

        /// <summary>
        /// Raised after a picture click has selected this item in the parent list; the double-click
        /// event below has no selection step.
        /// </summary>
        public virtual event SelectionClickedEventHandler SelectionClicked = null;
        public virtual event SelectionDoubleClickedEventHandler SelectionDoubleClicked = null;
        #endregion

        #region Fields
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Mirrors panel1.Visible, which the CheckBoxVisible setter keeps in step with this field;
        /// the default constructor sets both to false.
        /// </summary>
        private bool checkBoxVisible = true;
        private AxleItem.EnumAxleType _axleType = EnumAxleType.NonSteering;
        /// <summary>
        /// Both numbers start at -1 until a constructor or setter supplies them, so the label reads
        /// "-1:-1" at first.
        /// </summary>
        private int _axleNumber = -1;
        private int _frameNumber = -1;
        private string _axleNumberString = string.Empty;
        private bool _driven = false;
        private bool _steeringLeft = true;
        /// <summary>
        /// Both formats are built in the default constructor.
        /// </summary>
        StringFormat _formatRight = null;
        StringFormat _formatEllipsis = null;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// The full-colour image for the current type and driven flag. The picture box shows either
        /// this image or a grayscale copy of it.
        /// </summary>
        private System.Drawing.Bitmap _image = null;
        private System.Windows.Forms.Label label1;

        #region GrayScale
        // Make the Grayscale ColorMatrix
        private static System.Drawing.Imaging.ColorMatrix _colorMatrixGrayscale1 = new System.Drawing.Imaging.ColorMatrix(new float[][]
            {new float[]{.3f, .3f, .3f, 0, 0},
            new float[]{.59f, .59f, .59f, 0, 0},
            new float[]{.11f, .11f, .11f, 0, 0},
            new float[]{0, 0, 0, 1, 0, 0},
            new float[]{0, 0, 0, 0, 1, 0},
            new float[]{0, 0, 0, 0, 0, 1}});
        /// <summary>
        /// Gives each output channel half of each input channel. Only the first grayscale matrix is
        /// loaded into the shared attributes.
        /// </summary>
        private static System.Drawing.Imaging.ColorMatrix _colorMatrixGrayscale2 = new System.Drawing.Imaging.ColorMatrix(new float[][]
            {new float[]{.5f, .5f, .5f, 0, 0},
             new float[]{.5f, .5f, .5f, 0, 0},
             new float[]{.5f, .5f, .5f, 0, 0},
             new float[]{0, 0, 0, 1, 0, 0},
             new float[]{0, 0, 0, 0, 1, 0},
             new float[]{0, 0, 0, 0, 0, 1}});
        /// <summary>
        /// ImageAttributes to display bitmaps in grayscale
        /// </summary>
        private static System.Drawing.Imaging.ImageAttributes _imageAttributesGrayscale = new System.Drawing.Imaging.ImageAttributes();
        #endregion
        
        #region Data Members
		/// <summary>
		/// Created once per item and never replaced. Callers edit it through the AxleCriteria
		/// getter. Most numeric arguments start at -100000d.
		/// </summary>
		private CALVENIA.HomeBase.cs.AxleCriteria _axleCriteria = new CALVENIA.HomeBase.cs.AxleCriteria(0, 0, "", "", "", "", 0, 0, false, 0d,
            -100000d, -100000d, -100000d, -100000d, -100000d,
            -100000d, -100000d, -100000d, -100000d, -100000d,
            -100000d, -100000d, -100000d, -100000d, -100000d,
            -100000d, -100000d, -100000d, -100000d, -100000d,
            false, -100000d, -100000d);
        /// <summary>
        /// Built with the same argument list as the left wheel; only RightWheel, set in the
        /// constructor, tells the two apart.
        /// </summary>
        private CALVENIA.HomeBase.cs.WheelCriteria _wheelCriteriaRight = new CALVENIA.HomeBase.cs.WheelCriteria(0, "", "", 0, false,
            -100000d, -100000d, -100000d, -100000d,
            -100000d, -100000d, -100000d, -100000d,
            -100000d, -100000d, -100000d, -100000d,
            -100000d, -100000d, -100000d, -100000d);
        private CALVENIA.HomeBase.cs.WheelCriteria _wheelCriteriaLeft = new CALVENIA.HomeBase.cs.WheelCriteria(0, "", "", 0, false,
            -100000d, -100000d, -100000d, -100000d,
            -100000d, -100000d, -100000d, -100000d,
            -100000d, -100000d, -100000d, -100000d,
            -100000d, -100000d, -100000d, -100000d);
        #endregion
        /// <summary>
        /// Hosts checkBox1 and is docked left; when visible, its width is taken off the parent
        /// width in UpdateWith.
        /// </summary>
        private System.Windows.Forms.Panel panel1;

		#endregion

		#region Constructors and Initilizers
		/// <summary>
		/// Default Constructor
		/// </summary>
		public AxleItem()
		{  
            // Double buffering with all painting done in WM_PAINT, plus a redraw on resize;
            // transparent back colours need SupportsTransparentBackColor set first.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor
                | ControlStyles.DoubleBuffer
                | ControlStyles.AllPaintingInWmPaint
                , true);
			// Required for designer support
			InitializeComponent();
            // Overrides the Control back colour set in InitializeComponent; this works only
            // because SupportsTransparentBackColor was enabled above.
            this.BackColor = Color.Transparent;

            // The attributes object is static, so every new AxleItem loads the same first matrix
            // into the one instance shared by all items. That matrix puts the same weighted sum of
            // R, G and B into each colour channel and passes alpha through, which makes pixels
            // gray.
            _imageAttributesGrayscale.SetColorMatrix(_colorMatrixGrayscale1);

            // One format draws right-to-left; the other keeps text on a single line and trims it
            // with an ellipsis.
            _formatRight = new StringFormat(StringFormatFlags.DirectionRightToLeft);
            _formatEllipsis = new StringFormat();
            _formatEllipsis.FormatFlags = StringFormatFlags.NoWrap; 
            _formatEllipsis.Trimming = StringTrimming.EllipsisCharacter;

            _steeringLeft = true;
            // Goes through the property so that panel1 is hidden as well as the flag cleared.
            this.CheckBoxVisible = false;

            // Marks which side each wheel's criteria belong to.
            _wheelCriteriaLeft.RightWheel = false;
            _wheelCriteriaRight.RightWheel = true;

            // Fills the label before any numbers are set, giving "-1:-1".
            UpdateText();
		}

		/// <summary>
		/// Runs the default constructor first, so the defaults, formats and wheel sides are already
		/// in place.
		/// </summary>
		public AxleItem(int frameNumber, int axleNumber, AxleItem.EnumAxleType axleType, bool driven, bool checkBoxVisible, bool checkBoxState) : this()
		{
            // The AxleType and Driven setters each call UpdateBitmap, so the image is loaded once
            // for each of them. The image left in place reflects the final driven value.
            this.AxleType = axleType;
            this.CheckBoxVisible = checkBoxVisible;
            this.Checked = checkBoxState;

            // Written to the fields directly, so UpdateText runs only once, below, instead of once
            // per setter.
            _axleNumber = axleNumber;
            _frameNumber = frameNumber;
            this.Driven = driven;

            UpdateText();
		}
		#endregion

        /// <summary>
        /// Writes "frame:axle" into the hidden label; for example frame 2, axle 3 gives "2:3".
        /// </summary>
        private void UpdateText()
        {
            this.label1.Text = _frameNumber.ToString()+":"+_axleNumber.ToString();
        }
        #region Axle Numbers
        /// <summary>
        /// The axle number of the axle starting with the most steerable from the left
        /// </summary>
        public int AxleNumber
        {
            get
            {
                return this._axleNumber;
            }
            set
            {
                // Each number setter refreshes the label at once.
                _axleNumber = value;
                UpdateText();
            }
        } 
        public int FrameNumber
        {
            get
            {
                return this._frameNumber;
            }
            set
            {
                _frameNumber = value;
                UpdateText();
            }
        }
        #endregion

        #region Axle Type Functions
        /// <summary>
        /// Axle Type
        /// </summary>
        public EnumAxleType AxleType
        {
            get
            {
                return this._axleType;
            }
            set
            {
                // Reloads the image and recomputes the height for the new type.
                this._axleType = value;
                UpdateBitmap();
            }
        }

        /// <summary>
        /// Changing this flag does not reload the image; the next UpdateBitmap call reads it.
        /// </summary>
        public bool IsSteeringLeft
        {
            get
            {
                return _steeringLeft;
            }
            set
            {
                _steeringLeft = value;
            }
        }

        /// <summary>
        /// Is the axle driven for drive axles
        /// </summary>
        public bool Driven
        {
            get
            {
                return _driven;
            }
            set
            {
                // Driven and non-driven axles use different resources, so the image is rebuilt.
                _driven = value;
                UpdateBitmap();
            }
        }
        #endregion

        #region Check Box
        /// <summary>
        /// True value if the box is active
        /// </summary>
        public bool CheckBoxVisible
        {
            get
            {
                return this.checkBoxVisible;
            }
            set
            {
                checkBoxVisible = value;
                // Hiding the panel also changes the width used by UpdateWith; call UpdateBitmap or
                // UpdateWith afterwards to resize.
                this.panel1.Visible = value;
            }
        }
        /// <summary>
        /// True if checkbox is checked meaning a secondary steering (booster) axle has been selected
        /// </summary>
        public bool Checked
        {
            get
            {
                return this.checkBox1.Checked;
            }
            set
            {
                // Stored only in the check box; there is no separate field.
                this.checkBox1.Checked = value;
            }
        }
        #endregion

        /// <summary>
        /// Gives all the data criteria for the axle
        /// </summary>
        public CALVENIA.HomeBase.cs.AxleCriteria AxleCriteria
        {
            get
            {
                return this._axleCriteria;
            }
        }

        /// <summary>
        /// Gives all the data criteria for the left side wheel on the axle
        /// </summary>
        public CALVENIA.HomeBase.cs.WheelCriteria WheelCriteriaLeft
        {
            get
            {
                return this._wheelCriteriaLeft;
            }
        }

        /// <summary>
        /// Gives all the data criteria for the right side wheel on the axle
        /// </summary>
        public CALVENIA.HomeBase.cs.WheelCriteria WheelCriteriaRight
        {
            get
            {
                return this._wheelCriteriaRight;
            }
        }

        #region Bitmaps
        private void InitilizeImages()
        {
        }

        /// <summary>
        /// Returns a new bitmap of the same size, drawn through the shared grayscale attributes;
        /// the source bitmap is left unchanged. A new bitmap is made on every call.
        /// </summary>
        private System.Drawing.Bitmap ConvertToGrayscale(System.Drawing.Bitmap source)
        {
            System.Drawing.Image image = source;

            // Create a Bitmap the size of the original image
            System.Drawing.Bitmap grayImage = new System.Drawing.Bitmap(
                image.Width, image.Height);

            // Get a graphics object from the image so we can
            // draw on it
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(grayImage);

            // Draw the image on the graphic using out special ImageAttributes
            g.DrawImage(image, new System.Drawing.Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, System.Drawing.GraphicsUnit.Pixel, _imageAttributesGrayscale);

            // Dispose the Graphics object
            g.Dispose();

            // Ownership of the new bitmap passes to the caller, which places it in the picture
            // box.
            return grayImage;
        }

        /// <summary>
        /// Picks the resource by driven flag and then by axle type. It sets the picture box to that
        /// image, or to a grayscale copy when disabled, and then resizes the control. For example,
        /// with IsSteeringLeft true, Driven false and PrimarySteering, it loads
        /// FirstSteeringNdLeft.png. A new Bitmap is created from the resource stream on every call.
        /// </summary>
        public void UpdateBitmap()
        {
            // Images are chosen only while IsSteeringLeft is true; when it is false, _image keeps
            // whatever it held before.
            if (_steeringLeft)
            {
                if (_driven)
                {
                    // Some types share a resource; for example SecondarySteering and
                    // IndependentSecondarySteering both load OtherSteeringDr.png here.
                    switch (this._axleType)
                    {
                        case EnumAxleType.PrimarySteering:
                            _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.FirstSteeringDrLeft.png"));
                            break;
                        case EnumAxleType.SecondarySteering:
                            _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.OtherSteeringDr.png"));
                            break;
                        case EnumAxleType.NonSteering:
                            _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.NonSteeringDrDM.png"));
                            break;
                        case EnumAxleType.TagAxle:
                            _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.TagDr.png"));
                            break;
                        case EnumAxleType.IndependentPrimarySteering:
                            _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.IndependentSteeringLeft.png"));
                            break;
                        case EnumAxleType.IndependentSecondarySteering:
                            _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.OtherSteeringDr.png"));
                            break;
                        case EnumAxleType.IndependentNonSteering:
                            _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.IndependentNonSteering.png"));
                            break;
                        case EnumAxleType.IndependentTagAxle:
                            _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.TagDr.png"));
                            break;
                        // Reached only for NumberOfEnumAxleType or an out-of-range cast value;
                        // _image stays as it was.
                        default:
                            break;
                    }
                }
                else
                {
                    switch (this._axleType)
                    {
                        case EnumAxleType.PrimarySteering:
                            _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.FirstSteeringNdLeft.png"));
                            break;
                        case EnumAxleType.SecondarySteering:
                            _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.OtherSteeringNd.png"));
                            break;
                        case EnumAxleType.NonSteering:
                            _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.NonSteeringNdDM.png"));
                            break;
                        case EnumAxleType.TagAxle:
                            _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.TagNd.png"));
                            break;
                        case EnumAxleType.IndependentPrimarySteering:
                            _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.IndependentSteeringLeft.png"));
                            break;
                        case EnumAxleType.IndependentSecondarySteering:
                            _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.OtherSteeringNd.png"));
                            break;
                        case EnumAxleType.IndependentNonSteering:
                            _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.IndependentNonSteering.png"));
                            break;
                        case EnumAxleType.IndependentTagAxle:
                            _image = new Bitmap(this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.Images.TagNd.png"));
                            break;
                        default:
                            break;
                    }
                }
            }

            // Enabled is checked on each update, which is how OnEnabledChanged switches between
            // colour and gray.
            if (!this.Enabled)
            {
                this.pictureBox1.Image = ConvertToGrayscale(_image);
            }
            else
            {
                this.pictureBox1.Image = _image;
            }

            // The height follows the newly chosen image's aspect ratio.
            UpdateWith();
        }

        /// <summary>
        /// Rebuilds the image so it turns gray or back to colour, then repaints.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged (e);
            this.UpdateBitmap();
            this.Invalidate();
        }
        #endregion

        #region Size and Update Functions
        /// <summary>
        /// Sets Height so the image, scaled to fill the parent's width less the check-box panel,
        /// keeps its aspect ratio. For example, with parent width 240, a visible panel of width 24
        /// and a 288×120 image, the ratio is 216/288 = 0.75 and the height becomes 90. With the
        /// panel hidden, the ratio is 240/288 and the height becomes 100. With no parent, as inside
        /// the constructors, the height is left unchanged.
        /// </summary>
        public void UpdateWith()
        {
            if (this.Parent != null)
            {
                // The float casts keep the ratio fractional; integer division would give 0 here.
                float relation = 0;
                if (panel1.Visible)
                {
                    relation = (float)(this.Parent.Width - panel1.Width) / (float)_image.Width;
                }
                else
                {
                    relation = (float)(this.Parent.Width) / (float)_image.Width;
                }
                // The cast to int truncates toward zero.
                this.Height = (int)(_image.Height * relation);
            }
        }

        /// <summary>
        /// Raises the <see cref="DrawItem"/> event.
        /// </summary>
        protected virtual void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
        {
            // Raise an event to give the owner a chance to draw this item                
            if (DrawItem != null)
                DrawItem(this, e);
        } 
        #endregion

        #region Inherits
        /// <summary>
        /// Frees the designer container, if any, before the base control releases its child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Selects this item in the parent list, gives the list focus, then raises
        /// SelectionClicked. The ListBox selection-change events therefore fire before
        /// SelectionClicked.
        /// </summary>
        private void pictureBox1_Click(object sender, System.EventArgs e)
        {
            // The parent is expected to be the ListBox that AxleList.OnDrawItem assigned.
            ListBox list = this.Parent as ListBox;
            list.SelectedItem = this;
            list.Focus();
            if (SelectionClicked != null)
            {
                SelectionClicked(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Only raises the event; selection is left to the preceding single click.
        /// </summary>
        private void pictureBox1_DoubleClick(object sender, System.EventArgs e)
        {
            if (SelectionDoubleClicked != null)
            {
                SelectionDoubleClicked(this, EventArgs.Empty);
            }
        }
	}
}
