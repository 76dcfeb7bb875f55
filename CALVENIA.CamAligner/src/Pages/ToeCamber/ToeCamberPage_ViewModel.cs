/*
 * Runs a toe and camber measurement on one axle as a state machine. It steps through the four
 * wheel readings in an order chosen by the axle and the vehicle's drive side, takes camera clicks
 * as readings, and then works out toe, camber, out-of-square, steerbox and offset. ActivateAsync
 * must run first: it picks the flow, clears old readings and fires Init. Leaving Idle subscribes
 * to the device events, and each valid click stores a reading and moves on. ShowMeasuredValues
 * unsubscribes and computes the result, and the save commands write it into the before or after
 * frame and switch back to "main".
 */
using CALVENIA.CamAligner.Controls;
using CALVENIA.CamAligner.HtmlContainerUtils;
using CALVENIA.CamAligner.HtmlContainerUtils.ToeCamberRoll;
using CALVENIA.CamAligner.Persistence;
using CALVENIA.CamAligner.Persistence.Measure;
using CALVENIA.CamAligner.Sound;
using CALVENIA.HomeBase.cs;
using CALVENIA.HomeBase.Interfaces;
using CALVENIA.Utilities;
using CALVENIA.WpfUtilities;
using CallaRio.CameraController.Adapter.Enums;
using CallaRio.CameraController.Adapter.Messages;
using CallaRio.CameraController.Controller.Api;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace CALVENIA.CamAligner.Pages.ToeCamber
{
    internal class ToeCamberPage_ViewModel : MeasurementFlowViewModelBase<ToeCamberPage_ViewModel.States, ToeCamberPage_ViewModel.Trigger>
    {

        #region Fields

        /// <summary>
        /// Maps each state name to its index in the current flow. It is static, so it is shared by
        /// all instances, and it is rebuilt on every ActivateAsync.
        /// </summary>
        internal static Dictionary<string, int> ConversionValues = null;

        /// <summary>
        /// The flow for the active axle, set in ActivateAsync. NextStateSelector, StateToIndex,
        /// IndexToStates, SetHtmlPreview and the wheel entry methods all read it, so none of them
        /// may run before activation.
        /// </summary>
        private StateFlowDataModel _flow = null;
        /// <summary>
        /// Holds one camera reading per wheel state, stored under the state that was current when
        /// the click arrived. It is cleared on activation and read in full by
        /// EnterShowMeasuredValues.
        /// </summary>
        private readonly IDictionary<States, CameraDataMessage> _cameraData = new Dictionary<States, CameraDataMessage>();
        /// <summary>
        /// The latest inclinometer reading that passed the CamberLimit check, or null when none has
        /// arrived or the last full reading was out of range.
        /// </summary>
        private InclinometerDataMessage _inclinometerDataMessage = null;

        private ToeCamberRollHtmlAction _htmlAction;
        private bool _isSteeringGearLockHtmlContainerActive;
        private bool _showResult;
        private bool _isSaveBeforeEnabled;
        private bool _isSaveAfterEnabled;
        private bool _isNextEnabled;
        private int _nrOfStateButtons;
        private ResultAxleControlData _result;

        /// <summary>
        /// These results stay NaN until EnterShowMeasuredValues computes them. CalculateAxleData
        /// then copies them onto an axle.
        /// </summary>
        private double _leftToe = double.NaN;
        private double _rightToe = double.NaN;
        private double _totalToe = double.NaN;
        private double _leftCamber = double.NaN;
        private double _rightCamber = double.NaN;
        private double _outOfSquare = double.NaN;
        private double _steerbox = double.NaN;
        private double _offset = double.NaN;

        /// <summary>
        /// Per-wheel session data built from the front and rear readings of each side. It is handed
        /// to the axle as TempSessionData when saving.
        /// </summary>
        private WheelSessionData leftWheelSessionData;
        private WheelSessionData rightWheelSessionData;

        #endregion Fields

        #region Constructor(s)

        public ToeCamberPage_ViewModel() : base(States.Idle, Trigger.Idle, "main")
        {
            SetupStateMachine();
        }

        #endregion Constructor(s)

        #region Properties

        /// <summary>
        /// Inclinometer camber readings outside this range are discarded, and the measurement then
        /// uses 0.0 as camber.
        /// </summary>
        public Limit CamberLimit { get; } = new Limit(-1.0, 1.0);

        public ToeCamberRollHtmlAction HtmlAction
        {
            get => _htmlAction;
            set
            {
                // The container is switched on before the equality check, so assigning the same
                // action again still reactivates it.
                if (value != null)
                {
                    IsHtmlContainerActive = true;
                }

                if (HtmlAction == value)
                {
                    return;
                }

                _htmlAction = value;

                NotifyPropertyChanged();
            }
        }

        public bool IsSteeringGearLockHtmlContainerActive
        {
            get => _isSteeringGearLockHtmlContainerActive;
            set
            {
                _isSteeringGearLockHtmlContainerActive = value;

                NotifyPropertyChanged();
            }
        }

        public bool ShowResult
        {
            get => _showResult;
            set
            {
                _showResult = value;

                NotifyPropertyChanged();
            }
        }

        /// <summary>
        /// Based on the axle type of the before frame's current axle. It picks the flow with the
        /// steering-gear lock step and sets six instead of five state buttons.
        /// </summary>
        private bool IsPrimarySteering => AxleTypeCategorization.IsPrimarySteeringAxle(Before.CurrentAxle.AxleType);

        public bool IsSaveBeforeEnabled
        {
            get => _isSaveBeforeEnabled;
            set
            {
                _isSaveBeforeEnabled = value;

                NotifyPropertyChanged();
            }
        }

        public bool IsSaveAfterEnabled
        {
            get => _isSaveAfterEnabled;
            set
            {
                _isSaveAfterEnabled = value;

                NotifyPropertyChanged();
            }
        }

        public bool IsNextEnabled
        {
            get => _isNextEnabled;
            set
            {
                _isNextEnabled = value;

                NotifyPropertyChanged();
            }
        }

        public IMeasureFrame Before => Global.DbHandler.CurrentOrder?.Vehicle.CurrentFrameBefore;

        public IMeasureFrame After => Global.DbHandler.CurrentOrder?.Vehicle.CurrentFrameAfter;

        public IMeasureVehicle Vehicle => Global.DbHandler.CurrentOrder?.Vehicle;

        public IHomeBaseConfiguration Conf => Global.HomeBaseConfiguration;

        public IMeasureOrder Order => Global.DbHandler.CurrentOrder;

        public int NrOfStateButtons
        {
            get => _nrOfStateButtons;
            set
            {
                _nrOfStateButtons = value;

                NotifyPropertyChanged();
            }
        }

        public ResultAxleControlData Result
        {
            get => _result;
            set
            {
                _result = value;

                NotifyPropertyChanged();
            }
        }

        #endregion Properties

        #region State machine setup

        /// <summary>
        /// Wires each state's triggers and entry and exit actions. Wheel states advance only on
        /// ValueReceived, and the lock state advances only on Next. The next state is always taken
        /// from the current flow instead of being fixed here.
        /// </summary>
        private void SetupStateMachine()
        {
            StateMachine
                // always when transition from any state in idle state setup camera for nothing
                .Configure(States.Idle)
                .PermitDynamic(Trigger.Init, NextStateSelector)
                .OnEntry(EnterIdle)
                .OnExit(SubscribeCameraFeeds);

            StateMachine
                .Configure(States.LockSteeringGear)
                .Permit(Trigger.Idle, States.Idle)
                .PermitDynamic(Trigger.Next, NextStateSelector)
                .Ignore(Trigger.Previous)
                .OnEntry(EnterLockSteeringGear)
                .OnExit(ExitLockSteeringGear);

            StateMachine
                .Configure(States.FrontRight)
                .Permit(Trigger.Idle, States.Idle)
                .PermitDynamic(Trigger.ValueReceived, NextStateSelector)
                .Ignore(Trigger.Previous)
                .OnEntry(EnterFrontRight);

            StateMachine
                .Configure(States.RearRight)
                .Permit(Trigger.Idle, States.Idle)
                .PermitDynamic(Trigger.ValueReceived, NextStateSelector)
                .Ignore(Trigger.Previous)
                .OnEntry(EnterRearRight);

            StateMachine
                .Configure(States.FrontLeft)
                .Permit(Trigger.Idle, States.Idle)
                .PermitDynamic(Trigger.ValueReceived, NextStateSelector)
                .Ignore(Trigger.Previous)
                .OnEntry(EnterFrontLeft);

            StateMachine
                .Configure(States.RearLeft)
                .Permit(Trigger.Idle, States.Idle)
                .PermitDynamic(Trigger.ValueReceived, NextStateSelector)
                .Ignore(Trigger.Previous)
                .OnEntry(EnterRearLeft);

            StateMachine
                .Configure(States.ShowMeasuredValues)
                .Permit(Trigger.Idle, States.Idle)
                .Ignore(Trigger.ValueReceived)
                .Ignore(Trigger.ButtonPressed)
                .OnEntry(EnterShowMeasuredValues);

            // In release mode the setup ends here. The transition logging and the graph file below
            // are produced only in other run modes.
            if (Global.CurrentRunMode == Global.RunMode.Release)
            {
                return;
            }

            StateMachine.OnTransitioned(t =>
                Console.WriteLine(
                    $"ToeCamber, OnTransitioned: {t.Source} -> {t.Destination} via {t.Trigger}({string.Join(", ", t.Parameters)})"));

            // Stateless renders the configured machine as DOT graph text. The file is written
            // relative to the working directory, and the folder is created first because
            // WriteAllText does not create it.
            string script = Stateless.Graph.UmlDotGraph.Format(StateMachine.GetInfo());
            System.IO.Directory.CreateDirectory("StateMachineUMLs");
            System.IO.File.WriteAllText("StateMachineUMLs/ToeCamberUMLGraph.txt", script);
        }

        #endregion State machine setup

        #region StateMachineBehaviours

        /// <summary>
        /// Finds the current state's index in the flow and returns the state at the next index. For
        /// example, in the left-hand-drive first-axle flow FrontLeft is index 2, so the next state
        /// is RearLeft at index 3. From Idle (0) a first axle goes to LockSteeringGear, while other
        /// axles go straight to a rear wheel. If the next index is missing, FirstOrDefault returns
        /// default(States), which is Idle.
        /// </summary>
        private States NextStateSelector()
        {
            // This is the specific execution that needs to happen when the trigger is fired and the state machine moves into the next state
            int now = _flow.OrderOfMeasureStates.Where(kv => kv.Value == StateMachine.State).Select(kv => kv.Key).FirstOrDefault();
            return _flow.OrderOfMeasureStates.Where(kv => kv.Key == now + 1).Select(kv => kv.Value).FirstOrDefault();
        }

        private void EnterIdle()
        {
            ShowResult = false;
            // Any way back into Idle drops the device subscriptions, so no stale click can store a
            // reading.
            UnSubscribeCameraFeeds();
        }

        /// <summary>
        /// The lock step replaces the aiming view with its own container. Next is enabled so the
        /// step can also be confirmed by the command as well as by a camera click.
        /// </summary>
        private void EnterLockSteeringGear()
        {
            IsSteeringGearLockHtmlContainerActive = true;
            IsNextEnabled = true;
            IsHtmlContainerActive = false;
        }

        private void ExitLockSteeringGear()
        {
            IsSteeringGearLockHtmlContainerActive = false;
            IsNextEnabled = false;
        }

        /// <summary>
        /// The four wheel entry methods differ only in the first four target flags, which the
        /// comments here pair with front or rear and left or right. Each one then shows the aiming
        /// action for its state, and every flow defines an action for all four wheel states.
        /// </summary>
        private void EnterFrontLeft()
        {
            // Front and left targets for the front-left reading.
            CameraConfiguration cfg = new CameraConfiguration.Builder()
                .WithCameraRuleTargets(true, false, true, false,
                    true, true)
                .Build();
            DeviceService.ApplyCameraConfiguration(cfg);

            HtmlAction = _flow.HtmlActionByState[States.FrontLeft];
        }

        private void EnterRearLeft()
        {
            // Rear and left targets.
            CameraConfiguration cfg = new CameraConfiguration.Builder()
                    .WithCameraRuleTargets(false, true, true, false,
                        true, true)
                    .Build();
            DeviceService.ApplyCameraConfiguration(cfg);

            HtmlAction = _flow.HtmlActionByState[States.RearLeft];
        }

        private void EnterFrontRight()
        {
            // Front and right targets.
            CameraConfiguration cfg = new CameraConfiguration.Builder()
                    .WithCameraRuleTargets(true, false, false, true,
                        true, true)
                    .Build();
            DeviceService.ApplyCameraConfiguration(cfg);

            HtmlAction = _flow.HtmlActionByState[States.FrontRight];
        }

        private void EnterRearRight()
        {
            // Rear and right targets.
            CameraConfiguration cfg = new CameraConfiguration.Builder()
                    .WithCameraRuleTargets(false, true, false, true,
                        true, true)
                    .Build();
            DeviceService.ApplyCameraConfiguration(cfg);

            HtmlAction = _flow.HtmlActionByState[States.RearRight];
        }

        /// <summary>
        /// Computes all results from the four stored readings. Unsubscribing first stops further
        /// clicks from changing the data while it is evaluated. The dictionary lookups below need
        /// all four wheel readings, and every flow visits the four wheel states before this one.
        /// </summary>
        private void EnterShowMeasuredValues()
        {
            UnSubscribeCameraFeeds();

            ShowResult = true;
            DeviceService.ApplyCameraConfiguration(new CameraConfiguration.Builder().WithDefault()
                .WithCameraRuleTargets(false, false, false, false, false, false).Build());

            CameraDataMessage fl = _cameraData[States.FrontLeft];
            CameraDataMessage rl = _cameraData[States.RearLeft];
            CameraDataMessage fr = _cameraData[States.FrontRight];
            CameraDataMessage rr = _cameraData[States.RearRight];
            // When no accepted inclinometer reading exists, camber is null and both wheels use
            // 0.0.
            double? camber = _inclinometerDataMessage?.Incl?.Camber;

            leftWheelSessionData = new WheelSessionData(fl, rl, camber ?? 0.0);
            rightWheelSessionData = new WheelSessionData(fr, rr, camber ?? 0.0);

            _leftToe = leftWheelSessionData.ToeMmm;
            _leftCamber = leftWheelSessionData.CamberMmm;
            _rightToe = rightWheelSessionData.ToeMmm;
            _rightCamber = rightWheelSessionData.CamberMmm;

            // For a non-reference axle in a Kegelrad order, the reference out-of-square is added
            // to the left toe and taken off the right toe. The after frame's value is preferred,
            // with the before frame's as fallback, and the correction is skipped when both are
            // NaN. For example, a ref of 0.2 with a left toe of 1.0 and a right toe of 0.6 gives
            // 1.2 and 0.4, so the total toe of 1.6 is unchanged.
            if (!Before.CurrentAxle.ReferenceAxle && Order.ReferenceType == ReferenceType.Kegelrad)
            {
                double refOutOfSquare = double.IsNaN(After.RefOutOfSquare) ? Before.RefOutOfSquare : After.RefOutOfSquare;
                if (!double.IsNaN(refOutOfSquare))
                {
                    _leftToe += refOutOfSquare;
                    _rightToe -= refOutOfSquare;
                }
            }

            _totalToe = _leftToe + _rightToe;

            // Out-of-square is computed for unsteered axles and for the AVA_RightSteered_Trailer
            // type, and is NaN for the others. For example, a left toe of 1.2 and a right toe of
            // 0.4 give (0.4 - 1.2) / 2 = -0.4.
            if (!Before.CurrentAxle.Steered || Before.CurrentAxle.AxleType == AxleTypes.AVA_RightSteered_Trailer)
            {
                _outOfSquare = (_rightToe - _leftToe) / 2;
            }
            else
            {
                _outOfSquare = double.NaN;
            }

            // The mean X position of the two wheels in metres is turned into millimetres with its
            // sign flipped. For example, X = 0.003 gives an offset of -3.
            var pos = (leftWheelSessionData.Position + rightWheelSessionData.Position) / 2; // in m
            _offset = pos.X * -1000; // in mm

            // With a single-sided steerbox, the value is the toe of the driver-side wheel: right
            // for right-hand drive, left otherwise. Without one, it is half the right-minus-left
            // toe difference. It is NaN on axles that are not primary steered.
            if (Before.CurrentAxle.PrimarySteered)
            {
                if (Global.DbHandler.CurrentOrder.SinglesidedSteerbox)
                {
                    _steerbox = Vehicle.RightHandDrive ? _rightToe : _leftToe;
                }
                else
                {
                    _steerbox = (_rightToe - _leftToe) / 2;
                }
            }
            else
            {
                _steerbox = double.NaN;
            }

            IsHtmlContainerActive = false;
            IsSaveBeforeEnabled = true;
            // Save-before is always offered. Once the before axle already has a total toe,
            // save-after is offered as well, and in a Kegelrad order save-before is then
            // withdrawn.
            if (!double.IsNaN(Before.CurrentAxle.TotalToe))
            {
                IsSaveAfterEnabled = true;
                if (Order.ReferenceType == ReferenceType.Kegelrad)
                {
                    IsSaveBeforeEnabled = false;
                }
            }

            // Bundles the computed values for the result display. Nothing is written to any frame
            // until a save command runs.
            Result = new ResultAxleControlData(Before.CurrentAxle, Global.DbHandler.CurrentOrder.Vehicle.IsTrailer)
            {
                LeftToe = _leftToe,
                RightToe = _rightToe,
                LeftCamber = _leftCamber,
                RightCamber = _rightCamber,
                TotalToe = _totalToe,
                OutOfSquare = _outOfSquare,
                SteeringBox = _steerbox,
                Offset = _offset
            };
        }

        private void SubscribeCameraFeeds()
        {
            DeviceService.CameraMessage += OnCameraMessageReceived;
            // The inclinometer event is used only when the configuration enables it. Unsubscribing
            // removes both handlers regardless of that setting.
            if (Global.HomeBaseConfiguration.UseInclinometer)
            {
                DeviceService.InclinometerMessage += OnInclinometerMessageReceived;
            }
        }

        private void UnSubscribeCameraFeeds()
        {
            DeviceService.CameraMessage -= OnCameraMessageReceived;
            DeviceService.InclinometerMessage -= OnInclinometerMessageReceived;
        }

        private void OnInclinometerMessageReceived(object sender, InclinometerMessage e)
        {
            // Readings that are not full are ignored and keep the last accepted value. A full
            // reading outside CamberLimit clears the stored one.
            if (e?.ParsedData?.Incl == null || !e.ParsedData.Incl.Full)
            {
                return;
            }
            _inclinometerDataMessage = CamberLimit.IsWithin(e.ParsedData.Incl.Camber) ? e.ParsedData : null;
        }

        private void OnCameraMessageReceived(object sender, CameraMessage e)
        {
            // In the lock step, any click confirms the lock and fires Next. No target or
            // button-change check is applied there.
            if (StateMachine.State == States.LockSteeringGear)
            {
                if (e.ParsedData.Misc.Clicked)
                {
                    Player.Beep();
                    StateMachine.Fire(Trigger.Next);
                }

                return;
            }

            // Wheel readings need a visible target and a click that changed the button state, so
            // one press is taken only once.
            if (!e.ParsedData.GotTarget || !e.ParsedData.Misc.ButtonStateChanged || !e.ParsedData.Misc.Clicked)
            {
                return;
            }

            Player.Beep();
            // The reading is stored under the state that is current before the trigger fires. This
            // ties it to the wheel being measured, not to the state that follows.
            _cameraData[StateMachine.State] = e.ParsedData;
            StateMachine.Fire(Trigger.ValueReceived);
            e.ParsedData.ClickHandled = true;
        }

        /// <summary>
        /// Copies the computed results and the wheel session data onto the given axle. It must run
        /// after EnterShowMeasuredValues, since before that the values are NaN. The steerbox is
        /// copied only when the after frame's current axle is primary steered.
        /// </summary>
        private void CalculateAxleData(IMeasureAxle axle)
        {
            axle.LeftWheel.TempSessionData = leftWheelSessionData;
            axle.RightWheel.TempSessionData = rightWheelSessionData;
            axle.LeftWheel.Toe = _leftToe;
            axle.RightWheel.Toe = _rightToe;
            axle.TotalToe = _totalToe;
            axle.LeftWheel.Camber = _leftCamber;
            axle.RightWheel.Camber = _rightCamber;
            axle.OutOfSquare = _outOfSquare;
            axle.Offset = _offset;
            if (After.CurrentAxle.PrimarySteered)
            {
                axle.Steerbox = _steerbox;
            }
        }

        #endregion StateMachineBehaviours

        #region Commands

        /// <summary>
        /// Writes the results to the before frame's current axle and recalculates parallelism and
        /// twin steer across both frames. It then saves both frames and returns to the "main" page.
        /// </summary>
        protected override async Task SaveBeforeAsync()
        {
            CalculateAxleData(Before.CurrentAxle);

            // not the prettiest way of calculation, but this was just thrown into the flow. really ugly, but it works (for now).
            FrameCalculator.CalculateParallelism(Before, After);
            FrameCalculator.CalculateTwinSteer(Before, After, Vehicle.RightHandDrive);

            await Vehicle.CurrentFrameBefore.SaveAsync(true);
            await Vehicle.CurrentFrameAfter.SaveAsync(true);
            Switcher.Switch("main");
        }

        protected override async Task SaveAfterAsync()
        {
            // The after frame's reference out-of-square is read before and after the axle values
            // are written, with NaN counted as 0 for the first read. For a reference axle in a
            // Kegelrad order, the difference is passed on so the frames are recalculated against
            // the new reference. For example, reads of NaN and then 0.3 pass a difference of 0.3.
            double refOutOfSquareBeforeToeMeasurement = double.IsNaN(After.RefOutOfSquare) ? 0.0 : After.RefOutOfSquare;
            CalculateAxleData(After.CurrentAxle);
            // Ref Out of square to Ref Toe
            double refOutOfSquareAfterToeMeasurement = After.RefOutOfSquare;

            // If Toe refAxle changes recalculate all values from start
            if (After.CurrentAxle.ReferenceAxle && Order.ReferenceType == ReferenceType.Kegelrad)
            {
                double refOutOfSquareDiff = refOutOfSquareAfterToeMeasurement - refOutOfSquareBeforeToeMeasurement;
                FrameCalculator.RecalculateWithNewAxleRef(Vehicle, Before, After, refOutOfSquareDiff);
            }


            // not the prettiest way of calculation, but this was just thrown into the flow. really ugly, but it works (for now).
            FrameCalculator.CalculateParallelism(Before, After);
            FrameCalculator.CalculateTwinSteer(Before, After, Vehicle.RightHandDrive);


            await Vehicle.CurrentFrameBefore.SaveAsync(true);
            await Vehicle.CurrentFrameAfter.SaveAsync(true);
            Switcher.Switch("main");
        }

        /// <summary>
        /// Handler for the 'MyPrevious' command
        /// </summary>
        protected override Task PreviousStepAsync(object obj)
        {
            // Going back leaves the page directly without firing Previous, so the feeds are
            // dropped here instead of through EnterIdle.
            UnSubscribeCameraFeeds();
            Switcher.Switch("main");

            return Task.CompletedTask;
        }

        #endregion Commands

        #region StateLogic

        /// <summary>
        /// States in the current flow use their flow index. The others fall back to fixed values:
        /// Idle is 0, Exit is -1, and LockSteeringGear is -1 when the flow has no lock step, as in
        /// the other-axle flows.
        /// </summary>
        protected override int StateToIndex(States state)
        {
            if (_flow.OrderOfMeasureStates.Any(kv => kv.Value == state))
            {
                return _flow.OrderOfMeasureStates.Where(kv => kv.Value == state).Select(kv => kv.Key).FirstOrDefault();
            }

            switch (state)
            {
                case States.Idle:
                    return 0;
                case States.ShowMeasuredValues:
                    // ShowMeasuredValues is the last index, 6 for a first axle and 5 otherwise,
                    // matching NrOfStateButtons.
                    return IsPrimarySteering ? 6 : 5;
                case States.Exit:
                case States.LockSteeringGear:
                    return -1;
                default:
                    throw new ArgumentOutOfRangeException(nameof(state), state, "MeasurementFlow not defined");
            }
        }

        /// <summary>
        /// The reverse of StateToIndex. Flow indices are looked up first, and the fixed fallbacks
        /// only cover indices the flow does not define.
        /// </summary>
        protected override States IndexToStates(int index)
        {
            if (_flow.OrderOfMeasureStates.Any(kv => kv.Key == index))
            {
                return _flow.OrderOfMeasureStates.Where(kv => kv.Key == index).Select(kv => kv.Value).FirstOrDefault();
            }

            switch (index)
            {
                case -1:
                    return States.Exit;
                case 0:
                    return States.Idle;
                case 5:
                case 6:
                    return States.ShowMeasuredValues;
                default:
                    throw new ArgumentOutOfRangeException(nameof(index), index, "MeasurementFlow not defined");
            }
        }

        protected override async Task NextStepAsync(object obj)
        {
            await StateMachine.FireAsync(Trigger.Next);
        }

        /// <summary>
        /// The order matters here. The flow must be chosen before ConversionValues is built,
        /// because StateToIndex reads it, and both must be ready before Init moves the machine out
        /// of Idle.
        /// </summary>
        public override async Task ActivateAsync()
        {
            await base.ActivateAsync();
            IsSaveBeforeEnabled = false;
            IsSaveAfterEnabled = false;
            // The flow is picked from two facts: whether the before axle is primary steering, and
            // whether the vehicle is right-hand drive. That gives one of four fixed flows.
            _flow = IsPrimarySteering
                ? Vehicle.RightHandDrive
                    ? FlowForFirstAxleRightHandDrive
                    : FlowForFirstAxleLeftHandDrive
                : Vehicle.RightHandDrive ? FlowForOtherAxlesRightHandDrive : FlowForOtherAxlesLeftHandDrive;

            // Every enum value is mapped, including Exit and LockSteeringGear, which get -1
            // through the fallback when they are not in the flow.
            ConversionValues = Enum.GetValues(typeof(States)).Cast<States>()
                .ToDictionary(state => state.ToString(), StateToIndex);

            // Readings from an earlier run are cleared so EnterShowMeasuredValues only sees clicks
            // from this run.
            _cameraData.Clear();
            _inclinometerDataMessage = null;

            NrOfStateButtons = IsPrimarySteering ? 6 : 5;

            await StateMachine.FireAsync(Trigger.Init);
            Global.HelpSystemService.SetBookmark(CamAlignerBookMark.ToeCamber);
        }

        protected override string FetchInstruction(States state)
        {
            switch (state)
            {
                case States.LockSteeringGear:
                    return $"{Language.CA_ToeCamberRunOut_HelpTexts_8}";
                case States.FrontLeft:
                    return $"{Language.CA_ToeCamberRunOut_HelpTexts_1}";
                case States.RearLeft:
                    return $"{Language.CA_ToeCamberRunOut_HelpTexts_2}";
                case States.FrontRight:
                    return $"{Language.CA_ToeCamberRunOut_HelpTexts_3}";
                case States.RearRight:
                    return $"{Language.CA_ToeCamberRunOut_HelpTexts_4}";
                case States.ShowMeasuredValues:
                    return $"{Language.CA_ToeCamberRunOut_HelpTexts_7}";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Sets the visible containers for a state without running its entry action. ShowResult is
        /// cleared first so only ShowMeasuredValues turns it back on.
        /// </summary>
        protected override void SetHtmlPreview(States state)
        {
            ShowResult = false;

            switch (state)
            {
                case States.LockSteeringGear:
                    IsHtmlContainerActive = false;
                    IsSteeringGearLockHtmlContainerActive = true;
                    break;
                case States.FrontLeft:
                case States.RearLeft:
                case States.FrontRight:
                case States.RearRight:
                    IsHtmlContainerActive = true;
                    IsSteeringGearLockHtmlContainerActive = false;
                    break;
                case States.ShowMeasuredValues:
                    IsHtmlContainerActive = false;
                    IsSteeringGearLockHtmlContainerActive = false;
                    ShowResult = true;
                    break;
                default:
                    IsHtmlContainerActive = false;
                    IsSteeringGearLockHtmlContainerActive = false;
                    break;
            }

            // Only the wheel states have an action in any flow. For other states the current
            // HtmlAction is left as it is.
            if (_flow.HtmlActionByState.TryGetValue(state, out ToeCamberRollHtmlAction action))
            {
                HtmlAction = action;
            }
        }

        #endregion StateLogic
        #region html actions

        /// <summary>
        /// Pairs one measuring order, from index to state, with the aiming action shown for each
        /// wheel state. Both maps are exposed through read-only wrappers.
        /// </summary>
        internal class StateFlowDataModel
        {

            #region Constructor(s)

            internal StateFlowDataModel(IDictionary<int, States> stateOrder,
                IDictionary<States, ToeCamberRollHtmlAction> htmlActions)
            {
                OrderOfMeasureStates = new ReadOnlyDictionary<int, States>(stateOrder);
                HtmlActionByState = new ReadOnlyDictionary<States, ToeCamberRollHtmlAction>(htmlActions);
            }

            #endregion Constructor(s)

            #region Properties

            public IReadOnlyDictionary<int, States> OrderOfMeasureStates { get; }
            public IReadOnlyDictionary<States, ToeCamberRollHtmlAction> HtmlActionByState { get; }

            #endregion Properties
        }

        /// <summary>
        /// First axle, left-hand drive: lock the steering gear, then measure the left side before
        /// the right. The front states use the Near target and the rear states the Far target.
        /// </summary>
        private static readonly StateFlowDataModel FlowForFirstAxleLeftHandDrive = new StateFlowDataModel(
            new Dictionary<int, States>
            {
                {0, States.Idle},
                {1, States.LockSteeringGear},
                {2, States.FrontLeft},
                {3, States.RearLeft},
                {4, States.FrontRight},
                {5, States.RearRight},
                {6, States.ShowMeasuredValues}
            },
            new Dictionary<States, ToeCamberRollHtmlAction>
            {
                {
                    States.FrontLeft,
                    ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Left, true)
                },
                {
                    States.RearLeft,
                    ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Left, true)
                },
                {
                    States.FrontRight,
                    ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Right, true)
                },
                {
                    States.RearRight,
                    ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Right, true)
                }
            });

        /// <summary>
        /// First axle, right-hand drive: the same as the left-hand-drive flow, but the right side
        /// is measured first.
        /// </summary>
        private static readonly StateFlowDataModel FlowForFirstAxleRightHandDrive = new StateFlowDataModel(
            new Dictionary<int, States>
            {
                {0, States.Idle},
                {1, States.LockSteeringGear},
                {2, States.FrontRight},
                {3, States.RearRight},
                {4, States.FrontLeft},
                {5, States.RearLeft},
                {6, States.ShowMeasuredValues}
            },
            new Dictionary<States, ToeCamberRollHtmlAction>
            {
                {
                    States.FrontRight,
                    ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Right, true)
                },
                {
                    States.RearRight,
                    ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Right, true)
                },
                {
                    States.FrontLeft,
                    ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Left, true)
                },
                {
                    States.RearLeft,
                    ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Left, true)
                }
            });

        /// <summary>
        /// Other axles, left-hand drive: there is no lock step, so the last index is 5. Each side
        /// starts with its rear state, and the targets are swapped: rear uses Near and front uses
        /// Far.
        /// </summary>
        private static readonly StateFlowDataModel FlowForOtherAxlesLeftHandDrive = new StateFlowDataModel(
            new Dictionary<int, States>
            {
                {0, States.Idle},
                {1, States.RearLeft},
                {2, States.FrontLeft},
                {3, States.RearRight},
                {4, States.FrontRight},
                {5, States.ShowMeasuredValues}
            },
            new Dictionary<States, ToeCamberRollHtmlAction>
            {
                {
                    States.RearLeft,
                    ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Left, false)
                },
                {
                    States.FrontLeft,
                    ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Left, false)
                },
                {
                    States.RearRight,
                    ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Right, false)
                },
                {
                    States.FrontRight,
                    ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Right, false)
                }
            });

        /// <summary>
        /// Other axles, right-hand drive: the same as the left-hand-drive version for other axles,
        /// but the right side is measured first.
        /// </summary>
        private static readonly StateFlowDataModel FlowForOtherAxlesRightHandDrive = new StateFlowDataModel(
            new Dictionary<int, States>
            {
                {0, States.Idle},
                {1, States.RearRight},
                {2, States.FrontRight},
                {3, States.RearLeft},
                {4, States.FrontLeft},
                {5, States.ShowMeasuredValues}
            },
            new Dictionary<States, ToeCamberRollHtmlAction>()
            {
                {
                    States.RearRight,
                    ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Right, false)
                },
                {
                    States.FrontRight,
                    ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Right, false)
                },
                {
                    States.RearLeft,
                    ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Near, Side.Left, false)
                },
                {
                    States.FrontLeft,
                    ToeCamberRollHtmlAction.AimCameraAction(CameraTarget.Far, Side.Left, false)
                }
            });

        #endregion html actions
        #region Types

        /// <summary>
        /// ButtonPressed is only ignored in ShowMeasuredValues. Wheel readings advance on
        /// ValueReceived, and the lock step advances on Next.
        /// </summary>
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
        /// Idle has the value 0, so it is default(States), which the flow lookups return when
        /// nothing matches. Exit is -1, matching the -1 index used in StateToIndex and
        /// IndexToStates.
        /// </summary>
        internal enum States
        {
            Idle,
            LockSteeringGear,
            FrontLeft,
            RearLeft,
            FrontRight,
            RearRight,
            ShowMeasuredValues,
            Exit = -1
        }

        #endregion Types
    }
}
