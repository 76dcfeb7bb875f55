/*
 * A WPF user control that shows two numeric readings, a "before" and an "after" slot, each with a
 * limit sign and a colored marker. The ValueMode dependency property triggers SetValueMode. That
 * method moves the slots between grid rows, sets which slots are visible, and then resets both
 * slots. The SetValue overloads format an angle or a length through Angle.Format or Lenght.Format.
 * They write the text and limit state into the chosen slot and keep the raw double for GetValue.
 * Because a mode change resets both values, values must be set again after every mode change.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CALVENIA.Types;
using CALVENIA.Math;

namespace VectorAxle
{
    public partial class ValueBoxesCompact : UserControl
    {
        /// <summary>
        /// The default is BeforeAndAfter, and WPF runs ValueModeChanged only when the value
        /// actually changes. Setting BeforeAndAfter on a fresh control therefore never calls
        /// SetValueMode, and the starting layout is whatever the XAML defines.
        /// </summary>
        public static readonly DependencyProperty ValueModeProperty = DependencyProperty.Register("ValueMode", typeof(ValueModeType), typeof(ValueBoxesCompact), new PropertyMetadata(ValueModeType.BeforeAndAfter, ValueModeChanged));

        private static void ValueModeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ValueBoxesCompact me = d as ValueBoxesCompact;
            // The callback does nothing if the sender is not this control or the new value is not
            // a ValueModeType.
            if (!(me is null) && e.NewValue is ValueModeType mode)
            {
                me.SetValueMode(mode);
            }
        }

        #region Fields
        /// <summary>
        /// This field is written and read only inside SetValueMode. Calling SetValueMode directly
        /// does not update the ValueMode dependency property, so the two can disagree.
        /// </summary>
        private ValueModeType _mode;
        /// <summary>
        /// Both raw values start as NaN and stay NaN until a SetValue call stores a real number.
        /// </summary>
        private double _valueBefore = double.NaN;
        private double _valueAfter = double.NaN;
        #endregion

        #region Constructors
        public ValueBoxesCompact()
        {
            InitializeComponent();
            // Both slots start as angle-formatted NaN with no limit, so the sign is empty and the
            // marker is hidden.
            this.SetValue(true, double.NaN, EnumLimitType.None, AngleUnit.Degree_Minute_Second);
            this.SetValue(false, double.NaN, EnumLimitType.None, AngleUnit.Degree_Minute_Second);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Inside this property, GetValue and SetValue take the DependencyProperty overloads
        /// inherited from DependencyObject. The bool-first GetValue and SetValue methods below are
        /// separate overloads, chosen by argument types.
        /// </summary>
        public ValueModeType ValueMode
        {
            get => (ValueModeType)this.GetValue(ValueModeProperty);
            set => this.SetValue(ValueModeProperty, value);
        }
        /// <summary>
        /// This method assumes a two-row grid. In BeforeAndAfter, "before" sits in row 0 and
        /// "after" in row 1, each spanning one row. In Before, the before slot spans both rows and
        /// the after slot is hidden. In After, the before slot is hidden and the after slot moves
        /// to row 0, spanning both rows. Any other mode value changes no layout, but both values
        /// are still reset.
        /// </summary>
        public void SetValueMode(ValueModeType mode)
        {
            _mode = mode;

            if (_mode == ValueModeType.BeforeAndAfter)
            {
                Grid.SetRow(BeforeLimitSign, 0);
                Grid.SetRow(BeforeBox, 0);
                Grid.SetRow(BeforeLimitColor, 0);
                Grid.SetRow(BeforeValueBox, 0);
                Grid.SetRowSpan(BeforeLimitSign, 1);
                Grid.SetRowSpan(BeforeBox, 1);
                Grid.SetRowSpan(BeforeLimitColor, 1);
                Grid.SetRowSpan(BeforeValueBox, 1);
                // The LimitColor markers made visible here are hidden again by the reset at the
                // end, because that reset passes EnumLimitType.None.
                BeforeLimitSign.Visibility = Visibility.Visible;
                BeforeBox.Visibility = Visibility.Visible;
                BeforeLimitColor.Visibility = Visibility.Visible;
                BeforeValue.Visibility = Visibility.Visible;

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
                Grid.SetRow(BeforeLimitSign, 0);
                Grid.SetRow(BeforeBox, 0);
                Grid.SetRow(BeforeLimitColor, 0);
                Grid.SetRow(BeforeValueBox, 0);
                Grid.SetRowSpan(BeforeLimitSign, 2);
                Grid.SetRowSpan(BeforeBox, 2);
                Grid.SetRowSpan(BeforeLimitColor, 2);
                Grid.SetRowSpan(BeforeValueBox, 2);
                BeforeLimitSign.Visibility = Visibility.Visible;
                BeforeBox.Visibility = Visibility.Visible;
                BeforeLimitColor.Visibility = Visibility.Visible;
                BeforeValue.Visibility = Visibility.Visible;

                Grid.SetRow(AfterLimitSign, 1);
                Grid.SetRow(AfterBox, 1);
                Grid.SetRow(AfterLimitColor, 1);
                Grid.SetRow(AfterValueBox, 1);
                Grid.SetRowSpan(AfterLimitSign, 1);
                Grid.SetRowSpan(AfterBox, 1);
                Grid.SetRowSpan(AfterLimitColor, 1);
                Grid.SetRowSpan(AfterValueBox, 1);
                // Hidden, unlike Collapsed, keeps the element's layout space; the visible slot
                // spans both rows anyway.
                AfterLimitSign.Visibility = Visibility.Hidden;
                AfterBox.Visibility = Visibility.Hidden;
                AfterLimitColor.Visibility = Visibility.Hidden;
                AfterValue.Visibility = Visibility.Hidden;

            }
            else if (_mode == ValueModeType.After)
            {
                Grid.SetRow(BeforeLimitSign, 0);
                Grid.SetRow(BeforeBox, 0);
                Grid.SetRow(BeforeLimitColor, 0);
                Grid.SetRow(BeforeValueBox, 0);
                Grid.SetRowSpan(BeforeLimitSign, 1);
                Grid.SetRowSpan(BeforeBox, 1);
                Grid.SetRowSpan(BeforeLimitColor, 1);
                Grid.SetRowSpan(BeforeValueBox, 1);
                BeforeLimitSign.Visibility = Visibility.Hidden;
                BeforeBox.Visibility = Visibility.Hidden;
                BeforeLimitColor.Visibility = Visibility.Hidden;
                BeforeValue.Visibility = Visibility.Hidden;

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

            // Each mode change clears both slots to NaN with no limit and degree-minute-second
            // formatting. Callers must call SetValue again after changing the mode, or earlier
            // readings are lost from both the display and GetValue.
            this.SetValue(true, double.NaN, EnumLimitType.None, AngleUnit.Degree_Minute_Second);
            this.SetValue(false, double.NaN, EnumLimitType.None, AngleUnit.Degree_Minute_Second);

        }

        /// <summary>
        /// Returns the raw double last stored for the slot, not the displayed text. It is NaN after
        /// construction or after any mode change.
        /// </summary>
        public double GetValue(bool before)
        {
            if (before)
                return this._valueBefore;
            else
                return this._valueAfter;
        }

        /// <summary>
        /// The limit is applied first and the text second. None clears the sign and hides the
        /// marker. Equal shows "=" on green, Under shows "˅" on red, and Over shows "˄" on red. An
        /// enum value outside these four cases leaves the slot's previous sign and marker
        /// unchanged.
        /// </summary>
        public void SetValue(bool before, double value, EnumLimitType limit, AngleUnit unit)
        {
            string str;
            // Each Equal, Under or Over call builds a new SolidColorBrush; the green color comes
            // from these fixed RGB components.
            Color limitColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        BeforeLimitSign.Content = @"";
                        BeforeLimitColor.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        AfterLimitSign.Content = @"";
                        AfterLimitColor.Visibility = Visibility.Hidden;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        BeforeLimitSign.Content = @"=";
                        BeforeLimitColor.Visibility = Visibility.Visible;
                        BeforeLimitColor.Background = new SolidColorBrush(limitColor);
                    }
                    else
                    {
                        AfterLimitSign.Content = @"=";
                        AfterLimitColor.Visibility = Visibility.Visible;
                        AfterLimitColor.Background = new SolidColorBrush(limitColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        BeforeLimitSign.Content = @"˅";
                        BeforeLimitColor.Visibility = Visibility.Visible;
                        BeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        AfterLimitSign.Content = @"˅";
                        AfterLimitColor.Visibility = Visibility.Visible;
                        AfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        BeforeLimitSign.Content = @"˄";
                        BeforeLimitColor.Visibility = Visibility.Visible;
                        BeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        AfterLimitSign.Content = @"˄";
                        AfterLimitColor.Visibility = Visibility.Visible;
                        AfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }
            // The formatted text comes only from Angle.Format with the given unit and a false
            // third argument; whatever it returns is shown as is.
            str = Angle.Format(value, unit, false);
            if (before)
            {
                // The raw value is stored even when the formatted text is empty, so GetValue can
                // report a number the box does not display.
                _valueBefore = value;
                BeforeValue.Content = str;
                // An empty or null text overrides the limit set above. For example, SetValue(true,
                // v, Over, unit) whose formatting yields "" ends with an empty sign and a hidden
                // marker, so a marker never appears without a value.
                if (string.IsNullOrEmpty(str))
                {
                    BeforeLimitSign.Content = @"";
                    BeforeLimitColor.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                _valueAfter = value;
                AfterValue.Content = str;
                if (string.IsNullOrEmpty(str))
                {
                    AfterLimitSign.Content = @"";
                    AfterLimitColor.Visibility = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// This length overload follows the same steps as the angle overload. Only the formatting
        /// call differs: precision is passed through to Lenght.Format, and null leaves the choice
        /// of digits to that method.
        /// </summary>
        public void SetValue(bool before, double value, EnumLimitType limit, LenghtUnit unit, int? precision = null)
        {
            string str;
            // The same green as the angle overload is used for Equal; changing the color means
            // editing both overloads.
            Color limitColor = Color.FromRgb(61, 204, 0);
            switch (limit)
            {
                case EnumLimitType.None:
                    if (before)
                    {
                        BeforeLimitSign.Content = @"";
                        BeforeLimitColor.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        AfterLimitSign.Content = @"";
                        AfterLimitColor.Visibility = Visibility.Hidden;
                    }
                    break;
                case EnumLimitType.Equal:
                    if (before)
                    {
                        BeforeLimitSign.Content = @"=";
                        BeforeLimitColor.Visibility = Visibility.Visible;
                        BeforeLimitColor.Background = new SolidColorBrush(limitColor);
                    }
                    else
                    {
                        AfterLimitSign.Content = @"=";
                        AfterLimitColor.Visibility = Visibility.Visible;
                        AfterLimitColor.Background = new SolidColorBrush(limitColor);
                    }
                    break;
                case EnumLimitType.Under:
                    if (before)
                    {
                        BeforeLimitSign.Content = @"˅";
                        BeforeLimitColor.Visibility = Visibility.Visible;
                        BeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        AfterLimitSign.Content = @"˅";
                        AfterLimitColor.Visibility = Visibility.Visible;
                        AfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
                case EnumLimitType.Over:
                    if (before)
                    {
                        BeforeLimitSign.Content = @"˄";
                        BeforeLimitColor.Visibility = Visibility.Visible;
                        BeforeLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    else
                    {
                        AfterLimitSign.Content = @"˄";
                        AfterLimitColor.Visibility = Visibility.Visible;
                        AfterLimitColor.Background = new SolidColorBrush(Colors.Red);
                    }
                    break;
            }
            // Lenght.Format receives the unit and the optional precision. An empty result triggers
            // the same clearing of the sign and marker below.
            str = Lenght.Format(value, unit, precision: precision);
            if (before)
            {
                _valueBefore = value;
                BeforeValue.Content = str;
                if (string.IsNullOrEmpty(str))
                {
                    BeforeLimitSign.Content = @"";
                    BeforeLimitColor.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                // As in the angle overload, the raw value is kept for GetValue regardless of what
                // text the formatting produced.
                _valueAfter = value;
                AfterValue.Content = str;
                if (string.IsNullOrEmpty(str))
                {
                    AfterLimitSign.Content = @"";
                    AfterLimitColor.Visibility = Visibility.Hidden;
                }
            }
        }
        #endregion
    }
}
