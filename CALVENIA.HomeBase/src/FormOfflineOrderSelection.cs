/*
 * Lets the user tick work orders for offline use. On load the form fills its typed dataset through
 * the IOrders view of _orderSubject. It then copies each order row with state 0, 1 or 2 into a new
 * Order and lists those orders unticked. OK sets DialogResult to OK and closes, and the caller
 * then reads SelectedOrders for the ticked Order objects. Cancel, or Esc through CancelButton,
 * returns Cancel instead, and a language change rewrites the window and title strings from
 * resources.
 */
namespace CALVENIA.HomeBase
{
	using CALVENIA.HomeBase.Resources;
	using CALVENIA.Utilities;
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Windows.Forms;

	/// <summary>
	/// Form displayed to allow the user to choose the work orders
	/// for offline operation
	/// </summary>
	public class FormOfflineOrderSelection : 
		FormBase
	{
		//	First we have all of the controls displayed
		//{{BEGIN
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Panel panel3;
		/// <summary>
		/// Items are Order objects, not rows; with no DisplayMember set, the list shows whatever
		/// each Order's ToString returns.
		/// </summary>
		private System.Windows.Forms.CheckedListBox checkedListBoxOrders;
		//	END

		/// <summary>
		/// Required designer variable
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Data.DataView dataViewOrders;
		private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
		/// <summary>
		/// Filled once in the Load handler and the only source of the rows that UpdateCheckbox
		/// reads.
		/// </summary>
		private CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject datasetOrderSubject1;

		public FormOfflineOrderSelection()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Chains to the parameterless constructor first, so the controls exist before Owner is set
		/// and the dialog belongs to the given form.
		/// </summary>
		public FormOfflineOrderSelection(System.Windows.Forms.Form owner)
			: this()
		{
			this.Owner = owner;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					// visualExtender1 was created with this.components, so disposing the container
					// also releases the extender.
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOfflineOrderSelection));
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			this.panel1 = new System.Windows.Forms.Panel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panel3 = new System.Windows.Forms.Panel();
			this.checkedListBoxOrders = new System.Windows.Forms.CheckedListBox();
			this.dataViewOrders = new System.Data.DataView();
			this.datasetOrderSubject1 = new CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject();
			this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataViewOrders)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.datasetOrderSubject1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.Controls.Add(this.buttonOK);
			this.panel1.Controls.Add(this.buttonCancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 325);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(589, 40);
			this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.panel1.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOK.Location = new System.Drawing.Point(381, 8);
			this.buttonOK.Name = "buttonOK";
			shadow1.Visible = true;
			this.visualExtender1.SetShadow(this.buttonOK, shadow1);
			this.buttonOK.Size = new System.Drawing.Size(96, 24);
			this.visualExtender1.SetStyleSource(this.buttonOK, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "&OK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCancel.Location = new System.Drawing.Point(485, 8);
			this.buttonCancel.Name = "buttonCancel";
			shadow2.Visible = true;
			this.visualExtender1.SetShadow(this.buttonCancel, shadow2);
			this.buttonCancel.Size = new System.Drawing.Size(96, 24);
			this.visualExtender1.SetStyleSource(this.buttonCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.buttonCancel.TabIndex = 0;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.Transparent;
			this.panel3.Controls.Add(this.checkedListBoxOrders);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel3.Location = new System.Drawing.Point(0, 39);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(589, 286);
			this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.panel3.TabIndex = 2;
			// 
			// checkedListBoxOrders
			// 
			this.checkedListBoxOrders.Dock = System.Windows.Forms.DockStyle.Fill;
			this.checkedListBoxOrders.Location = new System.Drawing.Point(0, 0);
			this.checkedListBoxOrders.Name = "checkedListBoxOrders";
			this.checkedListBoxOrders.Size = new System.Drawing.Size(589, 274);
			this.visualExtender1.SetStyleSource(this.checkedListBoxOrders, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Custom);
			this.checkedListBoxOrders.TabIndex = 0;
			// 
			// dataViewOrders
			// 
			this.dataViewOrders.Table = datasetOrderSubject1.Orders;
			// 
			// datasetOrderSubject1
			// 
			((System.Data.DataSet)(this.datasetOrderSubject1)).DataSetName = "DatasetOrderSubject";
			((System.Data.DataSet)(this.datasetOrderSubject1)).Locale = new System.Globalization.CultureInfo("en-US");
			((System.Data.DataSet)(this.datasetOrderSubject1)).SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// backgroundStyle1
			// 
			backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(225)), ((System.Byte)(234)), ((System.Byte)(251)));
			backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(160)));
			backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(130)), ((System.Byte)(169)), ((System.Byte)(240)));
			backgroundStyle1.ImageStyle = imageStyle1;
			watermarkStyle1.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle1.WatermarkStyle = watermarkStyle1;
			backgrounds1.Style = backgroundStyle1;
			backgrounds1.Visible = true;
			this.visualExtender1.Backgrounds = backgrounds1;
			// 
			// captions1
			// 
			captionStyle1.DefaultStyle = captionControlStyle1;
			captionStyle1.DisabledStyle = captionControlStyle2;
			captionStyle1.FocusStyle = captionControlStyle3;
			captionStyle1.HoverStyle = captionControlStyle4;
			captions1.Style = captionStyle1;
			captions1.VisibleCaption = true;
			captions1.VisibleShape = true;
			// 
			// visualExtender1
			// 
			this.visualExtender1.Captions = captions1;
			this.visualExtender1.HostingForm = this;
			// 
			// Hyperlinks
			// 
			hyperlinks1.Style = hyperlinkStyle1;
			hyperlinks1.Visible = true;
			this.visualExtender1.Hyperlinks = hyperlinks1;
			// 
			// requiredSigns1
			// 
			requiredSigns1.Style = requiredSignStyle1;
			requiredSigns1.Visible = true;
			this.visualExtender1.RequiredSigns = requiredSigns1;
			// 
			// shadow3
			// 
			shadow3.Visible = true;
			this.visualExtender1.Shadows = shadow3;
			// 
			// theme1
			// 
			theme1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(149)), ((System.Byte)(237)));
			theme1.Brightness = 0;
			theme1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			theme1.SelectionColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(111)));
			this.visualExtender1.Theme = theme1;
			// 
			// titles1
			// 
			titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(145)), ((System.Byte)(179)), ((System.Byte)(242)));
			titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(26)), ((System.Byte)(97)), ((System.Byte)(226)));
			titleStyle1.FillStyle = ((PureComponents.EntrySet.FillStyle)(1));
			titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStyle1.TitleColor = System.Drawing.Color.White;
			titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
			titleStrip1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(192)));
			titleStrip1.FillStyle = ((PureComponents.EntrySet.FillStyle)(1));
			titleStrip1.Size = 5;
			titleStyle1.TitleStrip = titleStrip1;
			titles1.Style = titleStyle1;
			titles1.Visible = true;
			this.visualExtender1.Titles = titles1;
			// 
			// FormOfflineOrderSelection
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(160)));
			backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(174)), ((System.Byte)(202)), ((System.Byte)(254)));
			backgroundStyle2.ImageStyle = imageStyle2;
			watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle2.WatermarkStyle = watermarkStyle2;
			background1.Style = backgroundStyle2;
			background1.Visible = true;
			this.visualExtender1.SetBackground(this, background1);
			this.CancelButton = this.buttonCancel;
			caption1.Description = "";
			captionControlStyle5.FillStyle = ((PureComponents.EntrySet.FillStyle)(2));
			captionControlStyle5.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle5.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle2.DefaultStyle = captionControlStyle5;
			captionControlStyle6.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle6.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle2.DisabledStyle = captionControlStyle6;
			captionControlStyle7.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle7.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle2.FocusStyle = captionControlStyle7;
			captionControlStyle8.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle8.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle2.HoverStyle = captionControlStyle8;
			caption1.Style = captionStyle2;
			caption1.Text = "Caption";
			caption1.Underline = false;
			caption1.VisibleCaption = true;
			caption1.VisibleShape = true;
			this.visualExtender1.SetCaption(this, caption1);
			this.ClientSize = new System.Drawing.Size(589, 365);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			hyperlinkStyle2.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			hyperlinkStyle2.HoverColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(255)));
			hyperlink1.Style = hyperlinkStyle2;
			hyperlink1.Visible = false;
			this.visualExtender1.SetHyperlink(this, hyperlink1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormOfflineOrderSelection";
			this.Padding = new System.Windows.Forms.Padding(0, 39, 0, 0);
			requiredSignStyle2.Color = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			requiredSign1.Style = requiredSignStyle2;
			requiredSign1.Visible = false;
			this.visualExtender1.SetRequiredSign(this, requiredSign1);
			shadow4.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			shadow4.Visible = false;
			this.visualExtender1.SetShadow(this, shadow4);
			this.visualExtender1.SetStyleSource(this, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(1)));
			this.Text = "Offline Order Selection";
			titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(145)), ((System.Byte)(179)), ((System.Byte)(242)));
			titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(26)), ((System.Byte)(97)), ((System.Byte)(226)));
			titleStyle2.FillStyle = ((PureComponents.EntrySet.FillStyle)(4));
			titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStyle2.TitleColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
			titleStrip2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStrip2.FillStyle = ((PureComponents.EntrySet.FillStyle)(2));
			titleStrip2.Size = 2;
			titleStyle2.TitleStrip = titleStrip2;
			title1.Style = titleStyle2;
			title1.SubtitleText = "Please select the order you want to use in offline mode.";
			title1.TitleText = "Offline Order Selection";
			title1.VisibleSubtitle = true;
			title1.VisibleTitle = true;
			title1.VisibleTitleStrip = true;
			this.visualExtender1.SetTitle(this, title1);
			this.Load += new System.EventHandler(this.FormOfflineOrderSelection_Load);
			this.VisibleChanged += new System.EventHandler(this.FormOfflineOrderSelection_VisibleChanged);
			this.LanguageChanged += new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(this.FormOfflineOrderSelection_LanguageChanged);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataViewOrders)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.datasetOrderSubject1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The work orders selected
		/// </summary>
		public CALVENIA.HomeBase.cs.Order[] SelectedOrders
		{
			// Items are read in the order the list shows them, which is OrderStr descending, not
			// the order the user ticked them.
			get
			{
				System.Collections.ArrayList ret = new System.Collections.ArrayList();
				for(int i = 0; i < this.checkedListBoxOrders.CheckedItems.Count; i++)
				{
					ret.Add(this.checkedListBoxOrders.CheckedItems[i]);
				}

				// ArrayList.ToArray with a type yields a typed array, so the cast below holds;
				// nothing ticked gives an empty array, not null.
				return (CALVENIA.HomeBase.cs.Order[])ret.ToArray(typeof(CALVENIA.HomeBase.cs.Order));
			}
		}

		private void FormOfflineOrderSelection_Load(
			object sender, 
			System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				((CALVENIA.HomeBase.cs.IOrders)_orderSubject).Fill(this.datasetOrderSubject1);

				// Runs only after Fill returns; if Fill throws, this call is skipped and the list
				// stays empty.
				this.UpdateCheckbox();
			}
			catch(System.Exception se)
			{
				// The error is shown, not rethrown, so the form still opens; OK then returns an
				// empty SelectedOrders array.
				System.Windows.Forms.MessageBox.Show(this, se.Message, this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
			finally
			{
				// In finally so the wait cursor is reset even after a failed load.
				this.Cursor = Cursors.Default;
			}
		}

		private void UpdateCheckbox()
		{
			System.Collections.ArrayList dataSource = new System.Collections.ArrayList();
			// Only state values 0, 1 and 2 are listed, sorted by OrderStr descending; CurrentRows
			// leaves out deleted rows.
			CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject.OrdersRow[] rows = (CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject.OrdersRow[])this.datasetOrderSubject1.Orders.Select("OrderState = 0 or OrderState = 1 or OrderState = 2", "OrderStr DESC", DataViewRowState.CurrentRows);

			if(rows.Length != 0)
			{
				//	Loop through each row of the dataset adding the appropriate entries
				// to the list
				foreach(CALVENIA.HomeBase.cs.DataSets.DatasetOrderSubject.OrdersRow rw in rows)
				{
					// Each row is copied into its own Order, so the list items and the caller's
					// result stay apart from the dataset rows.
					CALVENIA.HomeBase.cs.Order or = new CALVENIA.HomeBase.cs.Order();

					or.OrderId = rw.OrderId;
					or.CustomerId = rw.CustomerId;
					or.OrderStr = rw.OrderStr;
					or.OrderDate = rw.OrderDate;
					// A row with no ChangeDate falls back to its OrderDate, so a row with
					// OrderDate D and a null ChangeDate yields an Order whose ChangeDate is D.
					or.ChangeDate = rw.IsChangeDateNull() ? rw.OrderDate : rw.ChangeDate;
					or.OrderState = rw.OrderState;
					or.VehicleId = rw.VehicleId;
					or.Comments = rw.Comments;
					or.EmployeeId = rw.EmployeeId;
					or.Milage = rw.Milage;
					// A null Milage2 becomes 0 and a null VehicleId2 becomes 1, so every Order
					// carries a value for both fields.
					or.Milage2 = rw.IsMilage2Null() ? 0 : rw.Milage2;
					or.VehicleId2 = rw.IsVehicleId2Null() ? 1 : rw.VehicleId2;

					dataSource.Add(or);
				}
			}

			// Yields a typed array, which is empty when no row matched the state filter.
			CALVENIA.HomeBase.cs.Order[] orders = (CALVENIA.HomeBase.cs.Order[])dataSource.ToArray(typeof(CALVENIA.HomeBase.cs.Order));

			foreach(CALVENIA.HomeBase.cs.Order order in orders)
			{
				// BeginUpdate and EndUpdate wrap each single Add, so redrawing is held back per
				// item, not for the whole batch.
				this.checkedListBoxOrders.BeginUpdate();
				// Items are appended, never cleared, so a second call would list every order
				// twice.
				this.checkedListBoxOrders.Items.Add(order, System.Windows.Forms.CheckState.Unchecked);
				this.checkedListBoxOrders.EndUpdate();
			}
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult is what lets the caller tell OK from Cancel before it reads
			// SelectedOrders.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		private void FormOfflineOrderSelection_VisibleChanged(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Wired to the base form's LanguageChanged event in InitializeComponent. Only the window
		/// title and the extender title and subtitle are switched here; the button captions keep
		/// their designer text.
		/// </summary>
		private void FormOfflineOrderSelection_LanguageChanged(object sender, System.EventArgs e)
		{
			// Title bar and extender title use the same resource so both always show the same
			// text.
			this.Text = CALVENIA.HomeBase.Resources.Strings.DialogFormOfflineOrderSelectionTitle;
			this.visualExtender1.GetTitle(this).TitleText = CALVENIA.HomeBase.Resources.Strings.DialogFormOfflineOrderSelectionTitle;
			this.visualExtender1.GetTitle(this).SubtitleText = CALVENIA.HomeBase.Resources.Strings.DialogFormOfflineOrderSelectionSubtitle;
		}
	}
}
