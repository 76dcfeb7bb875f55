/*
 * Shows six wheel alignment readings (steering wheel, total toe, left and right toe, left and
 * right camber) in value boxes, each fed by its own dependency property. Each value property's
 * change callback formats the new number with Angle.Format in the unit currently set in
 * Global.HomeBaseConfiguration and gives the box both the text and the raw number. The limit
 * properties pass (min, max) pairs to the boxes' SetLimits. While the control is visible it
 * listens to the configuration's ConfigurationChanged event. On that event, on becoming visible or
 * on an AxleType change, UpdateValueBoxes reapplies units and translated labels and then pushes
 * all values again, as a size change also does.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.Math;
using System;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Controls
{
    /// <summary>
    /// Interaction logic for AdjustControlWheelSensor.xaml
    /// </summary>
    public partial class AdjustControlWheelSensor : UserControl
    {
        /// <summary>
        /// HighValueToLeft is set after InitializeComponent, because that call creates the boxes.
        /// Left and right toe get opposite directions, as do left and right camber. The visibility
        /// handler is attached last.
        /// </summary>
        public AdjustControlWheelSensor()
        {
            InitializeComponent();

            SteeringWheelBox.HighValueToLeft = true;
            TotalToeBox.HighValueToLeft = true;

            LeftToeBox.HighValueToLeft = true;
            RightToeBox.HighValueToLeft = false;

            LeftCamberBox.HighValueToLeft = false;
            RightCamberBox.HighValueToLeft = true;

            // The flag is the inverse of the box direction, so the change callback keeps the
            // steering box at the HighValueToLeft set just above.
            InvertSteerBoxValues = !SteeringWheelBox.HighValueToLeft;

            IsVisibleChanged += AdjustControl_IsVisibleChanged;
        }

        /// <summary>
        /// IsVisibleChanged fires only when visibility actually flips, so true and false alternate
        /// and the handler is added at most once before it is removed. While the control is hidden,
        /// configuration changes are not applied to it.
        /// </summary>
        private void AdjustControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if((bool)e.NewValue)
            {
                Global.HomeBaseConfiguration.ConfigurationChanged += HomeBaseConfiguration_ConfigurationChanged;
                // Refreshing here picks up any unit or language change made while the control was
                // hidden, since no handler was attached then.
                UpdateValueBoxes(AxleType);
            }else
            {
                Global.HomeBaseConfiguration.ConfigurationChanged -= HomeBaseConfiguration_ConfigurationChanged;
            }
        }

        /// <summary>
        /// Every configuration change is handled the same way, whatever the string argument holds:
        /// units, labels and values are all rebuilt.
        /// </summary>
        private void HomeBaseConfiguration_ConfigurationChanged(object sender, string e)
        {
            UpdateValueBoxes(AxleType);
        }

        #region Dependency Properties
        /// <summary>
        /// The default is NaN. The callback runs only when the effective value changes, so
        /// assigning the same number twice does not format the box again.
        /// </summary>
        public static readonly DependencyProperty LeftToeProperty = DependencyProperty.Register(nameof(LeftToe), typeof(double), typeof(AdjustControlWheelSensor), new PropertyMetadata(double.NaN, LeftToePropertyChanged));
        public double LeftToe { get => (double)GetValue(LeftToeProperty); set => SetValue(LeftToeProperty, value); }
        private static void LeftToePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControlWheelSensor ctr)
            {
                // The unit is read from the global configuration at the moment of the change. If
                // the unit changes later, UpdateValueBoxes formats the stored value again through
                // SetAllValues.
                ctr.LeftToeBox.SetValue(Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitTOE, useAngleUnitSuffix: true), (double)e.NewValue);
            }
        }

        public static readonly DependencyProperty RightToeProperty = DependencyProperty.Register(nameof(RightToe), typeof(double), typeof(AdjustControlWheelSensor), new PropertyMetadata(double.NaN, RightToePropertyChanged));
        public double RightToe { get => (double)GetValue(RightToeProperty); set => SetValue(RightToeProperty, value); }
        private static void RightToePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControlWheelSensor ctr)
            {
                ctr.RightToeBox.SetValue(Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitTOE, useAngleUnitSuffix: true), (double)e.NewValue);
            }
        }

        public static readonly DependencyProperty TotalToeProperty = DependencyProperty.Register(nameof(TotalToe), typeof(double), typeof(AdjustControlWheelSensor), new PropertyMetadata(double.NaN, TotalToePropertyChanged));
        public double TotalToe { get => (double)GetValue(TotalToeProperty); set => SetValue(TotalToeProperty, value); }
        private static void TotalToePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControlWheelSensor ctr)
            {
                ctr.TotalToeBox.SetValue(Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitTOE, useAngleUnitSuffix: true), (double)e.NewValue);
            }
        }

        /// <summary>
        /// Camber values use UnitCamber rather than UnitTOE, so camber and toe can be shown in
        /// different units.
        /// </summary>
        public static readonly DependencyProperty LeftCamberProperty = DependencyProperty.Register(nameof(LeftCamber), typeof(double), typeof(AdjustControlWheelSensor), new PropertyMetadata(double.NaN, LeftCamberPropertyChanged));
        public double LeftCamber { get => (double)GetValue(LeftCamberProperty); set => SetValue(LeftCamberProperty, value); }
        private static void LeftCamberPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControlWheelSensor ctr)
            {
                ctr.LeftCamberBox.SetValue(Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitCamber, useAngleUnitSuffix: true), (double)e.NewValue);
            }
        }

        public static readonly DependencyProperty RightCamberProperty = DependencyProperty.Register(nameof(RightCamber), typeof(double), typeof(AdjustControlWheelSensor), new PropertyMetadata(double.NaN, RightCamberPropertyChanged));
        public double RightCamber { get => (double)GetValue(RightCamberProperty); set => SetValue(RightCamberProperty, value); }
        private static void RightCamberPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControlWheelSensor ctr)
            {
                ctr.RightCamberBox.SetValue(Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitCamber, useAngleUnitSuffix: true), (double)e.NewValue);
            }
        }

        /// <summary>
        /// The value tuple is stored boxed as the property value. The element names min and max are
        /// not part of its runtime type, so the unnamed (double, double) casts in the getter and
        /// the callback unbox it correctly. SetLimits is not called for the default (NaN, NaN)
        /// pair, only once a different pair is assigned.
        /// </summary>
        public static readonly DependencyProperty LeftCamberLimitProperty = DependencyProperty.Register(nameof(LeftCamberLimit), typeof((double min, double max)), typeof(AdjustControlWheelSensor), new PropertyMetadata((double.NaN,double.NaN), LeftCamberLimitPropertyChanged));
        public (double min, double max) LeftCamberLimit { get => ((double, double))GetValue(LeftCamberLimitProperty); set => SetValue(LeftCamberLimitProperty, value); }
        private static void LeftCamberLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControlWheelSensor ctr)
            {
                ctr.LeftCamberBox.SetLimits(((double, double))e.NewValue);
            }
        }

        public static readonly DependencyProperty RightCamberLimitProperty = DependencyProperty.Register(nameof(RightCamberLimit), typeof((double min, double max)), typeof(AdjustControlWheelSensor), new PropertyMetadata((double.NaN, double.NaN), RightCamberLimitPropertyChanged));
        public (double min, double max) RightCamberLimit { get => ((double, double))GetValue(RightCamberLimitProperty); set => SetValue(RightCamberLimitProperty, value); }
        private static void RightCamberLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControlWheelSensor ctr)
            {
                ctr.RightCamberBox.SetLimits(((double, double))e.NewValue);
            }
        }

        /// <summary>
        /// Unlike the toe and camber callbacks, the steering value is formatted in
        /// UnitSteeringWheel and without the unit suffix.
        /// </summary>
        public static readonly DependencyProperty SteerboxProperty = DependencyProperty.Register(nameof(Steerbox), typeof(double), typeof(AdjustControlWheelSensor), new PropertyMetadata(double.NaN, SteerboxPropertyChanged));
        public double Steerbox { get => (double)GetValue(SteerboxProperty); set => SetValue(SteerboxProperty, value); }
        private static void SteerboxPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControlWheelSensor ctr)
            {
                ctr.SteeringWheelBox.SetValue(Angle.Format((double)e.NewValue, Global.HomeBaseConfiguration.UnitSteeringWheel, useAngleUnitSuffix: false), (double)e.NewValue);
            }
        }

        /// <summary>
        /// The default is true, and the callback runs only on a change. The constructor's
        /// assignment of false is therefore what first triggers it, setting
        /// SteeringWheelBox.HighValueToLeft to !false = true.
        /// </summary>
        public static readonly DependencyProperty InvertSteerBoxValuesProperty = DependencyProperty.Register(nameof(InvertSteerBoxValues), typeof(bool), typeof(AdjustControlWheelSensor), new PropertyMetadata(true, InvertSteerBoxValuesPropertyChanged));
        public bool InvertSteerBoxValues { get => (bool)GetValue(InvertSteerBoxValuesProperty); set => SetValue(InvertSteerBoxValuesProperty, value); }
        private static void InvertSteerBoxValuesPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControlWheelSensor ctr)
            {
                // The pattern check skips the update if the new value is not a bool. A true flag
                // gives HighValueToLeft false.
                if (e.NewValue is bool b) ctr.SteeringWheelBox.HighValueToLeft = !b;
            }
        }

        /// <summary>
        /// Toe limits follow the camber-limit pattern: the (min, max) pair goes unchanged to the
        /// matching box's SetLimits.
        /// </summary>
        public static readonly DependencyProperty LeftToeLimitProperty = DependencyProperty.Register(nameof(LeftToeLimit), typeof((double min, double max)), typeof(AdjustControlWheelSensor), new PropertyMetadata((double.NaN, double.NaN), LeftToeLimitPropertyChanged));
        public (double min, double max) LeftToeLimit { get => ((double, double))GetValue(LeftToeLimitProperty); set => SetValue(LeftToeLimitProperty, value); }
        private static void LeftToeLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControlWheelSensor ctr)
            {
                ctr.LeftToeBox.SetLimits(((double, double))e.NewValue);
            }
        }

        public static readonly DependencyProperty RightToeLimitProperty = DependencyProperty.Register(nameof(RightToeLimit), typeof((double min, double max)), typeof(AdjustControlWheelSensor), new PropertyMetadata((double.NaN, double.NaN), RightToeLimitPropertyChanged));
        public (double min, double max) RightToeLimit { get => ((double, double))GetValue(RightToeLimitProperty); set => SetValue(RightToeLimitProperty, value); }
        private static void RightToeLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControlWheelSensor ctr)
            {
                ctr.RightToeBox.SetLimits(((double, double))e.NewValue);
            }
        }

        public static readonly DependencyProperty TotalToeLimitProperty = DependencyProperty.Register(nameof(TotalToeLimit), typeof((double min, double max)), typeof(AdjustControlWheelSensor), new PropertyMetadata((double.NaN, double.NaN), TotalToeLimitPropertyPropertyChanged));
        public (double min, double max) TotalToeLimit { get => ((double, double))GetValue(TotalToeLimitProperty); set => SetValue(TotalToeLimitProperty, value); }
        private static void TotalToeLimitPropertyPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControlWheelSensor ctr)
            {
                ctr.TotalToeBox.SetLimits(((double, double))e.NewValue);
            }
        }

        /// <summary>
        /// The default is Front. Any change calls UpdateValueBoxes, which rebuilds units, labels
        /// and values from the global configuration.
        /// </summary>
        public static readonly DependencyProperty AxleTypeProperty = DependencyProperty.Register(nameof(AxleType), typeof(AxleTypes), typeof(AdjustControlWheelSensor), new PropertyMetadata(AxleTypes.Front, AxleTypePropertyChanged));
        public AxleTypes AxleType { get => (AxleTypes)GetValue(AxleTypeProperty); set => SetValue(AxleTypeProperty, value); }
        private static void AxleTypePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is AdjustControlWheelSensor ctr)
            {
                ctr.UpdateValueBoxes((AxleTypes)e.NewValue);
            }
        }
        #endregion

        /// <summary>
        /// Units and labels are set before SetAllValues, so the values are formatted in the same
        /// units the boxes now carry. For example, if UnitTOE switches, all three toe boxes get the
        /// new unit and a label with the new unit label. After that, their stored LeftToe, RightToe
        /// and TotalToe values are formatted in that unit.
        /// </summary>
        private void UpdateValueBoxes(AxleTypes Type)
        {
            SteeringWheelBox.Unit = Global.HomeBaseConfiguration.UnitSteeringWheel;
            TotalToeBox.Unit = Global.HomeBaseConfiguration.UnitTOE;
            LeftToeBox.Unit = Global.HomeBaseConfiguration.UnitTOE;
            RightToeBox.Unit = Global.HomeBaseConfiguration.UnitTOE;
            LeftCamberBox.Unit = Global.HomeBaseConfiguration.UnitCamber;
            RightCamberBox.Unit = Global.HomeBaseConfiguration.UnitCamber;

            // Each label is the translated text followed by the unit label from
            // Angle.GetAngleUnitLabel, so the unit appears in the box name. The translations are
            // read again on each call, so a language change is also picked up.
            SteeringWheelBox.BoxName = Global.LanguageService.Translate.SteeringWheel + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitSteeringWheel, true);
            TotalToeBox.BoxName = Global.LanguageService.Translate.Dialog_AxelCriteriaLabelTotalToe + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true);
            LeftToeBox.BoxName = Global.LanguageService.Translate.Label_LeftToe + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true);
            RightToeBox.BoxName = Global.LanguageService.Translate.Label_RightToe + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true);
            LeftCamberBox.BoxName = Global.LanguageService.Translate.Label_LeftCamber + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitCamber, true);
            RightCamberBox.BoxName = Global.LanguageService.Translate.Label_RightCamber + CALVENIA.Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitCamber, true);

            SetAllValues();
        }

        /// <summary>
        /// Pushes all six values to their boxes again whenever the control's size changes.
        /// </summary>
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            SetAllValues();
        }
        /// <summary>
        /// Reads the current property values rather than change arguments, so it can run at any
        /// time and in any order. Unlike the per-property callbacks, it formats every value without
        /// the unit suffix; the unit label sits in each box's BoxName instead.
        /// </summary>
        private void SetAllValues()
        {
            LeftToeBox.SetValue(Angle.Format(LeftToe, Global.HomeBaseConfiguration.UnitTOE, false), LeftToe);
            RightToeBox.SetValue(Angle.Format(RightToe, Global.HomeBaseConfiguration.UnitTOE, false), RightToe);
            TotalToeBox.SetValue(Angle.Format(TotalToe, Global.HomeBaseConfiguration.UnitTOE, false), TotalToe);
            SteeringWheelBox.SetValue(Angle.Format(Steerbox, Global.HomeBaseConfiguration.UnitSteeringWheel, false), Steerbox);
            LeftCamberBox.SetValue(Angle.Format(LeftCamber, Global.HomeBaseConfiguration.UnitCamber, false),LeftCamber);
            RightCamberBox.SetValue(Angle.Format(RightCamber, Global.HomeBaseConfiguration.UnitCamber, false), RightCamber);
        }
    }
}
