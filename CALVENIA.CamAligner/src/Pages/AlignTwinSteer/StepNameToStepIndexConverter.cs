/*
 * Turns a step name bound from XAML into its numeric step index by looking it up in the shared
 * ConversionValues table of AlignTwinSteerPage_ViewModel. It returns 0 when the value is not a
 * string, when the table has not been filled yet or when the name is unknown, and converting back
 * throws.
 */
using CALVENIA.CamAligner.HtmlContainerUtils.AlignTwinSteer;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Utilities;
using Stateless;
using Stateless.Graph;
using System;
using System.Runtime.CompilerServices;


namespace CALVENIA.CamAligner.Pages.AlignTwinSteer
{
    internal class StepNameToStepIndexConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string stepName && AlignTwinSteerPage_ViewModel.ConversionValues != null && AlignTwinSteerPage_ViewModel.ConversionValues.ContainsKey(stepName))
            {
                return AlignTwinSteerPage_ViewModel.ConversionValues[stepName];
            }
            return 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
