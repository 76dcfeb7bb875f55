/*
 * Pairs a FramePoint with its on-screen marker: a 12 by 12 pixel rectangle centered on the point
 * where it was created, plus drawn and permanent flags. Pixel positions become meters by dividing
 * by oneMeterInPixels and rounding to one decimal. LocationMeter and ChangeDistance store that
 * result in the wrapped FramePoint's Distance, and ScaleValue reads and writes straight through to
 * the FramePoint.
 */
using System;
using CALVENIA.HomeBase.cs;
using System.Windows;

namespace CALVENIA.LaserAMFrame
{
    using Math = System.Math; // inside CALVENIA the name Math would mean the CALVENIA.Math namespace
    public class GUIFramePoint
    {
        
        
        private Rect occupiedArea;
        private bool isDrawn = false;
        private Point creationPoint;
        double width = 12;
        double height = 12;
        /// <summary>
        /// Set only by the four-argument constructor. The pixel-to-meter conversion divides by it,
        /// so it must be nonzero before LocationMeter is called.
        /// </summary>
        private double oneMeterInPixels;
        /// <summary>
        /// A default instance, so ScaleValue and LocationMeter have a target even on the
        /// constructors that take no FramePoint.
        /// </summary>
        private FramePoint framePoint = new FramePoint();
        private bool isPermanent = false;

        public GUIFramePoint()
        { }

        public GUIFramePoint(double scaleValue, Rect occupiedArea, Point creationPoint)
        {
            this.occupiedArea = occupiedArea;
            this.creationPoint = creationPoint;
        }

        public GUIFramePoint(Point creationPoint, double oneMeterInPixels, FramePoint framePoint, bool isPermanent)
        {
            // Centers the marker on the creation point; for example, (100, 50) gives a rectangle
            // at (94, 44) that is 12 pixels wide and 12 high.
            this.occupiedArea = new Rect(creationPoint.X - width / 2, creationPoint.Y - height / 2, width, height);
            this.creationPoint = creationPoint;
            this.oneMeterInPixels = oneMeterInPixels;
            this.framePoint = framePoint;
            this.isPermanent = isPermanent;
        }

        public bool IsDrawn
        {
            get { return this.isDrawn; }
            set { this.isDrawn = value; }
        }

        public bool IsPermanent
        {
            get { return isPermanent; }
        }

        public FramePoint FramePoint
        {
            get { return framePoint; }
            set { this.framePoint = value; }
        }

        public double ScaleValue
        {
            get { return this.framePoint.ScaleValue; }
            set { this.framePoint.ScaleValue = value; }
        }

        public Rect OccupiedArea
        {
            get { return occupiedArea; }
            set { occupiedArea = value; }
        }

        internal Point CenterOfOccupiedArea
        {
            // Recomputes the center from the top-left corner, so a rectangle at (94, 44) gives
            // (100, 50).
            get { return new Point(occupiedArea.X + width / 2, occupiedArea.Y + height / 2); }
        }


        /// <summary>
        /// Horizontal layouts measure along Y and vertical ones along X. Example: Y 250, offset 50
        /// and 100 pixels per meter give 2.0. It uses CreationPoint, so moving the marker with
        /// ChangeCenter or ChangeOccupiedArea does not change the result.
        /// </summary>
        internal double LocationMeter(double offset, bool isHorizontal)
        {
            double value = 0;
            if (isHorizontal)
                value = Math.Round((CreationPoint.Y - offset) / oneMeterInPixels, 1);
            else
                value = Math.Round((CreationPoint.X - offset) / oneMeterInPixels, 1);
            framePoint.Distance = value;
            return value;
        }

        public Point CreationPoint
        {
            get { return creationPoint; }
        }


        internal void ChangeOccupiedArea(Point newLocation)
        {
            // Here newLocation is the top-left corner, whereas ChangeCenter takes the center.
            this.occupiedArea = new Rect(newLocation.X, newLocation.Y, width, height);
        }

        internal void ChangeCenter(Point location)
        {
            this.occupiedArea = new Rect(location.X - width / 2, location.Y - height / 2, width, height);
        }

        internal void ChangeDistance(double oneMeterInPixels, double p)
        {
            // Uses the oneMeterInPixels argument, not the field, and rounds half to even: 125
            // pixels at 100 pixels per meter gives 1.25, which becomes 1.2.
            framePoint.Distance = Math.Round(p / oneMeterInPixels, 1, MidpointRounding.ToEven);
        }
    }
}
