using System;
using System.Globalization;
using System.Windows.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Math;

namespace CALVENIA.HomeBase.Converters;

/// <summary>
/// Shows stored mm/m limits in the unit set by UnitSteeringWheel, and turns typed text back into
/// mm/m.
/// </summary>
internal class AngleUnitConverter : IValueConverter
{
    #region IValueConverter Members

    /// <summary>
    /// Converts a value.
    /// </summary>
    /// <param name="value">The value produced by the binding source.</param>
    /// <param name="targetType">The type of the binding target property.</param>
    /// <param name="parameter">The converter parameter to use.</param>
    /// <param name="culture">The culture to use in the converter.</param>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // ToString and TryParse both use the current culture, so a boxed double round-trips. Text
        // that does not parse shows as empty.
        if (double.TryParse(value.ToString(), out var val))
        {
            // -100000 is the "not set" value from AxleType and FrameType, shown as an empty field.
            if (val == -100000) return string.Empty;

            var angle = Angle.FromMillimetersPerMeter(val);
            angle.NoUnitUsed = true;

            switch (ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration.UnitSteeringWheel)
            {
                case AngleUnit.Degree:
                {
                    return angle.ToStringDecimalDegrees();
                }
                case AngleUnit.MillimetersPerMeter:
                {
                    return angle.ToStringMillimetersPerMeter(2);
                }
                case AngleUnit.DegreeMinutes:
                {
                    return angle.ToStringDegMin();
                }
                case AngleUnit.DegreeDecimalFraction:
                {
                    return angle.ToStringDegreesFraction();
                }
                // An unknown unit setting shows the raw mm/m number.
                default:
                    return val;
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Converts a value.
    /// </summary>
    /// <param name="value">The value that is produced by the binding target.</param>
    /// <param name="targetType">The type to convert to.</param>
    /// <param name="parameter">The converter parameter to use.</param>
    /// <param name="culture">The culture to use in the converter.</param>
    /// <returns>
    /// A converted value. If the method returns null, the valid null value is used.
    /// </returns>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Returning Binding.DoNothing leaves the source untouched while text such as "12," or "3/"
        // is still being typed, so partial input is not parsed and rewritten.
        var text = value.ToString();

        // Do not convert while the input ends with a separator
        if (!string.IsNullOrEmpty(text) && (text.IndexOf(',') == text.Length - 1 ||
                                            text.IndexOf('.') == text.Length - 1 ||
                                            text.IndexOf('/') ==
                                            text.Length - 1))
        {
            return Binding.DoNothing;
        }

        // Clearing the field stores -100000, which Convert shows as empty again.
        if (string.IsNullOrEmpty(text))
        {
            return -100000;
        }

        // Convert comma to decimal
        // Handle different cultures
        var pos = text.IndexOf(',');
        // Every comma becomes a dot, so "1,5" and "1.5" both parse as 1.5 under InvariantCulture.
        if (pos != -1) text = text.Replace(',', '.');

        // Every branch returns mm/m, the unit AxleType holds, whatever unit was typed.
        switch (ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration
                    .UnitSteeringWheel)
        {
            case AngleUnit.Degree:
            {
                var angle = Angle.FromDegrees(System.Convert.ToDouble(text, CultureInfo.InvariantCulture));
                return angle.MillimetersPerMeter;
            }
            case AngleUnit.MillimetersPerMeter:
            {
                return System.Convert.ToDouble(text, CultureInfo.InvariantCulture);
            }
            case AngleUnit.DegreeMinutes:
            {
                var angle = Angle.ParseDms(text);
                return angle.MillimetersPerMeter;
            }
            case AngleUnit.DegreeDecimalFraction:
            {
                var angle = Angle.ParseDecimalFraction(text);
                return angle.MillimetersPerMeter;
            }
        }

        // Reached only for an unknown unit setting. The text is then taken as mm/m.
        return System.Convert.ToDouble(text, CultureInfo.InvariantCulture);
    }

    #endregion
}
