/*
 * Runs a four-step field calibration of a single camera with a Stateless state machine. Camera
 * messages arrive through DeviceService.CameraMessage. The first click that shows exactly one
 * target locks the page to that camera and target. After that, each valid click stores the parsed
 * reading under the current state and moves to the next step. At the upside-down step the four
 * stored readings go to DeviceService.CalibrateCameraAsync as a dry run whose record is shown in
 * the result view; if it succeeds, a second, non-dry run adds its record to the calibration data
 * store. Each step's entry action reapplies a camera configuration and the instruction animation,
 * and ApplyView keeps exactly one of the log, calibration and result panels visible.
 */
using CALVENIA.CamAligner.CalibrationData;
using CALVENIA.CamAligner.HtmlContainerUtils.CameraFieldCalibration;
using CALVENIA.CamAligner.Sound;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using HelixToolkit.Wpf;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Plugins.Enums;
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using Stateless;
using Stateless.Graph;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Controller;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Controller.Enums;
using CallaRio.CameraController.Controller.Models;
using CallaRio.CameraController.Math.Extensions;
using static CALVENIA.CamAligner.Global;
using static CALVENIA.CamAligner.HtmlContainerUtils.CameraFieldCalibration.CameraCalibrationHtmlAction;
using CameraMessage = CallaRio.CameraController.Controller.Api.CameraMessage;

