/*
 * Runs a two-step caster adjustment flow on a Stateless state machine. Activation moves Idle to
 * step one, which reads the working axle and the saved reference values from the current order,
 * picks the camera direction and subscribes to camera messages. In step one, each matching left or
 * right target records a starting camber and inclination beta, and Next is enabled once both sides
 * have them. In step two, incoming messages are combined with those starting values and the saved
 * caster and camber to update AfterMeasurement live. Saving stores the measurement and fires
 * Previous, which enters Exit, unsubscribes from camera messages and leaves the page.
 */
namespace CALVENIA.CamAligner.Pages.AlignCaster
{
    #region

    using HomeBase.cs;
    using HomeBase.Interfaces;
    using HtmlContainerUtils.Adjust;
    using Persistence.Measure;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using CallaRio.CameraController.Adapter.Calculations;
    using CallaRio.CameraController.Adapter.Calculations.Models;
    using CallaRio.CameraController.Adapter.Enums;
    using CallaRio.CameraController.Adapter.Extensions;
    using CallaRio.CameraController.Adapter.Messages;
    using CallaRio.CameraController.Adapter.Models;
    using CallaRio.CameraController.Controller.Api;
    using CallaRio.CameraController.Math.Extensions;

    #endregion

    public class AlignCasterPage_ViewModel : MeasurementFlowViewModelBase<AlignCasterPage_ViewModel.States,
                                                 AlignCasterPage_ViewModel.Trigger>
    {
        #region Constructors

        public AlignCasterPage_ViewModel() : base(States.Idle, Trigger.Idle, "main")
        {
            SetupStateMachine();

            // Rebuilt on every construction with the same content, mapping each state name to its
            // step index, for example "Step1AimCameras" to 1 and both "Idle" and "Exit" to 0.
            // StepNameToStepIndexConverter reads this table.
            ConversionValues = Enum.GetValues(typeof(States)).Cast<States>()
                                   .ToDictionary(state => state.ToString(), StateToIndex);
        }

        #endregion

        #region Nested Types

        public enum States
        {
            /// <summary>
            /// Exit is -1, but StateToIndex maps it to 0, the same index as Idle.
            /// </summary>
            Exit = -1,
            Idle = 0,
            Step1AimCameras = 1,
            Step2AdjustAndSave = 2
        }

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
        #endregion

        #region Fields

        private CameraDataMessage _leftCameraMessage;
        private CameraDataMessage _rightCameraMessage;
        internal static Dictionary<string, int> ConversionValues;
        /// <summary>
        /// Starting relative camber (already converted) and raw inclination beta for each side,
        /// captured in step one.
        /// </summary>
        private double _startLeftCamber;
        private double _startRightCamber;
        private double _startLeftBeta;
        private double _startRightBeta;
        /// <summary>
        /// Caster and camber of the reference axle, loaded by ResetValues. A NaN camber is stored
        /// as 0.
        /// </summary>
        private double _savedRightWheelCaster;
        private double _savedRightWheelCamber;
        private double _savedLeftWheelCaster;
        private double _savedLeftWheelCamber;
        private bool _hasLeftReferenceValues;
        private bool _hasRightReferenceValues;
        private Direction _wantedDirection;
        private bool _isNextButtonEnabled;
        private bool _isFakeCameraButtonEnabled;
        private CasterMeasurement _afterMeasurement;
        private AdjustHtmlAction _htmlAction = AdjustHtmlAction.Disable();
        private bool _isSaveEnabled;
        private bool _isHtmlContainerVisible;
        private bool _isAdjustmentContainerVisible;
        private IMeasureAxle _workingAxle;
        private bool _crossCasterVisibility;
        #endregion

        #region Properties

        public AdjustHtmlAction HtmlAction
        {
            get => _htmlAction;
            set
            {
                // Skips the change notification when the same instance is assigned again.
                if (ReferenceEquals(HtmlAction, value)) return;
                _htmlAction = value;
                NotifyPropertyChanged(nameof(HtmlAction));
            }
        }

        public bool IsNextButtonEnabled
        {
            get => _isNextButtonEnabled;
            private set
            {
                _isNextButtonEnabled = value;
                NotifyPropertyChanged(nameof(IsNextButtonEnabled));
                // Keeps the fake-camera button enabled exactly when Next is disabled.
                IsFakeCameraButtonEnabled = !value;
            }
        }

        public bool IsFakeCameraButtonEnabled
        {
            get => _isFakeCameraButtonEnabled;
            private set
            {
                _isFakeCameraButtonEnabled = value;
                NotifyPropertyChanged(nameof(IsFakeCameraButtonEnabled));
            }
        }

        public CasterMeasurement AfterMeasurement
        {
            get => _afterMeasurement;
            private set
            {
                _afterMeasurement = value;
                UpdatePropertyEventHandlers(nameof(AfterMeasurement));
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

        public bool IsAdjustmentContainerVisible
        {
            get => _isAdjustmentContainerVisible;
            set
            {
                _isAdjustmentContainerVisible = value;
                NotifyPropertyChanged(nameof(IsAdjustmentContainerVisible));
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

        public bool CrossCasterVisibility
        {
            get => _crossCasterVisibility;
            set
            {
                _crossCasterVisibility = value;
                NotifyPropertyChanged(nameof(CrossCasterVisibility));
            }
        }
        #endregion

        #region Operations

        private void SetupStateMachine()
        {
            // Init is permitted only from Idle, so ActivateAsync starts the flow only when the
            // machine is idle.
            StateMachine.Configure(States.Idle)
                        .Permit(Trigger.Init, States.Step1AimCameras)
                        .PermitReentry(Trigger.Idle)
                        .Ignore(Trigger.ValueReceived)
                        .Ignore(Trigger.ButtonPressed);

            StateMachine.Configure(States.Step1AimCameras).OnEntryAsync(EnterStep1AimCameras, null)
                        .Permit(Trigger.Idle, States.Idle)
                        .Permit(Trigger.Next, States.Step2AdjustAndSave)
                        .Permit(Trigger.Previous, States.Exit)
                        .Permit(Trigger.PrerequisitesNotMet, States.Exit)
                        .Ignore(Trigger.ValueReceived)
                        .Ignore(Trigger.ButtonPressed);

            // Step two has no Next transition, so only Previous (to Exit) or Idle leave it.
            StateMachine.Configure(States.Step2AdjustAndSave).OnEntry(EnterStep2AdjustAndSave)
                        .Permit(Trigger.Idle, States.Idle)
                        .Permit(Trigger.Previous, States.Exit)
                        .Ignore(Trigger.ValueReceived)
                        .Ignore(Trigger.ButtonPressed);

            // Entering Exit removes the camera handler and then leaves the page.
            StateMachine.Configure(States.Exit).OnEntry(OnExit)
                        .Permit(Trigger.Idle, States.Idle);

            // Outside release mode, the machine's transitions are written as a DOT graph to a file
            // in a folder relative to the working directory.
            if (Global.CurrentRunMode != Global.RunMode.Release)
            {
                string graph = Stateless.Graph.UmlDotGraph.Format(StateMachine.GetInfo());
                Directory.CreateDirectory("StateMachineUMLs");
                File.WriteAllText("StateMachineUMLs/AlignCaster_UMLGraph.txt", graph);
            }
        }

        private void OnExit()
        {
            StopCameras();
            Exit();
        }

        // From EnterStep1AimCameras
        private Direction GetWantedDirection()
        {
            // Front, steered, trailer steered and trailer front axles use Backwards targets. Every
            // other axle type, and a null axle, uses Forwards.
            if (_workingAxle?.AxleType == AxleTypes.FrontAxle || _workingAxle?.AxleType == AxleTypes.SteeredAxle
                || _workingAxle?.AxleType == AxleTypes.TrailerSteeredAxle
                || _workingAxle?.AxleType == AxleTypes.TrailerFrontAxle)
            {
                return Direction.Backwards;
            }

            return Direction.Forwards;
        }

        private async Task EnterStep1AimCameras()
        {
            IsAdjustmentContainerVisible = false;
            IsSaveEnabled = false;
            CrossCasterVisibility = Global.HomeBaseConfiguration.CrossCC;

            // Any missing link in the order, vehicle, frame or axle chain leaves WorkingAxle null
            // and sends the flow to Exit.
            WorkingAxle = Global.DbHandler.CurrentOrder?.Vehicle?.CurrentFrameAfter?.CurrentAxle;

            if (WorkingAxle == null)
            {
                await StateMachine.FireAsync(Trigger.PrerequisitesNotMet);
                return;
            }

            _wantedDirection = GetWantedDirection();

            // isFront is true when the wanted direction is Forwards. It is passed first and its
            // negation second to WithCameraRuleTargets.
            bool isFront = _wantedDirection == Direction.Forwards;
            CameraConfiguration cameraConfiguration =
                new CameraConfiguration.Builder().WithCameraRuleTargets(isFront, !isFront, true, true, true, true)
                                                 .Build();
            DeviceService.ApplyCameraConfiguration(cameraConfiguration);

            // Clears both reference flags and loads the saved reference caster and camber before
            // any camera message is handled.
            await ResetValues();

            IsNextButtonEnabled = false;
            // Setting IsNextButtonEnabled to false has just turned the fake-camera flag on, so
            // this line has to come after it to leave that flag off.
            IsFakeCameraButtonEnabled = false;
            HtmlAction = FetchHtmlActionForState(States.Step1AimCameras);
            // Subscribes only after the reference values and a fresh AfterMeasurement are in
            // place, because handlers read both.
            StartCameras();
        }

        private void EnterStep2AdjustAndSave()
        {
            IsNextButtonEnabled = false;
            IsFakeCameraButtonEnabled = false;
            IsAdjustmentContainerVisible = true;
            IsSaveEnabled = true;
            HtmlAction = FetchHtmlActionForState(States.Step2AdjustAndSave);
        }

        protected override async Task SaveAfterAsync()
        {
            await AfterMeasurement.SaveAsync();

            // From either step, Previous leads to Exit, so saving also stops the cameras and
            // leaves the page.
            await StateMachine.FireAsync(Trigger.Previous);
        }

        public override async Task ActivateAsync()
        {
            await base.ActivateAsync();

            await StateMachine.FireAsync(Trigger.Init);
            Global.HelpSystemService.SetBookmark(CamAlignerBookMark.PageSetCasterMain);
        }

        protected override void SetHtmlPreview(States viewState)
        {
            // Preview shows the adjustment container only for step two. FetchHtmlActionForState
            // sets the HTML container visibility as a side effect.
            IsAdjustmentContainerVisible = viewState == States.Step2AdjustAndSave;

            HtmlAction = FetchHtmlActionForState(viewState);
        }

        protected override async Task PreviousStepAsync(object obj)
        {
            await StateMachine.FireAsync(Trigger.Previous);
        }

        protected override async Task NextStepAsync(object obj)
        {
            await StateMachine.FireAsync(Trigger.Next);
        }

        protected override bool StateIsStep(States state) => state == States.Step1AimCameras ||
                                                             state == States.Step2AdjustAndSave;

        protected override string FetchInstruction(States state)
        {
            switch (state)
            {
                case States.Step1AimCameras:
                    return Language.CA_Align_HelpTexts_3;
                case States.Step2AdjustAndSave:
                    return Language.CA_Align_HelpTexts_7;
                // Idle and Exit have no instruction text.
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Besides returning the action, this sets IsHtmlContainerVisible: true for step one and
        /// false for all other states.
        /// </summary>
        protected AdjustHtmlAction FetchHtmlActionForState(States state)
        {
            switch (state)
            {
                case States.Step1AimCameras:
                    IsHtmlContainerVisible = true;
                    return AdjustHtmlAction.AimCameraAction();
                default:
                    IsHtmlContainerVisible = false;
                    return AdjustHtmlAction.Disable();
            }
        }

        /// <summary>
        /// The reverse of StateToIndex for 1 and 2. Any other index, including 0, gives Idle, so
        /// Exit does not round-trip.
        /// </summary>
        protected override States IndexToStates(int index)
        {
            switch (index)
            {
                case 1:
                    return States.Step1AimCameras;
                case 2:
                    return States.Step2AdjustAndSave;
                default:
                    return States.Idle;
            }
        }

        protected override int StateToIndex(States state)
        {
            switch (state)
            {
                case States.Step1AimCameras:
                    return 1;
                case States.Step2AdjustAndSave:
                    return 2;
                default:
                    return 0;
            }
        }

        private void CalculateMeasurement()
        {
            // Returns without a result until step one has captured both sides and step two has
            // received at least one message per side.
            if (!_hasLeftReferenceValues || !_hasRightReferenceValues || _leftCameraMessage == null
                || _rightCameraMessage == null)
            {
                return;
            }

            double relativeLeftCamber = GetRelativeCamber(_leftCameraMessage).ToMmmFromRad();
            double relativeRightCamber = GetRelativeCamber(_rightCameraMessage).ToMmmFromRad();

            // Camber is the saved camber plus the change since step one. For example, saved 1.0,
            // start 2.0 and current 2.5 give 1.5.
            double startToCurrentLeftCamber = relativeLeftCamber - _startLeftCamber;
            double startToCurrentRightCamber = relativeRightCamber - _startRightCamber;

            // Caster is the saved caster minus the converted drop in beta since step one. A beta
            // that falls by an amount converting to 0.3 turns a saved 5.0 into 4.7.
            double leftCaster = _savedLeftWheelCaster - (_startLeftBeta - _leftCameraMessage.Incl.Beta).ToMmmFromRad();
            double rightCaster =
                _savedRightWheelCaster - (_startRightBeta - _rightCameraMessage.Incl.Beta).ToMmmFromRad();

            double leftCamber = _savedLeftWheelCamber + startToCurrentLeftCamber;
            double rightCamber = _savedRightWheelCamber + startToCurrentRightCamber;

            AfterMeasurement.LeftCamber = leftCamber;
            AfterMeasurement.RightCamber = rightCamber;
            AfterMeasurement.LeftCaster = leftCaster;
            AfterMeasurement.RightCaster = rightCaster;
            // Cross caster is left minus right. For example, 4.7 and 5.2 give -0.5.
            AfterMeasurement.CrossCaster = leftCaster - rightCaster;
        }

        private async Task ResetValues()
        {
            _hasLeftReferenceValues = false;
            _hasRightReferenceValues = false;

            // Only a reference axle whose left and right caster are both numbers is used, because
            // caster has no fallback. Camber falls back to 0 below.
            IMeasureAxle referenceAxle =
                Global.DbHandler.CurrentOrder.GetAlignReferenceAxleByPredicate(x =>
                                                                                   !double.IsNaN(x.LeftWheel.Caster)
                                                                                   && !double.IsNaN(x.RightWheel
                                                                                         .Caster));

            if (referenceAxle == null)
            {
                // Without a reference axle, the flow moves to Exit and no new AfterMeasurement is
                // created.
                await StateMachine.FireAsync(Trigger.PrerequisitesNotMet);
                return;
            }

            _savedLeftWheelCaster = referenceAxle.LeftWheel.Caster;
            _savedRightWheelCaster = referenceAxle.RightWheel.Caster;
            _savedLeftWheelCamber = double.IsNaN(referenceAxle.LeftWheel.Camber) ? 0 : referenceAxle.LeftWheel.Camber;
            _savedRightWheelCamber = double.IsNaN(referenceAxle.RightWheel.Camber) ? 0 : referenceAxle.RightWheel.Camber;

            // Replaces any earlier after-measurement, so every time step one is entered,
            // calculation starts over.
            AfterMeasurement = CasterMeasurement.NewAfterMeasurement();
        }

        // From EnterStep1AimCameras
        private void StartCameras()
        {
            DeviceService.CameraMessage += OnCameraMessage;
        }

        // From StartCameras
        private void OnCameraMessage(object sender, CameraMessage e)
        {
            // Messages without a target list are ignored.
            if (e.ParsedData.Targets == null)
            {
                return;
            }

            foreach (TargetData targetData in e.ParsedData.Targets)
            {
                HandleTargetMessage(e, targetData);
            }
        }

        // From OnCameraMessage
        private void HandleTargetMessage(CameraMessage message, TargetData targetData)
        {
            Direction direction = targetData.Target.Direction();
            Side side = targetData.Target.Side();

            // Only targets facing the wanted direction are used. The left side goes in with
            // isRight false and the right side with true, and all other targets are dropped.
            if (side == Side.Left && _wantedDirection == direction)
            {
                HandleState(message, false);

                return;
            }

            if (side == Side.Right && _wantedDirection == direction)
            {
                HandleState(message, true);
            }
        }

        // From HandleTargetMessage
        private void HandleState(CameraMessage message, bool isRight)
        {
            // In step one, every matching message overwrites that side's starting values, so the
            // last message before Next becomes the reference.
            if (StateMachine.IsInState(States.Step1AimCameras))
            {
                if (isRight)
                {
                    _startRightCamber = GetRelativeCamber(message.ParsedData).ToMmmFromRad();
                    _startRightBeta = message.ParsedData.Incl.Beta;
                    _hasRightReferenceValues = true;
                }
                else
                {
                    _startLeftCamber = GetRelativeCamber(message.ParsedData).ToMmmFromRad();
                    _startLeftBeta = message.ParsedData.Incl.Beta;
                    _hasLeftReferenceValues = true;
                }

                // Next is enabled only once both sides have reported at least once.
                IsNextButtonEnabled = _hasLeftReferenceValues && _hasRightReferenceValues;

                return;
            }

            // Outside step one, the latest message per side is kept and the measurement is
            // recalculated from whichever pair is current.
            if (isRight)
            {
                _rightCameraMessage = message.ParsedData;
            }
            else
            {
                _leftCameraMessage = message.ParsedData;
            }

            CalculateMeasurement();
        }

        // From CalculateMeasurement
        private double GetRelativeCamber(CameraDataMessage message)
        {
            ToeCamberCalculationModel camByHandValues = ToeCamberCalculator.ToToeCamberCalculationModel(message);

            // Roll is negated for a model that is not on the right side and returned unchanged
            // otherwise.
            if (!camByHandValues.IsRightSide)
            {
                return -camByHandValues.Roll;
            }

            return camByHandValues.Roll;
        }

        private void StopCameras()
        {
            // Removes the handler added in StartCameras, so later camera messages no longer reach
            // this page.
            DeviceService.CameraMessage -= OnCameraMessage;
        }
        #endregion
    }
}
