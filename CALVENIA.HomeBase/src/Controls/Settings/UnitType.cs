/*
 * Turns the angle, length and pressure unit enums into their underlying int and back, so unit
 * choices can be bound as plain numbers. Each converter returns Binding.DoNothing for null, which
 * leaves the other side of the binding unchanged. UnitType pairs a display name with an int unit
 * code.
 */
using CALVENIA.Math;
using System;
using System.Windows.Data;

namespace CALVENIA.HomeBase.Controls.Settings
{
    [ValueConversion(typeof(CALVENIA.Math.AngleUnit), typeof(int))]
    public class AngleUnitConverter : IValueConverter
    {
        /// <summary>
        /// Unboxes the enum and returns its underlying number; an enum member with value 2 becomes
        /// 2. A value of any other type throws InvalidCastException.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value != null)
            {
                CALVENIA.Math.AngleUnit unit = (CALVENIA.Math.AngleUnit)value;
                return (int)unit;
            }
            // Binding.DoNothing makes WPF skip the update instead of writing null.
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if(value != null)
            {
                // Any int is accepted, including numbers that match no defined member, because
                // enum casts do no range check.
                int unit = (int)value;
                return (CALVENIA.Math.AngleUnit)unit;
            }
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Same pattern as AngleUnitConverter, for LenghtUnit.
    /// </summary>
    [ValueConversion(typeof(CALVENIA.Math.LenghtUnit), typeof(int))]
    public class LengthUnitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                CALVENIA.Math.LenghtUnit unit = (CALVENIA.Math.LenghtUnit)value;
                return (int)unit;
            }
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                int unit = (int)value;
                return (CALVENIA.Math.LenghtUnit)unit;
            }
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Same pattern again, for PressureUnit.
    /// </summary>
    [ValueConversion(typeof(CALVENIA.Math.PressureUnit), typeof(int))]
    public class PressureUnitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                CALVENIA.Math.PressureUnit unit = (CALVENIA.Math.PressureUnit)value;
                return (int)unit;
            }
            return Binding.DoNothing;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                int unit = (int)value;
                return (CALVENIA.Math.PressureUnit)unit;
            }
            return Binding.DoNothing;
        }
    }

    /// <summary>
    /// Name is for display and Unit holds the int code the converters produce. ToString returns
    /// Name, so controls that render items with ToString show the name.
    /// </summary>
    public class UnitType
    {
        public UnitType(string name, int unit)
        {
            Name = name;
            Unit = unit;
        }

        public string? Name { get; }
        public int Unit { get; }

        public override string? ToString()
        {
            return Name;
        }
    }
}
