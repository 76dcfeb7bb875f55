/*
 * Converts a state name string from the caster view model into its step index for binding, using
 * the shared ConversionValues table. The conversion is one-way only.
 */
namespace CALVENIA.CamAligner.Pages.AlignCaster
{
    #region

    using System;
    using System.Globalization;
    using System.Windows.Data;

    #endregion

    internal class StepNameToStepIndexConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Returns 0 for a non-string value, an unknown name, or a table that has not been
            // built yet.
            if (value is string stateName && AlignCasterPage_ViewModel.ConversionValues != null
                                          && AlignCasterPage_ViewModel.ConversionValues.ContainsKey(stateName))
            {
                return AlignCasterPage_ViewModel.ConversionValues[stateName];
            }

            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
