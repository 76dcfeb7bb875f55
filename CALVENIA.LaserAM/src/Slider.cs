/*
 * A vertical control that places an axle picture on one of Distance + 1 ticks, kept in step with
 * an InvertedNumericUpDown at its top, so a larger number sits lower. Drawing sets shared layout
 * state: DrawCenterLine sets startLine, DrawTickLines derives tickLocationY from it, and
 * ChangePositionByInvertedNumeric uses both to move pbAxle and record oldY. They must therefore
 * run in that order. Dragging the picture sets the number from the pointer, and any change to the
 * number repositions the picture and raises SliderValueChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

namespace CALVENIA.LaserAM
{
    public partial class Slider : UserControl
    {
        private bool mouseDown;

        private Point startLine;
        private Point endLine;

        private List<Point> hookPoints;

        private int tickLocationY;

        private int position;
        [Browsable(true)]
        [Description("The top position the axle can move.")]
        private int _distance;

        /// <summary>
        /// Holds the top Y of pbAxle after the last repositioning; the drag formula adds the
        /// pointer's offset inside the picture to it.
        /// </summary>
        private int oldY;



        public Slider()
            : base()
        {
            InitializeComponent();
            Distance = 5;
            this.numericUpDownAxleDistance.Maximum = Distance;
        }

        public Int32 Distance
        {
            get
            {
                return _distance;
            }
            set
            {
                _distance = value; // Normal value is 5. Is the top value that the axle can move
                               
                // Order matters: tick spacing is derived from startLine.Y, and the new position
                // needs both, so the lines are drawn before Maximum changes and the picture moves.
                DrawCenterLine();
                DrawTickLines();
                this.Refresh();
                numericUpDownAxleDistance.Maximum = _distance;
                ChangePositionByInvertedNumeric();
            }
        }

        /// <summary>
        /// Pixel spacing between ticks as last computed by DrawTickLines; it is not updated while
        /// Distance is 0.
        /// </summary>
        public Int32 TickInterval
        {
            get
            {
                return tickLocationY;
            }
        }

        private void DrawCenterLine()
        {
            startLine = new Point(this.Size.Width / 2, this.numericUpDownAxleDistance.Height);
            endLine = new Point(this.Size.Width / 2, this.Height);

            using (Pen p = new Pen(Color.Red, 3))
            {
                using (Graphics g = this.CreateGraphics())
                {
                    g.DrawLine(p, startLine, endLine);
                }
            }
        }

        private void Slider_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Paint recomputes startLine and the tick spacing from the current size before drawing the
        /// numbers, so a resize takes effect at the next paint.
        /// </summary>
        private void Slider_Paint(object sender, PaintEventArgs e)
        {
            DrawCenterLine();
            DrawTickLines();
            DrawNumbers(e);
        }

        private void pbAxle_MouseEnter(object sender, EventArgs e)
        {
            

        }

        /// <summary>
        /// Drag math works in whole ticks: the pointer's height below startLine is rounded to the
        /// nearest tick. Example: startLine.Y 31, spacing 52 and the axle centred on tick 3 (oldY
        /// 171), a pointer at e.Y 16 gives (171 + 16 - 31 + 26) / 52 = 3, so the value stays 3. The
        /// result is clamped to the number box range.
        /// </summary>
        private void pbAxle_MouseMove(object sender, MouseEventArgs e)
        {
            // hookPoints is empty when Distance is 0, so with no ticks dragging does nothing.
            if (hookPoints.Count > 0 && mouseDown)
            {

                position = (oldY + e.Y - startLine.Y + tickLocationY / 2) / tickLocationY;

                if (position < numericUpDownAxleDistance.Minimum)
                { numericUpDownAxleDistance.Value = numericUpDownAxleDistance.Minimum; }
                else if (position > numericUpDownAxleDistance.Maximum)
                { numericUpDownAxleDistance.Value = numericUpDownAxleDistance.Maximum;}
                else { numericUpDownAxleDistance.Value = position; }

                // This runs even when the clamped value equals the old one and ValueChanged does
                // not fire, so the picture still snaps back onto its tick.
                ChangePositionByInvertedNumeric();
            }
        }

        public decimal Value
        {
            get
            {
                return numericUpDownAxleDistance.Value;
            }
            set
            {
                // NumericUpDown throws when value lies outside Minimum to Maximum.
                numericUpDownAxleDistance.Value = value;
                ChangePositionByInvertedNumeric();
            }
        }

        public Image SetImg
        {
            set
            {
                pbAxle.Image = value;
            }
        }

        private void DrawTickLines()
        {
            // The usable height runs from startLine.Y to 20 px above the bottom and is split by
            // integer division: Height 312, startLine.Y 31 and Distance 5 give 261 / 5 = 52 px per
            // tick.
            Int32 height = this.Height - startLine.Y - 20; // 20 y past the end of center line
            hookPoints = new List<Point>();

            if (Distance != 0)
            {
                tickLocationY = Convert.ToInt32(height / Distance);

                using (Pen p = new Pen(Color.Red, 6))
                {
                    using (Graphics g = this.CreateGraphics())
                    {
                        // Ticks start 10 px below startLine.Y, so with spacing 52 they sit at 41,
                        // 93, 145 and so on; DrawNumbers uses the same rows.
                        Int32 currentLocation = startLine.Y + 10;
                        for (Int32 i = 0; i <= Distance; i++)
                        {
                            Point start = new Point(0, currentLocation);
                            // Width / 90 is integer division, so the tick grows by 10 px per full
                            // 90 px of width; a control 180 px wide gives 20 px ticks.
                            Point end = new Point(10 * (this.Width / 90), currentLocation);

                            g.DrawLine(p, start, end);
                            hookPoints.Add(start);
                            currentLocation = currentLocation + tickLocationY;
                        }
                    }
                }
            }
        }

        private void DrawNumbers(PaintEventArgs e)
        {
            Int32 currentLocation = startLine.Y + 10;
            Font drawFont = new Font("Arial", 12);
            SolidBrush drawBrush = new SolidBrush(Color.Black);

            for (Int32 i = 0; i <= Distance; i++)
            {
                String dis = i.ToString();
                e.Graphics.DrawString(dis, drawFont, drawBrush, 10 * (this.Width / 90) + 5, currentLocation - 10  );
                currentLocation = currentLocation + tickLocationY;
            }

            drawFont.Dispose();
            drawBrush.Dispose();
        }

        private void pbAxle_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
        }

        private void pbAxle_MouseDown(object sender, MouseEventArgs e)
        {
            mouseDown = true;
            CheckMouseClickOnPictureBoxAxle(e.Location);
            
            
        }

        private void CheckMouseClickOnPictureBoxAxle(Point mouseClickLocation)
        {
            Point pbLocation = new Point(pbAxle.Location.X, pbAxle.Location.Y);
            pbLocation = this.PointToScreen(pbLocation);

            Point MouseClickPoint = this.PointToScreen(new Point(mouseClickLocation.X, mouseClickLocation.Y));

            Rectangle rec = new Rectangle(pbLocation.X, pbLocation.Y, pbAxle.Width, pbAxle.Height);

            if (rec.Contains(new Point(MouseClickPoint.X, (MouseClickPoint.Y + mouseClickLocation.Y))))
            {
                mouseDown = true;
            }
        }

        private void Slider_MouseUp(object sender, MouseEventArgs e)
        {
            mouseDown = false;
        }

        /// <summary>
        /// True between a press on the picture or the control and the next mouse-up.
        /// </summary>
        public bool ToogleMouse
        {
            get { return mouseDown; }
        }


        /// <summary>
        /// Fires for drags, arrow presses, typing and the Value setter alike. It repositions before
        /// notifying, so listeners see the picture already moved.
        /// </summary>
        private void numericUpDownAxleDistance_ValueChanged(object sender, EventArgs e)
        {
            ChangePositionByInvertedNumeric();

            if (SliderValueChanged != null)
            {
                SliderValueChanged(this, new EventArgs());
            }

        }

        /// <summary>
        /// Convert.ToInt32 rounds the one-decimal value to the nearest integer with ties to even,
        /// so 2.5 gives tick 2 and 3.5 gives tick 4. Tick 0 puts the picture's top on startLine;
        /// other ticks centre it. With startLine.Y 31, spacing 52, tick 3 and height 33, the top is
        /// 31 + 156 - 16 = 171.
        /// </summary>
        private void ChangePositionByInvertedNumeric()
        {
            position = Convert.ToInt32((this.numericUpDownAxleDistance.Value));

            if (position == 0)
            {
                pbAxle.Location = new Point(startLine.X / 2, startLine.Y + position * tickLocationY);
            }
            else
            {
                pbAxle.Location = new Point(startLine.X / 2, startLine.Y + position * tickLocationY - pbAxle.Height / 2);
            }
            oldY = pbAxle.Location.Y;
        }

        /// <summary>
        /// The arrow handlers reposition even when a press at a limit leaves the value unchanged
        /// and ValueChanged does not fire.
        /// </summary>
        private void numericUpDownAxleDistance_DownButtonClicked(object sender, EventArgs e)
        {
            ChangePositionByInvertedNumeric();
        }

        private void numericUpDownAxleDistance_UpButtonClicked(object sender, EventArgs e)
        {
            ChangePositionByInvertedNumeric();
        }

        public event EventHandler SliderValueChanged;


    }
}
