/*
 * Converts stored tread depths for display and back. When the configured tread-depth unit is
 * InchOrFraction, the value is shown through Lenght.Format with the inch marks trimmed, and input
 * is read as a whole number or an "n/d" fraction. Otherwise the number passes through both ways
 * unchanged. -100000 is the "no value" sentinel in both directions, and the stored number is
 * always 1000 times the length handed to or returned by Lenght.
 */
using CALVENIA.Math;
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace CALVENIA.TireManagment.Converters
{
    public class TreadDepthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
			// The value is formatted invariantly and then reparsed, so a double, an int or a
			// numeric string is accepted. Anything unparsable displays as empty.
			if (double.TryParse(System.Convert.ToString(value, CultureInfo.InvariantCulture),NumberStyles.Any, CultureInfo.InvariantCulture, out double rawVal))
			{

				if (rawVal == -100000)
					return string.Empty;

				if (Global.ConfigurationService.HomeBaseConfiguration.UnitTreadDepth == LenghtUnit.InchOrFraction)
					return Math.Lenght.Format(rawVal / 1000, LenghtUnit.InchOrFraction).Trim(new char[] { '"' });
				else
					return rawVal;
			}
			else
				return string.Empty;
		}

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string newVal = value.ToString();

			if (!string.IsNullOrEmpty(newVal))
            {
                // Input ending in a separator or a slash, such as "5/", stores the sentinel. The
                // pressure converter returns DoNothing in this case instead.
                if (newVal.IndexOf(',') == newVal.Length - 1 ||
                   newVal.IndexOf('.') == newVal.Length - 1 ||
                   newVal.IndexOf('/') == newVal.Length - 1)
                    return -100000;
            }

            if (Global.ConfigurationService.HomeBaseConfiguration.UnitTreadDepth == LenghtUnit.InchOrFraction)
            {
				if (string.IsNullOrEmpty(newVal))
					return -100000;

				int values = 0,
					fraction = 1;

				string[] finalValues = newVal.Split(new char[] { '/' });
                if(finalValues.Length == 2)
                {
                    // When either part fails to parse, or the part after the slash is 0, it
                    // converts as 0/1, so "a/32" and "5/a" give 0.
                    if (int.TryParse(finalValues[0], out values))
                    {
						if (!int.TryParse(finalValues[1], out fraction) || fraction == 0)
						{
							values = 0;
							fraction = 1;
						}
					}
                }
                else
                {
                    // A lone integer is taken as whole inches over 1. Non-integer text, including
                    // "1.5" or "1 1/2", leaves values at 0.
                    if (int.TryParse(newVal, out int x))
                        values = x;
                }

				// Multiplying by 1000 brings the result back to the stored scale that Convert
				// divides by 1000.
				return Lenght.ConvertFractionalInchToMeter(values, fraction) * 1000.0;
            }
            else
            {
				if (newVal.IndexOf(',') != -1)
					newVal = newVal.Replace(',', '.');

				if (string.IsNullOrEmpty(newVal))
					return -100000;

				return System.Convert.ToDouble(newVal, CultureInfo.InvariantCulture);
			}
        }

    }
}
