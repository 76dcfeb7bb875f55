/*
 * Runs a step-by-step radar reference alignment as a Stateless state machine. Camera messages are
 * stored per camera id and passed to a handler chosen by the current state. In most steps a press
 * on a camera's button fires ButtonPressed to advance. The press in distance setup fixes which
 * cameras the later steps configure and read. The handlers pass camera data through the reference
 * calculation into buffered angle properties, the Next button's enabled state and an HTML action
 * for display. ActivateAsync must run first: it resets the feed, ids and calculation, then fires
 * Init, or PrerequisitesNotMet when no reference axle exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using CALVENIA.CamAligner.HtmlContainerUtils.AdasAccRadarReference;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Metadata;
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using Stateless;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.AdasAccRadarReference;

using Math = System.Math;

/// <summary>
/// The steps run Notice, DistanceSetup, AdjustParallelism, ReplaceTarget,
/// MeasureRadarAdapterTargets and ViewResult in that order. From ViewResult the Adjust trigger
/// enters AdjustRadarAdapter, and Next leads back to ViewResult.
/// </summary>
public class AccRadarReference_ViewModel : MeasurementFlowViewModelBase<AccRadarReference_ViewModel.State,
    AccRadarReference_ViewModel.Trigger>
{
    public enum State
    {
        Idle,
        Notice,
        DistanceSetup,
        AdjustParallelism,
        ReplaceTarget,
        MeasureRadarAdapterTargets,
        AdjustRadarAdapter,
        ViewResult,
        /// <summary>
        /// Exit has the value -1, which keeps it apart from the ascending step values.
        /// </summary>
        Exit = -1
    }

    /// <summary>
    /// ButtonPressed is fired from camera messages, Next from NextStepAsync, Adjust from
    /// AdjustCommand, and Init or PrerequisitesNotMet from ActivateAsync.
    /// </summary>
    public enum Trigger
    {
        Idle,
        Init,
        ButtonPressed,
        Previous,
        Next,
        PrerequisitesNotMet,
        Adjust
    }

    /// <summary>
    /// Static, so every instance shares it. It is rebuilt on each ActivateAsync and maps each State
    /// name to the index StateToIndex returns.
    /// </summary>
    internal static Dictionary<string, int> ConversionValues;
    /// <summary>
    /// Holds the latest parsed data per camera id, overwritten on every message and cleared only by
    /// Reset. The distance setup step picks camera ids from its keys, so it must hold entries from
    /// at least two cameras before the flow can advance.
    /// </summary>
    private readonly Dictionary<int, CameraDataMessage> _cameraFeed = new Dictionary<int, CameraDataMessage>();

    /// <summary>
    /// Created in Reset from the reference axle. If no axle is found it keeps its previous value,
    /// but activation then fires PrerequisitesNotMet and the flow exits.
    /// </summary>
    private AccRadarReferenceCalculation _accRadarReferenceCalculation;
    /// <summary>
    /// The three ids stay -1 until the button press in DistanceSetup assigns them. Later entry
    /// handlers index _cameraFeed with these ids, so those states depend on that assignment.
    /// </summary>
    private int _radarStand_ParallelismCameraId = -1;
    private int _radarStand_RadarAdapterCameraId = -1;
    private int _refAxle_ParallelismCameraId = -1;

    private HtmlContainerUtils.AdasAccRadarReference.AccRadarReferenceHtmlAction _htmlAction;
    private IMeasureAxle _referenceAxle;
    private bool _isNextEnabled = true;
    private bool _isNextVisible = true;
    private bool _isNoticeVisible;
    private bool _isResultVisible;
    /// <summary>
    /// The property setters push measurements into these buffers, and the getters read back from
    /// the buffer rather than returning the last value set.
    /// </summary>
    private DoubleBuffer _horizontalMeasurementBuffer = new DoubleBuffer(8);
    private DoubleBuffer _verticalMeasurementBuffer = new DoubleBuffer(8);
    private double _adjustedParallelismAngleDeg;
    /// <summary>
    /// True while the view previews a state other than the current one. It is cleared after every
    /// transition.
    /// </summary>
    private bool _inPreview;

    public double HorizontalMeasurementDegrees
    {
        get => _horizontalMeasurementBuffer.GetValue();
        set
        {
            _horizontalMeasurementBuffer.Push(value);
            NotifyPropertyChanged(nameof(HorizontalMeasurementDegrees));
        }
    }

    public double VerticalMeasurementDegrees
    {
        get => _verticalMeasurementBuffer.GetValue();
        set
        {
            _verticalMeasurementBuffer.Push(value);
            NotifyPropertyChanged(nameof(VerticalMeasurementDegrees));
        }
    }

    public AccRadarReferenceHtmlAction HtmlAction
    {
        get => _htmlAction;
        set
        {
            if (_htmlAction == value) return;
            _htmlAction = value;
            NotifyPropertyChanged();
        }
    }

    public bool IsNextEnabled
    {
        get => _isNextEnabled;
        set
        {
            _isNextEnabled = value;
            NotifyPropertyChanged();
        }
    }

    public bool IsNextVisible
    {
        get => _isNextVisible;
        set
        {
            _isNextVisible = value;
            NotifyPropertyChanged();
        }
    }

    public bool IsNoticeVisible
    {
        get => _isNoticeVisible;
        set
        {
            _isNoticeVisible = value;
            NotifyPropertyChanged();
        }
    }

    public bool IsResultVisible
    {
        get => _isResultVisible;
        set
        {
            _isResultVisible = value;
            NotifyPropertyChanged();
        }
    }

    public ICommand AdjustCommand { get; }

    public double AdjustedParallelismAngleDeg
    {
        get => _adjustedParallelismAngleDeg;
        set
        {
            _adjustedParallelismAngleDeg = value;
            NotifyPropertyChanged();
        }
    }


    /// <summary>
    /// The base class receives the initial state, the initial trigger and "main". The machine is
    /// configured here, before any trigger can fire.
    /// </summary>
    public AccRadarReference_ViewModel() : base(State.Idle, Trigger.Idle, "main")
    {
        AdjustCommand = new SimpleCommand(OnAdjustButtonPressed);
        SetupStateMachine();
    }

    private void SetupStateMachine()
    {
        // Leaving Idle subscribes to camera messages and entering Idle unsubscribes. Exit's entry
        // handler also unsubscribes, so the PrerequisitesNotMet path subscribes and then drops the
        // handler at once.
        StateMachine.Configure(State.Idle)
            .Permit(Trigger.Init, State.Notice)
            .Permit(Trigger.PrerequisitesNotMet, State.Exit)
            .OnEntry(UnsubscribeToCameraFeed)
            .OnExit(SubscribeToCameraFeed);

        StateMachine.Configure(State.Notice)
            .Permit(Trigger.Next, State.DistanceSetup)
            .Permit(Trigger.Previous, State.Exit)
            .Permit(Trigger.Idle, State.Idle)
            .OnEntry(OnEnterNotice)
            .OnExit(OnExitNotice);

        // The steps from DistanceSetup to MeasureRadarAdapterTargets have no Next transition and
        // hide the Next button. They advance only on ButtonPressed, fired from camera messages.
        StateMachine.Configure(State.DistanceSetup)
            .Permit(Trigger.ButtonPressed, State.AdjustParallelism)
            .Permit(Trigger.Previous, State.Exit)
            .Permit(Trigger.Idle, State.Idle)
            .OnEntry(EnterDistanceSetup);

        StateMachine.Configure(State.AdjustParallelism)
            .Permit(Trigger.ButtonPressed, State.ReplaceTarget)
            .Permit(Trigger.Previous, State.Exit)
            .Permit(Trigger.Idle, State.Idle)
            .OnEntry(EnterAdjustParallelism);

        StateMachine.Configure(State.ReplaceTarget)
            .Permit(Trigger.ButtonPressed, State.MeasureRadarAdapterTargets)
            .Permit(Trigger.Previous, State.Exit)
            .Permit(Trigger.Idle, State.Idle)
            .OnEntry(EnterReplaceTarget);


        StateMachine.Configure(State.MeasureRadarAdapterTargets)
            .Permit(Trigger.ButtonPressed, State.ViewResult)
            .Permit(Trigger.Previous, State.Exit)
            .Permit(Trigger.Idle, State.Idle)
            .OnEntry(EnterMeasureRadarAdapterTargets);

        // Ignoring ButtonPressed, Adjust and PrerequisitesNotMet turns them into no-ops here
        // instead of unhandled-trigger errors. No Previous transition is configured for this
        // state.
        StateMachine.Configure(State.AdjustRadarAdapter)
            .Permit(Trigger.Next, State.ViewResult)
            .Ignore(Trigger.ButtonPressed)
            .Ignore(Trigger.Adjust)
            .Ignore(Trigger.PrerequisitesNotMet)
            .Permit(Trigger.Idle, State.Idle)
            .OnEntry(EnterAdjustRadarAdapter);

        // Next and Previous both lead to Exit. Adjust is the only way into AdjustRadarAdapter.
        StateMachine.Configure(State.ViewResult)
            .Permit(Trigger.Next, State.Exit)
            .Permit(Trigger.Adjust, State.AdjustRadarAdapter)
            .Permit(Trigger.Previous, State.Exit)
            .Permit(Trigger.Idle, State.Idle)
            .OnEntry(OnEnterViewResult)
            .OnExit(OnExitViewResult);

        StateMachine.Configure(State.Exit)
            .Permit(Trigger.Idle, State.Idle)
            .OnEntry(OnExit);

        // Any transition clears the preview flag, so live updates resume drawing the current
        // state.
        StateMachine.OnTransitioned((x) => _inPreview = false);
    }

    /// <summary>
    /// Adjust is permitted only from ViewResult, so this guard stops the command from firing an
    /// unhandled trigger in the states that don't configure Adjust.
    /// </summary>
    private void OnAdjustButtonPressed()
    {
        if (StateMachine.IsInState(State.ViewResult))
        {
            StateMachine.Fire(Trigger.Adjust);
        }
    }

    /// <summary>
    /// The HTML container flag is set false here, but SetHtmlAction sets it true again because
    /// AdjustRadarAdapter is in its list of HTML states.
    /// </summary>
    private void EnterAdjustRadarAdapter()
    {
        IsHtmlContainerActive = false;
        IsResultVisible = false;
        IsNoticeVisible = false;
        IsNextVisible = true;
        SetHtmlAction();
    }

    /// <summary>
    /// The reference axle camera gets all six rule targets off and the radar stand parallelism
    /// camera gets all six on. This step then advances on the latter camera's button press.
    /// </summary>
    private void EnterReplaceTarget()
    {
        DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithCameraRuleTargets(false, false, false, false, false, false).Build(),
            _refAxle_ParallelismCameraId);

        DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithCameraRuleTargets(true, true, true, true, true, true).Build(),
            _radarStand_ParallelismCameraId);
        IsNextVisible = false;
        SetHtmlAction();
    }

    /// <summary>
    /// Needs a stored message from the radar stand parallelism camera. The radar adapter camera's
    /// rule target ORs onto None every TargetType flag except None, All and the target that camera
    /// now reports. For example, with flags A, B and C besides None and All and a current target B,
    /// the rule is A | C.
    /// </summary>
    private void EnterMeasureRadarAdapterTargets()
    {
        var radarStandParallelismCameraTarget = _cameraFeed[_radarStand_ParallelismCameraId].T.Target;
        var defaultNegativeTarget = Enum.GetValues(typeof(TargetType)).Cast<TargetType>().Where(targetType =>
                targetType != TargetType.None && targetType != TargetType.All &&
                targetType != radarStandParallelismCameraTarget)
            .Aggregate(TargetType.None, (current, targetType) => current | targetType);

        DeviceService.ApplyCameraConfiguration(
            new CameraConfiguration.Builder().WithCameraRuleTarget(defaultNegativeTarget)
                .WithoutReflectionSupression().WithInclinometerFilterSize(10).Build(),
            _radarStand_RadarAdapterCameraId);
        IsNextVisible = false;
        SetHtmlAction();
    }

    /// <summary>
    /// Each parallelism camera is pinned to the target it last reported in _cameraFeed, so both ids
    /// must have entries. No HTML is set on entry; HandleAdjustParallelism draws this step on its
    /// first message that carries no click.
    /// </summary>
    private void EnterAdjustParallelism()
    {
        DeviceService.ApplyCameraConfiguration(
            new CameraConfiguration.Builder()
                .WithCameraRuleTarget(_cameraFeed[_radarStand_ParallelismCameraId].T.Target).Build(),
            _radarStand_ParallelismCameraId);
        DeviceService.ApplyCameraConfiguration(
            new CameraConfiguration.Builder().WithCameraRuleTarget(_cameraFeed[_refAxle_ParallelismCameraId].T.Target)
                .Build(), _refAxle_ParallelismCameraId);
        IsNextVisible = false;
    }

    /// <summary>
    /// This overload takes no camera id, whereas the later steps address single cameras by id.
    /// </summary>
    private void EnterDistanceSetup()
    {
        DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithCameraRuleTargets(true, true, true, true, true, true).Build());

        IsNextVisible = false;
        SetHtmlAction();
    }

    /// <summary>
    /// Going to AdjustRadarAdapter keeps the current camera configuration so the adapter
    /// measurement continues. Any other destination restores the default configuration.
    /// </summary>
    private void OnExitViewResult(
        StateMachine<State, Trigger>.Transition transition)
    {
        IsResultVisible = false;

        if (transition.Destination != State.AdjustRadarAdapter)
        {
            DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithDefault().Build());
        }
    }

    private void OnExitNotice()
    {
        IsNoticeVisible = false;
    }

    /// <summary>
    /// Next is hidden, but its enabled state is still computed from the three measurements.
    /// </summary>
    private void OnEnterViewResult()
    {
        IsHtmlContainerActive = false;
        IsResultVisible = true;
        IsNoticeVisible = false;
        IsNextVisible = false;
        IsNextEnabled = EvaluateNextEnabled();
    }

    private void OnEnterNotice()
    {
        IsResultVisible = false;
        IsNoticeVisible = true;
        IsHtmlContainerActive = false;
        IsNextVisible = true;
        IsNextEnabled = true;
    }

    private void OnExit()
    {
        UnsubscribeToCameraFeed();
        Exit();
    }

    /// <summary>
    /// Runs on every activation. Setting the measurements to 0 goes through the setters, so it
    /// pushes 0 into the buffers rather than emptying them.
    /// </summary>
    private void Reset()
    {
        _cameraFeed.Clear();
        _radarStand_ParallelismCameraId = -1;
        _radarStand_RadarAdapterCameraId = -1;
        _refAxle_ParallelismCameraId = -1;
        // ActivateAsync makes its own lookup to decide whether the flow may start. Here the axle
        // only feeds the calculation, built from its out-of-square and left wheel toe converted by
        // ToRadFromMmm.
        var referenceAxle = GetReferenceAxle();
        if (referenceAxle != null)
            _accRadarReferenceCalculation = new AccRadarReferenceCalculation(referenceAxle.OutOfSquare.ToRadFromMmm(),
                referenceAxle.LeftWheel.Toe.ToRadFromMmm());
        HorizontalMeasurementDegrees = 0;
        VerticalMeasurementDegrees = 0;
        DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithDefault().Build());
    }

    private void SubscribeToCameraFeed()
    {
        DeviceService.CameraMessage += OnCameraMessage;
    }

    private void UnsubscribeToCameraFeed()
    {
        DeviceService.CameraMessage -= OnCameraMessage;
    }

    /// <summary>
    /// The message is stored before dispatch, so handlers that read _cameraFeed already see it. In
    /// the two adapter states the parallelism camera updates parallelism and the adapter camera
    /// updates the angles. Notice, ViewResult and other states only record data.
    /// </summary>
    private void OnCameraMessage(object sender, CameraMessage message)
    {
        _cameraFeed[message.Id] = message.ParsedData;
        switch (StateMachine.State)
        {
            case State.DistanceSetup:
                HandleDistanceSetupMessage(message);
                break;
            case State.AdjustParallelism:
                HandleAdjustParallelism(message);
                break;
            case State.ReplaceTarget:
                if (message.Id == _radarStand_ParallelismCameraId)
                    HandleReplaceTargetMessage(message);
                break;
            case State.MeasureRadarAdapterTargets:
            case State.AdjustRadarAdapter:
                if (message.Id == _radarStand_ParallelismCameraId)
                    HandleConfirmParallelismMessage(message);

                if (message.Id == _radarStand_RadarAdapterCameraId)
                    HandleMeasureRadarAdapterMessage(message);
                break;
        }
    }

    /// <summary>
    /// Calculates only when exactly two targets are seen and the inclinometer has more than five
    /// samples. The result's x and y are radians, converted to degrees for horizontal and vertical.
    /// </summary>
    private void HandleMeasureRadarAdapterMessage(CameraMessage message)
    {
        if (message.Id != _radarStand_RadarAdapterCameraId) return;

        CameraDataMessage cameraDataMessage = message.ParsedData;
        CameraDeviceData misc = cameraDataMessage.Misc;
        if (cameraDataMessage.Targets.Length == 2 &&
            cameraDataMessage.Incl.Samples > 5)
        {
            var calc = _accRadarReferenceCalculation.CalculateRadarAdapter(message.ParsedData);
            HorizontalMeasurementDegrees = calc.x.ToDegreesFromRad();
            VerticalMeasurementDegrees = calc.y.ToDegreesFromRad();

            // A press counts only on a message where both Clicked and ButtonStateChanged are set.
            if (StateMachine.IsInState(State.MeasureRadarAdapterTargets) && misc.Clicked && misc.ButtonStateChanged)
                StateMachine.Fire(Trigger.ButtonPressed);

            if (StateMachine.IsInState(State.AdjustRadarAdapter))
                IsNextEnabled = EvaluateNextEnabled();
        }
        else
        {
            // Without enough data both buffers are reset and Next is disabled, so old readings do
            // not keep the step passable.
            _horizontalMeasurementBuffer.Reset();
            NotifyPropertyChanged(nameof(HorizontalMeasurementDegrees));
            _verticalMeasurementBuffer.Reset();
            NotifyPropertyChanged(nameof(VerticalMeasurementDegrees));
            IsNextEnabled = false;
        }
    }

    /// <summary>
    /// Relative parallelism uses only the radar stand parallelism camera's data. Without a target
    /// the angle becomes NaN, which fails IsCurrentMeasurementValid.
    /// </summary>
    private void HandleConfirmParallelismMessage(CameraMessage message)
    {
        if (message.Id != _radarStand_ParallelismCameraId) return;
        CameraDataMessage cameraDataMessage = message.ParsedData;
        var hasTarget = cameraDataMessage.GotTarget;

        AdjustedParallelismAngleDeg =
            hasTarget ? _accRadarReferenceCalculation.AdjustParallelismRelative(cameraDataMessage) : double.NaN;

        if (StateMachine.IsInState(State.MeasureRadarAdapterTargets))
            SetHtmlAction();

        if (StateMachine.IsInState(State.AdjustRadarAdapter))
        {
            IsNextEnabled = EvaluateNextEnabled();
            // InstructionText is refreshed because, in AdjustRadarAdapter, FetchInstruction picks
            // its text by whether the parallelism angle is valid.
            NotifyPropertyChanged(nameof(InstructionText));
        }
    }

    /// <summary>
    /// Next is allowed only when parallelism, horizontal and vertical all pass the 0.3 degree
    /// tolerance.
    /// </summary>
    private bool EvaluateNextEnabled()
    {
        return IsCurrentMeasurementValid(AdjustedParallelismAngleDeg) &&
               IsCurrentMeasurementValid(HorizontalMeasurementDegrees) &&
               IsCurrentMeasurementValid(VerticalMeasurementDegrees);
    }

    /// <summary>
    /// Messages without a target are ignored, so a press counts only while the radar stand
    /// parallelism camera sees a target.
    /// </summary>
    private void HandleReplaceTargetMessage(CameraMessage message)
    {
        if (!message.ParsedData.GotTarget) return;

        if (message.Id != _radarStand_ParallelismCameraId) return;

        if (message.ParsedData.Misc.Clicked && message.ParsedData.Misc.ButtonStateChanged)
        {
            StateMachine.Fire(Trigger.ButtonPressed);
        }
    }

    /// <summary>
    /// The press must come from a camera that sees a target, the feed must hold more than one
    /// camera, and every stored camera must see a target. Example: cameras 3 and 7 report targets
    /// and 7 is clicked. Then 7 becomes the radar stand parallelism camera, and 3, the first other
    /// key, is stored as both the radar adapter and the reference axle parallelism camera.
    /// </summary>
    private void HandleDistanceSetupMessage(CameraMessage message)
    {
        if (!message.ParsedData.GotTarget) return;

        if (message.ParsedData.Misc.Clicked && message.ParsedData.Misc.ButtonStateChanged)
        {
            if (_cameraFeed.Count > 1 && _cameraFeed.All(x => x.Value.GotTarget))
            {
                _radarStand_ParallelismCameraId = message.Id;
                var radarStand_RadarAdapterCameraId = _cameraFeed.Keys.FirstOrDefault(x => x != message.Id);
                _radarStand_RadarAdapterCameraId = radarStand_RadarAdapterCameraId;
                _refAxle_ParallelismCameraId =
                    radarStand_RadarAdapterCameraId;
                StateMachine.Fire(Trigger.ButtonPressed);
            }
        }
    }

    /// <summary>
    /// A press advances at once without computing. Otherwise parallelism is computed from the two
    /// cameras' stored data, and double.MaxValue marks a missing target so the value fails
    /// validation. The display is redrawn only when no preview is showing.
    /// </summary>
    private void HandleAdjustParallelism(CameraMessage message)
    {
        if (!message.ParsedData.GotTarget) return;
        
        if (message.ParsedData.Misc.Clicked && message.ParsedData.Misc.ButtonStateChanged)
        {
            StateMachine.Fire(Trigger.ButtonPressed);
            return;
        }

        if (!_cameraFeed.ContainsKey(_refAxle_ParallelismCameraId) ||
            !_cameraFeed.ContainsKey(_radarStand_ParallelismCameraId))
            return;

        CameraDataMessage refAxleData = _cameraFeed[_refAxle_ParallelismCameraId],
            radarStandData = _cameraFeed[_radarStand_ParallelismCameraId];
        var hasTarget = refAxleData.GotTarget && radarStandData.GotTarget;
        AdjustedParallelismAngleDeg =
            hasTarget ?
                _accRadarReferenceCalculation.AdjustParallelism(refAxleData, radarStandData) : double.MaxValue;

        if (!_inPreview)
            SetHtmlAction();
    }

    private void SetHtmlAction()
    {
        SetHtmlAction(StateMachine.State);
    }

    /// <summary>
    /// The tolerance is strictly below 0.3 degrees: 0.29 and -0.29 pass, while 0.3, NaN and
    /// double.MaxValue fail.
    /// </summary>
    private bool IsCurrentMeasurementValid(double valueInDegrees)
    {
     
        if (double.IsNaN(valueInDegrees)) return false;
        return Math.Abs(valueInDegrees) < 0.3;
    }

    /// <summary>
    /// Rounding to two decimals gives a dead band. For example, 0.004 rounds to 0 and yields None,
    /// 0.012 rounds to 0.01 and yields Left, and -0.02 yields Right.
    /// </summary>
    private AdjustDirection GetAdjustDirection(double value)
    {
        var roundedValue = Math.Round(value, 2);
        if (roundedValue > 0) return AdjustDirection.Left;
        if (roundedValue < 0) return AdjustDirection.Right;
        return AdjustDirection.None;
    }

    /// <summary>
    /// The visibility flags follow the given state, which may be a preview rather than the current
    /// state. Angles are rounded to one decimal for display, but validity uses the unrounded value,
    /// so 0.297 displays as 0.3 yet counts as valid.
    /// </summary>
    private void SetHtmlAction(State viewState)
    {
        State[] states = { State.MeasureRadarAdapterTargets, State.AdjustParallelism, State.DistanceSetup, State.ReplaceTarget, State.AdjustRadarAdapter };
        IsHtmlContainerActive = states.Contains(viewState);
        IsNoticeVisible = viewState == State.Notice;
        IsResultVisible = viewState == State.ViewResult;
        switch (viewState)
        {
            case State.DistanceSetup:
                HtmlAction = AccRadarReferenceHtmlAction.SetupDistance();
                break;
            case State.AdjustParallelism:
                HtmlAction = AccRadarReferenceHtmlAction.Adjust(Math.Round(AdjustedParallelismAngleDeg, 1),
                    IsCurrentMeasurementValid(AdjustedParallelismAngleDeg), GetAdjustDirection(AdjustedParallelismAngleDeg));
                break;
            case State.ReplaceTarget:
                HtmlAction = AccRadarReferenceHtmlAction.MountReference();
                break;
            case State.MeasureRadarAdapterTargets:
                HtmlAction = AccRadarReferenceHtmlAction.AimCamera(Math.Round(AdjustedParallelismAngleDeg, 1),
                    IsCurrentMeasurementValid(AdjustedParallelismAngleDeg));
                break;
            // Each assignment passes through the HtmlAction setter, which notifies only on a
            // change. After this case the property holds the parallelity bar graph.
            case State.AdjustRadarAdapter:
                HtmlAction = AccRadarReferenceHtmlAction.BarGraphs(BarGraphAxis.X, Math.Round(HorizontalMeasurementDegrees, 1),
                    IsCurrentMeasurementValid(HorizontalMeasurementDegrees));
                
                HtmlAction = AccRadarReferenceHtmlAction.BarGraphs(BarGraphAxis.Y, Math.Round(VerticalMeasurementDegrees, 1),
                    IsCurrentMeasurementValid(VerticalMeasurementDegrees));              
                
                HtmlAction = AccRadarReferenceHtmlAction.BarGraphs(BarGraphAxis.Parallelity, Math.Round(AdjustedParallelismAngleDeg, 1),
                    IsCurrentMeasurementValid(AdjustedParallelismAngleDeg));
                break;
        }
    }

    /// <summary>
    /// Previewing another state sets the flag that stops HandleAdjustParallelism from overwriting
    /// the preview. Previewing the current state clears the flag.
    /// </summary>
    protected override void SetHtmlPreview(State viewState)
    {
        _inPreview = !StateMachine.IsInState(viewState);
        SetHtmlAction(viewState);
    }

    /// <summary>
    /// Only Notice, AdjustRadarAdapter and ViewResult configure a Next transition. In other states,
    /// firing Next raises Stateless's unhandled-trigger error.
    /// </summary>
    protected override async Task NextStepAsync(object obj)
    {
        await StateMachine.FireAsync(Trigger.Next);
    }

    /// <summary>
    /// Idle and Exit fall through to the default and get an empty instruction.
    /// </summary>
    protected override string FetchInstruction(State viewState)
    {

        switch (viewState)
        {
            case State.Notice: return Language.CA_RadarReference_HelpTexts_8;
            case State.DistanceSetup: return Language.CA_RadarReference_HelpTexts_1;
            case State.AdjustParallelism: return Language.CA_RadarReference_HelpTexts_2;
            case State.ReplaceTarget: return Language.CA_RadarReference_HelpTexts_3;
            case State.MeasureRadarAdapterTargets: return Language.CA_RadarReference_HelpTexts_4;
            case State.ViewResult: return Language.CA_RadarReference_HelpTexts_5;
            // Texts 6 and 7 are chosen by whether the parallelism angle is still within tolerance.
            case State.AdjustRadarAdapter:
                {
                    if (IsCurrentMeasurementValid(AdjustedParallelismAngleDeg)) return Language.CA_RadarReference_HelpTexts_6;
                    return Language.CA_RadarReference_HelpTexts_7;
                }
            default: return string.Empty;
        }
    }

    /// <summary>
    /// Prefers a reference axle from the after frame and falls back to the before frame. An axle
    /// counts only when it is flagged ReferenceAxle and its OutOfSquare is not NaN. Returns null
    /// when neither frame has one.
    /// </summary>
    private static IMeasureAxle GetReferenceAxle()
    {
        IMeasureAxle referenceAxle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.Axles.FirstOrDefault(x =>
            x.ReferenceAxle && !double.IsNaN(x.OutOfSquare));
        if (referenceAxle is null)
        {
            referenceAxle =
                Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles.FirstOrDefault(x =>
                    x.ReferenceAxle && !double.IsNaN(x.OutOfSquare));
        }
        return referenceAxle;
    }

    /// <summary>
    /// Init and PrerequisitesNotMet are permitted only from Idle, so the machine must be in Idle
    /// when this runs. Reset runs before either trigger so that the feed, ids and calculation are
    /// fresh when Notice is entered. A missing reference axle sends the flow straight to Exit.
    /// </summary>
    public override async Task ActivateAsync()
    {
        await base.ActivateAsync();
        ConversionValues = Enum.GetValues(typeof(State)).Cast<State>()
            .ToDictionary(state => state.ToString(), StateToIndex);
        Reset();
        _referenceAxle = GetReferenceAxle();
        if (_referenceAxle is null)
        {
            await StateMachine.FireAsync(Trigger.PrerequisitesNotMet);
        }
        else
        {
            await StateMachine.FireAsync(Trigger.Init);
        }


        Global.HelpSystemService.SetBookmark(CamAlignerBookMark.AdasRadarReference);
    }
}
