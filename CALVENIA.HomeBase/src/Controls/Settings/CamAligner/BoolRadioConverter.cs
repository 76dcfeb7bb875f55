using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CALVENIA.HomeBase.Controls.Settings.CamAligner
{
    /// <summary>
    /// Converter for radio buttons
    /// </summary>
    public class BoolRadioConverter : IValueConverter
    {
        /// <summary>
        /// Inverse
        /// </summary>
        public bool Inverse { get; set; }

        /// <summary>
        /// Converts the value to an object which is a bool and is either true or false
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <param name="targetType">The type of the value to convert</param>
        /// <param name="parameter">The parameter</param>
        /// <param name="culture">The culture</param>
        /// <returns>The converted bool value</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound source must be a bool. A null or non-bool value throws
            // InvalidCastException.
            bool val = (bool)value;
            return Inverse ? !val : val;
        }

        /// <summary>
        /// Converts the bool value to go back to the source object of the binding
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <param name="targetType">The type of the value to convert</param>
        /// <param name="parameter">The parameter</param>
        /// <param name="culture">The culture</param>
        /// <returns>The converted value to go back with</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool val = (bool)value;
            // Only a newly checked button writes back. Unchecking returns DoNothing, so the source
            // keeps the value the sibling button just set. With Inverse, checking writes false.
            return !val ? Binding.DoNothing : Inverse ? !val : val;
        }
    }

}
