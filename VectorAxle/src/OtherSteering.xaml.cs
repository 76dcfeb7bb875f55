/*
 * Turns each wheel about its own centre by its toe angle, clamped to ±20 degrees. NaN and values
 * of -1000 or below leave the wheel as it was.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace VectorAxle
{
    /// <summary>
    /// Secondary (other) steering axle, without a steering box; its wheels turn as TAG's do.
    /// </summary>
    public partial class OtherSteering : UserControl
    {
        public OtherSteering()
        {
            this.InitializeComponent();
        }

        public void SetLeftToeRotation(double value) => Rotate(this.wheel_L, value);

        /// <summary>
        /// The right wheel gets the negated angle, so equal toe on both sides turns the wheels as
        /// mirror images.
        /// </summary>
        public void SetRightToeRotation(double value) => Rotate(this.wheel_R, -value);

        private static void Rotate(Tire wheel, double value)
        {
            if (value <= -1000 || double.IsNaN(value)) return;
            if (Math.Abs(value) > 20) value = value > 0 ? 20 : -20;
            wheel.RenderTransformOrigin = new Point(0.5, 0.5);
            wheel.RenderTransform = new RotateTransform(value);
        }
    }
}
