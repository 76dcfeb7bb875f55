/*
 * Converts a double to display form and typed text back to a double for WPF bindings. NaN shows as
 * an empty string, other values are rounded to one decimal, and text accepts either a comma or a
 * point as the decimal separator.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CALVENIA.WPFUtilities
{
    /// <summary>
    /// Converts between text and number
    /// </summary>
    [ValueConversion(typeof(double), typeof(String))]
    internal class TextToNumericConverter : IValueConverter
    {
        #region Constructors
        #endregion

        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws if the bound value is null or is not a boxed double.
            var numericValue = (double)value;

            if (double.IsNaN(numericValue))
            {
                return "";
            }
            else
            {
                // Returns a double, not a string; for example 3.14159 becomes 3.1, and the binding
                // turns it into text.
                return System.Math.Round(numericValue, 1);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a non-null string. Swapping commas for points lets "2,5" and "2.5"
            // both parse as 2.5 under the invariant culture.
            var textValue = ((string)value).Replace(',', '.');
            // Only a sign, a decimal point and surrounding spaces are allowed, so " -1.5 " parses
            // to -1.5.
            if (double.TryParse(textValue, NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign | NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, CultureInfo.InvariantCulture, out double numericValue))
            {
                return numericValue;
            }
            else
            {
                // Text that does not parse, including an exponent or thousands separator,
                // becomes 0.0 instead of a validation error.
                return 0.0;
            }
        }
        #endregion
    }
}
