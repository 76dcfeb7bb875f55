/*
 * A Windows Forms plugin control for entering tire data on the wheels of one frame and axle of the
 * host's current order: tread depth at three points, pressure, ovality and rim deviation per tire,
 * plus general data for the selected tire. Setting Active to true loads criteria records for the
 * order's vehicle, picks the frame and axle and loads measured frame, axle, wheel and tire records
 * from the host's data layer into a TireData object. It then fills the text boxes from that object
 * and chooses the picture, click rectangles and leader lines from the axle type. Saving first
 * creates any missing frame, axle and wheel records, in both the set read with flag 0 and the set
 * read with flag 1. It then validates every number box, copies the boxes back into TireData and
 * updates or adds tire rows. A dirty flag, set by any text edit, triggers a save or a save prompt
 * on deactivation, on a frame or axle change and when another tire is clicked.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.cs;
using PureComponents.EntrySet.Extenders.VisualExtender;


namespace CALVENIA.TireManagment
{
    /// <summary>
    /// Serves as both the plugin object the host queries (license, caption, size, Active) and the
    /// visible control that paints the axle picture and handles clicks on it.
    /// </summary>
    internal class TireManagment : UserControl, IPluginClient
    {
        #region Private Fields

		/// <summary>
		/// Backing value for Active; the Active setter runs all loading when it becomes true and
		/// the save prompt when it becomes false.
		/// </summary>
		private bool isActivated;
        /// <summary>
        /// Built once in the constructor and handed to the host through GetLicenseCriteria and
        /// Licenses.
        /// </summary>
        private LicenseCriteria licensCriteria;
        /// <summary>
        /// Holds only licensCriteria; Licenses converts it to a typed LicenseCriteria array on each
        /// read.
        /// </summary>
        private ArrayList licensList;
        private const int xoffset = -2;
        private const int yoffset = 30;
        private IPluginHost pluginHost;
        private IDataLayer dataLayer;
        /// <summary>
        /// Source of orderDetail, looked up by the host's CurrentOrderDetailId in
        /// PopulateCriteriaObjects.
        /// </summary>
        private IOrderDetails iOrderDetails;
        /// <summary>
        /// Its OrderDetailId is the key for every FindFrames call in LoadAxles and FrameExist, so
        /// those calls need PopulateCriteriaObjects to have run with a positive order detail id.
        /// </summary>
        private OrderDetail orderDetail;
        /// <summary>
        /// RightHandDrive on this record chooses between the right-hand and left-hand bitmaps in
        /// SetDrawingInfo.
        /// </summary>
        private VehicleCriteria vehicleCriteria;
        /// <summary>
        /// Every frame criteria record of the vehicle; FrameExist creates one measured and one
        /// adjusted frame for each entry, numbered 1 to the array length.
        /// </summary>
        private FrameCriteria[] frameCriterias;
        private FrameCriteria frameCriteria;
        private AxleCriteria[] axlesCriteria;
        /// <summary>
        /// Criteria record of the current axle; its AxleType, Driven and AxleCriteriaId are read
        /// throughout, so it must be set before loading, drawing or saving. FindAxleCriteria never
        /// returns null, so a missing record shows up as AxleCriteriaId 0.
        /// </summary>
        private AxleCriteria axleCriteria;
        private WheelCriteria[] wheelsCriteria;
        private WheelCriteria leftWheelCriteria;
        private WheelCriteria rightWheelCriteira;
        /// <summary>
        /// Database id of the measured frame at the current frame number; 0 means no such record
        /// was found or created yet, and FrameExist treats 0 as the cue to create frames.
        /// </summary>
        private int frameId;
        /// <summary>
        /// Id of the matching frame in the set read with flag 1; each id below comes as such a
        /// pair, and the second of each pair is created next to the first but only the first is
        /// used to read tires.
        /// </summary>
        private int adjustFrameId;
        /// <summary>
        /// Measured axle id; 0 makes AxleExist add a new axle row and refresh the host's axle list.
        /// </summary>
        private int axleId;
        private int adjustAxleId;
        /// <summary>
        /// Measured left wheel id, set from the data layer or by LeftWheelExist; tires of the left
        /// side are read and written under this id.
        /// </summary>
        private int leftWheelId;
        private int adjustLeftWheelId;
        /// <summary>
        /// Measured right wheel id, set from the data layer or by RightWheelExist; it keys the
        /// right side's tire reads and writes.
        /// </summary>
        private int rightWheelId;
        private int adjustRightWheelId;
        private Frame[] measuredFrames;
        private Frame[] adjustedFrames;
        private Axle[] measuredAxles;
        private Axle[] adjustedAxles;
        /// <summary>
        /// The measured axle whose AxleNumber matched in LoadAxles; its AxleType is used only when
        /// the axle criteria record is missing (AxleCriteriaId 0).
        /// </summary>
        private Axle currentAxle;
        private Wheel measuredLeftWheel = null;
        private Wheel measuredRightWheel = null;
        /// <summary>
        /// Tires read for the left wheel; index 0 is loaded as the outer tire and index 1, when
        /// present, as the inner one. SaveTire uses the array length to choose between Update and
        /// Add.
        /// </summary>
        private Tire[] leftTires;
        /// <summary>
        /// Same layout as leftTires for the right wheel: index 0 outer, index 1 inner.
        /// </summary>
        private Tire[] rightTires;
        /// <summary>
        /// Fetched from the host's service manager on first use in AxleExist and reused afterwards.
        /// </summary>
        private ICommandService cmdsrv;
        /// <summary>
        /// Working copy of all four tire slots; filled by LoadTires, shown by SetGeneralTireData
        /// and SetCommonTireData, overwritten from the boxes by NewTireData and written out by
        /// SaveTire.
        /// </summary>
        private TireData currentTireData;
        /// <summary>
        /// Click and highlight rectangle of the left outer tire in control coordinates, set per
        /// axle type by SetClickableRectangles and used by both DetermineWheelClicked and
        /// DrawClickedWheelBox.
        /// </summary>
        private Rectangle rectangleLeftWheelOuter;
        /// <summary>
        /// Inner rectangles are only assigned for the two dual axle types, and only tested and
        /// drawn for those types.
        /// </summary>
        private Rectangle rectangleLeftWheelInner;
        private Rectangle rectangleRightWheelInner;
        private Rectangle rectangleRightWheelOuter;
        private Point locationOfMouseClick;
        /// <summary>
        /// Dirty flag: set by any text box edit and cleared after loading or a successful save.
        /// When false, SaveTire writes nothing and reports success.
        /// </summary>
        private bool textBoxChanged;
        private IConfigurationService configurationService;
        /// <summary>
        /// Marker for "no value" in every numeric field: FormatData maps it to and from an empty
        /// text box, and new frame, axle, wheel and tire rows are created with it in the unset
        /// fields.
        /// </summary>
        private double noValue = -100000;
        private SizeF sizeOfString;
        /// <summary>
        /// Chosen in LoadAxles and used to pick rectangles, bitmaps, leader lines and which inner
        /// tire controls are shown.
        /// </summary>
        private AxleTypes axleType;
        /// <summary>
        /// Set when a click picks a different tire than before, so DetermineWheelClicked reloads
        /// the general fields only on a real change.
        /// </summary>
        private bool selectedWheelChanged;
        /// <summary>
        /// Which tire the general fields belong to: 1 left outer, 2 right outer, 3 left inner, 4
        /// right inner. The same numbers become TireNumber in NewTireData. It is reset to 1 on each
        /// frame or axle change.
        /// </summary>
        private int selectedWheel = 1;
        /// <summary>
        /// Holds the data stored by the copy button so the paste button can read it back, including
        /// after a switch to another tire or axle.
        /// </summary>
        private Controller controller = new Controller();
        private FormSave fsave = new FormSave();
        private RadialConstructionTypeList radialList = new RadialConstructionTypeList();
        private string notValidNumber = string.Empty;
        private ToolTip toolTipCopy = new ToolTip();
        private ToolTip toolTipPaste = new ToolTip();
        private ToolTip toolTipSave = new ToolTip();
        private Size maxSizeForLabelRoadLegal = new Size(171, 107);
        /// <summary>
        /// Axle and frame numbers used when creating missing rows in AxleExist and FrameExist; they
        /// are refreshed from the data layer on activation and on each frame or axle change.
        /// </summary>
        private int axleNumber;
        private int frameNumber;
        /// <summary>
        /// Shared by every resource read in SetDrawingInfo; only the stream opened last is closed
        /// at the end of that method.
        /// </summary>
        private System.IO.Stream myStream;
        /// <summary>
        /// Axle picture drawn on the left rectangle; DrawWheelsAndLines draws nothing at all while
        /// this is null.
        /// </summary>
        private Image tireLeftBitmap;
        /// <summary>
        /// Second picture, loaded only for the two non-steering dual types; SetDrawingInfo resets
        /// it to null first so other types never draw a stale one.
        /// </summary>
        private Image tireRightBitmap;
        /// <summary>
        /// The left-facing gauge picture, drawn at the left outer gauge and, on dual axles, also at
        /// the right inner gauge.
        /// </summary>
        private Image pressureLeftGauge;
        private Image pressureRightGauge;
        /// <summary>
        /// Start and stop points of the leader lines joining each tread-depth box to its spot on
        /// the tire picture. Start points lie on the picture and stop points just above or below
        /// the matching box; for example the left outer line ends at (118, 523), five pixels above
        /// the box at (109, 528).
        /// </summary>
        private Point startPointLeftWheelPatternInnerInner;
        private Point stopPointLeftWheelPatternInnerInner;
        private Point startPointLeftWheelPatternInnerCenter;
        private Point stopPointLeftWheelPatternInnerCenter;
        private Point startPointLeftWheelPatternInnerOuter;
        private Point stopPointLeftWheelPatternInnerOuter;
        private Point startPointLeftWheelPatternOuterInner;
        private Point stopPointLeftWheelPatternOuterInner;
        private Point startPointLeftWheelPatternOuterCenter;
        private Point stopPointLeftWheelPatternOuterCenter;
        private Point startPointLeftWheelPatternOuterOuter;
        private Point stopPointLeftWheelPatternOuterOuter;
        private Point startPointRightWheelPatternInnerInner;
        private Point stopPointRightWheelPatternInnerInner;
        private Point startPointRightWheelPatternInnerCenter;
        private Point stopPointRightWheelPatternInnerCenter;
        private Point startPointRightWheelPatternInnerOuter;
        private Point stopPointRightWheelPatternInnerOuter;
        private Point startPointRightWheelPatternOuterInner;
        private Point stopPointRightWheelPatternOuterInner;
        private Point startPointRightWheelPatternOuterCenter;
        private Point stopPointRightWheelPatternOuterCenter;
        private Point startPointRightWheelPatternOuterOuter;
        private Point stopPointRightWheelPatternOuterOuter;
        /// <summary>
        /// Destination rectangles for the axle pictures and gauge images, set together with the
        /// leader points in SetDrawingInfo.
        /// </summary>
        private Rectangle leftBitmapRectangle;
        private Rectangle rightBitmapRectangle;
        private Rectangle leftGaugeOuterRectangle;
        private Rectangle leftGaugeInnerRectangle;
        private Rectangle rightGaugeOuterRectangle;
        private Rectangle rightGaugeInnerRectangle;
        private Label labelPatternOuterLeft;
        private Label labelPatternOuterRight;
        private Label labelPatternInnerLeft;
        private Label labelPatternInnerRight;
        private TextBox textBoxLeftWheelPatternInnerInner;
        private TextBox textBoxLeftWheelPatternInnerCenter;
        private TextBox textBoxLeftWheelPatternInnerOuter;
        private TextBox textBoxRightWheelPatternInnerInner;
        private TextBox textBoxRightWheelPatternInnerCenter;
        private TextBox textBoxRightWheelPatternInnerOuter;
        private TextBox textBoxLeftWheelPatternOuterInner;
        private TextBox textBoxLeftWheelPatternOuterCenter;
        private TextBox textBoxLeftWheelPatternOuterOuter;
        private TextBox textBoxRightWheelPatternOuterInner;
        private TextBox textBoxRightWheelPatternOuterCenter;
        private TextBox textBoxRightWheelPatternOuterOuter;
        private TextBox textBoxPressureOuterLeft;
        private TextBox textBoxPressureInnerLeft;
        private TextBox textBoxPressureInnerRight;
        private TextBox textBoxPressureOuterRight;
        private TextBox textBoxOvalityOuterLeft;
        private TextBox textBoxOvalityInnerLeft;
        private TextBox textBoxOvalityInnerRight;
        private TextBox textBoxOvalityOuterRight;
        private TextBox textBoxDeviationOuterLeft;
        private TextBox textBoxDeviationInnerLeft;
        private TextBox textBoxDeviationInnerRight;
        private TextBox textBoxDeviationOuterRight;
        private Label labelDeviationOuterLeft;
        private Label labelOvalityInner;
        private Label labelDeviationInner;
        private Label labelOvalityOuterRight;
        private Label labelDeviationOuterRight;
        private PictureBox pictureBoxPressureOuterLeft;
        private Label labelOvalityOuterLeft;
        private PictureBox pictureBoxPressureInnerLeft;
        private PictureBox pictureBoxPressureInnerRight;
        private PictureBox pictureBoxPressureOuterRight;
        /// <summary>
        /// Assembly that holds the embedded images opened by SetImages and SetDrawingInfo.
        /// </summary>
        private System.Reflection.Assembly assembly;

        #endregion

        /// <summary>
        /// Builds the designer controls and the license description; no data is loaded here, since
        /// that waits for Host to be set and Active to turn true.
        /// </summary>
        public TireManagment()
        {
            // Creates every child control, so it must run before anything touches them.
            InitializeComponent();

			licensCriteria = new LicenseCriteria();
			licensList = new ArrayList();

            // The control paints its own picture in the Paint handler; drawing to a back buffer
            // and ignoring separate background erases avoids flicker when Refresh or Invalidate is
            // called after a click or reload.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

            // Replaces the name "TireManagment" given by InitializeComponent; this is the value
            // the explicit IPluginHomeBase.Name returns.
            Name = "TireManagement";
			Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
			licensCriteria.ProductName = "HomeBase";
			licensCriteria.ProductVersion = ver.Major.ToString() + "." + ver.Minor.ToString();
			
			licensCriteria.ProductIdentifier = "TireManagement";
			licensCriteria.Caption = "Tire Management";
			licensCriteria.MachineIdPrefix = "j7-1";
			licensCriteria.TrialLength = 99999;
			licensCriteria.PrenumerationMaxLength = -1;

			licensCriteria.IntroNewRegistration = "Please register the Tire Management plugin.";
			licensCriteria.IntroLockUpCode = "Please unlock the Tire Management plugin.";

			licensCriteria.RegistrationFile = "";
      licensCriteria.RegURL = "http://registration.example/vision/kc/register.jsp?producttype=TireManagement&bitval=8192&";
			// The one criteria object is both returned directly and listed here, so Licenses and
			// GetLicenseCriteria describe the same license.
			licensList.Add(licensCriteria);

            // Cached once so later image loads need not resolve the assembly again.
            assembly = System.Reflection.Assembly.GetExecutingAssembly();
        }

        /// <summary>
        ///Select Bitmap property for client plugin.
        /// </summary>
        public System.Drawing.Bitmap Image
        {
            // Returns the embedded wheel picture for the host to show for this plugin.
            get
            {
                return Properties.Resources.wheel;
            }
        }

        /// <summary>
        /// Plugin graphic property.
        /// </summary>
        public IPluginGraphics Graphic
        {
            // The control itself provides the graphics interface the host asks for.
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Get/Set active plugin.
        /// </summary>
        public bool Active
        {
            // Reports the last value the host assigned.
            get
            {
                return this.isActivated;
            }
            // Activation reloads everything for the host's current order, frame and axle;
            // deactivation offers to save pending edits and detaches from frame and axle change
            // events.
            set
            {
                this.isActivated = value;

                // Every field below is rebuilt here because the order, frame or axle may have
                // changed while the plugin was inactive.
                if (isActivated)
                {
           
                    // Starters
                    frameId = 0;
                    // All ids go back to 0 so LoadAxles can fill only those that exist and the
                    // ...Exist methods know which rows still need creating.
                    adjustFrameId = 0;
                    axleId = 0;
                    adjustAxleId = 0;
                    leftWheelId = 0;
                    adjustLeftWheelId = 0;
                    rightWheelId = 0;
                    adjustRightWheelId = 0;

                    // Read again from the host in case the data layer changed since Host was set.
                    this.dataLayer = this.pluginHost.DataLayer;

                    //this event to search for new data after changing frame or axle
                    dataLayer.OnFrameOrAxleChanged += new FrameOrAxleChangedEventHandler(dataLayer_OnFrameOrAxleChanged);

                    // Must run before SetLastFrameAndAxle and LoadAxles, which read
                    // frameCriterias, axlesCriteria, axleCriteria and orderDetail.
                    PopulateCriteriaObjects();

                    // Without an order detail there is no vehicle to read, so criteria, tires and
                    // controls for tires stay unloaded.
                    if (pluginHost.CurrentOrderDetailId > 0)
                    {
                        // Moves the data layer to the last frame and last axle, so the view opens
                        // on the highest numbered axle.
                        SetLastFrameAndAxle();

                        LoadAxles();
                    }

                    // Read after SetLastFrameAndAxle so these match the frame and axle just
                    // chosen; AxleExist and FrameExist use them when creating rows.
                    axleNumber = dataLayer.CurrentAxleNumber;
                    frameNumber = dataLayer.CurrentFrameNumber;
                    // Populates Combobox
                    comboBoxRadial.DataSource = Enum.GetValues(typeof(RadialConstructionTypes));
                    // These steps read currentTireData and axleType, which only LoadAxles sets,
                    // hence the same order check as above.
                    if (pluginHost.CurrentOrderDetailId > 0)
                    {
                        // Runs before the data is filled in so the ovality and rim deviation boxes
                        // are shown or hidden from the loaded values.
                        SwitchControlsVisibility();
                        SetGeneralTireData();
                        SetCommonTireData();
                    
                        // Depends on axleType and axleCriteria set by LoadAxles.
                        SetClickableRectangles();
                    }

                    SetLanguage();

                    SetToolTips();

                    SetImages();
               
                    SetDrawingInfo();

                    // Filling the boxes above fires their TextChanged handlers, which set the
                    // dirty flag; clearing it here makes a fresh load count as unchanged.
                    textBoxChanged = false;

                    // Repaints at once so the new picture, lines and selection box show.
                    Refresh();
                }
                // Leaving the plugin: pending edits are saved only if the user answers Yes, and a
                // failed save shows a warning but does not stop deactivation.
                if (!isActivated)
                {
                    if (textBoxChanged)
                    {
                        if (MessageBox.Show(pluginHost.MainWindow, "Changes have been made, do you wish to save before continuing?", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            // SaveTire returns false only when a number box fails validation,
                            // which is why the warning names invalid numbers.
                            if (!SaveTire())
                            {
                                MessageBox.Show(pluginHost.MainWindow, "The changes could not be saved because a field does not hold a valid number.", "Warning");
                            }
                        }
                    }
                    //Removes the event when this is nolonger the active pluginclient
                    dataLayer.OnFrameOrAxleChanged -= new FrameOrAxleChangedEventHandler(dataLayer_OnFrameOrAxleChanged);
                }
            }
            
        }

        /// <summary>
        /// Swaps the caption text of the copy, paste and save buttons for embedded icons.
        /// </summary>
        private void SetImages()
        {
            using (System.IO.Stream s = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.copy.png"))
            {
                this.buttonCopy.Text = String.Empty;
                this.buttonCopy.Image = System.Drawing.Image.FromStream(s);
            }

            using (System.IO.Stream s = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.paste.png"))
            {
                this.buttonPaste.Text = String.Empty;
                this.buttonPaste.Image = System.Drawing.Image.FromStream(s);
            }

            using (System.IO.Stream s = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.floppy_disk.png"))
            {
                this.buttonSave.Text = String.Empty;
                this.buttonSave.Image = System.Drawing.Image.FromStream(s);
            }
        }

        /// <summary>
        /// Hover texts come from the localized string resources.
        /// </summary>
        private void SetToolTips()
        {
            this.toolTipCopy.SetToolTip(buttonCopy, global::CALVENIA.TireManagment.Resources.Strings.ButtonCopyInfo);
            this.toolTipPaste.SetToolTip(buttonPaste, global::CALVENIA.TireManagment.Resources.Strings.ButtonPasteInfo);
            this.toolTipSave.SetToolTip(buttonSave, global::CALVENIA.TireManagment.Resources.Strings.Save);
        }

        /// <summary>
        /// Reapplies localized texts to labels and extender captions each time the plugin is
        /// activated.
        /// </summary>
        private void SetLanguage()
        {
           
            labelDeviationInner.Text = global::CALVENIA.TireManagment.Resources.Strings.Deviation;
            labelDeviationOuterLeft.Text = global::CALVENIA.TireManagment.Resources.Strings.Deviation;
            labelDeviationOuterRight.Text = global::CALVENIA.TireManagment.Resources.Strings.Deviation;
            labelOvalityInner.Text = global::CALVENIA.TireManagment.Resources.Strings.Ovality;
            labelOvalityOuterLeft.Text = global::CALVENIA.TireManagment.Resources.Strings.Ovality;
            labelOvalityOuterRight.Text = global::CALVENIA.TireManagment.Resources.Strings.Ovality;
            labelPatternInnerLeft.Text = global::CALVENIA.TireManagment.Resources.Strings.TreadDepthMM;
            labelPatternInnerRight.Text = global::CALVENIA.TireManagment.Resources.Strings.TreadDepthMM;
            labelPatternOuterLeft.Text = global::CALVENIA.TireManagment.Resources.Strings.TreadDepthMM;
            labelPatternOuterRight.Text = global::CALVENIA.TireManagment.Resources.Strings.TreadDepthMM;
            visualExtender1.GetCaption(textBoxManufacturer).Text = global::CALVENIA.TireManagment.Resources.Strings.Manufacturer;
            visualExtender1.GetCaption(textBoxModel).Text = global::CALVENIA.TireManagment.Resources.Strings.Model;
            visualExtender1.GetCaption(textBoxRatio).Text = global::CALVENIA.TireManagment.Resources.Strings.AspectRatio;
            visualExtender1.GetCaption(textBoxWidth).Text = global::CALVENIA.TireManagment.Resources.Strings.Width;
            visualExtender1.GetCaption(textBoxSize).Text = global::CALVENIA.TireManagment.Resources.Strings.Size;
            visualExtender1.GetCaption(textBoxMilage).Text = global::CALVENIA.TireManagment.Resources.Strings.Milage;
            visualExtender1.GetCaption(panelGeneralTireInfo).Text = global::CALVENIA.TireManagment.Resources.Strings.GeneralInfo;
            // Kept for ValidateNumber, which shows it next to any box that fails to parse.
            notValidNumber = global::CALVENIA.TireManagment.Resources.Strings.NotValidNumber;

            this.checkBoxMeasureOvality.Text = global::CALVENIA.TireManagment.Resources.Strings.MeasureOvality;
            this.checkBoxMeasureRimDeviation.Text = global::CALVENIA.TireManagment.Resources.Strings.MeasureRimDeviation;
        }

        /// <summary>
        /// Sets the clickable rectangles, based on axletype
        /// </summary>
        private void SetClickableRectangles()
        {
            // Hit rectangles match the picture drawn for each axle type, so a change to one of the
            // bitmaps in SetDrawingInfo needs a matching change here. SteeringSingle, for example,
            // makes the left tire x 156 to 231 and y 259 to 482.
            switch (axleType)
            {
                case AxleTypes.SteeringSingle:
                    this.rectangleLeftWheelOuter = new Rectangle(156, 259, 76, 224);
                    this.rectangleRightWheelOuter = new Rectangle(542, 259, 76, 224);
                    break;

                case AxleTypes.SteeringDuble:
                    this.rectangleLeftWheelOuter = new Rectangle(156, 259, 80, 224);
                    this.rectangleRightWheelOuter = new Rectangle(542, 259, 76, 224);
                    break;

                // Only the dual types get inner rectangles, the only ones that allow selecting
                // wheels 3 and 4.
                case AxleTypes.NonSteeringDual:
                case AxleTypes.NonSteeringDualAlternative:
                    this.rectangleLeftWheelOuter = new Rectangle(157, 258, 67, 226);
                    this.rectangleLeftWheelInner = new Rectangle(228, 258, 67, 226);
                    this.rectangleRightWheelInner = new Rectangle(475, 258, 67, 226);
                    this.rectangleRightWheelOuter = new Rectangle(549, 258, 67, 226);
                    break;

                case AxleTypes.NonSteeringSingle:
                    this.rectangleLeftWheelOuter = new Rectangle(156, 259, 76, 224);
                    this.rectangleRightWheelOuter = new Rectangle(542, 259, 76, 224);
                    break;

                case AxleTypes.DrivingDual:
                case AxleTypes.DrivingDualAlternative:
                case AxleTypes.DrivingTandum:
                    this.rectangleLeftWheelOuter = new Rectangle(158, 312, 68, 174);
                    this.rectangleRightWheelOuter = new Rectangle(548, 312, 68, 174);
                    break;

                case AxleTypes.DrivingSingle:
                    this.rectangleLeftWheelOuter = new Rectangle(158, 284, 68, 204);
                    this.rectangleRightWheelOuter = new Rectangle(548, 284, 68, 204);
                    break;

                // With no known type the width depends on whether the axle is driven: 68 pixels
                // when driven, 88 when not, with the right rectangle moved left to 528 to match.
                case AxleTypes.Unknown:
                    if (axleCriteria.Driven)
                    {
                        rectangleLeftWheelOuter = new Rectangle(158, 259, 68, 224);
                        rectangleRightWheelOuter = new Rectangle(548, 259, 68, 224);
                    }
                    else
                    {
                        rectangleLeftWheelOuter = new Rectangle(158, 259, 88, 224);
                        rectangleRightWheelOuter = new Rectangle(528, 259, 88, 224);
                    }
                    break;

                default:
                    this.rectangleLeftWheelOuter = new Rectangle(156, 259, 76, 224);
                    this.rectangleRightWheelOuter = new Rectangle(542, 259, 76, 224);
                    break;
            }
        }

        /// <summary>
        /// Based on search in database set the last saved frame and axle
        /// </summary>
        private void SetLastFrameAndAxle()
        {
                // Uses the criteria counts as numbers: with 2 frame criteria and 3 axle criteria
                // on frame 2, it selects frame 2, axle 3 and calls SetFrameAndAxle(2, 3). With no
                // axle criteria on the current frame it falls back to frame 1, axle 1.
                if (axlesCriteria.Length != 0)
                {
                    frameCriteria = FindFrameCriteria(frameCriterias, frameCriterias.Length);
                    axlesCriteria = dataLayer.AxlesCriteria.FindByFrame(frameCriteria.FrameCriteriaId);
                    axleCriteria = FindAxleCriteria(axlesCriteria, axlesCriteria.Length);
                    dataLayer.SetFrameAndAxle(frameCriterias.Length, axlesCriteria.Length);
                }
                else
                {
                    dataLayer.SetFrameAndAxle(1, 1);
                }
        }

        /// <summary>
        /// Search database for tire specification based on current order, frame and axle
        /// </summary>
        private void PopulateCriteriaObjects()
        {
            // Without an order detail no criteria are read, and every criteria field keeps its
            // previous value.
            if (pluginHost.CurrentOrderDetailId > 0)
            {
                // A frame number below 1 means no position was chosen yet, so the data layer and
                // local counters start at frame 1, axle 1.
                if (dataLayer.CurrentFrameNumber < 1)
                {
                    dataLayer.SetFrameAndAxle(1, 1);
                    axleNumber = 1;
                    frameNumber = 1;
                }

                iOrderDetails = dataLayer.OrderDetails;
                // The lookup chain goes order detail, vehicle, frames, current frame, its axles,
                // current axle, its wheels, each step keyed by the id found in the step before.
                orderDetail = iOrderDetails.Find(this.pluginHost.CurrentOrderDetailId);
                vehicleCriteria = dataLayer.VehiclesCriteria.Find(orderDetail.VehicleCriteriaId);
                frameCriterias = dataLayer.FramesCriteria.FindByVehicle(vehicleCriteria.VehicleCriteriaId);
                // The Find... helpers return a placeholder with id 0 when nothing matches, so the
                // chain below keeps running even if no frame or axle criteria exist for this
                // position.
                frameCriteria = FindFrameCriteria(frameCriterias, dataLayer.CurrentFrameNumber);
                axlesCriteria = dataLayer.AxlesCriteria.FindByFrame(frameCriteria.FrameCriteriaId);
                axleCriteria = FindAxleCriteria(axlesCriteria, dataLayer.CurrentAxleNumber);
                wheelsCriteria = dataLayer.WheelsCriteria.FindByAxleCriteria(axleCriteria.AxleCriteriaId);
                // The left wheel record is the one with RightWheel false, the right one with
                // RightWheel true; FindWheelCriteria takes the first match of each.
                leftWheelCriteria = FindWheelCriteria(wheelsCriteria, false);
                rightWheelCriteira = FindWheelCriteria(wheelsCriteria, true);
            }
        }

        /// <summary>
        /// Saves data and sets new index for current frame and axle, loads new data and repaints screen
        /// </summary>
        private void dataLayer_OnFrameOrAxleChanged(object sender, EventArgs e)
        {
            // Pending edits of the axle shown so far are written first. If validation fails
            // nothing is reloaded, and the boxes keep that axle's entries with error icons beside
            // the invalid ones.
            if (SaveTire())
            {
                frameNumber = dataLayer.CurrentFrameNumber;
                axleNumber = dataLayer.CurrentAxleNumber;

                frameId = 0;
                adjustFrameId = 0;
                axleId = 0;
                adjustAxleId = 0;
                leftWheelId = 0;
                adjustLeftWheelId = 0;
                rightWheelId = 0;
                adjustRightWheelId = 0;

                // Reloads criteria for the new position before LoadAxles reads them.
                PopulateCriteriaObjects();

                // Each newly shown axle starts with the left outer tire selected.
                selectedWheel = 1;
					// Tire loading needs an order detail; without one only the pictures are
					// refreshed.
					if (pluginHost.CurrentOrderDetailId > 0)
					{
                LoadAxles();
                SwitchControlsVisibility();
                SetGeneralTireData();
                SetCommonTireData();
                
                SetClickableRectangles();
					}

                SetDrawingInfo();

                textBoxChanged = false;

                Refresh();
            }
        }

        /// <summary>
        /// Loads the gauge pictures and, per axle type, the axle bitmap, its rectangle, the gauge
        /// rectangles and the leader line end points. Each type's block sets every value that
        /// DrawWheelsAndLines reads for that type.
        /// </summary>
        private void SetDrawingInfo()
        {
            myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.tyrePressureGaugeLeft.png");
            pressureLeftGauge = System.Drawing.Image.FromStream(myStream);

            myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.tyrePressureGaugeRight.png");
            pressureRightGauge = System.Drawing.Image.FromStream(myStream);

            // Only the dual block below loads a second bitmap; all other types draw just the left
            // one.
            tireRightBitmap = null;
            if (axleType == AxleTypes.SteeringSingle)
            {
                if (vehicleCriteria.RightHandDrive)
                {
                    if (axleCriteria.Driven)
                    {
                        myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.RightDrFirst.png");
                        tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                        
                        // The single wide bitmap covers both wheels, from x 160 to 613 and y 190
                        // to 483.
                        leftBitmapRectangle = new Rectangle(160, 190, 454, 294);
                    }
                    else
                    {
                        myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.RightNdFirst.png");
                        tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                        
                        leftBitmapRectangle = new Rectangle(160, 190, 454, 294);
                    }
                }
                else
                {
                    if (axleCriteria.Driven)
                    {
                        myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.FirstSteeringDrLeft.png");
                        tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                        
                        leftBitmapRectangle = new Rectangle(160, 190, 454, 294);
                    }
                    else
                    {
                        myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.FirstSteeringNdLeft.png");
                        tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                        
                        leftBitmapRectangle = new Rectangle(160, 190, 454, 294);
                    }
                }
                // Set for this type although no right bitmap is loaded for it.
                rightBitmapRectangle = new Rectangle(418, 190, 200, 292);
                leftGaugeOuterRectangle = new Rectangle(113, 414, 48, 48);
                rightGaugeOuterRectangle = new Rectangle(613, 414, 48, 48);
                // Outer leader lines fan from three points across the tire's bottom edge down to
                // the three tread boxes at y 528; only the x positions differ slightly between
                // types.
                startPointLeftWheelPatternOuterOuter = new Point(178, 459);
                stopPointLeftWheelPatternOuterOuter = new Point(118, 523);
                startPointLeftWheelPatternOuterCenter = new Point(191, 458);
                stopPointLeftWheelPatternOuterCenter = new Point(191, 523);
                startPointLeftWheelPatternOuterInner = new Point(203, 458);
                stopPointLeftWheelPatternOuterInner = new Point(255, 523);
                startPointRightWheelPatternOuterInner = new Point(568, 462);
                stopPointRightWheelPatternOuterInner = new Point(512, 523);
                startPointRightWheelPatternOuterCenter = new Point(579, 463);
                stopPointRightWheelPatternOuterCenter = new Point(579, 523);
                startPointRightWheelPatternOuterOuter = new Point(591, 463);
                stopPointRightWheelPatternOuterOuter = new Point(647, 523);
            }
            // The SteeringDuble picture depends only on Driven, not on the drive side.
            if (axleType == AxleTypes.SteeringDuble)
            {
                if (axleCriteria.Driven)
                {
                    myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.OtherSteeringDr.png");
                    tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                    
                    leftBitmapRectangle = new Rectangle(160, 190, 454, 294);
                }
                else
                {
                    myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.OtherSteeringNd.png");
                    tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                    
                    leftBitmapRectangle = new Rectangle(160, 190, 454, 294);
                }
                leftGaugeOuterRectangle = new Rectangle(113, 414, 48, 48);
                rightGaugeOuterRectangle = new Rectangle(613, 414, 48, 48);
                startPointLeftWheelPatternOuterOuter = new Point(181, 458);
                stopPointLeftWheelPatternOuterOuter = new Point(118, 523);
                startPointLeftWheelPatternOuterCenter = new Point(193, 458);
                stopPointLeftWheelPatternOuterCenter = new Point(193, 523);
                startPointLeftWheelPatternOuterInner = new Point(206, 458);
                stopPointLeftWheelPatternOuterInner = new Point(255, 523);
                startPointRightWheelPatternOuterInner = new Point(568, 462);
                stopPointRightWheelPatternOuterInner = new Point(512, 523);
                startPointRightWheelPatternOuterCenter = new Point(579, 462);
                stopPointRightWheelPatternOuterCenter = new Point(579, 523);
                startPointRightWheelPatternOuterOuter = new Point(591, 462);
                stopPointRightWheelPatternOuterOuter = new Point(647, 523);
            }
            // Dual axles draw two pictures and four gauges and need leader lines for both inner
            // tires, which run up to the tread boxes at y 202.
            if (axleType == AxleTypes.NonSteeringDual || axleType == AxleTypes.NonSteeringDualAlternative)
            {
                myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.NonSteeringLeftWheel.png");
                tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.NonSteeringRightWheel.png");
                tireRightBitmap = System.Drawing.Image.FromStream(myStream);
                
                leftBitmapRectangle = new Rectangle(158, 190, 193, 292);
                rightBitmapRectangle = new Rectangle(419, 190, 198, 292);
                leftGaugeOuterRectangle = new Rectangle(110, 414, 48, 48);
                rightGaugeInnerRectangle = new Rectangle(430, 414, 48, 48);
                leftGaugeInnerRectangle = new Rectangle(293, 414, 48, 48);
                rightGaugeOuterRectangle = new Rectangle(617, 414, 48, 48);
                startPointLeftWheelPatternOuterOuter = new Point(177, 461);
                stopPointLeftWheelPatternOuterOuter = new Point(118, 523);
                startPointLeftWheelPatternOuterCenter = new Point(187, 462);
                stopPointLeftWheelPatternOuterCenter = new Point(187, 523);
                startPointLeftWheelPatternOuterInner = new Point(199, 461);
                stopPointLeftWheelPatternOuterInner = new Point(255, 523);
                startPointRightWheelPatternOuterInner = new Point(575, 462);
                stopPointRightWheelPatternOuterInner = new Point(512, 523);
                startPointRightWheelPatternOuterCenter = new Point(586, 463);
                stopPointRightWheelPatternOuterCenter = new Point(586, 523);
                startPointRightWheelPatternOuterOuter = new Point(597, 464);
                stopPointRightWheelPatternOuterOuter = new Point(647, 523);
                startPointLeftWheelPatternInnerInner = new Point(277, 279);
                stopPointLeftWheelPatternInnerInner = new Point(333, 225);
                startPointLeftWheelPatternInnerCenter = new Point(266, 278);
                stopPointLeftWheelPatternInnerCenter = new Point(266, 225);
                startPointLeftWheelPatternInnerOuter = new Point(254, 279);
                stopPointLeftWheelPatternInnerOuter = new Point(197, 225);
                startPointRightWheelPatternInnerInner = new Point(495, 279);
                stopPointRightWheelPatternInnerInner = new Point(440, 225);
                startPointRightWheelPatternInnerCenter = new Point(506, 279);
                stopPointRightWheelPatternInnerCenter = new Point(506, 225);
                startPointRightWheelPatternInnerOuter = new Point(517, 279);
                stopPointRightWheelPatternInnerOuter = new Point(573, 225);
            }
            // This block is followed by the DrivingSingle or DrivingTandum block below, which
            // overwrites the bitmap rectangle with (160, 290, 454, 194) and sets the same leader
            // points again.
            if (axleType == AxleTypes.DrivingTandum)
            {
                myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.IndependentTagDr.png");
                tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                
                leftBitmapRectangle = new Rectangle(160, 190, 454, 294);
                leftGaugeOuterRectangle = new Rectangle(113, 414, 48, 48);
                rightGaugeOuterRectangle = new Rectangle(613, 414, 48, 48);
                startPointLeftWheelPatternOuterOuter = new Point(181, 458);
                stopPointLeftWheelPatternOuterOuter = new Point(118, 523);
                startPointLeftWheelPatternOuterCenter = new Point(191, 460);
                stopPointLeftWheelPatternOuterCenter = new Point(191, 523);
                startPointLeftWheelPatternOuterInner = new Point(204, 460);
                stopPointLeftWheelPatternOuterInner = new Point(255, 523);
                startPointRightWheelPatternOuterInner = new Point(568, 462);
                stopPointRightWheelPatternOuterInner = new Point(512, 523);
                startPointRightWheelPatternOuterCenter = new Point(581, 462);
                stopPointRightWheelPatternOuterCenter = new Point(581, 523);
                startPointRightWheelPatternOuterOuter = new Point(592, 462);
                stopPointRightWheelPatternOuterOuter = new Point(647, 523);
            }
            if (axleType == AxleTypes.NonSteeringSingle)
            {
                if (axleCriteria.Driven)
                {
                    myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.TagDr.png");
                    tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                    
                    leftBitmapRectangle = new Rectangle(160, 190, 454, 294);
                }
                else
                {
                    myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.TagNd.png");
                    tireLeftBitmap = System.Drawing.Image.FromStream(myStream);

                    leftBitmapRectangle = new Rectangle(160, 190, 454, 294);
                }
                leftGaugeOuterRectangle = new Rectangle(113, 414, 48, 48);
                rightGaugeOuterRectangle = new Rectangle(613, 414, 48, 48);
                startPointLeftWheelPatternOuterOuter = new Point(181, 458);
                stopPointLeftWheelPatternOuterOuter = new Point(118, 523);
                startPointLeftWheelPatternOuterCenter = new Point(191, 460);
                stopPointLeftWheelPatternOuterCenter = new Point(191, 523);
                startPointLeftWheelPatternOuterInner = new Point(204, 460);
                stopPointLeftWheelPatternOuterInner = new Point(255, 523);
                startPointRightWheelPatternOuterInner = new Point(568, 462);
                stopPointRightWheelPatternOuterInner = new Point(512, 523);
                startPointRightWheelPatternOuterCenter = new Point(581, 462);
                stopPointRightWheelPatternOuterCenter = new Point(581, 523);
                startPointRightWheelPatternOuterOuter = new Point(592, 462);
                stopPointRightWheelPatternOuterOuter = new Point(647, 523);
            }
            if (axleType == AxleTypes.DrivingDual)
            {
                if (vehicleCriteria.RightHandDrive)
                {
                    if (axleCriteria.Driven)
                    {
                        myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.IndependentSteeringRightDr.png");
                        tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                    }
                    else
                    {
                        myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.RightIndependent.png");
                        tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                    }
                }
                else
                {
                    if (axleCriteria.Driven)
                    {
                        myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.IndependentSteeringLeftDr.png");
                        tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                    }
                    else
                    {
                        myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.IndependentSteeringLeft.png");
                        tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                    }
                }
                leftBitmapRectangle = new Rectangle(160, 190, 454, 294);

                leftGaugeOuterRectangle = new Rectangle(114, 414, 48, 48);
                rightGaugeOuterRectangle = new Rectangle(612, 414, 48, 48);
                startPointLeftWheelPatternOuterOuter = new Point(181, 458);
                stopPointLeftWheelPatternOuterOuter = new Point(118, 523);
                startPointLeftWheelPatternOuterCenter = new Point(191, 460);
                stopPointLeftWheelPatternOuterCenter = new Point(191, 523);
                startPointLeftWheelPatternOuterInner = new Point(204, 460);
                stopPointLeftWheelPatternOuterInner = new Point(255, 523);
                startPointRightWheelPatternOuterInner = new Point(568, 462);
                stopPointRightWheelPatternOuterInner = new Point(512, 523);
                startPointRightWheelPatternOuterCenter = new Point(581, 462);
                stopPointRightWheelPatternOuterCenter = new Point(581, 523);
                startPointRightWheelPatternOuterOuter = new Point(592, 462);
                stopPointRightWheelPatternOuterOuter = new Point(647, 523);
            }
            if (axleType == AxleTypes.DrivingDualAlternative)
            {
                myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.IndependentOtherSteeringDr.png");
                tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                
                leftBitmapRectangle = new Rectangle(160, 290, 454, 194);
                leftGaugeOuterRectangle = new Rectangle(114, 414, 48, 48);
                rightGaugeOuterRectangle = new Rectangle(612, 414, 48, 48);
                startPointLeftWheelPatternOuterOuter = new Point(181, 458);
                stopPointLeftWheelPatternOuterOuter = new Point(118, 523);
                startPointLeftWheelPatternOuterCenter = new Point(191, 460);
                stopPointLeftWheelPatternOuterCenter = new Point(191, 523);
                startPointLeftWheelPatternOuterInner = new Point(204, 460);
                stopPointLeftWheelPatternOuterInner = new Point(255, 523);
                startPointRightWheelPatternOuterInner = new Point(568, 462);
                stopPointRightWheelPatternOuterInner = new Point(512, 523);
                startPointRightWheelPatternOuterCenter = new Point(581, 462);
                stopPointRightWheelPatternOuterCenter = new Point(581, 523);
                startPointRightWheelPatternOuterOuter = new Point(592, 462);
                stopPointRightWheelPatternOuterOuter = new Point(647, 523);
            }
            // DrivingSingle and DrivingTandum share one layout; only the bitmap differs, and for
            // DrivingSingle it also depends on Driven.
            if (axleType == AxleTypes.DrivingSingle || axleType == AxleTypes.DrivingTandum)
            {
                if (axleType == AxleTypes.DrivingSingle)
                {
                    if (axleCriteria.Driven)
                    {
                        myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.IndependentNonSteeringDr.png");
                        tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                    }
                    else
                    {
                        myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.IndependentNonSteering.png");
                        tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                    }
                }
                if (axleType == AxleTypes.DrivingTandum)
                {
                    myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.IndependentTagDr.png");
                    tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                }
                // Shorter rectangle starting at y 290, matching the click rectangles for these
                // types, which start lower than on other axles.
                leftBitmapRectangle = new Rectangle(160, 290, 454, 194);
                leftGaugeOuterRectangle = new Rectangle(114, 414, 48, 48);
                rightGaugeOuterRectangle = new Rectangle(612, 414, 48, 48);
                startPointLeftWheelPatternOuterOuter = new Point(181, 458);
                stopPointLeftWheelPatternOuterOuter = new Point(118, 523);
                startPointLeftWheelPatternOuterCenter = new Point(191, 460);
                stopPointLeftWheelPatternOuterCenter = new Point(191, 523);
                startPointLeftWheelPatternOuterInner = new Point(204, 460);
                stopPointLeftWheelPatternOuterInner = new Point(255, 523);
                startPointRightWheelPatternOuterInner = new Point(568, 462);
                stopPointRightWheelPatternOuterInner = new Point(512, 523);
                startPointRightWheelPatternOuterCenter = new Point(581, 462);
                stopPointRightWheelPatternOuterCenter = new Point(581, 523);
                startPointRightWheelPatternOuterOuter = new Point(592, 462);
                stopPointRightWheelPatternOuterOuter = new Point(647, 523);
            }
            // Unknown type: the picture depends on Driven, and the non-driven variant spreads the
            // upper ends of the leader lines wider (201 and 221 instead of 191 and 204 on the
            // left).
            if (axleType == AxleTypes.Unknown)
            {
                if (axleCriteria.Driven)
                {
                    myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.NonSteeringDr.png");
                    tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                    
                    leftBitmapRectangle = new Rectangle(160, 190, 454, 294);
                    startPointLeftWheelPatternOuterOuter = new Point(181, 458);
                    stopPointLeftWheelPatternOuterOuter = new Point(118, 523);
                    startPointLeftWheelPatternOuterCenter = new Point(191, 460);
                    stopPointLeftWheelPatternOuterCenter = new Point(191, 523);
                    startPointLeftWheelPatternOuterInner = new Point(204, 460);
                    stopPointLeftWheelPatternOuterInner = new Point(255, 523);
                    startPointRightWheelPatternOuterInner = new Point(568, 462);
                    stopPointRightWheelPatternOuterInner = new Point(512, 523);
                    startPointRightWheelPatternOuterCenter = new Point(581, 462);
                    stopPointRightWheelPatternOuterCenter = new Point(581, 523);
                    startPointRightWheelPatternOuterOuter = new Point(592, 462);
                    stopPointRightWheelPatternOuterOuter = new Point(647, 523);
                }
                else
                {
                    myStream = assembly.GetManifestResourceStream("CALVENIA.TireManagment.Images.NonSteeringNd.png");
                    tireLeftBitmap = System.Drawing.Image.FromStream(myStream);
                    
                    leftBitmapRectangle = new Rectangle(160, 190, 454, 294);
                    startPointLeftWheelPatternOuterOuter = new Point(181, 458);
                    stopPointLeftWheelPatternOuterOuter = new Point(118, 523);
                    startPointLeftWheelPatternOuterCenter = new Point(201, 460);
                    stopPointLeftWheelPatternOuterCenter = new Point(191, 523);
                    startPointLeftWheelPatternOuterInner = new Point(221, 460);
                    stopPointLeftWheelPatternOuterInner = new Point(255, 523);

                    startPointRightWheelPatternOuterInner = new Point(550, 462);
                    stopPointRightWheelPatternOuterInner = new Point(512, 523);
                    startPointRightWheelPatternOuterCenter = new Point(571, 462);
                    stopPointRightWheelPatternOuterCenter = new Point(581, 523);
                    startPointRightWheelPatternOuterOuter = new Point(592, 462);
                    stopPointRightWheelPatternOuterOuter = new Point(647, 523);
                }
                leftGaugeOuterRectangle = new Rectangle(113, 414, 48, 48);
                rightGaugeOuterRectangle = new Rectangle(613, 414, 48, 48);
            }
            
            // Closes only the stream from the final resource read above.
            if (myStream != null)
                myStream.Close();

        }

        /// <summary>
        /// Sets all general info from current tire
        /// </summary>
        private void SetGeneralTireData()
        {
            // Shows the general fields of the slot picked by selectedWheel; the four branches
            // differ only in the slot read. Numeric fields set to -100000 show as empty boxes.
            if (selectedWheel == 1)
            {
                textBoxManufacturer.Text = currentTireData.TireLeftOuter.Manufacture;
                textBoxModel.Text = currentTireData.TireLeftOuter.Model;
                textBoxMilage.Text = FormatData(currentTireData.TireLeftOuter.LifeTime);
                textBoxSize.Text = FormatData(currentTireData.TireLeftOuter.Size);
                textBoxWidth.Text = FormatData(currentTireData.TireLeftOuter.Width);
                textBoxRatio.Text = FormatData(currentTireData.TireLeftOuter.AspectRatio);
                // A radial type of -100000 means none was saved, so the combo box keeps whatever
                // selection it had.
                if (currentTireData.TireLeftOuter.RadialConstructionType != noValue)
                {
                    comboBoxRadial.SelectedIndex = currentTireData.TireLeftOuter.RadialConstructionType;
                }
            }
            if (selectedWheel == 2)
            {
                textBoxManufacturer.Text = currentTireData.TireRightOuter.Manufacture;
                textBoxModel.Text = currentTireData.TireRightOuter.Model;
                textBoxMilage.Text = FormatData(currentTireData.TireRightOuter.LifeTime);
                textBoxSize.Text = FormatData(currentTireData.TireRightOuter.Size);
                textBoxWidth.Text = FormatData(currentTireData.TireRightOuter.Width);
                textBoxRatio.Text = FormatData(currentTireData.TireRightOuter.AspectRatio);
                if (currentTireData.TireRightOuter.RadialConstructionType != noValue)
                {
                    comboBoxRadial.SelectedIndex = currentTireData.TireRightOuter.RadialConstructionType;
                }
            }
            if (selectedWheel == 3)
            {
                textBoxManufacturer.Text = currentTireData.TireLeftInner.Manufacture;
                textBoxModel.Text = currentTireData.TireLeftInner.Model;
                textBoxMilage.Text = FormatData(currentTireData.TireLeftInner.LifeTime);
                textBoxSize.Text = FormatData(currentTireData.TireLeftInner.Size);
                textBoxWidth.Text = FormatData(currentTireData.TireLeftInner.Width);
                textBoxRatio.Text = FormatData(currentTireData.TireLeftInner.AspectRatio);
                if (currentTireData.TireLeftInner.RadialConstructionType != noValue)
                {
                    comboBoxRadial.SelectedIndex = currentTireData.TireLeftInner.RadialConstructionType;
                }
            }
            if (selectedWheel == 4)
            {
                textBoxManufacturer.Text = currentTireData.TireRightInner.Manufacture;
                textBoxModel.Text = currentTireData.TireRightInner.Model;
                textBoxMilage.Text = FormatData(currentTireData.TireRightInner.LifeTime);
                textBoxSize.Text = FormatData(currentTireData.TireRightInner.Size);
                textBoxWidth.Text = FormatData(currentTireData.TireRightInner.Width);
                textBoxRatio.Text = FormatData(currentTireData.TireRightInner.AspectRatio);
                if (currentTireData.TireRightInner.RadialConstructionType != noValue)
                {
                    comboBoxRadial.SelectedIndex = currentTireData.TireRightInner.RadialConstructionType;
                }
            }
            // Setting the Text properties above fired TextChanged and set the dirty flag, so it is
            // cleared to mark the shown data as unchanged.
            this.textBoxChanged = false;
        }

        /// <summary>
        /// Sets all common tire info
        /// </summary>
        private void SetCommonTireData()
        {
            // Tread, pressure, deviation and ovality are shown for both outer tires on every axle,
            // whichever tire is selected.
            textBoxLeftWheelPatternOuterOuter.Text = FormatData(currentTireData.TireLeftOuter.PatternOuter);
            textBoxLeftWheelPatternOuterCenter.Text = FormatData(currentTireData.TireLeftOuter.PatternCenter);
            textBoxLeftWheelPatternOuterInner.Text = FormatData(currentTireData.TireLeftOuter.PatternInner);
            textBoxPressureOuterLeft.Text = FormatData(currentTireData.TireLeftOuter.Pressure);
            textBoxDeviationOuterLeft.Text = FormatData(currentTireData.TireLeftOuter.RimDeviation);
            textBoxOvalityOuterLeft.Text = FormatData(currentTireData.TireLeftOuter.BalanceInOvality);
            


            textBoxRightWheelPatternOuterOuter.Text = FormatData(currentTireData.TireRightOuter.PatternOuter);
            textBoxRightWheelPatternOuterCenter.Text = FormatData(currentTireData.TireRightOuter.PatternCenter);
            textBoxRightWheelPatternOuterInner.Text = FormatData(currentTireData.TireRightOuter.PatternInner);
            textBoxPressureOuterRight.Text = FormatData(currentTireData.TireRightOuter.Pressure);
            textBoxDeviationOuterRight.Text = FormatData(currentTireData.TireRightOuter.RimDeviation);
            textBoxOvalityOuterRight.Text = FormatData(currentTireData.TireRightOuter.BalanceInOvality);
            

            

            // Inner tire boxes are filled only for the two dual types; on other axles they keep
            // their old text while hidden.
            if (axleType == AxleTypes.NonSteeringDual || axleType == AxleTypes.NonSteeringDualAlternative)
            {


                textBoxLeftWheelPatternInnerOuter.Text = FormatData(currentTireData.TireLeftInner.PatternOuter);
                textBoxLeftWheelPatternInnerCenter.Text = FormatData(currentTireData.TireLeftInner.PatternCenter);
                textBoxLeftWheelPatternInnerInner.Text = FormatData(currentTireData.TireLeftInner.PatternInner);
                textBoxPressureInnerLeft.Text = FormatData(currentTireData.TireLeftInner.Pressure);
                textBoxDeviationInnerLeft.Text = FormatData(currentTireData.TireLeftInner.RimDeviation);
                textBoxOvalityInnerLeft.Text = FormatData(currentTireData.TireLeftInner.BalanceInOvality);

                textBoxRightWheelPatternInnerOuter.Text = FormatData(currentTireData.TireRightInner.PatternOuter);
                textBoxRightWheelPatternInnerCenter.Text = FormatData(currentTireData.TireRightInner.PatternCenter);
                textBoxRightWheelPatternInnerInner.Text = FormatData(currentTireData.TireRightInner.PatternInner);
                textBoxPressureInnerRight.Text = FormatData(currentTireData.TireRightInner.Pressure);
                textBoxDeviationInnerRight.Text = FormatData(currentTireData.TireRightInner.RimDeviation);
                textBoxOvalityInnerRight.Text = FormatData(currentTireData.TireRightInner.BalanceInOvality);
            }
        }

        /// <summary>
        /// Loads the wheels and tires, prepares for new data if there are no previous data
        /// </summary>
        private void LoadAxles()
        {
            // Measured frames are read with flag 0 and adjusted frames with flag 1 for the same
            // order detail.
            measuredFrames = dataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 0);
            adjustedFrames = dataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 1);
            // With no measured frames the ids stay 0, which later makes SaveTire create the frame,
            // axle and wheels.
            if (measuredFrames.Length != 0)
            {
                // If several frames share the current number, the loop keeps the last one found.
                foreach (Frame f in measuredFrames)
                {
                    if (f.FrameNumber == dataLayer.CurrentFrameNumber)
                    {
                       frameId = f.FrameId;
                    }
                }
                foreach (Frame f in adjustedFrames)
                {
                    if (f.FrameNumber == dataLayer.CurrentFrameNumber)
                    {
                        adjustFrameId = f.FrameId;
                    }
                }

                // Axles and wheels are looked up only under a found frame, and wheels only under a
                // found axle.
                if (frameId > 0)
                {
                    measuredAxles = dataLayer.Axles.FindAxles(frameId);
                    adjustedAxles = dataLayer.Axles.FindAxles(adjustFrameId);

                    foreach (Axle a in measuredAxles)
                    {
                        if (a.AxleNumber == dataLayer.CurrentAxleNumber)
                        {
                            axleId = a.AxleId;
                            currentAxle = a;
                        }
                    }
                    foreach (Axle a in adjustedAxles)
                    {
                        if (a.AxleNumber == dataLayer.CurrentAxleNumber)
                        {
                            adjustAxleId = a.AxleId;
                        }
                    }
                    // Both wheel records are assumed to exist under a found axle; the ids feed
                    // LoadTires.
                    if (axleId > 0)
                    {
                        measuredLeftWheel = dataLayer.Wheels.FindWheelByAxleAndSide(axleId, false);
                        measuredRightWheel = dataLayer.Wheels.FindWheelByAxleAndSide(axleId, true);

                        leftWheelId = measuredLeftWheel.WheelId;
                        rightWheelId = measuredRightWheel.WheelId;
                    }
                }

            }
            // The measured axle's type is the fallback; a real criteria record (nonzero id)
            // overrides it just below.
            if (currentAxle != null)
            {
                axleType = (AxleTypes)currentAxle.AxleType;
            }
            // FindAxleCriteria returns a placeholder with id 0 when no criteria exist, so this
            // test tells real criteria from the placeholder.
            if (axleCriteria != null)
            {
                if (axleCriteria.AxleCriteriaId != 0)
                {
                    axleType = (AxleTypes)axleCriteria.AxleType;
                }
            }
            // Tires are read last because they need leftWheelId and rightWheelId from above.
            LoadTires();
        }

        /// <summary>
        /// Adds tires to current tire data
        /// </summary>
        private void LoadTires()
        {
            // A fresh object each time, so slots with no stored tire keep TireData's own defaults
            // rather than the previous axle's values.
            currentTireData = new TireData();
            if (leftWheelId > 0)
            {
                leftTires = dataLayer.Tires.FindTires(leftWheelId);
                // The first tire row of a wheel fills the outer slot and the second the inner
                // slot, so the order FindTires returns decides which is which.
                if (leftTires.Length != 0)
                {
                    currentTireData.TireLeftOuter.Manufacture = leftTires[0].Manufacture;
                    currentTireData.TireLeftOuter.LifeTime = leftTires[0].LifeTime;
                    currentTireData.TireLeftOuter.Model = leftTires[0].Model;
                    currentTireData.TireLeftOuter.Pressure = leftTires[0].Pressure;
                    currentTireData.TireLeftOuter.BalanceInOvality = leftTires[0].BalanceInOvality;
                    currentTireData.TireLeftOuter.RimDeviation = leftTires[0].RimDeviation;
                    currentTireData.TireLeftOuter.PatternInner = leftTires[0].PatternInner;
                    currentTireData.TireLeftOuter.PatternCenter = leftTires[0].PatternCenter;
                    currentTireData.TireLeftOuter.PatternOuter = leftTires[0].PatternOuter;
                    currentTireData.TireLeftOuter.Width = leftTires[0].Width;
                    currentTireData.TireLeftOuter.AspectRatio = leftTires[0].AspectRatio;
                    currentTireData.TireLeftOuter.RadialConstructionType = leftTires[0].RadialConstructionType;
                    currentTireData.TireLeftOuter.Size = leftTires[0].Size;


                    // Inner tires are read only when the criteria axle type code is 2 or 8;
                    // AddLeftTire and the visibility and drawing code test the AxleTypes enum
                    // value instead.
                    if (axleCriteria.AxleType == 2 || axleCriteria.AxleType == 8)
                    {
                        if (leftTires.Length > 1)
                        {
                            currentTireData.TireLeftInner.Manufacture = leftTires[1].Manufacture;
                            currentTireData.TireLeftInner.LifeTime = leftTires[1].LifeTime;
                            currentTireData.TireLeftInner.Model = leftTires[1].Model;
                            currentTireData.TireLeftInner.Pressure = leftTires[1].Pressure;
                            currentTireData.TireLeftInner.BalanceInOvality = leftTires[1].BalanceInOvality;
                            currentTireData.TireLeftInner.RimDeviation = leftTires[1].RimDeviation;
                            currentTireData.TireLeftInner.PatternInner = leftTires[1].PatternInner;
                            currentTireData.TireLeftInner.PatternCenter = leftTires[1].PatternCenter;
                            currentTireData.TireLeftInner.PatternOuter = leftTires[1].PatternOuter;
                            currentTireData.TireLeftInner.Width = leftTires[1].Width;
                            currentTireData.TireLeftInner.AspectRatio = leftTires[1].AspectRatio;
                            currentTireData.TireLeftInner.RadialConstructionType = leftTires[1].RadialConstructionType;
                            currentTireData.TireLeftInner.Size = leftTires[1].Size;
                        }
                    }
                }
            }
            if (rightWheelId > 0)
            {
                rightTires = dataLayer.Tires.FindTires(rightWheelId);
                if (rightTires.Length != 0)
                {
                    currentTireData.TireRightOuter.Manufacture = rightTires[0].Manufacture;
                    currentTireData.TireRightOuter.LifeTime = rightTires[0].LifeTime;
                    currentTireData.TireRightOuter.Model = rightTires[0].Model;
                    currentTireData.TireRightOuter.Pressure = rightTires[0].Pressure;
                    currentTireData.TireRightOuter.BalanceInOvality = rightTires[0].BalanceInOvality;
                    currentTireData.TireRightOuter.RimDeviation = rightTires[0].RimDeviation;
                    currentTireData.TireRightOuter.PatternInner = rightTires[0].PatternInner;
                    currentTireData.TireRightOuter.PatternCenter = rightTires[0].PatternCenter;
                    currentTireData.TireRightOuter.PatternOuter = rightTires[0].PatternOuter;
                    currentTireData.TireRightOuter.Width = rightTires[0].Width;
                    currentTireData.TireRightOuter.AspectRatio = rightTires[0].AspectRatio;
                    currentTireData.TireRightOuter.RadialConstructionType = rightTires[0].RadialConstructionType;
                    currentTireData.TireRightOuter.Size = rightTires[0].Size;

                    if (axleCriteria.AxleType == 2 || axleCriteria.AxleType == 8)
                    {
                        if (rightTires.Length > 1)
                        {
                            currentTireData.TireRightInner.Manufacture = rightTires[1].Manufacture;
                            currentTireData.TireRightInner.LifeTime = rightTires[1].LifeTime;
                            currentTireData.TireRightInner.Model = rightTires[1].Model;
                            currentTireData.TireRightInner.Pressure = rightTires[1].Pressure;
                            currentTireData.TireRightInner.BalanceInOvality = rightTires[1].BalanceInOvality;
                            currentTireData.TireRightInner.RimDeviation = rightTires[1].RimDeviation;
                            currentTireData.TireRightInner.PatternInner = rightTires[1].PatternInner;
                            currentTireData.TireRightInner.PatternCenter = rightTires[1].PatternCenter;
                            currentTireData.TireRightInner.PatternOuter = rightTires[1].PatternOuter;
                            currentTireData.TireRightInner.Width = rightTires[1].Width;
                            currentTireData.TireRightInner.AspectRatio = rightTires[1].AspectRatio;
                            currentTireData.TireRightInner.RadialConstructionType = rightTires[1].RadialConstructionType;
                            currentTireData.TireRightInner.Size = rightTires[1].Size;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Method to format doubles to a string representation
        /// </summary>
        /// <returns></returns>
        private string FormatData(double value)
        {
            // Turns a stored value into box text using the current culture; for example 8.5 shows
            // as "8,5" under a comma-decimal culture, and -100000 becomes an empty box.
            if (value != noValue)
            {
                return value.ToString(System.Globalization.NumberFormatInfo.CurrentInfo);
            }
            return string.Empty;
        }

        /// <summary>
        /// Method to format a string to its double representation
        /// </summary>
        /// <returns></returns>
        private double FormatData(string text)
        {
            // The reverse of the method above: an empty box becomes -100000, so clearing a box
            // stores "no value". Other text is parsed with the current culture and throws if it is
            // not a number, which is why SaveTire runs ValidateAll first.
            if (String.IsNullOrEmpty(text))
            {
                return noValue;
            }
            return double.Parse(text, System.Globalization.NumberFormatInfo.CurrentInfo);
        }

        /// <summary>
        /// Sets controls visible/not visible. Based on the axle type
        /// </summary>
        private void SwitchControlsVisibility()
        {
            // Inner tire controls and their extender shapes are shown only on the two dual types;
            // the shape flag is switched together with each box so the decoration matches the
            // box's visibility.
            if (axleType == AxleTypes.NonSteeringDual || axleType == AxleTypes.NonSteeringDualAlternative)
            {
                textBoxLeftWheelPatternInnerInner.Show();
                textBoxLeftWheelPatternInnerCenter.Show();
                textBoxLeftWheelPatternInnerOuter.Show();
                visualExtender1.GetCaption(textBoxLeftWheelPatternInnerInner).VisibleShape = true;
                visualExtender1.GetCaption(textBoxLeftWheelPatternInnerCenter).VisibleShape = true;
                visualExtender1.GetCaption(textBoxLeftWheelPatternInnerOuter).VisibleShape = true;

                textBoxOvalityInnerLeft.Show();
                textBoxDeviationInnerLeft.Show();
                textBoxPressureInnerLeft.Show();
                textBoxRightWheelPatternInnerOuter.Show();
                textBoxRightWheelPatternInnerCenter.Show();
                textBoxRightWheelPatternInnerInner.Show();
                visualExtender1.GetCaption(textBoxRightWheelPatternInnerOuter).VisibleShape = true;
                visualExtender1.GetCaption(textBoxRightWheelPatternInnerCenter).VisibleShape = true;
                visualExtender1.GetCaption(textBoxRightWheelPatternInnerInner).VisibleShape = true;
                textBoxOvalityInnerRight.Show();
                textBoxDeviationInnerRight.Show();
                textBoxPressureInnerRight.Show();
                labelPatternInnerLeft.Show();
                labelPatternInnerRight.Show();
                labelOvalityInner.Show();
                labelDeviationInner.Show();
               
            }
            else
            {
                textBoxLeftWheelPatternInnerInner.Hide();
                textBoxLeftWheelPatternInnerCenter.Hide();
                textBoxLeftWheelPatternInnerOuter.Hide();
                visualExtender1.GetCaption(textBoxLeftWheelPatternInnerInner).VisibleShape = false;
                visualExtender1.GetCaption(textBoxLeftWheelPatternInnerCenter).VisibleShape = false;
                visualExtender1.GetCaption(textBoxLeftWheelPatternInnerOuter).VisibleShape = false;

                textBoxOvalityInnerLeft.Hide();
                textBoxDeviationInnerLeft.Hide();
                textBoxPressureInnerLeft.Hide();
                textBoxRightWheelPatternInnerOuter.Hide();
                textBoxRightWheelPatternInnerCenter.Hide();
                textBoxRightWheelPatternInnerInner.Hide();
                visualExtender1.GetCaption(textBoxRightWheelPatternInnerOuter).VisibleShape = false;
                visualExtender1.GetCaption(textBoxRightWheelPatternInnerCenter).VisibleShape = false;
                visualExtender1.GetCaption(textBoxRightWheelPatternInnerInner).VisibleShape = false;
                textBoxOvalityInnerRight.Hide();
                textBoxDeviationInnerRight.Hide();
                textBoxPressureInnerRight.Hide();
                labelPatternInnerLeft.Hide();
                labelPatternInnerRight.Hide();
                labelOvalityInner.Hide();
                labelDeviationInner.Hide();
            }

            // Ovality boxes appear when any of the four slots holds a value above -100000; a fresh
            // axle with no values starts with them hidden and the checkbox cleared.
            if (currentTireData.TireLeftOuter.BalanceInOvality > noValue
                || currentTireData.TireRightOuter.BalanceInOvality > noValue
                || currentTireData.TireRightInner.BalanceInOvality > noValue
                || currentTireData.TireLeftInner.BalanceInOvality > noValue)
            {
                ToggleOvalityVisibility(true);
                // Setting Checked also raises the checkbox handler, which calls
                // ToggleOvalityVisibility again with the same value.
                checkBoxMeasureOvality.Checked = true;
            }
            else
            {
                ToggleOvalityVisibility(false);
                checkBoxMeasureOvality.Checked = false;
            }

            // Same rule as for ovality: any stored rim deviation in any slot shows the deviation
            // boxes and checks the box.
            if (currentTireData.TireLeftOuter.RimDeviation > noValue
                || currentTireData.TireRightOuter.RimDeviation > noValue
                || currentTireData.TireRightInner.RimDeviation > noValue
                || currentTireData.TireLeftInner.RimDeviation > noValue)
            {
                ToggleRimDeviationVisibility(true);
                checkBoxMeasureRimDeviation.Checked = true;
            }
            else
            {
                ToggleRimDeviationVisibility(false);
                checkBoxMeasureRimDeviation.Checked = false;
            }

        }

        #region FindCriteria

        /// <summary>
        /// Finds the specific FrameCriteria
        /// </summary>
        private FrameCriteria FindFrameCriteria(FrameCriteria[] frameCriterias, int frameNumber)
        {
            // Returns the first criteria entry with the given frame number. When none matches, or
            // the array is null, it returns a placeholder with id 0 and the requested number, so
            // callers never receive null.
            if (frameCriterias != null)
            {
                foreach (FrameCriteria f in frameCriterias)
                {
                    if (f.FrameNumber == frameNumber)
                    {
                        return f;
                    }
                }
            }
            // The placeholder's id 0 makes the following FindByFrame lookup run for frame id 0.
            return (new FrameCriteria(0, 0, frameNumber, noValue, noValue, string.Empty, string.Empty));
        }

        /// <summary>
        /// Finds the specific AxleCriteria
        /// </summary>
        private AxleCriteria FindAxleCriteria(AxleCriteria[] axleCriterias, int axleNumber)
        {
            // Matches on AxleNumber. The fallback has AxleCriteriaId 0, AxleType 0 and Driven
            // false, so LoadAxles ignores its type and the driven tests in SetDrawingInfo take the
            // non-driven branch.
            if (axleCriterias != null)
            {
                foreach (AxleCriteria a in axleCriterias)
                {
                    if (a.AxleNumber == axleNumber)
                    {
                        return a;
                    }
                }
            }
            return (new AxleCriteria(0, 0, string.Empty, string.Empty, string.Empty, string.Empty, 0, axleNumber, false, 0, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, false, noValue, noValue));
        }

        /// <summary>
        /// Finds the specific WheelCriteria
        /// </summary>
        private WheelCriteria FindWheelCriteria(WheelCriteria[] wheelCriterias, bool rightWheel)
        {
            // Picks the first wheel criteria on the requested side; the fallback has id 0 and all
            // measurement values set to -100000.
            if (wheelCriterias != null)
            {
                foreach (WheelCriteria w in wheelCriterias)
                {
                    if (w.RightWheel == rightWheel)
                    {
                        return w;
                    }
                }
            }

            return new WheelCriteria(0, string.Empty, string.Empty, 0, rightWheel, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue, noValue);

        }
        #endregion

        #region IPluginClient Members

		
		/// <summary>
		/// Gets licenses.
		/// </summary>
		public LicenseCriteria GetLicenseCriteria()
		{
			// The same object the constructor put into licensList.
			return licensCriteria;
		}

		/// <summary>
		/// Get License property
		/// </summary>
		public LicenseCriteria[] Licenses
		{

			// Copies the list into a typed array on every read.
			get{return (LicenseCriteria[])(licensList.ToArray(typeof(LicenseCriteria)));}
		}

		/// <summary>
		/// Get description property
		/// </summary>
        public string Description
		{
            get { return "Tire management"; }
		}

		/// <summary>
		/// Get author property
		/// </summary>
        public string Author
		{
			get{ return "CALVENIA AB"; }
		}

		/// <summary>
		/// Get caption property
		/// </summary>
        public String Caption
		{
            get { return "Tire management"; }
		}

		/// <summary>
		/// Get version property
		/// </summary>
        public String Version
		{
			get
			{
				Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
				return String.Format("{0}", ver);
			}
        }

        /// <summary>
        /// Get or Set IPluginHost property
        /// </summary>
        public IPluginHost Host
        {
            get
            {
                return this.pluginHost;
            }
            set
            {
                // Host must be set before Active is set to true, since activation reads the data
                // layer and the current order from it.
                this.pluginHost = value;
                dataLayer = pluginHost.DataLayer;
                // Fetched here but not read by any of the methods here.
                configurationService = (IConfigurationService)this.pluginHost.ServiceManager.GetService(typeof(IConfigurationService));
            }
        }

		/// <summary>
		/// Initialize plugin method.
		/// </summary>
		public bool Initialize()
		{
			// No setup happens here; loading waits for activation.
			return true;
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption23 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption24 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption25 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption26 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption27 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption28 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption29 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption30 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption31 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption32 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption33 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption34 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption35 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption36 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption37 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption38 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption39 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption40 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption41 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption42 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption43 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption44 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption45 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds4 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Captions captions4 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks4 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow7 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme theme4 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles titles4 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip4 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow8 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background7 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption47 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink9 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign9 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow9 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title9 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip5 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption48 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption49 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow10 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow11 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption50 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption51 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption52 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption53 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption54 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption55 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption56 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption57 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            this.labelPatternOuterLeft = new System.Windows.Forms.Label();
            this.labelPatternOuterRight = new System.Windows.Forms.Label();
            this.labelPatternInnerLeft = new System.Windows.Forms.Label();
            this.labelPatternInnerRight = new System.Windows.Forms.Label();
            this.textBoxLeftWheelPatternInnerInner = new System.Windows.Forms.TextBox();
            this.textBoxLeftWheelPatternInnerCenter = new System.Windows.Forms.TextBox();
            this.textBoxLeftWheelPatternInnerOuter = new System.Windows.Forms.TextBox();
            this.textBoxRightWheelPatternInnerInner = new System.Windows.Forms.TextBox();
            this.textBoxRightWheelPatternInnerCenter = new System.Windows.Forms.TextBox();
            this.textBoxRightWheelPatternInnerOuter = new System.Windows.Forms.TextBox();
            this.textBoxLeftWheelPatternOuterInner = new System.Windows.Forms.TextBox();
            this.textBoxLeftWheelPatternOuterCenter = new System.Windows.Forms.TextBox();
            this.textBoxRightWheelPatternOuterInner = new System.Windows.Forms.TextBox();
            this.textBoxRightWheelPatternOuterCenter = new System.Windows.Forms.TextBox();
            this.textBoxRightWheelPatternOuterOuter = new System.Windows.Forms.TextBox();
            this.textBoxPressureOuterLeft = new System.Windows.Forms.TextBox();
            this.textBoxPressureInnerLeft = new System.Windows.Forms.TextBox();
            this.textBoxPressureInnerRight = new System.Windows.Forms.TextBox();
            this.textBoxPressureOuterRight = new System.Windows.Forms.TextBox();
            this.textBoxOvalityOuterLeft = new System.Windows.Forms.TextBox();
            this.textBoxOvalityInnerLeft = new System.Windows.Forms.TextBox();
            this.textBoxOvalityInnerRight = new System.Windows.Forms.TextBox();
            this.textBoxOvalityOuterRight = new System.Windows.Forms.TextBox();
            this.textBoxDeviationOuterLeft = new System.Windows.Forms.TextBox();
            this.textBoxDeviationInnerLeft = new System.Windows.Forms.TextBox();
            this.textBoxDeviationInnerRight = new System.Windows.Forms.TextBox();
            this.textBoxDeviationOuterRight = new System.Windows.Forms.TextBox();
            this.labelDeviationOuterLeft = new System.Windows.Forms.Label();
            this.labelOvalityInner = new System.Windows.Forms.Label();
            this.labelDeviationInner = new System.Windows.Forms.Label();
            this.labelOvalityOuterRight = new System.Windows.Forms.Label();
            this.labelDeviationOuterRight = new System.Windows.Forms.Label();
            this.labelOvalityOuterLeft = new System.Windows.Forms.Label();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.buttonSave = new System.Windows.Forms.Button();
            this.panelGeneralTireInfo = new System.Windows.Forms.Panel();
            this.checkBoxMeasureRimDeviation = new System.Windows.Forms.CheckBox();
            this.checkBoxMeasureOvality = new System.Windows.Forms.CheckBox();
            this.buttonPaste = new System.Windows.Forms.Button();
            this.buttonCopy = new System.Windows.Forms.Button();
            this.textBoxSize = new System.Windows.Forms.TextBox();
            this.labelDivide = new System.Windows.Forms.Label();
            this.comboBoxRadial = new System.Windows.Forms.ComboBox();
            this.textBoxMilage = new System.Windows.Forms.TextBox();
            this.textBoxRatio = new System.Windows.Forms.TextBox();
            this.textBoxWidth = new System.Windows.Forms.TextBox();
            this.textBoxModel = new System.Windows.Forms.TextBox();
            this.textBoxManufacturer = new System.Windows.Forms.TextBox();
            this.textBoxLeftWheelPatternOuterOuter = new System.Windows.Forms.TextBox();
            this.pictureBoxPressureOuterRight = new System.Windows.Forms.PictureBox();
            this.pictureBoxPressureInnerLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxPressureInnerRight = new System.Windows.Forms.PictureBox();
            this.pictureBoxPressureOuterLeft = new System.Windows.Forms.PictureBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.panelGeneralTireInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPressureOuterRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPressureInnerLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPressureInnerRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPressureOuterLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelPatternOuterLeft
            // 
            this.labelPatternOuterLeft.AutoSize = true;
            this.labelPatternOuterLeft.Location = new System.Drawing.Point(109, 561);
            this.labelPatternOuterLeft.Name = "labelPatternOuterLeft";
            this.labelPatternOuterLeft.Size = new System.Drawing.Size(95, 13);
            this.visualExtender1.SetStyleSource(this.labelPatternOuterLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.labelPatternOuterLeft.TabIndex = 0;
            this.labelPatternOuterLeft.Text = "Tread depth in mm";
            // 
            // labelPatternOuterRight
            // 
            this.labelPatternOuterRight.AutoSize = true;
            this.labelPatternOuterRight.Location = new System.Drawing.Point(501, 561);
            this.labelPatternOuterRight.Name = "labelPatternOuterRight";
            this.labelPatternOuterRight.Size = new System.Drawing.Size(95, 13);
            this.visualExtender1.SetStyleSource(this.labelPatternOuterRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.labelPatternOuterRight.TabIndex = 1;
            this.labelPatternOuterRight.Text = "Tread depth in mm";
            // 
            // labelPatternInnerLeft
            // 
            this.labelPatternInnerLeft.AutoSize = true;
            this.labelPatternInnerLeft.Location = new System.Drawing.Point(173, 180);
            this.labelPatternInnerLeft.Name = "labelPatternInnerLeft";
            this.labelPatternInnerLeft.Size = new System.Drawing.Size(95, 13);
            this.visualExtender1.SetStyleSource(this.labelPatternInnerLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.labelPatternInnerLeft.TabIndex = 6;
            this.labelPatternInnerLeft.Text = "Tread depth in mm";
            // 
            // labelPatternInnerRight
            // 
            this.labelPatternInnerRight.AutoSize = true;
            this.labelPatternInnerRight.Location = new System.Drawing.Point(434, 180);
            this.labelPatternInnerRight.Name = "labelPatternInnerRight";
            this.labelPatternInnerRight.Size = new System.Drawing.Size(95, 13);
            this.visualExtender1.SetStyleSource(this.labelPatternInnerRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.labelPatternInnerRight.TabIndex = 3;
            this.labelPatternInnerRight.Text = "Tread depth in mm";
            // 
            // textBoxLeftWheelPatternInnerInner
            // 
            caption23.Description = "";
            caption23.Text = "Caption";
            caption23.Underline = false;
            caption23.VisibleCaption = false;
            caption23.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxLeftWheelPatternInnerInner, caption23);
            this.textBoxLeftWheelPatternInnerInner.Location = new System.Drawing.Point(317, 202);
            this.textBoxLeftWheelPatternInnerInner.Name = "textBoxLeftWheelPatternInnerInner";
            this.textBoxLeftWheelPatternInnerInner.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxLeftWheelPatternInnerInner, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxLeftWheelPatternInnerInner.TabIndex = 3;
            this.textBoxLeftWheelPatternInnerInner.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxLeftWheelPatternInnerCenter
            // 
            caption24.Description = "";
            caption24.Text = "Caption";
            caption24.Underline = false;
            caption24.VisibleCaption = false;
            caption24.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxLeftWheelPatternInnerCenter, caption24);
            this.textBoxLeftWheelPatternInnerCenter.Location = new System.Drawing.Point(245, 202);
            this.textBoxLeftWheelPatternInnerCenter.Name = "textBoxLeftWheelPatternInnerCenter";
            this.textBoxLeftWheelPatternInnerCenter.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxLeftWheelPatternInnerCenter, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxLeftWheelPatternInnerCenter.TabIndex = 2;
            this.textBoxLeftWheelPatternInnerCenter.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxLeftWheelPatternInnerOuter
            // 
            caption25.Description = "";
            caption25.Text = "Caption";
            caption25.Underline = false;
            caption25.VisibleCaption = false;
            caption25.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxLeftWheelPatternInnerOuter, caption25);
            this.textBoxLeftWheelPatternInnerOuter.Location = new System.Drawing.Point(173, 202);
            this.textBoxLeftWheelPatternInnerOuter.Name = "textBoxLeftWheelPatternInnerOuter";
            this.textBoxLeftWheelPatternInnerOuter.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxLeftWheelPatternInnerOuter, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxLeftWheelPatternInnerOuter.TabIndex = 0;
            this.textBoxLeftWheelPatternInnerOuter.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxRightWheelPatternInnerInner
            // 
            caption26.Description = "";
            caption26.Text = "Caption";
            caption26.Underline = false;
            caption26.VisibleCaption = false;
            caption26.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxRightWheelPatternInnerInner, caption26);
            this.textBoxRightWheelPatternInnerInner.Location = new System.Drawing.Point(432, 202);
            this.textBoxRightWheelPatternInnerInner.Name = "textBoxRightWheelPatternInnerInner";
            this.textBoxRightWheelPatternInnerInner.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxRightWheelPatternInnerInner, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxRightWheelPatternInnerInner.TabIndex = 15;
            this.textBoxRightWheelPatternInnerInner.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxRightWheelPatternInnerCenter
            // 
            caption27.Description = "";
            caption27.Text = "Caption";
            caption27.Underline = false;
            caption27.VisibleCaption = false;
            caption27.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxRightWheelPatternInnerCenter, caption27);
            this.textBoxRightWheelPatternInnerCenter.Location = new System.Drawing.Point(504, 202);
            this.textBoxRightWheelPatternInnerCenter.Name = "textBoxRightWheelPatternInnerCenter";
            this.textBoxRightWheelPatternInnerCenter.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxRightWheelPatternInnerCenter, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxRightWheelPatternInnerCenter.TabIndex = 16;
            this.textBoxRightWheelPatternInnerCenter.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxRightWheelPatternInnerOuter
            // 
            caption28.Description = "";
            caption28.Text = "Caption";
            caption28.Underline = false;
            caption28.VisibleCaption = false;
            caption28.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxRightWheelPatternInnerOuter, caption28);
            this.textBoxRightWheelPatternInnerOuter.Location = new System.Drawing.Point(576, 202);
            this.textBoxRightWheelPatternInnerOuter.Name = "textBoxRightWheelPatternInnerOuter";
            this.textBoxRightWheelPatternInnerOuter.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxRightWheelPatternInnerOuter, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxRightWheelPatternInnerOuter.TabIndex = 17;
            this.textBoxRightWheelPatternInnerOuter.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxLeftWheelPatternOuterInner
            // 
            caption29.Description = "";
            caption29.Text = "Caption";
            caption29.Underline = false;
            caption29.VisibleCaption = false;
            caption29.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxLeftWheelPatternOuterInner, caption29);
            this.textBoxLeftWheelPatternOuterInner.Location = new System.Drawing.Point(253, 528);
            this.textBoxLeftWheelPatternOuterInner.Name = "textBoxLeftWheelPatternOuterInner";
            this.textBoxLeftWheelPatternOuterInner.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxLeftWheelPatternOuterInner, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxLeftWheelPatternOuterInner.TabIndex = 6;
            this.textBoxLeftWheelPatternOuterInner.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxLeftWheelPatternOuterCenter
            // 
            caption30.Description = "";
            caption30.Text = "Caption";
            caption30.Underline = false;
            caption30.VisibleCaption = false;
            caption30.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxLeftWheelPatternOuterCenter, caption30);
            this.textBoxLeftWheelPatternOuterCenter.Location = new System.Drawing.Point(181, 528);
            this.textBoxLeftWheelPatternOuterCenter.Name = "textBoxLeftWheelPatternOuterCenter";
            this.textBoxLeftWheelPatternOuterCenter.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxLeftWheelPatternOuterCenter, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxLeftWheelPatternOuterCenter.TabIndex = 5;
            this.textBoxLeftWheelPatternOuterCenter.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxRightWheelPatternOuterInner
            // 
            caption31.Description = "";
            caption31.Text = "Caption";
            caption31.Underline = false;
            caption31.VisibleCaption = false;
            caption31.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxRightWheelPatternOuterInner, caption31);
            this.textBoxRightWheelPatternOuterInner.Location = new System.Drawing.Point(501, 528);
            this.textBoxRightWheelPatternOuterInner.Name = "textBoxRightWheelPatternOuterInner";
            this.textBoxRightWheelPatternOuterInner.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxRightWheelPatternOuterInner, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxRightWheelPatternOuterInner.TabIndex = 18;
            this.textBoxRightWheelPatternOuterInner.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxRightWheelPatternOuterCenter
            // 
            caption32.Description = "";
            caption32.Text = "Caption";
            caption32.Underline = false;
            caption32.VisibleCaption = false;
            caption32.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxRightWheelPatternOuterCenter, caption32);
            this.textBoxRightWheelPatternOuterCenter.Location = new System.Drawing.Point(573, 528);
            this.textBoxRightWheelPatternOuterCenter.Name = "textBoxRightWheelPatternOuterCenter";
            this.textBoxRightWheelPatternOuterCenter.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxRightWheelPatternOuterCenter, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxRightWheelPatternOuterCenter.TabIndex = 19;
            this.textBoxRightWheelPatternOuterCenter.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxRightWheelPatternOuterOuter
            // 
            caption33.Description = "";
            caption33.Text = "Caption";
            caption33.Underline = false;
            caption33.VisibleCaption = false;
            caption33.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxRightWheelPatternOuterOuter, caption33);
            this.textBoxRightWheelPatternOuterOuter.Location = new System.Drawing.Point(645, 528);
            this.textBoxRightWheelPatternOuterOuter.Name = "textBoxRightWheelPatternOuterOuter";
            this.textBoxRightWheelPatternOuterOuter.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxRightWheelPatternOuterOuter, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxRightWheelPatternOuterOuter.TabIndex = 20;
            this.textBoxRightWheelPatternOuterOuter.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxPressureOuterLeft
            // 
            caption34.Description = "";
            caption34.Text = "Caption";
            caption34.Underline = false;
            caption34.VisibleCaption = false;
            caption34.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxPressureOuterLeft, caption34);
            this.textBoxPressureOuterLeft.Location = new System.Drawing.Point(69, 424);
            this.textBoxPressureOuterLeft.Name = "textBoxPressureOuterLeft";
            this.textBoxPressureOuterLeft.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxPressureOuterLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxPressureOuterLeft.TabIndex = 7;
            this.textBoxPressureOuterLeft.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxPressureInnerLeft
            // 
            caption35.Description = "";
            caption35.Text = "Caption";
            caption35.Underline = false;
            caption35.VisibleCaption = false;
            caption35.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxPressureInnerLeft, caption35);
            this.textBoxPressureInnerLeft.Location = new System.Drawing.Point(346, 424);
            this.textBoxPressureInnerLeft.Name = "textBoxPressureInnerLeft";
            this.textBoxPressureInnerLeft.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxPressureInnerLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxPressureInnerLeft.TabIndex = 8;
            this.textBoxPressureInnerLeft.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxPressureInnerRight
            // 
            caption36.Description = "";
            caption36.Text = "Caption";
            caption36.Underline = false;
            caption36.VisibleCaption = false;
            caption36.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxPressureInnerRight, caption36);
            this.textBoxPressureInnerRight.Location = new System.Drawing.Point(391, 424);
            this.textBoxPressureInnerRight.Name = "textBoxPressureInnerRight";
            this.textBoxPressureInnerRight.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxPressureInnerRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxPressureInnerRight.TabIndex = 22;
            this.textBoxPressureInnerRight.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxPressureOuterRight
            // 
            caption37.Description = "";
            caption37.Text = "Caption";
            caption37.Underline = false;
            caption37.VisibleCaption = false;
            caption37.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxPressureOuterRight, caption37);
            this.textBoxPressureOuterRight.Location = new System.Drawing.Point(671, 424);
            this.textBoxPressureOuterRight.Name = "textBoxPressureOuterRight";
            this.textBoxPressureOuterRight.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxPressureOuterRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxPressureOuterRight.TabIndex = 21;
            this.textBoxPressureOuterRight.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxOvalityOuterLeft
            // 
            caption38.Description = "";
            caption38.Text = "Caption";
            caption38.Underline = false;
            caption38.VisibleCaption = false;
            caption38.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxOvalityOuterLeft, caption38);
            this.textBoxOvalityOuterLeft.Location = new System.Drawing.Point(117, 348);
            this.textBoxOvalityOuterLeft.Name = "textBoxOvalityOuterLeft";
            this.textBoxOvalityOuterLeft.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxOvalityOuterLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxOvalityOuterLeft.TabIndex = 13;
            this.textBoxOvalityOuterLeft.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxOvalityInnerLeft
            // 
            caption39.Description = "";
            caption39.Text = "Caption";
            caption39.Underline = false;
            caption39.VisibleCaption = false;
            caption39.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxOvalityInnerLeft, caption39);
            this.textBoxOvalityInnerLeft.Location = new System.Drawing.Point(300, 344);
            this.textBoxOvalityInnerLeft.Name = "textBoxOvalityInnerLeft";
            this.textBoxOvalityInnerLeft.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxOvalityInnerLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxOvalityInnerLeft.TabIndex = 11;
            this.textBoxOvalityInnerLeft.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxOvalityInnerRight
            // 
            caption40.Description = "";
            caption40.Text = "Caption";
            caption40.Underline = false;
            caption40.VisibleCaption = false;
            caption40.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxOvalityInnerRight, caption40);
            this.textBoxOvalityInnerRight.Location = new System.Drawing.Point(436, 344);
            this.textBoxOvalityInnerRight.Name = "textBoxOvalityInnerRight";
            this.textBoxOvalityInnerRight.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxOvalityInnerRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxOvalityInnerRight.TabIndex = 25;
            this.textBoxOvalityInnerRight.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxOvalityOuterRight
            // 
            caption41.Description = "";
            caption41.Text = "Caption";
            caption41.Underline = false;
            caption41.VisibleCaption = false;
            caption41.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxOvalityOuterRight, caption41);
            this.textBoxOvalityOuterRight.Location = new System.Drawing.Point(623, 344);
            this.textBoxOvalityOuterRight.Name = "textBoxOvalityOuterRight";
            this.textBoxOvalityOuterRight.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxOvalityOuterRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxOvalityOuterRight.TabIndex = 23;
            this.textBoxOvalityOuterRight.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxDeviationOuterLeft
            // 
            caption42.Description = "";
            caption42.Text = "Caption";
            caption42.Underline = false;
            caption42.VisibleCaption = false;
            caption42.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxDeviationOuterLeft, caption42);
            this.textBoxDeviationOuterLeft.Location = new System.Drawing.Point(117, 388);
            this.textBoxDeviationOuterLeft.Name = "textBoxDeviationOuterLeft";
            this.textBoxDeviationOuterLeft.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxDeviationOuterLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxDeviationOuterLeft.TabIndex = 14;
            this.textBoxDeviationOuterLeft.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxDeviationInnerLeft
            // 
            caption43.Description = "";
            caption43.Text = "Caption";
            caption43.Underline = false;
            caption43.VisibleCaption = false;
            caption43.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxDeviationInnerLeft, caption43);
            this.textBoxDeviationInnerLeft.Location = new System.Drawing.Point(300, 388);
            this.textBoxDeviationInnerLeft.Name = "textBoxDeviationInnerLeft";
            this.textBoxDeviationInnerLeft.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxDeviationInnerLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxDeviationInnerLeft.TabIndex = 12;
            this.textBoxDeviationInnerLeft.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxDeviationInnerRight
            // 
            caption44.Description = "";
            caption44.Text = "Caption";
            caption44.Underline = false;
            caption44.VisibleCaption = false;
            caption44.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxDeviationInnerRight, caption44);
            this.textBoxDeviationInnerRight.Location = new System.Drawing.Point(436, 388);
            this.textBoxDeviationInnerRight.Name = "textBoxDeviationInnerRight";
            this.textBoxDeviationInnerRight.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxDeviationInnerRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxDeviationInnerRight.TabIndex = 26;
            this.textBoxDeviationInnerRight.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxDeviationOuterRight
            // 
            caption45.Description = "";
            caption45.Text = "Caption";
            caption45.Underline = false;
            caption45.VisibleCaption = false;
            caption45.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxDeviationOuterRight, caption45);
            this.textBoxDeviationOuterRight.Location = new System.Drawing.Point(623, 388);
            this.textBoxDeviationOuterRight.Name = "textBoxDeviationOuterRight";
            this.textBoxDeviationOuterRight.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxDeviationOuterRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxDeviationOuterRight.TabIndex = 24;
            this.textBoxDeviationOuterRight.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // labelDeviationOuterLeft
            // 
            this.labelDeviationOuterLeft.Location = new System.Drawing.Point(6, 385);
            this.labelDeviationOuterLeft.Name = "labelDeviationOuterLeft";
            this.labelDeviationOuterLeft.Size = new System.Drawing.Size(98, 31);
            this.visualExtender1.SetStyleSource(this.labelDeviationOuterLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.labelDeviationOuterLeft.TabIndex = 29;
            this.labelDeviationOuterLeft.Text = "Rim deviation:";
            this.labelDeviationOuterLeft.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelOvalityInner
            // 
            this.labelOvalityInner.Location = new System.Drawing.Point(346, 344);
            this.labelOvalityInner.Name = "labelOvalityInner";
            this.labelOvalityInner.Size = new System.Drawing.Size(80, 29);
            this.visualExtender1.SetStyleSource(this.labelOvalityInner, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.labelOvalityInner.TabIndex = 30;
            this.labelOvalityInner.Text = "Ovality";
            this.labelOvalityInner.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelDeviationInner
            // 
            this.labelDeviationInner.Location = new System.Drawing.Point(346, 381);
            this.labelDeviationInner.Name = "labelDeviationInner";
            this.labelDeviationInner.Size = new System.Drawing.Size(80, 29);
            this.visualExtender1.SetStyleSource(this.labelDeviationInner, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.labelDeviationInner.TabIndex = 31;
            this.labelDeviationInner.Text = "Rim Deviation:";
            this.labelDeviationInner.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // labelOvalityOuterRight
            // 
            this.labelOvalityOuterRight.Location = new System.Drawing.Point(671, 344);
            this.labelOvalityOuterRight.Name = "labelOvalityOuterRight";
            this.labelOvalityOuterRight.Size = new System.Drawing.Size(126, 29);
            this.visualExtender1.SetStyleSource(this.labelOvalityOuterRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.labelOvalityOuterRight.TabIndex = 32;
            this.labelOvalityOuterRight.Text = "Ovality";
            // 
            // labelDeviationOuterRight
            // 
            this.labelDeviationOuterRight.Location = new System.Drawing.Point(671, 381);
            this.labelDeviationOuterRight.Name = "labelDeviationOuterRight";
            this.labelDeviationOuterRight.Size = new System.Drawing.Size(126, 31);
            this.visualExtender1.SetStyleSource(this.labelDeviationOuterRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.labelDeviationOuterRight.TabIndex = 33;
            this.labelDeviationOuterRight.Text = "Rim Diviation";
            // 
            // labelOvalityOuterLeft
            // 
            this.labelOvalityOuterLeft.Location = new System.Drawing.Point(3, 346);
            this.labelOvalityOuterLeft.Name = "labelOvalityOuterLeft";
            this.labelOvalityOuterLeft.Size = new System.Drawing.Size(98, 31);
            this.visualExtender1.SetStyleSource(this.labelOvalityOuterLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.labelOvalityOuterLeft.TabIndex = 35;
            this.labelOvalityOuterLeft.Text = "Ovality:";
            this.labelOvalityOuterLeft.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // visualExtender1
            // 
            backgroundStyle7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle7.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle7.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle7.ImageStyle = imageStyle7;
            watermarkStyle7.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle7.WatermarkStyle = watermarkStyle7;
            backgrounds4.Style = backgroundStyle7;
            backgrounds4.Visible = true;
            this.visualExtender1.Backgrounds = backgrounds4;
            captionStyle4.DefaultStyle = captionControlStyle7;
            captionStyle4.DisabledStyle = captionControlStyle8;
            captionStyle4.FocusStyle = captionControlStyle9;
            captionStyle4.HoverStyle = captionControlStyle10;
            captions4.Style = captionStyle4;
            captions4.VisibleCaption = true;
            captions4.VisibleShape = true;
            this.visualExtender1.Captions = captions4;
            this.visualExtender1.HostingForm = this;
            hyperlinks4.Style = hyperlinkStyle7;
            hyperlinks4.Visible = true;
            this.visualExtender1.Hyperlinks = hyperlinks4;
            requiredSigns4.Style = requiredSignStyle7;
            requiredSigns4.Visible = true;
            this.visualExtender1.RequiredSigns = requiredSigns4;
            shadow7.Visible = true;
            this.visualExtender1.Shadows = shadow7;
            theme4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
            theme4.Brightness = 0;
            theme4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            theme4.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
            this.visualExtender1.Theme = theme4;
            titleStyle4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle4.FillStyle = PureComponents.EntrySet.FillStyle.GradientVertical;
            titleStyle4.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle4.TitleColor = System.Drawing.Color.White;
            titleStrip4.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip4.FillStyle = PureComponents.EntrySet.FillStyle.GradientVertical;
            titleStrip4.Size = 5;
            titleStyle4.TitleStrip = titleStrip4;
            titles4.Style = titleStyle4;
            titles4.Visible = true;
            this.visualExtender1.Titles = titles4;
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSave.Location = new System.Drawing.Point(716, 582);
            this.buttonSave.Name = "buttonSave";
            shadow8.Visible = true;
            this.visualExtender1.SetShadow(this.buttonSave, shadow8);
            this.buttonSave.Size = new System.Drawing.Size(75, 40);
            this.visualExtender1.SetStyleSource(this.buttonSave, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.buttonSave.TabIndex = 27;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // panelGeneralTireInfo
            // 
            backgroundStyle8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle8.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle8.ImageStyle = imageStyle8;
            watermarkStyle8.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle8.WatermarkStyle = watermarkStyle8;
            background7.Style = backgroundStyle8;
            background7.Visible = true;
            this.visualExtender1.SetBackground(this.panelGeneralTireInfo, background7);
            caption47.Description = "";
            captionStyle5.DefaultStyle = captionControlStyle11;
            captionStyle5.DisabledStyle = captionControlStyle12;
            captionStyle5.FocusStyle = captionControlStyle13;
            captionStyle5.HoverStyle = captionControlStyle14;
            caption47.Style = captionStyle5;
            caption47.Text = "Caption";
            caption47.Underline = false;
            caption47.VisibleCaption = false;
            caption47.VisibleShape = false;
            this.visualExtender1.SetCaption(this.panelGeneralTireInfo, caption47);
            this.panelGeneralTireInfo.Controls.Add(this.checkBoxMeasureRimDeviation);
            this.panelGeneralTireInfo.Controls.Add(this.checkBoxMeasureOvality);
            this.panelGeneralTireInfo.Controls.Add(this.buttonPaste);
            this.panelGeneralTireInfo.Controls.Add(this.buttonCopy);
            this.panelGeneralTireInfo.Controls.Add(this.textBoxSize);
            this.panelGeneralTireInfo.Controls.Add(this.labelDivide);
            this.panelGeneralTireInfo.Controls.Add(this.comboBoxRadial);
            this.panelGeneralTireInfo.Controls.Add(this.textBoxMilage);
            this.panelGeneralTireInfo.Controls.Add(this.textBoxRatio);
            this.panelGeneralTireInfo.Controls.Add(this.textBoxWidth);
            this.panelGeneralTireInfo.Controls.Add(this.textBoxModel);
            this.panelGeneralTireInfo.Controls.Add(this.textBoxManufacturer);
            hyperlink9.Style = hyperlinkStyle8;
            hyperlink9.Visible = false;
            this.visualExtender1.SetHyperlink(this.panelGeneralTireInfo, hyperlink9);
            this.panelGeneralTireInfo.Location = new System.Drawing.Point(3, 24);
            this.panelGeneralTireInfo.Name = "panelGeneralTireInfo";
            requiredSign9.Style = requiredSignStyle8;
            requiredSign9.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panelGeneralTireInfo, requiredSign9);
            shadow9.Visible = false;
            this.visualExtender1.SetShadow(this.panelGeneralTireInfo, shadow9);
            this.panelGeneralTireInfo.Size = new System.Drawing.Size(788, 153);
            this.visualExtender1.SetStyleSource(this.panelGeneralTireInfo, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Client);
            this.panelGeneralTireInfo.TabIndex = 41;
            titleStyle5.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle5.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle5.FillStyle = PureComponents.EntrySet.FillStyle.GradientVertical;
            titleStyle5.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle5.TitleColor = System.Drawing.Color.White;
            titleStrip5.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Top;
            titleStrip5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip5.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(252)))), ((int)(((byte)(246)))));
            titleStrip5.FillStyle = PureComponents.EntrySet.FillStyle.GradientHorizontal;
            titleStrip5.Size = 2;
            titleStyle5.TitleStrip = titleStrip5;
            title9.Style = titleStyle5;
            title9.SubtitleText = "Subtitle text / description";
            title9.TitleText = "General tire info";
            title9.VisibleTitle = true;
            title9.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this.panelGeneralTireInfo, title9);
            // 
            // checkBoxMeasureRimDeviation
            // 
            this.checkBoxMeasureRimDeviation.AutoSize = true;
            this.checkBoxMeasureRimDeviation.BackColor = System.Drawing.Color.Transparent;
            caption48.Description = "";
            caption48.Text = "Caption";
            caption48.Underline = false;
            caption48.VisibleCaption = false;
            caption48.VisibleShape = true;
            this.visualExtender1.SetCaption(this.checkBoxMeasureRimDeviation, caption48);
            this.checkBoxMeasureRimDeviation.Location = new System.Drawing.Point(539, 62);
            this.checkBoxMeasureRimDeviation.Name = "checkBoxMeasureRimDeviation";
            this.checkBoxMeasureRimDeviation.Size = new System.Drawing.Size(80, 17);
            this.visualExtender1.SetStyleSource(this.checkBoxMeasureRimDeviation, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.checkBoxMeasureRimDeviation.TabIndex = 11;
            this.checkBoxMeasureRimDeviation.Text = "checkBox2";
            this.checkBoxMeasureRimDeviation.UseVisualStyleBackColor = false;
            this.checkBoxMeasureRimDeviation.CheckedChanged += new System.EventHandler(this.checkBoxMeasureRimDeviation_CheckedChanged);
            // 
            // checkBoxMeasureOvality
            // 
            this.checkBoxMeasureOvality.AutoSize = true;
            this.checkBoxMeasureOvality.BackColor = System.Drawing.Color.Transparent;
            caption49.Description = "";
            caption49.Text = "Caption";
            caption49.Underline = false;
            caption49.VisibleCaption = false;
            caption49.VisibleShape = true;
            this.visualExtender1.SetCaption(this.checkBoxMeasureOvality, caption49);
            this.checkBoxMeasureOvality.Location = new System.Drawing.Point(539, 32);
            this.checkBoxMeasureOvality.Name = "checkBoxMeasureOvality";
            this.checkBoxMeasureOvality.Size = new System.Drawing.Size(80, 17);
            this.visualExtender1.SetStyleSource(this.checkBoxMeasureOvality, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.checkBoxMeasureOvality.TabIndex = 10;
            this.checkBoxMeasureOvality.Text = "checkBox1";
            this.checkBoxMeasureOvality.UseVisualStyleBackColor = false;
            this.checkBoxMeasureOvality.CheckedChanged += new System.EventHandler(this.checkBoxMeasureOvality_CheckedChanged);
            // 
            // buttonPaste
            // 
            this.buttonPaste.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonPaste.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPaste.Location = new System.Drawing.Point(445, 71);
            this.buttonPaste.Name = "buttonPaste";
            shadow10.Visible = true;
            this.visualExtender1.SetShadow(this.buttonPaste, shadow10);
            this.buttonPaste.Size = new System.Drawing.Size(75, 40);
            this.visualExtender1.SetStyleSource(this.buttonPaste, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.buttonPaste.TabIndex = 9;
            this.buttonPaste.Text = "ctrl + v";
            this.buttonPaste.UseVisualStyleBackColor = false;
            this.buttonPaste.Click += new System.EventHandler(this.buttonPaste_Click);
            // 
            // buttonCopy
            // 
            this.buttonCopy.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonCopy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCopy.Location = new System.Drawing.Point(445, 28);
            this.buttonCopy.Name = "buttonCopy";
            shadow11.Visible = true;
            this.visualExtender1.SetShadow(this.buttonCopy, shadow11);
            this.buttonCopy.Size = new System.Drawing.Size(75, 40);
            this.visualExtender1.SetStyleSource(this.buttonCopy, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.buttonCopy.TabIndex = 8;
            this.buttonCopy.Text = "ctrl + c";
            this.buttonCopy.UseVisualStyleBackColor = false;
            this.buttonCopy.Click += new System.EventHandler(this.buttonCopy_Click);
            // 
            // textBoxSize
            // 
            caption50.Alignment = System.Drawing.ContentAlignment.TopCenter;
            caption50.Description = "";
            caption50.Text = "Size";
            caption50.Underline = false;
            caption50.VisibleCaption = true;
            caption50.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxSize, caption50);
            this.textBoxSize.Location = new System.Drawing.Point(341, 45);
            this.textBoxSize.Name = "textBoxSize";
            this.textBoxSize.Size = new System.Drawing.Size(46, 20);
            this.visualExtender1.SetStyleSource(this.textBoxSize, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxSize.TabIndex = 7;
            this.textBoxSize.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // labelDivide
            // 
            this.labelDivide.AutoSize = true;
            this.labelDivide.BackColor = System.Drawing.Color.Transparent;
            this.labelDivide.Location = new System.Drawing.Point(198, 40);
            this.labelDivide.Name = "labelDivide";
            this.labelDivide.Size = new System.Drawing.Size(12, 13);
            this.visualExtender1.SetStyleSource(this.labelDivide, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.labelDivide.TabIndex = 6;
            this.labelDivide.Text = "/";
            // 
            // comboBoxRadial
            // 
            caption51.Alignment = System.Drawing.ContentAlignment.TopCenter;
            caption51.Description = "";
            caption51.Text = "Caption";
            caption51.Underline = false;
            caption51.VisibleCaption = false;
            caption51.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxRadial, caption51);
            this.comboBoxRadial.FormattingEnabled = true;
            this.comboBoxRadial.Location = new System.Drawing.Point(283, 44);
            this.comboBoxRadial.Name = "comboBoxRadial";
            this.comboBoxRadial.Size = new System.Drawing.Size(42, 21);
            this.visualExtender1.SetStyleSource(this.comboBoxRadial, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.comboBoxRadial.TabIndex = 5;
            this.comboBoxRadial.SelectedIndexChanged += new System.EventHandler(this.comboBoxRadial_SelectedIndexChanged);
            // 
            // textBoxMilage
            // 
            caption52.Alignment = System.Drawing.ContentAlignment.TopCenter;
            caption52.Description = "";
            caption52.Text = "Milage";
            caption52.Underline = false;
            caption52.VisibleCaption = true;
            caption52.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxMilage, caption52);
            this.textBoxMilage.Location = new System.Drawing.Point(143, 91);
            this.textBoxMilage.Name = "textBoxMilage";
            this.textBoxMilage.Size = new System.Drawing.Size(122, 20);
            this.visualExtender1.SetStyleSource(this.textBoxMilage, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxMilage.TabIndex = 4;
            this.textBoxMilage.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxRatio
            // 
            caption53.Alignment = System.Drawing.ContentAlignment.TopCenter;
            caption53.Description = "";
            caption53.Text = "Ratio";
            caption53.Underline = false;
            caption53.VisibleCaption = true;
            caption53.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxRatio, caption53);
            this.textBoxRatio.Location = new System.Drawing.Point(221, 45);
            this.textBoxRatio.Name = "textBoxRatio";
            this.textBoxRatio.Size = new System.Drawing.Size(46, 20);
            this.visualExtender1.SetStyleSource(this.textBoxRatio, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxRatio.TabIndex = 3;
            this.textBoxRatio.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxWidth
            // 
            caption54.Alignment = System.Drawing.ContentAlignment.TopCenter;
            caption54.Description = "";
            caption54.Text = "Width";
            caption54.Underline = false;
            caption54.VisibleCaption = true;
            caption54.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxWidth, caption54);
            this.textBoxWidth.Location = new System.Drawing.Point(145, 45);
            this.textBoxWidth.Name = "textBoxWidth";
            this.textBoxWidth.Size = new System.Drawing.Size(43, 20);
            this.visualExtender1.SetStyleSource(this.textBoxWidth, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxWidth.TabIndex = 2;
            this.textBoxWidth.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxModel
            // 
            caption55.Alignment = System.Drawing.ContentAlignment.TopCenter;
            caption55.Description = "";
            caption55.Text = "Model";
            caption55.Underline = false;
            caption55.VisibleCaption = true;
            caption55.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxModel, caption55);
            this.textBoxModel.Location = new System.Drawing.Point(8, 91);
            this.textBoxModel.Name = "textBoxModel";
            this.textBoxModel.Size = new System.Drawing.Size(122, 20);
            this.visualExtender1.SetStyleSource(this.textBoxModel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxModel.TabIndex = 1;
            this.textBoxModel.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxManufacturer
            // 
            caption56.Alignment = System.Drawing.ContentAlignment.TopCenter;
            caption56.Description = "";
            caption56.Text = "Manufacturer";
            caption56.Underline = false;
            caption56.VisibleCaption = true;
            caption56.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxManufacturer, caption56);
            this.textBoxManufacturer.Location = new System.Drawing.Point(8, 45);
            this.textBoxManufacturer.Name = "textBoxManufacturer";
            this.textBoxManufacturer.Size = new System.Drawing.Size(122, 20);
            this.visualExtender1.SetStyleSource(this.textBoxManufacturer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxManufacturer.TabIndex = 0;
            this.textBoxManufacturer.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // textBoxLeftWheelPatternOuterOuter
            // 
            caption57.Description = "";
            caption57.Text = "Caption";
            caption57.Underline = false;
            caption57.VisibleCaption = false;
            caption57.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxLeftWheelPatternOuterOuter, caption57);
            this.textBoxLeftWheelPatternOuterOuter.Location = new System.Drawing.Point(109, 528);
            this.textBoxLeftWheelPatternOuterOuter.Name = "textBoxLeftWheelPatternOuterOuter";
            this.textBoxLeftWheelPatternOuterOuter.Size = new System.Drawing.Size(35, 20);
            this.visualExtender1.SetStyleSource(this.textBoxLeftWheelPatternOuterOuter, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.textBoxLeftWheelPatternOuterOuter.TabIndex = 4;
            this.textBoxLeftWheelPatternOuterOuter.TextChanged += new System.EventHandler(this.textbox_TextChanged);
            // 
            // pictureBoxPressureOuterRight
            // 
            this.pictureBoxPressureOuterRight.Image = global::CALVENIA.TireManagment.Properties.Resources.tyrePressureGaugeRight;
            this.pictureBoxPressureOuterRight.Location = new System.Drawing.Point(617, 414);
            this.pictureBoxPressureOuterRight.Name = "pictureBoxPressureOuterRight";
            this.pictureBoxPressureOuterRight.Size = new System.Drawing.Size(48, 48);
            this.visualExtender1.SetStyleSource(this.pictureBoxPressureOuterRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.pictureBoxPressureOuterRight.TabIndex = 38;
            this.pictureBoxPressureOuterRight.TabStop = false;
            this.pictureBoxPressureOuterRight.Visible = false;
            // 
            // pictureBoxPressureInnerLeft
            // 
            this.pictureBoxPressureInnerLeft.Image = global::CALVENIA.TireManagment.Properties.Resources.tyrePressureGaugeRight;
            this.pictureBoxPressureInnerLeft.Location = new System.Drawing.Point(293, 414);
            this.pictureBoxPressureInnerLeft.Name = "pictureBoxPressureInnerLeft";
            this.pictureBoxPressureInnerLeft.Size = new System.Drawing.Size(48, 48);
            this.visualExtender1.SetStyleSource(this.pictureBoxPressureInnerLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.pictureBoxPressureInnerLeft.TabIndex = 36;
            this.pictureBoxPressureInnerLeft.TabStop = false;
            this.pictureBoxPressureInnerLeft.Visible = false;
            // 
            // pictureBoxPressureInnerRight
            // 
            this.pictureBoxPressureInnerRight.Image = global::CALVENIA.TireManagment.Properties.Resources.tyrePressureGaugeLeft;
            this.pictureBoxPressureInnerRight.Location = new System.Drawing.Point(430, 414);
            this.pictureBoxPressureInnerRight.Name = "pictureBoxPressureInnerRight";
            this.pictureBoxPressureInnerRight.Size = new System.Drawing.Size(48, 48);
            this.visualExtender1.SetStyleSource(this.pictureBoxPressureInnerRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.pictureBoxPressureInnerRight.TabIndex = 37;
            this.pictureBoxPressureInnerRight.TabStop = false;
            this.pictureBoxPressureInnerRight.Visible = false;
            // 
            // pictureBoxPressureOuterLeft
            // 
            this.pictureBoxPressureOuterLeft.Image = global::CALVENIA.TireManagment.Properties.Resources.tyrePressureGaugeLeft;
            this.pictureBoxPressureOuterLeft.Location = new System.Drawing.Point(110, 414);
            this.pictureBoxPressureOuterLeft.Name = "pictureBoxPressureOuterLeft";
            this.pictureBoxPressureOuterLeft.Size = new System.Drawing.Size(48, 48);
            this.visualExtender1.SetStyleSource(this.pictureBoxPressureOuterLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.pictureBoxPressureOuterLeft.TabIndex = 34;
            this.pictureBoxPressureOuterLeft.TabStop = false;
            this.pictureBoxPressureOuterLeft.Visible = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // TireManagment
            // 
            this.Controls.Add(this.textBoxLeftWheelPatternOuterOuter);
            this.Controls.Add(this.panelGeneralTireInfo);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.pictureBoxPressureOuterRight);
            this.Controls.Add(this.labelOvalityOuterLeft);
            this.Controls.Add(this.labelDeviationOuterRight);
            this.Controls.Add(this.labelOvalityOuterRight);
            this.Controls.Add(this.labelDeviationInner);
            this.Controls.Add(this.labelOvalityInner);
            this.Controls.Add(this.labelDeviationOuterLeft);
            this.Controls.Add(this.textBoxDeviationOuterRight);
            this.Controls.Add(this.textBoxDeviationInnerRight);
            this.Controls.Add(this.textBoxDeviationInnerLeft);
            this.Controls.Add(this.textBoxDeviationOuterLeft);
            this.Controls.Add(this.textBoxOvalityOuterRight);
            this.Controls.Add(this.textBoxOvalityInnerRight);
            this.Controls.Add(this.textBoxOvalityInnerLeft);
            this.Controls.Add(this.textBoxOvalityOuterLeft);
            this.Controls.Add(this.textBoxPressureOuterRight);
            this.Controls.Add(this.textBoxPressureInnerRight);
            this.Controls.Add(this.textBoxPressureInnerLeft);
            this.Controls.Add(this.textBoxPressureOuterLeft);
            this.Controls.Add(this.textBoxRightWheelPatternOuterOuter);
            this.Controls.Add(this.textBoxRightWheelPatternOuterCenter);
            this.Controls.Add(this.textBoxRightWheelPatternOuterInner);
            this.Controls.Add(this.textBoxLeftWheelPatternOuterCenter);
            this.Controls.Add(this.textBoxLeftWheelPatternOuterInner);
            this.Controls.Add(this.textBoxRightWheelPatternInnerOuter);
            this.Controls.Add(this.textBoxRightWheelPatternInnerCenter);
            this.Controls.Add(this.textBoxRightWheelPatternInnerInner);
            this.Controls.Add(this.textBoxLeftWheelPatternInnerOuter);
            this.Controls.Add(this.textBoxLeftWheelPatternInnerCenter);
            this.Controls.Add(this.textBoxLeftWheelPatternInnerInner);
            this.Controls.Add(this.labelPatternInnerRight);
            this.Controls.Add(this.labelPatternInnerLeft);
            this.Controls.Add(this.labelPatternOuterRight);
            this.Controls.Add(this.labelPatternOuterLeft);
            this.Controls.Add(this.pictureBoxPressureInnerLeft);
            this.Controls.Add(this.pictureBoxPressureInnerRight);
            this.Controls.Add(this.pictureBoxPressureOuterLeft);
            this.Name = "TireManagment";
            this.Size = new System.Drawing.Size(800, 625);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TireManagment_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TireManagment_MouseClick);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.panelGeneralTireInfo.ResumeLayout(false);
            this.panelGeneralTireInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPressureOuterRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPressureInnerLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPressureInnerRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPressureOuterLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Owns the caption shapes that SwitchControlsVisibility and the toggle methods switch on
        /// and off together with the boxes.
        /// </summary>
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Panel panelGeneralTireInfo;
        private System.Windows.Forms.TextBox textBoxSize;
        private System.Windows.Forms.Label labelDivide;
        private System.Windows.Forms.ComboBox comboBoxRadial;
        private System.Windows.Forms.TextBox textBoxMilage;
        private System.Windows.Forms.TextBox textBoxRatio;
        private System.Windows.Forms.TextBox textBoxWidth;
        private System.Windows.Forms.TextBox textBoxModel;
        private System.Windows.Forms.TextBox textBoxManufacturer;
        /// <summary>
        /// Shows the invalid-number icons set by ValidateNumber; any text edit clears all of them.
        /// </summary>
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Button buttonPaste;
        private System.Windows.Forms.Button buttonCopy;
        private System.Windows.Forms.CheckBox checkBoxMeasureRimDeviation;
        private System.Windows.Forms.CheckBox checkBoxMeasureOvality;
        
        #endregion

        #region IPluginClient Members


        /// <summary>
        /// Implemented explicitly so the host gets the control's Name, "TireManagement" as set in
        /// the constructor.
        /// </summary>
        string IPluginHomeBase.Name
        {
            get { return this.Name; }
        }

        /// <summary>
        /// Plugin menu property. Ej implemented.
        /// </summary>
        public MainMenu PluginMenu
        {
            get
            {
                // The plugin offers no menu of its own.
                return null;
            }
        }

        public int ClientHeight
        {
            get
            {
                // Fixed client size reported to the host, independent of the designer size of 800
                // by 625.
                return 600;
            }
        }

        public int ClientWidth
        {
            get
            {
                return 800;
            }
        }

        public Control PluginControl
        {
            get
            {
                // The control itself is what the host places on screen.
                return this;
            }
        }



        #endregion

        /// <summary>
        /// Save button click event handler
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // The result is not checked here; invalid boxes show error icons from ValidateAll.
            SaveTire();
        }

        /// <summary>
        /// This method controls if the validation is correct and populates the currentTireData
        /// with NewTireDate and sends out all changes to the database, otherwise returns false
        /// </summary>
        private bool SaveTire()
        {
            // Starts as success so an unchanged form counts as saved, which lets frame and axle
            // changes proceed.
            bool success = true;
            // Nothing is written unless a text box was edited since the last load or save.
            if (textBoxChanged)
            {
                // Each step makes sure its records exist before the next needs their ids: frame,
                // then axle, then both wheels, which also reread leftTires and rightTires. These
                // rows are created before validation runs.
                FrameExist();
                AxleExist();
                LeftWheelExist();
                RightWheelExist();


                // All number boxes must parse before any box is copied, since FormatData throws on
                // text that is not a number.
                if (ValidateAll())
                {
                    NewTireData();
                    // An existing first tire is updated together with the inner one where it
                    // exists; a wheel with no tire rows gets new rows through AddLeftTire.
                    if (leftTires.Length != 0)
                    {
                        dataLayer.Tires.Update(leftTires[0].TireId, leftWheelId, currentTireData.TireLeftOuter.TireNumber, currentTireData.TireLeftOuter.Size, currentTireData.TireLeftOuter.LifeTime, currentTireData.TireLeftOuter.Pressure, currentTireData.TireLeftOuter.BalanceInOvality, currentTireData.TireLeftOuter.RimDeviation, currentTireData.TireLeftOuter.Manufacture, currentTireData.TireLeftOuter.Model, currentTireData.TireLeftOuter.PatternInner, currentTireData.TireLeftOuter.PatternCenter, currentTireData.TireLeftOuter.PatternOuter, noValue, currentTireData.TireLeftOuter.Width, currentTireData.TireLeftOuter.AspectRatio, currentTireData.TireLeftOuter.RadialConstructionType);
                        // For axle codes 2 and 8 a missing second row is added rather than
                        // updated, so an existing outer tire can still gain its inner partner.
                        if (axleCriteria.AxleType == 2 || axleCriteria.AxleType == 8)
                        {
                            if (leftTires.Length > 1)
                            {
                                dataLayer.Tires.Update(leftTires[1].TireId, leftWheelId, currentTireData.TireLeftInner.TireNumber, currentTireData.TireLeftInner.Size, currentTireData.TireLeftInner.LifeTime, currentTireData.TireLeftInner.Pressure, currentTireData.TireLeftInner.BalanceInOvality, currentTireData.TireLeftInner.RimDeviation, currentTireData.TireLeftInner.Manufacture, currentTireData.TireLeftInner.Model, currentTireData.TireLeftInner.PatternInner, currentTireData.TireLeftInner.PatternCenter, currentTireData.TireLeftInner.PatternOuter, noValue, currentTireData.TireLeftInner.Width, currentTireData.TireLeftInner.AspectRatio, currentTireData.TireLeftInner.RadialConstructionType);
                            }
                            else
                            {
                                dataLayer.Tires.Add(leftWheelId, currentTireData.TireLeftInner.TireNumber, currentTireData.TireLeftInner.Size, currentTireData.TireLeftInner.LifeTime, currentTireData.TireLeftInner.Pressure, currentTireData.TireLeftInner.BalanceInOvality, currentTireData.TireLeftInner.RimDeviation, currentTireData.TireLeftInner.Manufacture, currentTireData.TireLeftInner.Model, currentTireData.TireLeftInner.PatternInner, currentTireData.TireLeftInner.PatternCenter, currentTireData.TireLeftInner.PatternOuter, noValue, currentTireData.TireLeftInner.Width, currentTireData.TireLeftInner.AspectRatio, currentTireData.TireLeftInner.RadialConstructionType);
                            }
                        }
                    }
                    else
                    {
                        // A wheel with no tire rows yet gets them added.
                        AddLeftTire();
                    }
                    if (rightTires.Length != 0)
                    {
                        dataLayer.Tires.Update(rightTires[0].TireId, rightWheelId, currentTireData.TireRightOuter.TireNumber, currentTireData.TireRightOuter.Size, currentTireData.TireRightOuter.LifeTime, currentTireData.TireRightOuter.Pressure, currentTireData.TireRightOuter.BalanceInOvality, currentTireData.TireRightOuter.RimDeviation, currentTireData.TireRightOuter.Manufacture, currentTireData.TireRightOuter.Model, currentTireData.TireRightOuter.PatternInner, currentTireData.TireRightOuter.PatternCenter, currentTireData.TireRightOuter.PatternOuter, noValue, currentTireData.TireRightOuter.Width, currentTireData.TireRightOuter.AspectRatio, currentTireData.TireRightOuter.RadialConstructionType);
                        if (axleCriteria.AxleType == 2 || axleCriteria.AxleType == 8)
                        {
                            if (rightTires.Length > 1)
                            {
                                dataLayer.Tires.Update(rightTires[1].TireId, rightWheelId, currentTireData.TireRightInner.TireNumber, currentTireData.TireRightInner.Size, currentTireData.TireRightInner.LifeTime, currentTireData.TireRightInner.Pressure, currentTireData.TireRightInner.BalanceInOvality, currentTireData.TireRightInner.RimDeviation, currentTireData.TireRightInner.Manufacture, currentTireData.TireRightInner.Model, currentTireData.TireRightInner.PatternInner, currentTireData.TireRightInner.PatternCenter, currentTireData.TireRightInner.PatternOuter, noValue, currentTireData.TireRightInner.Width, currentTireData.TireRightInner.AspectRatio, currentTireData.TireRightInner.RadialConstructionType);
                            }
                            else
                            {
                                dataLayer.Tires.Add(rightWheelId, currentTireData.TireRightInner.TireNumber, currentTireData.TireRightInner.Size, currentTireData.TireRightInner.LifeTime, currentTireData.TireRightInner.Pressure, currentTireData.TireRightInner.BalanceInOvality, currentTireData.TireRightInner.RimDeviation, currentTireData.TireRightInner.Manufacture, currentTireData.TireRightInner.Model, currentTireData.TireRightInner.PatternInner, currentTireData.TireRightInner.PatternCenter, currentTireData.TireRightInner.PatternOuter, noValue, currentTireData.TireRightInner.Width, currentTireData.TireRightInner.AspectRatio, currentTireData.TireRightInner.RadialConstructionType);
                            }
                        }
                    }
                    else
                    {
                        AddRightTire();
                    }
                    // Cleared only after all writes, so a validation failure keeps the form marked
                    // as changed.
                    textBoxChanged = false;
                    success = true;
                }
                else
                {
                    success = false;
                }
            }
            return success;
        }

        /// <summary>
        /// Make sure right wheel always exists
        /// </summary>
        void RightWheelExist()
        {
            // The right wheel hangs off the axle, so the axle, and through it the frame, is
            // created first when missing.
            if (axleId == 0)
            {
                AxleExist();
            }
            // A new right wheel (side flag true) is added under both the measured and the adjusted
            // axle, with every value set to -100000.
            if (rightWheelId == 0)
            {
                rightWheelId = dataLayer.Wheels.Add(axleId, noValue,noValue,noValue,noValue, true, noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue, (int)noValue, (int)noValue, (int)noValue, noValue,noValue, noValue);
                adjustRightWheelId = dataLayer.Wheels.Add(adjustAxleId,noValue,noValue,noValue,noValue, true, noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue, (int)noValue, (int)noValue, (int)noValue, noValue,noValue, noValue);
            }
            // Reread in every case so SaveTire sees the tires now stored under this wheel id.
            rightTires = dataLayer.Tires.FindTires(rightWheelId);
        }

        /// <summary>
        /// Make sure left wheel always exists
        /// </summary>
        void LeftWheelExist()
        {
            // Mirror of RightWheelExist for the left side, with the side flag false.
            if (axleId == 0)
            {
                AxleExist();
            }
            if (leftWheelId == 0)
            {
                leftWheelId = dataLayer.Wheels.Add(axleId,noValue,noValue,noValue,noValue, false, noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue, (int)noValue, (int)noValue, (int)noValue, noValue,noValue, noValue);
                adjustLeftWheelId = dataLayer.Wheels.Add(adjustAxleId, noValue,noValue,noValue,noValue, false, noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue,noValue, (int)noValue, (int)noValue, (int)noValue, noValue,noValue, noValue);
            }
            // Keeps leftTires current for SaveTire's choice between Update and Add.
            leftTires = dataLayer.Tires.FindTires(leftWheelId);
        }

        /// <summary>
        /// Make sure axle always exists
        /// </summary>
        void AxleExist()
        {
            // An axle needs its frame, so the frame is created first when missing.
            if (frameId == 0)
            {
                FrameExist();
            }
            if (axleId == 0)
            {
                // New axle rows take their type and driven flag from the axle criteria and use
                // axleNumber as their number.
                axleId = dataLayer.Axles.Add(frameId, axleNumber, axleCriteria.AxleType, noValue,noValue,noValue,noValue,noValue,noValue, (int)noValue, noValue,noValue,noValue, noValue,axleCriteria.Driven);
                adjustAxleId = dataLayer.Axles.Add(adjustFrameId, axleNumber, axleCriteria.AxleType, noValue,noValue,noValue,noValue,noValue,noValue, (int)noValue, noValue,noValue,noValue,noValue,axleCriteria.Driven);

                // The command service is looked up once and cached.
                if (cmdsrv == null)
                {
                    cmdsrv = (ICommandService)this.pluginHost.ServiceManager.GetService(typeof(ICommandService));
                }
                // Tells the host to reread its axle list so the newly added axle appears there.
                cmdsrv.Execute("Do.AxleListReadNewData");
            }
        }

        /// <summary>
        /// make sure the frame always exists
        /// </summary>
        void FrameExist()
        {
            // Creates frames only when no frame id is known; the created frames are then looked up
            // again to get their ids.
            if (frameId == 0)
            {
                // Read fresh so frames added since the last load count as existing.
                measuredFrames = dataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 0);
                int i = 1;
                // The numbers 1 to the count of frame criteria are checked in turn, and each
                // missing one gets a measured (flag 0) and an adjusted (flag 1) frame. For
                // example, 3 criteria with only frame 1 stored adds frames 2 and 3 in both sets.
                foreach (FrameCriteria f in frameCriterias)
                {
                    if (FindFrameId(measuredFrames, i) == 0)
                    {
                        dataLayer.Frames.Add(this.Host.CurrentOrderDetailId, 0, i, 0, noValue, 0, 0, noValue, 0, 0, 0, 0, 0, 0, false, false);
                        dataLayer.Frames.Add(this.Host.CurrentOrderDetailId, 1, i, 0, noValue, 0, 0, noValue, 0, 0, 0, 0, 0, 0, false, false);
                    }
                    i++;
                }

                measuredFrames = dataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 0);
                // The current frame number may lie outside the criteria range, so it is checked on
                // its own and added to both sets if still missing.
                if (FindFrameId(measuredFrames, frameNumber) == 0)
                {
                    dataLayer.Frames.Add(this.Host.CurrentOrderDetailId, 0, frameNumber, 0, noValue, 0, 0, noValue, 0, 0, 0, 0, 0, 0, false, false);
                    dataLayer.Frames.Add(this.Host.CurrentOrderDetailId, 1, frameNumber, 0, noValue, 0, 0, noValue, 0, 0, 0, 0, 0, 0, false, false);
                    measuredFrames = dataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 0);
                }
                adjustedFrames = dataLayer.Frames.FindFrames(orderDetail.OrderDetailId, 1);
                // Both ids come from fresh reads, so they point at the rows just created or
                // already present.
                frameId = FindFrameId(measuredFrames, frameNumber);
                adjustFrameId = FindFrameId(adjustedFrames, frameNumber);
            }
        }

        /// <summary>
        /// Returns the id of the frame with the given number, or 0 if there is none
        /// </summary>
        private int FindFrameId(Frame[] frames, int number)
        {
            // Returns the first frame with the given number, and 0 when none has it, the same
            // value the ...Exist methods treat as missing.
            foreach (Frame f in frames)
            {
                if (f.FrameNumber == number)
                {
                    return f.FrameId;
                }
            }
            return 0;
        }

        /// <summary>
        /// Add the tires to the right wheel
        /// </summary>
        private void AddRightTire()
        {
            // The outer tire is always added; the inner one only for the two dual types.
            dataLayer.Tires.Add(rightWheelId, currentTireData.TireRightOuter.TireNumber, currentTireData.TireRightOuter.Size, currentTireData.TireRightOuter.LifeTime, currentTireData.TireRightOuter.Pressure, currentTireData.TireRightOuter.BalanceInOvality, currentTireData.TireRightOuter.RimDeviation, currentTireData.TireRightOuter.Manufacture, currentTireData.TireRightOuter.Model, currentTireData.TireRightOuter.PatternInner, currentTireData.TireRightOuter.PatternCenter, currentTireData.TireRightOuter.PatternOuter, noValue, currentTireData.TireRightOuter.Width, currentTireData.TireRightOuter.AspectRatio, currentTireData.TireRightOuter.RadialConstructionType);
            if (axleType == AxleTypes.NonSteeringDual || axleType == AxleTypes.NonSteeringDualAlternative)
            {
                dataLayer.Tires.Add(rightWheelId, currentTireData.TireRightInner.TireNumber, currentTireData.TireRightInner.Size, currentTireData.TireRightInner.LifeTime, currentTireData.TireRightInner.Pressure, currentTireData.TireRightInner.BalanceInOvality, currentTireData.TireRightInner.RimDeviation, currentTireData.TireRightInner.Manufacture, currentTireData.TireRightInner.Model, currentTireData.TireRightInner.PatternInner, currentTireData.TireRightInner.PatternCenter, currentTireData.TireRightInner.PatternOuter, noValue, currentTireData.TireRightInner.Width, currentTireData.TireRightInner.AspectRatio, currentTireData.TireRightInner.RadialConstructionType);
            }
        }

        /// <summary>
        /// Add the tires to the left wheel
        /// </summary>
        private void AddLeftTire()
        {
            // Same as AddRightTire for the left wheel.
            dataLayer.Tires.Add(leftWheelId, currentTireData.TireLeftOuter.TireNumber, currentTireData.TireLeftOuter.Size, currentTireData.TireLeftOuter.LifeTime, currentTireData.TireLeftOuter.Pressure, currentTireData.TireLeftOuter.BalanceInOvality, currentTireData.TireLeftOuter.RimDeviation, currentTireData.TireLeftOuter.Manufacture, currentTireData.TireLeftOuter.Model, currentTireData.TireLeftOuter.PatternInner, currentTireData.TireLeftOuter.PatternCenter, currentTireData.TireLeftOuter.PatternOuter, noValue, currentTireData.TireLeftOuter.Width, currentTireData.TireLeftOuter.AspectRatio, currentTireData.TireLeftOuter.RadialConstructionType);
            if (axleType == AxleTypes.NonSteeringDual || axleType == AxleTypes.NonSteeringDualAlternative)
            {
                dataLayer.Tires.Add(leftWheelId, currentTireData.TireLeftInner.TireNumber, currentTireData.TireLeftInner.Size, currentTireData.TireLeftInner.LifeTime, currentTireData.TireLeftInner.Pressure, currentTireData.TireLeftInner.BalanceInOvality, currentTireData.TireLeftInner.RimDeviation, currentTireData.TireLeftInner.Manufacture, currentTireData.TireLeftInner.Model, currentTireData.TireLeftInner.PatternInner, currentTireData.TireLeftInner.PatternCenter, currentTireData.TireLeftInner.PatternOuter, noValue, currentTireData.TireLeftInner.Width, currentTireData.TireLeftInner.AspectRatio, currentTireData.TireLeftInner.RadialConstructionType);
            }
        }

        /// <summary>
        /// Copies current information in controls to the currentTireData object
        /// </summary>
        private void NewTireData()
        {
            // General fields go only into the selected slot, so the other slots keep the general
            // values loaded or saved for them. Empty boxes become -100000.
            if (selectedWheel == 1)
            {
                currentTireData.TireLeftOuter.Model = textBoxModel.Text;
                currentTireData.TireLeftOuter.Manufacture = textBoxManufacturer.Text;
                currentTireData.TireLeftOuter.LifeTime = FormatData(textBoxMilage.Text);
                currentTireData.TireLeftOuter.Size = FormatData(textBoxSize.Text);
                currentTireData.TireLeftOuter.Width = FormatData(textBoxWidth.Text);
                currentTireData.TireLeftOuter.AspectRatio = FormatData(textBoxRatio.Text);
                // Stores the combo box index as the radial type; with nothing selected that index
                // is -1.
                currentTireData.TireLeftOuter.RadialConstructionType = comboBoxRadial.SelectedIndex;
            }
            if (selectedWheel == 2)
            {
                currentTireData.TireRightOuter.Model = textBoxModel.Text;
                currentTireData.TireRightOuter.Manufacture = textBoxManufacturer.Text;
                currentTireData.TireRightOuter.LifeTime = FormatData(textBoxMilage.Text);
                currentTireData.TireRightOuter.Size = FormatData(textBoxSize.Text);
                currentTireData.TireRightOuter.Width = FormatData(textBoxWidth.Text);
                currentTireData.TireRightOuter.AspectRatio = FormatData(textBoxRatio.Text);
                currentTireData.TireRightOuter.RadialConstructionType = comboBoxRadial.SelectedIndex;
            }
            if (selectedWheel == 3)
            {
                currentTireData.TireLeftInner.Model = textBoxModel.Text;
                currentTireData.TireLeftInner.Manufacture = textBoxManufacturer.Text;
                currentTireData.TireLeftInner.LifeTime = FormatData(textBoxMilage.Text);
                currentTireData.TireLeftInner.Size = FormatData(textBoxSize.Text);
                currentTireData.TireLeftInner.Width = FormatData(textBoxWidth.Text);
                currentTireData.TireLeftInner.AspectRatio = FormatData(textBoxRatio.Text);
                currentTireData.TireLeftInner.RadialConstructionType = comboBoxRadial.SelectedIndex;
            }
            if (selectedWheel == 4)
            {
                currentTireData.TireRightInner.Model = textBoxModel.Text;
                currentTireData.TireRightInner.Manufacture = textBoxManufacturer.Text;
                currentTireData.TireRightInner.LifeTime = FormatData(textBoxMilage.Text);
                currentTireData.TireRightInner.Size = FormatData(textBoxSize.Text);
                currentTireData.TireRightInner.Width = FormatData(textBoxWidth.Text);
                currentTireData.TireRightInner.AspectRatio = FormatData(textBoxRatio.Text);
                currentTireData.TireRightInner.RadialConstructionType = comboBoxRadial.SelectedIndex;
            }

            // The per-tire boxes are copied for both outer tires whatever tire is selected, with
            // fixed tire numbers 1 (left) and 2 (right).
            currentTireData.TireLeftOuter.WheelId = leftWheelId;
            currentTireData.TireLeftOuter.TireNumber = 1;
            currentTireData.TireLeftOuter.PatternOuter = FormatData(textBoxLeftWheelPatternOuterOuter.Text);
            currentTireData.TireLeftOuter.PatternCenter = FormatData(textBoxLeftWheelPatternOuterCenter.Text);
            currentTireData.TireLeftOuter.PatternInner = FormatData(textBoxLeftWheelPatternOuterInner.Text);
            currentTireData.TireLeftOuter.Pressure = FormatData(textBoxPressureOuterLeft.Text);
            currentTireData.TireLeftOuter.RimDeviation = FormatData(textBoxDeviationOuterLeft.Text);
            currentTireData.TireLeftOuter.BalanceInOvality = FormatData(textBoxOvalityOuterLeft.Text);

            currentTireData.TireRightOuter.WheelId = rightWheelId;
            currentTireData.TireRightOuter.TireNumber = 2;
            currentTireData.TireRightOuter.PatternOuter = FormatData(textBoxRightWheelPatternOuterOuter.Text);
            currentTireData.TireRightOuter.PatternCenter = FormatData(textBoxRightWheelPatternOuterCenter.Text);
            currentTireData.TireRightOuter.PatternInner = FormatData(textBoxRightWheelPatternOuterInner.Text);
            currentTireData.TireRightOuter.Pressure = FormatData(textBoxPressureOuterRight.Text);
            currentTireData.TireRightOuter.RimDeviation = FormatData(textBoxDeviationOuterRight.Text);
            currentTireData.TireRightOuter.BalanceInOvality = FormatData(textBoxOvalityOuterRight.Text);

            // Inner tires get numbers 3 and 4 and their boxes are read only for axle codes 2 and
            // 8; otherwise those slots keep their loaded values.
            if (axleCriteria.AxleType == 2 || axleCriteria.AxleType == 8)
            {
                currentTireData.TireLeftInner.WheelId = leftWheelId;
                currentTireData.TireLeftInner.TireNumber = 3;
                currentTireData.TireLeftInner.PatternOuter = FormatData(textBoxLeftWheelPatternInnerOuter.Text);
                currentTireData.TireLeftInner.PatternCenter = FormatData(textBoxLeftWheelPatternInnerCenter.Text);
                currentTireData.TireLeftInner.PatternInner = FormatData(textBoxLeftWheelPatternInnerInner.Text);
                currentTireData.TireLeftInner.Pressure = FormatData(textBoxPressureInnerLeft.Text);
                currentTireData.TireLeftInner.RimDeviation = FormatData(textBoxDeviationInnerLeft.Text);
                currentTireData.TireLeftInner.BalanceInOvality = FormatData(textBoxOvalityInnerLeft.Text);

                currentTireData.TireRightInner.WheelId = rightWheelId;
                currentTireData.TireRightInner.TireNumber = 4;
                currentTireData.TireRightInner.PatternOuter = FormatData(textBoxRightWheelPatternInnerOuter.Text);
                currentTireData.TireRightInner.PatternCenter = FormatData(textBoxRightWheelPatternInnerCenter.Text);
                currentTireData.TireRightInner.PatternInner = FormatData(textBoxRightWheelPatternInnerInner.Text);
                currentTireData.TireRightInner.Pressure = FormatData(textBoxPressureInnerRight.Text);
                currentTireData.TireRightInner.RimDeviation = FormatData(textBoxDeviationInnerRight.Text);
                currentTireData.TireRightInner.BalanceInOvality = FormatData(textBoxOvalityInnerRight.Text);
            }
        }

        /// <summary>
        /// Validates All entries
        /// </summary>
        private bool ValidateAll()
        {
            // Uses &= rather than && so every box is checked and every invalid one gets its own
            // icon, not only the first.
            bool success = true;

            // Hidden ovality and deviation boxes are checked as well, since they can still hold
            // text.
            success &= ValidateNumber(textBoxMilage, ErrorIconAlignment.MiddleRight);
            success &= ValidateNumber(textBoxSize, ErrorIconAlignment.MiddleRight);
            success &= ValidateNumber(textBoxWidth, ErrorIconAlignment.MiddleRight);
            success &= ValidateNumber(textBoxRatio, ErrorIconAlignment.MiddleRight);
            success &= ValidateNumber(textBoxOvalityOuterLeft, ErrorIconAlignment.MiddleRight);
            success &= ValidateNumber(textBoxOvalityOuterRight, ErrorIconAlignment.MiddleLeft);
            success &= ValidateNumber(textBoxDeviationOuterLeft, ErrorIconAlignment.MiddleRight);
            success &= ValidateNumber(textBoxDeviationOuterRight, ErrorIconAlignment.MiddleLeft);
            success &= ValidateNumber(textBoxPressureOuterLeft, ErrorIconAlignment.MiddleRight);
            success &= ValidateNumber(textBoxPressureOuterRight, ErrorIconAlignment.MiddleLeft);
            success &= ValidateNumber(textBoxLeftWheelPatternOuterOuter, ErrorIconAlignment.MiddleRight);
            success &= ValidateNumber(textBoxLeftWheelPatternOuterCenter, ErrorIconAlignment.MiddleRight);
            success &= ValidateNumber(textBoxLeftWheelPatternOuterInner, ErrorIconAlignment.MiddleRight);
            success &= ValidateNumber(textBoxRightWheelPatternOuterOuter, ErrorIconAlignment.MiddleRight);
            success &= ValidateNumber(textBoxRightWheelPatternOuterCenter, ErrorIconAlignment.MiddleRight);
            success &= ValidateNumber(textBoxRightWheelPatternOuterInner, ErrorIconAlignment.MiddleRight);
            // Inner boxes matter only for axle codes 2 and 8, the same condition NewTireData uses
            // to read them.
            if (axleCriteria.AxleType == 2 || axleCriteria.AxleType == 8)
            {
                success &= ValidateNumber(textBoxOvalityInnerLeft, ErrorIconAlignment.MiddleLeft);
                success &= ValidateNumber(textBoxOvalityInnerRight, ErrorIconAlignment.MiddleRight);
                success &= ValidateNumber(textBoxDeviationInnerLeft, ErrorIconAlignment.MiddleLeft);
                success &= ValidateNumber(textBoxDeviationInnerRight, ErrorIconAlignment.MiddleRight);
                success &= ValidateNumber(textBoxPressureInnerLeft, ErrorIconAlignment.MiddleLeft);
                success &= ValidateNumber(textBoxPressureInnerRight, ErrorIconAlignment.MiddleRight);
                success &= ValidateNumber(textBoxLeftWheelPatternInnerInner, ErrorIconAlignment.MiddleRight);
                success &= ValidateNumber(textBoxLeftWheelPatternInnerCenter, ErrorIconAlignment.MiddleRight);
                success &= ValidateNumber(textBoxLeftWheelPatternInnerOuter, ErrorIconAlignment.MiddleRight);
                success &= ValidateNumber(textBoxRightWheelPatternInnerOuter, ErrorIconAlignment.MiddleRight);
                success &= ValidateNumber(textBoxRightWheelPatternInnerCenter, ErrorIconAlignment.MiddleRight);
                success &= ValidateNumber(textBoxRightWheelPatternInnerInner, ErrorIconAlignment.MiddleRight);
            }
            return success;
        }

        /// <summary>
        /// Checks that a textbox is empty or holds a number, otherwise shows an error next to it
        /// </summary>
        private bool ValidateNumber(TextBox textBox, ErrorIconAlignment alignment)
        {
            // Clears this box's earlier error first so a corrected value loses its icon.
            errorProvider1.SetError(textBox, "");
            double value;
            // Empty text is accepted because it means "no value". Other text must parse with the
            // same styles double.Parse uses by default, so any text passing here also passes
            // FormatData. "12,5" passes under a comma-decimal culture and "abc" fails.
            if (textBox.Text == string.Empty
                || double.TryParse(textBox.Text, System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.NumberFormatInfo.CurrentInfo, out value))
            {
                return true;
            }
            // The icon is placed beside the box, on the side passed by the caller, three pixels
            // away.
            errorProvider1.SetIconAlignment(textBox, alignment);
            errorProvider1.SetIconPadding(textBox, 3);
            errorProvider1.SetError(textBox, notValidNumber);
            return false;
        }

        /// <summary>
        /// Mouse click event handler, selects the clicked wheel
        /// </summary>
        private void TireManagment_MouseClick(object sender, MouseEventArgs e)
        {
            // The click point is kept in a field for DetermineWheelClicked, which takes no
            // parameters.
            locationOfMouseClick = e.Location;
            DetermineWheelClicked();
            // Redraws so the red box moves to the newly selected tire.
            Invalidate();
        }

        /// <summary>
        /// Determines wich wheel has been clicked, saves changes before proceeding
        /// </summary>
        private void DetermineWheelClicked()
        {
            // A tire is selected only if the click falls inside its rectangle and every number box
            // is valid. With an invalid box the click is ignored, and the validation leaves icons
            // beside the bad boxes.
            bool tireClicked = false;
            // ValidateAll runs only when the click is inside the rectangle, because && skips it
            // otherwise. On a dual axle, a click at (200, 300) falls inside the left outer
            // rectangle, which spans x 157 to 223.
            if (rectangleLeftWheelOuter.Contains(locationOfMouseClick) && ValidateAll())
            {
                // Edits are saved before switching, since they belong to the old selected tire and
                // SetGeneralTireData below would overwrite the general boxes with the new tire's
                // values.
                if (textBoxChanged)
                {
                    if (selectedWheel != 1)
                    {
                        SaveTire();
                    }
                }

                // Clicking the tire already selected changes nothing and reloads nothing.
                if (selectedWheel != 1)
                {
                    selectedWheelChanged = true;
                }
                tireClicked = true;
                selectedWheel = 1;
            }
            if (rectangleRightWheelOuter.Contains(locationOfMouseClick) && ValidateAll())
            {
                if (textBoxChanged)
                {
                    if (selectedWheel != 2)
                    {
                        SaveTire();
                    }
                }
                
                if (selectedWheel != 2)
                {
                    selectedWheelChanged = true;
                }
                tireClicked = true;
                selectedWheel = 2;
            }
            // Inner tire clicks count only on the two dual types, the only ones with inner
            // rectangles.
            if (axleType == AxleTypes.NonSteeringDual || axleType == AxleTypes.NonSteeringDualAlternative)
            {
                if (rectangleLeftWheelInner.Contains(locationOfMouseClick) && ValidateAll())
                {
                    if (textBoxChanged)
                    {
                        if (selectedWheel != 3)
                        {
                            SaveTire();
                        }
                    }

                    if (selectedWheel != 3)
                    {
                        selectedWheelChanged = true;
                    }
                    tireClicked = true;
                    selectedWheel = 3;
                }
                if (rectangleRightWheelInner.Contains(locationOfMouseClick) && ValidateAll())
                {
                    if (textBoxChanged)
                    {
                        if (selectedWheel != 4)
                        {
                            SaveTire();
                        }
                    }

                    if (selectedWheel != 4)
                    {
                        selectedWheelChanged = true;
                    }
                    tireClicked = true;
                    selectedWheel = 4;
                }
            }
            // Loads the general fields of the newly selected tire and clears the flag for the next
            // click.
            if (tireClicked && selectedWheelChanged)
            {
                selectedWheelChanged = false;
                SetGeneralTireData();
            }
        }

        /// <summary>
        /// Paint event handler, draws the wheels and the selected wheel
        /// </summary>
        private void TireManagment_Paint(object sender, PaintEventArgs e)
        {
            // The selection box is drawn after the picture so it stays on top.
            DrawWheelsAndLines(e.Graphics);
            DrawClickedWheelBox(e.Graphics);
        }

        /// <summary>
        /// Draws the rectangle of the currently selected wheel
        /// </summary>
        private void DrawClickedWheelBox(Graphics g)
        {
            // Outlines the selected tire in red; wheels 3 and 4 are outlined only on dual axles.
            if (selectedWheel == 1)
            {
                g.DrawRectangle(Pens.Red, rectangleLeftWheelOuter);
            }
            if (selectedWheel == 2)
            {
                g.DrawRectangle(Pens.Red, rectangleRightWheelOuter);
            }
            // Inner outlines need the dual type, which is also the only case in which
            // selectedWheel can become 3 or 4.
            if (axleType == AxleTypes.NonSteeringDual || axleType == AxleTypes.NonSteeringDualAlternative)
            {
                if (selectedWheel == 3)
                {
                    g.DrawRectangle(Pens.Red, rectangleLeftWheelInner);
                }
                if (selectedWheel == 4)
                {
                    g.DrawRectangle(Pens.Red, rectangleRightWheelInner);
                }
            }
        }

        /// <summary>
        /// Draws the wheels on the screen
        /// </summary>
        private void DrawWheelsAndLines(Graphics g)
        {
            // A new one-pixel black pen for the leader lines, disposed at the end of each paint.
            Pen pen = new Pen(Color.FromArgb(0, 0, 0), 1);

            // Nothing is drawn until SetDrawingInfo has assigned a bitmap, for example before the
            // first activation.
            if (tireLeftBitmap != null)
            {
                if (axleType == AxleTypes.NonSteeringDual || axleType == AxleTypes.NonSteeringDualAlternative)
                {
                    if (tireLeftBitmap != null)
                        g.DrawImage(tireLeftBitmap, leftBitmapRectangle);
                    if (tireRightBitmap != null)
                        g.DrawImage(tireRightBitmap, rightBitmapRectangle);
                    // Dual axles show four gauges, with the left-facing picture on the left outer
                    // and right inner positions and the right-facing one on the other two.
                    g.DrawImage(pressureLeftGauge, leftGaugeOuterRectangle);
                    g.DrawImage(pressureLeftGauge, rightGaugeInnerRectangle);
                    g.DrawImage(pressureRightGauge, leftGaugeInnerRectangle);
                    g.DrawImage(pressureRightGauge, rightGaugeOuterRectangle);

                    g.DrawLine(pen, startPointLeftWheelPatternInnerCenter, stopPointLeftWheelPatternInnerCenter);
                    g.DrawLine(pen, startPointLeftWheelPatternInnerInner, stopPointLeftWheelPatternInnerInner);
                    g.DrawLine(pen, startPointLeftWheelPatternInnerOuter, stopPointLeftWheelPatternInnerOuter);
                    g.DrawLine(pen, startPointRightWheelPatternInnerCenter, stopPointRightWheelPatternInnerCenter);
                    g.DrawLine(pen, startPointRightWheelPatternInnerInner, stopPointRightWheelPatternInnerInner);
                    g.DrawLine(pen, startPointRightWheelPatternInnerOuter, stopPointRightWheelPatternInnerOuter);
                    g.DrawLine(pen, startPointLeftWheelPatternOuterCenter, stopPointLeftWheelPatternOuterCenter);
                    g.DrawLine(pen, startPointLeftWheelPatternOuterInner, stopPointLeftWheelPatternOuterInner);
                    g.DrawLine(pen, startPointLeftWheelPatternOuterOuter, stopPointLeftWheelPatternOuterOuter);
                    g.DrawLine(pen, startPointRightWheelPatternOuterCenter, stopPointRightWheelPatternOuterCenter);
                    g.DrawLine(pen, startPointRightWheelPatternOuterInner, stopPointRightWheelPatternOuterInner);
                    g.DrawLine(pen, startPointRightWheelPatternOuterOuter, stopPointRightWheelPatternOuterOuter);
                }
                else
                {
                    if (tireLeftBitmap != null)
                        g.DrawImage(tireLeftBitmap, leftBitmapRectangle);
                    if (tireRightBitmap != null)
                        g.DrawImage(tireRightBitmap, rightBitmapRectangle);
                    g.DrawImage(pressureLeftGauge, leftGaugeOuterRectangle);
                    g.DrawImage(pressureRightGauge, rightGaugeOuterRectangle);
                    g.DrawLine(pen, startPointLeftWheelPatternOuterCenter, stopPointLeftWheelPatternOuterCenter);
                    g.DrawLine(pen, startPointLeftWheelPatternOuterInner, stopPointLeftWheelPatternOuterInner);
                    g.DrawLine(pen, startPointLeftWheelPatternOuterOuter, stopPointLeftWheelPatternOuterOuter);
                    g.DrawLine(pen, startPointRightWheelPatternOuterCenter, stopPointRightWheelPatternOuterCenter);
                    g.DrawLine(pen, startPointRightWheelPatternOuterInner, stopPointRightWheelPatternOuterInner);
                    g.DrawLine(pen, startPointRightWheelPatternOuterOuter, stopPointRightWheelPatternOuterOuter);
                }
            }
            // Released on each paint since a new pen is made each time.
            pen.Dispose();
        }

        /// <summary>
        /// Copies currently input information in the controls to the controller
        /// </summary>
        private void buttonCopy_Click(object sender, EventArgs e)
        {
            // Stores the general boxes as text in currentTireData and hands that object to the
            // controller, so a later paste returns exactly the text that was shown.
            currentTireData.Manufacturer = textBoxManufacturer.Text;
            currentTireData.Model = textBoxModel.Text;
            currentTireData.Size = textBoxSize.Text;
            currentTireData.Width = textBoxWidth.Text;
            currentTireData.AspectRatio = textBoxRatio.Text;
            currentTireData.Milage = textBoxMilage.Text;
            currentTireData.RadialConstructionType = comboBoxRadial.SelectedIndex;
            // The controller keeps this data across tire and axle switches until the next copy.
            controller.GeneralTireData = currentTireData;
        }

        /// <summary>
        /// Paste button event to the controls
        /// </summary>
        private void buttonPaste_Click(object sender, EventArgs e)
        {
            // Writing the boxes fires TextChanged, so a paste marks the form as changed and is
            // saved like a manual edit.
            textBoxManufacturer.Text = controller.GeneralTireData.Manufacturer;
            textBoxModel.Text = controller.GeneralTireData.Model;
            textBoxSize.Text = controller.GeneralTireData.Size;
            textBoxWidth.Text = controller.GeneralTireData.Width;
            textBoxRatio.Text = controller.GeneralTireData.AspectRatio;
            textBoxMilage.Text = controller.GeneralTireData.Milage;
            // A stored radial value of -100000 leaves the combo box selection unchanged.
            if (controller.GeneralTireData.RadialConstructionType != noValue)
            {
                comboBoxRadial.SelectedIndex = controller.GeneralTireData.RadialConstructionType;
            }
        }

        /// <summary>
        /// textbox changed event handler, to indicate changes has been made
        /// </summary>
        private void textbox_TextChanged(object sender, EventArgs e)
        {
            // Every box wired to this handler marks the form dirty, including changes made by
            // code; loaders clear the flag again after filling the boxes. A radial selection
            // change alone does not set it, since the combo box handler is empty.
            textBoxChanged = true;
            // Removes all error icons as soon as anything is edited.
            errorProvider1.Clear();
        }

        /// <summary>
        /// eventhanlder for change on the radial
        /// </summary>
        private void comboBoxRadial_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// CheckBox eventhandler to measure ovality
        /// </summary>
        private void checkBoxMeasureOvality_CheckedChanged(object sender, EventArgs e)
        {
            // Shows or hides the ovality boxes to follow the checkbox; their values stay in the
            // boxes either way.
            ToggleOvalityVisibility(checkBoxMeasureOvality.Checked);
        }

        /// <summary>
        /// Toggles the visibilty on ovality textboxes
        /// </summary>
        private void ToggleOvalityVisibility(bool visible)
        {
            // Outer boxes are shown on any axle, inner ones only for axle codes 2 and 8. Hiding
            // always hides all, including the inner boxes.
            if (visible)
            {
                labelOvalityOuterLeft.Show();
                labelOvalityOuterRight.Show();
                textBoxOvalityOuterLeft.Show();
                textBoxOvalityOuterRight.Show();
                visualExtender1.GetCaption(textBoxOvalityOuterLeft).VisibleShape = true;
                visualExtender1.GetCaption(textBoxOvalityOuterRight).VisibleShape = true;

                // Uses the raw criteria code, while SwitchControlsVisibility tests the AxleTypes
                // enum.
                if (axleCriteria.AxleType == 2 || axleCriteria.AxleType == 8)
                {
                    labelOvalityInner.Show();
                    textBoxOvalityInnerLeft.Show();
                    textBoxOvalityInnerRight.Show();
                    visualExtender1.GetCaption(textBoxOvalityInnerLeft).VisibleShape = true;
                    visualExtender1.GetCaption(textBoxOvalityInnerRight).VisibleShape = true;
                }

            }
            else
            {
                // Hiding sets each caption shape to invisible as well, so no empty decoration is
                // left on screen.
                labelOvalityOuterLeft.Hide();
                labelOvalityOuterRight.Hide();
                textBoxOvalityOuterLeft.Hide();
                textBoxOvalityOuterRight.Hide();
                visualExtender1.GetCaption(textBoxOvalityOuterLeft).VisibleShape = false;
                visualExtender1.GetCaption(textBoxOvalityOuterRight).VisibleShape = false;
                textBoxOvalityInnerLeft.Hide();
                textBoxOvalityInnerRight.Hide();
                labelOvalityInner.Hide();
                visualExtender1.GetCaption(textBoxOvalityInnerLeft).VisibleShape = false;
                visualExtender1.GetCaption(textBoxOvalityInnerRight).VisibleShape = false;
            }
        }

        /// <summary>
        /// CheckBox eventhandler to measure rim deviation
        /// </summary>
        private void checkBoxMeasureRimDeviation_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as the ovality checkbox, for the rim deviation boxes.
            ToggleRimDeviationVisibility(checkBoxMeasureRimDeviation.Checked);
        }

        /// <summary>
        /// Toggles the visibilty on rim deviation textboxes
        /// </summary>
        private void ToggleRimDeviationVisibility(bool visible)
        {
            // Outer deviation boxes follow the flag on every axle, inner ones only for axle codes
            // 2 and 8, and hiding covers all of them.
            if (visible)
            {
                labelDeviationOuterLeft.Show();
                labelDeviationOuterRight.Show();
                textBoxDeviationOuterLeft.Show();
                textBoxDeviationOuterRight.Show();
                visualExtender1.GetCaption(textBoxDeviationOuterLeft).VisibleShape = true;
                visualExtender1.GetCaption(textBoxDeviationOuterRight).VisibleShape = true;

                if (axleCriteria.AxleType == 2 || axleCriteria.AxleType == 8)
                {
                    labelDeviationInner.Show();
                    textBoxDeviationInnerLeft.Show();
                    textBoxDeviationInnerRight.Show();
                    visualExtender1.GetCaption(textBoxDeviationInnerLeft).VisibleShape = true;
                    visualExtender1.GetCaption(textBoxDeviationInnerRight).VisibleShape = true;
                }
            }
            else
            {
                labelDeviationOuterLeft.Hide();
                labelDeviationOuterRight.Hide();
                textBoxDeviationOuterLeft.Hide();
                textBoxDeviationOuterRight.Hide();
                visualExtender1.GetCaption(textBoxDeviationOuterLeft).VisibleShape = false;
                visualExtender1.GetCaption(textBoxDeviationOuterRight).VisibleShape = false;
                labelDeviationInner.Hide();
                textBoxDeviationInnerLeft.Hide();
                textBoxDeviationInnerRight.Hide();
                visualExtender1.GetCaption(textBoxDeviationInnerLeft).VisibleShape = false;
                visualExtender1.GetCaption(textBoxDeviationInnerRight).VisibleShape = false;
            }
        }



    }
}
