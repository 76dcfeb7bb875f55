/*
 * Shows a screen for bringing one wheel's scale reading to a computed target: it draws the
 * vehicle, the laser holders, the aimed scale and a small scale strip with a green target dot and
 * a red dot for the current reading. The constructor picks the wheel (right wheel for right-hand
 * drive, left otherwise) and the front or rear scale, gets the target from Calculations and lays
 * out the controls. After that, the numeric control, the large-scale mouse handlers and the paint
 * handlers share the coordinate fields and the mouseDown flag. Next and the button both raise
 * LaserAMToeZeroClosing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CALVENIA.LaserAM
{
    public partial class LaserAMToeZero : UserControl, INavigation
    {
        /// <summary>
        /// Target scale reading from the constructor. The label and the large-scale paint both use
        /// it rounded by Convert.ToInt32.
        /// </summary>
        private double toeZeroValue = 0;

        /// <summary>
        /// Set only in numericUpDownChangeValue_ValueChanged. It keeps 0 until that event fires,
        /// and it does not fire if the constructor assigns the value the control already holds.
        /// </summary>
        public double ChangedZeroScaleValue { get; private set; }

        /// <summary>
        /// X pixel on the small scale for the green target dot. It is one pixel left of the
        /// calculated position (see pictureBoxScale_Paint).
        /// </summary>
        private int targetScaleValueCoordinate;
        /// <summary>
        /// Reading taken from the chosen wheel and scale in the constructor. Later edits go to the
        /// numeric control, not here.
        /// </summary>
        private int measuredScaleValue;
        /// <summary>
        /// X pixel on the small scale for the red dot. The constructor sets it, and so does each
        /// change of the numeric value.
        /// </summary>
        private int currentMeasureImageCoordinate;
        /// <summary>
        /// X pixel of the red dot on the large scale. Both constructor branches overwrite it, and
        /// each mouse-up resets it to the release point.
        /// </summary>
        private int mouseUpCoordinate = -100000;
        /// <summary>
        /// Pixel size of the Scale_RR_LF image. EnlargeScale grows the large scale until it reaches
        /// this width.
        /// </summary>
        private Size scaleSize = Properties.Resources.Scale_RR_LF.Size;

        private Calculations calc;
        private FormatData formatData;
        private Controller controller;
        /// <summary>
        /// True when the front scale is used. This choice sets the layout, the laser images, the
        /// beam end points and the red linking line.
        /// </summary>
        private bool aimFrontScale;
        /// <summary>
        /// True between mouse-down and mouse-up on the large scale. While set, the small scale is
        /// not repainted and the large scale hides its red dot.
        /// </summary>
        private bool mouseDown;

        public event System.EventHandler LaserAMToeZeroClosing;

        /// <summary>
        /// The order of steps matters: MoveLaser reads the vehicle and front-scale positions, so it
        /// runs last, after sizing and PositionToRight.
        /// </summary>
        public LaserAMToeZero(Controller controller)
        {
            InitializeComponent();
            calc = new Calculations();
            formatData = new FormatData();
            this.controller = controller;
            // The vehicle box takes the image's own size. The rear-scale position and the laser
            // positions are derived from this size.
            pictureBoxVehicle.Image = controller.VehicleImage;
            pictureBoxVehicle.Size = new Size(controller.VehicleImage.Width, controller.VehicleImage.Height);
            pictureBoxLargeScale.Hide();
            // Example: with a front-to-rear distance of 3000 and an axle-to-front distance of
            // 1600, 1600 > 1500 chooses the front scale. Exactly half chooses the rear.
            if (controller.DistanceAxleToFrontScale > controller.FrontToRearScaleDistance / 2)
            {
                aimFrontScale = true;
            }
            if (controller.VehicleCriteria.RightHandDrive) //Right hand drive stuff
            {
                if (aimFrontScale) //FRONT SCALE
                {
                    // The third argument is 0 in all four branches.
                    toeZeroValue = calc.FrontWheelToeTargetAdjustmentValue(controller.DistanceAxleToFrontScale, controller.CurrentRightWheel.FrontScale, 0, controller.CurrentRightWheel.Toe);
                    // If the reading equals the target, neither test matches and the image stays
                    // as it is until the equality check near the end. Across the four branches,
                    // the two arrow images are mapped in opposite ways for front and rear, and
                    // again for right and left.
                    if (controller.CurrentRightWheel.FrontScale > toeZeroValue)
                    {
                        pictureBoxWheelRotation.Image = Properties.Resources.ratt_hoger_transparent;
                    }
                    if (controller.CurrentRightWheel.FrontScale < toeZeroValue)
                    {
                        pictureBoxWheelRotation.Image = Properties.Resources.ratt_vanster_transparent;
                    }
                    measuredScaleValue = controller.CurrentRightWheel.FrontScale;

                    //Right value on the screen
                    numericUpDownChangeValue.Value = Convert.ToDecimal(controller.CurrentRightWheel.FrontScale);

                    // Convert.ToInt32 rounds halves to even, so a target of 12.5 shows as 12 and
                    // 13.5 shows as 14.
                    labelTarget.Text = Convert.ToInt32(toeZeroValue).ToString();
                    // The target circle is 12 px wide at y 44 and the red one is 10 px wide at y
                    // 45. Starting the target one pixel left and up makes the two circles
                    // concentric when the values match.
                    targetScaleValueCoordinate = calc.CalculatePositionOnRightScale(toeZeroValue) - 1;
                    currentMeasureImageCoordinate = calc.CalculatePositionOnRightScale(measuredScaleValue);
                }
                else //REAR SCALE - RIGHT SIDE.
                {
                    // The first argument is the distance from the axle to the rear scale. With
                    // 3000 and 1600, that is 1400.
                    toeZeroValue = calc.RearWheelToeTargetAdjustmentValue(controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale,
                                                                       controller.CurrentRightWheel.RearScale, 0, controller.CurrentRightWheel.Toe);
                    if (controller.CurrentRightWheel.RearScale > toeZeroValue)
                    {
                        pictureBoxWheelRotation.Image = Properties.Resources.ratt_vanster_transparent;

                    }
                    if (controller.CurrentRightWheel.RearScale < toeZeroValue)
                    {
                        pictureBoxWheelRotation.Image = Properties.Resources.ratt_hoger_transparent;
                    }
                    measuredScaleValue = controller.CurrentRightWheel.RearScale;
                    // The numeric control accepts only 0 to 400. A reading outside that range
                    // makes this assignment throw.
                    numericUpDownChangeValue.Value = Convert.ToDecimal(controller.CurrentRightWheel.RearScale);
                    labelTarget.Text = Convert.ToInt32(toeZeroValue).ToString();
                    targetScaleValueCoordinate = calc.CalculatePositionOnRightScale(toeZeroValue) - 1;
                    currentMeasureImageCoordinate = calc.CalculatePositionOnRightScale(measuredScaleValue);
                }
                // Right-hand drive swaps both scale strips to the Scale_RR_LF image. Left-hand
                // drive keeps the Scale_RF_LR image from the designer.
                pictureBoxSmallScale.Image = Properties.Resources.Scale_RR_LF;
                pictureBoxLargeScale.Image = Properties.Resources.Scale_RR_LF;
                PositionToRight();
                // Starting the large-scale red dot at the measured reading means it shows
                // something before any drag.
                mouseUpCoordinate = calc.ScaleValueToRightLargeScale(measuredScaleValue);
            }
            else //Left hand drive stuff
            {
                if (aimFrontScale) //FRONT SCALE
                {
                    toeZeroValue = calc.FrontWheelToeTargetAdjustmentValue(controller.DistanceAxleToFrontScale, controller.CurrentLeftWheel.FrontScale,0, controller.CurrentLeftWheel.Toe);
                    if (controller.CurrentLeftWheel.FrontScale > toeZeroValue)
                    {
                        pictureBoxWheelRotation.Image = Properties.Resources.ratt_vanster_transparent;
                    }
                    if (controller.CurrentLeftWheel.FrontScale < toeZeroValue)
                    {
                        pictureBoxWheelRotation.Image = Properties.Resources.ratt_hoger_transparent;
                    }
                    measuredScaleValue = controller.CurrentLeftWheel.FrontScale;

                    //Right value on the screen
                    numericUpDownChangeValue.Value = Convert.ToDecimal(controller.CurrentLeftWheel.FrontScale);

                    labelTarget.Text = Convert.ToInt32(toeZeroValue).ToString();
                    targetScaleValueCoordinate = calc.CalculatePositionOnLeftScale(toeZeroValue) - 1;
                    currentMeasureImageCoordinate = calc.CalculatePositionOnLeftScale(measuredScaleValue);
                }
                else //REAR SCALE - LEFT SIDE.
                {
                    toeZeroValue = calc.RearWheelToeTargetAdjustmentValue(
                        controller.FrontToRearScaleDistance - controller.DistanceAxleToFrontScale,
                        controller.CurrentLeftWheel.RearScale, 0,
                        controller.CurrentLeftWheel.Toe);
                    if (controller.CurrentLeftWheel.RearScale > toeZeroValue)
                    {
                        pictureBoxWheelRotation.Image = Properties.Resources.ratt_hoger_transparent;

                    }
                    if (controller.CurrentLeftWheel.RearScale < toeZeroValue)
                    {
                        pictureBoxWheelRotation.Image = Properties.Resources.ratt_vanster_transparent;
                    }
                    measuredScaleValue = controller.CurrentLeftWheel.RearScale;
                    numericUpDownChangeValue.Value = Convert.ToDecimal(controller.CurrentLeftWheel.RearScale);
                    labelTarget.Text = Convert.ToInt32(toeZeroValue).ToString();
                    targetScaleValueCoordinate = calc.CalculatePositionOnLeftScale(toeZeroValue) - 1;
                    currentMeasureImageCoordinate = calc.CalculatePositionOnLeftScale(measuredScaleValue);
                }
                // For left-hand drive with the front scale, the panel moves to the top, the scales
                // go below it and the wheel image goes to the bottom. The rear case keeps the
                // designer layout.
                if (aimFrontScale)
                {
                    pictureBoxWheelRotation.Location = new Point(225, 237);
                    panelTargetAndScale.Location = new Point(3, 0);
                    pictureBoxLargeScale.Location = new Point(3, 96);
                    pictureBoxSmallScale.Location = new Point(3, 96);
                }
                mouseUpCoordinate = calc.ScaleValueToLeftLargeScale(measuredScaleValue);

            }
            // Rear-view laser images come from the designer. Only the front case replaces them.
            if (aimFrontScale)
            {
                pictureBoxLaserLeftSide.Image = Properties.Resources.hjulhallare_laser_topview_left_front;
                pictureBoxLaserRightSide.Image = Properties.Resources.hjulhallare_laser_topview_right_front;
            }
            // Puts the rear scales directly under the vehicle image, whose height came from the
            // vehicle picture.
            pictureBoxRearScales.Location = new Point(pictureBoxFrontScales.Location.X,
                                                      pictureBoxVehicle.Location.Y + pictureBoxVehicle.Height);
            // This is an exact comparison of the integer reading with the double target. Only an
            // exact match shows the image without an arrow.
            if (measuredScaleValue == toeZeroValue)
            {
                pictureBoxWheelRotation.Image = Properties.Resources.ratt_utan_pil_01_transparent;
            }
            MoveLaser(controller.AxleCriteria.AxleNumber);
        }

        /// <summary>
        /// Places both laser images through calc.LocationOfLaser. It passes the axle number, the
        /// vehicle's x and width, the laser width, a right-side flag and the y just below the front
        /// scales.
        /// </summary>
        private void MoveLaser(int multipler)
        {
            pictureBoxLaserLeftSide.Location = calc.LocationOfLaser(multipler, pictureBoxVehicle.Location.X,
                                                                    pictureBoxVehicle.Size.Width,
                                                                    pictureBoxLaserLeftSide.Size.Width, false,
                                                                    pictureBoxFrontScales.Location.Y +
                                                                    pictureBoxFrontScales.Height, 76, 10);
            pictureBoxLaserRightSide.Location = calc.LocationOfLaser(multipler, pictureBoxVehicle.Location.X,
                                                                     pictureBoxVehicle.Size.Width,
                                                                     pictureBoxLaserRightSide.Size.Width, true,
                                                                     pictureBoxFrontScales.Location.Y +
                                                                     pictureBoxFrontScales.Height, 76, 10);

        }

        /// <summary>
        /// For right-hand drive, moves the vehicle and front scales to the left edge and puts the
        /// panel, wheel image and small scale in a column at x 270. Front aiming puts the panel on
        /// top; rear aiming puts it at the bottom.
        /// </summary>
        private void PositionToRight()
        {
            pictureBoxFrontScales.Location = new Point(3, 5);
            pictureBoxVehicle.Location = new Point(43, 42);
            if (aimFrontScale)
            {
                panelTargetAndScale.Location = new Point(270, 2);
                pictureBoxWheelRotation.Location = new Point(270, 237);
                pictureBoxSmallScale.Location = new Point(270, 96);
            }
            else
            {
                panelTargetAndScale.Location = new Point(270, 273);
                pictureBoxWheelRotation.Location = new Point(270, 2);
                pictureBoxSmallScale.Location = new Point(270, 367);
            }

        }

        /// <summary>
        /// The button starts hidden in the designer. Clicking it does the same as Next.
        /// </summary>
        private void buttonNext_Click(object sender, System.EventArgs e)
        {
            if (LaserAMToeZeroClosing != null)
            {
                LaserAMToeZeroClosing(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Both branches draw green first and red second, so the red reading dot is painted over
        /// the target.
        /// </summary>
        private void pictureBoxScale_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            if (controller.VehicleCriteria.RightHandDrive)
            {
                Rectangle targetRectangle = new Rectangle(targetScaleValueCoordinate, 44, 12, 12);
                g.FillEllipse(Brushes.LightGreen, targetRectangle);
                Rectangle measureRectangle = new Rectangle(currentMeasureImageCoordinate, 45, 10, 10);
                g.FillEllipse(Brushes.Red, measureRectangle);
            }
            else
            {
                Rectangle targetRectangle = new Rectangle(targetScaleValueCoordinate, 44, 12, 12);
                g.FillEllipse(Brushes.LightGreen, targetRectangle);
                Rectangle measureRectangle = new Rectangle(currentMeasureImageCoordinate, 45, 10, 10);
                g.FillEllipse(Brushes.Red, measureRectangle);
            }
        }

        /// <summary>
        /// Both drawings go on the control's own surface, so the child controls cover any part of
        /// the lines that runs under them.
        /// </summary>
        private void LaserAMToeZero_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DrawMiniLargeScaleLines(g);
            DrawLaserBeams(g);
        }

        /// <summary>
        /// The dotted pen gets its length from the vertical span between the left laser and the
        /// rear scales. The finally block disposes it even if a draw call throws.
        /// </summary>
        private void DrawLaserBeams(Graphics g)
        {
            Pen pen = formatData.DottedPen(pictureBoxRearScales.Location.Y -
                                           pictureBoxLaserLeftSide.Location.Y +
                                           pictureBoxLaserLeftSide.Height);
            try
            {
                Point p1 = new Point();
                Point p2 = new Point();
                Point p3 = new Point();
                Point p4 = new Point();
                // LineBetweenLaserAndScale receives a right-side flag and a front flag, and
                // returns the two end points of each beam.
                if (aimFrontScale)
                {
                    formatData.LineBetweenLaserAndScale(pictureBoxLaserLeftSide.Location,
                                                        pictureBoxLaserLeftSide.Size,
                                                        pictureBoxFrontScales.Location,
                                                        pictureBoxFrontScales.Size,
                                                        false, true, out p1, out p2);
                    formatData.LineBetweenLaserAndScale(pictureBoxLaserRightSide.Location,
                                                        pictureBoxLaserRightSide.Size,
                                                        pictureBoxFrontScales.Location,
                                                        pictureBoxFrontScales.Size, true, true,
                                                        out p3, out p4);
                }
                else
                {
                    formatData.LineBetweenLaserAndScale(pictureBoxLaserLeftSide.Location,
                                                        pictureBoxLaserLeftSide.Size,
                                                        pictureBoxRearScales.Location,
                                                        pictureBoxRearScales.Size,
                                                        false, false, out p1, out p2);
                    formatData.LineBetweenLaserAndScale(pictureBoxLaserRightSide.Location,
                                                        pictureBoxLaserRightSide.Size,
                                                        pictureBoxRearScales.Location,
                                                        pictureBoxRearScales.Size, true, false,
                                                        out p3, out p4);
                }
                g.DrawLine(pen, p1, p2);
                g.DrawLine(pen, p3, p4);
            }
            finally
            {
                if (pen != null)
                {
                    pen.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws a red 2 px line linking the aimed scale graphic to the area beside the value
        /// panel. It starts 12 px into the front scale image or 24 px into the rear one.
        /// </summary>
        private void DrawMiniLargeScaleLines(Graphics g)
        {
            using (Pen pen = new Pen(Brushes.Red, 2))
            {
                if (controller.VehicleCriteria.RightHandDrive)
                {
                    if (aimFrontScale)
                    {
                        //FromScale
                        g.DrawLine(pen, new Point(pictureBoxFrontScales.Location.X + pictureBoxFrontScales.Size.Width,
                                              pictureBoxFrontScales.Location.Y + 12),
                               //To slider
                               new Point(pictureBoxSmallScale.Location.X,
                                         pictureBoxSmallScale.Location.Y + pictureBoxSmallScale.Height / 2)); //Slider
                    }
                    else
                    {

                        // With the panel at y 273 and a 103 px small scale, the end point is at y
                        // 273 + 103 + 51 = 427. That lies inside the small scale, which sits at y
                        // 367.
                        g.DrawLine(pen, new Point(pictureBoxRearScales.Location.X + pictureBoxRearScales.Width,
                                              pictureBoxRearScales.Location.Y + 24),
                               new Point(panelTargetAndScale.Location.X,
                                         panelTargetAndScale.Location.Y + pictureBoxSmallScale.Height +
                                         pictureBoxSmallScale.Height / 2));
                    }
                }
                else
                {
                    // Left-hand drive puts the panel left of the vehicle, so the line meets the
                    // panel's right edge instead of its left.
                    if (aimFrontScale)
                    {
                        g.DrawLine(pen, new Point(pictureBoxFrontScales.Location.X,
                                              pictureBoxFrontScales.Location.Y + 12),
                               new Point(panelTargetAndScale.Location.X + panelTargetAndScale.Size.Width,
                                         panelTargetAndScale.Location.Y + pictureBoxSmallScale.Height +
                                         pictureBoxSmallScale.Height / 2));
                    }
                    else
                    {
                        g.DrawLine(pen, new Point(panelTargetAndScale.Location.X + panelTargetAndScale.Width,
                                              panelTargetAndScale.Location.Y + pictureBoxSmallScale.Height +
                                              pictureBoxSmallScale.Height / 2),
                               new Point(pictureBoxRearScales.Location.X,
                                         pictureBoxRearScales.Location.Y + 24));
                    }
                }
            }
        }

        /// <summary>
        /// Both typing into the control and dragging on the large scale end here, because MouseMove
        /// writes into Value.
        /// </summary>
        private void numericUpDownChangeValue_ValueChanged(object sender, System.EventArgs e)
        {
            //This sets the small scale slider.
            ChangedZeroScaleValue = Convert.ToDouble(numericUpDownChangeValue.Value);
            if (controller.VehicleCriteria.RightHandDrive)
            {
                currentMeasureImageCoordinate = calc.CalculatePositionOnRightScale(Convert.ToDouble(numericUpDownChangeValue.Value));
            }
            else
            {
                currentMeasureImageCoordinate = calc.CalculatePositionOnLeftScale(Convert.ToDouble(numericUpDownChangeValue.Value));
            }
            // During a drag the small scale is hidden under the large one, so its repaint waits
            // for MouseLeave.
            if (!mouseDown)
            {
                pictureBoxSmallScale.Invalidate();
            }
        }

        #region INavigation Members

        /// <summary>
        /// Raises the same closing event as the button.
        /// </summary>
        public void Next()
        {
            if (LaserAMToeZeroClosing != null)
            {
                LaserAMToeZeroClosing(this, new System.EventArgs());
            }
        }

        public void Previous()
        {

        }

        /// <summary>
        /// Always true, so navigation can leave this screen at any time. Going back is never
        /// allowed, and Previous does nothing.
        /// </summary>
        public bool CanGoNext
        {
            get { return true; }
        }

        public bool CanGoPrevious
        {
            get { return false; }
        }

        public LaserAMMode MyMode
        {
            get { return LaserAMMode.ToeZero; }
        }

        #endregion

        /// <summary>
        /// Animates the large scale growing from the small scale's width to scaleSize.Width. Its
        /// height is a quarter of its width, and it slides toward (85, 169) by equal steps.
        /// Example: if the widths differ by 200 and the small scale is at x 270, each step moves x
        /// by (85 − 270) / 200 = −0.925. At the end it is fixed at 640 by 150.
        /// </summary>
        private void EnlargeScale()
        {
            double X = pictureBoxSmallScale.Location.X;
            double Y = pictureBoxSmallScale.Location.Y;
            pictureBoxLargeScale.Show();
            double ratioWidth = System.Math.Abs(pictureBoxSmallScale.Width - scaleSize.Width);
            int dx = 85 - pictureBoxSmallScale.Location.X;
            int dy = 169 - pictureBoxSmallScale.Location.Y;
            // dx is an int but ratioWidth is a double, so this division keeps its fraction.
            double changeX = Convert.ToDouble(dx / ratioWidth);
            double changeY = Convert.ToDouble(dy / ratioWidth);
            for (int i = pictureBoxSmallScale.Width; i <= scaleSize.Width; i++)
            {
                pictureBoxLargeScale.Width = i;
                pictureBoxLargeScale.Height = i / 4;
                X = X + changeX;
                Y = Y + changeY;
                pictureBoxLargeScale.Location = new Point((int)X, (int)Y);
                pictureBoxLargeScale.Refresh();
            }
            pictureBoxLargeScale.Size = new Size(640, 150);
            pictureBoxLargeScale.Invalidate();

        }

        private void pictureBoxSmallScale_MouseClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Leaving the large scale hides it and repaints the small scale, which then shows the red
        /// dot at the value chosen in the drag.
        /// </summary>
        private void pictureBoxLargeScale_MouseLeave(object sender, System.EventArgs e)
        {
            pictureBoxLargeScale.Hide();
            Cursor = Cursors.Default;
            pictureBoxSmallScale.Invalidate();
        }

        private void pictureBoxLargeScale_MouseEnter(object sender, System.EventArgs e)
        {
            // The dot bitmap is disposed after GetHicon has created the cursor from it.
            using (Bitmap image = new Bitmap(Properties.Resources.dot))
            {
                Cursor = new Cursor(image.GetHicon());
            }
        }

        private void pictureBoxLargeScale_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDown = true;
        }

        private void pictureBoxLargeScale_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
            // Stores the release x in large-scale pixels, so the red dot is drawn where the mouse
            // was let go.
            mouseUpCoordinate = e.X;
            pictureBoxLargeScale.Invalidate();
        }

        private void pictureBoxLargeScale_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                // Converts the mouse x to a scale value and writes it into the numeric control. A
                // value outside 0 to 400 throws there.
                if (controller.VehicleCriteria.RightHandDrive)
                {
                    numericUpDownChangeValue.Value = (decimal)calc.ConvertRightMouseXLocationToScaleValue(e.X);
                }
                else
                {
                    numericUpDownChangeValue.Value = (decimal)calc.ConvertLeftMouseXLocationToScaleValue(e.X);
                }
            }
        }

        private void pictureBoxLargeScale_Paint(object sender, PaintEventArgs e)
        {
            if (controller.VehicleCriteria.RightHandDrive)
            {
                // The 13 px circle is shifted 6 px left so it is centred on the target's
                // large-scale x.
                Rectangle targetRectangle =
                    new Rectangle(calc.ScaleValueToRightLargeScale(Convert.ToInt32(toeZeroValue)) - 6, 69, 13, 13);
                e.Graphics.FillEllipse(Brushes.LightGreen, targetRectangle);
            }
            else
            {
                Rectangle targetRectangle =
                    new Rectangle(calc.ScaleValueToLeftLargeScale(Convert.ToInt32(toeZeroValue)) - 6, 69, 13, 13);
                e.Graphics.FillEllipse(Brushes.LightGreen, targetRectangle);
            }
            // The red dot is skipped during a drag, and MouseUp redraws it at the release point.
            if (!mouseDown)
            {
                if (controller.VehicleCriteria.RightHandDrive)
                {
                    // The 11 px circle is shifted 6 px left and sits one pixel lower than the
                    // target circle.
                    Rectangle measureRectangle = new Rectangle(mouseUpCoordinate - 6, 70, 11, 11);
                    e.Graphics.FillEllipse(Brushes.Red, measureRectangle);
                }
                else
                {
                    Rectangle measureRectangle = new Rectangle(mouseUpCoordinate - 6, 70, 11, 11);
                    e.Graphics.FillEllipse(Brushes.Red, measureRectangle);
                }
            }
        }
    }
}
