using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// Draws the vehicle frame outlines (seen from above, front at the top) and formats the scale
    /// values of the frame views.
    /// The outline is as wide as the frame rails inside an axle image: an axle image is one meter
    /// times the width ratio wide, and the rails take its middle, from 143 to 257 of 400. The
    /// outline's origin is the left edge of its wide part (cab tower, Y arms); the narrow part is
    /// NarrowingMod further in on each side.
    /// </summary>
    public class LaserAMFrameUtils
    {
        /// <summary>
        /// The scale value a frame point has when no permanent value has been read.
        /// </summary>
        public const double NoPermanentFramePointReadValue = -100000;

        private const double DefaultWidthRatio = 3.28;
        private const double FrameWidthOfAxle = (257.0 - 143.0) / 400.0;
        private const double NarrowingOfFrame = 0.15;

        public LaserAMFrameUtils()
        {
        }

        /// <param name="vehicleLengthPixels">The length of the vehicle in pixels.</param>
        /// <param name="oneMeterInPixels">The pixels of one meter.</param>
        public LaserAMFrameUtils(double vehicleLengthPixels, double oneMeterInPixels)
        {
            XMOD = CheckXmodValue(oneMeterInPixels, DefaultWidthRatio);
            NarrowingMod = XMOD * NarrowingOfFrame;
            CabTowerWidth = XMOD;
            ThroatWidth = XMOD - NarrowingMod;
        }

        public double StrokeThickness { get; } = 2;

        /// <summary>
        /// The width of the outline.
        /// </summary>
        public double XMOD { get; private set; }

        /// <summary>
        /// How far the narrow part of the outline lies inside its wide part, on each side.
        /// </summary>
        public double NarrowingMod { get; private set; }

        /// <summary>
        /// The right edge of the wide front part (cab tower) of the outline.
        /// </summary>
        public double CabTowerWidth { get; private set; }

        /// <summary>
        /// The right edge of the narrow part behind the throat of the outline.
        /// </summary>
        public double ThroatWidth { get; private set; }

        /// <summary>
        /// The width of the outline for the given meter and width ratio.
        /// </summary>
        public double CheckXmodValue(double oneMeterInPixels, double widthRatio)
        {
            return oneMeterInPixels * widthRatio * FrameWidthOfAxle;
        }

        /// <summary>
        /// A scale value with its sign, in whole units: 12.6 gives "+13", -4.2 gives "-4" and 0 gives "0".
        /// </summary>
        public string FormatData(double scaleValue)
        {
            return scaleValue != 0.0 ? string.Format("{0:+##0;-##0}", scaleValue) : "0";
        }

        /// <summary>
        /// A frame of one width from front to rear, drawn at the narrow position.
        /// </summary>
        public Path DrawStraightVehicle(double vehicleLengthPixels, double vehicleLengthInMeters, double oneMeterInPixels, double widthRatio)
        {
            SetWidths(oneMeterInPixels, widthRatio);
            return DrawOutline(new Point(NarrowingMod, 0), new Point(ThroatWidth, 0), new Point(ThroatWidth, vehicleLengthPixels), new Point(NarrowingMod, vehicleLengthPixels));
        }

        /// <summary>
        /// A frame whose arms go from the full width at the front to the narrow width at the throat.
        /// </summary>
        public Path DrawYShapedVehicle(double vehicleLengthPixels, double vehicleLengthInMeters, double throatLength, double oneMeterInPixels, double widthRatio)
        {
            SetWidths(oneMeterInPixels, widthRatio);
            double throat = throatLength * vehicleLengthPixels / vehicleLengthInMeters;
            return DrawOutline(new Point(0, 0), new Point(XMOD, 0), new Point(ThroatWidth, throat), new Point(ThroatWidth, vehicleLengthPixels),
                new Point(NarrowingMod, vehicleLengthPixels), new Point(NarrowingMod, throat));
        }

        /// <summary>
        /// A frame of full width along the cab tower that narrows from there to the throat.
        /// </summary>
        public Path DrawCombinedVehicle(double vehicleLengthPixels, double vehicleLengthInMeters, double cabTowerLength, double throatLength, double oneMeterInPixels, double widthRatio)
        {
            SetWidths(oneMeterInPixels, widthRatio);
            double cabTower = cabTowerLength * vehicleLengthPixels / vehicleLengthInMeters;
            double throat = throatLength * vehicleLengthPixels / vehicleLengthInMeters;
            return DrawOutline(new Point(0, 0), new Point(XMOD, 0), new Point(XMOD, cabTower), new Point(ThroatWidth, throat), new Point(ThroatWidth, vehicleLengthPixels),
                new Point(NarrowingMod, vehicleLengthPixels), new Point(NarrowingMod, throat), new Point(0, cabTower));
        }

        /// <summary>
        /// A frame pipe (rail) seen from the side.
        /// </summary>
        public Rectangle DrawFramePipe(double width, double height, double strokeThickness, Brush fill, Brush stroke)
        {
            return new Rectangle { Width = width, Height = height, StrokeThickness = strokeThickness, Fill = fill, Stroke = stroke };
        }

        private void SetWidths(double oneMeterInPixels, double widthRatio)
        {
            XMOD = CheckXmodValue(oneMeterInPixels, widthRatio);
            NarrowingMod = XMOD * NarrowingOfFrame;
            CabTowerWidth = XMOD;
            ThroatWidth = XMOD - NarrowingMod;
        }

        private Path DrawOutline(params Point[] points)
        {
            var figure = new PathFigure { StartPoint = points[0], IsClosed = true };
            for (int i = 1; i < points.Length; i++)
            {
                figure.Segments.Add(new LineSegment(points[i], true));
            }
            var geometry = new PathGeometry();
            geometry.Figures.Add(figure);
            return new Path { Data = geometry, Stroke = Brushes.Black, StrokeThickness = StrokeThickness };
        }
    }
}
