/*
 * Shows one measured quantity as a symbol, a description, and a before and an after value box.
 * Changes to ValueBefore and ValueAfter flow through their static callbacks into SetValueBefore
 * and SetValueAfter. On the UI thread, these fill the matching ValueBox, colour its border from
 * the limit result, and show or hide it. After each change, UpdateVisibility hides the whole
 * container once both boxes are hidden and shows it again when either is visible. Symbol is a
 * write-only selector that places the matching drawing in SymbolBox and mirrors right-hand
 * variants.
 */
using CALVENIA.Types;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using VectorAxle;

namespace CALVENIA.WheelAlignmentReport
{
    /// <summary>
    /// Interaction logic for ValuesContainer.xaml
    /// </summary>
    public partial class ValuesContainer : UserControl
    {
        public ValuesContainer()
        {
            InitializeComponent();
        }

        #region DEPENDENCY PROPERTY DEFINITIONS =============================================================================
        /// <summary>
        /// Description defaults to null, and DescriptionChanged copies it into
        /// DescriptionLabel.Text.
        /// </summary>
        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register("Description", typeof(string), typeof(ValuesContainer), new PropertyMetadata(null, DescriptionChanged));

        /// <summary>
        /// ValueBefore and ValueAfter default to null, and their callbacks pass every new value,
        /// null included, to the public setters.
        /// </summary>
        public static readonly DependencyProperty ValueBeforeProperty =
           DependencyProperty.Register("ValueBefore", typeof(ILimitType), typeof(ValuesContainer), new PropertyMetadata(null, ValueBeforeChanged));

        public static readonly DependencyProperty ValueAfterProperty =
            DependencyProperty.Register("ValueAfter", typeof(ILimitType), typeof(ValuesContainer), new PropertyMetadata(null, ValueAfterChanged));
        #endregion DEPENDENCY PROPERTY DEFINITIONS ============================================================================

