/*
 * Shows "---" for null or for a value whose ToString is exactly "-100000", and passes every other
 * value through unchanged.
 */
using System;
using System.Windows.Data;

namespace CALVENIA.WPFUtilities.Converters
{
    public class DoubleNoValueToStringNoValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is null)
            {
                return "---";
            }

            // This is a text comparison, so a double, an int or the string -100000 all match,
            // while -100000.5 does not.
            if (value.ToString() == "-100000")
            {
                return "---";
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
