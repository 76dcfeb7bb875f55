/*
 * Draws a horizontal gauge for one adjustment reading. A limit setter colours the five scale
 * bands, writes the scale labels and stores the span the scale covers. SetValue then colours the
 * value text and moves an arrow image along the canvas in proportion to where the value falls in
 * that span. SetLimits builds a scale around a min–max window and SetAbsoluteLimits builds one
 * that starts at zero on one side; whichever ran last decides how SetValue maps a value. Until
 * either runs, _range is zero and SetValue draws no arrow.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using CALVENIA.Communication.BluetoothCommunication;
using CALVENIA.Math;
using CALVENIA.itrack2.Persistance;
using CALVENIA.WPFUtilities;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// Interaction logic for AdjustBox.xaml
    /// </summary>
    public partial class AdjustBox : UserControl
    {
        public string BoxName
        {
            // Reads back through ToString, so this throws if the label content is null.
            get { return nameLabel.Content.ToString(); }
            set { nameLabel.Content = value; }
        }

        private Brush _lightGreenBrush = new SolidColorBrush(Color.FromRgb(0, 170, 0));
        private Brush _defaultLimitColor = new SolidColorBrush(Color.FromRgb(255, 251, 178));

        /// <summary>
        /// Scale state written by the two limit setters and read by SetValue; _rangeMin and
        /// _rangeMax are only set and used in the min–max mode.
        /// </summary>
        private double _range = 0;
        private double _rangeMin = 0;
        private double _rangeMax = 0;
        private bool _useLimit = false;
        private double _center = 0;
        private bool _highValueToLeft = true;
        /// <summary>
        /// Window that decides whether SetValue paints the value text green or red.
        /// </summary>
        private AdjustMenu.Limit _limit = new AdjustMenu.Limit();
        private bool _useAbsoluteValues = false;

        public AdjustBox()
        {
            InitializeComponent();
            // Both zero labels start hidden; only SetAbsoluteLimits makes one of them visible, on
            // the side given by highValueToLeft.
            rangeRight.Visibility = Visibility.Hidden;
            rangeLeft.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Reset/Clear all child elements
        /// </summary>
        public void Reset()
        {
            valueLabel.Content = "";
            canvas.Children.Clear();
        }

        /// <summary>
        /// Set the limits get from the Database
        /// </summary>
        /// <param name="min">Minimum for a measurement</param>
        /// <param name="max">Maximum for a measurement</param>
        /// <param name="unit">The unit of the given values min and max</param>
        public void SetLimits(double min, double max, AngleUnit unit, bool highValueToLeft = true)
        {
            _highValueToLeft = highValueToLeft;
            // Only min is tested for DbHandler.NoValue. In that case the bands get the neutral
            // yellow brush, the value text stays black, and a -5..5 window is used only to lay out
            // the scale.
            if(min == DbHandler.NoValue)
            {
                rangeLeftColor.Background = _defaultLimitColor;
                limitLeftColor.Background = _defaultLimitColor;
                limitCenterColor.Background = _defaultLimitColor;
                limitRightColor.Background = _defaultLimitColor;
                rangeRightColor.Background = _defaultLimitColor;

                min = -5;
                max = 5;
                _useLimit = false;
            }
            else
            {
                rangeLeftColor.Background = System.Windows.Media.Brushes.Red;
                limitLeftColor.Background = System.Windows.Media.Brushes.Green;
                limitCenterColor.Background = _lightGreenBrush;
                limitRightColor.Background = System.Windows.Media.Brushes.Green;
                rangeRightColor.Background = System.Windows.Media.Brushes.Red;

                _useLimit = true;
            }

            // Midpoint of the window, e.g. min -1 and max 2 give 0.5.
            _center = max - ((max - min) / 2);
            limitCenter.Content = Angle.Format(_center, unit);

            // With the flag true the min label goes on the left, and SetValue also moves rising
            // values to the right.
            if (_highValueToLeft)
            {
                limitLeft.Content = Angle.Format(min, unit);
                limitRight.Content = Angle.Format(max, unit);
            }
            else
            {
                limitRight.Content = Angle.Format(min, unit);
                limitLeft.Content = Angle.Format(max, unit);
            }
            
            // The scale extends a third of the window past each limit: min -1, max 2 gives a span
            // of 3, so the scale runs from -2 to 3 and _range is 5.
            _rangeMax = max + (max - min) / 3;
            _rangeMin = min - (max - min) / 3;
            _range = System.Math.Abs(_rangeMax - _rangeMin);

            _limit.Min = min;
            _limit.Max = max;
            _useAbsoluteValues = false;
        }

        public void SetAbsoluteLimits(double max, AngleUnit unit, bool highValueToLeft = true)
        {
            double maxTemp = max;

            _highValueToLeft = highValueToLeft;
            // Without a stored maximum the scale is laid out as if the maximum were 7.5, while
            // _limit.Max becomes 5.
            if (max == DbHandler.NoValue)
            {
                rangeLeftColor.Background = _defaultLimitColor;
                limitLeftColor.Background = _defaultLimitColor;
                limitCenterColor.Background = _defaultLimitColor;
                limitRightColor.Background = _defaultLimitColor;
                rangeRightColor.Background = _defaultLimitColor;

                max = 5;
                maxTemp = 7.5;
                _useLimit = false;
            }
            else
            {
                limitLeftColor.Background = System.Windows.Media.Brushes.Green;
                limitCenterColor.Background = System.Windows.Media.Brushes.Green;
                limitRightColor.Background = System.Windows.Media.Brushes.Green;

                // The band beyond the maximum turns red and the band on the zero side turns light
                // green.
                if (_highValueToLeft)
                {
                    rangeLeftColor.Background = System.Windows.Media.Brushes.Red;
                    rangeRightColor.Background = _lightGreenBrush;
                }
                else
                {
                    rangeLeftColor.Background = _lightGreenBrush;
                    rangeRightColor.Background = System.Windows.Media.Brushes.Red;
                }

                _useLimit = true;
            }

            // Derived from maxTemp: with maxTemp 8 the centre label shows 5, the inner label shows
            // 2 and _range becomes 10. The outer label shows 8 and zero sits at the far edge.
            _center = (maxTemp / 8 * 5);
            double min = maxTemp / 4 * 1;
            limitCenter.Content = Angle.Format(_center, unit);

            if (_highValueToLeft)
            {
                rangeRight.Visibility = Visibility.Visible;
                rangeRight.Content    = Angle.Format(0, unit);
                limitLeft.Content     = Angle.Format(maxTemp, unit);
                limitRight.Content    = Angle.Format(min, unit);
            }
            else
            {
                rangeLeft.Visibility = Visibility.Visible;
                rangeLeft.Content    = Angle.Format(0, unit);
                limitRight.Content   = Angle.Format(maxTemp, unit);
                limitLeft.Content    = Angle.Format(min, unit);
            }

            _range = (maxTemp / 8 * 5) * 2;

            // SetValue compares the raw signed value, so a negative reading counts as outside the
            // limits even though the arrow uses its magnitude.
            _limit.Min = 0;
            _limit.Max = max;
            _useAbsoluteValues = true;
        }

        /// <summary>
        /// Sets the current value of the Adjustment
        /// </summary>
        /// <param name="valueStr">Value in a displayable string format</param>
        /// <param name="value">Raw value of the Adjustment</param>
        public void SetValue(string valueStr, double value)
        {
            // Dispatcher.Invoke runs the update synchronously on the UI thread, so SetValue can be
            // called from other threads.
            valueLabel.Dispatcher.Invoke(() =>
             {
                 if (_useLimit)
                 {
                     // The bounds are exclusive, so a value exactly equal to min or max is shown
                     // in red.
                     if (value > _limit.Min && value < _limit.Max)
                     {
                         valueLabel.Foreground = System.Windows.Media.Brushes.Green;
                     }
                     else
                     {
                         valueLabel.Foreground = System.Windows.Media.Brushes.Red;
                     }
                 }
                 else
                 {
                     valueLabel.Foreground = System.Windows.Media.Brushes.Black;
                 }

                 // Values below -1000 blank the text, but the colour is still applied.
                 valueLabel.Content = (value < -1000) ? "" : valueStr;
             });

            Arrow.Dispatcher.Invoke(() =>
            {
                // _range stays zero until a limit setter runs, and no arrow is drawn before that.
                if (_range > 0)
                {
                    // Load image source
                    Image arrow = new Image
                    {
                        Source = ResourceHelper.LoadBitmapFromResource("Images/arrow.png"),
                        Height = canvas.ActualHeight,
                        Width = canvas.ActualHeight,
                    };

                    Arrow.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

                    // A new square image, sized to the canvas height, is built on each call, and
                    // clearing the canvas first leaves only one arrow.
                    canvas.Children.Clear();
                    canvas.Children.Add(arrow);

                    Canvas.SetTop(arrow, 0);

                    double percentage;
                    double midPointArrow = arrow.Width / 2;
                    // The value is rounded to two decimals before mapping, so the arrow follows
                    // the same precision at each call.
                    value = System.Math.Round(value, 2);

                    if (_useAbsoluteValues)
                    {
                        // Absolute mode uses the magnitude. With _range 10 and the flag true, a
                        // value of 5 gives 0.5 (the centre), 0 gives 1 (the right edge), and -5
                        // lands at the same point as 5.
                        percentage = (_highValueToLeft) ? 1 - System.Math.Abs(value) / _range : System.Math.Abs(value) / _range;
                    }
                    else
                    {
                        // Min–max mode maps the scale linearly. With the scale -2..3, a value of
                        // 0.5 gives (0.5+2)/5 = 0.5, and the flag false mirrors the result.
                        percentage = (_highValueToLeft) ? (value - _rangeMin) / (_rangeMax - _rangeMin) : 1 - (value - _rangeMin) / (_rangeMax - _rangeMin);
                    }
                    
                    percentage = percentage.Clamp(0, 1);

                    // Subtracting half the arrow width centres the arrow on the point. For
                    // example, a canvas 200 wide, 0.5 and an arrow 40 wide give 80, and the clamp
                    // keeps the whole image inside the canvas.
                    var offset = canvas.ActualWidth * percentage - midPointArrow;
                    Canvas.SetLeft(arrow, offset.Clamp(0, canvas.ActualWidth - arrow.Width));
                }
            });
        }
    }

    [ValueConversion(typeof(double), typeof(double))]
    internal class AdjustBoxFontSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Returns three quarters of the bound width, e.g. 40 gives 30. A width of zero returns
            // Binding.DoNothing, which leaves the font size unchanged.
            double mainElementWidth = (double)value;
            if (mainElementWidth !=0)
            {
                return (.75 * mainElementWidth);
            }
            else
            {
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotSupportedException();
        }
    }
}
