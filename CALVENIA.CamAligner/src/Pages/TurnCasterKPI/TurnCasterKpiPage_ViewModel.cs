/*
 * Drives a guided measurement of max turn, caster, KPI and TOOT for the current axle, using a
 * Stateless state machine. After the prerequisite screens, the operator clicks once per wheel
 * target to take a camera capture, in an order set by drive side. The rear cameras are then
 * configured, and their live data goes to one TurnCasterKPICalculations per side. The mean yaw of
 * both sides, smoothed by a 30-sample filter, moves the flow through turning left, right and back
 * to center without button presses. The final state computes the results, optionally corrected by
 * inclinometer differences. The save methods then write them into the before or after frame.
 */
using Stateless;
using CALVENIA.CamAligner.Controls;
using CALVENIA.CamAligner.HtmlContainerUtils.TurnCasterKPI;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.CamAligner.Sound;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Extensions;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Controller.Api;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using CallaRio.CameraController.Math.Filtering;
using CALVENIA.HomeBase.cs;
using CallaRio.CameraController.Adapter.Calculations.Models;
using CallaRio.CameraController.Adapter.Models;
using CallaRio.CameraController.Math;
using CallaRio.CameraController.Math.Extensions;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Utilities;
using Stateless.Graph;
using TurnCalculationResult = CallaRio.CameraController.Adapter.Calculations.TurnCalculationResult;

namespace CALVENIA.CamAligner.Pages.TurnCasterKPI
{
    /// <summary>
    /// StateMachine, Fire/FireAsync, DeviceService, NotifyPropertyChanged and the step and save
    /// hooks come from the generic base. The private Enter and Exit methods below run only as state
    /// actions registered in SetupStateMachine.
    /// </summary>
    public class TurnCasterKpiPage_ViewModel : MeasurementFlowViewModelBase<TurnCasterKpiPage_ViewModel.States, TurnCasterKpiPage_ViewModel.Trigger>
    {
        /// <summary>
        /// Radians. This is compared against the filtered mean yaw of both sides. Step5 needs the
        /// mean above this value, and Step6 needs it below the negative, before the turn counts as
        /// reached.
        /// </summary>
        private const double TURN_TRIGGER_LIMIT = 0.08726646259971647; //5 grader 
        /// <summary>
        /// Radians. The filter window's min-to-max spread must stay under this value, so the wheels
        /// are held steady before a turn step advances.
        /// </summary>
        private const double TURN_TRIGGER_MIN_MAX_LIMIT = 0.017453292519943295; //1 grad

        /// <summary>
        /// Idle fired from a capture, turn or result state routes to Abort. Next and Previous come
        /// from the page buttons through NextStepAsync and PreviousStepAsync, while ValueReceived
        /// comes from a camera click.
        /// </summary>
        public enum Trigger
        {
            Idle,
            Init,
            ValueReceived,
            Next,
            Restart,
            Error,
            Previous
        }

        /// <summary>
        /// Numeric values are not in flow order: the right-drive states sit at 14 to 17, after
        /// Step5 to Step8 at 8 to 11. Progress indexes therefore come from StateToIndex, not from
        /// these values.
        /// </summary>
        public enum States
        {
            Idle = 0,
            Step1Prerequisites = 1,
            Step1PrerequisitesFloorRef = 2,
            Step1PrerequisitesSetupAxle = 3,
            LeftDriveRightFront = 4,
            LeftDriveRightRear = 5,
            LeftDriveLeftFront = 6,
            LeftDriveLeftRear = 7,
            RightDriveLeftFront = 14,
            RightDriveLeftRear = 15,
            RightDriveRightFront = 16,
            RightDriveRightRear = 17,
            Step5TurnToLeft = 8,
            Step6TurnToRight = 9,
            Step7TurnToCenter = 10,
            Step8ShowMeasuredValues = 11,
            Abort = 13,
            Error = 18,
            Exit = 19,
        }
        
        /// <summary>
        /// Window of mean-yaw samples whose filtered value, spread and saturation gate Step5 and
        /// Step6. It is reset in Init and each time a turn step advances.
        /// </summary>
        private AverageFilter _turnFilter;
        
        /// <summary>
        /// Non-empty text marks a failure: EnterAbort logs it and routes to Error instead of back
        /// to Idle. EnterError and Init clear it.
        /// </summary>
        private string _errorString = "";
        /// <summary>
        /// These hold the results from CalculateResult, already passed through ToMmmFromRad, until
        /// EnterStep8ShowMeasuredValues copies them into Result and CalculateAxleData copies them
        /// into an axle. Init resets the max-turn, caster and KPI fields to NaN.
        /// </summary>
        private double _MaxTurnRight;
        private double _MaxTurnLeft;
        private double _CasterLeft;
        private double _CasterRight;
        private double _KpiLeft;
        private double _KpiRight;
        private double _TootLeft;
        private double _TootRight;

        /// <summary>
        /// Both are null when there is no current order. CalculateResult stores gyro data on
        /// Before, SaveBeforeAsync saves Before and SaveAfterAsync saves After.
        /// </summary>
        public IMeasureFrame Before => Global.DbHandler.CurrentOrder?.Vehicle.CurrentFrameBefore;
        public IMeasureFrame After => Global.DbHandler.CurrentOrder?.Vehicle.CurrentFrameAfter;

        /// <summary>
        /// Raised with the mean of the latest left and right yaw whenever either side's calculation
        /// reports an update.
        /// </summary>
        public event EventHandler<double> ValueChange;
        
        /// <summary>
        /// Accepted range for the live inclinometer camber in CalculateBeta. Outside it, both
        /// correction differences are set to zero.
        /// </summary>
        private readonly Limit _inclinometerStandingCamberCheckLimit = new Limit(-1, 1);
        /// <summary>
        /// Set when the first capture state is left, so the next inclinometer message is used once.
        /// CalculateBeta clears it immediately.
        /// </summary>
        private bool _takeInclinometerValue;
        /// <summary>
        /// Inclinometer reading from the session's temp data, re-read on every IsInclinometerUsed
        /// call. Null means no inclinometer, which skips the feed subscription and the corrections
        /// in CalculateResult.
        /// </summary>
        private InclinometerMessage _inclinometerData;
        /// <summary>
        /// Live minus stored beta and camber. They are applied to the caster pitch and KPI roll in
        /// CalculateResult and stay zero until CalculateBeta accepts a reading.
        /// </summary>
        private double _inclinometerDiffBeta = 0;
        private double _inclinometerDiffCamber = 0;

        /// <summary>
        /// One calculator per side, built with a side flag and a file name. Each gets reference
        /// captures in SetReferenceData and live camera data during Step5 to Step7, and produces
        /// the turn angles in CalculateResult.
        /// </summary>
        private TurnCasterKPICalculations _calculationsLeftSide;
        private TurnCasterKPICalculations _calculationsRightSide;
        /// <summary>
        /// Each TOOT calculator is given both sides' turn results and reports a status plus one
        /// angle.
        /// </summary>
        private ToeOutOnTurn _calculationLeftToot;
        private ToeOutOnTurn _calculationRightToot;
        private OrderDetail _orderDetails = null;

        /// <summary>
        /// Ids of the first cameras seen reporting a left-side and a right-side target. They stay
        /// -1 until then and are reset to -1 in Init.
        /// </summary>
        private int _leftCameraId = -1;
        private int _rightCameraId = -1;

        /// <summary>
        /// Latest yaw from each side's calculation. Each stays NaN until its side reports, so the
        /// mean passed to ValueChange is NaN until both sides have reported.
        /// </summary>
        private double _lastLeftYaw = double.NaN;
        private double _lastRightYaw = double.NaN;

        /// <summary>
        /// Static map from each state's name to its StateToIndex value, rebuilt by every
        /// constructor. Several states share an index, so the map is many-to-one.
        /// </summary>
        internal static Dictionary<string, int> ConversionValues;

