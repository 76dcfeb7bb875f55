/*
 * Shows a stored tread depth, where -100000 means no value, either with one decimal or, when
 * UnitTreadDepth is InchOrFraction, as an inch fraction from Lenght.Format, and parses edited text
 * back the same way.
 */
using CALVENIA.Metadata;
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace CALVENIA.TireReport.Converters
{
/// <summary>
/// Used for the Tread Depth
/// </summary>
class TreadDepthConverter : IValueConverter
{
#region Interface methods
public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
{
double treadDepth;
if(double.TryParse(value.ToString(), out treadDepth))
{
if (treadDepth == -100000d)
{
return string.Empty;
}

// The stored value is divided by 1000 for Lenght.Format, matching ConvertBack, which multiplies
// the ConvertFractionalInchToMeter result by 1000; the inch mark is trimmed.
if (Global.HomeBaseConfiguration.UnitTreadDepth == Math.LenghtUnit.InchOrFraction)
{
return CALVENIA.Math.Lenght.Format(treadDepth / 1000, Math.LenghtUnit.InchOrFraction)
.Trim(new char[] { '"' });
}
else
{
return treadDepth.ToString("f1");
}
}


return string.Empty;
}

public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
{
string strValue = value.ToString();
if (!string.IsNullOrEmpty(strValue))
{
if (strValue.IndexOf(',') == strValue.Length - 1 
|| strValue.IndexOf('.') == strValue.Length - 1
|| strValue.IndexOf('/') == strValue.Length - 1)
{
// Do nothing 
return Binding.DoNothing;
}
}

if (Global.HomeBaseConfiguration.UnitTreadDepth == Math.LenghtUnit.InchOrFraction)
{
if (string.IsNullOrEmpty(strValue))
{
return -100000;
}

int numerator = 0;
int denominator = 1;

// "5/32" gives 5 over 32; bad parts or a zero denominator fall back to 0/1, a plain integer such
// as "1" means 1/1, and other text leaves 0/1 because TryParse zeroes numerator on failure.
string[] txt = strValue.Split('/');
if (txt.Length == 2)
{
if (!int.TryParse(txt[0], out numerator) || !int.TryParse(txt[1], out denominator) || denominator == 0)
{
numerator = 0;
denominator = 1;
}
}
else if (int.TryParse(strValue, out numerator))
{
}

return Math.Lenght.ConvertFractionalInchToMeter(numerator, denominator) * 1000;
}
else
{

if (strValue.IndexOf(',') != -1)
{
strValue = strValue.Replace(',', '.');
}
if (string.IsNullOrEmpty(strValue))
{
return -100000;
}
return System.Convert.ToDouble(strValue, CultureInfo.InvariantCulture);
}
}
#endregion // Interface methods
}
}
