/*
 * A dialog that adds one task line to the current order. When the form loads, it builds a sorted
 * and filtered view of vehicle criteria, then LoadData binds the employee, work-type and vehicle
 * combos to tables in _orderSubject.dsOrders and resets the text boxes. OK runs IsDataValid, then
 * SaveData, which turns the selections into an OrderDetail and hands it to _orderSubject through
 * IOrderDetails.Add before closing. Cancel just closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace CALVENIA.HomeBase
{
	public class FormOrderDetailNew : FormBase, CALVENIA.HomeBase.Interfaces.IObserver
	{
		private System.ComponentModel.IContainer components;
		private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.ComboBox comboBoxVehicleDefinition;
		private System.Windows.Forms.ComboBox comboBoxAssignedTo;
		private System.Windows.Forms.TextBox textBoxTitle;
		private System.Windows.Forms.TextBox textBoxPrice;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.TextBox textBoxComment;
		private System.Windows.Forms.ComboBox comboBoxPriority;
		private System.Windows.Forms.ComboBox comboBoxTaskType;
		/// <summary>
		/// This is static, so the title is shared by every instance of this form.
		/// </summary>
		private static string _textBoxTitle = string.Empty;

		/// <summary>
		/// Null until the Load handler builds it, so LoadData must not run before Load.
		/// </summary>
		private System.Data.DataView _vehiclesCriteriaSource;
		private int _lastSelectedWorkType = 1;

		public FormOrderDetailNew()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// this() runs InitializeComponent first, so every control exists before Owner is set.
		/// </summary>
		public FormOrderDetailNew(System.Windows.Forms.Form owner) : this()
		{
			this.Owner = owner;
		}

		/// <summary>
		/// visualExtender1 was created with this.components, so disposing the container also
		/// releases the extender.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundstyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imagestyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkstyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Captions captions1 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionstyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkstyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredsigns1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredsignstyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
			PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titlestyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titlestrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background2 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption4 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionstyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink2 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkstyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredsign2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredsignstyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background3 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundstyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imagestyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkstyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionstyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink3 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkstyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredsign3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredsignstyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Title title2 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titlestyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titlestrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption6 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionstyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink4 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkstyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredsign4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredsignstyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption7 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionstyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink5 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkstyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredsign5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredsignstyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow7 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption8 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionstyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle22 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle23 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle24 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink6 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkstyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredsign6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredsignstyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow8 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption9 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionstyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle25 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle26 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle27 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle28 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink7 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkstyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredsign7 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredsignstyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow9 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption10 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionstyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle29 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle30 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle31 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle32 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink8 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkstyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredsign8 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredsignstyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow10 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Background background4 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundstyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imagestyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkstyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption11 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionstyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle33 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle34 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle35 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle36 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink9 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkstyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredsign9 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredsignstyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow11 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Caption caption12 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionstyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle37 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle38 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle39 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captioncontrolstyle40 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink10 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
			PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkstyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredsign10 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
			PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredsignstyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow12 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
			PureComponents.EntrySet.Extenders.VisualExtender.Title title3 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
			System.ComponentModel.ComponentResourceManager resources3 = new System.ComponentModel.ComponentResourceManager(typeof(FormOrderDetailNew));
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titlestyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titlestrip3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
			this.panel4 = new System.Windows.Forms.Panel();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.panel5 = new System.Windows.Forms.Panel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.textBoxComment = new System.Windows.Forms.TextBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.comboBoxPriority = new System.Windows.Forms.ComboBox();
			this.comboBoxVehicleDefinition = new System.Windows.Forms.ComboBox();
			this.comboBoxTaskType = new System.Windows.Forms.ComboBox();
			this.comboBoxAssignedTo = new System.Windows.Forms.ComboBox();
			this.textBoxTitle = new System.Windows.Forms.TextBox();
			this.textBoxPrice = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// visualExtender1
			// 
			backgroundstyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
			backgroundstyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
			backgroundstyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
			backgroundstyle1.ImageStyle = imagestyle1;
			watermarkstyle1.Font = new System.Drawing.Font("Wingdings", 8.25f);
			backgroundstyle1.WatermarkStyle = watermarkstyle1;
			backgrounds1.Style = backgroundstyle1;
			backgrounds1.Visible = true;
			this.visualExtender1.Backgrounds = backgrounds1;
			captionstyle1.DefaultStyle = captioncontrolstyle1;
			captionstyle1.DisabledStyle = captioncontrolstyle2;
			captionstyle1.FocusStyle = captioncontrolstyle3;
			captionstyle1.HoverStyle = captioncontrolstyle4;
			captions1.Style = captionstyle1;
			captions1.VisibleCaption = true;
			captions1.VisibleShape = true;
			this.visualExtender1.Captions = captions1;
			this.visualExtender1.HostingForm = this;
			hyperlinks1.Style = hyperlinkstyle1;
			hyperlinks1.Visible = true;
			this.visualExtender1.Hyperlinks = hyperlinks1;
			requiredsigns1.Style = requiredsignstyle1;
			requiredsigns1.Visible = true;
			this.visualExtender1.RequiredSigns = requiredsigns1;
			shadow1.Visible = true;
			this.visualExtender1.Shadows = shadow1;
			theme1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
			theme1.Brightness = 0;
			theme1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			theme1.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
			this.visualExtender1.Theme = theme1;
			titlestyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titlestyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
			titlestyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
			titlestyle1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
			titlestyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			titlestyle1.TitleColor = System.Drawing.Color.White;
			titlestrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
			titlestrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			titlestrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			titlestrip1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
			titlestrip1.Size = 5;
			titlestyle1.TitleStrip = titlestrip1;
			titles1.Style = titlestyle1;
			titles1.Visible = true;
			this.visualExtender1.Titles = titles1;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.Transparent;
			this.panel4.Controls.Add(this.buttonCancel);
			this.panel4.Controls.Add(this.buttonOK);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel4.Location = new System.Drawing.Point(0, 313);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(472, 40);
			this.visualExtender1.SetStyleSource(this.panel4, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Container);
			this.panel4.TabIndex = 21;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(382, 8);
			this.buttonCancel.Name = "buttonCancel";
			shadow2.Visible = true;
			this.visualExtender1.SetShadow(this.buttonCancel, shadow2);
			this.buttonCancel.Size = new System.Drawing.Size(80, 24);
			this.visualExtender1.SetStyleSource(this.buttonCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Container);
			this.buttonCancel.TabIndex = 20;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = false;
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.buttonOK.BackColor = System.Drawing.Color.Transparent;
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(294, 8);
			this.buttonOK.Name = "buttonOK";
			shadow3.Visible = true;
			this.visualExtender1.SetShadow(this.buttonOK, shadow3);
			this.buttonOK.Size = new System.Drawing.Size(80, 24);
			this.visualExtender1.SetStyleSource(this.buttonOK, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Container);
			this.buttonOK.TabIndex = 19;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = false;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.Transparent;
			this.panel5.Controls.Add(this.panel1);
			this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel5.Location = new System.Drawing.Point(0, 50);
			this.panel5.Name = "panel5";
			this.panel5.Padding = new System.Windows.Forms.Padding(8);
			this.panel5.Size = new System.Drawing.Size(472, 263);
			this.visualExtender1.SetStyleSource(this.panel5, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Container);
			this.panel5.TabIndex = 22;
			this.panel5.Paint += new System.Windows.Forms.PaintEventHandler(this.panel5_Paint);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			background2.Visible = true;
			this.visualExtender1.SetBackground(this.panel1, background2);
			this.panel1.Controls.Add(this.panel3);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(8, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(456, 247);
			this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Container);
			this.panel1.TabIndex = 21;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.Transparent;
			this.panel3.Controls.Add(this.textBoxComment);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel3.Location = new System.Drawing.Point(0, 103);
			this.panel3.Name = "panel3";
			this.panel3.Padding = new System.Windows.Forms.Padding(8, 20, 8, 10);
			this.panel3.Size = new System.Drawing.Size(456, 144);
			this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Container);
			this.panel3.TabIndex = 44;
			// 
			// textBoxComment
			// 
			caption4.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption4.Description = "";
			captioncontrolstyle5.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionstyle2.DefaultStyle = captioncontrolstyle5;
			captionstyle2.DisabledStyle = captioncontrolstyle6;
			captioncontrolstyle7.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionstyle2.FocusStyle = captioncontrolstyle7;
			captioncontrolstyle8.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionstyle2.HoverStyle = captioncontrolstyle8;
			caption4.Style = captionstyle2;
			caption4.Text = "Comment:";
			caption4.Underline = false;
			caption4.VisibleCaption = true;
			caption4.VisibleShape = true;
			this.visualExtender1.SetCaption(this.textBoxComment, caption4);
			this.textBoxComment.Dock = System.Windows.Forms.DockStyle.Fill;
			hyperlink2.Style = hyperlinkstyle2;
			hyperlink2.Visible = false;
			this.visualExtender1.SetHyperlink(this.textBoxComment, hyperlink2);
			this.textBoxComment.Location = new System.Drawing.Point(8, 20);
			this.textBoxComment.Multiline = true;
			this.textBoxComment.Name = "textBoxComment";
			requiredsign2.Style = requiredsignstyle2;
			requiredsign2.Visible = false;
			this.visualExtender1.SetRequiredSign(this.textBoxComment, requiredsign2);
			shadow4.Visible = false;
			this.visualExtender1.SetShadow(this.textBoxComment, shadow4);
			this.textBoxComment.Size = new System.Drawing.Size(440, 114);
			this.visualExtender1.SetStyleSource(this.textBoxComment, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Enabled);
			this.textBoxComment.TabIndex = 1;
			this.textBoxComment.Text = "textBoxComment";
			// 
			// panel2
			// 
			backgroundstyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
			backgroundstyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
			backgroundstyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
			backgroundstyle2.ImageStyle = imagestyle2;
			watermarkstyle2.Font = new System.Drawing.Font("Wingdings", 8.25f);
			backgroundstyle2.WatermarkStyle = watermarkstyle2;
			background3.Style = backgroundstyle2;
			background3.Visible = false;
			this.visualExtender1.SetBackground(this.panel2, background3);
			caption5.Description = "";
			captioncontrolstyle9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captioncontrolstyle9.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captionstyle3.DefaultStyle = captioncontrolstyle9;
			captioncontrolstyle10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captioncontrolstyle10.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captionstyle3.DisabledStyle = captioncontrolstyle10;
			captioncontrolstyle11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captioncontrolstyle11.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captionstyle3.FocusStyle = captioncontrolstyle11;
			captioncontrolstyle12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captioncontrolstyle12.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captionstyle3.HoverStyle = captioncontrolstyle12;
			caption5.Style = captionstyle3;
			caption5.Text = "Caption";
			caption5.Underline = false;
			caption5.VisibleCaption = false;
			caption5.VisibleShape = false;
			this.visualExtender1.SetCaption(this.panel2, caption5);
			this.panel2.Controls.Add(this.comboBoxPriority);
			this.panel2.Controls.Add(this.comboBoxVehicleDefinition);
			this.panel2.Controls.Add(this.comboBoxTaskType);
			this.panel2.Controls.Add(this.comboBoxAssignedTo);
			this.panel2.Controls.Add(this.textBoxTitle);
			this.panel2.Controls.Add(this.textBoxPrice);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			hyperlinkstyle3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			hyperlinkstyle3.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			hyperlink3.Style = hyperlinkstyle3;
			hyperlink3.Visible = false;
			this.visualExtender1.SetHyperlink(this.panel2, hyperlink3);
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			requiredsignstyle3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			requiredsign3.Style = requiredsignstyle3;
			requiredsign3.Visible = false;
			this.visualExtender1.SetRequiredSign(this.panel2, requiredsign3);
			shadow5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			shadow5.Visible = false;
			this.visualExtender1.SetShadow(this.panel2, shadow5);
			this.panel2.Size = new System.Drawing.Size(456, 247);
			this.visualExtender1.SetStyleSource(this.panel2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Enabled);
			this.panel2.TabIndex = 36;
			// 
			// comboBoxPriority
			// 
			titlestyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titlestyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
			titlestyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
			titlestyle2.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
			titlestyle2.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			titlestyle2.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			titlestrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Top;
			titlestrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			titlestrip2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			titlestrip2.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			titlestrip2.Size = 5;
			titlestyle2.TitleStrip = titlestrip2;
			title2.Style = titlestyle2;
			title2.SubtitleText = "Subtitle text / description";
			title2.TitleText = "Details:";
			title2.VisibleTitleStrip = true;
			this.visualExtender1.SetTitle(this.panel2, title2);
			caption6.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption6.Description = "";
			captioncontrolstyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
			captioncontrolstyle13.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captioncontrolstyle13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captioncontrolstyle13.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captionstyle4.DefaultStyle = captioncontrolstyle13;
			captioncontrolstyle14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captioncontrolstyle14.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captionstyle4.DisabledStyle = captioncontrolstyle14;
			captioncontrolstyle15.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captioncontrolstyle15.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captioncontrolstyle15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captioncontrolstyle15.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captionstyle4.FocusStyle = captioncontrolstyle15;
			captioncontrolstyle16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captioncontrolstyle16.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captionstyle4.HoverStyle = captioncontrolstyle16;
			caption6.Style = captionstyle4;
			caption6.Text = "Priority:";
			caption6.Underline = false;
			caption6.VisibleCaption = true;
			caption6.VisibleShape = true;
			this.visualExtender1.SetCaption(this.comboBoxPriority, caption6);
			this.comboBoxPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPriority.DropDownWidth = 256;
			hyperlinkstyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			hyperlinkstyle4.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			hyperlink4.Style = hyperlinkstyle4;
			hyperlink4.Visible = false;
			this.visualExtender1.SetHyperlink(this.comboBoxPriority, hyperlink4);
			this.comboBoxPriority.ItemHeight = 13;
			this.comboBoxPriority.Items.AddRange(new object[] {
            "High",
            "Normal",
            "Low"});
			this.comboBoxPriority.Location = new System.Drawing.Point(232, 72);
			this.comboBoxPriority.Name = "comboBoxPriority";
			requiredsignstyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			requiredsign4.Style = requiredsignstyle4;
			requiredsign4.Visible = false;
			this.visualExtender1.SetRequiredSign(this.comboBoxPriority, requiredsign4);
			shadow6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			shadow6.Visible = false;
			this.visualExtender1.SetShadow(this.comboBoxPriority, shadow6);
			this.comboBoxPriority.Size = new System.Drawing.Size(208, 21);
			this.visualExtender1.SetStyleSource(this.comboBoxPriority, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Enabled);
			this.comboBoxPriority.TabIndex = 46;
			// 
			// comboBoxVehicleDefinition
			// 
			caption7.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption7.Description = "";
			captioncontrolstyle17.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionstyle5.DefaultStyle = captioncontrolstyle17;
			captionstyle5.DisabledStyle = captioncontrolstyle18;
			captioncontrolstyle19.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionstyle5.FocusStyle = captioncontrolstyle19;
			captioncontrolstyle20.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionstyle5.HoverStyle = captioncontrolstyle20;
			caption7.Style = captionstyle5;
			caption7.Text = "Vehicle Definition:";
			caption7.Underline = false;
			caption7.VisibleCaption = true;
			caption7.VisibleShape = true;
			this.visualExtender1.SetCaption(this.comboBoxVehicleDefinition, caption7);
			hyperlink5.Style = hyperlinkstyle5;
			hyperlink5.Visible = false;
			this.visualExtender1.SetHyperlink(this.comboBoxVehicleDefinition, hyperlink5);
			this.comboBoxVehicleDefinition.ItemHeight = 13;
			this.comboBoxVehicleDefinition.Location = new System.Drawing.Point(232, 24);
			this.comboBoxVehicleDefinition.Name = "comboBoxVehicleDefinition";
			requiredsign5.Style = requiredsignstyle5;
			requiredsign5.Visible = false;
			this.visualExtender1.SetRequiredSign(this.comboBoxVehicleDefinition, requiredsign5);
			shadow7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			shadow7.Visible = false;
			this.visualExtender1.SetShadow(this.comboBoxVehicleDefinition, shadow7);
			this.comboBoxVehicleDefinition.Size = new System.Drawing.Size(208, 21);
			this.visualExtender1.SetStyleSource(this.comboBoxVehicleDefinition, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Enabled);
			this.comboBoxVehicleDefinition.TabIndex = 42;
			this.comboBoxVehicleDefinition.Text = "comboBoxVehicleDefinition";
			// 
			// comboBoxTaskType
			// 
			caption8.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption8.Description = "";
			captioncontrolstyle21.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionstyle6.DefaultStyle = captioncontrolstyle21;
			captionstyle6.DisabledStyle = captioncontrolstyle22;
			captioncontrolstyle23.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionstyle6.FocusStyle = captioncontrolstyle23;
			captioncontrolstyle24.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionstyle6.HoverStyle = captioncontrolstyle24;
			caption8.Style = captionstyle6;
			caption8.Text = "Type";
			caption8.Underline = false;
			caption8.VisibleCaption = true;
			caption8.VisibleShape = true;
			this.visualExtender1.SetCaption(this.comboBoxTaskType, caption8);
			hyperlink6.Style = hyperlinkstyle6;
			hyperlink6.Visible = false;
			this.visualExtender1.SetHyperlink(this.comboBoxTaskType, hyperlink6);
			this.comboBoxTaskType.ItemHeight = 13;
			this.comboBoxTaskType.Location = new System.Drawing.Point(8, 72);
			this.comboBoxTaskType.Name = "comboBoxTaskType";
			requiredsign6.Style = requiredsignstyle6;
			requiredsign6.Visible = false;
			this.visualExtender1.SetRequiredSign(this.comboBoxTaskType, requiredsign6);
			shadow8.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			shadow8.Visible = false;
			this.visualExtender1.SetShadow(this.comboBoxTaskType, shadow8);
			this.comboBoxTaskType.Size = new System.Drawing.Size(208, 21);
			this.visualExtender1.SetStyleSource(this.comboBoxTaskType, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Enabled);
			this.comboBoxTaskType.TabIndex = 39;
			this.comboBoxTaskType.Text = "comboBoxType";
			// 
			// comboBoxAssignedTo
			// 
			caption9.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption9.Description = "";
			captioncontrolstyle25.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionstyle7.DefaultStyle = captioncontrolstyle25;
			captionstyle7.DisabledStyle = captioncontrolstyle26;
			captioncontrolstyle27.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionstyle7.FocusStyle = captioncontrolstyle27;
			captioncontrolstyle28.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionstyle7.HoverStyle = captioncontrolstyle28;
			caption9.Style = captionstyle7;
			caption9.Text = "Assigned To:";
			caption9.Underline = false;
			caption9.VisibleCaption = true;
			caption9.VisibleShape = true;
			this.visualExtender1.SetCaption(this.comboBoxAssignedTo, caption9);
			hyperlink7.Style = hyperlinkstyle7;
			hyperlink7.Visible = false;
			this.visualExtender1.SetHyperlink(this.comboBoxAssignedTo, hyperlink7);
			this.comboBoxAssignedTo.ItemHeight = 13;
			this.comboBoxAssignedTo.Location = new System.Drawing.Point(8, 24);
			this.comboBoxAssignedTo.Name = "comboBoxAssignedTo";
			requiredsign7.Style = requiredsignstyle7;
			requiredsign7.Visible = false;
			this.visualExtender1.SetRequiredSign(this.comboBoxAssignedTo, requiredsign7);
			shadow9.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			shadow9.Visible = false;
			this.visualExtender1.SetShadow(this.comboBoxAssignedTo, shadow9);
			this.comboBoxAssignedTo.Size = new System.Drawing.Size(208, 21);
			this.visualExtender1.SetStyleSource(this.comboBoxAssignedTo, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Enabled);
			this.comboBoxAssignedTo.TabIndex = 33;
			this.comboBoxAssignedTo.Text = "comboBoxAssignedTo";
			// 
			// textBoxTitle
			// 
			caption10.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption10.Description = "";
			captioncontrolstyle29.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionstyle8.DefaultStyle = captioncontrolstyle29;
			captionstyle8.DisabledStyle = captioncontrolstyle30;
			captioncontrolstyle31.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionstyle8.FocusStyle = captioncontrolstyle31;
			captioncontrolstyle32.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionstyle8.HoverStyle = captioncontrolstyle32;
			caption10.Style = captionstyle8;
			caption10.Text = "Title:";
			caption10.Underline = false;
			caption10.VisibleCaption = false;
			caption10.VisibleShape = false;
			this.visualExtender1.SetCaption(this.textBoxTitle, caption10);
			hyperlink8.Style = hyperlinkstyle8;
			hyperlink8.Visible = false;
			this.visualExtender1.SetHyperlink(this.textBoxTitle, hyperlink8);
			this.textBoxTitle.Location = new System.Drawing.Point(16, 112);
			this.textBoxTitle.Name = "textBoxTitle";
			requiredsign8.Style = requiredsignstyle8;
			requiredsign8.Visible = false;
			this.visualExtender1.SetRequiredSign(this.textBoxTitle, requiredsign8);
			shadow10.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			shadow10.Visible = false;
			this.visualExtender1.SetShadow(this.textBoxTitle, shadow10);
			this.textBoxTitle.Size = new System.Drawing.Size(208, 20);
			this.visualExtender1.SetStyleSource(this.textBoxTitle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Enabled);
			this.textBoxTitle.TabIndex = 37;
			this.textBoxTitle.Text = "textBoxTitle";
			this.textBoxTitle.Visible = false;
			// 
			// textBoxPrice
			// 
			caption11.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption11.Description = "";
			captioncontrolstyle33.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captionstyle9.DefaultStyle = captioncontrolstyle33;
			captionstyle9.DisabledStyle = captioncontrolstyle34;
			captioncontrolstyle35.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionstyle9.FocusStyle = captioncontrolstyle35;
			captioncontrolstyle36.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Raised;
			captionstyle9.HoverStyle = captioncontrolstyle36;
			caption11.Style = captionstyle9;
			caption11.Text = "Price";
			caption11.Underline = false;
			caption11.VisibleCaption = false;
			caption11.VisibleShape = false;
			this.visualExtender1.SetCaption(this.textBoxPrice, caption11);
			hyperlink9.Style = hyperlinkstyle9;
			hyperlink9.Visible = false;
			this.visualExtender1.SetHyperlink(this.textBoxPrice, hyperlink9);
			this.textBoxPrice.Location = new System.Drawing.Point(256, 112);
			this.textBoxPrice.Name = "textBoxPrice";
			requiredsign9.Style = requiredsignstyle9;
			requiredsign9.Visible = false;
			this.visualExtender1.SetRequiredSign(this.textBoxPrice, requiredsign9);
			shadow11.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			shadow11.Visible = false;
			this.visualExtender1.SetShadow(this.textBoxPrice, shadow11);
			this.textBoxPrice.Size = new System.Drawing.Size(104, 20);
			this.visualExtender1.SetStyleSource(this.textBoxPrice, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Enabled);
			this.textBoxPrice.TabIndex = 35;
			this.textBoxPrice.Text = "textBoxPrice";
			this.textBoxPrice.Visible = false;
			// 
			// FormOrderDetailNew
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			backgroundstyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			backgroundstyle3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
			backgroundstyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(202)))), ((int)(((byte)(254)))));
			imagestyle3.Alignment = System.Drawing.ContentAlignment.TopLeft;
			backgroundstyle3.ImageStyle = imagestyle3;
			watermarkstyle3.Font = new System.Drawing.Font("Wingdings", 8.25f);
			backgroundstyle3.WatermarkStyle = watermarkstyle3;
			background4.Style = backgroundstyle3;
			background4.Visible = true;
			this.visualExtender1.SetBackground(this, background4);
			caption12.Description = "";
			captioncontrolstyle37.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			captioncontrolstyle37.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captioncontrolstyle37.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captionstyle10.DefaultStyle = captioncontrolstyle37;
			captioncontrolstyle38.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captioncontrolstyle38.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captionstyle10.DisabledStyle = captioncontrolstyle38;
			captioncontrolstyle39.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captioncontrolstyle39.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captionstyle10.FocusStyle = captioncontrolstyle39;
			captioncontrolstyle40.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captioncontrolstyle40.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			captionstyle10.HoverStyle = captioncontrolstyle40;
			caption12.Style = captionstyle10;
			caption12.Text = "Caption";
			caption12.Underline = false;
			caption12.VisibleCaption = false;
			caption12.VisibleShape = false;
			this.visualExtender1.SetCaption(this, caption12);
			this.ClientSize = new System.Drawing.Size(472, 353);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel4);
			hyperlinkstyle10.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			hyperlinkstyle10.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
			hyperlink10.Style = hyperlinkstyle10;
			hyperlink10.Visible = false;
			this.visualExtender1.SetHyperlink(this, hyperlink10);
			this.Name = "FormOrderDetailNew";
			this.Padding = new System.Windows.Forms.Padding(0, 50, 0, 0);
			requiredsignstyle10.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			requiredsign10.Style = requiredsignstyle10;
			requiredsign10.Visible = false;
			this.visualExtender1.SetRequiredSign(this, requiredsign10);
			shadow12.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			shadow12.Visible = false;
			this.visualExtender1.SetShadow(this, shadow12);
			this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Enabled);
			title3.Image = ((System.Drawing.Image)(resources3.GetObject("title2.Image")));
			titlestyle3.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titlestyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
			titlestyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
			titlestyle3.FillStyle = PureComponents.EntrySet.FillStyle.DiagonalBackward;
			titlestyle3.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			titlestyle3.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			titlestrip3.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Top;
			titlestrip3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			titlestrip3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			titlestrip3.FillStyle = PureComponents.EntrySet.FillStyle.HorizontalFading;
			titlestrip3.Size = 4;
			titlestyle3.TitleStrip = titlestrip3;
			title3.Style = titlestyle3;
			title3.SubtitleText = "Subtitle text / description";
			title3.TitleText = "New Task";
			title3.VisibleSubtitle = true;
			title3.VisibleTitle = true;
			title3.VisibleTitleStrip = true;
			this.visualExtender1.SetTitle(this, title3);
			this.Load += new System.EventHandler(this.FormOrderDetailNew_Load);
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
			this.panel4.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		
		private void LoadData()
		{
			// textBoxTitle is hidden in the designer, so this value passes unchanged into the
			// Title that SaveData stores.
			textBoxTitle.Text = _textBoxTitle;
			textBoxComment.Text = "";
			// The price box is hidden, so this "0" is the value SaveData converts, and the stored
			// price is 0.
			textBoxPrice.Text = "0";

			// Display and value members are set before DataSource so that the first binding
			// already uses them.
			comboBoxAssignedTo.DisplayMember = "FirstName";
			comboBoxAssignedTo.ValueMember = "EmployeeId";
			comboBoxAssignedTo.DataSource = _orderSubject.dsOrders.Employees;

			comboBoxTaskType.ValueMember = "WorkTypeId";
			comboBoxTaskType.DisplayMember = "Name";
			comboBoxTaskType.DataSource = _orderSubject.dsOrders.WorkTypes;

			comboBoxVehicleDefinition.DisplayMember = "Name";
			comboBoxVehicleDefinition.ValueMember = "VehicleCriteriaId";
			comboBoxVehicleDefinition.DataSource = _vehiclesCriteriaSource;
		}
		
		/// <summary>
		/// When a combo has no selection, SelectedValue is null and Convert.ToInt32 gives 0.
		/// Non-numeric price text makes Convert.ToDecimal throw. PriorityId is the item position:
		/// High 0, Normal 1, Low 2, or -1 if nothing is chosen. StartDate and EndDate get the same
		/// moment.
		/// </summary>
		private void SaveData()
		{
			// This is kept as the last work type used. Its value is 1 until the first save.
			_lastSelectedWorkType = Convert.ToInt32(comboBoxTaskType.SelectedValue);
			((CALVENIA.HomeBase.cs.IOrderDetails)_orderSubject).Add(new CALVENIA.HomeBase.cs.OrderDetail {
				OrderId = Convert.ToInt32(_orderSubject.CurrentOrderItem["OrderId"]),
				Price = Convert.ToDecimal(textBoxPrice.Text.Trim()),
				WorkType = Convert.ToInt32(comboBoxTaskType.SelectedValue),
				VehicleCriteriaId = Convert.ToInt32(comboBoxVehicleDefinition.SelectedValue),
				EmployeeId = Convert.ToInt32(comboBoxAssignedTo.SelectedValue),
				StartDate = DateTime.Now,
				EndDate = DateTime.Now,
				Comment = textBoxComment.Text.Trim(), 
				Title = textBoxTitle.Text.Trim(),
				PriorityId = comboBoxPriority.SelectedIndex });
		}

		private void FormOrderDetailNew_Load(object sender, System.EventArgs e)
		{
			// The view wraps the shared VehiclesCriteria table, so later changes to that table
			// show up in the combo.
			_vehiclesCriteriaSource = new System.Data.DataView(_orderSubject.dsOrders.VehiclesCriteria);
			_vehiclesCriteriaSource.Sort = "VehicleCriteriaId";
			// Rows whose Status equals History (the copies kept with orders) are left out of the
			// vehicle definition list, so they cannot be picked for a new task.
			_vehiclesCriteriaSource.RowFilter = "Status <> " + Convert.ToInt32(
				CALVENIA.HomeBase.cs.VehiclesCriteriaStatusType.History).ToString();

			// This must run after the view is built, because LoadData binds the vehicle definition
			// combo to _vehiclesCriteriaSource.
			this.LoadData();
		}

		/// <summary>
		/// Always returns true, so OK always goes on to SaveData.
		/// </summary>
		private bool IsDataValid()
		{
			return true;
		}

		/// <summary>
		/// Close runs only after SaveData returns, so an exception in SaveData leaves the form
		/// open.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			if(this.IsDataValid())
			{
				this.SaveData();
				this.Close();
			}
		}

		/// <summary>
		/// Nothing is saved. The button's DialogResult is also Cancel.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void comboBoxType_SelectedIndexChanged(object sender, System.EventArgs e)
		{

		}

		private void panel5_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

		}
	}
}
