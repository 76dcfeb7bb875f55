/*
 * Turns a sequence of points into one closed PathGeometry: the first point starts the figure and
 * each later point adds a stroked LineSegment.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace CALVENIA.WPFUtilities.Converters
{
    [ValueConversion(typeof(Point[]), typeof(Geometry))]
    public class PointsToPathConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Any IEnumerable<Point> is accepted, not only the Point[] named in the attribute.
            // Null, other types or an empty sequence return Binding.DoNothing, so the target keeps
            // its value.
            IEnumerable<Point> points = value as IEnumerable<Point>;
            if (points != null && points.Any())
            {
                Point start = points.ElementAt(0);
                List<LineSegment> lines = new();
                for (int i = 1; i < points.Count(); i++)
                {
                    lines.Add(new LineSegment(points.ElementAt(i), true));
                }
                // The true argument closes the figure, joining the last point back to the first,
                // so three points give a triangle and a single point gives a figure with no
                // segments.
                PathFigure path = new(start, lines, true);
                PathGeometry geometry = new()
                {
                    Figures = { path }
                };

                return geometry;
            }
            else
            {
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
