/*
 * Runs a step-by-step twinsteer measurement screen as a WinForms user control. The moveIndex field
 * picks one of five steps (0–4), and MoveStep redraws the panels for that step. The constructor
 * works out two zero-scale targets from stored wheel toe and rear-scale data. Steps 1 and 3 take a
 * scale reading, typed into the NumericUpDown or picked on an enlarged scale, and ValueChanged
 * stores it in rightToZero or leftToZero depending on moveIndex. Step 4 hands both readings to
 * Calculations, shows play and position, and sets finishedMeasure so that Save can write them to
 * the measured or adjusted axle and wheels. The Next and Previous buttons and the INavigation
 * methods move through the steps the same way, and Next first validates the entry.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.cs;
using CALVENIA.Math;
using CALVENIA.LaserAM.Resources;
using PureComponents.EntrySet.Extenders.VisualExtender;

namespace CALVENIA.LaserAM
{
    /// <summary>
    /// LaserAMTwinsteer
    /// </summary>
    /// <remarks>
    ///  This class handles the twinsteer measure screen.
    ///	 The screen is divided into step panels which are displayed
    ///	 sequential on the screen.
    /// </remarks>
    public class LaserAMTwinsteer : UserControl, INavigation
    {
        /// <summary>
        /// Zero-scale target for the first step, computed once in the constructor from the steering
        /// axle's wheel on the driver's side.
        /// </summary>
        private int wheelOneZeroScaleValue;
        /// <summary>
        /// Zero-scale target from the controller's current left or right wheel, computed in the
        /// constructor. It is used only as the first argument of the step-4 calculation.
        /// </summary>
        private int wheelTwoZeroScaleValue;
        /// <summary>
        /// Reading entered in step 1. It starts as controller.NoValue, and step 1 treats NoValue as
        /// "not yet entered".
        /// </summary>
        private int rightToZero; //measured
        /// <summary>
        /// Reading entered in step 3, with the same NoValue convention as rightToZero. Save writes
        /// it to Toe_LTZ.
        /// </summary>
        private int leftToZero; //calculated
        /// <summary>
        /// Current step index. Next and Previous change it by one and pass it to MoveStep, so it
        /// can drop to -1 when going back from step 0.
        /// </summary>
        private int moveIndex;
        /// <summary>
        /// Scale value at which pictureBoxSmallScale_Paint draws its red dot. Passing -100 to the
        /// scale-position calculation is how steps 1 and 3 mark "no reading yet".
        /// </summary>
        private int targetScaleValue;
        private FormatData formatData;
        private Calculations calc;
        private Controller controller;
        private double frontDistance;
        private double backDistance;
        private double firstAxleFrontDistance;
        private double firstAxleBackDistance;
        /// <summary>
        /// Both results are filled by the step-4 calculation through out parameters, shown as text,
        /// and written by Save.
        /// </summary>
        private double playMilimeterPerMeter;
        private double positionMilimeterPerMeter;
        /// <summary>
        /// Set only when step 4 is reached. It gates Save, so nothing is written before a full pass
        /// through the steps.
        /// </summary>
        private bool finishedMeasure;

        /// <summary>
        /// Controls whether DrawLaser adds the second beam to the front scales. Step 0 sets it to
        /// false and nothing here sets it back.
        /// </summary>
        private bool twoBeams = true;
        /// <summary>
        /// Full size of the scale image. EnlargeScale grows the large scale box until it reaches
        /// this width.
        /// </summary>
        private Size scaleSize = Properties.Resources.Scale_RR_LF.Size;
        /// <summary>
        /// True between MouseDown and MouseUp on the large scale, so that MouseMove updates the
        /// value only while dragging.
        /// </summary>
        private bool mouseDown;
        /// <summary>
        /// Pixel x of the dot on the large scale. The paint handler draws the dot 6 px to the left
        /// of this value.
        /// </summary>
        private int largeScaleRedDotLocation;
        /// <summary>
        /// Both flags back the INavigation CanGoNext and CanGoPrevious properties. The Show and
        /// Hide helpers set them; they do not change the buttons' Visible state.
        /// </summary>
        private bool canGoNext;
        private bool canGoPrevious;

        private IContainer components;
        private Button buttonNext;
        private ErrorProvider errorProvider1;
        private Button buttonPrevious;
        private ToolTip toolTipButtonNext = new ToolTip();
        private ToolTip toolTipButtonPrevious = new ToolTip();
        private VisualExtender visualExtender1;
        private Panel panelInstructionSteps;
        private Panel panelInputAndTargets;
        private Label labelSteeringToZeroValue;
        private Label labelFrontResult;
        private NumericUpDown numericUpDownCurrentValue;
        private Label labelScale2;
        private Label labelRearResult;
        private Label labelCalculatedZeroValue;
        private Panel panelVehicle;
        private Label labelFrontScale;
        private PictureBox pictureBoxVehicle;
        private PictureBox pictureBoxLaser;
        private Label labelRearScale;
        private PictureBox pictureBoxFrontScales;
        private PictureBox pictureBoxRearScales;
        private PictureBox pictureBoxSmallScale;
        private Panel panelInput;
        private PictureBox pictureBoxSteeringToZero;
        private PictureBox pictureBoxSteeringDirection;
        private PictureBox pictureBoxLargeScale;
        private Panel panelResult;
        private PictureBox pictureBoxTwinsteerIkon;
        private Label labelInfo;
        private Label labelTwinsteerPlay;
        private Label labelTwinsteer;
        private PictureBox pictureBoxMini2;
        private PictureBox pictureBoxMini1;
        private PictureBox pictureBoxMainAxle;

        public LaserAMTwinsteer(Controller controller)
        {
            // InitializeComponent must run first, because every control used below is created
            // there.
            this.InitializeComponent();
            this.canGoNext = true;
            this.formatData = new FormatData();
            this.calc = new Calculations();

            this.controller = controller;

            this.panelResult.Visible = false;
            this.panelResult.Enabled = false;
            this.panelInstructionSteps.Visible = true;
            this.panelInstructionSteps.Enabled = true;

            // The vehicle box is sized to its image before SetRearScalePositions runs, because
            // that method places the rear scales from the vehicle height.
            this.pictureBoxVehicle.Image = controller.VehicleImage;
            this.pictureBoxVehicle.Size = new Size(controller.VehicleImage.Width,
                                                 controller.VehicleImage.Height);

            // Focus on the measure textbox
            this.numericUpDownCurrentValue.Focus();

            // Kill the Mouse Events for the Small Scale Dot.
            this.pictureBoxSmallScale.Enabled = false;
            // The large scale's Paint handler is attached here rather than in the designer code.
            // Without it, the red dot on the enlarged scale is never drawn.
            this.pictureBoxLargeScale.Paint += new PaintEventHandler(this.pictureBoxLargeScale_Paint);

            // Both readings start empty, so steps 1 and 3 clear the input box and Next is blocked
            // until a value is entered.
            this.rightToZero = this.controller.NoValue;
            this.leftToZero = this.controller.NoValue;

            this.SetRearScalePositions();

            // The two branches differ only in the wheel side (true or false passed to
            // FindWheelByAxleAndSide), in which controller wheels they read, and in the
            // right-hand-drive layout and scale images.
            if (this.controller.VehicleCriteria.RightHandDrive) {

                CALVENIA.HomeBase.cs.Wheel existingMeasuredFrontRightWheel = null;
                CALVENIA.HomeBase.cs.Wheel existingAdjustedFrontRightWheel = null;

                this.PositionRightHandDrive();
                this.pictureBoxSmallScale.Image = Properties.Resources.Scale_RR_LF;
                this.pictureBoxLargeScale.Image = Properties.Resources.Scale_RR_LF;

                // The loop does not stop at the first match, so the last steering axle in the list
                // wins. At least one steering axle must exist, or the Toe access below fails on a
                // null wheel.
                foreach (CALVENIA.HomeBase.cs.Axle axle in controller.MeasuredAxles)
                {
                    if (axle.AxleType == (int) AxleTypes.SteeringAxle)
                    {
                        existingMeasuredFrontRightWheel =
                            controller.IDataLayer.Wheels.FindWheelByAxleAndSide(axle.AxleId, true);
                    }
                }

                foreach (CALVENIA.HomeBase.cs.Axle axle in controller.AdjustedAxles)
                {
                    if (axle.AxleType == (int) AxleTypes.SteeringAxle)
                    {
                        existingAdjustedFrontRightWheel =
                            controller.IDataLayer.Wheels.FindWheelByAxleAndSide(axle.AxleId, true);
                    }
                }

                // The adjusted wheel is used when its toe holds a value; otherwise the measured
                // wheel is used. The distance passed is from the first axle to the rear scale,
                // e.g. 8.0 − 1.2 = 6.8. Convert.ToInt32 rounds to the nearest integer, with halves
                // going to the even number: 12.5 gives 12 and 13.5 gives 14.
                if (existingAdjustedFrontRightWheel.Toe == this.controller.NoValue)
                {
                    this.wheelOneZeroScaleValue = Convert.ToInt32(this.calc.RearWheelToeTargetAdjustmentValue
                        (this.controller.FrontToRearScaleDistance - this.controller.FirstAxleToScaleDistance,
                         existingMeasuredFrontRightWheel.RearScale, 0,
                         existingMeasuredFrontRightWheel.Toe));
                }
                else
                {
                    this.wheelOneZeroScaleValue = Convert.ToInt32(this.calc.RearWheelToeTargetAdjustmentValue
                        (this.controller.FrontToRearScaleDistance - this.controller.FirstAxleToScaleDistance,
                         existingAdjustedFrontRightWheel.RearScale, 0,
                         existingAdjustedFrontRightWheel.Toe));
                }

                // The second target uses the distance from the second axle to the rear scale. It
                // reads the controller's current right wheel, preferring the adjusted one when its
                // toe is set.
                if (this.controller.AdjustedRightWheel.Toe == this.controller.NoValue)
                {
                    this.wheelTwoZeroScaleValue = Convert.ToInt32(this.calc.RearWheelToeTargetAdjustmentValue
                        (this.controller.FrontToRearScaleDistance - this.controller.SecondAxleToScaleDistance,
                         this.controller.MeasuredRightWheel.RearScale, 0, this.controller.MeasuredRightWheel.Toe));
                }
                else
                {
                    this.wheelTwoZeroScaleValue = Convert.ToInt32(this.calc.RearWheelToeTargetAdjustmentValue
                        (this.controller.FrontToRearScaleDistance - this.controller.SecondAxleToScaleDistance,
                         this.controller.AdjustedRightWheel.RearScale, 0, this.controller.AdjustedRightWheel.Toe));
                }
            }
            else
            {
                CALVENIA.HomeBase.cs.Wheel existingMeasuredFrontLeftWheel = null;
                CALVENIA.HomeBase.cs.Wheel existingAdjustedFrontLeftWheel = null;

                foreach (CALVENIA.HomeBase.cs.Axle axle in controller.MeasuredAxles)
                {
                    if (axle.AxleType == (int)AxleTypes.SteeringAxle)
                    {
                        existingMeasuredFrontLeftWheel =
                            controller.IDataLayer.Wheels.FindWheelByAxleAndSide(axle.AxleId, false);
                    }
                }

                foreach (CALVENIA.HomeBase.cs.Axle axle in controller.AdjustedAxles)
                {
                    if (axle.AxleType == (int)AxleTypes.SteeringAxle)
                    {
                        existingAdjustedFrontLeftWheel =
                            controller.IDataLayer.Wheels.FindWheelByAxleAndSide(axle.AxleId, false);
                    }
                }

                // Same rule as the right-hand branch: the adjusted steering-axle wheel wins when
                // its toe is set, and the measured wheel is used otherwise.
                if (existingAdjustedFrontLeftWheel.Toe == this.controller.NoValue)
                {
                    this.wheelOneZeroScaleValue = Convert.ToInt32(this.calc.RearWheelToeTargetAdjustmentValue
                        (this.controller.FrontToRearScaleDistance - this.controller.FirstAxleToScaleDistance,
                            existingMeasuredFrontLeftWheel.RearScale, 0, existingMeasuredFrontLeftWheel.Toe));
                }
                else
                {
                    this.wheelOneZeroScaleValue = Convert.ToInt32(this.calc.RearWheelToeTargetAdjustmentValue
                        (this.controller.FrontToRearScaleDistance - this.controller.FirstAxleToScaleDistance,
                            existingAdjustedFrontLeftWheel.RearScale, 0, existingAdjustedFrontLeftWheel.Toe));
                }

                // Second target for left-hand drive, read from the controller's current left
                // wheel, with the adjusted wheel preferred when its toe is set.
                if (this.controller.AdjustedLeftWheel.Toe == this.controller.NoValue)
                {
                    this.wheelTwoZeroScaleValue = Convert.ToInt32(this.calc.RearWheelToeTargetAdjustmentValue
                        (this.controller.FrontToRearScaleDistance - this.controller.SecondAxleToScaleDistance,
                         this.controller.MeasuredLeftWheel.RearScale, 0, this.controller.MeasuredLeftWheel.Toe));
                }
                else
                {
                    this.wheelTwoZeroScaleValue = Convert.ToInt32(this.calc.RearWheelToeTargetAdjustmentValue
                        (this.controller.FrontToRearScaleDistance - this.controller.SecondAxleToScaleDistance,
                         this.controller.AdjustedLeftWheel.RearScale, 0, this.controller.AdjustedLeftWheel.Toe));
                }

            }

            // The laser picture and the A/B scale labels are placed per side. With right-hand
            // drive the labels sit just right of their scale pictures; otherwise both use the rear
            // label's designer x.
            if (this.controller.VehicleCriteria.RightHandDrive)
            {
                this.pictureBoxLaser.Image = Properties.Resources.hjulhallare_laser_topview_right_rear;
                this.labelFrontScale.Location = new Point(this.pictureBoxFrontScales.Location.X + this.pictureBoxFrontScales.Width,
                                                          this.labelFrontScale.Location.Y);
                this.labelRearScale.Location = new Point(this.pictureBoxRearScales.Location.X + this.pictureBoxRearScales.Width, 
                                                          this.pictureBoxRearScales.Location.Y);

                // Starts the laser at the first axle position. MoveStep(0) below moves it to the
                // same place again.
                this.MoveLaser(1);
            }

            else
            {
                this.pictureBoxLaser.Image = Properties.Resources.hjulhallare_laser_topview_left_rear;
                this.labelFrontScale.Location = new Point(this.labelRearScale.Location.X, this.pictureBoxFrontScales.Location.Y);
                this.labelRearScale.Location = new Point(this.labelRearScale.Location.X, this.pictureBoxRearScales.Location.Y);

                this.MoveLaser(1);
            }

            // Shows the first step. The line after it hides the steering-to-zero picture that step
            // 0 has just made visible, so the opening screen starts without it.
            this.MoveStep(0);
            this.pictureBoxSteeringToZero.Visible = false;
            this.toolTipButtonNext.SetToolTip(this.buttonNext, Strings.Next);
            this.toolTipButtonPrevious.SetToolTip(this.buttonPrevious, Strings.Previous);
            // MeasuringInProgress stays true on the controller until Save completes for a finished
            // measurement.
            this.finishedMeasure = false;
            this.controller.MeasuringInProgress = true;
        }

        /// <summary>
        /// Switches the labels from the A1/B1 naming to A2/B2 and moves the input panel, the scales
        /// and the vehicle panel to fixed right-hand-drive positions.
        /// </summary>
        private void PositionRightHandDrive()
        {
            this.labelFrontResult.Text = "A2 =";
            this.labelRearResult.Text = "B2";
            this.labelScale2.Text = "B2 =";
            this.labelFrontScale.Text = "A2";
            this.labelRearScale.Text = "B2";
            this.panelInputAndTargets.Location = new Point(327,358);
            this.pictureBoxLargeScale.Location = new Point(350, 246);
            this.pictureBoxSmallScale.Location = new Point(350, 246);
            this.panelInput.Location = new Point(449,4);
            this.panelVehicle.Location = new Point(35,1);
        }

        /// <summary>
        /// Paint a red dot on the small scale.
        /// </summary>
        private void pictureBoxSmallScale_Paint(object sender, PaintEventArgs e)
        {
            // The dot's x comes from the side-specific scale calculation for targetScaleValue. Its
            // y (45) and its 10×10 size are fixed.
            Graphics graphics = e.Graphics;
            if (this.controller.VehicleCriteria.RightHandDrive)
            {

                Rectangle rec = new Rectangle(this.calc.CalculatePositionOnRightScale(this.targetScaleValue), 45, 10, 10);
                graphics.FillEllipse(Brushes.Red, rec);
            }
            else
            {
                Rectangle rec = new Rectangle(this.calc.CalculatePositionOnLeftScale(this.targetScaleValue), 45, 10, 10);
                graphics.FillEllipse(Brushes.Red, rec);
            }
        }

        #region Methods:Private

        /// <summary>
        /// Sets the Rear Scale Pictures Appropriate to the height of the Test Vehicle.
        /// </summary>
        private void SetRearScalePositions()
        {
            // Puts the rear scales directly under the vehicle picture. With the designer's
            // 393-px-high vehicle and 26-px-high scales this gives y = 393 + 26 = 419, which
            // matches the designer location.
            this.pictureBoxRearScales.Location = new Point(this.pictureBoxRearScales.Location.X,
                                                            this.pictureBoxVehicle.Height + this.pictureBoxRearScales.Height + 0);
        }

        #endregion

        #region Properties:Public

        public bool FinishedMeasure
        {
            get { return this.finishedMeasure; }
            private set { this.finishedMeasure = value; }
        }

        #endregion

        private void binder_buttonClicked(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Move the Wizard Page contents
        /// </summary>
        /// <param name="step"></param>
        private void MoveStep(int step)
        {
            // Each case sets the visibility of every control it depends on, because the user can
            // reach a step from either neighbour. Index -1 only clears canGoPrevious, and indexes
            // outside -1..4 change nothing.
            switch (step) {
                case -1:
                    this.HidePreviousButton();
                    break;
                case 0: // front wheel zero position
                    this.ShowNextButton();

                    // From here on DrawLaser draws only the beam to the rear scales.
                    this.twoBeams = false;
                    this.pictureBoxSteeringToZero.Visible = true;
                    this.pictureBoxSteeringDirection.Visible = true;
                    this.labelScale2.Visible = true;
                    this.labelSteeringToZeroValue.Visible = true;
                    this.labelCalculatedZeroValue.Visible = false;
                    this.labelFrontResult.Visible = false;
                    this.labelRearResult.Visible = false;

                    // Shows the first zero target both as a big number and as a red dot on the
                    // small scale. Refresh forces the dot to be repainted at once.
                    this.targetScaleValue = this.wheelOneZeroScaleValue;
                    this.labelSteeringToZeroValue.Text = this.wheelOneZeroScaleValue.ToString();
                    this.pictureBoxSmallScale.Refresh();

                    this.numericUpDownCurrentValue.Visible = false;
                    this.MoveLaser(1);
                    this.pictureBoxSteeringDirection.Image = Properties.Resources.ratt_180_vh_1;
                    this.pictureBoxSteeringToZero.Image = Properties.Resources.ratt_180_vh_2;

                    break;
                case 1:  // front wheel toed
                    this.pictureBoxSteeringToZero.Visible = false;
                    this.pictureBoxSteeringDirection.Visible = false;
                    this.labelFrontResult.Visible = false;
                    this.labelRearResult.Visible = false;
                    this.labelScale2.Visible = true;

                    this.ShowPreviousButton();
                    this.labelCalculatedZeroValue.Visible = false;
                    this.labelSteeringToZeroValue.Visible = false;
                    this.pictureBoxSmallScale.Enabled = false;

                    // When the user comes back to this step, the earlier reading is restored.
                    // Setting Value fires ValueChanged, which stores the same number again. With
                    // no reading, the inner text box (Controls[1]) is cleared so that
                    // ValidateInput blocks Next, and -100 is used for the dot positions.
                    if (this.rightToZero != this.controller.NoValue)
                    {
                        this.numericUpDownCurrentValue.Value = this.rightToZero;
                        this.targetScaleValue = this.rightToZero;
                    }
                    else
                    {
                        this.numericUpDownCurrentValue.Controls[1].Text = "";
                        this.largeScaleRedDotLocation = -100;
                        this.targetScaleValue = -100;
                    }

                    this.numericUpDownCurrentValue.Visible = true;
                    this.pictureBoxSmallScale.Refresh();
                    this.numericUpDownCurrentValue.Controls[1].Focus();
                    // For the toe reading, the laser picture moves to the controller's current
                    // axle instead of the first axle.
                    this.MoveLaser(this.controller.CurrentAxleNumber);
                    break;
                case 2: // second wheel zero position
                    this.pictureBoxSmallScale.Enabled = false;
                    // Resetting the box to 0 fires ValueChanged, but moveIndex is 2 here, so
                    // neither stored reading is changed.
                    this.numericUpDownCurrentValue.Value = 0;
                    this.targetScaleValue = this.wheelOneZeroScaleValue;
                    this.pictureBoxSmallScale.Refresh();
                    this.numericUpDownCurrentValue.Visible = false;
                    this.MoveLaser(1);
                    this.pictureBoxSteeringDirection.Image = Properties.Resources.ratt_180_hv_1;
                    this.pictureBoxSteeringToZero.Image = Properties.Resources.ratt_180_hv_2;
                    this.labelRearResult.Visible = false;
                    this.labelSteeringToZeroValue.Visible = true;
                    this.labelScale2.Visible = true;
                    this.pictureBoxSteeringDirection.Visible = true;
                    this.pictureBoxSteeringToZero.Visible = true;

                    break;
                // Step 3 also restores the result and instruction panels, because it is the step
                // Previous returns to from the results.
                case 3: // second wheel toed
                    this.pictureBoxSteeringDirection.Visible = false;
                    this.pictureBoxSteeringToZero.Visible = false;
                    this.numericUpDownCurrentValue.Visible = true;
                    this.panelResult.Visible = false;
                    this.panelResult.Enabled = false;
                    this.panelInstructionSteps.Visible = true;
                    this.panelInstructionSteps.Enabled = true;
                    this.labelRearResult.Visible = false;
                    this.labelSteeringToZeroValue.Visible = false;
                    this.labelScale2.Visible = true;
                    this.pictureBoxSmallScale.Enabled = false;

                    // Same restore-or-clear rule as step 1, applied to leftToZero.
                    if (this.leftToZero != this.controller.NoValue)
                    {
                        this.numericUpDownCurrentValue.Value = this.leftToZero;
                        this.targetScaleValue = this.leftToZero;
                        this.largeScaleRedDotLocation = this.leftToZero;
                    }
                    else
                    {
                        this.numericUpDownCurrentValue.Controls[1].Text = "";
                        this.targetScaleValue = -100;
                        this.largeScaleRedDotLocation = this.leftToZero;
                    }

                    this.pictureBoxSmallScale.Refresh();
                    this.MoveLaser(controller.CurrentAxleNumber);

                    // Clearing the flag when going back from the results keeps Save from writing
                    // until step 4 is reached again.
                    this.finishedMeasure = false;
                    this.ShowNextButton();
                    this.numericUpDownCurrentValue.Controls[1].Focus();
                    break;
                case 4: //result
                    this.pictureBoxSmallScale.Enabled = false;
                    this.panelInstructionSteps.Visible = false;
                    this.panelInstructionSteps.Enabled = false;
                    this.labelInfo.Text = "Results";
                    this.numericUpDownCurrentValue.Visible = false;
                    this.panelResult.Visible = true;
                    this.panelResult.Enabled = true;
                    this.ShowPreviousButton();
                    this.HideNextButton();
                    // SetDistanceValues runs before the calculation. The calculation reads a back
                    // distance from CurrentRightWheel and takes the RHD flag to handle the side.
                    this.SetDistanceValues();
                    this.finishedMeasure = true;

                    // Computes play and position from the second zero target and the two readings,
                    // writing both results into fields through out parameters.
                    this.calc.CalculateTwinsteerPositionAndPlay
                        (this.wheelTwoZeroScaleValue,
                         this.rightToZero,
                         this.leftToZero,
                         out this.playMilimeterPerMeter,
                         out this.positionMilimeterPerMeter,
                         this.controller.CurrentRightWheel.BackDistance,
                         this.controller.VehicleCriteria.RightHandDrive);
                    // Both results are formatted as millimetre-per-metre text using the
                    // controller's wheel diameter.
                    this.labelTwinsteerPlay.Text = this.formatData.FormatAngleText(this.playMilimeterPerMeter, false, AngleUnit.MilimeterPerMeter,
                                                                                    this.controller.WheelDiameter);

                    this.labelTwinsteer.Text = this.formatData.FormatAngleText(this.positionMilimeterPerMeter, false,
                                                                            AngleUnit.MilimeterPerMeter, this.controller.WheelDiameter);

                    this.LoadAxleImg();
                    // Each time step 4 runs it adds another Paint subscription to the axle
                    // picture, on top of the one wired in the designer code.
                    this.pictureBoxMainAxle.Paint += new PaintEventHandler(this.pictureBoxMainAxle_Paint);
                    break;
            }
        }

        /// <summary>
        /// Paint the Axle and Test Vehicle Lines.
        /// </summary>
        private void pictureBoxMainAxle_Paint(object sender, PaintEventArgs e)
        {
            this.DrawLines(e.Graphics);
        }

        /// <summary>
        /// Draw the Axle and Vehicle Lines.
        /// </summary>
        private void DrawLines(Graphics g)
        {
            int x1 = 0;
            int x2 = 0;
            int x3 = 0;
            int x4 = 0;
            // The position is clamped to −8..8 before it is turned into image coordinates, so a
            // result of 12.3 is drawn as 8 and one of −9 as −8.
            double tempPos = this.positionMilimeterPerMeter;

            if (tempPos < -8)
            {
                tempPos = -8;
            }
            if (tempPos > 8)
            {
                tempPos = 8;
            }

            // Both coordinates are computed, but each side draws with only one of them: x3 for
            // left-hand drive and x4 for right-hand drive.
            x3 = this.calc.LeftToeImageCoordinate(tempPos);
            x4 = this.calc.RightToeImageCoordinate(tempPos);

            Pen vehiclePen = new Pen(Color.Red, 3);
            // Only the OtherSteeringAxle and UndrivenAxle types draw a line. Each line runs from a
            // fixed bottom point (y 130) to the top (y 6); other axle types draw nothing.
            switch ((AxleTypes) this.controller.CurrentAxle.AxleType)
            {
                case AxleTypes.OtherSteeringAxle:
                    x1 = 6;
                    x2 = 36;
                    if(!this.controller.VehicleCriteria.RightHandDrive)
                    {
                        // For left-hand drive the line starts at x2 and its top end is offset by
                        // x2, e.g. x3 = 20 with x2 = 36 ends at x 56.
                        g.DrawLine(vehiclePen, x2, 130, x3 + x2, x1);
                    }
                    if(this.controller.VehicleCriteria.RightHandDrive)
                    {
                        g.DrawLine(vehiclePen, 230, 130, x4, x1);
                    }
                    break;
                case AxleTypes.UndrivenAxle:
                    x1 = 6;
                    x2 = 35;
                    if(!this.controller.VehicleCriteria.RightHandDrive)
                    {
                        g.DrawLine(vehiclePen, x2, 130, x3 + x2, x1);
                    }
                    if (this.controller.VehicleCriteria.RightHandDrive)
                    {
                        g.DrawLine(vehiclePen, 230, 130, x4, x1);
                    }
                    break;
            }

        }

        private void ShowPreviousButton()
        {
            // The flag is set only while the button itself is invisible. The designer creates both
            // buttons invisible, and nothing here shows them.
            if (!this.buttonPrevious.Visible)
                this.canGoPrevious = true;
        }

        private void HidePreviousButton()
        {
            this.canGoPrevious = false;
        }

        private void ShowNextButton()
        {
            if (!this.buttonNext.Visible)
                this.canGoNext = true;
        }

        private void HideNextButton()
        {
            this.canGoNext = false;
        }

        /// <summary>
        /// Move the laser picture to the first or second axle. 
        /// </summary>
        /// <param name="multiplier">
        /// 1 = first axle.
        /// 2 = second axle.
        /// 3 = third axle.
        /// </param>
        private void MoveLaser(int multiplier)
        {
            // The laser position comes from Calculations, given the axle multiplier, the vehicle
            // picture's x and width, the laser width, the side, and the y just below the front
            // scales. With the designer values that y is −1 + 26 = 25.
            this.pictureBoxLaser.Location = this.calc.LocationOfLaser(multiplier, this.pictureBoxVehicle.Location.X,
                                                                      this.pictureBoxVehicle.Width, 
                                                                      this.pictureBoxLaser.Width,
                                                                      this.controller.VehicleCriteria.RightHandDrive,
                                                                      this.pictureBoxFrontScales.Location.Y +this.pictureBoxFrontScales.Height,
                                                                      76,
                                                                      10);
        }

        /// <summary>
        /// Set the z distance from second axle.
        /// </summary>
        private void SetDistanceValues()
        {
            // Distances for the axle being measured: front is the second axle's distance to the
            // scale, back is the rest of the front-to-rear distance, e.g. 8.0 − 3.5 = 4.5. They
            // are written to all four controller wheels.
            this.frontDistance = this.controller.SecondAxleToScaleDistance;
            this.backDistance = this.controller.FrontToRearScaleDistance - this.controller.SecondAxleToScaleDistance;

            this.controller.MeasuredLeftWheel.FrontDistance = this.frontDistance;
            this.controller.MeasuredLeftWheel.BackDistance = this.backDistance;

            this.controller.MeasuredRightWheel.FrontDistance = this.frontDistance;
            this.controller.MeasuredRightWheel.BackDistance = this.backDistance;

            this.controller.AdjustedLeftWheel.FrontDistance = this.frontDistance;
            this.controller.AdjustedLeftWheel.BackDistance = this.backDistance;

            this.controller.AdjustedRightWheel.FrontDistance = this.frontDistance;
            this.controller.AdjustedRightWheel.BackDistance = this.backDistance;

            #region set axle distance values

            // set axle distance values
            this.firstAxleFrontDistance = this.controller.FirstAxleToScaleDistance;
            // The same split for the first axle: e.g. 8.0 − 1.2 = 6.8 for the back distance.
            this.firstAxleBackDistance = this.controller.FrontToRearScaleDistance - this.controller.FirstAxleToScaleDistance;

            #endregion
        }


        /// <summary>   
        /// Select the correct picture based on axletype.
        /// </summary>
        private void LoadAxleImg()
        {
            // Chooses the result picture by axle type. Any other type leaves whatever image was
            // there before.
            if (this.controller.CurrentAxle.AxleType == (int) AxleTypes.OtherSteeringAxle)
            {
                this.pictureBoxMainAxle.Image = Properties.Resources.Other_steering;
            }
            if (this.controller.CurrentAxle.AxleType == (int) AxleTypes.UndrivenAxle)
            {
                this.pictureBoxMainAxle.Image = Properties.Resources.jNSA_Axle_Only_TAG;
            }
        }

        /// <summary>
        /// Validate user input
        /// </summary>
        /// <param name="step"></param>
        /// <returns></returns>
        private bool ValidateInput(int step)
        {
            // Only steps 1 and 3 can fail: Next is refused while the input box's text part is
            // empty. The check reads moveIndex rather than the step argument.
            bool inputValid = true;
            bool rangeValid = true;

            // Front wheel toed.
            if(this.moveIndex == 1)
            {
                // An empty text box means no reading was entered. The error icon is placed to the
                // right of the box, 3 px away.
                if (string.IsNullOrEmpty(this.numericUpDownCurrentValue.Controls[1].Text))
                {
                    inputValid = false;
                    this.errorProvider1.SetError(this.numericUpDownCurrentValue, Strings.NotValidNumber);
                    this.errorProvider1.SetIconAlignment(this.numericUpDownCurrentValue, ErrorIconAlignment.MiddleRight);
                    this.errorProvider1.SetIconPadding(this.numericUpDownCurrentValue, 3);
                }
            }
            
            // Second wheel toed.
            if(this.moveIndex == 3)
            {
                if (string.IsNullOrEmpty(this.numericUpDownCurrentValue.Controls[1].Text))
                {
                    inputValid = false;
                    this.errorProvider1.SetError(this.numericUpDownCurrentValue, Strings.NotValidNumber);
                    this.errorProvider1.SetIconAlignment(this.numericUpDownCurrentValue, ErrorIconAlignment.MiddleRight);
                    this.errorProvider1.SetIconPadding(this.numericUpDownCurrentValue, 3);
                }
            }

                // The result is true only when no entry error was set above.
                if (inputValid && rangeValid)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            
        }
        
        /// <summary>
        /// Validate the range.
        /// </summary>
        /// <returns></returns>
        private bool CheckRange()
        {
            return true;
        }


        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            // No validation is needed going back. Errors are cleared after the move so that a
            // stale icon does not stay on the previous step.
            this.moveIndex--;
            this.MoveStep(this.moveIndex);
            this.errorProvider1.Clear();
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            // The step index advances only when the current entry is valid. Otherwise the error
            // icon set by ValidateInput stays visible.
            if(ValidateInput(this.moveIndex))
            {
                this.moveIndex++;
                this.MoveStep(this.moveIndex);
                this.errorProvider1.Clear();
            }
        }

        private void buttonSaveAndExit_Click(object sender, EventArgs e)
        {
            this.Save();
        }

        /// <summary>
        /// Save the measured twinsteer play and position of the axles 
        /// that are less than the threshold.
        /// </summary>
        public void Save()
        {
            // Does nothing until step 4 has set finishedMeasure. SaveAgainstMeasure chooses
            // between the measured and the adjusted axle and wheels. Both wheels get the same two
            // readings in Toe_RTZ and Toe_LTZ.
            if(this.finishedMeasure)
            {
                if(this.controller.SaveAgainstMeasure)
                {
                    this.controller.MeasuredAxle.TwinsteerPlay = this.playMilimeterPerMeter;
                    this.controller.MeasuredAxle.TwinSteer = this.positionMilimeterPerMeter;

                    this.controller.MeasuredRightWheel.Toe_RTZ = this.rightToZero;
                    this.controller.MeasuredRightWheel.Toe_LTZ = this.leftToZero;

                    this.controller.MeasuredLeftWheel.Toe_RTZ = this.rightToZero;
                    this.controller.MeasuredLeftWheel.Toe_LTZ = this.leftToZero;

                    // The measured-side update calls take the objects as arguments, while the
                    // adjusted-side calls below take none.
                    this.controller.UpdateMeasuredAxle(this.controller.MeasuredAxle);
                    this.controller.UpdateMeasuredRightWheel(this.controller.MeasuredRightWheel);
                    this.controller.UpdateMeasuredLeftWheel(this.controller.MeasuredLeftWheel);

                }
                else
                {
                    this.controller.AdjustedAxle.TwinsteerPlay = this.playMilimeterPerMeter;
                    this.controller.AdjustedAxle.TwinSteer = this.positionMilimeterPerMeter;

                    this.controller.AdjustedRightWheel.Toe_RTZ = this.rightToZero;
                    this.controller.AdjustedRightWheel.Toe_LTZ = this.leftToZero;

                    this.controller.AdjustedLeftWheel.Toe_RTZ = this.rightToZero;
                    this.controller.AdjustedLeftWheel.Toe_LTZ = this.leftToZero;

                    this.controller.UpdateAdjustedAxle();
                    this.controller.UpdateAdjustedRightWheel();
                    this.controller.UpdateAdjustedLeftWheel();
                 }
                // Clearing both flags ends the measurement, so a second Save call writes nothing
                // until step 4 is shown again.
                this.controller.MeasuringInProgress = false;
                this.finishedMeasure = false;
            }
        }


        private void SaveSteeringAxleDistances()
        {
            CALVENIA.HomeBase.cs.Axle measuredFrontAxle = null;
            CALVENIA.HomeBase.cs.Axle adjustedFrontAxle = null;

            foreach (CALVENIA.HomeBase.cs.Axle axle in controller.MeasuredAxles)
            {
                if (axle.AxleType == (int)AxleTypes.SteeringAxle)
                {
                    measuredFrontAxle = axle;
                }
            }

            foreach (CALVENIA.HomeBase.cs.Axle axle in controller.AdjustedAxles)
            {
                if(axle.AxleType == (int) AxleTypes.SteeringAxle)
                {
                    adjustedFrontAxle = axle;
                }
            }

            CALVENIA.HomeBase.cs.Wheel measuredLeftWheel =
                this.controller.IDataLayer.Wheels.FindWheelByAxleAndSide(measuredFrontAxle.AxleId, false);

            CALVENIA.HomeBase.cs.Wheel adjustedLeftWheel =
                this.controller.IDataLayer.Wheels.FindWheelByAxleAndSide(adjustedFrontAxle.AxleId, false);

            CALVENIA.HomeBase.cs.Wheel measuredRightWheel =
                this.controller.IDataLayer.Wheels.FindWheelByAxleAndSide(measuredFrontAxle.AxleId, true);

            CALVENIA.HomeBase.cs.Wheel adjustedRightWheel =
                this.controller.IDataLayer.Wheels.FindWheelByAxleAndSide(adjustedFrontAxle.AxleId, true);

            adjustedLeftWheel.FrontDistance = this.firstAxleFrontDistance;
            measuredLeftWheel.FrontDistance = this.firstAxleFrontDistance;

            adjustedRightWheel.FrontDistance = this.firstAxleFrontDistance;
            measuredRightWheel.FrontDistance = this.firstAxleFrontDistance;

            adjustedLeftWheel.BackDistance = this.firstAxleBackDistance;
            measuredLeftWheel.BackDistance = this.firstAxleBackDistance;

            adjustedRightWheel.BackDistance = this.firstAxleBackDistance;
            measuredRightWheel.BackDistance = this.firstAxleBackDistance;

            this.controller.IDataLayer.Wheels.Update(adjustedLeftWheel);
            this.controller.IDataLayer.Wheels.Update(measuredLeftWheel);
            this.controller.IDataLayer.Wheels.Update(adjustedRightWheel);
            this.controller.IDataLayer.Wheels.Update(measuredRightWheel);
        }

        private void panelInstructionSteps_Paint(object sender, PaintEventArgs e)
        {

        }

        private void panelVehicle_Paint(object sender, PaintEventArgs e)
        {
            this.DrawLaser(e.Graphics);
        }


        /// <summary>
        /// Draw the laser lines from the laser to the front and rear scales.
        /// </summary>
        /// <param name="g"></param>
        private void DrawLaser(Graphics g)
        {
            // The dotted pen is built from the vertical span between the laser top and the rear
            // scales, plus the laser height.
            using (Pen penLaser = this.formatData.DottedPen(this.pictureBoxRearScales.Location.Y-this.pictureBoxLaser.Location.Y + this.pictureBoxLaser.Height))
            {
                Point laserPoint = new Point();
                Point scalePoint = new Point();
                Point laserPointFront = new Point();
                Point scalePointFront = new Point();
                Point laserPointFrontRight = new Point();
                Point scalePointFrontRight = new Point();
                Point laserPointFrontLRight = new Point();
                Point scalePointFrontLRight = new Point();
                // The rear beam is always drawn. The front-scale beam is drawn only while twoBeams
                // is true. The pairs of flags passed to LineBetweenLaserAndScale differ per side
                // and per scale.
                if (this.controller.VehicleCriteria.RightHandDrive)
                {
                    this.formatData.LineBetweenLaserAndScale(this.pictureBoxLaser.Location,
                                                             this.pictureBoxLaser.Size,
                                                             this.pictureBoxRearScales.Location,
                                                             this.pictureBoxRearScales.Size,
                                                             true,
                                                             true,
                                                             out laserPointFrontLRight,
                                                             out scalePointFrontLRight);

                    g.DrawLine(penLaser, laserPointFrontLRight, scalePointFrontLRight);
                    
                    if (this.twoBeams)
                    {
                        this.formatData.LineBetweenLaserAndScale(this.pictureBoxLaser.Location,
                                                                 this.pictureBoxLaser.Size,
                                                                 this.pictureBoxFrontScales.Location,
                                                                 this.pictureBoxFrontScales.Size,
                                                                 true,
                                                                 false,
                                                                 out laserPointFrontRight,
                                                                 out scalePointFrontRight);

                        g.DrawLine(penLaser, laserPointFrontRight, scalePointFrontRight);
                    }
                }

                else
                {
                    this.formatData.LineBetweenLaserAndScale(this.pictureBoxLaser.Location,
                                                             this.pictureBoxLaser.Size,
                                                             this.pictureBoxRearScales.Location,
                                                             this.pictureBoxRearScales.Size,
                                                             false,
                                                             false,
                                                             out laserPoint,
                                                             out scalePoint);

                    g.DrawLine(penLaser, laserPoint, scalePoint);
                    if (this.twoBeams)
                    {
                        this.formatData.LineBetweenLaserAndScale(this.pictureBoxLaser.Location,
                                                                 this.pictureBoxLaser.Size,
                                                                 this.pictureBoxFrontScales.Location,
                                                                 this.pictureBoxFrontScales.Size,
                                                                 false,
                                                                 true,
                                                                 out laserPointFront,
                                                                 out scalePointFront);

                        g.DrawLine(penLaser, laserPointFront, scalePointFront);
                    }
                }
            }
        }

        #region mouse events

        private void pictureBoxSmallScale_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking the small scale opens the zoomed scale where a reading can be picked. The
            // constructor disables the small scale, so it does not receive clicks.
            this.EnlargeScale();
        }

        /// <summary>
        /// Makes the scale picture look like it is being zoomed out 1 pixel at a time.
        /// </summary>
        private void EnlargeScale()
        {
            double tempX = this.pictureBoxSmallScale.Location.X;
            double tempY = this.pictureBoxSmallScale.Location.Y;

            this.pictureBoxLargeScale.Show();

            // The number of animation steps is the width difference, e.g. growing from 409 to 640
            // px gives 231 steps.
            double requiredSynchPoints = System.Math.Abs(this.pictureBoxSmallScale.Width - this.scaleSize.Width);

            const int X_DIF = 46;
            const int Y_DIF = -133;

            // The fixed total shift (+46 px in x, −133 px in y) is spread over the steps, e.g. 46
            // / 231 ≈ 0.2 px and −133 / 231 ≈ −0.58 px per step, so the box drifts right and up
            // while it grows.
            double xDiffPerStep = Convert.ToDouble (X_DIF / requiredSynchPoints);
            double yDiffPerStep = Convert.ToDouble (Y_DIF / requiredSynchPoints);

            // Each pass widens the box by 1 px, keeps a 4:1 ratio by integer division (409 gives
            // 102 high), and repaints at once so the growth is visible.
            for (int i = this.pictureBoxSmallScale.Width;  i <= this.scaleSize.Width;  i++)
            {
                this.pictureBoxLargeScale.Width = i;
                this.pictureBoxLargeScale.Height = i / 4;

                tempX = tempX + xDiffPerStep;
                tempY = tempY + yDiffPerStep;

                // The running position is kept in doubles and cut to int only when applied, so
                // small per-step offsets build up instead of being lost.
                this.pictureBoxLargeScale.Location = new Point((int) tempX, (int) tempY);
                this.pictureBoxLargeScale.Refresh();
            }
            // After the animation the box is set to a fixed 640×150, whatever size the loop ended
            // on.
            this.pictureBoxLargeScale.Size = new Size(640, 150);
        }

        private void pbLargeScale_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the enlarged scale closes it, ends any drag, restores the cursor and
            // repaints the small scale with the latest dot.
            this.pictureBoxLargeScale.Hide();
            this.mouseDown = false;
            this.Cursor = Cursors.Default;
            this.pictureBoxSmallScale.Refresh();
        }

        private void pictureBoxLargeScale_MouseEnter(object sender, EventArgs e)
        {
            this.ChangeCursorToDot();
        }
        /// <summary>
        /// Change the mouse cursor to the image in the resources.
        /// </summary>
        private void ChangeCursorToDot()
        {
            // The cursor is made from the dot image's icon handle and applies to the whole control
            // until MouseLeave resets it.
            Bitmap bmtDot = new Bitmap(Properties.Resources.dot);
            this.Cursor = new Cursor(bmtDot.GetHicon());
        }

        private void pictureBoxLargeScale_MouseDown(object sender, MouseEventArgs e)
        {
            this.mouseDown = true;
        }

        private void pictureBoxLargeScale_MouseMove(object sender,MouseEventArgs e)
        {
            if(this.mouseDown)
            {
                // While the button is held, every mouse move turns the pointer x into a scale
                // value.
                this.UpdateNumericUpDown(e.X);
            }
        }

        private void pictureBoxLargeScale_MouseUp(object sender, MouseEventArgs e)
        {
            this.mouseDown = false;
        }

        /// <summary>
        /// Draw a dot on the large scale.
        /// </summary>
        private void pictureBoxLargeScale_Paint(object sender, PaintEventArgs e)
        {
            Graphics graphics = e.Graphics;
            // The dot is drawn 6 px left of the stored x at fixed y 70. A location of -100 puts it
            // at x −106, outside the box, so nothing shows.
            Rectangle rec = new Rectangle(this.largeScaleRedDotLocation - 6, 70, 10, 10);
            graphics.FillEllipse(Brushes.Red, rec);
        }

        private void pictureBoxLargeScale_MouseClick(object sender, MouseEventArgs e)
        {
            // The raw click x is used first. The value change that follows then replaces it with
            // the pixel worked out from the clamped value during steps 1 and 3.
            this.largeScaleRedDotLocation = e.X;
            this.UpdateNumericUpDown(e.X);
            this.pictureBoxLargeScale.Refresh();
        }


        /// <summary>
        /// Update the numericupdown control with the cursors x position.
        /// </summary>
        /// <param name="mouseX"></param>
        private void UpdateNumericUpDown(int mouseX)
        {
            if (this.controller.VehicleCriteria.RightHandDrive)
            {
                // The clamp to 0..400 matches the box's Maximum of 400 and its default Minimum of
                // 0. Setting Value outside that range would throw. For example, a converted value
                // of −7 becomes 0 and 415 becomes 400.
                int value = this.calc.ConvertRightMouseXLocationToScaleValue(mouseX);

                if (value < 0)
                {
                    value = 0;
                }
                if (value > 400)
                {
                    value = 400;
                }
                this.numericUpDownCurrentValue.Value = value;
            }
            else
            {
                int value = this.calc.ConvertLeftMouseXLocationToScaleValue(mouseX);
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 400)
                {
                    value = 400;
                }
                this.numericUpDownCurrentValue.Value = value;
            }
        }
        #endregion

        private void numericUpDownCurrentValue_ValueChanged(object sender, EventArgs e)
        {
            // Only steps 1 and 3 store the value. Changes made at other steps, such as the reset
            // to 0 in step 2, leave both readings alone.
            if (moveIndex == 1)
            {
                // The reading becomes both the small-scale target and, converted to board pixels
                // for the current side, the large-scale dot position.
                this.rightToZero = Convert.ToInt32(this.numericUpDownCurrentValue.Value);
                this.targetScaleValue = this.rightToZero;
                if (this.controller.VehicleCriteria.RightHandDrive)
                {
                    this.largeScaleRedDotLocation = this.calc.CalculateToRightBoardPixles(this.rightToZero);
                }
                else
                {
                    this.largeScaleRedDotLocation = this.calc.CalculateToLeftBoardPixles(this.rightToZero);
                }
                this.pictureBoxSmallScale.Refresh();
            }
            if (moveIndex == 3)
            {
                // Same handling for the second reading, stored in leftToZero.
                this.leftToZero = Convert.ToInt32(this.numericUpDownCurrentValue.Value);
                this.targetScaleValue = this.leftToZero;
                if (this.controller.VehicleCriteria.RightHandDrive)
                {
                    this.largeScaleRedDotLocation = this.calc.CalculateToRightBoardPixles(this.leftToZero);
                }
                else
                {
                    this.largeScaleRedDotLocation = this.calc.CalculateToLeftBoardPixles(this.leftToZero);
                }
                this.pictureBoxSmallScale.Refresh();
            }
        }

        #region INavigation Members

        /// <summary>
        /// These read the flags set by the Show and Hide helpers. Step 4 clears canGoNext, and
        /// index -1 clears canGoPrevious.
        /// </summary>
        public bool CanGoNext
        {
            get
            {
                return this.canGoNext;
            }
        }

        public bool CanGoPrevious
        {
            get
            {
                return this.canGoPrevious;
            }
        }

        /// <summary>
        /// Works like the Next button: the step advances only when ValidateInput passes.
        /// </summary>
        public void Next()
        {
            if (ValidateInput(this.moveIndex))
            {
                this.moveIndex++;
                this.MoveStep(this.moveIndex);
                this.errorProvider1.Clear();
            }
        }

        /// <summary>
        /// Works like the Previous button, without validation. Calling it at step 0 moves the index
        /// to -1.
        /// </summary>
        public void Previous()
        {
            this.moveIndex--;
            this.MoveStep(this.moveIndex);
            this.errorProvider1.Clear();
        }

        /// <summary>
        /// Tells the host which LaserAM mode this screen belongs to.
        /// </summary>
        public LaserAMMode MyMode
        {
            get
            {
                return LaserAMMode.Twinsteer;
            }
        }

        #endregion
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer-created components, such as the error provider and the visual
            // extender, before the base control.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(LaserAMTwinsteer));
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.visualExtender1 = new PureComponents.EntrySet.Extenders.VisualExtender.VisualExtender(this.components);
            this.buttonPrevious = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.pictureBoxMainAxle = new System.Windows.Forms.PictureBox();
            this.pictureBoxMini1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxMini2 = new System.Windows.Forms.PictureBox();
            this.labelTwinsteer = new System.Windows.Forms.Label();
            this.labelTwinsteerPlay = new System.Windows.Forms.Label();
            this.labelInfo = new System.Windows.Forms.Label();
            this.pictureBoxTwinsteerIkon = new System.Windows.Forms.PictureBox();
            this.panelResult = new System.Windows.Forms.Panel();
            this.pictureBoxLargeScale = new System.Windows.Forms.PictureBox();
            this.panelInput = new System.Windows.Forms.Panel();
            this.pictureBoxSteeringToZero = new System.Windows.Forms.PictureBox();
            this.pictureBoxSteeringDirection = new System.Windows.Forms.PictureBox();
            this.pictureBoxSmallScale = new System.Windows.Forms.PictureBox();
            this.panelVehicle = new System.Windows.Forms.Panel();
            this.labelFrontScale = new System.Windows.Forms.Label();
            this.pictureBoxVehicle = new System.Windows.Forms.PictureBox();
            this.pictureBoxLaser = new System.Windows.Forms.PictureBox();
            this.labelRearScale = new System.Windows.Forms.Label();
            this.pictureBoxFrontScales = new System.Windows.Forms.PictureBox();
            this.pictureBoxRearScales = new System.Windows.Forms.PictureBox();
            this.panelInputAndTargets = new System.Windows.Forms.Panel();
            this.labelSteeringToZeroValue = new System.Windows.Forms.Label();
            this.labelFrontResult = new System.Windows.Forms.Label();
            this.numericUpDownCurrentValue = new System.Windows.Forms.NumericUpDown();
            this.labelScale2 = new System.Windows.Forms.Label();
            this.labelRearResult = new System.Windows.Forms.Label();
            this.labelCalculatedZeroValue = new System.Windows.Forms.Label();
            this.panelInstructionSteps = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainAxle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMini1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMini2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTwinsteerIkon)).BeginInit();
            this.panelResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLargeScale)).BeginInit();
            this.panelInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSteeringToZero)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSteeringDirection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmallScale)).BeginInit();
            this.panelVehicle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVehicle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontScales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRearScales)).BeginInit();
            this.panelInputAndTargets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCurrentValue)).BeginInit();
            this.panelInstructionSteps.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // visualExtender1
            // 
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip titleStrip1 =
                new PureComponents.EntrySet.Extenders.VisualExtender.TitleStrip();
            PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle titleStyle1 =
                new PureComponents.EntrySet.Extenders.VisualExtender.TitleStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Titles titles1 =
                new PureComponents.EntrySet.Extenders.VisualExtender.Titles();
            PureComponents.EntrySet.Extenders.VisualExtender.Theme theme1 =
                new PureComponents.EntrySet.Extenders.VisualExtender.Theme();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow1 =
                new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks hyperlinks1 =
                new PureComponents.EntrySet.Extenders.VisualExtender.Hyperlinks();
            PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle hyperlinkStyle1 =
                new PureComponents.EntrySet.Extenders.VisualExtender.HyperlinkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns requiredSigns1 =
                new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSigns();
            PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle requiredSignStyle1 =
                new PureComponents.EntrySet.Extenders.VisualExtender.RequiredSignStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Captions captions1 =
                new PureComponents.EntrySet.Extenders.VisualExtender.Captions();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle captionStyle1 =
                new PureComponents.EntrySet.Extenders.VisualExtender.CaptionStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle1 =
                new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle2 =
                new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle3 =
                new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle captionControlStyle4 =
                new PureComponents.EntrySet.Extenders.VisualExtender.CaptionControlStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds backgrounds1 =
                new PureComponents.EntrySet.Extenders.VisualExtender.Backgrounds();
            PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle backgroundStyle1 =
                new PureComponents.EntrySet.Extenders.VisualExtender.BackgroundStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle imageStyle1 =
                new PureComponents.EntrySet.Extenders.VisualExtender.ImageStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle watermarkStyle1 =
                new PureComponents.EntrySet.Extenders.VisualExtender.WatermarkStyle();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow2 =
                new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
            PureComponents.EntrySet.Extenders.VisualExtender.Shadow shadow3 =
                new PureComponents.EntrySet.Extenders.VisualExtender.Shadow();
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
            titleStyle1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStyle1.SubtitleColor = System.Drawing.Color.FromArgb(128, 255, 255);
            titleStyle1.TitleColor = System.Drawing.Color.White;
            titleStrip1.Alignment = PureComponents.EntrySet.Extenders.VisualExtender.TitleStripAlignment.Left;
            titleStrip1.BackColor = System.Drawing.Color.FromArgb(192, 255, 255);
            titleStrip1.FadeColor = System.Drawing.Color.FromArgb(0, 192, 192);
            titleStrip1.FillStyle = PureComponents.EntrySet.FillStyle.VerticalFading;
            titleStrip1.Size = 5;
            titleStyle1.TitleStrip = titleStrip1;
            titles1.Style = titleStyle1;
            titles1.Visible = true;
            this.visualExtender1.Titles = titles1;
            // 
            // buttonPrevious
            // 
            this.buttonPrevious.BackColor = System.Drawing.Color.OldLace;
            this.buttonPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPrevious.ForeColor = System.Drawing.Color.Red;
            this.buttonPrevious.Image = global::CALVENIA.LaserAM.Properties.Resources.nav_left_green;
            this.buttonPrevious.Location = new System.Drawing.Point(612, 452);
            this.buttonPrevious.Name = "buttonPrevious";
            shadow2.Visible = true;
            this.visualExtender1.SetShadow(this.buttonPrevious, shadow2);
            this.buttonPrevious.Size = new System.Drawing.Size(82, 39);
            this.visualExtender1.SetStyleSource(this.buttonPrevious, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.buttonPrevious.TabIndex = 6;
            this.buttonPrevious.UseVisualStyleBackColor = false;
            this.buttonPrevious.Visible = false;
            this.buttonPrevious.Click += new System.EventHandler(this.buttonPrevious_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.BackColor = System.Drawing.Color.OldLace;
            this.buttonNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonNext.ForeColor = System.Drawing.Color.Red;
            this.buttonNext.Image = global::CALVENIA.LaserAM.Properties.Resources.nav_right_green;
            this.buttonNext.Location = new System.Drawing.Point(701, 452);
            this.buttonNext.Name = "buttonNext";
            shadow3.Visible = true;
            this.visualExtender1.SetShadow(this.buttonNext, shadow3);
            this.buttonNext.Size = new System.Drawing.Size(82, 39);
            this.visualExtender1.SetStyleSource(this.buttonNext, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.buttonNext.TabIndex = 2;
            this.buttonNext.UseVisualStyleBackColor = false;
            this.buttonNext.Visible = false;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // pictureBoxMainAxle
            // 
            this.pictureBoxMainAxle.Location = new System.Drawing.Point(205, 228);
            this.pictureBoxMainAxle.Name = "pictureBoxMainAxle";
            this.pictureBoxMainAxle.Size = new System.Drawing.Size(267, 135);
            this.pictureBoxMainAxle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxMainAxle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.pictureBoxMainAxle.TabIndex = 0;
            this.pictureBoxMainAxle.TabStop = false;
            this.pictureBoxMainAxle.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxMainAxle_Paint);
            // 
            // pictureBoxMini1
            // 
            this.pictureBoxMini1.Image = global::CALVENIA.LaserAM.Properties.Resources.jSA_NoToe_Screen;
            this.pictureBoxMini1.Location = new System.Drawing.Point(295, 123);
            this.pictureBoxMini1.Name = "pictureBoxMini1";
            this.pictureBoxMini1.Size = new System.Drawing.Size(62, 31);
            this.visualExtender1.SetStyleSource(this.pictureBoxMini1, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.pictureBoxMini1.TabIndex = 1;
            this.pictureBoxMini1.TabStop = false;
            // 
            // pictureBoxMini2
            // 
            this.pictureBoxMini2.Image = global::CALVENIA.LaserAM.Properties.Resources.jSA_NoToe_Screen;
            this.pictureBoxMini2.Location = new System.Drawing.Point(295, 160);
            this.pictureBoxMini2.Name = "pictureBoxMini2";
            this.pictureBoxMini2.Size = new System.Drawing.Size(62, 34);
            this.visualExtender1.SetStyleSource(this.pictureBoxMini2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.pictureBoxMini2.TabIndex = 2;
            this.pictureBoxMini2.TabStop = false;
            // 
            // labelTwinsteer
            // 
            this.labelTwinsteer.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular,
                                                           System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.labelTwinsteer.Location = new System.Drawing.Point(175, 123);
            this.labelTwinsteer.Name = "labelTwinsteer";
            this.labelTwinsteer.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.labelTwinsteer, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.labelTwinsteer.TabIndex = 3;
            this.labelTwinsteer.Text = "label1";
            this.labelTwinsteer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelTwinsteerPlay
            // 
            this.labelTwinsteerPlay.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular,
                                                               System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.labelTwinsteerPlay.Location = new System.Drawing.Point(408, 123);
            this.labelTwinsteerPlay.Name = "labelTwinsteerPlay";
            this.labelTwinsteerPlay.Size = new System.Drawing.Size(95, 25);
            this.visualExtender1.SetStyleSource(this.labelTwinsteerPlay, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.labelTwinsteerPlay.TabIndex = 4;
            this.labelTwinsteerPlay.Text = "label2";
            this.labelTwinsteerPlay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelInfo
            // 
            this.labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold,
                                                      System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.labelInfo.Location = new System.Drawing.Point(131, 18);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(405, 78);
            this.visualExtender1.SetStyleSource(this.labelInfo, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.labelInfo.TabIndex = 5;
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelInfo.Visible = false;
            // 
            // pictureBoxTwinsteerIkon
            // 
            this.pictureBoxTwinsteerIkon.Image = ((System.Drawing.Image) (resources.GetObject("pictureBoxTwinsteerIkon.Image")));
            this.pictureBoxTwinsteerIkon.Location = new System.Drawing.Point(363, 133);
            this.pictureBoxTwinsteerIkon.Name = "pictureBoxTwinsteerIkon";
            this.pictureBoxTwinsteerIkon.Size = new System.Drawing.Size(46, 44);
            this.pictureBoxTwinsteerIkon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxTwinsteerIkon, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.pictureBoxTwinsteerIkon.TabIndex = 6;
            this.pictureBoxTwinsteerIkon.TabStop = false;
            // 
            // panelResult
            // 
            this.panelResult.Controls.Add(this.pictureBoxTwinsteerIkon);
            this.panelResult.Controls.Add(this.labelInfo);
            this.panelResult.Controls.Add(this.labelTwinsteerPlay);
            this.panelResult.Controls.Add(this.labelTwinsteer);
            this.panelResult.Controls.Add(this.pictureBoxMini2);
            this.panelResult.Controls.Add(this.pictureBoxMini1);
            this.panelResult.Controls.Add(this.pictureBoxMainAxle);
            this.panelResult.Location = new System.Drawing.Point(56, 25);
            this.panelResult.Name = "panelResult";
            this.panelResult.Size = new System.Drawing.Size(681, 403);
            this.visualExtender1.SetStyleSource(this.panelResult, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.panelResult.TabIndex = 5;
            // 
            // pictureBoxLargeScale
            // 
            this.pictureBoxLargeScale.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR;
            this.pictureBoxLargeScale.Location = new System.Drawing.Point(19, 326);
            this.pictureBoxLargeScale.Name = "pictureBoxLargeScale";
            this.pictureBoxLargeScale.Size = new System.Drawing.Size(409, 103);
            this.visualExtender1.SetStyleSource(this.pictureBoxLargeScale, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.pictureBoxLargeScale.TabIndex = 19;
            this.pictureBoxLargeScale.TabStop = false;
            this.pictureBoxLargeScale.Visible = false;
            this.pictureBoxLargeScale.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeScale_MouseClick);
            this.pictureBoxLargeScale.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeScale_MouseDown);
            this.pictureBoxLargeScale.MouseEnter += new System.EventHandler(this.pictureBoxLargeScale_MouseEnter);
            this.pictureBoxLargeScale.MouseLeave += new System.EventHandler(this.pbLargeScale_MouseLeave);
            this.pictureBoxLargeScale.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeScale_MouseMove);
            this.pictureBoxLargeScale.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeScale_MouseUp);
            // 
            // panelInput
            // 
            this.panelInput.Controls.Add(this.pictureBoxSteeringToZero);
            this.panelInput.Controls.Add(this.pictureBoxSteeringDirection);
            this.panelInput.Location = new System.Drawing.Point(0, 3);
            this.panelInput.Name = "panelInput";
            this.panelInput.Size = new System.Drawing.Size(307, 217);
            this.visualExtender1.SetStyleSource(this.panelInput, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.panelInput.TabIndex = 12;
            // 
            // pictureBoxSteeringToZero
            // 
            this.pictureBoxSteeringToZero.Image = global::CALVENIA.LaserAM.Properties.Resources.ratt_180_vh_2;
            this.pictureBoxSteeringToZero.Location = new System.Drawing.Point(161, 0);
            this.pictureBoxSteeringToZero.Name = "pictureBoxSteeringToZero";
            this.pictureBoxSteeringToZero.Size = new System.Drawing.Size(144, 217);
            this.pictureBoxSteeringToZero.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxSteeringToZero, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.pictureBoxSteeringToZero.TabIndex = 12;
            this.pictureBoxSteeringToZero.TabStop = false;
            // 
            // pictureBoxSteeringDirection
            // 
            this.pictureBoxSteeringDirection.Image = global::CALVENIA.LaserAM.Properties.Resources.ratt_180_vh_1;
            this.pictureBoxSteeringDirection.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxSteeringDirection.Name = "pictureBoxSteeringDirection";
            this.pictureBoxSteeringDirection.Size = new System.Drawing.Size(144, 217);
            this.pictureBoxSteeringDirection.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxSteeringDirection, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.pictureBoxSteeringDirection.TabIndex = 5;
            this.pictureBoxSteeringDirection.TabStop = false;
            // 
            // pictureBoxSmallScale
            // 
            this.pictureBoxSmallScale.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR;
            this.pictureBoxSmallScale.Location = new System.Drawing.Point(19, 326);
            this.pictureBoxSmallScale.Name = "pictureBoxSmallScale";
            this.pictureBoxSmallScale.Size = new System.Drawing.Size(409, 103);
            this.pictureBoxSmallScale.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.visualExtender1.SetStyleSource(this.pictureBoxSmallScale, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.pictureBoxSmallScale.TabIndex = 18;
            this.pictureBoxSmallScale.TabStop = false;
            this.pictureBoxSmallScale.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSmallScale_Paint);
            this.pictureBoxSmallScale.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSmallScale_MouseClick);
            // 
            // panelVehicle
            // 
            this.panelVehicle.Controls.Add(this.labelFrontScale);
            this.panelVehicle.Controls.Add(this.pictureBoxVehicle);
            this.panelVehicle.Controls.Add(this.pictureBoxLaser);
            this.panelVehicle.Controls.Add(this.labelRearScale);
            this.panelVehicle.Controls.Add(this.pictureBoxFrontScales);
            this.panelVehicle.Controls.Add(this.pictureBoxRearScales);
            this.panelVehicle.Location = new System.Drawing.Point(505, 1);
            this.panelVehicle.Name = "panelVehicle";
            this.panelVehicle.Size = new System.Drawing.Size(286, 445);
            this.visualExtender1.SetStyleSource(this.panelVehicle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.panelVehicle.TabIndex = 21;
            this.panelVehicle.Paint += new System.Windows.Forms.PaintEventHandler(this.panelVehicle_Paint);
            // 
            // labelFrontScale
            // 
            this.labelFrontScale.AutoSize = true;
            this.labelFrontScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular,
                                                            System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.labelFrontScale.Location = new System.Drawing.Point(-2, 0);
            this.labelFrontScale.Name = "labelFrontScale";
            this.labelFrontScale.Size = new System.Drawing.Size(33, 24);
            this.visualExtender1.SetStyleSource(this.labelFrontScale, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.labelFrontScale.TabIndex = 8;
            this.labelFrontScale.Text = "A1";
            // 
            // pictureBoxVehicle
            // 
            this.pictureBoxVehicle.Image = global::CALVENIA.LaserAM.Properties.Resources.FirstSteeringNdLeft;
            this.pictureBoxVehicle.Location = new System.Drawing.Point(75,26);
            this.pictureBoxVehicle.Name = "pictureBoxVehicle";
            this.pictureBoxVehicle.Size = new System.Drawing.Size(134, 393);
            this.visualExtender1.SetStyleSource(this.pictureBoxVehicle, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.pictureBoxVehicle.TabIndex = 0;
            this.pictureBoxVehicle.TabStop = false;
            // 
            // pictureBoxLaser
            // 
            this.pictureBoxLaser.Image = global::CALVENIA.LaserAM.Properties.Resources.hjulhallare_laser_topview_left_rear;
            this.pictureBoxLaser.Location = new System.Drawing.Point(43, 74);
            this.pictureBoxLaser.Name = "pictureBoxLaser";
            this.pictureBoxLaser.Size = new System.Drawing.Size(32, 32);
            this.visualExtender1.SetStyleSource(this.pictureBoxLaser, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.pictureBoxLaser.TabIndex = 4;
            this.pictureBoxLaser.TabStop = false;
            // 
            // labelRearScale
            // 
            this.labelRearScale.AutoSize = true;
            this.labelRearScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular,
                                                           System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.labelRearScale.Location = new System.Drawing.Point(-2, 420);
            this.labelRearScale.Name = "labelRearScale";
            this.labelRearScale.Size = new System.Drawing.Size(32, 24);
            this.visualExtender1.SetStyleSource(this.labelRearScale, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.labelRearScale.TabIndex = 9;
            this.labelRearScale.Text = "B1";
            // 
            // pictureBoxFrontScales
            // 
            this.pictureBoxFrontScales.Image = ((System.Drawing.Image) (resources.GetObject("pictureBoxFrontScales.Image")));
            this.pictureBoxFrontScales.Location = new System.Drawing.Point(32, -1);
            this.pictureBoxFrontScales.Name = "pictureBoxFrontScales";
            this.pictureBoxFrontScales.Size = new System.Drawing.Size(222, 26);
            this.visualExtender1.SetStyleSource(this.pictureBoxFrontScales, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.pictureBoxFrontScales.TabIndex = 6;
            this.pictureBoxFrontScales.TabStop = false;
            // 
            // pictureBoxRearScales
            // 
            this.pictureBoxRearScales.Image = global::CALVENIA.LaserAM.Properties.Resources.rear_scales;
            this.pictureBoxRearScales.Location = new System.Drawing.Point(32, 419);
            this.pictureBoxRearScales.Name = "pictureBoxRearScales";
            this.pictureBoxRearScales.Size = new System.Drawing.Size(222, 26);
            this.visualExtender1.SetStyleSource(this.pictureBoxRearScales, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.pictureBoxRearScales.TabIndex = 7;
            this.pictureBoxRearScales.TabStop = false;
            // 
            // panelInputAndTargets
            // 
            this.panelInputAndTargets.Controls.Add(this.labelSteeringToZeroValue);
            this.panelInputAndTargets.Controls.Add(this.labelFrontResult);
            this.panelInputAndTargets.Controls.Add(this.numericUpDownCurrentValue);
            this.panelInputAndTargets.Controls.Add(this.labelScale2);
            this.panelInputAndTargets.Controls.Add(this.labelRearResult);
            this.panelInputAndTargets.Controls.Add(this.labelCalculatedZeroValue);
            this.panelInputAndTargets.Location = new System.Drawing.Point(3, 226);
            this.panelInputAndTargets.Name = "panelInputAndTargets";
            this.panelInputAndTargets.Size = new System.Drawing.Size(459, 88);
            this.visualExtender1.SetStyleSource(this.panelInputAndTargets, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.panelInputAndTargets.TabIndex = 22;
            // 
            // labelSteeringToZeroValue
            // 
            this.labelSteeringToZeroValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSteeringToZeroValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold,
                                                                     System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.labelSteeringToZeroValue.ForeColor = System.Drawing.Color.Red;
            this.labelSteeringToZeroValue.Location = new System.Drawing.Point(284, 4);
            this.labelSteeringToZeroValue.Name = "labelSteeringToZeroValue";
            this.labelSteeringToZeroValue.Size = new System.Drawing.Size(148, 78);
            this.visualExtender1.SetStyleSource(this.labelSteeringToZeroValue, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.labelSteeringToZeroValue.TabIndex = 13;
            this.labelSteeringToZeroValue.Text = "999";
            this.labelSteeringToZeroValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelFrontResult
            // 
            this.labelFrontResult.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelFrontResult.AutoSize = true;
            this.labelFrontResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold,
                                                                 System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.labelFrontResult.Location = new System.Drawing.Point(3, 4);
            this.labelFrontResult.Name = "labelFrontResult";
            this.labelFrontResult.Size = new System.Drawing.Size(169, 73);
            this.visualExtender1.SetStyleSource(this.labelFrontResult, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.labelFrontResult.TabIndex = 10;
            this.labelFrontResult.Text = "A1 =";
            // 
            // numericUpDownCurrentValue
            // 
            this.numericUpDownCurrentValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold,
                                                                          System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.numericUpDownCurrentValue.ForeColor = System.Drawing.Color.Red;
            this.numericUpDownCurrentValue.Location = new System.Drawing.Point(286, 2);
            this.numericUpDownCurrentValue.Maximum = new decimal(new int[] {400, 0, 0, 0});
            this.numericUpDownCurrentValue.Name = "numericUpDownCurrentValue";
            this.numericUpDownCurrentValue.Size = new System.Drawing.Size(145, 80);
            this.visualExtender1.SetStyleSource(this.numericUpDownCurrentValue, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.numericUpDownCurrentValue.TabIndex = 16;
            this.numericUpDownCurrentValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownCurrentValue.ValueChanged += new System.EventHandler(this.numericUpDownCurrentValue_ValueChanged);
            // 
            // labelScale2
            // 
            this.labelScale2.AutoSize = true;
            this.labelScale2.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold,
                                                            System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.labelScale2.Location = new System.Drawing.Point(109, 4);
            this.labelScale2.Name = "labelScale2";
            this.labelScale2.Size = new System.Drawing.Size(169, 73);
            this.visualExtender1.SetStyleSource(this.labelScale2, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.labelScale2.TabIndex = 14;
            this.labelScale2.Text = "B1 =";
            // 
            // labelRearResult
            // 
            this.labelRearResult.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelRearResult.AutoSize = true;
            this.labelRearResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold,
                                                                System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.labelRearResult.Location = new System.Drawing.Point(165, 4);
            this.labelRearResult.Name = "labelRearResult";
            this.labelRearResult.Size = new System.Drawing.Size(113, 73);
            this.visualExtender1.SetStyleSource(this.labelRearResult, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.labelRearResult.TabIndex = 11;
            this.labelRearResult.Text = "B1";
            // 
            // labelCalculatedZeroValue
            // 
            this.labelCalculatedZeroValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCalculatedZeroValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold,
                                                                        System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.labelCalculatedZeroValue.ForeColor = System.Drawing.Color.Red;
            this.labelCalculatedZeroValue.Location = new System.Drawing.Point(284, 4);
            this.labelCalculatedZeroValue.Name = "labelCalculatedZeroValue";
            this.labelCalculatedZeroValue.Size = new System.Drawing.Size(148, 78);
            this.visualExtender1.SetStyleSource(this.labelCalculatedZeroValue, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.labelCalculatedZeroValue.TabIndex = 15;
            this.labelCalculatedZeroValue.Text = "999";
            this.labelCalculatedZeroValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelInstructionSteps
            // 
            this.panelInstructionSteps.Controls.Add(this.panelInputAndTargets);
            this.panelInstructionSteps.Controls.Add(this.panelVehicle);
            this.panelInstructionSteps.Controls.Add(this.pictureBoxSmallScale);
            this.panelInstructionSteps.Controls.Add(this.panelInput);
            this.panelInstructionSteps.Controls.Add(this.pictureBoxLargeScale);
            this.panelInstructionSteps.Location = new System.Drawing.Point(3, -1);
            this.panelInstructionSteps.Name = "panelInstructionSteps";
            this.panelInstructionSteps.Size = new System.Drawing.Size(792, 501);
            this.visualExtender1.SetStyleSource(this.panelInstructionSteps, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            this.panelInstructionSteps.TabIndex = 4;
            this.panelInstructionSteps.Paint += new System.Windows.Forms.PaintEventHandler(this.panelInstructionSteps_Paint);
            // 
            // LaserAMTwinsteer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonPrevious);
            this.Controls.Add(this.panelInstructionSteps);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.panelResult);
            this.Name = "LaserAMTwinsteer";
            this.Size = new System.Drawing.Size(800, 500);
            this.visualExtender1.SetStyleSource(this, PureComponents.EntrySet.Extenders.VisualExtender.StyleSource.Control);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.visualExtender1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainAxle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMini1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMini2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTwinsteerIkon)).EndInit();
            this.panelResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLargeScale)).EndInit();
            this.panelInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSteeringToZero)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSteeringDirection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmallScale)).EndInit();
            this.panelVehicle.ResumeLayout(false);
            this.panelVehicle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVehicle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontScales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRearScales)).EndInit();
            this.panelInputAndTargets.ResumeLayout(false);
            this.panelInputAndTargets.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCurrentValue)).EndInit();
            this.panelInstructionSteps.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
