/*
 * Renders a before/after pair of axle measurements onto the AxleControl child. Which value groups
 * are visible depends on the axle type, the trailer flag, the frame parallelism flag and the
 * global configuration. MainPageAxleControlData bundles these inputs, and assigning it to the Data
 * dependency property runs SetData on the dispatcher thread. While the control is visible, every
 * configuration change re-runs SetData from the current Data, so units and options follow the
 * configuration. SetData writes the after values first with a false flag, then the before values
 * with a true flag, and its visibility helpers read Data directly.
 */
using CALVENIA.HomeBase.cs;
using CALVENIA.Types;
using System.Media;
using System.Windows;
using System.Windows.Controls;

namespace CALVENIA.CamAligner.Controls
{
  /// <summary>
  /// Immutable bundle of inputs for MainPageAxleControl.Data. Because the properties cannot change
  /// after construction, a new instance must be assigned to trigger a re-render.
  /// </summary>
  public class MainPageAxleControlData
  {
    public Persistence.Measure.IMeasureAxle AxleBefore { get; }
    public Persistence.Measure.IMeasureAxle AxleAfter { get; }
    public bool IsTrailer { get; }
    public bool DoesFrameHaveParallelism { get; }

    public MainPageAxleControlData(CALVENIA.CamAligner.Persistence.Measure.IMeasureAxle axleBefore,
                                   CALVENIA.CamAligner.Persistence.Measure.IMeasureAxle axleAfter,
                                   bool isTrailer,
                                   bool doesFrameHaveParallelism)
    {
      AxleBefore = axleBefore;
      AxleAfter = axleAfter;
      IsTrailer = isTrailer;
      DoesFrameHaveParallelism = doesFrameHaveParallelism;
    }
  }

  /// <summary>
  /// Interaction logic for MainPageAxleControl.xaml
  /// </summary>
  public partial class MainPageAxleControl : UserControl
  {
    /// <summary>
    /// The change callback renders each new non-null value immediately. Assigning null leaves the
    /// last rendering in place because the callback ignores it.
    /// </summary>
    public static readonly DependencyProperty DataProperty = DependencyProperty.Register(
      nameof(Data),
      typeof(MainPageAxleControlData),
      typeof(MainPageAxleControl),
      new PropertyMetadata(default(MainPageAxleControlData), DataPropertyChangedCallback));

    /// <summary>
    /// Twin-steer play is switched off once here, and SetData never switches it back on.
    /// </summary>
    public MainPageAxleControl()
    {
      InitializeComponent();
      AxleControl.SetShowTwinsteerPlay(false);
      this.IsVisibleChanged += MainPageAxleControl_IsVisibleChanged;
    }

    /// <summary>
    /// The subscription is tied to visibility, so hidden controls are not refreshed. A
    /// configuration change made while hidden is not applied when the control reappears, only at
    /// the next change or the next Data assignment. Unsubscribing also drops the event's reference
    /// to this control.
    /// </summary>
    private void MainPageAxleControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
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
    /// Re-renders from the current Data. IsTrailer is not passed because ShouldShowTwinSteer and
    /// ShouldShowTurnAngles read it from Data. If Data is null, a null before axle reaches SetData,
    /// which returns early.
    /// </summary>
    private void HomeBaseConfiguration_ConfigurationChanged(object sender, string e)
    {
      SetData(Data?.AxleBefore,
              Data?.AxleAfter,
              Data?.DoesFrameHaveParallelism);
    }

    public MainPageAxleControlData Data
    {
      get { return (MainPageAxleControlData)GetValue(DataProperty); }
      set { SetValue(DataProperty, value); }
    }

    private static void DataPropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
      // Null or foreign values are ignored, so SetData only runs here with a non-null data object.
      if (d is MainPageAxleControl control && e.NewValue is MainPageAxleControlData data)
      {
        // Invoke runs the rendering synchronously on the control's dispatcher thread before the
        // property change returns.
        control.Dispatcher.Invoke(() =>
        {
          control.SetData(data.AxleBefore, data.AxleAfter, data.DoesFrameHaveParallelism);
        });
      }
    }