namespace CALVENIA.CamAligner.Pages.CameraFieldCalibration
{
    internal class CameraFieldCalibrationPage_ViewModel
        : MeasurementFlowViewModelBase<CameraFieldCalibrationPage_ViewModel.States,
                                         CameraFieldCalibrationPage_ViewModel.Trigger>
    {
        /// <summary>
        /// Steps 1 to 4 are passed in declaration order by Trigger.ButtonPressed, except step 4,
        /// which leaves only through Trigger.CalibrationFinished; Exit has the explicit value -1,
        /// apart from the 0 to 5 of the others.
        /// </summary>
        internal enum States
        {
            Idle,
            Step1AimUp,
            Step2AimDown,
            Step3AimHorizontally,
            Step4TurnUpSideDown,
            Step5CalibrationDone,
            Exit = -1
        }

        /// <summary>
        /// Trigger.Idle both returns a step to Idle and, through OnEntryFrom, stops listening to
        /// cameras; Trigger.Init is the only way out of Idle into step 1.
        /// </summary>
        public enum Trigger
        {
            Idle,
            Init,
            ButtonPressed,
            Previous,
            CalibrationFinished,
        }

        private enum Views
        {
            Calibration,
            Result,
            Log,
        }

        /// <summary>
        /// The base receives Idle as the initial state and Idle as the initial trigger; the state
        /// machine must be configured before anything fires, so SetupStateMachine runs first.
        /// </summary>
        public CameraFieldCalibrationPage_ViewModel() : base(States.Idle, Trigger.Idle, "main")
        {
            SetupStateMachine();
            // Rebuilt by every construction, keyed by state name, so for example "Step1AimUp" maps
            // to StateToIndex(States.Step1AimUp).
            ConversionValues = Enum.GetValues(typeof(States))
                                   .Cast<States>()
                                   .ToDictionary(state => state.ToString() ,StateToIndex);
                     
            CalibrateCameraCommand = new SimpleCommand(ShowCalibration);
            PrintCommand = new SimpleCommand(GoToCalibrationReport);
        }

        public ICommand CalibrateCameraCommand { get; }
        public ICommand WriteToE2Command { get; }
        public ICommand PrintCommand { get; }

        /// <summary>
        /// Static, so all instances share one map and the last constructor to run overwrites it.
        /// </summary>
        internal static Dictionary<string, int> ConversionValues;

        /// <summary>
        /// Written by SetCalibrationAsync and WriteToE2; at step 5 it decides whether a button
        /// press restarts at step 1 (false) or is ignored (true), and which closing instruction
        /// FetchInstruction returns.
        /// </summary>
        private bool _calibrationOk = false;

        /// <summary>
        /// Null until StickToSpecificCameraAndTarget locks onto a camera and again after Reset;
        /// while null, ApplyCameraSettings addresses every connected camera instead of one.
        /// </summary>
        private int? _cameraIdToCalibrate;
        private TargetType _calibrationTarget;

        /// <summary>
        /// False for steps 1 to 3 and true for step 4; ValidMessage compares it with the
        /// inclinometer knob state for camera ids above 12.
        /// </summary>
        private bool _stepRequiresKnobDown;
        /// <summary>
        /// Guards SetCalibrationAsync against a second overlapping run when clicks arrive while a
        /// calibration is still awaited.
        /// </summary>
        private bool _calibrationIsRunning;

        /// <summary>
        /// Set by CalibrateCameraAsync to true only when the device result is Success and
        /// CalibrationController reports the alfa or camber deviation as the same as before; it
        /// forces success and changes the logged values.
        /// </summary>
        private bool _isDeviationSameBetweenMeasurements = false;

        /// <summary>
        /// -999 means no camera has been calibrated since the last StopCameras; otherwise it holds
        /// the last calibrated id, so switching to another camera clears the second-attempt flags.
        /// </summary>
        private int _cameraIDCheck = - 999;

        /// <summary>
        /// Kept as an int so Interlocked can update it: 0 is unlocked, 1 is locked to one camera.
        /// </summary>
        private int _hasLockedToSpecificCamera;

        /// <summary>
        /// One parsed reading per step state; a later valid click in the same state overwrites it,
        /// and CalibrateCameraAsync needs all four step keys present.
        /// </summary>
        private readonly IDictionary<States, CameraDataMessage> CameraData = new Dictionary<States, CameraDataMessage>();

        private int _selectedLogIndex;
        private LogViewDataModel _selectedLogItem;

        private bool _showResultView;
        private bool _showLogView;
        private bool _showCalibrationView;
        private IEnumerable<string> _cameraIds;

        public int SelectedLogIndex
        {
            get => _selectedLogIndex;
            set
            {
                _selectedLogIndex = value;
                NotifyPropertyChanged(nameof(SelectedLogIndex));
            }
        }

        public LogViewDataModel SelectedLogItem
        {
            get => _selectedLogItem;
            set
            {
                _selectedLogItem = value;
                NotifyPropertyChanged(nameof(SelectedLogItem));
                NotifyPropertyChanged(nameof(ShowPrintButton));
            }
        }
        /// <summary>
        /// Message events and UI code can both reach this flag, so reads and writes go through
        /// Interlocked.
        /// </summary>
        public bool HasLockedToSpecificCamera
        {
            // Comparing 1 with 1 writes nothing new; it only returns the current value atomically,
            // so the result is true exactly when the field holds 1.
            get => Interlocked.CompareExchange(ref _hasLockedToSpecificCamera, 1, 1) == 1;
            set
            {
                if (value)
                {
                    // Swaps 0 to 1 only when it is still 0, so setting true twice leaves it at 1.
                    Interlocked.CompareExchange(ref _hasLockedToSpecificCamera, 1, 0);
                }
                else
                {
                    Interlocked.CompareExchange(ref _hasLockedToSpecificCamera, 0, 1);
                }
            }
        }

        public bool ShowResultView
        {
            get => _showResultView;
            private set
            {
                _showResultView = value;
                NotifyPropertyChanged(nameof(ShowResultView));
            }
        }

        public bool ShowLogView
        {
            get => _showLogView;
            private set
            {
                _showLogView = value;
                NotifyPropertyChanged(nameof(ShowLogView));
                NotifyPropertyChanged(nameof(IsLogViewHidden));
                NotifyPropertyChanged(nameof(ShowPrintButton));
            }
        }

        public bool IsLogViewHidden => !_showLogView;

        public bool ShowCalibrationView
        {
            get => _showCalibrationView;
            private set
            {
                _showCalibrationView = value;
                NotifyPropertyChanged(nameof(ShowCalibrationView));
            }
        }

        public IEnumerable<string> CameraIds
        {
            get => _cameraIds;
            private set
            {
                _cameraIds = value;
                NotifyPropertyChanged(nameof(CameraIds));
            }
        }


        private CameraCalibrationHtmlAction _htmlAction;

        public CameraCalibrationHtmlAction HtmlAction
        {
            get => _htmlAction;
            set
            {
                // Skips the change notification when the same action object is assigned again, so
                // the HTML container is not re-triggered.
                if (HtmlAction == value)
                    return;

                _htmlAction = value;
                NotifyPropertyChanged(nameof(HtmlAction));
            }
        }

        private Calibration _resultViewData;

        public Calibration ResultViewData
        {
            get => _resultViewData;
            private set
            {
                _resultViewData = value;
                NotifyPropertyChanged(nameof(ResultViewData));
            }
        }

        private CameraCalibration _preCalibrationValues;
        public CameraCalibration PreCalibrationValues
        {
            get => _preCalibrationValues;
            private set
            {
                _preCalibrationValues = value;
                NotifyPropertyChanged(nameof(PreCalibrationValues));
            }
        }

        private InclinometerCalibration _preInclCalibrationValues;
        public InclinometerCalibration PreInclCalibrationValues
        {
            get => _preInclCalibrationValues;
            private set
            {
                _preInclCalibrationValues = value;
                NotifyPropertyChanged(nameof(PreInclCalibrationValues));
            }
        }

        /// <summary>
        /// Derived from two properties, so both the ShowLogView and SelectedLogItem setters raise
        /// its notification as well.
        /// </summary>
        public bool ShowPrintButton => ShowLogView && SelectedLogItem != null;

        /// <summary>
        /// Hands navigation to the report plugin section through the shared command manager rather
        /// than switching pages here.
        /// </summary>
        private void GoToCalibrationReport()
        {
            CommandService.CmdMgr.CmdExecute(PluginSection.ReportNavigator, CommandService.CmdMgr.CommandReportNavigation.Name);
        }

        /// <summary>
        /// Called when the machine leaves Idle; each call adds one handler, which StopCameras
        /// removes again on the way back to Idle.
        /// </summary>
        private void StartCameras()
        {
            DeviceService.CameraMessage += OnCameraMessage;
        }

        private void OnCameraMessage(object sender, CameraMessage e)
        {
            // At step 5 only a fresh button press counts. After a failed calibration, the
            // calibration panel is shown again before ButtonPressed restarts at step 1; after a
            // success, the same trigger is ignored by the step 5 guard.
            if(StateMachine.IsInState(States.Step5CalibrationDone))
            {
                if (e.ParsedData.Misc.Clicked && e.ParsedData.Misc.ButtonStateChanged)
                {
                    if (!_calibrationOk)
                    {
                        ApplyView(Views.Calibration);
                    }

                    StateMachine.Fire(Trigger.ButtonPressed);
                }
                return;
            }
            
            // While the log or result panel is showing, messages are dropped, so no step can
            // advance in the background.
            if(!ShowCalibrationView)
            {
                return;
            }

            // Any camera's click may start the lock, but it only succeeds when that message sees
            // exactly one target; once locked, this same message continues to ValidClick and can
            // already count as the step 1 reading.
            if (!HasLockedToSpecificCamera && e.ParsedData.Misc.Clicked)
            {
                StickToSpecificCameraAndTarget(e);
            }

            if(!HasLockedToSpecificCamera)
            {
                return;
            }

            // Requires the locked camera, the expected target, the right knob orientation and a
            // click with a changed button state.
            if (!ValidClick(e))
            {
                return;
            }

            // Stored under the state the reading belongs to, before any transition changes
            // StateMachine.State.
            CameraData[StateMachine.State] = e.ParsedData;
            // Step 4 has no ButtonPressed transition; its reading completes the data set and
            // starts the calibration, which later fires CalibrationFinished.
            if (StateMachine.IsInState(States.Step4TurnUpSideDown))
            {
                StartCalibration();
            }
            else
            {
                StateMachine.Fire(Trigger.ButtonPressed);
            }
            e.ParsedData.ClickHandled = true;

        }
        /// <summary>
        /// Locks only when the message shows exactly one target. It records the sending camera id
        /// and that message's target, then reconfigures with the default configuration restricted
        /// to that target.
        /// </summary>
        private void StickToSpecificCameraAndTarget(CameraMessage e)
        {
            if (e.ParsedData.Targets.Length == 1 && !HasLockedToSpecificCamera)
            {
                HasLockedToSpecificCamera = true;

                TargetType target = e.ParsedData.T.Target;     
                _cameraIdToCalibrate = e.Id;
                _calibrationTarget = target;

                DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder()
                                                            .WithDefault()
                                                            .WithCameraRuleTarget(_calibrationTarget)    //set the correct Target for this camera
                                                            .Build());

                if (CurrentRunMode == RunMode.Debug)
                {
                    // The id is printed as eight hexadecimal digits, for example 0000001A for id
                    // 26.
                    Console.WriteLine($@"CameraCalibration sticks to camera: {e.Id:X8}");
                    Console.WriteLine($@"CameraCalibration sticks to target: {target}");
                }
            }
        }

