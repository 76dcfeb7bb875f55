/*
 * Turns a double height into a font size seven tenths as large, for one-way WPF bindings.
 */
namespace CALVENIA.itrack2.Controls
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    [ValueConversion(typeof(double), typeof(double))]
    internal class HeightToFontSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed double; a height of 20 gives 14.
            double d = (double)value;
            return (0.7d * d);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotImplementedException();
        }
    }
}
