/*
 * Shows seven angle readings (left and right toe, total toe, left and right camber, out-of-square
 * and a steering-box value) in named child boxes, each fed by a dependency property of this
 * control. Each value change is formatted with the angle unit from the global configuration and
 * pushed to its box, and each Min/Max limit change is passed to that box's SetLimits. AxleType
 * picks whether SteerboxBox or OOSBox is visible and runs UpdateAxleType, which reapplies units
 * and translated labels and then rewrites all values through SetAllValues. While the control is
 * visible it listens to the configuration's ConfigurationChanged event and runs the same refresh,
 * so unit changes made elsewhere reach the boxes.
 */
using CALVENIA.HomeBase.cs;
using System;
using System.Windows;
using System.Windows.Controls;
using CALVENIA.HomeBase.Interfaces;
namespace CALVENIA.CamAligner.Controls
{
    /// <summary>
    /// Interaction logic for AdjustControl.xaml
    /// </summary>
    public partial class AdjustControl : UserControl
    {
        /// <summary>
        /// Fixes each box's HighValueToLeft orientation and starts with SteerboxBox hidden;
        /// AxleType is not applied here, because its default Rear raises no change callback, so the
        /// first UpdateAxleType call comes from the visibility handler.
        /// </summary>
        public AdjustControl()
        {
            // Must run first: it creates the named boxes that every following line and every
            // property callback dereferences.
            InitializeComponent();

            // Matches what the default branch of UpdateAxleType does for the default AxleType
            // Rear, which has not run yet at this point.
            SteerboxBox.Visibility = Visibility.Collapsed;
            // These orientations stay as set for the life of the control; only SteerboxBox's is
            // changed later, through InvertSteerBoxValues.
            OOSBox.HighValueToLeft = false;
            SteerboxBox.HighValueToLeft = true;
            TotalToeBox.HighValueToLeft = true;
            LeftCamberBox.HighValueToLeft = false;
            RightCamberBox.HighValueToLeft = true;
            LeftToeBox.HighValueToLeft = true;
            RightToeBox.HighValueToLeft = false;

            // The InvertSteerBoxValues callback sets SteerboxBox.HighValueToLeft to the negation
            // of this value, but runs only on change, so the box is also set directly here; read
            // after these lines, SteerboxBox.HighValueToLeft is false, not the true set above.
            InvertSteerBoxValues = SteerboxBox.HighValueToLeft;
            SteerboxBox.HighValueToLeft = !InvertSteerBoxValues;

            // Subscribing to the configuration is left to this handler, so the control only
            // listens while it is shown.
            this.IsVisibleChanged += AdjustControl_IsVisibleChanged;
        }

        /// <summary>
        /// The string argument is ignored: any configuration change reapplies units, labels and all
        /// values for the current AxleType.
        /// </summary>
        private void HomeBaseConfiguration_ConfigurationChanged(object sender, string e)
        {
            UpdateAxleType(AxleType);
        }

        private void AdjustControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // IsVisibleChanged is raised only when visibility flips, so the add and remove below
            // alternate and the handler is not attached twice.
            if ((bool)e.NewValue)
            {
                // The configuration object is global and keeps a reference to this handler until
                // it is removed in the else branch.
                Global.HomeBaseConfiguration.ConfigurationChanged += HomeBaseConfiguration_ConfigurationChanged;
                // Changes made while hidden were not heard, so this refresh brings units, labels
                // and values up to date on showing; it is also the first UpdateAxleType call when
                // AxleType was never changed from Rear.
                UpdateAxleType(AxleType);
            }
            else
                Global.HomeBaseConfiguration.ConfigurationChanged -= HomeBaseConfiguration_ConfigurationChanged;
        }

        /// <summary>
        /// Left toe angle, NaN until set; its change callback pushes the formatted text and the raw
        /// number to LeftToeBox.
        /// </summary>
        public double LeftToe
        {
            get { return (double)GetValue(LeftToeProperty); }
            set { SetValue(LeftToeProperty, value); }
        }

        // Using a DependencyProperty as the backing store for LeftToe.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty LeftToeProperty =
            DependencyProperty.Register("LeftToe", typeof(double), typeof(AdjustControl), new PropertyMetadata(double.NaN, LeftToePropertyChanged));

