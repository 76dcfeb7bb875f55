/*
 * Picks a background brush from a CustomErrorType's Severity: the pale colour for Success, and
 * Tomato for Error or for any value that is not a CustomErrorType.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace CALVENIA.WPFUtilities.Converters
{
	public class CustomErrorTypeSeverityToSolidColor : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value is CustomErrorType errType)
			{
				Color tooltipBackgroundColor = new Color()
				{
					A = 0xFF,
					R = 0xFF,
					G = 0xFD,
					B = 0xBC
				}; // Fade Tooltip Yellowish

				if (errType.Severity == Severity.Success)
				{
					return new SolidColorBrush()
					{
						Color = tooltipBackgroundColor
					};
				} else if (errType.Severity == Severity.Error)
				{
					return new SolidColorBrush(Colors.Tomato);
				}
			}
			else
			{
				return new SolidColorBrush(Colors.Tomato);
			}

			// Reached only for a CustomErrorType whose Severity is neither Success nor Error, so
			// the binding receives null.
			return null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
