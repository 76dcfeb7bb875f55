/*
 * Registers an attached double property named NumericBoxValue, default 0.0, that any dependency
 * object can hold through GetValue and SetValue.
 */
using System.Windows;

namespace CALVENIA.WPFUtilities
{
    public static class NumericBoxValueProperties
    {
        public static double GetValue(DependencyObject obj)
        {
            // The registration's double type lets this unboxing cast hold.
            return (double)obj.GetValue(NumericBoxValueProperty);
        }

        public static void SetValue(DependencyObject obj, double value)
        {
            obj.SetValue(NumericBoxValueProperty, value);
        }

        public static readonly DependencyProperty NumericBoxValueProperty

            = DependencyProperty.RegisterAttached("NumericBoxValue",
                typeof(double), typeof(NumericBoxValueProperties),
                new FrameworkPropertyMetadata(0.0));
    }
}
