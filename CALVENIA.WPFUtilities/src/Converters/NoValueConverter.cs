using System.Globalization;
using System.Windows.Data;

namespace CALVENIA.WpfUtilities.Converters
{
	/// <summary>
	/// Converts a <see cref="double"/> into either "---" if the <see cref="double"/> has the value
	///		-100000
	///	or appropriate string if the parameter is supplied.
	/// Surface parameters
	///		Width, Size, Ratio, Milage
	///	</summary>
    public class NoValueConverter : IValueConverter
    {
		/// <summary>
		/// The parameter picks a labelled placeholder; an unknown or missing parameter falls back
		/// to "---". The value must be a boxed double, or the cast throws.
		/// </summary>
		public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			string parameterValue = string.Empty;
			string errorValue = string.Empty;
			if ( parameter != null )
			{
				parameterValue = (string)parameter;
			}

			switch ( parameterValue )
			{
				case "Width":
					errorValue = "Width: no information";
					break;
				case "Ratio":
					errorValue = "Ratio: no information";
					break;
				case "Milage":
					errorValue = "Milage: no information";
					break;
				case "Size":
					errorValue = "Size: no information";
					break;
				default:
					break;
			}

			if ( ((double)value) == -100000 )
			{
				if ( string.IsNullOrEmpty(errorValue) )
				{
					return "---";
				}
				else
				{
					return errorValue;
				}
			}
			else
			{
				// Real values come back as a rounded double, e.g. 12.345 becomes 12.3, not as a
				// string.
				return System.Math.Round((double)value, 1);
			}
		}

		/// <summary>
		/// Display only; the placeholder text cannot be turned back into a number.
		/// </summary>
		public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			throw new System.NotSupportedException();
		}
    }
}
