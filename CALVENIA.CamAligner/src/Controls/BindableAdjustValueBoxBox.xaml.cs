/*
 * Displays one angular reading as a labelled scale with a sliding arrow and a coloured value
 * label. Bound values arrive through four dependency properties whose callbacks write the named
 * labels and the range and limit fields. A ValueDegrees change calls SetValue, which writes the
 * label and moves the arrow, and then UpdateColor. SetRange and SetLimit do not repaint the
 * current value, so they must run before values arrive for the arrow and colour to use the new
 * bounds. Init seeds a 20° range and a 5° limit so the control works before any binding fires.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CALVENIA.WPFUtilities;

namespace CALVENIA.CamAligner.Controls
{
    /// <summary>
    /// Interaction logic for BindableAdjustValueBoxBox.xaml
    /// </summary>
    public partial class BindableAdjustValueBoxBox
    {
        public static readonly DependencyProperty RangeProperty = DependencyProperty.Register
        (
            "Range", typeof(double), typeof(BindableAdjustValueBoxBox),
            new PropertyMetadata(new PropertyChangedCallback(RangeChanged))
        );
        
        public static readonly DependencyProperty LimitProperty = DependencyProperty.Register
        (
            "Limit", typeof(double), typeof(BindableAdjustValueBoxBox),
            new PropertyMetadata(new PropertyChangedCallback(LimitChanged))
        );

        public static readonly DependencyProperty BoxNameProperty = DependencyProperty.Register
        (
            "BoxName", typeof(string), typeof(BindableAdjustValueBoxBox),
            new PropertyMetadata(new PropertyChangedCallback(NameChanged))
        );

        public static readonly DependencyProperty ValueDependencyProperty = DependencyProperty.Register
        (
            "ValueDegrees", typeof(double), typeof(BindableAdjustValueBoxBox),
            new PropertyMetadata(new PropertyChangedCallback(ValueChanged))
        );

        /// <summary>
        /// Colours chosen by UpdateColor for the value label: black within the limit, red outside
        /// it or when the value is NaN.
        /// </summary>
        private Brush _validValueBrush = new SolidColorBrush(Colors.Black);
        private Brush _invalidValueBrush = new SolidColorBrush(Colors.Red);

        /// <summary>
        /// _range is the full span of the scale; SetRange derives the symmetric bounds _rangeMin
        /// and _rangeMax from half of it.
        /// </summary>
        private double _range;
        private double _limit;

        private double _rangeMin;
        private double _rangeMax;

        /// <summary>
        /// Left at its default of 0, so the scale and the arrow mapping are centred on zero.
        /// </summary>
        private double _center;

        public BindableAdjustValueBoxBox()
        {
            InitializeComponent();

            Init();

            // Starts with an empty label and places the arrow for value 0, using whatever canvas
            // size is available at this point.
            SetValue("", 0);
        }

        private static void RangeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is BindableAdjustValueBoxBox c)
            {
                if (e.NewValue is double value)
                {
                    c.SetRange(value);
                }
            }
        }

        public double Range
        {
            get { return (double)GetValue(RangeProperty); }
            set { SetValue(RangeProperty, value); }
        }

        public void SetRange(double range)
        {
            _range = range;

            // Range is a full width, so it is halved: a range of 20 gives labels "10°" and "-10°"
            // and bounds -10 to +10. The "0.#" format drops a trailing zero, unlike the "10.0°"
            // text written by Init.
            var v = range / 2;
            rangeRight.Content = string.Format("{0:0.#}°", v);
            rangeLeft.Content = string.Format("-{0:0.#}°", v);

            _rangeMin = -v;
            _rangeMax = +v;
        }

        private static void LimitChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is BindableAdjustValueBoxBox c)
            {
                if (e.NewValue is double value)
                {
                    c.SetLimit(value);
                }
            }
        }

        public double Limit
        {
            get { return (double)GetValue(LimitProperty); }
            set { SetValue(LimitProperty, value); }
        }

        public void SetLimit(double limit)
        {
            _limit = limit;

            limitRight.Content = string.Format("{0:0.#}°", limit);
            limitLeft.Content = string.Format("-{0:0.#}°", limit);
            limitCenter.Content = string.Format("0.0°");
        }

        public void UpdateColor()
        {
            // The gradient positions are fixed fractions of the bar width, so the red and green
            // bands do not follow _limit or _range; only the label colour uses _limit.
            var posLimit = 0.3;
            var negLimit = 0.7;

            var linearBrush = new LinearGradientBrush(new GradientStopCollection
            {
                new GradientStop(Colors.Red, 0.0),
                new GradientStop(Colors.Red, posLimit),
                new GradientStop(Colors.Green, posLimit + 0.0001),
                new GradientStop(Colors.Green, negLimit - 0.0001),
                new GradientStop(Colors.Red, negLimit),
                new GradientStop(Colors.Red, 1.0)
            });

            // A value equal to the limit counts as invalid: with a limit of 5, both 5 and -5 turn
            // the label red.
            var isValid = !double.IsNaN(ValueDegrees) && System.Math.Abs(ValueDegrees) < _limit;

            valueLabel.Foreground = isValid
                                        ? _validValueBrush
                                        : _invalidValueBrush;

            colorBar.Fill = linearBrush;
        }

        private static void NameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is BindableAdjustValueBoxBox c)
            {
                if (e.NewValue is string value)
                {
                    c.nameLabel.Content = value;
                }
            }
        }

        public string BoxName
        {
            get { return (string)GetValue(BoxNameProperty); }
            set { SetValue(BoxNameProperty, value); }
        }

        public double ValueDegrees
        {
            get { return (double)GetValue(ValueDependencyProperty); }
            set { SetValue(ValueDependencyProperty, value); }
        }

        private static void ValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is BindableAdjustValueBoxBox c)
            {
                if (e.NewValue is double valNew)
                {
                    if (e.OldValue is double valOld)
                    {
                        // Changes of 0.001 or less are ignored, and any change to or from NaN also
                        // fails this comparison, so the label and arrow keep their previous state.
                        if (System.Math.Abs(valNew - valOld) > 0.001)
                        {
                            // Only the text is rounded: 2.36 shows "2.4°", and "#0.#" shows 0.02
                            // as "0°", while the arrow is positioned from the unrounded valNew.
                            var val = System.Math.Round(valNew, 1, System.MidpointRounding.AwayFromZero);
                            c.SetValue(string.Format("{0:#0.#}°", val), valNew);

                            c.UpdateColor();
                        }
                    }
                }
            }
        }

        private void Init()
        {
            // Plain pale fill until the first UpdateColor replaces it with the red and green
            // gradient.
            colorBar.Fill = new SolidColorBrush(Color.FromRgb(255, 251, 178));

            // These defaults mirror SetRange(20) and SetLimit(5), but the Range and Limit
            // properties themselves are not set, so their callbacks have not run.
            _range = 20;
            _limit = 5;

            limitRight.Content = "5.0°";
            limitLeft.Content = "-5.0°";
            limitCenter.Content = "0.0°";

            rangeRight.Content = "10.0°";
            rangeLeft.Content = "-10.0°";

            _rangeMin = -10;
            _rangeMax = +10;
        }

        /// <summary>
        /// Overload taking preformatted text plus the raw number; each part runs through
        /// Dispatcher.Invoke, so a caller on another thread blocks until the UI thread has applied
        /// it.
        /// </summary>
        public void SetValue(string valueStr, double value)
        {
            valueLabel.Dispatcher.Invoke(() =>
            {
                // Reset to black on every call; UpdateColor, when it runs afterwards, sets the
                // final colour.
                valueLabel.Foreground = Brushes.Black;

                // Values below -1000 or NaN clear the label text, but the arrow block below still
                // runs.
                if (value < -1000.0 || double.IsNaN(value))
                {
                    valueLabel.Content = "";
                    return;
                }

                valueLabel.Content = valueStr;
            });

            Arrow.Dispatcher.Invoke(() =>
            {
                // A range of zero, a negative range or NaN would give an infinite or undefined
                // slope, so the arrow is left untouched.
                if (!(_range > 0))
                {
                    return;
                }
                
                // A fresh arrow image, square and sized to the canvas height, is created on each
                // call and replaces whatever the canvas held.
                var image = new Image
                {
                    Source = ResourceHelper.LoadBitmapFromResource("Resources/arrow.png"),
                    Height = canvas.ActualHeight,
                    Width = canvas.ActualHeight
                };
                
                Arrow.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                canvas.Children.Clear();
                
                canvas.Children.Add(image);
                Canvas.SetTop(image, 0);

                var arrowW = image.Width / 2;
                // Pixels per degree on each side of the centre: with a 200 px canvas and a range
                // of 20, both slopes are 100 / 10 = 10.
                var slopePos = (canvas.ActualWidth / 2) / System.Math.Abs(_rangeMax - _center);
                var slopeNeg = (canvas.ActualWidth / 2) / System.Math.Abs(_rangeMin - _center);

                double x;
                if (value > _center)
                {
                    // Right of centre, value 5 gives 100 + 5 × 10 = 150; subtracting half the
                    // arrow width (10 for a 20 px tall canvas) puts the image's left edge at 140,
                    // so its middle sits on the value.
                    x = (canvas.ActualWidth / 2) + (value - _center) * slopePos;
                    
                    x -= arrowW;
                }
                else
                {
                    x = (canvas.ActualWidth / 2) - (_center - value) * slopeNeg;

                    x -= arrowW;
                }

                // Keeps the image from starting past the right edge of the canvas.
                if (x > canvas.ActualWidth)
                {
                    x = canvas.ActualWidth - image.Width;
                }

                // Values outside the scale pin the arrow to the nearest end: 15 with a ±10 range
                // lands at the canvas width minus the image width.
                if (value < _rangeMin)
                    x = 0;
                else if (value > _rangeMax)
                    x = canvas.ActualWidth - image.Width;

                Canvas.SetLeft(image, x);
            });
        }
    }
}
