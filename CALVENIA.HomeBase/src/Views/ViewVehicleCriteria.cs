/*
 * Shows one stored axle configuration for viewing only: labels hold its name, vehicle type,
 * steering side, manufacturer and model, and one or two ListBoxLimitInput lists hold its axles. On
 * Load the view subscribes to three _orderSubject events and binds its four buttons to commands
 * from CmdMgr. All three event handlers and LoadData call UpdateView. UpdateView reloads the
 * configuration named by _orderSubject.CurrentXmlVehicleCriteriaName and rebuilds the labels and
 * lists from it. Dispose detaches the same three handlers, and OnTranslate replaces the designer's
 * literal captions with resource strings.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CALVENIA.Utilities;

namespace CALVENIA.HomeBase.Views
{
	/// <summary>
	/// Shows the axle configuration of the selected vehicle criteria.
	/// </summary>
	public class ViewVehicleCriteria : CALVENIA.HomeBase.Views.ViewBase, CALVENIA.HomeBase.Interfaces.IObserver
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.Button buttonEdit;
		private System.Windows.Forms.Label labelModel;
		private System.Windows.Forms.Label labelManufacturer;
		private System.Windows.Forms.Label labelSteering;
		private System.Windows.Forms.Label labelVehicleType;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;
		private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
		private CALVENIA.HomeBase.Controls.ListBoxLimitInput lbLimitInputFront;
		private CALVENIA.HomeBase.Panes.PaneCaption pcFront;
		private CALVENIA.HomeBase.Panes.PaneCaption pcBack;
		private CALVENIA.HomeBase.Controls.ListBoxLimitInput lbLimitInputBack;

		/// <summary>
		/// UpdateView indexes this list by the configuration's VehicleType to get the display text.
		/// The view owns it and disposes it in Dispose.
		/// </summary>
		private VehicleTypeList _vehicleTypeList;
		/// <summary>
		/// Holds the configuration most recently read by UpdateView, and is null when the current
		/// name matched nothing.
		/// </summary>
		private AxleConfiguration conf;
		private System.Windows.Forms.Button btnCopyConfig;

		/// <summary>
		/// Creates a list view that describes the vehicle type criteria
		/// </summary>
		public ViewVehicleCriteria()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This must exist before any UpdateView call, because UpdateView reads
			// VehicleTypesArray from it.
			_vehicleTypeList = new VehicleTypeList();
			// The resource name must match the embedded manifest name exactly; otherwise
			// GetManifestResourceStream returns null and the Bitmap cannot be built.
			BackImage = new Bitmap(GetType().Assembly.GetManifestResourceStream("CALVENIA.HomeBase.icons._255x255.clipboard_2.png"));
		}

		protected override void OnTranslate()
		{
			// The base translation runs first, then these assignments overwrite the designer's
			// English literals, such as "Information" and "Axle Configuration", with localized
			// text.
			base.OnTranslate ();
			CaptionText = CALVENIA.HomeBase.Resources.Strings.Title_NavigatorVehiclesCriteria;
			// panel3 is the frame around the axle lists, and panel1 is the frame around the
			// information labels.
			visualExtender1.GetTitle(panel3).TitleText = CALVENIA.HomeBase.Resources.Strings.View_VehicleCriteriaAxelConfiguration;
			visualExtender1.GetTitle(panel1).TitleText = CALVENIA.HomeBase.Resources.Strings.View_VehicleCriteriaAxelTitleInformation;
			visualExtender1.GetCaption(labelName).Text = CALVENIA.HomeBase.Resources.Strings.Label_VehicleCriteriaName;
			visualExtender1.GetCaption(labelManufacturer).Text = CALVENIA.HomeBase.Resources.Strings.Label_VehicleCriteriaManufacturer;
			visualExtender1.GetCaption(labelModel).Text = CALVENIA.HomeBase.Resources.Strings.Label_VehicleCriteriaModel;
			visualExtender1.GetCaption(labelVehicleType).Text = CALVENIA.HomeBase.Resources.Strings.Label_VehicleCriteriaVehicleType;
			visualExtender1.GetCaption(labelSteering).Text = CALVENIA.HomeBase.Resources.Strings.Label_VehicleCriteriaSteering;
			buttonDelete.Text = CALVENIA.HomeBase.Resources.Strings.Button_Delete;
			buttonEdit.Text = CALVENIA.HomeBase.Resources.Strings.Button_Edit;
			buttonNew.Text = CALVENIA.HomeBase.Resources.Strings.Button_New;
			btnCopyConfig.Text = CALVENIA.HomeBase.Resources.Strings.Copy;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Event handlers, components and the vehicle type list are released only on an
			// explicit Dispose, not from a finalizer.
			if (disposing)
			{
				// Removing these handlers stops _orderSubject from holding a reference to this
				// view and from calling UpdateView on disposed controls. They were added in
				// VehicleCriteriaViewPane_Load.
				_orderSubject.OnVehiclesCriteriaDataChanged -= new CALVENIA.HomeBase.Data.OrderSubject.VehiclesCriteriaDataChangedEventHandler(_orderSubject_OnVehiclesCriteriaDataChanged);
				_orderSubject.OnVehiclesCriteriaPositionChanged -= new CALVENIA.HomeBase.Data.OrderSubject.VehiclesCriteriaPositionChangedEventHandler(_orderSubject_OnVehiclesCriteriaPositionChanged);
				_orderSubject.AxlesCriteriaDataChanged -= new CALVENIA.HomeBase.Data.OrderSubject.AxlesCriteriaDataChangedEventHandler(_orderSubject_AxlesCriteriaDataChanged);
				if(components != null)
				{
					components.Dispose();
				}
				_vehicleTypeList.Dispose();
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
			PureComponents.EntrySet.Extenders.VisualExtender.Title title2 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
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
			PureComponents.EntrySet.Extenders.VisualExtender.Background background2 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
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
			PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
			PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewVehicleCriteria));
			PureComponents.EntrySet.Extenders.VisualExtender.Background background3 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
			this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
			this.panel2 = new System.Windows.Forms.Panel();
			this.btnCopyConfig = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonNew = new System.Windows.Forms.Button();
			this.buttonEdit = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.labelModel = new System.Windows.Forms.Label();
			this.labelManufacturer = new System.Windows.Forms.Label();
			this.labelSteering = new System.Windows.Forms.Label();
			this.labelVehicleType = new System.Windows.Forms.Label();
			this.labelName = new System.Windows.Forms.Label();
			this.panel4 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.pcBack = new CALVENIA.HomeBase.Panes.PaneCaption();
			this.lbLimitInputBack = new CALVENIA.HomeBase.Controls.ListBoxLimitInput();
			this.pcFront = new CALVENIA.HomeBase.Panes.PaneCaption();
			this.lbLimitInputFront = new CALVENIA.HomeBase.Controls.ListBoxLimitInput();
			this.panel5 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
			this.panel2.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// visualExtender1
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
			captionControlStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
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
			theme1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(100)), ((System.Byte)(149)), ((System.Byte)(237)));
			theme1.Brightness = 0;
			theme1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			theme1.SelectionColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(111)));
			this.visualExtender1.Theme = theme1;
			titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(145)), ((System.Byte)(179)), ((System.Byte)(242)));
			titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(26)), ((System.Byte)(97)), ((System.Byte)(226)));
			titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.ByColor;
			titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStyle1.TitleColor = System.Drawing.Color.White;
			titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
			titleStrip1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(192)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(192)), ((System.Byte)(192)));
			titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.ByColor;
			titleStrip1.Size = 5;
			titleStyle1.TitleStrip = titleStrip1;
			titles1.Style = titleStyle1;
			titles1.Visible = true;
			this.visualExtender1.Titles = titles1;
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.Color.Transparent;
			this.panel2.Controls.Add(this.btnCopyConfig);
			this.panel2.Controls.Add(this.buttonDelete);
			this.panel2.Controls.Add(this.buttonNew);
			this.panel2.Controls.Add(this.buttonEdit);
			this.panel2.Controls.Add(this.panel1);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			this.visualExtender1.SetStyleSource(this.panel2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Earth);
			// 
			// btnCopyConfig
			// 
			this.btnCopyConfig.BackColor = System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(this.btnCopyConfig, "btnCopyConfig");
			this.btnCopyConfig.Name = "btnCopyConfig";
			shadow2.Visible = true;
			this.visualExtender1.SetShadow(this.btnCopyConfig, shadow2);
			this.visualExtender1.SetStyleSource(this.btnCopyConfig, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Earth);
			this.btnCopyConfig.UseVisualStyleBackColor = false;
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
			resources.ApplyResources(this.buttonDelete, "buttonDelete");
			hyperlink1.Style = hyperlinkStyle2;
			hyperlink1.Value = ((object)("fgrgr"));
			hyperlink1.Visible = true;
			this.visualExtender1.SetHyperlink(this.buttonDelete, hyperlink1);
			this.buttonDelete.Name = "buttonDelete";
			requiredSign1.Style = requiredSignStyle2;
			requiredSign1.Visible = false;
			this.visualExtender1.SetRequiredSign(this.buttonDelete, requiredSign1);
			shadow3.Visible = true;
			this.visualExtender1.SetShadow(this.buttonDelete, shadow3);
			this.visualExtender1.SetStyleSource(this.buttonDelete, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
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
			resources.ApplyResources(this.buttonNew, "buttonNew");
			hyperlink2.Style = hyperlinkStyle3;
			hyperlink2.Value = ((object)("fgrgr"));
			hyperlink2.Visible = true;
			this.visualExtender1.SetHyperlink(this.buttonNew, hyperlink2);
			this.buttonNew.Name = "buttonNew";
			requiredSign2.Style = requiredSignStyle3;
			requiredSign2.Visible = false;
			this.visualExtender1.SetRequiredSign(this.buttonNew, requiredSign2);
			shadow4.Visible = true;
			this.visualExtender1.SetShadow(this.buttonNew, shadow4);
			this.visualExtender1.SetStyleSource(this.buttonNew, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			this.buttonNew.UseVisualStyleBackColor = false;
			// 
			// buttonEdit
			// 
			this.buttonEdit.BackColor = System.Drawing.SystemColors.ControlLight;
			resources.ApplyResources(this.buttonEdit, "buttonEdit");
			this.buttonEdit.Name = "buttonEdit";
			shadow5.Visible = true;
			this.visualExtender1.SetShadow(this.buttonEdit, shadow5);
			this.visualExtender1.SetStyleSource(this.buttonEdit, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Earth);
			this.buttonEdit.UseVisualStyleBackColor = false;
			// 
			// panel1
			// 
			backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(160)));
			backgroundStyle2.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Dotted;
			backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(213)), ((System.Byte)(213)));
			backgroundStyle2.FillStyle = PureComponents.EntrySet.FillStyle.ByGradientHorizontal;
			backgroundStyle2.ImageStyle = imageStyle2;
			watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle2.WatermarkStyle = watermarkStyle2;
			background1.Style = backgroundStyle2;
			background1.Visible = true;
			this.visualExtender1.SetBackground(this.panel1, background1);
			caption3.AutoSize = false;
			caption3.Description = "";
			captionControlStyle13.FillStyle = PureComponents.EntrySet.FillStyle.ByGradientVertical;
			captionControlStyle13.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle13.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle4.DefaultStyle = captionControlStyle13;
			captionControlStyle14.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle14.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle4.DisabledStyle = captionControlStyle14;
			captionControlStyle15.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle15.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle4.FocusStyle = captionControlStyle15;
			captionControlStyle16.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle16.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle4.HoverStyle = captionControlStyle16;
			caption3.Style = captionStyle4;
			caption3.Text = "Caption";
			caption3.Underline = false;
			caption3.VisibleCaption = false;
			caption3.VisibleShape = false;
			this.visualExtender1.SetCaption(this.panel1, caption3);
			this.panel1.Controls.Add(this.labelModel);
			this.panel1.Controls.Add(this.labelManufacturer);
			this.panel1.Controls.Add(this.labelSteering);
			this.panel1.Controls.Add(this.labelVehicleType);
			this.panel1.Controls.Add(this.labelName);
			resources.ApplyResources(this.panel1, "panel1");
			hyperlinkStyle4.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			hyperlinkStyle4.HoverColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(255)));
			hyperlink3.Style = hyperlinkStyle4;
			hyperlink3.Visible = false;
			this.visualExtender1.SetHyperlink(this.panel1, hyperlink3);
			this.panel1.Name = "panel1";
			requiredSignStyle4.Color = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			requiredSign3.Style = requiredSignStyle4;
			requiredSign3.Visible = false;
			this.visualExtender1.SetRequiredSign(this.panel1, requiredSign3);
			shadow6.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			shadow6.Visible = true;
			this.visualExtender1.SetShadow(this.panel1, shadow6);
			this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			title2.Image = ((System.Drawing.Image)(resources.GetObject("title2.Image")));
			titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(145)), ((System.Byte)(179)), ((System.Byte)(242)));
			titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(26)), ((System.Byte)(97)), ((System.Byte)(226)));
			titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.ByColor;
			titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStyle2.TitleColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
			titleStrip2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.ByGradientHorizontal;
			titleStrip2.Size = 2;
			titleStyle2.TitleStrip = titleStrip2;
			title2.Style = titleStyle2;
			title2.SubtitleText = "Subtitle text / description";
			title2.TitleText = "Information";
			title2.VisibleTitle = true;
			title2.VisibleTitleStrip = true;
			this.visualExtender1.SetTitle(this.panel1, title2);
			// 
			// labelModel
			// 
			this.labelModel.BackColor = System.Drawing.Color.White;
			caption4.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption4.Description = "";
			captionControlStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			captionStyle5.DefaultStyle = captionControlStyle17;
			captionStyle5.DisabledStyle = captionControlStyle18;
			captionStyle5.FocusStyle = captionControlStyle19;
			captionControlStyle20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			captionStyle5.HoverStyle = captionControlStyle20;
			caption4.Style = captionStyle5;
			caption4.Text = "Model:";
			caption4.Underline = false;
			caption4.VisibleCaption = true;
			caption4.VisibleShape = false;
			this.visualExtender1.SetCaption(this.labelModel, caption4);
			hyperlink4.Style = hyperlinkStyle5;
			hyperlink4.Visible = false;
			this.visualExtender1.SetHyperlink(this.labelModel, hyperlink4);
			resources.ApplyResources(this.labelModel, "labelModel");
			this.labelModel.Name = "labelModel";
			requiredSign4.Style = requiredSignStyle5;
			requiredSign4.Visible = false;
			this.visualExtender1.SetRequiredSign(this.labelModel, requiredSign4);
			shadow7.Visible = true;
			this.visualExtender1.SetShadow(this.labelModel, shadow7);
			this.visualExtender1.SetStyleSource(this.labelModel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			// 
			// labelManufacturer
			// 
			this.labelManufacturer.BackColor = System.Drawing.Color.White;
			caption5.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption5.Description = "";
			captionControlStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			captionStyle6.DefaultStyle = captionControlStyle21;
			captionStyle6.DisabledStyle = captionControlStyle22;
			captionStyle6.FocusStyle = captionControlStyle23;
			captionControlStyle24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			captionStyle6.HoverStyle = captionControlStyle24;
			caption5.Style = captionStyle6;
			caption5.Text = "Manufacturer:";
			caption5.Underline = false;
			caption5.VisibleCaption = true;
			caption5.VisibleShape = false;
			this.visualExtender1.SetCaption(this.labelManufacturer, caption5);
			hyperlink5.Style = hyperlinkStyle6;
			hyperlink5.Visible = false;
			this.visualExtender1.SetHyperlink(this.labelManufacturer, hyperlink5);
			resources.ApplyResources(this.labelManufacturer, "labelManufacturer");
			this.labelManufacturer.Name = "labelManufacturer";
			requiredSign5.Style = requiredSignStyle6;
			requiredSign5.Visible = false;
			this.visualExtender1.SetRequiredSign(this.labelManufacturer, requiredSign5);
			shadow8.Visible = true;
			this.visualExtender1.SetShadow(this.labelManufacturer, shadow8);
			this.visualExtender1.SetStyleSource(this.labelManufacturer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			// 
			// labelSteering
			// 
			this.labelSteering.BackColor = System.Drawing.Color.White;
			caption6.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption6.Description = "";
			captionControlStyle25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			captionStyle7.DefaultStyle = captionControlStyle25;
			captionStyle7.DisabledStyle = captionControlStyle26;
			captionStyle7.FocusStyle = captionControlStyle27;
			captionControlStyle28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			captionStyle7.HoverStyle = captionControlStyle28;
			caption6.Style = captionStyle7;
			caption6.Text = "Steering:";
			caption6.Underline = false;
			caption6.VisibleCaption = true;
			caption6.VisibleShape = false;
			this.visualExtender1.SetCaption(this.labelSteering, caption6);
			hyperlink6.Style = hyperlinkStyle7;
			hyperlink6.Visible = false;
			this.visualExtender1.SetHyperlink(this.labelSteering, hyperlink6);
			resources.ApplyResources(this.labelSteering, "labelSteering");
			this.labelSteering.Name = "labelSteering";
			requiredSign6.Style = requiredSignStyle7;
			requiredSign6.Visible = false;
			this.visualExtender1.SetRequiredSign(this.labelSteering, requiredSign6);
			shadow9.Visible = true;
			this.visualExtender1.SetShadow(this.labelSteering, shadow9);
			this.visualExtender1.SetStyleSource(this.labelSteering, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			// 
			// labelVehicleType
			// 
			this.labelVehicleType.BackColor = System.Drawing.Color.White;
			caption7.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption7.Description = "";
			captionControlStyle29.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			captionControlStyle29.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.None;
			captionControlStyle29.FillStyle = PureComponents.EntrySet.FillStyle.NormalBrush;
			captionControlStyle29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			captionControlStyle29.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle29.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle8.DefaultStyle = captionControlStyle29;
			captionControlStyle30.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle30.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle8.DisabledStyle = captionControlStyle30;
			captionControlStyle31.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle31.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle8.FocusStyle = captionControlStyle31;
			captionControlStyle32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			captionControlStyle32.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle32.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle8.HoverStyle = captionControlStyle32;
			caption7.Style = captionStyle8;
			caption7.Text = "Vehicle Type:";
			caption7.Underline = false;
			caption7.VisibleCaption = true;
			caption7.VisibleShape = false;
			this.visualExtender1.SetCaption(this.labelVehicleType, caption7);
			hyperlinkStyle8.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			hyperlinkStyle8.HoverColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(255)));
			hyperlink7.Style = hyperlinkStyle8;
			hyperlink7.Visible = false;
			this.visualExtender1.SetHyperlink(this.labelVehicleType, hyperlink7);
			resources.ApplyResources(this.labelVehicleType, "labelVehicleType");
			this.labelVehicleType.Name = "labelVehicleType";
			requiredSignStyle8.Color = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			requiredSign7.Style = requiredSignStyle8;
			requiredSign7.Visible = false;
			this.visualExtender1.SetRequiredSign(this.labelVehicleType, requiredSign7);
			shadow10.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			shadow10.Visible = true;
			this.visualExtender1.SetShadow(this.labelVehicleType, shadow10);
			this.visualExtender1.SetStyleSource(this.labelVehicleType, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			// 
			// labelName
			// 
			this.labelName.BackColor = System.Drawing.Color.White;
			caption8.Alignment = System.Drawing.ContentAlignment.TopLeft;
			caption8.Description = "";
			captionControlStyle33.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			captionControlStyle33.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.None;
			captionControlStyle33.FillStyle = PureComponents.EntrySet.FillStyle.NormalBrush;
			captionControlStyle33.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			captionControlStyle33.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle33.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle9.DefaultStyle = captionControlStyle33;
			captionControlStyle34.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle34.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle9.DisabledStyle = captionControlStyle34;
			captionControlStyle35.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle35.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle9.FocusStyle = captionControlStyle35;
			captionControlStyle36.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			captionControlStyle36.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle36.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle9.HoverStyle = captionControlStyle36;
			caption8.Style = captionStyle9;
			caption8.Text = "Name:";
			caption8.Underline = false;
			caption8.VisibleCaption = true;
			caption8.VisibleShape = false;
			this.visualExtender1.SetCaption(this.labelName, caption8);
			hyperlinkStyle9.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			hyperlinkStyle9.HoverColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(255)));
			hyperlink8.Style = hyperlinkStyle9;
			hyperlink8.Visible = false;
			this.visualExtender1.SetHyperlink(this.labelName, hyperlink8);
			resources.ApplyResources(this.labelName, "labelName");
			this.labelName.Name = "labelName";
			requiredSignStyle9.Color = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			requiredSign8.Style = requiredSignStyle9;
			requiredSign8.Visible = false;
			this.visualExtender1.SetRequiredSign(this.labelName, requiredSign8);
			shadow11.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			shadow11.Visible = true;
			this.visualExtender1.SetShadow(this.labelName, shadow11);
			this.visualExtender1.SetStyleSource(this.labelName, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.Transparent;
			this.panel4.Controls.Add(this.panel3);
			resources.ApplyResources(this.panel4, "panel4");
			this.panel4.Name = "panel4";
			this.visualExtender1.SetStyleSource(this.panel4, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Earth);
			// 
			// panel3
			// 
			backgroundStyle3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(245)), ((System.Byte)(245)), ((System.Byte)(245)));
			backgroundStyle3.BorderColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(160)));
			backgroundStyle3.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Dotted;
			backgroundStyle3.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(213)), ((System.Byte)(213)), ((System.Byte)(213)));
			backgroundStyle3.FillStyle = PureComponents.EntrySet.FillStyle.ByGradientHorizontal;
			backgroundStyle3.ImageStyle = imageStyle3;
			watermarkStyle3.Font = new System.Drawing.Font("Wingdings", 8.25F);
			backgroundStyle3.WatermarkStyle = watermarkStyle3;
			background2.Style = backgroundStyle3;
			background2.Visible = true;
			this.visualExtender1.SetBackground(this.panel3, background2);
			caption9.Description = "";
			captionControlStyle37.FillStyle = PureComponents.EntrySet.FillStyle.ByGradientVertical;
			captionControlStyle37.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle37.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle10.DefaultStyle = captionControlStyle37;
			captionControlStyle38.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle38.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle10.DisabledStyle = captionControlStyle38;
			captionControlStyle39.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle39.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle10.FocusStyle = captionControlStyle39;
			captionControlStyle40.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionControlStyle40.UnderlineColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			captionStyle10.HoverStyle = captionControlStyle40;
			caption9.Style = captionStyle10;
			caption9.Text = "Caption";
			caption9.Underline = false;
			caption9.VisibleCaption = false;
			caption9.VisibleShape = false;
			this.visualExtender1.SetCaption(this.panel3, caption9);
			this.panel3.Controls.Add(this.pcBack);
			this.panel3.Controls.Add(this.lbLimitInputBack);
			this.panel3.Controls.Add(this.pcFront);
			this.panel3.Controls.Add(this.lbLimitInputFront);
			resources.ApplyResources(this.panel3, "panel3");
			hyperlinkStyle10.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			hyperlinkStyle10.HoverColor = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(255)));
			hyperlink9.Style = hyperlinkStyle10;
			hyperlink9.Visible = false;
			this.visualExtender1.SetHyperlink(this.panel3, hyperlink9);
			this.panel3.Name = "panel3";
			requiredSignStyle10.Color = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			requiredSign9.Style = requiredSignStyle10;
			requiredSign9.Visible = false;
			this.visualExtender1.SetRequiredSign(this.panel3, requiredSign9);
			shadow12.Color = System.Drawing.Color.FromArgb(((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			shadow12.Visible = true;
			this.visualExtender1.SetShadow(this.panel3, shadow12);
			this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Local);
			title1.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
			titleStyle3.Alignment = System.Drawing.ContentAlignment.TopLeft;
			titleStyle3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(145)), ((System.Byte)(179)), ((System.Byte)(242)));
			titleStyle3.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(26)), ((System.Byte)(97)), ((System.Byte)(226)));
			titleStyle3.FillStyle = PureComponents.EntrySet.FillStyle.ByColor;
			titleStyle3.SubtitleColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStyle3.TitleColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStrip3.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
			titleStrip3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(0)), ((System.Byte)(0)));
			titleStrip3.FadeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			titleStrip3.FillStyle = PureComponents.EntrySet.FillStyle.ByGradientHorizontal;
			titleStrip3.Size = 2;
			titleStyle3.TitleStrip = titleStrip3;
			title1.Style = titleStyle3;
			title1.SubtitleText = "Subtitle text / description";
			title1.TitleText = "Axle Configuration";
			title1.VisibleTitle = true;
			title1.VisibleTitleStrip = true;
			this.visualExtender1.SetTitle(this.panel3, title1);
			// 
			// pcBack
			// 
			this.pcBack.ActiveGradientHighColor = System.Drawing.Color.DeepSkyBlue;
			this.pcBack.ActiveGradientLowColor = System.Drawing.Color.LightSkyBlue;
			this.pcBack.ActiveTextColor = System.Drawing.Color.White;
			this.pcBack.AntiAlias = false;
			resources.ApplyResources(this.pcBack, "pcBack");
			this.pcBack.InactiveTextColor = System.Drawing.Color.WhiteSmoke;
			this.pcBack.Name = "pcBack";
			this.visualExtender1.SetStyleSource(this.pcBack, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Earth);
			// 
			// lbLimitInputBack
			// 
			resources.ApplyResources(this.lbLimitInputBack, "lbLimitInputBack");
			this.lbLimitInputBack.BackColor = System.Drawing.Color.White;
			this.lbLimitInputBack.Name = "lbLimitInputBack";
			this.lbLimitInputBack.SelectedLimitsItem = 0;
			this.visualExtender1.SetStyleSource(this.lbLimitInputBack, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Earth);
			// 
			// pcFront
			// 
			this.pcFront.ActiveGradientHighColor = System.Drawing.Color.DeepSkyBlue;
			this.pcFront.ActiveGradientLowColor = System.Drawing.Color.LightSkyBlue;
			this.pcFront.ActiveTextColor = System.Drawing.Color.White;
			this.pcFront.AntiAlias = false;
			resources.ApplyResources(this.pcFront, "pcFront");
			this.pcFront.InactiveTextColor = System.Drawing.Color.WhiteSmoke;
			this.pcFront.Name = "pcFront";
			this.visualExtender1.SetStyleSource(this.pcFront, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Earth);
			// 
			// lbLimitInputFront
			// 
			resources.ApplyResources(this.lbLimitInputFront, "lbLimitInputFront");
			this.lbLimitInputFront.BackColor = System.Drawing.SystemColors.Window;
			this.lbLimitInputFront.Name = "lbLimitInputFront";
			this.lbLimitInputFront.SelectedLimitsItem = 0;
			this.visualExtender1.SetStyleSource(this.lbLimitInputFront, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Earth);
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.panel5, "panel5");
			this.panel5.Name = "panel5";
			this.visualExtender1.SetStyleSource(this.panel5, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Earth);
			// 
			// ViewVehicleCriteria
			// 
			background3.Visible = true;
			this.visualExtender1.SetBackground(this, background3);
			this.CaptionText = "Vehicle Configuration";
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel2);
			this.Name = "ViewVehicleCriteria";
			resources.ApplyResources(this, "$this");
			this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Earth);
			this.Load += new System.EventHandler(this.VehicleCriteriaViewPane_Load);
			this.Controls.SetChildIndex(this.panel2, 0);
			this.Controls.SetChildIndex(this.panel4, 0);
			this.Controls.SetChildIndex(this.panel5, 0);
			((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
			this.panel2.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region VehicleCriteriaDataChanged Event Handler
		/// <summary>
		/// Any change to the criteria data triggers a full rebuild through UpdateView.
		/// </summary>
		private void _orderSubject_OnVehiclesCriteriaDataChanged(object sender, EventArgs e) {
			UpdateView();
		}
		#endregion

		#region VehicleCriteriaPositionChanged Event Handler
		private void _orderSubject_OnVehiclesCriteriaPositionChanged(object sender, EventArgs e) {
			UpdateView();
		}

		#region Update View
		/// <summary>
		/// Reads the configuration through a new XMLConfigurationManager on each call, so the view
		/// never shows cached data. It fills the labels, lays out and refills the axle lists, then
		/// builds a FrameItem with AxleItems for each frame.
		/// </summary>
		private void UpdateView() {
			CALVENIA.HomeBase.Utils.XMLConfigurationManager xcm = new CALVENIA.HomeBase.Utils.XMLConfigurationManager();
			// A null result means no configuration exists under the current name, and the else
			// branch deactivates the view.
			conf = xcm.GetAxleConfiguration(_orderSubject.CurrentXmlVehicleCriteriaName);
			if(conf!=null)
			{
				bool rs = conf.RightSteered;
				labelName.Text = conf.Name;
				// conf.VehicleType is used directly as an array index, so it must lie within
				// VehicleTypesArray or the indexer throws.
				labelVehicleType.Text = _vehicleTypeList.VehicleTypesArray[conf.VehicleType].ToString();
				// RightSteered true shows the Right string, and false shows Left.
				labelSteering.Text = (rs ) ? CALVENIA.HomeBase.Resources.Strings.Right : CALVENIA.HomeBase.Resources.Strings.Left;
				labelManufacturer.Text =  conf.Manufacturer;
				labelModel.Text = conf.Model;

				// Both lists are emptied before refilling so that axles of the previous
				// configuration do not remain. The back list is cleared even when it is about to
				// be hidden.
				lbLimitInputFront.Clear();
				lbLimitInputBack.Clear();
				// The two-list layout is chosen by the display text. Such a configuration must
				// have at least two frames, because Frames[1] is read below.
				if (labelVehicleType.Text == "Articulated" || labelVehicleType.Text == "Trailer")
				{
					lbLimitInputBack.Visible = true;
					pcBack.Visible = true;
					pcFront.Visible = true;

					// The front list shrinks to make room for the back list: it sits at y 55 with
					// height 258, against y 34 with height 550 in the single-list layout.
					lbLimitInputFront.Location = new System.Drawing.Point(4,55);
					lbLimitInputFront.Size = new System.Drawing.Size(552, 258);
				
					foreach (AxleType at in conf.Frames[0].Axles)
					{
						lbLimitInputFront.Add(at, rs);
					}
					foreach (AxleType at in conf.Frames[1].Axles)
					{
						lbLimitInputBack.Add(at, rs);
					}
					// DisableItems runs only after every axle has been added, so all items in both
					// lists are disabled.
					lbLimitInputFront.DisableItems();
					lbLimitInputBack.DisableItems();
				}
				else
				{
					// In the single-list layout the front list takes the whole panel, and only
					// Frames[0] is listed; any further frames are not shown in a list.
					lbLimitInputFront.Location = new System.Drawing.Point(4,34);
					lbLimitInputFront.Size = new System.Drawing.Size(552, 550);
					lbLimitInputBack.Visible = false;
					pcBack.Visible = false;
					pcFront.Visible = false;

					foreach (AxleType at in conf.Frames[0].Axles)
					{
						lbLimitInputFront.Add(at, rs);
					}
					lbLimitInputFront.DisableItems();
				}
				// nFrame numbers the frames from zero. nAxle counts axles across all frames; for
				// two frames with 3 and 2 axles the frames get numbers 0 and 1, and nAxle ends at
				// 5.
				int nAxle = 0;
				int nFrame = 0;
				foreach (FrameType ft in conf.Frames) {

					CALVENIA.HomeBase.FrameListView.FrameItem frame = new CALVENIA.HomeBase.FrameListView.FrameItem();
					frame.Number = nFrame;
					nFrame++;
					foreach(AxleType at in ft.Axles) {
						CALVENIA.HomeBase.FrameListView.AxleItem ax = null;
						CALVENIA.HomeBase.FrameListView.AxleItemPrimarySteering priAxle = null;
						// The stored int is cast to the enum. Values that match no case fall
						// through to default.
						CALVENIA.HomeBase.cs.AxleTypes atype = (cs.AxleTypes)(at.Type);
						nAxle++;
						switch(atype)
						{
							case CALVENIA.HomeBase.cs.AxleTypes.Steering:
								// A primary steering axle on a right-steered vehicle gets
								// SteeredByLeftSide false, and on a left-steered vehicle it gets
								// true.
								ax = new CALVENIA.HomeBase.FrameListView.AxleItemPrimarySteering(frame);
								priAxle = (CALVENIA.HomeBase.FrameListView.AxleItemPrimarySteering)ax;
								if(rs) {
									priAxle.SteeredByLeftSide =false;
								} else {
									priAxle.SteeredByLeftSide = true;
								}
								break;
							case CALVENIA.HomeBase.cs.AxleTypes.SecondarySteering:
								ax = new CALVENIA.HomeBase.FrameListView.AxleItemSecondarySteering(frame);
								break;
							case CALVENIA.HomeBase.cs.AxleTypes.NonSteering:
								ax = new CALVENIA.HomeBase.FrameListView.AxleItemNonSteering(frame);
								break;
							case CALVENIA.HomeBase.cs.AxleTypes.Tag:
								ax = new CALVENIA.HomeBase.FrameListView.AxleItemTag(frame);
								break;
							// The independent-suspension variants reuse the ordinary item classes
							// and differ only by the IndependentWheelSuspension flag.
							case CALVENIA.HomeBase.cs.AxleTypes.IndependentWheelSuspensionNonSteering:
								ax = new CALVENIA.HomeBase.FrameListView.AxleItemNonSteering(frame);
								ax.IndependentWheelSuspension = true;
								break;
							case CALVENIA.HomeBase.cs.AxleTypes.IndependentWheelSuspensionSteering:
								ax = new CALVENIA.HomeBase.FrameListView.AxleItemPrimarySteering(frame);
								ax.IndependentWheelSuspension = true;
								break;
							case CALVENIA.HomeBase.cs.AxleTypes.IndependentWheelSuspensionSecondarySteering:
								ax = new CALVENIA.HomeBase.FrameListView.AxleItemSecondarySteering(frame);
								ax.IndependentWheelSuspension = true;
								break;
							case CALVENIA.HomeBase.cs.AxleTypes.IndependentWheelSuspensionTag:
								ax = new CALVENIA.HomeBase.FrameListView.AxleItemTag(frame);
								ax.IndependentWheelSuspension = true;
								break;
							// Safety axles are represented by the non-steering item.
							case CALVENIA.HomeBase.cs.AxleTypes.Safety:
								ax = new CALVENIA.HomeBase.FrameListView.AxleItemNonSteering(frame);
								break;
							// An unrecognised type is rewritten to Safety on the loaded AxleType
							// itself, so conf is changed, and ax.Number below receives the Safety
							// value.
							default:
								ax = new CALVENIA.HomeBase.FrameListView.AxleItemNonSteering(frame);
								at.Type = (int)CALVENIA.HomeBase.cs.AxleTypes.Safety;
								break;
						}
						// Number takes the axle type value, not the running nAxle count.
						ax.Number = at.Type;
						ax.Driven = at.Driven;
						frame.AxleItems.Add(ax);
					}
				}
			} else {
				//make sure that we are no longer displaying a configuration as our current view
				_orderSubject.ViewManagerCenterPanel.DeactivateCurrentView();
			}
		}
		#endregion
		#endregion

		#region IView methods
		/// <summary>
		/// Called when data of the current view needs to be updated
		/// </summary>
		/// <seealso cref="IView.LoadData"/>
		public override void LoadData() {
			// Loading data is the same full rebuild as reacting to a change event.
			UpdateView();
		}
		/// <summary>
		/// Called when data in this view needs to be saved
		/// </summary>
		/// <seealso cref="IView.SaveData"/>
		public override void SaveData() {

		}

		/// <summary>
		/// Cancels the current edit
		/// </summary>
		/// <seealso cref="IView.CancelCurrentEdit"/>
		public override void CancelCurrentEdit() {

		}

		/// <summary>
		/// Ends the current edit
		/// </summary>
		/// <seealso cref="IView.EndCurrentEdit"/>
		public override void EndCurrentEdit() {

		}
		#endregion

		#region VehicleCriteriaPane Overridden methods
		/// <summary>
		/// Subscriptions are made on Load rather than in the constructor. Dispose removes the same
		/// three handlers.
		/// </summary>
		private void VehicleCriteriaViewPane_Load(object sender, System.EventArgs e)
		{
			#region Event Connections
			_orderSubject.OnVehiclesCriteriaDataChanged += new CALVENIA.HomeBase.Data.OrderSubject.VehiclesCriteriaDataChangedEventHandler(_orderSubject_OnVehiclesCriteriaDataChanged);
			_orderSubject.OnVehiclesCriteriaPositionChanged += new CALVENIA.HomeBase.Data.OrderSubject.VehiclesCriteriaPositionChangedEventHandler(_orderSubject_OnVehiclesCriteriaPositionChanged);
			_orderSubject.AxlesCriteriaDataChanged += new CALVENIA.HomeBase.Data.OrderSubject.AxlesCriteriaDataChangedEventHandler(_orderSubject_AxlesCriteriaDataChanged);
			#endregion

			#region Command Connections
			// Each button is bound to a command object from CmdMgr. Their texts are set separately
			// in OnTranslate.
			CALVENIA.HomeBase.Utils.ButtonCommander.Connect( buttonEdit, _orderSubject.CmdMgr.CommandVehicleCriteriaEdit );
			CALVENIA.HomeBase.Utils.ButtonCommander.Connect( buttonNew, _orderSubject.CmdMgr.CommandCreateAxleConfiguration );
			CALVENIA.HomeBase.Utils.ButtonCommander.Connect( buttonDelete, _orderSubject.CmdMgr.CommandVehiclesCriteriaDelete);
			CALVENIA.HomeBase.Utils.ButtonCommander.Connect( btnCopyConfig, _orderSubject.CmdMgr.CommandVehiclesCriteriaCopy );
			#endregion
		}
		#region Axle_Configuration_DataChanged Event Handler
		/// <summary>
		/// Reacts to when information in the axle configuration has changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _orderSubject_AxlesCriteriaDataChanged(object sender, System.EventArgs e) {
			// Axle changes rebuild the whole view, labels included, not just the lists.
			UpdateView();
		}
		#endregion

		#endregion

	}
}
