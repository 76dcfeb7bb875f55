/*
 * WPF binding converter that maps a step name to the value stored for it in the shared
 * SideRadarPage_ViewModel.ConversionValues lookup; it converts one way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CALVENIA.CamAligner.Pages.SideRadar
{
    internal class StepNameToStepIndexConverter : IValueConverter
    {  
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is string stepstring &&
                SideRadarPage_ViewModel.ConversionValues != null &&
                SideRadarPage_ViewModel.ConversionValues.ContainsKey(stepstring))
            {
                return SideRadarPage_ViewModel.ConversionValues[stepstring];
            }
            else
            {
                // Non-string values, a null lookup or an unknown name all give 0.
                return 0;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
