/*
 * Hosts a direction arrow control; the sized constructor builds the arrow outline in fixed
 * coordinates.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// Interaction logic for DirectionArrow.xaml
    /// </summary>
    public partial class DirectionArrow : UserControl
    {
        public DirectionArrow()
        {
            InitializeComponent();
        }

        public DirectionArrow(double width, double height)
        {
            InitializeComponent();

            PointCollection arrowPoints = new PointCollection();

            // Outline of a left-pointing arrow: the head runs from the tip at (0,35) to x 50, the
            // shaft spans y 25 to 50 out to x 400, and the last point repeats the tip to close the
            // shape.
            arrowPoints.Add(new Point(0, 35));
            arrowPoints.Add(new Point(50, 75));
            arrowPoints.Add(new Point(50, 50));
            arrowPoints.Add(new Point(400, 50));
            arrowPoints.Add(new Point(400, 25));
            arrowPoints.Add(new Point(50, 25));
            arrowPoints.Add(new Point(50, 0));
            arrowPoints.Add(new Point(0, 35));
        }
    }
}
