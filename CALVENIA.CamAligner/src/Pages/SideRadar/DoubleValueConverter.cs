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
                // The text is read in the unit Convert shows it in, chosen by the same parameter, and
                // returned in mm/m; any other parameter reads it as mm/m. Parsing uses the invariant
                // culture, so text must use '.' as the decimal separator. Text that is not an angle
                // in that unit throws a FormatException.
                AngleUnit unit = (parameter as string) switch { "Toe" => Global.HomeBaseConfiguration.UnitTOE, "Camber" => Global.HomeBaseConfiguration.UnitCamber, _ => AngleUnit.MillimeterMeter };
                switch (unit)
                {
                    case AngleUnit.DecimalDegrees:
                    case AngleUnit.TwoDecimalDegrees:
                        return Angle.FromDegrees(System.Convert.ToDouble(sval.TrimEnd('°'), CultureInfo.InvariantCulture)).MillimetersPerMeter;
                    case AngleUnit.MillimeterMeter:
                    case AngleUnit.Milliradians:
                        return System.Convert.ToDouble(sval, CultureInfo.InvariantCulture);
                    case AngleUnit.DegreesFraction:
                        return Angle.ParseDecimalFraction(sval).MillimetersPerMeter;
                    case AngleUnit.InchFraction:
                        // The inverse of the inch fraction over the 1.016 m wheel that Angle.Format uses.
                        return Angle.FromRadians(Angle.ParseDecimalFraction(sval.TrimEnd('"')).Degrees * 0.0254 / 1.016).MillimetersPerMeter;
                    default:
                        return Angle.ParseDms(sval).MillimetersPerMeter;
                }
            }
            else
            {
                return Binding.DoNothing;
            }
        }
    }
}
