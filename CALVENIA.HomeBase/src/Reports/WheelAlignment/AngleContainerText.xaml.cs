/*
 * A WPF control that shows a header and one measurement value, before and after, for a wheel
 * alignment report. Header changes are copied into HeaderBox. Assigning ValueBefore decides
 * whether the whole control is visible. ValueAfter runs no code when it changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
    /// <summary>
    /// Interaction logic for AngleContainerText.xaml
    /// </summary>
    public partial class AngleContainerText : UserControl
    {
        public AngleContainerText()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string), typeof(AngleContainerText), new PropertyMetadata(null, HeaderChanged));
        private static void HeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AngleContainerText c)
            {
                c.HeaderBox.Text = (string)e.NewValue;
            }
        }
        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public static readonly DependencyProperty ValueBeforeProperty =
            DependencyProperty.Register("ValueBefore", typeof(ILimitType), typeof(AngleContainerText), new PropertyMetadata(null, ValueBeforeChanged));
        /// <summary>
        /// A non-null value collapses the control unless Valid is true, and null leaves Visibility
        /// untouched. For example, a LimitLength holding -20000 is not Valid, so the control is
        /// collapsed. The change is made synchronously through the control's dispatcher.
        /// </summary>
        private static void ValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AngleContainerText c)
            {
                if (e.NewValue is ILimitType value)
                {
                    c.Dispatcher.Invoke(() =>
                    {
                        if (value?.Valid ?? false)
                        {
                            c.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            c.Visibility = Visibility.Collapsed;
                        }
                    });
                }
            }
        }
        public ILimitType ValueBefore
        {
            get { return (ILimitType)GetValue(ValueBeforeProperty); }
            set { SetValue(ValueBeforeProperty, value); }
        }

        /// <summary>
        /// This property has no change callback, so it never affects visibility.
        /// </summary>
        public static readonly DependencyProperty ValueAfterProperty =
            DependencyProperty.Register("ValueAfter", typeof(ILimitType), typeof(AngleContainerText), new PropertyMetadata(null));
        public ILimitType ValueAfter
        {
            get { return (ILimitType)GetValue(ValueAfterProperty); }
            set { SetValue(ValueAfterProperty, value); }
        }
    }
}
