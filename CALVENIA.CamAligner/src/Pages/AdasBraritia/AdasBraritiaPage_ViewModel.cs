/*
 * Runs a step-by-step alignment wizard for radar, camera or both as a view model, with its flow
 * kept in a state machine over the nested State and Trigger enums. ActivateAsync calls Reset to
 * create two BraritiaMeasureData objects from the reference axle's out-of-square value, then fires
 * Init to move from Idle to mode selection; leaving Idle subscribes to the device service's camera
 * messages. The mode command and NextStepAsync fire Next, while camera messages with a fresh click
 * store readings and fire ValueReceived, so the measuring steps advance from device input. Each
 * state's entry handler sends camera rule configurations to the devices, sets IsNextEnabled and
 * builds HtmlAction, and FetchInstruction picks the matching help text. The static _stateOffset
 * and _conversionValues shift state indices so that the chosen mode's section is counted from its
 * own first step.
 */
using CALVENIA.CamAligner.HtmlContainerUtils;
using CALVENIA.CamAligner.HtmlContainerUtils.AdasBraritia;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.CamAligner.Sound;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.WPFUtilities.MVVMBase;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Math.Extensions;
using static CALVENIA.CamAligner.HtmlContainerUtils.AdasBraritia.AdasBraritiaHtmlAction;

namespace CALVENIA.CamAligner.Pages.AdasBraritia
{

#nullable enable
    /// <summary>
    /// Code below compares State values with &lt; and &gt;, so the declaration order of the nested
    /// State enum is part of this class's behaviour.
    /// </summary>
    public class AdasBraritiaPage_ViewModel : MeasurementFlowViewModelBase<AdasBraritiaPage_ViewModel.State, AdasBraritiaPage_ViewModel.Trigger>
    {
        /// <summary>
        /// Unselected means no mode is chosen; StateToIndex and IndexToStates apply _stateOffset
        /// only when this is not Unselected. Reset, EnterSelectMode, OnExit and a repeated click on
        /// the chosen mode all set it back to Unselected.
        /// </summary>
        private AdasBraritiaMode _selectedMode = AdasBraritiaMode.Unselected;
        /// <summary>
        /// Stays null until Reset succeeds. The entry handlers and message handlers dereference it
        /// with !, so they rely on ActivateAsync having run Reset first.
        /// </summary>
        private BraritiaMeasureData? _radarMeasureData;
        /// <summary>
        /// Built in Reset from the same out-of-square value as the radar data. States after
        /// RadarStartAcc read and write this object instead of the radar one.
        /// </summary>
        private BraritiaMeasureData? _cameraMeasureData;
        /// <summary>
        /// Read from the current order's vehicle criteria in Reset and passed to the HtmlAction
        /// factories to pick vehicle-specific content.
        /// </summary>
        private VehicleTypes _currentVehicleType = VehicleTypes.Car;
        private bool _showPreviewPanel;
        private bool _isNextEnabled;
        private int _previewButtonFontSize = 20;
        /// <summary>
        /// The default of 18 matches RadarAndCamera. ExitModeSelected sets 9 for a single mode,
        /// which is the number of states in one section (RadarDistanceUnit to RadarStartAcc, or
        /// CameraDistanceUnit to CameraAdjustHeight).
        /// </summary>
        private int _noPreviewButtons = 18;
        private AdasBraritiaHtmlAction _htmlAction;
        /// <summary>
        /// Static, so every instance shares it. It stays null until the first ActivateAsync, and
        /// until then GetConversionValue returns 0 for any name.
        /// </summary>
        private static Dictionary<string, int>? _conversionValues;
        /// <summary>
        /// Static and shared. Only ExitModeSelected changes it, and Reset does not restore it, so
        /// it keeps the value of the last mode that left ModeSelected. RadarDistanceUnit is 3 and
        /// CameraDistanceUnit is 12 in the enum, so the offsets 2 and 11 are each one less than the
        /// first state of their section.
        /// </summary>
        private static int _stateOffset = 2;
        /// <summary>
        /// Maps each selectable mode to its card model so that ModeSelected can find the clicked
        /// card and redraw every card's border in one loop.
        /// </summary>
        private readonly Dictionary<AdasBraritiaMode, AdasBraritiaSelectModel> _selectModelDict;

#pragma warning disable CA1822 // Mark members as static
        public ICommand ModeSelectedCommand { get; }
        public AdasBraritiaSelectModel RadarSelectModel { get; }
        public AdasBraritiaSelectModel CameraSelectModel { get; }
        public AdasBraritiaSelectModel RadarAndCameraSelectModel { get; }

        public bool ShowPreviewPanel
        {
            get => _showPreviewPanel;
            set
            {
                _showPreviewPanel = value;
                NotifyPropertyChanged(nameof(ShowPreviewPanel));
            }
        }

