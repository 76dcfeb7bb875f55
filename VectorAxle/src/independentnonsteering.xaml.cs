using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VectorAxle
{
    /// <summary>
    ///     Interaction logic for IndependentNonSteering.xaml
    /// </summary>
    public partial class IndependentNonSteering : UserControl
    {

        public IndependentNonSteering()
        {
            InitializeComponent();
        }

        /// <summary>Rotates the left-side tire (wheel_L) relative to the axle by a toe angle.</summary>
        /// <param name="value">Toe angle in degrees (clamped to ±10°).</param>
        public void SetLeftToeRotation(double value)
        {
            if (Math.Abs(value) > 10.0)
            {
                value = ((!(value > 0.0)) ? (-10.0) : 10.0);
            }

            var rotateTransform = new RotateTransform(2.0 * value);
            wheel_L.RenderTransformOrigin = new Point(0.5, 0.5);
            wheel_L.RenderTransform = rotateTransform;
        }

        /// <summary>Rotates the right-side tire (wheel_R) relative to the axle by a toe angle.</summary>
        /// <param name="value">Toe angle in degrees (clamped to ±10°).</param>
        public void SetRightToeRotation(double value)
        {
            if (Math.Abs(value) > 10.0)
            {
                value = ((!(value > 0.0)) ? (-10.0) : 10.0);
            }

            var rotateTransform = new RotateTransform(-2.0 * value);
            wheel_R.RenderTransformOrigin = new Point(0.5, 0.5);
            wheel_R.RenderTransform = rotateTransform;
        }

        /// <summary>Rotates the entire axle to simulate an out-of-square condition.</summary>
        /// <param name="value">Out-of-square angle in degrees (clamped to ±5°).</param>
        public void SetOutOfSquareRotation(double value)
        {
            if (!(value > -1000.0) || double.IsNaN(value))
            {
                return;
            }

            if (Math.Abs(value) > 5.0)
            {
                value = ((!(value > 0.0)) ? (-5.0) : 5.0);
            }

            var rotateTransform = new RotateTransform(-1.0 * value);
            axel.RenderTransformOrigin = new Point(0.5, 0.5);
            axel.RenderTransform = rotateTransform;
            axel.RenderTransformOrigin = new Point(0.5, 0.5);
            axel.RenderTransform = rotateTransform;
        }
    }
}
