/*
 * A WPF user control that draws a steering axle: it shows or hides a steering holder image with an
 * endlessly pulsing opacity, rotates the left and right wheels by clamped toe angles, and can
 * mirror the axle horizontally. One animation, built in the constructor, is reused every time the
 * holder is shown.
 */
using System;
using System.Windows.Controls;
using CALVENIA.WPFUtilities;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace VectorAxle
{
    /// <summary>
    /// Interaction logic for SteeringRight.xaml
    /// </summary>
    public partial class SteeringRight : UserControl
    {
        private readonly DoubleAnimation _da;

        public SteeringRight()
        {
            InitializeComponent();

            // Fades from opaque to transparent over 4 seconds and back, repeating forever.
            this._da = new DoubleAnimation(1.0, 0.0, TimeSpan.FromSeconds(4))
            {
                AutoReverse = true,
                RepeatBehavior = RepeatBehavior.Forever
            };

        }

        public void ShowSteeringHolder(bool show)
        {
            if(show)
            {
                // Show
                this.SteeringholderImage.Visibility = System.Windows.Visibility.Visible;
                this.SteeringholderImage.BeginAnimation(Viewport3D.OpacityProperty, this._da);
            }
            else
            {
                // Hide
                this.SteeringholderImage.Visibility = System.Windows.Visibility.Hidden;
            }

            // The image source is reloaded on every call, whether showing or hiding.
            this.SteeringholderImage.Source = ResourceHelper.LoadBitmapFromResource("Images/Steeringholder.png");
        }

        /// <summary>
        /// Values at or below -1000, or NaN, leave the wheel's current rotation unchanged. Other
        /// values are clamped to ±20 degrees, so 35 becomes 20 and -25 becomes -20.
        /// </summary>
        public void SetLeftToe(double value)
        {
            // If value not set or bad value, just ignore
            if(value<=-1000 || Double.IsNaN(value))
                return;

            //Check bounds
            if(Math.Abs(value)>20)
            {
                if(value > 0)
                    value = 20;
                else
                    value = -20;
            }

            this.wheel_L.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            RotateTransform rotation = new RotateTransform(1 * value);
            this.wheel_L.RenderTransform = rotation;
        }

        public void SetRightToe(double value)
        {
            // If value not set or bad value, just ignore
            if (value <= -1000 || Double.IsNaN(value))
                return;

            //Check bounds
            if (Math.Abs(value) > 20)
            {
                if (value > 0)
                    value = 20;
                else
                    value = -20;
            }

            this.wheel_R.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            // Negated so that the same toe value turns the right wheel the opposite screen
            // direction from the left wheel. For example, 5 rotates it by -5 degrees.
            RotateTransform rotation = new RotateTransform(-1 * value);
            this.wheel_R.RenderTransform = rotation;
        }

        public void RightHandDrive()
        {
            // Flips the axle horizontally about its centre, and nothing here undoes the flip.
            ScaleTransform rotation = new ScaleTransform(-1,1);
            this.axel.RenderTransformOrigin = new System.Windows.Point(0.5, 0.5);
            this.axel.RenderTransform = rotation;
        }
    }
}
