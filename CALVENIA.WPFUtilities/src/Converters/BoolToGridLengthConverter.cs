/*
 * Maps a bool to a GridLength so a binding can size or collapse a grid row or column. True gives
 * the numeric parameter in GridUnitType units, or Auto when there is no number and the type is
 * Auto; false gives zero pixels.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace CALVENIA.WPFUtilities.Converters
{
	public class BoolToGridLengthConverter : System.Windows.Data.IValueConverter
	{
		public BoolToGridLengthConverter()
		{
			this.GridUnitType = GridUnitType.Auto;
		}

		public GridUnitType GridUnitType { get; set; }

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value != null)
			{
				// A non-null value that is not a bool throws on this cast.
				bool visible = (bool)value;
				if (visible)
				{
					double number;
					// The parameter is parsed with the current culture, so "2" with GridUnitType
					// Star gives 2*. A true value with no numeric parameter and a non-Auto type
					// falls through to zero pixels.
					if (parameter != null && double.TryParse(parameter.ToString(), out number))
					{
						return new GridLength(number, GridUnitType);
					}
					else if (GridUnitType == GridUnitType.Auto)
					{
						return new GridLength(0, GridUnitType.Auto);
					}
				}

				return new GridLength(0, GridUnitType.Pixel);
			}
			// A null value leaves the target's current length unchanged.
			return Binding.DoNothing;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return Binding.DoNothing;
		}
	}
}
