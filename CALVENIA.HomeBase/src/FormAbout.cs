/*
 * Builds an About dialog that, when the form loads, fills its labels and a two-column component
 * list with several sources: assembly attributes, the product and runtime versions, the assembly's
 * references, the loaded IPluginHomeBase plugins and the current "HOMEBASEDB" version from
 * _orderSubject.Updates. It then shows the licence level and subscribes to SoftwareVersionChanged
 * so the level label stays current. Clicking a column header re-sorts the list through the nested
 * ListViewItemComparer. KeyDown and KeyUp keep Ctrl and Shift flags that the picture's
 * double-click reads to open hidden actions. LanguageChanged relabels only the fixed captions from
 * resource strings.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using System.Collections;

namespace CALVENIA.HomeBase
{
	/// <summary>
	/// Summary description for FormAbout.
	/// </summary>
	public class FormAbout : FormBase, Interfaces.IObserver {
		internal System.Windows.Forms.LinkLabel linkCompany;
		internal System.Windows.Forms.Label lblPartner;
		internal System.Windows.Forms.ListView listComponents;
		internal System.Windows.Forms.ColumnHeader ColumnHeader1;
		internal System.Windows.Forms.ColumnHeader ColumnHeader2;
		internal System.Windows.Forms.Label Label1;
		internal System.Windows.Forms.Label lblName;
		internal System.Windows.Forms.Label lblDescription;
		internal System.Windows.Forms.Label lblCopyright;
		internal System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button buttonClose;
		private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
		private System.Windows.Forms.Label labelLevel;



		/// <summary>
		///		Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public FormAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Sets Owner, so the dialog stays above that form and minimizes with it.
		/// </summary>
		public FormAbout(Form owner) : this()
		{
			Owner = owner;
		}
		
		/// <summary>
		///	Component designer generated code.
		///	Required method for Designer support - do not modify
		///	the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CALVENIA.HomeBase.FormAbout));
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            this.linkCompany = new System.Windows.Forms.LinkLabel();
            this.lblPartner = new System.Windows.Forms.Label();
            this.listComponents = new System.Windows.Forms.ListView();
            this.ColumnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.ColumnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.Label1 = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.labelLevel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.SuspendLayout();
            // 
            // linkCompany
            // 
            this.linkCompany.AccessibleDescription = "Link to CALVENIA AB";
            this.linkCompany.AccessibleName = "CALVENIA AB Link";
            this.linkCompany.BackColor = System.Drawing.Color.Transparent;
            this.linkCompany.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.linkCompany.LinkArea = new System.Windows.Forms.LinkArea(0, 22);
            this.linkCompany.Location = new System.Drawing.Point(72, 272);
            this.linkCompany.Name = "linkCompany";
            this.linkCompany.Size = new System.Drawing.Size(136, 16);
            this.visualExtender1.SetStyleSource(this.linkCompany, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.linkCompany.TabIndex = 33;
            this.linkCompany.TabStop = true;
            this.linkCompany.Text = "www.calvenia.example";
            this.linkCompany.UseCompatibleTextRendering = true;
            this.linkCompany.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCompany_LinkClicked);
            // 
            // lblPartner
            // 
            this.lblPartner.BackColor = System.Drawing.Color.Transparent;
            this.lblPartner.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPartner.Location = new System.Drawing.Point(8, 272);
            this.lblPartner.Name = "lblPartner";
            this.lblPartner.Size = new System.Drawing.Size(64, 16);
            this.visualExtender1.SetStyleSource(this.lblPartner, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.lblPartner.TabIndex = 32;
            this.lblPartner.Text = "Web Page:";
            // 
            // listComponents
            // 
            this.listComponents.AccessibleDescription = "Components List";
            this.listComponents.AccessibleName = "Components List";
            this.listComponents.BackColor = System.Drawing.SystemColors.Window;
            this.listComponents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ColumnHeader1,
            this.ColumnHeader2});
            this.listComponents.FullRowSelect = true;
            this.listComponents.GridLines = true;
            this.listComponents.Location = new System.Drawing.Point(8, 104);
            this.listComponents.Name = "listComponents";
            this.listComponents.Size = new System.Drawing.Size(376, 160);
            this.visualExtender1.SetStyleSource(this.listComponents, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.listComponents.TabIndex = 31;
            this.listComponents.UseCompatibleStateImageBehavior = false;
            this.listComponents.View = System.Windows.Forms.View.Details;
            this.listComponents.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listComponents_ColumnClick);
            // 
            // ColumnHeader1
            // 
            this.ColumnHeader1.Text = "Name";
            this.ColumnHeader1.Width = 172;
            // 
            // ColumnHeader2
            // 
            this.ColumnHeader2.Text = "Version";
            this.ColumnHeader2.Width = 199;
            // 
            // Label1
            // 
            this.Label1.AccessibleDescription = "Product components";
            this.Label1.AccessibleName = "Product Components";
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Label1.Location = new System.Drawing.Point(8, 88);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(112, 16);
            this.visualExtender1.SetStyleSource(this.Label1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.Label1.TabIndex = 30;
            this.Label1.Text = "Product components:";
            // 
            // lblName
            // 
            this.lblName.AccessibleDescription = "CALVENIA HomeBase";
            this.lblName.AccessibleName = "Name";
            this.lblName.BackColor = System.Drawing.Color.Transparent;
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblName.Location = new System.Drawing.Point(110, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(256, 20);
            this.visualExtender1.SetStyleSource(this.lblName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.lblName.TabIndex = 27;
            this.lblName.Text = "CALVENIA homebase";
            // 
            // lblDescription
            // 
            this.lblDescription.AccessibleDescription = "Truck Alignement Software";
            this.lblDescription.AccessibleName = "Description";
            this.lblDescription.BackColor = System.Drawing.Color.Transparent;
            this.lblDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDescription.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblDescription.Location = new System.Drawing.Point(110, 29);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(256, 19);
            this.visualExtender1.SetStyleSource(this.lblDescription, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.lblDescription.TabIndex = 28;
            this.lblDescription.Text = "< description >";
            // 
            // lblCopyright
            // 
            this.lblCopyright.AccessibleDescription = "Copyright 2005 CALVENIA AB.";
            this.lblCopyright.AccessibleName = "Copyright";
            this.lblCopyright.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyright.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblCopyright.Location = new System.Drawing.Point(8, 296);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(240, 16);
            this.visualExtender1.SetStyleSource(this.lblCopyright, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.lblCopyright.TabIndex = 34;
            this.lblCopyright.Text = "< copyright >";
            // 
            // lblVersion
            // 
            this.lblVersion.AccessibleDescription = "1.0.0.0";
            this.lblVersion.AccessibleName = "Version";
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblVersion.Location = new System.Drawing.Point(121, 48);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(160, 18);
            this.visualExtender1.SetStyleSource(this.lblVersion, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.lblVersion.TabIndex = 29;
            this.lblVersion.Text = "< version >";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(12, 9);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.visualExtender1.SetStyleSource(this.pictureBox1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.pictureBox1.TabIndex = 36;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonClose.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClose.Location = new System.Drawing.Point(256, 288);
            this.buttonClose.Name = "buttonClose";
            shadow1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow1.Visible = true;
            this.visualExtender1.SetShadow(this.buttonClose, shadow1);
            this.buttonClose.Size = new System.Drawing.Size(128, 24);
            this.visualExtender1.SetStyleSource(this.buttonClose, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.buttonClose.TabIndex = 37;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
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
            shadow2.Visible = true;
            this.visualExtender1.Shadows = shadow2;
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
            // labelLevel
            // 
            this.labelLevel.BackColor = System.Drawing.Color.Transparent;
            this.labelLevel.Location = new System.Drawing.Point(135, 67);
            this.labelLevel.Name = "labelLevel";
            this.labelLevel.Size = new System.Drawing.Size(96, 16);
            this.visualExtender1.SetStyleSource(this.labelLevel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.labelLevel.TabIndex = 38;
            this.labelLevel.Text = "<level>";
            this.labelLevel.Click += new System.EventHandler(this.labelLevel_Click);
            // 
            // FormAbout
            // 
            this.AccessibleDescription = "About form";
            this.AccessibleName = "About Form";
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            background1.Visible = true;
            this.visualExtender1.SetBackground(this, background1);
            this.ClientSize = new System.Drawing.Size(394, 319);
            this.Controls.Add(this.labelLevel);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.linkCompany);
            this.Controls.Add(this.lblPartner);
            this.Controls.Add(this.listComponents);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.lblDescription);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.lblVersion);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.KeyPreview = true;
            this.Name = "FormAbout";
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.Text = "About";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.FormAbout_KeyUp);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAbout_KeyDown);
            this.LanguageChanged += new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(this.FormAbout_LanguageChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#region Load
		private void AboutForm_Load(object sender, System.EventArgs e)
		{
			AssemblyDescriptionAttribute assemblyDescription = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(),typeof(AssemblyDescriptionAttribute));
			AssemblyCopyrightAttribute assemblyCopyright = (AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(),typeof(AssemblyCopyrightAttribute));

			lblDescription.Text = assemblyDescription.Description;
			// Application.ProductVersion reads the entry assembly's product version, which is not
			// necessarily this assembly's.
			lblVersion.Text = "Version: " + Application.ProductVersion;
			lblCopyright.Text = assemblyCopyright.Copyright;
			// Links[0] comes from the designer's LinkArea (0, 22). LinkClicked opens this
			// LinkData.
			linkCompany.Links[0].LinkData = "http://www.calvenia.example/";

			// .NET version
			listComponents.Items.Add(".NET").SubItems.Add(Environment.Version.ToString());

			// Names and versions of the references recorded in the assembly at build time.
			foreach(AssemblyName assemblyName in Assembly.GetExecutingAssembly().GetReferencedAssemblies())
			{
				// These versions come from the reference metadata written at build time, not from
				// the files actually loaded at run time.
				listComponents.Items.Add(assemblyName.Name).SubItems.Add(assemblyName.Version.ToString());
			}

			// The service must be registered and implement IPluginService, since the result is
			// used without a null check.
			Interfaces.IPluginService pluginService = Services.ServiceManager.Services.Service<Interfaces.IPluginService>() as Interfaces.IPluginService;
			// Only plugins that implement IPluginHomeBase are listed, under their full type name.
			foreach(object obj in pluginService.LoadedPlugins)
			{
				if (obj is Interfaces.IPluginHomeBase)
				{
					Interfaces.IPluginHomeBase plugin = obj as Interfaces.IPluginHomeBase;
					listComponents.Items.Add(plugin.GetType().ToString()).SubItems.Add(plugin.Version.ToString());
				}
			}
			
			// The database component is looked up under the key "HOMEBASEDB" but shown under a
			// fixed display name.
			cs.Update homeBaseDbVersion = _orderSubject.Updates.GetCurrentVersion("HOMEBASEDB");
			listComponents.Items.Add(@"CALVENIA.Homebase.Server").SubItems.Add(homeBaseDbVersion.Version.ToString());
				
			// Sort the list.
			this.listComponents.ListViewItemSorter = new ListViewItemComparer(0);

			// The label is filled once before subscribing, so it has a value even if no change
			// event ever fires.
			UpdateSoftwareVersion();
			// Keeps labelLevel in step with licence level changes while the dialog is open.
			_orderSubject.SoftwareVersionMgr.SoftwareVersionChanged += new Interfaces.SoftwareVersionChangedHandler(this.SoftwareVersionMgr_SoftwareVersionChanged);
		}
		
		private void butInfo_Click(object sender, System.EventArgs e)
		{
			try
			{
				Process.Start("MSInfo32.exe");
			}
			catch{} // Exception: ignore
		}

		private void linkCompany_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				// Opens the address with the shell's default handler. Any failure is ignored.
				Process.Start((string)e.Link.LinkData);
			}
			catch{} // Exception: ignore
		}
		#endregion Load

		#region Unload
		/// <summary>
		/// components owns visualExtender1, so disposing it also releases the extender.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose (disposing);
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			GC.Collect();
			Close();
		}
		#endregion Unload

		#region Events
		/// <summary>
		/// Orders rows by the text of one column using culture-sensitive comparison. Column 0 is
		/// the item text, and every row must have a subitem at norvedex.
		/// </summary>
		class ListViewItemComparer : IComparer
		{
			/// <summary>
			/// Index into SubItems, where 0 is the item's own text and 1 is the Version column.
			/// </summary>
			private int norvedex;
			public ListViewItemComparer()
			{
				norvedex = 0;
			}
			public ListViewItemComparer(int column)
			{
				norvedex = column;
			}
			public int Compare(object x, object y)
			{
				return String.Compare(((ListViewItem)x).SubItems[norvedex].Text,
					((ListViewItem)y).SubItems[norvedex].Text);
			}
		}

		private void listComponents_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			// Assigning a new sorter re-sorts the list at once. The order is always ascending, so
			// clicking the same column again does not reverse it.
			this.listComponents.ListViewItemSorter = new ListViewItemComparer(e.Column);
		}

		#endregion Events

		#region HelpEvents
		/// <summary>
		/// Ctrl and Shift held together run the default-settings command, and Shift alone opens
		/// FormTeam. Both flags are cleared afterwards either way.
		/// </summary>
		private void pictureBox1_DoubleClick(object sender, System.EventArgs e)
		{
			// Both keys are tested first; testing Shift first would let Ctrl+Shift fall into the
			// Shift-only branch.
			if (_ctrlKeyPressed && _shiftKeyPressed)
			{
				_orderSubject.CmdMgr.CommandDefaultSettings.Execute(this);
			}
			else if (_shiftKeyPressed)
			{
				FormTeam teamForm = new FormTeam();
				teamForm.ShowDialog();
				// A form shown with ShowDialog is not disposed when it closes, so it is disposed
				// here explicitly.
				teamForm.Dispose();
			}

			_ctrlKeyPressed = false;
			_shiftKeyPressed = false;
		}

		/// <summary>
		/// Shared by the key handlers and pictureBox1_DoubleClick; each is true only between a
		/// key's KeyDown and the next KeyUp of any key.
		/// </summary>
		private bool _ctrlKeyPressed = false;
		private bool _shiftKeyPressed = false;
		/// <summary>
		/// KeyPreview is on, so the form sees these keys before the focused control does.
		/// </summary>
		private void FormAbout_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyCode reports ControlKey and ShiftKey for the modifier keys themselves, as opposed
			// to the Control and Shift modifier flags.
			if (e.KeyCode == Keys.ControlKey)
				_ctrlKeyPressed = true;
			if  (e.KeyCode == Keys.ShiftKey)
				_shiftKeyPressed = true;
		}

		/// <summary>
		/// Releasing any key clears both flags, so the keys must still be held at the double-click.
		/// </summary>
		private void FormAbout_KeyUp(object sender, KeyEventArgs e)
		{
			_ctrlKeyPressed = false;
			_shiftKeyPressed = false;
		}

		#endregion HelpEvents

		private void FormAbout_LanguageChanged(object sender, EventArgs e)
		{
			this.lblName.Text = CALVENIA.HomeBase.Resources.Strings.Lable_ProgramName;
			this.Label1.Text = CALVENIA.HomeBase.Resources.Strings.Label_ProductComponents;
			this.lblPartner.Text = CALVENIA.HomeBase.Resources.Strings.Label_WebPage;
			this.buttonClose.Text = CALVENIA.HomeBase.Resources.Strings.Dialog_ErrorClose;
		}

		/// <summary>
		/// A licence level not listed here leaves labelLevel's current text unchanged.
		/// </summary>
		private void UpdateSoftwareVersion()
		{
			// Each listed level maps to a fixed English text that is not taken from the resource
			// strings, so it does not change on LanguageChanged.
			switch(_orderSubject.HomeBaseLicenceLevel)
			{
				case Interfaces.HomeBaseLicenceLevelType.Basic:
					this.labelLevel.Text = "Basic";
					break;
				case Interfaces.HomeBaseLicenceLevelType.Professional:
					this.labelLevel.Text = "Professional";
					break;
				case Interfaces.HomeBaseLicenceLevelType.Premium:
					this.labelLevel.Text  = "Premium";
					break;
				case Interfaces.HomeBaseLicenceLevelType.Server:
					this.labelLevel.Text  = "Server";
					break;
				case Interfaces.HomeBaseLicenceLevelType.TaSync:
					this.labelLevel.Text = "TA-Sync";
					break;
			}
		}

		private void labelLevel_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Runs on every SoftwareVersionChanged raised while this form is subscribed and re-reads
		/// the level from _orderSubject.
		/// </summary>
		private void SoftwareVersionMgr_SoftwareVersionChanged(object sender)
		{
			this.UpdateSoftwareVersion();
		}
	}
}
