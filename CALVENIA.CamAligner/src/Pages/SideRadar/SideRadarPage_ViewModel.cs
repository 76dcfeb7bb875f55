/*
 * Runs a side radar alignment as a state machine. The user picks a side and a near or rear
 * position, aims a camera at a near marker and then a far marker, and watches live toe and camber
 * while adjusting. The result is then written to the current order. Camera messages come in
 * through DeviceService.CameraMessage only while the machine is out of Idle. OnCameraMessage
 * routes each one by the current state, stores accepted marker readings in _cameraData and fires
 * ValueReceived to move on. Entry handlers set the expected target type, push a camera
 * configuration and refresh the bound visibility and HTML state. SaveBeforeValues turns the two
 * marker readings into baseline values, and the Adjust step measures live readings against the
 * far-marker snapshot.
 */
using static CALVENIA.CamAligner.Global;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CALVENIA.CamAligner.HtmlContainerUtils.SideRadar;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.CamAligner.Sound;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.WPFUtilities.MVVMBase;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Math.Core.Structs;
using CameraConfigurationBuilder = CallaRio.CameraController.Controller.Api.CameraConfiguration.Builder;

namespace CALVENIA.CamAligner.Pages.SideRadar
{
    /// <summary>
    /// Wizard page model whose steps are the States values and whose transitions are driven by the
    /// Trigger values through the base class StateMachine.
    /// </summary>
    public class SideRadarPage_ViewModel : MeasurementFlowViewModelBase<SideRadarPage_ViewModel.States, SideRadarPage_ViewModel.Trigger>
    {
        /// <summary>
        /// The numeric enum values are not the step indices. StateToIndex gives those, so
        /// MeasureRear is 3 here but step 2 there. Exit is -1, which matches its step index.
        /// </summary>
        public enum States
        {
            Idle,
            SelectSideRadarPos,
            MeasureFront,
            MeasureRear,
            MeasureFrontFar,
            MeasureRearFar,
            Adjust,
            Result,
            Exit = -1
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
        /// Static and therefore shared by every instance. It maps each state name to its step index
        /// and is rebuilt on every ActivateAsync. For example, "MeasureRear" maps to 2, and both
        /// "Idle" and "Exit" map to -1 through the default branch of StateToIndex.
        /// </summary>
        internal static Dictionary<string, int> ConversionValues;
        /// <summary>
        /// Holds one camera reading per state, keyed by the state that accepted it. Later steps
        /// read earlier entries: the far steps take the SenderId from the near entry, and Adjust
        /// reads the far entry. A missing key throws KeyNotFoundException. Reset clears it.
        /// </summary>
        private IDictionary<States, CameraDataMessage> _cameraData = new Dictionary<States, CameraDataMessage>();

        /// <summary>
        /// Set on entry to each measure state and read by TargetValidation. Result keeps the far
        /// target from the earlier step, so the closing click must come from that target.
        /// </summary>
        private TargetType _wantedTargetType = TargetType.None;
        private bool _isNextVisible = true;

        /// <summary>
        /// Rebuilt from the baseline values on every live message in Adjust. The local variable of
        /// the same name in SaveBeforeValues shadows it, so that method does not touch this field.
        /// </summary>
        private ToeCamberModel toeCamberModel;

