/*
 * Report user control that shows a header, left and right before/after values and a cross value
 * with its own header, all held in WPF dependency properties. The two header properties copy each
 * new string straight into text elements of the control. LeftValueBefore and RightValueBefore
 * decide whether the whole control is shown: each non-null value makes it Visible when its Valid
 * flag is true and Collapsed otherwise. Because both callbacks write the same Visibility, the
 * Before value set last wins. The After and cross values have no change callback and only store
 * what is assigned.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
    /// <summary>

    /// Interaction logic for AngleContainerLeftRightCrossTxt.xaml

    /// </summary>

    public partial class AngleContainerLeftRightCrossText : UserControl
    {
        #region Dependency Properties

        /// <summary>
        /// Changing Header runs HeaderChanged, which copies the string into HeaderBox; the default
        /// is null, so the box keeps whatever the markup gave it until a value is set.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =

            DependencyProperty.Register("Header", typeof(string),
                typeof(AngleContainerLeftRightCrossText), new PropertyMetadata(null, HeaderChanged));

        /// <summary>
        /// Works like Header but targets CrossValueHeaderBox.
        /// </summary>
        public static readonly DependencyProperty CrossValueHeaderProperty =
            DependencyProperty.Register("CrossValueHeader", typeof(string),
                typeof(AngleContainerLeftRightCrossText),
                new PropertyMetadata(null, CrossValueHeaderChanged));

        /// <summary>
        /// Only the two Before values carry a callback, and it drives the visibility of the whole
        /// control rather than any text.
        /// </summary>
        public static readonly DependencyProperty LeftValueBeforeProperty =
            DependencyProperty.Register("LeftValueBefore", typeof(ILimitType),
                typeof(AngleContainerLeftRightCrossText),
                new PropertyMetadata(null, LeftValueBeforeChanged));

        /// <summary>
        /// No callback: setting this only stores the value for whatever reads or binds to it.
        /// </summary>
        public static readonly DependencyProperty LeftValueAfterProperty =
            DependencyProperty.Register("LeftValueAfter", typeof(ILimitType),
                typeof(AngleContainerLeftRightCrossText), new PropertyMetadata(null));

        public static readonly DependencyProperty RightValueBeforeProperty =
            DependencyProperty.Register("RightValueBefore", typeof(ILimitType),
                typeof(AngleContainerLeftRightCrossText),
                new PropertyMetadata(null, RightValueBeforeChanged));

        public static readonly DependencyProperty RightValueAfterProperty =
            DependencyProperty.Register("RightValueAfter", typeof(ILimitType),
                typeof(AngleContainerLeftRightCrossText), new PropertyMetadata(null));

        /// <summary>
        /// Neither cross value affects visibility; both are only stored.
        /// </summary>
        public static readonly DependencyProperty CrossValueBeforeProperty =
            DependencyProperty.Register("CrossValueBefore", typeof(ILimitType),
                typeof(AngleContainerLeftRightCrossText), new PropertyMetadata(null));

        public static readonly DependencyProperty CrossValueAfterProperty =
            DependencyProperty.Register("CrossValueAfter", typeof(ILimitType),
                typeof(AngleContainerLeftRightCrossText), new PropertyMetadata(null));

        public static DependencyProperty ShowCrossValueProperty =
            DependencyProperty.Register("ShowCrossValue", typeof(bool),
                typeof(AngleContainerLeftRightCrossText), new PropertyMetadata(false, ShowCrossValueChanged));

        #endregion



        public AngleContainerLeftRightCrossText()

        {
            InitializeComponent();
        }



        #region Logic Called



        #region Header

        private static void HeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)

        {
            // A null new value casts to a null string and so empties HeaderBox.
            if (d is AngleContainerLeftRightCrossText ac)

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

        private static void LeftValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)

        {
            // The pattern match also rejects a null value, so clearing LeftValueBefore leaves the
            // current Visibility as it was instead of hiding the control.
            if (d is CALVENIA.HomeBase.Reports.WheelAlignment.AngleContainerLeftRightCrossText vc &&
                e.NewValue is ILimitType valObj)

            {
                // Dispatcher.Invoke runs the update synchronously on the control's dispatcher;
                // when called on the UI thread it executes inline, before SetValue returns.
                vc.Dispatcher.Invoke(() =>

                {
                    // Collapsed rather than Hidden, so an invalid value also frees the layout
                    // space. Example: Valid true gives Visible; Valid false gives Collapsed.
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

        private static void RightValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)

        {

            // Same rule as the left value and the same Visibility target: setting a valid
            // LeftValueBefore and then an invalid RightValueBefore leaves the control Collapsed,
            // while the reverse order leaves it Visible.
            if (d is CALVENIA.HomeBase.Reports.WheelAlignment.AngleContainerLeftRightCrossText vc &&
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



        #region CrossValueBefore



        public ILimitType CrossValueBefore

        {
            get { return (ILimitType)GetValue(CrossValueBeforeProperty); }
            set { SetValue(CrossValueBeforeProperty, value); }
        }



        public ILimitType CrossValueAfter

        {
            get { return (ILimitType)GetValue(CrossValueAfterProperty); }
            set { SetValue(CrossValueAfterProperty, value); }
        }

        #region CrossValueHeader

        private static void CrossValueHeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)

        {
            if (d is AngleContainerLeftRightCrossText vc)

            {
                // A null value empties CrossValueHeaderBox.
                vc.CrossValueHeaderBox.Text = (string)e.NewValue;
            }
        }



        public string CrossValueHeader

        {
            get { return (string)GetValue(CrossValueHeaderProperty); }
            set { SetValue(CrossValueHeaderProperty, value); }
        }

        private static void ShowCrossValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }

        public bool ShowCrossValue

        {
            get { return (bool)GetValue(ShowCrossValueProperty); }
            set { SetValue(ShowCrossValueProperty, value); }
        }

        #endregion

        #endregion

        #endregion
    }
}
