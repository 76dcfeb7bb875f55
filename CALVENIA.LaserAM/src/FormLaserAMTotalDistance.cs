/*
 * A dialog that asks for a front-to-rear scale distance through a vertical slider and a text box
 * that keep each other in step, above a picture of the vehicle. The constructor draws a trailer
 * image for trailer and articulated vehicles and loads any stored distance. Both the slider and
 * text handlers route through IsValid, which parses the text into the shared totalDistance field.
 * The OK handler saves that value either to the two frames or to the vehicle length, then closes
 * the form, after which the caller reads TotalDistance.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.LaserAM
{
    /// <summary>
    /// The class FormLaserAMTotalDistance.  
    /// </summary>
    internal class FormLaserAMTotalDistance : Form
    {
        #region private
        /// <summary>
        /// Kept from the constructor so the OK handler can save through it.
        /// </summary>
        private Controller controller;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Styles the form and its controls. It is created with the components container, so
        /// Dispose releases it.
        /// </summary>
        PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender visualExtender1;
        private TrackBar trackBarFrontToRearScaleDistance;
        /// <summary>
        /// A red strip that sits behind the slider. It is added to Controls last, so it is lowest
        /// in the z-order.
        /// </summary>
        private PictureBox pictureBox2Red;
        private Button buttonOK;
        private PictureBox pictureBoxVehicle;
        private TextBox textBoxFrontToRearScaleDistance;
        #endregion private

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller">controller of all data movement for this form</param>
        public FormLaserAMTotalDistance(Controller controller)
        {
            // Must run first, because the lines below set the image, the slider maximum and the
            // text on controls that only exist after this call.
            InitializeComponent();

            this.controller = controller;

            // Other vehicle types keep the designer image loaded from resources and the slider
            // maximum of 25.
            if (controller.VehicleCriteria.VehicleType == (int)VehicleTypes.Trailer ||
                controller.VehicleCriteria.VehicleType == (int)VehicleTypes.Articulated)
            {
                CALVENIA.HomeBase.cs.AxleCriteria[] A = null;
                CALVENIA.HomeBase.cs.AxleCriteria[] E = null;
                // If two frames share a number, the later one in the enumeration overwrites the
                // earlier array.
                foreach (CALVENIA.HomeBase.cs.FrameCriteria FC in controller.FramesCriteira)
                {
                    // Frame 1 fills A and frame 2 fills E. A frame number that is missing leaves
                    // its array null when passed to BuildTrailer.
                    if (FC.FrameNumber == 1)
                    {
                        A = controller.IDataLayer.AxlesCriteria.FindByFrame(FC.FrameCriteriaId);
                    }
                    if (FC.FrameNumber == 2)
                    {
                        E = controller.IDataLayer.AxlesCriteria.FindByFrame(FC.FrameCriteriaId);
                    }
                }

                // formatData is a field initializer, so it already exists when the constructor
                // body reaches this line.
                Bitmap bitmap = this.formatData.BuildTrailer(controller.FramesCriteira, A, E, controller.CurrentFrameNumber);
                // The picture box stretches the bitmap to its 576 by 321 size.
                this.pictureBoxVehicle.Image = bitmap;

                // This may lower or raise the slider maximum from its designer value of 25, but
                // IsValid still caps the accepted distance at 25.
                if (controller.VehicleCriteria.Length > 0) { trackBarFrontToRearScaleDistance.Maximum = Convert.ToInt32(controller.VehicleCriteria.Length); }
            }

            // A stored distance of 0 or the controller's NoValue means no distance was entered
            // yet, so the field and text box keep their defaults.
            if ((controller.FrontToRearScaleDistance != 0) && (controller.FrontToRearScaleDistance != controller.NoValue))
            {
                // Setting Text below raises TextChanged, which moves the slider. A stored value
                // above the slider maximum puts the slider at its maximum.
                totalDistance = controller.FrontToRearScaleDistance;
                // For example, a stored 18.5 shows as "18.5" and moves the slider to 18. A stored
                // 40 fails IsValid, which turns the box red and leaves the slider where it was.
                textBoxFrontToRearScaleDistance.Text = controller.FrontToRearScaleDistance.ToString();
            }
        }
        #endregion constructor

        #region properties
        /// <summary>
        /// Gets the total distance.
        /// </summary>
        public double TotalDistance
        {
            // This is read after the form closes, and it holds the last value parsed from the text
            // box.
            get { return totalDistance; }
            private set { totalDistance = value; }
        }
        #endregion properties
        
        #region event handling
        /// <summary>
        /// Do something when the track bar value is changed.
        /// </summary>
        /// <param name="sender">object that caused event</param>
        /// <param name="e">event arguments</param>
        private void trackBarAxleToFrontScale_Scroll(object sender, EventArgs e)
        {
            // Only buttonOK_Click sets this red, when the slider is at 0. Moving the slider clears
            // it.
            if (trackBarFrontToRearScaleDistance.BackColor == System.Drawing.Color.PaleVioletRed)
            {
                trackBarFrontToRearScaleDistance.BackColor = System.Drawing.Color.White;
            }

            // Setting Text here raises TextChanged, which reparses the value and sets the slider
            // again to the same whole number.
            textBoxFrontToRearScaleDistance.Text = trackBarFrontToRearScaleDistance.Value.ToString();
        }
        /// <summary>
        /// Do something when the button is clicked.
        /// </summary>
        /// <param name="sender">object that caused event</param>
        /// <param name="e">event arguments</param>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // A slider at 0 blocks saving even when the text box holds a valid value, because the
            // slider only moves when the typed text validates.
            if (trackBarFrontToRearScaleDistance.Value == 0) { trackBarFrontToRearScaleDistance.BackColor = System.Drawing.Color.PaleVioletRed; }
            else
            {
                // IsValid reparses the text box, so the value saved is the typed text, not the
                // whole-number slider position.
                if (IsValid())
                {
                    // This tests controller.Vehicle, while the constructor tests
                    // controller.VehicleCriteria. Only type 2 writes the frames, and every other
                    // type writes the vehicle length.
                    if (controller.Vehicle.VehicleType == (int)VehicleTypes.Trailer)
                    {
                        // FrameId 0 means the frames have not been stored yet, so they are saved
                        // rather than updated. Both frames always get the same scale distance.
                        if (controller.MeasuredFrame.FrameId == 0)
                        {  // frames need to be added
                          controller.MeasuredFrame.ScaleDist = totalDistance;
                          controller.AdjustedFrame.ScaleDist = totalDistance;
                          // The measured frame is saved before the adjusted frame, both with the
                          // scale distance just set.
                          controller.SaveFrame(controller.MeasuredFrame);
                          controller.SaveFrame(controller.AdjustedFrame);
                        }
                        else
                        {
                          controller.MeasuredFrame.ScaleDist = totalDistance;
                          controller.AdjustedFrame.ScaleDist = totalDistance;
                          // The same two frames are updated in the same order as the save path.
                          controller.UpdateFrame(controller.MeasuredFrame);
                          controller.UpdateFrame(controller.AdjustedFrame);
                        }
                    }
                    else
                    { 
                        // The constructor reads this same Length to set the slider maximum for
                        // trailer and articulated vehicles.
                        controller.VehicleCriteria.Length = totalDistance;
                        controller.IDataLayer.VehiclesCriteria.Update(controller.VehicleCriteria);
                    }
                    // The form closes only after a save. When validation fails it stays open with
                    // nothing written.
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Checks if the entered distance is valid.
        /// </summary>
        /// <returns>invalid number results in false</returns>
        private bool IsValid()
        {
            // Both flags start true. Each check below can only clear its own flag.
            bool convert = true;
            bool inRange = true;

            // make sure its a number and make sure its positive.
            if (double.TryParse(textBoxFrontToRearScaleDistance.Text, out this.totalDistance)) { this.totalDistance = Convert.ToDouble(textBoxFrontToRearScaleDistance.Text); }
            else { textBoxFrontToRearScaleDistance.BackColor = System.Drawing.Color.PaleVioletRed; convert = false; }

            // make sure its less than max.

            if (convert)
            {
                // The accepted range is 0 to 25 inclusive, so 25 passes and 25.01 fails.
                if (this.totalDistance > 25) { inRange = false; }
                // A value of 0 passes here, but the OK handler still refuses a slider at 0.
                if (this.totalDistance < 0) { inRange = false; }
            }

            // Both checks must pass. A parse failure marks the text box red, but an out-of-range
            // value such as 30 is rejected with no colour change.
            if (convert && inRange) { return true; }
            else { return false; }
        }

        /// <summary>
        /// Raised when the user types, and also when the constructor or the Scroll handler assigns
        /// Text. Either way the value goes through the same validation.
        /// </summary>
        private void textBoxFrontToRearScaleDistance_TextChanged(object sender, EventArgs e)
        {
            // The red colour is cleared first, so a valid entry ends white and only an invalid one
            // is marked red again below.
            if (textBoxFrontToRearScaleDistance.BackColor == System.Drawing.Color.PaleVioletRed) { textBoxFrontToRearScaleDistance.BackColor = System.Drawing.Color.White; }
            // The text can be fractional, so 12.7 moves the slider to 12. The text stays 12.7 and
            // is what gets saved.
            if (this.IsValid()) { trackBarFrontToRearScaleDistance.Value = System.Math.Min((int)this.totalDistance, trackBarFrontToRearScaleDistance.Maximum); }
            else { textBoxFrontToRearScaleDistance.BackColor = System.Drawing.Color.PaleVioletRed; }
        }
        
        #endregion event handling

        #region methods
        /// <summary>
        /// Dispose seem to clean up memory.
        /// </summary>
        /// <param name="disposing">true if type dispose</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing is true. The base call runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// All button colors are set etc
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLaserAMTotalDistance));
            PureComponents.EntrySet.Extenders.VisualExtender.Background background1 = new PureComponents.EntrySet.Extenders.VisualExtender.Background();
            visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.trackBarFrontToRearScaleDistance = new System.Windows.Forms.TrackBar();
            this.buttonOK = new System.Windows.Forms.Button();
            this.textBoxFrontToRearScaleDistance = new System.Windows.Forms.TextBox();
            this.pictureBoxVehicle = new System.Windows.Forms.PictureBox();
            this.pictureBox2Red = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarFrontToRearScaleDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVehicle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2Red)).BeginInit();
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
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.LinearGradient;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.LinearGradient;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // trackBarFrontToRearScaleDistance
            // 
            this.trackBarFrontToRearScaleDistance.BackColor = System.Drawing.Color.White;
            this.trackBarFrontToRearScaleDistance.Location = new System.Drawing.Point(14, 42);
            this.trackBarFrontToRearScaleDistance.Maximum = 25;
            this.trackBarFrontToRearScaleDistance.Name = "trackBarFrontToRearScaleDistance";
            this.trackBarFrontToRearScaleDistance.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBarFrontToRearScaleDistance.Size = new System.Drawing.Size(45, 362);
            this.visualExtender1.SetStyleSource(this.trackBarFrontToRearScaleDistance, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.trackBarFrontToRearScaleDistance.TabIndex = 93;
            this.trackBarFrontToRearScaleDistance.Scroll += new System.EventHandler(this.trackBarAxleToFrontScale_Scroll);
            // 
            // buttonOK
            // 
            this.buttonOK.BackColor = System.Drawing.Color.OldLace;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOK.Location = new System.Drawing.Point(554, 367);
            this.buttonOK.Name = "buttonOK";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonOK, shadow2);
            this.buttonOK.Size = new System.Drawing.Size(95, 48);
            this.visualExtender1.SetStyleSource(this.buttonOK, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.buttonOK.TabIndex = 53;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = false;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // textBoxFrontToRearScaleDistance
            // 
            this.textBoxFrontToRearScaleDistance.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxFrontToRearScaleDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textBoxFrontToRearScaleDistance.Location = new System.Drawing.Point(73, 362);
            this.textBoxFrontToRearScaleDistance.Name = "textBoxFrontToRearScaleDistance";
            this.textBoxFrontToRearScaleDistance.Size = new System.Drawing.Size(80, 49);
            this.visualExtender1.SetStyleSource(this.textBoxFrontToRearScaleDistance, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.textBoxFrontToRearScaleDistance.TabIndex = 97;
            this.textBoxFrontToRearScaleDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxFrontToRearScaleDistance.TextChanged += new System.EventHandler(this.textBoxFrontToRearScaleDistance_TextChanged);
            // 
            // pictureBoxVehicle
            // 
            this.pictureBoxVehicle.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxVehicle.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxVehicle.Image")));
            this.pictureBoxVehicle.Location = new System.Drawing.Point(73, 35);
            this.pictureBoxVehicle.Name = "pictureBoxVehicle";
            this.pictureBoxVehicle.Size = new System.Drawing.Size(576, 321);
            this.pictureBoxVehicle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxVehicle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.pictureBoxVehicle.TabIndex = 96;
            this.pictureBoxVehicle.TabStop = false;
            // 
            // pictureBox2Red
            // 
            this.pictureBox2Red.BackColor = System.Drawing.Color.Red;
            this.pictureBox2Red.Location = new System.Drawing.Point(9, 35);
            this.pictureBox2Red.Name = "pictureBox2Red";
            this.pictureBox2Red.Size = new System.Drawing.Size(53, 375);
            this.visualExtender1.SetStyleSource(this.pictureBox2Red, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.pictureBox2Red.TabIndex = 95;
            this.pictureBox2Red.TabStop = false;
            // 
            // FormLaserAMTotalDistance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            background1.Visible = true;
            this.visualExtender1.SetBackground(this, background1);
            this.ClientSize = new System.Drawing.Size(677, 431);
            this.Controls.Add(this.textBoxFrontToRearScaleDistance);
            this.Controls.Add(this.pictureBoxVehicle);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.trackBarFrontToRearScaleDistance);
            this.Controls.Add(this.pictureBox2Red);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLaserAMTotalDistance";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarFrontToRearScaleDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVehicle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2Red)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion methods

        #region data
        /// <summary>
        /// Used only by the constructor to draw the trailer bitmap.
        /// </summary>
        private FormatData formatData = new FormatData();
        /// <summary>
        /// This is the value seen when no distance was loaded or entered.
        /// </summary>
        private double totalDistance = -100000;
        #endregion data
    }
}
