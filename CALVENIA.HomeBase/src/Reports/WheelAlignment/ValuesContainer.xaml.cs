/*
 * Displays one alignment measurement as a row: a description, a symbol picture, and before and
 * after ValueBox elements. ValueBefore and ValueAfter are dependency properties whose change
 * callbacks call SetValueBefore or SetValueAfter. On the UI thread, each of these fills its box
 * with the value text and a border colour taken from LimitType, or hides the box when the value is
 * missing or not Valid. After either update, UpdateVisibility hides the whole control when both
 * boxes are hidden. Symbol is write-only and picks the drawing control placed in SymbolBox.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using VectorAxle;

namespace CALVENIA.HomeBase.Reports.WheelAlignment
{
    public partial class ValuesContainer : UserControl
    {
        /// <summary>
        /// Each Right variant reuses the Left drawing mirrored; Offset, TotalToe, SteeringBox,
        /// TwinSteer, OutOfSquare and Paralleism have a single form.
        /// </summary>
        public enum SymbolType
        {
            #region symbols
            Offset,
            LeftToe, RightToe,
            LeftCamber, RightCamber,
            TotalToe,
            SteeringBox,
            TwinSteer,
            OutOfSquare,
            Paralleism,
            MaxTurnLeft, MaxTurnRight,
            CasterLeft, CasterRight,
            KPILeft, KPIRight,
            TOOTLeft, TOOTRight
            #endregion
        }

        public static readonly DependencyProperty DescriptionProperty 
            = DependencyProperty.Register("Description", 
                typeof(string), typeof(ValuesContainer), 
                new PropertyMetadata(null, new PropertyChangedCallback(DescriptionChanged)));

        /// <summary>
        /// Copies the new text into DescriptionLabel each time the property changes.
        /// </summary>
        private static void DescriptionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if(d is ValuesContainer control)
            {
                control.DescriptionLabel.Text = (string)e.NewValue;
            }
        }

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        /// <summary>
        /// Write-only: the choice is not stored, it only replaces SymbolBox.Child with a new
        /// drawing instance.
        /// </summary>
        public SymbolType Symbol
        {
            set
            {
                switch (value)
                {
                    #region symbols
                    case SymbolType.Offset:     this.SymbolBox.Child = new Offset();    break;

                    case SymbolType.LeftToe:    this.SymbolBox.Child = new Toe();   break;
                    case SymbolType.RightToe:
                        this.SymbolBox.Child = new Toe();
                        // ScaleTransform(-1, 1, 12, 0) flips horizontally about the vertical line
                        // x = 12, so x = 0 maps to x = 24 and x = 24 maps to x = 0.
                        this.SymbolBox.RenderTransform = new ScaleTransform(-1, 1, 12, 0);
                        break;

                    case SymbolType.LeftCamber: this.SymbolBox.Child = new CamberSteer();   break;
                    case SymbolType.RightCamber:
                        this.SymbolBox.Child = new CamberSteer();
                        this.SymbolBox.RenderTransform = new ScaleTransform(-1, 1, 12, 0);
                        break;

                    case SymbolType.TotalToe:
                        this.SymbolBox.Child = new TotalToe();
                        break;

                    case SymbolType.SteeringBox: this.SymbolBox.Child = new SteeringBox(); break;
                    case SymbolType.TwinSteer: this.SymbolBox.Child = new Twinsteer(); break;
                    case SymbolType.OutOfSquare: this.SymbolBox.Child = new OutOfSQ(); break;
                    case SymbolType.Paralleism: this.SymbolBox.Child = new Parallelism(); break;

                    case SymbolType.MaxTurnLeft: this.SymbolBox.Child = new Maxturn(); break;
                    case SymbolType.MaxTurnRight:
                        this.SymbolBox.Child = new Maxturn();
                        // Each mirrored symbol flips about its own centre x; here it is 16, so x =
                        // 0 maps to x = 32.
                        this.SymbolBox.RenderTransform = new ScaleTransform(-1, 1, 16, 0);
                        break;

                    case SymbolType.CasterLeft: this.SymbolBox.Child = new Caster(); break;
                    case SymbolType.CasterRight:
                        this.SymbolBox.Child = new Caster();
                        this.SymbolBox.RenderTransform = new ScaleTransform(-1, 1, 17, 0);
                        break;

                    case SymbolType.KPILeft: this.SymbolBox.Child = new KPI(); break;
                    case SymbolType.KPIRight:
                        this.SymbolBox.Child = new KPI();
                        this.SymbolBox.RenderTransform = new ScaleTransform(-1, 1, 10, 0);
                        break;

                    case SymbolType.TOOTLeft: this.SymbolBox.Child = new TOOT(); break;
                    case SymbolType.TOOTRight:
                        this.SymbolBox.Child = new TOOT();
                        this.SymbolBox.RenderTransform = new ScaleTransform(-1, 1, 24, 0);
                        break;
#endregion
                }
            }
        }

        /// <summary>
        /// Typed as ILimitType, which supplies Valid, LimitType and the display text through
        /// ToString.
        /// </summary>
        public static readonly DependencyProperty ValueBeforeProperty
            = DependencyProperty.Register("ValueBefore",
                typeof(ILimitType), typeof(ValuesContainer),
                new PropertyMetadata(null, new PropertyChangedCallback(ValueBeforeChanged)));

        private static void ValueBeforeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if(d is ValuesContainer control)
            {
                control.SetValueBefore((ILimitType)e.NewValue);
            }
        }

        public ILimitType ValueBefore
        {
            get => (ILimitType)GetValue(ValueBeforeProperty);
            set => SetValue(ValueBeforeProperty, value);
        }

        public void SetValueBefore(ILimitType value)
        {
            // Dispatcher.Invoke runs the update synchronously on the control's UI thread, so
            // callers on another thread wait until the box has been changed.
            this.Dispatcher.Invoke(new Action(() =>
            {
                // A null value and one whose Valid is false both take the else branch and hide the
                // box.
                if (value?.Valid ?? false)
                {
                    // ToString supplies the shown text; ValueBox would show "null" if it returned
                    // null.
                    this.BeforeBox.Value = value?.ToString();
                    // None leaves the border black, Equal turns it green, and Under or Over turns
                    // it red; any other LimitType keeps the previous border colour.
                    switch(value?.LimitType)
                    {
                        case EnumLimitType.None:
                            this.BeforeBox.WithinLimits = null;
                            break;
                        case EnumLimitType.Equal:
                            this.BeforeBox.WithinLimits = true;
                            break;
                        case EnumLimitType.Under:
                        case EnumLimitType.Over:
                            this.BeforeBox.WithinLimits = false;
                            break;
                    }
                    this.BeforeBox.Visibility = Visibility.Visible;
                }
                else
                {
                    // Hidden keeps the box's layout space, unlike Collapsed.
                    this.BeforeBox.Visibility = Visibility.Hidden;
                }
                // Must run after the box visibility is set, because UpdateVisibility reads the
                // Visibility of both boxes.
                UpdateVisibility();
            }));
        }

        public static readonly DependencyProperty ValueAfterProperty
            = DependencyProperty.Register("ValueAfter",
                typeof(ILimitType), typeof(ValuesContainer),
                new PropertyMetadata(null, new PropertyChangedCallback(ValueAfterChanged)));

        private static void ValueAfterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if(d is ValuesContainer control)
            {
                control.SetValueAfter((ILimitType)e.NewValue);
            }
        }

        public ILimitType ValueAfter
        {
            get => (ILimitType)GetValue(ValueAfterProperty);
            set => SetValue(ValueAfterProperty, value);
        }

        /// <summary>
        /// Mirror of SetValueBefore for AfterBox; keep the two in step when changing the limit
        /// mapping.
        /// </summary>
        public void SetValueAfter(ILimitType value)
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                if (value?.Valid ?? false)
                {
                    this.AfterBox.Value = value?.ToString();
                    switch(value?.LimitType)
                    {
                        case EnumLimitType.None:
                            this.AfterBox.WithinLimits = null;
                            break;
                        case EnumLimitType.Equal:
                            this.AfterBox.WithinLimits = true;
                            break;
                        case EnumLimitType.Under:
                        case EnumLimitType.Over:
                            this.AfterBox.WithinLimits = false;
                            break;
                    }
                    this.AfterBox.Visibility = Visibility.Visible;
                }
                else
                {
                    this.AfterBox.Visibility = Visibility.Hidden;
                }
                // Example: a valid ValueBefore with LimitType Over and a null ValueAfter give a
                // red BeforeBox, a hidden AfterBox and a visible container.
                UpdateVisibility();
            }));
        }

        /// <summary>
        /// Shows the container if either box is visible, and hides it while keeping its space only
        /// when both are hidden; each write is guarded so Visibility is only set when it differs.
        /// </summary>
        private void UpdateVisibility()
        {
            if(this.BeforeBox.Visibility == Visibility.Hidden && this.AfterBox.Visibility == Visibility.Hidden)
            {
                if(this.Visibility != Visibility.Hidden) this.Visibility = Visibility.Hidden;
            }
            else
            {
                if (this.Visibility != Visibility.Visible) this.Visibility = Visibility.Visible;
            }
        }

        public ValuesContainer()
        {
            InitializeComponent();
        }
    }
}
