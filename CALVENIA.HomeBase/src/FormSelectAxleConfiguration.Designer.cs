namespace CALVENIA.HomeBase
{
    partial class FormSelectAxleConfiguration
    {
        private System.ComponentModel.IContainer components;
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ComboBox comboBoxVehicleType;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListView lvFirstVehicle;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panel3;
        private CALVENIA.HomeBase.FrameListView.FrameListView frameListViewAxles;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.ListView lvSecondVehicle;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CALVENIA.HomeBase.Utils.Commander.Disconnect(_buttonCommandNew);
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectAxleConfiguration));
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] { "4x2" }, 11, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem(new string[] { "6x2" }, 11, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] { "8x2" }, 11, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem(new string[] { "8x2 Tag" }, 11, System.Drawing.Color.Empty, System.Drawing.Color.Empty, new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow7 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow8 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background2 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow9 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title2 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbTrailerType = new System.Windows.Forms.ComboBox();
            this.lvSecondVehicle = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.frameListViewAxles = new CALVENIA.HomeBase.FrameListView.FrameListView();
            this.lvFirstVehicle = new System.Windows.Forms.ListView();
            this.comboBoxVehicleType = new System.Windows.Forms.ComboBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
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
            titleStyle1.FillStyle = ((PureComponents.EntrySet.FillStyle)(1));
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = ((PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment)(0));
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            titleStrip1.FillStyle = ((PureComponents.EntrySet.FillStyle)(1));
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.cbTrailerType);
            this.panel2.Controls.Add(this.lvSecondVehicle);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.lvFirstVehicle);
            this.panel2.Controls.Add(this.comboBoxVehicleType);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 50);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(8);
            this.panel2.Size = new System.Drawing.Size(952, 486);
            this.visualExtender1.SetStyleSource(this.panel2, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(0)));
            this.panel2.TabIndex = 0;
            // 
            // cbTrailerType
            // 
            caption1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption1.Description = "";
            captionControlStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionControlStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionControlStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            captionStyle2.FocusStyle = captionControlStyle7;
            captionControlStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            captionStyle2.HoverStyle = captionControlStyle8;
            caption1.Style = captionStyle2;
            caption1.Text = "Choose trailer type:";
            caption1.Underline = false;
            caption1.VisibleCaption = true;
            caption1.VisibleShape = true;
            this.visualExtender1.SetCaption(this.cbTrailerType, caption1);
            this.cbTrailerType.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTrailerType.FormattingEnabled = true;
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this.cbTrailerType, hyperlink1);
            this.cbTrailerType.Location = new System.Drawing.Point(391, 108);
            this.cbTrailerType.Name = "cbTrailerType";
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.cbTrailerType, requiredSign1);
            shadow2.Visible = false;
            this.visualExtender1.SetShadow(this.cbTrailerType, shadow2);
            this.cbTrailerType.Size = new System.Drawing.Size(362, 28);
            this.visualExtender1.SetStyleSource(this.cbTrailerType, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(1)));
            this.cbTrailerType.TabIndex = 20;
            this.cbTrailerType.Visible = false;
            this.cbTrailerType.SelectedIndexChanged += new System.EventHandler(this.cbTrailerType_SelectedIndexChanged);
            // 
            // lvSecondVehicle
            // 
            this.lvSecondVehicle.HideSelection = false;
            this.lvSecondVehicle.LargeImageList = this.imageList1;
            this.lvSecondVehicle.Location = new System.Drawing.Point(391, 85);
            this.lvSecondVehicle.Name = "lvSecondVehicle";
            this.lvSecondVehicle.Size = new System.Drawing.Size(362, 395);
            this.lvSecondVehicle.SmallImageList = this.imageList1;
            this.lvSecondVehicle.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.visualExtender1.SetStyleSource(this.lvSecondVehicle, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lvSecondVehicle.TabIndex = 19;
            this.lvSecondVehicle.UseCompatibleStateImageBehavior = false;
            this.lvSecondVehicle.SelectedIndexChanged += new System.EventHandler(this.listView2_SelectedIndexChanged);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Articulated-bus-6X2-white-346x240.png");
            this.imageList1.Images.SetKeyName(1, "Articulated-bus-8X4-white-346x240.png");
            this.imageList1.Images.SetKeyName(2, "Bus-4X2-white-255x202.png");
            this.imageList1.Images.SetKeyName(3, "Bus-6X4-white-255x202.png");
            this.imageList1.Images.SetKeyName(4, "Semitrailer-1-white-281x239.png");
            this.imageList1.Images.SetKeyName(5, "Semitrailer-2-white-281x239.png");
            this.imageList1.Images.SetKeyName(6, "Semitrailer-3-white-281x239.png");
            this.imageList1.Images.SetKeyName(7, "Trailer-1+2-white-281x239.png");
            this.imageList1.Images.SetKeyName(8, "Trailer-2+2-white-281x239.png");
            this.imageList1.Images.SetKeyName(9, "Truck-4X2-white-289x239.png");
            this.imageList1.Images.SetKeyName(10, "Truck-6X2-6X4-white-289x239.png");
            this.imageList1.Images.SetKeyName(11, "Truck-8X2-8X4-white-289x239.png");
            this.imageList1.Images.SetKeyName(12, "Trailer-1+1-white-281x239.png");
            this.imageList1.Images.SetKeyName(13, "Articulated-bus-6X2-white-346x240_green.png");
            this.imageList1.Images.SetKeyName(14, "Articulated-bus-8X4-white-346x240_green.png");
            this.imageList1.Images.SetKeyName(15, "Bus-4X2-white-255x202_green.png");
            this.imageList1.Images.SetKeyName(16, "Bus-6X4-white-255x202_green.png");
            this.imageList1.Images.SetKeyName(17, "Semitrailer-1-white-281x239_green.png");
            this.imageList1.Images.SetKeyName(18, "Semitrailer-2-white-281x239_green.png");
            this.imageList1.Images.SetKeyName(19, "Semitrailer-3-white-281x239_green.png");
            this.imageList1.Images.SetKeyName(20, "Trailer-1+2-white-281x239_green.png");
            this.imageList1.Images.SetKeyName(21, "Trailer-2+2-white-281x239_green.png");
            this.imageList1.Images.SetKeyName(22, "Truck-4X2-white-289x239_green.png");
            this.imageList1.Images.SetKeyName(23, "Truck-6X2-6X4-white-289x239_green.png");
            this.imageList1.Images.SetKeyName(24, "Truck-8X2-8X4-white-289x239_green.png");
            this.imageList1.Images.SetKeyName(25, "Trailer-1+1-white-281x239_green.png");
            this.imageList1.Images.SetKeyName(26, "garrorex-2-01.png");
            // 
            // panel3
            // 
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(225, 234, 251);
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(130, 169, 240);
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = false;
            this.visualExtender1.SetBackground(this.panel3, background1);
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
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
            this.visualExtender1.SetCaption(this.panel3, caption2);
            this.panel3.Controls.Add(this.frameListViewAxles);
            hyperlink2.Style = hyperlinkStyle3;
            hyperlink2.Visible = false;
            this.visualExtender1.SetHyperlink(this.panel3, hyperlink2);
            this.panel3.Location = new System.Drawing.Point(759, 6);
            this.panel3.Name = "panel3";
            requiredSign2.Style = requiredSignStyle3;
            requiredSign2.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panel3, requiredSign2);
            shadow3.Visible = false;
            this.visualExtender1.SetShadow(this.panel3, shadow3);
            this.panel3.Size = new System.Drawing.Size(184, 478);
            this.visualExtender1.SetStyleSource(this.panel3, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(1)));
            this.panel3.TabIndex = 18;
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            titleStyle2.FillStyle = ((PureComponents.EntrySet.FillStyle)(1));
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle2.TitleColor = System.Drawing.Color.White;
            titleStrip2.Alignment = ((PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment)(3));
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(255, 30, 56);
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            titleStrip2.FillStyle = ((PureComponents.EntrySet.FillStyle)(2));
            titleStrip2.Size = 2;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Subtitle text / description";
            title1.TitleText = "Axle list";
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this.panel3, title1);
            this.panel3.Paint += new System.Windows.Forms.PaintEventHandler(this.panel3_Paint);
            // 
            // frameListViewAxles
            // 
            this.frameListViewAxles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.frameListViewAxles.AutoScroll = true;
            this.frameListViewAxles.BackColor = System.Drawing.SystemColors.Window;
            this.frameListViewAxles.ItemHeight = 50;
            this.frameListViewAxles.Location = new System.Drawing.Point(8, 32);
            this.frameListViewAxles.Name = "frameListViewAxles";
            this.frameListViewAxles.Selectable = true;
            this.frameListViewAxles.SelectedIndex = 50;
            this.frameListViewAxles.SelectedItem = null;
            this.frameListViewAxles.Size = new System.Drawing.Size(166, 434);
            this.visualExtender1.SetStyleSource(this.frameListViewAxles, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.frameListViewAxles.TabIndex = 18;
            this.frameListViewAxles.Updating = false;
            this.frameListViewAxles.Load += new System.EventHandler(this.frameListViewAxles_Load);
            // 
            // lvFirstVehicle
            // 
            this.lvFirstVehicle.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvFirstVehicle.HideSelection = false;
            listViewItem1.StateImageIndex = 0;
            listViewItem2.StateImageIndex = 0;
            listViewItem3.StateImageIndex = 0;
            listViewItem4.StateImageIndex = 0;
            this.lvFirstVehicle.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3,
            listViewItem4});
            this.lvFirstVehicle.LargeImageList = this.imageList1;
            this.lvFirstVehicle.Location = new System.Drawing.Point(11, 85);
            this.lvFirstVehicle.MultiSelect = false;
            this.lvFirstVehicle.Name = "lvFirstVehicle";
            this.lvFirstVehicle.Size = new System.Drawing.Size(362, 396);
            this.lvFirstVehicle.SmallImageList = this.imageList1;
            this.lvFirstVehicle.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.visualExtender1.SetStyleSource(this.lvFirstVehicle, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.lvFirstVehicle.TabIndex = 9;
            this.lvFirstVehicle.UseCompatibleStateImageBehavior = false;
            this.lvFirstVehicle.SelectedIndexChanged += new System.EventHandler(this.listView2_SelectedIndexChanged);
            // 
            // comboBoxVehicleType
            // 
            caption3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption3.Description = "";
            captionControlStyle13.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
            captionControlStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle13.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            captionControlStyle13.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            captionStyle4.DefaultStyle = captionControlStyle13;
            captionControlStyle14.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
            captionControlStyle14.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            captionControlStyle14.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            captionControlStyle14.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            captionStyle4.DisabledStyle = captionControlStyle14;
            captionControlStyle15.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
            captionControlStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            captionControlStyle15.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            captionControlStyle15.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            captionStyle4.FocusStyle = captionControlStyle15;
            captionControlStyle16.BackColor = System.Drawing.Color.FromArgb(167, 200, 255);
            captionControlStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold);
            captionControlStyle16.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            captionControlStyle16.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            captionStyle4.HoverStyle = captionControlStyle16;
            caption3.Style = captionStyle4;
            caption3.Text = "Vehicle Type:";
            caption3.Underline = false;
            caption3.VisibleCaption = true;
            caption3.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxVehicleType, caption3);
            this.comboBoxVehicleType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVehicleType.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            hyperlinkStyle4.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            hyperlinkStyle4.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
            hyperlink3.Style = hyperlinkStyle4;
            hyperlink3.Visible = false;
            this.visualExtender1.SetHyperlink(this.comboBoxVehicleType, hyperlink3);
            this.comboBoxVehicleType.ItemHeight = 29;
            this.comboBoxVehicleType.Location = new System.Drawing.Point(16, 39);
            this.comboBoxVehicleType.Name = "comboBoxVehicleType";
            requiredSignStyle4.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            requiredSignStyle4.Position = ((PureComponents.EntrySet.Extenders.VisualExtender.Position)(0));
            requiredSignStyle4.Shape = ((PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape)(2));
            requiredSign3.Style = requiredSignStyle4;
            requiredSign3.Visible = false;
            this.visualExtender1.SetRequiredSign(this.comboBoxVehicleType, requiredSign3);
            shadow4.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            shadow4.Visible = false;
            this.visualExtender1.SetShadow(this.comboBoxVehicleType, shadow4);
            this.comboBoxVehicleType.Size = new System.Drawing.Size(737, 37);
            this.visualExtender1.SetStyleSource(this.comboBoxVehicleType, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(1)));
            this.comboBoxVehicleType.TabIndex = 7;
            this.comboBoxVehicleType.SelectedIndexChanged += new System.EventHandler(this.comboBoxVehicleType_SelectedIndexChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(862, 8);
            this.buttonCancel.Name = "buttonCancel";
            shadow5.Visible = true;
            this.visualExtender1.SetShadow(this.buttonCancel, shadow5);
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonCancel, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.buttonCancel.TabIndex = 3;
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
            this.buttonOK.Location = new System.Drawing.Point(774, 8);
            this.buttonOK.Name = "buttonOK";
            shadow6.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOK, shadow6);
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonOK, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.button1);
            this.panel1.Controls.Add(this.buttonNew);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 536);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(952, 40);
            this.visualExtender1.SetStyleSource(this.panel1, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.panel1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button1.Location = new System.Drawing.Point(373, 8);
            this.button1.Name = "button1";
            shadow7.Visible = true;
            this.visualExtender1.SetShadow(this.button1, shadow7);
            this.button1.Size = new System.Drawing.Size(198, 24);
            this.visualExtender1.SetStyleSource(this.button1, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.button1.TabIndex = 5;
            this.button1.Text = "Front axle specifications";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonNew
            // 
            this.buttonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNew.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonNew.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNew.Location = new System.Drawing.Point(86, 8);
            this.buttonNew.Name = "buttonNew";
            shadow8.Visible = true;
            this.visualExtender1.SetShadow(this.buttonNew, shadow8);
            this.buttonNew.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonNew, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(2)));
            this.buttonNew.TabIndex = 4;
            this.buttonNew.Text = "New";
            this.buttonNew.UseVisualStyleBackColor = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
            // 
            // FormSelectAxleConfiguration
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            backgroundStyle3.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
            backgroundStyle3.BorderColor = System.Drawing.Color.FromArgb(0, 0, 160);
            backgroundStyle3.FadeColor = System.Drawing.Color.FromArgb(174, 202, 254);
            backgroundStyle3.ImageStyle = imageStyle3;
            watermarkStyle3.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle3.WatermarkStyle = watermarkStyle3;
            background2.Style = backgroundStyle3;
            background2.Visible = true;
            this.visualExtender1.SetBackground(this, background2);
            caption4.Description = "";
            captionControlStyle17.FillStyle = ((PureComponents.EntrySet.FillStyle)(2));
            captionControlStyle17.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            captionControlStyle17.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            captionStyle5.DefaultStyle = captionControlStyle17;
            captionControlStyle18.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            captionControlStyle18.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            captionStyle5.DisabledStyle = captionControlStyle18;
            captionControlStyle19.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            captionControlStyle19.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            captionStyle5.FocusStyle = captionControlStyle19;
            captionControlStyle20.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            captionControlStyle20.UnderlineColor = System.Drawing.Color.FromArgb(255, 0, 0);
            captionStyle5.HoverStyle = captionControlStyle20;
            caption4.Style = captionStyle5;
            caption4.Text = "Caption";
            caption4.Underline = false;
            caption4.VisibleCaption = false;
            caption4.VisibleShape = false;
            this.visualExtender1.SetCaption(this, caption4);
            this.ClientSize = new System.Drawing.Size(952, 576);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            hyperlinkStyle5.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            hyperlinkStyle5.HoverColor = System.Drawing.Color.FromArgb(0, 0, 255);
            hyperlink4.Style = hyperlinkStyle5;
            hyperlink4.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink4);
            this.Name = "FormSelectAxleConfiguration";
            this.Padding = new System.Windows.Forms.Padding(0, 50, 0, 0);
            requiredSignStyle5.Color = System.Drawing.Color.FromArgb(255, 0, 0);
            requiredSign4.Style = requiredSignStyle5;
            requiredSign4.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign4);
            this.RightToLeft = System.Windows.Forms.RightToLeft.No;
            shadow9.Color = System.Drawing.Color.FromArgb(0, 0, 0);
            shadow9.Visible = false;
            this.visualExtender1.SetShadow(this, shadow9);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.visualExtender1.SetStyleSource(this, ((PureComponents.EntrySet.Extenders.VisualExtender.StyleSource)(1)));
            titleStyle3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle3.BackColor = System.Drawing.Color.FromArgb(145, 179, 242);
            titleStyle3.FadeColor = System.Drawing.Color.FromArgb(26, 97, 226);
            titleStyle3.FillStyle = ((PureComponents.EntrySet.FillStyle)(4));
            titleStyle3.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle3.TitleColor = System.Drawing.Color.FromArgb(255, 255, 255);
            titleStrip3.Alignment = ((PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment)(3));
            titleStrip3.BackColor = System.Drawing.Color.FromArgb(255, 0, 0);
            titleStrip3.FadeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            titleStrip3.FillStyle = ((PureComponents.EntrySet.FillStyle)(2));
            titleStrip3.Size = 2;
            titleStyle3.TitleStrip = titleStrip3;
            title2.Style = titleStyle3;
            title2.SubtitleText = "Select axle configuration";
            title2.TitleText = "New order";
            title2.VisibleSubtitle = true;
            title2.VisibleTitle = true;
            title2.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title2);
            this.LanguageChanged += new LanguageChangedEventHandler(this.SelectAxleConfiguration_LanguageChanged);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSelectAxleConfiguration_FormClosing);
            this.Load += new System.EventHandler(this.FormManufacturerNew_Load);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
