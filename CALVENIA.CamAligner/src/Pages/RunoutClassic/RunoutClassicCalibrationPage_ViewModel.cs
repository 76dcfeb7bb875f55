/*
 * Runs a guided four-step runout calibration driven by camera messages, using a Stateless state
 * machine. Activation fires Init, which leaves Idle, subscribes OnCameraMessage to the device feed
 * and enters step 1. From then on, each incoming CameraMessage is routed by the current state,
 * stored in _cameraData under that state, and a trigger is fired to advance. Readings from steps 1
 * and 2 are averaged into a goal angle, step 3 streams the live deviation from that goal, and step
 * 4 compares a final reading with ToleranceMmm to pick the ok or notOk result state. Each state
 * entry also picks the HTML view, and messages from the selected camera refresh that camera's LED
 * configuration.
 */
using CALVENIA.CamAligner.HtmlContainerUtils.RunoutClassic;
using Stateless;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Controller.Enums;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.RunoutClassic
{
    using Math = System.Math;

    internal class RunoutClassicCalibrationPage_ViewModel : MeasurementFlowViewModelBase<RunoutClassicCalibrationPage_ViewModel.States, RunoutClassicCalibrationPage_ViewModel.Trigger>
    {
        /// <summary>
        /// Step2RotateAndMeasure_calc and the two Step4 result states are configured as substates,
        /// so StateToIndex folds them into their parent's index; Exit is the only negative value.
        /// </summary>
        public enum States
        {
            Idle,
            Step1AlignFirstKnob,
            Step2RotateAndMeasure,
            Step2RotateAndMeasure_calc,
            Step3Adjust,
            Step4RotateAndVerify,
            Step4RotateAndVerify_ok,
            Step4RotateAndVerify_notOk,
            Exit = -1,
        }

        /// <summary>
        /// Idle is permitted from every step state to abort back to Idle, and ValueReceived is only
        /// permitted as a re-entry of Step3Adjust.
        /// </summary>
        public enum Trigger
        {
            Idle,
            Init,
            ButtonPressed,
            ValueReceived,
            Next,
            CalculationComplete
        }

        #region Properties

        private RunoutClassicViewMode _htmlSequence;
        /// <summary>
        /// Raises a change notification only when the view mode actually changes, so entering a
        /// state that already shows the same view does not notify again.
        /// </summary>
        public RunoutClassicViewMode HtmlSequence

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

        // add filtered values to avoid constant updates of no real interest to user
        private const double FloatingPointComparisonTolerance = 1e-4;

        /// <summary>
        /// Goal angle in radians, the mean of the step 1 and step 2 readings; every deviation
        /// computed in steps 3 and 4 is measured against it.
        /// </summary>
        private double _goalValueRadians;
        /// <summary>
        /// Maps each state's name to its StateToIndex value; it is static and rebuilt by every
        /// constructor call.
        /// </summary>
        internal static Dictionary<string, int> ConversionValues;

        /// <summary>
        /// Holds the last accepted reading for each state in which it was taken. The step 1 and
        /// step 2 entries feed the goal, the Step3Adjust entry is overwritten by each live message,
        /// and the Step4RotateAndVerify entry is read by the guards and the result states. Reading
        /// a missing key throws, so readers rely on the state order having stored the value first.
        /// </summary>
        private readonly IDictionary<States, CameraDataMessage> _cameraData =
            new Dictionary<States, CameraDataMessage>();

        /// <summary>
        /// Null until step 1 accepts a click; a result state sets it to -1, and Reset sets it back
        /// to null.
        /// </summary>
        private int? _selectedCameraId = null;
        private TargetType _selectedTargetType = (TargetType)255;
        /// <summary>
        /// Last green/red LED combination sent to the selected camera, compared in
        /// UpdateSelectedCameraConfiguration to skip sending the same configuration again.
        /// </summary>
        private string _appliedLedKey;

        /// <summary>
        /// True while the filtered step 3 deviation is beyond ±0.2, which makes ValidClick reject
        /// clicks so Step3Adjust cannot be left; cleared on entering step 4 and on activation.
        /// </summary>
        private bool _isButtonClickDisabled;

        private double _adjustValueMmm;
        public double FilteredAdjustValueMmm
        {
            get => _adjustValueMmm;
            set
            {
                // Changes smaller than the tolerance are dropped, and larger ones move the stored
                // value halfway toward the new one. For example, starting from 0.10, a new 0.30
                // stores 0.20, and a following 0.30 stores 0.25, so the displayed value settles
                // gradually.
                if (Math.Abs(FilteredAdjustValueMmm - value) < FloatingPointComparisonTolerance)
                    return;
                _adjustValueMmm = (FilteredAdjustValueMmm + value) / 2;
                NotifyPropertyChanged(nameof(FilteredAdjustValueMmm));
            }
        }

        private double _resultValueMmm;
        public double ResultValueMmm
        {
            get => _resultValueMmm;
            set
            {
                // Changes below the tolerance are ignored, so no change notification is raised for
                // them.
                if (Math.Abs(ResultValueMmm - value) < FloatingPointComparisonTolerance)
                {
                    return;
                }

                _resultValueMmm = value;
                NotifyPropertyChanged(nameof(ResultValueMmm));
            }

        }

        /// <summary>
        /// Default acceptance limit for step 4: IsWithinLimits requires the absolute deviation to
        /// be strictly below it.
        /// </summary>
        private double _toleranceMmm = 0.21;
        public double ToleranceMmm
        {
            get => _toleranceMmm;
            set
            {
                if (Math.Abs(ToleranceMmm - value) < FloatingPointComparisonTolerance)
                {
                    return;
                }

                _toleranceMmm = value;
                NotifyPropertyChanged(nameof(ToleranceMmm));
            }

        }

        private string _resultSymbol;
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

        /// <summary>
        /// Cleared when the selected camera sends a message without a usable target during step 3,
        /// and set again by the next valid message; DesiredRedLedBehavior only blinks while it is
        /// true.
        /// </summary>
        private bool _shouldShowBargraphValue = true;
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

        #endregion

        #region Setup

        /// <summary>
        /// Configures the state machine, then builds the name-to-index table from every States
        /// value, including Exit, which StateToIndex maps to 0.
        /// </summary>
        public RunoutClassicCalibrationPage_ViewModel() : base(States.Idle, Trigger.Idle, "main")
        {
            SetupStateMachine();
            ConversionValues = ((States[])Enum.GetValues(typeof(States))).Cast<States>()
                .ToDictionary(state => state.ToString(), state => StateToIndex(state));
        }

        private void SetupStateMachine()
        {
            // Leaving Idle is the only place the camera feed is subscribed, and entering Idle
            // unsubscribes it, so messages are handled only between Init and a return to Idle.
            StateMachine.Configure(States.Idle)
                .Permit(Trigger.Init, States.Step1AlignFirstKnob)
                .OnEntry(Idle)
                .OnExit(SubscribeToCameraFeed);

            StateMachine.Configure(States.Step1AlignFirstKnob)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ButtonPressed, States.Step2RotateAndMeasure)
                .OnEntry(EnterStep1AlignFirstKnob);

            StateMachine.Configure(States.Step2RotateAndMeasure)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ButtonPressed, States.Step2RotateAndMeasure_calc)
                .OnEntry(EnterStep2RotateAndMeasure);

            // As a substate of Step2RotateAndMeasure, entering it from that state runs only its
            // own entry handler, which computes the goal and immediately fires
            // CalculationComplete.
            StateMachine.Configure(States.Step2RotateAndMeasure_calc)
                .Permit(Trigger.Idle, States.Idle)
                .SubstateOf(States.Step2RotateAndMeasure)
                .Permit(Trigger.CalculationComplete, States.Step3Adjust)
                .OnEntry(EnterStep2RotateAndMeasure_calc);

            // ValueReceived re-enters this state, so EnterStep3Adjust runs again with IsReentry
            // set and recomputes the deviation for every live message.
            StateMachine.Configure(States.Step3Adjust)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ButtonPressed, States.Step4RotateAndVerify)
                .PermitReentry(Trigger.ValueReceived)
                .OnEntry(EnterStep3Adjust);

            // Both guards call IsWithinLimits on the reading stored under Step4RotateAndVerify
            // just before ButtonPressed is fired; exactly one guard is true, so the click picks
            // either the ok or the notOk result.
            StateMachine.Configure(States.Step4RotateAndVerify)
                .Permit(Trigger.Idle, States.Idle)
                .PermitIf(Trigger.ButtonPressed, States.Step4RotateAndVerify_ok, IsWithinLimits)
                .PermitIf(Trigger.ButtonPressed, States.Step4RotateAndVerify_notOk, () => !IsWithinLimits())
                .OnEntry(EnterStep4RotateAndVerify);

            // A click in either result state starts a new cycle at step 1, whose entry handler
            // resets the collected data because the transition source is a Step4 state.
            StateMachine.Configure(States.Step4RotateAndVerify_ok)
                .SubstateOf(States.Step4RotateAndVerify)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ButtonPressed, States.Step1AlignFirstKnob)
                .OnEntry(EnterStep4RotateAndVerify_ok);

            StateMachine.Configure(States.Step4RotateAndVerify_notOk)
                .SubstateOf(States.Step4RotateAndVerify)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ButtonPressed, States.Step1AlignFirstKnob)
                .OnEntry(EnterStep4RotateAndVerify_notOk);

            StateMachine.Configure(States.Exit)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(Exit);

            // Outside Release mode, the code below logs each transition to the console and writes
            // the machine as a DOT graph into StateMachineUMLs under the working directory.
            if (Global.CurrentRunMode == Global.RunMode.Release) return;

            StateMachine.OnTransitioned(t =>
                Console.WriteLine(
                    $"Runout FSM OnTransitioned: {t.Source} -> {t.Destination} via {t.Trigger}({string.Join(", ", t.Parameters)})"));
            var info = StateMachine.GetInfo();
            var graph = Stateless.Graph.UmlDotGraph.Format(info);
            Directory.CreateDirectory("StateMachineUMLs");
            File.WriteAllText("StateMachineUMLs/RunoutUMLGraph.txt", graph);
        }

        /// <summary>
        /// Drops all readings, restores the default camera configuration and forgets the selected
        /// camera; it is called on entering Idle and when a new cycle starts from step 4.
        /// </summary>
        private void Reset()
        {
            _cameraData.Clear();
            var config = new CameraConfiguration.Builder()
                .WithDefault()
                .Build();
            DeviceService.ApplyCameraConfiguration(config);
            _selectedCameraId = null;
        }

        #endregion

        #region States

        private void EnterStep1AlignFirstKnob(StateMachine<States, Trigger>.Transition transition)
        {
            // Data is cleared here only when restarting after step 4; the Idle entry handler
            // performs the same Reset when the flow returns to Idle.
            if (transition.Source == States.Step4RotateAndVerify ||
                transition.Source == States.Step4RotateAndVerify_notOk ||
                transition.Source == States.Step4RotateAndVerify_ok)
            {
                Reset();
            }

            // Applies a target rule and a beta window of -0.07 to 0.07 before the first reading is
            // taken.
            var config = new CameraConfiguration.Builder()
                .WithCameraRuleTarget((TargetType)255)
                .WithCameraRuleBeta(-0.07, 0.07)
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
            // Both keys exist here because OnCameraMessage stores the reading before firing
            // ButtonPressed in steps 1 and 2. For example, readings of 0.002 and 0.004 rad give a
            // goal of 0.003 rad.
            var first = _cameraData[States.Step1AlignFirstKnob].T.Alfa;
            var second = _cameraData[States.Step2RotateAndMeasure].T.Alfa;
            _goalValueRadians = MeanValue(first, second);

            var message =
                $"First Mmm: {first.ToMmmFromRad()}, Second Mmm: {second.ToMmmFromRad()}, Goal Mmm: {_goalValueRadians.ToMmmFromRad()}";
            Global.Logger?.Information(message);

            // Firing from inside the entry handler moves straight on to Step3Adjust without
            // waiting for another camera message.
            StateMachine.Fire(Trigger.CalculationComplete);
        }

        private void EnterStep3Adjust(StateMachine<States, Trigger>.Transition transition)
        {
            // On re-entry the bargraph view is already shown, so only the first entry sets the
            // view.
            if (!transition.IsReentry)
            {
                setHtmlAction(StateMachine.State);
            }

            // Do alignment calculations only when not during preview
            if (IsPreviewing) return;

            // Set Step3Adjust state to the new value
            if (!_cameraData.ContainsKey(States.Step3Adjust)) return;
            // The return above covers the first entry, before any live step 3 message has been
            // stored.
            var adjusted = _cameraData[States.Step3Adjust].T.Alfa;

            // Calculate the difference between adjusted value and goal value
            var result = DiffValue(adjusted, _goalValueRadians).ToMmmFromRad();

            var message =
                $"Current Mmm: {adjusted.ToMmmFromRad()}, Goal Mmm: {_goalValueRadians.ToMmmFromRad()}";
            Global.Logger?.Information(message);

            // The signed deviation passes through the halfway filter. For example, an adjusted
            // reading of 0.0035 rad against a goal of 0.003 rad gives 0.0005 rad before
            // ToMmmFromRad. The click lock is then derived from the filtered value, not the raw
            // one.
            FilteredAdjustValueMmm = result;
            _isButtonClickDisabled = IsOutsideAdjustLimits();
        }

        private void EnterStep4RotateAndVerify()
        {
            // Releases the step 3 click lock so the verify click can be accepted.
            _isButtonClickDisabled = false;
            // must rotate ball again to see if knob is centered
            setHtmlAction(StateMachine.State);
        }

        private void EnterStep4RotateAndVerify_ok()
        {
            // Stored by OnCameraMessage before ButtonPressed was fired; the result is signed here,
            // while the guard that chose this state compared the absolute value.
            var valueRadians = _cameraData[States.Step4RotateAndVerify].T.Alfa;

            ResultValueMmm = DiffValue(valueRadians, _goalValueRadians).ToMmmFromRad();
            ResultSymbol = "ok";
            Global.Logger?.Information($"ResultValueMmm:{ResultValueMmm} ResultSymbol:{ResultSymbol}");
            setHtmlAction(StateMachine.State);
        }

        private void EnterStep4RotateAndVerify_notOk()
        {
            // Same computation as the ok state; only the symbol differs, and DesiredRedLedBehavior
            // and DesiredGreenLedState treat this state differently.
            var valueRadians = _cameraData[States.Step4RotateAndVerify].T.Alfa;

            ResultValueMmm = DiffValue(valueRadians, _goalValueRadians).ToMmmFromRad();
            ResultSymbol = "fail";
            Global.Logger?.Information($"ResultValueMmm:{ResultValueMmm} ResultSymbol:{ResultSymbol}");
            setHtmlAction(StateMachine.State);
        }

        private void SubscribeToCameraFeed()
        {
            DeviceService.CameraMessage += OnCameraMessage;
        }

        private void Idle()
        {
            // Stops message handling, then clears the readings and restores the default camera
            // configuration.
            DeviceService.CameraMessage -= OnCameraMessage;
            Reset();
        }

        private void SetAllTargetsInvalidForCameras(params int[] ignoreIds)
        {
            // Turns all six target flags off and applies this to every connected camera except the
            // ignored IDs, so that only the selected camera keeps reporting targets.
            var cameraRule = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(false, false, false, false, false, false)
                .Build();

            var cameraIds = DeviceService.GetConnectedRemoteDevices()
                .Where(x => x.Value == DeviceType.Camera)
                .Where(x => !ignoreIds.Contains(x.Key))
                .Select(x => x.Key).ToArray();
            DeviceService.ApplyCameraConfiguration(cameraRule, cameraIds);
        }

        private void SetAllTargetsValidForCameras()
        {
            // Undoes SetAllTargetsInvalidForCameras once a result has been shown.
            var cameraRule = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(true, true, true, true, true, true)
                .Build();

            // Get all IDs and apply the rule to every camera
            DeviceService.ApplyCameraConfiguration(cameraRule);
        }

        private void SetSelectedTargetRule()
        {
            // Does nothing until a camera has been selected in step 1.
            if (_selectedCameraId == null) return;
            var cameraRule = new CameraConfiguration.Builder()
                .WithCameraRuleTarget(_selectedTargetType)
                .Build();
            // Set rule for selected camera
            DeviceService.ApplyCameraConfiguration(cameraRule, _selectedCameraId.Value);
        }

        private RedLedBehaviour DesiredRedLedBehavior()
        {
            // Blinking happens only in step 3, while a live reading exists, the bargraph value is
            // shown and the raw stored reading is outside ToleranceMmm. The sign of the filtered
            // value picks fast blink when positive and slow blink otherwise. The ContainsKey check
            // keeps IsWithinLimits from reading a missing key.
            switch (StateMachine.State)
            {
                case States.Step3Adjust
                    when ShouldShowBargraphValue && _cameraData.ContainsKey(States.Step3Adjust) && !IsWithinLimits():
                    return FilteredAdjustValueMmm > 0 ? RedLedBehaviour.FastBlink : RedLedBehaviour.SlowBlink;
                case States.Step4RotateAndVerify_notOk:
                    return RedLedBehaviour.AlwaysOn;
                default:
                    return RedLedBehaviour.AlwaysOff;
            }
        }

        private void UpdateSelectedCameraConfiguration(CameraMessage message)
        {
            var greenLed = DesiredGreenLedState(message);
            var redLed = DesiredRedLedBehavior();

            // Both LED states are joined into one string; for example, green true with AlwaysOff
            // forms "TrueAlwaysOff". A configuration is sent only when this string differs from
            // the last one sent.
            var key = $"{greenLed}{redLed}";
            if (key == _appliedLedKey)
                return;

            var builder = new CameraConfiguration.Builder()
                .WithExternalGreenLedControl(true, greenLed)
                .WithRedLedState(redLed);
            DeviceService.ApplyCameraConfiguration(builder.Build(), message.Id);
            _appliedLedKey = key;
        }

        // N.B. Could be seen as a hack, but works good for now
        // should be a part of the ControllerConfiguration / extended from the controllers capabilities + context dependend (states and other factors)
        // instead of this current hard coded behaviour
        private bool DesiredGreenLedState(CameraMessage message)
        {
            // Result states force green on or off. Otherwise, green is on when the message's
            // target carries every bit of the selected target type, and it stays off while that
            // type is None.
            switch (StateMachine.State)
            {
                case States.Step4RotateAndVerify_ok:
                    return true;
                case States.Step4RotateAndVerify_notOk:
                    return false;
                default:
                    var valid = _selectedTargetType != TargetType.None &&
                                message.ParsedData.T.Target.HasFlag(_selectedTargetType);
                    return valid;
            }
        }

        private void OnCameraMessage(object sender, CameraMessage e)
        {
            // Computed before the state switch, so changes to _selectedCameraId later in this call
            // do not affect whether the LED update at the end runs.
            var selectedCameraMessage = (e.Id == _selectedCameraId);
            switch (StateMachine.State)
            {
                // Any camera with a target can be picked in step 1; that camera and its current
                // target type become the reference for the rest of the cycle.
                case States.Step1AlignFirstKnob:
                    if (ValidClick(e))
                    {
                        // When valid click: 
                        // Set the selected target type to filter target binding when more than one camera is sending target information
                        _selectedCameraId = e.Id;
                        _selectedTargetType = e.ParsedData.T.Target;
                        // Set all other cameras to produce invalid target selection
                        SetAllTargetsInvalidForCameras(e.Id);
                        // Set the specific camera with last valid TargetType designation 
                        SetSelectedTargetRule();
                        // Set data
                        _cameraData[StateMachine.State] = e.ParsedData;
                        StateMachine.Fire(Trigger.ButtonPressed);
                    }
                    break;
                case States.Step2RotateAndMeasure:
                    if (ValidClick(e))
                    {
                        // When valid click:
                        // Set data and trigger next state
                        _cameraData[StateMachine.State] = e.ParsedData;
                        StateMachine.Fire(Trigger.ButtonPressed);
                    }
                    break;
                // Order matters here. A valid click is checked first so that it advances to step
                // 4; otherwise a usable reading re-enters the state to refresh the deviation, and
                // a message from the selected camera without a usable target hides the bargraph
                // value.
                case States.Step3Adjust:
                    if (ValidClick(e))
                    {
                        // When valid click:
                        // Set data and trigger next state
                        _cameraData[StateMachine.State] = e.ParsedData;
                        StateMachine.Fire(Trigger.ButtonPressed);
                    }
                    else if (ValidMessage(e))
                    {
                        _cameraData[StateMachine.State] = e.ParsedData;
                        ShouldShowBargraphValue = true;
                        StateMachine.Fire(Trigger.ValueReceived);
                    }
                    else if (selectedCameraMessage)
                    {
                        ShouldShowBargraphValue = false;
                    }
                    break;
                case States.Step4RotateAndVerify:
                    if (ValidClick(e))
                    {
                        // When valid click:
                        // Set data and trigger next state
                        _cameraData[StateMachine.State] = e.ParsedData;
                        StateMachine.Fire(Trigger.ButtonPressed);
                    }
                    break;
                // The selected camera's next message releases the target restrictions and sets the
                // selection to -1, so later messages no longer match the earlier selected ID.
                case States.Step4RotateAndVerify_ok:
                case States.Step4RotateAndVerify_notOk:
                    if (selectedCameraMessage)
                    {
                        _selectedTargetType = (TargetType)255;
                        _selectedCameraId = -1;
                        SetAllTargetsValidForCameras();
                    }

                    // A click from any camera is accepted here, without ValidMessage or the click
                    // lock, and starts a new cycle at step 1.
                    if (e.ParsedData.Misc.ButtonStateChanged && e.ParsedData.Misc.Clicked)
                    {
                        // When valid click:
                        // Set state to idle
                        Sound.Player.Beep();
                        StateMachine.Fire(Trigger.ButtonPressed);
                    }

                    break;
            }

            // Always update the selected camera's LED state & utner homebase camera adapter config
            if (selectedCameraMessage)
                UpdateSelectedCameraConfiguration(e);
        }

        /// <summary>
        /// A valid click is accepted if the message is valid, contains a button click and is for the selected camera 
        /// </summary>
        private bool ValidClick(CameraMessage e)
        {
            // Beeps as a side effect whenever it returns true, so each branch calls it once per
            // message before firing its trigger.
            var result = ValidMessage(e) && e.ParsedData.Misc.ButtonStateChanged && e.ParsedData.Misc.Clicked && !_isButtonClickDisabled;
            if (result)
                Sound.Player.Beep();
            return result;
        }


        /// <summary>
        /// A valid message is valid if it contains target information which can be used to determine the state of the adjustment. 
        /// If this is the first adjustness the message must be valid to fullfill the criteria of beeing valid.
        /// After the initial validation the TargetType and CameraIdDeviceGroup is used to determine wether the message is valid or not.
        /// </summary>
        private bool ValidMessage(CameraMessage e)
        {
            // Messages without target data are never valid.
            if (!e.ParsedData.GotTarget)
            {
                return false;
            }
            // Assume first unit is valid
            if (StateMachine.IsInState(States.Step1AlignFirstKnob))
            {
                return true;
            }

            // Determine if the message is valid
            var selectedCameraMessage = e.Id == _selectedCameraId;
            // The message's target must lie within the selected type: HasFlag is true here when
            // every bit of the message's target is also set in _selectedTargetType, the reverse of
            // the check in DesiredGreenLedState.
            var validTargetType = _selectedTargetType.HasFlag(e.ParsedData.T.Target);
            return selectedCameraMessage && validTargetType;
        }

        private static double DiffValue(double valueA, double valueB, bool absolute = false)
        {
            // Returns the signed difference unless absolute is set; for example, 0.001 and 0.003
            // give -0.002, or 0.002 when absolute is set.
            var result = valueA - valueB;
            return absolute ? Math.Abs(result) : result;
        }

        private static double MeanValue(double valueA, double valueB, bool absolute = false)
        {
            // Midpoint of two readings; for example, 0.002 and 0.004 give 0.003.
            var result = (valueA + valueB) / 2;
            return absolute ? Math.Abs(result) : result;
        }

        private bool IsWithinLimits()
        {
            // Uses the reading stored under the current state, so it needs that key to exist: in
            // step 4 after the verify reading has been stored, or in step 3 behind the ContainsKey
            // check. For example, a deviation of 0.15 against a tolerance of 0.21 is within
            // limits, while exactly 0.21 is not.
            return DiffValue(_cameraData[StateMachine.State].T.Alfa, _goalValueRadians, true).ToMmmFromRad() < ToleranceMmm;
        }

        private bool IsOutsideAdjustLimits()
        {
            // The bounds are fixed at ±0.2, independent of ToleranceMmm, and exclusive, so a value
            // of exactly 0.2 still allows clicks.
            return FilteredAdjustValueMmm > 0.2 || FilteredAdjustValueMmm < -0.2;
        }

        /// <summary>
        /// Clears the click lock before firing Init, so a lock left over from a previous activation
        /// cannot block the click in step 1.
        /// </summary>
        public override async Task ActivateAsync()
        {
            await base.ActivateAsync();
            _isButtonClickDisabled = false;
            await StateMachine.FireAsync(Trigger.Init);
            Global.HelpSystemService.SetBookmark(HomeBase.Interfaces.CamAlignerBookMark.Align);
        }

        protected override bool StateIsStep(States state)
        {
            // Idle, the _calc state and Exit are not counted as steps.
            return state is States.Step1AlignFirstKnob or States.Step2RotateAndMeasure or States.Step3Adjust
                or States.Step4RotateAndVerify or States.Step4RotateAndVerify_ok or States.Step4RotateAndVerify_notOk;
        }

        protected override string FetchInstruction(States state)
        {
            // The transient _calc state shows step 2's text, and any other state shows an empty
            // string.
            return state switch
            {
                States.Step1AlignFirstKnob => Language.CA_RunOutClassic_HelpTexts_1,
                States.Step2RotateAndMeasure or States.Step2RotateAndMeasure_calc => Language
                    .CA_RunOutClassic_HelpTexts_2,
                States.Step3Adjust => Language.CA_RunOutClassic_HelpTexts_3,
                States.Step4RotateAndVerify => Language.CA_RunOutClassic_HelpTexts_4,
                States.Step4RotateAndVerify_ok => Language.CA_RunOutClassic_HelpTexts_5,
                States.Step4RotateAndVerify_notOk => Language.CA_RunOutClassic_HelpTexts_6,
                _ => ""
            };
        }

        #endregion

        protected override void SetHtmlPreview(States state)
        {
            setHtmlAction(state);
        }

        protected void setHtmlAction(States state)
        {
            // The container is active for all step states and switched off in the default case,
            // which covers Idle, the _calc state and Exit.
            IsHtmlContainerActive = true;
            switch (state)
            {
                case States.Step1AlignFirstKnob:
                    HtmlSequence = RunoutClassicViewMode.showRunout;
                    break;
                case States.Step2RotateAndMeasure:
                    HtmlSequence = RunoutClassicViewMode.showRunout180deg;
                    break;
                case States.Step3Adjust:
                    HtmlSequence = RunoutClassicViewMode.showBargraph;
                    break;
                case States.Step4RotateAndVerify:
                    HtmlSequence = RunoutClassicViewMode.showRunout90deg;
                    break;
                case States.Step4RotateAndVerify_ok:
                case States.Step4RotateAndVerify_notOk:
                    HtmlSequence = RunoutClassicViewMode.showRunoutResult;
                    break;
                default:
                    IsHtmlContainerActive = false;
                    break;
            }
        }

        protected override States IndexToStates(int index)
        {
            // Index 5 maps back to the ok state, and unknown indices fall back to Idle.
            return index switch
            {
                0 => States.Idle,
                1 => States.Step1AlignFirstKnob,
                2 => States.Step2RotateAndMeasure,
                3 => States.Step3Adjust,
                4 => States.Step4RotateAndVerify,
                5 => States.Step4RotateAndVerify_ok,
                _ => States.Idle
            };
        }

        protected override int StateToIndex(States state)
        {
            // Substates share their parent's index, so the _calc state reports 2 and both result
            // states report 5; Exit falls back to 0.
            return state switch
            {
                States.Idle => 0,
                States.Step1AlignFirstKnob => 1,
                States.Step2RotateAndMeasure or States.Step2RotateAndMeasure_calc => 2,
                States.Step3Adjust => 3,
                States.Step4RotateAndVerify => 4,
                States.Step4RotateAndVerify_ok or States.Step4RotateAndVerify_notOk => 5,
                _ => 0
            };
        }
    }
}
