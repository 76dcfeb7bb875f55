using CALVENIA.HomeBase.cs;
using System;

namespace CALVENIA.HomeBase.Controls
{
    public class VehicleTypeStringConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Converts the <see cref="VehicleTypes"/> <see langword="enum"/> value to
        /// its <see langword="string"/> in the <see cref="System.Windows.Controls.ComboBox"/>
        /// of vehicle types
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value.ToString();
        }

        /// <summary>
        /// Converts the <see langword="string"/> in the <see cref="System.Windows.Controls.ComboBox"/>
        /// of vehicle types to the corresponding <see cref="VehicleTypes"/> <see langword="enum"/>
        /// value
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Matches the string against each enum name and returns the underlying int, not the
            // enum, which fits the int VehicleType set in SetVehicleType.
            foreach (int val in Enum.GetValues(typeof(VehicleTypes)))
            {
                VehicleTypes type = (VehicleTypes)val;
                if (value.ToString() == type.ToString())
                {
                    return val;
                }
            }
            // An unmatched string leaves the bound source unchanged.
            return System.Windows.Data.Binding.DoNothing;
        }
    }
}
