/*
 * Draws an axle with a fixed wheel mapping: SetLeftToe always turns wheel_L by the value, and
 * SetRightToe turns wheel_R by its negation, so equal values turn the images in opposite
 * directions. Both methods drop NaN and values at or below -1000 and clamp to ±20 degrees.
 * RightHandDrive only mirrors the axel image and does not change which wheel each method turns.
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
    /// Interaction logic for SteeringDrivenRight.xaml
    /// </summary>
    public partial class SteeringDrivenRight : UserControl
    {
        #region Private Fields

        private readonly DoubleAnimation _da;

        #endregion

        public SteeringDrivenRight()
        {
            this.InitializeComponent();

            // Pulses overlay opacity from 1 to 0 over 4 s and back, forever, for an 8 s cycle.
            this._da = new DoubleAnimation
            {
                From = 1.0,
                To = 0.0,
                Duration = new Duration(TimeSpan.FromSeconds(4.0)),
                AutoReverse = true,
                RepeatBehavior = RepeatBehavior.Forever
            };
        }

        #region Public Methods

        public void ShowSteeringHolder(bool show)
        {
            if (show)
            {
                this.SteeringholderImage.Visibility = Visibility.Visible;
                this.SteeringholderImage.BeginAnimation(OpacityProperty, this._da);
            }
            else
                this.SteeringholderImage.Visibility = Visibility.Hidden;

            // The source is set on every call, whether the image is being shown or hidden.
            this.SteeringholderImage.Source = ResourceHelper.LoadBitmapFromResource("Images/Steeringholder.png");
        }

        public void SetLeftToe(double value)
        {
            if (!((value > -1000.0) && !double.IsNaN(value)))
                return;

            // Clamps, e.g. 25 becomes 20 and -40 becomes -20; positive infinity also passes the
            // guard and becomes 20.
            if (Math.Abs(value) > 20)
            {
                if (value > 0.0)
                    value = 20;
                else
                    value = -20;
            }

            this.wheel_L.RenderTransformOrigin = new Point(0.5, 0.5);
            var rt = new RotateTransform(1.0 * value);
            this.wheel_L.RenderTransform = rt;
        }

        public void SetRightToe(double value)
        {
            if (!((value > -1000.0) && !double.IsNaN(value)))
                return;

            if (Math.Abs(value) > 20)
            {
                if (value > 0.0)
                    value = 20;
                else
                    value = -20;
            }
            
            this.wheel_R.RenderTransformOrigin = new Point(0.5, 0.5);
            var rt = new RotateTransform(-1.0 * value);
            this.wheel_R.RenderTransform = rt;
        }

        /// <summary>
        /// Mirrors horizontally about the centre; calling it again applies the same transform.
        /// </summary>
        public void RightHandDrive()
        {
            var st = new ScaleTransform(-1.0, 1.0);
            this.axel.RenderTransformOrigin = new Point(0.5, 0.5);
            this.axel.RenderTransform = st;
        }

        #endregion
    }
}
