/*
 * Report user control for toe values: a header plus left, right and total toe values, each held as
 * a before/after pair of WPF dependency properties. Header changes are copied into the HeaderBox
 * text element. The three Before values each have a callback that, for a non-null value, shows the
 * whole control when its Valid flag is true and collapses it otherwise. All three write the same
 * Visibility, so the Before value set last decides whether the control appears. After values carry
 * no callback and are only stored.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
    /// <summary>

    /// Interaction logic for ToeAngleContainerText.xaml

    /// </summary>

    public partial class ToeAngleContainerText : UserControl
    {
        public ToeAngleContainerText()

        {
            InitializeComponent();
        }



        #region Logic Called



        #region Header

        /// <summary>
        /// Defaults to null; each change runs HeaderChanged, which mirrors the string into
        /// HeaderBox.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =

            DependencyProperty.Register("Header", typeof(string), typeof(ToeAngleContainerText),
                new PropertyMetadata(null, HeaderChanged));





        private static void HeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)

        {
            if (d is ToeAngleContainerText ac)

            {
                // A null new value casts to a null string and empties the box.
                ac.HeaderBox.Text = (string)e.NewValue;
            }
        }



        public string Header

        {
            get { return (string)GetValue(HeaderProperty); }

            set { SetValue(HeaderProperty, value); }
        }

        #endregion



        #region LeftValueBefore

        /// <summary>
        /// The Before value's callback controls visibility of the whole control, not a single
        /// field.
        /// </summary>
        public static readonly DependencyProperty LeftValueBeforeProperty =

            DependencyProperty.Register("LeftValueBefore", typeof(ILimitType),
                typeof(ToeAngleContainerText),
                new PropertyMetadata(null, LeftValueBeforeChanged));

        /// <summary>
        /// No callback: assigning this only stores the value for whatever reads or binds to it.
        /// </summary>
        public static readonly DependencyProperty LeftValueAfterProperty =

            DependencyProperty.Register("LeftValueAfter", typeof(ILimitType),
                typeof(ToeAngleContainerText),
                new PropertyMetadata(null));





        private static void LeftValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)

        {
            // The pattern match skips null, so clearing the value keeps the current Visibility.
            if (d is ToeAngleContainerText vc &&
                e.NewValue is ILimitType valObj)

            {
                // Invoke is synchronous; on the UI thread the update happens before SetValue
                // returns.
                vc.Dispatcher.Invoke(() =>

                {
                    // Example: Valid true gives Visible; Valid false gives Collapsed, which also
                    // frees layout space.
                    if (valObj?.Valid ?? false)

                    { vc.Visibility = System.Windows.Visibility.Visible; }

                    else

                    { vc.Visibility = System.Windows.Visibility.Collapsed; }
                });
            }
        }



        public ILimitType LeftValueBefore

        {
            get { return (ILimitType)GetValue(LeftValueBeforeProperty); }
            set { SetValue(LeftValueBeforeProperty, value); }
        }



        public ILimitType LeftValueAfter

        {
            get { return (ILimitType)GetValue(LeftValueAfterProperty); }

            set { SetValue(LeftValueAfterProperty, value); }
        }

        #endregion



        #region RightValueBefore

        public static readonly DependencyProperty RightValueBeforeProperty =

            DependencyProperty.Register("RightValueBefore", typeof(ILimitType),
                typeof(ToeAngleContainerText),
                new PropertyMetadata(null, RightValueBeforeChanged));

        public static readonly DependencyProperty RightValueAfterProperty =

            DependencyProperty.Register("RightValueAfter", typeof(ILimitType),
                typeof(ToeAngleContainerText),
                new PropertyMetadata(null));





        private static void RightValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)

        {
            // Same rule as the left value: setting a valid LeftValueBefore and then an invalid
            // RightValueBefore leaves the control Collapsed.
            if (d is ToeAngleContainerText vc &&
                e.NewValue is ILimitType valObj)

            {
                vc.Dispatcher.Invoke(() =>

                {
                    if (valObj?.Valid ?? false)

                    { vc.Visibility = System.Windows.Visibility.Visible; }

                    else

                    { vc.Visibility = System.Windows.Visibility.Collapsed; }
                });
            }
        }



        public ILimitType RightValueBefore

        {
            get { return (ILimitType)GetValue(RightValueBeforeProperty); }
            set { SetValue(RightValueBeforeProperty, value); }
        }



        public ILimitType RightValueAfter

        {
            get { return (ILimitType)GetValue(RightValueAfterProperty); }

            set { SetValue(RightValueAfterProperty, value); }
        }

        #endregion

        #region TotalToeBefore

        /// <summary>
        /// A third Before value with the same visibility callback, so a valid left and right toe
        /// can still be overridden by an invalid total toe set after them.
        /// </summary>
        public static readonly DependencyProperty TotalToeBeforeProperty =

            DependencyProperty.Register("TotalToeBefore", typeof(ILimitType),
                typeof(ToeAngleContainerText),
                new PropertyMetadata(null,TotalToeBeforeChanged));

        public static readonly DependencyProperty TotalToeAfterProperty =

            DependencyProperty.Register("TotalToeAfter", typeof(ILimitType),
                typeof(ToeAngleContainerText),
                new PropertyMetadata(null));





        private static void TotalToeBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)

        {
            // A null total toe value leaves Visibility unchanged.
            if (d is ToeAngleContainerText vc &&
                e.NewValue is ILimitType valObj)

            {
                vc.Dispatcher.Invoke(() =>

                {
                    if (valObj?.Valid ?? false)

                    { vc.Visibility = System.Windows.Visibility.Visible; }

                    else

                    { vc.Visibility = System.Windows.Visibility.Collapsed; }
                });
            }
        }



        public ILimitType TotalToeBefore

        {
            get { return (ILimitType)GetValue(TotalToeBeforeProperty); }
            set { SetValue(TotalToeBeforeProperty, value); }
        }



        public ILimitType TotalToeAfter

        {
            get { return (ILimitType)GetValue(TotalToeAfterProperty); }

            set { SetValue(TotalToeAfterProperty, value); }
        }

        #endregion

        #endregion
    }
}
