/*
 * A Windows Forms dialog that lists the licenses of the loaded licensed plugins and lets the user
 * start the external RegisterLicense.exe tool to register them. Each time the list is built, it
 * asks the plugin service for licensed plugins and checks every license criterion. It adds one row
 * per criterion and keeps a PluginInfo in the row's Tag. Register, from the button or the context
 * menu, starts RegisterLicense elevated and stores its process id. The Activated and Close paths
 * read that id: they reload the list while the tool is known, and on close they post a registered
 * window message asking the tool to exit. The constructor registers that message id in a static
 * field before any close request can be posted.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Resources;

using PureComponents.EntrySet.Extenders.VisualExtender;


using CALVENIA.HomeBase.ds;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.HomeBase.Resources;
using CALVENIA.HomeBase.Utils;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace CALVENIA.HomeBase
{
    /// <summary>
    /// Dialog to present and manage plugins
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1508")]
    public class FormPluginManager : FormBase, IObserver
    {
        #region Private Variables
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// The visual extender draws the title band, backgrounds and button shadows;
        /// CheckLicensStatus and the LanguageChanged handler read its per-control settings back
        /// through GetShadow and GetTitle, which works because InitializeComponent assigns a shadow
        /// to buttonRegister and a title to the form.
        /// </summary>
        private VisualExtender visualExtender1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonCancel;


        // the process Id/Handle of the RegisterLicense module that has been started
        private int registrationProcessId = -1;
        // the process object corresponding to RegisterLicense
        private Process registrationProcess = null;

        /// <summary>
        /// Rows are rebuilt by UpdatePluginList; each row's Tag holds a PluginInfo, and the four
        /// subitems are name, version, status text and days left, indexed 0 to 3 by the sort
        /// comparer.
        /// </summary>
        internal System.Windows.Forms.ListView listView1;
        internal System.Windows.Forms.ColumnHeader columnHeaderName;
        internal System.Windows.Forms.ColumnHeader columnHeaderVersion;
        private System.Windows.Forms.ColumnHeader columnHeaderLicensType;
        private System.Windows.Forms.ColumnHeader columnHeaderDaysLeft;
        private System.Windows.Forms.ColumnHeader Startup;
        private System.Windows.Forms.Button buttonRegister;
        private System.Windows.Forms.ColumnHeader Licens;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenu contextMenu1;
        /// <summary>
        /// Shows the system shield icon beside the Register button, matching the elevated start of
        /// RegisterLicense.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxShield;
        private System.Windows.Forms.MenuItem menuItemRegister;
        /// <summary>
        /// Holds the id that RegisterWindowMessage returned; CloseRegistrationLicenseProcess posts
        /// it as the close request to RegisterLicense's main window.
        /// </summary>
        private static uint registerWindowsMessageResult;

        /// <summary>
        /// Queues a message to a window without waiting for it to be handled; returns false when
        /// the post fails.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, uint wMsg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// CharSet.Auto selects the Unicode variant of RegisterWindowMessage on current Windows
        /// versions.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern uint RegisterWindowMessage(string msg);
        #endregion

        /// <summary>
        /// InitializeComponent must run first because the shield picture box is created there and
        /// its size is read on the next step.
        /// </summary>
        public FormPluginManager()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The Bitmap constructor with a Size scales the icon to the picture box, 24 by 24 as
            // set in InitializeComponent.
            this.pictureBoxShield.Image = new Bitmap(SystemIcons.Shield.ToBitmap(), new Size(this.pictureBoxShield.Width, this.pictureBoxShield.Height));

            // Both this process and RegisterLicense must register the same string to get the same
            // message id; the id is system-wide, so storing it in a static is shared by every
            // instance of the dialog.
            registerWindowsMessageResult = RegisterWindowMessage("Calvenia_Close_RegisterLicense");
        }

        /// <summary>
        /// Chains to the parameterless constructor so designer setup and message registration
        /// happen before the owner is assigned.
        /// </summary>
        public FormPluginManager(System.Windows.Forms.Form owner):this()
        {
            this.Owner = owner;
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033")]
        protected override void Dispose(bool disposing)
        {
            // The visual extender was created with this.components as its container, so disposing
            // components also disposes it.
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPluginManager));
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderVersion = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLicensType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDaysLeft = new System.Windows.Forms.ColumnHeader();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.menuItemRegister = new System.Windows.Forms.MenuItem();
            this.panel3 = new System.Windows.Forms.Panel();
            this.Startup = new System.Windows.Forms.ColumnHeader();
            this.Licens = new System.Windows.Forms.ColumnHeader();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pictureBoxShield = new System.Windows.Forms.PictureBox();
            this.buttonRegister = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxShield)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8);
            this.panel1.Size = new System.Drawing.Size(548, 272);
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
            this.panel1.TabIndex = 0;
            // 
            // listView1
            // 
            this.listView1.AccessibleDescription = "Components List";
            this.listView1.AccessibleName = "Components List";
            this.listView1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderVersion,
            this.columnHeaderLicensType,
            this.columnHeaderDaysLeft});
            this.listView1.ContextMenu = this.contextMenu1;
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.GridLines = true;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(8, 8);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(532, 240);
            this.visualExtender1.SetStyleSource(this.listView1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
            this.listView1.TabIndex = 32;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView1_ItemSelectionChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 215;
            // 
            // columnHeaderVersion
            // 
            this.columnHeaderVersion.Text = "Version";
            this.columnHeaderVersion.Width = 117;
            // 
            // columnHeaderLicensType
            // 
            this.columnHeaderLicensType.Text = "Licens";
            this.columnHeaderLicensType.Width = 111;
            // 
            // columnHeaderDaysLeft
            // 
            this.columnHeaderDaysLeft.Text = "Days Left";
            this.columnHeaderDaysLeft.Width = 75;
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemRegister});
            // 
            // menuItemRegister
            // 
            this.menuItemRegister.Index = 0;
            this.menuItemRegister.Text = "Register";
            this.menuItemRegister.Click += new System.EventHandler(this.menuItemRegister_Click);
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(8, 248);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(532, 16);
            this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
            this.panel3.TabIndex = 2;
            // 
            // Startup
            // 
            this.Startup.Text = "Startup";
            // 
            // Licens
            // 
            this.Licens.Text = "Licens";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.pictureBoxShield);
            this.panel2.Controls.Add(this.buttonRegister);
            this.panel2.Controls.Add(this.buttonCancel);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 322);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(548, 40);
            this.visualExtender1.SetStyleSource(this.panel2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
            this.panel2.TabIndex = 1;
            // 
            // pictureBoxShield
            // 
            this.pictureBoxShield.Location = new System.Drawing.Point(8, 8);
            this.pictureBoxShield.Name = "pictureBoxShield";
            this.pictureBoxShield.Size = new System.Drawing.Size(24, 24);
            this.visualExtender1.SetStyleSource(this.pictureBoxShield, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
            this.pictureBoxShield.TabIndex = 13;
            this.pictureBoxShield.TabStop = false;
            // 
            // buttonRegister
            // 
            this.buttonRegister.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonRegister.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonRegister.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonRegister.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonRegister.Location = new System.Drawing.Point(38, 8);
            this.buttonRegister.Name = "buttonRegister";
            shadow1.Visible = true;
            this.visualExtender1.SetShadow(this.buttonRegister, shadow1);
            this.buttonRegister.Size = new System.Drawing.Size(120, 24);
            this.visualExtender1.SetStyleSource(this.buttonRegister, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
            this.buttonRegister.TabIndex = 12;
            this.buttonRegister.Text = "&Register";
            this.buttonRegister.UseVisualStyleBackColor = false;
            this.buttonRegister.Click += new System.EventHandler(this.buttonRegister_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(426, 8);
            this.buttonCancel.Name = "buttonCancel";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonCancel, shadow2);
            this.buttonCancel.Size = new System.Drawing.Size(112, 24);
            this.visualExtender1.SetStyleSource(this.buttonCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
            this.buttonCancel.TabIndex = 11;
            this.buttonCancel.Text = "&Close";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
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
            shadow3.Visible = true;
            this.visualExtender1.Shadows = shadow3;
            theme1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
            theme1.Brightness = PureComponents.EntrySet.Extenders.VisualExtender.BrightnessEffect.Default;
            theme1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            theme1.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
            this.visualExtender1.Theme = theme1;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Flat;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.Flat;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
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
            caption1.Description = "";
            captionControlStyle5.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            captionControlStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle5.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionControlStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle6.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionControlStyle7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle7.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.FocusStyle = captionControlStyle7;
            captionControlStyle8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle8.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.HoverStyle = captionControlStyle8;
            caption1.Style = captionStyle2;
            caption1.Text = "Caption";
            caption1.Underline = false;
            caption1.VisibleCaption = false;
            caption1.VisibleShape = false;
            this.visualExtender1.SetCaption(this, caption1);
            // 
            // FormPluginManager
            // 
            this.ClientSize = new System.Drawing.Size(548, 362);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            hyperlinkStyle2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle2.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink1);
            this.Name = "FormPluginManager";
            this.Padding = new System.Windows.Forms.Padding(0, 50, 0, 0);
            requiredSignStyle2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign1);
            shadow4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow4.Visible = false;
            this.visualExtender1.SetShadow(this, shadow4);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.Text = "Licenses";
            title1.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
            title1.ShowDescription = true;
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle2.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Right;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            titleStrip2.Size = 2;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Manages plugins and licenses";
            title1.TitleText = "Licenses";
            title1.VisibleSubtitle = true;
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title1);
            this.LanguageChanged += new LanguageChangedEventHandler(this.FormPluginManager_LanguageChanged);
            this.Activated += new System.EventHandler(this.FormPluginManager_Activated);
            this.Load += new System.EventHandler(this.FormPluginManager_Load);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxShield)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Rebuilds the whole list on every call; it is reached from Load, from closing the
        /// registration tool and from each activation while a registration process id is held.
        /// </summary>
        private void UpdatePluginList()
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            try
            {
                // BeginUpdate and EndUpdate stop the list from repainting once per added row while
                // it is refilled.
                this.listView1.BeginUpdate();
                // Clearing first means repeated refreshes replace the rows and their PluginInfo
                // tags instead of adding duplicates.
                this.listView1.Items.Clear();

                IPluginService pluginService = (IPluginService)(ServiceManager.Services.Service<IPluginService>());
                var pluginList = pluginService.GetPluginsOfType(typeof(ILicensedPlugin), false);

                foreach (object o in pluginList)
                {
                    // Entries that do not implement ILicensedPlugin are skipped, so only licensed
                    // plugins produce rows.
                    if (o is ILicensedPlugin)
                    {
                        ILicensedPlugin plugin = (ILicensedPlugin)o;
                        // One row per LicenseCriteria, so a plugin with several licenses appears
                        // several times; the index is kept in the Tag to identify which one.
                        for (int counter = 0; counter < plugin.Licenses.Length; counter++)
                        {
                            LicenseCriteria lc = plugin.Licenses[counter];
                            // The license is checked again on each refresh, so status and days
                            // left reflect registrations made since the last one.
                            LicenseInformation li = Utils.LicenseManager.CheckLicense(lc);
                            // Strips the "CALVENIA" text from the caption wherever it occurs, e.g.
                            // "CALVENIA Reports" becomes " Reports" with a leading space.
                            ListViewItem lvi = this.listView1.Items.Add(lc.Caption.Replace("CALVENIA", ""));
                            // Ties the row back to its plugin, the checked status and the position
                            // of the criterion in plugin.Licenses.
                            PluginInfo plgInfo = new PluginInfo();
                            plgInfo.LicensStatus = li;
                            plgInfo.Plugin = plugin;
                            plgInfo.LicensCriteriaIndex = counter;
                            lvi.Tag = plgInfo;
                            lvi.SubItems.Add(plugin.Version.ToString());
                           
                            // Starts empty, so a status not matched below produces a blank status
                            // column.
                            string str = "";
                            // A status not listed here leaves the column empty.
                            switch (li.Status)
                            {
                                case LicenseStatusType.Unknown://Unknown
                                    str = Strings.Unknown;
                                    break;
                                case LicenseStatusType.Invalid:
                                    str = Strings.Invalid;
                                    break;
                                case LicenseStatusType.ProductInvalid:
                                    str = Strings.ProductInvalid;
                                    break;
                                case LicenseStatusType.VersionInvalid:
                                    str = Strings.VersionInvalid;
                                    break;
                                case LicenseStatusType.Demo:
                                    str = Strings.Demo;
                                    break;
                                case LicenseStatusType.Volatile:
                                    str = Strings.Volatile;
                                    break;
                                case LicenseStatusType.Permanent:
                                    str = Strings.Permanent;
                                    break;
                                case LicenseStatusType.Expired:
                                    str = Strings.Expired;
                                    break;
                                case LicenseStatusType.Tampered:
                                    str = Strings.Tampered;
                                    break;
                            }
                            lvi.SubItems.Add(str);
                            // Shown as the raw number, so the column sorts as text: "10" sorts
                            // before "9".
                            lvi.SubItems.Add(li.NumberOfDaysLeft.ToString());
                        }
                    }
                }
                this.listView1.EndUpdate();
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
            // Runs after the cursor is reset and outside the try, so an exception while loading
            // the list skips this notification.
            this._orderSubject.CmdMgr.CommandPluginUpdate.Execute(this);
        }

        /// <summary>
        /// The list is filled when the form first loads, not in the constructor.
        /// </summary>
        private void FormPluginManager_Load(object sender, System.EventArgs e)
        {
            UpdatePluginList();
        }

        /// <summary>
        /// Assigning ListViewItemSorter makes the ListView sort its items immediately with the new
        /// comparer.
        /// </summary>
        private void listView1_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
        {
            // Each click sets a new comparer, which re-sorts ascending; there is no toggle to
            // descending order.
            this.listView1.ListViewItemSorter = new ListViewItemComparer(e.Column);
        }

        /// <summary>
        /// Compares two rows by the text of one subitem; the parameterless constructor leaves the
        /// index at 0, which sorts by name.
        /// </summary>
        private class ListViewItemComparer : System.Collections.IComparer
        {
            /// <summary>
            /// Index of the subitem compared, taken from the clicked column; 0 is name, 1 version,
            /// 2 status, 3 days left.
            /// </summary>
            private int norvedex;

            public ListViewItemComparer()
            {
            }

            public ListViewItemComparer(int column)
            {
                this.norvedex = column;
            }

            public int Compare(object x, object y)
            {
                // Ordinal of culture-aware text comparison only; numbers and versions are not
                // compared by value.
                return String.Compare(((ListViewItem)x).SubItems[norvedex].Text, ((ListViewItem)y).SubItems[norvedex].Text);
            }
        }

        /// <summary>
        /// Register is offered for Unknown, Invalid, Demo and Expired licenses; all other states
        /// hide the button and disable the menu item.
        /// </summary>
        private void CheckLicensStatus(LicenseInformation LicensInfo)
        {
            // Starts false, so a status outside the listed cases also hides Register.
            bool isChecked = false;
            switch (LicensInfo.Status)
            {
                case LicenseStatusType.Unknown://Unknown
                    isChecked = true;
                    break;
                case LicenseStatusType.Invalid:
                    isChecked = true;
                    break;
                case LicenseStatusType.ProductInvalid:
                    isChecked = false;
                    break;
                case LicenseStatusType.VersionInvalid:
                    isChecked = false;
                    break;
                case LicenseStatusType.Demo:
                    isChecked = true;
                    break;
                case LicenseStatusType.Volatile:
                    isChecked = false;
                    break;
                case LicenseStatusType.Permanent:
                    isChecked = false;
                    break;
                case LicenseStatusType.Expired:
                    isChecked = true;
                    break;
                case LicenseStatusType.Tampered:
                    isChecked = false;
                    break;
            }
            // The shadow follows the button's visibility so no shadow is drawn where the button is
            // hidden.
            this.visualExtender1.GetShadow(this.buttonRegister).Visible = isChecked;
            // Sets Enabled and Visible to the same value in one expression.
            buttonRegister.Visible = (this.buttonRegister.Enabled = isChecked);

            // Keeps the context-menu entry in step with the button, so both ways to register are
            // offered or refused together.
            this.menuItemRegister.Enabled = isChecked;
        }

        /// <summary>
        /// Starts RegisterLicense.exe, taking over the id of a running instance if there is one;
        /// the stored id is later used by the Activated and Close paths.
        /// </summary>
        private void DoModuleRegistration()
        {
            // The relative path is resolved against the current working directory, not the
            // application folder.
            if (File.Exists(@"RegisterLicense.exe"))
            {
                try
                {
                    #region try to start RegisterLicense
                    
                    // has the window been started
                    Process[] processes = Process.GetProcessesByName("RegisterLicense");
                    // Only the first match is used when several RegisterLicense processes are
                    // running.
                    if (processes.Length > 0)
                    {
                        // already running process
                        this.registrationProcess = processes[0];
                        this.registrationProcessId = processes[0].Id;

                        // StartInfo is set on an object obtained from GetProcessesByName, so the
                        // Start call below launches a further RegisterLicense rather than bringing
                        // the running one forward.
                        this.registrationProcess.StartInfo.UseShellExecute = true;
                        this.registrationProcess.StartInfo.Verb = "runas";
                        this.registrationProcess.StartInfo.FileName = "RegisterLicense.exe";
                        this.registrationProcess.StartInfo.Domain = "CALVENIA.HomeBase";
                    }
                   
                    // no registration process known yet, create a new one
                    if (this.registrationProcess == null && this.registrationProcessId == -1)
                    {
                        this.registrationProcess = new Process();
                        this.registrationProcess.StartInfo.UseShellExecute = true;
                        this.registrationProcess.StartInfo.Verb = "runas";
                        this.registrationProcess.StartInfo.FileName = "RegisterLicense.exe";
                        this.registrationProcess.StartInfo.Domain = "CALVENIA.HomeBase";

                        // language configuration
                        IConfigurationService configService = (IConfigurationService)ServiceManager.Services.Service<IConfigurationService>();
                        // The culture name is the only argument, so RegisterLicense starts in the
                        // same language as this application.
                        this.registrationProcess.StartInfo.Arguments = configService.HomeBaseConfiguration.CultureName;
                    }
                    // With UseShellExecute and the "runas" verb the tool starts elevated; if the
                    // user declines the elevation prompt, Start throws Win32Exception, which is
                    // caught below and leaves registrationProcessId unchanged.
                    this.registrationProcess.Start();
                    // Keeps an id taken from an already running instance instead of overwriting it
                    // with the id of the process just started.
                    if (this.registrationProcessId == -1)
                    {
                        // The id lets later code find the process again through GetProcessById
                        // without keeping the Process object alive.
                        this.registrationProcessId = this.registrationProcess.Id;
                    }
                    #endregion
                }
                catch (System.ComponentModel.Win32Exception)
                {
                }
            }
            else
            {
                // Shown when RegisterLicense.exe is missing from the working directory.
                System.Windows.Forms.MessageBox.Show(this, "Could not load the plugin manager", "Warning", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The button and the context-menu item share the same registration routine.
        /// </summary>
        private void buttonRegister_Click(object sender, System.EventArgs e)
        {
            this.DoModuleRegistration();
        }

        private void menuItemRegister_Click(object sender, System.EventArgs e)
        {
            this.DoModuleRegistration();
        }

        /// <summary>
        /// Replaces the designer's English texts with localized strings; the title and subtitle are
        /// held by the visual extender, not the form, so they are set through GetTitle.
        /// </summary>
        private void FormPluginManager_LanguageChanged(object sender, System.EventArgs e)
        {
            this.Text = Strings.Dialog_Licenses;

            this.visualExtender1.GetTitle(this).TitleText = Strings.Dialog_LicensesTitle;
            this.visualExtender1.GetTitle(this).SubtitleText = Strings.Dialog_LicensesSubTitle;

            this.columnHeaderName.Text = Strings.Dialog_LicensesLabelName;
            this.columnHeaderVersion.Text = Strings.Dialog_LicensesLabelVersion;
            this.columnHeaderLicensType.Text = Strings.Dialog_LicensesLabelLicens;
            this.columnHeaderDaysLeft.Text = Strings.Dialog_LicensesLabelDaysLeft;

            this.buttonRegister.Text = Strings.Dialog_LicensesLabelRegister;
            this.buttonCancel.Text = Strings.Dialog_LicensesLabelClose;
        }

        /// <summary>
        /// Holds what a list row refers to; Plugin is typed as object and LicensCriteriaIndex stays
        /// -1 until UpdatePluginList sets the criterion's position.
        /// </summary>
        private class PluginInfo
        {
            public object Plugin;
            public LicenseInformation LicensStatus;
            public int LicensCriteriaIndex = -1;
        }

        /// <summary>
        /// The button is also the form's CancelButton, so pressing Escape raises this Click handler
        /// too and runs the same shutdown.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // check if the registration process has been started
            CloseRegistrationLicenseProcess();
            // The registration tool is asked to close before this dialog closes.
            this.Close();
        }

        /// <summary>
        /// Asks a RegisterLicense started or adopted by this dialog to close by posting the
        /// registered message to its main window, then reloads the list and forgets the id.
        /// </summary>
        private void CloseRegistrationLicenseProcess()
        {
            // -1 means no registration process has been started from this dialog.
            if (this.registrationProcessId != -1)
            {
                try
                {
                    // does the registration process exist
                    Process regProcess = Process.GetProcessById(this.registrationProcessId);

                    // PostMessage only queues the request and returns at once; false means the
                    // post failed (for example a zero MainWindowHandle when the tool has no main
                    // window yet), not that the tool refused to close.
                    if (regProcess != null && !PostMessage(regProcess.MainWindowHandle, registerWindowsMessageResult, IntPtr.Zero, IntPtr.Zero))
                    {
                        // Shown only when the post itself failed; if the post succeeds, no check
                        // is made that the tool actually exited.
                        System.Windows.Forms.MessageBox.Show(this, "Could not close RegisterLicense. Please exit the registration manually.", "Warning");
                    }
                }
                catch (ArgumentException)
                {
                    // there is no such process, do nothing
                }
                catch (InvalidOperationException)
                {
                    // if the process was stopped for some reason ignore it
                }
                finally
                {
                    // Runs whether or not the close request was posted, so the list is reloaded
                    // and the id cleared even when the process has already gone.
                    this.UpdatePluginList();
                    // Cleared after the refresh so a later Activated event no longer polls the old
                    // process id.
                    this.registrationProcessId = -1;
                }
            }
        }

        /// <summary>
        /// Activated fires when the user switches back from the registration tool, which is when
        /// license changes can be seen.
        /// </summary>
        private void FormPluginManager_Activated(object sender, EventArgs e)
        {
            CheckRegistrationProcessRunning();
        }

        /// <summary>
        /// Polls the stored id: while the tool runs, each activation reloads the list; once it has
        /// exited, ArgumentException clears the id and the finally block reloads one last time.
        /// Example: tool running, reload and keep the id; tool gone, reload and set the id to -1;
        /// next activation, nothing happens.
        /// </summary>
        private void CheckRegistrationProcessRunning()
        {
            if (registrationProcessId != -1)
            {
                try
                {
                    // check if the process with the given ID is still running
                    Process.GetProcessById(registrationProcessId);
                }
                catch (ArgumentException)
                {
                    this.registrationProcessId = -1;
                }
                catch (InvalidOperationException)
                {
                    // if the process was stopped for some reason ignore it
                }
                finally
                {
                    // The list is reloaded on every activation while an id is held, so returning
                    // from RegisterLicense shows any new license state.
                    this.UpdatePluginList();
                }
            }
        }

        /// <summary>
        /// Handles selection events from mouse and keyboard alike, and the selection is cleared as
        /// it is made.
        /// </summary>
        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                // Immediately deselects any item, so the list never keeps a selection.
                e.Item.Selected = false;
            }
        }
    }
}
