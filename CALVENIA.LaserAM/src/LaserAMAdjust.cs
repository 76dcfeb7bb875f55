using System;
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.cs;
using Math = System.Math;

namespace CALVENIA.LaserAM
{
    public partial class LaserAMAdjust : UserControl, INavigation
    {

        //==================
        // Member Variables
        //==================
        #region ----- Member Variables -----

        private Controller controller;
        private FormatData formatData;
        private double previousNumericUpDownScaleValue;
        private double milimeterPerMeter = 0;
        private Calculations calc;
        private int targetScaleValue = 0;
        private double newLeftToe = 0;
        private double newRightToe = 0;
        private double newWheelToe = 0;
        private bool aimFrontScale = false;
        private double toeScaleDifference = 0;
        private double frontLeftScaleValue = 0;
        private double frontRightScaleValue = 0;
        private double rearLeftScaleValue = 0;
        private double rearRightScaleValue = 0;
        private bool canGoNext = false;
        private bool canGoPrevious = false;

        #endregion

        //====================
        // Internal Functions
        //====================
        #region ----- Internal Functions ------

        #region --- Construction ---

        public LaserAMAdjust(Controller controller)
            : base()
        {
            this.InitializeComponent();
            
            this.controller = controller;
            formatData = new FormatData();   
            calc = new Calculations();

            pictureBoxVehicle.Image = controller.VehicleImage;
            pictureBoxVehicle.Size = new Size(controller.VehicleImage.Width, controller.VehicleImage.Height);

            labelZeroValue.Text = Convert.ToInt32(controller.ChangedZeroScaleValue).ToString();

            //Which scale to aim for, which means, which one we put laser beam for left/rigth 
            //wheeel towards
            if (controller.DistanceAxleToFrontScale > (controller.FrontToRearScaleDistance / 2d)) 
            {
                aimFrontScale = true;
            }

            // This needs aimFrontScale already decided and the controller's current wheel readings
            // loaded. It also sets numericUpDownCurrentValue, so it must run after
            // InitializeComponent.
            this.CalculateNewScaleAndToeValues();

            // targetScaleValue comes from CalculateNewScaleAndToeValues above, so this must follow
            // that call.
            textBox_TargetAdjustmentValue.Text = Convert.ToInt32(this.targetScaleValue).ToString();

            //Mirrored view if right hand drive
            //If it is right hand drive, the right front scale is the mini scale and the 
            //scale should then pointing left. 
            if (controller.VehicleCriteria.RightHandDrive)
            {
                SetRightSidePosition();
                // A mirrored scale image is used for right-hand drive, and PaintDots_FrontRight
                // positions the dots with the matching left-scale mapping.
                pictureBoxScale.Image = Properties.Resources.Scale_RF_LR;
            }
            else
            {
                if (aimFrontScale == true)
                {
                    // For left-hand drive aiming front, the target panel and axle panel swap
                    // vertical places. The zero label moves to the top and the vehicle image is
                    // shortened to 333 px to fit the front layout.
                    panelTargetAndScale.Location = new Point(395, 4);
                    panelAxleValues.Location = new Point(399, 271);
                    labelZeroValue.Location = new Point(8, 8);
                    pictureBoxFrontScales.Location = new Point(89, 90);
                    pictureBoxVehicle.Location = new Point(129, 126);
                    pictureBoxVehicle.Size = new Size(134, 333);
                }
            }

            if (this.aimFrontScale == true)
            {
                pictureBoxLaserLeftSide.Image = Properties.Resources.hjulhallare_laser_topview_left_front;
                pictureBoxLaserRightSide.Image = Properties.Resources.hjulhallare_laser_topview_right_front;
            }

            // The rear scales are placed below the vehicle image. This must come after the vehicle
            // image has its final position and size for the layout chosen above.
            PositionRearScales();

            pictureBoxAxle.Image = controller.BigAxleImage;

            if (aimFrontScale)
            {
                // mm-per-meter factor for one scale step, based on the distance from the axle to
                // the scale being aimed at. ValueChanged and Save both read this factor.
                milimeterPerMeter = calc.MilimeterPerMeterChange(controller.DistanceAxleToFrontScale);
            }
            else
            {
                milimeterPerMeter = calc.MilimeterPerMeterChange(controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale);
            }
               
            label_Left_Toe.Visible = true;
            label_Rigth_Toe.Visible = true;
                       
            this.pictureBoxAxle.Paint += new PaintEventHandler(pictureBoxAxle_Paint_ToeLines);
            this.pictureBoxScale.Paint += new PaintEventHandler(PaintDots_FrontRight);
            // This runs after layout and PositionRearScales, because the laser positions come from
            // the vehicle and front-scale boxes' final locations.
            MoveLaser(controller.AxleCriteria.AxleNumber);
        }
        
     
        #endregion
   
        
        #region ----- Calculations ------
        /// <summary>
        /// Calculates the scale and toe values when setting up the form.
        /// </summary>
        private void CalculateNewScaleAndToeValues()
        {
            int startScaleValueNumericFrontRight = 0;
            double rearDistance = 0;
            double frontDistance = 0;

            //Right hand drive = miniscale LF / RF      
            //Calculate the scalevalue difference between the zero values and the measured values
            if (controller.VehicleCriteria.RightHandDrive) //Right hand drive
            {
                if (aimFrontScale)
                {
                    // The aimed wheel is shifted so that its reading on the aimed scale equals the
                    // zero value. The same shift, scaled by the lever ratio and with opposite
                    // sign, is applied to the other scale, and the other wheel gets it unscaled.
                    toeScaleDifference = controller.CurrentRightWheel.FrontScale - controller.ChangedZeroScaleValue;
                    // Both distances are stored as reciprocals, so their ratio flips.
                    // frontDistance / rearDistance is rear length over front length. A zero
                    // DistanceAxleToFront, or an axle sitting on the rear scale, gives an infinite
                    // reciprocal and NaN or infinite scale values.
                    frontDistance = 1F / controller.DistanceAxleToFrontScale;
                    rearDistance = 1F / (controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale);

                    //Calculate what the old measured scale values so that we can calculate how much the
                    //laser beam should move each time we change the target value in the numeric up down                    
                    frontRightScaleValue = controller.ChangedZeroScaleValue;
                    // Lever ratio between the two scales, since frontDistance/rearDistance =
                    // (FrontToRear - DistanceAxleToFront) / DistanceAxleToFront. With the axle 3 m
                    // from the front scale and 10 m between scales, the ratio is 7/3, so a 6-step
                    // shift on the front scale becomes 14 steps at the rear.
                    rearRightScaleValue = controller.CurrentRightWheel.RearScale + (frontDistance/ rearDistance * toeScaleDifference);
                    frontLeftScaleValue = controller.CurrentLeftWheel.FrontScale + toeScaleDifference;
                    rearLeftScaleValue = controller.CurrentLeftWheel.RearScale - (frontDistance / rearDistance * toeScaleDifference);

                    //Find the different wheel toe values
                    newLeftToe = calc.CalculateWheelToe(frontLeftScaleValue, rearLeftScaleValue, controller.FrontToRearScaleDistance);
                    newRightToe = calc.CalculateWheelToe(frontRightScaleValue, rearRightScaleValue, controller.FrontToRearScaleDistance);

                    //Calculates the new laser beam position for the target value 
                    targetScaleValue = Convert.ToInt32(calc.FrontWheelToeTargetAdjustmentValue(controller.DistanceAxleToFrontScale, frontLeftScaleValue, controller.TargetTotalToe, newRightToe + newLeftToe));

        

                    // The up-down control starts at the adjustable wheel's current reading on the
                    // aimed scale, not at the target. Each later step is measured from this value
                    // in numericUpDownCurrentValue_ValueChanged.
                    startScaleValueNumericFrontRight = Convert.ToInt32(frontLeftScaleValue);
                }
                else
                {
                    toeScaleDifference = controller.CurrentRightWheel.RearScale - controller.ChangedZeroScaleValue;
                    frontDistance = 1F / controller.DistanceAxleToFrontScale;
                    rearDistance = 1F / (controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale);
                    //Calculate what the old measured scale values so that we can calculate how much the
                    //laser beam should move each time we change the target value in the numeric up down                    
                    frontRightScaleValue = controller.CurrentRightWheel.FrontScale + (rearDistance / frontDistance * toeScaleDifference);
                    rearRightScaleValue = controller.ChangedZeroScaleValue;
                    frontLeftScaleValue = controller.CurrentLeftWheel.FrontScale - (rearDistance / frontDistance * toeScaleDifference);
                    rearLeftScaleValue = controller.CurrentLeftWheel.RearScale + toeScaleDifference;

                    //Find the different wheel toe values
                    newLeftToe = calc.CalculateWheelToe(frontLeftScaleValue, rearLeftScaleValue, controller.FrontToRearScaleDistance);
                    newRightToe = calc.CalculateWheelToe(frontRightScaleValue, rearRightScaleValue, controller.FrontToRearScaleDistance);

                    targetScaleValue = Convert.ToInt32(calc.RearWheelToeTargetAdjustmentValue(controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale, rearLeftScaleValue, controller.TargetTotalToe, newRightToe + newLeftToe));
                    
                    startScaleValueNumericFrontRight = Convert.ToInt32(rearLeftScaleValue);
                }
                // newWheelToe tracks the wheel the operator adjusts: left for right-hand drive,
                // right otherwise. ValueChanged writes it back to the same side.
                newWheelToe = newLeftToe;
            }
            else
            {
                if (aimFrontScale)
                {
                    // For left-hand drive the left wheel is the reference on the zero value and
                    // the right wheel is the one moved by the control. Right-hand drive does the
                    // mirror of this.
                    toeScaleDifference = controller.CurrentLeftWheel.FrontScale - controller.ChangedZeroScaleValue;
                    frontDistance = 1F / controller.DistanceAxleToFrontScale;
                    rearDistance = 1F / (controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale);

                    //Calculate what the old measured scale values so that we can calculate how much the
                    //laser beam should move each time we change the target value in the numeric up down                    
                    frontRightScaleValue = controller.CurrentRightWheel.FrontScale + toeScaleDifference; ;
                    rearRightScaleValue = controller.CurrentRightWheel.RearScale - (frontDistance / rearDistance * toeScaleDifference);
                    frontLeftScaleValue = controller.ChangedZeroScaleValue;
                    rearLeftScaleValue = controller.CurrentLeftWheel.RearScale + (frontDistance / rearDistance * toeScaleDifference);

                    //Find the different wheel toe values
                    newLeftToe = calc.CalculateWheelToe(frontLeftScaleValue, rearLeftScaleValue, controller.FrontToRearScaleDistance);
                    newRightToe = calc.CalculateWheelToe(frontRightScaleValue, rearRightScaleValue, controller.FrontToRearScaleDistance);

                    //Calculates the new laser beam position for the target value 
                    targetScaleValue = Convert.ToInt32(calc.FrontWheelToeTargetAdjustmentValue(controller.DistanceAxleToFrontScale, frontRightScaleValue, controller.TargetTotalToe, newRightToe + newLeftToe));

                    
                    startScaleValueNumericFrontRight = Convert.ToInt32(frontRightScaleValue);
                }
                else
                {
                    toeScaleDifference = controller.CurrentLeftWheel.RearScale - controller.ChangedZeroScaleValue;
                    frontDistance = 1F / controller.DistanceAxleToFrontScale;
                    rearDistance = 1F / (controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale);
                    //Calculate what the old measured scale values so that we can calculate how much the
                    //laser beam should move each time we change the target value in the numeric up down                    
                    frontRightScaleValue = controller.CurrentRightWheel.FrontScale - (rearDistance / frontDistance * toeScaleDifference); ;
                    rearRightScaleValue = controller.CurrentRightWheel.RearScale + toeScaleDifference;
                    frontLeftScaleValue = controller.CurrentLeftWheel.FrontScale + (rearDistance / frontDistance * toeScaleDifference);
                    rearLeftScaleValue = controller.ChangedZeroScaleValue;

                    //Find the different wheel toe values
                    newLeftToe = calc.CalculateWheelToe(frontLeftScaleValue, rearLeftScaleValue, controller.FrontToRearScaleDistance);
                    newRightToe = calc.CalculateWheelToe(frontRightScaleValue, rearRightScaleValue, controller.FrontToRearScaleDistance);

                    targetScaleValue = Convert.ToInt32(calc.RearWheelToeTargetAdjustmentValue(controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale, rearRightScaleValue, controller.TargetTotalToe, newRightToe + newLeftToe));
                    
                    startScaleValueNumericFrontRight = Convert.ToInt32(rearRightScaleValue);
                }
                newWheelToe = newRightToe;    
            }

            //Make sure the start values is is within the limit
            if (startScaleValueNumericFrontRight < 0) startScaleValueNumericFrontRight = 0;
            if (startScaleValueNumericFrontRight > 400) startScaleValueNumericFrontRight = 400;

            // previousNumericUpDownScaleValue must be set before Value. Assigning Value raises
            // ValueChanged, and that handler reads this field for the step size. If the order were
            // swapped, the first real step would count from the stale value.
            previousNumericUpDownScaleValue = startScaleValueNumericFrontRight;
            // When this differs from the designer default of 400, ValueChanged fires here during
            // construction. It sets MeasuringInProgress and applies a toe change of
            // milimeterPerMeter times 0. milimeterPerMeter is still 0 at this point because it is
            // set later in the constructor.
            numericUpDownCurrentValue.Value = startScaleValueNumericFrontRight;            
        }
        #endregion

