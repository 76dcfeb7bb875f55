/*
 * Converts a step name into its index through the shared
 * AlignOffsetPage_ViewModel.ConversionValues table, for one-way bindings only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.cs;

namespace CALVENIA.CamAligner.Pages.FramePages.AlignOffset
{
    internal class StepNameToStepIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns 0 when the value is not a string, the table is null, or the name is absent,
            // so those cases look the same as a step mapped to 0.
            if (value is string stepName && AlignOffsetPage_ViewModel.ConversionValues != null && AlignOffsetPage_ViewModel.ConversionValues.ContainsKey(stepName))
            {
                return AlignOffsetPage_ViewModel.ConversionValues[stepName];
            }
            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Throws on any attempt at a reverse binding.
            throw new NotSupportedException();
        }
    }
}
