/*
 * A wizard step lets the operator set the laser scale readings for one axle and watch the
 * resulting toe change live. The constructor picks the scale to aim at: the front scale when the
 * axle sits past the middle of the front-to-rear scale span, otherwise the rear one. It then
 * rearranges the layout, computes the target readings and seeds the two number boxes with the
 * measured readings. Each change in a box moves that side's running toe by oneStep per scale unit,
 * refreshes the total toe and out-of-square labels, and repaints the markers and toe lines. Save
 * turns the chosen readings and running toe into adjusted wheel and axle data on the shared
 * Controller. The running toe, the previous box values and oneStep are set only after the boxes
 * get their first values, so the change events raised by that seeding leave no trace.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CALVENIA.LaserAM.Properties;
using CALVENIA.HomeBase.cs;
using PureComponents.EntrySet.Extenders.VisualExtender;

namespace CALVENIA.LaserAM
{
    public partial class AdjustRearAxle : System.Windows.Forms.UserControl, INavigation
    {
        #region VARIABLES

        /// <summary>
        /// Shared source of the measured wheels, distances, axle criteria and images, and the
        /// receiver of the adjusted values written by Save.
        /// </summary>
        private Controller controller;
        private Calculations calculations;
        /// <summary>
        /// Supplies the dotted pen and the beam end points used by DrawLaserBeams.
        /// </summary>
        private FormatData formatData = new FormatData();
        
        /// <summary>
        /// Vertical spacing per axle passed to LocationOfLaser. MoveLaser replaces it when the
        /// vehicle has four or more axles.
        /// </summary>
        private int axleHeight = 76;

        /// <summary>
        /// Targets for both scales on both sides are kept. The scale that is not aimed at starts
        /// from its measured reading and is only shifted in Save.
        /// </summary>
        private int leftScaleRearTargetValue;
        private int leftScaleFrontTargetValue;
        private int rightScaleRearTargetValue;
        private int rightScaleFrontTargetValue;

        private bool canGoNext;
        private bool canGoPrevious;

        /// <summary>
        /// Target reading for the aimed scale. It is shown in the big target labels and drawn as
        /// the green dot on each scale picture.
        /// </summary>
        private int activeLeftValue;
        private int activeRightValue;

        /// <summary>
        /// Running toe estimates. They start at the measured toe and are nudged by every box
        /// change, then written out by Save.
        /// </summary>
        private double newRightToe { get; set; }
        private double newLeftToe { get; set; }

        /// <summary>
        /// Last value seen in each box, so a change event can tell the size and direction of the
        /// step. For example, 100 followed by 103 is a step of 3 upward.
        /// </summary>
        private double previousRightNumericValue { get; set; }
        private double previousLeftNumericValue { get; set; }

        /// <summary>
        /// Toe change per scale unit at the aimed scale's distance. It stays 0 until late in the
        /// constructor.
        /// </summary>
        private double oneStep;

        /// <summary>
        /// True when the front scale is aimed at. It is left false when the axle is at or before
        /// the midpoint of the span.
        /// </summary>
        private bool aimFrontScale;

        private Pen redPen = new Pen(Color.Red, 3);
        private Pen greenPen = new Pen(Color.Green, 3);

        #endregion

        #region CONSTRUCTOR

        /// <param name="controller"></param>
        public AdjustRearAxle(Controller controller)
        {
            // InitializeComponent runs first because every later step moves, fills or hooks
            // controls it creates.
            InitializeComponent();

            this.controller = controller;
            calculations = new Calculations();
            // The designer image is replaced with the controller's image for this axle.
            // StretchImage sizing keeps the fixed pixel coordinates used by the toe lines.
            pictureBoxAxle.Image = controller.BigAxleImage;

            // Only relevant for Axle 2 but will apply for all
            if (controller.DistanceAxleToFrontScale > controller.FrontToRearScaleDistance / 2d)
            {
                // Example: with a 6 m scale span, an axle 4 m from the front scale gives 4 > 3, so
                // the front scale is aimed. An axle at exactly 3 m uses the rear scale.
                aimFrontScale = true;
            }

            if (!aimFrontScale)
            {
                // For the rear scale, the scale readout panel moves down and the toe panel moves
                // up, so the readouts sit next to the rear scale picture.
                panelScales.Location = new Point(0, 297);

                panelTargeValues.Location = new Point(244, 30);

                pictureBoxLaserRightSide.Image = global::CALVENIA.LaserAM.Properties.Resources.hjulhallare_laser_topview_right_rear;

                pictureBoxLaserLeftSide.Image = global::CALVENIA.LaserAM.Properties.Resources.hjulhallare_laser_topview_left_rear;

                // The front scale picture moves to the top and the vehicle sits right under it.
                // PositionRearScales later puts the rear scale picture under the vehicle.
                pictureBoxFrontScales.Location = new Point(pictureBoxFrontScales.Location.X, 0);

                pictureBoxVehicle.Location = new Point(pictureBoxVehicle.Location.X, pictureBoxFrontScales.Location.Y + pictureBoxFrontScales.Height);
            }

            if (aimFrontScale)
            {
                // The front targets use the distance from axle to front scale together with the
                // measured front readings, measured toe and target toe values.
                leftScaleFrontTargetValue = Convert.ToInt32(calculations.CalculateTargetOutOfSquareLeft(controller.DistanceAxleToFrontScale, 
                        controller.CurrentLeftWheel.FrontScale, controller.CurrentLeftWheel.Toe, controller.TargetTotalToe, 
                        controller.TargetOutOfSquare));
                rightScaleFrontTargetValue = Convert.ToInt32(calculations.CalculateTargetOutOfSquareRight(controller.DistanceAxleToFrontScale, 
                        controller.CurrentRightWheel.FrontScale, controller.CurrentRightWheel.Toe, controller.TargetTotalToe, 
                        controller.TargetOutOfSquare));

                // The rear scale is not aimed at here, so its targets start at the measured rear
                // readings. Save shifts them later.
                leftScaleRearTargetValue = controller.CurrentLeftWheel.RearScale;
                rightScaleRearTargetValue = controller.CurrentRightWheel.RearScale;

                activeLeftValue = leftScaleFrontTargetValue;
                activeRightValue = rightScaleFrontTargetValue;
            }
            else
            {
                // The rear targets use the distance from axle to rear scale, which is the span
                // minus the front distance. For example, 6 − 4 gives 2.
                leftScaleRearTargetValue = Convert.ToInt32(calculations.AdjustAgainstRearScaleCalculateTargetOutOfSquareLeft(
                        controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale, 
                        controller.CurrentLeftWheel.RearScale, controller.CurrentLeftWheel.Toe, controller.TargetTotalToe, 
                        controller.TargetOutOfSquare));
                rightScaleRearTargetValue = Convert.ToInt32(calculations.AdjustAgainstRearScaleCalculateTargetOutOfSquareRight(
                        controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale, 
                        controller.CurrentRightWheel.RearScale, controller.CurrentRightWheel.Toe, controller.TargetTotalToe, 
                        controller.TargetOutOfSquare));

                // The front scale is not aimed at here, so its targets start at the measured front
                // readings.
                leftScaleFrontTargetValue = controller.CurrentLeftWheel.FrontScale;
                rightScaleFrontTargetValue = controller.CurrentRightWheel.FrontScale;

                activeLeftValue = leftScaleRearTargetValue;
                activeRightValue = rightScaleRearTargetValue;
            }

            labelLeftScaleTargetValue.Text = activeLeftValue.ToString();
            labelRightScaleTargetValue.Text = activeRightValue.ToString();

            // NumericUpDown.Value throws ArgumentOutOfRangeException when a reading lies outside
            // the box range. That range is 0 to 400 from the designer. When it throws, the box
            // keeps its designer value of 100 and only a message is shown.
            try
            {
                if (aimFrontScale)
                {
                    // Setting Value raises ValueChanged when the value differs. At this point
                    // oneStep is still 0, so the toe fields do not move, and the labels and
                    // previous values are overwritten just below.
                    numericUpDownCurrentLeftValue.Value = controller.CurrentLeftWheel.FrontScale;
                    numericUpDownCurrentRightValue.Value = controller.CurrentRightWheel.FrontScale;
                }
                else
                {
                    numericUpDownCurrentLeftValue.Value = controller.CurrentLeftWheel.RearScale;
                    numericUpDownCurrentRightValue.Value = controller.CurrentRightWheel.RearScale;
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                MessageBox.Show("There was an problem when loading this axle, please measure the axle again to correct the problem", "Measure again", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // The previous values take the measured readings, not the box contents. The next real
            // edit is therefore measured from the reading.
            if (aimFrontScale)
            {
                previousLeftNumericValue = controller.CurrentLeftWheel.FrontScale;
                previousRightNumericValue = controller.CurrentRightWheel.FrontScale;
            }
            else
            {
                previousLeftNumericValue = controller.CurrentLeftWheel.RearScale;
                previousRightNumericValue = controller.CurrentRightWheel.RearScale;
            }

            newRightToe = controller.CurrentRightWheel.Toe;
            newLeftToe = controller.CurrentLeftWheel.Toe;

            // oneStep is the toe change for one scale unit at this lever arm. It is used both to
            // update toe live and, times the other scale's distance, to carry a change over to the
            // other scale in Save.
            if (aimFrontScale)
            {
                oneStep = calculations.MilimeterPerMeterChange(controller.DistanceAxleToFrontScale);
            }
            else
            {
                // The rear scale lever arm is the span minus the distance from axle to front
                // scale.
                oneStep = calculations.MilimeterPerMeterChange(controller.FrontToRearScaleDistance - 
                        controller.DistanceAxleToFrontScale);
            }
            
            // 
            // Display Current toe values.
            labelCurrentLeftToe.Text = controller.CurrentLeftWheel.Toe.ToString("f1");
            // These labels show the measured toe at start. The change handlers then replace them
            // with the running toe.
            labelCurrentRightToe.Text = controller.CurrentRightWheel.Toe.ToString("f1");
            // Out-of-square and total toe come from the running toe, which equals the measured toe
            // at this point.
            labelCurrentOutOfSquare.Text = 
                    calculations.CalculateOutOfSquare(newRightToe, newLeftToe).ToString("f1");
            labelCurrentTotalToe.Text = 
                    calculations.CalculateTotalToe(newRightToe, newLeftToe).ToString("f1");

            // 
            // Events
            //
            pictureBoxFrontRight.Paint += new PaintEventHandler(pictureBoxFrontRight_Paint);
            // The two scale pictures show whichever scale is aimed at, because the whole scale
            // panel is moved with them.
            pictureBoxFrontLeft.Paint += new PaintEventHandler(pictureBoxFrontLeft_Paint);

            pictureBoxAxle.Paint += new PaintEventHandler(pictureBoxAxle_Paint_ToeLines);

            //
            // Vehicle Scales
            //
            PositionScalesAndLaser();
        }

        // Set the vehicle and scales
        private void PositionScalesAndLaser()
        {
            // The vehicle picture is sized to 82% of the image, rounded. For example, 130 px
            // becomes 107 (106.6). This must happen before MoveLaser and PositionRearScales, since
            // both read the vehicle size.
            pictureBoxVehicle.Size = new Size(Convert.ToInt32(controller.VehicleImage.Width * 0.82), Convert.ToInt32(controller.VehicleImage.Height * 0.82));
            pictureBoxVehicle.Image = controller.VehicleImage;

            // The current axle number acts as the multiplier that sets how far down the vehicle
            // the laser icons are placed.
            MoveLaser(controller.CurrentAxleNumber);

            // no need for an if statement, only move Laser for front scale and the rear position the rear scale
            PositionRearScales();
        }

        //Uniform method of placing the laser lines.
        private void MoveLaser(int multipler)
        {
            // Horizontal offsets passed to LocationOfLaser. They are 35 px normally and 5 px with
            // four or more axles.
            int fudgeLeft = 35;
            int fudgeRight = 35;

            // The overide is for some machines when 4 lasers are needed.
            if (controller.AxlesCriteria.Count() >= 4)
            {
                // Example: a 221 px vehicle with 4 axles gives 221 / 4 = 55 px per axle, using
                // integer division.
                axleHeight = pictureBoxVehicle.Height / controller.AxlesCriteria.Count();
                fudgeLeft = 5;
                fudgeRight = 5;
            }

            // Both lasers start below the front scale picture. The only difference is the side
            // flag, false for left and true for right.
            pictureBoxLaserLeftSide.Location = calculations.LocationOfLaser(multipler, pictureBoxVehicle.Location.X, pictureBoxVehicle.Size.Width, pictureBoxLaserLeftSide.Size.Width, false, pictureBoxFrontScales.Location.Y + pictureBoxFrontScales.Height, axleHeight, fudgeLeft);

            pictureBoxLaserRightSide.Location = calculations.LocationOfLaser(multipler, pictureBoxVehicle.Location.X, pictureBoxVehicle.Size.Width, pictureBoxLaserRightSide.Size.Width, true, pictureBoxFrontScales.Location.Y + pictureBoxFrontScales.Height, axleHeight, fudgeRight);

            // Overide for front steering. Only use the calculated axleHeight.
            if (controller.AxleCriteria.AxleType == (int)AxleTypes.SteeringAxleFront)
            {
                // A front steering axle recomputes both positions with the start 7 px lower. This
                // replaces the positions set just above.
                pictureBoxLaserLeftSide.Location = calculations.LocationOfLaser(multipler, 
                        pictureBoxVehicle.Location.X, pictureBoxVehicle.Size.Width, 
                        pictureBoxLaserLeftSide.Size.Width, false, 
                        pictureBoxFrontScales.Location.Y + pictureBoxFrontScales.Height + 7, 
                        axleHeight, fudgeLeft);

                pictureBoxLaserRightSide.Location = calculations.LocationOfLaser(multipler, 
                        pictureBoxVehicle.Location.X, pictureBoxVehicle.Size.Width, 
                        pictureBoxLaserRightSide.Size.Width, true, 
                        pictureBoxFrontScales.Location.Y + pictureBoxFrontScales.Height + 7, 
                        axleHeight, fudgeRight);
            }
        }

        private void PositionRearScales()
        {
            // The rear scale picture goes flush under the vehicle, at the same X as the front
            // scale picture.
            pictureBoxRearScales.Location = new Point(pictureBoxFrontScales.Location.X, 
                    pictureBoxVehicle.Location.Y + pictureBoxVehicle.Height);
        }
        #endregion

        #region EVENTS

        private void buttonSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        /// <summary>
        /// Save writes the value from the aimed scale's box as that scale's target. The other scale
        /// is shifted the other way by the toe change (reading change times oneStep) over its own
        /// distance to the axle. For example, a change of 4 with oneStep 0.5 and 3 m to the other
        /// scale lowers it by 6. Convert.ToInt32 rounds halves to even, so 2.5 becomes 2.
        /// </summary>
        public void Save()
        {
            // The differences are measured against the measured reading of the aimed scale, not
            // against the computed target.
            int scaleDifferenceLeft = 0;
            int scaleDifferenceRight = 0;

            if (aimFrontScale)
            {
                leftScaleFrontTargetValue = (int)numericUpDownCurrentLeftValue.Value;
                rightScaleFrontTargetValue = (int)numericUpDownCurrentRightValue.Value;

                // Example: front box 104 with a measured front reading of 100 gives a difference
                // of 4.
                scaleDifferenceLeft = (int)numericUpDownCurrentLeftValue.Value - controller.CurrentLeftWheel.FrontScale;
                scaleDifferenceRight = (int)numericUpDownCurrentRightValue.Value - controller.CurrentRightWheel.FrontScale;

                // The rear scale moves opposite to the front, by difference × oneStep × the
                // axle-to-rear distance.
                leftScaleRearTargetValue -= Convert.ToInt32(scaleDifferenceLeft * oneStep * (controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale));
                rightScaleRearTargetValue -= Convert.ToInt32(scaleDifferenceRight * oneStep * (controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale));
            }
            else
            {
                // Here the rear box holds the aimed scale, so the front scale is the one shifted.
                // It is scaled by the axle-to-front distance.
                leftScaleRearTargetValue = (int)numericUpDownCurrentLeftValue.Value;
                rightScaleRearTargetValue = (int)numericUpDownCurrentRightValue.Value;

                scaleDifferenceLeft = (int)numericUpDownCurrentLeftValue.Value - controller.CurrentLeftWheel.RearScale;
                scaleDifferenceRight = (int)numericUpDownCurrentRightValue.Value - controller.CurrentRightWheel.RearScale;

                leftScaleFrontTargetValue -= Convert.ToInt32(scaleDifferenceLeft * oneStep * controller.DistanceAxleToFrontScale);
                rightScaleFrontTargetValue -= Convert.ToInt32(scaleDifferenceRight * oneStep * controller.DistanceAxleToFrontScale);
            }

            // Each adjusted wheel gets its running toe, both lever arms and both scale targets
            // before its Update call. This lets the controller read a complete wheel.
            controller.AdjustedRightWheel.Toe = (double)newRightToe;
            controller.AdjustedRightWheel.FrontDistance = controller.DistanceAxleToFrontScale;
            controller.AdjustedRightWheel.BackDistance = controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale;
            controller.AdjustedRightWheel.FrontScale = rightScaleFrontTargetValue;
            controller.AdjustedRightWheel.RearScale = rightScaleRearTargetValue;

            controller.UpdateAdjustedRightWheel();

            controller.AdjustedLeftWheel.Toe = (double)newLeftToe;
            controller.AdjustedLeftWheel.FrontDistance = controller.DistanceAxleToFrontScale;
            controller.AdjustedLeftWheel.BackDistance = controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale;
            controller.AdjustedLeftWheel.FrontScale = leftScaleFrontTargetValue;
            controller.AdjustedLeftWheel.RearScale = leftScaleRearTargetValue;

            controller.UpdateAdjustedLeftWheel();

            // Total toe is stored as the plain sum of the running toes. For example, 1.2 and −0.4
            // give 0.8.
            controller.CurrentAxle.TotalToe = newRightToe + newLeftToe;
            controller.CurrentAxle.OutOfSquare = calculations.CalculateOutOfSquare((double)newRightToe, (double)newLeftToe);

            // The axle update comes last, after both wheel updates, using the toe values just
            // stored.
            controller.UpdateAdjustedAxle();
        }

        /// <summary>
        /// The target dot is 12 px at x−1, y 44, and the current dot is 10 px at x, y 45. Both are
        /// centred at x+5, 50, so the red dot sits inside the green ring when the reading matches
        /// the target.
        /// </summary>
        private void pictureBoxFrontLeft_Paint(object sender, PaintEventArgs e)
        {
            // Easier to remember graphics as just "g"
            Graphics g = e.Graphics;

            // Target Left Scale - A green point.
            Rectangle rectangleTarget = new Rectangle(calculations.CalculatePositionOnLeftScale(activeLeftValue) - 1, 44, 12, 12);
            g.FillEllipse(Brushes.LightGreen, rectangleTarget);

            // Current Left Scale - A Red point.
            Rectangle rectangleCurrent = new Rectangle(calculations.CalculatePositionOnLeftScale((int)numericUpDownCurrentLeftValue.Value), 45, 10, 10);
            g.FillEllipse(Brushes.Red, rectangleCurrent);
        }

        /// <summary>
        /// Same concentric layout as the left picture, using the right scale's position mapping.
        /// </summary>
        private void pictureBoxFrontRight_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            // Target Right Scale - A green point.
            Rectangle rectangle2 = new Rectangle(calculations.CalculatePositionOnRightScale(activeRightValue) - 1, 44, 12, 12);
            g.FillEllipse(Brushes.LightGreen, rectangle2);

            // Current Right Scale - A Red point.
            Rectangle rectangle3 = new Rectangle(calculations.CalculatePositionOnRightScale((int)numericUpDownCurrentRightValue.Value), 45, 10, 10);
            g.FillEllipse(Brushes.Red, rectangle3); 
        }

        /// <summary>
        /// The beams are drawn on the control surface, between the laser icons and whichever scale
        /// picture is aimed at.
        /// </summary>
        private void AdjustRearAxle_Paint(object sender, PaintEventArgs e)
        {
            DrawLaserBeams(e.Graphics);
        }

        /// <summary>
        /// Draws lines on the axle to show toe position.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pictureBoxAxle_Paint_ToeLines(object sender, PaintEventArgs e)
        {
            int leftToeImageCoordinate = 0;
            int rightToeImageCoordinate = 0;
            int outOfSquareImageCoordinate = 0;
            
            int yPosition = 0;
            int yPositionRightDrive = 0;
            // Copies are clamped, so the drawn lines stay inside the picture while the labels and
            // Save keep the full toe. For example, 9.3 is drawn as 8.
            double testLeftToe = newLeftToe;
            double testRightToe = newRightToe;

            // Toe can lay between 8 and -8 mm.
            // Used to scale the numbers so they fit the picture.
            // Occuring mostly when toe is hight and we have some renaming of 
            // toe values left (a new toe is needed).
            if (testLeftToe > 8)
                testLeftToe = 8;
          
            if (testLeftToe < -8)
                testLeftToe = -8;
            
            if (testRightToe > 8)
                testRightToe = 8;
            
            if (testRightToe < -8)
                testRightToe = -8;

            leftToeImageCoordinate = calculations.LeftToeImageCoordinate(testLeftToe);
            rightToeImageCoordinate = calculations.RightToeImageCoordinate(testRightToe);
            // Out-of-square is recomputed from the clamped toes, so the green bridge line matches
            // the drawn red lines.
            outOfSquareImageCoordinate = calculations.OutOfSquareImageCoordinate(
                    calculations.CalculateOutOfSquare(testRightToe, testLeftToe));

            // These are the two lasers from the laser set - red color in the
            // AM Wizard Wise Laser Toeprint
            using (Pen pen = new Pen(Brushes.Red, 3))
            // This is the "bridge" connecting them...non draggable lines.
            using (Pen pen2 = new Pen(Brushes.Green, 3))
            {
                // for each vehicle set up a left and right line
                switch (controller.AxleCriteria.AxleType)
                {
                    case (int)AxleTypes.NonSteeringAxleSingleWheel:
                        {
                            e.Graphics.DrawLine(pen, 37, 131, leftToeImageCoordinate + 37, 4);
                            e.Graphics.DrawLine(pen, 231, 131, rightToeImageCoordinate, 4);
                        }
                        break;
                    case (int)AxleTypes.SteeringAxleSingleWheel:
                        {
                            e.Graphics.DrawLine(pen, 36, 130, leftToeImageCoordinate + 36, 6);
                            e.Graphics.DrawLine(pen, 230, 130, rightToeImageCoordinate, 6);
                        }
                        break;
                    case (int)AxleTypes.LiftAxleSteeringSingleWheel:
                        {
                            e.Graphics.DrawLine(pen, 48, 130, leftToeImageCoordinate + 48, 6);
                            e.Graphics.DrawLine(pen, 210, 130, rightToeImageCoordinate - 20, 6);

                            // The green bridge line runs across the axle. Its right end height
                            // follows the out-of-square coordinate.
                            e.Graphics.DrawLine(pen2, 6, 78, 274, outOfSquareImageCoordinate - 6);

                            break;
                        }
                    case (int)AxleTypes.LiftAxleFrontSingleWheels:
                        {
                            e.Graphics.DrawLine(pen, 35, 132, leftToeImageCoordinate + 35, 6);
                            e.Graphics.DrawLine(pen, 231, 132, rightToeImageCoordinate + 1, 6);

                            e.Graphics.DrawLine(pen2, 11, 76, 274, outOfSquareImageCoordinate - 8);

                            break;
                        }
                    case (int)AxleTypes.LiftAxleSingleWheels:
                        {
                            e.Graphics.DrawLine(pen, 49, 130, leftToeImageCoordinate + 49, 6);
                            e.Graphics.DrawLine(pen, 210, 130, rightToeImageCoordinate - 20, 6);

                            e.Graphics.DrawLine(pen2, 6, 78, 274, outOfSquareImageCoordinate - 6);
                            break;
                        }
                    case (int)AxleTypes.NonSteeringAxleDualWheels:
                        {
                            yPositionRightDrive = 33;
                            yPosition = 47;

                            // Right-hand drive dual-wheel images start the lines higher (y 130
                            // against 174) and end at y 33 instead of 47.
                            if (controller.VehicleCriteria.RightHandDrive)
                            {
                                e.Graphics.DrawLine(pen, 37, 130, 37 + leftToeImageCoordinate, yPositionRightDrive);
                                e.Graphics.DrawLine(pen, 228, 130, rightToeImageCoordinate - 2, yPositionRightDrive);
                            }
                            else
                            {
                                e.Graphics.DrawLine(pen, 38, 174, 37 + leftToeImageCoordinate, yPosition);
                                e.Graphics.DrawLine(pen, 233, 174, rightToeImageCoordinate, yPosition);
                            }
                        }
                        break;
                    case (int) AxleTypes.MarinManuellDoubleScaleAxle:
                        {
                            e.Graphics.DrawLine(pen, 34, 131, 34 + leftToeImageCoordinate, 10);
                            e.Graphics.DrawLine(pen, 231, 131, rightToeImageCoordinate + 2, 10);
                            e.Graphics.DrawLine(pen2, 8, 77, 259, outOfSquareImageCoordinate - 8);

                            break;
                        }
                    case (int)AxleTypes.LiftAxleSteeringDualWheel:
                        {
                            yPosition = 4;

                            // Driven and non-driven images differ only in the start X values and
                            // the right end offset.
                            if (controller.CurrentAxle.Driven)
                            {
                                e.Graphics.DrawLine(pen, 36, 128, 36 + leftToeImageCoordinate, yPosition);
                                e.Graphics.DrawLine(pen, 230, 128, rightToeImageCoordinate, yPosition);
                            }
                            else
                            {
                                e.Graphics.DrawLine(pen, 39, 128, 39 + leftToeImageCoordinate, yPosition);
                                e.Graphics.DrawLine(pen, 227, 128, rightToeImageCoordinate - 3, yPosition);
                            }

                            e.Graphics.DrawLine(pen2, 11, 75, 263, outOfSquareImageCoordinate - 9);

                            break;
                        }
                }
            }
        }

        /// <param name="graphics"></param>
        private void DrawLaserBeams(Graphics graphics)
        {
            // The pen gets the distance from the top of the front scale picture to the bottom of
            // the left laser icon.
            using (Pen pen = formatData.DottedPen((pictureBoxLaserLeftSide.Location.Y - pictureBoxFrontScales.Location.Y) + pictureBoxLaserLeftSide.Height))
            {
                Point startPointLeftLine;
                Point endPointLeftLine;
                Point startPointRightLine;
                Point endPointRightLine;

                // The end points come back through out parameters. The last flag tells
                // LineBetweenLaserAndScale which scale the beam goes to.
                if (aimFrontScale)
                {
                    // left scale
                    formatData.LineBetweenLaserAndScale(pictureBoxLaserLeftSide.Location, 
                            pictureBoxLaserLeftSide.Size, pictureBoxFrontScales.Location, 
                            pictureBoxFrontScales.Size, false, true, out startPointLeftLine, out endPointLeftLine);

                    // right scale
                    formatData.LineBetweenLaserAndScale(pictureBoxLaserRightSide.Location, 
                            pictureBoxLaserRightSide.Size, pictureBoxFrontScales.Location, 
                            pictureBoxFrontScales.Size, true, true, out startPointRightLine, out endPointRightLine);
                }
                else
                {
                    // left scale
                    formatData.LineBetweenLaserAndScale(pictureBoxLaserLeftSide.Location, 
                            pictureBoxLaserLeftSide.Size, pictureBoxRearScales.Location, 
                            pictureBoxRearScales.Size, false, false, out startPointLeftLine, out endPointLeftLine);

                    // right scale
                    formatData.LineBetweenLaserAndScale(pictureBoxLaserRightSide.Location, 
                            pictureBoxLaserRightSide.Size, pictureBoxRearScales.Location, 
                            pictureBoxRearScales.Size, true, false, out startPointRightLine, out endPointRightLine);
                }

                // left beam
                graphics.DrawLine(pen, startPointLeftLine, endPointLeftLine);

                // right beam
                graphics.DrawLine(pen, startPointRightLine, endPointRightLine);
            }

        }

        private void numericUpDownCurrentRightValue_ValueChanged(object sender, EventArgs e)
        {
            // The casts to int drop any fractional part before the step size is taken.
            int scaleIncrements = System.Math.Abs((int)previousRightNumericValue - (int)numericUpDownCurrentRightValue.Value);

            // When aiming at the front scale, a higher reading adds toe. When aiming at the rear,
            // it subtracts toe. Example: 100 to 103 with oneStep 0.2 at the front adds 0.6.
            if (previousRightNumericValue < (double)numericUpDownCurrentRightValue.Value)
            {
                if (aimFrontScale)
                {
                    newRightToe += oneStep * scaleIncrements;
                }
                else
                {
                    newRightToe -= oneStep * scaleIncrements;
                }
            }

            if (previousRightNumericValue > (double)numericUpDownCurrentRightValue.Value)
            {
                if (aimFrontScale)
                {
                    newRightToe -= oneStep * scaleIncrements;
                }
                else
                {
                    newRightToe += oneStep * scaleIncrements;
                }
            }

            // The current value is stored so the next event steps from here. Otherwise repeated
            // edits would count from the original reading.
            previousRightNumericValue = (double)numericUpDownCurrentRightValue.Value;

            labelCurrentRightToe.Text = newRightToe.ToString("f1");
            labelCurrentTotalToe.Text = calculations.CalculateTotalToe(newRightToe, newLeftToe).ToString("f1");
            labelCurrentOutOfSquare.Text = calculations.CalculateOutOfSquare(newRightToe, newLeftToe).ToString("f1");

            // Repainting the axle and right scale pictures redraws the toe lines and the red dot
            // at the new value.
            pictureBoxAxle.Invalidate();
            pictureBoxFrontRight.Invalidate();
        }

        private void numericUpDownCurrentLeftValue_ValueChanged(object sender, EventArgs e)
        {
            // Same stepping as the right side: the size comes from the absolute difference, and
            // the direction depends on the aimed scale.
            int scaleIncrements = System.Math.Abs((int)previousLeftNumericValue - (int)numericUpDownCurrentLeftValue.Value);

            if (previousLeftNumericValue < (double)numericUpDownCurrentLeftValue.Value)
            {
                if (aimFrontScale)
                {
                    newLeftToe += oneStep * scaleIncrements;
                }
                else
                {
                    newLeftToe -= oneStep * scaleIncrements;
                }
            }

            if (previousLeftNumericValue > (double)numericUpDownCurrentLeftValue.Value)
            {
                if (aimFrontScale)
                {
                    newLeftToe -= oneStep * scaleIncrements;
                }
                else
                {
                    newLeftToe += oneStep * scaleIncrements;
                }
            }

            // This must come after the toe update, since both comparisons above use the old value.
            previousLeftNumericValue = (double)numericUpDownCurrentLeftValue.Value;

            labelCurrentLeftToe.Text = newLeftToe.ToString("f1");
            labelCurrentTotalToe.Text = calculations.CalculateTotalToe(newRightToe, newLeftToe).ToString("f1");
            labelCurrentOutOfSquare.Text = calculations.CalculateOutOfSquare(newRightToe, newLeftToe).ToString("f1");

            // Only the left scale picture is repainted with the axle; the right scale's markers
            // did not change.
            pictureBoxAxle.Invalidate();
            pictureBoxFrontLeft.Invalidate();
        }
        #endregion

        #region OVERRIDES

        private void buttonSave_Paint(object sender, PaintEventArgs e)
        {
        }

        #endregion 

        #region I Navigation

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
           
        }

        public void Previous()
        {
            
        }

        /// <summary>
        /// Identifies this control as the AdjustRearAxle step to the wizard navigation.
        /// </summary>
        public LaserAMMode MyMode
        {
            get { return LaserAMMode.AdjustRearAxle; }
        }

        #endregion

    }
}
