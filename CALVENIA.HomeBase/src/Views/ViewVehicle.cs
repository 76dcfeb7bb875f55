/*
 * Shows the current vehicle of the order subject as read-only labels. For a vehicle with a
 * configuration, it also shows the axle limits of its front frame and, for some types, its rear
 * frame, loaded from an XML file. ViewVehicle_Load subscribes to the order subject's data and
 * position events and binds the three buttons to vehicle commands. Each event, and LoadData, runs
 * UpdateView. UpdateView looks up the owner and criteria rows in the order dataset, then either
 * loads the configuration through AddVehicleCriteriaStructure or falls back to SetDefaultVehicle.
 * OnTranslate swaps the designer's fixed caption texts for resource strings, and Dispose undoes
 * the Load wiring.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Utils;
using CALVENIA.HomeBase.Controls;
using System.IO;
using System.Xml.Serialization;

namespace CALVENIA.HomeBase.Views
{
    /// <summary>
    /// Summary description for ViewVehicle.
    /// </summary>
    public class ViewVehicle : ViewBase, CALVENIA.HomeBase.Interfaces.IObserver
    {
        #region Base Variable(s)

        /// <summary>
        /// The container that visualExtender1 is created with in InitializeComponent, so disposing
        /// it in Dispose also disposes the extender.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Draws the captions, titles, shadows and backgrounds for the controls; OnTranslate and
        /// UpdateView reach those per-control settings through GetCaption, GetTitle and GetShadow.
        /// </summary>
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;

        #endregion

        #region Components

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;

        /// <summary>
        /// Each labelData field shows a value in its Text, while its caption is a separate extender
        /// caption, so OnTranslate changes captions and UpdateView changes Text.
        /// </summary>
        private System.Windows.Forms.Label labelDataVehicleCriteria;
        private System.Windows.Forms.Label labelDataModel;
        private System.Windows.Forms.Label labelDataManufacturer;
        private System.Windows.Forms.Label labelDataRightHandDrive;
        private System.Windows.Forms.Label labelDataOwner;
        private System.Windows.Forms.Label labelDataVehicleType;
        private System.Windows.Forms.Label labelDataRegNumber;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        /// <summary>
        /// Hidden by InitializeComponent and shown only when UpdateView finds a matching criteria
        /// row whose id is above 1.
        /// </summary>
        private System.Windows.Forms.Panel panelPhysicalStructure;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Label labelModelYear;

        /// <summary>
        /// Holds the axles of Frames[0]; AddVehicleCriteriaStructure moves and resizes it depending
        /// on whether a rear frame is shown.
        /// </summary>
        private CALVENIA.HomeBase.Controls.ListBoxLimitInput lbLimitInputFront;
        private CALVENIA.HomeBase.Panes.PaneCaption pcFront;
        /// <summary>
        /// Holds the axles of Frames[1] and is visible only for the two-frame vehicle types.
        /// </summary>
        private CALVENIA.HomeBase.Controls.ListBoxLimitInput lbLimitInputRear;
        private CALVENIA.HomeBase.Panes.PaneCaption pcRear;

        #endregion

        #region Member Variables

        /// <summary>
        /// Indexed by the VehicleType value from the vehicle row or the configuration file; created
        /// in the constructor and disposed and set to null in Dispose.
        /// </summary>
        private VehicleTypeList _vehicleTypeList;
        /// <summary>
        /// The configuration most recently loaded; replaced by a new empty instance on every
        /// AddVehicleCriteriaStructure call, even when no file is found.
        /// </summary>
        AxleConfiguration configuration;
        
        #endregion
           
        #region Constructor

        public ViewVehicle(): base()
        {
            InitializeComponent();
            // The background image is read from an embedded resource, so renaming the file or its
            // folder breaks construction.
            BackImage = new Bitmap(GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.icons._255x255.truck.png")); 
            // UpdateView and AddVehicleCriteriaStructure both index into this list, so it must
            // exist before the first data event arrives.
            _vehicleTypeList = new VehicleTypeList();
        }

        /// <summary>
        /// Override string translations
        /// </summary>
        protected override void OnTranslate()
        {
            // The base translation runs first; the lines after it then replace the fixed English
            // texts that InitializeComponent set, including the view caption "Vehicle".
            base.OnTranslate();
            this.visualExtender1.GetCaption(this.labelDataVehicleCriteria).Text = Resources.Strings.Label_VehicleConfiguration;
            this.visualExtender1.GetCaption(this.labelDataModel).Text = Resources.Strings.Label_Model;
            this.visualExtender1.GetCaption(this.labelDataManufacturer).Text = Resources.Strings.Label_Manufacturer;
            this.visualExtender1.GetCaption(this.labelDataRightHandDrive).Text = Resources.Strings.Label_Steering;
            this.visualExtender1.GetCaption(this.labelDataOwner).Text = Resources.Strings.Label_Owner;
            this.visualExtender1.GetCaption(this.labelDataVehicleType).Text = Resources.Strings.Label_VehicleType;
            this.visualExtender1.GetCaption(this.labelModelYear).Text = Resources.Strings.Label_ModelYear;
            this.CaptionText = Resources.Strings.Title_Vehicle;
            this.visualExtender1.GetTitle(this.panelPhysicalStructure).TitleText = Resources.Strings.Title_VehicleConfiguration;
            this.visualExtender1.GetTitle(this.panel2).TitleText = Resources.Strings.Title_VehicleInformation;
            // The caption uses the VIN string, while the label's value comes from the RegNumber
            // column in UpdateView.
            this.visualExtender1.GetCaption(this.labelDataRegNumber).Text = Resources.Strings.Label_VIN;
            this.buttonDelete.Text = Resources.Strings.Button_Delete;
            this.buttonEdit.Text = Resources.Strings.Button_Edit;
            this.buttonNew.Text = Resources.Strings.Button_New;
        }


        #endregion

        #region Component Designer generated code

        #region Clean up any resources being used.
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // These unsubscriptions mirror the ones made in ViewVehicle_Load. A new delegate
                // for the same instance method compares equal to the stored one, so the removal
                // matches it. Without this, the order subject would keep this view alive and call
                // UpdateView on disposed labels.
                _orderSubject.OnVehiclesDataChanged -= new OrderSubject.VehiclesDataChangedEventHandler(_orderSubject_OnVehiclesDataChanged);
                _orderSubject.OnVehiclesPositionChanged -= new OrderSubject.VehiclesPositionChangedEventHandler(_orderSubject_OnVehiclesPositionChanged);

                // Each binding stored in ViewVehicle_Load is disconnected from its command here.
                Commander.Disconnect(_buttonCommanderNew);
                Commander.Disconnect(_buttonCommanderEdit);
                Commander.Disconnect(_buttonCommanderDelete);

                // Setting the field to null makes a repeated Dispose skip this block.
                if (_vehicleTypeList != null)
                {
                    _vehicleTypeList.Dispose();
                    _vehicleTypeList = null;
                }

                // The count is taken once, and Controls[0] is disposed on each pass because
                // disposing a child removes it from this collection, so the next child moves to
                // index 0; with the three panels, three passes dispose panel4, panel3 and panel1
                // in collection order.
                for (int i = Controls.Count, iLoop = 0; iLoop < i; iLoop++)
                {
                    if (Controls[0] != null)
                    {
                        Controls[0].Dispose();
                    }
                }

                // Disposing the container also disposes visualExtender1, which was created with
                // it.
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            // The base cleanup runs whether or not disposing is true.
            base.Dispose( disposing );
        }

        #endregion

        #region Initialize Component
        /// <summary>
        /// Designer-built layout: panel1 docked left with the information panel and the New, Edit
        /// and Delete buttons at y 384, and panel4 holding the hidden configuration panel with the
        /// front and rear lists. It also attaches ViewVehicle_Load, which does the runtime wiring.
        /// </summary>
        private void InitializeComponent() {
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption2 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink2 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink3 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption4 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink4 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle22 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle23 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle24 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink5 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow7 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption6 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle25 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle26 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle27 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle28 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink6 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow8 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption7 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle29 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle30 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle31 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle32 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink7 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign7 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow9 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption8 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle33 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle34 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle35 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle36 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink8 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign8 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow10 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption9 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle37 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle38 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle39 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle40 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink9 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign9 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow11 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption10 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle41 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle42 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle43 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle44 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink10 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign10 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow12 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption11 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle45 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle46 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle47 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle48 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink11 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign11 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow13 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background2 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption12 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle49 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle50 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle51 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle52 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink12 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign12 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow14 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title2 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewVehicle));
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background3 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption13 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle53 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle54 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle55 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle56 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink13 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign13 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow15 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title3 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip4 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelModelYear = new System.Windows.Forms.Label();
            this.labelDataVehicleCriteria = new System.Windows.Forms.Label();
            this.labelDataModel = new System.Windows.Forms.Label();
            this.labelDataManufacturer = new System.Windows.Forms.Label();
            this.labelDataRightHandDrive = new System.Windows.Forms.Label();
            this.labelDataOwner = new System.Windows.Forms.Label();
            this.labelDataVehicleType = new System.Windows.Forms.Label();
            this.labelDataRegNumber = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panelPhysicalStructure = new System.Windows.Forms.Panel();
            this.lbLimitInputRear = new CALVENIA.HomeBase.Controls.ListBoxLimitInput();
            this.pcRear = new CALVENIA.HomeBase.Panes.PaneCaption();
            this.pcFront = new CALVENIA.HomeBase.Panes.PaneCaption();
            this.lbLimitInputFront = new CALVENIA.HomeBase.Controls.ListBoxLimitInput();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panelPhysicalStructure.SuspendLayout();
            this.SuspendLayout();
            // 
            // visualExtender1
            // 
            backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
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
            theme1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
            theme1.Brightness = 0F;
            theme1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            theme1.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
            this.visualExtender1.Theme = theme1;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.FadeVertical;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.FadeVertical;
            titleStrip1.Size = 5F;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.buttonEdit);
            this.panel1.Controls.Add(this.buttonDelete);
            this.panel1.Controls.Add(this.buttonNew);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(1, 24);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8);
            this.panel1.Size = new System.Drawing.Size(303, 580);
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
            this.panel1.TabIndex = 54;
            // 
            // buttonEdit
            // 
            this.buttonEdit.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonEdit.Location = new System.Drawing.Point(107, 384);
            this.buttonEdit.Name = "buttonEdit";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonEdit, shadow2);
            this.buttonEdit.Size = new System.Drawing.Size(96, 24);
            this.visualExtender1.SetStyleSource(this.buttonEdit, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
            this.buttonEdit.TabIndex = 63;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackColor = System.Drawing.SystemColors.ControlLight;
            caption1.Description = "";
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionStyle2.FocusStyle = captionControlStyle7;
            captionStyle2.HoverStyle = captionControlStyle8;
            caption1.Style = captionStyle2;
            caption1.Text = "Caption";
            caption1.Underline = false;
            caption1.VisibleCaption = false;
            caption1.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonDelete, caption1);
            this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Value = "fgrgr";
            hyperlink1.Visible = true;
            this.visualExtender1.SetHyperlink(this.buttonDelete, hyperlink1);
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDelete.Location = new System.Drawing.Point(205, 384);
            this.buttonDelete.Name = "buttonDelete";
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonDelete, requiredSign1);
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.buttonDelete, shadow3);
            this.buttonDelete.Size = new System.Drawing.Size(96, 24);
            this.visualExtender1.SetStyleSource(this.buttonDelete, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Global);
            this.buttonDelete.TabIndex = 62;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            // 
            // buttonNew
            // 
            this.buttonNew.BackColor = System.Drawing.SystemColors.ControlLight;
            caption2.Description = "";
            captionStyle3.DefaultStyle = captionControlStyle9;
            captionStyle3.DisabledStyle = captionControlStyle10;
            captionStyle3.FocusStyle = captionControlStyle11;
            captionStyle3.HoverStyle = captionControlStyle12;
            caption2.Style = captionStyle3;
            caption2.Text = "Caption";
            caption2.Underline = false;
            caption2.VisibleCaption = false;
            caption2.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonNew, caption2);
            this.buttonNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink2.Style = hyperlinkStyle3;
            hyperlink2.Value = "fgrgr";
            hyperlink2.Visible = true;
            this.visualExtender1.SetHyperlink(this.buttonNew, hyperlink2);
            this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonNew.Image")));
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNew.Location = new System.Drawing.Point(8, 384);
            this.buttonNew.Name = "buttonNew";
            requiredSign2.Style = requiredSignStyle3;
            requiredSign2.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonNew, requiredSign2);
            shadow4.Visible = true;
            this.visualExtender1.SetShadow(this.buttonNew, shadow4);
            this.buttonNew.Size = new System.Drawing.Size(96, 24);
            this.visualExtender1.SetStyleSource(this.buttonNew, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Global);
            this.buttonNew.TabIndex = 61;
            this.buttonNew.Text = "New";
            this.buttonNew.UseVisualStyleBackColor = false;
            // 
            // panel2
            // 
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle2.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            backgroundStyle2.FillStyle = PureComponents.EntrySet.FillStyle.FadeHorizontal;
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = true;
            this.visualExtender1.SetBackground(this.panel2, background1);
            caption3.Description = "";
            captionControlStyle13.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            captionControlStyle13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle13.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.DefaultStyle = captionControlStyle13;
            captionControlStyle14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle14.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.DisabledStyle = captionControlStyle14;
            captionControlStyle15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle15.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.FocusStyle = captionControlStyle15;
            captionControlStyle16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle16.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.HoverStyle = captionControlStyle16;
            caption3.Style = captionStyle4;
            caption3.Text = "Caption";
            caption3.Underline = false;
            caption3.VisibleCaption = false;
            caption3.VisibleShape = false;
            this.visualExtender1.SetCaption(this.panel2, caption3);
            this.panel2.Controls.Add(this.labelModelYear);
            this.panel2.Controls.Add(this.labelDataVehicleCriteria);
            this.panel2.Controls.Add(this.labelDataModel);
            this.panel2.Controls.Add(this.labelDataManufacturer);
            this.panel2.Controls.Add(this.labelDataRightHandDrive);
            this.panel2.Controls.Add(this.labelDataOwner);
            this.panel2.Controls.Add(this.labelDataVehicleType);
            this.panel2.Controls.Add(this.labelDataRegNumber);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            hyperlinkStyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle4.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink3.Style = hyperlinkStyle4;
            hyperlink3.Visible = false;
            this.visualExtender1.SetHyperlink(this.panel2, hyperlink3);
            this.panel2.Location = new System.Drawing.Point(8, 8);
            this.panel2.Name = "panel2";
            requiredSignStyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign3.Style = requiredSignStyle4;
            requiredSign3.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panel2, requiredSign3);
            shadow5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow5.Visible = true;
            this.visualExtender1.SetShadow(this.panel2, shadow5);
            this.panel2.Size = new System.Drawing.Size(287, 368);
            this.visualExtender1.SetStyleSource(this.panel2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Global);
            this.panel2.TabIndex = 54;
            title1.Image = ((System.Drawing.Image)(resources.GetObject("title2.Image")));
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.FadeVertical;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle2.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.FadeHorizontal;
            titleStrip2.Size = 2F;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Subtitle text / description";
            title1.TitleText = "Information";
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this.panel2, title1);
            // 
            // labelModelYear
            // 
            this.labelModelYear.BackColor = System.Drawing.Color.White;
            caption4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption4.Description = "";
            captionControlStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle5.DefaultStyle = captionControlStyle17;
            captionStyle5.DisabledStyle = captionControlStyle18;
            captionStyle5.FocusStyle = captionControlStyle19;
            captionControlStyle20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle5.HoverStyle = captionControlStyle20;
            caption4.Style = captionStyle5;
            caption4.Text = "Model Year:";
            caption4.Underline = false;
            caption4.VisibleCaption = true;
            caption4.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelModelYear, caption4);
            hyperlink4.Style = hyperlinkStyle5;
            hyperlink4.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelModelYear, hyperlink4);
            this.labelModelYear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelModelYear.Location = new System.Drawing.Point(8, 248);
            this.labelModelYear.Name = "labelModelYear";
            requiredSign4.Style = requiredSignStyle5;
            requiredSign4.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelModelYear, requiredSign4);
            shadow6.Visible = true;
            this.visualExtender1.SetShadow(this.labelModelYear, shadow6);
            this.labelModelYear.Size = new System.Drawing.Size(258, 16);
            this.visualExtender1.SetStyleSource(this.labelModelYear, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Global);
            this.labelModelYear.TabIndex = 30;
            this.labelModelYear.Text = "labelModelYear";
            // 
            // labelDataVehicleCriteria
            // 
            this.labelDataVehicleCriteria.BackColor = System.Drawing.Color.White;
            caption5.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption5.Description = "";
            captionControlStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle6.DefaultStyle = captionControlStyle21;
            captionStyle6.DisabledStyle = captionControlStyle22;
            captionStyle6.FocusStyle = captionControlStyle23;
            captionControlStyle24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle6.HoverStyle = captionControlStyle24;
            caption5.Style = captionStyle6;
            caption5.Text = "Configuration:";
            caption5.Underline = false;
            caption5.VisibleCaption = true;
            caption5.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataVehicleCriteria, caption5);
            hyperlink5.Style = hyperlinkStyle6;
            hyperlink5.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataVehicleCriteria, hyperlink5);
            this.labelDataVehicleCriteria.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataVehicleCriteria.Location = new System.Drawing.Point(8, 128);
            this.labelDataVehicleCriteria.Name = "labelDataVehicleCriteria";
            requiredSign5.Style = requiredSignStyle6;
            requiredSign5.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataVehicleCriteria, requiredSign5);
            shadow7.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataVehicleCriteria, shadow7);
            this.labelDataVehicleCriteria.Size = new System.Drawing.Size(258, 16);
            this.visualExtender1.SetStyleSource(this.labelDataVehicleCriteria, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Global);
            this.labelDataVehicleCriteria.TabIndex = 28;
            this.labelDataVehicleCriteria.Text = "labelDataVehicleCriteria";
            // 
            // labelDataModel
            // 
            this.labelDataModel.BackColor = System.Drawing.Color.White;
            caption6.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption6.Description = "";
            captionControlStyle25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle7.DefaultStyle = captionControlStyle25;
            captionStyle7.DisabledStyle = captionControlStyle26;
            captionStyle7.FocusStyle = captionControlStyle27;
            captionControlStyle28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle7.HoverStyle = captionControlStyle28;
            caption6.Style = captionStyle7;
            caption6.Text = "Model:";
            caption6.Underline = false;
            caption6.VisibleCaption = true;
            caption6.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataModel, caption6);
            hyperlink6.Style = hyperlinkStyle7;
            hyperlink6.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataModel, hyperlink6);
            this.labelDataModel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataModel.Location = new System.Drawing.Point(8, 208);
            this.labelDataModel.Name = "labelDataModel";
            requiredSign6.Style = requiredSignStyle7;
            requiredSign6.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataModel, requiredSign6);
            shadow8.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataModel, shadow8);
            this.labelDataModel.Size = new System.Drawing.Size(258, 16);
            this.visualExtender1.SetStyleSource(this.labelDataModel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Global);
            this.labelDataModel.TabIndex = 27;
            this.labelDataModel.Text = "labelDataModel";
            // 
            // labelDataManufacturer
            // 
            this.labelDataManufacturer.BackColor = System.Drawing.Color.White;
            caption7.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption7.Description = "";
            captionControlStyle29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle8.DefaultStyle = captionControlStyle29;
            captionStyle8.DisabledStyle = captionControlStyle30;
            captionStyle8.FocusStyle = captionControlStyle31;
            captionControlStyle32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle8.HoverStyle = captionControlStyle32;
            caption7.Style = captionStyle8;
            caption7.Text = "Manufacturer";
            caption7.Underline = false;
            caption7.VisibleCaption = true;
            caption7.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataManufacturer, caption7);
            hyperlink7.Style = hyperlinkStyle8;
            hyperlink7.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataManufacturer, hyperlink7);
            this.labelDataManufacturer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataManufacturer.Location = new System.Drawing.Point(8, 168);
            this.labelDataManufacturer.Name = "labelDataManufacturer";
            requiredSign7.Style = requiredSignStyle8;
            requiredSign7.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataManufacturer, requiredSign7);
            shadow9.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataManufacturer, shadow9);
            this.labelDataManufacturer.Size = new System.Drawing.Size(258, 16);
            this.visualExtender1.SetStyleSource(this.labelDataManufacturer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Global);
            this.labelDataManufacturer.TabIndex = 26;
            this.labelDataManufacturer.Text = "labelDataManufacturer";
            // 
            // labelDataRightHandDrive
            // 
            this.labelDataRightHandDrive.BackColor = System.Drawing.Color.White;
            caption8.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption8.Description = "";
            captionControlStyle33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle9.DefaultStyle = captionControlStyle33;
            captionStyle9.DisabledStyle = captionControlStyle34;
            captionStyle9.FocusStyle = captionControlStyle35;
            captionControlStyle36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle9.HoverStyle = captionControlStyle36;
            caption8.Style = captionStyle9;
            caption8.Text = "Steering:";
            caption8.Underline = false;
            caption8.VisibleCaption = true;
            caption8.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataRightHandDrive, caption8);
            hyperlink8.Style = hyperlinkStyle9;
            hyperlink8.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataRightHandDrive, hyperlink8);
            this.labelDataRightHandDrive.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataRightHandDrive.Location = new System.Drawing.Point(8, 328);
            this.labelDataRightHandDrive.Name = "labelDataRightHandDrive";
            requiredSign8.Style = requiredSignStyle9;
            requiredSign8.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataRightHandDrive, requiredSign8);
            shadow10.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataRightHandDrive, shadow10);
            this.labelDataRightHandDrive.Size = new System.Drawing.Size(258, 16);
            this.visualExtender1.SetStyleSource(this.labelDataRightHandDrive, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Global);
            this.labelDataRightHandDrive.TabIndex = 25;
            this.labelDataRightHandDrive.Text = "labelDataRightHandDrive";
            // 
            // labelDataOwner
            // 
            this.labelDataOwner.BackColor = System.Drawing.Color.White;
            caption9.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption9.Description = "";
            captionControlStyle37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle10.DefaultStyle = captionControlStyle37;
            captionStyle10.DisabledStyle = captionControlStyle38;
            captionStyle10.FocusStyle = captionControlStyle39;
            captionControlStyle40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle10.HoverStyle = captionControlStyle40;
            caption9.Style = captionStyle10;
            caption9.Text = "Owner";
            caption9.Underline = false;
            caption9.VisibleCaption = true;
            caption9.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataOwner, caption9);
            hyperlink9.Style = hyperlinkStyle10;
            hyperlink9.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataOwner, hyperlink9);
            this.labelDataOwner.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataOwner.Location = new System.Drawing.Point(8, 86);
            this.labelDataOwner.Name = "labelDataOwner";
            requiredSign9.Style = requiredSignStyle10;
            requiredSign9.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataOwner, requiredSign9);
            shadow11.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataOwner, shadow11);
            this.labelDataOwner.Size = new System.Drawing.Size(258, 16);
            this.visualExtender1.SetStyleSource(this.labelDataOwner, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Global);
            this.labelDataOwner.TabIndex = 24;
            this.labelDataOwner.Text = "labelDataOwner";
            // 
            // labelDataVehicleType
            // 
            this.labelDataVehicleType.BackColor = System.Drawing.Color.White;
            caption10.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption10.Description = "";
            captionControlStyle41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle11.DefaultStyle = captionControlStyle41;
            captionStyle11.DisabledStyle = captionControlStyle42;
            captionStyle11.FocusStyle = captionControlStyle43;
            captionControlStyle44.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle11.HoverStyle = captionControlStyle44;
            caption10.Style = captionStyle11;
            caption10.Text = "Vehicle Type:";
            caption10.Underline = false;
            caption10.VisibleCaption = true;
            caption10.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataVehicleType, caption10);
            hyperlink10.Style = hyperlinkStyle11;
            hyperlink10.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataVehicleType, hyperlink10);
            this.labelDataVehicleType.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataVehicleType.Location = new System.Drawing.Point(8, 288);
            this.labelDataVehicleType.Name = "labelDataVehicleType";
            requiredSign10.Style = requiredSignStyle11;
            requiredSign10.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataVehicleType, requiredSign10);
            shadow12.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataVehicleType, shadow12);
            this.labelDataVehicleType.Size = new System.Drawing.Size(258, 16);
            this.visualExtender1.SetStyleSource(this.labelDataVehicleType, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Global);
            this.labelDataVehicleType.TabIndex = 29;
            this.labelDataVehicleType.Text = "labelDataVehicleType";
            // 
            // labelDataRegNumber
            // 
            this.labelDataRegNumber.BackColor = System.Drawing.Color.White;
            caption11.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption11.Description = "";
            captionControlStyle45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle45.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle45.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle12.DefaultStyle = captionControlStyle45;
            captionControlStyle46.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle46.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle12.DisabledStyle = captionControlStyle46;
            captionControlStyle47.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle47.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle47.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle12.FocusStyle = captionControlStyle47;
            captionControlStyle48.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle48.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle48.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle12.HoverStyle = captionControlStyle48;
            caption11.Style = captionStyle12;
            caption11.Text = "VIN:";
            caption11.Underline = false;
            caption11.VisibleCaption = true;
            caption11.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataRegNumber, caption11);
            hyperlinkStyle12.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle12.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink11.Style = hyperlinkStyle12;
            hyperlink11.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataRegNumber, hyperlink11);
            this.labelDataRegNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataRegNumber.Location = new System.Drawing.Point(8, 48);
            this.labelDataRegNumber.Name = "labelDataRegNumber";
            requiredSignStyle12.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign11.Style = requiredSignStyle12;
            requiredSign11.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataRegNumber, requiredSign11);
            shadow13.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow13.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataRegNumber, shadow13);
            this.labelDataRegNumber.Size = new System.Drawing.Size(258, 16);
            this.visualExtender1.SetStyleSource(this.labelDataRegNumber, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Global);
            this.labelDataRegNumber.TabIndex = 11;
            this.labelDataRegNumber.Text = "labelDataRegNumber";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(304, 24);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(458, 580);
            this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
            this.panel3.TabIndex = 55;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.panelPhysicalStructure);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel4.Location = new System.Drawing.Point(304, 24);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(8);
            this.panel4.Size = new System.Drawing.Size(576, 580);
            this.visualExtender1.SetStyleSource(this.panel4, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
            this.panel4.TabIndex = 56;
            // 
            // panelPhysicalStructure
            // 
            this.panelPhysicalStructure.BackColor = System.Drawing.SystemColors.Window;
            backgroundStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            backgroundStyle3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle3.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
            backgroundStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            backgroundStyle3.FillStyle = PureComponents.EntrySet.FillStyle.FadeHorizontal;
            backgroundStyle3.ImageStyle = imageStyle3;
            watermarkStyle3.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle3.WatermarkStyle = watermarkStyle3;
            background2.Style = backgroundStyle3;
            background2.Visible = true;
            this.visualExtender1.SetBackground(this.panelPhysicalStructure, background2);
            caption12.Description = "";
            captionControlStyle49.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            captionControlStyle49.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle49.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle13.DefaultStyle = captionControlStyle49;
            captionControlStyle50.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle50.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle13.DisabledStyle = captionControlStyle50;
            captionControlStyle51.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle51.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle13.FocusStyle = captionControlStyle51;
            captionControlStyle52.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle52.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle13.HoverStyle = captionControlStyle52;
            caption12.Style = captionStyle13;
            caption12.Text = "Caption";
            caption12.Underline = false;
            caption12.VisibleCaption = false;
            caption12.VisibleShape = false;
            this.visualExtender1.SetCaption(this.panelPhysicalStructure, caption12);
            this.panelPhysicalStructure.Controls.Add(this.lbLimitInputRear);
            this.panelPhysicalStructure.Controls.Add(this.pcRear);
            this.panelPhysicalStructure.Controls.Add(this.pcFront);
            this.panelPhysicalStructure.Controls.Add(this.lbLimitInputFront);
            this.panelPhysicalStructure.Dock = System.Windows.Forms.DockStyle.Fill;
            hyperlinkStyle13.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle13.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink12.Style = hyperlinkStyle13;
            hyperlink12.Visible = false;
            this.visualExtender1.SetHyperlink(this.panelPhysicalStructure, hyperlink12);
            this.panelPhysicalStructure.Location = new System.Drawing.Point(8, 8);
            this.panelPhysicalStructure.Name = "panelPhysicalStructure";
            this.panelPhysicalStructure.Padding = new System.Windows.Forms.Padding(4, 35, 4, 4);
            requiredSignStyle13.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign12.Style = requiredSignStyle13;
            requiredSign12.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panelPhysicalStructure, requiredSign12);
            shadow14.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow14.Visible = true;
            this.visualExtender1.SetShadow(this.panelPhysicalStructure, shadow14);
            this.panelPhysicalStructure.Size = new System.Drawing.Size(560, 564);
            this.visualExtender1.SetStyleSource(this.panelPhysicalStructure, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Global);
            this.panelPhysicalStructure.TabIndex = 3;
            title2.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
            titleStyle3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle3.FillStyle = PureComponents.EntrySet.FillStyle.FadeVertical;
            titleStyle3.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle3.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip3.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip3.FillStyle = PureComponents.EntrySet.FillStyle.FadeHorizontal;
            titleStrip3.Size = 2F;
            titleStyle3.TitleStrip = titleStrip3;
            title2.Style = titleStyle3;
            title2.SubtitleText = "Subtitle text / description";
            title2.TitleText = "Vehicle Configuration";
            title2.VisibleTitle = true;
            title2.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this.panelPhysicalStructure, title2);
            this.panelPhysicalStructure.Visible = false;
            // 
            // lbLimitInputRear
            // 
            this.lbLimitInputRear.AutoScroll = true;
            this.lbLimitInputRear.Location = new System.Drawing.Point(3, 316);
            this.lbLimitInputRear.Margin = new System.Windows.Forms.Padding(3, 3, 3, 8);
            this.lbLimitInputRear.Name = "lbLimitInputRear";
            this.lbLimitInputRear.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.lbLimitInputRear.SelectedLimitsItem = 0;
            this.lbLimitInputRear.Size = new System.Drawing.Size(554, 240);
            this.visualExtender1.SetStyleSource(this.lbLimitInputRear, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
            this.lbLimitInputRear.TabIndex = 3;
            // 
            // pcRear
            // 
            this.pcRear.ActiveGradientHighColor = System.Drawing.Color.DeepSkyBlue;
            this.pcRear.ActiveGradientLowColor = System.Drawing.Color.LightSkyBlue;
            this.pcRear.ActiveTextColor = System.Drawing.Color.White;
            this.pcRear.AntiAlias = false;
            this.pcRear.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.pcRear.InactiveTextColor = System.Drawing.Color.WhiteSmoke;
            this.pcRear.Location = new System.Drawing.Point(4, 296);
            this.pcRear.Name = "pcRear";
            this.pcRear.Size = new System.Drawing.Size(552, 17);
            this.visualExtender1.SetStyleSource(this.pcRear, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
            this.pcRear.TabIndex = 2;
            this.pcRear.Text = "Rear Frame";
            // 
            // pcFront
            // 
            this.pcFront.ActiveGradientHighColor = System.Drawing.Color.DeepSkyBlue;
            this.pcFront.ActiveGradientLowColor = System.Drawing.Color.LightSkyBlue;
            this.pcFront.ActiveTextColor = System.Drawing.Color.White;
            this.pcFront.AntiAlias = false;
            this.pcFront.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.pcFront.InactiveTextColor = System.Drawing.Color.WhiteSmoke;
            this.pcFront.Location = new System.Drawing.Point(5, 34);
            this.pcFront.Name = "pcFront";
            this.pcFront.Size = new System.Drawing.Size(552, 17);
            this.visualExtender1.SetStyleSource(this.pcFront, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
            this.pcFront.TabIndex = 1;
            this.pcFront.Text = "Front Frame";
            // 
            // lbLimitInputFront
            // 
            this.lbLimitInputFront.AutoScroll = true;
            this.lbLimitInputFront.Location = new System.Drawing.Point(4, 53);
            this.lbLimitInputFront.Margin = new System.Windows.Forms.Padding(3, 3, 3, 8);
            this.lbLimitInputFront.Name = "lbLimitInputFront";
            this.lbLimitInputFront.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.lbLimitInputFront.SelectedLimitsItem = 0;
            this.lbLimitInputFront.Size = new System.Drawing.Size(552, 240);
            this.visualExtender1.SetStyleSource(this.lbLimitInputFront, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
            this.lbLimitInputFront.TabIndex = 0;
            // 
            // ViewVehicle
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            backgroundStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle4.ImageStyle = imageStyle4;
            watermarkStyle4.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle4.WatermarkStyle = watermarkStyle4;
            background3.Style = backgroundStyle4;
            background3.Visible = true;
            this.visualExtender1.SetBackground(this, background3);
            caption13.Description = "";
            captionControlStyle53.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            captionControlStyle53.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle53.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle14.DefaultStyle = captionControlStyle53;
            captionControlStyle54.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle54.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle14.DisabledStyle = captionControlStyle54;
            captionControlStyle55.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle55.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle14.FocusStyle = captionControlStyle55;
            captionControlStyle56.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle56.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle14.HoverStyle = captionControlStyle56;
            caption13.Style = captionStyle14;
            caption13.Text = "Caption";
            caption13.Underline = false;
            caption13.VisibleCaption = false;
            caption13.VisibleShape = false;
            this.visualExtender1.SetCaption(this, caption13);
            this.CaptionText = "Vehicle";
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            hyperlinkStyle14.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle14.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink13.Style = hyperlinkStyle14;
            hyperlink13.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink13);
            this.Name = "ViewVehicle";
            this.Padding = new System.Windows.Forms.Padding(1);
            requiredSignStyle14.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign13.Style = requiredSignStyle14;
            requiredSign13.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign13);
            shadow15.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow15.Visible = false;
            this.visualExtender1.SetShadow(this, shadow15);
            this.Size = new System.Drawing.Size(763, 605);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Global);
            titleStyle4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle4.FillStyle = PureComponents.EntrySet.FillStyle.FadeVertical;
            titleStyle4.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle4.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip4.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip4.FillStyle = PureComponents.EntrySet.FillStyle.FadeHorizontal;
            titleStrip4.Size = 10F;
            titleStyle4.TitleStrip = titleStrip4;
            title3.Style = titleStyle4;
            title3.SubtitleText = "Subtitle text / description";
            title3.TitleText = "Title";
            title3.VisibleTitleStrip = false;
            this.visualExtender1.SetTitle(this, title3);
            this.Load += new System.EventHandler(this.ViewVehicle_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.panel3, 0);
            this.Controls.SetChildIndex(this.panel4, 0);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panelPhysicalStructure.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion

        #region User Methods

        /// <summary>
        /// Reads Configurations\&lt;name&gt;.xml relative to the process's current directory,
        /// deserializes it as an AxleConfiguration, and fills the configuration labels and the axle
        /// lists from it.
        /// </summary>
        private void AddVehicleCriteriaStructure(string configName)
        {
            string str = configName; 

            configuration = new AxleConfiguration();

            // When no file exists for the name, configuration stays a new, empty AxleConfiguration
            // and none of the labels or lists are touched.
            if (File.Exists("Configurations\\" + str + ".xml"))
            {
                XmlSerializer deserializer = new XmlSerializer(typeof(AxleConfiguration));
                using (StreamReader reader = new StreamReader("Configurations\\" + str + ".xml"))
                {
                    configuration = (AxleConfiguration) deserializer.Deserialize(reader);
                    reader.Close();
                }

                // The steering side is read once and passed to every axle item, so all items in
                // both frames use the same side.
                bool rightSteered = configuration.RightSteered;

                // When called from UpdateView, this Name replaces the criteria row's name set just
                // before the call, while the type, steering, manufacturer and model set here are
                // overwritten again by UpdateView afterwards.
                labelDataVehicleCriteria.Text = configuration.Name;
                // The file's VehicleType indexes the list directly, and the ToString text it
                // produces also selects the branch below.
                labelDataVehicleType.Text = _vehicleTypeList.VehicleTypesArray[configuration.VehicleType].ToString();

                labelDataRightHandDrive.Text = rightSteered ? CALVENIA.HomeBase.Resources.Strings.Right : CALVENIA.HomeBase.Resources.Strings.Left;
                labelDataManufacturer.Text = configuration.Manufacturer;
                labelDataModel.Text = configuration.Model;

                // Both lists are cleared before refilling so that axles from a previously shown
                // configuration do not remain.
                lbLimitInputFront.Clear();
                lbLimitInputRear.Clear();

                // Only these two vehicle types read a second frame, so their configurations must
                // contain Frames[1]. The check compares the type's ToString text, so renaming a
                // type changes which branch runs.
                if (labelDataVehicleType.Text == "Articulated" || labelDataVehicleType.Text == "Trailer")
                {
                    // The rear list and both frame captions are shown only in this branch; the
                    // else branch hides all three.
                    lbLimitInputRear.Visible = true;
                    pcRear.Visible = true;
                    pcFront.Visible = true;
                    // The front list is moved back to its two-frame position and size, because an
                    // earlier call for a single-frame type may have stretched it.
                    lbLimitInputFront.Location = new Point(4, 53);
                    lbLimitInputFront.Size = new Size(552, 240);

                    // The front frame is always Frames[0], whichever branch runs.
                    foreach (AxleType axle in configuration.Frames[0].Axles)
                    {
                        lbLimitInputFront.Add(axle, rightSteered);
                    }
                    // The rear frame is Frames[1].
                    foreach (AxleType axle in configuration.Frames[1].Axles)
                    {
                        lbLimitInputRear.Add(axle, rightSteered);
                    }

                    // The limits are shown for reading only, so the items are disabled after they
                    // are added.
                    lbLimitInputFront.DisableItems();
                    lbLimitInputRear.DisableItems();
                }
                else
                {
                    // With no rear frame, the front list moves up into the caption's place and
                    // grows to fill the panel: 550 high instead of 240.
                    lbLimitInputFront.Location = new Point(4, 34);
                    lbLimitInputFront.Size = new Size(552, 550);

                    // With a single frame the captions are hidden too, because the front list now
                    // covers the front caption's place.
                    lbLimitInputRear.Visible = false;
                    pcRear.Visible = false;
                    pcFront.Visible = false;

                    foreach (AxleType axle in configuration.Frames[0].Axles)
                    {
                        lbLimitInputFront.Add(axle, rightSteered);
                    }

                    lbLimitInputFront.DisableItems();
                }
            }
        }

        /// <summary>
        /// Update the current view with the current record
        /// </summary>
        private void UpdateView()
        {
            // With no current vehicle there is nothing to show, so the view deactivates itself and
            // the labels keep their last values.
            if (_orderSubject.CurrentVehicleItem == null)
            {
                _orderSubject.ViewManagerCenterPanel.DeactivateCurrentView();
                return;
            }
            // Columns read from this row are VehicleType, OwnerId, VehicleCriteriaId, RegNumber,
            // Manufacturer, Model, ModelYear and RightHandDrive.
            DataRowView row = _orderSubject.CurrentVehicleItem;
            int vehicleTypeNum = Convert.ToInt32(row["VehicleType"]);

            // A type index past the end of the list falls back to entry 0 instead of throwing. For
            // example, with 3 known types, index 3 or higher shows the first type's name.
            if (vehicleTypeNum > _vehicleTypeList.VehicleTypesArray.Length - 1)
            {
                labelDataVehicleType.Text = _vehicleTypeList.VehicleTypesArray[0].Name;
            }
            else
            {
                labelDataVehicleType.Text = _vehicleTypeList.VehicleTypesArray[vehicleTypeNum].Name;
            }

            //Name of the owner
            DataRow[] selectRow =_orderSubject.dsOrders.Customers.Select("CustomerId=" + row["OwnerId"].ToString(), "", DataViewRowState.CurrentRows);
            // When no customer matches OwnerId, the owner label is cleared so the previous
            // vehicle's owner is not left on screen.
            if (selectRow.Length != 0)
            {
                // Only the first matching customer is used, and its CompanyName is shown as the
                // owner.
                labelDataOwner.Text = selectRow[0]["CompanyName"].ToString();
            }
            else
            {
                labelDataOwner.Text = "";
            }

            //Determine if the vehicle assigned has a configuration
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow panelPhysicalStructureShadow = this.visualExtender1.GetShadow(panelPhysicalStructure);
            // An empty VehicleCriteriaId means no configuration is assigned. In that case the
            // manufacturer, model and steering side come from the vehicle row through
            // SetDefaultVehicle.
            if (row["VehicleCriteriaId"].ToString() != null && row["VehicleCriteriaId"].ToString().Length != 0)
            {
                // The filter text is built from the id's string form, and CurrentRows leaves out
                // deleted rows, so a deleted criteria row leads to the fallback branch.
                DataRow[] criteria = _orderSubject.dsOrders.VehiclesCriteria.Select("VehicleCriteriaId=" + row["VehicleCriteriaId"].ToString(), "", DataViewRowState.CurrentRows);
                if (criteria.Length != 0)
                {
                    // Only criteria ids above 1 take their name and steering side from the
                    // criteria row. Ids of 1 or lower fall back to the vehicle row's own fields,
                    // even when a matching criteria row exists.
                    if (Convert.ToInt32(row["VehicleCriteriaId"]) > 1)
                    {
                        labelDataVehicleCriteria.Text = criteria[0]["Name"].ToString();
                        // The XML file name is taken from the criteria row's Name column, so the
                        // file must be named after it.
                        AddVehicleCriteriaStructure(criteria[0]["Name"].ToString());
                        // The panel and its shadow are made visible together; the fallback
                        // branches hide the shadow and SetDefaultVehicle hides the panel.
                        panelPhysicalStructure.Visible = true;
                        panelPhysicalStructureShadow.Visible = true;
                        // This repeats the out-of-range fallback to entry 0 so the label stays
                        // consistent with the value set above.
                        labelDataVehicleType.Text = _vehicleTypeList.VehicleTypesArray[vehicleTypeNum > _vehicleTypeList.VehicleTypesArray.Length - 1 ? 0 : vehicleTypeNum].Name;
                        // The criteria row's steering side replaces the one
                        // AddVehicleCriteriaStructure took from the file.
                        if (Convert.ToBoolean(criteria[0]["RightHandDrive"]))
                        {
                            labelDataRightHandDrive.Text = CALVENIA.HomeBase.Resources.Strings.Right;
                        }
                        else
                        {
                            labelDataRightHandDrive.Text = CALVENIA.HomeBase.Resources.Strings.Left;
                        }
                    }
                    else
                    {
                        SetDefaultVehicle(row);
                        panelPhysicalStructureShadow.Visible = false;
                    }
                }
                else
                {
                    // Reached when an id is given but no current criteria row matches it.
                    SetDefaultVehicle(row);
                    panelPhysicalStructureShadow.Visible = false;
                }
            }
            else
            {
                SetDefaultVehicle(row);
                panelPhysicalStructureShadow.Visible = false;
            }

            // These fields are set after the criteria branch, so they always come from the vehicle
            // row whichever branch ran.
            labelDataRegNumber.Text = row["RegNumber"].ToString();
            labelDataManufacturer.Text = row["Manufacturer"].ToString();
            labelDataModel.Text = row["Model"].ToString();

            // A ModelYear in 1901 is treated as "no model year", so the label is left blank
            // instead of showing that year.
            if (Convert.ToDateTime(row["ModelYear"]).Year == 1901)
            {
                labelModelYear.Text = "";
            }
            else
            {
                // For example, a ModelYear of 2005-03-01 shows as "2005"; only the year part is
                // ever displayed.
                labelModelYear.Text = Convert.ToDateTime(row["ModelYear"]).Year.ToString();
            }
        }

        /// <summary>
        /// Fills the configuration-dependent labels from the vehicle row itself and hides the
        /// configuration panel. It is used whenever no usable criteria row applies.
        /// </summary>
        private void SetDefaultVehicle(DataRowView row)
        {
            labelDataVehicleCriteria.Text = "";
            // Hiding the panel also hides the axle lists, which keep their items until the next
            // configuration is loaded.
            panelPhysicalStructure.Visible = false;
            labelDataManufacturer.Text = "";
            labelDataModel.Text = "";
            labelDataManufacturer.Text = row["Manufacturer"].ToString();
            labelDataModel.Text = row["Model"].ToString();

            // This uses the same 1901 rule as UpdateView, so both paths show an unset model year
            // the same way.
            if (Convert.ToDateTime(row["ModelYear"]).Year == 1901)
            {
                labelModelYear.Text = "";
            }
            else
            {
                labelModelYear.Text = Convert.ToDateTime(row["ModelYear"]).Year.ToString();
            }

            // The steering side here comes from the vehicle row's own RightHandDrive column.
            if (Convert.ToBoolean(row["RightHandDrive"]))
            {
                labelDataRightHandDrive.Text = CALVENIA.HomeBase.Resources.Strings.Right;
            }
            else
            {
                labelDataRightHandDrive.Text = CALVENIA.HomeBase.Resources.Strings.Left;
            }
       
        }
        #endregion

        #region Base Override methods
        /// <summary>
        /// Load data for the view
        /// </summary>
        public override void LoadData()
        {
            // Loading is the same full refresh that the order subject's events trigger.
            UpdateView();
        }

        /// <summary>
        /// Save data to the underlying data structure
        /// </summary>
        public override void SaveData()
        {
        }

        /// <summary>
        /// Cancel editing the current view(Called from delegate)
        /// </summary>
        public override void CancelCurrentEdit()
        {
        }

        /// <summary>
        /// End current edit, pushing changes into the undelying data system(Called from delegate)
        /// </summary>
        public override void EndCurrentEdit()
        {
        }
        #endregion

        #region EventHandlers
        private void ViewVehicle_Load(object sender, EventArgs e)
        {
            // Subscribing in Load rather than in the constructor means _orderSubject is only used
            // once the view is loaded. Any change of data or position in the order subject
            // refreshes the whole view.
            _orderSubject.OnVehiclesDataChanged += new OrderSubject.VehiclesDataChangedEventHandler(_orderSubject_OnVehiclesDataChanged);
            _orderSubject.OnVehiclesPositionChanged += new OrderSubject.VehiclesPositionChangedEventHandler(_orderSubject_OnVehiclesPositionChanged);

            // The command bindings are stored so that Dispose can disconnect each of them.
            _buttonCommanderNew = ButtonCommander.Connect(this.buttonEdit, _orderSubject.CmdMgr.CommandVehicleEdit);
            _buttonCommanderEdit = ButtonCommander.Connect(this.buttonNew, _orderSubject.CmdMgr.CommandVehicleNew);
            _buttonCommanderDelete = ButtonCommander.Connect(this.buttonDelete, _orderSubject.CmdMgr.CommandVehicleDelete);
        }

        /// <summary>
        /// Data and position changes are handled the same way; each rebuilds every label and, for a
        /// configured vehicle, reads the XML file again.
        /// </summary>
        private void _orderSubject_OnVehiclesDataChanged(object sender, EventArgs e)
        {
            UpdateView();
        }

        private void _orderSubject_OnVehiclesPositionChanged(object sender, EventArgs e)
        {
            UpdateView();
        }
        #endregion

        #region Companders
        /// <summary>
        /// Set in ViewVehicle_Load and disconnected in Dispose.
        /// </summary>
        private ButtonCommander _buttonCommanderNew;
        private ButtonCommander _buttonCommanderEdit;
        private ButtonCommander _buttonCommanderDelete;
        #endregion
    }
}
