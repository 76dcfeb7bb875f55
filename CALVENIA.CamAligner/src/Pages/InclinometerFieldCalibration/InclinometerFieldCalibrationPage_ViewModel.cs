/*
 * Drives a three-step field calibration of one inclinometer as a Stateless state machine behind a
 * WPF view model. Leaving Idle subscribes to inclinometer messages. The first message locks onto
 * that device's id. Each TakeValue command then arms a flag, so the next message from that device
 * is stored under the current step and advances the machine with ButtonPressed. Entering each step
 * pushes a camera configuration and an HTML instruction, and entering the horizontal step sends
 * the stored up and down readings to the device service for calibration. The result is shown in
 * the result view and stored through CalibrationDataHandler, and Exit resets, returns to Idle,
 * which unsubscribes, and switches to the main page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using CALVENIA.CamAligner.CalibrationData;
using CALVENIA.CamAligner.HtmlContainerUtils.InclinometerFieldCalibration;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.WPFUtilities;
using Stateless;
using Stateless.Graph;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Controller.Enums;
using CallaRio.CameraController.Controller.Models;
// ReSharper disable InvertIf

namespace CALVENIA.CamAligner.Pages.InclinometerFieldCalibration
{
    /// <summary>
    /// The generic arguments bind the base flow to the States and Trigger enums declared at the end
    /// of the class. All device-facing work runs from the entry and exit actions configured in
    /// SetupStateMachine, so the step methods are only reached through transitions.
    /// </summary>
    internal class InclinometerFieldCalibrationPage_ViewModel : MeasurementFlowViewModelBase<InclinometerFieldCalibrationPage_ViewModel.States, InclinometerFieldCalibrationPage_ViewModel.Trigger>
    {
        /// <summary>
        /// Holds one reading per step, keyed by the state that was current when the reading
        /// arrived. Taking a value twice in the same step overwrites the earlier one.
        /// CalibrateInclinometer needs the Step1AimUp and Step2AimDown entries.
        /// </summary>
        private readonly IDictionary<States, InclinometerDataMessage> InclinometerData = new Dictionary<States, InclinometerDataMessage>();

        /// <summary>
        /// Static, so each constructed instance reassigns it. It maps each States name, for example
        /// "Step2AimDown", to what StateToIndex returns for that member.
        /// </summary>
        internal static Dictionary<string, int> ConversionValues;

        /// <summary>
        /// Set by FinalizeCalibration to whether the device reported Success; Reset clears it.
        /// </summary>
        private bool _calibrationOk;

        /// <summary>
        /// Null until the first inclinometer message after a Reset. While it is null,
        /// ApplyInclinometerSettings targets every connected inclinometer.
        /// </summary>
        private int? _inclinometerIdToCalibrate;
        /// <summary>
        /// Passed to WithCameraRuleTarget in steps two and three; Reset sets it to NoTarget.
        /// </summary>
        private TargetType _calibrationTarget;
        /// <summary>
        /// Holds 0 or 1 and is used with Interlocked, so that when messages race, only one caller
        /// takes the lock on the first sender.
        /// </summary>
        private int _hasLockedToSpecificInclinometer;

        private int _selectedLogIndex;
        private LogViewDataModel _selectedLogItem;
        private bool _showResultView;
        private bool _showTakeValueButton;
        private bool _showLogView;
        private bool _showCalibrationView;
        private IEnumerable<string> _inclinometerIds;
        private InclinometerCalibrationHtmlAction _htmlAction;
        private CALVENIA.CamAligner.CalibrationData.Calibration _resultViewData;
        private InclinometerCalibration _preCalibrationValues;

        /// <summary>
        /// Armed by TakeValue and cleared by OnInclinometerMessage once a reading is stored, so one
        /// command press captures one message.
        /// </summary>
        private bool TakeInclinometerMessage { get; set; }

        public InclinometerFieldCalibrationPage_ViewModel() : base(States.Idle, Trigger.Idle, "main")
        {
            SetupStateMachine();
            // Enum.GetValues also yields Exit, so the map holds the -1 member as well.
            ConversionValues = Enum.GetValues(typeof(States))
                                   .Cast<States>()
                                   .ToDictionary(state => state.ToString(), StateToIndex);
            CalibrateInclinometerCommand = new SimpleCommand(ShowCalibration);
            TakeValueCommand = new SimpleCommand(TakeValue);
        }

        public ICommand CalibrateInclinometerCommand { get; }
        public ICommand TakeValueCommand { get; }

        public bool HasLockedToSpecificInclinometer
        {
            // CompareExchange(ref x, 1, 1) writes 1 only when the value is already 1, so it
            // changes nothing and returns the current value as an atomic read.
            get => (Interlocked.CompareExchange(ref _hasLockedToSpecificInclinometer, 1, 1) == 1);
            set
            {
                // Each branch flips the flag only from the opposite value, so setting true while
                // locked or false while unlocked does nothing.
                if (value)
                {
                    Interlocked.CompareExchange(ref _hasLockedToSpecificInclinometer, 1, 0);
                }
                else
                {
                    Interlocked.CompareExchange(ref _hasLockedToSpecificInclinometer, 0, 1);
                }
            }
        }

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
                // ShowPrintButton depends on the selected item, so its change is raised here as
                // well.
                NotifyPropertyChanged(nameof(ShowPrintButton));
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

        public bool ShowTakeValueButton
        {
            get => _showTakeValueButton;
            private set
            {
                _showTakeValueButton = value;
                NotifyPropertyChanged(nameof(ShowTakeValueButton));
            }
        }

        public bool ShowLogView
        {
            get => _showLogView;
            private set
            {
                _showLogView = value;
                NotifyPropertyChanged(nameof(ShowLogView));
                // IsLogViewHidden is derived from the same field, so it gets its own notification
                // here.
                NotifyPropertyChanged(nameof(IsLogViewHidden));
            }
        }

        /// <summary>
        /// Inverse of ShowLogView for bindings that need the hidden state.
        /// </summary>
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

        public IEnumerable<string> InclinometerIds
        {
            get => _inclinometerIds;
            private set
            {
                _inclinometerIds = value;
                NotifyPropertyChanged(nameof(InclinometerIds));
            }
        }

        public InclinometerCalibrationHtmlAction HtmlAction
        {
            get => _htmlAction;
            set
            {
                // For the same instance no change notification is raised.
                if (ReferenceEquals(HtmlAction, value))
                    return;

                _htmlAction = value;
                NotifyPropertyChanged(nameof(HtmlAction));
            }
        }

        public CamAligner.CalibrationData.Calibration ResultViewData
        {
            get => _resultViewData;
            private set
            {
                _resultViewData = value;
                NotifyPropertyChanged(nameof(ResultViewData));
            }
        }

        public InclinometerCalibration PreCalibrationValues
        {
            get => _preCalibrationValues;
            private set
            {
                _preCalibrationValues = value;
                NotifyPropertyChanged(nameof(PreCalibrationValues));
            }
        }

        /// <summary>
        /// True only while the log view is shown and a log entry is selected.
        /// </summary>
        public bool ShowPrintButton => ShowLogView && SelectedLogItem != null;

        /// <summary>
        /// Runs as the Idle exit action, so the subscription exists while the machine is outside
        /// Idle; StopInclinometers removes it when Idle is entered again.
        /// </summary>
        private void StartInclinometers()
        {
            DeviceService.InclinometerMessage += OnInclinometerMessage;

            ShowTakeValueButton = false;
        }

        /// <summary>
        /// The first incoming message sets the target id, and messages from other inclinometers
        /// are ignored after that.
        /// </summary>
        private void OnInclinometerMessage(object sender, InclinometerMessage e)
        {
            // The lock is attempted for every message, but only the first one after an unlock
            // succeeds. Later messages from other ids end at the early return.
            StickToSpecificInclinometer(e);
            if (e.Id != _inclinometerIdToCalibrate)
                return;

            if (TakeInclinometerMessage)
            {
                // The reading is stored under the state current at arrival. The flag is cleared
                // before firing, so the next step's entry action runs with capture disarmed.
                InclinometerData[StateMachine.State] = e.ParsedData;
                TakeInclinometerMessage = false;
                // Step1AimUp moves to Step2AimDown, Step2AimDown to Step3AimHorizontally, and
                // Step3AimHorizontally to Exit.
                StateMachine.Fire(Trigger.ButtonPressed);
            }
        }

        private void StickToSpecificInclinometer(InclinometerMessage e)
        {
            // Only the caller that swaps 0 to 1 records its id.
            if (Interlocked.CompareExchange(ref _hasLockedToSpecificInclinometer, 1, 0) == 0)
                _inclinometerIdToCalibrate = e.Id;
        }

        private void ApplyInclinometerSettings()
        {
            // Example: when locked on id 7 this gives { 7 }; when unlocked with inclinometers 3
            // and 5 connected it gives { 3, 5 }.
            var clientIds = _inclinometerIdToCalibrate != null
                                ? new[] { _inclinometerIdToCalibrate.Value }
                                : DeviceService.GetConnectedRemoteDevices()
                                               .Where(kv => kv.Value == DeviceType.Inclinometer)
                                               .Select(kv => kv.Key)
                                               .ToArray();
            // Steps two and three apply settings only once the lock is set. Idle and Exit match no
            // case and apply nothing.
            switch (StateMachine.State)
            {
                // Step one sets the inclinometer rules with the CCD off and no camera target rule.
                case States.Step1AimUp:
                {
                    CameraConfiguration configuration = new CameraConfiguration.Builder().WithDefault()
                                                                                          .WithCCDOff()
                                                                                          .WithInclinometerRule(true, true,
                                                                                                                true, true, true,
                                                                                                                true)
                                                                                          .WithInclinometerRuleY(0.50, -0.50)
                                                                                          .WithInclinometerRuleX(0.10, -0.10)
                                                                                          .Build();
                    DeviceService.ApplyCameraConfiguration(configuration, clientIds);
                }
                    break;
                case States.Step2AimDown:
                {
                    // Uses the same rules as step one plus the calibration target rule.
                    if (HasLockedToSpecificInclinometer)
                    {
                        CameraConfiguration configuration = new CameraConfiguration.Builder().WithDefault()
                                                                                              .WithCCDOff()
                                                                                              .WithInclinometerRule(true, true,
                                                                                                                    true, true, true,
                                                                                                                    true)
                                                                                              .WithInclinometerRuleY(0.50,
                                                                                                                     -0.50)
                                                                                              .WithInclinometerRuleX(0.10,
                                                                                                                     -0.10)
                                                                                              .WithCameraRuleTarget(_calibrationTarget)
                                                                                              .Build();
                        DeviceService.ApplyCameraConfiguration(configuration, clientIds);
                    }
                }
                    break;
                case States.Step3AimHorizontally:
                {
                    // Same configuration as step two.
                    if (HasLockedToSpecificInclinometer)
                    {
                        CameraConfiguration configuration = new CameraConfiguration.Builder().WithDefault()
                                                                                              .WithCCDOff()
                                                                                              .WithInclinometerRule(true, true,
                                                                                                                    true, true, true,
                                                                                                                    true)
                                                                                              .WithInclinometerRuleY(0.50,
                                                                                                                     -0.50)
                                                                                              .WithInclinometerRuleX(0.10,
                                                                                                                     -0.10)
                                                                                              .WithCameraRuleTarget(_calibrationTarget)
                                                                                              .Build();
                        DeviceService.ApplyCameraConfiguration(configuration, clientIds);
                    }
                }
                    break;
            }
        }

        private void StopInclinometers()
        {
            // Unsubscribing first means no reading is captured once the default configuration goes
            // out, which is sent without a client list.
            DeviceService.InclinometerMessage -= OnInclinometerMessage;

            var config = new CameraConfiguration.Builder().WithDefault().Build();
            DeviceService.ApplyCameraConfiguration(config);
            ShowTakeValueButton = false;
        }

        private void SetupStateMachine()
        {
           // Firing Idle while already in Idle is ignored rather than rejected. Init is the only
           // way out of Idle, and its exit action subscribes to messages.
           StateMachine.Configure(States.Idle)
                        .Permit(Trigger.Init, States.Step1AimUp)
                        .Ignore(Trigger.Idle)
                        .OnEntry(StopInclinometers)
                        .OnExit(StartInclinometers);

            // Previous from any step jumps straight to Exit; no step returns to an earlier one.
            StateMachine.Configure(States.Step1AimUp)
                        .Permit(Trigger.Idle, States.Idle)
                        .Permit(Trigger.ButtonPressed, States.Step2AimDown)
                        .Permit(Trigger.Previous, States.Exit)
                        .OnEntry(EnterStep1AimUp);

            StateMachine.Configure(States.Step2AimDown)
                        .Permit(Trigger.Idle, States.Idle)
                        .Permit(Trigger.ButtonPressed, States.Step3AimHorizontally)
                        .Permit(Trigger.Previous, States.Exit)
                        .OnEntry(EnterStep2AimDown);

            // Both ButtonPressed and Previous end in Exit here, because calibration already ran on
            // entry.
            StateMachine.Configure(States.Step3AimHorizontally)
                        .Permit(Trigger.Idle, States.Idle)
                        .Permit(Trigger.ButtonPressed, States.Exit)
                        .Permit(Trigger.Previous, States.Exit)
                        .OnEntry(EnterStep3AimHorizontally);

            // Exit's only way on is Idle, which its own entry action fires.
            StateMachine.Configure(States.Exit)
                        .Permit(Trigger.Idle, States.Idle)
                        .OnEntry(OnExit);

            // In Release mode the machine is configured but neither logged nor written out.
            if (Global.CurrentRunMode == Global.RunMode.Release)
                return;
            
            // Prints each transition's source, destination, trigger and parameters to the console.
            StateMachine.OnTransitioned(t => Console.WriteLine($"ToeCamber, OnTransitioned: {t.Source} -> {t.Destination} via {t.Trigger}({string.Join(", ", t.Parameters)})"));

            // Writes a DOT graph of the configured machine under the working directory.
            // CreateDirectory does nothing when the folder exists, and WriteAllText overwrites the
            // file.
            string uml = UmlDotGraph.Format(StateMachine.GetInfo());
            Directory.CreateDirectory("StateMachineUMLs");
            File.WriteAllText("StateMachineUMLs/ToeCamberUMLGraph.txt", uml);
        }

        /// <summary>
        /// Reset sends the target rules before the machine returns to Idle, whose entry action
        /// unsubscribes and applies the plain default configuration. Only then does the page switch
        /// to main.
        /// </summary>
        private void OnExit()
        {
            Reset();
            StateMachine.Fire(Trigger.Idle);
            Switcher.Switch("main");
        }

        private void Reset()
        {
            // Enables all six target rules and is sent without a client list.
            CameraConfiguration configuration = new CameraConfiguration.Builder().WithDefault()
                                                                                  .WithCameraRuleTargets(true, true,
                                                                                                         true, true, true,
                                                                                                         true)
                                                                                  .Build();
            DeviceService.ApplyCameraConfiguration(configuration);
            // Clearing the lock lets the next incoming message choose the device anew.
            HasLockedToSpecificInclinometer = false;
            _inclinometerIdToCalibrate = null;
            _calibrationTarget = TargetType.NoTarget;
            _calibrationOk = false;
        }

        private void EnterStep1AimUp()
        {
            // Resetting on entry clears any lock from a previous pass, so step one configures all
            // connected inclinometers.
            Reset();
            ApplyInclinometerSettings();
            SetHtmlAction(StateMachine.State);
        }

        private void EnterStep2AimDown()
        {
            ApplyInclinometerSettings();
            SetHtmlAction(StateMachine.State);
        }

        private void EnterStep3AimHorizontally()
        {
            ApplyInclinometerSettings();
            // Settings go out first, then calibration uses the stored readings. LogCalibration
            // inside it switches to the result view before the HTML action changes.
            FinalizeCalibration();
            SetHtmlAction(StateMachine.State);
        }

        private void FinalizeCalibration()
        {
            _calibrationOk = CalibrateInclinometer();
        }

        private bool CalibrateInclinometer()
        {
            // All three are required. A missing up or down reading, or no locked id, logs an error
            // and returns false without calling the device.
            if (_inclinometerIdToCalibrate == null || !InclinometerData.ContainsKey(States.Step1AimUp) || !InclinometerData.ContainsKey(States.Step2AimDown))
            {
                Global.Logger?.Error("Not enough data to perform inclinometer calibration!");
                return false;
            }

            int inclinometerId = _inclinometerIdToCalibrate.GetValueOrDefault();

            // The pre-calibration values must be readable, because LogCalibration subtracts the
            // delta from their ZeroDown X.
            var currentCalibration = DeviceService.GetCurrentInclinometerCalibration(inclinometerId);
            if (currentCalibration.HasValidValue)
            {
                PreCalibrationValues = currentCalibration.Value;
                Global.Logger?.Information("Current Calibration Value (PreCalibrationValues):" + currentCalibration.Value);
            }
            else
            {
                Global.Logger?.Error("Could not read current inclinometer calibration!");
                return false;
            }

            // The same false flag goes into both the DTO and the calibration call.
            bool isCameraCalibration = false;

            var inclinometerCalibrationDto = new InclinometerCalibrationDTO(
                inclinometerId,
                InclinometerData[States.Step1AimUp],
                InclinometerData[States.Step2AimDown],
                isCameraCalibration                
            );

            var result = DeviceService.CalibrateInclinometer(inclinometerCalibrationDto, isCameraCalibration);

            // Runs before the outcome is returned, so results other than Success are also shown
            // and recorded.
            LogCalibration(result);

            // Any result type other than Success counts as a failed calibration.
            return result.Value.ResultResultType == DeviceCalibrationResultType.Success;
        }

        private void LogCalibration(ApiParameter<CameraCalibrationResult> result)
        {
            // Without a locked id nothing is shown or stored.
            if (_inclinometerIdToCalibrate == null)
                return;
            
            int inclinometerId = _inclinometerIdToCalibrate.GetValueOrDefault();

            // Console details appear only in Debug mode; other modes go straight to the record.
            if (Global.CurrentRunMode == Global.RunMode.Debug)
            {
                var debugString = result.HasValidValue
                                      ? new StringBuilder().AppendLine("Message: " + result.Value.Message)
                                                           .AppendLine($"InclinometerDelta: {result.Value.InclinometerCalibrationFactor.Delta:F5}")
                                                           .AppendLine($"InclinometerChangeDown: {result.Value.InclinometerCalibrationFactor.ChangeDown:F5}")
                                                           .AppendLine($"InclinometerChangeUp: {result.Value.InclinometerCalibrationFactor.ChangeUp:F5}").ToString()
                                      : "CalibrationError: " + result.Value.Message;
                Console.WriteLine(debugString);
            }

            // The stored value is the ZeroDown X entry minus the computed delta. For example,
            // ZeroDown.X = 1.20 and Delta = 0.05 give 1.15. Without a valid result the delta is
            // taken as 0.0, which gives 1.20.
            double inclinometerCalibrationValue = PreCalibrationValues.ZeroDown.X - (result.HasValidValue ? result.Value.InclinometerCalibrationFactor.Delta : 0.0);

            // User falls back to an empty string when nobody is logged in. The record appears in
            // the result view before it is persisted under the inclinometer device type.
            var calibration = new CALVENIA.CamAligner.CalibrationData.Calibration
                              {
                                  DateTime = DateTime.Now,
                                  CalibrationResult = result.Value.ResultResultType,
                                  Camber = inclinometerCalibrationValue,
                                  UnitSerialNumber = inclinometerId,
                                  User = Global.PluginHost.CurrentLoggedInEmployee?.LongName ?? string.Empty
                              };
            ResultViewData = calibration;
            ApplyView(Views.Result);
            CalibrationDataHandler.AddCalibration(calibration, DeviceType.Inclinometer);
        }

        protected override async Task PreviousStepAsync(object obj)
        {
            // Previous is permitted only from the three steps, and each of them leads to Exit.
            await StateMachine.FireAsync(Trigger.Previous).ConfigureAwait(true);
        }

        /// <summary>
        /// The three panels that ApplyView switches between.
        /// </summary>
        enum Views
        {
            Calibration,
            Result,
            Log
        }

        private void ApplyView(Views view)
        {
            // Each case sets all four flags, so exactly one of the calibration, result and log
            // views is visible, and the take-value button shows only with the calibration view.
            switch (view)
            {
                case Views.Calibration:
                    ShowLogView = false;
                    ShowResultView = false;
                    ShowTakeValueButton = true;
                    ShowCalibrationView = true;
                    break;
                case Views.Result:
                    ShowCalibrationView = false;
                    ShowLogView = false;
                    ShowResultView = true;
                    ShowTakeValueButton = false;
                    break;
                case Views.Log:
                    ShowCalibrationView = false;
                    ShowResultView = false;
                    ShowLogView = true;
                    ShowTakeValueButton = false;
                    break;
                default:
                    // Reached only when an undefined number is cast to Views.
                    throw new ArgumentOutOfRangeException(paramName: nameof(view), view, message: null);
            }
        }

        private void ShowCalibration(Object obj)
        {
            // Lists the distinct serial numbers of stored inclinometer calibrations. The LINQ
            // query is lazy, so each enumeration re-runs Select and Distinct over the returned
            // sequence.
            InclinometerIds = CalibrationDataHandler.GetCalibrations(DeviceType.Inclinometer)
                                                    .Select(x => x.FormattedSerialNumber)
                                                    .Distinct();
            ApplyView(Views.Calibration);
        }

        private void TakeValue(Object obj)
        {
            InclinometerIds = CalibrationDataHandler.GetCalibrations(DeviceType.Inclinometer)
                                                    .Select(x => x.FormattedSerialNumber)
                                                    .Distinct();
            ApplyView(Views.Calibration);
            // Armed after the view change. The next message from the locked device is captured and
            // advances the step.
            TakeInclinometerMessage = true;
        }

        /// <inheritdoc />
        public override async Task ActivateAsync()
        {
            // Order: log view first, then base activation, then Reset, then Init moves Idle to
            // Step1AimUp, which subscribes to messages and configures all connected inclinometers.
            ApplyView(Views.Log);
            await base.ActivateAsync().ConfigureAwait(true);
            
            Reset();

            await StateMachine.FireAsync(Trigger.Init).ConfigureAwait(true);

            InclinometerIds = CalibrationDataHandler.GetCalibrations(DeviceType.Inclinometer)
                                                    .Select(x => x.FormattedSerialNumber)
                                                    .Distinct();
            // Any() enumerates the lazy query once. With no stored calibration the index is left
            // unchanged.
            if (InclinometerIds.Any())
                SelectedLogIndex = 0;
            Global.HelpSystemService.SetBookmark(CamAlignerBookMark.InclinometerCalibrationPage);
        }

        /// <inheritdoc />
        protected override string FetchInstruction(States state)
        {
            // Idle and Exit get an empty help text.
            switch (state)
            {
                
                case States.Step1AimUp:
                    return Language.CA_InclinometerCalibration_HelpTexts_1;

                case States.Step2AimDown:
                    return Language.CA_InclinometerCalibration_HelpTexts_2;

                case States.Step3AimHorizontally:
                    return Language.CA_InclinometerCalibration_HelpTexts_3;

                default:
                    return string.Empty;
            }
        }

        /// <inheritdoc />
        protected override void SetHtmlPreview(States state)
        {
            // The preview uses the same HTML action as the state's entry.
            SetHtmlAction(state);
        }

        protected void SetHtmlAction(States state)
        {
            // Steps one and three hide the take-value button, while step two leaves it as it is.
            // Idle and Exit change nothing.
            switch (state)
            {
                case States.Step1AimUp:
                    IsHtmlContainerActive = true;
                    ShowTakeValueButton = false;
                    HtmlAction = InclinometerCalibrationHtmlAction.AimCameraUp();
                    break;

                case States.Step2AimDown:
                    IsHtmlContainerActive = true;
                    HtmlAction = InclinometerCalibrationHtmlAction.AimCameraDown();
                    break;

                case States.Step3AimHorizontally:
                    IsHtmlContainerActive = true;
                    ShowTakeValueButton = false;
                    HtmlAction = InclinometerCalibrationHtmlAction.AimCameraHorizontally();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Idle through Step3AimHorizontally take the implicit values 0 to 3; Exit is set to -1.
        /// </summary>
        internal enum States
        {
            //Entry
            Idle,

            //First: Take inclinometer values when camera is actively pointing up
            Step1AimUp,

            //Second: Take inclinometer values when camera is actively pointing down
            Step2AimDown,

            Step3AimHorizontally,

            //exit
            Exit = -1
        }

        /// <summary>
        /// Idle returns to Idle from any other state, Init starts step one from Idle, ButtonPressed
        /// advances one step, and Previous leaves a step for Exit.
        /// </summary>
        public enum Trigger
        {
            Idle,
            Init,
            ButtonPressed,
            Previous
        }
    }
}