        /// <summary>
        /// WPF calls this only when the stored value changes; the pattern match skips any object
        /// that is not an AdjustControl.
        /// </summary>
        private static void LeftToePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControl c)
            {
                // Formats with the toe unit current at the moment of the change; if the unit
                // changes later, UpdateAxleType reformats the value through SetAllValues.
                c.LeftToeBox.SetValue(Math.Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitTOE), (double)e.NewValue);
            }
        }

        public double RightToe
        {
            get { return (double)GetValue(RightToeProperty); }
            set { SetValue(RightToeProperty, value); }
        }

        // Using a DependencyProperty as the backing store for RightToe.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RightToeProperty =
            DependencyProperty.Register("RightToe", typeof(double), typeof(AdjustControl), new PropertyMetadata(double.NaN, RightToePropertyChanged));

        private static void RightToePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControl c)
            {
                // Same pattern as LeftToe, targeting RightToeBox with the toe unit.
                c.RightToeBox.SetValue(Math.Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitTOE), (double)e.NewValue);
            }
        }

        public double TotalToe
        {
            get { return (double)GetValue(TotalToeProperty); }
            set { SetValue(TotalToeProperty, value); }
        }

        // Using a DependencyProperty as the backing store for TotalToe.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TotalToeProperty =
            DependencyProperty.Register("TotalToe", typeof(double), typeof(AdjustControl), new PropertyMetadata(double.NaN, TotalToePropertyChanged));

        private static void TotalToePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControl c)
            {
                // Total toe also uses the toe unit, like the left and right toe values.
                c.TotalToeBox.SetValue(Math.Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitTOE), (double)e.NewValue);
            }
        }

        public double OutOfSquare
        {
            get { return (double)GetValue(OutOfSquareProperty); }
            set { SetValue(OutOfSquareProperty, value); }
        }

        // Using a DependencyProperty as the backing store for OutOfSquare.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty OutOfSquareProperty =
            DependencyProperty.Register("OutOfSquare", typeof(double), typeof(AdjustControl), new PropertyMetadata(double.NaN, OutOfSquarePropertyChanged));

        private static void OutOfSquarePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControl c)
            {
                // Out-of-square has no unit of its own and is formatted with the toe unit; the
                // value is written even while OOSBox is collapsed.
                c.OOSBox.SetValue(Math.Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitTOE), (double)e.NewValue);
            }
        }

        public double Steerbox
        {
            get { return (double)GetValue(SteerboxProperty); }
            set { SetValue(SteerboxProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Steerbox.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SteerboxProperty =
            DependencyProperty.Register("Steerbox", typeof(double), typeof(AdjustControl), new PropertyMetadata(double.NaN, SteerboxPropertyChanged));

        private static void SteerboxPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControl c)
            {
                // Formatted with the toe unit and written even while SteerboxBox is collapsed, so
                // the box already holds the current value when AxleType shows it.
                c.SteerboxBox.SetValue(Math.Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitTOE), (double)e.NewValue);
            }
        }

        /// <summary>
        /// Controls SteerboxBox orientation through its callback, which stores the negation: true
        /// gives HighValueToLeft false, false gives true. Defaults to true.
        /// </summary>
        public bool InvertSteerBoxValues
        {
            get { return (bool)GetValue(InvertSteerBoxValuesProperty); }
            set { SetValue(InvertSteerBoxValuesProperty, value); }
        }

        // Using a DependencyProperty as the backing store for InvertSteerBoxValues.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty InvertSteerBoxValuesProperty =
            DependencyProperty.Register("InvertSteerBoxValues", typeof(bool), typeof(AdjustControl), new PropertyMetadata(true, InvertSteerBoxValuesPropertyChanged));

        private static void InvertSteerBoxValuesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControl c)
            {
                // Only SteerboxBox is affected; the other boxes keep the orientation set in the
                // constructor.
                if (e.NewValue is bool b)
                    c.SteerboxBox.HighValueToLeft = !b;
            }
        }

        public double LeftCamber
        {
            get { return (double)GetValue(LeftCamberProperty); }
            set { SetValue(LeftCamberProperty, value); }
        }

        // Using a DependencyProperty as the backing store for LeftCamber.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty LeftCamberProperty =
            DependencyProperty.Register("LeftCamber", typeof(double), typeof(AdjustControl), new PropertyMetadata(double.NaN, LeftCamberPropertyChanged));

        private static void LeftCamberPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControl c)
            {
                // The two camber values use UnitCamber; the other five boxes use UnitTOE.
                c.LeftCamberBox.SetValue(Math.Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitCamber), (double)e.NewValue);
            }
        }

        public double RightCamber
        {
            get { return (double)GetValue(RightCamberProperty); }
            set { SetValue(RightCamberProperty, value); }
        }

        // Using a DependencyProperty as the backing store for RightCamber.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RightCamberProperty =
            DependencyProperty.Register("RightCamber", typeof(double), typeof(AdjustControl), new PropertyMetadata(double.NaN, RightCamberPropertyChanged));

        private static void RightCamberPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControl c)
            {
                // Mirrors LeftCamber for RightCamberBox, also with the camber unit.
                c.RightCamberBox.SetValue(Math.Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitCamber), (double)e.NewValue);
            }
        }

        /// <summary>
        /// Min and Max limits for LeftToeBox as a tuple, default (NaN, NaN); the tuple is boxed in
        /// the dependency property, so the getter must cast to exactly this tuple type.
        /// </summary>
        public (double Min, double Max) LeftToeLimit
        {
            get { return ((double Min, double Max))GetValue(LeftToeLimitProperty); }
            set { SetValue(LeftToeLimitProperty, value); }
        }

        // Using a DependencyProperty as the backing store for LeftToeLimit.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty LeftToeLimitProperty =
            DependencyProperty.Register("LeftToeLimit", typeof((double Min, double Max)), typeof(AdjustControl), new PropertyMetadata((double.NaN, double.NaN), LeftToeLimitPropertyChanged));

        private static void LeftToeLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControl c)
            {
                // The tuple is passed unchanged, so how Min above Max or NaN limits are treated is
                // left to SetLimits.
                c.LeftToeBox.SetLimits(((double Min, double Max))e.NewValue);
            }
        }

        public (double Min, double Max) RightToeLimit
        {
            get { return ((double Min, double Max))GetValue(RightToeLimitProperty); }
            set { SetValue(RightToeLimitProperty, value); }
        }

        // Using a DependencyProperty as the backing store for RightToeLimit.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RightToeLimitProperty =
            DependencyProperty.Register("RightToeLimit", typeof((double Min, double Max)), typeof(AdjustControl), new PropertyMetadata((double.NaN, double.NaN), RightToeLimitPropertyChanged));

        private static void RightToeLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControl c)
            {
                // Same as LeftToeLimit, for RightToeBox.
                c.RightToeBox.SetLimits(((double Min, double Max))e.NewValue);
            }
        }

        public (double Min, double Max) LeftCamberLimit
        {
            get { return ((double Min, double Max))GetValue(LeftCamberLimitProperty); }
            set { SetValue(LeftCamberLimitProperty, value); }
        }

        // Using a DependencyProperty as the backing store for LeftCamberLimit.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty LeftCamberLimitProperty =
            DependencyProperty.Register("LeftCamberLimit", typeof((double Min, double Max)), typeof(AdjustControl), new PropertyMetadata((double.NaN, double.NaN), LeftCamberLimitPropertyChanged));

        private static void LeftCamberLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControl c)
            {
                // Camber limits go to the camber boxes with no unit conversion here.
                c.LeftCamberBox.SetLimits(((double Min, double Max))e.NewValue);
            }
        }

        public (double Min, double Max) RightCamberLimit
        {
            get { return ((double Min, double Max))GetValue(RightCamberLimitProperty); }
            set { SetValue(RightCamberLimitProperty, value); }
        }

        // Using a DependencyProperty as the backing store for RightCamberLimit.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty RightCamberLimitProperty =
            DependencyProperty.Register("RightCamberLimit", typeof((double Min, double Max)), typeof(AdjustControl), new PropertyMetadata((double.NaN, double.NaN), RightCamberLimitPropertyChanged));

        private static void RightCamberLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControl c)
            {
                c.RightCamberBox.SetLimits(((double Min, double Max))e.NewValue);
            }
        }

        public (double Min, double Max) OutOfSquareLimit
        {
            get { return ((double Min, double Max))GetValue(OutOfSquareLimitProperty); }
            set { SetValue(OutOfSquareLimitProperty, value); }
        }

        // Using a DependencyProperty as the backing store for OutOfSquareLimit.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty OutOfSquareLimitProperty =
            DependencyProperty.Register("OutOfSquareLimit", typeof((double Min, double Max)), typeof(AdjustControl), new PropertyMetadata((double.NaN, double.NaN), OutOfSquareLimitPropertyChanged));

        private static void OutOfSquareLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControl c)
            {
                // OOSBox receives its limits even while collapsed, so they are in place when
                // AxleType shows it.
                c.OOSBox.SetLimits(((double Min, double Max))e.NewValue);
            }
        }

        public (double Min, double Max) SteerboxLimit
        {
            get { return ((double Min, double Max))GetValue(SteerboxLimitProperty); }
            set { SetValue(SteerboxLimitProperty, value); }
        }

        // Using a DependencyProperty as the backing store for SteerboxLimit.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SteerboxLimitProperty =
            DependencyProperty.Register("SteerboxLimit", typeof((double Min, double Max)), typeof(AdjustControl), new PropertyMetadata((double.NaN, double.NaN), SteerboxLimitPropertyChanged));

        private static void SteerboxLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControl c)
            {
                // SteerboxBox likewise keeps its limits while hidden.
                c.SteerboxBox.SetLimits(((double Min, double Max))e.NewValue);
            }
        }

        public (double Min, double Max) TotalToeLimit
        {
            get { return ((double Min, double Max))GetValue(TotalToeLimitProperty); }
            set { SetValue(TotalToeLimitProperty, value); }
        }

        // Using a DependencyProperty as the backing store for TotalToeLimit.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty TotalToeLimitProperty =
            DependencyProperty.Register("TotalToeLimit", typeof((double Min, double Max)), typeof(AdjustControl), new PropertyMetadata((double.NaN, double.NaN), TotalToeLimitPropertyPropertyChanged));

        /// <summary>
        /// Registered above under this exact name, so renaming it means changing the registration
        /// too.
        /// </summary>
        private static void TotalToeLimitPropertyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControl c)
            {
                c.TotalToeBox.SetLimits(((double Min, double Max))e.NewValue);
            }
        }

        /// <summary>
        /// Gets or sets the axle type for the label
        /// </summary>
        public AxleTypes AxleType
        {
            // Default Rear; setting any other value runs UpdateAxleType through the callback
            // below.
            get { return (AxleTypes)GetValue(AxleTypeProperty); }
            set { SetValue(AxleTypeProperty, value); }
        }

        // Using a DependencyProperty as the backing store for AxleType.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty AxleTypeProperty =
            DependencyProperty.Register("AxleType", typeof(AxleTypes), typeof(AdjustControl), new PropertyMetadata(AxleTypes.Rear, AxleTypePropertyChanged));

        private static void AxleTypePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControl c)
            {
                // Passes the new value directly rather than reading AxleType back, though both are
                // the same at this point.
                c.UpdateAxleType((AxleTypes)e.NewValue);
            }
        }

        /// <summary>
        /// Reads the units from the global configuration on each call rather than keeping a copy,
        /// so each refresh uses the current setting. Type only decides which of SteerboxBox and
        /// OOSBox is visible and which label SteerboxBox gets.
        /// </summary>
        private void UpdateAxleType(AxleTypes Type)
        {
            // Units are applied to all seven boxes before any value is rewritten below.
            OOSBox.Unit = Global.HomeBaseConfiguration.UnitTOE;
            SteerboxBox.Unit = Global.HomeBaseConfiguration.UnitTOE;
            TotalToeBox.Unit = Global.HomeBaseConfiguration.UnitTOE;
            LeftCamberBox.Unit = Global.HomeBaseConfiguration.UnitCamber;
            RightCamberBox.Unit = Global.HomeBaseConfiguration.UnitCamber;
            LeftToeBox.Unit = Global.HomeBaseConfiguration.UnitTOE;
            RightToeBox.Unit = Global.HomeBaseConfiguration.UnitTOE;

            // Example: FrontLeft or RearLeft shows SteerboxBox labelled as steering box;
            // FrontRight or RearRight shows it labelled straight ahead; Rear and any other value
            // hide it and show OOSBox.
            switch (Type)
            {
                case AxleTypes.FrontLeft:
                case AxleTypes.RearLeft:
                    SteerboxBox.BoxName = Global.LanguageService.Translate.Label_SteeringBox;
                    SteerboxBox.Visibility = Visibility.Visible;
                    OOSBox.Visibility = Visibility.Collapsed;
                    break;
                case AxleTypes.FrontRight:
                case AxleTypes.RearRight:
                    SteerboxBox.BoxName = Global.LanguageService.Translate.Label_StraightAhead;
                    SteerboxBox.Visibility = Visibility.Visible;
                    OOSBox.Visibility = Visibility.Collapsed;
                    break;
                // SteerboxBox's BoxName is left unchanged in this branch because the box is
                // hidden.
                default:
                    SteerboxBox.Visibility = Visibility.Collapsed;
                    OOSBox.Visibility = Visibility.Visible;
                    break;
            }
            // Set for every axle type, even when OOSBox is hidden; unlike the five labels below,
            // OOSBox and SteerboxBox names get no unit suffix.
            OOSBox.BoxName = Global.LanguageService.Translate.Dialog_AxelCriteriaLabelOutOfSquare;
            // Each of these labels is the translated text followed by GetAngleUnitLabel for that
            // box's unit, so a unit change also changes the label text.
            TotalToeBox.BoxName = Global.LanguageService.Translate.Dialog_AxelCriteriaLabelTotalToe + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true);
            LeftCamberBox.BoxName = Global.LanguageService.Translate.Label_LeftCamber + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitCamber, true);
            RightCamberBox.BoxName = Global.LanguageService.Translate.Label_RightCamber + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitCamber, true);
            LeftToeBox.BoxName = Global.LanguageService.Translate.Label_LeftToe + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true);
            RightToeBox.BoxName = Global.LanguageService.Translate.Label_RightToe + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true);

            // Runs last so every value is rewritten after the units and labels above are in place.
            SetAllValues();
        }

        /// <summary>
        /// Pushes all seven stored values to their boxes by reading the properties, not change
        /// events, so values set before a unit change are shown again in the new unit; values never
        /// set are formatted from NaN.
        /// </summary>
        private void SetAllValues()
        {
            // Unlike the per-property callbacks, these calls pass true as a third Format argument,
            // so a full refresh and a single value change make different Format calls.
            LeftToeBox.SetValue(Math.Angle.Format(LeftToe, Global.HomeBaseConfiguration.UnitTOE, true), LeftToe);
            RightToeBox.SetValue(Math.Angle.Format(RightToe, Global.HomeBaseConfiguration.UnitTOE, true), RightToe);
            TotalToeBox.SetValue(Math.Angle.Format(TotalToe, Global.HomeBaseConfiguration.UnitTOE, true), TotalToe);
            LeftCamberBox.SetValue(Math.Angle.Format(LeftCamber, Global.HomeBaseConfiguration.UnitCamber, true), LeftCamber);
            RightCamberBox.SetValue(Math.Angle.Format(RightCamber, Global.HomeBaseConfiguration.UnitCamber, true), RightCamber);
            OOSBox.SetValue(Math.Angle.Format(OutOfSquare, Global.HomeBaseConfiguration.UnitTOE, true), OutOfSquare);
            // SteerboxBox and OOSBox are both written, whichever of them is visible.
            SteerboxBox.SetValue(Math.Angle.Format(Steerbox, Global.HomeBaseConfiguration.UnitTOE, true), Steerbox);
        }

        /// <summary>
        /// Handles a size change by rewriting every value with the same formatting as a full
        /// refresh; units and labels are not touched.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            SetAllValues();
        }
    }
}