        public int PreviewButtonFontSize
        {
            get => _previewButtonFontSize;
            set
            {
                _previewButtonFontSize = value;
                NotifyPropertyChanged(nameof(PreviewButtonFontSize));
            }
        }

        public int NoPreviewButtons
        {
            get => _noPreviewButtons;
            set
            {
                _noPreviewButtons = value;
                NotifyPropertyChanged(nameof(NoPreviewButtons));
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
        public AdasBraritiaHtmlAction HtmlAction
        {
            get => _htmlAction;
            set
            {
                // The check is by reference only. A new instance raises the notification even when
                // its content equals the current one.
                if (ReferenceEquals(_htmlAction, value)) return;
                _htmlAction = value;
                NotifyPropertyChanged(nameof(HtmlAction));
            }
        }
        /// <summary>
        /// Returns 0 when the dictionary has not been built or the name is unknown. Otherwise it
        /// subtracts the current _stateOffset from the stored index and never returns less than 1.
        /// </summary>
        internal static int GetConversionValue(string stateName)
        {
            if (_conversionValues is null) return 0;

            if (_conversionValues.TryGetValue(stateName, out int value))
            {
                // Example: with a stored index of 5 and an offset of 2 this gives 3. A stored
                // index of 2 with offset 11 gives -9, which is raised to 1. The stored index was
                // taken at activation, but the offset is read at call time.
                var calculatedConversionValue = value - _stateOffset;
                return calculatedConversionValue >= 1 ? calculatedConversionValue : 1;
            }
            return 0;
        }

        /// <summary>
        /// The state machine is configured before the card models exist. The entry handlers that
        /// use those models only run once a trigger fires, after construction.
        /// </summary>
        public AdasBraritiaPage_ViewModel() : base(State.Idle, Trigger.Idle, "main")
        {
            SetupStateMachine();

            RadarSelectModel = new AdasBraritiaSelectModel(AdasBraritiaMode.Radar);
            CameraSelectModel = new AdasBraritiaSelectModel(AdasBraritiaMode.Camera);
            RadarAndCameraSelectModel = new AdasBraritiaSelectModel(AdasBraritiaMode.RadarAndCamera);

            _selectModelDict = new Dictionary<AdasBraritiaMode, AdasBraritiaSelectModel>
                {
                    {AdasBraritiaMode.Radar, RadarSelectModel},
                    {AdasBraritiaMode.Camera, CameraSelectModel},
                    {AdasBraritiaMode.RadarAndCamera, RadarAndCameraSelectModel}
                };

            // The command argument is nullable, and ModeSelected ignores a null argument.
            ModeSelectedCommand = new AsyncCommand<AdasBraritiaMode?>(ModeSelected);
        }

        /// <summary>
        /// Idle is allowed from every configured state, and Previous goes to Exit from every step
        /// after ModeSelected. Exit can only be left through Idle. The measuring and adjusting
        /// steps advance on ValueReceived and the info steps on Next. PermitDynamic routes
        /// ModeSelected and RadarStartAcc according to _selectedMode. Entering Idle unsubscribes
        /// from the camera feed and leaving Idle subscribes again, so messages are only handled
        /// while the wizard is past Idle.
        /// </summary>
        private void SetupStateMachine()
        {
            // Idle
            StateMachine.Configure(State.Idle)
                .Permit(Trigger.Init, State.SelectMode)
                .Permit(Trigger.PrerequisitesNotMet, State.Exit)
                .OnEntry(UnsubscribeToCameraFeed)
                .OnExit(SubscribeToCameraFeed);

            // SelectMode
            StateMachine.Configure(State.SelectMode)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.Next, State.ModeSelected)
                .Permit(Trigger.Previous, State.Exit)
                .PermitReentry(Trigger.Init)
                .OnEntry(EnterSelectMode);

            // ModeSelected
            StateMachine.Configure(State.ModeSelected)
                .Permit(Trigger.Idle, State.Idle)
                .PermitDynamic(Trigger.Next, GetSelectedModeState)
                .Permit(Trigger.Previous, State.SelectMode)
                .OnEntry(EnterModeSelected)
                .OnExit(ExitModeSelected);

            // RadarDistanceUnit - InfoStep
            StateMachine.Configure(State.RadarDistanceUnit)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.Next, State.RadarLevelUnit)
                .Permit(Trigger.Previous, State.Exit)
                .OnEntry(EnterInfoStep);

            // RadarLevelUnit - InfoStep
            StateMachine.Configure(State.RadarLevelUnit)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.Next, State.RadarMeasureLeftNear)
                .Permit(Trigger.Previous, State.Exit)
                .OnEntry(EnterInfoStep);