        public bool ShowResultValues
        {
            get => _showResultValues;
            set
            {
                _showResultValues = value;
                NotifyPropertyChanged(nameof(ShowResultValues));
            }
        }
        public bool ShowValueBoxes
        {
            get => _showValueBoxes;
            set
            {
                _showValueBoxes = value;
                NotifyPropertyChanged(nameof(ShowValueBoxes));
            }
        }
        public bool IsOKEnabled
        {
            get => _isOkEnabled;
            set
            {
                _isOkEnabled = value;
                NotifyPropertyChanged(nameof(IsOKEnabled));
            }
        }
        public bool IsOkVisible
        {
            get => _isOkVisible;
            set
            {
                _isOkVisible = value;
                NotifyPropertyChanged(nameof(IsOkVisible));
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
        public bool IsNextVisible
        {
            get => _isNextVisible;
            set
            {
                _isNextVisible = value;
                NotifyPropertyChanged(nameof(IsNextVisible));
            }
        }
        /// <summary>
        /// True selects the front path (MeasureFront, MeasureFrontFar) and false the rear path. It
        /// is read by the state guards, by IndexToStates and to pick which far snapshot Adjust
        /// compares against.
        /// </summary>
        public bool IsNear
        {
            get => _isNear;
            set
            {
                // Setting a position is what enables Next on the selection step, where
                // SetVisibilityByStates has just disabled it. There is no equality check, so
                // writing the same value still enables Next and raises a notification.
                IsNextEnabled = true;
                _isNear = value;
                NotifyPropertyChanged(nameof(IsNear));
            }
        }
        /// <summary>
        /// Chooses the right or left side. It picks the target types and camera rules on entry to
        /// each measure state and sets the sign of the out-of-square correction in
        /// SaveBeforeValues.
        /// </summary>
        public bool IsRight
        {
            get => _isRight;
            set
            {
                IsNextEnabled = true;
                _isRight = value;
                NotifyPropertyChanged(nameof(IsRight));
            }
        }
        public SideRadarHtmlAction HtmlAction
        {
            get => _htmlAction;
            set
            {
                // Skips notification when the new action equals the current one, so the bound view
                // only reacts to real changes.
                if (HtmlAction == value) 
                    return;
                _htmlAction = value;
                NotifyPropertyChanged(nameof(HtmlAction));
            }
        }
        public bool ShouldShowPreviewSteps
        {
            get => _shouldShowPreviewSteps;
            set
            {
                _shouldShowPreviewSteps = value;
                NotifyPropertyChanged(nameof(ShouldShowPreviewSteps));
            }
        }
        /// <summary>
        /// Live toe shown while adjusting. It is NaN when the current message has no target or
        /// after Reset.
        /// </summary>
        public double Toe
        {
            get => _toe;
            set
            {
                _toe = value;
                NotifyPropertyChanged(nameof(Toe));
            }
        }
        public double Camber
        {
            get => _camber;
            set
            {
                _camber = value;
                NotifyPropertyChanged(nameof(Camber));
            }
        }
        /// <summary>
        /// Baseline values come from SaveBeforeValues, and the After values are taken when Adjust
        /// is confirmed. All four are written to the order in EnterResult.
        /// </summary>
        public double BeforeValueToe
        {
            get => _beforeValueToe;
            set
            {
                _beforeValueToe = value;
                NotifyPropertyChanged(nameof(BeforeValueToe));
            }
        }
        public double BeforeValueCamber
        {
            get => _beforeValueCamber;
            set
            {
                _beforeValueCamber = value;
                NotifyPropertyChanged(nameof(BeforeValueCamber));
            }
        }
        public double AfterValueToe
        {
            get => _afterValueToe;
            set
            {
                _afterValueToe = value;
                NotifyPropertyChanged(nameof(AfterValueToe));
            }
        }
        public double AfterValueCamber
        {
            get => _afterValueCamber;
            set
            {
                _afterValueCamber = value;
                NotifyPropertyChanged(nameof(AfterValueCamber));
            }
        }
        public ICommand OkCommand { get; }

        private bool _showResultValues = false;
        private bool _showValueBoxes = false;
        private bool _isOkEnabled = false;
        private bool _isOkVisible = true;
        private bool _isNextEnabled = false;
        private bool _isNear = false;
        private bool _isRight = false;
        private SideRadarHtmlAction _htmlAction;
        private bool _shouldShowPreviewSteps = true;
        private double _toe;
        private double _camber;
        private double _beforeValueToe;
        private double _beforeValueCamber;
        private double _afterValueToe;
        private double _afterValueCamber;
        
        /// <summary>
        /// Creates the OK command before configuring the states, because the Adjust step relies on
        /// OkButton to leave the step.
        /// </summary>
        public SideRadarPage_ViewModel() : base(States.Idle, Trigger.Idle, "main")
        {
            OkCommand = new AsyncCommand(OkButton);
            SetupStateMachine();
        }
        
        /// <summary>
        /// Routes: the selection step goes to MeasureFront when IsNear is true and to MeasureRear
        /// when it is false. Each measure step moves forward on ValueReceived, through the far step
        /// to Adjust and then Result, and Result loops back to selection. Previous returns to
        /// selection from the first measure step but leads to Exit from the far, Adjust and Result
        /// steps. Every state accepts Idle.
        /// </summary>
        public void SetupStateMachine()
        {
            // Leaving Idle subscribes to camera messages and entering Idle unsubscribes again, so
            // messages are handled only while a measurement is in progress.
            StateMachine.Configure(States.Idle)
                .Permit(Trigger.Init, States.SelectSideRadarPos)
                .Ignore(Trigger.Previous)
                .OnEntry(UnSubscribeCameraFeeds, null)
                .OnExit(SubscribeCameraFeeds, null);

            StateMachine.Configure(States.SelectSideRadarPos)
                .Permit(Trigger.Idle, States.Idle)
                .PermitIf(Trigger.Next, States.MeasureFront, () => IsNear.Equals(true))
                .PermitIf(Trigger.Next, States.MeasureRear, () => IsNear.Equals(false))
                .Permit(Trigger.Previous, States.Exit)
                .Ignore(Trigger.Init)
                .OnEntry(EnterSelectRadarPos);

            StateMachine.Configure(States.MeasureFront)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Previous, States.SelectSideRadarPos)
                .Permit(Trigger.ValueReceived, States.MeasureFrontFar)
                .OnEntry(EnterMeasureFront);
            
            StateMachine.Configure(States.MeasureFrontFar)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.ValueReceived, States.Adjust)
                .OnEntry(EnterMeasureFrontFar);
            
            StateMachine.Configure(States.MeasureRear)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Previous, States.SelectSideRadarPos)
                .Permit(Trigger.ValueReceived, States.MeasureRearFar)
                .OnEntry(EnterMeasureRear);
            
