/*
 * Drives a guided calibration flow with a Stateless state machine. The user picks a vehicle model,
 * then sees distance and level setup pages. Four targets are captured by button clicks arriving as
 * camera messages. The flow then guides angle, horizontal and height adjustment. UI commands fire
 * Next and Previous, and OnCameraMessage fires ValueReceived and ButtonPressed. Each state's entry
 * handler sets the camera configuration, the Next flag and HtmlAction from shared fields
 * (_cameraData, the adjust data and Calculation). ActivateAsync must run first: it loads the model
 * list, resets state and fires Init, which subscribes to camera feeds.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using CALVENIA.CamAligner.HtmlContainerUtils;
using CALVENIA.CamAligner.HtmlContainerUtils.AdasTorronix;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.CamAligner.VehicleModelData;
using CALVENIA.HomeBase.Interfaces;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Math.Extensions;
using CameraConfigurationBuilder = CallaRio.CameraController.Controller.Api.CameraConfiguration.Builder;


namespace CALVENIA.CamAligner.Pages.AdasTorronix;

/// <summary>
/// Page view model whose steps are the States values; the base class receives the state machine's
/// initial state and trigger.
/// </summary>
public class AdasTorronixPage_ViewModel : MeasurementFlowViewModelBase<AdasTorronixPage_ViewModel.States, AdasTorronixPage_ViewModel.Trigger>
{
  #region States & Triggers

  /// <summary>
  /// Declaration order matches StateToIndex, which maps SelectModel through AdjustHeight to 1..10;
  /// Exit is -1, the same index StateToIndex gives any unlisted state.
  /// </summary>
  public enum States
  {
    Idle,
    SelectModel,
    DistanceUnit,
    LevelUnit,
    MeasureLeftNear,
    MeasureLeftFar,
    MeasureRightNear,
    MeasureRightFar,
    AdjustAngle,
    AdjustHorizontal,
    AdjustHeight,
    Exit = -1
  }

  /// <summary>
  /// Next and Previous come from the page's step commands; ValueReceived and ButtonPressed are
  /// fired from OnCameraMessage; Init and Idle start and reset the flow.
  /// </summary>
  public enum Trigger
  {
    Idle,
    Init,
    ButtonPressed,
    ValueReceived,
    Previous,
    Next
  }

  #endregion

  #region Ctor etc.

  /// <summary>
  /// The state machine is configured here, so its transitions are in place before ActivateAsync
  /// fires Init.
  /// </summary>
  public AdasTorronixPage_ViewModel() : base(States.Idle, Trigger.Idle, "main")
  {
    SetupStateMachine();
  }

  #endregion

  #region Properties

  public AdasTorronixHtmlAction? HtmlAction {
    get => _htmlAction;
    set {
      // Skips the change notification when the same action is assigned again; the other setters
      // here notify on every assignment.
      if(HtmlAction == value)
        return;
      _htmlAction = value;
      NotifyPropertyChanged(nameof(HtmlAction));
    }
  }


  public bool IsNextEnabled {
    get => _isNextEnabled;
    set {
      _isNextEnabled = value;
      NotifyPropertyChanged(nameof(IsNextEnabled));
    }
  }

  public bool HasRefOOS {
    get => _hasRefOOS;
    set {
      _hasRefOOS = value;
      NotifyPropertyChanged(nameof(HasRefOOS));
    }
  }

  /// <summary>
  /// Becomes true only after both rear-camera messages captured during AdjustAngle report
  /// GotTarget; until then the angle cannot be computed.
  /// </summary>
  public bool ValidAdjustmentData =>
          _leftAdjustData is { GotTarget: true } && _rightAdjustData is { GotTarget: true };

  public AdasTorronixCalculation? Calculation {
    get => _calculation;
    set {
      _calculation = value;
      NotifyPropertyChanged(nameof(Calculation));
    }
  }
  public IMeasureAxle? ReferenceAxle {
    get => _referenceAxle;
    set {
      _referenceAxle = value;
      NotifyPropertyChanged(nameof(ReferenceAxle));
    }
  }
  public ObservableCollection<VehicleModelDataEntry> ObservableVehicleModelData { get; private set; } = null!;

  public VehicleModelDataEntry? SelectedVehicleModelData {
    get => _selectedVehicleModelData;
    set {
      _selectedVehicleModelData = value;
      // Only while choosing a model does the selection gate Next: both a model and a reference
      // axle with an out-of-square value are needed, e.g. a model selected with HasRefOOS false
      // keeps Next disabled.
      if(StateMachine.State == States.SelectModel)
        IsNextEnabled = ShouldShowPreviewSteps = value != null && HasRefOOS;
      NotifyPropertyChanged(nameof(SelectedVehicleModelData));
    }
  }

  public bool ShouldShowPreviewSteps {
    get => _shouldShowPreviewSteps;
    set {
      _shouldShowPreviewSteps = value;
      NotifyPropertyChanged(nameof(ShouldShowPreviewSteps));
    }
  }

  private double AdjustedAngleDeg { get; set; }
  /// <summary>
  /// Strict tolerance of 0.3 degrees either side: a deviation of -0.29 counts as ok, exactly 0.3
  /// does not.
  /// </summary>
  private bool AdjustedAngleOk => System.Math.Abs(AdjustedAngleDeg) < 0.3;

  private double AdjustToHorizontalPosCm { get; set; }
  private double AdjustToHeightPosMm { get; set; }

  #endregion

  #region State machine setup

  private void SetupStateMachine()
  {
    // Feeds are unsubscribed on entering Idle and subscribed on leaving it, so camera messages are
    // handled only while the flow is past Idle.
    StateMachine.Configure(States.Idle)
            .Permit(Trigger.Init, States.SelectModel)
              .OnEntry(UnSubscribeCameraFeeds)
              .OnExit(SubscribeCameraFeeds);

    // From every working step, Previous jumps straight to Exit rather than to the prior step; the
    // Ignore entries keep stray triggers from raising Stateless's unhandled-trigger exception.
    StateMachine.Configure(States.SelectModel)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.Next, States.DistanceUnit)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.ValueReceived)
            .Ignore(Trigger.Init)
              .OnEntry(EnterSelectModel);

    StateMachine.Configure(States.DistanceUnit)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.Next, States.LevelUnit)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.ValueReceived)
            .Ignore(Trigger.Init)
              .OnEntry(EnterDistanceUnit);

    StateMachine.Configure(States.LevelUnit)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.Next, States.MeasureLeftNear)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.ValueReceived)
            .Ignore(Trigger.Init)
              .OnEntry(EnterLevelUnit);

    // Measurement steps advance only on ValueReceived, which OnCameraMessage fires after a valid
    // click on the expected target; Next is ignored so a capture cannot be skipped.
    StateMachine.Configure(States.MeasureLeftNear)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ValueReceived, States.MeasureLeftFar)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.Next)
            .Ignore(Trigger.Init)
              .OnEntry(EnterLeftNear);

    StateMachine.Configure(States.MeasureLeftFar)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ValueReceived, States.MeasureRightNear)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.Next)
            .Ignore(Trigger.Init)
              .OnEntry(EnterLeftFar);

    StateMachine.Configure(States.MeasureRightNear)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ValueReceived, States.MeasureRightFar)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.Next)
            .Ignore(Trigger.Init)
              .OnEntry(EnterRightNear);

    StateMachine.Configure(States.MeasureRightFar)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ValueReceived, States.AdjustAngle)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.Next)
            .Ignore(Trigger.Init)
              .OnEntry(EnterRightFar);

    // PermitReentry lets each live camera message re-run EnterAdjustAngle with IsReentry set,
    // refreshing the displayed deviation; a valid button press moves on.
    StateMachine.Configure(States.AdjustAngle)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ButtonPressed, States.AdjustHorizontal)
            .PermitReentry(Trigger.ValueReceived)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.Next)
            .Ignore(Trigger.Init)
              .OnEntry(EnterAdjustAngle);

    StateMachine.Configure(States.AdjustHorizontal)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ButtonPressed, States.AdjustHeight)
            .Permit(Trigger.Previous, States.Exit)
            .Ignore(Trigger.ValueReceived)
            .Ignore(Trigger.Next)
            .Ignore(Trigger.Init)
              .OnEntry(EnterAdjustHorizontal);

    // Next from the height step ends the flow through Exit.
    StateMachine.Configure(States.AdjustHeight)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.Previous, States.Exit)
            .Permit(Trigger.Next, States.Exit)
            .Ignore(Trigger.ValueReceived)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.Init)
              .OnEntry(EnterAdjustHeight);

    // Exit's entry handler unsubscribes feeds and leaves the page; only Idle is accepted
    // afterwards.
    StateMachine.Configure(States.Exit)
            .Permit(Trigger.Idle, States.Idle)
              .OnEntry(OnExit);

    // Release builds skip transition logging and the graph dump below.
    if(Global.CurrentRunMode == Global.RunMode.Release)
      return;

    StateMachine.OnTransitioned(t => Console.
      WriteLine($"AdasTorronix, OnTransitioned: {t.Source} -> {t.Destination} via {t.Trigger}({string.Join(", ", t.Parameters)})"));

    // The DOT text of the configured machine is written to a relative folder under the file name
    // shown.
    var graph = Stateless.Graph.UmlDotGraph.Format(StateMachine.GetInfo());
    System.IO.Directory.CreateDirectory("StateMachineUMLs");
    System.IO.File.WriteAllText(@"StateMachineUMLs/ToeCamberRollUMLGraph.txt", graph);
  }

  #endregion

  #region State handling

  /// <summary>
  /// Clears flags and captured camera data so a new activation does not reuse measurements from an
  /// earlier run.
  /// </summary>
  private void Reset()
  {
    IsNextEnabled = false;
    ShouldShowPreviewSteps = false;
    IsHtmlContainerActive = false;

    _wantedTargetType = default;
    _cameraData.Clear();
    _leftAdjustData = default;
    _rightAdjustData = default;
  }

  private void EnterSelectModel()
  {
    // Takes the first reference axle with a non-NaN out-of-square from the after frame, falling
    // back to the before frame; HasRefOOS stays false if neither has one.
    ReferenceAxle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.Axles
      .FirstOrDefault(x => x.ReferenceAxle && !double.IsNaN(x.OutOfSquare));
    if(ReferenceAxle == null)
      ReferenceAxle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles
        .FirstOrDefault(x => x.ReferenceAxle && !double.IsNaN(x.OutOfSquare));
    HasRefOOS = ReferenceAxle != null;
    IsHtmlContainerActive = false;
  }

  private void EnterDistanceUnit()
  {
    // Without a model this step cannot be shown, so Previous is fired, which leads to Exit; the
    // FireAsync task is not awaited.
    if(SelectedVehicleModelData == null)
    {
      StateMachine.FireAsync(Trigger.Previous);
      return;
    }

    IsNextEnabled = true;
    IsHtmlContainerActive = true;
    SetHtmlAction();
  }

  private void EnterLevelUnit()
  {
    IsNextEnabled = true;
    IsHtmlContainerActive = true;
    SetHtmlAction();
  }

  private void EnterLeftNear()
  {
    // Each measurement step stores the target type to accept (checked by TargetValidation) and
    // applies a step-specific camera rule configuration to all cameras.
    _wantedTargetType = TargetType.LeftRear;
    DeviceService.ApplyCameraConfiguration(new CameraConfigurationBuilder().WithDefault().WithCameraRuleTargets(false, true, true, false, true, true).Build());

    IsNextEnabled = false;
    IsHtmlContainerActive = true;
    SetHtmlAction();
  }

  private void EnterLeftFar()
  {
    _wantedTargetType = TargetType.LeftFront;
    DeviceService.ApplyCameraConfiguration(new CameraConfigurationBuilder().WithDefault().WithCameraRuleTargets(true, false, true, false, true, true).Build());

    IsNextEnabled = false;
    IsHtmlContainerActive = true;
    SetHtmlAction();
  }

  private void EnterRightNear()
  {
    _wantedTargetType = TargetType.RightRear;
    DeviceService.ApplyCameraConfiguration(new CameraConfigurationBuilder().WithDefault().WithCameraRuleTargets(false, true, false, true, true, true).Build());

    IsNextEnabled = false;
    IsHtmlContainerActive = true;
    SetHtmlAction();
  }

  private void EnterRightFar()
  {
    _wantedTargetType = TargetType.RightFront;
    DeviceService.ApplyCameraConfiguration(new CameraConfigurationBuilder().WithDefault().WithCameraRuleTargets(true, false, false, true, true, true).Build());

    IsNextEnabled = false;
    IsHtmlContainerActive = true;
    SetHtmlAction();
  }

  /// <summary>
  /// The first entry (not a reentry) needs all four captures in _cameraData; the state order
  /// guarantees this, since AdjustAngle is reachable only after four ValueReceived triggers.
  /// </summary>
  private void EnterAdjustAngle(Stateless.StateMachine<States, Trigger>.Transition transition)
  {
    if(!transition.IsReentry)
    {
      _wantedTargetType = TargetType.AllFour;
      // The cameras that captured the near targets are addressed by their sender ids and
      // reconfigured individually; their later messages feed the adjust data.
      var leftRearId = _cameraData[States.MeasureLeftNear].SenderId;
      var rightRearId = _cameraData[States.MeasureRightNear].SenderId;
      DeviceService.ApplyCameraConfiguration(new CameraConfigurationBuilder().WithDefault().WithCameraRuleTargets(false, true, true, false, true, true).Build(), leftRearId);
      DeviceService.ApplyCameraConfiguration(new CameraConfigurationBuilder().WithDefault().WithCameraRuleTargets(false, true, false, true, true, true).Build(), rightRearId);

      IsNextEnabled = false;
      IsHtmlContainerActive = true;

      Calculation = new AdasTorronixCalculation(_cameraData[States.MeasureLeftNear], _cameraData[States.MeasureLeftFar], _cameraData[States.MeasureRightNear],
        _cameraData[States.MeasureRightFar]);
    }

    // On reentry with both sides present: deviation = outer angle (radians converted to degrees)
    // minus the reference axle's out-of-square converted by ToDegreesFromMmm, e.g. 0.5 - 0.3 = 0.2
    // degrees, which passes AdjustedAngleOk.
    if(transition.IsReentry && Calculation != null && ValidAdjustmentData)
    {
      var adjustedAngleFromOuter = Calculation.AdjustedAngle(_leftAdjustData!, _rightAdjustData!).ToDegreesFromRad();
      var adjustedAngleOfInner = ReferenceAxle!.OutOfSquare.ToDegreesFromMmm();
      var deviation = adjustedAngleFromOuter - adjustedAngleOfInner;
      AdjustedAngleDeg = deviation;
    }

    SetHtmlAction();
  }

  private void EnterAdjustHorizontal()
  {
    IsNextEnabled = false;
    IsHtmlContainerActive = true;

    // Converts metres to centimetres, e.g. 0.25 m becomes 25 cm; Calculation was set when
    // AdjustAngle was first entered.
    AdjustToHorizontalPosCm = Calculation!.StartOffsetMeters * 100;
    SetHtmlAction();
  }

  private void EnterAdjustHeight()
  {
    // No camera input is used at the height step, so feeds are dropped here; only the Next command
    // finishes the flow.
    UnSubscribeCameraFeeds();
    IsNextEnabled = false;
    IsHtmlContainerActive = true;
    AdjustToHeightPosMm = SelectedVehicleModelData!.HeightMm;
    SetHtmlAction();
  }

  private void OnExit()
  {
    UnSubscribeCameraFeeds();
    Exit();
  }

  /// <summary>
  /// Both subscribe and unsubscribe reapply the default camera configuration, clearing any per-step
  /// rule targets.
  /// </summary>
  private void UnSubscribeCameraFeeds()
  {
    DeviceService.CameraMessage -= OnCameraMessage;
    DeviceService.ApplyCameraConfiguration(new CameraConfigurationBuilder().WithDefault().Build());
  }

  private void SubscribeCameraFeeds()
  {
    DeviceService.CameraMessage += OnCameraMessage;
    DeviceService.ApplyCameraConfiguration(new CameraConfigurationBuilder().WithDefault().Build());
  }

  /// <summary>
  /// Messages are interpreted according to the current state; in states without a case they are
  /// dropped.
  /// </summary>
  private void OnCameraMessage(object? sender, CameraMessage e)
  {
    switch(StateMachine.State)
    {
      case States.MeasureLeftNear:
      case States.MeasureLeftFar:
      case States.MeasureRightNear:
      case States.MeasureRightFar:
        if(ValidClick(e))
        {
          // The capture is stored under the current state's key, then ValueReceived advances
          // synchronously inside the event handler.
          _cameraData[StateMachine.State] = e.ParsedData!;
          Sound.Player.Beep();
          StateMachine.Fire(Trigger.ValueReceived);
        }
        break;
      case States.AdjustAngle:
        // Messages are assigned to a side by matching the sender id recorded in the near captures;
        // messages from other cameras update neither side.
        if(e.Id == _cameraData[States.MeasureLeftNear].SenderId)
        {
          _leftAdjustData = e.ParsedData;
        }
        else if(e.Id == _cameraData[States.MeasureRightNear].SenderId)
        {
          _rightAdjustData = e.ParsedData;
        }

        // A click edge advances only when both sides have a target; any other message re-enters
        // AdjustAngle to recompute and redisplay the deviation.
        if(ValidAdjustmentData && e.ParsedData!.Misc.Clicked && e.ParsedData.Misc.ButtonStateChanged)
        {
          Sound.Player.Beep();
          StateMachine.Fire(Trigger.ButtonPressed);
        }
        else
        {
          StateMachine.Fire(Trigger.ValueReceived);
        }

        break;
      case States.AdjustHorizontal:
        // In the horizontal step any click edge advances, with no target check.
        if(e.ParsedData!.Misc.Clicked && e.ParsedData.Misc.ButtonStateChanged)
        {
          Sound.Player.Beep();
          StateMachine.Fire(Trigger.ButtonPressed);
        }

        break;
    }
  }

  /// <summary>
  /// Requires a click whose button state just changed (a press edge, not a held button) on the
  /// target type this step expects.
  /// </summary>
  private bool ValidClick(CameraMessage message) => message.ParsedData!.Misc.Clicked && message.ParsedData.Misc.ButtonStateChanged && TargetValidation(message.ParsedData.T);

  /// <summary>
  /// The wanted side and direction are derived from _wantedTargetType, e.g. LeftRear gives Left and
  /// Rear; the clicked target must match both.
  /// </summary>
  private bool TargetValidation(TargetData target)
  {
    var wantedSide = _wantedTargetType.HasLeft() ? Side.Left : Side.Right;
    var wantedDirection = _wantedTargetType.HasFront() ? Direction.Front : Direction.Rear;
    var validSides = target.Target.Side() == wantedSide;
    var validDirection = target.Target.Direction() == wantedDirection;
    return validDirection && validSides;
  }

  private void SetHtmlAction() => SetHtmlAction(StateMachine.State);

  /// <summary>
  /// Also used by SetHtmlPreview for states other than the current one; Idle, SelectModel and Exit
  /// have no case, so HtmlAction keeps its last value.
  /// </summary>
  private void SetHtmlAction(States viewState)
  {
    switch(viewState)
    {
      case States.DistanceUnit:
        HtmlAction = AdasTorronixHtmlAction.DistanceUnit(SelectedVehicleModelData!.Type, SelectedVehicleModelData.DistanceReferenceType,
          SelectedVehicleModelData.DistanceMm, SelectedVehicleModelData.DistanceToleranceMm, "mm");
        break;
      case States.LevelUnit:
        // The level page always uses the blue marker height: 1050 is below 1500, so the low marker
        // is shown in blue.
        HtmlAction = AdasTorronixHtmlAction.LevelUnit(DisplayLowMarker(BlueMarkerHeightMm), HeightColor(BlueMarkerHeightMm));
        break;
      case States.MeasureLeftNear:
        HtmlAction = AdasTorronixHtmlAction.MeasureTarget(SelectedVehicleModelData!.Type, Side.Left, CameraTarget.Near);
        break;
      case States.MeasureLeftFar:
        HtmlAction = AdasTorronixHtmlAction.MeasureTarget(SelectedVehicleModelData!.Type, Side.Left, CameraTarget.Far);
        break;
      case States.MeasureRightNear:
        HtmlAction = AdasTorronixHtmlAction.MeasureTarget(SelectedVehicleModelData!.Type, Side.Right, CameraTarget.Near);
        break;
      case States.MeasureRightFar:
        HtmlAction = AdasTorronixHtmlAction.MeasureTarget(SelectedVehicleModelData!.Type, Side.Right, CameraTarget.Far);
        break;
      case States.AdjustAngle:
        // Until both rear cameras report a target, the page shows 0 degrees marked as not ok.
        HtmlAction = ValidAdjustmentData ? AdasTorronixHtmlAction.AdjustAngle(AdjustedAngleDeg, AdjustedAngleOk) : AdasTorronixHtmlAction.AdjustAngle(0, false);
        break;
      case States.AdjustHorizontal:
        HtmlAction = AdasTorronixHtmlAction.AdjustHorizontal(AdjustToHorizontalPosCm);
        break;
      case States.AdjustHeight:
        HtmlAction = AdasTorronixHtmlAction.SetHeight(
          SelectedVehicleModelData!.Type,
          DisplayLowMarker(SelectedVehicleModelData.HeightMm),
          HeightColor(SelectedVehicleModelData.HeightMm),
          SelectedVehicleModelData.HeightMm, 0, "mm");
        break;
    }
  }

  /// <summary>
  /// Only exact marker heights get a colour: 1050 gives blue, 2000 gives yellow, any other value
  /// such as 1200 gives white.
  /// </summary>
  private string HeightColor(int heightMm)
  {
    return heightMm switch {
      BlueMarkerHeightMm => "blue",
      YellowMarkerHeightMm => "yellow",
      _ => "white"
    };
  }

  /// <summary>
  /// Strictly below 1500 mm, so 1500 itself does not show the low marker.
  /// </summary>
  private bool DisplayLowMarker(int heightMm) => heightMm < 1500;

  #endregion

  #region Overrides

  /// <summary>
  /// The transition is started but not awaited; the returned task completes at once.
  /// </summary>
  protected override Task NextStepAsync(object? obj)
  {
    StateMachine.FireAsync(Trigger.Next);
    return Task.CompletedTask;
  }

  /// <summary>
  /// Previews hide the HTML container only for model selection, matching EnterSelectModel.
  /// </summary>
  protected override void SetHtmlPreview(States viewState)
  {
    IsHtmlContainerActive = viewState switch {
      States.SelectModel => false,
      _ => true
    };
    SetHtmlAction(viewState);
  }

  #endregion

  #region State to Index

  /// <summary>
  /// Idle, Exit and any other unlisted state map to -1.
  /// </summary>
  protected override int StateToIndex(States state)
  {
    return state switch {
      States.SelectModel => 1,
      States.DistanceUnit => 2,
      States.LevelUnit => 3,
      States.MeasureLeftNear => 4,
      States.MeasureLeftFar => 5,
      States.MeasureRightNear => 6,
      States.MeasureRightFar => 7,
      States.AdjustAngle => 8,
      States.AdjustHorizontal => 9,
      States.AdjustHeight => 10,
      _ => -1
    };
  }

  /// <summary>
  /// Maps indices back to states; any index outside -1..10 throws.
  /// </summary>
  protected override States IndexToStates(int index)
  {
    return index switch {
      0 => States.Idle,
      1 => States.SelectModel,
      2 => States.DistanceUnit,
      3 => States.LevelUnit,
      4 => States.MeasureLeftNear,
      5 => States.MeasureLeftFar,
      6 => States.MeasureRightNear,
      7 => States.MeasureRightFar,
      8 => States.AdjustAngle,
      9 => States.AdjustHorizontal,
      10 => States.AdjustHeight,
      -1 => States.Exit,
      _ => throw new ArgumentOutOfRangeException(nameof(index), index, "State not defined")
    };
  }

  #endregion

  #region AsyncMethods

  public override async Task ActivateAsync()
  {
    await base.ActivateAsync();

    // ConversionValues is static and rebuilt on every activation, mapping each state name to its
    // index.
    ConversionValues = Enum.GetValues(typeof(States)).Cast<States>().ToDictionary(state => state.ToString(), StateToIndex);

    // The model list is reloaded and the selection cleared on each activation.
    ObservableVehicleModelData = new ObservableCollection<VehicleModelDataEntry>(VehicleModelDataHandler.GetVehicleModelDataList());
    NotifyPropertyChanged(nameof(ObservableVehicleModelData));
    SelectedVehicleModelData = null;

    if(Global.CurrentRunMode == Global.RunMode.Debug)
      Console.WriteLine($"AsasTorronix_Activate: currentState-> {StateMachine.State}");

    // Reset runs before Init so the new run starts with empty captures and disabled Next.
    Reset();

    // Init leaves Idle, which subscribes to camera feeds, and enters SelectModel.
    await StateMachine.FireAsync(Trigger.Init);

    Global.HelpSystemService.SetBookmark(CamAlignerBookMark.PrepareAdasCalib);
  }

  protected override async Task PreviousStepAsync(object? obj)
  {
    await StateMachine.FireAsync(Trigger.Previous);
  }

  #endregion

  #region Fetch Instruction

  /// <summary>
  /// Help text per step; Idle and Exit get an empty string.
  /// </summary>
  protected override string FetchInstruction(States state) => state switch {
    States.SelectModel => Language.CA_LPOS_HelpTexts_11,

    States.DistanceUnit => Language.CA_LPOS_HelpTexts_1, States.LevelUnit => Language.CA_LPOS_HelpTexts_2, States.MeasureLeftFar => Language.CA_LPOS_HelpTexts_3,
    States.MeasureLeftNear => Language.CA_LPOS_HelpTexts_4, States.MeasureRightFar => Language.CA_LPOS_HelpTexts_5, States.MeasureRightNear => Language.CA_LPOS_HelpTexts_6,
    States.AdjustAngle => Language.CA_LPOS_HelpTexts_7, States.AdjustHorizontal => Language.CA_LPOS_HelpTexts_8, States.AdjustHeight => Language.CA_LPOS_HelpTexts_9,
    _ => string.Empty
  };

  #endregion

  #region Param

  /// <summary>
  /// Shared by all instances; null until the first ActivateAsync.
  /// </summary>
  internal static Dictionary<string, int>? ConversionValues;
  private TargetType _wantedTargetType;
  private CameraDataMessage? _leftAdjustData;
  private CameraDataMessage? _rightAdjustData;

  /// <summary>
  /// Keyed by the four measurement states; the near entries also supply the sender ids used during
  /// AdjustAngle.
  /// </summary>
  private IDictionary<States, CameraDataMessage> _cameraData = new Dictionary<States, CameraDataMessage>();
  private AdasTorronixHtmlAction? _htmlAction;
  private bool _isNextEnabled;
  private bool _hasRefOOS;

  private AdasTorronixCalculation? _calculation;
  private IMeasureAxle? _referenceAxle;

  private VehicleModelDataEntry? _selectedVehicleModelData;

  private bool _shouldShowPreviewSteps;
  /// <summary>
  /// HeightColor matches these values exactly; the blue height is also the fixed level-unit display
  /// height.
  /// </summary>
  private const int BlueMarkerHeightMm = 1050;
  private const int YellowMarkerHeightMm = 2000;

  #endregion

}
