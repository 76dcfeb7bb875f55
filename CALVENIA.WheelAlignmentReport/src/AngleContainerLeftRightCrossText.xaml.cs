/*
 * Report tile showing one alignment angle for the left side, the right side and a cross value,
 * each with a before and an after reading of type ILimitType. The two header strings are copied
 * into the HeaderBox and CrossValueHeaderBox elements from their change callbacks. Only the left
 * and right before readings have visibility callbacks, and both set the same thing: the Visibility
 * of the whole control, taken from the Valid flag of the reading just assigned. The after and
 * cross readings are stored as dependency properties with no callback here.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// Interaction logic for AngleContainerLeftRightCrossText.xaml
    /// </summary>
    public partial class AngleContainerLeftRightCrossText : UserControl
    {
        #region Header
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header",
            typeof(string),
            typeof(AngleContainerLeftRightCrossText),
            new PropertyMetadata(null, HeaderChanged));

        /// <summary>
        /// Runs only when the effective value actually changes, so assigning the same string again
        /// does not rewrite the box. A null header is passed through as is.
        /// </summary>
        private static void HeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AngleContainerLeftRightCrossText acc)
                acc.HeaderBox.Text = (string)e.NewValue;
        }
        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
        #endregion
        #region CrossValueHeader
        public static readonly DependencyProperty CrossValueHeaderProperty = DependencyProperty.Register(
            "CrossValueHeader",
            typeof(string),
            typeof(AngleContainerLeftRightCrossText),
            new PropertyMetadata(null, CrossValueHeaderChanged));
        /// <summary>
        /// Same pattern as HeaderChanged, writing into CrossValueHeaderBox.
        /// </summary>
        private static void CrossValueHeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AngleContainerLeftRightCrossText acc)
                acc.CrossValueHeaderBox.Text = (string)e.NewValue;
        }
        public string CrossValueHeader
        {
            get { return (string)GetValue(CrossValueHeaderProperty); }
            set { SetValue(CrossValueHeaderProperty, value); }
        }
        #endregion

        #region Left Before Value
        /// <summary>
        /// Before reading for the left side; its callback also decides whether the whole control is
        /// shown.
        /// </summary>
        public static readonly DependencyProperty LeftValueBeforeProperty = DependencyProperty.Register(
            "LeftValueBefore",
            typeof(ILimitType),
            typeof(AngleContainerLeftRightCrossText),
            new PropertyMetadata(null, LeftValueBeforeChanged));

        /// <summary>
        /// Sets the Visibility of the control itself, not of one cell: Visible when the new
        /// reading's Valid is true, otherwise Hidden. Hidden keeps the control's layout space, so
        /// the surrounding report does not shift. Assigning null fails the type pattern, so the
        /// control keeps whatever visibility it had.
        /// </summary>
        private static void LeftValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AngleContainerLeftRightCrossText vc &&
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
        /// No change callback, so the after reading never affects visibility.
        /// </summary>
        public static readonly DependencyProperty LeftValueAfterProperty = DependencyProperty.Register(
            "LeftValueAfter",
            typeof(ILimitType),
            typeof(AngleContainerLeftRightCrossText),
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
            typeof(AngleContainerLeftRightCrossText),
            new PropertyMetadata(null, RightValueBeforeChanged));

        /// <summary>
        /// Writes the same Visibility as LeftValueBeforeChanged, so whichever side's before reading
        /// was assigned last decides. For example, a valid left reading followed by an invalid
        /// right reading leaves the control Hidden.
        /// </summary>
        private static void RightValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AngleContainerLeftRightCrossText vc &&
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
            typeof(AngleContainerLeftRightCrossText),
            new PropertyMetadata(null));
        public ILimitType RightValueAfter
        {
            get { return (ILimitType)GetValue(RightValueAfterProperty); }
            set { SetValue(RightValueAfterProperty, value); }
        }
        #endregion

        #region CrossValue Before Value
        /// <summary>
        /// Like the after readings, the cross readings have no callback in this class.
        /// </summary>
        public static readonly DependencyProperty CrossValueBeforeProperty = DependencyProperty.Register(
            "CrossValueBefore",
            typeof(ILimitType),
            typeof(AngleContainerLeftRightCrossText),
            new PropertyMetadata(null));
        public ILimitType CrossValueBefore
        {
            get { return (ILimitType)GetValue(CrossValueBeforeProperty); }
            set { SetValue(CrossValueBeforeProperty, value); }
        }
        #endregion
        #region CrossValue After Value
        public static readonly DependencyProperty CrossValueAfterProperty = DependencyProperty.Register(
            "CrossValueAfter",
            typeof(ILimitType),
            typeof(AngleContainerLeftRightCrossText),
            new PropertyMetadata(null));

        public ILimitType CrossValueAfter
        {
            get { return (ILimitType)GetValue(CrossValueAfterProperty); }
            set { SetValue(CrossValueAfterProperty, value); }
        }
        #endregion
        #region ShowCrossValue
        public static DependencyProperty ShowCrossValueProperty = DependencyProperty.Register(
            "ShowCrossValue",
            typeof(bool),
            typeof(AngleContainerLeftRightCrossText),
            new PropertyMetadata(false, ShowCrossValueChanged));

        public bool ShowCrossValue
        {
            get { return (bool)GetValue(ShowCrossValueProperty); }
            set { SetValue(ShowCrossValueProperty, value); }
        }
        #endregion
        private static void ShowCrossValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) { }



        /// <summary>
        /// InitializeComponent creates the HeaderBox and CrossValueHeaderBox elements from the
        /// XAML; the header callbacks write into them.
        /// </summary>
        public AngleContainerLeftRightCrossText()
        {
            InitializeComponent();
        }
    }
}
