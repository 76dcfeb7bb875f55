/*
 * Drives a guided runout measurement with a Stateless state machine. The user aligns, measures at
 * two positions, makes two adjust rounds and does a final verify, and each step moves on with a
 * button click reported in a camera message. OnCameraMessage checks each message, stores its
 * parsed data in _cameraData under the current state and fires a trigger; the entry method of the
 * next state then reads those stored values. The goal is the mean of the first two angles: the
 * adjust steps show the smoothed signed distance to it, and the final check compares the remaining
 * distance with ToleranceMmm. After each message from the selected camera, that camera's LED
 * configuration is refreshed to match the state the flow is now in.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CALVENIA.CamAligner.HtmlContainerUtils.RunoutNormal;
using CALVENIA.CamAligner.Sound;
using CALVENIA.HomeBase.Interfaces;
using Stateless;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Math.Extensions;
using static CALVENIA.CamAligner.Global;

namespace CALVENIA.CamAligner.Pages.RunoutNormal;

using Math = System.Math;

/// <summary>
/// Subclasses MeasurementFlowViewModelBase with the runout states and triggers; the overrides near
/// the end supply help texts, views and a mapping between states and step indexes.
/// </summary>
internal class RunoutNormalCalibrationPage_ViewModel : MeasurementFlowViewModelBase<RunoutNormalCalibrationPage_ViewModel.States, RunoutNormalCalibrationPage_ViewModel.Trigger>
{
    #region htmlContainerKeys

    private RunoutNormalViewMode _htmlSequence;
    /// <summary>
    /// Equality margin for the double setters below; a change smaller than this raises no
    /// PropertyChanged.
    /// </summary>
    private const double FloatingPointComparisonTolerance = 0.0001;
    /// <summary>
    /// Latest parsed camera data per state. OnCameraMessage writes it before firing a trigger, and
    /// the entry methods and IsWithinLimits read it; it is cleared when step 1 is entered.
    /// </summary>
    private readonly IDictionary<States, CameraDataMessage> _cameraData = new Dictionary<States, CameraDataMessage>();
    /// <summary>
    /// Goal angle in radians, the mean of the step 1 and step 2 angles. It is set in
    /// EnterStep2RotateAndMeasure_calc and compared against in every later step.
    /// </summary>
    private double _goalValueRadians;

    public RunoutNormalViewMode HtmlSequence
    {
        get => _htmlSequence;
        set
        {
            if (HtmlSequence == value)
                return;
            _htmlSequence = value;
            NotifyPropertyChanged(nameof(HtmlSequence));
        }
    }

    #endregion

    /// <summary>
    /// Maps each state name to its step index; every constructor call rebuilds it with the same
    /// content.
    /// </summary>
    internal static Dictionary<string, int> ConversionValues;
    /// <summary>
    /// Camera whose click completed step 1. It is null before that and set to -1 once a result
    /// state handles that camera's message.
    /// </summary>
    private int? _selectedCameraId;
    /// <summary>
    /// When true, ValidClick rejects clicks. The adjust steps set it while the smoothed value is
    /// beyond ±0.2, and entry to step 4 or step 6 clears it, as does step 1 through InitVariables.
    /// </summary>
    private bool _isButtonClickDisabled;
    /// <summary>
    /// Last red LED behaviour sent to the selected camera, kept so a configuration is sent only
    /// when the behaviour changes.
    /// </summary>
    private RedLedBehaviour _ledBehaivour = RedLedBehaviour.Off;
    /// <summary>
    /// Target type of the selecting click in step 1; later messages pass ValidMessage only when
    /// their target is among these flags.
    /// </summary>
    private TargetType _selectedTargetType = TargetType.All;
    private double _adjustValueMmm;

    /// <summary>
    /// Signed distance to the goal shown during the adjust steps, smoothed over successive
    /// readings; its sign picks the red LED pattern and its size can lock clicks.
    /// </summary>
    public double FilteredAdjustValueMmm
    {
        get => _adjustValueMmm;
        set
        {
            if (Math.Abs(FilteredAdjustValueMmm - value) < FloatingPointComparisonTolerance)
                return;
            // Averages with the previous value rather than replacing it: stored 0.15 and set 0.3
            // gives (0.15 + 0.3) / 2 = 0.225.
            _adjustValueMmm = (FilteredAdjustValueMmm + value) / 2;
            NotifyPropertyChanged(nameof(FilteredAdjustValueMmm));
        }
    }

    private double _resultValueMmm;
    private string _resultSymbol;

    /// <summary>
    /// Signed final distance from the goal, set on entry to either result state.
    /// </summary>
    public double ResultValueMmm
    {
        get => _resultValueMmm;
        set
        {
            if (Math.Abs(ResultValueMmm - value) < FloatingPointComparisonTolerance)
                return;

            _resultValueMmm = value;
            NotifyPropertyChanged(nameof(ResultValueMmm));
        }
    }

    /// <summary>
    /// Bound for the absolute final distance; IsWithinLimits passes only when the distance is
    /// strictly below it.
    /// </summary>
    private double _toleranceMmm = 0.21;

    public double ToleranceMmm
    {
        get => _toleranceMmm;
        set
        {
            if (Math.Abs(ToleranceMmm - value) < FloatingPointComparisonTolerance)
                return;
            _toleranceMmm = value;
            NotifyPropertyChanged(nameof(ToleranceMmm));
        }
    }

    public string ResultSymbol
    {
        get => _resultSymbol;
        set
        {
            if (ResultSymbol == value)
                return;

            _resultSymbol = value;
            NotifyPropertyChanged(nameof(ResultSymbol));
        }
    }

    private bool _shouldShowBargraphValue = true;

    /// <summary>
    /// Set true when the selected camera sends a usable reading in an adjust step, and false when
    /// it sends one without an accepted target.
    /// </summary>
    public bool ShouldShowBargraphValue
    {
        get => _shouldShowBargraphValue;
        set
        {
            if (_shouldShowBargraphValue == value)
                return;

            _shouldShowBargraphValue = value;
            NotifyPropertyChanged(nameof(ShouldShowBargraphValue));
        }
    }

    /// <summary>
    /// Starts in Idle; the flow begins only when ActivateAsync fires Init.
    /// </summary>
    public RunoutNormalCalibrationPage_ViewModel() : base(States.Idle, Trigger.Idle, "main")
    {
        SetupStateMachine();

        // Every States member gets an entry: for example "Step2RotateAndMeasure_calc" maps to 2,
        // and "Exit" maps to 0.
        ConversionValues = Enum.GetValues(typeof(States)).Cast<States>()
            .ToDictionary(state => state.ToString(), StateToIndex);
    }

    private void SetupStateMachine()
    {
        // Leaving Idle subscribes to camera messages and re-entering it unsubscribes, so
        // OnCameraMessage runs only while the flow is active. Every other configured state permits
        // Trigger.Idle back here.
        StateMachine.Configure(States.Idle)
            .Permit(Trigger.Init, States.Step1AlignFirstKnob)
            .OnEntry(UnSubscribeFromCameraFeed)
            .OnExit(SubscribeToCameraFeed)
        ;

        StateMachine.Configure(States.Step1AlignFirstKnob)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ButtonPressed, States.Step2RotateAndMeasure)
            .OnEntry(EnterStep1AlignFirstKnob)
        ;

        StateMachine.Configure(States.Step2RotateAndMeasure)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ButtonPressed, States.Step2RotateAndMeasure_calc)
            .OnEntry(EnterStep2RotateAndMeasure)
        ;

        // Being a substate of Step2RotateAndMeasure, entering it from that state does not re-run
        // the step 2 entry method. Its own entry computes the goal and fires CalculationComplete
        // on to Step3Adjust.
        StateMachine.Configure(States.Step2RotateAndMeasure_calc)
            .Permit(Trigger.Idle, States.Idle)
            .SubstateOf(States.Step2RotateAndMeasure)
            .Permit(Trigger.CalculationComplete, States.Step3Adjust)
            .OnEntry(EnterStep2RotateAndMeasure_calc)
        ;

        // ValueReceived re-enters the state, so EnterStep3Adjust recomputes the adjust value for
        // each new reading.
        StateMachine.Configure(States.Step3Adjust)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ButtonPressed, States.Step4RotateAndVerify)
            .PermitReentry(Trigger.ValueReceived)
            .OnEntry(EnterStep3Adjust)
        ;

        StateMachine.Configure(States.Step4RotateAndVerify)
            .Permit(Trigger.Idle, States.Idle)
            .PermitIf(Trigger.ButtonPressed, States.Step5Adjust)
            .OnEntry(EnterStep4RotateAndVerify)
        ;

        StateMachine.Configure(States.Step5Adjust)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ButtonPressed, States.Step6RotateAndVerify)
            .PermitReentry(Trigger.ValueReceived)
            .OnEntry(EnterStep5Adjust)
        ;

        // Both guards use IsWithinLimits on the step 6 reading that OnCameraMessage stores just
        // before firing, and they are complementary, so exactly one destination applies.
        StateMachine.Configure(States.Step6RotateAndVerify)
            .Permit(Trigger.Idle, States.Idle)
            .PermitIf(Trigger.ButtonPressed, States.Step6RotateAndVerify_ok, IsWithinLimits)
            .PermitIf(Trigger.ButtonPressed, States.Step6RotateAndVerify_notOk, () => !IsWithinLimits())
            .OnEntry(EnterStep6RotateAndVerify)
        ;

        // From either result state a click restarts at step 1, whose entry clears all stored data.
        StateMachine.Configure(States.Step6RotateAndVerify_ok)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ButtonPressed, States.Step1AlignFirstKnob)
            .OnEntry(EnterStep6RotateAndVerify_ok)
        ;

        StateMachine.Configure(States.Step6RotateAndVerify_notOk)
            .Permit(Trigger.Idle, States.Idle)
            .Permit(Trigger.ButtonPressed, States.Step1AlignFirstKnob)
            .OnEntry(EnterStep6RotateAndVerify_notOk)
        ;

        StateMachine.Configure(States.Exit)
            .Permit(Trigger.Idle, States.Idle)
            .OnEntry(Exit);

        // Outside Release mode, each transition is logged to the console. The machine's diagram is
        // also written in DOT form to a file under the working directory, replacing any earlier
        // one.
        if (Global.CurrentRunMode != RunMode.Release)
        {
            StateMachine.OnTransitioned(t =>
            {
                Console.WriteLine(
                    $"Runout FSM OnTransitioned: {t.Source} -> {t.Destination} via {t.Trigger}({string.Join(", ", t.Parameters)})");
            });

            var runoutNormalUmlGraph = Stateless.Graph.UmlDotGraph.Format(StateMachine.GetInfo());
            Directory.CreateDirectory("StateMachineUMLs");
            File.WriteAllText("StateMachineUMLs/RunoutNormalUMLGraph.txt", runoutNormalUmlGraph);
        }
    }

    #region state-methods

    private void EnterStep1AlignFirstKnob()
    {
        // Clears stored data and the selection, then applies a configuration with target type All
        // and the red LED off.
        InitVariables();

        var config = new CameraConfiguration.Builder()
            .WithDefaultCameraRule()
            .WithCameraRuleTarget(TargetType.All)
            .WithExternalGreenLedControl(false, false)
            .WithRedLedState(RedLedBehaviour.Off)
            .Build();

        DeviceService.ApplyCameraConfiguration(config);

        setHtmlAction(StateMachine.State);
    }

    private void EnterStep2RotateAndMeasure()
    {
        setHtmlAction(StateMachine.State);
    }

    private void EnterStep2RotateAndMeasure_calc()
    {
        // Both entries exist here because OnCameraMessage stores the step 1 and step 2 data before
        // firing the triggers that lead to this state.
        var firstMmm = _cameraData[States.Step1AlignFirstKnob].T.Alfa;
        var secondMmm = _cameraData[States.Step2RotateAndMeasure].T.Alfa;

        // Example: angles of 0.010 and 0.014 radians give a goal of 0.012.
        _goalValueRadians = MeanValue(firstMmm, secondMmm);

        var message =
            $"First Mmm: {firstMmm.ToMmmFromRad()}, Second Mmm: {secondMmm.ToMmmFromRad()}, Goal Mmm: {_goalValueRadians.ToMmmFromRad()}";
        Logger?.Information(message);

        // Firing from this entry method moves the flow straight on, so the calc state is passed
        // through without waiting for input.
        StateMachine.Fire(Trigger.CalculationComplete);
    }

    private void EnterStep3Adjust(StateMachine<States, Trigger>.Transition transition)
    {
        // A re-entry from ValueReceived keeps the current view; only the first entry sets it.
        if (!transition.IsReentry)
        {
            setHtmlAction(StateMachine.State);
        }

        // While previewing, only the view is set.
        if (IsPreviewing)
            return;

        // On first entry no step 3 reading exists yet, so nothing is computed until
        // OnCameraMessage stores one and fires ValueReceived.
        if (!_cameraData.ContainsKey(States.Step3Adjust))
        {
            return;
        }

        var currentMmm = _cameraData[States.Step3Adjust].T.Alfa;
        // Positive when the current angle lies above the goal; the radian difference is converted
        // with ToMmmFromRad before filtering.
        var adjustValueMmm = DiffValue(currentMmm, _goalValueRadians).ToMmmFromRad();

        var message =
            $"Current Mmm: {currentMmm.ToMmmFromRad()}, Goal Mmm: {_goalValueRadians.ToMmmFromRad()}";
        Logger?.Information(message);

        FilteredAdjustValueMmm = adjustValueMmm;
        // Locks clicks while the smoothed value is beyond ±0.2: 0.225 locks, 0.15 does not. While
        // locked, a click fails ValidClick and OnCameraMessage treats it as an ordinary reading.
        _isButtonClickDisabled = IsOutsideAdjustLimits();
    }

    private void EnterStep4RotateAndVerify()
    {
        // Re-enables clicks that step 3 may have locked, so this step's click can register.
        _isButtonClickDisabled = false;
        setHtmlAction(StateMachine.State);
    }

    #region Funcs

    private void EnterStep6RotateAndVerify_ok()
    {
        // Uses the step 6 reading stored just before the ButtonPressed that selected this state.
        // The result keeps its sign, unlike the absolute test in IsWithinLimits.
        var step6RotateAndVerifyMmm = _cameraData[States.Step6RotateAndVerify].T.Alfa;
        ResultValueMmm = DiffValue(step6RotateAndVerifyMmm, _goalValueRadians).ToMmmFromRad();
        ResultSymbol = "ok"; // implies that the calibration was successful
        Logger?.Information($"ResultValueMmm:{ResultValueMmm} ResultSymbol:{ResultSymbol}");

        setHtmlAction(StateMachine.State);
    }

    private void EnterStep6RotateAndVerify_notOk()
    {
        var step6RotateAndVerifyMmm = _cameraData[States.Step6RotateAndVerify].T.Alfa;
        ResultValueMmm = DiffValue(step6RotateAndVerifyMmm, _goalValueRadians).ToMmmFromRad();
        ResultSymbol = "fail"; // implies that the calibration was not successful
        Logger?.Information($"ResultValueMmm:{ResultValueMmm} ResultSymbol:{ResultSymbol}");

        setHtmlAction(StateMachine.State);
    }

    /// <summary>
    /// Same steps as EnterStep3Adjust, reading the step 5 data instead.
    /// </summary>
    private void EnterStep5Adjust(StateMachine<States, Trigger>.Transition transition)
    {
        if (!transition.IsReentry)
        {
            setHtmlAction(StateMachine.State);
        }

        if (IsPreviewing)
            return;

        if (!_cameraData.ContainsKey(States.Step5Adjust))
            return;

        var currentMmm = _cameraData[States.Step5Adjust].T.Alfa;
        var adjustValueMmm = DiffValue(currentMmm, _goalValueRadians).ToMmmFromRad();

        var message =
            $"Current Mmm: {currentMmm.ToMmmFromRad()}, Goal Mmm: {_goalValueRadians.ToMmmFromRad()}";
        Logger?.Information(message);

        FilteredAdjustValueMmm = adjustValueMmm;
        _isButtonClickDisabled = IsOutsideAdjustLimits();
    }

    private void EnterStep6RotateAndVerify()
    {
        // Re-enables clicks that step 5 may have locked.
        _isButtonClickDisabled = false;
        setHtmlAction(StateMachine.State);
    }

    private void EnterStep7Complete()
    {
        setHtmlAction(StateMachine.State);
    }

    #endregion

    #endregion

    private void SubscribeToCameraFeed()
    {
        DeviceService.CameraMessage += OnCameraMessage;
    }

    private void UnSubscribeFromCameraFeed()
    {
        DeviceService.CameraMessage -= OnCameraMessage;
    }

    #region helpers

    /// <summary>
    /// Applied after step 1 selects a camera, with all six target flags false;
    /// SetAllTargetsValidForAllCameras reverses it in the result states.
    /// </summary>
    private void SetAllTargetsInvalidForAllCameras()
    {
        var config = new CameraConfiguration.Builder()
            .WithCameraRuleTargets(false, false, false, false, false, false) // INVALID
            .Build();

        DeviceService.ApplyCameraConfiguration(config);
    }

    private void SetAllTargetsValidForAllCameras()
    {
        var config = new CameraConfiguration.Builder()
            .WithCameraRuleTargets(true, true, true, true, true, true) // VALID
            .Build();

        DeviceService.ApplyCameraConfiguration(config);
    }

    /// <summary>
    /// Chooses the red LED pattern for the current state. In an adjust step with the bargraph value
    /// shown and a stored reading inside ToleranceMmm, the case breaks out to the final Off.
    /// Otherwise an adjust step gives BrightOnly above 0 and DarkOnly at 0 or below.
    /// </summary>
    private RedLedBehaviour GetRedLedBehavior()
    {
        switch (StateMachine.State)
        {
            case States.Step2RotateAndMeasure: // Fall through
            case States.Step4RotateAndVerify:
            case States.Step6RotateAndVerify:
                return RedLedBehaviour.DarkAndNotLighted;
            // The ContainsKey test must come before IsWithinLimits, which indexes _cameraData by
            // the current state and would throw without that entry.
            case States.Step3Adjust when ShouldShowBargraphValue && _cameraData.ContainsKey(States.Step3Adjust) &&
                                         IsWithinLimits():
            case States.Step5Adjust when ShouldShowBargraphValue && _cameraData.ContainsKey(States.Step5Adjust) &&
                                         IsWithinLimits():
                break;
            case States.Step3Adjust:
            case States.Step5Adjust:
                return FilteredAdjustValueMmm > 0 ? RedLedBehaviour.BrightOnly : RedLedBehaviour.DarkOnly;
            case States.Step6RotateAndVerify_notOk:
                return RedLedBehaviour.On;
            default:
                return RedLedBehaviour.Off;
        }

        return RedLedBehaviour.Off;
    }

    /// <summary>
    /// External green LED control is requested only in the two result states.
    /// </summary>
    private bool ShouldUseExternalGreenLedControl()
    {
        var greenLedControlPossible = new[]
        {
            States.Step6RotateAndVerify_ok,
            States.Step6RotateAndVerify_notOk
        }.Contains(StateMachine.State);

        return greenLedControlPossible;
    }

    /// <summary>
    /// Sends a configuration to the message's camera only when the red LED behaviour has changed,
    /// rather than once per message. The green LED's second argument is true only in the ok result
    /// state.
    /// </summary>
    private void UpdateSelectedCameraConfiguration(CameraMessage message)
    {
        var ledBehavior = GetRedLedBehavior();
        if (ledBehavior == _ledBehaivour)
            return;

        _ledBehaivour = ledBehavior;

        var config = new CameraConfiguration.Builder()
            .WithCameraRuleTarget(_selectedTargetType)
            .WithRedLedState(_ledBehaivour)
            .WithExternalGreenLedControl(ShouldUseExternalGreenLedControl(),
                StateMachine.State == States.Step6RotateAndVerify_ok)
            .Build();

        DeviceService.ApplyCameraConfiguration(config, message.Id);
    }

    #endregion

    private void OnCameraMessage(object sender, CameraMessage e)
    {
        // Computed before any transition fires. In step 1 no camera is selected yet, so this is
        // false even for the selecting message.
        var isTriggerSender = e.Id == _selectedCameraId;
        switch (StateMachine.State)
        {
            case States.Step1AlignFirstKnob:
                if (ValidClick(e))
                {
                    // The first valid click picks the camera and target type that later steps
                    // accept messages from.
                    _selectedCameraId = e.Id;
                    _selectedTargetType = e.ParsedData.T.Target;

                    SetAllTargetsInvalidForAllCameras();

                    _cameraData[StateMachine.State] = e.ParsedData;
                    StateMachine.Fire(Trigger.ButtonPressed);
                }

                break;
            case States.Step2RotateAndMeasure:
                if (ValidClick(e))
                {
                    _cameraData[StateMachine.State] = e.ParsedData;
                    StateMachine.Fire(Trigger.ButtonPressed);
                }

                break;
            case States.Step3Adjust:
                if (ValidClick(e))
                {
                    _cameraData[StateMachine.State] = e.ParsedData;
                    StateMachine.Fire(Trigger.ButtonPressed);
                }
                else if (ValidMessage(e))
                {
                    // Not a valid click but a usable reading from the selected camera, so it is
                    // stored, the bargraph value is shown and the state is re-entered to
                    // recompute.
                    _cameraData[StateMachine.State] = e.ParsedData;
                    ShouldShowBargraphValue = true;
                    StateMachine.Fire(Trigger.ValueReceived);
                }
                else if (isTriggerSender)
                {
                    // From the selected camera but without an accepted target, so the bargraph
                    // value is hidden.
                    ShouldShowBargraphValue = false;
                }

                break;
            case States.Step4RotateAndVerify:
                if (ValidClick(e))
                {
                    _cameraData[StateMachine.State] = e.ParsedData;
                    StateMachine.Fire(Trigger.ButtonPressed);
                }

                break;
            case States.Step6RotateAndVerify_ok:
            case States.Step6RotateAndVerify_notOk:
                // Once the selected camera reports after the result is shown, the initial
                // selection and all targets are restored.
                if (isTriggerSender)
                {
                    _selectedTargetType = TargetType.All;
                    _selectedCameraId = -1;
                    SetAllTargetsValidForAllCameras();
                }

                // Unlike ValidClick, any camera's click counts here, with no target check and no
                // click lock.
                if (e.ParsedData.Misc.ButtonStateChanged && e.ParsedData.Misc.Clicked)
                {
                    Player.Beep();
                    StateMachine.Fire(Trigger.ButtonPressed);
                }

                break;
            case States.Step5Adjust:
                if (ValidClick(e))
                {
                    _cameraData[StateMachine.State] = e.ParsedData;
                    StateMachine.Fire(Trigger.ButtonPressed);
                }
                else if (ValidMessage(e))
                {
                    _cameraData[StateMachine.State] = e.ParsedData;
                    ShouldShowBargraphValue = true;
                    StateMachine.Fire(Trigger.ValueReceived);
                }
                else if (isTriggerSender)
                {
                    ShouldShowBargraphValue = false;
                }

                break;
            case States.Step6RotateAndVerify:
                if (ValidClick(e))
                {
                    _cameraData[StateMachine.State] = e.ParsedData;
                    StateMachine.Fire(Trigger.ButtonPressed);
                }

                break;
            case States.Step7Complete:
                if (ValidClick(e))
                {
                    _cameraData[StateMachine.State] = e.ParsedData;
                    StateMachine.Fire(Trigger.ButtonPressed);
                }

                break;
        }

        // Runs after the switch, so the LED configuration follows the state that any fired trigger
        // led to.
        if (isTriggerSender)
            UpdateSelectedCameraConfiguration(e);
    }

    /// <summary>
    /// A valid click beeps as a side effect, so each call that accepts a click produces one beep.
    /// </summary>
    private bool ValidClick(CameraMessage e)
    {
        var validClick = ValidMessage(e) && e.ParsedData.Misc.ButtonStateChanged && e.ParsedData.Misc.Clicked &&
                         !_isButtonClickDisabled;
        if (validClick)
            Player.Beep();

        return validClick;
    }

    /// <summary>
    /// In step 1 any message with a target passes; later, only messages from the selected camera
    /// whose target is among the selected target flags pass.
    /// </summary>
    private bool ValidMessage(CameraMessage e)
    {
        if (!e.ParsedData.GotTarget)
            return false;

        if (StateMachine.IsInState(States.Step1AlignFirstKnob)) // No checks if we are setting the first knob
            return true;

        var isTriggerSender = e.Id == _selectedCameraId;
        var triggerTargetValid = _selectedTargetType.HasFlag(e.ParsedData.T.Target);

        return isTriggerSender && triggerTargetValid;
    }

    /// <summary>
    /// Signed a − b, or its magnitude when absolute is true: (0.010, 0.012) gives -0.002, or 0.002.
    /// </summary>
    private static double DiffValue(double valueA, double valueB, bool absolute = false)
    {
        var diff = valueA - valueB;
        return absolute ? Math.Abs(diff) : diff;
    }

    /// <summary>
    /// Plain average of the two values, optionally returned as a magnitude.
    /// </summary>
    private static double MeanValue(double valueA, double valueB, bool absolute = false)
    {
        var mean = (valueA + valueB) / 2;
        return absolute ? Math.Abs(mean) : mean;
    }

    /// <summary>
    /// Reads the stored reading for the current state, so that entry must exist. With the default
    /// tolerance, a distance of 0.15 passes and 0.21 fails.
    /// </summary>
    private bool IsWithinLimits()
    {
        return DiffValue(_cameraData[StateMachine.State].T.Alfa, _goalValueRadians, true).ToMmmFromRad() < ToleranceMmm;
    }

    /// <summary>
    /// True only strictly beyond ±0.2; exactly 0.2 or -0.2 still allows clicks.
    /// </summary>
    private bool IsOutsideAdjustLimits()
    {
        return FilteredAdjustValueMmm > 0.2 || FilteredAdjustValueMmm < -0.2;
    }

    /// <summary>
    /// Init moves from Idle to step 1: leaving Idle subscribes to camera messages, and entering
    /// step 1 resets the flow.
    /// </summary>
    public override async Task ActivateAsync()
    {
        await base.ActivateAsync();
        await StateMachine.FireAsync(Trigger.Init);
        HelpSystemService.SetBookmark(CamAlignerBookMark.Runout);
    }

    /// <summary>
    /// Resetting the cached LED to Off means the next non-Off behaviour gets sent. Clearing the
    /// camera id means no message counts as the selected camera's until step 1 completes.
    /// </summary>
    private void InitVariables()
    {
        _isButtonClickDisabled = false;
        _ledBehaivour = RedLedBehaviour.Off;

        _cameraData.Clear();
        _selectedCameraId = null;
    }

    #region PlayBackStuff

    /// <summary>
    /// The numeric values are not in step order (Step3Adjust is 4, Step4RotateAndVerify is 6);
    /// StateToIndex and IndexToStates carry the step order instead.
    /// </summary>
    public enum States
    {
        Idle,
        Step1AlignFirstKnob,
        Step2RotateAndMeasure,
        Step2RotateAndMeasure_calc,
        Step3Adjust,
        Step5Adjust,
        Step4RotateAndVerify,
        Step6RotateAndVerify_ok,
        Step6RotateAndVerify_notOk,
        Step6RotateAndVerify = 10,
        Step7Complete = 13,
        Exit = -1
    }

    public enum Trigger
    {
        Idle,
        Init,
        ButtonPressed,
        ValueReceived,
        Next,
        CalculationComplete
    }

    /// <summary>
    /// Idle, the calc substate and Exit do not count as steps.
    /// </summary>
    protected override bool StateIsStep(States state)
    {
        switch (state)
        {
            case States.Step1AlignFirstKnob:
            case States.Step2RotateAndMeasure:
            case States.Step3Adjust:
            case States.Step5Adjust:
            case States.Step4RotateAndVerify:
            case States.Step6RotateAndVerify_ok:
            case States.Step6RotateAndVerify_notOk:
            case States.Step6RotateAndVerify:
            case States.Step7Complete:
                return true;

            default:
                return false;
        }
    }

    /// <summary>
    /// The calc substate shares the step 2 text, and all three ending states share text 7; non-step
    /// states get an empty string.
    /// </summary>
    protected override string FetchInstruction(States state)
    {
        switch (state)
        {
            case States.Step1AlignFirstKnob:
                return Language.CA_RunOut_HelpTexts_1;
            case States.Step2RotateAndMeasure:
            case States.Step2RotateAndMeasure_calc:
                return Language.CA_RunOut_HelpTexts_2;
            case States.Step3Adjust:
                return Language.CA_RunOut_HelpTexts_3;
            case States.Step5Adjust:
                return Language.CA_RunOut_HelpTexts_5;
            case States.Step4RotateAndVerify:
                return Language.CA_RunOut_HelpTexts_4;
            case States.Step6RotateAndVerify_ok:
                return Language.CA_RunOut_HelpTexts_7;
            case States.Step6RotateAndVerify_notOk:
                return Language.CA_RunOut_HelpTexts_7;
            case States.Step6RotateAndVerify:
                return Language.CA_RunOut_HelpTexts_6;
            case States.Step7Complete:
                return Language.CA_RunOut_HelpTexts_7;
            default:
                return string.Empty;
        }
    }

    protected override void SetHtmlPreview(States state)
    {
        setHtmlAction(state);
    }


    /// <summary>
    /// Turns the HTML container on and picks the view; states without a view, such as Idle, the
    /// calc substate and Exit, turn it off again.
    /// </summary>
    protected void setHtmlAction(States state)
    {
        IsHtmlContainerActive = true;

        switch (state)
        {
            case States.Step1AlignFirstKnob:
                HtmlSequence = RunoutNormalViewMode.showRunout;
                break;
            case States.Step2RotateAndMeasure:
                HtmlSequence = RunoutNormalViewMode.showRunout90deg;
                break;
            case States.Step3Adjust:
                HtmlSequence = RunoutNormalViewMode.showBargraph;
                break;
            case States.Step5Adjust:
                HtmlSequence = RunoutNormalViewMode.showBargraph5;
                break;
            case States.Step4RotateAndVerify:
                HtmlSequence = RunoutNormalViewMode.showRunoutAdjustBlackKnobStraightUp;
                break;
            case States.Step6RotateAndVerify_ok:
                HtmlSequence = RunoutNormalViewMode.showRunoutComplete;
                break;
            case States.Step6RotateAndVerify_notOk:
                HtmlSequence = RunoutNormalViewMode.showRunoutComplete;
                break;
            case States.Step6RotateAndVerify:
                HtmlSequence = RunoutNormalViewMode.showRunout6;
                break;
            case States.Step7Complete:
                HtmlSequence = RunoutNormalViewMode.showRunoutComplete;
                break;
            default:
                IsHtmlContainerActive = false;
                break;
        }
    }

    /// <summary>
    /// Index 7 maps to Step7Complete, while StateToIndex sends both result states to 7; unknown
    /// indexes fall back to Idle.
    /// </summary>
    protected override States IndexToStates(int index)
    {
        switch (index)
        {
            case 0:
                return States.Idle;
            case 1:
                return States.Step1AlignFirstKnob;
            case 2:
                return States.Step2RotateAndMeasure;
            case 3:
                return States.Step3Adjust;
            case 4:
                return States.Step4RotateAndVerify;
            case 5:
                return States.Step5Adjust;
            case 6:
                return States.Step6RotateAndVerify;
            case 7:
                return States.Step7Complete;
            default:
                return States.Idle;
        }
    }

    /// <summary>
    /// The calc substate shares index 2 with its parent and both result states share 7;
    /// Step7Complete, Exit and other unlisted states give 0.
    /// </summary>
    protected override int StateToIndex(States state)
    {
        switch (state)
        {
            case States.Idle:
                return 0;
            case States.Step1AlignFirstKnob:
                return 1;
            case States.Step2RotateAndMeasure:
            case States.Step2RotateAndMeasure_calc:
                return 2;
            case States.Step3Adjust:
                return 3;
            case States.Step4RotateAndVerify:
                return 4;
            case States.Step5Adjust:
                return 5;
            case States.Step6RotateAndVerify:
                return 6;
            case States.Step6RotateAndVerify_ok:
            case States.Step6RotateAndVerify_notOk:
                return 7;
            default:
                return 0;
        }
    }

    #endregion
}
