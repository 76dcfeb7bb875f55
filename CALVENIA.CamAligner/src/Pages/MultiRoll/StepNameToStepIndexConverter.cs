using System;
using System.Windows.Data;

namespace CALVENIA.CamAligner.Pages.MultiRoll
{
    /// <summary>
    /// Looks up the step index for a step name in the shared
    /// MultiRollPage_ViewModel.ConversionValues table; one-way only.
    /// </summary>
    internal class StepNameToStepIndexConverter : IValueConverter
    {
        /// <summary>Converts the specified value.</summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>An <see cref="object"/>.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string modelName && MultiRollPage_ViewModel.ConversionValues != null
                && MultiRollPage_ViewModel.ConversionValues.ContainsKey(modelName))
            {
                return MultiRollPage_ViewModel.ConversionValues[modelName];
            }

            // A null value, a non-string value, a missing table or an unknown name all map to step
            // 0, so a binding never gets null.
            return 0;
        }

        /// <summary>Converts the back.</summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <exception cref="NotImplementedException"></exception>
        /// <returns>An <see cref="object"/>.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only used one-way; binding back from index to name throws.
            throw new NotImplementedException();
        }
    }
}
