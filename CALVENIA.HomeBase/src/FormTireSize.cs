/*
 * A modal dialog that gets a wheel diameter in millimetres, either picked from a list of tire
 * sizes read from TireSize.xml in the startup folder or typed in, for one vehicle or for a vehicle
 * plus trailer. The constructor binds each combo box to its own copy of the file's first table and
 * then clears both selections. Picking a row copies its diameter into the text box below it. OK
 * parses the list value, or else the text, into WheelDiameter and WheelDiameter2, and closes only
 * when parsing succeeds, so the properties hold the outcome after the dialog returns. The New
 * button opens an add dialog and reloads the truck list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace CALVENIA.HomeBase
{
    /// <summary>
    /// Form used to prompt the user for a wheel diameter
    /// </summary>
    public class FormTireSize : Form
    {
        /// <summary>
        /// Both diameters stay 1000 when the dialog is closed without a successful OK.
        /// </summary>
        private int _wheelDiameter = 1000;
        private int _wheelDiameter2 = 1000;
        /// <summary>
        /// Backs TwoTires; while false, OK reads only the truck inputs.
        /// </summary>
        private bool _TwoTires = false;
        /// <summary>
        /// Owns visualExtender1, which is created with this container, so Dispose releases both.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Draws the title, captions, background and shadows around the controls; SetLanguage later
        /// replaces the texts the designer code gives it.
        /// </summary>
        private PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private Button buttonOK;
        private TextBox textBoxTruck;
        private ComboBox comboBoxTruck;
        private Button buttonNew;
        private ComboBox comboBoxTrailer;
        private TextBox textBoxTrailer;
        private Label labelSplitter;

        /// <summary>
        /// New instance
        /// </summary>
        public FormTireSize()
        {
            // InitializeComponent must come first, because SetLanguage reads the title and caption
            // objects that the designer code attaches to the extender.
            InitializeComponent();
            SetLanguage();
            // The path is built from the executable's folder, so it does not depend on the current
            // directory.
            String strFile_Path = Convert.ToString(Application.StartupPath + "\\TireSize.xml");
            DataSet dsResults= new DataSet();
            // A second DataSet is read for the trailer list so the two combo boxes get separate
            // tables; bound to one table they would share a currency manager and move together.
            DataSet dsResults2 = new DataSet();
            // The file is expected next to the executable, with a first table that has "tiresize"
            // and "overalldiameter" columns.
            System.IO.FileStream objFileStream = new System.IO.FileStream(strFile_Path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            try
            {
                // ReadXml infers the columns from the file. If it yields no table, Tables[0]
                // throws, the catch shows the error and the list stays unbound.
                dsResults.ReadXml(objFileStream);
                comboBoxTruck.DataSource = dsResults.Tables[0];
                comboBoxTruck.DisplayMember = "tiresize";
                // With ValueMember set, SelectedValue is the row's overalldiameter cell, e.g.
                // 1050, and OK later parses that as the diameter in millimetres.
                comboBoxTruck.ValueMember = "overalldiameter";
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, is shown, and construction goes
                // on with an empty list.
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                objFileStream.Close();
                // This overrides the designer value of 5 and is in finally so it also applies when
                // reading fails.
                comboBoxTruck.MaxDropDownItems = 12;
            }
            // The file is opened again because the first stream is already closed; a missing or
            // locked file throws here, outside the try.
            System.IO.FileStream objFileStream2 = new System.IO.FileStream(strFile_Path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            try
            {
                dsResults2.ReadXml(objFileStream2);
                comboBoxTrailer.DataSource = dsResults2.Tables[0];
                comboBoxTrailer.DisplayMember = "tiresize";
                comboBoxTrailer.ValueMember = "overalldiameter";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                objFileStream2.Close();
                comboBoxTrailer.MaxDropDownItems = 12;
            }
            // Setting DataSource selects the first row and copies its diameter into the text box,
            // so both selections and texts are cleared here to start with no size chosen.
            comboBoxTruck.SelectedIndex = -1;
            textBoxTruck.Text = "";
            comboBoxTrailer.SelectedIndex = -1;
            textBoxTrailer.Text = "";
        }

        /// <summary>
        /// Replaces the designer's fixed English texts with resource strings. The trailer caption
        /// is the truck caption plus the trailer word in parentheses, e.g. "Select the wheelsize:
        /// (Trailer)".
        /// </summary>
        private void SetLanguage()
        {
            this.visualExtender1.GetTitle(this).TitleText = CALVENIA.HomeBase.Resources.Strings.TitleWheelSize;
            this.visualExtender1.GetTitle(this).SubtitleText = CALVENIA.HomeBase.Resources.Strings.FormTireSizeSubTitle;
            this.visualExtender1.GetCaption(comboBoxTruck).Text = CALVENIA.HomeBase.Resources.Strings.SelectWheelsize;
            this.visualExtender1.GetCaption(textBoxTruck).Text = CALVENIA.HomeBase.Resources.Strings.WheelDiameterMM;
            this.visualExtender1.GetCaption(comboBoxTrailer).Text = CALVENIA.HomeBase.Resources.Strings.SelectWheelsize + " (" + CALVENIA.HomeBase.Resources.Strings.Trailer + ")";
            this.visualExtender1.GetCaption(textBoxTrailer).Text = CALVENIA.HomeBase.Resources.Strings.WheelDiameterMM;
            buttonNew.Text = CALVENIA.HomeBase.Resources.Strings.Button_New;
            buttonOK.Text = CALVENIA.HomeBase.Resources.Strings.DialogFormDBConnectButtonOK;
        }

        /// <summary>
        /// Wheel diameter for vehicle 1
        /// </summary>
        public int WheelDiameter
        {
            get
            {
                return this._wheelDiameter;
            }
            set
            {
                _wheelDiameter = value;
            }
        }

        /// <summary>
        /// Wheel diameter for vehicle 2
        /// </summary>
        public int WheelDiameter2
        {
            get
            {
                return this._wheelDiameter2;
            }
            set
            {
                _wheelDiameter2 = value;
            }
        }

        /// <summary>
        /// Set to true if using two tires for wheeldiameter.
        /// </summary>
        public bool TwoTires
        {
            get
            {
                return _TwoTires;
            }
            // Set this after construction; it only toggles the trailer controls and resizes the
            // form, 530 high with the trailer entry and 330 without.
            set
            {
                new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
                _TwoTires = value;
                if (value)
                {
                    comboBoxTrailer.Visible = true;
                    textBoxTrailer.Visible = true;
                    this.visualExtender1.GetCaption(comboBoxTruck);
                    // An outer size of 627 by 530 matches the designer client area of 621 by 502
                    // and leaves room for the trailer box at y 389.
                    this.Size = new Size(627, 530);
                }
                else
                {
                    comboBoxTrailer.Visible = false;
                    textBoxTrailer.Visible = false;
                    this.visualExtender1.GetCaption(comboBoxTruck);
                    // The height shrinks by 200, and the bottom-anchored OK and New buttons move
                    // up by the same amount, e.g. OK from y 449 to 249, just below the splitter at
                    // 241. The trailer controls stay hidden where they are.
                    this.Size = new Size(627, 330);
                }
            }
        }

        /// <summary>
        /// The list selection wins over typed text. With no selection SelectedValue is null and
        /// ToString throws, so the text box is parsed instead. Text that is not a whole number
        /// marks that box red and returns without closing, so the properties keep their earlier
        /// values.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With TwoTires false the trailer entry is ignored and WheelDiameter2 keeps its
            // previous value.
            if (TwoTires)
            {
                try
                {
                    // If there is no selection, the null SelectedValue throws here and the typed
                    // text is tried instead. A list value such as 1050.5 fails too, and so does
                    // its copy in the text box, so the box turns red.
                    this.WheelDiameter = Convert.ToInt32(comboBoxTruck.SelectedValue.ToString());
                }
                catch
                {
                    try
                    {
                        // Any Int32 is accepted, including 0 and negative numbers. Empty text
                        // throws FormatException and values beyond the Int32 range throw
                        // OverflowException, and both turn the box red.
                        this.WheelDiameter = Convert.ToInt32(textBoxTruck.Text);
                    }
                    catch
                    {
                        // Only this handler changes the colour, so the red stays on the box while
                        // the dialog remains open.
                        textBoxTruck.BackColor = Color.IndianRed;
                        // Returning here keeps the dialog open so the user can correct the entry.
                        return;
                    }
                }
                // The trailer value is read only after the truck value succeeded; the truck
                // diameter may already be stored when the trailer text fails.
                try
                {
                    // Follows the same order as the truck value: the list first, then the typed
                    // trailer text.
                    this.WheelDiameter2 = Convert.ToInt32(comboBoxTrailer.SelectedValue.ToString());
                }
                catch
                {
                    try
                    {
                        this.WheelDiameter2 = Convert.ToInt32(textBoxTrailer.Text);
                    }
                    catch
                    {
                        textBoxTrailer.BackColor = Color.IndianRed;
                        return;
                    }
                }
            }
            else
            {
                try
                {
                    // Single-vehicle path: the same list-then-text order as the truck branch
                    // above, with no trailer read.
                    this.WheelDiameter = Convert.ToInt32(comboBoxTruck.SelectedValue.ToString());
                }
                catch
                {
                    try
                    {
                        this.WheelDiameter = Convert.ToInt32(textBoxTruck.Text);
                    }
                    catch
                    {
                        textBoxTruck.BackColor = Color.IndianRed;
                        return;
                    }
                }
            }
            // Close is called without setting DialogResult, so the result of ShowDialog does not
            // tell OK apart from closing the window; the diameter properties carry the outcome.
            this.Close();
        }

        /// <summary>
        /// The selected diameter is copied into the text box so the user sees, and can read back,
        /// the millimetre value; index -1 is skipped because SelectedValue is then not a row value.
        /// </summary>
        private void comboBox1_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            if (comboBoxTruck.SelectedIndex != -1)
            {
                String Text = comboBoxTruck.SelectedValue.ToString();
                textBoxTruck.Text = Text;
            }
        }

        /// <summary>
        /// Does the same for the trailer list and text box as the truck handler, including the skip
        /// at index -1.
        /// </summary>
        private void comboBoxTrailer_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxTrailer.SelectedIndex != -1)
            {
                String Text = comboBoxTrailer.SelectedValue.ToString();
                textBoxTrailer.Text = Text;
            }
        }

        /// <summary>
        /// After a size is added the file is read again, but only the truck list is rebound; the
        /// trailer list keeps the rows loaded at construction.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            // The reload below needs the add dialog's SelectedItem to be a row index in the table
            // read back from the file.
            FormAddTireSize form = new FormAddTireSize();
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // Rebinding selects the first row and overwrites the truck text box before the
                // index below is applied.
                String strFile_Path = Convert.ToString(Application.StartupPath + "\\TireSize.xml");
                DataSet dsResults = new DataSet();
                // FileMode.Open without an access argument asks for read-write access, unlike the
                // constructor's read-only streams, so a file that cannot be written throws here,
                // outside the try.
                System.IO.FileStream objFileStream = new System.IO.FileStream(strFile_Path, System.IO.FileMode.Open);
                try
                {
                    dsResults.ReadXml(objFileStream);
                    comboBoxTruck.DataSource = dsResults.Tables[0];
                    comboBoxTruck.DisplayMember = "tiresize";
                    comboBoxTruck.ValueMember = "overalldiameter";
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
                finally
                {
                    objFileStream.Close();
                    // As in the constructor, this is in finally so the drop-down height is set
                    // again even when the reload fails.
                    comboBoxTruck.MaxDropDownItems = 12;
                }
                // The index comes from the add dialog and must match the row order of the reloaded
                // table; a value outside the row range throws.
                comboBoxTruck.SelectedIndex = form.SelectedItem;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is set in InitializeComponent, and disposing it also disposes
            // visualExtender1, which was registered with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Runs whether or not disposing is true, so the form's own window and child controls
            // are released through the base class.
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
            PureComponents.EntrySet.Extenders.VisualExtender.Captions last_captions = new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle last_captionStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle last_captionControlStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle last_captionControlStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle last_captionControlStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle last_captionControlStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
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
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink1 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign1 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption2 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle7 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle8 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink2 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign2 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow4 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow5 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption3 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle3 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle9 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle10 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle11 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle12 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink3 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign3 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow6 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption4 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle4 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle13 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle14 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle15 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle16 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink4 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign4 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow7 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle2 = new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Caption caption5 = new PureComponents.EntrySet.Extenders.VisualExtender.Caption();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle5 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle17 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle18 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle19 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle20 = new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink hyperlink5 = new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlink();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign requiredSign5 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSign();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle6 = new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow8 = new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Title last_title1 = new PureComponents.EntrySet.Extenders.VisualExtender.Title();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTireSize));
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle last_titleStyle1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip last_titleStrip1 = new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            this.label1 = new System.Windows.Forms.Label();
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.buttonOK = new System.Windows.Forms.Button();
            this.textBoxTruck = new System.Windows.Forms.TextBox();
            this.comboBoxTruck = new System.Windows.Forms.ComboBox();
            this.buttonNew = new System.Windows.Forms.Button();
            this.comboBoxTrailer = new System.Windows.Forms.ComboBox();
            this.textBoxTrailer = new System.Windows.Forms.TextBox();
            this.labelSplitter = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.visualExtender1.SetStyleSource(this.label1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Extender);
            this.label1.Location = new System.Drawing.Point(203, 277);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0, 13);
            this.label1.TabIndex = 9;
            backgroundStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(225)))), ((int)(((byte)(234)))), ((int)(((byte)(251)))));
            backgroundStyle1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(160)))));
            backgroundStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(130)))), ((int)(((byte)(169)))), ((int)(((byte)(240)))));
            backgroundStyle1.ImageStyle = imageStyle1;
            watermarkStyle1.Font = new System.Drawing.Font("Wingdings", 8.25F);
            backgroundStyle1.WatermarkStyle = watermarkStyle1;
            backgrounds1.Style = backgroundStyle1;
            backgrounds1.Visible = true;
            this.visualExtender1.Backgrounds = backgrounds1;
            last_captionStyle1.DefaultStyle = last_captionControlStyle1;
            last_captionStyle1.DisabledStyle = last_captionControlStyle2;
            last_captionStyle1.FocusStyle = last_captionControlStyle3;
            last_captionStyle1.HoverStyle = last_captionControlStyle4;
            last_captions.Style = last_captionStyle1;
            last_captions.VisibleCaption = true;
            last_captions.VisibleShape = true;
            this.visualExtender1.Captions = last_captions;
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
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(260, 449);
            this.buttonOK.Name = "buttonOK";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOK, shadow2);
            this.buttonOK.Size = new System.Drawing.Size(179, 41);
            this.visualExtender1.SetStyleSource(this.buttonOK, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Extender);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.textBoxTruck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            caption1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption1.Description = "";
            caption1.Size = 100;
            captionControlStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle1.DefaultStyle = captionControlStyle1;
            captionStyle1.DisabledStyle = captionControlStyle2;
            captionControlStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle1.FocusStyle = captionControlStyle3;
            captionControlStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle1.HoverStyle = captionControlStyle4;
            caption1.Style = captionStyle1;
            caption1.Text = "Wheeldiameter (mm.):";
            caption1.Underline = false;
            caption1.UseStateStyles = false;
            caption1.VisibleCaption = true;
            caption1.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxTruck, caption1);
            this.textBoxTruck.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            hyperlink1.Style = hyperlinkStyle2;
            hyperlink1.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxTruck, hyperlink1);
            this.textBoxTruck.Location = new System.Drawing.Point(12, 200);
            this.textBoxTruck.Name = "textBoxTruck";
            requiredSign1.Style = requiredSignStyle2;
            requiredSign1.Visible = false;
            this.visualExtender1.SetRequiredSign(this.textBoxTruck, requiredSign1);
            shadow3.Visible = false;
            this.visualExtender1.SetShadow(this.textBoxTruck, shadow3);
            this.textBoxTruck.Size = new System.Drawing.Size(416, 29);
            this.visualExtender1.SetStyleSource(this.textBoxTruck, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.textBoxTruck.TabIndex = 1;
            caption2.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption2.Description = "";
            caption2.Size = 100;
            captionControlStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle5.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.DefaultStyle = captionControlStyle5;
            captionControlStyle6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle6.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.DisabledStyle = captionControlStyle6;
            captionControlStyle7.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
            captionControlStyle7.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            captionControlStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle7.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.FocusStyle = captionControlStyle7;
            captionControlStyle8.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
            captionControlStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle8.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle8.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle2.HoverStyle = captionControlStyle8;
            caption2.Style = captionStyle2;
            caption2.Text = "Select the wheelsize:";
            caption2.Underline = false;
            caption2.UseStateStyles = false;
            caption2.VisibleCaption = true;
            caption2.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxTruck, caption2);
            this.comboBoxTruck.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTruck.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            hyperlinkStyle3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle3.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink2.Style = hyperlinkStyle3;
            hyperlink2.Visible = false;
            this.visualExtender1.SetHyperlink(this.comboBoxTruck, hyperlink2);
            this.comboBoxTruck.ItemHeight = 24;
            this.comboBoxTruck.Location = new System.Drawing.Point(12, 110);
            this.comboBoxTruck.MaxDropDownItems = 5;
            this.comboBoxTruck.Name = "comboBoxTruck";
            requiredSignStyle3.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSignStyle3.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.Left;
            requiredSignStyle3.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Custom;
            requiredSign2.Style = requiredSignStyle3;
            requiredSign2.Visible = false;
            this.visualExtender1.SetRequiredSign(this.comboBoxTruck, requiredSign2);
            shadow4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow4.Visible = false;
            this.visualExtender1.SetShadow(this.comboBoxTruck, shadow4);
            this.comboBoxTruck.Size = new System.Drawing.Size(577, 32);
            this.visualExtender1.SetStyleSource(this.comboBoxTruck, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.comboBoxTruck.TabIndex = 0;
            this.comboBoxTruck.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged_1);
            this.buttonNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonNew.BackColor = System.Drawing.SystemColors.ControlLight;
            this.buttonNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNew.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNew.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonNew.Location = new System.Drawing.Point(12, 449);
            this.buttonNew.Name = "buttonNew";
            shadow5.Visible = true;
            this.visualExtender1.SetShadow(this.buttonNew, shadow5);
            this.buttonNew.Size = new System.Drawing.Size(179, 41);
            this.visualExtender1.SetStyleSource(this.buttonNew, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Extender);
            this.buttonNew.TabIndex = 10;
            this.buttonNew.Text = "New";
            this.buttonNew.UseVisualStyleBackColor = false;
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            caption3.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption3.Description = "";
            caption3.Size = 100;
            captionControlStyle9.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(167)))), ((int)(((byte)(200)))), ((int)(((byte)(255)))));
            captionControlStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle9.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle3.DefaultStyle = captionControlStyle9;
            captionControlStyle10.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle10.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle3.DisabledStyle = captionControlStyle10;
            captionControlStyle11.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
            captionControlStyle11.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            captionControlStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle11.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle11.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle3.FocusStyle = captionControlStyle11;
            captionControlStyle12.BorderStyle = PureComponents.EntrySet.Extenders.VisualExtender.BorderStyle.Bottom;
            captionControlStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionControlStyle12.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionControlStyle12.UnderlineColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            captionStyle3.HoverStyle = captionControlStyle12;
            caption3.Style = captionStyle3;
            caption3.Text = "Select the wheelsize (Trailer):";
            caption3.Underline = false;
            caption3.UseStateStyles = false;
            caption3.VisibleCaption = true;
            caption3.VisibleShape = true;
            this.visualExtender1.SetCaption(this.comboBoxTrailer, caption3);
            this.comboBoxTrailer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxTrailer.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            hyperlinkStyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            hyperlinkStyle4.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))));
            hyperlink3.Style = hyperlinkStyle4;
            hyperlink3.Visible = false;
            this.visualExtender1.SetHyperlink(this.comboBoxTrailer, hyperlink3);
            this.comboBoxTrailer.ItemHeight = 24;
            this.comboBoxTrailer.Location = new System.Drawing.Point(12, 299);
            this.comboBoxTrailer.MaxDropDownItems = 5;
            this.comboBoxTrailer.Name = "comboBoxTrailer";
            requiredSignStyle4.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            requiredSignStyle4.Position = PureComponents.EntrySet.Extenders.VisualExtender.Position.Left;
            requiredSignStyle4.Shape = PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignShape.Custom;
            requiredSign3.Style = requiredSignStyle4;
            requiredSign3.Visible = false;
            this.visualExtender1.SetRequiredSign(this.comboBoxTrailer, requiredSign3);
            shadow6.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            shadow6.Visible = false;
            this.visualExtender1.SetShadow(this.comboBoxTrailer, shadow6);
            this.comboBoxTrailer.Size = new System.Drawing.Size(577, 32);
            this.visualExtender1.SetStyleSource(this.comboBoxTrailer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.comboBoxTrailer.TabIndex = 11;
            this.comboBoxTrailer.SelectedIndexChanged += new System.EventHandler(this.comboBoxTrailer_SelectedIndexChanged);
            this.textBoxTrailer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            caption4.Alignment = System.Drawing.ContentAlignment.TopLeft;
            caption4.Description = "";
            caption4.Size = 100;
            captionControlStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle4.DefaultStyle = captionControlStyle13;
            captionStyle4.DisabledStyle = captionControlStyle14;
            captionControlStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle4.FocusStyle = captionControlStyle15;
            captionControlStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            captionStyle4.HoverStyle = captionControlStyle16;
            caption4.Style = captionStyle4;
            caption4.Text = "Wheeldiameter (mm.):";
            caption4.Underline = false;
            caption4.UseStateStyles = false;
            caption4.VisibleCaption = true;
            caption4.VisibleShape = true;
            this.visualExtender1.SetCaption(this.textBoxTrailer, caption4);
            this.textBoxTrailer.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            hyperlink4.Style = hyperlinkStyle5;
            hyperlink4.Visible = false;
            this.visualExtender1.SetHyperlink(this.textBoxTrailer, hyperlink4);
            this.textBoxTrailer.Location = new System.Drawing.Point(12, 389);
            this.textBoxTrailer.Name = "textBoxTrailer";
            requiredSign4.Style = requiredSignStyle5;
            requiredSign4.Visible = false;
            this.visualExtender1.SetRequiredSign(this.textBoxTrailer, requiredSign4);
            shadow7.Visible = false;
            this.visualExtender1.SetShadow(this.textBoxTrailer, shadow7);
            this.textBoxTrailer.Size = new System.Drawing.Size(416, 29);
            this.visualExtender1.SetStyleSource(this.textBoxTrailer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            this.textBoxTrailer.TabIndex = 12;
            this.labelSplitter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.visualExtender1.SetStyleSource(this.labelSplitter, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Extender);
            this.labelSplitter.Location = new System.Drawing.Point(2, 241);
            this.labelSplitter.Name = "labelSplitter";
            this.labelSplitter.Size = new System.Drawing.Size(617, 2);
            this.labelSplitter.TabIndex = 13;
            this.labelSplitter.Text = "labelSplitter";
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
            caption5.Description = "";
            captionStyle5.DefaultStyle = captionControlStyle17;
            captionStyle5.DisabledStyle = captionControlStyle18;
            captionStyle5.FocusStyle = captionControlStyle19;
            captionStyle5.HoverStyle = captionControlStyle20;
            caption5.Style = captionStyle5;
            caption5.Text = "Caption";
            caption5.Underline = false;
            caption5.VisibleCaption = false;
            caption5.VisibleShape = false;
            this.visualExtender1.SetCaption(this, caption5);
            this.ClientSize = new System.Drawing.Size(621, 502);
            this.Controls.Add(this.labelSplitter);
            this.Controls.Add(this.comboBoxTrailer);
            this.Controls.Add(this.textBoxTrailer);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.comboBoxTruck);
            this.Controls.Add(this.textBoxTruck);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            hyperlink5.Style = hyperlinkStyle6;
            hyperlink5.Visible = false;
            this.visualExtender1.SetHyperlink(this, hyperlink5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormTireSize";
            requiredSign5.Style = requiredSignStyle6;
            requiredSign5.Visible = false;
            this.visualExtender1.SetRequiredSign(this, requiredSign5);
            shadow8.Visible = false;
            this.visualExtender1.SetShadow(this, shadow8);
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Inherit);
            last_title1.Image = ((System.Drawing.Image)(resources.GetObject("title1.Image")));
            last_titleStyle1.Alignment = System.Drawing.ContentAlignment.TopLeft;
            last_titleStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(179)))), ((int)(((byte)(242)))));
            last_titleStyle1.FadeColor = System.Drawing.Color.FromArgb(((int)(((byte)(26)))), ((int)(((byte)(97)))), ((int)(((byte)(226)))));
            last_titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.Gradient;
            last_titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            last_titleStyle1.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            last_titleStyle1.TitleColor = System.Drawing.Color.White;
            last_titleStyle1.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            last_titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Right;
            last_titleStrip1.BackColor = System.Drawing.Color.Red;
            last_titleStrip1.FadeColor = System.Drawing.Color.White;
            last_titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.Solid;
            last_titleStrip1.Size = 2;
            last_titleStyle1.TitleStrip = last_titleStrip1;
            last_title1.Style = last_titleStyle1;
            last_title1.SubtitleText = "Choose wheelsize or type in the wheeldiameter";
            last_title1.TitleText = "Wheelsize";
            last_title1.VisibleSubtitle = true;
            last_title1.VisibleTitle = true;
            last_title1.VisibleTitleStrip = true;
            this.visualExtender1.SetTitle(this, last_title1);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