    /// <summary>
    /// Writes every value group twice: first from after with a false flag, then from before with a
    /// true flag, each with its limit type and the configured unit. Visibility is decided at the
    /// start from the before axle alone. The method returns without touching the control when
    /// before is null.
    /// </summary>
    private void SetData(Persistence.Measure.IMeasureAxle before, Persistence.Measure.IMeasureAxle after, bool? doesFrameHaveParallelism)
    {
      if (before == null)
      {
        System.Diagnostics.Debug.WriteLine("Returns without data");
        return;
      }

      Persistence.Measure.IMeasureWheel resultAxleLeft;
      Persistence.Measure.IMeasureWheel resultAxleRight;

      AxleControl.SetAxleType(before.AxleType, before.Criteria.RightHandDrive, before.Criteria.Driven);
      AxleControl.SetShowTwinsteer(ShouldShowTwinSteer(before));
      AxleControl.SetShowSteeringBox(ShouldShowSteeringBox(before));
      // Parallelism needs both the frame flag and an eligible axle type; for example, a FRONT axle
      // on a frame without parallelism stays hidden.
      AxleControl.SetShowParallelism(doesFrameHaveParallelism.Value && ShouldShowParallelism(before));
      AxleControl.SetShowOffset(Global.HomeBaseConfiguration.ShowOffset);
      AxleControl.SetShowTurnAngles(ShouldShowTurnAngles(before));

      // These two locals point at the after wheels for the first pass and are reassigned to the
      // before wheels further down. The shared per-wheel calls therefore read whichever axle is
      // current.
      resultAxleLeft = after.LeftWheel;
      resultAxleRight = after.RightWheel;

      #region Equipment Sensor
      // The setter's return value gates the write. Steering wheel values are filled only when the
      // sensor is configured and the axle is a primary steering axle, and only from the after
      // axle; the before pass has no steering wheel write.
      if (AxleControl.SetShowSteeringWheel(
        Global.HomeBaseConfiguration.Equipment.SteeringWheelSensor
        && CALVENIA.HomeBase.cs.AxleTypeHelper.IsPrimarySteeringAxle((int)before.AxleType)))
      {
        AxleControl.SetSteeringWheel(false,
          after.SteeringWheel,
          after.SteeringWheelLimitType,
          Global.HomeBaseConfiguration.UnitSteeringWheel);
      }
      #endregion Equipment Sensor

      #region cross angles
      // Cross camber and cross caster are built from the left and right camber and caster and
      // passed with NOT_VALID, so no limit grading applies. Whether they show depends on the
      // CrossCC setting and the turn-angle rule.
      if (AxleControl.ShowCrossCC(Global.HomeBaseConfiguration.CrossCC, ShouldShowTurnAngles(before)))
      {
        AxleControl.SetCrossCamber(false,
          resultAxleLeft.Camber,
          resultAxleRight.Camber,
          EnumLimitType.NOT_VALID,
          Global.HomeBaseConfiguration.UnitCamber);

        AxleControl.SetCrossCaster(false,
          resultAxleLeft.Caster,
          resultAxleRight.Caster,
          EnumLimitType.NOT_VALID,
          Global.HomeBaseConfiguration.UnitCaster);
      }
      #endregion

      AxleControl.SetTotalToe(false, after.TotalToe, after.TotalToeLimitType, Global.HomeBaseConfiguration.UnitTOE);
      AxleControl.SetLeftToe(false, resultAxleLeft.Toe, resultAxleLeft.ToeLimitType, Global.HomeBaseConfiguration.UnitTOE);
      AxleControl.SetRightToe(false, resultAxleRight.Toe, resultAxleRight.ToeLimitType, Global.HomeBaseConfiguration.UnitTOE);

      AxleControl.SetLeftCamber(false, resultAxleLeft.Camber, resultAxleLeft.CamberLimitType, Global.HomeBaseConfiguration.UnitCamber);
      AxleControl.SetRightCamber(false, resultAxleRight.Camber, resultAxleRight.CamberLimitType, Global.HomeBaseConfiguration.UnitCamber);

      AxleControl.SetLeftKPI(false, resultAxleLeft.KPI, resultAxleLeft.KPILimitType, Global.HomeBaseConfiguration.UnitKPI);
      AxleControl.SetRightKPI(false, resultAxleRight.KPI, resultAxleRight.KPILimitType, Global.HomeBaseConfiguration.UnitKPI);

      AxleControl.SetLeftMaxTurn(false, resultAxleLeft.ToeMaxTurn, resultAxleLeft.LeftToeMaxTurnLimitType, Global.HomeBaseConfiguration.UnitMaxWheelTurn);
      AxleControl.SetRightMaxTurn(false, resultAxleRight.ToeMaxTurn, resultAxleRight.RightToeMaxTurnLimitType, Global.HomeBaseConfiguration.UnitMaxWheelTurn);

      AxleControl.SetLeftTOOT(false, after.TOOT20Left, after.TOOT20LeftLimitType, Global.HomeBaseConfiguration.UnitTOEOutOnTurn);
      AxleControl.SetRightTOOT(false, after.TOOT20Right, after.TOOT20RightLimitType, Global.HomeBaseConfiguration.UnitTOEOutOnTurn);

      AxleControl.SetLeftCaster(false, resultAxleLeft.Caster, resultAxleLeft.CasterLimitType, Global.HomeBaseConfiguration.UnitCaster);
      AxleControl.SetRightCaster(false, resultAxleRight.Caster, resultAxleRight.CasterLimitType, Global.HomeBaseConfiguration.UnitCaster);

      #region Parallelism
      // A NaN parallelism is forwarded as NaN with its limit type. Unlike the before pass, missing
      // toe does not blank it.
      if (double.IsNaN(after.Parallelism))
      {
        AxleControl.SetParallelism(false, double.NaN, after.ParallelismLimitType, Global.HomeBaseConfiguration.UnitTOE);
      }
      else
      {
        AxleControl.SetParallelism(false, after.Parallelism, after.ParallelismLimitType, Global.HomeBaseConfiguration.UnitTOE);
      }
      #endregion Parallelism

      AxleControl.SetOffset(false, after.Offset, after.OffsetLimitType, Global.HomeBaseConfiguration.UnitLenght);
      AxleControl.SetOutOfSquare(false, after.OutOfSquare, after.OutOfSquareLimitType, Global.HomeBaseConfiguration.UnitTOE);
      AxleControl.SetTwinsteer(false, after.TwinSteer, after.TwinSteerLimitType, Global.HomeBaseConfiguration.UnitTOE);
      AxleControl.SetSteeringBox(false, after.Steerbox, after.SteerboxLimitType, Global.HomeBaseConfiguration.UnitTOE);

      // Switches the shared wheel locals to the before axle. Every per-wheel call below depends on
      // this reassignment and would otherwise repeat the after values.
      resultAxleLeft = before.LeftWheel;
      resultAxleRight = before.RightWheel;

      #region cross angles
      if (AxleControl.ShowCrossCC(Global.HomeBaseConfiguration.CrossCC, ShouldShowTurnAngles(before)))
      {
        AxleControl.SetCrossCamber(true,
          resultAxleLeft.Camber,
          resultAxleRight.Camber,
          EnumLimitType.NOT_VALID,
          Global.HomeBaseConfiguration.UnitCamber);

        AxleControl.SetCrossCaster(true,
          resultAxleLeft.Caster,
          resultAxleRight.Caster,
          EnumLimitType.NOT_VALID,
          Global.HomeBaseConfiguration.UnitCaster);
      }
      #endregion

      AxleControl.SetTotalToe(true, before.TotalToe, before.TotalToeLimitType, Global.HomeBaseConfiguration.UnitTOE);
      AxleControl.SetLeftToe(true, resultAxleLeft.Toe, resultAxleLeft.ToeLimitType, Global.HomeBaseConfiguration.UnitTOE);
      AxleControl.SetRightToe(true, resultAxleRight.Toe, resultAxleRight.ToeLimitType, Global.HomeBaseConfiguration.UnitTOE);

      AxleControl.SetLeftCamber(true, resultAxleLeft.Camber, resultAxleLeft.CamberLimitType, Global.HomeBaseConfiguration.UnitCamber);
      AxleControl.SetRightCamber(true, resultAxleRight.Camber, resultAxleRight.CamberLimitType, Global.HomeBaseConfiguration.UnitCamber);

      AxleControl.SetLeftKPI(true, resultAxleLeft.KPI, resultAxleLeft.KPILimitType, Global.HomeBaseConfiguration.UnitKPI);
      AxleControl.SetRightKPI(true, resultAxleRight.KPI, resultAxleRight.KPILimitType, Global.HomeBaseConfiguration.UnitKPI);

      AxleControl.SetLeftMaxTurn(true, resultAxleLeft.ToeMaxTurn, resultAxleLeft.LeftToeMaxTurnLimitType, Global.HomeBaseConfiguration.UnitMaxWheelTurn);
      AxleControl.SetRightMaxTurn(true, resultAxleRight.ToeMaxTurn, resultAxleRight.RightToeMaxTurnLimitType, Global.HomeBaseConfiguration.UnitMaxWheelTurn);

      AxleControl.SetLeftTOOT(true, before.TOOT20Left, before.TOOT20LeftLimitType, Global.HomeBaseConfiguration.UnitTOEOutOnTurn);
      AxleControl.SetRightTOOT(true, before.TOOT20Right, before.TOOT20RightLimitType, Global.HomeBaseConfiguration.UnitTOEOutOnTurn);

      AxleControl.SetLeftCaster(true, resultAxleLeft.Caster, resultAxleLeft.CasterLimitType, Global.HomeBaseConfiguration.UnitCaster);
      AxleControl.SetRightCaster(true, resultAxleRight.Caster, resultAxleRight.CasterLimitType, Global.HomeBaseConfiguration.UnitCaster);

      #region Parallelism
      // Before parallelism is blanked when both wheel toes are NaN or when parallelism itself is
      // NaN. For example, left toe NaN, right toe 0.1 and parallelism 0.2 still shows 0.2, while
      // both toes NaN shows NaN whatever parallelism holds.
      if ((double.IsNaN(resultAxleLeft.Toe)
           && double.IsNaN(resultAxleRight.Toe))
          || double.IsNaN(before.Parallelism))
      {
        AxleControl.SetParallelism(true, double.NaN, before.ParallelismLimitType, Global.HomeBaseConfiguration.UnitTOE);
      }
      else
      {
        AxleControl.SetParallelism(true, before.Parallelism, before.ParallelismLimitType, Global.HomeBaseConfiguration.UnitTOE);
      }
      #endregion Parallelism

      AxleControl.SetOffset(true, before.Offset, before.OffsetLimitType, Global.HomeBaseConfiguration.UnitLenght);
      AxleControl.SetOutOfSquare(true, before.OutOfSquare, before.OutOfSquareLimitType, Global.HomeBaseConfiguration.UnitTOE);
      AxleControl.SetTwinsteer(true, before.TwinSteer, before.TwinSteerLimitType, Global.HomeBaseConfiguration.UnitTOE);

      AxleControl.SetSteeringBox(true, before.Steerbox, before.SteerboxLimitType, Global.HomeBaseConfiguration.UnitTOE);
    }

