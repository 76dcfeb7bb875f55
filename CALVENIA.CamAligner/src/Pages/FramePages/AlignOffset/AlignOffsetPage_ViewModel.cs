/*
 * Runs a guided measurement in which the operator clicks a camera target at four wheel positions
 * in turn, then shows live axle offset and out-of-square readings checked against limits. A
 * Stateless state machine steps through the order held in Flow. Each click is stored in
 * _cameraData and advances the machine through NextStateSelector. On reaching ShowMeasuredValues,
 * the four captures become left and right WheelSessionData baselines and the cameras switch to
 * live mode. DeviceServiceOnCameraMessage then pairs fresh left-front and right-rear frames with
 * the stored captures to recompute the readings. ActivateAsync must run before any flow lookup,
 * because it assigns _flow and fires the first trigger.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Media;
using NORVEDEX.Logging.Core;
using CALVENIA.CamAligner.Controls;
using CALVENIA.CamAligner.HtmlContainerUtils;
using CALVENIA.CamAligner.HtmlContainerUtils.ToeCamberRoll;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.CamAligner.Sound;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Math;
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using Stateless;
using Stateless.Graph;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Math.Core.Structs;
using System.Windows;
using System.IO;

namespace CALVENIA.CamAligner.Pages.FramePages.AlignOffset
{
  /// <summary>
  /// The generic arguments tie the base measurement flow to this page's own States and Trigger
  /// enums.
  /// </summary>
  class AlignOffsetPage_ViewModel : MeasurementFlowViewModelBase<AlignOffsetPage_ViewModel.States,
      AlignOffsetPage_ViewModel.Trigger>
  {
    /// <summary>
    /// Measurement order keyed by step index: RearLeft is captured first and RearRight last, with
    /// Idle at 0 and the result view at 5. Only the four camera steps have an HTML aiming action,
    /// so a lookup by Idle or ShowMeasuredValues must check the key first.
    /// </summary>
    private static readonly StateFlowDataModel Flow = new StateFlowDataModel(
      new Dictionary<int, States>()
      {
        {0, States.Idle},
        {1, States.RearLeft},
        {2, States.FrontLeft},
        {3, States.FrontRight},
        {4, States.RearRight},
        {5, States.ShowMeasuredValues}
      },
      new Dictionary<States, ToeCamberRollHtmlAction>()
      {
        {
          States.FrontLeft,
          ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Left, true)
        },
        {
          States.RearLeft,
          ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Left, true)
        },
        {
          States.FrontRight,
          ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Right, true)
        },
        {
          States.RearRight,
          ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Right, true)
        }
      }
    );

    /// <summary>
    /// Maps each States name to its StateToIndex value, for example FrontLeft to 2, and Exit or
    /// LockSteeringGear to -1. It is rebuilt on every activation.
    /// </summary>
    internal static Dictionary<string, int> ConversionValues;

    /// <summary>
    /// Set from Flow in ActivateAsync. StateToIndex, IndexToStates, NextStateSelector and the step
    /// entry methods all dereference it, so they can't run before activation.
    /// </summary>
    private StateFlowDataModel _flow;

    /// <summary>
    /// Before, After, Vehicle and Order are read fresh on each access and yield null when there is
    /// no current order.
    /// </summary>
    public IMeasureFrame Before => Global.DbHandler.CurrentOrder?.Vehicle.CurrentFrameBefore;
    public IMeasureFrame After => Global.DbHandler.CurrentOrder?.Vehicle.CurrentFrameAfter;
    public IMeasureVehicle Vehicle => Global.DbHandler.CurrentOrder?.Vehicle;
    public IHomeBaseConfiguration Conf => Global.HomeBaseConfiguration;
    public IMeasureOrder Order => Global.DbHandler.CurrentOrder;

    /// <summary>
    /// Captured frame for each camera step, written when the operator clicks in that step. The
    /// result view needs all four entries, and the live handlers reuse the FrontRight and RearLeft
    /// entries as fixed halves of each wheel.
    /// </summary>
    private readonly IDictionary<States, CameraDataMessage> _cameraData =
      new Dictionary<States, CameraDataMessage>();

    private KeyValuePair<int, TargetType> _startLeftCamIdAndTarget = new KeyValuePair<int, TargetType>(-1, TargetType.None);
    private KeyValuePair<int, TargetType> _startRightCamIdAndTarget = new KeyValuePair<int, TargetType>(-1, TargetType.None);
    /// <summary>
    /// Camber range for inclinometer readings; a reading that Limit.IsWithin rejects sets the
    /// stored message to null instead of keeping an older one.
    /// </summary>
    public Limit CamberLimit { get; } = new Limit(-1, 1);

    private int _inclinometerDevice = -1;
    /// <summary>
    /// Toe of each side from the captured frames, set when the result view opens.
    /// </summary>
    double _leftToe = double.NaN;
    double _rightToe = double.NaN;

    /// <summary>
    /// Last accepted inclinometer data. Null means none, and the result view then uses a camber of
    /// 0.
    /// </summary>
    private InclinometerDataMessage _inclinometerMessage = null;

    private bool _isLeftValidTarget = false;
    private bool _isRightValidTarget = false;

    private double _arrowLeftUpAngle = 90;
    private double _arrowRightUpAngle = 90;

    /// <summary>
    /// Baseline wheels built from the four captures, and live wheels rebuilt from each new
    /// left-front or right-rear frame.
    /// </summary>
    WheelSessionData leftWheelSessionData;
    WheelSessionData rightWheelSessionData;
    WheelSessionData xLiveLeft;
    WheelSessionData xLiveRight;

    /// <summary>
    /// startOffset and xStart hold the same captured baseline; xLive holds the latest live value.
    /// </summary>
    double startOffset;
    double xStart;
    double xLive;

    /// <summary>
    /// Out-of-square counterparts of the offset values, each computed as half of right toe minus
    /// left toe.
    /// </summary>
    double startOOS;
    double xStartOOS;
    double xLiveOOS;

    /// <summary>
    /// The border brushes start green, turn gray on reset, and then turn green or red according to
    /// each limit check.
    /// </summary>
    private Brush _borderBrush = Brushes.LimeGreen;
    private Brush _borderBrushOOS = Brushes.LimeGreen;
    private Brush _borderBrushOffset = Brushes.LimeGreen;

    /// <summary>
    /// Configures the state machine at construction; activation later supplies _flow and starts the
    /// flow.
    /// </summary>
    public AlignOffsetPage_ViewModel() : base(States.Idle, Trigger.Idle, "main")
    {
      SetupStateMachine();
    }

    private ToeCamberRollHtmlAction _htmlAction;

    /// <summary>
    /// Any non-null assignment reactivates the HTML container, even when the value is unchanged and
    /// no change is notified.
    /// </summary>
    public ToeCamberRollHtmlAction HtmlAction
    {
      get => _htmlAction;
      set
      {
        if (value != null)
          IsHtmlContainerActive = true;

        if (HtmlAction == value)
        {
          return;
        }

        _htmlAction = value;
        NotifyPropertyChanged(nameof(HtmlAction));
      }
    }

    private bool _showResult = false;

    public bool ShowResult
    {
      get => _showResult;
      set
      {
        _showResult = value;
        NotifyPropertyChanged(nameof(ShowResult));
      }
    }

    /// <summary>
    /// Shown only in the result view; each camera step hides it on entry.
    /// </summary>
    private bool _isAdjustmentContainerVisible;

    public bool IsAdjustmentContainerVisible
    {
      get => _isAdjustmentContainerVisible;
      private set
      {
        _isAdjustmentContainerVisible = value;
        NotifyPropertyChanged(nameof(IsAdjustmentContainerVisible));
      }
    }

    /// <summary>
    /// True while live readings are stale or missing. ResetOffsetOOS sets it and UpdateOffsetOOS
    /// clears it.
    /// </summary>
    private bool _isWarningTextVisible;

    public bool IsWarningTextVisible
    {
      get => _isWarningTextVisible;
      set
      {
        _isWarningTextVisible = value;
        NotifyPropertyChanged(nameof(IsWarningTextVisible));
      }
    }

    private bool _offsetOutsideLimits;

    public bool OffsetOutsideLimits
    {
      get => _offsetOutsideLimits;
      set
      {
        _offsetOutsideLimits = value;
        NotifyPropertyChanged(nameof(OffsetOutsideLimits));
      }
    }

    private bool _oosOutsideLimits;

    public bool OOSOutsideLimits
    {
      get => _oosOutsideLimits;
      set
      {
        _oosOutsideLimits = value;
        NotifyPropertyChanged(nameof(OOSOutsideLimits));
      }
    }

    private string _offsetValueString;

    public string OffsetValueString
    {
      get => _offsetValueString;
      set
      {
        _offsetValueString = value;
        NotifyPropertyChanged(nameof(OffsetValueString));
      }
    }

    private string _outofSquareString;

    public string OutOfSquareString
    {
      get => _outofSquareString;
      set
      {
        _outofSquareString = value;
        NotifyPropertyChanged(nameof(OutOfSquareString));
      }
    }

    /// <summary>
    /// Display shift for the offset: the negated offset, clamped to the range -50 to 50.
    /// </summary>
    private double _offsetShift;

    public double OffsetShift
    {
      get => _offsetShift;
      set
      {
        _offsetShift = value;
        NotifyPropertyChanged(nameof(OffsetShift));
      }
    }

    /// <summary>
    /// Tilt of the out-of-square graphic in degrees, clamped to the range -30 to 30.
    /// </summary>
    private double _outOfSquareAngle;

    public double OutOfSquareAngle
    {
      get => _outOfSquareAngle;
      set
      {
        _outOfSquareAngle = value;
        NotifyPropertyChanged(nameof(OutOfSquareAngle));
      }
    }

    private double _arrowAngle;

    public double ArrowAngle
    {
      get => _arrowAngle;
      set
      {
        _arrowAngle = value;
        NotifyPropertyChanged(nameof(ArrowAngle));
      }
    }

    public double ArrowLeftUpAngle
    {
      get => _arrowLeftUpAngle;
      set
      {
        _arrowLeftUpAngle = value;
        NotifyPropertyChanged(nameof(ArrowLeftUpAngle));
      }
    }

    public double ArrowRightUpAngle
    {
      get => _arrowRightUpAngle;
      set
      {
        _arrowRightUpAngle = value;
        NotifyPropertyChanged(nameof(ArrowRightUpAngle));
      }
    }

    /// <summary>
    /// Count of entries in the flow (six), including Idle and the result view.
    /// </summary>
    private int _nrOfStateButtons;

    public int NrOfStateButtons
    {
      get => _nrOfStateButtons;
      set
      {
        _nrOfStateButtons = value;
        NotifyPropertyChanged(nameof(NrOfStateButtons));
      }
    }

    private ResultAxleControlData _result;

    public ResultAxleControlData Result
    {
      get => _result;
      set
      {
        _result = value;
        NotifyPropertyChanged(nameof(Result));
      }
    }

    /// <summary>
    /// Notifies only when the path differs from the current one.
    /// </summary>
    private string _axleImage;

    public string AxleImage
    {
      get => _axleImage;
      set
      {
        if (_axleImage != value)
        {
          _axleImage = value;
          NotifyPropertyChanged(nameof(AxleImage));
        }
      }
    }

    private string _axleBorderImage;

    public string AxleBorderImage
    {
      get => _axleBorderImage;
      set
      {
        if (_axleBorderImage != value)
        {
          _axleBorderImage = value;
          NotifyPropertyChanged(nameof(AxleBorderImage));
        }
      }
    }


    public Brush BorderBrush
    {
      get => _borderBrush;
      set
      {
        _borderBrush = value;
        NotifyPropertyChanged(nameof(BorderBrush));
      }
    }

    public Brush BorderBrushOOS
    {
      get => _borderBrushOOS;
      set
      {
        _borderBrushOOS = value;
        NotifyPropertyChanged(nameof(BorderBrushOOS));
      }
    }

    public Brush BorderBrushOffset
    {
      get => _borderBrushOffset;
      set
      {
        _borderBrushOffset = value;
        NotifyPropertyChanged(nameof(BorderBrushOffset));
      }
    }


    /// <summary>
    /// Every step state can return to Idle and advances on ValueReceived to whatever
    /// NextStateSelector picks, so changing the order in Flow needs no change here. Leaving Idle
    /// subscribes the click feeds and entering Idle drops them; leaving the result view switches
    /// the cameras off.
    /// </summary>
    private void SetupStateMachine()
    {
      StateMachine.Configure(States.Idle)
          .PermitDynamic(Trigger.Init, NextStateSelector)
          .OnEntry(EnterIdle)
          .OnExit(SubscribeCameraFeeds);
      StateMachine.Configure(States.FrontRight)
          .Permit(Trigger.Idle, States.Idle)
          .PermitDynamic(Trigger.ValueReceived, NextStateSelector)
          .Ignore(Trigger.Previous)
          .OnEntry(EnterFrontRight);
      StateMachine.Configure(States.RearRight)
          .Permit(Trigger.Idle, States.Idle)
          .PermitDynamic(Trigger.ValueReceived, NextStateSelector)
          .Ignore(Trigger.Previous)
          .OnEntry(EnterRearRight);
      StateMachine.Configure(States.FrontLeft)
          .Permit(Trigger.Idle, States.Idle)
          .PermitDynamic(Trigger.ValueReceived, NextStateSelector)
          .Ignore(Trigger.Previous)
          .OnEntry(EnterFrontLeft);
      StateMachine.Configure(States.RearLeft)
          .Permit(Trigger.Idle, States.Idle)
          .PermitDynamic(Trigger.ValueReceived, NextStateSelector)
          .Ignore(Trigger.Previous)
          .OnEntry(EnterRearLeft);
      // ValueReceived and ButtonPressed are ignored here, so clicks that arrive during the result
      // view can't move the flow.
      StateMachine.Configure(States.ShowMeasuredValues)
          .Permit(Trigger.Idle, States.Idle)
          .Ignore(Trigger.ValueReceived)
          .Ignore(Trigger.ButtonPressed)
          .OnEntry(EnterShowMeasuredValues)
          .OnExit(StopCameras);
      // Outside Release mode, transitions are logged to the console and a DOT graph of the machine
      // is written under StateMachineUMLs in the working directory.
      if (Global.CurrentRunMode == Global.RunMode.Release)
        return;

      var filename = "ToeCamberUMLGraph.txt";

      StateMachine.OnTransitioned(t =>
      {
        Console.WriteLine(
          $"ToeCamber, OnTransitioned: {t.Source} -> {t.Destination} via {t.Trigger}({string.Join(", ", t.Parameters)})");
      });

      var umlStateMachineGraph = UmlDotGraph.Format(StateMachine.GetInfo());

      Directory.CreateDirectory("StateMachineUMLs");
      File.WriteAllText("StateMachineUMLs/" + filename, umlStateMachineGraph);
    }

    /// <summary>
    /// Finds the index of the current state and returns the state at the next index. For example,
    /// FrontLeft (2) gives FrontRight (3). A state missing from the flow is treated as index 0,
    /// giving RearLeft. A missing next index yields default(States), which is Idle.
    /// </summary>
    private States NextStateSelector()
    {
      var now = _flow.OrderOfMeasureStates
                     .Where(kv => kv.Value == StateMachine.State)
                     .Select(kv => kv.Key)
                     .FirstOrDefault();
      return _flow.OrderOfMeasureStates
                  .Where(kv => kv.Key == now + 1)
                  .Select(kv => kv.Value)
                  .FirstOrDefault();
    }

    /// <summary>
    /// Hides the result and detaches the click handlers that leaving Idle attached.
    /// </summary>
    private void EnterIdle()
    {
      ShowResult = false;
      UnSubscribeCameraFeeds();
    }


    /// <summary>
    /// Each step applies its own camera rule targets: front steps set the first flag and rear steps
    /// the second, left steps set the third and right steps the fourth, and the last two are always
    /// set. The step then shows its aiming action.
    /// </summary>
    private void EnterFrontLeft()
    {
      IsAdjustmentContainerVisible = false;

      CameraConfiguration cc = new CameraConfiguration.Builder().WithCameraRuleTargets(true, false, true, false, true, true)
          .Build();

      DeviceService.ApplyCameraConfiguration(cc);

      HtmlAction = _flow.HtmlActionByState[States.FrontLeft];
    }

    private void EnterRearLeft()
    {
      IsAdjustmentContainerVisible = false;

      CameraConfiguration cc = new CameraConfiguration.Builder().WithCameraRuleTargets(false, true, true, false, true, true)
          .Build();

      DeviceService.ApplyCameraConfiguration(cc);

      HtmlAction = _flow.HtmlActionByState[States.RearLeft];
    }

    private void EnterFrontRight()
    {
      IsAdjustmentContainerVisible = false;

      CameraConfiguration cc = new CameraConfiguration.Builder().WithCameraRuleTargets(true, false, false, true, true, true)
          .Build();

      DeviceService.ApplyCameraConfiguration(cc);

      HtmlAction = _flow.HtmlActionByState[States.FrontRight];
    }

    private void EnterRearRight()
    {
      IsAdjustmentContainerVisible = false;

      CameraConfiguration cc = new CameraConfiguration.Builder().WithCameraRuleTargets(false, true, false, true, true, true)
          .Build();

      DeviceService.ApplyCameraConfiguration(cc);

      HtmlAction = _flow.HtmlActionByState[States.RearRight];
    }


    /// <summary>
    /// Switches from click capture to live tracking by removing the click handlers before adding
    /// the live ones. Indexing _cameraData throws if any of the four steps was never captured.
    /// </summary>
    private void EnterShowMeasuredValues()
    {
      UnSubscribeCameraFeeds();
      StartCameras();


      ShowResult = true;
      AxleImage = $"/CALVENIA.CamAligner;component/Resources/TestAxle.png";
      AxleBorderImage = $"/CALVENIA.CamAligner;component/Resources/TestBGGray.png";
      IsAdjustmentContainerVisible = true;
      ShowResult = true;

      var cameraDataFrontLeft = _cameraData[States.FrontLeft];
      var cameraDataRearLeft = _cameraData[States.RearLeft];

      var cameraDataFrontRight = _cameraData[States.FrontRight];
      var cameraDataRearRight = _cameraData[States.RearRight];


      // Camber comes from the last accepted inclinometer reading, or 0 if there is none; both
      // wheels use the same value.
      double camber = _inclinometerMessage?.Incl?.Camber ?? 0;

      leftWheelSessionData = new WheelSessionData(cameraDataFrontLeft, cameraDataRearLeft, camber);
      rightWheelSessionData = new WheelSessionData(cameraDataFrontRight, cameraDataRearRight, camber);

      _leftToe = leftWheelSessionData.ToeMmm;
      _rightToe = rightWheelSessionData.ToeMmm;

      // Out-of-square is half the toe difference, right minus left; for example, toes of 1.0 and
      // 3.0 give 1.0. The x copies are the baselines that live readings are compared against.
      startOOS = (_rightToe - _leftToe) / 2;
      xStartOOS = startOOS;

      // Offset is the midpoint X of the two wheel positions scaled by -1000; a midpoint X of 0.002
      // gives -2.
      var _centerLeft = (leftWheelSessionData.Position + rightWheelSessionData.Position) / 2;
      startOffset = (_centerLeft.X) * -1000;
      xStart = startOffset;

      IsHtmlContainerActive = false;
    }

    /// <summary>
    /// Returns the parsed payload of a camera message.
    /// </summary>
    private CameraDataMessage getCameraData(object sender, CameraMessage e)
    {
      return e.ParsedData;
    }

    /// <summary>
    /// The inclinometer feed is subscribed only when the configuration enables it, while
    /// unsubscribing removes both handlers either way.
    /// </summary>
    void SubscribeCameraFeeds()
    {
      DeviceService.CameraMessage += OnCameraMessageReceived;
      if (Global.HomeBaseConfiguration.UseInclinometer)
        DeviceService.InclinometerMessage +=
          OnInclinometerMessageReceived;
    }

    void UnSubscribeCameraFeeds()
    {
      DeviceService.CameraMessage -= OnCameraMessageReceived;
      DeviceService.InclinometerMessage -=
        OnInclinometerMessageReceived;
    }

    /// <summary>
    /// Enables all six camera rule targets on top of the default configuration and attaches the
    /// live handlers that drive UpdateOffsetOOS.
    /// </summary>
    void StartCameras()
    {
      CameraConfiguration cc = new CameraConfiguration.Builder().WithDefault().WithCameraRuleTargets(true, true, true, true, true, true).Build();

      DeviceService.ApplyCameraConfiguration(cc);

      DeviceService.CameraMessage += DeviceServiceOnCameraMessage;
      DeviceService.DeviceDisconnected += DeviceServiceOnDeviceDisconnected;
      DeviceService.InclinometerMessage += DeviceServiceOnInclinometerMessage;
    }

    /// <summary>
    /// On any device disconnect both target flags are cleared; the int argument is not examined.
    /// </summary>
    private void DeviceServiceOnDeviceDisconnected(object sender, int e)
    {
      _isLeftValidTarget = false;
      _isRightValidTarget = false;
    }

    /// <summary>
    /// Turns all rule targets off and detaches the live camera and inclinometer handlers.
    /// </summary>
    private void StopCameras()
    {
      CameraConfiguration cc = new CameraConfiguration.Builder().WithDefault().WithCameraRuleTargets(false, false, false, false, false, false)
          .Build();

      DeviceService.ApplyCameraConfiguration(cc);

      DeviceService.CameraMessage -= DeviceServiceOnCameraMessage;
      DeviceService.InclinometerMessage -= DeviceServiceOnInclinometerMessage;
    }

    /// <summary>
    /// Unlike OnInclinometerMessageReceived, this accepts readings without the Full flag and
    /// records the sending device id.
    /// </summary>
    private void DeviceServiceOnInclinometerMessage(object sender, InclinometerMessage e)
    {
      if (e?.ParsedData?.Incl == null)
        return;

      _inclinometerDevice = e.Id;
      _inclinometerMessage = CamberLimit.IsWithin(e.ParsedData.Incl.Camber)
        ? e.ParsedData
        : null;
    }

    /// <summary>
    /// True only when neither target is None and both share the same side and direction.
    /// </summary>
    private bool IsValidTarget(TargetType target, TargetType comparingTarget)
    {
      if (target == TargetType.None
          || comparingTarget == TargetType.None)
        return false;

      bool validSide = target.Side() == comparingTarget.Side();
      return target.Direction() == comparingTarget.Direction()
             && validSide;
    }

    /// <summary>
    /// Only right-rear and left-front targets update readings; a frame from any other target resets
    /// the display at once. Readings update only while both sides have reported within the last
    /// second, and otherwise the display is reset. This also covers the start, when both timestamps
    /// are still DateTime.MinValue.
    /// </summary>
    private void DeviceServiceOnCameraMessage(object sender, CameraMessage e)
    {
      var target = e.ParsedData.T.Target;
      bool isRightRear = target.IsRight() && target.IsRear();
      bool isLeftFront = target.IsLeft() && target.IsFront();

      if (!isRightRear && !isLeftFront)
      {
        ResetOffsetOOS();
        return;
      }

      if (isRightRear)
      {
        OnRightCameraMessage(e);
        _lastRight = DateTime.Now;
      }
      if (isLeftFront)
      {
        OnLeftCameraMessage(e);
        _lastLeft = DateTime.Now;
      }

      DateTime now = DateTime.Now;

      if ((now - _lastLeft).TotalSeconds < 1.0 && (now - _lastRight).TotalSeconds < 1.0)
      {
        UpdateOffsetOOS();
      }
      else
      {
        ResetOffsetOOS();
      }
    }

    /// <summary>
    /// Pairs the stored FrontRight capture with the live rear frame, using a camber of 0.
    /// </summary>
    private void OnRightCameraMessage(CameraMessage e)
    {
      var frontCamera = _cameraData[States.FrontRight];

      xLiveRight = new WheelSessionData(frontCamera, e.ParsedData, 0);
    }

    /// <summary>
    /// Pairs the live front frame with the stored RearLeft capture, using a camber of 0.
    /// </summary>
    private void OnLeftCameraMessage(CameraMessage e)
    {
      var backCamera = _cameraData[States.RearLeft];

      xLiveLeft = new WheelSessionData(e.ParsedData, backCamera, 0);
    }

    /// <summary>
    /// Puts the display into its no-data state: NaN texts, zero shift and tilt, gray borders,
    /// warning shown, no limit flags and empty image paths.
    /// </summary>
    private void ResetOffsetOOS()
    {
      OffsetValueString = "NaN";
      OutOfSquareString = "NaN";
      OffsetShift = 0.0;
      OutOfSquareAngle = 0.0;

      BorderBrush = Brushes.Gray;
      BorderBrushOOS = Brushes.Gray;
      BorderBrushOffset = Brushes.Gray;
      IsWarningTextVisible = true;
      OffsetOutsideLimits = false;
      OOSOutsideLimits = false;

      AxleImage = "";
      AxleBorderImage = "";
    }

    /// <summary>
    /// Until both live wheels exist, this only hides the warning.
    /// </summary>
    private void UpdateOffsetOOS()
    {
      IsWarningTextVisible = false;

      if (xLiveLeft != null && xLiveRight != null)
      {
        var centerLive = (xLiveLeft.Position + xLiveRight.Position) / 2;
        xLive = (centerLive.X) * -1000;

        xLiveOOS = (xLiveRight.ToeMmm - xLiveLeft.ToeMmm) / 2;

        // The live change from the baseline is doubled before being added back. For example,
        // startOffset = xStart = 3.0 and xLive = 3.5 give 3.0 + 0.5 * 2 = 4.0; out-of-square
        // follows the same rule.
        var currentOffset = startOffset + ((xLive - xStart) * 2);
        var currentOOS = startOOS + ((xLiveOOS - xStartOOS) * 2);

        OffsetValueString = Angle.Format(currentOffset, AngleUnit.Millimeter);
        OutOfSquareString = Angle.Format(currentOOS, Global.HomeBaseConfiguration.UnitTOE);

        var currentOffsetAdj = -1 * currentOffset;
        // For example, an offset of 4.0 gives a shift of -4.0, while 80 gives -80, which is
        // clamped to -50.
        OffsetShift = System.Math.Min(50.0, System.Math.Max(-50.0, currentOffsetAdj));

        // Out-of-square is converted to degrees and scaled by -10 for the graphic: 17.455 gives
        // about 1 degree, so the tilt is about -10.
        var currentOOSAngle = MmPerMeterToDegrees(currentOOS) * -10;
        OutOfSquareAngle = System.Math.Max(-30, System.Math.Min(30, currentOOSAngle));

        // Default limits. The out-of-square bounds are replaced by the Before frame's axle
        // criteria when both are numbers; the offset limit stays 1.0.
        var oosLowLimit = -1.0;
        var oosUpLimit = 1.0;
        var offsetLimit = 1.0;

        if (!Double.IsNaN(Before.CurrentAxle.Criteria.OutOfSquareLimit.Item1) && !Double.IsNaN(Before.CurrentAxle.Criteria.OutOfSquareLimit.Item2))
        {
          oosLowLimit = Before.CurrentAxle.Criteria.OutOfSquareLimit.Item1;
          oosUpLimit = Before.CurrentAxle.Criteria.OutOfSquareLimit.Item2;
        }

        // Both checks are strict, so a value exactly on a limit counts as outside.
        var oosWithinLimits = (oosLowLimit < currentOOS) && (currentOOS < oosUpLimit);
        var offsetWithinLimits = System.Math.Abs(currentOffset) < offsetLimit;
        OffsetOutsideLimits = !offsetWithinLimits;
        OOSOutsideLimits = !oosWithinLimits;

        // A zero offset points the arrow at 180, as negative offsets do.
        ArrowAngle = currentOffset > 0 ? 0 : 180;
        // The two arrows always get opposite angles here, swapped by the sign of out-of-square,
        // with zero counting as negative.
        ArrowLeftUpAngle = currentOOS > 0 ? 270 : 90;
        ArrowRightUpAngle = currentOOS > 0 ? 90 : 270;

        BorderBrushOOS = oosWithinLimits ? Brushes.LimeGreen : Brushes.Red;
        BorderBrushOffset = offsetWithinLimits ? Brushes.LimeGreen : Brushes.Red;
        BorderBrush = (offsetWithinLimits && oosWithinLimits) ? Brushes.LimeGreen : Brushes.Red;

        // The images follow the combined result and are green only when both checks pass.
        if (BorderBrush == Brushes.LimeGreen)
        {
          AxleImage = $"/CALVENIA.CamAligner;component/Resources/TestAxleGreen.png";
          AxleBorderImage = $"/CALVENIA.CamAligner;component/Resources/TestBGOk.png";
        }
        else
        {
          AxleImage = $"/CALVENIA.CamAligner;component/Resources/TestAxle.png";
          AxleBorderImage = $"/CALVENIA.CamAligner;component/Resources/TestBGRed.png";
        }
      }
    }

    /// <summary>
    /// Time of the last frame from each side; DateTime.MinValue until the first one arrives.
    /// </summary>
    private DateTime _lastRight = DateTime.MinValue;
    private DateTime _lastLeft = DateTime.MinValue;

    /// <summary>
    /// Converts a slope in mm per metre to degrees using atan(mm / 1000). For example, 17.455 mm/m
    /// is about 1 degree, and negative input gives negative degrees.
    /// </summary>
    public static double MmPerMeterToDegrees(double mmPerMeter)
    {
      double degrees = System.Math.Atan(mmPerMeter/1000)*(180/System.Math.PI);

      return degrees;
    }

    /// <summary>
    /// Used during the camera steps. Only full readings are considered, and a reading outside
    /// CamberLimit clears the stored message rather than keeping an older one.
    /// </summary>
    private void OnInclinometerMessageReceived(object sender, InclinometerMessage e)
    {
      if (e?.ParsedData?.Incl == null || !e.ParsedData.Incl.Full)
        return;

      _inclinometerMessage = CamberLimit.IsWithin(e.ParsedData.Incl.Camber)
          ? e.ParsedData
          : null;
    }

    /// <summary>
    /// Acts only on a frame that has a target and reports a newly changed, clicked button. The
    /// frame is stored under the current state before ValueReceived fires, because firing moves to
    /// the next state and entering the result view reads the stored frames.
    /// </summary>
    private void OnCameraMessageReceived(object sender, CameraMessage e)
    {
      if (StateMachine.State == States.LockSteeringGear || StateMachine.State == States.ShowMeasuredValues)
        return;
      if (!e.ParsedData.GotTarget || !e.ParsedData.Misc.ButtonStateChanged || !e.ParsedData.Misc.Clicked)
        return;

      Player.Beep();
      _cameraData[StateMachine.State] = e.ParsedData;
      StateMachine.Fire(Trigger.ValueReceived);
      e.ParsedData.ClickHandled = true;
    }

    /// <summary>
    /// Leaves the page: drops both the click and the live subscriptions, turns the cameras off and
    /// switches to the frameMain page.
    /// </summary>
    protected override Task PreviousStepAsync(object obj)
    {
      UnSubscribeCameraFeeds();
      StopCameras();
      Switcher.Switch("frameMain");
      return Task.CompletedTask;
    }

    /// <summary>
    /// Looks the state up in the flow first. The switch handles only states outside the flow, in
    /// practice LockSteeringGear and Exit, which both map to -1; any other unlisted state throws.
    /// </summary>
    protected override int StateToIndex(States state)
    {
      if (_flow.OrderOfMeasureStates.Any(kv => kv.Value == state))
        return _flow.OrderOfMeasureStates
                    .Where(kv => kv.Value == state)
                    .Select(kv => kv.Key)
                    .FirstOrDefault();
      switch (state)
      {
        case States.Idle:
          return 0;

        case States.ShowMeasuredValues:
          return 5;

        case States.Exit:
        case States.LockSteeringGear:
          return -1;

        default:
          throw new ArgumentOutOfRangeException(nameof(state), state,
            $"MeasurementFlow not defined");
      }
    }

    /// <summary>
    /// Inverse lookup: indexes 0 to 5 come from the flow, -1 gives Exit, and 6 also gives
    /// ShowMeasuredValues. Any other index, such as 7, throws.
    /// </summary>
    protected override States IndexToStates(int index)
    {
      if (_flow.OrderOfMeasureStates.Any(kv => kv.Key == index))
        return _flow.OrderOfMeasureStates
                    .Where(kv => kv.Key == index)
                    .Select(kv => kv.Value)
                    .FirstOrDefault();
      switch (index)
      {
        case -1:
          return States.Exit;
        case 0:
          return States.Idle;

        case int n when(n == 6 || n == 5):
          return States.ShowMeasuredValues;

        default:
          throw new ArgumentOutOfRangeException(nameof(index), index,
            $"MeasurementFlow not defined");
      }
    }

    /// <summary>
    /// _flow must be set before ConversionValues is built, because StateToIndex reads it. Captures
    /// and inclinometer data from an earlier run are cleared before Init fires, which moves from
    /// Idle to RearLeft and subscribes the click feeds.
    /// </summary>
    public override async Task ActivateAsync()
    {
      await base.ActivateAsync();
      _flow = Flow;
      #region Convertion
      ConversionValues = Enum.GetValues(typeof(States))
                             .Cast<States>()
                             .ToDictionary(state => state.ToString(),
                                           state => StateToIndex(state));
      #endregion
      _cameraData.Clear();
      _inclinometerMessage = null;

      NrOfStateButtons = _flow.OrderOfMeasureStates.Count;

      await StateMachine.FireAsync(Trigger.Init);
    }


    /// <summary>
    /// Help text per state; states without one, such as Idle, get an empty string.
    /// </summary>
    protected override string FetchInstruction(States state)
    {
      switch (state)
      {
        case States.LockSteeringGear:
          return Language.CA_ToeCamberRunOut_HelpTexts_8;
        case States.FrontLeft:
          return Language.CA_ToeCamberRunOut_HelpTexts_1;
        case States.RearLeft:
          return Language.CA_ToeCamberRunOut_HelpTexts_2;
        case States.FrontRight:
          return Language.CA_ToeCamberRunOut_HelpTexts_3;
        case States.RearRight:
          return Language.CA_ToeCamberRunOut_HelpTexts_4;
        case States.ShowMeasuredValues:
          return Language.CA_OffsetAdjust_Result;
        default:
          return "";
      }
    }

    /// <summary>
    /// ShowResult is reset first so that only the result view turns it back on. The HTML action is
    /// set last; because a non-null action reactivates the container, only the camera steps end
    /// with it active.
    /// </summary>
    protected override void SetHtmlPreview(States state)
    {
      ShowResult = false;
      switch (state)
      {
        case States.FrontLeft:
        case States.RearLeft:
        case States.FrontRight:
        case States.RearRight:
          IsHtmlContainerActive = true;
          break;
        case States.ShowMeasuredValues:
          IsHtmlContainerActive = false;
          ShowResult = true;
          break;
        default:
          IsHtmlContainerActive = false;
          break;
      }

      if (_flow.HtmlActionByState.ContainsKey(state))
        HtmlAction = _flow.HtmlActionByState[state];
    }

    /// <summary>
    /// Holds at most two items, newest first; adding a third drops the oldest. Newest and Oldest
    /// throw on an empty queue because the list has no first node.
    /// </summary>
    private class FrontQueue<T>
    {
      private const int Capacity = 2;
      private readonly LinkedList<T> _list = new LinkedList<T>();

      public void Add(T value)
      {
        _list.AddFirst(value);
        if (_list.Count > Capacity)
          _list.RemoveLast();
      }

      public T Newest => _list.First.Value;
      public T Oldest => _list.Last.Value;

      public IEnumerable<T> Items => _list;
    }

    /// <summary>
    /// Wraps the given dictionaries as read-only views of the step order and the per-state HTML
    /// actions.
    /// </summary>
    internal class StateFlowDataModel
    {
      internal StateFlowDataModel(IDictionary<int, States> stateOrder, IDictionary<States, ToeCamberRollHtmlAction> htmlActions)
      {
        this.OrderOfMeasureStates = new ReadOnlyDictionary<int, States>(stateOrder);
        this.HtmlActionByState = new ReadOnlyDictionary<States, ToeCamberRollHtmlAction>(htmlActions);
      }

      public IReadOnlyDictionary<int, States> OrderOfMeasureStates { get; }
      public IReadOnlyDictionary<States, ToeCamberRollHtmlAction> HtmlActionByState { get; }
    }

    public enum Trigger
    {
      Idle,
      Init,
      ButtonPressed,
      ValueReceived,
      Previous,
      Next
    }

    /// <summary>
    /// Exit is -1, so default(States) is Idle. LockSteeringGear and Exit are not part of the
    /// measurement order.
    /// </summary>
    internal enum States
    {
      Idle,
      LockSteeringGear,
      FrontLeft,
      RearLeft,
      FrontRight,
      RearRight,
      ShowMeasuredValues,
      Exit = -1
    }
  }
}
