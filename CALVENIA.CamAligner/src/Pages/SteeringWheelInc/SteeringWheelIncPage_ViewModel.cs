/*
 * Drives a steering-wheel inclinometer measurement flow through a Stateless state machine. The
 * steps are: level the calibration stand, optionally calibrate the inclinometer, attach the wheel
 * adapter, aim the cameras, then adjust and save. Device event handlers are attached on entering
 * LevelCalibrationStand and detached whenever Idle is entered. While no align state is chosen,
 * camera messages pin which camera id and target belong to the left and right sides. Once
 * NextStepAsync picks Relative or Absolute, later frames feed relative toe and camber results into
 * AfterMeasurement, and inclinometer readings either gate calibration or set the steering wheel
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CALVENIA.HomeBase.cs;
using CALVENIA.CamAligner.HtmlContainerUtils.Adjust;
using CALVENIA.CamAligner.Pages.SteeringWheelSensor;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.Utilities;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.SteeringWheelInc
{
  public class SteeringWheelIncPage_ViewModel : MeasurementFlowViewModelBase<SteeringWheelIncPage_ViewModel.States, SteeringWheelIncPage_ViewModel.Trigger>
  {
    public enum States
    {
      Idle,
      LevelCalibrationStand,
      Calibrate,
      CalibrationDone,

      AttachSteeringWheelAdapter,

      AimCameras,
      AdjustAndSave,

      Exit = -1
    }

    public enum Trigger
    {
      Idle,
      Init,
      ButtonPressed,
      ValueReceived,
      Previous,
      Next,
      PrerequisitesNotMet,
      Calibrate
    }

    /// <summary>
    /// Maps each States name to its step index through StateToIndex. It is static and rebuilt by
    /// every constructor call, and because StateToIndex is a pure switch, each rebuild produces the
    /// same content.
    /// </summary>
    internal static Dictionary<string, int> ConversionValues;

    private bool _isNextVisible;

    private double _steeringWheelInc;
    private string _nextButtonImage;
    private string _nextButtonText;
    private bool _isCalibrationButtonVisible;

    private bool _isNextEnabled;
    private bool _isRelativeVisible;
    private bool _isRelativeEnabled;

    private bool _isAbsoluteVisible;
    private bool _isAbsoluteEnabled;

    private bool _isToeCamberVisible = true;
    private bool _isInstructionContainerVisible;
    private bool _isAdjustmentContainerVisible = true;

    private bool _isLeftValidTarget;
    private bool _isRightValidTarget;

    private SteeringWheelIncMeasurement _afterMeasurement;

    private ToeCamberModel _leftToeCamberModel;
    private ToeCamberModel _rightToeCamberModel;

    private ToeCamberModel _leftReferenceToeCamberModel;
    private ToeCamberModel _rightReferenceToeCamberModel;

    private ToeCamberCalculationModel _leftRelativeAlignData;
    private ToeCamberCalculationModel _rightRelativeAlignData;

    private InclinometerDataMessage _lastInclinometerMessage;
    private AlignState _currentAlignState = AlignState.None;

    /// <summary>
    /// Camera id and target type pinned for the left side; (-1, None) means nothing is pinned yet.
    /// Pinning only happens while _currentAlignState is None, so these stay fixed after an align
    /// mode is chosen.
    /// </summary>
    private KeyValuePair<int, TargetType> _startLeftCamIdAndTarget = new KeyValuePair<int, TargetType>(-1, TargetType.None);
    private KeyValuePair<int, TargetType> _startRightCamIdAndTarget = new KeyValuePair<int, TargetType>(-1, TargetType.None);

    /// <summary>
    /// Id of the last device that sent an inclinometer message with Incl data. It stays -1 until
    /// such a message arrives, and with several inclinometers the latest sender wins.
    /// </summary>
    private int _inclinometerDevice = -1;

    private bool _rightHandDrive;
    private bool _invertSteeringBoxValues;

    /// <summary>
    /// Y tilt range that enables storing the calibration in the Calibrate state. For example, Y =
    /// 0.3 enables Next and Y = 0.7 disables it.
    /// </summary>
    private Limit _inclinometerStandingYLimit = new Limit(-0.5, 0.5);

    /// <summary>
    /// Stored axle value minus session value, set only in absolute mode and subtracted from every
    /// live reading in UpdateToeLeftRight. All four are reset to zero when an align state is
    /// chosen, so relative mode applies no offset.
    /// </summary>
    private double _leftToeSessionDiff;
    private double _rightToeSessionDiff;
    private double _leftCamberSessionDiff;
    private double _rightCamberSessionDiff;
    
    private AdjustHtmlAction _htmlAction = AdjustHtmlAction.Disable();
    private bool _isSaveEnabled;
    private bool _isHtmlContainerVisible;
    private string _instructionImage;
    private IMeasureAxle _workingAxle;

    public double SteeringWheelInc
    {
      get => _steeringWheelInc;
      set
      {
        _steeringWheelInc = value;
        NotifyPropertyChanged(nameof(SteeringWheelInc));
      }
    }

    public bool IsNextVisible
    {
      get => _isNextVisible;
      set
      {
        _isNextVisible = value;
        NotifyPropertyChanged(nameof(IsNextVisible));
      }
    }

    public string NextButtonImage
    {
      get => _nextButtonImage;
      set
      {
        _nextButtonImage = value;
        NotifyPropertyChanged(nameof(NextButtonImage));
      }
    }

    public string NextButtonText
    {
      get => _nextButtonText;
      set
      {
        _nextButtonText = value;
        NotifyPropertyChanged(nameof(NextButtonText));
      }
    }

    public AdjustHtmlAction HtmlAction
    {
      get => _htmlAction;
      set
      {
        // Equal actions are not re-announced, so repeated FetchHtmlActionForState calls with the
        // same result raise no change notification.
        if (HtmlAction == value)
          return;

        _htmlAction = value;
        NotifyPropertyChanged(nameof(HtmlAction));
      }
    }
    
    public bool IsCalibrationButtonVisible
    {
      get => _isCalibrationButtonVisible;
      private set
      {
        _isCalibrationButtonVisible = value;
        NotifyPropertyChanged(nameof(IsCalibrationButtonVisible));
      }
    }

    public bool IsNextEnabled
    {
      get => _isNextEnabled;
      private set
      {
        _isNextEnabled = value;
        NotifyPropertyChanged(nameof(IsNextEnabled));
      }
    }

    public bool IsRelativeVisible
    {
      get => _isRelativeVisible;
      private set
      {
        _isRelativeVisible = value;
        NotifyPropertyChanged(nameof(IsRelativeVisible));
      }
    }

    public bool IsRelativeEnabled
    {
      get => _isRelativeEnabled;
      set
      {
        _isRelativeEnabled = value;
        NotifyPropertyChanged(nameof(IsRelativeEnabled));
      }
    }

    public bool IsAbsoluteVisible
    {
      get => _isAbsoluteVisible;
      private set
      {
        _isAbsoluteVisible = value;
        NotifyPropertyChanged(nameof(IsAbsoluteVisible));
      }
    }

    public bool IsAbsoluteEnabled
    {
      get => _isAbsoluteEnabled;
      set
      {
        _isAbsoluteEnabled = value;
        NotifyPropertyChanged(nameof(IsAbsoluteEnabled));
      }
    }

    public bool IsAdjustmentContainerVisible
    {
      get => _isAdjustmentContainerVisible;
      private set
      {
        _isAdjustmentContainerVisible = value;
        NotifyPropertyChanged(nameof(IsAdjustmentContainerVisible));
      }
    }
    
    public bool IsInstructionContainerVisible
    {
      get => _isInstructionContainerVisible;
      private set
      {
        _isInstructionContainerVisible = value;
        NotifyPropertyChanged(nameof(IsInstructionContainerVisible));
      }
    }
        
    public SteeringWheelIncMeasurement AfterMeasurement
    {
      get => _afterMeasurement;
      private set
      {
        _afterMeasurement = value;
        UpdatePropertyEventHandlers(nameof(AfterMeasurement));
      }
    }

    public bool IsToeCamberVisible
    {
      get => _isToeCamberVisible;
      set
      {
        _isToeCamberVisible = value;
        NotifyPropertyChanged(nameof(IsToeCamberVisible));
      }
    }
    
    public bool InvertSteeringBoxValues
    {
      get => _invertSteeringBoxValues;
      set
      {
        _invertSteeringBoxValues = value;
        NotifyPropertyChanged(nameof(InvertSteeringBoxValues));
      }
    }

    public bool IsSaveEnabled
    {
      get => _isSaveEnabled;
      set
      {
        _isSaveEnabled = value;
        NotifyPropertyChanged(nameof(IsSaveEnabled));
      }
    }

    public bool IsHtmlContainerVisible
    {
      get => _isHtmlContainerVisible;
      set
      {
        _isHtmlContainerVisible = value;
        NotifyPropertyChanged(nameof(IsHtmlContainerVisible));
      }
    }

    public string InstructionImage
    {
      get => _instructionImage;
      set
      {
        _instructionImage = value;
        NotifyPropertyChanged(nameof(InstructionImage));
      }
    }

    public IMeasureAxle WorkingAxle
    {
      get => _workingAxle;
      set
      {
        _workingAxle = value;
        NotifyPropertyChanged(nameof(WorkingAxle));
      }
    }

    public SteeringWheelIncPage_ViewModel()
      : base(States.Idle, Trigger.Idle, "main")
    {
      // The machine is configured before ConversionValues is built; ActivateAsync later fires Init
      // against this configuration.
      SetupStateMachine();

      ConversionValues = Enum.GetValues(typeof(States)).Cast<States>()
        .ToDictionary(state => state.ToString(), StateToIndex);
    }

    private void SetupStateMachine()
    {
      // Re-entering Idle through Trigger.Idle runs StopCameras again, so every return to Idle
      // detaches the device handlers.
      StateMachine.Configure(States.Idle)
        .PermitReentry(Trigger.Idle)
        .Permit(Trigger.Init, States.LevelCalibrationStand)
        .Ignore(Trigger.ValueReceived)
        .Ignore(Trigger.ButtonPressed)
        .OnEntry(StopCameras);
      
      // Calibrate diverts into inclinometer calibration, while Next skips it and goes straight to
      // attaching the adapter. Previous and PrerequisitesNotMet both leave the flow through Exit.
      StateMachine.Configure(States.LevelCalibrationStand)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.Previous, States.Exit)
        .Permit(Trigger.Calibrate, States.Calibrate)
        .Permit(Trigger.Next, States.AttachSteeringWheelAdapter)
        .Permit(Trigger.PrerequisitesNotMet, States.Exit)
        .Ignore(Trigger.ValueReceived)
        .Ignore(Trigger.ButtonPressed)
        .OnEntry(EnterLevelCalibrationStand)
        .OnExit(ExitLevelCalibrationStand);
      
      StateMachine.Configure(States.Calibrate)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.Next, States.CalibrationDone)
        .Permit(Trigger.Previous, States.LevelCalibrationStand)
        .Permit(Trigger.PrerequisitesNotMet, States.Exit)
        .Ignore(Trigger.ValueReceived)
        .Ignore(Trigger.ButtonPressed)
        .OnEntry(EnterCalibrate)
        .OnExit(ExitCalibrate);

      StateMachine.Configure(States.CalibrationDone)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.Next, States.AttachSteeringWheelAdapter)
        .Permit(Trigger.Previous, States.Calibrate)
        .Permit(Trigger.PrerequisitesNotMet, States.Exit)
        .Ignore(Trigger.ValueReceived)
        .Ignore(Trigger.ButtonPressed)
        .OnEntry(EnterCalibrationDone);
      
      // Previous from the adapter step returns to stand leveling, whose entry action resets all
      // pinned cameras and measurement values.
      StateMachine.Configure(States.AttachSteeringWheelAdapter)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.Next, States.AimCameras)
        .Permit(Trigger.Previous, States.LevelCalibrationStand)
        .Permit(Trigger.PrerequisitesNotMet, States.Exit)
        .Ignore(Trigger.ValueReceived)
        .Ignore(Trigger.ButtonPressed)
        .OnEntry(EnterAttachSWAdapter)
        .OnExit(ExitAttachSWAdapter);

      // Next from AimCameras is fired only by NextStepAsync after an AlignState argument has
      // configured the cameras.
      StateMachine.Configure(States.AimCameras)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.Next, States.AdjustAndSave)
        .Permit(Trigger.Previous, States.Exit)
        .Permit(Trigger.PrerequisitesNotMet, States.Exit)
        .Ignore(Trigger.ValueReceived)
        .Ignore(Trigger.ButtonPressed)
        .OnEntry(EnterAimCameras);
      
      // No Next is permitted here. The state is left through Previous (also fired by
      // SaveAfterAsync), PrerequisitesNotMet or Idle.
      StateMachine.Configure(States.AdjustAndSave)
        .Permit(Trigger.Idle, States.Idle)
        .Permit(Trigger.Previous, States.Exit)
        .Permit(Trigger.PrerequisitesNotMet, States.Exit)
        .Ignore(Trigger.ValueReceived)
        .Ignore(Trigger.ButtonPressed)
        .OnEntry(EnterAdjustAndSave);

      // Exit permits only Idle, so in Stateless any other trigger fired while in Exit raises an
      // InvalidOperationException.
      StateMachine.Configure(States.Exit)
        .Permit(Trigger.Idle, States.Idle)
        .OnEntry(Exit);

      // Outside release run mode, the state graph is written as DOT text to
      // StateMachineUMLs/SteeringWheelInc.txt, relative to the current working directory.
      if (Global.CurrentRunMode == Global.RunMode.Release)
        return;

      var s = Stateless.Graph.UmlDotGraph.Format(StateMachine.GetInfo());
      System.IO.Directory.CreateDirectory("StateMachineUMLs");
      System.IO.File.WriteAllText("StateMachineUMLs/SteeringWheelInc.txt", s);
    }
    
    public override async Task ActivateAsync()
    {
      await base.ActivateAsync();
      // Init moves Idle to LevelCalibrationStand, whose entry subscribes to device events and
      // resets all values.
      await StateMachine.FireAsync(Trigger.Init);
    }

    /// <summary>
    /// Dispatches on the current state and the argument. In LevelCalibrationStand, a true bool
    /// selects calibration. In Calibrate, the calibration is stored and the flow advances. States
    /// declared below AimCameras simply advance; Exit, being -1, also falls into that branch. From
    /// AimCameras on, a non-None AlignState argument configures a measurement.
    /// </summary>
    protected override async Task NextStepAsync(object obj)
    {
      if (StateMachine.State == States.LevelCalibrationStand && obj is bool boolValue && boolValue)
        StateMachine.Fire(Trigger.Calibrate);
      else if (StateMachine.State == States.Calibrate)
      {
        CalibrateInclinometer();
        await StateMachine.FireAsync(Trigger.Next);
      }
      else if (StateMachine.State < States.AimCameras)
        await StateMachine.FireAsync(Trigger.Next);
      else if (obj is AlignState alignState && alignState != AlignState.None)
      {
        // If one pinned camera sees a rear target and the other a front one, the request is
        // dropped without any state change.
        var isLeftRear = _startLeftCamIdAndTarget.Value.IsRear();
        var isRightRear = _startRightCamIdAndTarget.Value.IsRear();
        if (isLeftRear != isRightRear)
          return;

        var isAbsolute = alignState == AlignState.Absolute;
        // Absolute requires session toe and camber on both wheels. Relative requires only the
        // stored toe values, plus camber unless the reference type is AxleTop.
        var axle = GetCurrentAxleData(isAbsolute);
        if (axle == null)
        { 
          await StateMachine.FireAsync(Trigger.PrerequisitesNotMet);
          return;
        }

        var inclinometerConfiguration = new InclinometerConfiguration.Builder()
          .WithFilterSize(20)
          .WithInclinometerStabilityLimit(0.005)
          .Build();
        DeviceService.ApplyInclinometerConfiguration(inclinometerConfiguration);

        var left = axle.LeftWheel;
        var right = axle.RightWheel;

        // The baselines are the axle's stored toe and camber. Inclinometer compensation falls back
        // to 0 when session data is missing or NaN.
        _leftReferenceToeCamberModel = new ToeCamberModel(left.Toe, left.Camber,
          Vector3D.Zero, left.TempSessionData?.InclinometerCompensation.DefaultIfNaN(0) ?? 0);
        _rightReferenceToeCamberModel = new ToeCamberModel(right.Toe, right.Camber,
          Vector3D.Zero, right.TempSessionData?.InclinometerCompensation.DefaultIfNaN(0) ?? 0);
        
        _leftToeSessionDiff = 0;
        _rightToeSessionDiff = 0;
        _leftCamberSessionDiff = 0;
        _rightCamberSessionDiff = 0;
        
        // For example, a stored left toe of 1.2 with a session ToeMmm of 1.0 gives a diff of 0.2,
        // which is later subtracted from every live left toe. Relative align data also comes from
        // the stored session front or rear data instead of the first live frame.
        if (isAbsolute)
        {
          _leftToeSessionDiff = left.Toe - left.TempSessionData.ToeMmm;
          _rightToeSessionDiff = right.Toe - right.TempSessionData.ToeMmm;
          _leftCamberSessionDiff = left.Camber - left.TempSessionData.CamberMmm;
          _rightCamberSessionDiff = right.Camber - right.TempSessionData.CamberMmm;

          // isLeftRear is passed for both sides; this is consistent because the earlier check
          // returned unless both sides agree.
          _leftRelativeAlignData = GetAbsoluteRelativeAlignData(isLeftRear, false);
          _rightRelativeAlignData = GetAbsoluteRelativeAlignData(isLeftRear, true);
        }
  
        // Every camera first has all rule targets switched off, and then only the two pinned
        // cameras get their own configuration. Other cameras therefore stay silent during
        // measuring.
        var allOffConfiguration = new CameraConfiguration.Builder()
          .WithCameraRuleTargets(false, false, false, false, false, false)
          .Build();
        DeviceService.ApplyCameraConfiguration(allOffConfiguration);
  
        // The first two flags follow whether the pinned target is front. The left and right
        // builders differ only in the third and fourth flags.
        var leftConfiguration = new CameraConfiguration.Builder()
          .WithCameraRuleTargets(
            _startLeftCamIdAndTarget.Value.IsFront(),
            !_startLeftCamIdAndTarget.Value.IsFront(),
            true,
            false,
            true,
            true)
          .WithInclinometerFilterSize(10)
          .Build();
        var rightConfiguration = new CameraConfiguration.Builder()
          .WithCameraRuleTargets(
            _startRightCamIdAndTarget.Value.IsFront(),
            !_startRightCamIdAndTarget.Value.IsFront(), 
            false, 
            true,
            true,
            true)
          .WithInclinometerFilterSize(10)
          .Build();
        
        DeviceService.ApplyCameraConfiguration(rightConfiguration, _startRightCamIdAndTarget.Key);
        DeviceService.ApplyCameraConfiguration(leftConfiguration, _startLeftCamIdAndTarget.Key);
        IsAbsoluteVisible = false;
        // The align state is set before Next fires. From this point the camera handlers stop
        // re-pinning and start computing toe and camber.
        _currentAlignState = alignState;
        await StateMachine.FireAsync(Trigger.Next);
      }
    }

    protected override async Task PreviousStepAsync(object obj)
    {
      await StateMachine.FireAsync(Trigger.Previous);
    }

    /// <summary>
    /// Uses the last stored inclinometer message and device id. In Calibrate, Next is enabled only
    /// after a message within the Y limit has set both of them.
    /// </summary>
    private void CalibrateInclinometer()
    {
      var useRollPitch = false;
      var data = new InclinometerCalibrationDTO(_inclinometerDevice, _lastInclinometerMessage,
        null, useRollPitch);
      Global.TCDeviceService.CalibrateInclinometerSteeringWheel(data, useRollPitch);
    }
    
    /// <summary>
    /// StartCameras comes before ResetValues so the handlers are attached when the start camera
    /// configuration is applied. ResetValues hides the calibration button and restores the Next
    /// text, which is why both are set afterwards.
    /// </summary>
    private void EnterLevelCalibrationStand()
    {
      IsInstructionContainerVisible = true;
      InstructionImage = "/CALVENIA.CamAligner;component/Resources/TCLevelSWCalStand.png";
      StartCameras();
      ResetValues();
      IsCalibrationButtonVisible = true;
      NextButtonText = Language.Skip;
    }

    private void ExitLevelCalibrationStand()
    {
      IsCalibrationButtonVisible = false;
      ResetNextButton();
    }
    
    private void EnterAttachSWAdapter()
    {
      InstructionImage = "/CALVENIA.CamAligner;component/Resources/TCWheelAdapterMounted.png";
    }

    private void EnterCalibrate()
    {
      // Next stays disabled until DeviceServiceOnInclinometerMessage sees a Y tilt inside
      // _inclinometerStandingYLimit.
      IsNextEnabled = false;
      NextButtonText = Language.Label_StoreCalibration;
      NextButtonImage = "/CALVENIA.CamAligner;component/Resources/next_save.png";
      InstructionImage = "/CALVENIA.CamAligner;component/Resources/TCAttachCalibrationStand.png";
    }

    private void ExitCalibrate()
    {
      ResetNextButton();
    }

    private void EnterCalibrationDone()
    {
      InstructionImage = "/CALVENIA.CamAligner;component/Resources/okGreenBig.png";
    }
    
    private void StartCameras()
    {
      // Detaching first keeps repeated entries into stand leveling from attaching each handler
      // twice.
      StopCameras();
      DeviceService.CameraMessage += DeviceServiceOnCameraMessage;
      DeviceService.DeviceDisconnected += DeviceServiceOnDeviceDisconnected;
      DeviceService.InclinometerMessage += DeviceServiceOnInclinometerMessage;
    }

    private void StopCameras()
    {
      DeviceService.DeviceDisconnected -= DeviceServiceOnDeviceDisconnected;
      DeviceService.CameraMessage -= DeviceServiceOnCameraMessage;
      DeviceService.InclinometerMessage -= DeviceServiceOnInclinometerMessage;
    }

    private void UpdateMeasuringEnabled()
    {
      // Relative and Absolute are both enabled only when all of these hold: different camera ids,
      // the right camera sees a right target, the left camera sees a left target, and both agree
      // on front or rear. For example, camera 1 seeing left-front and camera 2 seeing right-front
      // enables them, while camera 2 seeing right-rear disables both.
      IsAbsoluteEnabled = IsRelativeEnabled =
        _startLeftCamIdAndTarget.Key != _startRightCamIdAndTarget.Key &&
        _startRightCamIdAndTarget.Value.IsRight() && _startLeftCamIdAndTarget.Value.IsLeft() &&
        _startLeftCamIdAndTarget.Value.IsFront() == _startRightCamIdAndTarget.Value.IsFront();
      // Absolute additionally needs an axle with complete session data.
      IsAbsoluteEnabled &= HasSessionData();
    }

    private bool HasSessionData()
    {
      return GetCurrentAxleData(true) != null;
    }

    /// <summary>
    /// Callers treat a null result as no reference axle meeting the predicate.
    /// </summary>
    private IMeasureAxle GetCurrentAxleData(bool shouldCheckForSession)
    {
      return Global.DbHandler.CurrentOrder.GetAlignReferenceAxleByPredicate(x => DoesWheelsOnAxleHaveToeAndCamber(x, shouldCheckForSession));
    }

    private bool DoesWheelsOnAxleHaveToeAndCamber(IMeasureAxle axle, bool shouldCheckForSession)
    {
      // Without the session check, AxleTop orders need only both toes, and other reference types
      // also need both cambers. NaN marks a missing value.
      if (!shouldCheckForSession)
      {
        if (Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.AxleTop)
          return !double.IsNaN(axle.LeftWheel.Toe) && !double.IsNaN(axle.RightWheel.Toe);
        return !double.IsNaN(axle.LeftWheel.Toe) && !double.IsNaN(axle.RightWheel.Toe) &&
               !double.IsNaN(axle.LeftWheel.Camber) && !double.IsNaN(axle.RightWheel.Camber);
      }
      
      var rightSessionData = axle.RightWheel?.TempSessionData;
      var leftSessionData = axle.LeftWheel?.TempSessionData;

      // With the session check, both wheels must carry session data with non-NaN ToeMmm and
      // CamberMmm.
      if (rightSessionData == null || leftSessionData == null)
        return false;

      return !double.IsNaN(rightSessionData.ToeMmm) && !double.IsNaN(leftSessionData.ToeMmm) &&
             !double.IsNaN(rightSessionData.CamberMmm) && !double.IsNaN(leftSessionData.CamberMmm);
    }
    
    private ToeCamberCalculationModel GetAbsoluteRelativeAlignData(bool isRear, bool isRightSide)
    {
      // This is called only in the absolute branch after the same lookup succeeded, so the axle
      // and its session data are present.
      var axle = GetCurrentAxleData(true);
      var sessionData = isRightSide ? axle.RightWheel.TempSessionData : axle.LeftWheel.TempSessionData;
      var toeCamberData = isRear ? sessionData.RearData : sessionData.FrontData;
      return toeCamberData.ToToeCamberCalculationModel();
    }

    private void SendValuesInvalidToHtmlControl()
    {
      // AfterMeasurement exists only after ResetValues, so before that there is nothing to
      // invalidate.
      if (AfterMeasurement == null)
        return;
      
      InvalidateLeft();
      InvalidateRight();
    }
    
    private void InvalidateLeft()
    {
      AfterMeasurement.LeftToe = double.NaN;
      AfterMeasurement.LeftCamber = double.NaN;
      InvalidateCombined();
    }

    private void InvalidateRight()
    {
      AfterMeasurement.RightToe = double.NaN;
      AfterMeasurement.RightCamber = double.NaN;
      InvalidateCombined();
    }

    private void InvalidateInclinometer()
    {
      AfterMeasurement.SteeringWheel = double.NaN;
      // The stored message is dropped as well, so a later calibration cannot use a reading from
      // the disconnected device.
      _lastInclinometerMessage = null;
    }
    
    private void InvalidateCombined()
    {
      // TotalToe depends on both sides, so it is cleared whenever either side is.
      AfterMeasurement.TotalToe = double.NaN;
    }
    
    private void DeviceServiceOnDeviceDisconnected(object sender, int e)
    {
      // When a pinned camera disconnects, everything is cleared if the other side is already
      // invalid; otherwise only that side is cleared. The inclinometer check below is separate and
      // runs even when a camera branch matched.
      if (e == _startLeftCamIdAndTarget.Key)
      {
        _isLeftValidTarget = false;
        if (!_isRightValidTarget)
          SendValuesInvalidToHtmlControl();
        else
          InvalidateLeft();
      }
      else if (e == _startRightCamIdAndTarget.Key)
      {
        _isRightValidTarget = false;
        if (!_isLeftValidTarget)
          SendValuesInvalidToHtmlControl();
        else
          InvalidateRight();
      }
      
      if (e == _inclinometerDevice)
      {
        InvalidateInclinometer();
      }
    }

    private void DeviceServiceOnInclinometerMessage(object sender, InclinometerMessage e)
    {
      // Messages without Incl data change nothing, not even the stored device id.
      if (e?.ParsedData?.Incl == null)
        return;

      _inclinometerDevice = e.Id;
      _lastInclinometerMessage = e.ParsedData;
      switch (StateMachine.State)
      {
        case States.Calibrate:
          // For example, Y = 0.2 enables storing the calibration, while Y = -0.6 disables it until
          // the stand is leveled.
          IsNextEnabled = _inclinometerDevice >= 0 
                          && _lastInclinometerMessage != null 
                          && _inclinometerStandingYLimit.IsWithin(e.ParsedData.Incl.Y);
          break;
        case States.AdjustAndSave:
          // The steering wheel value is updated only during AdjustAndSave.
          AfterMeasurement.SteeringWheel = CalcInc(e);
          break;
      }
    }
    
    /// <summary>
    /// Takes atan2(X, Y) plus π/2 and multiplies it by 1000. For X = 0 and Y = 1 this gives π/2,
    /// about 1570.8; for X = 1 and Y = 0 it gives π, about 3141.6. When the X/Y vector is shorter
    /// than 0.5, the result stays NaN.
    /// </summary>
    private double CalcInc(InclinometerMessage e)
    {
      var point = new Vector2D(e.ParsedData.Incl.X, e.ParsedData.Incl.Y);
      var phi = double.NaN;
      if (point.GetLength() >= 0.5)
        phi = (System.Math.Atan2(e.ParsedData.Incl.X, e.ParsedData.Incl.Y) + System.Math.PI / 2);

      return phi * 1000;
    }

    private void DeviceServiceOnCameraMessage(object sender, CameraMessage e)
    {
      // Messages without a target are routed by camera id to the pinned side, checking right
      // first, and are dropped if the camera is not pinned. Messages with a target are routed by
      // the side of that target, whatever the camera id.
      if (e.ParsedData.T.Target == TargetType.None)
      {
        if (e.Id == _startRightCamIdAndTarget.Key)
        {
          OnRightCameraMessage(e);
          return;
        }

        if (e.Id == _startLeftCamIdAndTarget.Key)
        {
          OnLeftCameraMessage(e);
          return;
        }
      }
      else
      {
        if (e.ParsedData.T.Target.IsRight())
        {
          OnRightCameraMessage(e);
          return;
        }

        if (e.ParsedData.T.Target.IsLeft())
        {
          OnLeftCameraMessage(e);
        }
      }
    }

    private void ResetValues()
    {
      // With both pins back at (-1, None), UpdateMeasuringEnabled sees equal keys and disables
      // both align buttons.
      _currentAlignState = AlignState.None;
      _startRightCamIdAndTarget = new KeyValuePair<int, TargetType>(-1, TargetType.None);
      _startLeftCamIdAndTarget = new KeyValuePair<int, TargetType>(-1, TargetType.None);
      UpdateMeasuringEnabled();

      IsAdjustmentContainerVisible = false;
      IsHtmlContainerVisible = false;
      IsRelativeVisible = false;
      IsCalibrationButtonVisible = false;
      IsNextEnabled = true;
      IsToeCamberVisible = true;
      IsNextVisible = true;
      IsSaveEnabled = false;
      IsAbsoluteVisible = false;
      
      ResetNextButton();

      _leftToeCamberModel = null;
      _rightToeCamberModel = null;
      _leftRelativeAlignData = null;
      _rightRelativeAlignData = null;
      // A fresh measurement object replaces the previous one, so values from an earlier pass are
      // not shown.
      AfterMeasurement = SteeringWheelIncMeasurement.NewAfterMeasurement();
      _isLeftValidTarget = false;
      _isRightValidTarget = false;
      
      _rightHandDrive = Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive;
      
      // All rule targets are switched on so that any camera can report and be pinned.
      var startConfiguration = new CameraConfiguration.Builder()
        .WithCameraRuleTargets(true, true, true, true, true, true)
        .Build();
      DeviceService.ApplyCameraConfiguration(startConfiguration);
    }
    
    private void ResetNextButton()
    {
      NextButtonImage = "/CALVENIA.CamAligner;component/Resources/next.png";
      NextButtonText = Language.Button_Next;
    }

    private void OnLeftCameraMessage(CameraMessage e)
    {
      // Until an align state is chosen, each left message re-pins the left side. If the same
      // camera was pinned as right, that pin is cleared so that one camera cannot serve both
      // sides.
      if (_currentAlignState == AlignState.None)
      {
        _startLeftCamIdAndTarget = new KeyValuePair<int, TargetType>(e.Id, e.ParsedData.T.Target);
        if (_startRightCamIdAndTarget.Key == _startLeftCamIdAndTarget.Key)
          _startRightCamIdAndTarget = new KeyValuePair<int, TargetType>(-1, TargetType.None);
        UpdateMeasuringEnabled();
      }

      HandleRelativeLeftCameraMessage(e);

      UpdateToeLeftRight();
    }

    private bool IsValidTarget(TargetType target, TargetType comparingTarget)
    {
      // A target is valid only when neither value is None and both share the same side and
      // direction. For example, left-front compared with left-rear is invalid.
      if (target == TargetType.None || comparingTarget == TargetType.None)
        return false;

      var isSameSide =target.Side() == comparingTarget.Side();
      return target.Direction() == comparingTarget.Direction() && isSameSide;
    }

    private void HandleRelativeLeftCameraMessage(CameraMessage message)
    {
      _isLeftValidTarget = IsValidTarget(message.ParsedData.T.Target, _startLeftCamIdAndTarget.Value);
      // Without a reference model or a matching target, the side is invalidated, and everything is
      // invalidated if the right side is also invalid.
      if (_leftReferenceToeCamberModel == null || !_isLeftValidTarget)
      {
        if (!_isRightValidTarget)
          SendValuesInvalidToHtmlControl();
        else
          InvalidateLeft();
        
        return;
      }
      
      var toeCamberModel = message.ParsedData.ToToeCamberCalculationModel();

      switch (_currentAlignState)
      {
        // In relative mode, the first valid frame after choosing the mode becomes the baseline and
        // produces no result; later frames are computed against it. Absolute mode already has its
        // baseline from the session data.
        case AlignState.Relative:
          if (_leftRelativeAlignData == null)
          {
            _leftRelativeAlignData = toeCamberModel;
            // The AdjustAndSave case falls to the default branch, which hides the HTML container
            // and returns a disabled action.
            HtmlAction = FetchHtmlActionForState(States.AdjustAndSave);
            return;
          }

          break;
        case AlignState.None:
          return;
      }

      _leftToeCamberModel = ToeCamberCalculator.GetRelativeToeCamberModel(_leftReferenceToeCamberModel,
        _leftRelativeAlignData, toeCamberModel, 0, double.NaN);
    }

    private void UpdateToeLeftRight()
    {
      // Results are written only when both sides have a computed model and a valid target.
      // Otherwise the previous or invalidated values remain.
      if (_rightToeCamberModel == null || _leftToeCamberModel == null || !_isLeftValidTarget || !_isRightValidTarget)
        return;

      var leftToe = _leftToeCamberModel.Toe - _leftToeSessionDiff;
      var rightToe = _rightToeCamberModel.Toe - _rightToeSessionDiff;

      var leftCamber = _leftToeCamberModel.Camber - _leftCamberSessionDiff;
      var rightCamber = _rightToeCamberModel.Camber - _rightCamberSessionDiff;
      
      var frameBefore = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore;
      var frameAfter = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter;
      
      // For a non-reference axle measured in absolute mode on an AxleTop order, the reference
      // out-of-square value is shifted between the sides, preferring the after frame's value over
      // the before frame's. For example, toes of 0.3 and 0.1 with an offset of 0.05 become 0.35
      // and 0.05, and TotalToe stays 0.4.
      if (!frameBefore.CurrentAxle.ReferenceAxle && Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.AxleTop && _currentAlignState == AlignState.Absolute)
      {
        var refOutOfSquare = double.IsNaN(frameAfter.RefOutOfSquare) ? frameBefore.RefOutOfSquare : frameAfter.RefOutOfSquare;
        if (!double.IsNaN(refOutOfSquare))
        {
          leftToe += refOutOfSquare;
          rightToe -= refOutOfSquare;
        }
      }
      
      AfterMeasurement.LeftToe = leftToe;
      AfterMeasurement.RightToe = rightToe;
      AfterMeasurement.TotalToe = leftToe + rightToe;
      AfterMeasurement.LeftCamber = leftCamber;
      AfterMeasurement.RightCamber = rightCamber;
    }
    
    private void OnRightCameraMessage(CameraMessage e)
    {
      // This mirrors the left handler: it pins the right side while no align state exists and
      // clears a conflicting left pin.
      if (_currentAlignState == AlignState.None)
      {
        _startRightCamIdAndTarget = new KeyValuePair<int, TargetType>(e.Id, e.ParsedData.T.Target);
        if (_startLeftCamIdAndTarget.Key == _startRightCamIdAndTarget.Key)
          _startLeftCamIdAndTarget = new KeyValuePair<int, TargetType>(-1, TargetType.None);
        UpdateMeasuringEnabled();
      }

      HandleRelativeRightCameraMessage(e);

      UpdateToeLeftRight();
    }

    private void HandleRelativeRightCameraMessage(CameraMessage message)
    {
      // This mirrors the left handling, including the first relative frame becoming the right
      // baseline.
      _isRightValidTarget = IsValidTarget(message.ParsedData.T.Target, _startRightCamIdAndTarget.Value);    
      if (_rightReferenceToeCamberModel == null || !_isRightValidTarget)
      {
        if (!_isLeftValidTarget)
          SendValuesInvalidToHtmlControl();
        else
          InvalidateRight();
        
        return;
      }
      
      var toeCamberModel = message.ParsedData.ToToeCamberCalculationModel();

      switch (_currentAlignState)
      {
        case AlignState.Relative:
          if (_rightRelativeAlignData == null)
          {
            _rightRelativeAlignData = toeCamberModel;
            HtmlAction = FetchHtmlActionForState(States.AdjustAndSave);
            return;
          }

          break;
        case AlignState.None:
          return;
      }

      _rightToeCamberModel = ToeCamberCalculator.GetRelativeToeCamberModel(_rightReferenceToeCamberModel,
        _rightRelativeAlignData, toeCamberModel, 0, double.NaN);
    }

    private void ExitAttachSWAdapter()
    {
      // Absolute is offered only if complete session data exists when leaving this step, which
      // happens on both Next and Previous.
      var axle = GetCurrentAxleData(true);
      IsAbsoluteVisible = axle != null;
    }

    private void EnterAimCameras()
    {
      var frame = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter;
      
      // The working axle is taken from the after frame's current axle.
      WorkingAxle = frame.CurrentAxle;
      HtmlAction = FetchHtmlActionForState(States.AimCameras);
      
      IsAdjustmentContainerVisible = false;
      IsInstructionContainerVisible = false;
      IsRelativeVisible = true;
      // Next is hidden, so progress from here requires choosing an align state, which passes an
      // AlignState to NextStepAsync.
      IsNextVisible = false;
    }

    private void EnterAdjustAndSave()
    {
      IsRelativeVisible = false;
      HtmlAction = FetchHtmlActionForState(States.AdjustAndSave);
      IsAdjustmentContainerVisible = true;
      IsInstructionContainerVisible = false;
      // Save becomes available only in this state; ResetValues turns it off again.
      IsSaveEnabled = true;
    }
    
    protected override async Task SaveAfterAsync()
    {
      // The measurement is updated first, then the before and after frames are persisted, and
      // Previous then leads to Exit.
      AfterMeasurement.Update();

      var frameBefore = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore;
      var frameAfter = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter;

      await frameBefore.SaveAsync(true);
      await frameAfter.SaveAsync(true);

      await StateMachine.FireAsync(Trigger.Previous);
    }
    
    protected override string FetchInstruction(States state)
    {
      switch (state)
      {
        case States.LevelCalibrationStand:
          return Language.SWCalibrationLevelStand;
        case States.Calibrate:
          return Language.SWCalibrationPlacement;
        case States.CalibrationDone:
          return Language.Label_CalOk;
        case States.AttachSteeringWheelAdapter:
          return Language.SWAttachInclinometer;
        // The help text depends on whether the Absolute option was offered when the adapter step
        // was left.
        case States.AimCameras:
        {
          if (!IsAbsoluteVisible)
            return Language.CA_Align_HelpTexts_3;
          return Language.CA_Align_HelpTexts_2;
        }
        case States.AdjustAndSave:
        {
          if (_currentAlignState == AlignState.Relative)
            return Language.CA_Align_HelpTexts_7;
          if (_currentAlignState == AlignState.Absolute || _currentAlignState == AlignState.None)
            return Language.CA_Align_HelpTexts_6;
          break;
        }
      }

      // Idle, Exit and any unmatched align state get an empty instruction.
      return string.Empty;
    }

    protected override States IndexToStates(int index)
    {
      switch (index)
      {
        // Indices follow the step order 1 to 6, and any other index maps to Idle.
        case 1:
          return States.LevelCalibrationStand;
        case 2:
          return States.Calibrate;
        case 3:
          return States.CalibrationDone;
        case 4:
          return States.AttachSteeringWheelAdapter;
        case 5:
          return States.AimCameras;
        case 6:
          return States.AdjustAndSave;
        default:
          return States.Idle;
      }
    }

    protected override int StateToIndex(States state)
    {
      switch (state)
      {
        case States.LevelCalibrationStand:
          return 1;
        case States.Calibrate:
          return 2;
        case States.CalibrationDone:
          return 3;
        case States.AttachSteeringWheelAdapter:
          return 4;
        case States.AimCameras:
          return 5;
        case States.AdjustAndSave:
          return 6;
        // Idle and Exit both map to 0, so Exit round-trips to Idle through IndexToStates.
        default:
          return 0;
      }
    }
    
    protected AdjustHtmlAction FetchHtmlActionForState(States state)
    {
      // Besides returning the action, this sets IsHtmlContainerVisible, which only the AimCameras
      // case turns on.
      switch (state)
      {
        case States.AttachSteeringWheelAdapter:
          IsHtmlContainerVisible = false;
          return AdjustHtmlAction.Disable();
        case States.AimCameras:
          IsHtmlContainerVisible = true;
          return AdjustHtmlAction.AimCameraAction();
        default:
          IsHtmlContainerVisible = false;
          return AdjustHtmlAction.Disable();
      }
    }
  }
}
