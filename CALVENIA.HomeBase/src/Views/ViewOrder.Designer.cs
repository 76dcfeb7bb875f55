namespace CALVENIA.HomeBase.Views
{
    partial class ViewOrder
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewOrder));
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
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow8 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow9 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow10 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption8 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle33 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle34 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle35 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle36 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink8 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign8 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow11 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption9 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle37 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle38 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle39 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle40 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink9 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign9 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow12 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption10 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle41 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle42 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle43 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle44 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink10 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign10 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow13 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption11 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle45 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle46 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle47 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle48 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink11 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign11 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow14 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow15 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background2 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption12 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle49 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle50 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle51 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle52 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink12 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign12 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow16 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title2 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption13 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle53 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle54 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle55 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle56 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink13 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign13 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow17 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption14 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle57 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle58 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle59 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle60 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink14 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign14 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow18 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption15 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle61 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle62 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle63 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle64 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink15 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign15 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow19 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption16 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle65 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle66 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle67 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle68 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink16 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign16 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow20 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption17 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle69 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle70 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle71 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle72 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink17 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign17 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow21 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption18 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle73 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle74 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle75 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle76 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink18 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign18 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow22 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption19 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle77 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle78 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle79 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle80 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink19 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign19 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow23 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background3 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption20 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle81 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle82 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle83 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle84 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink20 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign20 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow24 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title3 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip4 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.imageListOrderDetails = new System.Windows.Forms.ImageList(this.components);
            this.label9 = new System.Windows.Forms.Label();
            this.tabPageOrder = new System.Windows.Forms.TabPage();
            this.labelMilage = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.labelManufacturer = new System.Windows.Forms.Label();
            this.labelRegNumber = new System.Windows.Forms.Label();
            this.labelCustomer = new System.Windows.Forms.Label();
            this.labelEmployee = new System.Windows.Forms.Label();
            this.comboBox2 = new System.Windows.Forms.ComboBox();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.textBox3 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.contextMenuOrderDetails = new System.Windows.Forms.ContextMenu();
            this.menuItemOrderDetailNew = new System.Windows.Forms.MenuItem();
            this.menuItemOrderDetailEdit = new System.Windows.Forms.MenuItem();
            this.menuItemOrderDetailDelete = new System.Windows.Forms.MenuItem();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.buttonOpenMeasurement = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.panelOrder = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.labelDataAttachedVehicle = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxEmployee = new System.Windows.Forms.PictureBox();
            this.labelDataCustomer = new System.Windows.Forms.Label();
            this.labelDataEmployee = new System.Windows.Forms.Label();
            this.labelDataComments = new System.Windows.Forms.Label();
            this.labelDataVehicle = new System.Windows.Forms.Label();
            this.labelDataOrderState = new System.Windows.Forms.Label();
            this.labelDataOrderStr = new System.Windows.Forms.Label();
            this.labelDataChangeDate = new System.Windows.Forms.Label();
            this.labelDataOrderDate = new System.Windows.Forms.Label();
            this.labelOrderNumber = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelSynchronize = new System.Windows.Forms.Panel();
            this.labelSyncDevice = new System.Windows.Forms.Label();
            this.labelSyncFrom = new System.Windows.Forms.Label();
            this.labelSyncStatus = new System.Windows.Forms.Label();
            this.labelLastResult = new System.Windows.Forms.Label();
            this.labelSyncDate = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.orderDetailList1 = new CALVENIA.HomeBase.Outlook.OrderDetailList();
            this.buttonUnlock = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.panel2.SuspendLayout();
            this.panelOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEmployee)).BeginInit();
            this.panel1.SuspendLayout();
            this.panelSynchronize.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageListOrderDetails
            // 
            this.imageListOrderDetails.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListOrderDetails.ImageStream")));
            this.imageListOrderDetails.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageListOrderDetails.Images.SetKeyName(0, "");
            // 
            // label9
            // 
            this.label9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label9.Location = new System.Drawing.Point(0, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(100, 23);
            this.visualExtender1.SetStyleSource(this.label9, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.label9.TabIndex = 0;
            // 
            // tabPageOrder
            // 
            this.tabPageOrder.Location = new System.Drawing.Point(0, 0);
            this.tabPageOrder.Name = "tabPageOrder";
            this.tabPageOrder.Size = new System.Drawing.Size(200, 100);
            this.visualExtender1.SetStyleSource(this.tabPageOrder, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.tabPageOrder.TabIndex = 0;
            // 
            // labelMilage
            // 
            this.labelMilage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelMilage.Location = new System.Drawing.Point(16, 328);
            this.labelMilage.Name = "labelMilage";
            this.labelMilage.Size = new System.Drawing.Size(100, 16);
            this.visualExtender1.SetStyleSource(this.labelMilage, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.labelMilage.TabIndex = 30;
            this.labelMilage.Text = "Milage:";
            // 
            // label5
            // 
            this.label5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label5.Location = new System.Drawing.Point(16, 232);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(100, 23);
            this.visualExtender1.SetStyleSource(this.label5, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.label5.TabIndex = 29;
            this.label5.Text = "labelStering";
            // 
            // labelManufacturer
            // 
            this.labelManufacturer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelManufacturer.Location = new System.Drawing.Point(16, 176);
            this.labelManufacturer.Name = "labelManufacturer";
            this.labelManufacturer.Size = new System.Drawing.Size(100, 23);
            this.visualExtender1.SetStyleSource(this.labelManufacturer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.labelManufacturer.TabIndex = 28;
            this.labelManufacturer.Text = "Manufacturer:";
            // 
            // labelRegNumber
            // 
            this.labelRegNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelRegNumber.Location = new System.Drawing.Point(16, 280);
            this.labelRegNumber.Name = "labelRegNumber";
            this.labelRegNumber.Size = new System.Drawing.Size(152, 23);
            this.visualExtender1.SetStyleSource(this.labelRegNumber, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.labelRegNumber.TabIndex = 27;
            this.labelRegNumber.Text = "Registration Number:";
            // 
            // labelCustomer
            // 
            this.labelCustomer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelCustomer.Location = new System.Drawing.Point(16, 120);
            this.labelCustomer.Name = "labelCustomer";
            this.labelCustomer.Size = new System.Drawing.Size(100, 23);
            this.visualExtender1.SetStyleSource(this.labelCustomer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.labelCustomer.TabIndex = 26;
            this.labelCustomer.Text = "Customer:";
            // 
            // labelEmployee
            // 
            this.labelEmployee.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelEmployee.Location = new System.Drawing.Point(16, 64);
            this.labelEmployee.Name = "labelEmployee";
            this.labelEmployee.Size = new System.Drawing.Size(64, 23);
            this.visualExtender1.SetStyleSource(this.labelEmployee, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.labelEmployee.TabIndex = 25;
            this.labelEmployee.Text = "Employee:";
            // 
            // comboBox2
            // 
            this.comboBox2.ItemHeight = 15;
            this.comboBox2.Location = new System.Drawing.Point(16, 144);
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.Size = new System.Drawing.Size(200, 21);
            this.visualExtender1.SetStyleSource(this.comboBox2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.comboBox2.TabIndex = 24;
            this.comboBox2.Text = "comboBox2";
            // 
            // comboBox1
            // 
            this.comboBox1.ItemHeight = 15;
            this.comboBox1.Location = new System.Drawing.Point(16, 88);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(200, 21);
            this.visualExtender1.SetStyleSource(this.comboBox1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.comboBox1.TabIndex = 23;
            this.comboBox1.Text = "comboBox1";
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(16, 384);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(200, 20);
            this.visualExtender1.SetStyleSource(this.textBox6, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.textBox6.TabIndex = 22;
            this.textBox6.Text = "textBox6";
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(16, 352);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(200, 20);
            this.visualExtender1.SetStyleSource(this.textBox5, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.textBox5.TabIndex = 21;
            this.textBox5.Text = "textBox5";
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(16, 304);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(200, 20);
            this.visualExtender1.SetStyleSource(this.textBox4, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.textBox4.TabIndex = 20;
            this.textBox4.Text = "textBox4";
            // 
            // textBox3
            // 
            this.textBox3.Location = new System.Drawing.Point(16, 256);
            this.textBox3.Name = "textBox3";
            this.textBox3.Size = new System.Drawing.Size(200, 20);
            this.visualExtender1.SetStyleSource(this.textBox3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.textBox3.TabIndex = 19;
            this.textBox3.Text = "textBox3";
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(16, 200);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(200, 20);
            this.visualExtender1.SetStyleSource(this.textBox2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.textBox2.TabIndex = 18;
            this.textBox2.Text = "textBox2";
            // 
            // label4
            // 
            this.label4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 23);
            this.visualExtender1.SetStyleSource(this.label4, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.label4.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(100, 50);
            this.visualExtender1.SetStyleSource(this.pictureBox1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.visualExtender1.SetStyleSource(this.label1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.label1.TabIndex = 0;
            // 
            // contextMenuOrderDetails
            // 
            this.contextMenuOrderDetails.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemOrderDetailNew,
            this.menuItemOrderDetailEdit,
            this.menuItemOrderDetailDelete});
            // 
            // menuItemOrderDetailNew
            // 
            this.menuItemOrderDetailNew.Index = 0;
            this.menuItemOrderDetailNew.Text = "New";
            // 
            // menuItemOrderDetailEdit
            // 
            this.menuItemOrderDetailEdit.Index = 1;
            this.menuItemOrderDetailEdit.Text = "Edit";
            // 
            // menuItemOrderDetailDelete
            // 
            this.menuItemOrderDetailDelete.Index = 2;
            this.menuItemOrderDetailDelete.Text = "Delete";
            // 
            // backgroundStyle1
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
            // 
            // captionStyle1
            // 
            captionStyle1.DefaultStyle = captionControlStyle1;
            captionStyle1.DisabledStyle = captionControlStyle2;
            captionStyle1.FocusStyle = captionControlStyle3;
            captionStyle1.HoverStyle = captionControlStyle4;
            captions1.Style = captionStyle1;
            captions1.VisibleCaption = true;
            captions1.VisibleShape = true;
            this.visualExtender1.Captions = captions1;
            this.visualExtender1.HostingForm = this;
            // 
            // hyperlinkStyle1
            // 
            hyperlinks1.Style = hyperlinkStyle1;
            hyperlinks1.Visible = true;
            this.visualExtender1.Hyperlinks = hyperlinks1;
            // 
            // requiredSignStyle1
            // 
            requiredSigns1.Style = requiredSignStyle1;
            requiredSigns1.Visible = true;
            this.visualExtender1.RequiredSigns = requiredSigns1;
            // 
            // shadow1
            // 
            shadow1.Visible = true;
            this.visualExtender1.Shadows = shadow1;
            // 
            // theme1
            // 
            theme1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
            theme1.Brightness = 0;
            theme1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            theme1.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
            this.visualExtender1.Theme = theme1;
            // 
            // titleStrip1
            // 
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.ShapeGradient;
            titleStrip1.Size = 5;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.ShapeGradient;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.buttonOpenMeasurement);
            this.panel2.Controls.Add(this.buttonDelete);
            this.panel2.Controls.Add(this.buttonNew);
            this.panel2.Controls.Add(this.buttonEdit);
            this.panel2.Controls.Add(this.panelOrder);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(1, 24);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(779, 435);
            this.visualExtender1.SetStyleSource(this.panel2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.panel2.TabIndex = 71;
            // 
            // buttonOpenMeasurement
            // 
            this.buttonOpenMeasurement.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonOpenMeasurement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOpenMeasurement.Image = global::CALVENIA.HomeBase.Properties.Resources.arrow_right_green;
            this.buttonOpenMeasurement.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOpenMeasurement.Location = new System.Drawing.Point(374, 403);
            this.buttonOpenMeasurement.Name = "buttonOpenMeasurement";
            shadow2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOpenMeasurement, shadow2);
            this.buttonOpenMeasurement.Size = new System.Drawing.Size(116, 23);
            this.visualExtender1.SetStyleSource(this.buttonOpenMeasurement, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.buttonOpenMeasurement.TabIndex = 74;
            this.buttonOpenMeasurement.Text = "Continue";
            this.buttonOpenMeasurement.UseVisualStyleBackColor = false;
            this.buttonOpenMeasurement.Click += new System.EventHandler(this.buttonOpenMeasurement_Click);
            // 
            // buttonDelete
            // 
            this.buttonDelete.BackColor = System.Drawing.SystemColors.ControlLight;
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
            this.visualExtender1.SetCaption(this.buttonDelete, caption1);
            this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Value = "fgrgr";
            hyperlink1.Visible = true;
            this.visualExtender1.SetHyperlink(this.buttonDelete, hyperlink1);
            this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonDelete.Location = new System.Drawing.Point(252, 403);
            this.buttonDelete.Name = "buttonDelete";
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonDelete, requiredSign1);
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.buttonDelete, shadow3);
            this.buttonDelete.Size = new System.Drawing.Size(116, 23);
            this.visualExtender1.SetStyleSource(this.buttonDelete, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.buttonDelete.TabIndex = 73;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = false;
            // 
            // buttonNew
            // 
            this.buttonNew.BackColor = System.Drawing.SystemColors.ControlLight;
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
            this.visualExtender1.SetCaption(this.buttonNew, caption2);
            this.buttonNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink2.Style = hyperlinkStyle3;
            hyperlink2.Value = "fgrgr";
            hyperlink2.Visible = true;
            this.visualExtender1.SetHyperlink(this.buttonNew, hyperlink2);
            this.buttonNew.Image = ((System.Drawing.Image)(resources.GetObject("buttonNew.Image")));
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNew.Location = new System.Drawing.Point(8, 403);
            this.buttonNew.Name = "buttonNew";
            requiredSign2.Style = requiredSignStyle3;
            requiredSign2.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonNew, requiredSign2);
            shadow4.Visible = true;
            this.visualExtender1.SetShadow(this.buttonNew, shadow4);
            this.buttonNew.Size = new System.Drawing.Size(116, 23);
            this.visualExtender1.SetStyleSource(this.buttonNew, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.buttonNew.TabIndex = 72;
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
            this.buttonEdit.Location = new System.Drawing.Point(130, 403);
            this.buttonEdit.Name = "buttonEdit";
            shadow5.Visible = true;
            this.visualExtender1.SetShadow(this.buttonEdit, shadow5);
            this.buttonEdit.Size = new System.Drawing.Size(116, 23);
            this.visualExtender1.SetStyleSource(this.buttonEdit, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.buttonEdit.TabIndex = 71;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = false;
            // 
            // panelOrder
            // 
            this.panelOrder.BackColor = System.Drawing.SystemColors.Window;
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle2.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            backgroundStyle2.FillStyle = PureComponents.EntrySet.FillStyle.Shape;
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background1.Style = backgroundStyle2;
            background1.Visible = true;
            this.visualExtender1.SetBackground(this.panelOrder, background1);
            caption3.Description = "";
            captionControlStyle13.FillStyle = PureComponents.EntrySet.FillStyle.ShapeShadow;
            captionControlStyle13.ForeColor = System.Drawing.Color.Black;
            captionControlStyle13.UnderlineColor = System.Drawing.Color.Red;
            captionStyle4.DefaultStyle = captionControlStyle13;
            captionControlStyle14.ForeColor = System.Drawing.Color.Black;
            captionControlStyle14.UnderlineColor = System.Drawing.Color.Red;
            captionStyle4.DisabledStyle = captionControlStyle14;
            captionControlStyle15.ForeColor = System.Drawing.Color.Black;
            captionControlStyle15.UnderlineColor = System.Drawing.Color.Red;
            captionStyle4.FocusStyle = captionControlStyle15;
            captionControlStyle16.ForeColor = System.Drawing.Color.Black;
            captionControlStyle16.UnderlineColor = System.Drawing.Color.Red;
            captionStyle4.HoverStyle = captionControlStyle16;
            caption3.Style = captionStyle4;
            caption3.Text = "Caption";
            caption3.Underline = false;
            caption3.VisibleCaption = false;
            caption3.VisibleShape = false;
            this.visualExtender1.SetCaption(this.panelOrder, caption3);
            this.panelOrder.Controls.Add(this.pictureBox4);
            this.panelOrder.Controls.Add(this.labelDataAttachedVehicle);
            this.panelOrder.Controls.Add(this.pictureBox3);
            this.panelOrder.Controls.Add(this.pictureBox2);
            this.panelOrder.Controls.Add(this.pictureBoxEmployee);
            this.panelOrder.Controls.Add(this.labelDataCustomer);
            this.panelOrder.Controls.Add(this.labelDataEmployee);
            this.panelOrder.Controls.Add(this.labelDataComments);
            this.panelOrder.Controls.Add(this.labelDataVehicle);
            this.panelOrder.Controls.Add(this.labelDataOrderState);
            this.panelOrder.Controls.Add(this.labelDataOrderStr);
            this.panelOrder.Controls.Add(this.labelDataChangeDate);
            this.panelOrder.Controls.Add(this.labelDataOrderDate);
            this.panelOrder.Controls.Add(this.labelOrderNumber);
            hyperlinkStyle4.Color = System.Drawing.Color.Black;
            hyperlinkStyle4.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink3.Style = hyperlinkStyle4;
            hyperlink3.Visible = false;
            this.visualExtender1.SetHyperlink(this.panelOrder, hyperlink3);
            this.panelOrder.Location = new System.Drawing.Point(8, 8);
            this.panelOrder.Name = "panelOrder";
            requiredSignStyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign3.Style = requiredSignStyle4;
            requiredSign3.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panelOrder, requiredSign3);
            shadow6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow6.Visible = true;
            this.visualExtender1.SetShadow(this.panelOrder, shadow6);
            this.panelOrder.Size = new System.Drawing.Size(664, 383);
            this.visualExtender1.SetStyleSource(this.panelOrder, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.panelOrder.TabIndex = 69;
            title1.Image = ((System.Drawing.Image)(resources.GetObject("title2.Image")));
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.Shape;
            titleStrip2.Size = 2;
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.ShapeGradient;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle2.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle2.TitleStrip = titleStrip2;
            title1.Style = titleStyle2;
            title1.SubtitleText = "Subtitle text / description";
            title1.TitleText = "Order information";
            title1.VisibleTitle = true;
            title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this.panelOrder, title1);
            // 
            // pictureBox4
            // 
            this.pictureBox4.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(335, 152);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(16, 16);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBox4, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.pictureBox4.TabIndex = 69;
            this.pictureBox4.TabStop = false;
            // 
            // labelDataAttachedVehicle
            // 
            caption4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption4.Description = "";
            captionControlStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle5.DefaultStyle = captionControlStyle17;
            captionStyle5.DisabledStyle = captionControlStyle18;
            captionStyle5.FocusStyle = captionControlStyle19;
            captionStyle5.HoverStyle = captionControlStyle20;
            caption4.Style = captionStyle5;
            caption4.Text = "Attached vehicle:";
            caption4.Underline = false;
            caption4.VisibleCaption = true;
            caption4.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataAttachedVehicle, caption4);
            hyperlink4.Style = hyperlinkStyle5;
            hyperlink4.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataAttachedVehicle, hyperlink4);
            this.labelDataAttachedVehicle.Location = new System.Drawing.Point(352, 168);
            this.labelDataAttachedVehicle.Name = "labelDataAttachedVehicle";
            requiredSign4.Style = requiredSignStyle5;
            requiredSign4.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataAttachedVehicle, requiredSign4);
            shadow7.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataAttachedVehicle, shadow7);
            this.labelDataAttachedVehicle.Size = new System.Drawing.Size(296, 19);
            this.visualExtender1.SetStyleSource(this.labelDataAttachedVehicle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.labelDataAttachedVehicle.TabIndex = 68;
            this.labelDataAttachedVehicle.Text = "labelDataAttachedVehicle";
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(335, 112);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(16, 16);
            this.visualExtender1.SetStyleSource(this.pictureBox3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.pictureBox3.TabIndex = 67;
            this.pictureBox3.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(336, 32);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(16, 16);
            this.visualExtender1.SetStyleSource(this.pictureBox2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.pictureBox2.TabIndex = 66;
            this.pictureBox2.TabStop = false;
            // 
            // pictureBoxEmployee
            // 
            this.pictureBoxEmployee.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxEmployee.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxEmployee.Image")));
            this.pictureBoxEmployee.Location = new System.Drawing.Point(336, 69);
            this.pictureBoxEmployee.Name = "pictureBoxEmployee";
            this.pictureBoxEmployee.Size = new System.Drawing.Size(16, 16);
            this.visualExtender1.SetStyleSource(this.pictureBoxEmployee, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.None);
            this.pictureBoxEmployee.TabIndex = 65;
            this.pictureBoxEmployee.TabStop = false;
            // 
            // labelDataCustomer
            // 
            this.labelDataCustomer.BackColor = System.Drawing.SystemColors.Window;
            caption5.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption5.Description = "";
            captionControlStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle6.DefaultStyle = captionControlStyle21;
            captionStyle6.DisabledStyle = captionControlStyle22;
            captionStyle6.FocusStyle = captionControlStyle23;
            captionControlStyle24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle6.HoverStyle = captionControlStyle24;
            caption5.Style = captionStyle6;
            caption5.Text = "Customer:";
            caption5.Underline = false;
            caption5.VisibleCaption = true;
            caption5.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataCustomer, caption5);
            this.labelDataCustomer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            hyperlink5.Style = hyperlinkStyle6;
            hyperlink5.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataCustomer, hyperlink5);
            this.labelDataCustomer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataCustomer.Location = new System.Drawing.Point(352, 48);
            this.labelDataCustomer.Name = "labelDataCustomer";
            requiredSign5.Style = requiredSignStyle6;
            requiredSign5.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataCustomer, requiredSign5);
            shadow8.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataCustomer, shadow8);
            this.labelDataCustomer.Size = new System.Drawing.Size(296, 16);
            this.visualExtender1.SetStyleSource(this.labelDataCustomer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.labelDataCustomer.TabIndex = 62;
            this.labelDataCustomer.Text = "labelDataCustomer";
            // 
            // labelDataEmployee
            // 
            this.labelDataEmployee.BackColor = System.Drawing.SystemColors.Window;
            caption6.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption6.Description = "";
            captionControlStyle25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle7.DefaultStyle = captionControlStyle25;
            captionStyle7.DisabledStyle = captionControlStyle26;
            captionStyle7.FocusStyle = captionControlStyle27;
            captionControlStyle28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle7.HoverStyle = captionControlStyle28;
            caption6.Style = captionStyle7;
            caption6.Text = "Employee:";
            caption6.Underline = false;
            caption6.VisibleCaption = true;
            caption6.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataEmployee, caption6);
            this.labelDataEmployee.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            hyperlink6.Style = hyperlinkStyle7;
            hyperlink6.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataEmployee, hyperlink6);
            this.labelDataEmployee.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataEmployee.Location = new System.Drawing.Point(352, 88);
            this.labelDataEmployee.Name = "labelDataEmployee";
            requiredSign6.Style = requiredSignStyle7;
            requiredSign6.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataEmployee, requiredSign6);
            shadow9.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataEmployee, shadow9);
            this.labelDataEmployee.Size = new System.Drawing.Size(296, 16);
            this.visualExtender1.SetStyleSource(this.labelDataEmployee, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.labelDataEmployee.TabIndex = 61;
            this.labelDataEmployee.Text = "labelDataEmployee";
            // 
            // labelDataComments
            // 
            this.labelDataComments.BackColor = System.Drawing.SystemColors.Window;
            caption7.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption7.Description = "";
            captionControlStyle29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle8.DefaultStyle = captionControlStyle29;
            captionStyle8.DisabledStyle = captionControlStyle30;
            captionStyle8.FocusStyle = captionControlStyle31;
            captionControlStyle32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle8.HoverStyle = captionControlStyle32;
            caption7.Style = captionStyle8;
            caption7.Text = "Comments:";
            caption7.Underline = false;
            caption7.VisibleCaption = true;
            caption7.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataComments, caption7);
            this.labelDataComments.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            hyperlink7.Style = hyperlinkStyle8;
            hyperlink7.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataComments, hyperlink7);
            this.labelDataComments.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDataComments.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataComments.Location = new System.Drawing.Point(16, 208);
            this.labelDataComments.Name = "labelDataComments";
            requiredSign7.Style = requiredSignStyle8;
            requiredSign7.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataComments, requiredSign7);
            shadow10.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataComments, shadow10);
            this.labelDataComments.Size = new System.Drawing.Size(632, 163);
            this.visualExtender1.SetStyleSource(this.labelDataComments, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.labelDataComments.TabIndex = 64;
            this.labelDataComments.Text = "labelDataComments";
            // 
            // labelDataVehicle
            // 
            this.labelDataVehicle.BackColor = System.Drawing.SystemColors.Window;
            caption8.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption8.Description = "";
            captionControlStyle33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle9.DefaultStyle = captionControlStyle33;
            captionStyle9.DisabledStyle = captionControlStyle34;
            captionStyle9.FocusStyle = captionControlStyle35;
            captionControlStyle36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle9.HoverStyle = captionControlStyle36;
            caption8.Style = captionStyle9;
            caption8.Text = "Vehicle:";
            caption8.Underline = false;
            caption8.VisibleCaption = true;
            caption8.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataVehicle, caption8);
            this.labelDataVehicle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            hyperlink8.Style = hyperlinkStyle9;
            hyperlink8.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataVehicle, hyperlink8);
            this.labelDataVehicle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataVehicle.Location = new System.Drawing.Point(352, 128);
            this.labelDataVehicle.Name = "labelDataVehicle";
            requiredSign8.Style = requiredSignStyle9;
            requiredSign8.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataVehicle, requiredSign8);
            shadow11.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataVehicle, shadow11);
            this.labelDataVehicle.Size = new System.Drawing.Size(296, 16);
            this.visualExtender1.SetStyleSource(this.labelDataVehicle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.labelDataVehicle.TabIndex = 63;
            this.labelDataVehicle.Text = "labelDataVehicle";
            // 
            // labelDataOrderState
            // 
            caption9.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption9.Description = "";
            captionControlStyle37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle10.DefaultStyle = captionControlStyle37;
            captionStyle10.DisabledStyle = captionControlStyle38;
            captionStyle10.FocusStyle = captionControlStyle39;
            captionControlStyle40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle10.HoverStyle = captionControlStyle40;
            caption9.Style = captionStyle10;
            caption9.Text = "Order State:";
            caption9.Underline = false;
            caption9.VisibleCaption = true;
            caption9.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataOrderState, caption9);
            hyperlink9.Style = hyperlinkStyle10;
            hyperlink9.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataOrderState, hyperlink9);
            this.labelDataOrderState.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataOrderState.Location = new System.Drawing.Point(16, 168);
            this.labelDataOrderState.Name = "labelDataOrderState";
            requiredSign9.Style = requiredSignStyle10;
            requiredSign9.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataOrderState, requiredSign9);
            shadow12.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataOrderState, shadow12);
            this.labelDataOrderState.Size = new System.Drawing.Size(304, 16);
            this.visualExtender1.SetStyleSource(this.labelDataOrderState, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.labelDataOrderState.TabIndex = 60;
            this.labelDataOrderState.Text = "labelDataOrderState";
            // 
            // labelDataOrderStr
            // 
            caption10.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption10.Description = "";
            captionControlStyle41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle11.DefaultStyle = captionControlStyle41;
            captionStyle11.DisabledStyle = captionControlStyle42;
            captionStyle11.FocusStyle = captionControlStyle43;
            captionControlStyle44.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle11.HoverStyle = captionControlStyle44;
            caption10.Style = captionStyle11;
            caption10.Text = "Order Number:";
            caption10.Underline = false;
            caption10.VisibleCaption = true;
            caption10.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataOrderStr, caption10);
            this.labelDataOrderStr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            hyperlink10.Style = hyperlinkStyle11;
            hyperlink10.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataOrderStr, hyperlink10);
            this.labelDataOrderStr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataOrderStr.Location = new System.Drawing.Point(16, 48);
            this.labelDataOrderStr.Name = "labelDataOrderStr";
            requiredSign10.Style = requiredSignStyle11;
            requiredSign10.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataOrderStr, requiredSign10);
            shadow13.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataOrderStr, shadow13);
            this.labelDataOrderStr.Size = new System.Drawing.Size(304, 16);
            this.visualExtender1.SetStyleSource(this.labelDataOrderStr, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.labelDataOrderStr.TabIndex = 57;
            this.labelDataOrderStr.Text = "labelDataOrderStr";
            // 
            // labelDataChangeDate
            // 
            caption11.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption11.Description = "";
            captionControlStyle45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle12.DefaultStyle = captionControlStyle45;
            captionStyle12.DisabledStyle = captionControlStyle46;
            captionStyle12.FocusStyle = captionControlStyle47;
            captionControlStyle48.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle12.HoverStyle = captionControlStyle48;
            caption11.Style = captionStyle12;
            caption11.Text = "Last Changed:";
            caption11.Underline = false;
            caption11.VisibleCaption = true;
            caption11.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataChangeDate, caption11);
            this.labelDataChangeDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            hyperlink11.Style = hyperlinkStyle12;
            hyperlink11.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataChangeDate, hyperlink11);
            this.labelDataChangeDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataChangeDate.Location = new System.Drawing.Point(16, 128);
            this.labelDataChangeDate.Name = "labelDataChangeDate";
            requiredSign11.Style = requiredSignStyle12;
            requiredSign11.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataChangeDate, requiredSign11);
            shadow14.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataChangeDate, shadow14);
            this.labelDataChangeDate.Size = new System.Drawing.Size(304, 16);
            this.visualExtender1.SetStyleSource(this.labelDataChangeDate, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.labelDataChangeDate.TabIndex = 55;
            this.labelDataChangeDate.Text = "labelDataChangeDate";
            // 
            // labelDataOrderDate
            // 
            caption12.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption12.Description = "";
            captionControlStyle49.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle13.DefaultStyle = captionControlStyle49;
            captionStyle13.DisabledStyle = captionControlStyle50;
            captionStyle13.FocusStyle = captionControlStyle51;
            captionControlStyle52.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle13.HoverStyle = captionControlStyle52;
            caption12.Style = captionStyle13;
            caption12.Text = "Order Date:";
            caption12.Underline = false;
            caption12.VisibleCaption = true;
            caption12.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataOrderDate, caption12);
            this.labelDataOrderDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            hyperlink12.Style = hyperlinkStyle13;
            hyperlink12.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelDataOrderDate, hyperlink12);
            this.labelDataOrderDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataOrderDate.Location = new System.Drawing.Point(16, 88);
            this.labelDataOrderDate.Name = "labelDataOrderDate";
            requiredSign12.Style = requiredSignStyle13;
            requiredSign12.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelDataOrderDate, requiredSign12);
            shadow15.Visible = true;
            this.visualExtender1.SetShadow(this.labelDataOrderDate, shadow15);
            this.labelDataOrderDate.Size = new System.Drawing.Size(304, 16);
            this.visualExtender1.SetStyleSource(this.labelDataOrderDate, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.labelDataOrderDate.TabIndex = 49;
            this.labelDataOrderDate.Text = "labelDataOrderDate";
            // 
            // labelOrderNumber
            // 
            this.labelOrderNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.labelOrderNumber.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelOrderNumber.Location = new System.Drawing.Point(180, -32);
            this.labelOrderNumber.Name = "labelOrderNumber";
            this.labelOrderNumber.Size = new System.Drawing.Size(128, 16);
            this.visualExtender1.SetStyleSource(this.labelOrderNumber, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.labelOrderNumber.TabIndex = 43;
            this.labelOrderNumber.Text = "Order Number:";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.panelSynchronize);
            this.panel1.Controls.Add(this.orderDetailList1);
            this.panel1.Controls.Add(this.buttonUnlock);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 459);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(8);
            this.panel1.Size = new System.Drawing.Size(779, 189);
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.panel1.TabIndex = 72;
            // 
            // panelSynchronize
            // 
            this.panelSynchronize.BackColor = System.Drawing.SystemColors.Window;
            backgroundStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            backgroundStyle3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle3.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Solid;
            backgroundStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(213)))), ((int)(((byte)(213)))), ((int)(((byte)(213)))));
            backgroundStyle3.FillStyle = PureComponents.EntrySet.FillStyle.Shape;
            backgroundStyle3.ImageStyle = imageStyle3;
            watermarkStyle3.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle3.WatermarkStyle = watermarkStyle3;
            background2.Style = backgroundStyle3;
            background2.Visible = true;
            this.visualExtender1.SetBackground(this.panelSynchronize, background2);
            caption13.Description = "";
            captionControlStyle53.FillStyle = PureComponents.EntrySet.FillStyle.ShapeShadow;
            captionControlStyle53.ForeColor = System.Drawing.Color.Black;
            captionControlStyle53.UnderlineColor = System.Drawing.Color.Red;
            captionStyle14.DefaultStyle = captionControlStyle53;
            captionControlStyle54.ForeColor = System.Drawing.Color.Black;
            captionControlStyle54.UnderlineColor = System.Drawing.Color.Red;
            captionStyle14.DisabledStyle = captionControlStyle54;
            captionControlStyle55.ForeColor = System.Drawing.Color.Black;
            captionControlStyle55.UnderlineColor = System.Drawing.Color.Red;
            captionStyle14.FocusStyle = captionControlStyle55;
            captionControlStyle56.ForeColor = System.Drawing.Color.Black;
            captionControlStyle56.UnderlineColor = System.Drawing.Color.Red;
            captionStyle14.HoverStyle = captionControlStyle56;
            caption13.Style = captionStyle14;
            caption13.Text = "Synchronize result:";
            caption13.Underline = false;
            caption13.VisibleCaption = false;
            caption13.VisibleShape = false;
            this.visualExtender1.SetCaption(this.panelSynchronize, caption13);
            this.panelSynchronize.Controls.Add(this.labelSyncDevice);
            this.panelSynchronize.Controls.Add(this.labelSyncFrom);
            this.panelSynchronize.Controls.Add(this.labelSyncStatus);
            this.panelSynchronize.Controls.Add(this.labelLastResult);
            this.panelSynchronize.Controls.Add(this.labelSyncDate);
            this.panelSynchronize.Controls.Add(this.label13);
            hyperlinkStyle14.Color = System.Drawing.Color.Black;
            hyperlinkStyle14.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink13.Style = hyperlinkStyle14;
            hyperlink13.Visible = false;
            this.visualExtender1.SetHyperlink(this.panelSynchronize, hyperlink13);
            this.panelSynchronize.Location = new System.Drawing.Point(8, 0);
            this.panelSynchronize.Name = "panelSynchronize";
            requiredSignStyle14.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign13.Style = requiredSignStyle14;
            requiredSign13.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panelSynchronize, requiredSign13);
            shadow16.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow16.Visible = true;
            this.visualExtender1.SetShadow(this.panelSynchronize, shadow16);
            this.panelSynchronize.Size = new System.Drawing.Size(664, 112);
            this.visualExtender1.SetStyleSource(this.panelSynchronize, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.panelSynchronize.TabIndex = 71;
            title2.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
            titleStrip3.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip3.FillStyle = PureComponents.EntrySet.FillStyle.Shape;
            titleStrip3.Size = 2;
            titleStyle3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle3.FillStyle = PureComponents.EntrySet.FillStyle.ShapeGradient;
            titleStyle3.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle3.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle3.TitleStrip = titleStrip3;
            title2.Style = titleStyle3;
            title2.SubtitleText = "Subtitle text / description";
            title2.TitleText = "Synchronize information";
            title2.VisibleTitle = true;
            title2.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this.panelSynchronize, title2);
            // 
            // labelSyncDevice
            // 
            this.labelSyncDevice.BackColor = System.Drawing.SystemColors.Window;
            caption14.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption14.Description = "";
            captionControlStyle57.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle15.DefaultStyle = captionControlStyle57;
            captionStyle15.DisabledStyle = captionControlStyle58;
            captionStyle15.FocusStyle = captionControlStyle59;
            captionControlStyle60.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle15.HoverStyle = captionControlStyle60;
            caption14.Style = captionStyle15;
            caption14.Text = "Synchronize to device:";
            caption14.Underline = false;
            caption14.VisibleCaption = true;
            caption14.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelSyncDevice, caption14);
            this.labelSyncDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            hyperlink14.Style = hyperlinkStyle15;
            hyperlink14.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelSyncDevice, hyperlink14);
            this.labelSyncDevice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSyncDevice.Location = new System.Drawing.Point(352, 88);
            this.labelSyncDevice.Name = "labelSyncDevice";
            requiredSign14.Style = requiredSignStyle15;
            requiredSign14.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelSyncDevice, requiredSign14);
            shadow17.Visible = true;
            this.visualExtender1.SetShadow(this.labelSyncDevice, shadow17);
            this.labelSyncDevice.Size = new System.Drawing.Size(296, 16);
            this.visualExtender1.SetStyleSource(this.labelSyncDevice, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.labelSyncDevice.TabIndex = 62;
            this.labelSyncDevice.Text = "labelSyncDevice";
            // 
            // labelSyncFrom
            // 
            this.labelSyncFrom.BackColor = System.Drawing.SystemColors.Window;
            caption15.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption15.Description = "";
            captionControlStyle61.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle16.DefaultStyle = captionControlStyle61;
            captionStyle16.DisabledStyle = captionControlStyle62;
            captionStyle16.FocusStyle = captionControlStyle63;
            captionControlStyle64.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle16.HoverStyle = captionControlStyle64;
            caption15.Style = captionStyle16;
            caption15.Text = "Synchronize from:";
            caption15.Underline = false;
            caption15.VisibleCaption = true;
            caption15.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelSyncFrom, caption15);
            this.labelSyncFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            hyperlink15.Style = hyperlinkStyle16;
            hyperlink15.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelSyncFrom, hyperlink15);
            this.labelSyncFrom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSyncFrom.Location = new System.Drawing.Point(352, 48);
            this.labelSyncFrom.Name = "labelSyncFrom";
            requiredSign15.Style = requiredSignStyle16;
            requiredSign15.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelSyncFrom, requiredSign15);
            shadow18.Visible = true;
            this.visualExtender1.SetShadow(this.labelSyncFrom, shadow18);
            this.labelSyncFrom.Size = new System.Drawing.Size(296, 16);
            this.visualExtender1.SetStyleSource(this.labelSyncFrom, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.labelSyncFrom.TabIndex = 61;
            this.labelSyncFrom.Text = "labelSyncFrom";
            // 
            // labelSyncStatus
            // 
            caption16.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption16.Description = "";
            captionControlStyle65.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle17.DefaultStyle = captionControlStyle65;
            captionStyle17.DisabledStyle = captionControlStyle66;
            captionStyle17.FocusStyle = captionControlStyle67;
            captionControlStyle68.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle17.HoverStyle = captionControlStyle68;
            caption16.Style = captionStyle17;
            caption16.Text = "Status:";
            caption16.Underline = false;
            caption16.VisibleCaption = true;
            caption16.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelSyncStatus, caption16);
            this.labelSyncStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            hyperlink16.Style = hyperlinkStyle17;
            hyperlink16.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelSyncStatus, hyperlink16);
            this.labelSyncStatus.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSyncStatus.Location = new System.Drawing.Point(16, 48);
            this.labelSyncStatus.Name = "labelSyncStatus";
            requiredSign16.Style = requiredSignStyle17;
            requiredSign16.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelSyncStatus, requiredSign16);
            shadow19.Visible = true;
            this.visualExtender1.SetShadow(this.labelSyncStatus, shadow19);
            this.labelSyncStatus.Size = new System.Drawing.Size(304, 16);
            this.visualExtender1.SetStyleSource(this.labelSyncStatus, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.labelSyncStatus.TabIndex = 57;
            this.labelSyncStatus.Text = "labelSyncStatus";
            // 
            // labelLastResult
            // 
            caption17.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption17.Description = "";
            captionControlStyle69.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle18.DefaultStyle = captionControlStyle69;
            captionStyle18.DisabledStyle = captionControlStyle70;
            captionStyle18.FocusStyle = captionControlStyle71;
            captionControlStyle72.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle18.HoverStyle = captionControlStyle72;
            caption17.Style = captionStyle18;
            caption17.Text = "Synchronize result:";
            caption17.Underline = false;
            caption17.VisibleCaption = true;
            caption17.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelLastResult, caption17);
            this.labelLastResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            hyperlink17.Style = hyperlinkStyle18;
            hyperlink17.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelLastResult, hyperlink17);
            this.labelLastResult.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelLastResult.Location = new System.Drawing.Point(352, 128);
            this.labelLastResult.Name = "labelLastResult";
            requiredSign17.Style = requiredSignStyle18;
            requiredSign17.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelLastResult, requiredSign17);
            shadow20.Visible = true;
            this.visualExtender1.SetShadow(this.labelLastResult, shadow20);
            this.labelLastResult.Size = new System.Drawing.Size(304, 16);
            this.visualExtender1.SetStyleSource(this.labelLastResult, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.labelLastResult.TabIndex = 55;
            this.labelLastResult.Text = "labelLastResult";
            this.labelLastResult.Visible = false;
            // 
            // labelSyncDate
            // 
            caption18.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption18.Description = "";
            captionControlStyle73.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle19.DefaultStyle = captionControlStyle73;
            captionStyle19.DisabledStyle = captionControlStyle74;
            captionStyle19.FocusStyle = captionControlStyle75;
            captionControlStyle76.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle19.HoverStyle = captionControlStyle76;
            caption18.Style = captionStyle19;
            caption18.Text = "Synchronize date:";
            caption18.Underline = false;
            caption18.VisibleCaption = true;
            caption18.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelSyncDate, caption18);
            this.labelSyncDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            hyperlink18.Style = hyperlinkStyle19;
            hyperlink18.Visible = false;
            this.visualExtender1.SetHyperlink(this.labelSyncDate, hyperlink18);
            this.labelSyncDate.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelSyncDate.Location = new System.Drawing.Point(16, 88);
            this.labelSyncDate.Name = "labelSyncDate";
            requiredSign18.Style = requiredSignStyle19;
            requiredSign18.Visible = false;
            this.visualExtender1.SetRequiredSign(this.labelSyncDate, requiredSign18);
            shadow21.Visible = true;
            this.visualExtender1.SetShadow(this.labelSyncDate, shadow21);
            this.labelSyncDate.Size = new System.Drawing.Size(304, 16);
            this.visualExtender1.SetStyleSource(this.labelSyncDate, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.labelSyncDate.TabIndex = 49;
            this.labelSyncDate.Text = "labelSyncDate";
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.label13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label13.Location = new System.Drawing.Point(180, -32);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(128, 16);
            this.visualExtender1.SetStyleSource(this.label13, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.label13.TabIndex = 43;
            this.label13.Text = "Order Number:";
            // 
            // orderDetailList1
            // 
            this.orderDetailList1.AutoScroll = true;
            this.orderDetailList1.BackColor = System.Drawing.SystemColors.Window;
            this.orderDetailList1.Location = new System.Drawing.Point(152, 136);
            this.orderDetailList1.Name = "orderDetailList1";
            this.orderDetailList1.Size = new System.Drawing.Size(528, 16);
            this.visualExtender1.SetStyleSource(this.orderDetailList1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Application);
            this.orderDetailList1.TabIndex = 70;
            this.orderDetailList1.Visible = false;
            // 
            // buttonUnlock
            // 
            this.buttonUnlock.BackColor = System.Drawing.SystemColors.ControlLight;
            caption19.Description = "";
            captionStyle20.DefaultStyle = captionControlStyle77;
            captionStyle20.DisabledStyle = captionControlStyle78;
            captionStyle20.FocusStyle = captionControlStyle79;
            captionStyle20.HoverStyle = captionControlStyle80;
            caption19.Style = captionStyle20;
            caption19.Text = "Caption";
            caption19.Underline = false;
            caption19.VisibleCaption = false;
            caption19.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonUnlock, caption19);
            this.buttonUnlock.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink19.Style = hyperlinkStyle20;
            hyperlink19.Value = "fgrgr";
            hyperlink19.Visible = true;
            this.visualExtender1.SetHyperlink(this.buttonUnlock, hyperlink19);
            this.buttonUnlock.Image = ((System.Drawing.Image)(resources.GetObject("buttonUnlock.Image")));
            this.buttonUnlock.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonUnlock.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonUnlock.Location = new System.Drawing.Point(8, 120);
            this.buttonUnlock.Name = "buttonUnlock";
            requiredSign19.Style = requiredSignStyle20;
            requiredSign19.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonUnlock, requiredSign19);
            shadow22.Visible = true;
            this.visualExtender1.SetShadow(this.buttonUnlock, shadow22);
            this.buttonUnlock.Size = new System.Drawing.Size(96, 23);
            this.visualExtender1.SetStyleSource(this.buttonUnlock, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            this.buttonUnlock.TabIndex = 73;
            this.buttonUnlock.Text = "Unlock";
            this.buttonUnlock.UseVisualStyleBackColor = false;
            this.buttonUnlock.Click += new System.EventHandler(this.buttonUnlock_Click);
            // 
            // backgroundStyle4
            // 
            backgroundStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle4.ImageStyle = imageStyle4;
            watermarkStyle4.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle4.WatermarkStyle = watermarkStyle4;
            background3.Style = backgroundStyle4;
            background3.Visible = true;
            this.visualExtender1.SetBackground(this, background3);
            this.BackColor = System.Drawing.SystemColors.Control;
            caption20.Description = "";
            captionControlStyle81.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            captionControlStyle81.ForeColor = System.Drawing.Color.Black;
            captionControlStyle81.UnderlineColor = System.Drawing.Color.Red;
            captionStyle21.DefaultStyle = captionControlStyle81;
            captionControlStyle82.ForeColor = System.Drawing.Color.Black;
            captionControlStyle82.UnderlineColor = System.Drawing.Color.Red;
            captionStyle21.DisabledStyle = captionControlStyle82;
            captionControlStyle83.ForeColor = System.Drawing.Color.Black;
            captionControlStyle83.UnderlineColor = System.Drawing.Color.Red;
            captionStyle21.FocusStyle = captionControlStyle83;
            captionControlStyle84.ForeColor = System.Drawing.Color.Black;
            captionControlStyle84.UnderlineColor = System.Drawing.Color.Red;
            captionStyle21.HoverStyle = captionControlStyle84;
            caption20.Style = captionStyle21;
            caption20.Text = "Caption";
            caption20.Underline = false;
            caption20.VisibleCaption = false;
            caption20.VisibleShape = false;
            this.visualExtender1.SetCaption(this, caption20);
            this.CaptionText = "Order";
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            hyperlinkStyle21.Color = System.Drawing.Color.Black;
            hyperlinkStyle21.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink20.Style = hyperlinkStyle21;
            hyperlink20.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink20);
            this.Name = "ViewOrder";
            this.Padding = new System.Windows.Forms.Padding(1);
            requiredSignStyle21.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign20.Style = requiredSignStyle21;
            requiredSign20.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign20);
            shadow23.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow23.Visible = false;
            this.visualExtender1.SetShadow(this, shadow23);
            this.Size = new System.Drawing.Size(781, 649);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Internal);
            titleStrip4.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip4.FillStyle = PureComponents.EntrySet.FillStyle.Shape;
            titleStrip4.Size = 10;
            titleStyle4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle4.FillStyle = PureComponents.EntrySet.FillStyle.ShapeGradient;
            titleStyle4.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle4.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle4.TitleStrip = titleStrip4;
            title3.Style = titleStyle4;
            title3.SubtitleText = "Subtitle text / description";
            title3.TitleText = "Title";
            title3.VisibleTitleStrip = false;
            this.visualExtender1.SetTitle(this, title3);
            this.Load += new System.EventHandler(this.ViewOrder_Load);
            this.Controls.SetChildIndex(this.panel2, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panelOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxEmployee)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panelSynchronize.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.ImageList imageListOrderDetails;
        private System.Windows.Forms.Label labelMilage;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label labelCustomer;
        private System.Windows.Forms.Label labelEmployee;
        private System.Windows.Forms.TabPage tabPageOrder;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.TextBox textBox3;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelManufacturer;
        private System.Windows.Forms.Label labelRegNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ContextMenu contextMenuOrderDetails;
        private System.Windows.Forms.MenuItem menuItemOrderDetailNew;
        private System.Windows.Forms.MenuItem menuItemOrderDetailEdit;
        private System.Windows.Forms.MenuItem menuItemOrderDetailDelete;
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Panel panelOrder;
        private System.Windows.Forms.Label labelDataOrderState;
        private System.Windows.Forms.Label labelDataOrderStr;
        private System.Windows.Forms.Label labelDataChangeDate;
        private System.Windows.Forms.Label labelDataOrderDate;
        private System.Windows.Forms.Label labelOrderNumber;
        private System.Windows.Forms.Panel panel1;
        private CALVENIA.HomeBase.Outlook.OrderDetailList orderDetailList1;
        private System.Windows.Forms.Label labelDataCustomer;
        private System.Windows.Forms.Label labelDataEmployee;
        private System.Windows.Forms.Label labelDataComments;
        private System.Windows.Forms.Label labelDataVehicle;
        private System.Windows.Forms.PictureBox pictureBoxEmployee;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Panel panelSynchronize;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label labelSyncFrom;
        private System.Windows.Forms.Label labelSyncStatus;
        private System.Windows.Forms.Label labelLastResult;
        private System.Windows.Forms.Label labelSyncDate;
        private System.Windows.Forms.Label labelSyncDevice;
        private System.Windows.Forms.Button buttonUnlock;
        private System.Data.DataView _dataview;
        private System.Windows.Forms.Label labelDataAttachedVehicle;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.Button buttonOpenMeasurement;
        private System.Windows.Forms.ToolTip toolTip1;

    }
}
