/*
 * Chooses a fill, a border brush or a border thickness for a tread-depth display from two bound
 * values: a depth and an int season code, where 0 selects the winter limits and any other value
 * selects summer. Depths at or below the legal minimum show red, depths between the minimum and
 * the warning level show dark orange, and depths at or above the warning level show lime green,
 * each with thickness 3. Inputs that cannot be parsed keep a pale fill with a grey border of
 * thickness 1.
 */
namespace CALVENIA.TireManagment.Converters
{
	using CALVENIA.HomeBase;
	using CALVENIA.WPFUtilities;
	using System;
	using System.Windows.Data;
	using System.Windows.Media;

    internal class TreadDepthToColorConverter : IMultiValueConverter
    {
		public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			string color = "#FFFFEDB7";
			string borderbrushColor = "#FFB4B4B4";
			int thickness = 1;

			// values needs at least two entries, and the second must be a boxed int. Any other
			// type keeps the default look.
			if (double.TryParse(System.Convert.ToString(values[0], System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double tdPassed) && values[1] is int &&
				int.TryParse(values[1].ToString(), out int tcPassed))
			{
				var treadDepth = Global.ConfigurationService.HomeBaseConfiguration.RoadLegalMinimumTireTreadDepth;
				var necessaryTD = tcPassed == 0 ? treadDepth.LegalMinimumTreadDepthWinter : treadDepth.LegalMinimumTreadDepthSummer;
				var warningTD = tcPassed == 0 ? treadDepth.WarningTreadDepthWinter : treadDepth.WarningTreadDepthSummer;

				// The sentinel is excluded from red. With ordinary positive limits, it also fails
				// both later tests and keeps the default look. Example: summer limits of 1.6 and 3
				// make a depth of 2.0 dark orange.
				if (tdPassed <= necessaryTD && tdPassed != -100000)
				{
					// Red
					color = borderbrushColor = Colors.Red.ToString();
					thickness = 3;
				}
				else if (tdPassed > necessaryTD && tdPassed < warningTD)
				{
					// Dark orange
					color = borderbrushColor = Colors.DarkOrange.ToString();
					thickness = 3;
				}
				else if (tdPassed >= warningTD)
				{
					// Lime green
					color = borderbrushColor = Colors.LimeGreen.ToString();
					thickness = 3;
				}
			}

			// ConverterParameter selects which of the three results is returned. A missing or
			// unknown parameter returns null.
			switch (parameter as string)
			{
				case "thickness":
					return new System.Windows.Thickness()
					{
						Bottom = thickness,
						Left = thickness,
						Right = thickness,
						Top = thickness
					};
				case "fill":
					return (SolidColorBrush)(new BrushConverter().ConvertFromString(color));
				case "borderBrush":
					return (SolidColorBrush)(new BrushConverter().ConvertFromString(borderbrushColor));
			}

			return null;
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
