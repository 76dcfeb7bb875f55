/*
 * Draws an axle whose two wheel images turn by toe angles, plus an optional pulsing overlay image.
 * Each Set method drops invalid input, clamps to ±20 degrees and rotates a wheel image about its
 * centre. RightSteer mirrors the axle and swaps which wheel image each side's angle drives, so set
 * it before sending angles.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using CALVENIA.WPFUtilities;

namespace VectorAxle
{
    public partial class SteeringDriven : UserControl
    {
        #region Private Fields

        private readonly DoubleAnimation _da;
        /// <summary>
        /// Backs RightSteer; both Set methods read it to pick the wheel image and the sign of the
        /// rotation.
        /// </summary>
        private bool _rightSteer;

        #endregion

        public SteeringDriven()
        {
            this.InitializeComponent();

            // Overlay opacity pulse: it fades from 1 to 0 over 4 s and back again, so one cycle
            // takes 8 s, and it repeats until replaced.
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

            // The image source is assigned on every call, whether the image is being shown or
            // hidden.
            this.SteeringholderImage.Source = ResourceHelper.LoadBitmapFromResource("Images/Steeringholder.png");
        }

        public void SetLeftToeRotation(double value)
        {
            // Drops NaN and anything at or below -1000; positive infinity passes here and is
            // clamped to 20 below.
            if (!((value > -1000.0) && !double.IsNaN(value)))
                return;

            // Clamps to ±20 degrees, e.g. 35 becomes 20 and -27.5 becomes -20.
            if (Math.Abs(value) > 20)
            {
                if (value > 0.0)
                    value = 20;
                else
                    value = -20;
            }

            // With RightSteer on, the left value turns wheel_R1 by the negated angle; otherwise it
            // turns wheel_L1 by the value as given.
            if (this._rightSteer)
            {
                this.wheel_R1.RenderTransformOrigin = new Point(0.5, 0.5);
                var rt = new RotateTransform(-1.0 * value);
                this.wheel_R1.RenderTransform = rt;
            }
            else
            {
                this.wheel_L1.RenderTransformOrigin = new Point(0.5, 0.5);

                var rt = new RotateTransform(1.0 * value);
                this.wheel_L1.RenderTransform = rt;
            }
        }

        public void SetRightToeRotation(double value)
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

            // Mirror of the left case: with RightSteer on, the value turns wheel_L1 unnegated,
            // otherwise wheel_R1 negated, so equal left and right values turn the two images in
            // opposite directions.
            if (this._rightSteer)
            {
                this.wheel_L1.RenderTransformOrigin = new Point(0.5, 0.5);
                var rt = new RotateTransform(1.0 * value);
                this.wheel_L1.RenderTransform = rt;
            }
            else
            {
                this.wheel_R1.RenderTransformOrigin = new Point(0.5, 0.5);
                var rt = new RotateTransform(-1.0 * value);
                this.wheel_R1.RenderTransform = rt;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// True mirrors the axel element horizontally about its centre and false restores normal
        /// scale; rotations already applied stay until the next Set call uses the new mapping.
        /// </summary>
        public bool RightSteer
        {
            get => this._rightSteer;
            set
            {
                if (value)
                {
                    var st = new ScaleTransform(-1.0, 1.0);
                    this.axel.RenderTransformOrigin = new Point(0.5, 0.5);
                    this.axel.RenderTransform = st;
                }
                else
                {
                    var st = new ScaleTransform(1.0, 1.0);
                    this.axel.RenderTransformOrigin = new Point(0.5, 0.5);
                    this.axel.RenderTransform = st;
                }

                this._rightSteer = value;
            }
        }

        #endregion
    }
}
