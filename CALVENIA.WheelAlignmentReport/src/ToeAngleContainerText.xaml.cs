/*
 * Shows a toe-angle block: its header text is copied into HeaderBox, and its own visibility
 * follows the Before values. LeftValueBefore, RightValueBefore and TotalToeBefore each have a
 * change callback. On the dispatcher, that callback makes the whole control Visible when the new
 * value reports Valid and Collapsed otherwise, so whichever of the three was set last decides. The
 * three After properties only store their values, and nothing in this class reacts to them.
 * Setting a Before property to null changes nothing, because the type test in its callback fails.
 */
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.WheelAlignmentReport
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

        #region DEPENDENCY PROPERTY DEFINITIONS =============================================================================

        /// <summary>
        /// Header defaults to null, and HeaderChanged copies each new value straight into
        /// HeaderBox.Text.
        /// </summary>
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(string), typeof(ToeAngleContainerText), new PropertyMetadata(null, HeaderChanged));

        /// <summary>
        /// Registered with LeftValueBeforeChanged, one of three callbacks that share control over
        /// the control's Visibility.
        /// </summary>
        public static readonly DependencyProperty LeftValueBeforeProperty =
            DependencyProperty.Register("LeftValueBefore", typeof(ILimitType), typeof(ToeAngleContainerText), new PropertyMetadata(null, LeftValueBeforeChanged));

        /// <summary>
        /// Has no change callback, so setting an After value neither updates any element here nor
        /// affects visibility.
        /// </summary>
        public static readonly DependencyProperty LeftValueAfterProperty =
            DependencyProperty.Register("LeftValueAfter", typeof(ILimitType), typeof(ToeAngleContainerText), new PropertyMetadata(null));

        public static readonly DependencyProperty RightValueBeforeProperty =
            DependencyProperty.Register("RightValueBefore", typeof(ILimitType), typeof(ToeAngleContainerText), new PropertyMetadata(null, RightValueBeforeChanged));

        public static readonly DependencyProperty RightValueAfterProperty =
            DependencyProperty.Register("RightValueAfter", typeof(ILimitType), typeof(ToeAngleContainerText), new PropertyMetadata(null));

        public static readonly DependencyProperty TotalToeBeforeProperty =
            DependencyProperty.Register("TotalToeBefore", typeof(ILimitType), typeof(ToeAngleContainerText), new PropertyMetadata(null, TotalToeBeforeChanged));

        public static readonly DependencyProperty TotalToeAfterProperty =
            DependencyProperty.Register("TotalToeAfter", typeof(ILimitType), typeof(ToeAngleContainerText), new PropertyMetadata(null));

        #endregion DEPENDENCY PROPERTY DEFINITIONS ============================================================================


        #region DEPENDENCY PROPERTY CHANGING =============================================================================
        /// <summary>
        /// The property is registered as string, so this cast holds, and a null header is passed on
        /// to HeaderBox.Text as it is.
        /// </summary>
        private static void HeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ToeAngleContainerText t)
            {
                t.HeaderBox.Text = (string)e.NewValue;
            }
        }

        /// <summary>
        /// Applies the visibility switch through Dispatcher.Invoke, which waits until the UI thread
        /// has run it. Example: setting LeftValueBefore to a Valid value and then TotalToeBefore to
        /// an invalid one leaves the control Collapsed, because the later call wins.
        /// </summary>
        private static void LeftValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ToeAngleContainerText vc)
            {
                // A null NewValue fails this type test, so clearing the property keeps the current
                // visibility.
                if (e.NewValue is ILimitType v)
                {
                    vc.Dispatcher.Invoke(() =>
                    {
                        if (v?.Valid ?? false)
                        {
                            vc.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            // Collapsed rather than Hidden, so the block also gives up its layout
                            // space.
                            vc.Visibility = Visibility.Collapsed;
                        }
                    });
                }
            }
        }
        /// <summary>
        /// Same rule as LeftValueBeforeChanged, applied to the right wheel value.
        /// </summary>
        private static void RightValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ToeAngleContainerText vc)
            {
                if (e.NewValue is ILimitType v)
                {
                    vc.Dispatcher.Invoke(() =>
                    {
                        if (v?.Valid ?? false)
                        {
                            vc.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            vc.Visibility = Visibility.Collapsed;
                        }
                    });
                }
            }
        }
        /// <summary>
        /// Same rule again for the total toe, so whichever Before callback ran last sets the
        /// visibility.
        /// </summary>
        private static void TotalToeBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ToeAngleContainerText vc)
            {
                if (e.NewValue is ILimitType v)
                {
                    vc.Dispatcher.Invoke(() =>
                    {
                        if (v?.Valid ?? false)
                        {
                            vc.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            vc.Visibility = Visibility.Collapsed;
                        }
                    });
                }
            }
        }
        #endregion DEPENDENCY PROPERTY CHANGING ============================================================================



        #region VALUE GETTERS AND SETTERS =============================================================================
        /// <summary>
        /// CLR wrapper over HeaderProperty; bindings and styles go through the dependency property,
        /// not through this setter.
        /// </summary>
        public string Header
        {
            get => (string)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public ILimitType LeftValueBefore
        {
            get => (ILimitType)GetValue(LeftValueBeforeProperty);
            set => SetValue(LeftValueBeforeProperty, value);
        }

        public ILimitType LeftValueAfter
        {
            get => (ILimitType)GetValue(LeftValueAfterProperty);
            set => SetValue(LeftValueAfterProperty, value);
        }

        public ILimitType RightValueBefore
        {
            get => (ILimitType)GetValue(RightValueBeforeProperty);
            set => SetValue(RightValueBeforeProperty, value);
        }

        public ILimitType RightValueAfter
        {
            get => (ILimitType)GetValue(RightValueAfterProperty);
            set => SetValue(RightValueAfterProperty, value);
        }

        /// <summary>
        /// Setting this fires TotalToeBeforeChanged, which can override the visibility set by the
        /// left or right value.
        /// </summary>
        public ILimitType TotalToeBefore
        {
            get => (ILimitType)GetValue(TotalToeBeforeProperty);
            set => SetValue(TotalToeBeforeProperty, value);
        }

        public ILimitType TotalToeAfter
        {
            get => (ILimitType)GetValue(TotalToeAfterProperty);
            set => SetValue(TotalToeAfterProperty, value);
        }
        #endregion VALUE GETTERS AND SETTERS ============================================================================
    }
}