        /// <summary>
        /// Key for the four reference captures; each Measure method sets which one the next click
        /// fills.
        /// </summary>
        public enum WantedTarget
        {
            Unknown = -1,
            LeftFront = 0,
            LeftRear = 1,
            RightFront = 2,
            RightRear = 3,
        }

        /// <summary>
        /// Target under which the next clicked camera message is stored; Unknown until the first
        /// capture state.
        /// </summary>
        private WantedTarget _wantedTarget = WantedTarget.Unknown;

        /// <summary>
        /// One captured message per target. Clicks fill it; the flash setup, SetReferenceData, the
        /// Step5 camera rules and the red-LED logic read it.
        /// </summary>
        private readonly IDictionary<WantedTarget, CameraDataMessage> _cameraData =
            new Dictionary<WantedTarget, CameraDataMessage>();


        /// <summary>
        /// The base receives the initial state, the trigger used for idling and the page name.
        /// </summary>
        public TurnCasterKpiPage_ViewModel() : base(States.Idle, Trigger.Idle, "main")
        {
            // Drive side selects the capture order; Init reads it again on each activation.
            _rightHandDrive = Vehicle.RightHandDrive;
            SetupStateMachine();

            // Built after SetupStateMachine; StateToIndex supplies the value for each enum member.
            ConversionValues = Enum.GetValues(typeof(States)).Cast<States>().ToDictionary(state => state.ToString(),
                StateToIndex);

            _calculationsLeftSide = new TurnCasterKPICalculations(true, "LeftValues.txt" );
            _calculationsRightSide = new TurnCasterKPICalculations(false, "RightValues.txt" );

            _calculationLeftToot = new ToeOutOnTurn(true);
            _calculationRightToot = new ToeOutOnTurn(false);

            _turnFilter = new AverageFilter(30); 


            _errorString = "";
        }

        public ICommand RestartCommand { get; }

        private TurnCasterHtmlSequence _htmlSequence;

        /// <summary>
        /// Selects which instruction sequence the HTML container shows; setHtmlAction sets it per
        /// state.
        /// </summary>
        public TurnCasterHtmlSequence HtmlSequence
        {
            get => _htmlSequence;
            set
            {
                // Skips the change notification when the same sequence is set again.
                if (HtmlSequence == value) return;
                _htmlSequence = value;
                NotifyPropertyChanged();
            }
        }

        private bool _isNextButtonEnabled;

        public bool IsNextButtonEnabled
        {
            get => _isNextButtonEnabled;
            private set
            {
                _isNextButtonEnabled = value;
                NotifyPropertyChanged();
            }
        }


        private bool _showMeasuredValues;

        public bool ShowMeasuredValues
        {
            get => _showMeasuredValues;
            private set 
            { 
                _showMeasuredValues = value;
                NotifyPropertyChanged();
                // HideMeasuredValues is derived from this field, so it is notified here as well.
                NotifyPropertyChanged(nameof(HideMeasuredValues));
            }
        }
        
        public bool HideMeasuredValues => !_showMeasuredValues;
        
        private bool _rightHandDrive;

        private ResultAxleControlData _result;

        /// <summary>
        /// Bound result shown in Step8. It is filled from the computed values, or holds axle-only
        /// data after a failed calculation.
        /// </summary>
        public ResultAxleControlData Result
        {
            get => _result;
            set
            {
                _result = value;
                NotifyPropertyChanged();
            }
        }

        private bool _hideInclinometerIndicator = true;

