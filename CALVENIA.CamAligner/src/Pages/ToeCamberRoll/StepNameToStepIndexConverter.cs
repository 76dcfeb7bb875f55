/*
 * Converts a step name to its index by looking it up in the static ConversionValues table of the
 * toe/camber/roll view model, for one-way XAML bindings.
 */
using System;
using System.Windows.Data;

namespace CALVENIA.CamAligner.Pages.ToeCamberRoll
{
    class StepNameToStepIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A non-string value, a null table or an unknown key all give 0.
            if (value is string tabKey && ToeCamberRollPage_ViewModel.ConversionValues != null && ToeCamberRollPage_ViewModel.ConversionValues.ContainsKey(tabKey))
            {
                return ToeCamberRollPage_ViewModel.ConversionValues[tabKey];
            }
            else { return 0; }
        }
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
