/*
 * Shows the saved region choice and report footer from the configuration service, lets the user
 * change them, and writes them back. The Load event calls LoadData. Each region radio button's
 * CheckedChanged handler replaces the footer text, and each footer change runs IsFormValid to
 * refresh the error icons. OK validates, then calls SaveData and closes; Cancel sets
 * DialogResult.Cancel and never calls SaveData. LanguageChanged replaces the designer captions
 * with localized strings but leaves the footer text alone.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

#endregion

namespace CALVENIA.HomeBase
{
    /// <summary>
    /// Form allows the user to view/change their default settings
    /// </summary>
    public class FormDefaultSettings : FormBase
    {
        #region Variables
        /// <summary>
        /// The extender draws the title, captions and styles. FormDefaultSettings_LanguageChanged
        /// reads the title and the footer caption back through GetTitle and GetCaption, so
        /// InitializeComponent must register them first.
        /// </summary>
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private GroupBox groupBoxVehicleConfiguration;
        private TextBox textBoxReportFooter;
        private Panel panel1;
        private Button buttonOK;
        private Button buttonCancel;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The error icons appear next to the region group box and the footer text box, and
        /// IsFormValid sets or clears both.
        /// </summary>
        private ErrorProvider errorProvider1;
        private RadioButton radioButtonUSA;
        private RadioButton radioButtonEuropa;
        /// <summary>
        /// Holds the HomeBaseConfiguration whose Regions and ReportFooter are read by LoadData and
        /// written by SaveData.
        /// </summary>
        private IConfigurationService _iconfigurationService;
        #endregion
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public FormDefaultSettings()
        {
            // This must run first because it creates the controls and wires every event handler
            // that LoadData and IsFormValid rely on.
            InitializeComponent();
            // The service is looked up once here. LoadData and SaveData use it without a null
            // check.
            _iconfigurationService =
                (IConfigurationService)ServiceManager.Services.Service<IConfigurationService>();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The container owns visualExtender1 and errorProvider1, because both were created
            // with this.components.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Form with owner
        /// </summary>
        /// <param name="owner">Owner form</param>
        public FormDefaultSettings(Form owner) : this()
        {
            // Chaining to this() means the controls and the service exist before the owner is set.
            Owner = owner;
        }
        #endregion

        #region Methodss
        /// <summary>
        /// Checks if the form controls are valid, returns boolean
        /// </summary>
        /// <returns></returns>
        private bool IsFormValid()
        {
            // Starts true and is only cleared, so one failing check is enough to make the form
            // invalid.
            bool validForm = true;

            // Both errors are set or cleared on every call, so a keystroke in the footer also
            // refreshes the region error.
            if (!radioButtonUSA.Checked && !radioButtonEuropa.Checked)
            {
                errorProvider1.SetError(groupBoxVehicleConfiguration, "no region selected");
                validForm = false;
            }
            else
            {
                // An empty message removes the icon, so correcting the input clears a stale error.
                errorProvider1.SetError(groupBoxVehicleConfiguration, "");
            }

            // The length is checked before trimming, while SaveData trims. A text of 98 characters
            // with a trailing space is therefore rejected even though it would save as 97.
            if(textBoxReportFooter.Text.Length > 97)
            {
                // The limit allows 97 characters: a 97-character text passes and a 98-character
                // text fails.
                errorProvider1.SetError(textBoxReportFooter, "text is to long");
                validForm = false;
            }
            else
            {
                errorProvider1.SetError(textBoxReportFooter, "");
            }

            return validForm;
        }
        /// <summary>
        /// Loads the data from the configuration file to the form controls
        /// </summary>
        private void LoadData()
        {
            // Split does not trim the pieces, so "USA, GBR" yields "USA" and " GBR", and the
            // second piece matches no case.
            char[] splitOn = new char[] { ',' };
            // Regions may hold a comma-separated list. Unknown tokens are ignored, and because the
            // two radio buttons are exclusive, the last matching token wins: "USA,GBR" ends with
            // Europa checked.
            foreach (string s in _iconfigurationService.HomeBaseConfiguration.Regions.Split(splitOn))
            {
                // The match is exact and case-sensitive, so "usa" or "Gbr" is ignored.
                switch (s)
                {
                    case "USA":
                        radioButtonUSA.Checked = true;
                        break;
                    case "GBR":
                        radioButtonEuropa.Checked = true;
                        break;
                }
            }
            // An empty or unrecognised Regions value matches nothing, so USA becomes the default.
            // This also ensures that SaveData and IsFormValid see a region selected.
            if (!radioButtonUSA.Checked && !radioButtonEuropa.Checked)
            {
                // Checking the button here also fires radioButtonUSA_CheckedChanged, which writes
                // the USA footer that the next statement replaces.
                radioButtonUSA.Checked = true;
            }

            // Set the footer after the radio buttons. Checking a radio button runs its
            // CheckedChanged handler, which overwrites the footer with the region text, so the
            // saved footer must be applied last or it is lost.
            textBoxReportFooter.Text =
                _iconfigurationService.HomeBaseConfiguration.ReportFooter;
        }
        /// <summary>
        /// Saves the data from the form controls to the configuration file
        /// </summary>
        private void SaveData()
        {
            // Only one token, "USA" or "GBR", is written, even though LoadData accepts a list.
            // Europa is stored as "GBR", so the load and save mappings must be changed together.
            string str = "USA";
            // The initial "USA" covers the case where neither button is checked, which LoadData
            // normally prevents.
            if (radioButtonUSA.Checked)
                str = "USA";
            else if (radioButtonEuropa.Checked)
                str = "GBR";

            // This replaces any comma-separated list that was stored, so a loaded value such as
            // "USA,GBR" is saved back as a single token.
            _iconfigurationService.HomeBaseConfiguration.Regions = str;

            // This trim does not affect IsFormValid, which has already checked the untrimmed
            // length.
            _iconfigurationService.HomeBaseConfiguration.ReportFooter =
                textBoxReportFooter.Text.Trim();
            // Write persists the whole configuration, so both values changed above are written
            // together.
            _iconfigurationService.Write();
        }
        #endregion

        #region Designer Code
        /// <summary>
        /// The designer sets AcceptButton to OK, so pressing Enter runs buttonOK_Click with the
        /// same validation, and CancelButton to Cancel, so Escape closes the dialog without saving.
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
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption1 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption2 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption4 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink2 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDefaultSettings));
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink3 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.groupBoxVehicleConfiguration = new System.Windows.Forms.GroupBox();
            this.radioButtonEuropa = new System.Windows.Forms.RadioButton();
            this.radioButtonUSA = new System.Windows.Forms.RadioButton();
            this.textBoxReportFooter = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.groupBoxVehicleConfiguration.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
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
            theme1.Brightness = 0;
            theme1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            theme1.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
            this.visualExtender1.Theme = theme1;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.ForwardDiagonal;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.ForwardDiagonal;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // groupBoxVehicleConfiguration
            // 
            this.groupBoxVehicleConfiguration.BackColor = System.Drawing.Color.Transparent;
            caption1.Description = "";
            caption1.Text = "Caption";
            caption1.Underline = false;
            caption1.VisibleCaption = false;
            caption1.VisibleShape = true;
            this.visualExtender1.SetCaption(this.groupBoxVehicleConfiguration, caption1);
            this.groupBoxVehicleConfiguration.Controls.Add(this.radioButtonEuropa);
            this.groupBoxVehicleConfiguration.Controls.Add(this.radioButtonUSA);
            this.groupBoxVehicleConfiguration.Location = new System.Drawing.Point(16, 56);
            this.groupBoxVehicleConfiguration.Name = "groupBoxVehicleConfiguration";
            this.groupBoxVehicleConfiguration.Size = new System.Drawing.Size(368, 104);
            this.visualExtender1.SetStyleSource(this.groupBoxVehicleConfiguration, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Normal);
            this.groupBoxVehicleConfiguration.TabIndex = 0;
            this.groupBoxVehicleConfiguration.TabStop = false;
            this.groupBoxVehicleConfiguration.Text = "Region Settings";
            // 
            // radioButtonEuropa
            // 
            this.radioButtonEuropa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonEuropa.Location = new System.Drawing.Point(24, 56);
            this.radioButtonEuropa.Name = "radioButtonEuropa";
            this.radioButtonEuropa.Size = new System.Drawing.Size(328, 40);
            this.visualExtender1.SetStyleSource(this.radioButtonEuropa, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Normal);
            this.radioButtonEuropa.TabIndex = 3;
            this.radioButtonEuropa.Text = "Europa";
            this.radioButtonEuropa.CheckedChanged += new System.EventHandler(this.radioButtonEuropa_CheckedChanged);
            // 
            // radioButtonUSA
            // 
            this.radioButtonUSA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.radioButtonUSA.Location = new System.Drawing.Point(24, 16);
            this.radioButtonUSA.Name = "radioButtonUSA";
            this.radioButtonUSA.Size = new System.Drawing.Size(328, 40);
            this.visualExtender1.SetStyleSource(this.radioButtonUSA, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Normal);
            this.radioButtonUSA.TabIndex = 2;
            this.radioButtonUSA.Text = "USA";
            this.radioButtonUSA.CheckedChanged += new System.EventHandler(this.radioButtonUSA_CheckedChanged);
            // 
            // textBoxReportFooter
            // 
            caption2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption2.Description = "";
            caption2.Text = "Report footer text:";
            caption2.Underline = false;
            caption2.VisibleCaption = true;
            caption2.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxReportFooter, caption2);
            this.textBoxReportFooter.Location = new System.Drawing.Point(16, 192);
            this.textBoxReportFooter.Name = "textBoxReportFooter";
            this.textBoxReportFooter.Size = new System.Drawing.Size(368, 20);
            this.visualExtender1.SetStyleSource(this.textBoxReportFooter, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Normal);
            this.textBoxReportFooter.TabIndex = 1;
            this.textBoxReportFooter.TextChanged += new System.EventHandler(this.textBoxReportFooter_TextChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 225);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(400, 40);
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Normal);
            this.panel1.TabIndex = 2;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
            caption3.Description = "";
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionStyle2.FocusStyle = captionControlStyle7;
            captionStyle2.HoverStyle = captionControlStyle8;
            caption3.Style = captionStyle2;
            caption3.Text = "Caption";
            caption3.Underline = false;
            caption3.VisibleCaption = false;
            caption3.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonCancel, caption3);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this.buttonCancel, hyperlink1);
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(302, 8);
            this.buttonCancel.Name = "buttonCancel";
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonCancel, requiredSign1);
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonCancel, shadow2);
            this.buttonCancel.Size = new System.Drawing.Size(88, 24);
            this.visualExtender1.SetStyleSource(this.buttonCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Themed);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
            caption4.Description = "";
            captionStyle3.DefaultStyle = captionControlStyle9;
            captionStyle3.DisabledStyle = captionControlStyle10;
            captionStyle3.FocusStyle = captionControlStyle11;
            captionStyle3.HoverStyle = captionControlStyle12;
            caption4.Style = captionStyle3;
            caption4.Text = "Caption";
            caption4.Underline = false;
            caption4.VisibleCaption = false;
            caption4.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonOK, caption4);
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink2.Style = hyperlinkStyle3;
            hyperlink2.Visible = false;
            this.visualExtender1.SetHyperlink(this.buttonOK, hyperlink2);
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(206, 8);
            this.buttonOK.Name = "buttonOK";
            requiredSign2.Style = requiredSignStyle3;
            requiredSign2.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonOK, requiredSign2);
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOK, shadow3);
            this.buttonOK.Size = new System.Drawing.Size(88, 24);
            this.visualExtender1.SetStyleSource(this.buttonOK, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Themed);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
            // 
            // FormDefaultSettings
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(202)))), ((int)(((byte)(254)))));
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = true;
            this.visualExtender1.SetBackground(this, background1);
            this.CancelButton = this.buttonCancel;
            caption5.Description = "";
            captionControlStyle15.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            captionControlStyle15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle15.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.DefaultStyle = captionControlStyle15;
            captionControlStyle16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle16.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.DisabledStyle = captionControlStyle16;
            captionControlStyle13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle13.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.FocusStyle = captionControlStyle13;
            captionControlStyle14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle14.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.HoverStyle = captionControlStyle14;
            caption5.Style = captionStyle4;
            caption5.Text = "Caption";
            caption5.Underline = false;
            caption5.VisibleCaption = false;
            caption5.VisibleShape = false;
            this.visualExtender1.SetCaption(this, caption5);
            this.ClientSize = new System.Drawing.Size(400, 265);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.textBoxReportFooter);
            this.Controls.Add(this.groupBoxVehicleConfiguration);
            hyperlinkStyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle4.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink3.Style = hyperlinkStyle4;
            hyperlink3.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink3);
            this.Name = "FormDefaultSettings";
            requiredSignStyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign3.Style = requiredSignStyle4;
            requiredSign3.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign3);
            shadow4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow4.Visible = false;
            this.visualExtender1.SetShadow(this, shadow4);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Themed);
            title1.ShowDescription = true;
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.BackwardDiagonal;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle2.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Right;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            titleStrip2.Size = 2;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Changes what data is avalible for the client.";
            title1.TitleText = "Default Customer Settings";
            title1.VisibleSubtitle = true;
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title1);
            this.Load += new System.EventHandler(this.FormDefaultSettings_Load);
            this.LanguageChanged += new LanguageChangedEventHandler(this.FormDefaultSettings_LanguageChanged);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.groupBoxVehicleConfiguration.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region EventHandler's
        /// <summary>
        /// Saves the data if the form is valid then closes the form
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // On invalid input the form stays open, and the ErrorProvider icons show what to
            // correct.
            if (IsFormValid())
            {
                // SaveData runs before Close so the configuration is written while the controls
                // still hold the user's values.
                SaveData();
                this.Close();
            }
        }
        /// <summary>
        /// Loads the data into the form controls
        /// </summary>
        private void FormDefaultSettings_Load(object sender, EventArgs e)
        {
            // The Load event fires before the form is first shown, so the user never sees the
            // designer's unchecked radio buttons.
            LoadData();
        }
        /// <summary>
        /// Used to adjust the language used by the forms controls
        /// </summary>
        private void FormDefaultSettings_LanguageChanged(object sender, EventArgs e)
        {
            // The window caption and the extender's title and subtitle are replaced from the
            // resource strings.
            this.Text = Resources.Strings.Dialog_CustomerSettings;
            visualExtender1.GetTitle(this).TitleText = Resources.Strings.Dialog_CustomerSettingsTitle;
            visualExtender1.GetTitle(this).SubtitleText = Resources.Strings.Dialog_CustomerSettingsSubTitle;

            this.groupBoxVehicleConfiguration.Text = 
                Resources.Strings.Dialog_CustomerSettingsLabelRegionSettings;
            this.radioButtonUSA.Text = Resources.Strings.Dialog_CustomerSettingsLabelEnableUSARegion;
            this.radioButtonEuropa.Text = Resources.Strings.Dialog_CustomerSettingsLabelEnableEuropaRegion;
            // The footer label is an extender caption rather than a Label control, so it is
            // updated through GetCaption.
            this.visualExtender1.GetCaption(this.textBoxReportFooter).Text = 
                Resources.Strings.Dialog_CustomerSettingsLabelReportFooter;

            // The access keys in the designer texts "&OK" and "&Cancel" depend on these localized
            // strings keeping their own ampersands.
            this.buttonOK.Text = Resources.Strings.Dialog_CustomerSettingsButtonOK;
            this.buttonCancel.Text = Resources.Strings.Dialog_CustomerSettingsButtonCancel;
        }
        /// <summary>
        /// Validates the form and shows any errors
        /// </summary>
        private void textBoxReportFooter_TextChanged(object sender, EventArgs e)
        {
            // This runs on every text change, including the programmatic changes made by the
            // region handlers and LoadData.
            IsFormValid();
        }
        /// <summary>
        /// Sets a europa specific text to the report footer
        /// </summary>
        private void radioButtonEuropa_CheckedChanged(object sender, EventArgs e)
        {
            // This runs on both check and uncheck, and it replaces any footer the user typed,
            // including the footer just loaded if it ran after LoadData.
            textBoxReportFooter.Text = 
                "Straightening and wheel alignment equipment for heavy vehicles";
        }
        /// <summary>
        /// Sets a usa specific text to the report footer
        /// </summary>
        private void radioButtonUSA_CheckedChanged(object sender, EventArgs e)
        {
            // Like the Europa handler, this runs on both check and uncheck. Each change to the
            // footer text also fires textBoxReportFooter_TextChanged, which runs validation again.
            textBoxReportFooter.Text = "Frame & Alignment Specialist Worldwide";
        }
        #endregion
    }
}
