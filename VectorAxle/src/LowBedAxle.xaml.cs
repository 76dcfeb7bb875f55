/*
 * Shows the toe of the left and right wheels and the out-of-square angle of the axle by replacing
 * each named element's RenderTransform with a rotation about its centre, so only the latest call
 * for an element takes effect.
 */
using System;
using System.Windows.Media;

namespace VectorAxle
{
    public partial class NonSteeringSingleWheel
    {
        public NonSteeringSingleWheel()
        {
            InitializeComponent();
        }

        public void SetLeftToeRotation(double value)
        {
            if (Math.Abs(value) > 10) value = value > 0 ? 10 : -10;

            wheel_L1.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            // The clamped value is doubled, so toe 7 draws as 14 degrees and 12, clamped to 10,
            // draws as 20.
            RotateTransform rotateTransform3 = new RotateTransform(2 * value);
            wheel_L1.RenderTransform = rotateTransform3;

        }

        public void SetRightToeRotation(double value)
        {
            if (Math.Abs(value) > 10) value = value > 0 ? 10 : -10;

            RotateTransform rotateTransform3 = new RotateTransform(-2 * value);
            wheel_R1.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            wheel_R1.RenderTransform = rotateTransform3;
        }
        

        
        public void SetOutOfSquareRotation(double value)
        {
            // For NaN both tests hold, since any comparison with NaN is false, so NaN input leaves
            // the axle unchanged; finite values pass on.
            if (Double.IsNaN(value) && !(value > -1000))
                return;

            if (Math.Abs(value) > 5)
            {
                if (value > 0)
                    value = 5;
                else
                    value = -5;
            }

            RotateTransform rotateTransform2 = new RotateTransform(-1 * value);

            axel.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            axel.RenderTransform = rotateTransform2;
                
            axel.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            axel.RenderTransform = rotateTransform2;
        }
    }
}