        /// <summary>
        /// A message counts only when it comes from the locked camera and reports a target; a null
        /// _cameraIdToCalibrate never equals an id, so before locking every message is rejected.
        /// </summary>
        private bool ValidMessage(CameraMessage e)
        {
            if (e.Id != _cameraIdToCalibrate || !e.ParsedData.GotTarget)
            {
                return false;
            }
            bool hasCorrectKnobOrientation = true;
            // Only ids above 12 get the knob check; messages from ids up to 12 pass this stage
            // whatever the inclinometer reports.
            if (e.Id > 12)
            {
                hasCorrectKnobOrientation = e.ParsedData.Incl.KnobDown() == _stepRequiresKnobDown;      //depending on this step (before/after field-flip-over) the knob is either up or down...
            } 

            if(!hasCorrectKnobOrientation)
            {
                return false;
            }

            // HasFlag requires every bit of the expected target to be present in the reported
            // target, so a report carrying extra flags still passes.
            TargetType expectedTarget = StateMachine.IsInState(States.Step4TurnUpSideDown)
                                            ? _calibrationTarget.GetFlipped()
                                            : _calibrationTarget;    //if we are in the turn step, we see the other target
            return e.ParsedData.T.Target.HasFlag(expectedTarget);
        }

        /// <summary>
        /// Accepting a click beeps as audible confirmation; rejected clicks stay silent.
        /// </summary>
        private bool ValidClick(CameraMessage e)
        {
            if (ValidMessage(e) && e.ParsedData.Misc.Clicked && e.ParsedData.Misc.ButtonStateChanged)
            {
                Player.Beep();
                return true;
            }

            return false;
        }


