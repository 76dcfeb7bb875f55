/*
 * Builds and saves an axle configuration for a vehicle. The user sets a vehicle type, a steering
 * side, and an optional manufacturer, model and model year. Axles are added to one list (front
 * frame), or to two lists (front and rear) for articulated and trailer types, by clicking axle
 * buttons or items loaded from AxleTypeList.xml. Changing the vehicle type picks the layout and
 * empties both lists. selectedFrame decides which list receives a new axle, and
 * primarySteeringExist enables or disables the primary steering buttons. On OK, IsValid checks the
 * inputs, then SaveData builds one or two frames and writes them through XMLConfigurationManager.
 * EditMode must run before the form loads, because the Load handler reads the configuration and
 * editMode it sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.IO;

using CALVENIA.HomeBase.Utils;
using CALVENIA.HomeBase.Controls;
using CALVENIA.HomeBase.cs;
using System.Xml.Serialization;
using CALVENIA.HomeBase.cs.DataSets;
using CALVENIA.HomeBase.Properties;


namespace CALVENIA.HomeBase
{
    /// <summary>
    /// Dialog for creating and editing an axle configuration
    /// </summary>
    public class CreateAxleConfiguration : FormBaseCriteria, Interfaces.IObserver
    {
        const double NoValue = -100000;
        /// <summary>
        /// Reads configuration.Frames, so it is only usable after EditMode found a configuration or
        /// SaveData created one; before that configuration is null.
        /// </summary>
        public int ConfigurationCount 
        {
            get { return configuration.Frames.Count; }
        }

        /// <summary>
        /// Setting this to true switches the axle buttons to the Garrorex set; setting it back to
        /// false does not restore the normal buttons.
        /// </summary>
        private bool _Garrorex;
        /// <summary>
        /// Set this before the form loads: the Load handler and radioButtonLeft_CheckedChanged read
        /// it to give the primary steering button image 2. axleButton_Click also reads it to turn
        /// the common buttons into their driven axle types.
        /// </summary>
        public bool Garrorex
        {
            get { return _Garrorex; }
            set 
            { 
                _Garrorex = value;
                if (_Garrorex == true)
                {
                    ShowGarrorexAxleButtons();
                }
            }
        }


        
        private System.ComponentModel.IContainer components;
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonClear;
        private PureComponents.EntrySet.Extenders.ItemBindingExtender.ItemBindingExtender itemBindingExtenderVehicleCriteria;
        private System.Windows.Forms.TextBox textBoxName;
        private PureComponents.EntrySet.Extenders.ItemBindingExtender.ItemBindingExtender itemBindingExtenderVehicleType;
        private CALVENIA.HomeBase.cs.VehicleCriteria _newVehicleCriteria;
        /// <summary>
        /// Models filtered by the selected manufacturer
        /// </summary>
        private System.Data.DataView _modelView = new System.Data.DataView();

        /// <summary>
        /// True while the five common axle buttons are shown; buttonSpecials_Click flips it and
        /// swaps in the seven special buttons.
        /// </summary>
        private bool showNormalAxles = true;

        private CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject _dsDefinition = new CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject();

        private System.Windows.Forms.PictureBox pictureBox13;
        private System.Windows.Forms.ImageList imageListNotDriven;
        private System.Windows.Forms.ImageList imageListDriven;

        private System.Windows.Forms.ErrorProvider errorProvider1;

        /// <summary>
        /// Frame part of the last selection reported to frameListViewAxles_SelectionChanged;
        /// buttonClear_Click sets it back to null.
        /// </summary>
        private CALVENIA.HomeBase.FrameListView.FrameItem _currentFrameItem;
       
        /// <summary>
        /// Set by any character key typed in the name box, and nothing in this class sets it back
        /// to false. While it is false and the form is not in edit mode, every input change
        /// regenerates the name. Once it is true, SaveData in edit mode treats the name as renamed.
        /// </summary>
        private bool _nameChanged = false;

        private System.Windows.Forms.ComboBox comboBoxVehicleType;
        private System.Windows.Forms.GroupBox groupBoxSteering;
        private System.Windows.Forms.RadioButton radioButtonRight;
        private System.Windows.Forms.RadioButton radioButtonLeft;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonNonSteeringDr;
        private System.Windows.Forms.Button buttonNonSteering;
        private System.Windows.Forms.Button buttonTag;
        private System.Windows.Forms.Button buttonOtherSteering;
        private System.Windows.Forms.Button buttonFirstSteering;
        private System.Windows.Forms.Button buttonAxleDown;
        private System.Windows.Forms.Button buttonAxleUp;
        private Controls.IntelliCombo intelliComboManufacturer;
        private Controls.IntelliCombo intelliComboModel;
        private Controls.ListAxleTypeItem listAxleTypeItem1;
        private System.Windows.Forms.Button buttonSpecials;
        private System.Windows.Forms.Button buttonOtherSteeringDr;
        private System.Windows.Forms.Button buttonFirstSteeringDr;
        private System.Windows.Forms.Button buttonSingleAxleDriven;
        private System.Windows.Forms.Button buttonSingleAxle;
        private System.Windows.Forms.Button buttonIndependentNonSteering;
        private System.Windows.Forms.Button buttonIndependentPrimarySteering;
        private System.Windows.Forms.ImageList imageListTinyImages;
        private System.Windows.Forms.Button buttonTagDr;

        /// <summary>
        /// InitializeComponent must run first, because the handler hookup and LoadXMLAxleType both
        /// use listAxleTypeItem1. If AxleTypeList.xml is missing, axleTypeList stays null and the
        /// custom list is never filled.
        /// </summary>
        public CreateAxleConfiguration()
        {
            InitializeComponent();
            _newVehicleCriteria = new CALVENIA.HomeBase.cs.VehicleCriteria();
            _vehicleTypeList = new VehicleTypeList();
            listAxleTypeItem1.AxleItemAddedEvent += new ListAxleTypeItem.AxleItemAddedHandler(listAxleTypeItem1_AxleItemAddedEvent);
            LoadXMLAxleType();
        }

        /// <summary>
        /// Copies every tolerance limit, plus Type, Driven and RightSteered, from the clicked
        /// template into a new AxleType. The object handed to the list is therefore separate from
        /// the one kept in axleTypeList.
        /// </summary>
        private void listAxleTypeItem1_AxleItemAddedEvent(object sender, AxleItemAddedEventArgs e)
        {
            // The event index is a position in axleTypeList.ListAxleType, which holds because
            // listAxleTypeItem1 was filled from that same list in LoadXMLAxleType.
            AxleType axleType = axleTypeList.ListAxleType[e.AxleItemClickedIndex];
            AxleType axle = new AxleType();

            axle.Driven = axleType.Driven;
            axle.Type = axleType.Type;
            axle.RightSteered = axleType.RightSteered;
            axle.TotalToeMin = axleType.TotalToeMin;
            axle.TotalToeMax = axleType.TotalToeMax;
            axle.CamberLeftMax = axleType.CamberLeftMax;
            axle.CamberLeftMin = axleType.CamberLeftMin;
            axle.CamberRightMax = axleType.CamberRightMax;
            axle.CamberRightMin = axleType.CamberRightMin;
            axle.CasterLeftMax = axleType.CasterLeftMax;
            axle.CasterLeftMin = axleType.CasterLeftMin;
            axle.CasterRightMax = axleType.CasterRightMax;
            axle.CasterRightMin = axleType.CasterRightMin;
            axle.KPILeftMax = axleType.KPILeftMax;
            axle.KPILeftMin = axleType.KPILeftMin;
            axle.KPIRightMax = axleType.KPIRightMax;
            axle.KPIRightMin = axleType.KPIRightMin;
            axle.MaxTurnLeftMax = axleType.MaxTurnLeftMax;
            axle.MaxTurnLeftMin = axleType.MaxTurnLeftMin;
            axle.MaxTurnRightMax = axleType.MaxTurnRightMax;
            axle.MaxTurnRightMin = axleType.MaxTurnRightMin;
            axle.OutOfSquareMax = axleType.OutOfSquareMax;
            axle.OutOfSquareMin = axleType.OutOfSquareMin;
            axle.ParallelismMax = axleType.ParallelismMax;
            axle.ParallelismMin = axleType.ParallelismMin;
            axle.ToeCenterPointMax = axleType.ToeCenterPointMax;
            axle.ToeCenterPointMin = axleType.ToeCenterPointMin;
            axle.TOOTLeft20Max = axleType.TOOTLeft20Max;
            axle.TOOTLeft20Min = axleType.TOOTLeft20Min;
            axle.TOOTRight20Max = axleType.TOOTRight20Max;
            axle.TOOTRight20Min = axleType.TOOTRight20Min;
            axle.TwinSteerMax = axleType.TwinSteerMax;
            axle.TwinSteerMin = axleType.TwinSteerMin;

            // For the front frame, CheckSteeringAxleExist first refreshes primarySteeringExist
            // from the list contents. A second PrimarySteering axle is then refused and an error
            // icon is placed beside the front list. The rear frame gets no such check.
            if (selectedFrame == 0)
            {
                CheckSteeringAxleExist();

                if (axle.Type == (int)AxleTypes.PrimarySteering && primarySteeringExist == true)
                {
                    errorProvider1.SetError(lbLimitInputFront, "Primary steering already exist");
                    errorProvider1.SetIconAlignment(lbLimitInputFront, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
                    errorProvider1.SetIconPadding(lbLimitInputFront, 3);
                    return;
                }
                // Uses the template's own RightSteered flag, not the Left/Right radio buttons,
                // unlike axleButton_Click.
                lbLimitInputFront.Add(axle, axle.RightSteered);
                return;
            }
            lbLimitInputBack.Add(axle, axle.RightSteered);
        }

        /// <summary>
        /// Runs the default constructor first, so controls and the axle type list exist before
        /// Owner is assigned.
        /// </summary>
        public CreateAxleConfiguration(System.Windows.Forms.Form owner)
            : this()
        {
            Owner = owner;
        }

        //Where to save the all tha axle configuration data
        private AxleConfiguration configuration;
        /// <summary>
        /// 0 means new axles go to the front list, 1 to the rear list. List clicks and selections
        /// set it, and the steering buttons force it back to 0.
        /// </summary>
        private int selectedFrame = 0;
        /// <summary>
        /// Holds the layout number passed to SelectedInputLimitsListBox, not the combo index: 2
        /// means front and rear lists, 1 means front only. SaveData writes two frames only when it
        /// is 2.
        /// </summary>
        private int selectedVehicleType = 0;
        /// <summary>
        /// Backing field. comboBoxVehicleType_SelectedIndexChanged writes it directly to reset the
        /// flag without touching the buttons, and lets ValidateButtons set them afterwards.
        /// </summary>
        private bool primarySteeringExist = false;

        /// <summary>
        /// Chekcs if the vehicle has independent primary steering or another way for the choice
        /// of primary steering
        /// </summary>
        private bool PrimarySteeringExist
        {
            get { return primarySteeringExist; }
            // Writing through the property keeps the three primary steering buttons in step with
            // the flag. True disables all three, so a vehicle gets at most one primary steering
            // axle from the buttons.
            set
            {
                primarySteeringExist = value;
                if (primarySteeringExist == true)
                {
                    buttonFirstSteering.Enabled = false;
                    buttonIndependentPrimarySteering.Enabled = false;
                    buttonFirstSteeringDr.Enabled = false;
                }
                else
                {
                    buttonFirstSteering.Enabled = true;
                    buttonIndependentPrimarySteering.Enabled = true;
                    buttonFirstSteeringDr.Enabled = true;
                }
            }
        }
        private bool editMode;

        /// <summary>
        /// Loads the configuration named by the order subject's current name. If none is found,
        /// nothing changes and editMode stays false, so the dialog behaves as a new configuration.
        /// </summary>
        public void EditMode()
        {
            CALVENIA.HomeBase.Utils.XMLConfigurationManager xml = new XMLConfigurationManager();
            configuration = xml.GetAxleConfiguration(_orderSubject.CurrentXmlVehicleCriteriaName);
            if (configuration != null)
            {
                editMode = true;
                bool rightSteered = configuration.RightSteered;
                // Setting the index fires comboBoxVehicleType_SelectedIndexChanged, which switches
                // the layout and clears both lists, so it must come before the Add calls. If the
                // index is unchanged, no event fires, and the explicit Clear calls below empty the
                // lists instead.
                comboBoxVehicleType.SelectedIndex = configuration.VehicleType;

                lbLimitInputBack.Clear();
                lbLimitInputFront.Clear();

                // A two-frame configuration fills the front and rear lists. Any other count loads
                // only Frames[0] into the front list, so at least one frame is expected.
                if (configuration.Frames.Count == 2)
                {
                    foreach (AxleType axle in configuration.Frames[0].Axles)
                    {
                        // Every axle is drawn with the configuration-wide RightSteered flag, not a
                        // per-axle one.
                        lbLimitInputFront.Add(axle, rightSteered);
                    }
                    foreach (AxleType axle in configuration.Frames[1].Axles)
                    {
                        lbLimitInputBack.Add(axle, rightSteered);
                    }
                }
                else
                {
                    foreach (AxleType axle in configuration.Frames[0].Axles)
                    {
                        lbLimitInputFront.Add(axle, rightSteered);
                    }
                }
                // Recomputes primary steering presence from the loaded front axles, so the primary
                // steering buttons start disabled when one is already there. The name is not
                // regenerated, because editMode is now true.
                CheckSteeringAxleExist();
                // Assigning Text raises no KeyPress, so _nameChanged stays false. SaveData then
                // saves under this name without an overwrite prompt.
                textBoxName.Text = configuration.Name;
            }
        }

        private VehicleTypeList _vehicleTypeList;
        private Controls.ListBoxLimitInput lbLimitInputFront;
        private Controls.ListBoxLimitInput lbLimitInputBack;
        private Panes.PaneCaption pcFront;
        private Panes.PaneCaption pcBack;
        private TextBox textBoxModelYear;
        private AxleList axleTypeList;


        /// <summary>
        /// Load List of axle types from Xml-file
        /// </summary>
        private void LoadXMLAxleType()
        {
            // The file is looked up beside the executable, not in the working directory.
            string path = Convert.ToString(Application.StartupPath + "\\AxleTypeList.xml");            
            XmlSerializer ser = new XmlSerializer(typeof(AxleList));

            // A missing file is not an error: axleTypeList stays null and listAxleTypeItem1 keeps
            // no items.
            if (File.Exists(path))
            {
                using (StreamReader sr = new StreamReader(path))
                {
                    // XmlSerializer throws InvalidOperationException on malformed content, and
                    // nothing here catches it, so the exception reaches the constructor.
                    axleTypeList = (AxleList)ser.Deserialize(sr);
                }
                listAxleTypeItem1.LoadAxleTypes(axleTypeList);
            }
        }

        /// <summary>
        /// _vehicleTypeList is disposed only in the branch where components is non-null, then the
        /// base form disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                    _vehicleTypeList.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateAxleConfiguration));
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow16 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption61 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle41 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle208 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle209 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle210 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle211 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink59 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle34 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign58 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle32 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow17 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption62 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle42 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle212 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle213 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle214 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle215 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink60 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle35 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign59 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle33 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow18 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption63 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background13 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption64 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle43 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle216 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle217 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle218 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle219 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink61 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle36 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign60 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle34 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow19 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title21 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip21 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow20 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background14 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption65 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle44 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle220 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle221 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle222 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle223 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink62 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle37 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign61 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle35 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow21 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title22 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle22 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip22 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow22 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow23 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow24 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow25 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background15 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption66 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle45 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle224 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle225 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle226 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle227 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink63 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle38 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign62 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle36 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow26 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title23 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle23 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip23 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow27 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow28 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow29 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow30 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow31 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow32 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow33 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow34 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow35 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow36 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow37 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow38 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption67 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle46 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle228 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle229 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle230 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle231 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink64 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle39 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign63 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle37 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow39 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds2 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Captions captions2 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle47 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle232 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle233 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle234 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle235 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks2 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle40 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle38 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow40 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles titles2 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle24 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip24 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption68 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle48 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle236 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle237 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle238 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle239 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink65 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle41 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign64 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle39 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow41 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption69 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle49 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle240 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle241 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle242 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle243 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink66 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle42 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign65 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle40 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow42 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background16 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption70 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle50 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle244 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle245 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle246 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle247 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink67 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle43 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign66 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle41 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow43 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title24 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle25 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip25 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.imageListNotDriven = new System.Windows.Forms.ImageList(this.components);
            this.imageListDriven = new System.Windows.Forms.ImageList(this.components);
            this.buttonOk = new System.Windows.Forms.Button();
            this.textBoxModelYear = new System.Windows.Forms.TextBox();
            this.comboBoxVehicleType = new System.Windows.Forms.ComboBox();
            this.groupBoxSteering = new System.Windows.Forms.GroupBox();
            this.radioButtonRight = new System.Windows.Forms.RadioButton();
            this.radioButtonLeft = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonSpecials = new System.Windows.Forms.Button();
            this.pcBack = new CALVENIA.HomeBase.Panes.PaneCaption();
            this.pcFront = new CALVENIA.HomeBase.Panes.PaneCaption();
            this.lbLimitInputBack = new CALVENIA.HomeBase.Controls.ListBoxLimitInput();
            this.buttonTag = new System.Windows.Forms.Button();
            this.buttonNonSteeringDr = new System.Windows.Forms.Button();
            this.buttonOtherSteering = new System.Windows.Forms.Button();
            this.buttonFirstSteering = new System.Windows.Forms.Button();
            this.lbLimitInputFront = new CALVENIA.HomeBase.Controls.ListBoxLimitInput();
            this.buttonAxleDown = new System.Windows.Forms.Button();
            this.buttonNonSteering = new System.Windows.Forms.Button();
            this.buttonAxleUp = new System.Windows.Forms.Button();
            this.listAxleTypeItem1 = new CALVENIA.HomeBase.Controls.ListAxleTypeItem();
            this.buttonOtherSteeringDr = new System.Windows.Forms.Button();
            this.buttonFirstSteeringDr = new System.Windows.Forms.Button();
            this.buttonSingleAxleDriven = new System.Windows.Forms.Button();
            this.buttonSingleAxle = new System.Windows.Forms.Button();
            this.imageListTinyImages = new System.Windows.Forms.ImageList(this.components);
            this.buttonIndependentNonSteering = new System.Windows.Forms.Button();
            this.buttonIndependentPrimarySteering = new System.Windows.Forms.Button();
            this.buttonTagDr = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.intelliComboModel = new CALVENIA.HomeBase.Controls.IntelliCombo();
            this.intelliComboManufacturer = new CALVENIA.HomeBase.Controls.IntelliCombo();
            this.pictureBox13 = new System.Windows.Forms.PictureBox();
            this.itemBindingExtenderVehicleCriteria = new PureComponents.EntrySet.Extenders.ItemBindingExtender.ItemBindingExtender();
            this.itemBindingExtenderVehicleType = new PureComponents.EntrySet.Extenders.ItemBindingExtender.ItemBindingExtender();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.groupBoxSteering.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemBindingExtenderVehicleCriteria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemBindingExtenderVehicleType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListNotDriven
            // 
            this.imageListNotDriven.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListNotDriven.ImageStream")));
            this.imageListNotDriven.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListNotDriven.Images.SetKeyName(0, "FirstSteeringNdLeftMedium.png");
            this.imageListNotDriven.Images.SetKeyName(1, "FirstSteeringNdRightMedium.png");
            this.imageListNotDriven.Images.SetKeyName(2, "IndependentSteeringLeftDr.png");
            // 
            // imageListDriven
            // 
            this.imageListDriven.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListDriven.ImageStream")));
            this.imageListDriven.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListDriven.Images.SetKeyName(0, "");
            this.imageListDriven.Images.SetKeyName(1, "");
            this.imageListDriven.Images.SetKeyName(2, "");
            this.imageListDriven.Images.SetKeyName(3, "");
            this.imageListDriven.Images.SetKeyName(4, "");
            this.imageListDriven.Images.SetKeyName(5, "TagDrButtonImg.png");
            this.imageListDriven.Images.SetKeyName(6, "NonSteeringDrButtonImg.png");
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOk.Location = new System.Drawing.Point(832, 8);
            this.buttonOk.Name = "buttonOk";
            shadow16.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOk, shadow16);
            this.buttonOk.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonOk, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // textBoxModelYear
            // 
            caption61.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption61.AutoSize = false;
            caption61.Description = "";
            caption61.Size = 100;
            captionControlStyle208.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle208.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(255)))), ((int)(((byte)(237)))));
            captionStyle41.DefaultStyle = captionControlStyle208;
            captionControlStyle209.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            captionControlStyle209.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(255)))), ((int)(((byte)(237)))));
            captionStyle41.DisabledStyle = captionControlStyle209;
            captionControlStyle210.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            captionControlStyle210.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(255)))), ((int)(((byte)(237)))));
            captionStyle41.FocusStyle = captionControlStyle210;
            captionControlStyle211.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            captionControlStyle211.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(255)))), ((int)(((byte)(237)))));
            captionStyle41.HoverStyle = captionControlStyle211;
            caption61.Style = captionStyle41;
            caption61.Text = "Model Year";
            caption61.Underline = false;
            caption61.VisibleCaption = true;
            caption61.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxModelYear, caption61);
            hyperlink59.Style = hyperlinkStyle34;
            hyperlink59.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxModelYear, hyperlink59);
            this.textBoxModelYear.Location = new System.Drawing.Point(798, 375);
            this.textBoxModelYear.Name = "textBoxModelYear";
            requiredSign58.Style = requiredSignStyle32;
            requiredSign58.Visible = false;
            this.visualExtender1.SetRequiredSign(this.textBoxModelYear, requiredSign58);
            shadow17.Visible = false;
            this.visualExtender1.SetShadow(this.textBoxModelYear, shadow17);
            this.textBoxModelYear.Size = new System.Drawing.Size(202, 20);
            this.visualExtender1.SetStyleSource(this.textBoxModelYear, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Library);
            this.textBoxModelYear.TabIndex = 12;
            // 
            // comboBoxVehicleType
            // 
            caption62.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption62.AutoSize = false;
            caption62.Description = "";
            caption62.Size = 100;
            captionControlStyle212.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle212.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            captionControlStyle212.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle212.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(255)))), ((int)(((byte)(237)))));
            captionControlStyle212.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle42.DefaultStyle = captionControlStyle212;
            captionControlStyle213.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle213.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            captionControlStyle213.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            captionControlStyle213.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(255)))), ((int)(((byte)(237)))));
            captionControlStyle213.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle42.DisabledStyle = captionControlStyle213;
            captionControlStyle214.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle214.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            captionControlStyle214.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            captionControlStyle214.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(255)))), ((int)(((byte)(237)))));
            captionControlStyle214.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle42.FocusStyle = captionControlStyle214;
            captionControlStyle215.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle215.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            captionControlStyle215.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            captionControlStyle215.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(255)))), ((int)(((byte)(237)))));
            captionControlStyle215.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle42.HoverStyle = captionControlStyle215;
            caption62.Style = captionStyle42;
            caption62.Text = "Vehicle Type:";
            caption62.Underline = false;
            caption62.VisibleCaption = true;
            caption62.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxVehicleType, caption62);
            this.comboBoxVehicleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            hyperlinkStyle35.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle35.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink60.Style = hyperlinkStyle35;
            hyperlink60.Visible = false;
            this.visualExtender1.SetHyperlink(this.comboBoxVehicleType, hyperlink60);
            this.comboBoxVehicleType.ItemHeight = 13;
            this.comboBoxVehicleType.Items.AddRange(new object[] {
            "Bus",
            "Truck",
            "Trailer",
            "Semi trailer",
            "Articulated"});
            this.comboBoxVehicleType.Location = new System.Drawing.Point(798, 79);
            this.comboBoxVehicleType.Name = "comboBoxVehicleType";
            requiredSignStyle33.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSignStyle33.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.Left;
            requiredSignStyle33.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Triangle;
            requiredSign59.Style = requiredSignStyle33;
            requiredSign59.Visible = false;
            this.visualExtender1.SetRequiredSign(this.comboBoxVehicleType, requiredSign59);
            shadow18.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow18.Visible = false;
            this.visualExtender1.SetShadow(this.comboBoxVehicleType, shadow18);
            this.comboBoxVehicleType.Size = new System.Drawing.Size(202, 21);
            this.visualExtender1.SetStyleSource(this.comboBoxVehicleType, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Library);
            this.comboBoxVehicleType.TabIndex = 7;
            this.comboBoxVehicleType.SelectedIndexChanged += new System.EventHandler(this.comboBoxVehicleType_SelectedIndexChanged);
            // 
            // groupBoxSteering
            // 
            this.groupBoxSteering.BackColor = System.Drawing.Color.Transparent;
            caption63.Description = "";
            caption63.Text = "Caption";
            caption63.Underline = false;
            caption63.VisibleCaption = false;
            caption63.VisibleShape = true;
            this.visualExtender1.SetCaption(this.groupBoxSteering, caption63);
            this.groupBoxSteering.Controls.Add(this.radioButtonRight);
            this.groupBoxSteering.Controls.Add(this.radioButtonLeft);
            this.groupBoxSteering.Location = new System.Drawing.Point(798, 119);
            this.groupBoxSteering.Name = "groupBoxSteering";
            this.groupBoxSteering.Size = new System.Drawing.Size(202, 80);
            this.visualExtender1.SetStyleSource(this.groupBoxSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.groupBoxSteering.TabIndex = 6;
            this.groupBoxSteering.TabStop = false;
            this.groupBoxSteering.Text = "Steering";
            // 
            // radioButtonRight
            // 
            this.radioButtonRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonRight.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonRight.Location = new System.Drawing.Point(16, 48);
            this.radioButtonRight.Name = "radioButtonRight";
            this.radioButtonRight.Size = new System.Drawing.Size(144, 24);
            this.visualExtender1.SetStyleSource(this.radioButtonRight, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.radioButtonRight.TabIndex = 1;
            this.radioButtonRight.Text = "Right";
            // 
            // radioButtonLeft
            // 
            this.radioButtonLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonLeft.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonLeft.Location = new System.Drawing.Point(16, 19);
            this.radioButtonLeft.Name = "radioButtonLeft";
            this.radioButtonLeft.Size = new System.Drawing.Size(144, 24);
            this.visualExtender1.SetStyleSource(this.radioButtonLeft, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.radioButtonLeft.TabIndex = 0;
            this.radioButtonLeft.Text = "Left";
            this.radioButtonLeft.CheckedChanged += new System.EventHandler(this.radioButtonLeft_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            backgroundStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle13.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle13.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle13.ImageStyle = imageStyle13;
            watermarkStyle13.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle13.WatermarkStyle = watermarkStyle13;
            background13.Style = backgroundStyle13;
            background13.Visible = true;
            this.visualExtender1.SetBackground(this.panel3, background13);
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            caption64.Description = "";
            captionControlStyle216.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle216.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle43.DefaultStyle = captionControlStyle216;
            captionControlStyle217.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle217.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle43.DisabledStyle = captionControlStyle217;
            captionControlStyle218.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle218.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle43.FocusStyle = captionControlStyle218;
            captionControlStyle219.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle219.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle43.HoverStyle = captionControlStyle219;
            caption64.Style = captionStyle43;
            caption64.Text = "Caption";
            caption64.Underline = false;
            caption64.VisibleCaption = false;
            caption64.VisibleShape = false;
            this.visualExtender1.SetCaption(this.panel3, caption64);
            this.panel3.Controls.Add(this.buttonSpecials);
            this.panel3.Controls.Add(this.pcBack);
            this.panel3.Controls.Add(this.pcFront);
            this.panel3.Controls.Add(this.lbLimitInputBack);
            this.panel3.Controls.Add(this.buttonTag);
            this.panel3.Controls.Add(this.buttonNonSteeringDr);
            this.panel3.Controls.Add(this.buttonOtherSteering);
            this.panel3.Controls.Add(this.buttonFirstSteering);
            this.panel3.Controls.Add(this.lbLimitInputFront);
            this.panel3.Controls.Add(this.buttonAxleDown);
            this.panel3.Controls.Add(this.buttonNonSteering);
            this.panel3.Controls.Add(this.buttonAxleUp);
            this.panel3.Controls.Add(this.listAxleTypeItem1);
            this.panel3.Controls.Add(this.buttonOtherSteeringDr);
            this.panel3.Controls.Add(this.buttonFirstSteeringDr);
            this.panel3.Controls.Add(this.buttonSingleAxleDriven);
            this.panel3.Controls.Add(this.buttonSingleAxle);
            this.panel3.Controls.Add(this.buttonIndependentNonSteering);
            this.panel3.Controls.Add(this.buttonIndependentPrimarySteering);
            this.panel3.Controls.Add(this.buttonTagDr);
            hyperlinkStyle36.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle36.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink61.Style = hyperlinkStyle36;
            hyperlink61.Visible = false;
            this.visualExtender1.SetHyperlink(this.panel3, hyperlink61);
            this.panel3.Location = new System.Drawing.Point(3, 51);
            this.panel3.Name = "panel3";
            requiredSignStyle34.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign60.Style = requiredSignStyle34;
            requiredSign60.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panel3, requiredSign60);
            shadow19.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow19.Visible = false;
            this.visualExtender1.SetShadow(this.panel3, shadow19);
            this.panel3.Size = new System.Drawing.Size(789, 623);
            this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Library);
            this.panel3.TabIndex = 2;
            titleStyle21.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle21.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle21.FillStyle = PureComponents.EntrySet.FillStyle.Stripe;
            titleStyle21.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle21.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip21.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip21.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip21.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStrip21.Size = 2;
            titleStyle21.TitleStrip = titleStrip21;
            title21.Style = titleStyle21;
            title21.SubtitleText = "Subtitle text / description";
            title21.TitleText = "Axle Configuration";
            title21.VisibleTitle = true;
            title21.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this.panel3, title21);
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
            // 
            // buttonSpecials
            // 
            this.buttonSpecials.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonSpecials.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSpecials.Location = new System.Drawing.Point(15, 568);
            this.buttonSpecials.Name = "buttonSpecials";
            shadow20.Visible = true;
            this.visualExtender1.SetShadow(this.buttonSpecials, shadow20);
            this.buttonSpecials.Size = new System.Drawing.Size(172, 31);
            this.visualExtender1.SetStyleSource(this.buttonSpecials, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonSpecials.TabIndex = 13;
            this.buttonSpecials.Text = "Specials";
            this.buttonSpecials.UseVisualStyleBackColor = false;
            this.buttonSpecials.Click += new System.EventHandler(this.buttonSpecials_Click);
            // 
            // pcBack
            // 
            this.pcBack.ActiveGradientHighColor = System.Drawing.Color.DeepSkyBlue;
            this.pcBack.ActiveGradientLowColor = System.Drawing.Color.LightSkyBlue;
            this.pcBack.ActiveTextColor = System.Drawing.Color.White;
            this.pcBack.AntiAlias = false;
            this.pcBack.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.pcBack.InactiveTextColor = System.Drawing.Color.WhiteSmoke;
            this.pcBack.Location = new System.Drawing.Point(204, 317);
            this.pcBack.Name = "pcBack";
            this.pcBack.Size = new System.Drawing.Size(544, 17);
            this.visualExtender1.SetStyleSource(this.pcBack, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.pcBack.TabIndex = 39;
            this.pcBack.Text = "Rear frame";
            // 
            // pcFront
            // 
            this.pcFront.ActiveGradientHighColor = System.Drawing.Color.DeepSkyBlue;
            this.pcFront.ActiveGradientLowColor = System.Drawing.Color.LightSkyBlue;
            this.pcFront.ActiveTextColor = System.Drawing.Color.White;
            this.pcFront.AntiAlias = false;
            this.pcFront.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.pcFront.InactiveTextColor = System.Drawing.Color.WhiteSmoke;
            this.pcFront.Location = new System.Drawing.Point(204, 29);
            this.pcFront.Name = "pcFront";
            this.pcFront.Size = new System.Drawing.Size(544, 17);
            this.visualExtender1.SetStyleSource(this.pcFront, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.pcFront.TabIndex = 38;
            this.pcFront.Text = "Front frame";
            // 
            // lbLimitInputBack
            // 
            this.lbLimitInputBack.AutoScroll = true;
            this.lbLimitInputBack.BackColor = System.Drawing.Color.White;
            backgroundStyle14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle14.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle14.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle14.ImageStyle = imageStyle14;
            watermarkStyle14.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle14.WatermarkStyle = watermarkStyle14;
            background14.Style = backgroundStyle14;
            background14.Visible = false;
            this.visualExtender1.SetBackground(this.lbLimitInputBack, background14);
            caption65.Description = "";
            captionControlStyle220.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle44.DefaultStyle = captionControlStyle220;
            captionStyle44.DisabledStyle = captionControlStyle221;
            captionStyle44.FocusStyle = captionControlStyle222;
            captionStyle44.HoverStyle = captionControlStyle223;
            caption65.Style = captionStyle44;
            caption65.Text = "Caption";
            caption65.Underline = false;
            caption65.VisibleCaption = false;
            caption65.VisibleShape = false;
            this.visualExtender1.SetCaption(this.lbLimitInputBack, caption65);
            hyperlink62.Style = hyperlinkStyle37;
            hyperlink62.Visible = false;
            this.visualExtender1.SetHyperlink(this.lbLimitInputBack, hyperlink62);
            this.lbLimitInputBack.Location = new System.Drawing.Point(204, 329);
            this.lbLimitInputBack.Margin = new System.Windows.Forms.Padding(3, 3, 3, 8);
            this.lbLimitInputBack.Name = "lbLimitInputBack";
            this.lbLimitInputBack.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            requiredSign61.Style = requiredSignStyle35;
            requiredSign61.Visible = false;
            this.visualExtender1.SetRequiredSign(this.lbLimitInputBack, requiredSign61);
            this.lbLimitInputBack.SelectedLimitsItem = 0;
            shadow21.Visible = false;
            this.visualExtender1.SetShadow(this.lbLimitInputBack, shadow21);
            this.lbLimitInputBack.Size = new System.Drawing.Size(544, 270);
            this.visualExtender1.SetStyleSource(this.lbLimitInputBack, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Library);
            this.lbLimitInputBack.TabIndex = 37;
            titleStyle22.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle22.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle22.FillStyle = PureComponents.EntrySet.FillStyle.Stripe;
            titleStyle22.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle22.TitleColor = System.Drawing.Color.White;
            titleStrip22.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Top;
            titleStrip22.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip22.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip22.FillStyle = PureComponents.EntrySet.FillStyle.Stripe;
            titleStrip22.Size = 5;
            titleStyle22.TitleStrip = titleStrip22;
            title22.Style = titleStyle22;
            title22.SubtitleText = "Subtitle text / description";
            title22.TitleText = "Title";
            title22.VisibleTitleStrip = false;
            this.visualExtender1.SetTitle(this.lbLimitInputBack, title22);
            this.lbLimitInputBack.OnSelectedAxleChanged += new CALVENIA.HomeBase.Controls.ListBoxLimitInput.OnSelectedAxleChangedHandler(this.lbLimitInputBack_OnSelectedAxleChanged);
            this.lbLimitInputBack.OnDeletedAxle += new CALVENIA.HomeBase.Controls.ListBoxLimitInput.OnDeletedAxleHandler(this.lbLimitInputBack_OnDeletedAxle);
            this.lbLimitInputBack.Click += new System.EventHandler(this.lbLimitInputBack_Click);
            // 
            // buttonTag
            // 
            this.buttonTag.BackColor = System.Drawing.Color.Transparent;
            this.buttonTag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonTag.ForeColor = System.Drawing.Color.Transparent;
            this.buttonTag.Image = ((System.Drawing.Image)(resources.GetObject("buttonTag.Image")));
            this.buttonTag.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonTag.Location = new System.Drawing.Point(15, 458);
            this.buttonTag.Name = "buttonTag";
            shadow22.Visible = true;
            this.visualExtender1.SetShadow(this.buttonTag, shadow22);
            this.buttonTag.Size = new System.Drawing.Size(172, 104);
            this.visualExtender1.SetStyleSource(this.buttonTag, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonTag.TabIndex = 14;
            this.buttonTag.UseVisualStyleBackColor = false;
            this.buttonTag.Click += new System.EventHandler(this.axleButton_Click);
            // 
            // buttonNonSteeringDr
            // 
            this.buttonNonSteeringDr.BackColor = System.Drawing.Color.Transparent;
            this.buttonNonSteeringDr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNonSteeringDr.ForeColor = System.Drawing.Color.Transparent;
            this.buttonNonSteeringDr.Image = ((System.Drawing.Image)(resources.GetObject("buttonNonSteeringDr.Image")));
            this.buttonNonSteeringDr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNonSteeringDr.Location = new System.Drawing.Point(15, 355);
            this.buttonNonSteeringDr.Name = "buttonNonSteeringDr";
            shadow23.Visible = true;
            this.visualExtender1.SetShadow(this.buttonNonSteeringDr, shadow23);
            this.buttonNonSteeringDr.Size = new System.Drawing.Size(172, 97);
            this.visualExtender1.SetStyleSource(this.buttonNonSteeringDr, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonNonSteeringDr.TabIndex = 13;
            this.buttonNonSteeringDr.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNonSteeringDr.UseVisualStyleBackColor = false;
            this.buttonNonSteeringDr.Click += new System.EventHandler(this.axleButton_Click);
            // 
            // buttonOtherSteering
            // 
            this.buttonOtherSteering.BackColor = System.Drawing.Color.Transparent;
            this.buttonOtherSteering.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOtherSteering.ForeColor = System.Drawing.Color.Transparent;
            this.buttonOtherSteering.Image = ((System.Drawing.Image)(resources.GetObject("buttonOtherSteering.Image")));
            this.buttonOtherSteering.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOtherSteering.Location = new System.Drawing.Point(17, 140);
            this.buttonOtherSteering.Name = "buttonOtherSteering";
            shadow24.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOtherSteering, shadow24);
            this.buttonOtherSteering.Size = new System.Drawing.Size(168, 101);
            this.visualExtender1.SetStyleSource(this.buttonOtherSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonOtherSteering.TabIndex = 10;
            this.buttonOtherSteering.UseVisualStyleBackColor = false;
            this.buttonOtherSteering.Click += new System.EventHandler(this.axleButton_Click);
            // 
            // buttonFirstSteering
            // 
            this.buttonFirstSteering.BackColor = System.Drawing.Color.Transparent;
            this.buttonFirstSteering.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFirstSteering.ForeColor = System.Drawing.Color.Transparent;
            this.buttonFirstSteering.ImageIndex = 0;
            this.buttonFirstSteering.ImageList = this.imageListNotDriven;
            this.buttonFirstSteering.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonFirstSteering.Location = new System.Drawing.Point(17, 30);
            this.buttonFirstSteering.Name = "buttonFirstSteering";
            shadow25.Visible = true;
            this.visualExtender1.SetShadow(this.buttonFirstSteering, shadow25);
            this.buttonFirstSteering.Size = new System.Drawing.Size(168, 104);
            this.visualExtender1.SetStyleSource(this.buttonFirstSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonFirstSteering.TabIndex = 8;
            this.buttonFirstSteering.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonFirstSteering.UseVisualStyleBackColor = false;
            this.buttonFirstSteering.Click += new System.EventHandler(this.axleButton_Click);
            // 
            // lbLimitInputFront
            // 
            this.lbLimitInputFront.AutoScroll = true;
            this.lbLimitInputFront.BackColor = System.Drawing.Color.White;
            backgroundStyle15.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle15.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle15.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle15.ImageStyle = imageStyle15;
            watermarkStyle15.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle15.WatermarkStyle = watermarkStyle15;
            background15.Style = backgroundStyle15;
            background15.Visible = false;
            this.visualExtender1.SetBackground(this.lbLimitInputFront, background15);
            caption66.Description = "";
            captionStyle45.DefaultStyle = captionControlStyle224;
            captionStyle45.DisabledStyle = captionControlStyle225;
            captionStyle45.FocusStyle = captionControlStyle226;
            captionStyle45.HoverStyle = captionControlStyle227;
            caption66.Style = captionStyle45;
            caption66.Text = "Caption";
            caption66.Underline = false;
            caption66.VisibleCaption = false;
            caption66.VisibleShape = false;
            this.visualExtender1.SetCaption(this.lbLimitInputFront, caption66);
            hyperlink63.Style = hyperlinkStyle38;
            hyperlink63.Visible = false;
            this.visualExtender1.SetHyperlink(this.lbLimitInputFront, hyperlink63);
            this.lbLimitInputFront.Location = new System.Drawing.Point(204, 46);
            this.lbLimitInputFront.Margin = new System.Windows.Forms.Padding(3, 3, 3, 8);
            this.lbLimitInputFront.Name = "lbLimitInputFront";
            this.lbLimitInputFront.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            requiredSign62.Style = requiredSignStyle36;
            requiredSign62.Visible = false;
            this.visualExtender1.SetRequiredSign(this.lbLimitInputFront, requiredSign62);
            this.lbLimitInputFront.SelectedLimitsItem = 0;
            shadow26.Visible = false;
            this.visualExtender1.SetShadow(this.lbLimitInputFront, shadow26);
            this.lbLimitInputFront.Size = new System.Drawing.Size(544, 270);
            this.visualExtender1.SetStyleSource(this.lbLimitInputFront, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Library);
            this.lbLimitInputFront.TabIndex = 36;
            titleStyle23.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle23.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle23.FillStyle = PureComponents.EntrySet.FillStyle.Stripe;
            titleStyle23.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle23.TitleColor = System.Drawing.Color.White;
            titleStrip23.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip23.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(43)))), ((int)(((byte)(26)))));
            titleStrip23.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(249)))), ((int)(((byte)(255)))));
            titleStrip23.FillStyle = PureComponents.EntrySet.FillStyle.Ellipse;
            titleStrip23.Size = 5;
            titleStyle23.TitleStrip = titleStrip23;
            title23.Style = titleStyle23;
            title23.SubtitleText = "Subtitle text / description";
            title23.TitleText = "Title";
            title23.VisibleTitleStrip = false;
            this.visualExtender1.SetTitle(this.lbLimitInputFront, title23);
            this.lbLimitInputFront.OnSelectedAxleChanged += new CALVENIA.HomeBase.Controls.ListBoxLimitInput.OnSelectedAxleChangedHandler(this.lbLimitInputFront_OnSelectedAxleChanged);
            this.lbLimitInputFront.OnDeletedAxle += new CALVENIA.HomeBase.Controls.ListBoxLimitInput.OnDeletedAxleHandler(this.lbLimitInputFront_OnDeletedAxle);
            this.lbLimitInputFront.Click += new System.EventHandler(this.lbLimitInputFront_Click);
            // 
            // buttonAxleDown
            // 
            this.buttonAxleDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAxleDown.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonAxleDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAxleDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonAxleDown.Image")));
            this.buttonAxleDown.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAxleDown.Location = new System.Drawing.Point(754, 329);
            this.buttonAxleDown.Name = "buttonAxleDown";
            shadow27.Visible = true;
            this.visualExtender1.SetShadow(this.buttonAxleDown, shadow27);
            this.buttonAxleDown.Size = new System.Drawing.Size(26, 23);
            this.visualExtender1.SetStyleSource(this.buttonAxleDown, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonAxleDown.TabIndex = 22;
            this.buttonAxleDown.UseVisualStyleBackColor = false;
            this.buttonAxleDown.Click += new System.EventHandler(this.buttonAxleDown_Click);
            // 
            // buttonNonSteering
            // 
            this.buttonNonSteering.BackColor = System.Drawing.Color.Transparent;
            this.buttonNonSteering.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNonSteering.ForeColor = System.Drawing.Color.Transparent;
            this.buttonNonSteering.Image = ((System.Drawing.Image)(resources.GetObject("buttonNonSteering.Image")));
            this.buttonNonSteering.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNonSteering.Location = new System.Drawing.Point(15, 247);
            this.buttonNonSteering.Name = "buttonNonSteering";
            shadow28.Visible = true;
            this.visualExtender1.SetShadow(this.buttonNonSteering, shadow28);
            this.buttonNonSteering.Size = new System.Drawing.Size(172, 102);
            this.visualExtender1.SetStyleSource(this.buttonNonSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonNonSteering.TabIndex = 12;
            this.buttonNonSteering.UseVisualStyleBackColor = false;
            this.buttonNonSteering.Click += new System.EventHandler(this.axleButton_Click);
            // 
            // buttonAxleUp
            // 
            this.buttonAxleUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonAxleUp.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonAxleUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAxleUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonAxleUp.Image")));
            this.buttonAxleUp.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAxleUp.Location = new System.Drawing.Point(754, 300);
            this.buttonAxleUp.Name = "buttonAxleUp";
            shadow29.Visible = true;
            this.visualExtender1.SetShadow(this.buttonAxleUp, shadow29);
            this.buttonAxleUp.Size = new System.Drawing.Size(26, 23);
            this.visualExtender1.SetStyleSource(this.buttonAxleUp, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonAxleUp.TabIndex = 21;
            this.buttonAxleUp.UseVisualStyleBackColor = false;
            this.buttonAxleUp.Click += new System.EventHandler(this.buttonAxleUp_Click);
            // 
            // listAxleTypeItem1
            // 
            this.listAxleTypeItem1.AutoScroll = true;
            this.listAxleTypeItem1.BackColor = System.Drawing.Color.Transparent;
            this.listAxleTypeItem1.Location = new System.Drawing.Point(3, 30);
            this.listAxleTypeItem1.Name = "listAxleTypeItem1";
            this.listAxleTypeItem1.Size = new System.Drawing.Size(195, 539);
            this.visualExtender1.SetStyleSource(this.listAxleTypeItem1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.listAxleTypeItem1.TabIndex = 40;
            this.listAxleTypeItem1.Visible = false;
            this.listAxleTypeItem1.Load += new System.EventHandler(this.listAxleTypeItem1_Load);
            // 
            // buttonOtherSteeringDr
            // 
            this.buttonOtherSteeringDr.BackColor = System.Drawing.Color.Transparent;
            this.buttonOtherSteeringDr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOtherSteeringDr.ImageIndex = 1;
            this.buttonOtherSteeringDr.ImageList = this.imageListDriven;
            this.buttonOtherSteeringDr.Location = new System.Drawing.Point(108, 89);
            this.buttonOtherSteeringDr.Name = "buttonOtherSteeringDr";
            shadow30.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOtherSteeringDr, shadow30);
            this.buttonOtherSteeringDr.Size = new System.Drawing.Size(77, 53);
            this.visualExtender1.SetStyleSource(this.buttonOtherSteeringDr, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonOtherSteeringDr.TabIndex = 46;
            this.buttonOtherSteeringDr.UseVisualStyleBackColor = false;
            this.buttonOtherSteeringDr.Visible = false;
            this.buttonOtherSteeringDr.Click += new System.EventHandler(this.axleButton_Click);
            // 
            // buttonFirstSteeringDr
            // 
            this.buttonFirstSteeringDr.BackColor = System.Drawing.Color.Transparent;
            this.buttonFirstSteeringDr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonFirstSteeringDr.ImageList = this.imageListDriven;
            this.buttonFirstSteeringDr.Location = new System.Drawing.Point(108, 30);
            this.buttonFirstSteeringDr.Name = "buttonFirstSteeringDr";
            shadow31.Visible = true;
            this.visualExtender1.SetShadow(this.buttonFirstSteeringDr, shadow31);
            this.buttonFirstSteeringDr.Size = new System.Drawing.Size(77, 53);
            this.visualExtender1.SetStyleSource(this.buttonFirstSteeringDr, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonFirstSteeringDr.TabIndex = 45;
            this.buttonFirstSteeringDr.UseVisualStyleBackColor = false;
            this.buttonFirstSteeringDr.Visible = false;
            this.buttonFirstSteeringDr.Click += new System.EventHandler(this.axleButton_Click);
            // 
            // buttonSingleAxleDriven
            // 
            this.buttonSingleAxleDriven.BackColor = System.Drawing.Color.Transparent;
            this.buttonSingleAxleDriven.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSingleAxleDriven.ImageIndex = 6;
            this.buttonSingleAxleDriven.ImageList = this.imageListDriven;
            this.buttonSingleAxleDriven.Location = new System.Drawing.Point(108, 148);
            this.buttonSingleAxleDriven.Name = "buttonSingleAxleDriven";
            shadow32.Visible = true;
            this.visualExtender1.SetShadow(this.buttonSingleAxleDriven, shadow32);
            this.buttonSingleAxleDriven.Size = new System.Drawing.Size(77, 53);
            this.visualExtender1.SetStyleSource(this.buttonSingleAxleDriven, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonSingleAxleDriven.TabIndex = 44;
            this.buttonSingleAxleDriven.UseVisualStyleBackColor = false;
            this.buttonSingleAxleDriven.Visible = false;
            this.buttonSingleAxleDriven.Click += new System.EventHandler(this.axleButton_Click);
            // 
            // buttonSingleAxle
            // 
            this.buttonSingleAxle.BackColor = System.Drawing.Color.Transparent;
            this.buttonSingleAxle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSingleAxle.ImageIndex = 2;
            this.buttonSingleAxle.ImageList = this.imageListTinyImages;
            this.buttonSingleAxle.Location = new System.Drawing.Point(17, 148);
            this.buttonSingleAxle.Name = "buttonSingleAxle";
            shadow33.Visible = true;
            this.visualExtender1.SetShadow(this.buttonSingleAxle, shadow33);
            this.buttonSingleAxle.Size = new System.Drawing.Size(77, 53);
            this.visualExtender1.SetStyleSource(this.buttonSingleAxle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonSingleAxle.TabIndex = 43;
            this.buttonSingleAxle.UseVisualStyleBackColor = false;
            this.buttonSingleAxle.Visible = false;
            this.buttonSingleAxle.Click += new System.EventHandler(this.axleButton_Click);
            // 
            // imageListTinyImages
            // 
            this.imageListTinyImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListTinyImages.ImageStream")));
            this.imageListTinyImages.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListTinyImages.Images.SetKeyName(0, "IndependentSteeringLeftButtonImg.png");
            this.imageListTinyImages.Images.SetKeyName(1, "RightIndependentButtonImg.png");
            this.imageListTinyImages.Images.SetKeyName(2, "NonSteeringNdButtonImg.png");
            this.imageListTinyImages.Images.SetKeyName(3, "IndependentNonSteeringButtonImg.png");
            this.imageListTinyImages.Images.SetKeyName(4, "IndependentNonSteeringDrButtonImg.png");
            // 
            // buttonIndependentNonSteering
            // 
            this.buttonIndependentNonSteering.BackColor = System.Drawing.Color.Transparent;
            this.buttonIndependentNonSteering.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonIndependentNonSteering.ImageIndex = 4;
            this.buttonIndependentNonSteering.ImageList = this.imageListTinyImages;
            this.buttonIndependentNonSteering.Location = new System.Drawing.Point(17, 89);
            this.buttonIndependentNonSteering.Name = "buttonIndependentNonSteering";
            shadow34.Visible = true;
            this.visualExtender1.SetShadow(this.buttonIndependentNonSteering, shadow34);
            this.buttonIndependentNonSteering.Size = new System.Drawing.Size(77, 53);
            this.visualExtender1.SetStyleSource(this.buttonIndependentNonSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonIndependentNonSteering.TabIndex = 42;
            this.buttonIndependentNonSteering.UseVisualStyleBackColor = false;
            this.buttonIndependentNonSteering.Visible = false;
            this.buttonIndependentNonSteering.Click += new System.EventHandler(this.axleButton_Click);
            // 
            // buttonIndependentPrimarySteering
            // 
            this.buttonIndependentPrimarySteering.BackColor = System.Drawing.Color.Transparent;
            this.buttonIndependentPrimarySteering.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonIndependentPrimarySteering.ImageList = this.imageListTinyImages;
            this.buttonIndependentPrimarySteering.Location = new System.Drawing.Point(17, 30);
            this.buttonIndependentPrimarySteering.Name = "buttonIndependentPrimarySteering";
            shadow35.Visible = true;
            this.visualExtender1.SetShadow(this.buttonIndependentPrimarySteering, shadow35);
            this.buttonIndependentPrimarySteering.Size = new System.Drawing.Size(77, 53);
            this.visualExtender1.SetStyleSource(this.buttonIndependentPrimarySteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonIndependentPrimarySteering.TabIndex = 41;
            this.buttonIndependentPrimarySteering.UseVisualStyleBackColor = false;
            this.buttonIndependentPrimarySteering.Visible = false;
            this.buttonIndependentPrimarySteering.Click += new System.EventHandler(this.axleButton_Click);
            // 
            // buttonTagDr
            // 
            this.buttonTagDr.BackColor = System.Drawing.Color.Transparent;
            this.buttonTagDr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonTagDr.ImageIndex = 5;
            this.buttonTagDr.ImageList = this.imageListDriven;
            this.buttonTagDr.Location = new System.Drawing.Point(17, 207);
            this.buttonTagDr.Name = "buttonTagDr";
            shadow36.Visible = true;
            this.visualExtender1.SetShadow(this.buttonTagDr, shadow36);
            this.buttonTagDr.Size = new System.Drawing.Size(77, 53);
            this.visualExtender1.SetStyleSource(this.buttonTagDr, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonTagDr.TabIndex = 47;
            this.buttonTagDr.UseVisualStyleBackColor = false;
            this.buttonTagDr.Visible = false;
            this.buttonTagDr.Click += new System.EventHandler(this.axleButton_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.buttonClear);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonOk);
            this.panel1.Controls.Add(this.textBoxName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 678);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1018, 40);
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.panel1.TabIndex = 3;
            // 
            // buttonClear
            // 
            this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonClear.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClear.Location = new System.Drawing.Point(24, 8);
            this.buttonClear.Name = "buttonClear";
            shadow37.Visible = true;
            this.visualExtender1.SetShadow(this.buttonClear, shadow37);
            this.buttonClear.Size = new System.Drawing.Size(104, 24);
            this.visualExtender1.SetStyleSource(this.buttonClear, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonClear.TabIndex = 0;
            this.buttonClear.Text = "Clear All";
            this.buttonClear.UseVisualStyleBackColor = false;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(920, 8);
            this.buttonCancel.Name = "buttonCancel";
            shadow38.Visible = true;
            this.visualExtender1.SetShadow(this.buttonCancel, shadow38);
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // textBoxName
            // 
            caption67.Description = "";
            caption67.Size = 100;
            captionControlStyle228.BackColor = System.Drawing.SystemColors.ControlLight;
            captionControlStyle228.BorderColor = System.Drawing.SystemColors.ControlLight;
            captionControlStyle228.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Complete;
            captionControlStyle228.FadeColor = System.Drawing.SystemColors.ControlLight;
            captionControlStyle228.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            captionControlStyle228.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle228.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle46.DefaultStyle = captionControlStyle228;
            captionControlStyle229.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle229.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle46.DisabledStyle = captionControlStyle229;
            captionControlStyle230.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Complete;
            captionControlStyle230.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle230.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle46.FocusStyle = captionControlStyle230;
            captionControlStyle231.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Complete;
            captionControlStyle231.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle231.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle46.HoverStyle = captionControlStyle231;
            caption67.Style = captionStyle46;
            caption67.Text = "Configuration Name:";
            caption67.Underline = false;
            caption67.VisibleCaption = true;
            caption67.VisibleShape = false;
            this.visualExtender1.SetCaption(this.textBoxName, caption67);
            this.textBoxName.ForeColor = System.Drawing.SystemColors.WindowText;
            hyperlinkStyle39.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle39.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink64.Style = hyperlinkStyle39;
            hyperlink64.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxName, hyperlink64);
            this.itemBindingExtenderVehicleCriteria.SetId(this.textBoxName, "Name");
            this.textBoxName.Location = new System.Drawing.Point(368, 8);
            this.textBoxName.Name = "textBoxName";
            requiredSignStyle37.Color = System.Drawing.Color.Black;
            requiredSignStyle37.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.Left;
            requiredSignStyle37.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Triangle;
            requiredSign63.Style = requiredSignStyle37;
            requiredSign63.Visible = true;
            this.visualExtender1.SetRequiredSign(this.textBoxName, requiredSign63);
            shadow39.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow39.Visible = false;
            this.visualExtender1.SetShadow(this.textBoxName, shadow39);
            this.textBoxName.Size = new System.Drawing.Size(256, 20);
            this.visualExtender1.SetStyleSource(this.textBoxName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Library);
            this.textBoxName.TabIndex = 1;
            this.textBoxName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxName_KeyPress);
            // 
            // visualExtender1
            // 
            backgroundStyle16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle16.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle16.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle16.ImageStyle = imageStyle16;
            watermarkStyle16.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle16.WatermarkStyle = watermarkStyle16;
            backgrounds2.Style = backgroundStyle16;
            backgrounds2.Visible = true;
            this.visualExtender1.Backgrounds = backgrounds2;
            captionStyle47.DefaultStyle = captionControlStyle232;
            captionStyle47.DisabledStyle = captionControlStyle233;
            captionStyle47.FocusStyle = captionControlStyle234;
            captionStyle47.HoverStyle = captionControlStyle235;
            captions2.Style = captionStyle47;
            captions2.VisibleCaption = true;
            captions2.VisibleShape = true;
            this.visualExtender1.Captions = captions2;
            this.visualExtender1.HostingForm = this;
            hyperlinks2.Style = hyperlinkStyle40;
            hyperlinks2.Visible = true;
            this.visualExtender1.Hyperlinks = hyperlinks2;
            requiredSigns2.Style = requiredSignStyle38;
            requiredSigns2.Visible = true;
            this.visualExtender1.RequiredSigns = requiredSigns2;
            shadow40.Visible = true;
            this.visualExtender1.Shadows = shadow40;
            theme1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
            theme1.Brightness = 0;
            theme1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            theme1.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
            this.visualExtender1.Theme = theme1;
            titleStyle24.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle24.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle24.FillStyle = PureComponents.EntrySet.FillStyle.Stripe;
            titleStyle24.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle24.TitleColor = System.Drawing.Color.White;
            titleStrip24.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Top;
            titleStrip24.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip24.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip24.FillStyle = PureComponents.EntrySet.FillStyle.Stripe;
            titleStrip24.Size = 5;
            titleStyle24.TitleStrip = titleStrip24;
            titles2.Style = titleStyle24;
            titles2.Visible = true;
            this.visualExtender1.Titles = titles2;
            // 
            // intelliComboModel
            // 
            this.intelliComboModel.AlwaysUpperCase = false;
            caption68.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption68.AutoSize = false;
            caption68.Description = "";
            caption68.Size = 100;
            captionControlStyle236.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle236.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(255)))), ((int)(((byte)(237)))));
            captionStyle48.DefaultStyle = captionControlStyle236;
            captionControlStyle237.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            captionControlStyle237.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(255)))), ((int)(((byte)(237)))));
            captionStyle48.DisabledStyle = captionControlStyle237;
            captionControlStyle238.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            captionControlStyle238.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(255)))), ((int)(((byte)(237)))));
            captionStyle48.FocusStyle = captionControlStyle238;
            captionControlStyle239.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            captionControlStyle239.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(255)))), ((int)(((byte)(237)))));
            captionStyle48.HoverStyle = captionControlStyle239;
            caption68.Style = captionStyle48;
            caption68.Text = "Model";
            caption68.Underline = false;
            caption68.VisibleCaption = true;
            caption68.VisibleShape = true;
            this.visualExtender1.SetCaption(this.intelliComboModel, caption68);
            this.intelliComboModel.FormattingEnabled = true;
            hyperlink65.Style = hyperlinkStyle41;
            hyperlink65.Visible = false;
            this.visualExtender1.SetHyperlink(this.intelliComboModel, hyperlink65);
            this.intelliComboModel.IntelliActivated = true;
            this.intelliComboModel.Location = new System.Drawing.Point(798, 309);
            this.intelliComboModel.Name = "intelliComboModel";
            requiredSign64.Style = requiredSignStyle39;
            requiredSign64.Visible = false;
            this.visualExtender1.SetRequiredSign(this.intelliComboModel, requiredSign64);
            shadow41.Visible = false;
            this.visualExtender1.SetShadow(this.intelliComboModel, shadow41);
            this.intelliComboModel.Size = new System.Drawing.Size(202, 21);
            this.visualExtender1.SetStyleSource(this.intelliComboModel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Library);
            this.intelliComboModel.TabIndex = 11;
            this.intelliComboModel.SelectedIndexChanged += new System.EventHandler(this.intelliComboModel_SelectedIndexChanged);
            // 
            // intelliComboManufacturer
            // 
            this.intelliComboManufacturer.AlwaysUpperCase = false;
            caption69.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption69.AutoSize = false;
            caption69.Description = "";
            caption69.Size = 100;
            captionControlStyle240.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle240.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(255)))), ((int)(((byte)(237)))));
            captionStyle49.DefaultStyle = captionControlStyle240;
            captionControlStyle241.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            captionControlStyle241.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(255)))), ((int)(((byte)(237)))));
            captionStyle49.DisabledStyle = captionControlStyle241;
            captionControlStyle242.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            captionControlStyle242.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(255)))), ((int)(((byte)(237)))));
            captionStyle49.FocusStyle = captionControlStyle242;
            captionControlStyle243.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F);
            captionControlStyle243.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(239)))), ((int)(((byte)(255)))), ((int)(((byte)(237)))));
            captionStyle49.HoverStyle = captionControlStyle243;
            caption69.Style = captionStyle49;
            caption69.Text = "Manufacturer";
            caption69.Underline = false;
            caption69.VisibleCaption = true;
            caption69.VisibleShape = true;
            this.visualExtender1.SetCaption(this.intelliComboManufacturer, caption69);
            this.intelliComboManufacturer.FormattingEnabled = true;
            hyperlink66.Style = hyperlinkStyle42;
            hyperlink66.Visible = false;
            this.visualExtender1.SetHyperlink(this.intelliComboManufacturer, hyperlink66);
            this.intelliComboManufacturer.IntelliActivated = true;
            this.intelliComboManufacturer.Location = new System.Drawing.Point(798, 243);
            this.intelliComboManufacturer.Name = "intelliComboManufacturer";
            requiredSign65.Style = requiredSignStyle40;
            requiredSign65.Visible = false;
            this.visualExtender1.SetRequiredSign(this.intelliComboManufacturer, requiredSign65);
            shadow42.Visible = false;
            this.visualExtender1.SetShadow(this.intelliComboManufacturer, shadow42);
            this.intelliComboManufacturer.Size = new System.Drawing.Size(202, 21);
            this.visualExtender1.SetStyleSource(this.intelliComboManufacturer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Library);
            this.intelliComboManufacturer.TabIndex = 10;
            this.intelliComboManufacturer.SelectedIndexChanged += new System.EventHandler(this.intelliComboManufacturer_SelectedIndexChanged);
            // 
            // pictureBox13
            // 
            this.pictureBox13.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox13.Image")));
            this.pictureBox13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox13.Location = new System.Drawing.Point(400, 300);
            this.pictureBox13.Name = "pictureBox13";
            this.pictureBox13.Size = new System.Drawing.Size(100, 50);
            this.pictureBox13.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBox13, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.System);
            this.pictureBox13.TabIndex = 0;
            this.pictureBox13.TabStop = false;
            // 
            // itemBindingExtenderVehicleCriteria
            // 
            this.itemBindingExtenderVehicleCriteria.HostingForm = this;
            // 
            // itemBindingExtenderVehicleType
            // 
            this.itemBindingExtenderVehicleType.HostingForm = this;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
            // 
            // CreateAxleConfiguration
            // 
            this.AcceptButton = this.buttonOk;
            backgroundStyle17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle17.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle17.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle17.ImageStyle = imageStyle17;
            watermarkStyle17.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle17.WatermarkStyle = watermarkStyle17;
            background16.Style = backgroundStyle17;
            background16.Visible = true;
            this.visualExtender1.SetBackground(this, background16);
            caption70.Description = "";
            captionStyle50.DefaultStyle = captionControlStyle244;
            captionStyle50.DisabledStyle = captionControlStyle245;
            captionStyle50.FocusStyle = captionControlStyle246;
            captionStyle50.HoverStyle = captionControlStyle247;
            caption70.Style = captionStyle50;
            caption70.Text = "Caption";
            caption70.Underline = false;
            caption70.VisibleCaption = false;
            caption70.VisibleShape = false;
            this.visualExtender1.SetCaption(this, caption70);
            this.ClientSize = new System.Drawing.Size(1018, 718);
            this.Controls.Add(this.textBoxModelYear);
            this.Controls.Add(this.intelliComboModel);
            this.Controls.Add(this.intelliComboManufacturer);
            this.Controls.Add(this.comboBoxVehicleType);
            this.Controls.Add(this.groupBoxSteering);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            hyperlink67.Style = hyperlinkStyle43;
            hyperlink67.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink67);
            this.Name = "CreateAxleConfiguration";
            this.Padding = new System.Windows.Forms.Padding(0, 42, 0, 0);
            requiredSign66.Style = requiredSignStyle41;
            requiredSign66.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign66);
            shadow43.Visible = false;
            this.visualExtender1.SetShadow(this, shadow43);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Library);
            this.Text = "";
            title24.Image = ((System.Drawing.Image)(resources.GetObject("title4.Image")));
            titleStyle25.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle25.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle25.FillStyle = PureComponents.EntrySet.FillStyle.Stripe;
            titleStyle25.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle25.TitleColor = System.Drawing.Color.White;
            titleStrip25.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            titleStrip25.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip25.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStrip25.Size = 2;
            titleStyle25.TitleStrip = titleStrip25;
            title24.Style = titleStyle25;
            title24.SubtitleText = "Subtitle text / description";
            title24.TitleText = "Create axle configuration";
            title24.VisibleSubtitle = true;
            title24.VisibleTitle = true;
            title24.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title24);
            this.LanguageChanged += new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(this.CreateAxleConfiguration_LanguageChanged);
            this.Load += new System.EventHandler(this.FormVehicleCriteriaNew_Load);
            this.groupBoxSteering.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemBindingExtenderVehicleCriteria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemBindingExtenderVehicleType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private void InitializeDataBindings()
        {
        }


        /// <summary>
        /// Saves the data
        /// </summary>
        private bool SaveData()
        {
            // Builds the configuration from the inputs and writes it to XML. It returns false,
            // keeping the dialog open, when an axle slot is empty or the user declines an
            // overwrite. It returns true once a save call ran.
            bool flag = true;
            // Becomes false when any axle slot in the front list, or in the rear list while it is
            // visible, returns null from GetAxleType. Nothing is written in that case.
            bool flag2 = true;
            // In edit mode the loaded object is reused, so properties this method never assigns
            // keep their loaded values.
            if (configuration == null)
            {
                configuration = new AxleConfiguration();
            }
            

            // Frames is replaced before the checks and again below, so a configuration that fails
            // the null-slot check keeps an empty frame list.
            configuration.Frames = new List<FrameType>();
            configuration.Frames.Clear();

            configuration.Name = textBoxName.Text;
            // Stored as the combo index, which EditMode writes straight back to SelectedIndex when
            // the configuration is reopened.
            configuration.VehicleType = comboBoxVehicleType.SelectedIndex;
            configuration.Manufacturer = intelliComboManufacturer.Text;
            configuration.Model = intelliComboModel.Text;
            configuration.ModelYear = textBoxModelYear.Text;
            // A single steering flag for the whole configuration; the radio button state at save
            // time applies to every axle.
            configuration.RightSteered = radioButtonRight.Checked;

            for (int i = 0; i < lbLimitInputFront.Count; i++)
            {
                if (lbLimitInputFront.GetAxleType(i) == null)
                {
                    flag2 = false;
                }
            }
            // The rear list is only checked in the two-frame layout, where it is visible.
            if (lbLimitInputBack.Visible == true)
            {
                for (int i = 0; i < lbLimitInputBack.Count; i++)
                {
                    if (lbLimitInputBack.GetAxleType(i) == null)
                    {
                        flag2 = false;
                    }
                }
            }
            if (flag2 == false)
            {
                return false;
            }
            
            // 2 is the layout value SelectedInputLimitsListBox stores for Articulated and Trailer;
            // any other value saves the front frame only.
            if (selectedVehicleType == 2)
            {
                configuration.Frames = new List<FrameType>();
                configuration.Frames.Add(SaveFrontFrame());
                configuration.Frames.Add(SaveBackFrame());
            }
            else
            {
                configuration.Frames = new List<FrameType>();
                configuration.Frames.Add(SaveFrontFrame());
            }
            // Copies parallelism limits from axles flagged IsParallel onto their frame. If several
            // axles in one frame are flagged, the last one in list order wins. Example: axles
            // flagged with -0.1..0.1 and then -0.2..0.2 leave the frame at -0.2..0.2.
            for (int i = 0; i < configuration.Frames.Count; i++)
            {
                foreach (AxleType axle in configuration.Frames[i].Axles)
                {
                    if (axle.IsParallel)
                    {
                        configuration.Frames[i].ParallelismMin = axle.ParallelismMin;
                        configuration.Frames[i].ParallelismMax = axle.ParallelismMax;
                    }
                }
            }
            string configurationName = textBoxName.Text.Trim();
            CALVENIA.HomeBase.Utils.XMLConfigurationManager xmlHandler = new XMLConfigurationManager();
            
            // Edit mode prompts only when the name was typed over and a file with the new name
            // already exists. An unchanged name overwrites the file being edited without asking.
            if (editMode == true)
            {
                
                if (flag == true)
                {
                    if (_nameChanged)
                    {
                        if (File.Exists(xmlHandler.AxleConfigurationsSavePath + textBoxName.Text + ".xml"))
                        {
                            // Cancel returns false before anything is written, and the dialog
                            // stays open for another name.
                            if (System.Windows.Forms.MessageBox.Show(String.Format(Resources.Strings.Dialog_Overwrite, textBoxName.Text), "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                            {
                                xmlHandler.Save(textBoxName.Text, configuration);
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            xmlHandler.DeleteAxleConfiguration(textBoxName.Text);
                            xmlHandler.Save(textBoxName.Text, configuration);
                        }
                    }
                    else
                    {
                        // The name was not typed over, so this is the same file that was loaded
                        // and it is overwritten silently.
                        xmlHandler.Save(textBoxName.Text, configuration);
                    }
                }
            }
            else
            {
                // A new configuration whose name already has a file needs explicit confirmation.
                // Cancel returns false with nothing saved.
                if (File.Exists(xmlHandler.AxleConfigurationsSavePath + textBoxName.Text + ".xml"))
                {
                    if (System.Windows.Forms.MessageBox.Show(String.Format(Resources.Strings.Dialog_Overwrite, textBoxName.Text), "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                    {
                        xmlHandler.Save(textBoxName.Text, configuration);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    xmlHandler.Save(textBoxName.Text, configuration);
                }
            }


            // Reached only after a save call. The order subject is pointed at the saved name and
            // its navigator node is refreshed, so later edits open this configuration.
            _orderSubject.CurrentXmlVehicleCriteriaName = configuration.Name;
            _orderSubject.UpdateVehicleCriteriaNavigatorviewNode();
            return flag2;
        }


        /// <summary>
        /// Save all the data for the first frame
        /// </summary>
        /// <returns></returns>
        private FrameType SaveFrontFrame()
        {
            // The frame holds the list object returned by GetLimitItems; the list created on the
            // previous line is replaced at once. SaveData fills the frame's parallelism limits
            // afterwards.
            FrameType frameType = new FrameType();
    
            frameType.Axles = new List<AxleType>();
            frameType.Axles = lbLimitInputFront.GetLimitItems;
            return frameType;
        }

        /// <summary>
        /// Save all the data for the second frame
        /// </summary>
        /// <returns></returns>
        private FrameType SaveBackFrame()
        {
            // Same as SaveFrontFrame but for the rear list; only called in the two-frame layout.
            FrameType frameType = new FrameType();
            frameType.Axles = new List<AxleType>();
            frameType.Axles = lbLimitInputBack.GetLimitItems; 
            return frameType;
        }

        private void SaveFile(string fileName, AxleConfiguration configuration)
        {
        }


        /// <summary>
        /// Binds the manufacturer combo to the Manufacturers table and the model combo to
        /// _modelView, filtered by the selected manufacturer id. It then restores saved values in
        /// edit mode, or sets defaults for a new configuration.
        /// </summary>
        private void FormVehicleCriteriaNew_Load(object sender, EventArgs e)
        {
            intelliComboManufacturer.DisplayMember = "ManufacturerName";
            intelliComboManufacturer.ValueMember = "ManufacturerId";
            intelliComboManufacturer.DataSource = _orderSubject.dsOrders.Manufacturers;
            intelliComboManufacturer.SelectedValue = -1;

            _modelView.Table = _orderSubject.dsOrders.Models;
            _modelView.Sort = "ManufacturerId";
            _modelView.RowStateFilter = System.Data.DataViewRowState.CurrentRows;
            // If the combo reports no value after the -1 assignment, Convert.ToInt32 turns null
            // into 0 and the filter reads ManufacturerId = 0. The model list only follows a real
            // manufacturer once intelliComboManufacturer_SelectedIndexChanged refilters it.
            _modelView.RowFilter = "ManufacturerId = " + Convert.ToInt32(intelliComboManufacturer.SelectedValue).ToString();

            /**fix for properly model databinding when selecting manufacturer, normally on forms, 
             * but here I will manually load these items **/
            intelliComboModel.DisplayMember = "ModelsName";
            intelliComboModel.ValueMember = "ModelsId";
            intelliComboModel.DataSource = _modelView;
            // Manufacturer text is set before model text. If that assignment selects a
            // manufacturer, its change handler refilters the models before the model text is
            // applied.
            if (editMode == true)
            {
                intelliComboManufacturer.Text = configuration.Manufacturer;
                intelliComboModel.Text = configuration.Model;
                textBoxModelYear.Text = configuration.ModelYear;
                // Image index 1 shows the right-hand primary steering image and 0 the left-hand
                // one. Garrorex uses 2 for both sides. Checking a radio button also fires
                // radioButtonLeft_CheckedChanged when the left button's state changes.
                if (configuration.RightSteered)
                {
                    radioButtonRight.Checked = true;
                    buttonFirstSteering.ImageIndex = 1;
                }
                else
                {
                    radioButtonLeft.Checked = true;
                    if (Garrorex == true)
                    {
                        buttonFirstSteering.ImageIndex = 2;
                    }
                    else
                    {
                        buttonFirstSteering.ImageIndex = 0;
                    }
                }
            }
            else
            {
                // New configurations always start left-steered.
                radioButtonLeft.Checked = true;
                if (radioButtonLeft.Checked)
                {
                    if (Garrorex == true)
                    {
                        buttonFirstSteering.ImageIndex = 2;
                    }
                    else
                    {
                        buttonFirstSteering.ImageIndex = 0;
                    }
                }
                else
                {
                    buttonFirstSteering.ImageIndex = 1;
                }
            }
            if (editMode == false)
            {
                textBoxName.Clear();
            }
            if (editMode == false)
            {
                // The combo starts at index -1, so this assignment fires
                // comboBoxVehicleType_SelectedIndexChanged. That handler sets the single-list
                // layout, enables the buttons for Truck and generates the first name.
                comboBoxVehicleType.SelectedIndex = (int)VehicleTypes.Truck;
            }

        }


        /// <summary>
        /// Resets lists and inputs. If the vehicle type is already Truck, no change event fires, so
        /// the current layout and button states stay as they are. CheckSteeringAxleExist then
        /// re-enables the primary steering buttons, because the front list is empty. If
        /// _nameChanged is still false, it also refills the name that was just cleared.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            _currentFrameItem = null;
            AxleItem = null;
            lbLimitInputFront.Clear();
            lbLimitInputBack.Clear();
            intelliComboManufacturer.SelectedIndex = -1;
            intelliComboModel.SelectedIndex = -1;
            textBoxName.Clear();
            comboBoxVehicleType.SelectedIndex = (int)VehicleTypes.Truck;
            radioButtonLeft.Checked = true;

            CheckSteeringAxleExist();
        }

        /// <summary>
        /// The relative Configurations path is resolved against the current working directory. When
        /// no file matches the typed name, the order subject's current name is cleared, so it does
        /// not point at an unsaved configuration.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            if (!(File.Exists("Configurations\\" + textBoxName.Text + ".xml")))
            {
                _orderSubject.CurrentXmlVehicleCriteriaName = string.Empty;
            }
            this.Close();
        }

        #region "OK" button
        /// <summary>
        /// &amp;&amp; short-circuits, so SaveData only runs after IsValid passes, and the dialog
        /// closes only when a save happened.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {

            if (IsValid() && SaveData())
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        #endregion

        /// <summary>
        /// Validate the data
        /// </summary>
        /// <returns></returns>
        private bool IsValid()
        {
            // Collects every problem into errorProvider1 and returns false if any was found. A
            // null axle slot in a checked list returns false at once, skipping the later field
            // checks.
            bool flag = true;

            errorProvider1.SetIconPadding(this.textBoxName, 2);
            // Only the first failing rule is reported: empty, then longer than 50 characters after
            // trimming, then a CALVENIA prefix in any letter case. Example: "calvenia bus"
            // upper-cases to "CALVENIA BUS" and is refused.
            if (textBoxName.Text != null && textBoxName.Text.Length == 0)
            {
                errorProvider1.SetError(this.textBoxName, "Name is required");
                flag = false;
            }
            else if (textBoxName.Text.Trim().Length > 50)
            {
                errorProvider1.SetError(this.textBoxName, "Name is too long");
                flag = false;
            }
            else if (textBoxName.Text.ToUpper().StartsWith("CALVENIA"))
            {
                errorProvider1.SetError(this.textBoxName, "Name can not start with Calvenia");
                flag = false;
            }
            else
            {
                errorProvider1.SetError(this.textBoxName, "");
            }

            // The name becomes a file name, so characters Path reports as invalid are refused.
            // Each bad character overwrites the message, so the last one found is shown.
            char[] invalidPathChars = Path.GetInvalidFileNameChars();

            foreach (char c in textBoxName.Text)
            {
                foreach (char ic in invalidPathChars)
                {
                    if (c == ic)
                    {
                        errorProvider1.SetError(this.textBoxName, c.ToString() + " is illegal character in filename.");
                        flag = false;
                    }
                }
            }


            // Every visible axle list in panel3 must hold at least one axle; the hidden rear list
            // in single-frame layouts is skipped.
            foreach (Control c in panel3.Controls)
            {
                if (c is ListBoxLimitInput)
                {
                    ListBoxLimitInput lbi = c as ListBoxLimitInput;
                    if (lbi.Count == 0 && lbi.Visible == true)
                    {
                        errorProvider1.SetError(c, "No axles in the specification");
                        flag = false;
                    }
                }
            }

            bool allDriven = false;
            bool steering = false;

            // Bus, Truck and Unknown need a driven axle and a PrimarySteering or Independent axle
            // in the front list. Trailer and Semitrailer get no axle-kind check.
            if (comboBoxVehicleType.SelectedIndex == (int)VehicleTypes.Bus ||
                comboBoxVehicleType.SelectedIndex == (int)VehicleTypes.Truck ||
                comboBoxVehicleType.SelectedIndex == (int)VehicleTypes.Unknown)
            {
                for (int i = 0; i < lbLimitInputFront.Count; i++)
                {
                    AxleType axle = lbLimitInputFront.GetAxleType(i);
                    if (axle == null)
                    {
                        return false;
                    }
                    if (axle.Driven)
                    {
                        allDriven = true;
                    }
                    if (axle.Type == (int)AxleTypes.PrimarySteering ||
                        axle.Type == (int)AxleTypes.Independent)
                    {
                        steering = true;
                    }
                }


                
                if (allDriven == false)
                {
                    errorProvider1.SetError(this.lbLimitInputFront, "No driven axle found in the specification");
                    flag = false;
                }
                if (steering == false)
                {
                    errorProvider1.SetError(this.lbLimitInputFront, "No steering axle found");
                    flag = false;
                }
            }
            else
            {
                allDriven = true;
            }
            // Both flags are cleared so the articulated check below does not see results from the
            // previous block.
            allDriven = false;
            steering = false;
            // Articulated needs a steering axle in the front list. The driven flag is set by
            // driven axles in either list before the rear check, so one driven axle anywhere
            // satisfies it. The error is still placed on the rear list.
            if (comboBoxVehicleType.SelectedIndex == (int)VehicleTypes.Articulated)
            {
                for (int i = 0; i < lbLimitInputFront.Count; i++)
                {
                    AxleType axle = lbLimitInputFront.GetAxleType(i);
                    if (axle == null)
                    {
                        return false;
                    }
                    if (axle.Driven)
                    {
                        allDriven = true;
                    }
                    if (axle.Type == (int)AxleTypes.PrimarySteering ||
                        axle.Type == (int)AxleTypes.Independent)
                    {
                        steering = true;
                    }
                }
                if (steering == false)
                {
                    errorProvider1.SetError(this.lbLimitInputFront, "No steering axle found");
                    flag = false;
                }
                for (int i = 0; i < lbLimitInputBack.Count; i++)
                {
                    AxleType axle = lbLimitInputBack.GetAxleType(i);
                    if (axle == null)
                    {
                        return false;
                    }
                    if (axle.Driven)
                    {
                        allDriven = true;
                    }
                   
                }
                if (allDriven == false)
                {
                    errorProvider1.SetError(this.lbLimitInputBack, "No driven axle found in the specification");
                    flag = false;
                }
            }


            this.errorProvider1.SetIconPadding(this.textBoxModelYear, 2);
            this.errorProvider1.SetIconPadding(this.intelliComboManufacturer, 2);
            this.errorProvider1.SetIconPadding(this.intelliComboModel, 2);
              /**Validate the Model Year
               * Check if null
               * Check if string format is correct */
            if (textBoxModelYear.Text.Trim() != null && textBoxModelYear.Text.Trim().Length > 0)
            {
                //If its not null or blank, evaluate format of the year
                string format = "yyyy";
                // An empty culture name gives the invariant culture. With the "yyyy" format, any
                // four-digit string naming a valid year passes. "99" fails for having two digits,
                // and "0000" fails because DateTime has no year 0.
                CultureInfo culture = new CultureInfo("", false);
                string userInput = this.textBoxModelYear.Text.Trim();

                try
                {
                    //See if the year date can be converted using our year format
                    DateTime dt = DateTime.ParseExact(userInput, format, culture.DateTimeFormat);
                    errorProvider1.SetError(this.textBoxModelYear, "");
                }
                catch //If the year can't be converted to the year format, return bad validation
                {
                    errorProvider1.SetError(this.textBoxModelYear, "Please enter a valid year.");
                    flag = false;
                }

            }
            else
            {
                errorProvider1.SetError(this.textBoxModelYear, "");
            }

            //Validate length of field Manufacturer to not be too long            
            if (intelliComboManufacturer.Text.Trim().Length > 50)
            {
                errorProvider1.SetError(this.intelliComboManufacturer, "Manufacturer number is to long.");
                flag = false;
            }
            else
            {
                errorProvider1.SetError(this.intelliComboManufacturer, "");
            }
            //Validate length of field Model to not be too long            
            if (intelliComboModel.Text.Trim().Length > 50)
            {
                errorProvider1.SetError(this.intelliComboModel, "Model number is to long.");
                flag = false;
            }
            else
            {
                errorProvider1.SetError(this.intelliComboModel, "");
            }


            return flag;
        }

        /// <summary>
        /// Selects axle up
        /// </summary>
        private void buttonAxleUp_Click(object sender, EventArgs e)
        {
            // Moves the selected axle one slot up in the list named by selectedFrame; MoveItem
            // takes the direction as the string "up" or "down".
            if (selectedFrame == 0)
            {
                lbLimitInputFront.MoveItem("up");
            }
            if (selectedFrame == 1)
            {
                lbLimitInputBack.MoveItem("up");
            }
        }

        private void buttonDeleteAxle_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Select axle down
        /// </summary>
        private void buttonAxleDown_Click(object sender, EventArgs e)
        {
            // Same as buttonAxleUp_Click with the direction "down".
            if (selectedFrame == 0)
            {
                lbLimitInputFront.MoveItem("down");
            }
            if (selectedFrame == 1)
            {
                lbLimitInputBack.MoveItem("down");
            }
        }

        /// <summary>
        /// Treats the combo index as a VehicleTypes value, so the combo's item order must stay
        /// aligned with that enum. Articulated and Trailer get front and rear lists; every other
        /// type gets one tall front list. Both lists are then emptied, so changing the type
        /// discards all axles already added.
        /// </summary>
        private void comboBoxVehicleType_SelectedIndexChanged(object sender, EventArgs e)
        {
            VehicleTypes vehicleType = (VehicleTypes)comboBoxVehicleType.SelectedIndex;
            // Written through the field so the buttons are not toggled here; ValidateButtons on
            // the next line sets them from the cleared flag.
            primarySteeringExist = false;
            ValidateButtons(vehicleType);
            if (vehicleType == VehicleTypes.Articulated || vehicleType == VehicleTypes.Trailer)
            {
                SelectedInputLimitsListBox(2);
                
            }
            else
            {
                SelectedInputLimitsListBox(1);

            }

            lbLimitInputFront.Clear();
            lbLimitInputBack.Clear();
            if (_nameChanged == false && editMode == false)
            {
                textBoxName.Text = GenerateName();
            }
        }

        /// <summary>
        /// Select a type of axle
        /// </summary>
        private void axleButton_Click(object sender, EventArgs e)
        {
            // Every axle button adds a bare AxleType that has only Type and Driven set. When
            // Garrorex is on, the common buttons switch to their driven variants.
            AxleItem axleItem = null;

            // Dispatches on the control's Name string, so the designer names and these case labels
            // must agree.
            Button button = sender as Button;
            FormBaseCriteria.AxleData axle = new FormBaseCriteria.AxleData();
            switch (button.Name)
            {
                case "buttonFirstSteering":
                    axleItem = new AxleItem();
                    // Steering buttons force selectedFrame to 0, so steering axles always land in
                    // the front list. Non-steering buttons use whichever list was selected last.
                    selectedFrame = 0;
                    axleItem.Driven = false;
                    // Disables all three primary steering buttons. They come back when the axle is
                    // deleted, through OnDeletedAxle and CheckSteeringAxleExist.
                    PrimarySteeringExist = true;
                    axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.PrimarySteering);
                    buttonFirstSteering.Enabled = false;
                    if (Garrorex == true)
                    {
                        axleItem.Driven = true;
                        axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.PrimarySteeringDr);
                    }

                    break;

                case "buttonOtherSteering":
                    axleItem = new AxleItem();
                    selectedFrame = 0;
                    axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.Other);
                    axleItem.Driven = false;
                    if (Garrorex == true)
                    {
                        axleItem.Driven = true;
                        axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.OtherDr); 
                    }
                    break;

                case "buttonNonSteering":
                    axleItem = new AxleItem();
                    axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.NonSteering);
                    axleItem.Driven = false;
                    if (Garrorex == true)
                    {
                        axleItem.Driven = true;
                        axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.NonSteeringDr);
                    }
                    break;

                case "buttonTag":
                    axleItem = new AxleItem();
                    axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.Pusher);
                    axleItem.Driven = false;
                    if (Garrorex == true)
                    {
                        axleItem.Driven = true;
                        axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.PusherDr);
                    }
                    break;

                // The type stays PrimarySteering, and only Driven marks the axle as driven.
                case "buttonFirstSteeringDr":
                    axleItem = new AxleItem();
                    selectedFrame = 0;
                    PrimarySteeringExist = true;
                    axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.PrimarySteering);
                    buttonFirstSteering.Enabled = false;
                    axleItem.Driven = true;
                    break;

                case "buttonOtherSteeringDr":
                    axleItem = new AxleItem();
                    selectedFrame = 0;
                    axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.Other);
                    axleItem.Driven = true;
                    break;

                case "buttonNonSteeringDr":
                    axleItem = new AxleItem();
                    axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.NonSteering);
                    axleItem.Driven = true;
                    if (Garrorex == true)
                    {
                        axleItem.Driven = true;
                        axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.NonSteeringDr);
                    }
                    break;

                case "buttonTagDr":
                    axleItem = new AxleItem();
                    axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.Pusher);
                    axleItem.Driven = true;
                    break;

                // An independent axle counts as primary steering here and in
                // CheckSteeringAxleExist, so it also blocks the other primary steering buttons.
                case "buttonIndependentPrimarySteering":
                    axleItem = new AxleItem();
                    selectedFrame = 0;
                    PrimarySteeringExist = true;
                    buttonIndependentPrimarySteering.Enabled = false;
                    axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.Independent);
                    axleItem.Driven = false;
                    break;

                case "buttonIndependentOtherSteering":
                    axleItem = new AxleItem();
                    selectedFrame = 0;
                    axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.OtherDr);
                    axleItem.Driven = false;
                    break;

                // Stored as a driven NonSteeringDr axle and always placed in the front list.
                case "buttonIndependentNonSteering":
                    axleItem = new AxleItem();
                    selectedFrame = 0;
                    axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.NonSteeringDr);
                    axleItem.Driven = true;
                    break;

                case "buttonSingleAxle":
                    axleItem = new AxleItem();
                    axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.Single);
                    axleItem.Driven = false;
                    break;

                case "buttonSingleAxleDriven":
                    axleItem = new AxleItem();
                    axle.AxleCriteria.AxleType = System.Convert.ToInt32(AxleTypes.Single);
                    axleItem.Driven = true;
                    break;
            }

            // Only the type and driven flag reach the new AxleType; all limits start at the
            // AxleType defaults, unlike the copy made for custom list items.
            axle.AxleCriteria.Driven = axleItem.Driven;
            
            AxleType axleType = new AxleType();
            axleType.Type = axle.AxleCriteria.AxleType;
            axleType.Driven = axleItem.Driven;

            // The steering side comes from the radio buttons at the moment the axle is added.
            if (selectedFrame == 1)
            {
                lbLimitInputBack.Add(axleType, radioButtonRight.Checked);
            }
            else
            {
                lbLimitInputFront.Add(axleType, radioButtonRight.Checked);
            }
            if (_nameChanged == false && editMode == false)
            {
                textBoxName.Text = GenerateName();
            }
        }

        /// <summary>
        /// 2 shows the rear list and both captions, with the front list at 270 pixels high. Any
        /// other value hides them and stretches the front list to 575 pixels from a higher top. The
        /// value is also stored for SaveData.
        /// </summary>
        private void SelectedInputLimitsListBox(int selectedVehicleType)
        {



            this.selectedVehicleType = selectedVehicleType;
            if (selectedVehicleType == 2)
            {
                lbLimitInputBack.Visible = true;
                pcBack.Visible = true;
                pcFront.Visible = true;
                lbLimitInputFront.Location = new System.Drawing.Point(204, 46);
                lbLimitInputFront.Size = new System.Drawing.Size(544, 270);
            }
            else
            {
                lbLimitInputBack.Visible = false;
                pcBack.Visible = false;
                pcFront.Visible = false;
                lbLimitInputFront.Location = new System.Drawing.Point(204, 29);
                lbLimitInputFront.Size = new System.Drawing.Size(544, 575);
            }
        }




        /// <summary>
        /// Finds the default vehicle criteria for road type 0, then its lowest-numbered frame. If
        /// either is missing, indexing [0] throws. The first axle criteria row, by Name, matching
        /// this axle type and driven flag then supplies axle limits and per-wheel limits, split by
        /// RightWheel. If no axle row matches, axle is returned unchanged.
        /// </summary>
        private FormBaseCriteria.AxleData GetDefaultValues(FormBaseCriteria.AxleData axle)
        {
            int i = 0;
            //select vehiclecriteria from database
            DatasetOrderSubject.VehiclesCriteriaDataTable vehicleCriteriaTable = _orderSubject.dsOrders.VehiclesCriteria;
            DataRow[] vehiclesCriteriaRow = vehicleCriteriaTable.Select("Status=" + Convert.ToInt32(VehiclesCriteriaStatusType.Default) + " AND RoadType=" + i, "VehicleCriteriaId", DataViewRowState.CurrentRows);
            DataRow[] framesCriteriaRow = _orderSubject.dsOrders.FramesCriteria.Select("VehicleCriteriaId=" + vehiclesCriteriaRow[0]["VehicleCriteriaId"].ToString(), "FrameNumber", DataViewRowState.CurrentRows);
            DatasetOrderSubject.AxlesCriteriaDataTable axleCriteriaTable = _orderSubject.dsOrders.AxlesCriteria;
            // Driven is converted to 0 or 1 because the filter compares it as a number.
            DataRow[] axlesCriteriaRow = axleCriteriaTable.Select(
                "FrameCriteriaId=" + framesCriteriaRow[0]["FrameCriteriaId"].ToString() + 
                " AND AxleType=" + axle.AxleCriteria.AxleType + 
                " AND Driven=" + Convert.ToInt32(axle.AxleCriteria.Driven), 
                "Name", 
                DataViewRowState.CurrentRows);
            if (axlesCriteriaRow.Length > 0)
            {
                DataRow[] wheelsCriteriaRow = _orderSubject.dsOrders.WheelsCriteria.Select("AxleCriteriaId=" + axlesCriteriaRow[0]["AxleCriteriaId"].ToString(), "AxleCriteriaId", DataViewRowState.CurrentRows);
                axle.AxleCriteria.MaxOutOfSquare = Convert.ToDouble(axlesCriteriaRow[0]["MaxOutOfSquare"]);
                axle.AxleCriteria.MinOutOfSquare = Convert.ToDouble(axlesCriteriaRow[0]["MinOutOfSquare"]);
                axle.AxleCriteria.MaxTotalToe = Convert.ToDouble(axlesCriteriaRow[0]["MaxTotalToe"]);
                axle.AxleCriteria.MinTotalToe = Convert.ToDouble(axlesCriteriaRow[0]["MinTotalToe"]);
                axle.AxleCriteria.MaxToeCentrePoint = Convert.ToDouble(axlesCriteriaRow[0]["MaxToeCentrePoint"]);
                axle.AxleCriteria.MinToeCentrePoint = Convert.ToDouble(axlesCriteriaRow[0]["MinToeCentrePoint"]);

                foreach (DataRow dr in wheelsCriteriaRow)
                {
                    if (Convert.ToBoolean(dr["RightWheel"]))
                    {
                        axle.WheelCriteriaRight.MaxToe = Convert.ToDouble(dr["MaxToe"]);
                        axle.WheelCriteriaRight.MinToe = Convert.ToDouble(dr["MinToe"]);
                        axle.WheelCriteriaRight.MaxCamber = Convert.ToDouble(dr["MaxCamber"]);
                        axle.WheelCriteriaRight.MinCamber = Convert.ToDouble(dr["MinCamber"]);
                        axle.WheelCriteriaRight.MaxCaster = Convert.ToDouble(dr["MaxCaster"]);
                        axle.WheelCriteriaRight.MinCaster = Convert.ToDouble(dr["MinCaster"]);

                    }
                    else
                    {
                        axle.WheelCriteriaLeft.MaxToe = Convert.ToDouble(dr["MaxToe"]);
                        axle.WheelCriteriaLeft.MinToe = Convert.ToDouble(dr["MinToe"]);
                        axle.WheelCriteriaLeft.MaxCamber = Convert.ToDouble(dr["MaxCamber"]);
                        axle.WheelCriteriaLeft.MinCamber = Convert.ToDouble(dr["MinCamber"]);
                        axle.WheelCriteriaLeft.MaxCaster = Convert.ToDouble(dr["MaxCaster"]);
                        axle.WheelCriteriaLeft.MinCaster = Convert.ToDouble(dr["MinCaster"]);
                    }
                }
            }
            return axle;
        }

        /// <summary>
        /// An axle selection records the axle and the frame it belongs to. A frame selection
        /// records the frame and clears the axle.
        /// </summary>
        private void frameListViewAxles_SelectionChanged(FrameListView.BaseItem item)
        {

            if (item is CALVENIA.HomeBase.FrameListView.AxleItem)
            {
                AxleItem = item as FrameListView.AxleItem;
                _currentFrameItem = AxleItem.Frame;
            }
            else if (item is CALVENIA.HomeBase.FrameListView.FrameItem)
            {
                _currentFrameItem = item as FrameListView.FrameItem;
                AxleItem = null;
            }
        }

        private void panel3_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Swaps the steering button images to match the chosen side; with Garrorex on, the primary
        /// steering button keeps image 2 for both sides.
        /// </summary>
        private void radioButtonLeft_CheckedChanged(object sender, EventArgs e)
        {
            // The handler is attached to the left radio button only. Either choice still changes
            // the left button's Checked state, so it runs on every switch. Driven primary images
            // are 0 for left and 4 for right; independent images are 0 and 1.
            if (radioButtonLeft.Checked)
            {
                if (Garrorex == true)
                {
                    buttonFirstSteering.ImageIndex = 2;
                }
                else
                {
                    buttonFirstSteering.ImageIndex = 0;
                }
                buttonFirstSteeringDr.ImageIndex = 0;
                buttonIndependentPrimarySteering.ImageIndex = 0;
            }
            else
            {
                if (Garrorex == true)
                {
                    buttonFirstSteering.ImageIndex = 2;
                }
                else
                {
                    buttonFirstSteering.ImageIndex = 1;
                }
                
                buttonFirstSteeringDr.ImageIndex = 4;
                buttonIndependentPrimarySteering.ImageIndex = 1;
            }
            if (_nameChanged == false && editMode == false)
            {
                textBoxName.Text = GenerateName();
            }
        }

        /// <summary>
        /// KeyPress fires for character keys, including Backspace, so merely moving the caret
        /// leaves automatic naming on.
        /// </summary>
        private void textBoxName_KeyPress(object sender, KeyPressEventArgs e)
        {
            _nameChanged = true;

        }

        /// <summary>
        /// The name is manufacturer and model (each followed by a space when present), then L or R,
        /// the VehicleTypes name, and an axle code. The code is twice the axle count, an "x", then
        /// twice the driven count, or 2 when no axle is driven. Example: a left Truck with a
        /// non-driven steering axle and a driven axle gives "LTruck4x2".
        /// </summary>
        private string GenerateName()
        {
            string newName = null;

            string axle = null;
            int frame_axles = 0;
            int rear_axle = 0;
            VehicleTypes vehicleTypes = (VehicleTypes)comboBoxVehicleType.SelectedIndex;
            if (intelliComboManufacturer.Text != null && intelliComboManufacturer.Text.Length > 0)
            {
                newName = intelliComboManufacturer.Text + " ";
            }
            if (intelliComboModel.Text != null && intelliComboModel.Text.Length > 0)
            {
                newName = newName + intelliComboModel.Text + " ";
            }

            if (radioButtonLeft.Checked) { newName += "L"; }
            else { newName += "R"; }

            newName += vehicleTypes.ToString();

            foreach (Control c in panel3.Controls)
            {
                if (c is ListBoxLimitInput)
                {
                    ListBoxLimitInput lbi = c as ListBoxLimitInput;
                    // Scans the lists in panel3 control order. When a Pusher axle is followed by
                    // another axle, the prefix changes from "Tag" to "Pusher". Example: steering,
                    // driven, then Pusher gives "LTruckTag6x2"; steering, Pusher, then driven
                    // gives "LTruckPusher6x2".
                    foreach (InputLimitsItem limit in lbi.LimitItems)
                    {
                        
                        frame_axles++;
                        AxleType axleType = limit.GetAxleType;
                        if (axleType.Driven)
                        {
                            rear_axle++;
                        }
                        if (axleType.Type == (int)AxleTypes.Pusher)
                        {
                            axle = "Tag";
                        }
                        else if (axle == "Tag")
                        {
                            axle = "Pusher";
                        }
                    }
                }
            }
            
            // Trailer types replace any Tag/Pusher prefix with "T".
            if (vehicleTypes == VehicleTypes.Trailer || vehicleTypes == VehicleTypes.Semitrailer)
            {
                axle = "T";
            }
            axle = axle + (frame_axles * 2).ToString() + "x";
            if (rear_axle < 1)
            {
                axle += "2";
            }
            else
            {
                axle += (rear_axle * 2).ToString();
            }
            // With no axles, the code is left off entirely, so the name ends at the vehicle type.
            if (frame_axles >= 1)
            {
                newName += axle;
            }
            return newName;
        }

        private void intelliComboManufacturer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The type check skips refiltering while SelectedValue is null or not yet an id.
            if (intelliComboManufacturer.SelectedValue is int)
            {
                _modelView.RowFilter = "ManufacturerId = " + (Convert.ToInt32(intelliComboManufacturer.SelectedValue)).ToString();
            }

            if (_nameChanged == false && editMode == false)
            {
                textBoxName.Text = GenerateName();
            }
        }

        /// <summary>
        /// Selecting in the front list targets frame 0, reapplies the button rules and clears the
        /// rear selection, so at most one list has a selected axle.
        /// </summary>
        private void lbLimitInputFront_OnSelectedAxleChanged(object sender, EventArgs e)
        {
            selectedFrame = 0;
            ValidateButtons((VehicleTypes)comboBoxVehicleType.SelectedIndex);
            lbLimitInputBack.UnSelectAll();
        }

        /// <summary>
        /// Disables the steering and driven non-steering buttons directly. In ValidateButtons'
        /// articulated rear case, buttonNonSteeringDr stays enabled, and a later click on the rear
        /// list reapplies that rule.
        /// </summary>
        private void lbLimitInputBack_OnSelectedAxleChanged(object sender, EventArgs e)
        {
            selectedFrame = 1;
            buttonFirstSteering.Enabled = false;
            buttonOtherSteering.Enabled = false;
            buttonIndependentPrimarySteering.Enabled = false;
            buttonNonSteeringDr.Enabled = false;
            buttonFirstSteeringDr.Enabled = false;
            buttonOtherSteeringDr.Enabled = false;
            lbLimitInputFront.UnSelectAll();
            
        }

        private void lbLimitInputFront_Click(object sender, EventArgs e)
        {
            selectedFrame = 0;
            ValidateButtons((VehicleTypes)comboBoxVehicleType.SelectedIndex);
        }

        private void lbLimitInputBack_Click(object sender, EventArgs e)
        {
            selectedFrame = 1;
            ValidateButtons((VehicleTypes)comboBoxVehicleType.SelectedIndex);
        }

        /// <summary>
        /// Buttons a case does not name keep whatever Enabled state an earlier call left. So
        /// buttonSingleAxleDriven and buttonTagDr are only re-enabled by the Articulated case. In
        /// the default and articulated front cases, the primary steering buttons follow
        /// primarySteeringExist, so only one primary axle can be added.
        /// </summary>
        private void ValidateButtons(VehicleTypes vehicleTypes)
        {
            switch (vehicleTypes)
            {
                case VehicleTypes.Trailer:
                    buttonFirstSteering.Enabled = false;
                    buttonOtherSteering.Enabled = false;
                    buttonNonSteeringDr.Enabled = false;
                    buttonIndependentPrimarySteering.Enabled = false;
                    buttonFirstSteeringDr.Enabled = false;
                    buttonOtherSteeringDr.Enabled = false;
                    buttonSingleAxleDriven.Enabled = false;
                    buttonTagDr.Enabled = false;

                    break;
                case VehicleTypes.Semitrailer:
                    buttonFirstSteering.Enabled = false;
                    buttonOtherSteering.Enabled = false;
                    buttonNonSteeringDr.Enabled = false;
                    buttonIndependentPrimarySteering.Enabled = false;
                    buttonFirstSteeringDr.Enabled = false;
                    buttonOtherSteeringDr.Enabled = false;
                    buttonSingleAxleDriven.Enabled = false;
                    buttonTagDr.Enabled = false;

                    break;

                case VehicleTypes.Articulated:
                    if (selectedFrame == 0)
                    {
                        if (primarySteeringExist)
                        {
                            buttonFirstSteering.Enabled = false;
                            buttonIndependentPrimarySteering.Enabled = false;
                            buttonFirstSteeringDr.Enabled = false;
                        }
                        else
                        {
                            buttonFirstSteering.Enabled = true;
                            buttonIndependentPrimarySteering.Enabled = true;
                            buttonFirstSteeringDr.Enabled = true;
                        }
                        buttonOtherSteering.Enabled = true;
                        buttonNonSteeringDr.Enabled = true;
                        buttonOtherSteeringDr.Enabled = true;
                    }
                    else
                    {
                        // In the articulated rear frame only non-steering axles make sense, so all
                        // steering buttons are off.
                        buttonFirstSteering.Enabled = false;
                        buttonOtherSteering.Enabled = false;
                        buttonNonSteeringDr.Enabled = true;
                        buttonIndependentPrimarySteering.Enabled = false;
                        buttonFirstSteeringDr.Enabled = false;
                        buttonOtherSteeringDr.Enabled = false;

                    }
                    buttonTagDr.Enabled = true;
                    buttonSingleAxleDriven.Enabled = true;


                    break;
                default:
                    if (primarySteeringExist)
                    {
                        buttonFirstSteering.Enabled = false;
                        buttonIndependentPrimarySteering.Enabled = false;
                        buttonFirstSteeringDr.Enabled = false;
                    }
                    else
                    {
                        buttonFirstSteering.Enabled = true;
                        buttonIndependentPrimarySteering.Enabled = true;
                        buttonFirstSteeringDr.Enabled = true;
                    }
                    buttonOtherSteering.Enabled = true;
                    buttonNonSteeringDr.Enabled = true;
                    buttonOtherSteeringDr.Enabled = true;

                    break;
            }
        }

        /// <summary>
        /// Deleting from either list can remove the only primary steering axle, so the buttons and
        /// the name are recomputed.
        /// </summary>
        private void lbLimitInputFront_OnDeletedAxle(object sender, EventArgs e)
        {
            CheckSteeringAxleExist();
        }

        private void lbLimitInputBack_OnDeletedAxle(object sender, EventArgs e)
        {
            CheckSteeringAxleExist();
        }

        /// <summary>
        /// Only the front list is scanned; a PrimarySteering or Independent axle counts as primary
        /// steering. The flag goes through the property so the buttons follow, then ValidateButtons
        /// reapplies the vehicle-type rules. Finally the name is regenerated unless it was typed or
        /// loaded.
        /// </summary>
        private void CheckSteeringAxleExist()
        {
            bool axleExist = false;
            foreach (InputLimitsItem limits in lbLimitInputFront.LimitItems)
            {
                if (limits.GetAxleType.Type == (int)AxleTypes.PrimarySteering || limits.GetAxleType.Type == (int)AxleTypes.Independent)
                {
                    axleExist = true;
                }
            }
            if (axleExist == true)
            {
                PrimarySteeringExist = true;
            }
            // The setter is only called when the flag actually changes to false.
            if (axleExist == false && PrimarySteeringExist == true)
            {
                PrimarySteeringExist = false;
            }
            int selectedIndex = comboBoxVehicleType.SelectedIndex;
            ValidateButtons((VehicleTypes)selectedIndex);
            if (_nameChanged == false && editMode == false)
            {
                textBoxName.Text = GenerateName();
            }
        }

        /// <summary>
        /// Raised by the base form on a language switch; reloads visible texts, titles and captions
        /// from the localized string resources.
        /// </summary>
        private void CreateAxleConfiguration_LanguageChanged(object sender, EventArgs e)
        {
            this.Text = Resources.Strings.Dialog_VehicleCriteriaNew;
            this.visualExtender1.GetTitle(this).TitleText = Resources.Strings.Dialog_VehicleCriteriaNewTitle;
            this.visualExtender1.GetTitle(this).SubtitleText = Resources.Strings.Dialog_VehicleCriteriaNewSubTitle;

            this.visualExtender1.GetTitle(panel3).TitleText = Resources.Strings.Dialog_VehicleCriteriaNewPanel2Title;
            this.visualExtender1.GetCaption(comboBoxVehicleType).Text = Resources.Strings.Dialog_VehicleCriteriaNewLabelVehicleType;
            this.groupBoxSteering.Text = Resources.Strings.Dialog_VehicleCriteriaNewLabelSteering;
            this.radioButtonLeft.Text = Resources.Strings.Dialog_VehicleCriteriaNewLabelLeft;
            this.radioButtonRight.Text = Resources.Strings.Dialog_VehicleCriteriaNewLabelRight;

            this.visualExtender1.GetCaption(textBoxName).Text = Resources.Strings.Dialog_VehicleCriteriaNewLabelConfigurationName;
            this.buttonOk.Text = Resources.Strings.Dialog_VehicleCriteriaNewButtonOK;
            this.buttonCancel.Text = Resources.Strings.Dialog_VehicleCriteriaNewButtonCancel;
            this.buttonClear.Text = Resources.Strings.Dialog_VehicleCriteriaNewButtonClearAll;
            this.visualExtender1.GetCaption(this.intelliComboManufacturer).Text = Resources.Strings.Dialog_VehicleCriteriaEditLabelManufacturer;
            this.visualExtender1.GetCaption(this.intelliComboModel).Text = Resources.Strings.Dialog_VehicleCriteriaEditLabelModel;
            this.visualExtender1.GetCaption(textBoxModelYear).Text = Resources.Strings.Dialog_VehicleEditModelYear;
            
        }

        private void intelliComboModel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_nameChanged == false && editMode == false)
            {
                textBoxName.Text = GenerateName();
            }
        }

        private void listAxleTypeItem1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the five common axle buttons and hides the custom axle list, which the designer
        /// creates hidden.
        /// </summary>
        private void btnStandardAxles_Click(object sender, EventArgs e)
        {
            buttonFirstSteering.Visible = true;
            buttonNonSteering.Visible = true;
            buttonNonSteeringDr.Visible = true;
            buttonOtherSteering.Visible = true;
            buttonTag.Visible = true;

            listAxleTypeItem1.Visible = false;
        }

        /// <summary>
        /// Swaps the common axle buttons for the custom list loaded from AxleTypeList.xml.
        /// </summary>
        private void btnCustomAxles_Click(object sender, EventArgs e)
        {
            listAxleTypeItem1.Visible = true;

            buttonFirstSteering.Visible = false;
            buttonNonSteering.Visible = false;
            buttonNonSteeringDr.Visible = false;
            buttonOtherSteering.Visible = false;
            buttonTag.Visible = false;
        }

        /// <summary>
        /// The caption names the set a click will switch to: "Common" while the special buttons are
        /// shown, "Specials" otherwise.
        /// </summary>
        private void buttonSpecials_Click(object sender, EventArgs e)
        {
            if (showNormalAxles == true)
            {
                showNormalAxles = false;
                buttonSpecials.Text = "Common";
            }
            else
            {
                showNormalAxles = true;
                buttonSpecials.Text = "Specials";
            }
            if (showNormalAxles == true)
            {
                

                ShowCommonAxleButtons();
                HideSpecialAxleButtons();

            }
            if (showNormalAxles == false)
            {
               
                HideCommonAxleButtons();
                ShowSpecialAxleButtons();
            }

        }

        /// <summary>
        /// The extender's shadows are switched off along with the buttons, so no shadow remains
        /// where a hidden button was.
        /// </summary>
        private void HideCommonAxleButtons()
        {
            buttonFirstSteering.Hide();
            buttonNonSteering.Hide();
            buttonNonSteeringDr.Hide();
            buttonOtherSteering.Hide();
            buttonTag.Hide();
            visualExtender1.GetShadow(buttonFirstSteering).Visible = false;
            visualExtender1.GetShadow(buttonNonSteering).Visible = false;

            visualExtender1.GetShadow(buttonOtherSteering).Visible = false;
            visualExtender1.GetShadow(buttonTag).Visible = false;
            visualExtender1.GetShadow(buttonNonSteeringDr).Visible = false;
        }
        /// <summary>
        /// Unlike the common set, these buttons' shadows are not toggled.
        /// </summary>
        private void HideSpecialAxleButtons()
        {
            
            buttonIndependentNonSteering.Hide();
            buttonIndependentPrimarySteering.Hide();
            buttonOtherSteeringDr.Hide();
            buttonFirstSteeringDr.Hide();
            buttonSingleAxle.Hide();
            buttonSingleAxleDriven.Hide();
            buttonTagDr.Hide();

            
        }
        private void ShowCommonAxleButtons()
        {
            buttonFirstSteering.Show();
            buttonNonSteering.Show();
            buttonNonSteeringDr.Show();
            buttonOtherSteering.Show();
            buttonTag.Show();

            visualExtender1.GetShadow(buttonFirstSteering).Visible = true;
            visualExtender1.GetShadow(buttonNonSteering).Visible = true;

            visualExtender1.GetShadow(buttonOtherSteering).Visible = true;
            visualExtender1.GetShadow(buttonTag).Visible = true;
            visualExtender1.GetShadow(buttonNonSteeringDr).Visible = true;
        }
        private void ShowSpecialAxleButtons()
        {
            
            buttonIndependentNonSteering.Show();
            buttonIndependentPrimarySteering.Show();
            buttonOtherSteeringDr.Show();
            buttonFirstSteeringDr.Show();
            buttonSingleAxle.Show();
            buttonSingleAxleDriven.Show();
            buttonTagDr.Show();

        }

        /// <summary>
        /// In Garrorex mode the common buttons show the driven independent images, resized to the
        /// primary steering button's size, and the Specials toggle is hidden.
        /// </summary>
        private void ShowGarrorexAxleButtons()
        {
            // Image index 2 is the Garrorex primary steering image. The other images are resized
            // to the primary button's current size so all common buttons match. Hiding
            // buttonSpecials keeps the special set from being shown in this mode.
            buttonFirstSteering.ImageIndex = 2;
            buttonNonSteering.Hide();
            buttonNonSteeringDr.Image = ResizeImage(CALVENIA.HomeBase.Properties.Resources.IndependentNonSteeringDr, buttonFirstSteering.Width, buttonFirstSteering.Height);
            buttonOtherSteering.Image = ResizeImage(CALVENIA.HomeBase.Properties.Resources.IndependentOtherSteeringDr, buttonFirstSteering.Width, buttonFirstSteering.Height);
            buttonTag.Image = ResizeImage(CALVENIA.HomeBase.Properties.Resources.IndependentTagDr, buttonFirstSteering.Width, buttonFirstSteering.Height);
            buttonSpecials.Hide();
        }

        /// <summary>
        /// Draws the source into a new bitmap of exactly width by height with bicubic filtering, so
        /// the aspect ratio is not kept. On any exception, such as a zero width rejected by the
        /// Bitmap constructor, the original image is returned instead.
        /// </summary>
        private static System.Drawing.Bitmap ResizeImage(System.Drawing.Bitmap imgToResize, int width, int height)
        {

            Size size = new Size(width, height);
            try
            {

                Bitmap b = new Bitmap(size.Width, size.Height);
                using (Graphics g = Graphics.FromImage((Image)b))
                {
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(imgToResize, 0, 0, size.Width, size.Height);
                }
                return b;
            }
            catch
            {
            }
            return imgToResize;
        }
    }
}
