/*
 * Rotates the whole axle drawing about its centre by the out-of-square angle, clamped to ±5
 * degrees. NaN and values of -1000 or below are ignored, so the last rotation stays.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;

namespace VectorAxle
{
    /// <summary>
    /// Non-driven non-steering axle with double-mounted wheels; tilts as NonSteeringDr does.
    /// </summary>
    public partial class NonSteering : UserControl
    {
        public NonSteering()
        {
            this.InitializeComponent();
        }

        public void SetOutOfSquareRotation(double value)
        {
            if (value <= -1000 || double.IsNaN(value)) return;
            if (Math.Abs(value) > 5) value = value > 0 ? 5.0 : -5.0;
            this.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            // Negated, so a positive value turns the drawing counter-clockwise, since WPF rotates
            // clockwise for positive angles.
            this.RenderTransform = new RotateTransform(-1 * value);
        }
    }
}
