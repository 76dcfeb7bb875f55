/*
 * Maps a step name string to its floor-reference step index stored in
 * FloorReferencePage_ViewModel.ConversionValues, so "Step2Done" gives 2. Unknown names, non-string
 * values or a table not yet built by a view model constructor give 0.
 */
using System;

namespace CALVENIA.CamAligner.Pages.FloorReference
{
    internal class StepNameToStepIndexConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string stepName && FloorReferencePage_ViewModel.ConversionValues != null && FloorReferencePage_ViewModel.ConversionValues.ContainsKey(stepName))
            {
                return FloorReferencePage_ViewModel.ConversionValues[stepName];
            }
            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
