/*
 * A WPF control that shows a before value, an after value, and a shared min and max range,
 * colouring each value by how it compares to its limits. Each value property's change callback
 * calls the matching Set method. That method writes the formatted text, updates MinBox and MaxBox
 * when both limit strings exist, and picks a foreground. Black means no limit check, green means
 * within limits, and red means over or under. Both values write to the same MinBox and MaxBox, so
 * the value set last determines the range shown.
 */
using System.Linq;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
    /// <summary>
    /// Interaction logic for ValuesContainerText.xaml
    /// </summary>
    public partial class ValuesContainerText : UserControl
    {
        public ValuesContainerText()
        {
            InitializeComponent();
        }

        #region Brushes
        /// <summary>
        /// These static brushes are shared by every instance of the control.
        /// </summary>
        private static SolidColorBrush RED = new SolidColorBrush(Color.FromRgb(231, 76, 60));
        private static SolidColorBrush GREEN = new SolidColorBrush(Color.FromRgb(39, 174, 96));
        #endregion 

        public static readonly DependencyProperty ValueBeforeProperty =
            DependencyProperty.Register("ValueBefore", typeof(ILimitType), typeof(ValuesContainerText), new PropertyMetadata(null, ValueBeforeChanged));
        private static void ValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ValuesContainerText c)
            {
                c.SetValueBefore((ILimitType)e.NewValue);
            }
        }
        public ILimitType ValueBefore
        {
            get { return (ILimitType)GetValue(ValueBeforeProperty); }
            set { SetValue(ValueBeforeProperty, value); }
        }
        /// <summary>
        /// The work runs synchronously through the control's dispatcher. Null clears BeforeBox.Text
        /// and changes nothing else.
        /// </summary>
        public void SetValueBefore(ILimitType value)
        {
            Dispatcher.Invoke(() =>
            {
                BeforeBox.Text = value?.ToString();
                // The range boxes change only when both strings are non-empty. Otherwise they keep
                // whatever an earlier before or after value wrote.
                if(!string.IsNullOrEmpty(value?.Min) && !string.IsNullOrEmpty(value?.Max))
                {
                    MinBox.Text = value?.Min;
                    MaxBox.Text = value?.Max;
                }
                // For an invalid or null value, the foreground keeps whatever brush a previous
                // value set.
                if (value?.Valid ?? false)
                {
                    switch (value?.LimitType)
                    {
                        case EnumLimitType.None:
                            BeforeBox.Foreground = Brushes.Black;
                            break;
                        case EnumLimitType.Equal:
                            BeforeBox.Foreground = GREEN;
                            break;
                        case EnumLimitType.Over:
                        case EnumLimitType.Under:
                            BeforeBox.Foreground = RED;
                            break;
                    }
                }
            });
        }

        public static readonly DependencyProperty ValueAfterProperty =
            DependencyProperty.Register("ValueAfter", typeof(ILimitType), typeof(ValuesContainerText), new PropertyMetadata(null, ValueAfterChanged));

        private static void ValueAfterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ValuesContainerText c)
            {
                c.SetValueAfter((ILimitType)e.NewValue);
            }
        }
        public ILimitType ValueAfter
        {
            get { return (ILimitType)GetValue(ValueAfterProperty); }
            set { SetValue(ValueAfterProperty, value); }
        }
        /// <summary>
        /// Applies the same steps as SetValueBefore to AfterBox, but touches the controls directly
        /// rather than through the dispatcher. Callers therefore need to be on the control's
        /// thread.
        /// </summary>
        public void SetValueAfter(ILimitType value)
        {
            AfterBox.Text = value?.ToString();
            if(!string.IsNullOrEmpty(value?.Min) && !string.IsNullOrEmpty(value?.Max))
            {
                MinBox.Text = value?.Min;
                MaxBox.Text = value?.Max;
            }
            if(value?.Valid ?? false)
            {
                switch(value?.LimitType)
                {
                    case EnumLimitType.None:
                        AfterBox.Foreground = Brushes.Black;
                        break;
                    case EnumLimitType.Equal:
                        AfterBox.Foreground = GREEN;
                        break;
                    case EnumLimitType.Over:
                    case EnumLimitType.Under:
                        AfterBox.Foreground = RED;
                        break;
                }    
            }
        }
    }
}
