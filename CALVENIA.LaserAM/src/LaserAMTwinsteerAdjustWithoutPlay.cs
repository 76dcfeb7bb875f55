/*
 * Shows a two-step twinsteer adjustment screen: a drawing of the vehicle with a laser holder
 * beside it, and a scale picture whose dots mark target and current readings. The constructor
 * picks the wheel side from RightHandDrive and lays out the controls for that side. It reads toe,
 * rear scale and back distance from the adjusted values when they exist and from the measured ones
 * otherwise, and turns them into rounded scale targets through Calculations. The host moves
 * between steps through INavigation. Step 0 shows the locked-steering target for the steering-axle
 * wheel; step 1 shows the current axle's target beside a NumericUpDown, and changing it moves
 * wheelPosition, the red dot and the angle label.
 */
#region Using Directives

using System;
using CALVENIA.Math;


#endregion
using System.Drawing;
using System.Windows.Forms;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.LaserAM
{
    public partial class LaserAMTwinsteerAdjustWithoutPlay : UserControl, INavigation
    {
        /// <summary>
        /// Computes the scale targets, laser placement and dot x positions used throughout the
        /// control.
        /// </summary>
        private Calculations calc;
        /// <summary>
        /// X source for the green target dot on the scale; set from zeroWheelValueCurrentAxle and
        /// drawn only at step 1.
        /// </summary>
        private double scaleTargetValue = 0;
        private double twinsteer = 0;
        /// <summary>
        /// Current wheel position on the scale. It starts at Toe_RTZ or Toe_LTZ and is shifted by
        /// whole steps as the NumericUpDown changes, so any fractional part it started with is
        /// kept.
        /// </summary>
        private double wheelPosition = 0;
        private double measuredToe = 0;
        private double measuredRearScaleValue = 0;
        private double measuredBackDistance = 0;
        /// <summary>
        /// Target for the current axle's wheel, rounded to a whole number by Convert.ToInt32 but
        /// stored as double.
        /// </summary>
        private double zeroWheelValueCurrentAxle = 0;
        /// <summary>
        /// Target for the steering-axle wheel; shown in labelToZero and used as the red dot
        /// position at step 0.
        /// </summary>
        private double zeroValueForFirstWheel = 0;
        private double redDot = -100000; //this can not be a valid value
        /// <summary>
        /// Last NumericUpDown value the change handler has seen. The handler needs it to work out
        /// the size and direction of each step.
        /// </summary>
        private decimal previousNumericValue = 0;
        private double previousNumericUpDownScaleValue = 0;
        private Point firstLaserFirstLocation;
        private Point firstLaserSecondLocation;
        /// <summary>
        /// Current navigation step; MoveStep acts only on 0 and 1.
        /// </summary>
        private int moveIndex = 0;
        private bool canGoNext = true;
        private bool canGoPrevious = false;
        private Controller controller;
        private FormatData formatData;

        public LaserAMTwinsteerAdjustWithoutPlay(Controller controller)
        {
            InitializeComponent();
            calc = new Calculations();
            this.controller = controller;
            pictureBoxVehicle.Image = controller.VehicleImage;
            pictureBoxVehicle.Size = new Size(controller.VehicleImage.Width, controller.VehicleImage.Height);
            formatData = new FormatData();

           

            // Overrides the designer location so the locked-steering panel sits lower in the
            // left-hand-drive layout; PositionRightHandDrive moves it again for right-hand drive.
            panelLockedSteering.Location = new Point(8, 160);
            CALVENIA.HomeBase.cs.Wheel adjustedWheelOnSteeringAxle = null;
            CALVENIA.HomeBase.cs.Wheel measuredWheelOnSteeringAxle = null;
            // The wheel side follows RightHandDrive: true selects the right wheel, false the left.
            // If several axles are of the Steering type, the last one in each list wins because
            // the loops keep overwriting.
            if (controller.VehicleCriteria.RightHandDrive)
            {
                foreach (Axle measuredAxle in controller.MeasuredAxles)
                {
                    if(measuredAxle.AxleType == (int)CALVENIA.HomeBase.cs.AxleTypes.Steering)
                        measuredWheelOnSteeringAxle = controller.IDataLayer.Wheels.FindWheelByAxleAndSide(measuredAxle.AxleId, true);
                }

                foreach (Axle adjustedAxle in controller.AdjustedAxles)
                {
                    if (adjustedAxle.AxleType == (int)CALVENIA.HomeBase.cs.AxleTypes.Steering)
                        adjustedWheelOnSteeringAxle = controller.IDataLayer.Wheels.FindWheelByAxleAndSide(adjustedAxle.AxleId, true);
                }
                

                PositionRightHandDrive();
                pictureBoxScale.Image = Properties.Resources.Scale_RR_LF;
                pictureBoxFirstLaser.Image = Properties.Resources.hjulhallare_laser_topview_right_rear;
            }
            else
            {
                foreach (Axle measuredAxle in controller.MeasuredAxles)
                {
                    if (measuredAxle.AxleType == (int)CALVENIA.HomeBase.cs.AxleTypes.Steering)
                        measuredWheelOnSteeringAxle = controller.IDataLayer.Wheels.FindWheelByAxleAndSide(measuredAxle.AxleId, false);
                }

                foreach (Axle adjustedAxle in controller.AdjustedAxles)
                {
                    if (adjustedAxle.AxleType == (int)CALVENIA.HomeBase.cs.AxleTypes.Steering)
                        adjustedWheelOnSteeringAxle = controller.IDataLayer.Wheels.FindWheelByAxleAndSide(adjustedAxle.AxleId, false);
                }
            }
            

            // Must come after the vehicle image size is set, because the rear scales are placed
            // directly below the resized vehicle picture.
            PositionRearScales();
            if (controller.VehicleCriteria.RightHandDrive)
            {
                pictureBoxFirstLaser.Image = Properties.Resources.hjulhallare_laser_topview_right_rear;
                // Right-hand drive puts the A/B labels just right of the scale pictures. Left-hand
                // drive keeps the rear label's designer X, so both labels sit on the left edge.
                labelFrontScale.Location = new Point(pictureBoxFrontScales.Location.X + pictureBoxFrontScales.Width, labelFrontScale.Location.Y);
                labelRearScale.Location = new Point(pictureBoxRearScales.Location.X + pictureBoxRearScales.Width, pictureBoxRearScales.Location.Y);
                MoveLaser(1);
            }
            else
            {
                pictureBoxFirstLaser.Image = Properties.Resources.hjulhallare_laser_topview_left_rear;
                labelFrontScale.Location = new Point(labelRearScale.Location.X, pictureBoxFrontScales.Location.Y);
                labelRearScale.Location = new Point(labelRearScale.Location.X, pictureBoxRearScales.Location.Y);
                MoveLaser(1);
            }



            // Order matters here. SetCurrentTargetValues reads wheelPosition,
            // zeroWheelValueCurrentAxle and zeroValueForFirstWheel, which the two calls before it
            // fill in.
            SetCurrentAxleValues();
            SetFirstAxleValues(adjustedWheelOnSteeringAxle, measuredWheelOnSteeringAxle);
            SetCurrentTargetValues();
            // Set after SetCurrentTargetValues, because setting the NumericUpDown Value can raise
            // ValueChanged, and that handler overwrites redDot with the numeric value.
            redDot = zeroValueForFirstWheel;
            previousNumericUpDownScaleValue = (double)numericUpDownCurrentValue.Value;
            firstLaserFirstLocation = new Point();
            firstLaserSecondLocation = new Point();

            formatData.LineBetweenLaserAndScale(pictureBoxFirstLaser.Location, pictureBoxFirstLaser.Size,pictureBoxRearScales.Location,pictureBoxRearScales.Size,controller.VehicleCriteria.RightHandDrive,false, out firstLaserFirstLocation, out firstLaserSecondLocation);
            // Starts at step 0, which also sets the navigation flags and places the laser at
            // multiplier 1.
            MoveStep(moveIndex);
        }

        /// <summary>
        /// Uses the adjusted steering wheel when its Toe holds a value and the measured one
        /// otherwise, and passes 0 as the third argument. A steering axle must exist in the chosen
        /// list; a null wheel here throws NullReferenceException. Convert.ToInt32 rounds halves to
        /// even, so a result of 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        private void SetFirstAxleValues(CALVENIA.HomeBase.cs.Wheel adjustedWheelOnSteeringAxle, CALVENIA.HomeBase.cs.Wheel measuredWheelOnSteeringAxle)
        {
            if (adjustedWheelOnSteeringAxle.Toe != controller.NoValue)
            {
                if(controller.VehicleCriteria.RightHandDrive)
                    zeroValueForFirstWheel = Convert.ToInt32(calc.RearWheelToeTargetAdjustmentValue(adjustedWheelOnSteeringAxle.BackDistance, adjustedWheelOnSteeringAxle.RearScale, 0, adjustedWheelOnSteeringAxle.Toe));
                else
                    zeroValueForFirstWheel = Convert.ToInt32(calc.RearWheelToeTargetAdjustmentValue(adjustedWheelOnSteeringAxle.BackDistance, adjustedWheelOnSteeringAxle.RearScale, 0, adjustedWheelOnSteeringAxle.Toe));
                return;
            }
            else
            {
                if (controller.VehicleCriteria.RightHandDrive)
                    zeroValueForFirstWheel = Convert.ToInt32(calc.RearWheelToeTargetAdjustmentValue(measuredWheelOnSteeringAxle.BackDistance, measuredWheelOnSteeringAxle.RearScale, 0, measuredWheelOnSteeringAxle.Toe));
                else
                    zeroValueForFirstWheel = Convert.ToInt32(calc.RearWheelToeTargetAdjustmentValue(measuredWheelOnSteeringAxle.BackDistance, measuredWheelOnSteeringAxle.RearScale, 0, measuredWheelOnSteeringAxle.Toe));
                return;
            }
        }

        /// <summary>
        /// The adjusted axle is used only when both TotalToe and TwinSteer hold values; if either
        /// is NoValue, every value comes from the measured axle. The wheel is the right one for
        /// right-hand drive and the left one otherwise.
        /// </summary>
        private void SetCurrentAxleValues()
        {
            if (controller.AdjustedAxle.TotalToe != controller.NoValue && controller.AdjustedAxle.TwinSteer!=controller.NoValue)
            {
                twinsteer = controller.AdjustedAxle.TwinSteer;
                if (controller.VehicleCriteria.RightHandDrive)
                {
                    measuredToe = controller.AdjustedRightWheel.Toe;
                    measuredRearScaleValue = controller.AdjustedRightWheel.RearScale;
                    measuredBackDistance = controller.AdjustedRightWheel.BackDistance;

                    wheelPosition = controller.AdjustedRightWheel.Toe_RTZ;

                    zeroWheelValueCurrentAxle = Convert.ToInt32(calc.RearWheelToeTargetAdjustmentValue(controller.AdjustedRightWheel.BackDistance, controller.AdjustedRightWheel.RearScale, 0, controller.AdjustedRightWheel.Toe));
                }
                else
                {
                    measuredToe = controller.AdjustedLeftWheel.Toe;
                    measuredRearScaleValue = controller.AdjustedLeftWheel.RearScale;
                    measuredBackDistance = controller.AdjustedLeftWheel.BackDistance;

                    wheelPosition = controller.AdjustedLeftWheel.Toe_LTZ;

                    zeroWheelValueCurrentAxle = Convert.ToInt32(calc.RearWheelToeTargetAdjustmentValue(controller.AdjustedLeftWheel.BackDistance, controller.AdjustedLeftWheel.RearScale, 0, controller.AdjustedLeftWheel.Toe));
                }
            }
            else
            {
                twinsteer = controller.MeasuredAxle.TwinSteer;
                if (controller.VehicleCriteria.RightHandDrive)
                {
                    measuredToe = controller.MeasuredRightWheel.Toe;
                    measuredRearScaleValue = controller.MeasuredRightWheel.RearScale;
                    measuredBackDistance = controller.MeasuredRightWheel.BackDistance;

                    wheelPosition = controller.MeasuredRightWheel.Toe_RTZ;

                    zeroWheelValueCurrentAxle = Convert.ToInt32(calc.RearWheelToeTargetAdjustmentValue(controller.MeasuredRightWheel.BackDistance, controller.MeasuredRightWheel.RearScale, 0, controller.MeasuredRightWheel.Toe));
                }
                else
                {
                    measuredToe = controller.MeasuredLeftWheel.Toe;
                    measuredRearScaleValue = controller.MeasuredLeftWheel.RearScale;
                    measuredBackDistance = controller.MeasuredLeftWheel.BackDistance;

                    wheelPosition = controller.MeasuredLeftWheel.Toe_LTZ;

                    zeroWheelValueCurrentAxle = Convert.ToInt32(calc.RearWheelToeTargetAdjustmentValue(controller.MeasuredLeftWheel.BackDistance, controller.MeasuredLeftWheel.RearScale, 0, controller.MeasuredLeftWheel.Toe));
                }
            }
        }

        /// <summary>
        /// previousNumericValue is set before Value so that, if ValueChanged fires, the handler
        /// sees a difference of zero and leaves wheelPosition alone. The NumericUpDown range is 0
        /// to 400, and a rounded position outside it makes the Value setter throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void SetCurrentTargetValues()
        {
            if (controller.VehicleCriteria.RightHandDrive)
            {
                previousNumericValue = Convert.ToInt32(wheelPosition);
                numericUpDownCurrentValue.Value = Convert.ToInt32(wheelPosition);
                labelToZero.Text = Convert.ToInt32(zeroValueForFirstWheel).ToString();
                labelTargetValue.Text = Convert.ToInt32(zeroWheelValueCurrentAxle).ToString();
                scaleTargetValue = zeroWheelValueCurrentAxle;
            }
            else
            {
                previousNumericValue = Convert.ToInt32(wheelPosition);
                numericUpDownCurrentValue.Value = Convert.ToInt32(wheelPosition);
                labelToZero.Text = Convert.ToInt32(zeroValueForFirstWheel).ToString();
                labelTargetValue.Text = Convert.ToInt32(zeroWheelValueCurrentAxle).ToString();
                scaleTargetValue = zeroWheelValueCurrentAxle;
            }
        }


        /// <summary>
        /// The multiplier places the laser holder through Calculations.LocationOfLaser: 1 at step 0
        /// and the current axle number at step 1. The offsets passed are 32 * 2 + 12 = 76 and 10,
        /// measured down from the bottom of the front scales. Refresh repaints the panel so the
        /// dotted beam follows the new location.
        /// </summary>
        private void MoveLaser(int multiplier)
        {
            pictureBoxFirstLaser.Location = calc.LocationOfLaser(multiplier, pictureBoxVehicle.Location.X, pictureBoxVehicle.Width, pictureBoxFirstLaser.Width, controller.VehicleCriteria.RightHandDrive, (pictureBoxFrontScales.Location.Y + pictureBoxFrontScales.Height), 32 * 2 + 12, 10);
            panelVehicle.Refresh();
        }

        /// <summary>
        /// Swaps the layout for right-hand drive: the vehicle panel goes to the left and the value
        /// panels and scale picture to the right, and the scale labels switch from A1/B1 to A2/B2.
        /// </summary>
        private void PositionRightHandDrive()
        {
            panelCurrentValues.Location = new Point(364, 231);
            panelTargetAndScale.Location = new Point(364, 286);
            panelLockedSteering.Location = new Point(364, 160);
            panelVehicle.Location = new Point(33, 17);
            pictureBoxScale.Location = new Point(364, 379);
            labelFrontScale.Text = "A2";
            labelRearScale.Text = "B2";
            labelRearScaleTarget.Text = "B2 =";
        }

        private void PositionRearScales()
        {
            pictureBoxRearScales.Location = new Point(pictureBoxFrontScales.Location.X, pictureBoxVehicle.Location.Y + pictureBoxVehicle.Height);
        }

        /// <summary>
        /// Save only calls ValuesChanged, which returns true; no values are written here.
        /// </summary>
        public void Save()
        {
            ValuesChanged();
        }

        private bool ValuesChanged()
        {
            return true;
        }

        public event System.EventHandler ErrorAdjust;

        private void OnErrorAdjust()
        {
            if (ErrorAdjust != null)
                ErrorAdjust(this, new EventArgs());
        }

        /// <summary>
        /// The green 12x12 dot is drawn one pixel left and up of the red 10x10 dot. For a scale x
        /// of 100, green covers 99..111 by 44..56 and red covers 100..110 by 45..55, so both share
        /// the centre (105, 50) and green shows as a ring when the two match. Green is drawn first
        /// so red stays on top.
        /// </summary>
        private void pictureBoxScale_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (controller.VehicleCriteria.RightHandDrive)
            {
                if (moveIndex == 1)
                {
                    Rectangle r1 = new Rectangle(calc.CalculatePositionOnRightScale(scaleTargetValue) - 1, 44, 12, 12);
                    g.FillEllipse(Brushes.LightGreen, r1);
                }
                Rectangle r = new Rectangle(calc.CalculatePositionOnRightScale(redDot), 45, 10, 10);
                g.FillEllipse(Brushes.Red, r);
            }
            else
            {
                if (moveIndex == 1)
                {
                    Rectangle r1 = new Rectangle(calc.CalculatePositionOnLeftScale(scaleTargetValue) - 1, 44, 12, 12);
                    g.FillEllipse(Brushes.LightGreen, r1);
                }
                Rectangle r = new Rectangle(calc.CalculatePositionOnLeftScale(redDot), 45, 10, 10);
                g.FillEllipse(Brushes.Red, r);
            }
        }

        private void numericUpDownCurrentValue_ValueChanged(object sender, EventArgs e)
        {
            // The net effect is wheelPosition += new - previous. For example, wheelPosition 123.4,
            // previous 123 and new 125 give changeValue 2 and wheelPosition 125.4. The (int) casts
            // truncate the decimal values.
            int changeValue = System.Math.Abs((int)previousNumericValue - (int)numericUpDownCurrentValue.Value);

            if (numericUpDownCurrentValue.Value > previousNumericValue)
            { wheelPosition = wheelPosition + changeValue; }
            if (numericUpDownCurrentValue.Value < previousNumericValue)
            { wheelPosition = wheelPosition - changeValue; }

            // The angle is the twinsteer target divided by the back distance of the wheel being
            // adjusted. A back distance of zero gives infinity or NaN, not an exception.
            double y = calc.TwinsteerTarget(zeroWheelValueCurrentAxle, wheelPosition) / (controller.VehicleCriteria.RightHandDrive ? measuredBackDistance : controller.CurrentLeftWheel.BackDistance);
            labelTwinsteerPosition.Text = formatData.FormatAngleText(y, false, AngleUnit.Mgrad, controller.NoValue);

            // Remembering the value here makes the next change relative to this one. The red dot
            // then jumps to the entered value, and Invalidate queues a repaint of the scale.
            previousNumericValue = numericUpDownCurrentValue.Value;
            redDot = Convert.ToInt32(numericUpDownCurrentValue.Value);
            pictureBoxScale.Invalidate();
        }

        private void labelInfo_Click(object sender, EventArgs e)
        {

        }

        private void LaserAMTwinsteerAdjust_Load(object sender, EventArgs e)
        {
            
        }

        private void LaserAMTwinsteerAdjust_Paint(object sender, PaintEventArgs e)
        {
            DrawLineScaleTargetAndMiniRearScale(e.Graphics);       
        }

        /// <summary>
        /// Draws the dotted beam from the laser holder to the rear scales on the vehicle panel. The
        /// pen is built from the vertical distance between them, and the pen's using block disposes
        /// it after drawing.
        /// </summary>
        private void DrawLaserBeam(Graphics graphics)
        {
            using (Pen pen = formatData.DottedPen(pictureBoxRearScales.Location.Y - pictureBoxFirstLaser.Location.Y + pictureBoxFirstLaser.Size.Height))
            {
                Point p1 = new Point();
                Point p2 = new Point();
                Point p3 = new Point();
                Point p4 = new Point();

                if (controller.VehicleCriteria.RightHandDrive)
                {
                    formatData.LineBetweenLaserAndScale(pictureBoxFirstLaser.Location, pictureBoxFirstLaser.Size, pictureBoxRearScales.Location, pictureBoxRearScales.Size, true, true, out p3, out p4);
                    graphics.DrawLine(pen, p3, p4);
                }
                else
                {
                    formatData.LineBetweenLaserAndScale(pictureBoxFirstLaser.Location, pictureBoxFirstLaser.Size, pictureBoxRearScales.Location, pictureBoxRearScales.Size, false, false, out p1, out p2);
                    graphics.DrawLine(pen, p1, p2);
                }
            }
        }

        /// <summary>
        /// Draws in the control's own coordinates, behind the child controls. It runs a red line
        /// from the vehicle panel's side at rear-scale height (plus 24) to the middle of the large
        /// scale picture's nearer edge. For right-hand drive that is the panel's right edge to the
        /// scale's left edge; otherwise it is the panel's left edge to the scale's right edge.
        /// </summary>
        private void DrawLineScaleTargetAndMiniRearScale(Graphics graphics)
        {
            using (Pen pen = new Pen(Brushes.Red, 2.0f))
            {

                if (controller.VehicleCriteria.RightHandDrive)
                {
                    graphics.DrawLine(pen, new Point(panelVehicle.Location.X + panelVehicle.Width, panelVehicle.Location.Y + pictureBoxRearScales.Location.Y + 24), new Point(pictureBoxScale.Location.X, (pictureBoxScale.Location.Y) + (pictureBoxScale.Height / 2)));
                }
                else
                {
                    graphics.DrawLine(pen, new Point(panelVehicle.Location.X, panelVehicle.Location.Y + pictureBoxRearScales.Location.Y + 24), new Point(pictureBoxScale.Location.X + pictureBoxScale.Width, (pictureBoxScale.Location.Y) + (pictureBoxScale.Height / 2)));
                }
                
            }
            
        }

        /// <summary>
        /// Step 0 shows only the locked-steering panel, with the red dot at the steering wheel's
        /// target. Step 1 shows the current and target panels, with the red dot at wheelPosition
        /// and the laser moved by the current axle number. Any other index changes nothing. The B =
        /// label and the toe target label are hidden at step 0 and no step shows them again.
        /// </summary>
        private void MoveStep(int index)
        {
            switch (index)
            {
                case 0:
                    canGoNext = true;
                    canGoPrevious = false;
                    panelCurrentValues.Hide();
                    panelTargetAndScale.Hide();
                    panelLockedSteering.Show();
                    labelTargetValue.Show();
                    numericUpDownCurrentValue.Show();
                    labelRearScaleTarget.Hide();
                    labelToeZeroTarget.Hide();
                    redDot = zeroValueForFirstWheel;
                    MoveLaser(1);
                    pictureBoxScale.Refresh();
                    break;

                case 1:
                    canGoNext = false;
                    canGoPrevious = true;
                    panelCurrentValues.Show();
                    panelTargetAndScale.Show();
                    panelLockedSteering.Hide();
                    redDot = wheelPosition;
                    MoveLaser(controller.CurrentAxle.AxleNumber);
                    pictureBoxScale.Refresh();
                    break;
            }
        }

        #region INavigation Members
        public bool CanGoNext
        {
            get
            {
                return canGoNext;
            }
        }

        public bool CanGoPrevious
        {
            get
            {
                return canGoPrevious;
            }
        }

        /// <summary>
        /// moveIndex is not clamped, so callers should check CanGoNext first. Going from 0 to 1,
        /// MoveStep already clears canGoNext, and ShowHideNextPrevious changes nothing at index 1.
        /// </summary>
        public void Next()
        {
            moveIndex++;
            MoveStep(moveIndex);
            ShowHideNextPrevious();
        }

        /// <summary>
        /// Going back to 0 resets the flags to next-only through both MoveStep and
        /// ShowHideNextPrevious.
        /// </summary>
        public void Previous()
        {
            moveIndex--;
            MoveStep(moveIndex);
            ShowHideNextPrevious();
        }

        public LaserAMMode MyMode
        {
            get { return LaserAMMode.TwinsteerAdjustWithoutPlay; }
        }
        #endregion

        /// <summary>
        /// Acts only at index 0 and index 2. At index 1 the flags set by MoveStep case 1 stay in
        /// place.
        /// </summary>
        private void ShowHideNextPrevious()
        {
            if (moveIndex == 0)
            {
                canGoPrevious = false;
                canGoNext = true;
            }
            if (moveIndex == 2)
            {
                canGoPrevious = true;
                canGoNext = false;
            }
        }

        /// <summary>
        /// Redrawn whenever MoveLaser refreshes the panel, so the beam stays attached to the
        /// laser's current location.
        /// </summary>
        private void panelVehicle_Paint(object sender, PaintEventArgs e)
        {
            DrawLaserBeam(e.Graphics);
        }

    }
}