        #region ----- Position Control ------

        /// <summary>
        /// Places the laser images beside the wheels of the given axle.
        /// Linear axles get their lasers a bit further down.
        /// </summary>
        private void MoveLaser(int multipler)
        {
            int extraOffsetY = 0;
            if ((AxleTypes)controller.AxleCriteria.AxleType == AxleTypes.Linear)
            {
                extraOffsetY = 7;
            }

            // Lasers sit just below the front scales. Linear axle pictures need 7 px more.
            int laserTop = pictureBoxFrontScales.Location.Y + pictureBoxFrontScales.Height + extraOffsetY;
            pictureBoxLaserLeftSide.Location = calc.LocationOfLaser(multipler, pictureBoxVehicle.Location.X, pictureBoxVehicle.Size.Width, pictureBoxLaserLeftSide.Size.Width, false, laserTop, 76, 10);
            pictureBoxLaserRightSide.Location = calc.LocationOfLaser(multipler, pictureBoxVehicle.Location.X, pictureBoxVehicle.Size.Width, pictureBoxLaserRightSide.Size.Width, true, laserTop, 76, 10);
        }

        /// <summary>
        /// Mirrored view if right handed drive
        /// </summary>
        private void SetRightSidePosition()
        {
            if (aimFrontScale)
            {
                panelAxleValues.Location = new Point(14, 269);
                panelTargetAndScale.Location = new Point(14, 4);
                pictureBoxFrontScales.Location = new Point(460, 90);
                pictureBoxVehicle.Location = new System.Drawing.Point(500, 126);
                labelZeroValue.Location = new Point(645, 8);
            }
            else
            {
                panelAxleValues.Location = new Point(14, 17);
                panelTargetAndScale.Location = new Point(14, 269);
                pictureBoxFrontScales.Location = new Point(460, 6);
                pictureBoxVehicle.Location = new System.Drawing.Point(500, 42);
                labelZeroValue.Location = new Point(645, 413);
            }
        }