        /// <summary>
        /// Builds one configuration per step and applies it to the locked camera, or to every
        /// connected device of type Camera when none is locked. Idle and Exit apply nothing.
        /// </summary>
        private void ApplyCameraSettings()
        {
            // Step 1 entry runs Reset first, so at step 1 this list always holds all connected
            // cameras.
            int[] camerIds = _cameraIdToCalibrate == null
                                 ? DeviceService.GetConnectedRemoteDevices().Where(kv => kv.Value == DeviceType.Camera).Select(kv => kv.Key).ToArray()
                                 : new[] { _cameraIdToCalibrate.Value };

            switch (StateMachine.State)
            {
                case States.Step1AimUp:
                    // No target rule here, because step 1 begins before any camera is locked; the
                    // beta rule gets the pair (-0.17, -0.07), while later steps use (0.07, 0.17),
                    // (-0.07, 0.07) and the narrower (-0.025, 0.025).
                    CameraConfiguration configBeforeSwipeUp = new CameraConfiguration.Builder()
                                                                .WithDefault()
                                                                .WithCCDOff(false)
                                                                .WithCameraRuleBeta(-0.17, -0.07)
                                                                .WithInclinometerRule(true, true, true, true, true,true)
                                                                .WithInclinometerRuleY(max: 0.5, min: -0.5)
                                                                .WithInclinometerRuleX(max: .1, min: -.1).Build();
                    DeviceService.ApplyCameraConfiguration(configBeforeSwipeUp, camerIds);
                    break;
                
                case States.Step3AimHorizontally:
                    if (HasLockedToSpecificCamera)
                    {
                        CameraConfiguration configAfterFirstSweep = new CameraConfiguration.Builder()
                                                                       .WithDefault()
                                                                       .WithCCDOff(false)
                                                                       .WithCameraRuleBeta(-0.07, 0.07)     
                                                                       .WithInclinometerRule(true, true, true, true, true, true)
                                                                       .WithInclinometerRuleY(max: 0.5, min: -0.5)
                                                                       .WithInclinometerRuleX(max: .1, min: -.1)
                                                                       .WithCameraRuleTarget(_calibrationTarget).Build();
                        DeviceService.ApplyCameraConfiguration(configAfterFirstSweep, camerIds);
                    }
                    break;
                
                case States.Step2AimDown:
                    if (HasLockedToSpecificCamera)
                    {
                        CameraConfiguration configBeforeSwipeDown = new CameraConfiguration.Builder()
                                                                         .WithDefault()
                                                                         .WithCCDOff(false)
                                                                         .WithCameraRuleBeta(0.07, 0.17)
                                                                         .WithInclinometerRule(true, true, true, true, true, true)
                                                                         .WithInclinometerRuleY(max: 0.5, min: -0.5)
                                                                         .WithInclinometerRuleX(max: .1, min: -.1)
                                                                         .WithCameraRuleTarget(_calibrationTarget).Build();
                        DeviceService.ApplyCameraConfiguration(configBeforeSwipeDown, camerIds);
                    }
                    break;
                
                case States.Step4TurnUpSideDown:
                    if (HasLockedToSpecificCamera)
                    {
                        // The device is upside down at this step, so the target rule uses the
                        // flipped target, which matches the expectation in ValidMessage.
                        CameraConfiguration configTurnedUpsideDown = new CameraConfiguration.Builder()
                                                                          .WithDefault()
                                                                          .WithCCDOff(false)
                                                                          .WithDefaultCameraRule()
                                                                          .WithCameraRuleBeta(-0.025, 0.025)       
                                                                          .WithInclinometerRule(true, true, true, true, true, true)
                                                                          .WithInclinometerRuleY(max: 0.5, min: -0.5)
                                                                          .WithInclinometerRuleX(max: .1, min: -.1)
                                                                          .WithCameraRuleTarget(_calibrationTarget.GetFlipped()).Build();

                        DeviceService.ApplyCameraConfiguration(configTurnedUpsideDown, camerIds);
                    }
                    break;
                case States.Step5CalibrationDone:
                    if (HasLockedToSpecificCamera)
                    {
                        // After calibration only the external green LED control is set; beta,
                        // inclinometer and target rules are not rebuilt here.
                        CameraConfiguration configResult = new CameraConfiguration.Builder()
                                                            .WithExternalGreenLedControl(true, false).Build();
                        DeviceService.ApplyCameraConfiguration(configResult, camerIds);
                    }
                    break;
            }
        }

        /// <summary>
        /// Clears the four CalibrationController comparison flags, so the next calibration is not
        /// judged against an earlier attempt.
        /// </summary>
        private void ResetSecondAttempt()
        {
            CalibrationController.IsCamberDeviationSameAsPrevious = false;
            CalibrationController.IsAlfaDeviationSameAsPrevious = false;
            CalibrationController.AlfaHasComparableDeviation = false;
            CalibrationController.CamberHasComparableDeviation = false;
        }