    /// <summary>
    /// Only these nine axle types can show parallelism, and the reference axle is excluded when
    /// parallelism is configured relative to the reference. For example, a RIGID reference axle
    /// returns false with ParallellismRelativeReference on and true with it off.
    /// </summary>
    private bool ShouldShowParallelism(Persistence.Measure.IMeasureAxle axle)
    {
      if (axle.AxleType == AxleTypes.FRONT || axle.AxleType == AxleTypes.SINGLE_STEERING || axle.AxleType == AxleTypes.PRIMARY_REAR_STEERING || axle.AxleType == AxleTypes.DUAL_FRONT || axle.AxleType == AxleTypes.RIGID || axle.AxleType == AxleTypes.LIFT || axle.AxleType == AxleTypes.LIFT_DOLLY || axle.AxleType == AxleTypes.TRAILINGARM || axle.AxleType == AxleTypes.TRAILINGARM_DOLLY)
      {
        bool show = true;
        if (axle.ReferenceAxle && Global.HomeBaseConfiguration.ParallellismRelativeReference)
        {
          show = false;
        }
        return show;
      }
      return false;
    }

    /// <summary>
    /// Twin steer shows only on non-trailers, for secondary steering or tag axles. Data is non-null
    /// here because SetData reaches this point only with data present.
    /// </summary>
    private bool ShouldShowTwinSteer(Persistence.Measure.IMeasureAxle axle)
    {
      return !Data.IsTrailer && (AxleTypeCategorization.IsSecondarySteeringAxle(axle.AxleType) || AxleTypeCategorization.IsTagAxle(axle.AxleType));
    }

    private bool ShouldShowSteeringBox(Persistence.Measure.IMeasureAxle axle)
    {
      return AxleTypeCategorization.IsPrimarySteeringAxle(axle.AxleType);
    }

    /// <summary>
    /// Trailers never show turn angles; otherwise eight axle types do. This result also decides
    /// cross camber and cross caster visibility in SetData.
    /// </summary>
    private bool ShouldShowTurnAngles(Persistence.Measure.IMeasureAxle axle)
    {
      if (Data.IsTrailer)
      {
        return false;
      }
      else
      {
        switch (axle.AxleType)
        {
          case AxleTypes.FRONT:
          case AxleTypes.PRIMARY_REAR_STEERING:
          case AxleTypes.DUAL_FRONT:
          case AxleTypes.DUAL_REAR:
          case AxleTypes.REAR_4WS:
          case AxleTypes.REAR:
          case AxleTypes.TAG:
          case AxleTypes.TAG_DOLLY:
            return true;
          default:
            return false;
        }
      }
    }
  }
}