        private void PositionRearScales()
        {
            // Rear scales keep the front scales' X, so the beams and connector lines meet both at
            // the same horizontal position.
            pictureBoxRearScales.Location = new Point(pictureBoxFrontScales.Location.X, pictureBoxVehicle.Location.Y + pictureBoxVehicle.Height);
        }


        #endregion

        private void pictureBoxAxle_Paint_ToeLines(object sender, PaintEventArgs e)
        {
            double left = newLeftToe;
            double right = newRightToe;
            Graphics g = e.Graphics;
            int yPosition = 0;
            int yPositionOutOfSquare = 0;
            // Toe is clamped to plus or minus 8 only for drawing, so that lines stay inside the
            // axle picture. The out-of-square line uses the unclamped values.
            if (left < -8) left = -8;
            if (left > 8) left = 8;
            if (right < -8) right = -8;
            if (right > 8) right = 8;

            int leftPosition = 0, xRight = 0, xLeft = 0;

            leftPosition = calc.LeftToeImageCoordinate(left);
            xRight = calc.RightToeImageCoordinate(right);
            xLeft = calc.OutOfSquareImageCoordinate(calc.CalculateOutOfSquare(this.newRightToe, this.newLeftToe));

            using (Pen p = new Pen(Brushes.Red, 3F))
            {
                //Calculate different values for the toe lines
                //Not all axles have the same width on the picture
                AxleTypes axleType = (AxleTypes)controller.AxleCriteria.AxleType;
                // Pixel start points and heights are tuned per axle picture, because each image
                // puts its wheels at different places. Axle types not listed draw no toe lines.
                switch (axleType)
                {
                    //Standard    
                    case AxleTypes.Standard://Class 0                 
                        yPosition = 4;
                        g.DrawLine(p, 37, 131, leftPosition + 37, yPosition);
                        g.DrawLine(p, 231, 131, xRight, yPosition);
                        break;

                    // 3 axle *2 
                    case AxleTypes.ThreeAxleFirst: //Class 1                  
                        yPosition = 6;
                        g.DrawLine(p, 36, 130, leftPosition + 36, yPosition);
                        g.DrawLine(p, 230, 130, xRight, yPosition);
                        break;

                    //4 or 5 axles *2
                    case AxleTypes.FourAxlesSecond: //Class 2

                        yPosition = 6;
                        yPositionOutOfSquare = 48;
                        g.DrawLine(p, 48, 130, leftPosition + 48, yPosition);
                        g.DrawLine(p, 210, 130, xRight - 20, yPosition);
                        g.DrawLine(p, 6, 78, 274, xLeft - 6);
                        break;

                    case AxleTypes.ThreeAxlesSecond:
                        yPosition = 6;
                        g.DrawLine(p, 35, 132, leftPosition + 35, yPosition);
                        g.DrawLine(p, 231, 132, xRight + 1, yPosition);
                        g.DrawLine(p, 11, 76, 274, xLeft - 8);
                        break;
                    case AxleTypes.ThreeAxleSecondRear:
                        yPosition = 6;
                        yPositionOutOfSquare = 49;
                        g.DrawLine(p, 49, 130, leftPosition + 49, yPosition);
                        g.DrawLine(p, 210, 130, xRight - 20, yPosition);
                        g.DrawLine(p, 6, 78, 274, xLeft - 6);
                        break;

                    case AxleTypes.Linear: //Class 4
                        if (controller.VehicleCriteria.RightHandDrive)
                        {
                            g.DrawLine(p, 37, 130, 37 + leftPosition, 33);
                            g.DrawLine(p, 228, 130, xRight - 2, 33);
                        }
                        else
                        {
                            g.DrawLine(p, 38, 174, 37 + leftPosition, 47);
                            g.DrawLine(p, 233, 174, xRight, 47);
                        }
                        break;

                    case AxleTypes.ThirdAxle: //Class 6

                        g.DrawLine(p, 34, 131, 34 + leftPosition, 10);
                        g.DrawLine(p, 230, 131, xRight, 10);
                        g.DrawLine(p, 8, 77, 259, xLeft - 8);
                        break;

                    case AxleTypes.IntoVehicle: //Class 10

                        if (controller.CurrentAxle.Driven) //Driven
                        {
                            g.DrawLine(p, 40, 128, 40 + leftPosition, 4);
                            g.DrawLine(p, 227, 128, xRight, 4);
                            g.DrawLine(p, 11, 74, 263, xLeft - 9);
                        }
                        else
                        {
                            g.DrawLine(p, 35, 128, 35 + leftPosition, 4);
                            g.DrawLine(p, 231, 128, xRight, 4);
                            g.DrawLine(p, 11, 74, 263, xLeft - 9);
                        }

                        break;
              
                }
            }
        }
        
