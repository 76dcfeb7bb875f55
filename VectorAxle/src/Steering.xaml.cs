/*
 * Draws the primary steering axle, turns its two wheels by their toe angles and shows a steering
 * holder image that fades in and out. RightSteer mirrors the axle drawing, and the toe setters
 * read the same flag to swap which wheel they turn.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using CALVENIA.WPFUtilities;

namespace VectorAxle
{
    /// <summary>
    /// Primary steering axle: SteeringDriven's drawing and behaviour without the drive.
    /// </summary>
    public partial class Steering : UserControl
    {
        /// <summary>
        /// Fades from opaque to clear over 4 s and back again, forever, so a shown holder blinks
        /// once every 8 s.
        /// </summary>
        private readonly DoubleAnimation _da = new DoubleAnimation
        {
            From = 1.0, To = 0.0, Duration = new Duration(TimeSpan.FromSeconds(4.0)), AutoReverse = true, RepeatBehavior = RepeatBehavior.Forever
        };
        private bool _rightSteer;

        public Steering()
        {
            this.InitializeComponent();
        }

        public void ShowSteeringHolder(bool show)
        {
            if (show)
            {
                this.SteeringholderImage.Visibility = Visibility.Visible;
                this.SteeringholderImage.BeginAnimation(OpacityProperty, this._da);
            }
            else
                this.SteeringholderImage.Visibility = Visibility.Hidden;
            this.SteeringholderImage.Source = ResourceHelper.LoadBitmapFromResource("Images/Steeringholder.png");
        }

        // Under the right-steer mirror the wheels swap screen sides, so each toe turns the other wheel, sign reversed.
        public void SetLeftToeRotation(double value) => this.Rotate(this._rightSteer ? this.wheel_R1 : this.wheel_L1, this._rightSteer ? -value : value);

        /// <summary>
        /// E.g. with right steer a right toe of 3 turns wheel_L1 by +3; without it, wheel_R1 by -3.
        /// </summary>
        public void SetRightToeRotation(double value) => this.Rotate(this._rightSteer ? this.wheel_L1 : this.wheel_R1, this._rightSteer ? value : -value);

        private void Rotate(Tire wheel, double value)
        {
            // Only NaN is skipped here; unlike the other axles, a value of -1000 or below is not
            // ignored and is clamped to -20.
            if (double.IsNaN(value)) return;
            if (Math.Abs(value) > 20) value = value > 0 ? 20 : -20;
            wheel.RenderTransformOrigin = new Point(0.5, 0.5);
            wheel.RenderTransform = new RotateTransform(value);
        }

        public bool RightSteer
        {
            get => this._rightSteer;
            set
            {
                this.axel.RenderTransformOrigin = new Point(0.5, 0.5);
                // A scale of -1 on X mirrors the axel element about its centre. Wheels already
                // turned keep their rotation; the flag only changes which wheel later toe calls
                // turn.
                this.axel.RenderTransform = new ScaleTransform(value ? -1.0 : 1.0, 1.0);
                this._rightSteer = value;
            }
        }
    }
}
