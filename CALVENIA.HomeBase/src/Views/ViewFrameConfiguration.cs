/*
 * Shows the frame configuration currently selected in the inherited _orderSubject. A hosted WPF
 * FrameConfigurationOverview draws it in the right-hand panel, and a left-hand column of labels
 * shows its name, frame type and lengths. When the view loads it subscribes to the subject's
 * position-changed and data-changed events. Those events and LoadData all funnel into
 * LoadFrameConfigurations, which looks the configuration up by name through
 * XMLConfigurationManager and redraws both parts. Dispose resets the subject's selected index to
 * -1 and detaches both handlers before releasing components.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Media;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Linq;
using CALVENIA.HomeBase.Controls;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Utils;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Resources;
using CALVENIA.HomeBase;

namespace CALVENIA.HomeBase.Views
{
	public class ViewFrameConfiguration : ViewBase, IObserver
	{
        /// <summary>
        /// ChangeFrameConfiguration reads this list by the subject's selected index.
        /// </summary>
        private List<FrameConfiguration> frameConfigurations = new List<FrameConfiguration>();
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private Panel panelContainer;
        private ElementHost elementHost1;
        private Panel panelInformation;
        private Label labelLengthC;
        private Label labelLengthB;
        private Label labelLengthA;
        private Label labelFrameType;
        private FrameConfigurationOverview frameConfigurationOverview1;
        private Panel panelLeftColumn;
        private Panel panelCenterColumn;
        private Label labelName;
        private System.ComponentModel.IContainer components;
		
		public ViewFrameConfiguration() : base()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing){
                // The handlers removed here are the ones attached in ViewFrameConfiguration_Load;
                // removing a delegate that was never attached does nothing in C#.
                _orderSubject.SelectedFrameConfigurationIndex = -1;
                _orderSubject.OnFrameConfigurationPositionChanged -= this._orderSubject_OnFrameConfigurationPositionChanged;
                _orderSubject.OnFrameConfigurationDataChanged -= this._orderSubject_OnFrameConfigurationDataChanged;
                if (components != null) {
                    components.Dispose();
                }
			}
			base.Dispose(disposing);
		}
		#region Translation of Controls
        /// <summary>
        /// The base translation runs first; the four type and length captions get a trailing colon,
        /// the name caption does not.
        /// </summary>
        protected override void OnTranslate() {
            base.OnTranslate();

            // Translate each control on this window
            visualExtender1.GetTitle(panelContainer).TitleText = CALVENIA.HomeBase.Resources.Strings.Title_FrameConfiguration + " " + CALVENIA.HomeBase.Resources.Strings.Title_Overview;
            visualExtender1.GetCaption(this).Text = CALVENIA.HomeBase.Resources.Strings.Title_FrameConfiguration;
            
            visualExtender1.GetTitle(panelInformation).TitleText = CALVENIA.HomeBase.Resources.Strings.Title_Information;
            visualExtender1.GetCaption(labelFrameType).Text = CALVENIA.HomeBase.Resources.Strings.Label_Frametype + ":";
            visualExtender1.GetCaption(labelLengthA).Text = CALVENIA.HomeBase.Resources.Strings.Label_LengthForA + ":";
            visualExtender1.GetCaption(labelLengthB).Text = CALVENIA.HomeBase.Resources.Strings.Label_LengthForB + ":";
            visualExtender1.GetCaption(labelLengthC).Text = CALVENIA.HomeBase.Resources.Strings.Label_LengthForC + ":";
            visualExtender1.GetCaption(labelName).Text = CALVENIA.HomeBase.Resources.Strings.Label_Name;
        }
        #endregion
		#region InitializeComponent
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background2 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Title title2 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption4 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption6 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow7 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption7 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow8 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background3 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.panelContainer = new System.Windows.Forms.Panel();
            this.elementHost1 = new System.Windows.Forms.Integration.ElementHost();
            this.frameConfigurationOverview1 = new CALVENIA.HomeBase.Controls.FrameConfigurationOverview();
            this.panelInformation = new System.Windows.Forms.Panel();
            this.labelLengthC = new System.Windows.Forms.Label();
            this.labelLengthB = new System.Windows.Forms.Label();
            this.labelLengthA = new System.Windows.Forms.Label();
            this.labelFrameType = new System.Windows.Forms.Label();
            this.panelLeftColumn = new System.Windows.Forms.Panel();
            this.panelCenterColumn = new System.Windows.Forms.Panel();
            this.labelName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.panelContainer.SuspendLayout();
            this.panelInformation.SuspendLayout();
            this.panelLeftColumn.SuspendLayout();
            this.panelCenterColumn.SuspendLayout();
            this.SuspendLayout();
            // 
            // visualExtender1
            // 
            backgroundStyle1.BackColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(225, 234, 251));
            backgroundStyle1.BorderColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(0, 0, 160));
            backgroundStyle1.FadeColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(130, 169, 240));
            backgroundStyle1.ImageStyle = imageStyle1;
            watermarkStyle1.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle1.WatermarkStyle = watermarkStyle1;
            backgrounds1.Style = backgroundStyle1;
            backgrounds1.Visible = true;
            this.visualExtender1.Backgrounds = backgrounds1;
            captionControlStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            theme1.BackColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(100, 149, 237));
            theme1.Brightness = 0F;
            theme1.ForeColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(255, 255, 255));
            theme1.SelectionColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(255, 192, 111));
            this.visualExtender1.Theme = theme1;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(145, 179, 242));
            titleStyle1.FadeColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(26, 97, 226));
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.LeftRightFade;
            titleStyle1.SubtitleColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(128, 255, 255));
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(192, 255, 255));
            titleStrip1.FadeColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(0, 192, 192));
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.LeftRightFade;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // panelContainer
            // 
            this.panelContainer.BackColor = System.Drawing.SystemColors.Control;
            backgroundStyle2.BackColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(225, 234, 251));
            backgroundStyle2.BorderColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(0, 0, 160));
            backgroundStyle2.FadeColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(130, 169, 240));
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = false;
            this.visualExtender1.SetBackground(this.panelContainer, background1);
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
            this.visualExtender1.SetCaption(this.panelContainer, caption1);
            this.panelContainer.Controls.Add(this.elementHost1);
            this.panelContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this.panelContainer, hyperlink1);
            this.panelContainer.Location = new System.Drawing.Point(0, 3);
            this.panelContainer.Margin = new System.Windows.Forms.Padding(3, 3, 3, 15);
            this.panelContainer.Name = "panelContainer";
            this.panelContainer.Padding = new System.Windows.Forms.Padding(4, 30, 4, 4);
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panelContainer, requiredSign1);
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.panelContainer, shadow2);
            this.panelContainer.Size = new System.Drawing.Size(540, 549);
            this.visualExtender1.SetStyleSource(this.panelContainer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Static);
            this.panelContainer.TabIndex = 1;
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(145, 179, 242));
            titleStyle2.FadeColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(26, 97, 226));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.LeftRightFade;
            titleStyle2.SubtitleColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(128, 255, 255));
            titleStyle2.TitleColor = System.Drawing.Color.White;
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Up;
            titleStrip2.BackColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(255, 0, 0));
            titleStrip2.FadeColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(255, 255, 255));
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.UpDownFade;
            titleStrip2.Size = 2;
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Subtitle text / description";
            title1.TitleText = "Frame Configuration Overview";
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this.panelContainer, title1);
            // 
            // elementHost1
            // 
            this.elementHost1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elementHost1.Location = new System.Drawing.Point(4, 30);
            this.elementHost1.Name = "elementHost1";
            this.elementHost1.Padding = new System.Windows.Forms.Padding(8, 0, 8, 8);
            this.elementHost1.Size = new System.Drawing.Size(532, 515);
            this.visualExtender1.SetStyleSource(this.elementHost1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Pinned);
            this.elementHost1.TabIndex = 0;
            this.elementHost1.Text = "elementHost1";
            this.elementHost1.Child = this.frameConfigurationOverview1;
            // 
            // panelInformation
            // 
            this.panelInformation.BackColor = System.Drawing.SystemColors.Control;
            backgroundStyle3.BackColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(225, 234, 251));
            backgroundStyle3.BorderColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(0, 0, 160));
            backgroundStyle3.FadeColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(130, 169, 240));
            backgroundStyle3.ImageStyle = imageStyle3;
            watermarkStyle3.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle3.WatermarkStyle = watermarkStyle3;
            background2.Style = backgroundStyle3;
            background2.Visible = false;
            this.visualExtender1.SetBackground(this.panelInformation, background2);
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
            this.visualExtender1.SetCaption(this.panelInformation, caption2);
            this.panelInformation.Controls.Add(this.labelName);
            this.panelInformation.Controls.Add(this.labelLengthC);
            this.panelInformation.Controls.Add(this.labelLengthB);
            this.panelInformation.Controls.Add(this.labelLengthA);
            this.panelInformation.Controls.Add(this.labelFrameType);
            hyperlink2.Style = hyperlinkStyle3;
            hyperlink2.Visible = false;
            this.visualExtender1.SetHyperlink(this.panelInformation, hyperlink2);
            this.panelInformation.Location = new System.Drawing.Point(3, 3);
            this.panelInformation.Name = "panelInformation";
            requiredSign2.Style = requiredSignStyle3;
            requiredSign2.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panelInformation, requiredSign2);
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.panelInformation, shadow3);
            this.panelInformation.Size = new System.Drawing.Size(209, 289);
            this.visualExtender1.SetStyleSource(this.panelInformation, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Static);
            this.panelInformation.TabIndex = 2;
            titleStyle3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle3.BackColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(145, 179, 242));
            titleStyle3.FadeColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(26, 97, 226));
            titleStyle3.FillStyle = PureComponents.EntrySet.FillStyle.LeftRightFade;
            titleStyle3.SubtitleColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(128, 255, 255));
            titleStyle3.TitleColor = System.Drawing.Color.White;
            titleStrip3.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Up;
            titleStrip3.BackColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(255, 0, 0));
            titleStrip3.FadeColor = (System.Drawing.Color)(System.Drawing.Color.FromArgb(255, 255, 255));
            titleStrip3.FillStyle = PureComponents.EntrySet.FillStyle.UpDownFade;
            titleStrip3.Size = 2;
            titleStyle3.TitleStrip = titleStrip3;
            title2.Style = titleStyle3;
            title2.SubtitleText = "Subtitle text / description";
            title2.TitleText = "Information";
            title2.VisibleTitle = true;
            title2.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this.panelInformation, title2);
            // 
            // labelLengthC
            // 
            this.labelLengthC.BackColor = System.Drawing.Color.White;
            caption3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption3.Description = "";
            caption3.Text = "Length for C";
            caption3.Underline = false;
            caption3.VisibleCaption = true;
            caption3.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelLengthC, caption3);
            this.labelLengthC.Location = new System.Drawing.Point(9, 190);
            this.labelLengthC.Name = "labelLengthC";
            shadow4.Visible = true;
            this.visualExtender1.SetShadow(this.labelLengthC, shadow4);
            this.labelLengthC.Size = new System.Drawing.Size(190, 16);
            this.visualExtender1.SetStyleSource(this.labelLengthC, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Pinned);
            this.labelLengthC.TabIndex = 3;
            // 
            // labelLengthB
            // 
            this.labelLengthB.BackColor = System.Drawing.Color.White;
            caption4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption4.Description = "";
            caption4.Text = "Length for B";
            caption4.Underline = false;
            caption4.VisibleCaption = true;
            caption4.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelLengthB, caption4);
            this.labelLengthB.Location = new System.Drawing.Point(9, 154);
            this.labelLengthB.Name = "labelLengthB";
            shadow5.Visible = true;
            this.visualExtender1.SetShadow(this.labelLengthB, shadow5);
            this.labelLengthB.Size = new System.Drawing.Size(190, 16);
            this.visualExtender1.SetStyleSource(this.labelLengthB, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Pinned);
            this.labelLengthB.TabIndex = 2;
            // 
            // labelLengthA
            // 
            this.labelLengthA.BackColor = System.Drawing.Color.White;
            caption5.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption5.Description = "";
            caption5.Text = "Length for A";
            caption5.Underline = false;
            caption5.VisibleCaption = true;
            caption5.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelLengthA, caption5);
            this.labelLengthA.Location = new System.Drawing.Point(9, 118);
            this.labelLengthA.Name = "labelLengthA";
            shadow6.Visible = true;
            this.visualExtender1.SetShadow(this.labelLengthA, shadow6);
            this.labelLengthA.Size = new System.Drawing.Size(190, 16);
            this.visualExtender1.SetStyleSource(this.labelLengthA, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Pinned);
            this.labelLengthA.TabIndex = 1;
            // 
            // labelFrameType
            // 
            this.labelFrameType.BackColor = System.Drawing.Color.White;
            caption6.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption6.Description = "";
            caption6.Text = "Frametype";
            caption6.Underline = false;
            caption6.VisibleCaption = true;
            caption6.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelFrameType, caption6);
            this.labelFrameType.Location = new System.Drawing.Point(9, 82);
            this.labelFrameType.Name = "labelFrameType";
            shadow7.Visible = true;
            this.visualExtender1.SetShadow(this.labelFrameType, shadow7);
            this.labelFrameType.Size = new System.Drawing.Size(190, 16);
            this.visualExtender1.SetStyleSource(this.labelFrameType, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Pinned);
            this.labelFrameType.TabIndex = 0;
            // 
            // panelLeftColumn
            // 
            this.panelLeftColumn.BackColor = System.Drawing.Color.Transparent;
            this.panelLeftColumn.Controls.Add(this.panelInformation);
            this.panelLeftColumn.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelLeftColumn.Location = new System.Drawing.Point(0, 23);
            this.panelLeftColumn.Name = "panelLeftColumn";
            this.panelLeftColumn.Size = new System.Drawing.Size(215, 562);
            this.visualExtender1.SetStyleSource(this.panelLeftColumn, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Pinned);
            this.panelLeftColumn.TabIndex = 3;
            // 
            // panelCenterColumn
            // 
            this.panelCenterColumn.BackColor = System.Drawing.Color.Transparent;
            this.panelCenterColumn.Controls.Add(this.panelContainer);
            this.panelCenterColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelCenterColumn.Location = new System.Drawing.Point(215, 23);
            this.panelCenterColumn.Name = "panelCenterColumn";
            this.panelCenterColumn.Padding = new System.Windows.Forms.Padding(0, 3, 8, 10);
            this.panelCenterColumn.Size = new System.Drawing.Size(548, 562);
            this.visualExtender1.SetStyleSource(this.panelCenterColumn, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Pinned);
            this.panelCenterColumn.TabIndex = 4;
            // 
            // labelName
            // 
            this.labelName.BackColor = System.Drawing.Color.White;
            caption7.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption7.Description = "";
            caption7.Text = "Name";
            caption7.Underline = false;
            caption7.VisibleCaption = true;
            caption7.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelName, caption7);
            this.labelName.Location = new System.Drawing.Point(9, 48);
            this.labelName.Name = "labelName";
            shadow8.Visible = true;
            this.visualExtender1.SetShadow(this.labelName, shadow8);
            this.labelName.Size = new System.Drawing.Size(190, 16);
            this.visualExtender1.SetStyleSource(this.labelName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Pinned);
            this.labelName.TabIndex = 4;
            // 
            // ViewFrameConfiguration
            // 
            background3.Visible = true;
            this.visualExtender1.SetBackground(this, background3);
            CaptionText = "Frame configuration";
            this.Controls.Add(this.panelCenterColumn);
            this.Controls.Add(this.panelLeftColumn);
            this.Name = "ViewFrameConfiguration";
            this.Size = new System.Drawing.Size(763, 585);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Pinned);
            this.Load += new System.EventHandler(this.ViewFrameConfiguration_Load);
            this.Controls.SetChildIndex(this.panelLeftColumn, 0);
            this.Controls.SetChildIndex(this.panelCenterColumn, 0);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.panelContainer.ResumeLayout(false);
            this.panelInformation.ResumeLayout(false);
            this.panelLeftColumn.ResumeLayout(false);
            this.panelCenterColumn.ResumeLayout(false);
            this.ResumeLayout(false);
        }
		
		#endregion
        /// <summary>
        /// Handlers are attached on Load rather than in the constructor, so events reach this view
        /// only once it has loaded.
        /// </summary>
        private void ViewFrameConfiguration_Load(object sender, EventArgs e) {
            this._orderSubject.OnFrameConfigurationPositionChanged += this._orderSubject_OnFrameConfigurationPositionChanged;
            this._orderSubject.OnFrameConfigurationDataChanged += this._orderSubject_OnFrameConfigurationDataChanged;
        }
        #region override void LoadData()
        public override void LoadData() {
            LoadFrameConfigurations();
        }
        #endregion

        private void _orderSubject_OnFrameConfigurationDataChanged(object sender, EventArgs e) {
            LoadFrameConfigurations();
        }

        private void _orderSubject_OnFrameConfigurationPositionChanged(object sender, EventArgs e) {
            LoadFrameConfigurations();
        }
        #region private void LoadFrameConfigurations()
        /// <summary>
        /// A null or empty selected name, or a null lookup result, returns without touching the
        /// overview or labels, which keep their previous contents. Otherwise the configuration is
        /// read fresh on every call.
        /// </summary>
        private void LoadFrameConfigurations() {
            FrameConfiguration frameConfiguration = new FrameConfiguration();

            if (!string.IsNullOrEmpty(_orderSubject.SelectedFrameConfigurationName)) {
                XMLConfigurationManager manager = new XMLConfigurationManager();
                frameConfiguration = manager.GetFrameConfiguration(_orderSubject.SelectedFrameConfigurationName);
                
                if (frameConfiguration != null) {
                    int index = _orderSubject.SelectedFrameConfigurationIndex;

                    if (frameConfigurationOverview1 == null) {
                        frameConfigurationOverview1 = new CALVENIA.HomeBase.Controls.FrameConfigurationOverview();
                    }
                    // The width comes from panelContainer and the height from elementHost1; at the
                    // layout sizes set in InitializeComponent that is 540 by 515.
                    frameConfigurationOverview1.Initialize(new System.Windows.Size(panelContainer.Width, elementHost1.Height), frameConfiguration, 0);

                    FillInformation(frameConfiguration);
                }
            }
        }
        #endregion

        #region private void FillInformation(FrameConfiguration frameConfiguration)
        /// <summary>
        /// Length A always shows FrameLength. B and C depend on the type: ThroatV1 shows "---"
        /// twice, ThroatV2 shows cab tower and throat length, and Throat shows "---" and throat
        /// length. Any other FrameType leaves B and C with their earlier text.
        /// </summary>
        private void FillInformation(FrameConfiguration frameConfiguration) {
            this.labelName.Text = this._orderSubject.SelectedFrameConfigurationName;
            this.labelFrameType.Text = frameConfiguration.FrameType.ToString();
            this.labelLengthA.Text = frameConfiguration.FrameLength.ToString();
            switch (frameConfiguration.FrameType) {
                case FrameType.ThroatV1:
                    this.labelLengthB.Text = "---";
                    this.labelLengthC.Text = "---";
                    break;
                case FrameType.ThroatV2:
                    this.labelLengthB.Text = frameConfiguration.CabTowerLength.ToString();
                    this.labelLengthC.Text = frameConfiguration.ThroatLength.ToString();
                    break;
                case FrameType.Throat:
                    this.labelLengthB.Text = "---";
                    this.labelLengthC.Text = frameConfiguration.ThroatLength.ToString();
                    break;
            }
        }
        #endregion

		#region private void ChangeFrameConfiguration()
        /// <summary>
        /// ElementAt throws ArgumentOutOfRangeException when the index is outside the list, for
        /// example the -1 that Dispose writes or any index into an empty list.
        /// </summary>
        private void ChangeFrameConfiguration() {
            int index = this._orderSubject.SelectedFrameConfigurationIndex;
            this.frameConfigurationOverview1 = new CALVENIA.HomeBase.Controls.FrameConfigurationOverview(this.panelContainer.Height, frameConfigurations.ElementAt(index));
        }
		#endregion
		#region private string ModifyFileName(string fileName)
		/// <summary>
		/// Keeps the text after the first backslash and before the last dot. "dir\frame.xml"
		/// becomes "frame", while "a\b\c.xml" becomes "b\c" because only the first backslash
		/// counts. With no backslash, IndexOf gives -1, so the start is 0 and the whole name is
		/// kept. With no dot, LastIndexOf gives -1 and Substring throws. Null or empty input
		/// returns an empty string.
		/// </summary>
		private string ModifyFileName(string fileName){
			string modifiedFileName = string.Empty;
			if(!string.IsNullOrEmpty(fileName)){
				modifiedFileName = fileName.Substring(fileName.IndexOf('\\') + 1);
				modifiedFileName = modifiedFileName.Substring(0, modifiedFileName.LastIndexOf('.'));
			}
			return modifiedFileName;
		}
		#endregion
	}
}
