/*
 * Derives a font size by multiplying a double height by a scale taken from the converter
 * parameter. It falls back to 12.5 whenever the inputs can't give a usable size: a non-double,
 * zero or negative height, or a missing or bad scale.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CALVENIA.WPFUtilities.Converters
{
    public class FontSizeFromHeightConverter : IValueConverter
    {
        const double _DEFAULT = 12.5;
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is double height))
            {
                return _DEFAULT;
            }

            if (height == 0)
            {
                return _DEFAULT;
            }

            try
            {
                double scale = -1;
                // A string is parsed with the invariant culture, so height 40 with "0.5" gives 20.
                // A malformed string throws into the catch below. Any other parameter type,
                // including an int, leaves scale at -1, which yields the default.
                if (parameter is string param)
                {
                    scale = double.Parse(param, CultureInfo.InvariantCulture);
                }
                else if (parameter is double p)
                {
                    scale = p;
                }

                return (scale < 0 || height < 0) ? _DEFAULT : height * scale;
            }
            catch
            {
                return _DEFAULT;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
