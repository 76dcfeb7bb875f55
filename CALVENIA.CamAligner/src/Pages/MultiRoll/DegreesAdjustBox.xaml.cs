/*
 * Shows a signed angle as rounded text in one of three colours, and animates two rotations.
 * Setting RollVehicleNumber runs the static change callback. The callback formats and colours the
 * text, shows or hides the sign elements and sets the wheel's opacity. It then animates the wheel
 * image to the raw value and passes that value to RotateNeedleIndicator for the arc needle. Each
 * rotation animates only when that element's RenderTransform is already a RotateTransform.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace CALVENIA.CamAligner.Pages.MultiRoll
{
    using Math = System.Math;

    /// <summary>
    /// Interaction logic for DegreesAdjustBox.xaml
    /// </summary>
    public partial class DegreesAdjustBox : UserControl
    {
        /// <summary>
        /// With NaN as the default, the callback does not run until a number is assigned; a NaN
        /// assigned after that fails every band test and is shown in red.
        /// </summary>
        public static readonly DependencyProperty RollVehicleNumberProperty =
            DependencyProperty.Register(nameof(RollVehicleNumber), typeof(double), typeof(DegreesAdjustBox), new PropertyMetadata(double.NaN, RollVehicleNumberChanged));

        public DegreesAdjustBox()
        {
            InitializeComponent();
        }

        public double RollVehicleNumber
        {
            get => (double)GetValue(RollVehicleNumberProperty);
            set => SetValue(RollVehicleNumberProperty, value);
        }

        private static void RollVehicleNumberChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            if (d is DegreesAdjustBox control && e.NewValue is double newVal)
            {
                // A plus sign appears only when the rounded value is above zero; Math.Round rounds
                // halves to even, so 2.5 shows "+2°", 0.4 shows "0°" and -3.2 shows "-3°".
                string newValueOutput = (Math.Round(newVal) > 0 ? "+" : string.Empty) + Math.Round((double)newVal, 0).ToString() + "°";
                control.degreesText.Text = newValueOutput;

                // The bands test the unrounded value: strictly between -5 and 5 is green with the
                // sign shown and the wheel faded, -21 to 20 inclusive is yellow, and anything else
                // is red; 4.7 reads "+5°" yet stays green.
                if (newVal > -5 && newVal < 5)
                {
                    control.degreesText.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Green);
                    control.Sign.Visibility = System.Windows.Visibility.Visible;
                    control.SignOutline.Visibility = System.Windows.Visibility.Visible;
                    control.wheelImage.Opacity = 0.3;
                }
                else if (newVal >= -21 && newVal <= 20)
                {
                    control.degreesText.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Yellow);
                    control.Sign.Visibility = System.Windows.Visibility.Collapsed;
                    control.SignOutline.Visibility = System.Windows.Visibility.Collapsed;
                    control.wheelImage.Opacity = 1;

                }
                else
                {
                    control.degreesText.Foreground = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Red);
                    control.Sign.Visibility = System.Windows.Visibility.Collapsed;
                    control.SignOutline.Visibility = System.Windows.Visibility.Collapsed;
                    control.wheelImage.Opacity = 1;
                }

                var newValue = newVal;

                // Update the rotation angle for the WheelImage
                if (control.wheelImage.RenderTransform is System.Windows.Media.RotateTransform rotateTransform)
                {
                    // Reading Angle gives the current animated value, so a new value moves the
                    // wheel on from wherever a running animation has reached.
                    var oldAngle = rotateTransform.Angle;
                    var doubleAnimation = new DoubleAnimation
                    {
                        From = oldAngle,
                        To = newValue,
                        Duration = TimeSpan.FromMilliseconds(300),
                    };

                    rotateTransform.BeginAnimation(System.Windows.Media.RotateTransform.AngleProperty, doubleAnimation);
                }

                // Update the needle manually because the rotation logic is different
                RotateNeedleIndicator(control, newVal);
            }
        }

        /// <summary>
        /// Only the magnitude counts: the value is clamped to ±180, scaled to 0..1 and mapped onto
        /// -175..-3 degrees, so 0 gives -175, both 90 and -90 give -89, and 180 gives -3; with no
        /// From, the animation continues from the needle's present angle.
        /// </summary>
        private static void RotateNeedleIndicator(DegreesAdjustBox control, double number)
        {
            // Make sure we rotate within -180 and 180
            number = Math.Max(-180, Math.Min(180, number));

            // Map starts at the top middle point
            double normalizedTarget = Math.Abs(number) / 180;

            // Convert to a valid angle and change direction
            // Numbers are empirically determined
            double mappedAngle = -175 + 172 * normalizedTarget;

            // Update the rotation angle for the arcNeedle
            if (control.arcNeedle.RenderTransform is System.Windows.Media.RotateTransform rotateTransform)
            {
                var doubleAnimation = new DoubleAnimation
                {
                    To = mappedAngle,
                    Duration = TimeSpan.FromMilliseconds(300),
                    EasingFunction = new SineEase { EasingMode = EasingMode.EaseOut },
                };

                rotateTransform.BeginAnimation(System.Windows.Media.RotateTransform.AngleProperty, doubleAnimation);
            }
        }
    }
}
