using System;
using System.Globalization;
using System.Windows.Data;

namespace CALVENIA.CamAligner.Pages.RunoutNormal
{
    /// <summary>
    /// <see cref="IValueConverter" /> used to convert the name of the current
    /// <see cref="RunoutNormalCalibrationStepBase" /> step into a value we can use for the
    /// the current step index in the progress bar.
    /// </summary>
    internal class StepNameToStepIndexConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The lookup table may not be built yet when the binding first runs, so it is checked
            // for null before the key lookup.
            if (value is string steName &&
                RunoutNormalCalibrationPage_ViewModel.ConversionValues != null &&
                RunoutNormalCalibrationPage_ViewModel.ConversionValues.ContainsKey(steName))
                return RunoutNormalCalibrationPage_ViewModel.ConversionValues[steName];
            // A null, non-string or unknown step name shows as position 0 on the progress bar.
            return 0;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only, since the progress bar never writes a step back.
            throw new NotSupportedException();
        }
    }
}
