/*
 * Converts a step name into the step index stored in the static
 * RadarCalibration_ViewModel.ConversionValues table. A non-string value, a null table or an
 * unknown name yields 0. ConvertBack throws NotSupportedException, so this converter only works in
 * one-way bindings.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CALVENIA.CamAligner.Pages.RadarCalib
{
    class StepNameToStepIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var str = value as string;
            if (str != null && RadarCalibration_ViewModel.ConversionValues != null)
            {
                // Checking ContainsKey first avoids a KeyNotFoundException when the name is
                // unknown.
                if (RadarCalibration_ViewModel.ConversionValues.ContainsKey(str))
                    return RadarCalibration_ViewModel.ConversionValues[str];
            }

            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
