/*
 * Converts a vehicle type to its display text for WPF bindings, and maps text back to the integer
 * value of the cs.VehicleTypes member whose name matches it.
 */
using System;
using System.Windows.Data;

namespace CALVENIA.HomeBase.Controls
{
    public class VehicleTypeStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // The text is compared with each member's name. A match returns that member's
            // underlying int, not the enum value. No match returns Binding.DoNothing, so the bound
            // source keeps its value.
            foreach (var type in Enum.GetValues(typeof(cs.VehicleTypes)))
            {
                var t = (cs.VehicleTypes) type;
                if (value.ToString() == t.ToString())
                {
                    return (int) type;
                }
            }

            return Binding.DoNothing;
        }
    }
}
