/*
 * Shows one or two numeric readouts, called Before and After, each made of a value label, a limit
 * sign and a coloured strip laid out in a shared grid. SetValueMode places the two slots in the
 * grid's rows and hides the slot that is not used. The two SetValue overloads format an angle or a
 * length into a slot's label, set the limit marker, and keep the unformatted number for GetValue.
 * SetValueMode resets both slots to NaN with no limit, so values must be set after the mode is
 * chosen. HeightToFontSizeConverter scales a font size from a height for the XAML bindings.
 */
using CALVENIA.Math;
using CALVENIA.Types;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace VectorAxle
{
    /// <summary>
    /// A set of value boxes that can hold a single or two values.
    /// </summary>
    public partial class ValueBoxes : UserControl
    {
        /// <summary>
        /// Selects which slots are visible; in the two single modes the remaining slot takes both
        /// grid rows.
        /// </summary>
        public enum ValueModeType
        {
            /// <summary>
            /// The control is holding two values - Before and After.
            /// </summary>
            BeforeAndAfter,
            /// <summary>
            /// The control is holding a single value as Before.
            /// </summary>
            Before,
            /// <summary>
            /// The control is holding a single value as After.
            /// </summary>
            After,
        }

        #region Fields
        /// <summary>
        /// Defaults to BeforeAndAfter, the first member, but the constructor does not call
        /// SetValueMode, so the initial layout is whatever the XAML defines.
        /// </summary>
        private ValueModeType _mode;
        /// <summary>
        /// Raw number last passed to SetValue for the Before slot, kept unformatted and returned
        /// as-is by GetValue.
        /// </summary>
        private double _valueBefore = Double.NaN;
        private double _valueAfter = Double.NaN;
        #endregion

        #region Constructor
        public ValueBoxes()
        {
            InitializeComponent();

            // Runs both slots through the angle overload with NaN and limit None, which clears the
            // sign text and collapses the colour strips; if the formatted text is empty, the label
            // is blank too.
            SetValue(true, Double.NaN, EnumLimitType.None, AngleUnit.DegreeMinuteSecond);
            SetValue(false, Double.NaN, EnumLimitType.None, AngleUnit.DegreeMinuteSecond);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Changes the control's displaying mode.
        /// </summary>
        public void SetValueMode(ValueModeType mode)
        {
            _mode = mode;

            // Each branch sets row, row span and visibility for all four elements of both slots,
            // so switching modes in any order leaves no stale placement behind.
            if (_mode == ValueModeType.BeforeAndAfter)
            {
                // Before value position
                Grid.SetRow(BeforeLimitSign, 0);
                Grid.SetRow(BeforeBox, 0);
                Grid.SetRow(BeforeLimitColor, 0);
                Grid.SetRow(BeforeValueBox, 0);

                Grid.SetRowSpan(BeforeLimitSign, 1);
                Grid.SetRowSpan(BeforeBox, 1);
                Grid.SetRowSpan(BeforeLimitColor, 1);
                Grid.SetRowSpan(BeforeValueBox, 1);

                BeforeLimitSign.Visibility = Visibility.Visible;
                BeforeBox.Visibility = Visibility.Visible;
                BeforeLimitColor.Visibility = Visibility.Visible;
                BeforeValue.Visibility = Visibility.Visible;

                // After value position
                Grid.SetRow(AfterLimitSign, 1);
                Grid.SetRow(AfterBox, 1);
                Grid.SetRow(AfterLimitColor, 1);
                Grid.SetRow(AfterValueBox, 1);

                Grid.SetRowSpan(AfterLimitSign, 1);
                Grid.SetRowSpan(AfterBox, 1);
                Grid.SetRowSpan(AfterLimitColor, 1);
                Grid.SetRowSpan(AfterValueBox, 1);

                AfterLimitSign.Visibility = Visibility.Visible;
                AfterBox.Visibility = Visibility.Visible;
                AfterLimitColor.Visibility = Visibility.Visible;
                AfterValue.Visibility = Visibility.Visible;
            }
            else if (_mode == ValueModeType.Before)
            {
                // Before value position
                Grid.SetRow(BeforeLimitSign, 0);
                Grid.SetRow(BeforeBox, 0);
                Grid.SetRow(BeforeLimitColor, 0);
                Grid.SetRow(BeforeValueBox, 0);

                // Spanning rows 0 and 1 lets the lone Before slot fill the height that two slots
                // would share.
                Grid.SetRowSpan(BeforeLimitSign, 2);
                Grid.SetRowSpan(BeforeBox, 2);
                Grid.SetRowSpan(BeforeLimitColor, 2);
                Grid.SetRowSpan(BeforeValueBox, 2);

                BeforeLimitSign.Visibility = Visibility.Visible;
                BeforeBox.Visibility = Visibility.Visible;
                BeforeLimitColor.Visibility = Visibility.Visible;
                BeforeValue.Visibility = Visibility.Visible;

                // After value position
                Grid.SetRow(AfterLimitSign, 1);
                Grid.SetRow(AfterBox, 1);
                Grid.SetRow(AfterLimitColor, 1);
                Grid.SetRow(AfterValueBox, 1);

                Grid.SetRowSpan(AfterLimitSign, 1);
                Grid.SetRowSpan(AfterBox, 1);
                Grid.SetRowSpan(AfterLimitColor, 1);
                Grid.SetRowSpan(AfterValueBox, 1);

                // After keeps row 1 but is collapsed, so it takes no space while Before spans both
                // rows.
                AfterLimitSign.Visibility = Visibility.Collapsed;
                AfterBox.Visibility = Visibility.Collapsed;
                AfterLimitColor.Visibility = Visibility.Collapsed;
                AfterValue.Visibility = Visibility.Collapsed;
            }
            else if (_mode == ValueModeType.After)
            {
                // Before value position
                Grid.SetRow(BeforeLimitSign, 0);
                Grid.SetRow(BeforeBox, 0);
                Grid.SetRow(BeforeLimitColor, 0);
                Grid.SetRow(BeforeValueBox, 0);

                Grid.SetRowSpan(BeforeLimitSign, 1);
                Grid.SetRowSpan(BeforeBox, 1);
                Grid.SetRowSpan(BeforeLimitColor, 1);
                Grid.SetRowSpan(BeforeValueBox, 1);

                // Before stays at row 0 with span 1 but is collapsed, leaving the full grid to
                // After.
                BeforeLimitSign.Visibility = Visibility.Collapsed;
                BeforeBox.Visibility = Visibility.Collapsed;
                BeforeLimitColor.Visibility = Visibility.Collapsed;
                BeforeValue.Visibility = Visibility.Collapsed;

                // After value position
                Grid.SetRow(AfterLimitSign, 0);
                Grid.SetRow(AfterBox, 0);
                Grid.SetRow(AfterLimitColor, 0);
                Grid.SetRow(AfterValueBox, 0);

                Grid.SetRowSpan(AfterLimitSign, 2);
                Grid.SetRowSpan(AfterBox, 2);
                Grid.SetRowSpan(AfterLimitColor, 2);
                Grid.SetRowSpan(AfterValueBox, 2);

                AfterLimitSign.Visibility = Visibility.Visible;
                AfterBox.Visibility = Visibility.Visible;
                AfterLimitColor.Visibility = Visibility.Visible;
                AfterValue.Visibility = Visibility.Visible;
            }

            // Clears both stored values to NaN and removes any limit marker; this also collapses
            // the colour strips made visible above, since limit None hides them. Callers must set
            // values again after every mode change.
            SetValue(true, Double.NaN, EnumLimitType.None, AngleUnit.DegreeMinuteSecond);
            SetValue(false, Double.NaN, EnumLimitType.None, AngleUnit.DegreeMinuteSecond);
        }

        /// <summary>
        /// Gets the value held by this control.
        /// </summary>
        /// <param name="before">True = Before, False = After</param>
        public double GetValue(bool before)
        {
            // Returns the stored raw number, not the label text: degrees from the angle overload,
            // and the undivided input from the length overload.
            if (before)
            {
                return _valueBefore;
            }
            else
            {
                return _valueAfter;
            }
        }

        /// <summary>
        /// Sets the angle value and limit sign of this control.
        /// </summary>
        /// <param name="before">True = Before Value, False = After Value</param>
        /// <param name="value">The angle value to set. In Degrees.</param>
        /// <param name="limit">The limit sign to set.</param>
        /// <param name="unit">The angle unit used to set the text display.</param>
        public void SetValue(bool before, double value, EnumLimitType limit, AngleUnit unit)
        {
            // Equal is shown with this fixed RGB colour; Under and Over both use red and differ
            // only by their sign character.
            Color equalColor = Color.FromRgb(61, 204, 0);
            // A limit value outside these four cases matches no branch and leaves the slot's sign
            // and strip as they were.
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        BeforeLimitSign.Content = "";
                        BeforeLimitColor.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        AfterLimitSign.Content = "";
                        AfterLimitColor.Visibility = Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        BeforeLimitSign.Content = "=";
                        BeforeLimitColor.Visibility = Visibility.Visible;
                        BeforeLimitColor.Background = new SolidColorBrush(equalColor);
                    }
                    else
                    {
                        AfterLimitSign.Content = "=";
                        AfterLimitColor.Visibility = Visibility.Visible;
                        AfterLimitColor.Background = new SolidColorBrush(equalColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        BeforeLimitSign.Content = "˅";
                        BeforeLimitColor.Visibility = Visibility.Visible;
                        BeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        AfterLimitSign.Content = "˅";
                        AfterLimitColor.Visibility = Visibility.Visible;
                        AfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        BeforeLimitSign.Content = "˄";
                        BeforeLimitColor.Visibility = Visibility.Visible;
                        BeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        AfterLimitSign.Content = "˄";
                        AfterLimitColor.Visibility = Visibility.Visible;
                        AfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }

            // The text is formatted before the slot is picked; the same string goes to whichever
            // label the before flag selects.
            string txt = Angle.Format(value, unit, false);
            if (before)
            {
                // The number is stored even when it formats to an empty string, so GetValue can
                // still return a NaN or other value that shows nothing.
                _valueBefore = value;
                BeforeValue.Content = txt;
                // Empty text overrides the switch above: a limit marker is not left next to a
                // blank value, whatever limit was passed.
                if (String.IsNullOrEmpty(txt))
                {
                    BeforeLimitSign.Content = "";
                    BeforeLimitColor.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                _valueAfter = value;
                AfterValue.Content = txt;
                // Same override for the After slot: an empty label also hides its sign and strip.
                if (String.IsNullOrEmpty(txt))
                {
                    AfterLimitSign.Content = "";
                    AfterLimitColor.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Sets the length value and limit sign of this control.
        /// </summary>
        /// <param name="before">True = Before Value, False = After Value</param>
        /// <param name="value">The length value to set. In meters.</param>
        /// <param name="limit">The limit sign to set.</param>
        /// <param name="unit">The length unit used to set the text display.</param>
        public void SetValue(bool before, double value, EnumLimitType limit, LenghtUnit unit, int? precision = null)
        {
            // The limit handling repeats the angle overload exactly; only the formatting below
            // differs.
            Color equalColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        BeforeLimitSign.Content = "";
                        BeforeLimitColor.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        AfterLimitSign.Content = "";
                        AfterLimitColor.Visibility = Visibility.Collapsed;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        BeforeLimitSign.Content = "=";
                        BeforeLimitColor.Visibility = Visibility.Visible;
                        BeforeLimitColor.Background = new SolidColorBrush(equalColor);
                    }
                    else
                    {
                        AfterLimitSign.Content = "=";
                        AfterLimitColor.Visibility = Visibility.Visible;
                        AfterLimitColor.Background = new SolidColorBrush(equalColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        BeforeLimitSign.Content = "˅";
                        BeforeLimitColor.Visibility = Visibility.Visible;
                        BeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        AfterLimitSign.Content = "˅";
                        AfterLimitColor.Visibility = Visibility.Visible;
                        AfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        BeforeLimitSign.Content = "˄";
                        BeforeLimitColor.Visibility = Visibility.Visible;
                        BeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        AfterLimitSign.Content = "˄";
                        AfterLimitColor.Visibility = Visibility.Visible;
                        AfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }

            // Unlike the angle overload, this path does not check the formatted text, so the sign
            // and strip stay as the switch set them.
            if (before)
            {
                // Stores the value as passed and gives Lenght.Format the value divided by 1000;
                // for example, 2500 is stored as 2500 and formatted from 2.5.
                _valueBefore = value;
                // A null precision is passed through unchanged to Lenght.Format.
                BeforeValue.Content = Lenght.Format(value / 1000, unit, precision);
            }
            else
            {
                _valueAfter = value;
                AfterValue.Content = Lenght.Format(value / 1000, unit, precision);
            }
        }
        #endregion
    }

    /// <summary>
    /// Converter that gets the appropriate FontSize property of the Label inside a Viewbox
    /// within one of the value boxes, dependent on the height of the parent border.
    /// 
    /// WARNING: Value must be of double type.
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    class HeightToFontSizeConverter : IValueConverter
    {
        /// <summary>
        /// The value is cast straight to double, so a boxed value of any other type throws
        /// InvalidCastException here.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            double val = (double)value;

            // A height of exactly zero, which a not-yet-measured element can report, yields
            // Binding.DoNothing so the target keeps its current font size instead of being set to
            // 0.
            if (val == 0)
            {
                return Binding.DoNothing;
            }
            else
            {
                // The font size is 55% of the incoming height; a 40-unit height gives 22, and a
                // 20-unit height gives 11.
                return 0.55 * (double)value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter supports one-way binding only; a two-way binding that pushes a font
            // size back to the height fails with NotSupportedException.
            throw new NotSupportedException();
        }
    }
}
