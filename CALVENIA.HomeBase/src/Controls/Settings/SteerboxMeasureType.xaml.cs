using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.HomeBase.Services;

namespace CALVENIA.HomeBase.Controls.Settings
{
    /// <summary>
    /// Interaction logic for SteerboxMeasureType.xaml
    /// </summary>
    public partial class SteerboxMeasureType : UserControl
	{
		public string GroupName
		{
			get => (string)GetValue(GroupNameProperty);
			set => SetValue(GroupNameProperty, value);
		}

		/// <summary>
		/// Registered without metadata, so the default value is null.
		/// </summary>
		public static readonly DependencyProperty GroupNameProperty = DependencyProperty.Register("GroupName", typeof(string), typeof(SteerboxMeasureType));

		/// <summary>
		/// Initializes a new instance of the <see cref="SteerboxMeasureType"/> class.
		/// </summary>
		public SteerboxMeasureType()
        {
            // Set before InitializeComponent so the XAML bindings find it when they are created.
            // The anonymous object's values are read once here and never raise change
            // notifications. CurrentLoggedInEmployee must be non-null at this point.
            DataContext = new { GroupName, HomeBaseConfiguration = ServiceManager.Services.Service<IConfigurationService>().HomeBaseConfiguration, Language = ServiceManager.Services.Service<ILanguageService>().Translate, IsEmplyAdmin = ServiceManager.Services.Service<ICommandService>().OrderSubject.CurrentLoggedInEmployee.IsAdmin };
            InitializeComponent();
        }
    }

    /// <summary>
    /// Converter for enum selectors
    /// </summary>
    /// <seealso cref="IValueConverter" />
    public class EnumRadioConverter : IValueConverter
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
        public object Convert(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            // A null or unrecognized parameter falls back to BasedOnAxleType. The string cases
            // match only exact, case-sensitive text.
            var type = cs.SteerboxMeasureType.BasedOnAxleType;
            switch (parameter)
            {
                case "SingleSidedSteeringbox":
                    type = cs.SteerboxMeasureType.SingleSidedSteeringbox;
                    break;
                case "DoubleSidedSteeringbox":
                    type = cs.SteerboxMeasureType.DoubleSidedSteeringbox;
                    break;
                case "BasedOnAxleType":
                    type = cs.SteerboxMeasureType.BasedOnAxleType;
                    break;
            }
            // True when the bound value is this radio button's member; a null value gives null.
            return value?.Equals(type);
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
        public object ConvertBack(object value, System.Type targetType, object parameter, CultureInfo culture)
        {
            var type = cs.SteerboxMeasureType.BasedOnAxleType;
            switch (parameter)
            {
                case "SingleSidedSteeringbox":
                    type = cs.SteerboxMeasureType.SingleSidedSteeringbox;
                    break;
                case "DoubleSidedSteeringbox":
                    type = cs.SteerboxMeasureType.DoubleSidedSteeringbox;
                    break;
                case "BasedOnAxleType":
                    type = cs.SteerboxMeasureType.BasedOnAxleType;
                    break;
            }
            // Only a checked button writes its member back; unchecking returns Binding.DoNothing
            // so it cannot overwrite the value the newly checked button set.
            return value != null && value.Equals(true) ? type : Binding.DoNothing;
        }
    }
}