        /// <summary>
        /// Draw the dots on the miniscale which show where the laser beam
        /// should be
        /// </summary>
        /// <param name="e"></param>
        private void PaintDots_FrontRight(object sender, PaintEventArgs e)
        {
          
            Graphics g = e.Graphics;

            if (controller.VehicleCriteria.RightHandDrive)
            {
                // The LightGreen target dot is 12 px and shifted 1 px left, so it rings the 10 px
                // red current dot when they match. Right-hand drive uses the left-scale mapping
                // because the scale image is mirrored.
                Rectangle targetScaleValue = new Rectangle(calc.CalculatePositionOnLeftScale(this.targetScaleValue) - 1, 44, 12, 12);
                g.FillEllipse(Brushes.LightGreen, targetScaleValue);
                Rectangle currentValue = new Rectangle(calc.CalculatePositionOnLeftScale(Convert.ToInt32(this.numericUpDownCurrentValue.Value)), 45, 10, 10);
                g.FillEllipse(Brushes.Red, currentValue);
            }
            else
            {
                Rectangle targetScaleValue = new Rectangle(calc.CalculatePositionOnRightScale(this.targetScaleValue) - 1, 44, 12, 12);
                g.FillEllipse(Brushes.LightGreen, targetScaleValue);
                int currentMeasuredValue = Convert.ToInt32(this.numericUpDownCurrentValue.Value);
                Rectangle currentValue = new Rectangle(calc.CalculatePositionOnRightScale(currentMeasuredValue), 45, 10, 10);
                g.FillEllipse(Brushes.Red, currentValue);
            }
            
        }

