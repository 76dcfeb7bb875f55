namespace CALVENIA.HomeBase
{
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Serialization;

    public class FormAddTireSize : Form
    {
        #region XML Serializer

        /// <summary>
        /// Represents the data container stored in TireSize.xml
        /// </summary>
        [XmlRootAttribute("tiredata")]
        public class Tiredata
        {

            public Tiredata()
            {
                this.Items = new System.Collections.Generic.List<Tire>();
            }
            /// <summary>
            /// The tires in TireSize.xml
            /// </summary>
            [XmlElementAttribute("tire")]
            public System.Collections.Generic.List<Tire> Items { get; set; }
        }

        /// <summary>
        /// A single tire entry
        /// </summary>
        public class Tire
        {
            [XmlElementAttribute("tiresize")]
            public string tiresize { get; set; }
            [XmlElementAttribute("overalldiameter")]
            public int overalldiameter { get; set; }
            [XmlElementAttribute("loadedradius")]
            public int loadedradius { get; set; }
        }

        #endregion
        /// <summary>
        /// Required designer variable.
        /// </summary>
        /// 
        private Tiredata Data;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Define the 3 possible mode of this form .
        /// </summary>
        public enum FormMode { NEW, DELETE, EDIT };
        private FormMode _Mode = FormMode.NEW;

        /// <summary>
        /// Property set to set the mode of this form. 
        /// There are 3 possible mode. See FormMode
        /// </summary>
        /// 
        public FormMode Mode
        {
            get
            {
                return _Mode;
            }
            set
            {
                _Mode = value;
                switch (_Mode)
                {
                   case FormMode.NEW:
                            buttonAdd.Text = "Add";
                            break;
                   case FormMode.DELETE:
                            buttonAdd.Text = "Delete";
                            textBoxTireDesignation.ReadOnly = true;
                            textBoxDiameter.ReadOnly = true;
                            comboBoxPosition.Enabled = false;
                            break;
                   case FormMode.EDIT:
                            buttonAdd.Text = "OK";
                            //remove last item
                            comboBoxPosition.Items.RemoveAt(comboBoxPosition.Items.Count-1);
                            break;
                    default:
                            buttonAdd.Text = "Add";
                            break;
                }
            }
        }

        /// <summary>
        /// The selected items
        /// </summary>

        private int _SelectedItem;
        public int SelectedItem 
        {
            get { return _SelectedItem; }
            set 
            { 

                    _SelectedItem = value;
                    textBoxTireDesignation.Text = this.Data.Items[SelectedItem].tiresize;
                    textBoxDiameter.Text = this.Data.Items[SelectedItem].overalldiameter.ToString();
                    comboBoxPosition.SelectedIndex = _SelectedItem;
            }
        }



        public FormAddTireSize()
        {
            InitializeComponent();
            SetLanguage();

            //Laad data

            //load Data from TireSize.xml
  
            string dataPath = System.Convert.ToString(System.Windows.Forms.Application.StartupPath + "\\TireSize.xml");
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Tiredata));
                StreamReader reader = new StreamReader(dataPath);
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.DtdProcessing = DtdProcessing.Ignore;
                settings.XmlResolver = null;
                using (XmlReader xmlReader = XmlReader.Create(reader, settings))
                {
                    Data = (Tiredata)serializer.Deserialize(xmlReader);
                }
                reader.Close();
            }
            catch (System.Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
                Data = new Tiredata();
            }

            //initialize items
            for (int i = 0; i < Data.Items.Count + 1; i++)
            {
                comboBoxPosition.Items.Add(i + 1);
            }
            //set selected index to default
            comboBoxPosition.SelectedIndex = 0;

            textBoxDiameter.Text = "";

            
        }

        /// <summary>
        /// Set the language of the form and its controls.
        /// </summary>
        /// 

        private void SetLanguage()
        {
            visualExtender1.GetTitle(this).TitleText = Resources.Strings.TitleWheelSize;
            visualExtender1.GetTitle(this).SubtitleText = Resources.Strings.AddWheelSize;
            visualExtender1.GetCaption(textBoxDiameter).Text = Resources.Strings.WheelDiameterMM;
            visualExtender1.GetCaption(textBoxTireDesignation).Text = Resources.Strings.Label_TireDesignation;
            visualExtender1.GetCaption(comboBoxPosition).Text = Resources.Strings.PositionInList;
            buttonAdd.Text = Resources.Strings.Add;
            buttonCancel.Text = Resources.Strings.DialogFormDBConnectButtonCancel;
        }

        /// <summary>
        /// The wheel diameter and tire name entered by the user.
        /// </summary>
        /// 
        private int _wheelDiameter = 1000;
        public int WheelDiameter 
        {
            get { return _wheelDiameter; }
            set { _wheelDiameter = value; }
        }

        private string _tireName = "";
        public string TireName
        {
            get { return _tireName; }
            set { _tireName = value; }
        }

        /// <summary>
        /// What happits when use clicks buttonOk
        /// </summary>
        /// 

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            //only when New mode
            if (Mode == FormMode.NEW)
            {
                //try get Tire Name
                try
                {
                    TireName = textBoxTireDesignation.Text;
                }
                catch
                {
                    this.textBoxTireDesignation.BackColor = System.Drawing.Color.IndianRed;
                    return;
                }
                //try get diameter
                try
                {
                    WheelDiameter = System.Convert.ToInt32(this.textBoxDiameter.Text);
                }
                catch
                {
                    this.textBoxDiameter.BackColor = System.Drawing.Color.IndianRed;
                    return;
                }
                //try get position index
                if (comboBoxPosition.SelectedIndex < 0 || comboBoxPosition.SelectedIndex > comboBoxPosition.Items.Count - 1)
                {
                    this.comboBoxPosition.BackColor = System.Drawing.Color.IndianRed;
                    return;
                }
                //add correspondig item
                Tire _m = new Tire();
                _m.loadedradius = WheelDiameter/2;
                _m.overalldiameter = WheelDiameter;
                _m.tiresize = TireName;
                //Insert item at the correct position
                this.Data.Items.Insert(comboBoxPosition.SelectedIndex,_m);

                //set the selected index 
                _SelectedItem = comboBoxPosition.SelectedIndex;

            }
            //if we are in DELETE mode delete the current selected Item from Data
            else if (Mode == FormMode.DELETE)
            {
                this.Data.Items.Remove(this.Data.Items[SelectedItem]);
            }

            //if we are in edit mode change all items.
            else if (Mode == FormMode.EDIT)
            {
                //try changing tireName
                this.Data.Items[SelectedItem].tiresize = textBoxTireDesignation.Text;
                //try changing diameter
                try
                {
                    int diameter = System.Convert.ToInt32(this.textBoxDiameter.Text);
                    if (diameter != this.Data.Items[SelectedItem].overalldiameter)
                        this.Data.Items[SelectedItem].loadedradius = diameter / 2;
                    this.Data.Items[SelectedItem].overalldiameter = diameter;
                }
                catch
                {
                    this.textBoxDiameter.BackColor = System.Drawing.Color.IndianRed;
                    return;
                }
             }

            //Also save data
            //check if position is Ok
            if (comboBoxPosition.SelectedIndex < 0 || comboBoxPosition.SelectedIndex > comboBoxPosition.Items.Count - 1)
            {
                this.comboBoxPosition.BackColor = System.Drawing.Color.IndianRed;
                return;
            }
            //in any mode change position (except delete mode)
            if(SelectedItem != comboBoxPosition.SelectedIndex)
            {
                Tire oldtire = this.Data.Items[SelectedItem];
                this.Data.Items.Remove(this.Data.Items[SelectedItem]);
                this.Data.Items.Insert(comboBoxPosition.SelectedIndex, oldtire);
                //set the selected index 
                _SelectedItem = comboBoxPosition.SelectedIndex;
            }

            //save to xml
            using (XmlWriter writewr = XmlWriter.Create(System.Convert.ToString(System.Windows.Forms.Application.StartupPath + "\\TireSize.xml")))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Tiredata));
                serializer.Serialize(writewr, this.Data);
                writewr.Close();
            }
            

            //set outcome
            this.DialogResult = DialogResult.OK;
            //set this form invisble
            this.Close();

        }

        /// <summary>
        /// What happens when user clicks Cancel button
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            //set dialogresult to cancel
            this.DialogResult = DialogResult.Cancel;
            //set this form invisble
            this.Close();

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow7 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddTireSize));
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.label1 = new System.Windows.Forms.Label();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.buttonAdd = new System.Windows.Forms.Button();
            this.textBoxDiameter = new System.Windows.Forms.TextBox();
            this.textBoxTireDesignation = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.comboBoxPosition = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.visualExtender1.SetStyleSource(this.label1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.TitleOnly);
            this.label1.Location = new System.Drawing.Point(203, 277);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 9;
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
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAdd.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonAdd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonAdd.Location = new System.Drawing.Point(396, 333);
            this.buttonAdd.Name = "buttonAdd";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonAdd, shadow2);
            this.buttonAdd.Size = new System.Drawing.Size(179, 41);
            this.visualExtender1.SetStyleSource(this.buttonAdd, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.TitleOnly);
            this.buttonAdd.TabIndex = 2;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.UseVisualStyleBackColor = false;
            this.buttonAdd.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // textBoxDiameter
            // 
            this.textBoxDiameter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            caption1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption1.Description = "";
            caption1.Size = 100;
            captionControlStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionControlStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle2.FocusStyle = captionControlStyle7;
            captionControlStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle2.HoverStyle = captionControlStyle8;
            caption1.Style = captionStyle2;
            caption1.Text = "Wheeldiameter (mm.):";
            caption1.Underline = false;
            caption1.UseStateStyles = false;
            caption1.VisibleCaption = true;
            caption1.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxDiameter, caption1);
            this.textBoxDiameter.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxDiameter, hyperlink1);
            this.textBoxDiameter.Location = new System.Drawing.Point(12, 200);
            this.textBoxDiameter.Name = "textBoxDiameter";
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.textBoxDiameter, requiredSign1);
            shadow3.Visible = false;
            this.visualExtender1.SetShadow(this.textBoxDiameter, shadow3);
            this.textBoxDiameter.Size = new System.Drawing.Size(416, 29);
            this.visualExtender1.SetStyleSource(this.textBoxDiameter, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.All);
            this.textBoxDiameter.TabIndex = 1;
            // 
            // textBoxTireDesignation
            // 
            this.textBoxTireDesignation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            caption2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption2.Description = "";
            caption2.Size = 100;
            captionControlStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle3.DefaultStyle = captionControlStyle9;
            captionStyle3.DisabledStyle = captionControlStyle10;
            captionControlStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle3.FocusStyle = captionControlStyle11;
            captionControlStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle3.HoverStyle = captionControlStyle12;
            caption2.Style = captionStyle3;
            caption2.Text = "Tire designation";
            caption2.Underline = false;
            caption2.UseStateStyles = false;
            caption2.VisibleCaption = true;
            caption2.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxTireDesignation, caption2);
            this.textBoxTireDesignation.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            hyperlink2.Style = hyperlinkStyle3;
            hyperlink2.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxTireDesignation, hyperlink2);
            this.textBoxTireDesignation.Location = new System.Drawing.Point(14, 116);
            this.textBoxTireDesignation.Name = "textBoxTireDesignation";
            requiredSign2.Style = requiredSignStyle3;
            requiredSign2.Visible = false;
            this.visualExtender1.SetRequiredSign(this.textBoxTireDesignation, requiredSign2);
            shadow4.Visible = false;
            this.visualExtender1.SetShadow(this.textBoxTireDesignation, shadow4);
            this.textBoxTireDesignation.Size = new System.Drawing.Size(416, 29);
            this.visualExtender1.SetStyleSource(this.textBoxTireDesignation, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.All);
            this.textBoxTireDesignation.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(24, 333);
            this.buttonCancel.Name = "buttonCancel";
            shadow5.Visible = true;
            this.visualExtender1.SetShadow(this.buttonCancel, shadow5);
            this.buttonCancel.Size = new System.Drawing.Size(179, 41);
            this.visualExtender1.SetStyleSource(this.buttonCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.TitleOnly);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // comboBoxPosition
            // 
            this.comboBoxPosition.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.comboBoxPosition.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            caption3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption3.Description = "";
            caption3.Size = 100;
            captionControlStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle4.DefaultStyle = captionControlStyle13;
            captionStyle4.DisabledStyle = captionControlStyle14;
            captionStyle4.FocusStyle = captionControlStyle15;
            captionStyle4.HoverStyle = captionControlStyle16;
            caption3.Style = captionStyle4;
            caption3.Text = "Position in list";
            caption3.Underline = false;
            caption3.UseStateStyles = false;
            caption3.VisibleCaption = true;
            caption3.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxPosition, caption3);
            this.comboBoxPosition.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxPosition.FormattingEnabled = true;
            hyperlink3.Style = hyperlinkStyle4;
            hyperlink3.Visible = false;
            this.visualExtender1.SetHyperlink(this.comboBoxPosition, hyperlink3);
            this.comboBoxPosition.Location = new System.Drawing.Point(12, 284);
            this.comboBoxPosition.Name = "comboBoxPosition";
            requiredSign3.Style = requiredSignStyle4;
            requiredSign3.Visible = false;
            this.visualExtender1.SetRequiredSign(this.comboBoxPosition, requiredSign3);
            shadow6.Visible = false;
            this.visualExtender1.SetShadow(this.comboBoxPosition, shadow6);
            this.comboBoxPosition.Size = new System.Drawing.Size(416, 32);
            this.visualExtender1.SetStyleSource(this.comboBoxPosition, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.All);
            this.comboBoxPosition.TabIndex = 10;
            // 
            // FormAddTireSize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = true;
            this.visualExtender1.SetBackground(this, background1);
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
            this.visualExtender1.SetCaption(this, caption4);
            this.ClientSize = new System.Drawing.Size(621, 386);
            this.Controls.Add(this.comboBoxPosition);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.textBoxTireDesignation);
            this.Controls.Add(this.textBoxDiameter);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            hyperlink4.Style = hyperlinkStyle5;
            hyperlink4.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddTireSize";
            requiredSign4.Style = requiredSignStyle5;
            requiredSign4.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign4);
            shadow7.Visible = false;
            this.visualExtender1.SetShadow(this, shadow7);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.All);
            title1.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle2.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            titleStyle2.TitleColor = System.Drawing.Color.White;
            titleStyle2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip2.BackColor = System.Drawing.Color.Red;
            titleStrip2.FadeColor = System.Drawing.Color.White;
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            titleStrip2.Size = 2;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Add wheelsize ";
            title1.TitleText = "Wheelsize";
            title1.VisibleSubtitle = true;
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title1);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.Button buttonAdd;
        private System.Windows.Forms.TextBox textBoxDiameter;
        private System.Windows.Forms.TextBox textBoxTireDesignation;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ComboBox comboBoxPosition;
    }
}
