/*
 * Report tile for one alignment angle with a left and a right value, each as a before and an after
 * ILimitType reading, under a header string. The header callback copies the string into the
 * HeaderBox element. The left and right before callbacks both set the Visibility of the whole
 * control from the Valid flag of the reading just assigned. As a result, the last before reading
 * assigned on either side decides whether the tile shows. The after readings carry no callback.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// Interaction logic for AngleContainerLeftRightText.xaml
    /// </summary>
    public partial class AngleContainerLeftRightText : UserControl
    {
        #region Header
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header",
            typeof(string),
            typeof(AngleContainerLeftRightText),
            new PropertyMetadata(null, HeaderChanged));

        /// <summary>
        /// Copies the new header into HeaderBox. It is called only when the value actually changes,
        /// and a null header is passed through unchanged.
        /// </summary>
        private static void HeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AngleContainerLeftRightText acc)
                acc.HeaderBox.Text = (string)e.NewValue;
        }
        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
        #endregion

        #region Left Before Value
        public static readonly DependencyProperty LeftValueBeforeProperty = DependencyProperty.Register(
            "LeftValueBefore",
            typeof(ILimitType),
            typeof(AngleContainerLeftRightText),
            new PropertyMetadata(null, LeftValueBeforeChanged));

        /// <summary>
        /// Visible when the new reading's Valid is true, otherwise Hidden, which keeps the tile's
        /// layout space. A null assignment fails the type pattern and leaves the visibility
        /// untouched.
        /// </summary>
        private static void LeftValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AngleContainerLeftRightText vc &&
                e.NewValue is ILimitType lmt)
                vc.Dispatcher.Invoke(() =>
                {
                    if (lmt?.Valid ?? false)
                        vc.Visibility = Visibility.Visible;
                    else
                        vc.Visibility = Visibility.Hidden;
                });
        }

        public ILimitType LeftValueBefore
        {
            get { return (ILimitType)GetValue(LeftValueBeforeProperty); }
            set { SetValue(LeftValueBeforeProperty, value); }
        }
        #endregion
        #region Left After Value
        /// <summary>
        /// No callback, so changing the after reading never changes visibility.
        /// </summary>
        public static readonly DependencyProperty LeftValueAfterProperty = DependencyProperty.Register(
            "LeftValueAfter",
            typeof(ILimitType),
            typeof(AngleContainerLeftRightText),
            new PropertyMetadata(null));
        public ILimitType LeftValueAfter
        {
            get { return (ILimitType)GetValue(LeftValueAfterProperty); }
            set { SetValue(LeftValueAfterProperty, value); }
        }
        #endregion

        #region Right Before Value
        public static readonly DependencyProperty RightValueBeforeProperty = DependencyProperty.Register(
            "RightValueBefore",
            typeof(ILimitType),
            typeof(AngleContainerLeftRightText),
            new PropertyMetadata(null, RightValueBeforeChanged));

        /// <summary>
        /// Mirrors LeftValueBeforeChanged. For example, a valid left reading followed by an invalid
        /// right reading leaves the tile Hidden.
        /// </summary>
        private static void RightValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AngleContainerLeftRightText vc &&
                e.NewValue is ILimitType lmt)
                vc.Dispatcher.Invoke(() =>
                {
                    if (lmt?.Valid ?? false)
                        vc.Visibility = Visibility.Visible;
                    else
                        vc.Visibility = Visibility.Hidden;
                });
        }

        public ILimitType RightValueBefore
        {
            get { return (ILimitType)GetValue(RightValueBeforeProperty); }
            set { SetValue(RightValueBeforeProperty, value); }
        }
        #endregion
        #region Right After Value
        public static readonly DependencyProperty RightValueAfterProperty = DependencyProperty.Register(
            "RightValueAfter",
            typeof(ILimitType),
            typeof(AngleContainerLeftRightText),
            new PropertyMetadata(null));
        public ILimitType RightValueAfter
        {
            get { return (ILimitType)GetValue(RightValueAfterProperty); }
            set { SetValue(RightValueAfterProperty, value); }
        }
        #endregion

        /// <summary>
        /// Builds HeaderBox from the XAML; HeaderChanged writes into it.
        /// </summary>
        public AngleContainerLeftRightText()
        {
            InitializeComponent();
        }
    }
}