        #region DEPENDENCY PROPERTY CHANGING =============================================================================
        private static void DescriptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ValuesContainer t)
            {
                t.DescriptionLabel.Text = (string)e.NewValue;
            }
        }

        private static void ValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ValuesContainer t)
            {
                // The direct cast accepts null, which SetValueBefore treats as invalid, so
                // BeforeBox is hidden.
                t.SetValueBefore((ILimitType)e.NewValue);
            }
        }

        private static void ValueAfterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is ValuesContainer t)
            {
                t.SetValueAfter((ILimitType)e.NewValue);
            }
        }
        #endregion DEPENDENCY PROPERTY CHANGING ============================================================================

        

        #region VALUE GETTERS AND SETTERS =============================================================================
        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        /// <summary>
        /// Selects the drawing for Symbol. Left and Right pairs share one drawing and differ only
        /// by a horizontal mirror.
        /// </summary>
        public enum SymbolType
        {
            Offset,
            LeftToe,
            RightToe,
            LeftCamber,
            RightCamber,
            TotalToe,
            SteeringBox,
            TwinSteer,
            OutOfSquare,
            Paralleism,
            MaxTurnLeft,
            MaxTurnRight,
            CasterLeft,
            CasterRight,
            KPILeft,
            KPIRight,
            TOOTLeft,
            TOOTRight,
            SteeringWheel
            
        }

        /// <summary>
        /// Write-only with no getter, so the chosen symbol cannot be read back.
        /// </summary>
        public SymbolType Symbol
        {
            // Only the right-hand cases and SteeringWheel assign RenderTransform; every other case
            // leaves SymbolBox's current transform as it is.
            set
            {
                switch (value)
                {
                    // A value outside the listed cases leaves SymbolBox unchanged.
                    default: break;

                    case SymbolType.Offset:
                        SymbolBox.Child = new Offset();
                        break;
                    case SymbolType.LeftToe:
                        SymbolBox.Child = new Toe();
                        break;
                    case SymbolType.RightToe:
                        SymbolBox.Child = new Toe();
                        // A ScaleX of -1 mirrors the toe drawing left to right about x = 12, so
                        // the right-wheel symbol is the reverse of the left one.
                        SymbolBox.RenderTransform = new ScaleTransform(-1.0, 1.0, 12, 0);
                        break;
                    case SymbolType.LeftCamber:
                        SymbolBox.Child = new CamberSteer();
                        break;
                    case SymbolType.RightCamber:
                        SymbolBox.Child = new CamberSteer();
                        SymbolBox.RenderTransform = new ScaleTransform(-1.0, 1.0, 12, 0);
                        break;
                    case SymbolType.TotalToe:
                        SymbolBox.Child = new TotalToe();
                        break;
                    case SymbolType.SteeringBox:
                        SymbolBox.Child = new SteeringBox();
                        break;
                    case SymbolType.TwinSteer:
                        SymbolBox.Child = new Twinsteer();
                        break;
                    case SymbolType.OutOfSquare:
                        SymbolBox.Child = new OutOfSQ();
                        break;
                    case SymbolType.Paralleism:
                        SymbolBox.Child = new Parallelism();
                        break;
                    case SymbolType.MaxTurnLeft:
                        SymbolBox.Child = new Maxturn();
                        break;
                    case SymbolType.MaxTurnRight:
                        SymbolBox.Child = new Maxturn();
                        // Each mirrored symbol uses its own axis position; here the turn drawing
                        // flips about x = 16.
                        SymbolBox.RenderTransform = new ScaleTransform(-1.0, 1.0, 16, 0);
                        break;
                    case SymbolType.CasterLeft:
                        SymbolBox.Child = new Caster();
                        break;
                    case SymbolType.CasterRight:
                        SymbolBox.Child = new Caster();
                        SymbolBox.RenderTransform = new ScaleTransform(-1.0, 1.0, 17, 0);
                        break;
                    case SymbolType.KPILeft:
                        SymbolBox.Child = new KPI();
                        break;
                    case SymbolType.KPIRight:
                        SymbolBox.Child = new KPI();
                        SymbolBox.RenderTransform = new ScaleTransform(-1.0, 1.0, 10, 0);
                        break;
                    case SymbolType.TOOTLeft:
                        SymbolBox.Child = new TOOT();
                        break;
                    case SymbolType.TOOTRight:
                        SymbolBox.Child = new TOOT();
                        SymbolBox.RenderTransform = new ScaleTransform(-1.0, 1.0, 24, 0);
                        break;
                    case SymbolType.SteeringWheel:
                        SymbolBox.Child = new SteeringWheel();
                        // Not a mirror: this enlarges the wheel 1.5 times in both directions
                        // around the point (10, 20).
                        SymbolBox.RenderTransform = new ScaleTransform(1.5, 1.5, 10, 20);
                        break;
                }
            }
        }

        public ILimitType ValueBefore
        {
            get => (ILimitType)GetValue(ValueBeforeProperty);
            set => SetValue(ValueBeforeProperty, value);
        }

        /// <summary>
        /// Dispatcher.Invoke blocks the caller until the UI thread has run this body, so the method
        /// may be called from any thread.
        /// </summary>
        public void SetValueBefore(ILimitType value)
        {
            Dispatcher.Invoke(() =>
            {
                if (value?.Valid ?? false)
                {
                    BeforeBox.Value = value?.ToString();
                    // Maps the limit result onto the border: None gives no colour (black), Over or
                    // Under give red, and Equal gives green. Any other LimitType keeps the border
                    // from the previous call. Example: a valid value with LimitType Under shows
                    // its text in a red border.
                    switch (value?.LimitType)
                    {
                        default: break;
                        case EnumLimitType.None:
                            BeforeBox.WithinLimits = null;
                            break;
                        case EnumLimitType.Over:
                        case EnumLimitType.Under:
                            BeforeBox.WithinLimits = false;
                            break;
                        case EnumLimitType.Equal:
                            BeforeBox.WithinLimits = true;
                            break;
                    }
                    BeforeBox.Visibility = Visibility.Visible;
                }
                else
                {
                    // Hidden rather than Collapsed matters here, because UpdateVisibility tests
                    // for exactly Hidden to decide whether the container disappears.
                    BeforeBox.Visibility = Visibility.Hidden;
                }
                // Runs after every change, valid or not, so the container's visibility always
                // matches the current state of both boxes.
                UpdateVisibility();
            });
          
        }

        public ILimitType ValueAfter
        {
            get => (ILimitType)GetValue(ValueAfterProperty);
            set => SetValue(ValueAfterProperty, value);
        }

        /// <summary>
        /// Mirror of SetValueBefore for AfterBox, also marshalled through Dispatcher.Invoke.
        /// </summary>
        public void SetValueAfter(ILimitType value)
        {
            Dispatcher.Invoke(() =>
            {
                if (value?.Valid ?? false)
                {
                    AfterBox.Value = value?.ToString();
                    switch (value?.LimitType)
                    {
                        default: break;
                        case EnumLimitType.None:
                            AfterBox.WithinLimits = null;
                            break;
                        case EnumLimitType.Over:
                        case EnumLimitType.Under:
                            AfterBox.WithinLimits = false;
                            break;
                        case EnumLimitType.Equal:
                            AfterBox.WithinLimits = true;
                            break;
                    }
                    AfterBox.Visibility = Visibility.Visible;
                }
                else
                {
                    AfterBox.Visibility = Visibility.Hidden;
                }
                UpdateVisibility();
            });
        }

        /// <summary>
        /// The container is hidden only when both boxes are Hidden; one visible box is enough to
        /// show it. Example: a valid Before and a null After give Visible. Visibility is written
        /// only when it differs from its current value.
        /// </summary>
        private void UpdateVisibility()
        {
            if (BeforeBox.Visibility == Visibility.Hidden && AfterBox.Visibility == Visibility.Hidden)
            {
                if (Visibility != Visibility.Hidden)
                {
                    Visibility = Visibility.Hidden;
                }
            }
            else
            {
                if (Visibility != Visibility.Visible)
                {
                    Visibility = Visibility.Visible;
                }
            }
        }
        #endregion VALUE GETTERS AND SETTERS ============================================================================
    }
}
