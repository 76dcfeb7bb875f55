using System;
using System.Globalization;
using System.Windows.Data;

namespace CALVENIA.HomeBase.Controls.Settings
{
    /// <summary>
    /// Lets a group of radio buttons share one bool: one button binds directly, the other sets
    /// Inverse so it shows the opposite value.
    /// </summary>
    public class BoolRadioConverter : IValueConverter
    {
        /// <summary>
        /// Gets or sets a value to indicate that this instance should be inversed
        /// </summary>
        public bool Inverse { get; set; }

        /// <summary>
        /// Convert the value
        /// </summary>
        /// <param name="value">The received value</param>
        /// <param name="targetType">The target type</param>
        /// <param name="parameter">Was empty</param>
        /// <param name="culture">The culture</param>
        /// <returns>A bool Value</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws if the bound value is null or not a bool.
            bool val = (bool)value;
            return Inverse ? !val : val;
        }

        /// <summary>
        /// Converts a value back.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value. If the method returns null, the valid null value is used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool val = (bool)value;
            // Returning DoNothing when a button is unchecked means only the button being checked
            // writes to the source.
            if (!val)
                return Binding.DoNothing; // do not set

            // A checked normal button writes true, and a checked inverse button writes false.
            return !Inverse;
        }
    }
}
