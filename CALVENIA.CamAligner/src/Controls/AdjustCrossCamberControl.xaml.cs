/*
 * A WPF user control that shows six angle readouts: left, right and total toe, and left, right and
 * cross camber, each in its own child box. Values and min/max limits come in through dependency
 * properties. Each property's change callback pushes its new value into the matching box. Values
 * are formatted with the current toe or camber unit from Global.HomeBaseConfiguration. While the
 * control is visible, it listens to that configuration's change event and calls Update to reapply
 * units, translated labels and all six values; when hidden, it stops listening. A resize reformats
 * the six values again.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Controls {
    /// <summary>
    /// Toe And Camber Control
    /// </summary>
    public partial class AdjustCrossCamberControl : UserControl {
        /// <inheritdoc />
        public AdjustCrossCamberControl()
        {
            // InitializeComponent has to come first because it creates the named boxes; touching
            // them before this call would hit null fields.
            InitializeComponent();
            // The left/right pairs get opposite HighValueToLeft settings, and the toe pair is set
            // the other way round from the camber pair: LeftToe true and RightToe false,
            // LeftCamber false and RightCamber true. Total toe and cross camber are both true.
            TotalToeBox.HighValueToLeft  = true;
            LeftCamberBox.HighValueToLeft = false;
            RightCamberBox.HighValueToLeft = true;
            LeftToeBox.HighValueToLeft = true;
            RightToeBox.HighValueToLeft = false;
            CrossCamberBox.HighValueToLeft = true;

            // The configuration subscription is not made here but tied to visibility, so a control
            // that is built but never shown never registers with the global configuration.
            IsVisibleChanged += AdjustControl_IsVisibleChanged;
        }


        /// <summary>
        /// Sender and the string payload are ignored; any configuration change triggers a full
        /// Update of units, labels and values.
        /// </summary>
        private void HomeBaseConfiguration_ConfigurationChanged(object sender, string e) {
            Update();
        }

        private void AdjustControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) {
            // For IsVisibleChanged, NewValue is the boxed new bool value of IsVisible. The event
            // is raised only on transitions, so the add and remove below alternate and the handler
            // is not attached twice.
            if ((bool)e.NewValue) {
                // Subscribing only while visible means the global configuration's event holds no
                // reference to this control while it is hidden. Calling Update right away shows
                // any unit or language change that happened while the control was hidden.
                Global.HomeBaseConfiguration.ConfigurationChanged += HomeBaseConfiguration_ConfigurationChanged;
                Update();
            } else {
                // Detaching here keeps hidden instances from reacting to configuration changes;
                // the next show catches up through Update.
                Global.HomeBaseConfiguration.ConfigurationChanged -= HomeBaseConfiguration_ConfigurationChanged;
            }
        }

        /// <summary>
        /// Update the control and its labels with a new configuration of units
        /// </summary>
        private void Update()
        {
            // Toe boxes take UnitTOE and every camber box, including cross camber, takes
            // UnitCamber. The same pairing is used for names and values below, so a box's label
            // and its number always use one unit.
            TotalToeBox.Unit    = Global.HomeBaseConfiguration.UnitTOE;
            LeftCamberBox.Unit  = Global.HomeBaseConfiguration.UnitCamber;
            CrossCamberBox.Unit = Global.HomeBaseConfiguration.UnitCamber;
            RightCamberBox.Unit = Global.HomeBaseConfiguration.UnitCamber;
            LeftToeBox.Unit     = Global.HomeBaseConfiguration.UnitTOE;
            RightToeBox.Unit    = Global.HomeBaseConfiguration.UnitTOE;
            

            // Each box name is the translated caption followed by the unit label from
            // GetAngleUnitLabel, so changing the unit or the language changes the caption on the
            // next Update.
            TotalToeBox.BoxName    = Global.LanguageService.Translate.Dialog_AxelCriteriaLabelTotalToe + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true);
            LeftCamberBox.BoxName  = Global.LanguageService.Translate.Label_LeftCamber + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitCamber, true);
            CrossCamberBox.BoxName = Global.LanguageService.Translate.CrossCamber + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitCamber, true);
            RightCamberBox.BoxName = Global.LanguageService.Translate.Label_RightCamber + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitCamber, true);
            LeftToeBox.BoxName     = Global.LanguageService.Translate.Label_LeftToe + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true);
            RightToeBox.BoxName    = Global.LanguageService.Translate.Label_RightToe + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true);


            // Values are reformatted after the units because the text depends on the unit: a value
            // formatted earlier under the old unit would otherwise stay on screen. Each box gets
            // both the formatted text and the raw double. Until a value is set, the property still
            // holds its NaN default.
            LeftToeBox.SetValue(CALVENIA.Math.Angle.Format(LeftToe, Global.HomeBaseConfiguration.UnitTOE), LeftToe);
            RightToeBox.SetValue(CALVENIA.Math.Angle.Format(RightToe, Global.HomeBaseConfiguration.UnitTOE), RightToe);
            TotalToeBox.SetValue(CALVENIA.Math.Angle.Format(TotalToe, Global.HomeBaseConfiguration.UnitTOE), TotalToe);
            LeftCamberBox.SetValue(CALVENIA.Math.Angle.Format(LeftCamber, Global.HomeBaseConfiguration.UnitCamber), LeftCamber);
            CrossCamberBox.SetValue(CALVENIA.Math.Angle.Format(CrossCamber, Global.HomeBaseConfiguration.UnitCamber), CrossCamber);
            RightCamberBox.SetValue(CALVENIA.Math.Angle.Format(RightCamber, Global.HomeBaseConfiguration.UnitCamber), RightCamber);
        }


        #region Global Vars

        /// <summary>
        /// Cross Camber Dependency Property
        /// </summary>
        public static readonly DependencyProperty CrossCamberProperty = DependencyProperty.Register(
            "CrossCamber",
            typeof(double),
            typeof(AdjustCrossCamberControl),
            new PropertyMetadata(double.NaN, CrossCamberPropertyChanged));

        /// <summary>
        /// Gets the cross camber text
        /// </summary>
        public double CrossCamber
        {
            // The value is stored boxed in the dependency property system, so the getter unboxes
            // it to double.
            get { return (double)GetValue(CrossCamberProperty); }
            set { SetValue(CrossCamberProperty, value); }
        }

        /// <summary>
        /// Static callback that WPF calls whenever CrossCamber changes. The cast with as plus the
        /// null-conditional call means an object of another type is simply ignored.
        /// </summary>
        private static void CrossCamberPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AdjustCrossCamberControl control = d as AdjustCrossCamberControl;
            // Formatting uses the camber unit current at the moment of the change; if the unit
            // changes later, Update reformats this value.
            control?.CrossCamberBox.SetValue(CALVENIA.Math.Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitCamber), (double)e.NewValue);

        }


        /// <summary>
        /// Left Toe Dependency Property
        /// </summary>
        public static readonly DependencyProperty LeftToeProperty = DependencyProperty.Register(
            "LeftToe",
            typeof(double),
            typeof(AdjustCrossCamberControl),
            new PropertyMetadata(double.NaN, LeftToePropertyChanged));

        /// <summary>
        /// Gets the left toe text
        /// </summary>
        public double LeftToe
        {
            // The default is NaN, so reading before any assignment yields NaN rather than zero.
            get { return (double)GetValue(LeftToeProperty); }
            set { SetValue(LeftToeProperty, value); }
        }

        /// <summary>
        /// Same pattern as the cross camber callback, but formatted with the toe unit and sent to
        /// LeftToeBox.
        /// </summary>
        private static void LeftToePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AdjustCrossCamberControl control = d as AdjustCrossCamberControl;
            control?.LeftToeBox.SetValue(CALVENIA.Math.Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitTOE), (double)e.NewValue);

        }


        /// <summary>
        /// Right Toe Dependency Property
        /// </summary>
        public static readonly DependencyProperty RightToeProperty = DependencyProperty.Register(
            "RightToe",
            typeof(double),
            typeof(AdjustCrossCamberControl),
            new PropertyMetadata(double.NaN, RightToePropertyChanged));

        /// <summary>
        /// Gets the right toe text
        /// </summary>
        public double RightToe
        {
            get { return (double)GetValue(RightToeProperty); }
            set { SetValue(RightToeProperty, value); }
        }

        /// <summary>
        /// Sends the new right toe value, formatted with the toe unit, to RightToeBox.
        /// </summary>
        private static void RightToePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AdjustCrossCamberControl control = d as AdjustCrossCamberControl;
            control?.RightToeBox.SetValue(CALVENIA.Math.Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitTOE), (double)e.NewValue);

        }

        /// <summary>
        /// Total Toe Dependency Property
        /// </summary>
        public static readonly DependencyProperty TotalToeProperty = DependencyProperty.Register(
            "TotalToe",
            typeof(double),
            typeof(AdjustCrossCamberControl),
            new PropertyMetadata(double.NaN, TotalToePropertyChanged));

        /// <summary>
        /// Gets the total toe text
        /// </summary>
        public double TotalToe
        {
            get { return (double)GetValue(TotalToeProperty); }
            set { SetValue(TotalToeProperty, value); }
        }

        /// <summary>
        /// Sends the new total toe value, formatted with the toe unit, to TotalToeBox.
        /// </summary>
        private static void TotalToePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AdjustCrossCamberControl control = d as AdjustCrossCamberControl;
            control?.TotalToeBox.SetValue(CALVENIA.Math.Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitTOE), (double)e.NewValue);

        }


        /// <summary>
        /// Left Camber Dependency Property
        /// </summary>
        public static readonly DependencyProperty LeftCamberProperty = DependencyProperty.Register(
            "LeftCamber",
            typeof(double),
            typeof(AdjustCrossCamberControl),
            new PropertyMetadata(double.NaN, LeftCamberPropertyChanged));

        /// <summary>
        /// Gets the left Camber text
        /// </summary>
        public double LeftCamber
        {
            get { return (double)GetValue(LeftCamberProperty); }
            set { SetValue(LeftCamberProperty, value); }
        }

        /// <summary>
        /// Sends the new left camber value, formatted with the camber unit, to LeftCamberBox.
        /// </summary>
        private static void LeftCamberPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AdjustCrossCamberControl control = d as AdjustCrossCamberControl;
            control?.LeftCamberBox.SetValue(CALVENIA.Math.Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitCamber), (double)e.NewValue);

        }


        /// <summary>
        /// Right Camber Dependency Property
        /// </summary>
        public static readonly DependencyProperty RightCamberProperty = DependencyProperty.Register(
            "RightCamber",
            typeof(double),
            typeof(AdjustCrossCamberControl),
            new PropertyMetadata(double.NaN, RightCamberPropertyChanged));

        /// <summary>
        /// Gets the right Camber text
        /// </summary>
        public double RightCamber
        {
            get { return (double)GetValue(RightCamberProperty); }
            set { SetValue(RightCamberProperty, value); }
        }

        /// <summary>
        /// Sends the new right camber value, formatted with the camber unit, to RightCamberBox.
        /// </summary>
        private static void RightCamberPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AdjustCrossCamberControl control = d as AdjustCrossCamberControl;
            control?.RightCamberBox.SetValue(CALVENIA.Math.Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitCamber), (double)e.NewValue);

        }

        /// <summary>
        /// Left Toe Limit Dependency Property
        /// </summary>
        public static readonly DependencyProperty LeftToeLimitProperty = DependencyProperty.Register(
            "LeftToeLimit",
            typeof((double min, double max)),
            typeof(AdjustCrossCamberControl),
            new PropertyMetadata((double.NaN, double.NaN), LeftToeLimitPropertyChanged));

        /// <summary>
        /// Gets the left toe limit
        /// </summary>
        public (double min, double max) LeftToeLimit
        {
            // The limit is stored as a boxed value tuple, so the getter casts back to (min, max).
            // The default is (NaN, NaN) until a limit is assigned.
            get { return ((double min, double max))GetValue(LeftToeLimitProperty); }
            set { SetValue(LeftToeLimitProperty, value); }
        }

        /// <summary>
        /// Limits are passed to the box as the raw tuple, with no unit formatting, so a unit change
        /// does not touch them. Update does not reapply limits either.
        /// </summary>
        private static void LeftToeLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AdjustCrossCamberControl control = d as AdjustCrossCamberControl;
            // Only the left and right toe, left and right camber and total toe boxes receive
            // limits from this control; CrossCamberBox gets none here.
            control?.LeftToeBox.SetLimits(((double min, double max))e.NewValue);
        }

        /// <summary>
        /// Right Toe Limit Dependency Property
        /// </summary>
        public static readonly DependencyProperty RightToeLimitProperty = DependencyProperty.Register(
            "RightToeLimit",
            typeof((double min, double max)),
            typeof(AdjustCrossCamberControl),
            new PropertyMetadata((double.NaN, double.NaN), RightToeLimitPropertyChanged));

        /// <summary>
        /// Gets the right toe limit
        /// </summary>
        public (double min, double max) RightToeLimit
        {
            get { return ((double min, double max))GetValue(RightToeLimitProperty); }
            set { SetValue(RightToeLimitProperty, value); }
        }

        /// <summary>
        /// Forwards the new right toe limits unchanged to RightToeBox.
        /// </summary>
        private static void RightToeLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AdjustCrossCamberControl control = d as AdjustCrossCamberControl;
            control?.RightToeBox.SetLimits(((double min, double max))e.NewValue);
        }

        /// <summary>
        /// Left Camber Limit Dependency Property
        /// </summary>
        public static readonly DependencyProperty LeftCamberLimitProperty = DependencyProperty.Register(
            "LeftCamberLimit",
            typeof((double min, double max)),
            typeof(AdjustCrossCamberControl),
            new PropertyMetadata((double.NaN, double.NaN), LeftCamberLimitPropertyChanged));

        /// <summary>
        /// Gets the left camber limit
        /// </summary>
        public (double min, double max) LeftCamberLimit
        {
            get { return ((double min, double max))GetValue(LeftCamberLimitProperty); }
            set { SetValue(LeftCamberLimitProperty, value); }
        }

        /// <summary>
        /// Forwards the new left camber limits unchanged to LeftCamberBox.
        /// </summary>
        private static void LeftCamberLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AdjustCrossCamberControl control = d as AdjustCrossCamberControl;
            control?.LeftCamberBox.SetLimits(((double min, double max))e.NewValue);
        }

        /// <summary>
        /// Right Camber Limit Dependency Property
        /// </summary>
        public static readonly DependencyProperty RightCamberLimitProperty = DependencyProperty.Register(
            "RightCamberLimit",
            typeof((double min, double max)),
            typeof(AdjustCrossCamberControl),
            new PropertyMetadata((double.NaN, double.NaN), RightCamberLimitPropertyChanged));

        /// <summary>
        /// Gets the right Camber limit
        /// </summary>
        public (double min, double max) RightCamberLimit
        {
            get { return ((double min, double max))GetValue(RightCamberLimitProperty); }
            set { SetValue(RightCamberLimitProperty, value); }
        }

        /// <summary>
        /// Forwards the new right camber limits unchanged to RightCamberBox.
        /// </summary>
        private static void RightCamberLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AdjustCrossCamberControl control = d as AdjustCrossCamberControl;
            control?.RightCamberBox.SetLimits(((double min, double max))e.NewValue);
        }

        /// <summary>
        /// Total Toe Limit Dependency Property
        /// </summary>
        public static readonly DependencyProperty TotalToeLimitProperty = DependencyProperty.Register(
            "TotalToeLimit",
            typeof((double min, double max)),
            typeof(AdjustCrossCamberControl),
            new PropertyMetadata((double.NaN, double.NaN), TotalToeLimitPropertyPropertyChanged));

        /// <summary>
        /// Gets the total toe limit
        /// </summary>
        public (double min, double max) TotalToeLimit
        {
            get { return ((double min, double max))GetValue(TotalToeLimitProperty); }
            set { SetValue(TotalToeLimitProperty, value); }
        }

        /// <summary>
        /// Forwards the new total toe limits unchanged to TotalToeBox.
        /// </summary>
        private static void TotalToeLimitPropertyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AdjustCrossCamberControl control = d as AdjustCrossCamberControl;
            control?.TotalToeBox.SetLimits(((double min, double max))e.NewValue);
        }

        #endregion

        /// <summary>
        /// Repeats the value step of Update on every size change, so each box receives its
        /// formatted text and raw value again after a resize. Unit and box name are left as they
        /// are.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Uses the current property values and the configuration units read at this moment. A
            // resize therefore also applies a unit that changed while no change event reached this
            // control.
            LeftToeBox.SetValue(CALVENIA.Math.Angle.Format(LeftToe, Global.HomeBaseConfiguration.UnitTOE), LeftToe);
            RightToeBox.SetValue(CALVENIA.Math.Angle.Format(RightToe, Global.HomeBaseConfiguration.UnitTOE), RightToe);
            TotalToeBox.SetValue(CALVENIA.Math.Angle.Format(TotalToe, Global.HomeBaseConfiguration.UnitTOE), TotalToe);
            LeftCamberBox.SetValue(CALVENIA.Math.Angle.Format(LeftCamber, Global.HomeBaseConfiguration.UnitCamber), LeftCamber);
            CrossCamberBox.SetValue(CALVENIA.Math.Angle.Format(CrossCamber, Global.HomeBaseConfiguration.UnitCamber), CrossCamber);
            RightCamberBox.SetValue(CALVENIA.Math.Angle.Format(RightCamber, Global.HomeBaseConfiguration.UnitCamber), RightCamber);

        }
    }
}
