// A plain stand-in for MaterialDesignThemes.Wpf (Material Design styling), which is not served: the
// attached property holds the value the XAML sets; no Material Design style reads it.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://materialdesigninxaml.net/winfx/xaml/themes", "MaterialDesignThemes.Wpf")]

namespace MaterialDesignThemes.Wpf
{
    public static class CheckBoxAssist
    {
        public static readonly DependencyProperty CheckBoxSizeProperty = DependencyProperty.RegisterAttached(
            "CheckBoxSize", typeof(double), typeof(CheckBoxAssist), new PropertyMetadata(18.0));

        public static void SetCheckBoxSize(DependencyObject element, double value) => element.SetValue(CheckBoxSizeProperty, value);

        public static double GetCheckBoxSize(DependencyObject element) => (double)element.GetValue(CheckBoxSizeProperty);
    }
}
