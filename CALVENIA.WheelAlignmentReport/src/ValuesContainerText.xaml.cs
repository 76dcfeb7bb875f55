/*
 * Shows a before value, an after value and one shared pair of Min and Max limits as text. The two
 * property callbacks pass new values to SetValueBefore and SetValueAfter. Each of these sets the
 * value text, copies Min and Max when both are present, and colours the text by limit result when
 * the value is Valid. MinBox and MaxBox are shared, so the last setter call that carries both
 * limits decides what they show. SetValueBefore goes through the dispatcher, while SetValueAfter
 * changes its elements on the calling thread.
 */
using System;
using System.Linq;
using CALVENIA.Types;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// Interaction logic for ValuesContainerText.xaml
    /// </summary>
    public partial class ValuesContainerText : UserControl
    {
        /// <summary>
        /// Same red and green as ValueBox, used here as text colour rather than border colour.
        /// </summary>
        private static SolidColorBrush RED = new SolidColorBrush(Color.FromRgb(231, 76, 60));
        private static SolidColorBrush GREEN = new SolidColorBrush(Color.FromRgb(39, 174, 96));

        public ValuesContainerText()
        {
            InitializeComponent();
        }

        #region DEPENDENCY PROPERTY DEFINITIONS =============================================================================
       
        public static readonly DependencyProperty ValueBeforeProperty =
            DependencyProperty.Register("ValueBefore", typeof(ILimitType), typeof(ValuesContainerText), new PropertyMetadata(null, ValueBeforeChanged));

        public static readonly DependencyProperty ValueAfterProperty =
            DependencyProperty.Register("ValueAfter", typeof(ILimitType), typeof(ValuesContainerText), new PropertyMetadata(null, ValueAfterChanged));
        
        #endregion DEPENDENCY PROPERTY DEFINITIONS ============================================================================

        #region DEPENDENCY PROPERTY CHANGING =============================================================================

        /// <summary>
        /// The cast passes null through, and SetValueBefore then writes null text and leaves the
        /// colours unchanged.
        /// </summary>
        private static void ValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ValuesContainerText t)
            {
                t.SetValueBefore((ILimitType)e.NewValue);
            }
        }

        private static void ValueAfterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ValuesContainerText t)
            {
                t.SetValueAfter((ILimitType)e.NewValue);
            }
        }

        #endregion DEPENDENCY PROPERTY CHANGING ============================================================================

        #region VALUE GETTERS AND SETTERS =============================================================================
        public ILimitType ValueBefore
        {
            get => (ILimitType)GetValue(ValueBeforeProperty);
            set => SetValue(ValueBeforeProperty, value);
        }

        public void SetValueBefore(ILimitType value)
        {
            Dispatcher.Invoke(() =>
            {
                BeforeBox.Text = value?.ToString();
                // Limits are copied only when both Min and Max are non-empty; if either is
                // missing, both boxes keep their earlier text.
                if (!String.IsNullOrEmpty(value?.Min))
                {
                    if (!String.IsNullOrEmpty(value?.Max))
                    {
                        MinBox.Text = value?.Min;
                        MaxBox.Text = value?.Max;
                    }
                }
                // An invalid or null value still has its text written above, but it keeps whatever
                // Foreground it had before.
                if (value?.Valid ?? false)
                {
                    switch (value?.LimitType)
                    {
                        // A null LimitType falls through together with unknown values and leaves
                        // the colour alone.
                        case null:
                        default:
                            break;
                        case EnumLimitType.None:
                            BeforeBox.Foreground = Brushes.Black;
                            break;
                        case EnumLimitType.Over:
                        case EnumLimitType.Under:
                            BeforeBox.Foreground = RED;
                            break;
                        case EnumLimitType.Equal:
                            BeforeBox.Foreground = GREEN;
                            break;
                    }
                }
            });
        }

        public ILimitType ValueAfter
        {
            get => (ILimitType)GetValue(ValueAfterProperty);
            set => SetValue(ValueAfterProperty, value);
        }

        /// <summary>
        /// There is no Dispatcher.Invoke here, so a direct call must come from the UI thread. The
        /// property callback already runs on the thread that owns the control.
        /// </summary>
        public void SetValueAfter(ILimitType value)
        {
            AfterBox.Text = value?.ToString();
            if (!String.IsNullOrEmpty(value?.Min))
            {
                if (!String.IsNullOrEmpty(value?.Max))
                {
                    // These writes can replace limits set earlier by SetValueBefore.
                    MinBox.Text = value?.Min;
                    MaxBox.Text = value?.Max;
                }
            }
            if (value?.Valid ?? false)
            {
                switch (value?.LimitType)
                {
                    case null:
                    default:
                        break;
                    case EnumLimitType.None:
                        AfterBox.Foreground = Brushes.Black;
                        break;
                    case EnumLimitType.Over:
                    case EnumLimitType.Under:
                        AfterBox.Foreground = RED;
                        break;
                    case EnumLimitType.Equal:
                        AfterBox.Foreground = GREEN;
                        break;
                }
            }
        }
        #endregion VALUE GETTERS AND SETTERS ============================================================================
    }
}