        /// <summary>
        /// Runs on every return to Idle: it forgets the last calibrated camera, detaches the
        /// message handler and restores the default camera configuration for all devices.
        /// </summary>
        private void StopCameras()
        {
            ResetSecondAttempt();
            _cameraIDCheck = -999;
            DeviceService.CameraMessage -= OnCameraMessage;
            DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithDefault().Build());
        }

        /// <summary>
        /// Every step permits Previous, leading to Exit from steps 1 to 4 and to Idle from step 5.
        /// Every step permits Trigger.Idle back to Idle.
        /// </summary>
        private void SetupStateMachine()
        {
            //Idle State
            StateMachine.Configure(States.Idle)
                        .Permit(Trigger.Init, States.Step1AimUp)
                        .Permit(Trigger.Previous, States.Exit)
                        .Ignore(Trigger.Idle)
                        .OnEntryFromAsync(Trigger.Previous, ResetFromStep5Async)
                        .OnEntryFrom(Trigger.Idle, StopCameras)
                        .OnExit(StartCameras); //start viewing all cameras

            //Sweep Up
            StateMachine.Configure(States.Step1AimUp)
                        .Permit(Trigger.Idle, States.Idle)
                        .Permit(Trigger.ButtonPressed, States.Step2AimDown)
                        .Permit(Trigger.Previous, States.Exit)
                        .OnEntry(EnterStep1AimUp);

            //Sweep Down
            StateMachine.Configure(States.Step2AimDown)
                        .Permit(Trigger.Idle, States.Idle)
                        .Permit(Trigger.ButtonPressed, States.Step3AimHorizontally)
                        .Permit(Trigger.Previous, States.Exit)
                        .OnEntry(EnterStep2AimDown);

            //Aim Horizontally
            StateMachine.Configure(States.Step3AimHorizontally)
                        .Permit(Trigger.Idle, States.Idle)
                        .Permit(Trigger.ButtonPressed, States.Step4TurnUpSideDown)
                        .Permit(Trigger.Previous, States.Exit)
                        .OnEntry(EnterStep3AimHorizontally);

            //Turn Upside Down
            StateMachine.Configure(States.Step4TurnUpSideDown)
                        .Permit(Trigger.Idle, States.Idle)
                        .Permit(Trigger.CalibrationFinished, States.Step5CalibrationDone)
                        .Permit(Trigger.Previous, States.Exit)
                        .OnEntry(EnterStep4TurnUpSideDown);

            //Calibration Done
            StateMachine.Configure(States.Step5CalibrationDone)
                        .Permit(Trigger.Idle, States.Idle)
                        .Permit(Trigger.Previous, States.Idle)
                        .PermitIf(Trigger.ButtonPressed, States.Step1AimUp, () => !_calibrationOk)
                        .IgnoreIf(Trigger.ButtonPressed, () => _calibrationOk)
                        .OnEntry(Step5EnterCalibrationDone);

            //Close mode
            StateMachine.Configure(States.Exit)
                        .Permit(Trigger.Idle, States.Idle)
                        .OnEntry(OnExit);

            #region Dev
            // Non-release builds log every transition to the console and write a DOT graph of the
            // machine to StateMachineUMLs/ToeCamberUMLGraph.txt under the current directory.
            if(CurrentRunMode == RunMode.Release)
            {
                return;
            }

            StateMachine.OnTransitioned(t => Console.WriteLine($"ToeCamber, OnTransitioned: {t.Source} -> {t.Destination} via {t.Trigger}({string.Join(", ", t.Parameters)})"));

            string graph = UmlDotGraph.Format(StateMachine.GetInfo());
            Directory.CreateDirectory("StateMachineUMLs");
            File.WriteAllText(@"StateMachineUMLs/ToeCamberUMLGraph.txt", graph);
            #endregion
        }

        /// <summary>
        /// Entered from Exit: it clears the lock, fires Idle so the Idle entry action detaches from
        /// the cameras, then switches the page to "main".
        /// </summary>
        private void OnExit()
        {
            Reset();
            StateMachine.Fire(Trigger.Idle);
            Switcher.Switch("main");
        }

        /// <summary>
        /// Re-enables all six target rules for every camera and drops the lock, camera, target and
        /// both calibration flags; stored readings and the deviation flag are left as they are.
        /// </summary>
        private void Reset()
        {
            DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder()
                .WithDefault()
                .WithCameraRuleTargets(true, true, true, true, true, true)
                .Build());

            HasLockedToSpecificCamera = false;
            _cameraIdToCalibrate = null;
            _calibrationTarget = TargetType.NONE;
            _calibrationOk = false;
            _calibrationIsRunning = false;
        }

        #region State Actions

        /// <summary>
        /// Resets before applying settings, so every pass through step 1, including a restart from
        /// step 5, begins unlocked and configures all cameras.
        /// </summary>
        private void EnterStep1AimUp()
        {
            Reset();
            _stepRequiresKnobDown = false;
            ApplyCameraSettings();

            SetHtmlAction(StateMachine.State);
        }

        private void EnterStep2AimDown()
        {
            ApplyCameraSettings();
            // Set after the configuration call; the flag is read only by ValidMessage when the
            // next message arrives.
            _stepRequiresKnobDown = false;

            SetHtmlAction(StateMachine.State);
        }

        private void EnterStep3AimHorizontally()
        {
            ApplyCameraSettings();
            _stepRequiresKnobDown = false;

            SetHtmlAction(StateMachine.State);
        }

        private void EnterStep4TurnUpSideDown()
        {
            ApplyCameraSettings();
            _stepRequiresKnobDown = true;

            SetHtmlAction(StateMachine.State);
        }

        private void Step5EnterCalibrationDone()
        {
            ApplyCameraSettings();

            SetHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// Reached when Previous at step 5 leads to Idle: cameras are stopped, then the page is
        /// reactivated, which fires Init again and starts over at step 1.
        /// </summary>
        private async Task ResetFromStep5Async()
        {
            StopCameras();

            await ActivateAsync();
        }

        /// <summary>
        /// Runs the non-dry calibration, whose LogCalibration adds the record to the calibration
        /// data store; being async void and not awaited, it finishes after SetCalibrationAsync has
        /// already fired CalibrationFinished, and then overwrites _calibrationOk.
        /// </summary>
        private async void WriteToE2()
        {
            _calibrationOk = await CalibrateCameraAsync(false);
            if (!_calibrationOk && !_isDeviationSameBetweenMeasurements)
            {
                // A failed write without a matching deviation makes the bound instruction re-read,
                // so the step 5 text follows the new _calibrationOk.
                NotifyPropertyChanged(nameof(InstructionText));
            }
        }

        private void StartCalibration()
        {
            // The returned task is not awaited, so OnCameraMessage returns at once while the
            // calibration continues.
            SetCalibrationAsync();            
        }

        /// <summary>
        /// Order: dry run, optional forced success, write when successful, then CalibrationFinished
        /// moves to step 5, so the closing instruction is fetched after _calibrationOk is set.
        /// </summary>
        private async Task SetCalibrationAsync()
        {
            if (_calibrationIsRunning)
            {
                return;
            }
     
            _calibrationIsRunning = true;
            try
            {
                _calibrationOk = await CalibrateCameraAsync(true);
            }
            catch (Exception e)
            {
                // Any exception from the dry run is logged and treated as a failed calibration, so
                // the flow still reaches step 5.
                Logger?.Error(GetType(), $"Calibration failed with message: {e.Message}", e);
                _calibrationOk = false;
            }      
            
            // A set deviation flag overrides the outcome: it is logged, counted as success and
            // shows the result view directly.
            if(_isDeviationSameBetweenMeasurements)
            {
                Logger?.Error($@"Calibration failed a second time but was now saved.");
                _calibrationOk = true;
                ShowResultView = true;
            }
           
            if(_calibrationOk)
            {
                WriteToE2();
            }

            await StateMachine.FireAsync(Trigger.CalibrationFinished);
            _calibrationIsRunning = false;
        }

        /// <summary>
        /// Returns false without calling the device when no camera is locked, when any of the four
        /// step readings is missing, or when either current calibration cannot be read. The two
        /// current calibrations are kept as Pre values, because LogCalibration computes its figures
        /// relative to them.
        /// </summary>
        private async Task<bool> CalibrateCameraAsync(bool isDryRun)
        {
            int cameraIdToCalibrate;

            if (_cameraIdToCalibrate is int cameraId
                && CameraData.ContainsKey(States.Step1AimUp)
                && CameraData.ContainsKey(States.Step2AimDown)
                && CameraData.ContainsKey(States.Step3AimHorizontally)
                && CameraData.ContainsKey(States.Step4TurnUpSideDown))
            {
                cameraIdToCalibrate = cameraId;
            }
            else
            {
                Logger?.Error("Not enough data to perform calibration");
                return false;
            }

            var currentInclCalibration = DeviceService.GetCurrentCameraInclCalibration(cameraIdToCalibrate);
            if(currentInclCalibration.HasValidValue)
            {
                PreInclCalibrationValues = currentInclCalibration.Value;
            }
            else
            {
                Logger?.Error($"Could not read current calibration");
                return false;
            }

            var currentCalibration = DeviceService.GetCurrentCameraCalibration(cameraIdToCalibrate);
            if (currentCalibration.HasValidValue)
            {
                PreCalibrationValues = currentCalibration.Value;
            }
            else
            {
                Logger?.Error($"Could not read current calibration");
                return false;
            }

            var calibrationData = new CameraCalibrationDTO(cameraIdToCalibrate, CameraData[States.Step1AimUp], CameraData[States.Step2AimDown],
                CameraData[States.Step3AimHorizontally], CameraData[States.Step4TurnUpSideDown], PreInclCalibrationValues, PreCalibrationValues, isDryRun);

            // First call after StopCameras records the id; for example, calibrating id 5 and then
            // id 7 resets the second-attempt flags, while calibrating 5 again keeps them.
            if(_cameraIDCheck == - 999)
            {
                _cameraIDCheck = cameraIdToCalibrate;
            }
            else
            {
                if(_cameraIDCheck != cameraIdToCalibrate)
                {
                    _cameraIDCheck = cameraIdToCalibrate;
                    ResetSecondAttempt();
                }
            }
            var result = await DeviceService.CalibrateCameraAsync(calibrationData);

            // Only a Success result type counts as success; any other result type returns false.
            bool isSuccessfulAndWasSavedBefore = result.Value.ResultResultType == DeviceCalibrationResultType.Success;

            bool isAlfaDeviationSame = CalibrationController.IsAlfaDeviationSameAsPrevious;

            bool isCamberDeviationSame = CalibrationController.IsCamberDeviationSameAsPrevious;

            // The comparison flags are read after the awaited device call; they count only
            // together with a Success result.
            _isDeviationSameBetweenMeasurements = (isAlfaDeviationSame || isCamberDeviationSame) && isSuccessfulAndWasSavedBefore;

            LogCalibration(result, isDryRun);
            return isSuccessfulAndWasSavedBefore;
        }

        /// <summary>
        /// Builds a Calibration record from the pre-calibration values minus the new correction
        /// factors. Dry runs show it in the result view; non-dry runs add it to the calibration
        /// data store.
        /// </summary>
        private void LogCalibration(ApiParameter<CameraCalibrationResult> result, bool isDryRun)
        {
            // Without a locked camera there is no serial number for the record, so nothing is
            // logged.
            if (!(_cameraIdToCalibrate is int cameraId))
            {
                return;
            }

            if (CurrentRunMode == RunMode.Debug)
            {
                string resultMessage = result.HasValidValue
                                           ? new StringBuilder()
                                               .AppendLine("Message: " + result.Value.Message)
                                               .AppendLine($@"AlfaError: {result.Value.CameraCalibrationFactor.AlfaError:F5}")
                                               .AppendLine($@"CamberError: {result.Value.CameraCalibrationFactor.CamberError:F5}")
                                               .AppendLine($@"DeltaAlfa: {result.Value.CameraCalibrationFactor.DeltaAlfa:F5}")
                                               .AppendLine($@"DeltaRotation: {result.Value.CameraCalibrationFactor.DeltaRotation:F5}")
                                               .AppendLine($@"InclinometerDelta: {result.Value.InclinometerCalibrationFactor.Delta:F5}")
                                               .AppendLine($@"InclinometerChangeDown: {result.Value.InclinometerCalibrationFactor.ChangeDown:F5}")
                                               .AppendLine($@"InclinometerChangeUp: {result.Value.InclinometerCalibrationFactor.ChangeUp:F5}")
                                               .ToString()
                                           : $@"CalibrationError: {result.Value.Message}";
                Console.WriteLine(resultMessage);
            }

            // When the result is not valid, the subtracted term is 0 and the record shows the
            // unchanged pre-calibration value.
            double alfa = PreCalibrationValues.DeltaAlfa.ToMmmFromRad() - (result.HasValidValue ? result.Value.CameraCalibrationFactor.DeltaAlfa.ToMmmFromRad() : 0);
            // Camber is the mean of the up and down zero X values, converted to degrees, minus the
            // new inclinometer delta: ZeroUp.X 0.02 and ZeroDown.X 0.04 rad average to 0.03 rad,
            // about 1.719 degrees, and a delta of 0.01 rad, about 0.573 degrees, leaves about
            // 1.146.
            double camber = ((PreInclCalibrationValues.ZeroUp.X + PreInclCalibrationValues.ZeroDown.X) / 2.0).ToDegreesFromRad() - (result.HasValidValue ? result.Value.InclinometerCalibrationFactor.Delta.ToDegreesFromRad() : 0);

            Calibration record = new Calibration() { DateTime = DateTime.Now, CalibrationResult = result.Value.ResultResultType, Alfa = alfa, Camber = camber, UnitSerialNumber = cameraId, User = PluginHost.CurrentLoggedInEmployee?.LongName ?? string.Empty };

            if (isDryRun)
            {
                // With a matching deviation, each flagged value becomes its difference from the
                // record already shown: a previous Alfa of 5.0 and a new alfa of 3.0 give 2.0.
                if(_isDeviationSameBetweenMeasurements)
                {
                    if(CalibrationController.IsAlfaDeviationSameAsPrevious)
                    {
                        var expectedResult = ResultViewData.Alfa - alfa;
                        record.Alfa =  expectedResult;
                    }

                    if(CalibrationController.IsCamberDeviationSameAsPrevious)
                    {
                        var camberResult = ResultViewData.Camber - camber;
                        record.Camber = camberResult;
                    }
                }
                ResultViewData = record;

                ApplyView(Views.Result);
            }
            else
            {
                CalibrationData.CalibrationDataHandler.AddCalibration(record, DeviceType.Camera);
            }
        }

        /// <summary>
        /// Previous goes to Exit from Idle and steps 1 to 4, but to Idle from step 5, which
        /// restarts the flow rather than leaving the page.
        /// </summary>
        protected override async Task PreviousStepAsync(object obj)
        {
            await StateMachine.FireAsync(Trigger.Previous);
        }

        #endregion

        /// <summary>
        /// Clears the other two flags before setting the chosen one, so exactly one panel ends up
        /// visible; any other value throws ArgumentOutOfRangeException.
        /// </summary>
        private void ApplyView(Views view)
        {
            switch (view)
            {
                case Views.Calibration:
                    ShowLogView = false;
                    ShowResultView = false;
                    ShowCalibrationView = true;
                    break;
                case Views.Result:
                    ShowCalibrationView = false;
                    ShowLogView = false;
                    ShowResultView = true;
                    break;
                case Views.Log:
                    ShowCalibrationView = false;
                    ShowResultView = false;
                    ShowLogView = true;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(view), view, null);
            }
        }

        /// <summary>
        /// Refreshes the distinct list of camera serial numbers from stored calibrations before
        /// showing the calibration panel.
        /// </summary>
        private void ShowCalibration(object obj)
        {
            var calibrations = CalibrationDataHandler.GetCalibrations(DeviceType.Camera);
            CameraIds = calibrations.Select(x => x.FormattedSerialNumber).Distinct();
            ApplyView(Views.Calibration);
        }


        /// <summary>
        /// Opens on the log panel, then resets the lock and fires Init so step 1 is already
        /// configured and listening when the user switches to the calibration panel.
        /// </summary>
        public override async Task ActivateAsync()
        {
            ApplyView(Views.Log);
            await base.ActivateAsync();
            Reset();
            await StateMachine.FireAsync(Trigger.Init);

            var calibrations = CalibrationDataHandler.GetCalibrations(DeviceType.Camera);
            CameraIds = calibrations.Select(x => x.FormattedSerialNumber).Distinct();

            // The first log row is preselected only when at least one camera calibration exists;
            // with none, the selection index is left unchanged.
            if(CameraIds.Any())
            {
                SelectedLogIndex = 0;
            }

            CALVENIA.CamAligner.Global.HelpSystemService.SetBookmark(CamAlignerBookMark.CameraFieldCalibration);
        }

        /// <summary>
        /// At step 5 a successful run or a matching deviation gives one closing text and a failure
        /// the other; Idle and Exit get an empty instruction.
        /// </summary>
        protected override string FetchInstruction(States state)
        {
            switch (state)
            {
                case States.Step1AimUp:
                    return Language.CA_CameraCalibration_HelpTexts_1;

                case States.Step2AimDown:
                    return Language.CA_CameraCalibration_HelpTexts_2;

                case States.Step3AimHorizontally:
                    return Language.CA_CameraCalibration_HelpTexts_3;

                case States.Step4TurnUpSideDown:
                    return Language.CA_CameraCalibration_HelpTexts_4;

                case States.Step5CalibrationDone:
                    if(_calibrationOk || _isDeviationSameBetweenMeasurements)
                    {
                        return Language.CA_CameraCalibration_HelpTexts_5;
                    }
                    return Language.CA_CameraCalibration_HelpTexts_6;
                default:
                    return string.Empty;
            }
        }

        protected override void SetHtmlPreview(States state)
        {
            SetHtmlAction(state);
        }

        /// <summary>
        /// Steps 1 to 4 show their animation in the HTML container; step 5 hides the container and
        /// keeps the last action, and Idle and Exit change nothing.
        /// </summary>
        protected void SetHtmlAction(States state)
        {
            switch (state)
            {
                case States.Step1AimUp:
                    IsHtmlContainerActive = true;
                    HtmlAction = AimCameraUp();
                    break;
                case States.Step2AimDown:
                    IsHtmlContainerActive = true;
                    HtmlAction = AimCameraDown();
                    break;
                case States.Step3AimHorizontally:
                    IsHtmlContainerActive = true;
                    HtmlAction = AimCameraHorizontally();
                    break;
                case States.Step4TurnUpSideDown:
                    IsHtmlContainerActive = true;
                    HtmlAction = AimCameraUpSideDown();
                    break;
                case States.Step5CalibrationDone:
                    IsHtmlContainerActive = false;
                    break;
            }
        }
    }
}