        private void numericUpDownCurrentValue_ValueChanged(object sender, EventArgs e)
        {
            controller.MeasuringInProgress = true;
            // The step size is taken as whole scale units. Each unit moves the wheel toe by
            // milimeterPerMeter.
            int scaleValueDifference = System.Math.Abs(Convert.ToInt32(previousNumericUpDownScaleValue)- Convert.ToInt32(numericUpDownCurrentValue.Value));

            //New measuring number is lager than the prevoius return difference
            if (previousNumericUpDownScaleValue < Convert.ToDouble(this.numericUpDownCurrentValue.Value))
            {
                //front
                if (aimFrontScale)
                {
                    newWheelToe += (milimeterPerMeter * scaleValueDifference);
                }
                else//el
                {
                    newWheelToe -= (milimeterPerMeter * scaleValueDifference);
                }
            }

            //New measuring number is less than the prevoius return difference
            if (previousNumericUpDownScaleValue > Convert.ToDouble(this.numericUpDownCurrentValue.Value))
            {
                //front
                if (aimFrontScale)
                {
                    newWheelToe -= (milimeterPerMeter * scaleValueDifference);
                }
                else // el
                {
                    newWheelToe += (milimeterPerMeter * scaleValueDifference);
                }
            }

            //Update left or right toe
            if(controller.VehicleCriteria.RightHandDrive)
            {
                newLeftToe = newWheelToe;
            }
            else
            {
                newRightToe = newWheelToe;
            }
           

            // Rounding to 0.1 each step lets small errors build up. newWheelToe itself stays
            // unrounded, so the next step continues from the exact value.
            newLeftToe = System.Math.Round(newLeftToe, 1, MidpointRounding.ToEven);
            newRightToe = System.Math.Round(newRightToe, 1, MidpointRounding.ToEven);

            //Set previous value before new numeric up down value is entered
            //This then becomes the previous value after the new number is entered
            previousNumericUpDownScaleValue = Convert.ToDouble(numericUpDownCurrentValue.Value);

            //Update the different values
            label_Rigth_Toe.Text = newRightToe.ToString("f1");
            labelTotalToe.Text = calc.CalculateTotalToe(newRightToe, newLeftToe).ToString("f1");
            label_Left_Toe.Text = newLeftToe.ToString("f1");
            
            //Repaint dots and toelines.
            this.pictureBoxAxle.Invalidate();
            this.pictureBoxScale.Invalidate();

        }

