/*
 * Shows one measured value in a WPF control, both as a label coloured against limits and as an
 * arrow image placed along a five-segment coloured scale. The Unit, UseAbsoluteValues and
 * HighValueToLeft setters each go through UpdateLimits. UpdateLimits reapplies the last limits
 * given to SetLimits if one is in force, and the default no-limit scale if not. SetLimits chooses
 * a signed or an absolute layout. Both layouts write the scale labels and brushes, plus the
 * _rangeMin, _rangeMax, _range, _limit and _useLimit fields that SetValue later reads. SetValue
 * colours and fills the value label on the UI thread, then redraws the arrow at a position
 * proportional to the value within the computed range.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CALVENIA.Math;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Controls
{
    /// <summary>
    /// Interaction logic for AdjustValueBox.xaml
    /// </summary>
    public partial class AdjustValueBox : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Used for the middle segment in signed mode and for the zero-side outer segment in
        /// absolute mode.
        /// </summary>
        Brush _lightGreenBrush = new SolidColorBrush(Color.FromRgb(0, 170, 0));
        /// <summary>
        /// Pale background given to all five segments whenever no limits apply.
        /// </summary>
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

        private bool _useLimit;
        /// <summary>
        /// Holds the last limits, so property setters can redraw them. SetValue reads the pair as
        /// (lower, upper) bounds, and in absolute mode it holds (0, upper bound).
        /// </summary>
        private (double center, double limit) _limit;

        public AdjustValueBox()
        {
            InitializeComponent();
            // Gives the labels and range fields valid values before any SetValue call.
            // UseAbsoluteValues is still false here, so the signed default scale is drawn.
            SetNoLimits(); 
        }
        private void UpdateLimits()
        {
            // Reapplying the stored limits lets a change of unit or orientation reformat the
            // labels without the caller passing the limits again.
            if (_useLimit) { SetLimits(_limit); }
            else
            {
                SetNoLimits();
            }
        }
        public string BoxName { get { return nameLabel.Content.ToString(); } set { nameLabel.Content = value; } }
        private void SetNoLimits()
        {
            if (UseAbsoluteValues == true)
            {
                SetNoLimitsAbsolute();
            }
            else
            {
                SetNoLimitsRegular();
            }
        }
        private void SetNoLimitsRegular()
        {
            rangeLeftColor.Background = _defaultLimitColor;
            limitLeftColor.Background = _defaultLimitColor;
            limitCenterColor.Background = _defaultLimitColor;
            limitRightColor.Background = _defaultLimitColor;
            rangeRightColor.Background = _defaultLimitColor;
            // Worked example: the ±5 span is 10 and a third of it is 3.333. That gives _rangeMax
            // 8.333, _rangeMin -8.333 and _range 16.667, so the ±5 labels sit at 20% and 80% of
            // the arrow track.
            double noLimit = 5;
            double low = -5;
            _rangeMax = noLimit + (noLimit - (-5)) / 3;
            _rangeMin = -5 - (noLimit - (-5)) / 3;
            _range = System.Math.Abs(_rangeMax - _rangeMin);
            // HighValueToLeft false only swaps which side shows -5 and which shows +5; the middle
            // label stays 0.
            if (HighValueToLeft)
            {
                limitLeft.Content = CALVENIA.Math.Angle.Format(low, Unit, true);
                limitRight.Content = CALVENIA.Math.Angle.Format(noLimit, Unit, true);
                limitCenter.Content = CALVENIA.Math.Angle.Format(0, Unit, true);
            }
            else
            {
                limitRight.Content = CALVENIA.Math.Angle.Format(low, Unit, true);
                limitLeft.Content = CALVENIA.Math.Angle.Format(noLimit, Unit, true);
                limitCenter.Content = CALVENIA.Math.Angle.Format(0, Unit, true);
            }
            // With _useLimit false, SetValue paints the value black and UpdateLimits keeps this
            // default scale.
            _useLimit = false;
        }
        private void SetNoLimitsAbsolute()
        {
            rangeLeftColor.Background = _defaultLimitColor;
            limitLeftColor.Background = _defaultLimitColor;
            limitCenterColor.Background = _defaultLimitColor;
            limitRightColor.Background = _defaultLimitColor;
            rangeRightColor.Background = _defaultLimitColor;
            // Worked example: 7.5 gives _range 9.375, a middle label of 4.6875 and an inner label
            // of 1.875. The absolute arrow maths uses only _range, through |value| / _range.
            double limit = 7.5;
            _range = limit * 5 / 4.0;
            var half = limit * 5.0 / 8.0;
            var quarter = limit * 1.0 / 4.0;
            limitCenter.Content = CALVENIA.Math.Angle.Format(half, Unit, true);
            if (HighValueToLeft)
            {
                limitLeft.Content = CALVENIA.Math.Angle.Format(limit, Unit, true);
                limitRight.Content = CALVENIA.Math.Angle.Format(quarter, Unit, true);
               
            }
            else
            {
                limitRight.Content = CALVENIA.Math.Angle.Format(limit, Unit, true);
                limitLeft.Content = CALVENIA.Math.Angle.Format(quarter, Unit, true);

            }
            _useLimit = false;
        }
        public void SetLimits((double center, double limit) limit)
        {
            if (UseAbsoluteValues == true)
            {
                SetAbsoluteLimits(limit.limit);
            }
            else
            { SetLimitsRegular(limit); }
        }
        private void SetLimitsRegular((double center, double limit) limit)
        {
            // A NoValue or NaN lower bound means no limit is known. This method runs only outside
            // absolute mode, so the fallback draws the signed default scale.
            if (limit.center == Global.DbHandler.NoValue || Double.IsNaN(limit.center))
            {
                SetNoLimits(); return;
            }
            rangeLeftColor.Background = Brushes.Red;
            limitLeftColor.Background = Brushes.Green;
            limitCenterColor.Background = _lightGreenBrush;
            limitRightColor.Background = Brushes.Green;
            rangeRightColor.Background = Brushes.Red;
            // Midpoint of the two bounds. For example, bounds -2 and 4 give 4 - 6/2 = 1.
            _center = limit.limit - (limit.limit - limit.center) / 2;
            limitCenter.Content = CALVENIA.Math.Angle.Format(_center, Unit, true);
            if (HighValueToLeft)
            {
                limitLeft.Content = CALVENIA.Math.Angle.Format(limit.center, Unit, true);
                limitRight.Content = CALVENIA.Math.Angle.Format(limit.limit, Unit, true);
            }
            else
            {
                limitRight.Content = CALVENIA.Math.Angle.Format(limit.center, Unit, true);
                limitLeft.Content = CALVENIA.Math.Angle.Format(limit.limit, Unit, true);
            }
            // Adds a third of the span on each side. For example, bounds -2 and 4 give a span of
            // 6, so _rangeMax is 6, _rangeMin is -4 and _range is 10, which puts the bounds at 20%
            // and 80% of the track.
            _rangeMax = limit.limit + (limit.limit - limit.center) / 3;
            _rangeMin = limit.center - (limit.limit - limit.center) / 3;
            _range = System.Math.Abs(_rangeMax - _rangeMin);
            _limit = limit;
            _useLimit = true;
        }
        /// <summary>
        /// The argument is the upper bound on the value's magnitude, and the scale runs from that
        /// bound down to zero.
        /// </summary>
        private void SetAbsoluteLimits(double limit) //limit.limit has past the value
        {
            if (limit == Global.DbHandler.NoValue || Double.IsNaN(limit))
            {
                SetNoLimitsAbsolute();
                return;
            }
            
            limitLeftColor.Background = Brushes.Green;
            limitCenterColor.Background = Brushes.Green;
            limitRightColor.Background = Brushes.Green;

            // Example: a limit of 8 gives a middle label of 5, an inner label of 2 and (below) a
            // _range of 10.
            _center = limit * 5.0 / 8.0;
            limitCenter.Content = CALVENIA.Math.Angle.Format(_center, Unit, true);
            var maxValue = limit;
            var minValue = limit * 1.0 / 4.0;

            if (HighValueToLeft)
            {
                // Shows a 0 label at the zero end, on the side opposite the high value.
                rangeRight.Visibility = Visibility.Visible;
                rangeRight.Content = CALVENIA.Math.Angle.Format(0, Unit, true);
                rangeLeftColor.Background = Brushes.Red;
                rangeRightColor.Background = _lightGreenBrush;
                limitLeft.Content = CALVENIA.Math.Angle.Format(maxValue, Unit, true);
                limitRight.Content = CALVENIA.Math.Angle.Format(minValue, Unit, true);
            }
            else
            {
                rangeLeft.Visibility = Visibility.Visible;
                rangeLeft.Content = CALVENIA.Math.Angle.Format(0, Unit, true);
                rangeLeftColor.Background = _lightGreenBrush;
                rangeRightColor.Background = Brushes.Red;
                limitRight.Content = CALVENIA.Math.Angle.Format(maxValue, Unit, true);
                limitLeft.Content = CALVENIA.Math.Angle.Format(minValue, Unit, true);
            }
            // The upper bound lands at 80% of the track from the zero end. For example, a limit of
            // 8 gives a _range of 10.
            _range = limit * 5 / 4.0;
            // The lower bound is set to 0, but in absolute mode the colour check passes any value
            // whose magnitude is below the upper bound anyway.
            _limit = (0.0, limit);
            _useLimit = true;
        }
        /// <summary>
        /// May be called from any thread. Each Dispatcher.Invoke blocks until its part has run on
        /// the UI thread.
        /// </summary>
        public void SetValue(string valueStr, double value)
        {
           valueLabel.Dispatcher.Invoke(new Action(() =>
            {
                if (_useLimit)
                {
                    // Green needs a strict fit between the bounds. In absolute mode, |value| below
                    // the upper bound is also enough, so a value exactly on a bound turns red.
                    if ((value > _limit.Item1 && value < _limit.Item2) ||
                                ((UseAbsoluteValues == true) && System.Math.Abs(value) < _limit.Item2))
                    { valueLabel.Foreground = System.Windows.Media.Brushes.Green; }
                    else { valueLabel.Foreground = System.Windows.Media.Brushes.Red; }
                }
                else { valueLabel.Foreground = System.Windows.Media.Brushes.Black; }
                // Values below -1000 or NaN blank the label, but the colour above is already set
                // and the arrow part still runs.
                if (value < -1000 || Double.IsNaN(value))
                {
                    valueLabel.Content = "";
                    return;
                }
                valueLabel.Content = valueStr;
            }));
            Arrow.Dispatcher.Invoke(new Action(() =>
            {
                if (_range > 0)
                {
                    // A new square image is built on each call, and the canvas is cleared first so
                    // that only one arrow shows.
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
                        // Example: with _range 10 and value -4, HighValueToLeft gives 1 - 0.4 =
                        // 0.6; otherwise it gives 0.4. The clamp pins values beyond _range to the
                        // end.
                        percent = (HighValueToLeft ? 1 - System.Math.Abs(value) / _range : System.Math.Abs(value) / _range).Clamp(0.0, 1.0);
                    }
                    else
                    {
                        // Linear position inside [_rangeMin, _rangeMax]. For example, with -4..6
                        // and value 4, the result is 0.8, or 0.2 when HighValueToLeft is false.
                        percent = (HighValueToLeft ? (value - _rangeMin) / (_rangeMax - _rangeMin) : 1 - (value - _rangeMin) / (_rangeMax - _rangeMin)).Clamp(0.0, 1.0);
                    }
                    // Centres the arrow on the point. For example, a canvas 200 wide and 20 high
                    // at 0.8 gives 160 - 10 = 150, and the clamp keeps the whole image inside the
                    // canvas.
                    double left = canvas.ActualWidth * percent - width;
                    Canvas.SetLeft(arrowImage, left.Clamp(0.0, canvas.ActualWidth - arrowImage.Width));
                }
            }));
        }
    }
}
