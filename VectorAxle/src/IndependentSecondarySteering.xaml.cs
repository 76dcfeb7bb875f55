/*
 * Shows the toe of each wheel and the out-of-square angle of the axle by turning named elements of
 * the view with WPF rotate transforms about their centres. Each setter clamps its input and
 * replaces the element's whole RenderTransform, so repeated calls don't add up and only the last
 * value shows; the setters share no state and can be called in any order.
 */
using System;

namespace VectorAxle
{
    public partial class IndependentSecondarySteering
    {
        public IndependentSecondarySteering()
        {
            InitializeComponent();
        }

        public void SetLeftToeRotation(double value)
        {
            if (double.IsNaN(value)) return;
            // Input in degrees is clamped to ±20, so 35 becomes 20 and -25 becomes -20.
            if (Math.Abs(value) > 20) 
                value = value > 0 ? 20 : -20;

            wheel_L.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            var rotateTransform3 = new System.Windows.Media.RotateTransform(1 * value);
            wheel_L.RenderTransform = rotateTransform3;
        }

        public void SetRightToeRotation(double value)
        {
            if (double.IsNaN(value)) return;
            if (Math.Abs(value) > 20) 
                value = value > 0 ? 20 : -20;

            wheel_R.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            // Negated so that equal toe values turn the two wheels in mirror directions.
            var rotateTransform3 = new System.Windows.Media.RotateTransform(-1 * value);
            wheel_R.RenderTransform = rotateTransform3;
        }
        

        
        public void SetOutOfSquareRotation(double value)
        {
            if (double.IsNaN(value)) return;
            if (Math.Abs(value) > 5) 
                value = value > 0 ? 5 : -5;

            

            var rotateTransform2 = new System.Windows.Media.RotateTransform(-1 * value);

            axel.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            axel.RenderTransform = rotateTransform2;

            axel.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            axel.RenderTransform = rotateTransform2;
        }
    }
}
