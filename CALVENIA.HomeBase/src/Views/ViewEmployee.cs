/*
 * Shows the selected employee's details read-only in a WinForms view, with New, Edit and Delete
 * buttons. On Load it subscribes to two change events of the shared _orderSubject and links each
 * button to an employee command from _orderSubject.CmdMgr. Either event runs LoadData, which
 * copies columns of the current DataRowView into the labels and checkbox, or deactivates the view
 * when nothing is selected. OnTranslate overwrites the designer texts with localized strings.
 * Dispose undoes the Load hookups in the same order.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Utils;
using CALVENIA.HomeBase.Resources;

namespace CALVENIA.HomeBase.Views
{
    /// <summary>
    /// Read-only detail panel for the current employee. It observes the order subject and reloads
    /// whenever the selection or the employee data changes.
    /// </summary>
    public class ViewEmployee : CALVENIA.HomeBase.Views.ViewBase,
        CALVENIA.HomeBase.Interfaces.IObserver
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelDataDiplayName;
        private System.Windows.Forms.Label labelDataUserName;
        private System.Windows.Forms.Label labelDataNumber;
        private System.Windows.Forms.CheckBox checkBoxAdministratorRights;
        /// <summary>
        /// Draws the field-name captions and the panel title next to the controls; OnTranslate
        /// reaches these through GetCaption and GetTitle, not through the controls' own Text.
        /// </summary>
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonEdit;
        /// <summary>
        /// Each field holds the link returned by ButtonCommander.Connect in ViewEmployee_Load and
        /// stays null until Load runs. Dispose hands the same object to Commander.Disconnect.
        /// </summary>
        private ButtonCommander
            _commanderEdit,
            _commanderNew,
            _commanderDelete;

        public ViewEmployee()
        {
            // Creates every control and visualExtender1, so it must run before anything below or
            // in OnTranslate touches those fields.
            InitializeComponent();

            // The resource name must match the embedded file's manifest name exactly, or the
            // stream is not found.
            this.BackImage = new System.Drawing.Bitmap(
                this.GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.icons._255x255.dude.png"));
        }
        protected override void OnTranslate()
        {
            base.OnTranslate();

            // Replaces the designer caption "Employee" with the localized title.
            CaptionText = Strings.Title_Employee;

            // The labels' own Text shows employee data, so the field names are set on the extender
            // captions instead.
            visualExtender1.GetCaption(labelDataDiplayName).Text = Strings.Label_EmployeeName;
            visualExtender1.GetCaption(labelDataUserName).Text = Strings.Label_EmployeeUserName;
            visualExtender1.GetCaption(labelDataNumber).Text = Strings.Label_EmployeeNumber;

            checkBoxAdministratorRights.Text = Strings.Label_EmployeeAdministratorRights;

            // Only TitleText is localized here; the panel's SubtitleText keeps the value set in
            // InitializeComponent.
            visualExtender1.GetTitle(panel1).TitleText = Strings.Title_Information;

            // The designer's English button texts show only until this override runs.
            buttonDelete.Text = Strings.Button_Delete;
            buttonEdit.Text = Strings.Button_Edit;
            buttonNew.Text = Strings.Button_New;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // A new delegate on the same instance and method compares equal to the one added
                // in ViewEmployee_Load, so this removes that exact subscription.
                _orderSubject.OnEmployeePositionChanged -= 
                    new CALVENIA.HomeBase.Data.OrderSubject.EmployeePositionChangedEventHandler(
                    _orderSubject_OnEmployeePositionChanged);
                _orderSubject.OnEmployeesDataChanged -=
                    new CALVENIA.HomeBase.Data.OrderSubject.EmployeesDataChangedEventHandler(
                    _orderSubject_OnEmployeesDataChanged);
                // Releases the button-to-command links made on Load.
                Commander.Disconnect(_commanderEdit);
                Commander.Disconnect(_commanderNew);
                Commander.Disconnect(_commanderDelete);

                // components was passed to the VisualExtender constructor, so disposing the
                // container is how the extender is released along with it.
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// A change of selection and a change of employee data both lead to the same full reload.
        /// </summary>
        private void _orderSubject_OnEmployeePositionChanged(object sender, EventArgs e)
        {
            // Both handlers rebuild the whole display from the current row, so a selection change
            // and a data edit produce the same result.
            this.LoadData();
        }
        private void _orderSubject_OnEmployeesDataChanged(object sender, EventArgs e)
        {
            this.LoadData();
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption1 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption2 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink2 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink3 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption4 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink4 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds1 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Captions captions1 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow7 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewEmployee));
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow8 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background2 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Title title2 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labelDataNumber = new System.Windows.Forms.Label();
            this.labelDataUserName = new System.Windows.Forms.Label();
            this.labelDataDiplayName = new System.Windows.Forms.Label();
            this.checkBoxAdministratorRights = new System.Windows.Forms.CheckBox();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Window;
            backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle1.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Line;
            backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            backgroundStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            backgroundStyle1.ImageStyle = imageStyle1;
            watermarkStyle1.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle1.WatermarkStyle = watermarkStyle1;
            background1.Style = backgroundStyle1;
            background1.Visible = true;
            this.visualExtender1.SetBackground(this.panel1, background1);
            caption1.Description = "";
            captionControlStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Texture;
            captionControlStyle1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle1.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle1.DefaultStyle = captionControlStyle1;
            captionControlStyle2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle2.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle1.DisabledStyle = captionControlStyle2;
            captionControlStyle3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle3.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle1.FocusStyle = captionControlStyle3;
            captionControlStyle4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle4.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle1.HoverStyle = captionControlStyle4;
            caption1.Style = captionStyle1;
            caption1.Text = "Caption";
            caption1.Underline = false;
            caption1.VisibleCaption = false;
            caption1.VisibleShape = false;
            this.visualExtender1.SetCaption(this.panel1, caption1);
            this.panel1.Controls.Add(this.labelDataNumber);
            this.panel1.Controls.Add(this.labelDataUserName);
            this.panel1.Controls.Add(this.labelDataDiplayName);
            this.panel1.Controls.Add(this.checkBoxAdministratorRights);
            hyperlinkStyle1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle1.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink1.Style = hyperlinkStyle1;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this.panel1, hyperlink1);
            this.panel1.Location = new System.Drawing.Point(9, 32);
            this.panel1.Name = "panel1";
            requiredSignStyle1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign1.Style = requiredSignStyle1;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panel1, requiredSign1);
            shadow1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow1.Visible = true;
            this.visualExtender1.SetShadow(this.panel1, shadow1);
            this.panel1.Size = new System.Drawing.Size(303, 200);
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Common);
            this.panel1.TabIndex = 56;
            title1.Image = ((System.Drawing.Image)(resources.GetObject("title2.Image")));
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle1.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            titleStrip1.Size = 2;
            titleStyle1.TitleStrip = titleStrip1;
            title1.Style = titleStyle1;
            title1.SubtitleText = "Subtitle text / description";
            title1.TitleText = "Information";
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this.panel1, title1);
            caption2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption2.Description = "";
            captionControlStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionStyle2.FocusStyle = captionControlStyle7;
            captionControlStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle2.HoverStyle = captionControlStyle8;
            caption2.Style = captionStyle2;
            caption2.Text = "Number:";
            caption2.Underline = false;
            caption2.VisibleCaption = true;
            caption2.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataNumber, caption2);
            hyperlink2.Style = hyperlinkStyle2;
            hyperlink2.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataNumber, hyperlink2);
            this.labelDataNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataNumber.Location = new System.Drawing.Point(16, 128);
            this.labelDataNumber.Name = "labelDataNumber";
            requiredSign2.Style = requiredSignStyle2;
            requiredSign2.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataNumber, requiredSign2);
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataNumber, shadow2);
            this.labelDataNumber.Size = new System.Drawing.Size(272, 16);
            this.visualExtender1.SetStyleSource(this.labelDataNumber, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Common);
            this.labelDataNumber.TabIndex = 10;
            this.labelDataNumber.Text = "labelDataNumber";
            caption3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption3.Description = "";
            captionControlStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle3.DefaultStyle = captionControlStyle9;
            captionStyle3.DisabledStyle = captionControlStyle10;
            captionStyle3.FocusStyle = captionControlStyle11;
            captionControlStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle3.HoverStyle = captionControlStyle12;
            caption3.Style = captionStyle3;
            caption3.Text = "User Name:";
            caption3.Underline = false;
            caption3.VisibleCaption = true;
            caption3.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataUserName, caption3);
            hyperlink3.Style = hyperlinkStyle3;
            hyperlink3.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataUserName, hyperlink3);
            this.labelDataUserName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataUserName.Location = new System.Drawing.Point(16, 88);
            this.labelDataUserName.Name = "labelDataUserName";
            requiredSign3.Style = requiredSignStyle3;
            requiredSign3.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataUserName, requiredSign3);
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataUserName, shadow3);
            this.labelDataUserName.Size = new System.Drawing.Size(272, 16);
            this.visualExtender1.SetStyleSource(this.labelDataUserName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Common);
            this.labelDataUserName.TabIndex = 9;
            this.labelDataUserName.Text = "labelDataUserName";
            caption4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption4.AutoSize = false;
            caption4.Description = "";
            captionControlStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            captionControlStyle13.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.None;
            captionControlStyle13.FillStyle = PureComponents.EntrySet.FillStyle.NoFill;
            captionControlStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle13.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.DefaultStyle = captionControlStyle13;
            captionControlStyle14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle14.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.DisabledStyle = captionControlStyle14;
            captionControlStyle15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle15.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.FocusStyle = captionControlStyle15;
            captionControlStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle16.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.HoverStyle = captionControlStyle16;
            caption4.Style = captionStyle4;
            caption4.Text = "Full Name:";
            caption4.Underline = false;
            caption4.VisibleCaption = true;
            caption4.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataDiplayName, caption4);
            hyperlinkStyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle4.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink4.Style = hyperlinkStyle4;
            hyperlink4.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataDiplayName, hyperlink4);
            this.labelDataDiplayName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataDiplayName.Location = new System.Drawing.Point(16, 48);
            this.labelDataDiplayName.Name = "labelDataDiplayName";
            requiredSignStyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign4.Style = requiredSignStyle4;
            requiredSign4.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataDiplayName, requiredSign4);
            shadow4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow4.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataDiplayName, shadow4);
            this.labelDataDiplayName.Size = new System.Drawing.Size(272, 16);
            this.visualExtender1.SetStyleSource(this.labelDataDiplayName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Common);
            this.labelDataDiplayName.TabIndex = 8;
            this.labelDataDiplayName.Text = "labelDataDiplayName";
            // 
            // checkBoxAdministratorRights
            // 
            this.checkBoxAdministratorRights.BackColor = System.Drawing.Color.Transparent;
            this.checkBoxAdministratorRights.Enabled = false;
            this.checkBoxAdministratorRights.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxAdministratorRights.Location = new System.Drawing.Point(16, 160);
            this.checkBoxAdministratorRights.Name = "checkBoxAdministratorRights";
            this.checkBoxAdministratorRights.Size = new System.Drawing.Size(272, 24);
            this.visualExtender1.SetStyleSource(this.checkBoxAdministratorRights, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.checkBoxAdministratorRights.TabIndex = 4;
            this.checkBoxAdministratorRights.Text = "Administrator rights";
            this.checkBoxAdministratorRights.UseVisualStyleBackColor = false;
            // 
            // visualExtender1
            // 
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            backgrounds1.Style = backgroundStyle2;
            backgrounds1.Visible = true;
            this.visualExtender1.Backgrounds = backgrounds1;
            captionStyle5.DefaultStyle = captionControlStyle17;
            captionStyle5.DisabledStyle = captionControlStyle18;
            captionStyle5.FocusStyle = captionControlStyle19;
            captionStyle5.HoverStyle = captionControlStyle20;
            captions1.Style = captionStyle5;
            captions1.VisibleCaption = true;
            captions1.VisibleShape = true;
            this.visualExtender1.Captions = captions1;
            this.visualExtender1.HostingForm = this;
            hyperlinks1.Style = hyperlinkStyle5;
            hyperlinks1.Visible = true;
            this.visualExtender1.Hyperlinks = hyperlinks1;
            requiredSigns1.Style = requiredSignStyle5;
            requiredSigns1.Visible = true;
            this.visualExtender1.RequiredSigns = requiredSigns1;
            shadow5.Visible = true;
            this.visualExtender1.Shadows = shadow5;
            theme1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
            theme1.Brightness = 0;
            theme1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            theme1.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
            this.visualExtender1.Theme = theme1;
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle2.TitleColor = System.Drawing.Color.White;
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Top;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStrip2.Size = 5;
            titleStyle2.TitleStrip = titleStrip2;
            titles1.Style = titleStyle2;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackColor = System.Drawing.SystemColors.ControlLight;
            caption5.Description = "";
            captionStyle6.DefaultStyle = captionControlStyle21;
            captionStyle6.DisabledStyle = captionControlStyle22;
            captionStyle6.FocusStyle = captionControlStyle23;
            captionStyle6.HoverStyle = captionControlStyle24;
            caption5.Style = captionStyle6;
            caption5.Text = "Caption";
            caption5.Underline = false;
            caption5.VisibleCaption = false;
            caption5.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonDelete, caption5);
            this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink5.Style = hyperlinkStyle6;
            hyperlink5.Value = "fgrgr";
            hyperlink5.Visible = true;
            this.visualExtender1.SetHyperlink(this.buttonDelete, hyperlink5);
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDelete.Location = new System.Drawing.Point(216, 240);
            this.buttonDelete.Name = "buttonDelete";
            requiredSign5.Style = requiredSignStyle6;
            requiredSign5.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonDelete, requiredSign5);
            shadow6.Visible = true;
            this.visualExtender1.SetShadow(this.buttonDelete, shadow6);
            this.buttonDelete.Size = new System.Drawing.Size(96, 23);
            this.visualExtender1.SetStyleSource(this.buttonDelete, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Common);
            this.buttonDelete.TabIndex = 60;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            // 
            // buttonNew
            // 
            this.buttonNew.BackColor = System.Drawing.SystemColors.ControlLight;
            caption6.Description = "";
            captionStyle7.DefaultStyle = captionControlStyle25;
            captionStyle7.DisabledStyle = captionControlStyle26;
            captionStyle7.FocusStyle = captionControlStyle27;
            captionStyle7.HoverStyle = captionControlStyle28;
            caption6.Style = captionStyle7;
            caption6.Text = "Caption";
            caption6.Underline = false;
            caption6.VisibleCaption = false;
            caption6.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonNew, caption6);
            this.buttonNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink6.Style = hyperlinkStyle7;
            hyperlink6.Value = "fgrgr";
            hyperlink6.Visible = true;
            this.visualExtender1.SetHyperlink(this.buttonNew, hyperlink6);
            this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonNew.Image")));
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNew.Location = new System.Drawing.Point(8, 240);
            this.buttonNew.Name = "buttonNew";
            requiredSign6.Style = requiredSignStyle7;
            requiredSign6.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonNew, requiredSign6);
            shadow7.Visible = true;
            this.visualExtender1.SetShadow(this.buttonNew, shadow7);
            this.buttonNew.Size = new System.Drawing.Size(96, 23);
            this.visualExtender1.SetStyleSource(this.buttonNew, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Common);
            this.buttonNew.TabIndex = 59;
            this.buttonNew.Text = "New";
            this.buttonNew.UseVisualStyleBackColor = false;
            // 
            // buttonEdit
            // 
            this.buttonEdit.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEdit.Image = ((System.Drawing.Image)(resources.GetObject("buttonEdit.Image")));
            this.buttonEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonEdit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonEdit.Location = new System.Drawing.Point(112, 240);
            this.buttonEdit.Name = "buttonEdit";
            shadow8.Visible = true;
            this.visualExtender1.SetShadow(this.buttonEdit, shadow8);
            this.buttonEdit.Size = new System.Drawing.Size(96, 23);
            this.visualExtender1.SetStyleSource(this.buttonEdit, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Theme);
            this.buttonEdit.TabIndex = 61;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            // 
            // ViewEmployee
            // 
            this.BackColor = System.Drawing.Color.AliceBlue;
            backgroundStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle3.ImageStyle = imageStyle3;
            watermarkStyle3.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle3.WatermarkStyle = watermarkStyle3;
            background2.Style = backgroundStyle3;
            background2.Visible = true;
            this.visualExtender1.SetBackground(this, background2);
            caption7.Description = "";
            captionControlStyle29.FillStyle = PureComponents.EntrySet.FillStyle.Hatch;
            captionControlStyle29.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle29.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle8.DefaultStyle = captionControlStyle29;
            captionControlStyle30.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle30.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle8.DisabledStyle = captionControlStyle30;
            captionControlStyle31.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle31.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle8.FocusStyle = captionControlStyle31;
            captionControlStyle32.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle32.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle8.HoverStyle = captionControlStyle32;
            caption7.Style = captionStyle8;
            caption7.Text = "Caption";
            caption7.Underline = false;
            caption7.VisibleCaption = false;
            caption7.VisibleShape = false;
            this.visualExtender1.SetCaption(this, caption7);
            this.CaptionText = "Employee";
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.panel1);
            hyperlinkStyle8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle8.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink7.Style = hyperlinkStyle8;
            hyperlink7.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink7);
            this.Name = "ViewEmployee";
            this.Padding = new System.Windows.Forms.Padding(1);
            requiredSignStyle8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign7.Style = requiredSignStyle8;
            requiredSign7.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign7);
            shadow9.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow9.Visible = false;
            this.visualExtender1.SetShadow(this, shadow9);
            this.Size = new System.Drawing.Size(429, 344);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Common);
            titleStyle3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle3.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStyle3.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle3.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip3.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip3.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            titleStrip3.Size = 10;
            titleStyle3.TitleStrip = titleStrip3;
            title2.Style = titleStyle3;
            title2.SubtitleText = "Subtitle text / description";
            title2.TitleText = "Title";
            title2.VisibleTitleStrip = false;
            this.visualExtender1.SetTitle(this, title2);
            this.Load += new System.EventHandler(this.ViewEmployee_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.buttonNew, 0);
            this.Controls.SetChildIndex(this.buttonDelete, 0);
            this.Controls.SetChildIndex(this.buttonEdit, 0);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #region IObserver Members

        /// <summary>
        /// Subscriptions and command bindings are made on Load, not in the constructor. Dispose
        /// undoes each of them, so any new hookup added here needs a matching removal there.
        /// </summary>
        private void ViewEmployee_Load(object sender, EventArgs e)
        {
            _orderSubject.OnEmployeePositionChanged += 
                new CALVENIA.HomeBase.Data.OrderSubject.EmployeePositionChangedEventHandler(
                _orderSubject_OnEmployeePositionChanged);
            _orderSubject.OnEmployeesDataChanged +=
                new CALVENIA.HomeBase.Data.OrderSubject.EmployeesDataChangedEventHandler(
                _orderSubject_OnEmployeesDataChanged);

            // The returned link is kept in a field, so Dispose can pass that exact object back to
            // Commander.Disconnect.
            _commanderEdit = ButtonCommander.Connect(buttonEdit,
                _orderSubject.CmdMgr.CommandEmployeeEdit);
            _commanderNew = ButtonCommander.Connect(buttonNew,
                _orderSubject.CmdMgr.CommandEmployeeNew);
            _commanderDelete = ButtonCommander.Connect(buttonDelete,
                _orderSubject.CmdMgr.CommandEmployeeDelete);
        }
        /// <summary>
        /// Runs on every position or data change event, so it re-reads the current row each time
        /// and never caches values between calls.
        /// </summary>
        protected override void LoadData()
        {
            // With no employee selected, the view closes itself and returns early, so the labels
            // keep whatever they showed before.
            if (_orderSubject.CurrentEmployeeItem == null)
            {
                _orderSubject.ViewManagerCenterPanel.DeactivateCurrentView();
                return;
            }

            // Columns are read by name, so renaming a column in the source table breaks these
            // lookups.
            System.Data.DataRowView dataRow = _orderSubject.CurrentEmployeeItem;

            // A DBNull column shows as an empty label, because DBNull.ToString returns an empty
            // string.
            labelDataDiplayName.Text = dataRow["FirstName"].ToString();
            labelDataUserName.Text = dataRow["LastName"].ToString();
            labelDataNumber.Text = dataRow["EmployeeNumber"].ToString();
            // Unlike the labels, this line gets no empty fallback: Convert.ToBoolean on DBNull
            // throws InvalidCastException, so IsAdmin needs a value in every row.
            checkBoxAdministratorRights.Checked = Convert.ToBoolean(dataRow["IsAdmin"]);
        }
        /// <summary>
        /// The view only displays data and its checkbox is disabled, so there is nothing to save,
        /// cancel or commit.
        /// </summary>
        public override void SaveData()
        {
        }
        /// <summary>
        /// Empty on purpose, like SaveData, because this view holds no pending edit to roll back.
        /// </summary>
        public override void CancelCurrentEdit()
        {
        }
        /// <summary>
        /// Left empty for the same reason: no bound control here takes input.
        /// </summary>
        public override void EndCurrentEdit()
        {
        }

        #endregion
    }
}
