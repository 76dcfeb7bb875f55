/*
 * Report tile like AngleContainerText, except that the after reading, not the before reading,
 * decides whether the tile is shown. The header is copied into HeaderBox. ValueBefore is
 * registered without a callback, so setting it changes nothing in this class.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// Interaction logic for AngleContainerTextNoBefore.xaml
    /// </summary>
    public partial class AngleContainerTextNoBefore : UserControl
    {
        #region Header
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header",
            typeof(string),
            typeof(AngleContainerTextNoBefore),
            new PropertyMetadata(null, HeaderChanged));

        /// <summary>
        /// Called only on an actual change; writes the new string, null included, into HeaderBox.
        /// </summary>
        private static void HeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AngleContainerTextNoBefore atnb)
                atnb.HeaderBox.Text = (string)e.NewValue;
        }

        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
        #endregion
        #region Before Value
        /// <summary>
        /// No callback: unlike in AngleContainerText, the before reading has no effect on
        /// visibility.
        /// </summary>
        public static readonly DependencyProperty ValueBeforeProperty = DependencyProperty.Register(
            "ValueBefore",
            typeof(ILimitType),
            typeof(AngleContainerTextNoBefore),
            new PropertyMetadata(null));

        public ILimitType ValueBefore
        {
            get { return (ILimitType)GetValue(ValueBeforeProperty); }
            set { SetValue(ValueBeforeProperty, value); }
        }
        #endregion

        #region After Value
        public static readonly DependencyProperty ValueAfterProperty = DependencyProperty.Register(
            "ValueAfter",
            typeof(ILimitType),
            typeof(AngleContainerTextNoBefore),
            new PropertyMetadata(null, ValueAfterChanged));

        /// <summary>
        /// Visible when the new after reading is Valid, otherwise Hidden, which keeps the tile's
        /// layout space. A null value fails the type pattern and leaves the visibility unchanged.
        /// Dispatcher.Invoke runs this synchronously on the control's dispatcher.
        /// </summary>
        private static void ValueAfterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AngleContainerTextNoBefore atnb &&
                e.NewValue is ILimitType lmt)
                atnb.Dispatcher.Invoke(() =>
                {
                    if (lmt?.Valid ?? false)
                        atnb.Visibility = Visibility.Visible;
                    else
                        atnb.Visibility = Visibility.Hidden;
                });
        }

        public ILimitType ValueAfter
        {
            get { return (ILimitType)GetValue(ValueAfterProperty); }
            set { SetValue(ValueAfterProperty, value); }
        }
        #endregion
        public AngleContainerTextNoBefore()
        {
            InitializeComponent();
        }
    }
}
