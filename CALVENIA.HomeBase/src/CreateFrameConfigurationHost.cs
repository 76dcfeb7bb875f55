/*
 * Shows a dialog that hosts a WPF frame-configuration editor (createFrameConfiguration1 inside an
 * ElementHost) and saves the result as an XML file named from the Name text box. Assigning
 * OrderSubject runs LoadFrameConfiguration. That starts from default values, loads the stored
 * configuration in edit mode, or builds one from the current order's measured frames, axles and
 * wheels when laser info is requested, then initializes the embedded editor. The embedded editor's
 * NewFileName event can replace the typed name. Save checks the name and distances, applies
 * overwrite prompts that differ between new and edit mode, writes through XMLConfigurationManager,
 * stores the name on the order subject and fires FrameConfigurationDataChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Utils;

namespace CALVENIA.HomeBase
{
    /// <summary>
    /// DialogResult becomes OK only after a successful save and Cancel only from the Cancel button,
    /// so callers can read the outcome from it.
    /// </summary>
    public class CreateFrameConfigurationHost : FormBaseCriteria, IObserver
    {
        /// <summary>
        /// True when editing the configuration named by the order subject's
        /// SelectedFrameConfigurationName; it changes both how loading works (read from file) and
        /// which overwrite rules apply when saving.
        /// </summary>
        private bool edit;
        /// <summary>
        /// When true, loading builds the configuration from the order's measured data, and the flag
        /// is also passed on to the embedded editor's Initialize.
        /// </summary>
        private bool findLaserAMInfo = false;

        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelBottom;
        private CreateFrameConfiguration createFrameConfiguration1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Integration.ElementHost elementHost1;

        /// <summary>
        /// Nothing is loaded here; the dialog only shows data after OrderSubject is assigned.
        /// </summary>
        public CreateFrameConfigurationHost(bool edit, bool findLaserAMInfo)
        {
            InitializeComponent();
            // Any name the embedded editor raises through this event overwrites whatever the user
            // typed in the Name box.
            createFrameConfiguration1.NewFileName += createFrameConfiguration1_Name;

            this.edit = edit;
            this.findLaserAMInfo = findLaserAMInfo;
        }

        #region Properties
        /// <summary>
        /// Every assignment reruns the whole load, including Initialize on the embedded editor, not
        /// just the first one.
        /// </summary>
        public override IOrderSubject OrderSubject
        {
            set
            {
                // ok this is where we should load the user control 
                base.OrderSubject = value;
                // Setting the order subject is what loads the configuration into the embedded
                // control, so it must be set after construction for the dialog to show data.
                LoadFrameConfiguration();

            }
        }

        // this is here because the poper info did not get loaded from the create frame configuration
        private bool foundValidLaserAMInfo = true;
        /// <summary>
        /// Copies the name carried by the event into the text box, which is the name the save path
        /// uses.
        /// </summary>
        private void createFrameConfiguration1_Name(object sender, EventArgs<string> e)
        {
            textBoxName.Text = e.Name;
        }

        /// <summary>
        /// Starts true and only FindLaserAMInfo changes it, so it stays true when laser data was
        /// never requested; otherwise it holds the outcome of the last lookup.
        /// </summary>
        public bool FoundValidLaserAMFrameInfo
        {
            get
            {
                return foundValidLaserAMInfo;
            }
        }
        #endregion

        /// <summary>
        /// Closes without writing anything to disk.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            // Supplies both the save folder used for the existence checks and the Save call
            // itself.
            XMLConfigurationManager configurationManager = new XMLConfigurationManager();
            // The && short-circuits, so distances are only validated once the name passes; if
            // either check fails nothing happens here and the dialog stays open.
            if (Valid() && createFrameConfiguration1.ValidateDistances())
            {
                // The file name is the save folder, the text box name and ".xml", for example a
                // name "Truck1" gives "...Truck1.xml".
                string fileName = configurationManager.FrameConfigurationsSavePath + textBoxName.Text + ".xml";
                // Starts as OK so that paths with no prompt save directly; for example, a new
                // configuration under an unused name goes straight to the save block.
                DialogResult result = DialogResult.OK;
                // A new configuration whose name matches an existing file needs confirmation
                // before the save replaces it; in edit mode this prompt is skipped.
                if (System.IO.File.Exists(fileName) && !edit)
                {
                    // The using block disposes the prompt form once the answer has been read.
                    using (FormNagScreenPlugins fnsp = new FormNagScreenPlugins())
                    {
                        string message = string.Format(CALVENIA.HomeBase.Resources.Strings.Dialog_Overwrite, textBoxName.Text);
                        fnsp.SetMessage = message;
                        fnsp.SetButtons = MessageBoxButtons.YesNo;
                        result = fnsp.ShowDialog(this);
                    }
                    // The nag screen answers Yes with DialogResult.OK; any other answer becomes No
                    // so the save below is skipped and the dialog stays open.
                    if (result != DialogResult.OK)
                    {
                        result = DialogResult.No;
                    }
                }
                // In edit mode, saving under a different name that already exists asks first and
                // deletes the existing file on Yes; the name comparison ignores case, matching how
                // Windows treats file names.
                if (System.IO.File.Exists(fileName) && edit && textBoxName.Text.ToLower() != this._orderSubject.SelectedFrameConfigurationName.ToLower())
                {
                    FormNagScreenPlugins fnsp = new FormNagScreenPlugins();
                    string message = string.Format(CALVENIA.HomeBase.Resources.Strings.Dialog_Overwrite, textBoxName.Text);
                    fnsp.SetMessage = message;
                    fnsp.SetButtons = MessageBoxButtons.YesNo;
                    result = fnsp.ShowDialog(this);
                    if (result == DialogResult.OK)
                    {
                        // The existing file is removed before the save block writes the
                        // configuration under this name again.
                        System.IO.File.Delete(fileName);
                    }
                    if (result != DialogResult.OK)
                    {
                        result = DialogResult.No;
                    }
                }
                // Edit mode with a changed name deletes the file at the new name even when no
                // prompt was shown; this runs only for an OK result, so it is skipped after the
                // user answered No.
                if (result == DialogResult.OK && edit && textBoxName.Text.ToLower() != this._orderSubject.SelectedFrameConfigurationName.ToLower())
                {
                    System.IO.File.Delete(fileName);
                }
                // Only an OK result saves, stores the name as the selected configuration and
                // notifies observers, in that order, so listeners read the new name.
                if (result == DialogResult.OK)
                {
                    // DialogResult is set before Close so the caller sees OK once the form closes.
                    DialogResult = result;
                    // Save receives the bare name, while the existence checks above used the full
                    // path built from FrameConfigurationsSavePath.
                    configurationManager.Save(textBoxName.Text, createFrameConfiguration1.GetFrameConfiguration());
                    this._orderSubject.SelectedFrameConfigurationName = textBoxName.Text;
                    this._orderSubject.FireFrameConfigurationDataChanged(this, new EventArgs());
                    Close();
                }
            }
        }

        /// <summary>
        /// Checks only that the name has no characters rejected by Path.GetInvalidPathChars; an
        /// empty name passes.
        /// </summary>
        private bool Valid()
        {
            // The loop keeps scanning after the first bad character, but the result is the same
            // because valid never returns to true.
            bool valid = true;
            string FileName = textBoxName.Text;
            foreach (char c in FileName)
            {
                // GetInvalidPathChars does not include path separators or ':', '?' and '*', so a
                // name such as "a\b" passes this check.
                if (System.IO.Path.GetInvalidPathChars().Contains(c))
                {
                    valid = false;
                }
            }

            return valid;

        }

        /// <summary>
        /// Empty; loading is driven by the OrderSubject setter, not by the Load event.
        /// </summary>
        private void CreateFrameConfigurationHost_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Public so it can be called again; the OrderSubject setter calls it after storing the
        /// subject.
        /// </summary>
        public void LoadFrameConfiguration()
        {
            // Defaults used for a new configuration: tandem axle, frame length 10, cab tower and
            // throat length 1.
            FrameConfiguration config = new FrameConfiguration();
            config.CabTowerLength = 1;
            config.ThroatLength = 1;
            config.FrameType = CALVENIA.HomeBase.cs.FrameType.TANDEM_AXLE;
            config.FrameLength = 10;

            if (this._orderSubject != null)
            {
                // In new mode this also pre-fills the currently selected name, so saving without
                // changing it reaches the overwrite prompt when that file exists.
                textBoxName.Text = this._orderSubject.SelectedFrameConfigurationName;
            }
            else
            {
                textBoxName.Text = string.Empty;
            }
            // Edit mode reads _orderSubject without a null check, so OrderSubject must be set
            // before loading in edit mode.
            if (edit)
            {
                XMLConfigurationManager config_manager = new XMLConfigurationManager();
                // The file's configuration replaces the defaults entirely, including frame type
                // and lengths.
                config = config_manager.GetFrameConfiguration(this._orderSubject.SelectedFrameConfigurationName);
            }

            // Laser data replaces any configuration loaded for editing, because it runs
            // afterwards.
            if (findLaserAMInfo)
            {
                config = FindLaserAMInfo();
            }


            // When laser data was requested but not found, the embedded control is left
            // uninitialized; callers can check FoundValidLaserAMFrameInfo.
            if (foundValidLaserAMInfo)
            {
                // The editor is sized from elementHost1 at the moment of loading; it fills the
                // space between the form's top padding and the bottom panel, which is 1012 by 663
                // at design size.
                this.createFrameConfiguration1.Initialize(this.elementHost1.Width, this.elementHost1.Height, edit, findLaserAMInfo, config);
            }
        }

        /// <summary>
        /// Builds a frame configuration from the current order's measured axles and wheels. Sets
        /// foundValidLaserAMInfo false when there is no order subject or no frames for the first
        /// order detail.
        /// </summary>
        private FrameConfiguration FindLaserAMInfo()
        {
            // Frame type, cab and throat lengths on this object are overwritten at the end, so
            // only FrameComponents and FrameLength come from the data below.
            FrameConfiguration config = new FrameConfiguration();
            double overAllVehLength = 0.00;
            if (this._orderSubject != null)
            {
                // If no order matches CurrentOrderId, the flag is left as it was and the result
                // has no components and a frame length of 0.
                CALVENIA.HomeBase.cs.Order localOrder = this._orderSubject.Orders.Find(this._orderSubject.CurrentOrderId);
                if (localOrder != null)
                {
                    CALVENIA.HomeBase.cs.OrderDetail[] localOrderdetailArray = this._orderSubject.OrderDetails.FindByOrder(localOrder.OrderId);
                    // Uses only the first order detail; an order with no details would fail here.
                    CALVENIA.HomeBase.cs.VehicleCriteria localVehicleCritiria = this._orderSubject.VehiclesCriteria.Find(localOrderdetailArray[0].VehicleCriteriaId);
                    // The frame criteria are only used to get the expected axle list for the first
                    // frame criteria.
                    CALVENIA.HomeBase.cs.FrameCriteria[] localFrameCriteriaArray = this._orderSubject.FramesCriteria.FindByVehicle(localVehicleCritiria.VehicleCriteriaId);
                    // This criteria length is the starting value in both branches below; the
                    // dual-trailer branch adds frame lengths on top of it.
                    overAllVehLength = localVehicleCritiria.Length;
                    double FrontDist = 0;
                    CALVENIA.HomeBase.cs.Frame[] localFrames = this._orderSubject.Frames.FindFrames(localOrderdetailArray[0].OrderDetailId, 1);
                    // A null or empty frame list marks the laser info as not found.
                    if (localFrames != null && localFrames.Count() > 0)
                    {
                        // VehicleType is stored as an int, so the enum is cast to compare.
                        if (localVehicleCritiria.VehicleType != (int)CALVENIA.HomeBase.cs.VehicleTypes.HD_DUAL_TRAILER)
                        {
                            CALVENIA.HomeBase.cs.Axle[] localAxles = this._orderSubject.Axles.FindAxles(localFrames[0].FrameId);
                            // Starts as an empty array so the count comparison below still works
                            // without frame criteria; for example, with no criteria and no
                            // measured axles, both counts are 0 and no components are added.
                            CALVENIA.HomeBase.cs.AxleCriteria[] localAxleCriterias = new CALVENIA.HomeBase.cs.AxleCriteria[0];
                            if (localFrameCriteriaArray.Count() > 0)
                            {
                                localAxleCriterias = this._orderSubject.AxlesCriteria.FindByFrame(localFrameCriteriaArray[0].FrameCriteriaId);
                            }

                            // When every expected axle was measured, each axle takes the left
                            // wheel's front distance, with negative values clamped to 0.
                            if (localAxles.Count() == localAxleCriterias.Count())
                            {

                                foreach (CALVENIA.HomeBase.cs.Axle localAxle in localAxles)
                                {
                                    FrontDist = this._orderSubject.Wheels.FindWheelByAxleAndSide(localAxle.AxleId, false).FrontDistance;
                                    if (FrontDist < 0)
                                    {
                                        FrontDist = 0;
                                    }
                                    // The final argument is the frame number; everything in this
                                    // single-frame branch goes on frame 1.
                                    config.FrameComponents.Add(new VehicleFrameComponentHelper((CALVENIA.HomeBase.cs.AxleTypes)localAxle.AxleType, FrontDist, true, localAxle.Driven, localAxle.AxleNumber, 1));
                                }
                            }
                            else
                            {
                                // now we have a problem with x aobunt of axles.  we need to determine which axles are missing
                                List<int> axNumbersFromFrames = new List<int>();
                                // Matching is by AxleNumber. A matched axle whose wheel distance
                                // is not above 0 is not recorded, so the next loop adds it from
                                // the criteria. Example: criteria 1, 2, 3 and measured 1 (2.5) and
                                // 3 (-1) give axle 1 at 2.5 from measurement, then axles 2 and 3
                                // at 0.
                                foreach (CALVENIA.HomeBase.cs.AxleCriteria localAxleCriteria in localAxleCriterias)
                                {
                                    foreach (CALVENIA.HomeBase.cs.Axle localAxle in localAxles)
                                    {
                                        if (localAxleCriteria.AxleNumber == localAxle.AxleNumber)
                                        {
                                            CALVENIA.HomeBase.cs.Wheel localAxleWheel = this._orderSubject.Wheels.FindWheelByAxleAndSide(localAxle.AxleId, false);
                                            if (localAxleWheel.FrontDistance > 0)
                                            {
                                                config.FrameComponents.Add(new VehicleFrameComponentHelper((CALVENIA.HomeBase.cs.AxleTypes)localAxle.AxleType, localAxleWheel.FrontDistance, true, localAxle.Driven, localAxle.AxleNumber, 1));
                                                axNumbersFromFrames.Add(localAxle.AxleNumber);
                                            }
                                        }

                                    }
                                }
                                foreach (CALVENIA.HomeBase.cs.AxleCriteria localAxleCriteria in localAxleCriterias)
                                {
                                    if (!axNumbersFromFrames.Contains(localAxleCriteria.AxleNumber))
                                    {
                                        // Unmatched axles take their type and driven flag from the
                                        // criteria, with a front distance of 0.
                                        config.FrameComponents.Add(new VehicleFrameComponentHelper((CALVENIA.HomeBase.cs.AxleTypes)localAxleCriteria.AxleType, 0, true, localAxleCriteria.Driven, localAxleCriteria.AxleNumber, 1));
                                    }
                                }
                            }
                            // If the vehicle criteria give no length, the first frame's scale
                            // distance is used as the frame length.
                            if (overAllVehLength == 0)
                            {
                                // Uses the first frame's ScaleDist as the length.
                                overAllVehLength = localFrames[0].ScaleDist;
                            }
                            // Setting true here clears a false left by an earlier lookup.
                            foundValidLaserAMInfo = true;
                        }
                        else
                        {
                            // Dual trailer: the overall length is the sum of all frame scale
                            // distances. Axles on frame 2 are offset by frame 1's length, for
                            // example head length 8 and wheel distance 3 gives 11.
                            double FrameHeadLength = 0.00;
                            // This first pass finds frame 1's length before the second pass uses
                            // it, so the order of frames in the array does not matter.
                            foreach (CALVENIA.HomeBase.cs.Frame localFrame in localFrames)
                            {
                                if (localFrame.FrameNumber == 1)
                                {
                                    FrameHeadLength = localFrame.ScaleDist;
                                }
                                if (localFrame.FrameNumber == 2)
                                {
                                    double FrameTrailLength = localFrame.ScaleDist;
                                }
                                // Adds to the criteria length set above; with a criteria length of
                                // 0 and frames of 8 and 6, the total is 14.
                                overAllVehLength += localFrame.ScaleDist;
                            }
                            foreach (CALVENIA.HomeBase.cs.Frame localFrame in localFrames)
                            {
                                CALVENIA.HomeBase.cs.Axle[] localAxles = this._orderSubject.Axles.FindAxles(localFrame.FrameId);
                                foreach (CALVENIA.HomeBase.cs.Axle localAxle in localAxles)
                                {
                                    CALVENIA.HomeBase.cs.Wheel localAxleWheel = this._orderSubject.Wheels.FindWheelByAxleAndSide(localAxle.AxleId, false);
                                    if (localFrame.FrameNumber == 2)
                                    {
                                        // Unlike the single-frame branch, negative wheel distances
                                        // are not clamped here.
                                        FrontDist = FrameHeadLength + localAxleWheel.FrontDistance;
                                    }
                                    else
                                    {
                                        FrontDist = localAxleWheel.FrontDistance;
                                    }
                                    // Each component carries its own frame number, so frame 1 and
                                    // frame 2 axles stay apart.
                                    config.FrameComponents.Add(new VehicleFrameComponentHelper((CALVENIA.HomeBase.cs.AxleTypes)localAxle.AxleType, FrontDist, true, localAxle.Driven, localAxle.AxleNumber, localFrame.FrameNumber));
                                }
                            }
                        }
                    }
                    else
                    {
                        foundValidLaserAMInfo = false;
                    }
                }

            }
            else
            {
                foundValidLaserAMInfo = false;
            }
            // The frame type and cab and throat lengths are always reset here, whatever branch ran
            // above.
            config.FrameType = CALVENIA.HomeBase.cs.FrameType.TANDEM_AXLE;
            config.CabTowerLength = 1;
            config.ThroatLength = 1;
            // Is 0 when there is no order subject, or when the criteria length is 0 and the lookup
            // took none of the paths that add a frame length.
            config.FrameLength = overAllVehLength;
            return config;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// The form's top padding of 55 keeps docked controls below the top strip. The bottom panel
        /// holds the name box and buttons, and elementHost1 fills the rest with
        /// createFrameConfiguration1 as its child.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds1 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Captions captions1 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption1 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateFrameConfigurationHost));
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.createFrameConfiguration1 = new CreateFrameConfiguration();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.panelBottom = new System.Windows.Forms.Panel();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            this.elementHost1.BackColor = System.Drawing.Color.Transparent;
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 55);
            this.elementHost1.Margin = new System.Windows.Forms.Padding(3, 30, 3, 3);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Size = new System.Drawing.Size(1012, 663);
            this.visualExtender1.SetStyleSource(this.elementHost1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.HostingForm);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.createFrameConfiguration1;
            // 
            // visualExtender1
            // 
            backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
            backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
            backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
            backgroundStyle1.ImageStyle = imageStyle1;
            watermarkStyle1.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle1.WatermarkStyle = watermarkStyle1;
            backgrounds1.Style = backgroundStyle1;
            backgrounds1.Visible = true;
            this.visualExtender1.Backgrounds = backgrounds1;
            captionStyle1.DefaultStyle = captionControlStyle1;
            captionStyle1.DisabledStyle = captionControlStyle2;
            captionStyle1.FocusStyle = captionControlStyle3;
            captionStyle1.HoverStyle = captionControlStyle4;
            captions1.Style = captionStyle1;
            captions1.VisibleCaption = true;
            captions1.VisibleShape = true;
            this.visualExtender1.Captions = captions1;
            this.visualExtender1.HostingForm = this;
            hyperlinks1.Style = hyperlinkStyle1;
            hyperlinks1.Visible = true;
            this.visualExtender1.Hyperlinks = hyperlinks1;
            requiredSigns1.Style = requiredSignStyle1;
            requiredSigns1.Visible = true;
            this.visualExtender1.RequiredSigns = requiredSigns1;
            shadow1.Visible = true;
            this.visualExtender1.Shadows = shadow1;
            theme1.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
            theme1.Brightness = 0;
            theme1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            theme1.SelectionColor = System.Drawing.Color.FromArgb(255, 192, 111);
            this.visualExtender1.Theme = theme1;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Top;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelBottom.Controls.Add(this.labelName);
            this.panelBottom.Controls.Add(this.textBoxName);
            this.panelBottom.Controls.Add(this.buttonSave);
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 663);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1012, 55);
            this.visualExtender1.SetStyleSource(this.panelBottom, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.HostingForm);
            this.panelBottom.TabIndex = 1;
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(538, 8);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(38, 13);
            this.visualExtender1.SetStyleSource(this.labelName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.HostingForm);
            this.labelName.TabIndex = 3;
            this.labelName.Text = "Name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxName.Location = new System.Drawing.Point(538, 27);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(270, 22);
            this.visualExtender1.SetStyleSource(this.textBoxName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.HostingForm);
            this.textBoxName.TabIndex = 2;
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSave.Location = new System.Drawing.Point(824, 25);
            this.buttonSave.Name = "buttonSave";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonSave, shadow2);
            this.buttonSave.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonSave, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.HostingForm);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.Location = new System.Drawing.Point(920, 25);
            this.buttonCancel.Name = "buttonCancel";
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.buttonCancel, shadow3);
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.HostingForm);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // CreateFrameConfigurationHost
            // 
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = true;
            this.visualExtender1.SetBackground(this, background1);
            caption1.Description = "";
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionStyle2.FocusStyle = captionControlStyle7;
            captionStyle2.HoverStyle = captionControlStyle8;
            caption1.Style = captionStyle2;
            caption1.Text = "Caption";
            caption1.Underline = false;
            caption1.VisibleCaption = true;
            caption1.VisibleShape = true;
            this.visualExtender1.SetCaption(this, caption1);
            this.ClientSize = new System.Drawing.Size(1012, 718);
            this.ControlBox = false;
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.elementHost1);
            this.HelpButton = false;
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink1);
            this.Name = "CreateFrameConfigurationHost";
            this.Padding = new System.Windows.Forms.Padding(0, 55, 0, 0);
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign1);
            shadow4.Visible = false;
            this.visualExtender1.SetShadow(this, shadow4);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
            this.Text = "Frame Configuration";
            title1.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle2.TitleColor = System.Drawing.Color.White;
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(255, 34, 34);
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
            titleStrip2.Size = 2;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Frametype lenght of frame and frame members";
            title1.TitleText = "Creat a frame configuration";
            title1.VisibleSubtitle = true;
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title1);
            this.Load += new System.EventHandler(this.CreateFrameConfigurationHost_Load);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
