/*
 * A WPF control that shows a header and four measurement values, split into left and right and
 * before and after, for a wheel alignment report. Setting Header copies the text into HeaderBox.
 * Setting either before value shows or hides the whole control, depending on whether that value is
 * Valid. Both before callbacks write the same Visibility, so the before value assigned last
 * decides whether the control is shown. The after values run no code here when they change.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
    /// <summary>
    /// Interaction logic for AngleContainerLeftRightText.xaml
    /// </summary>
    public partial class AngleContainerLeftRightText : UserControl
    {
        public AngleContainerLeftRightText()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every change to Header, including null, is written straight to HeaderBox.Text by
        /// HeaderChanged.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string), typeof(AngleContainerLeftRightText), new PropertyMetadata(null, HeaderChanged));
        private static void HeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AngleContainerLeftRightText c)
            {
                c.HeaderBox.Text = (string)e.NewValue;
            }
        }
        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public static readonly DependencyProperty LeftValueBeforeProperty =
            DependencyProperty.Register("LeftValueBefore", typeof(ILimitType), typeof(AngleContainerLeftRightText), new PropertyMetadata(null, LeftValueBeforeChanged));
        /// <summary>
        /// Only a non-null ILimitType reaches the visibility switch, so assigning null leaves
        /// Visibility as it was. The switch runs synchronously through the control's dispatcher.
        /// For example, a LimitAngle built from a null value holds NaN, so Valid is false and the
        /// control collapses.
        /// </summary>
        private static void LeftValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AngleContainerLeftRightText c)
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
        public ILimitType LeftValueBefore
        {
            get { return (ILimitType)GetValue(LeftValueBeforeProperty); }
            set { SetValue(LeftValueBeforeProperty, value); }
        }

        /// <summary>
        /// This property has no change callback, so setting it neither changes Visibility nor
        /// touches any child control from code.
        /// </summary>
        public static readonly DependencyProperty LeftValueAfterProperty =
            DependencyProperty.Register("LeftValueAfter", typeof(ILimitType), typeof(AngleContainerLeftRightText), new PropertyMetadata(null));

        public ILimitType LeftValueAfter
        {
            get { return (ILimitType)GetValue(LeftValueAfterProperty); }
            set { SetValue(LeftValueAfterProperty, value); }
        }
        public static readonly DependencyProperty RightValueBeforeProperty =
            DependencyProperty.Register("RightValueBefore", typeof(ILimitType), typeof(AngleContainerLeftRightText), new PropertyMetadata(null, RightValueBeforeChanged));
        /// <summary>
        /// Same rule as the left side, applied to the same Visibility. A valid LeftValueBefore
        /// followed by an invalid RightValueBefore leaves the whole control collapsed.
        /// </summary>
        private static void RightValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AngleContainerLeftRightText c)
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
        public ILimitType RightValueBefore
        {
            get { return (ILimitType)GetValue(RightValueBeforeProperty); }
            set { SetValue(RightValueBeforeProperty, value); }
        }

        /// <summary>
        /// Like LeftValueAfter, this property has no change callback and only stores the value.
        /// </summary>
        public static readonly DependencyProperty RightValueAfterProperty =
            DependencyProperty.Register("RightValueAfter", typeof(ILimitType), typeof(AngleContainerLeftRightText), new PropertyMetadata(null));

        public ILimitType RightValueAfter
        {
            get { return (ILimitType)GetValue(RightValueAfterProperty); }
            set { SetValue(RightValueAfterProperty, value); }
        }
    }
}
