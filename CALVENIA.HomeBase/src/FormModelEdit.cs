/*
 * A dialog for renaming the model that is current in the shared _orderSubject. On load it copies
 * that item's name and its two ids into the form. OK checks the trimmed name, writes it through
 * Models.Update, refreshes SelectedModel and closes with DialogResult.OK. Cancel closes with
 * DialogResult.Cancel. A language change reloads every visible text from the string resources.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.Interfaces;

namespace CALVENIA.HomeBase
{
    public class FormModelEdit : FormBase, IObserver
    {
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBoxModelName;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        /// <summary>
        /// Holds -1 until FormModelEdit_Load reads the id from the current models item; SaveData
        /// sends whatever value is held.
        /// </summary>
        private int _modelsId = -1;
        private int _manufacturersId = -1;

        public FormModelEdit()
        {
            InitializeComponent();
        }

        protected override void Dispose( bool disposing )
        {
            // visualExtender1 and errorProvider1 are created with this.components, so disposing
            // the container releases both.
            if( disposing && this.components != null )
            {
                this.components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The form's top padding of 50 leaves room for the extender's title, panel1 docks 40
        /// pixels at the bottom for the buttons, and panel2 fills the rest: 50 + 64 + 40 = 154, the
        /// client height.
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormModelEdit ) );
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption2 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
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
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender( this.components );
            this.panel2 = new System.Windows.Forms.Panel();
            this.textBoxModelName = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider( this.components );
            ( (System.ComponentModel.ISupportInitialize)( this.visualExtender1 ) ).BeginInit();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.errorProvider1 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // visualExtender1
            // 
            backgroundStyle1.BackColor = System.Drawing.Color.FromArgb( 225, 234, 251 );
            backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb( 0, 0, 160 );
            backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb( 130, 169, 240 );
            backgroundStyle1.ImageStyle = imageStyle1;
            watermarkStyle1.Font = new System.Drawing.Font( "Wingdings", 8.25F );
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
            theme1.BackColor = System.Drawing.Color.FromArgb( 100, 149, 237 );
            theme1.Brightness = 0;
            theme1.ForeColor = System.Drawing.Color.FromArgb( 255, 255, 255 );
            theme1.SelectionColor = System.Drawing.Color.FromArgb( 255, 192, 111 );
            this.visualExtender1.Theme = theme1;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb( 145, 179, 242 );
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb( 26, 97, 226 );
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb( 128, 255, 255 );
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb( 192, 255, 255 );
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb( 0, 192, 192 );
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add( this.textBoxModelName );
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point( 0, 50 );
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding( 8 );
            this.panel2.Size = new System.Drawing.Size( 341, 64 );
            this.visualExtender1.SetStyleSource( this.panel2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent );
            this.panel2.TabIndex = 6;
            // 
            // textBoxModelName
            // 
            this.textBoxModelName.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) ) );
            caption1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption1.Description = "";
            caption1.Size = 100;
            caption1.Text = "Model:";
            caption1.Underline = false;
            caption1.VisibleCaption = true;
            caption1.VisibleShape = true;
            this.visualExtender1.SetCaption( this.textBoxModelName, caption1 );
            this.textBoxModelName.Location = new System.Drawing.Point( 16, 24 );
            this.textBoxModelName.Name = "textBoxModelName";
            this.textBoxModelName.Size = new System.Drawing.Size( 307, 20 );
            this.visualExtender1.SetStyleSource( this.textBoxModelName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent );
            this.textBoxModelName.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add( this.buttonCancel );
            this.panel1.Controls.Add( this.buttonOK );
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point( 0, 114 );
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size( 341, 40 );
            this.visualExtender1.SetStyleSource( this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent );
            this.panel1.TabIndex = 5;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonCancel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point( 251, 8 );
            this.buttonCancel.Name = "buttonCancel";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow( this.buttonCancel, shadow2 );
            this.buttonCancel.Size = new System.Drawing.Size( 80, 24 );
            this.visualExtender1.SetStyleSource( this.buttonCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent );
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler( this.buttonCancel_Click );
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonOK.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point( 165, 8 );
            this.buttonOK.Name = "buttonOK";
            shadow3.Visible = true;
            this.visualExtender1.SetShadow( this.buttonOK, shadow3 );
            this.buttonOK.Size = new System.Drawing.Size( 80, 24 );
            this.visualExtender1.SetStyleSource( this.buttonOK, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Parent );
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler( this.buttonOK_Click );
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.Icon = ( (System.Drawing.Icon)( resources.GetObject( "errorProvider1.Icon" ) ) );
            // 
            // FormModelEdit
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size( 5, 13 );
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb( 255, 255, 255 );
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb( 0, 0, 160 );
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb( 174, 202, 254 );
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font( "Wingdings", 8.25F );
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = true;
            this.visualExtender1.SetBackground( this, background1 );
            this.CancelButton = this.buttonCancel;
            caption2.Description = "";
            captionControlStyle5.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            captionControlStyle5.ForeColor = System.Drawing.Color.FromArgb( 0, 0, 0 );
            captionControlStyle5.UnderlineColor = System.Drawing.Color.FromArgb( 255, 0, 0 );
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionControlStyle6.ForeColor = System.Drawing.Color.FromArgb( 0, 0, 0 );
            captionControlStyle6.UnderlineColor = System.Drawing.Color.FromArgb( 255, 0, 0 );
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionControlStyle7.ForeColor = System.Drawing.Color.FromArgb( 0, 0, 0 );
            captionControlStyle7.UnderlineColor = System.Drawing.Color.FromArgb( 255, 0, 0 );
            captionStyle2.FocusStyle = captionControlStyle7;
            captionControlStyle8.ForeColor = System.Drawing.Color.FromArgb( 0, 0, 0 );
            captionControlStyle8.UnderlineColor = System.Drawing.Color.FromArgb( 255, 0, 0 );
            captionStyle2.HoverStyle = captionControlStyle8;
            caption2.Style = captionStyle2;
            caption2.Text = "Caption";
            caption2.Underline = false;
            caption2.VisibleCaption = false;
            caption2.VisibleShape = false;
            this.visualExtender1.SetCaption( this, caption2 );
            this.ClientSize = new System.Drawing.Size( 341, 154 );
            this.Controls.Add( this.panel2 );
            this.Controls.Add( this.panel1 );
            hyperlinkStyle2.Color = System.Drawing.Color.FromArgb( 0, 0, 0 );
            hyperlinkStyle2.HoverColor = System.Drawing.Color.FromArgb( 0, 0, 255 );
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink( this, hyperlink1 );
            this.Name = "FormModelEdit";
            this.Padding = new System.Windows.Forms.Padding( 0, 50, 0, 0 );
            requiredSignStyle2.Color = System.Drawing.Color.FromArgb( 255, 0, 0 );
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign( this, requiredSign1 );
            shadow4.Color = System.Drawing.Color.FromArgb( 0, 0, 0 );
            shadow4.Visible = false;
            this.visualExtender1.SetShadow( this, shadow4 );
            this.visualExtender1.SetStyleSource( this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local );
            title1.ShowDescription = true;
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb( 145, 179, 242 );
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb( 26, 97, 226 );
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.DiagonalBackward;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb( 128, 255, 255 );
            titleStyle2.TitleColor = System.Drawing.Color.FromArgb( 255, 255, 255 );
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb( 255, 0, 0 );
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb( 255, 255, 255 );
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStrip2.Size = 2;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Change model";
            title1.TitleText = "Edit Model";
            title1.VisibleSubtitle = true;
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle( this, title1 );
            this.Load += new System.EventHandler( this.FormModelEdit_Load );
            this.LanguageChanged += new LanguageChangedEventHandler( this.FormModelEdit_LanguageChanged );
            ( (System.ComponentModel.ISupportInitialize)( this.visualExtender1 ) ).EndInit();
            this.panel2.ResumeLayout( false );
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.errorProvider1 ) ).EndInit();
            this.ResumeLayout( false );
        }
		
        public FormModelEdit( Form owner ) : this()
        {
            // Owner is set only after the chained parameterless constructor has run
            // InitializeComponent.
            this.Owner = owner;
        }

        private void FormModelEdit_Load( object sender, EventArgs e )
        {
            // A current models item is required here; unlike SaveData, this code does not check
            // for null before indexing.
            this.textBoxModelName.Text = this._orderSubject.CurrentModelsItem["ModelsName"].ToString();
            // Both ids are read once on load and kept, so the update targets the row that was
            // current when the dialog opened, even if the selection moves later.
            this._modelsId = Convert.ToInt32( this._orderSubject.CurrentModelsItem["ModelsId"] );
            this._manufacturersId = Convert.ToInt32( this._orderSubject.CurrentModelsItem["ManufacturerId"] );
        }

        private void buttonOK_Click( object sender, EventArgs e )
        {
            // buttonOK has no DialogResult of its own, so Enter (through AcceptButton) or a click
            // closes the form only when validation passes.
            if( this.IsFormValid() )
            {
                // Save Data ...
                this.SaveData();

                // DialogResult and Close are only reached after a successful save; if SaveData
                // throws, the dialog stays open.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
		
        private bool IsFormValid()
        {
            // Both checks measure the trimmed text, and the upper limit is tested first. For
            // example, "  abc  " measures 3 and passes, 21 non-space characters fail as too long,
            // and all spaces fail as required.
            bool isValid = false;
            // String validation...
            if( this.textBoxModelName.Text.Trim().Length > 20 )
            {
                this.errorProvider1.SetError( this.textBoxModelName, "Name is to long" );
                // Places the error icon 3 pixels from the text box.
                this.errorProvider1.SetIconPadding( this.textBoxModelName, 3 );
            }
            else if( this.textBoxModelName.Text.Trim().Length == 0 )
            {
                this.errorProvider1.SetError( this.textBoxModelName, "Name is required" );
                this.errorProvider1.SetIconPadding( this.textBoxModelName, 3 );
            }
            else
            {
                // An empty message clears any earlier error icon from a rejected attempt.
                this.errorProvider1.SetError( this.textBoxModelName, "" );
                isValid = true;
            }

            return isValid;
        }
		
        private void SaveData()
        {
            // The trimmed text is saved, matching what validation measured; surrounding spaces are
            // never stored. An empty name does not pass validation and is never saved.
            this._orderSubject.Models.Update( this._modelsId, this._manufacturersId, this.textBoxModelName.Text.Trim() );

            // SelectedModel is taken from the current item after the update, so it only shows the
            // new name if that item reflects the saved change.
            if( this._orderSubject.CurrentModelsItem != null )
                this._orderSubject.SelectedModel = this._orderSubject.CurrentModelsItem[ "ModelsName" ].ToString();
            else
                this._orderSubject.SelectedModel = string.Empty;
        }

        private void buttonCancel_Click( object sender, EventArgs e )
        {
            // Escape reaches this handler too, because buttonCancel is the form's CancelButton.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void FormModelEdit_LanguageChanged( object sender, EventArgs e )
        {
            // The window caption uses the new-model string while title and subtitle use edit-model
            // strings.
            this.Text = Resources.Strings.Dialog_ModelNew;
            // Updates the title and caption objects that InitializeComponent registered through
            // SetTitle and SetCaption.
            this.visualExtender1.GetTitle( this ).TitleText = Resources.Strings.Dialog_ModelEditTitle;
            this.visualExtender1.GetTitle( this ).SubtitleText = Resources.Strings.Dialog_ModelEditSubTitle;
            this.visualExtender1.GetCaption( this.textBoxModelName ).Text = Resources.Strings.Dialog_ModelEditLabelModel;
            this.buttonOK.Text = Resources.Strings.Dialog_ModelEditButtonOK;
            this.buttonCancel.Text = Resources.Strings.Dialog_ModelEditButtonCancel;
        }
    }
}
