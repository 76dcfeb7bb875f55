/*
 * Draws a red double-headed horizontal arrow on ArrowCanvas that spans the gap between the left
 * and right scale canvases of ScalesControl. The constructor calls InitializeComponent before
 * DrawArrow because DrawArrow reads the Canvas.Left and Width of the named XAML elements, which
 * exist only after loading.
 */
using VectorAxleList;

namespace CALVENIA.CamAligner.Controls
{
    using System.Windows.Controls;
    using System.Windows.Media;

    public partial class ScalesWidthIndicationControl : UserControl
    {
        public ScalesWidthIndicationControl()
        {
            this.InitializeComponent();
            DrawArrow();
        }

        private System.Windows.Shapes.Line CreateLine(double x1, double y1, double x2, double y2)
        {
            return new System.Windows.Shapes.Line
            {
                X1 = x1,
                Y1 = y1,
                X2 = x2,
                Y2 = y2,
                StrokeThickness = 1,
                Stroke = Brushes.Red
            };
        }

        private void DrawArrow()
        {
            // The left tip sits 5 units past the left canvas's right edge, so Canvas.Left 10 and
            // Width 40 give 55.
            double leftScaleCenterOffset = (double)this.ScalesControl.ScalesLeftCanvas.GetValue(Canvas.LeftProperty) + this.ScalesControl.ScalesLeftCanvas.Width + 5;
            // The right tip is the right canvas's Canvas.Left plus 5, with no width term.
            double rightScaleCenterOffset = (double)this.ScalesControl.ScalesRightCanvas.GetValue(Canvas.LeftProperty) + 5;
            var leftEnd = new System.Windows.Point(leftScaleCenterOffset, 0);
            var rightEnd = new System.Windows.Point(rightScaleCenterOffset, 0);

            var shaft = CreateLine(leftEnd.X, leftEnd.Y, rightEnd.X, rightEnd.Y);
            // Each head stroke runs 5 units back toward the shaft, and at y 0 the upper strokes
            // reach y -5, above the canvas top.
            var leftHeadUpper = CreateLine(leftEnd.X, leftEnd.Y, leftEnd.X + 5, leftEnd.Y - 5);
            var leftHeadLower = CreateLine(leftEnd.X, leftEnd.Y, leftEnd.X + 5, leftEnd.Y + 5);
            var rightHeadUpper = CreateLine(rightEnd.X, rightEnd.Y, rightEnd.X - 5, rightEnd.Y - 5);
            var rightHeadLower = CreateLine(rightEnd.X, rightEnd.Y, rightEnd.X - 5, rightEnd.Y + 5);

            this.ArrowCanvas.Children.Add(shaft);
            this.ArrowCanvas.Children.Add(leftHeadUpper);
            this.ArrowCanvas.Children.Add(leftHeadLower);
            this.ArrowCanvas.Children.Add(rightHeadUpper);
            this.ArrowCanvas.Children.Add(rightHeadLower);
        }
    }
}
