/*
 * Edits one employee in a dialog. On Load it copies the current employee row from _orderSubject
 * into the text boxes, the check box and the held hash and salt. OK validates the fields and then
 * sends them back through the IEmployees Update call. The Change Password link replaces the held
 * salt and hash only when the password dialog returns OK, so an untouched password is saved
 * exactly as it was loaded. Bad fields are marked through two error providers and keep the form
 * open, and a failed save shows the exception text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;
using PureComponents.EntrySet.Extenders.VisualExtender;

namespace CALVENIA.HomeBase
{
    /// <summary>
    /// Edit an employee
    /// </summary>
    public class FormEmployeeEdit : FormBase, IObserver
    {
        /// <summary>
        /// Designer code
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Cancel Button
        /// </summary>
        private Button buttonCancel;
        /// <summary>
        /// OK Button
        /// </summary>
        private Button buttonOK;
        /// <summary>
        /// Panel holding the employee fields
        /// </summary>
        private Panel panel1;
        /// <summary>
        /// Text box where you enter the employee's display name
        /// </summary>
        private TextBox textBoxDisplayName;
        /// <summary>
        /// Text box with the  name that they log in under
        /// </summary>
        private TextBox textBoxUserName;
        /// <summary>
        /// Text box where the employee number is defined
        /// </summary>
        private TextBox textBoxEmployeeNumber;
        /// <summary>
        /// Link Label that changes the password
        /// </summary>
        private LinkLabel linkLabelChangePassword;
        /// <summary>
        /// Check box is true if the employee has administrator rights
        /// </summary>
        private CheckBox checkBoxAdministratorRights;
        /// <summary>
        /// Error provider for an incorrect display name
        /// </summary>
        private ErrorProvider errorProviderFullName;
        /// <summary>
        /// Error provider for an incorrect number
        /// </summary>
        private ErrorProvider errorProviderNumber;
        /// <summary>
        /// Draws the titles, captions, required signs, shadows and backgrounds that
        /// InitializeComponent attaches to each control; the language handler later rewrites the
        /// title and caption texts it holds.
        /// </summary>
        private VisualExtender visualExtender1;
        /// <summary>
        /// Stored hash and salt for the employee; they are saved unchanged unless a new password is
        /// set through the link.
        /// </summary>
        private string _password;
        private string _salt;

        /// <summary>
        /// Default constructor
        /// </summary>
        public FormEmployeeEdit()
        {
            // Builds the controls with placeholder texts such as "textBoxUserName", which stay
            // visible until the Load handler fills in real values.
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for FormEmployeeEdit
        /// </summary>
        /// <param name="owner">Owing the dialog</param>
        public FormEmployeeEdit(Form owner)
            : this()
        {
            // Runs after the default constructor has built the controls, and with Owner set,
            // StartPosition CenterParent places the dialog over the given form.
            this.Owner = owner;
        }

        /// <summary>
        /// Releases the unmanaged resources used by the Form and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources. </param>
        protected override void Dispose(bool disposing)
        {
            // The container holds both error providers and the visual extender, so disposing it
            // releases them together; this only happens on an explicit Dispose, not from the
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEmployeeEdit));
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLabelChangePassword = new System.Windows.Forms.LinkLabel();
            this.textBoxEmployeeNumber = new System.Windows.Forms.TextBox();
            this.checkBoxAdministratorRights = new System.Windows.Forms.CheckBox();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.textBoxDisplayName = new System.Windows.Forms.TextBox();
            this.errorProviderFullName = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProviderNumber = new System.Windows.Forms.ErrorProvider(this.components);
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderFullName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(357, 213);
            this.buttonCancel.Name = "buttonCancel";
            Shadow buttonCancelShadow = new Shadow();
            buttonCancelShadow.Visible = true;
            this.visualExtender1.SetShadow(this.buttonCancel, buttonCancelShadow);
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonCancel, StyleSource.Theme);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(269, 213);
            this.buttonOK.Name = "buttonOK";
            Shadow buttonOKShadow = new Shadow();
            buttonOKShadow.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOK, buttonOKShadow);
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonOK, StyleSource.Theme);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.AliceBlue;
            BackgroundStyle panel1BackgroundStyle = new BackgroundStyle();
            panel1BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
            panel1BackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
            panel1BackgroundStyle.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
            panel1BackgroundStyle.ImageStyle = new ImageStyle();
            WatermarkStyle panel1WatermarkStyle = new WatermarkStyle();
            panel1WatermarkStyle.Font = new System.Drawing.Font("Wingdings", 8.25F);
            panel1BackgroundStyle.WatermarkStyle = panel1WatermarkStyle;
            Background panel1Background = new Background();
            panel1Background.Style = panel1BackgroundStyle;
            panel1Background.Visible = true;
            this.visualExtender1.SetBackground(this.panel1, panel1Background);
            CaptionControlStyle panel1CaptionDefault = new CaptionControlStyle();
            panel1CaptionDefault.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            panel1CaptionDefault.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionControlStyle panel1CaptionDisabled = new CaptionControlStyle();
            panel1CaptionDisabled.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            panel1CaptionDisabled.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionControlStyle panel1CaptionFocus = new CaptionControlStyle();
            panel1CaptionFocus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            panel1CaptionFocus.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionControlStyle panel1CaptionHover = new CaptionControlStyle();
            panel1CaptionHover.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            panel1CaptionHover.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionStyle panel1CaptionStyle = new CaptionStyle();
            panel1CaptionStyle.DefaultStyle = panel1CaptionDefault;
            panel1CaptionStyle.DisabledStyle = panel1CaptionDisabled;
            panel1CaptionStyle.FocusStyle = panel1CaptionFocus;
            panel1CaptionStyle.HoverStyle = panel1CaptionHover;
            Caption panel1Caption = new Caption();
            panel1Caption.Description = "";
            panel1Caption.Style = panel1CaptionStyle;
            panel1Caption.Text = "Caption";
            panel1Caption.Underline = false;
            panel1Caption.VisibleCaption = false;
            panel1Caption.VisibleShape = false;
            this.visualExtender1.SetCaption(this.panel1, panel1Caption);
            this.panel1.Controls.Add(this.linkLabelChangePassword);
            this.panel1.Controls.Add(this.textBoxEmployeeNumber);
            this.panel1.Controls.Add(this.checkBoxAdministratorRights);
            this.panel1.Controls.Add(this.textBoxUserName);
            this.panel1.Controls.Add(this.textBoxDisplayName);
            HyperlinkStyle panel1HyperlinkStyle = new HyperlinkStyle();
            panel1HyperlinkStyle.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            panel1HyperlinkStyle.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
            Hyperlink panel1Hyperlink = new Hyperlink();
            panel1Hyperlink.Style = panel1HyperlinkStyle;
            panel1Hyperlink.Visible = false;
            this.visualExtender1.SetHyperlink(this.panel1, panel1Hyperlink);
            this.panel1.Location = new System.Drawing.Point(8, 56);
            this.panel1.Name = "panel1";
            RequiredSignStyle panel1RequiredSignStyle = new RequiredSignStyle();
            panel1RequiredSignStyle.Color = System.Drawing.Color.FromArgb(255, 0, 0);
            RequiredSign panel1RequiredSign = new RequiredSign();
            panel1RequiredSign.Style = panel1RequiredSignStyle;
            panel1RequiredSign.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panel1, panel1RequiredSign);
            Shadow panel1Shadow = new Shadow();
            panel1Shadow.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            panel1Shadow.Visible = true;
            this.visualExtender1.SetShadow(this.panel1, panel1Shadow);
            this.panel1.Size = new System.Drawing.Size(429, 144);
            this.visualExtender1.SetStyleSource(this.panel1, StyleSource.Host);
            this.panel1.TabIndex = 0;
            TitleStyle panel1TitleStyle = new TitleStyle();
            panel1TitleStyle.Alignment = System.Drawing.ContentAlignment.TopLeft;
            panel1TitleStyle.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            panel1TitleStyle.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            panel1TitleStyle.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            panel1TitleStyle.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            panel1TitleStyle.TitleColor = System.Drawing.Color.FromArgb(255, 255, 255);
            TitleStrip panel1TitleStrip = new TitleStrip();
            panel1TitleStrip.Alignment = TitleStripAlignment.Bottom;
            panel1TitleStrip.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
            panel1TitleStrip.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            panel1TitleStrip.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            panel1TitleStrip.Size = 5;
            panel1TitleStyle.TitleStrip = panel1TitleStrip;
            Title panel1Title = new Title();
            panel1Title.Style = panel1TitleStyle;
            panel1Title.SubtitleText = "Subtitle text / description";
            panel1Title.TitleText = "Info";
            panel1Title.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this.panel1, panel1Title);
            // 
            // linkLabelChangePassword
            // 
            this.linkLabelChangePassword.AutoSize = true;
            this.linkLabelChangePassword.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelChangePassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.linkLabelChangePassword.LinkArea = new System.Windows.Forms.LinkArea(0, 50);
            this.linkLabelChangePassword.Location = new System.Drawing.Point(16, 112);
            this.linkLabelChangePassword.Name = "linkLabelChangePassword";
            this.linkLabelChangePassword.Size = new System.Drawing.Size(97, 17);
            this.visualExtender1.SetStyleSource(this.linkLabelChangePassword, StyleSource.Theme);
            this.linkLabelChangePassword.TabIndex = 4;
            this.linkLabelChangePassword.TabStop = true;
            this.linkLabelChangePassword.Text = "Change Password";
            this.linkLabelChangePassword.UseCompatibleTextRendering = true;
            this.linkLabelChangePassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelChangePassword_LinkClicked);
            // 
            // textBoxEmployeeNumber
            // 
            CaptionControlStyle numberCaptionDefault = new CaptionControlStyle();
            numberCaptionDefault.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            numberCaptionDefault.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            numberCaptionDefault.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionControlStyle numberCaptionDisabled = new CaptionControlStyle();
            numberCaptionDisabled.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            numberCaptionDisabled.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionControlStyle numberCaptionFocus = new CaptionControlStyle();
            numberCaptionFocus.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Etched;
            numberCaptionFocus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            numberCaptionFocus.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionControlStyle numberCaptionHover = new CaptionControlStyle();
            numberCaptionHover.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Etched;
            numberCaptionHover.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            numberCaptionHover.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionStyle numberCaptionStyle = new CaptionStyle();
            numberCaptionStyle.DefaultStyle = numberCaptionDefault;
            numberCaptionStyle.DisabledStyle = numberCaptionDisabled;
            numberCaptionStyle.FocusStyle = numberCaptionFocus;
            numberCaptionStyle.HoverStyle = numberCaptionHover;
            Caption numberCaption = new Caption();
            numberCaption.Alignment = System.Drawing.ContentAlignment.TopLeft;
            numberCaption.Description = "";
            numberCaption.Style = numberCaptionStyle;
            numberCaption.Text = "Number:";
            numberCaption.Underline = false;
            numberCaption.VisibleCaption = true;
            numberCaption.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxEmployeeNumber, numberCaption);
            HyperlinkStyle numberHyperlinkStyle = new HyperlinkStyle();
            numberHyperlinkStyle.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            numberHyperlinkStyle.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
            Hyperlink numberHyperlink = new Hyperlink();
            numberHyperlink.Style = numberHyperlinkStyle;
            numberHyperlink.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxEmployeeNumber, numberHyperlink);
            this.textBoxEmployeeNumber.Location = new System.Drawing.Point(224, 24);
            this.textBoxEmployeeNumber.Name = "textBoxEmployeeNumber";
            RequiredSignStyle numberRequiredSignStyle = new RequiredSignStyle();
            numberRequiredSignStyle.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            numberRequiredSignStyle.Position = Position.MiddleLeft;
            numberRequiredSignStyle.Shape = RequiredSignShape.Round;
            RequiredSign numberRequiredSign = new RequiredSign();
            numberRequiredSign.Style = numberRequiredSignStyle;
            numberRequiredSign.Visible = false;
            this.visualExtender1.SetRequiredSign(this.textBoxEmployeeNumber, numberRequiredSign);
            Shadow numberShadow = new Shadow();
            numberShadow.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            numberShadow.Visible = false;
            this.visualExtender1.SetShadow(this.textBoxEmployeeNumber, numberShadow);
            this.textBoxEmployeeNumber.Size = new System.Drawing.Size(176, 20);
            this.visualExtender1.SetStyleSource(this.textBoxEmployeeNumber, StyleSource.Host);
            this.textBoxEmployeeNumber.TabIndex = 2;
            this.textBoxEmployeeNumber.Text = "textBoxEmployeeNumber";
            // 
            // checkBoxAdministratorRights
            // 
            this.checkBoxAdministratorRights.BackColor = System.Drawing.Color.Transparent;
            CaptionControlStyle adminCaptionDefault = new CaptionControlStyle();
            adminCaptionDefault.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            adminCaptionDefault.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            adminCaptionDefault.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionControlStyle adminCaptionDisabled = new CaptionControlStyle();
            adminCaptionDisabled.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            adminCaptionDisabled.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionControlStyle adminCaptionFocus = new CaptionControlStyle();
            adminCaptionFocus.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Etched;
            adminCaptionFocus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            adminCaptionFocus.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionControlStyle adminCaptionHover = new CaptionControlStyle();
            adminCaptionHover.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Etched;
            adminCaptionHover.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            adminCaptionHover.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionStyle adminCaptionStyle = new CaptionStyle();
            adminCaptionStyle.DefaultStyle = adminCaptionDefault;
            adminCaptionStyle.DisabledStyle = adminCaptionDisabled;
            adminCaptionStyle.FocusStyle = adminCaptionFocus;
            adminCaptionStyle.HoverStyle = adminCaptionHover;
            Caption adminCaption = new Caption();
            adminCaption.Alignment = System.Drawing.ContentAlignment.MiddleCenter;
            adminCaption.AutoSize = false;
            adminCaption.Description = "";
            adminCaption.Style = adminCaptionStyle;
            adminCaption.Text = "";
            adminCaption.Underline = false;
            adminCaption.VisibleCaption = true;
            adminCaption.VisibleShape = true;
            this.visualExtender1.SetCaption(this.checkBoxAdministratorRights, adminCaption);
            HyperlinkStyle adminHyperlinkStyle = new HyperlinkStyle();
            adminHyperlinkStyle.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            adminHyperlinkStyle.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
            Hyperlink adminHyperlink = new Hyperlink();
            adminHyperlink.Style = adminHyperlinkStyle;
            adminHyperlink.Visible = false;
            this.visualExtender1.SetHyperlink(this.checkBoxAdministratorRights, adminHyperlink);
            this.checkBoxAdministratorRights.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkBoxAdministratorRights.Location = new System.Drawing.Point(224, 72);
            this.checkBoxAdministratorRights.Name = "checkBoxAdministratorRights";
            RequiredSignStyle adminRequiredSignStyle = new RequiredSignStyle();
            adminRequiredSignStyle.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            adminRequiredSignStyle.Position = Position.MiddleLeft;
            adminRequiredSignStyle.Shape = RequiredSignShape.Round;
            RequiredSign adminRequiredSign = new RequiredSign();
            adminRequiredSign.Style = adminRequiredSignStyle;
            adminRequiredSign.Visible = false;
            this.visualExtender1.SetRequiredSign(this.checkBoxAdministratorRights, adminRequiredSign);
            Shadow adminShadow = new Shadow();
            adminShadow.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            adminShadow.Visible = false;
            this.visualExtender1.SetShadow(this.checkBoxAdministratorRights, adminShadow);
            this.checkBoxAdministratorRights.Size = new System.Drawing.Size(176, 24);
            this.visualExtender1.SetStyleSource(this.checkBoxAdministratorRights, StyleSource.Host);
            this.checkBoxAdministratorRights.TabIndex = 3;
            this.checkBoxAdministratorRights.Text = "Administrator Rights:";
            this.checkBoxAdministratorRights.UseVisualStyleBackColor = false;
            // 
            // textBoxUserName
            // 
            CaptionControlStyle userNameCaptionDefault = new CaptionControlStyle();
            userNameCaptionDefault.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            CaptionControlStyle userNameCaptionFocus = new CaptionControlStyle();
            userNameCaptionFocus.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Etched;
            CaptionControlStyle userNameCaptionHover = new CaptionControlStyle();
            userNameCaptionHover.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Etched;
            CaptionStyle userNameCaptionStyle = new CaptionStyle();
            userNameCaptionStyle.DefaultStyle = userNameCaptionDefault;
            userNameCaptionStyle.DisabledStyle = new CaptionControlStyle();
            userNameCaptionStyle.FocusStyle = userNameCaptionFocus;
            userNameCaptionStyle.HoverStyle = userNameCaptionHover;
            Caption userNameCaption = new Caption();
            userNameCaption.Alignment = System.Drawing.ContentAlignment.TopLeft;
            userNameCaption.Description = "";
            userNameCaption.Style = userNameCaptionStyle;
            userNameCaption.Text = "User Name:";
            userNameCaption.Underline = false;
            userNameCaption.VisibleCaption = true;
            userNameCaption.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxUserName, userNameCaption);
            Hyperlink userNameHyperlink = new Hyperlink();
            userNameHyperlink.Style = new HyperlinkStyle();
            userNameHyperlink.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxUserName, userNameHyperlink);
            this.textBoxUserName.Location = new System.Drawing.Point(16, 72);
            this.textBoxUserName.Name = "textBoxUserName";
            RequiredSignStyle userNameRequiredSignStyle = new RequiredSignStyle();
            userNameRequiredSignStyle.Color = System.Drawing.SystemColors.ControlText;
            userNameRequiredSignStyle.Position = Position.MiddleLeft;
            userNameRequiredSignStyle.Shape = RequiredSignShape.Round;
            RequiredSign userNameRequiredSign = new RequiredSign();
            userNameRequiredSign.Style = userNameRequiredSignStyle;
            userNameRequiredSign.Visible = true;
            this.visualExtender1.SetRequiredSign(this.textBoxUserName, userNameRequiredSign);
            Shadow userNameShadow = new Shadow();
            userNameShadow.Visible = false;
            this.visualExtender1.SetShadow(this.textBoxUserName, userNameShadow);
            this.textBoxUserName.Size = new System.Drawing.Size(176, 20);
            this.visualExtender1.SetStyleSource(this.textBoxUserName, StyleSource.Host);
            this.textBoxUserName.TabIndex = 1;
            this.textBoxUserName.Text = "textBoxUserName";
            // 
            // textBoxDisplayName
            // 
            CaptionControlStyle displayNameCaptionDefault = new CaptionControlStyle();
            displayNameCaptionDefault.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            displayNameCaptionDefault.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            displayNameCaptionDefault.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionControlStyle displayNameCaptionDisabled = new CaptionControlStyle();
            displayNameCaptionDisabled.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            displayNameCaptionDisabled.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionControlStyle displayNameCaptionFocus = new CaptionControlStyle();
            displayNameCaptionFocus.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Etched;
            displayNameCaptionFocus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            displayNameCaptionFocus.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionControlStyle displayNameCaptionHover = new CaptionControlStyle();
            displayNameCaptionHover.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Etched;
            displayNameCaptionHover.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            displayNameCaptionHover.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionStyle displayNameCaptionStyle = new CaptionStyle();
            displayNameCaptionStyle.DefaultStyle = displayNameCaptionDefault;
            displayNameCaptionStyle.DisabledStyle = displayNameCaptionDisabled;
            displayNameCaptionStyle.FocusStyle = displayNameCaptionFocus;
            displayNameCaptionStyle.HoverStyle = displayNameCaptionHover;
            Caption displayNameCaption = new Caption();
            displayNameCaption.Alignment = System.Drawing.ContentAlignment.TopLeft;
            displayNameCaption.Description = "";
            displayNameCaption.Style = displayNameCaptionStyle;
            displayNameCaption.Text = "Full Name:";
            displayNameCaption.Underline = false;
            displayNameCaption.VisibleCaption = true;
            displayNameCaption.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxDisplayName, displayNameCaption);
            HyperlinkStyle displayNameHyperlinkStyle = new HyperlinkStyle();
            displayNameHyperlinkStyle.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            displayNameHyperlinkStyle.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
            Hyperlink displayNameHyperlink = new Hyperlink();
            displayNameHyperlink.Style = displayNameHyperlinkStyle;
            displayNameHyperlink.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxDisplayName, displayNameHyperlink);
            this.textBoxDisplayName.Location = new System.Drawing.Point(16, 24);
            this.textBoxDisplayName.Name = "textBoxDisplayName";
            RequiredSignStyle displayNameRequiredSignStyle = new RequiredSignStyle();
            displayNameRequiredSignStyle.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            displayNameRequiredSignStyle.Position = Position.MiddleLeft;
            displayNameRequiredSignStyle.Shape = RequiredSignShape.Round;
            RequiredSign displayNameRequiredSign = new RequiredSign();
            displayNameRequiredSign.Style = displayNameRequiredSignStyle;
            displayNameRequiredSign.Visible = false;
            this.visualExtender1.SetRequiredSign(this.textBoxDisplayName, displayNameRequiredSign);
            Shadow displayNameShadow = new Shadow();
            displayNameShadow.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            displayNameShadow.Visible = false;
            this.visualExtender1.SetShadow(this.textBoxDisplayName, displayNameShadow);
            this.textBoxDisplayName.Size = new System.Drawing.Size(176, 20);
            this.visualExtender1.SetStyleSource(this.textBoxDisplayName, StyleSource.Host);
            this.textBoxDisplayName.TabIndex = 0;
            this.textBoxDisplayName.Text = "textBoxDisplayName";
            // 
            // errorProviderFullName
            // 
            this.errorProviderFullName.ContainerControl = this;
            this.errorProviderFullName.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProviderFullName.Icon")));
            // 
            // errorProviderNumber
            // 
            this.errorProviderNumber.ContainerControl = this;
            this.errorProviderNumber.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProviderNumber.Icon")));
            // 
            // visualExtender1
            // 
            BackgroundStyle extenderBackgroundStyle = new BackgroundStyle();
            extenderBackgroundStyle.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
            extenderBackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
            extenderBackgroundStyle.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
            extenderBackgroundStyle.ImageStyle = new ImageStyle();
            WatermarkStyle extenderWatermarkStyle = new WatermarkStyle();
            extenderWatermarkStyle.Font = new System.Drawing.Font("Wingdings", 8.25F);
            extenderBackgroundStyle.WatermarkStyle = extenderWatermarkStyle;
            Backgrounds extenderBackgrounds = new Backgrounds();
            extenderBackgrounds.Style = extenderBackgroundStyle;
            extenderBackgrounds.Visible = true;
            this.visualExtender1.Backgrounds = extenderBackgrounds;
            CaptionStyle extenderCaptionStyle = new CaptionStyle();
            extenderCaptionStyle.DefaultStyle = new CaptionControlStyle();
            extenderCaptionStyle.DisabledStyle = new CaptionControlStyle();
            extenderCaptionStyle.FocusStyle = new CaptionControlStyle();
            extenderCaptionStyle.HoverStyle = new CaptionControlStyle();
            Captions extenderCaptions = new Captions();
            extenderCaptions.Style = extenderCaptionStyle;
            extenderCaptions.VisibleCaption = true;
            extenderCaptions.VisibleShape = true;
            this.visualExtender1.Captions = extenderCaptions;
            this.visualExtender1.HostingForm = this;
            Hyperlinks extenderHyperlinks = new Hyperlinks();
            extenderHyperlinks.Style = new HyperlinkStyle();
            extenderHyperlinks.Visible = true;
            this.visualExtender1.Hyperlinks = extenderHyperlinks;
            RequiredSigns extenderRequiredSigns = new RequiredSigns();
            extenderRequiredSigns.Style = new RequiredSignStyle();
            extenderRequiredSigns.Visible = true;
            this.visualExtender1.RequiredSigns = extenderRequiredSigns;
            Shadows extenderShadows = new Shadows();
            extenderShadows.Visible = true;
            this.visualExtender1.Shadows = extenderShadows;
            Theme extenderTheme = new Theme();
            extenderTheme.BackColor = System.Drawing.Color.FromArgb(100, 149, 237);
            extenderTheme.Brightness = ThemeBrightness.Normal;
            extenderTheme.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            extenderTheme.SelectionColor = System.Drawing.Color.FromArgb(255, 192, 111);
            this.visualExtender1.Theme = extenderTheme;
            TitleStyle extenderTitleStyle = new TitleStyle();
            extenderTitleStyle.Alignment = System.Drawing.ContentAlignment.TopLeft;
            extenderTitleStyle.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            extenderTitleStyle.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            extenderTitleStyle.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            extenderTitleStyle.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            extenderTitleStyle.TitleColor = System.Drawing.Color.White;
            TitleStrip extenderTitleStrip = new TitleStrip();
            extenderTitleStrip.Alignment = TitleStripAlignment.Left;
            extenderTitleStrip.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            extenderTitleStrip.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            extenderTitleStrip.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            extenderTitleStrip.Size = 5;
            extenderTitleStyle.TitleStrip = extenderTitleStrip;
            Titles extenderTitles = new Titles();
            extenderTitles.Style = extenderTitleStyle;
            extenderTitles.Visible = true;
            this.visualExtender1.Titles = extenderTitles;
            // 
            // FormEmployeeEdit
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            BackgroundStyle formBackgroundStyle = new BackgroundStyle();
            formBackgroundStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            formBackgroundStyle.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
            formBackgroundStyle.FadeColor = System.Drawing.Color.FromArgb(174, 202, 254);
            formBackgroundStyle.ImageStyle = new ImageStyle();
            WatermarkStyle formWatermarkStyle = new WatermarkStyle();
            formWatermarkStyle.Font = new System.Drawing.Font("Wingdings", 8.25F);
            formBackgroundStyle.WatermarkStyle = formWatermarkStyle;
            Background formBackground = new Background();
            formBackground.Style = formBackgroundStyle;
            formBackground.Visible = true;
            this.visualExtender1.SetBackground(this, formBackground);
            this.CancelButton = this.buttonCancel;
            CaptionControlStyle formCaptionDefault = new CaptionControlStyle();
            formCaptionDefault.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            formCaptionDefault.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            formCaptionDefault.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionControlStyle formCaptionDisabled = new CaptionControlStyle();
            formCaptionDisabled.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            formCaptionDisabled.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionControlStyle formCaptionFocus = new CaptionControlStyle();
            formCaptionFocus.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            formCaptionFocus.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionControlStyle formCaptionHover = new CaptionControlStyle();
            formCaptionHover.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            formCaptionHover.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            CaptionStyle formCaptionStyle = new CaptionStyle();
            formCaptionStyle.DefaultStyle = formCaptionDefault;
            formCaptionStyle.DisabledStyle = formCaptionDisabled;
            formCaptionStyle.FocusStyle = formCaptionFocus;
            formCaptionStyle.HoverStyle = formCaptionHover;
            Caption formCaption = new Caption();
            formCaption.Description = "";
            formCaption.Style = formCaptionStyle;
            formCaption.Text = "Caption";
            formCaption.Underline = false;
            formCaption.VisibleCaption = false;
            formCaption.VisibleShape = false;
            this.visualExtender1.SetCaption(this, formCaption);
            this.ClientSize = new System.Drawing.Size(447, 245);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            HyperlinkStyle formHyperlinkStyle = new HyperlinkStyle();
            formHyperlinkStyle.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            formHyperlinkStyle.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
            Hyperlink formHyperlink = new Hyperlink();
            formHyperlink.Style = formHyperlinkStyle;
            formHyperlink.Visible = false;
            this.visualExtender1.SetHyperlink(this, formHyperlink);
            this.Name = "FormEmployeeEdit";
            RequiredSignStyle formRequiredSignStyle = new RequiredSignStyle();
            formRequiredSignStyle.Color = System.Drawing.Color.FromArgb(255, 0, 0);
            RequiredSign formRequiredSign = new RequiredSign();
            formRequiredSign.Style = formRequiredSignStyle;
            formRequiredSign.Visible = false;
            this.visualExtender1.SetRequiredSign(this, formRequiredSign);
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            Shadow formShadow = new Shadow();
            formShadow.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            formShadow.Visible = false;
            this.visualExtender1.SetShadow(this, formShadow);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.visualExtender1.SetStyleSource(this, StyleSource.Host);
            this.Text = "Edit Employee";
            Title formTitle = new Title();
            formTitle.Image = ((System.Drawing.Image)(resources.GetObject("title2.Image")));
            TitleStyle formTitleStyle = new TitleStyle();
            formTitleStyle.Alignment = System.Drawing.ContentAlignment.TopLeft;
            formTitleStyle.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            formTitleStyle.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            formTitleStyle.FillStyle = PureComponents.EntrySet.FillStyle.Image;
            formTitleStyle.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            formTitleStyle.TitleColor = System.Drawing.Color.FromArgb(255, 255, 255);
            TitleStrip formTitleStrip = new TitleStrip();
            formTitleStrip.Alignment = TitleStripAlignment.Bottom;
            formTitleStrip.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
            formTitleStrip.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            formTitleStrip.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            formTitleStrip.Size = 2;
            formTitleStyle.TitleStrip = formTitleStrip;
            formTitle.Style = formTitleStyle;
            formTitle.SubtitleText = "Change employee information";
            formTitle.TitleText = "Edit Employee";
            formTitle.VisibleSubtitle = true;
            formTitle.VisibleTitle = true;
            formTitle.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, formTitle);
            this.Load += new System.EventHandler(this.FormEditEmployee_Load);
            this.LanguageChanged += new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(this.FormEmployeeEdit_LanguageChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderFullName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProviderNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Replaces the designer's placeholder texts with the current employee's values.
        /// </summary>
        private void FormEditEmployee_Load(object sender, EventArgs e)
        {
            // Reads the employee once, when the form first loads, so the current employee must
            // already be selected on _orderSubject before the dialog is shown.
            LoadData();
        }

        /// <summary>
        /// Runs every check even after one fails, so all bad fields show their error marks at once.
        /// Returns false if any check fails.
        /// </summary>
        private bool IsFormValid()
        {
            // Starts true and is only ever set to false, so a single failed check decides the
            // result.
            bool ok = true;
            // Length is counted after trimming, so surrounding spaces don't count toward the
            // 40-character limit.
            if (textBoxDisplayName.Text.Trim().Length > 40)
            {
                // A non-empty message shows the error icon next to the box, placed 3 pixels from
                // its edge.
                errorProviderFullName.SetError(textBoxDisplayName, "Name is to long");
                errorProviderFullName.SetIconPadding(textBoxDisplayName, 3);
                ok = false;
            }
            else
            {
                // Setting an empty message removes any icon left over from an earlier failed
                // check.
                errorProviderFullName.SetError(textBoxDisplayName, "");
            }
            
            // Cleared first so that a number that is now valid removes an earlier error mark.
            errorProviderNumber.SetError(textBoxEmployeeNumber, "");
            try
            {
                // Only checks that the text parses as an Int32. Leading and trailing spaces are
                // accepted, but empty text, "4.2" or a value above 2147483647 fails.
                Convert.ToInt32(textBoxEmployeeNumber.Text);
            }
            catch
            {
                // Reached on a FormatException or an OverflowException, for example for "abc" or
                // "9999999999".
                errorProviderNumber.SetError(textBoxEmployeeNumber, "Not a valid number");
                errorProviderNumber.SetIconPadding(textBoxEmployeeNumber, 3);
                ok = false;
            }

            // The user name is marked through the same error provider as the full name.
            if (textBoxUserName.Text.Trim().Length > 40)
            {
                // Error providers keep one message per control, so sharing this provider still
                // lets the full name and the user name carry separate marks.
                errorProviderFullName.SetError(textBoxUserName, "Name is to long");
                errorProviderFullName.SetIconPadding(textBoxUserName, 3);
                ok = false;
            }
            else
            {
                errorProviderFullName.SetError(textBoxUserName, "");
            }

            return ok;
        }

        /// <summary>
        /// Copies the current employee row into the controls and fields. With no current employee,
        /// every field is blanked, and the password and salt become empty.
        /// </summary>
        private void LoadData()
        {
            // With no row selected, the form opens blank instead of failing on a null row.
            if (_orderSubject.CurrentEmployeeItem == null)
            {
                textBoxDisplayName.Text = "";
                textBoxUserName.Text = "";
                textBoxEmployeeNumber.Text = "";
                checkBoxAdministratorRights.Checked = false;
                _password = "";
                _salt = "";
                return;
            }
            // Each column is read by name. For a DBNull value ToString returns an empty string,
            // while Convert.ToBoolean on a DBNull IsAdmin throws InvalidCastException.
            DataRowView currentEmployeeItem = _orderSubject.CurrentEmployeeItem;
            textBoxDisplayName.Text = currentEmployeeItem["FirstName"].ToString();
            textBoxUserName.Text = currentEmployeeItem["LastName"].ToString();
            textBoxEmployeeNumber.Text = currentEmployeeItem["EmployeeNumber"].ToString();
            checkBoxAdministratorRights.Checked = Convert.ToBoolean(currentEmployeeItem["IsAdmin"]);
            // The stored hash and salt are kept as loaded and later passed unchanged to Update
            // unless the password link replaces them.
            _password = currentEmployeeItem["Password"].ToString();
            _salt = currentEmployeeItem["Salt"].ToString();
        }

        /// <summary>
        /// The user name is stored trimmed and upper-cased, and the number is parsed the same way
        /// IsFormValid checked it.
        /// </summary>
        private void SaveData()
        {
            ((CALVENIA.HomeBase.cs.IEmployees)_orderSubject).Update(Convert.ToInt32(_orderSubject.CurrentEmployeeItem["EmployeeId"]),
                                textBoxUserName.Text.Trim().ToUpper(),
                                textBoxDisplayName.Text.Trim(),
                                Convert.ToInt32(textBoxEmployeeNumber.Text),
                                _password,
                                _salt,
                                checkBoxAdministratorRights.Checked);
            // Re-selects the saved employee by id after the update.
            if (_orderSubject.CurrentEmployeeItem != null)
            {
                _orderSubject.SelectedEmployee = Convert.ToInt32(_orderSubject.CurrentEmployeeItem["EmployeeId"]);
            }
            else
            {
                _orderSubject.SelectedEmployee = 1;
            }
        }

        /// <summary>
        /// Sets a new password without saving it; the new hash and salt reach the data only when OK
        /// runs SaveData afterwards.
        /// </summary>
        private void linkLabelChangePassword_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Dispose in the finally block releases the password dialog even if ShowDialog throws.
            FormPasswordEdit dlg = new FormPasswordEdit(this);
            try
            {
                // The password dialog works against the same subject object as this form.
                dlg.OrderSubject = this._orderSubject;
                DialogResult result = dlg.ShowDialog();
                // Any other result, such as Cancel, leaves the held hash and salt untouched.
                if (result == DialogResult.OK)
                {
                    // A fresh salt is made on every password change, and the hash covers salt plus
                    // the trimmed password. The result is held in the fields until OK saves it, so
                    // Cancel discards it.
                    _salt = CALVENIA.Utilities.PasswordProtection.GetSalt();
                    _password = CALVENIA.Utilities.PasswordProtection.HashString(_salt + dlg.Password.Trim());
                }
            }
            finally
            {
                dlg.Dispose();
                dlg = null;
            }
        }

        /// <summary>
        /// buttonOK has no DialogResult set, unlike buttonCancel, so the form closes only through
        /// Close here; as the AcceptButton, Enter also triggers this handler.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // If validation fails, the dialog stays open with the error marks shown.
            if (IsFormValid())
            {
                try
                {
                    SaveData();
                    this.Close();
                }
                catch (Exception ex)
                {
                    // If saving fails, the message is shown and the dialog stays open with the
                    // edits kept.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// The button's DialogResult of Cancel already ends a ShowDialog call, and Close also
        /// closes the form when it was shown without ShowDialog; Escape reaches here through
        /// CancelButton.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Replaces the designer's English captions, title and button texts with the resource
        /// strings for the current language.
        /// </summary>
        private void FormEmployeeEdit_LanguageChanged(object sender, EventArgs e)
        {
            this.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_EmployeeEdit;

            // Texts come from the Strings resource class, so they follow whatever culture it
            // resolves for the current thread.
            visualExtender1.GetTitle(this).TitleText = CALVENIA.HomeBase.Resources.Strings.Dialog_EmployeeEditTitle;
            visualExtender1.GetTitle(this).SubtitleText = CALVENIA.HomeBase.Resources.Strings.Dialog_EmployeeEditSubTitle;

            visualExtender1.GetCaption(textBoxDisplayName).Text = CALVENIA.HomeBase.Resources.Strings.Dialog_EmployeeEditLabelFullName;
            visualExtender1.GetCaption(textBoxUserName).Text = CALVENIA.HomeBase.Resources.Strings.Dialog_EmployeeEditLabelUserName;
            visualExtender1.GetCaption(textBoxEmployeeNumber).Text = CALVENIA.HomeBase.Resources.Strings.Dialog_EmployeeEditLabelNumber;
            // The check box and link label show their own Text, because the extender caption set
            // for the check box has an empty text and the link has no extender caption.
            checkBoxAdministratorRights.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_EmployeeEditLabelAdministrationRights;
            linkLabelChangePassword.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_EmployeeEditLabelChangePassword;
            buttonOK.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_EmployeeEditButtonOK;
            buttonCancel.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_EmployeeEditButtonCancel;
        }
    }
}
