/*
 * Guides the user through a three-state twin-steer check. The constructor works out the zero scale
 * readings for the front axle wheel and the second steering axle wheel. The user then types the
 * rear scale reading into the spinner, and CalculateResult turns the gap between that reading and
 * the second zero value into millimetres per metre. moveIndex picks the state that MoveStep shows:
 * Next changes it only after ValidateInput passes, and Previous changes it without a check. The
 * paint handlers read targetScaleValue and zeroWheelDifferenceMilimeterPerMeter, so each must be
 * set before the matching Invalidate or Refresh. Save writes the reading and the result through
 * the controller and clears the in-progress flag that the constructor set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.cs;
using CALVENIA.Math;

namespace CALVENIA.LaserAM
{
    /// <summary>
    /// Wizard step with three states: show the calculated zero reading, enter the reading on the
    /// rear scale, then show the difference between the steering axles. Save writes the result
    /// either to the measured or to the adjusted records, depending on
    /// controller.SaveAgainstMeasure.
    /// </summary>
    public class LaserAMTwinsteerWithoutPlay : UserControl, INavigation
    {
        /// <summary>
        /// Supplies vehicle criteria, axles, wheels, distances and the NoValue marker. Save also
        /// writes its results back through this object.
        /// </summary>
        Controller controller;
        /// <summary>
        /// Returned by CanGoNext. Each handled MoveStep case sets it again, and only the result
        /// step sets it to false.
        /// </summary>
        bool canGoNext = true;
        /// <summary>
        /// Returned by CanGoPrevious. The opening step sets it to false, so Previous is not offered
        /// there.
        /// </summary>
        bool canGoPrevios;

        /// <summary>
        /// Zero reading for the front axle wheel on the drive side. It is shown in
        /// labelCalculatedZeroValue and marked by the dot at the opening step.
        /// </summary>
        int wheelOneZeroScaleValue;
        /// <summary>
        /// Zero reading for the second steering axle wheel. CalculateResult passes it with the
        /// typed reading to TwinsteerTarget.
        /// </summary>
        double wheelTwoZeroScaleValue;
        /// <summary>
        /// Stays at -100000 until the spinner raises ValueChanged. The select step compares it with
        /// controller.NoValue to choose between showing the stored reading and leaving the box
        /// blank.
        /// </summary>
        double wheelPosition = -100000;
        /// <summary>
        /// Becomes true only when the result step is shown. The select step and Save both set it
        /// back to false.
        /// </summary>
        bool finishedMeasure;
        /// <summary>
        /// Current step number passed to MoveStep. Next increments it after validation, and
        /// Previous decrements it.
        /// </summary>
        int moveIndex;

        FormatData formatData = new FormatData();
        /// <summary>
        /// Provides the scale-to-pixel conversions, the laser placement and the toe and twin-steer
        /// formulas used below.
        /// </summary>
        Calculations calc = new Calculations();

        /// <summary>
        /// Scale reading that pictureBoxSmallScale_Paint marks with a red dot. It holds the zero
        /// value at the opening step, the spinner value afterwards, and -100000 when the box is
        /// blank.
        /// </summary>
        int targetScaleValue;
        /// <summary>
        /// Stays at -100000 until CalculateResult runs. Save writes this field as it stands, so
        /// saving before the result step stores that value.
        /// </summary>
        double zeroWheelDifferenceMilimeterPerMeter = -100000;


        /// <summary>
        /// Both zero readings are computed here, before MoveStep shows the opening step, because
        /// that step displays wheelOneZeroScaleValue straight away.
        /// </summary>
        public LaserAMTwinsteerWithoutPlay(Controller controller)
        {

            // Must come first, because every later line reads or moves controls that this call
            // creates.
            InitializeComponent();

            this.canGoNext = true;
            this.calc = new Calculations();

            this.controller = controller;
            // The result panel shares screen space with panelInstructionSteps. Only the result
            // step makes it visible.
            panelResult.Visible = false;

            // Not touch able
            panelResult.Enabled = false;

            pictureBoxVehicle.Image = controller.VehicleImage;
            // The box is sized to the image. SetRearScalePositions reads this height, so the
            // resize has to come before that call.
            pictureBoxVehicle.Size = new Size(controller.VehicleImage.Width, controller.VehicleImage.Height);

            numericUpDownCurrentValue.Focus();

            // The small scale is not to be used by the user is not used 
            pictureBoxSmallScale.Enabled = false;

            // Moves the rear scale below the resized vehicle image, ready for DrawLaserBeam and
            // the label placement further down.
            this.SetRearScalePositions();


            // Only ThirdJNSA gets its own axle image. FirstSteering and every other type use the
            // same image.
            if (this.controller.CurrentAxle.AxleType == (int)AxleTypes.FirstSteering)
            {
                this.pictureBoxMainAxle.Image = CALVENIA.LaserAM.Properties.Resources.Other_steering;
            }
            else if (this.controller.CurrentAxle.AxleType == (int)AxleTypes.ThirdJNSA)
            {
                this.pictureBoxMainAxle.Image = CALVENIA.LaserAM.Properties.Resources.jNSA_Axle_Only_TAG;
            }
            else
            {
                this.pictureBoxMainAxle.Image = CALVENIA.LaserAM.Properties.Resources.Other_steering;
            }

            if (controller.VehicleCriteria.RightHandDrive)
            {
                // Relabels the controls to A2/B2 and moves the panels before the scale labels are
                // positioned below.
                this.PositionRightHandDrive();

                // The scales are flipped
                this.pictureBoxSmallScale.Image = CALVENIA.LaserAM.Properties.Resources.Scale_RR_LF;

                // The wheel side is chosen from VehicleCriteria.RightHandDrive. It is true here
                // and false in the other branch.
                Wheel adjustedLeftWheel = null;
                Wheel adjustedRightWheel = null;

                // If more than one axle is of type Front, the last one in the list wins, because
                // each loop keeps overwriting its variable.
                foreach (Axle axle in controller.MeasuredAxles)
                {
                    if (axle.AxleType == (int)AxleTypes.Front)
                    {
                        adjustedLeftWheel = controller.IDataLayer.Wheels.FindWheelByAxleAndSide(axle.AxleId, true);
                    }
                }
                foreach (Axle axle in controller.AdjustedAxles)
                {
                    if (axle.AxleType == (int)AxleTypes.Front)
                    {
                        adjustedRightWheel = controller.IDataLayer.Wheels.FindWheelByAxleAndSide(axle.AxleId, true);
                    }
                }

                // The wheel from the adjusted axles is used when it holds a toe value. Otherwise
                // the wheel from the measured axles is used.
                if (adjustedRightWheel.Toe == controller.NoValue)
                {
                    // The distance argument is the scale distance minus the axle offset. For
                    // example, 10000 - 2000 gives 8000. Convert.ToInt32 rounds half to even, so
                    // 2.5 becomes 2 and 3.5 becomes 4.
                    this.wheelOneZeroScaleValue = Convert.ToInt32(
                        this.calc.RearWheelToeTargetAdjustmentValue(
                            this.controller.FrontToRearScaleDistance - this.controller.FirstAxleToScaleDistance,
                            adjustedLeftWheel.RearScale,
                            0,
                            adjustedLeftWheel.Toe)
                            );
                }
                else
                {
                    // Used when the adjusted front wheel holds a toe value.
                    this.wheelOneZeroScaleValue = Convert.ToInt32(
                        this.calc.RearWheelToeTargetAdjustmentValue(
                            this.controller.FrontToRearScaleDistance - this.controller.FirstAxleToScaleDistance,
                            adjustedRightWheel.RearScale,
                            0,
                            adjustedRightWheel.Toe)
                            );
                }

                // The second zero value follows the same rule, using the controller's own adjusted
                // and measured wheels and the second axle offset.
                if (this.controller.AdjustedRightWheel.Toe == controller.NoValue)
                {
                    // The result is stored in a double, but it has already been rounded to a whole
                    // number by Convert.ToInt32.
                    this.wheelTwoZeroScaleValue = Convert.ToInt32(
                        this.calc.RearWheelToeTargetAdjustmentValue(
                            this.controller.FrontToRearScaleDistance - this.controller.SecondAxleToScaleDistance,
                            this.controller.MeasuredRightWheel.RearScale,
                            0,
                            this.controller.MeasuredRightWheel.Toe) 
                            );
                }
                else
                {
                    this.wheelTwoZeroScaleValue = Convert.ToInt32(
                        this.calc.RearWheelToeTargetAdjustmentValue(
                            this.controller.FrontToRearScaleDistance - this.controller.SecondAxleToScaleDistance,
                            this.controller.AdjustedRightWheel.RearScale,
                            0,
                            this.controller.AdjustedRightWheel.Toe)
                            );
                }
            }
            else
            {
                // Mirrors the right-hand drive branch, passing false as the side flag to
                // FindWheelByAxleAndSide.
                Wheel adjustedLeftWheel = null;
                Wheel adjustedRightWheel = null;

                foreach (Axle axle in controller.MeasuredAxles)
                {
                    if (axle.AxleType == (int)AxleTypes.Front)
                    {
                        adjustedLeftWheel = controller.IDataLayer.Wheels.FindWheelByAxleAndSide(axle.AxleId, false);
                    }
                }
                foreach (Axle axle in controller.AdjustedAxles)
                {
                    if (axle.AxleType == (int)AxleTypes.Front)
                    {
                        adjustedRightWheel = controller.IDataLayer.Wheels.FindWheelByAxleAndSide(axle.AxleId, false);
                    }
                }

                // The same rule applies: the adjusted front wheel is used unless its toe equals
                // NoValue.
                if (adjustedRightWheel.Toe == controller.NoValue)
                {
                    this.wheelOneZeroScaleValue = Convert.ToInt32(
                        this.calc.RearWheelToeTargetAdjustmentValue(
                            this.controller.FrontToRearScaleDistance - this.controller.FirstAxleToScaleDistance,
                            adjustedLeftWheel.RearScale,
                            0,
                            adjustedLeftWheel.Toe)
                            );
                }
                else
                {
                    this.wheelOneZeroScaleValue = Convert.ToInt32(
                        this.calc.RearWheelToeTargetAdjustmentValue(
                            this.controller.FrontToRearScaleDistance - this.controller.FirstAxleToScaleDistance,
                            adjustedRightWheel.RearScale,
                            0,
                            adjustedRightWheel.Toe)
                            );
                }


                // The second zero value uses the controller's left wheels, matching the left side
                // chosen in this branch.
                if (controller.AdjustedLeftWheel.Toe == controller.NoValue)
                {
                    this.wheelTwoZeroScaleValue = Convert.ToInt32(
                        this.calc.RearWheelToeTargetAdjustmentValue(
                            this.controller.FrontToRearScaleDistance - this.controller.SecondAxleToScaleDistance,
                            this.controller.MeasuredLeftWheel.RearScale,
                            0,
                            this.controller.MeasuredLeftWheel.Toe)
                            );
                }
                else
                {
                    this.wheelTwoZeroScaleValue = Convert.ToInt32(
                        this.calc.RearWheelToeTargetAdjustmentValue(
                            this.controller.FrontToRearScaleDistance - this.controller.SecondAxleToScaleDistance,
                            this.controller.AdjustedLeftWheel.RearScale,
                            0,
                            this.controller.AdjustedLeftWheel.Toe)
                            );
                }
            }

            // This must run after PositionRightHandDrive and SetRearScalePositions, because the
            // labels are placed relative to scale boxes that have already been moved.
            if (controller.VehicleCriteria.RightHandDrive)
            {
                this.pictureBoxLaser.Image = CALVENIA.LaserAM.Properties.Resources.hjulhallare_laser_topview_right_rear;
                // The front scale label sits just to the right of the front scale box, at x equal
                // to the box's x plus its width.
                this.labelFrontScale.Location = new Point(pictureBoxFrontScales.Location.X + pictureBoxFrontScales.Width, labelFrontScale.Location.Y);
                // The rear label sits to the right of the rear scale box, at the same height as
                // the box that SetRearScalePositions moved.
                this.labelRearScale.Location = new Point(pictureBoxRearScales.Location.X + pictureBoxRearScales.Width, pictureBoxRearScales.Location.Y);
                this.MoveLaser(1);
            }
            else
            {
                this.pictureBoxLaser.Image = CALVENIA.LaserAM.Properties.Resources.hjulhallare_laser_topview_left_rear;
                // Both labels keep the rear label's designer x and take the y of their own scale
                // box.
                this.labelFrontScale.Location = new Point(labelRearScale.Location.X, pictureBoxFrontScales.Location.Y);
                this.labelRearScale.Location = new Point(labelRearScale.Location.X, pictureBoxRearScales.Location.Y);
                this.MoveLaser(1);
            }
            // moveIndex is still 0 here, so the wizard opens on the first step.
            this.MoveStep(this.moveIndex);
            // The opening MoveStep case does not touch this picture, so it stays hidden at the
            // first step.
            pictureBoxSteeringToZero.Visible = false;
            finishedMeasure = false;
            // Marks the measurement as open on the controller. Only Save sets it back to false.
            this.controller.MeasuringInProgress = true;

            // The handler is attached last, so the axle line is only drawn with the fields that
            // the constructor has already set.
            this.pictureBoxMainAxle.Paint += new PaintEventHandler(pictureBoxMainAxle_Paint);
        }

       

        /// <summary>
        /// Draws a red line over the axle image that shows the twin-steer difference. Before the
        /// result step the field is -100000, so the line is drawn at the -8 limit.
        /// </summary>
        void pictureBoxMainAxle_Paint(object sender, PaintEventArgs e)
        {
            Graphics gra = e.Graphics;
            int addToBottom = 0;
            int addToTop = 0;


            // Works on a copy, so the clamping below does not change the value that Save stores.
            double zeroSTTarget = this.zeroWheelDifferenceMilimeterPerMeter;


            // The value is clamped to the range -8 to +8 so the line stays inside the axle image.
            // For example, 12.5 is drawn as 8.
            if (zeroSTTarget < -8)
            {
                zeroSTTarget = -8;
            }
            if (zeroSTTarget > 8)
            {
                zeroSTTarget = 8;
            }
            // Both coordinates are computed, but each drive side uses only one of them.
            int firstYTarget = this.calc.LeftToeImageCoordinate(zeroSTTarget);
            int secondYTarget = this.calc.RightToeImageCoordinate(zeroSTTarget);

            Pen penGreen = new System.Drawing.Pen(Color.Red, 3);
            // Only the OtherSteering and ThirdJNSA axle types (the second steering axles) draw a
            // line. Any other axle type leaves the image without a line.
            switch ((AxleTypes)this.controller.CurrentAxle.AxleType)
            {
                case AxleTypes.OtherSteering:
                    addToBottom = 6;
                    // Horizontal offset of the foot point for this image. ThirdJNSA uses 35
                    // instead.
                    addToTop = 36;

                    if (!controller.VehicleCriteria.RightHandDrive)
                    {
                        // The line runs from the fixed foot point (addToTop, 130) up to the target
                        // x offset at y = 6. For example, a coordinate of 10 with an offset of 36
                        // ends at (46, 6).
                        gra.DrawLine(penGreen, addToTop, 130, (firstYTarget + addToTop), addToBottom);
                    }
                    if (controller.VehicleCriteria.RightHandDrive)
                    {
                        // For right-hand drive, the foot point is fixed at x = 230 and the right
                        // coordinate is used without an offset.
                        gra.DrawLine(penGreen, 230, 130, secondYTarget, addToBottom);
                    }
                    break;

                // Same drawing as OtherSteering, with the left-hand foot point one pixel further
                // left.
                case AxleTypes.ThirdJNSA:
                    addToBottom = 6;
                    addToTop = 35;

                    if (!controller.VehicleCriteria.RightHandDrive)
                    {
                        gra.DrawLine(penGreen, addToTop, 130, (firstYTarget + addToTop), addToBottom);
                    }
                    if (controller.VehicleCriteria.RightHandDrive)
                    {
                        gra.DrawLine(penGreen, 230, 130, secondYTarget, addToBottom);
                    }

                    break;
            }
        }
        /// <summary>
        /// Must run after the vehicle picture box has been resized to its image, because it reads
        /// that height.
        /// </summary>
        private void SetRearScalePositions()
        {
            // The rear scale is placed directly under the vehicle image at y = vehicle height +
            // scale height. For example, 393 + 26 gives 419.
            this.pictureBoxRearScales.Location = new Point(this.pictureBoxRearScales.Location.X, (this.pictureBoxVehicle.Height + this.pictureBoxRearScales.Height));
        }

        /// <summary>
        ///  Puts laser where it should be (Left or Right and front or rear).
        /// </summary>
        /// <param name="multiplier">Differ between front and rear.</param>
        private void MoveLaser(int multiplier)
        {
            // The multiplier selects front or rear, and the select step passes the current axle
            // number. The values 76 and 10 are layout offsets passed to LocationOfLaser.
            this.pictureBoxLaser.Location = this.calc.LocationOfLaser(
                multiplier,
                this.pictureBoxVehicle.Location.X,
                pictureBoxVehicle.Width,
                pictureBoxLaser.Width,
                this.controller.VehicleCriteria.RightHandDrive,
                pictureBoxFrontScales.Location.Y + pictureBoxFrontScales.Height,
                76,
                10);
        }


        /// <summary>
        ///  Moves to next step.
        /// </summary>
        /// <param name="step">The step to move next.</param>
        private void MoveStep(int step)
        {
            // Any step value without a matching case leaves the display unchanged. The CanGoNext
            // and CanGoPrevious flags stop navigation beyond the first and last steps.
            switch (step)
            {

                // Opening step. The zero value is shown with the steering picture, and the spinner
                // is hidden.
                case (int)LaserStep.StepZero:
                    this.canGoNext = true;
                    this.canGoPrevios = false;
                    this.pictureBoxSteeringDirection.Image = CALVENIA.LaserAM.Properties.Resources.ratt_01;
                    this.pictureBoxSteeringDirection.Visible= true;
                    this.labelFrontResult.Visible = true;
                    this.labelRearResult.Visible = true;
                    this.labelScale2.Visible = false;
                    this.labelCalculatedZeroValue.Visible = true;
                    this.labelSteeringToZeroValue.Visible = true;
                    this.panelInputAndTargets.Visible = true;
                    this.numericUpDownCurrentValue.Visible = false;
                    this.labelScale2.Visible = false;
                    this.labelSteeringToZeroValue.Visible = false;

                    // At the first step, the small scale dot marks the calculated zero value and
                    // not the user's reading.
                    this.targetScaleValue = this.wheelOneZeroScaleValue;
                    this.labelCalculatedZeroValue.Text = this.wheelOneZeroScaleValue.ToString();
                    // Places the laser in the front position. The select step moves it to the
                    // current axle.
                    this.MoveLaser(1);
                    break;
                // Input step: the spinner replaces the zero value label, and the laser moves to
                // the current axle.
                case (int)LaserStep.StepSelectCurrentValue:

                    this.canGoNext = true;
                    this.canGoPrevios = true;
                    this.MoveLaser(this.controller.CurrentAxleNumber);
                    this.numericUpDownCurrentValue.Visible = true;
                    this.pictureBoxSteeringToZero.Visible = false;
                    this.pictureBoxSteeringDirection.Visible = false;
                    this.labelFrontResult.Visible = false;
                    this.labelRearResult.Visible = false;
                    this.labelScale2.Visible = true;
                    this.labelCalculatedZeroValue.Visible = false;
                    this.labelSteeringToZeroValue.Visible = false;

                    // If no reading has been entered yet, the edit box is blanked and the dot
                    // target is set to -100000. ValidateInput then blocks Next until text is
                    // present.
                    if (this.wheelPosition != this.controller.NoValue)
                    {
                        // Setting Value can raise ValueChanged, which writes the same whole number
                        // back into wheelPosition and targetScaleValue. The stored reading only
                        // comes from the spinner, so it is within 0 to 400.
                        this.numericUpDownCurrentValue.Value = Convert.ToInt32(this.wheelPosition);
                        targetScaleValue = Convert.ToInt32(this.wheelPosition);
                    }
                    else
                    {
                        // Controls[1] is the text part of the NumericUpDown. Clearing it shows an
                        // empty box without changing Value, so ValueChanged is not raised.
                        this.numericUpDownCurrentValue.Controls[1].Text = "";
                        targetScaleValue = -100000;
                    }

                    this.numericUpDownCurrentValue.Visible = true;
                    // Refresh repaints the dot now instead of waiting for a queued paint.
                    this.pictureBoxSmallScale.Refresh();
                    // Puts focus on the text part so the user can type the reading directly.
                    this.numericUpDownCurrentValue.Controls[1].Focus();
                    this.panelResult.Visible = false;
                    this.panelInstructionSteps.Visible = true;
                    // Returning here from the result step means the measurement no longer counts
                    // as finished.
                    this.finishedMeasure = false;

                    break;
                // Final step: it shows the result panel and disables Next, so Save is the only way
                // forward.
                case (int)LaserStep.StepResult:
                    this.canGoNext = false;
                    this.canGoPrevios = true;
                    this.panelResult.Visible = true;
                    this.panelInstructionSteps.Visible = false;
                    // The result must be calculated before Invalidate, so that the paint handler
                    // draws the new difference.
                    this.CalculateResult();
                    this.pictureBoxMainAxle.Invalidate();
                    this.finishedMeasure = true;
                    break;

                // Any other step value changes nothing, including the navigation flags.
                default:
                    break;
            }
        }
        /// <summary>
        /// Method: CalculateResult
        ///  Calculate zero wheel and steering axle target
        /// </summary>
        private void CalculateResult()
        {
            // The difference between the second zero value and the reading is divided by the back
            // distance of the current left wheel. For example, 6 / 2 gives 3 mm/m.
            double difference = calc.TwinsteerTarget(wheelTwoZeroScaleValue, wheelPosition);
            // difference is a double, so a BackDistance of zero gives infinity or NaN instead of
            // throwing.
            this.zeroWheelDifferenceMilimeterPerMeter = difference / controller.CurrentLeftWheel.BackDistance;
            // Writes the result as millimetres per metre text. The NoValue marker is passed
            // through to FormatAngleText.
            this.labelTwinsteer.Text = formatData.FormatAngleText(this.zeroWheelDifferenceMilimeterPerMeter, false, 
                AngleUnit.MilimeterPerMeter, this.controller.NoValue);
        }

        /// <summary>
        /// Replaces the designer's A1/B1 texts with A2/B2 for the mirrored layout and moves the
        /// panels to fixed positions.
        /// </summary>
        private void PositionRightHandDrive()
        {
            this.labelFrontResult.Text = "A2 =";
            this.labelRearResult.Text = "B2";
            this.labelScale2.Text = "B2 =";
            this.labelFrontScale.Text = "A2";
            this.labelRearScale.Text = "B2";

            // These are fixed pixel positions for the mirrored right-hand drive layout.
            this.panelInputAndTargets.Location = new Point(327, 226);
            this.pictureBoxSmallScale.Location = new Point(350, 326);
            this.panelInput.Location = new Point(449, 4);
            this.panelVehicle.Location = new Point(35, 1);
        }
        #region INavigation Members

        /// <summary>
        /// Read by the wizard host to decide whether Next is offered.
        /// </summary>
        public bool CanGoNext
        {
            get { return this.canGoNext; }
        }

        public bool CanGoPrevious
        {
            get { return this.canGoPrevios; }
        }

        /// <summary>
        /// Runs the check for the current step before advancing. If the check fails, moveIndex and
        /// the display stay as they are.
        /// </summary>
        public void Next()
        {
            // The step is only advanced when the input for the current step is valid. On failure
            // the error icon stays visible.
            if (this.ValidateInput(this.moveIndex))
            {
                // Incremented before MoveStep, so the new step is the one that is shown.
                this.moveIndex++;
                this.MoveStep(this.moveIndex);
                // Removes any error icon left by an earlier failed attempt.
                this.errorProvider1.Clear();
            }
        }

        /// <summary>
        /// Goes back one step without validation. The reading already entered is kept in
        /// wheelPosition.
        /// </summary>
        public void Previous()
        {
            // There is no check here, because CanGoPrevious is false at the first step.
            this.moveIndex--;
            this.MoveStep(this.moveIndex);
            this.errorProvider1.Clear();
        }

        /// <summary>
        /// Tells the host which measurement mode this control handles.
        /// </summary>
        public LaserAMMode MyMode
        {
            get { return LaserAMMode.TwinsteerWithoutPlay; }
        }
        #endregion
        /// <summary>
        ///  Makes sure that nesacery values have been set. Checks value step.
        /// </summary>
        /// <param name="step">The step controlling the input.</param>
        /// <returns>True if it is okey to continue(save) otherwise false.</returns>
        private bool ValidateInput(int step)
        {
            // Set initial flags to true
            bool rightValue = true;
            bool bothFilled = true;


            // Only the input step has anything to check. Every other step returns true.
            if (moveIndex == (int)LaserStep.StepSelectCurrentValue)
            {
                // The text is tested rather than Value, because Value is never empty. An empty
                // text box means no reading has been typed.
                if (String.IsNullOrEmpty(numericUpDownCurrentValue.Controls[1].Text))
                {
                    rightValue = false;
                    // Attaches the error text to the spinner. Next clears it after a later
                    // successful check.
                    this.errorProvider1.SetError(this.numericUpDownCurrentValue, Resources.Strings.NotValidNumber);
                    this.errorProvider1.SetIconAlignment(this.numericUpDownCurrentValue, ErrorIconAlignment.MiddleRight);
                    this.errorProvider1.SetIconPadding(this.numericUpDownCurrentValue, 3);
                }
            }
            
            // Return false if any validation flag failed, i.e. some input not ok
            if (rightValue && bothFilled)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Also raised when the select step sets Value, so the stored reading and the dot stay in
        /// step with the box.
        /// </summary>
        private void numericUpDownCurrentValue_ValueChanged(object sender, EventArgs e)
        {
            // The value lies between 0 and 400, the spinner's default minimum and its set maximum.
            // It is stored as a whole number and is used both as the saved reading and as the
            // position of the dot.
            this.wheelPosition = Convert.ToInt32(this.numericUpDownCurrentValue.Value);
            this.targetScaleValue = Convert.ToInt32(this.wheelPosition);
            // Queues a repaint, so the dot moves to the new reading.
            this.pictureBoxSmallScale.Invalidate();
        }

        /// <summary>
        /// Draws the beam that links the vehicle panel to the small scale on the instruction panel.
        /// </summary>
        private void panelInstructionSteps_Paint(object sender, PaintEventArgs e)
        {
            this.DrawLaserBetweernMiniAndLargeScale(e.Graphics);
        }

        /// <summary>
        /// Draws the dotted beam from the laser to the rear scale inside the vehicle panel.
        /// </summary>
        private void panelVehicle_Paint(object sender, PaintEventArgs e)
        {
            this.DrawLaserBeam(e.Graphics);
        }

        /// <summary>
        /// Draws a 10 by 10 red dot on the small scale at the position of targetScaleValue.
        /// </summary>
        private void pictureBoxSmallScale_Paint(object sender, PaintEventArgs e)
        {
            Graphics gra = e.Graphics;

            if (controller.VehicleCriteria.RightHandDrive)
            {
                // The dot is drawn 10 by 10 pixels at a fixed y of 45. Its x position comes from
                // the scale on the side that matches the drive side.
                Rectangle r = new System.Drawing.Rectangle(this.calc.CalculatePositionOnRightScale(this.targetScaleValue), 45, 10, 10);
                gra.FillEllipse(Brushes.Red, r);
            }
            else
            {
                Rectangle r = new System.Drawing.Rectangle(this.calc.CalculatePositionOnLeftScale(this.targetScaleValue), 45, 10, 10);
                gra.FillEllipse(Brushes.Red, r);
            }
        }
        /// <summary>
        /// The endpoints come from LineBetweenLaserAndScale, using the current positions and sizes
        /// of the laser and rear scale boxes.
        /// </summary>
        private void DrawLaserBeam(Graphics graphics)
        {
            Graphics gra = graphics;
            
            // The pen is sized from the vertical distance between the laser and the rear scale.
            using (Pen penRed = formatData.DottedPen((pictureBoxRearScales.Location.Y - pictureBoxLaser.Location.Y) + pictureBoxLaser.Size.Height))
            {
                // One pair of points is kept for each side, and only the pair for the current
                // drive side is filled and drawn.
                Point activeLaserPoint = new Point(0, 0);
                Point activePoint = new Point(0, 0);

                Point leftLaserPoint = new Point(0, 0);
                Point leftPoint = new Point(0, 0);

                if (controller.VehicleCriteria.RightHandDrive)
                {
                    // The two true flags select the right-hand layout of the line.
                    formatData.LineBetweenLaserAndScale(pictureBoxLaser.Location, pictureBoxLaser.Size, pictureBoxRearScales.Location, pictureBoxRearScales.Size, 
                        true, true, out leftLaserPoint, out leftPoint);
                    gra.DrawLine(penRed, leftLaserPoint, leftPoint);
                }
                else
                {
                    formatData.LineBetweenLaserAndScale(pictureBoxLaser.Location, pictureBoxLaser.Size, pictureBoxRearScales.Location, pictureBoxRearScales.Size, 
                        false, false, out activeLaserPoint, out activePoint);
                    gra.DrawLine(penRed, activeLaserPoint, activePoint);
                }
            }
        }

        private void DrawLaserBetweernMiniAndLargeScale(Graphics graphics)
        {
            // The pen is created for each paint and disposed by the using block.
            using (Pen penRed = new Pen(Brushes.Red, 2))
            {
                if (controller.VehicleCriteria.RightHandDrive)
                {
                    // The beam runs from the vehicle panel's edge at rear scale height plus 24 to
                    // the middle of the small scale's near edge.
                    graphics.DrawLine(penRed, new Point(this.panelVehicle.Location.X + this.panelVehicle.Width, (this.panelVehicle.Location.Y + (this.pictureBoxRearScales.Location.Y + 24))),
                        new Point(this.pictureBoxSmallScale.Location.X, this.pictureBoxSmallScale.Location.Y + (this.pictureBoxSmallScale.Height / 2)));
                }
                else
                {
                    // For left-hand drive the beam starts at the panel's left edge and ends at the
                    // small scale's right edge.
                    graphics.DrawLine(penRed, new Point(this.panelVehicle.Location.X, (this.panelVehicle.Location.Y + (this.pictureBoxRearScales.Location.Y + 24))),
                        new Point(this.pictureBoxSmallScale.Location.X + this.pictureBoxSmallScale.Width, this.pictureBoxSmallScale.Location.Y + (this.pictureBoxSmallScale.Height / 2)));
                }
            }
        }

        #region INavigation Members

        /// <summary>
        /// Property: FinishedMeasure
        ///  Return true if measurement is finished.
        /// </summary>
        public bool FinishedMeasure
        {
            // Lets the host know the result step has been reached and not yet saved.
            get { return this.finishedMeasure; }
        }

        ///<summary>
        ///Method: Save
        /// Save lays the values in to table calibrate wheel.
        ///</summary>
        public void Save()
        {
            // Only one record set is written, and the reading goes to the right wheel for
            // right-hand drive and to the left wheel otherwise.
            if (this.controller.SaveAgainstMeasure)
            {
                // Stores the result as it stands. Before the result step this is -100000.
                this.controller.MeasuredAxle.TwinSteer = zeroWheelDifferenceMilimeterPerMeter;
                if (this.controller.VehicleCriteria.RightHandDrive)
                {
                    this.controller.MeasuredRightWheel.Toe_RTZ = this.wheelPosition;
                    // The wheel record is written after its field is set, and the axle is written
                    // afterwards.
                    this.controller.UpdateMeasuredRightWheel(this.controller.MeasuredRightWheel);
                }
                else
                {
                    this.controller.MeasuredLeftWheel.Toe_LTZ = this.wheelPosition;
                    this.controller.UpdateMeasuredLeftWheel(this.controller.MeasuredLeftWheel);
                }
                // The axle update comes last, after the wheel record for the drive side.
                this.controller.UpdateMeasuredAxle(this.controller.MeasuredAxle);
            }
            else
            {
                // Same layout as the measured branch, but aimed at the adjusted records.
                controller.AdjustedAxle.TwinSteer = zeroWheelDifferenceMilimeterPerMeter;

                if (this.controller.VehicleCriteria.RightHandDrive)
                {
                    this.controller.AdjustedRightWheel.Toe_RTZ = this.wheelPosition;
                    // Unlike the measured updates, the adjusted update methods take no argument.
                    this.controller.UpdateAdjustedRightWheel();
                }
                else
                {
                    this.controller.AdjustedLeftWheel.Toe_LTZ = this.wheelPosition;
                    this.controller.UpdateAdjustedLeftWheel();
                }

                // Writes the adjusted axle that now holds the twin-steer result.
                this.controller.UpdateAdjustedAxle();
            }
            // The in-progress and finished flags are cleared after saving, so the same result is
            // not treated as pending again.
            this.controller.MeasuringInProgress = false;
            // Cleared so FinishedMeasure reports false once the result has been saved.
            this.finishedMeasure = false;
        }
        #endregion

        /// <summary>
        /// Container created in InitializeComponent. It owns errorProvider1 and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the designer container before the base control releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the control tree. panelResult and panelInstructionSteps occupy the same area, and
        /// MoveStep decides which one is visible. The constructor and PositionRightHandDrive later
        /// move several of the positions set here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LaserAMTwinsteerWithoutPlay));
            this.panelResult = new System.Windows.Forms.Panel();
            this.pictureBoxTwinsteerIkon = new System.Windows.Forms.PictureBox();
            this.labelInfo = new System.Windows.Forms.Label();
            this.labelTwinsteer = new System.Windows.Forms.Label();
            this.pictureBoxMini2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxMini1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxMainAxle = new System.Windows.Forms.PictureBox();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panelInstructionSteps = new System.Windows.Forms.Panel();
            this.panelInputAndTargets = new System.Windows.Forms.Panel();
            this.labelSteeringToZeroValue = new System.Windows.Forms.Label();
            this.labelFrontResult = new System.Windows.Forms.Label();
            this.numericUpDownCurrentValue = new System.Windows.Forms.NumericUpDown();
            this.labelScale2 = new System.Windows.Forms.Label();
            this.labelRearResult = new System.Windows.Forms.Label();
            this.labelCalculatedZeroValue = new System.Windows.Forms.Label();
            this.panelVehicle = new System.Windows.Forms.Panel();
            this.labelFrontScale = new System.Windows.Forms.Label();
            this.pictureBoxVehicle = new System.Windows.Forms.PictureBox();
            this.pictureBoxLaser = new System.Windows.Forms.PictureBox();
            this.labelRearScale = new System.Windows.Forms.Label();
            this.pictureBoxFrontScales = new System.Windows.Forms.PictureBox();
            this.pictureBoxRearScales = new System.Windows.Forms.PictureBox();
            this.pictureBoxSmallScale = new System.Windows.Forms.PictureBox();
            this.panelInput = new System.Windows.Forms.Panel();
            this.pictureBoxSteeringToZero = new System.Windows.Forms.PictureBox();
            this.pictureBoxSteeringDirection = new System.Windows.Forms.PictureBox();
            this.pictureBoxLargeScale = new System.Windows.Forms.PictureBox();
            this.panelResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTwinsteerIkon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMini2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMini1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainAxle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.panelInstructionSteps.SuspendLayout();
            this.panelInputAndTargets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCurrentValue)).BeginInit();
            this.panelVehicle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVehicle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontScales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRearScales)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmallScale)).BeginInit();
            this.panelInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSteeringToZero)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSteeringDirection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLargeScale)).BeginInit();
            this.SuspendLayout();
            // 
            // panelResult
            // 
            this.panelResult.Controls.Add(this.pictureBoxTwinsteerIkon);
            this.panelResult.Controls.Add(this.labelInfo);
            this.panelResult.Controls.Add(this.labelTwinsteer);
            this.panelResult.Controls.Add(this.pictureBoxMini2);
            this.panelResult.Controls.Add(this.pictureBoxMini1);
            this.panelResult.Controls.Add(this.pictureBoxMainAxle);
            this.panelResult.Location = new System.Drawing.Point(60, 49);
            this.panelResult.Name = "panelResult";
            this.panelResult.Size = new System.Drawing.Size(681, 403);
            this.panelResult.TabIndex = 26;
            // 
            // pictureBoxTwinsteerIkon
            // 
            this.pictureBoxTwinsteerIkon.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxTwinsteerIkon.Image")));
            this.pictureBoxTwinsteerIkon.Location = new System.Drawing.Point(363, 133);
            this.pictureBoxTwinsteerIkon.Name = "pictureBoxTwinsteerIkon";
            this.pictureBoxTwinsteerIkon.Size = new System.Drawing.Size(46, 44);
            this.pictureBoxTwinsteerIkon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxTwinsteerIkon.TabIndex = 6;
            this.pictureBoxTwinsteerIkon.TabStop = false;
            // 
            // labelInfo
            // 
            this.labelInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelInfo.Location = new System.Drawing.Point(131, 18);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Size = new System.Drawing.Size(405, 78);
            this.labelInfo.TabIndex = 5;
            this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelInfo.Visible = false;
            // 
            // labelTwinsteer
            // 
            this.labelTwinsteer.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTwinsteer.Location = new System.Drawing.Point(175, 123);
            this.labelTwinsteer.Name = "labelTwinsteer";
            this.labelTwinsteer.Size = new System.Drawing.Size(95, 25);
            this.labelTwinsteer.TabIndex = 3;
            this.labelTwinsteer.Text = "label1";
            this.labelTwinsteer.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBoxMini2
            // 
            this.pictureBoxMini2.Image = global::CALVENIA.LaserAM.Properties.Resources.jSA_NoToe_Screen;
            this.pictureBoxMini2.Location = new System.Drawing.Point(295, 160);
            this.pictureBoxMini2.Name = "pictureBoxMini2";
            this.pictureBoxMini2.Size = new System.Drawing.Size(62, 34);
            this.pictureBoxMini2.TabIndex = 2;
            this.pictureBoxMini2.TabStop = false;
            // 
            // pictureBoxMini1
            // 
            this.pictureBoxMini1.Image = global::CALVENIA.LaserAM.Properties.Resources.jSA_NoToe_Screen;
            this.pictureBoxMini1.Location = new System.Drawing.Point(295, 123);
            this.pictureBoxMini1.Name = "pictureBoxMini1";
            this.pictureBoxMini1.Size = new System.Drawing.Size(62, 31);
            this.pictureBoxMini1.TabIndex = 1;
            this.pictureBoxMini1.TabStop = false;
            // 
            // pictureBoxMainAxle
            // 
            this.pictureBoxMainAxle.Image = global::CALVENIA.LaserAM.Properties.Resources.Other_steering;
            this.pictureBoxMainAxle.Location = new System.Drawing.Point(205, 228);
            this.pictureBoxMainAxle.Name = "pictureBoxMainAxle";
            this.pictureBoxMainAxle.Size = new System.Drawing.Size(267, 135);
            this.pictureBoxMainAxle.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxMainAxle.TabIndex = 0;
            this.pictureBoxMainAxle.TabStop = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // panelInstructionSteps
            // 
            this.panelInstructionSteps.Controls.Add(this.panelInputAndTargets);
            this.panelInstructionSteps.Controls.Add(this.panelVehicle);
            this.panelInstructionSteps.Controls.Add(this.pictureBoxSmallScale);
            this.panelInstructionSteps.Controls.Add(this.panelInput);
            this.panelInstructionSteps.Controls.Add(this.pictureBoxLargeScale);
            this.panelInstructionSteps.Location = new System.Drawing.Point(4, 0);
            this.panelInstructionSteps.Name = "panelInstructionSteps";
            this.panelInstructionSteps.Size = new System.Drawing.Size(792, 501);
            this.panelInstructionSteps.TabIndex = 27;
            this.panelInstructionSteps.Paint += new System.Windows.Forms.PaintEventHandler(this.panelInstructionSteps_Paint);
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
            this.panelInputAndTargets.Size = new System.Drawing.Size(435, 88);
            this.panelInputAndTargets.TabIndex = 22;
            // 
            // labelSteeringToZeroValue
            // 
            this.labelSteeringToZeroValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelSteeringToZeroValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelSteeringToZeroValue.ForeColor = System.Drawing.Color.Red;
            this.labelSteeringToZeroValue.Location = new System.Drawing.Point(284, 4);
            this.labelSteeringToZeroValue.Name = "labelSteeringToZeroValue";
            this.labelSteeringToZeroValue.Size = new System.Drawing.Size(148, 78);
            this.labelSteeringToZeroValue.TabIndex = 13;
            this.labelSteeringToZeroValue.Text = "999";
            this.labelSteeringToZeroValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelFrontResult
            // 
            this.labelFrontResult.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelFrontResult.AutoSize = true;
            this.labelFrontResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFrontResult.Location = new System.Drawing.Point(3, 4);
            this.labelFrontResult.Name = "labelFrontResult";
            this.labelFrontResult.Size = new System.Drawing.Size(169, 73);
            this.labelFrontResult.TabIndex = 10;
            this.labelFrontResult.Text = "A1 =";
            // 
            // numericUpDownCurrentValue
            // 
            this.numericUpDownCurrentValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numericUpDownCurrentValue.ForeColor = System.Drawing.Color.Red;
            this.numericUpDownCurrentValue.Location = new System.Drawing.Point(270, 2);
            this.numericUpDownCurrentValue.Maximum = new decimal(new int[] {
            400,
            0,
            0,
            0});
            this.numericUpDownCurrentValue.Name = "numericUpDownCurrentValue";
            this.numericUpDownCurrentValue.Size = new System.Drawing.Size(145, 80);
            this.numericUpDownCurrentValue.TabIndex = 16;
            this.numericUpDownCurrentValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownCurrentValue.ValueChanged += new System.EventHandler(this.numericUpDownCurrentValue_ValueChanged);
            // 
            // labelScale2
            // 
            this.labelScale2.AutoSize = true;
            this.labelScale2.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelScale2.Location = new System.Drawing.Point(109, 4);
            this.labelScale2.Name = "labelScale2";
            this.labelScale2.Size = new System.Drawing.Size(169, 73);
            this.labelScale2.TabIndex = 14;
            this.labelScale2.Text = "B1 =";
            // 
            // labelRearResult
            // 
            this.labelRearResult.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelRearResult.AutoSize = true;
            this.labelRearResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRearResult.Location = new System.Drawing.Point(165, 4);
            this.labelRearResult.Name = "labelRearResult";
            this.labelRearResult.Size = new System.Drawing.Size(113, 73);
            this.labelRearResult.TabIndex = 11;
            this.labelRearResult.Text = "B1";
            // 
            // labelCalculatedZeroValue
            // 
            this.labelCalculatedZeroValue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelCalculatedZeroValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCalculatedZeroValue.ForeColor = System.Drawing.Color.Red;
            this.labelCalculatedZeroValue.Location = new System.Drawing.Point(284, 4);
            this.labelCalculatedZeroValue.Name = "labelCalculatedZeroValue";
            this.labelCalculatedZeroValue.Size = new System.Drawing.Size(148, 78);
            this.labelCalculatedZeroValue.TabIndex = 15;
            this.labelCalculatedZeroValue.Text = "999";
            this.labelCalculatedZeroValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.panelVehicle.TabIndex = 21;
            this.panelVehicle.Paint += new System.Windows.Forms.PaintEventHandler(this.panelVehicle_Paint);
            // 
            // labelFrontScale
            // 
            this.labelFrontScale.AutoSize = true;
            this.labelFrontScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelFrontScale.Location = new System.Drawing.Point(-2, 0);
            this.labelFrontScale.Name = "labelFrontScale";
            this.labelFrontScale.Size = new System.Drawing.Size(33, 24);
            this.labelFrontScale.TabIndex = 8;
            this.labelFrontScale.Text = "A1";
            // 
            // pictureBoxVehicle
            // 
            this.pictureBoxVehicle.Image = global::CALVENIA.LaserAM.Properties.Resources.FirstSteeringNdLeft;
            this.pictureBoxVehicle.Location = new System.Drawing.Point(75, 26);
            this.pictureBoxVehicle.Name = "pictureBoxVehicle";
            this.pictureBoxVehicle.Size = new System.Drawing.Size(134, 393);
            this.pictureBoxVehicle.TabIndex = 0;
            this.pictureBoxVehicle.TabStop = false;
            // 
            // pictureBoxLaser
            // 
            this.pictureBoxLaser.Image = global::CALVENIA.LaserAM.Properties.Resources.hjulhallare_laser_topview_left_rear;
            this.pictureBoxLaser.Location = new System.Drawing.Point(43, 74);
            this.pictureBoxLaser.Name = "pictureBoxLaser";
            this.pictureBoxLaser.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxLaser.TabIndex = 4;
            this.pictureBoxLaser.TabStop = false;
            // 
            // labelRearScale
            // 
            this.labelRearScale.AutoSize = true;
            this.labelRearScale.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRearScale.Location = new System.Drawing.Point(-2, 420);
            this.labelRearScale.Name = "labelRearScale";
            this.labelRearScale.Size = new System.Drawing.Size(32, 24);
            this.labelRearScale.TabIndex = 9;
            this.labelRearScale.Text = "B1";
            // 
            // pictureBoxFrontScales
            // 
            this.pictureBoxFrontScales.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFrontScales.Image")));
            this.pictureBoxFrontScales.Location = new System.Drawing.Point(32, -1);
            this.pictureBoxFrontScales.Name = "pictureBoxFrontScales";
            this.pictureBoxFrontScales.Size = new System.Drawing.Size(222, 26);
            this.pictureBoxFrontScales.TabIndex = 6;
            this.pictureBoxFrontScales.TabStop = false;
            // 
            // pictureBoxRearScales
            // 
            this.pictureBoxRearScales.Image = global::CALVENIA.LaserAM.Properties.Resources.rear_scales;
            this.pictureBoxRearScales.Location = new System.Drawing.Point(32, 419);
            this.pictureBoxRearScales.Name = "pictureBoxRearScales";
            this.pictureBoxRearScales.Size = new System.Drawing.Size(222, 26);
            this.pictureBoxRearScales.TabIndex = 7;
            this.pictureBoxRearScales.TabStop = false;
            // 
            // pictureBoxSmallScale
            // 
            this.pictureBoxSmallScale.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR;
            this.pictureBoxSmallScale.Location = new System.Drawing.Point(19, 326);
            this.pictureBoxSmallScale.Name = "pictureBoxSmallScale";
            this.pictureBoxSmallScale.Size = new System.Drawing.Size(409, 103);
            this.pictureBoxSmallScale.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSmallScale.TabIndex = 18;
            this.pictureBoxSmallScale.TabStop = false;
            this.pictureBoxSmallScale.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBoxSmallScale_Paint);
            // 
            // panelInput
            // 
            this.panelInput.Controls.Add(this.pictureBoxSteeringToZero);
            this.panelInput.Controls.Add(this.pictureBoxSteeringDirection);
            this.panelInput.Location = new System.Drawing.Point(0, 3);
            this.panelInput.Name = "panelInput";
            this.panelInput.Size = new System.Drawing.Size(307, 217);
            this.panelInput.TabIndex = 12;
            // 
            // pictureBoxSteeringToZero
            // 
            this.pictureBoxSteeringToZero.Image = global::CALVENIA.LaserAM.Properties.Resources.ratt_180_vh_2;
            this.pictureBoxSteeringToZero.Location = new System.Drawing.Point(161, 0);
            this.pictureBoxSteeringToZero.Name = "pictureBoxSteeringToZero";
            this.pictureBoxSteeringToZero.Size = new System.Drawing.Size(144, 217);
            this.pictureBoxSteeringToZero.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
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
            this.pictureBoxSteeringDirection.TabIndex = 5;
            this.pictureBoxSteeringDirection.TabStop = false;
            // 
            // pictureBoxLargeScale
            // 
            this.pictureBoxLargeScale.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR;
            this.pictureBoxLargeScale.Location = new System.Drawing.Point(19, 326);
            this.pictureBoxLargeScale.Name = "pictureBoxLargeScale";
            this.pictureBoxLargeScale.Size = new System.Drawing.Size(409, 103);
            this.pictureBoxLargeScale.TabIndex = 19;
            this.pictureBoxLargeScale.TabStop = false;
            this.pictureBoxLargeScale.Visible = false;
            // 
            // LaserAMTwinsteerWithoutPlay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.panelInstructionSteps);
            this.Controls.Add(this.panelResult);
            this.Name = "LaserAMTwinsteerWithoutPlay";
            this.Size = new System.Drawing.Size(800, 500);
            this.panelResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTwinsteerIkon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMini2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMini1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMainAxle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.panelInstructionSteps.ResumeLayout(false);
            this.panelInputAndTargets.ResumeLayout(false);
            this.panelInputAndTargets.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCurrentValue)).EndInit();
            this.panelVehicle.ResumeLayout(false);
            this.panelVehicle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVehicle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLaser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFrontScales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRearScales)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmallScale)).EndInit();
            this.panelInput.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSteeringToZero)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSteeringDirection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLargeScale)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Visible only at the result step, where it holds the axle drawing and the twin-steer
        /// text.
        /// </summary>
        private System.Windows.Forms.Panel panelResult;
        private System.Windows.Forms.PictureBox pictureBoxTwinsteerIkon;
        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.Label labelTwinsteer;
        private System.Windows.Forms.PictureBox pictureBoxMini2;
        private System.Windows.Forms.PictureBox pictureBoxMini1;
        private System.Windows.Forms.PictureBox pictureBoxMainAxle;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        /// <summary>
        /// Holds the scales, vehicle and input panels for the first two steps. It is hidden at the
        /// result step.
        /// </summary>
        private System.Windows.Forms.Panel panelInstructionSteps;
        private System.Windows.Forms.Panel panelInputAndTargets;
        private System.Windows.Forms.Label labelSteeringToZeroValue;
        private System.Windows.Forms.Label labelFrontResult;
        /// <summary>
        /// The reading input. Its inner text box is read and cleared directly through Controls[1].
        /// </summary>
        private System.Windows.Forms.NumericUpDown numericUpDownCurrentValue;
        private System.Windows.Forms.Label labelScale2;
        private System.Windows.Forms.Label labelRearResult;
        /// <summary>
        /// Shows wheelOneZeroScaleValue at the opening step.
        /// </summary>
        private System.Windows.Forms.Label labelCalculatedZeroValue;
        private System.Windows.Forms.Panel panelVehicle;
        private System.Windows.Forms.Label labelFrontScale;
        private System.Windows.Forms.PictureBox pictureBoxVehicle;
        /// <summary>
        /// Positioned by MoveLaser. DrawLaserBeam starts its beam here.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxLaser;
        private System.Windows.Forms.Label labelRearScale;
        private System.Windows.Forms.PictureBox pictureBoxFrontScales;
        /// <summary>
        /// Moved by SetRearScalePositions. Both laser beams use its position.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxRearScales;
        /// <summary>
        /// Its Paint handler draws the dot for targetScaleValue. Its image is swapped for
        /// right-hand drive.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBoxSmallScale;
        private System.Windows.Forms.Panel panelInput;
        private System.Windows.Forms.PictureBox pictureBoxSteeringToZero;
        private System.Windows.Forms.PictureBox pictureBoxSteeringDirection;
        private System.Windows.Forms.PictureBox pictureBoxLargeScale;
    }
}
