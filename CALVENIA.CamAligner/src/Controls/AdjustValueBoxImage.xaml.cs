/*
 * Shows one value in a WPF control against fixed steering-wheel limits read from
 * Global.HomeBaseConfiguration. The display has a rotating wheel image, an OK sign, a coloured
 * value label and an arrow on a coloured scale. Every property setter calls SetLimits, which
 * rereads the configured upper and lower limits instead of taking them from the caller. SetValue
 * runs on the UI thread and fills the label, then rotates the wheel through SetAngle and sets the
 * OK state through ShowOk. It then repositions the arrow using the range fields that SetLimits
 * computed. A converter alongside scales a double by 0.75.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using CALVENIA.Math;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Controls
{
    /// <summary>
    /// Interaction logic for AdjustValueBoxImage.xaml
    /// </summary>
    public partial class AdjustValueBoxImage : System.Windows.Controls.UserControl
    {
        Brush _lightGreenBrush = new SolidColorBrush(Color.FromRgb(0, 170, 0));
        Brush _defaultLimitColor = new SolidColorBrush(Color.FromRgb(255, 251, 178));
        private AngleUnit _unit;
        public AngleUnit Unit
        {
            get { return _unit; }
            set { _unit = value; UpdateLimits(); }
        }
        private bool _useAbsoluteValues;
        public bool UseAbsoluteValues
        {
            get { return _useAbsoluteValues; }
            set { _useAbsoluteValues = value; UpdateLimits(); }
        }

        private bool _highValueToLeft = true;
        public bool HighValueToLeft
        {
            get { return _highValueToLeft; }
            set { _highValueToLeft = value; UpdateLimits(); }
        }

        private double _range;
        private double _rangeMin;
        private double _rangeMax;
        private double _center;

        /// <summary>
        /// Starts true, so SetValue always takes the coloured branch. _limit is not assigned in
        /// this file.
        /// </summary>
        private bool _useLimit = true;
        private (double center, double limit) _limit;

        public AdjustValueBoxImage()
        {
            InitializeComponent();
            // Resets the wheel rotation and draws the scale from configuration before any value
            // arrives.
            SetAngle(0);
            SetLimits();
        }
        private void UpdateLimits()
        {
                // Ignores which property changed and always rebuilds from configuration.
                SetLimits();
        }
        public string BoxName { get { return nameLabel.Content.ToString(); } set { nameLabel.Content = value; } }
        private void SetLimits()
        {
            rangeLeftColor.Background = Brushes.Red;
            limitLeftColor.Background = Brushes.Green;
            limitCenterColor.Background = _lightGreenBrush;
            limitRightColor.Background = Brushes.Green;
            rangeRightColor.Background = Brushes.Red;
                // Worked example: an upper limit of 10 and a lower of -10 give a middle of 0 and a
                // span of 20. That makes _rangeMax 16.667, _rangeMin -16.667 and _range 33.33.
                double limitLeftV = Global.HomeBaseConfiguration.SteeringWheelUpperLimit;
                double limitRightV = Global.HomeBaseConfiguration.SteeringWheelLowerLimit;
                double limitCenterV = (limitRightV + limitLeftV) / 2;
                _rangeMax = limitLeftV + (limitLeftV - limitRightV) / 3;
                _rangeMin = limitRightV - (limitLeftV - limitRightV) / 3;
                _range = System.Math.Abs(_rangeMax - _rangeMin);
                // The left label shows the lower limit and the right label the upper one. Format
                // is called with false here, unlike AdjustValueBox.
                limitLeft.Content = CALVENIA.Math.Angle.Format(limitRightV, Unit, false);
                limitRight.Content = CALVENIA.Math.Angle.Format(limitLeftV, Unit, false);
                limitCenter.Content = CALVENIA.Math.Angle.Format(limitCenterV, Unit, false);
        }
        public void SetAngle(double value)
        {
            // Rotates only when the wheel's RenderTransform is a RotateTransform; otherwise the
            // call does nothing.
            if (wheelImage.RenderTransform  as RotateTransform is RotateTransform rt)
            {
                rt.Angle = value;
            }
        }
        public void ShowOk(double value)
        {
            double limitLeftV = Global.HomeBaseConfiguration.SteeringWheelUpperLimit;
            double limitRightV = Global.HomeBaseConfiguration.SteeringWheelLowerLimit;
            // Strict bounds, so a value exactly on a configured limit counts as not OK and turns
            // red.
            if (value > limitRightV && value < limitLeftV)
            {
                OkSign.Visibility = Visibility.Visible;
                wheelImage.Opacity = 0.2;
                valueLabel.Foreground = System.Windows.Media.Brushes.Green;
            }
            else
            {
                OkSign.Visibility = Visibility.Hidden;
                wheelImage.Opacity = 1;
                valueLabel.Foreground = System.Windows.Media.Brushes.Red;
            }
        }
        public void SetValue(string valueStr, double value)
        {
            valueLabel.Dispatcher.Invoke(new Action(() =>
            {
                if (_useLimit)
                {
                    // ShowOk runs later in this same callback and sets the foreground again. The
                    // colour that shows therefore comes from the configured wheel limits.
                    if ((value > _limit.Item1 && value < _limit.Item2) ||
                                ((UseAbsoluteValues) && value < _limit.Item2))
                    { valueLabel.Foreground = System.Windows.Media.Brushes.LimeGreen; }
                    else { valueLabel.Foreground = System.Windows.Media.Brushes.Red; }
                }
                else { valueLabel.Foreground = System.Windows.Media.Brushes.Black; }
                // Only NaN blanks the label; there is no -1000 cutoff as in AdjustValueBox.
                if (Double.IsNaN(value)) { valueLabel.Content = ""; }
                else { valueLabel.Content = valueStr; }
                //Show angle on the middle of the wheel
                var ang = System.Math.Round(value.ToDegreesFromMmm(), 2);
                SetAngle(ang);
                //show Ok on the middle of the wheel
                ShowOk(System.Math.Round(value, 2));

            }));
            Arrow.Dispatcher.Invoke(new Action(() =>
            {
                if (_range > 0)
                {
                    var arrowImage = new Image()
                    {
                        Source = CALVENIA.WPFUtilities.ResourceHelper.LoadBitmapFromResource("Resources/arrow.png"),
                        Height = canvas.ActualHeight,
                        Width = canvas.ActualHeight,
                    };
                    Arrow.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                    canvas.Children.Clear();
                    canvas.Children.Add(arrowImage);
                    Canvas.SetTop(arrowImage, 0);
                    double percent;
                    var width = arrowImage.Width / 2;
                    value = System.Math.Round(value, 2);
                    if (UseAbsoluteValues == true)
                    {
                        percent = (HighValueToLeft ? 1 - System.Math.Abs(value) / _range : System.Math.Abs(value) / _range).Clamp(0.0, 1.0);
                    }
                    else
                    {
                        // Example with limits ±10: a value of 5 gives (5 + 16.667) / 33.33 = 0.65
                        // when HighValueToLeft is true.
                        percent = (HighValueToLeft ? (value - _rangeMin) / (_rangeMax - _rangeMin) : 1 - (value - _rangeMin) / (_rangeMax - _rangeMin)).Clamp(0.0, 1.0);
                    }
                    double left = canvas.ActualWidth * percent - width;
                    Canvas.SetLeft(arrowImage, left.Clamp(0.0, canvas.ActualWidth - arrowImage.Width));
                }
            }));
        }
    }
    [ValueConversion(typeof(double), typeof(double))]
    class AdjustValueBoxFontSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Unboxing throws if the value is not a boxed double. Zero returns Binding.DoNothing,
            // which leaves the target unchanged; for example, 20 becomes 15.
            if ((double)value != 0)
            {
                double d = (double)value; return .75 * d;
            }
            return Binding.DoNothing;
        }
        /// <summary>
        /// Only one-way bindings are supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) { throw new NotImplementedException(); }
    }
}
