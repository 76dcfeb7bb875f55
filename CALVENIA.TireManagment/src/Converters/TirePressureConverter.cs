/*
 * Converts tire pressures stored in bar into the pressure unit chosen in the home base
 * configuration for display, and converts typed text back into bar. The unit is read from
 * Global.ConfigurationService at every call, so changing it affects the next conversion in either
 * direction. -100000 is the "no value" sentinel: it is shown as an empty string, and empty input
 * is written back as -100000. Unit arithmetic is delegated to CALVENIA.Math.Pressure, through its
 * unit properties when displaying and its From* factories when reading input.
 */
using CALVENIA.Math;
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CALVENIA.TireManagment.Converters
{
    /// <summary>
    /// Convert and ConvertBack each have one case per PressureUnit member they handle, and the two
    /// switches list the same units. A unit added to one switch needs a matching case in the other,
    /// or the value will not round-trip.
    /// </summary>
    public class TirePressureConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double)
            {
                double rawValue = (double)value;

                // Exact equality is used, so only a stored value of exactly -100000 counts as
                // empty.
                if (rawValue == -100000)
                    return string.Empty;

                // The stored number is bar, so it is assigned to Bar, and the selected unit's
                // property is read back from the same object.
                CALVENIA.Math.Pressure convVal = new Math.Pressure()
                {
                    Bar = rawValue,
                };

                switch (Global.ConfigurationService.HomeBaseConfiguration.UnitPressure)
                {
                    case PressureUnit.Millibar:
						// Every case rounds to two decimals, so 2.4567 is shown as 2.46. Units
						// whose values are very small in magnitude can round to 0.
						return System.Math.Round(convVal.Millibar, 2);
                    case PressureUnit.Bar:
						return System.Math.Round(convVal.Bar, 2);
                    case PressureUnit.Pascal:
						return System.Math.Round(convVal.Pascal, 2);
                    case PressureUnit.Atmosphere:
						return System.Math.Round(convVal.Atmosphere, 2);
                    case PressureUnit.InchesOfMercury:
						return System.Math.Round(convVal.InchesOfMercury, 2);
                    case PressureUnit.FootOfMercury:
						return System.Math.Round(convVal.FootOfMercury, 2);
                    case PressureUnit.MillimetersOfMercury:
						return System.Math.Round(convVal.MillimetersOfMercury, 2);
                    case PressureUnit.InchesOfWater:
						return System.Math.Round(convVal.InchesOfWater, 2);
                    case PressureUnit.FootOfWater:
						return System.Math.Round(convVal.FootOfWater, 2);
                    case PressureUnit.PoundsPerSquareInch:
						return System.Math.Round(convVal.PoundsPerSquareInch, 2);
                    case PressureUnit.PoundsPerSquareFoot:
						return System.Math.Round(convVal.PoundsPerSquareFoot, 2);
                    case PressureUnit.TonsUKPerSquareFoot:
						return System.Math.Round(convVal.TonsUKPerSquareFoot, 2);
                    case PressureUnit.TonsUSPerSquareFoot:
						return System.Math.Round(convVal.TonsUSPerSquareFoot, 2);
                    case PressureUnit.KiloPascals:
						return System.Math.Round(convVal.KiloPascals, 2);
                    case PressureUnit.HektoPascal:
						return System.Math.Round(convVal.HektoPascal, 2);
                    case PressureUnit.MegaPascals:
						return System.Math.Round(convVal.MegaPascals, 2);
                    case PressureUnit.MillimetersOfWater:
						return System.Math.Round(convVal.MillimetersOfWater, 2);
                    case PressureUnit.CentimetersOfWater:
						return System.Math.Round(convVal.CentimetersOfWater, 2);
                    case PressureUnit.MetersOfWater:
						return System.Math.Round(convVal.MetersOfWater, 2);
                    case PressureUnit.KgPerSquareCentimeter:
						return System.Math.Round(convVal.KgPerSquareCentimeter, 2);
                    case PressureUnit.TonnesPerSquareCentimeter:
						return System.Math.Round(convVal.TonnesPerSquareCentimeter, 2);
                    case PressureUnit.NewtonsPerSquareCentimeter:
						return System.Math.Round(convVal.NewtonsPerSquareCentimeter, 2);
                    case PressureUnit.NewtonsPerSquareMeter:
						return System.Math.Round(convVal.NewtonsPerSquareMeter, 2);
                    case PressureUnit.KiloNewtonsPerSquareMeter:
						return System.Math.Round(convVal.KiloNewtonsPerSquareMeter, 2);
                    case PressureUnit.Torr:
						return System.Math.Round(convVal.Torr, 2);
                    case PressureUnit.MilliTorr:
						return System.Math.Round(convVal.MilliTorr, 2);
                    // An unmatched unit leaves the switch, and the double is returned unrounded by
                    // the final return.
                    default:
                        break;
                }
            }

            // A boxed int sentinel is also blanked. Any other int, string or null is passed
            // through unchanged.
            if (value is int && (int)value == -100000)
                return string.Empty;

            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
			// value must not be null, because ToString is called on it before any check.
			string newVal = value.ToString();

			// The guard is needed because for an empty string both IndexOf and Length - 1 are -1.
			// Without it, empty input would match the check below and return DoNothing instead of
			// reaching the sentinel.
			if (!string.IsNullOrEmpty(newVal))
            {
                // Text ending in a separator, such as "2,", is still being typed. Returning
                // Binding.DoNothing leaves the source unchanged. Only the first occurrence of each
                // character is compared with the last position.
                if (newVal.IndexOf(',') == newVal.Length - 1 ||
                   newVal.IndexOf('.') == newVal.Length - 1)
                    return Binding.DoNothing;
            }

			// Commas become periods so that both "2,5" and "2.5" parse as 2.5 under the invariant
			// culture.
			if (newVal.IndexOf(',') != -1)
				newVal = newVal.Replace(',', '.');

            // Cleared input stores the sentinel that Convert shows as empty.
            if (string.IsNullOrEmpty(newVal))
                return -100000;

            double retVal = System.Convert.ToDouble(newVal, CultureInfo.InvariantCulture);

            // If the configured unit matches no case, this default-constructed Pressure is what
            // gets returned.
            CALVENIA.Math.Pressure retValconv = new Math.Pressure();

            switch (Global.ConfigurationService.HomeBaseConfiguration.UnitPressure)
            {
                case PressureUnit.Millibar:
					retValconv = Math.Pressure.FromMilliBar(retVal);
                    break;
                case PressureUnit.Bar:
					retValconv = Math.Pressure.FromBar(retVal);
                    break;
                case PressureUnit.Pascal:
					retValconv = Math.Pressure.FromPascal(retVal);
                    break;
                case PressureUnit.Atmosphere:
					retValconv = Math.Pressure.FromAtmosphere(retVal);
                    break;
                case PressureUnit.InchesOfMercury:
					retValconv = Math.Pressure.FromInchesOfMercury(retVal);
                    break;
                case PressureUnit.FootOfMercury:
					retValconv = Math.Pressure.FromFootOfMercury(retVal);
                    break;
                case PressureUnit.MillimetersOfMercury:
					retValconv = Math.Pressure.FromMillimetersOfMercury(retVal);
                    break;
                case PressureUnit.InchesOfWater:
					retValconv = Math.Pressure.FromInchesOfWater(retVal);
                    break;
                case PressureUnit.FootOfWater:
					retValconv = Math.Pressure.FromFootOfWater(retVal);
                    break;
                case PressureUnit.PoundsPerSquareInch:
					retValconv = Math.Pressure.FromPoundsPerSquareInch(retVal);
                    break;
                case PressureUnit.PoundsPerSquareFoot:
					retValconv = Math.Pressure.FromPoundsPerSquareFoot(retVal);
                    break;
                case PressureUnit.TonsUKPerSquareFoot:
					retValconv = Math.Pressure.FromTonsUKPerSquareFoot(retVal);
                    break;
                case PressureUnit.TonsUSPerSquareFoot:
					retValconv = Math.Pressure.FromTonsUSPerSquareFoot(retVal);
                    break;
                case PressureUnit.KiloPascals:
					retValconv = Math.Pressure.FromKiloPascals(retVal);
                    break;
                case PressureUnit.HektoPascal:
					retValconv = Math.Pressure.FromHektoPascal(retVal);
                    break;
                case PressureUnit.MegaPascals:
					retValconv = Math.Pressure.FromMegaPascals(retVal);
                    break;
                case PressureUnit.MillimetersOfWater:
					retValconv = Math.Pressure.FromMillimetersOfWater(retVal);
                    break;
                case PressureUnit.CentimetersOfWater:
					retValconv = Math.Pressure.FromCentimetersOfWater(retVal);
                    break;
                case PressureUnit.MetersOfWater:
					retValconv = Math.Pressure.FromMetersOfWater(retVal);
                    break;
                case PressureUnit.KgPerSquareCentimeter:
					retValconv = Math.Pressure.FromKgPerSquareCentimeter(retVal);
                    break;
                case PressureUnit.TonnesPerSquareCentimeter:
					retValconv = Math.Pressure.FromTonnesPerSquareCentimeter(retVal);
                    break;
                case PressureUnit.NewtonsPerSquareCentimeter:
					retValconv = Math.Pressure.FromNewtonsPerSquareCentimeter(retVal);
                    break;
                case PressureUnit.NewtonsPerSquareMeter:
					retValconv = Math.Pressure.FromNewtonsPerSquareMeter(retVal);
                    break;
                case PressureUnit.KiloNewtonsPerSquareMeter:
					retValconv = Math.Pressure.FromKiloNewtonsPerSquareMeter(retVal);
                    break;
                case PressureUnit.Torr:
					retValconv = Math.Pressure.FromTorr(retVal);
                    break;
                case PressureUnit.MilliTorr:
					retValconv = Math.Pressure.FromMilliTorr(retVal);
                    break;
                default:
                    break;
            }

			// The result is always in bar, the unit Convert expects. For example, with Bar
			// selected, "2,5" becomes "2.5", then FromBar(2.5), and 2.5 is returned.
			return retValconv.Bar;
        }
    }
}
