using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;
using CALVENIA.Homebase.Reports.Models;
using System;

namespace CALVENIA.HomeBase.Reports.Calibration
{
    /// <seealso cref="CALVENIA.Homebase.Reports.Models.ReportModel" />
    internal class CalibrationReportModel : ReportModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CalibrationReportModel"/> class.
        /// </summary>
        /// <param name="header">The header.</param>
        /// <param name="footer">The footer.</param>
        /// <param name="display">if set to <c>true</c> [display].</param>
        public CalibrationReportModel(
            CustomHeaderModel header,
            FooterModel footer,
            bool display) : base(ReportTypes.HB_CALIBRATION)
        {

            this.Display = display;


            dynamic translation = ServiceManager.Services.Service<ILanguageService>().Translate;
            // Overwrites ReportType on the passed header instance rather than on a copy.
            header.ReportType = translation.Calibration;
            // Building the content queries devices, plugins and stored calibrations right away,
            // inside this constructor.
            CalibrationReportContentModel content = new CalibrationReportContentModel();
            this.AddPage(
                new PageModel(
                    header,
                    footer,
                    content
                ));
        }
    }
}

namespace CALVENIA.HomeBase.Reports.Calibration.Converters
{
    /// <seealso cref="System.Windows.Data.IValueConverter" />
    public class CalibrationResultConverter : System.Windows.Data.IValueConverter
    {
        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns <see langword="null" />, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            dynamic translaiton = ServiceManager.Services.Service<ILanguageService>().Translate;
            // A null value, such as a placeholder's unset Success, shows as "---".
            if (value == null)
                return "---";

            // A bool comes from a tread reader's Success: true shows success and false shows
            // failure.
            if (value is bool)
            {
                var blVal = (bool)value;
                return blVal ? translaiton.Success : translaiton.Failure;
            }
            if (value is int)
            {
                var calVal = (int)value;
                // -1 marks a placeholder, 0 is success and 2 is failure. Any other value,
                // including 1, shows as an error.
                switch (calVal)
                {
                    case -1:
                        return "---";
                    case 0:
                        return translaiton.Success;
                    case 2:
                        return translaiton.Failure;
                    default:
                        return translaiton.Error;
                }
            }
            // Values of any other type show as empty text.
            return "";
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns <see langword="null" />, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
