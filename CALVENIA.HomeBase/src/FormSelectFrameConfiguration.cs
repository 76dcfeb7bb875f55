/*
 * Lets the user pick a stored frame layout for the current order's vehicle, preview it with its
 * axles, and write the choice back into the order data and into the layout's XML file. Setting
 * OrderSubject starts the work: the XML files in the FrameConfigurations folder are read into
 * frameConfigurations, the list view is filled from them in the same order, and the vehicle
 * criteria and an expected frame length are loaded. Selecting a list item stores the choice on the
 * order subject and redraws the preview, taking its axles from the order's Frames, Axles and
 * Wheels records, from the order's axle criteria, or from the file. OK validates the choice, may
 * offer to build a new layout when lengths differ, and then Save copies lengths, frame members and
 * axle distances into the order and reserializes the file. The fields selectedIndex, frameConfig,
 * frameLength and axleConfigurationChanged carry state from selection to Save.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Xml.Serialization;

using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Utils;
using CALVENIA.HomeBase.cs;
using CALVENIA.WPFUtilities;

using CALVENIA.HomeBase.Controls;
using CALVENIA.Utilities;

namespace CALVENIA.HomeBase
{
    /// <summary>
    /// A form derived from FormBase that also implements IObserver; all loading begins in the
    /// OrderSubject setter, so nothing is shown until that property is set.
    /// </summary>
    public class FormSelectFrameConfiguration : FormBase, IObserver
    {
        /// <summary>
        /// Shown when OK is pressed without a chosen layout; buttonOK_Click joins it with
        /// configValuesLaserAM into errorString.
        /// </summary>
        private string warningMissingConfiguraiton = "You must choose a frame configuration";
        private string configValuesLaserAM = "Do you want to create a new configuration with the values from Laser AM?";
        /// <summary>
        /// IsFormValid joins this with configValuesLaserAM when the expected frame length differs
        /// from the chosen layout's FrameLength.
        /// </summary>
        private string differentFrameLengths = "The frame length is not the same as in the length in the choosen configuration.";
        /// <summary>
        /// Shown by CreateNewFrameConfiguration when the creation host reports no usable frame
        /// info, after which that method returns false.
        /// </summary>
        private string noLaserAMInfoFound = "Could not build a complete configuration from Laser AM.";
        /// <summary>
        /// Composed just before each CreateNewFrameConfiguration call; that method shows whatever
        /// text it holds at that moment.
        /// </summary>
        private string errorString = string.Empty;

        /// <summary>
        /// Index of the chosen list item, with -1 meaning nothing chosen yet. The same index
        /// addresses frameConfigurations, because the list view is filled from that list in order.
        /// </summary>
        private int selectedIndex = -1;

        /// <summary>
        /// Paths from the last ReadXML; entry i is the file that produced frameConfigurations[i],
        /// which lets FillListView name each item after its file.
        /// </summary>
        private string[] frameConfigurationFiles;
        /// <summary>
        /// Set by DisplayConfiguration when the order's axle criteria differ from the layout file
        /// in count, or for tractors in axle type; Save then rebuilds the file's axles from the
        /// preview.
        /// </summary>
        private bool axleConfigurationChanged;
        /// <summary>
        /// Set once the user agrees to build a new layout; from then on Save finds selectedIndex
        /// again by the name stored on the order subject.
        /// </summary>
        private bool valuesFromLaserAM;
        /// <summary>
        /// Expected frame length of the order's vehicle; 0 or less means unknown, and IsFormValid
        /// then skips the length comparison. FindLaserAMValues overwrites it each time a layout is
        /// displayed.
        /// </summary>
        private double frameLength = 0;

        /// <summary>
        /// Criteria of the vehicle on the order's first detail row; DisplayConfiguration reads it
        /// and Save changes and updates it.
        /// </summary>
        private VehicleCriteria currentVehicleCriteria;
        /// <summary>
        /// One entry per XML file, in the order of frameConfigurationFiles.
        /// </summary>
        private List<FrameConfiguration> frameConfigurations = new List<FrameConfiguration>();
        private FrameCriteria[] frameCriterias;
        private AxleCriteria[] axleCriterias;

        /// <summary>
        /// Layout last read from the selected item's file; DisplayConfiguration may strip its axles
        /// and Save serializes it back to that same file. When the file is missing it keeps the
        /// layout read before.
        /// </summary>
        private FrameConfiguration frameConfig = new FrameConfiguration();

        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.ListView listViewFrameConfigurations;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Integration.ElementHost elementHost1;
        private CALVENIA.HomeBase.Controls.FrameConfigurationOverview frameConfigurationOverview1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Panel panelBottom;

        /// <summary>
        /// Builds the controls only; no data is loaded until OrderSubject is set.
        /// </summary>
        public FormSelectFrameConfiguration()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Detach from the order subject, so the closed form is not kept and called.
            if (disposing && this._orderSubject != null)
                this._orderSubject.OnFrameConfigurationDataChanged -= new EventHandler(_orderSubject_OnFrameConfigurationDataChanged);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a bottom panel with New, OK and Cancel, a center panel with the layout list on
        /// the left and the hosted WPF FrameConfigurationOverview preview on the right, the
        /// styling, an error provider, and the handlers for OK, Cancel, list selection and Load.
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectFrameConfiguration));
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow7 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.panelBottom = new System.Windows.Forms.Panel();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listViewFrameConfigurations = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.frameConfigurationOverview1 = new CALVENIA.HomeBase.Controls.FrameConfigurationOverview();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.panelCenter.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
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
            titleStyle1.FillStyle = (PureComponents.EntrySet.FillStyle)1;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = (PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment)0;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            titleStrip1.FillStyle = (PureComponents.EntrySet.FillStyle)1;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.Transparent;
            this.panelBottom.Controls.Add(this.buttonNew);
            this.panelBottom.Controls.Add(this.buttonOK);
            this.panelBottom.Controls.Add(this.buttonCancel);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 523);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(992, 53);
            this.visualExtender1.SetStyleSource(this.panelBottom, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.panelBottom.TabIndex = 0;
            // 
            // buttonNew
            // 
            this.buttonNew.BackColor = System.Drawing.Color.White;
            this.buttonNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNew.Location = new System.Drawing.Point(8, 17);
            this.buttonNew.Name = "buttonNew";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonNew, shadow2);
            this.buttonNew.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonNew, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.buttonNew.TabIndex = 2;
            this.buttonNew.Text = "New";
            this.buttonNew.UseVisualStyleBackColor = false;
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.Location = new System.Drawing.Point(759, 17);
            this.buttonOK.Name = "buttonOK";
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOK, shadow3);
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonOK, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.Location = new System.Drawing.Point(864, 17);
            this.buttonCancel.Name = "buttonCancel";
            shadow4.Visible = true;
            this.visualExtender1.SetShadow(this.buttonCancel, shadow4);
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonCancel, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // panelCenter
            // 
            this.panelCenter.BackColor = System.Drawing.Color.Transparent;
            this.panelCenter.Controls.Add(this.panel1);
            this.panelCenter.Controls.Add(this.panel2);
            this.panelCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenter.Location = new System.Drawing.Point(0, 50);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(992, 473);
            this.visualExtender1.SetStyleSource(this.panelCenter, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.panelCenter.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.listViewFrameConfigurations);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8);
            this.panel1.Size = new System.Drawing.Size(463, 473);
            this.visualExtender1.SetStyleSource(this.panel1, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.panel1.TabIndex = 2;
            // 
            // listViewFrameConfigurations
            // 
            this.listViewFrameConfigurations.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewFrameConfigurations.HideSelection = false;
            this.listViewFrameConfigurations.LargeImageList = this.imageList1;
            this.listViewFrameConfigurations.Location = new System.Drawing.Point(8, 8);
            this.listViewFrameConfigurations.Name = "listViewFrameConfigurations";
            shadow5.Visible = true;
            this.visualExtender1.SetShadow(this.listViewFrameConfigurations, shadow5);
            this.listViewFrameConfigurations.Size = new System.Drawing.Size(447, 457);
            this.listViewFrameConfigurations.SmallImageList = this.imageList1;
            this.visualExtender1.SetStyleSource(this.listViewFrameConfigurations, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.listViewFrameConfigurations.TabIndex = 0;
            this.listViewFrameConfigurations.UseCompatibleStateImageBehavior = false;
            this.listViewFrameConfigurations.SelectedIndexChanged += new System.EventHandler(this.listViewFrameConfigurations_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "combined48x48.png");
            this.imageList1.Images.SetKeyName(1, "straight48x48.png");
            this.imageList1.Images.SetKeyName(2, "yshaped48x48.png");
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.elementHost1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(469, 0);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 8, 8, 8);
            this.panel2.Size = new System.Drawing.Size(523, 473);
            this.visualExtender1.SetStyleSource(this.panel2, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.panel2.TabIndex = 1;
            // 
            // elementHost1
            // 
            this.elementHost1.BackColor = System.Drawing.Color.White;
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(0, 8);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Padding = new System.Windows.Forms.Padding(20);
            shadow6.Visible = true;
            this.visualExtender1.SetShadow(this.elementHost1, shadow6);
            this.elementHost1.Size = new System.Drawing.Size(515, 457);
            this.visualExtender1.SetStyleSource(this.elementHost1, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)2);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.frameConfigurationOverview1;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
            // 
            // FormSelectFrameConfiguration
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
            caption1.VisibleCaption = false;
            caption1.VisibleShape = false;
            this.visualExtender1.SetCaption(this, caption1);
            this.ClientSize = new System.Drawing.Size(992, 576);
            this.ControlBox = false;
            this.Controls.Add(this.panelCenter);
            this.Controls.Add(this.panelBottom);
            this.HelpButton = false;
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink1);
            this.Name = "FormSelectFrameConfiguration";
            this.Padding = new System.Windows.Forms.Padding(0, 50, 0, 0);
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign1);
            shadow7.Visible = false;
            this.visualExtender1.SetShadow(this, shadow7);
            this.visualExtender1.SetStyleSource(this, (PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)1);
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            titleStyle2.FillStyle = (PureComponents.EntrySet.FillStyle)1;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle2.TitleColor = System.Drawing.Color.White;
            titleStrip2.Alignment = (PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment)3;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            titleStrip2.FillStyle = (PureComponents.EntrySet.FillStyle)4;
            titleStrip2.Size = 2;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Frame configuration";
            title1.TitleText = "New Order";
            title1.VisibleSubtitle = true;
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title1);
            this.Load += new System.EventHandler(this.FormSelectFrameConfiguration_Load);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelCenter.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }

        #region Properties
        /// <summary>
        /// Setting the subject is what loads the form, so callers must set it before showing the
        /// dialog.
        /// </summary>
        public override IOrderSubject OrderSubject
        {
            set
            {
                // The base setter runs first because every step below reads _orderSubject.
                base.OrderSubject = value;
                
                // Files are read before the list is filled, since FillListView indexes both
                // frameConfigurations and frameConfigurationFiles.
                ReadXML();
                FillListView();

                // Runs after the list is filled, because it selects an item in it.
                LoadVehicleCriteria();

                // The New button is bound to the subject's new-frame-configuration command instead
                // of a click handler in this form.
                ButtonCommander.Connect(this.buttonNew, this._orderSubject.CmdMgr.CommandFrameConfigurationNew);

                // After each data change the files and the list are read again, so new or edited
                // layouts appear.
                this._orderSubject.OnFrameConfigurationDataChanged += new EventHandler(_orderSubject_OnFrameConfigurationDataChanged);
            }
        }
        #endregion

        #region Event Methods
        private void FormSelectFrameConfiguration_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Rebuilds from disk; the list is cleared, and FillListView reselects the item whose text
        /// equals the stored name.
        /// </summary>
        private void _orderSubject_OnFrameConfigurationDataChanged(object sender, EventArgs e)
        {
            ReadXML();
            FillListView();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Loads the vehicle criteria for the order, sets the frame length
        /// and selects the frame configuration if one is already selected
        /// </summary>
        private void LoadVehicleCriteria()
        {
            // Only the first detail row of the current order is used; with no rows the criteria
            // and frame length stay as they were.
            var vehicleDetails = _orderSubject.OrderDetails.FindByOrder(_orderSubject.CurrentOrderId);
            if (vehicleDetails.Length > 0)
            {
                // The vehicle criteria's own Length is the first choice for frameLength.
                currentVehicleCriteria = _orderSubject.VehiclesCriteria.Find(vehicleDetails[0].VehicleCriteriaId);

                // find the frame length in the vehicle criteria and if its 0 look
                // for it in the other data pulled from laseram
                frameLength = currentVehicleCriteria.Length;
                // A positive stored length is kept; only 0 or less triggers one of the fallbacks
                // below.
                if (frameLength <= 0)
                {
                    if (currentVehicleCriteria.VehicleType == (int)VehicleTypes.Truck_Tractor)
                    {
                        // With at least two frames the length is the sum of the first two
                        // ScaleDist values, e.g. 180 + 60 gives 240; with fewer frames it stays at
                        // the stored value.
                        Frame[] frames = _orderSubject.Frames.FindFrames(vehicleDetails[0].OrderDetailId, 1);
                        if (frames.Count() > 1)
                        {
                            // i think we want the frame plus overhang for the wheelbase
                            frameLength = frames[0].ScaleDist + frames[1].ScaleDist;
                        }
                    }
                    else
                    {
                        double frameDistance = 0;
                        // Each frame criteria Comment that parses as a double overwrites
                        // frameLength, so the last parseable one wins: comments "front" and "310"
                        // give 310, and comments that do not parse change nothing.
                        foreach (var frameCrit in _orderSubject.FramesCriteria.FindByVehicle(currentVehicleCriteria.VehicleCriteriaId))
                        {
                            if (double.TryParse(frameCrit.Comment, out frameDistance))
                            {
                                frameLength = frameDistance;
                            }
                        }
                    }
                }
            }

            // if it has already been selected the highlight it
            if (!string.IsNullOrEmpty(_orderSubject.SelectedFrameConfigurationName))
            {
                // Every item whose text equals the stored name is selected, and the
                // SelectedIndexChanged handler then records and draws it.
                foreach (ListViewItem item in this.listViewFrameConfigurations.Items)
                {
                    if (item.Text.Equals(_orderSubject.SelectedFrameConfigurationName))
                    {
                        item.Selected = true;
                        this.listViewFrameConfigurations.Select();
                    }
                }
            }
            else if (this.listViewFrameConfigurations.Items.Count > 0)
            {
                // Without a stored name the first item is chosen, so the preview is filled
                // whenever any layout exists.
                this.listViewFrameConfigurations.Items[0].Selected = true;
                this.listViewFrameConfigurations.Select();
            }
        }
        /// <summary>
        /// Read all the xml data files for the frame configurations and save it in a 
        /// List variable
        /// </summary>
        private void ReadXML()
        {
            // The path is relative, so the folder is resolved against the process's current
            // directory; a missing folder is created and yields an empty file list.
            if (Directory.Exists("FrameConfigurations"))
            {
                frameConfigurationFiles = Directory.GetFiles("FrameConfigurations", "*.xml");
            }
            else
            {
                Directory.CreateDirectory("FrameConfigurations");
                frameConfigurationFiles = Directory.GetFiles("FrameConfigurations", "*.xml");
            }

            // Cleared first so that repeated calls from the change handler do not duplicate
            // entries.
            frameConfigurations.Clear();
            foreach (string file in frameConfigurationFiles)
            {
                // Each file is deserialized as one FrameConfiguration; a file that fails to
                // deserialize throws out of this method, leaving only the files read before it in
                // the list.
                XmlSerializer serializer = new XmlSerializer(typeof(FrameConfiguration));
                using (var reader = new StreamReader(file))
                {
                    frameConfigurations.Add((FrameConfiguration)serializer.Deserialize(reader));
                }
            }
        }
        /// <summary>
        /// Fills the list view with images, names and font
        /// </summary>
        private void FillListView()
        {
            // Declared outside the loop, so an item whose FrameType matches none of the three
            // cases gets the previous item's image index, or 0 for the first item.
            int imageIndex = 0;
            this.listViewFrameConfigurations.Items.Clear();

            for (int i = 0; i < frameConfigurations.Count(); i++)
            {
                // The indexes follow the image keys set in InitializeComponent: 0 is combined, 1
                // straight, 2 yshaped.
                switch (frameConfigurations.ElementAt(i).FrameType)
                {
                    case FrameType.Conventional:
                        imageIndex = 2;
                        break;
                    case FrameType.Straight:
                        imageIndex = 1;
                        break;
                    case FrameType.Combination:
                        imageIndex = 0;
                        break;
                }

                // Item text comes from the file name, not from the file's contents; it is what
                // SelectedFrameConfigurationName is compared with and what later rebuilds the file
                // path.
                string name = ModifyFileName(frameConfigurationFiles[i]);
                ListViewItem lvItem = new ListViewItem(new string[] { name }, imageIndex, Color.Empty, Color.Empty,
                    new Font("Microsoft Sans Serif", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0))));

                this.listViewFrameConfigurations.Items.Add(lvItem);

                // check and see if it already is selected and ensure it is highlighted
                if (lvItem.Text == _orderSubject.SelectedFrameConfigurationName)
                {
                    this.listViewFrameConfigurations.Select();
                    lvItem.Selected = true;
                }
            }
        }
        /// <summary>
        /// Takes the file names of the xml files and removes the path to the file and the extension.
        /// Returns the new formatted name
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string ModifyFileName(string fileName)
        {
            string name = string.Empty;

            // Everything up to the first backslash is dropped and then everything from the last
            // dot: "FrameConfigurations\\Trailer 40.xml" becomes "Trailer 40.xml" and then
            // "Trailer 40". ReadXML only lists *.xml files, so a dot is present.
            name = fileName.Substring(fileName.IndexOf('\\') + 1);
            name = name.Substring(0, name.LastIndexOf('.'));

            return name;
        }
        /// <summary>
        /// Saves the data for vehicle criteria, frame criteria, axle criteria and the xml data
        /// </summary>
        private void Save()
        {
            // After a new layout is built the list may have been rebuilt, so the index is found
            // again by the stored name; if no item matches, selectedIndex keeps its old value.
            if (valuesFromLaserAM)
            {
                for (int i = 0; i < this.listViewFrameConfigurations.Items.Count; i++)
                {
                    if (_orderSubject.SelectedFrameConfigurationName == this.listViewFrameConfigurations.Items[i].Text)
                    {
                        this.selectedIndex = i;
                    }
                }
            }

            // set the vehicle criterias appropriately
            currentVehicleCriteria.Length = this.frameConfigurations.ElementAt(selectedIndex).FrameLength;
            currentVehicleCriteria.CabTowerLength = this.frameConfigurations.ElementAt(selectedIndex).CabTowerLength;
            currentVehicleCriteria.ThroatLength = this.frameConfigurations.ElementAt(selectedIndex).ThroatLength;
            currentVehicleCriteria.FrameType = this.frameConfigurations.ElementAt(selectedIndex).FrameType;
            // The frame members saved before for this vehicle are removed, and the update below
            // writes their removal, so the members added next replace them.
            foreach (DataRow oldFrameMember in _orderSubject.dsOrders.FrameMembers.Select("VehicleCriteriaId = " + currentVehicleCriteria.VehicleCriteriaId))
                oldFrameMember.Delete();
            _orderSubject.VehiclesCriteria.Update(currentVehicleCriteria);

            // Read after the update; both the axle loop and the XML rebuild below use this array.
            frameCriterias = _orderSubject.FramesCriteria.FindByVehicle(currentVehicleCriteria.VehicleCriteriaId);

            // save the frame members
            foreach (var vehicleFrameComponentHelper in this.frameConfigurations.ElementAt(selectedIndex).FrameComponents)
            {
                // Frame members come from the components in the chosen file, while the axle
                // distances below come from the preview, which the user may have edited.
                if (!vehicleFrameComponentHelper.IsAxle)
                {
                    // Every non-axle component of the chosen layout is added as a frame member.
                    _orderSubject.FrameMembers.Add(currentVehicleCriteria.VehicleCriteriaId, vehicleFrameComponentHelper.Distance);
                }
            }

            // save the axle criteria
            foreach (FrameCriteria frameCriteria in frameCriterias)
            {
                // axleCriterias is a field reused for each frame criteria in turn.
                axleCriterias = _orderSubject.AxlesCriteria.FindByFrame(frameCriteria.FrameCriteriaId);
                foreach (var vehicleFrameComponent in this.frameConfigurationOverview1.VehicleFrameComponents)
                {
                    if (vehicleFrameComponent.IsAxle)
                    {
                        foreach (AxleCriteria axleCriteria in axleCriterias)
                        {
                            // An axle is written only when its number and frame number match a
                            // preview axle and the distance differs: criteria axle 2 on frame 1 at
                            // FrontDistance 120 against preview axle 2 on frame 1 at 135 becomes
                            // 135, while an equal distance causes no update.
                            if (axleCriteria.AxleNumber == vehicleFrameComponent.AxleCriteria.AxleNumber && frameCriteria.FrameNumber == vehicleFrameComponent.FrameNumber && axleCriteria.FrontDistance != vehicleFrameComponent.Distance)
                            {
                                axleCriteria.FrontDistance = vehicleFrameComponent.Distance;
                                _orderSubject.AxlesCriteria.Update(axleCriteria);
                            }
                        }
                    }
                }
                
            }

            // save the data to the xml file
            if (File.Exists("FrameConfigurations\\" + _orderSubject.SelectedFrameConfigurationName + ".xml"))
            {
                //save the properties from this form into the configuration and save it in the xml file for
                //the next time it needs to be loaded
                XmlSerializer serializer = new XmlSerializer(typeof(FrameConfiguration));

                // When the axle count or types differ from the order, the axles are removed from
                // frameConfig and rebuilt here from the preview, keeping only axles whose frame
                // belongs to this vehicle.
                if (axleConfigurationChanged)
                {
                    for (int i = frameConfig.FrameComponents.Count - 1; i >= 0; i--)
                    {
                        if (frameConfig.FrameComponents[i].IsAxle)
                            frameConfig.FrameComponents.RemoveAt(i);
                    }
                    foreach (var vehicleFrameComponent in this.frameConfigurationOverview1.VehicleFrameComponents)
                    {
                        if (vehicleFrameComponent.IsAxle)
                        {
                            foreach (var frameCriteria in frameCriterias)
                            {
                                // Preview axles whose AxleCriteria belongs to a frame outside this
                                // vehicle's frame criteria are left out of the file.
                                if (frameCriteria.FrameCriteriaId == vehicleFrameComponent.AxleCriteria.FrameCriteriaId)
                                {
                                    frameConfig.FrameComponents.Add(new VehicleFrameComponentHelper(
                                        (AxleTypes)vehicleFrameComponent.AxleCriteria.AxleType,
                                        vehicleFrameComponent.Distance,
                                        true,
                                        vehicleFrameComponent.AxleCriteria.Driven,
                                        vehicleFrameComponent.AxleCriteria.AxleNumber,
                                        vehicleFrameComponent.FrameNumber));
                                }
                            }
                            
                        }
                    }
                }
                // save the new distance data that was potentially changed on the form
                foreach (var vehicleFrameComponent in this.frameConfigurationOverview1.VehicleFrameComponents)
                {
                    if (vehicleFrameComponent.IsAxle)
                    {
                        foreach (var frameComp in this.frameConfig.FrameComponents)
                        {
                            // Matching uses axle number and frame number, so file axle 3 on frame
                            // 2 takes the distance of preview axle 3 on frame 2; file axles with
                            // no match keep their stored distance.
                            if (vehicleFrameComponent.AxleCriteria.AxleNumber == frameComp.AxleNumber && vehicleFrameComponent.FrameNumber == frameComp.FrameNumber)
                            {
                                frameComp.Distance = vehicleFrameComponent.Distance;
                            }
                        }
                    }
                }

                // save the xml data
                using (TextWriter writer = new StreamWriter("FrameConfigurations\\" + _orderSubject.SelectedFrameConfigurationName + ".xml"))
                {
                    // Overwrites the file named by SelectedFrameConfigurationName with
                    // frameConfig, the layout last read by DisplayConfiguration, now carrying the
                    // preview's axle distances; nothing is written when that file does not exist.
                    serializer.Serialize(writer, frameConfig);
                }
            }
        }
        /// <summary>
        /// Displays the selected frame configuration when selected
        /// </summary>
        /// <param name="selectedConfiguration"></param>
        private void DisplayConfiguration(int selectedConfiguration)
        {
            this.frameConfigurationOverview1.EnableToolTip = true;
            this.frameConfigurationOverview1.EnableAxles = true;
            this.frameConfigurationOverview1.HasAxles = true;

            int axleCount = 0;
            int axleCriteriaCount = 0;
            this.axleConfigurationChanged = false;

            // The file comes from the stored name, which the selection handler sets before calling
            // here, so those two steps must keep that order.
            if (File.Exists("FrameConfigurations\\" + _orderSubject.SelectedFrameConfigurationName + ".xml"))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(FrameConfiguration));
                using (var reader = new StreamReader("FrameConfigurations\\" + _orderSubject.SelectedFrameConfigurationName + ".xml"))
                {
                    frameConfig = (FrameConfiguration)serializer.Deserialize(reader);
                }
            }

            // The preview is sized to the element host and built from frameConfig; its axles are
            // added afterwards by one of the three branches below.
            this.frameConfigurationOverview1.Initialize(new System.Windows.Size(this.elementHost1.Width, this.elementHost1.Height), frameConfig, 5);
            this.frameConfigurationOverview1.HideDistanceLines();

            frameCriterias = _orderSubject.FramesCriteria.FindByVehicle(currentVehicleCriteria.VehicleCriteriaId);

            // Axles in the file are counted against axle criteria over all of the vehicle's
            // frames: a file with 3 axles and criteria for 2 axles on frame 1 plus 2 on frame 2 (4
            // in all) marks the axles as changed.
            foreach (var vehicleFrameComponent in this.frameConfig.FrameComponents)
            {
                if (vehicleFrameComponent.IsAxle)
                    axleCount++;
            }
            foreach (FrameCriteria frameCriteria in frameCriterias)
            {
                axleCriterias = _orderSubject.AxlesCriteria.FindByFrame(frameCriteria.FrameCriteriaId);
                foreach (AxleCriteria axleCriteria in axleCriterias)
                {
                    axleCriteriaCount++;
                }
            }
            if (axleCriteriaCount != axleCount)
            {
                axleConfigurationChanged = true;
            }

            // this is an edge case
            if (currentVehicleCriteria.VehicleType == (int)VehicleTypes.Truck_Tractor && axleCriteriaCount == axleCount)
            {
                // For tractors with equal counts, an axle whose number and frame number match but
                // whose type differs also marks the change.
                foreach (FrameCriteria frameCriteria in frameCriterias)
                {
                    axleCriterias = _orderSubject.AxlesCriteria.FindByFrame(frameCriteria.FrameCriteriaId);
                    foreach (var vehicleFrameComponent in this.frameConfig.FrameComponents)
                    {
                        // check to see if captured from laser am axleType is different from the xml configuration
                        // if it is then set the axleConfigurationChanged flag to signify to the user
                        // and tell them to click ok, so we can use it
                        if (vehicleFrameComponent.IsAxle)
                        {
                            foreach (AxleCriteria axleCriteria in axleCriterias)
                            {
                                if (axleCriteria.AxleNumber == vehicleFrameComponent.AxleNumber &&
                                    axleCriteria.AxleType != (int)vehicleFrameComponent.AxleType &&
                                    frameCriteria.FrameNumber == vehicleFrameComponent.FrameNumber)
                                {
                                    axleConfigurationChanged = true;
                                }
                            }
                        }
                    }
                }
            }

            // give them a fresh configuration object so we don't mess up the original, just in case they decide to cancel
            FrameConfiguration compareConfig = new FrameConfiguration();
            // Only these four values are copied; the component list is filled by
            // FindLaserAMValues, so frameConfig itself stays as read from the file.
            compareConfig.CabTowerLength = frameConfig.CabTowerLength;
            compareConfig.FrameLength = frameConfig.FrameLength;
            compareConfig.FrameType = frameConfig.FrameType;
            compareConfig.ThroatLength = frameConfig.ThroatLength;

            // try and find laser am info for axle configuration if its not found use the xml data configuration settings
            if (FindLaserAMValues(compareConfig))
            {
                // give them the laser am info first, if we found it
                foreach (var vehicleFrameComponent in compareConfig.FrameComponents)
                {
                    // When the order's frame records supplied any axle, the preview shows just
                    // those, and neither the file nor the criteria add axles.
                    if (vehicleFrameComponent.IsAxle)
                    {
                        this.frameConfigurationOverview1.AddAxle(vehicleFrameComponent.AxleType, vehicleFrameComponent.Distance,
                            vehicleFrameComponent.Driven, vehicleFrameComponent.AxleNumber, vehicleFrameComponent.FrameNumber);
                    }
                }
            }
            else
            {
                // axle configuration has changed so use the axle criteria of the order instead
                if (axleConfigurationChanged)
                {
                    // This strips the axles from frameConfig in memory only; the file changes only
                    // when Save writes it.
                    for (int i = frameConfig.FrameComponents.Count - 1; i >= 0; i--)
                    {
                        if (frameConfig.FrameComponents[i].IsAxle)
                            frameConfig.FrameComponents.RemoveAt(i);
                    }
                    foreach (FrameCriteria frameCriteria in frameCriterias)
                    {
                        axleCriterias = _orderSubject.AxlesCriteria.FindByFrame(frameCriteria.FrameCriteriaId);
                        foreach (AxleCriteria axleCriteria in axleCriterias)
                        {
                            // Each criteria axle is drawn tagged with the number of the frame it
                            // belongs to.
                            this.frameConfigurationOverview1.AddAxle(axleCriteria, frameCriteria.FrameNumber);
                        }
                    }
                }
                // axle configuration has not changed, so use the information from the xml data files
                else
                {
                    foreach (var vehicleFrameComponent in this.frameConfig.FrameComponents)
                    {
                        if (vehicleFrameComponent.IsAxle)
                        {
                            // The file's axles are drawn with their stored type, distance, driven
                            // flag, axle number and frame number.
                            this.frameConfigurationOverview1.AddAxle(vehicleFrameComponent.AxleType, vehicleFrameComponent.Distance,
                                vehicleFrameComponent.Driven, vehicleFrameComponent.AxleNumber, vehicleFrameComponent.FrameNumber);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds any information in laser am that we can use to see if the axles are different from what is in the xml
        /// data, if so then get the info we need
        /// </summary>
        /// <returns></returns>
        private bool FindLaserAMValues(FrameConfiguration frameConfiguration)
        {
            // Returns true when at least one axle component was added to the given configuration,
            // and the caller then draws only those axles.
            bool found = false;

            if (_orderSubject != null)
            {
                Order order = _orderSubject.Orders.Find(_orderSubject.CurrentOrderId);

                if (order != null)
                {
                    var vehicleDetails = _orderSubject.OrderDetails.FindByOrder(order.OrderId);
                    // Uses the order's first detail row and resets frameLength to the stored
                    // vehicle length, which IsFormValid compares later.
                    VehicleCriteria vehicleCriteria = _orderSubject.VehiclesCriteria.Find(vehicleDetails[0].VehicleCriteriaId);
                    FrameCriteria[] frameCriteria = _orderSubject.FramesCriteria.FindByVehicle(vehicleCriteria.VehicleCriteriaId);
                    this.frameLength = vehicleCriteria.Length;

                    double frontDistance = 0;
                    Frame[] frames = _orderSubject.Frames.FindFrames(vehicleDetails[0].OrderDetailId, 1);
                    if (frames != null && frames.Count() > 0)
                    {
                        if (vehicleCriteria.VehicleType != (int)VehicleTypes.Truck_Tractor)
                        {
                            // For non-tractors, axles are read only from the first frame and are
                            // all tagged as frame 1.
                            Axle[] axles = _orderSubject.Axles.FindAxles(frames[0].FrameId);
                            AxleCriteria[] axleCriterias = new AxleCriteria[0];
                            if (frameCriteria.Count() > 0)
                            {
                                axleCriterias = _orderSubject.AxlesCriteria.FindByFrame(frameCriteria[0].FrameCriteriaId);
                            }

                            // With equal counts every axle record is added with its wheel's front
                            // distance clamped at 0, e.g. -12 becomes 0 and 85 stays 85; type and
                            // driven flag come from the axle record.
                            if (axles.Count() == axleCriterias.Count())
                            {
                                foreach (var axle in axles)
                                {
                                    frontDistance = _orderSubject.Wheels.FindWheelByAxleAndSide(axle.AxleId, false).FrontDistance;
                                    if (frontDistance < 0)
                                    {
                                        frontDistance = 0;
                                    }
                                    frameConfiguration.FrameComponents.Add(
                                        new VehicleFrameComponentHelper(
                                            (AxleTypes)axle.AxleType, frontDistance, true, 
                                            axle.Driven, axle.AxleNumber, 1));
                                    found = true;
                                }
                            }
                            // loop through the new axle config and add in the pieces of information we found
                            // from laseram, otherwise we just use a distance of 0
                            else
                            {
                                // With differing counts the criteria decide which axles exist.
                                // Criteria for axles 1, 2 and 3 with records for axles 1 and 2 at
                                // front distances 40 and 0 give axle 1 at 40 from its record, then
                                // axles 2 and 3 at 0 with type and driven flag from their
                                // criteria.
                                List<int> axlesAdded = new List<int>();
                                foreach (AxleCriteria axlecrit in axleCriterias)
                                {
                                    foreach (Axle axle in axles)
                                    {
                                        if (axlecrit.AxleNumber == axle.AxleNumber)
                                        {
                                            Wheel wheel = _orderSubject.Wheels.FindWheelByAxleAndSide(axle.AxleId, false);
                                            // only pull the information if the front distance is greater than 0
                                            if (wheel.FrontDistance > 0)
                                            {
                                                frameConfiguration.FrameComponents.Add(new VehicleFrameComponentHelper(
                                                    (AxleTypes)axle.AxleType, wheel.FrontDistance, true,
                                                    axle.Driven, axle.AxleNumber, 1));

                                                axlesAdded.Add(axle.AxleNumber);
                                                found = true;
                                            }
                                        }
                                    }
                                }
                                // we loop through the axle criteria twice, the first time we check to see
                                // if we have captured the front distance info and if we did, we add it. the second
                                // time we check to see what got added, and any axles not in that list, we add
                                // with a distance of 0
                                foreach (var axle in axleCriterias)
                                {
                                    if (axlesAdded.Contains(axle.AxleNumber) == false)
                                    {
                                        frameConfiguration.FrameComponents.Add(
                                            new VehicleFrameComponentHelper(
                                                (AxleTypes)axle.AxleType, 0, true, axle.Driven, axle.AxleNumber, 1));
                                        found = true;
                                    }
                                }
                            }

                            // The length falls back to the first frame's ScaleDist only when the
                            // stored length is 0.
                            if (this.frameLength == 0)
                            {
                                this.frameLength = frames[0].ScaleDist;
                            }
                        }
                        // this is another edge case, must pull the axle data a little different
                        else
                        {
                            // For tractors, axles of every frame are added with their own frame
                            // number, and frame 2 axles are shifted by frame 1's ScaleDist: frame
                            // 1 at 200 and a frame 2 wheel at 30 give 230, while frame 1 axles
                            // keep their wheel distance. Other frame numbers get no shift, and
                            // with no frame 1 the shift is 0.
                            double frontFrameDist = 0;
                            foreach (var frame in frames)
                            {
                                if (frame.FrameNumber == 1)
                                {
                                    frontFrameDist = frame.ScaleDist;
                                }
                                // For tractors with no stored length, the length is the sum of
                                // every frame's ScaleDist.
                                if (vehicleCriteria.Length == 0)
                                    frameLength += frame.ScaleDist;
                            }

                            foreach (var frame in frames)
                            {
                                foreach (var axle in _orderSubject.Axles.FindAxles(frame.FrameId))
                                {
                                    Wheel wheel = _orderSubject.Wheels.FindWheelByAxleAndSide(axle.AxleId, false);
                                    // add on the front frame distance if its the second frame, otherwise dont
                                    if (frame.FrameNumber == 2)
                                    {
                                        frontDistance = frontFrameDist + wheel.FrontDistance;
                                    }
                                    else
                                    {
                                        frontDistance = wheel.FrontDistance;
                                    }
                                    frameConfiguration.FrameComponents.Add(
                                            new VehicleFrameComponentHelper(
                                                (AxleTypes)axle.AxleType, frontDistance, true, 
                                                axle.Driven, axle.AxleNumber, frame.FrameNumber));
                                    found = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // No frame records means false; with frames but no axle added, found also
                        // stays false.
                        found = false;
                    }
                }
            }
            return found;
        }

        /// <summary>
        /// Procedure called when they select ok and making sure
        /// that everything we need is selected
        /// </summary>
        /// <returns></returns>
        private bool IsFormValid()
        {
            // Each failing check sets isValid to false, but the length check assigns the dialog's
            // answer directly, so whenever that check runs its answer decides the result.
            bool isValid = true;
            this.errorProvider1.Clear();

            // An empty selection puts the error icon beside the list.
            if (this.listViewFrameConfigurations.SelectedItems.Count == 0)
            {
                this.errorProvider1.SetError(this.listViewFrameConfigurations, warningMissingConfiguraiton);
                this.errorProvider1.SetIconAlignment(this.listViewFrameConfigurations, ErrorIconAlignment.MiddleRight);
                this.errorProvider1.SetIconPadding(this.listViewFrameConfigurations, 3);
                isValid = false;
            }

            if (selectedIndex < 0)
            {
                isValid = false;
            }

            // Example: frameLength 300 against a chosen layout with FrameLength 280 asks whether
            // to build a new layout; an unknown length of 0 or no selection skips the question.
            if (frameLength > 0 && selectedIndex >= 0 && frameLength != this.frameConfigurations.ElementAt(selectedIndex).FrameLength)
            {
                errorString = differentFrameLengths + "\n" + configValuesLaserAM;
                isValid = CreateNewFrameConfiguration();
            }

            return isValid;
        }

        /// <summary>
        /// Load procedure that creates a new frame configuration from the laser am data
        /// </summary>
        /// <returns></returns>
        private bool CreateNewFrameConfiguration()
        {
            bool isValid = true;

            // The prompt offers Yes and No, and only a DialogResult of OK counts as agreement; any
            // other result returns false.
            using (FormNagScreenPlugins nag = new FormNagScreenPlugins() { SetButtons = MessageBoxButtons.YesNo, SetMessage = errorString })
            {
                nag.ShowDialog(this);
                if (nag.DialogResult == DialogResult.OK)
                {
                    // Set before the creation host is built and kept even if creation fails, so
                    // Save will look up selectedIndex by name from here on.
                    valuesFromLaserAM = true;
                    CreateFrameConfigurationHost createHost = new CreateFrameConfigurationHost(false, valuesFromLaserAM);

                    // Setting OrderSubject prepares the host, after which
                    // FoundValidLaserAMFrameInfo tells whether it has enough data to be shown.
                    createHost.OrderSubject = _orderSubject;
                    if (createHost.FoundValidLaserAMFrameInfo)
                    {
                        createHost.ShowDialog(this);
                    }
                    else
                    {
                        using (FormNagScreenPlugins nagError = new FormNagScreenPlugins() { SetButtons = MessageBoxButtons.OK, SetMessage = noLaserAMInfoFound })
                        {
                            nagError.ShowDialog(this);
                            isValid = false;
                        }
                    }


                    // Only a host result of Cancel fails here; the branch without frame info has
                    // already set false.
                    if (createHost.DialogResult == DialogResult.Cancel)
                    {
                        isValid = false;
                    }
                }
                else
                {
                    isValid = false;
                }
            }
            return isValid;
        }

        private void listViewFrameConfigurations_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewFrameConfigurations.SelectedItems.Count > 0)
            {
                // The index is stored on the subject together with the item text, and the text is
                // what DisplayConfiguration uses to find the file, so both are set before it runs.
                // Clearing the selection leaves the previous choice in place.
                selectedIndex = listViewFrameConfigurations.Items.IndexOf(listViewFrameConfigurations.SelectedItems[0]);
                this._orderSubject.SelectedFrameConfigurationIndex = selectedIndex;
                _orderSubject.SelectedFrameConfigurationName = listViewFrameConfigurations.Items[selectedIndex].Text;

                DisplayConfiguration(selectedIndex);
            }
        }
        #endregion

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Cancel writes nothing, so the order data and the layout files stay as they were.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With nothing chosen, the user is offered a new layout before any validation.
            if (selectedIndex == -1)
            {
                errorString = warningMissingConfiguraiton + "\n" + configValuesLaserAM;

                if (CreateNewFrameConfiguration())
                {
                    // If an item is selected afterwards it is recorded and drawn, and the handler
                    // returns without closing so the user can review it and press OK again;
                    // otherwise the validation below runs and fails.
                    if (listViewFrameConfigurations.SelectedItems.Count > 0)
                    {
                        selectedIndex = listViewFrameConfigurations.Items.IndexOf(listViewFrameConfigurations.SelectedItems[0]);
                        this._orderSubject.SelectedFrameConfigurationIndex = selectedIndex;
                        _orderSubject.SelectedFrameConfigurationName = listViewFrameConfigurations.Items[selectedIndex].Text;
                    
                        DisplayConfiguration(selectedIndex);
                        return;
                    }
                }
            }

            if (IsFormValid())
            {
                // On a form shown with ShowDialog, setting DialogResult closes it only after this
                // handler returns, so Save still runs with the form open.
                this.DialogResult = DialogResult.OK;
                Save();
            }
        }
    }
}
