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
            // Must run after InitializeComponent, which creates ScalesControl. No layout has run
            // yet, so Canvas.Left and Width must be set explicitly on both scale canvases, or they
            // read as NaN.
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
            // Both ends are shifted 5 to the right; e.g. a left scale at Left 10 with Width 40
            // gives x = 55.
            double leftScaleCenterOffset = (double)this.ScalesControl.ScalesLeftCanvas.GetValue(Canvas.LeftProperty) + this.ScalesControl.ScalesLeftCanvas.Width + 5;
            double rightScaleCenterOffset = (double)this.ScalesControl.ScalesRightCanvas.GetValue(Canvas.LeftProperty) + 5;
            var upper1 = new System.Windows.Point(leftScaleCenterOffset, 0);
            var upper2 = new System.Windows.Point(rightScaleCenterOffset, 0);

            var upper3 = CreateLine(upper1.X, upper1.Y, upper2.X, upper2.Y);
            // Heads reach y = -5, above the canvas top; its 5 top margin leaves room for them.
            var upper4 = CreateLine(upper1.X, upper1.Y, upper1.X + 5, upper1.Y - 5);
            var upper5 = CreateLine(upper1.X, upper1.Y, upper1.X + 5, upper1.Y + 5);
            var upper6 = CreateLine(upper2.X, upper2.Y, upper2.X - 5, upper2.Y - 5);
            var upper7 = CreateLine(upper2.X, upper2.Y, upper2.X - 5, upper2.Y + 5);

            this.ArrowCanvas.Children.Add(upper3);
            this.ArrowCanvas.Children.Add(upper4);
            this.ArrowCanvas.Children.Add(upper5);
            this.ArrowCanvas.Children.Add(upper6);
            this.ArrowCanvas.Children.Add(upper7);
        }
    }
}
