/*
 * A WinForms control where an operator enters front and rear scale readings for one side of a
 * vehicle, chosen by VehicleCriteria.RightHandDrive, and derives a toe value from them. Clicking a
 * small scale animates a large copy of it into view. Clicking or dragging on the large scale turns
 * the mouse X into a reading clamped to 0–400 and writes it into the matching spin box. Each spin
 * box's ValueChanged marks its wheel measured, moves the dot and recomputes toe once both readings
 * of the active side exist, then repaints the axle picture, whose paint handler draws a line from
 * the toe. Save writes the toe to the controller's wheel records, and all four large scales share
 * one dot position and one drag flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CALVENIA.LaserAM
{
    public class LaserAMSteeringBox : UserControl
    {
        /// <summary>
        /// X pixel of the red dot, one value shared by all four large scales; it is set either from
        /// a raw mouse X or from a spin-box value mapped through calc, and DrawDotOnLargeScales
        /// reads it.
        /// </summary>
        private int dotCurrentXCordinate { get; set; }
        /// <summary>
        /// True between MouseDown and MouseUp on a large scale; MouseMove only writes readings
        /// while it is set, and the ValueChanged handlers leave the dot at the raw mouse X instead
        /// of recomputing it from the value.
        /// </summary>
        private bool mouseDown = false;

        /// <summary>
        /// Set when the mouse enters the matching large scale and never cleared in this class; each
        /// MouseLeave handler hides the large scales only after its flag has been set.
        /// </summary>
        private bool FLEnter = false;
        private bool RLEnter = false;
        private bool FREnter = false;
        private bool RREnter = false;

        private Controller controller;

        /// <summary>
        /// Set by each spin box's ValueChanged; toe is computed only when both the front and rear
        /// flags of the active side are true.
        /// </summary>
        private bool FLMeasured = false;
        private bool RLMeasured = false;
        private bool FRMeasured = false;
        private bool RRMeasured = false;

        /// <summary>
        /// startedMeasure becomes true on the first reading change, and finishedMeasure becomes
        /// true once a toe has been computed; neither is reset here, and Save requires both.
        /// </summary>
        private bool startedMeasure = false;
        private bool finishedMeasure = false;

        /// <summary>
        /// Last computed toe; it is shown in labelToeCenterPoint and written out by Save.
        /// </summary>
        private double toeCenterPoint = 0;

        private Calculations calc;

        private System.ComponentModel.IContainer components = null;
        private PictureBox pbMainAxle;
        private NumericUpDown numericUpDownFrontLeft;
        private NumericUpDown numericUpDownFrontRight;
        private NumericUpDown numericUpDownRearLeft;
        private NumericUpDown numericUpDownRearRight;
        private PictureBox pictureBoxLargeFrontLeft;
        private PictureBox pictureBoxLargeRearLeft;
        private PictureBox pictureBoxLargeFrontRight;
        private PictureBox pictureBoxLargeRearRight;
        private PictureBox pictureBoxSmallRearRight;
        private PictureBox pictureBoxSmallFrontRight;
        private PictureBox pictureBoxSmallRearLeft;
        private PictureBox pictureBoxSmallFrontLeft;
        private Label labelToeCenterPoint;
        private PictureBox pictureBoxHideOneHalf;

        public LaserAMSteeringBox(Controller controller)
        {
            // Must run first, because every control used below is created inside it.
            InitializeComponent();

            this.controller = controller;
            this.calc = new Calculations();
            // Relies on controller being assigned, since it reads controller.VehicleCriteria.
            this.CheckDriverSide();

            this.pbMainAxle.Image = controller.BigAxleImage;
            // Clears the designer's placeholder text so no toe is shown before both readings
            // exist.
            this.labelToeCenterPoint.Text = String.Empty;
            
            // Draws the toe line on top of the axle image each time pbMainAxle repaints.
            this.pbMainAxle.Paint += new PaintEventHandler(pbMainAxle_DrawCenterPointLines);       

            // All four large scales share one paint handler, so each one draws its dot at the
            // shared dotCurrentXCordinate.
            this.pictureBoxLargeFrontLeft.Paint += new PaintEventHandler(DrawDotOnLargeScales);
            this.pictureBoxLargeRearLeft.Paint += new PaintEventHandler(DrawDotOnLargeScales);
            this.pictureBoxLargeFrontRight.Paint += new PaintEventHandler(DrawDotOnLargeScales);
            this.pictureBoxLargeRearRight.Paint += new PaintEventHandler(DrawDotOnLargeScales);

            this.controller.MeasuringInProgress = false;
            // Blanks the text of the spin box's child control at index 1 so each box starts empty
            // on screen; Value itself keeps its default.
            this.numericUpDownFrontLeft.Controls[1].Text = String.Empty;
            this.numericUpDownFrontRight.Controls[1].Text = String.Empty;
            this.numericUpDownRearLeft.Controls[1].Text = String.Empty;
            this.numericUpDownRearRight.Controls[1].Text = String.Empty;
        }

        /// <summary>
        /// True if operator place first manually entered value
        /// </summary>
        public bool StartedMeasure
        {
            // Stays true for the rest of the control's life once any reading has changed.
            get { return this.startedMeasure; }
        }

        /// <summary>
        /// True after operator entered both values
        /// </summary>
        public bool FinisehdMeasure
        {
            get { return this.finishedMeasure; }
        }

        /// <summary>
        /// Recomputes toe from the current spin-box values on every paint, rather than reading
        /// toeCenterPoint, and draws nothing until both readings of the active side are present.
        /// </summary>
        private void pbMainAxle_DrawCenterPointLines(object sender, PaintEventArgs e)
        {
            // Set center point default y cobordinate at pbAxle bottom 
            int x = 0, y = 4;
            double toePoint = 0;

            Pen pen = new Pen(Brushes.Red, 3);
            Graphics graphic = e.Graphics;

            if (startedMeasure)
            {
                if (this.controller.VehicleCriteria.RightHandDrive)
                {
                    if (FRMeasured && RRMeasured)
                    {
                        // RightToeImageCoordinate turns the toe into the X of the line's top end,
                        // and y = 4 is that end's Y.
                        toePoint = calc.CalculateWheelToe((int)numericUpDownFrontRight.Value, (int)numericUpDownRearRight.Value, controller.FrontToRearScaleDistance);

                        //Image drapping cobordinates
                        x = calc.RightToeImageCoordinate(toePoint);

                        // The line starts at the fixed point (231,131) near the bottom of the
                        // 267×135 axle picture and runs up to (x,4).
                        graphic.DrawLine(pen, 231, 131, x, y);
                    }
                }
                else
                {
                    if (FLMeasured && RLMeasured)
                    {
                        toePoint = calc.CalculateWheelToe((int)numericUpDownFrontLeft.Value, (int)numericUpDownRearLeft.Value, controller.FrontToRearScaleDistance);

                        //Image drapping cobordinates
                        x = calc.LeftToeImageCoordinate(toePoint);

                        // On the left side the line starts at (37,131), and 37 is added to x, so
                        // LeftToeImageCoordinate yields an offset from that base.
                        graphic.DrawLine(pen, 37, 131, x + 37, y);
                    }
                }
            }
        }
        
        /// <summary>
        /// Hides and disables the spin box and both scales of each wheel on the inactive side, so
        /// only the active side's readings can change.
        /// </summary>
        private void CheckDriverSide()
        {
            // Right hand drive hides the left half, otherwise the right half is hidden
            if (this.controller.VehicleCriteria.RightHandDrive)
            {
                this.numericUpDownFrontLeft.Visible = false;
                this.numericUpDownFrontLeft.Enabled = false;
                this.pictureBoxLargeFrontLeft.Visible = false;
                this.pictureBoxSmallFrontLeft.Visible = false;

                this.numericUpDownRearLeft.Visible = false;
                this.numericUpDownRearLeft.Enabled = false;
                this.pictureBoxLargeRearLeft.Visible = false;
                this.pictureBoxSmallRearLeft.Visible = false;

                // By default the cover box sits at (410,209) with width 127, covering axle X
                // 410–537, which is the right part of the axle at (270,209) with width 267. Moving
                // it to (270,209) covers the left part instead.
                this.pictureBoxHideOneHalf.Location = this.pbMainAxle.Location;
            }
            else
            {
                this.numericUpDownFrontRight.Visible = false;
                this.numericUpDownFrontRight.Enabled = false;
                this.pictureBoxLargeFrontRight.Visible = false;
                this.pictureBoxSmallFrontRight.Visible = false;

                this.numericUpDownRearRight.Visible = false;
                this.numericUpDownRearRight.Enabled = false;
                this.pictureBoxLargeRearRight.Visible = false;
                this.pictureBoxSmallRearRight.Visible = false;
            }
        }

        private void pictureBoxSmall_MouseEnter(object sender, EventArgs e)
        {
            if (sender is Control)
                ChangeSmallScaleToRedBorder((Control)sender);
        }

        /// <summary>
        /// Hover feedback only: the small scale grows from 192×45 to 199×51 with its image centred,
        /// and ChangeSmalScaleToDefault restores it.
        /// </summary>
        private void ChangeSmallScaleToRedBorder(Control control)
        {
            // Controls that are not a PictureBox are ignored.
            if (control as PictureBox != null)
            {
                (control as PictureBox).SizeMode = PictureBoxSizeMode.CenterImage;

                PictureBox picureBox = control as PictureBox;
                Size imageSize = picureBox.Size;
                imageSize.Height = 51;
                imageSize.Width = 199;
                picureBox.Size = imageSize;
            }
        }

        private void pictureBoxSmall_MouseLeave(object sender, EventArgs e)
        {
            if (sender is Control)
                ChangeSmalScaleToDefault((Control)sender);
        }

        private void ChangeSmalScaleToDefault(Control control)
        {
            if (control as PictureBox != null)
            {
                (control as PictureBox).SizeMode = PictureBoxSizeMode.Normal;

                PictureBox pictureBox = control as PictureBox;
                Size imageSize = pictureBox.Size;
                imageSize.Height = 45;
                imageSize.Width = 192;
                pictureBox.Size = imageSize;
            }
        }

        /// <summary>
        /// Hides any open large scale, and sets the dot from the current reading before the
        /// animation so that the repaints during it draw the dot in the right place. It then
        /// focuses the spin box so typed values go to this wheel.
        /// </summary>
        private void pictureBoxSmallFrontLeft_MouseClick(object sender, MouseEventArgs e)
        {
            BigFrontScaleHide();

            this.dotCurrentXCordinate = calc.CalculateToLeftBoardPixles((int)numericUpDownFrontLeft.Value);

            EnlargeFrontLeftScale();
            numericUpDownFrontLeft.Focus();
        }

        private void pictureBoxSmallRearLeft_MouseClick(object sender, MouseEventArgs e)
        {
            BigFrontScaleHide();

            this.dotCurrentXCordinate = calc.CalculateToLeftBoardPixles((int)numericUpDownRearLeft.Value);

            EnlargeRearLeftScale();
            numericUpDownRearLeft.Focus();
        }

        private void pictureBoxSmallFrontRight_MouseClick(object sender, MouseEventArgs e)
        {
            BigFrontScaleHide();

            this.dotCurrentXCordinate = calc.CalculateToRightBoardPixles((int)numericUpDownFrontRight.Value);

            EnlargeFrontRightScale();
            numericUpDownFrontRight.Focus();
        }

        private void pictureBoxSmallRearRight_MouseClick(object sender, MouseEventArgs e)
        {
            BigFrontScaleHide();
            
            this.dotCurrentXCordinate = calc.CalculateToRightBoardPixles((int)numericUpDownRearRight.Value);

            EnlargeRearRightScale();
            numericUpDownRearRight.Focus();
        }

        /// <summary>
        /// Each call starts again from the small scale's location, and it overwrites width and
        /// height on every step, so the designer size of the large box does not matter.
        /// </summary>
        private void EnlargeFrontRightScale()
        {
            pictureBoxLargeFrontRight.Visible = true;
            this.pictureBoxLargeFrontRight.SizeMode = PictureBoxSizeMode.StretchImage;
            Size imageSize = pictureBoxLargeFrontRight.Size;
            double x = pictureBoxSmallFrontRight.Location.X, y = pictureBoxSmallFrontRight.Location.Y;

            // With i += 5 in the body plus i++, the loop checks i = 0, 6, …, 444 and runs 75
            // times. The last step sets i to 449, giving a size of 641×157 (449/4 = 112 in integer
            // division).
            for (int i = 0; i < 449; i++)
            {
                i = i + 5;
                // Each step pauses 1 ms and calls Refresh, which repaints at once, so the growth
                // is visible; all of it runs inside the click handler.
                System.Threading.Thread.Sleep(1);
                imageSize.Width = 192 + i;
                imageSize.Height = 45 + (i / 4);
                // Over 75 steps this moves 405.75 px left and 170.25 px down from the small
                // scale's corner; casting to int drops the fraction at each step.
                x = x - 5.41;
                y = y + 2.27;
                pictureBoxLargeFrontRight.Location = new Point((int)x, (int)y);
                pictureBoxLargeFrontRight.Size = imageSize;
                pictureBoxLargeFrontRight.Refresh();
            }
        }

        private void EnlargeRearRightScale()
        {
            pictureBoxLargeRearRight.Visible = true;
            this.pictureBoxLargeRearRight.SizeMode = PictureBoxSizeMode.StretchImage;
            Size imageSize = pictureBoxLargeRearRight.Size;
            double x = pictureBoxSmallRearRight.Location.X, y = pictureBoxSmallRearRight.Location.Y;

            for (int i = 0; i < 449; i++)
            {
                i = i + 5;
                System.Threading.Thread.Sleep(1);
                imageSize.Width = 192 + i;
                imageSize.Height = 45 + (i / 4);
                x = x - 5.41;
                // Rear scales move up instead, 3.74 px per step, or 280.5 px in total, because
                // they sit at the bottom of the control.
                y = y - 3.74;
                pictureBoxLargeRearRight.Location = new Point((int)x, (int)y);
                pictureBoxLargeRearRight.Size = imageSize;
                pictureBoxLargeRearRight.Refresh();
            }
        }

        private void EnlargeFrontLeftScale()
        {
            pictureBoxLargeFrontLeft.Visible = true;
            this.pictureBoxLargeFrontLeft.SizeMode = PictureBoxSizeMode.StretchImage;
            Size imageSize = pictureBoxLargeFrontLeft.Size;
            double x = pictureBoxSmallFrontLeft.Location.X, y = pictureBoxSmallFrontLeft.Location.Y;

            for (int i = 0; i < 449; i++)
            {
                i = i + 5;
                System.Threading.Thread.Sleep(1);
                imageSize.Width = 192 + i;
                imageSize.Height = 45 + (i / 4);
                // Left scales shift only 0.675 px per step, about 50.6 px in total, because they
                // grow towards the right.
                x = x - 0.675;
                y = y + 2.27;
                pictureBoxLargeFrontLeft.Location = new Point((int)x, (int)y);
                pictureBoxLargeFrontLeft.Size = imageSize;
                pictureBoxLargeFrontLeft.Refresh();
            }
        }

        private void EnlargeRearLeftScale()
        {
            pictureBoxLargeRearLeft.Visible = true;
            this.pictureBoxLargeRearLeft.SizeMode = PictureBoxSizeMode.StretchImage;
            Size imageSize = pictureBoxLargeRearLeft.Size;
            double x = pictureBoxSmallRearLeft.Location.X, y = pictureBoxSmallRearLeft.Location.Y;

            for (int i = 0; i < 449; i++)
            {
                i = i + 5;
                System.Threading.Thread.Sleep(1);
                imageSize.Width = 192 + i;
                imageSize.Height = 45 + (i / 4);
                x = x - 0.675;
                y = y - 3.74;
                pictureBoxLargeRearLeft.Location = new Point((int)x, (int)y);
                pictureBoxLargeRearLeft.Size = imageSize;
                pictureBoxLargeRearLeft.Refresh();
            }
        }

        private void ChangeCursorToDot()
        {
            // Builds a new cursor from the dot resource's icon handle each time the mouse enters a
            // large scale.
            Bitmap bitmap = new Bitmap(Properties.Resources.dot);
            this.Cursor = new Cursor(bitmap.GetHicon());
        }

        /// <summary>
        /// Hides all four large scales, not only the front ones.
        /// </summary>
        private void BigFrontScaleHide()
        {
            this.pictureBoxLargeFrontLeft.Visible = false;
            this.pictureBoxLargeRearLeft.Visible = false;
            this.pictureBoxLargeFrontRight.Visible = false;
            this.pictureBoxLargeRearRight.Visible = false;
        }

        // Left scales draw and mouse events methods

        private void pictureBoxLargeFrontLeft_MouseClick(object sender, MouseEventArgs e)
        {
            // MouseClick comes after MouseUp, so mouseDown is false here, and the ValueChanged
            // raised by this assignment snaps the dot to the position mapped back from the clamped
            // reading. If the reading did not change, no ValueChanged fires, and the Invalidate
            // repaints the dot at the raw X.
            this.dotCurrentXCordinate = e.X;
            this.numericUpDownFrontLeft.Value = ValidateNumericInputValue(calc.ConvertLeftMouseXLocationToScaleValue(dotCurrentXCordinate));

            pictureBoxLargeFrontLeft.Invalidate();
        }

        private void pictureBoxLargeRearLeft_MouseClick(object sender, MouseEventArgs e)
        {
            this.dotCurrentXCordinate = e.X;
            this.numericUpDownRearLeft.Value = ValidateNumericInputValue(calc.ConvertLeftMouseXLocationToScaleValue(dotCurrentXCordinate));
            pictureBoxLargeRearLeft.Invalidate();
        }

        // Right scales draw and mouse events methods

        private void pictureBoxLargeFrontRight_MouseClick(object sender, MouseEventArgs e)
        {
            this.dotCurrentXCordinate = e.X;
            this.numericUpDownFrontRight.Value = ValidateNumericInputValue(calc.ConvertRightMouseXLocationToScaleValue(dotCurrentXCordinate));
            pictureBoxLargeFrontRight.Invalidate();
        }

        private void pictureBoxLargeRearRight_MouseClick(object sender, MouseEventArgs e)
        {
            this.dotCurrentXCordinate = e.X;
            this.numericUpDownRearRight.Value = ValidateNumericInputValue(calc.ConvertRightMouseXLocationToScaleValue(dotCurrentXCordinate));
            pictureBoxLargeRearRight.Invalidate();
        }

        //Draw dot on large scales

        private void DrawDotOnLargeScales(object sender, PaintEventArgs e)
        {
            Graphics graph = e.Graphics;
            // A 10×10 dot centred on the stored X, at a fixed Y of 70–80 whatever the scale's
            // current height.
            Rectangle rect = new Rectangle(dotCurrentXCordinate - 5, 70, 10, 10);
            graph.FillEllipse(Brushes.Red, rect);
        }

        // Mouse Events methods

        private void pictureBoxLargeFrontLeft_MouseDown(object sender, MouseEventArgs e)
        {
            // mouseDown is set before Value is assigned, so the ValueChanged it raises keeps the
            // raw mouse X instead of recomputing the dot.
            this.mouseDown = true;
            this.dotCurrentXCordinate = e.X;
            this.numericUpDownFrontLeft.Value = ValidateNumericInputValue(calc.ConvertLeftMouseXLocationToScaleValue(dotCurrentXCordinate));
        }

        private void pictureBoxLargeRearLeft_MouseDown(object sender, MouseEventArgs e)
        {
            this.mouseDown = true;
            this.dotCurrentXCordinate = e.X;
            this.numericUpDownRearLeft.Value = ValidateNumericInputValue(calc.ConvertLeftMouseXLocationToScaleValue(dotCurrentXCordinate));
        }

        private void pictureBoxLargeFrontRight_MouseDown(object sender, MouseEventArgs e)
        {
            this.mouseDown = true;
            this.dotCurrentXCordinate = e.X;
            this.numericUpDownFrontRight.Value = ValidateNumericInputValue(calc.ConvertRightMouseXLocationToScaleValue(dotCurrentXCordinate));
        }

        private void pictureBoxLargeRearRight_MouseDown(object sender, MouseEventArgs e)
        {
            this.mouseDown = true;
            this.dotCurrentXCordinate = e.X;
            this.numericUpDownRearRight.Value = ValidateNumericInputValue(calc.ConvertRightMouseXLocationToScaleValue(dotCurrentXCordinate));
        }

        private void pictureBoxLargeFrontLeft_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends a drag, so later MouseMove events stop writing readings.
            this.mouseDown = false;
        }

        private void pictureBoxLargeRearLeft_MouseUp(object sender, MouseEventArgs e)
        {
            this.mouseDown = false;
        }

        private void pictureBoxLargeFrontRight_MouseUp(object sender, MouseEventArgs e)
        {
            this.mouseDown = false;
        }

        private void pictureBoxLargeRearRight_MouseUp(object sender, MouseEventArgs e)
        {
            this.mouseDown = false;
        }

        private void pictureBoxLargeFrontLeft_MouseEnter(object sender, EventArgs e)
        {
            this.FLEnter = true;
            this.ChangeCursorToDot();
        }

        private void pictureBoxLargeRearLeft_MouseEnter(object sender, EventArgs e)
        {
            this.RLEnter = true;
            this.ChangeCursorToDot();
        }

        private void pictureBoxLargeFrontRight_MouseEnter(object sender, EventArgs e)
        {
            this.FREnter = true;
            this.ChangeCursorToDot();
        }

        private void pictureBoxLargeRearRight_MouseEnter(object sender, EventArgs e)
        {
            this.RREnter = true;
            this.ChangeCursorToDot();
        }

        private void pictureBoxLargeFrontLeft_MouseLeave(object sender, EventArgs e)
        {
            // Closes the large scale when the mouse leaves it, but only after it has been entered
            // at least once, and restores the normal cursor.
            if (FLEnter) BigFrontScaleHide();
            this.Cursor = Cursors.Default;
        }

        private void pictureBoxLargeRearLeft_MouseLeave(object sender, EventArgs e)
        {
            if (RLEnter) BigFrontScaleHide();
            this.Cursor = Cursors.Default;
        }

        private void pictureBoxLargeFrontRight_MouseLeave(object sender, EventArgs e)
        {
            if (FREnter) BigFrontScaleHide();
            this.Cursor = Cursors.Default;
        }

        private void pictureBoxLargeRearRight_MouseLeave(object sender, EventArgs e)
        {
            if (RREnter) BigFrontScaleHide();
            this.Cursor = Cursors.Default;
        }

        private void pictureBoxLargeFrontLeft_MouseMove(object sender, MouseEventArgs e)
        {
            // Only updates while the button is held; plain hovering changes nothing.
            if (this.mouseDown)
            {
                this.dotCurrentXCordinate = e.X;
                this.numericUpDownFrontLeft.Value = ValidateNumericInputValue(calc.ConvertLeftMouseXLocationToScaleValue(dotCurrentXCordinate));
            }
        }

        private void pictureBoxLargeRearLeft_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.mouseDown)
            {
                this.dotCurrentXCordinate = e.X;
                this.numericUpDownRearLeft.Value = ValidateNumericInputValue(calc.ConvertLeftMouseXLocationToScaleValue(dotCurrentXCordinate));
            }
        }

        private void pictureBoxLargeFrontRight_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.mouseDown)
            {
                this.dotCurrentXCordinate = e.X;
                this.numericUpDownFrontRight.Value = ValidateNumericInputValue(calc.ConvertRightMouseXLocationToScaleValue(dotCurrentXCordinate));
            }
        }

        private void pictureBoxLargeRearRight_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.mouseDown)
            {
                this.dotCurrentXCordinate = e.X;
                this.numericUpDownRearRight.Value = ValidateNumericInputValue(calc.ConvertRightMouseXLocationToScaleValue(dotCurrentXCordinate));
            }
        }

        // Numeric events and methods 

        private void numericUpDownFrontLeft_ValueChanged(object sender, EventArgs e)
        {
            // Marks this wheel measured even when the value was typed or changed with the arrows
            // rather than the mouse.
            this.FLMeasured = true;

            // When the large scale is open and not being dragged, the dot is moved to match the
            // typed value. While dragging, the raw mouse X set by the mouse handlers is kept.
            if (pictureBoxLargeFrontLeft.Visible && !mouseDown)
            {
                this.dotCurrentXCordinate = calc.CalculateToLeftBoardPixles((int)numericUpDownFrontLeft.Value);
                pictureBoxLargeFrontLeft.Invalidate();
            }
            // Recomputes and shows the toe if both readings are present, then repaints the axle so
            // its paint handler redraws the line.
            DisplayToeCenterPointResult();
            pbMainAxle.Invalidate();
        }

        private void numericUpDownRearLeft_ValueChanged(object sender, EventArgs e)
        {
            this.RLMeasured = true;

            if (pictureBoxLargeRearLeft.Visible && !mouseDown)
            {
                this.dotCurrentXCordinate = calc.CalculateToLeftBoardPixles((int)numericUpDownRearLeft.Value);
                pictureBoxLargeRearLeft.Invalidate();
            }
            DisplayToeCenterPointResult();
            pbMainAxle.Invalidate();
        }

        private void numericUpDownFrontRight_ValueChanged(object sender, EventArgs e)
        {
            this.FRMeasured = true;

            if (pictureBoxLargeFrontRight.Visible && !mouseDown)
            {
                this.dotCurrentXCordinate = calc.CalculateToRightBoardPixles((int)numericUpDownFrontRight.Value);
                pictureBoxLargeFrontRight.Invalidate();
            }
            DisplayToeCenterPointResult();
            pbMainAxle.Invalidate();
        }

        private void numericUpDownRearRight_ValueChanged(object sender, EventArgs e)
        {
            this.RRMeasured = true;

            if (pictureBoxLargeRearRight.Visible && !mouseDown)
            {
                this.dotCurrentXCordinate = calc.CalculateToRightBoardPixles((int)numericUpDownRearRight.Value);
                pictureBoxLargeRearRight.Invalidate();
            }
            DisplayToeCenterPointResult();
            pbMainAxle.Invalidate();
        }

        /// <summary>
        /// Clamps to the spin boxes' range (Maximum 400, Minimum left at its default of 0), because
        /// NumericUpDown.Value throws ArgumentOutOfRangeException outside it. For example, 437
        /// becomes 400 and −12 becomes 0.
        /// </summary>
        private decimal ValidateNumericInputValue(int value)
        {
            if (value > 400) return 400;
            if (value < 0) return 0;
            return value;
        }

        private void DisplayToeCenterPointResult()
        {
            // Any reading change counts as the start of a measurement and is passed on to the
            // controller.
            this.startedMeasure = true;

            this.controller.MeasuringInProgress = this.startedMeasure;

            if (this.controller.VehicleCriteria.RightHandDrive)
            {
                if (FRMeasured && RRMeasured)
                {
                    // Uses the front and rear readings of the right side together with the
                    // controller's front-to-rear scale distance; the left branch does the same
                    // with the left readings.
                    toeCenterPoint = calc.CalculateWheelToe((int)numericUpDownFrontRight.Value, (int)numericUpDownRearRight.Value, controller.FrontToRearScaleDistance);
                    // "f1" shows one decimal place; for example, 1.26 is shown as "1.3".
                    labelToeCenterPoint.Text = toeCenterPoint.ToString("f1");
                    this.finishedMeasure = true;
                }
            }
            else
            {
                if (FLMeasured && RLMeasured)
                {
                    toeCenterPoint = calc.CalculateWheelToe((int)numericUpDownFrontLeft.Value, (int)numericUpDownRearLeft.Value, controller.FrontToRearScaleDistance);
                    labelToeCenterPoint.Text = toeCenterPoint.ToString("f1");
                    this.finishedMeasure = true;
                }
            }
        }

        /// <summary>
        /// Does nothing until a toe has been computed. The flags are not cleared afterwards, so
        /// calling it again writes the same toe again.
        /// </summary>
        public void Save()
        {
            if (this.startedMeasure && this.finishedMeasure)
            {
                if (this.controller.VehicleCriteria.RightHandDrive)
                {
                    // When saving against the measurement, the toe goes on the measured wheel of
                    // the active side and both measured wheels are updated through the controller.
                    // Otherwise only the adjusted wheel of that side is updated, through
                    // IDataLayer.Wheels.
                    if (this.controller.SaveAgainstMeasure)
                    {
                        this.controller.MeasuredRightWheel.ToeCentrePoint = this.toeCenterPoint;
                        this.controller.UpdateMeasuredRightWheel(this.controller.MeasuredRightWheel);
                        this.controller.UpdateMeasuredLeftWheel(this.controller.MeasuredLeftWheel);
                    }
                    else
                    {
                        this.controller.AdjustedRightWheel.ToeCentrePoint = this.toeCenterPoint;
                        this.controller.IDataLayer.Wheels.Update(this.controller.AdjustedRightWheel);
                    }
                }
                else
                {
                    if (this.controller.SaveAgainstMeasure)
                    {
                        this.controller.MeasuredLeftWheel.ToeCentrePoint = this.toeCenterPoint;
                        this.controller.UpdateMeasuredLeftWheel(this.controller.MeasuredLeftWheel);
                        this.controller.UpdateMeasuredRightWheel(this.controller.MeasuredRightWheel);
                    }
                    else
                    {
                        this.controller.AdjustedLeftWheel.ToeCentrePoint = this.toeCenterPoint;
                        this.controller.IDataLayer.Wheels.Update(this.controller.AdjustedLeftWheel);
                    }
                }
                // Cleared only after a save actually happens.
                this.controller.MeasuringInProgress = false;
            }          
        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the layout: the four spin boxes (Maximum 400), small and large scales that start
        /// at almost the same positions with size 192×45, the 267×135 axle picture at (270,209),
        /// and the cover box. The cover box is added before pbMainAxle, which puts it in front of
        /// the axle picture. This method also wires every mouse and ValueChanged handler except the
        /// paint handlers, which the constructor adds.
        /// </summary>
        private void InitializeComponent()
        {
            this.numericUpDownFrontLeft = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownFrontRight = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRearLeft = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRearRight = new System.Windows.Forms.NumericUpDown();
            this.labelToeCenterPoint = new System.Windows.Forms.Label();
            this.pictureBoxSmallRearRight = new System.Windows.Forms.PictureBox();
            this.pictureBoxSmallFrontRight = new System.Windows.Forms.PictureBox();
            this.pictureBoxSmallRearLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxSmallFrontLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxLargeRearRight = new System.Windows.Forms.PictureBox();
            this.pictureBoxLargeFrontRight = new System.Windows.Forms.PictureBox();
            this.pictureBoxLargeRearLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxLargeFrontLeft = new System.Windows.Forms.PictureBox();
            this.pbMainAxle = new System.Windows.Forms.PictureBox();
            this.pictureBoxHideOneHalf = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrontLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrontRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRearLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRearRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmallRearRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmallFrontRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmallRearLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmallFrontLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLargeRearRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLargeFrontRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLargeRearLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLargeFrontLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainAxle)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHideOneHalf)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDownFrontLeft
            // 
            this.numericUpDownFrontLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 40.75F, System.Drawing.FontStyle.Bold);
            this.numericUpDownFrontLeft.ForeColor = System.Drawing.Color.Red;
            this.numericUpDownFrontLeft.Location = new System.Drawing.Point(5, 3);
            this.numericUpDownFrontLeft.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.numericUpDownFrontLeft.Name = "numericUpDownFrontLeft";
            this.numericUpDownFrontLeft.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.numericUpDownFrontLeft.Size = new System.Drawing.Size(119, 69);
            this.numericUpDownFrontLeft.TabIndex = 59;
            this.numericUpDownFrontLeft.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.numericUpDownFrontLeft.ValueChanged += new System.EventHandler(this.numericUpDownFrontLeft_ValueChanged);
            // 
            // numericUpDownFrontRight
            // 
            this.numericUpDownFrontRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 40.75F, System.Drawing.FontStyle.Bold);
            this.numericUpDownFrontRight.ForeColor = System.Drawing.Color.Red;
            this.numericUpDownFrontRight.Location = new System.Drawing.Point(676, 3);
            this.numericUpDownFrontRight.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.numericUpDownFrontRight.Name = "numericUpDownFrontRight";
            this.numericUpDownFrontRight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.numericUpDownFrontRight.Size = new System.Drawing.Size(119, 69);
            this.numericUpDownFrontRight.TabIndex = 61;
            this.numericUpDownFrontRight.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.numericUpDownFrontRight.ValueChanged += new System.EventHandler(this.numericUpDownFrontRight_ValueChanged);
            // 
            // numericUpDownRearLeft
            // 
            this.numericUpDownRearLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 40.75F, System.Drawing.FontStyle.Bold);
            this.numericUpDownRearLeft.ForeColor = System.Drawing.Color.Red;
            this.numericUpDownRearLeft.Location = new System.Drawing.Point(5, 428);
            this.numericUpDownRearLeft.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.numericUpDownRearLeft.Name = "numericUpDownRearLeft";
            this.numericUpDownRearLeft.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.numericUpDownRearLeft.Size = new System.Drawing.Size(119, 69);
            this.numericUpDownRearLeft.TabIndex = 60;
            this.numericUpDownRearLeft.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.numericUpDownRearLeft.ValueChanged += new System.EventHandler(this.numericUpDownRearLeft_ValueChanged);
            // 
            // numericUpDownRearRight
            // 
            this.numericUpDownRearRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 40.75F, System.Drawing.FontStyle.Bold);
            this.numericUpDownRearRight.ForeColor = System.Drawing.Color.Red;
            this.numericUpDownRearRight.Location = new System.Drawing.Point(676, 428);
            this.numericUpDownRearRight.Maximum = new decimal(new int[] { 400, 0, 0, 0 });
            this.numericUpDownRearRight.Name = "numericUpDownRearRight";
            this.numericUpDownRearRight.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.numericUpDownRearRight.Size = new System.Drawing.Size(119, 69);
            this.numericUpDownRearRight.TabIndex = 62;
            this.numericUpDownRearRight.UpDownAlign = System.Windows.Forms.LeftRightAlignment.Left;
            this.numericUpDownRearRight.ValueChanged += new System.EventHandler(this.numericUpDownRearRight_ValueChanged);
            // 
            // labelToeCenterPoint
            // 
            this.labelToeCenterPoint.AutoSize = true;
            this.labelToeCenterPoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelToeCenterPoint.Location = new System.Drawing.Point(360, 168);
            this.labelToeCenterPoint.Name = "labelToeCenterPoint";
            this.labelToeCenterPoint.Size = new System.Drawing.Size(238, 25);
            this.labelToeCenterPoint.TabIndex = 71;
            this.labelToeCenterPoint.Text = "Toe center point here";
            // 
            // pictureBoxSmallRearRight
            // 
            this.pictureBoxSmallRearRight.BackColor = System.Drawing.Color.Red;
            this.pictureBoxSmallRearRight.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RR_LF_Small;
            this.pictureBoxSmallRearRight.Location = new System.Drawing.Point(476, 449);
            this.pictureBoxSmallRearRight.Name = "pictureBoxSmallRearRight";
            this.pictureBoxSmallRearRight.Size = new System.Drawing.Size(192, 45);
            this.pictureBoxSmallRearRight.TabIndex = 70;
            this.pictureBoxSmallRearRight.TabStop = false;
            this.pictureBoxSmallRearRight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSmallRearRight_MouseClick);
            this.pictureBoxSmallRearRight.MouseEnter += new System.EventHandler(this.pictureBoxSmall_MouseEnter);
            this.pictureBoxSmallRearRight.MouseLeave += new System.EventHandler(this.pictureBoxSmall_MouseLeave);
            // 
            // pictureBoxSmallFrontRight
            // 
            this.pictureBoxSmallFrontRight.BackColor = System.Drawing.Color.Red;
            this.pictureBoxSmallFrontRight.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RR_LF_Small;
            this.pictureBoxSmallFrontRight.Location = new System.Drawing.Point(478, 3);
            this.pictureBoxSmallFrontRight.Name = "pictureBoxSmallFrontRight";
            this.pictureBoxSmallFrontRight.Size = new System.Drawing.Size(192, 45);
            this.pictureBoxSmallFrontRight.TabIndex = 69;
            this.pictureBoxSmallFrontRight.TabStop = false;
            this.pictureBoxSmallFrontRight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSmallFrontRight_MouseClick);
            this.pictureBoxSmallFrontRight.MouseEnter += new System.EventHandler(this.pictureBoxSmall_MouseEnter);
            this.pictureBoxSmallFrontRight.MouseLeave += new System.EventHandler(this.pictureBoxSmall_MouseLeave);
            // 
            // pictureBoxSmallRearLeft
            // 
            this.pictureBoxSmallRearLeft.BackColor = System.Drawing.Color.Red;
            this.pictureBoxSmallRearLeft.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR_Small;
            this.pictureBoxSmallRearLeft.Location = new System.Drawing.Point(130, 449);
            this.pictureBoxSmallRearLeft.Name = "pictureBoxSmallRearLeft";
            this.pictureBoxSmallRearLeft.Size = new System.Drawing.Size(192, 45);
            this.pictureBoxSmallRearLeft.TabIndex = 68;
            this.pictureBoxSmallRearLeft.TabStop = false;
            this.pictureBoxSmallRearLeft.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSmallRearLeft_MouseClick);
            this.pictureBoxSmallRearLeft.MouseEnter += new System.EventHandler(this.pictureBoxSmall_MouseEnter);
            this.pictureBoxSmallRearLeft.MouseLeave += new System.EventHandler(this.pictureBoxSmall_MouseLeave);
            // 
            // pictureBoxSmallFrontLeft
            // 
            this.pictureBoxSmallFrontLeft.BackColor = System.Drawing.Color.Red;
            this.pictureBoxSmallFrontLeft.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR_Small;
            this.pictureBoxSmallFrontLeft.Location = new System.Drawing.Point(130, 3);
            this.pictureBoxSmallFrontLeft.Name = "pictureBoxSmallFrontLeft";
            this.pictureBoxSmallFrontLeft.Size = new System.Drawing.Size(192, 45);
            this.pictureBoxSmallFrontLeft.TabIndex = 67;
            this.pictureBoxSmallFrontLeft.TabStop = false;
            this.pictureBoxSmallFrontLeft.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxSmallFrontLeft_MouseClick);
            this.pictureBoxSmallFrontLeft.MouseEnter += new System.EventHandler(this.pictureBoxSmall_MouseEnter);
            this.pictureBoxSmallFrontLeft.MouseLeave += new System.EventHandler(this.pictureBoxSmall_MouseLeave);
            // 
            // pictureBoxLargeRearRight
            // 
            this.pictureBoxLargeRearRight.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RR_LF;
            this.pictureBoxLargeRearRight.Location = new System.Drawing.Point(477, 449);
            this.pictureBoxLargeRearRight.Name = "pictureBoxLargeRearRight";
            this.pictureBoxLargeRearRight.Size = new System.Drawing.Size(192, 45);
            this.pictureBoxLargeRearRight.TabIndex = 66;
            this.pictureBoxLargeRearRight.TabStop = false;
            this.pictureBoxLargeRearRight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeRearRight_MouseClick);
            this.pictureBoxLargeRearRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeRearRight_MouseDown);
            this.pictureBoxLargeRearRight.MouseEnter += new System.EventHandler(this.pictureBoxLargeRearRight_MouseEnter);
            this.pictureBoxLargeRearRight.MouseLeave += new System.EventHandler(this.pictureBoxLargeRearRight_MouseLeave);
            this.pictureBoxLargeRearRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeRearRight_MouseMove);
            this.pictureBoxLargeRearRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeRearRight_MouseUp);
            // 
            // pictureBoxLargeFrontRight
            // 
            this.pictureBoxLargeFrontRight.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RR_LF;
            this.pictureBoxLargeFrontRight.Location = new System.Drawing.Point(478, 3);
            this.pictureBoxLargeFrontRight.Name = "pictureBoxLargeFrontRight";
            this.pictureBoxLargeFrontRight.Size = new System.Drawing.Size(192, 45);
            this.pictureBoxLargeFrontRight.TabIndex = 65;
            this.pictureBoxLargeFrontRight.TabStop = false;
            this.pictureBoxLargeFrontRight.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeFrontRight_MouseClick);
            this.pictureBoxLargeFrontRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeFrontRight_MouseDown);
            this.pictureBoxLargeFrontRight.MouseEnter += new System.EventHandler(this.pictureBoxLargeFrontRight_MouseEnter);
            this.pictureBoxLargeFrontRight.MouseLeave += new System.EventHandler(this.pictureBoxLargeFrontRight_MouseLeave);
            this.pictureBoxLargeFrontRight.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeFrontRight_MouseMove);
            this.pictureBoxLargeFrontRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeFrontRight_MouseUp);
            // 
            // pictureBoxLargeRearLeft
            // 
            this.pictureBoxLargeRearLeft.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR;
            this.pictureBoxLargeRearLeft.Location = new System.Drawing.Point(130, 449);
            this.pictureBoxLargeRearLeft.Name = "pictureBoxLargeRearLeft";
            this.pictureBoxLargeRearLeft.Size = new System.Drawing.Size(192, 45);
            this.pictureBoxLargeRearLeft.TabIndex = 64;
            this.pictureBoxLargeRearLeft.TabStop = false;
            this.pictureBoxLargeRearLeft.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeRearLeft_MouseClick);
            this.pictureBoxLargeRearLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeRearLeft_MouseDown);
            this.pictureBoxLargeRearLeft.MouseEnter += new System.EventHandler(this.pictureBoxLargeRearLeft_MouseEnter);
            this.pictureBoxLargeRearLeft.MouseLeave += new System.EventHandler(this.pictureBoxLargeRearLeft_MouseLeave);
            this.pictureBoxLargeRearLeft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeRearLeft_MouseMove);
            this.pictureBoxLargeRearLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeRearLeft_MouseUp);
            // 
            // pictureBoxLargeFrontLeft
            // 
            this.pictureBoxLargeFrontLeft.Image = global::CALVENIA.LaserAM.Properties.Resources.Scale_RF_LR;
            this.pictureBoxLargeFrontLeft.Location = new System.Drawing.Point(130, 3);
            this.pictureBoxLargeFrontLeft.Name = "pictureBoxLargeFrontLeft";
            this.pictureBoxLargeFrontLeft.Size = new System.Drawing.Size(192, 45);
            this.pictureBoxLargeFrontLeft.TabIndex = 63;
            this.pictureBoxLargeFrontLeft.TabStop = false;
            this.pictureBoxLargeFrontLeft.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeFrontLeft_MouseClick);
            this.pictureBoxLargeFrontLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeFrontLeft_MouseDown);
            this.pictureBoxLargeFrontLeft.MouseEnter += new System.EventHandler(this.pictureBoxLargeFrontLeft_MouseEnter);
            this.pictureBoxLargeFrontLeft.MouseLeave += new System.EventHandler(this.pictureBoxLargeFrontLeft_MouseLeave);
            this.pictureBoxLargeFrontLeft.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeFrontLeft_MouseMove);
            this.pictureBoxLargeFrontLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLargeFrontLeft_MouseUp);
            // 
            // pbMainAxle
            // 
            this.pbMainAxle.BackColor = System.Drawing.Color.Transparent;
            this.pbMainAxle.Location = new System.Drawing.Point(270, 209);
            this.pbMainAxle.Name = "pbMainAxle";
            this.pbMainAxle.Size = new System.Drawing.Size(267, 135);
            this.pbMainAxle.TabIndex = 1;
            this.pbMainAxle.TabStop = false;
            // 
            // pictureBoxHideOneHalf
            // 
            this.pictureBoxHideOneHalf.Location = new System.Drawing.Point(410, 209);
            this.pictureBoxHideOneHalf.Name = "pictureBoxHideOneHalf";
            this.pictureBoxHideOneHalf.Size = new System.Drawing.Size(127, 135);
            this.pictureBoxHideOneHalf.TabIndex = 72;
            this.pictureBoxHideOneHalf.TabStop = false;
            // 
            // LaserAMSteeringBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.pictureBoxSmallRearRight);
            this.Controls.Add(this.pictureBoxSmallFrontRight);
            this.Controls.Add(this.pictureBoxSmallRearLeft);
            this.Controls.Add(this.pictureBoxSmallFrontLeft);
            this.Controls.Add(this.pictureBoxLargeRearRight);
            this.Controls.Add(this.pictureBoxLargeFrontRight);
            this.Controls.Add(this.pictureBoxLargeRearLeft);
            this.Controls.Add(this.pictureBoxLargeFrontLeft);
            this.Controls.Add(this.numericUpDownFrontLeft);
            this.Controls.Add(this.numericUpDownFrontRight);
            this.Controls.Add(this.numericUpDownRearLeft);
            this.Controls.Add(this.numericUpDownRearRight);
            this.Controls.Add(this.labelToeCenterPoint);
            this.Controls.Add(this.pictureBoxHideOneHalf);
            this.Controls.Add(this.pbMainAxle);
            this.Name = "LaserAMSteeringBox";
            this.Size = new System.Drawing.Size(800, 500);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrontLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrontRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRearLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRearRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmallRearRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmallFrontRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmallRearLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSmallFrontLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLargeRearRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLargeFrontRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLargeRearLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLargeFrontLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainAxle)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHideOneHalf)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
