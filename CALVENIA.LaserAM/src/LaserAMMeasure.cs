/*
 * Drives a screen that measures toe from four scales, front and rear on each side. Readings reach
 * the four number boxes in three ways: as serial tokens from the controller, from clicks and drags
 * on an enlarged scale image, or typed in. Each way ends in the boxes' ValueChanged handlers,
 * which mark a scale as measured, move the red dot on the matching big scale and call
 * CalculateToeValues. That method works out one side's toe once both of its scales are known, and
 * total toe, plus out-of-square for some axle types, once all four are. Draw_Lines then paints the
 * results over the axle image, and SaveMeasure writes them to the controller's measured or
 * adjusted axle and wheels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;
using System.IO.Ports;
using System.Threading;
using CALVENIA.HomeBase.cs;
using System.Reflection;
using System.Resources;
using CALVENIA.LaserAM.Resources;

namespace CALVENIA.LaserAM
{
    public partial class LaserAMMeasure : UserControl
    {
        /// <summary>
        /// Pens 3 px wide for the toe lines (red) and the out-of-square line (green) drawn by
        /// Draw_Lines; they are created once and reused on every paint.
        /// </summary>
        private Pen redPen = new Pen(Color.Red, 3);
        private Pen greenPen = new Pen(Color.Green, 3);
        /// <summary>
        /// True between MouseDown and MouseUp on any big scale, with one flag shared by all four.
        /// WinForms raises MouseClick before MouseUp, so the flag is still true inside the click
        /// handlers, and the ValueChanged handlers skip their own dot and toe update during a
        /// press.
        /// </summary>
        private bool mouseDown;
        /// <summary>
        /// Holds the Graphics of whichever paint handler ran last; it is only valid for drawing
        /// inside that handler's call.
        /// </summary>
        private Graphics g;
        /// <summary>
        /// Set once a reading for that scale has arrived by any route; a side's toe is computed
        /// only when both its front and rear flags are true, and nothing in this class sets them
        /// back to false.
        /// </summary>
        private bool FrontLeftScaleMeasured = false;
        private bool FrontRightScaleMeasured = false;
        private bool RearLeftScaleMeasured = false;
        private bool RearRightScaleMeasured = false;
        private Size independentPictureBoxSize = new Size(271, 180);
        /// <summary>
        /// The computed results hold controller.NoValue until calculated, and Draw_Lines skips any
        /// line whose value still equals NoValue.
        /// </summary>
        private double LeftToe
        {
            get;
            set;
        }
        private double RightToe
        {
            get;
            set;
        }
        private double TotalToe
        {
            get;
            set;
        }
        private double OutOfSquare
        {
            get;
            set;
        }
        public string AxleImage;
        /// <summary>
        /// Decides whether CalculateToeValues also computes and shows OutOfSquare; the constructor
        /// sets it from the current axle type.
        /// </summary>
        private bool isNonSteering = true;
        private Controller controller;
        private Calculations calc;
        /// <summary>
        /// Horizontal pixel position of the red dot inside a big scale box. One value serves all
        /// four big boxes, so it is reset from the matching number box each time a small scale is
        /// clicked.
        /// </summary>
        private int dotXCoordinate = 0;
        /// <summary>
        /// Set when the pointer enters the matching big scale; the leave handlers hide the big
        /// scales only once the matching flag is set.
        /// </summary>
        private bool RREnter, RLEnter, LFEnter, RFEnter;
        /// <summary>
        /// Segment endpoints derived in the constructor from the small scale boxes. For example,
        /// the left top-to-bottom pair runs from the bottom centre of the front-left box, (128 +
        /// 192/2, 3 + 45) = (224, 48), to the top centre of the rear-left box, (224, 449).
        /// </summary>
        private Point startLeftTopToBottom, endLeftTopToBottom;
        private Point startBottomLeftToRight, endBottomLeftToRight;
        private Point startRightTopToBottom, endRightTopToBottom;
        private Point startTopLeftToRight, endTopLeftToRight;
        /// <summary>
        /// Becomes true on the first ValueChanged of any number box and is copied to
        /// controller.MeasuringInProgress.
        /// </summary>
        private bool startedMeasure;
        public bool StartedMeasure
        {
            get { return startedMeasure; }
        }
        /// <summary>
        /// Set by CheckCompleteMeasure once all four scales are measured; Draw_Lines converts the
        /// out-of-square value to a coordinate only after that.
        /// </summary>
        private bool completedMeasure;
        public bool CompletedMeasure
        {
            get { return completedMeasure; }
        }
        /// <summary>
        /// Vertical pixel position of the dot that DrawDotLargeScale paints in every big scale box.
        /// </summary>
        private int DotBoardYValue = 70;

        /// <summary>
        /// OnExit is raised when an EXIT token arrives over serial; measureSucess is raised each
        /// time CalculateToeValues finds all four scales measured.
        /// </summary>
        public event EventHandler OnExit;
        public event EventHandler measureSucess;

        /// <summary>
        /// Builds the screen for the controller's current axle and subscribes to its DataReceived
        /// event; in this class only DisconnectBluetooth removes that subscription.
        /// </summary>
        public LaserAMMeasure(Controller controller)
        {
            InitializeComponent();

            label_HeadTotalToe.Visible = false;
            label_Head_OutOfSquare.Visible = false;

            label_HeadTotalToe.Visible = false;
            label_Head_OutOfSquare.Visible = false;

            // Turns on double-buffered user painting, so the many Refresh calls during the scale
            // animations and dot moves draw to an off-screen buffer first.
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            startLeftTopToBottom = new Point(pictureBox_SmallFrontLeft.Location.X + pictureBox_SmallFrontLeft.Width / 2, pictureBox_SmallFrontLeft.Location.Y + pictureBox_SmallFrontLeft.Height);
            endLeftTopToBottom = new Point(pictureBox_SmallRearLeft.Location.X + pictureBox_SmallRearLeft.Width / 2, pictureBox_SmallRearLeft.Location.Y);
            // Horizontal segments follow the same rule. The bottom one runs from the rear-left
            // box's right edge at mid-height, (128 + 192, 449 + 45/2) = (320, 471), to the
            // rear-right box's left edge at (481, 471).
            startBottomLeftToRight = new Point(pictureBox_SmallRearLeft.Location.X + pictureBox_SmallRearLeft.Width, pictureBox_SmallRearLeft.Location.Y + pictureBox_SmallRearLeft.Height / 2);
            endBottomLeftToRight = new Point(pictureBox_SmallRearRight.Location.X, pictureBox_SmallRearRight.Location.Y + pictureBox_SmallRearRight.Height / 2);
            startRightTopToBottom = new Point(pictureBox_SmallFrontRight.Location.X + pictureBox_SmallFrontRight.Width / 2, pictureBox_SmallFrontRight.Location.Y + pictureBox_SmallFrontRight.Height);
            endRightTopToBottom = new Point(pictureBox_SmallRearRight.Location.X + pictureBox_SmallRearRight.Width / 2, pictureBox_SmallRearRight.Location.Y);
            startTopLeftToRight = new Point(pictureBox_SmallFrontLeft.Location.X + pictureBox_SmallFrontLeft.Width, pictureBox_SmallFrontLeft.Location.Y + pictureBox_SmallFrontLeft.Height / 2);
            endTopLeftToRight = new Point(pictureBox_SmallFrontRight.Location.X, pictureBox_SmallFrontRight.Location.Y + pictureBox_SmallFrontRight.Height / 2);
            this.controller = controller;
            controller.DataReceived += controller_DataReceived;
            // Blanks the Text of each number box's Controls[1] child so the boxes start empty;
            // Value itself is not touched and stays at its default of 0.
            numericUpDownFrontLeft.Controls[1].Text = string.Empty;
            numericUpDownFrontRight.Controls[1].Text = string.Empty;
            numericUpDownRearLeft.Controls[1].Text = string.Empty;
            numericUpDownRearRight.Controls[1].Text = string.Empty;
            calc = new Calculations();
            // All four results start as NoValue, so Draw_Lines draws nothing until a side has been
            // computed.
            LeftToe = controller.NoValue;
            RightToe = controller.NoValue;
            OutOfSquare = controller.NoValue;
            TotalToe = controller.NoValue;

            // Axle types 0, 1 and 4 hide the out-of-square labels and leave isNonSteering false.
            // Every other type sets it to true, which lets CalculateToeValues compute and show
            // OutOfSquare.
            if ((controller.AxleCriteria.AxleType == 0) || (controller.AxleCriteria.AxleType == 1)
                || (controller.AxleCriteria.AxleType == 4))
            {
                label_Head_OutOfSquare.Visible = false;
                label_OutOfSquare.Visible = false;

                isNonSteering = false;
            }
            else
            {
                isNonSteering = true;

                label_OutOfSquare.Visible = true;
            }
            startedMeasure = false;
            completedMeasure = false;


            //Inital values for scale measurements
            FrontLeftScaleMeasured = false;
            FrontRightScaleMeasured = false;
            RearLeftScaleMeasured = false;
            RearRightScaleMeasured = false;

            // Adds custom paint handlers: the axle image gets the result lines, and all four big
            // scales share one dot painter driven by dotXCoordinate.
            pictureBoxMainAxle.Paint += new PaintEventHandler(Draw_Lines);
            pictureBox_BigFrontLeft.Paint += new PaintEventHandler(DrawDotLargeScale);
            pictureBox_BigFrontRight.Paint += new PaintEventHandler(DrawDotLargeScale);
            pictureBox_BigRearLeft.Paint += new PaintEventHandler(DrawDotLargeScale);
            pictureBox_BigRearRight.Paint += new PaintEventHandler(DrawDotLargeScale);
            // Runs last, so the two header texts come from the Strings class rather than from the
            // designer text.
            Translate();
        }

        /// <summary>
        /// Replaces the header labels' text with the Strings entries for total toe and
        /// out-of-square.
        /// </summary>
        private void Translate()
        {
            label_HeadTotalToe.Text = Strings.TotalToe;
            label_Head_OutOfSquare.Text = Strings.OutOfSquare;
        }

        /// <summary>
        /// Sends REMOTE to the controller, then detaches controller_DataReceived. Any exception is
        /// swallowed; if SendSerialData throws, the unsubscribe line is never reached and the
        /// handler stays attached.
        /// </summary>
        public void DisconnectBluetooth()
        {
            try
            {
                controller.SendSerialData("REMOTE");
                controller.DataReceived -= controller_DataReceived;
            }
            catch 
            {
            }
        }
        /// <summary>
        /// Parses the controller's serial buffer. Each value goes to its number box through Invoke,
        /// which runs the setter and the box's ValueChanged chain synchronously on the UI thread
        /// before the token is removed. An EXIT anywhere in the buffer clears the buffer and raises
        /// OnExit, and nothing else is parsed in that call.
        /// </summary>
        void controller_DataReceived(object sender, EventArgs e)
        {
            string s = controller.SerialData;
            if (s.Contains("EXIT"))
            {
                controller.SerialData = s = "";
                if (OnExit != null)
                {
                    OnExit(this, new EventArgs());
                }
            }
            // A token is a two-letter code plus three characters, five in all. Example:
            // "LF123RR045" sets front left to 123 and leaves "RR045"; the RR scan then sets rear
            // right to 45 and leaves an empty buffer.
            if (s.Length > 4)
            {
                if (s.Contains("LF"))
                {
                    // Writing the shortened string back to controller.SerialData stops a consumed
                    // token from being read again the next time this handler runs.
                    for (int i = 0; i < s.Length - 2; ++i)
                    {
                        if (s.Substring(i).StartsWith("LF") && i + 5 <= s.Length)
                        {
                            // A token is taken only when all three characters after the code are
                            // present and parse as a number; otherwise it is left in the buffer.
                            // The value is clamped to the designer range 0..400 before it is
                            // passed to NumericUpDown.Value.
                            int valueLF;
                            if (!int.TryParse(s.Substring(i + 2, 3), out valueLF))
                                continue;
                            this.Invoke(new MethodInvoker(() => numericUpDownFrontLeft.Value = ValidateNumericInputValue(valueLF)));
                            controller.SerialData = s = s.Remove(i, 5);
                        }
                    }
                }
                // The same scan repeats for LR, then RF, then RR, each over whatever the earlier
                // codes left in the buffer.
                if (s.Contains("LR"))
                {
                    for (int i = 0; i < s.Length - 2; ++i)
                    {
                        if (s.Substring(i).StartsWith("LR") && i + 5 <= s.Length)
                        {
                            int valueLR;
                            if (!int.TryParse(s.Substring(i + 2, 3), out valueLR))
                                continue;
                            this.Invoke(new MethodInvoker(() => numericUpDownRearLeft.Value = ValidateNumericInputValue(valueLR)));
                            controller.SerialData = s = s.Remove(i, 5);
                        }
                    }
                }
                if (s.Contains("RF"))
                {
                    for (int i = 0; i < s.Length - 2; ++i)
                    {
                        if (s.Substring(i).StartsWith("RF") && i + 5 <= s.Length)
                        {
                            int valueRF;
                            if (!int.TryParse(s.Substring(i + 2, 3), out valueRF))
                                continue;
                            this.Invoke(new MethodInvoker(() => numericUpDownFrontRight.Value = ValidateNumericInputValue(valueRF)));
                            controller.SerialData = s = s.Remove(i, 5);
                        }
                    }
                }
                if (s.Contains("RR"))
                {
                    for (int i = 0; i < s.Length - 2; ++i)
                    {
                        if (s.Substring(i).StartsWith("RR") && i + 5 <= s.Length)
                        {
                            int valueRR;
                            if (!int.TryParse(s.Substring(i + 2, 3), out valueRR))
                                continue;
                            this.Invoke(new MethodInvoker(() => numericUpDownRearRight.Value = ValidateNumericInputValue(valueRR)));
                            controller.SerialData = s = s.Remove(i, 5);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the controller's axle criteria array as it is.
        /// </summary>
        private AxleCriteria[] GetAxleList()
        {
            return controller.AxlesCriteria;
        }
        private void controller_frameOrAxleChanged(object sender, EventArgs e)
        {

        }

        private void controller_orderDetailsPositionChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Animates the front-right big scale out of its small box. The loop takes 75 steps of 6 (i
        /// is 5, 11, …, 449, because the body adds 5 and the loop adds 1). Each step sleeps 1 ms
        /// and repaints at once with Refresh, so the UI thread is busy until the animation ends. It
        /// finishes at 641 × 157 (192 + 449, 45 + 449/4) at about (481 − 75 × 5.41, 3 + 75 × 2.27)
        /// ≈ (75, 173).
        /// </summary>
        private void enlargeFrontRightScale()
        {
            pictureBox_BigFrontRight.Visible = true;
            pictureBox_BigFrontRight.SizeMode = PictureBoxSizeMode.StretchImage;
            Size s = pictureBox_BigFrontRight.Size;
            double x = pictureBox_SmallFrontRight.Location.X;
            double y = pictureBox_SmallFrontRight.Location.Y;
            for (int i = 0; i < 449; ++i)
            {
                i += 5;
                Thread.Sleep(1);
                s.Width = 192 + i;
                s.Height = 45 + i / 4;
                x -= 5.41;
                y += 2.27;
                pictureBox_BigFrontRight.Location = new Point((int)x, (int)y);
                pictureBox_BigFrontRight.Size = s;
                pictureBox_BigFrontRight.Refresh();
            }
        }

        /// <summary>
        /// Same 75-step animation from the rear-right small box, moving up instead of down: y falls
        /// by 3.74 per step, from 449 to about 168, while x goes from 481 to about 75.
        /// </summary>
        private void enlargeRearRightScale()
        {
            pictureBox_BigRearRight.Visible = true;
            pictureBox_BigRearRight.SizeMode = PictureBoxSizeMode.StretchImage;
            Size s = pictureBox_BigRearRight.Size;
            double x = pictureBox_SmallRearRight.Location.X;
            double y = pictureBox_SmallRearRight.Location.Y;
            for (int i = 0; i < 449; ++i)
            {
                i += 5;
                Thread.Sleep(1);
                s.Width = 192 + i;
                s.Height = 45 + i / 4;
                x -= 5.41;
                y -= 3.74;
                pictureBox_BigRearRight.Location = new Point((int)x, (int)y);
                pictureBox_BigRearRight.Size = s;
                pictureBox_BigRearRight.Refresh();
            }
        }

        /// <summary>
        /// Same animation for the front-left scale, but x moves only 0.675 per step (128 to about
        /// 77) and the image is drawn unscaled (SizeMode Normal). Afterwards the box is set to 640
        /// × 150 instead of the 641 × 157 the loop reached.
        /// </summary>
        private void enlargeFrontLeftScale()
        {
            pictureBox_BigFrontLeft.Visible = true;
            pictureBox_BigFrontLeft.SizeMode = PictureBoxSizeMode.Normal;
            Size s = pictureBox_BigFrontLeft.Size;
            double x = pictureBox_SmallFrontLeft.Location.X;
            double y = pictureBox_SmallFrontLeft.Location.Y;
            for (int i = 0; i < 449; ++i)
            {
                i += 5;
                Thread.Sleep(1);
                s.Width = 192 + i;
                s.Height = 45 + i / 4;
                x -= 0.675;
                y += 2.27;
                pictureBox_BigFrontLeft.Location = new Point((int)x, (int)y);
                pictureBox_BigFrontLeft.Size = s;
                pictureBox_BigFrontLeft.Refresh();
            }
            pictureBox_BigFrontLeft.Size = new Size(640,150);
        }

        /// <summary>
        /// Rear-left version: x goes from 128 to about 77 and y rises from 449 to about 168, with
        /// the image stretched.
        /// </summary>
        private void enlargeRearLeftScale()
        {
            pictureBox_BigRearLeft.Visible = true;
            pictureBox_BigRearLeft.SizeMode = PictureBoxSizeMode.StretchImage;
            Size s = pictureBox_BigRearLeft.Size;
            double x = pictureBox_SmallRearLeft.Location.X;
            double y = pictureBox_SmallRearLeft.Location.Y;
            for (int i = 0; i < 449; ++i)
            {
                i += 5;
                Thread.Sleep(1);
                s.Width = 192 + i;
                s.Height = 45 + i / 4;
                x -= 0.675;
                y -= 3.74;
                pictureBox_BigRearLeft.Location = new Point((int)x, (int)y);
                pictureBox_BigRearLeft.Size = s;
                pictureBox_BigRearLeft.Refresh();
            }
        }

        /// <summary>
        /// Builds a cursor for the whole control from the dot resource bitmap while the pointer is
        /// over a big scale; the leave handlers restore Cursors.Default.
        /// </summary>
        private void ChangeCursorToDot()
        {
            Bitmap bmp = new Bitmap(Properties.Resources.dot);
            this.Cursor = new Cursor(bmp.GetHicon());
        }

        /// <summary>
        /// Paints the toe lines over the axle image. A side's toe is clamped to −8..8 and converted
        /// to an x coordinate only when both scales on that side are measured; otherwise its
        /// coordinate stays 0. A line is drawn only when the property it shows differs from
        /// NoValue, using fixed pixel anchors that differ per axle type.
        /// </summary>
        private void Draw_Lines(object sender, PaintEventArgs e)
        {
            int correspondingVertexIndex = controller.CurrentAxleNumber;
            int correspondingFramevertex = controller.CurrentFrameNumber;
            double toeLeftValue = LeftToe;
            double toeRightValue = RightToe;
            double outOfSquareValue = OutOfSquare;
            FormatData fd = new FormatData();
            int tempRightToeDrawValue = 0, tempLeftToeDrawValue = 0, tempOutOfSquareDrawValue = 0;
            AxleTypes AxleType = (AxleTypes)controller.CurrentAxle.AxleType;
            //If measure is completed toe value must be between -8 and 8.
            if (FrontLeftScaleMeasured && RearLeftScaleMeasured)
            {
                // Example: a left toe of 10.4 is drawn as 8 and one of −9 as −8; LeftToe itself
                // keeps its real value for the labels and for saving.
                if (toeLeftValue < -8) toeLeftValue = -8;
                if (toeLeftValue > 8) toeLeftValue = 8;
                tempLeftToeDrawValue = calc.LeftToeImageCoordinate(toeLeftValue);
            }
            if (FrontRightScaleMeasured && RearRightScaleMeasured)
            {
                if (toeRightValue < -8) toeRightValue = -8;
                if (toeRightValue > 8) toeRightValue = 8;
                tempRightToeDrawValue = calc.RightToeImageCoordinate(toeRightValue);
            }
            // Out-of-square is clamped even before all scales are measured, but its coordinate
            // stays 0 until completedMeasure is true.
            if (outOfSquareValue < -8) outOfSquareValue = -8;
            if (outOfSquareValue > 8) outOfSquareValue = 8;
            if (completedMeasure)
            {
                tempOutOfSquareDrawValue = calc.OutOfSquareImageCoordinate(outOfSquareValue);
            }
            int smallHeight = independentPictureBoxSize.Height / 2;
            int smallWidth = independentPictureBoxSize.Width / 2;
            AxleCriteria[] allAxles = GetAxleList();

            int drawLeftRightCorner = 0;
            int drawAxle1HeightLeft = 0;
            // In each case the left line runs from a fixed bottom anchor to the left anchor plus
            // the toe coordinate at the top. The right line's top x is the toe coordinate itself,
            // shifted by a fixed amount in some cases. Types not listed draw nothing.
            switch (AxleType)
            {
                //Twin type
                case AxleTypes.Twin:

                    g = e.Graphics;
                    drawAxle1HeightLeft = 4;
                    if (LeftToe != controller.NoValue)
                        g.DrawLine(redPen, 37, 131, tempLeftToeDrawValue + 37, drawAxle1HeightLeft);
                    if (RightToe != controller.NoValue)
                        g.DrawLine(redPen, 231, 131, tempRightToeDrawValue, drawAxle1HeightLeft);
                    break;

                //Single
                case AxleTypes.Single:

                    g = e.Graphics;
                    drawAxle1HeightLeft = 6;
                    drawLeftRightCorner = 36;
                    if (LeftToe != controller.NoValue)
                        g.DrawLine(redPen, drawLeftRightCorner, 130, tempLeftToeDrawValue + drawLeftRightCorner, drawAxle1HeightLeft);
                    if (RightToe != controller.NoValue)
                        g.DrawLine(redPen, 230, 130, tempRightToeDrawValue, drawAxle1HeightLeft);
                    break;

                //Lift axle
                case AxleTypes.Lift:

                    g = e.Graphics;
                    drawAxle1HeightLeft = 6;
                    drawLeftRightCorner = 48;
                    if (LeftToe != controller.NoValue)
                        g.DrawLine(redPen, drawLeftRightCorner, 130, tempLeftToeDrawValue + drawLeftRightCorner, drawAxle1HeightLeft);
                    if (RightToe != controller.NoValue)
                        g.DrawLine(redPen, 210, 130, tempRightToeDrawValue - 20, drawAxle1HeightLeft);
                    if (OutOfSquare != controller.NoValue)
                        g.DrawLine(greenPen, 6, 78, 274, tempOutOfSquareDrawValue - 6);
                    break;

                case AxleTypes.LiftPusher:

                    g = e.Graphics;
                    drawAxle1HeightLeft = 6;
                    drawLeftRightCorner = 35;
                    if (LeftToe != controller.NoValue)
                        g.DrawLine(redPen, drawLeftRightCorner, 132, tempLeftToeDrawValue + drawLeftRightCorner, drawAxle1HeightLeft);
                    if (RightToe != controller.NoValue)
                        g.DrawLine(redPen, 231, 132, tempRightToeDrawValue + 1, drawAxle1HeightLeft);
                    if (OutOfSquare != controller.NoValue)
                        g.DrawLine(greenPen, 11, 76, 274, tempOutOfSquareDrawValue - 8);
                    break;

                case AxleTypes.Pusher:

                    g = e.Graphics;
                    drawAxle1HeightLeft = 6;
                    drawLeftRightCorner = 49;
                    if (LeftToe != controller.NoValue)
                        g.DrawLine(redPen, drawLeftRightCorner, 130, tempLeftToeDrawValue + drawLeftRightCorner, drawAxle1HeightLeft);
                    if (RightToe != controller.NoValue)
                        g.DrawLine(redPen, 210, 130, tempRightToeDrawValue - 20, drawAxle1HeightLeft);
                    if (OutOfSquare != controller.NoValue)
                        g.DrawLine(greenPen, 6, 78, 274, tempOutOfSquareDrawValue - 6);
                    break;

                //Trailer or Steer
                case AxleTypes.Trailer:
                    // Trailer lines use taller anchors, running from y of about 175 to about 47,
                    // and differ by a pixel or two between right-hand and left-hand drive.
                    if (controller.VehicleCriteria.RightHandDrive)
                    {
                        g = e.Graphics;
                        if (LeftToe != controller.NoValue)
                            g.DrawLine(redPen, 37, 175, 37 + tempLeftToeDrawValue, 48);
                        if (RightToe != controller.NoValue)
                            g.DrawLine(redPen, 231, 174, tempRightToeDrawValue + 2, 47);
                    }
                    else
                    {
                        g = e.Graphics;
                        if (LeftToe != controller.NoValue)
                            g.DrawLine(redPen, 38, 174, 37 + tempLeftToeDrawValue, 47);
                        if (RightToe != controller.NoValue)
                            g.DrawLine(redPen, 233, 174, tempRightToeDrawValue, 47);
                    }
                    break;

                case AxleTypes.SteerLift:
                    g = e.Graphics;
                    if (LeftToe != controller.NoValue)
                        g.DrawLine(redPen, 34, 131, 34 + tempLeftToeDrawValue, 10);
					if (RightToe != controller.NoValue)
						g.DrawLine(redPen, 230, 131, tempRightToeDrawValue, 10);
					if (OutOfSquare != controller.NoValue)
						g.DrawLine(greenPen, 8, 77, 259, tempOutOfSquareDrawValue - 8);
					break;
				case AxleTypes.SteerTag:
					// SteerTag offsets differ slightly between driven and non-driven axles; the
					// green out-of-square line is the same in both.
					if (controller.CurrentAxle.Driven)
					{
						g = e.Graphics;
						if (LeftToe != controller.NoValue)
							g.DrawLine(redPen, 36, 128, 36 + tempLeftToeDrawValue, 4);
						if (RightToe != controller.NoValue)
							g.DrawLine(redPen, 230, 128, tempRightToeDrawValue, 4);
						if (OutOfSquare != controller.NoValue)
							g.DrawLine(greenPen, 11, 74, 263, tempOutOfSquareDrawValue - 9);
					}
					else
					{
						g = e.Graphics;
						if (LeftToe != controller.NoValue)
							g.DrawLine(redPen, 39, 128, 39 + tempLeftToeDrawValue, 4);
						if (RightToe != controller.NoValue)
							g.DrawLine(redPen, 228, 128, tempRightToeDrawValue - 2, 4);
						if (OutOfSquare != controller.NoValue)
							g.DrawLine(greenPen, 11, 74, 263, tempOutOfSquareDrawValue - 9);
					}
					break;
				default: break;
			} 
        }


        #region pictureBoxScaleEvents

        //A function that changes an image border to red color
        private void ChangeFrontLeftToRedBorder()
        {
            // Centring the image and growing the box from 192 × 45 to 199 × 51 uncovers the red
            // BackColor set in the designer around the image edges.
            pictureBox_SmallFrontLeft.SizeMode = PictureBoxSizeMode.CenterImage;
            Size s = pictureBox_SmallFrontLeft.Size;
            s.Height = 51;
            s.Width = 199;
            pictureBox_SmallFrontLeft.Size = s;
        }
        //A function that changes an image border to default color
        private void ChangeFrontLeftToDefault()
        {
            // Returns the box to 192 × 45 with the image drawn from the top-left corner in Normal
            // mode; the designer's StretchImage mode is not set again.
            pictureBox_SmallFrontLeft.SizeMode = PictureBoxSizeMode.Normal;
            Size s = pictureBox_SmallFrontLeft.Size;
            s.Height = 45;
            s.Width = 192;
            pictureBox_SmallFrontLeft.Size = s;
        }

        /// <summary>
        /// Same as the front-left version, but 198 px wide.
        /// </summary>
        private void ChangeFrontRightToRedBorder()
        {
            pictureBox_SmallFrontRight.SizeMode = PictureBoxSizeMode.CenterImage;
            Size s = pictureBox_SmallFrontRight.Size;
            s.Height = 51;
            s.Width = 198;
            pictureBox_SmallFrontRight.Size = s;
        }
        private void ChangeFrontRightToDefault()
        {
            pictureBox_SmallFrontRight.SizeMode = PictureBoxSizeMode.Normal;
            Size s = pictureBox_SmallFrontRight.Size;
            s.Height = 45;
            s.Width = 192;
            pictureBox_SmallFrontRight.Size = s;
        }

        private void ChangeRearLeftToRedBorder()
        {
            pictureBox_SmallRearLeft.SizeMode = PictureBoxSizeMode.CenterImage;
            Size s = pictureBox_SmallRearLeft.Size;
            s.Height = 51;
            s.Width = 199;
            pictureBox_SmallRearLeft.Size = s;
        }

        private void ChangeRearRightToRedBorder()
        {
            pictureBox_SmallRearRight.SizeMode = PictureBoxSizeMode.CenterImage;
            Size s = pictureBox_SmallRearRight.Size;
            s.Height = 51;
            s.Width = 198;
            pictureBox_SmallRearRight.Size = s;
        }

        private void ChangeRearLeftToDefault()
        {
            pictureBox_SmallRearLeft.SizeMode = PictureBoxSizeMode.Normal;
            Size s = pictureBox_SmallRearLeft.Size;
            s.Height = 45;
            s.Width = 192;
            pictureBox_SmallRearLeft.Size = s;
        }

        private void ChangeRearRightToDefault()
        {
            pictureBox_SmallRearRight.SizeMode = PictureBoxSizeMode.Normal;
            Size s = pictureBox_SmallRearRight.Size;
            s.Height = 45;
            s.Width = 192;
            pictureBox_SmallRearRight.Size = s;
        }

        /// <summary>
        /// While the button is held, the value follows e.X through the left-side conversion,
        /// clamped to 0..400. Nothing here invalidates the box, and ValueChanged skips its refresh
        /// while mouseDown is true, so the dot is redrawn on the next paint, such as the one
        /// MouseClick requests.
        /// </summary>
        private void pictureBox_BigFrontLeft_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                dotXCoordinate = e.X;
                numericUpDownFrontLeft.Value = ValidateNumericInputValue(calc.ConvertLeftMouseXLocationToScaleValue(dotXCoordinate));
            }
        }

        private void pictureBox_BigRearLeft_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                dotXCoordinate = e.X;
                numericUpDownRearLeft.Value = ValidateNumericInputValue(calc.ConvertLeftMouseXLocationToScaleValue(dotXCoordinate));
            }
        }

        /// <summary>
        /// Right-side boxes use ConvertRightMouseXLocationToScaleValue; the front-right and
        /// rear-right boxes show a different scale image from the left ones.
        /// </summary>
        private void pictureBox_BigFrontRight_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                dotXCoordinate = e.X;
                numericUpDownFrontRight.Value = ValidateNumericInputValue(calc.ConvertRightMouseXLocationToScaleValue(dotXCoordinate));
            }
        }

        private void pictureBox_BigRearRight_MouseMove(object sender, MouseEventArgs e)
        {
            if (mouseDown)
            {
                dotXCoordinate = e.X;
                numericUpDownRearRight.Value = ValidateNumericInputValue(calc.ConvertRightMouseXLocationToScaleValue(dotXCoordinate));
            }
        }

        /// <summary>
        /// Ends the drag that any big scale's MouseDown started.
        /// </summary>
        private void pictureBox_BigFrontLeft_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
        }

        private void pictureBox_BigFrontRight_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
        }

        private void pictureBox_BigRearLeft_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
        }

        private void pictureBox_BigRearRight_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
        }

        /// <summary>
        /// Runs after MouseDown and before MouseUp, so mouseDown is still true and ValueChanged has
        /// skipped its own update. This handler therefore marks the scale measured, requests the
        /// dot repaint, recomputes toe when the left front/rear pair is complete, and then checks
        /// whether all four scales are done.
        /// </summary>
        private void pictureBox_BigFrontLeft_MouseClick(object sender, MouseEventArgs e)
        {
            dotXCoordinate = e.X;
            numericUpDownFrontLeft.Value = ValidateNumericInputValue(calc.ConvertLeftMouseXLocationToScaleValue(dotXCoordinate));
            FrontLeftScaleMeasured = true;
            pictureBox_BigFrontLeft.Invalidate();
            if (FrontLeftScaleMeasured && RearLeftScaleMeasured)
            {
                CalculateToeValues();
            }
            CheckCompleteMeasure();
        }

        private void pictureBox_BigRearLeft_MouseClick(object sender, MouseEventArgs e)
        {
            dotXCoordinate = e.X;
            numericUpDownRearLeft.Value = ValidateNumericInputValue(calc.ConvertLeftMouseXLocationToScaleValue(dotXCoordinate));
            RearLeftScaleMeasured = true;
            pictureBox_BigRearLeft.Invalidate();
            if (FrontLeftScaleMeasured && RearLeftScaleMeasured)
            {
                CalculateToeValues();
            }
            CheckCompleteMeasure();
        }

        /// <summary>
        /// Same sequence for the right pair, using the right-side conversion.
        /// </summary>
        private void pictureBox_BigFrontRight_MouseClick(object sender, MouseEventArgs e)
        {
            dotXCoordinate = e.X;
            numericUpDownFrontRight.Value = ValidateNumericInputValue(calc.ConvertRightMouseXLocationToScaleValue(dotXCoordinate));
            FrontRightScaleMeasured = true;
            pictureBox_BigFrontRight.Invalidate();
            if (FrontRightScaleMeasured && RearRightScaleMeasured)
            {
                CalculateToeValues();
            }
            CheckCompleteMeasure();
        }

        private void pictureBox_BigRearRight_MouseClick(object sender, MouseEventArgs e)
        {
            dotXCoordinate = e.X;
            numericUpDownRearRight.Value = ValidateNumericInputValue(calc.ConvertRightMouseXLocationToScaleValue(dotXCoordinate));
            RearRightScaleMeasured = true;
            pictureBox_BigRearRight.Invalidate();
            if (FrontRightScaleMeasured && RearRightScaleMeasured)
            {
                CalculateToeValues();
            }
            CheckCompleteMeasure();
        }

        /// <summary>
        /// Starts a drag and moves the value to the pressed point at once, so a press without any
        /// movement still sets it.
        /// </summary>
        private void pictureBox_BigFrontLeft_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDown = true;
            dotXCoordinate = e.X;
            numericUpDownFrontLeft.Value = ValidateNumericInputValue(calc.ConvertLeftMouseXLocationToScaleValue(dotXCoordinate));
        }

        private void pictureBox_BigRearLeft_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDown = true;
            dotXCoordinate = e.X;
            numericUpDownRearLeft.Value = ValidateNumericInputValue(calc.ConvertLeftMouseXLocationToScaleValue(dotXCoordinate));
        }

        private void pictureBox_BigFrontRight_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDown = true;
            dotXCoordinate = e.X;
            numericUpDownFrontRight.Value = ValidateNumericInputValue(calc.ConvertRightMouseXLocationToScaleValue(dotXCoordinate));
        }

        private void pictureBox_BigRearRight_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDown = true;
            dotXCoordinate = e.X;
            numericUpDownRearRight.Value = ValidateNumericInputValue(calc.ConvertRightMouseXLocationToScaleValue(dotXCoordinate));
        }

        /// <summary>
        /// Records that the pointer reached this big scale and swaps in the dot cursor.
        /// </summary>
        private void pictureBox_BigFrontLeft_MouseEnter(object sender, EventArgs e)
        {
            LFEnter = true;
            ChangeCursorToDot();
        }

        private void pictureBox_BigRearRight_MouseEnter(object sender, EventArgs e)
        {
            RREnter = true;
            ChangeCursorToDot();
        }

        private void pictureBox_BigFrontRight_MouseEnter(object sender, EventArgs e)
        {
            RFEnter = true;
            ChangeCursorToDot();
        }

        private void pictureBox_BigRearLeft_MouseEnter(object sender, EventArgs e)
        {
            RLEnter = true;
            ChangeCursorToDot();
        }

        /// <summary>
        /// Leaving any big scale that has been entered hides all four. The Enter flags are not
        /// reset in this class, so after the first visit every leave hides them.
        /// </summary>
        private void pictureBox_BigFrontLeft_MouseLeave(object sender, EventArgs e)
        {
            if (LFEnter == true)
            {
                BigFrontScaleHide();
            }
            this.Cursor = Cursors.Default;
        }

        private void pictureBox_BigRearLeft_MouseLeave(object sender, EventArgs e)
        {
            if (RLEnter == true)
            {
                BigFrontScaleHide();
            }
            this.Cursor = Cursors.Default;
        }

        private void pictureBox_BigFrontRight_MouseLeave(object sender, EventArgs e)
        {
            if (RFEnter == true)
            {
                BigFrontScaleHide();
            }
            this.Cursor = Cursors.Default;
        }

        private void pictureBox_BigRearRight_MouseLeave(object sender, EventArgs e)
        {
            if (RREnter == true)
            {
                BigFrontScaleHide();
            }
            this.Cursor = Cursors.Default;
        }
        #endregion

        /// <summary>
        /// Clamps a reading to the 0..400 range the designer gives each number box, because
        /// NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum.
        /// Examples: 412 gives 400, −3 gives 0, and 250 stays 250.
        /// </summary>
        private decimal ValidateNumericInputValue(int value)
        {
            if (value > 400)
                return 400;
            if (value < 0)
                return 0;

            return value;
        }

        /// <summary>
        /// Writes the current results to the controller only when all four scales are measured, and
        /// otherwise does nothing. It then fills either the measured or the adjusted axle and
        /// wheels, depending on SaveAgainstMeasure, and calls the matching update methods.
        /// </summary>
        private void SaveAxleToDataBase()
        {
            if (FrontLeftScaleMeasured && FrontRightScaleMeasured && RearRightScaleMeasured && RearLeftScaleMeasured)
            {
                FormatData fd = new FormatData();
                // The result labels are made visible before the save is attempted.
                label_Left_Toe.Visible = true;
                label_Rigth_Toe.Visible = true;
                label_Total_Toe.Visible = true;

                AxleCriteria[] allAxles = GetAxleList();

                // Cleared before the try block, so it stays false even if saving fails.
                controller.MeasuringInProgress = false;

                try
                {
                    // A measured frame id of 0 makes the controller add a frame before any axle
                    // data is written.
                    if (controller.MeasuredFrame.FrameId == 0)
                        controller.AddFrame();
                    Axle axle = new Axle();
                    Wheel leftWheel = new Wheel();
                    Wheel rightWheel = new Wheel();
                    // Save to measured or adjusted axles.
                    if (controller.SaveAgainstMeasure)
                    {
                        axle = controller.MeasuredAxle;
                        leftWheel = controller.MeasuredLeftWheel;
                        rightWheel = controller.MeasuredRightWheel;
                    }
                    else
                    {
                        axle = controller.AdjustedAxle;
                        leftWheel = controller.AdjustedLeftWheel;
                        rightWheel = controller.AdjustedRightWheel;
                    }

                    axle.TotalToe = TotalToe;
                    axle.OutOfSquare = OutOfSquare;
                    leftWheel.Toe = LeftToe;
                    // Each wheel stores its front and rear readings as ints alongside its toe.
                    leftWheel.FrontScale = (int)numericUpDownFrontLeft.Value;
                    leftWheel.RearScale = (int)numericUpDownRearLeft.Value;
                    rightWheel.Toe = RightToe;
                    rightWheel.FrontScale = (int)numericUpDownFrontRight.Value;
                    rightWheel.RearScale = (int)numericUpDownRearRight.Value;
                    // Only one wheel gets ToeCentrePoint: the right wheel for right-hand drive,
                    // otherwise the left wheel.
                    if (controller.VehicleCriteria.RightHandDrive == true)
                    {
                        rightWheel.ToeCentrePoint = RightToe;
                    }
                    else
                    {
                        leftWheel.ToeCentrePoint = LeftToe;
                    }
                    // The measured updates take the filled objects as arguments; the adjusted
                    // updates take none and are called after the controller's Adjusted objects
                    // were written above.
                    if (controller.SaveAgainstMeasure)
                    {
                        controller.UpdateMeasuredAxle(axle);
                        controller.UpdateMeasuredLeftWheel(leftWheel);
                        controller.UpdateMeasuredRightWheel(rightWheel);
                    }
                    else
                    {
                        controller.UpdateAdjustedAxle();
                        controller.UpdateAdjustedLeftWheel();
                        controller.UpdateAdjustedRightWheel();                        
                    }
                }
                catch (Exception ex)
                {
                    // On any failure the user sees the message with the stack trace, and the
                    // method returns before the out-of-square labels below are touched.
                    MessageBox.Show("Error when creating new axle, please create a new order\nError: " + ex.Message + "\nCallstack: " + ex.StackTrace);
                    return;
                }

                if (controller.CurrentAxle.AxleType != 0 || controller.CurrentAxle.AxleType != 1)
                {
                    label_Head_OutOfSquare.Visible = false;
                    label_OutOfSquare.Visible = false;
                }
            }
        }

        /// <summary>
        /// Paints a 10 × 10 red dot in whichever big scale is being painted. The rectangle starts 4
        /// px left of dotXCoordinate, so a value of 100 fills x 96 to 106 and y 70 to 80.
        /// </summary>
        private void DrawDotLargeScale(object sender, PaintEventArgs e)
        {
            g = e.Graphics;
            Rectangle rectangle = new Rectangle(dotXCoordinate - 4, DotBoardYValue, 10, 10);
            g.FillEllipse(Brushes.Red, rectangle);
        }

        #region pictureBoxSmallScale

        /// <summary>
        /// Hovering a small scale shows its red border; the matching leave handler restores the
        /// default size.
        /// </summary>
        private void pictureBox_SmallFrontLeft_MouseEnter(object sender, EventArgs e)
        {
            ChangeFrontLeftToRedBorder();
        }

        private void pictureBox_SmallFrontRight_MouseEnter(object sender, EventArgs e)
        {
            ChangeFrontRightToRedBorder();
        }

        private void pictureBox_SmallRearLeft_MouseEnter(object sender, EventArgs e)
        {
            ChangeRearLeftToRedBorder();
        }

        private void pictureBox_SmallRearRight_MouseEnter(object sender, EventArgs e)
        {
            ChangeRearRightToRedBorder();
        }

        private void pictureBox_SmallFrontLeft_MouseLeave(object sender, EventArgs e)
        {
            ChangeFrontLeftToDefault();
        }

        private void pictureBox_SmallFrontRight_MouseLeave(object sender, EventArgs e)
        {
            ChangeFrontRightToDefault();
        }

        private void pictureBox_SmallRearLeft_MouseLeave(object sender, EventArgs e)
        {
            ChangeRearLeftToDefault();
        }

        private void pictureBox_SmallRearRight_MouseLeave(object sender, EventArgs e)
        {
            ChangeRearRightToDefault();
        }

        /// <summary>
        /// Places the dot from the box's current value before the big scale appears, hides every
        /// big scale and plays the blocking enlarge animation. It then focuses the box, so the
        /// box's Enter handler selects its text for typing.
        /// </summary>
        private void pictureBox_SmallFrontLeft_MouseClick(object sender, MouseEventArgs e)
        {
            dotXCoordinate = calc.CalculateToLeftBoardPixles((int)numericUpDownFrontLeft.Value);
            BigFrontScaleHide();
            enlargeFrontLeftScale();
            numericUpDownFrontLeft.Focus();
        }

        private void pictureBox_SmallRearLeft_MouseClick(object sender, MouseEventArgs e)
        {
            dotXCoordinate = calc.CalculateToLeftBoardPixles((int)numericUpDownRearLeft.Value);
            BigFrontScaleHide();
            enlargeRearLeftScale();
            numericUpDownRearLeft.Focus();
        }

        /// <summary>
        /// Right-side scales turn the value into a dot position with CalculateToRightBoardPixles.
        /// </summary>
        private void pictureBox_SmallFrontRight_MouseClick(object sender, MouseEventArgs e)
        {
            dotXCoordinate = calc.CalculateToRightBoardPixles((int)numericUpDownFrontRight.Value);
            BigFrontScaleHide();
            enlargeFrontRightScale();
            numericUpDownFrontRight.Focus();
        }

        private void pictureBox_SmallRearRight_MouseClick(object sender, MouseEventArgs e)
        {
            dotXCoordinate = calc.CalculateToRightBoardPixles((int)numericUpDownRearRight.Value);
            BigFrontScaleHide();
            enlargeRearRightScale();
            numericUpDownRearRight.Focus();
        }

        /// <summary>
        /// Every way of changing a value ends here: the scale is marked measured and the
        /// measurement started. Outside a drag the handler moves the dot from the value, repaints
        /// the big scale at once and recomputes toe; during a press the click handler does this
        /// instead. CheckCompleteMeasure runs in both cases.
        /// </summary>
        private void numericUpDownFrontLeft_ValueChanged(object sender, EventArgs e)
        {
            startedMeasure = true;
            FrontLeftScaleMeasured = true;
            controller.MeasuringInProgress = startedMeasure;
            if (!mouseDown)
            {
                dotXCoordinate = calc.CalculateToLeftBoardPixles((int)numericUpDownFrontLeft.Value);
                pictureBox_BigFrontLeft.Refresh();
                CalculateToeValues();
            }
            CheckCompleteMeasure();
        }

        private void numericUpDownFrontRight_ValueChanged(object sender, EventArgs e)
        {
            startedMeasure = true;
            FrontRightScaleMeasured = true;
            controller.MeasuringInProgress = startedMeasure;
            if (!mouseDown)
            {
                dotXCoordinate = calc.CalculateToRightBoardPixles((int)numericUpDownFrontRight.Value);
                pictureBox_BigFrontRight.Refresh();
                CalculateToeValues();
            }
            CheckCompleteMeasure();
        }

        private void numericUpDownRearLeft_ValueChanged(object sender, EventArgs e)
        {
            startedMeasure = true;
            RearLeftScaleMeasured = true;
            controller.MeasuringInProgress = startedMeasure;
            if (!mouseDown)
            {
                dotXCoordinate = calc.CalculateToLeftBoardPixles((int)numericUpDownRearLeft.Value);
                pictureBox_BigRearLeft.Refresh();
                CalculateToeValues();
            }
            CheckCompleteMeasure();
        }

        private void numericUpDownRearRight_ValueChanged(object sender, EventArgs e)
        {
            startedMeasure = true;
            RearRightScaleMeasured = true;
            controller.MeasuringInProgress = startedMeasure;
            if (!mouseDown)
            {
                dotXCoordinate = calc.CalculateToRightBoardPixles((int)numericUpDownRearRight.Value);
                pictureBox_BigRearRight.Refresh();
                CalculateToeValues();
            }
            CheckCompleteMeasure();
        }
        #endregion

        /// <summary>
        /// Recomputes toe from the number boxes. Both toes are reset to NoValue first, so a side
        /// without both a front and a rear reading ends up as NoValue and Draw_Lines skips it. The
        /// front-to-rear scale distance from the controller is passed to each wheel calculation.
        /// </summary>
        private void CalculateToeValues()
        {
            RightToe = controller.NoValue;
            LeftToe = controller.NoValue;
            double DistanceBetweenWeightScalesCenterSquared = controller.FrontToRearScaleDistance;
            // With all four readings it computes both sides, total toe and, when isNonSteering is
            // set, out-of-square, and the labels show one decimal (2.34 shows as 2.3).
            // measureSucess is raised on every such call, and CheckCompleteMeasure calls this
            // method again, so one input can raise it more than once.
            if (FrontRightScaleMeasured && RearRightScaleMeasured && FrontLeftScaleMeasured && RearLeftScaleMeasured)
            {
                RightToe = calc.CalculateWheelToe((int)numericUpDownFrontRight.Value, (int)numericUpDownRearRight.Value, DistanceBetweenWeightScalesCenterSquared);
                label_Rigth_Toe.Text = RightToe.ToString("f1");
                LeftToe = calc.CalculateWheelToe((int)numericUpDownFrontLeft.Value, (int)numericUpDownRearLeft.Value, DistanceBetweenWeightScalesCenterSquared);
                label_HeadTotalToe.Visible = true;
                label_Left_Toe.Text = LeftToe.ToString("f1");
                TotalToe = calc.CalculateTotalToe(RightToe, LeftToe);
                if (isNonSteering)
                {
                    label_Head_OutOfSquare.Visible = true;
                    OutOfSquare = calc.CalculateOutOfSquare(RightToe, LeftToe);
                    label_OutOfSquare.Text = OutOfSquare.ToString("f1");
                }
                label_Total_Toe.Text = calc.CalculateTotalToe(RightToe, LeftToe).ToString("f1");
                // Fire event for subscribers
                if (measureSucess != null)
                {
                    measureSucess(this, new EventArgs());
                }
            }
            else
            {
                // With only one side complete, only that side's toe and label are updated;
                // TotalToe and OutOfSquare keep their earlier values.
                if (FrontRightScaleMeasured && RearRightScaleMeasured)
                {
                    RightToe = calc.CalculateWheelToe((int)numericUpDownFrontRight.Value, (int)numericUpDownRearRight.Value, DistanceBetweenWeightScalesCenterSquared);
                    label_Rigth_Toe.Text = RightToe.ToString("f1");
                }
                if (FrontLeftScaleMeasured && RearLeftScaleMeasured)
                {
                    LeftToe = calc.CalculateWheelToe((int)numericUpDownFrontLeft.Value, (int)numericUpDownRearLeft.Value, DistanceBetweenWeightScalesCenterSquared);
                    label_Left_Toe.Text = LeftToe.ToString("f1");
                }
            }
            // Invalidate only queues a repaint of the axle image, so Draw_Lines runs later and
            // sees completedMeasure if CheckCompleteMeasure sets it right after this call.
            pictureBoxMainAxle.Invalidate();
        }

        /// <summary>
        /// Hides all four big scales; used before one is opened and when the pointer leaves one it
        /// has entered.
        /// </summary>
        private void BigFrontScaleHide()
        {
            pictureBox_BigRearRight.Visible = false;
            pictureBox_BigRearLeft.Visible = false;
            pictureBox_BigFrontLeft.Visible = false;
            pictureBox_BigFrontRight.Visible = false;
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Takes the axle image from the controller when the control loads, rather than in the
        /// constructor.
        /// </summary>
        private void LaserAMMeasure_Load(object sender, EventArgs e)
        {
            pictureBoxMainAxle.Image = controller.BigAxleImage;
        }

        /// <summary>
        /// Public entry point for saving; it does nothing unless all four scales are measured.
        /// </summary>
        public void SaveMeasure()
        {
            SaveAxleToDataBase();
        }

        /// <summary>
        /// Once all four scales have readings, it recomputes the results and marks the measurement
        /// complete; completedMeasure is never set back to false in this class.
        /// </summary>
        private void CheckCompleteMeasure()
        {
            if (FrontRightScaleMeasured && RearRightScaleMeasured && FrontLeftScaleMeasured && RearLeftScaleMeasured)
            {
                CalculateToeValues();
                completedMeasure = true;
            }
        }

        #region NumericUpDownEnterEvents
        /// <summary>
        /// Selects the whole text on focus, so a typed reading replaces the old one instead of
        /// being added to it.
        /// </summary>
        private void numericUpDownFrontLeft_Enter(object sender, EventArgs e)
        {
            numericUpDownFrontLeft.Select(0, numericUpDownFrontLeft.Text.Length);
        }

        private void numericUpDownRearLeft_Enter(object sender, EventArgs e)
        {
            numericUpDownRearLeft.Select(0, numericUpDownRearLeft.Text.Length);
        }

        private void numericUpDownFrontRight_Enter(object sender, EventArgs e)
        {
            numericUpDownFrontRight.Select(0, numericUpDownFrontRight.Text.Length);
        }

        private void numericUpDownRearRight_Enter(object sender, EventArgs e)
        {
            numericUpDownRearRight.Select(0, numericUpDownRearRight.Text.Length);
        }
        #endregion


    }
}
