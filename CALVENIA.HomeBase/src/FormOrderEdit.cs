/*
 * Shows a dialog that edits one existing order held by the order subject. On Load it first applies
 * the software version restrictions. It then copies the subject's current order row into the
 * controls and binds the customer, vehicle and employee combos to the subject's dataset tables.
 * Validation is switched on and the form subscribes to customer changes. OK validates, then sends
 * every field back through IOrders.Update with the current time as the change date. The order id
 * and original date that LoadData reads are what tie the load to the save, and Dispose unbinds the
 * combos and unsubscribes from the subject.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using PureComponents.EntrySet.Extenders.VisualExtender;
using PureComponents.EntrySet.Extenders.ValidationExtender;
using PureComponents.EntrySet;

using CALVENIA.Utilities;
using CALVENIA.HomeBase.Utils;
using CALVENIA.HomeBase.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Resources;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.HomeBase
{
	/// <summary>
	/// Summary description for FormOrderEdit.
	/// </summary>
	public class FormOrderEdit : FormBase, IObserver
	{
        #region Class Attributes
        /// <summary>
        /// Stays -1 until LoadData reads the current order row; SaveData passes it back as the key
        /// of the row to update.
        /// </summary>
        private int _OrderId = -1;
        /// <summary>
        /// Original order date read by LoadData. SaveData passes it back unchanged as the order
        /// date while the change date becomes DateTime.Now, and it is also the text of the Created
        /// label.
        /// </summary>
        private DateTime _OrderDate;
        /// <summary>
        /// Set from the current row's EmployeeId by LoadData; the employee written by SaveData
        /// comes from the employee combo, not from this field.
        /// </summary>
        private int _employeeId = -1;
        #endregion
        #region Form Attributes
        /// <summary>
        /// Draws the captions, titles, backgrounds and shadows. The label text of each field is a
        /// caption object held here, which is why language changes and visibility rules go through
        /// GetCaption rather than the controls.
        /// </summary>
        private VisualExtender visualExtender1;
        private System.Windows.Forms.TextBox textBoxComment;
        private System.Windows.Forms.TextBox textBoxMilage;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labeDataDatelModified;
        private System.Windows.Forms.Label labelDataDateCreated;
        private System.Windows.Forms.TextBox textBoxOrderNumber;
        private System.Windows.Forms.ComboBox comboBoxVehicle;
        private System.Windows.Forms.ComboBox comboBoxCustomer;
        /// <summary>
        /// Holds the form's only validator, the one on the mileage box; it starts disabled and
        /// LoadData enables it.
        /// </summary>
        private ValidationExtender validationExtender1;
        private Panel panel3;
        private Button buttonCancel;
        private Button buttonOK;
        private Button buttonNewCustomer;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.RadioButton radioButtonOpen;
        private System.Windows.Forms.RadioButton radioButtonInProgress;
        private System.Windows.Forms.RadioButton radioButtonClosed;
        private System.Windows.Forms.ComboBox comboBoxEmployee;
        private System.Windows.Forms.RadioButton radioButtonOffline;
        private System.Windows.Forms.RadioButton radioButtonDeleted;
        #endregion
        #region Constructors
        public FormOrderEdit()
        {
            InitializeComponent();
            // Validation stays off until LoadData has filled the fields. The designer placeholder
            // text in the mileage box is not a number and would fail the BigInt check. LoadData
            // switches validation back on as its last step.
            validationExtender1.Enabled = false;
        }
        public FormOrderEdit(Form owner)
            : this()
        {
            // StartPosition is CenterParent, so the dialog opens centred over this owner.
            this.Owner = owner;
        }
        #endregion

        #region Form Events
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                // Clears the bindings to the order subject's tables before the form's components
                // are disposed, so the combos are detached from those shared tables first.
                comboBoxCustomer.DataSource = null;
                comboBoxVehicle.DataSource = null;
                comboBoxEmployee.DataSource = null;

                // The null check covers a form disposed without a subject; removing a handler that
                // was never added, as when Load never ran, has no effect.
                if (_orderSubject != null)
                {
                    _orderSubject.SelectedCustomerChanged -= new EventHandler(_orderSubject_SelectedCustomerChanged);
                }

                if (components != null)
                {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        /// <summary>
        /// Besides placement and styling, this fixes the mileage rule (BigInt data type, range 0 to
        /// 2147483647) and gives each text box and date label placeholder text that LoadData
        /// overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption1 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background2 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption2 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink2 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title title2 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip2 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink3 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption4 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink4 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.ValidationExtender.Validator validator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.Validator();
            PureComponents.EntrySet.Extenders.ValidationExtender.CompareValidator compareValidator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.CompareValidator();
            PureComponents.EntrySet.Extenders.ValidationExtender.ConditionValidator conditionValidator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.ConditionValidator();
            PureComponents.EntrySet.Extenders.ValidationExtender.DataTypeValidator dataTypeValidator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.DataTypeValidator();
            PureComponents.EntrySet.Extenders.ValidationExtender.ExpressionValidator expressionValidator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.ExpressionValidator();
            PureComponents.EntrySet.Extenders.ValidationExtender.LengthValidator lengthValidator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.LengthValidator();
            PureComponents.EntrySet.Extenders.ValidationExtender.ListValidator listValidator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.ListValidator();
            PureComponents.EntrySet.Extenders.ValidationExtender.RangeValidator rangeValidator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.RangeValidator();
            PureComponents.EntrySet.Extenders.ValidationExtender.RequiredValidator requiredValidator1 = new PureComponents.EntrySet.Extenders.ValidationExtender.RequiredValidator();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption6 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption7 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink5 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption8 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle21 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle22 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle23 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle24 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink6 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption9 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle25 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle26 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle27 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle28 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink7 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign7 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow7 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption10 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle29 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle30 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle31 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle32 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink8 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign8 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow8 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds1 = new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Captions captions1 = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle33 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle34 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle35 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle36 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow9 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 = new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 = new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip3 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow10 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow11 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption11 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle37 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle38 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle39 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle40 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink9 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOrderEdit));
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign9 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow12 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.ValidationExtender.ErrorMode errorMode1 = new PureComponents.EntrySet.Extenders.ValidationExtender.ErrorMode();
            PureComponents.EntrySet.Extenders.ValidationExtender.ErrorModeStyle errorModeStyle1 = new PureComponents.EntrySet.Extenders.ValidationExtender.ErrorModeStyle();
            PureComponents.EntrySet.Extenders.ValidationExtender.ErrorProvider errorProvider1 = new PureComponents.EntrySet.Extenders.ValidationExtender.ErrorProvider();
            PureComponents.EntrySet.Extenders.ValidationExtender.GlobalErrorTexts globalErrorTexts1 = new PureComponents.EntrySet.Extenders.ValidationExtender.GlobalErrorTexts();
            PureComponents.EntrySet.Extenders.ValidationExtender.RegionalSettings regionalSettings1 = new PureComponents.EntrySet.Extenders.ValidationExtender.RegionalSettings();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background3 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption12 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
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
            PureComponents.EntrySet.Extenders.VisualExtender.Title title3 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip4 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.comboBoxEmployee = new System.Windows.Forms.ComboBox();
            this.textBoxMilage = new System.Windows.Forms.TextBox();
            this.labeDataDatelModified = new System.Windows.Forms.Label();
            this.labelDataDateCreated = new System.Windows.Forms.Label();
            this.textBoxOrderNumber = new System.Windows.Forms.TextBox();
            this.comboBoxVehicle = new System.Windows.Forms.ComboBox();
            this.comboBoxCustomer = new System.Windows.Forms.ComboBox();
            this.textBoxComment = new System.Windows.Forms.TextBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radioButtonDeleted = new System.Windows.Forms.RadioButton();
            this.radioButtonOffline = new System.Windows.Forms.RadioButton();
            this.radioButtonOpen = new System.Windows.Forms.RadioButton();
            this.radioButtonInProgress = new System.Windows.Forms.RadioButton();
            this.radioButtonClosed = new System.Windows.Forms.RadioButton();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonNewCustomer = new System.Windows.Forms.Button();
            this.validationExtender1 = new PureComponents.EntrySet.Extenders.ValidationExtender.ValidationExtender(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.validationExtender1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle1.ImageStyle = imageStyle1;
            watermarkStyle1.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle1.WatermarkStyle = watermarkStyle1;
            background1.Style = backgroundStyle1;
            background1.Visible = true;
            this.visualExtender1.SetBackground(this.panel1, background1);
            caption1.Description = "";
            captionStyle1.DefaultStyle = captionControlStyle1;
            captionStyle1.DisabledStyle = captionControlStyle2;
            captionStyle1.FocusStyle = captionControlStyle3;
            captionStyle1.HoverStyle = captionControlStyle4;
            caption1.Style = captionStyle1;
            caption1.Text = "Caption";
            caption1.Underline = false;
            caption1.VisibleCaption = false;
            caption1.VisibleShape = false;
            this.visualExtender1.SetCaption(this.panel1, caption1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            hyperlink1.Style = hyperlinkStyle1;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this.panel1, hyperlink1);
            this.panel1.Location = new System.Drawing.Point(8, 50);
            this.panel1.Name = "panel1";
            requiredSign1.Style = requiredSignStyle1;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panel1, requiredSign1);
            shadow1.Visible = true;
            this.visualExtender1.SetShadow(this.panel1, shadow1);
            this.panel1.Size = new System.Drawing.Size(557, 454);
            this.visualExtender1.SetStyleSource(this.panel1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
            this.panel1.TabIndex = 31;
            titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.GradientVertical;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.GradientVertical;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            title1.Style = titleStyle1;
            title1.SubtitleText = "Subtitle text / description";
            title1.TitleText = "Title";
            title1.VisibleTitleStrip = false;
            this.visualExtender1.SetTitle(this.panel1, title1);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            backgroundStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle2.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle2.ImageStyle = imageStyle2;
            watermarkStyle2.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle2.WatermarkStyle = watermarkStyle2;
            background2.Style = backgroundStyle2;
            background2.Visible = true;
            this.visualExtender1.SetBackground(this.panel2, background2);
            caption2.Description = "";
            captionControlStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle5.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionControlStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle6.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionControlStyle7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle7.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.FocusStyle = captionControlStyle7;
            captionControlStyle8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle8.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.HoverStyle = captionControlStyle8;
            caption2.Style = captionStyle2;
            caption2.Text = "Caption";
            caption2.Underline = false;
            caption2.VisibleCaption = false;
            caption2.VisibleShape = false;
            this.visualExtender1.SetCaption(this.panel2, caption2);
            this.panel2.Controls.Add(this.comboBoxEmployee);
            this.panel2.Controls.Add(this.textBoxMilage);
            this.panel2.Controls.Add(this.labeDataDatelModified);
            this.panel2.Controls.Add(this.labelDataDateCreated);
            this.panel2.Controls.Add(this.textBoxOrderNumber);
            this.panel2.Controls.Add(this.comboBoxVehicle);
            this.panel2.Controls.Add(this.comboBoxCustomer);
            this.panel2.Controls.Add(this.textBoxComment);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            hyperlinkStyle2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle2.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink2.Style = hyperlinkStyle2;
            hyperlink2.Visible = false;
            this.visualExtender1.SetHyperlink(this.panel2, hyperlink2);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            requiredSignStyle2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign2.Style = requiredSignStyle2;
            requiredSign2.Visible = false;
            this.visualExtender1.SetRequiredSign(this.panel2, requiredSign2);
            shadow2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow2.Visible = false;
            this.visualExtender1.SetShadow(this.panel2, shadow2);
            this.panel2.Size = new System.Drawing.Size(557, 358);
            this.visualExtender1.SetStyleSource(this.panel2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
            this.panel2.TabIndex = 0;
            titleStyle2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle2.FillStyle = PureComponents.EntrySet.FillStyle.GradientVertical;
            titleStyle2.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle2.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip2.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip2.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip2.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            titleStrip2.Size = 4;
            titleStyle2.TitleStrip = titleStrip2;
            title2.Style = titleStyle2;
            title2.SubtitleText = "Subtitle text / description";
            title2.TitleText = "Details";
            title2.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this.panel2, title2);
            // 
            // comboBoxEmployee
            // 
            caption3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption3.Description = "";
            captionControlStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle9.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            captionControlStyle9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle9.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle3.DefaultStyle = captionControlStyle9;
            captionControlStyle10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle10.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle3.DisabledStyle = captionControlStyle10;
            captionControlStyle11.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Single3D;
            captionControlStyle11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle11.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle3.FocusStyle = captionControlStyle11;
            captionControlStyle12.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Single3D;
            captionControlStyle12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle12.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle3.HoverStyle = captionControlStyle12;
            caption3.Style = captionStyle3;
            caption3.Text = "Employee:";
            caption3.Underline = false;
            caption3.VisibleCaption = true;
            caption3.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxEmployee, caption3);
            this.comboBoxEmployee.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            hyperlinkStyle3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle3.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink3.Style = hyperlinkStyle3;
            hyperlink3.Visible = false;
            this.visualExtender1.SetHyperlink(this.comboBoxEmployee, hyperlink3);
            this.comboBoxEmployee.ItemHeight = 13;
            this.comboBoxEmployee.Location = new System.Drawing.Point(8, 168);
            this.comboBoxEmployee.Name = "comboBoxEmployee";
            requiredSignStyle3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign3.Style = requiredSignStyle3;
            requiredSign3.Visible = false;
            this.visualExtender1.SetRequiredSign(this.comboBoxEmployee, requiredSign3);
            shadow3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow3.Visible = false;
            this.visualExtender1.SetShadow(this.comboBoxEmployee, shadow3);
            this.comboBoxEmployee.Size = new System.Drawing.Size(256, 21);
            this.visualExtender1.SetStyleSource(this.comboBoxEmployee, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
            this.comboBoxEmployee.TabIndex = 46;
            // 
            // textBoxMilage
            // 
            caption4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption4.Description = "";
            captionControlStyle13.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle13.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            captionControlStyle13.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle13.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.DefaultStyle = captionControlStyle13;
            captionControlStyle14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle14.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.DisabledStyle = captionControlStyle14;
            captionControlStyle15.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Single3D;
            captionControlStyle15.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle15.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.FocusStyle = captionControlStyle15;
            captionControlStyle16.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Single3D;
            captionControlStyle16.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle16.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle4.HoverStyle = captionControlStyle16;
            caption4.Style = captionStyle4;
            caption4.Text = "Mileage:";
            caption4.Underline = false;
            caption4.VisibleCaption = true;
            caption4.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxMilage, caption4);
            hyperlinkStyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle4.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink4.Style = hyperlinkStyle4;
            hyperlink4.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxMilage, hyperlink4);
            this.textBoxMilage.Location = new System.Drawing.Point(8, 120);
            this.textBoxMilage.Name = "textBoxMilage";
            requiredSignStyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign4.Style = requiredSignStyle4;
            requiredSign4.Visible = false;
            this.visualExtender1.SetRequiredSign(this.textBoxMilage, requiredSign4);
            shadow4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow4.Visible = false;
            this.visualExtender1.SetShadow(this.textBoxMilage, shadow4);
            this.textBoxMilage.Size = new System.Drawing.Size(256, 20);
            this.visualExtender1.SetStyleSource(this.textBoxMilage, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
            this.textBoxMilage.TabIndex = 2;
            this.textBoxMilage.Text = "textBoxMilage";
            validator1.Compare = compareValidator1;
            conditionValidator1.ConditionExpression = "";
            validator1.Condition = conditionValidator1;
            dataTypeValidator1.DataType = PureComponents.EntrySet.Extenders.ValidationExtender.DataType.BigInt;
            dataTypeValidator1.Enabled = true;
            dataTypeValidator1.ErrorText = "Not a valid number";
            validator1.DataType = dataTypeValidator1;
            validator1.Expression = expressionValidator1;
            validator1.Length = lengthValidator1;
            validator1.List = listValidator1;
            rangeValidator1.DataType = PureComponents.EntrySet.Extenders.ValidationExtender.DataType.BigInt;
            rangeValidator1.Enabled = true;
            rangeValidator1.ErrorText = "Not a valid number";
            rangeValidator1.Lower = "0";
            rangeValidator1.Upper = "2147483647";
            validator1.Range = rangeValidator1;
            validator1.Required = requiredValidator1;
            this.validationExtender1.SetValidator(this.textBoxMilage, validator1);
            // 
            // labeDataDatelModified
            // 
            this.labeDataDatelModified.BackColor = System.Drawing.Color.Transparent;
            caption5.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption5.Description = "";
            caption5.Text = "Modified:";
            caption5.Underline = false;
            caption5.VisibleCaption = true;
            caption5.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labeDataDatelModified, caption5);
            this.labeDataDatelModified.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labeDataDatelModified.Location = new System.Drawing.Point(184, 24);
            this.labeDataDatelModified.Name = "labeDataDatelModified";
            this.labeDataDatelModified.Size = new System.Drawing.Size(160, 16);
            this.visualExtender1.SetStyleSource(this.labeDataDatelModified, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.labeDataDatelModified.TabIndex = 43;
            this.labeDataDatelModified.Text = "labeDataDatelModified";
            // 
            // labelDataDateCreated
            // 
            this.labelDataDateCreated.BackColor = System.Drawing.Color.Transparent;
            caption6.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption6.Description = "";
            caption6.Text = "Created:";
            caption6.Underline = false;
            caption6.VisibleCaption = true;
            caption6.VisibleShape = false;
            this.visualExtender1.SetCaption(this.labelDataDateCreated, caption6);
            this.labelDataDateCreated.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDataDateCreated.Location = new System.Drawing.Point(8, 24);
            this.labelDataDateCreated.Name = "labelDataDateCreated";
            this.labelDataDateCreated.Size = new System.Drawing.Size(160, 16);
            this.visualExtender1.SetStyleSource(this.labelDataDateCreated, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.labelDataDateCreated.TabIndex = 42;
            this.labelDataDateCreated.Text = "labelDataDateCreated";
            // 
            // textBoxOrderNumber
            // 
            caption7.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption7.Description = "";
            captionControlStyle17.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle17.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            captionControlStyle17.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle17.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle5.DefaultStyle = captionControlStyle17;
            captionControlStyle18.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle18.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle5.DisabledStyle = captionControlStyle18;
            captionControlStyle19.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Single3D;
            captionControlStyle19.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle19.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle5.FocusStyle = captionControlStyle19;
            captionControlStyle20.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Single3D;
            captionControlStyle20.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle20.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle5.HoverStyle = captionControlStyle20;
            caption7.Style = captionStyle5;
            caption7.Text = "Order Number:";
            caption7.Underline = false;
            caption7.VisibleCaption = true;
            caption7.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxOrderNumber, caption7);
            hyperlinkStyle5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle5.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink5.Style = hyperlinkStyle5;
            hyperlink5.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxOrderNumber, hyperlink5);
            this.textBoxOrderNumber.Location = new System.Drawing.Point(8, 72);
            this.textBoxOrderNumber.Name = "textBoxOrderNumber";
            requiredSignStyle5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign5.Style = requiredSignStyle5;
            requiredSign5.Visible = false;
            this.visualExtender1.SetRequiredSign(this.textBoxOrderNumber, requiredSign5);
            shadow5.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow5.Visible = false;
            this.visualExtender1.SetShadow(this.textBoxOrderNumber, shadow5);
            this.textBoxOrderNumber.Size = new System.Drawing.Size(256, 20);
            this.visualExtender1.SetStyleSource(this.textBoxOrderNumber, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
            this.textBoxOrderNumber.TabIndex = 0;
            this.textBoxOrderNumber.Text = "textBoxOrderNumber";
            // 
            // comboBoxVehicle
            // 
            caption8.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption8.Description = "";
            captionControlStyle21.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle21.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            captionControlStyle21.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle21.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle6.DefaultStyle = captionControlStyle21;
            captionControlStyle22.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle22.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle6.DisabledStyle = captionControlStyle22;
            captionControlStyle23.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Single3D;
            captionControlStyle23.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle23.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle6.FocusStyle = captionControlStyle23;
            captionControlStyle24.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Single3D;
            captionControlStyle24.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle24.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle6.HoverStyle = captionControlStyle24;
            caption8.Style = captionStyle6;
            caption8.Text = "Vehicle:";
            caption8.Underline = false;
            caption8.VisibleCaption = true;
            caption8.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxVehicle, caption8);
            this.comboBoxVehicle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxVehicle.Enabled = false;
            hyperlinkStyle6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle6.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink6.Style = hyperlinkStyle6;
            hyperlink6.Visible = false;
            this.visualExtender1.SetHyperlink(this.comboBoxVehicle, hyperlink6);
            this.comboBoxVehicle.ItemHeight = 13;
            this.comboBoxVehicle.Location = new System.Drawing.Point(288, 72);
            this.comboBoxVehicle.Name = "comboBoxVehicle";
            requiredSignStyle6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign6.Style = requiredSignStyle6;
            requiredSign6.Visible = false;
            this.visualExtender1.SetRequiredSign(this.comboBoxVehicle, requiredSign6);
            shadow6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow6.Visible = false;
            this.visualExtender1.SetShadow(this.comboBoxVehicle, shadow6);
            this.comboBoxVehicle.Size = new System.Drawing.Size(256, 21);
            this.visualExtender1.SetStyleSource(this.comboBoxVehicle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
            this.comboBoxVehicle.TabIndex = 3;
            // 
            // comboBoxCustomer
            // 
            caption9.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption9.Description = "";
            captionControlStyle25.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle25.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            captionControlStyle25.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle25.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle7.DefaultStyle = captionControlStyle25;
            captionControlStyle26.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle26.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle7.DisabledStyle = captionControlStyle26;
            captionControlStyle27.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Single3D;
            captionControlStyle27.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle27.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle7.FocusStyle = captionControlStyle27;
            captionControlStyle28.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Single3D;
            captionControlStyle28.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle28.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle7.HoverStyle = captionControlStyle28;
            caption9.Style = captionStyle7;
            caption9.Text = "Customer:";
            caption9.Underline = false;
            caption9.VisibleCaption = true;
            caption9.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxCustomer, caption9);
            this.comboBoxCustomer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            hyperlinkStyle7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle7.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink7.Style = hyperlinkStyle7;
            hyperlink7.Visible = false;
            this.visualExtender1.SetHyperlink(this.comboBoxCustomer, hyperlink7);
            this.comboBoxCustomer.ItemHeight = 13;
            this.comboBoxCustomer.Location = new System.Drawing.Point(288, 120);
            this.comboBoxCustomer.Name = "comboBoxCustomer";
            requiredSignStyle7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign7.Style = requiredSignStyle7;
            requiredSign7.Visible = false;
            this.visualExtender1.SetRequiredSign(this.comboBoxCustomer, requiredSign7);
            shadow7.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow7.Visible = false;
            this.visualExtender1.SetShadow(this.comboBoxCustomer, shadow7);
            this.comboBoxCustomer.Size = new System.Drawing.Size(256, 21);
            this.visualExtender1.SetStyleSource(this.comboBoxCustomer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
            this.comboBoxCustomer.TabIndex = 1;
            // 
            // textBoxComment
            // 
            this.textBoxComment.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            caption10.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption10.Description = "";
            captionControlStyle29.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            captionStyle8.DefaultStyle = captionControlStyle29;
            captionStyle8.DisabledStyle = captionControlStyle30;
            captionControlStyle31.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Single3D;
            captionStyle8.FocusStyle = captionControlStyle31;
            captionControlStyle32.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Single3D;
            captionStyle8.HoverStyle = captionControlStyle32;
            caption10.Style = captionStyle8;
            caption10.Text = "Comment:";
            caption10.Underline = false;
            caption10.VisibleCaption = true;
            caption10.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxComment, caption10);
            hyperlink8.Style = hyperlinkStyle8;
            hyperlink8.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxComment, hyperlink8);
            this.textBoxComment.Location = new System.Drawing.Point(8, 216);
            this.textBoxComment.Multiline = true;
            this.textBoxComment.Name = "textBoxComment";
            requiredSign8.Style = requiredSignStyle8;
            requiredSign8.Visible = false;
            this.visualExtender1.SetRequiredSign(this.textBoxComment, requiredSign8);
            shadow8.Visible = false;
            this.visualExtender1.SetShadow(this.textBoxComment, shadow8);
            this.textBoxComment.Size = new System.Drawing.Size(539, 129);
            this.visualExtender1.SetStyleSource(this.textBoxComment, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
            this.textBoxComment.TabIndex = 4;
            this.textBoxComment.Text = "textBoxComment";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Transparent;
            this.panel4.Controls.Add(this.radioButtonDeleted);
            this.panel4.Controls.Add(this.radioButtonOffline);
            this.panel4.Controls.Add(this.radioButtonOpen);
            this.panel4.Controls.Add(this.radioButtonInProgress);
            this.panel4.Controls.Add(this.radioButtonClosed);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 358);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(557, 96);
            this.visualExtender1.SetStyleSource(this.panel4, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.panel4.TabIndex = 3;
            // 
            // radioButtonDeleted
            // 
            this.radioButtonDeleted.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonDeleted.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonDeleted.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonDeleted.Location = new System.Drawing.Point(16, 72);
            this.radioButtonDeleted.Name = "radioButtonDeleted";
            this.radioButtonDeleted.Size = new System.Drawing.Size(528, 16);
            this.visualExtender1.SetStyleSource(this.radioButtonDeleted, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.radioButtonDeleted.TabIndex = 7;
            this.radioButtonDeleted.Text = "Deleted";
            this.radioButtonDeleted.UseVisualStyleBackColor = false;
            // 
            // radioButtonOffline
            // 
            this.radioButtonOffline.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonOffline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonOffline.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonOffline.Location = new System.Drawing.Point(16, 56);
            this.radioButtonOffline.Name = "radioButtonOffline";
            this.radioButtonOffline.Size = new System.Drawing.Size(528, 16);
            this.visualExtender1.SetStyleSource(this.radioButtonOffline, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.radioButtonOffline.TabIndex = 6;
            this.radioButtonOffline.Text = "Offline";
            this.radioButtonOffline.UseVisualStyleBackColor = false;
            // 
            // radioButtonOpen
            // 
            this.radioButtonOpen.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonOpen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonOpen.Location = new System.Drawing.Point(16, 8);
            this.radioButtonOpen.Name = "radioButtonOpen";
            this.radioButtonOpen.Size = new System.Drawing.Size(528, 16);
            this.visualExtender1.SetStyleSource(this.radioButtonOpen, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.radioButtonOpen.TabIndex = 5;
            this.radioButtonOpen.Text = "Open";
            this.radioButtonOpen.UseVisualStyleBackColor = false;
            // 
            // radioButtonInProgress
            // 
            this.radioButtonInProgress.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonInProgress.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonInProgress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonInProgress.Location = new System.Drawing.Point(16, 24);
            this.radioButtonInProgress.Name = "radioButtonInProgress";
            this.radioButtonInProgress.Size = new System.Drawing.Size(528, 16);
            this.visualExtender1.SetStyleSource(this.radioButtonInProgress, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.radioButtonInProgress.TabIndex = 4;
            this.radioButtonInProgress.Text = "In progress";
            this.radioButtonInProgress.UseVisualStyleBackColor = false;
            // 
            // radioButtonClosed
            // 
            this.radioButtonClosed.BackColor = System.Drawing.Color.Transparent;
            this.radioButtonClosed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonClosed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.radioButtonClosed.Location = new System.Drawing.Point(16, 40);
            this.radioButtonClosed.Name = "radioButtonClosed";
            this.radioButtonClosed.Size = new System.Drawing.Size(528, 16);
            this.visualExtender1.SetStyleSource(this.radioButtonClosed, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.radioButtonClosed.TabIndex = 3;
            this.radioButtonClosed.Text = "Closed";
            this.radioButtonClosed.UseVisualStyleBackColor = false;
            // 
            // visualExtender1
            // 
            backgroundStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle3.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle3.ImageStyle = imageStyle3;
            watermarkStyle3.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle3.WatermarkStyle = watermarkStyle3;
            backgrounds1.Style = backgroundStyle3;
            backgrounds1.Visible = true;
            this.visualExtender1.Backgrounds = backgrounds1;
            captionStyle9.DefaultStyle = captionControlStyle33;
            captionStyle9.DisabledStyle = captionControlStyle34;
            captionStyle9.FocusStyle = captionControlStyle35;
            captionStyle9.HoverStyle = captionControlStyle36;
            captions1.Style = captionStyle9;
            captions1.VisibleCaption = true;
            captions1.VisibleShape = true;
            this.visualExtender1.Captions = captions1;
            this.visualExtender1.HostingForm = this;
            hyperlinks1.Style = hyperlinkStyle9;
            hyperlinks1.Visible = true;
            this.visualExtender1.Hyperlinks = hyperlinks1;
            requiredSigns1.Style = requiredSignStyle9;
            requiredSigns1.Visible = true;
            this.visualExtender1.RequiredSigns = requiredSigns1;
            shadow9.Visible = true;
            this.visualExtender1.Shadows = shadow9;
            theme1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(149)))), ((int)(((byte)(237)))));
            theme1.Brightness = 0;
            theme1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            theme1.SelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(111)))));
            this.visualExtender1.Theme = theme1;
            titleStyle3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle3.FillStyle = PureComponents.EntrySet.FillStyle.GradientVertical;
            titleStyle3.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle3.TitleColor = System.Drawing.Color.White;
            titleStrip3.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip3.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            titleStrip3.FillStyle = PureComponents.EntrySet.FillStyle.GradientVertical;
            titleStrip3.Size = 5;
            titleStyle3.TitleStrip = titleStrip3;
            titles1.Style = titleStyle3;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.buttonCancel);
            this.panel3.Controls.Add(this.buttonOK);
            this.panel3.Controls.Add(this.buttonNewCustomer);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(8, 504);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(557, 40);
            this.visualExtender1.SetStyleSource(this.panel3, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.panel3.TabIndex = 58;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonCancel.Location = new System.Drawing.Point(475, 8);
            this.buttonCancel.Name = "buttonCancel";
            shadow10.Visible = true;
            this.visualExtender1.SetShadow(this.buttonCancel, shadow10);
            this.buttonCancel.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonCancel, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.buttonCancel.TabIndex = 4;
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
            this.buttonOK.Location = new System.Drawing.Point(387, 8);
            this.buttonOK.Name = "buttonOK";
            shadow11.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOK, shadow11);
            this.buttonOK.Size = new System.Drawing.Size(80, 24);
            this.visualExtender1.SetStyleSource(this.buttonOK, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonNewCustomer
            // 
            this.buttonNewCustomer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonNewCustomer.BackColor = System.Drawing.SystemColors.ControlLight;
            caption11.Description = "";
            captionStyle10.DefaultStyle = captionControlStyle37;
            captionStyle10.DisabledStyle = captionControlStyle38;
            captionStyle10.FocusStyle = captionControlStyle39;
            captionStyle10.HoverStyle = captionControlStyle40;
            caption11.Style = captionStyle10;
            caption11.Text = "Caption";
            caption11.Underline = false;
            caption11.VisibleCaption = false;
            caption11.VisibleShape = false;
            this.visualExtender1.SetCaption(this.buttonNewCustomer, caption11);
            this.buttonNewCustomer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            hyperlink9.Style = hyperlinkStyle10;
            hyperlink9.Value = "fgrgr";
            hyperlink9.Visible = true;
            this.visualExtender1.SetHyperlink(this.buttonNewCustomer, hyperlink9);
            this.buttonNewCustomer.Image = ((System.Drawing.Image)(resources.GetObject("buttonNewCustomer.Image")));
            this.buttonNewCustomer.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNewCustomer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNewCustomer.Location = new System.Drawing.Point(0, 8);
            this.buttonNewCustomer.Name = "buttonNewCustomer";
            requiredSign9.Style = requiredSignStyle10;
            requiredSign9.Visible = false;
            this.visualExtender1.SetRequiredSign(this.buttonNewCustomer, requiredSign9);
            shadow12.Visible = true;
            this.visualExtender1.SetShadow(this.buttonNewCustomer, shadow12);
            this.buttonNewCustomer.Size = new System.Drawing.Size(144, 23);
            this.visualExtender1.SetStyleSource(this.buttonNewCustomer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
            this.buttonNewCustomer.TabIndex = 0;
            this.buttonNewCustomer.Text = "New Customer";
            this.buttonNewCustomer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.buttonNewCustomer.UseVisualStyleBackColor = false;
            // 
            // validationExtender1
            // 
            this.validationExtender1.Enabled = false;
            errorProvider1.ErrorIcon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.ErrorIcon")));
            errorModeStyle1.ErrorProvider = errorProvider1;
            errorMode1.Style = errorModeStyle1;
            this.validationExtender1.ErrorMode = errorMode1;
            this.validationExtender1.FlashControl = true;
            this.validationExtender1.GlobalErrorTexts = globalErrorTexts1;
            this.validationExtender1.HostingForm = this;
            regionalSettings1.DatePattern = "d.M.yyyy";
            regionalSettings1.DateTimePattern = "d.M.yyyy HH:mm";
            regionalSettings1.DecimalSeparator = ".";
            regionalSettings1.TimePattern = "HH:mm";
            this.validationExtender1.RegionalSettings = regionalSettings1;
            // 
            // FormOrderEdit
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            backgroundStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            backgroundStyle4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(202)))), ((int)(((byte)(254)))));
            backgroundStyle4.ImageStyle = imageStyle4;
            watermarkStyle4.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle4.WatermarkStyle = watermarkStyle4;
            background3.Style = backgroundStyle4;
            background3.Visible = true;
            this.visualExtender1.SetBackground(this, background3);
            caption12.Description = "";
            captionControlStyle41.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            captionControlStyle41.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle41.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle11.DefaultStyle = captionControlStyle41;
            captionControlStyle42.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle42.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle11.DisabledStyle = captionControlStyle42;
            captionControlStyle43.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle43.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle11.FocusStyle = captionControlStyle43;
            captionControlStyle44.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle44.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle11.HoverStyle = captionControlStyle44;
            caption12.Style = captionStyle11;
            caption12.Text = "Caption";
            caption12.Underline = false;
            caption12.VisibleCaption = false;
            caption12.VisibleShape = false;
            this.visualExtender1.SetCaption(this, caption12);
            this.ClientSize = new System.Drawing.Size(573, 544);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel3);
            hyperlinkStyle11.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle11.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink10.Style = hyperlinkStyle11;
            hyperlink10.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink10);
            this.Name = "FormOrderEdit";
            this.Padding = new System.Windows.Forms.Padding(8, 50, 8, 0);
            requiredSignStyle11.Color = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSign10.Style = requiredSignStyle11;
            requiredSign10.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign10);
            shadow13.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow13.Visible = false;
            this.visualExtender1.SetShadow(this, shadow13);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Form);
            this.Text = "Edit Order";
            title3.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
            titleStyle4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            titleStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            titleStyle4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            titleStyle4.FillStyle = PureComponents.EntrySet.FillStyle.Horizontal;
            titleStyle4.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStyle4.TitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip4.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Bottom;
            titleStrip4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            titleStrip4.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            titleStrip4.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            titleStrip4.Size = 2;
            titleStyle4.TitleStrip = titleStrip4;
            title3.Style = titleStyle4;
            title3.SubtitleText = "Change/Edit order information";
            title3.TitleText = "Edit Order";
            title3.VisibleSubtitle = true;
            title3.VisibleTitle = true;
            title3.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, title3);
            this.Load += new System.EventHandler(this.FormOrderEdit_Load);
            this.LanguageChanged += new CALVENIA.HomeBase.Interfaces.LanguageChangedEventHandler(this.FormOrderEdit_LanguageChanged);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.validationExtender1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Button Events
        /// <summary>
        /// The designer gives buttonCancel a DialogResult of Cancel, so the caller sees Cancel and
        /// the order row is left as loaded.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Saves and closes only when validation passes. An invalid entry leaves the dialog open
        /// with nothing written.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only the mileage rule is checked here; if it fails, the extender reports the error
            // and this handler returns without saving.
            if (IsDataValid())
            {
                try
                {
                    SaveData();
                    // Set before Close so a caller reading the dialog result sees OK.
                    DialogResult = DialogResult.OK;
                    Close();
                }
                catch (ConstraintException ex)
                {
                    // A ConstraintException raised during the update leaves the dialog open with
                    // the user's entries kept for correction.
                    DialogResult = DialogResult.None;
                    MessageBox.Show(ex.Message);
                }
                catch (FormatException ex)
                {
                    // FormatException is what Convert.ToInt32 throws for text it cannot parse,
                    // such as the mileage text converted in SaveData; the message is shown and the
                    // dialog stays open.
                    DialogResult = DialogResult.None;
                    MessageBox.Show(ex.Message);
                }
            }
        }
        #endregion
        #region Data Manipulate Functions
        /// <summary>
        /// Reads the order subject's current order row into the controls. It must run after
        /// UpdateSoftwareVersion and before the customer-changed handler is attached (see
        /// FormOrderEdit_Load).
        /// </summary>
        private void LoadData()
        {
            // Assumes the subject has a current order. Each column goes through Convert, which
            // throws on a DBNull, so OrderId, OrderDate, ChangeDate, OrderState and EmployeeId
            // must hold values.
            DataRowView currRow = _orderSubject.CurrentOrderItem;
            _OrderId = Convert.ToInt32(currRow["OrderId"]);
            _OrderDate = Convert.ToDateTime(currRow["OrderDate"]);
            
            // Shown as stored. On OK it must be a whole number from 0 to 2147483647: "120500"
            // passes, while "-1" and "2147483648" fail the range check.
            textBoxMilage.Text = currRow["Milage"].ToString();

            // Both dates use DateTime.ToString(), so their format follows the current culture, not
            // the validator's d.M.yyyy pattern.
            labelDataDateCreated.Text = _OrderDate.ToString();
            labeDataDatelModified.Text = Convert.ToDateTime(currRow["ChangeDate"]).ToString();

            // An unknown stored state is shown as Closed, so one radio button is always checked
            // after loading.
            switch ((OrderStateTypes)Convert.ToInt32(currRow["OrderState"]))
            {
                // States are stored as ints. SaveData maps the checked button back to the same
                // enum values, so each of the five states round-trips through load and save.
                case OrderStateTypes.Open:
                    radioButtonOpen.Checked = true;
                    break;
                case OrderStateTypes.InProgress:
                    radioButtonInProgress.Checked = true;
                    break;
                case OrderStateTypes.Closed:
                    radioButtonClosed.Checked = true;
                    break;
                case OrderStateTypes.Offline:
                    radioButtonOffline.Checked = true;
                    break;
                case OrderStateTypes.Deleted:
                    radioButtonDeleted.Checked = true;
                    break;
                default:
                    radioButtonClosed.Checked = true;
                    break;
            }
            textBoxOrderNumber.Text = currRow["OrderStr"].ToString();
            textBoxComment.Text = currRow["Comments"].ToString();
            _employeeId = Convert.ToInt32(currRow["EmployeeId"]);
            
            // DisplayMember and ValueMember are set before DataSource, and SelectedValue after it.
            // The value can only be matched once the list is bound.
            comboBoxCustomer.BeginUpdate();
            comboBoxCustomer.DisplayMember = "CompanyName";
            comboBoxCustomer.ValueMember = "CustomerId";
            comboBoxCustomer.DataSource = _orderSubject.dsOrders.Tables["Customers"];
            comboBoxCustomer.SelectedValue = Convert.ToInt32(currRow["CustomerId"]);
            comboBoxCustomer.EndUpdate();

            comboBoxVehicle.BeginUpdate();
            comboBoxVehicle.DisplayMember = "RegNumber";
            comboBoxVehicle.ValueMember = "VehicleId";
            comboBoxVehicle.DataSource = _orderSubject.dsOrders.Tables["Vehicles"];
            // With no current detail item, the vehicle combo keeps its designer default of
            // disabled. With one, it is enabled only when VehicleCriteriaId is missing or equals
            // "1".
            if (_orderSubject.CurrentOrderDetailItem != null)
            {
                if (_orderSubject.CurrentOrderDetailItem["VehicleCriteriaId"] != null
                    && _orderSubject.CurrentOrderDetailItem["VehicleCriteriaId"].ToString() != "1")
                {
                    comboBoxVehicle.Enabled = false;
                }
                else
                {
                    comboBoxVehicle.Enabled = true;
                }
            }
            // Selected after the Enabled decision. A disabled combo still shows and returns the
            // order's vehicle, which SaveData writes back unchanged.
            comboBoxVehicle.SelectedValue = Convert.ToInt32(currRow["VehicleId"]);
            comboBoxVehicle.EndUpdate();
            
            comboBoxEmployee.BeginUpdate();
            // Only FirstName is displayed, so two employees sharing a first name look alike in the
            // list; the saved value is still the EmployeeId.
            comboBoxEmployee.DisplayMember = "FirstName";
            comboBoxEmployee.ValueMember = "EmployeeId";
            // Employees is reached through a typed property of the dataset, while Customers and
            // Vehicles are looked up by table name, and that lookup returns null for a name that
            // does not exist.
            comboBoxEmployee.DataSource = _orderSubject.dsOrders.Employees;
            comboBoxEmployee.SelectedValue = Convert.ToInt32(currRow["EmployeeId"]);
            comboBoxEmployee.EndUpdate();

            // Validation is enabled only now, once every field holds real data.
            validationExtender1.Enabled = true;

        }

        /// <summary>
        /// Writes every field back in one IOrders.Update call, using the id and original date from
        /// LoadData and DateTime.Now as the change date. Customer and vehicle are unboxed with
        /// (int), so each combo needs a selected Int32 value. The employee goes through
        /// Convert.ToInt32, which turns a null selection into 0, and mileage is parsed with
        /// Convert.ToInt32, whose maximum equals the validator's upper bound.
        /// </summary>
        private void SaveData()
        {
            // If no radio button is checked, the state is saved as Open.
            OrderStateTypes orderState;
            if (radioButtonOpen.Checked) orderState = OrderStateTypes.Open;
            else if (radioButtonInProgress.Checked) orderState = OrderStateTypes.InProgress;
            else if (radioButtonClosed.Checked) orderState = OrderStateTypes.Closed;
            else if (radioButtonOffline.Checked) orderState = OrderStateTypes.Offline;
            else if (radioButtonDeleted.Checked) orderState = OrderStateTypes.Deleted;
            else orderState = OrderStateTypes.Open;

            ((IOrders)_orderSubject).Update(
                _OrderId,
                (int)comboBoxCustomer.SelectedValue,
                textBoxOrderNumber.Text,
                _OrderDate,
                DateTime.Now,
                (int)orderState,
                (int)comboBoxVehicle.SelectedValue,
                textBoxComment.Text,
                Convert.ToInt32(comboBoxEmployee.SelectedValue),
                Convert.ToInt32(textBoxMilage.Text));
        }
        #endregion
        #region Validation Functions
        /// <summary>
        /// Returns the extender's verdict; since only textBoxMilage has a validator, this is in
        /// effect the mileage check.
        /// </summary>
        private bool IsDataValid()
        {
            bool valid = false;

            if(validationExtender1.Validate())
            {
                valid = true;
            }
            
            return valid;
        }
        #endregion

        /// <summary>
        /// Restrictions are applied before loading, so hidden controls are already hidden when they
        /// are filled. The handler is attached last, so the customer selection is not changed while
        /// LoadData binds the combo.
        /// </summary>
        private void FormOrderEdit_Load(object sender, EventArgs e)
        {
            // Load the software version restriction settings
            UpdateSoftwareVersion();
            // This will load the data into the forms component
            LoadData();
            // Connect the 'New Customer' button to the command
            ButtonCommander.Connect(buttonNewCustomer, _orderSubject.CmdMgr.CommandCustomerNew);
            // Set up the data update event
            _orderSubject.SelectedCustomerChanged +=new EventHandler(_orderSubject_SelectedCustomerChanged);
        }

        /// <summary>
        /// Replaces the designer's English texts, including the extender captions and titles, with
        /// the strings for the chosen language.
        /// </summary>
        private void FormOrderEdit_LanguageChanged(object sender, EventArgs e)
        {
            // Titles and captions are extender objects fetched per control, so their texts are set
            // on those objects rather than on the controls' Text.
            this.Text = Strings.Dialog_OrderEdit;
            visualExtender1.GetTitle(this).TitleText = Strings.Dialog_OrderEditTitle;
            visualExtender1.GetTitle(this).SubtitleText = Strings.Dialog_OrderEditSubTitle;
            visualExtender1.GetCaption(labelDataDateCreated).Text = Strings.Dialog_OrderEditLabelCreated;
            visualExtender1.GetCaption(labeDataDatelModified).Text = Strings.Dialog_OrderEditLabelModified;
            visualExtender1.GetCaption(textBoxOrderNumber).Text = Strings.Dialog_OrderEditLabelOrderNumber;
            visualExtender1.GetCaption(textBoxMilage).Text = Strings.Dialog_OrderEditLabelMileage;
            visualExtender1.GetCaption(comboBoxEmployee).Text = Strings.Dialog_OrderEditLabelEmployee;
            visualExtender1.GetCaption(comboBoxCustomer).Text = Strings.Dialog_OrderEditLabelCustomer;
            visualExtender1.GetCaption(comboBoxVehicle).Text = Strings.Dialog_OrderEditLabelVehicle;
            visualExtender1.GetCaption(textBoxComment).Text = Strings.Dialog_OrderEditLabelComment;
            buttonNewCustomer.Text = Strings.Dialog_OrderEditButtonNewCustomer;
            buttonOK.Text = Strings.Dialog_OrderEditButtonOK;
            buttonCancel.Text = Strings.Dialog_OrderEditButtonCancel;
        }
        /// <summary>
        /// Deals with setting the new selected row when its changed in the order subject.
        /// </summary>
        private void _orderSubject_SelectedCustomerChanged(object sender, EventArgs e)
        {
            // Lets a customer chosen elsewhere in the order subject, for example through the New
            // Customer command, become the selection here. The value must match a CustomerId in
            // the bound Customers table.
            comboBoxCustomer.SelectedValue = _orderSubject.SelectedCustomer;
        }

        #region Updating
        /// <summary>
        /// Updates all the controls based on the software version restrictions.
        /// </summary>
        private void UpdateSoftwareVersion()
        {
            // Customers
            if (!_orderSubject.SoftwareVersionMgr.ApplicationCustomerViewAllowed)
            {
                // The caption and its shape belong to the visual extender, not to the control.
                // They must be hidden separately, or the label would stay on screen. The same
                // applies to the employee and vehicle fields below.
                comboBoxCustomer.Visible = false;
                visualExtender1.GetCaption(comboBoxCustomer).VisibleCaption = false;
                visualExtender1.GetCaption(comboBoxCustomer).VisibleShape = false;
                // Hiding the button does not disconnect it; Load still connects it to the New
                // Customer command, it just cannot be clicked.
                buttonNewCustomer.Visible = false;
            }
            // Employees
            if (!_orderSubject.SoftwareVersionMgr.ApplicationEmployeeViewAllowed)
            {
                // Hidden combos are still bound and given a selection by LoadData, so SaveData
                // keeps writing the order's existing employee, customer or vehicle back.
                comboBoxEmployee.Visible = false;
                visualExtender1.GetCaption(comboBoxEmployee).VisibleCaption = false;
                visualExtender1.GetCaption(comboBoxEmployee).VisibleShape = false;
            }
            
            // Vehicles
            if (!_orderSubject.SoftwareVersionMgr.ApplicationVehicleViewAllowed)
            {
                // Mileage is hidden together with the vehicle combo, because both belong to the
                // vehicle part of the order.
                textBoxMilage.Visible = false;
                visualExtender1.GetCaption(textBoxMilage).VisibleCaption = false;
                visualExtender1.GetCaption(textBoxMilage).VisibleShape = false;
                comboBoxVehicle.Visible = false;
                visualExtender1.GetCaption(comboBoxVehicle).VisibleCaption = false;
                visualExtender1.GetCaption(comboBoxVehicle).VisibleShape = false;
            }
        }
        #endregion
    }
}
