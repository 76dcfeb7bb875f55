using System.Globalization;
using System.Windows.Data;

namespace CALVENIA.WpfUtilities.Converters
{
	/// <summary>
	/// Converts a double into either "" if the double has the value -100000
	/// or passes the value through otherwise.
	/// </summary>
    public class EmptyValueConverter : IValueConverter
    {
		/// <summary>
		/// Used for
		/// <list type="bullet">
		/// <item>Width-value</item>
		/// <item>Ratio-value</item>
		/// <item>Size-value</item>
		/// </list>
		/// </summary>
		public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			// Only double and int are handled; any other boxed type, or null, makes the int cast
			// throw.
			if ( value is double )
			{
				if ( ((double)value) == -100000 )
				{
					return string.Empty;
				}
				else
				{
					return value;
				}
			}
			else
			{
				if ( ((int)value) == -100000 )
				{
					return string.Empty;
				}
				else
				{
					return value;
				}
			}
		}

		public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
		{
			string usableValue;

			usableValue = value.ToString();

			if ( string.IsNullOrEmpty(usableValue) == false )
			{
				// A trailing separator, as in "12," while typing, leaves the source unchanged so
				// the user can keep typing.
				if ( usableValue.IndexOf(',') == (usableValue.Length - 1) || usableValue.IndexOf('.') == (usableValue.Length - 1) )
				{
					return Binding.DoNothing;
				}
			}

			// Both comma and dot are read as the decimal point, so "12,5" parses as 12.5.
			if ( usableValue.IndexOf(',') != -1 )
			{
				usableValue = usableValue.Replace(',', '.');
			}

			// Clearing the field stores the no-value marker -100000 rather than zero.
			if ( string.IsNullOrEmpty(usableValue) == true )
			{
				return -100000;
			}

			return System.Convert.ToDouble(usableValue, CultureInfo.InvariantCulture);
		}
    }
}