        public bool HideInclinometerIndicator
        {
            get => _hideInclinometerIndicator;
            set
            {
                _hideInclinometerIndicator = value;
                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Saving is offered only once results are shown. UpdateStateDependentProperties
        /// re-notifies both save flags after every transition, because they depend on the state.
        /// </summary>
        public bool IsSaveBeforeEnabled => StateMachine.IsInState(States.Step8ShowMeasuredValues);
        /// <summary>
        /// Saving an after measurement also needs a before measurement, detected by a non-NaN
        /// ToeMaxTurn on both wheels of the before axle.
        /// </summary>
        public bool IsSaveAfterEnabled => IsSaveBeforeEnabled && ! double.IsNaN(Before.CurrentAxle.LeftWheel.ToeMaxTurn) && !double.IsNaN(Before.CurrentAxle.RightWheel.ToeMaxTurn);

        /// <summary>
        /// Handles each camera message while subscribed: click capture first, then camera id
        /// discovery, then routing live data to the side calculations in the three turn states.
        /// </summary>
        private void OnCameraMessage(object sender, CameraMessage e)
        {
            // Async void handler: it runs synchronously up to its await and is not awaited here.
            OnWantedCameraMessageReceived(sender, e);

            // The first camera to report a left-side target becomes the left camera, and likewise
            // for the right. Later messages do not reassign the ids until Init resets them to -1.
            foreach (TargetData targetData in e.ParsedData.Targets)
            {
                Side side = targetData.Target.Side();
                
                if (side == Side.Left)
                {
                    if (_leftCameraId == -1)
                    {
                        _leftCameraId = e.Id;
                        Global.Logger.Information($"Maxturn Left CameraId: {_leftCameraId:X6}");
                    }
                }
                else if (side == Side.Right)
                {
                    if (_rightCameraId == -1)
                    {
                        _rightCameraId = e.Id;
                        Global.Logger.Information($"Maxturn Right CameraId: {_rightCameraId:X6}");

                    }
                }
            }
            
            // Live data is passed on only in the turn states. Messages from cameras other than the
            // two recorded ids are not routed.
            switch (StateMachine.State)
            {
                case States.Step5TurnToLeft:
                case States.Step6TurnToRight:
                case States.Step7TurnToCenter:

                    if (e.Id == _leftCameraId)
                    {
                        _calculationsLeftSide.NewCamData(e.ParsedData);
                    }
                    else if (e.Id == _rightCameraId)
                    {
                        _calculationsRightSide.NewCamData(e.ParsedData);
                    }
                    break;
                default:
                    break;
            }
        }

        public IMeasureVehicle Vehicle => Global.DbHandler.CurrentOrder?.Vehicle;

        private IMeasureAxle _workingAxle;
        /// <summary>
        /// IsTagAxle reads from this axle, so its change is announced too. ActivateAsync sets it to
        /// the before frame's current axle.
        /// </summary>
        public IMeasureAxle WorkingAxle 
        { 
            get => _workingAxle;
            set
            {
                _workingAxle = value;
                NotifyPropertyChanged();
                NotifyPropertyChanged(nameof(IsTagAxle));
            }
        }

        private TurnCasterKpiMeasurement _beforeMeasurement;

        /// <summary>
        /// Both setters call the base's UpdatePropertyEventHandlers after storing the measurement.
        /// </summary>
        public TurnCasterKpiMeasurement BeforeMeasurement
        {
            get => _beforeMeasurement;
            private set
            {
                _beforeMeasurement = value;
                UpdatePropertyEventHandlers();
            }
        }

        private TurnCasterKpiMeasurement _afterMeasurement;
        public TurnCasterKpiMeasurement AfterMeasurement
        {
            get => _afterMeasurement;
            private set
            {
                _afterMeasurement = value;
                UpdatePropertyEventHandlers();
            }
        }

        /// <summary>
        /// A tag axle reverses which relative yaw becomes max turn in CalculateResult and swaps the
        /// Step5 and Step6 help texts.
        /// </summary>
        public bool IsTagAxle => WorkingAxle.IsTagAxle;
        
        private bool _useInclinometer;

        public bool UseInclinometer
        {
            get => _useInclinometer;
            set
            {
                _useInclinometer = value;
                NotifyPropertyChanged();
            }
        }
        
        /// <summary>
        /// Subscribed on entering the first capture state; removed on leaving Step7 or in CleanUp.
        /// </summary>
        private void SubscribeToCameraFeed()
        {
            DeviceService.CameraMessage += OnCameraMessage;
        }

        private void UnSubscribeFromCameraFeed()
        {
            DeviceService.CameraMessage -= OnCameraMessage;
        }

        /// <summary>
        /// Only subscribes when IsInclinometerUsed found session inclinometer data.
        /// </summary>
        private void SubscribeToInclinometerFeed()
        {
            if (_inclinometerData == null)
            {
                return; //no inclinometer
            }

            DeviceService.InclinometerMessage += OnInclinometerMessage;
        }


        /// <summary>
        /// Messages are ignored unless a one-shot reading request is pending.
        /// </summary>
        private void OnInclinometerMessage(object sender, InclinometerMessage e)
        {
            if (_takeInclinometerValue)
            {
                this.CalculateBeta(e);
            }
        }

        /// <summary>
        /// Compares one live inclinometer reading with the stored session reading. Example: live
        /// beta 0.30 and stored beta 0.25, with camber inside the limit, give a beta difference of
        /// 0.05, which CalculateResult subtracts from both pitches.
        /// </summary>
        private void CalculateBeta(InclinometerMessage e)
        {
            // Cleared first, so only one reading is taken per request.
            _takeInclinometerValue = false;

            var incBeta = e.ParsedData.Incl.Beta;
            var incCamber = e.ParsedData.Incl.Camber;

            if (_inclinometerData == null)
            {
                return;
            }

            Global.Logger.Information($"Beta: {incBeta} _inclinometerData.ParsedData.Incl.Beta: {this._inclinometerData.ParsedData.Incl.Beta}");

            // A live camber outside the limit leaves both differences at zero, so no correction is
            // applied.
            var cameraDataOk = this._inclinometerStandingCamberCheckLimit.IsWithin(incCamber);
            this._inclinometerDiffBeta = cameraDataOk ? incBeta - this._inclinometerData.ParsedData.Incl.Beta : 0;
            this._inclinometerDiffCamber = cameraDataOk ? incCamber - this._inclinometerData.ParsedData.Incl.Camber : 0;

            
        }

        private void UnSubscribeFromInclinometerFeed()
        {
            if (_inclinometerData == null)
            {
                return; //no inclinometer
            }

            DeviceService.InclinometerMessage -= this.OnInclinometerMessage;
        }

        /// <summary>
        /// Captures a reference only from a message that has a target and reports a click; other
        /// messages fall through without effect.
        /// </summary>
        private async void OnWantedCameraMessageReceived(object sender, CameraMessage e)
        {
            var sides = e.ParsedData;

            if (!( sides.GotTarget && sides.Misc.ButtonStateChanged && sides.Misc.Clicked )) return;

            Player.Beep();

            // Stored under the target the current capture state asked for; a repeated click for
            // the same target overwrites it.
            _cameraData[_wantedTarget] = e.ParsedData;

            // Moves to the next capture state. The turn and result states ignore ValueReceived, so
            // clicks there don't change the state.
            await StateMachine.FireAsync(Trigger.ValueReceived);

            // Set after the awaited transition completes. Because OnCameraMessage does not await
            // this handler, that can happen after the caller has already returned.
            e.ParsedData.ClickHandled = true;
        }

        /// <summary>
        /// Capture, turn and result states permit Idle to Abort and Previous to Exit. Capture
        /// states advance on ValueReceived, and turn states advance on Next, which the yaw handler
        /// fires.
        /// </summary>
        private void SetupStateMachine()
        {
            // Idle re-enters on Trigger.Idle, which runs EnterIdle again; Trigger.Init from
            // ActivateAsync starts the flow.
            StateMachine.Configure(States.Idle)

                .PermitReentry(Trigger.Idle)
                .Permit(Trigger.Init, States.Step1Prerequisites)

                .Permit(Trigger.Previous, States.Exit)

                .OnEntry(EnterIdle);

            // The guards re-read session inclinometer data: without it the floor-reference screen
            // comes first, with it the flow goes straight to axle setup. The entry action fires
            // Next at once, so this state is only passed through.
            StateMachine.Configure(States.Step1Prerequisites)
                .PermitIf(Trigger.Next, States.Step1PrerequisitesFloorRef, () => !this.IsInclinometerUsed())
                .PermitIf(Trigger.Next, States.Step1PrerequisitesSetupAxle, () => this.IsInclinometerUsed())

                .Permit(Trigger.Previous, States.Exit)

                .OnEntry(EnterStep1PrerequisitesAsync);

            // As a substate it inherits from Step1Prerequisites, but its own Next replaces the
            // inherited guarded ones.
            StateMachine.Configure(States.Step1PrerequisitesFloorRef)
                .SubstateOf(States.Step1Prerequisites)

                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.Next, States.Step1PrerequisitesSetupAxle)

                .Permit(Trigger.Previous, States.Exit)

                .OnEntry(EnterStep1PrerequisitesFloorRef);

            // Next picks the capture order: right-hand drive starts with the left front, otherwise
            // with the right front.
            StateMachine.Configure(States.Step1PrerequisitesSetupAxle)
                .SubstateOf(States.Step1Prerequisites)

                .Permit(Trigger.Idle, States.Abort)
                .PermitIf(Trigger.Next, States.RightDriveLeftFront, () => _rightHandDrive)
                .PermitIf(Trigger.Next, States.LeftDriveRightFront, () => !_rightHandDrive)

                .Permit(Trigger.Previous, States.Exit)

                .OnEntry(EnterStep1PrerequisitesSetupAxle);

            // Left-drive order: right front, right rear, left front, left rear, then Step5.
            StateMachine.Configure(States.LeftDriveRightFront)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.ValueReceived, States.LeftDriveRightRear)

                .Permit(Trigger.Previous, States.Exit)

                .OnEntry(EnterLeftDriveRightFront)
                .OnExit(ExitLeftDriveRightFront);


            StateMachine.Configure(States.LeftDriveRightRear)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.ValueReceived, States.LeftDriveLeftFront)

                .Permit(Trigger.Previous, States.Exit)

                .OnEntry(EnterLeftDriveRightRear)
                .OnExit(ExitLeftDriveRightRear);

            StateMachine.Configure(States.LeftDriveLeftFront)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.ValueReceived, States.LeftDriveLeftRear)


                .Permit(Trigger.Previous, States.Exit)

                .OnEntry(EnterLeftDriveLeftFront);

