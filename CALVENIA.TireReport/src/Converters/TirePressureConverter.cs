/*
 * Converts tire pressure between the bar value held in the bound source and the unit chosen in
 * Global.HomeBaseConfiguration.UnitPressure, for display and editing through WPF bindings. Convert
 * treats the incoming double as bar, wraps it in a Math.Pressure, reads the property for the
 * configured unit and rounds it. ConvertBack parses the typed text, reads it in that same unit
 * through the matching From method, and hands back its Bar value. Both directions use -100000 as a
 * no-value marker that appears as empty text. The unit setting is read on every call, so a changed
 * setting applies to the next conversion without recreating the converter.
 */
using CALVENIA.Metadata;
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;

namespace CALVENIA.TireReport.Converters
{
public class TirePressureConverter : IValueConverter
{
#region Interface methods

public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
{
if (value is double)
{
double pressure = (double)value;
// A source value of -100000 marks a missing reading and is shown as empty text instead of being
// converted.
if (pressure == -100000d)
{
return string.Empty;
}
// The double is taken as bar; the property for the chosen unit gives the display value, rounded to
// two decimals by System.Math.Round, so 2.456 shows as 2.46.
CALVENIA.Math.Pressure p = new Math.Pressure(){ Bar = pressure };
switch (Global.HomeBaseConfiguration.UnitPressure)
{
case Math.PressureUnit.Millibar: return System.Math.Round(p.Millibar, 2);
case Math.PressureUnit.Bar: return System.Math.Round(p.Bar, 2);
case Math.PressureUnit.Pascal: return System.Math.Round(p.Pascal, 2);
case Math.PressureUnit.Atmosphere: return System.Math.Round(p.Atmosphere, 2);
case Math.PressureUnit.InchOfMercury: return System.Math.Round(p.InchesOfMercury, 2);
case Math.PressureUnit.FootOfMercury: return System.Math.Round(p.FootOfMercury, 2);
case Math.PressureUnit.MillimetersOfMercury: return System.Math.Round(p.MillimetersOfMercury, 2);
case Math.PressureUnit.InchesOfWater: return System.Math.Round(p.InchesOfWater, 2);
case Math.PressureUnit.FootOfWater: return System.Math.Round(p.FootOfWater, 2);
case Math.PressureUnit.PoundsPerSquareInch: return System.Math.Round(p.PoundsPerSquareInch, 2);
case Math.PressureUnit.PoundsPerSquareFoot: return System.Math.Round(p.PoundsPerSquareFoot, 2);
case Math.PressureUnit.TonsUKPerSquareFoot: return System.Math.Round(p.TonsUKPerSquareFoot, 2);
case Math.PressureUnit.TonsUSPerSquareFoot: return System.Math.Round(p.TonsUSPerSquareFoot, 2);
case Math.PressureUnit.Kilopascal: return System.Math.Round(p.KiloPascals, 2);
case Math.PressureUnit.Hectopascal: return System.Math.Round(p.HektoPascal, 2);
case Math.PressureUnit.Megapascal: return System.Math.Round(p.MegaPascals, 2);
case Math.PressureUnit.MillimetersOfWater: return System.Math.Round(p.MillimetersOfWater, 2);
case Math.PressureUnit.CentimetersOfWater: return System.Math.Round(p.CentimetersOfWater, 2);
case Math.PressureUnit.MetersOfWater: return System.Math.Round(p.MetersOfWater, 2);
case Math.PressureUnit.KilogramsForcePerSquareCentimeter: return System.Math.Round(p.KgPerSquareCentimeter, 2);
case Math.PressureUnit.TonnesForcePerSquareCentimeter: return System.Math.Round(p.TonnesPerSquareCentimeter, 2);
case Math.PressureUnit.NewtonsPerSquareCentimeter: return System.Math.Round(p.NewtonsPerSquareCentimeter, 2);
case Math.PressureUnit.NewtonsPerSquareMeter: return System.Math.Round(p.NewtonsPerSquareMeter, 2);
case Math.PressureUnit.KilonewtonsPerSquareMeter: return System.Math.Round(p.KiloNewtonsPerSquareMeter, 2);
case Math.PressureUnit.Torr: return System.Math.Round(p.Torr, 2);
case Math.PressureUnit.MilliTorr: return System.Math.Round(p.MilliTorr, 2);
}
}

// Non-double input arrives here and is unboxed as int, so an integer -100000 marker also becomes
// empty text, while any other int is returned unchanged.
if (((int)value) == -100000)
{
return string.Empty;
}

return value;
}

public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
{
// value.ToString() is called without a null check, so the binding must always pass a non-null
// value.
string strValue = value.ToString();
// This emptiness guard matters: for "" IndexOf returns -1 and Length - 1 is also -1, so the
// separator test below would otherwise match.
if (!string.IsNullOrEmpty(strValue))
{
// While a decimal is still being typed, such as "2," or "2.", Binding.DoNothing leaves the source
// untouched; IndexOf finds the first occurrence, so this fires only when that first separator is
// the last character.
if (strValue.IndexOf(',') == strValue.Length - 1 
|| strValue.IndexOf('.') == strValue.Length - 1)
{
// Do nothing 
return Binding.DoNothing;
}
}
// A comma is accepted as decimal separator by turning it into a dot before the invariant-culture
// parse, so "2,5" and "2.5" both give 2.5.
if (strValue.IndexOf(',') != -1)
{
strValue = strValue.Replace(',', '.');
}
// Cleared input stores the -100000 marker, boxed as an int rather than a double.
if (string.IsNullOrEmpty(strValue))
{
return -100000;
}
double tempValue = System.Convert.ToDouble(strValue, CultureInfo.InvariantCulture);
Math.Pressure v = new Math.Pressure();
// The typed number is read in the configured unit and turned back into bar; an unlisted unit
// leaves v as a default-constructed Pressure whose Bar is returned.
switch (Global.HomeBaseConfiguration.UnitPressure)
{
case Math.PressureUnit.Millibar: v = Math.Pressure.FromMilliBar(tempValue); break;
case Math.PressureUnit.Bar: v = Math.Pressure.FromBar(tempValue); break;
case Math.PressureUnit.Pascal: v = Math.Pressure.FromPascal(tempValue); break;
case Math.PressureUnit.Atmosphere: v = Math.Pressure.FromAtmosphere(tempValue); break;
case Math.PressureUnit.InchOfMercury: v = Math.Pressure.FromInchesOfMercury(tempValue); break;
case Math.PressureUnit.FootOfMercury: v = Math.Pressure.FromFootOfMercury(tempValue); break;
case Math.PressureUnit.MillimetersOfMercury: v = Math.Pressure.FromMillimetersOfMercury(tempValue); break;
case Math.PressureUnit.InchesOfWater: v = Math.Pressure.FromInchesOfWater(tempValue); break;
case Math.PressureUnit.FootOfWater: v = Math.Pressure.FromFootOfWater(tempValue); break;
case Math.PressureUnit.PoundsPerSquareInch: v = Math.Pressure.FromPoundsPerSquareInch(tempValue); break;
case Math.PressureUnit.PoundsPerSquareFoot: v = Math.Pressure.FromPoundsPerSquareFoot(tempValue); break;
case Math.PressureUnit.TonsUKPerSquareFoot: v = Math.Pressure.FromTonsUKPerSquareFoot(tempValue); break;
case Math.PressureUnit.TonsUSPerSquareFoot: v = Math.Pressure.FromTonsUSPerSquareFoot(tempValue); break;
case Math.PressureUnit.Kilopascal: v = Math.Pressure.FromKiloPascals(tempValue); break;
case Math.PressureUnit.Hectopascal: v = Math.Pressure.FromHektoPascal(tempValue); break;
case Math.PressureUnit.Megapascal: v = Math.Pressure.FromMegaPascals(tempValue); break;
case Math.PressureUnit.MillimetersOfWater: v = Math.Pressure.FromMillimetersOfWater(tempValue); break;
case Math.PressureUnit.CentimetersOfWater: v = Math.Pressure.FromCentimetersOfWater(tempValue); break;
case Math.PressureUnit.MetersOfWater: v = Math.Pressure.FromMetersOfWater(tempValue); break;
case Math.PressureUnit.KilogramsForcePerSquareCentimeter: v = Math.Pressure.FromKgPerSquareCentimeter(tempValue); break;
case Math.PressureUnit.TonnesForcePerSquareCentimeter: v = Math.Pressure.FromTonnesPerSquareCentimeter(tempValue); break;
case Math.PressureUnit.NewtonsPerSquareCentimeter: v = Math.Pressure.FromNewtonsPerSquareCentimeter(tempValue); break;
case Math.PressureUnit.NewtonsPerSquareMeter: v = Math.Pressure.FromNewtonsPerSquareMeter(tempValue); break;
case Math.PressureUnit.KilonewtonsPerSquareMeter: v = Math.Pressure.FromKiloNewtonsPerSquareMeter(tempValue); break;
case Math.PressureUnit.Torr: v = Math.Pressure.FromTorr(tempValue); break;
case Math.PressureUnit.MilliTorr: v = Math.Pressure.FromMilliTorr(tempValue); break;
}
return v.Bar;
}
#endregion // Interface methods
}
}
