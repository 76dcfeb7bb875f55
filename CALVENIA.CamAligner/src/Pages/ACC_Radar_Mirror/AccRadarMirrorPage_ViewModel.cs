/*
 * Runs a multi-step radar mirror alignment page as a state machine. The user enters correction
 * factors and sets up the equipment. Two cameras are then chosen by their targets and a button
 * click, and parallelism is adjusted live from camera messages. Finally the user enters AZOF and
 * ELOF values, sees their misalignment against the targets and can print the result. Camera
 * messages are received only while the machine is outside Idle and Exit; they are stored per
 * camera id in _cameraData and fire the triggers that move between Measure, Adjust and
 * EnterValues, while each state's entry handler sets the visibility flags and HTML action the view
 * binds to. ActivateAsync must run first: it resets the page, builds the calculation from the
 * reference axle and fires Init, and a separate re-adjust mode, started from the result screen,
 * renumbers the preview steps to three.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using CALVENIA.CamAligner.HtmlContainerUtils.ACC_Radar_Mirror;
using CALVENIA.CamAligner.Properties;
using CALVENIA.CamAligner.Sound;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.WPFUtilities;
using Stateless;
using Stateless.Graph;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Math.Extensions;
using CallaRio.CameraController.Controller.Api;

namespace CALVENIA.CamAligner.Pages.ACC_Radar_Mirror
{
    using Math = System.Math;

    public class AccRadarMirrorPage_ViewModel : MeasurementFlowViewModelBase<AccRadarMirrorPage_ViewModel.States, AccRadarMirrorPage_ViewModel.Trigger>
    {
        /// <summary>
        /// Static, so it is shared by every instance; it maps each state name to its step index
        /// from StateToIndex and is rebuilt whenever the mode changes. After EnterReAdjust,
        /// "Adjust" maps to 1 and "Measure" to -1; after ActivateAsync, "Adjust" maps to 4.
        /// </summary>
        internal static Dictionary<string, int>? ConversionValues;

        /// <summary>
        /// Both ids are chosen in Measure and set back to 0 by Reset.
        /// </summary>
        private int _radarStandCameraId;
        private int _referenceAxleCameraId;
        /// <summary>
        /// Created in Reset from the reference axle and used on every Adjust reentry to compute
        /// AdjustedAngleDeg.
        /// </summary>
        private AccRadarMirrorCalculation? _accRadarMirrorCalculation;
        /// <summary>
        /// True in re-adjust mode and false after ActivateAsync; it selects the index tables in
        /// StateToIndex and IndexToStates and the help text shown for Adjust.
        /// </summary>
        private bool _isAdjust;
        private AccRadarMirrorHtmlAction? _htmlAction;
        private int _numberOfPreviewButtons;
        private bool _showPrintButton;
        private bool _showAdjustButton;
        private bool _isNextEnabled;
        private bool _showEnterCorrectionFactors;
        private bool _showEnterValues;
        private bool _showResult;

        /// <summary>
        /// All four values start at 1.0, so both misalignments start at 0.
        /// </summary>
        private readonly DoubleValue _targetAZOF;
        private readonly DoubleValue _targetELOF;
        private readonly DoubleValue _AZOF;
        private readonly DoubleValue _ELOF;

        /// <summary>
        /// Latest parsed data per camera id. In Measure only cameras that currently see a target
        /// keep an entry, while in Adjust every message overwrites its camera's entry; Reset clears
        /// it.
        /// </summary>
        private readonly IDictionary<int, CameraDataMessage> _cameraData = new Dictionary<int, CameraDataMessage>();

        public AccRadarMirrorPage_ViewModel()
            : base(States.Idle, Trigger.Idle, "adas_selection")
        {
            AdjustCommand = new SimpleCommand(EnterReAdjust);
            PrintCommand = new SimpleCommand(PrintReport);

            _targetAZOF = new DoubleValue(1.0);
            _targetELOF = new DoubleValue(1.0);

            _AZOF = new DoubleValue(1.0);
            _ELOF = new DoubleValue(1.0);

            SetupStateMachine();
        }

        public ICommand AdjustCommand { get; }
        public ICommand PrintCommand { get; }

        public AccRadarMirrorHtmlAction? HtmlAction
        {
            get => _htmlAction;
            set
            {
                // Only a different instance raises a change notification, so a new instance with
                // equal content still notifies.
                if (ReferenceEquals(HtmlAction, value))
                    return;

                _htmlAction = value;
                NotifyPropertyChanged(nameof(HtmlAction));
            }
        }

        public int NumberOfPreviewButtons
        {
            get => _numberOfPreviewButtons;
            set
            {
                // Unlike HtmlAction, this setter and the following flag setters notify on every
                // assignment, even when the value is unchanged.
                _numberOfPreviewButtons = value;
                NotifyPropertyChanged(nameof(NumberOfPreviewButtons));
            }
        }

        public bool ShowPrintButton
        {
            get => _showPrintButton;
            set
            {
                _showPrintButton = value;
                NotifyPropertyChanged(nameof(ShowPrintButton));
            }
        }

        public bool ShowAdjustButton
        {
            get => _showAdjustButton;
            set
            {
                _showAdjustButton = value;
                NotifyPropertyChanged(nameof(ShowAdjustButton));
            }
        }

        public bool IsNextEnabled
        {
            get => _isNextEnabled;
            set
            {
                _isNextEnabled = value;
                NotifyPropertyChanged(nameof(IsNextEnabled));
            }
        }

        public bool ShowEnterCorrectionFactors
        {
            get => _showEnterCorrectionFactors;
            set
            {
                _showEnterCorrectionFactors = value;
                NotifyPropertyChanged(nameof(ShowEnterCorrectionFactors));
            }
        }

        public bool ShowEnterValues
        {
            get => _showEnterValues;
            set
            {
                _showEnterValues = value;
                NotifyPropertyChanged(nameof(ShowEnterValues));
            }
        }

        public bool ShowResult
        {
            get => _showResult;
            set
            {
                _showResult = value;
                NotifyPropertyChanged(nameof(ShowResult));
            }
        }

        public double AdjustedAngleDeg { get; set; }
        /// <summary>
        /// A NaN angle fails, and so does double.MaxValue, which EnterAdjust sets when a target is
        /// missing; 0.05 passes, while 0.1 and -0.1 fail.
        /// </summary>
        public bool AdjustedAngleDegOk => !double.IsNaN(AdjustedAngleDeg) && Math.Abs(AdjustedAngleDeg) < 0.1;

        public string TargetAZOF
        {
            // The getter reformats the stored Value with four decimals and the current culture's
            // group separator, so a stored 1234.5 reads back as 1,234.5000 in an English culture.
            get => GetNegatedZeroDoubleValueString(_targetAZOF);
            set
            {
                _targetAZOF.StringValue = value;
                NotifyPropertyChanged(nameof(TargetAZOF));
            }
        }

        public string TargetELOF
        {
            get => GetNegatedZeroDoubleValueString(_targetELOF);
            set
            {
                _targetELOF.StringValue = value;
                NotifyPropertyChanged(nameof(TargetELOF));
            }
        }

        public string AZOF
        {
            get => GetNegatedZeroDoubleValueString(_AZOF);
            set
            {
                _AZOF.StringValue = value;
                NotifyPropertyChanged(nameof(AZOF));
            }
        }

        public string ELOF
        {
            get => GetNegatedZeroDoubleValueString(_ELOF);
            set
            {
                _ELOF.StringValue = value;
                NotifyPropertyChanged(nameof(ELOF));
            }
        }

        /// <summary>
        /// No setters: entering 1.2 against a target of 1.0 gives about 0.2, and
        /// EnterMeasurementSuccessful raises the change notifications for these properties
        /// explicitly.
        /// </summary>
        public double AZOFMissalignment => _AZOF.Value - _targetAZOF.Value;
        public double ELOFMissalignment => _ELOF.Value - _targetELOF.Value;

        /// <summary>
        /// When the text starts with '-' but the value is zero, the minus is put back in front, so
        /// "-0" shows as "-0.0000" instead of "0.0000"; the length check comes first so empty text
        /// never reaches the index read.
        /// </summary>
        private string GetNegatedZeroDoubleValueString(DoubleValue value)
        {
            if (value.StringValue.Length > 0 &&
                value.Value == 0 &&
                value.StringValue[0] == '-')
            {
                return $"-{value.Value:N4}";
            }
            else
            {
                return $"{value.Value:N4}";
            }
        }

        /// <summary>
        /// The forward path runs EnterCorrectionFactors, SetupEquipment, Measure, Adjust,
        /// EnterValues and then MeasurementSuccessful. Every state except Idle sends the Idle
        /// trigger back to Idle, and every state from EnterCorrectionFactors to
        /// MeasurementSuccessful sends Previous to Exit.
        /// </summary>
        private void SetupStateMachine()
        {
            // Leaving Idle subscribes to camera messages and entering Idle unsubscribes, so
            // OnCameraMessage only runs while the machine is out of Idle.
            StateMachine.Configure(States.Idle)
                .Permit(Trigger.Init, States.EnterCorrectionFactors)
                .Permit(Trigger.PrerequisitesNotMet, States.Exit)
                .OnEntry(UnSubscribeCameraFeeds)
                .OnExit(SubscribeCameraFeeds);

            StateMachine.Configure(States.EnterCorrectionFactors)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Next, States.SetupEquipment)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.PrerequisitesNotMet, States.Exit)
                .OnEntry(EnterEnterCorrectionFactors);

            StateMachine.Configure(States.SetupEquipment)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Next, States.Measure)
                .Permit(Trigger.Previous, States.Exit)
                .OnEntry(EnterSetupEquipment);

            // Measure has no Next transition; only a button click handled in OnCameraMessage, once
            // two cameras see targets, moves on to Adjust.
            StateMachine.Configure(States.Measure)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.ButtonPressed, States.Adjust)
                .Permit(Trigger.Previous, States.Exit)
                .OnEntry(EnterMeasure);

            // Every camera message without a click re-enters Adjust through ValueReceived, so
            // EnterAdjust runs again with IsReentry set and recomputes the angle; Next returns to
            // EnterCorrectionFactors.
            StateMachine.Configure(States.Adjust)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Next, States.EnterCorrectionFactors)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.ButtonPressed, States.EnterValues)
                .PermitReentry(Trigger.ValueReceived)
                .OnEntry(EnterAdjust);

            StateMachine.Configure(States.EnterValues)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Next, States.MeasurementSuccessful)
                .Permit(Trigger.Previous, States.Exit)
                .OnEntry(EnterEnterValues);

            // The Adjust trigger comes from AdjustCommand, and the exit handler hides the Adjust
            // and Print buttons again.
            StateMachine.Configure(States.MeasurementSuccessful)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Adjust, States.Adjust)
                .Permit(Trigger.ValueReceived, States.Exit)
                .Permit(Trigger.Previous, States.Exit)
                .OnEntry(EnterMeasurementSuccessful)
                .OnExit(ExitMeasurementSuccessful);

            StateMachine.Configure(States.Exit)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(OnExit);

            // In Release run mode the transition log and the graph file are skipped.
            if (Global.CurrentRunMode == Global.RunMode.Release)
                return;

            StateMachine.OnTransitioned(t => Console.WriteLine($"AdasRadarMirror, OnTransitioned: {t.Source} -> {t.Destination} via {t.Trigger}({string.Join(", ", t.Parameters)})"));
            // The graph is written as DOT text under a relative folder, so the file ends up below
            // the process's current directory.
            string graph = UmlDotGraph.Format(StateMachine.GetInfo());
            Directory.CreateDirectory("StateMachineUMLs");
            File.WriteAllText("StateMachineUMLs/ToeCamberRollUMLGraph.txt", graph);
        }

        private void Reset()
        {
            // PrerequisitesNotMet is permitted only from Idle and EnterCorrectionFactors, and both
            // lead to Exit.
            if (PreRequisitesNotMet())
            {
                // Not unexpected if entering this page but reference axle is not measured
                StateMachine.Fire(Trigger.PrerequisitesNotMet);
            }
            else
            {
                // Hide buttons and data fields that should not be shown from start
                ShowPrintButton = false;
                ShowAdjustButton = false;
                _radarStandCameraId = 0;
                _referenceAxleCameraId = 0;
                IsNextEnabled = true;
                ShowEnterCorrectionFactors = true;
                ShowEnterValues = false;
                IsHtmlContainerActive = false;
                ShowResult = false;
                _cameraData.Clear();

                // Both axle readings go through ToRadFromMmm before the calculation receives them;
                // the check above has just found a reference axle, so GetReferenceAxle returns one
                // here.
                _accRadarMirrorCalculation = new AccRadarMirrorCalculation(GetReferenceAxle().OutOfSquare.ToRadFromMmm(), GetReferenceAxle().LeftWheel.Toe.ToRadFromMmm());
            }
        }

        private void EnterEnterCorrectionFactors()
        {
            ShowEnterCorrectionFactors = true;
            ShowEnterValues = false;
            ShowResult = false;
            IsNextEnabled = true;
            IsHtmlContainerActive = false;
        }

        private void EnterSetupEquipment()
        {
            ShowEnterCorrectionFactors = false;
            ShowEnterValues = false;
            ShowResult = false;
            IsNextEnabled = true;
            IsHtmlContainerActive = true;
            // Within an entry handler the machine already reports the new state, so this picks the
            // action for SetupEquipment.
            SetHtmlAction();
        }

        private void EnterMeasure()
        {
            ShowEnterCorrectionFactors = false;
            ShowEnterValues = false;
            ShowResult = false;
            IsNextEnabled = false;
            IsHtmlContainerActive = true;
            SetHtmlAction();
            // No camera id is passed here, unlike the per-camera calls in EnterAdjust.
            DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithDefault()
                .WithCameraRuleTargets(true, true, true, true, true, false).Build());
        }

        /// <summary>
        /// The first entry configures each of the two chosen cameras for the target it reported in
        /// Measure and sets up the page. Each reentry, fired by a camera message, recomputes
        /// AdjustedAngleDeg from both cameras' stored data. Both paths then refresh the HTML action
        /// so the view shows the current angle.
        /// </summary>
        private void EnterAdjust(StateMachine<States, Trigger>.Transition transition)
        {
            if (!transition.IsReentry)
            {
                // Both ids are looked up in _cameraData; in Measure the pair is only chosen once
                // two entries exist.
                DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithCameraRuleTarget(_cameraData[_referenceAxleCameraId].T.Target).Build(), _referenceAxleCameraId);
                DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithCameraRuleTarget(_cameraData[_radarStandCameraId].T.Target).Build(), _radarStandCameraId);
                ShowEnterCorrectionFactors = false;
                ShowEnterValues = false;
                ShowResult = false;
                IsNextEnabled = false;
                IsHtmlContainerActive = true;
            }

            if (transition.IsReentry)
            {
                var referenceAxleData = _cameraData[_referenceAxleCameraId];
                var radarStandData = _cameraData[_radarStandCameraId];
                bool gotTarget = referenceAxleData.GotTarget && radarStandData.GotTarget;

                // If either camera lacks a target the angle becomes double.MaxValue, which
                // AdjustedAngleDegOk reports as not OK.
                AdjustedAngleDeg = gotTarget ? _accRadarMirrorCalculation.AdjustParallelism(referenceAxleData, radarStandData) : double.MaxValue;
            }

            SetHtmlAction();
        }

        private void EnterEnterValues()
        {
            ShowEnterValues = true;
            ShowEnterCorrectionFactors = false;
            ShowResult = false;
            IsNextEnabled = true;
            IsHtmlContainerActive = false;
        }

        private void EnterMeasurementSuccessful()
        {
            NotifyPropertyChanged(nameof(AZOFMissalignment));
            NotifyPropertyChanged(nameof(ELOFMissalignment));
            ShowEnterValues = false;
            ShowEnterCorrectionFactors = false;
            ShowResult = true;
            IsNextEnabled = false;
            IsHtmlContainerActive = false;
            // The Adjust and Print buttons are only shown in this state and are hidden again in
            // ExitMeasurementSuccessful.
            ShowAdjustButton = true;
            ShowPrintButton = true;
            SetHtmlAction();
        }

        private void ExitMeasurementSuccessful()
        {
            ShowAdjustButton = false;
            ShowPrintButton = false;
        }
        
        private void OnExit()
        {
            // Unsubscribing first stops OnCameraMessage from firing further triggers, and the
            // cameras are reset to their default configuration.
            UnSubscribeCameraFeeds();
            Exit();
        }

        private void PrintReport()
        {
            if (ELOF == null || AZOF == null || _targetAZOF == null || _targetELOF == null) return;
            
            PrintDialog printDialog = new PrintDialog();
            var printResult = printDialog.ShowDialog();

            // ShowDialog returns a nullable bool, and anything other than true means nothing is
            // printed.
            if (printResult != true) return;
            // The target and measured strings reuse the getters' four-decimal formatting, while
            // the misalignments are formatted here with N4 directly.
            AccRadarMirrorPrintOutModel accRadarMirrorPrintOut = new AccRadarMirrorPrintOutModel(
                    TargetAZOF,
                    AZOF,
                    string.Format("{0:N4}", AZOFMissalignment),
                    TargetELOF,
                    ELOF,
                    string.Format("{0:N4}", ELOFMissalignment)
                );

            var capabilities = printDialog.PrintQueue.GetPrintCapabilities(printDialog.PrintTicket);
            Viewbox viewBox;

            // If the printer reports an imageable area, the result is scaled uniformly to fit it
            // and keeps its proportions; otherwise it is stretched to fill the dialog's printable
            // area, which may change its proportions.
            if (capabilities.PageImageableArea != null)
            {
                viewBox = new Viewbox(){
                    Stretch = Stretch.Uniform,
                    Width = capabilities.PageImageableArea.ExtentWidth,
                    Height = capabilities.PageImageableArea.ExtentHeight,
                    Child = accRadarMirrorPrintOut,
                };
            }
            else
            {
                viewBox = new Viewbox()
                {
                    Stretch = Stretch.Fill,
                    Width = printDialog.PrintableAreaWidth,
                    Height = printDialog.PrintableAreaHeight,
                    Child = accRadarMirrorPrintOut
                };
            }
            printDialog.PrintVisual(viewBox, "Print ACC Radar Mirror Results");
        }

        private void EnterReAdjust()
        {
            // The flag must be set before ConversionValues is rebuilt, so that StateToIndex uses
            // the three-step table; NumberOfPreviewButtons 3 matches indices 1 to 3.
            _isAdjust = true;
            ConversionValues = Enum.GetValues(typeof(States)).Cast<States>().ToDictionary(state => state.ToString(), StateToIndex);
            NumberOfPreviewButtons = 3;
            // Adjust is permitted only from MeasurementSuccessful, the only state that shows the
            // Adjust button.
            StateMachine.Fire(Trigger.Adjust);
        }

        private void UnSubscribeCameraFeeds()
        {
            DeviceService.CameraMessage -= OnCameraMessage;
            // Dropping the feed also resets the cameras to their default configuration.
            DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithDefault().Build());
        }

        private void SubscribeCameraFeeds()
        {
            DeviceService.CameraMessage += OnCameraMessage;
        }

        private void OnCameraMessage(object? o, CameraMessage message)
        {
            switch (StateMachine.State)
            {
                case States.Measure:
                    // In Measure only cameras that currently see a target keep an entry, and a
                    // camera that loses its target is removed.
                    if (message.ParsedData.GotTarget)
                        _cameraData[message.Id] = message.ParsedData;
                    else if (_cameraData.ContainsKey(message.Id))
                        _cameraData.Remove(message.Id);

                    // A click counts only when exactly two cameras hold entries. For example, if
                    // cameras 3 and 5 see targets and camera 5's button is pressed, camera 5
                    // becomes the radar stand camera and camera 3 the reference axle camera.
                    if (NewClick(message) && _cameraData.Keys.Count == 2)
                    {
                        _radarStandCameraId = message.Id;
                        _referenceAxleCameraId = _cameraData.Keys.FirstOrDefault(x => x != _radarStandCameraId);
                        Player.Beep();
                        StateMachine.Fire(Trigger.ButtonPressed);
                    }

                    break;
                case States.Adjust:
                    // Data is stored even without a target, so a lost target reaches EnterAdjust
                    // and yields double.MaxValue. A click moves on to EnterValues, and any other
                    // message re-enters Adjust through ValueReceived.
                    _cameraData[message.Id] = message.ParsedData;
                    if (NewClick(message))
                    {
                        Player.Beep();
                        StateMachine.Fire(Trigger.ButtonPressed);
                    }
                    else
                        StateMachine.Fire(Trigger.ValueReceived);

                    break;
            }
        }

        private bool NewClick(CameraMessage message)
        {
            // Both flags must be set, so a button held across several messages fires only on the
            // message that reports the state change.
            return message.ParsedData.Misc.Clicked && message.ParsedData.Misc.ButtonStateChanged;
        }

        private void SetHtmlAction()
        {
            SetHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// States not listed here leave HtmlAction unchanged.
        /// </summary>
        private void SetHtmlAction(States viewState)
        {
            switch (viewState)
            {
                case States.SetupEquipment:
                    HtmlAction = AccRadarMirrorHtmlAction.DistanceSetup(1, 0, "m");
                    break;
                case States.Measure:
                    HtmlAction = AccRadarMirrorHtmlAction.Measure();
                    break;
                case States.Adjust:
                    // The Adjust action carries the current angle, its OK flag and both target
                    // values.
                    HtmlAction = AccRadarMirrorHtmlAction.Adjust(AdjustedAngleDeg, AdjustedAngleDegOk, _targetAZOF.Value, _targetELOF.Value);
                    break;
                case States.EnterValues:
                    HtmlAction = AccRadarMirrorHtmlAction.EnterNumbers();
                    break;
            }
        }

        protected override Task NextStepAsync(object? obj)
        {
            // FireAsync is started but not awaited, so the method returns a completed task at
            // once.
            StateMachine.FireAsync(Trigger.Next);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Shows what a given step looks like without changing the machine's state. The default
        /// branch covers SetupEquipment, Measure, Adjust and Exit, and builds the HTML action for
        /// the previewed state rather than the current one.
        /// </summary>
        protected override void SetHtmlPreview(States viewState)
        {
            switch (viewState)
            {
                case States.Idle:
                case States.EnterCorrectionFactors:
                    ShowEnterCorrectionFactors = true;
                    ShowEnterValues = false;
                    ShowResult = false;
                    IsHtmlContainerActive = false;
                    break;
                case States.EnterValues:
                    ShowEnterCorrectionFactors = false;
                    ShowEnterValues = true;
                    ShowResult = false;
                    IsHtmlContainerActive = false;
                    break;
                case States.MeasurementSuccessful:
                    ShowEnterCorrectionFactors = false;
                    ShowEnterValues = false;
                    ShowResult = true;
                    IsHtmlContainerActive = false;
                    break;
                default:
                    ShowEnterCorrectionFactors = false;
                    ShowEnterValues = false;
                    ShowResult = false;
                    IsHtmlContainerActive = true;
                    
                    SetHtmlAction(viewState);
                    break;
            }
        }

        /// <summary>
        /// Outside re-adjust mode the indices match the enum values 1 to 6, while Idle and Exit map
        /// to -1; in re-adjust mode only Adjust, EnterValues and MeasurementSuccessful get indices
        /// 1 to 3.
        /// </summary>
        protected override int StateToIndex(States state)
        {
            if (_isAdjust)
            {
                return state switch
                {
                    States.Adjust => 1,
                    States.EnterValues => 2,
                    States.MeasurementSuccessful => 3,
                    _ => -1
                };
            }
            else
            {
                return state switch
                {
                    States.EnterCorrectionFactors => 1,
                    States.SetupEquipment => 2,
                    States.Measure => 3,
                    States.Adjust => 4,
                    States.EnterValues => 5,
                    States.MeasurementSuccessful => 6,
                    _ => -1
                };    
            }
            
        }

        /// <summary>
        /// The reverse mapping. In re-adjust mode, index 2 gives EnterValues, while index 0 or 4
        /// throws; -1 always gives Exit.
        /// </summary>
        protected override States IndexToStates(int index)
        {
            if (_isAdjust)
            {
                return index switch
                {
                    1 => States.Adjust,
                    2 => States.EnterValues,
                    3 => States.MeasurementSuccessful,
                    -1 => States.Exit,
                    _ => throw new ArgumentOutOfRangeException(nameof(index), index,
                        "State cannot be displayed when adjusting")
                };
            }
            else
            {
                return index switch
                {
                    0 => States.Idle,
                    1 => States.EnterCorrectionFactors,
                    2 => States.SetupEquipment,
                    3 => States.Measure,
                    4 => States.Adjust,
                    5 => States.EnterValues,
                    6 => States.MeasurementSuccessful,
                    -1 => States.Exit,
                    _ => throw new ArgumentOutOfRangeException(nameof(index), index, "State not defined")
                };
            }
        }

        /// <summary>
        /// The order matters here: the mode flag is cleared before ConversionValues is rebuilt, and
        /// Reset creates the calculation before Init moves the machine to EnterCorrectionFactors
        /// and subscribes to camera messages.
        /// </summary>
        public override async Task ActivateAsync()
        {
            await base.ActivateAsync();
            _isAdjust = false;
            ConversionValues = Enum.GetValues(typeof(States)).Cast<States>().ToDictionary(state => state.ToString(), StateToIndex);
            NumberOfPreviewButtons = 6;
            Reset();
            // Init fires only when a reference axle exists; otherwise Reset has already fired
            // PrerequisitesNotMet.
            if (PreRequisitesMet())
            {
                await StateMachine.FireAsync(Trigger.Init);
            }
            Global.HelpSystemService.SetBookmark(CamAlignerBookMark.ACC_RADAR_MIRROR);
        }
        /// <summary>
        /// Prefers the first reference axle with a usable out-of-square value from the after frame,
        /// falls back to the before frame, and returns null if neither frame has one.
        /// </summary>
        private static CALVENIA.CamAligner.Persistence.Measure.IMeasureAxle? GetReferenceAxle()
        {
                    var ret = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.Axles.FirstOrDefault(x => x.ReferenceAxle && !double.IsNaN(x.OutOfSquare));
                    if (ret == null)
                        ret = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles.FirstOrDefault(x => x.ReferenceAxle && !double.IsNaN(x.OutOfSquare));
            return ret;
        }

        public static bool PreRequisitesMet()
        {
            return GetReferenceAxle() != null;
        }

        public static bool PreRequisitesNotMet()
        {
            return !PreRequisitesMet();
        }

        /// <summary>
        /// Every state from EnterCorrectionFactors to MeasurementSuccessful sends Previous straight
        /// to Exit.
        /// </summary>
        protected override async Task PreviousStepAsync(object? obj) => await StateMachine.FireAsync(Trigger.Previous);

        /// <summary>
        /// In re-adjust mode Adjust shows a different help text, and states without a text get an
        /// empty string.
        /// </summary>
        protected override string FetchInstruction(States state)
        {
            return state switch
            {
                States.EnterCorrectionFactors => (string)Language.CA_RadarMirror_HelpTexts_5,
                States.SetupEquipment => (string)Language.CA_RadarMirror_HelpTexts_1,
                States.Measure => (string)Language.CA_RadarMirror_HelpTexts_7,
                States.Adjust => _isAdjust ? (string)Language.CA_RadarMirror_HelpTexts_4 : (string)Language.CA_RadarMirror_HelpTexts_2,
                States.EnterValues => (string)Language.CA_RadarMirror_HelpTexts_6,
                States.MeasurementSuccessful => (string)Language.CA_RadarMirror_HelpTexts_3,
                _ => string.Empty
            };
        }

        /// <summary>
        /// Values 1 to 6 equal the step indices used outside re-adjust mode, and Exit's -1 matches
        /// the index both tables use for it.
        /// </summary>
        public enum States
        {
            Idle = 0,
            EnterCorrectionFactors = 1,
            SetupEquipment = 2,
            Measure = 3,
            Adjust = 4,
            EnterValues = 5,
            MeasurementSuccessful = 6,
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
            TakeValue,
            Adjust,
            PrerequisitesNotMet,
        }
    }
}