            StateMachine.Configure(States.LeftDriveLeftRear)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.ValueReceived, States.Step5TurnToLeft)

                .Permit(Trigger.Previous, States.Exit)

                .OnEntry(EnterLeftDriveLeftRear)
                .OnExit(ExitLeftDriveLeftRear);

            // Right-drive order: left front, left rear, right front, right rear, then Step5.
            StateMachine.Configure(States.RightDriveLeftFront)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.ValueReceived, States.RightDriveLeftRear)

                .Permit(Trigger.Previous, States.Exit)

                .OnEntry(EnterRightDriveLeftFront)
                .OnExit(ExitRightDriveLeftFront);


            StateMachine.Configure(States.RightDriveLeftRear)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.ValueReceived, States.RightDriveRightFront)

                .Permit(Trigger.Previous, States.Exit)

                .OnEntry(EnterRightDriveLeftRear)
                .OnExit(ExitRightDriveLeftRear);

            StateMachine.Configure(States.RightDriveRightFront)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.ValueReceived, States.RightDriveRightRear)

                .Permit(Trigger.Previous, States.Exit)

                .OnEntry(EnterRightDriveRightFront);

            StateMachine.Configure(States.RightDriveRightRear)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.ValueReceived, States.Step5TurnToLeft)

                .Permit(Trigger.Previous, States.Exit)

                .OnEntry(EnterRightDriveRightRear)
                .OnExit(ExitRightDriveRightRear);

            // From here Next is fired by the yaw handler, since IsNextButtonEnabled was turned off
            // in the first capture state.
            StateMachine.Configure(States.Step5TurnToLeft)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.Next, States.Step6TurnToRight)

                .Permit(Trigger.Previous, States.Exit)

                .Ignore(Trigger.ValueReceived)
                .OnEntry(EnterStep5TurnToLeft);

            StateMachine.Configure(States.Step6TurnToRight)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.Next, States.Step7TurnToCenter)

                .Permit(Trigger.Previous, States.Exit)

                .Ignore(Trigger.ValueReceived)
                .OnEntry(EnterStep6TurnToRight);

            StateMachine.Configure(States.Step7TurnToCenter)
                .Permit(Trigger.Idle, States.Abort)
                .Permit(Trigger.Next, States.Step8ShowMeasuredValues)

                .Permit(Trigger.Previous, States.Exit)

                .Ignore(Trigger.ValueReceived)
                .OnEntry(EnterStep7TurnToCenter)
                .OnExit(ExitStep7TurnToCenter);

            StateMachine.Configure(States.Step8ShowMeasuredValues)
                .Permit(Trigger.Idle, States.Abort)

                .Permit(Trigger.Previous, States.Exit)

                .Ignore(Trigger.ValueReceived)
                .OnEntry(EnterStep8ShowMeasuredValues);


            // Abort is transient: EnterAbort fires Error or Next immediately, and further Idle
            // triggers are ignored here.
            StateMachine.Configure(States.Abort)
                .Permit(Trigger.Next, States.Idle)
                .Permit(Trigger.Error, States.Error)

                .Permit(Trigger.Previous, States.Exit)

                .Ignore(Trigger.Idle)
                .OnEntry(EnterAbort);

            // Waits here, showing its help text, until Idle or Previous is fired.
            StateMachine.Configure(States.Error)
                .Permit(Trigger.Idle, States.Idle)

                .Permit(Trigger.Previous, States.Exit)

                .OnEntry(EnterError);

            // Exit is transient: its own entry action fires Idle.
            StateMachine.Configure(States.Exit)
                .Permit(Trigger.Idle, States.Idle)
                .OnEntry(Exit);

            
            // Runs after each transition to refresh the state-dependent save flags.
            StateMachine.OnTransitioned(UpdateStateDependentProperties);

            // The diagram export below is skipped in release mode.
            if (Global.CurrentRunMode == Global.RunMode.Release) return;
            
            #region Graph UML Code
            // Writes the state graph in DOT format to a path relative to the working directory;
            // CreateDirectory does nothing if the folder already exists.
            var graph = UmlDotGraph.Format(StateMachine.GetInfo());
            Directory.CreateDirectory("StateMachineUMLs");
            File.WriteAllText("StateMachineUMLs/TurnCasterKPI_UMLGraph.txt", graph);
            
            #endregion
        }

        /// <summary>
        /// EnterAbort has already logged the message, so it is cleared for the next run.
        /// </summary>
        private void EnterError()
        {
            _errorString = "";
        }

        /// <summary>
        /// Cleanup comes first, so no camera or calculation handlers run during the return to Idle.
        /// base.Exit is called once the machine has been sent to Idle.
        /// </summary>
        private void Exit()
        {
            this.CleanUp();
            StateMachine.Fire(Trigger.Idle);

            base.Exit();
        }

        /// <summary>
        /// Reached by Trigger.Idle from any capture, turn or result state, including through
        /// AbortMeasurement and a failed calculation.
        /// </summary>
        private void EnterAbort()
        {
            this.CleanUp();

            // With an error message the flow goes to Error; otherwise Next returns it to Idle.
            if (_errorString != "")
            {
                Global.Logger?.Error("Maxturn failed, " + _errorString);
                StateMachine.Fire(Trigger.Error);
                return;
            }

            StateMachine.Fire(Trigger.Next);
        }

        /// <summary>
        /// Needs all four captures; if one is missing, the measurement aborts before either
        /// calculator receives references.
        /// </summary>
        private void SetReferenceData()
        {
            if ( !_cameraData.ContainsKey(WantedTarget.LeftFront) ||
                 !_cameraData.ContainsKey(WantedTarget.LeftRear) ||
                 !_cameraData.ContainsKey(WantedTarget.RightFront) ||
                 !_cameraData.ContainsKey(WantedTarget.RightRear))
            {
                this.AbortMeasurement("Failed to set reference data");
                return;
            }

            // Each side's calculator gets its own front and rear capture.
            this._calculationsLeftSide.setReferenceData(this._cameraData[WantedTarget.LeftFront],
                this._cameraData[WantedTarget.LeftRear]);
            this._calculationsRightSide.setReferenceData(this._cameraData[WantedTarget.RightFront],
                this._cameraData[WantedTarget.RightRear]);
        }

        /// <summary>
        /// Runs on every Idle entry, including re-entry. Turning the container off and selecting
        /// the Disabled sequence stops the instructions.
        /// </summary>
        private void EnterIdle()
        {
            IsHtmlContainerActive = false;
            setHtmlAction(StateMachine.State);
        }

        private void UpdateStateDependentProperties(StateMachine<States, Trigger>.Transition obj)
        {
            NotifyPropertyChanged(nameof(IsSaveBeforeEnabled));
            NotifyPropertyChanged(nameof(IsSaveAfterEnabled));
        }


        /// <summary>
        /// Runs synchronously despite its name. It resets the page for a new run and then fires
        /// Next, which the guards route by inclinometer availability.
        /// </summary>
        private void EnterStep1PrerequisitesAsync()
        {
            IsNextButtonEnabled = true;

            ShowMeasuredValues = false;
            // IsInclinometerUsed also restores _inclinometerData, which Init cleared, before any
            // feed subscription needs it.
            UseInclinometer = IsInclinometerUsed();

            // Looks up the current order detail by its id in the plugin data layer.
            var orderDetails = Global.PluginHost.DataLayer.OrderDetails;
            this._orderDetails = orderDetails.Find(Global.PluginHost.CurrentOrderDetailId);

            StateMachine.Fire(Trigger.Next);
        }

        private void EnterStep1PrerequisitesFloorRef()
        {
            setHtmlAction(StateMachine.State);
        }

        private void EnterStep1PrerequisitesSetupAxle()
        {
            setHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// First left-drive capture state: it starts both feeds and disables the Next button, since
        /// captures advance by camera clicks.
        /// </summary>
        private void EnterLeftDriveRightFront()
        {
            SubscribeToCameraFeed();
            // Does nothing without session inclinometer data.
            this.SubscribeToInclinometerFeed();

            IsNextButtonEnabled = false;

            MeasureRightFront();
        }

        /// <summary>
        /// Requests one inclinometer reading right after the first capture, to be used by
        /// CalculateBeta.
        /// </summary>
        private void ExitLeftDriveRightFront()
        {
            this._takeInclinometerValue = true;
        }

        private void EnterLeftDriveRightRear()
        {
            MeasureRightRear();
        }

        /// <summary>
        /// Locks the right camera's flash and density to the rear capture taken in this state,
        /// before turning starts.
        /// </summary>
        private void ExitLeftDriveRightRear()
        {
            ConfigureCameraForTurnMeasurements(_rightCameraId, WantedTarget.RightRear);
        }

        private void EnterLeftDriveLeftFront()
        {
            MeasureLeftFront();
        }

        private void EnterLeftDriveLeftRear()
        {
            MeasureLeftRear();
        }

        /// <summary>
        /// Last left-drive capture: stops the inclinometer feed, locks the left camera's flash and
        /// hands all four captures to the calculators. SetReferenceData can abort from within this
        /// exit action.
        /// </summary>
        private void ExitLeftDriveLeftRear()
        {
            this.UnSubscribeFromInclinometerFeed();

            ConfigureCameraForTurnMeasurements(_leftCameraId, WantedTarget.LeftRear);
            this.SetReferenceData();
        }

        /// <summary>
        /// Right-drive counterpart of EnterLeftDriveRightFront, starting with the left front.
        /// </summary>
        private void EnterRightDriveLeftFront()
        {
            SubscribeToCameraFeed();
            this.SubscribeToInclinometerFeed();

            IsNextButtonEnabled = false;

            MeasureLeftFront();
        }
        /// <summary>
        /// Same one-shot inclinometer request as ExitLeftDriveRightFront.
        /// </summary>
        private void ExitRightDriveLeftFront()
        {
            this._takeInclinometerValue = true;
        }

        private void EnterRightDriveRightRear()
        {
            MeasureRightRear();
        }
        /// <summary>
        /// Last right-drive capture, mirroring ExitLeftDriveLeftRear with the right camera.
        /// </summary>
        private void ExitRightDriveRightRear()
        {
            this.UnSubscribeFromInclinometerFeed();

            ConfigureCameraForTurnMeasurements(_rightCameraId, WantedTarget.RightRear);
            this.SetReferenceData();
        }

        /// <summary>
        /// Fixes the camera's flash and density to the stored capture's values and sets the
        /// inclinometer filter size to 1. An unknown camera id or a missing capture aborts the
        /// measurement with a message naming both.
        /// </summary>
        private void ConfigureCameraForTurnMeasurements(int cameraId, WantedTarget wantedTarget)
        {
            if (cameraId != -1 && _cameraData.ContainsKey(wantedTarget))
            {
                var data = _cameraData[wantedTarget];
                CameraConfiguration cameraMiscConfig = new CameraConfiguration.Builder()
                    .WithFixedFlash(data.Misc.Flash, (byte)data.Misc.Density)
                    .WithInclinometerFilterSize(1)
                    .Build();
                DeviceService.ApplyCameraConfiguration(cameraMiscConfig, cameraId);
            }
            else
            {
                AbortMeasurement($"Failed to configure camera for turn, cameraId: {cameraId}, wanted target: {wantedTarget}");
            }
        }

        private void EnterRightDriveRightFront()
        {
            MeasureRightFront();
        }

        private void EnterRightDriveLeftRear()
        {
            MeasureLeftRear();
        }

        /// <summary>
        /// Locks the left camera's flash after its rear capture in the right-drive order.
        /// </summary>
        private void ExitRightDriveLeftRear()
        {
            ConfigureCameraForTurnMeasurements(_leftCameraId, WantedTarget.LeftRear);
        }

        /// <summary>
        /// Starts turn tracking: it subscribes to the calculations' yaw updates, aims each rear
        /// camera's rule at its target and sets the red LED signal.
        /// </summary>
        private void EnterStep5TurnToLeft()
        {
            SubscribeToCalculationsData();

            // Indexed directly; SetReferenceData, on the way here, checks that all four captures
            // exist.
            var leftCameraData = _cameraData[WantedTarget.LeftRear];
            var rightCameraData = _cameraData[WantedTarget.RightRear];

            // Restricts each rear camera to the target seen in its rear capture, within a
            // symmetric beta window.
            CameraConfiguration camBrightnessConfigRight = new CameraConfiguration.Builder()
                .WithCameraRuleTarget(rightCameraData.T.Target)
                .WithCameraRuleBeta(-0.17453292519943295, 0.17453292519943295)
                .Build();
            DeviceService.ApplyCameraConfiguration(camBrightnessConfigRight, _rightCameraId);

            CameraConfiguration camBrightnessConfigLeft = new CameraConfiguration.Builder()
                .WithCameraRuleTarget(leftCameraData.T.Target)
                .WithCameraRuleBeta(-0.17453292519943295, 0.17453292519943295)
                .Build();
            DeviceService.ApplyCameraConfiguration(camBrightnessConfigLeft, _leftCameraId);
            
            // HeartBeat here, StartStop in Step6 and HeartBeat again in Step7, each swapped for a
            // camera whose rear capture reports knob up.
            setRedLed(RedLedBehaviour.HeartBeat);
            setHtmlAction(StateMachine.State);
        }

        private void EnterStep6TurnToRight()
        {
            setRedLed(RedLedBehaviour.StartStop);
            setHtmlAction(StateMachine.State);
        }

        private void EnterStep7TurnToCenter()
        {
            setRedLed(RedLedBehaviour.HeartBeat);
            setHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// Restores the default camera rule and forces the red LED off with no camera id given,
        /// then stops the feeds so no more live data reaches the calculators before the results are
        /// computed.
        /// </summary>
        private void ExitStep7TurnToCenter()
        {
            CameraConfiguration camBrightnessConfig = new CameraConfiguration.Builder()
                .WithDefaultCameraRule()
                .WithRedLedState(RedLedBehaviour.ForcedOff)
                .Build();
            DeviceService.ApplyCameraConfiguration(camBrightnessConfig);
            
            UnSubscribeFromCameraFeed();
            UnSubscribeFromCalculationsData();
        }

        /// <summary>
        /// On failure, Result still gets an axle-only object, and Trigger.Idle sends the flow to
        /// Abort, which logs the error and moves on to Error.
        /// </summary>
        private void EnterStep8ShowMeasuredValues()
        {
            setHtmlAction(StateMachine.State);

            // Fills the result fields and, on a side failure, _errorString.
            bool calculationsOk = this.CalculateResult();
            if (!calculationsOk)
            {
                this.Result = new ResultAxleControlData(Before.CurrentAxle, Global.DbHandler.CurrentOrder.Vehicle.IsTrailer);

                this.StateMachine.Fire(Trigger.Idle);

                return;
            }

            this.Result = new ResultAxleControlData(Before.CurrentAxle, Global.DbHandler.CurrentOrder.Vehicle.IsTrailer)
            {
                LeftMaxTurn = _MaxTurnLeft,
                RightMaxTurn = _MaxTurnRight,
                LeftCaster = _CasterLeft,
                RightCaster = _CasterRight,
                LeftKPI = _KpiLeft,
                RightKPI = _KpiRight,
                LeftTOOT = _TootLeft,
                RightTOOT = _TootRight
            };
        }

        /// <summary>
        /// Called from ActivateAsync before Trigger.Init. It resets the per-run values, camera ids,
        /// filter, calculators and inclinometer corrections, then applies the default camera rule.
        /// </summary>
        private void Init()
        {
            // Reads the inclinometer data only to set the indicator. _inclinometerData is cleared
            // again below and restored in EnterStep1PrerequisitesAsync.
            this.HideInclinometerIndicator = !this.IsInclinometerUsed(); 
            _MaxTurnRight = double.NaN;
            _MaxTurnLeft = double.NaN;
            _KpiLeft = double.NaN;
            _KpiRight = double.NaN;
            _CasterLeft = double.NaN;
            _CasterRight = double.NaN;
            _leftCameraId = -1;
            _rightCameraId = -1;
            _errorString = "";
            _lastLeftYaw = double.NaN;
            _lastRightYaw = double.NaN;
            _wantedTarget = WantedTarget.Unknown;
            _turnFilter.ResetFilter();

            this._calculationsLeftSide.Init();
            this._calculationsRightSide.Init();

            // Refreshed on each activation, so the Next guard in Step1PrerequisitesSetupAxle picks
            // the order for the current vehicle.
            this._rightHandDrive = Vehicle.RightHandDrive;

            this._takeInclinometerValue = false;
            this._inclinometerData = null;
            this._inclinometerDiffBeta = 0;
            this._inclinometerDiffCamber = 0;

            ApplyDefaultCameraSettings();
        }

        /// <summary>
        /// Stores the message for EnterAbort, then fires Idle, which leads to Abort from the
        /// capture, turn and result states.
        /// </summary>
        private void AbortMeasurement(string error)
        {
            _errorString = error;
            this.StateMachine.Fire(Trigger.Idle);
        }

        /// <summary>
        /// Applies the default camera rule with no camera id; used by Init and CleanUp.
        /// </summary>
        private void ApplyDefaultCameraSettings()
        {
            CameraConfiguration cameraConfig = new CameraConfiguration.Builder()
                .WithDefaultCameraRule()
                .Build();
            DeviceService.ApplyCameraConfiguration(cameraConfig);
        }

        /// <summary>
        /// Applies the LED behaviour to each rear camera whose capture exists, using the camera ids
        /// recorded from messages.
        /// </summary>
        private void setRedLed(RedLedBehaviour ledBehaviour)
        {
            if (this._cameraData.TryGetValue(WantedTarget.LeftRear, out CameraDataMessage leftRearData))
            {
                setCameraRedLed(ledBehaviour, leftRearData.Incl.KnobUp(), _leftCameraId);
            }

            if (this._cameraData.TryGetValue(WantedTarget.RightRear, out CameraDataMessage rightRearData))
            {
                setCameraRedLed(ledBehaviour, rightRearData.Incl.KnobUp(), _rightCameraId);
            }
        }

        /// <summary>
        /// A camera whose inclinometer reports knob up swaps HeartBeat and StartStop; other
        /// behaviours pass through unchanged. Example: StartStop requested in Step6 for a knob-up
        /// camera is sent as HeartBeat.
        /// </summary>
        private void setCameraRedLed(RedLedBehaviour ledBehaviour, bool flipBehaviour, int cameraId)
        {
            if (flipBehaviour)
            {
                if (ledBehaviour == RedLedBehaviour.HeartBeat)
                {
                    ledBehaviour = RedLedBehaviour.StartStop;
                }
                else if (ledBehaviour == RedLedBehaviour.StartStop)
                {
                    ledBehaviour = RedLedBehaviour.HeartBeat;
                }
            }

            CameraConfiguration camBrightnessConfigRight = new CameraConfiguration.Builder()
                .WithRedLedState(ledBehaviour)
                .Build();
            DeviceService.ApplyCameraConfiguration(camBrightnessConfigRight, cameraId);
        }

        /// <summary>
        /// Each Measure method records which target the next click fills, applies a target rule and
        /// shows the matching instructions. Front rules are applied with no camera id, while rear
        /// rules go to that side's recorded camera.
        /// </summary>
        private void MeasureRightFront()
        {
            _wantedTarget = WantedTarget.RightFront;

            // Unlike MeasureLeftFront, this rule also releases a fixed flash.
            CameraConfiguration camRuleCameraRuleConfig = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(true, false, false, true, true, true)
                .WithReleasedFixFlash()
                .Build();
            DeviceService.ApplyCameraConfiguration(camRuleCameraRuleConfig);

            setHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// The rear capture uses the right camera with a narrow beta window.
        /// </summary>
        private void MeasureRightRear()
        {
            _wantedTarget = WantedTarget.RightRear;

            CameraConfiguration camRuleCameraRuleConfig = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(false, true, false, true, true, true)
                .WithCameraRuleBeta(-0.07, 0.07)
                .Build();
            DeviceService.ApplyCameraConfiguration(camRuleCameraRuleConfig, _rightCameraId);

            setHtmlAction(StateMachine.State);
        }

        private void MeasureLeftFront()
        {
            _wantedTarget = WantedTarget.LeftFront;

            CameraConfiguration camRuleCameraRuleConfig = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(true, false, true, false, true, true)
                .Build();

            DeviceService.ApplyCameraConfiguration(camRuleCameraRuleConfig);
            
            setHtmlAction(StateMachine.State);
        }

        private void MeasureLeftRear()
        {
            _wantedTarget = WantedTarget.LeftRear;

            CameraConfiguration camRuleCameraRuleConfig = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(false, true, true, false, true, true)
                .WithCameraRuleBeta(-0.07, 0.07)
                .Build();
            DeviceService.ApplyCameraConfiguration(camRuleCameraRuleConfig, _leftCameraId);

            setHtmlAction(StateMachine.State);
        }

        /// <summary>
        /// Subscribed on Step5 entry; removed on Step7 exit or in CleanUp.
        /// </summary>
        private void SubscribeToCalculationsData()
        {
            this._calculationsLeftSide.Updated += this.CalculationsLeftSide_Updated;
            this._calculationsRightSide.Updated += this.CalculationsRightSide_Updated;
            this.ValueChange += this.TurnCasterKpiPage_ViewModel_ValueChange;
        }

        private void UnSubscribeFromCalculationsData()
        {
            this._calculationsLeftSide.Updated -= this.CalculationsLeftSide_Updated;
            this._calculationsRightSide.Updated -= this.CalculationsRightSide_Updated;
            this.ValueChange -= this.TurnCasterKpiPage_ViewModel_ValueChange;
        }

        /// <summary>
        /// Turn detection. Example for Step5: 30 samples averaging 0.10 with a spread of 0.01 and
        /// Saturation 1 pass all three checks and fire Next; a spread of 0.02, or any other
        /// Saturation, keeps it waiting.
        /// </summary>
        private void TurnCasterKpiPage_ViewModel_ValueChange(object sender, double e)
        {
            // Every sample enters the filter, whatever the state.
            this._turnFilter.AddValue(e);

            switch (this.StateMachine.State)
            {
                case States.Step5TurnToLeft:
                    if (this._turnFilter.FilteredValue > TURN_TRIGGER_LIMIT)
                    {
                        // Besides the spread check, Saturation must equal 1.
                        if (this._turnFilter.MinToMaxRange < TURN_TRIGGER_MIN_MAX_LIMIT && this._turnFilter.Saturation == 1)
                        {
                            this._turnFilter.ResetFilter();
                            // Not awaited; the handler returns while the transition runs.
                            this.StateMachine.FireAsync(Trigger.Next);
                        }
                    }
                    break;
                case States.Step6TurnToRight:
                    // Mirror of Step5: the filtered mean must settle below the negative limit.
                    if (this._turnFilter.FilteredValue < -TURN_TRIGGER_LIMIT)
                    {
                        if (this._turnFilter.MinToMaxRange < TURN_TRIGGER_MIN_MAX_LIMIT && this._turnFilter.Saturation == 1)
                        {
                            this._turnFilter.ResetFilter();
                            this.StateMachine.FireAsync(Trigger.Next);
                        }
                    }
                    break;
                case States.Step7TurnToCenter:
                    // Back to center uses the raw mean, not the filter, so the first sample at or
                    // above zero ends turning. A NaN mean fails this comparison.
                    if (e >= 0.0)
                    {
                        this._turnFilter.ResetFilter();
                        this.StateMachine.FireAsync(Trigger.Next);
                    }

                    break;
            }
        }

        /// <summary>
        /// Each side's update recomputes the mean from the latest values of both sides. Example:
        /// left 0.12 and right 0.08 give 0.10.
        /// </summary>
        private void CalculationsRightSide_Updated(object sender, double e)
        {
            this._lastRightYaw = e;
            this.ValueChange?.Invoke(this, (this._lastRightYaw + this._lastLeftYaw)/2.0);
        }

        private void CalculationsLeftSide_Updated(object sender, double e)
        {
            this._lastLeftYaw = e;
            this.ValueChange?.Invoke(this, (this._lastRightYaw + this._lastLeftYaw)/2.0);
        }

        /// <summary>
        /// Returns true only when both sides' turn calculations succeed. A TOOT failure does not
        /// change the return value, but it sets both TOOT results to NaN.
        /// </summary>
        private bool CalculateResult()
        {
            var leftOk = false;
            var rightOk = false;
            var tootLeftOk = false;
            var tootRightOk = false;

            // The right side is computed first, but the left result is handled first below.
            var calc = this._calculationsRightSide.CalcTurnAngles(out TurnCasterKpiModel valueRight);
            var calcLeft = this._calculationsLeftSide.CalcTurnAngles(out TurnCasterKpiModel valueLeft);

            //yaw is between min and max so that maxturn will be pos or neg depending on the the steering position (in the end the yaw should be 0)
            if (calcLeft == TurnCalculationResult.Ok)
            {
                // On a tag axle the minimum relative yaw, sign-inverted, becomes the left max
                // turn; otherwise the maximum is used. The right side uses the opposite choice.
                if (WorkingAxle.IsTagAxle)
                {
                    _MaxTurnLeft = -MaxturnConversions.GetYawOnHorizontalPlane(valueLeft.MinRelativeYaw, valueLeft).ToMmmFromRad();
                }
                else
                {
                    _MaxTurnLeft = MaxturnConversions.GetYawOnHorizontalPlane(valueLeft.MaxRelativeYaw, valueLeft).ToMmmFromRad();
                }

                var pitch = valueLeft.TurnJointPitch;
                var roll = valueLeft.TurnJointRoll;

                // Inclinometer correction. Example: pitch 0.20 with a beta difference of 0.02
                // becomes 0.18 before conversion.
                if (this._inclinometerData != null)
                {
                    pitch -= this._inclinometerDiffBeta;
                    roll += this._inclinometerDiffCamber;
                }

                // Caster comes from the turn-joint pitch, and KPI from the turn-joint roll.
                _CasterLeft = pitch.ToMmmFromRad();
                _KpiLeft = roll.ToMmmFromRad();
                    

                leftOk = true;
            }
            else
            {
                leftOk = false;
                // A right-side failure overwrites this message, so only the later one is logged.
                _errorString = "Values left: " + calcLeft.ToString();
            }

            if (calc == TurnCalculationResult.Ok)
            {
                if (WorkingAxle.IsTagAxle)
                {
                    _MaxTurnRight = MaxturnConversions.GetYawOnHorizontalPlane(valueRight.MaxRelativeYaw, valueRight).ToMmmFromRad();
                }
                else
                {
                    _MaxTurnRight = -MaxturnConversions.GetYawOnHorizontalPlane(valueRight.MinRelativeYaw, valueRight).ToMmmFromRad();
                }

                var pitch = valueRight.TurnJointPitch;
                // The right roll is negated first, then the camber difference is subtracted, which
                // mirrors the left side's raw roll plus difference. Example: raw 0.05 with
                // difference 0.01 gives 0.06 on the left and -0.06 on the right.
                var roll = -valueRight.TurnJointRoll;

                if (this._inclinometerData != null)
                {
                    pitch -= this._inclinometerDiffBeta;
                    roll -= this._inclinometerDiffCamber;
                }

                _CasterRight = pitch.ToMmmFromRad();
                _KpiRight = roll.ToMmmFromRad();
                    

                rightOk = true;
            }
            else
            {
                rightOk = false;
                _errorString = "Values right: " + calc.ToString();
            }

            bool turnOk = leftOk & rightOk;

            if (leftOk & rightOk)
            {
                //Calculating TOOT
                double tootAngleL = double.NaN;
                double tootAngleR = double.NaN;

                // Tag axles skip TOOT: both flags are set true, and the angles stay NaN before
                // conversion.
                if (WorkingAxle.IsTagAxle)
                {
                    tootLeftOk = true;
                    tootRightOk = true;
                }
                else
                {
                    // Both calculators receive the left and right values; CheckTootStatus also
                    // accepts partial results.
                    tootLeftOk = CheckTootStatus(this._calculationLeftToot.Calc(valueLeft, valueRight, out tootAngleL), isLeft: true);
                    tootRightOk = CheckTootStatus(this._calculationRightToot.Calc(valueLeft, valueRight, out tootAngleR), isLeft: false);
                }

                // If either side's TOOT fails, both results become NaN.
                if (tootLeftOk && tootRightOk)
                {
                    _TootLeft = tootAngleL.ToMmmFromRad();
                    _TootRight = tootAngleR.ToMmmFromRad();
                }
                else
                {
                    _TootLeft = double.NaN;
                    _TootRight = double.NaN;
                }

                //Add turn calculations to model
                Before.CurrentAxle.LeftWheel.SessionTurnCalculations = new SessionTurCalculations(_calculationsLeftSide.GetGyro());
                // Each side's gyro data is stored on the before axle's wheels whenever both turns
                // succeed, whichever frame is saved later.
                Before.CurrentAxle.RightWheel.SessionTurnCalculations = new SessionTurCalculations(_calculationsRightSide.GetGyro());
            }

            return turnOk;
        }

        /// <summary>
        /// OK passes; OnlyFirstValueOk and OnlySecondValueOk also pass but are logged; any other
        /// status fails.
        /// </summary>
        private static bool CheckTootStatus(TootCalcStatus status, bool isLeft)
        {
            var res = false;

            if (status == TootCalcStatus.OK)
            {
                res = true;
            }
            else if (status == TootCalcStatus.OnlyFirstValueOk || status == TootCalcStatus.OnlySecondValueOk)
            {
                res = true;

                var wheelStr = isLeft ? "Left" : "Right";
                Global.Logger.Information($"ToeOutOnTurn {wheelStr} FAILED, result: {status.ToString()}");
            }
            else
            {
                res = false;
            }

            return res;
        }

        /// <summary>
        /// Copies the results into the before frame's current axle, saves that frame and switches
        /// the page back to main.
        /// </summary>
        protected override async Task SaveBeforeAsync()
        {
            CalculateAxleData(Before.CurrentAxle);
            await Before.SaveAsync(true);
            Switcher.Switch("main");
        }

        /// <summary>
        /// Same as SaveBeforeAsync, but for the after frame.
        /// </summary>
        protected override async Task SaveAfterAsync()
        {
            CalculateAxleData(After.CurrentAxle);
            await After.SaveAsync(true);
            Switcher.Switch("main");
        }

        /// <summary>
        /// TOOT results go to the axle-level TOOT20 fields; the other values go to each wheel.
        /// </summary>
        private void CalculateAxleData(IMeasureAxle axle)
        {
            axle.LeftWheel.ToeMaxTurn = _MaxTurnLeft;
            axle.LeftWheel.Caster = _CasterLeft;
            axle.LeftWheel.KPI = _KpiLeft;
            axle.TOOT20Left = _TootLeft;

            axle.RightWheel.ToeMaxTurn = _MaxTurnRight;
            axle.RightWheel.Caster = _CasterRight;
            axle.RightWheel.KPI = _KpiRight;
            axle.TOOT20Right = _TootRight;
        }

        #region Page life cycle

        /// <summary>
        /// Order matters here. The working axle must be set before Init and the state machine,
        /// because IsTagAxle and CalculateResult read it. Init must run before Trigger.Init starts
        /// the flow.
        /// </summary>
        public override async Task ActivateAsync()
        {
            await base.ActivateAsync();

            WorkingAxle = Global.DbHandler.CurrentOrder.Vehicle.CurrentFrameBefore.CurrentAxle;

            Init();

            await StateMachine.FireAsync(Trigger.Init);
            Global.HelpSystemService.SetBookmark(CamAlignerBookMark.turn_maxturn_kpi_caster_etc);
        }

        /// <summary>
        /// Shared by Abort and Exit: it removes all three handler groups and applies the default
        /// camera rule. Removing a .NET event handler that is not attached has no effect, so
        /// earlier unsubscriptions don't conflict.
        /// </summary>
        private void CleanUp()
        {
            this.UnSubscribeFromCameraFeed();
            this.UnSubscribeFromInclinometerFeed();
            this.UnSubscribeFromCalculationsData();
            this.ApplyDefaultCameraSettings();
        }

        #endregion Page life cycle
        
        /// <summary>
        /// Page buttons map directly to Next and Previous; Previous leads to Exit from every
        /// configured state except Exit itself.
        /// </summary>
        protected override async Task NextStepAsync(object obj)
        {
            await StateMachine.FireAsync(Trigger.Next);
        }

        protected override async Task PreviousStepAsync(object obj)
        {
            await StateMachine.FireAsync(Trigger.Previous);
        }

        /// <summary>
        /// Only Idle and the two prerequisite screens are excluded from step status;
        /// Step1Prerequisites itself counts as a step.
        /// </summary>
        protected override bool StateIsStep(States state)
        {
            return state switch
            {
                States.Idle => false,
                States.Step1PrerequisitesFloorRef => false,
                States.Step1PrerequisitesSetupAxle => false,
                _ => true
            };
        }

        protected override string FetchInstruction(States state)
        {
            // Help text per state. For Step1PrerequisitesSetupAxle, a non-independent axle gets
            // text 13 and an independent axle text 14. On a tag axle, Step5 and Step6 swap texts 5
            // and 6.
            return state switch
            {
                States.Step1PrerequisitesFloorRef => Language.CA_CasterKPITurn_HelpTexts_12,
                States.Step1PrerequisitesSetupAxle => !Before.CurrentAxle.AxleType.IsIndependentAxle()
                    ? Language.CA_CasterKPITurn_HelpTexts_13
                    : Before.CurrentAxle.AxleType.IsIndependentAxle() ? Language.CA_CasterKPITurn_HelpTexts_14 : string.Empty,
                
                States.LeftDriveRightFront or States.RightDriveRightFront => 
                    Language.CA_CasterKPITurn_HelpTexts_3,
                States.LeftDriveRightRear or States.RightDriveRightRear =>
                    Language.CA_CasterKPITurn_HelpTexts_4,
                States.LeftDriveLeftFront or States.RightDriveLeftFront =>
                    Language.CA_CasterKPITurn_HelpTexts_1,
                States.LeftDriveLeftRear or States.RightDriveLeftRear =>
                    Language.CA_CasterKPITurn_HelpTexts_2,
                States.Step5TurnToLeft => IsTagAxle
                    ? Language.CA_CasterKPITurn_HelpTexts_6 //Tagaxle
                    : Language.CA_CasterKPITurn_HelpTexts_5, //load axle
                States.Step6TurnToRight => IsTagAxle
                    ? Language.CA_CasterKPITurn_HelpTexts_5 //Tagaxle
                    : Language.CA_CasterKPITurn_HelpTexts_6, //load axle
                States.Step7TurnToCenter => Language.CA_CasterKPITurn_HelpTexts_7,
                States.Step8ShowMeasuredValues => Language.CA_CasterKPITurn_HelpTexts_8,
                States.Error => Language.CA_CasterKPITurn_HelpTexts_9,
                _ => string.Empty
            };
        }


        protected override void SetHtmlPreview(States state)
        {
            setHtmlAction(state);
        }

        /// <summary>
        /// Turns the container on and hides the results first, then adjusts per state. Step8 shows
        /// results instead of HTML, while Idle and unlisted states turn the container off.
        /// </summary>
        protected void setHtmlAction(States state)
        {
            IsHtmlContainerActive = true;
            ShowMeasuredValues = false;

            switch (state)
            {

                case States.Step1PrerequisitesFloorRef:
                    HtmlSequence = TurnCasterHtmlSequence.clinometerNotUsed;
                    break;
                case States.Step1PrerequisitesSetupAxle:
                    // Non-independent axles get the jack-up sequence; independent axles get the
                    // turn plates.
                    if (!Before.CurrentAxle.AxleType.IsIndependentAxle())
                    {
                        HtmlSequence = TurnCasterHtmlSequence.jackUpAxle;
                    }
                    else if (Before.CurrentAxle.AxleType.IsIndependentAxle())
                    {
                        HtmlSequence = TurnCasterHtmlSequence.useTurnPlates;
                    }
                    break;
                case States.LeftDriveRightFront:
                case States.RightDriveRightFront:
                    HtmlSequence = TurnCasterHtmlSequence.measureFrontRight;
                    break;
                case States.LeftDriveRightRear:
                case States.RightDriveRightRear:
                    HtmlSequence = TurnCasterHtmlSequence.measureRearRight;
                    break;
                case States.LeftDriveLeftFront:
                case States.RightDriveLeftFront:
                    HtmlSequence = TurnCasterHtmlSequence.measureFrontLeft;
                    break;
                case States.LeftDriveLeftRear:
                case States.RightDriveLeftRear:
                    HtmlSequence = TurnCasterHtmlSequence.measureRearLeft;
                    break;
                case States.Step5TurnToLeft:
                    HtmlSequence = TurnCasterHtmlSequence.turnCenterToLeft;
                    break;
                case States.Step6TurnToRight:
                    HtmlSequence = TurnCasterHtmlSequence.turnLeftToRight;
                    break;
                case States.Step7TurnToCenter:
                    HtmlSequence = TurnCasterHtmlSequence.turnRightToCenter;
                    break;
                case States.Step8ShowMeasuredValues:
                    ShowMeasuredValues = true;
                    IsHtmlContainerActive = false;
                    break;
                case States.Idle:
                    HtmlSequence = TurnCasterHtmlSequence.Disabled;
                    IsHtmlContainerActive = false;
                    break;
                default:
                    IsHtmlContainerActive = false;
                    break;
            }
        }

        /// <summary>
        /// Maps progress indexes back to the left-drive states; any index outside 0 to 8 gives
        /// Idle.
        /// </summary>
        protected override States IndexToStates(int index)
        {
            switch (index)
            {
                case 0:
                    return States.Idle;
                case 1:
                    return States.LeftDriveRightFront;
                case 2:
                    return States.LeftDriveRightRear;
                case 3:
                    return States.LeftDriveLeftFront;
                case 4:
                    return States.LeftDriveLeftRear;
                case 5:
                    return States.Step5TurnToLeft;
                case 6:
                    return States.Step6TurnToRight;
                case 7:
                    return States.Step7TurnToCenter;
                case 8:
                    return States.Step8ShowMeasuredValues;
                default:
                    return States.Idle;
            }
        }

        /// <summary>
        /// The prerequisite states share index 1 with the first left-drive capture. Right-drive
        /// capture states, Abort, Error and Exit fall to the default 0.
        /// </summary>
        protected override int StateToIndex(States state)
        {
            switch (state)
            {
                case States.Idle:
                    return 0;
                case States.Step1Prerequisites:
                case States.Step1PrerequisitesFloorRef:
                case States.Step1PrerequisitesSetupAxle:
                    return 1;
                case States.LeftDriveRightFront:
                    return 1;
                case States.LeftDriveRightRear:
                    return 2;
                case States.LeftDriveLeftFront:
                    return 3;
                case States.LeftDriveLeftRear:
                    return 4;
                case States.Step5TurnToLeft:
                    return 5;
                case States.Step6TurnToRight:
                    return 6;
                case States.Step7TurnToCenter:
                    return 7;
                case States.Step8ShowMeasuredValues:
                    return 8;
                default:
                    return 0;
            }
        }


        /// <summary>
        /// Side effect: caches the session inclinometer data in _inclinometerData, which the feed
        /// subscriptions and CalculateResult read.
        /// </summary>
        private bool IsInclinometerUsed()
        {
            this._inclinometerData = Global.DbHandler.CurrentOrder?.Vehicle?.TempSessionData?.InclinometerData;

            return this._inclinometerData != null;
        }
    }
}
