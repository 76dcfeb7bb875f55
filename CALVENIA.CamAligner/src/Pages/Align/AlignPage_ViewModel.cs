/*
 * Runs a two-step wheel alignment flow on a Stateless state machine: aim the cameras, then adjust
 * and save the measured toe and camber. Leaving Idle resets all working values and subscribes to
 * camera, disconnect and inclinometer events, and entering Idle unsubscribes them. While no align
 * mode is chosen, incoming camera messages decide which camera id and target count as the left and
 * right start cameras. NextStepAsync then builds per-wheel reference toe/camber from the stored
 * axle and, in Absolute mode, the session offsets and baseline, and reconfigures the cameras.
 * After that, each camera message goes through ToeCamberCalculator, and UpdateToeLeftRight
 * combines both sides into AfterMeasurement. SaveAfterAsync writes the frames back and leaves
 * through the Exit state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Windows.Input;
using NORVEDEX.Logging.Core;
using CALVENIA.CamAligner.HtmlContainerUtils;
using CALVENIA.CamAligner.HtmlContainerUtils.Adjust;
using CALVENIA.CamAligner.Persistence.Criteria;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Utilities;
using CALVENIA.WPFUtilities;
using Stateless;
using CallaRio.CameraController.Adapter.Calculations;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Controller.Api;
using CallaRio.CameraController.Math.Core.Structs;
using CallaRio.CameraController.Math.Extensions;

namespace CALVENIA.CamAligner.Pages.Align
{
    /// <summary>
    /// Page view-model whose States and Trigger enums drive the base measurement flow; most boolean
    /// properties exist only to show or hide panes and buttons in the bound view.
    /// </summary>
    public class AlignPage_ViewModel : MeasurementFlowViewModelBase<AlignPage_ViewModel.States, AlignPage_ViewModel.Trigger>
    {
        /// <summary>
        /// Maps each States name to its step index through StateToIndex, so Idle and Exit both map
        /// to 0; the dictionary is static and is rebuilt by every constructor call.
        /// </summary>
        internal static Dictionary<string, int> ConversionValues;

        /// <summary>
        /// Per-side flags recomputed on every camera message from IsValidTarget; UpdateToeLeftRight
        /// writes values only while both are true.
        /// </summary>
        private bool _isLeftValidTarget;
        private bool _isRightValidTarget;

        private bool _isParallelismButtonVisible;
        private bool _isCrossCamberButtonVisible;
        private bool _is3DViewButtonVisible;

        private bool _is3DViewVisible;
        private bool _isCrossCamberVisible;
        private bool _isToeCamberVisible = true;
        /// <summary>
        /// Latest live toe/camber per side from ToeCamberCalculator; null until the first computed
        /// reading and cleared in ResetValues.
        /// </summary>
        private ToeCamberModel _leftToeCamberModel;
        private ToeCamberModel _rightToeCamberModel;

        /// <summary>
        /// Reference toe/camber per side, built in NextStepAsync from the wheel's stored Toe and
        /// Camber; while null, camera messages only invalidate values.
        /// </summary>
        private ToeCamberModel _leftReferenceToeCamberModel;
        private ToeCamberModel _rightReferenceToeCamberModel;

        /// <summary>
        /// Baseline camera reading per side that live readings are compared against: taken from
        /// session data in Absolute mode, or captured from the first valid camera message in
        /// Relative mode.
        /// </summary>
        private ToeCamberCalculationModel _leftRelativeAlignData;
        private ToeCamberCalculationModel _rightRelativeAlignData;

        /// <summary>
        /// Last inclinometer data whose camber lay within CamberLimit, or null, in which case
        /// camber compensation falls back to 0.
        /// </summary>
        private InclinometerDataMessage _inclinometerMessage;

        /// <summary>
        /// None while the start cameras are still being identified; NextStepAsync sets Relative or
        /// Absolute just before moving to step 2.
        /// </summary>
        private AlignState _currentAlignState = AlignState.None;

        /// <summary>
        /// Key is the camera id and Value the target it reported while the mode was None; -1 with
        /// TargetType.None means no camera has been picked yet.
        /// </summary>
        private KeyValuePair<int, TargetType> _startLeftCamIdAndTarget =
            new KeyValuePair<int, TargetType>(-1, TargetType.None);

        private KeyValuePair<int, TargetType> _startRightCamIdAndTarget =
            new KeyValuePair<int, TargetType>(-1, TargetType.None);

        /// <summary>
        /// Id of the device that last sent usable inclinometer data, so that its disconnect can
        /// clear the compensation; -1 until then.
        /// </summary>
        private int _inclinometerDevice = -1;

        /// <summary>
        /// Inclinometer readings whose camber falls outside this limit are discarded rather than
        /// used as compensation.
        /// </summary>
        public Limit CamberLimit { get; } = new Limit(-1.0, 1.0);

        private ICriteriaFrame _frameCriteria;

        private bool _rightHandDrive;

        private bool _singleSideSteerBox;
        private bool _invertSteeringBoxValues;

        /// <summary>
        /// Offsets between the wheel's stored Toe/Camber and its session values, nonzero only in
        /// Absolute mode and subtracted from the live values; for example Toe 2.0 and ToeMmm 1.5
        /// give 0.5, so a live toe of 1.8 is shown as 1.3.
        /// </summary>
        private double _leftToeSessionDiff;
        private double _rightToeSessionDiff;

        private double _leftCamberSessionDiff;
        private double _rightCamberSessionDiff;

        private string _toggleParallelismButtonText;
        private string _toggleCrossCamberButtonText;
        private string _toggleAdjust3dButtonText;

        private bool _isRelativeVisible;
        private bool _isRelativeEnabled;
        private bool _isAbsoluteVisible;
        private bool _isAbsoluteEnabled;

        private bool _isParallelismContainerVisible;
        private bool _isAdjustmentContainerVisible = true;

        /// <summary>
        /// Smallest and largest out-of-square over the frame's other axles, found in ResetValues;
        /// NaN until at least one axle supplies a value.
        /// </summary>
        private double _minOutOfSquareOnFrame = double.NaN;
        private double _maxOutOfSquareOnFrame = double.NaN;

        /// <summary>
        /// Inclinometer camber captured together with the Relative baseline; both sides write it,
        /// so the side that captures last sets the value.
        /// </summary>
        private double _relativeInclinometerCompensation = double.NaN;

        private AlignMeasurement _afterMeasurement;

        private bool _isSaveEnabled;

        private AdjustHtmlAction _htmlAction = AdjustHtmlAction.Disable();
        private bool _isHtmlContainerVisible;
        private IMeasureAxle _workingAxle;

        /// <summary>
        /// The state machine is configured before ConversionValues is built, and the commands are
        /// created once per instance.
        /// </summary>
        public AlignPage_ViewModel() : base(States.Idle, Trigger.Idle, "main")
        {
            SetupStateMachine();

            ConversionValues =
                Enum.GetValues(typeof(States)).Cast<States>()
                    .ToDictionary(state => state.ToString(), StateToIndex);

            ToggleParallelismCommand = new SimpleCommand(ToggleParallelism);
            ToggleCrossCamberCommand = new SimpleCommand(ToggleCrossCamber);
            Show3DViewCommand = new SimpleCommand(Show3DView);
        }

        /// <summary>
        /// Flips the 3D view; the adjustment container takes the old 3D flag, so exactly one of the
        /// two is shown, and the cross-camber button only appears with the 3D view hidden and
        /// CrossCC configured.
        /// </summary>
        private void Show3DView(object obj)
        {
            IsAdjustmentContainerVisible = Is3DViewVisible;
            Is3DViewVisible = !Is3DViewVisible;
            IsCrossCamberButtonVisible = !Is3DViewVisible && Global.HomeBaseConfiguration.CrossCC;
            IsCrossCamberVisible = false;
            ToggleTexts();
        }

        /// <summary>
        /// Swaps the toe/camber pane with the parallelism pane; the parallelism container takes the
        /// old toe/camber flag, so the two stay opposite provided they start opposite, as
        /// ResetValues ensures.
        /// </summary>
        private void ToggleParallelism(object obj)
        {
            Is3DViewVisible = false;
            IsCrossCamberVisible = false;
            IsAdjustmentContainerVisible = true;
            IsParallelismContainerVisible = IsToeCamberVisible;
            IsToeCamberVisible = !IsToeCamberVisible;
            ToggleTexts();
        }

        /// <summary>
        /// Swaps between the cross-camber pane and the adjustment container by giving the container
        /// the old cross-camber flag.
        /// </summary>
        private void ToggleCrossCamber(object obj)
        {
            Is3DViewVisible = false;
            IsAdjustmentContainerVisible = IsCrossCamberVisible;
            IsCrossCamberVisible = !IsCrossCamberVisible;
            ToggleTexts();
        }


        /// <summary>
        /// Raises the change notification only when the action differs by ==, so setting the same
        /// action again does not re-push it to the view.
        /// </summary>
        public AdjustHtmlAction HtmlAction
        {
            get => _htmlAction;
            set
            {
                if (HtmlAction == value)
                {
                    return;
                }
                _htmlAction = value;
                NotifyPropertyChanged(nameof(HtmlAction));
            }
        }

        public ICommand ToggleCrossCamberCommand { get; }
        public ICommand Toggle3DViewCommand { get; }
        public ICommand Show3DViewCommand { get; }
        public ICommand ToggleParallelismCommand { get; }

        public string ToggleParallelismButtonText
        {
            get => _toggleParallelismButtonText;
            set
            {
                _toggleParallelismButtonText = value;
                NotifyPropertyChanged(nameof(ToggleParallelismButtonText));
            }
        }

        public string ToggleCrossCamberButtonText
        {
            get => _toggleCrossCamberButtonText;
            set
            {
                _toggleCrossCamberButtonText = value;
                NotifyPropertyChanged(nameof(ToggleCrossCamberButtonText));
            }
        }

        public string ToggleAdjust3dButtonText
        {
            get => _toggleAdjust3dButtonText;
            set
            {
                _toggleAdjust3dButtonText = value;
                NotifyPropertyChanged(nameof(ToggleAdjust3dButtonText));
            }
        }

        public bool IsRelativeVisible
        {
            get => _isRelativeVisible;
            private set
            {
                _isRelativeVisible = value;
                NotifyPropertyChanged(nameof(IsRelativeVisible));
            }
        }

        public bool IsRelativeEnabled
        {
            get => _isRelativeEnabled;
            set
            {
                _isRelativeEnabled = value;
                NotifyPropertyChanged(nameof(IsRelativeEnabled));
            }
        }

        public bool IsAbsoluteVisible
        {
            get => _isAbsoluteVisible;
            private set
            {
                _isAbsoluteVisible = value;
                NotifyPropertyChanged(nameof(IsAbsoluteVisible));
            }
        }

        public bool IsAbsoluteEnabled
        {
            get => _isAbsoluteEnabled;
            set
            {
                _isAbsoluteEnabled = value;
                NotifyPropertyChanged(nameof(IsAbsoluteEnabled));
            }
        }

        public bool IsParallelismContainerVisible
        {
            get => _isParallelismContainerVisible;
            set
            {
                _isParallelismContainerVisible = value;
                NotifyPropertyChanged(nameof(IsParallelismContainerVisible));
            }
        }

        public bool IsAdjustmentContainerVisible
        {
            get => _isAdjustmentContainerVisible;
            private set
            {
                _isAdjustmentContainerVisible = value;
                NotifyPropertyChanged(nameof(IsAdjustmentContainerVisible));
            }
        }

        public AlignMeasurement AfterMeasurement
        {
            get => _afterMeasurement;
            private set
            {
                _afterMeasurement = value;
                UpdatePropertyEventHandlers(nameof(AfterMeasurement));
            }
        }

        /// <summary>
        /// The setter raises a change for ParallelismLimit, the value derived from these criteria.
        /// </summary>
        public ICriteriaFrame FrameCriteria
        {
            get => _frameCriteria;
            set
            {
                _frameCriteria = value;
                NotifyPropertyChanged(nameof(ParallelismLimit));
            }
        }

        /// <summary>
        /// Upper bound of the parallelism limit tuple; it reads FrameCriteria, which
        /// EnterStep1AimCameras assigns.
        /// </summary>
        public double ParallelismLimit => FrameCriteria.ParallelismLimit.Item2;

        public bool IsParallelismButtonVisible
        {
            get => _isParallelismButtonVisible;
            private set
            {
                _isParallelismButtonVisible = value;
                NotifyPropertyChanged(nameof(IsParallelismButtonVisible));
            }
        }

        public bool IsCrossCamberButtonVisible
        {
            get => _isCrossCamberButtonVisible;
            set
            {
                _isCrossCamberButtonVisible = value;
                NotifyPropertyChanged(nameof(IsCrossCamberButtonVisible));
            }
        }

        public bool Is3DViewVisible
        {
            get => _is3DViewVisible;
            set
            {
                _is3DViewVisible = value;
                NotifyPropertyChanged(nameof(Is3DViewVisible));
            }
        }

        public bool Is3DViewButtonVisible
        {
            get => _is3DViewButtonVisible;
            set
            {
                _is3DViewButtonVisible = value;
                NotifyPropertyChanged(nameof(Is3DViewButtonVisible));
            }
        }

        public bool IsCrossCamberVisible
        {
            get => _isCrossCamberVisible;
            set
            {
                _isCrossCamberVisible = value;
                NotifyPropertyChanged(nameof(IsCrossCamberVisible));
            }
        }

        public bool IsToeCamberVisible
        {
            get => _isToeCamberVisible;
            set
            {
                _isToeCamberVisible = value;
                NotifyPropertyChanged(nameof(IsToeCamberVisible));
            }
        }


        /// <summary>
        /// Computed in ResetValues from the order's steer box and drive side.
        /// </summary>
        public bool InvertSteeringBoxValues
        {
            get => _invertSteeringBoxValues;
            set
            {
                _invertSteeringBoxValues = value;
                NotifyPropertyChanged(nameof(InvertSteeringBoxValues));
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

        public IMeasureAxle WorkingAxle
        {
            get => _workingAxle;
            set
            {
                _workingAxle = value;
                NotifyPropertyChanged(nameof(WorkingAxle));
            }
        }

        /// <summary>
        /// Later checks overwrite earlier ones, so the order matters: with toe/camber shown the
        /// parallelism button offers parallelism, with parallelism shown it offers toe/camber, and
        /// with cross camber shown its button names whichever pane lies behind it. With the 3D view
        /// shown, only the 3D button text changes.
        /// </summary>
        private void ToggleTexts()
        {
            if (Is3DViewVisible)
            {
                ToggleAdjust3dButtonText = Language.Button_SteeringAdjustToeCamber;
                return;
            }

            ToggleAdjust3dButtonText = Language.Adjust3D;

            if (IsToeCamberVisible)
            {
                ToggleParallelismButtonText = Language.CA_General_Parallelism;
                ToggleCrossCamberButtonText = Language.CrossCamber;
            }

            if (IsParallelismContainerVisible)
            {
                ToggleParallelismButtonText = Language.CA_Align_RibbonMenu_ToeCamber;
                ToggleCrossCamberButtonText = Language.CrossCamber;
            }

            if (IsCrossCamberVisible)
            {
                if (IsParallelismContainerVisible)
                {
                    ToggleCrossCamberButtonText = Language.CA_General_Parallelism;
                    return;
                }

                ToggleCrossCamberButtonText = Language.CA_Align_RibbonMenu_ToeCamber;
            }
        }

        /// <summary>
        /// Init moves Idle to step 1 and the exit from Idle runs ExitInit; Next goes only from step
        /// 1 to step 2; Previous and PrerequisitesNotMet leave either step for Exit, and Exit can
        /// only return to Idle, whose entry stops the cameras.
        /// </summary>
        private void SetupStateMachine()
        {
            StateMachine.Configure(States.Idle)
                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.Step1AimCameras)
                .Ignore(Trigger.ValueReceived)
                .Ignore(Trigger.ButtonPressed)
                .OnEntry(StopCameras)
                .OnExit(ExitInit);

            StateMachine.Configure(States.Step1AimCameras)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Next, States.Step2AdjustAndSave)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.PrerequisitesNotMet, States.Exit)
                .Ignore(Trigger.ValueReceived).Ignore(Trigger.ButtonPressed)
                .OnEntry(EnterStep1AimCameras);

            StateMachine.Configure(States.Step2AdjustAndSave)
                .Permit(Trigger.Idle, States.Idle)
                .Permit(Trigger.Previous, States.Exit)
                .Permit(Trigger.PrerequisitesNotMet, States.Exit)
                .Ignore(Trigger.ValueReceived).Ignore(Trigger.ButtonPressed)
                .OnEntry(EnterStep2AdjustAndSave);

            StateMachine.Configure(States.Exit)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(Exit);

            // Outside release mode the machine's graph is written in DOT format to a folder
            // relative to the working directory.
            if (Global.CurrentRunMode == Global.RunMode.Release)
            {
                return;
            }

            var uml = Stateless.Graph.UmlDotGraph.Format(this.StateMachine.GetInfo());
            Directory.CreateDirectory("StateMachineUMLs");
            File.WriteAllText($"StateMachineUMLs/AlignToeLeftRight_UMLGraph.txt", uml);
        }

        /// <summary>
        /// Values are reset before subscribing, so the first camera messages already see cleared
        /// start cameras and the None mode.
        /// </summary>
        private void ExitInit()
        {
            ResetValues();
            StartCameras();
        }

        /// <summary>
        /// Loads the criteria and current axle of the after frame; WorkingAxle is later read by
        /// NextStepAsync and UpdateToeLeftRight to decide on parallelism.
        /// </summary>
        private void EnterStep1AimCameras()
        {
            IMeasureFrame frameAfter = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter;
            FrameCriteria = frameAfter.Criteria;
            WorkingAxle = frameAfter.CurrentAxle;

            HtmlAction = FetchHtmlActionForState(States.Step1AimCameras);
            IsAdjustmentContainerVisible = false;
        }

        /// <summary>
        /// Shows the adjustment container, enables saving and refreshes the button texts for step
        /// 2.
        /// </summary>
        private void EnterStep2AdjustAndSave()
        {
            IsRelativeVisible = false;
            HtmlAction = FetchHtmlActionForState(States.Step2AdjustAndSave);
            IsAdjustmentContainerVisible = true;
            IsSaveEnabled = true;

            IsCrossCamberButtonVisible = Global.HomeBaseConfiguration.CrossCC;

            ToggleTexts();
        }

        /// <summary>
        /// RefOutOfSquare is read before and after AfterMeasurement.Update, with a NaN before
        /// treated as 0; for example 0 before and 0.4 after gives a difference of 0.4, passed to
        /// the recalculation only when the current after axle is the reference axle under manual
        /// referencing. Both frames are then saved and Previous moves the machine to Exit.
        /// </summary>
        protected override async Task SaveAfterAsync()
        {
            // We save the RefOutOfSquare to check if it is changed in the AfterMeasurement.Update()
            double beforeOutOfSquare = double.IsNaN(Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.RefOutOfSquare)
                ? 0
                : Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.RefOutOfSquare;

            AfterMeasurement.Update();

            // We save the RefOutOfSquare after to check if we need to recalculate the frame.
            double afterOutOfSquare = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.RefOutOfSquare;

            IMeasureFrame before = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore;
            IMeasureFrame after = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter;

            if (after.CurrentAxle.ReferenceAxle && Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.Manuel)
            {
                double outOfSquareDiff = afterOutOfSquare - beforeOutOfSquare;
                FrameCalculator.RecalculateWithNewAxleRef(Global.DbHandler.CurrentOrder.Vehicle, before, after, outOfSquareDiff);
            }

            FrameCalculator.CalculateParallelism(before, after);
            FrameCalculator.CalculateTwinSteer(before, after,Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive);

            await before.SaveAsync(true);
            await after.SaveAsync(true);
            await StateMachine.FireAsync(Trigger.Previous);
        }

        /// <summary>
        /// After base activation, Init starts the flow from Idle and the help bookmark is set.
        /// </summary>
        public override async Task ActivateAsync()
        {
            await base.ActivateAsync();

            await StateMachine.FireAsync(Trigger.Init);
            Global.HelpSystemService.SetBookmark(CamAlignerBookMark.HelpAlign);
        }

        /// <summary>
        /// Outside step 2 the adjustment and parallelism panes and the cross-camber button are
        /// hidden; the HTML action always follows the requested state.
        /// </summary>
        protected override void SetHtmlPreview(States viewState)
        {
            if (viewState != States.Step2AdjustAndSave)
            {
                IsAdjustmentContainerVisible = false;
                IsParallelismContainerVisible = false;
                IsCrossCamberButtonVisible = false;
            }
            else
            {
                IsAdjustmentContainerVisible = true;
            }

            HtmlAction = FetchHtmlActionForState(viewState);
        }

        protected override async Task PreviousStepAsync(object obj)
        {
            await StateMachine.FireAsync(Trigger.Previous);
        }

        /// <summary>
        /// Without the session check, manual referencing needs only both stored toe values and
        /// otherwise toe and camber too. With it, both wheels must have TempSessionData and all
        /// four session values must be non-NaN.
        /// </summary>
        private bool DoesWheelsOnAxleHaveToeAndCamber(IMeasureAxle axle, bool shouldCheckForSession)
        {
            if (!shouldCheckForSession)
            {
                if (Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.Manuel )
                {
                    return !double.IsNaN(axle.LeftWheel.Toe) && !double.IsNaN(axle.RightWheel.Toe);
                }
                return !double.IsNaN(axle.LeftWheel.Toe) && !double.IsNaN(axle.RightWheel.Toe) &&
                       !double.IsNaN(axle.LeftWheel.Camber) && !double.IsNaN(axle.RightWheel.Camber);
            }
            
            IWheelSessionData rightWheelSession = axle.RightWheel?.TempSessionData;
            IWheelSessionData leftWheelSession = axle.LeftWheel?.TempSessionData;
            
            if (rightWheelSession == null || leftWheelSession == null)
            {
                return false;
            }

            return !double.IsNaN(rightWheelSession.ToeMmm) && !double.IsNaN(leftWheelSession.ToeMmm) &&
                   !double.IsNaN(rightWheelSession.CamberMmm) && !double.IsNaN(leftWheelSession.CamberMmm);
        }

        /// <summary>
        /// The predicate is handed to the order's axle lookup; callers treat a null result as no
        /// suitable axle.
        /// </summary>
        private IMeasureAxle GetCurrentAxleData(bool shouldCheckForSession)
        {
            return Global.DbHandler.CurrentOrder.GetAlignReferenceAxleByPredicate(x => DoesWheelsOnAxleHaveToeAndCamber(x, shouldCheckForSession));
        }

        /// <summary>
        /// Converts the front or rear session data of one wheel into a calculation model; it
        /// expects an axle with session data, which NextStepAsync has already confirmed before
        /// calling it in Absolute mode.
        /// </summary>
        private ToeCamberCalculationModel GetAbsoluteRelativeAlignData(bool isRear, bool isRightSide)
        {
            IMeasureAxle currentAxle = GetCurrentAxleData(true);
            IMeasureWheel wheel = isRightSide ? currentAxle.RightWheel : currentAxle.LeftWheel;
            IWheelSessionData sessionData = wheel.TempSessionData;
            return (isRear ? sessionData.RearData : sessionData.FrontData).ToToeCamberCalculationModel();
        }

        /// <summary>
        /// The command argument must be an AlignState other than None, and both start targets must
        /// agree on rear versus front, or nothing happens.
        /// </summary>
        protected override async Task NextStepAsync(object obj)
        {
            if (!(obj is AlignState alignState) || alignState == AlignState.None)
            {
                return;
            }

            bool isRear = _startLeftCamIdAndTarget.Value.IsRear();

            if (isRear != _startRightCamIdAndTarget.Value.IsRear())
            {
                // Right and Left are not the same, we need to cancel
                return;
            }

            bool isAbsolute = alignState == AlignState.Absolute;

            // Absolute mode looks up an axle with complete session data, while Relative mode needs
            // only the stored values; with no match the flow leaves through PrerequisitesNotMet.
            IMeasureAxle currentAxle = GetCurrentAxleData(isAbsolute);
            if (currentAxle == null)
            {
                await StateMachine.FireAsync(Trigger.PrerequisitesNotMet);
                return;
            }

            var inclinometerConfiguration = new InclinometerConfiguration.Builder()
                .WithFilterSize(20)
                .WithInclinometerStabilityLimit(0.005)
                .Build();
            DeviceService.ApplyInclinometerConfiguration(inclinometerConfiguration);

            IMeasureWheel leftWheel = currentAxle.LeftWheel;
            IMeasureWheel rightWheel = currentAxle.RightWheel;

            // A missing session falls back to 0 compensation; the vector part of each reference is
            // zero.
            _leftReferenceToeCamberModel = new ToeCamberModel(leftWheel.Toe, leftWheel.Camber,
                Vector3D.Zero, leftWheel.TempSessionData?.InclinometerCompensation.DefaultIfNaN() ?? 0.0f);
            _rightReferenceToeCamberModel = new ToeCamberModel(rightWheel.Toe, rightWheel.Camber,
                Vector3D.Zero, rightWheel.TempSessionData?.InclinometerCompensation.DefaultIfNaN() ?? 0.0f);

            // All offsets are cleared first, so a Relative run never reuses offsets from an
            // earlier Absolute run.
            _leftToeSessionDiff = 0;
            _rightToeSessionDiff = 0;

            _leftCamberSessionDiff = 0;
            _rightCamberSessionDiff = 0;

            // Absolute mode sets both offsets and the baselines from session data; in Relative
            // mode the baselines stay null until the first valid camera message captures them.
            if (isAbsolute)
            {
                _leftToeSessionDiff = leftWheel.Toe - leftWheel.TempSessionData.ToeMmm;
                _rightToeSessionDiff = rightWheel.Toe - rightWheel.TempSessionData.ToeMmm;
                
                _leftCamberSessionDiff = leftWheel.Camber - leftWheel.TempSessionData.CamberMmm;
                _rightCamberSessionDiff = rightWheel.Camber - rightWheel.TempSessionData.CamberMmm;

                _leftRelativeAlignData = GetAbsoluteRelativeAlignData(isRear, false);
                _rightRelativeAlignData = GetAbsoluteRelativeAlignData(isRear, true);
            }

            // The first configuration, with every flag false, is applied without a camera id; each
            // start camera then gets its own flags, where the first two follow whether its start
            // target is front and the third and fourth differ between left and right.
            var cameraConfiguration = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(false, false, false, false, false, false)
                .Build();

            DeviceService.ApplyCameraConfiguration(cameraConfiguration);

            cameraConfiguration = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(
                    _startLeftCamIdAndTarget.Value.IsFront(), 
                    !_startLeftCamIdAndTarget.Value.IsFront(), 
                    true,
                    false,
                    true,
                    true)
                .WithInclinometerFilterSize(10)
                .Build();

            var cameraConfigurationRight = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(
                    _startRightCamIdAndTarget.Value.IsFront(), 
                    !_startRightCamIdAndTarget.Value.IsFront(), 
                    false, 
                    true,
                    true,
                    true)
                .WithInclinometerFilterSize(10)
                .Build();

            DeviceService.ApplyCameraConfiguration(cameraConfigurationRight,
                _startRightCamIdAndTarget.Key);  
            DeviceService.ApplyCameraConfiguration(cameraConfiguration,
                _startLeftCamIdAndTarget.Key);

            IsAbsoluteVisible = false;
            // Parallelism can only be offered when the working axle has it and ResetValues found
            // an out-of-square range on the other axles.
            IsParallelismButtonVisible = WorkingAxle.HasParallelism &&
                                         !double.IsNaN(_minOutOfSquareOnFrame) &&
                                         !double.IsNaN(_maxOutOfSquareOnFrame);
            Is3DViewButtonVisible = true;

            // From this point, camera messages no longer rebind the start cameras and start
            // producing measurements.
            _currentAlignState = alignState;
            await StateMachine.FireAsync(Trigger.Next);
        }


        protected override bool StateIsStep(States state)
        {
            return state == States.Step1AimCameras || state == States.Step2AdjustAndSave;
        }

        /// <summary>
        /// Step 1 text depends on whether Absolute mode is offered; in step 2 Relative has its own
        /// text, Absolute and None share one, and any other case returns an empty string.
        /// </summary>
        protected override string FetchInstruction(States state)
        {
            switch (state)
            {
                case States.Step1AimCameras:
                    return !IsAbsoluteVisible ? Language.CA_Align_HelpTexts_3 : Language.CA_Align_HelpTexts_2;
                case States.Step2AdjustAndSave:
                    if (_currentAlignState == AlignState.Relative)
                    {
                        return Language.CA_Align_HelpTexts_7;
                    }

                    if (_currentAlignState == AlignState.Absolute || _currentAlignState == AlignState.None)
                    {
                        return Language.CA_Align_HelpTexts_6;
                    }

                    break;
            }

            return string.Empty;
        }

        /// <summary>
        /// Besides choosing the action, this sets IsHtmlContainerVisible, so calling it changes
        /// what the view shows.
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
        /// Inverse of StateToIndex for 1 and 2; every other index, including the 0 that Exit maps
        /// to, returns Idle.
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

        /// <summary>
        /// Called when leaving Idle; it clears the start cameras and the mode first, so
        /// UpdateMeasuringEnabled sees two -1 keys and disables both modes.
        /// </summary>
        private void ResetValues()
        {
            _currentAlignState = AlignState.None;
            _startRightCamIdAndTarget = new KeyValuePair<int, TargetType>(-1, TargetType.None);
            _startLeftCamIdAndTarget = new KeyValuePair<int, TargetType>(-1, TargetType.None);
            UpdateMeasuringEnabled();

            IMeasureAxle hasSessionData = GetCurrentAxleData(true);

            IsParallelismContainerVisible = false;
            IsAdjustmentContainerVisible = false;
            IsHtmlContainerVisible = true;
            IsParallelismButtonVisible = false;
            IsCrossCamberButtonVisible = false;
            IsRelativeVisible = true;
            // Absolute mode is offered only when some axle already has complete session data.
            IsAbsoluteVisible = hasSessionData != null;

            IsCrossCamberVisible = false;
            IsToeCamberVisible = true;
            Is3DViewButtonVisible = false;
            Is3DViewVisible = false;
            IsSaveEnabled = false;

            _leftToeCamberModel = null;
            _rightToeCamberModel = null;
            _leftRelativeAlignData = null;
            _rightRelativeAlignData = null;
            ToggleParallelismButtonText = "";
            ToggleCrossCamberButtonText = "";

            AfterMeasurement = AlignMeasurement.NewAfterMeasurement();

            _isLeftValidTarget = false;
            _isRightValidTarget = false;

            _singleSideSteerBox = Global.DbHandler.CurrentOrder.SinglesidedSteerbox;
            _rightHandDrive = Global.DbHandler.CurrentOrder.Vehicle.RightHandDrive;

            // True unless the steer box is single-sided on a left-hand-drive vehicle.
            InvertSteeringBoxValues = !_singleSideSteerBox || _rightHandDrive;

            // Every flag is set on every camera, so any camera can report the target that makes it
            // a start camera.
            var cameraConfiguration = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(true, true, true, true, true, true)
                .Build();

            DeviceService.ApplyCameraConfiguration(cameraConfiguration);

            IMeasureAxle axleAfter = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.CurrentAxle;
            IMeasureAxle axleBefore = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.CurrentAxle;

            _minOutOfSquareOnFrame = double.NaN;
            _maxOutOfSquareOnFrame = double.NaN;

            _relativeInclinometerCompensation = double.NaN;

            IList<IMeasureAxle> axlesBefore = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.Axles;

            IList<IMeasureAxle> axlesAfter = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter.Axles;

            // Axles are paired by index between the frames, and the current axle in either frame
            // is skipped. Each pair contributes the after frame's out-of-square if it has
            // parallelism and a value, otherwise the before frame's; for example values 0.3 and
            // -0.2 give min -0.2 and max 0.3.
            for (int i = 0; i < axlesBefore.Count; i++)
            {
                IMeasureAxle axleA = axlesAfter[i];
                IMeasureAxle axleB = axlesBefore[i];

                if (ReferenceEquals(axleA, axleAfter) || ReferenceEquals(axleB, axleBefore))
                {
                    continue;
                }

                double outOfsquare;

                if (axleA.HasParallelism && !double.IsNaN(axleA.OutOfSquare))
                {
                    outOfsquare = axleA.OutOfSquare;
                }
                else if (axleB.HasParallelism && !double.IsNaN(axleB.OutOfSquare))
                {
                    outOfsquare = axleB.OutOfSquare;
                }
                else
                {
                    continue;
                }

                // The first usable value seeds both bounds.
                if (double.IsNaN(_minOutOfSquareOnFrame) || double.IsNaN(_maxOutOfSquareOnFrame))
                {
                    _minOutOfSquareOnFrame = outOfsquare;
                    _maxOutOfSquareOnFrame = outOfsquare;
                }
                else
                {
                    _minOutOfSquareOnFrame = System.Math.Min(_minOutOfSquareOnFrame, outOfsquare);
                    _maxOutOfSquareOnFrame = System.Math.Max(_maxOutOfSquareOnFrame, outOfsquare);
                }
            }
        }

        /// <summary>
        /// Each call adds handlers; StopCameras on entering Idle removes them. The inclinometer
        /// handler is added only when the configuration uses an inclinometer.
        /// </summary>
        private void StartCameras()
        {
            DeviceService.CameraMessage += DeviceServiceOnCameraMessage;
            DeviceService.DeviceDisconnected += DeviceServiceOnDeviceDisconnected;

            if (Global.HomeBaseConfiguration.UseInclinometer)
            {
                DeviceService.InclinometerMessage += DeviceServiceOnInclinometerMessage;
            }
        }

        /// <summary>
        /// Losing a start camera marks its side invalid; if the other side is also invalid
        /// everything is cleared, otherwise only this side and the combined values. The
        /// inclinometer check is separate, because the id may match it as well.
        /// </summary>
        private void DeviceServiceOnDeviceDisconnected(object sender, int e)
        {
            if (e == _startLeftCamIdAndTarget.Key)
            {
                _isLeftValidTarget = false;
                if (!_isRightValidTarget)
                {
                    SendValuesInvalidToHtmlControl();
                }
                else
                {
                    InvalidateLeft();
                }
            }
            else if (e == _startRightCamIdAndTarget.Key)
            {
                _isRightValidTarget = false;
                if (!_isLeftValidTarget)
                {
                    SendValuesInvalidToHtmlControl();
                }
                else
                {
                    InvalidateRight();
                }
            }

            if (e == _inclinometerDevice)
            {
                InvalidateInclinometer();
            }
        }

        /// <summary>
        /// Messages without parsed inclinometer data are ignored; otherwise the device id is
        /// stored, and data outside CamberLimit replaces any earlier valid reading with null.
        /// </summary>
        private void DeviceServiceOnInclinometerMessage(object sender, InclinometerMessage e)
        {
            if (e?.ParsedData?.Incl == null)
            {
                return;
            }

            _inclinometerDevice = e.Id;

            _inclinometerMessage = CamberLimit.IsWithin(e.ParsedData.Incl.Camber) ? e.ParsedData : null;
        }

        /// <summary>
        /// Messages without a target are routed by matching their camera id to a start camera, and
        /// others from unknown cameras are dropped; messages with a target go by its side.
        /// </summary>
        private void DeviceServiceOnCameraMessage(object sender, CameraMessage e)
        {
            if (e.ParsedData.T.Target == TargetType.None)
            {
                // We use the id to get the target.
                if (e.Id == _startRightCamIdAndTarget.Key)
                {
                    OnRightCameraMessage(e);
                }
                else if (e.Id == _startLeftCamIdAndTarget.Key)
                {
                    OnLeftCameraMessage(e);
                }
            }
            else
            {
                if (e.ParsedData.T.Target.IsRight())
                {
                    OnRightCameraMessage(e);
                }
                else if (e.ParsedData.T.Target.IsLeft())
                {
                    OnLeftCameraMessage(e);
                }
            }
        }

        /// <summary>
        /// Both modes are enabled when the two start cameras differ, the right one sees a right
        /// target and the left one a left target, and both targets agree on front versus rear;
        /// Absolute also needs session data.
        /// </summary>
        private void UpdateMeasuringEnabled()
        {
            IsAbsoluteEnabled =
                IsRelativeEnabled =
                    _startLeftCamIdAndTarget.Key != _startRightCamIdAndTarget.Key &&
                    _startRightCamIdAndTarget.Value.IsRight() && _startLeftCamIdAndTarget.Value.IsLeft() &&
                    _startLeftCamIdAndTarget.Value.IsFront() == _startRightCamIdAndTarget.Value.IsFront();
            IsAbsoluteEnabled &= HasSessionData();
        }

        private bool HasSessionData()
        {
            IMeasureAxle currentAxle = GetCurrentAxleData(true);
            return currentAxle != null;
        }

        /// <summary>
        /// Does nothing before ResetValues has created AfterMeasurement.
        /// </summary>
        private void SendValuesInvalidToHtmlControl()
        {
            if (AfterMeasurement == null)
            {
                return;
            }

            InvalidateLeft();
            InvalidateRight();
        }

        private void InvalidateLeft()
        {
            AfterMeasurement.LeftToe = double.NaN;
            AfterMeasurement.LeftCamber = double.NaN;

            InvalidateCombined();
        }

        private void InvalidateRight()
        {
            AfterMeasurement.RightToe = double.NaN;
            AfterMeasurement.RightCamber = double.NaN;

            InvalidateCombined();
        }

        private void InvalidateInclinometer()
        {
            _relativeInclinometerCompensation = double.NaN;
            _inclinometerMessage = null;
        }

        /// <summary>
        /// Clears every value that needs both sides.
        /// </summary>
        private void InvalidateCombined()
        {
            AfterMeasurement.TotalToe = double.NaN;
            AfterMeasurement.OutOfSquare = double.NaN;
            AfterMeasurement.Steerbox = double.NaN;
            AfterMeasurement.Parallelism = double.NaN;
            AfterMeasurement.CrossCamber = double.NaN;
        }


        /// <summary>
        /// While the mode is None the latest left message becomes the left start; if that camera id
        /// was stored as the right start, the right start is cleared so one camera cannot hold both
        /// roles.
        /// </summary>
        private void OnLeftCameraMessage(CameraMessage e)
        {
            if (_currentAlignState == AlignState.None)
            {
                _startLeftCamIdAndTarget = new KeyValuePair<int, TargetType>(e.Id, e.ParsedData.T.Target);

                if (_startRightCamIdAndTarget.Key == _startLeftCamIdAndTarget.Key)
                {
                    _startRightCamIdAndTarget = new KeyValuePair<int, TargetType>(-1, TargetType.None);
                }

                UpdateMeasuringEnabled();
            }

            HandleRelativeLeftCameraMessage(e);
            UpdateToeLeftRight();
        }


        /// <summary>
        /// Valid only when neither target is None and both share side and direction.
        /// </summary>
        private bool IsValidTarget(TargetType target, TargetType comparingTarget)
        {
            if (target == TargetType.None || comparingTarget == TargetType.None)
            {
                return false;
            }

            bool hasSameSide = target.Side() == comparingTarget.Side();
            return target.Direction() == comparingTarget.Direction() && hasSameSide;
        }

        /// <summary>
        /// Validity is checked against the left start target on every message; with no reference
        /// yet or an invalid target, values are cleared as in the disconnect handler.
        /// </summary>
        private void HandleRelativeLeftCameraMessage(CameraMessage message)
        {
            _isLeftValidTarget = IsValidTarget(message.ParsedData.T.Target, _startLeftCamIdAndTarget.Value);

            if (_leftReferenceToeCamberModel == null || !_isLeftValidTarget)
            {
                if (!_isRightValidTarget)
                {
                    SendValuesInvalidToHtmlControl();
                }
                else
                {
                    InvalidateLeft();
                }

                return;
            }


            // Current inclinometer camber, or 0 when no in-limit reading is stored.
            double compensation = _inclinometerMessage?.Incl?.Camber ?? 0.0;

            ToeCamberCalculationModel data = message.ParsedData.ToToeCamberCalculationModel();
            
            // In Relative mode the first valid reading becomes the baseline together with the
            // current compensation, and no measurement is produced for it; in None mode nothing is
            // calculated; Absolute falls through with its session baseline.
            switch (_currentAlignState)
            {
                case AlignState.Relative:
                    if (_leftRelativeAlignData == null)
                    {
                        _leftRelativeAlignData = data;
                        _relativeInclinometerCompensation = compensation;
                        HtmlAction = FetchHtmlActionForState(States.Step2AdjustAndSave);
                        return;
                    }
                    break;
                case AlignState.None:
                    return;
            }

            _leftToeCamberModel = ToeCamberCalculator.GetRelativeToeCamberModel(_leftReferenceToeCamberModel,
                _leftRelativeAlignData, data, compensation, _relativeInclinometerCompensation);
        }

        /// <summary>
        /// Needs both live models and both sides valid, so a lone side never produces combined
        /// values. Example with zero offsets: left 1.2 and right 0.8 give total 2.0 and
        /// out-of-square (0.8 - 1.2) / 2 = -0.2.
        /// </summary>
        private void UpdateToeLeftRight()
        {
            if (_rightToeCamberModel == null || _leftToeCamberModel == null || !_isLeftValidTarget || !_isRightValidTarget)
            {
                return;
            }

            double left = _leftToeCamberModel.Toe - _leftToeSessionDiff;
            double right = _rightToeCamberModel.Toe - _rightToeSessionDiff;

            double leftCamberWithoutSessionDiff = _leftToeCamberModel.Camber - _leftCamberSessionDiff;
            double rightCamberWithoutSessionDiff = _rightToeCamberModel.Camber - _rightCamberSessionDiff;
            
            
            IMeasureFrame frameBefore = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore;
            IMeasureFrame frameAfter = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameAfter;

            // If Reference Type is Manuel and we are doing Absolute,
            // we need to add the out of square to the FrontAxle as it is the referenceAxle.
            // As the adjustment is done to the axle with referenceAxle = false
            if (!frameBefore.CurrentAxle.ReferenceAxle &&
                Global.DbHandler.CurrentOrder.ReferenceType == ReferenceType.Manuel && _currentAlignState == AlignState.Absolute)
            {
                double refOutOfSquare = double.IsNaN(frameAfter.RefOutOfSquare)
                    ? frameBefore.RefOutOfSquare
                    : frameAfter.RefOutOfSquare;

                // Shifting left up and right down by the same amount keeps total toe unchanged;
                // with 0.1 the example becomes 1.3 and 0.7, and out-of-square -0.3.
                if (!double.IsNaN(refOutOfSquare))
                {
                    left +=  refOutOfSquare;
                    right -= refOutOfSquare;
                }
            }
                
                
            AfterMeasurement.LeftToe = left;
            AfterMeasurement.RightToe = right;

            AfterMeasurement.TotalToe = left + right;

            AfterMeasurement.LeftCamber = leftCamberWithoutSessionDiff;
            AfterMeasurement.RightCamber = rightCamberWithoutSessionDiff;

            AfterMeasurement.CrossCamber = leftCamberWithoutSessionDiff - rightCamberWithoutSessionDiff;

            AfterMeasurement.OutOfSquare = (right - left) / 2;

            // A single-sided steer box reports the toe of the driver's side wheel, right for
            // right-hand drive; otherwise it uses the same half-difference as out-of-square.
            if (_singleSideSteerBox)
            {
                AfterMeasurement.Steerbox = _rightHandDrive ? right : left;
            }
            else
            {
                AfterMeasurement.Steerbox = (right - left) / 2;
            }


            // Without parallelism on the working axle the Parallelism value is left untouched.
            if (!WorkingAxle.HasParallelism)
            {
                return;
            }

            if (double.IsNaN(_minOutOfSquareOnFrame) || double.IsNaN(_maxOutOfSquareOnFrame))
            {
                AfterMeasurement.Parallelism = double.NaN;
            }
            else
            {
                // Spread of out-of-square over the other axles and the live value; with min -0.2,
                // max 0.3 and live -0.3 this gives 0.3 - (-0.3) = 0.6.
                AfterMeasurement.Parallelism = System.Math.Max(_maxOutOfSquareOnFrame, AfterMeasurement.OutOfSquare) -
                                               System.Math.Min(_minOutOfSquareOnFrame, AfterMeasurement.OutOfSquare);
            }
        }

        /// <summary>
        /// Mirror of OnLeftCameraMessage for the right start camera, clearing the left start if it
        /// holds the same camera id.
        /// </summary>
        private void OnRightCameraMessage(CameraMessage e)
        {
            if (_currentAlignState == AlignState.None)
            {
                _startRightCamIdAndTarget = new KeyValuePair<int, TargetType>(e.Id, e.ParsedData.T.Target);

                if (_startLeftCamIdAndTarget.Key == _startRightCamIdAndTarget.Key)
                {
                    _startLeftCamIdAndTarget = new KeyValuePair<int, TargetType>(-1, TargetType.None);
                }

                UpdateMeasuringEnabled();
            }

            HandleRelativeRightCameraMessage(e);
            UpdateToeLeftRight();
        }

        /// <summary>
        /// Mirror of HandleRelativeLeftCameraMessage, checked against the right start target and
        /// using the right reference and baseline.
        /// </summary>
        private void HandleRelativeRightCameraMessage(CameraMessage message)
        {
            _isRightValidTarget = IsValidTarget(message.ParsedData.T.Target, _startRightCamIdAndTarget.Value);

            if (_rightReferenceToeCamberModel == null || !_isRightValidTarget)
            {
                if (!_isLeftValidTarget)
                {
                    SendValuesInvalidToHtmlControl();
                }
                else
                {
                    InvalidateRight();
                }

                return;
            }

            double compensation = _inclinometerMessage?.Incl?.Camber ?? 0.0;

            ToeCamberCalculationModel data = message.ParsedData.ToToeCamberCalculationModel();

            switch (_currentAlignState)
            {
                case AlignState.Relative:
                    if (_rightRelativeAlignData == null)
                    {
                        _rightRelativeAlignData = data;
                        _relativeInclinometerCompensation = compensation;
                        HtmlAction = FetchHtmlActionForState(States.Step2AdjustAndSave);
                        return;
                    }
                    break;
                case AlignState.None:
                    return;
            }

            _rightToeCamberModel = ToeCamberCalculator.GetRelativeToeCamberModel(_rightReferenceToeCamberModel,
                _rightRelativeAlignData, data, compensation, _relativeInclinometerCompensation);
        }


        /// <summary>
        /// Removes all three handlers, including the inclinometer handler whatever the
        /// configuration says.
        /// </summary>
        private void StopCameras()
        {
            DeviceService.DeviceDisconnected -= DeviceServiceOnDeviceDisconnected;
            DeviceService.CameraMessage -= DeviceServiceOnCameraMessage;

            DeviceService.InclinometerMessage -= DeviceServiceOnInclinometerMessage;
        }

        /// <summary>
        /// Exit is given -1 explicitly, yet StateToIndex maps it to 0 like Idle.
        /// </summary>
        public enum States
        {
            Idle,
            Step1AimCameras,
            Step2AdjustAndSave,
            Exit = -1
        }

        public enum Trigger : int
        {
            Idle,
            Init,
            ButtonPressed,
            ValueReceived,
            Previous,
            Next,
            PrerequisitesNotMet
        }
    }
}