            StateMachine.Configure(States.MeasureRearFar)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.ValueReceived, States.Adjust)
                .OnEntry(EnterMeasureRearFar);
            
            StateMachine.Configure(States.Adjust)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.ValueReceived, States.Result)
                .Ignore(Trigger.Next)
                .OnEntry(SetAction);
            
            StateMachine.Configure(States.Result)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Next, States.SelectSideRadarPos)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.ValueReceived, States.SelectSideRadarPos)
                .OnEntry(EnterResult);
            
            StateMachine.Configure(States.Exit)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(EnterExit);
        }

        private void UnSubscribeCameraFeeds()
        {
            DeviceService.CameraMessage -= OnCameraMessage;
        }

        private void SubscribeCameraFeeds()
        {
            DeviceService.CameraMessage += OnCameraMessage;
        }

        /// <summary>
        /// Clears stored data first so the refreshed view starts from NaN values and an empty
        /// reading set.
        /// </summary>
        private void EnterSelectRadarPos()
        {
            Reset();
            SetAction();
        }
        
        /// <summary>
        /// Takes the currently shown live values as the After values, even when they are NaN, and
        /// moves from Adjust to Result.
        /// </summary>
        private void OkButton()
        {
            AfterValueToe = Toe;
            AfterValueCamber = Camber;
            StateMachine.FireAsync(Trigger.ValueReceived);
        }
        
        /// <summary>
        /// Expects the front upper target on the chosen side and applies a camera rule set to all
        /// cameras, since no camera id is passed.
        /// </summary>
        private void EnterMeasureFront()
        {
            if (IsRight)
            {
                _wantedTargetType = TargetType.RightUpFront;
                DeviceService.ApplyCameraConfiguration(new CameraConfigurationBuilder()
                    .WithDefault()
                    .WithCameraRuleTargets(true, false, false, true, true, true).Build());
            }
            else
            {
                _wantedTargetType = TargetType.LeftUpFront;
                DeviceService.ApplyCameraConfiguration(new CameraConfigurationBuilder()
                    .WithDefault()
                    .WithCameraRuleTargets(true, false, true, false, true, true).Build());
            }
            SetAction();
        }
        
        /// <summary>
        /// Sends the configuration only to the camera that captured the near marker, using its
        /// SenderId from _cameraData. This step uses the same target type and rule flags as
        /// MeasureRear on the same side.
        /// </summary>
        private void EnterMeasureFrontFar()
        {
            if(IsRight)
            {
                var id = _cameraData[States.MeasureFront].SenderId;
                _wantedTargetType = TargetType.RightDownRear;
                DeviceService.ApplyCameraConfiguration(new CameraConfigurationBuilder()
                    .WithDefault()
                    .WithCameraRuleTargets(false, true, false, true, true, true).Build(), id);
            }
            else
            {
                var id = _cameraData[States.MeasureFront].SenderId;
                _wantedTargetType = TargetType.LeftDownRear;
                DeviceService.ApplyCameraConfiguration(new CameraConfigurationBuilder()
                    .WithDefault()
                    .WithCameraRuleTargets(false, true, true, false, true, true).Build(), id);
            }
            SetAction();
        }
        
        private void EnterMeasureRear()
        {
            if (IsRight)
            {
                _wantedTargetType = TargetType.RightDownRear;
                DeviceService.ApplyCameraConfiguration(new CameraConfigurationBuilder()
                    .WithDefault()
                    .WithCameraRuleTargets(false, true, false, true, true, true).Build());
            }
            else
            {
                _wantedTargetType = TargetType.LeftDownRear;
                DeviceService.ApplyCameraConfiguration(new CameraConfigurationBuilder()
                    .WithDefault()
                    .WithCameraRuleTargets(false, true, true, false, true, true).Build());
            }
            EnterSelectRadarPos();
        }
        
        /// <summary>
        /// Mirrors EnterMeasureFrontFar for the rear path. It configures only the camera that
        /// captured the rear reading and uses the same target and rule flags as MeasureFront.
        /// </summary>
        private void EnterMeasureRearFar()
        {
            if(IsRight)
            {
                var id = _cameraData[States.MeasureRear].SenderId;
                _wantedTargetType = TargetType.RightUpFront;
                DeviceService.ApplyCameraConfiguration(new CameraConfigurationBuilder()
                    .WithDefault()
                    .WithCameraRuleTargets(true, false, false, true, true, true).Build(), id);
            }
            else
            {
                var id = _cameraData[States.MeasureRear].SenderId;
                _wantedTargetType = TargetType.LeftUpFront;
                DeviceService.ApplyCameraConfiguration(new CameraConfigurationBuilder()
                    .WithDefault()
                    .WithCameraRuleTargets(true, false, true, false, true, true).Build(), id);
            }
            SetAction();
        }

        /// <summary>
        /// Creates one measurement record for the current order and stores four values under keys 1
        /// to 4, in this order: before toe, after toe, before camber, after camber.
        /// </summary>
        private void EnterResult()
        {
            SetAction();
            var resultId = Global.CommandService.OrderSubject.AdasMeasurements.Add(Global.PluginHost.CurrentOrderId);
            Global.CommandService.OrderSubject.AdasMeasurementValues.Add(resultId, 1, BeforeValueToe); 
            Global.CommandService.OrderSubject.AdasMeasurementValues.Add(resultId, 2, AfterValueToe);
            Global.CommandService.OrderSubject.AdasMeasurementValues.Add(resultId, 3, BeforeValueCamber);
            Global.CommandService.OrderSubject.AdasMeasurementValues.Add(resultId, 4, AfterValueCamber);
        }

        /// <summary>
        /// Messages are ignored in any state not listed here, such as Idle, SelectSideRadarPos and
        /// Exit.
        /// </summary>
        private void OnCameraMessage(object sender, CameraMessage e)
        {
            switch (StateMachine.State)
            {
                case States.MeasureFront:
                case States.MeasureRear:
                    if (ValidClick(e))
                    {
                        // The reading is stored before the trigger fires, because the entry
                        // handler of the next state reads it right away for the camera SenderId.
                        _cameraData[StateMachine.State] = e.ParsedData;
                        Player.Beep();
                        StateMachine.Fire(Trigger.ValueReceived);
                    }
                    break;
                case States.MeasureFrontFar:
                case States.MeasureRearFar:
                    if (ValidClick(e))
                    {
                        _cameraData[StateMachine.State] = e.ParsedData;
                        Player.Beep();
                        // Baseline values must be computed after the far reading is stored and
                        // before entering Adjust, since SaveBeforeValues reads this entry and
                        // Adjust compares against the result.
                        SaveBeforeValues();
                        StateMachine.Fire(Trigger.ValueReceived);
                    }
                    break;
                case States.Adjust:
                    MeasureToeCamberLive(e);
                    break;
                case States.Result:
                    if (ValidClick(e))
                    {
                        Player.Beep();
                        StateMachine.Fire(Trigger.ValueReceived);
                    }
                    break;
            }
        }

        /// <summary>
        /// Ignores messages from any camera but the one that delivered the far reading. For each
        /// accepted message that has a target, it computes toe and camber relative to the
        /// far-marker snapshot, starting from the saved baseline values. A valid click in the same
        /// message also fixes them as the After values and advances to Result.
        /// </summary>
        public void MeasureToeCamberLive(CameraMessage message)
        {
            if (!CheckCameraId(message.Id)) 
                return;

            if (message.ParsedData.GotTarget)
            {
                // The baseline model carries the before toe and camber with a zero vector and a
                // zero value. The calculator applies the change between the old and new readings
                // to it.
                toeCamberModel = new ToeCamberModel(BeforeValueToe,BeforeValueCamber,Vector3D.Zero, 0);
                
                var messageCalcModel = ToeCamberCalculator.ToToeCamberCalculationModel(message.ParsedData);
                // The reference snapshot follows the chosen path: MeasureFrontFar when IsNear is
                // true, otherwise MeasureRearFar.
                var oldCalcModel = ToeCamberCalculator.ToToeCamberCalculationModel(IsNear ? _cameraData[States.MeasureFrontFar] : _cameraData[States.MeasureRearFar]);

                const double adjustPitch = 0.0;
                var relativeModel = ToeCamberCalculator.GetRelativeToeCamberModel(toeCamberModel, oldCalcModel, messageCalcModel, adjustPitch, adjustPitch);
                
                Toe = relativeModel.Toe;
                Camber = relativeModel.Camber;
                if (ValidClick(message))
                {
                    AfterValueToe = relativeModel.Toe;
                    AfterValueCamber = relativeModel.Camber;
                    Player.Beep();
                    StateMachine.Fire(Trigger.ValueReceived);
                }
            }
            else
            {
                // NaN tells the view that no target is currently visible, rather than leaving
                // stale values on screen.
                Toe = double.NaN;
                Camber = double.NaN;
            }
        }

        /// <summary>
        /// Compares the message id with the SenderId of the far reading on the chosen path. It
        /// throws if that reading is not stored yet, so it is only meaningful in Adjust.
        /// </summary>
        public bool CheckCameraId(int id)
        {
            if (IsNear)
                return id == _cameraData[States.MeasureFrontFar].SenderId;
            return id == _cameraData[States.MeasureRearFar].SenderId;
        }
        
        /// <summary>
        /// All three conditions must hold in one message. A message where the button stays pressed
        /// without a state change does not count, and neither does a press aimed at the wrong
        /// target.
        /// </summary>
        private bool ValidClick(CameraMessage message)
        {
            return message.ParsedData.Misc.Clicked && 
                   message.ParsedData.Misc.ButtonStateChanged && 
                   TargetValidation(message.ParsedData.T);
        }

        /// <summary>
        /// Turns the wanted target type into a required side and direction and checks that the seen
        /// target matches both. For example, if HasLeft() is false the target must be on the right,
        /// and if HasFront() is false it must be at the rear.
        /// </summary>
        private bool TargetValidation(TargetData target)
        {
            var hasLeft = _wantedTargetType.HasLeft() ? Side.Left : Side.Right;
            var hasFront = _wantedTargetType.HasFront() ? Direction.Front : Direction.Rear;
            var targetHasLeft = target.Target.Side() == hasLeft;
            var targetHasFront = target.Target.Direction() == hasFront;
            return targetHasFront && targetHasLeft;
        }

        /// <summary>
        /// Computes the baseline toe and camber from the near and far readings of the chosen path.
        /// Toe is then corrected by the reference-axle out-of-square.
        /// </summary>
        public void SaveBeforeValues()
        {
            ToeCamberModel toeCamberModel;
            double? outOfSquare;
            if (IsNear)
            {
                var frontMarker = _cameraData[States.MeasureFront];
                var frontMarkerFar = _cameraData[States.MeasureFrontFar];
                toeCamberModel = ToeCamberCalculator.CalculateToeCamber(frontMarker, frontMarkerFar);
            }
            else
            {
                var frontMarker = _cameraData[States.MeasureRear];
                var frontMarkerFar = _cameraData[States.MeasureRearFar];
                toeCamberModel = ToeCamberCalculator.CalculateToeCamber(frontMarker, frontMarkerFar);
            }
            
            var afterList = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.Axles;
            var beforeList = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles;
            // The after frame is preferred when its reference axle has a usable out-of-square
            // value. Otherwise the before frame's value is used as is, which may be null or NaN;
            // NaN would make BeforeValueToe NaN.
            var outOfSqaureAfter = afterList.FirstOrDefault(x => x.ReferenceAxle)?.OutOfSquare;
            if (outOfSqaureAfter != null && !double.IsNaN(outOfSqaureAfter.Value))
            {
                outOfSquare = outOfSqaureAfter.Value;
            }
            else
            {
                outOfSquare = beforeList.FirstOrDefault(x => x.ReferenceAxle)?.OutOfSquare;
            }
            
            // The reference-axle out-of-square is subtracted on the right side and added on the
            // left. For example, a raw toe of 0.30 with out-of-square 0.10 gives 0.20 on the right
            // and 0.40 on the left. If no reference axle exists in either frame, outOfSquare is
            // null and no out-of-square correction is applied.
            BeforeValueToe = IsRight ? toeCamberModel.Toe - outOfSquare.GetValueOrDefault() : toeCamberModel.Toe + outOfSquare.GetValueOrDefault();
            // Camber takes no out-of-square correction.
            BeforeValueCamber = toeCamberModel.Camber;
        }
        
        /// <summary>
        /// Refreshes view flags and the HTML action for the current state. Entry handlers call it
        /// after their state has become current.
        /// </summary>
        private void SetAction()
        {
            SetVisibilityByStates(StateMachine.State);
            SetHtmlAction(StateMachine.State);
        }
        /// <summary>
        /// Unsubscribes directly because Exit is entered without passing through Idle, whose entry
        /// would otherwise do it.
        /// </summary>
        private void EnterExit()
        { 
            UnSubscribeCameraFeeds();
            Exit();
        }
        /// <summary>
        /// The Next transition is started without awaiting it, and the step reports completion
        /// right away.
        /// </summary>
        protected override Task NextStepAsync(object obj)
        {
            StateMachine.FireAsync(Trigger.Next);
            return Task.CompletedTask;
        }

        protected override async Task PreviousStepAsync(object obj)
        {
            await StateMachine.FireAsync(Trigger.Previous);
        }

        /// <summary>
        /// Does the same as SetAction but for a given state, so a step can be shown that is not the
        /// current one.
        /// </summary>
        protected override void SetHtmlPreview(States viewState)
        {
            SetVisibilityByStates(viewState);
            SetHtmlAction(viewState);
        }
        
        /// <summary>
        /// Result and any other unlisted state leave HtmlAction as it was.
        /// </summary>
        private void SetHtmlAction(States viewState)
        {
            switch (viewState)
            {
                case States.SelectSideRadarPos:
                    HtmlAction = SideRadarHtmlAction.SelectPosition();
                    break;
                case States.MeasureFront:
                    HtmlAction = SideRadarHtmlAction.MeasureFront(IsRight);
                    break;
                case States.MeasureRear:
                    HtmlAction = SideRadarHtmlAction.MeasureRear(IsRight);
                    break;
                case  States.MeasureFrontFar:
                    HtmlAction = SideRadarHtmlAction.MeasureFrontFar(IsRight);
                    break;
                case States.MeasureRearFar:
                    HtmlAction = SideRadarHtmlAction.MeasureRearFar(IsRight);
                    break;
                case States.Adjust:
                    HtmlAction = SideRadarHtmlAction.Adjust();
                    break;
            }
        }
        
        /// <summary>
        /// Idle and Exit have no case here, so they keep whatever flags were set before.
        /// </summary>
        private void SetVisibilityByStates(States states)
        {
            switch (states)
            {
                case States.SelectSideRadarPos:
                    ShowResultValues = false;
                    ShowValueBoxes = false;
                    // Next is shown but stays disabled until IsNear or IsRight is set.
                    IsHtmlContainerActive = true;
                    IsNextVisible = true;
                    IsNextEnabled = false;
                    IsOKEnabled = false;
                    IsOkVisible = false;
                    break;
                case States.MeasureFront:
                case States.MeasureRear:
                case States.MeasureFrontFar:
                case States.MeasureRearFar:
                    ShowValueBoxes = false;
                    ShowResultValues = false;
                    IsNextEnabled = false;
                    IsNextVisible = false;
                    IsHtmlContainerActive = true;
                    IsOKEnabled = false;
                    IsOkVisible = false;
                    break;
                case States.Adjust:
                    ShowResultValues = false;
                    ShowValueBoxes = true;
                    IsNextEnabled = false;
                    IsNextVisible = false;
                    IsHtmlContainerActive = true;
                    // Only the Adjust step shows and enables OK, and only it shows the live value
                    // boxes.
                    IsOkVisible = true;
                    IsOKEnabled = true;
                    break;
                case States.Result:
                    IsHtmlContainerActive = false;
                    ShowValueBoxes = false;
                    ShowResultValues = true;
                    IsNextEnabled = true;
                    IsNextVisible = true;
                    IsOKEnabled = false;
                    IsOkVisible = false;
                    break;
            }
        }
        
        /// <summary>
        /// Front and rear variants share a step index, so the wizard shows one step for each pair.
        /// Every unlisted state, Idle and Exit, returns -1.
        /// </summary>
        protected override int StateToIndex(States state)
        {
            switch (state)
            {
                case States.SelectSideRadarPos:
                    return 1;
                case States.MeasureFront:
                case States.MeasureRear:
                    return 2;
                case States.MeasureFrontFar:
                case States.MeasureRearFar:
                    return 3;
                case States.Adjust:
                    return 4;
                case States.Result:
                    return 5;
                default:
                    return -1;
            }
        }

        /// <summary>
        /// Reverses StateToIndex, using IsNear to pick between the front and rear variants. For
        /// example, index 3 with IsNear false gives MeasureRearFar. Index 0 gives Idle, while
        /// StateToIndex maps Idle to -1, and -1 gives Exit. Any other index throws.
        /// </summary>
        protected override States IndexToStates(int index)
        {
            switch (index)
            {
                case 0:
                    return States.Idle;
                case 1:
                    return States.SelectSideRadarPos;
                case 2:
                    if (IsNear)
                        return States.MeasureFront;
                    return States.MeasureRear;
                case 3:
                    if (IsNear)
                        return States.MeasureFrontFar;
                    return States.MeasureRearFar;
                case 4:
                    return States.Adjust;
                case 5:
                    return States.Result;
                case -1:
                    return States.Exit;
                default:
                    throw new ArgumentOutOfRangeException(nameof(index),index,"State not defined");
            }
        }

        /// <summary>
        /// The base activation runs first, and the name-to-index map is built before Init. Firing
        /// Init leaves Idle, which subscribes to camera messages and enters the selection step.
        /// </summary>
        public override async Task ActivateAsync()
        {
            await base.ActivateAsync();
            ConversionValues = Enum.GetValues(typeof(States)).Cast<States>().ToDictionary(state => state.ToString(), StateToIndex);
            
            if (Global.CurrentRunMode == RunMode.Development)
                Console.WriteLine($"SideRadar: currentState-> {StateMachine.State}");
            await StateMachine.FireAsync(Trigger.Init);
            Global.HelpSystemService.SetBookmark(CamAlignerBookMark.SideRadar);
        }
        /// <summary>
        /// Idle, Exit and any unlisted state give an empty instruction.
        /// </summary>
        protected override string FetchInstruction(States state)
        {
            switch (state)
            {
                case States.SelectSideRadarPos:
                    return "Select side radar position to calibrate \n Press Next";
                case States.MeasureFront:
                    if (IsRight.Equals(true))
                        return "On the rightside, aim camera to the near marker";
                    return "On the leftside, aim camera to the near marker";
                case States.MeasureRear:
                    if (IsRight.Equals(true))
                        return "On the rightside, aim camera to the near marker";
                    return "On the leftside, aim camera to the near marker";
                case States.MeasureFrontFar:
                    if (IsRight.Equals(true))
                        return "On the rightside, aim camera to the far marker";
                    return "On the leftside, aim camera to the far marker";
                case States.MeasureRearFar:
                    if (IsRight.Equals(true))
                        return "On the rightside, aim camera to the far marker";
                    return "On the leftside, aim camera to the far marker";
                case States.Adjust:
                    return "Keep camera aimed at far marker \n Adjust value to Zero \n Press Ok or Next to proceed";
                case States.Result:
                    return "Result \n Press Ok or Next To Adjust another position \n or Press Back to Exit";
                default:
                    return string.Empty;
            }
        }
        
        /// <summary>
        /// NaN marks every value as not yet measured, and clearing _cameraData drops all readings
        /// of the previous run.
        /// </summary>
        private void Reset()
        {
            _cameraData.Clear();
            IsNextEnabled = false;
            IsNextVisible = true;
            ShowResultValues = false;
            ShowValueBoxes = false;
            IsHtmlContainerActive = false;
            BeforeValueCamber = double.NaN;
            BeforeValueToe = double.NaN;
            Toe = double.NaN;
            Camber = double.NaN;
            AfterValueCamber = double.NaN;
            AfterValueToe = double.NaN;
        }
    }
}
