/*
 * Runs a two-step caster measurement as a state machine: Idle, aiming the cameras, adjusting and
 * saving, then Exit. Entering step 1 picks the working axle and its front or rear direction,
 * configures the cameras, loads saved caster and camber from a reference axle and subscribes to
 * camera messages. While in step 1, each message for the wanted direction records starting camber
 * and beta for its side, and Next is enabled once both sides have them. In step 2 each message
 * updates that side's latest reading, and CalculateMeasurement turns the change since the start
 * into caster, camber and cross caster on AfterMeasurement. Saving writes those values and fires
 * Previous, which leads to Exit and unsubscribes from camera messages.
 */
using CALVENIA.CamAligner.HtmlContainerUtils.Adjust;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.cs;
using CALVENIA.Math;
using Stateless;
using Stateless.Graph;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.AlignCaster
{
    public class AlignCasterPage_ViewModel : MeasurementFlowViewModelBase<AlignCasterPage_ViewModel.States,
    AlignCasterPage_ViewModel.Trigger>
    {
        /// <summary>
        /// Maps each States name to its stepper index for StepNameToStepIndexConverter; being
        /// static, it is rebuilt and replaced by every new view model.
        /// </summary>
        internal static Dictionary<string, int> ConversionValues;

        /// <summary>
        /// Latest parsed data per side, stored only outside step 1; CalculateMeasurement waits
        /// until both are set.
        /// </summary>
        private CameraDataMessage _leftCameraMessage;
        private CameraDataMessage _rightCameraMessage;

        /// <summary>
        /// Reference camber in mmm, and below it the raw beta, captured while aiming in step 1;
        /// later readings are measured against them.
        /// </summary>
        private double _startLeftCamber;
        private double _startRightCamber;

        private double _startLeftBeta;
        private double _startRightBeta;

        /// <summary>
        /// Caster and camber loaded from the reference axle by ResetValues; these are the baselines
        /// the deltas are applied to.
        /// </summary>
        private double _savedRightWheelCaster;
        private double _savedRightWheelCamber;
        private double _savedLeftWheelCaster;
        private double _savedLeftWheelCamber;

        /// <summary>
        /// Set once step 1 has captured that side's start values; cleared by ResetValues.
        /// </summary>
        private bool _hasLeftReferenceValues;
        private bool _hasRightReferenceValues;

        /// <summary>
        /// Front or Rear; only targets with this direction are handled.
        /// </summary>
        private Direction _wantedDirection;

        private bool _isNextButtonEnabled;
        private AdjustHtmlAction _htmlAction = AdjustHtmlAction.Disable();
        private bool _isFakeCameraButtonEnabled;
        private CasterMeasurement _afterMeasurement;
        private bool _isSaveEnabled;
        private bool _isHtmlContainerVisible;
        private bool _isAdjustmentContainerVisible;
        private IMeasureAxle _workingAxle;
        private bool _crossCasterVisibility;

        public enum States
        {
            Idle = 0,
            Step1AimCameras = 1,
            Step2AdjustAndSave = 2,
            Exit = -1,
        }

        public enum Trigger
        {
            Idle = 0,
            Init = 1,
            ButtonPressed,
            ValueReceived,
            Previous,
            Next,
            PrerequisitesNotMet,
        }

        /// <summary>
        /// The state machine is configured before ConversionValues is built; Exit maps to index 0
        /// through StateToIndex, the same as Idle.
        /// </summary>
        public AlignCasterPage_ViewModel() :
            base(States.Idle, Trigger.Idle, "main")
        {
            SetupStateMachine();

            // This is a dictionary that converts a state to the index of the step in the stepper controller
            ConversionValues = Enum.GetValues(typeof(States))
                .Cast<States>()
                .ToDictionary(state => state.ToString(), StateToIndex);
        }

        public AdjustHtmlAction HtmlAction
        {
            get => _htmlAction;
            set
            {
                // Skips notification when the action equals the current one.
                if (HtmlAction == value)
                    return;

                _htmlAction = value;
                NotifyPropertyChanged(nameof(HtmlAction));
            }
        }

        public bool IsNextButtonEnabled
        {
            get => _isNextButtonEnabled;
            // Each set also sets IsFakeCameraButtonEnabled to the opposite value, so a caller that
            // wants both false must set the fake camera button after this.
            private set
            {
                _isNextButtonEnabled = value;
                NotifyPropertyChanged(nameof(IsNextButtonEnabled));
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

        /// <summary>
        /// Idle goes to step 1 on Init, and step 1 goes to step 2 on Next; Previous from either
        /// step, or PrerequisitesNotMet from step 1, goes to Exit; Idle returns to Idle from every
        /// state. ValueReceived and ButtonPressed are ignored, so firing them in these states is
        /// not an unhandled trigger.
        /// </summary>
        private void SetupStateMachine()
        {
            StateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.Step1AimCameras)
                .Ignore(Trigger.ValueReceived)
                .Ignore(Trigger.ButtonPressed);

            StateMachine.Configure(States.Step1AimCameras)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Next, States.Step2AdjustAndSave)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.PrerequisitesNotMet, States.Exit)
                .Ignore(Trigger.ValueReceived)
                .Ignore(Trigger.ButtonPressed)
                .OnEntryAsync(EnterStep1AimCameras);

            // Step 2 has no Next; the only ways out are Previous, which is also fired after
            // saving, and Idle.
            StateMachine.Configure(States.Step2AdjustAndSave)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Previous, States.Exit)
                .Ignore(Trigger.ValueReceived)
                .Ignore(Trigger.ButtonPressed)
                .OnEntry(EnterStep2AdjustAndSave);

            StateMachine.Configure(States.Exit)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(OnExit);

            // Outside release mode the machine is exported as a DOT graph into a folder relative
            // to the working directory, overwriting the earlier file.
            if (Global.CurrentRunMode == Global.RunMode.Release)
                return;

            var umlGraph = UmlDotGraph.Format(StateMachine.GetInfo());

            System.IO.Directory.CreateDirectory("StateMachineUMLs");
            System.IO.File.WriteAllText("StateMachineUMLs/AlignCaster_UMLGraph.txt", umlGraph);
        }

        /// <summary>
        /// Reached from either step through Previous or PrerequisitesNotMet; unsubscribes from
        /// camera messages before leaving the flow.
        /// </summary>
        private void OnExit()
        {
            StopCameras();
            Exit();
        }

        /// <summary>
        /// Front-type axles map to Front; every other axle type, and a null axle, map to Rear.
        /// </summary>
        private Direction GetWantedDirection()
        {
            var workingAxleType = _workingAxle?.AxleType;

            if (workingAxleType is CALVENIA.HomeBase.cs.AxleTypes.Front or CALVENIA.HomeBase.cs.AxleTypes.FL
                   or CALVENIA.HomeBase.cs.AxleTypes.FrontSplit2 or CALVENIA.HomeBase.cs.AxleTypes.FrontSteerTag)
                return Direction.Front;

            return Direction.Rear;
        }

        private async Task EnterStep1AimCameras()
        {
            IsAdjustmentContainerVisible = false;
            IsSaveEnabled = false;
            CrossCasterVisibility = Global.HomeBaseConfiguration.CrossCC;
            WorkingAxle = Global.DbHandler.CurrentOrder?.Vehicle?.CurrentFrameAfter?.CurrentAxle;

            // With no current axle on the order's after frame, PrerequisitesNotMet moves the flow
            // to Exit and no camera setup happens.
            if (_workingAxle == null)
            {
                await StateMachine.FireAsync(Trigger.PrerequisitesNotMet);
                return;
            }

            _wantedDirection = GetWantedDirection();

            // True when the rear is wanted; it turns the front camera rule target on and the rear
            // one off.
            var cameraRuleTarget = _wantedDirection == Direction.Rear;

            var conf = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(
                    front: cameraRuleTarget,
                    rear: !cameraRuleTarget,
                    rightBack: true,
                    rightFront: true,
                    leftFront: true,
                    leftBack: true)
                .Build();

            DeviceService.ApplyCameraConfiguration(conf, Array.Empty<int>());

            // Clears the start flags, loads baselines and creates a fresh AfterMeasurement before
            // cameras are subscribed, so the first message is never handled against the previous
            // run's values.
            await ResetValues();

            IsNextButtonEnabled = false;
            // Must follow the previous line, whose setter switches the fake camera button on.
            IsFakeCameraButtonEnabled = false;
            HtmlAction = FetchHtmlActionForState(States.Step1AimCameras);

            // Subscribes last; from here each camera message reaches HandleState, which records
            // start values while in step 1.
            StartCameras();
        }

        /// <summary>
        /// The camera subscription from step 1 stays active, so messages now update readings and
        /// recalculate instead of capturing start values.
        /// </summary>
        private void EnterStep2AdjustAndSave()
        {
            IsNextButtonEnabled = false;
            IsFakeCameraButtonEnabled = false;
            IsAdjustmentContainerVisible = true;
            IsSaveEnabled = true;
            HtmlAction = FetchHtmlActionForState(States.Step2AdjustAndSave);
        }

        /// <summary>
        /// Persists before firing Previous, because the move to Exit stops the cameras and leaves
        /// the flow.
        /// </summary>
        protected override async Task SaveAfterAsync()
        {
            await AfterMeasurement.SaveAsync();
            await StateMachine.FireAsync(Trigger.Previous);
        }

        /// <summary>
        /// Base activation runs first, then Init moves Idle to step 1, whose entry handler does the
        /// setup.
        /// </summary>
        public override async Task ActivateAsync()
        {
            await base.ActivateAsync();
            await StateMachine.FireAsync(Trigger.Init);
            Global.HelpSystemService.SetBookmark(CALVENIA.HomeBase.Interfaces.CamAlignerBookMark.aligncc);
        }

        /// <summary>
        /// Previews a step: shows the adjustment container only for step 2 and sets the HTML
        /// action, which also toggles the HTML container.
        /// </summary>
        protected override void SetHtmlPreview(States viewState)
        {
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

        /// <summary>
        /// Only the two working steps count; Idle and Exit do not.
        /// </summary>
        protected override bool StateIsStep(States state)
        {
            return state is States.Step1AimCameras or States.Step2AdjustAndSave;
        }

        protected override string FetchInstruction(States state)
        {
            return state switch
            {
                States.Step1AimCameras => (string)Language.CA_Align_HelpTexts_3,
                States.Step2AdjustAndSave => (string)Language.CA_Align_HelpTexts_7,
                _ => string.Empty
            };
        }

        /// <summary>
        /// Has a side effect: shows the HTML container only for step 1 and hides it for every other
        /// state.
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
        /// Inverse of StateToIndex for 1 and 2; any other index, including 0, gives Idle.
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
                case States.Step1AimCameras: return 1;
                case States.Step2AdjustAndSave: return 2;
                default: return 0;
            }
        }

        /// <summary>
        /// Runs only when both sides have start values and a latest reading. Camber is the saved
        /// camber plus the change in relative roll since step 1; caster is the saved caster minus
        /// the beta change since step 1. Example in mmm: saved camber 10, start roll 3 and roll now
        /// 5 give 12; saved caster 100 with a start-minus-current beta converting to 5 gives 95;
        /// caster 95 left and 90 right give cross caster 5.
        /// </summary>
        private void CalculateMeasurement()
        {
            if (!_hasLeftReferenceValues ||
                !_hasRightReferenceValues ||
                _leftCameraMessage == null ||
                _rightCameraMessage == null) return;

            var leftRelativeRollInMmm = GetRelativeCamber(_leftCameraMessage).ToMmmFromRad();
            var rightRelativeRollInMmm = GetRelativeCamber(_rightCameraMessage).ToMmmFromRad();

            var leftDelta = leftRelativeRollInMmm - _startLeftCamber;
            var rightDelta = rightRelativeRollInMmm - _startRightCamber;

            // Beta is subtracted in radians and then converted to mmm, unlike camber, whose start
            // value is already stored in mmm.
            var leftCasterMmm = _savedLeftWheelCaster - (_startLeftBeta - _leftCameraMessage.Incl.Beta).ToMmmFromRad();
            var rightCasterMmm = _savedRightWheelCaster - (_startRightBeta - _rightCameraMessage.Incl.Beta).ToMmmFromRad();

            var leftCamber = _savedLeftWheelCamber + leftDelta;
            var rightCamber = _savedRightWheelCamber + rightDelta;

            AfterMeasurement.LeftCamber = leftCamber;
            AfterMeasurement.RightCamber = rightCamber;

            AfterMeasurement.LeftCaster = leftCasterMmm;
            AfterMeasurement.RightCaster = rightCasterMmm;

            // Left minus right: a positive result means the left caster is larger.
            AfterMeasurement.CrossCaster = leftCasterMmm - rightCasterMmm;
        }

        /// <summary>
        /// The reference axle needs non-NaN caster on both wheels; without one, PrerequisitesNotMet
        /// moves to Exit and the baselines and AfterMeasurement are left as they were.
        /// </summary>
        private async Task ResetValues()
        {
            _hasLeftReferenceValues = false;
            _hasRightReferenceValues = false;

            var referenceAxle = Global.DbHandler.CurrentOrder.GetAlignReferenceAxleByPredicate(x =>
            {
                return !double.IsNaN(x.LeftWheel.Caster) && !double.IsNaN(x.RightWheel.Caster);
            });

            if (referenceAxle is null)
            {
                await StateMachine.FireAsync(Trigger.PrerequisitesNotMet);
                return;
            }

            _savedLeftWheelCaster = referenceAxle.LeftWheel.Caster;
            _savedRightWheelCaster = referenceAxle.RightWheel.Caster;

            // A NaN camber is treated as 0 so the camber sum stays a number; a NaN caster is
            // already excluded by the predicate.
            _savedLeftWheelCamber = double.IsNaN(referenceAxle.LeftWheel.Camber) ? 0 : referenceAxle.LeftWheel.Camber;
            _savedRightWheelCamber = double.IsNaN(referenceAxle.RightWheel.Camber) ? 0 : referenceAxle.RightWheel.Camber;

            // A new measurement starts with all values NaN and throws if the current order has no
            // current after-frame axle.
            AfterMeasurement = CasterMeasurement.NewAfterMeasurement();
        }

        private void StartCameras()
        {
            DeviceService.CameraMessage += OnCameraMessage;
        }

        /// <summary>
        /// Messages without targets are dropped; otherwise each target is checked, so several
        /// matching targets pass the same message on several times.
        /// </summary>
        private void OnCameraMessage(object sender, CameraMessage e)
        {
            if (e.ParsedData.Targets == null)
                return;

            foreach (var targetData in e.ParsedData.Targets)
                HandleTargetMessage(e, targetData);
        }

        /// <summary>
        /// Only the direction and side come from targetData; HandleState reads the whole message's
        /// ParsedData, not this target.
        /// </summary>
        private void HandleTargetMessage(CameraMessage message, TargetData targetData)
        {
            var targetDirection = targetData.Target.Direction();
            var targetSide = targetData.Target.Side();

            if (targetSide == Side.Left && _wantedDirection == targetDirection)
            {
                HandleState(message, false);
                return;
            }

            if (targetSide == Side.Right && _wantedDirection == targetDirection)
            {
                HandleState(message, true);
            }
        }

        /// <summary>
        /// In step 1 each matching message overwrites that side's start values, so the last one
        /// before Next becomes the reference. In every other state the message is stored as that
        /// side's latest reading and the measurement is recalculated.
        /// </summary>
        private void HandleState(CameraMessage message, bool isRight)
        {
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

                IsNextButtonEnabled = _hasLeftReferenceValues && _hasRightReferenceValues;
                return;
            }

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

        /// <summary>
        /// Returns the model's Roll, in radians, as is for the right side and negated for the other
        /// side.
        /// </summary>
        private double GetRelativeCamber(CameraDataMessage message)
        {
            var toeCamberCalculationModel = ToeCamberCalculator.ToToeCamberCalculationModel(message);
            return toeCamberCalculationModel.IsRightSide ? toeCamberCalculationModel.Roll : -toeCamberCalculationModel.Roll;
        }

        /// <summary>
        /// Removes the handler added by StartCameras; called only from OnExit.
        /// </summary>
        private void StopCameras()
        {
            DeviceService.CameraMessage -= OnCameraMessage;
        }
    }

    /// <summary>
    /// Turns a state name into its stepper index through ConversionValues; unknown names,
    /// non-string values or a table not yet built give 0.
    /// </summary>
    internal class StepNameToStepIndexConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is string name && AlignCasterPage_ViewModel.ConversionValues != null && AlignCasterPage_ViewModel.ConversionValues.ContainsKey(name))
            {
                return AlignCasterPage_ViewModel.ConversionValues[name];
            }
            return 0;
        }

        /// <summary>
        /// One-way converter: converting back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
