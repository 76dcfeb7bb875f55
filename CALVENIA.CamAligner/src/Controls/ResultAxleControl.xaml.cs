/*
 * Renders one set of result values onto the AxleControl child in before mode, grading each against
 * the limits stored in the base axle's criteria. Assigning a ResultAxleControlData to Data renders
 * it on the dispatcher thread, and while visible each configuration change re-renders the current
 * Data. SetData treats NaN as not measured: a group is hidden when all of its values are NaN and
 * shown otherwise, with a single NaN graded NOT_VALID by EvaluateValue. Twin steer, parallelism
 * and the steering wheel are hidden on every render.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.Types;
using System.Media;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Controls
{
  /// <summary>
  /// Interaktionslogik für ResultAxleControl.xaml
  /// </summary>
  public partial class ResultAxleControl : UserControl
  {
    public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
      nameof(Data),
      typeof(ResultAxleControlData),
      typeof(ResultAxleControl),
      new PropertyMetadata(default(ResultAxleControlData), DataPropertyChanged));

    public ResultAxleControl()
    {
      InitializeComponent();
      // Every write in SetData passes true, matching this before mode.
      AxleControl.SetValueMode(ValueModeType.Before);
      AxleControl.SetShowTwinsteerPlay(false);
      this.IsVisibleChanged += ResultAxleControl_IsVisibleChanged;
    }

    /// <summary>
    /// The subscription is bound to visibility, so changes made while hidden are applied only at
    /// the next change or the next Data assignment.
    /// </summary>
    private void ResultAxleControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
      if ((bool)e.NewValue)
      {
        // Control visible - register for config changes.
        Global.HomeBaseConfiguration.ConfigurationChanged += HomeBaseConfiguration_ConfigurationChanged;
      }
      else
      {
        // Is no more visible - we may unregister for config changes to free up resources.
        Global.HomeBaseConfiguration.ConfigurationChanged -= HomeBaseConfiguration_ConfigurationChanged;
      }
    }

    /// <summary>
    /// Re-rendering picks up new units; a null Data makes SetData return early.
    /// </summary>
    private void HomeBaseConfiguration_ConfigurationChanged(object sender, string e)
    {
      SetData(Data);
    }

    public ResultAxleControlData Data
    {
      get { return (ResultAxleControlData)GetValue(DataProperty); }
      set { SetValue(DataProperty, value); }
    }

    private static void DataPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      if (d is ResultAxleControl control && e.NewValue is ResultAxleControlData data)
      {
        control.Dispatcher.Invoke(() =>
        {
          control.SetData(data);
        });
      }
    }

    /// <summary>
    /// Grades a value against an inclusive range. With limits (-0.5, 0.5), -0.6 gives UNDER, 0.7
    /// gives OVER and 0.5 gives OK. A NaN value fails all three comparisons and stays NOT_VALID.
    /// </summary>
    private EnumLimitType EvaluateValue(double value, (double min, double max) limit)
    {
      EnumLimitType limitResult = EnumLimitType.NOT_VALID;
      if (value < limit.min)
      {
        limitResult = EnumLimitType.UNDER;
      }
      else if (value > limit.max)
      {
        limitResult = EnumLimitType.OVER;
      }
      else if (value >= limit.min && value <= limit.max)
      {
        limitResult = EnumLimitType.OK;
      }
      return limitResult;
    }

    /// <summary>
    /// Returns early when data or its base axle is null. Each block below either writes a graded
    /// value and shows its group or hides the group. Single values decide their own visibility,
    /// while paired groups hide only when every member is NaN.
    /// </summary>
    private void SetData(ResultAxleControlData data)
    {
      if (data?.BaseAxle == null)
      {
        System.Diagnostics.Debug.WriteLine("Returns without data");
        return;
      }

      CALVENIA.CamAligner.Persistence.Measure.IMeasureAxle axle = data.BaseAxle;
      EnumLimitType limitType;

      AxleControl.SetAxleType(axle.AxleType, axle.Criteria.RightHandDrive, axle.Criteria.Driven);
      AxleControl.SetShowTwinsteer(false);
      AxleControl.SetShowParallelism(false);

      // For these single values the show flag follows the value itself. Unlike
      // MainPageAxleControl, offset visibility here ignores the ShowOffset setting.
      if (!double.IsNaN(data.SteeringBox))
      {
        limitType = EvaluateValue(data.SteeringBox, axle.Criteria.SteerboxLimit);
        AxleControl.SetSteeringBox(true, data.SteeringBox, limitType, Global.HomeBaseConfiguration.UnitTOE);
        AxleControl.SetShowSteeringBox(true);
      }
      else
      {
        AxleControl.SetShowSteeringBox(false);
      }

      if (!double.IsNaN(data.Offset))
      {
        limitType = EvaluateValue(data.Offset, axle.Criteria.OffsetLimit);
        AxleControl.SetOffset(true, data.Offset, limitType, Global.HomeBaseConfiguration.UnitLenght);
        AxleControl.SetShowOffset(true);
      }
      else
      {
        AxleControl.SetShowOffset(false);
      }

      if (!double.IsNaN(data.OutOfSquare))
      {
        limitType = EvaluateValue(data.OutOfSquare, axle.Criteria.OutOfSquareLimit);
        AxleControl.SetOutOfSquare(true, data.OutOfSquare, limitType, Global.HomeBaseConfiguration.UnitTOE);
        AxleControl.SetShowOutOfSq(true);
      }
      else
      {
        AxleControl.SetShowOutOfSq(false);
      }

      if (!double.IsNaN(data.TotalToe))
      {
        limitType = EvaluateValue(data.TotalToe, axle.Criteria.TotalToeLimit);
        AxleControl.SetTotalToe(true, data.TotalToe, limitType, Global.HomeBaseConfiguration.UnitTOE);
        AxleControl.SetShowTotalToe(true);
      }
      else
      {
        AxleControl.SetShowTotalToe(false);
      }

      // With only one side NaN the group still shows. For example, left 40.0 and right NaN writes
      // the left value graded against its limit and the right value as NOT_VALID.
      if (double.IsNaN(data.LeftMaxTurn) && double.IsNaN(data.RightMaxTurn))
      {
        AxleControl.SetShowMaxTurnAngles(false);
      }
      else
      {
        // Left and right turn use side-specific limits from each wheel's own criteria.
        limitType = EvaluateValue(data.LeftMaxTurn, axle.LeftWheel.Criteria.MaxTurnLeftLimit);
        AxleControl.SetLeftMaxTurn(true, data.LeftMaxTurn, limitType, Global.HomeBaseConfiguration.UnitMaxWheelTurn);

        limitType = EvaluateValue(data.RightMaxTurn, axle.RightWheel.Criteria.MaxTurnRightLimit);
        AxleControl.SetRightMaxTurn(true, data.RightMaxTurn, limitType, Global.HomeBaseConfiguration.UnitMaxWheelTurn);

        AxleControl.SetShowMaxTurnAngles(true);
      }

      // Caster, KPI and toe-out-on-turn form one turn-angle group, hidden only when all six values
      // are NaN.
      if (
        double.IsNaN(data.LeftCaster) &&
        double.IsNaN(data.RightCaster) &&
        double.IsNaN(data.LeftKPI) &&
        double.IsNaN(data.RightKPI) &&
        double.IsNaN(data.LeftTOOT) &&
        double.IsNaN(data.RightTOOT))
      {
        AxleControl.SetShowTurnAngles(false);
      }
      else
      {
        limitType = EvaluateValue(data.LeftCaster, axle.LeftWheel.Criteria.CasterLimit);
        AxleControl.SetLeftCaster(true, data.LeftCaster, limitType, Global.HomeBaseConfiguration.UnitCaster);

        limitType = EvaluateValue(data.RightCaster, axle.RightWheel.Criteria.CasterLimit);
        AxleControl.SetRightCaster(true, data.RightCaster, limitType, Global.HomeBaseConfiguration.UnitCaster);

        limitType = EvaluateValue(data.LeftKPI, axle.LeftWheel.Criteria.KPILimit);
        AxleControl.SetLeftKPI(true, data.LeftKPI, limitType, Global.HomeBaseConfiguration.UnitKPI);

        limitType = EvaluateValue(data.RightKPI, axle.RightWheel.Criteria.KPILimit);
        AxleControl.SetRightKPI(true, data.RightKPI, limitType, Global.HomeBaseConfiguration.UnitKPI);

        limitType = EvaluateValue(data.LeftTOOT, axle.Criteria.Toot20LeftLimit);
        AxleControl.SetLeftTOOT(true, data.LeftTOOT, limitType, Global.HomeBaseConfiguration.UnitTOEOutOnTurn);

        limitType = EvaluateValue(data.RightTOOT, axle.Criteria.Toot20RightLimit);
        AxleControl.SetRightTOOT(true, data.RightTOOT, limitType, Global.HomeBaseConfiguration.UnitTOEOutOnTurn);

        // For a trailer the values are still written, but the group is hidden.
        AxleControl.SetShowTurnAngles(!data.IsTrailer);
      }

      // Follows the same both-NaN rule as max turn. Per-wheel toe is graded against each wheel's
      // criteria, while total toe used the axle's criteria.
      if (double.IsNaN(data.LeftToe) && double.IsNaN(data.RightToe))
      {
        AxleControl.SetShowSingleToe(false);
      }
      else
      {
        limitType = EvaluateValue(data.LeftToe, axle.LeftWheel.Criteria.ToeLimit);
        AxleControl.SetLeftToe(true, data.LeftToe, limitType, Global.HomeBaseConfiguration.UnitTOE);

        limitType = EvaluateValue(data.RightToe, axle.RightWheel.Criteria.ToeLimit);
        AxleControl.SetRightToe(true, data.RightToe, limitType, Global.HomeBaseConfiguration.UnitTOE);

        AxleControl.SetShowSingleToe(true);
      }

      //give Camber Values or otherwise Control dont draw Camber
      if (double.IsNaN(data.LeftCamber) && double.IsNaN(data.RightCamber))
      {
        AxleControl.SetShowCamber(false);
      }
      else
      {
        limitType = EvaluateValue(data.LeftCamber, axle.LeftWheel.Criteria.CamberLimit);
        AxleControl.SetLeftCamber(true, data.LeftCamber, limitType, Global.HomeBaseConfiguration.UnitCamber);

        limitType = EvaluateValue(data.RightCamber, axle.RightWheel.Criteria.CamberLimit);
        AxleControl.SetRightCamber(true, data.RightCamber, limitType, Global.HomeBaseConfiguration.UnitCamber);

        AxleControl.SetShowCamber(true);
      }

      // The steering wheel is hidden on every render, whatever the configured equipment.
      AxleControl.SetShowSteeringWheel(false);
    }
  }
}
