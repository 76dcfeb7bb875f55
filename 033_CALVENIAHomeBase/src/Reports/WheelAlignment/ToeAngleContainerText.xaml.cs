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
        /// Header is pushed into HeaderBox by the callback rather than by binding; a null value
        /// clears the text.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =

            DependencyProperty.Register("Header", typeof(string), typeof(ToeAngleContainerText),
                new PropertyMetadata(null, HeaderChanged));





        private static void HeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)

        {
            if (d is ToeAngleContainerText ac)

            {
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
        /// Left, right and total "before" values share one visibility rule, and the one changed
        /// last decides. A valid total toe set after an invalid left value makes the control
        /// visible again. The "after" values never affect visibility.
        /// </summary>
        public static readonly DependencyProperty LeftValueBeforeProperty =

            DependencyProperty.Register("LeftValueBefore", typeof(WPFUtilities.ILimitType),
                typeof(ToeAngleContainerText),
                new PropertyMetadata(null, LeftValueBeforeChanged));

        public static readonly DependencyProperty LeftValueAfterProperty =

            DependencyProperty.Register("LeftValueAfter", typeof(WPFUtilities.ILimitType),
                typeof(ToeAngleContainerText),
                new PropertyMetadata(null));





        /// <summary>
        /// A null new value fails the pattern match, so clearing the value keeps the current
        /// visibility.
        /// </summary>
        private static void LeftValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)

        {
            if (d is ToeAngleContainerText vc &&
                e.NewValue is WPFUtilities.ILimitType valObj)

            {
                // Invoke runs on the control's dispatcher and blocks until visibility is set.
                vc.Dispatcher.Invoke(() =>

                {
                    // Valid false collapses the whole control, header included.
                    if (valObj?.Valid ?? false)

                    { vc.Visibility = System.Windows.Visibility.Visible; }

                    else

                    { vc.Visibility = System.Windows.Visibility.Collapsed; }
                });
            }
        }



        public WPFUtilities.ILimitType LeftValueBefore

        {
            get { return (WPFUtilities.ILimitType)GetValue(LeftValueBeforeProperty); }
            set { SetValue(LeftValueBeforeProperty, value); }
        }



        public WPFUtilities.ILimitType LeftValueAfter

        {
            get { return (WPFUtilities.ILimitType)GetValue(LeftValueAfterProperty); }

            set { SetValue(LeftValueAfterProperty, value); }
        }

        #endregion



        #region RightValueBefore

        public static readonly DependencyProperty RightValueBeforeProperty =

            DependencyProperty.Register("RightValueBefore", typeof(WPFUtilities.ILimitType),
                typeof(ToeAngleContainerText),
                new PropertyMetadata(null, RightValueBeforeChanged));

        public static readonly DependencyProperty RightValueAfterProperty =

            DependencyProperty.Register("RightValueAfter", typeof(WPFUtilities.ILimitType),
                typeof(ToeAngleContainerText),
                new PropertyMetadata(null));





        private static void RightValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)

        {
            if (d is ToeAngleContainerText vc &&
                e.NewValue is WPFUtilities.ILimitType valObj)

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



        public WPFUtilities.ILimitType RightValueBefore

        {
            get { return (WPFUtilities.ILimitType)GetValue(RightValueBeforeProperty); }
            set { SetValue(RightValueBeforeProperty, value); }
        }



        public WPFUtilities.ILimitType RightValueAfter

        {
            get { return (WPFUtilities.ILimitType)GetValue(RightValueAfterProperty); }

            set { SetValue(RightValueAfterProperty, value); }
        }

        #endregion

        #region TotalToeBefore

        /// <summary>
        /// TotalToeBefore also drives the visibility of the whole control, with the same rule as
        /// the left and right "before" values.
        /// </summary>
        public static readonly DependencyProperty TotalToeBeforeProperty =

            DependencyProperty.Register("TotalToeBefore", typeof(WPFUtilities.ILimitType),
                typeof(ToeAngleContainerText),
                new PropertyMetadata(null,TotalToeBeforeChanged));

        public static readonly DependencyProperty TotalToeAfterProperty =

            DependencyProperty.Register("TotalToeAfter", typeof(WPFUtilities.ILimitType),
                typeof(ToeAngleContainerText),
                new PropertyMetadata(null));





        private static void TotalToeBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)

        {
            if (d is ToeAngleContainerText vc &&
                e.NewValue is WPFUtilities.ILimitType valObj)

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



        public WPFUtilities.ILimitType TotalToeBefore

        {
            get { return (WPFUtilities.ILimitType)GetValue(TotalToeBeforeProperty); }
            set { SetValue(TotalToeBeforeProperty, value); }
        }



        public WPFUtilities.ILimitType TotalToeAfter

        {
            get { return (WPFUtilities.ILimitType)GetValue(TotalToeAfterProperty); }

            set { SetValue(TotalToeAfterProperty, value); }
        }

        #endregion

        #endregion
    }
}