        private void button3_Click(object sender, EventArgs e)
        {
            this.Save();
        }

        /// <summary>
        /// Saves the adjusted wheel and axle values
        /// </summary>
        public void Save()
        {  
            //Save left side
            try
            {
                if (controller.VehicleCriteria.RightHandDrive)
                {
                    if (aimFrontScale)
                    {
                        //Save old laser beam scale value, so that we can use it in distance program
                        //(difference between new toe value and previous toe value)

                        double scaleDifference = Convert.ToInt32(numericUpDownCurrentValue.Value) - frontLeftScaleValue;

                        //Save the new front values
                        frontLeftScaleValue = Convert.ToDouble(numericUpDownCurrentValue.Value);
                        rearLeftScaleValue = rearLeftScaleValue - (scaleDifference * (controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale) / (double)controller.DistanceAxleToFrontScale);
                    }
                    else //El this case we aim for bak scales
                    {
                        //Save old laser beam scale value, so that we can use it in distance program
                        //(difference between new toe value and previous toe value)

                        double scaleDifference = Convert.ToInt32(numericUpDownCurrentValue.Value) - rearLeftScaleValue;
                        //Save the new rear values
                        frontLeftScaleValue = frontLeftScaleValue - (scaleDifference * controller.DistanceAxleToFrontScale / (double)(controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale));
                        rearLeftScaleValue = Convert.ToDouble(numericUpDownCurrentValue.Value);
                    }
                }
                else //El (left handed drive)
                {
                    if (aimFrontScale)
                    {
                        //Save old laser beam scale value, so that we can use it in distance program
                        //(difference between new toe value and previous toe value)

                        double scaleDifference = Convert.ToInt32(numericUpDownCurrentValue.Value) - frontRightScaleValue;

                        //Save the new front values
                        frontRightScaleValue = Convert.ToDouble(numericUpDownCurrentValue.Value);
                        rearRightScaleValue = rearRightScaleValue - (scaleDifference * (controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale) / (double)controller.DistanceAxleToFrontScale);
                    }
                    else //El this case we aim for back scales
                    {
                        //Save old laser beam scale value, so that we can use it in distance program
                        //(difference between new toe value and previous toe value)

                        double scaleDifference = Convert.ToInt32(numericUpDownCurrentValue.Value) - rearRightScaleValue;

                        //Save the new rear values
                        frontRightScaleValue = frontRightScaleValue - (scaleDifference * controller.DistanceAxleToFrontScale / (double)(controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale));
                        rearRightScaleValue = Convert.ToDouble(numericUpDownCurrentValue.Value);
                    }
                }

                //Save the adjusted values for the axle
                //LEFT WHEEL
                //Toe value
                controller.AdjustedLeftWheel.Toe = newLeftToe;

                //Distances
                controller.AdjustedLeftWheel.FrontDistance = controller.DistanceAxleToFrontScale;
                controller.AdjustedLeftWheel.BackDistance = controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale;

                //Scale values
                controller.AdjustedLeftWheel.FrontScale = Convert.ToInt32(frontLeftScaleValue);
                controller.AdjustedLeftWheel.RearScale = Convert.ToInt32(rearLeftScaleValue);

                //Update the axle, store it in the published values component
                //this causes a rebind.  A good think because if the operator wants to go 
                //back, the values he has adjusted is still there
                controller.UpdateAdjustedLeftWheel();

                //RIGTH WHEEL
                controller.AdjustedRightWheel.Toe = newRightToe;

                //Distances
                controller.AdjustedRightWheel.FrontDistance = controller.DistanceAxleToFrontScale;
                controller.AdjustedRightWheel.BackDistance = controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale;

                //Scale values
                controller.AdjustedRightWheel.FrontScale = Convert.ToInt32(frontRightScaleValue);
                controller.AdjustedRightWheel.RearScale = Convert.ToInt32(rearRightScaleValue);

                //Update the axle, store it in the published values component
                //this causes a rebind.  A good think because if the operator wants to go 
                //back, the values he has adjusted is still there
                controller.UpdateAdjustedRightWheel();

                //Calclated values for axle

                controller.AdjustedAxle.TotalToe = calc.CalculateTotalToe(newRightToe, newLeftToe);
                controller.AdjustedAxle.OutOfSquare = calc.CalculateOutOfSquare(newRightToe, newLeftToe);

                controller.UpdateAdjustedAxle();
                // This is reached only when every update succeeds. If an exception is shown in the
                // message box, MeasuringInProgress stays true.
                controller.MeasuringInProgress = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
              
        private void DrawBetweenMiniScaleAndLargeScale(Graphics g)
        {
            Pen p = new Pen(Brushes.Red, 2F);

            if (controller.VehicleCriteria.RightHandDrive)
            {
                if (aimFrontScale)
                {
                    g.DrawLine(p, new Point(panelTargetAndScale.Location.X + panelTargetAndScale.Size.Width, panelTargetAndScale.Location.Y + pictureBoxScale.Height + (pictureBoxScale.Height / 2)), new Point(pictureBoxFrontScales.Location.X, pictureBoxFrontScales.Location.Y + 19));
                }
                else
                {
                    g.DrawLine(p, new Point(panelTargetAndScale.Location.X + panelTargetAndScale.Width, panelTargetAndScale.Location.Y + pictureBoxScale.Height + (pictureBoxScale.Height / 2)), new Point(this.pictureBoxRearScales.Location.X, this.pictureBoxRearScales.Location.Y + 24));
                }
            }
            else
            {
                if (aimFrontScale)
                {
                    g.DrawLine(p, new Point(pictureBoxFrontScales.Location.X + pictureBoxFrontScales.Width, pictureBoxFrontScales.Location.Y + 12), new Point(panelTargetAndScale.Location.X, panelTargetAndScale.Location.Y + pictureBoxScale.Height + (pictureBoxScale.Height / 2)));
                }
                else
                {
                    g.DrawLine(p, new Point(pictureBoxRearScales.Location.X + pictureBoxRearScales.Width, pictureBoxRearScales.Location.Y + 24), new Point(panelTargetAndScale.Location.X, panelTargetAndScale.Location.Y + pictureBoxScale.Height + (pictureBoxAxle.Height / 2)));
                }
            }

        }

        private void LaserAMAdjust_Paint(object sender, PaintEventArgs e)
        {
            this.DrawBetweenMiniScaleAndLargeScale(e.Graphics); 
            this.DrawBetweenMiniScaleAndZeroLabel(e.Graphics);
            this.DrawLaserBeams(e.Graphics);
        }

        private void DrawLaserBeams(Graphics graphics)
        {
            // The dash pattern's length argument is the vertical span from the laser boxes to the
            // rear scales.
            using (Pen dottedPen = formatData.DottedPen(pictureBoxRearScales.Location.Y - pictureBoxLaserLeftSide.Location.Y + pictureBoxLaserLeftSide.Height))
            {
                Point startLeft = new Point();
                Point endLeft = new Point();
                Point startRight = new Point();
                Point endRight = new Point();

                if (aimFrontScale)
                {
                    formatData.LineBetweenLaserAndScale(pictureBoxLaserLeftSide.Location, pictureBoxLaserLeftSide.Size, pictureBoxFrontScales.Location, pictureBoxFrontScales.Size, false, true, out startLeft, out endLeft);
                    formatData.LineBetweenLaserAndScale(pictureBoxLaserRightSide.Location, pictureBoxLaserRightSide.Size, pictureBoxFrontScales.Location, pictureBoxFrontScales.Size, true, true, out startRight, out endRight);
                }
                else
                {
                    formatData.LineBetweenLaserAndScale(pictureBoxLaserLeftSide.Location, pictureBoxLaserLeftSide.Size, pictureBoxRearScales.Location, pictureBoxRearScales.Size, false, false, out startLeft, out endLeft);
                    formatData.LineBetweenLaserAndScale(pictureBoxLaserRightSide.Location, pictureBoxLaserRightSide.Size, pictureBoxRearScales.Location, pictureBoxRearScales.Size, true, false, out startRight, out endRight);
                }

                graphics.DrawLine(dottedPen, startLeft, endLeft);
                graphics.DrawLine(dottedPen, startRight, endRight);
            }
        }

        private void DrawBetweenMiniScaleAndZeroLabel(Graphics g)
        {
            Pen p = new Pen(Brushes.Red, 2F);

            if (controller.VehicleCriteria.RightHandDrive)
            {
                if (aimFrontScale)
                {
                    g.DrawLine(p, new Point(pictureBoxFrontScales.Location.X + pictureBoxFrontScales.Size.Width, pictureBoxFrontScales.Location.Y + 12), new Point(labelZeroValue.Location.X + (labelZeroValue.Size.Width / 2), labelZeroValue.Location.Y + labelZeroValue.Height));
                }
                else
                {
                    g.DrawLine(p, new Point(labelZeroValue.Location.X + (labelZeroValue.Width / 2), labelZeroValue.Location.Y), new Point(pictureBoxRearScales.Location.X + pictureBoxRearScales.Width, pictureBoxRearScales.Location.Y + 24));
                }
            }
            else
            {
                if (aimFrontScale)
                {
                    g.DrawLine(p, new Point(pictureBoxFrontScales.Location.X, pictureBoxFrontScales.Location.Y + 12), new Point(labelZeroValue.Location.X + (labelZeroValue.Size.Width / 2), labelZeroValue.Location.Y + labelZeroValue.Size.Height));
                }
                else
                {
                    g.DrawLine(p, new Point(pictureBoxRearScales.Location.X, pictureBoxRearScales.Location.Y + 24), new Point(labelZeroValue.Location.X + (labelZeroValue.Width / 2), labelZeroValue.Location.Y));
                }
            }
        }

        private void pictureBoxScale_MouseClick(object sender, MouseEventArgs e)
        {
        }
        #endregion

        #region INavigation Members

        public bool CanGoNext
        {
            get { return canGoNext; }
        }

        public bool CanGoPrevious
        {
            get { return canGoPrevious; }
        }

        public void Next()
        {
            //None, this is final
        }

        public void Previous()
        {
            //None, the previous view has his methods, we just do not want the laseram, car and measureing
            //buttons to be shown on that layer
        }

        public LaserAMMode MyMode
        {
            get { return LaserAMMode.Adjust; }
        }

        #endregion
    }
}
