/*
 * WPF one-way converter that looks up a step name in AdasFLRFLC_ViewModel.ConversionValues and
 * returns the mapped step index.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace CALVENIA.CamAligner.Pages.AdasFLRFLC
{
    internal class StepNameToStepIndexConverter : IValueConverter
    {
        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if ( value is string stepName && AdasFLRFLC_ViewModel.ConversionValues != null && AdasFLRFLC_ViewModel.ConversionValues.ContainsKey( stepName ) )
            {
                return AdasFLRFLC_ViewModel.ConversionValues[stepName];
            }
            // Returns 0 for a non-string value, a null map or an unknown name, so any of these
            // shows as step 0.
            return 0;
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            // One-way only: binding back to the source throws.
            throw new NotSupportedException();
        }
    }
}
