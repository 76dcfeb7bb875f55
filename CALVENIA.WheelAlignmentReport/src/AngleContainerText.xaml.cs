/*
 * Report tile for a single alignment angle: a header plus a before and an after ILimitType
 * reading. The header is copied into HeaderBox. Only the before reading controls whether the whole
 * tile is shown, through its Valid flag; the after reading has no callback.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// Interaction logic for AngleContainerText.xaml
    /// </summary>
    public partial class AngleContainerText : UserControl
    {
        #region Header
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header",
            typeof(string),
            typeof(AngleContainerText),
            new PropertyMetadata(null,HeaderChanged));

        /// <summary>
        /// Runs only on an actual change and passes a null header through unchanged.
        /// </summary>
        private static void HeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AngleContainerText ac)
                ac.HeaderBox.Text = (string)e.NewValue;
        }
        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
        #endregion

        #region Before Value
        public static readonly DependencyProperty ValueBeforeProperty = DependencyProperty.Register(
            "ValueBefore",
            typeof(ILimitType),
            typeof(AngleContainerText),
            new PropertyMetadata(null,ValueBeforeChanged));

        /// <summary>
        /// Sets the tile Visible when the new before reading is Valid and Hidden otherwise, so the
        /// tile keeps its layout space. Assigning null skips the block and leaves the visibility as
        /// it was.
        /// </summary>
        private static void ValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AngleContainerText vc &&
                e.NewValue is ILimitType lmt)
                vc.Dispatcher.Invoke(() =>
                {
                    if (lmt?.Valid ?? false)
                        vc.Visibility = Visibility.Visible;
                    else
                        vc.Visibility = Visibility.Hidden;
                });
        }

        public ILimitType ValueBefore
        {
            get { return (ILimitType)GetValue(ValueBeforeProperty); }
            set { SetValue(ValueBeforeProperty, value); }
        }
        #endregion

        #region After Value
        /// <summary>
        /// Stored only; with no callback, it never affects visibility.
        /// </summary>
        public static readonly DependencyProperty ValueAfterProperty = DependencyProperty.Register(
            "ValueAfter",
            typeof(ILimitType),
            typeof(AngleContainerText),
            new PropertyMetadata(null));
        public ILimitType ValueAfter
        {
            get { return (ILimitType)GetValue(ValueAfterProperty); }
            set { SetValue(ValueAfterProperty, value); }
        }
        #endregion
        
        /// <summary>
        /// Creates HeaderBox, which HeaderChanged writes into.
        /// </summary>
        public AngleContainerText()
        {
            InitializeComponent();
        }
    }
}
