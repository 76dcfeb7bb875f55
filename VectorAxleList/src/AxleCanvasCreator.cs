/*
 * Builds three gray outline drawings, each a new 257-wide Canvas that the caller places and owns.
 * The first is a bar with end ticks below it and a centered arrowhead above it. The second is a
 * bar with ticks hanging below it, and the third is a bar with ticks rising to its bottom edge.
 * Every shape is placed absolutely with Canvas.SetTop and Canvas.SetLeft, and a shape with no
 * offset set sits at 0. Every shape in every returned canvas paints with the one static brush.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace VectorAxleList
{
    internal static class AxleCanvasCreator
    {
        /// <summary>
        /// Shared by every shape of every canvas built here. Because it is a mutable
        /// SolidColorBrush, changing its Color would repaint all of them at once.
        /// </summary>
        static readonly Brush FillBrush = new SolidColorBrush(Color.FromArgb(0xFF, 0x7F, 0x7F, 0x7F));

        /// <summary>
        /// Stacks, from top to bottom, a triangle from y 0 to 10, the 3-high bar from y 10 to 13,
        /// and two 10-high ticks running down from y 13 at the left and right ends of the bar.
        /// </summary>
        internal static Canvas CreateVehicleFrontIndicator()
        {
            var vehicleFrontIndicator = new Canvas()
            {
                Height = 20,
                Width = 257,
                HorizontalAlignment = HorizontalAlignment.Center,
            };
            var horizontalBar = new Rectangle
            {
                Width = 257,
                Height = 3,
                Fill = FillBrush,
                StrokeThickness = 1,
            };
            // 257 / 2 = 128.5, so the apex is at (128.5, 0) and the base runs from x 118.5 to
            // 138.5 at y 10, resting on the top edge of the bar.
            var midX = vehicleFrontIndicator.Width / 2;
            var frontIndicator = new System.Collections.Generic.List<Point>()
            {
                new Point(midX, 0),
                new Point(midX + 10, 10),
                new Point(midX - 10, 10),
            };
            var arrow = new Polygon
            {
                Points = new PointCollection(frontIndicator),
                Stroke = FillBrush,
                Fill = FillBrush,
            };
            var line1 = new Rectangle()
            {
                Width = 3,
                Height = 10,
                Fill = FillBrush,
                StrokeThickness = 1,
            };
            var line2 = new Rectangle()
            {
                Width = 3,
                Height = 10,
                Fill = FillBrush,
                StrokeThickness = 1,
            };
            vehicleFrontIndicator.Children.Add(horizontalBar);
            vehicleFrontIndicator.Children.Add(line1);
            vehicleFrontIndicator.Children.Add(line2);
            // Added last, so the triangle draws above the bar where the two meet.
            vehicleFrontIndicator.Children.Add(arrow);
            Canvas.SetTop(horizontalBar, 10);
            Canvas.SetTop(line1, 13);
            Canvas.SetTop(line2, 13);

            // 254 = 257 - 3, so the right edge of the right tick lines up with the end of the bar,
            // while line1 keeps the default left of 0.
            Canvas.SetLeft(line2, 254);
            return vehicleFrontIndicator;
        }

        /// <summary>
        /// The bar stays at y 0 and both ticks start at its bottom edge, y 3, hanging 10 below it.
        /// </summary>
        internal static Canvas CreateStartFrameDivider()
        {
            var startFrameDivider = new Canvas()
            {
                Height = 10,
                Width = 257,
                HorizontalAlignment = HorizontalAlignment.Center,
            };
            var horizontalBar = new Rectangle
            {
                Width = 257,
                Height = 3,
                Fill = FillBrush,
                StrokeThickness = 1,
            };
            var line1 = new Rectangle()
            {
                Width = 3,
                Height = 10,
                Fill = FillBrush,
                StrokeThickness = 1,
            };
            var line2 = new Rectangle()
            {
                Width = 3,
                Height = 10,
                Fill = FillBrush,
                StrokeThickness = 1,
            };
            startFrameDivider.Children.Add(horizontalBar);
            startFrameDivider.Children.Add(line1);
            startFrameDivider.Children.Add(line2);
            Canvas.SetTop(line1, 3);
            Canvas.SetTop(line2, 3);

            Canvas.SetLeft(line2, 254);
            return startFrameDivider;
        }

        /// <summary>
        /// The bar spans y 7 to 10 and the 7-high ticks span y 3 to 10, so the tick bottoms meet
        /// the bar's bottom and the ticks rise 4 above it, mirroring the start divider.
        /// </summary>
        internal static Canvas CreateEndFrameDivider()
        {
            var endFrameDivider = new Canvas()
            {
                Height = 19,
                Width = 257,
                HorizontalAlignment = HorizontalAlignment.Center,
            };
            var horizontalBar = new Rectangle
            {
                Width = 257,
                Height = 3,
                Fill = FillBrush,
                StrokeThickness = 1,
            };
            var line1 = new Rectangle()
            {
                Width = 3,
                Height = 7,
                Fill = FillBrush,
                StrokeThickness = 1,
            };
            var line2 = new Rectangle()
            {
                Width = 3,
                Height = 7,
                Fill = FillBrush,
                StrokeThickness = 1,
            };
            endFrameDivider.Children.Add(horizontalBar);
            endFrameDivider.Children.Add(line1);
            endFrameDivider.Children.Add(line2);
            Canvas.SetTop(horizontalBar, 7);
            Canvas.SetTop(line1, 3);
            Canvas.SetTop(line2, 3);

            Canvas.SetLeft(line2, 254);
            return endFrameDivider;
        }
    }
}
