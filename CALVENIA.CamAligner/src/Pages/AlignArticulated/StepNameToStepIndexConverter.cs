/*
 * Turns a step name into its step index for WPF bindings by looking it up in the static
 * AlignArticulatedPage_ViewModel.ConversionValues dictionary. A value that is not a string, a null
 * dictionary or an unknown name gives 0, and converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CALVENIA.CamAligner.Pages.AlignArticulated
{
    internal class StepNameToStepIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if ((value is string name) && (AlignArticulatedPage_ViewModel.ConversionValues != null)
                && AlignArticulatedPage_ViewModel.ConversionValues.ContainsKey(name))
            {
                return AlignArticulatedPage_ViewModel.ConversionValues[name];
            }

            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
