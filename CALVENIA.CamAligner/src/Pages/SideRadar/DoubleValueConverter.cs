using CALVENIA.Math;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CALVENIA.CamAligner.Pages.SideRadar
{
    /// <summary>
    /// Formats toe or camber angles in the unit set in the home base configuration. The binding's
    /// ConverterParameter chooses which unit applies.
    /// </summary>
    internal class DoubleValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double d)
            {
                // Only the exact parameters "Toe" and "Camber" are formatted. Anything else leaves
                // the target unchanged.
                if(parameter is string s && s == "Toe")
                {
                    return Angle.Format(d, Global.HomeBaseConfiguration.UnitTOE, true);
                }
                else if (parameter is string s2 && s2 == "Camber")
                {
                    return Angle.Format(d, Global.HomeBaseConfiguration.UnitCamber, true);
                }
                else
                {
                    return Binding.DoNothing;
                }
            }
            else
            {
                return Binding.DoNothing;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string sval)
            {
                // Parsing uses the invariant culture, so text must use '.' as the decimal
                // separator. Text that is not a number throws a FormatException.
                return System.Convert.ToDouble(sval, CultureInfo.InvariantCulture);
            }
            else
            {
                return Binding.DoNothing;
            }
        }
    }
}
