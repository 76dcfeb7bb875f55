/*
 * Code-behind for a WPF user control that shows five alignment readings (left toe, right toe,
 * total toe, out-of-square and parallelism), each in its own AdjustValueBox. Each reading and its
 * limit is a dependency property, and its change callback hands the new value to the matching box
 * through one of two shared helpers. Those helpers format the value in the toe unit from
 * Global.HomeBaseConfiguration. On each visibility change the boxes' units and translated labels
 * are refreshed from global state. On a size change all five current values are pushed to the
 * boxes again.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Controls;

public partial class AdjustParallelismControl
{
    /// <summary>
    /// Reading values default to NaN. Setting one runs its change callback, which updates the
    /// matching box right away.
    /// </summary>
    public double LeftToe { get => (double)GetValue(LeftToeProperty); set => SetValue(LeftToeProperty, value); }
    public double RightToe { get => (double)GetValue(RightToeProperty); set => SetValue(RightToeProperty, value); }
    public double TotalToe { get => (double)GetValue(TotalToeProperty); set => SetValue(TotalToeProperty, value); }
    public double OutOfSquare { get => (double)GetValue(OutOfSquareProperty); set => SetValue(OutOfSquareProperty, value); }
    public double Parallelism { get => (double)GetValue(ParallelismProperty); set => SetValue(ParallelismProperty, value); }

    /// <summary>
    /// Limits are pairs that are handed unchanged to AdjustValueBox.SetLimits. Parallelism uses a
    /// single double that is widened to a pair in ParallelismLimitPropertyChanged.
    /// </summary>
    public (double, double) LeftToeLimit { get => ((double, double))GetValue(LeftToeLimitProperty); set => SetValue(LeftToeLimitProperty, value); }
    public (double, double) RightToeLimit { get => ((double, double))GetValue(RightToeLimitProperty); set => SetValue(RightToeLimitProperty, value); }
    public (double, double) TotalToeLimit { get => ((double, double))GetValue(TotalToeLimitProperty); set => SetValue(TotalToeLimitProperty, value); }
    public (double, double) OutOfSquareLimit { get => ((double, double))GetValue(OutOfSquareLimitProperty); set => SetValue(OutOfSquareLimitProperty, value); }
    public double ParallelismLimit { get => (double)GetValue(ParallelismLimitProperty); set => SetValue(ParallelismLimitProperty, value); }

    /// <summary>
    /// WPF calls the change callback only when the effective value changes. Until a caller sets a
    /// value other than the NaN default, the box is filled only by UserControl_SizeChanged.
    /// </summary>
    public static readonly DependencyProperty LeftToeProperty = DependencyProperty.Register("LeftToe", typeof(double), typeof(AdjustParallelismControl), new PropertyMetadata(double.NaN, LeftToePropertyChanged));
    public static readonly DependencyProperty RightToeProperty = DependencyProperty.Register("RightToe", typeof(double), typeof(AdjustParallelismControl), new PropertyMetadata(double.NaN, RightToePropertyChanged));
    public static readonly DependencyProperty TotalToeProperty = DependencyProperty.Register("TotalToe", typeof(double), typeof(AdjustParallelismControl), new PropertyMetadata(double.NaN, TotalToePropertyChanged));
    public static readonly DependencyProperty OutOfSquareProperty = DependencyProperty.Register("OutOfSquare", typeof(double), typeof(AdjustParallelismControl), new PropertyMetadata(double.NaN, OutOfSquarePropertyChanged));
    public static readonly DependencyProperty ParallelismProperty = DependencyProperty.Register("Parallelism", typeof(double), typeof(AdjustParallelismControl), new PropertyMetadata(double.NaN, ParallelismPropertyChanged));

    /// <summary>
    /// The tuple type is registered as the property type, so a value that is not a (double, double)
    /// pair is refused when set. This lets SetLimitProperty cast NewValue without a check.
    /// </summary>
    public static readonly DependencyProperty LeftToeLimitProperty = DependencyProperty.Register("LeftToeLimit", typeof((double, double)), typeof(AdjustParallelismControl), new PropertyMetadata((double.NaN, double.NaN), LeftToeLimitPropertyChanged));
    public static readonly DependencyProperty RightToeLimitProperty = DependencyProperty.Register("RightToeLimit", typeof((double, double)), typeof(AdjustParallelismControl), new PropertyMetadata((double.NaN, double.NaN), RightToeLimitPropertyChanged));
    public static readonly DependencyProperty TotalToeLimitProperty = DependencyProperty.Register("TotalToeLimit", typeof((double, double)), typeof(AdjustParallelismControl), new PropertyMetadata((double.NaN, double.NaN), TotalToeLimitPropertyChanged));
    public static readonly DependencyProperty OutOfSquareLimitProperty = DependencyProperty.Register("OutOfSquareLimit", typeof((double, double)), typeof(AdjustParallelismControl), new PropertyMetadata((double.NaN, double.NaN), OutOfSquareLimitPropertyChanged));
    public static readonly DependencyProperty ParallelismLimitProperty = DependencyProperty.Register("ParallelismLimit", typeof(double), typeof(AdjustParallelismControl), new PropertyMetadata(double.NaN, ParallelismLimitPropertyChanged));

    public AdjustParallelismControl()
    {
        InitializeComponent();

        // The total and left toe boxes get HighValueToLeft true, and the other three get false.
        // AdjustValueBox reads the flag.
        TotalToeBox.HighValueToLeft = true;
        LeftToeBox.HighValueToLeft = true;
        RightToeBox.HighValueToLeft = false;
        OutOfSquareBox.HighValueToLeft = false;
        ParallelismBox.HighValueToLeft = false;

        // Only the parallelism box shows absolute values, which matches its limit range starting
        // at 0 in ParallelismLimitPropertyChanged.
        ParallelismBox.UseAbsoluteValues = true;

        IsVisibleChanged += OnIsVisibleChanged;
    }

    /// <summary>
    /// IsVisibleChanged fires both when the control is shown and when it is hidden. Unit or
    /// language changes made elsewhere therefore appear the next time the control becomes visible.
    /// </summary>
    private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        OutOfSquareBox.Unit = Global.HomeBaseConfiguration.UnitTOE;
        ParallelismBox.Unit = Global.HomeBaseConfiguration.UnitTOE;
        TotalToeBox.Unit = Global.HomeBaseConfiguration.UnitTOE;
        LeftToeBox.Unit = Global.HomeBaseConfiguration.UnitTOE;
        RightToeBox.Unit = Global.HomeBaseConfiguration.UnitTOE;

        // Each label is the translated caption followed by the text that GetAngleUnitLabel returns
        // for the configured toe unit.
        TotalToeBox.BoxName = Global.LanguageService.Translate.Dialog_AxelCriteriaLabelTotalToe + $"{Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true)}";
        LeftToeBox.BoxName = Global.LanguageService.Translate.Label_LeftToe + $"{Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true)}";
        RightToeBox.BoxName = Global.LanguageService.Translate.Label_RightToe + $"{Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true)}";
        OutOfSquareBox.BoxName = Global.LanguageService.Translate.PopupOutOfSquare + $"{Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true)}";
        ParallelismBox.BoxName = Global.LanguageService.Translate.PopupParallellism + $"{Math.Angle.GetAngleUnitLabel(Global.HomeBaseConfiguration.UnitTOE, true)}";
    }
    /// <summary>
    /// Shared by the five value callbacks. It does nothing unless the sender is this control and
    /// the new value is a double. The box gets both the text formatted in the current toe unit and
    /// the raw value. A null selector or a null box is skipped through the null-conditional calls.
    /// </summary>
    private static void SetValueProperty(DependencyObject d, DependencyPropertyChangedEventArgs e, Func<AdjustParallelismControl, AdjustValueBox> getBoxFunc)
    {
        if (d is AdjustParallelismControl x && e.NewValue is double val)
        {
            getBoxFunc?.Invoke(x)?.SetValue(Math.Angle.Format(val, Global.HomeBaseConfiguration.UnitTOE, true), val);
        }
    }
    /// <summary>
    /// Shared by four limit callbacks. Unlike SetValueProperty it does not type-test NewValue, and
    /// relies on the property's registered tuple type instead.
    /// </summary>
    private static void SetLimitProperty(DependencyObject d, DependencyPropertyChangedEventArgs e, Func<AdjustParallelismControl, AdjustValueBox> getBoxFunc)
    {
        if (d is AdjustParallelismControl x)
        {
            getBoxFunc?.Invoke(x)?.SetLimits(((double, double))e.NewValue);
        }
    }

    /// <summary>
    /// Each value callback only chooses its target box through the lambda, and SetValueProperty
    /// does the rest.
    /// </summary>
    private static void LeftToePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        SetValueProperty(d, e, (c) => c.LeftToeBox);
    }
    private static void RightToePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        SetValueProperty(d, e, (c) => c.RightToeBox);
    }
    private static void TotalToePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        SetValueProperty(d, e, (c) => c.TotalToeBox);
    }
    private static void OutOfSquarePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        SetValueProperty(d, e, (c) => c.OutOfSquareBox);
    }
    private static void ParallelismPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        SetValueProperty(d, e, (c) => c.ParallelismBox);
    }

    /// <summary>
    /// The limit callbacks follow the same pattern through SetLimitProperty, except for
    /// parallelism.
    /// </summary>
    private static void LeftToeLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        SetLimitProperty(d, e, (c) => c.LeftToeBox);
    }
    private static void RightToeLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        SetLimitProperty(d, e, (c) => c.RightToeBox);
    }
    private static void TotalToeLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        SetLimitProperty(d, e, (c) => c.TotalToeBox);
    }
    private static void OutOfSquareLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        SetLimitProperty(d, e, (c) => c.OutOfSquareBox);
    }
    /// <summary>
    /// Parallelism has a single limit that becomes a range starting at zero. For example, a limit
    /// of 0.5 gives SetLimits((0, 0.5)), which fits the box's absolute-value display.
    /// </summary>
    private static void ParallelismLimitPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is AdjustParallelismControl x && e.NewValue is double val)
        {
            x.ParallelismBox.SetLimits((0, val));
        }
    }

    /// <summary>
    /// Re-sends all five current values, including NaN defaults that were never set. The unit is
    /// read again at this point, so a resize also reformats the values in the current toe unit.
    /// </summary>
    private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
    {
        LeftToeBox.SetValue(Math.Angle.Format(LeftToe, Global.HomeBaseConfiguration.UnitTOE, true), LeftToe);
        RightToeBox.SetValue(Math.Angle.Format(RightToe, Global.HomeBaseConfiguration.UnitTOE, true), RightToe);
        TotalToeBox.SetValue(Math.Angle.Format(TotalToe, Global.HomeBaseConfiguration.UnitTOE, true), TotalToe);
        OutOfSquareBox.SetValue(Math.Angle.Format(OutOfSquare, Global.HomeBaseConfiguration.UnitTOE, true), OutOfSquare);
        ParallelismBox.SetValue(Math.Angle.Format(Parallelism, Global.HomeBaseConfiguration.UnitTOE, true), Parallelism);
    }
}