            // RadarMeasureLeftNear
            StateMachine.Configure(State.RadarMeasureLeftNear)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.ValueReceived, State.RadarMeasureLeftFar)
                .Permit(Trigger.Previous, State.Exit)
                .OnEntry(EnterMeasureLeftNear);

            // RadarMeasureLeftFar
            StateMachine.Configure(State.RadarMeasureLeftFar)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.ValueReceived, State.RadarMeasureRightNear)
                .Permit(Trigger.Previous, State.Exit)
                .OnEntry(EnterMeasureLeftFar);

            // RadarMeasureRightNear
            StateMachine.Configure(State.RadarMeasureRightNear)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.ValueReceived, State.RadarMeasureRightFar)
                .Permit(Trigger.Previous, State.Exit)
                .OnEntry(EnterMeasureRightNear);

            // RadarMeasureRightFar
            StateMachine.Configure(State.RadarMeasureRightFar)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.ValueReceived, State.RadarAdjustAngle)
                .Permit(Trigger.Previous, State.Exit)
                .OnEntry(EnterMeasureRightFar);

            // AngleAdjustment
            StateMachine.Configure(State.RadarAdjustAngle)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.ValueReceived, State.RadarAdjustHorizontal)
                .Permit(Trigger.Previous, State.Exit)
                .Ignore(Trigger.Next)
                .OnEntry(EnterAdjustAngle);

            // HorizontalAdjustment
            StateMachine.Configure(State.RadarAdjustHorizontal)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.ValueReceived, State.RadarStartAcc)
                .Permit(Trigger.Previous, State.Exit)
                .OnEntry(EnterAdjustHorizontal);

            // Start ACC - Info
            StateMachine.Configure(State.RadarStartAcc)
                .Permit(Trigger.Idle, State.Idle)
                .PermitDynamic(Trigger.Next, () => 
                    _selectedMode == AdasBraritiaMode.RadarAndCamera
                    ? State.CameraDistanceUnit
                    : State.Exit)
                .Permit(Trigger.Previous, State.Exit)
                .OnEntry(EnterLastStepForMode);

            #region Camera steps

            // CameraDistanceUnit - InfoStep
            StateMachine.Configure(State.CameraDistanceUnit)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.Next, State.CameraLevelUnit)
                .Permit(Trigger.Previous, State.Exit)
                .OnEntry(EnterInfoStep);

            // CameraLevelUnit - InfoStep
            StateMachine.Configure(State.CameraLevelUnit)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.Next, State.CameraMeasureLeftNear)
                .Permit(Trigger.Previous, State.Exit)
                .OnEntry(EnterInfoStep);

            // CameraMeasureLeftNear
            StateMachine.Configure(State.CameraMeasureLeftNear)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.ValueReceived, State.CameraMeasureLeftFar)
                .Permit(Trigger.Previous, State.Exit)
                .OnEntry(EnterMeasureLeftNear);

            // CameraMeasureLeftFar
            StateMachine.Configure(State.CameraMeasureLeftFar)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.ValueReceived, State.CameraMeasureRightNear)
                .Permit(Trigger.Previous, State.Exit)
                .OnEntry(EnterMeasureLeftFar);

            // CameraMeasureRightNear
            StateMachine.Configure(State.CameraMeasureRightNear)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.ValueReceived, State.CameraMeasureRightFar)
                .Permit(Trigger.Previous, State.Exit)
                .OnEntry(EnterMeasureRightNear);

            // CameraMeasureRightFar
            StateMachine.Configure(State.CameraMeasureRightFar)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.ValueReceived, State.CameraAdjustAngle)
                .Permit(Trigger.Previous, State.Exit)
                .OnEntry(EnterMeasureRightFar);

            // CameraAngleAdjustment
            StateMachine.Configure(State.CameraAdjustAngle)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.ValueReceived, State.CameraAdjustHorizontal)
                .Permit(Trigger.Previous, State.Exit)
                .Ignore(Trigger.Next)
                .OnEntry(EnterAdjustAngle);

            // CameraHorizontalAdjustment
            StateMachine.Configure(State.CameraAdjustHorizontal)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.ValueReceived, State.CameraAdjustHeight)
                .Permit(Trigger.Previous, State.Exit)
                .OnEntry(EnterAdjustHorizontal);

            // CameraAdjustHeight
            StateMachine.Configure(State.CameraAdjustHeight)
                .Permit(Trigger.Idle, State.Idle)
                .Permit(Trigger.Previous, State.Exit)
                .OnEntry(EnterLastStepForMode);

            #endregion

            // Exit
            StateMachine.Configure(State.Exit)
                .Permit(Trigger.Idle, State.Idle)
                .OnEntry(OnExit);
        }

        #region Steps

        /// <summary>
        /// Next stays disabled because this step ends with a device click in OnCameraMessage, which
        /// fires ValueReceived.
        /// </summary>
        private void EnterAdjustHorizontal()
        {
            IsNextEnabled = false;
            SetHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// Uses the far readings captured in the two Measure*Far states of the same section, so it
        /// relies on those readings having been stored first.
        /// </summary>
        private void EnterAdjustAngle()
        {
            IsNextEnabled = false;
            SetHtmlAction(StateMachine.State);
            CameraDataMessage left, right;

            // Camera states are checked explicitly; every other state, radar adjust included,
            // falls back to the radar data.
            if (StateMachine.State == State.CameraAdjustAngle)
            {
                left = _cameraMeasureData!.LeftFar;
                right = _cameraMeasureData!.RightFar;
            }
            else
            {
                left = _radarMeasureData!.LeftFar;
                right = _radarMeasureData!.RightFar;
            }

            // Each of the two devices that reported a far reading gets a rule target taken from
            // its own reading, by its SenderId.
            DeviceService.ApplyCameraConfiguration(new CameraConfiguration
                .Builder()
                .WithCameraRuleTarget(left.T.Target)
                .Build(),
                left.SenderId);

            DeviceService.ApplyCameraConfiguration(new CameraConfiguration
                .Builder()
                .WithCameraRuleTarget(right.T.Target)
                .Build(),
                right.SenderId);
        }

        /// <summary>
        /// Makes two calls in a fixed order: first a rule configuration without a sender id, then
        /// one for the device that sent the left-near reading of the current section.
        /// </summary>
        private void EnterMeasureRightFar()
        {
            IsNextEnabled = false;

            DeviceService.ApplyCameraConfiguration(new CameraConfiguration
                .Builder()
                .WithCameraRuleTargets(
                    false,
                    true,
                    false,
                    true,
                    true,
                    true)
                .Build());

            // The sender id comes from the LeftNear reading stored in the first measuring step of
            // the section, chosen by whether the state is the camera one.
            DeviceService.ApplyCameraConfiguration(new CameraConfiguration
                .Builder()
                .WithCameraRuleTargets(
                    false,
                    false,
                    false,
                    false,
                    false,
                    false)
                .Build(),
                StateMachine.State == State.CameraMeasureRightFar
                ? _cameraMeasureData!.LeftNear.SenderId
                : _radarMeasureData!.LeftNear.SenderId);

            SetHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// Has the same two-call pattern as EnterMeasureRightFar, with different flag sets.
        /// </summary>
        private void EnterMeasureRightNear()
        {
            IsNextEnabled = false;

            DeviceService.ApplyCameraConfiguration(new CameraConfiguration
                .Builder()
                .WithCameraRuleTargets(
                    true,
                    false,
                    false,
                    true,
                    true,
                    true)
                .Build());

            // The sender id again comes from the current section's LeftNear reading.
            DeviceService.ApplyCameraConfiguration(new CameraConfiguration
                .Builder()
                .WithCameraRuleTargets(
                    false,
                    false,
                    false,
                    false,
                    false,
                    false)
                .Build(),
                StateMachine.State == State.CameraMeasureRightNear
                ? _cameraMeasureData!.LeftNear.SenderId
                : _radarMeasureData!.LeftNear.SenderId);

            SetHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// Has the same two-call pattern. At this point LeftNear is already captured, so its device
        /// can be addressed individually.
        /// </summary>
        private void EnterMeasureLeftFar()
        {
            IsNextEnabled = false;

            DeviceService.ApplyCameraConfiguration(new CameraConfiguration
                .Builder()
                .WithCameraRuleTargets(
                    false,
                    false,
                    false,
                    false,
                    false,
                    false)
                .Build());

            // Picks the camera or radar LeftNear sender by the current state.
            DeviceService.ApplyCameraConfiguration(new CameraConfiguration
                .Builder()
                .WithCameraRuleTargets(
                    false,
                    true,
                    true,
                    false,
                    true,
                    true)
                .Build(),
                StateMachine.State == State.CameraMeasureLeftFar
                ? _cameraMeasureData!.LeftNear.SenderId
                : _radarMeasureData!.LeftNear.SenderId);

            SetHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// Makes only one call, without a sender id, because the LeftNear reading whose SenderId
        /// the later steps use is only captured at the end of this step.
        /// </summary>
        private void EnterMeasureLeftNear()
        {
            DeviceService.ApplyCameraConfiguration(new CameraConfiguration
                .Builder()
                .WithCameraRuleTargets(
                    true,
                    false,
                    true,
                    false,
                    true,
                    true)
                .Build());

            IsNextEnabled = false;
            SetHtmlAction(StateMachine.State);
        }

        private bool Reset()
        {
            // The angle reference comes from the reference axle's out-of-square value. The
            // after-measurement frames are tried first and the before frames are the fallback. If
            // neither has a usable value (missing axle or NaN), the flow is routed straight to
            // Exit and false is returned.
            var referenceAxle = Global.DbHandler.CurrentOrder!.Vehicle.FramesAfter.SelectMany(x => x.Axles).FirstOrDefault(x => x.ReferenceAxle);

            // Both a missing reference axle and a NaN value fall through to the before frames.
            if (referenceAxle == null || double.IsNaN(referenceAxle.OutOfSquare))
            {
                referenceAxle = Global.DbHandler.CurrentOrder!.Vehicle.FramesBefore.SelectMany(x => x.Axles).FirstOrDefault(x => x.ReferenceAxle);

                if (referenceAxle == null || double.IsNaN(referenceAxle.OutOfSquare))
                {
                    // From Idle this trigger is permitted and leads to Exit, whose entry handler
                    // runs OnExit.
                    StateMachine.Fire(Trigger.PrerequisitesNotMet);
                    return false;
                }
            }

            // Both sections start from the same out-of-square value, and any readings from a
            // previous run are discarded.
            _cameraMeasureData = new BraritiaMeasureData(referenceAxle.OutOfSquare);
            _radarMeasureData = new BraritiaMeasureData(referenceAxle.OutOfSquare);

            IsNextEnabled = false;
            IsHtmlContainerActive = false;
            ShowPreviewPanel = false;
            _selectedMode = AdasBraritiaMode.Unselected;

            // A border thickness of 1 marks a card as not chosen. ModeSelected uses 5 for the
            // chosen card.
            foreach (var item in _selectModelDict)
            {
                item.Value.BorderThickness = 1;
            }

            // The vehicle type is read after the reference axle check, so a failed check leaves
            // the previous value in place.
            _currentVehicleType = Global.DbHandler.CurrentOrder.Vehicle.Criteria.VehicleType;
            return true;
        }

        /// <summary>
        /// Runs on first entry from Idle, on reentry through Init, and when Previous comes back
        /// from ModeSelected.
        /// </summary>
        private void EnterSelectMode()
        {
            _selectedMode = AdasBraritiaMode.Unselected;
            IsHtmlContainerActive = false;
            IsNextEnabled = false;
        }

        /// <summary>
        /// Next is enabled here because a mode has been chosen. Firing it leads to
        /// GetSelectedModeState.
        /// </summary>
        private void EnterModeSelected()
        {
            IsHtmlContainerActive = false;
            IsNextEnabled = true;
        }

        /// <summary>
        /// Runs when ModeSelected is left by any trigger, including Previous and Idle, and turns
        /// the HTML container on in each case.
        /// </summary>
        private void ExitModeSelected()
        {
            IsHtmlContainerActive = true;

            // The offset chosen here is what StateToIndex and IndexToStates use from now on.
            switch (_selectedMode)
            {
                case AdasBraritiaMode.Camera:
                    NoPreviewButtons = 9;
                    PreviewButtonFontSize = 20;
                    _stateOffset = 11;
                    break;
                case AdasBraritiaMode.Radar:
                    NoPreviewButtons = 9;
                    PreviewButtonFontSize = 20;
                    _stateOffset = 2;
                    break;
                case AdasBraritiaMode.RadarAndCamera:
                    NoPreviewButtons = 18;
                    PreviewButtonFontSize = 15;
                    _stateOffset = 2;
                    break;
                // When nothing is selected, the preview counts and the offset keep their previous
                // values.
                default:
                    break;
            }

            ShowPreviewPanel = true;
        }

        /// <summary>
        /// With no mode selected, Next from ModeSelected goes back to SelectMode instead of into a
        /// section. RadarAndCamera starts with the radar section.
        /// </summary>
        private State GetSelectedModeState()
        {
            switch (_selectedMode)
            {
                case AdasBraritiaMode.Radar:
                case AdasBraritiaMode.RadarAndCamera:
                    return State.RadarDistanceUnit;
                case AdasBraritiaMode.Camera:
                    return State.CameraDistanceUnit;
                default:
                    return State.SelectMode;

            }
        }

        /// <summary>
        /// Unsubscribing here as well as on entering Idle means no camera message is handled after
        /// Exit, even before the state returns to Idle.
        /// </summary>
        private void OnExit()
        {
            _selectedMode = AdasBraritiaMode.Unselected;
            UnsubscribeToCameraFeed();
            Exit();
        }
        #endregion

        #region EventHandlers

        /// <summary>
        /// Clicking the card that is already chosen undoes the choice. Clicking another card
        /// switches the choice without leaving ModeSelected.
        /// </summary>
        private async void ModeSelected(AdasBraritiaMode? mode)
        {
            if (mode is null)
            {
                return;
            }

            var modelToSelect = _selectModelDict[mode.Value];
            // Previous from ModeSelected goes to SelectMode. _selectedMode is cleared again after
            // the await, when the transition has finished.
            if (modelToSelect.IsSelected)
            {
                modelToSelect.BorderThickness = 1;

                await StateMachine.FireAsync(Trigger.Previous);
                _selectedMode = AdasBraritiaMode.Unselected;
                return;
            }

            _selectedMode = mode.Value;

            foreach (var item in _selectModelDict)
            {
                item.Value.BorderThickness = item.Key == _selectedMode ? 5 : 1;
            }

            // Next from ModeSelected would enter the chosen section, so it is only fired the first
            // time a mode is picked from SelectMode.
            if (StateMachine.State != State.ModeSelected)
            {
                await StateMachine.FireAsync(Trigger.Next);
            }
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
        /// Messages without a target are dropped. In adjust-angle states every other message is
        /// processed, and in all other states only one with a new click is. A stored reading fires
        /// ValueReceived at once to move to the next step.
        /// </summary>
        private void OnCameraMessage(object? sender, CameraMessage e)
        {
            if (!e.ParsedData.GotTarget)
            {
                return;
            }

            BraritiaMeasureData? modelToUpdate;

            // States after RadarStartAcc are the camera steps. Exit is -1, so it always selects
            // the radar data.
            modelToUpdate = StateMachine.State > State.RadarStartAcc ? _cameraMeasureData : _radarMeasureData;

            // Angle adjustment needs every message to track the live values, not just the clicks.
            if (StateMachine.State == State.RadarAdjustAngle
                || StateMachine.State == State.CameraAdjustAngle)
            {

                UpdateFromAngleMessage(e, modelToUpdate!);
                return;
            }

            // Both flags must be set, so a held button that sends repeated messages advances only
            // once.
            if (!e.ParsedData.Misc.Clicked || !e.ParsedData.Misc.ButtonStateChanged)
            {
                return;
            }

            switch (StateMachine.State)
            {
                case State.RadarMeasureLeftNear:
                case State.CameraMeasureLeftNear:
                    modelToUpdate!.LeftNear = e.ParsedData;
                    Player.Beep();
                    break;
                case State.RadarMeasureLeftFar:
                case State.CameraMeasureLeftFar:
                    modelToUpdate!.LeftFar = e.ParsedData;
                    Player.Beep();
                    break;
                case State.RadarMeasureRightNear:
                case State.CameraMeasureRightNear:
                    modelToUpdate!.RightNear = e.ParsedData;
                    Player.Beep();
                    break;
                case State.RadarMeasureRightFar:
                case State.CameraMeasureRightFar:
                    modelToUpdate!.RightFar = e.ParsedData;
                    Player.Beep();
                    break;
                // The horizontal step stores nothing, and a click just confirms the step and moves
                // on.
                case State.RadarAdjustHorizontal:
                case State.CameraAdjustHorizontal:
                    Player.Beep();
                    break;
                // States not listed here, CameraAdjustHeight among them, ignore clicks and fire
                // nothing.
                default:
                    return;
            }

            StateMachine.Fire(Trigger.ValueReceived);
            return;
        }

        /// <summary>
        /// Sorts each message into left or right adjust data by comparing its Id with the senders
        /// of the stored left-near and right-near readings. A message from any other sender updates
        /// neither side but can still advance the step.
        /// </summary>
        private void UpdateFromAngleMessage(CameraMessage message, BraritiaMeasureData modelToUpdate)
        {
            if (message.Id == modelToUpdate.LeftNear.SenderId)
            {
                modelToUpdate.LeftAdjustData = message.ParsedData;
            }
            else if (message.Id == modelToUpdate.RightNear.SenderId)
            {
                modelToUpdate.RightAdjustData = message.ParsedData;
            }

            // A click ends the step. ValueReceived moves on to the horizontal adjustment, whose
            // entry handler builds the next HtmlAction.
            if (message.ParsedData.Misc.Clicked && message.ParsedData.Misc.ButtonStateChanged)
            {
                Player.Beep();
                StateMachine.Fire(Trigger.ValueReceived);
            }

            // Runs after the data update and after any transition, so it builds the view for
            // whatever state is current.
            SetHtmlAction(StateMachine.State);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Uses the same rule as OnCameraMessage: after RadarStartAcc the camera data is used,
        /// otherwise the radar data.
        /// </summary>
        private double GetAngleForCurrentState()
        {
            if (StateMachine.State > State.RadarStartAcc)
            {
                return _cameraMeasureData!.OutOfSquare;
            }

            return _radarMeasureData!.OutOfSquare;
        }

        private double GetOffsetForCurrentState()
        {
            if (StateMachine.State > State.RadarStartAcc)
            {
                return _cameraMeasureData!.OffsetCm;
            }

            return _radarMeasureData!.OffsetCm;
        }

        /// <summary>
        /// The argument is in degrees, because SetHtmlAction passes the converted, unrounded value.
        /// </summary>
        private bool IsAngleOk(double angle)
        {
            return System.Math.Abs(angle) < 2;
        }

        #endregion

        #region HtmlActionHelpers
        private void EnterInfoStep()
        {
            IsNextEnabled = true;
            SetHtmlAction(StateMachine.State);
        }
        /// <summary>
        /// Next is only enabled where a further section follows, which is RadarStartAcc in
        /// RadarAndCamera mode. It stays off at CameraAdjustHeight and at RadarStartAcc in Radar
        /// mode.
        /// </summary>
        private void EnterLastStepForMode()
        {
            IsNextEnabled = StateMachine.State == State.RadarStartAcc && _selectedMode == AdasBraritiaMode.RadarAndCamera;
            SetHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// States without a case here (Idle, SelectMode, ModeSelected, Exit) leave HtmlAction
        /// unchanged.
        /// </summary>
        private void SetHtmlAction(State viewState)
        {
            switch (viewState)
            {
                case State.RadarDistanceUnit:
                    HtmlAction = DistanceUnit(_currentVehicleType, MeasureFromTarget.RadarTarget, 120);
                    break;
                case State.CameraDistanceUnit:
                    HtmlAction = DistanceUnit(_currentVehicleType, MeasureFromTarget.RadarTarget, 400);
                    break;
                case State.RadarLevelUnit:
                case State.CameraLevelUnit:
                    HtmlAction = LevelUnit();
                    break;
                case State.RadarMeasureLeftNear:
                case State.CameraMeasureLeftNear:
                    HtmlAction = MeasureTarget(_currentVehicleType, Side.Left, CameraTarget.Near);
                    break;
                case State.RadarMeasureLeftFar:
                case State.CameraMeasureLeftFar:
                    HtmlAction = MeasureTarget(_currentVehicleType, Side.Left, CameraTarget.Far);
                    break;
                case State.RadarMeasureRightNear:
                case State.CameraMeasureRightNear:
                    HtmlAction = MeasureTarget(_currentVehicleType, Side.Right, CameraTarget.Near);
                    break;
                case State.RadarMeasureRightFar:
                case State.CameraMeasureRightFar:
                    HtmlAction = MeasureTarget(_currentVehicleType, Side.Right, CameraTarget.Far);
                    break;
                case State.RadarAdjustHorizontal:
                case State.CameraAdjustHorizontal:
                    HtmlAction = AdjustHorizontal(GetOffsetForCurrentState());
                    break;
                case State.RadarAdjustAngle:
                case State.CameraAdjustAngle:
                    // The out-of-square value is converted by ToDegreesFromMmm. The check uses the
                    // unrounded degree value, so 1.96 is shown as 2.0 but still passes the below-2
                    // test.
                    var degree = GetAngleForCurrentState().ToDegreesFromMmm();
                    HtmlAction = AdjustAngle(System.Math.Round(degree,1), IsAngleOk(degree));
                    break;
                case State.RadarStartAcc:
                    HtmlAction = StartAdas(_currentVehicleType);
                    break;
                case State.CameraAdjustHeight:
                    HtmlAction = SetHeight(_currentVehicleType);
                    break;
            }
        }

        /// <summary>
        /// Each pair of radar and camera states shares one help text. Unlisted states return an
        /// empty string.
        /// </summary>
        protected override string FetchInstruction(State viewState)
        {
            switch (viewState)
            {
                case State.SelectMode:
                case State.ModeSelected:
                    return Language.CA_Braritia_HelpTexts_1;
                case State.RadarDistanceUnit:
                case State.CameraDistanceUnit:
                    return Language.CA_Braritia_HelpTexts_2;
                case State.RadarLevelUnit:
                case State.CameraLevelUnit:
                    return Language.CA_Braritia_HelpTexts_3;
                case State.RadarMeasureLeftNear:
                case State.CameraMeasureLeftNear:
                    return Language.CA_Braritia_HelpTexts_4;
                case State.RadarMeasureLeftFar:
                case State.CameraMeasureLeftFar:
                    return Language.CA_Braritia_HelpTexts_5;
                case State.RadarMeasureRightNear:
                case State.CameraMeasureRightNear:
                    return Language.CA_Braritia_HelpTexts_6;
                case State.RadarMeasureRightFar:
                case State.CameraMeasureRightFar:
                    return Language.CA_Braritia_HelpTexts_7;
                case State.RadarAdjustAngle:
                case State.CameraAdjustAngle:
                    return Language.CA_Braritia_HelpTexts_8;
                case State.RadarAdjustHorizontal:
                case State.CameraAdjustHorizontal:
                    // This is an exact floating-point comparison, so only an offset of exactly
                    // zero shows help text 8 instead of 9.
                    if (GetOffsetForCurrentState() == 0)
                    {
                        return (string)Language.CA_Braritia_HelpTexts_8;
                    }

                    return (string)Language.CA_Braritia_HelpTexts_9;
                case State.RadarStartAcc:
                    if ( _selectedMode == AdasBraritiaMode.Radar)
                    {
                        return Language.CA_Braritia_HelpTexts_10_OnlyRadar;
                    }

                    return Language.CA_Braritia_HelpTexts_10;
                case State.CameraAdjustHeight:
                    return Language.CA_Braritia_HelpTexts_11;
                default:
                    return string.Empty;
            }
        }
        #endregion
        /// <summary>
        /// The HTML container stays off for the two mode-selection states and is on for every other
        /// preview.
        /// </summary>
        protected override void SetHtmlPreview(State viewState)
        {
            IsHtmlContainerActive = viewState != State.SelectMode && viewState != State.ModeSelected;
            SetHtmlAction(viewState);
        }

        /// <summary>
        /// Whatever Next does depends on the current state's configuration. In the adjust-angle
        /// states it is ignored.
        /// </summary>
        protected override async Task NextStepAsync(object obj)
        {
            await StateMachine.FireAsync(Trigger.Next);
        }

        /// <summary>
        /// Idle starts at 0 and the others count up in order, which gives the radar section 3 to 11
        /// and the camera section 12 to 20.
        /// </summary>
        public enum State
        {
            Idle,
            SelectMode,
            ModeSelected,
            RadarDistanceUnit,
            RadarLevelUnit,
            RadarMeasureLeftNear,
            RadarMeasureLeftFar,
            RadarMeasureRightNear,
            RadarMeasureRightFar,
            RadarAdjustAngle,
            RadarAdjustHorizontal,
            RadarStartAcc,
            CameraDistanceUnit,
            CameraLevelUnit,
            CameraMeasureLeftNear,
            CameraMeasureLeftFar,
            CameraMeasureRightNear,
            CameraMeasureRightFar,
            CameraAdjustAngle,
            CameraAdjustHorizontal,
            CameraAdjustHeight,
            /// <summary>
            /// The explicit -1 keeps Exit out of the numbering above it and makes it lower than
            /// every other state in the &gt; comparisons.
            /// </summary>
            Exit = -1,
        }

        /// <summary>
        /// ValueReceived is fired from device messages, while Next and Previous are fired from the
        /// UI and the mode command.
        /// </summary>
        public enum Trigger
        {
            Idle,
            Init,
            ButtonPressed,
            ValueReceived,
            Previous,
            Next,
            PrerequisitesNotMet
        }

        #region state to index mapping

        /// <summary>
        /// Example: in Camera mode with offset 11, a base index of 12 becomes 1. Without a selected
        /// mode the base index is returned as it is.
        /// </summary>
        protected override int StateToIndex(State state)
        {
            if (_selectedMode != AdasBraritiaMode.Unselected)
            {
                var stateValue = base.StateToIndex(state);
                return stateValue - _stateOffset;
            }
            return base.StateToIndex(state);
        }
        /// <summary>
        /// This is the inverse of StateToIndex: with offset 2, index 1 asks the base for index 3.
        /// </summary>
        protected override State IndexToStates(int index)
        {
            if (_selectedMode != AdasBraritiaMode.Unselected)
            {
                return base.IndexToStates(index + _stateOffset);
            }
            return base.IndexToStates(index);
        }
        /// <summary>
        /// If Reset fails, the base activation and the Init trigger are both skipped, and Reset has
        /// already fired PrerequisitesNotMet.
        /// </summary>
        public override async Task ActivateAsync()
        {
            if (!Reset())
            {
                return;
            }

            await base.ActivateAsync();

            // Reset has just set _selectedMode to Unselected and nothing earlier in this method
            // changes it, so StateToIndex returns base indices without the offset here.
            // GetConversionValue subtracts the offset later.
            _conversionValues = ((State[])Enum.GetValues(typeof(State)))
                                    .Cast<State>()
                                    .ToDictionary(state => state.ToString(), StateToIndex);

            // Init moves from Idle to SelectMode, and leaving Idle subscribes to the camera feed.
            await StateMachine.FireAsync(Trigger.Init);
            Global.HelpSystemService.SetBookmark(CamAlignerBookMark.AdasBraritia);
        }

        #endregion
    }
}
