/*
 * Converts between nullable enum values and their bound representation for WPF, showing null as
 * the text "None" and turning "None" back into null. Its constructor is private, so callers use
 * the one shared instance from the static property.
 */
using System;
using System.Windows.Data;

namespace CALVENIA.HomeBase.Utils
{
    public class NullableEnumConverter : IValueConverter
    {
        const string _nullString = "None";

        #region Singleton concrete implementation

        static NullableEnumConverter()
        {
            _instance = new NullableEnumConverter();
        }

        private NullableEnumConverter()
        {
        }

        private static readonly NullableEnumConverter _instance;
        public static NullableEnumConverter Instance
        {
            get { return _instance; }
        }
        #endregion

        public object Convert(object value, Type targetType,
           object parameter, System.Globalization.CultureInfo culture)
        {
            return value ?? _nullString;
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, System.Globalization.CultureInfo culture)
        {
            // The enum type comes from the parameter's runtime type, so the parameter must be a
            // value of the target enum; with no parameter the placeholder text is returned instead
            // of an enum.
            if (parameter == null)
            {
                return _nullString;
            }

            Type parameterType = parameter.GetType();

            // Given a parameter of some enum type, "None" or null gives null, and a member name
            // such as "Red" is parsed into that enum. A name the enum lacks makes Enum.Parse throw
            // ArgumentException.
            return (value == null || value.ToString().Equals(_nullString)) ?
                            null :
                            System.Convert.ChangeType(
                               Enum.Parse(parameterType, value.ToString()),
                               parameterType);
        }
    }
}
