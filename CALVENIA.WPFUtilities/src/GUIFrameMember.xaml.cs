/*
 * Draws one frame member as a single filled polyline: a slanted bar joining two frame pipes plus a
 * rectangular pipe symbol at its lower end. Both drawing constructors call CreateFrameMember once,
 * which swaps the designer placeholder polyline for the generated one and records the distance
 * value that Distance returns. The parameterless constructor keeps the designer content.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;

namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// Interaction logic for GUIFrameMember.xaml
    /// </summary>
    public partial class GUIFrameMember : UserControl
    {
        /// <summary>
        /// Outline points, added only by CreateFrameMember; the polyline takes this same collection
        /// as its Points.
        /// </summary>
        PointCollection frameMemberBuildingPoints = new PointCollection();
        /// <summary>
        /// Value passed to the drawing constructors; it is stored for Distance but does not affect
        /// the geometry.
        /// </summary>
        double distance = 0;

        public GUIFrameMember()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor containing parameters to draw a frame member onto a PolyLine
        /// object
        /// </summary>
        /// <param name="offsetFramePipes">distance horizontally from center line that inner
        /// frame edge points are located</param>
        /// <param name="framePipeHeight">height of frame symbol</param>
        /// <param name="distanceBetweenFramePipes">distance vertically between center lines of frames that
        /// are being connected</param>
        public GUIFrameMember(double offsetFramePipes, double framePipeHeight,
            double distanceBetweenFramePipes, double frameMemberWidth, double distance, SolidColorBrush fill, SolidColorBrush stroke)
        {
            InitializeComponent();
            CreateFrameMember(offsetFramePipes, framePipeHeight, distanceBetweenFramePipes, frameMemberWidth, distance, fill, stroke, 1);
        }

        public GUIFrameMember(double offsetFramePipes, double framePipeHeight,
            double distanceBetweenFramePipes, double frameMemberWidth, double distance, SolidColorBrush fill, SolidColorBrush stroke, double strokeThickness)
        {
            InitializeComponent();
            CreateFrameMember(offsetFramePipes, framePipeHeight, distanceBetweenFramePipes, frameMemberWidth, distance, fill, stroke, strokeThickness);
        }

        private void CreateFrameMember(double offsetFramePipes, double framePipeHeight,
            double distanceBetweenFramePipes, double frameMemberWidth, double distance, SolidColorBrush fill, SolidColorBrush stroke, double strokeThickness)
        {
            this.distance = distance;
            // Removes the placeholder shape defined in XAML so only the generated outline remains
            // in Container.
            this.Container.Children.Remove(this.DesignerPolyLine);
            // The control's size covers the slanted section only, offsetFramePipes wide and
            // distanceBetweenFramePipes tall; the points reach frameMemberWidth further right and
            // framePipeHeight further down.
            this.Width = offsetFramePipes;
            this.Height = distanceBetweenFramePipes;

            // Traces the slanted bar, then the pipe rectangle, then a return edge. Example: offset
            // 20, pipe height 10, distance 30, member width 5 gives
            // (5,30),(25,0),(20,0),(0,30),(5,30), then the 5 by 10 box down to y 40, then
            // (25,10),(25,0).
            frameMemberBuildingPoints.Add(new Point(frameMemberWidth, distanceBetweenFramePipes));
            frameMemberBuildingPoints.Add(new Point(offsetFramePipes + frameMemberWidth, 0));
            frameMemberBuildingPoints.Add(new Point(offsetFramePipes, 0));
            frameMemberBuildingPoints.Add(new Point(0, distanceBetweenFramePipes));
            frameMemberBuildingPoints.Add(new Point(frameMemberWidth, distanceBetweenFramePipes));
            frameMemberBuildingPoints.Add(new Point(frameMemberWidth, distanceBetweenFramePipes + framePipeHeight));
            frameMemberBuildingPoints.Add(new Point(0, distanceBetweenFramePipes + framePipeHeight));
            frameMemberBuildingPoints.Add(new Point(0, distanceBetweenFramePipes));
            frameMemberBuildingPoints.Add(new Point(frameMemberWidth, distanceBetweenFramePipes));
            frameMemberBuildingPoints.Add(new Point(frameMemberWidth, distanceBetweenFramePipes + framePipeHeight));
            frameMemberBuildingPoints.Add(new Point(offsetFramePipes + frameMemberWidth, framePipeHeight));
            frameMemberBuildingPoints.Add(new Point(offsetFramePipes + frameMemberWidth, 0));

            Polyline memberPolyLine = new Polyline();
            memberPolyLine.Fill = fill;
            memberPolyLine.StrokeThickness = strokeThickness;
            memberPolyLine.Points = this.frameMemberBuildingPoints;
            memberPolyLine.Stroke = stroke;

            this.Container.Children.Add(memberPolyLine);
        }

        public double Distance
        {
            get { return distance; }
        }
    }
}
