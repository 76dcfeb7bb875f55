/*
 * Displays an angle in the label named Angle with one decimal place. Setting the bindable Value
 * dependency property fires a static callback, which passes the new number to SetValue(double) to
 * write the text.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.itrack2
{
    /// <summary>
    /// LaserTowerAngleToBig.xaml 的交互逻辑
    /// </summary>
    public partial class LaserTowerAngleToBig : UserControl
    {
        /// <summary>
        /// The default is NaN, and the callback fires only on a change, so the label isn't written
        /// until a value is assigned.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
                nameof(Value),                        // 属性名称
                typeof(double),                       // 值类型
                typeof(LaserTowerAngleToBig),          // 所属类
                new PropertyMetadata(double.NaN, ValuePropertyChanged) // 默认值和回调
            );

        public LaserTowerAngleToBig()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Overloads the inherited two-argument SetValue; for example, 12.345 is shown as "12.3".
        /// </summary>
        public void SetValue(double value)
        {
            this.Angle.Content = value.ToString("f1");
        }

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        private static void ValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (LaserTowerAngleToBig)d;

            control.SetValue((double)e.NewValue);
        }
    }
}
