namespace CALVENIA.HomeBase
{
    partial class FormCustomerSearch
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if( _dataView != null )
                {
                    _dataView.Dispose();
                    _dataView = null;
                }

                if (components != null)
                {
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption6 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption7 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption8 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption9 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption10 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption11 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption12 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption13 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption14 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption15 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle22 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle23 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle24 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Flag flag1 = new PureComponents.EntrySet.Extenders.VisualExtender.Flag();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink5 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCustomerSearch));
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dbNavigator1 = new CALVENIA.HomeBase.Controls.DbNavigator();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.buttonClear = new System.Windows.Forms.Button();
            this._txtCustomerId = new System.Windows.Forms.TextBox();
            this._txtCompanyName = new System.Windows.Forms.TextBox();
            this._txtFirstName = new System.Windows.Forms.TextBox();
            this._txtLastName = new System.Windows.Forms.TextBox();
            this._txtContactTitle = new System.Windows.Forms.TextBox();
            this._txtAddress = new System.Windows.Forms.TextBox();
            this._txtCity = new System.Windows.Forms.TextBox();
            this._txtRegion = new System.Windows.Forms.TextBox();
            this._txtPostalCode = new System.Windows.Forms.TextBox();
            this._txtCountry = new System.Windows.Forms.TextBox();
            this._txtPhone = new System.Windows.Forms.TextBox();
            this._txtFax = new System.Windows.Forms.TextBox();
            this._txtEmail = new System.Windows.Forms.TextBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            this.panel3.SuspendLayout();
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
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.splitter1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 45);
            this.panel1.Name = "panel1";
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.panel1.Size = new System.Drawing.Size(738, 483);
            this.panel1.TabIndex = 6;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.dataGrid1);
            this.panel4.Controls.Add(this.dbNavigator1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(0, 252);
            this.panel4.Name = "panel4";
            this.visualExtender1.SetStyleSource(this.panel4, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.panel4.Size = new System.Drawing.Size(738, 191);
            this.panel4.TabIndex = 14;
            // 
            // dataGrid1
            // 
            this.dataGrid1.AllowNavigation = false;
            this.dataGrid1.BackgroundColor = System.Drawing.Color.White;
            this.dataGrid1.CaptionText = "Result";
            this.dataGrid1.DataMember = "";
            this.dataGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(0, 24);
            this.dataGrid1.Name = "dataGrid1";
            this.visualExtender1.SetStyleSource(this.dataGrid1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.dataGrid1.ReadOnly = true;
            this.dataGrid1.Size = new System.Drawing.Size(738, 167);
            this.dataGrid1.TabIndex = 15;
            this.dataGrid1.DoubleClick += new System.EventHandler(this.dataGrid1_DoubleClick);
            // 
            // dbNavigator1
            // 
            this.dbNavigator1.BackColor = System.Drawing.Color.Transparent;
            this.dbNavigator1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dbNavigator1.Location = new System.Drawing.Point(0, 0);
            this.dbNavigator1.Name = "dbNavigator1";
            this.visualExtender1.SetStyleSource(this.dbNavigator1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.dbNavigator1.ShowEditButtons = false;
            this.dbNavigator1.Size = new System.Drawing.Size(738, 24);
            this.dbNavigator1.TabIndex = 16;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.buttonOK);
            this.panel3.Controls.Add(this.buttonCancel);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 443);
            this.panel3.Name = "panel3";
            this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.panel3.Size = new System.Drawing.Size(738, 40);
            this.panel3.TabIndex = 10;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.BackColor = System.Drawing.SystemColors.Control;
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
            this.visualExtender1.SetCaption(this.buttonOK, caption1);
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this.buttonOK, hyperlink1);
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(568, 8);
            this.buttonOK.Name = "buttonOK";
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonOK, requiredSign1);
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOK, shadow2);
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonOK, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Value);
            this.buttonOK.TabIndex = 6;
            this.buttonOK.Text = "&OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.Control;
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
            this.visualExtender1.SetCaption(this.buttonCancel, caption2);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink2.Style = hyperlinkStyle3;
            hyperlink2.Visible = false;
            this.visualExtender1.SetHyperlink(this.buttonCancel, hyperlink2);
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(658, 8);
            this.buttonCancel.Name = "buttonCancel";
            requiredSign2.Style = requiredSignStyle3;
            requiredSign2.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonCancel, requiredSign2);
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.buttonCancel, shadow3);
            this.buttonCancel.Size = new System.Drawing.Size(72, 24);
            this.visualExtender1.SetStyleSource(this.buttonCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Value);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.splitter1.Location = new System.Drawing.Point(0, 248);
            this.splitter1.Name = "splitter1";
            this.visualExtender1.SetStyleSource(this.splitter1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.splitter1.Size = new System.Drawing.Size(738, 4);
            this.splitter1.TabIndex = 11;
            this.splitter1.TabStop = false;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.buttonSearch);
            this.panel2.Controls.Add(this.buttonClear);
            this.panel2.Controls.Add(this._txtCustomerId);
            this.panel2.Controls.Add(this._txtCompanyName);
            this.panel2.Controls.Add(this._txtFirstName);
            this.panel2.Controls.Add(this._txtLastName);
            this.panel2.Controls.Add(this._txtContactTitle);
            this.panel2.Controls.Add(this._txtAddress);
            this.panel2.Controls.Add(this._txtCity);
            this.panel2.Controls.Add(this._txtRegion);
            this.panel2.Controls.Add(this._txtPostalCode);
            this.panel2.Controls.Add(this._txtCountry);
            this.panel2.Controls.Add(this._txtPhone);
            this.panel2.Controls.Add(this._txtFax);
            this.panel2.Controls.Add(this._txtEmail);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.visualExtender1.SetStyleSource(this.panel2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.panel2.Size = new System.Drawing.Size(738, 248);
            this.panel2.TabIndex = 15;
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.BackColor = System.Drawing.SystemColors.Control;
            caption3.Description = "";
            captionStyle4.DefaultStyle = captionControlStyle13;
            captionStyle4.DisabledStyle = captionControlStyle14;
            captionStyle4.FocusStyle = captionControlStyle15;
            captionStyle4.HoverStyle = captionControlStyle16;
            caption3.Style = captionStyle4;
            caption3.Text = "Caption";
            caption3.Underline = false;
            caption3.VisibleCaption = false;
            caption3.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonSearch, caption3);
            this.buttonSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink3.Style = hyperlinkStyle4;
            hyperlink3.Visible = false;
            this.visualExtender1.SetHyperlink(this.buttonSearch, hyperlink3);
            this.buttonSearch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonSearch.Location = new System.Drawing.Point(576, 216);
            this.buttonSearch.Name = "buttonSearch";
            requiredSign3.Style = requiredSignStyle4;
            requiredSign3.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonSearch, requiredSign3);
            shadow4.Visible = true;
            this.visualExtender1.SetShadow(this.buttonSearch, shadow4);
            this.buttonSearch.Size = new System.Drawing.Size(72, 24);
            this.visualExtender1.SetStyleSource(this.buttonSearch, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Value);
            this.buttonSearch.TabIndex = 40;
            this.buttonSearch.Text = "&Search";
            this.buttonSearch.UseVisualStyleBackColor = false;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // buttonClear
            // 
            this.buttonClear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClear.BackColor = System.Drawing.SystemColors.Control;
            caption4.Description = "";
            captionStyle5.DefaultStyle = captionControlStyle17;
            captionStyle5.DisabledStyle = captionControlStyle18;
            captionStyle5.FocusStyle = captionControlStyle19;
            captionStyle5.HoverStyle = captionControlStyle20;
            caption4.Style = captionStyle5;
            caption4.Text = "Caption";
            caption4.Underline = false;
            caption4.VisibleCaption = false;
            caption4.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonClear, caption4);
            this.buttonClear.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink4.Style = hyperlinkStyle5;
            hyperlink4.Visible = false;
            this.visualExtender1.SetHyperlink(this.buttonClear, hyperlink4);
            this.buttonClear.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonClear.Location = new System.Drawing.Point(656, 216);
            this.buttonClear.Name = "buttonClear";
            requiredSign4.Style = requiredSignStyle5;
            requiredSign4.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonClear, requiredSign4);
            shadow5.Visible = true;
            this.visualExtender1.SetShadow(this.buttonClear, shadow5);
            this.buttonClear.Size = new System.Drawing.Size(72, 24);
            this.visualExtender1.SetStyleSource(this.buttonClear, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Value);
            this.buttonClear.TabIndex = 39;
            this.buttonClear.Text = "&Clear";
            this.buttonClear.UseVisualStyleBackColor = false;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // _txtCustomerId
            // 
            caption5.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption5.AutoSize = false;
            caption5.Description = "";
            caption5.Size = 100;
            caption5.Text = "Customer ID:";
            caption5.Underline = false;
            caption5.VisibleCaption = true;
            caption5.VisibleShape = true;
            this.visualExtender1.SetCaption(this._txtCustomerId, caption5);
            this._txtCustomerId.Location = new System.Drawing.Point(16, 24);
            this._txtCustomerId.Name = "_txtCustomerId";
            this.visualExtender1.SetStyleSource(this._txtCustomerId, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this._txtCustomerId.Size = new System.Drawing.Size(184, 20);
            this._txtCustomerId.TabIndex = 13;
            this._txtCustomerId.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtCustomerId_KeyDown);
            this._txtCustomerId.Validating += new System.ComponentModel.CancelEventHandler(this._txtCustomerId_Validating);
            // 
            // _txtCompanyName
            // 
            caption6.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption6.AutoSize = false;
            caption6.Description = "";
            caption6.Size = 100;
            caption6.Text = "Company Name:";
            caption6.Underline = false;
            caption6.VisibleCaption = true;
            caption6.VisibleShape = true;
            this.visualExtender1.SetCaption(this._txtCompanyName, caption6);
            this._txtCompanyName.Location = new System.Drawing.Point(16, 72);
            this._txtCompanyName.MaxLength = 40;
            this._txtCompanyName.Name = "_txtCompanyName";
            this.visualExtender1.SetStyleSource(this._txtCompanyName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this._txtCompanyName.Size = new System.Drawing.Size(184, 20);
            this._txtCompanyName.TabIndex = 15;
            this._txtCompanyName.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtCustomerId_KeyDown);
            // 
            // _txtFirstName
            // 
            caption7.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption7.AutoSize = false;
            caption7.Description = "";
            caption7.Size = 100;
            caption7.Text = "First Name:";
            caption7.Underline = false;
            caption7.VisibleCaption = true;
            caption7.VisibleShape = true;
            this.visualExtender1.SetCaption(this._txtFirstName, caption7);
            this._txtFirstName.Location = new System.Drawing.Point(16, 120);
            this._txtFirstName.MaxLength = 40;
            this._txtFirstName.Name = "_txtFirstName";
            this.visualExtender1.SetStyleSource(this._txtFirstName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this._txtFirstName.Size = new System.Drawing.Size(184, 20);
            this._txtFirstName.TabIndex = 17;
            this._txtFirstName.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtCustomerId_KeyDown);
            // 
            // _txtLastName
            // 
            caption8.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption8.AutoSize = false;
            caption8.Description = "";
            caption8.Size = 100;
            caption8.Text = "Last Name:";
            caption8.Underline = false;
            caption8.VisibleCaption = true;
            caption8.VisibleShape = true;
            this.visualExtender1.SetCaption(this._txtLastName, caption8);
            this._txtLastName.Location = new System.Drawing.Point(16, 168);
            this._txtLastName.MaxLength = 40;
            this._txtLastName.Name = "_txtLastName";
            this.visualExtender1.SetStyleSource(this._txtLastName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this._txtLastName.Size = new System.Drawing.Size(184, 20);
            this._txtLastName.TabIndex = 19;
            this._txtLastName.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtCustomerId_KeyDown);
            // 
            // _txtContactTitle
            // 
            this._txtContactTitle.Location = new System.Drawing.Point(504, 96);
            this._txtContactTitle.MaxLength = 30;
            this._txtContactTitle.Name = "_txtContactTitle";
            this.visualExtender1.SetStyleSource(this._txtContactTitle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this._txtContactTitle.Size = new System.Drawing.Size(200, 20);
            this._txtContactTitle.TabIndex = 21;
            this._txtContactTitle.Visible = false;
            this._txtContactTitle.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtCustomerId_KeyDown);
            // 
            // _txtAddress
            // 
            caption9.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption9.AutoSize = false;
            caption9.Description = "";
            caption9.Size = 100;
            caption9.Text = "Address:";
            caption9.Underline = false;
            caption9.VisibleCaption = true;
            caption9.VisibleShape = true;
            this.visualExtender1.SetCaption(this._txtAddress, caption9);
            this._txtAddress.Location = new System.Drawing.Point(16, 216);
            this._txtAddress.MaxLength = 60;
            this._txtAddress.Name = "_txtAddress";
            this.visualExtender1.SetStyleSource(this._txtAddress, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this._txtAddress.Size = new System.Drawing.Size(184, 20);
            this._txtAddress.TabIndex = 23;
            this._txtAddress.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtCustomerId_KeyDown);
            // 
            // _txtCity
            // 
            caption10.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption10.AutoSize = false;
            caption10.Description = "";
            caption10.Size = 100;
            caption10.Text = "City:";
            caption10.Underline = false;
            caption10.VisibleCaption = true;
            caption10.VisibleShape = true;
            this.visualExtender1.SetCaption(this._txtCity, caption10);
            this._txtCity.Location = new System.Drawing.Point(216, 72);
            this._txtCity.MaxLength = 15;
            this._txtCity.Name = "_txtCity";
            this.visualExtender1.SetStyleSource(this._txtCity, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this._txtCity.Size = new System.Drawing.Size(200, 20);
            this._txtCity.TabIndex = 25;
            this._txtCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtCustomerId_KeyDown);
            // 
            // _txtRegion
            // 
            this._txtRegion.Location = new System.Drawing.Point(504, 64);
            this._txtRegion.MaxLength = 15;
            this._txtRegion.Name = "_txtRegion";
            this.visualExtender1.SetStyleSource(this._txtRegion, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this._txtRegion.Size = new System.Drawing.Size(200, 20);
            this._txtRegion.TabIndex = 27;
            this._txtRegion.Visible = false;
            this._txtRegion.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtCustomerId_KeyDown);
            // 
            // _txtPostalCode
            // 
            caption11.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption11.AutoSize = false;
            caption11.Description = "";
            caption11.Size = 100;
            caption11.Text = "Zip Code:";
            caption11.Underline = false;
            caption11.VisibleCaption = true;
            caption11.VisibleShape = true;
            this.visualExtender1.SetCaption(this._txtPostalCode, caption11);
            this._txtPostalCode.Location = new System.Drawing.Point(216, 120);
            this._txtPostalCode.MaxLength = 10;
            this._txtPostalCode.Name = "_txtPostalCode";
            this.visualExtender1.SetStyleSource(this._txtPostalCode, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this._txtPostalCode.Size = new System.Drawing.Size(200, 20);
            this._txtPostalCode.TabIndex = 29;
            this._txtPostalCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtCustomerId_KeyDown);
            // 
            // _txtCountry
            // 
            this._txtCountry.Location = new System.Drawing.Point(504, 32);
            this._txtCountry.MaxLength = 15;
            this._txtCountry.Name = "_txtCountry";
            this.visualExtender1.SetStyleSource(this._txtCountry, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this._txtCountry.Size = new System.Drawing.Size(200, 20);
            this._txtCountry.TabIndex = 31;
            this._txtCountry.Visible = false;
            this._txtCountry.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtCustomerId_KeyDown);
            // 
            // _txtPhone
            // 
            caption12.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption12.AutoSize = false;
            caption12.Description = "";
            caption12.Size = 100;
            caption12.Text = "Phone:";
            caption12.Underline = false;
            caption12.VisibleCaption = true;
            caption12.VisibleShape = true;
            this.visualExtender1.SetCaption(this._txtPhone, caption12);
            this._txtPhone.Location = new System.Drawing.Point(216, 168);
            this._txtPhone.MaxLength = 24;
            this._txtPhone.Name = "_txtPhone";
            this.visualExtender1.SetStyleSource(this._txtPhone, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this._txtPhone.Size = new System.Drawing.Size(200, 20);
            this._txtPhone.TabIndex = 33;
            this._txtPhone.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtCustomerId_KeyDown);
            // 
            // _txtFax
            // 
            caption13.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption13.AutoSize = false;
            caption13.Description = "";
            caption13.Size = 100;
            caption13.Text = "Fax:";
            caption13.Underline = false;
            caption13.VisibleCaption = true;
            caption13.VisibleShape = true;
            this.visualExtender1.SetCaption(this._txtFax, caption13);
            this._txtFax.Location = new System.Drawing.Point(216, 216);
            this._txtFax.MaxLength = 24;
            this._txtFax.Name = "_txtFax";
            this.visualExtender1.SetStyleSource(this._txtFax, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this._txtFax.Size = new System.Drawing.Size(200, 20);
            this._txtFax.TabIndex = 35;
            this._txtFax.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtCustomerId_KeyDown);
            // 
            // _txtEmail
            // 
            caption14.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption14.AutoSize = false;
            caption14.Description = "";
            caption14.Size = 100;
            caption14.Text = "e-mail:";
            caption14.Underline = false;
            caption14.VisibleCaption = true;
            caption14.VisibleShape = true;
            this.visualExtender1.SetCaption(this._txtEmail, caption14);
            this._txtEmail.Location = new System.Drawing.Point(216, 24);
            this._txtEmail.MaxLength = 96;
            this._txtEmail.Name = "_txtEmail";
            this.visualExtender1.SetStyleSource(this._txtEmail, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this._txtEmail.Size = new System.Drawing.Size(200, 20);
            this._txtEmail.TabIndex = 37;
            this._txtEmail.KeyDown += new System.Windows.Forms.KeyEventHandler(this._txtCustomerId_KeyDown);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
            // 
            // FormCustomerSearch
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Control;
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = true;
            this.visualExtender1.SetBackground(this, background1);
            caption15.Description = "";
            captionControlStyle21.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            captionControlStyle21.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            captionStyle6.DefaultStyle = captionControlStyle21;
            captionControlStyle22.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            captionControlStyle22.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            captionStyle6.DisabledStyle = captionControlStyle22;
            captionControlStyle23.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            captionControlStyle23.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            captionStyle6.FocusStyle = captionControlStyle23;
            captionControlStyle24.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            captionControlStyle24.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            captionStyle6.HoverStyle = captionControlStyle24;
            caption15.Style = captionStyle6;
            caption15.Text = "Caption";
            caption15.Underline = false;
            caption15.VisibleCaption = true;
            caption15.VisibleShape = true;
            this.visualExtender1.SetCaption(this, caption15);
            this.ClientSize = new System.Drawing.Size(738, 528);
            this.Controls.Add(this.panel1);
            flag1.Color = System.Drawing.Color.FromArgb(255, 0, 0);
            flag1.Data = null;
            flag1.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.TopRight;
            flag1.Shape = PureComponents.EntrySet.Extenders.VisualExtender.FlagShape.Triangle;
            flag1.Visible = true;
            this.visualExtender1.SetFlag(this, flag1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            hyperlinkStyle6.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            hyperlinkStyle6.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
            hyperlink5.Style = hyperlinkStyle6;
            hyperlink5.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink5);
            this.MaximizeBox = true;
            this.MinimumSize = new System.Drawing.Size(640, 534);
            this.Name = "FormCustomerSearch";
            this.Padding = new System.Windows.Forms.Padding(0, 45, 0, 0);
            requiredSignStyle6.Color = System.Drawing.Color.FromArgb(255, 0, 0);
            requiredSign5.Style = requiredSignStyle6;
            requiredSign5.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign5);
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            shadow6.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            shadow6.Visible = false;
            this.visualExtender1.SetShadow(this, shadow6);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Value);
            title1.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
            title1.ShowDescription = true;
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle2.TitleColor = System.Drawing.Color.FromArgb(255, 255, 255);
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Top;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            titleStrip2.Size = 2;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Search/Filter";
            title1.TitleText = "Customer Search";
            title1.VisibleSubtitle = true;
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title1);
            this.Load += new System.EventHandler(this.FormCustomerSearch_Load);
            this.LanguageChanged += new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(this.FormCustomerSearch_LanguageChanged);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private CALVENIA.HomeBase.Controls.DbNavigator dbNavigator1;
        private System.Windows.Forms.TextBox _txtCustomerId;
        private System.Windows.Forms.TextBox _txtCompanyName;
        private System.Windows.Forms.TextBox _txtFirstName;
        private System.Windows.Forms.TextBox _txtLastName;
        private System.Windows.Forms.TextBox _txtContactTitle;
        private System.Windows.Forms.TextBox _txtAddress;
        private System.Windows.Forms.TextBox _txtCity;
        private System.Windows.Forms.TextBox _txtRegion;
        private System.Windows.Forms.TextBox _txtPostalCode;
        private System.Windows.Forms.TextBox _txtCountry;
        private System.Windows.Forms.TextBox _txtPhone;
        private System.Windows.Forms.TextBox _txtFax;
        private System.Windows.Forms.TextBox _txtEmail;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonSearch;
    }
}
