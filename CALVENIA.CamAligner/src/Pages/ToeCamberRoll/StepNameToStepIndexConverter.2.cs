/*
 * Converts a step name to the index stored in the view model's static ConversionValues table. It
 * returns 0 when the value is not a string, the table is null, or the name is absent.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CALVENIA.CamAligner.Pages.ToeCamberRoll
{
    class StepNameToStepIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string v && ToeCamberRollPage_ViewModel.ConversionValues != null && ToeCamberRollPage_ViewModel.ConversionValues.ContainsKey(v))
            {
                return ToeCamberRollPage_ViewModel.ConversionValues[v];
            }

            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Supports one-way binding only, and a write-back throws.
            throw new NotSupportedException();
        }
    }
}
